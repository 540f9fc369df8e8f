/*
 * Lays out a fixed dialog whose two boxes start with sample texts, and builds a fresh alert from
 * their current contents on each Show Alert click, so edits show on the next click.
 */
using System;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.DesktopUI;
using Galdedor.PKI;

/// <summary>
/// The diagnoseOnly start's window: composes an alert's subject and text here and shows it
/// through FormAlertHistory as the desktop client would, with no server involved.
/// </summary>
public sealed class AlertComposerForm : Form
{
    private Label lblSubject;
    private TextBox txtSubject;
    private Label lblMessage;
    private TextBox txtMessage;
    private Button btnShow;

    public AlertComposerForm()
    {
        InitializeComponent();
    }

    private void btnShow_Click(object sender, EventArgs e)
    {
        JavaProperties alert = new JavaProperties();
        alert["SubjectText"] = txtSubject.Text;
        alert["MessageText"] = txtMessage.Text;
        // The arguments follow the order of ShowActiveAlert's call: the window takes focus, has no
        // animation, no dismiss delay and no dismiss keys, can be dismissed by right-click, and
        // plays its sound.
        FormAlertHistory.FormInfoMessagingAlert(alert, Settings1.Default.UseScrollMessageMode, Settings1.Default.ShowOnMonitor, true, 0, 0, string.Empty, true, false);
    }

    private void InitializeComponent()
    {
        this.lblSubject = new Label();
        this.txtSubject = new TextBox();
        this.lblMessage = new Label();
        this.txtMessage = new TextBox();
        this.btnShow = new Button();
        this.SuspendLayout();
        // 
        // lblSubject
        // 
        this.lblSubject.AutoSize = true;
        this.lblSubject.Location = new System.Drawing.Point(12, 15);
        this.lblSubject.Name = "lblSubject";
        this.lblSubject.Text = "Subject:";
        // 
        // txtSubject
        // 
        this.txtSubject.Location = new System.Drawing.Point(80, 12);
        this.txtSubject.Name = "txtSubject";
        this.txtSubject.Size = new System.Drawing.Size(350, 20);
        this.txtSubject.TabIndex = 0;
        this.txtSubject.Text = "Test alert";
        // 
        // lblMessage
        // 
        this.lblMessage.AutoSize = true;
        this.lblMessage.Location = new System.Drawing.Point(12, 45);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Text = "Message:";
        // 
        // txtMessage
        // 
        this.txtMessage.Location = new System.Drawing.Point(80, 42);
        this.txtMessage.Multiline = true;
        this.txtMessage.Name = "txtMessage";
        this.txtMessage.Size = new System.Drawing.Size(350, 120);
        this.txtMessage.TabIndex = 1;
        this.txtMessage.Text = "This is a test of the desktop alert.";
        // 
        // btnShow
        // 
        this.btnShow.Location = new System.Drawing.Point(330, 175);
        this.btnShow.Name = "btnShow";
        this.btnShow.Size = new System.Drawing.Size(100, 28);
        this.btnShow.TabIndex = 2;
        this.btnShow.Text = "Show Alert";
        this.btnShow.Click += new EventHandler(this.btnShow_Click);
        // 
        // AlertComposerForm
        // 
        this.ClientSize = new System.Drawing.Size(444, 215);
        this.Controls.Add(this.lblSubject);
        this.Controls.Add(this.txtSubject);
        this.Controls.Add(this.lblMessage);
        this.Controls.Add(this.txtMessage);
        this.Controls.Add(this.btnShow);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.Name = "AlertComposerForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Compose an alert";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
