/*
 * A fixed-size, always-on-top dialog without minimize or maximize buttons that shows BodyText in a
 * scrolling rich text box and FooterText in the label beneath it; OK closes it.
 */
using System;
using System.Windows.Forms;

public sealed class MessageForm : Form
{
    private System.ComponentModel.IContainer components;

    public string BodyText = string.Empty;
    public string FooterText = string.Empty;

    public MessageForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Both fields are copied only here, on Load, so they must be set before the form is shown.
    /// </summary>
    private void FrmSettings_Load(object sender, EventArgs e)
    {
        txtDiagnose.Text = BodyText;

        lblReadme.Text = FooterText;
    }


    private void btnOk_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
        txtDiagnose = new System.Windows.Forms.RichTextBox();
        btnOk = new System.Windows.Forms.Button();
        lblDiagnoseTitle = new System.Windows.Forms.Label();
        lblReadme = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // txtDiagnose
        // 
        txtDiagnose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        txtDiagnose.BackColor = System.Drawing.Color.White;
        txtDiagnose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtDiagnose.ForeColor = System.Drawing.Color.Black;
        txtDiagnose.Location = new System.Drawing.Point(16, 50);
        txtDiagnose.Margin = new System.Windows.Forms.Padding(2);
        txtDiagnose.Name = "txtDiagnose";
        txtDiagnose.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        txtDiagnose.Size = new System.Drawing.Size(508, 157);
        txtDiagnose.TabIndex = 1;
        txtDiagnose.TabStop = false;
        txtDiagnose.Text = string.Empty;
        // 
        // btnOk
        // 
        btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
        btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        btnOk.Location = new System.Drawing.Point(190, 238);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(165, 32);
        btnOk.TabIndex = 2;
        btnOk.Text = "OK";
        btnOk.UseVisualStyleBackColor = true;
        btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // lblDiagnoseTitle
        // 
        lblDiagnoseTitle.AutoSize = true;
        lblDiagnoseTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        lblDiagnoseTitle.Location = new System.Drawing.Point(12, 14);
        lblDiagnoseTitle.Name = "lblDiagnoseTitle";
        lblDiagnoseTitle.Size = new System.Drawing.Size(118, 19);
        lblDiagnoseTitle.TabIndex = 3;
        lblDiagnoseTitle.Text = "Diagnostics";
        // 
        // lblReadme
        // 
        lblReadme.AutoSize = true;
        lblReadme.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        lblReadme.Location = new System.Drawing.Point(13, 220);
        lblReadme.Name = "lblReadme";
        lblReadme.Size = new System.Drawing.Size(77, 14);
        lblReadme.TabIndex = 4;
        lblReadme.Text = "Diagnostics:";
        // 
        // MessageForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.ClientSize = new System.Drawing.Size(545, 295);
        this.Controls.Add(this.lblReadme);
        this.Controls.Add(this.lblDiagnoseTitle);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.txtDiagnose);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Diagnostics";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Diagnostics";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.FrmSettings_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private System.Windows.Forms.RichTextBox txtDiagnose;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Label lblDiagnoseTitle;
    private System.Windows.Forms.Label lblReadme;
}
