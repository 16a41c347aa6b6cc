/*
 * Maps chart data coordinates onto canvas pixels for a WPF chart and holds the axis ranges, tick
 * spacing and colours that drawing code reads. The visible X range is not set directly. UpdateXMax
 * derives Xmax from the canvas size and the Y tick layout, so that one major X tick spans as many
 * pixels as one major Y tick. It reruns whenever the Y range, a major tick size or the canvas size
 * changes. NormalizePoint then converts a data point using those ranges plus blank margins above
 * and below the Y range.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace CtgMonitor
{
    public class ChartStyle
    {
        /// <summary>
        /// Cleared to false whenever the Y range changes or the grid is rebuilt; nothing in this
        /// class sets it to true.
        /// </summary>
        public bool init = false;
        private Canvas chartCanvas_ = null;
        private Canvas timeLineCanvas_ = null;

        /// <summary>
        /// Blank margins below Ymin and above Ymax, measured in major Y ticks rather than in data
        /// units or pixels.
        /// </summary>
        public double WhiteSpaceBottom = 0.4;
        public double WhiteSpaceTop = 0.4;

        private double xmax_;
        private double ymin_;
        private double ymax_;
        private double majorXTick_;
        private double majorYTick_;
        private Brush minorTickColor_ = Brushes.LightGray;

        /// <summary>
        /// Ymin and Ymax are set through their properties, which run UpdateXMax; it returns early
        /// here because no canvas is attached yet, so Xmax stays 0 until a canvas is assigned and
        /// Xmax is recomputed.
        /// </summary>
        public ChartStyle()
        {
            Ymin = 0;
            Ymax = 100;
        }


        public Canvas TimeLine
        {
            get
            {
                return timeLineCanvas_;
            }
            set
            {
                timeLineCanvas_ = value;
            }
        }

        public Canvas ChartCanvas
        {
            get
            {
                return chartCanvas_;
            }
            set
            {
                chartCanvas_ = value;
                // Hooks the canvas's SizeChanged event so each resize recomputes Xmax through
                // RebuildGrid.
                chartCanvas_.SizeChanged += new SizeChangedEventHandler(CanvasSizeChanged);
            }
        }

        public bool ShowTimeLine
        {
            // Without a time-line canvas the getter reports false and the setter does nothing.
            get
            {
                if (timeLineCanvas_ == null)
                {
                    return false;
                }
                return (timeLineCanvas_.Visibility == Visibility.Visible);
            }
            set
            {
                if (timeLineCanvas_ == null)
                {
                    return;
                }
                if (value)
                {
                    timeLineCanvas_.Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so the hidden time line takes no layout space.
                    timeLineCanvas_.Visibility = Visibility.Collapsed;
                }

            }
        }



        private void CanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RebuildGrid();
        }


        public double Xmin
        {
            get { return 0; }
        }

        /// <summary>
        /// Derives Xmax from the canvas's actual size. Example: a Y range of 0..100 with MajorYTick
        /// 10 and both margins 0.4 gives 10.8 vertical ticks. A 540-pixel-high canvas then gives 50
        /// pixels per tick, and a 500-pixel-wide canvas with MajorXTick 5 gives Xmax = 500 * 5 / 50
        /// = 50.
        /// </summary>
        private void UpdateXMax()
        {
            if (ChartCanvas == null)
            {
                return;
            }
            // This fallback is kept when pixelPerTick is 0. That happens when ActualHeight is 0
            // before layout, or when MajorYTick is 0, which makes vertTicks infinite.
            xmax_ = 100;

            double vertTicks = (Ymax - Ymin) / MajorYTick + WhiteSpaceBottom + WhiteSpaceTop;
            double pixelPerTick = ChartCanvas.ActualHeight / vertTicks;
            if (pixelPerTick == 0)
            {
                return;
            }
            xmax_ = ChartCanvas.ActualWidth * MajorXTick / pixelPerTick;
        }

        public double Xmax
        {
            get { return xmax_; }
        }

        public double Ymin
        {
            get { return ymin_; }
            set
            {
                ymin_ = value;
                UpdateXMax();
                init = false;
            }
        }

        public double Ymax
        {
            get { return ymax_; }
            set
            {
                ymax_ = value;
                UpdateXMax();
                init = false;
            }
        }

        public void RebuildGrid()
        {
            UpdateXMax();
            init = false;
        }
        /// <summary>
        /// Clamps Y into [Ymin, Ymax] before converting; X is not clamped.
        /// </summary>
        public Point NormalizeAndLimitPoint(Point pt)
        {
            if (pt.Y > Ymax)
            {
                pt.Y = Ymax;
            }
            if (pt.Y < Ymin)
            {
                pt.Y = Ymin;
            }
            return NormalizePoint(pt);
        }

        /// <summary>
        /// X maps linearly from [Xmin, Xmax] to [0, Width]. Y is flipped, since canvas Y grows
        /// downward, and padded so that Ymin minus WhiteSpaceBottom ticks lands on the bottom edge
        /// and Ymax plus WhiteSpaceTop ticks on the top edge. Example: with Ymin 0, Ymax 100,
        /// MajorYTick 10, margins 0.4 and Height 540, pt.Y 0 gives 540 - 4 * 540 / 108 = 520.
        /// </summary>
        public Point NormalizePoint(Point pt)
        {
            // A canvas with no explicit Width or Height reports NaN, so fixed sizes are written
            // into it here. This method uses Width and Height, whereas UpdateXMax uses ActualWidth
            // and ActualHeight.
            if (ChartCanvas.Width.ToString() == "NaN") ChartCanvas.Width = 270;
            if (ChartCanvas.Height.ToString() == "NaN") ChartCanvas.Height = 250;

            Point pt_res = new Point();
            pt_res.X = ((pt.X - this.Xmin) * ChartCanvas.Width) / (this.Xmax - this.Xmin);
            pt_res.Y = ChartCanvas.Height - ((pt.Y - this.Ymin + WhiteSpaceBottom * MajorYTick) * ChartCanvas.Height / (Ymax - Ymin + (WhiteSpaceBottom + WhiteSpaceTop) * MajorYTick));

            // NaN comes from a 0/0 division, for example an empty X range with pt.X equal to Xmin.
            // The user is shown the ranges involved, and the point falls back to the canvas
            // origin.
            if (double.IsNaN(pt_res.X) || double.IsNaN(pt_res.Y))
            {
                string msg = string.Format("Error:\n X=[{0},{1}], \nY=[{2},{3}], \npt=[{4},{5}], \nChart={6} x {7}",
                   this.Xmin, this.Xmax, this.Ymin, this.Ymax, pt.X, pt.Y, ChartCanvas.Width, ChartCanvas.Height);

                MessageBox.Show(msg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                pt_res.X = 0;
                pt_res.Y = 0;
            }
            return pt_res;
        }

        public double MajorXTick
        {
            get { return majorXTick_; }
            set
            {
                majorXTick_ = value;
                // Changing either major tick size changes how many pixels a tick spans, so Xmax is
                // recomputed.
                UpdateXMax();
            }
        }

        /// <summary>
        /// Unlike the major ticks, setting a minor tick size does not recompute Xmax.
        /// </summary>
        public double MinorXTick
        {
            get;
            set;
        }

        public double MajorYTick
        {
            get { return majorYTick_; }
            set
            {
                majorYTick_ = value;
                UpdateXMax();
            }
        }

        public double MinorYTick
        {
            get;
            set;
        }

        public Brush MajorTickColor
        {
            get { return Brushes.DarkGray; }
        }

        public Brush MinorTickColor
        {
            get { return minorTickColor_; }
        }

        public Brush CanvasBrush
        {
            get { return Brushes.White; }
        }
    }
}
