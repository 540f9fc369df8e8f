using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MivoVel
{
    public sealed partial class MivoVelMainForm : Form
    {
        #region DesignerGenerated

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
            this.text_announcement_message_box1 = new System.Windows.Forms.RichTextBox();
            this.imageBox = new System.Windows.Forms.PictureBox();
            this.companyLogoBox = new System.Windows.Forms.PictureBox();
            this.panelA = new System.Windows.Forms.Panel();
            this.text_secondary_text_box1 = new System.Windows.Forms.RichTextBox();
            this.text_secondary_emphasized_text_box1 = new System.Windows.Forms.RichTextBox();
            this.htmlImageBox = new System.Windows.Forms.PictureBox();
            this.ticker_output = new System.Windows.Forms.RichTextBox();
            this.text_emphasized_text_box1 = new System.Windows.Forms.RichTextBox();
            this.panelC = new System.Windows.Forms.Panel();
            this.headingBox = new System.Windows.Forms.RichTextBox();
            this.panelD = new System.Windows.Forms.Panel();
            this.okBox = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoBox)).BeginInit();
            this.panelA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.htmlImageBox)).BeginInit();
            this.panelC.SuspendLayout();
            this.panelD.SuspendLayout();
            this.SuspendLayout();
            // 
            // text_announcement_message_box1
            // 
            this.text_announcement_message_box1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.text_announcement_message_box1.BackColor = System.Drawing.Color.White;
            this.text_announcement_message_box1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.text_announcement_message_box1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_announcement_message_box1.ForeColor = System.Drawing.SystemColors.Window;
            this.text_announcement_message_box1.Location = new System.Drawing.Point(22, 349);
            this.text_announcement_message_box1.Name = "text_announcement_message_box1";
            this.text_announcement_message_box1.ReadOnly = true;
            this.text_announcement_message_box1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.text_announcement_message_box1.Size = new System.Drawing.Size(958, 283);
            this.text_announcement_message_box1.TabIndex = 9;
            this.text_announcement_message_box1.TabStop = false;
            this.text_announcement_message_box1.Text = "";
            // 
            // imageBox
            // 
            this.imageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageBox.Location = new System.Drawing.Point(580, 8);
            this.imageBox.Name = "imageBox";
            this.imageBox.Size = new System.Drawing.Size(400, 100);
            this.imageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imageBox.TabIndex = 1;
            this.imageBox.TabStop = false;
            // 
            // companyLogoBox
            // 
            this.companyLogoBox.Location = new System.Drawing.Point(22, 8);
            this.companyLogoBox.Name = "companyLogoBox";
            this.companyLogoBox.Size = new System.Drawing.Size(400, 100);
            this.companyLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.companyLogoBox.TabIndex = 2;
            this.companyLogoBox.TabStop = false;
            // 
            // panelA
            // 
            this.panelA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelA.BackColor = System.Drawing.SystemColors.Window;
            this.panelA.Controls.Add(this.text_secondary_emphasized_text_box1);
            this.panelA.Controls.Add(this.text_secondary_text_box1);
            this.panelA.Controls.Add(this.companyLogoBox);
            this.panelA.Controls.Add(this.imageBox);
            this.panelA.Controls.Add(this.text_announcement_message_box1);
            this.panelA.Controls.Add(this.htmlImageBox);
            this.panelA.Controls.Add(this.ticker_output);
            this.panelA.Location = new System.Drawing.Point(12, 147);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(1000, 643);
            this.panelA.TabIndex = 5;
            // 
            // text_secondary_text_box1
            // 
            this.text_secondary_text_box1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.text_secondary_text_box1.BackColor = System.Drawing.Color.White;
            this.text_secondary_text_box1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_secondary_text_box1.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_secondary_text_box1.ForeColor = System.Drawing.SystemColors.Window;
            this.text_secondary_text_box1.Location = new System.Drawing.Point(22, 114);
            this.text_secondary_text_box1.Margin = new System.Windows.Forms.Padding(2);
            this.text_secondary_text_box1.Name = "text_secondary_text_box1";
            this.text_secondary_text_box1.ReadOnly = true;
            this.text_secondary_text_box1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.text_secondary_text_box1.Size = new System.Drawing.Size(958, 106);
            this.text_secondary_text_box1.TabIndex = 7;
            this.text_secondary_text_box1.TabStop = false;
            this.text_secondary_text_box1.Text = "";
            // 
            // text_secondary_emphasized_text_box1
            // 
            this.text_secondary_emphasized_text_box1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.text_secondary_emphasized_text_box1.BackColor = System.Drawing.Color.White;
            this.text_secondary_emphasized_text_box1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_secondary_emphasized_text_box1.Font = new System.Drawing.Font("Microsoft Sans Serif", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_secondary_emphasized_text_box1.ForeColor = System.Drawing.Color.White;
            this.text_secondary_emphasized_text_box1.Location = new System.Drawing.Point(22, 224);
            this.text_secondary_emphasized_text_box1.Margin = new System.Windows.Forms.Padding(2);
            this.text_secondary_emphasized_text_box1.Name = "text_secondary_emphasized_text_box1";
            this.text_secondary_emphasized_text_box1.ReadOnly = true;
            this.text_secondary_emphasized_text_box1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.text_secondary_emphasized_text_box1.Size = new System.Drawing.Size(958, 121);
            this.text_secondary_emphasized_text_box1.TabIndex = 8;
            this.text_secondary_emphasized_text_box1.TabStop = false;
            this.text_secondary_emphasized_text_box1.Text = "";
            // 
            // htmlImageBox
            // 
            this.htmlImageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlImageBox.BackColor = System.Drawing.Color.White;
            this.htmlImageBox.Location = new System.Drawing.Point(22, 8);
            this.htmlImageBox.Name = "htmlImageBox";
            this.htmlImageBox.Size = new System.Drawing.Size(958, 624);
            this.htmlImageBox.TabIndex = 5;
            this.htmlImageBox.TabStop = false;
            // 
            // ticker_output
            // 
            this.ticker_output.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ticker_output.BackColor = System.Drawing.Color.White;
            this.ticker_output.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ticker_output.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ticker_output.Location = new System.Drawing.Point(22, 121);
            this.ticker_output.Name = "ticker_output";
            this.ticker_output.ReadOnly = true;
            this.ticker_output.Size = new System.Drawing.Size(958, 494);
            this.ticker_output.TabIndex = 9;
            this.ticker_output.TabStop = false;
            this.ticker_output.Text = "";
            // 
            // text_emphasized_text_box1
            // 
            this.text_emphasized_text_box1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.text_emphasized_text_box1.BackColor = System.Drawing.Color.White;
            this.text_emphasized_text_box1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_emphasized_text_box1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_emphasized_text_box1.Location = new System.Drawing.Point(21, 5);
            this.text_emphasized_text_box1.Name = "text_emphasized_text_box1";
            this.text_emphasized_text_box1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.text_emphasized_text_box1.Size = new System.Drawing.Size(347, 18);
            this.text_emphasized_text_box1.TabIndex = 8;
            this.text_emphasized_text_box1.TabStop = false;
            this.text_emphasized_text_box1.Text = "No Emergency Mode Enabled";
            // 
            // panelC
            // 
            this.panelC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelC.BackColor = System.Drawing.Color.White;
            this.panelC.Controls.Add(this.headingBox);
            this.panelC.Location = new System.Drawing.Point(12, 12);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(1000, 124);
            this.panelC.TabIndex = 7;
            // 
            // headingBox
            // 
            this.headingBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headingBox.BackColor = System.Drawing.Color.White;
            this.headingBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.headingBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headingBox.ForeColor = System.Drawing.Color.Red;
            this.headingBox.Location = new System.Drawing.Point(22, 6);
            this.headingBox.Margin = new System.Windows.Forms.Padding(2);
            this.headingBox.Name = "headingBox";
            this.headingBox.ReadOnly = true;
            this.headingBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.headingBox.Size = new System.Drawing.Size(958, 112);
            this.headingBox.TabIndex = 1;
            this.headingBox.TabStop = false;
            this.headingBox.Text = "";
            // 
            // panelD
            // 
            this.panelD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelD.BackColor = System.Drawing.Color.White;
            this.panelD.Controls.Add(this.okBox);
            this.panelD.Controls.Add(this.text_emphasized_text_box1);
            this.panelD.Location = new System.Drawing.Point(12, 785);
            this.panelD.Name = "panelD";
            this.panelD.Size = new System.Drawing.Size(1000, 76);
            this.panelD.TabIndex = 7;
            // 
            // okBox
            // 
            this.okBox.AccessibleDescription = "";
            this.okBox.AccessibleName = "Acknowledge";
            this.okBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okBox.AutoSize = true;
            this.okBox.BackColor = System.Drawing.Color.LawnGreen;
            this.okBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okBox.FlatAppearance.BorderSize = 2;
            this.okBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LawnGreen;
            this.okBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.okBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.okBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okBox.Location = new System.Drawing.Point(374, 5);
            this.okBox.MaximumSize = new System.Drawing.Size(700, 64);
            this.okBox.MinimumSize = new System.Drawing.Size(231, 64);
            this.okBox.Name = "okBox";
            this.okBox.Size = new System.Drawing.Size(253, 64);
            this.okBox.TabIndex = 0;
            this.okBox.Text = "Acknowledge";
            this.okBox.UseVisualStyleBackColor = false;
            this.okBox.Click += new System.EventHandler(this.okBox_Click);
            this.okBox.MouseLeave += new System.EventHandler(this.okBox_MouseLeave);
            this.okBox.MouseHover += new System.EventHandler(this.okBox_MouseHover);
            // 
            // MivoVelMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1024, 873);
            this.Controls.Add(this.panelC);
            this.Controls.Add(this.panelD);
            this.Controls.Add(this.panelA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "MivoVelMainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MivoVelForm";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.MivoVel_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MivoVel_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoBox)).EndInit();
            this.panelA.ResumeLayout(false);
            this.panelA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.htmlImageBox)).EndInit();
            this.panelC.ResumeLayout(false);
            this.panelD.ResumeLayout(false);
            this.panelD.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.RichTextBox text_announcement_message_box1;
        #region custom code

        private System.Windows.Forms.PictureBox imageBox;

        private System.Windows.Forms.PictureBox companyLogoBox;

        private System.Windows.Forms.Panel panelA;

        private System.Windows.Forms.PictureBox htmlImageBox;

        private System.Windows.Forms.Panel panelC;

        private System.Windows.Forms.RichTextBox headingBox;

        private System.Windows.Forms.RichTextBox text_secondary_text_box1;

        private System.Windows.Forms.RichTextBox text_emphasized_text_box1;

        private System.Windows.Forms.RichTextBox text_secondary_emphasized_text_box1;

        private System.Windows.Forms.Panel panelD;

        private System.Windows.Forms.RichTextBox ticker_output;

        private System.Windows.Forms.Button okBox;
        #endregion
        #endregion

        #endregion
    }
}
