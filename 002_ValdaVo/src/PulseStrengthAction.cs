/*
 * Lets the user set pulse strengths on popups placed over a body picture, and stores the choice as
 * a semicolon-separated attribute string. The constructor creates the designer controls.
 * initCustomComponents then uses the runtime mode to pick the active popups (the Obstructions
 * list), give them their states, images and texts, and apply the matching body picture and layout.
 * getAttributes, UnPackAttributes and getIdentification each branch on the same mode checks. They
 * call per-mode helpers that convert between popup state indices and the words "strong", "good",
 * "weak", "no" and "-". In some modes, two StateChanged handlers link the carotid and radial
 * popups through two shared flags.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenSaveLibrary;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for PulseStrengthAction.
	/// </summary>
	public class PulseStrengthAction : ScenarioElement
	{

		// Abstract values

		private const string NORM_TEXT = "NormalText";      
		private const string WEAK_TEXT = "WeakText";
		private const string ABSENT_TEXT = "AbsentText";
		private const string STRONG_TEXT = "StrongText";
		/// <summary>
		/// Resource keys passed to Params.resTranslate. The pulse-name keys label the popups and
		/// also prefix each entry of the identification text.
		/// </summary>
		private const string STANDARD_PULSE_TEXT = "StandardPulseText";   
		private const string RADIAL_PULSE_TEXT = "RadBrachPulseText";  
		private const string CAROTID_PULSE_TEXT = "CarotidPulseText";  
		private const string CENTRAL_PULSE_TEXT = "CentralPulseText";
		private const string LEFT_PEDAL_PULSE_TEXT = "LeftPedalPulseText";
		private const string RIGHT_PEDAL_PULSE_TEXT = "RightPedalPulseText";

		/// <summary>
		/// Three body pictures overlap in the content panel. Each layout method hides the two that
		/// do not belong to the current mode.
		/// </summary>
		private System.Windows.Forms.PictureBox ValdaVoBodyImage;
		private System.Windows.Forms.PictureBox SimBabyBodyImage;
		private System.Windows.Forms.PictureBox SimMomBodyImage;
		/// <summary>
		/// The single popup used in modes where the location-specific popups are hidden. It is
		/// visible in the IsSimBabyMode and IsSimNewBMode layouts and hidden in the SimJunior,
		/// SimMom, ValdaVo and AlsIA layouts.
		/// </summary>
		private OpenSaveLibrary.ButtonMultiStatePopup PulStrength;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private OpenSaveLibrary.ButtonMultiStatePopup RadBraPulse;
		private OpenSaveLibrary.ButtonMultiStatePopup CentralPulse;
		private OpenSaveLibrary.ButtonMultiStatePopup LPedPulse;
		private OpenSaveLibrary.ButtonMultiStatePopup RPedPulse;
		private OpenSaveLibrary.ButtonMultiStatePopup carotidPulse;                      
		/// <summary>
		/// These handler fields are assigned only in the SimJunior, SimMom and AlsIA branches of
		/// initCustomComponents. In every other mode they stay null.
		/// </summary>
		public OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler carotidStateChangedEventHandler;
		public OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler radBraStateChangedEventHandler;

		/// <summary>
		/// RadBraFollowCarotid is true while the radial popup tracks the carotid popup.
		/// CarotidAutoChange marks a radial state change that the carotid handler made, so the
		/// radial handler does not treat it as a user choice.
		/// </summary>
		private bool RadBraFollowCarotid;
		private bool CarotidAutoChange;
		/// <summary>
		/// Holds the popups that the per-mode configuration loops set up. Its contents depend on
		/// the mode, and in ValdaVo mode the carotid popup is not included.
		/// </summary>
		private System.Collections.ArrayList Obstructions;

		public PulseStrengthAction()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AdjustLayout();
         // Must run after InitializeComponent, because it reads and reconfigures the popups that
         // InitializeComponent creates.
         initCustomComponents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		private void initCustomComponents() {
			this.Text = Params.resTranslate("PulseStrengthActionText");

			Obstructions = new System.Collections.ArrayList();

			// The checks run in order, and the final else covers every mode not named here, such
			// as the IsSimBabyMode and IsSimNewBMode cases, with PulStrength as the only entry.
			if (RuntimeModeController.IsValdaVoMode()) {
				Obstructions.AddRange(new ButtonMultiStatePopup[] {RadBraPulse, CentralPulse, RPedPulse, LPedPulse});
			} else if (RuntimeModeController.IsAlsIAMode()) {
				Obstructions.AddRange(new ButtonMultiStatePopup[] {RadBraPulse, carotidPulse});
			} else if (RuntimeModeController.IsSimJuniorMode()) {
				Obstructions.AddRange(new ButtonMultiStatePopup[] {RadBraPulse, carotidPulse});
			} else if (RuntimeModeController.IsSimMomMode()) {           
				Obstructions.AddRange(new ButtonMultiStatePopup[] {RadBraPulse, carotidPulse});
			} else {
				Obstructions.AddRange(new ButtonMultiStatePopup[] {PulStrength});
			}

			Image absent;
			Image weak;
			Image strong;
			Image normal;

			ResourceManager myResources = new ResourceManager("ValdaVo.midero_common_scenario_files.PulseButtonImages", System.Reflection.Assembly.GetExecutingAssembly());
			absent = (System.Drawing.Image)myResources.GetObject("absentPulseButtonImage");
			weak = (System.Drawing.Image)myResources.GetObject("weakPulseButtonImage");
			strong = (System.Drawing.Image)myResources.GetObject("strongPulseButtonImage");
			normal = (System.Drawing.Image)myResources.GetObject("normalPulseButtonImage");

			// All six popups get the form's background colour, including the ones hidden later for
			// the current mode.
			RadBraPulse.BackColor = this.BackColor;
			carotidPulse.BackColor = this.BackColor;
			CentralPulse.BackColor = this.BackColor;
			LPedPulse.BackColor = this.BackColor;
			RPedPulse.BackColor = this.BackColor;
			PulStrength.BackColor = this.BackColor;

			// This is a four-state scale: 0 normal, 1 weak, 2 absent, 3 no change. It matches
			// PulseToNumeric and NumericToPulse. The no-change button has no image, only the plain
			// control colour, and every popup starts at state 3.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsSimBabyMode()) {
				foreach (ButtonMultiStatePopup popup in Obstructions) {
					popup.TimerDelay = 500;
					popup.Behaviour = Behaviours.Cycle;
					popup.Buttons[0].ButtonImage = strong;
					popup.Buttons[1].ButtonImage = weak;
					popup.Buttons[2].ButtonImage = absent;                    
					popup.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
					popup.ButtonTexts[0] = Params.resTranslate(NORM_TEXT);
					popup.ButtonTexts[1] = Params.resTranslate(WEAK_TEXT);
					popup.ButtonTexts[2] = Params.resTranslate(ABSENT_TEXT);
					popup.ButtonTexts[3] = Params.resTranslate("noChange");
					popup.NumStates = 4;
					popup.State = 3;
					popup.ItemWidth = 65;
				}
			} else if (RuntimeModeController.IsSimJuniorMode()) {
				foreach (ButtonMultiStatePopup popup in Obstructions) {
					popup.TimerDelay = 500;
					popup.Behaviour = Behaviours.Cycle;
					popup.Buttons[0].ButtonImage = strong;
					popup.Buttons[1].ButtonImage = weak;
					popup.Buttons[2].ButtonImage = absent;                    
					popup.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
					popup.ButtonTexts[0] = Params.resTranslate(NORM_TEXT);
					popup.ButtonTexts[1] = Params.resTranslate(WEAK_TEXT);
					popup.ButtonTexts[2] = Params.resTranslate(ABSENT_TEXT);
					popup.ButtonTexts[3] = Params.resTranslate("noChange");
					popup.NumStates = 4;
					popup.State = 3;
					popup.ItemWidth = 65;
				}

				// Only these modes link the carotid and radial popups. The handlers keep the two
				// pulses consistent, so they are not subscribed in ValdaVo or baby modes.
				carotidStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(carotidStateChangedHandler);
				carotidPulse.StateChanged +=carotidStateChangedEventHandler;
				radBraStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(radBraStateChangedHandler);
				RadBraPulse.StateChanged +=radBraStateChangedEventHandler;	
			} else if (RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsAlsIAMode()) {
				foreach (ButtonMultiStatePopup popup in Obstructions) {
					popup.TimerDelay = 500;
					popup.Behaviour = Behaviours.Cycle;
					popup.Buttons[0].ButtonImage = strong;
					popup.Buttons[1].ButtonImage = normal;
					popup.Buttons[2].ButtonImage = weak;
					popup.Buttons[3].ButtonImage = absent;   
					popup.Buttons[4].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
					popup.ButtonTexts[0] = Params.resTranslate(STRONG_TEXT);
					popup.ButtonTexts[1] = Params.resTranslate(NORM_TEXT);
					popup.ButtonTexts[2] = Params.resTranslate(WEAK_TEXT);
					popup.ButtonTexts[3] = Params.resTranslate(ABSENT_TEXT);
					popup.ButtonTexts[4] = Params.resTranslate("noChange");
					popup.NumStates = 5;
					popup.State = 4;
					popup.ItemWidth = 55;

				}
				carotidStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(carotidStateChangedHandler);
				carotidPulse.StateChanged +=carotidStateChangedEventHandler;
				radBraStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(radBraStateChangedHandler);
				RadBraPulse.StateChanged +=radBraStateChangedEventHandler;	
			} else {
				foreach (ButtonMultiStatePopup popup in Obstructions) {
					popup.TimerDelay = 500;
					popup.Behaviour = Behaviours.Cycle;
					popup.Buttons[0].ButtonImage = strong;
					popup.Buttons[1].ButtonImage = absent;
					popup.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
					popup.ButtonTexts[0] = Params.resTranslate("On");
					popup.ButtonTexts[1] = Params.resTranslate("Off");
					popup.ButtonTexts[2] = Params.resTranslate("noChange");
					popup.NumStates = 3;
					popup.State = 2;
					popup.ItemWidth = 65;

				}
			}                                         
			// The pedal popups are reset after the shared loop in every mode. This overrides the
			// loop and gives them three states: 0=on, 1=off, 2=no change. Their stored values are
			// remapped in getValdaVoAttributes and unPackValdaVoAttributes.
			RPedPulse.NumStates = 3;                         
			RPedPulse.State = 2;                                                   
			RPedPulse.ButtonTexts[0] = Params.resTranslate(Params.resTranslate("On"));
			RPedPulse.ButtonTexts[1] = Params.resTranslate(Params.resTranslate("Off"));
			RPedPulse.ButtonTexts[2] = Params.resTranslate("noChange");
			RPedPulse.Buttons[1].ButtonImage = absent;
			RPedPulse.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			// The no-change button shows no image. This clears any image the shared loop may have
			// set on index 2.
			RPedPulse.Buttons[2].ButtonImage =null;

			LPedPulse.NumStates = 3;                         
			LPedPulse.State = 2; 
			LPedPulse.ButtonTexts[0] = Params.resTranslate(Params.resTranslate("On"));
			LPedPulse.ButtonTexts[1] = Params.resTranslate(Params.resTranslate("Off"));
			LPedPulse.ButtonTexts[2] = Params.resTranslate("noChange");
			LPedPulse.Buttons[1].ButtonImage = absent;
			LPedPulse.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			LPedPulse.Buttons[2].ButtonImage =null;   

			// These visibility blocks are independent ifs, not else-ifs. Several can apply to one
			// mode, as with AlsIA, which also enters the block near the end that calls
			// doValdaVoLayout.
			if (RuntimeModeController.IsAlsIAMode()) {
				CentralPulse.Visible = false;
				RPedPulse.Visible = false;
				LPedPulse.Visible = false;
			}

			// Each block hides the popups that do not apply, runs its layout method, repaints, and
			// then sets description texts on the popups that remain visible.
			if (RuntimeModeController.IsSimBabyMode()) {
				RadBraPulse.Visible = false;
				CentralPulse.Visible = false;
				RPedPulse.Visible = false;
				LPedPulse.Visible = false;
				carotidPulse.Visible = false;

				this.doSimBabyLayout();
				this.Invalidate();

				PulStrength.DescriptionText = Params.resTranslate(STANDARD_PULSE_TEXT);
			}
			if (RuntimeModeController.IsSimNewBMode()) {
				RadBraPulse.Visible = false;
				CentralPulse.Visible = false;
				RPedPulse.Visible = false;
				LPedPulse.Visible = false;
				carotidPulse.Visible = false;

				doSimNewBLayout();

				this.Invalidate();

				PulStrength.DescriptionText = Params.resTranslate(STANDARD_PULSE_TEXT);
			}
			// In SimJunior only the radial and carotid popups stay visible, over the ValdaVo body
			// picture.
			if (RuntimeModeController.IsSimJuniorMode()) {
				RPedPulse.Visible = false;
				LPedPulse.Visible = false;
				CentralPulse.Visible = false;
				PulStrength.Visible = false;

				this.doSimJuniorLayout();
				this.Invalidate();

				RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);                          
				carotidPulse.DescriptionText= Params.resTranslate(CAROTID_PULSE_TEXT);
			}

			if (RuntimeModeController.IsSimMomMode()) {
				RPedPulse.Visible = false;
				LPedPulse.Visible = false;
				PulStrength.Visible = false; 
				CentralPulse.Visible = false;

				this.doSimMomLayout();
				this.Invalidate();

				RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);                          
				carotidPulse.DescriptionText= Params.resTranslate(CAROTID_PULSE_TEXT);

			}

			// ValdaVo and AlsIA share one layout. All five location popups get descriptions here,
			// even though AlsIA hid three of them earlier.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode()) {
				PulStrength.Visible = false;

				this.doValdaVoLayout();
				this.Invalidate();

				RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);
				CentralPulse.DescriptionText = Params.resTranslate(CENTRAL_PULSE_TEXT);  
				RPedPulse.DescriptionText = Params.resTranslate(RIGHT_PEDAL_PULSE_TEXT);
				LPedPulse.DescriptionText = Params.resTranslate(LEFT_PEDAL_PULSE_TEXT);
				carotidPulse.DescriptionText= Params.resTranslate(CAROTID_PULSE_TEXT);
			}
		}

		private void doValdaVoLayout()
		{   
			// Width is set outright, but Height grows from its current value, so each call adds 64
			// pixels. The body bitmap's top-left pixel colour is made transparent so the panel
			// background shows through.
			this.Width = 498;
			this.Height += 64;

			((Bitmap)ValdaVoBodyImage.Image).MakeTransparent(((Bitmap)ValdaVoBodyImage.Image).GetPixel(0,0));
			SimBabyBodyImage.Visible=false;
			SimMomBodyImage.Visible=false;
		}   

		private void doSimMomLayout()
		{
			// Reads the SimMom-specific popup positions from this class's own resource set,
			// separate from the pulse button images.
			ResourceManager myResources = new ResourceManager("ValdaVo.PulseStrengthAction", System.Reflection.Assembly.GetExecutingAssembly());     
			this.Width = 450;

			((Bitmap)SimMomBodyImage.Image).MakeTransparent(((Bitmap)SimMomBodyImage.Image).GetPixel(0,0));
			SimBabyBodyImage.Visible=false;
			ValdaVoBodyImage.Visible=false;
			RadBraPulse.Location = (Point)myResources.GetObject("RadBraPulseSimMom.Location");
			carotidPulse.Location = (Point)myResources.GetObject("CarotidPulseSimMom.Location");
		}

		/// <summary>
		/// Same picture handling as doValdaVoLayout, with a different width and no height change.
		/// </summary>
		private void doSimJuniorLayout()
		{
			this.Width = 490;

			((Bitmap)ValdaVoBodyImage.Image).MakeTransparent(((Bitmap)ValdaVoBodyImage.Image).GetPixel(0,0));
			SimBabyBodyImage.Visible=false;
			SimMomBodyImage.Visible=false;
		}    

		private void doSimBabyLayout()
		{           

			//new small ValdaVo baby
			this.Width = 490;

			// PulStrength moves by the same offset as the baby image, which is moved onto the
			// ValdaVo image position. This keeps the popup in the same place relative to the
			// picture.
			PulStrength.Left -= (SimBabyBodyImage.Left - ValdaVoBodyImage.Left);
			SimBabyBodyImage.Location = ValdaVoBodyImage.Location;

			((Bitmap)SimBabyBodyImage.Image).MakeTransparent(((Bitmap)SimBabyBodyImage.Image).GetPixel(0,0));
			ValdaVoBodyImage.Visible=false;
			SimMomBodyImage.Visible=false;
		}
		/// <summary>
		/// Works like doSimBabyLayout with an extra 118-pixel shift to the left. For example, if
		/// the baby picture starts 200 pixels right of the ValdaVo picture, PulStrength moves left
		/// by 318.
		/// </summary>
		private void doSimNewBLayout()
		{
			this.Width = 490;

			PulStrength.Left -= (SimBabyBodyImage.Left - ValdaVoBodyImage.Left) + 118;
			SimBabyBodyImage.Location = ValdaVoBodyImage.Location;

			((Bitmap)SimBabyBodyImage.Image).MakeTransparent(((Bitmap)SimBabyBodyImage.Image).GetPixel(0,0));
			ValdaVoBodyImage.Visible=false;
			SimMomBodyImage.Visible=false;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PulseStrengthAction));
			this.ValdaVoBodyImage = new System.Windows.Forms.PictureBox();
			this.SimBabyBodyImage = new System.Windows.Forms.PictureBox();
			this.SimMomBodyImage = new System.Windows.Forms.PictureBox();
			this.PulStrength = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.RadBraPulse = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.CentralPulse = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.LPedPulse = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.RPedPulse = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.carotidPulse = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ValdaVoBodyImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SimBabyBodyImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SimMomBodyImage)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.carotidPulse);
			this.contentPanel.Controls.Add(this.RPedPulse);
			this.contentPanel.Controls.Add(this.LPedPulse);
			this.contentPanel.Controls.Add(this.CentralPulse);
			this.contentPanel.Controls.Add(this.RadBraPulse);
			this.contentPanel.Controls.Add(this.PulStrength);
			this.contentPanel.Controls.Add(this.SimBabyBodyImage);
			this.contentPanel.Controls.Add(this.ValdaVoBodyImage);
			this.contentPanel.Controls.Add(this.SimMomBodyImage);
			resources.ApplyResources(this.contentPanel, "contentPanel");
			// 
			// bottomPanel
			// 
			resources.ApplyResources(this.bottomPanel, "bottomPanel");
			// 
			// testButton
			// 
			resources.ApplyResources(this.testButton, "testButton");
			// 
			// OKButton
			// 
			resources.ApplyResources(this.OKButton, "OKButton");
			// 
			// theCancelButton
			// 
			resources.ApplyResources(this.theCancelButton, "theCancelButton");
			// 
			// ValdaVoBodyImage
			// 
			resources.ApplyResources(this.ValdaVoBodyImage, "ValdaVoBodyImage");
			this.ValdaVoBodyImage.Name = "ValdaVoBodyImage";
			this.ValdaVoBodyImage.TabStop = false;
			// 
			// SimBabyBodyImage
			// 
			resources.ApplyResources(this.SimBabyBodyImage, "SimBabyBodyImage");
			this.SimBabyBodyImage.Name = "SimBabyBodyImage";
			this.SimBabyBodyImage.TabStop = false;
			// 
			// SimMomBodyImage
			// 
			resources.ApplyResources(this.SimMomBodyImage, "SimMomBodyImage");
			this.SimMomBodyImage.Name = "SimMomBodyImage";
			this.SimMomBodyImage.TabStop = false;
			// 
			// PulStrength
			// 
			this.PulStrength.AllowToggle = true;
			this.PulStrength.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.PulStrength.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.PulStrength.ButtonSize = new System.Drawing.Size(16, 16);
			this.PulStrength.CloseOnPopupSelect = true;
			this.PulStrength.DescriptionText = "";
			this.PulStrength.ItemWidth = 50;
			resources.ApplyResources(this.PulStrength, "PulStrength");
			this.PulStrength.Name = "PulStrength";
			this.PulStrength.NumStates = 0;
			this.PulStrength.State = 0;
			this.PulStrength.TimerDelay = 200;
			// 
			// RadBraPulse
			// 
			this.RadBraPulse.AllowToggle = true;
			this.RadBraPulse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.RadBraPulse.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.RadBraPulse.ButtonSize = new System.Drawing.Size(16, 16);
			this.RadBraPulse.CloseOnPopupSelect = true;
			this.RadBraPulse.DescriptionText = "";
			this.RadBraPulse.ItemWidth = 50;
			resources.ApplyResources(this.RadBraPulse, "RadBraPulse");
			this.RadBraPulse.Name = "RadBraPulse";
			this.RadBraPulse.NumStates = 0;
			this.RadBraPulse.State = 0;
			this.RadBraPulse.TimerDelay = 200;
			// 
			// CentralPulse
			// 
			this.CentralPulse.AllowToggle = true;
			this.CentralPulse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.CentralPulse.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.CentralPulse.ButtonSize = new System.Drawing.Size(16, 16);
			this.CentralPulse.CloseOnPopupSelect = true;
			this.CentralPulse.DescriptionText = "";
			this.CentralPulse.ItemWidth = 50;
			resources.ApplyResources(this.CentralPulse, "CentralPulse");
			this.CentralPulse.Name = "CentralPulse";
			this.CentralPulse.NumStates = 0;
			this.CentralPulse.State = 0;
			this.CentralPulse.TimerDelay = 200;
			// 
			// LPedPulse
			// 
			this.LPedPulse.AllowToggle = true;
			this.LPedPulse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.LPedPulse.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.LPedPulse.ButtonSize = new System.Drawing.Size(16, 16);
			this.LPedPulse.CloseOnPopupSelect = true;
			this.LPedPulse.DescriptionText = "";
			this.LPedPulse.ItemWidth = 50;
			resources.ApplyResources(this.LPedPulse, "LPedPulse");
			this.LPedPulse.Name = "LPedPulse";
			this.LPedPulse.NumStates = 0;
			this.LPedPulse.State = 0;
			this.LPedPulse.TimerDelay = 200;
			// 
			// RPedPulse
			// 
			this.RPedPulse.AllowToggle = true;
			this.RPedPulse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.RPedPulse.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.RPedPulse.ButtonSize = new System.Drawing.Size(16, 16);
			this.RPedPulse.CloseOnPopupSelect = true;
			this.RPedPulse.DescriptionText = "";
			this.RPedPulse.ItemWidth = 50;
			resources.ApplyResources(this.RPedPulse, "RPedPulse");
			this.RPedPulse.Name = "RPedPulse";
			this.RPedPulse.NumStates = 0;
			this.RPedPulse.State = 0;
			this.RPedPulse.TimerDelay = 200;
			// 
			// carotidPulse
			// 
			this.carotidPulse.AllowToggle = true;
			this.carotidPulse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.carotidPulse.Behaviour = OpenSaveLibrary.Behaviours.Cycle;
			this.carotidPulse.ButtonSize = new System.Drawing.Size(16, 16);
			this.carotidPulse.CloseOnPopupSelect = true;
			this.carotidPulse.DescriptionText = "";
			this.carotidPulse.ItemWidth = 50;
			resources.ApplyResources(this.carotidPulse, "carotidPulse");
			this.carotidPulse.Name = "carotidPulse";
			this.carotidPulse.NumStates = 0;
			this.carotidPulse.State = 0;
			this.carotidPulse.TimerDelay = 200;
			// 
			// PulseStrengthAction
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "PulseStrengthAction";
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ValdaVoBodyImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SimBabyBodyImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SimMomBodyImage)).EndInit();
			this.ResumeLayout(false);

		}

		public override bool isEventType() {
			return false;
		}

		/// <summary>
		/// Restores the popups from the snapshot that setAttributes saved. If setAttributes was not
		/// called first, there is no snapshot to restore from.
		/// </summary>
		protected override void onCancel() {
			UnPackAttributes(theCancelAttributes);
		}

		public override void onExit() {
			base.onExit ();

		}

		public void dispose() {
			base.Dispose ();
		}

		/// <summary>
		/// Snapshot of the current attribute string, in the encoding of the current mode, used to
		/// undo changes on cancel.
		/// </summary>
		public override void setAttributes() {
			this.theCancelAttributes = getAttributes ();
		}


		/// <summary>
		/// Only the first field is read. Empty input leaves PulStrength unchanged, and an unknown
		/// word maps to the no-change state 3.
		/// </summary>
		private void unPackSimBabyAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string attrib = "";

			if (st.HasMoreTokens()) 
			{
				attrib = st.NextToken();
				PulStrength.State = PulseToNumeric(attrib);
			}
		}

		/// <summary>
		/// Fields are read by position, and only index 1 (radial) and index 5 (carotid) are used.
		/// For example, "-;weak;-;-;weak;no;no" sets radial to 1 and carotid to 2.
		/// </summary>
		private void unPackSimJuniorAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string attrib = "";
			int i = 0;

			while (st.HasMoreTokens()) {
				attrib = st.NextToken();
				switch (i) {
					case 1 : {
						RadBraPulse.State = PulseToNumeric(attrib);
						break;
					} 
					case 5 : {
						carotidPulse.State = PulseToNumeric(attrib);
						break;
					}      
				}             
				i++;
			}                                
		}  

		/// <summary>
		/// Unlike the baby decoder, this always assigns a state. With no tokens, attrib stays empty
		/// and maps to the no-change state 2.
		/// </summary>
		private void unPackSimNewBAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string attrib = "";                      
			// Pulse sum
			if (st.HasMoreTokens()) 
			{
				attrib = st.NextToken();
			}
			PulStrength.State = SimNewBPulseToNumeric(attrib);
		}
		
		/// <summary>
		/// The pedals are reset to no change first, so missing fields leave them at 2. Central and
		/// radial are not reset, so missing fields keep their current states.
		/// </summary>
		private void unPackValdaVoAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			LPedPulse.State=2;                                       
			RPedPulse.State=2;      

			string attrib = "";                      
			// Central
			if (st.HasMoreTokens()) 
			{
				attrib = st.NextToken();
				CentralPulse.State = PulseToNumeric(attrib);
			}
			// Brachial
			if (st.HasMoreTokens()) 
			{
				attrib = st.NextToken();
				RadBraPulse.State = PulseToNumeric(attrib);
			}
			// Tibial L
			if (st.HasMoreTokens()) 
			{
				// Pedal values are stored on the four-state scale and shifted down to the
				// three-state pedal popup. "good" gives 0 and stays 0 (on). "weak" gives 1 and
				// becomes 0 (on). "no" gives 2 and becomes 1 (off). "-" gives 3 and becomes 2 (no
				// change).
				attrib = st.NextToken();
				LPedPulse.State = PulseToNumeric(attrib);
				if (LPedPulse.State > 0)
					LPedPulse.State -=1;
			}
			// Tibial R
			if (st.HasMoreTokens()) 
			{
				attrib = st.NextToken();
				RPedPulse.State = PulseToNumeric(attrib);
				if (RPedPulse.State > 0)
					RPedPulse.State -=1;
			}
		}

		/// <summary>
		/// Same field positions as the SimJunior decoder, but parsed on the five-state scale. For
		/// example, "-;strong;-;-;strong;good;good" sets radial to 0 and carotid to 1.
		/// </summary>
		private void unPackAlsIAAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string attrib = "";
			int i=0;

			while (st.HasMoreTokens()) {
				attrib = st.NextToken();
				switch (i) {
					case 1 : {
						RadBraPulse.State = AlsPulseToNumeric(attrib);
						break;
					}
					case 5 : {
						carotidPulse.State = AlsPulseToNumeric(attrib);
						break;
					}
				}             
				i++;
			}                        
		}

		/// <summary>
		/// Only index 5 is read, into the carotid popup. In SimMom mode the handlers mirror that
		/// state into the radial popup.
		/// </summary>
		private void unPackSimMomAttributes(string attributes) {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string attrib = "";
			int i=0;

			while (st.HasMoreTokens()) {
				attrib = st.NextToken();
				switch (i) {
					case 5 : {
						carotidPulse.State = AlsPulseToNumeric(attrib);
						break;
					}
				}                    
				i++;
			}			
		}

		/// <summary>
		/// A null input is treated as empty. The mode checks must stay in the same order as in
		/// getAttributes and getIdentification, so a string is decoded with the scheme that wrote
		/// it.
		/// </summary>
		public override void UnPackAttributes(string attributes) {

			if (attributes==null)
				attributes = "";

			if (RuntimeModeController.IsValdaVoMode()) {
				this.unPackValdaVoAttributes(attributes);
			} else if (RuntimeModeController.IsAlsIAMode()) {
				this.unPackAlsIAAttributes(attributes);
			} else if (RuntimeModeController.IsSimMomMode()) {
				this.unPackSimMomAttributes(attributes);
			} else if (RuntimeModeController.IsSimBabyMode()) {
				this.unPackSimBabyAttributes(attributes);
			} else if (RuntimeModeController.IsSimJuniorMode()) {
				this.unPackSimJuniorAttributes(attributes);
			} else {
				this.unPackSimNewBAttributes(attributes);
			}
		}

		/// <summary>
		/// Each popup not at its no-change state appends a "§  "-separated entry. items stays true
		/// only when nothing changed, and then the method returns an empty string instead of a bare
		/// title.
		/// </summary>
		private string getValdaVoIdentification() {
			bool items = true;      
			string idString =  Params.resTranslate("PulseStrengthActionText");
			if (RadBraPulse.State != 3) {
				items = false;
				idString = idString + "§  " + getPulseValueName(RADIAL_PULSE_TEXT,RadBraPulse.State);
			}
			if (CentralPulse.State != 3) {
				items = false;
				idString = idString + "§  " + getPulseValueName(CENTRAL_PULSE_TEXT,CentralPulse.State);
			}
			if (LPedPulse.State != 2) {
				items = false;
				int localState = LPedPulse.State;
				// The popup state is remapped to the stored scale here, as in getValdaVoAttributes:
				// 1 (off) becomes 2. So case 0 prints On and case 2 prints Off.
				if (localState > 0)
					localState++;
				idString = idString + "§  ";
				idString = idString + Params.resTranslate(LEFT_PEDAL_PULSE_TEXT) + " : ";
				switch (localState) {  
					case 0 : 
						idString = idString + "On";
						break;
					case 2: 
						idString = idString + "Off";
						break;
				}

			}
			if (RPedPulse.State != 2) {
				items = false;
				int localState = RPedPulse.State;
				if (localState > 0)
					localState++;
				idString = idString + "§  ";
				idString = idString + Params.resTranslate(RIGHT_PEDAL_PULSE_TEXT) + " : ";
				switch (localState) {  
					case 0 : 
						idString = idString + "On";
						break;
					case 2: 
						idString = idString + "Off";
						break;
				}

			}
			if (items == true)
				return "";
			return idString;
		}

		/// <summary>
		/// For the five-state scale the no-change state is 4. Radial and carotid are the only
		/// entries.
		/// </summary>
		private string getAlsIAIdentification() {
			bool items = true;      
			string idString =  Params.resTranslate("PulseStrengthActionText");

			if (RadBraPulse.State != 4) {
				items = false;
				idString = idString + "§  " + getAlsIAPulseValueName(RADIAL_PULSE_TEXT,RadBraPulse.State);
			}
			if (carotidPulse.State != 4) {
				items = false;
				idString = idString + "§  " + getAlsIAPulseValueName(CAROTID_PULSE_TEXT,carotidPulse.State);
			}

			if (items == true)
				return "";
			return idString;
		}

		/// <summary>
		/// Reports only the carotid popup, labelled with the standard pulse text, because the
		/// handlers keep radial equal to it in this mode.
		/// </summary>
		private string getSimMomIdentification() {
			bool items = true;      
			string idString =  Params.resTranslate("PulseStrengthActionText");

			if (carotidPulse.State != 4) {
				items = false;
				idString = idString + "§  " + getAlsIAPulseValueName(STANDARD_PULSE_TEXT,carotidPulse.State);
			}

			if (items == true)
				return "";
			return idString;
		}

		/// <summary>
		/// No "§  " separator is inserted between the title and the value here, unlike the
		/// multi-popup variants.
		/// </summary>
		private string getSimBabyIdentification() {
			if (PulStrength.State==3) {
				return "";
			}
			string idString;      
			idString =  Params.resTranslate("PulseStrengthActionText") + getPulseValueName("",PulStrength.State);
			return idString;         
		}

		private string getSimJuniorIdentification() {
			bool items = true;      
			string idString =  Params.resTranslate("PulseStrengthActionText");

			if (RadBraPulse.State != 3) {
				items = false;
				idString = idString + "§  " + getPulseValueName(RADIAL_PULSE_TEXT,RadBraPulse.State);
			}
			if (carotidPulse.State != 3) {
				items = false;
				idString = idString + "§  " + getPulseValueName(CAROTID_PULSE_TEXT,carotidPulse.State);
			}

			if (items == true)
				return "";
			return idString;           
		}

		/// <summary>
		/// On the on/off scale the no-change state is 2.
		/// </summary>
		private string getSimNewBIdentification() {
			if (PulStrength.State==2) {
				return "";
			}
			string idString;      
			idString =  Params.resTranslate("PulseStrengthActionText") + getSimNewBPulseValueName("",PulStrength.State);
			return idString;
		}

		/// <summary>
		/// Any mode not matched above falls through to the SimNewB format, as in getAttributes and
		/// UnPackAttributes.
		/// </summary>
		public override string getIdentification() {
			if (RuntimeModeController.IsValdaVoMode()) {
				return this.getValdaVoIdentification();
			} else if (RuntimeModeController.IsAlsIAMode()) {
				return this.getAlsIAIdentification();
			} else if (RuntimeModeController.IsSimMomMode()) {
				return this.getSimMomIdentification();
			} else if (RuntimeModeController.IsSimBabyMode()) {
				return this.getSimBabyIdentification();
			} else if (RuntimeModeController.IsSimJuniorMode()) {
				return this.getSimJuniorIdentification();
			} 
			return this.getSimNewBIdentification();
		}

		private string getValdaVoAttributes() {
			// Pedal states are shifted up to the four-state word scale. 0 stays 0 ("good"), 1
			// becomes 2 ("no"), and 2 becomes 3 ("-"). unPackValdaVoAttributes reverses this.
			int localState1 = LPedPulse.State;
			int localState2 = RPedPulse.State;
			if (localState1 > 0)
				localState1++;
			if (localState2> 0)
				localState2++;

			// The field order is central, radial, left pedal, right pedal. unPackValdaVoAttributes
			// reads them in this same order.
			String str=this.NumericToPulse(CentralPulse.State)+";"+
				this.NumericToPulse(RadBraPulse.State)+";"+
				this.NumericToPulse(localState1)+";"+
				this.NumericToPulse(localState2);

			return str;
		}

		/// <summary>
		/// Writes seven fields: positions 0, 2 and 3 are "-", radial is written at 1 and 4, and
		/// carotid at 5 and 6. unPackAlsIAAttributes reads back only positions 1 and 5.
		/// </summary>
		private string getAlsIAAttributes() {
			String str="-;"+
				AlsIANumericToPulse(RadBraPulse.State)+";"+
				"-;-;"+
				AlsIANumericToPulse(RadBraPulse.State)+";"+
				AlsIANumericToPulse(carotidPulse.State)+";"+
				AlsIANumericToPulse(carotidPulse.State);

			return str;
		}

		/// <summary>
		/// The first five fields are always "-". Carotid fills positions 5 and 6, and the decoder
		/// reads position 5.
		/// </summary>
		private string getSimMomAttributes() {
			String str="-;-;-;-;-;"+
				this.AlsIANumericToPulse(carotidPulse.State)+";"+
				this.AlsIANumericToPulse(carotidPulse.State);

			return str;
		}

		/// <summary>
		/// Writes four fields, with the single pulse value first followed by three "-" fields.
		/// </summary>
		private string getSimBabyAttributes() {
			String str=NumericToPulse(PulStrength.State);

			str +=";"+"-"+";" +"-" +";" +"-";

			return str;
		}
		/// <summary>
		/// Same seven-field layout as the AlsIA encoder, but on the four-state word scale.
		/// </summary>
		private string getSimJuniorAttributes() {
			String str="-;"+this.NumericToPulse(RadBraPulse.State)+";"+
				"-;-;"+
				this.NumericToPulse(RadBraPulse.State)+";"+
				this.NumericToPulse(carotidPulse.State)+";"+
				this.NumericToPulse(carotidPulse.State);

			return str;
		}
		private string getSimNewBAttributes() {
			String str=this.SimNewBNumericToPulse(PulStrength.State);

			str +=";"+"-"+";" +"-" +";" +"-";

			return str;
		}

		public override string getAttributes() {

			if (RuntimeModeController.IsValdaVoMode()) {
				return this.getValdaVoAttributes();
			} else if (RuntimeModeController.IsAlsIAMode()) {
				return this.getAlsIAAttributes();
			} else if (RuntimeModeController.IsSimMomMode()) {
				return this.getSimMomAttributes();
			} else if (RuntimeModeController.IsSimBabyMode()) {
				return this.getSimBabyAttributes();
			} else if (RuntimeModeController.IsSimJuniorMode()) {
				return this.getSimJuniorAttributes();
			} 
			return this.getSimNewBAttributes();
		}

		/// <summary>
		/// Any unrecognised word, including "-" and the empty string, maps to the no-change index
		/// 3.
		/// </summary>
		private int PulseToNumeric(String _abstractState) {
			switch (_abstractState) {
				case "good": return 0;
				case "weak": return 1;
				case "no" : return 2;
				default : return 3;
			}
		}

		/// <summary>
		/// "good" maps to 1 here but to 0 in PulseToNumeric, so each string must be parsed with the
		/// scale that encoded it.
		/// </summary>
		private int AlsPulseToNumeric(String _abstractState) {
			switch (_abstractState) {
				case "strong": return 0;
				case "good": return 1;
				case "weak": return 2;
				case "no" : return 3;
				default : return 4;
			}
		}

		private int SimNewBPulseToNumeric(String _abstractState) {
			switch (_abstractState) {
				case "good": return 0;
				case "no" : return 1;
				default : return 2;
			}
		}

		/// <summary>
		/// Inverse of PulseToNumeric for 0 to 2. The no-change state 3 and any other value become
		/// "-".
		/// </summary>
		private String NumericToPulse(int _numericValue) {
			switch (_numericValue) {
				case 0: return "good";
				case 1: return "weak";
				case 2: return "no";
				default : return "-";
			}
		}

		private String AlsIANumericToPulse(int _numericValue) {
			switch (_numericValue) {
				case 0: return "strong";
				case 1: return "good";
				case 2: return "weak";
				case 3: return "no";
				default : return "-";
			}
		}		
	
		/// <summary>
		/// Only on (0) and off (1) have words. The no-change state 2 becomes "-".
		/// </summary>
		private String SimNewBNumericToPulse(int _numericValue) {
			switch (_numericValue) {
				case 0: return "good";
				case 1: return "no";
				default : return "-";
			}
		}

		/// <summary>
		/// Returns an empty string, without the pulse name, for any state outside 0 to 2, including
		/// the no-change state 3.
		/// </summary>
		public string getPulseValueName(string _pulseName, int _numericValue) {
			string ret=Params.resTranslate(_pulseName) + ": ";

			switch (_numericValue) {
				case 0: return ret + Params.resTranslate(NORM_TEXT);
				case 1: return ret + Params.resTranslate(WEAK_TEXT);
				case 2: return ret + Params.resTranslate(ABSENT_TEXT);
				default : return "";
			}
		}

		public string getAlsIAPulseValueName(string _pulseName, int _numericValue) {
			string ret=Params.resTranslate(_pulseName) + ": ";

			switch (_numericValue) {
				case 0: return ret + Params.resTranslate(STRONG_TEXT);
				case 1: return ret + Params.resTranslate(NORM_TEXT);
				case 2: return ret + Params.resTranslate(WEAK_TEXT);
				case 3: return ret + Params.resTranslate(ABSENT_TEXT);
				default : return "";
			}
		}

		/// <summary>
		/// Labels the on/off scale. The no-change state 2 yields an empty string.
		/// </summary>
		public string getSimNewBPulseValueName(string _pulseName, int _numericValue) {
			string ret=Params.resTranslate(_pulseName) + ": ";

			switch (_numericValue) {
				case 0: return ret + Params.resTranslate("On");
				case 1: return ret + Params.resTranslate("Off");
				default : return "";
			}
		}


		public void carotidStateChangedHandler(Control sender, int state) {
			// In SimMom mode the two popups mirror each other. The inequality checks in both
			// handlers stop the mirroring from bouncing back and forth.
			if (RuntimeModeController.IsSimMomMode()) {
				if (RadBraPulse.State != state) {
					RadBraPulse.State = state;
				}
			} else { 
				// Radial buttons below the carotid state are hidden and disabled, so the radial
				// pulse cannot be set stronger than the carotid. For example, carotid state 2
				// hides radial buttons 0 and 1 and shows 2 through NumStates-1.
				for (int i=0; i<this.carotidPulse.State; i++) {
					RadBraPulse.Buttons[i].Visible = false;
					RadBraPulse.Buttons[i].ButtonIsDisabled = true;
				}
				for (int i=this.carotidPulse.State; i<this.carotidPulse.NumStates; i++) {
					RadBraPulse.Buttons[i].Visible = true;
					RadBraPulse.Buttons[i].ButtonIsDisabled = false;
				}

				// The radial popup is pulled down to the carotid value when it is stronger, or
				// whenever it is already following. For example, carotid 3 with radial 1 sets
				// radial to 3 and starts following. CarotidAutoChange is set before the assignment
				// so a resulting radial StateChanged is recognised as automatic.
				if (this.carotidPulse.State > this.RadBraPulse.State || this.RadBraFollowCarotid) {
					CarotidAutoChange = true;
					this.RadBraFollowCarotid = true;
					this.RadBraPulse.State = carotidPulse.State;
				}
			}
		}                         

		public void radBraStateChangedHandler(Control sender, int state) {
			if (RuntimeModeController.IsSimMomMode()) {
				if (carotidPulse.State != state) {
					carotidPulse.State = state;
				}
			} else {
				// A radial change not flagged as automatic is a direct choice, so following stops.
				// A flagged change only consumes the flag.
				if (!CarotidAutoChange)
					this.RadBraFollowCarotid = false;
				else
					CarotidAutoChange = false;
			}
		}
	}
}
