namespace BrineFen
{
    partial class GaldedorLogoPlusHeader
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeaderTitle = new System.Windows.Forms.Label();
            this.lblHeaderSubtitle = new System.Windows.Forms.Label();
            this.picGaldedorLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picGaldedorLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.AutoSize = true;
            this.lblHeaderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderTitle.Location = new System.Drawing.Point(0, 86);
            this.lblHeaderTitle.Name = "lblHeaderTitle";
            this.lblHeaderTitle.Size = new System.Drawing.Size(235, 37);
            this.lblHeaderTitle.TabIndex = 1;
            this.lblHeaderTitle.Text = "Application Title";
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderSubtitle.Location = new System.Drawing.Point(4, 123);
            this.lblHeaderSubtitle.Name = "lblHeaderSubtitle";
            this.lblHeaderSubtitle.Size = new System.Drawing.Size(394, 35);
            this.lblHeaderSubtitle.TabIndex = 2;
            this.lblHeaderSubtitle.Text = "This is where you put the description of the application....";
            // 
            // picGaldedorLogo
            // 
            this.picGaldedorLogo.Image = global::BrineFen.Properties.Resources.logo;
            this.picGaldedorLogo.Location = new System.Drawing.Point(2, 2);
            this.picGaldedorLogo.Name = "picGaldedorLogo";
            this.picGaldedorLogo.Size = new System.Drawing.Size(404, 81);
            this.picGaldedorLogo.TabIndex = 0;
            this.picGaldedorLogo.TabStop = false;
            // 
            // GaldedorLogoPlusHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblHeaderSubtitle);
            this.Controls.Add(this.lblHeaderTitle);
            this.Controls.Add(this.picGaldedorLogo);
            this.Name = "GaldedorLogoPlusHeader";
            this.Size = new System.Drawing.Size(420, 186);
            ((System.ComponentModel.ISupportInitialize)(this.picGaldedorLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picGaldedorLogo;
        private System.Windows.Forms.Label lblHeaderTitle;
        private System.Windows.Forms.Label lblHeaderSubtitle;


    }
}
