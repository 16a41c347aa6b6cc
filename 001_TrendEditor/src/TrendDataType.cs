/*
 * Holds trend curves as x/y point lists and evaluates them. getFutureIndexes gives offsets from
 * the current position. calcValue adds such an offset back to get an absolute x. It then
 * interpolates the curve there or, while normalizing, ramps the curve's value at the start
 * position linearly down to zero.
 */
using System.Collections;



namespace TrendEditor
{
	public struct trendCurveDataType
	{
		public int trendId;
		public int curveId;
		public int[] xVal;
		public int[] yVal;

		public trendCurveDataType(int _trendId, int _curveId, int[] _xVal, int[] _yval)
		{
			trendId = _trendId;
			curveId = _curveId;
			xVal = _xVal;
			yVal = _yval;
		}

		public int getNumPoints()
		{
			return (xVal.Length);
		}
		public int[] getFutureIndexes(int currentPos, bool normalizing, int normalizingStartPos, int normalizingTime)
		{
			int[] retVal;
			if (normalizing)
			{
				retVal = new int[1];
				// Offset at which the normalizing ramp reaches zero; e.g. time 10, current 4,
				// start 0 gives (10-4)*1000/60 = 100.
				retVal[0] = ((normalizingTime-(currentPos-normalizingStartPos))*1000)/60;
			}
			else
			{
				retVal = new int[xVal.Length];
				for (int i = 0; i < xVal.Length; i ++)
				{
					retVal[i] = xVal[i]-((currentPos*1000)/60);
				}
			}
			return (retVal);
		}
		public double calcValue(int futureIndex, int currentPos, bool normalizing, int normalizingStartPos, int normalizeTime)
		{
			int X = futureIndex+(currentPos*1000)/60;
			if (normalizing)
			{
				double normalizeValue = calcValue(0, normalizingStartPos, false, normalizingStartPos, normalizeTime);
				// Converts x back to position units, rounding to nearest.
				int futurePos = (X*60+500)/1000;
				if (futurePos-normalizingStartPos >= normalizeTime)
					return (0);
				// Linear ramp: with value 2.0, time 10 and 5 positions elapsed this gives
				// 2.0-2.0*5/10 = 1.0.
				return (normalizeValue-(normalizeValue*(futurePos-normalizingStartPos))/normalizeTime);
			}
			for (int i = 0; i < xVal.Length-1; i ++)
			{
				if ((X >= xVal[i]) && (X <= xVal[i+1]))
				{
					int xdiff = (xVal[i+1]-xVal[i]);
					int ydiff = (yVal[i+1]-yVal[i]);
					return ((double)(yVal[i]+((double)ydiff*(X-xVal[i]))/xdiff)/1000.0);
				}
			}
			// An x outside every segment falls through to the last y value, scaled by 1000 like
			// interpolated results.
			return ((double)yVal[yVal.Length-1]/1000.0);
		}
	}

	internal struct TrendDataType
	{
		public string name;
		public int uniqueId;
		public bool normalizing;
		public int normalizeTime;
		public int normalizingStartPos;
		public int currentPos;
		public ArrayList curves;

		public TrendDataType(string _name, int _uniqueId, bool _normalizing, int _normalizeTime, int _normalizingStartPos, int _currentPos)
		{
			name = _name;
			uniqueId = _uniqueId;
			normalizing = _normalizing;
			normalizeTime = _normalizeTime;
			normalizingStartPos = _normalizingStartPos;
			currentPos = _currentPos;
			curves = new ArrayList();
		}
		public void addCurve(trendCurveDataType curve)
		{
			curves.Add(curve);
		}
	}
}
