/*
 * Checks how the trend editor reads its XML parameter file and loads a .tnd trend file into graph
 * curves. StartEditor parses the arguments into the static CommandLineArgs and builds the editor
 * from them. It uses the two-argument constructor when fileToEdit is given. Each test that writes
 * trend files gets its own temporary folder from TrendsFolder.
 */
using System;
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
			// The parameter file is read from the working directory, so it must point at the test
			// binaries before the editor is built.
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
			// Trend 0 has no curve 5, so the given default comes back, as it does for the unknown
			// trend 99.
			Assert.Equal("none", ini.ReadCurveValue("0", "5", "savename", "none"));
			Assert.Equal("x", ini.ReadTrendValue("99", "name", "x"));
			// Assert.Throws needs exactly Exception, not a subclass, for a missing file.
			Assert.Throws<Exception>(() => new TE.ParameterINI(Path.Combine(Bin, "missing.xml")));
		}

		[Fact]
		public void TrendFileLoadsIntoCurves()
		{
			string folder = TrendsFolder();
			File.WriteAllText(Path.Combine(folder, "demo.tnd"),
				"demo\nVersion\n3.0\nTrendLength\n12\nBPSys\n0;2;5;12;\n120;140;90;90;\nBPDia\n0;2;5;12;\n80;90;60;60;\nHR\n0;3;12;\n80;120;120;\n");
			using (TE.TrendEditor editor = StartEditor("trendsFolder=" + folder, "fileToEdit=demo"))
			{
				// BPSys and BPDia share the first displayed trend and HR has the second, so two
				// trends are shown.
				Assert.Equal(2, editor.DisplayedTrendList.Count);
				TE.GraphPane bp = editor.DisplayedTrendList[0].GraphPane;
				Assert.Equal(new double[] { 0, 2, 5, 12 }, bp.CurveList[0].X);
				Assert.Equal(new double[] { 120, 140, 90, 90 }, bp.CurveList[0].Y);
				Assert.Equal(new double[] { 80, 90, 60, 60 }, bp.CurveList[1].Y);
				// The x-axis maximum follows the file's TrendLength of 12.
				Assert.Equal(12, bp.XAxis.Max);
				Assert.Equal(new double[] { 80, 120, 120 }, editor.DisplayedTrendList[1].GraphPane.CurveList[0].Y);
				Assert.Equal(12, editor.TrendLength);
			}
		}
	}
}
