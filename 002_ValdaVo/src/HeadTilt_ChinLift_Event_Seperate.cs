/*
 * Edits a scenario event that joins a head tilt state and a jaw thrust state with "and" or "or",
 * using three side-by-side columns of paired radio buttons. The constructor builds the controls
 * and then replaces their texts with translated strings. The checked radios are the only state.
 * getAttributes encodes them as a three-letter string, UnPackAttributes restores them from one,
 * getAssociatedCode turns them into a condition expression and getIdentification into a readable
 * label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using GraphicControls;
using MaxMinControl;
using OpenSaveLibrary;
 
namespace ValdaVo
{
    public class HeadTilt_ChinLift_Event_Seperate
        : ScenarioElement
    {
        #region FormControls
        private RadioButton HeadTiltActivatedRadio;
        private RadioButton HeadTiltReleasedRadio;
        private RadioButton JawThrustActivatedRadio;
        private RadioButton JawThrustReleasedRadio;
        private RadioButton OrRadio;
        private RadioButton AndRadio;
        private FlowLayoutPanel MasterContainer;
        private FlowLayoutPanel HeadTiltOptionsContainer;
        private FlowLayoutPanel AndOrOptionsContainer;
        private FlowLayoutPanel JawThrustOptionsContainer;
        private Label HeadTiltOptionsContainerLabel;
        private Label JawThrustOptionsContainerLabel;
        private Label AndOrOptionsContainerDummyLabel;
        #endregion //FormControls


        public HeadTilt_ChinLift_Event_Seperate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, so every container and radio already exists.
            AdjustLayout();

            // These translated texts overwrite the resource texts that InitializeComponent
            // assigned, so the translation wins.
            this.Text = Params.resTranslate("headTiltChinLiftEventToolText");

            HeadTiltActivatedRadio.Text = Params.resTranslate("Activated");
            HeadTiltReleasedRadio.Text = Params.resTranslate("Released");
            JawThrustActivatedRadio.Text = Params.resTranslate("Activated");
            JawThrustReleasedRadio.Text = Params.resTranslate("Released");
            OrRadio.Text = Params.resTranslate("OrText");
            AndRadio.Text = Params.resTranslate("AndText");
            HeadTiltOptionsContainer.Text = Params.resTranslate("headTiltEventText");
            JawThrustOptionsContainer.Text = Params.resTranslate("jawThrustEventText");
            // The column labels add a colon to the same text the containers carry.
            HeadTiltOptionsContainerLabel.Text = Params.resTranslate("headTiltEventText") + ":";
            JawThrustOptionsContainerLabel.Text = Params.resTranslate("jawThrustEventText") + ":";
            // Each column starts with a label row, so the empty label keeps the and/or radios
            // level with the radios in the other two columns.
            AndOrOptionsContainerDummyLabel.Text = "";


            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HeadTilt_ChinLift_Event));
            this.HeadTiltOptionsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.HeadTiltActivatedRadio = new System.Windows.Forms.RadioButton();
            this.HeadTiltReleasedRadio = new System.Windows.Forms.RadioButton();
            this.HeadTiltOptionsContainerLabel = new System.Windows.Forms.Label();
            this.JawThrustOptionsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.JawThrustActivatedRadio = new System.Windows.Forms.RadioButton();
            this.JawThrustReleasedRadio = new System.Windows.Forms.RadioButton();
            this.JawThrustOptionsContainerLabel = new System.Windows.Forms.Label();
            this.AndOrOptionsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.AndRadio = new System.Windows.Forms.RadioButton();
            this.OrRadio = new System.Windows.Forms.RadioButton();
            this.AndOrOptionsContainerDummyLabel = new System.Windows.Forms.Label();
            this.MasterContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.MasterContainer);
            this.contentPanel.DockPadding.All = 8;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(400, 400);
            // 
            // MasterContainer
            // 
            this.MasterContainer.Controls.Add(this.HeadTiltOptionsContainer);
            this.MasterContainer.Controls.Add(this.AndOrOptionsContainer);
            this.MasterContainer.Controls.Add(this.JawThrustOptionsContainer);
            this.MasterContainer.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.MasterContainer.AutoSize = true;
            this.MasterContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // HeadTiltOptionsContainer
            // 
            this.HeadTiltOptionsContainer.Controls.Add(this.HeadTiltOptionsContainerLabel);
            this.HeadTiltOptionsContainer.Controls.Add(this.HeadTiltActivatedRadio);
            this.HeadTiltOptionsContainer.Controls.Add(this.HeadTiltReleasedRadio);
            this.HeadTiltOptionsContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.HeadTiltOptionsContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.HeadTiltOptionsContainer.AutoSize = true;
            // 
            // AndOrOptionsContainer
            // 
            this.AndOrOptionsContainer.Controls.Add(this.AndOrOptionsContainerDummyLabel);
            this.AndOrOptionsContainer.Controls.Add(this.AndRadio);
            this.AndOrOptionsContainer.Controls.Add(this.OrRadio);
            this.AndOrOptionsContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.AndOrOptionsContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AndOrOptionsContainer.AutoSize = true;
            // 
            // JawThrustOptionsContainer
            // 
            this.JawThrustOptionsContainer.Controls.Add(this.JawThrustOptionsContainerLabel);
            this.JawThrustOptionsContainer.Controls.Add(this.JawThrustActivatedRadio);
            this.JawThrustOptionsContainer.Controls.Add(this.JawThrustReleasedRadio);
            this.JawThrustOptionsContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.JawThrustOptionsContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.JawThrustOptionsContainer.AutoSize = true;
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
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = ((System.Drawing.Size)(resources.GetObject("OKButton.Size")));
            this.OKButton.Text = resources.GetString("OKButton.Text");
            // 
            // theCancelButton
            // 
            this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
            // 
            // HeadTiltActivatedRadio
            // 
            this.HeadTiltActivatedRadio.Checked = true;
            this.HeadTiltActivatedRadio.Name = "HeadTileActivatedRadio";
            this.HeadTiltActivatedRadio.TabStop = true;
            this.HeadTiltActivatedRadio.Visible = true;
            // 
            // HeadTiltReleasedRadio
            // 
            this.HeadTiltReleasedRadio.Checked = false;
            this.HeadTiltReleasedRadio.Name = "HeadTileReleasedRadio";
            this.HeadTiltReleasedRadio.TabStop = true;
            this.HeadTiltReleasedRadio.Visible = true;
            // 
            // AndRadio
            // 
            this.AndRadio.Checked = true;
            this.AndRadio.Name = "AndRadio";
            this.AndRadio.TabStop = true;
            this.AndRadio.Visible = true;
            // 
            // OrRadio
            // 
            this.OrRadio.Checked = false;
            this.OrRadio.Name = "OrRadio";
            this.OrRadio.TabStop = true;
            this.OrRadio.Visible = true;
            // 
            // JawThrustActivatedRadio
            // 
            this.JawThrustActivatedRadio.Checked = true;
            this.JawThrustActivatedRadio.Name = "JawThrustActivatedRadio";
            this.JawThrustActivatedRadio.TabStop = true;
            this.JawThrustActivatedRadio.Visible = true;
            // 
            // JawThrustReleasedRadio
            // 
            this.JawThrustReleasedRadio.Checked = false;
            this.JawThrustReleasedRadio.Name = "JawThrustReleasedRadio";
            this.JawThrustReleasedRadio.TabStop = true;
            this.JawThrustReleasedRadio.Visible = true;
            // 
            // HeadTilt_ChinLift_Event_Seperate
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = new System.Drawing.Size(800, 300);
            this.MinimumSize = new System.Drawing.Size(100, 50);
            this.Name = "HeadTilt_ChinLift_Event_Seperate";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public override bool isEventType()
        {
            return true;
        }
        public override void setAttributes()
        {
            // Keeps the current three-letter encoding in theCancelAttributes.
            theCancelAttributes = getAttributes();
        }
        public override void UnPackAttributes(string attributes)
        {
            // A null string is handled like an empty one, which leaves head tilt released, jaw
            // thrust released and "or" selected.
            if (attributes == null)
            {
                attributes = "";
            }

            // head tilt
            if (attributes.Contains("H"))
            {
                // Only the capital letter counts, and it may appear anywhere in the string. The
                // lowercase letters that getAttributes writes for the other states never match.
                // For example, "HoJ" gives head tilt activated, jaw thrust activated and "or".
                HeadTiltActivatedRadio.Checked = true;
            }
            else
            {
                HeadTiltReleasedRadio.Checked = true;
            }

            // jaw thrust
            if (attributes.Contains("J"))
            {
                JawThrustActivatedRadio.Checked = true;
            }
            else
            {
                JawThrustReleasedRadio.Checked = true;
            }

            // event activation type, and, or
            if (attributes.Contains("A"))
            {
                AndRadio.Checked = true;
            }
            else
            {
                OrRadio.Checked = true;
            }
        }
        /// <summary>
        /// Letters are written in the order head tilt (H or u), combiner (A or o), jaw thrust (J or
        /// r). For example, head tilt released, "and", jaw thrust activated gives "uAJ", which
        /// UnPackAttributes reads back to the same radios.
        /// </summary>
        public override string getAttributes()
        {
            string attributes = "";

            // head tilt
            if (HeadTiltActivatedRadio.Checked)
            {
                attributes += "H";
            }
            else
            {
                attributes += "u";
            }

            // event activation type, and, or
            if (AndRadio.Checked)
            {
                attributes += "A";
            }
            else
            {
                attributes += "o";
            }

            // jaw thrust
            if (JawThrustActivatedRadio.Checked)
            {
                attributes += "J";
            }
            else
            {
                attributes += "r";
            }

            return attributes;
        }

        /// <summary>
        /// The jaw thrust clause comes first here, while the attributes and the label put head tilt
        /// first. Each clause pairs a signal number with a position, except that with "and" one
        /// leading test accepts either signal and the clauses keep only their positions. The whole
        /// result has no outer parentheses.
        /// </summary>
        public override string getAssociatedCode()
        {
            string code = "";

            if (JawThrustActivatedRadio.Checked)
            {
                // Activated is tested against $ON and released against $OFF.
                code = "( ($SigNo == $S_JAWTHRUSTPOS) && (${JawThrustPos.JawThrustPos} == $ON) )";
            }
            else
            {
                code = "( ($SigNo == $S_JAWTHRUSTPOS) && (${JawThrustPos.JawThrustPos} == $OFF) )";
            }

            if (AndRadio.Checked)
            {
                code += " && ";
            }
            else
            {
                code += " || ";
            }

            if (HeadTiltActivatedRadio.Checked)
            {
                // For head tilt, activated is tested against $T_Down and released against $T_Up.
                code += "( ($SigNo == $S_HEADTILTPOS) && (${HeadTiltPos.HeadTiltPos} == $T_Down) )";
            }
            else
            {
                code += "( ($SigNo == $S_HEADTILTPOS) && (${HeadTiltPos.HeadTiltPos} == $T_Up) )";
            }

            if (AndRadio.Checked)
            {
                // Both Replace patterns include the trailing "&& ", so they must match the clause
                // text above exactly. With both activated, each clause reduces to a test such as
                // "( (${JawThrustPos.JawThrustPos} == $ON) )", and the result reads "( ($SigNo ==
                // $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && ( ...$ON) ) && ( ...$T_Down)
                // )".
                code = "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && "
                    + code.Replace("($SigNo == $S_JAWTHRUSTPOS) && ", "").Replace("($SigNo == $S_HEADTILTPOS) && ", "");
            }

            return code;
        }

        public override string getIdentification()
        {
            string identification = "";

            // In scenario mode a released state is shown with a translated "No" before it.
            // Otherwise each state is followed by "Activated" or "Released". For example,
            // released, "or", activated in scenario mode gives "No", then the head tilt text, the
            // "or" text and the jaw thrust text, separated by spaces.
            if (RuntimeModeController.IsScenarioMode())
            {
                // make sure we're recording the right event
                if (HeadTiltActivatedRadio.Checked)
                {
                    identification += Params.resTranslate("headTiltEventText");
                }
                else
                {
                    identification += (Params.resTranslate("No") + " " + Params.resTranslate("headTiltEventText"));
                }

                if (AndRadio.Checked)
                {
                    identification += (" " + Params.resTranslate("AndText"));
                }
                else
                {
                    identification += (" " + Params.resTranslate("OrText"));
                }

                if (JawThrustActivatedRadio.Checked)
                {
                    identification += (" " + Params.resTranslate("jawThrustEventText"));
                }
                else
                {
                    identification += (" " + Params.resTranslate("No") + " " + Params.resTranslate("jawThrustEventText"));
                }

                return identification;
            }
            else
            {
                // make sure we're recording the right event
                if (HeadTiltActivatedRadio.Checked)
                {
                    identification += (Params.resTranslate("headTiltEventText") + " " + Params.resTranslate("Activated"));
                }
                else
                {
                    identification += (Params.resTranslate("headTiltEventText") + " " + Params.resTranslate("Released"));
                }

                if (AndRadio.Checked)
                {
                    identification += (" " + Params.resTranslate("AndText"));
                }
                else
                {
                    identification += (" " + Params.resTranslate("OrText"));
                }

                if (JawThrustActivatedRadio.Checked)
                {
                    identification += (" " + Params.resTranslate("jawThrustEventText") + " " + Params.resTranslate("Activated"));
                }
                else
                {
                    identification += (" " + Params.resTranslate("jawThrustEventText") + " " + Params.resTranslate("Released"));
                }

                return identification;
            }
        }

        public override void onExit()
        {
            // Adds nothing to the base exit behaviour.
            base.onExit();
        }
    }
}
