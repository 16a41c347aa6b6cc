using System;
using System.Data;

namespace TrendEditor
{
	/// <summary>
	/// Typed DataSet of a trend parameter file (TrendParam*.xml): one Trend row per trend, one Curve
	/// row per curve of a trend, linked by TrendId. All values are kept as text.
	/// </summary>
	[Serializable]
	public class TrendParamsDataset : DataSet
	{
		static readonly string[] TrendColumns = {
			"TrendId", "name", "numberofcurves", "xgrid", "ygrid", "editeach", "ylabel", "increment",
			"defaultzoom", "axisbackcolor", "labelcolor", "majortickstep", "symbolselected",
			"symbolselectedcolor", "symbolselectedpenwidth", "symbolselectedsize", "symbolselectedfilled" };
		static readonly string[] CurveColumns = {
			"TrendId", "CurveId", "name", "color", "symbol", "symbolcolor", "symbolsize", "symbolpenwidth",
			"symbolfilled", "savename", "relmin", "relmax", "absmin", "absmax", "absmaxminstringsequence" };

		public TrendParamsDataset()
		{
			DataSetName = "TrendParamsDataset";
			Trend = new TrendDataTable();
			Curve = new CurveDataTable();
			Tables.Add(Trend);
			Tables.Add(Curve);
			Relations.Add("Trend_Curve", Trend.Columns["TrendId"], Curve.Columns["TrendId"], false);
		}

		public TrendDataTable Trend { get; private set; }

		public CurveDataTable Curve { get; private set; }

		/// <summary>A table whose columns all hold text.</summary>
		public class StringTable : DataTable
		{
			public StringTable(string name, string[] columns) : base(name)
			{
				foreach (string column in columns)
					Columns.Add(column, typeof(string));
			}

			public int Count
			{
				get { return Rows.Count; }
			}
		}

		public class TrendDataTable : StringTable
		{
			public TrendDataTable() : base("Trend", TrendColumns) { }
		}

		public class CurveDataTable : StringTable
		{
			public CurveDataTable() : base("Curve", CurveColumns) { }
		}
	}
}
