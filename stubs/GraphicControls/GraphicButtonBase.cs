// Stand-in for GraphicControls.GraphicButtonBase (the maker's library, not available): the base of the image buttons.
// It shows NormalImage, and PressedImage while it is pressed (or, for a toggle button, while it is active), scaled to
// its size; with no image it draws a plain button face with its Text (the callers draw their labels into the images).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls
{
	public class GraphicButtonBase : Control
	{
		Image normalImage;
		Image pressedImage;
		ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
		protected bool mousePressed;

		public GraphicButtonBase()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			// like a push button: every click is a Click, also quick ones
			SetStyle(ControlStyles.StandardDoubleClick, false);
		}

		public Image NormalImage { get { return normalImage; } set { normalImage = value; Invalidate(); } }
		public Image PressedImage { get { return pressedImage; } set { pressedImage = value; Invalidate(); } }
		public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
		public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; Invalidate(); } }

		/// <summary>Whether the button is drawn pressed.</summary>
		protected virtual bool ShowsPressed { get { return mousePressed; } }

		/// <summary>The image for the present look.</summary>
		protected virtual Image CurrentImage
		{
			get { return ShowsPressed && pressedImage != null ? pressedImage : normalImage; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) { mousePressed = true; Invalidate(); }
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mousePressed = false;
			Invalidate();
		}

		// Mono reports a quick second click as a double click even so: it is a click too.
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			OnClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
				OnClick(EventArgs.Empty);
		}

		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		static TextFormatFlags Flags(ContentAlignment a)
		{
			TextFormatFlags f = TextFormatFlags.WordBreak;
			switch (a)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight: f |= TextFormatFlags.Top; break;
				case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: f |= TextFormatFlags.Bottom; break;
				default: f |= TextFormatFlags.VerticalCenter; break;
			}
			switch (a)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft: f |= TextFormatFlags.Left; break;
				case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: f |= TextFormatFlags.Right; break;
				default: f |= TextFormatFlags.HorizontalCenter; break;
			}
			return f;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Image img = CurrentImage;
			if (img != null)
				g.DrawImage(img, ClientRectangle);
			else
				ControlPaint.DrawButton(g, ClientRectangle, ShowsPressed ? ButtonState.Pushed : ButtonState.Normal);
			if (img == null && !string.IsNullOrEmpty(Text))
				TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, Flags(textAlign));
			if (Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -2, -2));
			base.OnPaint(e);
		}
	}
}
