namespace Galdedor.DesktopUI
{
  partial class FormCustomMessageBox
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomMessageBox));
      this.lblTitle = new System.Windows.Forms.Label();
      this.txt = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.BtnNoOKCancel = new System.Windows.Forms.Button();
      this.BtnNo = new System.Windows.Forms.Button();
      this.BtnYes = new System.Windows.Forms.Button();
      this.lblAlertLabel = new System.Windows.Forms.Label();
      this.picTitle = new System.Windows.Forms.PictureBox();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(5, 17);
      this.lblTitle.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(0, 23);
      this.lblTitle.TabIndex = 8;
      // 
      // txt
      // 
      this.txt.AutoSize = true;
      this.txt.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt.Location = new System.Drawing.Point(71, 23);
      this.txt.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.txt.MaximumSize = new System.Drawing.Size(500, 100);
      this.txt.Name = "txt";
      this.txt.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.txt.Size = new System.Drawing.Size(88, 17);
      this.txt.TabIndex = 13;
      this.txt.Text = "Message text";
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.Control;
      this.panel1.Controls.Add(this.BtnNoOKCancel);
      this.panel1.Controls.Add(this.BtnNo);
      this.panel1.Controls.Add(this.BtnYes);
      this.panel1.Location = new System.Drawing.Point(1, 135);
      this.panel1.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(589, 43);
      this.panel1.TabIndex = 18;
      // 
      // BtnNoOKCancel
      // 
      this.BtnNoOKCancel.AccessibleDescription = "";
      this.BtnNoOKCancel.AccessibleName = "";
      this.BtnNoOKCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.BtnNoOKCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnNoOKCancel.AutoSize = true;
      this.BtnNoOKCancel.BackColor = System.Drawing.Color.Gainsboro;
      this.BtnNoOKCancel.FlatAppearance.BorderSize = 0;
      this.BtnNoOKCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.BtnNoOKCancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BtnNoOKCancel.Location = new System.Drawing.Point(491, 7);
      this.BtnNoOKCancel.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.BtnNoOKCancel.MinimumSize = new System.Drawing.Size(56, 19);
      this.BtnNoOKCancel.Name = "BtnNoOKCancel";
      this.BtnNoOKCancel.Size = new System.Drawing.Size(56, 27);
      this.BtnNoOKCancel.TabIndex = 20;
      this.BtnNoOKCancel.Text = "OK";
      this.BtnNoOKCancel.UseVisualStyleBackColor = false;
      this.BtnNoOKCancel.Click += new System.EventHandler(this.btnNOKCancle_Click);
      // 
      // BtnNo
      // 
      this.BtnNo.AccessibleDescription = "";
      this.BtnNo.AccessibleName = "";
      this.BtnNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.BtnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnNo.AutoSize = true;
      this.BtnNo.BackColor = System.Drawing.Color.Gainsboro;
      this.BtnNo.FlatAppearance.BorderSize = 0;
      this.BtnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.BtnNo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BtnNo.Location = new System.Drawing.Point(513, 7);
      this.BtnNo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.BtnNo.MinimumSize = new System.Drawing.Size(56, 19);
      this.BtnNo.Name = "BtnNo";
      this.BtnNo.Size = new System.Drawing.Size(58, 27);
      this.BtnNo.TabIndex = 19;
      this.BtnNo.Text = "No";
      this.BtnNo.UseVisualStyleBackColor = false;
      this.BtnNo.Click += new System.EventHandler(this.BtnNo_Click);
      // 
      // BtnYes
      // 
      this.BtnYes.AccessibleDescription = "Yes button";
      this.BtnYes.AccessibleName = "Yes";
      this.BtnYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.BtnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnYes.AutoSize = true;
      this.BtnYes.BackColor = System.Drawing.Color.Gainsboro;
      this.BtnYes.FlatAppearance.BorderSize = 0;
      this.BtnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.BtnYes.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BtnYes.Location = new System.Drawing.Point(447, 7);
      this.BtnYes.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.BtnYes.MinimumSize = new System.Drawing.Size(56, 19);
      this.BtnYes.Name = "BtnYes";
      this.BtnYes.Size = new System.Drawing.Size(56, 27);
      this.BtnYes.TabIndex = 18;
      this.BtnYes.Text = "Yes";
      this.BtnYes.UseVisualStyleBackColor = false;
      this.BtnYes.Click += new System.EventHandler(this.BtnYes_Click);
      // 
      // lblAlertLabel
      // 
      this.lblAlertLabel.AutoSize = true;
      this.lblAlertLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAlertLabel.Location = new System.Drawing.Point(71, 56);
      this.lblAlertLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.lblAlertLabel.MaximumSize = new System.Drawing.Size(480, 500);
      this.lblAlertLabel.Name = "lblAlertLabel";
      this.lblAlertLabel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
      this.lblAlertLabel.Size = new System.Drawing.Size(41, 19);
      this.lblAlertLabel.TabIndex = 79;
      this.lblAlertLabel.Text = "Alert";
      this.lblAlertLabel.Visible = false;
      // 
      // picTitle
      // 
      this.picTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
          | System.Windows.Forms.AnchorStyles.Right)));
      this.picTitle.Image = ((System.Drawing.Image)(resources.GetObject("picTitle.Image")));
      this.picTitle.InitialImage = ((System.Drawing.Image)(resources.GetObject("picTitle.InitialImage")));
      this.picTitle.Location = new System.Drawing.Point(8, 23);
      this.picTitle.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.picTitle.Name = "picTitle";
      this.picTitle.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
      this.picTitle.Size = new System.Drawing.Size(43, 43);
      this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picTitle.TabIndex = 81;
      this.picTitle.TabStop = false;
      // 
      // FormCustomMessageBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(589, 181);
      this.Controls.Add(this.picTitle);
      this.Controls.Add(this.lblAlertLabel);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.txt);
      this.Controls.Add(this.lblTitle);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormCustomMessageBox";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCustomMessageBox_FormClosing);
      this.Load += new System.EventHandler(this.FormCustomMessageBox_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label txt;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button BtnNo;
    private System.Windows.Forms.Button BtnYes;
    private System.Windows.Forms.Button BtnNoOKCancel;
    private System.Windows.Forms.Label lblAlertLabel;
    private System.Windows.Forms.PictureBox picTitle;
  }
}
