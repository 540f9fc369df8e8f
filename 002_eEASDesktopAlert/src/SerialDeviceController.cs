using System;
using System.IO.Ports;
using System.Reflection;
using log4net;

/// <summary>
/// Drives the serial device attached to the client through the form's serial port.
/// </summary>
public sealed class SerialDeviceController
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private SerialPort port;

    public SerialDeviceController(SerialPort pPort)
    {
        port = pPort;
    }

    /// <summary>
    /// Opens the port; a port that is missing or taken is logged and left closed.
    /// </summary>
    public void Initialize()
    {
        try
        {
            if (!port.IsOpen)
            {
                port.Open();
            }
            log.Info("Serial device opened on " + port.PortName);
        }
        catch (Exception ex)
        {
            log.Error("Serial device could not be opened on " + port.PortName + ": " + ex.Message);
        }
    }
}
