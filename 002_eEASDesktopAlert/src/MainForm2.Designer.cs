public sealed partial class MainForm2
{
    /// <summary>
    /// The window holds only label1: the client lives in the tray, and the window stays hidden off
    /// the taskbar. The tray menu holds every item; the start clears and refills it outside test
    /// mode.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.ToggleShowAlertWindow = new System.Windows.Forms.ToolStripMenuItem();
        this.ToggleMuteSound = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.ShowLastAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ShowAlertHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.OpenLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ShowAboutWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ToggleRunOnStartupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparatorRegistrationInfo = new System.Windows.Forms.ToolStripSeparator();
        this.RegistrationInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.RegistrationInfo2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ManualRegistrationInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ResetScreenSaverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ResonateModeOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.timer2 = new System.Windows.Forms.Timer(this.components);
        this.timer3 = new System.Windows.Forms.Timer(this.components);
        this._SerialPort1 = new System.IO.Ports.SerialPort(this.components);
        this.label1 = new System.Windows.Forms.Label();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToggleShowAlertWindow,
            this.ToggleMuteSound,
            this.toolStripSeparator2,
            this.ShowLastAlertToolStripMenuItem,
            this.ShowAlertHistoryToolStripMenuItem,
            this.toolStripSeparator1,
            this.OpenLogFileToolStripMenuItem,
            this.ShowAboutWindowToolStripMenuItem,
            this.ToggleRunOnStartupToolStripMenuItem,
            this.toolStripSeparatorRegistrationInfo,
            this.RegistrationInfoToolStripMenuItem,
            this.RegistrationInfo2ToolStripMenuItem,
            this.ManualRegistrationInfoToolStripMenuItem,
            this.ResetScreenSaverToolStripMenuItem,
            this.ResonateModeOnToolStripMenuItem,
            this.toolStripSeparator3,
            this.ExitToolStripMenuItem});
        this.contextMenu.Name = "contextMenu";
        // 
        // ToggleShowAlertWindow
        // 
        this.ToggleShowAlertWindow.Name = "ToggleShowAlertWindow";
        this.ToggleShowAlertWindow.CheckOnClick = true;
        this.ToggleShowAlertWindow.Checked = true;
        this.ToggleShowAlertWindow.Text = "Show Alert Window";
        this.ToggleShowAlertWindow.Click += new System.EventHandler(this.ToggleShowAlertWindow_Click);
        // 
        // ToggleMuteSound
        // 
        this.ToggleMuteSound.Name = "ToggleMuteSound";
        this.ToggleMuteSound.CheckOnClick = true;
        this.ToggleMuteSound.Text = "Mute Sound";
        this.ToggleMuteSound.Click += new System.EventHandler(this.ToggleMuteSound_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        // 
        // ShowLastAlertToolStripMenuItem
        // 
        this.ShowLastAlertToolStripMenuItem.Name = "ShowLastAlertToolStripMenuItem";
        this.ShowLastAlertToolStripMenuItem.Text = "Show Last Alert";
        this.ShowLastAlertToolStripMenuItem.Click += new System.EventHandler(this.ShowLastAlert_Click);
        // 
        // ShowAlertHistoryToolStripMenuItem
        // 
        this.ShowAlertHistoryToolStripMenuItem.Name = "ShowAlertHistoryToolStripMenuItem";
        this.ShowAlertHistoryToolStripMenuItem.Text = "Alert History";
        this.ShowAlertHistoryToolStripMenuItem.Click += new System.EventHandler(this.ShowAlertHistory_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        // 
        // OpenLogFileToolStripMenuItem
        // 
        this.OpenLogFileToolStripMenuItem.Name = "OpenLogFileToolStripMenuItem";
        this.OpenLogFileToolStripMenuItem.Text = "Open Log File";
        this.OpenLogFileToolStripMenuItem.Click += new System.EventHandler(this.OpenLogFile_Click);
        // 
        // ShowAboutWindowToolStripMenuItem
        // 
        this.ShowAboutWindowToolStripMenuItem.Name = "ShowAboutWindowToolStripMenuItem";
        this.ShowAboutWindowToolStripMenuItem.Text = "About";
        this.ShowAboutWindowToolStripMenuItem.Click += new System.EventHandler(this.ShowAboutWindow_Click);
        // 
        // ToggleRunOnStartupToolStripMenuItem
        // 
        this.ToggleRunOnStartupToolStripMenuItem.Name = "ToggleRunOnStartupToolStripMenuItem";
        this.ToggleRunOnStartupToolStripMenuItem.CheckOnClick = true;
        this.ToggleRunOnStartupToolStripMenuItem.Text = "Run On Startup";
        this.ToggleRunOnStartupToolStripMenuItem.Click += new System.EventHandler(this.ToggleRunOnStartup_Click);
        // 
        // toolStripSeparatorRegistrationInfo
        // 
        this.toolStripSeparatorRegistrationInfo.Name = "toolStripSeparatorRegistrationInfo";
        // 
        // RegistrationInfoToolStripMenuItem
        // 
        this.RegistrationInfoToolStripMenuItem.Name = "RegistrationInfoToolStripMenuItem";
        this.RegistrationInfoToolStripMenuItem.Text = "Registration Info";
        this.RegistrationInfoToolStripMenuItem.Click += new System.EventHandler(this.RegistrationInfo_Click);
        // 
        // RegistrationInfo2ToolStripMenuItem
        // 
        this.RegistrationInfo2ToolStripMenuItem.Name = "RegistrationInfo2ToolStripMenuItem";
        this.RegistrationInfo2ToolStripMenuItem.Text = "Register";
        this.RegistrationInfo2ToolStripMenuItem.Click += new System.EventHandler(this.ManualRegistrationInfo_Click);
        // 
        // ManualRegistrationInfoToolStripMenuItem
        // 
        this.ManualRegistrationInfoToolStripMenuItem.Name = "ManualRegistrationInfoToolStripMenuItem";
        this.ManualRegistrationInfoToolStripMenuItem.Text = "Manual Registration";
        this.ManualRegistrationInfoToolStripMenuItem.Click += new System.EventHandler(this.ManualRegistrationInfo_Click);
        this.ManualRegistrationInfoToolStripMenuItem.Visible = false;
        // 
        // ResetScreenSaverToolStripMenuItem
        // 
        this.ResetScreenSaverToolStripMenuItem.Name = "ResetScreenSaverToolStripMenuItem";
        this.ResetScreenSaverToolStripMenuItem.Text = "Reset Screen Saver";
        this.ResetScreenSaverToolStripMenuItem.Click += new System.EventHandler(this.ResetScreenSaver_Click);
        // 
        // ResonateModeOnToolStripMenuItem
        // 
        this.ResonateModeOnToolStripMenuItem.Name = "ResonateModeOnToolStripMenuItem";
        this.ResonateModeOnToolStripMenuItem.CheckOnClick = true;
        this.ResonateModeOnToolStripMenuItem.Text = "Resonate Mode On";
        this.ResonateModeOnToolStripMenuItem.Click += new System.EventHandler(this.ResonateModeOn_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        // 
        // ExitToolStripMenuItem
        // 
        this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
        this.ExitToolStripMenuItem.Text = "Exit";
        this.ExitToolStripMenuItem.Click += new System.EventHandler(this.Exit_Click);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(0, 13);
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(284, 62);
        this.ContextMenuStrip = this.contextMenu;
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Icon = Resources2.GetIcon01();
        this.Name = "MainForm2";
        this.ShowInTaskbar = false;
        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
