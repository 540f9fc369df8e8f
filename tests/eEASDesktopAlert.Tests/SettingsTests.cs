/*
 * Checks the values and helpers the client reads at start: the settings shipped in the test's
 * config file, a log file placed in a given folder, and hotkey strings turned into the modifier
 * flags and key used for registration. Each test first calls TestConfig.Use so that settings come
 * from that config file.
 */
using System.IO;
using System.Windows.Forms;
using eEASDesktopAlert;
using log4net;
using Xunit;

public class SettingsTests
{
    public SettingsTests()
    {
        TestConfig.Use();
    }

    [Fact]
    public void SettingsComeFromTheConfigFileTheClientShips()
    {
        Assert.Equal("127.0.0.1", Settings1.Default.GaldedorServerHostname);
        Assert.Equal(8080, Settings1.Default.GaldedorServerPort);
        Assert.True(Settings1.Default.PanicButtonEnabled);
        Assert.False(Settings1.Default.PanicButton2Enabled);
        Assert.Equal(10, Settings1.Default.MaxHistoryItems);
    }

    [Fact]
    public void LoggingWritesItsFileInTheFolderGiven()
    {
        // A random folder name keeps each run's log apart from those of earlier runs.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "logs");
        new Logging(folder, true);
        LogManager.GetLogger(typeof(SettingsTests)).Info("written to the folder given");

        Assert.Equal(Path.Combine(folder, Logging.LogFileName), Logging.LogFilePath);
        // FileShare.ReadWrite lets this read open the log while the logger may still hold it open
        // for writing.
        using (StreamReader reader = new StreamReader(new FileStream(Logging.LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            Assert.Contains("written to the folder given", reader.ReadToEnd());
        }
    }

    [Fact]
    public void AHotkeyStringGivesTheModifiersRegisterHotKeyTakes()
    {
        KeyCombination keys = HotkeyParser.ParseHotkey("control+shift+F10");

        Assert.Equal(HotKeyRegistrar.HotkeyModifiers.CONTROL | HotKeyRegistrar.HotkeyModifiers.SHIFT, keys.modifiers);
        // CONTROL and SHIFT together are 6, the same bits as MOD_CONTROL (2) and MOD_SHIFT (4)
        // that RegisterHotKey takes.
        Assert.Equal(6, (int)keys.modifiers);
        Assert.Equal(Keys.F10, keys.key);
        // A key name the parser doesn't know makes Register throw.
        Assert.ThrowsAny<System.Exception>(() => new HotKeyRegistrar().Register("CONTROL+NOKEY"));
    }

    [Fact]
    public void TheHotkeySelfTestPassesOnTheParsersOwnBindings()
    {
        Assert.True(HotkeyParser.ValidateHotkeys());
    }
}
