using System.ComponentModel;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    partial class GaldedorCustomProgressBarForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxRootImage;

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
            this.pictureBoxRootImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRootImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxRootImage
            // 
            this.pictureBoxRootImage.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRootImage.BackgroundImageLayout = ImageLayout.None;
            this.pictureBoxRootImage.Image = (System.Drawing.Image)LocalizedImages.GetImage005();
            this.pictureBoxRootImage.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxRootImage.Margin = new Padding(2);
            this.pictureBoxRootImage.Name = "pictureBoxRootImage";
            this.pictureBoxRootImage.Size = new System.Drawing.Size(200, 200);
            this.pictureBoxRootImage.TabIndex = 0;
            this.pictureBoxRootImage.TabStop = false;
            // 
            // GaldedorCustomProgressBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.Controls.Add(this.pictureBoxRootImage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GaldedorCustomProgressBarForm";
            this.RightToLeft = RightToLeft.Yes;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TransparencyKey = System.Drawing.Color.Transparent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRootImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
