/*
 * Launches an updater.exe that sits beside the running executable, passing it command-line
 * switches. Constructing an AutoUpdater records that path in a static field and starts a
 * background thread running StartSilent, which passes an update-list URL built from the
 * application settings. The click handlers start the same executable with /configure or /checknow.
 * The static path must be set by constructing an instance before those methods are called.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Diagnostics;

#endregion
namespace eEASDesktopAlert
{
	internal class AutoUpdater
	{
		private static string updaterModulePath;
		
		public AutoUpdater ()
		{
			ProcessModule pModule = Process.GetCurrentProcess().MainModule;
			// Everything before the last backslash is the executable's folder, so C:\App\a.exe
			// gives C:\App.
			int locationOfLastSlash = pModule.FileName.LastIndexOf('\\');
			if (locationOfLastSlash > 0) {
				updaterModulePath = pModule.FileName.Substring(0, locationOfLastSlash);
			}
			updaterModulePath = updaterModulePath+"\\updater.exe";			

			//Generate the updater thread & start
			System.Threading.Thread engageThread = new System.Threading.Thread(new System.Threading.ThreadStart(StartSilent));
			engageThread.Start();
		}
		private void FileClose_Click(object sender, System.EventArgs e)
		{
		}
		
		private void OptionsAutoUpdaters_Click (object sender, System.EventArgs e)
		{
			//Need to know where the updater.exe file is in this instance.
			//Start updater.exe in regular mode /configure
			Process proc = Process.Start(updaterModulePath, "/configure");
			proc.Close();
		}
		
		public static string getUpdateServerUrl()
		{
			string hostAddress = Settings1.Default.GaldedorServerHostname;
			
			// A non-empty override setting replaces the main hostname in the URL.
			if ( !String.IsNullOrEmpty (Settings1.Default.AutoUpdaterServerAddressIfDifferent) )
			{
				hostAddress = Settings1.Default.AutoUpdaterServerAddressIfDifferent;
			}
		
			return ("http://" + hostAddress + "/galdedormw/updates-da.txt" );
		}
		
		public static string buildArgumentString()
		{
			return ("/silentall -url " + getUpdateServerUrl() + " -no freqcheck" );
		}
		
		private void HelpCheckForUpdates_Click(object sender, System.EventArgs e)
		{
			//Start updater.exe in regular mode /checknow (with no UI)
			Process proc = Process.Start(updaterModulePath, "/checknow " );
			proc.Close();
		}		

		
		public static void StartSilent()
		{
			//Start updater.exe in silent mode
			try
			{
	      		Process proc = Process.Start(updaterModulePath,buildArgumentString());
					
	      		proc.Close();
			}
			catch (System.ComponentModel.Win32Exception)
			{
			}
		}
	}
}
