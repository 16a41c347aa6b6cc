/*
 * Edits one scenario step that changes a manikin's auscultation sounds. It offers a sound choice
 * and an optional volume for the right lung, left lung, heart and, in the ValdaVo, ALS IA, SimMom
 * and SimJunior modes, the bowel. The constructor builds the controls, then picks a torso image,
 * arrow end points and combo box lists from the active RuntimeModeController mode; the paint
 * handler draws that torso with a blue line from each control to its organ. getAttributes and
 * UnPackAttributes turn the selections into a semicolon-separated string and back, and
 * getAssociatedCode emits SendSoundSelect and SendSetSoundVolume commands. All three pass list
 * positions through sound_ID_Convert, whose tables must stay in step with the lists in
 * fillComboBoxes, and setAttributes keeps a snapshot string that onCancel reloads.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using OpenSaveLibrary;

namespace ValdaVo
{
	/// <summary>
	/// Controls not declared here, such as contentPanel, bottomPanel, OKButton, theCancelButton and
	/// testButton, come from the base class, as does theCancelAttributes.
	/// </summary>
	public class SoundAction : ValdaVo.ScenarioElement
	{
		private System.Windows.Forms.ComboBox RLung;
		private System.Windows.Forms.Label HeartLabel;
		private System.Windows.Forms.Label BowelLabel;
		private System.Windows.Forms.Label LLungLabel;
		private System.Windows.Forms.Label RLungLabel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One delegate instance serves every volume track bar; OnTrackBarChange tells the bars
		/// apart by the sender argument.
		/// </summary>
		OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate TrackBarHandler;

		private System.Windows.Forms.ComboBox Heart;
		private System.Windows.Forms.ComboBox LLung;
		private System.Windows.Forms.ComboBox Bowel;
		/// <summary>
		/// Each change box records whether the matching volume is part of the action: getAttributes
		/// writes "-" and getAssociatedCode sends nothing for an unticked box.
		/// </summary>
		private System.Windows.Forms.CheckBox changeRLVol;
		private System.Windows.Forms.CheckBox changeHVol;
		private System.Windows.Forms.CheckBox changeLLVol;
		private System.Windows.Forms.CheckBox changeBVol;

		/// <summary>
		/// The bars run from 0 to 9 and start at 5 as set in InitializeComponent; in SimNewB the
		/// constructor moves the lung and heart bars to 8.
		/// </summary>
		private OpenSaveLibrary.VolumeTrackBar RLungTrackBar;
		private OpenSaveLibrary.VolumeTrackBar LLungTrackBar;
		private OpenSaveLibrary.VolumeTrackBar HeartTrackBar;
		private OpenSaveLibrary.VolumeTrackBar BowelTrackBar;

		private PictureBox valdavoPictureBox;
		private PictureBox simbabyPictureBox;
		private PictureBox simMomPictureBox;
        private PictureBox simJuniorPictureBox;
		
		/// <summary>
		/// Only its Bounds are used: the box itself is hidden, and its rectangle tells
		/// OnContentPanelPaint where to draw the torso and where the arrows end.
		/// </summary>
		private PictureBox currentPictureBox;
		private Image ValdaVoImage;
		private Image SimBabyImage;
		private Image SimMomImage;
        private Image SimJuniorImage;
		/// <summary>
		/// The torso image of the active mode; while it is null OnContentPanelPaint draws nothing
		/// at all, neither image nor lines.
		/// </summary>
		private Image TorsoImage;
		
		/// <summary>
		/// Arrow end points as fractions of the picture's width (x) and height (y), from 0 at the
		/// left or top edge to 1 at the right or bottom edge.
		/// </summary>
		private float rlung_x2;
		private float rlung_y2;
		private float llung_x2;
		private float llung_y2;
		private float bowel_x2;
		private float bowel_y2;
		private float heart_x2;
		private float heart_y2;
		
		public SoundAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Handlers are attached before the SimNewB block below sets track bar values, which is
			// why that block saves and restores the label texts.
			InitializeEventHandlers();
			
			AdjustLayout();
			
			InitializeToolTip();
			
			// The images come from the same resource set the designer code reads, under the keys
			// of each picture box's Image property.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundAction));
			ValdaVoImage = (Image)(resources.GetObject("valdavoPictureBox.Image"));
			SimBabyImage = (Image)(resources.GetObject("simbabyPictureBox.Image"));
			SimMomImage = (Image)(resources.GetObject("simMomPictureBox.Image"));
			
			// Only the SimMom and SimJunior images are checked, and a missing one stops
			// construction with an exception whatever the active mode is.
			if(SimMomImage == null)
			{
				throw new System.NotImplementedException("SimMom picture for sound action has not been added!");
			}
            
            SimJuniorImage = (Image)(resources.GetObject("simJuniorPictureBox.Image"));

            if (SimJuniorImage == null)
            {
                throw new System.NotImplementedException("SimJunior picture for sound action has not been added!");
            }

			// ALS IA shares the ValdaVo picture and arrow points; any mode not named here falls to
			// SimBaby.
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode())
			{
				currentPictureBox = valdavoPictureBox;
				TorsoImage = ValdaVoImage;
			}
			else if(RuntimeModeController.IsSimMomMode())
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
				currentPictureBox = simbabyPictureBox;
				TorsoImage = SimBabyImage;
			}

			// The colour of the top-left pixel becomes transparent throughout the bitmap, so the
			// image background blends with the panel; the cast requires the resource to be a
			// Bitmap.
			Color clr = ((Bitmap)TorsoImage).GetPixel(0, 0);
			((Bitmap)TorsoImage).MakeTransparent(clr);
			
			// The designer filled these lists with fixed resource strings; they are cleared so
			// fillComboBoxes can add the translated entries for the active mode instead.
			Bowel.Items.Clear();
			LLung.Items.Clear();
			RLung.Items.Clear();
			Heart.Items.Clear();

			// SimBaby and SimNewB have no bowel, so its list, label and bar are hidden. The form
			// is widened by the width difference between the SimBaby and ValdaVo pictures, and the
			// left-lung list, label and bar move right by the same amount. Example: if the SimBaby
			// picture is 40 pixels wider, the form grows by 40 and those three controls shift 40
			// to the right.
			if(RuntimeModeController.IsSimBabyMode() || RuntimeModeController.IsSimNewBMode())
			{
				Bowel.Visible = false;
				this.BowelLabel.Visible = false;
				this.BowelTrackBar.Visible = false;
				this.Width += this.simbabyPictureBox.Width - this.valdavoPictureBox.Width;
				LLung.Location = new System.Drawing.Point(LLung.Location.X + (this.simbabyPictureBox.Width - this.valdavoPictureBox.Width),this.LLung.Location.Y);
				LLungLabel.Location = new System.Drawing.Point(LLungLabel.Location.X + (this.simbabyPictureBox.Width - this.valdavoPictureBox.Width),this.LLungLabel.Location.Y);
				LLungTrackBar.Location = new System.Drawing.Point(LLungTrackBar.Location.X + (this.simbabyPictureBox.Width - this.valdavoPictureBox.Width),this.LLungTrackBar.Location.Y);
			}
			
			// SimNewB starts the lung and heart volumes at 8 with their change boxes cleared, so
			// no volume is stored unless the user moves a slider. The boxes are cleared after the
			// values are set and the saved label texts are put back, undoing anything
			// OnTrackBarChange writes while the values change.
			if (RuntimeModeController.IsSimNewBMode())
			{
				string savedHeartText = this.HeartLabel.Text;
				string savedLLungText = this.LLungLabel.Text;
				string savedRLungText = this.RLungLabel.Text;
				this.HeartTrackBar.CurrentValue = 8;
				this.LLungTrackBar.CurrentValue = 8;
				this.RLungTrackBar.CurrentValue = 8;
				this.changeHVol.Checked = false;
				this.changeLLVol.Checked = false;
				this.changeRLVol.Checked = false;
				this.HeartLabel.Text = savedHeartText;
				this.LLungLabel.Text = savedLLungText;
				this.RLungLabel.Text = savedRLungText;
			}
			
			//hide all images, the torso is drawn on the content panel
			this.valdavoPictureBox.Visible = false;
			this.simbabyPictureBox.Visible = false;
			this.simMomPictureBox.Visible = false;
            this.simJuniorPictureBox.Visible = false;

			calculateArrowEndPoints();
			// This must follow the Items.Clear calls above, or the designer entries would stay
			// ahead of the new ones and shift every position.
			fillComboBoxes();

			//set all text that is not internal to the internal.dll
			this.Text = Params.resTranslate("titleSoundText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

            // Update repaints any invalidated areas before the constructor returns.
            this.Update();
		} // SoundAction
		
		/// <summary>
		/// Each list opens with the "no change" entry at index 0, which getAttributes stores as 0
		/// and getAssociatedCode skips. Entry i after it maps to table entry i - 1 in
		/// sound_ID_Convert, so adding, removing or reordering an entry here needs the same change
		/// in the matching table. Example: the ValdaVo heart list has eight entries after "no
		/// change", and heartArray has eight values.
		/// </summary>
		private void fillComboBoxes()
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				Bowel.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Normal Bowel 20 Year Old"),
					Params.resTranslate("Normal Bowel 60 Year Old"),
					Params.resTranslate("Borborygmus"),
					Params.resTranslate("Crohns Disease"),
					Params.resTranslate("Diarrhea"),
					Params.resTranslate("Hyperactive"),
					Params.resTranslate("Hyperactive Bowel 16 Year Old"),
					Params.resTranslate("Hypoactive"),
					Params.resTranslate("Hypoactive Bowel Codeine"),
					Params.resTranslate("Hypoactive Bowel Postop"),
					Params.resTranslate("Hypoactive Bowel Preop"),
					Params.resTranslate("Irritable Bowel Syndrome"),
					Params.resTranslate("Ulcerative Colitis")
				} );
                
                Heart.Items.AddRange(new object[]
                {
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
	             	Params.resTranslate("Aortic Stenosis"),
	            	Params.resTranslate("Austin Flint Murmur"),
	            	Params.resTranslate("Friction Rub"),
	            	Params.resTranslate("Mitral Valve Prolapse"),
                	Params.resTranslate("Systolic Murmur"),
	            	Params.resTranslate("Diastolic Murmur"),
					Params.resTranslate("OS70Text")
                } );
                
                LLung.Items.AddRange(new object[] 
	            {
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Crackles"),
					Params.resTranslate("Gurgling Rhonchi"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
                
                RLung.Items.AddRange(new object[] 
	            {
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Crackles"),
					Params.resTranslate("Gurgling Rhonchi"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
			} // if man
			else if (RuntimeModeController.IsSimMomMode())
			{
				Bowel.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Hyperactive"),
					Params.resTranslate("Borborygmus"),
					Params.resTranslate("Hypoactive"),
					Params.resTranslate("FetalHeartSounds")
				} );

				Heart.Items.AddRange(new object[]
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
                 	Params.resTranslate("Aortic Stenosis"),
                	Params.resTranslate("Austin Flint Murmur"),
                	Params.resTranslate("Friction Rub"),
                	Params.resTranslate("Mitral Valve Prolapse"),
                	Params.resTranslate("Systolic Murmur"),
                	Params.resTranslate("Diastolic Murmur"),
					Params.resTranslate("OS70Text")
				});
				
				LLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
				
				RLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
			} // else if sim mum
			else if (RuntimeModeController.IsAlsIAMode())
			{
				Bowel.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Hyperactive"),
					Params.resTranslate("Borborygmus"),
					Params.resTranslate("Hypoactive")
				} );

				Heart.Items.AddRange(new object[]
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
	             	Params.resTranslate("Aortic Stenosis"),
	            	Params.resTranslate("Austin Flint Murmur"),
	            	Params.resTranslate("Friction Rub"),
	            	Params.resTranslate("Mitral Valve Prolapse"),
                	Params.resTranslate("Systolic Murmur"),
	            	Params.resTranslate("Diastolic Murmur"),
					Params.resTranslate("OS70Text")
				});
				
				LLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
				
				RLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
			} // else if resusciAnne
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                Bowel.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Hyperactive"),
					Params.resTranslate("Borborygmus"),
					Params.resTranslate("Hypoactive")
				});

                Heart.Items.AddRange(new object[]
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
	             	Params.resTranslate("Aortic Stenosis"),
	            	Params.resTranslate("Austin Flint Murmur"),
	            	Params.resTranslate("Systolic Murmur"),
                    Params.resTranslate("Stills Murmur"),
                    Params.resTranslate("Atrial Septic Defect"),
                    Params.resTranslate("Ventrical Septic Defect")
            	});

                LLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );

                RLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pleural Rub"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
            } // end of simjunior
			else if (RuntimeModeController.IsSimNewBMode())
			{
				RLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
				LLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles"),
					Params.resTranslate("Pneumonia"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes")
				} );
				Heart.Items.AddRange (new object[]
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Aortic Stenosis"),
					Params.resTranslate("Systolic Murmur"),
					Params.resTranslate("Austin Flint Murmur"),
					Params.resTranslate("Stills Murmur"),
					Params.resTranslate("Atrial Septal Defect"),
					Params.resTranslate("Ventr. Septal Defect"),
					Params.resTranslate("Pulmonary Stenosis")
				});
			}
			else // Sim Baby
			{
				// This branch serves SimBaby and any mode not named above; like SimNewB it fills
				// no bowel list, so Bowel stays empty.
				RLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes"), 
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles")
				} );
				
				LLung.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Rhonchi"),
					Params.resTranslate("Stridor"),
					Params.resTranslate("Wheezes"), 
					Params.resTranslate("Coarse Crackles"),
					Params.resTranslate("Fine Crackles")
				} );
				
				// simbaby heart sounds
				Heart.Items.AddRange(new object[] 
				{
					Params.resTranslate("NoChangeText"),
					Params.resTranslate("NormalText"),
					Params.resTranslate("Early Systolic Murmur"),
					Params.resTranslate("Holosystolic Murmur"),
					Params.resTranslate("Diastolic Murmur"),
					Params.resTranslate("Continuous Murmur"),
					Params.resTranslate("Gallop")
				} );
			}// else sim baby
			
			// Index 0 is the "no change" entry on every list.
			LLung.SelectedIndex = 0;
			RLung.SelectedIndex = 0;
			Heart.SelectedIndex = 0;
			
			// Bowel gets a selection only in the modes that filled it, since setting SelectedIndex
			// 0 on an empty ComboBox raises ArgumentOutOfRangeException.
			if( RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
                || RuntimeModeController.IsSimJuniorMode())
			{
				Bowel.SelectedIndex = 0;
			}
		} // fillComboBoxes
		
		/// <summary>
		/// SimNewB and any mode not named below fall into the last branch and share the SimBaby
		/// points. Example: the ValdaVo heart point (.5, .53) lies on the picture's vertical centre
		/// line, 53 percent of the way down.
		/// </summary>
		private void calculateArrowEndPoints()
		{
			//these values are used to decide where to end the line drawing between
			//the comboboxes and the picture of the manikin
			//the numbers represent a value of between 0, corresponding to the left
			//most part of the image and 1, corresponding to the right most part
			//of the image
			//rlung - right lung
			//llung - left lung
			//bowel - bowel
			//heart - heart
			
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode())
			{
				rlung_x2 = .300f;
				rlung_y2 = .500f;
				llung_x2 = .700f;
				llung_y2 = .500f;
				bowel_x2 = .640f;
				bowel_y2 = .730f;
				heart_x2 = .500f;
				heart_y2 = .530f;
			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				rlung_x2 = .220f;
				rlung_y2 = .420f;
				llung_x2 = .390f;
				llung_y2 = .400f;
				bowel_x2 = .500f;
				bowel_y2 = .600f;
				heart_x2 = .320f;
				heart_y2 = .400f;	
			}
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                rlung_x2 = (float).330;
                rlung_y2 = (float).400;
                llung_x2 = (float).690;
                llung_y2 = (float).400;
                bowel_x2 = (float).500;
                bowel_y2 = (float).800;
                heart_x2 = (float).500;
                heart_y2 = (float).500;
            }
            else
			{
				rlung_x2 = .450f;
				rlung_y2 = .450f;
				llung_x2 = .600f;
				llung_y2 = .450f;
				bowel_x2 = .700f;
				bowel_y2 = .730f;
				heart_x2 = .530f;
				heart_y2 = .500f;							
			}
		}

		/// <summary>
		/// Sets every control's properties from the form's resource file. The combo box items added
		/// here are replaced in the constructor, and the track bars start at 5 in a 0 to 9 range.
		/// Layout of contentPanel and of the form is suspended during the build and resumed at the
		/// end, so it runs once.
		/// </summary>
		private void InitializeComponent()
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
			this.RLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.FixedSingle;
			this.RLungTrackBar.CurrentValue = 5;
			this.RLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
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
			this.LLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.FixedSingle;
			this.LLungTrackBar.CurrentValue = 5;
			this.LLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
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
			this.HeartTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.FixedSingle;
			this.HeartTrackBar.CurrentValue = 5;
			this.HeartTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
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
			this.BowelTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.FixedSingle;
			this.BowelTrackBar.CurrentValue = 5;
			this.BowelTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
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
		
		/// <summary>
		/// The bowel track bar is wired only in the four modes that show a bowel, so in SimBaby and
		/// SimNewB its changes never reach OnTrackBarChange. Painting is hooked on contentPanel
		/// because the torso and lines are drawn on that panel, not on the form.
		/// </summary>
		private void InitializeEventHandlers()
		{
			this.TrackBarHandler = new OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate(this.OnTrackBarChange);
			this.RLungTrackBar.ValueChanged += TrackBarHandler;
			this.LLungTrackBar.ValueChanged += TrackBarHandler;
			this.HeartTrackBar.ValueChanged += TrackBarHandler;
			
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
			    || RuntimeModeController.IsSimJuniorMode())
			{
				this.BowelTrackBar.ValueChanged += TrackBarHandler;
			}
			
			this.contentPanel.Paint += new PaintEventHandler(OnContentPanelPaint);
		}
		
		private void InitializeToolTip()
		{
			// Gives each sound list and volume bar a translated hint that appears after half a
			// second, 500 milliseconds.
			System.Windows.Forms.ToolTip soundToolTip = new ToolTip();
			
			soundToolTip.InitialDelay = 500;

			soundToolTip.SetToolTip(this.RLung, Params.resTranslate("rightLungSoundText"));
			soundToolTip.SetToolTip(this.RLungTrackBar, Params.resTranslate("rightLungVolumeText"));
			soundToolTip.SetToolTip(this.LLung, Params.resTranslate("leftLungSoundText"));
			soundToolTip.SetToolTip(this.LLungTrackBar, Params.resTranslate("leftLungVolumeText"));
			soundToolTip.SetToolTip(this.Heart, Params.resTranslate("heartSoundText"));
			soundToolTip.SetToolTip(this.HeartTrackBar, Params.resTranslate("heartVolumeText"));
			soundToolTip.SetToolTip(this.Bowel, Params.resTranslate("bowelSoundText"));
			soundToolTip.SetToolTip(this.BowelTrackBar, Params.resTranslate("bowelVolumeText"));
		}
		
		
		/// <summary>
		/// Maps between a combo box position and the simulator's sound id for one channel: 21 right
		/// lung, 22 left lung, 23 heart, 24 bowel. Callers pass the position without the leading
		/// "no change" entry, so subtract 1 before calling and add 1 afterwards. Example, ValdaVo
		/// lung: GUI index 3 gives lungArray[3] = 6, stored as 7. Loading 7 gives 6, found at i =
		/// 3, and the combo box index becomes 4.
		/// </summary>
		public int sound_ID_Convert(int channelNum, int soundID, bool GuiToMankin)
		{
			//we need this because the gui orders the sounds differently than the
			//simulator does
			//GuiToMankin == true converts a gui index into the simulator's sound id
			//GuiToMankin == false converts a simulator sound id back into a gui index
			int lung_index_size;
			int heart_index_size;
			int bowel_index_size;

			//valdavo
			int[] lungArray = {0,1,2,6,3,7,4,5};
			int[] heartArray = {0,5,6,3,4,1,2,7};
			int[] bowelArray = {0,4,5,3,6,7,2,8,1,9,10,11,12,13};

			//als IA, sim mom and sim junior
			int[] lungArray_SimMom = {0,1,2,3,4,5,6,7};
			int[] heartArray_SimMom = {0,1,2,3,4,5,6,7};
			int[] heartArray_SimJunior = {0,1,2,3,4,5,6};
			int[] bowelArray_AlsIA = {0,1,2,3};

			//sim baby
			int[] lungArray_Baby = {0,7,4,5,1,8};
			int[] heartArray_Baby = {0,13,12,2,15,14};

			//sim newb
			int[] lungArray_SimNewB = {0,1,2,3,4,5,6};
			int[] heartArray_SimNewB = {0,1,2,3,4,5,6,7};

			//heart sounds that are not found are looked up again with the sound id
			//taken from this array
			int[] heartReplacementArray = {0,12,0,0,0,12,2,0,13,14,14,12};
			int[] bowelArray_SimMom = {0,1,2,3,4};
			
			// The size values bound the reverse searches below; SimBaby and SimNewB get a bowel
			// size of 0 because they have no bowel list, and SimJunior reuses the ALS IA bowel
			// table.
			if(RuntimeModeController.IsValdaVoMode())
			{
				heart_index_size = heartArray.Length;
				lung_index_size = lungArray.Length;
				bowel_index_size = bowelArray.Length;
			} // if valdaVo 
			else if(RuntimeModeController.IsAlsIAMode())
			{
				heart_index_size = heartArray_SimMom.Length;
				lung_index_size = lungArray_SimMom.Length;
				bowel_index_size = bowelArray_AlsIA.Length;
			} // if als IA
			else if(RuntimeModeController.IsSimMomMode())
			{
				heart_index_size = heartArray_SimMom.Length;
				lung_index_size = lungArray_SimMom.Length;
				bowel_index_size = bowelArray_SimMom.Length;
			} 
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                heart_index_size = heartArray_SimJunior.Length;
                lung_index_size = lungArray_SimMom.Length;
                bowel_index_size = bowelArray_AlsIA.Length;
            }
			else if(RuntimeModeController.IsSimNewBMode())
			{
				heart_index_size = heartArray_SimNewB.Length;
				lung_index_size = lungArray_SimNewB.Length;
				bowel_index_size = 0;
			}
			else
			{
				heart_index_size = heartArray_Baby.Length;
				lung_index_size = lungArray_Baby.Length;
				bowel_index_size = 0;
			} // if simba
			
			// A position or id outside a table raises IndexOutOfRangeException, which the catch
			// below absorbs, so the input then comes back unchanged.
			try
			{
				//lungs
                if (channelNum == 21 || channelNum == 22)
                {
                    // The forward direction is a direct table read; the position must already have
                    // the "no change" entry removed.
                    if (GuiToMankin)
                    {
                        if (RuntimeModeController.IsValdaVoMode())
                        {
                            return lungArray[soundID];
                        }
                        else if (RuntimeModeController.IsAlsIAMode())
                        {
                            return lungArray_SimMom[soundID];
                        }
                        else if (RuntimeModeController.IsSimMomMode())
                        {
                            return lungArray_SimMom[soundID];
                        }
                        else if (RuntimeModeController.IsSimJuniorMode())
                        {
                            return lungArray_SimMom[soundID];
                        }
                        else if (RuntimeModeController.IsSimNewBMode())
                        {
                            return lungArray_SimNewB[soundID];
                        }
                        else //sim baby
                        {
                            return lungArray_Baby[soundID];
                        }
                    }
                    else
                    {
                        // The reverse direction searches for the first position holding the id.
                        // Example ValdaVo: id 3 is found at i = 4 in lungArray. An id held by no
                        // position ends the loop and is returned as is at the end of the method.
                        for (int i = 0; i < lung_index_size; i++)
                        {
                            if (RuntimeModeController.IsValdaVoMode() && lungArray[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsAlsIAMode() && lungArray_SimMom[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsSimMomMode() && lungArray_SimMom[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsSimJuniorMode() && lungArray_SimMom[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsSimNewBMode() && lungArray_SimNewB[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsSimBabyMode() && lungArray_Baby[i] == soundID)
                            {
                                return i;
                            }
                        }
                    }// end if-else
                } // end of lungs
				else if (channelNum == 23)
                { //heart channel
					if (GuiToMankin)
					{
						if (RuntimeModeController.IsValdaVoMode())
						{
							return heartArray[soundID];
						}
                        else if (RuntimeModeController.IsAlsIAMode())
                        {
                            return heartArray_SimMom[soundID];
                        }
                        else if (RuntimeModeController.IsSimMomMode())
						{
							return heartArray_SimMom[soundID];
						}
                        else if (RuntimeModeController.IsSimJuniorMode()) //simjunior
                        {
                            return heartArray_SimJunior[soundID];
                        }
						else if (RuntimeModeController.IsSimNewBMode())
						{
							return heartArray_SimNewB[soundID];
						}
						else //sim baby
						{
							return heartArray_Baby[soundID];
						}
					}
					else
					{
						// This search works like the lung search, but a miss is retried with a
						// replacement id instead of falling through.
						for(int i =0; i < heart_index_size; i++)
						{
							if (RuntimeModeController.IsValdaVoMode() && heartArray[i] == soundID)
							{
								return i;
							}
							else if (RuntimeModeController.IsAlsIAMode() && heartArray_SimMom[i] == soundID)
							{
								return i;
							}
							else if (RuntimeModeController.IsSimMomMode() && heartArray_SimMom[i] == soundID)
							{
								return i;
							}
							else if (RuntimeModeController.IsSimNewBMode() && heartArray_SimNewB[i] == soundID)
							{
								return i;
							}
                            else if (RuntimeModeController.IsSimJuniorMode() && heartArray_SimJunior[i] == soundID)
                            {
                                return i;
                            }
                            else if (RuntimeModeController.IsSimBabyMode() && heartArray_Baby[i] == soundID)
							{
								return i;
							} // if

                            // After the last position fails, the id is swapped for
                            // heartReplacementArray[soundID] and searched again. Example SimBaby:
                            // a stored 2 becomes id 1, which heartArray_Baby lacks;
                            // heartReplacementArray[1] is 12, found at i = 2, so the heart list
                            // selects entry 3. Ids of 12 or more have no replacement entry, and
                            // the inner call returns them unchanged through its catch.
                            if (i == (heart_index_size - 1))
                            {
                                int index = -1;
                                index = sound_ID_Convert(23, heartReplacementArray[soundID], false);
                                return index;
                            }
                        } // for
                    } // else
                } // if heart
				else if (channelNum == 24 && ( RuntimeModeController.IsValdaVoMode() ))
				{
					//bowel
					if (GuiToMankin)
					{
						// Example ValdaVo: bowel list entry 5 gives position 4, and bowelArray[4]
						// = 6 is stored as 7.
						return bowelArray[soundID];
					}
					else
					{
						for(int i =0; i < bowel_index_size; i++)
						{
							if (bowelArray[i] == soundID)
							{
								return i;
							}
						} // for
					} // else
				} // if
				else if (channelNum == 24 && ( RuntimeModeController.IsAlsIAMode() ))
				{
					if (GuiToMankin)
					{
						return bowelArray_AlsIA[soundID];
					}
					else
					{
						for(int i =0; i < bowel_index_size; i++)
						{
							if (bowelArray_AlsIA[i] == soundID)
							{
								return i;
							}
						} // for
					} // else
				}
				else if (channelNum == 24 && ( RuntimeModeController.IsSimMomMode() ))
				{
					if (GuiToMankin)
					{
						return bowelArray_SimMom[soundID];
					}
					else
					{
						for(int i =0; i < bowel_index_size; i++)
						{
							if (bowelArray_SimMom[i] == soundID)
							{
								return i;
							}
						} // for
					} // else
				} // if
                else if(channelNum == 24 && ( RuntimeModeController.IsSimJuniorMode() ))
				{
                    if (GuiToMankin)
                    {
                        // SimJunior shares the ALS IA bowel table because both bowel lists hold
                        // the same four entries after "no change".
                        return bowelArray_AlsIA[soundID];
                    }
                    else
                    {
                        for (int i = 0; i < bowel_index_size; i++)
                        {
                            if (bowelArray_AlsIA[i] == soundID)
                            {
                                return i;
                            }
                        } // for
                    } // else
                }
            
            } // try
			catch (System.Exception e)
			{
				// The exception is discarded, and execution continues to the final return.
				e.ToString();
			} // catch	

			// Reached when a reverse search finds nothing, when channel 24 is used in SimBaby or
			// SimNewB, for a channel outside 21 to 24, or after a caught exception; the input is
			// then returned as is.
			return soundID; //shouldn't get here but need a return even so...
		} // sound_ID_Convert
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		
		/// <summary>
		/// Draws one blue, two-pixel, round-capped line per organ. Each starts at the vertical
		/// middle of a list's right edge (right lung, heart) or left edge (left lung, bowel). It
		/// ends at the picture's left and top plus the fraction times its width and height.
		/// Example: a picture at Left 100 with Width 200 and rlung_x2 = .3 puts the right-lung end
		/// at x = 160; the int cast truncates any remainder.
		/// </summary>
		protected void OnContentPanelPaint(object sender, PaintEventArgs e)
		{
			Graphics g;
			Pen blue_pen;
			
			if(TorsoImage != null)
			{
				g = e.Graphics;
				blue_pen = new Pen(Color.Blue, 2);
				blue_pen.EndCap = LineCap.Round;

				// The torso is drawn first so the lines appear on top of it.
				g.DrawImage(this.TorsoImage, this.currentPictureBox.Bounds);

                g.DrawLine (blue_pen,
					RLung.Right, RLung.Top+(RLung.Height/2),
					this.currentPictureBox.Left + (int)(this.currentPictureBox.Width * this.rlung_x2) ,
					this.currentPictureBox.Top + (int)(this.currentPictureBox.Height * this.rlung_y2));
				
				g.DrawLine (blue_pen,
					LLung.Left, LLung.Top+(LLung.Height/2), 
					this.currentPictureBox.Left + (int)(this.currentPictureBox.Width * this.llung_x2) ,
					this.currentPictureBox.Top + (int)(this.currentPictureBox.Height * this.llung_y2));

				// The bowel line appears only in the modes whose constructor kept the bowel list
				// visible.
				if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
					|| RuntimeModeController.IsSimJuniorMode())
				{
					g.DrawLine (blue_pen, 
						Bowel.Left, Bowel.Top+(Bowel.Height/2), 
						this.currentPictureBox.Left + (int)(this.currentPictureBox.Width * this.bowel_x2),
						this.currentPictureBox.Top + (int)(this.currentPictureBox.Height * this.bowel_y2));
				}
				
				g.DrawLine (blue_pen, 
					Heart.Right, Heart.Top+(Heart.Height/2), 
					currentPictureBox.Left+(int)(currentPictureBox.Width*heart_x2),
					currentPictureBox.Top+(int)(currentPictureBox.Height*heart_y2));
				// The pen is created on every paint and released here; the Graphics object belongs
				// to the event and is not disposed.
				blue_pen.Dispose();
			} // if		
		} // OnContentPaint

		/// <summary>
		/// Shows the bar's value in the organ's label and ticks its change box, so moving a slider
		/// alone makes that volume part of the action. The value comes from the bar's CurrentValue
		/// rather than from newValue. The bowel is handled only in the four modes that have one;
		/// their four blocks do the same thing.
		/// </summary>
		protected void OnTrackBarChange(OpenSaveLibrary.VolumeTrackBar sender, int newValue)
		{
			if (sender == RLungTrackBar)
			{
				RLungLabel.Text = RLungTrackBar.CurrentValue.ToString();
				changeRLVol.Checked = true;
			}
			if (sender == LLungTrackBar)
			{
				LLungLabel.Text = LLungTrackBar.CurrentValue.ToString();
				changeLLVol.Checked = true;
			}
			if (sender == HeartTrackBar)
			{
				HeartLabel.Text = HeartTrackBar.CurrentValue.ToString();
				changeHVol.Checked = true;
			}
			if (RuntimeModeController.IsValdaVoMode() && sender == BowelTrackBar)
			{
				Console.WriteLine("change from BowelTrackBar");
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}
			if(RuntimeModeController.IsAlsIAMode() && sender == BowelTrackBar)
			{
				Console.WriteLine("change from BowelTrackBar");
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}		
			if(RuntimeModeController.IsSimMomMode() && sender == BowelTrackBar)
			{
				Console.WriteLine("change from BowelTrackBar");
				BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
				changeBVol.Checked = true;
			}
            if (RuntimeModeController.IsSimJuniorMode() && sender == BowelTrackBar)
            {
                Console.WriteLine("change from BowelTrackBar");
                BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
                changeBVol.Checked = true;
            }		
		}

		public override bool isEventType()
		{
			return false;
		}
		
		protected override void Dispose( bool disposing )
		{
			//use default object components method
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Reads the string written by getAttributes. It holds four sound ids (left lung, right
		/// lung, heart, bowel), then four volumes in the same order, with "-" for no volume change.
		/// A stored 0 is used directly as the "no change" index; other ids are shifted down by 1,
		/// converted back to a position and shifted up again. When tokens run out, the remaining
		/// controls keep their current state.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
			string aToken="";
			try
			{
				int soundID;
				
				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					soundID = System.Int32.Parse(aToken);

					// In SimBaby a stored 4 selects list entry 2, rhonchi, without conversion.
					if(RuntimeModeController.IsSimBabyMode() && soundID == 4)
					{
						//rhonchi is the default in this case
						soundID = 2;
					}

					else if (soundID > 0)
					{
						soundID = sound_ID_Convert(22, soundID - 1, false) + 1;
					}

					try
					{
						// An id outside the list makes SelectedIndex throw; the failure is logged
						// and "no change" is selected instead.
						LLung.SelectedIndex = soundID;
					}
					catch(ArgumentOutOfRangeException e)
					{
                        Params.log(System.DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + e.Message);
						LLung.SelectedIndex = 0;
					}
				}

				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					soundID = System.Int32.Parse(aToken);

					// Same SimBaby special case as the left lung, applied to the right lung.
					if(RuntimeModeController.IsSimBabyMode() && soundID == 4)
					{
						//rhonchi is the default in this case
						soundID = 2;
					}

					else if (soundID > 0)
					{
						soundID = sound_ID_Convert(21, soundID - 1, false) + 1;
					}

					try
					{
						RLung.SelectedIndex = soundID;
					}
					catch(ArgumentOutOfRangeException e)
					{
                        Params.log(System.DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + e.Message);      
						RLung.SelectedIndex = 0;
					}
				}

				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					soundID = System.Int32.Parse(aToken);
					// The heart has no SimBaby special case; ids without a position go through
					// heartReplacementArray inside sound_ID_Convert.
					if (soundID > 0)
					{
						soundID = sound_ID_Convert(23, soundID - 1, false) + 1;
					}
					try
					{
						Heart.SelectedIndex = soundID;
					}
					catch(ArgumentOutOfRangeException e)
					{
                        Params.log(System.DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + e.Message);     
						Heart.SelectedIndex = 0;
					}											
				}
				if(tok.HasMoreTokens())
				{
					// The bowel token is always consumed, even in SimBaby and SimNewB where it is
					// ignored, so the volume tokens that follow keep their places.
					aToken = tok.NextToken();

					if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() 
                        || RuntimeModeController.IsSimJuniorMode())
					{
						soundID = System.Int32.Parse(aToken);
						if( soundID > 0 )
						{
							soundID = sound_ID_Convert(24, soundID - 1, false) + 1;
						}

						try
						{
							Bowel.SelectedIndex = soundID;
						}
						catch (ArgumentOutOfRangeException e)
						{
                            Params.log(System.DateTime.Now.ToString() + " (SoundAction.cs) UnpackAttributes(string): Attribute Format Failure loading SoundAction. Message Received is: " + e.Message);   
							Bowel.SelectedIndex = 0;
						}
					} // if
				}//if
				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					// "-" clears the change box; a number ticks it and sets both the bar and the
					// label.
					if(aToken.Equals("-"))
					{
						changeLLVol.Checked = false;
					}
					else
					{
						changeLLVol.Checked = true;
						LLungTrackBar.CurrentValue=(System.Int32.Parse(aToken));
						LLungLabel.Text = LLungTrackBar.CurrentValue.ToString();
					}
				}	
				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					if(aToken.Equals("-"))
					{
						changeRLVol.Checked = false;
					}
					else
					{
						changeRLVol.Checked = true;
						RLungTrackBar.CurrentValue=(System.Int32.Parse(aToken));
						RLungLabel.Text = RLungTrackBar.CurrentValue.ToString();
					}
				}	
				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					if(aToken.Equals("-"))
					{
						changeHVol.Checked = false;
					}
					else
					{
						changeHVol.Checked = true;
						HeartTrackBar.CurrentValue=(System.Int32.Parse(aToken));
						HeartLabel.Text = HeartTrackBar.CurrentValue.ToString();
					}
				}

				if(tok.HasMoreTokens())
				{
					aToken = tok.NextToken();
					// The bowel volume token is read in every mode but applied only where a bowel
					// exists.
					if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
						|| RuntimeModeController.IsSimJuniorMode())
					{
						if(aToken.Equals("-"))
						{
							changeBVol.Checked = false;
						}
						else
						{
							changeBVol.Checked = true;
							BowelTrackBar.CurrentValue=(System.Int32.Parse(aToken));
							BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
						}
					} // if
				} // if
			} // try
			catch (System.FormatException e)
			{
				// A token that is not a number ends parsing here, and controls set from earlier
				// tokens keep their new values.
				e.ToString();
			}		
		} // UnPackArributes

		/// <summary>
		/// Snapshots the current settings in serialized form; onCancel reloads this string, so the
		/// dialog returns to the state it had when this was called.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}
		
		/// <summary>
		/// Builds eight ";"-terminated fields: left lung, right lung, heart and bowel ids, then
		/// their volumes or "-". Each chosen position loses the "no change" entry, is converted to
		/// a simulator id and gets 1 added, which keeps 0 free for "no change". Example ValdaVo:
		/// left lung entry 4 with only the heart volume ticked at 7 gives "7;0;0;0;-;-;7;-;".
		/// </summary>
		public override string getAttributes()
		{
			string result="";
			int soundID;

			soundID = LLung.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(22, soundID - 1, true) + 1;
			}
			result += soundID + ";";
			
			soundID = RLung.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(21, soundID - 1, true) + 1;
			}
			result += soundID + ";";
			
			soundID = Heart.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(23, soundID - 1, true) + 1;
			}
			result += soundID + ";";
			
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() 
                || RuntimeModeController.IsSimJuniorMode())
			{
				soundID = Bowel.SelectedIndex;
				if( soundID > 0 )
				{
					soundID = sound_ID_Convert(24, soundID - 1, true) + 1;
				}
				result += soundID + ";";
			}
			else
			{
				// Without a bowel, the id field is still written as 0, and its volume as "-"
				// below, so every string has the same eight fields.
				result += "0" + ";";
			}
	  
			if(changeLLVol.Checked)
			{
				result += this.LLungTrackBar.CurrentValue + ";";
			}
			else
			{
				result += "-;";
			}
			if(changeRLVol.Checked)
			{
				result += this.RLungTrackBar.CurrentValue + ";";
			}
			else
			{
				result += "-;";
			}
			if(changeHVol.Checked)
			{
				result += this.HeartTrackBar.CurrentValue + ";";
			}
			else
			{
				result += "-;";
			}
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
                || RuntimeModeController.IsSimJuniorMode())
			{
				if(changeBVol.Checked)
				{
					result += this.BowelTrackBar.CurrentValue + ";";
				}
				else
				{
					result += "-;";
				}			
			}
			else
			{
				result += "-;";
			}
			
			return result;

		} // getAttributes


		/// <summary>
		/// Emits simulator commands joined by ";", using channel numbers 21 to 24 and the converted
		/// id without the +1 used in the stored string. Sounds left at "no change" and unticked
		/// volumes produce no command. Example ValdaVo: left lung entry 4 with the heart volume
		/// ticked at 7 gives "SendSoundSelect 22 6;SendSetSoundVolume 23 7".
		/// </summary>
		public override string getAssociatedCode()
		{
			string result = "";
			int soundID;
			bool makeChange;
			
			soundID = LLung.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(22, soundID - 1, true);
				result = "SendSoundSelect " + 22 + " " + soundID;
			}
			
			soundID = RLung.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(21, soundID - 1, true);
				// Every command after the left-lung one is prefixed with ";", so when the left
				// lung is unchanged the text begins with ";".
				result += ";SendSoundSelect " + 21 + " " + soundID;
			}
			
			soundID = Heart.SelectedIndex;
			if( soundID > 0 )
			{
				soundID = sound_ID_Convert(23, soundID - 1, true);
				result += ";SendSoundSelect " + 23 + " " + soundID;
			}

			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
                || RuntimeModeController.IsSimJuniorMode())
			{
				soundID = Bowel.SelectedIndex;
				if( soundID > 0 )
				{
					soundID = sound_ID_Convert(24, soundID - 1, true);
					result += ";SendSoundSelect " + 24 + " " + soundID;
				}
			}

			makeChange = this.changeLLVol.Checked;
			if( makeChange )
			{
				result += ";SendSetSoundVolume " + 22 + " " + LLungTrackBar.CurrentValue;
			}

			makeChange = this.changeRLVol.Checked;
			if( makeChange )
			{
				result += ";SendSetSoundVolume " + 21 + " " + RLungTrackBar.CurrentValue;
			}
			
			makeChange = this.changeHVol.Checked;
			if( makeChange )
			{
				result += ";SendSetSoundVolume " + 23 + " " + HeartTrackBar.CurrentValue;
			}
			
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
                || RuntimeModeController.IsSimJuniorMode())
			{
				makeChange = this.changeBVol.Checked;
				if( makeChange )
				{
					result += ";SendSetSoundVolume " + 24 + " " + BowelTrackBar.CurrentValue;
				}
			}

			return result;
		} 
		
		/// <summary>
		/// Builds a translated summary with one "§"-terminated line per organ whose sound or volume
		/// changes. Each line starts with two spaces and shows the chosen list entry, the volume,
		/// or both.
		/// </summary>
		public override string getIdentification()
		{

			string result = Params.resTranslate("auscultationSoundsActionText") + "§";
			
			// Kept so the end of the method can tell whether any organ line was added.
			string startMessage = result;
			int currentSelectedIndex;
			bool currentChangeBool;
			
			currentSelectedIndex = LLung.SelectedIndex;
			currentChangeBool = changeLLVol.Checked;
			
			if(currentSelectedIndex != 0 || currentChangeBool == true)
			{
				result = result + "  " + Params.resTranslate("leftLungActionText") + ": ";
				if(currentSelectedIndex != 0)
	   			{
					result += LLung.SelectedItem;
				}
				if(currentChangeBool == true)
				{
					result += "   " + Params.resTranslate("VolumeActionText") + ": " + LLungTrackBar.CurrentValue;
				}
				result = result + "§";
			}
			
			currentSelectedIndex = RLung.SelectedIndex;
			currentChangeBool = changeRLVol.Checked;
			
			if(currentSelectedIndex != 0 || currentChangeBool == true)
			{
				result = result + "  " + Params.resTranslate("rightLungActionText") + ": ";
				if(currentSelectedIndex != 0)
				{					
					result += RLung.SelectedItem;
				}
				if(currentChangeBool == true)
				{
					result += "   " + Params.resTranslate("VolumeActionText") + ": " + RLungTrackBar.CurrentValue;
				}
				result = result + "§";
			}
			
			currentSelectedIndex = Heart.SelectedIndex;
			currentChangeBool = changeHVol.Checked;
			
			if(currentSelectedIndex != 0 || currentChangeBool == true)
			{
				result = result + "  " + Params.resTranslate("heartActionText") + ": ";
				if(currentSelectedIndex != 0)
				{
					result += Heart.SelectedItem;
				}
				if(currentChangeBool == true)
				{
					result += "   " + Params.resTranslate("VolumeActionText") + ": " + HeartTrackBar.CurrentValue;
				}
				result = result + "§";
			}
			if(RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode()
                || RuntimeModeController.IsSimJuniorMode())
			{
				currentSelectedIndex = Bowel.SelectedIndex;
				currentChangeBool = changeBVol.Checked;
			
				if(currentSelectedIndex != 0 || currentChangeBool == true)
				{
					result = result + "  " + Params.resTranslate("bowelActionText") + ": ";
					if(currentSelectedIndex != 0)
					{
						result += Bowel.SelectedItem;
					}
					if(currentChangeBool == true)
					{
						result += "   " + Params.resTranslate("VolumeActionText") + ": " + BowelTrackBar.CurrentValue;
					}
					result = result + "§";
				}
			}
            
			// When no organ added a line, the heading alone becomes an empty string, so an action
			// that changes nothing has no description.
			if(result.Equals(startMessage))
			{
				result = "";
			}
			
			return result;
		} // getIdentification

		protected override void onCancel()
		{
			// The snapshot from setAttributes goes through the same parser used for loading, so
			// list entries, change boxes, bars and labels are all restored together.
			UnPackAttributes(this.theCancelAttributes);
		}

		public override void onExit()
		{
			base.onExit ();
		}
	}
}
