/*
 * Runs the editor's menu handlers through reflection on a window built by the shared Editor
 * helpers. It checks what each handler leaves in working files, saved archives, the registry, the
 * UI culture and newly started processes. Saved scenarios are read back entry by entry with
 * ZipEntry. Tests that launch an outside program find it by scanning /proc for a new process whose
 * command line holds the expected path, then kill it in finally. Each test stops the editor, and
 * deletes its temp folder if it made one, in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// The Edit, View, Settings and Help menu jobs of the editor.
	public class MenuJobsTests
	{
		/// <summary>
		/// Returns null when the archive has no such entry, which the asserts use to check whether
		/// a file was packed.
		/// </summary>
		static string ZipEntry(string zipFile, string entry)
		{
			using (ZipFile z = new ZipFile(zipFile))
			{
				ZipEntry e = z.GetEntry(entry);
				if (e == null) return null;
				using (StreamReader r = new StreamReader(z.GetInputStream(e)))
					return r.ReadToEnd();
			}
		}

		[Fact]
		public void EditEventMenusAddsAnEventThatIsSavedWithTheScenario()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				MedicationDialog md = new MedicationDialog(se);
				TreeView medic = (TreeView)Editor.Field(md, "MedicTree");
				int before = medic.Nodes.Count;
				// the tree's context menu ▸ Add Event, on the empty part of the tree
				typeof(MedicationDialog).GetField("contextTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(md, medic);
				Editor.Call(md, "treeView_AddEvent", null, EventArgs.Empty);
				Assert.Equal(before + 1, medic.Nodes.Count);
				medic.Nodes[before].Text = "Morphine";
				md.saveAndClose();   // the dialog's Save button
				// The edited menu goes to the temporary working copy named by
				// Params.loadedMedicMenuFile.
				Assert.Contains("Morphine", File.ReadAllText(Params.GetTempURL() + Params.loadedMedicMenuFile));

				string saved = Editor.Save(se, Path.Combine(dir, "menus.sce"));
				Assert.Contains("Morphine", ZipEntry(saved, "medic.xml"));
				// The saved medic.xml keeps existing entries such as Adrenaline beside the new
				// one, and abc.xml is packed too.
				Assert.Contains("Adrenaline", ZipEntry(saved, "medic.xml"));
				Assert.NotNull(ZipEntry(saved, "abc.xml"));
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ConfigureRemoteMapsAButtonToAnEventInRemoteXml()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				// A random name so the file cannot clash with an existing sound; only the file's
				// presence matters.
				string sound = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);   // a vocal sound of the Sounds tab
				File.WriteAllBytes(Params.SOUNDS_DIR + sound + ".wav", new byte[44]);
				ValdaVo.Remote_Control.RemoteControlSetup rem = new ValdaVo.Remote_Control.RemoteControlSetup();
				ValdaVo.Remote_Control.HSpot c1 = (ValdaVo.Remote_Control.HSpot)Editor.Field(rem, "C1");
				ValdaVo.Remote_Control.HSpot c2 = (ValdaVo.Remote_Control.HSpot)Editor.Field(rem, "C2");
				// Event names carry a type prefix: MED for a medication, and SND plus the file
				// name for a sound. updateButtonTable records each button's event.
				c1.EventName = "MEDAdrenaline";   // as a drop of "Adrenaline" from the Medic tree leaves it
				rem.updateButtonTable(c1);
				c2.EventName = "SND" + sound;
				rem.updateButtonTable(c2);
				// The asserts below show that OK writes remote.xml into the temp folder and copies
				// the SND sound from SOUNDS_DIR into SOUNDS_DIR_TEMP.
				Editor.Call(rem, "OnOkClicked", null, EventArgs.Empty);
				Assert.EndsWith("remote.xml", Params.loadedRemoteIniFile);
				string xml = File.ReadAllText(Params.GetTempURL() + Params.loadedRemoteIniFile);
				Assert.Contains("name=\"C1\" event=\"MEDAdrenaline\"", xml);
				Assert.True(File.Exists(Params.SOUNDS_DIR_TEMP + sound + ".wav"));   // the scenario's own copy

				string saved = Editor.Save(se, Path.Combine(dir, "remote.sce"));
				Assert.Contains("MEDAdrenaline", ZipEntry(saved, "remote.xml"));
				Assert.Contains("SND" + sound, ZipEntry(saved, "remote.xml"));
				// The saved archive holds the sound file under its own name.
				Assert.NotNull(ZipEntry(saved, sound + ".wav"));
				// Both copies live outside the test folder, so deleting dir would not remove them.
				File.Delete(Params.SOUNDS_DIR + sound + ".wav");
				File.Delete(Params.SOUNDS_DIR_TEMP + sound + ".wav");
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void PatientDescriptionIsShownInFrame0AndSavedAsScenarioPatientXml()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				string image = Path.Combine(dir, "anna.png");
				using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(20, 30))
					b.Save(image, System.Drawing.Imaging.ImageFormat.Png);
				// The answer is set up before the call that opens the dialog.
				Editor.Answer<PatientDescription>(d =>
				{
					Editor.Call(d, "ShowNewImage", image);   // Choose Image… → anna.png
					((TextBox)Editor.Field(d, "nameField")).Text = "Anna Berg";
					((TextBox)Editor.Field(d, "ageField")).Text = "34";
					((Button)Editor.Field(d, "OKButton")).PerformClick();
				});
				Editor.Call(se, "EditPatientDescription");
				ListBox info = (ListBox)Editor.Field(Editor.Frame0(se), "additionalInfo");
				Assert.Contains(info.Items.Cast<object>(), i => i.ToString().Contains("Anna Berg"));

				string saved = Editor.Save(se, Path.Combine(dir, "patient.sce"));
				Assert.Contains("<name>Anna Berg</name>", ZipEntry(saved, "ScenarioPatient.xml"));
				// The chosen image is stored under the fixed name PatientImage.png whatever its
				// source name, and the XML points to it.
				Assert.Contains("<picturefile>PatientImage.png</picturefile>", ZipEntry(saved, "ScenarioPatient.xml"));
				Assert.NotNull(ZipEntry(saved, "PatientImage.png"));
				// The patient is deleted before reopening, so the name and age read afterwards can
				// only come from the saved file.
				Editor.Call(se, "OnMenuPatientDelete", null, EventArgs.Empty);
				Assert.True(se.createDiagramFromFile("patient.sce", dir));
				PatientDescriptionStruct p = (PatientDescriptionStruct)Editor.Field(se, "patientDescStruct");
				Assert.Equal("Anna Berg", p.name);
				Assert.Equal("34", p.age);
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		// An opened scenario's patient.txt (the old text form) is converted at Edit > Patient Description: an age in
		// months stays in months.
		[Fact]
		public void AnOldTextPatientDescriptionKeepsItsAgeInMonths()
		{
			ScenEdit se = Editor.Start("SimNewB");
			try
			{
				// Puts the old text form straight into the field without loading a file. Its
				// tab-separated rows give a name, an age with its unit and value, and an end
				// marker.
				typeof(ScenEdit).GetField("patientDescriptionData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.SetValue(se, "#name\tBaby\n#age\tMONTHS\t3\n#EndProfile\n");   // as TCLCodeLoader reads it
				// Two answers in order: the conversion message box is closed, then the dialog's OK
				// is pressed with nothing changed.
				Editor.Answer<Form>(d => d.Close(), d => d.GetType().Name == "MessageBoxForm");   // "...has been converted", OK
				Editor.Answer<PatientDescription>(d => ((Button)Editor.Field(d, "OKButton")).PerformClick());
				Editor.Call(se, "EditPatientDescription");
				PatientDescriptionStruct p = (PatientDescriptionStruct)Editor.Field(se, "patientDescStruct");
				Assert.Equal("3", p.age);
				// The MONTHS unit becomes the ageInMonths flag, and the value 3 is kept as it was.
				Assert.True(p.ageInMonths);
			}
			finally
			{
				Editor.Stop(se);
			}
		}

		[Fact]
		public void ListEventsAndTrendsShowsTheScenarioEventsAndTrends()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			try
			{
				// Build gives the diagram a trend action and two events from attribute strings.
				// The list shows display texts rather than type names, and the asserts expect
				// Ventilation started and Precordial thump given among them.
				Editor.Build(se, "TrendAction=Bradycardia;1;0;0;10;0;0", "E0:PrecordialThumpEvent=", "E1:CPREvent=");
				Editor.Call(se, "OnListEventsTrends", null, EventArgs.Empty);
				EventsAndTrends list = (EventsAndTrends)Editor.Field(se, "eventsAndTrends");
				Assert.True(list.Visible);
				string[] events = ((ListBox)Editor.Field(list, "eventList")).Items.Cast<object>().Select(i => i.ToString()).ToArray();
				string[] trends = ((ListBox)Editor.Field(list, "trendList")).Items.Cast<object>().Select(i => i.ToString()).ToArray();
				Assert.Contains("Ventilation started", events);
				Assert.Contains("Precordial thump given", events);
				Assert.Contains(trends, t => t.Contains("Bradycardia"));
			}
			finally
			{
				Editor.Stop(se);
			}
		}

		[Fact]
		public void ViewToolboxHidesAndShowsTheToolbox()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			try
			{
				MenuItem item = (MenuItem)Editor.Field(se, "toolBoxMenuItem");
				Panel toolbox = (Panel)Editor.Field(se, "panel5");
				Control canvas = (Control)Editor.Field(se, "panel2");
				Assert.True(item.Checked);
				Editor.Call(se, "OnToolBox", item, EventArgs.Empty);
				Assert.False(item.Checked);
				Assert.False(toolbox.Visible);
				// With the toolbox hidden, the canvas left edge sits 5 pixels right of the
				// toolbox's right edge. Showing the toolbox again brings back its width of 124.
				Assert.Equal(toolbox.Right + 5, canvas.Left);
				Editor.Call(se, "OnToolBox", item, EventArgs.Empty);
				Assert.True(toolbox.Visible);
				Assert.Equal(124, toolbox.Width);
			}
			finally
			{
				Editor.Stop(se);
			}
		}

		[Fact]
		public void ShowWarningsClearsTheNoWarningsFlag()
		{
			const string key = @"Software\Zalrevel Medical\Scenario Editor";
			// The value is set under the current user's key before the editor starts, so the Show
			// Warnings item starts visible.
			using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key))
				k.SetValue("DontShowAsciiWarningAgain", "True");
			ScenEdit se = Editor.Start("ValdaVo");
			try
			{
				MenuItem item = (MenuItem)Editor.Field(se, "menuItemShowWarnings");
				Assert.True(item.Visible);
				Editor.Call(se, "menuItemShowWarnings_Click", item, EventArgs.Empty);
				// The click deletes the registry value and hides the item.
				Assert.False(item.Visible);
				using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key))
					Assert.Null(k.GetValue("DontShowAsciiWarningAgain"));
			}
			finally
			{
				Editor.Stop(se);
			}
		}

		// The pid of a process started after 'before' whose command line holds 'part', a full path into this
		// test's own folder (waits up to 20 s).
		static int Started(string part, int[] before)
		{
			// 200 tries 100 ms apart give the 20 s limit; the method returns -1 if no process
			// matches.
			for (int i = 0; i < 200; i++)
			{
				foreach (string d in Directory.GetDirectories("/proc"))
				{
					int pid;
					// Skips entries of /proc that are not numbers, and every pid that existed
					// before the action, so only new processes are checked.
					if (!int.TryParse(Path.GetFileName(d), out pid) || before.Contains(pid)) continue;
					string cmd;
					// cmdline separates arguments with NUL bytes; these become spaces so the whole
					// line can be searched. A process that exits between listing and reading makes
					// the read throw and is skipped.
					try { cmd = File.ReadAllText(Path.Combine(d, "cmdline")).Replace('\0', ' '); }
					catch (Exception) { continue; }
					if (cmd.Contains(part) && !cmd.StartsWith("sh ")) return pid;   // not the shell that is about to exec it
				}
				System.Threading.Thread.Sleep(100);
			}
			return -1;
		}

		static int[] Pids()
		{
			// Entries that are not numbers become -1, which no real process id matches.
			return Directory.GetDirectories("/proc").Select(d => { int p; return int.TryParse(Path.GetFileName(d), out p) ? p : -1; }).ToArray();
		}

		static string CommandLine(int pid)
		{
			return File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' ');
		}

		[Fact]
		public void StartTrendEditorStartsTheTrendEditorWithTheTrendsFolder()
		{
			ScenEdit se = Editor.Start("SimJunior", "lang=ja");
			int pid = -1;
			try
			{
				// The path sits in the test folder, so the started process can be matched by that
				// full path.
				Params.TrendEditorPath = Path.Combine(Editor.Dir, "TrendEditor.exe");   // installed in ../TrendEdit/
				int[] before = Pids();
				Editor.Call(se, "menuItemStartTrendEdit_Click", null, EventArgs.Empty);
				pid = Started(Params.TrendEditorPath, before);
				Assert.True(pid > 0);
				string cmd = CommandLine(pid);
				Assert.Contains("trendsFolder=" + Params.UserBase + Params.TRENDS_DIR, cmd);
				// The trend editor gets the trends folder under UserBase, then the caller's
				// language and running mode, as key=value arguments.
				Assert.Contains("newDialog=1 lang=ja runningmode=SimJunior", cmd);
			}
			finally
			{
				if (pid > 0) System.Diagnostics.Process.GetProcessById(pid).Kill();
				Editor.Stop(se);
			}
		}

		[Fact]
		public void TrendActionEditButtonOpensTheChosenTrendInTheTrendEditor()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			TrendAction trend = new TrendAction();
			int pid = -1;
			try
			{
				Params.TrendEditorPath = Path.Combine(Editor.Dir, "TrendEditor.exe");   // installed in ../TrendEdit/
				trend.Show();
				// Choosing demo in the tree makes Edit pass it as fileToEdit, followed by the
				// caller's window handle.
				Editor.Call(trend, "OnSelectedFromTree", null, "demo", false);   // "demo" chosen in the trend tree
				int[] before = Pids();
				Editor.Call(trend, "OnEditClicked", null, EventArgs.Empty);
				pid = Started(Params.TrendEditorPath, before);
				Assert.True(pid > 0);
				string cmd = CommandLine(pid);
				Assert.Contains("trendsFolder=" + Params.UserBase + Params.TRENDS_DIR + " fileToEdit=demo callerFrameHandle=", cmd);
			}
			finally
			{
				if (pid > 0) System.Diagnostics.Process.GetProcessById(pid).Kill();
				trend.Dispose();
				Editor.Stop(se);
			}
		}

		[Fact]
		public void HelpStartsTheHelpPlayerWithTheScenarioEditorHelp()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			int pid = -1;
			try
			{
				// The player gets this relative path joined to the test folder, followed by the
				// ScenarioEditor argument.
				Params.HELP_PATH = "Help/eng/Scenario/ScenEditHelp.swf";   // each new editor puts the help folder in front once more
				int[] before = Pids();
				Editor.Call(se, "onHelp", null, EventArgs.Empty);
				pid = Started(Path.Combine(Editor.Dir, "SwfPlayer.exe"), before);
				Assert.True(pid > 0);
				Assert.Contains(Path.Combine(Editor.Dir, "Help/eng/Scenario/ScenEditHelp.swf") + " ScenarioEditor", CommandLine(pid));
			}
			finally
			{
				if (pid > 0) System.Diagnostics.Process.GetProcessById(pid).Kill();
				Editor.Stop(se);
			}
		}

		[Fact]
		public void AboutShowsTitleAndVersion()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			AboutScenEdit about = new AboutScenEdit();
			try
			{
				about.Show();
				Application.DoEvents();
				Assert.Equal("Zalrevel Scenario Editor", about.Controls.Find("titleLabel", true)[0].Text);
				Label version = (Label)about.Controls.Find("labelVersion", true)[0];
				// The version label shows the editor assembly's major and minor numbers only.
				Assert.Equal(typeof(ScenEdit).Assembly.GetName().Version.ToString(2), version.Text);
				// A height at least as large as the preferred height means the version text is not
				// clipped.
				Assert.True(version.Height >= version.PreferredSize.Height);
			}
			finally
			{
				about.Dispose();
				Editor.Stop(se);
			}
		}

		/// <summary>
		/// ForceEnglish=true overrides lang and gives en-US. Each lang code maps to one full
		/// culture name.
		/// </summary>
		[Theory]
		[InlineData("lang=ja", null, "ja-JP")]
		[InlineData("lang=zh", null, "zh-CN")]
		[InlineData("lang=ko", null, "ko-KR")]
		[InlineData("lang=ja", "ForceEnglish=true", "en-US")]
		public void LangAndForceEnglishChooseTheUiCulture(string lang, string force, string culture)
		{
			// The culture is saved first and restored in finally, since the editor changes it on
			// the test thread.
			System.Globalization.CultureInfo ui = System.Threading.Thread.CurrentThread.CurrentUICulture;
			ScenEdit se = force == null ? Editor.Start("ValdaVo", lang) : Editor.Start("ValdaVo", lang, force);
			try
			{
				Assert.Equal(culture, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
			}
			finally
			{
				Editor.Stop(se);
				System.Threading.Thread.CurrentThread.CurrentUICulture = ui;
			}
		}

		[Fact]
		public void AnOldRemoteIniIsConvertedToRemoteXmlOnOpen()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				string saved = Editor.Save(se, Path.Combine(dir, "oldremote.sce"));
				System.Collections.Hashtable table = new System.Collections.Hashtable();
				table["A2"] = "ABCOxygen";
				string ini = Path.Combine(dir, "remote.ini");
				// An old-form remote.ini is written from a table and added to a saved archive.
				// This stands for a scenario that holds only the ini form.
				ValdaVo.Remote_Control.serializedJavaHashTableReader.write(table, ini);
				using (ZipFile z = new ZipFile(saved))
				{
					// BeginUpdate and CommitUpdate rewrite the archive in place with the extra
					// entry.
					z.BeginUpdate();
					z.Add(ini, "remote.ini");
					z.CommitUpdate();
				}

				// Opening converts the ini: the loaded file name ends in remote.xml, and its table
				// holds the A2 mapping from the ini.
				Assert.True(se.createDiagramFromFile("oldremote.sce", dir));
				Assert.EndsWith("remote.xml", Params.loadedRemoteIniFile);
				System.Collections.Hashtable loaded = ValdaVo.Remote_Control.XMLRemoteControl.LoadRemoteControlFromXMLFile(Params.GetTempURL() + Params.loadedRemoteIniFile);
				Assert.Equal("ABCOxygen", loaded["A2"]);
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}
	}
}
