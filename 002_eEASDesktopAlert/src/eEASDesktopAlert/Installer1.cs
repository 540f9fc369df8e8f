/*
 * Acts as an installer component whose Install, Commit, Rollback and Uninstall overrides do
 * nothing unless PERFORM_OPERATIONS is set. When it is set, Commit shows the current process's
 * appSettings and then opens the installed executable's configuration file. It copies setup
 * parameters passed through Context.Parameters into that file's appSettings and saves it. Message
 * boxes report each step, so a run needs a user present to dismiss them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Configuration.Install;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace eEASDesktopAlert
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as installutil or a setup project's custom
    /// actions find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class Installer1 : Installer
    {
        /// <summary>
        /// Every override checks this flag before doing anything. While it is false, Install does
        /// not even call base.Install, so all install actions are skipped.
        /// </summary>
        public static bool PERFORM_OPERATIONS = false;

        /// <summary>
        /// Holds the container created in InitializeComponent, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Installer1()
        {
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // With the flag off, the base installer and any child installers are not run.
            if ( PERFORM_OPERATIONS )
            {
                base.Install(stateSaver);

                System.Windows.Forms.MessageBox.Show( "Entered the Install Action" );
            }
        }

        /// <summary>
        /// Commit shows diagnostics, then opens the installed configuration and writes setup
        /// parameters into it. The steps must run in that order, because config is reassigned twice
        /// before the final Save.
        /// </summary>
        public override void Commit(System.Collections.IDictionary stateSaver)
        {
            if ( PERFORM_OPERATIONS )
            {
                MessageBox.Show("Entered the Commit Action");
                
                try
                {
                    // A failing base commit is only reported, and the configuration steps below
                    // still run.
                    base.Commit(stateSaver);
                }
                catch( Exception e )
                {
                    MessageBox.Show("Commit Exception.. " + e.Message);
                }

                string message = "AppSettings List:";
                // Lists the appSettings of the process running the installer, not those of the
                // installed program.
                foreach (String key in ConfigurationManager.AppSettings)
                {
                    string value = ConfigurationManager.AppSettings[key];
                    // Each entry ends in a newline but the header does not, so the first key
                    // follows "AppSettings List:" on the same line.
                    message = message + "Key: '" + key + "' = '" + value + "'\n";
                }
                MessageBox.Show(message);
                {
                    // Read outside the inner try, so a missing targetdir parameter makes Trim
                    // throw out of Commit itself.
                    String targetDirectory = Context.Parameters["targetdir"].Trim();
                    {
                        String clientNamePrefix = Context.Parameters["CLIENTNAMEPREFIX"];
                        {
                            // No separator is inserted, so targetdir must end with one: "C:\App\"
                            // gives "C:\App\eEASDesktopAlert.exe".
                            String exePath = String.Format(@"{0}eEASDesktopAlert.exe", targetDirectory);
                            MessageBox.Show(exePath);
                            MessageBox.Show("clientNamePrefix = '" + clientNamePrefix + "'");
                            
                            {
                                try
                                {
                                    // OpenExeConfiguration(path) works on the file path +
                                    // ".config". HasFile below shows whether that file exists.
                                    Configuration config =
                                            ConfigurationManager.OpenExeConfiguration(exePath);
                                    MessageBox.Show("Section Count: " + (config.Sections.Count));
                                    MessageBox.Show("Has File: " + (config.HasFile));
                                    MessageBox.Show("Namespace Declared: " + (config.NamespaceDeclared));
                                    
                                    AppSettingsSection appSection =
                                        (AppSettingsSection)config.GetSection("Settings1");                                    
                                    if ( appSection != null )
                                    {
                                        message = "Settings1: ";
                                        foreach (String key in appSection.Settings.AllKeys)
                                        {
                                            string value = appSection.Settings[key].Value;
                                            message += "Key: '" + key + "' = '" + value + "'\n";
                                        }
                                    }
                                    else
                                    {
                                        message = "exePath, Settings1 was null";
                                    }
                                    MessageBox.Show(message);
                                    appSection =
                                        (AppSettingsSection)config.GetSection("eEASDesktopAlert.Settings1");
                                    if ( appSection != null )
                                    {
                                        message = "eEASDesktopAlert.Settings1: ";
                                        foreach (String key in appSection.Settings.AllKeys)
                                        {
                                            string value = appSection.Settings[key].Value;
                                            message += "Key: '" + key + "' = '" + value + "'\n";
                                        }
                                    }
                                    else
                                    {
                                        message = "exePath, eEASDesktopAlert.Settings1 was null";
                                    }
                                    MessageBox.Show(message);
                                    
                                    // Replaces the installed program's configuration with the
                                    // running process's own. The listing and the manual update below
                                    // work on this one; the file at exePath is opened again before
                                    // the parameterised updates and Save.
                                    config =
                                            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                                    MessageBox.Show("Section Count: " + (config.Sections.Count));
                                    MessageBox.Show("Has File: " + (config.HasFile));
                                    MessageBox.Show("Namespace Declared: " + (config.NamespaceDeclared));
                                    
                                    appSection =
                                        (AppSettingsSection)config.GetSection("Settings1");                                    
                                    if ( appSection != null )
                                    {
                                        message = "Settings1: ";
                                        foreach (String key in appSection.Settings.AllKeys)
                                        {
                                            string value = appSection.Settings[key].Value;
                                            message += "Key: '" + key + "' = '" + value + "'\n";
                                        }
                                    }
                                    else
                                    {
                                        message = "None, Settings1 was null";
                                    }
                                    MessageBox.Show(message);
                                    appSection =
                                        (AppSettingsSection)config.GetSection("eEASDesktopAlert.Settings1");
                                    if ( appSection != null )
                                    {
                                        message = "eEASDesktopAlert.Settings1: ";
                                        foreach (String key in appSection.Settings.AllKeys)
                                        {
                                            string value = appSection.Settings[key].Value;
                                            message += "Key: '" + key + "' = '" + value + "'\n";
                                        }
                                    }
                                    else
                                    {
                                        message = "None, eEASDesktopAlert.Settings1 was null";
                                    }
                                    MessageBox.Show(message);
                                    
                                    try
                                    {
                                        config.AppSettings.Settings["ClientNamePrefix"].Value = "TEMP";
                                    }
                                    catch
                                    {
                                        MessageBox.Show("Failed to update manually.");
                                    }
                                    // Reopens the installed program's configuration, which is the
                                    // one the parameterised updates and Save act on.
                                    config = ConfigurationManager.OpenExeConfiguration(exePath);
                                    
                                    // The five settings are applied one by one. A failure in any
                                    // call skips the ones after it as well as Save.
                                    updateProperty( config, "ClientNamePrefix");
                                    updateProperty(config, "ClientName");
                                    updateProperty(config, "ClientNameSuffix");
                                    updateProperty(config, "AlertSystemLabel");
                                    updateProperty(config, "ApplicationAboutText");
                                    
                                    // Only reached when every update succeeded, and it writes the
                                    // changes to the file at exePath.config.
                                    config.Save();
                                }
                                catch (Exception e)
                                {
                                    // Any failure is only reported. Commit still returns normally,
                                    // so the install is not failed or rolled back.
                                    MessageBox.Show("Failed. " + e.Message + "\n" + e.StackTrace );
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Looks up the setup parameter under the upper-cased setting name, e.g. "ClientName" reads
        /// "CLIENTNAME". A value that is null, empty or a single space leaves the setting
        /// unchanged.
        /// </summary>
        private void updateProperty( Configuration config, String pSettingName )
        {
            string value = Context.Parameters[ pSettingName.ToUpper() ];
            if ( ( value != null ) && ( !value.Equals(" ") ) && ( !value.Equals("") ) )
            {
                MessageBox.Show("Modifying " + pSettingName + " = " + value);
                // If the configuration has no appSettings entry with this name, the indexer yields
                // null and this line throws. The exception goes back to Commit's catch.
                config.AppSettings.Settings[ pSettingName ].Value = value;
            }            
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            if ( PERFORM_OPERATIONS )
            {
                // The base rollback runs before the message is shown.
                base.Rollback(savedState);
                // Should NEVER be deleting settings, Parameterized, or otherwise
                // when performing a rollback
                System.Windows.Forms.MessageBox.Show("Rolling Back Action Called");
            }
        }
        
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            if ( PERFORM_OPERATIONS )
            {
                // The base uninstall runs before the message is shown.
                base.Uninstall(savedState);
                System.Windows.Forms.MessageBox.Show("Uninstall Action Called");
            }
        }

        /// <summary>
        /// Follows the standard dispose pattern: managed components are released only when
        /// disposing is true, then the base installer is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container, so components is non-null after construction.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
