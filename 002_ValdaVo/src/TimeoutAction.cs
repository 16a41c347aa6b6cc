/*
 * Edits a scenario action that sets, raises or lowers the TCL variable PatientTime by a duration
 * entered as minutes and seconds. Three radio buttons choose the mode, and their shared
 * CheckedChanged handler moves the time controls onto the checked button's row. The state
 * round-trips as a string: getAttributes writes '=', '+' or '-' followed by the total seconds, and
 * UnPackAttributes parses it back. setAttributes stores that string so onCancel can restore it.
 * getAssociatedCode turns the same state into TCL, getIdentification turns it into a display
 * label, and onExit blocks totals above 6000 seconds.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for TimeoutAction.
	/// </summary>
	///
	public class TimeoutAction : ValdaVo.ScenarioElement
	{
		//Controls
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.Label minuteLabel;
		private ValdaVo.FormattedNumericUpDown secondUpDown;
		private ValdaVo.FormattedNumericUpDown minuteUpDown;
		private System.Windows.Forms.RadioButton radioSetTimeOut;
		private System.Windows.Forms.RadioButton radioAddTimeOut;
		private System.Windows.Forms.RadioButton radioSubTimeOut;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Handlers are attached only after InitializeComponent, so the designer's initial check of
		/// radioSetTimeOut does not trigger OnRadioButtonsChanged.
		/// </summary>
		public TimeoutAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeEventHandlers();
			AdjustLayout();
			TranslateGUIstrings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// One delegate instance is shared by all three radio buttons, so a single handler serves
		/// every mode change.
		/// </summary>
		private event System.EventHandler radioButtonsChangedEventHandler;

		protected void InitializeEventHandlers()
		{
			radioButtonsChangedEventHandler = new System.EventHandler(OnRadioButtonsChanged);
			radioSetTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
			radioAddTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
			radioSubTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeoutAction));
			this.radioSetTimeOut = new System.Windows.Forms.RadioButton();
			this.radioAddTimeOut = new System.Windows.Forms.RadioButton();
			this.radioSubTimeOut = new System.Windows.Forms.RadioButton();
			this.secondLabel = new System.Windows.Forms.Label();
			this.minuteLabel = new System.Windows.Forms.Label();
			this.secondUpDown = new ValdaVo.FormattedNumericUpDown();
			this.minuteUpDown = new ValdaVo.FormattedNumericUpDown();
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
			this.contentPanel.Controls.Add(this.radioSubTimeOut);
			this.contentPanel.Controls.Add(this.radioAddTimeOut);
			this.contentPanel.Controls.Add(this.radioSetTimeOut);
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
			// radioSetTimeOut
			// 
			this.radioSetTimeOut.AccessibleDescription = resources.GetString("radioSetTimeOut.AccessibleDescription");
			this.radioSetTimeOut.AccessibleName = resources.GetString("radioSetTimeOut.AccessibleName");
			this.radioSetTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioSetTimeOut.Anchor")));
			this.radioSetTimeOut.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioSetTimeOut.Appearance")));
			this.radioSetTimeOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioSetTimeOut.BackgroundImage")));
			this.radioSetTimeOut.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSetTimeOut.CheckAlign")));
			this.radioSetTimeOut.Checked = true;
			this.radioSetTimeOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioSetTimeOut.Dock")));
			this.radioSetTimeOut.Enabled = ((bool)(resources.GetObject("radioSetTimeOut.Enabled")));
			this.radioSetTimeOut.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioSetTimeOut.FlatStyle")));
			this.radioSetTimeOut.Font = ((System.Drawing.Font)(resources.GetObject("radioSetTimeOut.Font")));
			this.radioSetTimeOut.Image = ((System.Drawing.Image)(resources.GetObject("radioSetTimeOut.Image")));
			this.radioSetTimeOut.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSetTimeOut.ImageAlign")));
			this.radioSetTimeOut.ImageIndex = ((int)(resources.GetObject("radioSetTimeOut.ImageIndex")));
			this.radioSetTimeOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioSetTimeOut.ImeMode")));
			this.radioSetTimeOut.Location = ((System.Drawing.Point)(resources.GetObject("radioSetTimeOut.Location")));
			this.radioSetTimeOut.Name = "radioSetTimeOut";
			this.radioSetTimeOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioSetTimeOut.RightToLeft")));
			this.radioSetTimeOut.Size = ((System.Drawing.Size)(resources.GetObject("radioSetTimeOut.Size")));
			this.radioSetTimeOut.TabIndex = ((int)(resources.GetObject("radioSetTimeOut.TabIndex")));
			this.radioSetTimeOut.TabStop = true;
			this.radioSetTimeOut.Text = resources.GetString("radioSetTimeOut.Text");
			this.radioSetTimeOut.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSetTimeOut.TextAlign")));
			this.radioSetTimeOut.Visible = ((bool)(resources.GetObject("radioSetTimeOut.Visible")));
			// 
			// radioAddTimeOut
			// 
			this.radioAddTimeOut.AccessibleDescription = resources.GetString("radioAddTimeOut.AccessibleDescription");
			this.radioAddTimeOut.AccessibleName = resources.GetString("radioAddTimeOut.AccessibleName");
			this.radioAddTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAddTimeOut.Anchor")));
			this.radioAddTimeOut.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAddTimeOut.Appearance")));
			this.radioAddTimeOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAddTimeOut.BackgroundImage")));
			this.radioAddTimeOut.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAddTimeOut.CheckAlign")));
			this.radioAddTimeOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAddTimeOut.Dock")));
			this.radioAddTimeOut.Enabled = ((bool)(resources.GetObject("radioAddTimeOut.Enabled")));
			this.radioAddTimeOut.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAddTimeOut.FlatStyle")));
			this.radioAddTimeOut.Font = ((System.Drawing.Font)(resources.GetObject("radioAddTimeOut.Font")));
			this.radioAddTimeOut.Image = ((System.Drawing.Image)(resources.GetObject("radioAddTimeOut.Image")));
			this.radioAddTimeOut.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAddTimeOut.ImageAlign")));
			this.radioAddTimeOut.ImageIndex = ((int)(resources.GetObject("radioAddTimeOut.ImageIndex")));
			this.radioAddTimeOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAddTimeOut.ImeMode")));
			this.radioAddTimeOut.Location = ((System.Drawing.Point)(resources.GetObject("radioAddTimeOut.Location")));
			this.radioAddTimeOut.Name = "radioAddTimeOut";
			this.radioAddTimeOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAddTimeOut.RightToLeft")));
			this.radioAddTimeOut.Size = ((System.Drawing.Size)(resources.GetObject("radioAddTimeOut.Size")));
			this.radioAddTimeOut.TabIndex = ((int)(resources.GetObject("radioAddTimeOut.TabIndex")));
			this.radioAddTimeOut.Text = resources.GetString("radioAddTimeOut.Text");
			this.radioAddTimeOut.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAddTimeOut.TextAlign")));
			this.radioAddTimeOut.Visible = ((bool)(resources.GetObject("radioAddTimeOut.Visible")));
			// 
			// radioSubTimeOut
			// 
			this.radioSubTimeOut.AccessibleDescription = resources.GetString("radioSubTimeOut.AccessibleDescription");
			this.radioSubTimeOut.AccessibleName = resources.GetString("radioSubTimeOut.AccessibleName");
			this.radioSubTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioSubTimeOut.Anchor")));
			this.radioSubTimeOut.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioSubTimeOut.Appearance")));
			this.radioSubTimeOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioSubTimeOut.BackgroundImage")));
			this.radioSubTimeOut.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSubTimeOut.CheckAlign")));
			this.radioSubTimeOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioSubTimeOut.Dock")));
			this.radioSubTimeOut.Enabled = ((bool)(resources.GetObject("radioSubTimeOut.Enabled")));
			this.radioSubTimeOut.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioSubTimeOut.FlatStyle")));
			this.radioSubTimeOut.Font = ((System.Drawing.Font)(resources.GetObject("radioSubTimeOut.Font")));
			this.radioSubTimeOut.Image = ((System.Drawing.Image)(resources.GetObject("radioSubTimeOut.Image")));
			this.radioSubTimeOut.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSubTimeOut.ImageAlign")));
			this.radioSubTimeOut.ImageIndex = ((int)(resources.GetObject("radioSubTimeOut.ImageIndex")));
			this.radioSubTimeOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioSubTimeOut.ImeMode")));
			this.radioSubTimeOut.Location = ((System.Drawing.Point)(resources.GetObject("radioSubTimeOut.Location")));
			this.radioSubTimeOut.Name = "radioSubTimeOut";
			this.radioSubTimeOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioSubTimeOut.RightToLeft")));
			this.radioSubTimeOut.Size = ((System.Drawing.Size)(resources.GetObject("radioSubTimeOut.Size")));
			this.radioSubTimeOut.TabIndex = ((int)(resources.GetObject("radioSubTimeOut.TabIndex")));
			this.radioSubTimeOut.Text = resources.GetString("radioSubTimeOut.Text");
			this.radioSubTimeOut.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSubTimeOut.TextAlign")));
			this.radioSubTimeOut.Visible = ((bool)(resources.GetObject("radioSubTimeOut.Visible")));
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
			// TimeoutAction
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
			this.Name = "TimeoutAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called when one of the radioButtons change so that the GUI positions
		/// can be correctly aligned
		/// </summary>
		protected void OnRadioButtonsChanged(System.Object sender, System.EventArgs e)
		{
			// A mode change fires CheckedChanged twice, once for the button being unchecked and
			// once for the newly checked one; only the checked button moves the controls. For
			// example, a button at Y 40 places all four time controls at Y 36.
			RadioButton isClicked = (RadioButton)sender;
			if (isClicked.Checked)
			{
				minuteLabel.Location = new Point(minuteLabel.Location.X,isClicked.Location.Y - 4);
				minuteUpDown.Location = new Point(minuteUpDown.Location.X,isClicked.Location.Y-4);
				secondLabel.Location = new Point(secondLabel.Location.X,isClicked.Location.Y - 4);
				secondUpDown.Location = new Point(secondUpDown.Location.X,isClicked.Location.Y-4);
			}

		}

		/// <summary>
		///  Return true if this is an event, false if an action
		/// </summary>
		/// <returns></returns>
		public override bool isEventType()
		{
			return false;
		}

		/// <summary>
		/// Gets the attributes and sets the GUI components properly
		/// </summary>
		/// <param name="attributes">Attributes string</param>
		public override void UnPackAttributes(string attributes)
		{
			// The controls are reset first, to set mode with 1 minute 0 seconds, so an empty
			// string leaves these defaults and a string with only a sign character keeps the 1:00
			// time.
			radioSetTimeOut.Checked = true;
			radioAddTimeOut.Checked = false;
			radioSubTimeOut.Checked = false;
			minuteUpDown.Value = new Decimal(1);
			secondUpDown.Value = new Decimal(0);
			if (attributes.Length >= 1)
			{
				// Only the first character selects the mode; an unrecognised character leaves set
				// mode checked, but the rest of the string is still parsed.
				if (attributes.Substring(0,1).Equals("="))//hardSetTimeOut
					radioSetTimeOut.Checked = true;
				else if (attributes.Substring(0,1).Equals("+"))//adding the extra minutes and seconds to the timeout
					radioAddTimeOut.Checked = true;
				else if (attributes.Substring(0,1).Equals("-"))//removing the extra minutes and seconds to the timeout
					radioSubTimeOut.Checked = true; 

				if (attributes.Length > 1)
				{
					// The text after the sign is total seconds, for example "+95" gives 95 % 60 =
					// 35 seconds and 95 / 60 = 1 minute. Non-numeric text makes int.Parse throw,
					// and a result above an up-down's Maximum makes the Value setter throw.
					int value = int.Parse(attributes.Substring(1));
					secondUpDown.Value = (Decimal) (value % 60);
					minuteUpDown.Value = (Decimal) (value / 60);
				}
			}
		}

		/// <summary>
		/// Sets the permanent attributes to those returned by getAttribures
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();    
		}

		/// <summary>
		/// Gets the attributes of this module in string form.
		/// </summary>
		/// <returns>Returns attributes string</returns>
		public override string getAttributes()
		{
			string attributes = "";

			// For example, 2 minutes 5 seconds in add mode gives 125 and the string "+125", which
			// UnPackAttributes reads back to the same state.
			int mins_plus_secs = (int) minuteUpDown.Value * 60 + (int) secondUpDown.Value;
			string totalTimeString = mins_plus_secs.ToString();

			if (radioSubTimeOut.Checked)//Subtracting the extra minutes and seconds to the timeout
			{
				attributes = "-";
			}
			else if (radioAddTimeOut.Checked)//Ading the extra minutes and seconds to the timeout
			{
				attributes = "+";
			}
			else//Hard setting to these values
			{
				attributes = "=";
			}

			return attributes + totalTimeString;
		}

		/// <summary>
		/// Called when user hits OK button.  Allows module to enable and OK button.
		/// Gets the TCL code associated with this module.
		/// </summary>
		/// <returns>tcl code associated with module.  Null is returned if module is not allowed to exit</returns>
		public override string getAssociatedCode()
		{
			string theCode = "";

			int mins_plus_secs = (int) minuteUpDown.Value * 60 + (int) secondUpDown.Value;
			string totalTimeString = mins_plus_secs.ToString();

			if (radioSubTimeOut.Checked)//Subtracting the extra minutes and seconds from the timeout
			{
				// The subtraction is clamped at zero: with PatientTime 100 and a total of 125 the
				// variable becomes 0, while with PatientTime 200 it becomes 75.
				theCode = theCode + "if { $PatientTime < "+totalTimeString+" } { ";
				theCode = theCode + "set PatientTime 0 } else { set PatientTime [ expr $PatientTime - ";
				theCode = theCode + totalTimeString + " ] } ";
			}
			else if (radioAddTimeOut.Checked)//Ading the extra minutes and seconds to the timeout
			{
				theCode = "set PatientTime [ expr $PatientTime + "+ totalTimeString +" ] ";
			}
			else//Hard setting to these values
			{
				theCode = "set PatientTime "+totalTimeString;
			}
			return theCode;
		}

		/// <summary>
		/// Gets the string that identifies the module.  This is used mainly in the simulation editor.
		/// </summary>
		/// <returns></returns>
		public override string getIdentification()
		{
			String theReturnString;
			if (radioSubTimeOut.Checked)
				theReturnString = Params.resTranslate("subTimeoutText");
			else if (radioAddTimeOut.Checked)
				theReturnString = Params.resTranslate("addTimeoutText");
			else
				theReturnString = Params.resTranslate("setTimeoutText");
			// Pads each value to two digits, so 5 minutes 7 seconds shows as "05" and "07" between
			// the translated unit texts.
			if(this.minuteUpDown.Value < 10)
				theReturnString += "0";
			theReturnString += this.minuteUpDown.Value.ToString();
			theReturnString +=  " " + Params.resTranslate("minuteText") + " ";
			if(this.secondUpDown.Value <10)
				theReturnString += "0";
			theReturnString += this.secondUpDown.Value.ToString() + " " + Params.resTranslate("shortForTimeUnitText");
			return theReturnString;
		}

		/// <summary>
		/// Overridden onExit method.  Refuses to exit when the total time is out of range.
		/// </summary>
		public override  void onExit()
		{
			int totalTime = (int)this.minuteUpDown.Value * 60 + (int)this.secondUpDown.Value;
			// Above 6000 seconds InvalidExit is called and base.onExit is skipped, so the module
			// does not close.
			if (totalTime > 6000)
			{
				this.InvalidExit(Params.resTranslate("valueOutOfRangeText"), Params.resTranslate("titleTimeEventText"));
				return;
			}
			base.onExit ();
		}

		/// <summary>
		/// Hides module and unpacks old attributes as to reset to original state.
		/// </summary>
		protected override void onCancel()
		{
			// Reloads the string last saved by setAttributes, which puts the radio buttons and the
			// up-downs back to their state before this edit.
			UnPackAttributes(this.theCancelAttributes);
		}

		/// <summary>
		/// Runs last in the constructor and overwrites the texts the designer loaded from the
		/// resource file.
		/// </summary>
		private void TranslateGUIstrings()
		{
			radioSetTimeOut.Text = Params.resTranslate("radioSetTimeoutText");
			radioAddTimeOut.Text = Params.resTranslate("radioAddTimeoutText");
			radioSubTimeOut.Text = Params.resTranslate("radioSubTimeouttext");
			secondLabel.Text = Params.resTranslate("secText");
			minuteLabel.Text = Params.resTranslate("minText");
			this.Text = Params.resTranslate("timeoutActionToolText");
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
		}
	}
}
