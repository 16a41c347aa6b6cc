// Stand-in for OpenSaveLibrary.ScaledImageButton (the maker's library, not available): a button that shows its
// UpImage, and its DownImage while it is pressed, scaled to the button's size.
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class ScaledImageButton : Button
	{
		Image upImage;
		Image downImage;
		bool pressed;

		public Image UpImage
		{
			get { return upImage; }
			set { upImage = value; Invalidate(); }
		}

		public Image DownImage
		{
			get { return downImage; }
			set { downImage = value; Invalidate(); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) { pressed = true; Invalidate(); }
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image img = pressed && downImage != null ? downImage : upImage;
			if (img == null)
			{
				base.OnPaint(e);
				return;
			}
			e.Graphics.Clear(BackColor);
			e.Graphics.DrawImage(img, ClientRectangle);
			if (Focused)
				ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -2, -2));
		}
	}
}
