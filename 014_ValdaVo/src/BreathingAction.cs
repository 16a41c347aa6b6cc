/*
 * Edits one breathing action of a scenario: respiration rate, CO2 exhalation, chest rise and
 * breathing pattern. The constructor builds the controls and then tailors them to the runtime
 * mode, choosing which controls show, the rate limits and defaults, and the layout. getAttributes
 * writes the settings as a ';'-separated string, and UnPackAttributes reads that same layout back
 * into the controls. setAttributes keeps a snapshot of that string, and onCancel unpacks it again
 * to undo edits. getAssociatedCode turns the settings into command text and getIdentification
 * turns them into a readable summary, and both vary by mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	public class BreathingAction : ScenarioElement
	{
    /// <summary>
    /// Respiration rate. The designer sets a step of 2 and a value of 30, and
    /// InitializeCustomComponents replaces the value in every mode and the maximum in some modes.
    /// </summary>
    private System.Windows.Forms.NumericUpDown rateUpDown;
    /// <summary>
    /// Holds the three CO2 radio buttons, so they form one exclusive choice of on, off or no
    /// change.
    /// </summary>
    private System.Windows.Forms.GroupBox CO2GroupBox;
    private System.Windows.Forms.RadioButton disableButton;
    private System.Windows.Forms.RadioButton enableButton;
    private System.Windows.Forms.RadioButton noChangeButton;
    private System.Windows.Forms.ComboBox chestRiseComboBox;
    private System.Windows.Forms.ComboBox breathingPatternComboBox;
    private System.Windows.Forms.Label breathingPatternLabel;
    private System.Windows.Forms.Label chestRiseLabel;
    /// <summary>
    /// When checked, the rate is written as '-', is left out of the generated code and is shown as
    /// the no-change text in the summary.
    /// </summary>
    private System.Windows.Forms.CheckBox respRateNoChangeCheckBox;
    private System.Windows.Forms.GroupBox respirationRateGroupBox;
    /// <summary>
    /// The three chest-rise radio buttons are added directly to contentPanel, not to
    /// chestRiseGroupBox, so they are exclusive among themselves and must be moved separately from
    /// the group box.
    /// </summary>
    private System.Windows.Forms.RadioButton chestRiseOnButton;
    private System.Windows.Forms.RadioButton chestRiseOffButton;
    private System.Windows.Forms.RadioButton chestRiseNoChangeButton;
    private System.Windows.Forms.GroupBox chestRiseGroupBox;
    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// InitializeComponent must run first because InitializeCustomComponents reads and changes the
    /// controls it creates. The custom step runs last, so its texts, items, sizes and defaults are
    /// the ones left in place.
    /// </summary>
    public BreathingAction()
		{
			//
			// Required designer support
			//
			InitializeComponent();

      AdjustLayout();

      InitializeCustomComponents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      // The designer container is disposed only on explicit disposal; base.Dispose runs in both
      // cases.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
		}

#region Component Designer generated code
    /// <summary>
    /// Applies translated captions and replaces the combo box items. It then tests the runtime
    /// modes in order, and only the first match chooses visibility, rate limits and defaults, and
    /// layout.
    /// </summary>
    private void InitializeCustomComponents()
    {
      enableButton.Text = Params.resTranslate("On");
      disableButton.Text = Params.resTranslate("Off");
      noChangeButton.Text = Params.resTranslate("noChange");
      CO2GroupBox.Text = Params.resTranslate("CO2ExhalationActionText");

      respirationRateGroupBox.Text = Params.resTranslate("breathsPerMinuteTextLong");
      respRateNoChangeCheckBox.Text = Params.resTranslate("noChange");

      breathingPatternLabel.Text = Params.resTranslate("breathingPatternLabelText");
      chestRiseLabel.Text = Params.resTranslate("chestRiseLabelText");

      chestRiseOffButton.Text = Params.resTranslate("Off");
      chestRiseOnButton.Text = Params.resTranslate("On");
      chestRiseNoChangeButton.Text = Params.resTranslate("noChange");
      chestRiseGroupBox.Text = Params.resTranslate("chestRiseLabelText");

      // The designer filled these boxes with plain resource strings. Clearing them leaves only
      // StringPair items, which AddSimBabySpecificAttributes casts SelectedItem to.
      this.breathingPatternComboBox.Items.Clear();
      this.chestRiseComboBox.Items.Clear();

      // Each StringPair pairs translated display text with a fixed key, and the key is what
      // getAttributes writes. Index 0 is the no-change entry in both lists, which
      // getSimBabySpecificIdentification relies on.
      this.breathingPatternComboBox.Items.Add(new StringPair(Params.resTranslate("noChange"), "noChange"));
      this.breathingPatternComboBox.Items.Add(new StringPair(Params.resTranslate("normal"), "normal"));
      this.breathingPatternComboBox.Items.Add(new StringPair(Params.resTranslate("retraction"), "retraction"));
      this.breathingPatternComboBox.Items.Add(new StringPair(Params.resTranslate("seeSaw"), "seeSaw"));

      this.chestRiseComboBox.Items.Add(new StringPair(Params.resTranslate("noChange"), "noChange"));
      this.chestRiseComboBox.Items.Add(new StringPair(Params.resTranslate("shallow"), "shallow"));
      this.chestRiseComboBox.Items.Add(new StringPair(Params.resTranslate("normal"), "normal"));
      this.chestRiseComboBox.Items.Add(new StringPair(Params.resTranslate("deep"), "deep"));
      this.chestRiseComboBox.Items.Add(new StringPair(Params.resTranslate("irregular"), "irregular"));

      // ValdaVo shows rate and CO2 only. Hiding the no-change check box frees 30 pixels, so the
      // rate group shrinks, the CO2 group moves up and the form loses the same 30.
      if(RuntimeModeController.IsValdaVoMode())
      {
        this.chestRiseLabel.Visible = false;
        this.chestRiseComboBox.Visible = false;
        this.breathingPatternLabel.Visible = false;
        this.breathingPatternComboBox.Visible = false;
        this.respRateNoChangeCheckBox.Visible = false;

        this.Invalidate(true);

        rateUpDown.Maximum = 60;
        rateUpDown.Value = 12;

        this.Width = 164;

        this.respirationRateGroupBox.Height -= 30;
        this.CO2GroupBox.Top -= 30;
        this.Height -= 30;

        this.chestRiseOffButton.Visible = false;
        this.chestRiseOnButton.Visible = false;
        this.chestRiseNoChangeButton.Visible = false;
        this.chestRiseGroupBox.Visible = false;
      }
      else if(RuntimeModeController.IsSimNewBMode())
      {
        // SimNewB keeps CO2 and shows the chest-rise radio buttons in place of the combo boxes,
        // starting at no change with a rate of 28.
        this.breathingPatternLabel.Visible = false;
        this.breathingPatternComboBox.Visible = false;
        this.chestRiseLabel.Visible = false;
        this.chestRiseComboBox.Visible = false;

        this.chestRiseOffButton.Visible = true;
        this.chestRiseOnButton.Visible = true;
        this.chestRiseNoChangeButton.Visible = true;
        this.chestRiseGroupBox.Visible = true;

        rateUpDown.Value = 28;

        this.chestRiseOffButton.Checked = false;
        this.chestRiseOnButton.Checked = false;
        this.chestRiseNoChangeButton.Checked = true;
      }
      else if(RuntimeModeController.IsAlsIAMode())
      {
        // ALS hides CO2 and raises the chest-rise group to the rate group's top.
        this.breathingPatternLabel.Visible = false;
        this.breathingPatternComboBox.Visible = false;
        this.chestRiseLabel.Visible = false;
        this.chestRiseComboBox.Visible = false;

        this.chestRiseOffButton.Visible = true;
        this.chestRiseOnButton.Visible = true;
        this.chestRiseNoChangeButton.Visible = true;
        this.chestRiseGroupBox.Visible = true;

        rateUpDown.Maximum = 60;
        rateUpDown.Value = 14;

        this.CO2GroupBox.Visible = false;

        // offset is the gap between the two group tops. For example, tops of 100 and 10 give 90,
        // so the chest-rise controls, OK and Cancel move up by 90 and the form shrinks by 90.
        int offset = this.chestRiseGroupBox.Top - this.respirationRateGroupBox.Top;

        this.chestRiseGroupBox.Top -= offset;
        // These buttons belong to contentPanel, not the group box, so moving the group box does
        // not carry them.
        this.chestRiseOnButton.Top -= offset;
        this.chestRiseOffButton.Top -= offset;
        this.chestRiseNoChangeButton.Top -= offset;

        this.OKButton.Top -= offset;
        this.theCancelButton.Top -= offset;

        this.Height -= offset;

        this.chestRiseOffButton.Checked = false;
        this.chestRiseOnButton.Checked = false;
        this.chestRiseNoChangeButton.Checked = true;
      }
      else if(RuntimeModeController.IsSimMomMode())
      {
        // SimMom uses the ValdaVo layout but hides CO2 instead of moving it up; getAttributes and
        // getAssociatedCode also skip CO2 in this mode.
        this.chestRiseLabel.Visible = false;
        this.chestRiseComboBox.Visible = false;
        this.breathingPatternLabel.Visible = false;
        this.breathingPatternComboBox.Visible = false;
        this.respRateNoChangeCheckBox.Visible = false;

        this.Invalidate(true);

        rateUpDown.Maximum = 60;
        rateUpDown.Value = 12;

        this.Width = 164;

        this.respirationRateGroupBox.Height -= 30;
        this.CO2GroupBox.Visible = false;
        this.Height -= 30;

        this.chestRiseOffButton.Visible = false;
        this.chestRiseOnButton.Visible = false;
        this.chestRiseNoChangeButton.Visible = false;
        this.chestRiseGroupBox.Visible = false;
      }
      else if(RuntimeModeController.IsSimJuniorMode())
      {
        // SimJunior repeats the SimMom layout with a starting rate of 20.
        this.chestRiseLabel.Visible = false;
        this.chestRiseComboBox.Visible = false;
        this.breathingPatternLabel.Visible = false;
        this.breathingPatternComboBox.Visible = false;
        this.respRateNoChangeCheckBox.Visible = false;

        this.Invalidate(true);

        rateUpDown.Maximum = 60;
        rateUpDown.Value = 20;

        this.Width = 164;

        this.respirationRateGroupBox.Height -= 30;
        this.CO2GroupBox.Visible = false;
        this.Height -= 30;

        this.chestRiseOffButton.Visible = false;
        this.chestRiseOnButton.Visible = false;
        this.chestRiseNoChangeButton.Visible = false;
        this.chestRiseGroupBox.Visible = false;
      }
      else
      {
        // Modes not matched above keep both combo boxes and select index 0, the no-change entry,
        // which AddSimBabySpecificAttributes needs because it casts SelectedItem. A box with no
        // items is disabled instead.
        if(breathingPatternComboBox != null && breathingPatternComboBox.Items.Count > 0)
          this.breathingPatternComboBox.SelectedIndex = 0;
        else
          breathingPatternComboBox.Enabled = false;

        if(chestRiseComboBox != null && chestRiseComboBox.Items.Count > 0)
          this.chestRiseComboBox.SelectedIndex = 0;
        else
          chestRiseComboBox.Enabled = false;

        rateUpDown.Value = 28;

        this.chestRiseOffButton.Visible = false;
        this.chestRiseOnButton.Visible = false;
        this.chestRiseNoChangeButton.Visible = false;
        this.chestRiseGroupBox.Visible = false;
      }

      // Title and OK/Cancel captions are set after the mode branches, so they apply in every mode.
      this.Text = Params.resTranslate("titleBreathingText");
      OKButton.Text = Params.resTranslate("labelOkText");
      theCancelButton.Text = Params.resTranslate("labelCancelText");
    }

		/// <summary>
		/// Designer layout, with sizes and positions taken from resources.
		/// InitializeCustomComponents replaces its combo box items and rate value; the rate step of
		/// 2 and the initial no-change choices for CO2 and chest rise stay.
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
			this.rateUpDown.Increment = new System.Decimal(new int[] {
            2,
            0,
            0,
            0});
			resources.ApplyResources(this.rateUpDown, "rateUpDown");
			this.rateUpDown.Name = "rateUpDown";
			this.rateUpDown.Value = new System.Decimal(new int[] {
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
#endregion

    /// <summary>
    /// Always false: this action is not an event type.
    /// </summary>
    public override bool isEventType()
    {
      return false;
    }

    /// <summary>
    /// Reads the layout getAttributes writes: rate or '-', then the CO2 flag, then mode-specific
    /// tokens from the same tokenizer. Null counts as empty, and an empty string changes no
    /// control. A failure in a mode-specific part is written to the console, and the fields already
    /// set stay as they are.
    /// </summary>
    public override void UnPackAttributes(string attributes)
    {
      if(attributes == null)
        attributes = "";

      SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes, ";");
      if(st.Count == 0)
        return;

      string nextValue = "";

      // first is rate
      if(st.HasMoreTokens())
      {
        nextValue = st.NextToken();
        // 28 is the fallback. For '-', or a token that Int32.Parse rejects such as 'abc', the box
        // is still set to 28.
        int value = 28;
        try
        {
          if(nextValue.Equals("-"))
          {
            respRateNoChangeCheckBox.Checked = true;
          }
          else
          {
            respRateNoChangeCheckBox.Checked = false;
            value = System.Int32.Parse(nextValue);
          }
        }
        catch(Exception e)
        {
          e.ToString();
        }

        rateUpDown.Value = value;
      }

      // CO2
      if(st.HasMoreTokens())
      {
        nextValue = st.NextToken();
        // Case matters: 'X' means on, 'x' means off, and any other token, such as '-', means no
        // change.
        if(nextValue.Equals("X"))
          enableButton.Checked = true;
        else if(nextValue.Equals("x"))
          disableButton.Checked = true;
        else
          noChangeButton.Checked = true;
      }

      // The tokenizer is passed by ref, so the mode-specific readers continue after the two common
      // tokens.
      if(RuntimeModeController.IsSimBabyMode())
      {
        try
        {
         UnPackSimBabySpecificAttributes(ref st);
        }
        catch(Exception exc)
        {
          System.Console.WriteLine("Exception in BreathingAction.UnPackSimBabySpecificAttributes: " + exc.Message);
        }
      }
      if(RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode())
      {
        try
        {
          UnPackSimNewBSpecificAttributes(ref st);
        }
        catch(Exception exc)
        {
          System.Console.WriteLine("Exception in BreathingAction.UnpackSimNewBSpecificAttributes: " + exc.Message);
        }
      }
    }

    private void UnPackSimBabySpecificAttributes(ref SupportClass.Tokenizer _st)
    {
      string nextValue;

      int major = RuntimeModeController.CurrentScenarioVersionMajor();
      int minor = RuntimeModeController.CurrentScenarioVersionMinor();

      // Version 3.2 or later, or a tokenizer Count of 2, means pattern and chest-rise keys follow.
      // Otherwise any remaining token just resets both boxes to their normal entries.
      if( major > 3 || ( major == 3 && minor >= 2 ) || _st.Count == 2 )
      {
        int itemIndex;

        if(_st.HasMoreTokens())
        {
          nextValue = _st.NextToken();
          // The stored key is translated and matched exactly against the items' display text. An
          // unmatched key gives -1 and leaves the selection unchanged.
          itemIndex = this.breathingPatternComboBox.FindStringExact(Params.resTranslate(nextValue));
          if(itemIndex >= 0 && itemIndex < this.breathingPatternComboBox.Items.Count)
            this.breathingPatternComboBox.SelectedIndex = itemIndex;
        }
        if(_st.HasMoreTokens())
        {
          nextValue = _st.NextToken();
          itemIndex = this.chestRiseComboBox.FindStringExact(Params.resTranslate(nextValue));
          if(itemIndex >= 0 && itemIndex < this.chestRiseComboBox.Items.Count)
            this.chestRiseComboBox.SelectedIndex = itemIndex;
        }
      }
      else
      {
        if(_st.HasMoreTokens())
        {
          // If the translated 'normal' text is not found, FindStringExact returns -1, and setting
          // that index clears the selection.
          this.chestRiseComboBox.SelectedIndex = this.chestRiseComboBox.FindStringExact(Params.resTranslate("normal"));
          this.breathingPatternComboBox.SelectedIndex = this.breathingPatternComboBox.FindStringExact(Params.resTranslate("normal"));
        }
      }
    }
    /// <summary>
    /// Reads one chest-rise token: exactly 'On' or 'Off', and anything else selects no change.
    /// </summary>
    private void UnPackSimNewBSpecificAttributes(ref SupportClass.Tokenizer _st)
    {
      string nextValue;
      if(_st.HasMoreTokens())
      {
        nextValue = _st.NextToken();
        if(nextValue.Equals("On"))
          this.chestRiseOnButton.Checked = true;
        else if(nextValue.Equals("Off"))
          this.chestRiseOffButton.Checked = true;
        else
          this.chestRiseNoChangeButton.Checked = true;
      }
    }

    /// <summary>
    /// Stores the current settings in theCancelAttributes; onCancel unpacks that string to return
    /// to the state at this call.
    /// </summary>
    public override void setAttributes()
    {
      theCancelAttributes = getAttributes();
    }

    /// <summary>
    /// Builds the string UnPackAttributes reads. In SimNewB, rate 30 with CO2 on and chest rise off
    /// gives '30;X;Off;'. In SimBaby, with CO2 at no change and entries normal and shallow, it
    /// gives '30;-;normal;shallow;'.
    /// </summary>
    public override string getAttributes()
    {
      string attributes = rateUpDown.Value.ToString() + ";";
      if (respRateNoChangeCheckBox.Checked)
      {
        // This replaces rather than appends, so a checked box turns '30;' into '-;'.
        attributes = "-;";
      }

      // ALS and SimMom always write '-' for CO2, which keeps the chest-rise token in third place.
      if(!RuntimeModeController.IsAlsIAMode() && !RuntimeModeController.IsSimMomMode())
      {
        if (enableButton.Checked)
          attributes += "X;";
        else if (disableButton.Checked)
          attributes += "x;";
        else
          attributes += "-;";
      }
      else
      {
        attributes += "-;";
      }

      if(RuntimeModeController.IsSimBabyMode())
        attributes = AddSimBabySpecificAttributes(attributes);

      if(RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode())
      {
        if(this.chestRiseOnButton.Checked)
          attributes += "On;";
        else if(this.chestRiseOffButton.Checked)
          attributes += "Off;";
        else
          attributes += "-;";
      }
      return attributes;
    }

    /// <summary>
    /// Appends the StringPair keys, not the display text, of both selections, and expects each box
    /// to have a StringPair selected.
    /// </summary>
    private string AddSimBabySpecificAttributes(string s)
    {     
      s = s + ((StringPair)this.breathingPatternComboBox.SelectedItem).Second + ";";
      s = s + ((StringPair)this.chestRiseComboBox.SelectedItem).Second + ";";
      return s;
    }

    /// <summary>
    /// SimBaby produces no code. For other modes, rate 30 with CO2 on and chest rise off gives
    /// "SendSetBreathRate 30; SendExhaleCO2 $ON; ChestRise $OFF". A checked respRateNoChangeCheckBox
    /// leaves the rate out, and with nothing to send the code does nothing.
    /// </summary>
    public override string getAssociatedCode()
    {
      if(RuntimeModeController.IsSimBabyMode())
        return TCLCodeGenerator.TCLNothing();
      string code = "";
      if(!respRateNoChangeCheckBox.Checked)
        code = "SendSetBreathRate " + rateUpDown.Value;
      if(!RuntimeModeController.IsAlsIAMode() && !RuntimeModeController.IsSimMomMode())
      {
        if(!noChangeButton.Checked)
          code += "; SendExhaleCO2 " + (enableButton.Checked ? "$ON" : "$OFF");
      }
      // Where the chest-rise buttons stay hidden, no-change keeps the Checked state the designer
      // gives it, so no ChestRise command is added.
      if(!this.chestRiseNoChangeButton.Checked)
        code += "; ChestRise " + (this.chestRiseOnButton.Checked ? "$ON" : "$OFF");
      // When the rate is omitted, the first command starts with '; ', so '; SendExhaleCO2 $OFF'
      // becomes 'SendExhaleCO2 $OFF'.
      if(code.StartsWith("; "))
        code = code.Substring(2);
      if(code.Length == 0)
        return TCLCodeGenerator.TCLNothing();

      return code;
    }
    private string AddSimBabySpecificCode(string s)
    {
      return s;
    }

    public override string getIdentification()
    {
      // Parts are appended in the order rate, CO2, chest rise, then SimBaby extras, giving for
      // example '<rate text>: 30 §  <CO2 text><On text>'.
      string identification = Params.resTranslate("breathingRateActionText") + ": ";
      if (respRateNoChangeCheckBox.Checked)
      {
        identification += Params.resTranslate("noChange");
      }
      else
      {
        identification += rateUpDown.Value;
      }

      // ValdaVo appends CO2 text without the " §  " prefix the other modes use; ALS and SimMom add
      // no CO2 text.
      if(!noChangeButton.Checked)
      {
        if(RuntimeModeController.IsValdaVoMode())
          identification += "  " + Params.resTranslate("CO2ExhalationActionText") + (enableButton.Checked ? Params.resTranslate("On") : Params.resTranslate("Off"));
        else if(!RuntimeModeController.IsAlsIAMode() && !RuntimeModeController.IsSimMomMode())
          identification += " §  " + Params.resTranslate("CO2ExhalationActionText") + (enableButton.Checked ? Params.resTranslate("On") : Params.resTranslate("Off"));
      }

      // Chest-rise text appears only for a definite on or off; no change adds nothing.
      if(RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsIAMode())
      {
        if(this.chestRiseOffButton.Checked)
          identification += " §  " + Params.resTranslate("Chest rise") + ": " + Params.resTranslate("Off");
        else if(this.chestRiseOnButton.Checked)
          identification += " §  "  + Params.resTranslate("Chest rise") + ": " + Params.resTranslate("On");
      }

      if(RuntimeModeController.IsSimBabyMode())
        identification = getSimBabySpecificIdentification(identification);

      return identification;
    }

    private string getSimBabySpecificIdentification(string s)
    {
      // Index 0 is the no-change entry and -1 means no selection, so only later entries are shown,
      // using each item's ToString text.
      if(this.breathingPatternComboBox.SelectedIndex > 0)
        s += " §  " + Params.resTranslate("Breathing pattern") + ": " + this.breathingPatternComboBox.SelectedItem.ToString();
      if(this.chestRiseComboBox.SelectedIndex > 0)
        s += " §  " + Params.resTranslate("Chest rise") + ": " + this.chestRiseComboBox.SelectedItem.ToString();
      return s;
    }

    /// <summary>
    /// Restores the snapshot from setAttributes through the normal unpacking path.
    /// </summary>
    protected override void onCancel()
    {
      UnPackAttributes(theCancelAttributes);
    }

    public override void onExit()
    {
      base.onExit();
    }
  }
}
