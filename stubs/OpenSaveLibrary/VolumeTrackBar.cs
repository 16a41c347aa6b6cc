// Stand-in for OpenSaveLibrary.VolumeTrackBar (the maker's library, not available).
// A slider for a whole number between MinValue and MaxValue: vertical when it is taller than wide, else horizontal.
// The mouse (click or drag on the track, wheel) and the keys (arrows: 1, PageUp/PageDown: BigStep, Home/End) move it.
// CurrentValue is always kept within MinValue..MaxValue, and each change of it, by the user or by code, raises
// ValueChanged. The look options are kept and drawn plainly: gradient or plain background, border, ticks, range and
// value texts; VisualType.Number writes the value on the handle.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class VolumeTrackBar : UserControl
	{
		public delegate void ValueChangedDelegate(VolumeTrackBar sender, int newValue);

		public event ValueChangedDelegate ValueChanged;

		int minValue = 0;
		int maxValue = 10;
		int currentValue = 0;
		bool dragging;

		public VolumeTrackBar()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			BigStep = 1;
			SliderHandleHeight = 10;
			SliderColor = SystemColors.ControlDark;
			GradientTopColor = Color.DarkGray;
			GradientBottomColor = Color.White;
			Border = true;
			DisplayTicks = true;
		}

		public int MinValue
		{
			get { return minValue; }
			set
			{
				minValue = value;
				if (maxValue < minValue) maxValue = minValue;
				CurrentValue = currentValue;
				Invalidate();
			}
		}

		public int MaxValue
		{
			get { return maxValue; }
			set
			{
				maxValue = value;
				if (minValue > maxValue) minValue = maxValue;
				CurrentValue = currentValue;
				Invalidate();
			}
		}

		public int CurrentValue
		{
			get { return currentValue; }
			set
			{
				int v = Math.Max(minValue, Math.Min(maxValue, value));
				if (v == currentValue)
					return;
				currentValue = v;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, currentValue);
			}
		}

		public int BigStep { get; set; }
		public TicksAlign Align { get; set; }
		public bool Border { get; set; }
		public BorderStyleType BorderAppearance { get; set; }
		public VisualType CurrentVisualType { get; set; }
		public bool DisplayCurrentValue { get; set; }
		public bool DisplayRange { get; set; }
		public bool DisplayTicks { get; set; }
		public bool DoubleBufferRenderingMode { get; set; }
		public bool ForceFontToFit { get; set; }
		public bool GradientBackground { get; set; }
		public Color GradientTopColor { get; set; }
		public Color GradientBottomColor { get; set; }
		public Color SliderColor { get; set; }
		public int SliderHandleHeight { get; set; }
		public bool TransparentBackgroundForImage { get; set; }
		public bool UseBackgroundImage { get; set; }

		bool Vertical { get { return Height > Width; } }

		/// <summary>The track: where the handle's centre can go.</summary>
		Rectangle Track
		{
			get
			{
				int pad = SliderHandleHeight / 2 + 4;
				int text = DisplayRange || DisplayCurrentValue ? Font.Height : 0;
				if (Vertical)
					return new Rectangle(Width / 2 - 2, pad + text, 4, Math.Max(1, Height - 2 * pad - 2 * text));
				return new Rectangle(pad, Height / 2 - 2, Math.Max(1, Width - 2 * pad), 4);
			}
		}

		int ValueAt(Point p)
		{
			Rectangle t = Track;
			double f = Vertical ? (double)(t.Bottom - p.Y) / t.Height : (double)(p.X - t.Left) / t.Width;
			f = Math.Max(0, Math.Min(1, f));
			return minValue + (int)Math.Round(f * (maxValue - minValue));
		}

		Point Position(int value)
		{
			Rectangle t = Track;
			double f = maxValue == minValue ? 0 : (double)(value - minValue) / (maxValue - minValue);
			if (Vertical)
				return new Point(t.Left + t.Width / 2, t.Bottom - (int)Math.Round(f * t.Height));
			return new Point(t.Left + (int)Math.Round(f * t.Width), t.Top + t.Height / 2);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			Focus();
			dragging = true;
			CurrentValue = ValueAt(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging)
				CurrentValue = ValueAt(e.Location);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			CurrentValue += Math.Sign(e.Delta);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case Keys.Up: case Keys.Right: CurrentValue += 1; break;
				case Keys.Down: case Keys.Left: CurrentValue -= 1; break;
				case Keys.PageUp: CurrentValue += BigStep; break;
				case Keys.PageDown: CurrentValue -= BigStep; break;
				case Keys.Home: CurrentValue = minValue; break;
				case Keys.End: CurrentValue = maxValue; break;
				default: return;
			}
			e.Handled = true;
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (GradientBackground && Width > 0 && Height > 0)
			{
				using (LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, GradientTopColor, GradientBottomColor, LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(b, ClientRectangle);
			}
			else
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle t = Track;
			ControlPaint.DrawBorder3D(g, t, Border3DStyle.Sunken);

			if (DisplayTicks && maxValue > minValue)
			{
				int steps = maxValue - minValue;
				int every = Math.Max(1, steps / 20);
				for (int v = minValue; v <= maxValue; v += every)
				{
					Point p = Position(v);
					if (Vertical)
					{
						int x = Align == TicksAlign.Left ? t.Left - 10 : t.Right + 4;
						g.DrawLine(SystemPens.ControlText, x, p.Y, x + 6, p.Y);
					}
					else
					{
						int y = t.Bottom + 4;
						g.DrawLine(SystemPens.ControlText, p.X, y, p.X, y + 4);
					}
				}
			}

			if (DisplayRange)
			{
				if (Vertical)
				{
					TextRenderer.DrawText(g, maxValue.ToString(), Font, new Rectangle(0, 0, Width, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
					TextRenderer.DrawText(g, minValue.ToString(), Font, new Rectangle(0, Height - Font.Height, Width, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
				}
				else
				{
					TextRenderer.DrawText(g, minValue.ToString(), Font, new Rectangle(0, 0, Width, Font.Height), ForeColor, TextFormatFlags.Left);
					TextRenderer.DrawText(g, maxValue.ToString(), Font, new Rectangle(0, 0, Width, Font.Height), ForeColor, TextFormatFlags.Right);
				}
			}
			if (DisplayCurrentValue)
				TextRenderer.DrawText(g, currentValue.ToString(), Font, new Rectangle(0, Vertical ? 0 : Height - Font.Height, Width, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);

			Point c = Position(currentValue);
			int hh = Math.Max(4, SliderHandleHeight);
			Rectangle handle = Vertical
				? new Rectangle(2, c.Y - hh / 2, Width - 4, hh)
				: new Rectangle(c.X - hh / 2, 2, hh, Height - 4);
			using (SolidBrush b = new SolidBrush(SliderColor))
				g.FillRectangle(b, handle);
			ControlPaint.DrawBorder3D(g, handle, Border3DStyle.Raised);
			if (CurrentVisualType == VisualType.Number)
				TextRenderer.DrawText(g, currentValue.ToString(), Font, handle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

			if (Border)
			{
				Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
				switch (BorderAppearance)
				{
					case BorderStyleType.ThinBorder: g.DrawRectangle(SystemPens.ControlDark, r); break;
					case BorderStyleType.ThreeD: ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Raised); break;
					case BorderStyleType.IndentBorder: ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken); break;
				}
			}
			if (Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -2, -2));
		}
	}
}
