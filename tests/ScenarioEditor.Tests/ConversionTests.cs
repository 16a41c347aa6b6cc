using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// Drives the editor as the menus do: private handlers through reflection, modal dialogs
	// answered from a timer on the UI thread.
	static class Editor
	{
		const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		public static string Dir { get { return Path.GetDirectoryName(typeof(Params).Assembly.Location); } }

		public static ScenEdit Start(string mode, params string[] more)
		{
			new CommandLineArgs(new string[] { "runningMode=" + mode }.Concat(more).ToArray());
			ScenEdit se = new ScenEdit(null);
			se.Show();
			Application.DoEvents();
			// the trend parameter files lie in ../TrendEdit/ when installed; here beside the editor
			Params.TrendParamXmlPath = Path.Combine(Dir, "TrendParam" + (mode == "AlsIA" ? "ValdaVo" : mode) + ".xml");
			return se;
		}

		public static void Stop(ScenEdit se)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != se).ToArray())
				f.Dispose();
			se.Dispose();
		}

		public static object Call(object o, string method, params object[] args)
		{
			Type t = o as Type ?? o.GetType();
			return t.GetMethod(method, All).Invoke(o is Type ? null : o, args);
		}

		public static object Field(object o, string name)
		{
			return o.GetType().GetField(name, All).GetValue(o);
		}

		public static void Menu(ScenEdit se, string item, string handler)
		{
			Call(se, handler, Field(se, item), EventArgs.Empty);
		}

		public static FrameIconComponent Frame0(ScenEdit se)
		{
			return (FrameIconComponent)Call(se, "getFrame0");
		}

		// "Class=attributes" adds an action to frame 0, "E<n>:Class=attributes" an event on output n.
		public static void Build(ScenEdit se, params string[] items)
		{
			FrameIconComponent f = Frame0(se);
			foreach (string item in items)
			{
				string spec = item;
				int output = -1;
				if (spec.StartsWith("E"))
				{
					output = int.Parse(spec.Substring(1, spec.IndexOf(':') - 1));
					spec = spec.Substring(spec.IndexOf(':') + 1);
				}
				ScenarioElement el = ScenEdit.getScenarioElement(spec.Substring(0, spec.IndexOf('=')));
				el.UnPackAttributes(spec.Substring(spec.IndexOf('=') + 1));
				el.setAttributes();
				if (output < 0)
					f.AddItemToActions(el.Name, el.getIdentification(), el.getAssociatedCode(), el.getAttributes());
				else
				{
					MyCanvas c = (MyCanvas)f.outputEvents[output];
					c.OutputType = el.Name;
					c.OutputAttr = el.getAttributes();
					c.OutputCode = el.getAssociatedCode();
					c.OutputText = el.getIdentification();
				}
				el.Dispose();
			}
		}

		public static string Attributes(ScenEdit se, string action)
		{
			foreach (ActionListObject a in Frame0(se).actionList)
				if (a.Name == action)
					return a.Attributes;
			return null;
		}

		public static string Output(ScenEdit se, int n)
		{
			return ((MyCanvas)Frame0(se).outputEvents[n]).OutputType;
		}

		public static string Save(ScenEdit se, string path)
		{
			new TCLCodeGenerator(se, se.createStringFromDiagram(), Path.GetFileName(path), Path.GetDirectoryName(path), "test");
			return path;
		}

		// Answers the next dialog of type T (polled on the UI thread while a modal loop runs).
		public static void Answer<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible && (which == null || which(d)));
				if (dialog == null) return;
				timer.Stop();
				timer.Dispose();
				answer(dialog);
			};
			timer.Start();
		}

		// Types a full path into the stand-in open/save dialog and presses its OK button.
		public static void AnswerFile<T>(string path) where T : Form
		{
			Answer<T>(d =>
			{
				Type t = typeof(OpenSaveLibrary.ScenarioFileDialog);
				((TextBox)t.GetField("nameBox", All).GetValue(d)).Text = path;
				((Button)t.GetField("okButton", All).GetValue(d)).PerformClick();
			});
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "scenedit-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	// File ▸ Convert: each pair converts frame 0 in place (or first opens the source file in the
	// source mode), lists what changed in the ConverterLog, and the result saves and opens in the
	// target mode.
	public class ConversionTests
	{
		const string Sound = "SoundAction=3;4;0;0;-;-;-;-;";   // ValdaVo: Gurgling Rhonchi, Pneumonia
		const string Airway = "AirwayAction=1;-1;-1;-1;-1;-1;-1;-1;-1;-1;0;0;10;50;10;50";
		const string Ecg = "SetECG=sinus;None;0;80;0;-;-;0;0;-;";

		[Theory]
		[InlineData("ValdaVo", null, "convertToFromMenuItem", "SimBaby", ".scb", "E0:PrecordialThumpEvent=", "8;8;")]
		[InlineData("SimBaby", null, "convertToFromMenuItem", "ValdaVo", ".sce", "E0:HeadTilt_ChinLift_Event=", "2;0;")]
		[InlineData("SimBaby", null, "convertToSimNewB", "SimNewB", ".sct", "FontanelleAction=0", "3;0;")]
		[InlineData("ValdaVo", "AlsIA", "convertValdaVoToALSmenuItem", "AlsIA", ".sca", "E0:PrecordialThumpEvent=", "6;5;")]
		[InlineData("ValdaVo", "SimMom", "convertValdaVoToSimMomMenuItem", "SimMom", ".scm", "E0:PrecordialThumpEvent=", null)]
		[InlineData("ValdaVo", "SimJunior", "convertValdaVoToSimJuniorMenuItem", "SimJunior", ".scj", "E0:PrecordialThumpEvent=", null)]
		[InlineData("AlsIA", "SimMom", "convertAlsToSimMomMenuItem", "SimMom", ".scm", null, null)]
		[InlineData("AlsIA", "SimJunior", "convertAlsToSimJuniorMenuItem", "SimJunior", ".scj", "E0:HeadTilt_ChinLift_Event=", null)]
		public void ConvertMenuConvertsSavesAndOpens(string from, string startIn, string item, string to, string ext, string removed, string soundAfter)
		{
			string dir = Editor.TempDir();
			ScenEdit se = Editor.Start(from);
			string trend = null;
			try
			{
				string sound = from == "SimBaby" ? "SoundAction=9;0;0;0;-;-;-;-;" : Sound;   // SimBaby: Fine Crackles
				Editor.Build(se, Ecg, sound, Airway, "BreathingAction=20;-;", "E1:CPREvent=");
				if (removed != null) Editor.Build(se, removed);
				// a trend of the source model's trends folder goes along to the target model's
				trend = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
				Directory.CreateDirectory(Params.UserBase + Params.TRENDS_DIR);
				File.WriteAllText(Params.UserBase + Params.TRENDS_DIR + trend + ".tnd", "x\nVersion\n3.0\nTrendLength\n10\nHR\n0;3;\n80;120;\n");
				Editor.Build(se, "TrendAction=" + trend + ";1;0;0;10;0;0");
				// the in-place pairs need the user folders of both ValdaVo and SimBaby
				Directory.CreateDirectory(Params.UserBase.Replace(from, from == "ValdaVo" ? "SimBaby" : "ValdaVo"));
				if (startIn != null)
				{
					// the pair is offered in the target mode, and opens the source file itself
					string source = Editor.Save(se, Path.Combine(dir, "source" + FromExt(from)));
					Editor.Call(se, "Set" + startIn + "Mode");
					Editor.AnswerFile<OpenSaveLibrary.ScenarioOpenDialog>(source);
				}
				Editor.Menu(se, item, "OnMenuConvertToFrom");

				Assert.Equal(ext, Params.SCENARIO_EXTENSION);
				Assert.Contains(to == "AlsIA" ? "ALS" : to, se.Text);   // the target model's window title
				// the log window shows when there is something to tell
				ConverterLog log = Application.OpenForms.OfType<ConverterLog>().SingleOrDefault(l => l.Visible);
				if (removed != null)
					Assert.True(log.Count >= 1);
				if (removed != null && removed.StartsWith("E0:"))
					Assert.Null(Editor.Output(se, 0));
				if (removed != null && !removed.StartsWith("E0:"))
					Assert.Null(Editor.Attributes(se, removed.Substring(0, removed.IndexOf('='))));
				Assert.Equal("CPREvent", Editor.Output(se, 1));
				Assert.True(File.Exists(Params.UserBase + Params.TRENDS_DIR + trend + ".tnd"));
				if (soundAfter != null)
					Assert.StartsWith(soundAfter, Editor.Attributes(se, "SoundAction"));
				string sceneAfter = Editor.Attributes(se, "SoundAction");

				// saved, then opened again in the target mode
				string saved = Editor.Save(se, Path.Combine(dir, "converted" + ext));
				Assert.True(se.createDiagramFromFile(Path.GetFileName(saved), dir));
				Assert.Equal(sceneAfter, Editor.Attributes(se, "SoundAction"));
				Assert.NotNull(Editor.Attributes(se, "BreathingAction"));
				Assert.Equal("CPREvent", Editor.Output(se, 1));
			}
			finally
			{
				// the trend copies in the user folders of every model
				foreach (string model in Directory.GetDirectories(Path.GetDirectoryName(Params.UserBase.TrimEnd('/'))))
					if (trend != null) File.Delete(Path.Combine(model, Params.TRENDS_DIR + trend + ".tnd"));
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ConvertingNeedsTheOtherModelsUserFolder()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string userBase = Params.UserBase;
			string dir = Editor.TempDir();
			try
			{
				Editor.Build(se, Sound);
				Params.UserBase = Path.Combine(dir, "ValdaVo") + "/";   // no SimBaby folder beside it
				Directory.CreateDirectory(Params.UserBase);
				bool warned = false;
				Editor.Answer<Form>(d => { warned = true; d.Close(); }, d => d != se && !(d is ConverterLog));   // the warning box
				Editor.Menu(se, "convertToFromMenuItem", "OnMenuConvertToFrom");
				Assert.True(warned);
				Assert.True(RuntimeModeController.IsValdaVoMode());
				Assert.Equal("3;4;0;0;-;-;-;-;", Editor.Attributes(se, "SoundAction"));
			}
			finally
			{
				Params.UserBase = userBase;
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		// SimNewB has no slow torso motion: the action becomes spontaneous motion, and the log says so.
		[Fact]
		public void SimBabyTorsoMotionToSimNewBIsConvertedOnceAndListed()
		{
			ScenEdit se = Editor.Start("SimBaby");
			try
			{
				Editor.Build(se, "TorsoMotionAction=0");   // slow
				Directory.CreateDirectory(Params.UserBase.Replace("SimBaby", "ValdaVo"));
				Editor.Menu(se, "convertToSimNewB", "OnMenuConvertToFrom");
				Assert.Equal("2", Editor.Attributes(se, "TorsoMotionAction"));
				ConverterLog log = Application.OpenForms.OfType<ConverterLog>().SingleOrDefault(l => l.Visible);
				Assert.NotNull(log);
				Assert.Equal(1, log.Count);
			}
			finally
			{
				Editor.Stop(se);
			}
		}

		static string FromExt(string mode)
		{
			return mode == "ValdaVo" ? ".sce" : mode == "AlsIA" ? ".sca" : ".scb";
		}
	}

	// Convert old scenarios…: each file goes through a child editor started with
	// "convertMode=CONVERT OpenFile=…"; its exit code is 1 converted (backup in _backup), 2 current.
	public class ConvertOldTests
	{
		[Fact]
		public void ChildEditorConvertsAnOldScenarioAndLeavesACurrentOne()
		{
			string dir = Editor.TempDir();
			ScenEdit se = Editor.Start("ValdaVo");
			string version = TCLCodeGenerator.CurrentCodeGenVersion_AlsIA;
			try
			{
				Editor.Build(se, "SoundAction=3;4;0;0;-;-;-;-;", "BreathingAction=20;-;");
				string current = Editor.Save(se, Path.Combine(dir, "current.sce"));
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = "3.6-AlsIA";   // written by an older editor
				string old = Editor.Save(se, Path.Combine(dir, "old.sce"));
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = "4.1-AlsIA";   // written by a newer editor
				string newer = Editor.Save(se, Path.Combine(dir, "newer.sce"));
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;
				byte[] before = File.ReadAllBytes(current);

				Assert.Equal(1, Win32.startEditorAndWaitForConversion(old));
				Assert.Equal(2, Win32.startEditorAndWaitForConversion(current));
				Assert.Equal(2, Win32.startEditorAndWaitForConversion(newer));

				Assert.True(File.Exists(Path.Combine(dir, "_backup", "old.sce")));
				Assert.False(File.Exists(Path.Combine(dir, "_backup", "current.sce")));
				Assert.False(File.Exists(Path.Combine(dir, "_backup", "newer.sce")));
				Assert.Equal(before, File.ReadAllBytes(current));
				Assert.True(se.createDiagramFromFile("old.sce", dir));
				Assert.Equal("3.7-AlsIA", se.getLoadedScenarioCodeGenVersionString());
				Assert.Equal("20;-;", Editor.Attributes(se, "BreathingAction"));
			}
			finally
			{
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		// A scenario whose header names no version opens as an old one: the user is told it is
		// upgraded.
		[Fact]
		public void ScenarioWithoutVersionOpensUpgraded()
		{
			string dir = Editor.TempDir();
			ScenEdit se = Editor.Start("ValdaVo");
			string version = TCLCodeGenerator.CurrentCodeGenVersion_AlsIA;
			try
			{
				Editor.Build(se, "BreathingAction=20;-;");
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = ScenEdit.NoVersion;
				Editor.Save(se, Path.Combine(dir, "noversion.sce"));
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;

				bool told = false;
				Editor.Answer<Form>(box => { told = true; box.Close(); }, f => f.GetType().Name == "MessageBoxForm");
				Assert.True(se.createDiagramFromFile("noversion.sce", dir));
				Assert.True(told);
				Assert.Equal("20;-;", Editor.Attributes(se, "BreathingAction"));
			}
			finally
			{
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void AnOldDrugHandlerGoesToTheHandlerEditorWhichIsNotBuiltHere()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			string version = TCLCodeGenerator.CurrentCodeGenVersion_AlsIA;
			string handler = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string oldHandler = Params.UserBase + Params.DRUG_HANDLERS_DIR + handler + Params.DRUG_HANDLER_EXTENSION;
			string copied = Params.UserBase + Params.GENERIC_HANDLERS_DIR + Params.DRUG_HANDLERS_DIR + handler + Params.GENERIC_HANDLER_EXTENSION;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(oldHandler));
				File.WriteAllText(oldHandler, "old drug handler");
				Editor.Frame0(se).AddItemToActions("DrugHandlerAction", handler, "", handler + ";1");
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = "3.2-AlsIA";   // before handlers became generic (3.3)
				string old = Editor.Save(se, Path.Combine(dir, "handler.sce"));
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;
				byte[] before = File.ReadAllBytes(old);

				// the handler is copied to the generic handlers and EventHandlerEditor.exe HandlerMode=CONVERT
				// is started on it; it isn't there, so the conversion fails (-1) and nothing is saved
				int result = Win32.startEditorAndWaitForConversion(old);
				Assert.Equal(-1 & 0xFF, result & 0xFF);
				Assert.True(File.Exists(copied));
				Assert.Equal(before, File.ReadAllBytes(old));
				Assert.False(Directory.Exists(Path.Combine(dir, "_backup")));
			}
			finally
			{
				TCLCodeGenerator.CurrentCodeGenVersion_AlsIA = version;
				File.Delete(oldHandler);
				File.Delete(copied);
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}
	}
}
