using System;
using System.Diagnostics;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgMonitor.xaml
    /// </summary>
    public partial class CtgMonitorControl : System.Windows.Controls.UserControl
    {
        double sampleRate_ = 10;
        DispatcherTimer timer;
        int volume = 5;//middle volume
        CtgSetupDialog dlg;
        CtgModel model;
        /// <summary>
        /// Pixel threshold. A pointer that stays less than 20 px from the press point on both axes
        /// is still a click, not a drag.
        /// </summary>
        int clickLimit = 20;
        /// <summary>
        /// AddSamples drops samples while this is false.
        /// </summary>
        bool connected = false;
        /// <summary>
        /// The field starts true, but the InstructorMode setter never runs in the constructor, so
        /// the XAML visibilities stay until a caller sets the property.
        /// </summary>
        bool instructorMode = true;
        bool showVolume = true;
        Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// When true, CheckIfDrag always returns false and ChartClick does nothing, so neither
        /// dragging nor clicking has any effect.
        /// </summary>
        bool thisIsInPreviewWindow = false;

        public event Action<int> VolumeChanged;
        public event Action<bool> MuteChanged;
        public event Action<bool> ConnectedChanged;

        LinearGradientBrush mouseOverBackground;
        LinearGradientBrush mouseNotOverBackground;
        /// <summary>
        /// Null means no chart press is in progress. ChartMouseDown sets it, and ChartMouseUp and
        /// ChartMouseLeave clear it. currPt and lastPt hold successive drag positions so each move
        /// scrolls by its own X delta.
        /// </summary>
        Point? startPt;
        Point currPt;
        Point lastPt;

        /// <summary>
        /// The control a touch went down on (volumeBtn, GraphContainer or null). TouchMove compares
        /// against it to send a single leave notification. latestCtrl outlives TouchUp so the next
        /// TouchDown can tell the volume button it was left.
        /// </summary>
        FrameworkElement startCtrl = null;
        FrameworkElement latestCtrl = null;

        public CtgMonitorControl()
        {
            try
            {
                InitializeComponent();

                // In the designer neither the timer nor the model is created.
                if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                {
                    timer = new DispatcherTimer();
                    timer.Tick += new EventHandler(timer_Tick);
                    // The RefreshInterval setter writes timer.Interval, so it must run after the
                    // timer is created.
                    RefreshInterval = 1000;
                    timer.Start();
                    // Starts the timer again after UserControl_Unloaded has stopped it, so a
                    // control that is loaded again resumes refreshing.
                    Loaded += (s, e) => timer.Start();

                    model = new CtgModel();
                }
                // Any exception is shown as text rather than rethrown, so construction still
                // completes.
                FhrChart.SetTimeLineCanvas(TimeLineCanvas);

                volumeBtn.SoundOnImage = new Uri("./Resources/speaker2.png", UriKind.Relative);
                volumeBtn.SoundOffImage = new Uri("./Resources/speaker_muted.png", UriKind.Relative);

                HighlightSetupBtn(false);
                HighlightToggleBtn(false);
                HighlightVolumeBtn(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        ~CtgMonitorControl()
        {
        }

        public void RefreshCharts()
        {
            // Picks the axis range, ticks and row proportions. US uses 30–240 bpm with ticks every
            // 30 and labels 3 cm/min; NonUS uses 50–210 with ticks every 20 and labels 1 cm/min.
            // Any other value leaves the axes as they are, but the method still resizes and
            // rebuilds.
            switch (model.Scrolling)
            {
                case RegionalSettings.US:
                    FhrChart.Ymax = 240;
                    FhrChart.Ymin = 30;
                    FhrChart.YMajorTick = 30;
                    FhrChart.YMinorTick = 10;

                    UaRow.Height = new GridLength(5.8, GridUnitType.Star);
                    FhrRow.Height = new GridLength(7.8, GridUnitType.Star);

                    UpdateChart(FhrChart, 3, 10, 6);
                    UpdateChart(ContractionChart, 3, 10, 6);

                    ContractionChart.ShowSecondaryScale = false;
                    chartPlotRate.Text = "3 cm/min";
                    break;
                case RegionalSettings.NonUS:
                    FhrChart.Ymax = 210;
                    FhrChart.Ymin = 50;
                    FhrChart.YMajorTick = 20;
                    FhrChart.YMinorTick = 5;

                    UaRow.Height = new GridLength(5.8, GridUnitType.Star);
                    FhrRow.Height = new GridLength(8.8, GridUnitType.Star);

                    UpdateChart(FhrChart, 1, 10, 18);
                    UpdateChart(ContractionChart, 1, 10, 18);

                    ContractionChart.ShowSecondaryScale = true;
                    chartPlotRate.Text = "1 cm/min";
                    break;
            }

            // Padding is a Thickness struct, so it is copied, changed and assigned back.
            var padding = chartPlotRate.Padding;
            padding.Right = 2.5;
            padding.Bottom = 2.5;
            chartPlotRate.Padding = padding;

            // Sizes are applied before RebuildChart so the rebuild uses the current row
            // dimensions.
            UpdateGraphSizes();

            FhrChart.RebuildChart();
            ContractionChart.RebuildChart();
        }
        /// <summary>
        /// Runs on the UI thread every RefreshInterval ms. This is where regional changes made
        /// through ToggleScrolling or the model become visible.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            RefreshCharts();
            FhrLive.Text = model.FhrBaseline.ToString();
        }


        private void Toggle_Click(object sender, RoutedEventArgs e)
        {
            ToggleScrolling();
        }
        /// <summary>
        /// Anything other than US becomes US. No redraw happens here; the new layout appears on the
        /// next timer tick.
        /// </summary>
        void ToggleScrolling()
        {
            switch (model.Scrolling)
            {
                case RegionalSettings.US:
                    model.Scrolling = RegionalSettings.NonUS;
                    break;
                default:
                    model.Scrolling = RegionalSettings.US;
                    break;
            }
        }
        public void AddSamples(double FHR, double contractionPressure)
        {
            if (Connected)
            {
                FhrChart.AddSample(FHR);
                ContractionChart.AddSample(contractionPressure);
            }
        }
        #region Properties
        public CtgModel Model
        {
            get { return model; }
        }
        public double DisplayedTime
        {
            get
            {
                return FhrChart.DisplayedTime;
            }
        }
        /// <summary>
        /// Write-only. Read only by CheckIfDrag and ChartClick.
        /// </summary>
        public bool ThisIsInPreviewWindow
        {
            set
            {
                thisIsInPreviewWindow = value;
            }
        }
        /// <summary>
        /// Also sets Connected. When that value changes, both charts are cleared and
        /// ConnectedChanged is raised.
        /// </summary>
        public bool InstructorMode
        {
            set
            {
                instructorMode = value;
                if (instructorMode)
                {
                    volumeBtn.DisplayStyle = VolumeButton.VolumeStyle.Slider;
                    FhrLiveBorder.Visibility = Visibility.Visible;
                    TouchInstructionLabelBorder.Visibility = Visibility.Hidden;
                    Connected = true;// this will connect by non-touch mothods as well
                }
                else
                {
                    volumeBtn.DisplayStyle = VolumeButton.VolumeStyle.Buttons;
                    FhrLiveBorder.Visibility = Visibility.Collapsed;
                    TouchInstructionLabelBorder.Visibility = Visibility.Visible;
                    Connected = false; // This allows the student to connect by touching the graph
                }
            }
        }
        public bool ShowVolume
        {
            set
            {
                showVolume = value;
                if (showVolume)
                    volumeBtn.Visibility = Visibility.Visible;
                else
                    volumeBtn.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The getter truncates to whole milliseconds. Both accessors need the timer, which is
        /// missing in design mode.
        /// </summary>
        public int RefreshInterval
        {
            get
            {
                return (int)timer.Interval.TotalMilliseconds;
            }
            set
            {
                timer.Interval = new TimeSpan(0, 0, 0, 0, value);
            }
        }
        public double SampleRate
        {
            get
            {
                return sampleRate_;
            }
            set
            {
                sampleRate_ = value;
            }
        }
        /// <summary>
        /// Stores the value and pushes it to the button without raising VolumeChanged.
        /// volumeChanged does that.
        /// </summary>
        public int Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
                volumeBtn.Volume = value;
            }
        }
        public bool Mute
        {
            get
            {
                return volumeBtn.Mute;
            }
            set
            {
                volumeBtn.Mute = value;
            }
        }
        public bool Connected
        {
            get
            {
                return connected;
            }
            // The instruction label is updated on every set, even when the value is unchanged.
            // Only a real change clears the charts and raises the event. Example: false→true hides
            // the label, resets both charts and raises ConnectedChanged(true).
            set
            {
                if (value)
                    TouchInstructionLabelBorder.Visibility = Visibility.Hidden;
                else if (!instructorMode)
                    TouchInstructionLabelBorder.Visibility = Visibility.Visible;

                if (connected != value)
                {
                    connected = value;
                    Reset();
                    connectedChanged(connected);
                }
            }
        }
        /// <summary>
        /// Created on first use and then cached: a vertical gradient from grey (150) at the top to
        /// white. The not-over brush below is the same with a lighter grey (200).
        /// </summary>
        public System.Windows.Media.Brush MouseOverBackground
        {
            get
            {
                if (mouseOverBackground == null)
                {
                    mouseOverBackground = new System.Windows.Media.LinearGradientBrush();
                    mouseOverBackground.StartPoint = new System.Windows.Point(0.5, 0);
                    mouseOverBackground.EndPoint = new System.Windows.Point(0.5, 1);
                    mouseOverBackground.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(150, 150, 150), 0));
                    mouseOverBackground.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 1));
                }
                return mouseOverBackground;
            }
        }
        public System.Windows.Media.Brush MouseNotOverBackground
        {
            get
            {
                if (mouseNotOverBackground == null)
                {
                    mouseNotOverBackground = new System.Windows.Media.LinearGradientBrush();
                    mouseNotOverBackground.StartPoint = new System.Windows.Point(0.5, 0);
                    mouseNotOverBackground.EndPoint = new System.Windows.Point(0.5, 1);
                    mouseNotOverBackground.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(200, 200, 200), 0));
                    mouseNotOverBackground.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 1));
                }
                return mouseNotOverBackground;
            }
        }
        #endregion

        /// <summary>
        /// Width leaves out the container's margins. Heights come from the grid rows' ActualHeight,
        /// so the star ratios set in RefreshCharts only apply after layout has run.
        /// </summary>
        void UpdateGraphSizes()
        {
            // Update graph sizes
            double width = GraphContainer.ActualWidth - GraphContainer.Margin.Left - GraphContainer.Margin.Right;
            FhrChart.Width = width;
            FhrChart.Height = FhrRow.ActualHeight;

            ContractionChart.Width = width;
            ContractionChart.Height = UaRow.ActualHeight;
        }

        #region Events
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateGraphSizes();
        }
        /// <summary>
        /// dlg_Closed is detached before Close so it won't run on this path; the reference is then
        /// dropped.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (timer != null)
                timer.Stop();
            if (dlg != null)
            {
                dlg.Closed -= new EventHandler(dlg_Closed);
                dlg.Close();
                dlg = null;
            }
        }
        /// <summary>
        /// Clearing dlg makes the next OpenSetup create a new dialog.
        /// </summary>
        private void dlg_Closed(object sender, EventArgs e)
        {
            dlg.UnsubscribeFromEvents();
            dlg.Closed -= new EventHandler(dlg_Closed);
            dlg = null;
        }
        #endregion

        /// <summary>
        /// Positions are taken relative to this control, the same space the internal touch methods
        /// receive, so both paths share the Chart* logic.
        /// </summary>
        void Graph_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var pt = e.MouseDevice.GetPosition(this);
            ChartMouseDown(pt);
        }
        void Graph_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var pt = e.MouseDevice.GetPosition(this);
            ChartMouseUp(pt);
        }
        void Graph_MouseMove(object sender, MouseEventArgs e)
        {
            var pt = e.MouseDevice.GetPosition(this);
            ChartMouseMove(pt);
        }

        /// <summary>
        /// The stopwatch times the press. ChartMouseUp treats it as a click only if released within
        /// 400 ms.
        /// </summary>
        void ChartMouseDown(Point pt)
        {
            stopwatch.Start();
            startPt = pt;
            lastPt = pt;
            currPt = pt;
        }
        /// <summary>
        /// Moves inside the click threshold are ignored. Once past it, each move scrolls by the X
        /// distance since the previous point. currPt was set at the press, so the first scrolling
        /// move covers everything moved since then.
        /// </summary>
        void ChartMouseMove(Point pt)
        {
            if (!CheckIfDrag(pt))
                return;
            if (startPt.HasValue)
            {
                lastPt = currPt;
                currPt = pt;
                Scroll(currPt.X - lastPt.X);
            }
        }
        /// <summary>
        /// A drag means a distance of at least clickLimit on either axis. Example: start (100,100),
        /// pt (115,130): X differs by 15, under 20, but Y differs by 30, so it is a drag.
        /// </summary>
        bool CheckIfDrag(Point pt)
        {
            if (thisIsInPreviewWindow)
                return false;

            if (!startPt.HasValue)
                return false;
            if (Math.Abs(startPt.Value.X - pt.X) < clickLimit)
            {
                if (Math.Abs(startPt.Value.Y - pt.Y) < clickLimit)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// A click needs both no drag and under 400 ms. startPt and the stopwatch are cleared
        /// either way, ready for the next press.
        /// </summary>
        void ChartMouseUp(Point pt)
        {
            if (!CheckIfDrag(pt))
            {
                if (stopwatch.ElapsedMilliseconds < 400)
                    ChartClick(pt);
            }
            startPt = null;

            stopwatch.Reset();
        }
        /// <summary>
        /// Drops the press so later moves no longer scroll.
        /// </summary>
        void ChartMouseLeave(Point pt)
        {
            if (startPt.HasValue)
            {
                startPt = null;
            }
        }

        /// <summary>
        /// Instructor mode opens setup. Otherwise the first click connects the probe, and later
        /// clicks show or hide the floating volume button when volume is enabled.
        /// </summary>
        void ChartClick(Point pt)
        {
            if (!thisIsInPreviewWindow)
            {
                if (instructorMode)
                {
                    OpenSetup();
                }
                else if (!Connected)
                {
                    Connected = true;
                }
                else
                {
                    if(showVolume)
                    { 
                        if (volumeBtn.Visibility == Visibility.Collapsed)
                        {
                            // If the 45×200 button would pass the right or bottom edge, the point
                            // is moved back by Width−45 or Height−200. Example: Width 400, X 380 →
                            // X becomes 25.
                            if(pt.X + 45 > this.Width)
                                pt.X-=(this.Width-45);
                            if(pt.Y + 200 > this.Height)
                                pt.Y -= (this.Height - 200);
                            volumeBtn.Margin = new Thickness(pt.X, pt.Y, 0, 0);
                            volumeBtn.Width = 45;
                            volumeBtn.Height = 200;
                            volumeBtn.Visibility = Visibility.Visible;
                            // Hands the same press to the button just shown, with its hit test and
                            // a screen point, so it can react to it at once.
                            volumeBtn.TouchDown(VisualTreeHelper.HitTest(this, pt), PointToScreen(pt));
                        }
                        else
                        {
                            volumeBtn.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts pixels to chart units: the fraction of the chart's width, times
        /// DisplayedTime×10. Example: a 50 px drag on a 500 px chart with DisplayedTime 60 gives
        /// 0.1×600 = 60, so Scroll drops by 60. Dragging right lowers Scroll, and any fractional
        /// part of each step is truncated.
        /// </summary>
        void Scroll(double screenScroll)
        {
            var scroll = screenScroll / FhrChart.ActualWidth;
            var duration = DisplayedTime*10 * scroll;

            FhrChart.Scroll -= (int)duration;
            ContractionChart.Scroll -= (int)duration;

            RefreshCharts();
        }

        /// <summary>
        /// Also called by the Connected setter whenever the state changes.
        /// </summary>
        public void Reset()
        {
            FhrChart.Reset();
            ContractionChart.Reset();
        }

        /// <summary>
        /// Reuses one dialog instance. Show plus Activate brings an open one to the front.
        /// </summary>
        void OpenSetup()
        {
            if (dlg == null)
            {
                dlg = new CtgSetupDialog();
                dlg.Init(model);
                dlg.Closed += new EventHandler(dlg_Closed);
            }
            dlg.Show();
            dlg.Activate();
        }



        /// <summary>
        /// Empty. Callers in the constructor, TouchMove and the mouse-enter/leave handlers have no
        /// effect through it.
        /// </summary>
        void HighlightVolumeBtn(bool highLight)
        {
        }


        void HighlightSetupBtn(bool highLight)
        {
        }

        void HighlightToggleBtn(bool highLight)
        {
        }

        /// <summary>
        /// Integer division: val 3 gives a major tick of 20 and a minor tick of 10; val 1 gives 60
        /// and 30.
        /// </summary>
        void UpdateChart(LineChart chart, int val, int labelSpacing, int plotEveryXValue)
        {
            chart.XMajorTick = 60 / val;
            chart.XMinorTick = 60 / val / 2;
            chart.LabelSpacing = labelSpacing;
            chart.PlotEveryXValue = plotEveryXValue;
            chart.RebuildGrid();
        }

        private void SetupDlg_Click(object sender, RoutedEventArgs e)
        {
            OpenSetup();
        }
        /// <summary>
        /// Marks the event handled so it doesn't bubble further.
        /// </summary>
        private void Btn_MouseEnter(object sender, MouseEventArgs e)
        { 
            if (sender == volumeBtn)
                HighlightVolumeBtn(true);

            e.Handled = true;
        }
        private void SetupBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender == volumeBtn)
                HighlightVolumeBtn(false);

            e.Handled = true;
        }

        void connectedChanged(bool value)
        {
            if(ConnectedChanged != null)
                ConnectedChanged(value);
        }
        /// <summary>
        /// Goes through the Volume setter so the button shows the value, then reports the stored
        /// value.
        /// </summary>
        void volumeChanged(int value)
        {
            Volume = value;
            if (VolumeChanged != null)
                VolumeChanged(volume);
        }
        void muteChanged(bool value)
        {
            Mute = value;
            if (MuteChanged != null)
                MuteChanged(Mute);
        }

        #region Touch and wheel input
        /// <summary>
        /// Walks up from the hit element until it finds the volume button (given screen
        /// coordinates) or the graph container (given control coordinates). fe is left as that
        /// control or null. If the previous touch went to the volume button and this one doesn't,
        /// the button gets TouchLeave.
        /// </summary>
        internal void TouchDown(Point pt)
        {
            var hitTest = VisualTreeHelper.HitTest(this, pt);
            var fe = hitTest.VisualHit as FrameworkElement;
            while (fe != null)
            {
                if (fe == volumeBtn)
                {
                    pt = PointToScreen(pt);
                    volumeBtn.TouchDown(hitTest, pt);
                    break;
                }
                else if (fe == GraphContainer)
                {
                    ChartMouseDown(pt);
                    break;
                }
                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }
            startCtrl = fe;

            if ((latestCtrl == volumeBtn) && (fe != volumeBtn))
            {
                pt = PointToScreen(pt);
                volumeBtn.TouchLeave(hitTest, pt);
            }
            latestCtrl = fe;
        }
        /// <summary>
        /// Clears highlights and routes the move like TouchDown does. If the finger is no longer
        /// over startCtrl, that control gets one leave notification (a chart press is cancelled)
        /// and startCtrl is cleared so it isn't sent again.
        /// </summary>
        internal void TouchMove(Point pt)
        {
            var hitTest = VisualTreeHelper.HitTest(this, pt);
            var fe = hitTest.VisualHit as FrameworkElement;
            HighlightSetupBtn(false);
            HighlightToggleBtn(false);
            HighlightVolumeBtn(false);
            while (fe != null)
            {
                if (fe == volumeBtn)
                {
                    pt = PointToScreen(pt);
                    volumeBtn.TouchMove(hitTest, pt);
                    break;
                }
                else if (fe == GraphContainer)
                {
                    ChartMouseMove(pt);
                    break;
                }
                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }
            if ((startCtrl != null) && (fe != startCtrl))
            {
                if (startCtrl == GraphContainer)
                    ChartMouseLeave(pt);
                if (startCtrl == volumeBtn)
                    volumeBtn.TouchLeave(hitTest, pt);
                startCtrl = null;
            }
        }
        /// <summary>
        /// Routes the release the same way, then clears startCtrl. latestCtrl is kept for the next
        /// TouchDown.
        /// </summary>
        internal void TouchUp(Point pt)
        {
            var hitTest = VisualTreeHelper.HitTest(this, pt);
            var fe = hitTest.VisualHit as FrameworkElement;
            while (fe != null)
            {
                if (fe == volumeBtn)
                {
                    pt = PointToScreen(pt);
                    volumeBtn.TouchUp(hitTest, pt);
                    break;
                }
                else if (fe == GraphContainer)
                {
                    ChartMouseUp(pt);
                    break;
                }
                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }

            startCtrl = null;
        }
        /// <summary>
        /// Only a wheel over FhrLiveBorder, or any of its descendants, has an effect; elsewhere it
        /// is ignored.
        /// </summary>
        internal void ScrollWheel(Point pt,int delta)
        {
           Debug.WriteLine(string.Format("Scroll at {0} with delta={1}", pt, delta));
            var hitTest = VisualTreeHelper.HitTest(this, pt);
            var fe = hitTest.VisualHit as FrameworkElement;
            while (fe != null)
            {
                if (fe == FhrLiveBorder)
                {
                    ScrollFhrBaseLine(delta);
                    break;
                }
                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }
        }
        /// <summary>
        /// Cancels any chart press once the pointer leaves the window.
        /// </summary>
        internal void MouseLeftWindow()
        {
            ChartMouseLeave(Mouse.GetPosition(this));
        }

        /// <summary>
        /// Only the sign of delta matters, with one step per call: 120 → +1, −120 → −1, and 0 also
        /// gives −1.
        /// </summary>
        void ScrollFhrBaseLine(int delta)
        {
            if (delta > 0)
                model.FhrBaseline += 1;
            else
                model.FhrBaseline -= 1;
        }

        private void FhrLive_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollFhrBaseLine(e.Delta);
        }

        #endregion

        /// <summary>
        /// Passes the path to the static CtgPatternCollection reader; this control keeps no state
        /// from it.
        /// </summary>
        public void LoadXmlFile(string xmlFilePath)
        {
            CtgPatternCollection.ReadExtraXmlFile(xmlFilePath);
        }

    }
}
