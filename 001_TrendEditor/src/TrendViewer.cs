/*
 * A Windows Forms window that shows trends while they run, built on the inherited TrendEditor
 * layout and chart controls. Callers fill trendData (planned curves per trend) and historyData
 * (recorded points per trend and curve) through the public add, clear and set methods, and raise
 * trendListChanged when the set of trends differs. A one-second timer then takes
 * trendDataCriticalSection and either rebuilds the trend selector and charts or only moves the
 * time cursors. Selector entry 0 shows every trend's recorded history with a projected
 * continuation; entry n shows trendData[n-1]'s planned curves. Stop, pause and jump requests are
 * posted as window messages, and the scroll bar sets each chart's visible window in whole minutes.
 */
namespace TrendEditor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Relies on base-class members (displayedTrendsList, AddTrend, TrendEditor_Resize, cols,
    /// ctrlHeight, trendWindowLength, txtTrendLength) for the chart grid, and hides the base
    /// editing controls it does not use.
    /// </summary>
    public class TrendViewer : TrendEditor
    {
        /// <summary>
        /// Compared each tick in onTimer with lastProtocolVersion; any difference, higher or lower,
        /// stops the timer and closes the window.
        /// </summary>
        public const int currentProtocolVersion = 0x3ed;
        private static bool registered;
        protected int oldTrendIdx;
        /// <summary>
        /// Set by clearHistoryData and compareTrendLists, read and cleared by onTimer; true makes
        /// the next tick rebuild the selector and redraw with cleared charts.
        /// </summary>
        protected bool trendListChanged;
        protected bool allTrendsPaused;
        private Label noTrendsMessage;
        private ComboBox TrendNamesListbox;
        private Button StopTrend;
        private Button StopAll;
        private Button PauseAll;
        private Label normalizingState;
        private Label lblWindowWidth;
        protected int currentSecond;
        protected double lastCursorPos;
        private System.Windows.Forms.Timer timer1;
        private HScrollBar timeScrollBar;
        private IContainer components;
        /// <summary>
        /// One historyDataType per (trendId, curveId) pair, with x in minutes and y already divided
        /// by 1000.
        /// </summary>
        protected ArrayList historyData = new ArrayList();
        /// <summary>
        /// Planned trends in selector order after the "all" entry, so selector index i maps to
        /// trendData[i - 1].
        /// </summary>
        protected ArrayList trendData = new ArrayList();
        /// <summary>
        /// Shallow copy of trendData taken by clearTrendData, used only by compareTrendLists to
        /// detect a changed list.
        /// </summary>
        protected ArrayList oldTrendData = new ArrayList();
        /// <summary>
        /// Starts equal to currentProtocolVersion, so the timer keeps running until code elsewhere
        /// stores a different value.
        /// </summary>
        public int lastProtocolVersion = currentProtocolVersion;
        /// <summary>
        /// Selector index: 0 means the all-trends view, anything higher selects trendData[index -
        /// 1].
        /// </summary>
        protected int lastSelectedTrendIdx;
        protected string lastSelectedTrendName = "";
        protected string noTrendsString = "";
        /// <summary>
        /// onTimer holds this lock while rebuilding from trendData and historyData; other code can
        /// lock the same object around updates to them.
        /// </summary>
        public object trendDataCriticalSection = new object();
        private bool jumpCursorEnabled;
        private double jumpCursorPosition = -1.0;
        /// <summary>
        /// Scroll bar state in seconds; hscrollLargeStep is the visible window width and
        /// hscrollCurrentValue the last value seen through ValueChanged.
        /// </summary>
        private int hscrollLargeStep = 1;
        private int hscrollMinimum;
        private int hscrollMaximum;
        private int hscrollCurrentValue;

        /// <summary>
        /// With trendData still empty, the initial rebuild shows the no-trends state, disables the
        /// buttons and hides the scroll bar.
        /// </summary>
        public TrendViewer()
        {
            this.InitializeComponent();
            this.handleTrendListbox(true);
        }

        /// <summary>
        /// Keeps every entry with its ids and limits and only empties the points; showSelectedTrend
        /// skips entries with no points, and the flag makes the next tick redraw.
        /// </summary>
        public void clearHistoryData()
        {
            foreach (historyDataType datatype in this.historyData)
            {
                datatype.xVal.Clear();
                datatype.yVal.Clear();
            }
            this.trendListChanged = true;
        }

        /// <summary>
        /// Converts the raw sample to minutes and value/1000, then appends it to the matching entry
        /// or creates a new one, which then starts with this single point.
        /// </summary>
        public void addHistoryData(int _trendId, int _curveId, int _xVal, int _yVal)
        {
            double xMinutes = _xVal / 60.0;
            double yValue = _yVal / 1000.0;
            bool found = false;
            foreach (historyDataType datatype in this.historyData)
            {
                if ((datatype.trendId == _trendId) && (datatype.curveId == _curveId))
                {
                    // A gap of more than 0.0667 minutes (4 seconds) gets a point one second before
                    // the new sample carrying the previous value, so the line holds flat and then
                    // steps. Example: last x 1.0, new sample at 70 s gives 1.1667; since 1.0 <
                    // 1.1, a point (1.15, old y) is added first.
                    if ((datatype.xVal.Count > 0) && (((double) datatype.xVal[datatype.xVal.Count - 1]) < (xMinutes - 0.066666666666666666)))
                    {
                        datatype.xVal.Add(xMinutes - 0.016666666666666666);
                        datatype.yVal.Add(datatype.yVal[datatype.yVal.Count - 1]);
                    }
                    found = true;
                    datatype.xVal.Add(xMinutes);
                    datatype.yVal.Add(yValue);
                    break;
                }
            }
            // A new entry gets the default limits of -10000 to 10000 until setMinMaxVals is called
            // for it.
            if (!found)
            {
                historyDataType newEntry = new historyDataType(_trendId, _curveId, xMinutes, yValue);
                this.historyData.Add(newEntry);
            }
        }

        /// <summary>
        /// Seconds; used as the cursor in the all-trends view and as the starting time of the
        /// projected curves.
        /// </summary>
        public void setCurrentSecond(int now)
        {
            this.currentSecond = now;
        }

        /// <summary>
        /// Limits arrive scaled by 1000; every matching entry is updated, and calcFutureTrendCurve
        /// later clamps projected values to them.
        /// </summary>
        public void setMinMaxVals(int trendId, int curveId, int minValx1000, int maxValx1000)
        {
            foreach (historyDataType datatype in this.historyData)
            {
                if ((datatype.trendId == trendId) && (datatype.curveId == curveId))
                {
                    datatype.setMinMax(minValx1000 / 1000.0, maxValx1000 / 1000.0);
                }
            }
        }

        /// <summary>
        /// Starting an already running timer is skipped; stopping is unconditional.
        /// </summary>
        public void startTimer(bool start)
        {
            if (start)
            {
                if (!this.timer1.Enabled)
                {
                    this.timer1.Start();
                }
            }
            else
            {
                this.timer1.Stop();
            }
        }

        /// <summary>
        /// Snapshots the current list before emptying it so compareTrendLists can compare the
        /// rebuilt list with the previous one.
        /// </summary>
        public void clearTrendData()
        {
            this.oldTrendData = (ArrayList) this.trendData.Clone();
            this.trendData.Clear();
        }

        /// <summary>
        /// Flags a change when the trend count differs or any name differs at the same position; a
        /// flag that is already set is left as it is.
        /// </summary>
        public void compareTrendLists()
        {
            if (!this.trendListChanged)
            {
                if (this.oldTrendData.Count == this.trendData.Count)
                {
                    for (int i = 0; i < this.trendData.Count; i++)
                    {
                        if (((TrendDataType) this.oldTrendData[i]).name != ((TrendDataType) this.trendData[i]).name)
                        {
                            this.trendListChanged = true;
                        }
                    }
                }
                else
                {
                    this.trendListChanged = true;
                }
            }
            // Keeps the text that onTimer copies into the no-trends label and that the selector
            // shows when the list is empty.
            if (this.noTrendsString != "No active trends")
            {
                this.noTrendsString = "No active trends";
            }
        }

        /// <summary>
        /// The returned index is the position in trendData that addTrendCurveData expects as
        /// trendIdx.
        /// </summary>
        public int addTrendData(string _name, int _uniqueId, bool _normalizing, int _normalizeTime, int _normalizingStartPos, int _currentPos)
        {
            TrendDataType type = new TrendDataType(_name, _uniqueId, _normalizing, _normalizeTime, _normalizingStartPos, _currentPos);
            this.trendData.Add(type);
            return (this.trendData.Count - 1);
        }

        /// <summary>
        /// trendIdx must be an index already returned by addTrendData; the curve's x values are in
        /// thousandths of a minute, as showSelectedTrend reads them.
        /// </summary>
        public void addTrendCurveData(int trendIdx, int _trendId, int _curveId, int[] _xVal, int[] _yval)
        {
            trendCurveDataType type = new trendCurveDataType(_trendId, _curveId, _xVal, _yval);
            ((TrendDataType) this.trendData[trendIdx]).curves.Add(type);
        }

        /// <summary>
        /// Builds the projected continuation of one history curve: the x values are future offsets
        /// shifted to currentSec, and the y values start at currentVal and follow the planned
        /// curve's changes, clamped to the entry's limits. Returns the number of points.
        /// </summary>
        private int calcFutureTrendCurve(int trendId, int curveId, int currentSec, double currentVal, out double[] xVal, out double[] yVal)
        {
            double minVal;
            double maxVal;
            // Offset 0 is always included, so the projection begins at the current time even when
            // no curve supplies it.
            ArrayList offsets = new ArrayList(0);
            offsets.Add(0);
            foreach (TrendDataType trend in this.trendData)
            {
                foreach (trendCurveDataType curve in trend.curves)
                {
                    if ((curve.trendId == trendId) && (curve.curveId == curveId))
                    {
                        int[] futureOffsets = curve.getFutureIndexes(trend.currentPos, trend.normalizing, trend.normalizingStartPos, trend.normalizeTime);
                        offsets.AddRange(futureOffsets);
                    }
                }
            }
            offsets.Sort();
            bool positiveFound = false;
            // Keeps the largest non-positive offset just before the first positive one and drops
            // the rest. Example: sorted [-500, 0, 0, 300, 900] has its first positive at i = 3;
            // removing 2 entries leaves [0, 300, 900].
            for (int i = 0; i < offsets.Count; i++)
            {
                if (((int) offsets[i]) > 0)
                {
                    offsets.RemoveRange(0, i - 1);
                    positiveFound = true;
                    break;
                }
            }
            // With no future offsets at all, only the last two entries (or fewer) are kept.
            if (!positiveFound)
            {
                offsets.RemoveRange(0, Math.Max(0, offsets.Count - 2));
            }
            double[] yValues = new double[offsets.Count];
            double[] xValues = new double[offsets.Count];
            for (int j = 0; j < yValues.Length; j++)
            {
                yValues[j] = currentVal;
                // Offsets are thousandths of a minute, so x is in minutes. Example: currentSec 120
                // with offsets [0, 300, 900] gives x 2.0, 2.3 and 2.9.
                xValues[j] = (((int) offsets[j]) / 1000.0) + (currentSec / 60.0);
            }
            foreach (TrendDataType trend in this.trendData)
            {
                foreach (trendCurveDataType curve in trend.curves)
                {
                    if ((curve.trendId == trendId) && (curve.curveId == curveId))
                    {
                        // Values are taken relative to the first offset so the projection joins
                        // the last recorded value; with calcValue results 5, 7 and 4, y becomes
                        // currentVal, currentVal + 2 and currentVal - 1. Several matching curves
                        // add their changes together.
                        double firstOffsetValue = curve.calcValue((int) offsets[0], trend.currentPos, trend.normalizing, trend.normalizingStartPos, trend.normalizeTime);
                        for (int k = 1; k < yValues.Length; k++)
                        {
                            yValues[k] = yValues[k] + (curve.calcValue((int) offsets[k], trend.currentPos, trend.normalizing, trend.normalizingStartPos, trend.normalizeTime) - firstOffsetValue);
                        }
                    }
                }
            }
            // Clamping starts at index 1, so the joining point keeps the recorded value; with no
            // history entry, nothing is clamped.
            if (this.getMinMaxVals(trendId, curveId, out minVal, out maxVal))
            {
                for (int m = 1; m < yValues.Length; m++)
                {
                    if (yValues[m] > maxVal)
                    {
                        yValues[m] = maxVal;
                        continue;
                    }
                    if (yValues[m] < minVal)
                    {
                        yValues[m] = minVal;
                    }
                }
            }
            xVal = xValues;
            yVal = yValues;
            return yValues.Length;
        }

        /// <summary>
        /// Returns the first matching entry's limits; without a match it returns false with the
        /// default range of -10000 to 10000.
        /// </summary>
        private bool getMinMaxVals(int trendId, int curveId, out double minVal, out double maxVal)
        {
            foreach (historyDataType datatype in this.historyData)
            {
                if ((datatype.trendId == trendId) && (datatype.curveId == curveId))
                {
                    minVal = datatype.minVal;
                    maxVal = datatype.maxVal;
                    return true;
                }
            }
            minVal = -10000.0;
            maxVal = 10000.0;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// On a change, rebuilds the selector (the "all active trends" entry followed by one name
        /// per trend, or just the no-trends text) and redraws from index 0 with cleared charts;
        /// otherwise it only refreshes the current selection without clearing.
        /// </summary>
        private void handleTrendListbox(bool changed)
        {
            if (changed)
            {
                this.TrendNamesListbox.BeginUpdate();
                if (this.TrendNamesListbox.Items.Count > 0)
                {
                    this.TrendNamesListbox.Items.Clear();
                }
                if (this.trendData.Count > 0)
                {
                    this.noTrendsMessage.Hide();
                    this.TrendNamesListbox.Enabled = true;
                    this.StopAll.Enabled = true;
                    this.PauseAll.Enabled = true;
                    // This first entry is what makes selector index i correspond to trendData[i -
                    // 1].
                    this.TrendNamesListbox.Items.Add(Translator.resTranslate("trendViewAllActiveTrendsText"));
                    foreach (TrendDataType type in this.trendData)
                    {
                        this.TrendNamesListbox.Items.Add(type.name);
                    }
                    this.TrendNamesListbox.SelectedIndex = 0;
                    this.timeScrollBar.Show();
                }
                else
                {
                    this.TrendNamesListbox.Enabled = false;
                    this.StopAll.Enabled = false;
                    this.PauseAll.Enabled = false;
                    this.TrendNamesListbox.Items.Add(this.noTrendsString);
                    this.TrendNamesListbox.SelectedIndex = 0;
                    this.noTrendsMessage.Show();
                    this.timeScrollBar.Hide();
                }
                this.TrendNamesListbox.EndUpdate();
                // A rebuild always returns to the all-trends view, dropping the earlier selection.
                this.lastSelectedTrendIdx = 0;
                this.showSelectedTrend(this.lastSelectedTrendIdx, true);
            }
            else
            {
                this.showSelectedTrend(this.lastSelectedTrendIdx, false);
            }
        }

        /// <summary>
        /// Sets up the own controls, repositions or hides the inherited editor controls, and wires
        /// the event handlers; the timer ticks every 1000 ms, and the scroll bar works in seconds
        /// with a 60-second small step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(TrendViewer));
            this.noTrendsMessage = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timeScrollBar = new HScrollBar();
            this.TrendNamesListbox = new ComboBox();
            this.StopTrend = new Button();
            this.StopAll = new Button();
            this.PauseAll = new Button();
            this.normalizingState = new Label();
            this.lblWindowWidth = new Label();
            this.trendCtrlPanel.SuspendLayout();
            this.numUpDownX.BeginInit();
            this.numUpDownY.BeginInit();
            base.SuspendLayout();
            this.trendCtrlPanel.Controls.Add(this.timeScrollBar);
            this.trendCtrlPanel.Controls.Add(this.noTrendsMessage);
            this.trendCtrlPanel.Location = new Point(0, 0x40);
            this.trendCtrlPanel.Name = "trendCtrlPanel";
            this.trendCtrlPanel.Size = new Size(0x39c, 0x158);
            this.trendCtrlPanel.Controls.SetChildIndex(this.noTrendsMessage, 0);
            this.trendCtrlPanel.Controls.SetChildIndex(this.timeScrollBar, 0);
            this.trendCtrlPanel.Controls.SetChildIndex(this.splitter1, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 0x158);
            this.toolBar1.Enabled = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Visible = false;
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.chckBxInfusion.Location = new Point(0x1d0, 5);
            this.chckBxInfusion.Name = "chckBxInfusion";
            this.chckBxInfusion.Visible = false;
            this.txtInfusionSec.Location = new Point(0x1d0, 0x18);
            this.txtInfusionSec.Name = "txtInfusionSec";
            this.lblSecToNorm.Location = new Point(0x1f8, 0x1a);
            this.lblSecToNorm.Name = "lblSecToNorm";
            this.txtTrendLength.Enabled = true;
            this.txtTrendLength.Location = new Point(0x270, 0x18);
            this.txtTrendLength.Name = "txtTrendLength";
            this.lblTrendLength1.Enabled = false;
            this.lblTrendLength1.Location = new Point(0x250, 0x48);
            this.lblTrendLength1.Name = "lblTrendLength1";
            this.lblTrendLength1.Visible = false;
            this.lblControlName.Name = "lblControlName";
            this.lblControlName.Visible = false;
            this.lblTrendLength2.Location = new Point(0x290, 0x1a);
            this.lblTrendLength2.Name = "lblTrendLength2";
            this.lblCurveName.Name = "lblCurveName";
            this.lblCurveName.Visible = false;
            this.lblTime.Enabled = false;
            this.lblTime.Location = new Point(0x221, 0x40);
            this.lblTime.Name = "lblTime";
            this.lblTime.Visible = false;
            this.lblValue.Enabled = false;
            this.lblValue.Location = new Point(0x219, 0x58);
            this.lblValue.Name = "lblValue";
            this.lblValue.Visible = false;
            this.numUpDownX.Location = new Point(0x1f8, 0x40);
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownY.Location = new Point(0x251, 0x58);
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Visible = false;
            this.chckBxEditEach.Enabled = false;
            this.chckBxEditEach.Location = new Point(0x1b9, 0x58);
            this.chckBxEditEach.Name = "chckBxEditEach";
            this.btnMoveTrendUp.Enabled = false;
            this.btnMoveTrendUp.Name = "btnMoveTrendUp";
            this.btnMoveTrendUp.Visible = false;
            this.btnMoveTrendDown.Enabled = false;
            this.btnMoveTrendDown.Name = "btnMoveTrendDown";
            this.btnMoveTrendDown.Visible = false;
            this.timeUpDownX.Location = new Point(0x251, 0x40);
            this.timeUpDownX.Name = "timeUpDownX";
            this.timeUpDownX.Visible = false;
            this.noTrendsMessage.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.noTrendsMessage.Location = new Point(0x110, 0x40);
            this.noTrendsMessage.Name = "noTrendsMessage";
            this.noTrendsMessage.Size = new Size(0x160, 0x18);
            this.noTrendsMessage.TabIndex = 0;
            this.timer1.Enabled = true;
            this.timer1.Interval = 0x3e8;
            this.timer1.Tick += new EventHandler(this.onTimer);
            this.timeScrollBar.LargeChange = 100;
            this.timeScrollBar.Location = new Point(0x20, 320);
            this.timeScrollBar.Name = "timeScrollBar";
            this.timeScrollBar.Size = new Size(0x358, 0x11);
            this.timeScrollBar.SmallChange = 60;
            this.timeScrollBar.TabIndex = 1;
            this.timeScrollBar.Visible = false;
            this.timeScrollBar.ValueChanged += new EventHandler(this.onTimeScollChanged);
            this.TrendNamesListbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TrendNamesListbox.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.TrendNamesListbox.Location = new Point(0x18, 8);
            this.TrendNamesListbox.Name = "TrendNamesListbox";
            this.TrendNamesListbox.Size = new Size(0xd8, 0x18);
            this.TrendNamesListbox.TabIndex = 2;
            this.TrendNamesListbox.SelectedIndexChanged += new EventHandler(this.onSelectionChanged);
            this.StopTrend.Location = new Point(0x100, 8);
            this.StopTrend.Name = "StopTrend";
            this.StopTrend.TabIndex = 2;
            this.StopTrend.Text = "Stop Trend";
            this.StopTrend.Click += new EventHandler(this.onStopTrendClicked);
            this.StopAll.Location = new Point(0x100, 40);
            this.StopAll.Name = "StopAll";
            this.StopAll.TabIndex = 3;
            this.StopAll.Text = "Stop All";
            this.StopAll.Click += new EventHandler(this.onStopAllClicked);
            this.PauseAll.Location = new Point(0x158, 8);
            this.PauseAll.Name = "PauseAll";
            this.PauseAll.Size = new Size(0x60, 0x38);
            this.PauseAll.TabIndex = 4;
            this.PauseAll.Text = "Pause All";
            this.PauseAll.Click += new EventHandler(this.onPauseAllClicked);
            this.normalizingState.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.normalizingState.Location = new Point(0x18, 40);
            this.normalizingState.Name = "normalizingState";
            this.normalizingState.Size = new Size(0xb0, 0x17);
            this.normalizingState.TabIndex = 0x22;
            this.normalizingState.Text = "Normalizing";
            this.normalizingState.TextAlign = ContentAlignment.MiddleCenter;
            this.lblWindowWidth.Location = new Point(0x260, 8);
            this.lblWindowWidth.Name = "lblWindowWidth";
            this.lblWindowWidth.Size = new Size(100, 0x10);
            this.lblWindowWidth.TabIndex = 2;
            this.lblWindowWidth.Text = "Window Width";
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(0x3b8, 0x19e);
            base.Controls.Add(this.lblWindowWidth);
            base.Controls.Add(this.normalizingState);
            base.Controls.Add(this.StopAll);
            base.Controls.Add(this.PauseAll);
            base.Controls.Add(this.StopTrend);
            base.Controls.Add(this.TrendNamesListbox);
            base.Name = "TrendViewer";
            this.Text = "TrendViewer";
            base.Load += new EventHandler(this.TrendViewer_Load);
            base.Controls.SetChildIndex(this.timeUpDownX, 0);
            base.Controls.SetChildIndex(this.trendCtrlPanel, 0);
            base.Controls.SetChildIndex(this.toolBar1, 0);
            base.Controls.SetChildIndex(this.chckBxInfusion, 0);
            base.Controls.SetChildIndex(this.lblSecToNorm, 0);
            base.Controls.SetChildIndex(this.lblTrendLength1, 0);
            base.Controls.SetChildIndex(this.txtInfusionSec, 0);
            base.Controls.SetChildIndex(this.txtTrendLength, 0);
            base.Controls.SetChildIndex(this.numUpDownX, 0);
            base.Controls.SetChildIndex(this.lblControlName, 0);
            base.Controls.SetChildIndex(this.lblTrendLength2, 0);
            base.Controls.SetChildIndex(this.numUpDownY, 0);
            base.Controls.SetChildIndex(this.lblCurveName, 0);
            base.Controls.SetChildIndex(this.lblTime, 0);
            base.Controls.SetChildIndex(this.chckBxEditEach, 0);
            base.Controls.SetChildIndex(this.btnMoveTrendUp, 0);
            base.Controls.SetChildIndex(this.btnMoveTrendDown, 0);
            base.Controls.SetChildIndex(this.lblValue, 0);
            base.Controls.SetChildIndex(this.TrendNamesListbox, 0);
            base.Controls.SetChildIndex(this.StopTrend, 0);
            base.Controls.SetChildIndex(this.PauseAll, 0);
            base.Controls.SetChildIndex(this.StopAll, 0);
            base.Controls.SetChildIndex(this.normalizingState, 0);
            base.Controls.SetChildIndex(this.lblWindowWidth, 0);
            this.trendCtrlPanel.ResumeLayout(false);
            this.numUpDownX.EndInit();
            this.numUpDownY.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Posts resume when paused and pause otherwise, then flips the local state and button text
        /// at once without waiting for an answer.
        /// </summary>
        private void onPauseAllClicked(object sender, EventArgs e)
        {
            if (this.allTrendsPaused)
            {
                Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.ResumeAllTrendsCmd, 0);
            }
            else
            {
                Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.PauseAllTrendsCmd, 0);
            }
            this.setAllTrendsPaused(!this.allTrendsPaused);
        }

        private void onSelectionChanged(object sender, EventArgs e)
        {
            this.lastSelectedTrendIdx = this.TrendNamesListbox.SelectedIndex;
            this.lastSelectedTrendName = this.TrendNamesListbox.Text;
            this.Text = "TrendViewer - " + this.lastSelectedTrendName;
            // Stopping is refused for the all-trends entry and for a trend that is normalizing.
            if ((this.lastSelectedTrendIdx == 0) || ((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).normalizing)
            {
                this.StopTrend.Enabled = false;
            }
            else
            {
                this.StopTrend.Enabled = true;
            }
            // A negative normalizeTime hides the infusion controls; otherwise they show the
            // seconds, read-only because both are disabled below.
            if ((this.lastSelectedTrendIdx > 0) && (((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).normalizeTime >= 0))
            {
                this.txtInfusionSec.Text = ((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).normalizeTime.ToString();
                this.txtInfusionSec.Visible = true;
                this.lblSecToNorm.Visible = true;
                this.chckBxInfusion.Checked = true;
                this.chckBxInfusion.Visible = true;
            }
            else
            {
                this.txtInfusionSec.Visible = false;
                this.lblSecToNorm.Visible = false;
                this.chckBxInfusion.Visible = false;
            }
            this.txtInfusionSec.Enabled = false;
            this.chckBxInfusion.Enabled = false;
            // Hiding the label lets showSelectedTrend show it again and force a cleared redraw
            // when the new selection is normalizing.
            this.normalizingState.Visible = false;
            this.showSelectedTrend(this.lastSelectedTrendIdx, true);
        }

        /// <summary>
        /// Buttons are disabled at once and come back only when a later list rebuild enables them.
        /// </summary>
        private void onStopAllClicked(object sender, EventArgs e)
        {
            this.StopAll.Enabled = false;
            this.PauseAll.Enabled = false;
            Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.StopAllTrendsCmd, 0);
        }

        /// <summary>
        /// The selected trend's uniqueId travels as lParam; the button is only enabled for index
        /// &gt; 0, so idx - 1 is valid.
        /// </summary>
        private void onStopTrendClicked(object sender, EventArgs e)
        {
            this.StopTrend.Enabled = false;
            Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.StopTrendCmd, ((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).uniqueId);
        }

        /// <summary>
        /// Every value change, including ones set in code, forces handleTimeScrollbar to apply the
        /// new window to the charts.
        /// </summary>
        private void onTimeScollChanged(object sender, EventArgs e)
        {
            this.hscrollCurrentValue = this.timeScrollBar.Value;
            this.handleTimeScrollbar(true);
        }

        /// <summary>
        /// Runs once per second on the UI thread; on a version mismatch it stops itself before
        /// showing the message so no further ticks run.
        /// </summary>
        private void onTimer(object sender, EventArgs e)
        {
            if (this.lastProtocolVersion > currentProtocolVersion)
            {
                this.startTimer(false);
                MessageBox.Show(Translator.resTranslate("trendViewConflictApplicationTooOldText"), "Trend Viewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
            else if (this.lastProtocolVersion < currentProtocolVersion)
            {
                this.startTimer(false);
                MessageBox.Show(Translator.resTranslate("trendViewConflictApplicationNewerThanValdaVoText"), "Trend Viewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
            else
            {
                // The rebuild reads trendData and historyData, so it runs under the shared lock;
                // the flag is cleared only after it.
                object criticalSection = this.trendDataCriticalSection;
                Monitor.Enter(criticalSection);
                this.handleTrendListbox(this.trendListChanged);
                Monitor.Exit(criticalSection);
                this.trendListChanged = false;
            }
            // Copies the text set by compareTrendLists into the label; this also runs after a
            // version mismatch.
            if (this.noTrendsMessage.Text != this.noTrendsString)
            {
                this.noTrendsMessage.Text = this.noTrendsString;
            }
        }

        /// <summary>
        /// Only an actual change updates the button text; onPauseAllClicked relies on the flag it
        /// sets.
        /// </summary>
        public void setAllTrendsPaused(bool paused)
        {
            if (this.allTrendsPaused != paused)
            {
                this.allTrendsPaused = paused;
                if (paused)
                {
                    this.PauseAll.Text = "Resume All";
                }
                else
                {
                    this.PauseAll.Text = "Pause All";
                }
            }
        }

        /// <summary>
        /// Applies the cursor position to each chart currently shown without storing it;
        /// setJumpCursorPosition also records it.
        /// </summary>
        protected void setJumpCursorPositionAll(double pos)
        {
            foreach (TrendControl control in this.displayedTrendsList)
            {
                control.SetJumpCursorPos(pos);
            }
        }

        protected void jumpCursorEnableAll(bool enable)
        {
            foreach (TrendControl control in this.displayedTrendsList)
            {
                control.SetJumpCursorEnabled(enable);
            }
        }

        /// <summary>
        /// Updates every shown chart before recording the state.
        /// </summary>
        public void jumpCursorEnable(bool enable)
        {
            this.jumpCursorEnableAll(enable);
            this.jumpCursorEnabled = enable;
        }

        public void setJumpCursorPosition(double pos)
        {
            this.setJumpCursorPositionAll(pos);
            this.jumpCursorPosition = pos;
        }

        /// <summary>
        /// Hides the jump cursor and converts step minutes to whole seconds with rounding; zero or
        /// negative steps post nothing.
        /// </summary>
        public void makeJump(double step)
        {
            this.jumpCursorEnableAll(false);
            this.jumpCursorEnabled = false;
            // Example: step 1.5 gives 90.5, truncated to 90 seconds.
            int lParam = (int) ((step * 60.0) + 0.5);
            if (lParam > 0)
            {
                if (this.lastSelectedTrendIdx == 0)
                {
                    Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.JumpForwardAllTrendsCmd, lParam);
                }
                else
                {
                    // Packs the trend's uniqueId into the high 16 bits and the seconds into the
                    // low ones; uniqueId 3 with 90 s gives 196698. Seconds fit only below 65536.
                    Win32.PostMessage(mainValdaVoWindowHandle, windowMessageValdaVoTrendViewTrendControl, (int)trendControlCommands.JumpForwardTrendCmd, (((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).uniqueId << 0x10) + lParam);
                }
            }
        }

        /// <summary>
        /// Fills the charts for selector index idx. Index 0 merges history and projection for each
        /// trend, a cleared single trend gets its planned curves, and otherwise only the cursors
        /// move. It then positions the scroll bar so the cursor stays visible and applies the
        /// window.
        /// </summary>
        private void showSelectedTrend(int idx, bool clearFirst)
        {
            int num2;
            int num3;
            double xTime = 0.0;
            bool scrollChanged = false;
            // The first display of a normalizing trend shows the label and forces a full redraw so
            // the curve is cut at the normalizing start.
            if ((idx > 0) && ((TrendDataType)this.trendData[idx - 1]).normalizing && !this.normalizingState.Visible)
            {
                this.normalizingState.Visible = true;
                clearFirst = true;
            }
            if (clearFirst)
            {
                for (; this.displayedTrendsList.Count > 0; this.displayedTrendsList.Remove(0))
                {
                }
            }
            // In the all-trends view hscrollMaximum is rebuilt from the projections, so it is
            // reset before the loop.
            if (idx == 0)
            {
                this.hscrollMaximum = 0;
                foreach (historyDataType datatype in this.historyData)
                {
                    if (datatype.yVal.Count == 0)
                    {
                        continue;
                    }
                    bool alreadyShown = false;
                    int index = -1;
                    // Charts are keyed by trendId, so several curves of one trend share a single
                    // chart.
                    for (int i = 0; i < this.displayedTrendsList.Count; i++)
                    {
                        if (datatype.trendId == Convert.ToInt32(this.displayedTrendsList[i].ID))
                        {
                            index = i;
                            alreadyShown = true;
                            break;
                        }
                    }
                    // A history entry is drawn only while some current trend still has a curve
                    // with its trendId.
                    bool hasCurves = false;
                    foreach (TrendDataType trend in this.trendData)
                    {
                        foreach (trendCurveDataType curve in trend.curves)
                        {
                            if (curve.trendId == datatype.trendId)
                            {
                                hasCurves = true;
                            }
                        }
                    }
                    // A chart is added only for a trend that has curves and is not shown yet; num3
                    // is then the new chart's index.
                    if (!(alreadyShown || !hasCurves))
                    {
                        this.AddTrend(datatype.trendId.ToString(), true);
                        num3 = this.displayedTrendsList.Count - 1;
                    }
                    else
                    {
                        num3 = index;
                    }
                    if (hasCurves)
                    {
                        // The last recorded value is the starting point of the projection, so an
                        // entry with points is required here, which the Count check above
                        // guarantees.
                        double[] historyX = (double[]) datatype.xVal.ToArray(typeof(double));
                        double[] historyY = (double[]) datatype.yVal.ToArray(typeof(double));
                        double[] xVal = null;
                        double[] yVal = null;
                        this.calcFutureTrendCurve(datatype.trendId, datatype.curveId, this.currentSecond, historyY[historyY.Length - 1], out xVal, out yVal);
                        // The scroll maximum grows to the projection's end in seconds plus one.
                        // Example: a last x of 12.5 gives 751.
                        if ((xVal.Length > 0) && (((int) (xVal[xVal.Length - 1] * 60.0)) > this.hscrollMaximum))
                        {
                            this.hscrollMaximum = ((int) (xVal[xVal.Length - 1] * 60.0)) + 1;
                        }
                        double[] allX = new double[historyX.Length + xVal.Length];
                        Array.Copy(historyX, allX, historyX.Length);
                        Array.Copy(xVal, 0, allX, historyX.Length, xVal.Length);
                        double[] allY = new double[historyY.Length + yVal.Length];
                        Array.Copy(historyY, allY, historyY.Length);
                        Array.Copy(yVal, 0, allY, historyY.Length, yVal.Length);
                        this.displayedTrendsList[num3].GraphPane.CursorPos = this.currentSecond / 60.0;
                        xTime = this.currentSecond / 60.0;
                        try
                        {
                            this.displayedTrendsList[num3].ReplaceCurveData(datatype.curveId, allX, allY);
                            this.displayedTrendsList[num3].Invalidate();
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(Translator.resTranslate("ErrorPopulatingCurves") + Environment.NewLine + 
                                            "Display id:" + Convert.ToString(num3) + 
                                            Environment.NewLine + 
                                            "Trend id: " + datatype.trendId + 
                                            Environment.NewLine + 
                                            "Curve id: " + datatype.curveId + 
                                            Environment.NewLine + exception.StackTrace);
                        }
                        // Only a newly added chart changes the grid, so the layout and the scroll
                        // bar position are redone. Rows are (count + cols/2) / cols: 3 charts in 2
                        // columns give 2 rows.
                        if (!alreadyShown)
                        {
                            this.TrendEditor_Resize(null, null);
                            this.timeScrollBar.Location = new Point(this.timeScrollBar.Location.X, (((this.displayedTrendsList.Count + (cols / 2)) / cols) * ctrlHeight) + this.trendCtrlPanel.AutoScrollPosition.Y + 20);
                        }
                    }
                    else if (alreadyShown)
                    {
                        // A shown trend whose curves have all gone loses its chart.
                        this.displayedTrendsList.Remove(num3);
                        this.TrendEditor_Resize(null, null);
                        this.timeScrollBar.Location = new Point(this.timeScrollBar.Location.X, (((this.displayedTrendsList.Count + (cols / 2)) / cols) * ctrlHeight) + this.trendCtrlPanel.AutoScrollPosition.Y + 20);
                    }
                }
            }
            else if (clearFirst)
            {
                // Consecutive curves with the same trendId share one chart; a new chart starts
                // each time the trendId changes.
                int trendId = -1;
                num3 = -1;
                foreach (trendCurveDataType pType in ((TrendDataType)this.trendData[idx - 1]).curves)
                {
                    int pointCount;
                    double[] xVals;
                    double[] yVals;
                    if (trendId != pType.trendId)
                    {
                        this.AddTrend(pType.trendId.ToString());
                        num3 = this.displayedTrendsList.Count - 1;
                        trendId = pType.trendId;
                        this.displayedTrendsList[num3].GraphPane.CursorPos = ((TrendDataType)this.trendData[idx - 1]).currentPos / 60.0;
                        xTime = this.displayedTrendsList[num3].GraphPane.CursorPos;
                    }
                    // A trend that is not normalizing shows all of its planned points unchanged.
                    if (!((TrendDataType)this.trendData[idx - 1]).normalizing)
                    {
                        pointCount = pType.xVal.Length;
                        xVals = new double[pointCount];
                        yVals = new double[pointCount];
                    }
                    else
                    {
                        pointCount = pType.xVal.Length;
                        for (num2 = 0; num2 < pType.xVal.Length; num2++)
                        {
                            // The normalizing start in seconds is converted to the curve's
                            // thousandths of a minute: 120 s becomes 2000, and the curve is cut at
                            // the first point past it.
                            if (pType.xVal[num2] > ((((TrendDataType)this.trendData[idx - 1]).normalizingStartPos * 0x3e8) / 60))
                            {
                                pointCount = num2;
                                break;
                            }
                        }
                        // Two extra points: the value at the normalizing start, and 0 at the start
                        // plus normalizeTime.
                        xVals = new double[pointCount + 2];
                        yVals = new double[pointCount + 2];
                        if (pointCount == pType.xVal.Length)
                        {
                            // If no point lies past the start, the last value is held; pointCount is
                            // then the curve length and must be at least 1.
                            yVals[pointCount] = pType.yVal[pointCount - 1] / 1000.0;
                        }
                        else
                        {
                            // Linear interpolation done in integer arithmetic before the final
                            // /1000. Example: x [0, 1000, 3000], y [500, 700, 1100] with a start
                            // of 2000 gives pointCount 2 and a value of (700 + 400*1000/2000)/1000
                            // = 0.9.
                            yVals[pointCount] = (pType.yVal[pointCount - 1] + ((((pType.yVal[pointCount] - pType.yVal[pointCount - 1]) * (((((TrendDataType)this.trendData[idx - 1]).normalizingStartPos * 0x3e8) / 60) - pType.xVal[pointCount - 1])) / (pType.xVal[pointCount] - pType.xVal[pointCount - 1])))) / 1000.0;
                        }
                        xVals[pointCount] = ((TrendDataType)this.trendData[idx - 1]).normalizingStartPos / 60.0;
                        xVals[pointCount + 1] = (((TrendDataType)this.trendData[idx - 1]).normalizingStartPos + ((TrendDataType)this.trendData[idx - 1]).normalizeTime) / 60.0;
                        yVals[pointCount + 1] = 0.0;
                    }
                    for (num2 = 0; num2 < pointCount; num2++)
                    {
                        xVals[num2] = pType.xVal[num2] / 1000.0;
                        yVals[num2] = pType.yVal[num2] / 1000.0;
                    }
                    // Each curve overwrites the scroll maximum with its last x in seconds, so the
                    // last curve decides.
                    this.hscrollMaximum = (int) (xVals[xVals.Length - 1] * 60.0);
                    try
                    {
                        this.displayedTrendsList[num3].ReplaceCurveData(pType.curveId, xVals, yVals);
                        this.displayedTrendsList[num3].Invalidate();
                    }
                    catch (Exception exception2)
                    {
                        MessageBox.Show(Translator.resTranslate("ErrorPopulatingCurves") + Environment.NewLine + 
                                        "Display id:" + Convert.ToString(num3) + 
                                        Environment.NewLine + 
                                        "Trend id: " + pType.trendId + 
                                        Environment.NewLine + 
                                        "Curve id: " + pType.curveId + 
                                        Environment.NewLine + exception2.StackTrace);
                    }
                }
            }
            else
            {
                // Without clearing, only the cursors follow the trend's currentPos and the charts
                // are redrawn.
                for (num2 = 0; num2 < this.displayedTrendsList.Count; num2++)
                {
                    this.displayedTrendsList[num2].GraphPane.CursorPos = ((TrendDataType)this.trendData[idx - 1]).currentPos / 60.0;
                    xTime = this.displayedTrendsList[num2].GraphPane.CursorPos;
                    this.displayedTrendsList[num2].Invalidate();
                }
            }
            // After a cleared redraw the grid is laid out again and the scroll bar is re-centred
            // on the cursor.
            if (clearFirst)
            {
                this.TrendEditor_Resize(null, null);
                this.timeScrollBar.Location = new Point(this.timeScrollBar.Location.X, (((this.displayedTrendsList.Count + (cols / 2)) / cols) * ctrlHeight) + this.trendCtrlPanel.AutoScrollPosition.Y + 20);
                // The maximum is the cursor in seconds rounded down to a whole minute after adding
                // 0.99 minutes: xTime 2.5 gives 209, so the maximum is 180.
                num3 = (int) ((xTime + 0.99) * 60.0);
                this.timeScrollBar.Maximum = (num3 / 60) * 60;
                if (this.hscrollMaximum != this.timeScrollBar.Maximum)
                {
                    this.hscrollMaximum = this.timeScrollBar.Maximum;
                    scrollChanged = true;
                }
                // Centres the window on the cursor: xTime 12 with a 600 s window gives 779 - 300 =
                // 479, rounded down to 420; a cursor within half a window of zero starts at 0.
                if ((xTime * 60.0) > (this.hscrollLargeStep / 2))
                {
                    num3 = (((int)((xTime + 0.99) * 60.0) - (this.hscrollLargeStep / 2)) / 60) * 60;
                    this.timeScrollBar.Value = num3;
                }
                else
                {
                    this.timeScrollBar.Value = 0;
                }
            }
            else if ((this.lastCursorPos * 60.0) <= (this.timeScrollBar.LargeChange + this.timeScrollBar.Value) && (xTime * 60.0) > (this.timeScrollBar.LargeChange + this.timeScrollBar.Value))
            {
                // When the cursor crosses the right edge of the window, the maximum and the value
                // both grow by the overshoot rounded up to whole minutes. Example: an edge at 10
                // min and xTime 10.2 give 60 seconds.
                int extraSeconds = ((int)((xTime - ((this.timeScrollBar.LargeChange + this.timeScrollBar.Value) / 60.0)) + 0.99)) * 60;
                this.timeScrollBar.Maximum += extraSeconds;
                this.hscrollMaximum = this.timeScrollBar.Maximum;
                this.timeScrollBar.Value += extraSeconds;
            }
            // Remembered so the next call can tell whether the cursor has just crossed the window
            // edge.
            this.lastCursorPos = xTime;
            this.handleTimeScrollbar(scrollChanged);
        }

        /// <summary>
        /// Turns the window length field (minutes) into the scroll bar's large step, keeps the
        /// maximum at least one window and on whole minutes, and gives every shown chart the
        /// visible range from hscrollCurrentValue in whole minutes.
        /// </summary>
        protected void handleTimeScrollbar(bool forceUpdate)
        {
            try
            {
                // Unparsable, zero or negative input falls back to 10 minutes and is written back
                // to the field.
                this.trendWindowLength = Convert.ToInt32(this.txtTrendLength.Text);
            }
            catch (Exception)
            {
                this.trendWindowLength = 10;
                this.txtTrendLength.Text = "10";
            }
            if (this.trendWindowLength <= 0)
            {
                this.trendWindowLength = 10;
                this.txtTrendLength.Text = "10";
            }
            this.hscrollLargeStep = this.trendWindowLength * 60;
            if (this.hscrollLargeStep > this.hscrollMaximum)
            {
                this.hscrollMaximum = this.hscrollLargeStep;
            }
            // Rounds the maximum up to a whole minute: 610 becomes 660.
            if ((this.hscrollMaximum % 60) > 0)
            {
                this.hscrollMaximum = ((this.hscrollMaximum / 60) + 1) * 60;
            }
            // Nothing is changed unless the step or the maximum differs or the caller forces an
            // update.
            if ((this.timeScrollBar.LargeChange != this.hscrollLargeStep) || (this.timeScrollBar.Maximum != this.hscrollMaximum) || forceUpdate)
            {
                this.timeScrollBar.Maximum = this.hscrollMaximum;
                if (this.timeScrollBar.LargeChange != this.hscrollLargeStep)
                {
                    this.timeScrollBar.LargeChange = this.hscrollLargeStep;
                    double cursorMinutes;
                    if (this.lastSelectedTrendIdx == 0)
                    {
                        // Integer division, so the cursor is whole minutes; 725 s becomes 12.
                        cursorMinutes = this.currentSecond / 60;
                    }
                    else
                    {
                        cursorMinutes = ((TrendDataType)this.trendData[this.lastSelectedTrendIdx - 1]).currentPos / 60;
                    }
                    // With a 600 s window and a 12-minute cursor this gives 720 - 300 = 420,
                    // clamped at 0.
                    int windowStart = (int)(cursorMinutes + 0.99) * 60;
                    windowStart -= ((int)((this.hscrollLargeStep / 2 / 60) + 0.99)) * 60;
                    if (windowStart < 0)
                    {
                        windowStart = 0;
                    }
                    this.timeScrollBar.Value = windowStart;
                }
                this.timeScrollBar.Invalidate();
                // hscrollCurrentValue comes from the last ValueChanged, so a value set just above
                // takes effect through that event.
                int windowEnd = this.hscrollCurrentValue + this.hscrollLargeStep;
                // A window running past the maximum is pulled back so it ends at the maximum, and
                // the charts keep their range.
                if (windowEnd > this.hscrollMaximum)
                {
                    this.timeScrollBar.Value = this.hscrollMaximum - this.hscrollLargeStep;
                }
                else
                {
                    // Example: a value of 420 and a step of 600 give every chart the range 7 to 17
                    // minutes.
                    for (int i = 0; i < this.displayedTrendsList.Count; i++)
                    {
                        this.displayedTrendsList[i].SetViewTimeRange(this.hscrollCurrentValue / 60, windowEnd / 60);
                    }
                }
            }
        }

        private void TrendViewer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sent as wParam of the control message posted to the window in mainValdaVoWindowHandle;
        /// JumpForwardTrendCmd carries the packed id and seconds in lParam.
        /// </summary>
        private enum trendControlCommands
        {
            StopAllTrendsCmd = 10,
            PauseAllTrendsCmd = 11,
            ResumeAllTrendsCmd = 12,
            StopTrendCmd = 13,
            JumpForwardAllTrendsCmd = 14,
            JumpForwardTrendCmd = 15
        }

        /// <summary>
        /// Recorded points for one (trendId, curveId) pair, plus the limits that clamp its
        /// projection.
        /// </summary>
        private class historyDataType
        {
            public int trendId;
            public int curveId;
            public double maxVal;
            public double minVal;
            public ArrayList xVal;
            public ArrayList yVal;

            /// <summary>
            /// Seeds the lists with the first point and the default limits of -10000 to 10000.
            /// </summary>
            public historyDataType(int _trendId, int _curveId, double _xVal, double _yVal)
            {
                this.trendId = _trendId;
                this.curveId = _curveId;
                this.minVal = -10000.0;
                this.maxVal = 10000.0;
                this.xVal = new ArrayList();
                this.xVal.Add(_xVal);
                this.yVal = new ArrayList();
                this.yVal.Add(_yVal);
            }

            /// <summary>
            /// Values are stored as given; setMinMaxVals has already divided them by 1000.
            /// </summary>
            public void setMinMax(double min, double max)
            {
                this.minVal = min;
                this.maxVal = max;
            }
        }
    }
}
