/*
 * Borderless overlay window that shows one image and stays out of the taskbar. A PictureBox fills
 * the client area, centres its image and starts hidden. The form tiles any background image.
 * Callers can use a flag to record whether they have placed the window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
	public class BannerOverlayForm : Form
	{
		public PictureBox BannerBox = null;
		private bool m_positionIsSet = false;

		private System.ComponentModel.IContainer components = null;

		public BannerOverlayForm()
		{
			InitializeComponent();
			// The box is docked to fill the form, so showing it covers any tiled background image
			// with the centred image.
			BannerBox = new PictureBox();
            BannerBox.Dock = DockStyle.Fill;
            // Set the SizeMode property. 
            BannerBox.SizeMode = PictureBoxSizeMode.CenterImage;
            Controls.Add(BannerBox);
			BannerBox.Visible = false;
			BackgroundImageLayout = ImageLayout.Tile;
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				// A tool window does not appear in the taskbar or in Alt+Tab, which matches
				// ShowInTaskbar being false.
				createParams.ExStyle |= 0x80; // Turn on WS_EX_TOOLWINDOW 
				return createParams;
			}
		}

		/// <summary>
		/// Only stored here. Callers set and read it to avoid repositioning the form after they
		/// have placed it once.
		/// </summary>
		public bool PositionIsSet
		{
			get
			{
				return m_positionIsSet;
			}
			set
			{
				m_positionIsSet = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BannerOverlayForm));
			this.SuspendLayout();
			// 
			// BannerOverlayForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(256, 276);
			this.ControlBox = false;
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BannerOverlayForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Banner Overlay";
			this.ResumeLayout(false);

		}
		#endregion
	}

}
