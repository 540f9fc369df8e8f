#pragma warning disable CS1591
#pragma warning restore CS1591

namespace Galdedor.DesktopUI
{
    partial class FormLockScreenImageMode
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cmdDismiss = new System.Windows.Forms.Button();
            this.richSubject = new BR.AutoScaling.AutoScalingRichTextBox();
            this.picMessage = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMessage)).BeginInit();
            this.SuspendLayout();
            // panelEx1
            this.panelEx1.AutoSize = true;
            this.panelEx1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelEx1.Controls.Add(this.cmdDismiss);
            this.panelEx1.Controls.Add(this.richSubject);
            this.panelEx1.Controls.Add(this.picMessage);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 699);
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.DimGray;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx1.TabIndex = 8;
            // cmdDismiss
            this.cmdDismiss.AccessibleDescription = "a button to dismiss this lockscreen";
            this.cmdDismiss.AccessibleName = "dismiss button";
            this.cmdDismiss.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdDismiss.AutoSize = true;
            this.cmdDismiss.BackColor = System.Drawing.Color.Lime;
            this.cmdDismiss.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdDismiss.FlatAppearance.BorderSize = 2;
            this.cmdDismiss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdDismiss.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Bold);
            this.cmdDismiss.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdDismiss.Location = new System.Drawing.Point(405, 617);
            this.cmdDismiss.MaximumSize = new System.Drawing.Size(700, 64);
            this.cmdDismiss.MinimumSize = new System.Drawing.Size(231, 64);
            this.cmdDismiss.Name = "cmdDismiss";
            this.cmdDismiss.Size = new System.Drawing.Size(253, 64);
            this.cmdDismiss.TabIndex = 10;
            this.cmdDismiss.Text = "signature";
            this.cmdDismiss.UseVisualStyleBackColor = false;
            this.cmdDismiss.Click += new System.EventHandler(this.cmdDismiss_Click);
            this.cmdDismiss.MouseLeave += new System.EventHandler(this.cmdDismiss_MouseLeave);
            this.cmdDismiss.MouseHover += new System.EventHandler(this.cmdDismiss_MouseHover);
            // richSubject
            this.richSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.richSubject.BackColor = System.Drawing.SystemColors.Window;
            this.richSubject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richSubject.Font = new System.Drawing.Font("Arial Narrow", 14.25F);
            this.richSubject.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.richSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.richSubject.Location = new System.Drawing.Point(22, 645);
            this.richSubject.Multiline = false;
            this.richSubject.Name = "richSubject";
            this.richSubject.ReadOnly = true;
            this.richSubject.Size = new System.Drawing.Size(377, 35);
            this.richSubject.TabIndex = 9;
            this.richSubject.Text = "subject";
            // picMessage
            this.picMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picMessage.BackColor = System.Drawing.Color.White;
            this.picMessage.Location = new System.Drawing.Point(25, 6);
            this.picMessage.Name = "picMessage";
            this.picMessage.Size = new System.Drawing.Size(977, 605);
            this.picMessage.TabIndex = 8;
            this.picMessage.TabStop = false;
            // FormLockScreenImageMode
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1024, 699);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormLockScreenImageMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LockScreen";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.FormLockScreenImageMode_Shown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Button cmdDismiss;
        private BR.AutoScaling.AutoScalingRichTextBox richSubject;
        private System.Windows.Forms.PictureBox picMessage;
    }
}
