/*
 * Presents a scenario element for setting pulse strengths, and sets up its multi-state popup
 * buttons differently for each runtime mode reported by RuntimeModeController. The constructor
 * builds the controls, then initCustomComponents decides which buttons get state images and texts,
 * how many states each has, which are visible, and which body image and layout apply. In every
 * mode the button states are stored as a semicolon-separated text of pulse words: getAttributes
 * writes it, UnPackAttributes reads it back, and getIdentification builds a readable summary that
 * is empty when nothing differs from no change. For each configured button, the last state index
 * means no change, so it is 3, 4 or 2 depending on mode; the pedal buttons use 2. setAttributes
 * takes a snapshot of the current text so that onCancel can restore it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using OpenSaveLibrary;

namespace ValdaVo
{
	public class PulseStrengthAction : ScenarioElement
	{
        /// <summary>
        /// Resource keys passed to Params.resTranslate for button texts, description labels and
        /// summary labels; they hold keys, not display text.
        /// </summary>
        private static String NORM_TEXT = "NormalText";
        private static String WEAK_TEXT = "WeakText";
        private static String ABSENT_TEXT = "AbsentText";
        private static String STRONG_TEXT = "StrongText";
        private static String STANDARD_PULSE_TEXT = "StandardPulseText";
        private static String RADIAL_PULSE_TEXT = "RadBrachPulseText";
        private static String CAROTID_PULSE_TEXT = "CarotidPulseText";
        private static String CENTRAL_PULSE_TEXT = "CentralPulseText";
        private static String LEFT_PEDAL_PULSE_TEXT = "LeftPedalPulseText";
        private static String RIGHT_PEDAL_PULSE_TEXT = "RightPedalPulseText";


        
        /// <summary>
        /// Body figures drawn behind the buttons; each layout method leaves only one of the three
        /// visible.
        /// </summary>
        private System.Windows.Forms.PictureBox ValdaVoBodyImage;
        private System.Windows.Forms.PictureBox SimBabyBodyImage;
        private System.Windows.Forms.PictureBox SimMomBodyImage;

        /// <summary>
        /// Pulse buttons; PulStrength is the single control that SimBaby and SimNewB keep visible,
        /// while the others are site buttons shown or hidden by mode.
        /// </summary>
        private OpenSaveLibrary.ButtonMultiStatePopup PulStrength;
        private OpenSaveLibrary.ButtonMultiStatePopup RadBraPulse;
        private OpenSaveLibrary.ButtonMultiStatePopup CentralPulse;
        private OpenSaveLibrary.ButtonMultiStatePopup LPedPulse;
        private OpenSaveLibrary.ButtonMultiStatePopup RPedPulse;
        private OpenSaveLibrary.ButtonMultiStatePopup carotidPulse;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by carotidStateChangedHandler when it forces the radial state to match the carotid.
        /// While true, every later carotid change is copied into the radial button, even when the
        /// carotid becomes stronger (a lower index). radBraStateChangedHandler clears it when the
        /// radial button changes on its own.
        /// </summary>
        private bool RadBraFollowCarotid = false;
        /// <summary>
        /// One-shot marker set just before carotidStateChangedHandler writes RadBraPulse.State. It
        /// lets radBraStateChangedHandler tell that change apart from one the user made, and that
        /// handler resets it.
        /// </summary>
        private bool CarotidAutoChange = false;

        /// <summary>
        /// Delegates kept in fields; they are created and attached to StateChanged only in the
        /// SimJunior, SimMom and AlsIA branches of initCustomComponents, so they stay null in other
        /// modes.
        /// </summary>
        public OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler carotidStateChangedEventHandler;
        public OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler radBraStateChangedEventHandler;

        /// <summary>
        /// Buttons that receive the mode's state count, images and texts in initCustomComponents;
        /// which buttons are added depends on the mode.
        /// </summary>
        private ArrayList Obstructions;
        

        public PulseStrengthAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            AdjustLayout();  // Adjusts layout depending on operational mode

            // Must follow InitializeComponent, because it dereferences every button and picture
            // box created there.
            initCustomComponents();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Applies all mode-dependent setup in a fixed order: choose the buttons to configure, load
        /// shared images, give them states and texts, override the pedal buttons, then set
        /// visibility, layout and description labels. The pedal override has to run after the
        /// per-mode loop, because in ValdaVo mode that loop has just given the pedals four states.
        /// </summary>
        private void initCustomComponents()
        {
            Text = Params.resTranslate("PulseStrengthActionText");

            // The mode checks below form an else chain, so only one list is added; SimBaby,
            // SimNewB and any mode not matched above fall through to PulStrength alone.
            Obstructions = new ArrayList();

            if (RuntimeModeController.IsValdaVoMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] {
								      RadBraPulse,  
                                      CentralPulse, 
                                      RPedPulse,   
                                      LPedPulse});
            }
            else if (RuntimeModeController.IsAlsIAMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] {
								      RadBraPulse,  
                                      carotidPulse });
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] {
								      RadBraPulse,  
                                      carotidPulse });
                }
            else if (RuntimeModeController.IsSimMomMode())
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] {
								      RadBraPulse,  
                                      carotidPulse });
            }
            else
            {
                Obstructions.AddRange(new ButtonMultiStatePopup[] {
								      PulStrength        });                      
            }

            // Loads the four shared state images from an embedded resource set; the same image
            // objects are assigned to every configured button.
            System.Resources.ResourceManager resources =new System.Resources.ResourceManager(
                "ValdaVo.midero_common_scenario_files.PulseButtonImages",
                System.Reflection.Assembly.GetExecutingAssembly());
            Image absentPulseButtonImage = (System.Drawing.Image)(resources.GetObject ("absentPulseButtonImage"));
            Image weakPulseButtonImage = (System.Drawing.Image)(resources.GetObject ("weakPulseButtonImage"));
            Image strongPulseButtonImage = (System.Drawing.Image)(resources.GetObject ("strongPulseButtonImage"));
            Image normalPulseButtonImage = (System.Drawing.Image)(resources.GetObject ("normalPulseButtonImage"));

            // Replaces the designer's background color on all six buttons with the form's own
            // BackColor.
            RadBraPulse.BackColor = BackColor;
            carotidPulse.BackColor = BackColor;
            CentralPulse.BackColor = BackColor;
            LPedPulse.BackColor = BackColor;
            RPedPulse.BackColor = BackColor;
            PulStrength.BackColor = BackColor;

            // ValdaVo and SimBaby use four states: normal, weak, absent, and no change at index 3.
            // Index 3 is what getIdentification and NumericToPulse treat as unchanged.
            if (RuntimeModeController.IsValdaVoMode() ||
                RuntimeModeController.IsSimBabyMode())
            {
                // Index 0 carries the strong image but the Normal text, and index 3 gets no image,
                // only the system Control background. Starting at State 3 means the action changes
                // nothing until UnPackAttributes sets real values.
                foreach (ButtonMultiStatePopup currentPulse in Obstructions)
                {
                    currentPulse.TimerDelay = 500;
                    currentPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
                    currentPulse.Buttons[0].ButtonImage = strongPulseButtonImage;
                    currentPulse.Buttons[1].ButtonImage = weakPulseButtonImage;
                    currentPulse.Buttons[2].ButtonImage = absentPulseButtonImage;
                    currentPulse.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                    currentPulse.ButtonTexts[0] = Params.resTranslate(NORM_TEXT);
                    currentPulse.ButtonTexts[1] = Params.resTranslate(WEAK_TEXT);
                    currentPulse.ButtonTexts[2] = Params.resTranslate(ABSENT_TEXT);
                    currentPulse.ButtonTexts[3] = Params.resTranslate("noChange");
                    currentPulse.NumStates = 4;
                    currentPulse.State = 3; //NoChange
                    currentPulse.ItemWidth = 65;
                }
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // Same four-state setup as the ValdaVo and SimBaby branch; only the handler wiring
                // below differs.
                foreach (ButtonMultiStatePopup currentPulse in Obstructions)
                {
                    currentPulse.TimerDelay = 500;
                    currentPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
                    currentPulse.Buttons[0].ButtonImage = strongPulseButtonImage;
                    currentPulse.Buttons[1].ButtonImage = weakPulseButtonImage;
                    currentPulse.Buttons[2].ButtonImage = absentPulseButtonImage;
                    currentPulse.Buttons[3].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                    currentPulse.ButtonTexts[0] = Params.resTranslate(NORM_TEXT);
                    currentPulse.ButtonTexts[1] = Params.resTranslate(WEAK_TEXT);
                    currentPulse.ButtonTexts[2] = Params.resTranslate(ABSENT_TEXT);
                    currentPulse.ButtonTexts[3] = Params.resTranslate("noChange");
                    currentPulse.NumStates = 4;
                    currentPulse.State = 3; //noChange
                    currentPulse.ItemWidth = 65;
                }
                // Links the carotid and radial buttons in both directions: carotid changes limit
                // the radial button and may drive it, and radial changes decide whether that link
                // still holds.
                carotidStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(carotidStateChangedHandler);
                carotidPulse.StateChanged+=carotidStateChangedEventHandler;

                radBraStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(radBraStateChangedHandler);
                RadBraPulse.StateChanged+=radBraStateChangedEventHandler;


            }
            else if (RuntimeModeController.IsSimMomMode() ||RuntimeModeController.IsAlsIAMode())
            {
                // SimMom and AlsIA use five states, with Strong added at index 0; this shifts
                // Normal, Weak and Absent up by one and moves no change to 4. AlsPulseToNumeric
                // and AlsIANumericToPulse use the same order.
                foreach (ButtonMultiStatePopup currentPulse in Obstructions)
                {
                    currentPulse.TimerDelay = 500;
                    currentPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
                    currentPulse.Buttons[0].ButtonImage = strongPulseButtonImage;
                    currentPulse.Buttons[1].ButtonImage = normalPulseButtonImage;
                    currentPulse.Buttons[2].ButtonImage = weakPulseButtonImage;
                    currentPulse.Buttons[3].ButtonImage = absentPulseButtonImage;
                    currentPulse.Buttons[4].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                    currentPulse.ButtonTexts[0] = Params.resTranslate(STRONG_TEXT);
                    currentPulse.ButtonTexts[1] = Params.resTranslate(NORM_TEXT);
                    currentPulse.ButtonTexts[2] = Params.resTranslate(WEAK_TEXT);
                    currentPulse.ButtonTexts[3] = Params.resTranslate(ABSENT_TEXT);
                    currentPulse.ButtonTexts[4] = Params.resTranslate("noChange");
                    currentPulse.NumStates = 5;
                    currentPulse.State = 4; //noChange
                    currentPulse.ItemWidth = 55; // To fit 5 buttons
                }
                // Same two-way link as in SimJunior; in SimMom the handlers mirror the two
                // buttons, while AlsIA takes the SimJunior path through them.
                carotidStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(carotidStateChangedHandler);
                carotidPulse.StateChanged+=carotidStateChangedEventHandler;

                radBraStateChangedEventHandler = new OpenSaveLibrary.ButtonMultiStatePopup.PopupEventHandler(radBraStateChangedHandler);
                RadBraPulse.StateChanged+=radBraStateChangedEventHandler;
            }
            else
            {
                // Remaining modes, such as SimNewB, get a three-state On/Off/no change button,
                // with the strong image at index 0 and the absent image at index 1. This matches
                // SimNewBPulseToNumeric, where good is 0, no is 1 and anything else is 2.
                foreach (ButtonMultiStatePopup currentPulse in Obstructions)
                {
                    currentPulse.TimerDelay = 500;
                    currentPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
                    currentPulse.Buttons[0].ButtonImage = strongPulseButtonImage;
                    currentPulse.Buttons[1].ButtonImage = absentPulseButtonImage;
                    currentPulse.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                    currentPulse.ButtonTexts[0] = Params.resTranslate("On");
                    currentPulse.ButtonTexts[1] = Params.resTranslate("Off");
                    currentPulse.ButtonTexts[2] = Params.resTranslate("noChange");
                    currentPulse.NumStates = 3;
                    currentPulse.State = 2; //noChange
                    currentPulse.ItemWidth = 65;
                }
                
            }
            // Pedal pulses seems to have own state meanings.
            RPedPulse.NumStates = 3;
            // Runs in every mode and overrides whatever the loop gave the pedal buttons: three
            // states On, Off and no change. Button 1 gets the absent image and button 2 loses any
            // image, so only its Control background shows; button 0 keeps whatever image it
            // already had.
            RPedPulse.State = 2; //noChange
            RPedPulse.ButtonTexts[0] = Params.resTranslate(Params.resTranslate("On"));
            RPedPulse.ButtonTexts[1] = Params.resTranslate(Params.resTranslate("Off"));
            RPedPulse.ButtonTexts[2] = Params.resTranslate("noChange");
            RPedPulse.Buttons[1].ButtonImage = absentPulseButtonImage;
            RPedPulse.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            RPedPulse.Buttons[2].ButtonImage = null;

            // Same three-state setup for the left pedal; getValdaVoAttributes and
            // unPackValdaVoAttributes translate this 0/1/2 scale to and from the shared pulse
            // words.
            LPedPulse.NumStates = 3;
            LPedPulse.State = 2; //noChange
            LPedPulse.ButtonTexts[0] = Params.resTranslate(Params.resTranslate("On"));
            LPedPulse.ButtonTexts[1] = Params.resTranslate(Params.resTranslate("Off"));
            LPedPulse.ButtonTexts[2] = Params.resTranslate("noChange");
            LPedPulse.Buttons[1].ButtonImage = absentPulseButtonImage;
            LPedPulse.Buttons[2].BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            LPedPulse.Buttons[2].ButtonImage = null;

            ///
            // ParameterChooser Visiability according to mode
            ///
            if ( RuntimeModeController.IsAlsIAMode() )
            {
                // Make invisible
                CentralPulse.Visible = false;
                RPedPulse.Visible = false;
                LPedPulse.Visible = false;
            }
            // The visibility blocks are separate ifs, not an else chain, so AlsIA also reaches the
            // ValdaVo/AlsIA block below, which hides PulStrength and applies the ValdaVo layout.
            if (RuntimeModeController.IsSimBabyMode())
            {
                RadBraPulse.Visible = false;
                CentralPulse.Visible = false;
                RPedPulse.Visible = false;
                LPedPulse.Visible = false;
                carotidPulse.Visible = false;

                // Layout runs after the site buttons are hidden; Invalidate then requests a
                // repaint with the new positions.
                doSimBabyLayout();
                Invalidate();
                PulStrength.DescriptionText = Params.resTranslate(STANDARD_PULSE_TEXT);;
            }
            if (RuntimeModeController.IsSimNewBMode())
            {
                RadBraPulse.Visible = false;
                CentralPulse.Visible = false;
                RPedPulse.Visible = false;
                LPedPulse.Visible = false;
                carotidPulse.Visible = false;

                // Differs from the SimBaby layout only in shifting PulStrength a further 118
                // pixels left.
                doSimNewBLayout();
                Invalidate();
                PulStrength.DescriptionText = Params.resTranslate(STANDARD_PULSE_TEXT);;
            }
            if (RuntimeModeController.IsSimJuniorMode())
            {
                // Make invisible
                RPedPulse.Visible = false;
                LPedPulse.Visible = false;
                CentralPulse.Visible = false;
                PulStrength.Visible = false;

                // SimJunior keeps only the radial and carotid buttons and reuses the ValdaVo body
                // figure.
                doSimJuniorLayout();
                Invalidate();
                RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);
                carotidPulse.DescriptionText = Params.resTranslate(CAROTID_PULSE_TEXT);
            }
            if ( RuntimeModeController.IsSimMomMode() )
            {
                // Make invisible
                RPedPulse.Visible = false;
                LPedPulse.Visible = false;
                PulStrength.Visible = false;
                CentralPulse.Visible = false;

                // SimMom moves the radial and carotid buttons to positions stored in the form's
                // resources.
                doSimMomLayout();
                Invalidate();
                RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);
                carotidPulse.DescriptionText = Params.resTranslate(CAROTID_PULSE_TEXT);
            }
            // Description labels are set for all five site buttons here, even in AlsIA, where the
            // central and pedal buttons were hidden above.
            if (RuntimeModeController.IsValdaVoMode() ||
                RuntimeModeController.IsAlsIAMode())
            {
                PulStrength.Visible = false;

                doValdaVoLayout();
                Invalidate();
                RadBraPulse.DescriptionText = Params.resTranslate(RADIAL_PULSE_TEXT);
                CentralPulse.DescriptionText = Params.resTranslate(CENTRAL_PULSE_TEXT);
                RPedPulse.DescriptionText = Params.resTranslate(RIGHT_PEDAL_PULSE_TEXT);
                LPedPulse.DescriptionText = Params.resTranslate(LEFT_PEDAL_PULSE_TEXT);
                carotidPulse.DescriptionText = Params.resTranslate(CAROTID_PULSE_TEXT);
            }

        }

        private void doValdaVoLayout()
        {
            // Sets a fixed width and adds height for the pedal row. It then makes the body image
            // transparent wherever a pixel matches the color of its top-left pixel, and hides the
            // other two figures.
            this.Width = 498;
            // Extra height for the pedal buttons, which only ValdaVo and AlsIA show.
            this.Height+=64;
            ((Bitmap)ValdaVoBodyImage.Image).MakeTransparent(
                ((Bitmap)ValdaVoBodyImage.Image).GetPixel(0, 0));
            SimBabyBodyImage.Visible=false;
            SimMomBodyImage.Visible=false;
        }
        private void doSimMomLayout()
        {
            // Reads SimMom-specific button positions from the form's resource set; those entries
            // must hold Point values for the casts below to succeed.
            ResourceManager resources = new ResourceManager( "ValdaVo.PulseStrengthAction", Assembly.GetExecutingAssembly() );

            this.Width = 450;
            ((Bitmap)SimMomBodyImage.Image).MakeTransparent(
                ((Bitmap)SimMomBodyImage.Image).GetPixel(0, 0));
            SimBabyBodyImage.Visible=false;
            ValdaVoBodyImage.Visible=false;
            RadBraPulse.Location = (System.Drawing.Point)resources.GetObject( "RadBraPulseSimMom.Location" );
            carotidPulse.Location = (System.Drawing.Point)resources.GetObject( "CarotidPulseSimMom.Location" );
        }
        private void doSimJuniorLayout()
        {
            // Uses the ValdaVo figure at the narrower width of 490, without the extra height,
            // since the pedal buttons are hidden in SimJunior.
            this.Width = 490;
            ((Bitmap)ValdaVoBodyImage.Image).MakeTransparent(
                ((Bitmap)ValdaVoBodyImage.Image).GetPixel(0, 0));
            SimBabyBodyImage.Visible=false;
            SimMomBodyImage.Visible=false;
        }
        private void doSimBabyLayout()
        {
            this.Width = 490;
            // The shift must be computed before SimBabyBodyImage is moved, because afterwards both
            // Left values are equal and the difference is 0. Example: SimBaby image at Left 300,
            // ValdaVo image at Left 100, PulStrength at 350; PulStrength moves to 150 and keeps
            // its offset from the figure.
            PulStrength.Left-=SimBabyBodyImage.Left-ValdaVoBodyImage.Left;
            SimBabyBodyImage.Location = ValdaVoBodyImage.Location;
            ((Bitmap)SimBabyBodyImage.Image).MakeTransparent(
                ((Bitmap)SimBabyBodyImage.Image).GetPixel(0, 0));
            ValdaVoBodyImage.Visible=false;
            SimMomBodyImage.Visible=false;
        }
        private void doSimNewBLayout()
        {
            this.Width = 490;
            // The whole right-hand side is subtracted. With the same numbers as the SimBaby case,
            // 300 - 100 + 118 = 318, so PulStrength at 350 moves to 32.
            PulStrength.Left -= SimBabyBodyImage.Left - ValdaVoBodyImage.Left + 118;
            SimBabyBodyImage.Location = ValdaVoBodyImage.Location;
            ((Bitmap)SimBabyBodyImage.Image).MakeTransparent(
                ((Bitmap)SimBabyBodyImage.Image).GetPixel(0, 0));
            ValdaVoBodyImage.Visible = false;
            SimMomBodyImage.Visible = false;
        }

        #region Windows Form Designer generated code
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
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            resources.ApplyResources(this.testButton, "testButton");
            resources.ApplyResources(this.OKButton, "OKButton");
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
            this.PulStrength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.PulStrength.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
            this.RadBraPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.RadBraPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
            this.CentralPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.CentralPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
            this.LPedPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.LPedPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
            this.RPedPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.RPedPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
            this.carotidPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.carotidPulse.Behaviour = OpenSaveLibrary.Behaviours.RaiseEvent;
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
		#endregion
		
		/// <summary>
		/// Reports that this element is not an event type; the result is always false.
		/// </summary>
		public override bool isEventType()
		{
			return false; 
		}

		protected override void onCancel()
		{
			// Restores button states from the snapshot taken by setAttributes; UnPackAttributes
			// turns a null snapshot into an empty string.
			UnPackAttributes(theCancelAttributes);
		}


		public override void onExit()
		{
			base.onExit();
		}


		public void dispose()
		{
			// Lowercase public wrapper that calls the component's parameterless Dispose.
			base.Dispose();
		}


		public override void setAttributes()
		{
			// Takes the cancel snapshot by serializing the current buttons with getAttributes, so
			// a later cancel returns to this point.
			theCancelAttributes = getAttributes();
		}




		/// <summary>
		/// Only the first field is read; an empty text leaves PulStrength unchanged, unlike
		/// unPackSimNewBAttributes, which resets it.
		/// </summary>
		private void unPackSimBabyAttributes(string attributes)
		{
            SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");
			string token = "";

            // The only needed parameter
            if(functions.HasMoreTokens())
			{
                token = functions.NextToken();
                PulStrength.State = PulseToNumeric(token);
			}
		}
		/// <summary>
		/// Reads the seven-field layout written by getSimJuniorAttributes: index 1 feeds the radial
		/// button and index 5 the carotid one, while fields 0, 2, 3, 4 and 6 are skipped. Missing
		/// fields leave those buttons as they are.
		/// </summary>
		private void unPackSimJuniorAttributes(string attributes)
		{
            SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");
			string token = "";

            int i = 0;
            while(functions.HasMoreTokens())
			{
                token = functions.NextToken();
                switch (i)
                {
                      case 1:
                        RadBraPulse.State = PulseToNumeric(token);
                        break;
                      case 5:
                        carotidPulse.State = PulseToNumeric(token);
                         break;
                }
                i++;
            }
        }
        
		private void unPackSimNewBAttributes(string attributes)
		{
			SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");
			string token = "";

			// The only needed parameter
			if(functions.HasMoreTokens()) token = functions.NextToken();
            // When there are no tokens, token stays empty and SimNewBPulseToNumeric maps it to 2,
            // so an empty text resets the button to no change.
            PulStrength.State = SimNewBPulseToNumeric(token);
		}
		private void unPackValdaVoAttributes(string attributes)
		{
			SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");

            //Default values
            LPedPulse.State = 2;
            RPedPulse.State = 2;

            string token = "";

            // Fields are read in the order central, radial, left pedal, right pedal. A missing
            // field leaves central or radial at their current state, while the pedals fall back to
            // the defaults set above.
            if(functions.HasMoreTokens()) 
            {
                token = functions.NextToken();
                CentralPulse.State = PulseToNumeric(token);
            }
            if(functions.HasMoreTokens())
            {
                token = functions.NextToken();
                RadBraPulse.State = PulseToNumeric(token);
            }
            if(functions.HasMoreTokens()) 
            {
                token = functions.NextToken();
                LPedPulse.State = PulseToNumeric(token);
                // Reverses the pedal shift in getValdaVoAttributes: good 0 stays 0 (On), no 2
                // becomes 1 (Off), and - or any unknown word 3 becomes 2 (no change). Weak 1
                // becomes 0, which reads as On.
                if(LPedPulse.State > 0) LPedPulse.State-=1;
            }
            if(functions.HasMoreTokens()) 
            {
                token = functions.NextToken();
                RPedPulse.State = PulseToNumeric(token);
                if(RPedPulse.State > 0) RPedPulse.State-=1;
            }
		}
		/// <summary>
		/// Same field positions as unPackSimJuniorAttributes, but with the five-state vocabulary of
		/// AlsPulseToNumeric, where strong is 0 and no change is 4.
		/// </summary>
		private void unPackAlsIAAttributes(string attributes)
		{
            SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");
			string token = "";

            int i = 0;
            while(functions.HasMoreTokens())
			{
                token = functions.NextToken();
                switch (i)
                {
                      case 1:
                        RadBraPulse.State = AlsPulseToNumeric(token);
                        break;
                      case 5:
                        carotidPulse.State = AlsPulseToNumeric(token);
                         break;
                }
                i++;
            }
            
        }
		/// <summary>
		/// Only index 5 is read, into the carotid button; the radial button is not set from the
		/// text here.
		/// </summary>
		private void unPackSimMomAttributes(string attributes)
		{
            SupportClass.Tokenizer functions = new SupportClass.Tokenizer(attributes,";");
			string token = "";

            int i = 0;
            while(functions.HasMoreTokens())
			{
                token = functions.NextToken();
                switch (i)
                {
                      case 5:
                        carotidPulse.State = AlsPulseToNumeric(token);
                         break;
                }
                i++;
            }
        }
        

		public override void UnPackAttributes(string attributes)
		{
			// Null becomes an empty string so each unpacker can tokenize it. The mode chain below
			// matches getAttributes and getIdentification, with SimNewB as the fallback for any
			// mode not named.
			if (attributes == null) attributes = "";
			
			if ( RuntimeModeController.IsValdaVoMode() ) unPackValdaVoAttributes(attributes);
			else if ( RuntimeModeController.IsAlsIAMode() ) unPackAlsIAAttributes(attributes);
			else if ( RuntimeModeController.IsSimMomMode() ) unPackSimMomAttributes(attributes);
			else if ( RuntimeModeController.IsSimBabyMode() ) unPackSimBabyAttributes(attributes);
			else if ( RuntimeModeController.IsSimJuniorMode() ) unPackSimJuniorAttributes(attributes);
			else unPackSimNewBAttributes(attributes);
		}


		/// <summary>
		/// Starts with the translated title and adds a "§  "-prefixed part for each button not at
		/// no change, which is 3 for central and radial and 2 for the pedals. If every button is at
		/// no change, it returns an empty string rather than the bare title.
		/// </summary>
		private string getValdaVoIdentification() //for the Game TableOfContenets
		{
			bool allEqual = true;

            string identification = Params.resTranslate("PulseStrengthActionText");
			
			if (!(RadBraPulse.State == 3))
			{
				allEqual = false;
				identification += ("§  " + getPulseValueName(RADIAL_PULSE_TEXT, RadBraPulse.State));
            }
			if (!(CentralPulse.State == 3))
			{
				allEqual = false;
				identification += ("§  " + getPulseValueName(CENTRAL_PULSE_TEXT, CentralPulse.State));
            }
			if (!(LPedPulse.State == 2))
			{
				allEqual = false;
                int numState = LPedPulse.State;
				// Pedal states are shifted the same way as in getValdaVoAttributes, so On (0)
				// stays 0 and Off (1) becomes 2, matching the two cases below; the words On and
				// Off are appended as literals.
				if(numState>0) numState++;
                
                
                identification += "§  " + Params.resTranslate(LEFT_PEDAL_PULSE_TEXT) + " : ";

				switch (numState) 
				{
				case 0:
                    identification += "On";
					break;
				case 2:
                    identification += "Off";
					break;
				}			
			}
			if (!(RPedPulse.State == 2))
			{
				allEqual = false;
                int numState = RPedPulse.State;
				if(numState>0) numState++;
                
                identification += "§  " + Params.resTranslate(RIGHT_PEDAL_PULSE_TEXT) + " : ";

				switch (numState) 
				{
				case 0:
                    identification += "On";
					break;
				case 2:
                    identification += "Off";
					break;
				}
			}
			if (allEqual)
			{
               return "";
			}
			else return identification;
		}
		/// <summary>
		/// AlsIA uses the five-state scale, so no change is 4 and the value labels come from
		/// getAlsIAPulseValueName.
		/// </summary>
		private string getAlsIAIdentification()
		{
			bool allEqual = true;

            string identification = Params.resTranslate("PulseStrengthActionText");
            
			if (!(RadBraPulse.State == 4))
			{
				allEqual = false;
                identification += ("§  " + getAlsIAPulseValueName(RADIAL_PULSE_TEXT, RadBraPulse.State));
            }
			if (!(carotidPulse.State == 4))
			{
				allEqual = false;
                identification += ("§  " + getAlsIAPulseValueName(CAROTID_PULSE_TEXT, carotidPulse.State));

            }

			if (allEqual)
			{
                return ""; 
			}
			else return identification;
		}
        
        /// <summary>
        /// Only the carotid button is reported, and it is labelled with the standard-pulse key
        /// rather than the carotid one.
        /// </summary>
        private string getSimMomIdentification()
        {
            bool allEqual = true;

            string identification = Params.resTranslate("PulseStrengthActionText");
            
            if (!(carotidPulse.State == 4))
            {
                allEqual = false;
                identification += ("§  " + getAlsIAPulseValueName(STANDARD_PULSE_TEXT, carotidPulse.State));

            }
			if (allEqual)
			{
                return "";
			}
			else return identification;
		}
		/// <summary>
		/// Single-button summary: the value text follows the title directly, with no "§" separator.
		/// </summary>
		private string getSimBabyIdentification()
		{
			if (PulStrength.State == 3)
			{
                return "";
			}
			else 
			{
                string identification = Params.resTranslate("PulseStrengthActionText")
                                             + getPulseValueName("",
											           PulStrength.State);
				return identification;
			}
		}
		/// <summary>
		/// Same format as the ValdaVo summary, limited to the radial and carotid buttons on the
		/// four-state scale.
		/// </summary>
		private string getSimJuniorIdentification()
		{
			bool allEqual = true;

            string identification = Params.resTranslate("PulseStrengthActionText");
            
			if (!(RadBraPulse.State == 3))
			{
				allEqual = false;
                identification += ("§  " + getPulseValueName(RADIAL_PULSE_TEXT, RadBraPulse.State));
            }
			if (!(carotidPulse.State == 3))
			{
				allEqual = false;
                identification += ("§  " + getPulseValueName(CAROTID_PULSE_TEXT, carotidPulse.State));

            }

			if (allEqual)
			{
                return "";
			}
			else return identification;
		}
		/// <summary>
		/// No change is 2 on this three-state scale; other values are shown as On or Off.
		/// </summary>
		private string getSimNewBIdentification()
		{
			if (PulStrength.State == 2)
			{
                return "";
			}
			else 
			{
                string identification = Params.resTranslate("PulseStrengthActionText")
                                                + getSimNewBPulseValueName("",
											          PulStrength.State);
				return identification;
			}
		}

        public override string getIdentification()
        {
            if ( RuntimeModeController.IsValdaVoMode() ) return getValdaVoIdentification();
            else if ( RuntimeModeController.IsAlsIAMode() ) return getAlsIAIdentification();
            else if ( RuntimeModeController.IsSimMomMode() ) return getSimMomIdentification();
            else if ( RuntimeModeController.IsSimBabyMode() ) return getSimBabyIdentification();
            else if ( RuntimeModeController.IsSimJuniorMode() ) return getSimJuniorIdentification();
            else return getSimNewBIdentification();
        }


		/// <summary>
		/// Writes four fields: central, radial, left pedal, right pedal. Example: central 0, radial
		/// 2, left pedal 1, right pedal 2 gives good;no;no;-.
		/// </summary>
		private string getValdaVoAttributes()
		{
			int LPedState = LPedPulse.State;
			int RPedState = RPedPulse.State;
			// This is the inverse of the shift in unPackValdaVoAttributes. Off (1) is written as
			// "no" (2) and no change (2) as "-" (3), so the pedal values round-trip through the
			// text.
			if(LPedState>0) LPedState++;
			if(RPedState>0) RPedState++;
			string attributes =  NumericToPulse(CentralPulse.State)
						+ ";" + NumericToPulse(RadBraPulse.State)
						+ ";" + NumericToPulse(LPedState)
						+ ";" + NumericToPulse(RPedState); 
			return attributes;
		}
		/// <summary>
		/// Writes seven fields: indexes 1 and 4 both carry the radial state, indexes 5 and 6 both
		/// carry the carotid state, and 0, 2 and 3 hold "-". Example: radial 1, carotid 4 gives
		/// -;good;-;-;good;-;-.
		/// </summary>
		private string getAlsIAAttributes()
		{
            string attributes =  "-" 
						+ ";" + AlsIANumericToPulse(RadBraPulse.State)
						+ ";-;-"
						+ ";" + AlsIANumericToPulse(RadBraPulse.State)
						+ ";" + AlsIANumericToPulse(carotidPulse.State)
						+ ";" + AlsIANumericToPulse(carotidPulse.State); 
			return attributes;
		}
		/// <summary>
		/// Same seven-field shape, but only the carotid state is written, in fields 5 and 6;
		/// unPackSimMomAttributes reads back field 5.
		/// </summary>
		private string getSimMomAttributes()
		{
			string attributes =  "-" 
						+ ";-"
						+ ";-;-"
						+ ";-"
						+ ";" + AlsIANumericToPulse(carotidPulse.State)
                        + ";" + AlsIANumericToPulse(carotidPulse.State);
			return attributes;
		}
		/// <summary>
		/// PulStrength's word goes first, followed by three "-" placeholders;
		/// unPackSimBabyAttributes reads only the first.
		/// </summary>
		private string getSimBabyAttributes()
		{
			string attributes =  NumericToPulse(PulStrength.State);
			attributes +=  ";-;-;-";
			return attributes;
		}
		/// <summary>
		/// Same seven-field shape as getAlsIAAttributes, but using the four-state words good, weak
		/// and no.
		/// </summary>
		private string getSimJuniorAttributes()
		{
			string attributes =  "-" 
						+ ";" + NumericToPulse(RadBraPulse.State)
						+ ";-;-"
						+ ";" + NumericToPulse(RadBraPulse.State)
						+ ";" + NumericToPulse(carotidPulse.State)
						+ ";" + NumericToPulse(carotidPulse.State);
			return attributes;
		}
		/// <summary>
		/// SimNewB word first, then three placeholders; for example, state 1 gives no;-;-;-.
		/// </summary>
		private string getSimNewBAttributes()
		{
			string attributes =  SimNewBNumericToPulse(PulStrength.State);
			attributes +=  ";-;-;-";
            return attributes;
		}

        public override string getAttributes()
        {
			// Same mode chain as UnPackAttributes, so text written in one mode is read back by the
			// matching unpacker.
			if ( RuntimeModeController.IsValdaVoMode() ) return getValdaVoAttributes();
			else if ( RuntimeModeController.IsAlsIAMode() ) return getAlsIAAttributes();
			else if ( RuntimeModeController.IsSimMomMode() ) return getSimMomAttributes();
			else if ( RuntimeModeController.IsSimBabyMode() ) return getSimBabyAttributes();
			else if ( RuntimeModeController.IsSimJuniorMode() ) return getSimJuniorAttributes();
			else return getSimNewBAttributes();
        }
        
        /// <summary>
        /// Words used in the attribute text; the converters below map them to button indexes for
        /// each mode.
        /// </summary>
        private const string goodPulse = "good";
        private const string weakPulse = "weak";
        private const string noPulse = "no";
        private const string strongPulse = "strong";
        /// <summary>
        /// Four-state scale: good 0, weak 1, no 2. Anything else, including "-" and strong, becomes
        /// 3, no change; NumericToPulse is the inverse.
        /// </summary>
        private int PulseToNumeric(string _abstractState)
        {
            switch(_abstractState)
            {
                case goodPulse:
                    return 0;
                case weakPulse:
                    return 1;
                case noPulse:
                    return 2;
                default:
                    return 3;
            }
        }
        /// <summary>
        /// Five-state scale used by AlsIA and SimMom; unrecognized words, including "-", become 4,
        /// no change.
        /// </summary>
        private int AlsPulseToNumeric(string _abstractState)
        {
            switch(_abstractState)
            {
                case strongPulse:
                    return 0;
                case goodPulse:
                    return 1;
                case weakPulse:
                    return 2;
                case noPulse:
                    return 3;
                default:
                    return 4;
                }
        }
        /// <summary>
        /// Three-state On/Off scale; weak and strong are not recognized and become 2, no change.
        /// </summary>
        private int SimNewBPulseToNumeric(string _abstractState)
        {
            switch(_abstractState)
            {
                case goodPulse:
                    return 0;
                case noPulse:
                    return 1;
                default:
                    return 2;
            }
        }
        /// <summary>
        /// Inverse of PulseToNumeric; any index outside 0 to 2 writes "-", which reads back as 3.
        /// </summary>
        private string NumericToPulse(int _numericValue)
        {
			switch (_numericValue) 
			{
				case 0:
                    return goodPulse;
				case 1:
                    return weakPulse;
				case 2:
                    return noPulse;
				default:
					return "-";
                }
        }
        /// <summary>
        /// Inverse of AlsPulseToNumeric; indexes outside 0 to 3 write "-", which reads back as 4.
        /// </summary>
        private string AlsIANumericToPulse(int _numericValue)
        {
			switch (_numericValue) 
			{
				case 0:
                    return strongPulse;
				case 1:
                    return goodPulse;
				case 2:
                    return weakPulse;
				case 3:
                    return noPulse;
				default:
					return "-";
                }
        }
        /// <summary>
        /// Inverse of SimNewBPulseToNumeric; indexes other than 0 and 1 write "-", which reads back
        /// as 2.
        /// </summary>
        private string SimNewBNumericToPulse(int _numericValue)
        {
			switch (_numericValue) 
			{
				case 0:
                    return goodPulse;
				case 1:
                    return noPulse;
				default:
					return "-";
                }
        }

        
		/// <summary>
		/// Returns the translated site label, a colon and the translated state name. For indexes
		/// outside 0 to 2 it returns an empty string, which drops the label as well.
		/// </summary>
		public string getPulseValueName(string _pulseName, int _numericValue)
		{
			string returnStr = Params.resTranslate(_pulseName) + ": ";
			
                    switch (_numericValue) 
			        {
                        case 0:
					        return returnStr + Params.resTranslate(NORM_TEXT);
				        case 1:
					        return returnStr + Params.resTranslate(WEAK_TEXT);
				        case 2:
					        return returnStr + Params.resTranslate(ABSENT_TEXT);
				        default:
					        return "";
                    }
		}
		/// <summary>
		/// Five-state counterpart of getPulseValueName, with Strong at 0; indexes outside 0 to 3
		/// give an empty string.
		/// </summary>
		public string getAlsIAPulseValueName(string _pulseName, int _numericValue)
		{
            string returnStr = Params.resTranslate(_pulseName) + ": ";
			
			switch (_numericValue) 
			{
				case 0:
					return returnStr + Params.resTranslate(STRONG_TEXT);
				case 1:
					return returnStr + Params.resTranslate(NORM_TEXT);
				case 2:
					return returnStr + Params.resTranslate(WEAK_TEXT);
				case 3:
					return returnStr + Params.resTranslate(ABSENT_TEXT);
				default:
					return "";
			}
		}
		/// <summary>
		/// On/Off counterpart for the three-state scale; indexes other than 0 and 1 give an empty
		/// string.
		/// </summary>
		public string getSimNewBPulseValueName(string _pulseName, int _numericValue)
		{
            string returnStr = Params.resTranslate(_pulseName) + ": ";
			
			switch (_numericValue) 
			{
				case 0:
					return returnStr + Params.resTranslate("On");
				case 1:
					return returnStr + Params.resTranslate("Off");
				default:
					return "";
			}
		}
        
        public void carotidStateChangedHandler(Control sender, int state)
        {
            // SimMom mirrors the carotid choice into the radial button. The inequality check skips
            // writing a value that is already there, which, if setting State raises StateChanged,
            // stops the two mirroring handlers from repeating each other.
            if ( RuntimeModeController.IsSimMomMode() )
            {
                if ( RadBraPulse.State != state )
                {
                    RadBraPulse.State = state ;
                }
            }
            else    // SimJunioe mode
            {
                // Reached in SimJunior and AlsIA. Radial buttons with a lower index than the
                // current carotid state are hidden and disabled, so the radial pulse cannot be set
                // stronger than the carotid. Example with four states and carotid at 2: radial
                // buttons 0 and 1 are hidden, while 2 and 3 stay available.
                for (int i = 0; i < carotidPulse.State; i++)
                {
                    RadBraPulse.Buttons[i].Visible = false;
                    RadBraPulse.Buttons[i].ButtonIsDisabled = true;
                }
                for (int i = carotidPulse.State; i < carotidPulse.NumStates; i++)
                {
                    RadBraPulse.Buttons[i].Visible = true;
                    RadBraPulse.Buttons[i].ButtonIsDisabled = false;
                }

                // If the radial pulse is already at least as weak and is not following, nothing
                // more changes. Otherwise it copies the carotid: radial 0 with carotid moving to 2
                // forces radial to 2 and starts following, so a later carotid change to 1 also
                // pulls the radial to 1.
                if ( carotidPulse.State <= RadBraPulse.State && !RadBraFollowCarotid) return;

                // The marker is set before the radial write so that radBraStateChangedHandler can
                // recognize the change this write causes.
                CarotidAutoChange = true;
                RadBraFollowCarotid = true;
                RadBraPulse.State = carotidPulse.State;
            }

        }
        
        public void radBraStateChangedHandler(Control sender, int state)
        {
            if ( RuntimeModeController.IsSimMomMode() )
            {
                // SimMom counterpart of the carotid handler: mirrors the radial choice into the
                // carotid button when the two differ.
                if ( carotidPulse.State != state ) carotidPulse.State = state;
            }
            else    // SimJunioe mode
            {
                // A radial change not marked by the carotid handler is treated as the user's own
                // choice and ends following; the marker is then cleared so that it covers only one
                // change.
                if(!CarotidAutoChange) RadBraFollowCarotid = false;
                CarotidAutoChange = false;
            }
        }
    }
}
