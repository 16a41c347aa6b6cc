using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// Every action and event dialog of the toolbox, in a mode that shows it: the settings a user made
	// (the attribute strings are those the editor saved) unpack into the dialog and come back as the same
	// attributes, the TCL the frame's procedure runs and the text the frame shows.
	public class DialogTests
	{
		// SimMom starts only with the native fetal simulator beside the running program (here the
		// test runner): the editor starts in ValdaVo and is switched to SimMom as a mode change does.
		static ScenEdit Start(string mode)
		{
			if (mode != "SimMom")
				return Editor.Start(mode);
			ScenEdit ed = Editor.Start("ValdaVo");
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMMOM);
			return ed;
		}

		static ScenarioElement Open(string cls)
		{
			// the X-ray tool makes its own dialog; a loaded XRayAction becomes a MediaAction
			return cls == "XRayAction" ? new XRayAction() : ScenEdit.getScenarioElement(cls);
		}

		[Theory]
		// actions
		[InlineData("AlsIA", "SetECG", "wanderingPacemaker;None;0;185;0;M;-;0;0;-;", null, " ", "185 Beats Per Minute, Muscular")]
		[InlineData("AlsIA", "BPAction", "140;80;5;G;-;", null, "SendBloodPressureControl $RUNNING 140 80; SendSetSoundVolume 20 5; ; SendAuscultationGapControl $ON", "140/80")]
		[InlineData("AlsIA", "SoundAction", "0;0;2;0;-;8;-;-;", null, ";SendSoundSelect 23 1;SendSetSoundVolume 21 8", "Sound volume: 8")]
		[InlineData("AlsIA", "DefibEnabled", "0", null, "SendDefibEnable $OFF", "Defibrillation disabled")]
		[InlineData("AlsIA", "SetPaceCaptureLevel", "+90", null, "SendSetPaceLevel 90", "90")]
		[InlineData("AlsIA", "VocalSoundsAction", "dialogtest;3;5", null, "SendSoundAction {\"dialogtest\"} 3 5", "'dialogtest'")]
		// ALS IA shows the ValdaVo airway dialog: complete right bronchus obstruction, nothing else
		[InlineData("AlsIA", "AirwayAction", "-1;-1;-1;-1;-1;0;-1;-1;-1;-1;0;0;10;50;100;50", null, "; SendAirwayControl 5 $MAX", "Complete")]
		[InlineData("AlsIA", "BreathingAction", "20;-;On;", null, "SendSetBreathRate 20; ChestRise $ON", "20")]
		[InlineData("AlsIA", "BreathingAction", "-;-;On;", null, "ChestRise $ON", "No change")]
		[InlineData("AlsIA", "PulseStrengthAction", "-;strong;-;-;strong;strong;strong", null, "", "Carotid pulse: Strong")]
		[InlineData("AlsIA", "VitalSignsAction", "88;-;3833;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;", null, "SendGuiTrendParameter $SPO2 88 $OFF $OFF; SendGuiTrendParameter $TEMP 38.333 $OFF $OFF", "SpO2 = 88")]
		[InlineData("AlsIA", "TrendAction", "Sepsis;1;2;0;15;0;1", null, "SendTrendAction {\"Sepsis\"} 1 120 900", "Sepsis")]
		[InlineData("AlsIA", "TrendMaxMinAction", "-;-;-;-;-;-;-;-;140;50;", null, " ", "140/50")]
		[InlineData("AlsIA", "GenericHandlerAction", "2;AirwayCheck.hna;0;DrugDoses.hna;1;", null, "SendGenericHandlerAction {\"AirwayCheck.hna\"} 0; SendGenericHandlerAction {\"DrugDoses.hna\"} 1", "DrugDoses")]
		[InlineData("AlsIA", "MediaAction", "chestxray.jpg;0;Chest film;-1;/x/chestxray.jpg*", "chestxray.jpg;0;Chest film;-1;*", "set im_just_a_dummy_expression_i_do_nothing 0", "chestxray.jpg")]
		[InlineData("AlsIA", "TimeoutAction", "+135", null, "set PatientTime [ expr $PatientTime + 135 ] ", "Add to patient time: 02 min 15 sec")]
		[InlineData("AlsIA", "DebriefCommentAction", "-0;Give oxygen first", null, "SendDebriefCommentAction {\\x47\\x69\\x76\\x65\\x20\\x6F\\x78\\x79\\x67\\x65\\x6E\\x20\\x66\\x69\\x72\\x73\\x74} {0}", "Give oxygen first")]
		[InlineData("ValdaVo", "XRayAction", "lung.jpg;heart.jpg;", "lung.jpg;heart.jpg;", "set im_just_a_dummy_expression_i_do_nothing 0", "lung.jpg§  heart.jpg")]
		[InlineData("SimNewB", "FontanelleAction", "1", null, "SendAirwayControl 20 $ON", "Fontanelle: Bulging")]
		[InlineData("SimNewB", "TorsoMotionAction", "2", null, "SendAirwayControl 15 $SPONTANEOUSMOTION; SendAirwayControl 16 $SPONTANEOUSMOTION", "Motion")]
		[InlineData("SimMom", "SeizureGenericAction", "1;10", null, "sendSeizure_state $ON\tSeizure_intensity 10", "10%")]
		[InlineData("SimMom", "Ident", "1;3", null, "sendUterus_state $FILL\tUterinelink_pressure 3", "Boggy uterus: Fill, 0.2 mmHg")]
		[InlineData("SimMom", "UterusBleedAction", "1;2", null, "sendUterusBleed_state $ON\tUterusBleed_rate 2", "Uterine bleeding: Active, 2 ml/min")]
		[InlineData("SimMom", "Urine", "1;2", null, "sendNurse_urine_pressure $ON\tsendNurse_urine_setpoint 2", "0.133")]
		[InlineData("SimMom", "CardioTocoGraphAction", "Version=1;Type=2;Baseline=150", "Version=1;Type=2;Baseline=150 >  >  > ", "set im_just_a_dummy_expression_i_do_nothing 0", "EFM state")]
		// events
		[InlineData("AlsIA", "PulseCheckEvent", "", null, "$SigNo == $S_PULSE_CHECK", "Pulse checked")]
		[InlineData("AlsIA", "CPREvent", "CA90", null, "${CompProgress.Time} > 90", "90")]
		[InlineData("AlsIA", "DefibEvent", "3", null, "[ __IncDefibCtr $SigNo ] >= 3", "3")]
		[InlineData("AlsIA", "ABCActionEvent", "ABC/Intubation", null, "($SigNo == $S_GUI_ACTION) && (${GuiAction.Action}==\"\\x49\\x6E\\x74\\x75\\x62\\x61\\x74\\x69\\x6F\\x6E\")", "Intubation")]
		[InlineData("AlsIA", "MedicationEvent", "Medication/Atropine", null, "($SigNo==$S_MEDICAL_DOSE) && (${MedicalDose.MedicineName}== \"\\x41\\x74\\x72\\x6F\\x70\\x69\\x6E\\x65\")", "Atropine")]
		[InlineData("AlsIA", "ParameterLimitsEvent", "HR;>;130", null, "\"0\" == \"1\"", "> 130")]
		[InlineData("AlsIA", "ParameterLimitsEvent", "TEMP;>;38", null, "\"0\" == \"1\"", "> 100")]
		[InlineData("AlsIA", "PacingEvent", "A120", null, "${PacingProgress.Time} > 120", "120")]
		[InlineData("AlsIA", "PacingEvent", "B", null, "($SigNo == $S_PACING_MODE) && (${PacingMode.Mode} == $START)", "Pacing started")]
		[InlineData("AlsIA", "MiscActionEvent", "Miscellaneous/IV access", null, "($SigNo == $S_GUI_ACTION) && (${GuiAction.Action}==\"\\x49\\x56\\x20\\x61\\x63\\x63\\x65\\x73\\x73\")", "IV access")]
		[InlineData("AlsIA", "TimeEvent", "P150", null, "$PatientTime <=150", "2:30")]
		[InlineData("AlsIA", "HeadTilt_ChinLift_Event", "h", null, "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && (${JawThrustPos.JawThrustPos} == $OFF) && (${HeadTiltPos.HeadTiltPos} == $T_Up)", "No Head tilt/chin lift")]
		[InlineData("SimMom", "HeadTilt_ChinLift_Event_Seperate", "HAJ", null, "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && ( (${JawThrustPos.JawThrustPos} == $ON) ) && ( (${HeadTiltPos.HeadTiltPos} == $T_Down) )", "Jaw thrust")]
		[InlineData("ValdaVo", "PrecordialThumpEvent", "", null, "$SigNo == $S_PRECORDIAL_THUMP", "Precordial thump given")]
		[InlineData("SimBaby", "StomachDistentionEvent", "distended", null, "($SigNo == $S_STOMACH_DISTENSION) && (${StomachDistension.StomachDistension} == $ON)", "Stomach")]
		[InlineData("SimBaby", "StomachDistentionEvent", "released", null, "($SigNo == $S_STOMACH_DISTENSION) && (${StomachDistension.StomachDistension} == $OFF)", "Stomach")]
		public void SettingsComeBackAsAttributesCodeAndText(string mode, string cls, string attributes, string saved, string code, string text)
		{
			ScenEdit ed = Start(mode);
			try
			{
				// the vocal sound list shows the mode's sounds; the scenario's own copy lies in current_edit
				File.WriteAllText(Params.SOUNDS_DIR + "dialogtest.wav", "");
				File.WriteAllText(Params.SOUNDS_DIR_TEMP + "dialogtest.wav", "");
				using (ScenarioElement se = Open(cls))
				{
					se.UnPackAttributes(attributes);
					Assert.StartsWith(saved ?? attributes, se.getAttributes());
					Assert.Equal(code, se.getAssociatedCode());
					Assert.Contains(text, se.getIdentification());
					Assert.Equal(cls.EndsWith("Event") || cls.EndsWith("Seperate"), se.isEventType());
				}
			}
			finally
			{
				File.Delete(Params.SOUNDS_DIR + "dialogtest.wav");
				File.Delete(Params.SOUNDS_DIR_TEMP + "dialogtest.wav");
				Editor.Stop(ed);
			}
		}

		// The dialog as the toolbox opens it (modal, over the editor): the user's settings are made
		// while it shows, then OK.
		static void ShowAndOk(ScenEdit ed, ScenarioElement se, Action settings)
		{
			Editor.Answer<ScenarioElement>(d =>
			{
				settings();
				((Button)Editor.Field(se, "OKButton")).PerformClick();
			}, d => d == se);
			se.showThis(ed);
			Assert.Equal(DialogResult.OK, se.DialogResult);
		}

		// Each dialog of the toolbox, opened as its tool opens it on frame 0, lies wholly on the screen; the middle of
		// every control a user sets lies inside the dialog and each box around it and on no other such control, and
		// every list is high enough for its items' text.
		[Theory]
		[InlineData("ValdaVo", "")]
		[InlineData("SimBaby", "")]
		[InlineData("SimMom", "seizureActionTool boggyUtActionTool bleedingUtActionTool urinePressActionTool")]
		public void ToolDialogsShowEveryControlOnTheScreen(string mode, string modeTools)
		{
			ScenEdit ed = Start(mode);
			List<string> faults = new List<string>();
			try
			{
				FrameIconComponent frame = Editor.Frame0(ed);
				IEnumerable<string> tools = typeof(ScenEdit).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
					.Where(f => (f.Name.EndsWith("ActionTool") || f.Name.EndsWith("EventTool") || f.Name == "headTiltChinLiftTool")
						&& f.Name != "cardioTocoGraphActionTool" && ((Control)f.GetValue(ed)).Visible)
					.Select(f => f.Name).Concat(modeTools.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				foreach (string tool in tools)
				{
					Editor.Answer<ScenarioElement>(d =>
					{
						if (!Screen.PrimaryScreen.Bounds.Contains(d.Bounds))
							faults.Add(tool + " at " + d.Bounds);
						Reachable(d, tool, faults);
						d.Close();
					});
					ed.selectTheObject(Editor.Field(ed, tool));
					frame.selectedItem = frame.outputEvents[0];          // an event is set on the frame's first output
					if (tool.EndsWith("ActionTool"))
						Editor.Call(ed, "OnActionsClicked", frame, EventArgs.Empty);
					else
						Editor.Call(ed, "OnEventsClicked", frame, EventArgs.Empty, "");
				}
			}
			finally
			{
				Editor.Stop(ed);
				// the dialogs left behind are finalized now, not on Mono's finalizer thread while a later test prints
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
			Assert.True(faults.Count == 0, string.Join("; ", faults));
		}

		static bool UserSets(Control c)
		{
			return c.Visible && (c is ButtonBase || c is ListControl || c is UpDownBase || c is TextBoxBase || c is TrackBar
				|| c is TreeView || c is UserControl || c is GraphicControls.GraphicButtonBase);
		}

		static void Reachable(Control parent, string tool, List<string> faults)
		{
			foreach (Control c in parent.Controls.Cast<Control>().Where(c => c.Visible))
			{
				if (c is UserControl || !UserSets(c))
					Reachable(c, tool, faults);
				if (!UserSets(c))
					continue;
				// a control that the boxes around it hide wholly (a folded part of the dialog) isn't shown
				Rectangle seen = c.RectangleToScreen(c.ClientRectangle);
				for (Control box = parent; box != null; box = box.Parent)
					seen.Intersect(box.RectangleToScreen(box.ClientRectangle));
				if (seen.IsEmpty)
					continue;
				Point middle = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
				if (!seen.Contains(middle))
					faults.Add(tool + ": " + c.Name + " cut off");
				foreach (Control other in parent.Controls.Cast<Control>().Where(o => o != c && UserSets(o)))
					if (other.RectangleToScreen(other.ClientRectangle).Contains(middle))
						faults.Add(tool + ": " + c.Name + " under " + other.Name);
				if (c is ComboBox && ((ComboBox)c).ItemHeight < TextRenderer.MeasureText("Xy", c.Font).Height)
					faults.Add(tool + ": " + c.Name + " items " + ((ComboBox)c).ItemHeight + " high");
			}
		}

		// The sound picked in the tree is the one the frame's TCL plays, also once the dialog has closed.
		[Fact]
		public void PickedVocalSoundIsPlayed()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			try
			{
				File.WriteAllText(Params.SOUNDS_DIR + "dialogtest.wav", "");
				using (ScenarioElement se = ScenEdit.getScenarioElement("VocalSoundsAction"))
				{
					ShowAndOk(ed, se, delegate
					{
						TreeView tree = (TreeView)Editor.Field(se, "theTree");
						tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "dialogtest");
						((NumericUpDown)Editor.Field(se, "repeatsUpDown")).Value = 3;
						((NumericUpDown)Editor.Field(se, "intervalUpDown")).Value = 7;
					});
					Assert.Equal("dialogtest;3;7", se.getAttributes());
					Assert.Equal("SendSoundAction {\"dialogtest\"} 3 7", se.getAssociatedCode());
				}
			}
			finally
			{
				File.Delete(Params.SOUNDS_DIR + "dialogtest.wav");
				File.Delete(Params.SOUNDS_DIR_TEMP + "dialogtest.wav");
				Editor.Stop(ed);
			}
		}

		// A loop ticked before the user switched to "stop" is saved as the stop action the TCL plays.
		[Fact]
		public void StopAfterLoopIsSavedAsStop()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			try
			{
				File.WriteAllText(Params.SOUNDS_DIR + "dialogtest.wav", "");
				using (ScenarioElement se = ScenEdit.getScenarioElement("VocalSoundsAction"))
				{
					ShowAndOk(ed, se, delegate
					{
						TreeView tree = (TreeView)Editor.Field(se, "theTree");
						tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "dialogtest");
						((CheckBox)Editor.Field(se, "loopCheckBox")).Checked = true;
						((RadioButton)Editor.Field(se, "stopSoundButton")).Checked = true;
					});
					Assert.Contains(";999;", se.getAttributes());
					Assert.Contains("} 999 ", se.getAssociatedCode());
				}
			}
			finally
			{
				File.Delete(Params.SOUNDS_DIR + "dialogtest.wav");
				File.Delete(Params.SOUNDS_DIR_TEMP + "dialogtest.wav");
				Editor.Stop(ed);
			}
		}

		// With ICP shown in another unit than the stored one, the TCL sends the stored value.
		[Fact]
		public void IcpInAnotherUnitIsSentAsStored()
		{
			ScenEdit ed = Editor.Start("ValdaVo");
			double factor = Params.ICPConversionFactor;
			try
			{
				Params.ICPConversionFactor = 1.36;
				using (ScenarioElement se = ScenEdit.getScenarioElement("VitalSignsAction"))
				{
					se.UnPackAttributes(string.Concat(Enumerable.Repeat("-;", 23)) + "34");
					Assert.EndsWith(";34", se.getAttributes());
					Assert.EndsWith("$ICP 34", se.getAssociatedCode());
				}
			}
			finally
			{
				Params.ICPConversionFactor = factor;
				Editor.Stop(ed);
			}
		}

		// A start time typed into its field (not set with the arrows) is the one the trend starts at.
		[Fact]
		public void TypedTrendStartTimeIsKept()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			string trend = Params.UserBase + Params.TRENDS_DIR + "dialogtest.tnd";
			try
			{
				File.WriteAllText(trend, "");
				using (ScenarioElement se = ScenEdit.getScenarioElement("TrendAction"))
				{
					ShowAndOk(ed, se, delegate
					{
						TreeView tree = (TreeView)Editor.Field(se, "theTree");
						tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "dialogtest");
						NumericUpDown start = (NumericUpDown)Editor.Field(se, "startTimeUpDown");
						start.Select();
						start.Text = "5";
						((Control)Editor.Field(se, "OKButton")).Select();
					});
					Assert.Equal("dialogtest;1;5;0;10;0;0", se.getAttributes());
					Assert.Equal("SendTrendAction {\"dialogtest\"} 1 300 0", se.getAssociatedCode());
				}
			}
			finally
			{
				File.Delete(trend);
				Editor.Stop(ed);
			}
		}

		// The shared rules: attribute fields split at ';' with empty fields skipped, so an action
		// without a trend name reads its first number as the name.
		[Fact]
		public void AttributeFieldsSkipEmptyOnes()
		{
			SupportClass.Tokenizer t = new SupportClass.Tokenizer(";1;;2;", ";");
			Assert.Equal(2, t.Count);
			Assert.Equal("1", t.NextToken());
			Assert.Equal("2", t.NextToken());
			Assert.False(t.HasMoreTokens());
		}

		// Cancel gives back the settings the dialog was opened with.
		[Fact]
		public void CancelRestoresTheOpeningSettings()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			try
			{
				using (ScenarioElement se = ScenEdit.getScenarioElement("GenericHandlerAction"))
				{
					se.UnPackAttributes("1;AirwayCheck.hna;1;");
					se.setAttributes();
					se.UnPackAttributes("1;AirwayCheck.hna;0;");
					Editor.Call(se, "onCancel");
					Assert.Equal("SendGenericHandlerAction {\"AirwayCheck.hna\"} 1", se.getAssociatedCode());
				}
			}
			finally
			{
				Editor.Stop(ed);
			}
		}

		// In the ECG dialog, ventricular standstill can be chosen after VF, whose amplitude
		// range starts above the standstill's fixed severity.
		[Fact]
		public void EcgRhythmChangesFromVfToVentricularStandstill()
		{
			ScenEdit ed = Editor.Start("ValdaVo");
			try
			{
				using (ScenarioElement se = ScenEdit.getScenarioElement("SetECG"))
				{
					se.UnPackAttributes("vf;None;-;0;150;-;-;0;0;-;");
					ListBox rhythms = (ListBox)Editor.Field(se, "RhythmChoice");
					rhythms.SelectedIndex = ((EcgUtilFuncs)Editor.Field(se, "EcgUtil")).findEcgIndex("ventricularStandstill");
					Assert.StartsWith("ventricularStandstill;", se.getAttributes());
				}
			}
			finally
			{
				Editor.Stop(ed);
			}
		}

		// A 2.x ECG of sinus rhythm with QRS type E (LBBB without LAD) opens as sinus LBBB.
		[Fact]
		public void OldSinusQrsTypeEOpensAsLbbb()
		{
			ScenEdit ed = Editor.Start("ValdaVo");
			try
			{
				RuntimeModeController.SetScenarioVersion(2, 0);
				using (ScenarioElement se = ScenEdit.getScenarioElement("SetECG"))
				{
					se.UnPackAttributes("-;-;-; ;Sinus;E; ;80;0;0;0");
					Assert.StartsWith("sinusLBBB;", se.getAttributes());
				}
			}
			finally
			{
				Editor.Stop(ed);
			}
		}

		// Cancel in the ECG dialog after ticking an artifact box gives back the ECG without artifact.
		[Fact]
		public void EcgCancelClearsATickedArtifact()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			try
			{
				using (ScenarioElement se = ScenEdit.getScenarioElement("SetECG"))
				{
					se.UnPackAttributes("wanderingPacemaker;None;0;185;0;-;-;0;0;-;");
					se.setAttributes();
					((CheckBox)Editor.Field(se, "MuscularCheckBox")).Checked = true;
					Editor.Call(se, "onCancel");
					Assert.Equal("wanderingPacemaker;None;0;185;0;-;-;0;0;-;", se.getAttributes());
				}
			}
			finally
			{
				Editor.Stop(ed);
			}
		}

		// A value the dialog checks is refused with a message and the dialog stays open.
		[Fact]
		public void OverlongCommentIsRefused()
		{
			ScenEdit ed = Editor.Start("AlsIA");
			try
			{
				using (ScenarioElement se = ScenEdit.getScenarioElement("DebriefCommentAction"))
				{
					se.UnPackAttributes("-0;" + new string('x', 2501));
					string message = null;
					Editor.Answer<Form>(box =>
					{
						message = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
						box.Close();
					}, f => f.GetType().Name == "MessageBoxForm");
					se.onExit();
					Assert.NotNull(message);
					Assert.NotEqual(DialogResult.OK, se.DialogResult);
				}
			}
			finally
			{
				Editor.Stop(ed);
			}
		}

		// Saved diagrams name the dialog class; old names open today's dialogs, a package prefix is
		// dropped, and an unknown name opens nothing.
		[Theory]
		[InlineData("CommentAction", "DebriefCommentAction")]
		[InlineData("XRayAction", "MediaAction")]
		[InlineData("MuscleToneAction", "TorsoMotionAction")]
		[InlineData("a.b.DefibEnabled", "DefibEnabled")]
		[InlineData("NoSuchAction", null)]
		public void SavedClassNamesOpenTheirDialog(string saved, string dialog)
		{
			ScenEdit ed = Editor.Start("ValdaVo");
			try
			{
				ScenarioElement se = ScenEdit.getScenarioElement(saved);
				Assert.Equal(dialog, se == null ? null : se.Name);
				if (se != null) se.Dispose();
			}
			finally
			{
				Editor.Stop(ed);
			}
		}
	}
}
