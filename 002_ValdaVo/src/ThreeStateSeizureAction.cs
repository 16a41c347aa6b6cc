using System.Resources;
using System.Windows.Forms;
using System;


namespace ValdaVo
{


    /// <summary>
    /// Summary description for ThreeStateSeizure.
    /// </summary>
    public class ThreeStateSeizureAction : GenericFeatureSliderAndEnableAction
    {
        /// <summary>
        /// The RadioButton that indicates the off state
        /// </summary>
        private RadioButton radioOff;
        /// <summary>
        /// The RadioButton that indicates the tonic-clonic state
        /// </summary>
        private RadioButton radioTonicClonic;
        /// <summary>
        /// The RadioButton that indicates the tonic state
        /// </summary>       
        private RadioButton radioTonic;

        /// <summary>
        /// The order matters: the resource manager must be set before the strings are assigned. The
        /// multiplier of 1 makes the description show the raw slider value.
        /// </summary>
        public ThreeStateSeizureAction() : base()
        {
            instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(ValidGenericSliderFormResourceNames.ThreeStateSeizure);

            AssignInstanceSpecificResourceStrings();

            targetValueMultiplier = 1F;

            InitializeThreeStateSeizureComponent();

            // Call to match the layout to the new flow layout panel 
            AdjustLayout();
        }


        /// <summary>
        /// The routine that sets up the GUI elements
        /// </summary>
        private void InitializeThreeStateSeizureComponent()
        {

            ResourceManager RM = new ResourceManager(typeof(ThreeStateSeizureAction));

            // Off and tonic-clonic reuse the base class's disable and enable radio buttons. Only
            // the tonic button is a new control.
            radioOff = radioDisable;


            radioTonicClonic = radioEnable;

            // The tonic radio button
            this.radioTonic = new RadioButton();


            // Layout stays suspended while the tonic button is added and the buttons and slider
            // are moved. This panel is resumed at the end of the method.
            contentPanel.SuspendLayout();

            //
            // Add the radio button tonic
            //
            contentPanel.Controls.Add(this.radioTonic);
            radioTonic.AccessibleDescription = ((string)(RM.GetString("radioTonic.AccessibleDescription")));
            radioTonic.AccessibleName = ((string)(RM.GetString("radioTonic.AccessibleName")));
            radioTonic.Anchor = ((AnchorStyles)(RM.GetObject("radioTonic.Anchor")));
            radioTonic.Appearance = ((Appearance)(RM.GetObject("radioTonic.Appearance")));
            radioTonic.BackgroundImage = ((System.Drawing.Image)(RM.GetObject("radioTonic.BackgroundImage")));
            radioTonic.CheckAlign = ((System.Drawing.ContentAlignment)(RM.GetObject("radioTonic.CheckAlign")));
            radioTonic.Checked = false;
            radioTonic.Dock = ((DockStyle)(RM.GetObject("radioTonic.Dock")));
            radioTonic.Enabled = ((bool)(RM.GetObject("radioTonic.Enabled")));
            radioTonic.FlatStyle = ((FlatStyle)(RM.GetObject("radioTonic.FlatStyle")));
            radioTonic.Font = ((System.Drawing.Font)(RM.GetObject("radioTonic.Font")));
            radioTonic.Image = ((System.Drawing.Image)(RM.GetObject("radioTonic.Image")));
            radioTonic.ImageAlign = ((System.Drawing.ContentAlignment)(RM.GetObject("radioTonic.ImageAlign")));
            radioTonic.ImageIndex = ((int)(RM.GetObject("radioTonic.ImageIndex")));
            radioTonic.ImeMode = ((ImeMode)(RM.GetObject("radioTonic.ImeMode")));
            radioTonic.Location = ((System.Drawing.Point)(RM.GetObject("radioTonic.Location")));
            radioTonic.Name = "radioTonic";
            radioTonic.RightToLeft = ((RightToLeft)(RM.GetObject("radioTonic.RightToLeft")));
            radioTonic.Size = ((System.Drawing.Size)(RM.GetObject("radioTonic.Size")));
            radioTonic.TabIndex = ((int)(RM.GetObject("radioTonic.TabIndex")));
            radioTonic.TabStop = true;
            radioTonic.Text = Params.resTranslate(RM.GetString("radioTonic.Text"));
            radioTonic.TextAlign = ((System.Drawing.ContentAlignment)(RM.GetObject("radioTonic.TextAlign")));
            radioTonic.Visible = ((bool)(RM.GetObject("radioTonic.Visible")));
            // The tonic button shares the tonic-clonic handler, which forwards to
            // radioEnable_CheckedChanged. Selecting tonic therefore also enables the slider.
            radioTonic.CheckedChanged += new System.EventHandler(this.radioTonicClonic_CheckedChanged);



            // Translate radio button strings
            radioOff.Text = Params.resTranslate(RM.GetString("radioOff.Text"));
            radioTonicClonic.Text = Params.resTranslate(RM.GetString("radioTonicClonic.Text"));

            // Move radio buttons to new locations
            radioOff.Location = (System.Drawing.Point)RM.GetObject("radioOff.Location");
            radioTonicClonic.Location = (System.Drawing.Point)RM.GetObject("radioTonicClonic.Location");
            targetPressureBar.Location = (System.Drawing.Point)RM.GetObject("pressureSlider.Location");

            // Resume the layout of the panel
            contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// This function enables or disables the slider when the radiobutton on/off are checked
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        protected override void radioEnable_CheckedChanged(System.Object sender, System.EventArgs e) {
            // Either seizure state enables the slider and target display, and off disables them.
            // If no button is checked, both stay as they were.
            if (radioTonic.Checked || radioTonicClonic.Checked) {
                targetPressureBar.Enabled = true;
                currentPressureTarget.Enabled = true;
            } else if (radioOff.Checked) {
                targetPressureBar.Enabled = false;
                currentPressureTarget.Enabled = false;
            }
        }

        private void radioTonicClonic_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            radioEnable_CheckedChanged(sender, e);
        }

        /// <summary>
        /// This function unpacks the attributes
        /// </summary>
        /// <param name="attributes">A string of attributes</param>
        public override void UnPackAttributes(string attributes)
        {
            if (attributes == null)
                attributes = "";

            // The split yields at most two parts, the state code and the target. For example
            // "1;40" gives state 1 and target 40. Null or empty input leaves the radio buttons
            // unchanged.
            string[] parameters = attributes.Split(new Char[] { (char)';' }, 2);

            // The state codes are 0 for off, 1 for tonic-clonic and 2 for tonic. Any other code
            // leaves the current selection as it is.
            if (parameters[0].Trim().Equals("1")) {
                radioTonicClonic.Checked = true;
                targetPressureBar.Enabled = true;
            } else if (parameters[0].Trim().Equals("0")) {
                radioOff.Checked = true;
                targetPressureBar.Enabled = false;
            } else if (parameters[0].Trim().Equals("2")) {
                radioTonic.Checked = true;
                targetPressureBar.Enabled = true;
            }

            if (parameters.Length == 2)
            {
                // This throws if the target part is not an integer. The off state is saved with a
                // target of -1, so "0;-1" restores off with the slider at 0.
                int value = int.Parse(parameters[1].Trim());

                // The value is clamped to 0 through the slider's Maximum before it is assigned.
                if (value > targetPressureBar.Maximum)
                {
                    targetPressureBar.Value = targetPressureBar.Maximum;
                } // End of IF_Then

                else if (value < 0)
                {
                    targetPressureBar.Value = 0;
                } // End of ELSE_IF

                else
                    targetPressureBar.Value = value;

            } // End of IF_Then
        }

        /// <summary>
        /// This function retrieves the attributes
        /// </summary>
        /// <returns>An attribute string</returns>
        public override string getAttributes() {
            string retval;

            // Compose attribute string from radiobuttons and targetPressureBars
            if (radioOff.Checked) {
                // Off always stores -1 as its target, because the slider value has no meaning in
                // that state.
                retval = "0" + ";" + "-1";
            } else if (radioTonicClonic.Checked) {
                retval = "1" + ";" + targetPressureBar.Value;
            } else {
                retval = "2" + ";" + targetPressureBar.Value;
            }

            return retval;
        }

        /// <summary>
        /// This function retrieves the state of the element such for the event form
        /// </summary>
        /// <returns>The control's state's description</returns>
        public override string getIdentification()
        {
            string description = Params.resTranslate(instanceSpecificResources.GetString("ident")) + ": ";

            if (radioTonicClonic.Checked) {
                // Tonic-clonic scales the value by targetValueMultiplier, but tonic prints the raw
                // value. With the multiplier at 1, both show a value of 40 as "40" followed by the
                // unit.
                description = description + Params.resTranslate("ThreeStateSeizureTonicClonicId") 
                                + ", " + (targetPressureBar.Value * targetValueMultiplier).ToString("F0") + currentPressureTargetUnitText;
            } else if (radioOff.Checked) {
                description += Params.resTranslate("ThreeStateSeizureOffId");
            } else {
                description = description + Params.resTranslate("ThreeStateSeizureTonicId") + ", " + targetPressureBar.Value + currentPressureTargetUnitText;
            }

            return description;
        }


        /// <summary>
        /// This function retrieves the code for the server
        /// </summary>
        /// <returns>The string of code for the server</returns>
        public override string getAssociatedCode() {
            // The command is "<state> $TONICCLONIC\t<target> 40" or the $TONIC equivalent. Off
            // sends only "<state> $OFF", with no target.
            string serverCode = instanceSpecificResources.GetString("sendStateString") + " ";
            
            string append = "\t" + instanceSpecificResources.GetString("sendTargetString") + " ";

            if (radioTonicClonic.Checked) {
                return serverCode + "$TONICCLONIC" + append + targetPressureBar.Value;
            } else if (radioOff.Checked) {
                return serverCode + "$OFF";
            } else {
                return serverCode + "$TONIC" + append + targetPressureBar.Value;
            }
        }

        /// <summary>
        /// The title comes from the instance-specific resources, not from this class's own
        /// resources.
        /// </summary>
        protected override void TranslateGUIStrings() 
        {
            this.Text = Params.resTranslate(instanceSpecificResources.GetString("windowTitle"));
        }
	}
}
