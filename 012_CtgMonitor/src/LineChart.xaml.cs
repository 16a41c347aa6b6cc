/*
 * A single-series line chart drawn on a canvas through three helpers: ChartStyle takes the axis
 * ranges, tick spacing and time-line settings, DataCollection takes the series list along with the
 * sampling, scroll and label settings, and DataSeries holds the samples. Each public property
 * stores its value as a dependency property and forwards it to the matching helper, and
 * OnPropertyChanged routes XAML or binding changes through those same setters. RebuildChart
 * redraws the series, and resizing empties the canvas and rebuilds the grid first, then the chart.
 */
using System.Windows;
using System.Windows.Controls;


namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for LineChart.xaml
    /// The Canvas is the chart area.
    /// </summary>
    public partial class LineChart : UserControl
    {
        /// <summary>
        /// Receives axis limits, ticks, the chart canvas and time-line settings, and supplies
        /// DisplayedTime through Xmax.
        /// </summary>
        private ChartStyle cs;
        /// <summary>
        /// Holds the list of series that BuildCanvas draws, plus the sampling, scroll and label
        /// settings.
        /// </summary>
        private DataCollection dc;
        /// <summary>
        /// The only series; it outlives each RebuildChart, which adds it back every time.
        /// </summary>
        private DataSeries ds;

        public static DependencyProperty XMajorTickProperty =
            DependencyProperty.Register("XMajorTick", typeof(double), typeof(LineChart), 
            new FrameworkPropertyMetadata(30.0, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty XMinorTickProperty =
            DependencyProperty.Register("XMinorTick", typeof(double), typeof(LineChart),
            new FrameworkPropertyMetadata(10.0, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty YminProperty =
            DependencyProperty.Register("Ymin", typeof(double), typeof(LineChart),
            new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty YmaxProperty =
            DependencyProperty.Register("Ymax", typeof(double), typeof(LineChart),
            new FrameworkPropertyMetadata(100.0, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty YMajorTickProperty =
            DependencyProperty.Register("YMajorTick", typeof(double), typeof(LineChart),
            new FrameworkPropertyMetadata(50.0, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty YMinorTickProperty =
            DependencyProperty.Register("YMinorTick", typeof(double), typeof(LineChart),
            new FrameworkPropertyMetadata(25.0, new PropertyChangedCallback(OnPropertyChanged)));
        /// <summary>
        /// The default is 10 * 60 = 600. Registered defaults do not invoke OnPropertyChanged, so
        /// each helper keeps its own initial value until the property is set explicitly.
        /// </summary>
        public static DependencyProperty SampleRateProperty =
            DependencyProperty.Register("SampleRate", typeof(int), typeof(LineChart),
            new FrameworkPropertyMetadata(10 * 60, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty LabelSpacingProperty =
            DependencyProperty.Register("LabelSpacing", typeof(int), typeof(LineChart),
            new FrameworkPropertyMetadata(5, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty PlotEveryXValueProperty =
            DependencyProperty.Register("PlotEveryXValue", typeof(int), typeof(LineChart),
            new FrameworkPropertyMetadata(1, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty DataNameProperty =
            DependencyProperty.Register("DataName", typeof(string), typeof(LineChart),
            new FrameworkPropertyMetadata("Default name", new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty ShowTimeLineProperty =
            DependencyProperty.Register("ShowTimeLine", typeof(bool), typeof(LineChart),
            new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        /// ChartStyle gets the canvas before any rebuild tries to draw; the line thickness is set
        /// once here and has no property of its own.
        /// </summary>
        public LineChart()
        {
            InitializeComponent();
            cs = new ChartStyle();
            dc = new DataCollection();
            ds = new DataSeries();
            cs.ChartCanvas = lineChartCanvas;
            ds.LineThickness = (double)1.0;
        }

        /// <summary>
        /// The canvas is handed over before ShowTimeLine is set, so ChartStyle already has it when
        /// the flag is applied; the setter body runs even when the property is already true.
        /// </summary>
        public void SetTimeLineCanvas(Canvas TimeLine)
        {
            cs.TimeLine = TimeLine;
            this.ShowTimeLine = true;
        }

        /// <summary>
        /// Forwarding through the CLR setters keeps the helpers in step when values come from XAML,
        /// styles or bindings; the SetValue inside each setter stores an equal value, so this
        /// callback is not fired a second time.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            LineChart ctrl = sender as LineChart;

            if (e.Property == YminProperty)
            {
                ctrl.Ymin = (double)e.NewValue;
            }
            if (e.Property == XMajorTickProperty)
            {
                ctrl.XMajorTick = (double)e.NewValue;
            }
            if (e.Property == XMinorTickProperty)
            {
                ctrl.XMinorTick = (double)e.NewValue;
            }
            if (e.Property == YmaxProperty)
            {
                ctrl.Ymax = (double)e.NewValue;
            }
            if (e.Property == YMajorTickProperty)
            {
                ctrl.YMajorTick = (double)e.NewValue;
            }
            if (e.Property == YMinorTickProperty)
            {
                ctrl.YMinorTick = (double)e.NewValue;
            }
            if (e.Property == SampleRateProperty)
            {
                ctrl.SampleRate = (int)e.NewValue;
            }
            if (e.Property == LabelSpacingProperty)
            {
                ctrl.LabelSpacing = (int)e.NewValue;
            }
            if (e.Property == PlotEveryXValueProperty)
            {
                ctrl.PlotEveryXValue = (int)e.NewValue;
            }
            if (e.Property == DataNameProperty)
            {
                ctrl.DataName = (string)e.NewValue;
            }
            if (e.Property == ShowTimeLineProperty)
            {
                ctrl.ShowTimeLine = (bool)e.NewValue;
            }
        }

        /// <summary>
        /// Not a dependency property: the value lives only in dc, so it cannot be the target of a
        /// binding or a style.
        /// </summary>
        public bool ShowSecondaryScale
        {
            set { dc.ShowSecondaryScale = value; }
            get { return dc.ShowSecondaryScale; }
        }
        public bool ShowTimeLine
        {
            set { SetValue(ShowTimeLineProperty, value); cs.ShowTimeLine = value; }
            get { return (bool)GetValue(ShowTimeLineProperty); }
        }
        public string DataName
        {
            set { SetValue(DataNameProperty, value); ds.SeriesName = value; }
            get { return (string)GetValue(DataNameProperty); }
        }
        public int PlotEveryXValue
        {
            set { SetValue(PlotEveryXValueProperty, value); dc.PlotEveryXValue = value; }
            get { return (int)GetValue(PlotEveryXValueProperty); }
        }
        /// <summary>
        /// Changing the rate also clears the series' samples; this setter triggers no redraw of its
        /// own.
        /// </summary>
        public int SampleRate
        {
            set { SetValue(SampleRateProperty, value); dc.SamplesRate = value; ds.Clear(); }
            get { return (int)GetValue(SampleRateProperty); }
        }
        public double Ymin
        {
            set { SetValue(YminProperty, value); cs.Ymin = value; }
            get { return (double)GetValue(YminProperty); }
        }
        public double Ymax
        {
            set { SetValue(YmaxProperty, value); cs.Ymax = value; }
            get { return (double)GetValue(YmaxProperty); }
        }
        public double DisplayedTime
        {
            get { return cs.Xmax; }
        }
        public double XMajorTick
        {
            set { SetValue(XMajorTickProperty, value); cs.MajorXTick = value; }
            get { return (double)GetValue(XMajorTickProperty); }
        }
        public double XMinorTick
        {
            set { SetValue(XMinorTickProperty, value); cs.MinorXTick = value; }
            get { return (double)GetValue(XMinorTickProperty); }
        }
        public double YMajorTick
        {
            set { SetValue(YMajorTickProperty, value); cs.MajorYTick = value; }
            get { return (double)GetValue(YMajorTickProperty); }
        }
        public double YMinorTick
        {
            set { SetValue(YMinorTickProperty, value); cs.MinorYTick = value; }
            get { return (double)GetValue(YMinorTickProperty); }
        }
        public int LabelSpacing
        {
            set { SetValue(LabelSpacingProperty, value); dc.LabelSpacing = value; }
            get { return (int)GetValue(LabelSpacingProperty); }
        }

        #region Events

        /// <summary>
        /// The first draw happens on load and uses whatever samples the series already holds.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            RebuildChart();
        }
        //This event is fired every time the Canvas is resized.
        private void chartGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //When rsizing, the canvas size is updated based on container size.
            //Then, the chart is rebuild base on the new size.
            lineChartCanvas.Width = this.ActualWidth;
            lineChartCanvas.Height = this.ActualHeight;
            //Now, the chart and the grid need to be rebuild.
            lineChartCanvas.Children.Clear();
            // The grid is rebuilt first, then the chart, onto the freshly emptied canvas.
            RebuildGrid();
            RebuildChart();
        }
        /// <summary>
        /// This methos will scroll the grid left or right.
        /// Since the series are defined for a range of X,
        /// they are not affected by this method.
        /// </summary>
        public int Scroll
        {
            get { return dc.Scroll; }
            set 
            {
                // A value below minus the first series' SampleNo is ignored and the previous
                // scroll stays; e.g. with SampleNo 500, -500 is accepted and -501 is not. This
                // reads DataList[0], which RebuildChart fills.
                if (value < -dc.DataList[0].SampleNo)
                    return;
                dc.Scroll = value;
            }
        }
        /// <summary>
        /// Passes the value to the one series; this method itself triggers no rebuild.
        /// </summary>
        public void AddSample(double val)
        {
            ds.AddSample(val);
        }
        //This method is called when ever there is a significant change
        //in size of window or ranges no. 
        public void RebuildChart()
        {
            // Clearing before adding keeps DataList at exactly one entry, ds, however often the
            // chart is rebuilt.
            dc.DataList.Clear();
            dc.DataList.Add(ds);
            dc.BuildCanvas(cs);
        }
        public void RebuildGrid()
        {
            cs.RebuildGrid();
        }
        /// <summary>
        /// Empties the series, then rebuilds so the canvas matches the emptied series.
        /// </summary>
        public void Reset()
        {
            ds.Clear();
            RebuildChart();
        }
        #endregion Events
    }
}
