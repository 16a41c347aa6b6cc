/*
 * Builds the airway page of the scenario editor, a ScenarioElement form whose
 * ButtonMultiStatePopup controls let a user set airway, lung, stomach and pneumothorax
 * obstructions to a state or leave them unchanged. The constructor runs InitializeComponent, sends
 * the torso image behind the other controls and calls AdjustLayout, then runs
 * initCustomComponents, InitializeEventHandlers and InitializeToolTip in that order.
 * initCustomComponents asks RuntimeModeController for the active mode and fills the Obstructions
 * list with that mode's popups. It gives them shared images, captions and a no-change start state,
 * and then each mode branch changes state counts, button meanings, visibility, form size and
 * layout. The index constants name positions in the scenario parameters, the state constants name
 * popup indices, and the numeric constants name parameter values.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;

	using OpenSaveLibrary;
    using MaxMinControl;

	/// <summary>
	/// Summary description for AirwayAction.
	/// </summary>
	public partial class AirwayAction : ScenarioElement
	{
		
		private System.Windows.Forms.PictureBox TorsoImage;
		private System.Windows.Forms.Label minuteLabel;
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.Label delayLabel;
		private FormattedNumericUpDown minuteUpDown;
		private FormattedNumericUpDown secondUpDown;
		private System.Windows.Forms.ImageList checkImageList;
		private System.Windows.Forms.Button Reset;

	    /// <summary>
	    /// Each popup keeps a State that is an index into its buttons, and the NumStates given in
	    /// initCustomComponents decides how many of those indices are valid.
	    /// </summary>
	    private ButtonMultiStatePopup Trismus;
        private ButtonMultiStatePopup Pharyngeal;
        private ButtonMultiStatePopup CRM;
        private ButtonMultiStatePopup Larynges;
        private ButtonMultiStatePopup RLung;
        private ButtonMultiStatePopup LLung;
        private ButtonMultiStatePopup Stomach;
        private ButtonMultiStatePopup RPNeumo;
        private ButtonMultiStatePopup LPNeumo;
	    private ButtonMultiStatePopup Tongue;

        /// <summary>
        /// Triggers if the Reset button is clicked - ScenarioEditorController needs to know, without the need for further
        /// processing of the button. Unlike the visual properties, which are handled internally. Same goes for the
        /// two following events.
        /// </summary>
        private event System.EventHandler resetHandler;
        private event System.EventHandler ventNotIntubHandler;
        private event System.EventHandler notVentNotIntubHandler;

		// scenario parameters
        private const int TRISMUS_INDEX = 0;
		/// <summary>
		/// Together with TRISMUS_INDEX, indices 0 to 9 follow the same order as the ValdaVo
		/// Obstructions list: Trismus, Tongue, Pharyngeal, Larynges, CRM, RLung, LLung, Stomach,
		/// RPNeumo, LPNeumo.
		/// </summary>
		private const int TOUNGE_INDEX = 1;
		private const int PHARYNGEAL_INDEX = 2;
		private const int LARYNGES_INDEX = 3;
		private const int CRM_INDEX = 4;
		private const int RLUNG_INDEX = 5;
		private const int LLUNG_INDEX = 6;
		private const int STOMACH_INDEX = 7;
		private const int RPNeumo_INDEX = 8;
		private const int LPNeumo_INDEX = 9;
		/// <summary>
		/// Indices jump from 9 to 14, 18, 21 and 22, so compliance, tongue block, cyanose and mute
		/// sit apart from the ten obstruction slots.
		/// </summary>
		private const int COMPLIANCE_INDEX = 14;
        private const int TONGUEBLOCK_INDEX = 18;
        
        private const int CYANOSE_INDEX = 21;

        private const int MUTE_INDEX = 22;

        /// <summary>
        /// Four values, 0 to 3, for popups with NumStates 4, with no change as the last index, the
        /// same numbers as the SimBaby state constants.
        /// </summary>
        private const int THREESTATE_POPUP_OFF = 0;
        private const int THREESTATE_POPUP_MED = 1;
        private const int THREESTATE_POPUP_MAX = 2;

        private const int THREESTATE_POPUP_NOCHANGE = 3;

        /// <summary>
        /// Three values for three-state popups; TWOSTATE_POPUP_NOCHANGE equals
        /// NOCHANGE_VALDAVO_STATE, the index every obstruction starts on.
        /// </summary>
        private const int TWOSTATE_POPUP_ON = 0;
        private const int TWOSTATE_POPUP_OFF = 1;
        private const int TWOSTATE_POPUP_NOCHANGE = 2;

        // Scenario parameters values
        // used by Valdavo, Newborn and Adult Intub and Venting modes
        //				
        private const int MIN_NUMERIC = 0;
        /// <summary>
        /// With MIN_NUMERIC these spread a level over 0, 50 and 100, and NOCHANGE_NUMERIC is -1,
        /// outside that range, so it cannot be read as a level.
        /// </summary>
        private const int MED_NUMERIC = 50;
        private const int MAX_NUMERIC = 100;
        private const int NOCHANGE_NUMERIC = -1;

        /// <summary>
        /// These have the same values as TWOSTATE_POPUP_ON and TWOSTATE_POPUP_OFF.
        /// </summary>
        private const int ON_NUMERIC = 0;
        private const int OFF_NUMERIC = 1;
        //				
        // used by Simberby and Newborn
        //
        private const int COMPLIMIT = 35;  // setting the lung compliance to min means that 
        // its value becomes 35. If the unit is 70-Kg, its
        // normal compliance is 70, thus 35 means 50% 
        private const int NORMAL_COMP_TRACKBAR_VALUE = 50;
        private const int DECREASED_COMP_TRACKBAR_VALUE = 20;
        private const int RESMINLIMIT = 20; // 20 cm H2O/BPM/liter, without cyanose (blue skin-color) 
        private const int RESMAXLIMIT = 90; // 90 cm H2O/BPM/liter, with cyanose (blue skin-color)
        private const int RESONLIMIT = 50; // 50 cm H2O/BPM/liter, skin color normal

        /// <summary>
        /// Same numbers as the THREESTATE_POPUP constants; index 3 is only valid once a popup has
        /// NumStates 4.
        /// </summary>
        private const int MIN_SIMBABY_STATE = 0; // state for simbaby tongue, right and left lungs
        private const int MED_SIMBABY_STATE = 1; // state for simbaby tongue, right and left lungs
        private const int MAX_SIMBABY_STATE = 2; // state for simbaby tongue, right and left lungs
        private const int NOCHANGE_SIMBABY_STATE = 3; // state for simbaby tongue, right and left lungs

        /// <summary>
        /// Same numbers as the TWOSTATE_POPUP constants: 0 closed, 1 open, 2 no change, matching
        /// the closed and open images the setup loop puts on buttons 0 and 1.
        /// </summary>
        private const int CLOSED_VALDAVO_STATE = 0;
        private const int OPEN_VALDAVO_STATE = 1;
        private const int NOCHANGE_VALDAVO_STATE = 2;

        private GroupBox cyanoseGroupBox;
        private RadioButton enableCyanose;
        private RadioButton disableCyanose;
        private RadioButton noChangeCyanose;

        private GroupBox tongueAirwayBlockGroupBox;
        private RadioButton noChangeTongueBlock;
        private RadioButton noBlockTongueBlock;
        private RadioButton automaticTongueBlock;
        private GroupBox complianceGroupBox;
        private RadioButton noChangeCompliance;
        private RadioButton decreasedCompliance;
        private RadioButton normalCompliance;

        /// <summary>
        /// Three-state compliance popups, configured only in the SimBaby and SimNewB branch: 0
        /// decreased, 1 normal, 2 no change.
        /// </summary>
        private OpenSaveLibrary.ButtonMultiStatePopup LLungCompliance;
        private OpenSaveLibrary.ButtonMultiStatePopup RLungCompliance;

        /// <summary>
        /// One delegate instance subscribed to both compliance popups, so OnComplianceStateChanged
        /// receives StateChanged from either side.
        /// </summary>
        ButtonMultiStatePopup.PopupEventHandler compliance_3_2_handler;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Action buttons that doValdaVoLayout places on a shared left edge; their Click handlers
        /// are attached in InitializeEventHandlers.
        /// </summary>
        ScaledImageButton NotVentNotIntub;
        ScaledImageButton VentNotIntub;

        private System.Windows.Forms.Panel extLeftLungPanel;
        private System.Windows.Forms.Panel extRightLungPanel;
        private System.Windows.Forms.Label extLeftLungLabel;
        private System.Windows.Forms.Label extRightLungLabel;

        /// <summary>
        /// Holds the SimBaby trackbars and labels; the ValdaVo, ALS, SimJunior and SimMom branches
        /// each hide and disable it and shrink the form by its height.
        /// </summary>
        private System.Windows.Forms.Panel SimBabySpecificPanel;
        private System.Windows.Forms.CheckBox resLockButton;
        private System.Windows.Forms.Label rlungResLabel;
        private System.Windows.Forms.Label rlungCompLabel;
        private System.Windows.Forms.Label llungCompLabel;
        private System.Windows.Forms.Label llungResLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private OpenSaveLibrary.VolumeTrackBar llungCompTrackBar;
        private OpenSaveLibrary.VolumeTrackBar llungResTrackBar;
        private OpenSaveLibrary.VolumeTrackBar rlungCompTrackBar;
        private OpenSaveLibrary.VolumeTrackBar rlungResTrackBar;
        private System.Windows.Forms.PictureBox simbabyTorsoImage;
        private OpenSaveLibrary.ButtonMultiStatePopup cyanose;
        private System.Windows.Forms.Label infoLabel;

        /// <summary>
        /// Popups that go through the shared setup loop in initCustomComponents; which popups it
        /// holds, and their order, depend on the runtime mode.
        /// </summary>
        private System.Collections.ArrayList Obstructions;

        public AirwayAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Sending the torso image to the bottom of the z-order keeps the popups placed over it
            // visible.
            TorsoImage.SendToBack();
			// AdjustLayout runs before initCustomComponents, so the mode layouts called from there
			// can still move or resize what it set.
			AdjustLayout();
            initCustomComponents();
			// Handlers are attached after setup has assigned every State, so any StateChanged
			// raised by those assignments does not reach OnComplianceStateChanged.
			InitializeEventHandlers();
            InitializeToolTip();
		}

        private void InitializeToolTip()
        {
            // One ToolTip serves all controls and shows after 500 ms; its texts come from
            // Params.resTranslate like the captions.
            System.Windows.Forms.ToolTip tt = new ToolTip();
            tt.InitialDelay = 500;
            tt.SetToolTip(VentNotIntub, Params.resTranslate("VentNotIntubText"));
            tt.SetToolTip(NotVentNotIntub, Params.resTranslate("notVentNotIntubText"));
            tt.SetToolTip(Reset, Params.resTranslate("resetAllText"));
            
            if (RuntimeModeController.IsValdaVoMode())
            {

                
            }

            tt.SetToolTip(resLockButton,"");
            
            tt.SetToolTip(llungCompLabel, "");
            tt.SetToolTip(rlungCompLabel, "");
            tt.SetToolTip(llungResLabel, "");
            tt.SetToolTip(rlungResLabel, "");

            tt.SetToolTip(llungCompTrackBar, "");
            tt.SetToolTip(rlungCompTrackBar, "");
            tt.SetToolTip(llungResTrackBar, "");
            tt.SetToolTip(rlungResTrackBar, "");
        }

		private void InitializeEventHandlers()
		{
            // Both compliance popups share one handler, while the Reset and ventilation buttons
            // each get their own, kept in the event fields declared above.
            compliance_3_2_handler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(OnComplianceStateChanged);
            LLungCompliance.StateChanged += compliance_3_2_handler;
            RLungCompliance.StateChanged += compliance_3_2_handler;

            resetHandler = new EventHandler(OnResetClicked);
            Reset.Click += resetHandler;

            ventNotIntubHandler = new EventHandler(OnVentNotIntubClicked);
            VentNotIntub.Click += ventNotIntubHandler;
            
            notVentNotIntubHandler = new EventHandler(OnNotVentNotIntubClicked);
            NotVentNotIntub.Click += notVentNotIntubHandler;
        }

        

		private void initCustomComponents()
		{
			// The window title and common labels are translated first, whatever the mode.
			Text = Params.resTranslate("titleAirwayText");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
			delayLabel.Text = Params.resTranslate("delayText");
			minuteLabel.Text = Params.resTranslate("minuteText");
			secondLabel.Text = Params.resTranslate("secText");

            // The list is rebuilt per mode. The ValdaVo and ALS modes get all ten popups, SimMom
            // gets four, SimJunior gets four in a different order, and every other mode gets
            // seven, without Trismus, CRM or RPNeumo.
            Obstructions = new System.Collections.ArrayList();

            // ValdaVo and ALS use the same ten-entry list, in index-constant order.
            if (RuntimeModeController.IsValdaVoMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] { Trismus, Tongue, Pharyngeal, Larynges, CRM, RLung, LLung, Stomach, RPNeumo, LPNeumo });
            }
            else if (RuntimeModeController.IsAlsIAMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] { Trismus, Tongue, Pharyngeal, Larynges, CRM, RLung, LLung, Stomach, RPNeumo, LPNeumo });
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] { Tongue, RLung, LLung, RPNeumo });
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // SimJunior puts LLung before RLung, unlike every other list.
                Obstructions.AddRange(new ButtonMultiStatePopup[] { Tongue, LLung, RLung, Stomach });
            }
            else
            {
                // SimBaby and SimNewB take this list when none of the checks above matches them,
                // so Tongue, RLung and LLung go through the loop before their branch turns them
                // into four-state popups.
                Obstructions.AddRange(new ButtonMultiStatePopup[] { Tongue, Pharyngeal, Larynges, RLung, LLung, Stomach, LPNeumo, });
            }

            // Images are read by name from an embedded resource set in this assembly;
            // ResourceManager.GetObject returns null for a name it cannot find, and the cast to
            // Image then passes that null on.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
                "ValdaVo.midero_common_scenario_files.AirwayButtonImagesNew", 
                System.Reflection.Assembly.GetExecutingAssembly());

            Image closedImage = (Image)rm.GetObject("ClosedButtonImage");
            Image openImage = (Image)rm.GetObject("OpenButtonImage");
            Image minImage = (Image)rm.GetObject("minButtonImage");
            Image medImage = (Image)rm.GetObject("medButtonImage");
            Image maxImage = (Image)rm.GetObject("maxButtonImage");
            Image cyanoseEnableImage = (Image)rm.GetObject("cyanosisEnableImage");
            Image cyanoseDisableImage = (Image)rm.GetObject("cyanosisDisableImage");

            // Back colors are set on every popup, whether or not it is in Obstructions, so hidden
            // ones match the form as well.
            Trismus.BackColor = this.BackColor;
            Pharyngeal.BackColor = this.BackColor;
            CRM.BackColor = this.BackColor;
            Larynges.BackColor = this.BackColor;
            RLung.BackColor = this.BackColor;
            LLung.BackColor = this.BackColor;
            Stomach.BackColor = this.BackColor;
            RPNeumo.BackColor = this.BackColor;
            LPNeumo.BackColor = this.BackColor;
            Tongue.BackColor = this.BackColor;

            cyanose.BackColor = this.BackColor;
            RLungCompliance.BackColor = this.BackColor;
            LLungCompliance.BackColor = this.BackColor;

            foreach (ButtonMultiStatePopup b in Obstructions)
            {
                // The shared setup gives a 500 ms timer delay, state changes only on click, closed
                // and open images on buttons 0 and 1, and a plain control-colored button 2 for no
                // change.
                b.TimerDelay = 500;
                b.Behaviour = OpenSaveLibrary.Behaviours.StateChangesOnlyOnClick;
                b.Buttons[0].ButtonImage = closedImage;
                b.Buttons[1].ButtonImage = openImage;
                b.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

                //For some reason, the buttons are not hidden (the button images) before the size of the control has been updated.
                b.ButtonTexts[0] = Params.resTranslate("Closed");
                b.ButtonTexts[1] = Params.resTranslate("Open");
                b.ButtonTexts[2] = Params.resTranslate("noChange");

                // NumStates is set before State so that index 2 (NOCHANGE_VALDAVO_STATE) is valid
                // when it is assigned. Every obstruction therefore starts as "no change".
                b.NumStates = 3;
                b.State = NOCHANGE_VALDAVO_STATE;

                b.ItemWidth = 65;
            }

            // These replace the loop's Closed and Open captions on buttons 0 and 1 for popups
            // whose choice is on/off, enabled/disabled or pneumothorax/normal; the state indices
            // keep their meaning.
            Trismus.ButtonTexts[0] = Params.resTranslate("On");
            Trismus.ButtonTexts[1] = Params.resTranslate("Off");

            CRM.ButtonTexts[0] = Params.resTranslate("On");
            CRM.ButtonTexts[1] = Params.resTranslate("Off");

            RPNeumo.ButtonTexts[0] = Params.resTranslate("pneumothoraxTextSplit");
            RPNeumo.ButtonTexts[1] = Params.resTranslate("NormalText");

            LPNeumo.ButtonTexts[0] = Params.resTranslate("pneumothoraxTextSplit");
            LPNeumo.ButtonTexts[1] = Params.resTranslate("NormalText");

            Stomach.ButtonTexts[0] = Params.resTranslate("Enabled");
            Stomach.ButtonTexts[1] = Params.resTranslate("Disabled");

            Pharyngeal.ButtonTexts[0] = Params.resTranslate("On");
            Pharyngeal.ButtonTexts[1] = Params.resTranslate("Off");

            Larynges.ButtonTexts[0] = Params.resTranslate("On");
            Larynges.ButtonTexts[1] = Params.resTranslate("Off");

            // SimBaby and SimNewB share this branch; SimNewB then hides most remaining controls,
            // leaving RLung, LLung and cyanose as the only popups not hidden here.
            if (RuntimeModeController.IsSimBabyMode() || RuntimeModeController.IsSimNewBMode())
            {
                Trismus.Visible = false;
                CRM.Visible = false;
                RPNeumo.Visible = false;

                if (RuntimeModeController.IsSimNewBMode())
                {
                    tongueAirwayBlockGroupBox.Visible = false;
                    Tongue.Visible = false;
                    Pharyngeal.Visible = false;
                    Larynges.Visible = false;
                    CRM.Visible = false;
                    Stomach.Visible = false;
                    LPNeumo.Visible = false;
                    RLungCompliance.Visible = false;
                    LLungCompliance.Visible = false;
                }

                // These move from the three states the loop gave to four; NumStates again comes
                // before State so that NOCHANGE_SIMBABY_STATE, 3, is valid when assigned.
                Tongue.NumStates = 4;
                RLung.NumStates = 4;
                LLung.NumStates = 4;

                Tongue.State = NOCHANGE_SIMBABY_STATE;
                RLung.State = NOCHANGE_SIMBABY_STATE;
                LLung.State = NOCHANGE_SIMBABY_STATE;

                // Four-state popups get narrower items than the 65 used for three states.
                Tongue.ItemWidth = 50;
                RLung.ItemWidth = 60;
                LLung.ItemWidth = 60;

                // In this layout button 0 is normal and button 2 is max, with images min → med →
                // max. This is the reverse of ValdaVo, where button 0 of Tongue and the lungs is
                // the max or complete state.
                Tongue.ButtonTexts[0] = Params.resTranslate("ShortNormalText") + ".";
                Tongue.ButtonTexts[1] = Params.resTranslate("ShortMediumText") + ".";
                Tongue.ButtonTexts[2] = Params.resTranslate("Max") + ".";
                Tongue.ButtonTexts[3] = Params.resTranslate("noChange");

                RLung.ButtonTexts[0] = Params.resTranslate("NormalText");
                RLung.ButtonTexts[1] = Params.resTranslate("increasedText");
                RLung.ButtonTexts[2] = Params.resTranslate("completeText");
                RLung.ButtonTexts[3] = Params.resTranslate("noChange");

                LLung.ButtonTexts[0] = Params.resTranslate("NormalText");
                LLung.ButtonTexts[1] = Params.resTranslate("increasedText");
                LLung.ButtonTexts[2] = Params.resTranslate("completeText");
                LLung.ButtonTexts[3] = Params.resTranslate("noChange");

                Tongue.Buttons[0].ButtonImage = minImage;
                Tongue.Buttons[1].ButtonImage = medImage;
                Tongue.Buttons[2].ButtonImage = maxImage;
                Tongue.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                RLung.Buttons[0].ButtonImage = minImage;
                RLung.Buttons[1].ButtonImage = medImage;
                RLung.Buttons[2].ButtonImage = maxImage;
                RLung.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                LLung.Buttons[0].ButtonImage = minImage;
                LLung.Buttons[1].ButtonImage = medImage;
                LLung.Buttons[2].ButtonImage = maxImage;
                LLung.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                // Cyanose is configured only in this branch; each other mode branch hides it.
                cyanose.Buttons[0].ButtonImage = cyanoseEnableImage;
                cyanose.Buttons[1].ButtonImage = cyanoseDisableImage;
                cyanose.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                cyanose.ButtonTexts[0] = Params.resTranslate("enableText");
                cyanose.ButtonTexts[1] = Params.resTranslate("disableText");
                cyanose.ButtonTexts[2] = Params.resTranslate("noChange");



                // As in the loop, NumStates is set before State, and state 2 is no change.
                cyanose.NumStates = 3;
                cyanose.State = NOCHANGE_VALDAVO_STATE;

                cyanose.ItemWidth = 65;


                // The compliance popups reuse the closed and open images, with button 0 meaning
                // decreased and button 1 meaning normal.
                LLungCompliance.Buttons[0].ButtonImage = closedImage;
                LLungCompliance.Buttons[1].ButtonImage = openImage;
                LLungCompliance.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                LLungCompliance.ButtonTexts[0] = Params.resTranslate("Decreased");
                LLungCompliance.ButtonTexts[1] = Params.resTranslate("NormalText");
                LLungCompliance.ButtonTexts[2] = Params.resTranslate("noChange");

                LLungCompliance.NumStates = 3;
                LLungCompliance.State = NOCHANGE_VALDAVO_STATE;

                LLungCompliance.ItemWidth = 65;

                RLungCompliance.Buttons[0].ButtonImage = closedImage;
                RLungCompliance.Buttons[1].ButtonImage = openImage;
                RLungCompliance.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                RLungCompliance.ButtonTexts[0] = Params.resTranslate("Decreased");
                RLungCompliance.ButtonTexts[1] = Params.resTranslate("NormalText");
                RLungCompliance.ButtonTexts[2] = Params.resTranslate("noChange");

                RLungCompliance.NumStates = 3;
                RLungCompliance.State = NOCHANGE_VALDAVO_STATE;

                RLungCompliance.ItemWidth = 65;

                tongueAirwayBlockGroupBox.Text = Params.resTranslate("UpperAirwayObstructionText");
                automaticTongueBlock.Text = Params.resTranslate("Automatic");
                noBlockTongueBlock.Text = Params.resTranslate("No block");
                noChangeTongueBlock.Text = Params.resTranslate("noChange");
                

                // doSimBabyLayout arranges the controls for this mode, and Invalidate asks for a
                // repaint with the new layout.
                doSimBabyLayout();
                Invalidate();

            }
            else if (RuntimeModeController.IsValdaVoMode())
            {
                // For ValdaVo, button 0 of Tongue and the lungs is the full obstruction, with the
                // max image, and button 1 is normal. This is the opposite of the four-state baby
                // layout.
                Tongue.ButtonTexts[0] = Params.resTranslate("Max") + ".";
                Tongue.ButtonTexts[1] = Params.resTranslate("ShortNormalText") + ".";

                RLung.ButtonTexts[0] = Params.resTranslate("completeText");
                RLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                LLung.ButtonTexts[0] = Params.resTranslate("completeText");
                LLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                Tongue.Buttons[0].ButtonImage = maxImage;
                Tongue.Buttons[1].ButtonImage = minImage;

                RLung.Buttons[0].ButtonImage = maxImage;
                RLung.Buttons[1].ButtonImage = minImage;

                LLung.Buttons[0].ButtonImage = maxImage;
                LLung.Buttons[1].ButtonImage = minImage;

                // Reset gets its caption only in the ValdaVo, ALS, SimJunior and SimMom branches.
                Reset.Text = Params.resTranslate("resetAllText");

                // doValdaVoLayout sets Width to 564 and moves the action buttons; the height is
                // changed separately below.
                doValdaVoLayout();

                SimBabySpecificPanel.Visible = false;
                SimBabySpecificPanel.Enabled = false;

                // These groups are disabled here, and doValdaVoLayout also hides the tongue-block
                // group.
                cyanoseGroupBox.Enabled = false;
                tongueAirwayBlockGroupBox.Enabled = false;
                complianceGroupBox.Enabled = false;
                cyanose.Visible = false;

                // Hiding the SimBaby panel leaves empty space, so the form shrinks by that panel's
                // height; for example, a 700-pixel form with a 250-pixel panel becomes 450 pixels
                // high.
                this.Height -= SimBabySpecificPanel.Height;
                Invalidate();
            }

            else if (RuntimeModeController.IsAlsIAMode())
            {
                // ALS remaps only the lungs; Tongue keeps the loop's Closed and Open captions and
                // images.
                RLung.ButtonTexts[0] = Params.resTranslate("completeText");
                RLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                LLung.ButtonTexts[0] = Params.resTranslate("completeText");
                LLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                RLung.Buttons[0].ButtonImage = maxImage;
                RLung.Buttons[1].ButtonImage = minImage;

                LLung.Buttons[0].ButtonImage = maxImage;
                LLung.Buttons[1].ButtonImage = minImage;

                Reset.Text = Params.resTranslate("resetAllText");

                // ALS uses its own layout method, and the rest of this branch matches the ValdaVo
                // branch.
                doAlsIALayout();

                SimBabySpecificPanel.Visible = false;
                SimBabySpecificPanel.Enabled = false;

                cyanoseGroupBox.Enabled = false;
                tongueAirwayBlockGroupBox.Enabled = false;
                complianceGroupBox.Enabled = false;
                cyanose.Visible = false;

                this.Height -= SimBabySpecificPanel.Height;
                Invalidate();
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // Tongue and Stomach become four-state popups here, with NumStates again set
                // before State.
                Tongue.NumStates = 4;
                Tongue.State = NOCHANGE_SIMBABY_STATE;
                
                Tongue.ButtonTexts[0] = Params.resTranslate("ShortNormalText") + ".";
                Tongue.ButtonTexts[1] = Params.resTranslate("ShortMediumText") + ".";
                Tongue.ButtonTexts[2] = Params.resTranslate("Max") + ".";
                // Unlike the baby branch, the no-change caption here also gets a trailing period.
                Tongue.ButtonTexts[3] = Params.resTranslate("noChange") + ".";

                RLung.ButtonTexts[0] = Params.resTranslate("completeText");
                RLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                LLung.ButtonTexts[0] = Params.resTranslate("completeText");
                LLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                Stomach.NumStates = 4;
                Stomach.State = NOCHANGE_SIMBABY_STATE;
                // The Stomach choices are empty, open, inflate and no change, and button 2 borrows
                // the medium image.
                Stomach.ButtonTexts[0] = Params.resTranslate("Empty");
                Stomach.ButtonTexts[1] = Params.resTranslate("Open");
                Stomach.ButtonTexts[2] = Params.resTranslate("Inflate");
                Stomach.ButtonTexts[3] = Params.resTranslate("noChange");

                Stomach.Buttons[0].ButtonImage = closedImage;
                Stomach.Buttons[1].ButtonImage = openImage;
                Stomach.Buttons[2].ButtonImage = medImage;
                Stomach.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
   

                Tongue.Buttons[0].ButtonImage = minImage;
                Tongue.Buttons[1].ButtonImage = medImage;
                Tongue.Buttons[2].ButtonImage = maxImage;
                Tongue.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                RLung.Buttons[0].ButtonImage = maxImage;
                RLung.Buttons[1].ButtonImage = minImage;

                LLung.Buttons[0].ButtonImage = maxImage;
                LLung.Buttons[1].ButtonImage = minImage;

                Reset.Text = Params.resTranslate("resetAllText");

                doValdaVoLayout();

                SimBabySpecificPanel.Visible = false;
                SimBabySpecificPanel.Enabled = false;

                cyanoseGroupBox.Enabled = false;
                // SimJunior and SimMom enable the tongue-block group, while ValdaVo and ALS disable
                // it. doValdaVoLayout still hides it.
                tongueAirwayBlockGroupBox.Enabled = true;
                complianceGroupBox.Enabled = false;
                cyanose.Visible = false;
                CRM.Visible = false;
                LPNeumo.Visible = false;
                RPNeumo.Visible  = false;
                // RPNeumo is not in the SimJunior list, so the loop never set it; this puts it on
                // index 2, the no-change index of a three-state popup.
                RPNeumo.State = 2;
                Pharyngeal.Visible = false;
                Larynges.Visible = false;
                Trismus.Visible = false;

                this.Height -= SimBabySpecificPanel.Height;
                Invalidate();

            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                // Tongue.State is set near the end of this branch, after the height change, rather
                // than right after NumStates; the popup still starts on no change.
                Tongue.NumStates = 4;

                Tongue.ButtonTexts[0] = Params.resTranslate("ShortNormalText") + ".";
                Tongue.ButtonTexts[1] = Params.resTranslate("ShortMediumText") + ".";
                Tongue.ButtonTexts[2] = Params.resTranslate("Max") + ".";
                Tongue.ButtonTexts[3] = Params.resTranslate("noChange") + ".";

                RLung.ButtonTexts[0] = Params.resTranslate("completeText");
                RLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                LLung.ButtonTexts[0] = Params.resTranslate("completeText");
                LLung.ButtonTexts[1] = Params.resTranslate("NormalText");

                Tongue.Buttons[0].ButtonImage = minImage;
                Tongue.Buttons[1].ButtonImage = medImage;
                Tongue.Buttons[2].ButtonImage = maxImage;
                Tongue.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

                RLung.Buttons[0].ButtonImage = maxImage;
                RLung.Buttons[1].ButtonImage = minImage;

                LLung.Buttons[0].ButtonImage = maxImage;
                LLung.Buttons[1].ButtonImage = minImage;

                Reset.Text = Params.resTranslate("resetAllText");

                doValdaVoLayout();

                SimBabySpecificPanel.Visible = false;
                SimBabySpecificPanel.Enabled = false;

                cyanoseGroupBox.Enabled = false;
                tongueAirwayBlockGroupBox.Enabled = true;
                complianceGroupBox.Enabled = false;
                cyanose.Visible = false;
                CRM.Visible = false;
                LPNeumo.Visible = false;
                // RPNeumo, RLung, LLung and Tongue stay visible in SimMom, matching its four-entry
                // list.
                Pharyngeal.Visible = false;
                Stomach.Visible = false;
                Larynges.Visible = false;
                Trismus.Visible = false;

                this.Height -= SimBabySpecificPanel.Height;
                Tongue.State = NOCHANGE_SIMBABY_STATE;
                Invalidate();
            }

            // Descriptions are set in every mode, including on popups a branch has hidden.
            RLung.DescriptionText = Params.resTranslate("rightLungResistanceText");
            LLung.DescriptionText = Params.resTranslate("leftLungResistanceText");
            Tongue.DescriptionText = Params.resTranslate("tongueEdemaText");
            Larynges.DescriptionText = Params.resTranslate("laryngoText");
            Pharyngeal.DescriptionText = Params.resTranslate("pharyngealText");
            LPNeumo.DescriptionText = Params.resTranslate("leftPneumothoraxText");
            cyanose.DescriptionText = Params.resTranslate("cyanoseActionText");
            Stomach.DescriptionText = Params.resTranslate("stomachActionText");
            LLungCompliance.DescriptionText = Params.resTranslate("lungComplianceText");
            RLungCompliance.DescriptionText = Params.resTranslate("lungComplianceText");


            // Trismus, RPNeumo and CRM get descriptions only in ValdaVo, although ALS also keeps
            // them in its list; SimMom gives RPNeumo its own text key below.
            if (RuntimeModeController.IsValdaVoMode())
            {
                Trismus.DescriptionText = Params.resTranslate("trismusText");
                RPNeumo.DescriptionText = Params.resTranslate("rightPneumothoraxText");
                CRM.DescriptionText = Params.resTranslate("decreasedCRMText");
            }
            if (RuntimeModeController.IsSimMomMode())
            {
                RPNeumo.DescriptionText = Params.resTranslate("pneumothoraxText");
            }

            // Each label starts with its trackbar's current value as text.
            llungCompLabel.Text = llungCompTrackBar.CurrentValue.ToString();
            rlungCompLabel.Text = rlungCompTrackBar.CurrentValue.ToString();
            llungResLabel.Text = llungResTrackBar.CurrentValue.ToString();
            rlungResLabel.Text = rlungResTrackBar.CurrentValue.ToString();
        }

        /// <summary>
        /// Lays out controls to look like ValdaVo
        /// </summary>
        private void doValdaVoLayout()
        {
            // SimJunior and SimMom also use this layout, not just ValdaVo.
            Width = 564;
            // The torso bitmap is made transparent wherever it has the color of its top-left
            // pixel; the cast requires TorsoImage.Image to be a Bitmap, and the change is made to
            // that bitmap in place.
            simbabyTorsoImage.Visible = false;
            ((Bitmap)TorsoImage.Image).MakeTransparent(((Bitmap)TorsoImage.Image).GetPixel(0, 0));
            tongueAirwayBlockGroupBox.Visible = false;
            NotVentNotIntub.Visible = true;
            VentNotIntub.Visible = true;
            Reset.Visible = true;
            // This centres the buttons in the strip left of the torso, using integer division; for
            // example, Left 200 and a button width of 80 give 100 - 40 = 60.
            int offset = TorsoImage.Left / 2 - NotVentNotIntub.Width / 2;
            // A non-positive offset, when half the torso's Left is no more than half the button
            // width (Left 60 and width 130 give -35), falls back to 20 pixels.
            if (offset <= 0) offset = 20;
            // All three buttons share this left edge, computed from NotVentNotIntub's width alone,
            // and their Y positions stay as they were.
            NotVentNotIntub.Location = new System.Drawing.Point(offset, NotVentNotIntub.Location.Y); ;
            VentNotIntub.Location = new System.Drawing.Point(offset, VentNotIntub.Location.Y);
            Reset.Location = new System.Drawing.Point(offset, Reset.Location.Y);
        }
    }
}
