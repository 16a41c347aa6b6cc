/*
 * A dialog for editing one scenario element that sets a torso or muscle-tone state through a group
 * of radio buttons, with the visible set of buttons chosen by the runtime mode. The constructor
 * builds the controls from resources, aligns and shows either the three-button or the four-button
 * set, renames the element and translates its labels. UnPackAttributes turns a stored numeric
 * string into a checked button, and getAttributes turns the checked button back into that string.
 * getIdentification builds a translated label and getAssociatedCode builds a command string from
 * whichever button is checked. Each of these methods asks RuntimeModeController for the mode on
 * every call instead of keeping it.
 */
using System;

namespace ValdaVo 
{
    /// <summary>
    /// Builds on ScenarioElement and uses its inherited contentPanel, bottomPanel, testButton,
    /// OKButton, theCancelButton and theCancelAttributes.
    /// </summary>
    public class TorsoMotionAction : ScenarioElement
    {
        private System.Windows.Forms.RadioButton offButton;
        private System.Windows.Forms.RadioButton slowButton;
        private System.Windows.Forms.RadioButton fastButton;
        private System.Windows.Forms.RadioButton limpOffButton;
        private System.Windows.Forms.RadioButton sponMotionButton;
        private System.Windows.Forms.RadioButton seizureButton;
        private System.Windows.Forms.RadioButton toneButton;

        private System.ComponentModel.IContainer components;

        public TorsoMotionAction()
        {
            InitializeComponent();

            // Puts the four alternate buttons in slowButton's column and keeps each button's own
            // vertical position from resources.
            limpOffButton.Location = new System.Drawing.Point(slowButton.Location.X, limpOffButton.Location.Y);
            toneButton.Location = new System.Drawing.Point(slowButton.Location.X, toneButton.Location.Y);
            sponMotionButton.Location = new System.Drawing.Point(slowButton.Location.X, sponMotionButton.Location.Y);
            seizureButton.Location = new System.Drawing.Point(slowButton.Location.X, seizureButton.Location.Y);

            // All seven buttons share contentPanel, so they act as one radio group. Checking
            // limpOffButton here clears offButton, which InitializeComponent had set as checked.
            if (RuntimeModeController.IsSimNewBMode() )
            {
                offButton.Visible = false;
                slowButton.Visible = false;
                fastButton.Visible = false;

                limpOffButton.Visible = true;
                toneButton.Visible = true;
                sponMotionButton.Visible = true;
                seizureButton.Visible = true;

                limpOffButton.Checked = true;

                // Replaces the name "TorsoMotionAction" that InitializeComponent assigned, so the
                // element name shows which mode built it.
                this.Name = "MuscleToneAction";
            }
            else
            {
                slowButton.Visible = true;
                fastButton.Visible = true;

                limpOffButton.Visible = false;
                toneButton.Visible = false;
                sponMotionButton.Visible = false;
                seizureButton.Visible = false;

                this.Name = "TorsoMotionAction";
            }            

            AdjustLayout();
            // Runs after InitializeComponent, so the translated texts replace the texts loaded
            // from resources.
            TranslateGUIstrings();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the rest.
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

        /// <summary>
        /// Reads every property from the resources tied to TorsoMotionAction and adds all seven
        /// buttons to contentPanel. offButton starts out checked, and toneButton's CheckedChanged
        /// is wired to toneButton_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TorsoMotionAction));
            this.offButton = new System.Windows.Forms.RadioButton();
            this.slowButton = new System.Windows.Forms.RadioButton();
            this.fastButton = new System.Windows.Forms.RadioButton();
            this.limpOffButton = new System.Windows.Forms.RadioButton();
            this.toneButton = new System.Windows.Forms.RadioButton();
            this.sponMotionButton = new System.Windows.Forms.RadioButton();
            this.seizureButton = new System.Windows.Forms.RadioButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.seizureButton);
            this.contentPanel.Controls.Add(this.sponMotionButton);
            this.contentPanel.Controls.Add(this.toneButton);
            this.contentPanel.Controls.Add(this.limpOffButton);
            this.contentPanel.Controls.Add(this.fastButton);
            this.contentPanel.Controls.Add(this.slowButton);
            this.contentPanel.Controls.Add(this.offButton);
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
            // offButton
            // 
            this.offButton.AccessibleDescription = resources.GetString("offButton.AccessibleDescription");
            this.offButton.AccessibleName = resources.GetString("offButton.AccessibleName");
            this.offButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("offButton.Anchor")));
            this.offButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("offButton.Appearance")));
            this.offButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("offButton.BackgroundImage")));
            this.offButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("offButton.CheckAlign")));
            this.offButton.Checked = true;
            this.offButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("offButton.Dock")));
            this.offButton.Enabled = ((bool)(resources.GetObject("offButton.Enabled")));
            this.offButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("offButton.FlatStyle")));
            this.offButton.Font = ((System.Drawing.Font)(resources.GetObject("offButton.Font")));
            this.offButton.Image = ((System.Drawing.Image)(resources.GetObject("offButton.Image")));
            this.offButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("offButton.ImageAlign")));
            this.offButton.ImageIndex = ((int)(resources.GetObject("offButton.ImageIndex")));
            this.offButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("offButton.ImeMode")));
            this.offButton.Location = ((System.Drawing.Point)(resources.GetObject("offButton.Location")));
            this.offButton.Name = "offButton";
            this.offButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("offButton.RightToLeft")));
            this.offButton.Size = ((System.Drawing.Size)(resources.GetObject("offButton.Size")));
            this.offButton.TabIndex = ((int)(resources.GetObject("offButton.TabIndex")));
            this.offButton.TabStop = true;
            this.offButton.Text = resources.GetString("offButton.Text");
            this.offButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("offButton.TextAlign")));
            this.offButton.Visible = ((bool)(resources.GetObject("offButton.Visible")));
            // 
            // slowButton
            // 
            this.slowButton.AccessibleDescription = resources.GetString("slowButton.AccessibleDescription");
            this.slowButton.AccessibleName = resources.GetString("slowButton.AccessibleName");
            this.slowButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("slowButton.Anchor")));
            this.slowButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("slowButton.Appearance")));
            this.slowButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("slowButton.BackgroundImage")));
            this.slowButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("slowButton.CheckAlign")));
            this.slowButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("slowButton.Dock")));
            this.slowButton.Enabled = ((bool)(resources.GetObject("slowButton.Enabled")));
            this.slowButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("slowButton.FlatStyle")));
            this.slowButton.Font = ((System.Drawing.Font)(resources.GetObject("slowButton.Font")));
            this.slowButton.Image = ((System.Drawing.Image)(resources.GetObject("slowButton.Image")));
            this.slowButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("slowButton.ImageAlign")));
            this.slowButton.ImageIndex = ((int)(resources.GetObject("slowButton.ImageIndex")));
            this.slowButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("slowButton.ImeMode")));
            this.slowButton.Location = ((System.Drawing.Point)(resources.GetObject("slowButton.Location")));
            this.slowButton.Name = "slowButton";
            this.slowButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("slowButton.RightToLeft")));
            this.slowButton.Size = ((System.Drawing.Size)(resources.GetObject("slowButton.Size")));
            this.slowButton.TabIndex = ((int)(resources.GetObject("slowButton.TabIndex")));
            this.slowButton.Text = resources.GetString("slowButton.Text");
            this.slowButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("slowButton.TextAlign")));
            this.slowButton.Visible = ((bool)(resources.GetObject("slowButton.Visible")));
            // 
            // fastButton
            // 
            this.fastButton.AccessibleDescription = resources.GetString("fastButton.AccessibleDescription");
            this.fastButton.AccessibleName = resources.GetString("fastButton.AccessibleName");
            this.fastButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fastButton.Anchor")));
            this.fastButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("fastButton.Appearance")));
            this.fastButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fastButton.BackgroundImage")));
            this.fastButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fastButton.CheckAlign")));
            this.fastButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fastButton.Dock")));
            this.fastButton.Enabled = ((bool)(resources.GetObject("fastButton.Enabled")));
            this.fastButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("fastButton.FlatStyle")));
            this.fastButton.Font = ((System.Drawing.Font)(resources.GetObject("fastButton.Font")));
            this.fastButton.Image = ((System.Drawing.Image)(resources.GetObject("fastButton.Image")));
            this.fastButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fastButton.ImageAlign")));
            this.fastButton.ImageIndex = ((int)(resources.GetObject("fastButton.ImageIndex")));
            this.fastButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fastButton.ImeMode")));
            this.fastButton.Location = ((System.Drawing.Point)(resources.GetObject("fastButton.Location")));
            this.fastButton.Name = "fastButton";
            this.fastButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fastButton.RightToLeft")));
            this.fastButton.Size = ((System.Drawing.Size)(resources.GetObject("fastButton.Size")));
            this.fastButton.TabIndex = ((int)(resources.GetObject("fastButton.TabIndex")));
            this.fastButton.Text = resources.GetString("fastButton.Text");
            this.fastButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fastButton.TextAlign")));
            this.fastButton.Visible = ((bool)(resources.GetObject("fastButton.Visible")));
            // 
            // limpOffButton
            // 
            this.limpOffButton.AccessibleDescription = resources.GetString("limpOffButton.AccessibleDescription");
            this.limpOffButton.AccessibleName = resources.GetString("limpOffButton.AccessibleName");
            this.limpOffButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("limpOffButton.Anchor")));
            this.limpOffButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("limpOffButton.Appearance")));
            this.limpOffButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("limpOffButton.BackgroundImage")));
            this.limpOffButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("limpOffButton.CheckAlign")));
            this.limpOffButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("limpOffButton.Dock")));
            this.limpOffButton.Enabled = ((bool)(resources.GetObject("limpOffButton.Enabled")));
            this.limpOffButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("limpOffButton.FlatStyle")));
            this.limpOffButton.Font = ((System.Drawing.Font)(resources.GetObject("limpOffButton.Font")));
            this.limpOffButton.Image = ((System.Drawing.Image)(resources.GetObject("limpOffButton.Image")));
            this.limpOffButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("limpOffButton.ImageAlign")));
            this.limpOffButton.ImageIndex = ((int)(resources.GetObject("limpOffButton.ImageIndex")));
            this.limpOffButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("limpOffButton.ImeMode")));
            this.limpOffButton.Location = ((System.Drawing.Point)(resources.GetObject("limpOffButton.Location")));
            this.limpOffButton.Name = "limpOffButton";
            this.limpOffButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("limpOffButton.RightToLeft")));
            this.limpOffButton.Size = ((System.Drawing.Size)(resources.GetObject("limpOffButton.Size")));
            this.limpOffButton.TabIndex = ((int)(resources.GetObject("limpOffButton.TabIndex")));
            this.limpOffButton.Text = resources.GetString("limpOffButton.Text");
            this.limpOffButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("limpOffButton.TextAlign")));
            this.limpOffButton.Visible = ((bool)(resources.GetObject("limpOffButton.Visible")));
            // 
            // toneButton
            // 
            this.toneButton.AccessibleDescription = resources.GetString("toneButton.AccessibleDescription");
            this.toneButton.AccessibleName = resources.GetString("toneButton.AccessibleName");
            this.toneButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toneButton.Anchor")));
            this.toneButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("toneButton.Appearance")));
            this.toneButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toneButton.BackgroundImage")));
            this.toneButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("toneButton.CheckAlign")));
            this.toneButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toneButton.Dock")));
            this.toneButton.Enabled = ((bool)(resources.GetObject("toneButton.Enabled")));
            this.toneButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("toneButton.FlatStyle")));
            this.toneButton.Font = ((System.Drawing.Font)(resources.GetObject("toneButton.Font")));
            this.toneButton.Image = ((System.Drawing.Image)(resources.GetObject("toneButton.Image")));
            this.toneButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("toneButton.ImageAlign")));
            this.toneButton.ImageIndex = ((int)(resources.GetObject("toneButton.ImageIndex")));
            this.toneButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toneButton.ImeMode")));
            this.toneButton.Location = ((System.Drawing.Point)(resources.GetObject("toneButton.Location")));
            this.toneButton.Name = "toneButton";
            this.toneButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toneButton.RightToLeft")));
            this.toneButton.Size = ((System.Drawing.Size)(resources.GetObject("toneButton.Size")));
            this.toneButton.TabIndex = ((int)(resources.GetObject("toneButton.TabIndex")));
            this.toneButton.Text = resources.GetString("toneButton.Text");
            this.toneButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("toneButton.TextAlign")));
            this.toneButton.Visible = ((bool)(resources.GetObject("toneButton.Visible")));
            this.toneButton.CheckedChanged += new System.EventHandler(this.toneButton_CheckedChanged);
            // 
            // sponMotionButton
            // 
            this.sponMotionButton.AccessibleDescription = resources.GetString("sponMotionButton.AccessibleDescription");
            this.sponMotionButton.AccessibleName = resources.GetString("sponMotionButton.AccessibleName");
            this.sponMotionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sponMotionButton.Anchor")));
            this.sponMotionButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("sponMotionButton.Appearance")));
            this.sponMotionButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sponMotionButton.BackgroundImage")));
            this.sponMotionButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sponMotionButton.CheckAlign")));
            this.sponMotionButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sponMotionButton.Dock")));
            this.sponMotionButton.Enabled = ((bool)(resources.GetObject("sponMotionButton.Enabled")));
            this.sponMotionButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("sponMotionButton.FlatStyle")));
            this.sponMotionButton.Font = ((System.Drawing.Font)(resources.GetObject("sponMotionButton.Font")));
            this.sponMotionButton.Image = ((System.Drawing.Image)(resources.GetObject("sponMotionButton.Image")));
            this.sponMotionButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sponMotionButton.ImageAlign")));
            this.sponMotionButton.ImageIndex = ((int)(resources.GetObject("sponMotionButton.ImageIndex")));
            this.sponMotionButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sponMotionButton.ImeMode")));
            this.sponMotionButton.Location = ((System.Drawing.Point)(resources.GetObject("sponMotionButton.Location")));
            this.sponMotionButton.Name = "sponMotionButton";
            this.sponMotionButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sponMotionButton.RightToLeft")));
            this.sponMotionButton.Size = ((System.Drawing.Size)(resources.GetObject("sponMotionButton.Size")));
            this.sponMotionButton.TabIndex = ((int)(resources.GetObject("sponMotionButton.TabIndex")));
            this.sponMotionButton.Text = resources.GetString("sponMotionButton.Text");
            this.sponMotionButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sponMotionButton.TextAlign")));
            this.sponMotionButton.Visible = ((bool)(resources.GetObject("sponMotionButton.Visible")));
            // 
            // seizureButton
            // 
            this.seizureButton.AccessibleDescription = resources.GetString("seizureButton.AccessibleDescription");
            this.seizureButton.AccessibleName = resources.GetString("seizureButton.AccessibleName");
            this.seizureButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("seizureButton.Anchor")));
            this.seizureButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("seizureButton.Appearance")));
            this.seizureButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("seizureButton.BackgroundImage")));
            this.seizureButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("seizureButton.CheckAlign")));
            this.seizureButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("seizureButton.Dock")));
            this.seizureButton.Enabled = ((bool)(resources.GetObject("seizureButton.Enabled")));
            this.seizureButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("seizureButton.FlatStyle")));
            this.seizureButton.Font = ((System.Drawing.Font)(resources.GetObject("seizureButton.Font")));
            this.seizureButton.Image = ((System.Drawing.Image)(resources.GetObject("seizureButton.Image")));
            this.seizureButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("seizureButton.ImageAlign")));
            this.seizureButton.ImageIndex = ((int)(resources.GetObject("seizureButton.ImageIndex")));
            this.seizureButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("seizureButton.ImeMode")));
            this.seizureButton.Location = ((System.Drawing.Point)(resources.GetObject("seizureButton.Location")));
            this.seizureButton.Name = "seizureButton";
            this.seizureButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("seizureButton.RightToLeft")));
            this.seizureButton.Size = ((System.Drawing.Size)(resources.GetObject("seizureButton.Size")));
            this.seizureButton.TabIndex = ((int)(resources.GetObject("seizureButton.TabIndex")));
            this.seizureButton.Text = resources.GetString("seizureButton.Text");
            this.seizureButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("seizureButton.TextAlign")));
            this.seizureButton.Visible = ((bool)(resources.GetObject("seizureButton.Visible")));
            // 
            // TorsoMotionAction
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
            this.Name = "TorsoMotionAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Always reports false for this element.
        /// </summary>
        public override Boolean isEventType()
        {
            return false;
        }

        public override void UnPackAttributes(String attributes)
        {
            // A null string is handled like an empty string, and each comparison below trims the
            // value first.
            if (attributes == null) attributes = "";

            // In this mode only "0" to "3" change the selection; any other value keeps the current
            // choice, which is limpOffButton right after construction. For example, " 2 " trims to
            // "2" and checks sponMotionButton.
            if(RuntimeModeController.IsSimNewBMode() )
            {
                if (attributes.Trim().Equals("0")) 
                {
                    limpOffButton.Checked = true;
                } 
                else if (attributes.Trim().Equals("1")) 
                {
                    toneButton.Checked = true;
                } 
                else if (attributes.Trim().Equals("2")) 
                {
                    sponMotionButton.Checked = true;
                } 
                else if (attributes.Trim().Equals("3")) 
                {
                    seizureButton.Checked = true;
                } 
            }
            else
            {

                // "0" checks slowButton and "1" checks fastButton. Any other value, including the
                // "-1" that getAttributes writes for off, falls through to offButton.
                if (attributes.Trim().Equals("0"))
                {
                    slowButton.Checked = true;
                }
                else if (attributes.Trim().Equals("1"))
                {
                    fastButton.Checked = true;
                }
                else
                {
                    offButton.Checked = true;
                }
            }
        }

        public override void setAttributes()
        {
            // Saves the current encoding into the inherited theCancelAttributes.
            theCancelAttributes = getAttributes();
        }

        /// <summary>
        /// This is the inverse of UnPackAttributes, and the two must keep the same numbers. When
        /// none of tone, motion or seizure is checked, the result is "0", the limp state.
        /// </summary>
        public override String getAttributes()
        {
            if (RuntimeModeController.IsSimNewBMode())
            {
                if (toneButton.Checked)
                {
                    return "1";
                }
                else if( sponMotionButton.Checked)
                {
                    return "2";
                }
                else if (seizureButton.Checked)
                {
                    return "3";
                }
                else
                {
                    return "0";
                }
            }
            else
            {

                // Off is written as "-1", and the else branch of UnPackAttributes maps that value
                // back to offButton.
                if (slowButton.Checked)
                {
                    return "0";
                }
                else if (fastButton.Checked)
                {
                    return "1";
                }
                else
                {
                    return "-1";
                }
            }
        }

        /// <summary>
        /// Tests the buttons in the same order as getAttributes and joins the translated mode
        /// title, ": " and the translated button label. A case added here also needs a matching
        /// case in the other two methods.
        /// </summary>
        public override String getIdentification()
        {
            if (RuntimeModeController.IsSimNewBMode())
            {
                if (toneButton.Checked)
                {
                    return Params.resTranslate("torsoMotionAction_SimNewB") + ": " + Params.resTranslate("Tone");
                }
                else if (sponMotionButton.Checked)
                {
                    return Params.resTranslate("torsoMotionAction_SimNewB") + ": " + Params.resTranslate("Motion");
                }
                else if (seizureButton.Checked)
                {
                    return Params.resTranslate("torsoMotionAction_SimNewB") + ": " + Params.resTranslate("Seizure");
                }
                else
                {
                    return Params.resTranslate("torsoMotionAction_SimNewB") + ": " + Params.resTranslate("Limp");
                }
   
            }
            else
            {

                if (slowButton.Checked)
                {
                    return Params.resTranslate("TorsomotionText") + ": " + Params.resTranslate("Slow");
                }
                else if (fastButton.Checked)
                {
                    return Params.resTranslate("TorsomotionText") + ": " + Params.resTranslate("Fast");
                }
                else
                {
                    return Params.resTranslate("TorsomotionText") + ": " + Params.resTranslate("Off");
                }
            }
        }

        /// <summary>
        /// Tests the buttons without checking the mode, in the order slow, fast, limp, tone,
        /// motion, seizure, then falls back to off. The first checked button decides the result.
        /// Each result sends the same token to the left and right indices, separated by "; ", so
        /// fastButton gives "SendAirwayControl " + left + " $FAST; SendAirwayControl " + right + "
        /// $FAST".
        /// </summary>
        public override String getAssociatedCode()
        {

            if (slowButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $SLOW; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $SLOW" ;
            }
            else if (fastButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $FAST; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $FAST";
            }
            else if (limpOffButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $LIMPOFF; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $LIMPOFF";
            }
            else if (toneButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $tone; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $tone";
            }
            else if (sponMotionButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $SPONTANEOUSMOTION; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $SPONTANEOUSMOTION";
            }
            else if (seizureButton.Checked)
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $SEIZURE; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $SEIZURE";
            }
            else
            {
                return "SendAirwayControl " + AirwayAction.TORSOMOTION_LEFT_INDEX + " $OFF; SendAirwayControl " + AirwayAction.TORSOMOTION_RIGHT_INDEX + " $OFF";
            }
        }

        /// <summary>
        /// Only the window title depends on the mode. Every button label is translated whether or
        /// not the button is visible.
        /// </summary>
        private void TranslateGUIstrings()
        {
            if (RuntimeModeController.IsSimNewBMode())
            {
                this.Text = Params.resTranslate("torsoMotionAction_SimNewB");
            }
            else
            {
                this.Text = Params.resTranslate("TorsomotionText");
            }

            offButton.Text = Params.resTranslate("Off");
            slowButton.Text = Params.resTranslate("Slow");
            fastButton.Text = Params.resTranslate("Fast");
            limpOffButton.Text = Params.resTranslate("Limp");
            toneButton.Text = Params.resTranslate("Tone");
            sponMotionButton.Text = Params.resTranslate("Motion");
            seizureButton.Text = Params.resTranslate("Seizure");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
        }

        private void toneButton_CheckedChanged(object sender, System.EventArgs e)
        {

        }
    }
}
