using System.Collections;
using System.Drawing;

namespace TrendEditor
{

	/// <summary>
	/// A collection of CurveItem values (<see cref="CurveItem"/>
	/// </summary>
	public class CurveList : System.Collections.CollectionBase, System.ICloneable
	{
		/// <summary> The maximum number of points of any curve in the curve list </summary>
		int maxPts;

		/// <summary>
		/// Gets the maximum number of points of any curve in the curve list 
		/// </summary>
		public int MaxPts
		{
			get { return maxPts; }
		}


		/// <summary>
		/// Gets the number of "bar" type curves in the curve list
		/// </summary>
		public int NumBars
		{
			// Recounted on each read by walking the whole list.
			get
			{
				int num = 0;
				foreach ( CurveItem cur in this )
					if (cur.IsBar)
						num++;
				
				return num;
			}
		}

		/// <summary>
		/// maxPts starts at 1 and GetRange never sets it below 1.
		/// </summary>
		public CurveList()
			: base()
		{
			maxPts = 1;
		}

		/// <summary>
		/// Constructor the makes a deep copy of the CurveList object
		/// </summary>
		/// <param name="rhs"></param>
		public CurveList( CurveList rhs ) : base()
		{
			maxPts = rhs.maxPts;

			foreach( CurveItem curveItem in rhs )
				this.Add( new CurveItem( curveItem ) );
		}

		/// <summary>
		/// Implement the ICloneable interface
		/// </summary>
		/// <returns></returns>
		public object Clone( )
		{
			return new CurveList( this );
		}

		/// <summary>
		/// Returns the CurveItem at specified index.
		/// </summary>
		public CurveItem this[int index]
		{
			get { return( (CurveItem)List[index] ); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Add a curve item to the CurveList.
		/// </summary>
		/// <param name="curve">The <see cref="CurveItem"/> object to be added</param>
		public void Add( CurveItem curve )
		{
			List.Add( curve );
		}

		public void Remove( int index )
		{
			List.RemoveAt( index );
		}

		/// <summary>
		/// Returns the full range that this CurveList spans,
		/// i.e., the entire range from minimum to maximum for each axis
		/// </summary>
		/// <param name="xMinVal">Returns the minimum X value of all curves in the list</param>
		/// <param name="xMaxVal">Returns the maximum X value of all curves in the list</param>
		/// <param name="yMinVal">Returns the minimum Y value of all curves in the list
		/// + (excluding those curves where <see cref="CurveItem.IsY2Axis"/> = true)</param> 
		/// <param name="yMaxVal">Returns the maximum Y value of all curves in the list
		/// + (excluding those curves where <see cref="CurveItem.IsY2Axis"/> = true)</param>
		/// <param name="y2MinVal">Returns the minimum Y2 value of all curves in the list
		/// + (including only those curves where <see cref="CurveItem.IsY2Axis"/> = true)</param>
		/// <param name="y2MaxVal">Returns the maximum Y2 value of all curves in the list
		/// + (including only those curves where <see cref="CurveItem.IsY2Axis"/> = true)</param>
		/// <param name="bIgnoreInitial">Flag for whether or not to include the initial (index=0) datapoint
		/// + when reporting the min/max values</param>
		/// <param name="pane"></param>
        public void GetRange( out double xMinVal, out double xMaxVal,
					          out double yMinVal, out double yMaxVal,
					          out double y2MinVal, out double y2MaxVal,
					          bool bIgnoreInitial, GraphPane pane )
        {
            // Plus and minus 1.0e20 mark "no value seen yet". Any axis still at a marker after the
            // loop falls back to the range 0 to 1. For example, a list with no Y2 curves reports
            // Y2 as 0 to 1, and an empty list reports all three axes as 0 to 1.
            double xMin = 1.0e20,
					xMax = -1.0e20,
					yMin = 1.0e20,
					yMax = -1.0e20,
					y2Min = 1.0e20,
					y2Max = -1.0e20;
				// Recomputed on each call as the largest NPts of any curve, with a floor of 1.
				maxPts = 1;

				double curveXMin = 1.0e20, curveXMax = -1.0e20, curveYMin = 1.0e20, curveYMax = -1.0e20;
			
				foreach ( CurveItem curve in this )
				{
					// DataCheck runs on each curve before that curve's range is read.
					curve.DataCheck(pane);
					curve.GetRange(ref curveXMin, ref curveXMax, ref curveYMin,
									ref curveYMax, bIgnoreInitial);
					if ( curve.NPts > maxPts )
						maxPts = curve.NPts;

					// A curve's Y values feed either the Y range or the Y2 range, never both.
					// Every curve feeds the X range.
					if ( curve.IsY2Axis )
					{
						if ( curveYMin < y2Min )
							y2Min = curveYMin;
						if ( curveYMax > y2Max )
							y2Max = curveYMax;
					}
					else
					{
						if ( curveYMin < yMin )
							yMin = curveYMin;
						if ( curveYMax > yMax )
							yMax = curveYMax;
					}

					if ( curveXMin < xMin )
						xMin = curveXMin;
					if ( curveXMax > xMax )
						xMax = curveXMax;
				}


			if ( xMin >= 1.0e20 || xMax <= -1.0e20 )
			{
				xMin = 0.0;
				xMax = 1.0;
			}
			if ( yMin >= 1.0e20 || yMax <= -1.0e20 )
			{
				yMin = 0.0;
				yMax = 1.0;
			}
			if ( y2Min >= 1.0e20 || y2Max <= -1.0e20 )
			{
				y2Min = 0.0;
				y2Max = 1.0;
			}

			xMinVal = xMin;
			xMaxVal = xMax;
			yMinVal = yMin;
			yMaxVal = yMax;
			y2MinVal = y2Min;
			y2MaxVal = y2Max;
        }

		/// <summary>
		/// True once any curve has at least one point; an empty list gives false.
		/// </summary>
		public bool HasData()
		{
			foreach ( CurveItem curve in this )
    			if ( curve.NPts > 0 )
                    return true;
			
			return false;
		}

		/// <summary>
		/// Draw an array of <see cref="CurveItem"/> to the specified graphics device
		/// </summary>
		/// <param name="g">The destination graphics device</param>
		/// <param name="pane">A <see cref="GraphPane"/> instance of the parent
		/// + <see cref="GraphPane"/></param>
		/// <param name="scaleFactor">The current scale factor to use for this graph</param>
		public void Draw( Graphics g, GraphPane pane, double scaleFactor )
		{
            int index = this.NumBars;
			// Curves are drawn from last to first, so earlier curves in the list are painted over
			// later ones.
			for ( int i=this.Count-1; i >= 0; i-- )
			{
				if ( this[i].IsBar )
					index--;
				this[i].Draw( g, pane, index,scaleFactor );
			}
		}
	}
}
