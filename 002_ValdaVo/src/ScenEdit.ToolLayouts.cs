/*
 * Lays out the scenario editor's action and event tool buttons for whichever mode
 * RuntimeModeController reports. layoutTools first builds a fixed grid of slot points. A mode
 * block then decides which tools are shown, which slot each one takes, the group box and panel
 * sizes, which convert menu items appear and the torso motion tooltip text. The first three mode
 * checks form one if/else chain, but the IsAlsIAMode, IsSimMomMode and IsSimJuniorMode checks are
 * separate ifs that run afterwards. So any of them can override an earlier block whose check also
 * returned true. The method only reads and writes form members, so those controls must exist
 * before it runs.
 */
using System.Windows.Forms;
using System.Drawing;
using ValdaVo;
using ICSharpCode.SharpZipLib.Zip;
using HSpot;
using CtgMonitor;
using simbox_scenarioplayer;


namespace ValdaVo
{
    public partial class ScenEdit : System.Windows.Forms.Form
    {

        /// <summary>
        /// Each mode block assigns Visible to the same 22 action tools and 12 event tools, and
        /// gives every tool it shows a Location. A tool added to the form therefore needs an
        /// assignment in every block, or it keeps the state left by the designer or an earlier
        /// call. If no mode query returns true, nothing on the form is changed.
        /// </summary>
        private void layoutTools()
        {
            // The slots form a grid three columns wide with a 38 px pitch on both axes: x is 4, 42
            // or 80 and y = 4 + 38 × row. So pN sits in column (N − 1) mod 3 and row (N − 1) / 3.
            // For example, p14 is column 1, row 4, giving (42, 156). Tools are placed left to
            // right, then top to bottom, in slot order.
            Point p1 = new Point(4, 4);
            Point p2 = new Point(42, 4);
            Point p3 = new Point(80, 4);

            Point p4 = new Point(4, 42);
            Point p5 = new Point(42, 42);
            Point p6 = new Point(80, 42);

            Point p7 = new Point(4, 80);
            Point p8 = new Point(42, 80);
            Point p9 = new Point(80, 80);

            Point p10 = new Point(4, 118);
            Point p11 = new Point(42, 118);
            Point p12 = new Point(80, 118);

            Point p13 = new Point(4, 156);
            Point p14 = new Point(42, 156);
            Point p15 = new Point(80, 156);

            // The sixth and seventh rows are reached only by the action layouts of IsSimBabyMode
            // (up to p17), IsSimJuniorMode (p16) and IsSimMomMode (up to p20).
            Point p16 = new Point(4, 194);
            Point p17 = new Point(42, 194);
            Point p18 = new Point(80, 194);

            Point p19 = new Point(4, 232);
            Point p20 = new Point(42, 232);
            Point p21 = new Point(80, 232);

            // Fifteen action tools fill p1 to p15, five full rows, and ten event tools fill p1 to
            // p10. The other seven action tools and two event tools are hidden.
            if (RuntimeModeController.IsValdaVoMode())
            {
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                shockActionTool.Visible = true;
                shockActionTool.Location = p4;

                pacingActionTool.Visible = true;
                pacingActionTool.Location = p5;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p6;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p7;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p8;

                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p9;

                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p10;

                trendActionTool.Visible = true;
                trendActionTool.Location = p11;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p12;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p13;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p14;

                commentActionTool.Visible = true;
                commentActionTool.Location = p15;

                // Hidden tools are given no Location and keep whatever position they already had.
                // Any block that shows one of them sets its slot itself.
                torsoMotionActionTool.Visible = false;
                fontanelleActionTool.Visible = false;
                seizureActionTool.Visible = false;
                boggyUtActionTool.Visible = false;
                bleedingUtActionTool.Visible = false;
                urinePressActionTool.Visible = false;
                cardioTocoGraphActionTool.Visible = false;


                // Event tools start again at p1. Location is relative to a control's parent, so
                // reusing the action slots causes overlap only if both sets share one parent.
                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                precordEventTool.Visible = true;
                precordEventTool.Location = p3;

                defibEventTool.Visible = true;
                defibEventTool.Location = p4;

                pacingEventTool.Visible = true;
                pacingEventTool.Location = p5;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p6;

                timeEventTool.Visible = true;
                timeEventTool.Location = p7;

                abcEventTool.Visible = true;
                abcEventTool.Location = p8;

                miscEventTool.Visible = true;
                miscEventTool.Location = p9;

                medicationEventTool.Visible = true;
                medicationEventTool.Location = p10;

                headTiltChinLiftTool.Visible = false;
                stomachDistentionEventTool.Visible = false;

                // The three branches of this if/else chain set four convert menu items each and
                // never touch convertOldMenuItem, which keeps its designer or earlier state.
                convertValdaVoToALSmenuItem.Visible = false;
                convertMenuItem.Visible = true;
                convertToFromMenuItem.Visible = true;
                convertToSimNewBMenuItem.Visible = false;

                // The tooltip is assigned even while the tool is hidden. Every block sets it, and
                // only the IsSimNewBMode branch passes a different resource key to
                // Params.resTranslate.
                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));

                // The IsSimBabyMode branch repeats these four sizes exactly. IsSimNewBMode and
                // IsSimMomMode use their own values, while the IsAlsIAMode and IsSimJuniorMode
                // blocks set none and leave the sizes in effect before them.
                actionsGroupBox.Height = 254;
                eventsGroupBox.Top = 298;
                eventsGroupBox.Height = 182;
                panel5.Height = 516;
            }
            else if (RuntimeModeController.IsSimBabyMode())
            {
                // The first nine action tools, ECG through pulse strength, take the same slots p1
                // to p9 as in IsValdaVoMode.
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                shockActionTool.Visible = true;
                shockActionTool.Location = p4;

                pacingActionTool.Visible = true;
                pacingActionTool.Location = p5;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p6;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p7;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p8;

                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p9;

                // Torso motion and fontanelle push the later actions down two slots compared with
                // ValdaVo. They now reach p17, which is row 6 at y = 194, but they still fit in the
                // 254 px box.
                torsoMotionActionTool.Visible = true;
                torsoMotionActionTool.Location = p10;

                fontanelleActionTool.Visible = true;
                fontanelleActionTool.Location = p11;

                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p12;

                trendActionTool.Visible = true;
                trendActionTool.Location = p13;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p14;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p15;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p16;

                commentActionTool.Visible = true;
                commentActionTool.Location = p17;

                // With torso motion and fontanelle shown, seventeen action tools are visible and
                // end at p17. These five are the only action tools hidden in this branch.
                seizureActionTool.Visible = false;
                boggyUtActionTool.Visible = false;
                bleedingUtActionTool.Visible = false;
                urinePressActionTool.Visible = false;
                cardioTocoGraphActionTool.Visible = false;

                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                // Head tilt takes slot p3, the slot ValdaVo gives to the precordial event. Stomach
                // distention at p6 shifts the remaining events one slot later.
                headTiltChinLiftTool.Visible = true;
                headTiltChinLiftTool.Location = p3;

                defibEventTool.Visible = true;
                defibEventTool.Location = p4;

                pacingEventTool.Visible = true;
                pacingEventTool.Location = p5;

                stomachDistentionEventTool.Visible = true;
                stomachDistentionEventTool.Location = p6;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p7;

                timeEventTool.Visible = true;
                timeEventTool.Location = p8;

                abcEventTool.Visible = true;
                abcEventTool.Location = p9;

                miscEventTool.Visible = true;
                miscEventTool.Location = p10;

                medicationEventTool.Visible = true;
                medicationEventTool.Location = p11;

                // With precordEventTool hidden, the eleven visible event tools fill p1 to p11
                // without a gap.
                precordEventTool.Visible = false;

                // Unlike IsValdaVoMode, convertToSimNewBMenuItem is shown here, so all three of
                // these convert items are available in this mode.
                convertMenuItem.Visible = true;
                convertToFromMenuItem.Visible = true;
                convertToSimNewBMenuItem.Visible = true;

                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
                convertValdaVoToALSmenuItem.Visible = false;

                actionsGroupBox.Height = 254;
                eventsGroupBox.Top = 298;
                eventsGroupBox.Height = 182;
                panel5.Height = 516;
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                // Shock and pacing are left out of the action grid here, so the tools after
                // auscultation move up two slots compared with IsValdaVoMode. For example, vocal
                // sound goes from p6 to p4, and torso motion sits at p8 between pulse strength and
                // vital signs, giving fourteen tools in p1 to p14.
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p4;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p5;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p6;

                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p7;

                torsoMotionActionTool.Visible = true;
                torsoMotionActionTool.Location = p8;

                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p9;

                trendActionTool.Visible = true;
                trendActionTool.Location = p10;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p11;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p12;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p13;

                commentActionTool.Visible = true;
                commentActionTool.Location = p14;


                // Besides the mode-specific tools, the shock and pacing actions are hidden. The
                // defib and pacing event tools are hidden below too, so this mode shows no shock
                // or pacing tool at all.
                shockActionTool.Visible = false;
                pacingActionTool.Visible = false;
                fontanelleActionTool.Visible = false;
                seizureActionTool.Visible = false;
                boggyUtActionTool.Visible = false;
                bleedingUtActionTool.Visible = false;
                urinePressActionTool.Visible = false;
                cardioTocoGraphActionTool.Visible = false;

                // Only seven event tools are shown, in p1 to p7. With defib, pacing, precordial,
                // head tilt and stomach distention hidden, parameter limits moves up from p6 to
                // p3.
                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p3;

                timeEventTool.Visible = true;
                timeEventTool.Location = p4;

                abcEventTool.Visible = true;
                abcEventTool.Location = p5;

                miscEventTool.Visible = true;
                miscEventTool.Location = p6;

                medicationEventTool.Visible = true;
                medicationEventTool.Location = p7;

                defibEventTool.Visible = false;

                headTiltChinLiftTool.Visible = false;
                precordEventTool.Visible = false;
                pacingEventTool.Visible = false;
                stomachDistentionEventTool.Visible = false;


                // Compared with IsValdaVoMode, the actions box is 36 px shorter (218 vs 254), and
                // the events box starts 33 px higher (265 vs 298) and is 40 px shorter (142 vs
                // 182). Here there are seven events in three rows instead of ten in four.
                actionsGroupBox.Height = 218;
                eventsGroupBox.Top = 265;
                eventsGroupBox.Height = 142;
                // The panel height depends on torsoMotionActionTool's own height, so resizing that
                // tool also changes the panel. For example, a tool 30 px high gives 520 + 30 =
                // 550.
                panel5.Height = 520 + torsoMotionActionTool.Height;

                // All four convert items handled by this if/else chain are hidden, so this mode
                // offers none of those conversions. convertOldMenuItem is left as it was.
                convertMenuItem.Visible = false;
                convertToFromMenuItem.Visible = false;
                convertToSimNewBMenuItem.Visible = false;
                convertValdaVoToALSmenuItem.Visible = false;

                // Torso motion is also visible in IsSimBabyMode, but only here does its tooltip
                // come from the separate torsoMotionAction_SimNewB key.
                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionAction_SimNewB"));

            }

            // From here on, the checks are independent ifs rather than else-ifs, so they run even
            // when a branch above has already run. If two mode checks return true, the later
            // block's assignments replace the earlier ones member by member, and members it leaves
            // alone keep the earlier values.
            if (RuntimeModeController.IsAlsIAMode() == true)
            {

                // This block sets no group box or panel sizes, so they stay as set by the
                // designer, an earlier block or a previous call. Its action layout matches the
                // fifteen-slot layout of IsValdaVoMode exactly.
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                shockActionTool.Visible = true;
                shockActionTool.Location = p4;

                pacingActionTool.Visible = true;
                pacingActionTool.Location = p5;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p6;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p7;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p8;

                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p9;

                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p10;

                trendActionTool.Visible = true;
                trendActionTool.Location = p11;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p12;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p13;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p14;

                commentActionTool.Visible = true;
                commentActionTool.Location = p15;

                torsoMotionActionTool.Visible = false;
                fontanelleActionTool.Visible = false;
                seizureActionTool.Visible = false;
                boggyUtActionTool.Visible = false;
                bleedingUtActionTool.Visible = false;
                urinePressActionTool.Visible = false;
                cardioTocoGraphActionTool.Visible = false;


                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                // Event slots p1 to p5 follow the IsSimBabyMode pattern, with head tilt at p3 in
                // place of the hidden precordial tool, but stomach distention is not shown.
                headTiltChinLiftTool.Visible = true;
                headTiltChinLiftTool.Location = p3;

                defibEventTool.Visible = true;
                defibEventTool.Location = p4;

                pacingEventTool.Visible = true;
                pacingEventTool.Location = p5;

                precordEventTool.Visible = false;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p7;

                timeEventTool.Visible = true;
                timeEventTool.Location = p8;

                abcEventTool.Visible = true;
                abcEventTool.Location = p9;

                miscEventTool.Visible = true;
                miscEventTool.Location = p10;

                // Medication takes p6, the slot stomach distention uses in IsSimBabyMode. So the
                // ten event tools fill p1 to p10 without a gap, and parameter limits, time, ABC
                // and misc keep the p7 to p10 slots they have there.
                medicationEventTool.Visible = true;
                medicationEventTool.Location = p6;

                stomachDistentionEventTool.Visible = false;

                // This is the only block that shows convertValdaVoToALSmenuItem. It also hides
                // convertOldMenuItem, which the first three branches never set.
                convertValdaVoToALSmenuItem.Visible = true;
                convertToSimNewBMenuItem.Visible = false;
                convertToFromMenuItem.Visible = false;
                convertMenuItem.Visible = true;
                convertOldMenuItem.Visible = false;

                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));

            }

            // Twenty action tools are shown here, the most of any block, filling p1 to p20 across
            // all seven rows.
            if (RuntimeModeController.IsSimMomMode() == true)
            {
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                shockActionTool.Visible = true;
                shockActionTool.Location = p4;

                pacingActionTool.Visible = true;
                pacingActionTool.Location = p5;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p6;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p7;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p8;

                // Slot p9 is skipped here and filled below by boggyUtActionTool, so vital signs
                // through comment keep the p10 to p15 slots they have in IsValdaVoMode.
                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p10;

                trendActionTool.Visible = true;
                trendActionTool.Location = p11;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p12;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p13;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p14;

                commentActionTool.Visible = true;
                commentActionTool.Location = p15;

                torsoMotionActionTool.Visible = false;
                fontanelleActionTool.Visible = false;
                // The remaining slots go in order to seizure p16, bleeding p17, urine press p18
                // and cardiotocograph p19. Pulse strength, which sits at p9 in IsValdaVoMode, ends
                // last at p20, which is (42, 232).
                seizureActionTool.Visible = true;
                seizureActionTool.Location = p16;
                boggyUtActionTool.Visible = true;
                boggyUtActionTool.Location = p9;
                bleedingUtActionTool.Visible = true;
                bleedingUtActionTool.Location = p17;
                urinePressActionTool.Visible = true;
                urinePressActionTool.Location = p18;
                cardioTocoGraphActionTool.Visible = true;
                cardioTocoGraphActionTool.Location = p19;
                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p20;


                // Event slots match the IsAlsIAMode block exactly, including medication at p6 and
                // head tilt at p3.
                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                headTiltChinLiftTool.Visible = true;
                headTiltChinLiftTool.Location = p3;

                defibEventTool.Visible = true;
                defibEventTool.Location = p4;

                pacingEventTool.Visible = true;
                pacingEventTool.Location = p5;

                precordEventTool.Visible = false;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p7;

                timeEventTool.Visible = true;
                timeEventTool.Location = p8;

                abcEventTool.Visible = true;
                abcEventTool.Location = p9;

                miscEventTool.Visible = true;
                miscEventTool.Location = p10;

                medicationEventTool.Visible = true;
                medicationEventTool.Location = p6;

                stomachDistentionEventTool.Visible = false;


                // The actions box is 36 px taller than in IsValdaVoMode (290 vs 254), and the
                // events box starts 37 px lower (335 vs 298). That is about one 38 px slot pitch,
                // in line with the seventh row at y = 232. The events box height and panel5 height
                // stay the same as in IsValdaVoMode.
                actionsGroupBox.Height = 290;
                eventsGroupBox.Top = 335;
                eventsGroupBox.Height = 182;
                panel5.Height = 516;

                // Every convert menu item this method touches is hidden in this mode.
                convertValdaVoToALSmenuItem.Visible = false;
                convertToSimNewBMenuItem.Visible = false;
                convertToFromMenuItem.Visible = false;
                convertMenuItem.Visible = false;
                convertOldMenuItem.Visible = false;

                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
            }

            // Sixteen action tools are shown, in p1 to p16. Without torso motion or the
            // IsSimMomMode-specific tools, vital signs through comment move up one slot to p9 to
            // p14, and seizure takes p15.
            if (RuntimeModeController.IsSimJuniorMode() == true)
            {
                ecgActionTool.Visible = true;
                ecgActionTool.Location = p1;

                bpActionTool.Visible = true;
                bpActionTool.Location = p2;

                auscultationActionTool.Visible = true;
                auscultationActionTool.Location = p3;

                shockActionTool.Visible = true;
                shockActionTool.Location = p4;

                pacingActionTool.Visible = true;
                pacingActionTool.Location = p5;

                vocalSoundActionTool.Visible = true;
                vocalSoundActionTool.Location = p6;

                airwayActionTool.Visible = true;
                airwayActionTool.Location = p7;

                breathingActionTool.Visible = true;
                breathingActionTool.Location = p8;

                // Pulse strength is assigned again further down. Its final state in this mode is
                // visible at p16, after seizure.
                pulseStrengthActionTool.Visible = false;

                vitalSignsActionTool.Visible = true;
                vitalSignsActionTool.Location = p9;

                trendActionTool.Visible = true;
                trendActionTool.Location = p10;

                trendMaxMinActionTool.Visible = true;
                trendMaxMinActionTool.Location = p11;

                mediaActionTool.Visible = true;
                mediaActionTool.Location = p12;

                timeoutActionTool.Visible = true;
                timeoutActionTool.Location = p13;

                commentActionTool.Visible = true;
                commentActionTool.Location = p14;

                torsoMotionActionTool.Visible = false;
                fontanelleActionTool.Visible = false;
                seizureActionTool.Visible = true;
                seizureActionTool.Location = p15;
                boggyUtActionTool.Visible = false;
                bleedingUtActionTool.Visible = false;
                urinePressActionTool.Visible = false;
                cardioTocoGraphActionTool.Visible = false;
                pulseStrengthActionTool.Visible = true;
                pulseStrengthActionTool.Location = p16;

                pulseEventTool.Visible = true;
                pulseEventTool.Location = p1;

                cprEventTool.Visible = true;
                cprEventTool.Location = p2;

                headTiltChinLiftTool.Visible = false;

                defibEventTool.Visible = true;
                defibEventTool.Location = p4;

                pacingEventTool.Visible = true;
                pacingEventTool.Location = p5;

                precordEventTool.Visible = false;

                parameterLimitsEventTool.Visible = true;
                parameterLimitsEventTool.Location = p7;

                timeEventTool.Visible = true;
                timeEventTool.Location = p8;

                abcEventTool.Visible = true;
                abcEventTool.Location = p9;

                // With head tilt hidden, misc takes its p3 slot. Together with medication at p6,
                // as in IsAlsIAMode, the nine visible event tools fill p1 to p9 without a gap.
                miscEventTool.Visible = true;
                miscEventTool.Location = p3;

                medicationEventTool.Visible = true;
                medicationEventTool.Location = p6;

                stomachDistentionEventTool.Visible = false;

                // All convert menu items are hidden, as in IsSimMomMode. Like IsAlsIAMode, this
                // block sets no group box or panel sizes, so they keep the values in effect before
                // it ran.
                convertValdaVoToALSmenuItem.Visible = false;
                convertToSimNewBMenuItem.Visible = false;
                convertToFromMenuItem.Visible = false;
                convertMenuItem.Visible = false;
                convertOldMenuItem.Visible = false;

                // The torso motion tool is hidden here, yet its tooltip is still set with the
                // shared key used by every block except IsSimNewBMode.
                toolTip.SetToolTip(torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));
            }
        }
    }
}
