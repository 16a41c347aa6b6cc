using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TrendEditor
{
	/// <summary>
	/// Default values of the chart.
	/// </summary>
	public class Def
	{
		public class Pane
		{
			/// <summary>Distance in X-axis units (minutes) within which a click grabs the cursor.</summary>
			public static double CursorCaptureGrace = 0.2;
			/// <summary>Pixel distance within which a point or a line counts as hit.</summary>
			public static float NearestTol = 7f;
			/// <summary>Size, in inches, of the pane that has scale factor 1.</summary>
			public static float BaseDimension = 8f;
		}

		public class Ax
		{
			/// <summary>Number of steps an axis is split into when its step is calculated.</summary>
			public static double TargetSteps = 7.0;
		}
	}

	/// <summary>
	/// Font color of an axis title.
	/// </summary>
	public class FontSpec
	{
		public Color FontColor = Color.Black;

		public FontSpec() { }

		public FontSpec(FontSpec rhs)
		{
			FontColor = rhs.FontColor;
		}
	}

	/// <summary>
	/// An axis of the pane: its range, step, grid and labels, and the transform from axis values to
	/// pixels.
	/// </summary>
	public class Axis
	{
		public double Min = 0;
		public double Max = 1;
		public double Step = 0.1;
		public bool StepAuto = true;
		public bool IsShowGrid = false;
		public bool IsShowLabels = true;
		public Color GridColor = Color.Gray;
		public string Title = "";
		public FontSpec TitleFontSpec = new FontSpec();
		/// <summary>When set, the label whose width reserves room for the Y-axis labels.</summary>
		public string LongestYLabel = null;

		private readonly bool isVertical;
		private float minPix, maxPix;

		public Axis(bool vertical, string title)
		{
			isVertical = vertical;
			Title = title;
		}

		public Axis(Axis rhs)
		{
			isVertical = rhs.isVertical;
			Min = rhs.Min; Max = rhs.Max; Step = rhs.Step; StepAuto = rhs.StepAuto;
			IsShowGrid = rhs.IsShowGrid; IsShowLabels = rhs.IsShowLabels; GridColor = rhs.GridColor;
			Title = rhs.Title; TitleFontSpec = new FontSpec(rhs.TitleFontSpec); LongestYLabel = rhs.LongestYLabel;
			minPix = rhs.minPix; maxPix = rhs.maxPix;
		}

		/// <summary>Sets the pixel range of the axis from the axis rectangle.</summary>
		internal void SetupScale(RectangleF axisRect)
		{
			if (isVertical)
			{
				minPix = axisRect.Bottom;
				maxPix = axisRect.Top;
			}
			else
			{
				minPix = axisRect.Left;
				maxPix = axisRect.Right;
			}
		}

		/// <summary>Pixel position of an axis value (linear; values outside the range fall outside the axis).</summary>
		public float Transform(double val)
		{
			if (Max == Min)
				return minPix;
			return (float)(minPix + (val - Min) / (Max - Min) * (maxPix - minPix));
		}

		/// <summary>Axis value of a pixel position.</summary>
		public double ReverseTransform(float pix)
		{
			if (maxPix == minPix)
				return Min;
			return Min + (pix - minPix) / (double)(maxPix - minPix) * (Max - Min);
		}

		public double[] MakeDefaultArray()
		{
			double[] dArray = new double[10];
			for (int i = 0; i < 10; i++)
				dArray[i] = i + 1.0;
			return dArray;
		}

		/// <summary>
		/// A step of 1, 2 or 5 times a power of ten that splits the range into about targetSteps steps.
		/// </summary>
		public double CalcStepSize(double range, double targetSteps)
		{
			if (range <= 0 || targetSteps <= 0)
				return 1.0;
			double tempStep = range / targetSteps;
			double mag = Math.Floor(Math.Log10(tempStep));
			double magPow = Math.Pow(10.0, mag);
			double magMsd = (int)(tempStep / magPow + .5);
			if (magMsd > 5.0)
				magMsd = 10.0;
			else if (magMsd > 2.0)
				magMsd = 5.0;
			else if (magMsd > 1.0)
				magMsd = 2.0;
			return magMsd * magPow;
		}

		/// <summary>The label values from the first step at or above Min up to Max.</summary>
		internal double[] TickValues()
		{
			if (Step <= 0 || Max <= Min || (Max - Min) / Step > 200)
				return new double[0];
			double first = Math.Ceiling(Min / Step - 1e-9) * Step;
			int n = (int)Math.Floor((Max - first) / Step + 1e-9) + 1;
			double[] ticks = new double[Math.Max(n, 0)];
			for (int i = 0; i < ticks.Length; i++)
				ticks[i] = first + i * Step;
			return ticks;
		}

		internal static string Label(double val, double step)
		{
			if (Math.Abs(val) < step * 1e-6)
				val = 0;
			return val.ToString(step < 1 ? "0.0##" : "0", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The mark drawn at a data point.
	/// </summary>
	public class Symbol
	{
		public bool IsVisible = true;
		public SymbolType Type = SymbolType.Square;
		public Color Color = Color.Red;
		public float PenWidth = 1f;
		public int Size = 7;
		public bool IsFilled = false;

		public Symbol() { }

		public Symbol(Symbol rhs)
		{
			IsVisible = rhs.IsVisible; Type = rhs.Type; Color = rhs.Color;
			PenWidth = rhs.PenWidth; Size = rhs.Size; IsFilled = rhs.IsFilled;
		}

		/// <summary>Draws the symbol centred on (x, y); size and pen width are scaled by scaleFactor.</summary>
		public void Draw(Graphics g, float x, float y, double scaleFactor)
		{
			if (!IsVisible || Size <= 0)
				return;
			float s = (float)(Size * scaleFactor);
			if (s < 1f)
				return;
			float h = s / 2f;
			float pw = Math.Max(1f, (float)(PenWidth * scaleFactor));
			using (Pen pen = new Pen(Color, pw))
			using (SolidBrush brush = new SolidBrush(Color))
			{
				PointF[] poly = null;
				switch (Type)
				{
					case SymbolType.Square:
						if (IsFilled) g.FillRectangle(brush, x - h, y - h, s, s);
						else g.DrawRectangle(pen, x - h, y - h, s, s);
						return;
					case SymbolType.Circle:
						if (IsFilled) g.FillEllipse(brush, x - h, y - h, s, s);
						else g.DrawEllipse(pen, x - h, y - h, s, s);
						return;
					case SymbolType.XCross:
						g.DrawLine(pen, x - h, y - h, x + h, y + h);
						g.DrawLine(pen, x + h, y - h, x - h, y + h);
						return;
					case SymbolType.Plus:
						g.DrawLine(pen, x - h, y, x + h, y);
						g.DrawLine(pen, x, y - h, x, y + h);
						return;
					case SymbolType.Star:
						g.DrawLine(pen, x - h, y, x + h, y);
						g.DrawLine(pen, x, y - h, x, y + h);
						g.DrawLine(pen, x - h, y - h, x + h, y + h);
						g.DrawLine(pen, x + h, y - h, x - h, y + h);
						return;
					case SymbolType.Diamond:
						poly = new PointF[] { new PointF(x, y - h), new PointF(x + h, y), new PointF(x, y + h), new PointF(x - h, y) };
						break;
					case SymbolType.Triangle:
						poly = new PointF[] { new PointF(x, y - h), new PointF(x + h, y + h), new PointF(x - h, y + h) };
						break;
					case SymbolType.TriangleDown:
						poly = new PointF[] { new PointF(x, y + h), new PointF(x + h, y - h), new PointF(x - h, y - h) };
						break;
				}
				if (IsFilled) g.FillPolygon(brush, poly);
				else g.DrawPolygon(pen, poly);
			}
		}
	}

	/// <summary>
	/// The line that joins the points of a curve.
	/// </summary>
	public class Line
	{
		public bool IsVisible = true;
		public StepType StepType = StepType.NonStep;
		public Color Color = Color.Red;
		public float Width = 1.5f;

		public Line() { }

		public Line(Line rhs)
		{
			IsVisible = rhs.IsVisible; StepType = rhs.StepType; Color = rhs.Color; Width = rhs.Width;
		}

		public void Draw(Graphics g, float x1, float y1, float x2, float y2)
		{
			if (!IsVisible)
				return;
			using (Pen pen = new Pen(Color, Width))
				g.DrawLine(pen, x1, y1, x2, y2);
		}
	}

	/// <summary>
	/// One chart: axes, curves, the time cursor and the jump cursor, drawn into PaneRect.
	/// </summary>
	public class GraphPane
	{
		public Axis XAxis;
		public Axis YAxis;
		public Axis Y2Axis;
		public CurveList CurveList;
		public string Title;
		public bool IsShowTitle = true;
		public Color AxisBackColor = Color.White;
		public Color PaneBackColor = Color.White;
		public Color AxisFrameColor = Color.Black;
		public RectangleF PaneRect;
		/// <summary>X position (minutes) of the time cursor; not drawn outside the X range.</summary>
		public double CursorPos = -1;
		public double JumpCursorPos = -1;
		public bool IsShowJumpCursor = false;

		private RectangleF axisRect;
		private bool printInColor = true;
		private static readonly Font labelFont = new Font("Microsoft Sans Serif", 8f);
		private static readonly Font titleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
		private static Graphics measureGraphics;

		public GraphPane(RectangleF paneRect, string paneTitle, string xTitle, string yTitle)
		{
			PaneRect = paneRect;
			Title = paneTitle;
			XAxis = new Axis(false, xTitle);
			YAxis = new Axis(true, yTitle);
			Y2Axis = new Axis(true, "");
			CurveList = new CurveList();
		}

		/// <summary>Deep copy (the printout draws a copy).</summary>
		public GraphPane(GraphPane rhs)
		{
			PaneRect = rhs.PaneRect;
			Title = rhs.Title;
			IsShowTitle = rhs.IsShowTitle;
			XAxis = new Axis(rhs.XAxis);
			YAxis = new Axis(rhs.YAxis);
			Y2Axis = new Axis(rhs.Y2Axis);
			CurveList = new CurveList(rhs.CurveList);
			AxisBackColor = rhs.AxisBackColor;
			PaneBackColor = rhs.PaneBackColor;
			AxisFrameColor = rhs.AxisFrameColor;
			CursorPos = rhs.CursorPos;
			JumpCursorPos = rhs.JumpCursorPos;
			IsShowJumpCursor = rhs.IsShowJumpCursor;
		}

		public CurveItem AddCurve(string label, double[] x, double[] y, Color color)
		{
			CurveItem curve = new CurveItem(label, x, y);
			curve.Line.Color = color;
			curve.Symbol.Color = color;
			CurveList.Add(curve);
			return curve;
		}

		public CurveItem AddCurve(string label, double[] x, double[] y, Color color, SymbolType symbolType)
		{
			CurveItem curve = AddCurve(label, x, y, color);
			curve.Symbol.Type = symbolType;
			return curve;
		}

		/// <summary>
		/// Checks the curve data and, for axes with an automatic step, picks the step from the range.
		/// </summary>
		public void AxisChange()
		{
			double xMin, xMax, yMin, yMax, y2Min, y2Max;
			CurveList.GetRange(out xMin, out xMax, out yMin, out yMax, out y2Min, out y2Max, false, this);
			foreach (Axis axis in new Axis[] { XAxis, YAxis, Y2Axis })
			{
				if (axis.StepAuto)
					axis.Step = axis.CalcStepSize(axis.Max - axis.Min, Def.Ax.TargetSteps);
			}
			CalcAxisRect(MeasureGraphics);
		}

		public void Draw(Graphics g)
		{
			CalcAxisRect(g);
			float scaleFactor = CalcScaleFactor();

			using (SolidBrush b = new SolidBrush(PaneBackColor))
				g.FillRectangle(b, PaneRect);
			using (SolidBrush b = new SolidBrush(AxisBackColor))
				g.FillRectangle(b, axisRect);

			DrawGridAndLabels(g);

			if (IsShowTitle && !string.IsNullOrEmpty(Title))
			{
				using (SolidBrush b = new SolidBrush(printInColor ? YAxis.TitleFontSpec.FontColor : Color.Black))
				{
					SizeF sz = g.MeasureString(Title, titleFont);
					g.DrawString(Title, titleFont, b, axisRect.Left + (axisRect.Width - sz.Width) / 2, PaneRect.Top + 2);
				}
			}

			GraphicsState state = g.Save();
			g.SetClip(RectangleF.Inflate(axisRect, 1, 1), CombineMode.Intersect);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			CurveList.Draw(g, this, scaleFactor);
			g.SmoothingMode = SmoothingMode.Default;
			if (CursorPos >= XAxis.Min && CursorPos <= XAxis.Max)
			{
				float cx = XAxis.Transform(CursorPos);
				using (Pen p = new Pen(printInColor ? Color.Yellow : Color.Black, 1.5f))
					g.DrawLine(p, cx, axisRect.Top, cx, axisRect.Bottom);
			}
			if (IsShowJumpCursor && JumpCursorPos >= XAxis.Min && JumpCursorPos <= XAxis.Max)
			{
				float jx = XAxis.Transform(JumpCursorPos);
				using (Pen p = new Pen(printInColor ? Color.Orange : Color.Black, 1.5f))
				{
					p.DashStyle = DashStyle.Dash;
					g.DrawLine(p, jx, axisRect.Top, jx, axisRect.Bottom);
				}
			}
			g.Restore(state);

			using (Pen p = new Pen(AxisFrameColor, 1f))
				g.DrawRectangle(p, axisRect.X, axisRect.Y, axisRect.Width, axisRect.Height);
		}

		/// <summary>
		/// Draws the pane into the rectangle (x, y, width, height) of a printer page; without color,
		/// in black on white. The pane is drawn into an image of twice that size first, which is then
		/// put on the page (text placement then does not depend on the printer's units).
		/// </summary>
		public void DrawToPrint(Graphics g, int x, int y, int width, int height, bool color)
		{
			if (width <= 0 || height <= 0)
				return;
			PaneRect = new RectangleF(0, 0, width, height);
			printInColor = color;
			if (!color)
			{
				PaneBackColor = Color.White;
				AxisBackColor = Color.White;
				AxisFrameColor = Color.Black;
				XAxis.GridColor = YAxis.GridColor = Color.Gray;
				foreach (CurveItem curve in CurveList)
				{
					curve.Line.Color = Color.Black;
					curve.Symbol.Color = Color.Black;
				}
			}
			const int scale = 2;
			using (Bitmap image = new Bitmap(width * scale, height * scale))
			using (Graphics ig = Graphics.FromImage(image))
			{
				ig.ScaleTransform(scale, scale);
				Draw(ig);
				g.DrawImage(image, new Rectangle(x, y, width, height));
			}
		}

		/// <summary>
		/// Axis values of a pixel position; outside the axis rectangle the values go on linearly
		/// (left of the Y axis x is below XAxis.Min).
		/// </summary>
		public void ReverseTransform(PointF ptF, out double x, out double y, out double y2)
		{
			CalcAxisRect(MeasureGraphics);
			x = XAxis.ReverseTransform(ptF.X);
			y = YAxis.ReverseTransform(ptF.Y);
			y2 = Y2Axis.ReverseTransform(ptF.Y);
		}

		/// <summary>
		/// The data point nearest to the mouse within Def.Pane.NearestTol pixels, of any curve.
		/// </summary>
		public bool FindNearestPoint(PointF mousePt, out CurveItem nearestCurve, out int iNearest)
		{
			CalcAxisRect(MeasureGraphics);
			nearestCurve = null;
			iNearest = -1;
			double best = Def.Pane.NearestTol * Def.Pane.NearestTol;
			foreach (CurveItem curve in CurveList)
			{
				Axis yAxis = curve.IsY2Axis ? Y2Axis : YAxis;
				for (int i = 0; i < curve.NPts; i++)
				{
					if (curve.X[i] == double.MaxValue || curve.Y[i] == double.MaxValue)
						continue;
					double dx = XAxis.Transform(curve.X[i]) - mousePt.X;
					double dy = yAxis.Transform(curve.Y[i]) - mousePt.Y;
					double d = dx * dx + dy * dy;
					if (d < best || (nearestCurve == null && d <= best))
					{
						best = d;
						nearestCurve = curve;
						iNearest = i;
					}
				}
			}
			return nearestCurve != null;
		}

		/// <summary>
		/// The point of a curve's line nearest to the mouse, within Def.Pane.NearestTol pixels: the
		/// mouse's X value and the line's Y value there (where a new point is inserted).
		/// </summary>
		public bool FindNearestCurvePoint(PointF mousePt, out CurveItem nearestCurve, out PointF curvePoint)
		{
			CalcAxisRect(MeasureGraphics);
			nearestCurve = null;
			curvePoint = new PointF(0, 0);
			double best = Def.Pane.NearestTol;
			double mx = XAxis.ReverseTransform(mousePt.X);
			foreach (CurveItem curve in CurveList)
			{
				Axis yAxis = curve.IsY2Axis ? Y2Axis : YAxis;
				for (int i = 0; i < curve.NPts - 1; i++)
				{
					if (mx <= curve.X[i] || mx >= curve.X[i + 1])
						continue;
					double yOnLine = curve.Y[i] + (curve.Y[i + 1] - curve.Y[i]) * (mx - curve.X[i]) / (curve.X[i + 1] - curve.X[i]);
					double d = Math.Abs(yAxis.Transform(yOnLine) - mousePt.Y);
					if (d < best || (nearestCurve == null && d <= best))
					{
						best = d;
						nearestCurve = curve;
						curvePoint = new PointF((float)mx, (float)yOnLine);
					}
				}
			}
			return nearestCurve != null;
		}

		private static Graphics MeasureGraphics
		{
			get
			{
				if (measureGraphics == null)
					measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
				return measureGraphics;
			}
		}

		private float CalcScaleFactor()
		{
			const float ASPECTLIMIT = 1.5F;
			float length = PaneRect.Width;
			if (length > PaneRect.Height * ASPECTLIMIT)
				length = PaneRect.Height * ASPECTLIMIT;
			return length / (Def.Pane.BaseDimension * 72F);
		}

		/// <summary>The axis rectangle: the pane less room for the Y title and labels, the X labels and the title.</summary>
		private void CalcAxisRect(Graphics g)
		{
			float labelHeight = g.MeasureString("0", labelFont).Height;
			string longest = YAxis.LongestYLabel;
			float labelWidth = 0;
			foreach (double v in YAxis.TickValues())
				labelWidth = Math.Max(labelWidth, g.MeasureString(Axis.Label(v, YAxis.Step), labelFont).Width);
			if (longest != null)
				labelWidth = Math.Max(labelWidth, g.MeasureString(longest, labelFont).Width);

			float left = PaneRect.Left + 4 + (string.IsNullOrEmpty(YAxis.Title) ? 0 : labelHeight + 2) + labelWidth + 4;
			float top = PaneRect.Top + 6 + (IsShowTitle && !string.IsNullOrEmpty(Title) ? labelHeight + 2 : 0);
			float right = PaneRect.Right - 12;
			float bottom = PaneRect.Bottom - 4 - (XAxis.IsShowLabels ? labelHeight + 2 : 0);
			axisRect = new RectangleF(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
			XAxis.SetupScale(axisRect);
			YAxis.SetupScale(axisRect);
			Y2Axis.SetupScale(axisRect);
		}

		private void DrawGridAndLabels(Graphics g)
		{
			Color textColor = printInColor ? Color.Black : Color.Black;
			using (SolidBrush textBrush = new SolidBrush(textColor))
			using (Pen gridX = new Pen(XAxis.GridColor, 1f))
			using (Pen gridY = new Pen(YAxis.GridColor, 1f))
			{
				gridX.DashStyle = DashStyle.Dot;
				gridY.DashStyle = DashStyle.Dot;
				foreach (double v in XAxis.TickValues())
				{
					float px = XAxis.Transform(v);
					if (XAxis.IsShowGrid)
						g.DrawLine(gridX, px, axisRect.Top, px, axisRect.Bottom);
					g.DrawLine(Pens.Black, px, axisRect.Bottom, px, axisRect.Bottom + 3);
					if (XAxis.IsShowLabels)
					{
						string s = Axis.Label(v, XAxis.Step);
						SizeF sz = g.MeasureString(s, labelFont);
						g.DrawString(s, labelFont, textBrush, px - sz.Width / 2, axisRect.Bottom + 2);
					}
				}
				foreach (double v in YAxis.TickValues())
				{
					float py = YAxis.Transform(v);
					if (YAxis.IsShowGrid)
						g.DrawLine(gridY, axisRect.Left, py, axisRect.Right, py);
					g.DrawLine(Pens.Black, axisRect.Left - 3, py, axisRect.Left, py);
					if (YAxis.IsShowLabels)
					{
						string s = Axis.Label(v, YAxis.Step);
						SizeF sz = g.MeasureString(s, labelFont);
						g.DrawString(s, labelFont, textBrush, axisRect.Left - 3 - sz.Width, py - sz.Height / 2);
					}
				}
			}
			if (!string.IsNullOrEmpty(YAxis.Title))
			{
				using (SolidBrush b = new SolidBrush(printInColor ? YAxis.TitleFontSpec.FontColor : Color.Black))
				{
					SizeF sz = g.MeasureString(YAxis.Title, labelFont);
					GraphicsState st = g.Save();
					g.TranslateTransform(PaneRect.Left + 3, axisRect.Top + axisRect.Height / 2 + sz.Width / 2);
					g.RotateTransform(-90);
					g.DrawString(YAxis.Title, labelFont, b, 0, 0);
					g.Restore(st);
				}
			}
		}
	}
}
