/*
 * Provides the editor for a debrief comment step: the user writes a comment, marks it correct,
 * wrong or not applicable, and may pick a grade from a scale. UnPackAttributes and getAttributes
 * turn the form state into a semicolon-separated string and back, and setAttributes/onCancel use
 * that string to undo edits. getAssociatedCode and getIdentification build the command text and
 * the display label from the same controls. The grade scale is one static list shared by every
 * instance; the list box and combo box are rebuilt from it after each insert, edit, remove or
 * move, and it can be saved as the profile default.
 */
using System;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using OpenSaveLibrary;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for DebriefCommentAction.
	/// </summary>
	public class DebriefCommentAction : ScenarioElement
	{
		/// <summary>
		/// Grade scale as StringPair items (grade name in First, log text in Second), shared by all
		/// instances; combo box index 0 is the N/A entry, so combo index i maps to gradeScale[i -
		/// 1].
		/// </summary>
		static internal ArrayList gradeScale = new ArrayList();

		private System.ComponentModel.IContainer components;

		#region gui components
		private System.Windows.Forms.RadioButton notapplButton;
		private System.Windows.Forms.RadioButton wrongButton;
		private System.Windows.Forms.RadioButton correctButton;
		private System.Windows.Forms.TextBox commentBox;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.GroupBox gradeGroupBox;
		private System.Windows.Forms.Button advancedButton;
		private System.Windows.Forms.Label gradeLabel;
		private GraphicControls.GraphicButton graphicButton1;
		private GraphicControls.GraphicButton graphicButton2;
		private System.Windows.Forms.ComboBox scaleComboBox;
		private System.Windows.Forms.ListBox scaleListBox;
		private System.Windows.Forms.Label dummyLabel;
		private System.Windows.Forms.Button setDefaultButton;
		#endregion

		/// <summary>
		/// Bytes of the comment in Params.ENCODING, filled by getAssociatedCode and read back there
		/// to write the hex form.
		/// </summary>
		byte[] encodedChars;

		/// <summary>
		/// Starts true because the constructor calls OnAdvancedClicked once, which flips it, so the
		/// form opens in the normal (compact) view.
		/// </summary>
		private bool advancedView = true;

		/// <summary>
		/// Set once a scale has been loaded, either from a saved string or the profile default, so
		/// later instances keep the shared list instead of reloading it.
		/// </summary>
		private static bool gradesLoaded = false;

		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Button newGradeButton;
		System.Windows.Forms.Button editGradeButton;
		System.Windows.Forms.Button removeGradeButton;

        /// <summary>
        /// Constructor
        /// </summary>
        public DebriefCommentAction()
        {
            // Runs before the controls exist, so it must not depend on this form's state.
            ScenEdit.Get().updateGrades();

            InitializeComponent();
            AdjustLayout();

            // Font, language
            TranslateGUIstrings();

            loadGrades();
            // Toggles advancedView from true to false, sizing the form to the compact view and
            // filling the list box.
            OnAdvancedClicked(null, null);
        }

        /// <summary>
        /// _Privat_ method
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string convertToCommentFormat(string s)
        {
            // Reverses the packing in getAttributes, where line breaks were stored as tabs: each
            // tab becomes "\r\n", so "a\tb" gives "a\r\nb".
            char[] chars = s.ToCharArray();
            StringWriter writer = new StringWriter();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] != '\t')
                {
                    writer.Write(chars[i]);
                }
                else
                {
                    writer.Write("\r\n");
                }
            }
            s = writer.ToString();
            return s;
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
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DebriefCommentAction));
			this.gradeGroupBox = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.editGradeButton = new System.Windows.Forms.Button();
			this.setDefaultButton = new System.Windows.Forms.Button();
			this.dummyLabel = new System.Windows.Forms.Label();
			this.graphicButton2 = new GraphicControls.GraphicButton();
			this.graphicButton1 = new GraphicControls.GraphicButton();
			this.removeGradeButton = new System.Windows.Forms.Button();
			this.newGradeButton = new System.Windows.Forms.Button();
			this.scaleListBox = new System.Windows.Forms.ListBox();
			this.gradeLabel = new System.Windows.Forms.Label();
			this.scaleComboBox = new System.Windows.Forms.ComboBox();
			this.advancedButton = new System.Windows.Forms.Button();
			this.notapplButton = new System.Windows.Forms.RadioButton();
			this.wrongButton = new System.Windows.Forms.RadioButton();
			this.correctButton = new System.Windows.Forms.RadioButton();
			this.commentBox = new System.Windows.Forms.TextBox();
			this.commentLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			this.gradeGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.gradeGroupBox);
			this.contentPanel.Controls.Add(this.commentBox);
			this.contentPanel.Controls.Add(this.commentLabel);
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
			// gradeGroupBox
			// 
			this.gradeGroupBox.AccessibleDescription = resources.GetString("gradeGroupBox.AccessibleDescription");
			this.gradeGroupBox.AccessibleName = resources.GetString("gradeGroupBox.AccessibleName");
			this.gradeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gradeGroupBox.Anchor")));
			this.gradeGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gradeGroupBox.BackgroundImage")));
			this.gradeGroupBox.Controls.Add(this.label2);
			this.gradeGroupBox.Controls.Add(this.label1);
			this.gradeGroupBox.Controls.Add(this.editGradeButton);
			this.gradeGroupBox.Controls.Add(this.setDefaultButton);
			this.gradeGroupBox.Controls.Add(this.dummyLabel);
			this.gradeGroupBox.Controls.Add(this.graphicButton2);
			this.gradeGroupBox.Controls.Add(this.graphicButton1);
			this.gradeGroupBox.Controls.Add(this.removeGradeButton);
			this.gradeGroupBox.Controls.Add(this.newGradeButton);
			this.gradeGroupBox.Controls.Add(this.scaleListBox);
			this.gradeGroupBox.Controls.Add(this.gradeLabel);
			this.gradeGroupBox.Controls.Add(this.scaleComboBox);
			this.gradeGroupBox.Controls.Add(this.advancedButton);
			this.gradeGroupBox.Controls.Add(this.notapplButton);
			this.gradeGroupBox.Controls.Add(this.wrongButton);
			this.gradeGroupBox.Controls.Add(this.correctButton);
			this.gradeGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gradeGroupBox.Dock")));
			this.gradeGroupBox.Enabled = ((bool)(resources.GetObject("gradeGroupBox.Enabled")));
			this.gradeGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("gradeGroupBox.Font")));
			this.gradeGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gradeGroupBox.ImeMode")));
			this.gradeGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("gradeGroupBox.Location")));
			this.gradeGroupBox.Name = "gradeGroupBox";
			this.gradeGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gradeGroupBox.RightToLeft")));
			this.gradeGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("gradeGroupBox.Size")));
			this.gradeGroupBox.TabIndex = ((int)(resources.GetObject("gradeGroupBox.TabIndex")));
			this.gradeGroupBox.TabStop = false;
			this.gradeGroupBox.Text = resources.GetString("gradeGroupBox.Text");
			this.gradeGroupBox.Visible = ((bool)(resources.GetObject("gradeGroupBox.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// editGradeButton
			// 
			this.editGradeButton.AccessibleDescription = resources.GetString("editGradeButton.AccessibleDescription");
			this.editGradeButton.AccessibleName = resources.GetString("editGradeButton.AccessibleName");
			this.editGradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editGradeButton.Anchor")));
			this.editGradeButton.BackColor = System.Drawing.SystemColors.Control;
			this.editGradeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editGradeButton.BackgroundImage")));
			this.editGradeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editGradeButton.Dock")));
			this.editGradeButton.Enabled = ((bool)(resources.GetObject("editGradeButton.Enabled")));
			this.editGradeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("editGradeButton.FlatStyle")));
			this.editGradeButton.Font = ((System.Drawing.Font)(resources.GetObject("editGradeButton.Font")));
			this.editGradeButton.Image = ((System.Drawing.Image)(resources.GetObject("editGradeButton.Image")));
			this.editGradeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editGradeButton.ImageAlign")));
			this.editGradeButton.ImageIndex = ((int)(resources.GetObject("editGradeButton.ImageIndex")));
			this.editGradeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editGradeButton.ImeMode")));
			this.editGradeButton.Location = ((System.Drawing.Point)(resources.GetObject("editGradeButton.Location")));
			this.editGradeButton.Name = "editGradeButton";
			this.editGradeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editGradeButton.RightToLeft")));
			this.editGradeButton.Size = ((System.Drawing.Size)(resources.GetObject("editGradeButton.Size")));
			this.editGradeButton.TabIndex = ((int)(resources.GetObject("editGradeButton.TabIndex")));
			this.editGradeButton.Text = resources.GetString("editGradeButton.Text");
			this.editGradeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editGradeButton.TextAlign")));
			this.editGradeButton.Visible = ((bool)(resources.GetObject("editGradeButton.Visible")));
			this.editGradeButton.Click += new System.EventHandler(this.OnEditClicked);
			// 
			// setDefaultButton
			// 
			this.setDefaultButton.AccessibleDescription = resources.GetString("setDefaultButton.AccessibleDescription");
			this.setDefaultButton.AccessibleName = resources.GetString("setDefaultButton.AccessibleName");
			this.setDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("setDefaultButton.Anchor")));
			this.setDefaultButton.BackColor = System.Drawing.SystemColors.Control;
			this.setDefaultButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("setDefaultButton.BackgroundImage")));
			this.setDefaultButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("setDefaultButton.Dock")));
			this.setDefaultButton.Enabled = ((bool)(resources.GetObject("setDefaultButton.Enabled")));
			this.setDefaultButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("setDefaultButton.FlatStyle")));
			this.setDefaultButton.Font = ((System.Drawing.Font)(resources.GetObject("setDefaultButton.Font")));
			this.setDefaultButton.Image = ((System.Drawing.Image)(resources.GetObject("setDefaultButton.Image")));
			this.setDefaultButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("setDefaultButton.ImageAlign")));
			this.setDefaultButton.ImageIndex = ((int)(resources.GetObject("setDefaultButton.ImageIndex")));
			this.setDefaultButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("setDefaultButton.ImeMode")));
			this.setDefaultButton.Location = ((System.Drawing.Point)(resources.GetObject("setDefaultButton.Location")));
			this.setDefaultButton.Name = "setDefaultButton";
			this.setDefaultButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("setDefaultButton.RightToLeft")));
			this.setDefaultButton.Size = ((System.Drawing.Size)(resources.GetObject("setDefaultButton.Size")));
			this.setDefaultButton.TabIndex = ((int)(resources.GetObject("setDefaultButton.TabIndex")));
			this.setDefaultButton.Text = resources.GetString("setDefaultButton.Text");
			this.setDefaultButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("setDefaultButton.TextAlign")));
			this.setDefaultButton.Visible = ((bool)(resources.GetObject("setDefaultButton.Visible")));
			this.setDefaultButton.Click += new System.EventHandler(this.OnSetDefaultClicked);
			// 
			// dummyLabel
			// 
			this.dummyLabel.AccessibleDescription = resources.GetString("dummyLabel.AccessibleDescription");
			this.dummyLabel.AccessibleName = resources.GetString("dummyLabel.AccessibleName");
			this.dummyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dummyLabel.Anchor")));
			this.dummyLabel.AutoSize = ((bool)(resources.GetObject("dummyLabel.AutoSize")));
			this.dummyLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dummyLabel.Dock")));
			this.dummyLabel.Enabled = ((bool)(resources.GetObject("dummyLabel.Enabled")));
			this.dummyLabel.Font = ((System.Drawing.Font)(resources.GetObject("dummyLabel.Font")));
			this.dummyLabel.Image = ((System.Drawing.Image)(resources.GetObject("dummyLabel.Image")));
			this.dummyLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dummyLabel.ImageAlign")));
			this.dummyLabel.ImageIndex = ((int)(resources.GetObject("dummyLabel.ImageIndex")));
			this.dummyLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dummyLabel.ImeMode")));
			this.dummyLabel.Location = ((System.Drawing.Point)(resources.GetObject("dummyLabel.Location")));
			this.dummyLabel.Name = "dummyLabel";
			this.dummyLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dummyLabel.RightToLeft")));
			this.dummyLabel.Size = ((System.Drawing.Size)(resources.GetObject("dummyLabel.Size")));
			this.dummyLabel.TabIndex = ((int)(resources.GetObject("dummyLabel.TabIndex")));
			this.dummyLabel.Text = resources.GetString("dummyLabel.Text");
			this.dummyLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dummyLabel.TextAlign")));
			this.dummyLabel.Visible = ((bool)(resources.GetObject("dummyLabel.Visible")));
			// 
			// graphicButton2
			// 
			this.graphicButton2.AccessibleDescription = resources.GetString("graphicButton2.AccessibleDescription");
			this.graphicButton2.AccessibleName = resources.GetString("graphicButton2.AccessibleName");
			this.graphicButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("graphicButton2.Anchor")));
			this.graphicButton2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("graphicButton2.Dock")));
			this.graphicButton2.Enabled = ((bool)(resources.GetObject("graphicButton2.Enabled")));
			this.graphicButton2.Font = ((System.Drawing.Font)(resources.GetObject("graphicButton2.Font")));
			this.graphicButton2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("graphicButton2.ImageAlign")));
			this.graphicButton2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("graphicButton2.ImeMode")));
			this.graphicButton2.Location = ((System.Drawing.Point)(resources.GetObject("graphicButton2.Location")));
			this.graphicButton2.Name = "graphicButton2";
			this.graphicButton2.NormalImage = ((System.Drawing.Image)(resources.GetObject("graphicButton2.NormalImage")));
			this.graphicButton2.PressedImage = ((System.Drawing.Image)(resources.GetObject("graphicButton2.PressedImage")));
			this.graphicButton2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("graphicButton2.RightToLeft")));
			this.graphicButton2.Size = ((System.Drawing.Size)(resources.GetObject("graphicButton2.Size")));
			this.graphicButton2.TabIndex = ((int)(resources.GetObject("graphicButton2.TabIndex")));
			this.graphicButton2.Text = resources.GetString("graphicButton2.Text");
			this.graphicButton2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("graphicButton2.TextAlign")));
			this.graphicButton2.Visible = ((bool)(resources.GetObject("graphicButton2.Visible")));
			this.graphicButton2.Click += new System.EventHandler(this.OnMoveGradeDown);
			// 
			// graphicButton1
			// 
			this.graphicButton1.AccessibleDescription = resources.GetString("graphicButton1.AccessibleDescription");
			this.graphicButton1.AccessibleName = resources.GetString("graphicButton1.AccessibleName");
			this.graphicButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("graphicButton1.Anchor")));
			this.graphicButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("graphicButton1.Dock")));
			this.graphicButton1.Enabled = ((bool)(resources.GetObject("graphicButton1.Enabled")));
			this.graphicButton1.Font = ((System.Drawing.Font)(resources.GetObject("graphicButton1.Font")));
			this.graphicButton1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("graphicButton1.ImageAlign")));
			this.graphicButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("graphicButton1.ImeMode")));
			this.graphicButton1.Location = ((System.Drawing.Point)(resources.GetObject("graphicButton1.Location")));
			this.graphicButton1.Name = "graphicButton1";
			this.graphicButton1.NormalImage = ((System.Drawing.Image)(resources.GetObject("graphicButton1.NormalImage")));
			this.graphicButton1.PressedImage = ((System.Drawing.Image)(resources.GetObject("graphicButton1.PressedImage")));
			this.graphicButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("graphicButton1.RightToLeft")));
			this.graphicButton1.Size = ((System.Drawing.Size)(resources.GetObject("graphicButton1.Size")));
			this.graphicButton1.TabIndex = ((int)(resources.GetObject("graphicButton1.TabIndex")));
			this.graphicButton1.Text = resources.GetString("graphicButton1.Text");
			this.graphicButton1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("graphicButton1.TextAlign")));
			this.graphicButton1.Visible = ((bool)(resources.GetObject("graphicButton1.Visible")));
			this.graphicButton1.Click += new System.EventHandler(this.OnMoveGradeUp);
			// 
			// removeGradeButton
			// 
			this.removeGradeButton.AccessibleDescription = resources.GetString("removeGradeButton.AccessibleDescription");
			this.removeGradeButton.AccessibleName = resources.GetString("removeGradeButton.AccessibleName");
			this.removeGradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeGradeButton.Anchor")));
			this.removeGradeButton.BackColor = System.Drawing.SystemColors.Control;
			this.removeGradeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeGradeButton.BackgroundImage")));
			this.removeGradeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeGradeButton.Dock")));
			this.removeGradeButton.Enabled = ((bool)(resources.GetObject("removeGradeButton.Enabled")));
			this.removeGradeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("removeGradeButton.FlatStyle")));
			this.removeGradeButton.Font = ((System.Drawing.Font)(resources.GetObject("removeGradeButton.Font")));
			this.removeGradeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeGradeButton.Image")));
			this.removeGradeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeGradeButton.ImageAlign")));
			this.removeGradeButton.ImageIndex = ((int)(resources.GetObject("removeGradeButton.ImageIndex")));
			this.removeGradeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeGradeButton.ImeMode")));
			this.removeGradeButton.Location = ((System.Drawing.Point)(resources.GetObject("removeGradeButton.Location")));
			this.removeGradeButton.Name = "removeGradeButton";
			this.removeGradeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeGradeButton.RightToLeft")));
			this.removeGradeButton.Size = ((System.Drawing.Size)(resources.GetObject("removeGradeButton.Size")));
			this.removeGradeButton.TabIndex = ((int)(resources.GetObject("removeGradeButton.TabIndex")));
			this.removeGradeButton.Text = resources.GetString("removeGradeButton.Text");
			this.removeGradeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeGradeButton.TextAlign")));
			this.removeGradeButton.Visible = ((bool)(resources.GetObject("removeGradeButton.Visible")));
			this.removeGradeButton.Click += new System.EventHandler(this.OnRemoveScaleStep);
			// 
			// newGradeButton
			// 
			this.newGradeButton.AccessibleDescription = resources.GetString("newGradeButton.AccessibleDescription");
			this.newGradeButton.AccessibleName = resources.GetString("newGradeButton.AccessibleName");
			this.newGradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newGradeButton.Anchor")));
			this.newGradeButton.BackColor = System.Drawing.SystemColors.Control;
			this.newGradeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newGradeButton.BackgroundImage")));
			this.newGradeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newGradeButton.Dock")));
			this.newGradeButton.Enabled = ((bool)(resources.GetObject("newGradeButton.Enabled")));
			this.newGradeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("newGradeButton.FlatStyle")));
			this.newGradeButton.Font = ((System.Drawing.Font)(resources.GetObject("newGradeButton.Font")));
			this.newGradeButton.Image = ((System.Drawing.Image)(resources.GetObject("newGradeButton.Image")));
			this.newGradeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newGradeButton.ImageAlign")));
			this.newGradeButton.ImageIndex = ((int)(resources.GetObject("newGradeButton.ImageIndex")));
			this.newGradeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newGradeButton.ImeMode")));
			this.newGradeButton.Location = ((System.Drawing.Point)(resources.GetObject("newGradeButton.Location")));
			this.newGradeButton.Name = "newGradeButton";
			this.newGradeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newGradeButton.RightToLeft")));
			this.newGradeButton.Size = ((System.Drawing.Size)(resources.GetObject("newGradeButton.Size")));
			this.newGradeButton.TabIndex = ((int)(resources.GetObject("newGradeButton.TabIndex")));
			this.newGradeButton.Text = resources.GetString("newGradeButton.Text");
			this.newGradeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newGradeButton.TextAlign")));
			this.newGradeButton.Visible = ((bool)(resources.GetObject("newGradeButton.Visible")));
			this.newGradeButton.Click += new System.EventHandler(this.OnInsertScaleStep);
			// 
			// scaleListBox
			// 
			this.scaleListBox.AccessibleDescription = resources.GetString("scaleListBox.AccessibleDescription");
			this.scaleListBox.AccessibleName = resources.GetString("scaleListBox.AccessibleName");
			this.scaleListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scaleListBox.Anchor")));
			this.scaleListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scaleListBox.BackgroundImage")));
			this.scaleListBox.ColumnWidth = ((int)(resources.GetObject("scaleListBox.ColumnWidth")));
			this.scaleListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scaleListBox.Dock")));
			this.scaleListBox.Enabled = ((bool)(resources.GetObject("scaleListBox.Enabled")));
			this.scaleListBox.Font = ((System.Drawing.Font)(resources.GetObject("scaleListBox.Font")));
			this.scaleListBox.HorizontalExtent = ((int)(resources.GetObject("scaleListBox.HorizontalExtent")));
			this.scaleListBox.HorizontalScrollbar = ((bool)(resources.GetObject("scaleListBox.HorizontalScrollbar")));
			this.scaleListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scaleListBox.ImeMode")));
			this.scaleListBox.IntegralHeight = ((bool)(resources.GetObject("scaleListBox.IntegralHeight")));
			this.scaleListBox.ItemHeight = ((int)(resources.GetObject("scaleListBox.ItemHeight")));
			this.scaleListBox.Location = ((System.Drawing.Point)(resources.GetObject("scaleListBox.Location")));
			this.scaleListBox.Name = "scaleListBox";
			this.scaleListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scaleListBox.RightToLeft")));
			this.scaleListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("scaleListBox.ScrollAlwaysVisible")));
			this.scaleListBox.Size = ((System.Drawing.Size)(resources.GetObject("scaleListBox.Size")));
			this.scaleListBox.TabIndex = ((int)(resources.GetObject("scaleListBox.TabIndex")));
			this.scaleListBox.Visible = ((bool)(resources.GetObject("scaleListBox.Visible")));
			this.scaleListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnScaleListKeyDown);
			this.scaleListBox.DoubleClick += new System.EventHandler(this.OnEditClicked);
			this.scaleListBox.SelectedIndexChanged += new System.EventHandler(this.OnScaleListBoxSelectedIndexChanged);
			// 
			// gradeLabel
			// 
			this.gradeLabel.AccessibleDescription = resources.GetString("gradeLabel.AccessibleDescription");
			this.gradeLabel.AccessibleName = resources.GetString("gradeLabel.AccessibleName");
			this.gradeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gradeLabel.Anchor")));
			this.gradeLabel.AutoSize = ((bool)(resources.GetObject("gradeLabel.AutoSize")));
			this.gradeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gradeLabel.Dock")));
			this.gradeLabel.Enabled = ((bool)(resources.GetObject("gradeLabel.Enabled")));
			this.gradeLabel.Font = ((System.Drawing.Font)(resources.GetObject("gradeLabel.Font")));
			this.gradeLabel.Image = ((System.Drawing.Image)(resources.GetObject("gradeLabel.Image")));
			this.gradeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gradeLabel.ImageAlign")));
			this.gradeLabel.ImageIndex = ((int)(resources.GetObject("gradeLabel.ImageIndex")));
			this.gradeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gradeLabel.ImeMode")));
			this.gradeLabel.Location = ((System.Drawing.Point)(resources.GetObject("gradeLabel.Location")));
			this.gradeLabel.Name = "gradeLabel";
			this.gradeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gradeLabel.RightToLeft")));
			this.gradeLabel.Size = ((System.Drawing.Size)(resources.GetObject("gradeLabel.Size")));
			this.gradeLabel.TabIndex = ((int)(resources.GetObject("gradeLabel.TabIndex")));
			this.gradeLabel.Text = resources.GetString("gradeLabel.Text");
			this.gradeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gradeLabel.TextAlign")));
			this.gradeLabel.Visible = ((bool)(resources.GetObject("gradeLabel.Visible")));
			// 
			// scaleComboBox
			// 
			this.scaleComboBox.AccessibleDescription = resources.GetString("scaleComboBox.AccessibleDescription");
			this.scaleComboBox.AccessibleName = resources.GetString("scaleComboBox.AccessibleName");
			this.scaleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scaleComboBox.Anchor")));
			this.scaleComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scaleComboBox.BackgroundImage")));
			this.scaleComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scaleComboBox.Dock")));
			this.scaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleComboBox.Enabled = ((bool)(resources.GetObject("scaleComboBox.Enabled")));
			this.scaleComboBox.Font = ((System.Drawing.Font)(resources.GetObject("scaleComboBox.Font")));
			this.scaleComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scaleComboBox.ImeMode")));
			this.scaleComboBox.IntegralHeight = ((bool)(resources.GetObject("scaleComboBox.IntegralHeight")));
			this.scaleComboBox.ItemHeight = ((int)(resources.GetObject("scaleComboBox.ItemHeight")));
			this.scaleComboBox.Location = ((System.Drawing.Point)(resources.GetObject("scaleComboBox.Location")));
			this.scaleComboBox.MaxDropDownItems = ((int)(resources.GetObject("scaleComboBox.MaxDropDownItems")));
			this.scaleComboBox.MaxLength = ((int)(resources.GetObject("scaleComboBox.MaxLength")));
			this.scaleComboBox.Name = "scaleComboBox";
			this.scaleComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scaleComboBox.RightToLeft")));
			this.scaleComboBox.Size = ((System.Drawing.Size)(resources.GetObject("scaleComboBox.Size")));
			this.scaleComboBox.TabIndex = ((int)(resources.GetObject("scaleComboBox.TabIndex")));
			this.scaleComboBox.Text = resources.GetString("scaleComboBox.Text");
			this.scaleComboBox.Visible = ((bool)(resources.GetObject("scaleComboBox.Visible")));
			// 
			// advancedButton
			// 
			this.advancedButton.AccessibleDescription = resources.GetString("advancedButton.AccessibleDescription");
			this.advancedButton.AccessibleName = resources.GetString("advancedButton.AccessibleName");
			this.advancedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("advancedButton.Anchor")));
			this.advancedButton.BackColor = System.Drawing.SystemColors.Control;
			this.advancedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("advancedButton.BackgroundImage")));
			this.advancedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("advancedButton.Dock")));
			this.advancedButton.Enabled = ((bool)(resources.GetObject("advancedButton.Enabled")));
			this.advancedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("advancedButton.FlatStyle")));
			this.advancedButton.Font = ((System.Drawing.Font)(resources.GetObject("advancedButton.Font")));
			this.advancedButton.Image = ((System.Drawing.Image)(resources.GetObject("advancedButton.Image")));
			this.advancedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedButton.ImageAlign")));
			this.advancedButton.ImageIndex = ((int)(resources.GetObject("advancedButton.ImageIndex")));
			this.advancedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("advancedButton.ImeMode")));
			this.advancedButton.Location = ((System.Drawing.Point)(resources.GetObject("advancedButton.Location")));
			this.advancedButton.Name = "advancedButton";
			this.advancedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("advancedButton.RightToLeft")));
			this.advancedButton.Size = ((System.Drawing.Size)(resources.GetObject("advancedButton.Size")));
			this.advancedButton.TabIndex = ((int)(resources.GetObject("advancedButton.TabIndex")));
			this.advancedButton.Text = resources.GetString("advancedButton.Text");
			this.advancedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("advancedButton.TextAlign")));
			this.advancedButton.Visible = ((bool)(resources.GetObject("advancedButton.Visible")));
			this.advancedButton.Click += new System.EventHandler(this.OnAdvancedClicked);
			// 
			// notapplButton
			// 
			this.notapplButton.AccessibleDescription = resources.GetString("notapplButton.AccessibleDescription");
			this.notapplButton.AccessibleName = resources.GetString("notapplButton.AccessibleName");
			this.notapplButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("notapplButton.Anchor")));
			this.notapplButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("notapplButton.Appearance")));
			this.notapplButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("notapplButton.BackgroundImage")));
			this.notapplButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("notapplButton.CheckAlign")));
			this.notapplButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("notapplButton.Dock")));
			this.notapplButton.Enabled = ((bool)(resources.GetObject("notapplButton.Enabled")));
			this.notapplButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("notapplButton.FlatStyle")));
			this.notapplButton.Font = ((System.Drawing.Font)(resources.GetObject("notapplButton.Font")));
			this.notapplButton.Image = ((System.Drawing.Image)(resources.GetObject("notapplButton.Image")));
			this.notapplButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("notapplButton.ImageAlign")));
			this.notapplButton.ImageIndex = ((int)(resources.GetObject("notapplButton.ImageIndex")));
			this.notapplButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("notapplButton.ImeMode")));
			this.notapplButton.Location = ((System.Drawing.Point)(resources.GetObject("notapplButton.Location")));
			this.notapplButton.Name = "notapplButton";
			this.notapplButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("notapplButton.RightToLeft")));
			this.notapplButton.Size = ((System.Drawing.Size)(resources.GetObject("notapplButton.Size")));
			this.notapplButton.TabIndex = ((int)(resources.GetObject("notapplButton.TabIndex")));
			this.notapplButton.Text = resources.GetString("notapplButton.Text");
			this.notapplButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("notapplButton.TextAlign")));
			this.notapplButton.Visible = ((bool)(resources.GetObject("notapplButton.Visible")));
			this.notapplButton.Click += new System.EventHandler(this.OnQualifierClicked);
			this.notapplButton.CheckedChanged += new System.EventHandler(this.OnQualifierClicked);
			// 
			// wrongButton
			// 
			this.wrongButton.AccessibleDescription = resources.GetString("wrongButton.AccessibleDescription");
			this.wrongButton.AccessibleName = resources.GetString("wrongButton.AccessibleName");
			this.wrongButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wrongButton.Anchor")));
			this.wrongButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("wrongButton.Appearance")));
			this.wrongButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wrongButton.BackgroundImage")));
			this.wrongButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("wrongButton.CheckAlign")));
			this.wrongButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wrongButton.Dock")));
			this.wrongButton.Enabled = ((bool)(resources.GetObject("wrongButton.Enabled")));
			this.wrongButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("wrongButton.FlatStyle")));
			this.wrongButton.Font = ((System.Drawing.Font)(resources.GetObject("wrongButton.Font")));
			this.wrongButton.Image = ((System.Drawing.Image)(resources.GetObject("wrongButton.Image")));
			this.wrongButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("wrongButton.ImageAlign")));
			this.wrongButton.ImageIndex = ((int)(resources.GetObject("wrongButton.ImageIndex")));
			this.wrongButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wrongButton.ImeMode")));
			this.wrongButton.Location = ((System.Drawing.Point)(resources.GetObject("wrongButton.Location")));
			this.wrongButton.Name = "wrongButton";
			this.wrongButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wrongButton.RightToLeft")));
			this.wrongButton.Size = ((System.Drawing.Size)(resources.GetObject("wrongButton.Size")));
			this.wrongButton.TabIndex = ((int)(resources.GetObject("wrongButton.TabIndex")));
			this.wrongButton.Text = resources.GetString("wrongButton.Text");
			this.wrongButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("wrongButton.TextAlign")));
			this.wrongButton.Visible = ((bool)(resources.GetObject("wrongButton.Visible")));
			this.wrongButton.Click += new System.EventHandler(this.OnQualifierClicked);
			this.wrongButton.CheckedChanged += new System.EventHandler(this.OnQualifierClicked);
			// 
			// correctButton
			// 
			this.correctButton.AccessibleDescription = resources.GetString("correctButton.AccessibleDescription");
			this.correctButton.AccessibleName = resources.GetString("correctButton.AccessibleName");
			this.correctButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("correctButton.Anchor")));
			this.correctButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("correctButton.Appearance")));
			this.correctButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("correctButton.BackgroundImage")));
			this.correctButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("correctButton.CheckAlign")));
			this.correctButton.Checked = true;
			this.correctButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("correctButton.Dock")));
			this.correctButton.Enabled = ((bool)(resources.GetObject("correctButton.Enabled")));
			this.correctButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("correctButton.FlatStyle")));
			this.correctButton.Font = ((System.Drawing.Font)(resources.GetObject("correctButton.Font")));
			this.correctButton.Image = ((System.Drawing.Image)(resources.GetObject("correctButton.Image")));
			this.correctButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("correctButton.ImageAlign")));
			this.correctButton.ImageIndex = ((int)(resources.GetObject("correctButton.ImageIndex")));
			this.correctButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("correctButton.ImeMode")));
			this.correctButton.Location = ((System.Drawing.Point)(resources.GetObject("correctButton.Location")));
			this.correctButton.Name = "correctButton";
			this.correctButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("correctButton.RightToLeft")));
			this.correctButton.Size = ((System.Drawing.Size)(resources.GetObject("correctButton.Size")));
			this.correctButton.TabIndex = ((int)(resources.GetObject("correctButton.TabIndex")));
			this.correctButton.TabStop = true;
			this.correctButton.Text = resources.GetString("correctButton.Text");
			this.correctButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("correctButton.TextAlign")));
			this.correctButton.Visible = ((bool)(resources.GetObject("correctButton.Visible")));
			this.correctButton.Click += new System.EventHandler(this.OnQualifierClicked);
			this.correctButton.CheckedChanged += new System.EventHandler(this.OnQualifierClicked);
			// 
			// commentBox
			// 
			this.commentBox.AccessibleDescription = resources.GetString("commentBox.AccessibleDescription");
			this.commentBox.AccessibleName = resources.GetString("commentBox.AccessibleName");
			this.commentBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("commentBox.Anchor")));
			this.commentBox.AutoSize = ((bool)(resources.GetObject("commentBox.AutoSize")));
			this.commentBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("commentBox.BackgroundImage")));
			this.commentBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("commentBox.Dock")));
			this.commentBox.Enabled = ((bool)(resources.GetObject("commentBox.Enabled")));
			this.commentBox.Font = ((System.Drawing.Font)(resources.GetObject("commentBox.Font")));
			this.commentBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("commentBox.ImeMode")));
			this.commentBox.Location = ((System.Drawing.Point)(resources.GetObject("commentBox.Location")));
			this.commentBox.MaxLength = ((int)(resources.GetObject("commentBox.MaxLength")));
			this.commentBox.Multiline = ((bool)(resources.GetObject("commentBox.Multiline")));
			this.commentBox.Name = "commentBox";
			this.commentBox.PasswordChar = ((char)(resources.GetObject("commentBox.PasswordChar")));
			this.commentBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("commentBox.RightToLeft")));
			this.commentBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("commentBox.ScrollBars")));
			this.commentBox.Size = ((System.Drawing.Size)(resources.GetObject("commentBox.Size")));
			this.commentBox.TabIndex = ((int)(resources.GetObject("commentBox.TabIndex")));
			this.commentBox.Text = resources.GetString("commentBox.Text");
			this.commentBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("commentBox.TextAlign")));
			this.commentBox.Visible = ((bool)(resources.GetObject("commentBox.Visible")));
			this.commentBox.WordWrap = ((bool)(resources.GetObject("commentBox.WordWrap")));
			this.commentBox.Leave += new System.EventHandler(this.commentBox_Leave);
			// 
			// commentLabel
			// 
			this.commentLabel.AccessibleDescription = resources.GetString("commentLabel.AccessibleDescription");
			this.commentLabel.AccessibleName = resources.GetString("commentLabel.AccessibleName");
			this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("commentLabel.Anchor")));
			this.commentLabel.AutoSize = ((bool)(resources.GetObject("commentLabel.AutoSize")));
			this.commentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("commentLabel.Dock")));
			this.commentLabel.Enabled = ((bool)(resources.GetObject("commentLabel.Enabled")));
			this.commentLabel.Font = ((System.Drawing.Font)(resources.GetObject("commentLabel.Font")));
			this.commentLabel.Image = ((System.Drawing.Image)(resources.GetObject("commentLabel.Image")));
			this.commentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commentLabel.ImageAlign")));
			this.commentLabel.ImageIndex = ((int)(resources.GetObject("commentLabel.ImageIndex")));
			this.commentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("commentLabel.ImeMode")));
			this.commentLabel.Location = ((System.Drawing.Point)(resources.GetObject("commentLabel.Location")));
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("commentLabel.RightToLeft")));
			this.commentLabel.Size = ((System.Drawing.Size)(resources.GetObject("commentLabel.Size")));
			this.commentLabel.TabIndex = ((int)(resources.GetObject("commentLabel.TabIndex")));
			this.commentLabel.Text = resources.GetString("commentLabel.Text");
			this.commentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commentLabel.TextAlign")));
			this.commentLabel.Visible = ((bool)(resources.GetObject("commentLabel.Visible")));
			// 
			// DebriefCommentAction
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
			this.Name = "DebriefCommentAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.CommentAction_Load);
			this.contentPanel.ResumeLayout(false);
			this.gradeGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Method overrides

        /// <summary>
        /// Method override.
        /// </summary>
        /// <returns></returns>
		public override bool isEventType()
		{
			// A comment step is an action, not an event.
			return false;
		}

        /// <summary>
        /// Method override.
        /// </summary>
        /// <param name="attributes"></param>
		public override void UnPackAttributes(string attributes)
		{
			// A null string is treated like an empty one so the tokenizer always gets text.
			if (attributes == null)
				attributes = "";
				
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
            // assume '2' so that entries that existed before the grades
            // get a neutral result.
			int qual = 2;
			// The token count tells the stored layouts apart: one token is plain comment text, two
			// are qualifier plus comment, three or more are grade, log text, qualifier and
			// comment.
			int nbrTokens = tok.Count;
			
			if (nbrTokens == 1)			// translated from 1.5 to 1.6b
			{
				commentBox.Text = convertToCommentFormat(attributes);
				
			}
			else if(nbrTokens == 2) 
			{
				try
				{
					// With only two tokens no grade was stored, so the N/A entry is selected.
					scaleComboBox.SelectedIndex = 0;
					string qualifierArray = tok.NextToken();

					// only got the qual flag only there
					qual = System.Int32.Parse(qualifierArray.Substring(1,1));

				}
				catch (System.FormatException e) 
				{
					// do nothing
					e.ToString();
				}
			}
			else if (nbrTokens >= 3)		// translated after 1.5 to 1.6b
			{
				// get the actual good grade corresponding to the scale
				string goodGrade = tok.NextToken();
				// Consumes the log-text token; the log text itself comes from the scale, not from
				// the stored string.
				convertToCommentFormat(tok.NextToken());

				// The grade is matched by its exact name; if the scale no longer has it, the combo
				// keeps its current selection.
				int index = scaleComboBox.FindStringExact(goodGrade, -1);
				if(index >= 0)
					scaleComboBox.SelectedIndex = index;

				// get the qualifier
				try
				{
					string tmp = tok.NextToken();
					// The qualifier is stored as "-0", "-1" or "-2", so the second character is
					// the digit; a bad token is logged and qual stays 2.
					qual = System.Int32.Parse(tmp.Substring(1,1));
				}
				catch (Exception x)
				{
					// logg it 
					Params.log
						(
						DateTime.Now.ToString() + " (DebriefCommentAction.cs) UnpackAtributes(string): " +
						"Error unpacking attribute string. Message is: "
						);
					Params.log("    " + x.Message);
				}
			}

			String theRest = String.Empty;
			theRest = tok.getUnparsedSource();
			// Whatever the tokenizer reports as unparsed is turned back into multi-line comment
			// text.
			commentBox.Text = convertToCommentFormat(theRest);

			// set the radio buttons
			notapplButton.Checked = true;							// default not applicable
			// Any qualifier other than 0 or 1, including the default 2, leaves "not applicable"
			// checked.
			if(qual == 0)
				wrongButton.Checked = true;
			if(qual == 1)
				correctButton.Checked = true;
		
		}

        /// <summary>
        /// Sets the cancel attributes
        /// </summary>
		public override void setAttributes()
		{
			// Captures the packed state so onCancel can restore it.
			theCancelAttributes = getAttributes();
		}

        /// <summary>
        /// Method override
        /// </summary>
        /// <returns></returns>
		public override string getAttributes()
		{
			// Layout is "grade;logtext;" only when a real grade is chosen, then "-1;", "-0;" or
			// "-2;", then the comment. Example: grade "3" with empty log text, correct, comment
			// "a\r\nb;c" packs to "3; ;-1;a\tb:c".
			String packed = String.Empty;
			
			// pack the scale item selected and corresponding debrief log text
			if(scaleComboBox.SelectedIndex > 0)
			{
				// get the first string 
				String first = ((StringPair) gradeScale[scaleComboBox.SelectedIndex - 1]).First;	

				String second = ((StringPair) gradeScale[scaleComboBox.SelectedIndex - 1]).Second;	

				// replace line breaks
				first = first.Replace("\r\n", "\t");
				// Line breaks are stored as tabs so the packed string stays on one line;
				// convertToCommentFormat turns them back.
				second = second.Replace("\r\n", "\t");

				// An empty field becomes a single space so no field is empty between separators,
				// keeping the token count that UnPackAttributes relies on.
				if (second.Equals(String.Empty))
					second = " ";
				packed = packed + first + ";" + second + ";";
			}
			
			String toMarkSrc = commentBox.Text;
			if (toMarkSrc == null)
				toMarkSrc = String.Empty;
			Char[] chars = toMarkSrc.ToCharArray();
			StringWriter writer = new StringWriter();
			for (int i = 0; i < chars.Length; i++)
			{
				// LF becomes a tab and CR is dropped, so "\r\n" becomes one tab; real tabs become
				// four spaces so they are not read back as line breaks.
				if (chars[i] == '\n' || chars[i] == '\n')
				{
					writer.Write('\t');
				}
				else if(chars[i] == '\r' || chars[i] == '\r')
				{
					// filter this one
				}
				else if (chars[i] == '\t')
				{
					writer.Write("    ");
				}
				else
				{
					writer.Write(chars[i]);
				}
			}
			
			// Semicolons are the field separator, so any in the comment become colons; this change
			// is kept after reloading.
			toMarkSrc = writer.ToString().Replace(";", ":");
		
			if (toMarkSrc.Equals(String.Empty))
			{
			   toMarkSrc = " ";
			}

			// pack it together
			if (correctButton.Checked)
				packed = packed + "-1;";
			else if (wrongButton.Checked)
				packed = packed + "-0;";
			else
				packed = packed + "-2;";
			packed = packed + toMarkSrc;
			return packed;
		}

		/// <summary>
		/// Builds the command "SendDebriefCommentAction {hex} {qualifier}", where hex is the
		/// comment in Params.ENCODING written as \xHH for each byte.
		/// </summary>
		public override String getAssociatedCode()
		{
			String toMarkSrc = commentBox.Text;

			if (toMarkSrc == null)
				return toMarkSrc = "";

			// Unlike getAttributes, CR and LF each become a tab here, so "\r\n" gives two tabs.
			toMarkSrc = toMarkSrc.Replace(";", ":");
				
			Char[] chars = toMarkSrc.ToCharArray();
			StringWriter writer = new StringWriter();
			for (int i = 0; i < chars.Length; i++)
			{
				if (chars[i] == '\n' || chars[i] == '\r' || chars[i] == '\n' || chars[i] == '\r')
				{
					writer.Write('\t');
				}
				else if (chars[i] == '\t')
				{
					writer.Write("    ");
				}
				else
				{
					writer.Write(chars[i]);
				}
			}
			String printedSrc = writer.ToString();
			
			// An empty comment still encodes one space, so the braces are never empty.
			if (printedSrc.Equals(String.Empty))
			{
				printedSrc = " ";
			}        

			/* 'comment_string' is now implicitly assumed to be in the default charset */
			try 
			{
				Encoding e = Encoding.GetEncoding(Params.ENCODING);
				encodedChars = e.GetBytes(printedSrc);
			}
			catch (System.NotSupportedException e) 
			{
				Console.WriteLine(e.StackTrace);
			}

			// write out as hex
			StringWriter hexWriter = new StringWriter();
			for (int i = 0; i < encodedChars.Length; i++)
			{
				hexWriter.Write("\\x");		// write out as hex
				
				String h = null;
				// Each byte is written as uppercase hex padded to two digits; in an
				// ASCII-compatible encoding "Hi" gives "\x48\x69".
				if(encodedChars[i] < 0)
					h = String.Format("{0:X}", encodedChars[i] + 256);
				else
					h = String.Format("{0:X}", (Int32) encodedChars[i] );

				if(h.Length < 2)
					h = "0" + h;
				hexWriter.Write(h);
			}

			printedSrc = hexWriter.ToString();

			// Qualifier is "1" for correct, "0" for wrong, "2" otherwise, matching the digit used
			// in getAttributes.
			String qualifier = "2";
			if (correctButton.Checked)
				qualifier = "1";
			if (wrongButton.Checked)
				qualifier = "0";

			return "SendDebriefCommentAction {" + printedSrc + "} {" + qualifier + "}";

		}
		
		/// <summary>
		/// Builds the label shown for this step: translated header, an optional "(qualifier,
		/// grade)" part, then the comment with each line break turned into '§' plus two spaces of
		/// indent.
		/// </summary>
		public override String getIdentification()
		{
			String toMarkSrc = commentBox.Text;
			if (toMarkSrc == null)
				toMarkSrc = "";
			toMarkSrc = toMarkSrc.Replace(";", ":");
			Char[] chars = toMarkSrc.ToCharArray();
			StringWriter writer = new StringWriter();
			// Two leading spaces indent the first comment line like the following ones.
			writer.Write(' ');
			writer.Write(' ');
			for (int i = 0; i < chars.Length; i++)
			{
				if (chars[i] == '\n' || chars[i] == '\n')
				{
					writer.Write('§');
					writer.Write(' ');
					writer.Write(' ');
				}
				else if(chars[i] == '\r' || chars[i] == '\r')
				{
					// filter this one
				}
				else if (chars[i] == '\t')
				{
					writer.Write("    ");
				}
				else
				{
					writer.Write(chars[i]);
				}
			}

			toMarkSrc = writer.ToString();
			String grade = String.Empty;

			if(scaleComboBox.SelectedIndex > 0)
			{
				// Index 0 is N/A, so a grade name is only taken for a real scale entry.
				grade = ((StringPair)scaleComboBox.SelectedItem).First;
			}

			String qual = "";
			if(correctButton.Checked)
			{
				if(grade != "")
					grade = ", " + grade;
				qual = "  (" + Params.resTranslate("correctStepActionText") + grade + ")";
			}

			if (wrongButton.Checked)
			{
				if(grade != "")
					grade = ", " + grade;
				qual = "  (" + Params.resTranslate("wrongStepActionText") + grade + ")";
			}

			// added this to identify grade in second choice
			if (notapplButton.Checked && scaleComboBox.SelectedIndex > 0)
			{
				// Without a correct or wrong mark, only the grade is shown, for example "  (3)".
				qual = "  (" + grade + ")";
			}

			String identification = Params.resTranslate("commentActionHeaderText") + qual + "§";
			identification = identification + toMarkSrc;

			// A blank comment (only the indent spaces) drops the '§' separator and shows just the
			// header and qualifier.
			if (toMarkSrc.Trim().Length == 0)
				identification = Params.resTranslate("commentActionHeaderText") + qual;

			return identification;
		}

        /// <summary>
        /// Method override
        /// </summary>
        protected override void onCancel()
        {
            // Restores the state saved by setAttributes.
            UnPackAttributes(theCancelAttributes);
        }

        /// <summary>
        /// Method override
        /// </summary>
        public override void onExit()
        {
            // Comments longer than 2500 characters block closing; base.onExit is only reached when
            // the length is allowed.
            string s = commentBox.Text;

            // reqno 4282
            if (s.Length > 2500)
            {
                InvalidExit(Params.resTranslate("CommentNoMoreThan2500Text"));
                return;
            }

            base.onExit();
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Sets the focus to the comment box when the form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommentAction_Load(object sender, System.EventArgs e)
        {
            // Gives the comment box focus on load.
            commentBox.Focus();
        }

        #endregion Private methods
        #region Static methods

        /// <summary>
        /// Fills the shared scale from alternating grade and log-text tokens; "1; ;2; ;" gives
        /// ("1","") and ("2",""). An empty string leaves the current scale and the loaded flag
        /// unchanged.
        /// </summary>
        public static void SetScaleFromLoadedString(string _scaleSaveString)
        {
            // do not do anything
            if (_scaleSaveString == "")
                return;

            gradeScale.Clear();
            gradesLoaded = true;

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_scaleSaveString, ";");
            while (t.HasMoreTokens())
            {
                string first = String.Empty;
                string grade = t.NextToken();
                // With an odd token count the last grade gets an empty log text.
                if (t.HasMoreTokens())
                    first = t.NextToken();

                // Only the log text is trimmed, turning the " " placeholder back into an empty
                // string; grade names keep their spacing.
                first = first.Trim();
                gradeScale.Add(new StringPair(grade, first));

            }
        }

        /// <summary>
        /// Inverse of SetScaleFromLoadedString: "grade;logtext;" for each entry, with empty log
        /// text written as " ".
        /// </summary>
        public static string getScaleString()
        {
            String toReturn = String.Empty;
            
            foreach (StringPair p in gradeScale)
            {
                toReturn = toReturn + p.First + ";";
                if (p.Second.Equals(String.Empty))
                {
                    toReturn = toReturn + " ;";
                }
                else
                {
                    toReturn = toReturn + p.Second + ";";
                }
            }
            return toReturn;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// The shared scale is loaded from the profile default only the first time; later calls
        /// just rebuild the combo box.
        /// </summary>
        private void loadGrades()
        {
			if(!gradesLoaded)
			{
				loadDefaultGradesFromRegistry();
				gradesLoaded = true;        
			}

			scaleComboBox.Items.Clear();
			// N/A is always inserted first, which is why grade lookups elsewhere subtract 1 from
			// the combo index.
			scaleComboBox.Items.Add(new StringPair(Params.resTranslate("N/A"), Params.resTranslate("N/A")));
			foreach (StringPair p in gradeScale)
			{
				scaleComboBox.Items.Add(p);
			}

			if (scaleComboBox.Items.Count > 0)
				scaleComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Uses the scale stored for the current profile, or a 1 to 10 scale with empty log texts
        /// if none is stored.
        /// </summary>
        private void loadDefaultGradesFromRegistry()
        {
			string defaultCommentScale = ValdaVoSetup.getCommentScaleForCurrentProfile();

			if (defaultCommentScale != null)
			{
				SetScaleFromLoadedString( defaultCommentScale );
			}
			else
			{
				SetScaleFromLoadedString("1; ;2; ;3; ;4; ;5; ;6; ;7; ;8; ;9; ;10; ;");
			}
        }

        #endregion

		//----------------------------------------------------------------------

		#region private methods

        private void OnAdvancedClicked(object sender, EventArgs e)
        {
            // The group box height follows the bottom of the last visible control plus an 8 pixel
            // margin, and the form height follows the group box plus the bottom panel.
            advancedView = !advancedView;
            if (advancedView)
            {
                advancedButton.Text = Params.resTranslate("NormalViewText");
                gradeGroupBox.Height = setDefaultButton.Location.Y + setDefaultButton.Height + 8;
            }
            else
            {
                advancedButton.Text = Params.resTranslate("AdvancedText");
                gradeGroupBox.Height = advancedButton.Location.Y + advancedButton.Height + 8;
            }
            this.ClientSize = new Size(this.ClientSize.Width, gradeGroupBox.Location.Y + gradeGroupBox.Height + bottomPanel.Height);

            updateListViews();
        }

        /// <summary>
        /// Opens the grade dialog at the dummy label's screen position and shows it only if its
        /// bottom fits in the working-area height.
        /// </summary>
        private void OnInsertScaleStep(object sender, System.EventArgs e)
        {
            NewGradeScaleStepDialog dlg = new NewGradeScaleStepDialog();
            dlg.Location = gradeGroupBox.PointToScreen(dummyLabel.Location);

            int newBottom = dlg.Bottom;
            int rb = Screen.GetWorkingArea(dlg).Height;
            if (newBottom <= rb)
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
					if(dlg.GradeName != String.Empty)
					{
						// The new grade goes before the selected one, or at the top when nothing
						// is selected.
						int index = scaleListBox.SelectedIndex;

						if(index < 0)
							index = 0;
						else if(index > scaleListBox.Items.Count)
							index = scaleListBox.Items.Count;

						// Semicolons in the name and log text become colons because the scale is
						// stored as a semicolon-separated string.
						gradeScale.Insert(index, new StringPair(dlg.GradeName.Replace(";", ":"), dlg.LogText.Replace(";", ":")));
						updateListViews();
					}
                }
            }
			dlg.Dispose();
        }

        /// <summary>
        /// Rebuilds both views from gradeScale while keeping the list box position and the chosen
        /// grade.
        /// </summary>
        private void updateListViews()
        {
			int index = scaleListBox.SelectedIndex;
			int gradeIndex = scaleComboBox.SelectedIndex;
			string gradeText = scaleComboBox.Text;
			
			//Remove and repain grades
			scaleListBox.Items.Clear();
            foreach (StringPair p in gradeScale)
            {
				// The list box holds copies of the scale entries, not the same objects.
				scaleListBox.Items.Add(new StringPair(p.First, p.Second));
            }		

			loadGrades();		// not so nice, update the grades anyway for now

			// Follow the selected grade by its displayed name, since its position may have moved.
			if (gradeIndex >= 0 && scaleComboBox.FindStringExact(gradeText, -1) >= 0)
				gradeIndex = scaleComboBox.FindStringExact(gradeText, -1);

			// restore selected item after clear and loaded gradescale and reselect the default item from normal view
			try
			{
				// An index that no longer fits throws; the exception is ignored and the remaining
				// restore is not done.
				scaleListBox.SelectedIndex = index;			// ignore if it fails in normal view
				scaleComboBox.SelectedIndex = gradeIndex;	// ignore if it fails in normal view
			}
			catch(Exception e)
			{
				e.ToString();
			}
        }

		/// <summary>
		/// Used after a move, when the list box already has the right order: only the combo box is
		/// rebuilt and its grade reselected by name.
		/// </summary>
		private void updateComboView()
		{
			// Just clear and update to get correct order in combo and grade dialog
			string gradeText = scaleComboBox.Text;
			scaleComboBox.Items.Clear();
			loadGrades();	// not so nice, update the grades anyway
			int gradeIndex = scaleComboBox.FindStringExact(gradeText, -1);
			if (gradeIndex >= 0)
				scaleComboBox.SelectedIndex = gradeIndex;
		}

        /// <summary>
        /// Makes gradeScale match the list box order by filling it with the list box's own items.
        /// </summary>
        private void sortListAfterListBox()
        {
            // Purpose: Keep the seqence in the array synchronized with the sequence in the list-box.

            gradeScale.Clear();
            foreach (StringPair p in scaleListBox.Items)
            {
                gradeScale.Add(p);
            }
        }

        private void OnRemoveScaleStep(object sender, System.EventArgs e)
        {
            int index = scaleListBox.SelectedIndex;
            if (index >= 0)
            {
                // A grade referenced by the diagram may not be removed, so the warning is shown
                // and the scale is left as it is.
                string curGradeName = ((StringPair)scaleListBox.Items[index]).First;
                // The grade is not removed while it is in use in the diagram
                if (ScenEdit.Get().IsGradeInUseInDiagram(curGradeName))
                {
                    MessageBox.Show(this, Params.resTranslate("YouAreCurrentlyUsingGradeText"), Params.resTranslate("TryingToDeleteGradeText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else //Fine, remove and show the others
                {
                    gradeScale.RemoveAt(index);
                    //Update all of the controls
                    if (scaleListBox.Items.Count > index)
                    {
                        scaleListBox.SelectedIndex = index; //Select same spot
                    }
                    updateListViews();
                }
            }
            // After removing the last entry no item is selected, so the edit and remove buttons
            // are turned off here.
            if (scaleListBox.SelectedIndex < 0) //Will change here if no selection - not set by onChanged
            {
                editGradeButton.Enabled = false;
                removeGradeButton.Enabled = false;
            }
        }

        private void OnMoveGradeUp(object sender, System.EventArgs e)
        {
            int index = scaleListBox.SelectedIndex;
            // The first entry cannot move up; the item is moved in the list box first, then
            // gradeScale and the combo box follow.
            if (index < 1) return;
            StringPair itm = (StringPair)scaleListBox.SelectedItem;
            scaleListBox.Items.RemoveAt(index);
            scaleListBox.Items.Insert(index - 1, itm);
            scaleListBox.SelectedIndex = index - 1;

            sortListAfterListBox();
            updateComboView();
        }

        private void OnMoveGradeDown(object sender, System.EventArgs e)
        {
            int index = scaleListBox.SelectedIndex;

            // The last entry, or no selection, cannot move down.
            if (index < 0 || index >= scaleListBox.Items.Count - 1)
                return;

            StringPair itm = (StringPair)scaleListBox.SelectedItem;
            scaleListBox.Items.RemoveAt(index);
            scaleListBox.Items.Insert(index + 1, itm);
            scaleListBox.SelectedIndex = index + 1;

            sortListAfterListBox();
            updateComboView();
        }

        private void OnQualifierClicked(object sender, System.EventArgs e)
        {
        }

        private void OnScaleListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                OnRemoveScaleStep(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Edit and remove are only enabled while a list entry is selected.
        /// </summary>
        private void OnScaleListBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (scaleListBox.SelectedIndex == -1)
            {
                Console.WriteLine("Disable! Selected index is {0}", scaleListBox.SelectedIndex);
                removeGradeButton.Enabled = false;
                editGradeButton.Enabled = false;
            }
            else
            {
                Console.WriteLine("Enable! Selected index is {0}", scaleListBox.SelectedIndex);
                removeGradeButton.Enabled = true;
                editGradeButton.Enabled = true;
            }
        }

        private void OnSetDefaultClicked(object sender, System.EventArgs e)
        {
            // Saves the current scale as the profile default, which loadDefaultGradesFromRegistry
            // reads when a later session first loads grades.
            ValdaVoSetup.setCommentScaleForCurrentProfile(getScaleString());
        }

        /// <summary>
        /// Shared by the edit button and double-click on the list; does nothing without a
        /// selection.
        /// </summary>
        private void OnEditClicked(object sender, System.EventArgs e)
        {
            NewGradeScaleStepDialog dlg = new NewGradeScaleStepDialog();
            dlg.Location = gradeGroupBox.PointToScreen(dummyLabel.Location);
            if (scaleListBox.SelectedItem != null)
            {
                int index = scaleListBox.SelectedIndex;

                dlg.GradeName = ((StringPair)scaleListBox.SelectedItem).First;
                dlg.LogText = ((StringPair)scaleListBox.SelectedItem).Second;

                // Please pay attention here! The grade is not edited
                // while it is in use in the diagram.
                if (ScenEdit.Get().IsGradeInUseInDiagram(dlg.GradeName))
                {
                    MessageBox.Show(this, Params.resTranslate("YouAreCurrentlyUsingGradeText"), Params.resTranslate("TryingToEditGradeText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else //Diagram not using grade --> Modify!
                {
                    int newBottom = dlg.Bottom;
                    int rb = Screen.GetWorkingArea(dlg).Height;

                    if (newBottom <= rb)
                    {
                        // An empty grade name leaves the entry unchanged, just as when the dialog
                        // is cancelled.
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && dlg.GradeName != String.Empty)
                        {
                            gradeScale[index] = new StringPair(dlg.GradeName.Replace(";", ":"), dlg.LogText.Replace(";", ":"));
                            updateListViews();
                        }
                    }
                }
            }
            dlg.Dispose();
        }

		/// <summary>
		/// Replaces the resource texts from InitializeComponent with translated strings; the
		/// advanced button label is set again by OnAdvancedClicked.
		/// </summary>
		private void TranslateGUIstrings()
		{
			// The Text
			this.Text = Params.resTranslate("titleCommentActionText");

			// The Ok and Cancel buttons
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

			// Labels
			commentLabel.Text = Params.resTranslate("commentLabelText");
			
			gradeLabel.Text = Params.resTranslate("gradeLabelText");
			correctButton.Text = Params.resTranslate("correctStepActionText");
			wrongButton.Text = Params.resTranslate("wrongStepActionText");
			notapplButton.Text = Params.resTranslate("notApplicableText");
			
			advancedButton.Text = Params.resTranslate("AdvancedText");
			
			label1.Text = Params.resTranslate("gradeScaleSetupTitleText");
			
			newGradeButton.Text = Params.resTranslate("NewGradeDotsText");
			editGradeButton.Text = Params.resTranslate("EditGradeDotsText");
			removeGradeButton.Text = Params.resTranslate("RemoveGradeText");
			setDefaultButton.Text = Params.resTranslate("SetScaleDefaultText");
		}

		private void commentBox_Leave(object sender, System.EventArgs e)
		{
			// Runs each time focus leaves the comment box; the returned value is not used here.
			extraUtil.isAscii(commentBox.Text, this, true);
		}



		#endregion

	}
}
