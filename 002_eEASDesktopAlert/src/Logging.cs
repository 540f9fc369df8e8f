using System.IO;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

/// <summary>
/// Sets log4net up to write the client's log file in the folder given, creating the folder. The
/// file rolls over at 1 MB and keeps five older files.
/// </summary>
public sealed class Logging
{
    public const string LogFileName = "eEASDesktopAlert.log";

    /// <summary>
    /// The file the last set-up writes to.
    /// </summary>
    public static string LogFilePath = string.Empty;

    public Logging(string pDirectory, bool pAppendToFile)
    {
        Directory.CreateDirectory(pDirectory);
        LogFilePath = Path.Combine(pDirectory, LogFileName);

        PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
        RollingFileAppender appender = new RollingFileAppender();
        appender.File = LogFilePath;
        appender.AppendToFile = pAppendToFile;
        appender.RollingStyle = RollingFileAppender.RollingMode.Size;
        appender.MaximumFileSize = "1MB";
        appender.MaxSizeRollBackups = 5;
        appender.Layout = layout;
        appender.ActivateOptions();
        BasicConfigurator.Configure(appender);
    }
}
