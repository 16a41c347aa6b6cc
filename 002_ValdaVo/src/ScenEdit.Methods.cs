/*
 * Wires the editor form's toolbar buttons, canvas mouse and key events and tooltips, and provides
 * the helpers that highlight frame icons on the scrolling panel2 canvas. Tool buttons send their
 * Toggled events through one shared handler, onToggleDown, which keeps a single pressed tool in
 * toolPressedDown and then calls toolClicked to choose DrawState. The Set…Mode methods switch
 * RuntimeModeController to a device mode, retitle the window, show one logo, rerun layoutTools and
 * add or remove the remote-configuration menu item. The highlight helpers find frame icons among
 * panel2's child controls by nativeID and invalidate the panel so the change is repainted.
 */
#region Using

using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using MaxMinControl;
using GraphicControls;
using TypeAndArrayConverter;
using System.Collections.Generic;
using ValdaVo.Resources;
#endregion

namespace ValdaVo
{
    #region Definition

    /// <summary>
    /// The ScenEdit.Methods contains the public and internal methods for the ScenEdit class.
    /// </summary>
    public partial class ScenEdit : System.Windows.Forms.Form
    {
        #region Methods

        #region Implementation

        #region Private

        /// <summary>
        /// All tool buttons share the single delegate held in standardHandler, so onToggleDown can detach and
        /// reattach that same instance while it forces a button's Active state.
        /// </summary>
        private void InitializeEventHandling()
        {
            this.standardHandler = new EventHandler(this.onToggleDown);
            // Action-type buttons. Because this group and the event group below use the same
            // handler, pressing any one of them releases whichever of them was pressed before.
            this.commentActionTool.Toggled += this.standardHandler;
            this.trendMaxMinActionTool.Toggled += this.standardHandler;
            this.trendActionTool.Toggled += this.standardHandler;
            this.vitalSignsActionTool.Toggled += this.standardHandler;
            this.breathingActionTool.Toggled += this.standardHandler;
            this.cardioTocoGraphActionTool.Toggled += this.standardHandler;
            this.vocalSoundActionTool.Toggled += this.standardHandler;
            this.airwayActionTool.Toggled += this.standardHandler;
            this.auscultationActionTool.Toggled += this.standardHandler;
            this.pacingActionTool.Toggled += this.standardHandler;
            this.shockActionTool.Toggled += this.standardHandler;
            this.bpActionTool.Toggled += this.standardHandler;
            this.ecgActionTool.Toggled += this.standardHandler;
            this.fontanelleActionTool.Toggled += this.standardHandler;
            this.seizureActionTool.Toggled += this.standardHandler;
            this.boggyUtActionTool.Toggled += this.standardHandler;
            this.bleedingUtActionTool.Toggled += this.standardHandler;
            this.urinePressActionTool.Toggled += this.standardHandler;
            this.torsoMotionActionTool.Toggled += this.standardHandler;
            this.xrayActionTool.Toggled += this.standardHandler;
            this.mediaActionTool.Toggled += this.standardHandler;
            this.pulseStrengthActionTool.Toggled += this.standardHandler;
            this.timeoutActionTool.Toggled += this.standardHandler;

            // Event-type buttons take part in the same single-selection scheme as the action
            // buttons above.
            this.precordEventTool.Toggled += this.standardHandler;
            this.parameterLimitsEventTool.Toggled += this.standardHandler;
            this.pulseEventTool.Toggled += this.standardHandler;
            this.defibEventTool.Toggled += this.standardHandler;
            this.pacingEventTool.Toggled += this.standardHandler;
            this.stomachDistentionEventTool.Toggled += this.standardHandler;
            this.abcEventTool.Toggled += this.standardHandler;
            this.cprEventTool.Toggled += this.standardHandler;
            this.miscEventTool.Toggled += this.standardHandler;
            this.medicationEventTool.Toggled += this.standardHandler;
            this.timeEventTool.Toggled += this.standardHandler;
            this.headTiltChinLiftTool.Toggled += this.standardHandler;

            // These two also go through onToggleDown. They are the only tools for which
            // toolClicked picks a DrawState other than CreateFrameCanDrop.
            this.createFrameTool.Toggled += this.standardHandler;
            this.selectTool.Toggled += this.standardHandler;
            // Delete is a plain Click handler rather than a toggle, so pressing it neither changes
            // toolPressedDown nor releases the pressed tool.
            this.deleteTool.Click += new System.EventHandler(this.onDelete);

            // The mouse-down handler is kept in panel2MouseDownHandler, so the same instance stays available for later
            // detaching.
            this.panel2MouseDownHandler = new System.Windows.Forms.MouseEventHandler(this.bigPanel_MouseDown);
            this.panel2.MouseDown += this.panel2MouseDownHandler;
            // Up, move and leave get fresh delegate instances, because only the mouse-down
            // instance is kept in a field.
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bigPanel_MouseUp);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BigPanel_MouseMove);
            this.panel2.MouseLeave += new System.EventHandler(this.bigPanel_MouseLeave);
            // The form itself receives KeyDown for keys typed into a focused child control only
            // when KeyPreview is set on the form.
            this.KeyDown += new KeyEventHandler(OnPanelKeyPressed);

            // Print and help delegates are created once and kept in fields. This method does not
            // attach them to any button.
            this.printHandler = new System.EventHandler(this.onPrint);
            this.helpHandler = new System.EventHandler(this.onHelp);

            this.newTool.Click += this.newHandler;
            this.newTool.Click += this.newHandler;
            this.newTool.Click += this.newHandler;
        }

        /// <summary>
        /// One ToolTip instance serves every toolbar button, and each text comes from
        /// Params.resTranslate so it follows the active language. InitialDelay of 200 ms is shorter
        /// than the WinForms default of 500 ms.
        /// </summary>
        private void InitializeToolTip()
        {
            this.toolTip = new ToolTip();
            this.toolTip.InitialDelay = 200;
            this.toolTip.SetToolTip(this.mediaActionTool, Params.resTranslate("mediaActionToolText"));
            this.toolTip.SetToolTip(this.xrayActionTool, Params.resTranslate("xrayActionToolText"));
            this.toolTip.SetToolTip(this.pacingActionTool, Params.resTranslate("pacingActionToolText"));
            this.toolTip.SetToolTip(this.ecgActionTool, Params.resTranslate("ecgActionToolText"));
            this.toolTip.SetToolTip(this.auscultationActionTool, Params.resTranslate("auscultationActionToolText"));
            this.toolTip.SetToolTip(this.airwayActionTool, Params.resTranslate("airwayActionToolText"));
            this.toolTip.SetToolTip(this.timeoutActionTool, Params.resTranslate("timeoutActionToolText"));
            this.toolTip.SetToolTip(this.shockActionTool, Params.resTranslate("shockActionToolText"));
            this.toolTip.SetToolTip(this.vitalSignsActionTool, Params.resTranslate("vitalSignsActionToolText"));
            this.toolTip.SetToolTip(this.breathingActionTool, Params.resTranslate("breathingActionToolText"));
            this.toolTip.SetToolTip(this.pulseStrengthActionTool, Params.resTranslate("pulseStrengthActionToolText"));
            // Resource keys do not always match the field name (vocalActionToolText here).
            // getActionToolTip reuses the same keys, so renaming a key means changing both places.
            this.toolTip.SetToolTip(this.vocalSoundActionTool, Params.resTranslate("vocalActionToolText"));
            this.toolTip.SetToolTip(this.bpActionTool, Params.resTranslate("bpActionToolText"));
            this.toolTip.SetToolTip(this.trendActionTool, Params.resTranslate("trendActionToolText"));
            this.toolTip.SetToolTip(this.trendMaxMinActionTool, Params.resTranslate("trendMaxMinActionToolText"));
            this.toolTip.SetToolTip(this.commentActionTool, Params.resTranslate("commentActionToolText"));
            this.toolTip.SetToolTip(this.fontanelleActionTool, Params.resTranslate("fontanelleActionToolText"));
            this.toolTip.SetToolTip(this.seizureActionTool, Params.resTranslate("seizureActionToolText"));
            this.toolTip.SetToolTip(this.boggyUtActionTool, Params.resTranslate("boggyUtActionToolText"));
            this.toolTip.SetToolTip(this.cardioTocoGraphActionTool, Params.resTranslate("cardioTocoGraphActionToolText"));
            this.toolTip.SetToolTip(this.urinePressActionTool, Params.resTranslate("urinePressActionToolText"));
            this.toolTip.SetToolTip(this.bleedingUtActionTool, Params.resTranslate("bleedingUtActionToolText"));
            this.toolTip.SetToolTip(this.torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText"));

            this.toolTip.SetToolTip(this.precordEventTool, Params.resTranslate("precordEventToolText"));
            // The key is parameterLimitsToolText, without "Event", and getActionToolTip repeats
            // that exact spelling.
            this.toolTip.SetToolTip(this.parameterLimitsEventTool, Params.resTranslate("parameterLimitsToolText"));
            this.toolTip.SetToolTip(this.pulseEventTool, Params.resTranslate("pulseEventToolText"));
            this.toolTip.SetToolTip(this.defibEventTool, Params.resTranslate("defibEventToolText"));
            // The pacing event uses pacingDetEventToolText, which is separate from the
            // pacingActionToolText used by the pacing action button.
            this.toolTip.SetToolTip(this.pacingEventTool, Params.resTranslate("pacingDetEventToolText"));
            this.toolTip.SetToolTip(this.stomachDistentionEventTool, Params.resTranslate("stomachDistEventToolText"));
            this.toolTip.SetToolTip(this.abcEventTool, Params.resTranslate("abcEventToolText"));
            this.toolTip.SetToolTip(this.cprEventTool, Params.resTranslate("cprEventToolText"));
            this.toolTip.SetToolTip(this.miscEventTool, Params.resTranslate("miscEventToolText"));
            this.toolTip.SetToolTip(this.medicationEventTool, Params.resTranslate("medicationEventToolText"));
            this.toolTip.SetToolTip(this.timeEventTool, Params.resTranslate("timeEventToolText"));
            this.toolTip.SetToolTip(this.headTiltChinLiftTool, Params.resTranslate("headTiltChinLiftEventToolText"));

            this.toolTip.SetToolTip(this.newTool, Params.resTranslate("newHandlerToolText"));
            this.toolTip.SetToolTip(this.loadTool, Params.resTranslate("loadHandlerToolText"));
            this.toolTip.SetToolTip(this.saveTool, Params.resTranslate("saveHandlerToolText"));
            this.toolTip.SetToolTip(this.printTool, Params.resTranslate("printHandlerToolText"));
            this.toolTip.SetToolTip(this.helpTool, Params.resTranslate("helpToolText"));
            this.toolTip.SetToolTip(this.createFrameTool, Params.resTranslate("createFramesToolText"));
            this.toolTip.SetToolTip(this.selectTool, Params.resTranslate("selectToolText"));
            this.toolTip.SetToolTip(this.deleteTool, Params.resTranslate("deleteToolText"));
            this.toolTip.SetToolTip(this.undoTool, Params.resTranslate("undoToolText"));
        }


        #endregion Private

        #region Internal

        /// <summary>
        /// Marks only the first icon whose nativeID equals _nativeID and then stops, so later icons
        /// with the same ID keep their state. Every child of panel2 must be a
        /// BaseFrameIconComponent, otherwise the foreach cast throws. An icon with a null nativeID
        /// throws on Equals. An unknown ID changes nothing but still invalidates the panel.
        /// </summary>
        public void highlightFrame(string _nativeID)
        {
            foreach (BaseFrameIconComponent component in this.panel2.Controls)
            {
                if (component.nativeID.Equals(_nativeID))
                {
                    component.IsHighlighted = true;
                    break;
                }
            }
            // Passing false invalidates only the panel's own surface and not its child controls.
            this.panel2.Invalidate(false);
        }

        /// <summary>
        /// Mirror of highlightFrame. It clears only the first icon with a matching nativeID and has
        /// the same cast and null preconditions.
        /// </summary>
        public void clearFrameHighlight(string _nativeID)
        {
            foreach (BaseFrameIconComponent component in this.panel2.Controls)
            {
                if (component.nativeID.Equals(_nativeID))
                {
                    component.IsHighlighted = false;
                    break;
                }
            }
            this.panel2.Invalidate(false);
        }

        /// <summary>
        /// Unlike the single-frame versions, this resets every icon, also clears each icon's inner
        /// highlights through RemoveAllHighlights, and invalidates each icon directly, because the
        /// panel invalidation below does not reach child controls.
        /// </summary>
        public void clearAllFrameHighlight()
        {
            foreach (BaseFrameIconComponent component in this.panel2.Controls)
            {
                component.IsHighlighted = false;
                component.RemoveAllHighlights();
                component.Invalidate();
            }
            this.panel2.Invalidate(false);
        }

        /// <summary>
        /// Scrolls to the first highlighted icon in panel2.Controls order and returns at once. If
        /// no icon is highlighted, nothing moves.
        /// </summary>
        public void scrollHighlightedFrameIntoView()
        {
            foreach (BaseFrameIconComponent component in this.panel2.Controls)
            {
                if (component.IsHighlighted)
                {
                    this.panel2.ScrollControlIntoView(component);
                    return;
                }
            }
        }

        /// <summary>
        /// Maps a class-name string to the same resource key that the matching toolbar button uses
        /// for its tooltip. Several names share one key: CommentAction and DebriefCommentAction
        /// both give commentActionToolText, and both HeadTilt variants give
        /// headTiltChinLiftEventToolText. For example, "SetECG" returns the translation of
        /// ecgActionToolText.
        /// </summary>
        public string getActionToolTip(string theClass)
        {
            // string.Equals is ordinal and case-sensitive, so "setecg" or any unlisted name falls
            // through to the empty-string result. A null theClass throws here. Four entries
            // compare against ident constants instead of literals.
            if (theClass.Equals("SetPaceCaptureLevel"))
                return Params.resTranslate("pacingActionToolText");
            else if (theClass.Equals("SoundAction"))
                return Params.resTranslate("auscultationActionToolText");
            else if (theClass.Equals("AirwayAction"))
                return Params.resTranslate("airwayActionToolText");
            else if (theClass.Equals("TimeoutAction"))
                return Params.resTranslate("timeoutActionToolText");
            else if (theClass.Equals("SetECG"))
                return Params.resTranslate("ecgActionToolText");
            else if (theClass.Equals("DefibEnabled"))
                return Params.resTranslate("shockActionToolText");
            else if (theClass.Equals("VitalSignsAction"))
                return Params.resTranslate("vitalSignsActionToolText");
            else if (theClass.Equals("BreathingAction"))
                return Params.resTranslate("breathingActionToolText");
            else if (theClass.Equals("VocalSoundsAction"))
                return Params.resTranslate("vocalActionToolText");
            else if (theClass.Equals("BPAction"))
                return Params.resTranslate("bpActionToolText");
            else if (theClass.Equals("TrendAction"))
                return Params.resTranslate("trendActionToolText");
            else if (theClass.Equals("TrendMaxMinAction"))
                return Params.resTranslate("trendMaxMinActionToolText");
            else if (theClass.Equals("CommentAction"))
                return Params.resTranslate("commentActionToolText");
            else if (theClass.Equals("DebriefCommentAction"))
                return Params.resTranslate("commentActionToolText");
            else if (theClass.Equals("FontanelleAction"))
                return Params.resTranslate("fontanelleActionToolText");
            else if (theClass.Equals(SeizureStrings.ident))
                return Params.resTranslate("seizureActionToolText");
            else if (theClass.Equals(UterusBleedStrings.ident))
                return Params.resTranslate("bleedingUtActionToolText");
            else if (theClass.Equals(UrinePressureStrings.ident))
                return Params.resTranslate("urinePressActionToolText");
            else if (theClass.Equals(BoggyUterusStrings.ident))
                return Params.resTranslate("boggyUtActionToolText");
            else if (theClass.Equals("TorsoMotionAction"))
                return Params.resTranslate("torsoMotionActionToolText");
            else if (theClass.Equals("PulseStrengthAction"))
                return Params.resTranslate("pulseStrengthActionToolText");

            else if (theClass.Equals("ParameterLimitsEvent"))
                return Params.resTranslate("parameterLimitsToolText");
            else if (theClass.Equals("PrecordialThumpEvent"))
                return Params.resTranslate("precordEventToolText");
            else if (theClass.Equals("PulseCheckEvent"))
                return Params.resTranslate("pulseEventToolText");
            else if (theClass.Equals("DefibEvent"))
                return Params.resTranslate("defibEventToolText");
            else if (theClass.Equals("PacingEvent"))
                return Params.resTranslate("pacingDetEventToolText");
            else if (theClass.Equals("StomachDistentionEvent"))
                return Params.resTranslate("stomachDistEventToolText");
            else if (theClass.Equals("ABCActionEvent"))
                return Params.resTranslate("abcEventToolText");
            else if (theClass.Equals("CPREvent"))
                return Params.resTranslate("cprEventToolText");
            else if (theClass.Equals("MiscActionEvent"))
                return Params.resTranslate("miscEventToolText");
            else if (theClass.Equals("MedicationEvent"))
                return Params.resTranslate("medicationEventToolText");
            else if (theClass.Equals("TimeEvent"))
                return Params.resTranslate("timeEventToolText");
            else if (theClass.Equals("HeadTilt_ChinLift_Event"))
                return Params.resTranslate("headTiltChinLiftEventToolText");
            else if (theClass.Equals("HeadTilt_ChinLift_Event_Seperate"))
                return Params.resTranslate("headTiltChinLiftEventToolText");
            else
                return "";
        }


        /// <summary>
        /// Returns its argument unchanged, so the display title is exactly the localized ID the
        /// caller passes in, including null or empty.
        /// </summary>
        public string GetFreeDisplayTitle(string localizedNativeID)
        {
            return localizedNativeID;
        }

        /// <summary>
        /// Runs for every toggle of a tool button that uses standardHandler. The sender must be a
        /// GraphicToggleButton, or the cast throws.
        /// </summary>
        private void onToggleDown(Object sender, EventArgs e)
        {
            GraphicToggleButton gtb = (GraphicToggleButton)sender;

            // If the toggle comes less than 500 ms after latestOpenFileDialog, every tool is
            // released and toolClicked is skipped, so DrawState stays as it was. Example: a stamp
            // at 12.000 s and a toggle at 12.300 s gives 300 ms, which is below 500, so the tools
            // are deselected.
            if (DateTime.Now - latestOpenFileDialog < TimeSpan.FromMilliseconds(500))
            {
                deselectAllTools();
                return;
            }

            // Clicking the tool that is already pressed has just toggled it off. Active is forced
            // back to true with the handler detached, so the forced change cannot re-enter this
            // method, and then the handler is reattached.
            if (this.toolPressedDown != null && toolPressedDown == gtb)
            {
                gtb.Toggled -= this.standardHandler;
                gtb.Active = true;
                gtb.Toggled += this.standardHandler;
            }
            else if (gtb.Active)
            {
                // A different tool has just become active. The previously pressed tool is released
                // first, then this one is locked on the same way and recorded as toolPressedDown.
                deselectToolPressedDown();
                gtb.Toggled -= this.standardHandler;
                gtb.Active = true;
                gtb.Toggled += this.standardHandler;
                this.toolPressedDown = gtb;
            }

            // Reached on both paths above and also when gtb turned inactive without being the
            // pressed tool. In that case toolPressedDown is left unchanged, but selectedTool and
            // DrawState are still updated.
            this.toolClicked(sender, e);
        }

        /// <summary>
        /// Records the sender as selectedTool. DrawState defaults to CreateFrameCanDrop, becomes
        /// CreateFrame for createFrameTool and Select for selectTool. The final return leaves the
        /// default in place for every other tool.
        /// </summary>
        protected void toolClicked(object sender, EventArgs e)
        {
            this.selectedTool = sender;
            this.DrawState = StateMachine.CreateFrameCanDrop;
            if (this.selectedTool == this.createFrameTool)
                this.DrawState = StateMachine.CreateFrame;
            else if (this.selectedTool == this.selectTool)
                this.DrawState = StateMachine.Select;
            else
                return;
        }



        /// <summary>
        /// Sends the toolbar print button down the same path as the Print menu command.
        /// </summary>
        private void onPrint(Object sender, EventArgs e)
        {
            OnMenuPrint(sender, e);
        }

        /// <summary>
        /// Starts the help viewer only when both the help file and the viewer exist under
        /// Params.CodeBase; otherwise it does nothing and shows no message. The arguments are the
        /// quoted help-file path followed by the word HandlerEditor, and the quotes keep a path
        /// with spaces as one argument.
        /// </summary>
        private void onHelp(Object sender, EventArgs e)
        {
            if (File.Exists(Path.Combine(Params.CodeBase, Params.HANDLER_HELP_PATH)) && File.Exists(Path.Combine(Params.CodeBase, Params.HELP_FILE_VIEWER)))
            {
                System.Diagnostics.Process.Start(Path.Combine(Params.CodeBase, Params.HELP_FILE_VIEWER), "\"" + Path.Combine(Params.CodeBase, Params.HANDLER_HELP_PATH) + "\" HandlerEditor");
            }
        }


        /// <summary>
        /// updateUserEvents runs only after undo returns normally. An exception from either call is
        /// written to the console only, and the user sees no message.
        /// </summary>
        private void OnUndoClicked(Object sender, EventArgs e)
        {
            try
            {
                this.undoRedoManager.undo();
                updateUserEvents();
            }
            catch (Exception err)
            {
                System.Console.WriteLine("Exception caught from UndoRedoManager. description: " + err.Message);
            }
        }


        /// <summary>
        /// Same pattern as undo. The refresh is skipped when redo throws, and the error reaches
        /// only the console.
        /// </summary>
        private void OnRedoClicked(Object sender, EventArgs e)
        {
            try
            {
                this.undoRedoManager.redo();
                updateUserEvents();
            }
            catch (Exception err)
            {
                System.Console.WriteLine("Exception caught from UndoRedoManager. description: " + err.Message);
            }
        }

        /// <summary>
        /// The running mode is set before getCurrentProfile, so the profile is fetched with the new
        /// mode already in effect. windowTitle is copied from the translated Text so other code can
        /// restore the base title. The convert menu item is labelled with the other mode it
        /// converts to.
        /// </summary>
        private void SetValdaVoMode()
        {
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.VALDAVO);
            getCurrentProfile();
            this.Text = Params.resTranslate("Zalrevel Handler Editor for ValdaVo");
            windowTitle = this.Text;
            this.convertToFromMenuItem.Text = Params.resTranslate("menuItemConvertToFrom") + " SimBaby";
            this.LogoPictureBoxValdaVo.Visible = true;
            this.LogoPictureBoxSimBaby.Visible = false;
            this.LogoPictureBoxSimNewB.Visible = false;
            this.LogoPictureBoxAlsIA.Visible = false;
            this.LogoPictureBoxSimMom.Visible = false;
            this.LogoPictureBoxSimJunior.Visible = false;

            this.layoutTools();
            // Only ValdaVo mode offers the remote-configuration item. The Contains check prevents
            // adding it twice on repeated switches, and ToolMenuIndex.ConfigureRemote fixes its
            // position in the Tools menu.
            if (!this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Add(
                (int)ToolMenuIndex.ConfigureRemote, this.configureRemoteMenuItem);
        }


        /// <summary>
        /// Exactly one logo is shown per mode. Every mode other than ValdaVo removes the
        /// remote-configuration item if it is present.
        /// </summary>
        private void SetSimBabyMode()
        {
            // Same order as SetValdaVoMode: mode, then profile, then title, then logos, then
            // layout. The convert menu item is labelled with the opposite mode.
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMBABY);
            getCurrentProfile();
            this.Text = Params.resTranslate("Zalrevel Handler Editor for SimBaby");
            windowTitle = this.Text;
            this.convertToFromMenuItem.Text = Params.resTranslate("menuItemConvertToFrom") + " ValdaVo";
            this.LogoPictureBoxSimBaby.Visible = true;
            this.LogoPictureBoxSimNewB.Visible = false;
            this.LogoPictureBoxValdaVo.Visible = false;
            this.LogoPictureBoxAlsIA.Visible = false;
            this.LogoPictureBoxSimMom.Visible = false;
            this.LogoPictureBoxSimJunior.Visible = false;
            this.layoutTools();
            if (this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Remove(this.configureRemoteMenuItem);
        }

        /// <summary>
        /// The convert menu item's text is not set here, so it keeps the label the previous mode
        /// gave it.
        /// </summary>
        private void SetSimNewBMode()
        {
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SimNewB);
            getCurrentProfile();
            this.Text = Params.resTranslate("Zalrevel Handler Editor for SimNewB");
            windowTitle = this.Text;
            this.LogoPictureBoxSimBaby.Visible = false;
            this.LogoPictureBoxValdaVo.Visible = false;
            this.LogoPictureBoxSimNewB.Visible = true;
            this.LogoPictureBoxAlsIA.Visible = false;
            this.LogoPictureBoxSimMom.Visible = false;
            this.LogoPictureBoxSimJunior.Visible = false;
            this.layoutTools();
            if (this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Remove(this.configureRemoteMenuItem);
        }

        /// <summary>
        /// Same sequence as the other mode setters: mode, profile, title, a single visible logo,
        /// then layoutTools. The convert menu text is not changed.
        /// </summary>
        private void SetSimMomMode()
        {
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMMOM);
            getCurrentProfile();
            this.Text = Params.resTranslate("Zalrevel Handler Editor for SimMom");
            windowTitle = this.Text;
            this.LogoPictureBoxSimBaby.Visible = false;
            this.LogoPictureBoxValdaVo.Visible = false;
            this.LogoPictureBoxSimNewB.Visible = false;
            this.LogoPictureBoxAlsIA.Visible = false;
            this.LogoPictureBoxSimMom.Visible = true;
            this.LogoPictureBoxSimJunior.Visible = false;

            this.layoutTools();
            if (this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Remove(this.configureRemoteMenuItem);
        }

        /// <summary>
        /// Follows the same sequence as SetSimMomMode, with only this mode's logo visible and the
        /// remote-configuration item removed if present.
        /// </summary>
        private void SetSimJuniorMode()
        {
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMJUNIOR);
            getCurrentProfile();
            this.Text = Params.resTranslate("Zalrevel Handler Editor for SimJunior");
            windowTitle = this.Text;
            this.LogoPictureBoxSimBaby.Visible = false;
            this.LogoPictureBoxValdaVo.Visible = false;
            this.LogoPictureBoxSimNewB.Visible = false;
            this.LogoPictureBoxAlsIA.Visible = false;
            this.LogoPictureBoxSimMom.Visible = false;
            this.LogoPictureBoxSimJunior.Visible = true;

            this.layoutTools();
            if (this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Remove(this.configureRemoteMenuItem);
        }

        /// <summary>
        /// No getCurrentProfile call is made on this path, and the convert menu text is not
        /// changed. Otherwise it follows the same sequence as the other mode setters.
        /// </summary>
        private void SetAlsIAMode()
        {
            RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.AlsIA);
            this.Text = Params.resTranslate("Zalrevel Handler Editor for ALS IA");
            windowTitle = this.Text;
            this.LogoPictureBoxSimBaby.Visible = false;
            this.LogoPictureBoxValdaVo.Visible = false;
            this.LogoPictureBoxSimNewB.Visible = false;
            this.LogoPictureBoxAlsIA.Visible = true;
            this.LogoPictureBoxSimMom.Visible = false;
            this.LogoPictureBoxSimJunior.Visible = false;
            this.layoutTools();
            if (this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[(int)MenuIndex.Tools].MenuItems.Remove(this.configureRemoteMenuItem);
        }

        /// <summary>
        /// Always returns true on this form, whatever the running or handler mode.
        /// </summary>
        public bool IsHandlerMode()
        {
            return true;
        }

        /// <summary>
        /// Sets conversion handler mode, var conversionMode determines whether the handler menu should be set
        /// </summary>
        private void SetConversionHandlerMode()
        {
            // The generic handler mode is set first and the conversionMode flag afterwards.
            // Running mode, title and logos are not touched.
            SetGenericHandlerMode();
            this.conversionMode = true;
        }

        /// <summary>
        /// Changes only RuntimeModeController's handler mode. The running mode and the form's
        /// appearance stay as they are.
        /// </summary>
        private void SetGenericHandlerMode()
        {
            RuntimeModeController.setHandlerMode(RuntimeModeController.HandlerModes.GENERIC);
        }
        #endregion Internal
        #endregion Implementation

        #endregion Methods
    }

    #endregion Definition
}
