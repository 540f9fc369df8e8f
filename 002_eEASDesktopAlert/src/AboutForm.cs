using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Galdedor.Core;
using Galdedor.DesktopUI;
using ZalroLio;

/// <summary>
/// Form control displaying About Form Window.
/// </summary>
public sealed class AboutForm : System.Windows.Forms.Form
{
	private IContainer components;
	private System.Windows.Forms.PictureBox logoGaldedor;
	private System.Windows.Forms.Label lblAlertName;
	private BrineFen.VersionLabelUC versionLabel;
	private System.Windows.Forms.Label lblCopyright;
	private System.Windows.Forms.RichTextBox richTextBox;
	private Label lblServerName;
	private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	/// <summary>
	/// Text shown after the server prefix; when it is empty, the server line shows Strings.NoIP()
	/// instead.
	/// </summary>
	public string ExtraInfo = string.Empty;

	/// <summary>
	/// Constructor to create an instance.
	/// </summary>
	public AboutForm()
	{
		InitializeComponent();
	}
	/// <summary>
	/// Click event handler for the server name label.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void logoGaldedor_Click(object sender, EventArgs e)
	{

	}

	/// <summary>
	/// Event handler what happens when about form window is loaded.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void AboutForm_Load(object sender, EventArgs e)
	{
		try
		{
			lblCopyright.Text = CommonStrings.CopyrightText();
			lblCopyright.Text = lblCopyright.Text.Replace(((char)25600 + "THIS_YEAR").ToString(), DateTime.Now.Year.ToString());

			// Each occurrence of the same marker character in the configured about text becomes a
			// line break.
			string aboutFromConfigFile = GaldedorDesktopCommon.galdedorConfigurations.configuration.aboutText.Replace(((char)25600).ToString(), Environment.NewLine);

			richTextBox.Text = aboutFromConfigFile;

            richTextBox.LinkClicked += RichTextBox_LinkClicked;

			lblServerName.Text = (Strings.Server()) + ((char)25600).ToString() + ExtraInfo;
			// This overwrites the server line built just above, so the configured server name
			// below is appended to the no-address text instead.
			if (String.IsNullOrEmpty(ExtraInfo))
            {
				lblServerName.Text = Strings.NoIP();
			}
			if (GaldedorDesktopCommon.galdedorConfigurations.configuration.aboutDisplayServerName)
			{
				lblServerName.Text += (char)25600 + CommonStrings.UnitConnect() + ((char)25600).ToString() + eEASDesktopAlert.Settings1.Default.GaldedorServerHostname.ToString();
			}

            // Kept in its own try, so a failed download or resize still lets the name, version and
            // window position be set.
            try
            {
                if (!string.IsNullOrEmpty(GaldedorDesktopCommon.galdedorConfigurations.configuration.aboutImage))
                {
                    Image imgFromWeb = MessageMonitorCXF.DownloadImage(HtmlTemplateValidator.ReplaceResourcePaths(GaldedorDesktopCommon.galdedorConfigurations.configuration.aboutImage, false));

                    if (imgFromWeb != null)
                    {
                        logoGaldedor.Image = imgFromWeb;
                    }

                    // The resize runs whenever an image is configured, so if the download returns
                    // null the designer logo is resized to the picture box instead.
                    Image aboutImage = GaldedorDesktopCommon.FixImageSize(logoGaldedor.Image, logoGaldedor.Width, logoGaldedor.Height, hasBorder: false);
                    logoGaldedor.Image = aboutImage;
                }

            }
            catch(Exception ex)
            {
                Log.Error("cannnot load logoGaldedor" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

			// setting alert name
			lblAlertName.Text = GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName;
			this.Text = GaldedorDesktopCommon.alerusAlert + Strings.About();
			//setting version number
			versionLabel.VersionPrefix = eEASDesktopUserControl.VersionNumber.VERSION_NUMBER
            + ((char)25600).ToString();
			versionLabel.SetVersionNumber();

			// positioning window.
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			// Placing the window by the working area keeps it clear of the taskbar; StartPosition
			// is Manual, so this Location is honoured.
			this.Location = new Point(workingArea.Right - Size.Width,
							 workingArea.Bottom - Size.Height);
		}
		catch (Exception ex)
		{
			Log.Error("error when loading" + ex.Message + Environment.NewLine + ex.StackTrace);
		}

	}

    private void RichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
    {
        try
        {
            // Opens the link with the shell's default handler, such as the default browser for web
            // addresses; failures are only logged.
            System.Diagnostics.Process.Start(e.LinkText);
        }
        catch (Exception ex)
        {
            Log.Error("Link clicking failed: " + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }

    /// <summary>
    /// Manually release resources.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>

	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
        this.logoGaldedor = new System.Windows.Forms.PictureBox();
        this.lblCopyright = new System.Windows.Forms.Label();
        this.lblAlertName = new System.Windows.Forms.Label();
        this.versionLabel = new BrineFen.VersionLabelUC();
        this.richTextBox = new System.Windows.Forms.RichTextBox();
        this.lblServerName = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.logoGaldedor)).BeginInit();
        this.SuspendLayout();
        // 
        // logoGaldedor
        // 
        this.logoGaldedor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.logoGaldedor.Image = global::eEASDesktopAlert.Resource1.galdedor_logo_96dpi;
        this.logoGaldedor.Location = new System.Drawing.Point(313, 0);
        this.logoGaldedor.Name = "logoGaldedor";
        this.logoGaldedor.Size = new System.Drawing.Size(132, 103);
        this.logoGaldedor.TabIndex = 0;
        this.logoGaldedor.TabStop = false;
        // 
        // lblCopyright
        // 
        this.lblCopyright.AutoSize = true;
        this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCopyright.ForeColor = System.Drawing.Color.Black;
        this.lblCopyright.Location = new System.Drawing.Point(75, 278);
        this.lblCopyright.Name = "lblCopyright";
        this.lblCopyright.Size = new System.Drawing.Size(245, 13);
        this.lblCopyright.TabIndex = 3;
        this.lblCopyright.Text = "Copyright © Gardavio 2007-2010. All rights reserved.";
        // 
        // lblAlertName
        // 
        this.lblAlertName.AutoSize = true;
        this.lblAlertName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAlertName.Location = new System.Drawing.Point(7, 13);
        this.lblAlertName.MaximumSize = new System.Drawing.Size(298, 0);
        this.lblAlertName.Name = "lblAlertName";
        this.lblAlertName.Size = new System.Drawing.Size(0, 23);
        this.lblAlertName.TabIndex = 1;
        // 
        // versionLabel
        // 
        this.versionLabel.AutoSize = true;
        this.versionLabel.BackColor = System.Drawing.Color.Transparent;
        this.versionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.versionLabel.Location = new System.Drawing.Point(5, 69);
        this.versionLabel.Name = "versionLabel";
        this.versionLabel.Size = new System.Drawing.Size(97, 14);
        this.versionLabel.TabIndex = 2;
        this.versionLabel.VersionPrefix = "Version #";
        // 
        // richTextBox
        // 
        this.richTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.richTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.richTextBox.Location = new System.Drawing.Point(11, 115);
        this.richTextBox.Multiline = true;
        this.richTextBox.DetectUrls = true;
        this.richTextBox.Name = "richTextBox";
        this.richTextBox.ReadOnly = true;
        this.richTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        this.richTextBox.Size = new System.Drawing.Size(432, 160);
        this.richTextBox.TabIndex = 5;
        this.richTextBox.Text = resources.GetString("richTextBox.Text");
        // 
        // lblServerName
        // 
        this.lblServerName.AutoSize = true;
        this.lblServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblServerName.ForeColor = System.Drawing.Color.Black;
        this.lblServerName.Location = new System.Drawing.Point(9, 85);
        this.lblServerName.Name = "lblServerName";
        this.lblServerName.Size = new System.Drawing.Size(62, 13);
        this.lblServerName.TabIndex = 6;
        this.lblServerName.Text = "Server: {0}";
        this.lblServerName.Click += new System.EventHandler(this.logoGaldedor_Click);
        // 
        // AboutForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(455, 295);
        this.Controls.Add(this.lblServerName);
        this.Controls.Add(this.richTextBox);
        this.Controls.Add(this.lblCopyright);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.lblAlertName);
        this.Controls.Add(this.logoGaldedor);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutAlertForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Load += new System.EventHandler(this.AboutForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.logoGaldedor)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
	#endregion
}
