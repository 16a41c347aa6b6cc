/*
 * Edits one CPR scenario event in a dialog: the user picks what is detected (ventilations,
 * compressions or CPR) and whether it has started, stopped or reached an accumulated number of
 * seconds. The choice round-trips through a short attribute string. An optional V or C prefix
 * picks the type, and a letter S, A or B picks the mode, with A followed by the seconds.
 * UnPackAttributes fills the controls from such a string, and getAttributes builds it back, while
 * getAssociatedCode and getIdentification turn the same controls into a condition expression and a
 * translated label. setAttributes snapshots the string so onCancel can restore it, and onExit
 * checks the input before closing.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CPREvent.
	/// </summary>
	public class CPREvent:ScenarioElement
	{
		/// <summary>
		/// The three type buttons sit in this group box, while the three mode buttons sit directly
		/// in contentPanel, so each set acts as its own radio group.
		/// </summary>
		private System.Windows.Forms.GroupBox detectBox;
		private System.Windows.Forms.RadioButton ventButton;
		private System.Windows.Forms.RadioButton compButton;
		private System.Windows.Forms.RadioButton CPRButton;
		private System.Windows.Forms.RadioButton startedButton;
		private System.Windows.Forms.RadioButton stoppedButton;
		private System.Windows.Forms.RadioButton accButton;
		private System.Windows.Forms.Label secondLabel;
		/// <summary>
		/// Seconds threshold for the accumulated mode; the designer sets an increment of 5, a
		/// maximum of 1000 and a default of 60.
		/// </summary>
		private FormattedNumericUpDown secondUpDown;


	#region fields
		private System.EventHandler checkHandler;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Codes returned by getEventType for the checked type button; 0 means no type is checked.
		/// </summary>
		private int Vent = 1;
		private int Comp = 2;
		private int CPR = 3;
	#endregion fields

	#region constructor
		public CPREvent()
		{
			//
			// Required for designer support.
			//

			InitializeComponent();

			//
			// Event Handling
			//
			InitializeEventHandling();

			//
			// Set GUI strings
			//
			TranslateGUIstrings();
			
			// Adjust layout
			AdjustLayout();

		}
	#endregion constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
					if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	#region windows
		/// <summary>
		/// Sets up event handling
		/// </summary>
		private void InitializeEventHandling()
		{
			// Only the mode buttons are wired, because the seconds field depends on the mode and
			// not on the type.
			checkHandler  = new System.EventHandler(OnCheckStateChanged);
			startedButton.CheckedChanged	+= checkHandler;
			stoppedButton.CheckedChanged	+= checkHandler;
			accButton.CheckedChanged		+= checkHandler;
		}

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPREvent));
			this.detectBox = new System.Windows.Forms.GroupBox();
			this.CPRButton = new System.Windows.Forms.RadioButton();
			this.compButton = new System.Windows.Forms.RadioButton();
			this.ventButton = new System.Windows.Forms.RadioButton();
			this.startedButton = new System.Windows.Forms.RadioButton();
			this.stoppedButton = new System.Windows.Forms.RadioButton();
			this.accButton = new System.Windows.Forms.RadioButton();
			this.secondUpDown = new FormattedNumericUpDown();
			this.secondLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			this.detectBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.secondLabel);
			this.contentPanel.Controls.Add(this.secondUpDown);
			this.contentPanel.Controls.Add(this.accButton);
			this.contentPanel.Controls.Add(this.stoppedButton);
			this.contentPanel.Controls.Add(this.startedButton);
			this.contentPanel.Controls.Add(this.detectBox);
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
			// 
			// theCancelButton
			// 
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			// 
			// detectBox
			// 
			this.detectBox.AccessibleDescription = resources.GetString("detectBox.AccessibleDescription");
			this.detectBox.AccessibleName = resources.GetString("detectBox.AccessibleName");
			this.detectBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("detectBox.Anchor")));
			this.detectBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("detectBox.BackgroundImage")));
			this.detectBox.Controls.Add(this.CPRButton);
			this.detectBox.Controls.Add(this.compButton);
			this.detectBox.Controls.Add(this.ventButton);
			this.detectBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("detectBox.Dock")));
			this.detectBox.Enabled = ((bool)(resources.GetObject("detectBox.Enabled")));
			this.detectBox.Font = ((System.Drawing.Font)(resources.GetObject("detectBox.Font")));
			this.detectBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("detectBox.ImeMode")));
			this.detectBox.Location = ((System.Drawing.Point)(resources.GetObject("detectBox.Location")));
			this.detectBox.Name = "detectBox";
			this.detectBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("detectBox.RightToLeft")));
			this.detectBox.Size = ((System.Drawing.Size)(resources.GetObject("detectBox.Size")));
			this.detectBox.TabIndex = ((int)(resources.GetObject("detectBox.TabIndex")));
			this.detectBox.TabStop = false;
			this.detectBox.Text = resources.GetString("detectBox.Text");
			this.detectBox.Visible = ((bool)(resources.GetObject("detectBox.Visible")));
			// 
			// CPRButton
			// 
			this.CPRButton.AccessibleDescription = resources.GetString("CPRButton.AccessibleDescription");
			this.CPRButton.AccessibleName = resources.GetString("CPRButton.AccessibleName");
			this.CPRButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CPRButton.Anchor")));
			this.CPRButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("CPRButton.Appearance")));
			this.CPRButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CPRButton.BackgroundImage")));
			this.CPRButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CPRButton.CheckAlign")));
			this.CPRButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CPRButton.Dock")));
			this.CPRButton.Enabled = ((bool)(resources.GetObject("CPRButton.Enabled")));
			this.CPRButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CPRButton.FlatStyle")));
			this.CPRButton.Font = ((System.Drawing.Font)(resources.GetObject("CPRButton.Font")));
			this.CPRButton.Image = ((System.Drawing.Image)(resources.GetObject("CPRButton.Image")));
			this.CPRButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CPRButton.ImageAlign")));
			this.CPRButton.ImageIndex = ((int)(resources.GetObject("CPRButton.ImageIndex")));
			this.CPRButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CPRButton.ImeMode")));
			this.CPRButton.Location = ((System.Drawing.Point)(resources.GetObject("CPRButton.Location")));
			this.CPRButton.Name = "CPRButton";
			this.CPRButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CPRButton.RightToLeft")));
			this.CPRButton.Size = ((System.Drawing.Size)(resources.GetObject("CPRButton.Size")));
			this.CPRButton.TabIndex = ((int)(resources.GetObject("CPRButton.TabIndex")));
			this.CPRButton.Text = resources.GetString("CPRButton.Text");
			this.CPRButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CPRButton.TextAlign")));
			this.CPRButton.Visible = ((bool)(resources.GetObject("CPRButton.Visible")));
			// 
			// compButton
			// 
			this.compButton.AccessibleDescription = resources.GetString("compButton.AccessibleDescription");
			this.compButton.AccessibleName = resources.GetString("compButton.AccessibleName");
			this.compButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("compButton.Anchor")));
			this.compButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("compButton.Appearance")));
			this.compButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("compButton.BackgroundImage")));
			this.compButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compButton.CheckAlign")));
			this.compButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("compButton.Dock")));
			this.compButton.Enabled = ((bool)(resources.GetObject("compButton.Enabled")));
			this.compButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("compButton.FlatStyle")));
			this.compButton.Font = ((System.Drawing.Font)(resources.GetObject("compButton.Font")));
			this.compButton.Image = ((System.Drawing.Image)(resources.GetObject("compButton.Image")));
			this.compButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compButton.ImageAlign")));
			this.compButton.ImageIndex = ((int)(resources.GetObject("compButton.ImageIndex")));
			this.compButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("compButton.ImeMode")));
			this.compButton.Location = ((System.Drawing.Point)(resources.GetObject("compButton.Location")));
			this.compButton.Name = "compButton";
			this.compButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("compButton.RightToLeft")));
			this.compButton.Size = ((System.Drawing.Size)(resources.GetObject("compButton.Size")));
			this.compButton.TabIndex = ((int)(resources.GetObject("compButton.TabIndex")));
			this.compButton.Text = resources.GetString("compButton.Text");
			this.compButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compButton.TextAlign")));
			this.compButton.Visible = ((bool)(resources.GetObject("compButton.Visible")));
			// 
			// ventButton
			// 
			this.ventButton.AccessibleDescription = resources.GetString("ventButton.AccessibleDescription");
			this.ventButton.AccessibleName = resources.GetString("ventButton.AccessibleName");
			this.ventButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ventButton.Anchor")));
			this.ventButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ventButton.Appearance")));
			this.ventButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ventButton.BackgroundImage")));
			this.ventButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ventButton.CheckAlign")));
			this.ventButton.Checked = true;
			this.ventButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ventButton.Dock")));
			this.ventButton.Enabled = ((bool)(resources.GetObject("ventButton.Enabled")));
			this.ventButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ventButton.FlatStyle")));
			this.ventButton.Font = ((System.Drawing.Font)(resources.GetObject("ventButton.Font")));
			this.ventButton.Image = ((System.Drawing.Image)(resources.GetObject("ventButton.Image")));
			this.ventButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ventButton.ImageAlign")));
			this.ventButton.ImageIndex = ((int)(resources.GetObject("ventButton.ImageIndex")));
			this.ventButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ventButton.ImeMode")));
			this.ventButton.Location = ((System.Drawing.Point)(resources.GetObject("ventButton.Location")));
			this.ventButton.Name = "ventButton";
			this.ventButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ventButton.RightToLeft")));
			this.ventButton.Size = ((System.Drawing.Size)(resources.GetObject("ventButton.Size")));
			this.ventButton.TabIndex = ((int)(resources.GetObject("ventButton.TabIndex")));
			this.ventButton.TabStop = true;
			this.ventButton.Text = resources.GetString("ventButton.Text");
			this.ventButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ventButton.TextAlign")));
			this.ventButton.Visible = ((bool)(resources.GetObject("ventButton.Visible")));
			// 
			// startedButton
			// 
			this.startedButton.AccessibleDescription = resources.GetString("startedButton.AccessibleDescription");
			this.startedButton.AccessibleName = resources.GetString("startedButton.AccessibleName");
			this.startedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startedButton.Anchor")));
			this.startedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startedButton.Appearance")));
			this.startedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startedButton.BackgroundImage")));
			this.startedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startedButton.CheckAlign")));
			this.startedButton.Checked = true;
			this.startedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startedButton.Dock")));
			this.startedButton.Enabled = ((bool)(resources.GetObject("startedButton.Enabled")));
			this.startedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startedButton.FlatStyle")));
			this.startedButton.Font = ((System.Drawing.Font)(resources.GetObject("startedButton.Font")));
			this.startedButton.Image = ((System.Drawing.Image)(resources.GetObject("startedButton.Image")));
			this.startedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startedButton.ImageAlign")));
			this.startedButton.ImageIndex = ((int)(resources.GetObject("startedButton.ImageIndex")));
			this.startedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startedButton.ImeMode")));
			this.startedButton.Location = ((System.Drawing.Point)(resources.GetObject("startedButton.Location")));
			this.startedButton.Name = "startedButton";
			this.startedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startedButton.RightToLeft")));
			this.startedButton.Size = ((System.Drawing.Size)(resources.GetObject("startedButton.Size")));
			this.startedButton.TabIndex = ((int)(resources.GetObject("startedButton.TabIndex")));
			this.startedButton.TabStop = true;
			this.startedButton.Text = resources.GetString("startedButton.Text");
			this.startedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startedButton.TextAlign")));
			this.startedButton.Visible = ((bool)(resources.GetObject("startedButton.Visible")));
			// 
			// stoppedButton
			// 
			this.stoppedButton.AccessibleDescription = resources.GetString("stoppedButton.AccessibleDescription");
			this.stoppedButton.AccessibleName = resources.GetString("stoppedButton.AccessibleName");
			this.stoppedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stoppedButton.Anchor")));
			this.stoppedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stoppedButton.Appearance")));
			this.stoppedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stoppedButton.BackgroundImage")));
			this.stoppedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stoppedButton.CheckAlign")));
			this.stoppedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stoppedButton.Dock")));
			this.stoppedButton.Enabled = ((bool)(resources.GetObject("stoppedButton.Enabled")));
			this.stoppedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stoppedButton.FlatStyle")));
			this.stoppedButton.Font = ((System.Drawing.Font)(resources.GetObject("stoppedButton.Font")));
			this.stoppedButton.Image = ((System.Drawing.Image)(resources.GetObject("stoppedButton.Image")));
			this.stoppedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stoppedButton.ImageAlign")));
			this.stoppedButton.ImageIndex = ((int)(resources.GetObject("stoppedButton.ImageIndex")));
			this.stoppedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stoppedButton.ImeMode")));
			this.stoppedButton.Location = ((System.Drawing.Point)(resources.GetObject("stoppedButton.Location")));
			this.stoppedButton.Name = "stoppedButton";
			this.stoppedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stoppedButton.RightToLeft")));
			this.stoppedButton.Size = ((System.Drawing.Size)(resources.GetObject("stoppedButton.Size")));
			this.stoppedButton.TabIndex = ((int)(resources.GetObject("stoppedButton.TabIndex")));
			this.stoppedButton.Text = resources.GetString("stoppedButton.Text");
			this.stoppedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stoppedButton.TextAlign")));
			this.stoppedButton.Visible = ((bool)(resources.GetObject("stoppedButton.Visible")));
			// 
			// accButton
			// 
			this.accButton.AccessibleDescription = resources.GetString("accButton.AccessibleDescription");
			this.accButton.AccessibleName = resources.GetString("accButton.AccessibleName");
			this.accButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accButton.Anchor")));
			this.accButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("accButton.Appearance")));
			this.accButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accButton.BackgroundImage")));
			this.accButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accButton.CheckAlign")));
			this.accButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accButton.Dock")));
			this.accButton.Enabled = ((bool)(resources.GetObject("accButton.Enabled")));
			this.accButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("accButton.FlatStyle")));
			this.accButton.Font = ((System.Drawing.Font)(resources.GetObject("accButton.Font")));
			this.accButton.Image = ((System.Drawing.Image)(resources.GetObject("accButton.Image")));
			this.accButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accButton.ImageAlign")));
			this.accButton.ImageIndex = ((int)(resources.GetObject("accButton.ImageIndex")));
			this.accButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accButton.ImeMode")));
			this.accButton.Location = ((System.Drawing.Point)(resources.GetObject("accButton.Location")));
			this.accButton.Name = "accButton";
			this.accButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accButton.RightToLeft")));
			this.accButton.Size = ((System.Drawing.Size)(resources.GetObject("accButton.Size")));
			this.accButton.TabIndex = ((int)(resources.GetObject("accButton.TabIndex")));
			this.accButton.Text = resources.GetString("accButton.Text");
			this.accButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accButton.TextAlign")));
			this.accButton.Visible = ((bool)(resources.GetObject("accButton.Visible")));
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
			this.secondUpDown.Increment = new System.Decimal(new int[] {
			5,
			0,
			0,
			0});
			this.secondUpDown.Location = ((System.Drawing.Point)(resources.GetObject("secondUpDown.Location")));
			this.secondUpDown.Maximum = new System.Decimal(new int[] {
			1000,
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
			this.secondUpDown.Value = new System.Decimal(new int[] {
			60,
			0,
			0,
			0});
			this.secondUpDown.Visible = ((bool)(resources.GetObject("secondUpDown.Visible")));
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
			// CPREvent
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
			this.Name = "CPREvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.detectBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent

	#endregion windows
	
	#region GUI
		/// <summary>
		/// Runs on every mode change, including the unchecking a radio group does when another
		/// button is picked, and enables the seconds field and its label only while accumulated is
		/// checked.
		/// </summary>
		protected void OnCheckStateChanged(object sender, System.EventArgs e)
		{
			if(accButton.Checked == false)
			{
				secondUpDown.Enabled = false;
				secondLabel.Enabled  = false;
			}
			else
			{
				secondUpDown.Enabled = true;
				secondLabel.Enabled  = true;
			}
		}
		
		/// <summary>
		/// Replaces the designer's resource texts with strings from Params.resTranslate, so it must
		/// run after InitializeComponent has created the controls.
		/// </summary>
		private void TranslateGUIstrings()
		{
			Text = Params.resTranslate("titleCPREventText");
			detectBox.Text = Params.resTranslate("DetectText");
			ventButton.Text = Params.resTranslate("VentilationsText");
			compButton.Text = Params.resTranslate("CompressionsText");
			CPRButton.Text = Params.resTranslate("CPRText");
			startedButton.Text = Params.resTranslate("startedCheckboxText");
			stoppedButton.Text = Params.resTranslate("stoppedCheckboxText");
			accButton.Text = Params.resTranslate("performAccumulatedCheckboxText");
			secondLabel.Text = Params.resTranslate("secText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

	#endregion GUI

	#region interface
		public override bool isEventType()
		{
			return true;
		}

		/// <summary>
		/// Decodes strings made by getAttributes: "VA120" checks ventilations and accumulated with
		/// 120 seconds, while a bare "A" checks CPR and accumulated and keeps the 60 default.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			// Clears every mode first so that only the decoded mode ends up checked; the type
			// buttons are not cleared here.
			startedButton.Checked	= false;
			stoppedButton.Checked	= false;
			accButton.Checked		= false;
			secondUpDown.Enabled	= false;
			secondLabel.Enabled		= false;
			
			if( attributes == null)
				attributes = "";

			// Reset to 60 so a string without seconds does not keep the previous value.
			secondUpDown.Value=(decimal)60;			
			// An empty or null string selects started and leaves the type buttons as they were.
			if (attributes.Length < 1)
			{
				startedButton.Checked = true;
			}
			else
			{
				// The one-letter forms have no prefix and mean CPR; each test matches a distinct
				// first character, so "A" never catches "VA".
				if (attributes.StartsWith("A"))
				{
					CPRButton.Checked    = true;
					accButton.Checked	= true;
					secondUpDown.Enabled = true;
					if (attributes.Length > 1)
					{ 
						// The digits after the prefix go through int.Parse, which throws on a
						// non-numeric suffix.
						secondUpDown.Value = (Decimal) (int.Parse(attributes.Substring(1)));
					}
				}
				else if (attributes.StartsWith("VA"))
				{
					ventButton.Checked    = true;
					accButton.Checked	= true;
					secondUpDown.Enabled = true;
					if (attributes.Length > 2)
					{ 
						secondUpDown.Value = (Decimal) (int.Parse(attributes.Substring(2)));
					}
				}
				else if (attributes.StartsWith("CA"))
				{
					compButton.Checked    = true;
					accButton.Checked		= true;
					secondUpDown.Enabled = true;
					if (attributes.Length > 2)
					{ 
						secondUpDown.Value = (Decimal) (int.Parse(attributes.Substring(2)));
					}
				}
				else if (attributes.StartsWith("S"))
				{
					CPRButton.Checked    = true;
					stoppedButton.Checked = true;
				}
				else if (attributes.StartsWith("VS"))
				{
					ventButton.Checked    = true;
					stoppedButton.Checked = true;
				}
				else if (attributes.StartsWith("CS"))
				{
					compButton.Checked    = true;
					stoppedButton.Checked = true;
				}
				else if (attributes.StartsWith("B"))
				{
					CPRButton.Checked    = true;
					startedButton.Checked = true;
				}
				else if (attributes.StartsWith("VB"))
				{
					ventButton.Checked    = true;
					startedButton.Checked = true;
				}
				else if (attributes.StartsWith("CB"))
				{
					compButton.Checked    = true;
					startedButton.Checked = true;
				}
				// The label follows the seconds field, which only the accumulated branches enable.
				secondLabel.Enabled = secondUpDown.Enabled;
			}
		}

		/// <summary>
		/// Snapshots the current encoding into theCancelAttributes, which onCancel later decodes.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes() ;
		}

		/// <summary>
		/// Tests ventilations, then compressions, then CPR, and returns the code of the first one
		/// checked.
		/// </summary>
		private int getEventType()
		{
			int type = 0;
			if (ventButton.Checked)
				type=Vent;
			else if (compButton.Checked)
				type=Comp;
			else if (CPRButton.Checked)
				type=CPR;
			return type;
		}


		/// <summary>
		/// Stopped takes priority over accumulated, and any other mode encodes as started; the
		/// final branch also covers type 0. For example, compressions with accumulated at 45 gives
		/// "CA45".
		/// </summary>
		public override string getAttributes()
		{
			int type = getEventType();
			if (type == Vent)
			{
				if (stoppedButton.Checked)
				{
					return "VS";
				}
				else if (accButton.Checked)
				{
					return ("VA" + secondUpDown.Value);
				}
				else
				{
					return "VB";
				}
			}
			else if (type == Comp)
			{
				if (stoppedButton.Checked)
				{
					return "CS";
				}
				else if (accButton.Checked)
				{
					return ("CA" + secondUpDown.Value);
				}
				else
				{
					return "CB";
				}
			}
			else 
			{
				if (stoppedButton.Checked)
				{
					return "S";
				}
				else if (accButton.Checked)
				{
					return ("A" + secondUpDown.Value);
				}
				else
				{
					return "B";
				}
			}
		}

		/// <summary>
		/// Stopped and started compare the signal and mode against $STOP or $START, while
		/// accumulated compares the progress time against the seconds, e.g. "${CPRProgress.Time}
		/// &gt; 60".
		/// </summary>
		public override string getAssociatedCode()
		{
			int type = getEventType();
			if (stoppedButton.Checked)
			{
				if (type == Vent)
					return "($SigNo == $S_VENT_MODE) && (${VentMode.Mode} == $STOP)";
				else if (type == Comp)
					return "($SigNo == $S_COMP_MODE) && (${CompMode.Mode} == $STOP)";
				else 
					return "($SigNo == $S_CPR_MODE) && (${CPRMode.Mode} == $STOP)";
			}
			else if (accButton.Checked)
			{
				if (type == Vent)
					return "${VentProgress.Time} > " + secondUpDown.Value;
				else if (type == Comp)
					return "${CompProgress.Time} > " + secondUpDown.Value;
				else
					return "${CPRProgress.Time} > " + secondUpDown.Value;
			}
			else if (startedButton.Checked) 
			{
				if (type == Vent)
					return "($SigNo == $S_VENT_MODE) && (${VentMode.Mode} == $START)";
				else if (type == Comp)
					return "($SigNo == $S_COMP_MODE) && (${CompMode.Mode} == $START)";
				else
					return "($SigNo == $S_CPR_MODE) && (${CPRMode.Mode} == $START)";
			}
			// Reached only when no mode button is checked, and falls back to the CPR stopped
			// condition.
			return "($SigNo == $S_CPR_MODE) && (${CPRMode.Mode} == $STOP)";
		}
		/// <summary>
		/// Follows the same type and mode order as getAttributes; the accumulated form appends the
		/// seconds and a translated time unit.
		/// </summary>
		public override string getIdentification()
		{
			int type = getEventType();
			if (type == Vent)
			{
				if (stoppedButton.Checked)
				{
					return Params.resTranslate("VentStoppedText");
				}
				else if (accButton.Checked)
				{
					return (Params.resTranslate("VentAccumulatedText")+secondUpDown.Value+" "+Params.resTranslate("shortForCPRTime"));
				}
				else
				{
					return Params.resTranslate("VentStartedText");
				}
			}
			else if (type == Comp)
			{
				if (stoppedButton.Checked)
				{
					return  Params.resTranslate("CompStoppedText");
				}
				else if (accButton.Checked)
				{
					return (Params.resTranslate("CompAccumulatedText")+secondUpDown.Value+" "+Params.resTranslate("shortForCPRTime"));
				}
				else
				{
					return  Params.resTranslate("CompStartedText");
				}
			}
			else 
			{
				if (stoppedButton.Checked)
				{
					return  Params.resTranslate("CPRstoppedText");
				}
				else if (accButton.Checked)
				{
					return (Params.resTranslate("CPRaccumulatedText")+secondUpDown.Value+" "+Params.resTranslate("shortForCPRTime"));
				}
				else
				{
					return  Params.resTranslate("CPRstartedText");
				}
			}
		}
		
	#endregion interface

		/// <summary>
		/// Restores the controls from the snapshot taken by setAttributes.
		/// </summary>
		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}

		/// <summary>
		/// Blocks closing with a translated warning when no type is checked or the seconds exceed
		/// 1000; otherwise the base class handles the exit.
		/// </summary>
		public override void onExit()
		{
			int event_type = getEventType();
			
			if(event_type == 0)
			{
				InvalidExit(Params.resTranslate("CPRWarningMessageText"));
			}
			else
			{
				// The cast to int drops any fractional part before the range check.
				int duration = (int)secondUpDown.Value;

				if(duration > 1000)
					InvalidExit( Params.resTranslate("valueOutOfRangeText"));
				else
					base.onExit();
			}
		}
	}
}
