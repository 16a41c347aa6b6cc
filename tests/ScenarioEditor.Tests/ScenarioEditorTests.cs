using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GraphicControls;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// The editor's start data (inits/params.ini, inits/ecg*.ini) as the editor loads it.
	public class StartDataTests
	{
		static string Dir { get { return Path.GetDirectoryName(typeof(Params).Assembly.Location); } }

		[Fact]
		public void ParamsIniGivesTheNameLists()
		{
			Params.initParams();
			Assert.Contains("Sinus", Params.Rhythm.ToString());
			Assert.Contains("Adrenaline", Params.DefaultMedication.ToString());
			Assert.Equal("A;B;C;D;E;F;G", Params.QRSType.ToString().Trim(';', ' ').Replace(" ", ""));
		}

		[Theory]
		[InlineData("inits/ecg.ini")]
		public void EveryEcgIniLoads(string file)
		{
			Params.initParams();
			ECGWaveformLookupTable table = new ECGWaveformLookupTable();
			ECGOptionsLoader loader = new ECGOptionsLoader(table);
			Assert.True(loader.loadECGFromFile(file));
			Assert.True(loader.IsECGOptionsLoaded());
			Assert.True(table.getEcgOptionsFinished());
			Assert.Contains(";Sinus", table.getBasicRhythmsNoTranslate());
		}
	}

	// ECGOptionsLoader: one section per rhythm with its heart rates, blood pressures and
	// premature complexes; a file it can't read leaves the options unloaded.
	public class ECGOptionsLoaderTests : IDisposable
	{
		string file = Path.Combine(Path.GetTempPath(), "ecgtest" + Guid.NewGuid().ToString("N") + ".ini");

		public void Dispose()
		{
			File.Delete(file);
		}

		ECGWaveformLookupTable Load(string text, out bool ok)
		{
			File.WriteAllText(file, text);
			ECGWaveformLookupTable table = new ECGWaveformLookupTable();
			ok = new ECGOptionsLoader(table).loadECGFromFile(file);
			return table;
		}

		[Fact]
		public void ASectionFillsItsRhythm()
		{
			bool ok;
			ECGWaveformLookupTable t = Load("; comment\r\n[Sinus]\r\nHeartRates=60;80;100\r\nDefaultHR=80\r\n" +
				"BloodPressures=120/80;90/60\r\nDefaultBP=90/60\r\nPrematureComplexes=None;PVC\r\n[V.fibr.]\r\nHeartRates=0\r\n", out ok);
			Assert.True(ok);
			Assert.Equal("60;80;100", t.getHeartRates("Sinus"));
			Assert.Equal(80, t.getDefaultHR("Sinus"));
			Assert.Equal(1, t.getDefaultHRNumber("Sinus"));
			Assert.Equal("120/80;90/60", t.getBloodPressures("Sinus"));
			Assert.Equal(1, t.getDefaultBPNumber("Sinus"));
			Assert.Equal("None;PVC", t.getPrematureComplex("Sinus"));
			Assert.Equal("0", t.getHeartRates("V.fibr."));
		}

		[Theory]
		[InlineData("HeartRates=60\r\n")]                 // a key before any section
		[InlineData("[Sinus]\r\nRate=60\r\n")]             // an unknown key
		[InlineData("[Sinus]\r\nHeartRates=sixty\r\n")]     // not a number
		[InlineData("; nothing but a comment\r\n")]        // no rhythm at all
		public void ABadFileIsNotLoaded(string text)
		{
			bool ok;
			Load(text, out ok);
			Assert.False(ok);
		}

		[Fact]
		public void AMissingFileIsNotLoaded()
		{
			ECGOptionsLoader loader = new ECGOptionsLoader(new ECGWaveformLookupTable());
			Assert.False(loader.loadECGFromFile(file + ".missing"));
			Assert.False(loader.IsECGOptionsLoaded());
		}
	}

	// The main window in each running mode shows that mode's tools (ScenEditToolLayouts).
	public class ToolLayoutTests
	{
		static bool Shows(ScenEdit se, string tool)
		{
			Control c = (Control)typeof(ScenEdit).GetField(tool, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(se);
			return c.Visible;
		}

		[Theory]
		[InlineData("ValdaVo", "precordEventTool", "fontanelleActionTool")]
		[InlineData("SimBaby", "fontanelleActionTool", "precordEventTool")]
		[InlineData("SimNewB", "torsoMotionActionTool", "headTiltChinLiftTool")]
		[InlineData("AlsIA", "headTiltChinLiftTool", "torsoMotionActionTool")]
		[InlineData("SimMom", "cardioTocoGraphActionTool", "fontanelleActionTool")]
		[InlineData("SimJunior", "seizureActionTool", "cardioTocoGraphActionTool")]
		public void EachModeShowsItsTools(string mode, string shown, string hidden)
		{
			// started in the default mode, then switched as the mode changes do (the start in
			// SimMom mode looks for the fetal simulator beside the running program, the test runner)
			new CommandLineArgs(new string[0]);
			ScenEdit se = new ScenEdit(null);
			try
			{
				typeof(ScenEdit).GetMethod("Set" + mode + "Mode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(se, null);
				se.Show();
				Application.DoEvents();
				Assert.Contains(mode == "AlsIA" ? "ALS" : mode, se.Text);
				Assert.True(Shows(se, "ecgActionTool"));
				Assert.True(Shows(se, shown));
				Assert.False(Shows(se, hidden));
			}
			finally
			{
				se.Close();
				se.Dispose();
			}
		}
	}

	// The Link tool: a drag from an output onto a frame, as X delivers it to the output that holds the drag.
	public class LinkDragTests
	{
		[DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] xevent);
		[DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

		// Button 1 pressed (type 4) or released (5) at p in c, an XButtonEvent as the X server sends it (64-bit fields:
		// type, serial, send_event, display, window, root, subwindow, time, x|y, x_root|y_root, state|button, same_screen).
		static void Button(Control c, int type, Point p)
		{
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			long[] e = new long[24];
			e[0] = type; e[4] = (long)c.Handle; e[8] = (uint)p.X | (long)p.Y << 32; e[10] = 1L << 32; e[11] = 1;
			XSendEvent(display, c.Handle, false, (IntPtr)(type == 4 ? 4 : 8), e);
			XCloseDisplay(display);
			for (int i = 0; i < 50; i++) { Application.DoEvents(); Thread.Sleep(10); }
		}

		static FrameIconComponent NewFrame(ScenEdit se, int x, int y)
		{
			se.selectTheObject(Editor.Field(se, "createFrameTool"));
			Editor.Call(se, "bigPanel_MouseDown", se.panel2, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			return (FrameIconComponent)se.panel2.Controls[0];
		}

		[Fact]
		public void ALinkDraggedLeftOntoAFrameConnectsIt()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 100 };   // the State Transition dialog of a release on no frame
			close.Tick += delegate { foreach (StateTransition d in Application.OpenForms.OfType<StateTransition>().ToArray()) d.Close(); };
			close.Start();
			try
			{
				FrameIconComponent f1 = NewFrame(se, 500, 150), f2 = NewFrame(se, 100, 350);
				se.selectTheObject(Editor.Field(se, "connectTool"));
				MyCanvas output = (MyCanvas)f1.outputEvents[0];
				Button(output, 4, new Point(10, 5));
				Cursor.Position = f2.PointToScreen(new Point(f2.Width / 2, 25));
				Button(output, 5, output.PointToClient(Cursor.Position));
				Assert.Contains(se.theConnections.Cast<Connection>(), c => c.sourceComponent == f1 && c.destComponent == f2);
			}
			finally
			{
				close.Dispose();
				Editor.Stop(se);
			}
		}
	}
}
