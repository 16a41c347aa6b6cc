/*
 * Drives a full editor window through its private handlers by reflection. It draws a three-frame
 * diagram, saves it as a scenario archive and reopens it, and checks undo and redo, the clipboard,
 * New and printing. Editor sets the command-line arguments before the window is built. Dispose
 * closes and disposes that window and removes the per-test temporary folder. Call and Field reach
 * members by name, so a renamed handler or field fails at run time rather than at build. Frames
 * are found by their display titles: Initial State for frame 0, then Frame1 and Frame2 in creation
 * order.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// The editor's diagram, file, clipboard, undo and print jobs, run on a main window the way its
	// mouse, menu and key handlers run them.
	public class FileJobsTests : IDisposable
	{
		/// <summary>
		/// A unique folder for each test instance, since xUnit builds a new instance for every
		/// test. It is created in the constructor and deleted with its contents in Dispose.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "scenjobs" + Guid.NewGuid().ToString("N"));
		ScenEdit se;

		public FileJobsTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			if (se != null)
			{
				// se is only set once Editor has run, so a test that never opened a window skips
				// this. doClose comes before Dispose, the same order the tests use when they
				// reopen the editor mid-test.
				se.doClose();
				se.Dispose();
			}
			Directory.Delete(dir, true);
		}

		ScenEdit Editor(params string[] args)
		{
			// Only the constructor's effect is used. The arguments must be in place before
			// ScenEdit is built, as the OpenFile tests show by passing them here.
			new CommandLineArgs(args);
			se = new ScenEdit(null);
			se.Show();
			// Shows the form and pumps pending messages once, so its start-up handling has run
			// before the test acts on it.
			Application.DoEvents();
			return se;
		}

		static object Call(object o, string method, params object[] args)
		{
			// Looks up an instance method by name, public or not, and invokes it. An unknown name
			// makes GetMethod return null, and the call then throws NullReferenceException.
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		// A click on the canvas with the create tool, as bigPanel_MouseDown takes it.
		FrameIconComponent ClickFrame(int x, int y)
		{
			se.selectTheObject(Field(se, "createFrameTool"));
			Call(se, "bigPanel_MouseDown", se.panel2, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			// This relies on the newest frame sitting at index 0 of the canvas controls.
			return (FrameIconComponent)se.panel2.Controls[0];
		}

		// A drag from the first output of src onto dst, as the connect tool ends it.
		void Link(FrameIconComponent src, FrameIconComponent dst)
		{
			// No mouse drag is simulated. The rule check is called directly, and the
			// three-connection counts in the tests show it makes the link when it accepts it.
			Call(src, "checkConnectionRules", dst, 2, 1, true);
		}

		FrameIconComponent Frame(string title)
		{
			foreach (FrameIconComponent f in se.panel2.Controls)
				if (f.GetDisplayTitle() == title)
					return f;
			// Returns null when no frame has that title, for example after the frame was deleted.
			return null;
		}

		// Frame 0, two frames, linked Frame0 -> Frame1 -> Frame2 -> Frame1.
		void Draw()
		{
			FrameIconComponent f1 = ClickFrame(200, 250);
			FrameIconComponent f2 = ClickFrame(400, 400);
			Link(Frame("Initial State"), f1);
			Link(f1, f2);
			// The three links give three connections, and Frame2 back to Frame1 forms a loop in
			// the diagram.
			Link(f2, f1);
		}

		static string Entry(string zip, string name)
		{
			using (ZipFile z = new ZipFile(zip))
			{
				ZipEntry e = z.GetEntry(name);
				// Returns null when the archive has no such entry, so callers can tell a missing
				// file from an empty one.
				if (e == null)
					return null;
				using (StreamReader r = new StreamReader(z.GetInputStream(e)))
					return r.ReadToEnd();
			}
		}

		[Fact]
		public void DrawSaveOpenGivesTheSameScenario()
		{
			Editor("runningmode=AlsIA");
			Draw();
			Assert.Equal(3, se.panel2.Controls.Count);
			Assert.Equal(3, se.theConnections.Count);
			string diagram = se.createStringFromDiagram();

			// The generator does its work in the constructor. It writes round.sca into dir as an
			// archive holding scenario.tcl and Comment.txt, which the following lines read back.
			new TCLCodeGenerator(se, diagram, "round.sca", dir, "first\r\nsecond");
			string zip = Path.Combine(dir, "round.sca");
			string tcl = Entry(zip, "scenario.tcl");
			// The diagram text is embedded in the script with its newlines turned into CRLF.
			Assert.Contains(diagram.Replace("\n", "\r\n"), tcl);
			foreach (string proc in new string[] { "Frame0", "Frame1", "Frame2" })
			{
				Assert.Contains("proc " + proc + " { } {", tcl);
				Assert.Contains("\t\t" + proc + "_State { ", tcl);
			}
			Assert.Contains("set InitState Frame0_State", tcl);
			// Equal counts of split pieces mean equal numbers of opening and closing braces, a
			// quick balance check on the script.
			Assert.Equal(tcl.Split('{').Length, tcl.Split('}').Length);
			// The comment's CRLF line breaks are stored as tabs in Comment.txt. The loader turns
			// them back into plain newlines, as the last assert shows.
			Assert.Equal("first\tsecond", Entry(zip, "Comment.txt"));

			Assert.True(se.createDiagramFromFile("round.sca", dir));
			Assert.Equal(diagram, se.createStringFromDiagram());
			Assert.Equal("first\nsecond", se.getScenarioComments());
		}

		[Fact]
		public void ASavedScenarioDeclaresWhatItsLoopAndBodiesUse()
		{
			Editor("runningmode=AlsIA");
			Draw();
			foreach (FrameIconComponent f in se.panel2.Controls)       // every link waits 5 s in its frame
				foreach (MyCanvas output in f.outputEvents)
					if (f.GetConnectionsToFrameFromOutput(f, output.outputField) != null)
					{
						TimeEvent timeout = new TimeEvent();
						// T5 packs a five-second timeout. The script then tests $StateTime >=5
						// once for each of the three links.
						timeout.UnPackAttributes("T5");
						f.onRequestFinished(timeout, output, false);
					}
			new TCLCodeGenerator(se, se.createStringFromDiagram(), "loop.sca", dir, "");
			// CRLF is normalised so the regex below can match on plain \n.
			string tcl = Entry(Path.Combine(dir, "loop.sca"), "scenario.tcl").Replace("\r\n", "\n");

			Assert.Equal(3, Regex.Matches(tcl, @"\$StateTime >=5").Count);
			// Captures each proc's name, argument list, global line and body. Singleline lets the
			// lazy body match run across lines up to the first closing brace that sits alone on
			// its line.
			MatchCollection procs = Regex.Matches(tcl, @"\nproc (\w+) \{([^}]*)\} \{\n\tglobal ([^\n]*)\n(.*?)\n\}\n", RegexOptions.Singleline);
			Assert.Equal(3, procs.Count);
			foreach (Match proc in procs)
			{
				Assert.Contains("set Result [" + proc.Groups[1].Value + "]", tcl);    // the loop passes no argument
				Assert.Equal("", proc.Groups[2].Value.Trim());
				string[] globals = proc.Groups[3].Value.Split(' ');
				// Every $name read in a body must appear on that proc's global line, because a Tcl
				// proc sees no outer variable it does not declare global.
				foreach (Match used in Regex.Matches(proc.Groups[4].Value, @"\$(\w+)"))
					Assert.Contains(used.Groups[1].Value, globals);
			}
		}

		[Fact]
		public void OpenFileAtStartLoadsIt()
		{
			Editor("runningmode=AlsIA");
			Draw();
			string diagram = se.createStringFromDiagram();
			new TCLCodeGenerator(se, diagram, "start.sca", dir, "");
			se.doClose();
			se.Dispose();

			// The editor is reopened with a different running mode. The next assert shows the mode
			// stored in the file wins over the command line.
			Editor("runningmode=SimBaby", "OpenFile=" + Path.Combine(dir, "start.sca"));
			Assert.True(RuntimeModeController.IsAlsIAMode());
			Assert.Equal(diagram, se.createStringFromDiagram());
		}

		[Fact]
		public void OpenFileAtStartShowsThePatientInFrameZero()
		{
			Editor("runningmode=AlsIA");
			PatientDescription patient = new PatientDescription();     // Edit > Patient Description, a name, OK
			((TextBox)Field(patient, "nameField")).Text = "Anna Berg";
			// Storing the description before generating puts it into patient.sca. The reopened
			// editor then lists it first in frame 0's info list.
			patient.StoreXml();
			patient.Dispose();
			new TCLCodeGenerator(se, se.createStringFromDiagram(), "patient.sca", dir, "");
			se.doClose();
			se.Dispose();

			Editor("runningmode=AlsIA", "OpenFile=" + Path.Combine(dir, "patient.sca"));
			ListBox info = (ListBox)Field(Frame("Initial State"), "additionalInfo");
			Assert.Equal("Patient: Anna Berg", info.Items[0].ToString());
		}

		[Fact]
		public void APlainTclFileOpensAndADamagedZipDoesNot()
		{
			Editor("runningmode=AlsIA");
			Draw();
			string diagram = se.createStringFromDiagram();
			// A plain script is the diagram text with CRLF line ends after a comment line, and it
			// loads to the same diagram.
			File.WriteAllText(Path.Combine(dir, "plain.tcl"), "# a scenario\r\n" + diagram.Replace("\n", "\r\n"));
			File.WriteAllBytes(Path.Combine(dir, "bad.sca"), new byte[] { 0x50, 0x4b, 3, 4, 1, 2, 3 });

			Assert.True(se.createDiagramFromFile("plain.tcl", dir));
			Assert.Equal(diagram, se.createStringFromDiagram());
			// Loading these bytes must fail and leave the editor with frame 0 alone and no
			// connections.
			Assert.False(se.createDiagramFromFile("bad.sca", dir));
			Assert.Single(se.panel2.Controls);
			Assert.Empty(se.theConnections);
		}

		[Fact]
		public void UndoAndRedoCreateMoveConnectDelete()
		{
			Editor("runningmode=AlsIA");
			FrameIconComponent f1 = ClickFrame(200, 250);
			Link(Frame("Initial State"), f1);
			System.Drawing.Point at = f1.Location;
			f1.select();
			// The offset is passed as given; the test only checks that the location changed.
			se.moveSelectedComponents(new System.Drawing.Point(100, 100));
			Assert.NotEqual(at, f1.Location);
			// Deleting f1 also removes its connection, leaving frame 0 alone on the canvas.
			se.deleteTool_actionPerformed();
			Assert.Single(se.panel2.Controls);

			// Undo walks the four recorded steps back in reverse order. After the delete is
			// undone, f1 is looked up again by title rather than reused.
			se.undoRedoManager.undo();                       // delete
			f1 = Frame("Frame1");
			Assert.Single(se.theConnections);
			se.undoRedoManager.undo();                       // move
			Assert.Equal(at, Frame("Frame1").Location);
			se.undoRedoManager.undo();                       // connect
			Assert.Empty(se.theConnections);
			se.undoRedoManager.undo();                       // create
			Assert.Single(se.panel2.Controls);
			// Redoing all four steps replays create, connect, move and delete, ending where the
			// test started: frame 0 only and no connections.
			for (int i = 0; i < 4; i++)
				se.undoRedoManager.redo();
			Assert.Single(se.panel2.Controls);
			Assert.Empty(se.theConnections);
		}

		// An event that keeps no settings (Pulse checked) set on an output is undone and redone.
		[Fact]
		public void UndoAndRedoAnEventWithoutSettings()
		{
			Editor("runningmode=AlsIA");
			FrameIconComponent f1 = ClickFrame(200, 250);
			MyCanvas output = (MyCanvas)f1.outputEvents[0];
			// The undo snapshot is taken before the event is set, so the undo below returns
			// OutputType to null.
			Params.saveStateForUndo(output);
			using (ScenarioElement ev = ScenEdit.getScenarioElement("PulseCheckEvent"))
			{
				// An empty attribute string, since this event keeps no settings.
				ev.UnPackAttributes("");
				f1.onRequestFinished(ev, output, true);
			}
			Assert.Equal("PulseCheckEvent", output.OutputType);
			se.undoRedoManager.undo();
			Assert.Null(output.OutputType);
			se.undoRedoManager.redo();
			Assert.Equal("PulseCheckEvent", output.OutputType);
		}

		[Fact]
		public void UndoKeepsFiftySteps()
		{
			Editor("runningmode=AlsIA");
			// 55 creations against an undo history of 50 steps. Undoing 55 times removes only the
			// last 50 frames, leaving frame 0 and the first five, six frames in all.
			for (int i = 0; i < 55; i++)
				ClickFrame(10 + i, 200);
			for (int i = 0; i < 55; i++)
				se.undoRedoManager.undo();
			Assert.Equal(6, se.panel2.Controls.Count);
		}

		[Fact]
		public void CopyPasteSelectAllInOneEditorAndAcrossModes()
		{
			Editor("runningmode=AlsIA");
			Draw();
			// Select All, copy and paste doubles the diagram to six frames and six connections.
			// Pasted frames get a (2) suffix on their titles, as Frame1(2) shows.
			Call(se, "OnMenuSelectAll", null, EventArgs.Empty);
			se.bigPanel_copyFrames();
			Assert.True(Clipboard.GetDataObject().GetDataPresent("SimBaby.Scenario"));
			se.bigPanel_pasteFrames();
			Assert.Equal(6, se.panel2.Controls.Count);
			Assert.Equal(6, se.theConnections.Count);
			Assert.NotNull(Frame("Frame1(2)"));
			// A single undo takes back the whole paste.
			se.undoRedoManager.undo();
			Assert.Equal(3, se.panel2.Controls.Count);

			// Clipboard data under another format name is ignored by paste, so the count stays at
			// three.
			Clipboard.SetDataObject(new DataObject("SimMom.Scenario", "x"), true);
			se.bigPanel_pasteFrames();                       // another model's data is not taken
			Assert.Equal(3, se.panel2.Controls.Count);
		}

		[Fact]
		public void NewStartsFromFrameZero()
		{
			Editor("runningmode=AlsIA");
			Draw();
			se.doClose();                                     // clears the changed flag
			se.Dispose();
			Editor("runningmode=AlsIA");
			Draw();
			// file_changed is static, shared by every editor window. It is set to false here so
			// New runs without unsaved changes pending.
			typeof(ScenEdit).GetField("file_changed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			Call(se, "OnMenuNewScenario", null, EventArgs.Empty);
			Assert.Single(se.panel2.Controls);
			Assert.Empty(se.theConnections);
		}

		[Fact]
		public void PrintPreviewDrawsTheDiagramAtEachScale()
		{
			Editor("runningmode=AlsIA");
			Draw();
			foreach (string item in new string[] { "scale50MenuItem", "scale100MenuItem", "scale150MenuItem", "scale200MenuItem" })
			{
				// Each scale menu item is passed as the sender. The final assert expects a page
				// scale of 0.5 after the loop.
				Call(se, "OnMenuScaleChosen", Field(se, item), EventArgs.Empty);
				// A preview controller renders pages into memory, so Print sends nothing to a
				// printer and the pages can be counted.
				PreviewPrintController preview = new PreviewPrintController();
				se.printDoc.PrintController = preview;
				se.printDoc.CustomScaling = true;
				se.printDoc.Print();
				Assert.NotEmpty(preview.GetPreviewPageInfo());
			}
			Assert.Equal(0.5f, se.panel2.DisplayPageScale);
		}

		[Fact]
		public void PrintAfterAPreviewGoesToThePrinter()
		{
			Editor("runningmode=AlsIA");
			Draw();
			PrintController printer = se.printDoc.PrintController;
			// The lambda answers the preview dialog by refreshing it and closing it at once.
			ScenarioEditor.Tests.Editor.Answer<PrintPreviewDialog>(d => { d.PrintPreviewControl.Refresh(); d.Close(); });
			se.printDoc.ShowPreview(se);                     // Print Preview, then Close
			// The document must still hold the same controller after the preview closes, so a
			// later print reaches the printer.
			Assert.Same(printer, se.printDoc.PrintController);
		}

		// File > Print..., Print..., OK prints with the margins chosen in Page Setup and leaves them as they were.
		[Fact]
		public void APrintLeavesThePageSetupMargins()
		{
			Editor("runningmode=AlsIA");
			Draw();
			// Margins are in hundredths of an inch, so this is half an inch on each side.
			se.printDoc.StoredMargins = new Margins(50, 50, 50, 50);     // as Page Setup..., OK keeps them
			ScenarioEditor.Tests.Editor.Answer<PrintForm>(f =>
			{
				((RadioButton)Field(f, "fitToOnepagePrintButton")).Checked = true;
				((Button)Field(f, "printButton")).PerformClick();
			});
			// The second answer clicks the accept button of a form whose type is nested in
			// CommonDialog.
			ScenarioEditor.Tests.Editor.Answer<Form>(d => ((Button)d.AcceptButton).PerformClick(), d => d.GetType().DeclaringType == typeof(CommonDialog));
			Call(se, "OnMenuPrint", null, EventArgs.Empty);
			Assert.Equal(new Margins(50, 50, 50, 50), se.printDoc.StoredMargins);
			// After a fit-to-one-page print, both the stored margins and the page settings still
			// hold 50 on each side.
			Assert.Equal(new Margins(50, 50, 50, 50), se.printDoc.DefaultPageSettings.Margins);
		}

		// File > Print..., Print..., OK prints the diagram; File > Print..., Preview... then shows its page.
		[Fact]
		public void APreviewAfterAPrintShowsThePage()
		{
			Editor("runningmode=AlsIA");
			Draw();
			ScenarioEditor.Tests.Editor.Answer<PrintForm>(f =>
			{
				((RadioButton)Field(f, "fitToOnepagePrintButton")).Checked = true;
				((Button)Field(f, "printButton")).PerformClick();
			});
			ScenarioEditor.Tests.Editor.Answer<Form>(d => ((Button)d.AcceptButton).PerformClick(), d => d.GetType().DeclaringType == typeof(CommonDialog));
			Call(se, "OnMenuPrint", null, EventArgs.Empty);
			Array pages = null;
			ScenarioEditor.Tests.Editor.Answer<PrintForm>(f =>
			{
				((Button)Field(f, "PreviewButton")).PerformClick();
				f.Close();
			});
			ScenarioEditor.Tests.Editor.Answer<PrintPreviewDialog>(d =>
			{
				d.PrintPreviewControl.Refresh();
				// The page list is read before Close, while the dialog still holds it.
				pages = (Array)Field(d.PrintPreviewControl, "page_infos");
				d.Close();
			});
			// The second menu call brings up the print form again, and the two answers above turn
			// it into a preview.
			Call(se, "OnMenuPrint", null, EventArgs.Empty);
			Assert.NotEmpty(pages);
		}
	}
}
