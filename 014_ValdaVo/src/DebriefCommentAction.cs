/*
 * Provides the editor dialog for a debrief comment action: a free-text comment, a
 * correct/wrong/not-applicable qualifier and an optional grade picked from a grading scale. The
 * scale lives in the static gradeScale list, which every instance shares. It is loaded once, from
 * the current profile's setting or a ten-step default. It is shown in scaleComboBox behind a
 * leading N/A entry and mirrored position for position in scaleListBox, where the advanced view
 * lets it be edited. getAttributes and UnPackAttributes turn the dialog state into a
 * semicolon-delimited string and back, setAttributes snapshots that string so onCancel can restore
 * it, and getAssociatedCode emits the hex-escaped SendDebriefCommentAction command.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using GraphicControls;

namespace ValdaVo
{
	/// <summary>
    /// This class is a graphical aid for creating a debriefcomment action,
    /// according to SMTL standard.
	/// </summary>
	public class DebriefCommentAction : ScenarioElement
	{
		/// <summary>
		/// Shared by all instances: each entry is a StringPair of grade name (First) and log text
		/// (Second). scaleListBox holds the same steps at the same positions, and scaleComboBox
		/// holds them shifted by one behind its N/A entry.
		/// </summary>
		internal static ArrayList gradeScale = new ArrayList();
		/// <summary>
		/// Set once a scale has been loaded or parsed, so loadGrades reads the profile default only
		/// the first time in the process.
		/// </summary>
		private static bool gradesLoaded = false;
		private System.Windows.Forms.RadioButton notapplButton;
		private System.Windows.Forms.RadioButton wrongButton;
		private System.Windows.Forms.RadioButton correctButton;
		private System.Windows.Forms.TextBox commentBox;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.GroupBox gradeGroupBox;
		private System.Windows.Forms.Button advancedButton;
		private System.Windows.Forms.Label gradeLabel;
		private GraphicButton graphicButton1;
		private GraphicButton graphicButton2;
		private System.Windows.Forms.ComboBox scaleComboBox;
		private System.Windows.Forms.ListBox scaleListBox;
		private System.Windows.Forms.Label dummyLabel;
		private System.Windows.Forms.Button setDefaultButton;
		/// <summary>
		/// Bytes of the comment last encoded by getAssociatedCode, kept between calls.
		/// </summary>
		private byte[] encodedChars;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button newGradeButton;
		private System.Windows.Forms.Button editGradeButton;
		private System.Windows.Forms.Button removeGradeButton;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Starts true because the constructor toggles it once, so a new dialog opens in the
		/// normal, collapsed view.
		/// </summary>
		private bool advancedView = true;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public DebriefCommentAction()
		{
			// The initialization of this object is invoked by the scenario actionlist.

			ScenEdit.Get().updateGrades();

			InitializeComponent();
			AdjustLayout();

			TranslateGUIstrings();
			// Must follow InitializeComponent, since it fills scaleComboBox and selects the N/A
			// entry.
			loadGrades();

			// Flips advancedView from true to false, sizing the group box and the window for the
			// normal view and filling both scale lists.
			OnAdvancedClicked(null, null);
		}


		/// <summary>
		/// Turns each tab back into a CR LF pair, undoing the line-break flattening done when
		/// attributes are written; for example a&lt;tab&gt;b becomes a&lt;CR&gt;&lt;LF&gt;b. Other
		/// characters pass through unchanged.
		/// </summary>
		private string convertToCommentFormat(string s)
		{
			char[] sChars = s.ToCharArray();
			StringWriter sw = new StringWriter();
			for (int i=0; i<sChars.Length; ++i)
			{
				if (sChars[i] == '\t')
					sw.Write("\r\n");
				else
					sw.Write(sChars[i]);
			}
			s = sw.ToString();
			return s;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, before the base form
			// does its own cleanup.
			if (disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>		
		private void InitializeComponent()
		{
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
			this.bottomPanel.DockPadding.Left = 8;
			this.bottomPanel.DockPadding.Bottom = 8;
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

		/// <summary>
        /// Check whether this is an event type object.
		/// </summary>
		/// <returns>True, if this object is an event type object.</returns>
		public override bool isEventType()
		{
			// A debrief comment action is never treated as an event.
			return false;
		}

		/// <summary>
        /// Extract attributes from string parameter, and display these.
		/// </summary>
		/// <param name="attributes">Semicolon delimited attribute values.</param>
		public override void UnPackAttributes(string attributes)
		{
			// The string below does not contain a '-1;' element. The string has this format when it
            // comes from the Instructor comments field.
			if (attributes == null) attributes = "";
			// Accepted layouts, as getAttributes writes them: grade;log;-q;comment (three or more
			// tokens), -q;comment (two tokens), or plain comment text with no semicolon (one
			// token), where q is 1 for correct, 0 for wrong and 2 for not applicable.
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");
			// 2 means not applicable and stays the result when no qualifier token can be parsed.
			int qualifier = 2;
			int ntok = st.Count;
			if (ntok == 1) 
			{
				commentBox.Text = convertToCommentFormat(attributes);
			} 
			else if (ntok == 2)
			{
				// This layout carries no grade, so the N/A entry is chosen.
				scaleComboBox.SelectedIndex = 0;
				try
				{
					String tok1 = st.NextToken();
					// The qualifier is the second character of its token: "-1" gives 1, "-0" gives
					// 0.
					qualifier = Int32.Parse(tok1.Substring(1,1));
				}catch (FormatException ex){ex.ToString();}
			}
			else if (ntok >= 3)
			{
                // Read grade and text
				String grade = st.NextToken();
				String text = convertToCommentFormat(st.NextToken());

                // Make attempt to find grade in the combo box
			    int index = scaleComboBox.FindStringExact(grade);
                // A grade that is no longer on the scale finds no entry, and the combo keeps its
                // current selection.
                if (index >= 0)
                    scaleComboBox.SelectedIndex = index;
			    try
			    {
				    String tok1 = st.NextToken();
				    qualifier = Int32.Parse(tok1.Substring(1,1));
			    }
                catch (Exception ex)
                {
                    // A failed qualifier parse is only logged; the qualifier stays at 2.
                    Params.log( DateTime.Now.ToString()+" (DebriefCommentAction.cs) UnpackAtributes(string): Error unpacking attribute string. Message is: ");
                    Params.log( "    "+ex.Message );
                }
			}
            string commentText = string.Empty;
			// Whatever the tokenizer reports as its unparsed source becomes the comment, with tabs
			// turned back into line breaks.
			commentText = st.getUnparsedSource();
			commentBox.Text = convertToCommentFormat(commentText);
			// Not applicable is checked first and then replaced for 0 or 1, so any other qualifier
			// value leaves it checked.
			notapplButton.Checked = true;
			if (qualifier == 0) wrongButton.Checked = true;
			if (qualifier == 1) correctButton.Checked = true;
		}

		/// <summary>
        /// Saves old attributes string to be able to return to it if the user cancel the element dialog.
		/// </summary>
		public override void setAttributes()
		{
			// Snapshot taken before editing; onCancel feeds it back through UnPackAttributes.
			theCancelAttributes = getAttributes();
		}

		/// <summary>
        /// Adds up all attributes to one string, compatible with actionlist format.
		/// </summary>
		/// <returns>Attribute string from the User interface.</returns>
		public override string getAttributes()
		{
			string res = string.Empty;

            // Index 0 is the N/A entry added by loadGrades, so a real grade sits at combo index
            // minus one in gradeScale: combo index 3 reads gradeScale[2].
            if (scaleComboBox.SelectedIndex > 0)
            {

                string strGrade = ((StringPair) gradeScale[scaleComboBox.SelectedIndex - 1]).First;
			    string strLog = ((StringPair) gradeScale[scaleComboBox.SelectedIndex - 1]).Second;
                // replace \r\n with \t to keep the action list parseable
			    strGrade = strGrade.Replace("\r\n", "\t");
			    strLog = strLog.Replace("\r\n", "\t");
                // A blank keeps the log field from being empty between its two semicolons.
                if (strLog.Equals(string.Empty)) strLog = " ";
			    res = res + strGrade + ";" + strLog + ";";
            }

            
			string content = commentBox.Text;
			if (content == null) content = string.Empty;
			char[] strch = content.ToCharArray();
			StringWriter sw = new StringWriter();
			for (int i=0; i<strch.Length; ++i) {
				// Line breaks are flattened: LF becomes a tab, CR is dropped and existing tabs
				// become four spaces, so a tab in the saved string always means a line break;
				// a<CR><LF>b is saved as a<tab>b.
				if (strch[i]=='\n' || strch[i]=='\n') sw.Write('\t');
				else if (strch[i]=='\r' || strch[i]=='\r') { }
				else if (strch[i]=='\t') sw.Write("    ");
				else sw.Write(strch[i]);
			}
			// Semicolons in the text become colons so the comment cannot add fields to the
			// delimited string; an empty comment is stored as one blank.
			content = sw.ToString().Replace(";", ":");
			if (content.Equals(string.Empty)) content = " ";

			// The qualifier codes match those read back in UnPackAttributes: -1 correct, -0 wrong,
			// -2 not applicable.
			if (correctButton.Checked) res += "-1;";
			else if (wrongButton.Checked) res += "-0;";
			else res += "-2;";
			res += content;

			return res;
		}

		/// <summary>
        /// Make up one string that will become argument to a DebriefCommentAction command, to be dumped in the output actionlist file
		/// </summary>
		/// <returns>String to fit in an actionlist</returns>
		public override string getAssociatedCode()
		{
			String comment = commentBox.Text;
			if (comment == null)
			{
				return comment = "";
			}
			// Unlike getAttributes, both CR and LF become a tab here, so a CR LF pair turns into
			// two tabs.
			comment = comment.Replace(";", ":");
			char[] strch = comment.ToCharArray();
			StringWriter sw = new StringWriter();
			for (int i=0; i<strch.Length; ++i) {
				if (strch[i]=='\n' || strch[i]=='\r' || strch[i]=='\n' || strch[i]=='\r') sw.Write('\t');
				else if (strch[i]=='\t') sw.Write("    ");
				else sw.Write(strch[i]);
			}
			String tempstring = sw.ToString();
			if (tempstring.Equals(string.Empty)) tempstring = " ";
			Encoding encoding;
			try 
			{
				// Params.ENCODING selects the encoding used for the bytes; an unsupported encoding
				// is only reported on the console.
				encoding = Encoding.GetEncoding(Params.ENCODING);
				encodedChars = encoding.GetBytes(tempstring);
			} 
			catch (NotSupportedException nsex) 
			{
				System.Console.WriteLine(nsex.StackTrace);
			}
			StringWriter sw2 = new StringWriter();
			for (int i=0; i<encodedChars.Length; i++)
			{
				// Each byte is written as \x followed by uppercase hex digits, so the command text
				// carries no raw comment characters; a byte of 10 formats as "A" and is padded to
				// "0A".
				sw2.Write("\\x");
				String tstr = null;

				if (encodedChars[i] < 0)
				{
					tstr = String.Format("{0:X}",encodedChars[i]+256);
				}
				else 
				{	
					tstr = String.Format("{0:X}",(int)encodedChars[i]);
				}
				if (tstr.Length < 2) tstr = "0" + tstr;
				sw2.Write(tstr);
			}
			tempstring = sw2.ToString();
			String isCorrectString = "2";
			if (correctButton.Checked) isCorrectString = "1";
			if (wrongButton.Checked) isCorrectString = "0";
			// Produces SendDebriefCommentAction {hex bytes} {q}, with q 1 for correct, 0 for wrong
			// and 2 otherwise; a correct comment "A", in an encoding that maps it to the single
			// byte 0x41, gives SendDebriefCommentAction {\x41} {1}.
			return "SendDebriefCommentAction {" + tempstring + "} {" + isCorrectString + "}";
		}

		/// <summary>
		/// Builds the caption shown for this action: the translated header, an optional
		/// parenthesised qualifier and grade, then the comment after a § marker, with each line
		/// break shown as § followed by two spaces.
		/// </summary>
		public override string getIdentification()
		{
			string comment = commentBox.Text;

			if (comment == null) comment = "";

			comment = comment.Replace(";", ":");
			char[] strch = comment.ToCharArray();
			StringWriter sw = new StringWriter();
			// Every comment line, including the first, is indented by two spaces.
			sw.Write(' ');
			sw.Write(' ');
			for (int i=0; i<strch.Length; ++i) 
			{
				if (strch[i]=='\n' || strch[i]=='\n') 
				{
					sw.Write('§');
					sw.Write(' ');
					sw.Write(' ');
				}
				else if (strch[i]=='\r' || strch[i]=='\r') { }
				else if (strch[i]=='\t') sw.Write("    ");
				else sw.Write(strch[i]);
			}
			comment = sw.ToString();

			string gradeStr = string.Empty;

			// A grade name is taken only when a real grade, not the N/A entry, is selected.
			if (scaleComboBox.SelectedIndex > 0) gradeStr = ((StringPair)scaleComboBox.SelectedItem).First;

			string idheader0 = "";
			if (correctButton.Checked)
			{
				if ( gradeStr!="") gradeStr = ", " + gradeStr;
				idheader0 = "  (" + Params.resTranslate("correctStepActionText") + gradeStr + ")";
			}
			if (wrongButton.Checked)
			{
				if ( gradeStr!="") gradeStr = ", " + gradeStr;
				idheader0 = "  (" + Params.resTranslate("wrongStepActionText") + gradeStr + ")";
			}
			// With not applicable, the parentheses appear only when a grade is chosen and hold
			// just the grade; correct with grade 3 instead gives "  (<correct text>, 3)".
			if (notapplButton.Checked && scaleComboBox.SelectedIndex>0)
                idheader0 = "  (" + gradeStr + ")";

			string idheader = Params.resTranslate("commentActionHeaderText") + idheader0 + "§";

            idheader += comment;
            // A comment of only whitespace drops the § separator and the indent, leaving the
            // header alone.
            if (comment.Trim().Length == 0)
            {
                idheader = Params.resTranslate("commentActionHeaderText") + idheader0;
            }
			return idheader;
		}


		/// <summary>
        /// Rollback to old values from text boxes and labels.
		/// </summary>
		protected override void onCancel()
		{
			// Restores the snapshot stored by setAttributes.
			UnPackAttributes(theCancelAttributes);
		}

		/// <summary>
        /// Intermediate function before code generation.
		/// </summary>
		public override void onExit()
		{
			string content = commentBox.Text;
			// The limit counts raw characters, so each line break typed as CR LF uses two of the
			// 2500.
			if (content.Length > 2500)
				InvalidExit(Params.resTranslate("CommentNoMoreThan2500Text"));
			else
				base.onExit();
		}


		/// <summary>
		/// Initialize GUI elements.
		/// </summary>
		private void CommentAction_Load(object sender, System.EventArgs e)
		{
			// move focus to the comment window
			commentBox.Focus();
		}

		/// <summary>
		/// Parses the loaded string to grading scale settings. Hopefully the string is still of
		/// decent visual hue.
		/// </summary>
		/// <param name="_scaleSaveString">String to set the grading scale to</param>
		public static void SetScaleFromLoadedString(string _scaleSaveString)
		{
			// An empty string leaves the current scale and the loaded flag untouched.
			if (_scaleSaveString=="") return; 
			gradeScale.Clear();
			// Marking the scale as loaded stops loadGrades from later replacing it with the
			// profile default.
			gradesLoaded = true;
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(_scaleSaveString, ";");
			while (st.HasMoreTokens())
			{
				string gradeen = string.Empty;
				// Tokens are taken in pairs: the grade name is kept untrimmed and the log text is
				// trimmed, so the " " placeholder written by getScaleString becomes empty again.
				// "1; ;2; ;" yields (1, empty) and (2, empty), and an odd last token gets an empty
				// log.
				String gradea = st.NextToken();
				if (st.HasMoreTokens())
				{
					gradeen = st.NextToken().Trim();
					
				}
				gradeScale.Add(new StringPair(gradea, gradeen));
			}
		}
		///<summary>
		/// Save the grading scale as a string
		/// </summary>
		///<return>The grading scale string</return>
		public static string getScaleString()
		{
			string _scaleGetString = string.Empty;

			foreach (StringPair sp in gradeScale)
			{
				// Empty log text is written as a blank so each step always contributes two fields,
				// which SetScaleFromLoadedString reads back in pairs.
				_scaleGetString = _scaleGetString + sp.First + ";";
				if (sp.Second.Equals(string.Empty)) _scaleGetString += " ;";
				else _scaleGetString = _scaleGetString + sp.Second + ";";
			}
			return _scaleGetString;
		}

		/// <summary>
		/// Loads grading scale to a ComboBox.
		/// </summary>
		private void loadGrades()
		{
			// Because the flag is static, the profile default is read only once per process; later
			// dialogs reuse the shared, possibly edited, scale.
			if (!gradesLoaded)
			{
				loadDefaultGradesFromRegistry();	//load default grades
				gradesLoaded = true;
			}
			scaleComboBox.Items.Clear();
			// The N/A entry always sits at index 0, which is why the rest of the code offsets
			// combo indexes by one against gradeScale.
			scaleComboBox.Items.Add(new StringPair(Params.resTranslate("N/A"), Params.resTranslate("N/A")));
            foreach (StringPair sp in gradeScale)
			  scaleComboBox.Items.Add(sp);
            
			if (scaleComboBox.Items.Count > 0)
				scaleComboBox.SelectedIndex = 0;
		}
		
		/// <summary>
        /// Sets grading scale from stored application settings.
		/// </summary>
		private void loadDefaultGradesFromRegistry()
		{
			// A null setting falls back to a ten-step scale of grades 1 to 10 with blank log
			// texts.
			string gradesStr = ValdaVoSetup.getCommentScaleForCurrentProfile();
			if (gradesStr!=null)
			{
				// Splits a string into gradescale and grade text
				SetScaleFromLoadedString(gradesStr);
			}
			else
			{
				// reset back to default
				SetScaleFromLoadedString("1; ;2; ;3; ;4; ;5; ;6; ;7; ;8; ;9; ;10; ;");
			}
		}
		/// <summary>
        /// This function is invoked when user pushes advanced button.
		/// </summary>
		private void OnAdvancedClicked(object sender, System.EventArgs e)
		{
			advancedView = !advancedView;
			
			if (advancedView)
			{
				advancedButton.Text = Params.resTranslate("NormalViewText");
				// The group box ends 8 pixels below its lowest shown control: the set-default
				// button in the advanced view, or the advanced button in the normal view, which
				// hides the scale editor below it.
				gradeGroupBox.Height = setDefaultButton.Location.Y + setDefaultButton.Height + 8;
			}
			else
			{
				advancedButton.Text = Params.resTranslate("AdvancedText");
				gradeGroupBox.Height = advancedButton.Location.Y + advancedButton.Height + 8;
			}

			// The window height follows the group box, so the bottom panel sits right under it.
			ClientSize = new System.Drawing.Size(ClientSize.Width, gradeGroupBox.Location.Y + gradeGroupBox.Height + bottomPanel.Height);

			// Invokes a recursive update of controls.
			updateListViews();
		}

		/// <summary>
        /// This function is invoked when user pushes "new" button.
		/// </summary>
		private void OnInsertScaleStep(object sender, System.EventArgs e)
		{
			// Creates the dialog window.
			NewGradeScaleStepDialog dialog = new NewGradeScaleStepDialog();
            // The dialog opens at the screen position of dummyLabel inside the group box.
            dialog.Location = gradeGroupBox.PointToScreen(dummyLabel.Location);


			int bottom = dialog.Bottom;    
			int bottomLimit = Screen.GetWorkingArea(dialog).Height;

            // A dialog that would extend past the working area's height is never shown; because of
            // the short-circuit, ShowDialog runs only when it fits.
            if ((bottom > bottomLimit)
		       || (dialog.ShowDialog() != DialogResult.OK)){
                dialog.Dispose();
				return;}
			
			// Insert the new gradestep under selected grading scale step.
			if (dialog.GradeName != string.Empty)
			{
				// The new step takes the selected position and pushes the selected step down one;
				// with nothing selected it goes to the top. gradeScale and scaleListBox share
				// positions, so the list box index is valid for gradeScale.
				int index = scaleListBox.SelectedIndex;
				if (index < 0) index = 0;
				else if (index > scaleListBox.Items.Count) index = scaleListBox.Items.Count;

				// Semicolons become colons so the step cannot break the semicolon-delimited scale
				// string.
				gradeScale.Insert(index, new StringPair(dialog.GradeName.Replace(";", ":"),
					dialog.LogText.Replace(";", ":")));

				// Make visual update
				updateListViews();
			}			
			dialog.Dispose();
    	}

		/// <summary>
        /// This function makes a recursive call to update virtually every control in this view.
		/// </summary>
		private void updateListViews()
		{
			int index = scaleListBox.SelectedIndex;
            int comboidx = scaleComboBox.SelectedIndex;
            // The combo selection is remembered by grade name rather than index, since insertions
            // and removals shift positions: grade 3 at index 3 moves to index 4 after a step is
            // added at the top. The lookup relies on the combo's item text matching the grade
            // name.
            string comboGrade = comboidx > 0 ? ((StringPair) scaleComboBox.SelectedItem).First : null;

			scaleListBox.Items.Clear();
			// The list box gets fresh StringPair copies of the shared steps, in scale order.
			foreach (StringPair sp in gradeScale)
				scaleListBox.Items.Add(new StringPair(sp.First, sp.Second));
			// loadGrades rebuilds the combo box and resets its selection, so the selections saved
			// above are restored afterwards. An index that is no longer valid throws, and that
			// exception is ignored.
			loadGrades();
			if (comboGrade != null)
			{
				int found = scaleComboBox.FindStringExact(comboGrade, 0);
				if (found >= 0) comboidx = found;
			}

			try
            {
			    scaleListBox.SelectedIndex = index;
                scaleComboBox.SelectedIndex = comboidx;
            }
			catch (Exception ex)
			{
                ex.ToString();
			}
		}

        /// <summary>
        /// This function makes a recursive call to update the combobox view.
        /// </summary>
        private void updateComboView()
        {
            // Uses the same name-based restore as updateListViews but leaves the list box alone,
            // because the move handlers have already rearranged it.
            string grade = scaleComboBox.SelectedIndex > 0 ? ((StringPair) scaleComboBox.SelectedItem).First : null;
            scaleComboBox.Items.Clear();
                 
            loadGrades();
            if (grade != null)
            {
                int found = scaleComboBox.FindStringExact(grade, 0);
                if (found >= 0) scaleComboBox.SelectedIndex = found;
            }
        }

		/// <summary>
        /// This function sorts the grade scale list after the listbox contents.
		/// </summary>
		private void sortListAfterListBox()
		{
			// Rebuilds gradeScale in list box order, so after a move both lists again hold the
			// same steps at the same positions.
			gradeScale.Clear();
			foreach (StringPair sp in scaleListBox.Items)
				gradeScale.Add(sp);
		}

		/// <summary>
        /// This function pops the graphic list when user pushes remove button.
		/// </summary>
		private void OnRemoveScaleStep(object sender, System.EventArgs e)
		{
			int index = scaleListBox.SelectedIndex;
			if (index >= 0)
			{
				// Check if the step is in use
				string grade = ((StringPair) scaleListBox.Items[index]).First;

				// A grade used anywhere in the diagram cannot be removed; only a warning is shown.
				if (ScenEdit.Get().IsGradeInUseInDiagram(grade))
				{
					MessageBox.Show(this, Params.resTranslate("YouAreCurrentlyUsingGradeText"),
						Params.resTranslate("TryingToDeleteGradeText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					// Position in the list box equals position in gradeScale, so the same index
					// removes the matching step.
					gradeScale.RemoveAt(index);
					// The index stays selected so that, once updateListViews rebuilds the list, it
					// points at the step that followed the removed one.
					if (scaleListBox.Items.Count > index)
						scaleListBox.SelectedIndex = index;
					updateListViews();
				}
			}
            // Disable editing grading options, if nothing is selected
            if (scaleListBox.SelectedIndex < 0)
            {
                editGradeButton.Enabled = false;
                removeGradeButton.Enabled = false;
            }
		}

        #region OnMoreGradeUp and OnMoveGradeDown
		/// <summary>
        /// Changes the tipping order of the current scale, moving the step one step down the hierarchy.
		/// </summary>
		private void OnMoveGradeUp(object sender, System.EventArgs e)
		{
			int index = scaleListBox.SelectedIndex;
			// No selection (-1) or the top position (0) leaves nothing to move.
			if (index < 1) return;
		
			StringPair temp = (StringPair) scaleListBox.SelectedItem;
			// Move the object in ListBox.
			scaleListBox.Items.RemoveAt(index);
			// The step swaps places with the one before it, and the selection follows it.
			scaleListBox.Items.Insert(index-1, temp);
			scaleListBox.SelectedIndex = index-1;
			
			// Perform equal operations to the ArrayList
			sortListAfterListBox();
		
			// The combo is rebuilt from the reordered scale while keeping its chosen grade.
			updateComboView();
		}

		/// <summary>
        /// Changes the tipping order of the current scale, moving the step one step up the hierarchy.
		/// </summary>
		private void OnMoveGradeDown(object sender, System.EventArgs e)
		{
			int index = scaleListBox.SelectedIndex;
			// No selection or the last position leaves the order unchanged.
			if (index < 0 || index >= scaleListBox.Items.Count-1) return;
		
			StringPair temp = (StringPair) scaleListBox.SelectedItem;
			// Move the object in ListBox.
			scaleListBox.Items.RemoveAt(index);
			scaleListBox.Items.Insert(index+1, temp);
			scaleListBox.SelectedIndex = index+1;
			
			// Perform equal operations to the ArrayList
			sortListAfterListBox();

			updateComboView();
		}
        #endregion

		/// <summary>
        /// Stub for qualifier check events.
		/// </summary>
		private void OnQualifierClicked(object sender, System.EventArgs e)
		{
		}

		/// <summary>
        /// Redirect key event to remove skill listbox.
		/// </summary>
		private void OnScaleListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete acts like the remove button, including its in-use check.
			if (e.KeyCode == Keys.Delete)
				OnRemoveScaleStep(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Mouse event handler. Anchors [da Remove] button to selected scale step in grade list.
		/// </summary>
		private void OnScaleListBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and remove are enabled only while a scale step is selected; each change of
			// state is also written to the console.
			if (scaleListBox.SelectedIndex == -1)
			{
				System.Console.WriteLine("Disable! Selected index is {0}", scaleListBox.SelectedIndex);
				removeGradeButton.Enabled = false;
                editGradeButton.Enabled = false;
			}
			else
			{
				System.Console.WriteLine("Enable! Selected index is {0}", scaleListBox.SelectedIndex);
				removeGradeButton.Enabled = true;
                editGradeButton.Enabled = true;
			}
		}


        /// <summary>
        /// Sets grading scale to application settings default.
        /// </summary>
		private void OnSetDefaultClicked(object sender, System.EventArgs e)
		{
			// Stores the current scale as the profile default, which loadDefaultGradesFromRegistry
			// reads the next time no scale has been loaded.
			ValdaVoSetup.setCommentScaleForCurrentProfile(getScaleString());
		}

		/// <summary>
		/// Opens the step dialog prefilled with the selected step. On OK with a non-empty name, it
		/// replaces that step in gradeScale at the same position and refreshes both lists. A grade
		/// in use in the diagram cannot be edited, and nothing happens without a selection or when
		/// the dialog would run off the working area.
		/// </summary>
		private void OnEditClicked(object sender, System.EventArgs e)
		{
			// Create dialog
			NewGradeScaleStepDialog dialog = new NewGradeScaleStepDialog();
            dialog.Location = gradeGroupBox.PointToScreen(dummyLabel.Location);

			// Read data from selected item
			if (scaleListBox.SelectedItem != null)
			{
                int index = scaleListBox.SelectedIndex;
				dialog.GradeName = ((StringPair) scaleListBox.SelectedItem).First;
				dialog.LogText = ((StringPair) scaleListBox.SelectedItem).Second;

				// Check if the step is in use
                if (ScenEdit.Get().IsGradeInUseInDiagram(dialog.GradeName))
                {
                    MessageBox.Show(this, Params.resTranslate("YouAreCurrentlyUsingGradeText"),
                            Params.resTranslate("TryingToEditGradeText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

				int bottom = dialog.Bottom;    
				int bottomLimit = Screen.GetWorkingArea(dialog).Height;

                if (bottom <= bottomLimit)
				{ 
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Replace the selected grading scale step.
                        if (dialog.GradeName != string.Empty)
                        {
                            // save to gradescale arraylist
                            gradeScale[index] = new StringPair(dialog.GradeName.Replace(";", ":"), 
                                            dialog.LogText.Replace(";", ":"));

                            updateListViews();
                        }
                    }
				}
			}			
			dialog.Dispose();
		}

		/// <summary>
		/// Updates all GUI strings by retranslating resource keys.
		/// </summary>
		private void TranslateGUIstrings()
		{
			// Labels come from translated resource keys; the constructor later replaces the
			// advanced button's text when it calls OnAdvancedClicked.
			Text =						Params.resTranslate("titleCommentActionText");
			OKButton.Text =				Params.resTranslate("labelOkText");
			theCancelButton.Text =		Params.resTranslate("labelCancelText");
			commentLabel.Text =			Params.resTranslate("commentLabelText");
			gradeLabel.Text =			Params.resTranslate("gradeLabelText");
			correctButton.Text =		Params.resTranslate("correctStepActionText");
			wrongButton.Text =			Params.resTranslate("wrongStepActionText");
			notapplButton.Text =		Params.resTranslate("notApplicableText");
			advancedButton.Text =		Params.resTranslate("AdvancedText");
			label1.Text =				Params.resTranslate("gradeScaleSetupTitleText");
			newGradeButton.Text =		Params.resTranslate("NewGradeDotsText");
			editGradeButton.Text =		Params.resTranslate("EditGradeDotsText");
			removeGradeButton.Text =	Params.resTranslate("RemoveGradeText");
			setDefaultButton.Text =		Params.resTranslate("SetScaleDefaultText");
		}

		private void commentBox_Leave(object sender, System.EventArgs e)
		{
			// Whenever focus leaves the box, the comment text is passed to extraUtil.isAscii
			// together with this dialog; the return value is ignored.
			extraUtil.isAscii(commentBox.Text, this, true);
			return;
		}
	}
}
