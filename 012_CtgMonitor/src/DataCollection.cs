/*
 * Draws sample series on a ChartStyle canvas as a strip chart that scrolls to the left. The grid,
 * value scales and time labels are built once, while cs.init is false. After that they only move:
 * the grid through gridTransform and the labels through labelTransform, both shifted by how far
 * the newest drawn sample is past a tick boundary. On each BuildCanvas call the data polylines are
 * refilled and the time label texts are rewritten. The window's right edge is DrawOffset. It
 * follows the newest sample until Scroll is set, then stays at a fixed position until the view is
 * scrolled back near the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    public class DataCollection
    {
        /// <summary>
        /// A paused view that comes within this many samples of the newest one switches back to
        /// following live data.
        /// </summary>
        private const int autoScrollConnectMargin = 10;
        private List<DataSeries> dataList;
        private bool autoScroll = true;
        private int scroll;
        /// <summary>
        /// Sample count taken when auto-scroll was left; Scroll is an offset from it.
        /// </summary>
        private int PauseSample;
        /// <summary>
        /// Samples per second; the default 10 gives dt = 0.1 s.
        /// </summary>
        private int sampleRate_ = 10;
        /// <summary>
        /// Decimation step: only every Nth sample index becomes a point.
        /// </summary>
        private int plotEveryXValue_ = 1;

        /// <summary>
        /// Working reference to the polyline being filled; AddDataLines points it at each series'
        /// own entry in polys.
        /// </summary>
        private Polyline poly = new Polyline();
        private List<Polyline> polys = new List<Polyline>();

        /// <summary>
        /// Both shifts are negative normalized distances; the grid repeats every major tick, the
        /// labels every LabelSpacing major ticks.
        /// </summary>
        private TranslateTransform gridTransform = new TranslateTransform(0, 0);
        private TranslateTransform labelTransform = new TranslateTransform(0, 0);

        private Polyline majorGrid = new Polyline();
        private Polyline minorGrid = new Polyline();

        public DataCollection()
        {
            dataList = new List<DataSeries>();
        }

        public List<DataSeries> DataList
        {
            set { dataList = value; }
            get { return dataList; }
        }

        public int Scroll
        {
            get { return scroll; }
            // Example: with 1000 samples and auto-scroll on, setting Scroll = -200 pauses at 1000,
            // so the right edge is 800; 800 > 990 is false, so the view stays paused. Setting
            // Scroll = -5 gives 995 > 990, which resets to live. The check uses the current
            // SampleNo, so new samples arriving also push a paused view back toward the margin.
            set
            {
                if (autoScroll)
                {
                    PauseSample = SampleNo;
                }
                autoScroll = false;
                scroll = value;

                if ((PauseSample + scroll) > (SampleNo - autoScrollConnectMargin))
                {
                    scroll = 0;
                    PauseSample = 0;
                    autoScroll = true;
                }
            }
        }

        public double dt
        {
            get { return 1.0d / sampleRate_; }
        }

        public int SamplesRate
        {
            get { return sampleRate_; }
            set { sampleRate_ = value; }
        }

        public int LabelSpacing { get; set; }

        public int PlotEveryXValue
        {
            get { return plotEveryXValue_; }
            set { plotEveryXValue_ = value; }
        }

        public bool ShowSecondaryScale { get; set; }

        /// <summary>
        /// Taken from the first series only, so DataList needs at least one series or the indexer
        /// throws.
        /// </summary>
        private int SampleNo
        {
            get { return DataList[0].SampleNo; }
        }

        /// <summary>
        /// Sample index shown at the right edge of the chart.
        /// </summary>
        private int DrawOffset
        {
            get
            {
                if (autoScroll)
                    return SampleNo;
                else
                    return Scroll + PauseSample;
            }
        }

        /// <summary>
        /// The first pass removes every TextBlock and Line, which are old labels and scale marks,
        /// and rebuilds the grid, labels and time line. Later passes only move things and refill
        /// data, so changing axis settings needs cs.init reset to false.
        /// </summary>
        public void BuildCanvas(ChartStyle cs)
        {
            if (cs.init == false)
            {
                List<UIElement> removeList = new List<UIElement>();
                foreach(UIElement s in cs.ChartCanvas.Children)
                {
                    TextBlock tb = s as TextBlock;
                    if (tb != null)
                        removeList.Add(s);
                    Line l = s as Line;
                    if (l != null)
                        removeList.Add(s);
                }
                foreach(UIElement s in removeList)
                {
                    cs.ChartCanvas.Children.Remove(s);
                }


                AddGrid(cs);

                majorGrid.RenderTransform = gridTransform;
                // A UIElement may have only one parent and adding it twice throws, so it is
                // removed first; re-adding also puts it on top of earlier children.
                cs.ChartCanvas.Children.Remove(majorGrid);
                cs.ChartCanvas.Children.Add(majorGrid);

                minorGrid.RenderTransform = gridTransform;
                cs.ChartCanvas.Children.Remove(minorGrid);
                cs.ChartCanvas.Children.Add(minorGrid);

                cs.init = true;
                AddLabels(cs);
				AddTimeLine(cs);
            }
            cs.ChartCanvas.Background = cs.CanvasBrush;

            UpdateTransforms(cs);
            AddDataLines(cs);
			UpdateTimeLine(cs);
        }

        /// <summary>
        /// Each series has its own Polyline, reused across passes. Each pass clears it, so every
        /// non-empty series stays on the canvas.
        /// </summary>
        public void AddDataLines(ChartStyle cs)
        {
            // Example: Xmax 600 s, dt 0.1 gives 6000 samples shown. With DrawOffset 7000 the
            // offset is 1000; with PlotEveryXValue 4, idxs is 1000 and then 996, one step before
            // the left edge, and the stop is 6996. The first point lands at x = -0.4 s. Rounding
            // to a multiple of the step keeps the same sample indices chosen as the window moves.
            int seriesIndex = 0;
            foreach (var dataSeries in DataList)
            {
                if (polys.Count <= seriesIndex)
                    polys.Add(new Polyline());
                poly = polys[seriesIndex++];
                poly.Points.Clear();
                poly.Stroke = dataSeries.LineColor;

                double[] sampleBuffer = dataSeries.Samples;
                if (sampleBuffer.Length == 0) continue;

                int samplesToPlot = (int)(cs.Xmax / dt);
                // A negative offset, which happens while fewer samples exist than fit, clamps idxs
                // to 0, and the data starts partway across the chart; e.g. with 3000 samples the
                // first point is at 300 s.
                int offset = DrawOffset - samplesToPlot;
                
                int idxs = offset/PlotEveryXValue;
                idxs *= PlotEveryXValue;

                if (idxs > PlotEveryXValue)
                    idxs -= PlotEveryXValue;
                if (idxs < 0)
                    idxs = 0;
                int idxStop = idxs + samplesToPlot;
                if (idxStop > sampleBuffer.Length)
                    idxStop = sampleBuffer.Length;

                for (int sn = idxs; sn < idxStop; sn+= PlotEveryXValue)
                {
                    // -1 entries are skipped without ending the line, so their neighbours are
                    // joined directly.
                    if (sampleBuffer[sn] == -1)
                        continue;
                    Point p = new Point((sn - offset) * dt, sampleBuffer[sn]);
                    poly.Points.Add(cs.NormalizeAndLimitPoint(p));
                }
                cs.ChartCanvas.Children.Remove(poly);
                cs.ChartCanvas.Children.Add(poly);
            }

        }

        public void UpdateTransforms(ChartStyle cs)
        {

            // Example: DrawOffset 7003, dt 0.1 gives 700.3 s. With MajorXTick 60 the remainder is
            // 40.3 s, so the grid slides left by that much; the grid is drawn one tick past each
            // edge, so a shift below one tick leaves no gap. The values are rounded to three
            // decimals.
            double dtx = DrawOffset * dt;

            dtx %= cs.MajorXTick;
            dtx = Math.Round(dtx, 3);
            Point point = cs.NormalizePoint(new Point(dtx, 0));

            gridTransform.X = -point.X;

            dtx = DrawOffset * dt;
            dtx %= cs.MajorXTick * LabelSpacing;
            dtx = Math.Round(dtx, 3);
            point = cs.NormalizePoint(new Point(dtx, 0));
            labelTransform.X = -point.X;
        }

        /// <summary>
        /// Vertical lines are drawn as one square-wave path: each pass draws the top edge to x,
        /// goes down at x, then draws the bottom edge to x - xTick. The next pass comes back up at
        /// x - xTick, which is why x steps by two ticks. Horizontal lines run out to xMax and back
        /// to xMin, so the path always returns to the left side. They start at Ymax and step down
        /// while y ≥ yMin, where yMin is Ymin rounded up to a tick; e.g. Ymax 210, tick 20, Ymin 50
        /// gives lines at 210 down to 70.
        /// </summary>
        private void AddGrid(ChartStyle cs, Polyline grid, double xTick, double yTick, Brush tickColor)
        {
            double xMin = -xTick;
            double xMax = cs.Xmax + xTick;

            double yMin = Math.Ceiling(cs.Ymin / yTick) * yTick;
            double yMax = cs.Ymax;

            grid.Points.Clear();
            Point p1;
            Point p2;

            for (double x = xMax; x > xMin; x -= 2 * xTick)
            {
                p1 = cs.NormalizePoint(new Point(x - xTick, cs.Ymin));
                p2 = cs.NormalizePoint(new Point(x, cs.Ymin));
                Point p3 = cs.NormalizePoint(new Point(x, cs.Ymax));
                Point p4 = cs.NormalizePoint(new Point(x + xTick, cs.Ymax));

                grid.Points.Add(p4);
                grid.Points.Add(p3);
                grid.Points.Add(p2);
                grid.Points.Add(p1);
            }

            for (double y = yMax; y >= yMin; y -= yTick)
            {
                p1 = cs.NormalizePoint(new Point(xMax, y));
                p2 = cs.NormalizePoint(new Point(xMin, y));

                grid.Points.Add(p2);
                grid.Points.Add(p1);
                grid.Points.Add(p2);
            }

            grid.Stroke = tickColor;
            grid.StrokeThickness = 1;
            grid.SnapsToDevicePixels = false;
        }

        public void AddGrid(ChartStyle cs)
        {
 			
            // Major is built after minor, but BuildCanvas adds minorGrid to the canvas last, so
            // minor lines are drawn above major ones.
            AddGrid(cs, minorGrid, cs.MinorXTick, cs.MinorYTick, cs.MinorTickColor);
            AddGrid(cs, majorGrid, cs.MajorXTick, cs.MajorYTick, cs.MajorTickColor);

            // Add scale marks on trace
            if (ShowSecondaryScale)
            {
                try
                {
                    // One column of dashes per label period, at chart heights 3, 6, 9 and 12 times
                    // 7.5, spanning 2.8 to 1.2 major ticks left of x. They are centred on the kPa
                    // labels that AddLabels places 2 ticks left. Those labels are added later with
                    // the canvas background, so they sit over the middle of each dash.
                    double xMin = 0;
                    double step = LabelSpacing * cs.MajorXTick;
                    double xMax = cs.Xmax + step;

                    for (double x = xMax; x > xMin; x -= step)
                    {
                        double y = 3.0 * 1.0;
                        double yMaxx = 4.0 * 3.0;
                        double step2 = 3.0 * 1.0;

                        double mul = 7.5;
                        while (y <= yMaxx)
                        {
                            Line l = new Line();
                            l.Stroke = cs.MinorTickColor;
                            l.StrokeThickness = 2;
                            Point p = cs.NormalizePoint(new Point(x - 2.8 * cs.MajorXTick, y * mul));
                            l.X1 = p.X;
                            l.Y1 = p.Y;
                            p = cs.NormalizePoint(new Point(x - 1.2 * cs.MajorXTick, y * mul));
                            l.X2 = p.X;
                            l.Y2 = p.Y;

                            l.RenderTransform = labelTransform;

                            cs.ChartCanvas.Children.Add(l);

                            y += step2;
                        }
                    }
                }
                catch (ArgumentException)
                {
                }
            }

        }

        /// <summary>
        /// For each label column at x, one TextBlock is placed per value from Min to Max at height
        /// value*Calc, XOffset major ticks left of x, plus the Unit text at height 0. Each is
        /// measured before layout so DesiredSize can centre it on its point. The text format "#0"
        /// rounds values to whole numbers.
        /// </summary>
        private void AddScales(ChartStyle cs, string Unit, double Min, double Max, double Step, double Calc, double XOffset)
        {
            double x_min = 0;
            double step = LabelSpacing * cs.MajorXTick;
            double x_max = cs.Xmax + step;
            Size size;

            for (double x = x_max; x > x_min; x -= step)
            {
                for (double i = Min; i <= Max; i += Step)
                {
                    Point p = cs.NormalizePoint(new Point(x - XOffset * cs.MajorXTick, i * Calc));
                    TextBlock t = new TextBlock();
                    t.FontSize -= 1;
                    t.Background = cs.CanvasBrush;
                    t.Foreground = cs.MajorTickColor;
                    t.Padding = new Thickness(2, 1, 2, 1);
                    t.Text = i.ToString("#0");
                    t.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    t.TextAlignment = TextAlignment.Center;
                    size = t.DesiredSize;
                    t.RenderTransform = labelTransform;
                    cs.ChartCanvas.Children.Add(t);
                    Canvas.SetLeft(t, p.X - size.Width / 2);
                    Canvas.SetTop(t, p.Y - size.Height / 2);
                }

                Point p2 = cs.NormalizePoint(new Point(x - XOffset * cs.MajorXTick, 0));
                TextBlock t1 = new TextBlock();
                t1.Background = cs.CanvasBrush;
                t1.Foreground = cs.MajorTickColor;
                t1.Padding = new Thickness(0);
                t1.Margin = new Thickness(0);
                t1.Text = Unit;
                t1.VerticalAlignment = VerticalAlignment.Top;
                t1.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                t1.RenderTransform = labelTransform;
                size = t1.DesiredSize;
                cs.ChartCanvas.Children.Add(t1);
                Canvas.SetLeft(t1, p2.X - size.Width / 2);
                Canvas.SetTop(t1, p2.Y - size.Height / 2);
            }
        }

        public void AddLabels(ChartStyle cs)
        {
            // Same rounded-up start as the grid's horizontal lines, so primary labels follow major
            // y values at scale 1 on the column line itself.
            double yMin = Math.Ceiling(cs.Ymin / cs.MajorYTick) * cs.MajorYTick;
            double yMax = cs.Ymax;


            AddScales(cs, "", yMin, yMax, cs.MajorYTick, 1, 0);

            if (ShowSecondaryScale)
            {
                AddScales(cs, "kPa", 3.0, 12.0, 3, 7.5, 2);
            }
        }

 
        /// <summary>
        /// Example: DrawOffset 7003, dt 0.1 gives 700.3 s, and with a 120 s label period this
        /// floors to 600. Children then read 00:10, 00:08, and so on, right to left, matching the
        /// order AddTimeLine added them. Only hours and minutes are shown, so seconds are dropped.
        /// </summary>
        public void UpdateTimeLine(ChartStyle cs)
        {
			//if the timeline is not present, do nothing.
			if(cs.TimeLine == null)
			{
				return;
			}

            int i = 0; 
            double step = LabelSpacing * cs.MajorXTick;
            double start_time = DrawOffset * dt;
            start_time = Math.Floor(start_time / step) * step;

			foreach (var child in cs.TimeLine.Children)
			{
				TextBlock txt = child as TextBlock;
				if (txt != null)
				{
					double ab = start_time - (i) * step;
					TimeSpan time = new TimeSpan(0, 0, (int)(ab));
                    string sign = (time.Minutes < 0) ? "-" : "";
					txt.Text = sign + Math.Abs(time.Hours).ToString("D2") + ":" + Math.Abs(time.Minutes).ToString("D2");
					++i;
				}
			}
        }

        /// <summary>
        /// Seeds the labels with times relative to the right edge (00:00, then negative) from right
        /// to left; UpdateTimeLine rewrites their text on each pass but keeps their positions,
        /// which move only through labelTransform.
        /// </summary>
        public void AddTimeLine(ChartStyle cs)
        {
			//if the timeline is not present, do nothing.
			if(cs.TimeLine == null)
			{
				return;
			}
            cs.TimeLine.Children.Clear();

			double step = LabelSpacing * cs.MajorXTick;
			double x_max = cs.Xmax;

            Size size;
            for (double x = x_max; x > 0; x -= step)
            {
                double ab = x - cs.Xmax;
                TimeSpan time = new TimeSpan(0, 0, (int)(ab));
                Point p = cs.NormalizePoint(new Point(x, cs.Ymin));

                TextBlock t = new TextBlock();
                t.Background = cs.CanvasBrush;
                t.Foreground = cs.MajorTickColor;
                string sign = (time.Minutes < 0) ? "-" : "";
                t.Text = sign + Math.Abs(time.Hours).ToString("D2") + ":" + Math.Abs(time.Minutes).ToString("D2");
                t.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                size = t.DesiredSize;
                t.RenderTransform = labelTransform;

                cs.TimeLine.Children.Add(t);
                Canvas.SetLeft(t, p.X - size.Width / 2);
                Canvas.SetTop(t, 0);
            }
        }
    }
}
