/*
 * Runs a scenario dialog where the user picks a monitored parameter, a comparison sign and a
 * limit, and saves the choice as a semicolon-separated attribute string of internal name, sign
 * text and limit. The constructor fills the combo box with ParameterItem objects, each holding its
 * own range, step, decimal places and current value, with other defaults in SimBaby mode. Picking
 * an item loads its settings into limitUpDown, and edits to limitUpDown are written back into that
 * item. getAttributes turns the shown value into the stored form, and UnPackAttributes turns it
 * back. setAttributes keeps a snapshot of the attribute string so onCancel can restore it.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// GUI element for an event triggered when a parameter crosses a limit
	/// </summary>
	public class ParameterLimitsEvent : ScenarioElement
	{
		private System.Windows.Forms.Label parameterLabel;
		private System.Windows.Forms.ComboBox parameterComboBox;
		private System.Windows.Forms.ListBox signListBox;
		private System.Windows.Forms.Label unitLabel;
		private System.Windows.Forms.NumericUpDown limitUpDown;
		/// <summary>
		/// unSelectedFont is the form's own Font; selectedFont is a bold font at 1.5 times that
		/// size, built in InitializeCustomComponents. The owner-drawn sign list uses both.
		/// </summary>
		private Font unSelectedFont;
		private Font selectedFont;


		/// <summary>
		/// Kept in a field so that parameterComboBox_SelectedIndexChanged can detach and reattach
		/// this exact delegate while it sets limitUpDown from code.
		/// </summary>
		private EventHandler limitValueChangeHandler;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Item whose range and value drive limitUpDown and receive its edits. It stays null until
		/// the combo box first raises SelectedIndexChanged, and getAttributes and getIdentification
		/// dereference it.
		/// </summary>
		private ParameterItem selectedParameterItem = null;

		

		public ParameterLimitsEvent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Respiratory rate range and default; SimBaby mode raises them from 60/12 to 100/28.
			// The same locals are reused for the later parameters' defaults.
			decimal maxResp = new decimal(60);
			decimal defaultMaxMinResp = new decimal(12);
			if(RuntimeModeController.IsSimBabyMode())
			{
				defaultMaxMinResp = new decimal(28);
				maxResp = new decimal(100);
			}
			// Arguments are display name, abbreviation, internal name, unit, variable, max, min,
			// decimal places, step, default and current value. Default and current start equal.
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("labelRespRateText") , Params.resTranslate("rrText"), "RR", Params.resTranslate("breathsPerMinuteText"),
				"RR", maxResp, 0, 0, 1, defaultMaxMinResp, defaultMaxMinResp));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("SpO2Text") , Params.resTranslate("SpO2Text"), "SPO2", "%",
				"$SPO2", 100, 0, 0, 1, 98, 98));
			
			// Heart rate: maximum 220 and default 80, or 320 and 120 in SimBaby mode.
			maxResp = new decimal(220);
			defaultMaxMinResp = new decimal(80);
			if(RuntimeModeController.IsSimBabyMode())
			{
				defaultMaxMinResp = new decimal(120)   ;
				maxResp = new decimal(320);
			}
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("heartRateText") , Params.resTranslate("hrText"), "HR", Params.resTranslate("beatsPerMinuteText"),
				"HR", maxResp, 0, 0, 1, defaultMaxMinResp, defaultMaxMinResp));
			defaultMaxMinResp = new decimal(120);
			if(RuntimeModeController.IsSimBabyMode())
			{
				defaultMaxMinResp = new decimal(94);
			}
			// Systolic pressure moves in steps of 2 with no decimals, between 0 and 300.
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("bloodPressureSysText") , Params.resTranslate("bpSysText"), "BPSys", Params.resTranslate("mmHgText"),
				"BPSys", 300, 0, 0, 2, defaultMaxMinResp, defaultMaxMinResp));
			defaultMaxMinResp = new decimal(80);
			if(RuntimeModeController.IsSimBabyMode())
			{
				defaultMaxMinResp = new decimal(66);
			}
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("bloodPressureDiaText") , Params.resTranslate("bpDiaText"), "BPDia", Params.resTranslate("mmHgText"),
				"BPDia", 300, 0, 0, 2, defaultMaxMinResp, defaultMaxMinResp));

			defaultMaxMinResp = new decimal(25);
			if(RuntimeModeController.IsSimBabyMode()) defaultMaxMinResp = new decimal(15);
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("PAPSysTextLong") , Params.resTranslate("PAPSysText"), "PAPSys", Params.resTranslate("mmHgText"),
				"PAPSys", 100, 0, 0, 1, defaultMaxMinResp, defaultMaxMinResp));
			defaultMaxMinResp = new decimal(10);
			if(RuntimeModeController.IsSimBabyMode()) defaultMaxMinResp = new decimal(5);
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("PAPDiaTextLong") , Params.resTranslate("PAPDiaText"), "PAPDia", Params.resTranslate("mmHgText"),
				"PAPDia", 100, 0, 0, 1, defaultMaxMinResp, defaultMaxMinResp));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("PAWPTextLong") , Params.resTranslate("PAWPText"), "PAWP", Params.resTranslate("mmHgText"),
				"PAWP", 100, 0, 0, 1, 9, 9));
			
			// Temperature step is 0.1 in Celsius and 0.2 when temperatures are shown in
			// Fahrenheit.
			decimal TStep = 0.1m;
			if(Params.TempInFahrenheit)
			{
				TStep = 0.2m;
			}
			// Range 20 to 45 and default 37.2 are given in Celsius.
			// TemperatureInCelsiusParameterItem converts them in its constructor when Fahrenheit
			// is on, so 45 becomes 113.0.
			parameterComboBox.Items.Add(new TemperatureInCelsiusParameterItem(Params.TempInFahrenheit, Params.resTranslate("temperatureText") , Params.resTranslate("tempText"), "TEMP", Params.TempInFahrenheit ? Params.resTranslate("degreeFahrenheitText") : Params.resTranslate("degreeCelsiusText"),
				"$TEMP", 45, 20, 1, TStep, 37.2m, 37.2m));
			parameterComboBox.Items.Add(new TemperatureInCelsiusParameterItem(Params.TempInFahrenheit, Params.resTranslate("temperaturePeripheralText") , Params.resTranslate("PTempText"), "PTEMP", Params.TempInFahrenheit ? Params.resTranslate("degreeFahrenheitText") : Params.resTranslate("degreeCelsiusText"),
				"$PTEMP", 45, 20, 1, TStep, 36.1m, 36.1m));
			// CO2 range, unit, step and default all come from CO2Helper. The item returns the
			// stored form of its value through InternalValue.
			parameterComboBox.Items.Add(new PressureInmmHgParameterItem(Params.resTranslate("etCO2Text") , Params.resTranslate("etCO2Text"), "CO2", CO2Helper.CO2UnitText,
				"$CO2", CO2Helper.Maximum, CO2Helper.Minimum, CO2Helper.DecimalPlaces, CO2Helper.Step, CO2Helper.DefaultValue, CO2Helper.DefaultValue));
			
			defaultMaxMinResp = 5.6m;
			if(RuntimeModeController.IsSimBabyMode())
			{
				defaultMaxMinResp = 1.6m;
			}
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("cardiacOutputText"), Params.resTranslate("COText"), "CO", Params.resTranslate("literPerMinText"), 
				"$CO", 12, 0, 1, 0.1m, defaultMaxMinResp, defaultMaxMinResp));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("centralVenousPressureText") , Params.resTranslate("CVPText"), "CVP", Params.resTranslate("mmHgText"),
				"$CVP", 100, 0, 1, 0.2m, 6, 6));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("FiO2Text") , Params.resTranslate("FiO2Text"), "FIO2", "%",
				"$FIO2", 100, 0, 0, 1, 21, 21));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("ETO2Text") , Params.resTranslate("ETO2Text"), "ETO2", "%",
				"$ETO2", 100, 0, 0, 1, 16, 16));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("FiN2OText") , Params.resTranslate("FiN2OText"), "FIN2O", "%",
				"$FIN2O", 100, 0, 0, 2, 0, 0));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("ETN2OText") , Params.resTranslate("ETN2OText"), "ETN2O", "%",
				"$ETN2O", 100, 0, 0, 1, 0, 0));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("FiAnestText") , Params.resTranslate("FiAnestText"), "FIANES", "%",
				"$FIANES", 20, 0, 1, 0.1m, 0, 0));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("ETAnestText") , Params.resTranslate("ETAnestText"), "ETANES", "%",
				"$ETANES", 20, 0, 1, 0.2m, 0, 0));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("TO4Text") , Params.resTranslate("TO4Text"), "TOF", "",
				"$TOF", 4, 0, 0, 1, 4, 4));
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("TO4FRText") , Params.resTranslate("TO4FRText"), "TOF4FR", "%",
				"$TOF4FR", 100, 0, 0, 1, 100, 100));
			// ICP bounds are 95 and 5 divided by Params.ICPConversionFactor, and the default is
			// floor(14 / factor). With a factor of 1 that gives 95, 5 and 14. The values pass
			// through double, so a bound can be fractional even with 0 decimal places.
			parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("ICPText") , Params.resTranslate("ICPText"), "ICP", Params.resTranslate(Params.ICPUnit), 
				"$ICP", (decimal)(95d / Params.ICPConversionFactor), (decimal)(5d / Params.ICPConversionFactor), 0, 1, (decimal)Math.Floor(14d / Params.ICPConversionFactor), (decimal)Math.Floor(14d / Params.ICPConversionFactor)));
			// These two items exist only in SimMom mode. In any other mode an attribute naming
			// them matches no item, and the first item stays selected.
			if(RuntimeModeController.IsSimMomMode())
			{
				parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("FetalHeartRate"), Params.resTranslate("FetalHeartRateAbbreviated"), "FHR", Params.resTranslate("beatsPerMinuteText"),
					"$FHR", 240, 0, 0, 1, 140, 140));
				parameterComboBox.Items.Add(new ParameterItem(Params.resTranslate("UterineContraction"), Params.resTranslate("UterineContractionAbbreviated"), "UTCON", Params.resTranslate("mmHgText"),
					"$UTCON", 150, 0, 0, 1, 15, 15));
			}


			// InitializeCustomComponents must run after the list is filled, because it selects
			// index 0 of the combo box.
			AdjustLayout();
			InitializeCustomComponents();
		}

		private void InitializeCustomComponents()
		{
			this.Text = Params.resTranslate("titleParameterLimitEvent");
			parameterLabel.Text = Params.resTranslate("selectParameterLabelText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

			// Bold font at 1.5 times the form font, used only for the selected sign.
			selectedFont = new Font (this.Font.FontFamily.Name, (float) (1.5 * this.Font.Size), FontStyle.Bold);
			unSelectedFont = this.Font;

			// Attached here rather than in the designer code, so that the selection handler can
			// remove this same instance by reference.
			limitValueChangeHandler = new EventHandler(limitUpDown_ValueChanged);
			limitUpDown.ValueChanged += limitValueChangeHandler;

			// Setting index 0 raises SelectedIndexChanged, which sets selectedParameterItem and
			// loads the first item's range and value into limitUpDown.
			parameterComboBox.SelectedIndex = 0;
			signListBox.SelectedIndex = 0;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// selectedFont was created by this class; unSelectedFont is the form's own Font and is
			// not disposed here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					selectedFont.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParameterLimitsEvent));
			this.parameterLabel = new System.Windows.Forms.Label();
			this.parameterComboBox = new System.Windows.Forms.ComboBox();
			this.signListBox = new System.Windows.Forms.ListBox();
			this.limitUpDown = new System.Windows.Forms.NumericUpDown();
			this.unitLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.limitUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.parameterComboBox);
			this.contentPanel.Controls.Add(this.unitLabel);
			this.contentPanel.Controls.Add(this.limitUpDown);
			this.contentPanel.Controls.Add(this.signListBox);
			this.contentPanel.Controls.Add(this.parameterLabel);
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
			// parameterLabel
			// 
			this.parameterLabel.AccessibleDescription = resources.GetString("parameterLabel.AccessibleDescription");
			this.parameterLabel.AccessibleName = resources.GetString("parameterLabel.AccessibleName");
			this.parameterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parameterLabel.Anchor")));
			this.parameterLabel.AutoSize = ((bool)(resources.GetObject("parameterLabel.AutoSize")));
			this.parameterLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parameterLabel.Dock")));
			this.parameterLabel.Enabled = ((bool)(resources.GetObject("parameterLabel.Enabled")));
			this.parameterLabel.Font = ((System.Drawing.Font)(resources.GetObject("parameterLabel.Font")));
			this.parameterLabel.Image = ((System.Drawing.Image)(resources.GetObject("parameterLabel.Image")));
			this.parameterLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("parameterLabel.ImageAlign")));
			this.parameterLabel.ImageIndex = ((int)(resources.GetObject("parameterLabel.ImageIndex")));
			this.parameterLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parameterLabel.ImeMode")));
			this.parameterLabel.Location = ((System.Drawing.Point)(resources.GetObject("parameterLabel.Location")));
			this.parameterLabel.Name = "parameterLabel";
			this.parameterLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parameterLabel.RightToLeft")));
			this.parameterLabel.Size = ((System.Drawing.Size)(resources.GetObject("parameterLabel.Size")));
			this.parameterLabel.TabIndex = ((int)(resources.GetObject("parameterLabel.TabIndex")));
			this.parameterLabel.Text = resources.GetString("parameterLabel.Text");
			this.parameterLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("parameterLabel.TextAlign")));
			this.parameterLabel.Visible = ((bool)(resources.GetObject("parameterLabel.Visible")));
			// 
			// parameterComboBox
			// 
			this.parameterComboBox.AccessibleDescription = resources.GetString("parameterComboBox.AccessibleDescription");
			this.parameterComboBox.AccessibleName = resources.GetString("parameterComboBox.AccessibleName");
			this.parameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parameterComboBox.Anchor")));
			this.parameterComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("parameterComboBox.BackgroundImage")));
			this.parameterComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parameterComboBox.Dock")));
			this.parameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.parameterComboBox.DropDownWidth = 186;
			this.parameterComboBox.Enabled = ((bool)(resources.GetObject("parameterComboBox.Enabled")));
			this.parameterComboBox.Font = ((System.Drawing.Font)(resources.GetObject("parameterComboBox.Font")));
			this.parameterComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parameterComboBox.ImeMode")));
			this.parameterComboBox.IntegralHeight = ((bool)(resources.GetObject("parameterComboBox.IntegralHeight")));
			this.parameterComboBox.ItemHeight = ((int)(resources.GetObject("parameterComboBox.ItemHeight")));
			this.parameterComboBox.Location = ((System.Drawing.Point)(resources.GetObject("parameterComboBox.Location")));
			this.parameterComboBox.MaxDropDownItems = ((int)(resources.GetObject("parameterComboBox.MaxDropDownItems")));
			this.parameterComboBox.MaxLength = ((int)(resources.GetObject("parameterComboBox.MaxLength")));
			this.parameterComboBox.Name = "parameterComboBox";
			this.parameterComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parameterComboBox.RightToLeft")));
			this.parameterComboBox.Size = ((System.Drawing.Size)(resources.GetObject("parameterComboBox.Size")));
			this.parameterComboBox.TabIndex = ((int)(resources.GetObject("parameterComboBox.TabIndex")));
			this.parameterComboBox.Text = resources.GetString("parameterComboBox.Text");
			this.parameterComboBox.Visible = ((bool)(resources.GetObject("parameterComboBox.Visible")));
			this.parameterComboBox.SelectedIndexChanged += new System.EventHandler(this.parameterComboBox_SelectedIndexChanged);
			// 
			// signListBox
			// 
			this.signListBox.AccessibleDescription = resources.GetString("signListBox.AccessibleDescription");
			this.signListBox.AccessibleName = resources.GetString("signListBox.AccessibleName");
			this.signListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("signListBox.Anchor")));
			this.signListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("signListBox.BackgroundImage")));
			this.signListBox.ColumnWidth = ((int)(resources.GetObject("signListBox.ColumnWidth")));
			this.signListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("signListBox.Dock")));
			this.signListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.signListBox.Enabled = ((bool)(resources.GetObject("signListBox.Enabled")));
			this.signListBox.Font = ((System.Drawing.Font)(resources.GetObject("signListBox.Font")));
			this.signListBox.HorizontalExtent = ((int)(resources.GetObject("signListBox.HorizontalExtent")));
			this.signListBox.HorizontalScrollbar = ((bool)(resources.GetObject("signListBox.HorizontalScrollbar")));
			this.signListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("signListBox.ImeMode")));
			this.signListBox.IntegralHeight = ((bool)(resources.GetObject("signListBox.IntegralHeight")));
			this.signListBox.ItemHeight = ((int)(resources.GetObject("signListBox.ItemHeight")));
			this.signListBox.Items.AddRange(new object[] {
															 resources.GetString("signListBox.Items"),
															 resources.GetString("signListBox.Items1")});
			this.signListBox.Location = ((System.Drawing.Point)(resources.GetObject("signListBox.Location")));
			this.signListBox.MultiColumn = true;
			this.signListBox.Name = "signListBox";
			this.signListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("signListBox.RightToLeft")));
			this.signListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("signListBox.ScrollAlwaysVisible")));
			this.signListBox.Size = ((System.Drawing.Size)(resources.GetObject("signListBox.Size")));
			this.signListBox.TabIndex = ((int)(resources.GetObject("signListBox.TabIndex")));
			this.signListBox.Visible = ((bool)(resources.GetObject("signListBox.Visible")));
			this.signListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.signListBox_DrawItem);
			this.signListBox.SelectedIndexChanged += new System.EventHandler(this.signListBox_SelectedIndexChanged);
			// 
			// limitUpDown
			// 
			this.limitUpDown.AccessibleDescription = resources.GetString("limitUpDown.AccessibleDescription");
			this.limitUpDown.AccessibleName = resources.GetString("limitUpDown.AccessibleName");
			this.limitUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("limitUpDown.Anchor")));
			this.limitUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("limitUpDown.Dock")));
			this.limitUpDown.Enabled = ((bool)(resources.GetObject("limitUpDown.Enabled")));
			this.limitUpDown.Font = ((System.Drawing.Font)(resources.GetObject("limitUpDown.Font")));
			this.limitUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("limitUpDown.ImeMode")));
			this.limitUpDown.Location = ((System.Drawing.Point)(resources.GetObject("limitUpDown.Location")));
			this.limitUpDown.Name = "limitUpDown";
			this.limitUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("limitUpDown.RightToLeft")));
			this.limitUpDown.Size = ((System.Drawing.Size)(resources.GetObject("limitUpDown.Size")));
			this.limitUpDown.TabIndex = ((int)(resources.GetObject("limitUpDown.TabIndex")));
			this.limitUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("limitUpDown.TextAlign")));
			this.limitUpDown.ThousandsSeparator = ((bool)(resources.GetObject("limitUpDown.ThousandsSeparator")));
			this.limitUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("limitUpDown.UpDownAlign")));
			this.limitUpDown.Visible = ((bool)(resources.GetObject("limitUpDown.Visible")));
			this.limitUpDown.Leave += new System.EventHandler(this.limitUpDown_Leave);
			// 
			// unitLabel
			// 
			this.unitLabel.AccessibleDescription = resources.GetString("unitLabel.AccessibleDescription");
			this.unitLabel.AccessibleName = resources.GetString("unitLabel.AccessibleName");
			this.unitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("unitLabel.Anchor")));
			this.unitLabel.AutoSize = ((bool)(resources.GetObject("unitLabel.AutoSize")));
			this.unitLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("unitLabel.Dock")));
			this.unitLabel.Enabled = ((bool)(resources.GetObject("unitLabel.Enabled")));
			this.unitLabel.Font = ((System.Drawing.Font)(resources.GetObject("unitLabel.Font")));
			this.unitLabel.Image = ((System.Drawing.Image)(resources.GetObject("unitLabel.Image")));
			this.unitLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("unitLabel.ImageAlign")));
			this.unitLabel.ImageIndex = ((int)(resources.GetObject("unitLabel.ImageIndex")));
			this.unitLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("unitLabel.ImeMode")));
			this.unitLabel.Location = ((System.Drawing.Point)(resources.GetObject("unitLabel.Location")));
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("unitLabel.RightToLeft")));
			this.unitLabel.Size = ((System.Drawing.Size)(resources.GetObject("unitLabel.Size")));
			this.unitLabel.TabIndex = ((int)(resources.GetObject("unitLabel.TabIndex")));
			this.unitLabel.Text = resources.GetString("unitLabel.Text");
			this.unitLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("unitLabel.TextAlign")));
			this.unitLabel.Visible = ((bool)(resources.GetObject("unitLabel.Visible")));
			// 
			// ParameterLimitsEvent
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
			this.Name = "ParameterLimitsEvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.limitUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Draws the sign list by hand. The selected entry gets the highlight fill, a 3-pixel gold
		/// border and the large bold font; other entries get gray text on white. Text is centered
		/// both ways in the item's rectangle.
		/// </summary>
		private void signListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			
			Pen border = new Pen(Brushes.Gold, 3);
			Rectangle borderRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);	
		
			// Draw the selected item highlighted with a gold border and a larger font.
			if (signListBox.SelectedIndex == e.Index)
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				e.Graphics.DrawRectangle(border, e.Bounds);
				if (selectedFont != null)
					e.Graphics.DrawString(signListBox.Items[e.Index].ToString(), selectedFont, SystemBrushes.HighlightText, signListBox.GetItemRectangle(e.Index), sf);
			}
			// Draw the other items in gray on white.
			else
			{
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
				if (unSelectedFont != null)
					e.Graphics.DrawString(signListBox.Items[e.Index].ToString(), unSelectedFont, Brushes.Gray, signListBox.GetItemRectangle(e.Index), sf);
			}
		}

		private void signListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Painting depends on which entry is selected, so the whole list is redrawn so the
			// previously selected entry also loses its highlight.
			signListBox.Invalidate();
		}

		private void parameterComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// -1 means nothing is selected; there is then no item to load.
			if(parameterComboBox.SelectedIndex == -1)
			{
				return;
			}
			// Setting Maximum, Minimum or Value below can raise ValueChanged. With the handler
			// detached, a value clamped to the old range is not written into the new item's
			// CurrentValue.
			limitUpDown.ValueChanged -= limitValueChangeHandler;
			selectedParameterItem = ((ParameterItem) parameterComboBox.Items[parameterComboBox.SelectedIndex]);
			limitUpDown.Maximum = selectedParameterItem.Max;
			limitUpDown.Minimum = selectedParameterItem.Min;
			limitUpDown.Increment = selectedParameterItem.Step;
			limitUpDown.DecimalPlaces = selectedParameterItem.DecimalPlaces;
			// Each item keeps its own CurrentValue, so switching parameters back and forth brings
			// back the limit entered for each one.
			limitUpDown.Value = selectedParameterItem.CurrentValue;
			unitLabel.Text = selectedParameterItem.Unit;
			limitUpDown.ValueChanged += limitValueChangeHandler;
		}

		/// <summary>
		/// Event Handler for changed limit value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void limitUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The CurrentValue setter clamps to the item's min and max, so the item never holds an
			// out-of-range limit.
			if(selectedParameterItem != null)
				selectedParameterItem.CurrentValue = limitUpDown.Value;
		}

		/// <summary>
		/// This is necessary because for some reason the ValueChanged event the NumericUpDown handles when it loses focus is not fired
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void limitUpDown_Leave(object sender, EventArgs e)
		{
			// Writes the value the same way as limitUpDown_ValueChanged when the control loses
			// focus.
			if(selectedParameterItem != null)
				selectedParameterItem.CurrentValue = limitUpDown.Value;
		}

		/// <summary>
		/// see base
		/// </summary>
		/// <returns></returns>
		public override bool isEventType()
		{
			// Marks this element as an event rather than an action.
			return true;
		}

		/// <summary>
		/// see base
		/// </summary>
		/// <param name="attributes"></param>
		public override void UnPackAttributes(string attributes)
		{

			// Null is treated as an empty string. The reset to index 0 makes a missing or unknown
			// parameter fall back to the first item.
			if(attributes == null)
				attributes = "";

			parameterComboBox.SelectedIndex = 0;
			// The expected format is parameter;sign;limit, and each part is optional from the end.
			SupportClass.Tokenizer attrTokens = new SupportClass.Tokenizer(attributes, ";");
			string parameter = "";
			string token = "";
			int decimals = 0;
			try 
			{
				// Items are searched by InternalName with a case-sensitive Equals. If nothing
				// matches, parameter stays empty and decimals stays 0, so the limit is rounded to
				// a whole number and not converted.
				if (attrTokens.HasMoreTokens())
				{
					//Parameter
					token = attrTokens.NextToken();
					int index = 0;
					foreach(ParameterItem pi in parameterComboBox.Items)
					{
						if(pi.InternalName.Equals(token))
						{
							parameterComboBox.SelectedIndex = index;
							parameter = token;
							decimals = pi.DecimalPlaces;
							break;
						}
						index++;
					}					
				}
				
				if (attrTokens.HasMoreTokens())
				{
					//Sign
					token = attrTokens.NextToken();
					// ">" selects the list's second entry and "<" its first. Any other text leaves
					// the current sign unchanged.
					if(token.Equals(">"))
						signListBox.SelectedIndex = 1;
					else if(token.Equals("<"))
						signListBox.SelectedIndex = 0;
				}

				if (attrTokens.HasMoreTokens())
				{
					//Limit
					token = attrTokens.NextToken();
					// due to historic reasons the dot is now the english radix. (e.g. 80.1) Accept comma for compability.
					token = token.Replace(".",System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
					// Both '.' and ',' become the current culture's decimal separator before
					// parsing, so "80.1" and "80,1" both read as 80.1.
					token = token.Replace(",",System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
					// Converts from the stored form to the shown units. For example FIO2 "0,21"
					// becomes 0.21 and then 21.
					decimal limit = decimal.Parse(convertToGUIValues(parameter,token));
					// Rounded to the item's decimal places. Setting Value raises ValueChanged,
					// which stores it in the item. A value outside the control's Minimum and
					// Maximum throws, and the catch below handles it.
					limit = decimal.Round(limit,decimals);
					limitUpDown.Value = limit;
				}
			} 
			catch (Exception ex) 
			{
				// Any parse or range failure is only written to the console. A parameter and sign
				// already applied stay selected.
				System.Console.WriteLine("Something went wrong in ParameterLimitsEvent.UnPackAttributes(string attr)");
				System.Console.WriteLine(ex.Message);
			}
		}
		
		/// <summary>
		/// Turns a stored value into display units. Gas fractions are multiplied by 100, ICP is
		/// divided by the conversion factor through double, and temperature goes from Celsius to
		/// Fahrenheit only in Fahrenheit mode, so 37 becomes 98.6. Other parameters are returned as
		/// given.
		/// </summary>
		private string convertToGUIValues(string param, string val)
		{
			decimal v = decimal.Parse(val);
			if (param.Equals("ETO2") || param.Equals("ETN2O")
				|| param.Equals("FIO2") || param.Equals("FIN2O"))
			{
				return decimal.Multiply(v, new decimal(100)).ToString();
			}
			else if (param.Equals("ICP"))
			{
				return ((decimal)(double)((double) v / Params.ICPConversionFactor)).ToString();
			}
			else if ((param.Equals("TEMP") || param.Equals("PTEMP")) && Params.TempInFahrenheit)
			{
				// Temperatures are stored in Celsius and shown in Fahrenheit when that mode is set.
				return (decimal.Multiply(v, 9m) / 5m + 32m).ToString();
			}
			return val;				
		}
		
		/// <summary>
		/// Reverses convertToGUIValues for gases and ICP only, for example FIO2 21 becomes 0.21.
		/// Temperature and CO2 have already been converted by the item's InternalValue before this
		/// call.
		/// </summary>
		private string convertFromGUIValues(string param, string val)
		{
			decimal v = decimal.Parse(val);
			if (param.Equals("ETO2") || param.Equals("ETN2O")
				|| param.Equals("FIO2") || param.Equals("FIN2O"))
			{
				return decimal.Divide(v, new decimal(100)).ToString();
			}
			else if (param.Equals("ICP"))
			{
				return ((decimal)(double)((double)v * Params.ICPConversionFactor)).ToString();
			}
			return val;				
		}
				
		
		/// <summary>
		/// see base
		/// </summary>
		public override void setAttributes()
		{
			// Snapshot that onCancel restores when the dialog is cancelled.
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// see base
		/// </summary>
		protected override void onCancel()
		{
			// Rebuilds all controls and the current item's value from the snapshot, through the
			// same parsing used for loading.
			UnPackAttributes(theCancelAttributes);
		}

		/// <summary>
		/// see base
		/// </summary>
		public override void onExit()
		{
			base.onExit();
		}

		/// <summary>
		/// see base
		/// </summary>
		/// <returns>attributes string</returns>
		public override string getAttributes()
		{
			// InternalValue gives Celsius for temperature items and the CO2Helper storage form for
			// CO2 items, and the next call converts gases and ICP. FIO2 at 21 is written as 0,21.
			string limitVal = selectedParameterItem.InternalValue.ToString();
			limitVal = convertFromGUIValues(selectedParameterItem.InternalName,limitVal);
			// Replacing with comma here, should always be a comma to keep it consistent and allow understandable scenarios done with any codeset.
			limitVal = limitVal.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,",");

			string attrStr = selectedParameterItem.InternalName + ";" + (string)
				signListBox.SelectedItem + ";" + limitVal ;

			return attrStr;
		}

		/// <summary>
		/// @see base
		/// </summary>
		/// <returns></returns>
		public override string getIdentification()
		{
			// Unlike getAttributes, this shows the value in display units, for example heart rate,
			// sign text, 80 and the unit text.
			string val = selectedParameterItem.CurrentValue.ToString();
			string identification = selectedParameterItem.Abbrev + " " + (string)signListBox.SelectedItem + 
				" " + val + " " + selectedParameterItem.Unit;
			return identification;			
		}
		/// <summary>
		/// see base
		/// </summary>
		/// <returns></returns>
		public override string getAssociatedCode()
		{
			// This element contributes a constant TCL false expression as its code.
			return TCLCodeGenerator.TCLFalse();
		}

		/// <summary>
		/// Represents a parameter
		/// </summary>
		internal class ParameterItem
		{
			/// <summary>
			/// The fields are protected internal so that subclass constructors can rewrite max, min
			/// and the values directly, without the clamping setters.
			/// </summary>
			protected internal string name;
			protected internal string abbreviation;
			protected internal string internalName;
			protected internal decimal max;
			protected internal decimal min;
			protected internal decimal step;
			protected internal int decimalPlaces;
			protected internal decimal defaultValue;
			protected internal decimal currentValue;
			protected internal string unit;
			protected internal string variable;

			internal virtual string Name 
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			internal virtual string Abbrev
			{
				get
				{
					return abbreviation;
				}
				set
				{
					abbreviation = value;
				}
			}

			internal virtual string InternalName
			{
				get
				{
					return internalName;
				}
				set
				{
					internalName = value;
				}
			}

			internal virtual decimal Max
			{
				get
				{
					return max;
				}
				set
				{
					max = value;
					// Raising max to min keeps max >= min; with min 10, setting Max to 5 gives 10.
					if(max < min)
						max = min;
				}
			}

			internal virtual decimal Min
			{
				get
				{
					return min;
				}
				set
				{
					min = value;
					// Mirror of the Max setter: with max 10, setting Min to 20 gives 10.
					if(min > max)
						min = max;
				}
			}

			internal virtual decimal Step
			{
				get
				{
					return step;
				}
				set
				{
					step = value;
				}
			}

			internal virtual int DecimalPlaces
			{
				get
				{
					return decimalPlaces;
				}
				set
				{
					decimalPlaces = value;
				}
			}
			
			internal virtual decimal DefaultValue
			{
				get
				{
					return defaultValue;
				}
				set
				{
					defaultValue = value;
					
				}
			}
			internal virtual decimal CurrentValue
			{
				get
				{
					return currentValue;
				}
				set
				{
					currentValue = value;
					// The max check runs before the min check; with range 0 to 60, a value of 75
					// becomes 60.
					if(currentValue > max)
						currentValue = max;
					if(currentValue < min)
						currentValue = min;
				}
			}
			
			/// <summary>
			/// Returns the current value according to the internal parameter value representation.
			/// </summary>
			protected internal virtual decimal InternalValue
			{
				get
				{
					// The base class returns the shown value unchanged; the subclasses override
					// this to give the stored form.
					return currentValue;
				}
			}
			

			internal virtual string Variable
			{
				get
				{
					return variable;
				}
			}

			internal virtual string Unit
			{
				get
				{
					return unit;
				}
			}

			/// <summary>
			/// Assigns the fields directly, so no clamping happens here; a current value outside
			/// the range is kept as given.
			/// </summary>
			internal ParameterItem(string _name, string _abbrev, string _internalName, string _unit, string _variable, 
				decimal _max,decimal _min, int _decimalPlaces, decimal _step, decimal _DefaultValue, decimal _CurrentValue)
			{
				name = _name;
				abbreviation = _abbrev;
				internalName = _internalName;
				unit = _unit;
				variable = _variable;
				max = _max;
				min = _min;
				step = _step;
				decimalPlaces = _decimalPlaces;
				defaultValue = _DefaultValue;
				currentValue = _CurrentValue;
			}

			/// <summary>
			/// Returns the name (the ItemText shown in the ComboBox)
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// The combo box shows each item by this text.
				return Name;
			}
		}

		/// <summary>
		/// This class supports convertion into celsius when the interface wants to use Fahrenheit
		/// </summary>
		internal class TemperatureInCelsiusParameterItem : ParameterItem
		{
			/// <summary>
			/// Captured once at construction; the item does not follow later changes to
			/// Params.TempInFahrenheit.
			/// </summary>
			private bool tempInFahrenheit;

			protected internal override decimal InternalValue
			{
				get
				{
					// In Fahrenheit mode the shown value is converted back, so 98.6 gives 37.0 at
					// one decimal place.
					if(tempInFahrenheit)
						return convertToCelsius(currentValue);
					else
						return currentValue;					
				}
			}
			
			/// <summary>
			/// Converts the specified value from celsius to fahrenheit.
			/// </summary>
			/// <param name="celsius"></param>
			/// <returns></returns>
			private decimal convertToFahrenheit(decimal celsius)
			{
				// Uses float arithmetic, then rounds to decimalPlaces. 37.2 gives 98.96, which
				// rounds to 99.0; 20 gives 68.0.
				float cVal = ((float) celsius*9/5) + 32;
				
				return decimal.Round((decimal) cVal,decimalPlaces);
			}

			/// <summary>
			/// Converts the specified value from fahrenheit to celsius.
			/// </summary>
			/// <param name="fahrenheit"></param>
			/// <returns></returns>
			private decimal convertToCelsius(decimal fahrenheit)
			{
				float cVal = ((float) fahrenheit - 32) * 5/9 ;
				
				return decimal.Round((decimal) cVal,decimalPlaces);
			}
			internal TemperatureInCelsiusParameterItem(bool _tempInFahrenheit, string _name, string _abbrev, string _internalName, string _unit, string _variable, 
				decimal _max,decimal _min, int _decimalPlaces, decimal _step, decimal _DefaultValue, decimal _CurrentValue) 
				: base( _name,  _abbrev, _internalName,  _unit,  _variable, 
				_max,_min, _decimalPlaces,  _step, _DefaultValue, _CurrentValue)
			{
			
				// The base constructor has already set decimalPlaces, which both conversions use
				// for rounding. All four fields are converted so the range and the values share
				// one unit.
				tempInFahrenheit = _tempInFahrenheit;
				if(_tempInFahrenheit)
				{
					max = convertToFahrenheit(max);
					min = convertToFahrenheit(min);
					currentValue = convertToFahrenheit(currentValue);
					defaultValue = convertToFahrenheit(defaultValue);			
				}
			}
		}

		internal class PressureInmmHgParameterItem : ParameterItem
		{
			protected internal override decimal InternalValue
			{
				get
				{					
					// CO2 is shown in the unit CO2Helper presents, and this returns the form
					// CO2Helper uses for storage.
					return CO2Helper.presentationToStorage(currentValue);										
				}
			}
			internal PressureInmmHgParameterItem(string _name, string _abbrev, string _internalName, string _unit, string _variable, 
				decimal _max,decimal _min, int _decimalPlaces, decimal _step, decimal _DefaultValue, decimal _CurrentValue) 
				: base( _name,  _abbrev, _internalName,  _unit,  _variable, 
				_max,_min, _decimalPlaces,  _step, _DefaultValue, _CurrentValue)
			{
			
			}
		}
	}
}
