/*
 * Shows, hides and places the scenario editor's action and event tool buttons for whichever
 * simulator mode RuntimeModeController reports. Visible tools are placed on a fixed three-column
 * grid of cell points. Each mode block fills the grid cells in its own order, then sizes the
 * actions and events group boxes and panel5 to fit the rows used, chooses which conversion menu
 * entries appear, and in most blocks sets the torso motion tooltip text. The first four mode
 * checks form an if/else chain, while the SimJunior and AlsIA checks are separate ifs that run
 * after it. All the work changes existing controls of the form, and nothing is returned.
 */
using System;
using System.Drawing;
using MaxMinControl;
using System.Windows.Forms;

namespace ValdaVo {
	public partial class ScenEdit : Form
	{
		/// <summary>
		/// Each block sets Visible on the tools it handles and gives every shown tool a cell. A
		/// hidden tool gets no new Location and keeps its previous one. When none of the mode
		/// checks is true, nothing is changed and the controls keep their designer values.
		/// </summary>
		private void layoutTools()
		{             
			// The 21 points form a grid of three columns and seven rows with a 38 px pitch. For
			// the nth letter counted from zero (a = 0), x = 4 + 38 * (n % 3) and y = 4 + 38 * (n /
			// 3). For example, p is n = 15, which gives column 0 and row 5, so x = 4 and y = 4 +
			// 190 = 194.
			Point tools8x3a = new Point(4, 4);
			Point tools8x3b = new Point(42, 4);
			Point tools8x3c = new Point(80, 4);
			Point tools8x3d = new Point(4, 42);
			Point tools8x3e = new Point(42, 42);
			Point tools8x3f = new Point(80, 42);
			Point tools8x3g = new Point(4, 80);
			Point tools8x3h = new Point(42, 80);
			Point tools8x3i = new Point(80, 80);
			Point tools8x3j = new Point(4, 118);
			Point tools8x3k = new Point(42, 118);
			Point tools8x3l = new Point(80, 118);
			Point tools8x3m = new Point(4, 156);
			Point tools8x3n = new Point(42, 156);
			Point tools8x3o = new Point(80, 156);
			Point tools8x3p = new Point(4, 194);
			Point tools8x3q = new Point(42, 194);
			Point tools8x3r = new Point(80, 194);
			// Cells s, t and u make up the seventh row at y = 232, and only the SimMom block
			// places tools there; cell r is used only by SimBaby and SimMom.
			Point tools8x3s = new Point(4, 232);
			Point tools8x3t = new Point(42, 232);
			Point tools8x3u = new Point(80, 232);

			// In ValdaVo mode, sixteen actions fill cells a to p in reading order, which takes six
			// rows, with only the first cell of the last row used.
			if (RuntimeModeController.IsValdaVoMode())
			{
				// ECG through pulse strength take cells a to i, the first three rows; SimBaby,
				// SimMom, SimJunior and AlsIA put the first eight of these in the same cells.
				ecgActionTool.Visible = true;
				// Point is a value type, so each Location assignment stores its own copy of the
				// cell, and tools that share a cell do not affect each other.
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				shockActionTool.Visible = true;
				shockActionTool.Location = tools8x3d;
				pacingActionTool.Visible = true;
				pacingActionTool.Location = tools8x3e;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3f;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3g;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3h;
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3i;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3j;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3k;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3l;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3m;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3n;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3o;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3p;
				// Tools hidden in this mode only get Visible = false; their Location is left as it
				// was.
				torsoMotionActionTool.Visible = false;
				fontanelleActionTool.Visible = false;
				seizureActionTool.Visible = false;
				cardioTocoGraphActionTool.Visible = false;
				bleedingUtActionTool.Visible = false;
				boggyUtActionTool.Visible = false;
				urinePressActionTool.Visible = false;
				//16 ACTIONS

				pulseEventTool.Visible = true;
				// Event tools start again at cell a and reuse the same points, and Location is
				// measured from each control's own parent. Eleven events in cells a to k take four
				// rows, with two cells in the last one.
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				precordEventTool.Visible = true;
				precordEventTool.Location = tools8x3c;
				defibEventTool.Visible = true;
				defibEventTool.Location = tools8x3d;
				pacingEventTool.Visible = true;
				pacingEventTool.Location = tools8x3e;
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3f;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3g;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3h;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3i;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3j;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3k;
				// Head tilt and stomach distention are event tools shown by some other modes; here
				// both stay hidden and are not placed.
				headTiltChinLiftTool.Visible = false;
				stomachDistentionEventTool.Visible = false;
				//11 EVENTS

				actionsGroupBox.Height = 254;
				// The events box starts 44 px below the bottom of the 254 px actions box (298 -
				// 254); SimMom and SimJunior keep the same gap, while SimNewB uses 47.
				eventsGroupBox.Top = 298;
				eventsGroupBox.Height = 182;
				//This height needs to be high enough to accommodate all events.
				panel5.Height = 516;

				// In ValdaVo mode, the conversion menu shows the to/from, general and old
				// conversion entries and hides every target-specific one.
				convertValdaVoToALSmenuItem.Visible = false;
				convertToSimNewB.Visible = false;
				convertToFromMenuItem.Visible = true;
				convertMenuItem.Visible = true;
				convertOldMenuItem.Visible = true;
				convertAlsToSimMomMenuItem.Visible = false;
				convertAlsToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimMomMenuItem.Visible = false;

				//Set tooltips
				toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
			}
			else if (RuntimeModeController.IsSimBabyMode())
			{
				// SimBaby shows the same first nine actions in the same cells as ValdaVo, a to i,
				// before inserting its two extra tools.
				ecgActionTool.Visible = true;
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				shockActionTool.Visible = true;
				shockActionTool.Location = tools8x3d;
				pacingActionTool.Visible = true;
				pacingActionTool.Location = tools8x3e;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3f;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3g;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3h;
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3i;
				// SimBaby adds torso motion and fontanelle in cells j and k. Every action after
				// them moves two cells later, so comment ends up at r (y = 194), which is the same
				// last row as in ValdaVo.
				torsoMotionActionTool.Visible = true;
				torsoMotionActionTool.Location = tools8x3j;
				fontanelleActionTool.Visible = true;
				fontanelleActionTool.Location = tools8x3k;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3l;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3m;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3n;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3o;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3p;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3q;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3r;
				// The five tools hidden here are the ones ValdaVo also hides, apart from torso
				// motion and fontanelle, which this mode shows.
				seizureActionTool.Visible = false;
				cardioTocoGraphActionTool.Visible = false;
				bleedingUtActionTool.Visible = false;
				boggyUtActionTool.Visible = false;
				urinePressActionTool.Visible = false;

				// SimBaby has twelve events in cells a to l, still four rows. Head tilt takes cell
				// c, which ValdaVo gives to the precordial tool. Stomach distention is inserted at
				// f, so every later event moves one cell on compared with ValdaVo.
				pulseEventTool.Visible = true;
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				headTiltChinLiftTool.Visible = true;
				headTiltChinLiftTool.Location = tools8x3c;
				defibEventTool.Visible = true;
				defibEventTool.Location = tools8x3d;
				pacingEventTool.Visible = true;
				pacingEventTool.Location = tools8x3e;
				//Make it start where pacingEvent Tool ends
				stomachDistentionEventTool.Visible = true;
				stomachDistentionEventTool.Location = tools8x3f;
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3g;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3h;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3i;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3j;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3k;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3l;
				// The precordial event tool is hidden here because head tilt now holds its cell c.
				precordEventTool.Visible = false;

				// The box sizes match ValdaVo, since the extra actions and the extra event still
				// fit in six action rows and four event rows.
				actionsGroupBox.Height = 254;
				eventsGroupBox.Top = 298;
				eventsGroupBox.Height = 182;
				//This height needs to be high enough to accommodate all events.
				panel5.Height = 516;

				convertValdaVoToALSmenuItem.Visible = false;
				// SimBaby is the only mode that shows the convert-to-SimNewB entry; the to/from,
				// general and old entries stay visible as in ValdaVo.
				convertToSimNewB.Visible = true;
				convertToFromMenuItem.Visible = true;
				convertMenuItem.Visible = true;
				convertOldMenuItem.Visible = true;
				convertAlsToSimJuniorMenuItem.Visible = false;
				convertAlsToSimMomMenuItem.Visible = false;
				convertValdaVoToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimMomMenuItem.Visible = false;


				//Set tooltips
				toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));

			}
			else if (RuntimeModeController.IsSimNewBMode())
			{
				// SimNewB leaves out the shock and pacing actions, so vocal sound moves up into
				// cell d. With fontanelle also gone, the fifteen actions end at cell o, which is
				// five rows.
				ecgActionTool.Visible = true;
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3d;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3e;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3f;
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3g;
				// Torso motion is shown here, right after pulse strength, and fontanelle is not.
				torsoMotionActionTool.Visible = true;
				torsoMotionActionTool.Location = tools8x3h;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3i;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3j;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3k;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3l;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3m;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3n;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3o;
				// Shock and pacing are hidden only in this mode; every other block shows them in
				// cells d and e.
				shockActionTool.Visible = false;
				pacingActionTool.Visible = false;
				fontanelleActionTool.Visible = false;
				seizureActionTool.Visible = false;
				cardioTocoGraphActionTool.Visible = false;
				bleedingUtActionTool.Visible = false;
				boggyUtActionTool.Visible = false;
				urinePressActionTool.Visible = false;

				// Only eight events are shown, in cells a to h, which is three rows. Parameter
				// limits moves up to c because the precordial, defibrillation and pacing events
				// are all hidden.
				pulseEventTool.Visible = true;
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3c;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3d;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3e;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3f;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3g;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3h;
				defibEventTool.Visible = false;
				headTiltChinLiftTool.Visible = false;
				precordEventTool.Visible = false;
				pacingEventTool.Visible = false;
				stomachDistentionEventTool.Visible = false;

				// Both boxes shrink for the shorter grids. 218 is 36 px less than the 254 used for
				// six action rows, which matches one row fewer. The events box goes from 182 to
				// 142 for three event rows instead of four and starts at 265, 47 px below the
				// actions box.
				actionsGroupBox.Height = 218;
				eventsGroupBox.Top = 265;
				eventsGroupBox.Height = 142;
				//This height needs to be high enough to accommodate all events and set in code for this
				//Accommodating the Torso Motion Action Tool
				panel5.Height = 520 + torsoMotionActionTool.Height;

				// Every conversion entry assigned here is hidden; convertOldMenuItem is not
				// assigned in this block, so it keeps whatever visibility it had before the call.
				convertValdaVoToALSmenuItem.Visible = false;
				convertToSimNewB.Visible = false;
				convertToFromMenuItem.Visible = false;
				convertMenuItem.Visible = false;
				convertAlsToSimJuniorMenuItem.Visible = false;
				convertAlsToSimMomMenuItem.Visible = false;
				convertValdaVoToSimMomMenuItem.Visible = false;
				convertValdaVoToSimJuniorMenuItem.Visible = false;

				//Set tooltips
				toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionAction_SimNewB"));
			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				// SimMom fills all 21 cells, a to u, so the actions take the full seven rows. The
				// assignments are not in cell order: urine press, set further down, takes cell i
				// between breathing and vital signs.
				ecgActionTool.Visible = true;
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				shockActionTool.Visible = true;
				shockActionTool.Location = tools8x3d;
				pacingActionTool.Visible = true;
				pacingActionTool.Location = tools8x3e;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3f;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3g;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3h;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3j;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3k;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3l;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3m;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3n;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3o;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3p;
				// Torso motion and fontanelle are the only two actions hidden in this mode.
				torsoMotionActionTool.Visible = false;
				fontanelleActionTool.Visible = false;
				seizureActionTool.Visible = true;
				seizureActionTool.Location = tools8x3q;
				bleedingUtActionTool.Visible = true;
				bleedingUtActionTool.Location = tools8x3r;
				boggyUtActionTool.Visible = true;
				boggyUtActionTool.Location = tools8x3s;
				urinePressActionTool.Visible = true;
				urinePressActionTool.Location = tools8x3i;
				cardioTocoGraphActionTool.Visible = true;
				cardioTocoGraphActionTool.Location = tools8x3t;
				// Pulse strength, which ValdaVo, SimBaby, SimNewB and AlsIA place right after
				// breathing, goes here to u, the last cell of the seventh row.
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3u;

				// Eleven events fill cells a to k in four rows. With precordial hidden,
				// defibrillation and every event after it sit one cell earlier than in ValdaVo,
				// and head tilt is added at k.
				pulseEventTool.Visible = true;
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				precordEventTool.Visible = false;
				defibEventTool.Visible = true;
				defibEventTool.Location = tools8x3c;
				pacingEventTool.Visible = true;
				pacingEventTool.Location = tools8x3d;
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3e;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3f;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3g;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3h;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3i;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3j;
				headTiltChinLiftTool.Visible = true;
				headTiltChinLiftTool.Location = tools8x3k;
				stomachDistentionEventTool.Visible = false;

				// Compared with ValdaVo, the actions box gains 36 px and the events box moves down
				// by the same amount (334 - 290 = 44, the same gap as before).
				actionsGroupBox.Height = 290;
				eventsGroupBox.Top = 334;
				// The events box keeps the 182 px height that ValdaVo uses for four event rows.
				eventsGroupBox.Height = 182;
				//This height needs to be high enough to accommodate all events.
				panel5.Height = 516;

				convertValdaVoToALSmenuItem.Visible = false;
				convertToSimNewB.Visible = false;
				convertToFromMenuItem.Visible = false;
				// Only the ALS-to-SimMom and ValdaVo-to-SimMom conversion entries are offered in
				// this mode, in addition to the general Convert entry.
				convertMenuItem.Visible = true;
				// The old conversion entry is hidden here, unlike in ValdaVo and SimBaby.
				convertOldMenuItem.Visible = false;
				convertAlsToSimMomMenuItem.Visible = true;
				convertAlsToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimMomMenuItem.Visible = true;

				//Set tooltips
				toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
			}
			// This check is a separate if rather than part of the else-if chain above, so it is
			// evaluated whatever the earlier result was. If it and an earlier mode check both
			// returned true, the assignments below would replace the earlier ones.
			if (RuntimeModeController.IsSimJuniorMode())
			{
				// SimJunior uses the ValdaVo cells for a to h. It then shifts vital signs through
				// comment one cell earlier, to i through o, adds seizure at p and puts pulse
				// strength last at q, for seventeen actions in six rows.
				ecgActionTool.Visible = true;
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				shockActionTool.Visible = true;
				shockActionTool.Location = tools8x3d;
				pacingActionTool.Visible = true;
				pacingActionTool.Location = tools8x3e;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3f;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3g;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3h;
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3q;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3i;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3j;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3k;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3l;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3m;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3n;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3o;
				torsoMotionActionTool.Visible = false;
				fontanelleActionTool.Visible = false;
				// Seizure is the only extra action this mode shows; the other four tools that
				// SimMom adds stay hidden.
				seizureActionTool.Visible = true;
				seizureActionTool.Location = tools8x3p;
				bleedingUtActionTool.Visible = false;
				boggyUtActionTool.Visible = false;
				urinePressActionTool.Visible = false;
				cardioTocoGraphActionTool.Visible = false;

				// Ten events fill a to j in the same cells as SimMom, but head tilt is hidden, so
				// the last row holds only the comment tool at j.
				pulseEventTool.Visible = true;
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				precordEventTool.Visible = false;
				defibEventTool.Visible = true;
				defibEventTool.Location = tools8x3c;
				pacingEventTool.Visible = true;
				pacingEventTool.Location = tools8x3d;
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3e;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3f;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3g;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3h;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3i;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3j;
				headTiltChinLiftTool.Visible = false;
				stomachDistentionEventTool.Visible = false;

				// The box sizes are the same as in the SimMom block.
				actionsGroupBox.Height = 290;
				eventsGroupBox.Top = 334;
				eventsGroupBox.Height = 182;
				//This height needs to be high enough to accommodate all events.
				panel5.Height = 516;

				// This block sets no torso motion tooltip, so that tooltip keeps whatever text it
				// already had; the torso motion tool is hidden in this mode.
				convertValdaVoToALSmenuItem.Visible = false;
				convertToSimNewB.Visible = false;
				convertToFromMenuItem.Visible = false;
				convertMenuItem.Visible = true;
				convertOldMenuItem.Visible = false;
				convertAlsToSimJuniorMenuItem.Visible = true;
				convertAlsToSimMomMenuItem.Visible = false;
				// Only the ALS-to-SimJunior and ValdaVo-to-SimJunior conversion entries are
				// offered, in addition to Convert.
				convertValdaVoToSimJuniorMenuItem.Visible = true;
				convertValdaVoToSimMomMenuItem.Visible = false;
			}
			// This is another independent if that runs after the SimJunior check. It would
			// override that block and the chain above if more than one mode check were true.
			if (RuntimeModeController.IsAlsIAMode())
			{
				// The action layout matches the ValdaVo block cell for cell, a to p, with the same
				// seven tools hidden.
				ecgActionTool.Visible = true;
				ecgActionTool.Location = tools8x3a;
				bpActionTool.Visible = true;
				bpActionTool.Location = tools8x3b;
				auscultationActionTool.Visible = true;
				auscultationActionTool.Location = tools8x3c;
				shockActionTool.Visible = true;
				shockActionTool.Location = tools8x3d;
				pacingActionTool.Visible = true;
				pacingActionTool.Location = tools8x3e;
				vocalSoundActionTool.Visible = true;
				vocalSoundActionTool.Location = tools8x3f;
				airwayActionTool.Visible = true;
				airwayActionTool.Location = tools8x3g;
				breathingActionTool.Visible = true;
				breathingActionTool.Location = tools8x3h;
				pulseStrengthActionTool.Visible = true;
				pulseStrengthActionTool.Location = tools8x3i;
				vitalSignsActionTool.Visible = true;
				vitalSignsActionTool.Location = tools8x3j;
				trendActionTool.Visible = true;
				trendActionTool.Location = tools8x3k;
				trendMaxMinActionTool.Visible = true;
				trendMaxMinActionTool.Location = tools8x3l;
				genericHandlerActionTool.Visible = true;
				genericHandlerActionTool.Location = tools8x3m;
				mediaActionTool.Visible = true;
				mediaActionTool.Location = tools8x3n;
				timeoutActionTool.Visible = true;
				timeoutActionTool.Location = tools8x3o;
				commentActionTool.Visible = true;
				commentActionTool.Location = tools8x3p;
				torsoMotionActionTool.Visible = false;
				fontanelleActionTool.Visible = false;
				seizureActionTool.Visible = false;
				bleedingUtActionTool.Visible = false;
				boggyUtActionTool.Visible = false;
				urinePressActionTool.Visible = false;
				cardioTocoGraphActionTool.Visible = false;
				//16 ACTIONS

				pulseEventTool.Visible = true;
				// The precordial event tool is not assigned anywhere in this block, so its
				// visibility and Location stay as they were before the call.
				pulseEventTool.Location = tools8x3a;
				cprEventTool.Visible = true;
				cprEventTool.Location = tools8x3b;
				headTiltChinLiftTool.Visible = true;
				headTiltChinLiftTool.Location = tools8x3c;
				defibEventTool.Visible = true;
				defibEventTool.Location = tools8x3d;
				pacingEventTool.Visible = true;
				pacingEventTool.Location = tools8x3e;
				// Parameter limits starts at g, and the event comment tool fills cell f further
				// down. The events still cover a to k, which is four rows, like in ValdaVo.
				parameterLimitsEventTool.Visible = true;
				parameterLimitsEventTool.Location = tools8x3g;
				timeEventTool.Visible = true;
				timeEventTool.Location = tools8x3h;
				abcEventTool.Visible = true;
				abcEventTool.Location = tools8x3i;
				miscEventTool.Visible = true;
				miscEventTool.Location = tools8x3j;
				medicationEventTool.Visible = true;
				medicationEventTool.Location = tools8x3k;
				eventCommentTool.Visible = true;
				eventCommentTool.Location = tools8x3f;
				stomachDistentionEventTool.Visible = false;
				//11 EVENTS

				actionsGroupBox.Height = 254;
				// Box sizes are the same as in ValdaVo and SimBaby, for six action rows and four
				// event rows.
				eventsGroupBox.Top = 298;
				eventsGroupBox.Height = 182;
				//This height needs to be high enough to accommodate all events.
				panel5.Height = 516;

				// ALS is the only mode that shows the ValdaVo-to-ALS conversion entry.
				convertValdaVoToALSmenuItem.Visible = true;
				convertToSimNewB.Visible = false;
				convertAlsToSimJuniorMenuItem.Visible = false;
				convertAlsToSimMomMenuItem.Visible = false;
				convertToFromMenuItem.Visible = false;
				convertMenuItem.Visible = true;
				convertOldMenuItem.Visible = false;
				convertValdaVoToSimJuniorMenuItem.Visible = false;
				convertValdaVoToSimMomMenuItem.Visible = false;

				//Set tooltips
				toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
			}




		}
	}
}
