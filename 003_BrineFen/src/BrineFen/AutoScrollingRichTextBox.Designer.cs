namespace BrineFen
{
    partial class AutoScrollingRichTextBox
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
            this._txtRichTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // _txtRichTextBox
            // 
            this._txtRichTextBox.Location = new System.Drawing.Point(13, 11);
            this._txtRichTextBox.Name = "_txtRichTextBox";
            this._txtRichTextBox.Size = new System.Drawing.Size(514, 127);
            this._txtRichTextBox.TabIndex = 0;
            this._txtRichTextBox.Text = "";
            // 
            // AutoScrollingRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._txtRichTextBox);
            this.Name = "AutoScrollingRichTextBox";
            this.Size = new System.Drawing.Size(539, 150);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox _txtRichTextBox;


    }
}
