using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
	//*******************************************************************************************************************
	/// <summary>
	/// <remarks>Handles three-state seizures (off, tonic, tonic-clonic)</remarks>
	/// </summary>
	public class ThreeStateSeizureAction : GenericFeatureSliderAndEnableAction
	{
        private RadioButton radioOff;
		private RadioButton radioTonic;
		private RadioButton radioTonicClonic;

		#region ThreeStateSeizureAction Constructors

		public ThreeStateSeizureAction()
		{
			// The instance resources must be loaded before the resource strings are assigned and
			// before the controls are set up.
			instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(ValidGenericSliderFormResourceNames.ThreeStateSeizure);
			AssignInstanceSpecificResourceStrings();
			targetValueMultiplier = 1f;
			InitializeThreeStateSeizureComponent();
			AdjustLayout();
		}
		#endregion // end - ThreeStateSeizureAction Constructors

		/// <summary>
		/// <remarks>Adds the tonic radio button and positions and labels the seizure controls.</remarks>
		/// </summary>
		private void InitializeThreeStateSeizureComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ThreeStateSeizureAction));

            // Off and tonic-clonic reuse the base class's disable and enable buttons, so base code
            // that tests the enable button sees tonic-clonic as the enabled state.
            radioOff = radioDisable;
            radioTonicClonic = radioEnable;
            radioTonic = new System.Windows.Forms.RadioButton();
            this.contentPanel.SuspendLayout();
            // 
            // radioTonic
            // 
            this.contentPanel.Controls.Add(this.radioTonic);
            this.radioTonic.AccessibleDescription = resources.GetString("radioTonic.AccessibleDescription");
            this.radioTonic.AccessibleName = resources.GetString("radioTonic.AccessibleName");
            this.radioTonic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioTonic.Anchor")));
            this.radioTonic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioTonic.Appearance")));
            this.radioTonic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTonic.BackgroundImage")));
            this.radioTonic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioTonic.CheckAlign")));
            this.radioTonic.Checked = false;
            this.radioTonic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioTonic.Dock")));
            this.radioTonic.Enabled = ((bool)(resources.GetObject("radioTonic.Enabled")));
            this.radioTonic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioTonic.FlatStyle")));
            this.radioTonic.Font = ((System.Drawing.Font)(resources.GetObject("radioTonic.Font")));
            this.radioTonic.Image = ((System.Drawing.Image)(resources.GetObject("radioTonic.Image")));
            this.radioTonic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioTonic.ImageAlign")));
            this.radioTonic.ImageIndex = ((int)(resources.GetObject("radioTonic.ImageIndex")));
            this.radioTonic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioTonic.ImeMode")));
            this.radioTonic.Location = ((System.Drawing.Point)(resources.GetObject("radioTonic.Location")));
            this.radioTonic.Name = "radioTonic";
            this.radioTonic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioTonic.RightToLeft")));
            this.radioTonic.Size = ((System.Drawing.Size)(resources.GetObject("radioTonic.Size")));
            this.radioTonic.TabIndex = ((int)(resources.GetObject("radioTonic.TabIndex")));
            this.radioTonic.TabStop = true;
            // The resource holds a translation key rather than display text. The same applies to
            // the texts of the other two buttons.
            this.radioTonic.Text = Params.resTranslate(resources.GetString("radioTonic.Text"));
            this.radioTonic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioTonic.TextAlign")));
            this.radioTonic.Visible = ((bool)(resources.GetObject("radioTonic.Visible")));
            // Tonic is wired to the same handler so the slider also follows changes to this
            // button.
            this.radioTonic.CheckedChanged += new System.EventHandler(this.radioTonicClonic_CheckedChanged);

            radioOff.Text = Params.resTranslate(resources.GetString("radioOff.Text"));
            radioTonicClonic.Text = Params.resTranslate(resources.GetString("radioTonicClonic.Text"));

            radioOff.Location = ((System.Drawing.Point)(resources.GetObject("radioOff.Location")));
            radioTonicClonic.Location = ((System.Drawing.Point)(resources.GetObject("radioTonicClonic.Location")));
            targetPressureBar.Location = ((System.Drawing.Point)(resources.GetObject("pressureSlider.Location")));
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		/// <summary>
		/// <remarks>The override function to handle a state change of the radio buttons.
		/// Overrides the function in the base class</remarks>
		/// </summary>
		protected override void radioEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Depending on state, enable or disable the slider
			if (radioTonic.Checked || radioTonicClonic.Checked)
			{
				// The slider and its value display are switched together. While no button is
				// checked, both keep their current state.
				targetPressureBar.Enabled = true;
				currentPressureTarget.Enabled = true;
			}
			else if (radioOff.Checked)
			{
				targetPressureBar.Enabled = false;
				currentPressureTarget.Enabled = false;
			}
		}

		/// <summary>
		/// <remarks>Event Handler for Checked of radioTonic</remarks>
		/// </summary>
		private void radioTonicClonic_CheckedChanged(object sender, System.EventArgs e)
		{
			this.radioEnable_CheckedChanged(sender, e);
		}

		/// <summary>
		/// <remarks>Given the two parts passed in through attributes, set the controls
		/// accordingly: the seizure state and the slider position.</remarks>
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			// Parse the feature enable and the slider position.
			if (attributes == null) attributes = "";
			// The text has the form "state;value". State 0 is off, 1 is tonic-clonic and 2 is
			// tonic. The limit of 2 keeps any further ';' in the value part.
			string[] arr = attributes.Split(new char[] { ';' }, 2);

			// If there's a 1 in the array, then this event is enabled. Otherwise, its off.
			if (arr[0].Trim().Equals("1"))
			{ 
				// Tonic-Clonic
				radioTonicClonic.Checked = true;
				// Enable the pressureslider
				targetPressureBar.Enabled = true;
			}
			else if (arr[0].Trim().Equals("0"))
			{
				// Off
				radioOff.Checked = true;
				// Disable the pressureslider
				targetPressureBar.Enabled = false;
			}
			else if (arr[0].Trim().Equals("2"))
			{
				// Tonic
				radioTonic.Checked = true;
				// Enable the pressureslider
				targetPressureBar.Enabled = true;
			}
			
			// If it made it past the event's start position in the string, the position for the bar, it
			// must have a slider assignment as well. Assign it.
			if (arr.Length == 2)
			{
				// A value that is not a plain integer makes Int32.Parse throw. Values outside the
				// range are clamped to 0 through Maximum, so the stored -1 of the off state loads
				// as 0.
				int tPressureValue = System.Int32.Parse(arr[1].Trim());
				// make sure the pressure value isn't out of bounds
				if(tPressureValue > targetPressureBar.Maximum) 
					targetPressureBar.Value = targetPressureBar.Maximum;
				else if(tPressureValue < 0) 
					targetPressureBar.Value = 0;
				else targetPressureBar.Value = tPressureValue;
			}
			// Done!
		}

		/// <summary>
		/// <remarks>Returns the attributes for this form - according to format</remarks>
		/// </summary>
		public override string getAttributes()
		{
			string tString = "";
			// First, build the attributes for this particular event
			if (radioOff.Checked)
			{
				// -1 fills the value position so the text always has two parts.
				tString = "0;-1"; // Disabled.. 
			}
			else if (radioTonicClonic.Checked)
			{
				// Enabled - need to send a 1, and the slider value.
				tString = "1;" + targetPressureBar.Value;
			}
			else
			{
				// This branch covers tonic, and it also covers the case where no button is
				// checked. For example, tonic with the slider at 35 gives "2;35".
				tString = "2;" + targetPressureBar.Value;
			}
			
			return tString;
		}

		/// <summary>
		/// <remarks>Does the same thing as before, but uses the component's values to determine</remarks>
		/// </summary>
		public override string getIdentification()
		{
			string tString = Params.resTranslate(instanceSpecificResources.GetString("ident")) + ": ";
			if (radioTonicClonic.Checked)
			{
				// The tonic-clonic value is scaled by targetValueMultiplier. Because the
				// constructor sets that multiplier to 1, the text matches the tonic branch.
				tString += Params.resTranslate("ThreeStateSeizureTonicClonicId") + ", " + 
					(targetPressureBar.Value*targetValueMultiplier).ToString("F0") + currentPressureTargetUnitText;
			}
			else if (radioOff.Checked)
				tString += Params.resTranslate("ThreeStateSeizureOffId");	
			else {
				tString += Params.resTranslate("ThreeStateSeizureTonicId") + ", " + targetPressureBar.Value +
					currentPressureTargetUnitText;
			}

			// Once identification is done, return a string that will work with the old parser
			return tString;
		}

		/// <summary>
		/// <remarks>Build the appropriate string that represents the send commands for this form. Looks up
		/// the send commands in the instance resource and appends the state and the value of the slider
		/// (respectively)</remarks>
		/// </summary>
		public override string getAssociatedCode()
		{
			// The state command and the target command are separated by a tab. Off sends only the
			// state command.
			string tString = instanceSpecificResources.GetString("sendStateString") + " ",
				targString = "\t" + instanceSpecificResources.GetString("sendTargetString") + " ";

			if (radioTonicClonic.Checked)
			{
				// Tonic clonic. Return the appropriate string.
				return tString + "$TONICCLONIC" + targString + targetPressureBar.Value;
			}
			else if (radioOff.Checked)
			{
				// Off.
				return tString + "$OFF";
			}
			else
			{
				// Tonic state.. return the appropriate string
				return tString + "$TONIC" + targString + targetPressureBar.Value;
			}
		}
	
		/// <summary>
		/// <para>TranslateGUIStrings uses the instance resource to get the appropriate window title.</para>
		/// </summary>
		protected override void TranslateGUIStrings() 
		{
			// Only the window title is set here; the button texts were translated when the
			// controls were set up.
			this.Text = Params.resTranslate(instanceSpecificResources.GetString("windowTitle"));
		}
	}//*********************************************************************************************
}
