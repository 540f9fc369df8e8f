/*
 * A setup installer, registered through RunInstaller, that does nothing unless the static Enabled
 * flag is set. When the flag is set, each phase calls the matching base Installer step and reports
 * progress in message boxes. Commit does most of the work. It lists the installer's own app
 * settings and builds the target executable's path from a target-directory parameter in the
 * installer context. It then shows two AppSettingsSection sections from the target's config and
 * from the installer's own config. Finally it reopens the target config, copies five installer
 * parameters into its app settings through ApplySetting, and saves it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Windows.Forms;

[RunInstaller(true)]
public sealed class ConfigInstaller : Installer
{
  /// <summary>
  /// Defaults to false, so Install, Commit, Rollback and Uninstall skip all their work, including
  /// the base call, until some code sets it to true.
  /// </summary>
  public static bool Enabled;
  private IContainer components;

  public ConfigInstaller()
  {
    InitializeComponent();
  }

  static ConfigInstaller()
  {
  }

  public override void Install(IDictionary savedState)
  {
    if (Enabled)
    {
      // If the base step throws, the message below is not shown and the exception goes back to the
      // installation engine.
      base.Install(savedState);
      MessageBox.Show(StringTable.ov(2132122481));
    }
  }

  public override void Commit(IDictionary savedState)
  {
    if (Enabled)
    {
      MessageBox.Show(StringTable.ov(2132122384));
      // A failing base commit is only reported; the rest of Commit still runs, so the target
      // settings below are still written.
      try
      {
        base.Commit(savedState);
      }
      catch (Exception ex)
      {
        MessageBox.Show(StringTable.ov(2132122416) + ex.Message);
      }
      string message = StringTable.ov(2132122410);
      // Enumerating AppSettings yields its keys; each key and value is appended between separator
      // strings, so the message grows by one entry per setting.
      foreach (string key in ConfigurationManager.AppSettings)
      {
        string value = ConfigurationManager.AppSettings[key];
        message = message + StringTable.ov(2132122562) + key + StringTable.ov(2132122609) + value + StringTable.ov(2132122597);
      }
      MessageBox.Show(message);
      // Trim is called on the parameter as returned, so a missing target-directory parameter gives
      // null and throws here, outside the try below, so the exception leaves Commit.
      string targetDirectory = Context.Parameters[StringTable.ov(2132122604)].Trim();
      string clientNamePrefix = Context.Parameters[StringTable.ov(2132122524)];
      // The trimmed directory fills placeholder {0} of the format string, giving the executable
      // path later passed to OpenExeConfiguration.
      string exePath = string.Format(StringTable.ov(2132122549), targetDirectory);
      MessageBox.Show(exePath);
      MessageBox.Show(StringTable.ov(2132122539) + clientNamePrefix + StringTable.ov(2132125873));
      try
      {
        // Reads and displays the target executable's sections; the values written later go to
        // the same configuration, opened again before they are applied.
        Configuration configuration = ConfigurationManager.OpenExeConfiguration(exePath);
        MessageBox.Show(StringTable.ov(2132122188) + configuration.Sections.Count);
        string hasFileLabel = StringTable.ov(2132122234);
        AppSettingsSection appSettingsSection;
        bool hasFile = configuration.HasFile;
        MessageBox.Show(hasFileLabel + hasFile);
        string namespaceLabel = StringTable.ov(2132122133);
        hasFile = configuration.NamespaceDeclared;
        MessageBox.Show(namespaceLabel + hasFile);
        appSettingsSection = (AppSettingsSection)configuration.GetSection(StringTable.ov(2132122126));
        // GetSection returns null when the file has no such section, and that case shows a
        // separate message in place of the listing.
        if (appSettingsSection != null)
        {
          message = StringTable.ov(2132122174);
          string[] allKeys = appSettingsSection.Settings.AllKeys;
          foreach (string key in allKeys)
          {
            string value = appSettingsSection.Settings[key].Value;
            message = message + StringTable.ov(2132122562) + key + StringTable.ov(2132122609) + value + StringTable.ov(2132122597);
          }
        }
        else
        {
          message = StringTable.ov(2132122152);
        }
        MessageBox.Show(message);
        appSettingsSection = (AppSettingsSection)configuration.GetSection(StringTable.ov(2132128570));
        if (appSettingsSection != null)
        {
          message = StringTable.ov(2132122314);
          string[] allKeys2 = appSettingsSection.Settings.AllKeys;
          foreach (string key in allKeys2)
          {
            string value2 = appSettingsSection.Settings[key].Value;
            message = message + StringTable.ov(2132122562) + key + StringTable.ov(2132122609) + value2 + StringTable.ov(2132122597);
          }
        }
        else
        {
          message = StringTable.ov(2132122263);
        }
        MessageBox.Show(message);
        // This reopens the installer process's own exe config, which the listing and the manual
        // update below work on; the target executable's config is opened again before the
        // installer parameters are applied and saved.
        configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        MessageBox.Show(StringTable.ov(2132122188) + configuration.Sections.Count);
        string hasFileLabel2 = StringTable.ov(2132122234);
        bool hasFile2 = configuration.HasFile;
        MessageBox.Show(hasFileLabel2 + hasFile2);
        string namespaceLabel2 = StringTable.ov(2132122133);
        hasFile2 = configuration.NamespaceDeclared;
        MessageBox.Show(namespaceLabel2 + hasFile2);
        appSettingsSection = (AppSettingsSection)configuration.GetSection(StringTable.ov(2132122126));
        if (appSettingsSection != null)
        {
          message = StringTable.ov(2132122174);
          string[] allKeys3 = appSettingsSection.Settings.AllKeys;
          foreach (string key in allKeys3)
          {
            string value3 = appSettingsSection.Settings[key].Value;
            message = message + StringTable.ov(2132122562) + key + StringTable.ov(2132122609) + value3 + StringTable.ov(2132122597);
          }
        }
        else
        {
          message = StringTable.ov(2132122272);
        }
        MessageBox.Show(message);
        appSettingsSection = (AppSettingsSection)configuration.GetSection(StringTable.ov(2132128570));
        if (appSettingsSection != null)
        {
          message = StringTable.ov(2132122314);
          string[] allKeys4 = appSettingsSection.Settings.AllKeys;
          foreach (string key in allKeys4)
          {
            string value4 = appSettingsSection.Settings[key].Value;
            message = message + StringTable.ov(2132122562) + key + StringTable.ov(2132122609) + value4 + StringTable.ov(2132122597);
          }
        }
        else
        {
          message = StringTable.ov(2132122945);
        }
        MessageBox.Show(message);
        try
        {
          // If the key is absent, the collection's indexer returns null and this assignment
          // throws; the catch only shows a message, and this configuration is never saved.
          configuration.AppSettings.Settings[StringTable.ov(2132122897)].Value = StringTable.ov(2132122894);
        }
        catch
        {
          MessageBox.Show(StringTable.ov(2132122931));
        }
        // The five ApplySetting calls run on a freshly opened target configuration. Save runs only
        // after all of them succeed, so one throwing call skips the save and lands in the catch
        // below.
        configuration = ConfigurationManager.OpenExeConfiguration(exePath);
        ApplySetting(configuration, StringTable.ov(2132122897));
        ApplySetting(configuration, StringTable.ov(2132123090));
        ApplySetting(configuration, StringTable.ov(2132123085));
        ApplySetting(configuration, StringTable.ov(2132123130));
        ApplySetting(configuration, StringTable.ov(2132123027));
        configuration.Save();
      }
      catch (Exception ex2)
      {
        MessageBox.Show(StringTable.ov(2132123060) + ex2.Message + StringTable.ov(2132123045) + ex2.StackTrace);
      }
    }
  }

  /// <summary>
  /// Looks the parameter up under the upper-cased key, so key "abc" reads parameter "ABC". A null
  /// value, an empty value, or a value equal to one particular table string leaves the setting
  /// unchanged. Any other value is assigned to the app setting with the original-case key. If the
  /// file has no such key, the indexer yields null and the assignment throws into Commit's catch,
  /// which skips the save.
  /// </summary>
  private void ApplySetting(Configuration configuration, string key)
  {
    string value = Context.Parameters[key.ToUpper()];
    if (value != null && !value.Equals(StringTable.ov(2132147392)) && !value.Equals(string.Empty))
    {
      MessageBox.Show(StringTable.ov(2132123053) + key + StringTable.ov(2132122716) + value);
      configuration.AppSettings.Settings[key].Value = value;
    }
  }

  public override void Rollback(IDictionary savedState)
  {
    if (Enabled)
    {
      // If the base rollback throws, the message is skipped and the exception propagates.
      base.Rollback(savedState);
      MessageBox.Show(StringTable.ov(2132122694));
    }
  }

  public override void Uninstall(IDictionary savedState)
  {
    if (Enabled)
    {
      base.Uninstall(savedState);
      MessageBox.Show(StringTable.ov(2132122721));
    }
  }

  protected override void Dispose(bool disposing)
  {
    // components is created by InitializeComponent in the constructor; the null check keeps
    // Dispose from throwing if that never ran.
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new Container();
  }
}
