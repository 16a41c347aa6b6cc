using System;
using System.Drawing;

namespace TrendEditor
{
    /// <summary>
    /// A class that represents one curve (or data set) for the graph
    /// </summary>
    public class CurveItem : ICloneable
    {        
        #region Fields
        private Symbol symbol;              //Symbol that represents actual cordinate
        private Symbol symbolSelected;      //Symbol that represents selected cordinate
        private int selectedIndex;          //Last selected cordinate index, set -1 when no cordinate selected
        private bool selected;              //Flag that cordinate selected
        private Line line;                  //Line between cordinates
        private String label;               //Cordinate name label
        private String saveName;            //Cordinate save in trend config name
        private bool isY2Axis;
        private bool isBar;

        //X coordinate
        public double[] X;
        //Y coordinate
        public double[] Y;
        
        #endregion

        /// <summary>
        /// Creates an empty curve with the given legend label.
        /// </summary>
        /// <param name="label"> Defines cordimate label </param>
        /// <param name="x">X array that hold x coordinate</param>
        /// <param name="y">Y array that holds y coordinate
        /// Length of x and y must be the same</param>
        public CurveItem(String label, double[] x, double[] y)
        {
            line = new Line();
            symbol = new Symbol();
            symbolSelected = new Symbol();
            // -1 means no point is selected.
            selectedIndex = -1;

            this.label = label;
            this.isY2Axis = false;
            this.isBar = false;
            // copy the points from the caller's arrays to class arrays
            if (x != null)
                X = (double[])x.Clone();
            // The arrays are copied, so later edits by the caller do not reach the curve. A null
            // argument leaves the field null until DataCheck fills it.
            if (y != null)
                Y = (double[])y.Clone();
        }


        /// <summary>
        /// A constructor that lets you load a new CurveItem from an
        /// existing CurveItem object (deep copy constructor).
        /// </summary>
        /// <param name="rhs">A CurveItem object from which to load the
        /// new object</param>
        public CurveItem(CurveItem rhs)
        {
            // copy the properties from rhs to this
            symbol = new Symbol(rhs.Symbol);
            symbolSelected = new Symbol(rhs.SymbolSelected);
            line = new Line(rhs.Line);

            label = rhs.Label;
            isY2Axis = rhs.IsY2Axis;
            isBar = rhs.IsBar;

            // The length is taken from X, so rhs must have both arrays set and Y at least as long
            // as X.
            int nCount = rhs.X.Length;

            X = new double[nCount];
            Y = new double[nCount];

            // copy the point arrays
            for (int i = 0; i < nCount; i++)
            {
                X[i] = rhs.X[i];
                Y[i] = rhs.Y[i];
            }
        }

        //Deep copy

        public object Clone()
        {
            return new CurveItem(this);
        }

        /// <summary>
        /// Gets or sets the Symbol property for this CurveItem.
        /// </summary>
        public Symbol Symbol
        {
            get { return symbol; }
            set { this.symbol = value; }
        }

        /// <summary>
        /// Gets or sets the Symbol property for this CurveItem.
        /// </summary>
        public Symbol SymbolSelected
        {
            get
            {
                return symbolSelected;
            }
            set
            {
                symbolSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the selectedIndex property for this CurveItem.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { this.selectedIndex = value; }
        }

        /// <summary>
        /// Gets or sets curve name saver in config xml file
        /// </summary>
        public String SaveName
        {
            get { return saveName; }
            set { this.saveName = value; }
        }

        /// <summary>
        /// Gets or sets selected property shows whether 
        /// cordinate is selected or not
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set { this.selected = value; }
        }
        /// <summary>
        /// Gets the Line property for this CurveItem.
        /// </summary>
        public Line Line
        {
            get { return line; }
        }

        /// <summary>
        /// Gets or sets the Label LegendString property for the CurveItem.
        /// </summary>
        public String Label
        {
            get { return label; }
            set { this.label = value; }
        }

        /// <summary>
        /// Gets or sets the custom property determining whether this curve uses the Y (left) or Y2 (right)
        /// axis.  If true, than the Y2 axis is used.
        /// </summary>
        /// <seealso cref="YAxis"/>
        /// <seealso cref="Y2Axis"/>
        public bool IsY2Axis
        {
            get { return isY2Axis; }
            set { isY2Axis = value; }
        }

        public bool IsBar
        {
            get { return isBar; }
            set { isBar = value; }
        }

        /// <summary>
        /// Gets the number of points in the X and Y arrays.
        /// </summary>
        public int NPts
        {
            get
            {
                if (X == null || Y == null)
                    return 0;
                // The shorter array decides, e.g. 5 X values and 4 Y values give 4 points.
                return X.Length >= Y.Length ? Y.Length : X.Length;
            }
        }

        /// <summary>
        /// Draws this curveItem to the specified Graphic device.  A curve is
        /// defined as a line drawn through data that represents physical values,
        /// and a symbol drawn at each data value.
        /// </summary>
        /// <param name="g">
        /// A graphic device object to be drawn into.  This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.
        /// </param>
        ///<param name="pane">The GraphPane class of the graph we want to draw in</param>
        /// <param name="pos">Position of cordinate</param>
        public void Draw(Graphics g, GraphPane pane, int pos, double scaleFactor)
        {
            // The line is drawn before the symbols so the symbols sit on top of it.
            if (this.Line.IsVisible)
                DrawCurve( g, pane );

            if (this.Symbol.IsVisible)
                DrawSymbols(g, pane, scaleFactor);
        }

        /// <summary>
        /// Do the actual drawing of the curve line and fill.
        /// </summary>
        protected void DrawCurve( Graphics g, GraphPane pane)
        {
            int		i;		// point counter
            float	curX,	// X physical location for symbols
                    curY,	// Y physical location for symbols
                    lastX=0,	// last curX value
                    lastY=0;	// last curY value
            // Starts true so the first drawable point only becomes the start of the next segment.
            bool	bMissed = true; // skip missing point indicators

            // Loop over each defined point
            for( i=0; i<this.NPts; i++ )
            {
                // double.MaxValue marks a missing value, and the next drawable point starts a new
                // segment instead of joining across the gap.
                if ( X[i] == double.MaxValue || Y[i] == double.MaxValue )
                    bMissed = true;
                else
                {
                    curX = pane.XAxis.Transform( X[i] );
                    if ( this.isY2Axis )
                        curY = pane.Y2Axis.Transform( Y[i] );
                    else
                        curY = pane.YAxis.Transform( Y[i] );

                    // Points that transform beyond 100000 pixels either way are treated as
                    // missing, so no segment is drawn to or from them.
                    if ( curX < -100000 || curX > 100000 ||
                            curY < -100000 || curY > 100000 )
                        bMissed = true;
                    else
                    {
                        if ( !bMissed )
                        {
                            // ForwardStep goes across at the old Y, then up or down; RearwardStep
                            // goes up or down at the old X, then across. From (0,0) to (10,5),
                            // forward draws (0,0)-(10,0)-(10,5) and rearward draws
                            // (0,0)-(0,5)-(10,5).
                            if ( this.Line.StepType == StepType.ForwardStep )
                            {
                                this.Line.Draw( g, lastX, lastY, curX, lastY );
                                this.Line.Draw( g, curX, lastY, curX, curY );
                            }
                            else if ( this.Line.StepType == StepType.RearwardStep )
                            {
                                this.Line.Draw( g, lastX, lastY, lastX, curY );
                                this.Line.Draw( g, lastX, curY, curX, curY );
                            }
                            else
                                this.Line.Draw( g, lastX, lastY, curX, curY );
                        }
                        bMissed = false;
                        lastX = curX;
                        lastY = curY;
                    }
                }
            }
        }

        /// <summary>
        /// Do the actual drawing of the symbols.  Needs to be a seperate method
        /// since drawing the symbols is done seperately.
        /// </summary>
        public void DrawSymbols(Graphics g, GraphPane pane, double scaleFactor)
        {
            int		i;		// point counter
            float	curX,	// X physical location for symbols
                curY;	// Y physical location for symbols
            // draw the symbols, e.g. ^
            for (i = 1; i < NPts - 1; i++)  // do not draw first and last cordinate
            {
                // The selected point gets SymbolSelected instead of Symbol, but only while
                // Selected is true; otherwise it is drawn like the rest.
                if (i != selectedIndex || i==selectedIndex && !selected)
                {
                    if (X[i] != double.MaxValue && Y[i] != double.MaxValue)
                    {
                        curX = pane.XAxis.Transform(X[i]);
                        if (this.isY2Axis)
                            curY = pane.Y2Axis.Transform(Y[i]);
                        else
                            curY = pane.YAxis.Transform(Y[i]);

                        this.Symbol.Draw(g, curX, curY, scaleFactor);
                    }
                }
                if (i == selectedIndex && this.selected && X[i] != double.MaxValue && Y[i] != double.MaxValue)
                {
                    curX = pane.XAxis.Transform(X[i]);
                    if (this.isY2Axis)
                        curY = pane.Y2Axis.Transform(Y[i]);
                    else
                        curY = pane.YAxis.Transform(Y[i]);
                    this.SymbolSelected.Draw(g, curX, curY, scaleFactor);
                }
            }
        }

        /// <summary>
        /// Adds new point to the data, keeping in mind that its X value
        /// should be in ascending order.
        /// <param name="newPoint"> Contains new x, new y cordinate pair </param>
        /// </summary>
        public void AddPoint(PointF newPoint)
        {
            // Inserts before the first X not less than x, so the new point goes ahead of existing
            // points with an equal X. Example: X {1, 2, 2, 3} and x = 2 insert at index 1. X and Y
            // must be set and Y at least as long as X.
            double x = Convert.ToDouble(newPoint.X);
            double y = Convert.ToDouble(newPoint.Y);

            //Defines what index to insert
            int i = 0;
            while (i < X.Length && X[i] < x) i++;
            
            double[] newX = new double[X.Length + 1];
            double[] newY = new double[X.Length + 1];

            for (int j = 0; j <= X.Length; j++)
            {
                if (j < i)
                {
                    newX[j] = X[j];
                    newY[j] = Y[j];
                }
                if (j == i)
                {
                    newX[j] = x;
                    newY[j] = y;
                }
                if (j > i)
                {
                    newX[j] = X[j - 1];
                    newY[j] = Y[j - 1];
                }

            }
            X = newX;
            Y = newY;

            return;
        }

        /// <summary>
        /// Adds new point to the data, keeping in mind that its X value
        /// should be in ascending order.
        /// </summary>
        /// <param name="x">x value of the new point</param>
        /// <param name="y">y value of the new point</param>
        public void AddPoint(double x, double y)
        {
            //Defines what index to insert
            int i = 0;
            while (i < X.Length && X[i] <= x) i++;

            // The <= test places the point after existing points with an equal X, unlike the
            // PointF overload: X {1, 2, 2, 3} and x = 2 insert at index 3.
            double[] newX = new double[X.Length + 1];
            double[] newY = new double[X.Length + 1];

            for (int j = 0; j <= X.Length; j++)
            {
                if (j < i)
                {
                    newX[j] = X[j];
                    newY[j] = Y[j];
                }
                if (j == i)
                {
                    newX[j] = x;
                    newY[j] = y;
                }
                if (j > i)
                {
                    newX[j] = X[j-1];
                    newY[j] = Y[j-1];
                }
            }
            X = newX;
            Y = newY;
        }

        /// <summary>
        /// Deletes point from the data
        /// </summary>
        /// <param name="index">the index of the point to delete.</param>
        public void DeletePoint(int index)
        {
            // Index must lie within 0..X.Length - 1, and an empty curve throws here because the
            // new size would be negative.
            double[] newX = new double[X.Length - 1];
            double[] newY = new double[X.Length - 1];

            for (int j = 0; j < newX.Length; j++)
            {
                if (j < index)
                {
                    newX[j] = X[j];
                    newY[j] = Y[j];
                }
                if (j >= index)
                {
                    newX[j] = X[j + 1];
                    newY[j] = Y[j + 1];
                }
            }
            X = newX;
            Y = newY;
        }

        /// <summary>
        /// Returns the minimum and maximum data values for the curve
        /// </summary>
        /// <param name="xMin">Returns the minimum X value for this curve</param>
        /// <param name="xMax">Returns the maximum X value for this curve</param>
        /// <param name="yMin">Returns the minimum Y value for this curve</param>
        /// <param name="yMax">Returns the maximum Y value for this curve</param>
        public void GetRange(ref double xMin, ref double xMax, ref double yMin,
                                ref double yMax, bool ignoreInitial)
        {
            int i;
            // If no point qualifies, these sentinels are returned unchanged, leaving each minimum
            // above its maximum.
            xMin = yMin = 1e20;
            xMax = yMax = -1e20;

            for (i = 0; i < NPts; i++)
            {
                //we need to omit cordinates with 0 value as well as out of visible range one
                if (ignoreInitial && Y[i] != 0 && Y[i] != double.MaxValue)
                    ignoreInitial = false;

                // ignoreInitial skips only the leading run of zero or missing Y values. Once one
                // real value is seen, later zeros count, so Y {0, 0, 5, 0} uses indices 2 and 3.
                if (!ignoreInitial && X[i] != double.MaxValue && Y[i] != double.MaxValue)
                {
                    if (X[i] < xMin)
                        xMin = X[i];
                    if (X[i] > xMax)
                        xMax = X[i];
                    if (Y[i] < yMin)
                        yMin = Y[i];
                    if (Y[i] > yMax)
                        yMax = Y[i];
                }
            }
        }

        /// <summary>
        /// Check if X or Y is null and make equal default array of it
        /// </summary>
        public void DataCheck(GraphPane pane)
        {
            //Trendes must have x values so if in parameter file it is not
            //defined we will create default layout from 1 to ...
            if (this.X == null)
            {
                // A missing X becomes 1..n matching Y, or the axis default if Y is also missing.
                if (this.Y != null)
                    this.X = MakeDefaultArray(this.Y.Length);
                else
                    this.X = pane.XAxis.MakeDefaultArray();
            }
            // X is filled first, so when both were null and the X axis default is not null, Y
            // becomes 1..n of the same length.
            if (this.Y == null)
            {
                if (X != null)
                    this.Y = this.MakeDefaultArray(X.Length);
                else
                {
                    if (this.isY2Axis)
                        this.Y = pane.Y2Axis.MakeDefaultArray();
                    else
                        this.Y = pane.YAxis.MakeDefaultArray();
                }

            }
        }

        /// <summary>
        /// MakeDefaultArray() creates an array of some arbitrary size that contain
        /// simple auto-incrementing values.  It's used in case the user doesn't
        /// specify the axis labels explicitly.
        /// </summary>
        /// <param name="length">The length of the array to create</param>
        /// <returns>An array of values from 1.0 to the specified length</returns>
        private double[] MakeDefaultArray(int length)
        {
            // Example: length 3 gives {1, 2, 3}.
            double[] scale = new double[length];
            for (int i = 0; i < length; i++)
                scale[i] = (i + 1);

            return scale;
        }
    }
}
