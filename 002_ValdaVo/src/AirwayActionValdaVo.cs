/*
 * Builds the airway form's controls from localized resources, then applies extra properties for
 * particular runtime modes.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using OpenSaveLibrary;
using GraphicControls;


namespace ValdaVo
{
	public partial class AirwayAction : ScenarioElement
	{
		/// <summary>
		/// Layout stays suspended until every property is set, so controls are arranged only once.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValdaVo.AirwayAction));
			this.TorsoImage = new System.Windows.Forms.PictureBox();
			this.checkImageList = new System.Windows.Forms.ImageList(this.components);
			this.Reset = new System.Windows.Forms.Button();
			this.delayLabel = new System.Windows.Forms.Label();
			this.minuteUpDown = new FormattedNumericUpDown();
			this.secondUpDown = new FormattedNumericUpDown();
			this.minuteLabel = new System.Windows.Forms.Label();
			this.secondLabel = new System.Windows.Forms.Label();
			this.Trismus = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.Tongue = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.Pharyngeal = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.CRM = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.Larynges = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.RLung = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.LLung = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.Stomach = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.RPNeumo = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.LPNeumo = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.NotVentNotIntub = new OpenSaveLibrary.ScaledImageButton();
			this.VentNotIntub = new OpenSaveLibrary.ScaledImageButton();
			this.cyanoseGroupBox = new System.Windows.Forms.GroupBox();
			this.noChangeCyanose = new System.Windows.Forms.RadioButton();
			this.disableCyanose = new System.Windows.Forms.RadioButton();
			this.enableCyanose = new System.Windows.Forms.RadioButton();
			this.tongueAirwayBlockGroupBox = new System.Windows.Forms.GroupBox();
			this.noChangeTongueBlock = new System.Windows.Forms.RadioButton();
			this.noBlockTongueBlock = new System.Windows.Forms.RadioButton();
			this.automaticTongueBlock = new System.Windows.Forms.RadioButton();
			this.complianceGroupBox = new System.Windows.Forms.GroupBox();
			this.noChangeCompliance = new System.Windows.Forms.RadioButton();
			this.decreasedCompliance = new System.Windows.Forms.RadioButton();
			this.normalCompliance = new System.Windows.Forms.RadioButton();
			this.extLeftLungPanel = new System.Windows.Forms.Panel();
			this.llungCompTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.llungResTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.llungCompLabel = new System.Windows.Forms.Label();
			this.llungResLabel = new System.Windows.Forms.Label();
			this.extLeftLungLabel = new System.Windows.Forms.Label();
			this.SimBabySpecificPanel = new System.Windows.Forms.Panel();
			this.extRightLungPanel = new System.Windows.Forms.Panel();
			this.rlungCompTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.rlungResTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.rlungCompLabel = new System.Windows.Forms.Label();
			this.rlungResLabel = new System.Windows.Forms.Label();
			this.extRightLungLabel = new System.Windows.Forms.Label();
			this.resLockButton = new System.Windows.Forms.CheckBox();
			this.simbabyTorsoImage = new System.Windows.Forms.PictureBox();
			this.cyanose = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.RLungCompliance = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.LLungCompliance = new OpenSaveLibrary.ButtonMultiStatePopup();
			this.infoLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
			this.cyanoseGroupBox.SuspendLayout();
			this.tongueAirwayBlockGroupBox.SuspendLayout();
			this.complianceGroupBox.SuspendLayout();
			this.extLeftLungPanel.SuspendLayout();
			this.SimBabySpecificPanel.SuspendLayout();
			this.extRightLungPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.cyanose);
			this.contentPanel.Controls.Add(this.RPNeumo);
			this.contentPanel.Controls.Add(this.Trismus);
			this.contentPanel.Controls.Add(this.LLung);
			this.contentPanel.Controls.Add(this.LLungCompliance);
			this.contentPanel.Controls.Add(this.RLungCompliance);
			this.contentPanel.Controls.Add(this.Stomach);
			this.contentPanel.Controls.Add(this.RLung);
			this.contentPanel.Controls.Add(this.Larynges);
			this.contentPanel.Controls.Add(this.CRM);
			this.contentPanel.Controls.Add(this.tongueAirwayBlockGroupBox);
			this.contentPanel.Controls.Add(this.infoLabel);
			this.contentPanel.Controls.Add(this.simbabyTorsoImage);
			this.contentPanel.Controls.Add(this.extRightLungPanel);
			this.contentPanel.Controls.Add(this.SimBabySpecificPanel);
			this.contentPanel.Controls.Add(this.extLeftLungPanel);
			this.contentPanel.Controls.Add(this.VentNotIntub);
			this.contentPanel.Controls.Add(this.NotVentNotIntub);
			this.contentPanel.Controls.Add(this.LPNeumo);
			this.contentPanel.Controls.Add(this.Pharyngeal);
			this.contentPanel.Controls.Add(this.Tongue);
			this.contentPanel.Controls.Add(this.secondLabel);
			this.contentPanel.Controls.Add(this.minuteLabel);
			this.contentPanel.Controls.Add(this.secondUpDown);
			this.contentPanel.Controls.Add(this.minuteUpDown);
			this.contentPanel.Controls.Add(this.delayLabel);
			this.contentPanel.Controls.Add(this.Reset);
			this.contentPanel.Controls.Add(this.TorsoImage);
			this.contentPanel.Controls.Add(this.resLockButton);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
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
			// TorsoImage
			// 
			this.TorsoImage.AccessibleDescription = resources.GetString("TorsoImage.AccessibleDescription");
			this.TorsoImage.AccessibleName = resources.GetString("TorsoImage.AccessibleName");
			this.TorsoImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TorsoImage.Anchor")));
			this.TorsoImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TorsoImage.BackgroundImage")));
			this.TorsoImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TorsoImage.Dock")));
			this.TorsoImage.Enabled = ((bool)(resources.GetObject("TorsoImage.Enabled")));
			this.TorsoImage.Font = ((System.Drawing.Font)(resources.GetObject("TorsoImage.Font")));
			this.TorsoImage.Image = ((System.Drawing.Image)(resources.GetObject("TorsoImage.Image")));
			this.TorsoImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TorsoImage.ImeMode")));
			this.TorsoImage.Location = ((System.Drawing.Point)(resources.GetObject("TorsoImage.Location")));
			this.TorsoImage.Name = "TorsoImage";
			this.TorsoImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TorsoImage.RightToLeft")));
			this.TorsoImage.Size = ((System.Drawing.Size)(resources.GetObject("TorsoImage.Size")));
			this.TorsoImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("TorsoImage.SizeMode")));
			this.TorsoImage.TabIndex = ((int)(resources.GetObject("TorsoImage.TabIndex")));
			this.TorsoImage.TabStop = false;
			this.TorsoImage.Text = resources.GetString("TorsoImage.Text");
			this.TorsoImage.Visible = ((bool)(resources.GetObject("TorsoImage.Visible")));
			// 
			// checkImageList
			// 
			this.checkImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("checkImageList.ImageSize")));
			this.checkImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Reset
			// 
			this.Reset.AccessibleDescription = resources.GetString("Reset.AccessibleDescription");
			this.Reset.AccessibleName = resources.GetString("Reset.AccessibleName");
			this.Reset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Reset.Anchor")));
			this.Reset.BackColor = System.Drawing.SystemColors.Control;
			this.Reset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Reset.BackgroundImage")));
			this.Reset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Reset.Dock")));
			this.Reset.Enabled = ((bool)(resources.GetObject("Reset.Enabled")));
			this.Reset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Reset.FlatStyle")));
			this.Reset.Font = ((System.Drawing.Font)(resources.GetObject("Reset.Font")));
			this.Reset.Image = ((System.Drawing.Image)(resources.GetObject("Reset.Image")));
			this.Reset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Reset.ImageAlign")));
			this.Reset.ImageIndex = ((int)(resources.GetObject("Reset.ImageIndex")));
			this.Reset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Reset.ImeMode")));
			this.Reset.Location = ((System.Drawing.Point)(resources.GetObject("Reset.Location")));
			this.Reset.Name = "Reset";
			this.Reset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Reset.RightToLeft")));
			this.Reset.Size = ((System.Drawing.Size)(resources.GetObject("Reset.Size")));
			this.Reset.TabIndex = ((int)(resources.GetObject("Reset.TabIndex")));
			this.Reset.Text = resources.GetString("Reset.Text");
			this.Reset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Reset.TextAlign")));
			this.Reset.Visible = ((bool)(resources.GetObject("Reset.Visible")));
			// 
			// delayLabel
			// 
			this.delayLabel.AccessibleDescription = resources.GetString("delayLabel.AccessibleDescription");
			this.delayLabel.AccessibleName = resources.GetString("delayLabel.AccessibleName");
			this.delayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("delayLabel.Anchor")));
			this.delayLabel.AutoSize = ((bool)(resources.GetObject("delayLabel.AutoSize")));
			this.delayLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("delayLabel.Dock")));
			this.delayLabel.Enabled = ((bool)(resources.GetObject("delayLabel.Enabled")));
			this.delayLabel.Font = ((System.Drawing.Font)(resources.GetObject("delayLabel.Font")));
			this.delayLabel.Image = ((System.Drawing.Image)(resources.GetObject("delayLabel.Image")));
			this.delayLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("delayLabel.ImageAlign")));
			this.delayLabel.ImageIndex = ((int)(resources.GetObject("delayLabel.ImageIndex")));
			this.delayLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("delayLabel.ImeMode")));
			this.delayLabel.Location = ((System.Drawing.Point)(resources.GetObject("delayLabel.Location")));
			this.delayLabel.Name = "delayLabel";
			this.delayLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("delayLabel.RightToLeft")));
			this.delayLabel.Size = ((System.Drawing.Size)(resources.GetObject("delayLabel.Size")));
			this.delayLabel.TabIndex = ((int)(resources.GetObject("delayLabel.TabIndex")));
			this.delayLabel.Text = resources.GetString("delayLabel.Text");
			this.delayLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("delayLabel.TextAlign")));
			this.delayLabel.Visible = ((bool)(resources.GetObject("delayLabel.Visible")));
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
			this.minuteUpDown.Maximum = new System.Decimal(new int[] {
																																 9,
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
			this.secondUpDown.Maximum = new System.Decimal(new int[] {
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
			// Trismus
			// 
			this.Trismus.AccessibleDescription = resources.GetString("Trismus.AccessibleDescription");
			this.Trismus.AccessibleName = resources.GetString("Trismus.AccessibleName");
			this.Trismus.AllowToggle = true;
			this.Trismus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Trismus.Anchor")));
			this.Trismus.AutoScroll = ((bool)(resources.GetObject("Trismus.AutoScroll")));
			this.Trismus.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Trismus.AutoScrollMargin")));
			this.Trismus.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Trismus.AutoScrollMinSize")));
			this.Trismus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Trismus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Trismus.BackgroundImage")));
			this.Trismus.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.Trismus.ButtonSize = new System.Drawing.Size(16, 16);
			this.Trismus.CloseOnPopupSelect = true;
			this.Trismus.DescriptionText = "";
			this.Trismus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Trismus.Dock")));
			this.Trismus.Enabled = ((bool)(resources.GetObject("Trismus.Enabled")));
			this.Trismus.Font = ((System.Drawing.Font)(resources.GetObject("Trismus.Font")));
			this.Trismus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Trismus.ImeMode")));
			this.Trismus.ItemWidth = 50;
			this.Trismus.Location = ((System.Drawing.Point)(resources.GetObject("Trismus.Location")));
			this.Trismus.Name = "Trismus";
			this.Trismus.NumStates = 0;
			this.Trismus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Trismus.RightToLeft")));
			this.Trismus.Size = ((System.Drawing.Size)(resources.GetObject("Trismus.Size")));
			this.Trismus.State = 0;
			this.Trismus.TabIndex = ((int)(resources.GetObject("Trismus.TabIndex")));
			this.Trismus.Text = resources.GetString("Trismus.Text");
			this.Trismus.TimerDelay = 200;
			this.Trismus.Visible = ((bool)(resources.GetObject("Trismus.Visible")));
			// 
			// Tongue
			// 
			this.Tongue.AccessibleDescription = resources.GetString("Tounge.AccessibleDescription");
			this.Tongue.AccessibleName = resources.GetString("Tounge.AccessibleName");
			this.Tongue.AllowToggle = true;
			this.Tongue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Tounge.Anchor")));
			this.Tongue.AutoScroll = ((bool)(resources.GetObject("Tounge.AutoScroll")));
			this.Tongue.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Tounge.AutoScrollMargin")));
			this.Tongue.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Tounge.AutoScrollMinSize")));
			this.Tongue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Tongue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tounge.BackgroundImage")));
			this.Tongue.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.Tongue.ButtonSize = new System.Drawing.Size(16, 16);
			this.Tongue.CloseOnPopupSelect = true;
			this.Tongue.DescriptionText = "";
			this.Tongue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Tounge.Dock")));
			this.Tongue.Enabled = ((bool)(resources.GetObject("Tounge.Enabled")));
			this.Tongue.Font = ((System.Drawing.Font)(resources.GetObject("Tounge.Font")));
			this.Tongue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Tounge.ImeMode")));
			this.Tongue.ItemWidth = 50;
			this.Tongue.Location = ((System.Drawing.Point)(resources.GetObject("Tounge.Location")));
			this.Tongue.Name = "Tounge";
			this.Tongue.NumStates = 0;
			this.Tongue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Tounge.RightToLeft")));
			this.Tongue.Size = ((System.Drawing.Size)(resources.GetObject("Tounge.Size")));
			this.Tongue.State = 0;
			this.Tongue.TabIndex = ((int)(resources.GetObject("Tounge.TabIndex")));
			this.Tongue.Text = resources.GetString("Tounge.Text");
			this.Tongue.TimerDelay = 200;
			this.Tongue.Visible = ((bool)(resources.GetObject("Tounge.Visible")));
			// 
			// Pharyngeal
			// 
			this.Pharyngeal.AccessibleDescription = resources.GetString("Pharyngeal.AccessibleDescription");
			this.Pharyngeal.AccessibleName = resources.GetString("Pharyngeal.AccessibleName");
			this.Pharyngeal.AllowToggle = true;
			this.Pharyngeal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Pharyngeal.Anchor")));
			this.Pharyngeal.AutoScroll = ((bool)(resources.GetObject("Pharyngeal.AutoScroll")));
			this.Pharyngeal.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Pharyngeal.AutoScrollMargin")));
			this.Pharyngeal.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Pharyngeal.AutoScrollMinSize")));
			this.Pharyngeal.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Pharyngeal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Pharyngeal.BackgroundImage")));
			this.Pharyngeal.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.Pharyngeal.ButtonSize = new System.Drawing.Size(16, 16);
			this.Pharyngeal.CloseOnPopupSelect = true;
			this.Pharyngeal.DescriptionText = "";
			this.Pharyngeal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Pharyngeal.Dock")));
			this.Pharyngeal.Enabled = ((bool)(resources.GetObject("Pharyngeal.Enabled")));
			this.Pharyngeal.Font = ((System.Drawing.Font)(resources.GetObject("Pharyngeal.Font")));
			this.Pharyngeal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Pharyngeal.ImeMode")));
			this.Pharyngeal.ItemWidth = 50;
			this.Pharyngeal.Location = ((System.Drawing.Point)(resources.GetObject("Pharyngeal.Location")));
			this.Pharyngeal.Name = "Pharyngeal";
			this.Pharyngeal.NumStates = 0;
			this.Pharyngeal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Pharyngeal.RightToLeft")));
			this.Pharyngeal.Size = ((System.Drawing.Size)(resources.GetObject("Pharyngeal.Size")));
			this.Pharyngeal.State = 0;
			this.Pharyngeal.TabIndex = ((int)(resources.GetObject("Pharyngeal.TabIndex")));
			this.Pharyngeal.Text = resources.GetString("Pharyngeal.Text");
			this.Pharyngeal.TimerDelay = 200;
			this.Pharyngeal.Visible = ((bool)(resources.GetObject("Pharyngeal.Visible")));
			// 
			// CRM
			// 
			this.CRM.AccessibleDescription = resources.GetString("CRM.AccessibleDescription");
			this.CRM.AccessibleName = resources.GetString("CRM.AccessibleName");
			this.CRM.AllowToggle = true;
			this.CRM.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CRM.Anchor")));
			this.CRM.AutoScroll = ((bool)(resources.GetObject("CRM.AutoScroll")));
			this.CRM.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CRM.AutoScrollMargin")));
			this.CRM.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CRM.AutoScrollMinSize")));
			this.CRM.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.CRM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CRM.BackgroundImage")));
			this.CRM.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.CRM.ButtonSize = new System.Drawing.Size(16, 16);
			this.CRM.CloseOnPopupSelect = true;
			this.CRM.DescriptionText = "";
			this.CRM.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CRM.Dock")));
			this.CRM.Enabled = ((bool)(resources.GetObject("CRM.Enabled")));
			this.CRM.Font = ((System.Drawing.Font)(resources.GetObject("CRM.Font")));
			this.CRM.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CRM.ImeMode")));
			this.CRM.ItemWidth = 50;
			this.CRM.Location = ((System.Drawing.Point)(resources.GetObject("CRM.Location")));
			this.CRM.Name = "CRM";
			this.CRM.NumStates = 0;
			this.CRM.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CRM.RightToLeft")));
			this.CRM.Size = ((System.Drawing.Size)(resources.GetObject("CRM.Size")));
			this.CRM.State = 0;
			this.CRM.TabIndex = ((int)(resources.GetObject("CRM.TabIndex")));
			this.CRM.Text = resources.GetString("CRM.Text");
			this.CRM.TimerDelay = 200;
			this.CRM.Visible = ((bool)(resources.GetObject("CRM.Visible")));
			// 
			// Larynges
			// 
			this.Larynges.AccessibleDescription = resources.GetString("Larynges.AccessibleDescription");
			this.Larynges.AccessibleName = resources.GetString("Larynges.AccessibleName");
			this.Larynges.AllowToggle = true;
			this.Larynges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Larynges.Anchor")));
			this.Larynges.AutoScroll = ((bool)(resources.GetObject("Larynges.AutoScroll")));
			this.Larynges.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Larynges.AutoScrollMargin")));
			this.Larynges.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Larynges.AutoScrollMinSize")));
			this.Larynges.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Larynges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Larynges.BackgroundImage")));
			this.Larynges.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.Larynges.ButtonSize = new System.Drawing.Size(16, 16);
			this.Larynges.CloseOnPopupSelect = true;
			this.Larynges.DescriptionText = "";
			this.Larynges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Larynges.Dock")));
			this.Larynges.Enabled = ((bool)(resources.GetObject("Larynges.Enabled")));
			this.Larynges.Font = ((System.Drawing.Font)(resources.GetObject("Larynges.Font")));
			this.Larynges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Larynges.ImeMode")));
			this.Larynges.ItemWidth = 50;
			this.Larynges.Location = ((System.Drawing.Point)(resources.GetObject("Larynges.Location")));
			this.Larynges.Name = "Larynges";
			this.Larynges.NumStates = 0;
			this.Larynges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Larynges.RightToLeft")));
			this.Larynges.Size = ((System.Drawing.Size)(resources.GetObject("Larynges.Size")));
			this.Larynges.State = 0;
			this.Larynges.TabIndex = ((int)(resources.GetObject("Larynges.TabIndex")));
			this.Larynges.Text = resources.GetString("Larynges.Text");
			this.Larynges.TimerDelay = 200;
			this.Larynges.Visible = ((bool)(resources.GetObject("Larynges.Visible")));
			// 
			// RLung
			// 
			this.RLung.AccessibleDescription = resources.GetString("RLung.AccessibleDescription");
			this.RLung.AccessibleName = resources.GetString("RLung.AccessibleName");
			this.RLung.AllowToggle = true;
			this.RLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLung.Anchor")));
			this.RLung.AutoScroll = ((bool)(resources.GetObject("RLung.AutoScroll")));
			this.RLung.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("RLung.AutoScrollMargin")));
			this.RLung.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("RLung.AutoScrollMinSize")));
			this.RLung.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.RLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RLung.BackgroundImage")));
			this.RLung.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.RLung.ButtonSize = new System.Drawing.Size(16, 16);
			this.RLung.CloseOnPopupSelect = true;
			this.RLung.DescriptionText = "";
			this.RLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLung.Dock")));
			this.RLung.Enabled = ((bool)(resources.GetObject("RLung.Enabled")));
			this.RLung.Font = ((System.Drawing.Font)(resources.GetObject("RLung.Font")));
			this.RLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLung.ImeMode")));
			this.RLung.ItemWidth = 50;
			this.RLung.Location = ((System.Drawing.Point)(resources.GetObject("RLung.Location")));
			this.RLung.Name = "RLung";
			this.RLung.NumStates = 0;
			this.RLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLung.RightToLeft")));
			this.RLung.Size = ((System.Drawing.Size)(resources.GetObject("RLung.Size")));
			this.RLung.State = 0;
			this.RLung.TabIndex = ((int)(resources.GetObject("RLung.TabIndex")));
			this.RLung.Text = resources.GetString("RLung.Text");
			this.RLung.TimerDelay = 200;
			this.RLung.Visible = ((bool)(resources.GetObject("RLung.Visible")));
			// 
			// LLung
			// 
			this.LLung.AccessibleDescription = resources.GetString("LLung.AccessibleDescription");
			this.LLung.AccessibleName = resources.GetString("LLung.AccessibleName");
			this.LLung.AllowToggle = true;
			this.LLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLung.Anchor")));
			this.LLung.AutoScroll = ((bool)(resources.GetObject("LLung.AutoScroll")));
			this.LLung.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LLung.AutoScrollMargin")));
			this.LLung.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LLung.AutoScrollMinSize")));
			this.LLung.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.LLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LLung.BackgroundImage")));
			this.LLung.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.LLung.ButtonSize = new System.Drawing.Size(16, 16);
			this.LLung.CloseOnPopupSelect = true;
			this.LLung.DescriptionText = "";
			this.LLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLung.Dock")));
			this.LLung.Enabled = ((bool)(resources.GetObject("LLung.Enabled")));
			this.LLung.Font = ((System.Drawing.Font)(resources.GetObject("LLung.Font")));
			this.LLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLung.ImeMode")));
			this.LLung.ItemWidth = 50;
			this.LLung.Location = ((System.Drawing.Point)(resources.GetObject("LLung.Location")));
			this.LLung.Name = "LLung";
			this.LLung.NumStates = 0;
			this.LLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLung.RightToLeft")));
			this.LLung.Size = ((System.Drawing.Size)(resources.GetObject("LLung.Size")));
			this.LLung.State = 0;
			this.LLung.TabIndex = ((int)(resources.GetObject("LLung.TabIndex")));
			this.LLung.Text = resources.GetString("LLung.Text");
			this.LLung.TimerDelay = 200;
			this.LLung.Visible = ((bool)(resources.GetObject("LLung.Visible")));
			// 
			// Stomach
			// 
			this.Stomach.AccessibleDescription = resources.GetString("Stomach.AccessibleDescription");
			this.Stomach.AccessibleName = resources.GetString("Stomach.AccessibleName");
			this.Stomach.AllowToggle = true;
			this.Stomach.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Stomach.Anchor")));
			this.Stomach.AutoScroll = ((bool)(resources.GetObject("Stomach.AutoScroll")));
			this.Stomach.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Stomach.AutoScrollMargin")));
			this.Stomach.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Stomach.AutoScrollMinSize")));
			this.Stomach.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Stomach.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Stomach.BackgroundImage")));
			this.Stomach.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.Stomach.ButtonSize = new System.Drawing.Size(16, 16);
			this.Stomach.CloseOnPopupSelect = true;
			this.Stomach.DescriptionText = "";
			this.Stomach.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Stomach.Dock")));
			this.Stomach.Enabled = ((bool)(resources.GetObject("Stomach.Enabled")));
			this.Stomach.Font = ((System.Drawing.Font)(resources.GetObject("Stomach.Font")));
			this.Stomach.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Stomach.ImeMode")));
			this.Stomach.ItemWidth = 50;
			this.Stomach.Location = ((System.Drawing.Point)(resources.GetObject("Stomach.Location")));
			this.Stomach.Name = "Stomach";
			this.Stomach.NumStates = 0;
			this.Stomach.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Stomach.RightToLeft")));
			this.Stomach.Size = ((System.Drawing.Size)(resources.GetObject("Stomach.Size")));
			this.Stomach.State = 1;
			this.Stomach.TabIndex = ((int)(resources.GetObject("Stomach.TabIndex")));
			this.Stomach.Text = resources.GetString("Stomach.Text");
			this.Stomach.TimerDelay = 200;
			this.Stomach.Visible = ((bool)(resources.GetObject("Stomach.Visible")));
			// 
			// RPNeumo
			// 
			this.RPNeumo.AccessibleDescription = resources.GetString("RPNeumo.AccessibleDescription");
			this.RPNeumo.AccessibleName = resources.GetString("RPNeumo.AccessibleName");
			this.RPNeumo.AllowToggle = true;
			this.RPNeumo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RPNeumo.Anchor")));
			this.RPNeumo.AutoScroll = ((bool)(resources.GetObject("RPNeumo.AutoScroll")));
			this.RPNeumo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("RPNeumo.AutoScrollMargin")));
			this.RPNeumo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("RPNeumo.AutoScrollMinSize")));
			this.RPNeumo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.RPNeumo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RPNeumo.BackgroundImage")));
			this.RPNeumo.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.RPNeumo.ButtonSize = new System.Drawing.Size(16, 16);
			this.RPNeumo.CloseOnPopupSelect = true;
			this.RPNeumo.DescriptionText = "";
			this.RPNeumo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RPNeumo.Dock")));
			this.RPNeumo.Enabled = ((bool)(resources.GetObject("RPNeumo.Enabled")));
			this.RPNeumo.Font = ((System.Drawing.Font)(resources.GetObject("RPNeumo.Font")));
			this.RPNeumo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RPNeumo.ImeMode")));
			this.RPNeumo.ItemWidth = 50;
			this.RPNeumo.Location = ((System.Drawing.Point)(resources.GetObject("RPNeumo.Location")));
			this.RPNeumo.Name = "RPNeumo";
			this.RPNeumo.NumStates = 0;
			this.RPNeumo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RPNeumo.RightToLeft")));
			this.RPNeumo.Size = ((System.Drawing.Size)(resources.GetObject("RPNeumo.Size")));
			this.RPNeumo.State = 0;
			this.RPNeumo.TabIndex = ((int)(resources.GetObject("RPNeumo.TabIndex")));
			this.RPNeumo.Text = resources.GetString("RPNeumo.Text");
			this.RPNeumo.TimerDelay = 200;
			this.RPNeumo.Visible = ((bool)(resources.GetObject("RPNeumo.Visible")));
			// 
			// LPNeumo
			// 
			this.LPNeumo.AccessibleDescription = resources.GetString("LPNeumo.AccessibleDescription");
			this.LPNeumo.AccessibleName = resources.GetString("LPNeumo.AccessibleName");
			this.LPNeumo.AllowToggle = true;
			this.LPNeumo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LPNeumo.Anchor")));
			this.LPNeumo.AutoScroll = ((bool)(resources.GetObject("LPNeumo.AutoScroll")));
			this.LPNeumo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LPNeumo.AutoScrollMargin")));
			this.LPNeumo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LPNeumo.AutoScrollMinSize")));
			this.LPNeumo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.LPNeumo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LPNeumo.BackgroundImage")));
			this.LPNeumo.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.LPNeumo.ButtonSize = new System.Drawing.Size(16, 16);
			this.LPNeumo.CloseOnPopupSelect = true;
			this.LPNeumo.DescriptionText = "";
			this.LPNeumo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LPNeumo.Dock")));
			this.LPNeumo.Enabled = ((bool)(resources.GetObject("LPNeumo.Enabled")));
			this.LPNeumo.Font = ((System.Drawing.Font)(resources.GetObject("LPNeumo.Font")));
			this.LPNeumo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LPNeumo.ImeMode")));
			this.LPNeumo.ItemWidth = 50;
			this.LPNeumo.Location = ((System.Drawing.Point)(resources.GetObject("LPNeumo.Location")));
			this.LPNeumo.Name = "LPNeumo";
			this.LPNeumo.NumStates = 0;
			this.LPNeumo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LPNeumo.RightToLeft")));
			this.LPNeumo.Size = ((System.Drawing.Size)(resources.GetObject("LPNeumo.Size")));
			this.LPNeumo.State = 0;
			this.LPNeumo.TabIndex = ((int)(resources.GetObject("LPNeumo.TabIndex")));
			this.LPNeumo.Text = resources.GetString("LPNeumo.Text");
			this.LPNeumo.TimerDelay = 200;
			this.LPNeumo.Visible = ((bool)(resources.GetObject("LPNeumo.Visible")));
			// 
			// NotVentNotIntub
			// 
			this.NotVentNotIntub.AccessibleDescription = resources.GetString("NotVentNotIntub.AccessibleDescription");
			this.NotVentNotIntub.AccessibleName = resources.GetString("NotVentNotIntub.AccessibleName");
			this.NotVentNotIntub.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NotVentNotIntub.Anchor")));
			this.NotVentNotIntub.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NotVentNotIntub.BackgroundImage")));
			this.NotVentNotIntub.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NotVentNotIntub.Dock")));
			this.NotVentNotIntub.DownImage = ((System.Drawing.Image)(resources.GetObject("NotVentNotIntub.DownImage")));
			this.NotVentNotIntub.Enabled = ((bool)(resources.GetObject("NotVentNotIntub.Enabled")));
			this.NotVentNotIntub.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("NotVentNotIntub.FlatStyle")));
			this.NotVentNotIntub.Font = ((System.Drawing.Font)(resources.GetObject("NotVentNotIntub.Font")));
			this.NotVentNotIntub.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NotVentNotIntub.ImageAlign")));
			this.NotVentNotIntub.ImageIndex = ((int)(resources.GetObject("NotVentNotIntub.ImageIndex")));
			this.NotVentNotIntub.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NotVentNotIntub.ImeMode")));
			this.NotVentNotIntub.Location = ((System.Drawing.Point)(resources.GetObject("NotVentNotIntub.Location")));
			this.NotVentNotIntub.Name = "NotVentNotIntub";
			this.NotVentNotIntub.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NotVentNotIntub.RightToLeft")));
			this.NotVentNotIntub.Size = ((System.Drawing.Size)(resources.GetObject("NotVentNotIntub.Size")));
			this.NotVentNotIntub.TabIndex = ((int)(resources.GetObject("NotVentNotIntub.TabIndex")));
			this.NotVentNotIntub.TabStop = false;
			this.NotVentNotIntub.Text = resources.GetString("NotVentNotIntub.Text");
			this.NotVentNotIntub.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NotVentNotIntub.TextAlign")));
			this.NotVentNotIntub.UpImage = ((System.Drawing.Image)(resources.GetObject("NotVentNotIntub.UpImage")));
			this.NotVentNotIntub.Visible = ((bool)(resources.GetObject("NotVentNotIntub.Visible")));
			// 
			// VentNotIntub
			// 
			this.VentNotIntub.AccessibleDescription = resources.GetString("VentNotIntub.AccessibleDescription");
			this.VentNotIntub.AccessibleName = resources.GetString("VentNotIntub.AccessibleName");
			this.VentNotIntub.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("VentNotIntub.Anchor")));
			this.VentNotIntub.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("VentNotIntub.BackgroundImage")));
			this.VentNotIntub.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("VentNotIntub.Dock")));
			this.VentNotIntub.DownImage = ((System.Drawing.Image)(resources.GetObject("VentNotIntub.DownImage")));
			this.VentNotIntub.Enabled = ((bool)(resources.GetObject("VentNotIntub.Enabled")));
			this.VentNotIntub.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("VentNotIntub.FlatStyle")));
			this.VentNotIntub.Font = ((System.Drawing.Font)(resources.GetObject("VentNotIntub.Font")));
			this.VentNotIntub.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("VentNotIntub.ImageAlign")));
			this.VentNotIntub.ImageIndex = ((int)(resources.GetObject("VentNotIntub.ImageIndex")));
			this.VentNotIntub.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("VentNotIntub.ImeMode")));
			this.VentNotIntub.Location = ((System.Drawing.Point)(resources.GetObject("VentNotIntub.Location")));
			this.VentNotIntub.Name = "VentNotIntub";
			this.VentNotIntub.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("VentNotIntub.RightToLeft")));
			this.VentNotIntub.Size = ((System.Drawing.Size)(resources.GetObject("VentNotIntub.Size")));
			this.VentNotIntub.TabIndex = ((int)(resources.GetObject("VentNotIntub.TabIndex")));
			this.VentNotIntub.TabStop = false;
			this.VentNotIntub.Text = resources.GetString("VentNotIntub.Text");
			this.VentNotIntub.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("VentNotIntub.TextAlign")));
			this.VentNotIntub.UpImage = ((System.Drawing.Image)(resources.GetObject("VentNotIntub.UpImage")));
			this.VentNotIntub.Visible = ((bool)(resources.GetObject("VentNotIntub.Visible")));
			// 
			// cyanoseGroupBox
			// 
			this.cyanoseGroupBox.AccessibleDescription = resources.GetString("cyanoseGroupBox.AccessibleDescription");
			this.cyanoseGroupBox.AccessibleName = resources.GetString("cyanoseGroupBox.AccessibleName");
			this.cyanoseGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cyanoseGroupBox.Anchor")));
			this.cyanoseGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cyanoseGroupBox.BackgroundImage")));
			this.cyanoseGroupBox.Controls.Add(this.noChangeCyanose);
			this.cyanoseGroupBox.Controls.Add(this.disableCyanose);
			this.cyanoseGroupBox.Controls.Add(this.enableCyanose);
			this.cyanoseGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cyanoseGroupBox.Dock")));
			this.cyanoseGroupBox.Enabled = ((bool)(resources.GetObject("cyanoseGroupBox.Enabled")));
			this.cyanoseGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cyanoseGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("cyanoseGroupBox.Font")));
			this.cyanoseGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cyanoseGroupBox.ImeMode")));
			this.cyanoseGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("cyanoseGroupBox.Location")));
			this.cyanoseGroupBox.Name = "cyanoseGroupBox";
			this.cyanoseGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cyanoseGroupBox.RightToLeft")));
			this.cyanoseGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("cyanoseGroupBox.Size")));
			this.cyanoseGroupBox.TabIndex = ((int)(resources.GetObject("cyanoseGroupBox.TabIndex")));
			this.cyanoseGroupBox.TabStop = false;
			this.cyanoseGroupBox.Text = resources.GetString("cyanoseGroupBox.Text");
			this.cyanoseGroupBox.Visible = ((bool)(resources.GetObject("cyanoseGroupBox.Visible")));
			// 
			// noChangeCyanose
			// 
			this.noChangeCyanose.AccessibleDescription = resources.GetString("noChangeCyanose.AccessibleDescription");
			this.noChangeCyanose.AccessibleName = resources.GetString("noChangeCyanose.AccessibleName");
			this.noChangeCyanose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noChangeCyanose.Anchor")));
			this.noChangeCyanose.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noChangeCyanose.Appearance")));
			this.noChangeCyanose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noChangeCyanose.BackgroundImage")));
			this.noChangeCyanose.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCyanose.CheckAlign")));
			this.noChangeCyanose.Checked = true;
			this.noChangeCyanose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noChangeCyanose.Dock")));
			this.noChangeCyanose.Enabled = ((bool)(resources.GetObject("noChangeCyanose.Enabled")));
			this.noChangeCyanose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noChangeCyanose.FlatStyle")));
			this.noChangeCyanose.Font = ((System.Drawing.Font)(resources.GetObject("noChangeCyanose.Font")));
			this.noChangeCyanose.Image = ((System.Drawing.Image)(resources.GetObject("noChangeCyanose.Image")));
			this.noChangeCyanose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCyanose.ImageAlign")));
			this.noChangeCyanose.ImageIndex = ((int)(resources.GetObject("noChangeCyanose.ImageIndex")));
			this.noChangeCyanose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noChangeCyanose.ImeMode")));
			this.noChangeCyanose.Location = ((System.Drawing.Point)(resources.GetObject("noChangeCyanose.Location")));
			this.noChangeCyanose.Name = "noChangeCyanose";
			this.noChangeCyanose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noChangeCyanose.RightToLeft")));
			this.noChangeCyanose.Size = ((System.Drawing.Size)(resources.GetObject("noChangeCyanose.Size")));
			this.noChangeCyanose.TabIndex = ((int)(resources.GetObject("noChangeCyanose.TabIndex")));
			this.noChangeCyanose.TabStop = true;
			this.noChangeCyanose.Text = resources.GetString("noChangeCyanose.Text");
			this.noChangeCyanose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCyanose.TextAlign")));
			this.noChangeCyanose.Visible = ((bool)(resources.GetObject("noChangeCyanose.Visible")));
			// 
			// disableCyanose
			// 
			this.disableCyanose.AccessibleDescription = resources.GetString("disableCyanose.AccessibleDescription");
			this.disableCyanose.AccessibleName = resources.GetString("disableCyanose.AccessibleName");
			this.disableCyanose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("disableCyanose.Anchor")));
			this.disableCyanose.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("disableCyanose.Appearance")));
			this.disableCyanose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("disableCyanose.BackgroundImage")));
			this.disableCyanose.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableCyanose.CheckAlign")));
			this.disableCyanose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("disableCyanose.Dock")));
			this.disableCyanose.Enabled = ((bool)(resources.GetObject("disableCyanose.Enabled")));
			this.disableCyanose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("disableCyanose.FlatStyle")));
			this.disableCyanose.Font = ((System.Drawing.Font)(resources.GetObject("disableCyanose.Font")));
			this.disableCyanose.Image = ((System.Drawing.Image)(resources.GetObject("disableCyanose.Image")));
			this.disableCyanose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableCyanose.ImageAlign")));
			this.disableCyanose.ImageIndex = ((int)(resources.GetObject("disableCyanose.ImageIndex")));
			this.disableCyanose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("disableCyanose.ImeMode")));
			this.disableCyanose.Location = ((System.Drawing.Point)(resources.GetObject("disableCyanose.Location")));
			this.disableCyanose.Name = "disableCyanose";
			this.disableCyanose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("disableCyanose.RightToLeft")));
			this.disableCyanose.Size = ((System.Drawing.Size)(resources.GetObject("disableCyanose.Size")));
			this.disableCyanose.TabIndex = ((int)(resources.GetObject("disableCyanose.TabIndex")));
			this.disableCyanose.Text = resources.GetString("disableCyanose.Text");
			this.disableCyanose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableCyanose.TextAlign")));
			this.disableCyanose.Visible = ((bool)(resources.GetObject("disableCyanose.Visible")));
			// 
			// enableCyanose
			// 
			this.enableCyanose.AccessibleDescription = resources.GetString("enableCyanose.AccessibleDescription");
			this.enableCyanose.AccessibleName = resources.GetString("enableCyanose.AccessibleName");
			this.enableCyanose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("enableCyanose.Anchor")));
			this.enableCyanose.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("enableCyanose.Appearance")));
			this.enableCyanose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("enableCyanose.BackgroundImage")));
			this.enableCyanose.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableCyanose.CheckAlign")));
			this.enableCyanose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("enableCyanose.Dock")));
			this.enableCyanose.Enabled = ((bool)(resources.GetObject("enableCyanose.Enabled")));
			this.enableCyanose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("enableCyanose.FlatStyle")));
			this.enableCyanose.Font = ((System.Drawing.Font)(resources.GetObject("enableCyanose.Font")));
			this.enableCyanose.Image = ((System.Drawing.Image)(resources.GetObject("enableCyanose.Image")));
			this.enableCyanose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableCyanose.ImageAlign")));
			this.enableCyanose.ImageIndex = ((int)(resources.GetObject("enableCyanose.ImageIndex")));
			this.enableCyanose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("enableCyanose.ImeMode")));
			this.enableCyanose.Location = ((System.Drawing.Point)(resources.GetObject("enableCyanose.Location")));
			this.enableCyanose.Name = "enableCyanose";
			this.enableCyanose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("enableCyanose.RightToLeft")));
			this.enableCyanose.Size = ((System.Drawing.Size)(resources.GetObject("enableCyanose.Size")));
			this.enableCyanose.TabIndex = ((int)(resources.GetObject("enableCyanose.TabIndex")));
			this.enableCyanose.Text = resources.GetString("enableCyanose.Text");
			this.enableCyanose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableCyanose.TextAlign")));
			this.enableCyanose.Visible = ((bool)(resources.GetObject("enableCyanose.Visible")));
			// 
			// tongueAirwayBlockGroupBox
			// 
			this.tongueAirwayBlockGroupBox.AccessibleDescription = resources.GetString("tongueAirwayBlockGroupBox.AccessibleDescription");
			this.tongueAirwayBlockGroupBox.AccessibleName = resources.GetString("tongueAirwayBlockGroupBox.AccessibleName");
			this.tongueAirwayBlockGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tongueAirwayBlockGroupBox.Anchor")));
			this.tongueAirwayBlockGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tongueAirwayBlockGroupBox.BackgroundImage")));
			this.tongueAirwayBlockGroupBox.Controls.Add(this.noChangeTongueBlock);
			this.tongueAirwayBlockGroupBox.Controls.Add(this.noBlockTongueBlock);
			this.tongueAirwayBlockGroupBox.Controls.Add(this.automaticTongueBlock);
			this.tongueAirwayBlockGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tongueAirwayBlockGroupBox.Dock")));
			this.tongueAirwayBlockGroupBox.Enabled = ((bool)(resources.GetObject("tongueAirwayBlockGroupBox.Enabled")));
			this.tongueAirwayBlockGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tongueAirwayBlockGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("tongueAirwayBlockGroupBox.Font")));
			this.tongueAirwayBlockGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tongueAirwayBlockGroupBox.ImeMode")));
			this.tongueAirwayBlockGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("tongueAirwayBlockGroupBox.Location")));
			this.tongueAirwayBlockGroupBox.Name = "tongueAirwayBlockGroupBox";
			this.tongueAirwayBlockGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tongueAirwayBlockGroupBox.RightToLeft")));
			this.tongueAirwayBlockGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("tongueAirwayBlockGroupBox.Size")));
			this.tongueAirwayBlockGroupBox.TabIndex = ((int)(resources.GetObject("tongueAirwayBlockGroupBox.TabIndex")));
			this.tongueAirwayBlockGroupBox.TabStop = false;
			this.tongueAirwayBlockGroupBox.Text = resources.GetString("tongueAirwayBlockGroupBox.Text");
			this.tongueAirwayBlockGroupBox.Visible = ((bool)(resources.GetObject("tongueAirwayBlockGroupBox.Visible")));
			this.tongueAirwayBlockGroupBox.Enter += new System.EventHandler(this.tongueAirwayBlockGroupBox_Enter);
			// 
			// noChangeTongueBlock
			// 
			this.noChangeTongueBlock.AccessibleDescription = resources.GetString("noChangeTongueBlock.AccessibleDescription");
			this.noChangeTongueBlock.AccessibleName = resources.GetString("noChangeTongueBlock.AccessibleName");
			this.noChangeTongueBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noChangeTongueBlock.Anchor")));
			this.noChangeTongueBlock.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noChangeTongueBlock.Appearance")));
			this.noChangeTongueBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noChangeTongueBlock.BackgroundImage")));
			this.noChangeTongueBlock.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeTongueBlock.CheckAlign")));
			this.noChangeTongueBlock.Checked = true;
			this.noChangeTongueBlock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noChangeTongueBlock.Dock")));
			this.noChangeTongueBlock.Enabled = ((bool)(resources.GetObject("noChangeTongueBlock.Enabled")));
			this.noChangeTongueBlock.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noChangeTongueBlock.FlatStyle")));
			this.noChangeTongueBlock.Font = ((System.Drawing.Font)(resources.GetObject("noChangeTongueBlock.Font")));
			this.noChangeTongueBlock.Image = ((System.Drawing.Image)(resources.GetObject("noChangeTongueBlock.Image")));
			this.noChangeTongueBlock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeTongueBlock.ImageAlign")));
			this.noChangeTongueBlock.ImageIndex = ((int)(resources.GetObject("noChangeTongueBlock.ImageIndex")));
			this.noChangeTongueBlock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noChangeTongueBlock.ImeMode")));
			this.noChangeTongueBlock.Location = ((System.Drawing.Point)(resources.GetObject("noChangeTongueBlock.Location")));
			this.noChangeTongueBlock.Name = "noChangeTongueBlock";
			this.noChangeTongueBlock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noChangeTongueBlock.RightToLeft")));
			this.noChangeTongueBlock.Size = ((System.Drawing.Size)(resources.GetObject("noChangeTongueBlock.Size")));
			this.noChangeTongueBlock.TabIndex = ((int)(resources.GetObject("noChangeTongueBlock.TabIndex")));
			this.noChangeTongueBlock.TabStop = true;
			this.noChangeTongueBlock.Text = resources.GetString("noChangeTongueBlock.Text");
			this.noChangeTongueBlock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeTongueBlock.TextAlign")));
			this.noChangeTongueBlock.Visible = ((bool)(resources.GetObject("noChangeTongueBlock.Visible")));
			// 
			// noBlockTongueBlock
			// 
			this.noBlockTongueBlock.AccessibleDescription = resources.GetString("noBlockTongueBlock.AccessibleDescription");
			this.noBlockTongueBlock.AccessibleName = resources.GetString("noBlockTongueBlock.AccessibleName");
			this.noBlockTongueBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noBlockTongueBlock.Anchor")));
			this.noBlockTongueBlock.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noBlockTongueBlock.Appearance")));
			this.noBlockTongueBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noBlockTongueBlock.BackgroundImage")));
			this.noBlockTongueBlock.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noBlockTongueBlock.CheckAlign")));
			this.noBlockTongueBlock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noBlockTongueBlock.Dock")));
			this.noBlockTongueBlock.Enabled = ((bool)(resources.GetObject("noBlockTongueBlock.Enabled")));
			this.noBlockTongueBlock.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noBlockTongueBlock.FlatStyle")));
			this.noBlockTongueBlock.Font = ((System.Drawing.Font)(resources.GetObject("noBlockTongueBlock.Font")));
			this.noBlockTongueBlock.Image = ((System.Drawing.Image)(resources.GetObject("noBlockTongueBlock.Image")));
			this.noBlockTongueBlock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noBlockTongueBlock.ImageAlign")));
			this.noBlockTongueBlock.ImageIndex = ((int)(resources.GetObject("noBlockTongueBlock.ImageIndex")));
			this.noBlockTongueBlock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noBlockTongueBlock.ImeMode")));
			this.noBlockTongueBlock.Location = ((System.Drawing.Point)(resources.GetObject("noBlockTongueBlock.Location")));
			this.noBlockTongueBlock.Name = "noBlockTongueBlock";
			this.noBlockTongueBlock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noBlockTongueBlock.RightToLeft")));
			this.noBlockTongueBlock.Size = ((System.Drawing.Size)(resources.GetObject("noBlockTongueBlock.Size")));
			this.noBlockTongueBlock.TabIndex = ((int)(resources.GetObject("noBlockTongueBlock.TabIndex")));
			this.noBlockTongueBlock.Text = resources.GetString("noBlockTongueBlock.Text");
			this.noBlockTongueBlock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noBlockTongueBlock.TextAlign")));
			this.noBlockTongueBlock.Visible = ((bool)(resources.GetObject("noBlockTongueBlock.Visible")));
			// 
			// automaticTongueBlock
			// 
			this.automaticTongueBlock.AccessibleDescription = resources.GetString("automaticTongueBlock.AccessibleDescription");
			this.automaticTongueBlock.AccessibleName = resources.GetString("automaticTongueBlock.AccessibleName");
			this.automaticTongueBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("automaticTongueBlock.Anchor")));
			this.automaticTongueBlock.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("automaticTongueBlock.Appearance")));
			this.automaticTongueBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("automaticTongueBlock.BackgroundImage")));
			this.automaticTongueBlock.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("automaticTongueBlock.CheckAlign")));
			this.automaticTongueBlock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("automaticTongueBlock.Dock")));
			this.automaticTongueBlock.Enabled = ((bool)(resources.GetObject("automaticTongueBlock.Enabled")));
			this.automaticTongueBlock.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("automaticTongueBlock.FlatStyle")));
			this.automaticTongueBlock.Font = ((System.Drawing.Font)(resources.GetObject("automaticTongueBlock.Font")));
			this.automaticTongueBlock.Image = ((System.Drawing.Image)(resources.GetObject("automaticTongueBlock.Image")));
			this.automaticTongueBlock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("automaticTongueBlock.ImageAlign")));
			this.automaticTongueBlock.ImageIndex = ((int)(resources.GetObject("automaticTongueBlock.ImageIndex")));
			this.automaticTongueBlock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("automaticTongueBlock.ImeMode")));
			this.automaticTongueBlock.Location = ((System.Drawing.Point)(resources.GetObject("automaticTongueBlock.Location")));
			this.automaticTongueBlock.Name = "automaticTongueBlock";
			this.automaticTongueBlock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("automaticTongueBlock.RightToLeft")));
			this.automaticTongueBlock.Size = ((System.Drawing.Size)(resources.GetObject("automaticTongueBlock.Size")));
			this.automaticTongueBlock.TabIndex = ((int)(resources.GetObject("automaticTongueBlock.TabIndex")));
			this.automaticTongueBlock.Text = resources.GetString("automaticTongueBlock.Text");
			this.automaticTongueBlock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("automaticTongueBlock.TextAlign")));
			this.automaticTongueBlock.Visible = ((bool)(resources.GetObject("automaticTongueBlock.Visible")));
			// 
			// complianceGroupBox
			// 
			this.complianceGroupBox.AccessibleDescription = resources.GetString("complianceGroupBox.AccessibleDescription");
			this.complianceGroupBox.AccessibleName = resources.GetString("complianceGroupBox.AccessibleName");
			this.complianceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("complianceGroupBox.Anchor")));
			this.complianceGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("complianceGroupBox.BackgroundImage")));
			this.complianceGroupBox.Controls.Add(this.noChangeCompliance);
			this.complianceGroupBox.Controls.Add(this.decreasedCompliance);
			this.complianceGroupBox.Controls.Add(this.normalCompliance);
			this.complianceGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("complianceGroupBox.Dock")));
			this.complianceGroupBox.Enabled = ((bool)(resources.GetObject("complianceGroupBox.Enabled")));
			this.complianceGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.complianceGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("complianceGroupBox.Font")));
			this.complianceGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("complianceGroupBox.ImeMode")));
			this.complianceGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("complianceGroupBox.Location")));
			this.complianceGroupBox.Name = "complianceGroupBox";
			this.complianceGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("complianceGroupBox.RightToLeft")));
			this.complianceGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("complianceGroupBox.Size")));
			this.complianceGroupBox.TabIndex = ((int)(resources.GetObject("complianceGroupBox.TabIndex")));
			this.complianceGroupBox.TabStop = false;
			this.complianceGroupBox.Text = resources.GetString("complianceGroupBox.Text");
			this.complianceGroupBox.Visible = ((bool)(resources.GetObject("complianceGroupBox.Visible")));
			// 
			// noChangeCompliance
			// 
			this.noChangeCompliance.AccessibleDescription = resources.GetString("noChangeCompliance.AccessibleDescription");
			this.noChangeCompliance.AccessibleName = resources.GetString("noChangeCompliance.AccessibleName");
			this.noChangeCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noChangeCompliance.Anchor")));
			this.noChangeCompliance.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noChangeCompliance.Appearance")));
			this.noChangeCompliance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noChangeCompliance.BackgroundImage")));
			this.noChangeCompliance.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCompliance.CheckAlign")));
			this.noChangeCompliance.Checked = true;
			this.noChangeCompliance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noChangeCompliance.Dock")));
			this.noChangeCompliance.Enabled = ((bool)(resources.GetObject("noChangeCompliance.Enabled")));
			this.noChangeCompliance.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noChangeCompliance.FlatStyle")));
			this.noChangeCompliance.Font = ((System.Drawing.Font)(resources.GetObject("noChangeCompliance.Font")));
			this.noChangeCompliance.Image = ((System.Drawing.Image)(resources.GetObject("noChangeCompliance.Image")));
			this.noChangeCompliance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCompliance.ImageAlign")));
			this.noChangeCompliance.ImageIndex = ((int)(resources.GetObject("noChangeCompliance.ImageIndex")));
			this.noChangeCompliance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noChangeCompliance.ImeMode")));
			this.noChangeCompliance.Location = ((System.Drawing.Point)(resources.GetObject("noChangeCompliance.Location")));
			this.noChangeCompliance.Name = "noChangeCompliance";
			this.noChangeCompliance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noChangeCompliance.RightToLeft")));
			this.noChangeCompliance.Size = ((System.Drawing.Size)(resources.GetObject("noChangeCompliance.Size")));
			this.noChangeCompliance.TabIndex = ((int)(resources.GetObject("noChangeCompliance.TabIndex")));
			this.noChangeCompliance.TabStop = true;
			this.noChangeCompliance.Text = resources.GetString("noChangeCompliance.Text");
			this.noChangeCompliance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeCompliance.TextAlign")));
			this.noChangeCompliance.Visible = ((bool)(resources.GetObject("noChangeCompliance.Visible")));
			// 
			// decreasedCompliance
			// 
			this.decreasedCompliance.AccessibleDescription = resources.GetString("decreasedCompliance.AccessibleDescription");
			this.decreasedCompliance.AccessibleName = resources.GetString("decreasedCompliance.AccessibleName");
			this.decreasedCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("decreasedCompliance.Anchor")));
			this.decreasedCompliance.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("decreasedCompliance.Appearance")));
			this.decreasedCompliance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("decreasedCompliance.BackgroundImage")));
			this.decreasedCompliance.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("decreasedCompliance.CheckAlign")));
			this.decreasedCompliance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("decreasedCompliance.Dock")));
			this.decreasedCompliance.Enabled = ((bool)(resources.GetObject("decreasedCompliance.Enabled")));
			this.decreasedCompliance.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("decreasedCompliance.FlatStyle")));
			this.decreasedCompliance.Font = ((System.Drawing.Font)(resources.GetObject("decreasedCompliance.Font")));
			this.decreasedCompliance.Image = ((System.Drawing.Image)(resources.GetObject("decreasedCompliance.Image")));
			this.decreasedCompliance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("decreasedCompliance.ImageAlign")));
			this.decreasedCompliance.ImageIndex = ((int)(resources.GetObject("decreasedCompliance.ImageIndex")));
			this.decreasedCompliance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("decreasedCompliance.ImeMode")));
			this.decreasedCompliance.Location = ((System.Drawing.Point)(resources.GetObject("decreasedCompliance.Location")));
			this.decreasedCompliance.Name = "decreasedCompliance";
			this.decreasedCompliance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("decreasedCompliance.RightToLeft")));
			this.decreasedCompliance.Size = ((System.Drawing.Size)(resources.GetObject("decreasedCompliance.Size")));
			this.decreasedCompliance.TabIndex = ((int)(resources.GetObject("decreasedCompliance.TabIndex")));
			this.decreasedCompliance.Text = resources.GetString("decreasedCompliance.Text");
			this.decreasedCompliance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("decreasedCompliance.TextAlign")));
			this.decreasedCompliance.Visible = ((bool)(resources.GetObject("decreasedCompliance.Visible")));
			// 
			// normalCompliance
			// 
			this.normalCompliance.AccessibleDescription = resources.GetString("normalCompliance.AccessibleDescription");
			this.normalCompliance.AccessibleName = resources.GetString("normalCompliance.AccessibleName");
			this.normalCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("normalCompliance.Anchor")));
			this.normalCompliance.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("normalCompliance.Appearance")));
			this.normalCompliance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("normalCompliance.BackgroundImage")));
			this.normalCompliance.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalCompliance.CheckAlign")));
			this.normalCompliance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("normalCompliance.Dock")));
			this.normalCompliance.Enabled = ((bool)(resources.GetObject("normalCompliance.Enabled")));
			this.normalCompliance.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("normalCompliance.FlatStyle")));
			this.normalCompliance.Font = ((System.Drawing.Font)(resources.GetObject("normalCompliance.Font")));
			this.normalCompliance.Image = ((System.Drawing.Image)(resources.GetObject("normalCompliance.Image")));
			this.normalCompliance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalCompliance.ImageAlign")));
			this.normalCompliance.ImageIndex = ((int)(resources.GetObject("normalCompliance.ImageIndex")));
			this.normalCompliance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("normalCompliance.ImeMode")));
			this.normalCompliance.Location = ((System.Drawing.Point)(resources.GetObject("normalCompliance.Location")));
			this.normalCompliance.Name = "normalCompliance";
			this.normalCompliance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("normalCompliance.RightToLeft")));
			this.normalCompliance.Size = ((System.Drawing.Size)(resources.GetObject("normalCompliance.Size")));
			this.normalCompliance.TabIndex = ((int)(resources.GetObject("normalCompliance.TabIndex")));
			this.normalCompliance.Text = resources.GetString("normalCompliance.Text");
			this.normalCompliance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalCompliance.TextAlign")));
			this.normalCompliance.Visible = ((bool)(resources.GetObject("normalCompliance.Visible")));
			// 
			// extLeftLungPanel
			// 
			this.extLeftLungPanel.AccessibleDescription = resources.GetString("extLeftLungPanel.AccessibleDescription");
			this.extLeftLungPanel.AccessibleName = resources.GetString("extLeftLungPanel.AccessibleName");
			this.extLeftLungPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("extLeftLungPanel.Anchor")));
			this.extLeftLungPanel.AutoScroll = ((bool)(resources.GetObject("extLeftLungPanel.AutoScroll")));
			this.extLeftLungPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("extLeftLungPanel.AutoScrollMargin")));
			this.extLeftLungPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("extLeftLungPanel.AutoScrollMinSize")));
			this.extLeftLungPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("extLeftLungPanel.BackgroundImage")));
			this.extLeftLungPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.extLeftLungPanel.Controls.Add(this.llungCompTrackBar);
			this.extLeftLungPanel.Controls.Add(this.llungResTrackBar);
			this.extLeftLungPanel.Controls.Add(this.label3);
			this.extLeftLungPanel.Controls.Add(this.label4);
			this.extLeftLungPanel.Controls.Add(this.llungCompLabel);
			this.extLeftLungPanel.Controls.Add(this.llungResLabel);
			this.extLeftLungPanel.Controls.Add(this.extLeftLungLabel);
			this.extLeftLungPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("extLeftLungPanel.Dock")));
			this.extLeftLungPanel.Enabled = ((bool)(resources.GetObject("extLeftLungPanel.Enabled")));
			this.extLeftLungPanel.Font = ((System.Drawing.Font)(resources.GetObject("extLeftLungPanel.Font")));
			this.extLeftLungPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("extLeftLungPanel.ImeMode")));
			this.extLeftLungPanel.Location = ((System.Drawing.Point)(resources.GetObject("extLeftLungPanel.Location")));
			this.extLeftLungPanel.Name = "extLeftLungPanel";
			this.extLeftLungPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("extLeftLungPanel.RightToLeft")));
			this.extLeftLungPanel.Size = ((System.Drawing.Size)(resources.GetObject("extLeftLungPanel.Size")));
			this.extLeftLungPanel.TabIndex = ((int)(resources.GetObject("extLeftLungPanel.TabIndex")));
			this.extLeftLungPanel.Text = resources.GetString("extLeftLungPanel.Text");
			this.extLeftLungPanel.Visible = ((bool)(resources.GetObject("extLeftLungPanel.Visible")));
			// 
			// llungCompTrackBar
			// 
			this.llungCompTrackBar.AccessibleDescription = resources.GetString("llungCompTrackBar.AccessibleDescription");
			this.llungCompTrackBar.AccessibleName = resources.GetString("llungCompTrackBar.AccessibleName");
			this.llungCompTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomLeft;
			this.llungCompTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llungCompTrackBar.Anchor")));
			this.llungCompTrackBar.AutoScroll = ((bool)(resources.GetObject("llungCompTrackBar.AutoScroll")));
			this.llungCompTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("llungCompTrackBar.AutoScrollMargin")));
			this.llungCompTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("llungCompTrackBar.AutoScrollMinSize")));
			this.llungCompTrackBar.BackColor = System.Drawing.SystemColors.Control;
			this.llungCompTrackBar.BigStep = 5;
			this.llungCompTrackBar.Border = true;
			this.llungCompTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.ThinBorder;
			this.llungCompTrackBar.CurrentValue = 0;
			this.llungCompTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Number;
			this.llungCompTrackBar.DisplayCurrentValue = false;
			this.llungCompTrackBar.DisplayRange = false;
			this.llungCompTrackBar.DisplayTicks = false;
			this.llungCompTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llungCompTrackBar.Dock")));
			this.llungCompTrackBar.DoubleBufferRenderingMode = false;
			this.llungCompTrackBar.Enabled = ((bool)(resources.GetObject("llungCompTrackBar.Enabled")));
			this.llungCompTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("llungCompTrackBar.Font")));
			this.llungCompTrackBar.ForceFontToFit = false;
			this.llungCompTrackBar.GradientBackground = true;
			this.llungCompTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.llungCompTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.llungCompTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llungCompTrackBar.ImeMode")));
			this.llungCompTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("llungCompTrackBar.Location")));
			this.llungCompTrackBar.MaxValue = MAX_NUMERIC;
			this.llungCompTrackBar.MinValue = 0;
			this.llungCompTrackBar.Name = "llungCompTrackBar";
			this.llungCompTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llungCompTrackBar.RightToLeft")));
			this.llungCompTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("llungCompTrackBar.Size")));
			this.llungCompTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.llungCompTrackBar.SliderHandleHeight = 12;
			this.llungCompTrackBar.TabIndex = ((int)(resources.GetObject("llungCompTrackBar.TabIndex")));
			this.llungCompTrackBar.TransparentBackgroundForImage = false;
			this.llungCompTrackBar.UseBackgroundImage = false;
			this.llungCompTrackBar.Visible = ((bool)(resources.GetObject("llungCompTrackBar.Visible")));
			// 
			// llungResTrackBar
			// 
			this.llungResTrackBar.AccessibleDescription = resources.GetString("llungResTrackBar.AccessibleDescription");
			this.llungResTrackBar.AccessibleName = resources.GetString("llungResTrackBar.AccessibleName");
			this.llungResTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomLeft;
			this.llungResTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llungResTrackBar.Anchor")));
			this.llungResTrackBar.AutoScroll = ((bool)(resources.GetObject("llungResTrackBar.AutoScroll")));
			this.llungResTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("llungResTrackBar.AutoScrollMargin")));
			this.llungResTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("llungResTrackBar.AutoScrollMinSize")));
			this.llungResTrackBar.BackColor = System.Drawing.SystemColors.Control;
			this.llungResTrackBar.BigStep = 5;
			this.llungResTrackBar.Border = true;
			this.llungResTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.ThinBorder;
			this.llungResTrackBar.CurrentValue = 0;
			this.llungResTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Number;
			this.llungResTrackBar.DisplayCurrentValue = false;
			this.llungResTrackBar.DisplayRange = false;
			this.llungResTrackBar.DisplayTicks = false;
			this.llungResTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llungResTrackBar.Dock")));
			this.llungResTrackBar.DoubleBufferRenderingMode = false;
			this.llungResTrackBar.Enabled = ((bool)(resources.GetObject("llungResTrackBar.Enabled")));
			this.llungResTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("llungResTrackBar.Font")));
			this.llungResTrackBar.ForceFontToFit = false;
			this.llungResTrackBar.GradientBackground = true;
			this.llungResTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.llungResTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.llungResTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llungResTrackBar.ImeMode")));
			this.llungResTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("llungResTrackBar.Location")));
			this.llungResTrackBar.MaxValue = MAX_NUMERIC;
			this.llungResTrackBar.MinValue = 10;
			this.llungResTrackBar.Name = "llungResTrackBar";
			this.llungResTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llungResTrackBar.RightToLeft")));
			this.llungResTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("llungResTrackBar.Size")));
			this.llungResTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.llungResTrackBar.SliderHandleHeight = 12;
			this.llungResTrackBar.TabIndex = ((int)(resources.GetObject("llungResTrackBar.TabIndex")));
			this.llungResTrackBar.TransparentBackgroundForImage = false;
			this.llungResTrackBar.UseBackgroundImage = false;
			this.llungResTrackBar.Visible = ((bool)(resources.GetObject("llungResTrackBar.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// llungCompLabel
			// 
			this.llungCompLabel.AccessibleDescription = resources.GetString("llungCompLabel.AccessibleDescription");
			this.llungCompLabel.AccessibleName = resources.GetString("llungCompLabel.AccessibleName");
			this.llungCompLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llungCompLabel.Anchor")));
			this.llungCompLabel.AutoSize = ((bool)(resources.GetObject("llungCompLabel.AutoSize")));
			this.llungCompLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llungCompLabel.Dock")));
			this.llungCompLabel.Enabled = ((bool)(resources.GetObject("llungCompLabel.Enabled")));
			this.llungCompLabel.Font = ((System.Drawing.Font)(resources.GetObject("llungCompLabel.Font")));
			this.llungCompLabel.Image = ((System.Drawing.Image)(resources.GetObject("llungCompLabel.Image")));
			this.llungCompLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llungCompLabel.ImageAlign")));
			this.llungCompLabel.ImageIndex = ((int)(resources.GetObject("llungCompLabel.ImageIndex")));
			this.llungCompLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llungCompLabel.ImeMode")));
			this.llungCompLabel.Location = ((System.Drawing.Point)(resources.GetObject("llungCompLabel.Location")));
			this.llungCompLabel.Name = "llungCompLabel";
			this.llungCompLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llungCompLabel.RightToLeft")));
			this.llungCompLabel.Size = ((System.Drawing.Size)(resources.GetObject("llungCompLabel.Size")));
			this.llungCompLabel.TabIndex = ((int)(resources.GetObject("llungCompLabel.TabIndex")));
			this.llungCompLabel.Text = resources.GetString("llungCompLabel.Text");
			this.llungCompLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llungCompLabel.TextAlign")));
			this.llungCompLabel.Visible = ((bool)(resources.GetObject("llungCompLabel.Visible")));
			// 
			// llungResLabel
			// 
			this.llungResLabel.AccessibleDescription = resources.GetString("llungResLabel.AccessibleDescription");
			this.llungResLabel.AccessibleName = resources.GetString("llungResLabel.AccessibleName");
			this.llungResLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llungResLabel.Anchor")));
			this.llungResLabel.AutoSize = ((bool)(resources.GetObject("llungResLabel.AutoSize")));
			this.llungResLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llungResLabel.Dock")));
			this.llungResLabel.Enabled = ((bool)(resources.GetObject("llungResLabel.Enabled")));
			this.llungResLabel.Font = ((System.Drawing.Font)(resources.GetObject("llungResLabel.Font")));
			this.llungResLabel.Image = ((System.Drawing.Image)(resources.GetObject("llungResLabel.Image")));
			this.llungResLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llungResLabel.ImageAlign")));
			this.llungResLabel.ImageIndex = ((int)(resources.GetObject("llungResLabel.ImageIndex")));
			this.llungResLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llungResLabel.ImeMode")));
			this.llungResLabel.Location = ((System.Drawing.Point)(resources.GetObject("llungResLabel.Location")));
			this.llungResLabel.Name = "llungResLabel";
			this.llungResLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llungResLabel.RightToLeft")));
			this.llungResLabel.Size = ((System.Drawing.Size)(resources.GetObject("llungResLabel.Size")));
			this.llungResLabel.TabIndex = ((int)(resources.GetObject("llungResLabel.TabIndex")));
			this.llungResLabel.Text = resources.GetString("llungResLabel.Text");
			this.llungResLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llungResLabel.TextAlign")));
			this.llungResLabel.Visible = ((bool)(resources.GetObject("llungResLabel.Visible")));
			// 
			// extLeftLungLabel
			// 
			this.extLeftLungLabel.AccessibleDescription = resources.GetString("extLeftLungLabel.AccessibleDescription");
			this.extLeftLungLabel.AccessibleName = resources.GetString("extLeftLungLabel.AccessibleName");
			this.extLeftLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("extLeftLungLabel.Anchor")));
			this.extLeftLungLabel.AutoSize = ((bool)(resources.GetObject("extLeftLungLabel.AutoSize")));
			this.extLeftLungLabel.BackColor = System.Drawing.Color.GhostWhite;
			this.extLeftLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("extLeftLungLabel.Dock")));
			this.extLeftLungLabel.Enabled = ((bool)(resources.GetObject("extLeftLungLabel.Enabled")));
			this.extLeftLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("extLeftLungLabel.Font")));
			this.extLeftLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("extLeftLungLabel.Image")));
			this.extLeftLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("extLeftLungLabel.ImageAlign")));
			this.extLeftLungLabel.ImageIndex = ((int)(resources.GetObject("extLeftLungLabel.ImageIndex")));
			this.extLeftLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("extLeftLungLabel.ImeMode")));
			this.extLeftLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("extLeftLungLabel.Location")));
			this.extLeftLungLabel.Name = "extLeftLungLabel";
			this.extLeftLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("extLeftLungLabel.RightToLeft")));
			this.extLeftLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("extLeftLungLabel.Size")));
			this.extLeftLungLabel.TabIndex = ((int)(resources.GetObject("extLeftLungLabel.TabIndex")));
			this.extLeftLungLabel.Text = resources.GetString("extLeftLungLabel.Text");
			this.extLeftLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("extLeftLungLabel.TextAlign")));
			this.extLeftLungLabel.Visible = ((bool)(resources.GetObject("extLeftLungLabel.Visible")));
			// 
			// SimBabySpecificPanel
			// 
			this.SimBabySpecificPanel.AccessibleDescription = resources.GetString("SimBabySpecificPanel.AccessibleDescription");
			this.SimBabySpecificPanel.AccessibleName = resources.GetString("SimBabySpecificPanel.AccessibleName");
			this.SimBabySpecificPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SimBabySpecificPanel.Anchor")));
			this.SimBabySpecificPanel.AutoScroll = ((bool)(resources.GetObject("SimBabySpecificPanel.AutoScroll")));
			this.SimBabySpecificPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("SimBabySpecificPanel.AutoScrollMargin")));
			this.SimBabySpecificPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("SimBabySpecificPanel.AutoScrollMinSize")));
			this.SimBabySpecificPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SimBabySpecificPanel.BackgroundImage")));
			this.SimBabySpecificPanel.Controls.Add(this.complianceGroupBox);
			this.SimBabySpecificPanel.Controls.Add(this.cyanoseGroupBox);
			this.SimBabySpecificPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SimBabySpecificPanel.Dock")));
			this.SimBabySpecificPanel.Enabled = ((bool)(resources.GetObject("SimBabySpecificPanel.Enabled")));
			this.SimBabySpecificPanel.Font = ((System.Drawing.Font)(resources.GetObject("SimBabySpecificPanel.Font")));
			this.SimBabySpecificPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SimBabySpecificPanel.ImeMode")));
			this.SimBabySpecificPanel.Location = ((System.Drawing.Point)(resources.GetObject("SimBabySpecificPanel.Location")));
			this.SimBabySpecificPanel.Name = "SimBabySpecificPanel";
			this.SimBabySpecificPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SimBabySpecificPanel.RightToLeft")));
			this.SimBabySpecificPanel.Size = ((System.Drawing.Size)(resources.GetObject("SimBabySpecificPanel.Size")));
			this.SimBabySpecificPanel.TabIndex = ((int)(resources.GetObject("SimBabySpecificPanel.TabIndex")));
			this.SimBabySpecificPanel.Text = resources.GetString("SimBabySpecificPanel.Text");
			this.SimBabySpecificPanel.Visible = ((bool)(resources.GetObject("SimBabySpecificPanel.Visible")));
			// 
			// extRightLungPanel
			// 
			this.extRightLungPanel.AccessibleDescription = resources.GetString("extRightLungPanel.AccessibleDescription");
			this.extRightLungPanel.AccessibleName = resources.GetString("extRightLungPanel.AccessibleName");
			this.extRightLungPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("extRightLungPanel.Anchor")));
			this.extRightLungPanel.AutoScroll = ((bool)(resources.GetObject("extRightLungPanel.AutoScroll")));
			this.extRightLungPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("extRightLungPanel.AutoScrollMargin")));
			this.extRightLungPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("extRightLungPanel.AutoScrollMinSize")));
			this.extRightLungPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("extRightLungPanel.BackgroundImage")));
			this.extRightLungPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.extRightLungPanel.Controls.Add(this.rlungCompTrackBar);
			this.extRightLungPanel.Controls.Add(this.rlungResTrackBar);
			this.extRightLungPanel.Controls.Add(this.label2);
			this.extRightLungPanel.Controls.Add(this.label1);
			this.extRightLungPanel.Controls.Add(this.rlungCompLabel);
			this.extRightLungPanel.Controls.Add(this.rlungResLabel);
			this.extRightLungPanel.Controls.Add(this.extRightLungLabel);
			this.extRightLungPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("extRightLungPanel.Dock")));
			this.extRightLungPanel.Enabled = ((bool)(resources.GetObject("extRightLungPanel.Enabled")));
			this.extRightLungPanel.Font = ((System.Drawing.Font)(resources.GetObject("extRightLungPanel.Font")));
			this.extRightLungPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("extRightLungPanel.ImeMode")));
			this.extRightLungPanel.Location = ((System.Drawing.Point)(resources.GetObject("extRightLungPanel.Location")));
			this.extRightLungPanel.Name = "extRightLungPanel";
			this.extRightLungPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("extRightLungPanel.RightToLeft")));
			this.extRightLungPanel.Size = ((System.Drawing.Size)(resources.GetObject("extRightLungPanel.Size")));
			this.extRightLungPanel.TabIndex = ((int)(resources.GetObject("extRightLungPanel.TabIndex")));
			this.extRightLungPanel.Text = resources.GetString("extRightLungPanel.Text");
			this.extRightLungPanel.Visible = ((bool)(resources.GetObject("extRightLungPanel.Visible")));
			// 
			// rlungCompTrackBar
			// 
			this.rlungCompTrackBar.AccessibleDescription = resources.GetString("rlungCompTrackBar.AccessibleDescription");
			this.rlungCompTrackBar.AccessibleName = resources.GetString("rlungCompTrackBar.AccessibleName");
			this.rlungCompTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomLeft;
			this.rlungCompTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rlungCompTrackBar.Anchor")));
			this.rlungCompTrackBar.AutoScroll = ((bool)(resources.GetObject("rlungCompTrackBar.AutoScroll")));
			this.rlungCompTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rlungCompTrackBar.AutoScrollMargin")));
			this.rlungCompTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rlungCompTrackBar.AutoScrollMinSize")));
			this.rlungCompTrackBar.BackColor = System.Drawing.SystemColors.Control;
			this.rlungCompTrackBar.BackgroundImage = null;
			this.rlungCompTrackBar.BigStep = 5;
			this.rlungCompTrackBar.Border = true;
			this.rlungCompTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.ThinBorder;
			this.rlungCompTrackBar.CurrentValue = 0;
			this.rlungCompTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Number;
			this.rlungCompTrackBar.DisplayCurrentValue = false;
			this.rlungCompTrackBar.DisplayRange = false;
			this.rlungCompTrackBar.DisplayTicks = false;
			this.rlungCompTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rlungCompTrackBar.Dock")));
			this.rlungCompTrackBar.DoubleBufferRenderingMode = false;
			this.rlungCompTrackBar.Enabled = ((bool)(resources.GetObject("rlungCompTrackBar.Enabled")));
			this.rlungCompTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("rlungCompTrackBar.Font")));
			this.rlungCompTrackBar.ForceFontToFit = false;
			this.rlungCompTrackBar.GradientBackground = true;
			this.rlungCompTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.rlungCompTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.rlungCompTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rlungCompTrackBar.ImeMode")));
			this.rlungCompTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("rlungCompTrackBar.Location")));
			this.rlungCompTrackBar.MaxValue = MAX_NUMERIC;
			this.rlungCompTrackBar.MinValue = 0;
			this.rlungCompTrackBar.Name = "rlungCompTrackBar";
			this.rlungCompTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rlungCompTrackBar.RightToLeft")));
			this.rlungCompTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("rlungCompTrackBar.Size")));
			this.rlungCompTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.rlungCompTrackBar.SliderHandleHeight = 12;
			this.rlungCompTrackBar.TabIndex = ((int)(resources.GetObject("rlungCompTrackBar.TabIndex")));
			this.rlungCompTrackBar.TransparentBackgroundForImage = false;
			this.rlungCompTrackBar.UseBackgroundImage = false;
			this.rlungCompTrackBar.Visible = ((bool)(resources.GetObject("rlungCompTrackBar.Visible")));
			// 
			// rlungResTrackBar
			// 
			this.rlungResTrackBar.AccessibleDescription = resources.GetString("rlungResTrackBar.AccessibleDescription");
			this.rlungResTrackBar.AccessibleName = resources.GetString("rlungResTrackBar.AccessibleName");
			this.rlungResTrackBar.Align = OpenSaveLibrary.TicksAlign.BottomLeft;
			this.rlungResTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rlungResTrackBar.Anchor")));
			this.rlungResTrackBar.AutoScroll = ((bool)(resources.GetObject("rlungResTrackBar.AutoScroll")));
			this.rlungResTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rlungResTrackBar.AutoScrollMargin")));
			this.rlungResTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rlungResTrackBar.AutoScrollMinSize")));
			this.rlungResTrackBar.BackColor = System.Drawing.SystemColors.Control;
			this.rlungResTrackBar.BigStep = 5;
			this.rlungResTrackBar.Border = true;
			this.rlungResTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.ThinBorder;
			this.rlungResTrackBar.CurrentValue = 0;
			this.rlungResTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.Number;
			this.rlungResTrackBar.DisplayCurrentValue = false;
			this.rlungResTrackBar.DisplayRange = false;
			this.rlungResTrackBar.DisplayTicks = false;
			this.rlungResTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rlungResTrackBar.Dock")));
			this.rlungResTrackBar.DoubleBufferRenderingMode = false;
			this.rlungResTrackBar.Enabled = ((bool)(resources.GetObject("rlungResTrackBar.Enabled")));
			this.rlungResTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("rlungResTrackBar.Font")));
			this.rlungResTrackBar.ForceFontToFit = false;
			this.rlungResTrackBar.GradientBackground = true;
			this.rlungResTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.rlungResTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.rlungResTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rlungResTrackBar.ImeMode")));
			this.rlungResTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("rlungResTrackBar.Location")));
			this.rlungResTrackBar.MaxValue = MAX_NUMERIC;
			this.rlungResTrackBar.MinValue = 10;
			this.rlungResTrackBar.Name = "rlungResTrackBar";
			this.rlungResTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rlungResTrackBar.RightToLeft")));
			this.rlungResTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("rlungResTrackBar.Size")));
			this.rlungResTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.rlungResTrackBar.SliderHandleHeight = 12;
			this.rlungResTrackBar.TabIndex = ((int)(resources.GetObject("rlungResTrackBar.TabIndex")));
			this.rlungResTrackBar.TransparentBackgroundForImage = false;
			this.rlungResTrackBar.UseBackgroundImage = false;
			this.rlungResTrackBar.Visible = ((bool)(resources.GetObject("rlungResTrackBar.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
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
			// rlungCompLabel
			// 
			this.rlungCompLabel.AccessibleDescription = resources.GetString("rlungCompLabel.AccessibleDescription");
			this.rlungCompLabel.AccessibleName = resources.GetString("rlungCompLabel.AccessibleName");
			this.rlungCompLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rlungCompLabel.Anchor")));
			this.rlungCompLabel.AutoSize = ((bool)(resources.GetObject("rlungCompLabel.AutoSize")));
			this.rlungCompLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rlungCompLabel.Dock")));
			this.rlungCompLabel.Enabled = ((bool)(resources.GetObject("rlungCompLabel.Enabled")));
			this.rlungCompLabel.Font = ((System.Drawing.Font)(resources.GetObject("rlungCompLabel.Font")));
			this.rlungCompLabel.Image = ((System.Drawing.Image)(resources.GetObject("rlungCompLabel.Image")));
			this.rlungCompLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rlungCompLabel.ImageAlign")));
			this.rlungCompLabel.ImageIndex = ((int)(resources.GetObject("rlungCompLabel.ImageIndex")));
			this.rlungCompLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rlungCompLabel.ImeMode")));
			this.rlungCompLabel.Location = ((System.Drawing.Point)(resources.GetObject("rlungCompLabel.Location")));
			this.rlungCompLabel.Name = "rlungCompLabel";
			this.rlungCompLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rlungCompLabel.RightToLeft")));
			this.rlungCompLabel.Size = ((System.Drawing.Size)(resources.GetObject("rlungCompLabel.Size")));
			this.rlungCompLabel.TabIndex = ((int)(resources.GetObject("rlungCompLabel.TabIndex")));
			this.rlungCompLabel.Text = resources.GetString("rlungCompLabel.Text");
			this.rlungCompLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rlungCompLabel.TextAlign")));
			this.rlungCompLabel.Visible = ((bool)(resources.GetObject("rlungCompLabel.Visible")));
			// 
			// rlungResLabel
			// 
			this.rlungResLabel.AccessibleDescription = resources.GetString("rlungResLabel.AccessibleDescription");
			this.rlungResLabel.AccessibleName = resources.GetString("rlungResLabel.AccessibleName");
			this.rlungResLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rlungResLabel.Anchor")));
			this.rlungResLabel.AutoSize = ((bool)(resources.GetObject("rlungResLabel.AutoSize")));
			this.rlungResLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rlungResLabel.Dock")));
			this.rlungResLabel.Enabled = ((bool)(resources.GetObject("rlungResLabel.Enabled")));
			this.rlungResLabel.Font = ((System.Drawing.Font)(resources.GetObject("rlungResLabel.Font")));
			this.rlungResLabel.Image = ((System.Drawing.Image)(resources.GetObject("rlungResLabel.Image")));
			this.rlungResLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rlungResLabel.ImageAlign")));
			this.rlungResLabel.ImageIndex = ((int)(resources.GetObject("rlungResLabel.ImageIndex")));
			this.rlungResLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rlungResLabel.ImeMode")));
			this.rlungResLabel.Location = ((System.Drawing.Point)(resources.GetObject("rlungResLabel.Location")));
			this.rlungResLabel.Name = "rlungResLabel";
			this.rlungResLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rlungResLabel.RightToLeft")));
			this.rlungResLabel.Size = ((System.Drawing.Size)(resources.GetObject("rlungResLabel.Size")));
			this.rlungResLabel.TabIndex = ((int)(resources.GetObject("rlungResLabel.TabIndex")));
			this.rlungResLabel.Text = resources.GetString("rlungResLabel.Text");
			this.rlungResLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rlungResLabel.TextAlign")));
			this.rlungResLabel.Visible = ((bool)(resources.GetObject("rlungResLabel.Visible")));
			// 
			// extRightLungLabel
			// 
			this.extRightLungLabel.AccessibleDescription = resources.GetString("extRightLungLabel.AccessibleDescription");
			this.extRightLungLabel.AccessibleName = resources.GetString("extRightLungLabel.AccessibleName");
			this.extRightLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("extRightLungLabel.Anchor")));
			this.extRightLungLabel.AutoSize = ((bool)(resources.GetObject("extRightLungLabel.AutoSize")));
			this.extRightLungLabel.BackColor = System.Drawing.Color.GhostWhite;
			this.extRightLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("extRightLungLabel.Dock")));
			this.extRightLungLabel.Enabled = ((bool)(resources.GetObject("extRightLungLabel.Enabled")));
			this.extRightLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("extRightLungLabel.Font")));
			this.extRightLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("extRightLungLabel.Image")));
			this.extRightLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("extRightLungLabel.ImageAlign")));
			this.extRightLungLabel.ImageIndex = ((int)(resources.GetObject("extRightLungLabel.ImageIndex")));
			this.extRightLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("extRightLungLabel.ImeMode")));
			this.extRightLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("extRightLungLabel.Location")));
			this.extRightLungLabel.Name = "extRightLungLabel";
			this.extRightLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("extRightLungLabel.RightToLeft")));
			this.extRightLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("extRightLungLabel.Size")));
			this.extRightLungLabel.TabIndex = ((int)(resources.GetObject("extRightLungLabel.TabIndex")));
			this.extRightLungLabel.Text = resources.GetString("extRightLungLabel.Text");
			this.extRightLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("extRightLungLabel.TextAlign")));
			this.extRightLungLabel.Visible = ((bool)(resources.GetObject("extRightLungLabel.Visible")));
			// 
			// resLockButton
			// 
			this.resLockButton.AccessibleDescription = resources.GetString("resLockButton.AccessibleDescription");
			this.resLockButton.AccessibleName = resources.GetString("resLockButton.AccessibleName");
			this.resLockButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resLockButton.Anchor")));
			this.resLockButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("resLockButton.Appearance")));
			this.resLockButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resLockButton.BackgroundImage")));
			this.resLockButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resLockButton.CheckAlign")));
			this.resLockButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resLockButton.Dock")));
			this.resLockButton.Enabled = ((bool)(resources.GetObject("resLockButton.Enabled")));
			this.resLockButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("resLockButton.FlatStyle")));
			this.resLockButton.Font = ((System.Drawing.Font)(resources.GetObject("resLockButton.Font")));
			this.resLockButton.Image = ((System.Drawing.Image)(resources.GetObject("resLockButton.Image")));
			this.resLockButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resLockButton.ImageAlign")));
			this.resLockButton.ImageIndex = ((int)(resources.GetObject("resLockButton.ImageIndex")));
			this.resLockButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resLockButton.ImeMode")));
			this.resLockButton.Location = ((System.Drawing.Point)(resources.GetObject("resLockButton.Location")));
			this.resLockButton.Name = "resLockButton";
			this.resLockButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resLockButton.RightToLeft")));
			this.resLockButton.Size = ((System.Drawing.Size)(resources.GetObject("resLockButton.Size")));
			this.resLockButton.TabIndex = ((int)(resources.GetObject("resLockButton.TabIndex")));
			this.resLockButton.Text = resources.GetString("resLockButton.Text");
			this.resLockButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resLockButton.TextAlign")));
			this.resLockButton.Visible = ((bool)(resources.GetObject("resLockButton.Visible")));
			this.resLockButton.CheckedChanged += new System.EventHandler(this.OnLockCheckChanged);
			// 
			// simbabyTorsoImage
			// 
			this.simbabyTorsoImage.AccessibleDescription = resources.GetString("simbabyTorsoImage.AccessibleDescription");
			this.simbabyTorsoImage.AccessibleName = resources.GetString("simbabyTorsoImage.AccessibleName");
			this.simbabyTorsoImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simbabyTorsoImage.Anchor")));
			this.simbabyTorsoImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simbabyTorsoImage.BackgroundImage")));
			this.simbabyTorsoImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simbabyTorsoImage.Dock")));
			this.simbabyTorsoImage.Enabled = ((bool)(resources.GetObject("simbabyTorsoImage.Enabled")));
			this.simbabyTorsoImage.Font = ((System.Drawing.Font)(resources.GetObject("simbabyTorsoImage.Font")));
			this.simbabyTorsoImage.Image = ((System.Drawing.Image)(resources.GetObject("simbabyTorsoImage.Image")));
			this.simbabyTorsoImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simbabyTorsoImage.ImeMode")));
			this.simbabyTorsoImage.Location = ((System.Drawing.Point)(resources.GetObject("simbabyTorsoImage.Location")));
			this.simbabyTorsoImage.Name = "simbabyTorsoImage";
			this.simbabyTorsoImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simbabyTorsoImage.RightToLeft")));
			this.simbabyTorsoImage.Size = ((System.Drawing.Size)(resources.GetObject("simbabyTorsoImage.Size")));
			this.simbabyTorsoImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simbabyTorsoImage.SizeMode")));
			this.simbabyTorsoImage.TabIndex = ((int)(resources.GetObject("simbabyTorsoImage.TabIndex")));
			this.simbabyTorsoImage.TabStop = false;
			this.simbabyTorsoImage.Text = resources.GetString("simbabyTorsoImage.Text");
			this.simbabyTorsoImage.Visible = ((bool)(resources.GetObject("simbabyTorsoImage.Visible")));
			// 
			// cyanose
			// 
			this.cyanose.AccessibleDescription = resources.GetString("cyanose.AccessibleDescription");
			this.cyanose.AccessibleName = resources.GetString("cyanose.AccessibleName");
			this.cyanose.AllowToggle = true;
			this.cyanose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cyanose.Anchor")));
			this.cyanose.AutoScroll = ((bool)(resources.GetObject("cyanose.AutoScroll")));
			this.cyanose.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cyanose.AutoScrollMargin")));
			this.cyanose.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cyanose.AutoScrollMinSize")));
			this.cyanose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.cyanose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cyanose.BackgroundImage")));
			this.cyanose.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.cyanose.ButtonSize = new System.Drawing.Size(16, 16);
			this.cyanose.CloseOnPopupSelect = true;
			this.cyanose.DescriptionText = "";
			this.cyanose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cyanose.Dock")));
			this.cyanose.Enabled = ((bool)(resources.GetObject("cyanose.Enabled")));
			this.cyanose.Font = ((System.Drawing.Font)(resources.GetObject("cyanose.Font")));
			this.cyanose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cyanose.ImeMode")));
			this.cyanose.ItemWidth = 50;
			this.cyanose.Location = ((System.Drawing.Point)(resources.GetObject("cyanose.Location")));
			this.cyanose.Name = "cyanose";
			this.cyanose.NumStates = 3;
			this.cyanose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cyanose.RightToLeft")));
			this.cyanose.Size = ((System.Drawing.Size)(resources.GetObject("cyanose.Size")));
			this.cyanose.State = 0;
			this.cyanose.TabIndex = ((int)(resources.GetObject("cyanose.TabIndex")));
			this.cyanose.Text = resources.GetString("cyanose.Text");
			this.cyanose.TimerDelay = 200;
			this.cyanose.Visible = ((bool)(resources.GetObject("cyanose.Visible")));
			// 
			// RLungCompliance
			// 
			this.RLungCompliance.AccessibleDescription = resources.GetString("RLungCompliance.AccessibleDescription");
			this.RLungCompliance.AccessibleName = resources.GetString("RLungCompliance.AccessibleName");
			this.RLungCompliance.AllowToggle = true;
			this.RLungCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLungCompliance.Anchor")));
			this.RLungCompliance.AutoScroll = ((bool)(resources.GetObject("RLungCompliance.AutoScroll")));
			this.RLungCompliance.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("RLungCompliance.AutoScrollMargin")));
			this.RLungCompliance.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("RLungCompliance.AutoScrollMinSize")));
			this.RLungCompliance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.RLungCompliance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RLungCompliance.BackgroundImage")));
			this.RLungCompliance.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.RLungCompliance.ButtonSize = new System.Drawing.Size(16, 16);
			this.RLungCompliance.CloseOnPopupSelect = true;
			this.RLungCompliance.DescriptionText = "";
			this.RLungCompliance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLungCompliance.Dock")));
			this.RLungCompliance.Enabled = ((bool)(resources.GetObject("RLungCompliance.Enabled")));
			this.RLungCompliance.Font = ((System.Drawing.Font)(resources.GetObject("RLungCompliance.Font")));
			this.RLungCompliance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLungCompliance.ImeMode")));
			this.RLungCompliance.ItemWidth = 65;
			this.RLungCompliance.Location = ((System.Drawing.Point)(resources.GetObject("RLungCompliance.Location")));
			this.RLungCompliance.Name = "RLungCompliance";
			this.RLungCompliance.NumStates = 3;
			this.RLungCompliance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLungCompliance.RightToLeft")));
			this.RLungCompliance.Size = ((System.Drawing.Size)(resources.GetObject("RLungCompliance.Size")));
			this.RLungCompliance.State = 0;
			this.RLungCompliance.TabIndex = ((int)(resources.GetObject("RLungCompliance.TabIndex")));
			this.RLungCompliance.Text = resources.GetString("RLungCompliance.Text");
			this.RLungCompliance.TimerDelay = 200;
			this.RLungCompliance.Visible = ((bool)(resources.GetObject("RLungCompliance.Visible")));
			// 
			// LLungCompliance
			// 
			this.LLungCompliance.AccessibleDescription = resources.GetString("LLungCompliance.AccessibleDescription");
			this.LLungCompliance.AccessibleName = resources.GetString("LLungCompliance.AccessibleName");
			this.LLungCompliance.AllowToggle = true;
			this.LLungCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLungCompliance.Anchor")));
			this.LLungCompliance.AutoScroll = ((bool)(resources.GetObject("LLungCompliance.AutoScroll")));
			this.LLungCompliance.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LLungCompliance.AutoScrollMargin")));
			this.LLungCompliance.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LLungCompliance.AutoScrollMinSize")));
			this.LLungCompliance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.LLungCompliance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LLungCompliance.BackgroundImage")));
			this.LLungCompliance.Behaviour = OpenSaveLibrary.Behaviours.Normal;
			this.LLungCompliance.ButtonSize = new System.Drawing.Size(16, 16);
			this.LLungCompliance.CloseOnPopupSelect = true;
			this.LLungCompliance.DescriptionText = "";
			this.LLungCompliance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLungCompliance.Dock")));
			this.LLungCompliance.Enabled = ((bool)(resources.GetObject("LLungCompliance.Enabled")));
			this.LLungCompliance.Font = ((System.Drawing.Font)(resources.GetObject("LLungCompliance.Font")));
			this.LLungCompliance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLungCompliance.ImeMode")));
			this.LLungCompliance.ItemWidth = 65;
			this.LLungCompliance.Location = ((System.Drawing.Point)(resources.GetObject("LLungCompliance.Location")));
			this.LLungCompliance.Name = "LLungCompliance";
			this.LLungCompliance.NumStates = 3;
			this.LLungCompliance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLungCompliance.RightToLeft")));
			this.LLungCompliance.Size = ((System.Drawing.Size)(resources.GetObject("LLungCompliance.Size")));
			this.LLungCompliance.State = 0;
			this.LLungCompliance.TabIndex = ((int)(resources.GetObject("LLungCompliance.TabIndex")));
			this.LLungCompliance.Text = resources.GetString("LLungCompliance.Text");
			this.LLungCompliance.TimerDelay = 200;
			this.LLungCompliance.Visible = ((bool)(resources.GetObject("LLungCompliance.Visible")));
			// 
			// infoLabel
			// 
			this.infoLabel.AccessibleDescription = resources.GetString("infoLabel.AccessibleDescription");
			this.infoLabel.AccessibleName = resources.GetString("infoLabel.AccessibleName");
			this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("infoLabel.Anchor")));
			this.infoLabel.AutoSize = ((bool)(resources.GetObject("infoLabel.AutoSize")));
			this.infoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("infoLabel.Dock")));
			this.infoLabel.Enabled = ((bool)(resources.GetObject("infoLabel.Enabled")));
			this.infoLabel.Font = ((System.Drawing.Font)(resources.GetObject("infoLabel.Font")));
			this.infoLabel.Image = ((System.Drawing.Image)(resources.GetObject("infoLabel.Image")));
			this.infoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("infoLabel.ImageAlign")));
			this.infoLabel.ImageIndex = ((int)(resources.GetObject("infoLabel.ImageIndex")));
			this.infoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("infoLabel.ImeMode")));
			this.infoLabel.Location = ((System.Drawing.Point)(resources.GetObject("infoLabel.Location")));
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("infoLabel.RightToLeft")));
			this.infoLabel.Size = ((System.Drawing.Size)(resources.GetObject("infoLabel.Size")));
			this.infoLabel.TabIndex = ((int)(resources.GetObject("infoLabel.TabIndex")));
			this.infoLabel.Text = resources.GetString("infoLabel.Text");
			this.infoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("infoLabel.TextAlign")));
			this.infoLabel.Visible = ((bool)(resources.GetObject("infoLabel.Visible")));
			// 
			// AirwayAction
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
			if(RuntimeModeController.IsSimMomMode())
			{
				SetSimMomSpecificControlProperties(resources);
			}
			if(RuntimeModeController.IsSimJuniorMode())
			{
				SetSimJuniorSpecificControlProperties(resources);
			}
			this.Name = "AirwayAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
			this.cyanoseGroupBox.ResumeLayout(false);
			this.tongueAirwayBlockGroupBox.ResumeLayout(false);
			this.complianceGroupBox.ResumeLayout(false);
			this.extLeftLungPanel.ResumeLayout(false);
			this.SimBabySpecificPanel.ResumeLayout(false);
			this.extRightLungPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		
		}
	}
}
