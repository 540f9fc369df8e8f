/*
 * A transparent, double-buffered 402 by 94 user control whose only content is a centered
 * background image from resources. Its Load handler does nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrineFen.UserControls {
	public class GaldedorLogoUC : UserControl {
		private IContainer components;
		public GaldedorLogoUC() {
			this.InitializeComponent();
		}

		private void GaldedorLogoUC_Load(object sender, System.EventArgs e) {

		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.BackgroundImage = (Image)ResourceHolder.galdedor_systems_accunotify_logo();
			this.BackgroundImageLayout = ImageLayout.Center;
			this.DoubleBuffered = true;
			this.Name = "GaldedorLogoUC";
			this.Size = new Size(402, 94);			
			this.Load += new System.EventHandler(this.GaldedorLogoUC_Load);
			this.ResumeLayout(false);
		}
	}
}
