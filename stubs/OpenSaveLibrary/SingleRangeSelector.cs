// Stand-in for OpenSaveLibrary.SingleRangeSelector (the maker's library, not available).
// A horizontal bar from Min to Max with two handles, LowBound and HighBound, that the mouse drags in steps of Step.
// The part left of LowBound is drawn in LeftColor, the part right of HighBound in RightColor, the chosen range between
// them highlighted; Title is written above, the range with its Unit below. Unless OverLap is set, the two bounds
// cannot pass each other.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class SingleRangeSelector : UserControl
	{
		decimal min = 0, max = 100, low = 0, high = 100, step = 1;
		string title = "", unit = "";
		Color leftColor = SystemColors.Control, rightColor = SystemColors.Control;
		int dragging = -1;   // 0: low handle, 1: high handle

		public SingleRangeSelector()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public decimal Min { get { return min; } set { min = value; Invalidate(); } }
		public decimal Max { get { return max; } set { max = value; Invalidate(); } }
		public decimal LowBound { get { return low; } set { low = value; Invalidate(); } }
		public decimal HighBound { get { return high; } set { high = value; Invalidate(); } }
		public decimal Step { get { return step; } set { step = value; } }
		public bool OverLap { get; set; }
		public string Title { get { return title; } set { title = value ?? ""; Invalidate(); } }
		public string Unit { get { return unit; } set { unit = value ?? ""; Invalidate(); } }
		public Color LeftColor { get { return leftColor; } set { leftColor = value; Invalidate(); } }
		public Color RightColor { get { return rightColor; } set { rightColor = value; Invalidate(); } }

		Rectangle Bar
		{
			get { return new Rectangle(8, Font.Height + 4, Math.Max(1, Width - 16), Math.Max(6, Height - 2 * Font.Height - 10)); }
		}

		int X(decimal v)
		{
			Rectangle b = Bar;
			if (max == min) return b.Left;
			decimal f = (Math.Max(min, Math.Min(max, v)) - min) / (max - min);
			return b.Left + (int)Math.Round(f * b.Width);
		}

		decimal ValueAt(int x)
		{
			Rectangle b = Bar;
			decimal f = Math.Max(0, Math.Min(1, (decimal)(x - b.Left) / b.Width));
			decimal v = min + f * (max - min);
			if (step > 0)
				v = min + Math.Round((v - min) / step) * step;
			return Math.Max(min, Math.Min(max, v));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !Enabled)
				return;
			dragging = Math.Abs(e.X - X(low)) <= Math.Abs(e.X - X(high)) ? 0 : 1;
			if (low == high)
				dragging = e.X < X(low) ? 0 : 1;
			MoveHandle(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging >= 0)
				MoveHandle(e.X);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = -1;
		}

		void MoveHandle(int x)
		{
			decimal v = ValueAt(x);
			if (dragging == 0)
				low = OverLap ? v : Math.Min(v, high);
			else
				high = OverLap ? v : Math.Max(v, low);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle b = Bar;
			int xl = X(Math.Min(low, high)), xh = X(Math.Max(low, high));
			using (SolidBrush br = new SolidBrush(leftColor))
				g.FillRectangle(br, b.Left, b.Top, xl - b.Left, b.Height);
			using (SolidBrush br = new SolidBrush(rightColor))
				g.FillRectangle(br, xh, b.Top, b.Right - xh, b.Height);
			g.FillRectangle(SystemBrushes.Highlight, xl, b.Top, xh - xl, b.Height);
			g.DrawRectangle(SystemPens.ControlDark, b);
			foreach (int x in new int[] { X(low), X(high) })
			{
				Rectangle h = new Rectangle(x - 4, b.Top - 3, 8, b.Height + 6);
				g.FillRectangle(SystemBrushes.Control, h);
				ControlPaint.DrawBorder3D(g, h, Border3DStyle.Raised);
			}
			TextRenderer.DrawText(g, title, Font, new Point(4, 1), ForeColor);
			string range = low + " - " + high + (unit.Length > 0 ? " " + unit : "");
			TextRenderer.DrawText(g, range, Font, new Rectangle(0, b.Bottom + 4, Width, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
		}
	}
}
