/*
 * Edits a scenario breathing action: respiration rate, CO2 exhalation, chest rise and breathing
 * pattern. The constructor builds the designer controls, then calls AdjustLayout, then
 * InitializeCustomComponents, which localizes texts and shows, hides, moves and presets controls
 * for the current RuntimeModeController mode. getAttributes writes the control state as a
 * semicolon-separated token string, and UnPackAttributes reads the same tokens back in the same
 * order. Both pick their trailing tokens by the same mode checks, so they must change together.
 * setAttributes keeps a snapshot that onCancel re-parses, while getAssociatedCode and
 * getIdentification turn the same control state into command text and a readable summary.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaVo;
using System.Text;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for BreathingAction.
	/// </summary>
	public class BreathingAction : ScenarioElement
	{
		/// <summary>
		/// Holds the respiration rate. Its Value becomes the first attribute token and the
		/// SendSetBreathRate argument; the designer gives it an increment of 2 and a start value of
		/// 30.
		/// </summary>
		private System.Windows.Forms.NumericUpDown rateUpDown;
		private System.Windows.Forms.GroupBox CO2GroupBox;
		private System.Windows.Forms.RadioButton disableButton;
		private System.Windows.Forms.RadioButton enableButton;
		private System.Windows.Forms.RadioButton noChangeButton;
		private System.Windows.Forms.ComboBox chestRiseComboBox;
		private System.Windows.Forms.ComboBox breathingPatternComboBox;
		private System.Windows.Forms.Label breathingPatternLabel;
		private System.Windows.Forms.Label chestRiseLabel;
		/// <summary>
		/// When checked, the rate token is written as "-" and no rate command is produced.
		/// </summary>
		private System.Windows.Forms.CheckBox respRateNoChangeCheckBox;
		private System.Windows.Forms.GroupBox respirationRateGroupBox;
		private System.Windows.Forms.RadioButton chestRiseOnButton;
		private System.Windows.Forms.RadioButton chestRiseOffButton;
		private System.Windows.Forms.RadioButton chestRiseNoChangeButton;
		private System.Windows.Forms.GroupBox chestRiseGroupBox;
		private System.ComponentModel.IContainer components;

		//---------------------------------------------------------
		public BreathingAction()
		{
			// Must run first because every later call reads or changes the controls it creates.
			InitializeComponent();

			AdjustLayout();
			// Runs last, so its localized texts and mode-specific sizes and values override the
			// designer's values.
			InitializeCustomComponents();
		}

		//---------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//---------------------------------------------------------
		private void InitializeCustomComponents()
		{
			// All visible texts come from Params.resTranslate keys and replace the designer
			// resource strings.
			enableButton.Text = Params.resTranslate( "On" );
			disableButton.Text = Params.resTranslate( "Off" );
			noChangeButton.Text = Params.resTranslate( "noChange" );
		
			CO2GroupBox.Text = Params.resTranslate( "CO2ExhalationActionText" );
			respirationRateGroupBox.Text = Params.resTranslate( "breathsPerMinuteTextLong" );
			respRateNoChangeCheckBox.Text = Params.resTranslate( "noChange" );
			breathingPatternLabel.Text = Params.resTranslate( "breathingPatternLabelText" );
			chestRiseLabel.Text = Params.resTranslate( "chestRiseLabelText" );
			
			chestRiseOffButton.Text = Params.resTranslate( "Off" );
			chestRiseOnButton.Text = Params.resTranslate( "On" );
			chestRiseNoChangeButton.Text = Params.resTranslate( "noChange" );
			chestRiseGroupBox.Text = Params.resTranslate( "chestRiseLabelText" );

			// Clears the plain strings loaded by the designer. AddSimBabySpecificAttributes casts
			// SelectedItem to StringPair, and a plain string item would fail that cast.
			breathingPatternComboBox.Items.Clear();
			chestRiseComboBox.Items.Clear();

			// Each StringPair holds the translated display text first and a fixed key second.
			// Second is saved, while loading matches the translated text with FindStringExact.
			// Index 0 is "noChange" in both lists, and getSimBabySpecificIdentification relies on
			// that.
			breathingPatternComboBox.Items.Add( new StringPair( Params.resTranslate("noChange"), "noChange" ) );
			breathingPatternComboBox.Items.Add( new StringPair( Params.resTranslate("normal"), "normal" ) );
			breathingPatternComboBox.Items.Add( new StringPair( Params.resTranslate("retraction"), "retraction" ) );
			breathingPatternComboBox.Items.Add( new StringPair( Params.resTranslate("seeSaw"), "seeSaw" ) );

			chestRiseComboBox.Items.Add( new StringPair( Params.resTranslate("noChange"), "noChange" ) );
			chestRiseComboBox.Items.Add( new StringPair( Params.resTranslate("shallow"), "shallow" ) );
			chestRiseComboBox.Items.Add( new StringPair( Params.resTranslate("normal"), "normal" ) );
			chestRiseComboBox.Items.Add( new StringPair( Params.resTranslate("deep"), "deep" ) );
			chestRiseComboBox.Items.Add( new StringPair( Params.resTranslate("irregular"), "irregular" ) );

            // ValdaVo hides the pattern, chest rise and rate no-change controls, caps the rate at
            // 60 with default 12, and reclaims 30 pixels of height.
            if (RuntimeModeController.IsValdaVoMode()) {
                chestRiseLabel.Visible = false;
				chestRiseComboBox.Visible = false;
				breathingPatternLabel.Visible = false;
				breathingPatternComboBox.Visible = false;
				respRateNoChangeCheckBox.Visible = false;
					// Repaints the form and its children after the visibility changes.
					this.Invalidate( true );
				rateUpDown.Maximum = 60;
				rateUpDown.Value = 12;
					this.Width = 164;
					// The rate group shrinks by 30, so the CO2 group and the form move up and
					// shrink by the same 30 to keep the gap.
					this.respirationRateGroupBox.Height -= 30;
					this.CO2GroupBox.Top -= 30;
					this.Height -= 30;

				chestRiseOffButton.Visible = false;
				chestRiseOnButton.Visible = false;
				chestRiseNoChangeButton.Visible = false;
				chestRiseGroupBox.Visible = false;
            }
            else if (RuntimeModeController.IsSimNewBMode()) {
                    // SimNewB shows chest rise as the On/Off/No change radio group instead of the
                    // combo box, with default rate 28 and "No change" preselected.
                    breathingPatternLabel.Visible = false;
					breathingPatternComboBox.Visible = false;
				chestRiseLabel.Visible = false;
				chestRiseComboBox.Visible = false;
					chestRiseOffButton.Visible = true;
					chestRiseOnButton.Visible = true;
					chestRiseNoChangeButton.Visible = true;
					chestRiseGroupBox.Visible = true;
				rateUpDown.Value = 28;
					chestRiseOffButton.Checked = false;
					chestRiseOnButton.Checked = false;
					chestRiseNoChangeButton.Checked = true;
			}
            else if (RuntimeModeController.IsAlsIAMode()) {
                    // AlsIA uses the chest rise radio group, caps the rate at 60 with default 14,
                    // and hides CO2.
                    breathingPatternLabel.Visible = false;
					breathingPatternComboBox.Visible = false;
				chestRiseLabel.Visible = false;
				chestRiseComboBox.Visible = false;
					chestRiseOffButton.Visible = true;
					chestRiseOnButton.Visible = true;
					chestRiseNoChangeButton.Visible = true;
					chestRiseGroupBox.Visible = true;
				rateUpDown.Maximum = 60;
				rateUpDown.Value = 14;
					this.CO2GroupBox.Visible = false;
					// diff is the vertical distance from the rate group to the chest rise group;
					// tops of 16 and 136 give 120. The radio buttons sit on contentPanel rather
					// than inside the group box, so each one, the OK and cancel buttons and the
					// form height move by that amount separately.
					int diff = chestRiseGroupBox.Top-respirationRateGroupBox.Top;
					this.chestRiseGroupBox.Top -= diff;
					this.chestRiseOnButton.Top -= diff;
					this.chestRiseOffButton.Top -= diff;
					this.chestRiseNoChangeButton.Top -= diff;
					this.OKButton.Top -= diff;
					this.theCancelButton.Top -= diff;
					this.Height -= diff;
					chestRiseOffButton.Checked = false;
					chestRiseOnButton.Checked = false;
					chestRiseNoChangeButton.Checked = true;
			}
            else if (RuntimeModeController.IsSimMomMode()) {
                    // SimMom matches ValdaVo except that the CO2 group is hidden rather than moved
                    // up.
                    chestRiseLabel.Visible = false;
					chestRiseComboBox.Visible = false;
					breathingPatternLabel.Visible = false;
					breathingPatternComboBox.Visible = false;
					respRateNoChangeCheckBox.Visible = false;
					this.Invalidate( true );
				rateUpDown.Maximum = 60;
				rateUpDown.Value = 12;
					this.Width = 164;
					this.respirationRateGroupBox.Height -= 30;
					this.CO2GroupBox.Visible = false;
					this.Height -= 30;

				chestRiseOffButton.Visible = false;
				chestRiseOnButton.Visible = false;
				chestRiseNoChangeButton.Visible = false;
				chestRiseGroupBox.Visible = false;
			}
            else if (RuntimeModeController.IsSimJuniorMode()) {
                    // SimJunior matches SimMom except for a default rate of 20.
                    chestRiseLabel.Visible = false;
					chestRiseComboBox.Visible = false;
					breathingPatternLabel.Visible = false;
					breathingPatternComboBox.Visible = false;
					respRateNoChangeCheckBox.Visible = false;
					this.Invalidate( true );
				rateUpDown.Maximum = 60;
				rateUpDown.Value = 20;
					this.Width = 164;
					this.respirationRateGroupBox.Height -= 30;
					this.CO2GroupBox.Visible = false;
					this.Height -= 30;

				chestRiseOffButton.Visible = false;
				chestRiseOnButton.Visible = false;
				chestRiseNoChangeButton.Visible = false;
				chestRiseGroupBox.Visible = false;
			}
            else {
					// Every other mode selects index 0, the "noChange" entry, in both combo boxes.
					// A combo box is disabled only if its list is empty.
					if (breathingPatternComboBox != null && breathingPatternComboBox.Items.Count > 0)
					{
						breathingPatternComboBox.SelectedIndex = 0;
					} else {
						breathingPatternComboBox.Enabled = false;
					}
					if (chestRiseComboBox != null && chestRiseComboBox.Items.Count > 0)
					{
						this.chestRiseComboBox.SelectedIndex = 0;
					} else {
						this.chestRiseComboBox.Enabled = false;
					}
				// These modes start at rate 28 and hide the chest rise radio group.
				rateUpDown.Value = 28;
					this.chestRiseOffButton.Visible = false;
					this.chestRiseOnButton.Visible = false;
					this.chestRiseNoChangeButton.Visible = false;
					this.chestRiseGroupBox.Visible = false;
			}

			this.Text = Params.resTranslate("titleBreathingText");
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreathingAction));
			this.rateUpDown = new System.Windows.Forms.NumericUpDown();
			this.CO2GroupBox = new System.Windows.Forms.GroupBox();
			this.disableButton = new System.Windows.Forms.RadioButton();
			this.enableButton = new System.Windows.Forms.RadioButton();
			this.noChangeButton = new System.Windows.Forms.RadioButton();
			this.chestRiseComboBox = new System.Windows.Forms.ComboBox();
			this.breathingPatternComboBox = new System.Windows.Forms.ComboBox();
			this.breathingPatternLabel = new System.Windows.Forms.Label();
			this.chestRiseLabel = new System.Windows.Forms.Label();
			this.respirationRateGroupBox = new System.Windows.Forms.GroupBox();
			this.respRateNoChangeCheckBox = new System.Windows.Forms.CheckBox();
			this.chestRiseOnButton = new System.Windows.Forms.RadioButton();
			this.chestRiseOffButton = new System.Windows.Forms.RadioButton();
			this.chestRiseNoChangeButton = new System.Windows.Forms.RadioButton();
			this.chestRiseGroupBox = new System.Windows.Forms.GroupBox();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).BeginInit();
			this.CO2GroupBox.SuspendLayout();
			this.respirationRateGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.chestRiseNoChangeButton);
			this.contentPanel.Controls.Add(this.chestRiseOffButton);
			this.contentPanel.Controls.Add(this.chestRiseOnButton);
			this.contentPanel.Controls.Add(this.respirationRateGroupBox);
			this.contentPanel.Controls.Add(this.chestRiseLabel);
			this.contentPanel.Controls.Add(this.breathingPatternLabel);
			this.contentPanel.Controls.Add(this.breathingPatternComboBox);
			this.contentPanel.Controls.Add(this.chestRiseComboBox);
			this.contentPanel.Controls.Add(this.CO2GroupBox);
			this.contentPanel.Controls.Add(this.chestRiseGroupBox);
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
			// rateUpDown
			// 
			this.rateUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			resources.ApplyResources(this.rateUpDown, "rateUpDown");
			this.rateUpDown.Name = "rateUpDown";
			this.rateUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// CO2GroupBox
			// 
			this.CO2GroupBox.Controls.Add(this.disableButton);
			this.CO2GroupBox.Controls.Add(this.enableButton);
			this.CO2GroupBox.Controls.Add(this.noChangeButton);
			resources.ApplyResources(this.CO2GroupBox, "CO2GroupBox");
			this.CO2GroupBox.Name = "CO2GroupBox";
			this.CO2GroupBox.TabStop = false;
			// 
			// disableButton
			// 
			resources.ApplyResources(this.disableButton, "disableButton");
			this.disableButton.Name = "disableButton";
			// 
			// enableButton
			// 
			resources.ApplyResources(this.enableButton, "enableButton");
			this.enableButton.Name = "enableButton";
			// 
			// noChangeButton
			// 
			this.noChangeButton.Checked = true;
			resources.ApplyResources(this.noChangeButton, "noChangeButton");
			this.noChangeButton.Name = "noChangeButton";
			this.noChangeButton.TabStop = true;
			// 
			// chestRiseComboBox
			// 
			this.chestRiseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.chestRiseComboBox, "chestRiseComboBox");
			this.chestRiseComboBox.Items.AddRange(new object[] {
            resources.GetString("chestRiseComboBox.Items"),
            resources.GetString("chestRiseComboBox.Items1"),
            resources.GetString("chestRiseComboBox.Items2"),
            resources.GetString("chestRiseComboBox.Items3")});
			this.chestRiseComboBox.Name = "chestRiseComboBox";
			// 
			// breathingPatternComboBox
			// 
			this.breathingPatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.breathingPatternComboBox, "breathingPatternComboBox");
			this.breathingPatternComboBox.Items.AddRange(new object[] {
            resources.GetString("breathingPatternComboBox.Items"),
            resources.GetString("breathingPatternComboBox.Items1"),
            resources.GetString("breathingPatternComboBox.Items2")});
			this.breathingPatternComboBox.Name = "breathingPatternComboBox";
			// 
			// breathingPatternLabel
			// 
			resources.ApplyResources(this.breathingPatternLabel, "breathingPatternLabel");
			this.breathingPatternLabel.Name = "breathingPatternLabel";
			// 
			// chestRiseLabel
			// 
			resources.ApplyResources(this.chestRiseLabel, "chestRiseLabel");
			this.chestRiseLabel.Name = "chestRiseLabel";
			// 
			// respirationRateGroupBox
			// 
			this.respirationRateGroupBox.Controls.Add(this.respRateNoChangeCheckBox);
			this.respirationRateGroupBox.Controls.Add(this.rateUpDown);
			resources.ApplyResources(this.respirationRateGroupBox, "respirationRateGroupBox");
			this.respirationRateGroupBox.Name = "respirationRateGroupBox";
			this.respirationRateGroupBox.TabStop = false;
			// 
			// respRateNoChangeCheckBox
			// 
			resources.ApplyResources(this.respRateNoChangeCheckBox, "respRateNoChangeCheckBox");
			this.respRateNoChangeCheckBox.Name = "respRateNoChangeCheckBox";
			// 
			// chestRiseOnButton
			// 
			resources.ApplyResources(this.chestRiseOnButton, "chestRiseOnButton");
			this.chestRiseOnButton.Name = "chestRiseOnButton";
			// 
			// chestRiseOffButton
			// 
			resources.ApplyResources(this.chestRiseOffButton, "chestRiseOffButton");
			this.chestRiseOffButton.Name = "chestRiseOffButton";
			// 
			// chestRiseNoChangeButton
			// 
			this.chestRiseNoChangeButton.Checked = true;
			resources.ApplyResources(this.chestRiseNoChangeButton, "chestRiseNoChangeButton");
			this.chestRiseNoChangeButton.Name = "chestRiseNoChangeButton";
			this.chestRiseNoChangeButton.TabStop = true;
			// 
			// chestRiseGroupBox
			// 
			resources.ApplyResources(this.chestRiseGroupBox, "chestRiseGroupBox");
			this.chestRiseGroupBox.Name = "chestRiseGroupBox";
			this.chestRiseGroupBox.TabStop = false;
			// 
			// BreathingAction
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "BreathingAction";
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).EndInit();
			this.CO2GroupBox.ResumeLayout(false);
			this.respirationRateGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public override bool isEventType()
		{
			return false;
		}

		/// <summary>
		/// Reads tokens in a fixed order: rate, CO2, then the mode-specific tail. A null string is
		/// treated as empty, and zero tokens return without touching any control.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null)
			{
				attributes = "";
			}
			SupportClass.Tokenizer _st = new SupportClass.Tokenizer( attributes, ";" );

			if (_st.Count == 0)
			{
				return;
			}
			string _currentToken = "";

			if (_st.HasMoreTokens())
			{
				_currentToken = _st.NextToken();
				// Fallback rate. "-" checks no-change and keeps 28, and a non-numeric token makes
				// int.Parse throw into the empty catch. For example, "abc;X;" gives rate 28 with
				// the checkbox unchecked and CO2 on.
				int theInt = 28;
				
				try
				{
					if( _currentToken.Equals( "-" ) )
					{
						respRateNoChangeCheckBox.Checked = true;
					} else {
						respRateNoChangeCheckBox.Checked = false;
						theInt = int.Parse(_currentToken);
					}

				}
				catch (Exception e)
				{
					e.ToString();
				}

				// This assignment sits outside the try, so a value beyond the control's Minimum or
				// Maximum throws to the caller.
				this.rateUpDown.Value = theInt;
			}
			if (_st.HasMoreTokens())
			{
				_currentToken = _st.NextToken();
				// Case-sensitive: "X" means on, "x" means off, and anything else, such as "-",
				// means no change.
				if (_currentToken.Equals("X"))
				{
					this.enableButton.Checked = true;
				}
				else if (_currentToken.Equals("x"))
				{
					this.disableButton.Checked = true;
				}
				else 
				{
					this.noChangeButton.Checked = true;
				}
			}

			// A failure in the mode-specific tail is only logged to the console, so the rate and
			// CO2 values already applied stay in place.
			if (RuntimeModeController.IsSimBabyMode())
			{
				try
				{
					UnPackSimBabySpecificAttributes( ref _st );
				}
				catch (Exception ex)
				{
					System.Console.WriteLine( "Exception in BreathingAction.UnPackSimBabySpecificAttributes: " + ex.Message );
				}
			}
			// SimNewB and AlsIA store one extra chest rise token.
			if( RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode() )
			{
				try
				{
					UnPackSimNewBSpecificAttributes( ref _st );
				}
				catch (Exception ex)
				{
					System.Console.WriteLine( "Exception in BreathingAction.UnpackSimNewBSpecificAttributes: " + ex.Message );
				}
			}
		}

		// UnPack breathing pattern and chest rise for Sim Baby
		// _st - the string tokenizer holding the contents that need to be unpacked
		//
		private void UnPackSimBabySpecificAttributes( ref SupportClass.Tokenizer _st )
		{
			string _currentToken;

			int majorVersion = RuntimeModeController.CurrentScenarioVersionMajor();
			int minorVersion = RuntimeModeController.CurrentScenarioVersionMinor();
			// version number is 3.2 or later
			// this means, that the breathing pattern and the chest rise are defined
			// or the list of tokens contains 2 items at the end (breathing pattern and chest rise)
			if( ((majorVersion > 3) || ((majorVersion == 3) && (minorVersion >= 2))) || (_st.Count == 2) ) {
				if (_st.HasMoreTokens()){ 
					_currentToken = _st.NextToken();
					// The stored token is the untranslated key. It is translated and matched
					// exactly against the display text, and no match (-1) leaves the current
					// selection unchanged.
					int patternIndex = breathingPatternComboBox.FindStringExact( Params.resTranslate( _currentToken ) );
					if( (patternIndex >= 0) && (patternIndex < this.breathingPatternComboBox.Items.Count) ) {
						this.breathingPatternComboBox.SelectedIndex = patternIndex;
					}
				}
				if(_st.HasMoreTokens()){
					_currentToken = _st.NextToken();
					int chestIndex = this.chestRiseComboBox.FindStringExact( Params.resTranslate( _currentToken ) );
					if( (chestIndex >= 0) && (chestIndex < this.chestRiseComboBox.Items.Count) ) {
						this.chestRiseComboBox.SelectedIndex = chestIndex;
					}
				}

			}
			else {
				// previously, chest rise was available (=default value) and breathing pattern was not
				if (_st.HasMoreTokens()){ 
					// In older scenarios any remaining token selects "normal" in both lists.
					// FindStringExact returns -1 if that text is absent.
					chestRiseComboBox.SelectedIndex = chestRiseComboBox.FindStringExact( Params.resTranslate( "normal" ) );
					breathingPatternComboBox.SelectedIndex = breathingPatternComboBox.FindStringExact( Params.resTranslate( "normal" ) );
				}
			}
		}

        /// <summary>
        /// Unpacks the chest rise value from the attributes.  This is NewB specific.
        /// </summary>
        private void UnPackSimNewBSpecificAttributes(ref SupportClass.Tokenizer _st) {
            // Accepts the tokens getAttributes writes: "On", "Off", or "-", which falls to no
            // change.
            if (_st.HasMoreTokens()) {
                string chestRiseValue = _st.NextToken();

                if (chestRiseValue.Equals("On")) {
                    this.chestRiseOnButton.Checked = true;
                }
                else if (chestRiseValue.Equals("Off")) {
                    this.chestRiseOffButton.Checked = true;
                }
                else {
                    this.chestRiseNoChangeButton.Checked = true;
                }
            }
        }

		public override void setAttributes()
		{
			// Snapshot that onCancel later re-parses to undo edits.
			this.theCancelAttributes = this.getAttributes();
		}

		public override string getAttributes()
		{
			// Example: rate 28, CO2 on and chest rise off in SimNewB give "28;X;Off;". A checked
			// rate no-change replaces the first token with "-;".
			string retStr = rateUpDown.Value.ToString()+";";
			if (this.respRateNoChangeCheckBox.Checked)
			{
				retStr = "-;";
			}

			if( RuntimeModeController.IsAlsIAMode() || RuntimeModeController.IsSimMomMode() )
			{
				// CO2 is hidden in these modes, but "-;" keeps the token position so
				// UnPackAttributes still finds chest rise third.
				retStr += "-;";
			}
			else
			{
				if (this.enableButton.Checked)
				{
					retStr += "X;";
				} 
				else if (this.disableButton.Checked)
				{
					retStr += "x;";
				}
				else 
				{
					retStr += "-;";
				}
			}
			
			if (RuntimeModeController.IsSimBabyMode())
			{
				// Add Breathing Pattern and ChestRise attributes to the default attributes
				retStr = this.AddSimBabySpecificAttributes( retStr );
			}
			if( RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode() )
			{
				if (this.chestRiseOnButton.Checked)
				{
					retStr += "On;";
				} 
				else if (this.chestRiseOffButton.Checked)
				{
					retStr += "Off;";
				}
				else 
				{
					retStr += "-;";
				}
			}
			return retStr;
		}

		// Add the Breathing pattern and Chest rise attributes to the default attributes.
		// 
		private string AddSimBabySpecificAttributes(string s)
		{
			// Saves Second, the untranslated key, so the stored value does not depend on the
			// display language.
			s += ((StringPair)this.breathingPatternComboBox.SelectedItem).Second + ";";
			s += ((StringPair)this.chestRiseComboBox.SelectedItem).Second + ";";
			
			return s;
		}

		public override string getAssociatedCode()
		{
			// SimBaby produces no command, whatever the control state.
			if ( RuntimeModeController.IsSimBabyMode() )
			{
				return TCLCodeGenerator.TCLNothing();
			}
			
			string retStr = "";
			// Each later piece is prefixed with "; ", and a leading separator is stripped
			// afterwards.
			retStr = this.respRateNoChangeCheckBox.Checked ? "" : "SendSetBreathRate " + rateUpDown.Value;
			if( ! RuntimeModeController.IsAlsIAMode() && ! RuntimeModeController.IsSimMomMode() )
			{
				if (!this.noChangeButton.Checked)
				{
					retStr += "; SendExhaleCO2 " + (this.enableButton.Checked ? "$ON" : "$OFF");
				}
			}

			// Not gated by mode; in this file the radios change only by user clicks or
			// UnPackSimNewBSpecificAttributes.
			if( !chestRiseNoChangeButton.Checked )
			{
				retStr += "; ChestRise " + (this.chestRiseOnButton.Checked ? "$ON" : "$OFF");
			}
			// Example: rate no-change with CO2 on yields "; SendExhaleCO2 $ON", which is trimmed
			// to "SendExhaleCO2 $ON".
			if( retStr.StartsWith( "; " ) )
			{
				retStr = retStr.Substring( 2 );
			}
			// With everything at no change, the string is empty and the generator's nothing value
			// is returned.
			if( retStr.Length == 0 )
			{
				return TCLCodeGenerator.TCLNothing();
			}
	
			return retStr;
		}

		private string AddSimBabySpecificCode(string s)
		{
			// Returns s unchanged.
			return s;
		}

		/// <summary>
		/// Builds the readable summary. Parts after the rate are separated by " §  ", except the
		/// ValdaVo CO2 part, which uses two spaces.
		/// </summary>
		public override string getIdentification()
		{
			string retStr = Params.resTranslate("breathingRateActionText") + ": ";
			if (this.respRateNoChangeCheckBox.Checked)
			{
				retStr += Params.resTranslate("noChange");
			} else {
				retStr += rateUpDown.Value;
			}
			// The CO2 part is added only when On or Off is chosen, and never in AlsIA or SimMom.
			if ((!this.noChangeButton.Checked) )
			{
				if( RuntimeModeController.IsValdaVoMode() )
				{
					retStr += "  " + Params.resTranslate("CO2ExhalationActionText")
						+ (enableButton.Checked ? Params.resTranslate("On") : Params.resTranslate("Off") );
				}
				else
				{
					if (!RuntimeModeController.IsAlsIAMode() && !RuntimeModeController.IsSimMomMode())
					{
						retStr += " §  " + Params.resTranslate("CO2ExhalationActionText")
							+ (enableButton.Checked ? Params.resTranslate("On") : Params.resTranslate("Off") );
					}
				}
			}
			// Chest rise is appended only for On or Off; "No change" adds nothing.
			if( RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode() )
			{
				if (chestRiseOffButton.Checked)
				{
					retStr += " §  " + Params.resTranslate("Chest rise") + ": " + Params.resTranslate("Off");  
				} 
				else if (chestRiseOnButton.Checked)
				{
					retStr += " §  " + Params.resTranslate("Chest rise") + ": " + Params.resTranslate("On");  
				} 
			}
			if( RuntimeModeController.IsSimBabyMode() )
			{
				retStr = this.getSimBabySpecificIdentification( retStr );
			}
			return retStr;
		}

		// adds the description of the breathing pattern and the chest rise to the description.
		private string getSimBabySpecificIdentification(string s)
		{
			string tmpS;
			// Index 0 is "noChange", so only a real choice is described, using the item's ToString
			// text.
			if( breathingPatternComboBox.SelectedIndex > 0 ) {
				tmpS = Params.resTranslate("Breathing pattern") + ": " + breathingPatternComboBox.SelectedItem.ToString();
				s += " §  " + tmpS;
			}
			if( chestRiseComboBox.SelectedIndex > 0 ) {
				tmpS = Params.resTranslate("Chest rise") + ": " + chestRiseComboBox.SelectedItem.ToString();
				s += " §  " + tmpS;
			}
			return s;
		}

		protected override void onCancel()
		{
			// Restores the controls from the setAttributes snapshot by parsing it again.
			this.UnPackAttributes( this.theCancelAttributes );
		}

		public override void onExit()
		{
			base.onExit();
		}
	}

	// An exception for conversions problems (converting legacy scenarios).
	internal class ScenarioConversionException : Exception
	{
		/// <summary>
		/// Passes the message to Exception unchanged.
		/// </summary>
		public ScenarioConversionException(String msg)
			: base(msg)
		{
		}
	}

}
