/*
 * Edits one vital-signs scenario action as a dialog of spin boxes, three flatline selectors and a
 * waveform slope control, where each item either carries a value or stands for no change. The
 * constructor builds the designer layout first. It then replaces the designer's zero defaults with
 * mode- and unit-dependent ones and sets translated texts. The same state moves four ways:
 * UnPackAttributes reads a ';'-separated string into the controls, and getAttributes writes it
 * back in the same field order with '-' for unchanged items. getAssociatedCode turns changed
 * values into simulator commands, and getIdentification builds a readable summary. Stored and sent
 * values keep fixed units (Celsius, hundredths, base-unit ICP), while the controls may show
 * Fahrenheit or converted ICP, so every reader and writer converts in both directions.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

using MySpinBoxControl;
using ValdaVo.midero_common_scenario_files;

namespace ValdaVo
{	
	public class VitalSignsAction : ScenarioElement
	{
		/// <summary>
		/// Value spin boxes. Each has a Change flag, and only boxes with the flag set are stored
		/// with a value, sent as commands or listed in the identification.
		/// </summary>
		private MySpinBoxControl.MySpinBoxControl SPO2;
		private MySpinBoxControl.MySpinBoxControl Temp;
		private MySpinBoxControl.MySpinBoxControl PTemp;
		private MySpinBoxControl.MySpinBoxControl CO;
		private MySpinBoxControl.MySpinBoxControl CVP;
		private MySpinBoxControl.MySpinBoxControl FIO2;
		private MySpinBoxControl.MySpinBoxControl ETO2;
		private MySpinBoxControl.MySpinBoxControl FIN2O;
		private MySpinBoxControl.MySpinBoxControl ETN2O;
		private MySpinBoxControl.MySpinBoxControl FIAnaest;
		private MySpinBoxControl.MySpinBoxControl ETAnaest;
		private MySpinBoxControl.MySpinBoxControl TOF;
		private MySpinBoxControl.MySpinBoxControl TOFPercent;
		private MySpinBoxControl.MySpinBoxControl PAWP;
		private MySpinBoxControl.MySpinBoxControl PAPSys;
		private MySpinBoxControl.MySpinBoxControl PAPDia;

		/// <summary>
		/// Group boxes only frame related spin boxes. Their captions come from resources, and
		/// TranslateGUIStrings replaces the flatline and slope captions.
		/// </summary>
		private System.Windows.Forms.GroupBox SpO2GroupBox;
		private System.Windows.Forms.GroupBox CO2GroupBox;
		private System.Windows.Forms.GroupBox CO2FlatLineGroupBox;
		private System.Windows.Forms.GroupBox WaveFormSlopeGroupBox;
		private System.Windows.Forms.GroupBox PAPGroupBox;
		private System.Windows.Forms.GroupBox PAPFlatLineGroupBox;
		private System.Windows.Forms.GroupBox CVPGroupBox;
		private System.Windows.Forms.GroupBox CVPFlatLineGroupBox;
		private System.Windows.Forms.GroupBox COGroupBox;
		private System.Windows.Forms.GroupBox BloodGroupBox;
		private System.Windows.Forms.GroupBox O2GroupBox;
		private System.Windows.Forms.GroupBox N2OGroupBox;
		private System.Windows.Forms.GroupBox AGTGroupBox;
		private System.Windows.Forms.GroupBox TOFGroupBox;
		/// <summary>
		/// Flatline selectors for CVP, PAP and CO2. NO_CHANGE in any of them is stored as '-' and
		/// left out of both the commands and the identification.
		/// </summary>
		private ValdaVo.midero_common_scenario_files.FlatlineControl CVPFlatLineControl;
		private ValdaVo.midero_common_scenario_files.FlatlineControl PAPFlatLineControl;
		/// <summary>
		/// Holds an expiration and an inspiration slope behind one shared change flag, so both
		/// stored slope fields are either present or '-' together.
		/// </summary>
		private ValdaVo.midero_common_scenario_files.WaveFormSlopeControl waveFormSlopeControl1;
		private ValdaVo.midero_common_scenario_files.FlatlineControl CO2FlatLineControl;
		private MySpinBoxControl.MySpinBoxControl CO2;
		/// <summary>
		/// Shown only in SimBaby mode, but getAttributes and getIdentification still read its
		/// Change flag in every mode.
		/// </summary>
		private MySpinBoxControl.MySpinBoxControl CyanosisLimit;
		
		MySpinBoxControl.MySpinBoxControl[] theUpDowns;
		private System.Windows.Forms.GroupBox ICPGroupBox;
		private MySpinBoxControl.MySpinBoxControl ICP;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		/// 
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// en-US culture, so stored slope values always parse with '.' as the decimal separator
		/// whatever the machine culture is; getAttributes replaces ',' with '.' when writing them
		/// to match.
		/// </summary>
		private System.IFormatProvider format = new System.Globalization.CultureInfo("en-US", true);

		/// <summary>
		/// The order matters. InitializeComponent creates the controls with a designer DefaultValue
		/// of 0. InitializeCustomComponents then replaces those defaults and ranges, and
		/// TranslateGUIStrings overwrites the designer's English texts. Either later step would
		/// touch controls that do not exist yet if it ran first.
		/// </summary>
		public VitalSignsAction() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			AdjustLayout();

			InitializeCustomComponents();

			TranslateGUIStrings();

			// Collects the value spin boxes once InitializeComponent has created them;
			// CyanosisLimit is not included in this array.
			theUpDowns = new MySpinBoxControl.MySpinBoxControl[]{ SPO2, CO2, Temp, PTemp, CO, CVP,
															   FIO2, ETO2, FIN2O, ETN2O, 
															   FIAnaest, ETAnaest, TOF, TOFPercent, PAWP, PAPSys, PAPDia, ICP};

			InitializeEventHandlers();
		}
		private void InitializeCustomComponents()
		{
			// These replace the designer's DefaultValue of 0 for each box. The designer's
			// CurrentValue is a separate property and is not touched here. Later blocks in this
			// method overwrite some of these, so the last assignment wins.
			SPO2.DefaultValue = 98;
			CO2.DefaultValue = 34;
			Temp.DefaultValue = 37.2M;
			PTemp.DefaultValue = 36.1M;
			CO.DefaultValue = 1.6M;
			CVP.DefaultValue = 6.0M;
			FIO2.DefaultValue = 21;
			ETO2.DefaultValue = 16;
			FIN2O.DefaultValue = 0.0M;
			ETN2O.DefaultValue = 0.0M;
			FIAnaest.DefaultValue = 0.0M;
			ETAnaest.DefaultValue = 0.0M;
			TOF.DefaultValue = 4;
			TOFPercent.DefaultValue = 100;
			PAWP.DefaultValue = 9;
			PAPSys.DefaultValue = 15;
			PAPDia.DefaultValue = 5;
			ICP.DefaultValue = 14;

			// In the ValdaVo, ALS, SimMom and SimJunior modes, the CO and PAP defaults are replaced
			// by the larger values below.
			if (RuntimeModeController.IsValdaVoMode())
			{
				CO.DefaultValue = 5.6M;
				PAPSys.DefaultValue = 25;
				PAPDia.DefaultValue = 10;

			}
			else if (RuntimeModeController.IsAlsIAMode())
			{
				CO.DefaultValue = 5.6M;
				PAPSys.DefaultValue = 25;
				PAPDia.DefaultValue = 10;
			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				CO.DefaultValue = 5.6M;
				PAPSys.DefaultValue = 25;
				PAPDia.DefaultValue = 10;
			}
			else if (RuntimeModeController.IsSimJuniorMode())
			{
				CO.DefaultValue = 5.6M;
				PAPSys.DefaultValue = 25;
				PAPDia.DefaultValue = 10;
			}

			// In Fahrenheit the two temperature boxes get a 70 to 110 range, a 0.2 step and
			// defaults of 99 and 97. These replace the Celsius range of 20 to 45 and the defaults
			// of 37.2 and 36.1. Stored attributes stay in Celsius and are converted on every read
			// and write.
			if(Params.TempInFahrenheit)
			{
				Temp.UnitLabel = Params.resTranslate("degreeFahrenheitText");
				PTemp.UnitLabel = Params.resTranslate("degreeFahrenheitText");
				Temp.Maximum = 110;
				Temp.Minimum = 70;
				Temp.Step = 0.2M;
				Temp.DefaultValue = 99M;
				PTemp.Maximum = 110;
				PTemp.Minimum = 70;
				PTemp.Step = 0.2M;
				PTemp.DefaultValue = 97M;			
			}

			// The etCO2 unit, range, default, step and decimals come wholly from CO2Helper. They
			// override the designer's 0 to 150 mmHg and the default of 34 set above.
			CO2.UnitLabel = CO2Helper.CO2UnitText;
			CO2.Minimum = CO2Helper.Minimum;
			CO2.Maximum = CO2Helper.Maximum;
			CO2.DefaultValue = CO2Helper.DefaultValue;
			CO2.Step = CO2Helper.Step;
    		CO2.DecimalPlaces = CO2Helper.DecimalPlaces;

			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			
			this.Text = Params.resTranslate("titleVitalSignsText");
			// The ICP range and default are turned from the designer's base-unit values into the
			// display unit by dividing by Params.ICPConversionFactor. With a factor of 1, the
			// range 5 to 95 and the default 14 stay as they are. UnPackAttributes divides by the
			// same factor, and getAttributes and getAssociatedCode multiply by it.
			ICP.UnitLabel = Params.resTranslate(Params.ICPUnit);
			ICP.Minimum = (decimal)((double)ICP.Minimum/Params.ICPConversionFactor);
			ICP.Maximum = (decimal)((double)ICP.Maximum/Params.ICPConversionFactor);
			ICP.DefaultValue = (decimal)((double)ICP.DefaultValue/Params.ICPConversionFactor);

			// Only applicable for Sim Baby
			if(!RuntimeModeController.IsSimBabyMode())
				CyanosisLimit.Visible = false;
			else
			{
				CyanosisLimit.DefaultValue = 80;
			}

		}

		/// <summary>
		/// Replaces designer English with Params.resTranslate lookups. One phrase fills the check
		/// text and another fills the no-change text of every spin box, including CyanosisLimit.
		/// The flatline captions, slope caption and several labels get their own keys.
		/// </summary>
		private void TranslateGUIStrings()
		{
			this.Text = Params.resTranslate("titleVitalSignsText");

			string translatePhrase = Params.resTranslate("changeText");
			SPO2.CheckText = translatePhrase;
			CO2.CheckText = translatePhrase;
			Temp.CheckText = translatePhrase;
			PTemp.CheckText = translatePhrase;
			CO.CheckText = translatePhrase;
			CVP.CheckText = translatePhrase;
			FIO2.CheckText = translatePhrase;
			ETO2.CheckText = translatePhrase;
			FIN2O.CheckText = translatePhrase;
			ETN2O.CheckText = translatePhrase;
			FIAnaest.CheckText = translatePhrase;
			ETAnaest.CheckText = translatePhrase;
			TOF.CheckText = translatePhrase;
			TOFPercent.CheckText = translatePhrase;
			PAWP.CheckText = translatePhrase;
			PAPSys.CheckText = translatePhrase;
			PAPDia.CheckText = translatePhrase;
			ICP.CheckText = translatePhrase;
			CyanosisLimit.CheckText = translatePhrase;
			
			translatePhrase = Params.resTranslate("NochangeTxt");
			SPO2.NoChangeText = translatePhrase;
			CO2.NoChangeText = translatePhrase;
			Temp.NoChangeText = translatePhrase;
			PTemp.NoChangeText = translatePhrase;
			CO.NoChangeText = translatePhrase;
			CVP.NoChangeText = translatePhrase;
			FIO2.NoChangeText = translatePhrase;
			ETO2.NoChangeText = translatePhrase;
			FIN2O.NoChangeText = translatePhrase;
			ETN2O.NoChangeText = translatePhrase;
			FIAnaest.NoChangeText = translatePhrase;
			ETAnaest.NoChangeText = translatePhrase;
			TOF.NoChangeText = translatePhrase;
			TOFPercent.NoChangeText = translatePhrase;
			PAWP.NoChangeText = translatePhrase;
			PAPSys.NoChangeText = translatePhrase;
			PAPDia.NoChangeText = translatePhrase;
			ICP.NoChangeText = translatePhrase;
			CyanosisLimit.NoChangeText = translatePhrase;

			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

			// groupboxes
			translatePhrase = Params.resTranslate("FlatlineonpatientmonitorTxt");
			CO2FlatLineGroupBox.Text = translatePhrase;
			PAPFlatLineGroupBox.Text = translatePhrase;
			CVPFlatLineGroupBox.Text = translatePhrase;

			WaveFormSlopeGroupBox.Text = Params.resTranslate("WaveformslopeTxt");

			PAPSys.TextLabel = Params.resTranslate("PAPSysText");
			PAPDia.TextLabel = Params.resTranslate("PAPDiaText");

			Temp.TextLabel = Params.resTranslate("tempText");
			PTemp.TextLabel = Params.resTranslate("PTempText");

			CyanosisLimit.TextLabel = Params.resTranslate("CyanosisLimitText");
		}

		private void InitializeEventHandlers()
		{
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VitalSignsAction));
			this.SPO2 = new MySpinBoxControl.MySpinBoxControl();
			this.CO2 = new MySpinBoxControl.MySpinBoxControl();
			this.Temp = new MySpinBoxControl.MySpinBoxControl();
			this.PTemp = new MySpinBoxControl.MySpinBoxControl();
			this.CO = new MySpinBoxControl.MySpinBoxControl();
			this.CVP = new MySpinBoxControl.MySpinBoxControl();
			this.FIO2 = new MySpinBoxControl.MySpinBoxControl();
			this.ETO2 = new MySpinBoxControl.MySpinBoxControl();
			this.FIN2O = new MySpinBoxControl.MySpinBoxControl();
			this.ETN2O = new MySpinBoxControl.MySpinBoxControl();
			this.FIAnaest = new MySpinBoxControl.MySpinBoxControl();
			this.ETAnaest = new MySpinBoxControl.MySpinBoxControl();
			this.TOF = new MySpinBoxControl.MySpinBoxControl();
			this.TOFPercent = new MySpinBoxControl.MySpinBoxControl();
			this.PAWP = new MySpinBoxControl.MySpinBoxControl();
			this.PAPSys = new MySpinBoxControl.MySpinBoxControl();
			this.PAPDia = new MySpinBoxControl.MySpinBoxControl();
			this.SpO2GroupBox = new System.Windows.Forms.GroupBox();
			this.CyanosisLimit = new MySpinBoxControl.MySpinBoxControl();
			this.CO2GroupBox = new System.Windows.Forms.GroupBox();
			this.WaveFormSlopeGroupBox = new System.Windows.Forms.GroupBox();
			this.waveFormSlopeControl1 = new ValdaVo.midero_common_scenario_files.WaveFormSlopeControl();
			this.CO2FlatLineGroupBox = new System.Windows.Forms.GroupBox();
			this.CO2FlatLineControl = new ValdaVo.midero_common_scenario_files.FlatlineControl();
			this.PAPGroupBox = new System.Windows.Forms.GroupBox();
			this.PAPFlatLineGroupBox = new System.Windows.Forms.GroupBox();
			this.PAPFlatLineControl = new ValdaVo.midero_common_scenario_files.FlatlineControl();
			this.CVPGroupBox = new System.Windows.Forms.GroupBox();
			this.CVPFlatLineGroupBox = new System.Windows.Forms.GroupBox();
			this.CVPFlatLineControl = new ValdaVo.midero_common_scenario_files.FlatlineControl();
			this.COGroupBox = new System.Windows.Forms.GroupBox();
			this.BloodGroupBox = new System.Windows.Forms.GroupBox();
			this.O2GroupBox = new System.Windows.Forms.GroupBox();
			this.N2OGroupBox = new System.Windows.Forms.GroupBox();
			this.AGTGroupBox = new System.Windows.Forms.GroupBox();
			this.TOFGroupBox = new System.Windows.Forms.GroupBox();
			this.ICPGroupBox = new System.Windows.Forms.GroupBox();
			this.ICP = new MySpinBoxControl.MySpinBoxControl();
			this.contentPanel.SuspendLayout();
			this.SpO2GroupBox.SuspendLayout();
			this.CO2GroupBox.SuspendLayout();
			this.WaveFormSlopeGroupBox.SuspendLayout();
			this.CO2FlatLineGroupBox.SuspendLayout();
			this.PAPGroupBox.SuspendLayout();
			this.PAPFlatLineGroupBox.SuspendLayout();
			this.CVPGroupBox.SuspendLayout();
			this.CVPFlatLineGroupBox.SuspendLayout();
			this.COGroupBox.SuspendLayout();
			this.BloodGroupBox.SuspendLayout();
			this.O2GroupBox.SuspendLayout();
			this.N2OGroupBox.SuspendLayout();
			this.AGTGroupBox.SuspendLayout();
			this.TOFGroupBox.SuspendLayout();
			this.ICPGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.ICPGroupBox,
			this.TOFGroupBox,
			this.AGTGroupBox,
			this.N2OGroupBox,
			this.O2GroupBox,
			this.BloodGroupBox,
			this.COGroupBox,
			this.CVPGroupBox,
			this.PAPGroupBox,
			this.CO2GroupBox,
			this.SpO2GroupBox});
			this.contentPanel.DockPadding.All = ((int)(8));
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// 
			// bottomPanel
			// 
			this.bottomPanel.DockPadding.Bottom = ((int)(8));
			this.bottomPanel.DockPadding.Left = ((int)(8));
			this.bottomPanel.DockPadding.Right = ((int)(8));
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
			// SPO2
			// 
			this.SPO2.AccessibleDescription = resources.GetString("SPO2.AccessibleDescription");
			this.SPO2.AccessibleName = resources.GetString("SPO2.AccessibleName");
			this.SPO2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SPO2.Anchor")));
			this.SPO2.AutoScroll = ((bool)(resources.GetObject("SPO2.AutoScroll")));
			this.SPO2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("SPO2.AutoScrollMargin")));
			this.SPO2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("SPO2.AutoScrollMinSize")));
			this.SPO2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SPO2.BackgroundImage")));
			this.SPO2.Change = false;
			this.SPO2.CheckText = "Change";
			this.SPO2.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.SPO2.DecimalPlaces = 0;
			this.SPO2.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.SPO2.Delimiter = '.';
			this.SPO2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SPO2.Dock")));
			this.SPO2.Enabled = ((bool)(resources.GetObject("SPO2.Enabled")));
			this.SPO2.Font = ((System.Drawing.Font)(resources.GetObject("SPO2.Font")));
			this.SPO2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SPO2.ImeMode")));
			this.SPO2.Location = ((System.Drawing.Point)(resources.GetObject("SPO2.Location")));
			this.SPO2.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.SPO2.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.SPO2.Name = "SPO2";
			this.SPO2.NoChangeText = "No Change";
			this.SPO2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SPO2.RightToLeft")));
			this.SPO2.Size = ((System.Drawing.Size)(resources.GetObject("SPO2.Size")));
			this.SPO2.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.SPO2.TabIndex = ((int)(resources.GetObject("SPO2.TabIndex")));
			this.SPO2.TextLabel = "SpO2:";
			this.SPO2.UnitLabel = "%";
			this.SPO2.Visible = ((bool)(resources.GetObject("SPO2.Visible")));
			// 
			// CO2
			// 
			this.CO2.AccessibleDescription = resources.GetString("CO2.AccessibleDescription");
			this.CO2.AccessibleName = resources.GetString("CO2.AccessibleName");
			this.CO2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2.Anchor")));
			this.CO2.AutoScroll = ((bool)(resources.GetObject("CO2.AutoScroll")));
			this.CO2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CO2.AutoScrollMargin")));
			this.CO2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CO2.AutoScrollMinSize")));
			this.CO2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2.BackgroundImage")));
			this.CO2.Change = false;
			this.CO2.CheckText = "Change";
			this.CO2.CurrentValue = new System.Decimal(new int[] {
			340,
			0,
			0,
			65536});
			this.CO2.DecimalPlaces = 0;
			this.CO2.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CO2.Delimiter = '.';
			this.CO2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2.Dock")));
			this.CO2.Enabled = ((bool)(resources.GetObject("CO2.Enabled")));
			this.CO2.Font = ((System.Drawing.Font)(resources.GetObject("CO2.Font")));
			this.CO2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2.ImeMode")));
			this.CO2.Location = ((System.Drawing.Point)(resources.GetObject("CO2.Location")));
			this.CO2.Maximum = new System.Decimal(new int[] {
			150,
			0,
			0,
			0});
			this.CO2.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CO2.Name = "CO2";
			this.CO2.NoChangeText = "No Change";
			this.CO2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2.RightToLeft")));
			this.CO2.Size = ((System.Drawing.Size)(resources.GetObject("CO2.Size")));
			this.CO2.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.CO2.TabIndex = ((int)(resources.GetObject("CO2.TabIndex")));
			this.CO2.TextLabel = "etCO2:";
			this.CO2.UnitLabel = "mmHg";
			this.CO2.Visible = ((bool)(resources.GetObject("CO2.Visible")));
			// 
			// Temp
			// 
			this.Temp.AccessibleDescription = resources.GetString("Temp.AccessibleDescription");
			this.Temp.AccessibleName = resources.GetString("Temp.AccessibleName");
			this.Temp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Temp.Anchor")));
			this.Temp.AutoScroll = ((bool)(resources.GetObject("Temp.AutoScroll")));
			this.Temp.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Temp.AutoScrollMargin")));
			this.Temp.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Temp.AutoScrollMinSize")));
			this.Temp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Temp.BackgroundImage")));
			this.Temp.Change = false;
			this.Temp.CheckText = "Change";
			this.Temp.CurrentValue = new System.Decimal(new int[] {
			372,
			0,
			0,
			65536});
			this.Temp.DecimalPlaces = 1;
			this.Temp.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.Temp.Delimiter = '.';
			this.Temp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Temp.Dock")));
			this.Temp.Enabled = ((bool)(resources.GetObject("Temp.Enabled")));
			this.Temp.Font = ((System.Drawing.Font)(resources.GetObject("Temp.Font")));
			this.Temp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Temp.ImeMode")));
			this.Temp.Location = ((System.Drawing.Point)(resources.GetObject("Temp.Location")));
			this.Temp.Maximum = new System.Decimal(new int[] {
			45,
			0,
			0,
			0});
			this.Temp.Minimum = new System.Decimal(new int[] {
			20,
			0,
			0,
			0});
			this.Temp.Name = "Temp";
			this.Temp.NoChangeText = "No Change";
			this.Temp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Temp.RightToLeft")));
			this.Temp.Size = ((System.Drawing.Size)(resources.GetObject("Temp.Size")));
			this.Temp.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.Temp.TabIndex = ((int)(resources.GetObject("Temp.TabIndex")));
			this.Temp.TextLabel = "Tblood:";
			this.Temp.UnitLabel = "°C";
			this.Temp.Visible = ((bool)(resources.GetObject("Temp.Visible")));
			this.Temp.Validated += new System.EventHandler(this.Temp_Validated);
			// 
			// PTemp
			// 
			this.PTemp.AccessibleDescription = resources.GetString("PTemp.AccessibleDescription");
			this.PTemp.AccessibleName = resources.GetString("PTemp.AccessibleName");
			this.PTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PTemp.Anchor")));
			this.PTemp.AutoScroll = ((bool)(resources.GetObject("PTemp.AutoScroll")));
			this.PTemp.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PTemp.AutoScrollMargin")));
			this.PTemp.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PTemp.AutoScrollMinSize")));
			this.PTemp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PTemp.BackgroundImage")));
			this.PTemp.Change = false;
			this.PTemp.CheckText = "Change";
			this.PTemp.CurrentValue = new System.Decimal(new int[] {
			20,
			0,
			0,
			0});
			this.PTemp.DecimalPlaces = 1;
			this.PTemp.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PTemp.Delimiter = '.';
			this.PTemp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PTemp.Dock")));
			this.PTemp.Enabled = ((bool)(resources.GetObject("PTemp.Enabled")));
			this.PTemp.Font = ((System.Drawing.Font)(resources.GetObject("PTemp.Font")));
			this.PTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PTemp.ImeMode")));
			this.PTemp.Location = ((System.Drawing.Point)(resources.GetObject("PTemp.Location")));
			this.PTemp.Maximum = new System.Decimal(new int[] {
			45,
			0,
			0,
			0});
			this.PTemp.Minimum = new System.Decimal(new int[] {
			20,
			0,
			0,
			0});
			this.PTemp.Name = "PTemp";
			this.PTemp.NoChangeText = "No Change";
			this.PTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PTemp.RightToLeft")));
			this.PTemp.Size = ((System.Drawing.Size)(resources.GetObject("PTemp.Size")));
			this.PTemp.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.PTemp.TabIndex = ((int)(resources.GetObject("PTemp.TabIndex")));
			this.PTemp.TextLabel = "Tperi:";
			this.PTemp.UnitLabel = "°C";
			this.PTemp.Visible = ((bool)(resources.GetObject("PTemp.Visible")));
			this.PTemp.Validated += new System.EventHandler(this.PTemp_Validated);
			// 
			// CO
			// 
			this.CO.AccessibleDescription = resources.GetString("CO.AccessibleDescription");
			this.CO.AccessibleName = resources.GetString("CO.AccessibleName");
			this.CO.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO.Anchor")));
			this.CO.AutoScroll = ((bool)(resources.GetObject("CO.AutoScroll")));
			this.CO.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CO.AutoScrollMargin")));
			this.CO.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CO.AutoScrollMinSize")));
			this.CO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO.BackgroundImage")));
			this.CO.Change = false;
			this.CO.CheckText = "Change";
			this.CO.CurrentValue = new System.Decimal(new int[] {
			55,
			0,
			0,
			65536});
			this.CO.DecimalPlaces = 1;
			this.CO.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CO.Delimiter = '.';
			this.CO.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO.Dock")));
			this.CO.Enabled = ((bool)(resources.GetObject("CO.Enabled")));
			this.CO.Font = ((System.Drawing.Font)(resources.GetObject("CO.Font")));
			this.CO.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO.ImeMode")));
			this.CO.Location = ((System.Drawing.Point)(resources.GetObject("CO.Location")));
			this.CO.Maximum = new System.Decimal(new int[] {
			12,
			0,
			0,
			0});
			this.CO.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CO.Name = "CO";
			this.CO.NoChangeText = "No Change";
			this.CO.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO.RightToLeft")));
			this.CO.Size = ((System.Drawing.Size)(resources.GetObject("CO.Size")));
			this.CO.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.CO.TabIndex = ((int)(resources.GetObject("CO.TabIndex")));
			this.CO.TextLabel = "C.O.:";
			this.CO.UnitLabel = "l/min";
			this.CO.Visible = ((bool)(resources.GetObject("CO.Visible")));
			// 
			// CVP
			// 
			this.CVP.AccessibleDescription = resources.GetString("CVP.AccessibleDescription");
			this.CVP.AccessibleName = resources.GetString("CVP.AccessibleName");
			this.CVP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVP.Anchor")));
			this.CVP.AutoScroll = ((bool)(resources.GetObject("CVP.AutoScroll")));
			this.CVP.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CVP.AutoScrollMargin")));
			this.CVP.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CVP.AutoScrollMinSize")));
			this.CVP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CVP.BackgroundImage")));
			this.CVP.Change = false;
			this.CVP.CheckText = "Change";
			this.CVP.CurrentValue = new System.Decimal(new int[] {
			60,
			0,
			0,
			65536});
			this.CVP.DecimalPlaces = 1;
			this.CVP.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CVP.Delimiter = '.';
			this.CVP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVP.Dock")));
			this.CVP.Enabled = ((bool)(resources.GetObject("CVP.Enabled")));
			this.CVP.Font = ((System.Drawing.Font)(resources.GetObject("CVP.Font")));
			this.CVP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVP.ImeMode")));
			this.CVP.Location = ((System.Drawing.Point)(resources.GetObject("CVP.Location")));
			this.CVP.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.CVP.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CVP.Name = "CVP";
			this.CVP.NoChangeText = "No Change";
			this.CVP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVP.RightToLeft")));
			this.CVP.Size = ((System.Drawing.Size)(resources.GetObject("CVP.Size")));
			this.CVP.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.CVP.TabIndex = ((int)(resources.GetObject("CVP.TabIndex")));
			this.CVP.TextLabel = "CVP:";
			this.CVP.UnitLabel = "mmHg";
			this.CVP.Visible = ((bool)(resources.GetObject("CVP.Visible")));
			// 
			// FIO2
			// 
			this.FIO2.AccessibleDescription = resources.GetString("FIO2.AccessibleDescription");
			this.FIO2.AccessibleName = resources.GetString("FIO2.AccessibleName");
			this.FIO2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FIO2.Anchor")));
			this.FIO2.AutoScroll = ((bool)(resources.GetObject("FIO2.AutoScroll")));
			this.FIO2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("FIO2.AutoScrollMargin")));
			this.FIO2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("FIO2.AutoScrollMinSize")));
			this.FIO2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FIO2.BackgroundImage")));
			this.FIO2.Change = false;
			this.FIO2.CheckText = "Change";
			this.FIO2.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIO2.DecimalPlaces = 0;
			this.FIO2.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIO2.Delimiter = '.';
			this.FIO2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FIO2.Dock")));
			this.FIO2.Enabled = ((bool)(resources.GetObject("FIO2.Enabled")));
			this.FIO2.Font = ((System.Drawing.Font)(resources.GetObject("FIO2.Font")));
			this.FIO2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FIO2.ImeMode")));
			this.FIO2.Location = ((System.Drawing.Point)(resources.GetObject("FIO2.Location")));
			this.FIO2.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.FIO2.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIO2.Name = "FIO2";
			this.FIO2.NoChangeText = "No Change";
			this.FIO2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FIO2.RightToLeft")));
			this.FIO2.Size = ((System.Drawing.Size)(resources.GetObject("FIO2.Size")));
			this.FIO2.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.FIO2.TabIndex = ((int)(resources.GetObject("FIO2.TabIndex")));
			this.FIO2.TextLabel = "inO2:";
			this.FIO2.UnitLabel = "%";
			this.FIO2.Visible = ((bool)(resources.GetObject("FIO2.Visible")));
			// 
			// ETO2
			// 
			this.ETO2.AccessibleDescription = resources.GetString("ETO2.AccessibleDescription");
			this.ETO2.AccessibleName = resources.GetString("ETO2.AccessibleName");
			this.ETO2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ETO2.Anchor")));
			this.ETO2.AutoScroll = ((bool)(resources.GetObject("ETO2.AutoScroll")));
			this.ETO2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ETO2.AutoScrollMargin")));
			this.ETO2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ETO2.AutoScrollMinSize")));
			this.ETO2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ETO2.BackgroundImage")));
			this.ETO2.Change = false;
			this.ETO2.CheckText = "Change";
			this.ETO2.CurrentValue = new System.Decimal(new int[] {
			16,
			0,
			0,
			0});
			this.ETO2.DecimalPlaces = 0;
			this.ETO2.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETO2.Delimiter = '.';
			this.ETO2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ETO2.Dock")));
			this.ETO2.Enabled = ((bool)(resources.GetObject("ETO2.Enabled")));
			this.ETO2.Font = ((System.Drawing.Font)(resources.GetObject("ETO2.Font")));
			this.ETO2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ETO2.ImeMode")));
			this.ETO2.Location = ((System.Drawing.Point)(resources.GetObject("ETO2.Location")));
			this.ETO2.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.ETO2.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETO2.Name = "ETO2";
			this.ETO2.NoChangeText = "No Change";
			this.ETO2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ETO2.RightToLeft")));
			this.ETO2.Size = ((System.Drawing.Size)(resources.GetObject("ETO2.Size")));
			this.ETO2.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ETO2.TabIndex = ((int)(resources.GetObject("ETO2.TabIndex")));
			this.ETO2.TextLabel = "etO2:";
			this.ETO2.UnitLabel = "%";
			this.ETO2.Visible = ((bool)(resources.GetObject("ETO2.Visible")));
			// 
			// FIN2O
			// 
			this.FIN2O.AccessibleDescription = resources.GetString("FIN2O.AccessibleDescription");
			this.FIN2O.AccessibleName = resources.GetString("FIN2O.AccessibleName");
			this.FIN2O.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FIN2O.Anchor")));
			this.FIN2O.AutoScroll = ((bool)(resources.GetObject("FIN2O.AutoScroll")));
			this.FIN2O.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("FIN2O.AutoScrollMargin")));
			this.FIN2O.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("FIN2O.AutoScrollMinSize")));
			this.FIN2O.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FIN2O.BackgroundImage")));
			this.FIN2O.Change = false;
			this.FIN2O.CheckText = "Change";
			this.FIN2O.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIN2O.DecimalPlaces = 0;
			this.FIN2O.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIN2O.Delimiter = '.';
			this.FIN2O.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FIN2O.Dock")));
			this.FIN2O.Enabled = ((bool)(resources.GetObject("FIN2O.Enabled")));
			this.FIN2O.Font = ((System.Drawing.Font)(resources.GetObject("FIN2O.Font")));
			this.FIN2O.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FIN2O.ImeMode")));
			this.FIN2O.Location = ((System.Drawing.Point)(resources.GetObject("FIN2O.Location")));
			this.FIN2O.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.FIN2O.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIN2O.Name = "FIN2O";
			this.FIN2O.NoChangeText = "No Change";
			this.FIN2O.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FIN2O.RightToLeft")));
			this.FIN2O.Size = ((System.Drawing.Size)(resources.GetObject("FIN2O.Size")));
			this.FIN2O.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.FIN2O.TabIndex = ((int)(resources.GetObject("FIN2O.TabIndex")));
			this.FIN2O.TextLabel = "inN2O:";
			this.FIN2O.UnitLabel = "%";
			this.FIN2O.Visible = ((bool)(resources.GetObject("FIN2O.Visible")));
			// 
			// ETN2O
			// 
			this.ETN2O.AccessibleDescription = resources.GetString("ETN2O.AccessibleDescription");
			this.ETN2O.AccessibleName = resources.GetString("ETN2O.AccessibleName");
			this.ETN2O.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ETN2O.Anchor")));
			this.ETN2O.AutoScroll = ((bool)(resources.GetObject("ETN2O.AutoScroll")));
			this.ETN2O.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ETN2O.AutoScrollMargin")));
			this.ETN2O.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ETN2O.AutoScrollMinSize")));
			this.ETN2O.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ETN2O.BackgroundImage")));
			this.ETN2O.Change = false;
			this.ETN2O.CheckText = "Change";
			this.ETN2O.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETN2O.DecimalPlaces = 0;
			this.ETN2O.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETN2O.Delimiter = '.';
			this.ETN2O.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ETN2O.Dock")));
			this.ETN2O.Enabled = ((bool)(resources.GetObject("ETN2O.Enabled")));
			this.ETN2O.Font = ((System.Drawing.Font)(resources.GetObject("ETN2O.Font")));
			this.ETN2O.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ETN2O.ImeMode")));
			this.ETN2O.Location = ((System.Drawing.Point)(resources.GetObject("ETN2O.Location")));
			this.ETN2O.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.ETN2O.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETN2O.Name = "ETN2O";
			this.ETN2O.NoChangeText = "No Change";
			this.ETN2O.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ETN2O.RightToLeft")));
			this.ETN2O.Size = ((System.Drawing.Size)(resources.GetObject("ETN2O.Size")));
			this.ETN2O.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ETN2O.TabIndex = ((int)(resources.GetObject("ETN2O.TabIndex")));
			this.ETN2O.TextLabel = "etN2O:";
			this.ETN2O.UnitLabel = "%";
			this.ETN2O.Visible = ((bool)(resources.GetObject("ETN2O.Visible")));
			// 
			// FIAnaest
			// 
			this.FIAnaest.AccessibleDescription = resources.GetString("FIAnaest.AccessibleDescription");
			this.FIAnaest.AccessibleName = resources.GetString("FIAnaest.AccessibleName");
			this.FIAnaest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FIAnaest.Anchor")));
			this.FIAnaest.AutoScroll = ((bool)(resources.GetObject("FIAnaest.AutoScroll")));
			this.FIAnaest.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("FIAnaest.AutoScrollMargin")));
			this.FIAnaest.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("FIAnaest.AutoScrollMinSize")));
			this.FIAnaest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FIAnaest.BackgroundImage")));
			this.FIAnaest.Change = false;
			this.FIAnaest.CheckText = "Change";
			this.FIAnaest.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIAnaest.DecimalPlaces = 1;
			this.FIAnaest.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIAnaest.Delimiter = '.';
			this.FIAnaest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FIAnaest.Dock")));
			this.FIAnaest.Enabled = ((bool)(resources.GetObject("FIAnaest.Enabled")));
			this.FIAnaest.Font = ((System.Drawing.Font)(resources.GetObject("FIAnaest.Font")));
			this.FIAnaest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FIAnaest.ImeMode")));
			this.FIAnaest.Location = ((System.Drawing.Point)(resources.GetObject("FIAnaest.Location")));
			this.FIAnaest.Maximum = new System.Decimal(new int[] {
			20,
			0,
			0,
			0});
			this.FIAnaest.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.FIAnaest.Name = "FIAnaest";
			this.FIAnaest.NoChangeText = "No Change";
			this.FIAnaest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FIAnaest.RightToLeft")));
			this.FIAnaest.Size = ((System.Drawing.Size)(resources.GetObject("FIAnaest.Size")));
			this.FIAnaest.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.FIAnaest.TabIndex = ((int)(resources.GetObject("FIAnaest.TabIndex")));
			this.FIAnaest.TextLabel = "inAGT:";
			this.FIAnaest.UnitLabel = "%";
			this.FIAnaest.Visible = ((bool)(resources.GetObject("FIAnaest.Visible")));
			// 
			// ETAnaest
			// 
			this.ETAnaest.AccessibleDescription = resources.GetString("ETAnaest.AccessibleDescription");
			this.ETAnaest.AccessibleName = resources.GetString("ETAnaest.AccessibleName");
			this.ETAnaest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ETAnaest.Anchor")));
			this.ETAnaest.AutoScroll = ((bool)(resources.GetObject("ETAnaest.AutoScroll")));
			this.ETAnaest.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ETAnaest.AutoScrollMargin")));
			this.ETAnaest.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ETAnaest.AutoScrollMinSize")));
			this.ETAnaest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ETAnaest.BackgroundImage")));
			this.ETAnaest.Change = false;
			this.ETAnaest.CheckText = "Change";
			this.ETAnaest.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETAnaest.DecimalPlaces = 1;
			this.ETAnaest.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETAnaest.Delimiter = '.';
			this.ETAnaest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ETAnaest.Dock")));
			this.ETAnaest.Enabled = ((bool)(resources.GetObject("ETAnaest.Enabled")));
			this.ETAnaest.Font = ((System.Drawing.Font)(resources.GetObject("ETAnaest.Font")));
			this.ETAnaest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ETAnaest.ImeMode")));
			this.ETAnaest.Location = ((System.Drawing.Point)(resources.GetObject("ETAnaest.Location")));
			this.ETAnaest.Maximum = new System.Decimal(new int[] {
			20,
			0,
			0,
			0});
			this.ETAnaest.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ETAnaest.Name = "ETAnaest";
			this.ETAnaest.NoChangeText = "No Change";
			this.ETAnaest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ETAnaest.RightToLeft")));
			this.ETAnaest.Size = ((System.Drawing.Size)(resources.GetObject("ETAnaest.Size")));
			this.ETAnaest.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.ETAnaest.TabIndex = ((int)(resources.GetObject("ETAnaest.TabIndex")));
			this.ETAnaest.TextLabel = "etAGT:";
			this.ETAnaest.UnitLabel = "%";
			this.ETAnaest.Visible = ((bool)(resources.GetObject("ETAnaest.Visible")));
			// 
			// TOF
			// 
			this.TOF.AccessibleDescription = resources.GetString("TOF.AccessibleDescription");
			this.TOF.AccessibleName = resources.GetString("TOF.AccessibleName");
			this.TOF.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TOF.Anchor")));
			this.TOF.AutoScroll = ((bool)(resources.GetObject("TOF.AutoScroll")));
			this.TOF.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TOF.AutoScrollMargin")));
			this.TOF.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TOF.AutoScrollMinSize")));
			this.TOF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TOF.BackgroundImage")));
			this.TOF.Change = false;
			this.TOF.CheckText = "Change";
			this.TOF.CurrentValue = new System.Decimal(new int[] {
			4,
			0,
			0,
			0});
			this.TOF.DecimalPlaces = 0;
			this.TOF.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.TOF.Delimiter = '.';
			this.TOF.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TOF.Dock")));
			this.TOF.Enabled = ((bool)(resources.GetObject("TOF.Enabled")));
			this.TOF.Font = ((System.Drawing.Font)(resources.GetObject("TOF.Font")));
			this.TOF.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TOF.ImeMode")));
			this.TOF.Location = ((System.Drawing.Point)(resources.GetObject("TOF.Location")));
			this.TOF.Maximum = new System.Decimal(new int[] {
			4,
			0,
			0,
			0});
			this.TOF.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.TOF.Name = "TOF";
			this.TOF.NoChangeText = "No Change";
			this.TOF.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TOF.RightToLeft")));
			this.TOF.Size = ((System.Drawing.Size)(resources.GetObject("TOF.Size")));
			this.TOF.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.TOF.TabIndex = ((int)(resources.GetObject("TOF.TabIndex")));
			this.TOF.TextLabel = "TOF:";
			this.TOF.UnitLabel = "";
			this.TOF.Visible = ((bool)(resources.GetObject("TOF.Visible")));
			// 
			// TOFPercent
			// 
			this.TOFPercent.AccessibleDescription = resources.GetString("TOFPercent.AccessibleDescription");
			this.TOFPercent.AccessibleName = resources.GetString("TOFPercent.AccessibleName");
			this.TOFPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TOFPercent.Anchor")));
			this.TOFPercent.AutoScroll = ((bool)(resources.GetObject("TOFPercent.AutoScroll")));
			this.TOFPercent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TOFPercent.AutoScrollMargin")));
			this.TOFPercent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TOFPercent.AutoScrollMinSize")));
			this.TOFPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TOFPercent.BackgroundImage")));
			this.TOFPercent.Change = false;
			this.TOFPercent.CheckText = "Change";
			this.TOFPercent.CurrentValue = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.TOFPercent.DecimalPlaces = 0;
			this.TOFPercent.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.TOFPercent.Delimiter = '.';
			this.TOFPercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TOFPercent.Dock")));
			this.TOFPercent.Enabled = ((bool)(resources.GetObject("TOFPercent.Enabled")));
			this.TOFPercent.Font = ((System.Drawing.Font)(resources.GetObject("TOFPercent.Font")));
			this.TOFPercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TOFPercent.ImeMode")));
			this.TOFPercent.Location = ((System.Drawing.Point)(resources.GetObject("TOFPercent.Location")));
			this.TOFPercent.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.TOFPercent.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.TOFPercent.Name = "TOFPercent";
			this.TOFPercent.NoChangeText = "No Change";
			this.TOFPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TOFPercent.RightToLeft")));
			this.TOFPercent.Size = ((System.Drawing.Size)(resources.GetObject("TOFPercent.Size")));
			this.TOFPercent.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.TOFPercent.TabIndex = ((int)(resources.GetObject("TOFPercent.TabIndex")));
			this.TOFPercent.TextLabel = "TOF %:";
			this.TOFPercent.UnitLabel = "";
			this.TOFPercent.Visible = ((bool)(resources.GetObject("TOFPercent.Visible")));
			// 
			// PAWP
			// 
			this.PAWP.AccessibleDescription = resources.GetString("PAWP.AccessibleDescription");
			this.PAWP.AccessibleName = resources.GetString("PAWP.AccessibleName");
			this.PAWP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAWP.Anchor")));
			this.PAWP.AutoScroll = ((bool)(resources.GetObject("PAWP.AutoScroll")));
			this.PAWP.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAWP.AutoScrollMargin")));
			this.PAWP.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAWP.AutoScrollMinSize")));
			this.PAWP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAWP.BackgroundImage")));
			this.PAWP.Change = false;
			this.PAWP.CheckText = "Change";
			this.PAWP.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAWP.DecimalPlaces = 0;
			this.PAWP.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAWP.Delimiter = '.';
			this.PAWP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAWP.Dock")));
			this.PAWP.Enabled = ((bool)(resources.GetObject("PAWP.Enabled")));
			this.PAWP.Font = ((System.Drawing.Font)(resources.GetObject("PAWP.Font")));
			this.PAWP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAWP.ImeMode")));
			this.PAWP.Location = ((System.Drawing.Point)(resources.GetObject("PAWP.Location")));
			this.PAWP.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.PAWP.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAWP.Name = "PAWP";
			this.PAWP.NoChangeText = "No Change";
			this.PAWP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAWP.RightToLeft")));
			this.PAWP.Size = ((System.Drawing.Size)(resources.GetObject("PAWP.Size")));
			this.PAWP.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PAWP.TabIndex = ((int)(resources.GetObject("PAWP.TabIndex")));
			this.PAWP.TextLabel = "WP:";
			this.PAWP.UnitLabel = "mmHg";
			this.PAWP.Visible = ((bool)(resources.GetObject("PAWP.Visible")));
			// 
			// PAPSys
			// 
			this.PAPSys.AccessibleDescription = resources.GetString("PAPSys.AccessibleDescription");
			this.PAPSys.AccessibleName = resources.GetString("PAPSys.AccessibleName");
			this.PAPSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPSys.Anchor")));
			this.PAPSys.AutoScroll = ((bool)(resources.GetObject("PAPSys.AutoScroll")));
			this.PAPSys.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAPSys.AutoScrollMargin")));
			this.PAPSys.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAPSys.AutoScrollMinSize")));
			this.PAPSys.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPSys.BackgroundImage")));
			this.PAPSys.Change = false;
			this.PAPSys.CheckText = "Change";
			this.PAPSys.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPSys.DecimalPlaces = 0;
			this.PAPSys.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPSys.Delimiter = '.';
			this.PAPSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPSys.Dock")));
			this.PAPSys.Enabled = ((bool)(resources.GetObject("PAPSys.Enabled")));
			this.PAPSys.Font = ((System.Drawing.Font)(resources.GetObject("PAPSys.Font")));
			this.PAPSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPSys.ImeMode")));
			this.PAPSys.Location = ((System.Drawing.Point)(resources.GetObject("PAPSys.Location")));
			this.PAPSys.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.PAPSys.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPSys.Name = "PAPSys";
			this.PAPSys.NoChangeText = "No Change";
			this.PAPSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPSys.RightToLeft")));
			this.PAPSys.Size = ((System.Drawing.Size)(resources.GetObject("PAPSys.Size")));
			this.PAPSys.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PAPSys.TabIndex = ((int)(resources.GetObject("PAPSys.TabIndex")));
			this.PAPSys.TextLabel = "PAP Sys:";
			this.PAPSys.UnitLabel = "mmHg";
			this.PAPSys.Visible = ((bool)(resources.GetObject("PAPSys.Visible")));
			// 
			// PAPDia
			// 
			this.PAPDia.AccessibleDescription = resources.GetString("PAPDia.AccessibleDescription");
			this.PAPDia.AccessibleName = resources.GetString("PAPDia.AccessibleName");
			this.PAPDia.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPDia.Anchor")));
			this.PAPDia.AutoScroll = ((bool)(resources.GetObject("PAPDia.AutoScroll")));
			this.PAPDia.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAPDia.AutoScrollMargin")));
			this.PAPDia.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAPDia.AutoScrollMinSize")));
			this.PAPDia.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPDia.BackgroundImage")));
			this.PAPDia.Change = false;
			this.PAPDia.CheckText = "Change";
			this.PAPDia.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPDia.DecimalPlaces = 0;
			this.PAPDia.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPDia.Delimiter = '.';
			this.PAPDia.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPDia.Dock")));
			this.PAPDia.Enabled = ((bool)(resources.GetObject("PAPDia.Enabled")));
			this.PAPDia.Font = ((System.Drawing.Font)(resources.GetObject("PAPDia.Font")));
			this.PAPDia.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPDia.ImeMode")));
			this.PAPDia.Location = ((System.Drawing.Point)(resources.GetObject("PAPDia.Location")));
			this.PAPDia.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.PAPDia.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.PAPDia.Name = "PAPDia";
			this.PAPDia.NoChangeText = "No Change";
			this.PAPDia.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPDia.RightToLeft")));
			this.PAPDia.Size = ((System.Drawing.Size)(resources.GetObject("PAPDia.Size")));
			this.PAPDia.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PAPDia.TabIndex = ((int)(resources.GetObject("PAPDia.TabIndex")));
			this.PAPDia.TextLabel = "PAP Dia:";
			this.PAPDia.UnitLabel = "mmHg";
			this.PAPDia.Visible = ((bool)(resources.GetObject("PAPDia.Visible")));
			// 
			// SpO2GroupBox
			// 
			this.SpO2GroupBox.AccessibleDescription = resources.GetString("SpO2GroupBox.AccessibleDescription");
			this.SpO2GroupBox.AccessibleName = resources.GetString("SpO2GroupBox.AccessibleName");
			this.SpO2GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SpO2GroupBox.Anchor")));
			this.SpO2GroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SpO2GroupBox.BackgroundImage")));
			this.SpO2GroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.CyanosisLimit,
			this.SPO2});
			this.SpO2GroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SpO2GroupBox.Dock")));
			this.SpO2GroupBox.Enabled = ((bool)(resources.GetObject("SpO2GroupBox.Enabled")));
			this.SpO2GroupBox.Font = ((System.Drawing.Font)(resources.GetObject("SpO2GroupBox.Font")));
			this.SpO2GroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SpO2GroupBox.ImeMode")));
			this.SpO2GroupBox.Location = ((System.Drawing.Point)(resources.GetObject("SpO2GroupBox.Location")));
			this.SpO2GroupBox.Name = "SpO2GroupBox";
			this.SpO2GroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SpO2GroupBox.RightToLeft")));
			this.SpO2GroupBox.Size = ((System.Drawing.Size)(resources.GetObject("SpO2GroupBox.Size")));
			this.SpO2GroupBox.TabIndex = ((int)(resources.GetObject("SpO2GroupBox.TabIndex")));
			this.SpO2GroupBox.TabStop = false;
			this.SpO2GroupBox.Text = resources.GetString("SpO2GroupBox.Text");
			this.SpO2GroupBox.Visible = ((bool)(resources.GetObject("SpO2GroupBox.Visible")));
			// 
			// CyanosisLimit
			// 
			this.CyanosisLimit.AccessibleDescription = resources.GetString("CyanosisLimit.AccessibleDescription");
			this.CyanosisLimit.AccessibleName = resources.GetString("CyanosisLimit.AccessibleName");
			this.CyanosisLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CyanosisLimit.Anchor")));
			this.CyanosisLimit.AutoScroll = ((bool)(resources.GetObject("CyanosisLimit.AutoScroll")));
			this.CyanosisLimit.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CyanosisLimit.AutoScrollMargin")));
			this.CyanosisLimit.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CyanosisLimit.AutoScrollMinSize")));
			this.CyanosisLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CyanosisLimit.BackgroundImage")));
			this.CyanosisLimit.Change = false;
			this.CyanosisLimit.CheckText = "Change";
			this.CyanosisLimit.CurrentValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CyanosisLimit.DecimalPlaces = 0;
			this.CyanosisLimit.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CyanosisLimit.Delimiter = '.';
			this.CyanosisLimit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CyanosisLimit.Dock")));
			this.CyanosisLimit.Enabled = ((bool)(resources.GetObject("CyanosisLimit.Enabled")));
			this.CyanosisLimit.Font = ((System.Drawing.Font)(resources.GetObject("CyanosisLimit.Font")));
			this.CyanosisLimit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CyanosisLimit.ImeMode")));
			this.CyanosisLimit.Location = ((System.Drawing.Point)(resources.GetObject("CyanosisLimit.Location")));
			this.CyanosisLimit.Maximum = new System.Decimal(new int[] {
			100,
			0,
			0,
			0});
			this.CyanosisLimit.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.CyanosisLimit.Name = "CyanosisLimit";
			this.CyanosisLimit.NoChangeText = "No Change";
			this.CyanosisLimit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CyanosisLimit.RightToLeft")));
			this.CyanosisLimit.Size = ((System.Drawing.Size)(resources.GetObject("CyanosisLimit.Size")));
			this.CyanosisLimit.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.CyanosisLimit.TabIndex = ((int)(resources.GetObject("CyanosisLimit.TabIndex")));
			this.CyanosisLimit.TextLabel = "Cyanosis threshold:";
			this.CyanosisLimit.UnitLabel = "%";
			this.CyanosisLimit.Visible = ((bool)(resources.GetObject("CyanosisLimit.Visible")));
			// 
			// CO2GroupBox
			// 
			this.CO2GroupBox.AccessibleDescription = resources.GetString("CO2GroupBox.AccessibleDescription");
			this.CO2GroupBox.AccessibleName = resources.GetString("CO2GroupBox.AccessibleName");
			this.CO2GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2GroupBox.Anchor")));
			this.CO2GroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2GroupBox.BackgroundImage")));
			this.CO2GroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.WaveFormSlopeGroupBox,
			this.CO2FlatLineGroupBox,
			this.CO2});
			this.CO2GroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2GroupBox.Dock")));
			this.CO2GroupBox.Enabled = ((bool)(resources.GetObject("CO2GroupBox.Enabled")));
			this.CO2GroupBox.Font = ((System.Drawing.Font)(resources.GetObject("CO2GroupBox.Font")));
			this.CO2GroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2GroupBox.ImeMode")));
			this.CO2GroupBox.Location = ((System.Drawing.Point)(resources.GetObject("CO2GroupBox.Location")));
			this.CO2GroupBox.Name = "CO2GroupBox";
			this.CO2GroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2GroupBox.RightToLeft")));
			this.CO2GroupBox.Size = ((System.Drawing.Size)(resources.GetObject("CO2GroupBox.Size")));
			this.CO2GroupBox.TabIndex = ((int)(resources.GetObject("CO2GroupBox.TabIndex")));
			this.CO2GroupBox.TabStop = false;
			this.CO2GroupBox.Text = resources.GetString("CO2GroupBox.Text");
			this.CO2GroupBox.Visible = ((bool)(resources.GetObject("CO2GroupBox.Visible")));
			// 
			// WaveFormSlopeGroupBox
			// 
			this.WaveFormSlopeGroupBox.AccessibleDescription = resources.GetString("WaveFormSlopeGroupBox.AccessibleDescription");
			this.WaveFormSlopeGroupBox.AccessibleName = resources.GetString("WaveFormSlopeGroupBox.AccessibleName");
			this.WaveFormSlopeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WaveFormSlopeGroupBox.Anchor")));
			this.WaveFormSlopeGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WaveFormSlopeGroupBox.BackgroundImage")));
			this.WaveFormSlopeGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.waveFormSlopeControl1});
			this.WaveFormSlopeGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WaveFormSlopeGroupBox.Dock")));
			this.WaveFormSlopeGroupBox.Enabled = ((bool)(resources.GetObject("WaveFormSlopeGroupBox.Enabled")));
			this.WaveFormSlopeGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("WaveFormSlopeGroupBox.Font")));
			this.WaveFormSlopeGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WaveFormSlopeGroupBox.ImeMode")));
			this.WaveFormSlopeGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("WaveFormSlopeGroupBox.Location")));
			this.WaveFormSlopeGroupBox.Name = "WaveFormSlopeGroupBox";
			this.WaveFormSlopeGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("WaveFormSlopeGroupBox.RightToLeft")));
			this.WaveFormSlopeGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("WaveFormSlopeGroupBox.Size")));
			this.WaveFormSlopeGroupBox.TabIndex = ((int)(resources.GetObject("WaveFormSlopeGroupBox.TabIndex")));
			this.WaveFormSlopeGroupBox.TabStop = false;
			this.WaveFormSlopeGroupBox.Text = resources.GetString("WaveFormSlopeGroupBox.Text");
			this.WaveFormSlopeGroupBox.Visible = ((bool)(resources.GetObject("WaveFormSlopeGroupBox.Visible")));
			// 
			// waveFormSlopeControl1
			// 
			this.waveFormSlopeControl1.AccessibleDescription = resources.GetString("waveFormSlopeControl1.AccessibleDescription");
			this.waveFormSlopeControl1.AccessibleName = resources.GetString("waveFormSlopeControl1.AccessibleName");
			this.waveFormSlopeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("waveFormSlopeControl1.Anchor")));
			this.waveFormSlopeControl1.AutoScroll = ((bool)(resources.GetObject("waveFormSlopeControl1.AutoScroll")));
			this.waveFormSlopeControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("waveFormSlopeControl1.AutoScrollMargin")));
			this.waveFormSlopeControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("waveFormSlopeControl1.AutoScrollMinSize")));
			this.waveFormSlopeControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("waveFormSlopeControl1.BackgroundImage")));
			this.waveFormSlopeControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("waveFormSlopeControl1.Dock")));
			this.waveFormSlopeControl1.Enabled = ((bool)(resources.GetObject("waveFormSlopeControl1.Enabled")));
			this.waveFormSlopeControl1.Font = ((System.Drawing.Font)(resources.GetObject("waveFormSlopeControl1.Font")));
			this.waveFormSlopeControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("waveFormSlopeControl1.ImeMode")));
			this.waveFormSlopeControl1.Location = ((System.Drawing.Point)(resources.GetObject("waveFormSlopeControl1.Location")));
			this.waveFormSlopeControl1.Name = "waveFormSlopeControl1";
			this.waveFormSlopeControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("waveFormSlopeControl1.RightToLeft")));
			this.waveFormSlopeControl1.Size = ((System.Drawing.Size)(resources.GetObject("waveFormSlopeControl1.Size")));
			this.waveFormSlopeControl1.TabIndex = ((int)(resources.GetObject("waveFormSlopeControl1.TabIndex")));
			this.waveFormSlopeControl1.Visible = ((bool)(resources.GetObject("waveFormSlopeControl1.Visible")));
			// 
			// CO2FlatLineGroupBox
			// 
			this.CO2FlatLineGroupBox.AccessibleDescription = resources.GetString("CO2FlatLineGroupBox.AccessibleDescription");
			this.CO2FlatLineGroupBox.AccessibleName = resources.GetString("CO2FlatLineGroupBox.AccessibleName");
			this.CO2FlatLineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2FlatLineGroupBox.Anchor")));
			this.CO2FlatLineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2FlatLineGroupBox.BackgroundImage")));
			this.CO2FlatLineGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.CO2FlatLineControl});
			this.CO2FlatLineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2FlatLineGroupBox.Dock")));
			this.CO2FlatLineGroupBox.Enabled = ((bool)(resources.GetObject("CO2FlatLineGroupBox.Enabled")));
			this.CO2FlatLineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("CO2FlatLineGroupBox.Font")));
			this.CO2FlatLineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2FlatLineGroupBox.ImeMode")));
			this.CO2FlatLineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("CO2FlatLineGroupBox.Location")));
			this.CO2FlatLineGroupBox.Name = "CO2FlatLineGroupBox";
			this.CO2FlatLineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2FlatLineGroupBox.RightToLeft")));
			this.CO2FlatLineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("CO2FlatLineGroupBox.Size")));
			this.CO2FlatLineGroupBox.TabIndex = ((int)(resources.GetObject("CO2FlatLineGroupBox.TabIndex")));
			this.CO2FlatLineGroupBox.TabStop = false;
			this.CO2FlatLineGroupBox.Text = resources.GetString("CO2FlatLineGroupBox.Text");
			this.CO2FlatLineGroupBox.Visible = ((bool)(resources.GetObject("CO2FlatLineGroupBox.Visible")));
			// 
			// CO2FlatLineControl
			// 
			this.CO2FlatLineControl.AccessibleDescription = resources.GetString("CO2FlatLineControl.AccessibleDescription");
			this.CO2FlatLineControl.AccessibleName = resources.GetString("CO2FlatLineControl.AccessibleName");
			this.CO2FlatLineControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2FlatLineControl.Anchor")));
			this.CO2FlatLineControl.AutoScroll = ((bool)(resources.GetObject("CO2FlatLineControl.AutoScroll")));
			this.CO2FlatLineControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CO2FlatLineControl.AutoScrollMargin")));
			this.CO2FlatLineControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CO2FlatLineControl.AutoScrollMinSize")));
			this.CO2FlatLineControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2FlatLineControl.BackgroundImage")));
			this.CO2FlatLineControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2FlatLineControl.Dock")));
			this.CO2FlatLineControl.Enabled = ((bool)(resources.GetObject("CO2FlatLineControl.Enabled")));
			this.CO2FlatLineControl.Font = ((System.Drawing.Font)(resources.GetObject("CO2FlatLineControl.Font")));
			this.CO2FlatLineControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2FlatLineControl.ImeMode")));
			this.CO2FlatLineControl.Location = ((System.Drawing.Point)(resources.GetObject("CO2FlatLineControl.Location")));
			this.CO2FlatLineControl.Name = "CO2FlatLineControl";
			this.CO2FlatLineControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2FlatLineControl.RightToLeft")));
			this.CO2FlatLineControl.Size = ((System.Drawing.Size)(resources.GetObject("CO2FlatLineControl.Size")));
			this.CO2FlatLineControl.TabIndex = ((int)(resources.GetObject("CO2FlatLineControl.TabIndex")));
			this.CO2FlatLineControl.Visible = ((bool)(resources.GetObject("CO2FlatLineControl.Visible")));
			// 
			// PAPGroupBox
			// 
			this.PAPGroupBox.AccessibleDescription = resources.GetString("PAPGroupBox.AccessibleDescription");
			this.PAPGroupBox.AccessibleName = resources.GetString("PAPGroupBox.AccessibleName");
			this.PAPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPGroupBox.Anchor")));
			this.PAPGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPGroupBox.BackgroundImage")));
			this.PAPGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.PAPFlatLineGroupBox,
			this.PAPSys,
			this.PAWP,
			this.PAPDia});
			this.PAPGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPGroupBox.Dock")));
			this.PAPGroupBox.Enabled = ((bool)(resources.GetObject("PAPGroupBox.Enabled")));
			this.PAPGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("PAPGroupBox.Font")));
			this.PAPGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPGroupBox.ImeMode")));
			this.PAPGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("PAPGroupBox.Location")));
			this.PAPGroupBox.Name = "PAPGroupBox";
			this.PAPGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPGroupBox.RightToLeft")));
			this.PAPGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("PAPGroupBox.Size")));
			this.PAPGroupBox.TabIndex = ((int)(resources.GetObject("PAPGroupBox.TabIndex")));
			this.PAPGroupBox.TabStop = false;
			this.PAPGroupBox.Text = resources.GetString("PAPGroupBox.Text");
			this.PAPGroupBox.Visible = ((bool)(resources.GetObject("PAPGroupBox.Visible")));
			// 
			// PAPFlatLineGroupBox
			// 
			this.PAPFlatLineGroupBox.AccessibleDescription = resources.GetString("PAPFlatLineGroupBox.AccessibleDescription");
			this.PAPFlatLineGroupBox.AccessibleName = resources.GetString("PAPFlatLineGroupBox.AccessibleName");
			this.PAPFlatLineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPFlatLineGroupBox.Anchor")));
			this.PAPFlatLineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPFlatLineGroupBox.BackgroundImage")));
			this.PAPFlatLineGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.PAPFlatLineControl});
			this.PAPFlatLineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPFlatLineGroupBox.Dock")));
			this.PAPFlatLineGroupBox.Enabled = ((bool)(resources.GetObject("PAPFlatLineGroupBox.Enabled")));
			this.PAPFlatLineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("PAPFlatLineGroupBox.Font")));
			this.PAPFlatLineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPFlatLineGroupBox.ImeMode")));
			this.PAPFlatLineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("PAPFlatLineGroupBox.Location")));
			this.PAPFlatLineGroupBox.Name = "PAPFlatLineGroupBox";
			this.PAPFlatLineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPFlatLineGroupBox.RightToLeft")));
			this.PAPFlatLineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("PAPFlatLineGroupBox.Size")));
			this.PAPFlatLineGroupBox.TabIndex = ((int)(resources.GetObject("PAPFlatLineGroupBox.TabIndex")));
			this.PAPFlatLineGroupBox.TabStop = false;
			this.PAPFlatLineGroupBox.Text = resources.GetString("PAPFlatLineGroupBox.Text");
			this.PAPFlatLineGroupBox.Visible = ((bool)(resources.GetObject("PAPFlatLineGroupBox.Visible")));
			// 
			// PAPFlatLineControl
			// 
			this.PAPFlatLineControl.AccessibleDescription = resources.GetString("PAPFlatLineControl.AccessibleDescription");
			this.PAPFlatLineControl.AccessibleName = resources.GetString("PAPFlatLineControl.AccessibleName");
			this.PAPFlatLineControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPFlatLineControl.Anchor")));
			this.PAPFlatLineControl.AutoScroll = ((bool)(resources.GetObject("PAPFlatLineControl.AutoScroll")));
			this.PAPFlatLineControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAPFlatLineControl.AutoScrollMargin")));
			this.PAPFlatLineControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAPFlatLineControl.AutoScrollMinSize")));
			this.PAPFlatLineControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPFlatLineControl.BackgroundImage")));
			this.PAPFlatLineControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPFlatLineControl.Dock")));
			this.PAPFlatLineControl.Enabled = ((bool)(resources.GetObject("PAPFlatLineControl.Enabled")));
			this.PAPFlatLineControl.Font = ((System.Drawing.Font)(resources.GetObject("PAPFlatLineControl.Font")));
			this.PAPFlatLineControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPFlatLineControl.ImeMode")));
			this.PAPFlatLineControl.Location = ((System.Drawing.Point)(resources.GetObject("PAPFlatLineControl.Location")));
			this.PAPFlatLineControl.Name = "PAPFlatLineControl";
			this.PAPFlatLineControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPFlatLineControl.RightToLeft")));
			this.PAPFlatLineControl.Size = ((System.Drawing.Size)(resources.GetObject("PAPFlatLineControl.Size")));
			this.PAPFlatLineControl.TabIndex = ((int)(resources.GetObject("PAPFlatLineControl.TabIndex")));
			this.PAPFlatLineControl.Visible = ((bool)(resources.GetObject("PAPFlatLineControl.Visible")));
			// 
			// CVPGroupBox
			// 
			this.CVPGroupBox.AccessibleDescription = resources.GetString("CVPGroupBox.AccessibleDescription");
			this.CVPGroupBox.AccessibleName = resources.GetString("CVPGroupBox.AccessibleName");
			this.CVPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPGroupBox.Anchor")));
			this.CVPGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CVPGroupBox.BackgroundImage")));
			this.CVPGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.CVPFlatLineGroupBox,
			this.CVP});
			this.CVPGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPGroupBox.Dock")));
			this.CVPGroupBox.Enabled = ((bool)(resources.GetObject("CVPGroupBox.Enabled")));
			this.CVPGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("CVPGroupBox.Font")));
			this.CVPGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPGroupBox.ImeMode")));
			this.CVPGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("CVPGroupBox.Location")));
			this.CVPGroupBox.Name = "CVPGroupBox";
			this.CVPGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPGroupBox.RightToLeft")));
			this.CVPGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("CVPGroupBox.Size")));
			this.CVPGroupBox.TabIndex = ((int)(resources.GetObject("CVPGroupBox.TabIndex")));
			this.CVPGroupBox.TabStop = false;
			this.CVPGroupBox.Text = resources.GetString("CVPGroupBox.Text");
			this.CVPGroupBox.Visible = ((bool)(resources.GetObject("CVPGroupBox.Visible")));
			// 
			// CVPFlatLineGroupBox
			// 
			this.CVPFlatLineGroupBox.AccessibleDescription = resources.GetString("CVPFlatLineGroupBox.AccessibleDescription");
			this.CVPFlatLineGroupBox.AccessibleName = resources.GetString("CVPFlatLineGroupBox.AccessibleName");
			this.CVPFlatLineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPFlatLineGroupBox.Anchor")));
			this.CVPFlatLineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CVPFlatLineGroupBox.BackgroundImage")));
			this.CVPFlatLineGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.CVPFlatLineControl});
			this.CVPFlatLineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPFlatLineGroupBox.Dock")));
			this.CVPFlatLineGroupBox.Enabled = ((bool)(resources.GetObject("CVPFlatLineGroupBox.Enabled")));
			this.CVPFlatLineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("CVPFlatLineGroupBox.Font")));
			this.CVPFlatLineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPFlatLineGroupBox.ImeMode")));
			this.CVPFlatLineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("CVPFlatLineGroupBox.Location")));
			this.CVPFlatLineGroupBox.Name = "CVPFlatLineGroupBox";
			this.CVPFlatLineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPFlatLineGroupBox.RightToLeft")));
			this.CVPFlatLineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("CVPFlatLineGroupBox.Size")));
			this.CVPFlatLineGroupBox.TabIndex = ((int)(resources.GetObject("CVPFlatLineGroupBox.TabIndex")));
			this.CVPFlatLineGroupBox.TabStop = false;
			this.CVPFlatLineGroupBox.Text = resources.GetString("CVPFlatLineGroupBox.Text");
			this.CVPFlatLineGroupBox.Visible = ((bool)(resources.GetObject("CVPFlatLineGroupBox.Visible")));
			// 
			// CVPFlatLineControl
			// 
			this.CVPFlatLineControl.AccessibleDescription = resources.GetString("CVPFlatLineControl.AccessibleDescription");
			this.CVPFlatLineControl.AccessibleName = resources.GetString("CVPFlatLineControl.AccessibleName");
			this.CVPFlatLineControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPFlatLineControl.Anchor")));
			this.CVPFlatLineControl.AutoScroll = ((bool)(resources.GetObject("CVPFlatLineControl.AutoScroll")));
			this.CVPFlatLineControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CVPFlatLineControl.AutoScrollMargin")));
			this.CVPFlatLineControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CVPFlatLineControl.AutoScrollMinSize")));
			this.CVPFlatLineControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CVPFlatLineControl.BackgroundImage")));
			this.CVPFlatLineControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPFlatLineControl.Dock")));
			this.CVPFlatLineControl.Enabled = ((bool)(resources.GetObject("CVPFlatLineControl.Enabled")));
			this.CVPFlatLineControl.Font = ((System.Drawing.Font)(resources.GetObject("CVPFlatLineControl.Font")));
			this.CVPFlatLineControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPFlatLineControl.ImeMode")));
			this.CVPFlatLineControl.Location = ((System.Drawing.Point)(resources.GetObject("CVPFlatLineControl.Location")));
			this.CVPFlatLineControl.Name = "CVPFlatLineControl";
			this.CVPFlatLineControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPFlatLineControl.RightToLeft")));
			this.CVPFlatLineControl.Size = ((System.Drawing.Size)(resources.GetObject("CVPFlatLineControl.Size")));
			this.CVPFlatLineControl.TabIndex = ((int)(resources.GetObject("CVPFlatLineControl.TabIndex")));
			this.CVPFlatLineControl.Visible = ((bool)(resources.GetObject("CVPFlatLineControl.Visible")));
			// 
			// COGroupBox
			// 
			this.COGroupBox.AccessibleDescription = resources.GetString("COGroupBox.AccessibleDescription");
			this.COGroupBox.AccessibleName = resources.GetString("COGroupBox.AccessibleName");
			this.COGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("COGroupBox.Anchor")));
			this.COGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("COGroupBox.BackgroundImage")));
			this.COGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.CO});
			this.COGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("COGroupBox.Dock")));
			this.COGroupBox.Enabled = ((bool)(resources.GetObject("COGroupBox.Enabled")));
			this.COGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("COGroupBox.Font")));
			this.COGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("COGroupBox.ImeMode")));
			this.COGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("COGroupBox.Location")));
			this.COGroupBox.Name = "COGroupBox";
			this.COGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("COGroupBox.RightToLeft")));
			this.COGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("COGroupBox.Size")));
			this.COGroupBox.TabIndex = ((int)(resources.GetObject("COGroupBox.TabIndex")));
			this.COGroupBox.TabStop = false;
			this.COGroupBox.Text = resources.GetString("COGroupBox.Text");
			this.COGroupBox.Visible = ((bool)(resources.GetObject("COGroupBox.Visible")));
			// 
			// BloodGroupBox
			// 
			this.BloodGroupBox.AccessibleDescription = resources.GetString("BloodGroupBox.AccessibleDescription");
			this.BloodGroupBox.AccessibleName = resources.GetString("BloodGroupBox.AccessibleName");
			this.BloodGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BloodGroupBox.Anchor")));
			this.BloodGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BloodGroupBox.BackgroundImage")));
			this.BloodGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.PTemp,
			this.Temp});
			this.BloodGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BloodGroupBox.Dock")));
			this.BloodGroupBox.Enabled = ((bool)(resources.GetObject("BloodGroupBox.Enabled")));
			this.BloodGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("BloodGroupBox.Font")));
			this.BloodGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BloodGroupBox.ImeMode")));
			this.BloodGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("BloodGroupBox.Location")));
			this.BloodGroupBox.Name = "BloodGroupBox";
			this.BloodGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BloodGroupBox.RightToLeft")));
			this.BloodGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("BloodGroupBox.Size")));
			this.BloodGroupBox.TabIndex = ((int)(resources.GetObject("BloodGroupBox.TabIndex")));
			this.BloodGroupBox.TabStop = false;
			this.BloodGroupBox.Text = resources.GetString("BloodGroupBox.Text");
			this.BloodGroupBox.Visible = ((bool)(resources.GetObject("BloodGroupBox.Visible")));
			// 
			// O2GroupBox
			// 
			this.O2GroupBox.AccessibleDescription = resources.GetString("O2GroupBox.AccessibleDescription");
			this.O2GroupBox.AccessibleName = resources.GetString("O2GroupBox.AccessibleName");
			this.O2GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("O2GroupBox.Anchor")));
			this.O2GroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("O2GroupBox.BackgroundImage")));
			this.O2GroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.FIO2,
			this.ETO2});
			this.O2GroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("O2GroupBox.Dock")));
			this.O2GroupBox.Enabled = ((bool)(resources.GetObject("O2GroupBox.Enabled")));
			this.O2GroupBox.Font = ((System.Drawing.Font)(resources.GetObject("O2GroupBox.Font")));
			this.O2GroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("O2GroupBox.ImeMode")));
			this.O2GroupBox.Location = ((System.Drawing.Point)(resources.GetObject("O2GroupBox.Location")));
			this.O2GroupBox.Name = "O2GroupBox";
			this.O2GroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("O2GroupBox.RightToLeft")));
			this.O2GroupBox.Size = ((System.Drawing.Size)(resources.GetObject("O2GroupBox.Size")));
			this.O2GroupBox.TabIndex = ((int)(resources.GetObject("O2GroupBox.TabIndex")));
			this.O2GroupBox.TabStop = false;
			this.O2GroupBox.Text = resources.GetString("O2GroupBox.Text");
			this.O2GroupBox.Visible = ((bool)(resources.GetObject("O2GroupBox.Visible")));
			// 
			// N2OGroupBox
			// 
			this.N2OGroupBox.AccessibleDescription = resources.GetString("N2OGroupBox.AccessibleDescription");
			this.N2OGroupBox.AccessibleName = resources.GetString("N2OGroupBox.AccessibleName");
			this.N2OGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("N2OGroupBox.Anchor")));
			this.N2OGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("N2OGroupBox.BackgroundImage")));
			this.N2OGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.FIN2O,
			this.ETN2O});
			this.N2OGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("N2OGroupBox.Dock")));
			this.N2OGroupBox.Enabled = ((bool)(resources.GetObject("N2OGroupBox.Enabled")));
			this.N2OGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("N2OGroupBox.Font")));
			this.N2OGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("N2OGroupBox.ImeMode")));
			this.N2OGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("N2OGroupBox.Location")));
			this.N2OGroupBox.Name = "N2OGroupBox";
			this.N2OGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("N2OGroupBox.RightToLeft")));
			this.N2OGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("N2OGroupBox.Size")));
			this.N2OGroupBox.TabIndex = ((int)(resources.GetObject("N2OGroupBox.TabIndex")));
			this.N2OGroupBox.TabStop = false;
			this.N2OGroupBox.Text = resources.GetString("N2OGroupBox.Text");
			this.N2OGroupBox.Visible = ((bool)(resources.GetObject("N2OGroupBox.Visible")));
			// 
			// AGTGroupBox
			// 
			this.AGTGroupBox.AccessibleDescription = resources.GetString("AGTGroupBox.AccessibleDescription");
			this.AGTGroupBox.AccessibleName = resources.GetString("AGTGroupBox.AccessibleName");
			this.AGTGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AGTGroupBox.Anchor")));
			this.AGTGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AGTGroupBox.BackgroundImage")));
			this.AGTGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.FIAnaest,
			this.ETAnaest});
			this.AGTGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AGTGroupBox.Dock")));
			this.AGTGroupBox.Enabled = ((bool)(resources.GetObject("AGTGroupBox.Enabled")));
			this.AGTGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("AGTGroupBox.Font")));
			this.AGTGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AGTGroupBox.ImeMode")));
			this.AGTGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("AGTGroupBox.Location")));
			this.AGTGroupBox.Name = "AGTGroupBox";
			this.AGTGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AGTGroupBox.RightToLeft")));
			this.AGTGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("AGTGroupBox.Size")));
			this.AGTGroupBox.TabIndex = ((int)(resources.GetObject("AGTGroupBox.TabIndex")));
			this.AGTGroupBox.TabStop = false;
			this.AGTGroupBox.Text = resources.GetString("AGTGroupBox.Text");
			this.AGTGroupBox.Visible = ((bool)(resources.GetObject("AGTGroupBox.Visible")));
			// 
			// TOFGroupBox
			// 
			this.TOFGroupBox.AccessibleDescription = resources.GetString("TOFGroupBox.AccessibleDescription");
			this.TOFGroupBox.AccessibleName = resources.GetString("TOFGroupBox.AccessibleName");
			this.TOFGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TOFGroupBox.Anchor")));
			this.TOFGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TOFGroupBox.BackgroundImage")));
			this.TOFGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.TOFPercent,
			this.TOF});
			this.TOFGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TOFGroupBox.Dock")));
			this.TOFGroupBox.Enabled = ((bool)(resources.GetObject("TOFGroupBox.Enabled")));
			this.TOFGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("TOFGroupBox.Font")));
			this.TOFGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TOFGroupBox.ImeMode")));
			this.TOFGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("TOFGroupBox.Location")));
			this.TOFGroupBox.Name = "TOFGroupBox";
			this.TOFGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TOFGroupBox.RightToLeft")));
			this.TOFGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("TOFGroupBox.Size")));
			this.TOFGroupBox.TabIndex = ((int)(resources.GetObject("TOFGroupBox.TabIndex")));
			this.TOFGroupBox.TabStop = false;
			this.TOFGroupBox.Text = resources.GetString("TOFGroupBox.Text");
			this.TOFGroupBox.Visible = ((bool)(resources.GetObject("TOFGroupBox.Visible")));
			// 
			// ICPGroupBox
			// 
			this.ICPGroupBox.AccessibleDescription = resources.GetString("ICPGroupBox.AccessibleDescription");
			this.ICPGroupBox.AccessibleName = resources.GetString("ICPGroupBox.AccessibleName");
			this.ICPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ICPGroupBox.Anchor")));
			this.ICPGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ICPGroupBox.BackgroundImage")));
			this.ICPGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.ICP});
			this.ICPGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ICPGroupBox.Dock")));
			this.ICPGroupBox.Enabled = ((bool)(resources.GetObject("ICPGroupBox.Enabled")));
			this.ICPGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("ICPGroupBox.Font")));
			this.ICPGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ICPGroupBox.ImeMode")));
			this.ICPGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("ICPGroupBox.Location")));
			this.ICPGroupBox.Name = "ICPGroupBox";
			this.ICPGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ICPGroupBox.RightToLeft")));
			this.ICPGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("ICPGroupBox.Size")));
			this.ICPGroupBox.TabIndex = ((int)(resources.GetObject("ICPGroupBox.TabIndex")));
			this.ICPGroupBox.TabStop = false;
			this.ICPGroupBox.Text = resources.GetString("ICPGroupBox.Text");
			this.ICPGroupBox.Visible = ((bool)(resources.GetObject("ICPGroupBox.Visible")));
			// 
			// ICP
			// 
			this.ICP.AccessibleDescription = resources.GetString("ICP.AccessibleDescription");
			this.ICP.AccessibleName = resources.GetString("ICP.AccessibleName");
			this.ICP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ICP.Anchor")));
			this.ICP.AutoScroll = ((bool)(resources.GetObject("ICP.AutoScroll")));
			this.ICP.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ICP.AutoScrollMargin")));
			this.ICP.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ICP.AutoScrollMinSize")));
			this.ICP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ICP.BackgroundImage")));
			this.ICP.Change = false;
			this.ICP.CheckText = "Change";
			this.ICP.CurrentValue = new System.Decimal(new int[] {
			14,
			0,
			0,
			0});
			this.ICP.DecimalPlaces = 0;
			this.ICP.DefaultValue = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ICP.Delimiter = '.';
			this.ICP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ICP.Dock")));
			this.ICP.Enabled = ((bool)(resources.GetObject("ICP.Enabled")));
			this.ICP.Font = ((System.Drawing.Font)(resources.GetObject("ICP.Font")));
			this.ICP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ICP.ImeMode")));
			this.ICP.Location = ((System.Drawing.Point)(resources.GetObject("ICP.Location")));
			this.ICP.Maximum = new System.Decimal(new int[] {
			95,
			0,
			0,
			0});
			this.ICP.Minimum = new System.Decimal(new int[] {
			5,
			0,
			0,
			0});
			this.ICP.Name = "ICP";
			this.ICP.NoChangeText = "No Change";
			this.ICP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ICP.RightToLeft")));
			this.ICP.Size = ((System.Drawing.Size)(resources.GetObject("ICP.Size")));
			this.ICP.Step = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ICP.TabIndex = ((int)(resources.GetObject("ICP.TabIndex")));
			this.ICP.TextLabel = "ICP:";
			this.ICP.UnitLabel = "mmHg";
			this.ICP.Visible = ((bool)(resources.GetObject("ICP.Visible")));
			// 
			// VitalSignsAction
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
			this.Name = "VitalSignsAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.SpO2GroupBox.ResumeLayout(false);
			this.CO2GroupBox.ResumeLayout(false);
			this.WaveFormSlopeGroupBox.ResumeLayout(false);
			this.CO2FlatLineGroupBox.ResumeLayout(false);
			this.PAPGroupBox.ResumeLayout(false);
			this.PAPFlatLineGroupBox.ResumeLayout(false);
			this.CVPGroupBox.ResumeLayout(false);
			this.CVPFlatLineGroupBox.ResumeLayout(false);
			this.COGroupBox.ResumeLayout(false);
			this.BloodGroupBox.ResumeLayout(false);
			this.O2GroupBox.ResumeLayout(false);
			this.N2OGroupBox.ResumeLayout(false);
			this.AGTGroupBox.ResumeLayout(false);
			this.TOFGroupBox.ResumeLayout(false);
			this.ICPGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public override bool isEventType()
		{
			return(false);
		}

		/// <summary>
		/// Reads fields in the fixed order that getAttributes writes: SpO2, etCO2, Tblood, Tperi,
		/// C.O., CVP, inO2, etO2, inN2O, etN2O, inAGT, etAGT, TOF, TOF %, PAP Sys, WP, PAP Dia, the
		/// CO2, PAP and CVP flatlines, expiration, inspiration, then cyanosis limit and ICP. A '-'
		/// field clears the Change flag; any other field sets it and loads the value. Each field is
		/// read only while tokens remain, so a shorter string leaves the remaining controls
		/// untouched.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			// The version parts are single characters at index 0 and 2 of
			// CurrentCodeGenVersion_ValdaVo, so a version text of "3.7" gives major 3 and minor 7.
			string upgradedVersionPrefix = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0,1);
			string upgradedVersionSuffix = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2,1);
			int upgradedMajorVersion = Convert.ToInt32 (upgradedVersionPrefix);
			int upgradedMinorVersion = Convert.ToInt32 (upgradedVersionSuffix);
			
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");

			string temp = "";

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				// A '-' field marks an unchanged value. This field goes through Int32.Parse, so it
				// must be a whole number.
				if( temp.Equals("-") )
					SPO2.Change = false;
				else
				{
					SPO2.Change = true;
					SPO2.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			decimal tempDecimal;

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					CO2.Change = false;
				else
				{
					CO2.Change = true;
					// Stored etCO2 is in hundredths of the storage unit. The parsed number goes
					// through CO2Helper.storageToPresentation, is divided by 100 and is rounded to
					// one place. If the helper returns its input, "3400" loads as 34.0.
					tempDecimal = decimal.Parse(temp);
					tempDecimal = CO2Helper.storageToPresentation(tempDecimal);
					tempDecimal = tempDecimal / 100.0M;
					CO2.CurrentValue = decimal.Round(tempDecimal,1);
				}
			}

			
			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					Temp.Change = false;
				else
				{
					Temp.Change = true;
					// Stored temperature is hundredths of a degree Celsius, so "3720" becomes
					// 37.20. In Fahrenheit mode that gives 37.2 × 9/5 + 32 = 98.96, which is
					// rounded to 99.0.
					tempDecimal = decimal.Parse(temp);
					tempDecimal = tempDecimal/100M;
					if(Params.TempInFahrenheit)
					{
						tempDecimal = ((tempDecimal * 9M)/5M) + 32M;
						tempDecimal = Math.Round(tempDecimal,1);
					}

					Temp.CurrentValue = tempDecimal;
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					PTemp.Change = false;
				else
				{
					PTemp.Change = true;
					// Same conversion as Tblood: "3610" loads as 36.10 °C, or as 96.98 rounded to
					// 97.0 °F.
					tempDecimal = decimal.Parse(temp);
					tempDecimal = tempDecimal/100M;
					if(Params.TempInFahrenheit)
					{
						tempDecimal = ((tempDecimal * 9M)/5M) + 32M;
						tempDecimal = Math.Round(tempDecimal,1);
					}

					PTemp.CurrentValue = tempDecimal;
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					CO.Change = false;
				else
				{
					CO.Change = true;
					// C.O. and CVP are stored in hundredths, so "560" loads as 5.60.
					tempDecimal = decimal.Parse(temp);
					tempDecimal = tempDecimal/100M;
					CO.CurrentValue = tempDecimal;
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					CVP.Change = false;
				else
				{
					CVP.Change = true;
					tempDecimal = decimal.Parse(temp);
					tempDecimal = tempDecimal/100M;
					CVP.CurrentValue = tempDecimal;
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					FIO2.Change = false;
				else
				{
					FIO2.Change = true;
					FIO2.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					ETO2.Change = false;
				else
				{
					ETO2.Change = true;
					ETO2.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					FIN2O.Change = false;
				else
				{
					FIN2O.Change = true;
					FIN2O.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					ETN2O.Change = false;
				else
				{
					ETN2O.Change = true;
					ETN2O.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					FIAnaest.Change = false;
				else
				{
					FIAnaest.Change = true;
					// Agent values are stored as integer hundredths and divided as a double, so
					// "150" loads as 1.5.
					FIAnaest.CurrentValue =  (decimal)(Int32.Parse(temp) / 100.0);
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					ETAnaest.Change = false;
				else
				{
					ETAnaest.Change = true;
					ETAnaest.CurrentValue = (decimal)(Int32.Parse(temp) / 100.0);
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					TOF.Change = false;
				else
				{
					TOF.Change = true;
					TOF.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					TOFPercent.Change = false;
				else
				{
					TOFPercent.Change = true;
					TOFPercent.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					PAPSys.Change = false;
				else
				{
					PAPSys.Change = true;
					PAPSys.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			
			// In the stored order WP sits between PAP Sys and PAP Dia. getAttributes writes the
			// same order, so the two must change together.
			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					PAWP.Change = false;
				else
				{
					PAWP.Change = true;
					decimal tmpT = (decimal)(Int32.Parse(temp));
					PAWP.CurrentValue = tmpT;
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextToken();
				if( temp.Equals("-") )
					PAPDia.Change = false;
				else
				{
					PAPDia.Change = true;
					PAPDia.CurrentValue = (decimal)(Int32.Parse(temp));
				}
			}

			if(st.HasMoreTokens())
			{
				// The stored integer is cast to FlatLineID with no range check and used as that
				// enum value as it stands; '-' selects NO_CHANGE.
				temp = st.NextLine();
				if( temp.Equals("-") )
					CO2FlatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
				else
					CO2FlatLineControl.SetFlatLine((FlatlineControl.FlatLineID)(int)(decimal)Int32.Parse(temp));
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextLine();
				if( temp.Equals("-") )
					PAPFlatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
				else
					PAPFlatLineControl.SetFlatLine((FlatlineControl.FlatLineID)(int)(decimal)Int32.Parse(temp));
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextLine();
				if( temp.Equals("-") )
					CVPFlatLineControl.SetFlatLine(FlatlineControl.FlatLineID.NO_CHANGE);
				else
					CVPFlatLineControl.SetFlatLine((FlatlineControl.FlatLineID)(int)(decimal)Int32.Parse(temp));
			}

			// Expiration and inspiration share one change flag. Each non-'-' field sets it, and a
			// '-' in the inspiration field clears it even after the expiration field set it.
			if(st.HasMoreTokens())
			{
				temp = st.NextLine();
				if( temp.Equals("-") )
					waveFormSlopeControl1.SetChange(false);
				else
				{
					waveFormSlopeControl1.SetChange(true);
					try
					{
						// Parsed with the en-US format. On a parse error a message box shows the
						// raw text, the slope keeps its previous value and the change flag stays
						// set.
						waveFormSlopeControl1.SetExpiration(decimal.Parse(temp, format));
					}
					catch(Exception e)
					{
						MessageBox.Show("Error when drawing slopes" + Environment.NewLine + temp + Environment.NewLine + e.Message, "Error");
					}
					
				}
			}

			if(st.HasMoreTokens())
			{
				temp = st.NextLine();
				if( temp.Equals("-") )
					waveFormSlopeControl1.SetChange(false);
				else
				{
					waveFormSlopeControl1.SetChange(true);
					try
					{
						waveFormSlopeControl1.SetInspiration(decimal.Parse(temp, format));
					}
					catch(Exception e)
					{
						MessageBox.Show("Error when drawing slopes" + Environment.NewLine + temp + Environment.NewLine + e.Message, "Error");
					}
				}
			}

			// Cyanosis limit and ICP are read only when the current code generator version is
			// exactly 3.7. For any other version these trailing fields are ignored, even if they
			// are present.
			if(upgradedMajorVersion==3 && upgradedMinorVersion==7)
			{
				if(st.HasMoreTokens())
				{
					temp = st.NextToken();
					if( temp.Equals("-") )
						CyanosisLimit.Change = false;
					else
					{
						CyanosisLimit.Change = true;
						CyanosisLimit.CurrentValue = (decimal)(Int32.Parse(temp));
					}
				}

				if(st.HasMoreTokens())
				{
					temp = st.NextToken();
					if( temp.Equals("-") )
						ICP.Change = false;
					else
					{
						ICP.Change = true;
						// Stored ICP is in the base unit and is divided by
						// Params.ICPConversionFactor for display, which matches the converted
						// range set in InitializeCustomComponents.
						ICP.CurrentValue = (decimal)(Int32.Parse(temp) / Params.ICPConversionFactor);
					}
				}	
			}

		}

		public override void setAttributes()
		{
			// Keeps the current state in theCancelAttributes. Going through getAttributes gives
			// the snapshot exactly the format that UnPackAttributes reads.
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// Writes one ';'-terminated field per item, with '-' for any item that is not flagged as
		/// changed. Scaled values are cast to int, which truncates rather than rounds.
		/// </summary>
		public override string getAttributes()
		{
			string attribute="";

			// SpO2 is written as the decimal itself, with no int cast, and is read back with
			// Int32.Parse.
			if(SPO2.Change)
				attribute += SPO2.CurrentValue + ";";
			else
				attribute += "-;";
			
			if(CO2.Change)
			{
				string temp="";
				// The reverse of UnPackAttributes: convert back through
				// CO2Helper.presentationToStorage, then scale by 100. If the helper returns its
				// input, 34.0 is written as 3400.
				decimal cp = CO2Helper.presentationToStorage(CO2.CurrentValue);
				cp *= 100.0M;
				temp = "" + (int)cp;
				attribute += temp + ";";
			}
			else
				attribute += "-;";

			if(Temp.Change)
			{
				string temp = "";
				double T;
				T = (double)(Temp.CurrentValue);
				// Fahrenheit is turned back into Celsius before scaling, in double arithmetic.
				// 99.0 °F gives (99 − 32) × 5/9 = 37.222…, and ×100 = 3722.2 is written as 3722.
				// Reading it back gives 37.22 °C, or 98.996 rounded to 99.0 °F.
				if(Params.TempInFahrenheit)
				{
					T = (T - 32) * 5 / 9;
					T *= 100;
					temp = ""+(int)T;
				}
				else
				{
					T *= 100;
					temp = ""+(int)T;
				}

				attribute += temp + ";";
			}
			else
				attribute += "-;";

			if(PTemp.Change)
			{
				string temp = "";
				double T;
				T = (double)(PTemp.CurrentValue);
				if(Params.TempInFahrenheit)
				{
					T = (T - 32) * 5 / 9;
					T *= 100;
					temp = ""+(int)T;
				}
				else
				{
					T *= 100;
					temp = ""+(int)T;
				}

				attribute += temp + ";";
			}
			else
				attribute += "-;";

			// C.O. 5.6 is written as 560, and CVP is scaled the same way.
			if(CO.Change)
				attribute += (int)(CO.CurrentValue*100) + ";";
			else
				attribute += "-;";


			if(CVP.Change)
				attribute += (int)(CVP.CurrentValue*100) + ";";
			else
				attribute += "-;";

		
			// The O2 and N2O values are written as whole numbers, unscaled.
			if(FIO2.Change)
				attribute += (int)(FIO2.CurrentValue) + ";";
			else
				attribute += "-;";

		
			if(ETO2.Change)
				attribute += (int)(ETO2.CurrentValue) + ";";
			else
				attribute += "-;";

		
			if(FIN2O.Change)
				attribute += (int)(FIN2O.CurrentValue) + ";";
			else
				attribute += "-;";

		
			if(ETN2O.Change)
				attribute += (int)(ETN2O.CurrentValue) + ";";
			else
				attribute += "-;";

		
			// Agent values are written in hundredths, so 1.5 becomes 150.
			if(FIAnaest.Change)
				attribute += (int)(FIAnaest.CurrentValue * 100) + ";";
			else
				attribute += "-;";


			if(ETAnaest.Change)
				attribute += (int)(ETAnaest.CurrentValue * 100) + ";";
			else
				attribute += "-;";


			if(TOF.Change)
				attribute += (int)(TOF.CurrentValue) + ";";
			else
				attribute += "-;";


			if(TOFPercent.Change)
				attribute += (int)(TOFPercent.CurrentValue) + ";";
			else
				attribute += "-;";


			if(PAPSys.Change)
				attribute += (int)(PAPSys.CurrentValue) + ";";
			else
				attribute += "-;";

			if(PAWP.Change)
			{				
				attribute += (int)(PAWP.CurrentValue) + ";";
			}
			else
				attribute += "-;";

			if(PAPDia.Change)
				attribute += (int)(PAPDia.CurrentValue) + ";";
			else
				attribute += "-;";

			// Flatline selections are written as their integer enum value, or '-' for NO_CHANGE.
			if(CO2FlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.NO_CHANGE)
				attribute += "-;";
			else
				attribute += ((int)CO2FlatLineControl.GetFlatLine()) + ";";

			if(PAPFlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.NO_CHANGE)
				attribute += "-;";
			else
				attribute += ((int)PAPFlatLineControl.GetFlatLine()) + ";";

			if(CVPFlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.NO_CHANGE)
				attribute += "-;";
			else
				attribute += ((int)CVPFlatLineControl.GetFlatLine()) + ";";

			// Both slope fields follow the one shared change flag. Replacing ',' with '.' means a
			// comma culture still produces text that the en-US parse in UnPackAttributes accepts.
			if(waveFormSlopeControl1.GetChange())
				attribute += waveFormSlopeControl1.GetExpiration().ToString().Replace(",",".") + ";";
			else
				attribute += "-;";
			
			if(waveFormSlopeControl1.GetChange())
				attribute += waveFormSlopeControl1.GetInspiration().ToString().Replace(",",".") + ";";
			else
				attribute += "-;";

			// Cyanosis limit and ICP are written in every version and mode, after the slope
			// fields.
			if(CyanosisLimit.Change)
				attribute += CyanosisLimit.CurrentValue + ";";
			else
				attribute += "-;";

			// ICP goes back to the base unit by multiplying by Params.ICPConversionFactor and
			// truncating to int.
			if(ICP.Change)
				attribute += (int)((double)ICP.CurrentValue*Params.ICPConversionFactor);
			else
				attribute += "-;";

			return(attribute);
		}

		/// <summary>
		/// Builds the simulator command string. In ValdaVo mode each value goes through
		/// SendMonitorControl as an integer in hundredths. Other modes use SendGuiTrendParameter
		/// with the decimal value, rounded to three places with a '.' separator, followed by "$OFF
		/// $OFF".
		/// </summary>
		public override string getAssociatedCode()
		{
			// Each changed value adds one command, and every command after the SpO2 one is
			// prefixed with "; ". When SpO2 is unchanged the result therefore begins with "; ",
			// and when nothing changed it is empty. Flatline and slope selections produce no
			// commands.
			string TCLCodeRequestParameter = "SendMonitorControl ";
			string GUICodeRequestParameter = "SendGuiTrendParameter ";

			string TCLCodes="";

			string value="";

			if(SPO2.Change)
			{
				// In ValdaVo mode SpO2 is sent as is, without the hundredths scaling used by the
				// other ValdaVo commands below.
				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodeRequestParameter + "$SPO2 " + SPO2.CurrentValue;
				}
				else
				{
					value=""+SPO2.CurrentValue;
					TCLCodes=GUICodeRequestParameter + "$SPO2 " + value + " $OFF $OFF";
				}
			}

			if(CO2.Change)
			{
				value="";
				// ValdaVo mode sends the storage value in hundredths, truncated by
				// decimal.ToInt32. Other modes send the storage value rounded to three places,
				// with '.' as the separator.
				decimal cp = CO2Helper.presentationToStorage(CO2.CurrentValue);
				string cpGUI=decimal.Round(cp,3).ToString().Replace(",",".");	// Currentvalue for etCO2 (GUI)
				cp=decimal.Multiply(cp,100);
				int cpTCL = decimal.ToInt32(cp);					// Value for TCL-code
				value=""+cpTCL;

				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$CO2 " + value;
				}
				else
				{
					TCLCodes=TCLCodes + "; " + GUICodeRequestParameter + "$CO2 " + cpGUI + " $OFF $OFF";
				}
			}

			if(Temp.Change)
			{
				value="";
				string temp="";
				decimal tempT;

				tempT = Temp.CurrentValue;

				// Commands always carry Celsius. In Fahrenheit mode 99.0 becomes 37.222…, which is
				// sent as 3722 in ValdaVo mode or as 37.222 otherwise.
				if(Params.TempInFahrenheit)
				{
					tempT = ((tempT - 32M)*5M/9M);
					temp=decimal.Round(tempT,3).ToString().Replace(",",".");
					tempT =  decimal.Multiply(tempT,100);
					int tempTInt = decimal.ToInt32(tempT);
					value=""+tempTInt;
				}
				else
				{
					temp=decimal.Round(tempT,3).ToString().Replace(",",".");
					tempT =  decimal.Multiply(tempT,100);
					int tempTInt = decimal.ToInt32( tempT );
					value=""+tempTInt;
				}

				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$TEMP " + value;
				}
				else
				{
					TCLCodes=TCLCodes + "; " + GUICodeRequestParameter + "$TEMP " + temp + " $OFF $OFF";
				}
			}

			if(PTemp.Change)
			{
				value="";
				string temp="";
				decimal tempT;

				tempT = PTemp.CurrentValue;

				// Same conversion as Tblood, sent under the $PTEMP name.
				if(Params.TempInFahrenheit)
				{
					tempT = ((tempT - 32M)*5M/9M);
					temp=decimal.Round(tempT,3).ToString().Replace(",",".");
					tempT =  decimal.Multiply(tempT,100);
					int tempTInt = Decimal.ToInt32(tempT);
					value=""+tempTInt;
				}
				else
				{
					temp=decimal.Round(tempT,3).ToString().Replace(",",".");
					tempT =  decimal.Multiply(tempT,100);
					int tempTInt = decimal.ToInt32(tempT);
					value=""+tempTInt;
				}

				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$PTEMP " + value;
				}
				else
				{
					TCLCodes=TCLCodes + "; " + GUICodeRequestParameter + "$PTEMP " + temp + " $OFF $OFF";
				}
			}

			if(CO.Change)
			{
				value="";
				decimal COT = CO.CurrentValue;
				// C.O. 5.6 is sent as "5.6" in the GUI command or as 560 through
				// SendMonitorControl.
				string COTGUI=decimal.Round(COT,3).ToString().Replace(",",".");	// Currentvalue for C.O. (GUI)
				COT =  decimal.Multiply(COT,100);
				int COTInt = decimal.ToInt32(COT);
				value=""+COTInt;

				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$CO " + value;
				}
				else
				{
					TCLCodes=TCLCodes + "; " + GUICodeRequestParameter + "$CO " + COTGUI + " $OFF $OFF";
				}
			}

			if(CVP.Change)
			{
				value="";
				decimal CVPT = CVP.CurrentValue;
				string CVPTGUI= decimal.Round(CVPT,3).ToString().Replace(",",".");	// Currentvalue for CVP (GUI)
				CVPT =  decimal.Multiply(CVPT,100);
				int CVPTCL = decimal.ToInt32(CVPT);									// Value for TCL-code
				value=""+CVPTCL;

				if(RuntimeModeController.IsValdaVoMode())
				{
					TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$CVP " + value;
				}
				else
				{
					TCLCodes=TCLCodes + "; " + GUICodeRequestParameter + "$CVP " + CVPTGUI + " $OFF $OFF";
				}
			}

			if(FIO2.Change)
			{
				value="";
				// Gas values are sent through SendMonitorControl in every mode, scaled to
				// hundredths, so an inO2 of 21 % is sent as 2100. The attribute string stores this
				// value unscaled.
				decimal CO2T = decimal.Multiply(FIO2.CurrentValue,100);
				int CO2TCL = decimal.ToInt32(CO2T);
				value=""+CO2TCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$FIO2 " + value;
			}

			if(ETO2.Change)
			{
				value="";
				decimal ETCO2T = decimal.Multiply(ETO2.CurrentValue,100);
				int ETCO2TCL = decimal.ToInt32(ETCO2T);
				value=""+ETCO2TCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$ETO2 " + value;
			}

			if(FIN2O.Change)
			{
				value="";
				decimal FIN2OT = decimal.Multiply(FIN2O.CurrentValue,100);
				int FIN2OTCL = decimal.ToInt32(FIN2OT);
				value=""+FIN2OTCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$FIN2O " + value;
			}

			if(ETN2O.Change)
			{
				value="";
				decimal ETN2OT = decimal.Multiply(ETN2O.CurrentValue,100);
				int ETN2OTCL = decimal.ToInt32(ETN2OT);
				value=""+ETN2OTCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$ETN2O " + value;
			}

			if(FIAnaest.Change)
			{
				value="";
				// An agent value of 1.5 % is sent as 150.
				decimal FIAnaestT = FIAnaest.CurrentValue;
				FIAnaestT =  decimal.Multiply(FIAnaestT,100);
				int FIAnaestTCL = decimal.ToInt32(FIAnaestT);
				value=""+FIAnaestTCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$FIANES " + value;
			}

			if(ETAnaest.Change)
			{
				value="";
				decimal ETAnaestT = ETAnaest.CurrentValue;
				ETAnaestT =  decimal.Multiply(ETAnaestT,100);
				int ETAnaestTCL = decimal.ToInt32(ETAnaestT);
				value=""+ETAnaestTCL;
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$ETANES " + value;
			}

			// TOF and TOF % are sent unscaled, as the displayed value. ICP is sent in the base unit.
			if(TOF.Change)
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$TO4 " + TOF.CurrentValue;

			if(TOFPercent.Change)
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$TO4FR " + TOFPercent.CurrentValue;
			
			if(ICP.Change)
			{
				// ICP is multiplied back to the base unit and truncated, as in getAttributes. With
				// a factor of 1, a displayed 14 is sent as 14.
				TCLCodes=TCLCodes + "; " + TCLCodeRequestParameter + "$ICP " + (int)((double)ICP.CurrentValue*Params.ICPConversionFactor);
			}

			return(TCLCodes);
		}

		public override string getIdentification()
		{	
			// Starts with the translated title plus "§ ". Each changed item then adds a "name =
			// value unit § " segment, in display order rather than stored order.
			string id = Params.resTranslate("titleVitalSignsText") + "§ ";

			if(SPO2.Change)
			{
				id += Params.resTranslate("SpO2Text") + " = " + decimal.Round(SPO2.CurrentValue, 0);
				id += " § ";
			}

			if(CyanosisLimit.Change)
			{
				id += Params.resTranslate("CyanosisLimitText") + " = ";

				if(CyanosisLimit.Change)
					id += CyanosisLimit.CurrentValue;
				else
					id += "-";

				id += " § ";
			}

			if(CO2.Change)
			{
				// etCO2 is rounded to the decimal places that CO2Helper gave the control, followed
				// by the helper's unit text.
				id += Params.resTranslate("etCO2Text") + " = " + decimal.Round(CO2.CurrentValue, CO2.DecimalPlaces) + " " + CO2.UnitLabel + " § ";
			}

			if(CO2FlatLineControl.GetFlatLine() != FlatlineControl.FlatLineID.NO_CHANGE)
			{
				// Any selection other than NO_CHANGE and FLATLINE is described with the
				// no-flatline text.
				id += Params.resTranslate("CO2Text") + " " + ((CO2FlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.FLATLINE) ? (Params.resTranslate("FlatlineTxt")) : (Params.resTranslate("NoflatlineTxt"))) + " § ";
			}

			if(waveFormSlopeControl1.GetChange())
			{
				// The slopes are listed as 1 minus the stored expiration and inspiration, so a
				// stored 0.25 is shown as 0.75.
				id += Params.resTranslate("CO2WaveformText") + " = (" + (1-waveFormSlopeControl1.GetExpiration()) + ")," + "(" + (1-waveFormSlopeControl1.GetInspiration()) + ") § ";
			}


			if(Temp.Change)
			{
				id += Params.resTranslate("tempText") + " = " + decimal.Round(Temp.CurrentValue, 1) + " " + Temp.UnitLabel + " § ";
			}
            
			if(PTemp.Change)
			{
				id += Params.resTranslate("PTempText") + " = " + decimal.Round(PTemp.CurrentValue, 1) + " " + PTemp.UnitLabel + " § ";
			}

			if(CO.Change)
			{
				id += Params.resTranslate("COText") + " = " + decimal.Round(CO.CurrentValue,1) + " " + CO.UnitLabel + " § ";
			}

			if(CVP.Change)
			{
				id += Params.resTranslate("CVPText") + " = " + decimal.Round(CVP.CurrentValue, 1) + " " + CVP.UnitLabel + " § ";
			}

			if(CVPFlatLineControl.GetFlatLine() != FlatlineControl.FlatLineID.NO_CHANGE)
			{
				id += Params.resTranslate("CVPText") + " " + ((CVPFlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.FLATLINE) ? (Params.resTranslate("FlatlineTxt")) : (Params.resTranslate("NoflatlineTxt"))) + " § ";
			}

		
			if(PAPSys.Change)
			{
				id += Params.resTranslate("PAPSysText") + " = " + decimal.Round(PAPSys.CurrentValue, 0) + " " + PAPSys.UnitLabel + " § ";
			}

			if(PAPDia.Change)
			{
				id += Params.resTranslate("PAPDiaText") + " = " + decimal.Round(PAPDia.CurrentValue, 0) + " " + PAPDia.UnitLabel + " § ";
			}

			if(PAWP.Change)
			{
				id += Params.resTranslate("PAWPText") + " = " + decimal.Round(PAWP.CurrentValue, 0) + " " + PAWP.UnitLabel + " § ";
			}

			if(PAPFlatLineControl.GetFlatLine() != FlatlineControl.FlatLineID.NO_CHANGE)
			{
				id += Params.resTranslate("PAPText") + " " + ((PAPFlatLineControl.GetFlatLine() == FlatlineControl.FlatLineID.FLATLINE) ? (Params.resTranslate("FlatlineTxt")) : (Params.resTranslate("NoflatlineTxt"))) + " § ";
			}

		
			if(FIO2.Change)
			{
				id += Params.resTranslate("FiO2Text") + " = " + decimal.Round(FIO2.CurrentValue, 2) + " " + FIO2.UnitLabel + " § ";
			}

			if(ETO2.Change)
			{
				id += Params.resTranslate("ETO2Text") + " = " + decimal.Round(ETO2.CurrentValue, 2) + " " + ETO2.UnitLabel + " § ";
			}


			if(FIN2O.Change)
			{
				id += Params.resTranslate("FiN2OText") + " = " + decimal.Round(FIN2O.CurrentValue, 2) + " " + FIN2O.UnitLabel + " § ";
			}

			if(ETN2O.Change)
			{
				id += Params.resTranslate("ETN2OText") + " = " + decimal.Round(ETN2O.CurrentValue, 2) + " " + ETN2O.UnitLabel + " § ";
			}


			if(FIAnaest.Change)
			{
				id += Params.resTranslate("FiAnestText") + " = " + decimal.Round(FIAnaest.CurrentValue, 2) + " " + FIAnaest.UnitLabel + " § ";
			}

			if(ETAnaest.Change)
			{
				id += Params.resTranslate("ETAnestText") + " = " + decimal.Round(ETAnaest.CurrentValue, 2) + " " + ETAnaest.UnitLabel + " § ";
			}


			if(TOF.Change)
			{
				id += Params.resTranslate("TO4Text") + " = " + decimal.Round(TOF.CurrentValue, 0) + " " + TOF.UnitLabel + " § ";
			}

			if(TOFPercent.Change)
			{
				id += Params.resTranslate("TO4FRText") + " = " + decimal.Round(TOFPercent.CurrentValue, 0) + " " + TOFPercent.UnitLabel + " § ";
			}

			if(ICP.Change)
			{
				id += Params.resTranslate("ICPText") + " = " + decimal.Round(ICP.CurrentValue, 1) + " " + ICP.UnitLabel + " § ";
			}

			// With no segments added, the id equals the bare title prefix and an empty string is
			// returned. Otherwise the trailing " § " (three characters) is cut, so SpO2 95 alone
			// gives "<title>§ <SpO2 text> = 95".
			if(id.Equals(Params.resTranslate("titleVitalSignsText") + "§ "))
				id = "";
			else
				id = id.Substring(0,id.Length-3);

			return(id);
		}

		protected override void onCancel()
		{
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when it exists, then lets the base class
			// release the form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Both temperature boxes run the same check once their value has passed validation, so any
		/// rule linking Tblood and Tperi lives in checkTbloodTperiRelation.
		/// </summary>
		private void Temp_Validated(object sender, EventArgs e)
		{
			checkTbloodTperiRelation();
		}

		private void PTemp_Validated(object sender, EventArgs e)
		{
			checkTbloodTperiRelation();
		}

		private void checkTbloodTperiRelation()
		{
		}
	}
}
