using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
    /// <summary>
    /// This is a dialog window for specifying what frame a transition
    /// goes to, given that we know where it's comming from. The source
    /// is assumed implicitly to be in the FrameIconComponent
    /// fi (that's an argument).
    /// </summary>
    public class StateTransition : Form
    {
        public ComboBox selectFrameBox;
        private Button OKButton;
        private Button cancelButton;
        private BigPanel theBigPanel; // panel containing FrameIconComponents
        private FrameIconComponent frameName;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public StateTransition(FrameIconComponent fi, BigPanel bp)
        {
            frameName = fi;
            theBigPanel = bp;
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            TranslateGUIstrings();
            StartPosition = FormStartPosition.CenterParent;

            // we want to populate the combo box with all the FrameIconComponents
            string dispTitle; //will be used to store the titles of the frames
            // Every control on the big panel is cast to FrameIconComponent, so any other control
            // type there throws InvalidCastException. Items are added in panel order.
            foreach (FrameIconComponent tempfi in theBigPanel.Controls)
            {
                dispTitle = tempfi.GetDisplayTitle();
                selectFrameBox.Items.Add((Object)dispTitle);
            }
            // With no frames on the panel, the combo box is empty and setting index 0 throws; the
            // error is logged and the box is left with no selection.
            try
            {
                selectFrameBox.SelectedIndex = 0;
            }
            catch (ArgumentOutOfRangeException e1)
            {
                e1.ToString();
                Params.dbPriOut("Attempted to select an index that doesn't exist in StateTransition class", 3);
            };
            
            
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectFrameBox = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // selectFrameBox
            // 
            this.selectFrameBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectFrameBox.Location = new System.Drawing.Point(16, 16);
            this.selectFrameBox.MaxDropDownItems = 12;
            this.selectFrameBox.Name = "selectFrameBox";
            this.selectFrameBox.Size = new System.Drawing.Size(184, 21);
            this.selectFrameBox.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.SystemColors.Control;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(256, 16);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(88, 24);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "<OK>";
            this.OKButton.Click += new System.EventHandler(this.OnOKClick);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(256, 56);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 24);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "<Cancel>";
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // StateTransition
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
            this.ClientSize = new System.Drawing.Size(352, 94);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.selectFrameBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StateTransition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<Connect to Frame>";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This method performs all the translation for the display strings of the
        /// graphical components in any given GUI
        /// </summary>
        private void TranslateGUIstrings()
        {
            this.Text = Params.resTranslate("titleStateTransitionText");
            OKButton.Text = Params.resTranslate("labelOkText");
            cancelButton.Text = Params.resTranslate("labelCancelText");
        }
        /// <summary>
        /// This function takes the selected combo-box item (just a string with
        /// the title) and returns the corresponding FrameIconComponent
        /// </summary>
        /// <param name="s">The title of the frame to return</param>
        /// <returns>The frame itself</returns>
        public FrameIconComponent getFrameFromTitle(string s)
        {
            // Looks up a frame by comparing display titles. If two frames share a title, the first
            // one in panel order is returned. The method returns null when no title matches.
            for (int i = 0,max = theBigPanel.Controls.Count; i < max; i++) // inefficient, but fast enough for our purpose
            {
                // This cast assumes, as the constructor does, that the panel holds only
                // FrameIconComponents.
                FrameIconComponent f=((FrameIconComponent)(theBigPanel.Controls[i]));
                if (s.Equals(f.GetDisplayTitle()))
                    return f;
            }
            return null;
        }

        /// <summary>
        /// Setting DialogResult closes a modal dialog. The button's own DialogResult property
        /// already does the same thing.
        /// </summary>
        private void OnOKClick(Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void OnCancelClick(Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

    }
}
