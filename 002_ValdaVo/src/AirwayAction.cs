/*
 * Configures a window for choosing airway states, including obstructions, lung resistance and
 * compliance, cyanosis and stomach, together with a delay in minutes and seconds. The window's
 * layout depends on which manikin mode RuntimeModeController reports. The constructor first builds
 * the designer controls and then calls initCustomComponents. That method collects the obstruction
 * popups for the current mode into Obstructions and gives them a common closed/open/no-change
 * setup. A per-mode branch then rewrites texts, images and state counts, hides unused controls and
 * shortens the form. Event handlers and tooltips are attached only after this setup.
 * doValdaVoLayout is shared by the ValdaVo, SimJunior and SimMom branches; it fixes the width and
 * places the ventilation and reset buttons to the left of the torso picture.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using OpenSaveLibrary;


namespace ValdaVo 
{
	public partial class AirwayAction : ScenarioElement
	{
		#region private data members		

		/// <summary>
		/// Background picture for the obstruction popups. The constructor sends it to the back, and
		/// doValdaVoLayout uses its Left edge to place the buttons and makes its top-left pixel
		/// colour transparent.
		/// </summary>
		private System.Windows.Forms.PictureBox TorsoImage;
		private System.Windows.Forms.Label minuteLabel;
		private System.Windows.Forms.Label secondLabel;
		/// <summary>
		/// Delay, minute and second labels get translated texts in initCustomComponents.
		/// </summary>
		private System.Windows.Forms.Label delayLabel;
		private FormattedNumericUpDown minuteUpDown;
		private FormattedNumericUpDown secondUpDown;
		
		// Controls defined for all runtimes		
		#region Obstruction fields: Trismus, Pharyngeal, CRM, Larynges, RLung, LLung, Stomach, RPNeumo, LPNeumo, Tongue
		private OpenSaveLibrary.ButtonMultiStatePopup Trismus;
		private OpenSaveLibrary.ButtonMultiStatePopup Pharyngeal;
		private OpenSaveLibrary.ButtonMultiStatePopup CRM;
		private OpenSaveLibrary.ButtonMultiStatePopup Larynges;
		private OpenSaveLibrary.ButtonMultiStatePopup RLung;
		private OpenSaveLibrary.ButtonMultiStatePopup LLung;
		private OpenSaveLibrary.ButtonMultiStatePopup Stomach;
		private OpenSaveLibrary.ButtonMultiStatePopup RPNeumo;
		private OpenSaveLibrary.ButtonMultiStatePopup LPNeumo;
		private OpenSaveLibrary.ButtonMultiStatePopup Tongue;
		#endregion Obstruction fields: Trismus, Pharyngeal, CRM, Larynges, RLung, LLung, Stomach, RPNeumo, LPNeumo, Tongue
		
		
		/// <summary>
		/// Buttons made visible and positioned by doValdaVoLayout; their Click events go to
		/// OnNotVentNotIntubClicked, OnVentNotIntubClicked and OnResetClicked.
		/// </summary>
		private OpenSaveLibrary.ScaledImageButton NotVentNotIntub;
		private OpenSaveLibrary.ScaledImageButton VentNotIntub;
		private System.Windows.Forms.Button Reset;
		private System.ComponentModel.IContainer components;

		
		// Variables used for stand alone simulator
		private System.Windows.Forms.ImageList checkImageList;

		
		/// <summary>
		/// Positions of the obstruction popups. They match the list order built for ValdaVo and
		/// AlsIA: Trismus 0, Tongue 1, Pharyngeal 2, Larynges 3, CRM 4, RLung 5, LLung 6, Stomach
		/// 7, RPNeumo 8, LPNeumo 9.
		/// </summary>
		private const int TRISMUS_INDEX = 0;
		private const int TOUNGE_INDEX = 1;
		private const int PHARYNGEAL_INDEX = 2;
		private const int LARYNGES_INDEX = 3;
		private const int CRM_INDEX = 4;
		private const int RLUNG_INDEX = 5;
		private const int LLUNG_INDEX = 6;
		private const int STOMACH_INDEX = 7;
		private const int RPNeumo_INDEX = 8;
		private const int LPNeumo_INDEX = 9;

		#region SimBaby spesific elements.

		/// <summary>
		/// Further indexes for the SimBaby-specific settings. They do not continue the 0 to 9 run
		/// of the obstruction indexes.
		/// </summary>
		private const int COMPLIANCE_INDEX = 14;
		private const int TONGUEBLOCK_INDEX = 18;
		private const int CYANOSE_INDEX = 21;
		private const int MUTE_INDEX = 22;


		#region Controls used by SimBaby

		/// <summary>
		/// Group boxes of radio buttons for cyanosis, tongue block and compliance. The ValdaVo,
		/// AlsIA, SimJunior and SimMom branches disable the cyanosis and compliance boxes. Only
		/// SimBaby and SimNewB give the tongue-block box its texts.
		/// </summary>
		private System.Windows.Forms.GroupBox cyanoseGroupBox;
		private System.Windows.Forms.RadioButton enableCyanose;
		private System.Windows.Forms.RadioButton disableCyanose;
		private System.Windows.Forms.RadioButton noChangeCyanose;
		private System.Windows.Forms.GroupBox tongueAirwayBlockGroupBox;
		private System.Windows.Forms.RadioButton noChangeTongueBlock;
		private System.Windows.Forms.RadioButton noBlockTongueBlock;
		private System.Windows.Forms.RadioButton automaticTongueBlock;
		private System.Windows.Forms.GroupBox complianceGroupBox;
		private System.Windows.Forms.RadioButton noChangeCompliance;
		private System.Windows.Forms.RadioButton decreasedCompliance;
		private System.Windows.Forms.RadioButton normalCompliance;
		
		private System.Windows.Forms.Panel extLeftLungPanel;
		private System.Windows.Forms.Label extLeftLungLabel;
		private System.Windows.Forms.Panel extRightLungPanel;
		private System.Windows.Forms.Label extRightLungLabel;
		/// <summary>
		/// Holds the SimBaby-only controls. Every mode other than SimBaby and SimNewB hides it and
		/// subtracts its height from the form.
		/// </summary>
		private System.Windows.Forms.Panel SimBabySpecificPanel;

		/// <summary>
		/// Only a tooltip is set for this check box here, in every mode.
		/// </summary>
		private System.Windows.Forms.CheckBox resLockButton;
		private System.Windows.Forms.Label rlungResLabel;
		private System.Windows.Forms.Label rlungCompLabel;
		private System.Windows.Forms.Label llungCompLabel;
		private System.Windows.Forms.Label llungResLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Three-state popups that get images, texts and states only in SimBaby and SimNewB mode.
		/// Both compliance popups report state changes to OnComplianceStateChanged.
		/// </summary>
		private OpenSaveLibrary.ButtonMultiStatePopup cyanose;
		private OpenSaveLibrary.ButtonMultiStatePopup RLungCompliance;
		private OpenSaveLibrary.ButtonMultiStatePopup LLungCompliance;
		/// <summary>
		/// Their CurrentValue is copied into the four value labels at the end of
		/// initCustomComponents.
		/// </summary>
		private OpenSaveLibrary.VolumeTrackBar llungCompTrackBar;
		private OpenSaveLibrary.VolumeTrackBar llungResTrackBar;
		private OpenSaveLibrary.VolumeTrackBar rlungCompTrackBar;
		private OpenSaveLibrary.VolumeTrackBar rlungResTrackBar;
		private System.Windows.Forms.PictureBox simbabyTorsoImage;

		// Potential states for three state popup controls
		private const int THREESTATE_POPUP_OFF = 0;
		/// <summary>
		/// Three-state popups use 0 off, 1 medium, 2 max, with no change as the last index, 3.
		/// </summary>
		private const int THREESTATE_POPUP_MED = 1;
		private const int THREESTATE_POPUP_MAX = 2;
		private const int THREESTATE_POPUP_NOCHANGE = 3;
		
		// Potential states for two state popup controls
		private const int TWOSTATE_POPUP_ON = 0;
		/// <summary>
		/// Two-state popups put no change after the two real states, at index 2.
		/// TWOSTATE_POPUP_NOCHANGE indexes the no-change button of cyanose and the compliance
		/// popups.
		/// </summary>
		private const int TWOSTATE_POPUP_OFF = 1;
		private const int TWOSTATE_POPUP_NOCHANGE = 2;

		// States for trackbars
		private const int MIN_NUMERIC = 0;
		/// <summary>
		/// Trackbar values run from 0 to 100. NOCHANGE_NUMERIC is -1, outside that range, so it
		/// cannot be confused with a real setting.
		/// </summary>
		private const int MED_NUMERIC = 50;
		private const int MAX_NUMERIC = 100;
		private const int NOCHANGE_NUMERIC = -1;
		// On off buttons
		private const int ON_NUMERIC = 0;
		/// <summary>
		/// ON_NUMERIC and OFF_NUMERIC are used as button indexes 0 and 1 on cyanose and the
		/// compliance popups.
		/// </summary>
		private const int OFF_NUMERIC = 1;
		
		#endregion Controls used by SimBaby

		// Some limits for lung compliance
		private const int COMPLIMIT = 35;
		/// <summary>
		/// COMPLIMIT (35) lies between the decreased (20) and normal (50) compliance trackbar
		/// values.
		/// </summary>
		private const int NORMAL_COMP_TRACKBAR_VALUE = 50;
		private const int DECREASED_COMP_TRACKBAR_VALUE = 20;
		// Some limits for lung resistance
		private const int RESMINLIMIT = 20;
		/// <summary>
		/// RESONLIMIT (50) lies between the resistance limits 20 and 90.
		/// </summary>
		private const int RESMAXLIMIT = 90;
		private const int RESONLIMIT = 50;

		private System.Windows.Forms.Label infoLabel;
		
		// Potential states for simbaby action
		private const int MIN_SIMBABY_STATE = 0;
		/// <summary>
		/// Four-state numbering used for Tongue, RLung and LLung in SimBaby and SimNewB, for Tongue
		/// in SimJunior and SimMom, and for Stomach in SimJunior. It is 0 min, 1 medium, 2 max, 3
		/// no change. The constants also index ButtonTexts and Buttons.
		/// </summary>
		private const int MED_SIMBABY_STATE = 1;
		private const int MAX_SIMBABY_STATE = 2;
		private const int NOCHANGE_SIMBABY_STATE = 3;

		// Potential states for CRM action
		private const int CLOSED_VALDAVO_STATE = 0;
		/// <summary>
		/// Three-state numbering for every popup in Obstructions: 0 closed, 1 open, 2 no change.
		/// The common loop in initCustomComponents starts every listed popup at 2.
		/// </summary>
		private const int OPEN_VALDAVO_STATE = 1;
		private const int NOCHANGE_VALDAVO_STATE = 2;

		#endregion


		
		/// <summary>
		/// ArrayList of ButtonMultiStatePopup, rebuilt in initCustomComponents. Its length depends
		/// on the mode: 10 for ValdaVo and AlsIA, 4 for SimMom and SimJunior, and 7 otherwise. Only
		/// popups in this list get the common three-state setup.
		/// </summary>
		ArrayList Obstructions;
		// Parameter delegates
		event EventHandler resetHandler;
		/// <summary>
		/// These fields keep the delegates that InitializeEventHandlers attaches to the Reset,
		/// VentNotIntub and NotVentNotIntub Click events.
		/// </summary>
		event EventHandler ventNotIntubHandler;
		event EventHandler notVentNotIntubHandler;

		// Event handlers
		ButtonMultiStatePopup.PopupEventHandler compliance_3_2_handler;

		#endregion private data members

		#region public initialization methods

		/// <summary>
		/// Everything after InitializeComponent relies on the controls it creates.
		/// initCustomComponents runs before InitializeEventHandlers, so the initial State
		/// assignments on the compliance popups happen before OnComplianceStateChanged is
		/// subscribed.
		/// </summary>
		public AirwayAction()
		{
			InitializeComponent();
			// Moving the torso picture to the back of the z-order keeps the popups placed over it
			// visible.
			TorsoImage.SendToBack();
			AdjustLayout();
			initCustomComponents();
			InitializeEventHandlers();
			InitializeToolTip();
		}
	
		/// <summary>
		/// A single ToolTip with a 500 ms initial delay serves every control. Each lung's value
		/// label and trackbar share one resource text, for compliance or for resistance.
		/// </summary>
		void InitializeToolTip()
		{
			ToolTip toolTip = new ToolTip();
			toolTip.InitialDelay = 500;

			toolTip.SetToolTip(VentNotIntub, Params.resTranslate("VentNotIntubText") );
			toolTip.SetToolTip(NotVentNotIntub, Params.resTranslate("notVentNotIntubText") );
			toolTip.SetToolTip(Reset, Params.resTranslate("resetAllText") );
			RuntimeModeController.IsValdaVoMode();

			// These tooltips are set in every mode, including modes where the controls are hidden.
			toolTip.SetToolTip(resLockButton, Params.resTranslate("ResLockButtonToolTip"));

			toolTip.SetToolTip(llungCompLabel, Params.resTranslate("LungComplianceToolTip"));
			toolTip.SetToolTip(rlungCompLabel, Params.resTranslate("LungComplianceToolTip"));
			toolTip.SetToolTip(llungResLabel, Params.resTranslate("LungResistanceToolTip"));
			toolTip.SetToolTip(rlungResLabel, Params.resTranslate("LungResistanceToolTip"));

			toolTip.SetToolTip(llungCompTrackBar, Params.resTranslate("LungComplianceToolTip"));
			toolTip.SetToolTip(rlungCompTrackBar, Params.resTranslate("LungComplianceToolTip"));
			toolTip.SetToolTip(llungResTrackBar, Params.resTranslate("LungResistanceToolTip"));
			toolTip.SetToolTip(rlungResTrackBar, Params.resTranslate("LungResistanceToolTip"));
		}

		/// <summary>
		/// Both compliance popups share one delegate instance, so a single handler,
		/// OnComplianceStateChanged, serves the left and right lung.
		/// </summary>
		void InitializeEventHandlers()
		{
			// Create delegate for compliance state changed = 3 states on this action
			compliance_3_2_handler = new ButtonMultiStatePopup.PopupEventHandler(OnComplianceStateChanged);

			LLungCompliance.StateChanged += compliance_3_2_handler;
			RLungCompliance.StateChanged += compliance_3_2_handler;

			// Each delegate is created once, stored in its field, and then added to the matching
			// button's Click event.
			resetHandler = new EventHandler(this.OnResetClicked);
			Reset.Click += resetHandler;
			
			ventNotIntubHandler = new EventHandler(this.OnVentNotIntubClicked);
			VentNotIntub.Click += ventNotIntubHandler;

			notVentNotIntubHandler = new EventHandler(this.OnNotVentNotIntubClicked);
			NotVentNotIntub.Click += notVentNotIntubHandler;
	
		}

		/// <summary>
		/// Translates the titles, fills Obstructions for the current mode, and gives each listed
		/// popup the closed/open/no-change setup. It then applies per-control text overrides and
		/// lets one mode branch change state counts, images and visibility. Description texts and
		/// trackbar labels are set last, for every mode. The mode checks run in order, and the
		/// first one that matches picks the branch.
		/// </summary>
		void initCustomComponents()
		{
			//Adding controls specific for runtime
			Text = Params.resTranslate("titleAirwayText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			delayLabel.Text = Params.resTranslate("delayText");
			minuteLabel.Text = Params.resTranslate("minuteText");
			secondLabel.Text = Params.resTranslate("secText");
			
			// A new list is created on every call, so nothing remains from an earlier
			// configuration.
			Obstructions = new ArrayList();		
			
			if (RuntimeModeController.IsValdaVoMode() )
			{
				// In ValdaVo and AlsIA modes the list order follows the *_INDEX constants, Trismus
				// at 0 through LPNeumo at 9. The other modes' lists skip entries and reorder them,
				// so a list position there does not match those constants.
				Obstructions.AddRange( 
					new ButtonMultiStatePopup[] { 
						Trismus, Tongue, Pharyngeal, Larynges, CRM, RLung, LLung, Stomach, RPNeumo, LPNeumo } );
			}
			else if (RuntimeModeController.IsAlsIAMode() )
			{
				// AlsIA uses the same ten popups in the same order as ValdaVo.
				Obstructions.AddRange( 
					new ButtonMultiStatePopup[] { 
						Trismus, Tongue, Pharyngeal, Larynges, CRM, RLung, LLung, Stomach, RPNeumo, LPNeumo } );
			}
			else if ( RuntimeModeController.IsSimMomMode() )
			{
				// SimMom lists only Tongue, RLung, LLung and RPNeumo. Its later branch hides CRM,
				// LPNeumo, Pharyngeal, Stomach, Larynges and Trismus, which did not get the common
				// setup.
				Obstructions.AddRange( 
					new ButtonMultiStatePopup[] { 
						Tongue, RLung, LLung, RPNeumo } );
			}
			else if ( RuntimeModeController.IsSimJuniorMode() )
			{
				// SimJunior lists Tongue, LLung, RLung and Stomach. Its later branch hides CRM,
				// LPNeumo, RPNeumo, Pharyngeal, Larynges and Trismus.
				Obstructions.AddRange( 
					new ButtonMultiStatePopup[] { 
						Tongue, LLung, RLung, Stomach} );

			}
			else {
				// Any other mode, including SimBaby and SimNewB, leaves out Trismus, CRM and
				// RPNeumo. The SimBaby/SimNewB branch then hides those three.
				Obstructions.AddRange( 
					new ButtonMultiStatePopup[] { 
						Tongue, Pharyngeal, Larynges, RLung, LLung, Stomach, LPNeumo } );

			}
			
			// Button images are fetched by name from an embedded resource set in this assembly. A
			// name with no matching entry gives a null image.
			ResourceManager resources = new ResourceManager("ValdaVo.midero_common_scenario_files.AirwayButtonImagesNew", System.Reflection.Assembly.GetExecutingAssembly());
			System.Drawing.Image closedImage = (System.Drawing.Image)resources.GetObject("ClosedButtonImage");
			System.Drawing.Image openImage = (System.Drawing.Image)resources.GetObject("OpenButtonImage");
			System.Drawing.Image minImage = (System.Drawing.Image)resources.GetObject("minButtonImage");
			System.Drawing.Image medImage = (System.Drawing.Image)resources.GetObject("medButtonImage");
			System.Drawing.Image maxImage = (System.Drawing.Image)resources.GetObject("maxButtonImage");
			
			// Only for simbaby
			System.Drawing.Image enabledCyanosis = (System.Drawing.Image)resources.GetObject("cyanosisEnableImage");
			System.Drawing.Image disabledCyanosis = (System.Drawing.Image)resources.GetObject("cyanosisDisableImage");
			

			// Adjust BackColor on all controls with three buttons
			Trismus.BackColor = BackColor;
			Pharyngeal.BackColor = BackColor;
			CRM.BackColor = BackColor;
			Larynges.BackColor = BackColor;
			RLung.BackColor = BackColor;
			LLung.BackColor = BackColor;
			Stomach.BackColor = BackColor;
			RPNeumo.BackColor = BackColor;
			LPNeumo.BackColor = BackColor;
			Tongue.BackColor = BackColor;
			cyanose.BackColor = BackColor;
			RLungCompliance.BackColor = BackColor;
			LLungCompliance.BackColor = BackColor;

			// All have two states + unselected state, so init common properties
			foreach (ButtonMultiStatePopup buttonMultiState in Obstructions)
			{
				buttonMultiState.TimerDelay = 500;
				buttonMultiState.Behaviour = Behaviours.FixedStates;
				
				buttonMultiState.Buttons[0].ButtonImage = closedImage;
				buttonMultiState.Buttons[1].ButtonImage = openImage;
				buttonMultiState.Buttons[2].BackColor = Color.FromKnownColor(KnownColor.Control);
				buttonMultiState.ButtonTexts[0] = Params.resTranslate("Closed");
				buttonMultiState.ButtonTexts[1] = Params.resTranslate("Open");
				buttonMultiState.ButtonTexts[2] = Params.resTranslate("noChange");
				buttonMultiState.NumStates = 3;
				buttonMultiState.State = NOCHANGE_VALDAVO_STATE;
				buttonMultiState.ItemWidth = 65;
			}
			
			// some properties need additional customizing
			Trismus.ButtonTexts[0] = Params.resTranslate("On");
			Trismus.ButtonTexts[1] = Params.resTranslate("Off");
			CRM.ButtonTexts[0] = Params.resTranslate("On");
			CRM.ButtonTexts[1] = Params.resTranslate("Off");
			
			// On the pneumothorax popups, state 0 is pneumothorax and state 1 is normal.
			RPNeumo.ButtonTexts[0] = Params.resTranslate("pneumothoraxTextSplit");
			RPNeumo.ButtonTexts[1] = Params.resTranslate("NormalText");
			LPNeumo.ButtonTexts[0] = Params.resTranslate("pneumothoraxTextSplit");
			LPNeumo.ButtonTexts[1] = Params.resTranslate("NormalText");
			

			// SimJunior later replaces Stomach's two texts with four states.
			Stomach.ButtonTexts[0] = Params.resTranslate("Enabled");
			Stomach.ButtonTexts[1] = Params.resTranslate("Disabled");

			Pharyngeal.ButtonTexts[0] = Params.resTranslate("On");
			Pharyngeal.ButtonTexts[1] = Params.resTranslate("Off");
			Larynges.ButtonTexts[0] = Params.resTranslate("On");
			Larynges.ButtonTexts[1] = Params.resTranslate("Off");
			
			// SimBaby and SimNewB use four-state Tongue and lung popups and the SimBaby-only
			// controls, so the ValdaVo-only popups are hidden first.
			if ( RuntimeModeController.IsSimBabyMode() ||  RuntimeModeController.IsSimNewBMode() )
			{
				///////////////////////////////////////////////////////
				// Disable the ValdaVo specific controls
				///////////////////////////////////////////////////////
				Trismus.Visible = false;
				// The ValdaVo-only popups Trismus, CRM and RPNeumo are hidden in both SimBaby and
				// SimNewB.
				CRM.Visible = false;
				RPNeumo.Visible = false;
				
				// SimNewB hides even more: the tongue-block box, Tongue, Pharyngeal, Larynges,
				// Stomach, LPNeumo and both compliance popups.
				if ( RuntimeModeController.IsSimNewBMode() ) 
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

				///////////////////////////////////////////////////////
				// Enable/adjust the SimBaby specific ones
				///////////////////////////////////////////////////////
				Tongue.NumStates = 4;
				// Tongue, RLung and LLung change from three to four states. No change therefore
				// moves from index 2 to 3, and the State is set to 3 below. Without this, they
				// would stay on state 2, which now means max or complete.
				RLung.NumStates = 4;
				LLung.NumStates = 4;
				Tongue.State = NOCHANGE_SIMBABY_STATE;
				RLung.State = NOCHANGE_SIMBABY_STATE;
				LLung.State = NOCHANGE_SIMBABY_STATE;
				
				// The four-state popups get narrower items than the 65 used for three states: 50
				// for Tongue and 60 for the lungs.
				Tongue.ItemWidth = 50;
				RLung.ItemWidth = 60;
				LLung.ItemWidth = 60;
				
				// A dot is added to the abbreviated tongue labels, but not to the no-change text.
				Tongue.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("ShortNormalText") + ".";
				Tongue.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("ShortMediumText") + ".";
				Tongue.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("Max") + ".";
				Tongue.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange");
				
				RLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("NormalText");
				RLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("increasedText");
				RLung.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("completeText");
				RLung.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange");
				
				LLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("NormalText");
				LLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("increasedText");
				LLung.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("completeText");
				LLung.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange");


				// Images follow the state order: minImage at 0, medImage at 1, maxImage at 2. The
				// no-change button 3 shows only the Control colour.
				Tongue.Buttons[MIN_SIMBABY_STATE].ButtonImage = minImage;
				Tongue.Buttons[MED_SIMBABY_STATE].ButtonImage = medImage;
				Tongue.Buttons[MAX_SIMBABY_STATE].ButtonImage = maxImage;
				Tongue.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				RLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = minImage;
				RLung.Buttons[MED_SIMBABY_STATE].ButtonImage = medImage;
				RLung.Buttons[MAX_SIMBABY_STATE].ButtonImage = maxImage;
				RLung.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				LLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = minImage;
				LLung.Buttons[MED_SIMBABY_STATE].ButtonImage = medImage;
				LLung.Buttons[MAX_SIMBABY_STATE].ButtonImage = maxImage;
				LLung.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				// Cyanosis and the compliance popups index their buttons with ON_NUMERIC (0),
				// OFF_NUMERIC (1) and TWOSTATE_POPUP_NOCHANGE (2). Their initial State is
				// NOCHANGE_VALDAVO_STATE, which is the same value, 2. These popups are only
				// configured in SimBaby and SimNewB modes.
				cyanose.Buttons[ON_NUMERIC].ButtonImage = enabledCyanosis;
				cyanose.Buttons[OFF_NUMERIC].ButtonImage = disabledCyanosis;
				cyanose.Buttons[TWOSTATE_POPUP_NOCHANGE].BackColor = Color.FromKnownColor(KnownColor.Control);
				cyanose.ButtonTexts[ON_NUMERIC] = Params.resTranslate("enableText");
				cyanose.ButtonTexts[OFF_NUMERIC] = Params.resTranslate("disableText");
				cyanose.ButtonTexts[TWOSTATE_POPUP_NOCHANGE] = Params.resTranslate("noChange");
				cyanose.NumStates = 3;
				cyanose.State = NOCHANGE_VALDAVO_STATE;
				cyanose.ItemWidth = 65;

				// In the compliance popups, button 0 ("Decreased") uses the closed image and
				// button 1 ("Normal") the open image.
				LLungCompliance.Buttons[ON_NUMERIC].ButtonImage = closedImage;
				LLungCompliance.Buttons[OFF_NUMERIC].ButtonImage = openImage;
				LLungCompliance.Buttons[TWOSTATE_POPUP_NOCHANGE].BackColor = Color.FromKnownColor(KnownColor.Control);
				LLungCompliance.ButtonTexts[ON_NUMERIC] = Params.resTranslate( "Decreased" );
				LLungCompliance.ButtonTexts[OFF_NUMERIC] = Params.resTranslate( "NormalText" );
				LLungCompliance.ButtonTexts[TWOSTATE_POPUP_NOCHANGE] = Params.resTranslate( "noChange" );
				LLungCompliance.NumStates = 3;
				LLungCompliance.State = NOCHANGE_VALDAVO_STATE;
				LLungCompliance.ItemWidth = 65;

				RLungCompliance.Buttons[ON_NUMERIC].ButtonImage = closedImage;
				RLungCompliance.Buttons[OFF_NUMERIC].ButtonImage = openImage;
				RLungCompliance.Buttons[TWOSTATE_POPUP_NOCHANGE].BackColor = Color.FromKnownColor(KnownColor.Control);
				RLungCompliance.ButtonTexts[ON_NUMERIC] = Params.resTranslate( "Decreased" );
				RLungCompliance.ButtonTexts[OFF_NUMERIC] = Params.resTranslate( "NormalText" );
				RLungCompliance.ButtonTexts[TWOSTATE_POPUP_NOCHANGE] = Params.resTranslate( "noChange" );
				RLungCompliance.NumStates = 3;
				RLungCompliance.State = NOCHANGE_VALDAVO_STATE;
				RLungCompliance.ItemWidth = 65;
				///////////////////////////////////////////////////////
				// Specific to popup groupboxes
				///////////////////////////////////////////////////////
				tongueAirwayBlockGroupBox.Text = Params.resTranslate("UpperAirwayObstructionText");
				// The tongue-block radio buttons get their texts only in SimBaby and SimNewB mode.
				automaticTongueBlock.Text = Params.resTranslate("Automatic");
				noBlockTongueBlock.Text = Params.resTranslate("No block");
				noChangeTongueBlock.Text = Params.resTranslate("noChange");

				// Modify pictures for multistate buttons
				doSimBabyLayout();

				// Invalidate asks the form to repaint with the changed layout.
				Invalidate();
			}
			else if ( RuntimeModeController.IsValdaVoMode() )
			{
				// In ValdaVo mode the state meanings are reversed from the SimBaby setup: state 0
				// shows Max or complete with maxImage, and state 1 shows normal with minImage. The
				// same index therefore means opposite things depending on the manikin, so anything
				// that reads Tongue, RLung or LLung states has to know which mode was active.
				Tongue.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("Max") + ".";
				Tongue.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("ShortNormalText") + ".";
				RLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				RLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");
				LLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				LLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");

				// Only buttons 0 and 1 are rewritten. Button 2 keeps the no-change text and colour
				// from the common loop, so these popups stay three-state in ValdaVo mode.
				Tongue.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				Tongue.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				RLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				RLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				LLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				LLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				
				Reset.Text = Params.resTranslate("resetAllText");
				// The layout runs before the SimBaby panel is hidden and the form height is
				// reduced.
				doValdaVoLayout();

				///////////////////////////////////////////////////////
				// Disable the SimBaby specific controls
				///////////////////////////////////////////////////////
			    // Those only used in valdaVo
			    SimBabySpecificPanel.Visible = false;

				// The SimBaby controls are disabled as well as hidden, so they cannot take input.
				SimBabySpecificPanel.Enabled = false;
				cyanoseGroupBox.Enabled = false;
				tongueAirwayBlockGroupBox.Enabled = false;
				complianceGroupBox.Enabled = false;

				cyanose.Visible = false;

				// Hiding the panel leaves its space in the form, so the form is shortened by the
				// panel's height. For example, a 150-pixel panel removes 150 pixels.
				Height -= SimBabySpecificPanel.Height;				
			    Invalidate();
			}
			else if ( RuntimeModeController.IsAlsIAMode() )
			{
				// AlsIA, SimJunior and SimMom also use state 0 for complete and state 1 for normal
				// on the lungs, as ValdaVo does. Only SimBaby and SimNewB put normal at state 0.
				RLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				RLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");
				LLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				LLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");

				// maxImage goes on state 0 (complete) and minImage on state 1 (normal), matching
				// the swapped texts above.
				RLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				RLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				LLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				LLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;

				Reset.Text = Params.resTranslate("resetAllText");
				doAlsIALayout();

				///////////////////////////////////////////////////////
				// Disable the SimBaby specific controls
				///////////////////////////////////////////////////////
				SimBabySpecificPanel.Visible = false;

				SimBabySpecificPanel.Enabled = false;
				cyanoseGroupBox.Enabled = false;
				tongueAirwayBlockGroupBox.Enabled = false;
				complianceGroupBox.Enabled = false;

				cyanose.Visible = false;

				Height -= SimBabySpecificPanel.Height;				
				Invalidate();
			}
			else if ( RuntimeModeController.IsSimJuniorMode() )
			{
				// In SimJunior, Tongue becomes four-state and starts at 3, no change. RLung and
				// LLung stay three-state with complete at 0 and normal at 1.
				Tongue.NumStates = 4;
				Tongue.State = NOCHANGE_SIMBABY_STATE;

				Tongue.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("ShortNormalText") + ".";
				Tongue.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("ShortMediumText") + ".";
				Tongue.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("Max") + ".";
				Tongue.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange") + ".";
				RLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				RLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");
				LLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				LLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");
				// Stomach is four-state only in SimJunior, where its states are empty, open,
				// inflate and no change. It uses the closed, open and medium images.
				Stomach.NumStates = 4;
				Stomach.State = NOCHANGE_SIMBABY_STATE;
				Stomach.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("Empty");
				Stomach.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("Open");
				Stomach.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("Inflate");
				Stomach.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange");
				Stomach.Buttons[MIN_SIMBABY_STATE].ButtonImage = closedImage;
				Stomach.Buttons[MED_SIMBABY_STATE].ButtonImage = openImage;
				Stomach.Buttons[MAX_SIMBABY_STATE].ButtonImage = medImage;
				Stomach.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				Tongue.Buttons[MIN_SIMBABY_STATE].ButtonImage = minImage;
				Tongue.Buttons[MED_SIMBABY_STATE].ButtonImage = medImage;
				Tongue.Buttons[MAX_SIMBABY_STATE].ButtonImage = maxImage;
				Tongue.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				RLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				RLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				LLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				LLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				Reset.Text = Params.resTranslate("resetAllText");

			    // SimJunior shares the ValdaVo layout, with its fixed width and button positions.
			    doValdaVoLayout();

				///////////////////////////////////////////////////////
				// Disable the SimBaby specific controls
				///////////////////////////////////////////////////////
			    SimBabySpecificPanel.Visible = false;

				SimBabySpecificPanel.Enabled = false;
				cyanoseGroupBox.Enabled = false;
				// tongueAirwayBlockGroupBox is enabled here, but doValdaVoLayout, called above, has
				// already made it invisible.
				tongueAirwayBlockGroupBox.Enabled = true;
				complianceGroupBox.Enabled = false;

				cyanose.Visible = false;

				CRM.Visible = false;
				LPNeumo.Visible = false;
				RPNeumo.Visible = false;
				// RPNeumo is not in SimJunior's list, so the common loop never set it. It is set
				// to 2, no change, here while being hidden.
				RPNeumo.State = NOCHANGE_VALDAVO_STATE;
				
				Pharyngeal.Visible = false;
				Larynges.Visible = false;
				Trismus.Visible = false;
			    
			    Height -= SimBabySpecificPanel.Height;				
			
			    Invalidate();			
			}
			else if ( RuntimeModeController.IsSimMomMode() )
			{
				// In SimMom only Tongue becomes four-state. Its State is set to 3 at the end of
				// this branch, because Tongue got state 2 in the common loop.
				Tongue.NumStates = 4;

				Tongue.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("ShortNormalText") + ".";
				Tongue.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("ShortMediumText") + ".";
				Tongue.ButtonTexts[MAX_SIMBABY_STATE] = Params.resTranslate("Max") + ".";
				Tongue.ButtonTexts[NOCHANGE_SIMBABY_STATE] = Params.resTranslate("noChange") + ".";
				RLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				RLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");
				LLung.ButtonTexts[MIN_SIMBABY_STATE] = Params.resTranslate("completeText");
				LLung.ButtonTexts[MED_SIMBABY_STATE] = Params.resTranslate("NormalText");

				Tongue.Buttons[MIN_SIMBABY_STATE].ButtonImage = minImage;
				Tongue.Buttons[MED_SIMBABY_STATE].ButtonImage = medImage;
				Tongue.Buttons[MAX_SIMBABY_STATE].ButtonImage = maxImage;
				Tongue.Buttons[NOCHANGE_SIMBABY_STATE].BackColor = Color.FromKnownColor(KnownColor.Control);

				RLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				RLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				LLung.Buttons[MIN_SIMBABY_STATE].ButtonImage = maxImage;
				LLung.Buttons[MED_SIMBABY_STATE].ButtonImage = minImage;
				Reset.Text = Params.resTranslate("resetAllText");

			    doValdaVoLayout();

				///////////////////////////////////////////////////////
				// Disable the SimBaby specific controls
				///////////////////////////////////////////////////////
			    SimBabySpecificPanel.Visible = false;

				SimBabySpecificPanel.Enabled = false;
				cyanoseGroupBox.Enabled = false;
				// As in SimJunior, this group box is enabled, but doValdaVoLayout has already
				// hidden it.
				tongueAirwayBlockGroupBox.Enabled = true;
				complianceGroupBox.Enabled = false;

				cyanose.Visible = false;

				CRM.Visible = false;
				LPNeumo.Visible = false;
				
				Pharyngeal.Visible = false;
				Stomach.Visible = false;
				Larynges.Visible = false;
				Trismus.Visible = false;
			    
			    Height -= SimBabySpecificPanel.Height;				
				Tongue.State = NOCHANGE_SIMBABY_STATE;
			
			    Invalidate();			
			}


			// Description texts are set in every mode, including for popups that are hidden.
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
			// Only ValdaVo mode gives Trismus, RPNeumo and CRM a description. SimMom shows RPNeumo
			// with an unsided pneumothorax text instead, since that is its only pneumothorax
			// control.
			if ( RuntimeModeController.IsValdaVoMode() )
			{
				Trismus.DescriptionText = Params.resTranslate("trismusText");
				RPNeumo.DescriptionText = Params.resTranslate("rightPneumothoraxText");
				CRM.DescriptionText = Params.resTranslate("decreasedCRMText");
			}
			if ( RuntimeModeController.IsSimMomMode() )
			{
				RPNeumo.DescriptionText = Params.resTranslate("pneumothoraxText");
			}


			// The value labels show the trackbars' current values when the window opens.
			llungCompLabel.Text = llungCompTrackBar.CurrentValue.ToString();
			rlungCompLabel.Text = rlungCompTrackBar.CurrentValue.ToString();
			llungResLabel.Text = llungResTrackBar.CurrentValue.ToString();
			rlungResLabel.Text = rlungResTrackBar.CurrentValue.ToString();
		}

		/// <summary>
		/// Fixes the width at 564 and hides the SimBaby torso. It makes every pixel of TorsoImage
		/// that matches its top-left pixel colour transparent, which requires the image to be a
		/// Bitmap. It then shows the ventilation and reset buttons and places them in the strip to
		/// the left of the torso.
		/// </summary>
		private void doValdaVoLayout()
		{
			// The width is fixed for the ValdaVo-style layout, which SimJunior and SimMom also use.
			Width = 564;
			simbabyTorsoImage.Visible = false;
			((System.Drawing.Bitmap) TorsoImage.Image).MakeTransparent(((System.Drawing.Bitmap) TorsoImage.Image).GetPixel(0,0));
			tongueAirwayBlockGroupBox.Visible = false;
			NotVentNotIntub.Visible = true;
			VentNotIntub.Visible = true;
			Reset.Visible = true;
			
			// The buttons are centred horizontally in the strip left of the torso, using integer
			// division. For example, with Left = 200 and button width 80, the offset is 100 - 40 =
			// 60.
			int offset = TorsoImage.Left / 2 - NotVentNotIntub.Width / 2;
			// If the torso sits too far left, for example Left = 60 and width 140, the offset is
			// 30 - 70 = -40. The offset then falls back to 20.
			if (offset <= 0) 
				offset = 20;

			// Only X changes; each button keeps its designer Y position.
			NotVentNotIntub.Location = new System.Drawing.Point(offset, NotVentNotIntub.Location.Y);
			VentNotIntub.Location = new Point(offset, VentNotIntub.Location.Y);
			Reset.Location = new Point(offset, Reset.Location.Y);
		}
		#endregion public initialization methods

	}
}
