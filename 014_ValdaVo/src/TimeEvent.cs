/*
 * A dialog that edits one time condition: the user chooses patient time or time in the current
 * frame with two radio buttons and enters minutes and seconds. The setting travels as an attribute
 * string of "P" or "T" followed by total seconds, which UnPackAttributes reads and getAttributes
 * writes. getAssociatedCode turns the same values into a comparison expression, and
 * getIdentification turns them into a short label. setAttributes saves a snapshot that onCancel
 * restores, and onExit checks the values before accepting. Outside scenario mode the time-in-frame
 * option is hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ValdaVo;


namespace ValdaVo
{
	/// <summary> 
	/// The time event is a predefined combo item (adding state transition conditions!) 
	/// for easy setting of time conditions.
	/// Getting all the response elements; "PatientTime <= X [seconds]" "StateTime >= X [seconds]"
	/// </summary>
	public class TimeEvent : ScenarioElement
	{
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.Label minuteLabel;
		private FormattedNumericUpDown secondUpDown;
		private FormattedNumericUpDown minuteUpDown;
		private System.Windows.Forms.RadioButton PatientTimeButton;
		private System.Windows.Forms.RadioButton TimeInFrameButton;
		/// <summary>
		/// One delegate is shared by both radio buttons, so any change of selection re-evaluates
		/// whether the number inputs are usable.
		/// </summary>
		private System.EventHandler checkHandler;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TimeEvent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Wiring must follow InitializeComponent, because the radio buttons do not exist
			// before it runs.
			InitializeEventHandlers();

			TranslateGUIstrings();

			// Outside scenario mode only patient time can be chosen, so the frame button is hidden
			// and the other controls move up.
			if ( ! RuntimeModeController.IsScenarioMode() )
			{
				removeFrameTimeControls();
			}
			AdjustLayout();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeEventHandlers()
		{
			this.checkHandler = new System.EventHandler(OnCheckStateChanged);
			this.PatientTimeButton.CheckedChanged += this.checkHandler;
			this.TimeInFrameButton.CheckedChanged += this.checkHandler;
		}

		/// <summary>
		/// Both up-downs stay enabled while either button is checked, and are disabled only when
		/// neither is checked.
		/// </summary>
		protected void OnCheckStateChanged(System.Object sender, System.EventArgs e)
		{
			if ( PatientTimeButton.Checked || TimeInFrameButton.Checked )
			{
				secondUpDown.Enabled = true;
				minuteUpDown.Enabled = true;
			}
			else
			{
				secondUpDown.Enabled = false;
				minuteUpDown.Enabled = false;
			}
		}

		/// <summary>
		/// Removes all frame-related time controls, for handler mode.
		/// </summary>
		protected void removeFrameTimeControls()
		{
			// Disables the input controls by simulating that PatientTime is selected.
			OnCheckStateChanged(PatientTimeButton, System.EventArgs.Empty);

			// Removes the TimeInFrame radio button
			this.TimeInFrameButton.Visible = false;

			// Adjusts the remaining controls position, to fill up the slack
			this.TimeInFrameButton.Top = this.PatientTimeButton.Top;
			// Every remaining input shares the patient-time button's row, which closes the gap
			// left by the hidden button.
			this.minuteUpDown.Top = this.PatientTimeButton.Top;
			this.minuteLabel.Top = this.PatientTimeButton.Top;
			this.secondUpDown.Top = this.PatientTimeButton.Top;
			this.secondLabel.Top = this.PatientTimeButton.Top;
		}

		#region designer stuff

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeEvent));
			this.PatientTimeButton = new System.Windows.Forms.RadioButton();
			this.TimeInFrameButton = new System.Windows.Forms.RadioButton();
			this.secondLabel = new System.Windows.Forms.Label();
			this.minuteLabel = new System.Windows.Forms.Label();
			this.secondUpDown = new FormattedNumericUpDown();
			this.minuteUpDown = new FormattedNumericUpDown();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.secondLabel);
			this.contentPanel.Controls.Add(this.minuteLabel);
			this.contentPanel.Controls.Add(this.secondUpDown);
			this.contentPanel.Controls.Add(this.minuteUpDown);
			this.contentPanel.Controls.Add(this.TimeInFrameButton);
			this.contentPanel.Controls.Add(this.PatientTimeButton);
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
			// PatientTimeButton
			// 
			this.PatientTimeButton.AccessibleDescription = resources.GetString("PatientTimeButton.AccessibleDescription");
			this.PatientTimeButton.AccessibleName = resources.GetString("PatientTimeButton.AccessibleName");
			this.PatientTimeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PatientTimeButton.Anchor")));
			this.PatientTimeButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PatientTimeButton.Appearance")));
			this.PatientTimeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PatientTimeButton.BackgroundImage")));
			this.PatientTimeButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PatientTimeButton.CheckAlign")));
			this.PatientTimeButton.Checked = true;
			this.PatientTimeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PatientTimeButton.Dock")));
			this.PatientTimeButton.Enabled = ((bool)(resources.GetObject("PatientTimeButton.Enabled")));
			this.PatientTimeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PatientTimeButton.FlatStyle")));
			this.PatientTimeButton.Font = ((System.Drawing.Font)(resources.GetObject("PatientTimeButton.Font")));
			this.PatientTimeButton.Image = ((System.Drawing.Image)(resources.GetObject("PatientTimeButton.Image")));
			this.PatientTimeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PatientTimeButton.ImageAlign")));
			this.PatientTimeButton.ImageIndex = ((int)(resources.GetObject("PatientTimeButton.ImageIndex")));
			this.PatientTimeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PatientTimeButton.ImeMode")));
			this.PatientTimeButton.Location = ((System.Drawing.Point)(resources.GetObject("PatientTimeButton.Location")));
			this.PatientTimeButton.Name = "PatientTimeButton";
			this.PatientTimeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PatientTimeButton.RightToLeft")));
			this.PatientTimeButton.Size = ((System.Drawing.Size)(resources.GetObject("PatientTimeButton.Size")));
			this.PatientTimeButton.TabIndex = ((int)(resources.GetObject("PatientTimeButton.TabIndex")));
			this.PatientTimeButton.TabStop = true;
			this.PatientTimeButton.Text = resources.GetString("PatientTimeButton.Text");
			this.PatientTimeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PatientTimeButton.TextAlign")));
			this.PatientTimeButton.Visible = ((bool)(resources.GetObject("PatientTimeButton.Visible")));
			// 
			// TimeInFrameButton
			// 
			this.TimeInFrameButton.AccessibleDescription = resources.GetString("TimeInFrameButton.AccessibleDescription");
			this.TimeInFrameButton.AccessibleName = resources.GetString("TimeInFrameButton.AccessibleName");
			this.TimeInFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeInFrameButton.Anchor")));
			this.TimeInFrameButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("TimeInFrameButton.Appearance")));
			this.TimeInFrameButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeInFrameButton.BackgroundImage")));
			this.TimeInFrameButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeInFrameButton.CheckAlign")));
			this.TimeInFrameButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeInFrameButton.Dock")));
			this.TimeInFrameButton.Enabled = ((bool)(resources.GetObject("TimeInFrameButton.Enabled")));
			this.TimeInFrameButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("TimeInFrameButton.FlatStyle")));
			this.TimeInFrameButton.Font = ((System.Drawing.Font)(resources.GetObject("TimeInFrameButton.Font")));
			this.TimeInFrameButton.Image = ((System.Drawing.Image)(resources.GetObject("TimeInFrameButton.Image")));
			this.TimeInFrameButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeInFrameButton.ImageAlign")));
			this.TimeInFrameButton.ImageIndex = ((int)(resources.GetObject("TimeInFrameButton.ImageIndex")));
			this.TimeInFrameButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeInFrameButton.ImeMode")));
			this.TimeInFrameButton.Location = ((System.Drawing.Point)(resources.GetObject("TimeInFrameButton.Location")));
			this.TimeInFrameButton.Name = "TimeInFrameButton";
			this.TimeInFrameButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeInFrameButton.RightToLeft")));
			this.TimeInFrameButton.Size = ((System.Drawing.Size)(resources.GetObject("TimeInFrameButton.Size")));
			this.TimeInFrameButton.TabIndex = ((int)(resources.GetObject("TimeInFrameButton.TabIndex")));
			this.TimeInFrameButton.Text = resources.GetString("TimeInFrameButton.Text");
			this.TimeInFrameButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeInFrameButton.TextAlign")));
			this.TimeInFrameButton.Visible = ((bool)(resources.GetObject("TimeInFrameButton.Visible")));
			// 
			// secondLabel
			// 
			this.secondLabel.AccessibleDescription = resources.GetString("secondLabel.AccessibleDescription");
			this.secondLabel.AccessibleName = resources.GetString("secondLabel.AccessibleName");
			this.secondLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("secondLabel.Anchor")));
			this.secondLabel.AutoSize = ((bool)(resources.GetObject("secondLabel.AutoSize")));
			this.secondLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("secondLabel.Dock")));
			this.secondLabel.Enabled = ((bool)(resources.GetObject("secondLabel.Enabled")));
			this.secondLabel.Font = ((System.Drawing.Font)(resources.GetObject("secondLabel.Font")));
			this.secondLabel.Image = ((System.Drawing.Image)(resources.GetObject("secondLabel.Image")));
			this.secondLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("secondLabel.ImageAlign")));
			this.secondLabel.ImageIndex = ((int)(resources.GetObject("secondLabel.ImageIndex")));
			this.secondLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("secondLabel.ImeMode")));
			this.secondLabel.Location = ((System.Drawing.Point)(resources.GetObject("secondLabel.Location")));
			this.secondLabel.Name = "secondLabel";
			this.secondLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("secondLabel.RightToLeft")));
			this.secondLabel.Size = ((System.Drawing.Size)(resources.GetObject("secondLabel.Size")));
			this.secondLabel.TabIndex = ((int)(resources.GetObject("secondLabel.TabIndex")));
			this.secondLabel.Text = resources.GetString("secondLabel.Text");
			this.secondLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("secondLabel.TextAlign")));
			this.secondLabel.Visible = ((bool)(resources.GetObject("secondLabel.Visible")));
			// 
			// minuteLabel
			// 
			this.minuteLabel.AccessibleDescription = resources.GetString("minuteLabel.AccessibleDescription");
			this.minuteLabel.AccessibleName = resources.GetString("minuteLabel.AccessibleName");
			this.minuteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("minuteLabel.Anchor")));
			this.minuteLabel.AutoSize = ((bool)(resources.GetObject("minuteLabel.AutoSize")));
			this.minuteLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("minuteLabel.Dock")));
			this.minuteLabel.Enabled = ((bool)(resources.GetObject("minuteLabel.Enabled")));
			this.minuteLabel.Font = ((System.Drawing.Font)(resources.GetObject("minuteLabel.Font")));
			this.minuteLabel.Image = ((System.Drawing.Image)(resources.GetObject("minuteLabel.Image")));
			this.minuteLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("minuteLabel.ImageAlign")));
			this.minuteLabel.ImageIndex = ((int)(resources.GetObject("minuteLabel.ImageIndex")));
			this.minuteLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("minuteLabel.ImeMode")));
			this.minuteLabel.Location = ((System.Drawing.Point)(resources.GetObject("minuteLabel.Location")));
			this.minuteLabel.Name = "minuteLabel";
			this.minuteLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("minuteLabel.RightToLeft")));
			this.minuteLabel.Size = ((System.Drawing.Size)(resources.GetObject("minuteLabel.Size")));
			this.minuteLabel.TabIndex = ((int)(resources.GetObject("minuteLabel.TabIndex")));
			this.minuteLabel.Text = resources.GetString("minuteLabel.Text");
			this.minuteLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("minuteLabel.TextAlign")));
			this.minuteLabel.Visible = ((bool)(resources.GetObject("minuteLabel.Visible")));
			// 
			// secondUpDown
			// 
			this.secondUpDown.AccessibleDescription = resources.GetString("secondUpDown.AccessibleDescription");
			this.secondUpDown.AccessibleName = resources.GetString("secondUpDown.AccessibleName");
			this.secondUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("secondUpDown.Anchor")));
			this.secondUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("secondUpDown.Dock")));
			this.secondUpDown.Enabled = ((bool)(resources.GetObject("secondUpDown.Enabled")));
			this.secondUpDown.Font = ((System.Drawing.Font)(resources.GetObject("secondUpDown.Font")));
			this.secondUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("secondUpDown.ImeMode")));
			this.secondUpDown.Location = ((System.Drawing.Point)(resources.GetObject("secondUpDown.Location")));
			this.secondUpDown.Maximum = new decimal(new int[] {
																  59,
																  0,
																  0,
																  0});
			this.secondUpDown.Name = "secondUpDown";
			this.secondUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("secondUpDown.RightToLeft")));
			this.secondUpDown.Size = ((System.Drawing.Size)(resources.GetObject("secondUpDown.Size")));
			this.secondUpDown.TabIndex = ((int)(resources.GetObject("secondUpDown.TabIndex")));
			this.secondUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("secondUpDown.TextAlign")));
			this.secondUpDown.ThousandsSeparator = ((bool)(resources.GetObject("secondUpDown.ThousandsSeparator")));
			this.secondUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("secondUpDown.UpDownAlign")));
			this.secondUpDown.Visible = ((bool)(resources.GetObject("secondUpDown.Visible")));
			// 
			// minuteUpDown
			// 
			this.minuteUpDown.AccessibleDescription = resources.GetString("minuteUpDown.AccessibleDescription");
			this.minuteUpDown.AccessibleName = resources.GetString("minuteUpDown.AccessibleName");
			this.minuteUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("minuteUpDown.Anchor")));
			this.minuteUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("minuteUpDown.Dock")));
			this.minuteUpDown.Enabled = ((bool)(resources.GetObject("minuteUpDown.Enabled")));
			this.minuteUpDown.Font = ((System.Drawing.Font)(resources.GetObject("minuteUpDown.Font")));
			this.minuteUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("minuteUpDown.ImeMode")));
			this.minuteUpDown.Location = ((System.Drawing.Point)(resources.GetObject("minuteUpDown.Location")));
			this.minuteUpDown.Maximum = new decimal(new int[] {
																  99,
																  0,
																  0,
																  0});
			this.minuteUpDown.Name = "minuteUpDown";
			this.minuteUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("minuteUpDown.RightToLeft")));
			this.minuteUpDown.Size = ((System.Drawing.Size)(resources.GetObject("minuteUpDown.Size")));
			this.minuteUpDown.TabIndex = ((int)(resources.GetObject("minuteUpDown.TabIndex")));
			this.minuteUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("minuteUpDown.TextAlign")));
			this.minuteUpDown.ThousandsSeparator = ((bool)(resources.GetObject("minuteUpDown.ThousandsSeparator")));
			this.minuteUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("minuteUpDown.UpDownAlign")));
			this.minuteUpDown.Visible = ((bool)(resources.GetObject("minuteUpDown.Visible")));
			// 
			// TimeEvent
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
			this.Name = "TimeEvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/**
		 * isEventType
		 * @returns true to indicate that this is an event role
		 **/
		public override bool isEventType()
		{
			return true;
		}
	
		/// <summary>
		/// Reads strings written by getAttributes. The first character picks the button ("T" for
		/// frame time, "P" for patient time, anything else keeps the mode default), and the rest is
		/// parsed as whole seconds even when the first character is neither letter.
		/// </summary>
		public override void UnPackAttributes(String attributes)
		{
			// Defaults to time in state in scenario mode, and to patient time otherwise, where
			// the time-in-state option is removed; so an empty attribute string or one starting
			// with "#" loads as "T" (or "P") with zero time.
			PatientTimeButton.Checked = !RuntimeModeController.IsScenarioMode();
			TimeInFrameButton.Checked = RuntimeModeController.IsScenarioMode();

			if (attributes == null)
				attributes = "";

			minuteUpDown.Value = 0;
			secondUpDown.Value = 0;

			if (attributes.Length >= 1 && !attributes.StartsWith("#"))
			{
				if (attributes.Substring(0, 1).Equals("T"))
				{
					PatientTimeButton.Checked = false;
					TimeInFrameButton.Checked = true;
				}
				else if (attributes.Substring(0, 1).Equals("P"))
				{
					PatientTimeButton.Checked = true;
					TimeInFrameButton.Checked = false;
				}
				if (attributes.Length > 1)
				{
					// Splits total seconds into minutes and seconds, e.g. "T125" gives 125 / 60 =
					// 2 minutes and 125 % 60 = 5 seconds.
					minuteUpDown.Value = int.Parse(attributes.Substring(1)) / 60;
					secondUpDown.Value = int.Parse(attributes.Substring(1)) % 60;
				}
			}

			if ( !PatientTimeButton.Checked && !TimeInFrameButton.Checked )
			{
				secondUpDown.Enabled = false;
				minuteUpDown.Enabled = false;
			}
		}

		public override void setAttributes()
		{
			// Snapshot of the current values, restored by onCancel if the user cancels.
			theCancelAttributes = getAttributes();
			
			this.Location = new System.Drawing.Point(100, 100);
		}
		
		public override String getAttributes()
		{
			// Total seconds, e.g. 2 minutes 5 seconds gives "125", so the result is "P125" or
			// "T125".
			String countdownTime = ((int)(
				this.secondUpDown.Value + 
				this.minuteUpDown.Value*60)).ToString();
			
			// A "#" prefix marks the error string, and UnPackAttributes falls back to defaults for
			// input starting with "#".
			if (PatientTimeButton.Checked)
			    return "P" + countdownTime;
			else if (TimeInFrameButton.Checked)
				return "T" + countdownTime;
			else
			    return "#Checkbox error";
		}
		
		public override String getAssociatedCode()
		{
			String countdownTime = ((int)(
				this.secondUpDown.Value + 
				this.minuteUpDown.Value*60)).ToString();
			
			// Patient time is compared with <= and state time with >=, e.g. 1 minute 30 seconds
			// gives "$PatientTime <=90" or "$StateTime >=90".
			if (PatientTimeButton.Checked)
			    return "$PatientTime <=" + countdownTime;
			else if (TimeInFrameButton.Checked)
				return "$StateTime >=" + countdownTime;
			else
			    return "#Error TimeEvent: No checkbox selected!";
		}
		
		public override String getIdentification()
		{
			String tidStr;
			
			// Pads seconds to two digits, so 2 minutes 5 seconds shows as "2:05"; the frame-time
			// label is used whenever the patient button is unchecked.
			if (secondUpDown.Value < 10)
				tidStr = "0" + secondUpDown.Value;
			else
				tidStr = secondUpDown.Value.ToString();
			
			if (PatientTimeButton.Checked)
				return Params.resTranslate("pTText") + "=" + minuteUpDown.Value + ":" + tidStr;
			else
			    return Params.resTranslate("fTText") + "=" + minuteUpDown.Value + ":" + tidStr;
		}

		protected override void onCancel()
		{
			// Re-applies the string saved by setAttributes, which puts both buttons and both
			// up-downs back.
			UnPackAttributes(this.theCancelAttributes);
		}
		
		/** 
		 * onExit
		 * called when OK button is pressed
		 **/ 
		public override void onExit()
		{
			int totalSeconds = (int)(
				this.secondUpDown.Value + 
				this.minuteUpDown.Value*60);

			// Upper limit in seconds, compared with minutes * 60 + seconds.
			int averageFrameTimeLimit = 6000; // 100 minutes = 1 hour and 40 minutes

			if (totalSeconds > averageFrameTimeLimit) // upwards out of bounds
			{
				InvalidExit(Params.resTranslate("valueOutOfRangeText"));
			}
			else if (TimeInFrameButton.Checked || PatientTimeButton.Checked)
			{
				base.onExit();
			}
			else
			{
				InvalidExit(Params.resTranslate("timeEventWarningMessageText"));
			}
		}
		
		/**
		 * TranslateGUIstrings
		 * translate all text strings relevant for the GUI and insert in their locations
		 */
		private void TranslateGUIstrings()
		{
			// Runs after InitializeComponent, so these translated texts replace the texts loaded
			// from resources.
			this.Text = Params.resTranslate("timeText");
			this.PatientTimeButton.Text = Params.resTranslate("patienttimeText") + " (" + Params.resTranslate("pTText") + ") <=";
			this.TimeInFrameButton.Text = Params.resTranslate("timeInThisFrameText") + " (" + Params.resTranslate("fTText") + ") =";
			this.minuteLabel.Text = Params.resTranslate("minText");
			this.secondLabel.Text = Params.resTranslate("secText");
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
		}
	}
}
