using System;
using System.Drawing;
using System.IO;
using TE = TrendEditor;
using Xunit;

namespace TrendEditor.Tests
{
	public class TrendEditorTests
	{
		static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

		// A started editor (its parameter file is read from the working directory, as installed).
		internal static TE.TrendEditor StartEditor(params string[] args)
		{
			Environment.CurrentDirectory = Bin;
			new ValdaVo.CommandLineArgs(args);
			string folder = ValdaVo.CommandLineArgs.getValueOfArg("trendsFolder");
			if (ValdaVo.CommandLineArgs.getValueOfArg("fileToEdit") != null)
				return new TE.TrendEditor(folder, "0");
			return new TE.TrendEditor(folder);
		}

		internal static string TrendsFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "trendtests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void ParameterFileGivesTrendsCurvesAndDefaults()
		{
			TE.ParameterINI ini = new TE.ParameterINI(Path.Combine(Bin, "TrendParamValdaVo.xml"));
			Assert.Equal(14, ini.NumOfTrends);
			Assert.Equal("Blood Pressure", ini.ReadTrendValue("0", "name", ""));
			Assert.Equal("BPDia", ini.ReadCurveValue("0", "1", "savename", ""));
			Assert.Equal("none", ini.ReadCurveValue("0", "5", "savename", "none"));
			Assert.Equal("x", ini.ReadTrendValue("99", "name", "x"));
			Assert.Throws<Exception>(() => new TE.ParameterINI(Path.Combine(Bin, "missing.xml")));
		}

		[Fact]
		public void ChartTransformsAndFindsNearestPoints()
		{
			TE.GraphPane pane = new TE.GraphPane(new RectangleF(0, 0, 600, 150), "t", "x", "y");
			pane.XAxis.Min = 0; pane.XAxis.Max = 10;
			pane.YAxis.Min = 0; pane.YAxis.Max = 100;
			TE.CurveItem curve = pane.AddCurve("c", new double[] { 0, 5, 10 }, new double[] { 0, 50, 50 }, Color.Red);
			pane.AxisChange();

			float px = pane.XAxis.Transform(5), py = pane.YAxis.Transform(50);
			double x, y, y2;
			pane.ReverseTransform(new PointF(px, py), out x, out y, out y2);
			Assert.Equal(5, x, 3);
			Assert.Equal(50, y, 3);
			Assert.True(pane.YAxis.Transform(100) < pane.YAxis.Transform(0));
			pane.ReverseTransform(new PointF(1, py), out x, out y, out y2);
			Assert.True(x < pane.XAxis.Min);  // left of the axis: the Y-axis zoom area

			TE.CurveItem found; int index;
			Assert.True(pane.FindNearestPoint(new PointF(px + 3, py - 2), out found, out index));
			Assert.Same(curve, found);
			Assert.Equal(1, index);
			Assert.False(pane.FindNearestPoint(new PointF(px + 40, py), out found, out index));

			PointF onLine;
			float lx = pane.XAxis.Transform(2.5), ly = pane.YAxis.Transform(25);
			Assert.True(pane.FindNearestCurvePoint(new PointF(lx, ly + 3), out found, out onLine));
			Assert.Equal(2.5, onLine.X, 2);
			Assert.Equal(25, onLine.Y, 2);
			Assert.False(pane.FindNearestCurvePoint(new PointF(lx, ly + 40), out found, out onLine));
			Assert.Equal(2.0, pane.YAxis.CalcStepSize(13, 7));
		}

		[Fact]
		public void TrendFileLoadsIntoCurves()
		{
			string folder = TrendsFolder();
			File.WriteAllText(Path.Combine(folder, "demo.tnd"),
				"demo\nVersion\n3.0\nTrendLength\n12\nBPSys\n0;2;5;12;\n120;140;90;90;\nBPDia\n0;2;5;12;\n80;90;60;60;\nHR\n0;3;12;\n80;120;120;\n");
			using (TE.TrendEditor editor = StartEditor("trendsFolder=" + folder, "fileToEdit=demo"))
			{
				Assert.Equal(2, editor.DisplayedTrendList.Count);
				TE.GraphPane bp = editor.DisplayedTrendList[0].GraphPane;
				Assert.Equal(new double[] { 0, 2, 5, 12 }, bp.CurveList[0].X);
				Assert.Equal(new double[] { 120, 140, 90, 90 }, bp.CurveList[0].Y);
				Assert.Equal(new double[] { 80, 90, 60, 60 }, bp.CurveList[1].Y);
				Assert.Equal(12, bp.XAxis.Max);
				Assert.Equal(new double[] { 80, 120, 120 }, editor.DisplayedTrendList[1].GraphPane.CurveList[0].Y);
				Assert.Equal(12, editor.TrendLength);
			}
		}
	}
}
