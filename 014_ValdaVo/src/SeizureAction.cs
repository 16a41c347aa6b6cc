/*
 * A scenario element that edits a two-state seizure setting with a pair of radio buttons. The
 * constructor builds the controls from resources, starts on Off, then adjusts layout and
 * translates texts. The state is stored as the attribute string "1" or "0", read back by
 * UnPackAttributes. It is also shown as a translated label and emitted as a command line.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
    public class SeizureAction : ScenarioElement
    {
        private System.Windows.Forms.RadioButton radSeizureOn;
        private System.Windows.Forms.RadioButton radSeizureOff;

        private System.ComponentModel.IContainer components = null;
			
        public SeizureAction()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The designer code checks radSeizureOn, so this overrides it and a new element starts
            // as Off.
            radSeizureOff.Checked = true;
            AdjustLayout();
            // Runs after InitializeComponent so the translated texts replace the ones loaded from
            // resources.
            TranslateGUIStrings();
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeizureAction));
            this.radSeizureOn = new System.Windows.Forms.RadioButton();
            this.radSeizureOff = new System.Windows.Forms.RadioButton();
            this.contentPanel.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.radSeizureOff);
            this.contentPanel.Controls.Add(this.radSeizureOn);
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
            // radSeizureOn
            // 
            this.radSeizureOn.AccessibleDescription = resources.GetString("radSeizureOn.AccessibleDescription");
            this.radSeizureOn.AccessibleName = resources.GetString("radSeizureOn.AccessibleName");
            this.radSeizureOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSeizureOn.Anchor")));
            this.radSeizureOn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSeizureOn.Appearance")));
            this.radSeizureOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSeizureOn.BackgroundImage")));
            this.radSeizureOn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOn.CheckAlign")));
            this.radSeizureOn.Checked = true;
            this.radSeizureOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSeizureOn.Dock")));
            this.radSeizureOn.Enabled = ((bool)(resources.GetObject("radSeizureOn.Enabled")));
            this.radSeizureOn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSeizureOn.FlatStyle")));
            this.radSeizureOn.Font = ((System.Drawing.Font)(resources.GetObject("radSeizureOn.Font")));
            this.radSeizureOn.Image = ((System.Drawing.Image)(resources.GetObject("radSeizureOn.Image")));
            this.radSeizureOn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOn.ImageAlign")));
            this.radSeizureOn.ImageIndex = ((int)(resources.GetObject("radSeizureOn.ImageIndex")));
            this.radSeizureOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSeizureOn.ImeMode")));
            this.radSeizureOn.Location = ((System.Drawing.Point)(resources.GetObject("radSeizureOn.Location")));
            this.radSeizureOn.Name = "radSeizureOn";
            this.radSeizureOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSeizureOn.RightToLeft")));
            this.radSeizureOn.Size = ((System.Drawing.Size)(resources.GetObject("radSeizureOn.Size")));
            this.radSeizureOn.TabIndex = ((int)(resources.GetObject("radSeizureOn.TabIndex")));
            this.radSeizureOn.TabStop = true;
            this.radSeizureOn.Text = resources.GetString("radSeizureOn.Text");
            this.radSeizureOn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOn.TextAlign")));
            this.radSeizureOn.Visible = ((bool)(resources.GetObject("radSeizureOn.Visible")));
            // 
            // radSeizureOff
            // 
            this.radSeizureOff.AccessibleDescription = resources.GetString("radSeizureOff.AccessibleDescription");
            this.radSeizureOff.AccessibleName = resources.GetString("radSeizureOff.AccessibleName");
            this.radSeizureOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSeizureOff.Anchor")));
            this.radSeizureOff.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSeizureOff.Appearance")));
            this.radSeizureOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSeizureOff.BackgroundImage")));
            this.radSeizureOff.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOff.CheckAlign")));
            this.radSeizureOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSeizureOff.Dock")));
            this.radSeizureOff.Enabled = ((bool)(resources.GetObject("radSeizureOff.Enabled")));
            this.radSeizureOff.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSeizureOff.FlatStyle")));
            this.radSeizureOff.Font = ((System.Drawing.Font)(resources.GetObject("radSeizureOff.Font")));
            this.radSeizureOff.Image = ((System.Drawing.Image)(resources.GetObject("radSeizureOff.Image")));
            this.radSeizureOff.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOff.ImageAlign")));
            this.radSeizureOff.ImageIndex = ((int)(resources.GetObject("radSeizureOff.ImageIndex")));
            this.radSeizureOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSeizureOff.ImeMode")));
            this.radSeizureOff.Location = ((System.Drawing.Point)(resources.GetObject("radSeizureOff.Location")));
            this.radSeizureOff.Name = "radSeizureOff";
            this.radSeizureOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSeizureOff.RightToLeft")));
            this.radSeizureOff.Size = ((System.Drawing.Size)(resources.GetObject("radSeizureOff.Size")));
            this.radSeizureOff.TabIndex = ((int)(resources.GetObject("radSeizureOff.TabIndex")));
            this.radSeizureOff.Text = resources.GetString("radSeizureOff.Text");
            this.radSeizureOff.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSeizureOff.TextAlign")));
            this.radSeizureOff.Visible = ((bool)(resources.GetObject("radSeizureOff.Visible")));
            // 
            // SeizureAction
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
            this.Name = "SeizureAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Overridden methods
        // Our parent wants to know if this form is more than just a countdown by itself
        public override bool isEventType() { return false; }
        // Take a string of all our attributes to display in our text fields
        public override void UnPackAttributes(string attributes)
        {
            // Null is treated as empty. After trimming, only "1" or "0" change the selection; " 1
            // " checks On, while "2" or "" leave it as it was.
            if (attributes == null) attributes = "";
            if (attributes.Trim().Equals("1"))radSeizureOn.Checked = true;
            else if (attributes.Trim().Equals("0"))radSeizureOn.Checked = false;
        }
        // Remembers the current attributes so that a cancel can restore them
        public override void setAttributes() { theCancelAttributes = getAttributes(); }
        
        public override string getAttributes()
        {
            // Only radSeizureOn is tested, so any state where it is unchecked yields "0".
            if (radSeizureOn.Checked)return "1";
            return "0";
        }

        public override string getIdentification()
        {
            // Produces "<Seizure>: <SeizureOn>" or "<Seizure>: <SeizureOff>", each part
            // translated.
            if (radSeizureOn.Checked) return Params.resTranslate("Seizure") + ": " + Params.resTranslate("SeizureOn");
            return Params.resTranslate("Seizure") + ": " + Params.resTranslate("SeizureOff");
        }

        public override string getAssociatedCode()
        {
            // The number is concatenated as text, giving "SendSeizureControl 42 $ON" or "...
            // $OFF".
            if (radSeizureOn.Checked) return "SendSeizureControl " + 42 + " $ON";
            return "SendSeizureControl " + 42 + " $OFF";
        }
        #endregion
        #region Private Methods
        // This so we can work in different languages.  It grabs all the strings, and translates them
        private void TranslateGUIStrings()
        {
            radSeizureOn.Text = Params.resTranslate("SeizureOn");
            radSeizureOff.Text = Params.resTranslate("SeizureOff");
            this.Text = Params.resTranslate("Seizure");
        }
        #endregion
    }
}
