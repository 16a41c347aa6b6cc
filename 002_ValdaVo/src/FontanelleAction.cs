/*
 * A scenario element dialog with two radio buttons, one for the fontanelle on and one for normal,
 * whose choice drives every output. Its state is written as "1" or "0" by getAttributes and read
 * back by UnPackAttributes. getIdentification shows it as translated text, and getAssociatedCode
 * turns it into a SendAirwayControl command. The constructor builds the designer controls, then
 * selects the off button, adjusts layout and replaces the resource texts with translated strings.
 */
using System.Windows.Forms;


namespace ValdaVo
{

    /// <summary>
    /// Summary description for FontanelleAction.
    /// </summary>
    public class FontanelleAction : ScenarioElement 
	{
        /// <summary>
        /// <para>
        /// The radio button on
        /// </para>
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonOn;
        /// <summary>
        /// <para>
        /// The radio button off
        /// </para>
        /// </summary>        
        private System.Windows.Forms.RadioButton radioButtonOff;
       
        /// <summary>
        /// ValdaVo's container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// <para>
        /// This constructor just calls the InitializeComponent(/>) routine
        /// </para>
        /// </summary>
        public FontanelleAction() : base()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            //
            // Default value is radiobuttonoff checked
            //
            radioButtonOff.Checked = true;

			// Call to adjust the layout to the changes
			AdjustLayout();

            // Runs after InitializeComponent, which sets button and window texts from the form's
            // resources, so the translated strings are the ones left showing.
            TranslateGUIstrings();
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit dispose, and the null check covers
            // a missing component container. The base class is disposed in both cases.
            if( disposing ) {
                if ( components != null ) 
                    components.Dispose();
            }			
            
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// <para>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </para>
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FontanelleAction));
			this.radioButtonOn = new System.Windows.Forms.RadioButton();
			this.radioButtonOff = new System.Windows.Forms.RadioButton();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.radioButtonOff);
			this.contentPanel.Controls.Add(this.radioButtonOn);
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
			// radioButtonOn
			// 
			this.radioButtonOn.AccessibleDescription = resources.GetString("radioButtonOn.AccessibleDescription");
			this.radioButtonOn.AccessibleName = resources.GetString("radioButtonOn.AccessibleName");
			this.radioButtonOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonOn.Anchor")));
			this.radioButtonOn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonOn.Appearance")));
			this.radioButtonOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonOn.BackgroundImage")));
			this.radioButtonOn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOn.CheckAlign")));
			this.radioButtonOn.Checked = true;
			this.radioButtonOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonOn.Dock")));
			this.radioButtonOn.Enabled = ((bool)(resources.GetObject("radioButtonOn.Enabled")));
			this.radioButtonOn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonOn.FlatStyle")));
			this.radioButtonOn.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonOn.Font")));
			this.radioButtonOn.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonOn.Image")));
			this.radioButtonOn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOn.ImageAlign")));
			this.radioButtonOn.ImageIndex = ((int)(resources.GetObject("radioButtonOn.ImageIndex")));
			this.radioButtonOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonOn.ImeMode")));
			this.radioButtonOn.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonOn.Location")));
			this.radioButtonOn.Name = "radioButtonOn";
			this.radioButtonOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonOn.RightToLeft")));
			this.radioButtonOn.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonOn.Size")));
			this.radioButtonOn.TabIndex = ((int)(resources.GetObject("radioButtonOn.TabIndex")));
			this.radioButtonOn.TabStop = true;
			this.radioButtonOn.Text = resources.GetString("radioButtonOn.Text");
			this.radioButtonOn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOn.TextAlign")));
			this.radioButtonOn.Visible = ((bool)(resources.GetObject("radioButtonOn.Visible")));
			// 
			// radioButtonOff
			// 
			this.radioButtonOff.AccessibleDescription = resources.GetString("radioButtonOff.AccessibleDescription");
			this.radioButtonOff.AccessibleName = resources.GetString("radioButtonOff.AccessibleName");
			this.radioButtonOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonOff.Anchor")));
			this.radioButtonOff.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonOff.Appearance")));
			this.radioButtonOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonOff.BackgroundImage")));
			this.radioButtonOff.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOff.CheckAlign")));
			this.radioButtonOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonOff.Dock")));
			this.radioButtonOff.Enabled = ((bool)(resources.GetObject("radioButtonOff.Enabled")));
			this.radioButtonOff.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonOff.FlatStyle")));
			this.radioButtonOff.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonOff.Font")));
			this.radioButtonOff.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonOff.Image")));
			this.radioButtonOff.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOff.ImageAlign")));
			this.radioButtonOff.ImageIndex = ((int)(resources.GetObject("radioButtonOff.ImageIndex")));
			this.radioButtonOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonOff.ImeMode")));
			this.radioButtonOff.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonOff.Location")));
			this.radioButtonOff.Name = "radioButtonOff";
			this.radioButtonOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonOff.RightToLeft")));
			this.radioButtonOff.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonOff.Size")));
			this.radioButtonOff.TabIndex = ((int)(resources.GetObject("radioButtonOff.TabIndex")));
			this.radioButtonOff.Text = resources.GetString("radioButtonOff.Text");
			this.radioButtonOff.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonOff.TextAlign")));
			this.radioButtonOff.Visible = ((bool)(resources.GetObject("radioButtonOff.Visible")));
			// 
			// $this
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
			this.Name = "FontanelleAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// <para>
        /// This method is overriden so that ScenEditor can check if this element is an event type or not
        /// </para>
        /// </summary>
        /// <returns>False, since this element is not an event type</returns>
        public override bool isEventType() 
        {
            return false;
        }

 
        /// <summary>
        /// This method is overriden so that the element can restore its state from a string of attributes
        /// </summary>
        /// <param name="attributes">A string of attributes</param>
        public override void UnPackAttributes(string attributes) {
            // The elements should get a valid initializer, but to be sure
            if (attributes == null)
                attributes = "";

            // Extract attributes from string
            if( attributes.Trim().Equals("1") )                
                this.radioButtonOn.Checked = true;                
            else if( attributes.Trim().Equals("0") )
                this.radioButtonOn.Checked = false;

        }


        public override void setAttributes()
        {
            // Keeps a snapshot of the current choice in the same "1"/"0" form that
            // UnPackAttributes accepts.
            theCancelAttributes = getAttributes();
        }

        /// <summary>
        /// This method is overriden so that the element can store its state as a string of attributes
        /// </summary>
        /// <returns>A string containing the attributes</returns>
        public override string getAttributes() 
        {
            // Only radioButtonOn is read; with it unchecked the result is "0", whatever the off
            // button shows.
            if (radioButtonOn.Checked) 
            {
                 return "1";
            }
            else
            {
                return "0";
            }   
        }






        /// <summary>
        /// This method is overriden so that it can give the event form a state description
        /// </summary>
        /// <returns>The string containing the elements state description</returns>
        public override string getIdentification() 
        {
            if (radioButtonOn.Checked) 
            {
                // Uses the same translation keys as the radio button labels in
                // TranslateGUIstrings, so the description matches the text of the chosen button.
                return Params.resTranslate("Fontanelle") + ": " + Params.resTranslate("FontanelleOn");
            }
            else
            {
                return Params.resTranslate("Fontanelle") + ": " + Params.resTranslate("NormalText");
            }   
        }


        /// <summary>
        /// This method is overriden so as to send the server code that reflects its state.
        /// </summary>
        /// <returns>A string containing the server command line stubs for the element</returns>
        public override string getAssociatedCode() 
        {
            if (radioButtonOn.Checked) 
            {
                // Produces "SendAirwayControl 20 $ON"; the number is joined into the string
                // unchanged and only the $ON or $OFF token follows the radio choice.
                return ("SendAirwayControl " + 20 + " $ON");                
            }
            else
            {
                return ("SendAirwayControl " + 20 + " $OFF");
            }   
        }


        /// <summary>
        /// Called once from the constructor; the window title and the OK and Cancel captions are
        /// replaced here as well as the radio labels.
        /// </summary>
        private void TranslateGUIstrings()
        {
            this.radioButtonOn.Text = Params.resTranslate("FontanelleOn");
            this.radioButtonOff.Text = Params.resTranslate("NormalText");
            this.Text = Params.resTranslate("Fontanelle");
            this.OKButton.Text = Params.resTranslate("labelOkText");
            this.theCancelButton.Text = Params.resTranslate("labelCancelText");
            
        }
    }
}
