/*
 * Edits a timer action that sets, adds to or subtracts from a time value, using one of three radio
 * buttons plus minute and second up-downs. UnPackAttributes and getAttributes convert between
 * these controls and a compact string: one sign character ('=', '+' or '-') followed by the total
 * number of seconds. getAssociatedCode turns the same state into script text that updates
 * $PatientTime, and getIdentification builds a translated one-line summary. setAttributes stores
 * the current string in theCancelAttributes, and onCancel loads it back through UnPackAttributes,
 * so cancelling undoes edits made after the last save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using OpenSaveLibrary;

namespace ValdaVo
{
    /// <summary>
    /// A form to let you create a timeout.  This is almost the counterpart to
    /// the TimerReference, which lets you check if you've set a timeout.
    /// </summary>
    public class TimeoutAction : ScenarioElement
    {
        private Label secondLabel;
        private Label minuteLabel;
        private FormattedNumericUpDown secondUpDown;
        private FormattedNumericUpDown minuteUpDown;
        private RadioButton radioSetTimeOut;
        private RadioButton radioAddTimeOut;
        private RadioButton radioSubTimeOut;
        /// <summary>
        /// One delegate instance is shared by all three radio buttons, so each of them triggers the
        /// same repositioning logic.
        /// </summary>
        private event EventHandler radioButtonsChangedEventHandler;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TimeoutAction()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This call must come after InitializeComponent, because the radio buttons it
            // subscribes to are created there.
            InitializeEventHandlers();
            AdjustLayout();
            TranslateGUIstrings();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize connections between controls and their event handling code.
        /// </summary>
        protected void InitializeEventHandlers()
        {
            // CheckedChanged fires both on the button that becomes unchecked and on the one that
            // becomes checked; OnRadioButtonsChanged ignores the unchecked one.
            radioButtonsChangedEventHandler = new EventHandler(this.OnRadioButtonsChanged);
            radioSetTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
            radioAddTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
            radioSubTimeOut.CheckedChanged += radioButtonsChangedEventHandler;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =new System.Resources.ResourceManager(typeof(TimeoutAction));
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

        protected void OnRadioButtonsChanged(object sender, EventArgs e)
        {
            // The cast assumes that only RadioButtons are wired to this handler.
            RadioButton g = (RadioButton) sender;
            if (g.Checked)
            {
                // Moves the minute and second inputs onto the row of the checked mode, 4 pixels
                // above it. For example, a button at Y=40 puts all four controls at Y=36.
                minuteLabel.Location = new Point(minuteLabel.Location.X, g.Location.Y - 4);
                minuteUpDown.Location = new Point(minuteUpDown.Location.X, g.Location.Y - 4);
                secondLabel.Location = new Point(secondLabel.Location.X, g.Location.Y - 4);
                secondUpDown.Location = new Point(secondUpDown.Location.X, g.Location.Y - 4);
            }
        }

        public override bool isEventType()
        {
            return false;
        }

        public override void UnPackAttributes(string attributes)
        {
            // Resets the controls to defaults first. An empty string therefore leaves "set, 1 min
            // 0 s", which getAttributes writes back as "=60". An unrecognised first character
            // keeps set mode.
            radioSetTimeOut.Checked = true;
            radioAddTimeOut.Checked = false;
            radioSubTimeOut.Checked = false;
            minuteUpDown.Value = 1;
            secondUpDown.Value = 0;
            if (attributes.Length >= 1)
            {
                if (attributes.Substring(0, 1).Equals("="))
                    radioSetTimeOut.Checked = true;
                else if (attributes.Substring(0, 1).Equals("+"))
                    radioAddTimeOut.Checked = true;
                else if (attributes.Substring(0, 1).Equals("-"))
                    radioSubTimeOut.Checked = true;

                if (attributes.Length > 1)
                {
                    // Splits total seconds into minutes and seconds: "+125" gives 2 min 5 s.
                    // Int32.Parse throws if the text after the sign is not an integer.
                    int numSeconds = Int32.Parse(attributes.Substring(1));
                    secondUpDown.Value = numSeconds % 60;
                    minuteUpDown.Value = numSeconds / 60;
                }
            }
        }

        public override void setAttributes()
        {
            // Snapshot that onCancel restores.
            theCancelAttributes = getAttributes();
        }

        public override string getAttributes()
        {
            string temp = "";
            // 2 min 5 s in add mode gives 125 and "+125", which UnPackAttributes reads back to the
            // same state.
            int totalsec = (int) (minuteUpDown.Value * 60 + secondUpDown.Value);
            string strSeconds = totalsec.ToString();
            if (radioSubTimeOut.Checked)
                temp = "-";
            else if (radioAddTimeOut.Checked)
                temp = "+";
            else
                temp = "=";
            return temp + strSeconds;
        }

        public override string getAssociatedCode()
        {
            string result = "";

            int totalsec = (int) (minuteUpDown.Value * 60 + secondUpDown.Value);
            string strSeconds = totalsec.ToString();

            // Subtraction is clamped at zero. With $PatientTime 30 and 45 seconds, the value
            // becomes 0 instead of -15.
            if (radioSubTimeOut.Checked)
            {
                result += "if { $PatientTime < " + strSeconds + " } { ";
                result += "set PatientTime 0 } else { set PatientTime [ expr $PatientTime - ";
                result += strSeconds + " ] } ";
            }
            else if (radioAddTimeOut.Checked)
            {
                // Add mode increases the current value; set mode below replaces it outright.
                result = "set PatientTime [ expr $PatientTime + " + strSeconds + " ] ";
            }
            else
            {
                result = "set PatientTime " + strSeconds;
            }
            return result;
        }

        public override string getIdentification()
        {
            string r;
            if (radioSubTimeOut.Checked)
            {
                r = Params.resTranslate("subTimeoutText");
            }
            else if (radioAddTimeOut.Checked)
            {
                r = Params.resTranslate("addTimeoutText");
            }
            else
            {
                r = Params.resTranslate("setTimeoutText");
            }
            // Pads each field to two digits, so 5 minutes shows as "05".
            if (minuteUpDown.Value < 10)
                r += "0";
            r += minuteUpDown.Value.ToString();
            r = r + " " + Params.resTranslate("minuteText") + " ";
            if (secondUpDown.Value < 10)
                r += "0";
            r += secondUpDown.Value.ToString();
            r = r + " " + Params.resTranslate("shortForTimeUnitText");

            return r;
        }

        public override void onExit()
        {
            int totalSeconds = (int) (minuteUpDown.Value * 60 + secondUpDown.Value);
            // Totals above 6000 seconds go to InvalidExit with a translated message instead of the
            // normal exit.
            if (totalSeconds > 6000)
            {
                InvalidExit(Params.resTranslate("valueOutOfRangeText"), Params.resTranslate("titleTimeEventText"));
            }
            else
                base.onExit();
        }

        protected override void onCancel()
        {
            // Loads back the string saved by the last setAttributes call, discarding later control
            // changes.
            UnPackAttributes(theCancelAttributes);
        }

        private void TranslateGUIstrings()
        {
            radioSetTimeOut.Text =  Params.resTranslate("radioSetTimeoutText");
            radioAddTimeOut.Text =  Params.resTranslate("radioAddTimeoutText");
            radioSubTimeOut.Text =  Params.resTranslate("radioSubTimeouttext");
            secondLabel.Text =  Params.resTranslate("secText");
            minuteLabel.Text = Params.resTranslate("minText");
            this.Text = Params.resTranslate("timeoutActionToolText");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
        }
    }
}
