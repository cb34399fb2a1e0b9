using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
	/// <summary>
	/// Borderless overlay that shows one text stamp in LabelText. It has no taskbar entry and is
	/// placed by its caller (StartPosition is Manual). With UseSimpleTextRendering the form draws
	/// the text itself without anti-aliasing, so a TransparencyKey colour leaves no fringes.
	/// </summary>
	public class TextOverlayForm : Form
	{
		public Label LabelText = null;
		private bool m_positionIsSet = false;
		private bool m_useSimpleTextRendering = false;

		private System.ComponentModel.IContainer components = null;

		public TextOverlayForm()
		{
			InitializeComponent();
			LabelText = new StampLabel();
			LabelText.AutoSize = false;
			LabelText.TextAlign = ContentAlignment.MiddleCenter;
			// The stamp code disposes the font before it sets a new one, so each label owns its font.
			LabelText.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			Controls.Add(LabelText);
		}

		/// <summary>
		/// The tool-window style keeps the overlay out of the Alt+Tab list, in addition to hiding
		/// it from the taskbar.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 0x80; // Turn on WS_EX_TOOLWINDOW 
				return createParams;
			}
		}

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
		/// True: the label is hidden and OnPaint draws its text and box in single-bit-per-pixel
		/// quality. False: the label shows the text.
		/// </summary>
		public bool UseSimpleTextRendering
		{
			get
			{
				return m_useSimpleTextRendering;
			}
			set
			{
				if (m_useSimpleTextRendering != value)
				{
					m_useSimpleTextRendering = value;
					LabelText.Visible = !value;
					Invalidate();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_useSimpleTextRendering)
			{
				e.Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
				using (SolidBrush backBrush = new SolidBrush(LabelText.BackColor))
					e.Graphics.FillRectangle(backBrush, LabelText.Bounds);
				using (SolidBrush foreBrush = new SolidBrush(LabelText.ForeColor))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(LabelText.Text, LabelText.Font, foreBrush, LabelText.Bounds, format);
				}
			}
		}

		/// <summary>
		/// A label that draws its text centred and clipped to its bounds, as the Windows label does.
		/// Mono's label leaves out a line taller than the label, and the time stamp's label is only
		/// as tall as its font's pixel size.
		/// </summary>
		private sealed class StampLabel : Label
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				using (SolidBrush foreBrush = new SolidBrush(ForeColor))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(Text, Font, foreBrush, ClientRectangle, format);
				}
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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(256, 32);
			this.ControlBox = false;
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextOverlayForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Text Overlay";
			this.ResumeLayout(false);
		}
	}
}
