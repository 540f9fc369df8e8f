/*
 * Starts, stops and checks three Windows services, looked up by their service names, either
 * directly through ServiceController or by running command scripts through the shell and returning
 * the scripts' exit codes. Every method is static and opens its own controllers, so no state is
 * kept between calls. The status checks need all three services to be in one state. The start and
 * stop methods act only on services that are in exactly the opposite state, working in the order
 * Device Server, MQ Server, Tomcat.
 */
using System.Diagnostics;
using System.ServiceProcess;

namespace Galdedor.Util
{
    public class GaldedorServicesController
    {
        public GaldedorServicesController()
        {

        }

        /// <summary>
        /// Start the Tomcat service. Will throw an exception if the
        /// Tomcat service is not currently stopped and if Windows does not permit the
        /// service to be started.
        /// </summary>
        public static void startGaldedorTomcat() {
          ServiceController aSrv4 = new ServiceController("Galdedor Tomcat");
      	  // Start only sends the request and returns, so the service may still be StartPending
      	  // when this method ends.
      	  aSrv4.Start();
        }

        public static int executeStartAllServicesScript() {        
  	      Process ProcessObj = new Process();   
          ProcessObj.EnableRaisingEvents = false;   
          // The relative script name is resolved by the shell, so which file runs depends on the
          // working directory and search path.
          ProcessObj.StartInfo.FileName = "startAllGaldedorServices.cmd";   
          ProcessObj.StartInfo.Arguments = string.Empty;   
          ProcessObj.StartInfo.RedirectStandardOutput = false;   
          ProcessObj.StartInfo.UseShellExecute = true;   
          ProcessObj.StartInfo.RedirectStandardInput = false;   
          ProcessObj.StartInfo.CreateNoWindow = true;   
          try {
	        ProcessObj.Start();
	        // This blocks the caller until the script ends, which is needed because ExitCode
	        // cannot be read from a process that is still running.
	        ProcessObj.WaitForExit();
	        return ProcessObj.ExitCode;
          } finally {
            // The process is disposed even when Start throws, for example when the script cannot
            // be found, and that exception still reaches the caller.
            ProcessObj.Dispose();
          }
        }

        /// <summary>
        /// This mirrors the start-script method but runs the stop script.
        /// </summary>
        public static int executeStopAllServicesScript() {        
  	      Process ProcessObj = new Process();   
          ProcessObj.EnableRaisingEvents = false;   
          ProcessObj.StartInfo.FileName = "stopAllGaldedorServices.cmd";   
          ProcessObj.StartInfo.Arguments = string.Empty;   
          ProcessObj.StartInfo.RedirectStandardOutput = false;   
          ProcessObj.StartInfo.UseShellExecute = true;   
          ProcessObj.StartInfo.RedirectStandardInput = false;   
          ProcessObj.StartInfo.CreateNoWindow = true;   
          try {
	        ProcessObj.Start();
	        ProcessObj.WaitForExit();
	        return ProcessObj.ExitCode;
          } finally {
            ProcessObj.Dispose();
          }
        }

        public static bool areAllServicesStopped()
        {
           ServiceController aSrv4 = new ServiceController("Galdedor Tomcat");
           ServiceController aSrv5 = new ServiceController("Galdedor Device Server");
           ServiceController aSrv6 = new ServiceController("Galdedor MQ Server");

            try {
            // The && stops at the first service that is not Stopped, so when Device Server is
            // Running, the other two statuses are never queried.
            return  ( (aSrv5.Status == ServiceControllerStatus.Stopped) &&
                      (aSrv6.Status == ServiceControllerStatus.Stopped) &&
                      (aSrv4.Status == ServiceControllerStatus.Stopped) );
            } finally {
                // The handles are released whether the check returned or a Status read threw, for
                // example on a service name that is not installed.
                aSrv4.Close();
                aSrv5.Close();
                aSrv6.Close();
            }
        }

        public static bool areAllServicesStarted()
        {
           ServiceController aSrv4 = new ServiceController("Galdedor Tomcat");
           ServiceController aSrv5 = new ServiceController("Galdedor Device Server");
           ServiceController aSrv6 = new ServiceController("Galdedor MQ Server");

            try {
            // Pending states count as not started, so this returns false while any service is
            // still in StartPending.
            return  ( (aSrv5.Status == ServiceControllerStatus.Running) &&
                      (aSrv6.Status == ServiceControllerStatus.Running) &&
                      (aSrv4.Status == ServiceControllerStatus.Running) );
            } finally {
                aSrv4.Close();
                aSrv5.Close();
                aSrv6.Close();
            }
        }

        public static void startAllServices()
        {
           ServiceController aSrv4 = new ServiceController("Galdedor Tomcat");
           ServiceController aSrv5 = new ServiceController("Galdedor Device Server");
           ServiceController aSrv6 = new ServiceController("Galdedor MQ Server");

           // Only Stopped services are started, and services that are paused or pending are left
           // as they are. Start does not wait, so all three requests go out back to back.
           if (aSrv5.Status == ServiceControllerStatus.Stopped) {
               aSrv5.Start();
              }
           if (aSrv6.Status == ServiceControllerStatus.Stopped) {
               aSrv6.Start();
              }
           if (aSrv4.Status == ServiceControllerStatus.Stopped) {
               aSrv4.Start();
              }
        }

        public static void stopAllServices()
        {
           ServiceController aSrv4 = new ServiceController("Galdedor Tomcat");
           ServiceController aSrv5 = new ServiceController("Galdedor Device Server");
           ServiceController aSrv6 = new ServiceController("Galdedor MQ Server");

           // Only Running services are stopped, and Paused or pending ones are skipped. The stop
           // requests are issued in the same order as the start requests, without waiting between
           // them.
           if (aSrv5.Status == ServiceControllerStatus.Running) {
               aSrv5.Stop();
              }
           if (aSrv6.Status == ServiceControllerStatus.Running) {
               aSrv6.Stop();
              }
           if (aSrv4.Status == ServiceControllerStatus.Running) {
               aSrv4.Stop();
              }
        }
    }
}
