/*
 * A dialog that edits a blood-pressure scenario step: systolic and diastolic spinners, a volume
 * track bar, an auscultation gap choice and a flatline choice. The constructor builds the
 * controls, attaches the change handlers, translates the captions and then applies defaults for
 * the current runtime mode. getAttributes writes the controls as a semicolon-separated string, and
 * UnPackAttributes reads that string back into them. setAttributes stores such a string so that
 * onCancel can restore it. getAssociatedCode and getIdentification build command text and a
 * display label from the same controls; a volume label reading "---" means no volume is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Data;
using System.Windows.Forms;
using System.Resources;

using ValdaVo.midero_common_scenario_files;

namespace ValdaVo
{
	public class BPAction : ScenarioElement
	{
		private System.Windows.Forms.Label sysBPLabel;
		private System.Windows.Forms.Label diaBPLabel;
		private System.Windows.Forms.NumericUpDown sysBPUpDown;
		private System.Windows.Forms.NumericUpDown diaBPUpDown;
		private System.Windows.Forms.Label korotkoffLabel;
		private System.Windows.Forms.GroupBox ausGroup;
		private System.Windows.Forms.RadioButton gapButton;
		private System.Windows.Forms.RadioButton noGapButton;
		private System.Windows.Forms.RadioButton noChangeButton;
		private midero_common_scenario_files.FlatlineControl flatLineControl;
		private OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate korotkoffValueHandler;	
		private event EventHandler upDownChangeListener;
		private System.ComponentModel.Container components = null;
		private OpenSaveLibrary.VolumeTrackBar korotkoffTrackBar;
		private System.Windows.Forms.GroupBox flatlineGroupBox;
		private System.Windows.Forms.Label korotkoffValueLabel;
		/// <summary>
		/// Holds the volume from the last UnPackAttributes call, or -1 when that call read "-".
		/// </summary>
		private int BPVolume = -1;
		public BPAction() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The handlers are attached before SetDefaultValues runs, so the default values also
			// pass through the systolic/diastolic check in OnUpDownChanged.
			InitializeEventHandlers();
			AdjustLayout();
			TranslateGUIstrings();
			SetDefaultValues();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeEventHandlers()
		{
			// The delegate is kept in a field, and the spinner listener is kept in an event field,
			// so UnPackAttributes can detach and reattach them.
			korotkoffValueHandler = new OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate(OnKorotkoffValueChanged);
			upDownChangeListener = new EventHandler(OnUpDownChanged);
			korotkoffTrackBar.ValueChanged += korotkoffValueHandler;
			sysBPUpDown.ValueChanged += upDownChangeListener;
			diaBPUpDown.ValueChanged += upDownChangeListener;

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BPAction));
			this.sysBPLabel = new System.Windows.Forms.Label();
			this.diaBPLabel = new System.Windows.Forms.Label();
			this.sysBPUpDown = new System.Windows.Forms.NumericUpDown();
			this.diaBPUpDown = new System.Windows.Forms.NumericUpDown();
			this.korotkoffLabel = new System.Windows.Forms.Label();
			this.ausGroup = new System.Windows.Forms.GroupBox();
			this.gapButton = new System.Windows.Forms.RadioButton();
			this.noGapButton = new System.Windows.Forms.RadioButton();
			this.noChangeButton = new System.Windows.Forms.RadioButton();
			this.korotkoffValueLabel = new System.Windows.Forms.Label();
			this.flatLineControl = new ValdaVo.midero_common_scenario_files.FlatlineControl();
			this.korotkoffTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.flatlineGroupBox = new System.Windows.Forms.GroupBox();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sysBPUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diaBPUpDown)).BeginInit();
			this.ausGroup.SuspendLayout();
			this.flatlineGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.flatlineGroupBox);
			this.contentPanel.Controls.Add(this.korotkoffTrackBar);
			this.contentPanel.Controls.Add(this.korotkoffValueLabel);
			this.contentPanel.Controls.Add(this.ausGroup);
			this.contentPanel.Controls.Add(this.korotkoffLabel);
			this.contentPanel.Controls.Add(this.diaBPUpDown);
			this.contentPanel.Controls.Add(this.sysBPUpDown);
			this.contentPanel.Controls.Add(this.diaBPLabel);
			this.contentPanel.Controls.Add(this.sysBPLabel);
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
			// sysBPLabel
			// 
			this.sysBPLabel.AccessibleDescription = resources.GetString("sysBPLabel.AccessibleDescription");
			this.sysBPLabel.AccessibleName = resources.GetString("sysBPLabel.AccessibleName");
			this.sysBPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sysBPLabel.Anchor")));
			this.sysBPLabel.AutoSize = ((bool)(resources.GetObject("sysBPLabel.AutoSize")));
			this.sysBPLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sysBPLabel.Dock")));
			this.sysBPLabel.Enabled = ((bool)(resources.GetObject("sysBPLabel.Enabled")));
			this.sysBPLabel.Font = ((System.Drawing.Font)(resources.GetObject("sysBPLabel.Font")));
			this.sysBPLabel.Image = ((System.Drawing.Image)(resources.GetObject("sysBPLabel.Image")));
			this.sysBPLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sysBPLabel.ImageAlign")));
			this.sysBPLabel.ImageIndex = ((int)(resources.GetObject("sysBPLabel.ImageIndex")));
			this.sysBPLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sysBPLabel.ImeMode")));
			this.sysBPLabel.Location = ((System.Drawing.Point)(resources.GetObject("sysBPLabel.Location")));
			this.sysBPLabel.Name = "sysBPLabel";
			this.sysBPLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sysBPLabel.RightToLeft")));
			this.sysBPLabel.Size = ((System.Drawing.Size)(resources.GetObject("sysBPLabel.Size")));
			this.sysBPLabel.TabIndex = ((int)(resources.GetObject("sysBPLabel.TabIndex")));
			this.sysBPLabel.Text = resources.GetString("sysBPLabel.Text");
			this.sysBPLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sysBPLabel.TextAlign")));
			this.sysBPLabel.Visible = ((bool)(resources.GetObject("sysBPLabel.Visible")));
			// 
			// diaBPLabel
			// 
			this.diaBPLabel.AccessibleDescription = resources.GetString("diaBPLabel.AccessibleDescription");
			this.diaBPLabel.AccessibleName = resources.GetString("diaBPLabel.AccessibleName");
			this.diaBPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("diaBPLabel.Anchor")));
			this.diaBPLabel.AutoSize = ((bool)(resources.GetObject("diaBPLabel.AutoSize")));
			this.diaBPLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("diaBPLabel.Dock")));
			this.diaBPLabel.Enabled = ((bool)(resources.GetObject("diaBPLabel.Enabled")));
			this.diaBPLabel.Font = ((System.Drawing.Font)(resources.GetObject("diaBPLabel.Font")));
			this.diaBPLabel.Image = ((System.Drawing.Image)(resources.GetObject("diaBPLabel.Image")));
			this.diaBPLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("diaBPLabel.ImageAlign")));
			this.diaBPLabel.ImageIndex = ((int)(resources.GetObject("diaBPLabel.ImageIndex")));
			this.diaBPLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("diaBPLabel.ImeMode")));
			this.diaBPLabel.Location = ((System.Drawing.Point)(resources.GetObject("diaBPLabel.Location")));
			this.diaBPLabel.Name = "diaBPLabel";
			this.diaBPLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("diaBPLabel.RightToLeft")));
			this.diaBPLabel.Size = ((System.Drawing.Size)(resources.GetObject("diaBPLabel.Size")));
			this.diaBPLabel.TabIndex = ((int)(resources.GetObject("diaBPLabel.TabIndex")));
			this.diaBPLabel.Text = resources.GetString("diaBPLabel.Text");
			this.diaBPLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("diaBPLabel.TextAlign")));
			this.diaBPLabel.Visible = ((bool)(resources.GetObject("diaBPLabel.Visible")));
			// 
			// sysBPUpDown
			// 
			this.sysBPUpDown.AccessibleDescription = resources.GetString("sysBPUpDown.AccessibleDescription");
			this.sysBPUpDown.AccessibleName = resources.GetString("sysBPUpDown.AccessibleName");
			this.sysBPUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sysBPUpDown.Anchor")));
			this.sysBPUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sysBPUpDown.Dock")));
			this.sysBPUpDown.Enabled = ((bool)(resources.GetObject("sysBPUpDown.Enabled")));
			this.sysBPUpDown.Font = ((System.Drawing.Font)(resources.GetObject("sysBPUpDown.Font")));
			this.sysBPUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sysBPUpDown.ImeMode")));
			this.sysBPUpDown.Increment = new System.Decimal(new int[] {
																		  2,
																		  0,
																		  0,
																		  0});
			this.sysBPUpDown.Location = ((System.Drawing.Point)(resources.GetObject("sysBPUpDown.Location")));
			this.sysBPUpDown.Maximum = new System.Decimal(new int[] {
																		300,
																		0,
																		0,
																		0});
			this.sysBPUpDown.Name = "sysBPUpDown";
			this.sysBPUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sysBPUpDown.RightToLeft")));
			this.sysBPUpDown.Size = ((System.Drawing.Size)(resources.GetObject("sysBPUpDown.Size")));
			this.sysBPUpDown.TabIndex = ((int)(resources.GetObject("sysBPUpDown.TabIndex")));
			this.sysBPUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sysBPUpDown.TextAlign")));
			this.sysBPUpDown.ThousandsSeparator = ((bool)(resources.GetObject("sysBPUpDown.ThousandsSeparator")));
			this.sysBPUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("sysBPUpDown.UpDownAlign")));
			this.sysBPUpDown.Value = new System.Decimal(new int[] {
																	  120,
																	  0,
																	  0,
																	  0});
			this.sysBPUpDown.Visible = ((bool)(resources.GetObject("sysBPUpDown.Visible")));
			// 
			// diaBPUpDown
			// 
			this.diaBPUpDown.AccessibleDescription = resources.GetString("diaBPUpDown.AccessibleDescription");
			this.diaBPUpDown.AccessibleName = resources.GetString("diaBPUpDown.AccessibleName");
			this.diaBPUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("diaBPUpDown.Anchor")));
			this.diaBPUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("diaBPUpDown.Dock")));
			this.diaBPUpDown.Enabled = ((bool)(resources.GetObject("diaBPUpDown.Enabled")));
			this.diaBPUpDown.Font = ((System.Drawing.Font)(resources.GetObject("diaBPUpDown.Font")));
			this.diaBPUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("diaBPUpDown.ImeMode")));
			this.diaBPUpDown.Increment = new System.Decimal(new int[] {
																		  2,
																		  0,
																		  0,
																		  0});
			this.diaBPUpDown.Location = ((System.Drawing.Point)(resources.GetObject("diaBPUpDown.Location")));
			this.diaBPUpDown.Maximum = new System.Decimal(new int[] {
																		300,
																		0,
																		0,
																		0});
			this.diaBPUpDown.Name = "diaBPUpDown";
			this.diaBPUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("diaBPUpDown.RightToLeft")));
			this.diaBPUpDown.Size = ((System.Drawing.Size)(resources.GetObject("diaBPUpDown.Size")));
			this.diaBPUpDown.TabIndex = ((int)(resources.GetObject("diaBPUpDown.TabIndex")));
			this.diaBPUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("diaBPUpDown.TextAlign")));
			this.diaBPUpDown.ThousandsSeparator = ((bool)(resources.GetObject("diaBPUpDown.ThousandsSeparator")));
			this.diaBPUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("diaBPUpDown.UpDownAlign")));
			this.diaBPUpDown.Value = new System.Decimal(new int[] {
																	  80,
																	  0,
																	  0,
																	  0});
			this.diaBPUpDown.Visible = ((bool)(resources.GetObject("diaBPUpDown.Visible")));
			// 
			// korotkoffLabel
			// 
			this.korotkoffLabel.AccessibleDescription = resources.GetString("korotkoffLabel.AccessibleDescription");
			this.korotkoffLabel.AccessibleName = resources.GetString("korotkoffLabel.AccessibleName");
			this.korotkoffLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("korotkoffLabel.Anchor")));
			this.korotkoffLabel.AutoSize = ((bool)(resources.GetObject("korotkoffLabel.AutoSize")));
			this.korotkoffLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("korotkoffLabel.Dock")));
			this.korotkoffLabel.Enabled = ((bool)(resources.GetObject("korotkoffLabel.Enabled")));
			this.korotkoffLabel.Font = ((System.Drawing.Font)(resources.GetObject("korotkoffLabel.Font")));
			this.korotkoffLabel.Image = ((System.Drawing.Image)(resources.GetObject("korotkoffLabel.Image")));
			this.korotkoffLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("korotkoffLabel.ImageAlign")));
			this.korotkoffLabel.ImageIndex = ((int)(resources.GetObject("korotkoffLabel.ImageIndex")));
			this.korotkoffLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("korotkoffLabel.ImeMode")));
			this.korotkoffLabel.Location = ((System.Drawing.Point)(resources.GetObject("korotkoffLabel.Location")));
			this.korotkoffLabel.Name = "korotkoffLabel";
			this.korotkoffLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("korotkoffLabel.RightToLeft")));
			this.korotkoffLabel.Size = ((System.Drawing.Size)(resources.GetObject("korotkoffLabel.Size")));
			this.korotkoffLabel.TabIndex = ((int)(resources.GetObject("korotkoffLabel.TabIndex")));
			this.korotkoffLabel.Text = resources.GetString("korotkoffLabel.Text");
			this.korotkoffLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("korotkoffLabel.TextAlign")));
			this.korotkoffLabel.Visible = ((bool)(resources.GetObject("korotkoffLabel.Visible")));
			// 
			// ausGroup
			// 
			this.ausGroup.AccessibleDescription = resources.GetString("ausGroup.AccessibleDescription");
			this.ausGroup.AccessibleName = resources.GetString("ausGroup.AccessibleName");
			this.ausGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ausGroup.Anchor")));
			this.ausGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ausGroup.BackgroundImage")));
			this.ausGroup.Controls.Add(this.gapButton);
			this.ausGroup.Controls.Add(this.noGapButton);
			this.ausGroup.Controls.Add(this.noChangeButton);
			this.ausGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ausGroup.Dock")));
			this.ausGroup.Enabled = ((bool)(resources.GetObject("ausGroup.Enabled")));
			this.ausGroup.Font = ((System.Drawing.Font)(resources.GetObject("ausGroup.Font")));
			this.ausGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ausGroup.ImeMode")));
			this.ausGroup.Location = ((System.Drawing.Point)(resources.GetObject("ausGroup.Location")));
			this.ausGroup.Name = "ausGroup";
			this.ausGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ausGroup.RightToLeft")));
			this.ausGroup.Size = ((System.Drawing.Size)(resources.GetObject("ausGroup.Size")));
			this.ausGroup.TabIndex = ((int)(resources.GetObject("ausGroup.TabIndex")));
			this.ausGroup.TabStop = false;
			this.ausGroup.Text = resources.GetString("ausGroup.Text");
			this.ausGroup.Visible = ((bool)(resources.GetObject("ausGroup.Visible")));
			// 
			// gapButton
			// 
			this.gapButton.AccessibleDescription = resources.GetString("gapButton.AccessibleDescription");
			this.gapButton.AccessibleName = resources.GetString("gapButton.AccessibleName");
			this.gapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gapButton.Anchor")));
			this.gapButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("gapButton.Appearance")));
			this.gapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gapButton.BackgroundImage")));
			this.gapButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gapButton.CheckAlign")));
			this.gapButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gapButton.Dock")));
			this.gapButton.Enabled = ((bool)(resources.GetObject("gapButton.Enabled")));
			this.gapButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("gapButton.FlatStyle")));
			this.gapButton.Font = ((System.Drawing.Font)(resources.GetObject("gapButton.Font")));
			this.gapButton.Image = ((System.Drawing.Image)(resources.GetObject("gapButton.Image")));
			this.gapButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gapButton.ImageAlign")));
			this.gapButton.ImageIndex = ((int)(resources.GetObject("gapButton.ImageIndex")));
			this.gapButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gapButton.ImeMode")));
			this.gapButton.Location = ((System.Drawing.Point)(resources.GetObject("gapButton.Location")));
			this.gapButton.Name = "gapButton";
			this.gapButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gapButton.RightToLeft")));
			this.gapButton.Size = ((System.Drawing.Size)(resources.GetObject("gapButton.Size")));
			this.gapButton.TabIndex = ((int)(resources.GetObject("gapButton.TabIndex")));
			this.gapButton.Text = resources.GetString("gapButton.Text");
			this.gapButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gapButton.TextAlign")));
			this.gapButton.Visible = ((bool)(resources.GetObject("gapButton.Visible")));
			// 
			// noGapButton
			// 
			this.noGapButton.AccessibleDescription = resources.GetString("noGapButton.AccessibleDescription");
			this.noGapButton.AccessibleName = resources.GetString("noGapButton.AccessibleName");
			this.noGapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noGapButton.Anchor")));
			this.noGapButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noGapButton.Appearance")));
			this.noGapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noGapButton.BackgroundImage")));
			this.noGapButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noGapButton.CheckAlign")));
			this.noGapButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noGapButton.Dock")));
			this.noGapButton.Enabled = ((bool)(resources.GetObject("noGapButton.Enabled")));
			this.noGapButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noGapButton.FlatStyle")));
			this.noGapButton.Font = ((System.Drawing.Font)(resources.GetObject("noGapButton.Font")));
			this.noGapButton.Image = ((System.Drawing.Image)(resources.GetObject("noGapButton.Image")));
			this.noGapButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noGapButton.ImageAlign")));
			this.noGapButton.ImageIndex = ((int)(resources.GetObject("noGapButton.ImageIndex")));
			this.noGapButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noGapButton.ImeMode")));
			this.noGapButton.Location = ((System.Drawing.Point)(resources.GetObject("noGapButton.Location")));
			this.noGapButton.Name = "noGapButton";
			this.noGapButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noGapButton.RightToLeft")));
			this.noGapButton.Size = ((System.Drawing.Size)(resources.GetObject("noGapButton.Size")));
			this.noGapButton.TabIndex = ((int)(resources.GetObject("noGapButton.TabIndex")));
			this.noGapButton.Text = resources.GetString("noGapButton.Text");
			this.noGapButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noGapButton.TextAlign")));
			this.noGapButton.Visible = ((bool)(resources.GetObject("noGapButton.Visible")));
			// 
			// noChangeButton
			// 
			this.noChangeButton.AccessibleDescription = resources.GetString("noChangeButton.AccessibleDescription");
			this.noChangeButton.AccessibleName = resources.GetString("noChangeButton.AccessibleName");
			this.noChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noChangeButton.Anchor")));
			this.noChangeButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noChangeButton.Appearance")));
			this.noChangeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noChangeButton.BackgroundImage")));
			this.noChangeButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.CheckAlign")));
			this.noChangeButton.Checked = true;
			this.noChangeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noChangeButton.Dock")));
			this.noChangeButton.Enabled = ((bool)(resources.GetObject("noChangeButton.Enabled")));
			this.noChangeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noChangeButton.FlatStyle")));
			this.noChangeButton.Font = ((System.Drawing.Font)(resources.GetObject("noChangeButton.Font")));
			this.noChangeButton.Image = ((System.Drawing.Image)(resources.GetObject("noChangeButton.Image")));
			this.noChangeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.ImageAlign")));
			this.noChangeButton.ImageIndex = ((int)(resources.GetObject("noChangeButton.ImageIndex")));
			this.noChangeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noChangeButton.ImeMode")));
			this.noChangeButton.Location = ((System.Drawing.Point)(resources.GetObject("noChangeButton.Location")));
			this.noChangeButton.Name = "noChangeButton";
			this.noChangeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noChangeButton.RightToLeft")));
			this.noChangeButton.Size = ((System.Drawing.Size)(resources.GetObject("noChangeButton.Size")));
			this.noChangeButton.TabIndex = ((int)(resources.GetObject("noChangeButton.TabIndex")));
			this.noChangeButton.TabStop = true;
			this.noChangeButton.Text = resources.GetString("noChangeButton.Text");
			this.noChangeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.TextAlign")));
			this.noChangeButton.Visible = ((bool)(resources.GetObject("noChangeButton.Visible")));
			// 
			// korotkoffValueLabel
			// 
			this.korotkoffValueLabel.AccessibleDescription = resources.GetString("korotkoffValueLabel.AccessibleDescription");
			this.korotkoffValueLabel.AccessibleName = resources.GetString("korotkoffValueLabel.AccessibleName");
			this.korotkoffValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("korotkoffValueLabel.Anchor")));
			this.korotkoffValueLabel.AutoSize = ((bool)(resources.GetObject("korotkoffValueLabel.AutoSize")));
			this.korotkoffValueLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("korotkoffValueLabel.Dock")));
			this.korotkoffValueLabel.Enabled = ((bool)(resources.GetObject("korotkoffValueLabel.Enabled")));
			this.korotkoffValueLabel.Font = ((System.Drawing.Font)(resources.GetObject("korotkoffValueLabel.Font")));
			this.korotkoffValueLabel.Image = ((System.Drawing.Image)(resources.GetObject("korotkoffValueLabel.Image")));
			this.korotkoffValueLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("korotkoffValueLabel.ImageAlign")));
			this.korotkoffValueLabel.ImageIndex = ((int)(resources.GetObject("korotkoffValueLabel.ImageIndex")));
			this.korotkoffValueLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("korotkoffValueLabel.ImeMode")));
			this.korotkoffValueLabel.Location = ((System.Drawing.Point)(resources.GetObject("korotkoffValueLabel.Location")));
			this.korotkoffValueLabel.Name = "korotkoffValueLabel";
			this.korotkoffValueLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("korotkoffValueLabel.RightToLeft")));
			this.korotkoffValueLabel.Size = ((System.Drawing.Size)(resources.GetObject("korotkoffValueLabel.Size")));
			this.korotkoffValueLabel.TabIndex = ((int)(resources.GetObject("korotkoffValueLabel.TabIndex")));
			this.korotkoffValueLabel.Text = resources.GetString("korotkoffValueLabel.Text");
			this.korotkoffValueLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("korotkoffValueLabel.TextAlign")));
			this.korotkoffValueLabel.Visible = ((bool)(resources.GetObject("korotkoffValueLabel.Visible")));
			// 
			// flatLineControl
			// 
			this.flatLineControl.AccessibleDescription = resources.GetString("flatLineControl.AccessibleDescription");
			this.flatLineControl.AccessibleName = resources.GetString("flatLineControl.AccessibleName");
			this.flatLineControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatLineControl.Anchor")));
			this.flatLineControl.AutoScroll = ((bool)(resources.GetObject("flatLineControl.AutoScroll")));
			this.flatLineControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatLineControl.AutoScrollMargin")));
			this.flatLineControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatLineControl.AutoScrollMinSize")));
			this.flatLineControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatLineControl.BackgroundImage")));
			this.flatLineControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatLineControl.Dock")));
			this.flatLineControl.Enabled = ((bool)(resources.GetObject("flatLineControl.Enabled")));
			this.flatLineControl.Font = ((System.Drawing.Font)(resources.GetObject("flatLineControl.Font")));
			this.flatLineControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatLineControl.ImeMode")));
			this.flatLineControl.Location = ((System.Drawing.Point)(resources.GetObject("flatLineControl.Location")));
			this.flatLineControl.Name = "flatLineControl";
			this.flatLineControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatLineControl.RightToLeft")));
			this.flatLineControl.Size = ((System.Drawing.Size)(resources.GetObject("flatLineControl.Size")));
			this.flatLineControl.TabIndex = ((int)(resources.GetObject("flatLineControl.TabIndex")));
			this.flatLineControl.Visible = ((bool)(resources.GetObject("flatLineControl.Visible")));
			// 
			// korotkoffTrackBar
			// 
			this.korotkoffTrackBar.AccessibleDescription = resources.GetString("korotkoffTrackBar.AccessibleDescription");
			this.korotkoffTrackBar.AccessibleName = resources.GetString("korotkoffTrackBar.AccessibleName");
			this.korotkoffTrackBar.Align = OpenSaveLibrary.TicksAlign.Left;
			this.korotkoffTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("korotkoffTrackBar.Anchor")));
			this.korotkoffTrackBar.AutoScroll = ((bool)(resources.GetObject("korotkoffTrackBar.AutoScroll")));
			this.korotkoffTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("korotkoffTrackBar.AutoScrollMargin")));
			this.korotkoffTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("korotkoffTrackBar.AutoScrollMinSize")));
			this.korotkoffTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
			this.korotkoffTrackBar.BackgroundImage = null;
			this.korotkoffTrackBar.BigStep = 1;
			this.korotkoffTrackBar.Border = true;
			this.korotkoffTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.ThreeD;
			this.korotkoffTrackBar.CurrentValue = 5;
			this.korotkoffTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Image;
			this.korotkoffTrackBar.DisplayCurrentValue = false;
			this.korotkoffTrackBar.DisplayRange = false;
			this.korotkoffTrackBar.DisplayTicks = false;
			this.korotkoffTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("korotkoffTrackBar.Dock")));
			this.korotkoffTrackBar.DoubleBufferRenderingMode = false;
			this.korotkoffTrackBar.Enabled = ((bool)(resources.GetObject("korotkoffTrackBar.Enabled")));
			this.korotkoffTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("korotkoffTrackBar.Font")));
			this.korotkoffTrackBar.ForceFontToFit = false;
			this.korotkoffTrackBar.GradientBackground = true;
			this.korotkoffTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.korotkoffTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.korotkoffTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("korotkoffTrackBar.ImeMode")));
			this.korotkoffTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("korotkoffTrackBar.Location")));
			this.korotkoffTrackBar.MaxValue = 9;
			this.korotkoffTrackBar.MinValue = 0;
			this.korotkoffTrackBar.Name = "korotkoffTrackBar";
			this.korotkoffTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("korotkoffTrackBar.RightToLeft")));
			this.korotkoffTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("korotkoffTrackBar.Size")));
			this.korotkoffTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.korotkoffTrackBar.SliderHandleHeight = 12;
			this.korotkoffTrackBar.TabIndex = ((int)(resources.GetObject("korotkoffTrackBar.TabIndex")));
			this.korotkoffTrackBar.TransparentBackgroundForImage = false;
			this.korotkoffTrackBar.UseBackgroundImage = false;
			this.korotkoffTrackBar.Visible = ((bool)(resources.GetObject("korotkoffTrackBar.Visible")));
			// 
			// flatlineGroupBox
			// 
			this.flatlineGroupBox.AccessibleDescription = resources.GetString("flatlineGroupBox.AccessibleDescription");
			this.flatlineGroupBox.AccessibleName = resources.GetString("flatlineGroupBox.AccessibleName");
			this.flatlineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatlineGroupBox.Anchor")));
			this.flatlineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatlineGroupBox.BackgroundImage")));
			this.flatlineGroupBox.Controls.Add(this.flatLineControl);
			this.flatlineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatlineGroupBox.Dock")));
			this.flatlineGroupBox.Enabled = ((bool)(resources.GetObject("flatlineGroupBox.Enabled")));
			this.flatlineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("flatlineGroupBox.Font")));
			this.flatlineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatlineGroupBox.ImeMode")));
			this.flatlineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("flatlineGroupBox.Location")));
			this.flatlineGroupBox.Name = "flatlineGroupBox";
			this.flatlineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatlineGroupBox.RightToLeft")));
			this.flatlineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("flatlineGroupBox.Size")));
			this.flatlineGroupBox.TabIndex = ((int)(resources.GetObject("flatlineGroupBox.TabIndex")));
			this.flatlineGroupBox.TabStop = false;
			this.flatlineGroupBox.Text = resources.GetString("flatlineGroupBox.Text");
			this.flatlineGroupBox.Visible = ((bool)(resources.GetObject("flatlineGroupBox.Visible")));
			// 
			// BPAction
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
			this.Name = "BPAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sysBPUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diaBPUpDown)).EndInit();
			this.ausGroup.ResumeLayout(false);
			this.flatlineGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected void OnKorotkoffValueChanged(OpenSaveLibrary.VolumeTrackBar sender,int newValue)
		{			
			korotkoffValueLabel.Text = ""+newValue;
		}

		/// <summary>
		/// Keeps the systolic value at least 10 above the diastolic value unless diastolic is 0.
		/// Each correction moves the changed spinner by one Increment (2), and setting Value raises
		/// ValueChanged again, so the step repeats until the rule holds. Example with diastolic at
		/// 80 and systolic lowered to 88: 80 &gt; 78, so systolic becomes 90; then 80 &gt; 80 is
		/// false and the loop stops.
		/// </summary>
		protected void OnUpDownChanged(object sender, EventArgs e)
		{
			int sysValue;
			if (sender == sysBPUpDown)
			{
				sysValue = (int)sysBPUpDown.Value;
				if (diaBPUpDown.Value > (sysValue - 10) && diaBPUpDown.Value != 0)
					sysBPUpDown.Value = sysBPUpDown.Value + sysBPUpDown.Increment;
			}
			else if (sender == diaBPUpDown)
			{
				// In this branch sysValue holds the diastolic value. Example with systolic at 120
				// and diastolic raised to 112: 120 < 122, so diastolic becomes 110, which then
				// passes the check.
				sysValue = (int)diaBPUpDown.Value;
				if (sysBPUpDown.Value < (sysValue + 10) && diaBPUpDown.Value != 0)
					diaBPUpDown.Value = diaBPUpDown.Value - diaBPUpDown.Increment;
			}
		}

		public override bool isEventType()
		{
			return false;
		}
		/*
		 Sys;Dia;Volume;Gap;Flatline
		 */
		public override void UnPackAttributes(string attributes)
		{
			// Fields that are missing at the end leave their controls unchanged. A non-numeric
			// token other than "-" makes Int32.Parse throw a FormatException.
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes, ";");
			string tok = "";

			if (st.HasMoreTokens())
			{
				tok = st.NextToken();
				if (!tok.Equals("-")) 
				{
					// The listener is detached so a loaded value is not corrected against the old
					// value of the other spinner. For example, loading 86 while diastolic still
					// holds 80 would otherwise push systolic up to 90.
					sysBPUpDown.ValueChanged-=upDownChangeListener;
					sysBPUpDown.Value = (decimal)Int32.Parse(tok);
					sysBPUpDown.ValueChanged+=upDownChangeListener;
				}
			}
			if (st.HasMoreTokens())
			{
				tok = st.NextToken();
				if (!tok.Equals("-")) 
				{
					diaBPUpDown.ValueChanged-=upDownChangeListener;
					diaBPUpDown.Value = (decimal)Int32.Parse(tok);
					diaBPUpDown.ValueChanged+=upDownChangeListener;
				}
			}
			if (st.HasMoreTokens())
			{
				tok = st.NextToken();
				// "-" leaves the track bar where it is and only sets the "---" marker that the
				// other methods check.
				if (tok.Equals("-")) 
				{
					BPVolume = -1;
					korotkoffValueLabel.Text = "---";
				}
				else 
				{
					korotkoffTrackBar.CurrentValue = Int32.Parse(tok);
					BPVolume = Int32.Parse(tok);
					korotkoffValueLabel.Text = tok;
				}
			}
			if (st.HasMoreTokens())
			{
				tok = st.NextToken();
				// Any token other than "G" or "g", including "-", selects the no-change button.
				if (tok.Equals("G")) 
					gapButton.Checked = true;
				else if (tok.Equals("g")) 
					noGapButton.Checked = true;
				else 
					noChangeButton.Checked = true;
			}
			if (st.HasMoreTokens())
			{
				tok = st.NextToken();
				if (tok.Equals("-")) 
				{
					flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
				}
				else 
				{
					// The number is cast straight to FlatLineID, so it must match the enum values
					// that getAttributes writes.
					flatLineControl.SetFlatLine((FlatlineControl.FlatLineID)Int32.Parse(tok));
				}
			}
		}

		/// <summary>
		/// Example with values 120/80 and every other setting unset or unchanged: "120;80;-;-;-;".
		/// Each field ends with a semicolon, in the order UnPackAttributes reads.
		/// </summary>
		public override string getAttributes()
		{
			string st = "";

			st = sysBPUpDown.Value.ToString() + ";" + diaBPUpDown.Value.ToString() + ";" ;
			if (!korotkoffValueLabel.Text.Equals("---")) 
				st = st + korotkoffTrackBar.CurrentValue.ToString() + ";" ;
			else 
				st += "-;";
			if (noGapButton.Checked) 
				st += "g;";
			else if (gapButton.Checked) 
				st += "G;";
			else 
				st += "-;";

			if (flatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.NO_CHANGE) 
				st += "-;";
			else 
				st = st + (decimal)(int)flatLineControl.GetFlatLine() + ";";

			return st;
		}

		/// <summary>
		/// SimBaby mode sends two trend parameters; every other mode sends one control command. For
		/// example, 120/80 outside SimBaby gives "SendBloodPressureControl $RUNNING 120 80; ". The
		/// flatline setting adds nothing to this code.
		/// </summary>
		public override string getAssociatedCode()
		{
			string code = "";

			if (RuntimeModeController.IsSimBabyMode())
			{
				code = "SendGuiTrendParameter $BPSYS " + sysBPUpDown.Value + " $OFF $OFF; ";
				code = code + "SendGuiTrendParameter $BPDIA " + diaBPUpDown.Value + " $OFF $OFF; ";
			}
			else
			{
				code = "SendBloodPressureControl $RUNNING " + sysBPUpDown.Value + " " + diaBPUpDown.Value + "; ";
			}

			if (!korotkoffValueLabel.Text.Equals("---")) 
				code = code + "SendSetSoundVolume " + 20 + " " + korotkoffTrackBar.CurrentValue + "; ";

			// A gap command is added only when the gap or no-gap button is chosen.
			if (!noChangeButton.Checked) 
				code += "; SendAuscultationGapControl " + (gapButton.Checked ? "$ON" : "$OFF");

			return code;
		}
			
		/// <summary>
		/// Example: the translated blood-pressure text followed by "120/80". A NO_CHANGE flatline
		/// and the no-change gap button add nothing to the label.
		/// </summary>
		public override string getIdentification()
		{
			string id = Params.resTranslate("BloodPressureActionText") + " " + sysBPUpDown.Value + "/" + diaBPUpDown.Value;
			if (!korotkoffValueLabel.Text.Equals("---")) 
				id += "  " +Params.resTranslate("VolumeActionText") + " = " + korotkoffTrackBar.CurrentValue;
			if (gapButton.Checked) 
				id += " " +Params.resTranslate("GapText");
			else if (noGapButton.Checked) 
				id += " " +Params.resTranslate("NogapText");

			if (flatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.FLATLINE) 
				id += " " +Params.resTranslate("FlatlineTxt");
			else if (flatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.NO_FLATLINE) 
				id += " " +Params.resTranslate("NoflatlineTxt");

			return(id);
		}

		protected override void onCancel()
		{
			// Restores the string stored by setAttributes, which also reverts the volume marker
			// and the radio buttons.
			UnPackAttributes(theCancelAttributes);
		}

		public override void onExit()
		{
			base.onExit ();
		}

		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}

		private void TranslateGUIstrings()
		{
			Text = Params.resTranslate("titleBPText");
			sysBPLabel.Text = Params.resTranslate("systolicLabelText");
			diaBPLabel.Text = Params.resTranslate("diastolicLabelText");
			korotkoffLabel.Text = Params.resTranslate("korotkoffVolumeText");
			ausGroup.Text = Params.resTranslate("auscultationgapText");
			noChangeButton.Text = Params.resTranslate("NochangeTxt");
			noGapButton.Text = Params.resTranslate("NogapText");
			gapButton.Text = Params.resTranslate("GapText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			flatlineGroupBox.Text = Params.resTranslate("FlatlineonpatientmonitorTxt");
		}

		/// <summary>
		/// In SimNewB and AlsIA modes the diastolic value is set before the systolic value. Setting
		/// systolic 60 first, while diastolic still held 80, would make OnUpDownChanged push
		/// systolic up to 90.
		/// </summary>
		private void SetDefaultValues()
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				sysBPUpDown.Value = 120;
				diaBPUpDown.Value = 80;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			} 
			else if (RuntimeModeController.IsSimNewBMode())
			{
				diaBPUpDown.Value = 40;
				sysBPUpDown.Value = 60;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			}
			else if (RuntimeModeController.IsAlsIAMode())
			{
				diaBPUpDown.Value = 80;
				sysBPUpDown.Value = 120;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				sysBPUpDown.Value = 120;
				diaBPUpDown.Value = 80;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			}
			else if (RuntimeModeController.IsSimJuniorMode())
			{
				sysBPUpDown.Value = 120;
				diaBPUpDown.Value = 80;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			}
			else
			{
				sysBPUpDown.Value = 94;
				diaBPUpDown.Value = 66;
				flatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
			}
		}
}
}
