/*
 * Tests of the trend editor and viewer that run each editing job through the editor's own code. A
 * test writes a trend file into the folder from TrendEditorTests.TrendsFolder(), starts the editor
 * on it with command-line style arguments, and reaches private handlers and fields by reflection.
 * It then checks the curves, the saved text, the printed pages or the registry. Answer arms a UI
 * timer that finds and answers a dialog while the editor sits in a modal loop, so it has to be
 * armed before the call that opens that dialog. Registry values that a test sets are deleted or
 * reset by the same test.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using TE = TrendEditor;
using Xunit;

// the editor keeps its command line and window messages in statics: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrendEditor.Tests
{
	// One test per editing job, through the editor's own code. Private handlers are
	// reached by reflection where the job starts from a button or a mouse event.
	public class TrendEditorJobsTests
	{
		/// <summary>
		/// Three trends in the editor's line format: a name line, keyword and value pairs, then per
		/// trend its name, a semicolon list of times and a semicolon list of values. The tests
		/// below find BPSys and BPDia as the first displayed trend, with two curves (0:
		/// 120,140,90,90; 1: 80,90,60,60). HR, at times 0,3,10, is the second displayed trend.
		/// </summary>
		const string Demo = "demo\nVersion\n3.0\nTrendLength\n10\nBPSys\n0;2;5;10;\n120;140;90;90;\nBPDia\n0;2;5;10;\n80;90;60;60;\nHR\n0;3;10;\n80;120;120;\n";

		/// <summary>
		/// Looks the method up by name alone on the target's runtime type, public or not, so the
		/// name must not be overloaded there, or GetMethod throws.
		/// </summary>
		static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Invoke(target, args);
		}

		/// <summary>
		/// The field is looked up on TrendEditor itself, whatever target is, so only editor objects
		/// can be passed.
		/// </summary>
		static object Field(object target, string name)
		{
			return typeof(TE.TrendEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>
		/// The file goes into the trends folder, and the editor is started with that folder and the
		/// bare name.
		/// </summary>
		static TE.TrendEditor Open(string content, string name = "demo.tnd")
		{
			string folder = TrendEditorTests.TrendsFolder();
			File.WriteAllText(Path.Combine(folder, name), content);
			return TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=" + name);
		}

		/// <summary>
		/// The text is written as ASCII through the Crypt stream; FlushFinal has to report success
		/// before the streams are disposed, or the test fails here.
		/// </summary>
		static void Encrypt(string text, string path)
		{
			using (FileStream f = File.Create(path))
			using (Simbox.Crypt c = new Simbox.Crypt(f, Simbox.Crypt.Direction.Encrypt))
			{
				byte[] b = Encoding.ASCII.GetBytes(text);
				c.Write(b, 0, b.Length);
				Assert.True(c.FlushFinal());
			}
		}

		// File > Save, the name typed into the save dialog and Save pressed
		static void SaveAs(TE.TrendEditor editor, string path)
		{
			// menuItemSave_Click shows the dialog modally and returns only after it closes. Answer
			// is therefore armed first, and its tick runs inside that modal loop. It types the
			// path into the dialog's private file name box and clicks its Save button. The form is
			// matched through the dialog's own private form field, not by title.
			FileDialog dialog = (FileDialog)Field(editor, "saveFileDialog1");
			BindingFlags inside = BindingFlags.Instance | BindingFlags.NonPublic;
			Answer<Form>(form =>
			{
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", inside).GetValue(dialog)).Text = path;
				((Button)typeof(FileDialog).GetField("openSaveButton", inside).GetValue(dialog)).PerformClick();
			}, form => form == typeof(FileDialog).GetField("form", inside).GetValue(dialog));
			Call(editor, "menuItemSave_Click", null, EventArgs.Empty);
		}

		// closes the next message box that the editor shows
		static void CloseMessageBox()
		{
			// The box is matched by its runtime type name, so any visible form of that type is
			// closed, including one already open.
			Answer<Form>(box => box.Close(), box => box.GetType().Name == "MessageBoxForm");
		}

		// answers the first visible form of type T that 'which' picks, polled on the UI thread
		// while a modal loop or the test waits
		static void Answer<T>(Action<T> answer, Func<T, bool> which) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread and only while messages are pumped, by
			// a modal loop, Main or DoEvents. It is disposed before answer runs, so an answer that
			// opens another modal loop is not answered again. If no form ever matches, it keeps
			// ticking.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// which is asked only about visible forms of type T, so a counter inside it counts
				// only the ticks that find one.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f));
				if (form == null) return;
				timer.Dispose();
				answer(form);
			};
			timer.Start();
		}

		// mouse event on a trend control at axis values (x, y)
		static void Mouse(TE.TrendControl tc, string what, double x, double y, MouseButtons button = MouseButtons.Left)
		{
			TE.GraphPane p = tc.GraphPane;
			// AxisChange settles the axis scales for the control's present size, so Transform maps
			// axis values to the pixels the handler will map back.
			p.AxisChange();
			// Pixels are rounded to whole numbers, so the handler sees values near x and y, which
			// is why tests check dragged values within a small range.
			MouseEventArgs e = new MouseEventArgs(button, 1, (int)Math.Round(p.XAxis.Transform(x)), (int)Math.Round(p.YAxis.Transform(y)), 0);
			// Calls the control's protected OnMouseDown, OnMouseMove or OnMouseUp directly, with
			// no real mouse input.
			Call(tc, "OnMouse" + what, e);
		}

		[Fact]
		public void EncryptedFileGivenAsFullPathOpensAndSavesEncrypted()
		{
			// the scenario editor passes fileToEdit as a path with ".tnd.cy8" for an encrypted trend
			string folder = TrendEditorTests.TrendsFolder();
			string path = Path.Combine(folder, "enc.tnd.cy8");
			Encrypt(Demo, path);
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=" + path))
			{
				// The name ending in .cy8 puts the editor in encrypted mode, and the decrypted
				// systolic values match Demo.
				Assert.True(editor.isEncrypted);
				Assert.Equal(new double[] { 120, 140, 90, 90 }, editor.DisplayedTrendList[0].GraphPane.CurveList[0].Y);
				SaveAs(editor, Path.Combine(folder, "again.tnd"));   // an encrypted trend keeps ".cy8"
			}
			// The save dialog was given again.tnd, and the file is found as again.tnd.cy8.
			string saved = Path.Combine(folder, "again.tnd.cy8");
			// The plain trend keyword must not show in the saved bytes, which shows the file was
			// written encrypted.
			Assert.DoesNotContain("BPSys", Encoding.ASCII.GetString(File.ReadAllBytes(saved)));
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=" + saved))
				Assert.Equal(new double[] { 120, 140, 90, 90 }, editor.DisplayedTrendList[0].GraphPane.CurveList[0].Y);
		}

		[Fact]
		public void SavedTrendsOpenWithTheSamePoints()
		{
			string folder;
			using (TE.TrendEditor editor = Open(Demo))
			{
				folder = (string)Field(editor, "strTrendsFolder");
				SaveAs(editor, Path.Combine(folder, "saved.tnd"));
				// Times are written with three decimals, so 2 becomes 2.000.
				Assert.Contains("0.000;2.000;5.000;10.000;", File.ReadAllText(Path.Combine(folder, "saved.tnd")));
			}
			// Reopened by the name without extension.
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=saved"))
			{
				// The diastolic curve of the first trend and the times of the HR trend come back
				// as they were in Demo.
				Assert.Equal(new double[] { 80, 90, 60, 60 }, editor.DisplayedTrendList[0].GraphPane.CurveList[1].Y);
				Assert.Equal(new double[] { 0, 3, 10 }, editor.DisplayedTrendList[1].GraphPane.CurveList[0].X);
			}
		}

		[Fact]
		public void NonAsciiNamesAreFound()
		{
			Type util = typeof(TE.TrendEditor).Assembly.GetType("TrendEditor.extraUtil");
			// extraUtil is not public, so it is reached by name; the overload is picked by its
			// exact parameter types.
			MethodInfo isAscii = util.GetMethod("isAscii", new Type[] { typeof(string), typeof(IWin32Window), typeof(bool) });
			Assert.False((bool)isAscii.Invoke(null, new object[] { "tränd.tnd", null, false }));
			Assert.True((bool)isAscii.Invoke(null, new object[] { "trend.tnd", null, false }));
		}

		[Fact]
		public void TrendSelectDialogAddsAndRemovesTrends()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.DialogTrendSelect dialog = (TE.DialogTrendSelect)Field(editor, "trendSelectDialog");
				GroupBox box = dialog.ParameterGroupBox;
				// GroupBoxIdFromTrendId maps a trend id to the index of its check box; id 1 is the
				// HR trend, ticked because Demo loaded it.
				Assert.True(((CheckBox)box.Controls[dialog.GroupBoxIdFromTrendId(1)]).Checked); // loaded trends are ticked
				((CheckBox)box.Controls[dialog.GroupBoxIdFromTrendId(1)]).Checked = false;
				((CheckBox)box.Controls[dialog.GroupBoxIdFromTrendId(5)]).Checked = true;
				// DisplaySelectedParameters rebuilds the displayed list from the ticks: BP stays
				// at 0, HR (id 1) is gone and trend 5 is added at 1.
				Call(editor, "DisplaySelectedParameters");
				Assert.Equal(2, editor.DisplayedTrendList.Count);
				Assert.Equal(-1, editor.DisplayedTrendList.IndexOfId(1));
				Assert.Equal(1, editor.DisplayedTrendList.IndexOfId(5));
			}
		}

		[Fact]
		public void SelectedTrendMovesUpAndDown()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl hr = editor.DisplayedTrendList[1];
				// HR is made the selected trend first, because the move buttons act on the
				// selection.
				Call(editor, "SetSelected", hr, null);
				Call(editor, "btnMoveTrendUp_Click", null, null);
				Assert.Same(hr, editor.DisplayedTrendList[0]);
				Call(editor, "btnMoveTrendDown_Click", null, null);
				Assert.Same(hr, editor.DisplayedTrendList[1]);
			}
		}

		[Fact]
		public void MouseDragsInnerPointsAndInsertsOnTheLine()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				// HR points are (0,80), (3,120) and (10,120).
				TE.TrendControl hr = editor.DisplayedTrendList[1];
				TE.CurveItem curve = hr.GraphPane.CurveList[0];
				// Pressing on the inner point grabs it; moving to (4,150) moves it.
				Mouse(hr, "Down", 3, 120);
				Mouse(hr, "Move", 4, 150);
				Mouse(hr, "Move", 12, 150);   // beyond the next point: not moved
				Mouse(hr, "Up", 4, 150);
				// After the move to x=12 was refused, the point stays at x=4.
				Assert.Equal(4, curve.X[1], 1);
				Assert.InRange(curve.Y[1], 147, 153);
				Assert.Equal(curve.Y[1], curve.Y[2]);   // the last segment follows

				// Pressing on the segment between x=4 and x=10, away from any point, inserts a
				// point there: 3 points become 4, and the new one is index 2.
				Mouse(hr, "Down", 7, 150);    // on the flat line after the point: a new point
				Mouse(hr, "Up", 7, 150);
				Assert.Equal(4, curve.NPts);
				Assert.Equal(7, curve.X[2], 1);
			}
		}

		[Fact]
		public void StartedAloneTheTrendsChosenInTheDialogTakeInput()
		{
			// started without a file: the trend select dialog comes first, the editor waits behind it
			MethodInfo takesInput = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic);
			bool enabled = false;
			int trends = 0, ticks = 0;
			// Armed before Main, since Main runs the editor's message loop and returns only after
			// the editor closes; the timer answers from inside that loop.
			Answer<TE.DialogTrendSelect>(dialog =>
			{
				TE.TrendEditor editor = (TE.TrendEditor)dialog.Owner;
				((CheckBox)dialog.ParameterGroupBox.Controls[dialog.GroupBoxIdFromTrendId(1)]).Checked = true;
				Call(dialog, "btnOk_Click", null, EventArgs.Empty);
				trends = editor.DisplayedTrendList.Count;
				enabled = (bool)takesInput.Invoke(null, new object[] { editor.Handle });   // Mono drops clicks and keys where this is false
				// The private changed flag is cleared before Close, so the close follows the path
				// of an unchanged editor.
				typeof(TE.TrendEditor).GetField("trends_changed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, false);
				editor.Close();
			}, dialog => ++ticks >= 3);   // a few ticks after it shows
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// Main gets only a trends folder and no file to edit.
			typeof(TE.TrendEditor).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[] { "trendsFolder=" + TrendEditorTests.TrendsFolder() } });
			// One trend was ticked in the dialog, so one trend is displayed.
			Assert.Equal(1, trends);
			Assert.True(enabled);
		}

		[Fact]
		public void PointsOfTrendsWithOtherRangesAreSelectedInTurn()
		{
			// Two trends with different Y ranges, Tblood (id 5) and HR (id 1).
			using (TE.TrendEditor editor = Open("t\nTblood\n0;5;10;\n37;38;38;\nHR\n0;3;10;\n80;120;120;\n"))
			{
				TE.TrendControl temp = editor.DisplayedTrendList[editor.DisplayedTrendList.IndexOfId(5)];
				TE.TrendControl hr = editor.DisplayedTrendList[editor.DisplayedTrendList.IndexOfId(1)];
				NumericUpDown y = (NumericUpDown)Field(editor, "numUpDownY");
				Mouse(temp, "Down", 5, 38);   // Temperature's range is 30 to 43, Heart Rate's 0 to 300
				// The Y box shows the value of the point just pressed on, first on one trend, then
				// the other.
				Assert.Equal(38, y.Value);
				Mouse(hr, "Down", 3, 120);
				Assert.Equal(120, y.Value);
				Mouse(temp, "Down", 5, 38);
				Assert.Equal(38, y.Value);
				// Presses with no move leave every value as loaded.
				Assert.Equal(new double[] { 80, 120, 120 }, hr.GraphPane.CurveList[0].Y);
				Assert.Equal(new double[] { 37, 38, 38 }, temp.GraphPane.CurveList[0].Y);
				TE.DialogTrendSelect dialog = (TE.DialogTrendSelect)Field(editor, "trendSelectDialog");
				dialog.Reset(true);                                   // every trend taken off
				Call(editor, "DisplaySelectedParameters");
				Assert.Equal(0, editor.DisplayedTrendList.Count);
			}
		}

		[Fact]
		public void PointsAreDeletedButFirstAndLastStay()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl bp = editor.DisplayedTrendList[0];
				// With EditEach on, only the pressed curve is edited.
				bp.EditEach = true;
				TE.CurveItem sys = bp.GraphPane.CurveList[0];
				Mouse(bp, "Down", 5, 90);     // selects the point before the last
				Mouse(bp, "Up", 5, 90);
				// Deleting the point at x=5 leaves times 0,2,10, and the last point takes the
				// value of the new point before it, 140.
				bp.DeletePoint(null, null);
				Assert.Equal(new double[] { 0, 2, 10 }, sys.X);
				Assert.Equal(140, sys.Y[2]);  // the last segment stays flat
				// DeleteAllPoints keeps only the first and last points, and the diastolic curve is
				// also left with two points.
				bp.DeleteAllPoints(null, null);
				Assert.Equal(new double[] { 0, 10 }, sys.X);
				Assert.Equal(2, bp.GraphPane.CurveList[1].NPts);
			}
		}

		[Fact]
		public void CoupledCurvesCopyTheFirstAndMoveTogether()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl bp = editor.DisplayedTrendList[0];
				// With EditEach off, both curves move together, and AlignCurves copies the first
				// curve's values into the second.
				bp.EditEach = false;
				bp.AlignCurves();
				Assert.Equal(bp.GraphPane.CurveList[0].Y, bp.GraphPane.CurveList[1].Y);
				Mouse(bp, "Down", 2, 140);
				// Dragging the point at (2,140) to y=100 moves index 1 on both curves.
				Mouse(bp, "Move", 3, 100);
				Assert.InRange(bp.GraphPane.CurveList[0].Y[1], 97, 103);
				Assert.Equal(bp.GraphPane.CurveList[0].Y[1], bp.GraphPane.CurveList[1].Y[1]);
			}
		}

		[Fact]
		public void CoupledCurvesLoseTheSamePointBeforeTheLast()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl bp = editor.DisplayedTrendList[0];
				bp.EditEach = false;
				bp.AlignCurves();
				Mouse(bp, "Down", 5, 90);     // the point before the last
				Mouse(bp, "Up", 5, 90);
				bp.DeletePoint(null, null);
				// The same index is removed from both curves, and the second curve's last point
				// also takes 140.
				Assert.Equal(new double[] { 0, 2, 10 }, bp.GraphPane.CurveList[0].X);
				Assert.Equal(new double[] { 0, 2, 10 }, bp.GraphPane.CurveList[1].X);
				Assert.Equal(140, bp.GraphPane.CurveList[1].Y[2]);  // the last segment stays flat
			}
		}

		[Fact]
		public void ZoomStaysInsideTheRange()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl bp = editor.DisplayedTrendList[0];
				// Step 1 shows the whole 0 to 300 range.
				Assert.Equal(1, bp.ZoomStep);
				// Zooming in near 290 halves the span to 150 and keeps it inside the range, so the
				// axis becomes 150 to 300.
				bp.ZoomIn(290);
				Assert.Equal(300, bp.GraphPane.YAxis.Max);
				Assert.Equal(150, bp.GraphPane.YAxis.Min);
				// Five more zoom-ins at 0 stop at step 4, with the axis min still 0 and CanZoomIn
				// false.
				for (int i = 0; i < 5; i++) bp.ZoomIn(0);
				Assert.Equal(4, bp.ZoomStep);
				Assert.Equal(0, bp.GraphPane.YAxis.Min);
				Assert.False(bp.CanZoomIn);
				// Zooming out stops at step 1 with the full 300 span.
				for (int i = 0; i < 5; i++) bp.ZoomOut(150);
				Assert.Equal(1, bp.ZoomStep);
				Assert.Equal(300, bp.GraphPane.YAxis.Max - bp.GraphPane.YAxis.Min);
				// a right click left of the Y axis zooms out, a left click zooms in
				Mouse(bp, "Down", -1, 100);
				Assert.Equal(2, bp.ZoomStep);
			}
		}

		[Fact]
		public void TrendLengthMovesTheEndPoints()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				TE.TrendControl bp = editor.DisplayedTrendList[0];
				// Length 4 drops the point at 5 and moves the last point to 4, so times become
				// 0,2,4 and the X axis ends at 4.
				bp.SetTimeRange(4);
				Assert.Equal(new double[] { 0, 2, 4 }, bp.GraphPane.CurveList[0].X);
				Assert.Equal(4, bp.GraphPane.XAxis.Max);
				// Length 30 moves only the last point, to 30.
				bp.SetTimeRange(30);
				Assert.Equal(30, bp.GraphPane.CurveList[0].X[2]);
			}
		}

		[Fact]
		public void RefusedTrendLengthLeavesTheLastOneToSave()
		{
			string folder;
			using (TE.TrendEditor editor = Open(Demo))
			{
				folder = (string)Field(editor, "strTrendsFolder");
				((TextBox)Field(editor, "txtTrendLength")).Text = "0";   // typed, Enter pressed: refused with a message
				// Armed before the handler, which shows its refusal modally.
				CloseMessageBox();
				Call(editor, "txtTrendLength_ValueChangedHandler");
				// The refused 0 is not kept; the saved file reopens with Demo's length of 10.
				SaveAs(editor, Path.Combine(folder, "length.tnd"));
			}
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=length"))
				Assert.Equal(10, editor.TrendLength);
		}

		[Fact]
		public void RegistryUnitsAreShownAndSavedInStorageUnits()
		{
			const string key = @"Software\Zalrevel Medical\ValdaVo\GUI\setup";
			// The editor reads its display units from this key under the current user.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(key);
			rk.SetValue("CO2Unit", "kPa");
			rk.SetValue("TempInFahrenheit", "True");
			rk.SetValue("ICPUnit", "cmH2O");
			try
			{
				using (TE.TrendEditor editor = Open("u\nCO2\n0;10;\n40;40;\nTblood\n0;10;\n37;37;\nICP\n0;10;\n20;20;\n"))
				{
					// 40 mmHg shows as 5.32 kPa, and 37 degrees Celsius as 98.6 Fahrenheit.
					Assert.Equal(5.32, editor.DisplayedTrendList[0].GraphPane.CurveList[0].Y[0], 2);
					Assert.Equal(98.6, editor.DisplayedTrendList[1].GraphPane.CurveList[0].Y[0], 2);
					Assert.Equal(27.2, editor.DisplayedTrendList[2].GraphPane.CurveList[0].Y[0], 2);   // 1 mmHg is 1.360 cmH2O
					// Save converts back, so the file keeps the storage values 40, 37 and 20 with
					// three decimals.
					Assert.Contains("40.000;40.000;", editor.DisplayedTrendList[0].Save());
					Assert.Contains("37.000;37.000;", editor.DisplayedTrendList[1].Save());
					Assert.Contains("20.000;20.000;", editor.DisplayedTrendList[2].Save());
				}
			}
			finally
			{
				// The values are deleted even when an assert fails, so later tests read the
				// default units; the key itself stays.
				rk.DeleteValue("CO2Unit", false);
				rk.DeleteValue("TempInFahrenheit", false);
				rk.DeleteValue("ICPUnit", false);
			}
		}

		[Fact]
		public void TrendsPrintIntoThePage()
		{
			using (TE.TrendEditor editor = Open(Demo))
			{
				// the document File > Print prints, here into a preview
				TE.TrendPrintDocument doc = new TE.TrendPrintDocument(editor);
				// The preview controller renders each page to an image instead of sending it to a
				// printer.
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				doc.Print();
				PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
				Assert.Single(pages);
				Bitmap page = new Bitmap(pages[0].Image);
				int dark = 0;
				// Samples every 4th column and every 2nd row of the page's top half, and counts
				// pixels with a brightness under 0.3.
				for (int x = 0; x < page.Width; x += 4)
					for (int y = 0; y < page.Height / 2; y += 2)
						if (page.GetPixel(x, y).GetBrightness() < 0.3) dark++;
				Assert.True(dark > 200, dark.ToString());   // header, axes, labels and curves of both trends
			}
		}

		[Fact]
		public void TrendsBeyondWholePagesPrintOnAnotherPage()
		{
			// nine trends, about 4.7 rows of 150 under the header of a page 760 high: pages of four
			string trends = string.Concat(new string[] { "BPSys", "HR", "SpO2", "RR", "CO2", "Tblood", "CO", "CVP", "PAWP" }.Select(n => n + "\n0;10;\n5;5;\n"));
			using (TE.TrendEditor editor = Open("nine\nTrendLength\n10\n" + trends))
			{
				Assert.Equal(9, editor.DisplayedTrendList.Count);
				TE.TrendPrintDocument doc = new TE.TrendPrintDocument(editor);
				// Paper sizes are in hundredths of an inch, so this page is 8.5 by 7.6 inches.
				doc.DefaultPageSettings.PaperSize = new PaperSize("rows", 850, 760);
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				doc.Print();
				// Nine trends in pages of four give pages of 4, 4 and 1 trends.
				Assert.Equal(3, preview.GetPreviewPageInfo().Length);
			}
		}

		[Fact]
		public void EnableWarningsClearsTheRegistryFlag()
		{
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Zalrevel Medical\Trend Editor");
			// With this value set to true, warningsDisabled reports true before the menu handler
			// runs.
			rk.SetValue("DontShowAsciiWarningAgain", "true");
			Type util = typeof(TE.TrendEditor).Assembly.GetType("TrendEditor.extraUtil");
			Assert.True((bool)util.GetMethod("warningsDisabled").Invoke(null, null));
			using (TE.TrendEditor editor = Open(Demo))
				Call(editor, "menuItemShowWarnings_Click", null, null);
			// The menu handler leaves the flag off, so the value is not restored afterwards.
			Assert.False((bool)util.GetMethod("warningsDisabled").Invoke(null, null));
		}

		[Fact]
		public void OpenRequestKeepsTheEncryptedExtension()
		{
			string folder = TrendEditorTests.TrendsFolder();
			Encrypt(Demo, Path.Combine(folder, "req.tnd.cy8"));
			File.WriteAllText(Path.Combine(folder, "first.tnd"), "first\nHR\n0;10;\n70;70;\n");
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=first"))
			{
				Assert.Equal(1, editor.DisplayedTrendList.Count);
				// the message the scenario editor sends: WM_COPYDATA, dwData "TrendRequestFileOpen", the name
				IntPtr name = Marshal.StringToCoTaskMemAuto("req.tnd.cy8");
				TE.Win32.COPYDATASTRUCT cds = new TE.Win32.COPYDATASTRUCT();
				cds.dwData = (int)TE.TrendEditor.windowMessageTrendEditFileOpen;
				cds.lpData = name;
				IntPtr pcds = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
				Marshal.StructureToPtr(cds, pcds, false);
				Message m = Message.Create(editor.Handle, TE.Win32.WM_COPYDATA, IntPtr.Zero, pcds);
				TE.TrendEditor.WindowMessageHandler handler = new TE.TrendEditor.WindowMessageHandler(editor);
				// WndProc is called directly rather than through the message queue, so the file is
				// opened before this returns, and the memory can be freed right after.
				Call(handler, "WndProc", m);
				Marshal.FreeHGlobal(pcds);
				Marshal.FreeCoTaskMem(name);
				// Opening req.tnd.cy8 takes the editor from one displayed trend to two and sets
				// encrypted mode, so the .cy8 ending of the name was kept.
				Assert.Equal(2, editor.DisplayedTrendList.Count);
				Assert.True(editor.isEncrypted);
			}
		}

		[Fact]
		public void MissingFileIsLoggedInTheWorkingFolder()
		{
			string folder = TrendEditorTests.TrendsFolder();
			using (TE.TrendEditor editor = TrendEditorTests.StartEditor("trendsFolder=" + folder, "fileToEdit=nothere"))
			{
				// The log is closed before the folder is searched for its log_*.txt file.
				Call(editor, "closeLog");
				Assert.NotEmpty(Directory.GetFiles(Environment.CurrentDirectory, "log_*.txt"));
			}
		}

		[Fact]
		public void ViewerRedrawsCurvesWithoutSamplesOrFuture()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// Viewer mode is set through the static command line and editorMode, which the finally
			// block sets back to true for the tests that follow.
			new ValdaVo.CommandLineArgs(new string[] { "trendViewer=1" });
			TE.TrendEditor.editorMode = false;
			try
			{
				using (TE.TrendViewer viewer = new TE.TrendViewer())
				{
					// a running trend drives the systolic pressure only; the host sent samples of both curves
					int trend = viewer.addTrendData("Shock", 1, false, 0, 0, 60);
					// The curve is given its times and values as scaled integers, and history
					// samples are added for curves 0 and 1 at second 60.
					viewer.addTrendCurveData(trend, 0, 0, new int[] { 0, 5000 }, new int[] { 120000, 90000 });
					viewer.addHistoryData(0, 0, 60, 120000);
					viewer.addHistoryData(0, 1, 60, 80000);
					viewer.setCurrentSecond(60);
					// onTimer is called directly to run one redraw tick without waiting for the
					// timer.
					Call(viewer, "onTimer", null, EventArgs.Empty);
					Assert.Equal(1, viewer.DisplayedTrendList.Count);
					// the host cleared its history and the timer ticks before new samples arrive
					viewer.clearHistoryData();
					Call(viewer, "onTimer", null, EventArgs.Empty);
					viewer.addHistoryData(0, 0, 61, 119000);
					Call(viewer, "onTimer", null, EventArgs.Empty);
					Assert.Equal(1, viewer.DisplayedTrendList.Count);
				}
			}
			finally
			{
				TE.TrendEditor.editorMode = true;
			}
		}
	}
}
