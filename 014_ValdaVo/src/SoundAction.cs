/*
 * Builds the dialog for a scenario step that sets the sounds and volumes of the right lung, left
 * lung, heart and bowel channels on the simulator, with a torso picture and arrows pointing from
 * each sound control to its spot on the body. The constructor reads the runtime mode once to
 * choose the torso image, the list contents, the arrow end points and whether the bowel controls
 * are shown. Everything else reads the chosen state straight from the controls. getAttributes
 * turns the selections into a ";"-separated string and UnPackAttributes reads that string back.
 * getAssociatedCode turns them into SendSoundSelect and SendSetSoundVolume commands, and
 * getIdentification into a readable summary. All of these translate between list positions and
 * mannequin sound ids through sound_ID_Convert, using channel 22 for the left lung, 21 for the
 * right lung, 23 for the heart and 24 for the bowel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

using Console=System.Console;
using OpenSaveLibrary;


namespace ValdaVo
{
	/// <summary>
	/// Summary description for SoundAction.
	/// </summary>
	public class SoundAction : ScenarioElement 
    {
        /// <summary>
        /// Sound lists, one per channel. Index 0 is always the "no change" entry that
        /// fillComboBoxes puts first, and any index above 0 is turned into a table position by
        /// subtracting one before sound_ID_Convert is called.
        /// </summary>
        private System.Windows.Forms.ComboBox RLung;
        /// <summary>
        /// Besides naming the channel, each label is overwritten with the slider value whenever
        /// OnTrackBarChange or UnPackAttributes sets a volume.
        /// </summary>
        private System.Windows.Forms.Label HeartLabel;
        private System.Windows.Forms.Label BowelLabel;
        private System.Windows.Forms.Label LLungLabel;
        private System.Windows.Forms.Label RLungLabel;
        private System.Windows.Forms.ComboBox Heart;
        private System.Windows.Forms.ComboBox LLung;
        private System.Windows.Forms.ComboBox Bowel;

        /// <summary>
        /// One delegate instance is subscribed to every volume slider, so OnTrackBarChange has to
        /// tell the sliders apart by comparing the sender.
        /// </summary>
        private OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate	TrackBarHandler;
        /// <summary>
        /// When one of these boxes is checked, the matching volume is written by getAttributes,
        /// sent by getAssociatedCode and shown by getIdentification. Moving the slider checks it,
        /// and a "-" token in UnPackAttributes clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox changeRLVol;
        private System.Windows.Forms.CheckBox changeHVol;
        private System.Windows.Forms.CheckBox changeLLVol;
        private System.Windows.Forms.CheckBox changeBVol;
        /// <summary>
        /// Volume sliders, set up in InitializeComponent with a range of 0 to 9 and a starting
        /// value of 5.
        /// </summary>
        private OpenSaveLibrary.VolumeTrackBar RLungTrackBar;
        private OpenSaveLibrary.VolumeTrackBar LLungTrackBar;
        private OpenSaveLibrary.VolumeTrackBar HeartTrackBar;
        private OpenSaveLibrary.VolumeTrackBar BowelTrackBar;
        /// <summary>
        /// Designer picture boxes, one per body image. All are hidden in the constructor, but the
        /// Bounds of the one kept in currentPictureBox still set where the torso is drawn and where
        /// the arrows end.
        /// </summary>
        private System.Windows.Forms.PictureBox valdavoPictureBox;
        private System.Windows.Forms.PictureBox simbabyPictureBox;
        private System.Windows.Forms.PictureBox simMomPictureBox;
        private System.Windows.Forms.PictureBox simJuniorPictureBox;
        /// <summary>
        /// Set once in the constructor from the runtime mode. OnContentPanelPaint scales the arrow
        /// end fractions against its Width and Height and offsets them by its Left and Top.
        /// </summary>
        private System.Windows.Forms.PictureBox currentPictureBox;
        

        /// <summary>
        /// Images read again from the same resource keys the picture boxes were loaded from.
        /// TorsoImage is the one picked for the current mode, after its corner colour has been made
        /// transparent, and it is the only one drawn.
        /// </summary>
        private System.Drawing.Image ValdaVoImage;
        private System.Drawing.Image SimBabyImage;
        private System.Drawing.Image SimMomImage;
        private System.Drawing.Image SimJuniorImage;
        private System.Drawing.Image TorsoImage;

        /// <summary>
        /// Stays null in the code shown here, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
             

        /// <summary>
        /// Arrow end points stored as fractions of the picture box width (x2) and height (y2), not
        /// as pixels. All start at 0 and calculateArrowEndPoints fills them in for the current
        /// mode.
        /// </summary>
        private float rlung_x2 = 0f, rlung_y2 = 0f;
        private float llung_x2 = 0f, llung_y2 = 0f;
        private float bowel_x2 = 0f, bowel_y2 = 0f;
        private float heart_x2 = 0f, heart_y2 = 0f;


        // Constructor.
		public SoundAction()
		{
			// Has to run first, because every later step reads or changes controls that this call
			// creates.
			InitializeComponent();
			// Attaches the slider handlers before the SimNewB defaults further down are set. That
			// is why the SimNewB block saves and restores the label texts and clears the check
			// boxes.
			InitializeEventHandlers();
            AdjustLayout();
            InitializeToolTip();


            // A separate resource manager over this form's resources, used only to read the four
            // body images.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundAction));

            // Only the SimMom and SimJunior images are checked for null below. A missing one of
            // those two stops construction with NotImplementedException.
            ValdaVoImage = (System.Drawing.Image)resources.GetObject("valdavoPictureBox.Image");

            SimBabyImage = (System.Drawing.Image)resources.GetObject("simbabyPictureBox.Image");

            SimMomImage = (System.Drawing.Image)resources.GetObject("simMomPictureBox.Image");
            if (SimMomImage == null) throw new NotImplementedException("SimMom picture for sound action has not been added!");

            SimJuniorImage = (System.Drawing.Image)resources.GetObject("simJuniorPictureBox.Image");
            if (SimJuniorImage == null) throw new NotImplementedException("SimJunior picture for sound action has not been added!");

            // ALS IA shares the ValdaVo picture and arrow points. Any mode not listed falls through
            // to the baby picture.
            if (RuntimeModeController.IsValdaVoMode()|| RuntimeModeController.IsAlsIAMode())
            {
                // The ValdaVo and ALS IA arrow fractions in calculateArrowEndPoints are measured
                // against this picture box.
                currentPictureBox = valdavoPictureBox;
                TorsoImage = ValdaVoImage;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                currentPictureBox = simMomPictureBox;
                TorsoImage = SimMomImage;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                currentPictureBox = simJuniorPictureBox;
                TorsoImage = SimJuniorImage;
            }
            else
            {
                // SimBaby and SimNewB both end up here, and they are also the two modes that hide
                // the bowel controls further down.
                currentPictureBox = simbabyPictureBox;
                TorsoImage = SimBabyImage;
            }

            // Get the background color of the image 
            Color transColor = ((Bitmap)TorsoImage).GetPixel(0, 0);
            // Make that color transparent in the current torso image
            ((Bitmap)TorsoImage).MakeTransparent(transColor);

            // CLEAR THE COMBO BOXES
            Bowel.Items.Clear();
            // InitializeComponent filled the lists with designer resource strings. Emptying all
            // four lets fillComboBoxes add only the current mode's translated entries, so each
            // list position lines up with the sound_ID_Convert tables.
            LLung.Items.Clear();
            RLung.Items.Clear();
            Heart.Items.Clear();
            
            // HIDE BOWEL ON BABY SIM IF NECCESSARY
            if (RuntimeModeController.IsSimBabyMode() || RuntimeModeController.IsSimNewBMode())
            {
                // In these two modes the bowel slider never gets a handler (see
                // InitializeEventHandlers), and getAttributes writes fixed "0;" and "-;" bowel
                // fields.
                Bowel.Visible = false;
                BowelLabel.Visible = false;
                BowelTrackBar.Visible = false;
                
                // Make the Dialog Box wider to account for the larger image of the simbaby
                this.Width += (simbabyPictureBox.Width - valdavoPictureBox.Width);

                // Moves the left-lung controls right by the same amount the form grew, so they
                // stay to the right of the wider baby picture. For example, if the baby box is 40
                // pixels wider than the ValdaVo box, the form and all three left-lung controls
                // move 40 pixels.
                LLung.Location = new Point(LLung.Location.X + (simbabyPictureBox.Width - valdavoPictureBox.Width), LLung.Location.Y);
				LLungLabel.Location = new Point(LLungLabel.Location.X + (simbabyPictureBox.Width - valdavoPictureBox.Width), LLungLabel.Location.Y);
				LLungTrackBar.Location = new Point(LLungTrackBar.Location.X + (simbabyPictureBox.Width - valdavoPictureBox.Width), LLungTrackBar.Location.Y);				
            }

            // SET THE DEFAULT VOLUMES OF SIMNEWB, KEEPING THE LABEL TEXTS
            if (RuntimeModeController.IsSimNewBMode())
            {
                // Saved because OnTrackBarChange, which is already attached, writes the slider
                // value into these labels if setting CurrentValue raises ValueChanged.
                string heartLabelText = HeartLabel.Text;
                string lLungLabelText = LLungLabel.Text;
                string rLungLabelText = RLungLabel.Text;

                // The SimNewB starting volume is 8 for the lungs and heart, in place of the
                // designer value of 5.
                HeartTrackBar.CurrentValue = 8;
                LLungTrackBar.CurrentValue = 8;
                RLungTrackBar.CurrentValue = 8;

                // Cleared after the sliders are set, so the default 8 only moves the slider
                // position. No volume is saved or sent until the user moves a slider.
                changeHVol.Checked = false;
                changeLLVol.Checked = false;
                changeRLVol.Checked = false;

                HeartLabel.Text = heartLabelText;
                LLungLabel.Text = lLungLabelText;
                RLungLabel.Text = rLungLabelText;
            }

            // HIDE PICTURE BOX USED FOR DESIGNING
            valdavoPictureBox.Visible = false;
            // All designer boxes are hidden because OnContentPanelPaint draws TorsoImage itself
            // into the chosen box's bounds.
            simbabyPictureBox.Visible = false;
            simMomPictureBox.Visible = false;
            simJuniorPictureBox.Visible = false;

            // PREPARE ARROW END POINTS, MUST BE DONE BEFORE SHOWING DIALOG
            // SINCE ARROWS AREN'T UPDATED UNTIL CHANGING A CONTROL
            calculateArrowEndPoints();

            // FILL OUT CONTROLS WITH APPROPRIATE DATA
            fillComboBoxes();

            // TRANSLATION FOR GENERIC UI OBJECTS
            this.Text = Params.resTranslate("titleSoundText");
            // The OK and Cancel buttons are not declared in this class, so they come from the base
            // form. Their texts are replaced with translated strings here.
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");

            // Forces an immediate repaint of the form after all the changes made in the
            // constructor.
            this.Update();
        } // END CONSTRUCTOR METHOD

        //FILLS THE COMBO BOXES DEPENDING ON THE TYPE OF SIM LOADED
        private void fillComboBoxes()
        {
            // VALDAVO
            if (RuntimeModeController.IsValdaVoMode())
            {
                // Bowel Values
                Bowel.Items.AddRange(new object[] {
														   Params.resTranslate("NoChangeText"),
														   Params.resTranslate("NormalText"),
														   Params.resTranslate("Normal Bowel 20 Year Old"), // 2
														   Params.resTranslate("Normal Bowel 60 Year Old"), // 3
														   Params.resTranslate("Borborygmus"), // 4
														   Params.resTranslate("Crohns Disease"), // 5
														   Params.resTranslate("Diarrhea"), // 6
														   Params.resTranslate("Hyperactive"), // 7
														   Params.resTranslate("Hyperactive Bowel 16 Year Old"), // 8
														   Params.resTranslate("Hypoactive"), // 9
														   Params.resTranslate("Hypoactive Bowel Codeine"), // 10
														   Params.resTranslate("Hypoactive Bowel Postop"), // 11
														   Params.resTranslate("Hypoactive Bowel Preop"), // 12
														   Params.resTranslate("Irritable Bowel Syndrome"), // 13
														   Params.resTranslate("Ulcerative Colitis") // 14
													   });

                // Heart Values
                Heart.Items.AddRange(new object[] {
														   Params.resTranslate("NoChangeText"),
														   Params.resTranslate("NormalText"),
														   Params.resTranslate("Aortic Stenosis"), // 2
														   Params.resTranslate("Austin Flint Murmur"), // 3
														   Params.resTranslate("Friction Rub"), // 4
														   Params.resTranslate("Mitral Valve Prolapse"), // 5
														   Params.resTranslate("Systolic Murmur"), // 6
														   Params.resTranslate("Diastolic Murmur"), // 7
														   Params.resTranslate("OS70Text")  // 8
													   });

                // Left Lung Values
                LLung.Items.AddRange(new object[] {
														   Params.resTranslate("NoChangeText"),
														   Params.resTranslate("NormalText"), // 1 
														   Params.resTranslate("Crackles"), // 2
														   Params.resTranslate("Gurgling Rhonchi"), // 3 
														   Params.resTranslate("Pleural Rub"), // 4
														   Params.resTranslate("Pneumonia"),  // 5
														   Params.resTranslate("Rhonchi"), // 6
														   Params.resTranslate("Stridor"), // 7
														   Params.resTranslate("Wheezes") // 8
													   });

                // Right Lung Values
                RLung.Items.AddRange(new object[] {
														   Params.resTranslate("NoChangeText"),
														   Params.resTranslate("NormalText"), // 1 
														   Params.resTranslate("Crackles"), // 2
														   Params.resTranslate("Gurgling Rhonchi"), // 3 
														   Params.resTranslate("Pleural Rub"), // 4
														   Params.resTranslate("Pneumonia"),  // 5
														   Params.resTranslate("Rhonchi"), // 6
														   Params.resTranslate("Stridor"), // 7
														   Params.resTranslate("Wheezes") // 8
													   });
            }
            // SIMMOM
            else if (RuntimeModeController.IsSimMomMode())
            {
                // Bowel Values
                Bowel.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1

														Params.resTranslate("Hyperactive"), // 2
														Params.resTranslate("Borborygmus"), // 3
														Params.resTranslate("Hypoactive"), // 4
														Params.resTranslate("FetalHeartSounds")  // 5
													});
                
                // Heart Values
                Heart.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1 
														Params.resTranslate("Aortic Stenosis"), // 2
														Params.resTranslate("Austin Flint Murmur"), // 3
														Params.resTranslate("Friction Rub"), // 4
														Params.resTranslate("Mitral Valve Prolapse"),  // 5
														Params.resTranslate("Systolic Murmur"), // 6
														Params.resTranslate("Diastolic Murmur"), // 7
														Params.resTranslate("OS70Text") // 8
													});

                // Left Lung Values
                LLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1 
														Params.resTranslate("Coarse Crackles"), // 2
														Params.resTranslate("Fine Crackles"), // 3 
														Params.resTranslate("Pleural Rub"), // 4
														Params.resTranslate("Pneumonia"),  // 5
														Params.resTranslate("Rhonchi"), // 6
														Params.resTranslate("Stridor"), // 7
														Params.resTranslate("Wheezes") // 8
													});

                // Right Lung Values
                RLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1 
														Params.resTranslate("Coarse Crackles"), // 2
														Params.resTranslate("Fine Crackles"), // 3 
														Params.resTranslate("Pleural Rub"), // 4
														Params.resTranslate("Pneumonia"),  // 5
														Params.resTranslate("Rhonchi"), // 6
														Params.resTranslate("Stridor"), // 7
														Params.resTranslate("Wheezes") // 8
													});
            
            }
            
            // ALSIA
            else if (RuntimeModeController.IsAlsIAMode())
            {
                // Bowel Values
                Bowel.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Hyperactive"),
														Params.resTranslate("Borborygmus"),
														Params.resTranslate("Hypoactive")
													});

                // Heart Values
                Heart.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1 
														Params.resTranslate("Aortic Stenosis"), // 2
														Params.resTranslate("Austin Flint Murmur"), // 3
														Params.resTranslate("Friction Rub"), // 4
														Params.resTranslate("Mitral Valve Prolapse"),  // 5
														Params.resTranslate("Systolic Murmur"), // 6
														Params.resTranslate("Diastolic Murmur"), // 7
														Params.resTranslate("OS70Text")  // 8
													});

                
                // Left Lung Values
                LLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1
														Params.resTranslate("Coarse Crackles"),
														Params.resTranslate("Fine Crackles"),
														Params.resTranslate("Pleural Rub"),
														Params.resTranslate("Pneumonia"),
														Params.resTranslate("Rhonchi"),
														Params.resTranslate("Stridor"),
														Params.resTranslate("Wheezes")
													});

                // Right Lung Values
                RLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"), // 1
														Params.resTranslate("Coarse Crackles"),
														Params.resTranslate("Fine Crackles"),
														Params.resTranslate("Pleural Rub"),
														Params.resTranslate("Pneumonia"),
														Params.resTranslate("Rhonchi"),
														Params.resTranslate("Stridor"),
														Params.resTranslate("Wheezes")
													});
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // SimJunior bowel list: "no change" and "normal", then three sounds. Combo indexes
                // 1 to 4 become positions 0 to 3 in the four-entry channel 24 table shared with
                // ALS IA.
                Bowel.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Hyperactive"),
														Params.resTranslate("Borborygmus"),
														Params.resTranslate("Hypoactive")});

                // SimJunior heart list with seven sounds after "no change". These match the
                // seven-entry channel_23_SimJunior table, which maps each position to the same
                // number.
                Heart.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Aortic Stenosis"),
														Params.resTranslate("Austin Flint Murmur"),
														Params.resTranslate("Systolic Murmur"),
														Params.resTranslate("Stills Murmur"),
														Params.resTranslate("Atrial Septic Defect"),
														Params.resTranslate("Ventrical Septic Defect")});

                // SimJunior lungs use the eight-entry adult table for channels 21 and 22, so list
                // index n is stored as sound n-1 with no reordering.
                LLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Coarse Crackles"),
														Params.resTranslate("Fine Crackles"),
														Params.resTranslate("Pleural Rub"),
														Params.resTranslate("Pneumonia"),
														Params.resTranslate("Rhonchi"),
														Params.resTranslate("Stridor"),
														Params.resTranslate("Wheezes")});

                // The right-lung list is identical to the left-lung list in this mode, because the
                // two channels share one conversion table.
                RLung.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Coarse Crackles"),
														Params.resTranslate("Fine Crackles"),
														Params.resTranslate("Pleural Rub"),
														Params.resTranslate("Pneumonia"),
														Params.resTranslate("Rhonchi"),
														Params.resTranslate("Stridor"),
														Params.resTranslate("Wheezes")});
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                // SIMBABY_NEW
                RLung.Items.AddRange(new object[] { Params.resTranslate("NoChangeText"),
                                                    Params.resTranslate("NormalText"),
                                                    Params.resTranslate("Coarse Crackles"),
                                                    Params.resTranslate("Fine Crackles"),
                                                    Params.resTranslate("Pneumonia"),
                                                    Params.resTranslate("Rhonchi"),
                                                    Params.resTranslate("Stridor"),
                                                    Params.resTranslate("Wheezes")});

                // SimNewB lungs have seven sounds, matching the seven-entry channel_21_22_SimNewb
                // table. No bowel list is filled in this mode, so Bowel stays empty.
                LLung.Items.AddRange(new object[] { Params.resTranslate("NoChangeText"),
                                                    Params.resTranslate("NormalText"),
                                                    Params.resTranslate("Coarse Crackles"),
                                                    Params.resTranslate("Fine Crackles"),
                                                    Params.resTranslate("Pneumonia"),
                                                    Params.resTranslate("Rhonchi"),
                                                    Params.resTranslate("Stridor"),
                                                    Params.resTranslate("Wheezes")});

                // SimNewB heart list with eight sounds, matching the eight-entry
                // channel_23_SimNewb table.
                Heart.Items.AddRange(new object[] {
														Params.resTranslate("NoChangeText"),
														Params.resTranslate("NormalText"),
														Params.resTranslate("Aortic Stenosis"),
														Params.resTranslate("Systolic Murmur"),
														Params.resTranslate("Austin Flint Murmur"),
														Params.resTranslate("Stills Murmur"),
														Params.resTranslate("Atrial Septal Defect"),
														Params.resTranslate("Ventr. Septal Defect"),
														Params.resTranslate("Pulmonary Stenosis")});
            }
            else  //BABY
            {
                // Right Lung Values
                RLung.Items.AddRange(new object[] { Params.resTranslate("NoChangeText"),
                                                    Params.resTranslate("NormalText"),
                                                    Params.resTranslate("Rhonchi"),
                                                    Params.resTranslate("Stridor"),
                                                    Params.resTranslate("Wheezes"),
                                                    Params.resTranslate("Coarse Crackles"),
                                                    Params.resTranslate("Fine Crackles")});
                // Left Lung Values
                LLung.Items.AddRange(new object[] { Params.resTranslate("NoChangeText"),
                                                    Params.resTranslate("NormalText"),
                                                    Params.resTranslate("Rhonchi"),
                                                    Params.resTranslate("Stridor"),
                                                    Params.resTranslate("Wheezes"),
                                                    Params.resTranslate("Coarse Crackles"),
                                                    Params.resTranslate("Fine Crackles")});

                // SimBaby heart list. Its six sounds match the six-entry channel_23_SimBaby table.
                // For example, index 2 becomes position 1 and then sound 13.
                Heart.Items.AddRange(new object[] { Params.resTranslate("NoChangeText"),
                                                    Params.resTranslate("NormalText"),
                                                    Params.resTranslate("Early Systolic Murmur"),
                                                    Params.resTranslate("Holosystolic Murmur"),
                                                    Params.resTranslate("Diastolic Murmur"),
                                                    Params.resTranslate("Continuous Murmur"),
                                                    Params.resTranslate("Gallop")});
               
            }

            // SET THE INDEXES BACK TO THEIR DEFAULT ("NO CHANGE" IMPLIED VALUE)
            LLung.SelectedIndex = 0;
            // In every branch, the number of sound entries after "no change" equals the number of
            // entries in the table that sound_ID_Convert uses for that channel and mode. Adding an
            // entry to a list here means adding a matching entry to that table.
            RLung.SelectedIndex = 0;
            Heart.SelectedIndex = 0;
            // The bowel list is only filled in these four modes. In SimBaby and SimNewB it is
            // empty, and setting SelectedIndex to 0 on an empty ComboBox would throw
            // ArgumentOutOfRangeException.
            if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
                Bowel.SelectedIndex = 0;

        }// END FILLCOMBOBOXES METHOD

        /// <summary>
        /// Sets the eight arrow end fractions for the current mode. Like the picture choice in the
        /// constructor, ValdaVo and ALS IA share one set, and every mode not tested here (SimBaby,
        /// SimNewB) gets the last set.
        /// </summary>
        private void calculateArrowEndPoints()
        {
            if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode())
            {
                // Example: with a 200×300 picture box, the right-lung arrow ends 60 pixels right
                // of and 150 pixels below the box's top-left corner (0.30×200, 0.50×300).
                rlung_x2 = 0.30f;
                rlung_y2 = 0.50f;
                llung_x2 = 0.70f;
                llung_y2 = 0.50f;
                bowel_x2 = 0.64f;
                bowel_y2 = 0.73f;
                heart_x2 = 0.50f;
                heart_y2 = 0.53f;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                // SimMom fractions. Both lung points lie in the left half of the picture (0.22 and
                // 0.39 of its width).
                rlung_x2 = 0.22f;
                rlung_y2 = 0.42f;
                llung_x2 = 0.39f;
                llung_y2 = 0.40f;
                bowel_x2 = 0.50f;
                bowel_y2 = 0.60f;
                heart_x2 = 0.32f;
                heart_y2 = 0.40f;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // SimJunior fractions. The lung points are mirror images around the middle (0.33
                // and 0.69), and the bowel point is lowest, at 0.80 of the height.
                rlung_x2 = 0.33f;
                rlung_y2 = 0.40f;
                llung_x2 = 0.69f;
                llung_y2 = 0.40f;
                bowel_x2 = 0.50f;
                bowel_y2 = 0.80f;
                heart_x2 = 0.50f;
                heart_y2 = 0.50f;
            }
            else
            {
                // Baby fractions. The bowel point is set here too, but the bowel arrow is never
                // drawn in the modes that reach this branch.
                rlung_x2 = 0.45f;
                rlung_y2 = 0.45f;
                llung_x2 = 0.6f;
                llung_y2 = 0.45f;
                bowel_x2 = 0.7f;
                bowel_y2 = 0.73f;
                heart_x2 = 0.53f;
                heart_y2 = 0.5f;
            }
        }

        #region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls and reads their layout from resources. The list items added here
		/// are cleared and replaced in the constructor. contentPanel, bottomPanel and the buttons
		/// are inherited and only set up here, and the four sliders get range 0–9, start value 5
		/// and a step of 1.
		/// </summary>
		void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundAction));
            this.valdavoPictureBox = new System.Windows.Forms.PictureBox();
            this.Heart = new System.Windows.Forms.ComboBox();
            this.LLung = new System.Windows.Forms.ComboBox();
            this.RLung = new System.Windows.Forms.ComboBox();
            this.Bowel = new System.Windows.Forms.ComboBox();
            this.HeartLabel = new System.Windows.Forms.Label();
            this.BowelLabel = new System.Windows.Forms.Label();
            this.LLungLabel = new System.Windows.Forms.Label();
            this.RLungLabel = new System.Windows.Forms.Label();
            this.changeRLVol = new System.Windows.Forms.CheckBox();
            this.changeHVol = new System.Windows.Forms.CheckBox();
            this.changeLLVol = new System.Windows.Forms.CheckBox();
            this.changeBVol = new System.Windows.Forms.CheckBox();
            this.RLungTrackBar = new OpenSaveLibrary.VolumeTrackBar();
            this.LLungTrackBar = new OpenSaveLibrary.VolumeTrackBar();
            this.HeartTrackBar = new OpenSaveLibrary.VolumeTrackBar();
            this.BowelTrackBar = new OpenSaveLibrary.VolumeTrackBar();
            this.simbabyPictureBox = new System.Windows.Forms.PictureBox();
            this.simJuniorPictureBox = new System.Windows.Forms.PictureBox();
            this.simMomPictureBox = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.BowelTrackBar);
            this.contentPanel.Controls.Add(this.HeartTrackBar);
            this.contentPanel.Controls.Add(this.LLungTrackBar);
            this.contentPanel.Controls.Add(this.RLungTrackBar);
            this.contentPanel.Controls.Add(this.changeBVol);
            this.contentPanel.Controls.Add(this.changeLLVol);
            this.contentPanel.Controls.Add(this.changeHVol);
            this.contentPanel.Controls.Add(this.changeRLVol);
            this.contentPanel.Controls.Add(this.valdavoPictureBox);
            this.contentPanel.Controls.Add(this.Heart);
            this.contentPanel.Controls.Add(this.Bowel);
            this.contentPanel.Controls.Add(this.RLung);
            this.contentPanel.Controls.Add(this.LLung);
            this.contentPanel.Controls.Add(this.HeartLabel);
            this.contentPanel.Controls.Add(this.BowelLabel);
            this.contentPanel.Controls.Add(this.RLungLabel);
            this.contentPanel.Controls.Add(this.LLungLabel);
            this.contentPanel.Controls.Add(this.simbabyPictureBox);
            this.contentPanel.Controls.Add(this.simMomPictureBox);
            this.contentPanel.Controls.Add(this.simJuniorPictureBox);
            this.contentPanel.DockPadding.All = 8;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
            // 
            // bottomPanel
            // 
            this.bottomPanel.DockPadding.Bottom = 8;
            this.bottomPanel.DockPadding.Left = 8;
            this.bottomPanel.DockPadding.Right = 8;
            this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
            // 
            // testButton
            // 
            this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
            this.testButton.Name = "testButton";
            // 
            // OKButton
            // 
            this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
            this.OKButton.Name = "OKButton";
            this.OKButton.Text = resources.GetString("OKButton.Text");
            // 
            // theCancelButton
            // 
            this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
            // 
            // valdavoPictureBox
            // 
            this.valdavoPictureBox.AccessibleDescription = resources.GetString("valdavoPictureBox.AccessibleDescription");
            this.valdavoPictureBox.AccessibleName = resources.GetString("valdavoPictureBox.AccessibleName");
            this.valdavoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("valdavoPictureBox.Anchor")));
            this.valdavoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("valdavoPictureBox.BackgroundImage")));
            this.valdavoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("valdavoPictureBox.Dock")));
            this.valdavoPictureBox.Enabled = ((bool)(resources.GetObject("valdavoPictureBox.Enabled")));
            this.valdavoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("valdavoPictureBox.Font")));
            this.valdavoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("valdavoPictureBox.Image")));
            this.valdavoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("valdavoPictureBox.ImeMode")));
            this.valdavoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("valdavoPictureBox.Location")));
            this.valdavoPictureBox.Name = "valdavoPictureBox";
            this.valdavoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("valdavoPictureBox.RightToLeft")));
            this.valdavoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("valdavoPictureBox.Size")));
            this.valdavoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("valdavoPictureBox.SizeMode")));
            this.valdavoPictureBox.TabIndex = ((int)(resources.GetObject("valdavoPictureBox.TabIndex")));
            this.valdavoPictureBox.TabStop = false;
            this.valdavoPictureBox.Text = resources.GetString("valdavoPictureBox.Text");
            this.valdavoPictureBox.Visible = ((bool)(resources.GetObject("valdavoPictureBox.Visible")));
            // 
            // Heart
            // 
            this.Heart.AccessibleDescription = resources.GetString("Heart.AccessibleDescription");
            this.Heart.AccessibleName = resources.GetString("Heart.AccessibleName");
            this.Heart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Heart.Anchor")));
            this.Heart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Heart.BackgroundImage")));
            this.Heart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Heart.Dock")));
            this.Heart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Heart.Enabled = ((bool)(resources.GetObject("Heart.Enabled")));
            this.Heart.Font = ((System.Drawing.Font)(resources.GetObject("Heart.Font")));
            this.Heart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Heart.ImeMode")));
            this.Heart.IntegralHeight = ((bool)(resources.GetObject("Heart.IntegralHeight")));
            this.Heart.ItemHeight = ((int)(resources.GetObject("Heart.ItemHeight")));
            this.Heart.Items.AddRange(new object[] {
														resources.GetString("Heart.Items"),
														resources.GetString("Heart.Items1"),
														resources.GetString("Heart.Items2"),
														resources.GetString("Heart.Items3"),
														resources.GetString("Heart.Items4"),
														resources.GetString("Heart.Items5"),
														resources.GetString("Heart.Items6")});
            this.Heart.Location = ((System.Drawing.Point)(resources.GetObject("Heart.Location")));
            this.Heart.MaxDropDownItems = ((int)(resources.GetObject("Heart.MaxDropDownItems")));
            this.Heart.MaxLength = ((int)(resources.GetObject("Heart.MaxLength")));
            this.Heart.Name = "Heart";
            this.Heart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Heart.RightToLeft")));
            this.Heart.Size = ((System.Drawing.Size)(resources.GetObject("Heart.Size")));
            this.Heart.TabIndex = ((int)(resources.GetObject("Heart.TabIndex")));
            this.Heart.Text = resources.GetString("Heart.Text");
            this.Heart.Visible = ((bool)(resources.GetObject("Heart.Visible")));
            // 
            // LLung
            // 
            this.LLung.AccessibleDescription = resources.GetString("LLung.AccessibleDescription");
            this.LLung.AccessibleName = resources.GetString("LLung.AccessibleName");
            this.LLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLung.Anchor")));
            this.LLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LLung.BackgroundImage")));
            this.LLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLung.Dock")));
            this.LLung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LLung.Enabled = ((bool)(resources.GetObject("LLung.Enabled")));
            this.LLung.Font = ((System.Drawing.Font)(resources.GetObject("LLung.Font")));
            this.LLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLung.ImeMode")));
            this.LLung.IntegralHeight = ((bool)(resources.GetObject("LLung.IntegralHeight")));
            this.LLung.ItemHeight = ((int)(resources.GetObject("LLung.ItemHeight")));
            this.LLung.Items.AddRange(new object[] {
														resources.GetString("LLung.Items"),
														resources.GetString("LLung.Items1"),
														resources.GetString("LLung.Items2"),
														resources.GetString("LLung.Items3"),
														resources.GetString("LLung.Items4"),
														resources.GetString("LLung.Items5"),
														resources.GetString("LLung.Items6"),
														resources.GetString("LLung.Items7")});
            this.LLung.Location = ((System.Drawing.Point)(resources.GetObject("LLung.Location")));
            this.LLung.MaxDropDownItems = ((int)(resources.GetObject("LLung.MaxDropDownItems")));
            this.LLung.MaxLength = ((int)(resources.GetObject("LLung.MaxLength")));
            this.LLung.Name = "LLung";
            this.LLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLung.RightToLeft")));
            this.LLung.Size = ((System.Drawing.Size)(resources.GetObject("LLung.Size")));
            this.LLung.TabIndex = ((int)(resources.GetObject("LLung.TabIndex")));
            this.LLung.Text = resources.GetString("LLung.Text");
            this.LLung.Visible = ((bool)(resources.GetObject("LLung.Visible")));
            // 
            // RLung
            // 
            this.RLung.AccessibleDescription = resources.GetString("RLung.AccessibleDescription");
            this.RLung.AccessibleName = resources.GetString("RLung.AccessibleName");
            this.RLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLung.Anchor")));
            this.RLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RLung.BackgroundImage")));
            this.RLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLung.Dock")));
            this.RLung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RLung.Enabled = ((bool)(resources.GetObject("RLung.Enabled")));
            this.RLung.Font = ((System.Drawing.Font)(resources.GetObject("RLung.Font")));
            this.RLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLung.ImeMode")));
            this.RLung.IntegralHeight = ((bool)(resources.GetObject("RLung.IntegralHeight")));
            this.RLung.ItemHeight = ((int)(resources.GetObject("RLung.ItemHeight")));
            this.RLung.Items.AddRange(new object[] {
														resources.GetString("RLung.Items"),
														resources.GetString("RLung.Items1"),
														resources.GetString("RLung.Items2"),
														resources.GetString("RLung.Items3"),
														resources.GetString("RLung.Items4"),
														resources.GetString("RLung.Items5"),
														resources.GetString("RLung.Items6"),
														resources.GetString("RLung.Items7")});
            this.RLung.Location = ((System.Drawing.Point)(resources.GetObject("RLung.Location")));
            this.RLung.MaxDropDownItems = ((int)(resources.GetObject("RLung.MaxDropDownItems")));
            this.RLung.MaxLength = ((int)(resources.GetObject("RLung.MaxLength")));
            this.RLung.Name = "RLung";
            this.RLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLung.RightToLeft")));
            this.RLung.Size = ((System.Drawing.Size)(resources.GetObject("RLung.Size")));
            this.RLung.TabIndex = ((int)(resources.GetObject("RLung.TabIndex")));
            this.RLung.Text = resources.GetString("RLung.Text");
            this.RLung.Visible = ((bool)(resources.GetObject("RLung.Visible")));
            // 
            // Bowel
            // 
            this.Bowel.AccessibleDescription = resources.GetString("Bowel.AccessibleDescription");
            this.Bowel.AccessibleName = resources.GetString("Bowel.AccessibleName");
            this.Bowel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Bowel.Anchor")));
            this.Bowel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Bowel.BackgroundImage")));
            this.Bowel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Bowel.Dock")));
            this.Bowel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Bowel.Enabled = ((bool)(resources.GetObject("Bowel.Enabled")));
            this.Bowel.Font = ((System.Drawing.Font)(resources.GetObject("Bowel.Font")));
            this.Bowel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Bowel.ImeMode")));
            this.Bowel.IntegralHeight = ((bool)(resources.GetObject("Bowel.IntegralHeight")));
            this.Bowel.ItemHeight = ((int)(resources.GetObject("Bowel.ItemHeight")));
            this.Bowel.Items.AddRange(new object[] {
														resources.GetString("Bowel.Items"),
														resources.GetString("Bowel.Items1"),
														resources.GetString("Bowel.Items2"),
														resources.GetString("Bowel.Items3"),
														resources.GetString("Bowel.Items4"),
														resources.GetString("Bowel.Items5"),
														resources.GetString("Bowel.Items6"),
														resources.GetString("Bowel.Items7"),
														resources.GetString("Bowel.Items8"),
														resources.GetString("Bowel.Items9"),
														resources.GetString("Bowel.Items10"),
														resources.GetString("Bowel.Items11"),
														resources.GetString("Bowel.Items12"),
														resources.GetString("Bowel.Items13"),
														resources.GetString("Bowel.Items14")});
            this.Bowel.Location = ((System.Drawing.Point)(resources.GetObject("Bowel.Location")));
            this.Bowel.MaxDropDownItems = ((int)(resources.GetObject("Bowel.MaxDropDownItems")));
            this.Bowel.MaxLength = ((int)(resources.GetObject("Bowel.MaxLength")));
            this.Bowel.Name = "Bowel";
            this.Bowel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Bowel.RightToLeft")));
            this.Bowel.Size = ((System.Drawing.Size)(resources.GetObject("Bowel.Size")));
            this.Bowel.TabIndex = ((int)(resources.GetObject("Bowel.TabIndex")));
            this.Bowel.Text = resources.GetString("Bowel.Text");
            this.Bowel.Visible = ((bool)(resources.GetObject("Bowel.Visible")));
            // 
            // HeartLabel
            // 
            this.HeartLabel.AccessibleDescription = resources.GetString("HeartLabel.AccessibleDescription");
            this.HeartLabel.AccessibleName = resources.GetString("HeartLabel.AccessibleName");
            this.HeartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HeartLabel.Anchor")));
            this.HeartLabel.AutoSize = ((bool)(resources.GetObject("HeartLabel.AutoSize")));
            this.HeartLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HeartLabel.Dock")));
            this.HeartLabel.Enabled = ((bool)(resources.GetObject("HeartLabel.Enabled")));
            this.HeartLabel.Font = ((System.Drawing.Font)(resources.GetObject("HeartLabel.Font")));
            this.HeartLabel.Image = ((System.Drawing.Image)(resources.GetObject("HeartLabel.Image")));
            this.HeartLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HeartLabel.ImageAlign")));
            this.HeartLabel.ImageIndex = ((int)(resources.GetObject("HeartLabel.ImageIndex")));
            this.HeartLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HeartLabel.ImeMode")));
            this.HeartLabel.Location = ((System.Drawing.Point)(resources.GetObject("HeartLabel.Location")));
            this.HeartLabel.Name = "HeartLabel";
            this.HeartLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HeartLabel.RightToLeft")));
            this.HeartLabel.Size = ((System.Drawing.Size)(resources.GetObject("HeartLabel.Size")));
            this.HeartLabel.TabIndex = ((int)(resources.GetObject("HeartLabel.TabIndex")));
            this.HeartLabel.Text = resources.GetString("HeartLabel.Text");
            this.HeartLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HeartLabel.TextAlign")));
            this.HeartLabel.Visible = ((bool)(resources.GetObject("HeartLabel.Visible")));
            // 
            // BowelLabel
            // 
            this.BowelLabel.AccessibleDescription = resources.GetString("BowelLabel.AccessibleDescription");
            this.BowelLabel.AccessibleName = resources.GetString("BowelLabel.AccessibleName");
            this.BowelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BowelLabel.Anchor")));
            this.BowelLabel.AutoSize = ((bool)(resources.GetObject("BowelLabel.AutoSize")));
            this.BowelLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BowelLabel.Dock")));
            this.BowelLabel.Enabled = ((bool)(resources.GetObject("BowelLabel.Enabled")));
            this.BowelLabel.Font = ((System.Drawing.Font)(resources.GetObject("BowelLabel.Font")));
            this.BowelLabel.Image = ((System.Drawing.Image)(resources.GetObject("BowelLabel.Image")));
            this.BowelLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BowelLabel.ImageAlign")));
            this.BowelLabel.ImageIndex = ((int)(resources.GetObject("BowelLabel.ImageIndex")));
            this.BowelLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BowelLabel.ImeMode")));
            this.BowelLabel.Location = ((System.Drawing.Point)(resources.GetObject("BowelLabel.Location")));
            this.BowelLabel.Name = "BowelLabel";
            this.BowelLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BowelLabel.RightToLeft")));
            this.BowelLabel.Size = ((System.Drawing.Size)(resources.GetObject("BowelLabel.Size")));
            this.BowelLabel.TabIndex = ((int)(resources.GetObject("BowelLabel.TabIndex")));
            this.BowelLabel.Text = resources.GetString("BowelLabel.Text");
            this.BowelLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BowelLabel.TextAlign")));
            this.BowelLabel.Visible = ((bool)(resources.GetObject("BowelLabel.Visible")));
            // 
            // LLungLabel
            // 
            this.LLungLabel.AccessibleDescription = resources.GetString("LLungLabel.AccessibleDescription");
            this.LLungLabel.AccessibleName = resources.GetString("LLungLabel.AccessibleName");
            this.LLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLungLabel.Anchor")));
            this.LLungLabel.AutoSize = ((bool)(resources.GetObject("LLungLabel.AutoSize")));
            this.LLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLungLabel.Dock")));
            this.LLungLabel.Enabled = ((bool)(resources.GetObject("LLungLabel.Enabled")));
            this.LLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("LLungLabel.Font")));
            this.LLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("LLungLabel.Image")));
            this.LLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LLungLabel.ImageAlign")));
            this.LLungLabel.ImageIndex = ((int)(resources.GetObject("LLungLabel.ImageIndex")));
            this.LLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLungLabel.ImeMode")));
            this.LLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("LLungLabel.Location")));
            this.LLungLabel.Name = "LLungLabel";
            this.LLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLungLabel.RightToLeft")));
            this.LLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("LLungLabel.Size")));
            this.LLungLabel.TabIndex = ((int)(resources.GetObject("LLungLabel.TabIndex")));
            this.LLungLabel.Text = resources.GetString("LLungLabel.Text");
            this.LLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LLungLabel.TextAlign")));
            this.LLungLabel.Visible = ((bool)(resources.GetObject("LLungLabel.Visible")));
            // 
            // RLungLabel
            // 
            this.RLungLabel.AccessibleDescription = resources.GetString("RLungLabel.AccessibleDescription");
            this.RLungLabel.AccessibleName = resources.GetString("RLungLabel.AccessibleName");
            this.RLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLungLabel.Anchor")));
            this.RLungLabel.AutoSize = ((bool)(resources.GetObject("RLungLabel.AutoSize")));
            this.RLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLungLabel.Dock")));
            this.RLungLabel.Enabled = ((bool)(resources.GetObject("RLungLabel.Enabled")));
            this.RLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("RLungLabel.Font")));
            this.RLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("RLungLabel.Image")));
            this.RLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RLungLabel.ImageAlign")));
            this.RLungLabel.ImageIndex = ((int)(resources.GetObject("RLungLabel.ImageIndex")));
            this.RLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLungLabel.ImeMode")));
            this.RLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("RLungLabel.Location")));
            this.RLungLabel.Name = "RLungLabel";
            this.RLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLungLabel.RightToLeft")));
            this.RLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("RLungLabel.Size")));
            this.RLungLabel.TabIndex = ((int)(resources.GetObject("RLungLabel.TabIndex")));
            this.RLungLabel.Text = resources.GetString("RLungLabel.Text");
            this.RLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RLungLabel.TextAlign")));
            this.RLungLabel.Visible = ((bool)(resources.GetObject("RLungLabel.Visible")));
            // 
            // changeRLVol
            // 
            this.changeRLVol.AccessibleDescription = resources.GetString("changeRLVol.AccessibleDescription");
            this.changeRLVol.AccessibleName = resources.GetString("changeRLVol.AccessibleName");
            this.changeRLVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeRLVol.Anchor")));
            this.changeRLVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeRLVol.Appearance")));
            this.changeRLVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeRLVol.BackgroundImage")));
            this.changeRLVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.CheckAlign")));
            this.changeRLVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeRLVol.Dock")));
            this.changeRLVol.Enabled = ((bool)(resources.GetObject("changeRLVol.Enabled")));
            this.changeRLVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeRLVol.FlatStyle")));
            this.changeRLVol.Font = ((System.Drawing.Font)(resources.GetObject("changeRLVol.Font")));
            this.changeRLVol.Image = ((System.Drawing.Image)(resources.GetObject("changeRLVol.Image")));
            this.changeRLVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.ImageAlign")));
            this.changeRLVol.ImageIndex = ((int)(resources.GetObject("changeRLVol.ImageIndex")));
            this.changeRLVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeRLVol.ImeMode")));
            this.changeRLVol.Location = ((System.Drawing.Point)(resources.GetObject("changeRLVol.Location")));
            this.changeRLVol.Name = "changeRLVol";
            this.changeRLVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeRLVol.RightToLeft")));
            this.changeRLVol.Size = ((System.Drawing.Size)(resources.GetObject("changeRLVol.Size")));
            this.changeRLVol.TabIndex = ((int)(resources.GetObject("changeRLVol.TabIndex")));
            this.changeRLVol.Text = resources.GetString("changeRLVol.Text");
            this.changeRLVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.TextAlign")));
            this.changeRLVol.Visible = ((bool)(resources.GetObject("changeRLVol.Visible")));
            // 
            // changeHVol
            // 
            this.changeHVol.AccessibleDescription = resources.GetString("changeHVol.AccessibleDescription");
            this.changeHVol.AccessibleName = resources.GetString("changeHVol.AccessibleName");
            this.changeHVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeHVol.Anchor")));
            this.changeHVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeHVol.Appearance")));
            this.changeHVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeHVol.BackgroundImage")));
            this.changeHVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.CheckAlign")));
            this.changeHVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeHVol.Dock")));
            this.changeHVol.Enabled = ((bool)(resources.GetObject("changeHVol.Enabled")));
            this.changeHVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeHVol.FlatStyle")));
            this.changeHVol.Font = ((System.Drawing.Font)(resources.GetObject("changeHVol.Font")));
            this.changeHVol.Image = ((System.Drawing.Image)(resources.GetObject("changeHVol.Image")));
            this.changeHVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.ImageAlign")));
            this.changeHVol.ImageIndex = ((int)(resources.GetObject("changeHVol.ImageIndex")));
            this.changeHVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeHVol.ImeMode")));
            this.changeHVol.Location = ((System.Drawing.Point)(resources.GetObject("changeHVol.Location")));
            this.changeHVol.Name = "changeHVol";
            this.changeHVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeHVol.RightToLeft")));
            this.changeHVol.Size = ((System.Drawing.Size)(resources.GetObject("changeHVol.Size")));
            this.changeHVol.TabIndex = ((int)(resources.GetObject("changeHVol.TabIndex")));
            this.changeHVol.Text = resources.GetString("changeHVol.Text");
            this.changeHVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.TextAlign")));
            this.changeHVol.Visible = ((bool)(resources.GetObject("changeHVol.Visible")));
            // 
            // changeLLVol
            // 
            this.changeLLVol.AccessibleDescription = resources.GetString("changeLLVol.AccessibleDescription");
            this.changeLLVol.AccessibleName = resources.GetString("changeLLVol.AccessibleName");
            this.changeLLVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeLLVol.Anchor")));
            this.changeLLVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeLLVol.Appearance")));
            this.changeLLVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeLLVol.BackgroundImage")));
            this.changeLLVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.CheckAlign")));
            this.changeLLVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeLLVol.Dock")));
            this.changeLLVol.Enabled = ((bool)(resources.GetObject("changeLLVol.Enabled")));
            this.changeLLVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeLLVol.FlatStyle")));
            this.changeLLVol.Font = ((System.Drawing.Font)(resources.GetObject("changeLLVol.Font")));
            this.changeLLVol.Image = ((System.Drawing.Image)(resources.GetObject("changeLLVol.Image")));
            this.changeLLVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.ImageAlign")));
            this.changeLLVol.ImageIndex = ((int)(resources.GetObject("changeLLVol.ImageIndex")));
            this.changeLLVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeLLVol.ImeMode")));
            this.changeLLVol.Location = ((System.Drawing.Point)(resources.GetObject("changeLLVol.Location")));
            this.changeLLVol.Name = "changeLLVol";
            this.changeLLVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeLLVol.RightToLeft")));
            this.changeLLVol.Size = ((System.Drawing.Size)(resources.GetObject("changeLLVol.Size")));
            this.changeLLVol.TabIndex = ((int)(resources.GetObject("changeLLVol.TabIndex")));
            this.changeLLVol.Text = resources.GetString("changeLLVol.Text");
            this.changeLLVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.TextAlign")));
            this.changeLLVol.Visible = ((bool)(resources.GetObject("changeLLVol.Visible")));
            // 
            // changeBVol
            // 
            this.changeBVol.AccessibleDescription = resources.GetString("changeBVol.AccessibleDescription");
            this.changeBVol.AccessibleName = resources.GetString("changeBVol.AccessibleName");
            this.changeBVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeBVol.Anchor")));
            this.changeBVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeBVol.Appearance")));
            this.changeBVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeBVol.BackgroundImage")));
            this.changeBVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.CheckAlign")));
            this.changeBVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeBVol.Dock")));
            this.changeBVol.Enabled = ((bool)(resources.GetObject("changeBVol.Enabled")));
            this.changeBVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeBVol.FlatStyle")));
            this.changeBVol.Font = ((System.Drawing.Font)(resources.GetObject("changeBVol.Font")));
            this.changeBVol.Image = ((System.Drawing.Image)(resources.GetObject("changeBVol.Image")));
            this.changeBVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.ImageAlign")));
            this.changeBVol.ImageIndex = ((int)(resources.GetObject("changeBVol.ImageIndex")));
            this.changeBVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeBVol.ImeMode")));
            this.changeBVol.Location = ((System.Drawing.Point)(resources.GetObject("changeBVol.Location")));
            this.changeBVol.Name = "changeBVol";
            this.changeBVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeBVol.RightToLeft")));
            this.changeBVol.Size = ((System.Drawing.Size)(resources.GetObject("changeBVol.Size")));
            this.changeBVol.TabIndex = ((int)(resources.GetObject("changeBVol.TabIndex")));
            this.changeBVol.Text = resources.GetString("changeBVol.Text");
            this.changeBVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.TextAlign")));
            this.changeBVol.Visible = ((bool)(resources.GetObject("changeBVol.Visible")));
            // 
            // RLungTrackBar
            // 
            this.RLungTrackBar.AccessibleDescription = resources.GetString("RLungTrackBar.AccessibleDescription");
            this.RLungTrackBar.AccessibleName = resources.GetString("RLungTrackBar.AccessibleName");
            this.RLungTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomRight;
            this.RLungTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLungTrackBar.Anchor")));
            this.RLungTrackBar.AutoScroll = ((bool)(resources.GetObject("RLungTrackBar.AutoScroll")));
            this.RLungTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.AutoScrollMargin")));
            this.RLungTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.AutoScrollMinSize")));
            this.RLungTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.RLungTrackBar.BackgroundImage = null;
            this.RLungTrackBar.BigStep = 1;
            this.RLungTrackBar.Border = true;
            this.RLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.IndentBorder;
            this.RLungTrackBar.CurrentValue = 5;
            this.RLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Image;
            this.RLungTrackBar.DisplayCurrentValue = false;
            this.RLungTrackBar.DisplayRange = false;
            this.RLungTrackBar.DisplayTicks = false;
            this.RLungTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLungTrackBar.Dock")));
            this.RLungTrackBar.DoubleBufferRenderingMode = false;
            this.RLungTrackBar.Enabled = ((bool)(resources.GetObject("RLungTrackBar.Enabled")));
            this.RLungTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("RLungTrackBar.Font")));
            this.RLungTrackBar.ForceFontToFit = false;
            this.RLungTrackBar.GradientBackground = true;
            this.RLungTrackBar.GradientBottomColor = System.Drawing.Color.White;
            this.RLungTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
            this.RLungTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLungTrackBar.ImeMode")));
            this.RLungTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("RLungTrackBar.Location")));
            this.RLungTrackBar.MaxValue = 9;
            this.RLungTrackBar.MinValue = 0;
            this.RLungTrackBar.Name = "RLungTrackBar";
            this.RLungTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLungTrackBar.RightToLeft")));
            this.RLungTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.Size")));
            this.RLungTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
            this.RLungTrackBar.SliderHandleHeight = 12;
            this.RLungTrackBar.TabIndex = ((int)(resources.GetObject("RLungTrackBar.TabIndex")));
            this.RLungTrackBar.TransparentBackgroundForImage = false;
            this.RLungTrackBar.UseBackgroundImage = false;
            this.RLungTrackBar.Visible = ((bool)(resources.GetObject("RLungTrackBar.Visible")));
            // 
            // LLungTrackBar
            // 
            this.LLungTrackBar.AccessibleDescription = resources.GetString("LLungTrackBar.AccessibleDescription");
            this.LLungTrackBar.AccessibleName = resources.GetString("LLungTrackBar.AccessibleName");
            this.LLungTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomRight;
            this.LLungTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLungTrackBar.Anchor")));
            this.LLungTrackBar.AutoScroll = ((bool)(resources.GetObject("LLungTrackBar.AutoScroll")));
            this.LLungTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.AutoScrollMargin")));
            this.LLungTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.AutoScrollMinSize")));
            this.LLungTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.LLungTrackBar.BackgroundImage = null;
            this.LLungTrackBar.BigStep = 1;
            this.LLungTrackBar.Border = true;
            this.LLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.IndentBorder;
            this.LLungTrackBar.CurrentValue = 5;
            this.LLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Image;
            this.LLungTrackBar.DisplayCurrentValue = false;
            this.LLungTrackBar.DisplayRange = false;
            this.LLungTrackBar.DisplayTicks = false;
            this.LLungTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLungTrackBar.Dock")));
            this.LLungTrackBar.DoubleBufferRenderingMode = false;
            this.LLungTrackBar.Enabled = ((bool)(resources.GetObject("LLungTrackBar.Enabled")));
            this.LLungTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("LLungTrackBar.Font")));
            this.LLungTrackBar.ForceFontToFit = false;
            this.LLungTrackBar.GradientBackground = true;
            this.LLungTrackBar.GradientBottomColor = System.Drawing.Color.White;
            this.LLungTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
            this.LLungTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLungTrackBar.ImeMode")));
            this.LLungTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("LLungTrackBar.Location")));
            this.LLungTrackBar.MaxValue = 9;
            this.LLungTrackBar.MinValue = 0;
            this.LLungTrackBar.Name = "LLungTrackBar";
            this.LLungTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLungTrackBar.RightToLeft")));
            this.LLungTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.Size")));
            this.LLungTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
            this.LLungTrackBar.SliderHandleHeight = 12;
            this.LLungTrackBar.TabIndex = ((int)(resources.GetObject("LLungTrackBar.TabIndex")));
            this.LLungTrackBar.TransparentBackgroundForImage = false;
            this.LLungTrackBar.UseBackgroundImage = false;
            this.LLungTrackBar.Visible = ((bool)(resources.GetObject("LLungTrackBar.Visible")));
            // 
            // HeartTrackBar
            // 
            this.HeartTrackBar.AccessibleDescription = resources.GetString("HeartTrackBar.AccessibleDescription");
            this.HeartTrackBar.AccessibleName = resources.GetString("HeartTrackBar.AccessibleName");
            this.HeartTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomRight;
            this.HeartTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HeartTrackBar.Anchor")));
            this.HeartTrackBar.AutoScroll = ((bool)(resources.GetObject("HeartTrackBar.AutoScroll")));
            this.HeartTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.AutoScrollMargin")));
            this.HeartTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.AutoScrollMinSize")));
            this.HeartTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.HeartTrackBar.BackgroundImage = null;
            this.HeartTrackBar.BigStep = 1;
            this.HeartTrackBar.Border = true;
            this.HeartTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.IndentBorder;
            this.HeartTrackBar.CurrentValue = 5;
            this.HeartTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Image;
            this.HeartTrackBar.DisplayCurrentValue = false;
            this.HeartTrackBar.DisplayRange = false;
            this.HeartTrackBar.DisplayTicks = false;
            this.HeartTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HeartTrackBar.Dock")));
            this.HeartTrackBar.DoubleBufferRenderingMode = false;
            this.HeartTrackBar.Enabled = ((bool)(resources.GetObject("HeartTrackBar.Enabled")));
            this.HeartTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("HeartTrackBar.Font")));
            this.HeartTrackBar.ForceFontToFit = false;
            this.HeartTrackBar.GradientBackground = true;
            this.HeartTrackBar.GradientBottomColor = System.Drawing.Color.White;
            this.HeartTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
            this.HeartTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HeartTrackBar.ImeMode")));
            this.HeartTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("HeartTrackBar.Location")));
            this.HeartTrackBar.MaxValue = 9;
            this.HeartTrackBar.MinValue = 0;
            this.HeartTrackBar.Name = "HeartTrackBar";
            this.HeartTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HeartTrackBar.RightToLeft")));
            this.HeartTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.Size")));
            this.HeartTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
            this.HeartTrackBar.SliderHandleHeight = 12;
            this.HeartTrackBar.TabIndex = ((int)(resources.GetObject("HeartTrackBar.TabIndex")));
            this.HeartTrackBar.TransparentBackgroundForImage = false;
            this.HeartTrackBar.UseBackgroundImage = false;
            this.HeartTrackBar.Visible = ((bool)(resources.GetObject("HeartTrackBar.Visible")));
            // 
            // BowelTrackBar
            // 
            this.BowelTrackBar.AccessibleDescription = resources.GetString("BowelTrackBar.AccessibleDescription");
            this.BowelTrackBar.AccessibleName = resources.GetString("BowelTrackBar.AccessibleName");
            this.BowelTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomRight;
            this.BowelTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BowelTrackBar.Anchor")));
            this.BowelTrackBar.AutoScroll = ((bool)(resources.GetObject("BowelTrackBar.AutoScroll")));
            this.BowelTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.AutoScrollMargin")));
            this.BowelTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.AutoScrollMinSize")));
            this.BowelTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.BowelTrackBar.BackgroundImage = null;
            this.BowelTrackBar.BigStep = 1;
            this.BowelTrackBar.Border = true;
            this.BowelTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.IndentBorder;
            this.BowelTrackBar.CurrentValue = 5;
            this.BowelTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Image;
            this.BowelTrackBar.DisplayCurrentValue = false;
            this.BowelTrackBar.DisplayRange = false;
            this.BowelTrackBar.DisplayTicks = false;
            this.BowelTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BowelTrackBar.Dock")));
            this.BowelTrackBar.DoubleBufferRenderingMode = false;
            this.BowelTrackBar.Enabled = ((bool)(resources.GetObject("BowelTrackBar.Enabled")));
            this.BowelTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("BowelTrackBar.Font")));
            this.BowelTrackBar.ForceFontToFit = false;
            this.BowelTrackBar.GradientBackground = true;
            this.BowelTrackBar.GradientBottomColor = System.Drawing.Color.White;
            this.BowelTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
            this.BowelTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BowelTrackBar.ImeMode")));
            this.BowelTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("BowelTrackBar.Location")));
            this.BowelTrackBar.MaxValue = 9;
            this.BowelTrackBar.MinValue = 0;
            this.BowelTrackBar.Name = "BowelTrackBar";
            this.BowelTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BowelTrackBar.RightToLeft")));
            this.BowelTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.Size")));
            this.BowelTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
            this.BowelTrackBar.SliderHandleHeight = 12;
            this.BowelTrackBar.TabIndex = ((int)(resources.GetObject("BowelTrackBar.TabIndex")));
            this.BowelTrackBar.TransparentBackgroundForImage = false;
            this.BowelTrackBar.UseBackgroundImage = false;
            this.BowelTrackBar.Visible = ((bool)(resources.GetObject("BowelTrackBar.Visible")));
            // 
            // simbabyPictureBox
            // 
            this.simbabyPictureBox.AccessibleDescription = resources.GetString("simbabyPictureBox.AccessibleDescription");
            this.simbabyPictureBox.AccessibleName = resources.GetString("simbabyPictureBox.AccessibleName");
            this.simbabyPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simbabyPictureBox.Anchor")));
            this.simbabyPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simbabyPictureBox.BackgroundImage")));
            this.simbabyPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simbabyPictureBox.Dock")));
            this.simbabyPictureBox.Enabled = ((bool)(resources.GetObject("simbabyPictureBox.Enabled")));
            this.simbabyPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("simbabyPictureBox.Font")));
            this.simbabyPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("simbabyPictureBox.Image")));
            this.simbabyPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simbabyPictureBox.ImeMode")));
            this.simbabyPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("simbabyPictureBox.Location")));
            this.simbabyPictureBox.Name = "simbabyPictureBox";
            this.simbabyPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simbabyPictureBox.RightToLeft")));
            this.simbabyPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("simbabyPictureBox.Size")));
            this.simbabyPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simbabyPictureBox.SizeMode")));
            this.simbabyPictureBox.TabIndex = ((int)(resources.GetObject("simbabyPictureBox.TabIndex")));
            this.simbabyPictureBox.TabStop = false;
            this.simbabyPictureBox.Text = resources.GetString("simbabyPictureBox.Text");
            this.simbabyPictureBox.Visible = ((bool)(resources.GetObject("simbabyPictureBox.Visible")));
            // 
            // simJuniorPictureBox
            // 
            this.simJuniorPictureBox.AccessibleDescription = resources.GetString("simJuniorPictureBox.AccessibleDescription");
            this.simJuniorPictureBox.AccessibleName = resources.GetString("simJuniorPictureBox.AccessibleName");
            this.simJuniorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simJuniorPictureBox.Anchor")));
            this.simJuniorPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simJuniorPictureBox.BackgroundImage")));
            this.simJuniorPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simJuniorPictureBox.Dock")));
            this.simJuniorPictureBox.Enabled = ((bool)(resources.GetObject("simJuniorPictureBox.Enabled")));
            this.simJuniorPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("simJuniorPictureBox.Font")));
            this.simJuniorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("simJuniorPictureBox.Image")));
            this.simJuniorPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simJuniorPictureBox.ImeMode")));
            this.simJuniorPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("simJuniorPictureBox.Location")));
            this.simJuniorPictureBox.Name = "simJuniorPictureBox";
            this.simJuniorPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simJuniorPictureBox.RightToLeft")));
            this.simJuniorPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("simJuniorPictureBox.Size")));
            this.simJuniorPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simJuniorPictureBox.SizeMode")));
            this.simJuniorPictureBox.TabIndex = ((int)(resources.GetObject("simJuniorPictureBox.TabIndex")));
            this.simJuniorPictureBox.TabStop = false;
            this.simJuniorPictureBox.Text = resources.GetString("simJuniorPictureBox.Text");
            this.simJuniorPictureBox.Visible = ((bool)(resources.GetObject("simJuniorPictureBox.Visible")));
            // 
            // simMomPictureBox
            // 
            this.simMomPictureBox.AccessibleDescription = resources.GetString("simMomPictureBox.AccessibleDescription");
            this.simMomPictureBox.AccessibleName = resources.GetString("simMomPictureBox.AccessibleName");
            this.simMomPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simMomPictureBox.Anchor")));
            this.simMomPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simMomPictureBox.BackgroundImage")));
            this.simMomPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simMomPictureBox.Dock")));
            this.simMomPictureBox.Enabled = ((bool)(resources.GetObject("simMomPictureBox.Enabled")));
            this.simMomPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("simMomPictureBox.Font")));
            this.simMomPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("simMomPictureBox.Image")));
            this.simMomPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simMomPictureBox.ImeMode")));
            this.simMomPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("simMomPictureBox.Location")));
            this.simMomPictureBox.Name = "simMomPictureBox";
            this.simMomPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simMomPictureBox.RightToLeft")));
            this.simMomPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("simMomPictureBox.Size")));
            this.simMomPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simMomPictureBox.SizeMode")));
            this.simMomPictureBox.TabIndex = ((int)(resources.GetObject("simMomPictureBox.TabIndex")));
            this.simMomPictureBox.TabStop = false;
            this.simMomPictureBox.Text = resources.GetString("simMomPictureBox.Text");
            this.simMomPictureBox.Visible = ((bool)(resources.GetObject("simMomPictureBox.Visible")));
            // 
            // SoundAction
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SoundAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
        
		#region Event Handlers

		/// <summary>
		/// Initializes event handlers.
		/// </summary>
		private void InitializeEventHandlers()
		{
			// Initialize slider position change event.
			TrackBarHandler = new VolumeTrackBar.ValueChangedDelegate(OnTrackBarChange);
			// The lung and heart sliders always report changes. The bowel slider only does so in
			// the modes where it is visible.
			RLungTrackBar.ValueChanged += TrackBarHandler;
			LLungTrackBar.ValueChanged += TrackBarHandler;
            HeartTrackBar.ValueChanged += TrackBarHandler;
            // In SimBaby and SimNewB the hidden bowel slider gets no handler, so any change to it
            // cannot check changeBVol.
            if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode()) BowelTrackBar.ValueChanged += TrackBarHandler;

            // Draw arrows.
            this.contentPanel.Paint +=new PaintEventHandler(OnContentPanelPaint);
		}

        //InitializeToolTip : MUST BE CALLED AFTER APPROPRIATE CODE FOR ValdaVo or
        //                    SimBaby or SimMom
        private void InitializeToolTip()
        {
            // Tooltips are attached to the bowel controls too, even in modes where those controls
            // are hidden.
            ToolTip toolTip1 = new ToolTip();
            // The tooltip appears after the pointer has rested for half a second (500 ms).
            toolTip1.InitialDelay = 500;
            toolTip1.SetToolTip(RLung, Params.resTranslate("rightLungSoundText"));
            toolTip1.SetToolTip(RLungTrackBar, Params.resTranslate("rightLungVolumeText"));
            toolTip1.SetToolTip(LLung, Params.resTranslate("leftLungSoundText"));
            toolTip1.SetToolTip(LLungTrackBar, Params.resTranslate("leftLungVolumeText"));
            toolTip1.SetToolTip(Heart, Params.resTranslate("heartSoundText"));
            toolTip1.SetToolTip(HeartTrackBar, Params.resTranslate("heartVolumeText"));
            toolTip1.SetToolTip(Bowel, Params.resTranslate("bowelSoundText"));
            toolTip1.SetToolTip(BowelTrackBar, Params.resTranslate("bowelVolumeText"));
        }
        //sound_ID_Convert : returns the positional number (0 to length -1) of an element
        //                   given a channelNumber and soundID
        //                   Called by UnPackAttributes and getAttributes and getAssociatedCode
        //                   SoundAction and Track use the GuiToMankin option in order to
        //                   convert positional numbers from the combo boxes to sound ids
        //                   and vice versa
        //NOTE : This function is necessary in all cases because some simulators
        //       such as ValdaVo, add a new sound in between sounds that already existed
        //       when the original simulator had thirteen sounds. My new sounds
        //       were added in between so I could add 2 new breath sounds and a heart
        //       because moving the same heart beat arrangement over would
        //       have been extremely inconvienent.
        //NOTE : This function doesn't need to be called for Combo Boxes x which don't have
        //       a new choice
        //       selected of new sounds
        public int sound_ID_Convert(int channelNum, int soundID, bool GuiToMankin)
        {
            // Of these lengths, only the two lung-and-heart lengths bound the reverse searches for
            // channels 21/22 and 23. length_SA_Heart is the length of the channel 21/22 table and
            // length_SA_RHorLLung that of the channel 23 table. length_SA_Bowel bounds the channel
            // 24 searches.
            int length_SA_RHorLLung, length_SA_Heart, length_SA_Bowel;

            // Position-to-sound table for the ValdaVo lungs (channels 21 and 22). Positions 0 to 2
            // keep their own number, while positions 3 to 7 map to 6, 3, 7, 4 and 5.
            int[] channel_21_22_ValdaVo = { 0, 1, 2, 6, 3, 7, 4, 5 };
            // Position-to-sound table for the ValdaVo heart (channel 23). For example, position 1
            // is sound 5 and position 5 is sound 1.
            int[] channel_23_ValdaVo = { 0, 5, 6, 3, 4, 1, 2, 7 };

            // This table is longer than the ValdaVo bowel combo list, so positions past the list's
            // end are never produced by the GUI.
            int[] channel_24_ValdaVo = { 0, 4, 5, 3, 6, 7, 2, 8, 1, 9, 10, 11, 12, 13 };

            // BEGIN.................... SimAlsia Parameter Arrays..............................
            int[] channel_21_22_ValdaVo_Alsia_adult = { 0, 1, 2, 3, 4, 5, 6, 7 };
            // You must change this array according to the index of the sound at the //
            int[] channel_23_ValdaVo_Alsia_Adult = { 0, 1, 2, 3, 4, 5, 6, 7 };

            // BEGIN.................... SimJunior Parameter Arrays.............................
            int[] channel_23_SimJunior = { 0, 1, 2, 3, 4, 5, 6 };
            // END....................... SimJunior Parameter Arrays.............................

            // There is no SimAlsia_Age_Condition == RESUSCI because there are no bowel sounds in                    // this type of ValdaVo
            int[] channel_24_ValdaVo_Alsia = { 0, 1, 2, 3 };
            // END....................... SimAlsia Parameter Arrays..............................

            // BEGIN.................... SimBaby Parameter Arrays...............................
            int[] channel_21_22_SimBaby = { 0, 7, 4, 5, 1, 8 };
            // Position-to-sound table for the SimBaby heart. It has gaps, so a stored sound such
            // as 4 has no matching position and goes through the fallback lookup below.
            int[] channel_23_SimBaby = { 0, 13, 12, 2, 15, 14 };
            // END....................... SimBaby Parameter Arrays...............................

            //BEGIN.....................SimNewb Parameter Arrays................................
            int[] channel_21_22_SimNewb = { 0, 1, 2, 3, 4, 5, 6 };
            // SimNewB heart table, mapping each of positions 0–7 to the same number.
            int[] channel_23_SimNewb = { 0, 1, 2, 3, 4, 5, 6, 7 };
            //END......................SimNewb Parameter Arrays.................................

            //BEGIN......................SimNewB Corrections For Simulator....................
            // Was preventing the index from going out of bounds in the event of SimNewb
            // Solo operation.
            int[] channel_24_SimBaby = { 0, 12, 0, 0, 0, 12, 2, 0, 13, 14, 14, 12 };
            //END........................SimNewB...............................................

            // BEGIN.................... SimMom Parameter Arrays...............................
            // NOTE : This might still need to be changed if we have to add more
            // bowel sounds to the simulator
            int[] channel_24_SimMom = { 0, 1, 2, 3, 4 };
            // END....................... SimMom Parameter Arrays...............................


            // Determine the Lengths For Each Individual Passed Channel
            if (RuntimeModeController.IsValdaVoMode())
            {
                // In ValdaVo both searches are bounded by 8 and the bowel search by 14.
                length_SA_RHorLLung = channel_23_ValdaVo.Length;
                length_SA_Heart = channel_21_22_ValdaVo.Length;
                length_SA_Bowel = channel_24_ValdaVo.Length;
            }
            else if (RuntimeModeController.IsAlsIAMode())
            {
                // ALS IA uses the adult tables, each mapping a position to the same number, with a
                // four-entry bowel table.
                length_SA_RHorLLung = channel_23_ValdaVo_Alsia_Adult.Length;
                length_SA_Heart = channel_21_22_ValdaVo_Alsia_adult.Length;
                length_SA_Bowel = channel_24_ValdaVo_Alsia.Length;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                // SimMom shares the adult lung and heart tables with ALS IA, but has its own
                // five-entry bowel table.
                length_SA_RHorLLung = channel_23_ValdaVo_Alsia_Adult.Length;
                length_SA_Heart = channel_21_22_ValdaVo_Alsia_adult.Length;
                length_SA_Bowel = channel_24_SimMom.Length;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                // SimJunior bounds the channel 23 search by its own seven-entry table, and the
                // channel 21/22 search by the adult table.
                length_SA_RHorLLung = channel_23_SimJunior.Length;
                length_SA_Heart = channel_21_22_ValdaVo_Alsia_adult.Length;
                length_SA_Bowel = channel_24_ValdaVo_Alsia.Length;
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                length_SA_RHorLLung = channel_23_SimNewb.Length;
                length_SA_Heart = channel_21_22_SimNewb.Length;
                // With no bowel length, and with no channel 24 branch below for SimNewB or
                // SimBaby, any bowel request in these modes returns soundID unchanged.
                length_SA_Bowel = 0;
            }
            else  // AS FAR AS SIMBABY STANDARD WE DO NOT USE CHANNEL_24 FOR THIS //
            {
                length_SA_RHorLLung = channel_23_SimBaby.Length;
                length_SA_Heart = channel_21_22_SimBaby.Length;
                length_SA_Bowel = 0;
            }

            //TRY-CATCH-ARRAY IN BOUNDS TEST
            try
            {
                // Only channels 21 to 24 are handled. Any other channel number falls through to
                // the final return and comes back unchanged.
                if (channelNum == 21 || channelNum == 22)
                {
                    // GUI to mannequin reads the table at the given position. For example, on
                    // ValdaVo channel 21/22, position 3 gives sound id 6.
                    if (GuiToMankin)
                    {
                        // A position outside the table throws IndexOutOfRangeException, which the
                        // catch below swallows, so the method then returns soundID unchanged.
                        if (RuntimeModeController.IsValdaVoMode()) return channel_21_22_ValdaVo[soundID];
                        if (RuntimeModeController.IsAlsIAMode()) return channel_21_22_ValdaVo_Alsia_adult[soundID];
                        if (RuntimeModeController.IsSimMomMode()) return channel_21_22_ValdaVo_Alsia_adult[soundID];
                        if (RuntimeModeController.IsSimJuniorMode()) return channel_21_22_ValdaVo_Alsia_adult[soundID];
                        if (RuntimeModeController.IsSimNewBMode()) return channel_21_22_SimNewb[soundID];

                        // Reached for SimBaby and for any mode not tested above.
                        return channel_21_22_SimBaby[soundID];
                    }
                    else
                    {
                        // Mannequin to GUI searches for the position that holds soundID. On ValdaVo
                        // channel 21/22, sound id 6 gives position 3. If nothing matches, the code
                        // falls through to the final return of soundID.
                        for (int i = 0; i < length_SA_Heart; i++)
                        {
                            // Each test pairs a mode check with that mode's table. The first match
                            // returns its position. For example, ValdaVo sound 7 is found at
                            // position 5.
                            if (RuntimeModeController.IsValdaVoMode()   && channel_21_22_ValdaVo[i] == soundID)                return i;
                            if (RuntimeModeController.IsAlsIAMode()    && channel_21_22_ValdaVo_Alsia_adult[i] == soundID)   return i;
                            if (RuntimeModeController.IsSimMomMode()   && channel_21_22_ValdaVo_Alsia_adult[i] == soundID)   return i;
                            if (RuntimeModeController.IsSimJuniorMode() && channel_21_22_ValdaVo_Alsia_adult[i] == soundID)   return i;
                            if (RuntimeModeController.IsSimNewBMode()  && channel_21_22_SimNewb[i] == soundID)              return i;
                            // If no mode matches (SimNewB searches its own table above), the loop
                            // ends without a return and the method returns soundID.
                            if (RuntimeModeController.IsSimBabyMode()  && channel_21_22_SimBaby[i] == soundID)              return i;
                        }
                    }
                }
                else if (channelNum == 23)
                {
                    // For channel 23, the forward lookup reads the position straight from the
                    // mode's heart table. For example, ValdaVo position 3 gives sound 3 and
                    // position 1 gives sound 5.
                    if (GuiToMankin)
                    {
                        // The order of the mode tests matters only if more than one mode test can
                        // be true. Otherwise exactly one table is read.
                        if (RuntimeModeController.IsValdaVoMode()) return channel_23_ValdaVo[soundID];
                        if (RuntimeModeController.IsAlsIAMode()) return channel_23_ValdaVo_Alsia_Adult[soundID];
                        if (RuntimeModeController.IsSimMomMode()) return channel_23_ValdaVo_Alsia_Adult[soundID];
                        if (RuntimeModeController.IsSimNewBMode()) return channel_23_SimNewb[soundID];
                        if (RuntimeModeController.IsSimJuniorMode()) return channel_23_SimJunior[soundID];

                        // SimBaby, and any mode not tested above, uses the SimBaby heart table. A
                        // position of 6 or more throws and is caught.
                        return channel_23_SimBaby[soundID];
                    }
                    else
                    {
                        // Runs in every mode, and the fallback on the last pass also applies in
                        // every mode.
                        for (int i = 0; i < length_SA_RHorLLung; i++)
                        {
                            if (RuntimeModeController.IsValdaVoMode() && channel_23_ValdaVo[i] == soundID) return i;
                            if (RuntimeModeController.IsAlsIAMode() && channel_23_ValdaVo_Alsia_Adult[i] == soundID)
                                return i;
                            if (RuntimeModeController.IsSimMomMode() && channel_23_ValdaVo_Alsia_Adult[i] == soundID)
                                return i;
                            if (RuntimeModeController.IsSimNewBMode() && channel_23_SimNewb[i] == soundID) return i;
                            if (RuntimeModeController.IsSimJuniorMode() && channel_23_SimJunior[i] == soundID)
                                return i;
                            // The mode match is tested before the fallback below, so a sound found
                            // in the last position is still returned normally.
                            if (RuntimeModeController.IsSimBabyMode() && channel_23_SimBaby[i] == soundID) return i;

                            // NOTE : Due to the breathing point sounds on the SimMana, this
                            // sound Id Conversion needs to happen in order to realize
                            if (i == (length_SA_RHorLLung - 1)) //ie it is the last element, the breaking point
                            {
                                // Runs only after the last position failed to match. The sound is
                                // swapped for the entry at index soundID in channel_24_SimBaby,
                                // and that entry is searched again through a recursive reverse
                                // channel 23 lookup.
                                int BreathingSoundToUseForBreakingPoint = -1;

                                // Example on SimBaby: sound 1 is not in the heart table,
                                // channel_24_SimBaby[1] is 12, and 12 is found at position 2, so 2
                                // is returned. A soundID of 12 or more throws here and is caught,
                                // and soundID comes back unchanged.
                                BreathingSoundToUseForBreakingPoint = sound_ID_Convert(23, channel_24_SimBaby[soundID], false);

                                // The inner call has its own try block and final return. If the
                                // substituted sound is not found either, the inner call returns it
                                // unchanged or repeats the swap one level deeper.
                                return BreathingSoundToUseForBreakingPoint;
                            }
                        }
                    }
                }
                else if ((channelNum == 24) && RuntimeModeController.IsValdaVoMode())
                {
                    // ValdaVo bowel: position 1 gives sound 4, and the reverse search turns sound
                    // 4 back into position 1.
                    if (GuiToMankin) return channel_24_ValdaVo[soundID];

                    for (int i = 0; i < length_SA_Bowel; i++)
                    {
                        if (channel_24_ValdaVo[i] == soundID) return i;
                    }
                }
                else if ((channelNum == 24) && RuntimeModeController.IsAlsIAMode())
                {
                    // ALS IA bowel table, with four positions each mapped to the same number.
                    if (GuiToMankin) return channel_24_ValdaVo_Alsia[soundID];

                    for (int i = 0; i < length_SA_Bowel; i++)
                    {
                        if (channel_24_ValdaVo_Alsia[i] == soundID) return i;
                    }
                }
                else if ((channelNum == 24) && RuntimeModeController.IsSimMomMode())
                {
                    // SimMom bowel table, with five positions each mapped to the same number. This
                    // matches the five sounds after "no change" in its list.
                    if (GuiToMankin) return channel_24_SimMom[soundID];

                    for (int i = 0; i < length_SA_Bowel; i++)
                    {
                        if (channel_24_SimMom[i] == soundID) return i;
                    }
                }
                else if ((channelNum == 24) && RuntimeModeController.IsSimJuniorMode())
                {
                    // SimJunior shares the ALS IA bowel table.
                    if (GuiToMankin) return channel_24_ValdaVo_Alsia[soundID];

                    for (int i = 0; i < length_SA_Bowel; i++)
                    {
                        if (channel_24_ValdaVo_Alsia[i] == soundID) return i;
                    }
                }
            }
            catch (Exception eRange)
            {
                // NOT AN EXCEPTION BUT JUST A RETURNED FAILURE VALUE
                eRange.ToString();
            }

            // Returned when no table entry matched, when the channel or mode had no branch, or
            // after a swallowed out-of-range index. Callers add one to the result, so an unmatched
            // sound s becomes combo index s+1.
            return soundID;  // NOT AN ERROR OR EXCEPTION CONDITION//
        } // END SOUNDACTION ID CONVERT //

		#endregion

		#region Methods

		/// <summary>
		/// Triggered every time the form needs to be repainted.  Used to redraw the arrows.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Call the base class OnPaint method.
			base.OnPaint(e);
		}

		/// <summary>
		/// Draw lines connecting lung and heart slider positions with location on mannequin.
		/// </summary>
		protected void OnContentPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Calculate the size equivalence of character width/height in dialog units (1 unit = 4 x 8 pixels).
			float width = Form.GetAutoScaleSize(this.Font).Width / 5f;
			float height = Form.GetAutoScaleSize(this.Font).Height / 13f;

			// Nothing is drawn, not even the torso, when no image was loaded.
			if (TorsoImage != null)
			{
				// Create the Graphics object for the content panel.
				Graphics graphics = e.Graphics;

				// Create the pen which is going to be drawn with.
				Pen p = new Pen(Color.Blue, 2);
				// A rounded end marks where each arrow touches the body.
				p.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                Pen pRed = new Pen(Color.Red, 2);
                pRed.EndCap = System.Drawing.Drawing2D.LineCap.Round;
					
				// Draw the background image
				graphics.DrawImage(TorsoImage, currentPictureBox.Bounds);

				int x1 = currentPictureBox.Width / 2;
				
				// Draw the lines
				graphics.DrawLine(p, RLung.Right, RLung.Top + RLung.Height / 2, currentPictureBox.Left + (int)(currentPictureBox.Width * rlung_x2), currentPictureBox.Top + (int)(currentPictureBox.Height * rlung_y2));
				// The right-lung line starts at its list's right edge and the left-lung line at
				// its list's left edge. This assumes RLung sits left of the picture and LLung to
				// its right, which is also why the SimBaby layout moves the left-lung controls
				// right.
				graphics.DrawLine(p, LLung.Left, LLung.Top + LLung.Height / 2, currentPictureBox.Left + (int)(currentPictureBox.Width * llung_x2), currentPictureBox.Top + (int)(currentPictureBox.Height * llung_y2));

                // The bowel arrow is drawn in the same four modes that show the bowel controls. In
                // SimBaby and SimNewB the hidden list gets no line.
                if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
                {
                    graphics.DrawLine(p, Bowel.Left, Bowel.Top + Bowel.Height / 2, currentPictureBox.Left + (int)(currentPictureBox.Width * bowel_x2), currentPictureBox.Top + (int)(currentPictureBox.Height * bowel_y2));
                }

				// The heart line starts at the heart list's right edge.
				graphics.DrawLine(p, Heart.Right, Heart.Top + Heart.Height / 2, currentPictureBox.Left + (int)(currentPictureBox.Width * heart_x2), currentPictureBox.Top + (int)(currentPictureBox.Height * heart_y2));

				// The pen is released once all lines are drawn.
				p.Dispose();
			}
		}

		/// <summary>
		/// Called when the a trackbar value is changed.
		/// </summary>
		protected void OnTrackBarChange(VolumeTrackBar sender, int newValue)
		{
			// Each block tests the sender separately, so only the slider that moved updates its
			// own label and check box.
			if (sender == RLungTrackBar)
			{
				// Set the label text and checkbox to reflect modified equalizer setting.
				RLungLabel.Text = RLungTrackBar.CurrentValue.ToString();
				// Checking the box makes getAttributes, getAssociatedCode and getIdentification
				// include this volume.
				changeRLVol.Checked = true;
			}

			if (sender == LLungTrackBar)
			{
				// Set the label text and checkbox to reflect modified equalizer setting.
				LLungLabel.Text = LLungTrackBar.CurrentValue.ToString();
				changeLLVol.Checked = true;
			}

			if (sender == HeartTrackBar)
			{
				// Set the label text and checkbox to reflect modified equalizer setting.
				HeartLabel.Text = HeartTrackBar.CurrentValue.ToString();
				changeHVol.Checked = true;
			}

			// All four bowel branches do the same work. In SimBaby and SimNewB no branch matches,
			// and the bowel slider has no handler attached there anyway.
			if (RuntimeModeController.IsValdaVoMode() && sender == BowelTrackBar)
			{
                // Writes a trace line to the console on each bowel slider change.
                Console.WriteLine("change from BowelTrackBar");
				// Set the label text and checkbox to reflect modified equalizer setting.
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}
			else if (RuntimeModeController.IsAlsIAMode() && sender == BowelTrackBar)
			{
                Console.WriteLine("change from BowelTrackBar");
				// Set the label text and checkbox to reflect modified equalizer setting.
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}
            else if (RuntimeModeController.IsSimMomMode() && sender == BowelTrackBar)
            {
                Console.WriteLine("change from BowelTrackBar");
                // Set the label text and checkbox to reflect modified equalizer setting.
                BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
                changeBVol.Checked = true;
            }
            else if (RuntimeModeController.IsSimJuniorMode() && sender == BowelTrackBar)
			{
                Console.WriteLine("change from BowelTrackBar");
				// Set the label text and checkbox to reflect modified equalizer setting.
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}
		}

		/// <summary>
		/// this class overrides the isEventType method because it is used to
		/// make the determination of whether an event can be started by the element.
		/// </summary>
		public override bool isEventType()
		{
			// Returning false reports to the base class that this element cannot start an event.
			return false;
		}

		/// <summary>
		/// this method overrides dispose to make sure the components are properly disposed
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when called through Dispose, not from a finalizer.
			if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

			// The base class always gets its own cleanup, whatever the value of disposing.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Used to unpack a list of attributes in String form
		/// to set the components in the UI to the correct values
		/// </summary>
		/// <param name="attributes">A String containing attributes</param>
		public override void UnPackAttributes(String attributes)
		{
			//convert the String parameter to a Tokenizer, which breaks
			//it down into separate tokens that we can set in the UI more easily
			SupportClass.Tokenizer attrSet = new SupportClass.Tokenizer(attributes, ";");

			// The tokens are read by position in the order getAttributes writes them: left lung,
			// right lung, heart, bowel sounds, then the same four volumes.
			String attr = "";


			// This outer block only catches FormatException from Int32.Parse. One bad token stops
			// reading, and the controls for that token and every later one keep their current
			// values.
			try
			{
				//Since these index positions are related to the UI, it's okay to
				//set them directly as long as we are locating them in the same order
				//that they are displayed in the UI
				if(attrSet.HasMoreTokens())
				{
					// Token 1 is the left-lung sound, stored as a table position plus one, with 0
					// meaning no change.
					attr = attrSet.NextToken();
					
					int indexToPass;

                    // A non-numeric token throws FormatException here and ends the whole method
                    // through the outer catch.
                    indexToPass = Int32.Parse(attr);

                    // A stored 4 on SimBaby selects combo index 2, rhonchi, without conversion.
                    if (RuntimeModeController.IsSimBabyMode() && indexToPass == 4)
                        indexToPass = 2;

                    // Stored values are combo index plus one, with 0 meaning no change. Only
                    // non-zero values are shifted, converted mannequin-to-GUI, and shifted back.
                    // For example, on ValdaVo a stored 7 becomes sound 6, then position 3, then
                    // index 4.
                    else if (indexToPass > 0)
                            indexToPass = sound_ID_Convert(22, indexToPass - 1, false) + 1;

					try 
					{
                        // An index past the end of the list throws ArgumentOutOfRangeException. It
                        // is logged and replaced by "no change", and reading carries on.
                        LLung.SelectedIndex	= indexToPass;
					}
					catch (ArgumentOutOfRangeException outOfRangeExcep)
					{
                        Params.log(DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + outOfRangeExcep.Message);
						LLung.SelectedIndex = 0;
					}
				}
				// Token 2 is the right-lung sound, converted through channel 21 the same way as
				// the left lung.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

                    // Parsed the same way as token 1, with the same FormatException exit.
                    int indexToPass = Int32.Parse(attr);

                    // The same SimBaby special case as for the left lung: without it, the reverse
                    // search would not find sound 3 in the SimBaby lung table and would return
                    // index 4.
                    if (RuntimeModeController.IsSimBabyMode() && indexToPass == 4)
                        indexToPass = 2;

					else if(indexToPass > 0)
                        indexToPass = sound_ID_Convert(21, indexToPass - 1, false) + 1;

					try 
					{
                        // An out-of-range result is logged and reset to 0, as for the left lung.
                        RLung.SelectedIndex = indexToPass;
					}
					catch (ArgumentOutOfRangeException outOfRangeExcep)
					{
                        Params.log(DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + outOfRangeExcep.Message);
						RLung.SelectedIndex = 0;
					}
				}
				// Token 3 is the heart sound. It has no SimBaby special case, because the channel
				// 23 reverse search has its own fallback lookup.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();
					
					int indexToPass;

                    // 0 stays 0 (no change). Any other value goes through the reverse lookup
                    // below.
                    indexToPass = Int32.Parse(attr);

					// Example on SimBaby: a stored 2 becomes sound 1. The fallback lookup turns
					// that into position 2, so index 3 is selected.
					if(indexToPass > 0)
                        indexToPass = sound_ID_Convert(23, indexToPass - 1, false) + 1;

					try 
					{
                        // An index past the end is logged and falls back to "no change".
                        Heart.SelectedIndex	= indexToPass;
					}
					catch (ArgumentOutOfRangeException outOfRangeExcep)
					{
                        Params.log(DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + outOfRangeExcep.Message);
						Heart.SelectedIndex	= 0;
					}
				}
				// The bowel token is always read, so the volume tokens that follow stay in step.
				// It is only applied in the four modes that have a bowel list.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

					if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
					{
						// In these modes the bowel list is filled, so an in-range index is
						// selected normally.
						int indexToPass = Int32.Parse(attr);

						if(indexToPass > 0)
                            indexToPass = sound_ID_Convert(24, indexToPass - 1, false) + 1;

						try 
						{
                            // A stored index past the end of the bowel list is logged and reset to
                            // 0 below.
                            Bowel.SelectedIndex = indexToPass;
						}
						catch (ArgumentOutOfRangeException outOfRangeExcep)
						{
                            Params.log(DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + outOfRangeExcep.Message);
							Bowel.SelectedIndex = 0;
						}
					}
				}
				// Tokens 5 to 8 are volumes. "-" means leave the volume unchanged, and any other
				// value must be a number.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

					// The comparison is exact, so " -" or an empty token goes on to Int32.Parse
					// and ends reading with FormatException.
					if (attr.Equals("-"))
					{
						// Only the check box is cleared. The slider and label keep whatever they
						// showed before.
						changeLLVol.Checked = false;
					}
					else
					{
						// The box is checked before the slider is set, so the volume counts as
						// changed even if setting CurrentValue raises no event.
						changeLLVol.Checked = true;
						// The value is passed to the slider as is. What happens outside 0 to 9
						// depends on VolumeTrackBar.
						LLungTrackBar.CurrentValue = Int32.Parse(attr);
						// The label is set directly, so it shows the value whether or not
						// OnTrackBarChange fires.
						LLungLabel.Text = LLungTrackBar.CurrentValue.ToString();
					}
				}
				// Token 6 is the right-lung volume, handled the same way as the left-lung volume.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

					// "-" only clears changeRLVol.
					if (attr.Equals("-"))
					{
						changeRLVol.Checked = false;
					}
					else
					{
						// As for the left lung, the box is checked before the slider value is set.
						changeRLVol.Checked = true;
						RLungTrackBar.CurrentValue = Int32.Parse(attr);
						RLungLabel.Text = RLungTrackBar.CurrentValue.ToString();
					}
				}
				// Token 7 is the heart volume.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

					// "-" only clears changeHVol.
					if (attr.Equals("-"))
					{
						changeHVol.Checked = false;
					}
					else
					{
						// The heart box is checked first, then the slider and label follow the
						// parsed value.
						changeHVol.Checked = true;
						HeartTrackBar.CurrentValue = Int32.Parse(attr);
						HeartLabel.Text = HeartTrackBar.CurrentValue.ToString();
					}
				}
				// Token 8 is the bowel volume. It is always read, but only applied in the four
				// bowel modes.
				if(attrSet.HasMoreTokens())
				{
					attr = attrSet.NextToken();

					// In SimBaby and SimNewB the token, normally "-", is dropped.
					if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
					{
						// "-" clears the bowel box and leaves the slider where it is.
						if (attr.Equals("-"))
						{
							changeBVol.Checked = false;
						}
						else
						{
							// Same order as the other volumes: box, then slider, then label.
							changeBVol.Checked = true;
							BowelTrackBar.CurrentValue = Int32.Parse(attr);
							BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
						}
					}
				}
			}
			catch (FormatException e)
			{
				// The error is swallowed. The controls keep whatever the earlier tokens set.
				e.ToString ();
			}
		} // ENDING BRACE OF UNPACKATTRIBUTES METHOD//

		/// <summary>
		/// Used to set the cancel attributes of the ScenarioElement and the cancelParent
		/// </summary>
		public override void setAttributes()
		{
			// Saves the current selections as a string, so that onCancel can restore them later
			// through UnPackAttributes.
			theCancelAttributes = getAttributes();
		}// END SETATTRIBUTES METHOD//

		/// <summary>
		/// Converts the attributes of this ScenarioElement into a String
		/// </summary>
		/// <returns>The String containing the attributes of this element</returns>
		public override String getAttributes()
		{
			//initialize our return value
			String attr = "";
			// Always writes eight ";"-terminated fields, whether or not the model has bowel. For
			// example, a ValdaVo dialog left at its defaults gives "0;0;0;0;-;-;-;-;".
			int indexToPass;

			//Assigns the values to attr and appends a ";" to separate each attribute.
			//Since these index positions are related to the UI, it's okay to
			//set them directly as long as we are locating them in the same order
			//that they are displayed in the UI
			indexToPass = LLung.SelectedIndex;

			// The reverse of UnPackAttributes: combo index 4 on ValdaVo becomes position 3, then
			// sound 6, then a stored 7.
			if (indexToPass > 0)
                indexToPass = sound_ID_Convert(22, indexToPass - 1, true) + 1;

			// Each field ends with ";". The left lung is written first because UnPackAttributes
			// reads the first token as the left lung.
			attr += (indexToPass + ";");

			// The right lung comes second and is converted through channel 21.
			indexToPass	= RLung.SelectedIndex;

			if(indexToPass > 0)
                indexToPass = sound_ID_Convert(21, indexToPass - 1, true) + 1;

            // Same rule as the left lung: 0 stays 0, and any other index is stored as its
            // mannequin sound id plus one.
            attr += (indexToPass + ";");

			// The heart comes third and uses channel 23. Example on ValdaVo: index 2 becomes
			// position 1, then sound 5, and is stored as 6.
			indexToPass = Heart.SelectedIndex;

			if (indexToPass > 0)
                indexToPass = sound_ID_Convert(23, indexToPass - 1, true) + 1;
            
			attr += (indexToPass + ";");

			// The bowel is read from the list only in modes where it is filled.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
			{
				indexToPass = Bowel.SelectedIndex;

				// Example on ValdaVo: bowel index 2 becomes position 1, then sound 4, and is
				// stored as 5.
				if(indexToPass > 0)
                    indexToPass = sound_ID_Convert(24, indexToPass - 1, true) + 1;

				// The stored bowel sound id plus one.
				attr += (indexToPass + ";");
			}
			else
			{
				// A placeholder keeps the bowel field in place, so the four volume fields stay at
				// tokens 5 to 8.
				attr = attr + "0;";
			}

			// A volume is written only when its box is checked. Otherwise "-" tells
			// UnPackAttributes to leave that volume alone.
			if (changeLLVol.Checked)
			{
				// The slider's value is written as is, for example "7;".
				attr += (LLungTrackBar.CurrentValue + ";");
			}
			else
			{
				// "-" for an unchanged left-lung volume.
				attr = attr + "-;";
			}

			// Right-lung volume, or "-".
			if (changeRLVol.Checked)
			{
				// The slider value followed by ";".
				attr += (RLungTrackBar.CurrentValue + ";");
			}
			else
			{
				// "-" for an unchanged right-lung volume.
				attr = attr + "-;";
			}

			// Heart volume, or "-".
			if (changeHVol.Checked)
			{
				// The slider value followed by ";".
				attr += (HeartTrackBar.CurrentValue + ";");
			}
			else
			{
				// "-" for an unchanged heart volume.
				attr = attr + "-;";
			}

			// The bowel volume field is always written, so the string always has eight fields.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
			{
				// Only in the four bowel modes can this box be checked by the slider handler.
				if (changeBVol.Checked)
				{
					// The slider value followed by ";".
					attr += (BowelTrackBar.CurrentValue + ";");
				}
				else
				{
					// "-" for an unchanged bowel volume.
					attr = attr + "-;";
				}
			}
			else
			{
				// SimBaby and SimNewB always store "-" for the bowel volume.
				attr = attr + "-;";
			}
			//return the String that has the attributes in it
			return attr;
		} // ENDING BRACE OF GETATTRIBUTES METHOD //

		/// <summary>
		/// Converts option selections from UI into a String
		/// that can be passed to the Mankin Interface class,
		/// which then sends the commands to the Mankin
		/// to turn sounds on/off and set volumes
		/// </summary>
		/// <returns>The String with the needed commands</returns>
		public override String getAssociatedCode()
		{
			// Each command is "name channel value". Every command after the left-lung one is
			// prefixed with ";", so if the left lung is "no change" the string starts with ";".
			String returnString = "";

			//we need to see if anything is set to be changed (as opposed
			//to simply taking the selection from the UI) in all
			//of these calls the channel numbers are the number 
			//to use in the rom file to set a channel. The numbers
			//are shifted a value to be represented as an array
			//index even though the actual mankin channels begin
			//at 1 and not 0

			int tempInt = LLung.SelectedIndex;

			//we just want to make sure we don't turn sounds off that
			//are currently off, so we're limiting commands that are sent
			//to the Mankin

			if (tempInt > 0)
			{
				//decrement by 1 to adjust for the array index
                tempInt = sound_ID_Convert(22, tempInt - 1, true);
				// Sends the mannequin sound id without the +1 used in storage. For example, ValdaVo
				// left lung index 4 gives "SendSoundSelect 22 6".
				returnString = "SendSoundSelect " + 22 + " " + tempInt;
			}

			// Example on ValdaVo with only the right lung at index 2: position 1 becomes sound 1,
			// and the result is ";SendSoundSelect 21 1".
			tempInt = RLung.SelectedIndex;

			// Index 0 ("no change") sends no command, so that channel's current sound is left
			// alone.
			if (tempInt > 0)
			{
				//decrement by 1 to adjust for the array index
                tempInt = sound_ID_Convert(21, tempInt - 1, true);
				// The command carries the mannequin sound id, without the +1 used when storing.
				returnString = returnString + ";SendSoundSelect " + 21 + " " + tempInt;
			}

			// The heart uses channel 23, so the lookup goes through the heart tables and their
			// fallback.
			tempInt = Heart.SelectedIndex;

			// Index 0 sends nothing for the heart.
			if (tempInt > 0)
			{
				//decrement by 1 to adjust for the array index
                tempInt = sound_ID_Convert(23, tempInt - 1, true);
				// Appended with a leading ";", like every command after the first.
				returnString = returnString + ";SendSoundSelect " + 23 + " " + tempInt;
			}

			// Bowel commands can only be produced in the four modes that show the bowel controls.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode()) //since sim baby has no bowel sounds
			{
				// In those modes the bowel list has been filled.
				tempInt = Bowel.SelectedIndex;

				// Index 0 sends nothing for the bowel.
				if (tempInt > 0)
				{
					//decrement by 1 to adjust for the array index
                    tempInt = sound_ID_Convert(24, tempInt - 1, true);
					// Uses channel 24 and the bowel table for the current mode.
					returnString = returnString + ";SendSoundSelect " + 24 + " " + tempInt;
				}
			}

			//this time we are checking the checkboxes to see if they are
			//highlighted if so we add another ";" followed by the
			//text of the new command
			if(changeLLVol.Checked)
				returnString = returnString + ";SendSetSoundVolume " + 22 + " " + LLungTrackBar.CurrentValue;

			// Volume commands follow every sound command, in the order left lung, right lung,
			// heart, bowel. Each checked box adds one, for example ";SendSetSoundVolume 21 7".
			if(changeRLVol.Checked)
				returnString = returnString + ";SendSetSoundVolume " +  21 + " " + RLungTrackBar.CurrentValue;

			// Heart volume, sent only when changeHVol is checked.
			if(changeHVol.Checked)
				returnString = returnString + ";SendSetSoundVolume " + 23 + " " + HeartTrackBar.CurrentValue;

			// The bowel volume is sent only in the four bowel modes.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
			{
				// Only when changeBVol is checked.
				if(changeBVol.Checked)
					returnString = returnString + ";SendSetSoundVolume " + 24 + " " + BowelTrackBar.CurrentValue;
			}

			// Empty when every list is at "no change" and no volume box is checked.
			return returnString;
		}// ENDING BRACE OF GETASSOCIATEDCODE METHOD//

		/// <summary>
		/// Used to get the identification of this ScenarioElement for various purposes, such as
		/// making this ScenarioElement recognizable in the OrderBox.
		/// </summary>
		/// <returns>The object's name, as a String, and then its attributes,
		/// which are denoted by how they relate to one of the GUI components
		/// in their respective lists.</returns>
		public override String getIdentification()
		{
			//set the return value
			String returnString = Params.resTranslate("auscultationSoundsActionText") + "§";
			// A copy of the bare header, used at the end to tell whether anything was added.
			String plainReturnString = returnString;

			//set up some variables for use in the code
			int tempIndex = LLung.SelectedIndex;
			// A channel gets a line in the summary when it has a sound other than "no change", a
			// checked volume box, or both.
			bool volumeChanged = changeLLVol.Checked;

			//append appropriate attributes from the UI to the
			//String that's returned
			if ((tempIndex != 0) || volumeChanged)
			{
				// Lines are separated by "§". Each starts with two spaces and the translated
				// channel name.
				returnString = returnString + "  " + Params.resTranslate("leftLungActionText") + ": ";
				// Shows the selected list text, not the stored sound id.
				if (tempIndex != 0)
					returnString = returnString + LLung.SelectedItem;

				// The volume is added only when its box is checked.
				if (volumeChanged)
					returnString = returnString + "   " + Params.resTranslate("VolumeActionText") +
						": " + LLungTrackBar.CurrentValue;

				// Ends the left-lung line.
				returnString = returnString + "§";
			}

			// The right lung follows the same rules as the left lung.
			tempIndex = RLung.SelectedIndex;
			// The right-lung volume counts only when changeRLVol is checked.
			volumeChanged = changeRLVol.Checked;

			// Line added for a sound choice, a checked volume, or both.
			if ((tempIndex != 0) || volumeChanged)
			{
				// Translated right-lung heading.
				returnString = returnString + "  " + Params.resTranslate("rightLungActionText") + ": ";
				// The list text of the chosen sound.
				if (tempIndex != 0)
					returnString = returnString + RLung.SelectedItem;

				// The right-lung volume, when checked.
				if (volumeChanged)
					returnString = returnString + "   " + Params.resTranslate("VolumeActionText") +
						": " + RLungTrackBar.CurrentValue;

				// Ends the right-lung line.
				returnString = returnString + "§";
			}

			// The heart follows the same rules.
			tempIndex = Heart.SelectedIndex;
			// The heart volume counts only when changeHVol is checked.
			volumeChanged = changeHVol.Checked;

			// Line added for a sound choice, a checked volume, or both.
			if ((tempIndex != 0) || volumeChanged)
			{
				// Translated heart heading.
				returnString = returnString + "  " + Params.resTranslate("heartActionText") + ": ";
				// The list text of the chosen heart sound.
				if (tempIndex != 0)
					returnString = returnString + Heart.SelectedItem;

				// The heart volume, when checked.
				if (volumeChanged)
					returnString = returnString + "   " + Params.resTranslate("VolumeActionText") +
						": " + HeartTrackBar.CurrentValue;

				// Ends the heart line.
				returnString = returnString + "§";
			}

			// A bowel line can only appear in the four bowel modes.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() || RuntimeModeController.IsSimJuniorMode())
			{
				// In those modes the bowel list is filled, so SelectedItem has a value.
				tempIndex = Bowel.SelectedIndex;
				// The bowel volume counts only when changeBVol is checked.
				volumeChanged = changeBVol.Checked;

				// Line added for a sound choice, a checked volume, or both.
				if ((tempIndex != 0) || volumeChanged)
				{
					// Translated bowel heading.
					returnString = returnString + "  " + Params.resTranslate("bowelActionText") + ": ";

					// The list text of the chosen bowel sound.
					if (tempIndex != 0)
						returnString = returnString + Bowel.SelectedItem;

					// The bowel volume, when checked.
					if (volumeChanged)
						returnString = returnString + "   " + Params.resTranslate("VolumeActionText") +
							": " + BowelTrackBar.CurrentValue;

					// Ends the bowel line.
					returnString = returnString + "§";
				}
			}

			//Basically, if this action has all of the values as the defaults, then we are just returning
			//a blank string back.  If this is the case, then you may be able to safely NOT save this object.
			if (returnString.Equals(plainReturnString))
				returnString = "";

			//return our final version of the String
			return returnString;
		}

		/// <summary>
		/// Invoked when cancelling out.  Re-parses the stored attributes for the object and
		/// resets the user interface components to the appropriate values.
		/// </summary>
		protected override void onCancel()
		{
			// Restores the controls from the string saved by setAttributes. If setAttributes was
			// never called, this parses whatever theCancelAttributes holds.
			UnPackAttributes(theCancelAttributes);
		}

		public override void onExit()
		{
			// Adds nothing to the base behaviour.
			base.onExit();
		}

		#endregion

	} // END SOUNDACTION CLASS
} // END NAMESPACE DECLARATION
