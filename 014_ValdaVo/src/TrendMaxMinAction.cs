/*
 * Builds a dialog that lets a scenario set an optional new maximum and minimum for each trend
 * curve, and turns those choices to and from a semicolon-separated attribute string. The
 * constructor loads curve definitions through a TrendParamReader cached in static fields. It then
 * creates one label, unit label and MaxMinControl per curve from the reader's rows, and falls back
 * to adding the designer-built controls if a row is missing. Each dynamic control is stored in
 * maxMinControlArray at its curve number. UnPackAttributes, getAttributes and getIdentification
 * walk that array by the same number, so token position, curve id and array index must stay
 * aligned. Values are converted from stored units for display for CO2, temperature, ICP and four
 * fixed curve positions, and converted back on save.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MaxMinControl;

namespace ValdaVo 
{
	/// <summary>
	/// Create a Trend MaxMin Action.
	/// On some less beneficiary positions "throw or catch" notation is used because of physical limits and to ease error-tracing.
	/// </summary>
	public class TrendMaxMinAction : ScenarioElement
	{
		/// <summary>MaxMinControl array to store all controls</summary>
		private MaxMinControl.MaxMinControl[] maxMinControlArray;
		/// <summary>MaxMin Label</summary>
		private System.Windows.Forms.Label maxLabel;
		/// <summary>Min Label</summary>
		private System.Windows.Forms.Label minLabel;
		/// <summary>Label to SpO2 field</summary>
		private System.Windows.Forms.Label SpO2Label;
		/// <summary>Label to CO2 field</summary>
		private System.Windows.Forms.Label CO2Label;
		/// <summary>Label to temperature field</summary>
		private System.Windows.Forms.Label TempLabel;
		/// <summary>Label to BP field</summary>
		private System.Windows.Forms.Label BPLabel;
		/// <summary>Label to BR field</summary>
		private System.Windows.Forms.Label BRLabel;
		/// <summary>Label to BPDia field</summary>
		private System.Windows.Forms.Label BPDiaLabel;
		/// <summary>Label to CO field</summary>
		private System.Windows.Forms.Label COLabel;
		/// <summary>Label to CVP field</summary>
		private System.Windows.Forms.Label CVPLabel;
		/// <summary>Label to HR field</summary>
		private System.Windows.Forms.Label HRLabel;
		/// <summary>Label to PAWP field</summary>
		private System.Windows.Forms.Label PAWPLabel;
		/// <summary>Label to PAPSys field</summary>
		private System.Windows.Forms.Label PAPSysLabel;
		/// <summary>Label to PAPDia field</summary>
		private System.Windows.Forms.Label PAPDiaLabel;
		/// <summary>Label for heart rate of fetus</summary>
		private System.Windows.Forms.Label FetalHeartRateLabel;
		/// <summary>Label for contraction duration</summary>
		private System.Windows.Forms.Label ContractionDurationLabel;
		/// <summary>Label for contraction interval</summary>
		private System.Windows.Forms.Label ContractionIntervalLabel;
		/// <summary>Long term variability gain</summary>
		private System.Windows.Forms.Label LongTermFHRVariabilityGainLabel;
		/// <summary>Long term variability frequency</summary>
		private System.Windows.Forms.Label LongTermFHRVariabilityFreqLabel;
		/// <summary>Short term variability gain</summary>
		private System.Windows.Forms.Label ShortTermFHRVariabilityGainLabel;
		/// <summary>Unit for SpO2 field</summary>
		private System.Windows.Forms.Label SpO2Unit;
		/// <summary>Unit for CO2 field</summary>
		private System.Windows.Forms.Label CO2Unit;
		/// <summary>Unit for temperature field</summary>
		private System.Windows.Forms.Label TempUnit;
		/// <summary>Unit for blood-pressure systole field</summary>
		private System.Windows.Forms.Label BPUnit;
		/// <summary>Unit for blood-pressure diastole field</summary>
		private System.Windows.Forms.Label BPDiaUnit;
		/// <summary>Unit for heart rate field</summary>
		private System.Windows.Forms.Label HRUnit;
		/// <summary>Unit for central venous preasure field</summary>
		private System.Windows.Forms.Label CVPUnit;
		/// <summary>Unit for definitive output field</summary>
		private System.Windows.Forms.Label COUnit;
		/// <summary>Unit for blood-pressure respiration field</summary>
		private System.Windows.Forms.Label BRUnit;
		/// <summary>Unit for pulmonary artery Wedge Preasure field</summary>
		private System.Windows.Forms.Label PAWPUnit;
		/// <summary>Unit for Pulmonary Artery Preasure, Sys, field</summary>
		private System.Windows.Forms.Label PAPSysUnit;
		/// <summary>Unit for Pulmonary Artery Diastole Preasure, Dia, field</summary>
		private System.Windows.Forms.Label PAPDiaUnit;
		/// <summary>Unit for heart rate of fetus</summary>
		private System.Windows.Forms.Label FetalHeartRateUnit;
		/// <summary>Unit for contraction duration</summary>
		private System.Windows.Forms.Label ContractionDurationUnit;
		/// <summary>Unit for contraction interval</summary>
		private System.Windows.Forms.Label ContractionIntervalUnit;
		/// <summary>Unit for long term variability gain</summary>
		private System.Windows.Forms.Label LongTermFHRVariabilityGainUnit;
		/// <summary>Unit for long term variability frequency</summary>
		private System.Windows.Forms.Label LongTermFHRVariabilityFreqUnit;
		/// <summary>Unit for short term variability gain</summary>
		private System.Windows.Forms.Label ShortTermFHRVariabilityGainUnit;

		/// <summary>Control for SpO2 field</summary>
		private MaxMinControl.MaxMinControl SPO2Control;
		/// <summary>Control for CO2 field</summary>
		private MaxMinControl.MaxMinControl CO2Control;
		/// <summary>Control for temperature field</summary>
		private MaxMinControl.MaxMinControl TempControl;
		/// <summary>Control for BP field</summary>
		private MaxMinControl.MaxMinControl BPSysControl;
		/// <summary>Control for BPDia field</summary>
		private MaxMinControl.MaxMinControl BPDiaControl;
		/// <summary>Control for HR field</summary>
		private MaxMinControl.MaxMinControl HRControl;
		/// <summary>Control for BR field</summary>
		private MaxMinControl.MaxMinControl BRControl;
		/// <summary>Control for CO field</summary>
		private MaxMinControl.MaxMinControl COControl;
		/// <summary>Control for CVP field</summary>
		private MaxMinControl.MaxMinControl CVPControl;
		/// <summary>MaxMinControl for PAPSys field</summary>
		private MaxMinControl.MaxMinControl PAPSysControl;
		/// <summary>MaxMinControl for PAPDia field</summary>
		private MaxMinControl.MaxMinControl PAPDiaControl;
		/// <summary>MaxMinControl for PAWP field</summary>
		private MaxMinControl.MaxMinControl PAWPControl;
		/// <summary>Maxmin for fetal heart rate</summary>
		private MaxMinControl.MaxMinControl FetalHeartRateControl;
		/// <summary>Maxmin for Contraction Duration </summary>
		private MaxMinControl.MaxMinControl ContractionDurationControl;
		/// <summary>Maxmin for Contraction Interval</summary>
		private MaxMinControl.MaxMinControl ContractionIntervalControl;
		/// <summary>Maxmin for Long Term FHR Variability Gain Duration</summary>
		private MaxMinControl.MaxMinControl LongTermFHRVariabilityGainControl;
		/// <summary>Maxmin for Long Term FHR Variability Frequency</summary>
		private MaxMinControl.MaxMinControl LongTermFHRVariabilityFreqControl;
		/// <summary>Maxmin for Short Term FHR Variability Gain</summary>
		private MaxMinControl.MaxMinControl ShortTermFHRVariabilityGainControl;

	
		/// <summary>Reader for the trend definitions, shared by all TrendMaxMinAction instances.</summary>
		private static TrendParamReader myTrendReader = null;

		// This string is used to track if a new XML-file for trenddefinitions (.trd) has been used,
		// to avoid costly reads from XML/ADO when SimTreeView checks if a node is valid.
		private static string myLastReadTrendParam = "";

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Order matters here. The reader must exist before the array is sized from NumOfCurves.
		/// InitializeComponent must run before the XML or manual build and before
		/// TranslateGUIstrings, because all three use designer-created fields and contentPanel.
		/// </summary>
		public TrendMaxMinAction()
		{

			// An XML-file defines the curves to be shown on trend, and what the Y-axis                
			// should call the parameters in the trend-curves.
			// See ../xmlTrendDefintions/*.trd

			if (myTrendReader == null || Params.TrendParamXmlPath != myLastReadTrendParam) 
			{
				// The reader is rebuilt only when the path differs from the one last read, so
				// every instance created with the same .trd path shares one reader. Both statics
				// are updated together to keep that check valid.
				myTrendReader = new TrendParamReader(Params.TrendParamXmlPath);
				myLastReadTrendParam = Params.TrendParamXmlPath;
			}

			// Curve ids start at 1, so index i holds curve i. For NumOfCurves 5 the array has 6
			// slots and slot 0 stays null. Any slot not filled by the XML build also stays null.
			maxMinControlArray = new MaxMinControl.MaxMinControl[myTrendReader.NumOfCurves+1];  //+1: element 0 not used
			maxMinControlArray.Initialize();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The dialog was tried to be designed dynamicly since parameters and other
			// aspects will change some times.
			// InitFromXMLfile will dynamicly design the dialog based on the thextensive
			// TrendParamManuals.doc . If fails it will Init itself manually. This will
			// fail if the .trd-file is wrong or NumberOfCurves is wrong.
	
			// Unfortunatelly this deisgn was unsuccessful.
			// after some effort it was agreed to re-do the inital design, in VS.Net.
			if ( !InitializeComponentsFromXmlFile() )
				InitializeComponentsManually();

			// This method aligns all control components for proper viewing.
			// Don´t use it if the design remains from the designer.
			AdjustLayout();

			// In some views english words is useful.
			TranslateGUIstrings();
		}


		//this method finds out which label an XML-tag points to.
		//As a consequence language isn't changeble with this solution.
		private string translateParameterName(string orgName)
		{
			// Maps a curve name from the .trd file to a resource key by exact, case-sensitive
			// match. A name not listed returns an empty string, so its label shows only the colon
			// added by the caller.
			switch (orgName)
			{
				case "SpO2":
					return Params.resTranslate("SpO2Text");
				case "CO2":
					return Params.resTranslate("etCO2Text");
				case "Tblood":
					return Params.resTranslate("tempText");
				case "BPSys":
					return Params.resTranslate("bpSysText");
				case "BPDia":
					return Params.resTranslate("bpDiaText");
				case "HR":
					return Params.resTranslate("hrText");
				case "RR":
					return Params.resTranslate("rrText");
				case "CO":
					return Params.resTranslate("COText");
				case "CVP":
					return Params.resTranslate("CVPText");
				case "PAPSys":
					return Params.resTranslate("PAPSysText");
				case "PAPDia":
					return Params.resTranslate("PAPDiaText");
				case "PAWP":
					return Params.resTranslate("PAWPText");
				case "inO2-etO2": 
					return Params.resTranslate("absorbedOxygenText");
				case "inN2O-etN2O": 
					return  Params.resTranslate("absorbedNitrousText");
				case "inAGT-etAGT": 
					return  Params.resTranslate("absorbedAnAgentText");
				case "ICP": 
					return  Params.resTranslate("ICPText");
				case "FHR": 
					return  Params.resTranslate("FHRText");
				case "Contraction Duration":
					return  Params.resTranslate("ContractionDurationText");
				case "Contraction Interval":
					return  Params.resTranslate("ContractionIntervalText");
				case "FHRLTVGain": 
					return  Params.resTranslate("FHRLTVGainText");
				case "FHRLTVFreq": 
					return  Params.resTranslate("FHRLTVFreqText");
				case "FHRSTVGain": 
					return  Params.resTranslate("FHRSTVGainText");
				default:
					return "";
			}
		}


		private decimal convertToFahrenheit(decimal celsius) 
		{
			// Converts with float arithmetic, then rounds to a whole degree: 37 gives 98.6 and
			// then 99, and 20 gives 68.
			float temp = (float)celsius*9f/5f+32f; 
			return System.Math.Round(new decimal(temp),0);
		}


		/// <summary>
		/// Method to fill the dialog with curves based on datarows in the open .trd XML-document.
		/// If failed return false.
		/// </summary>

		private bool InitializeComponentsFromXmlFile()
		{
			// Set for a curve row whose unit is the CO2 pressure unit, and read after the limits
			// are loaded so those limits can be converted. It is reset for every other row so the
			// conversion never carries over to the next curve.
			bool CO2TextAlreadySet = false;
			// A fixed '.' separator lets .trd numbers such as 0.1 parse the same way whatever the
			// current culture is.
			System.Globalization.NumberFormatInfo formatUK = new System.Globalization.NumberFormatInfo();
			formatUK.NumberDecimalSeparator = ".";  // to allow parse trend-data with double like strings.

			// Loops over curve ids 1..NumOfCurves. A missing unique-curve row or trend row stops
			// the loop and returns false, leaving the rows already added in contentPanel and in
			// maxMinControlArray.
			for (int i=1; i<=myTrendReader.NumOfCurves; i++) 
			{
				DataRow uniqueCurveRow = myTrendReader.ReadUniqueCurveDataRow(Convert.ToString(i));
				DataRow trendRow = myTrendReader.ReadTrendRowFromUniqueCurveId(Convert.ToString(i));

				if (uniqueCurveRow == null || trendRow == null)
					return false;

				// Rows are laid out 32 pixels apart starting at y=28. Curve 3 gets its labels at
				// y=92 and its control 4 pixels higher, at y=88.
				int baseX = 20;
				int baseY = 28;
				int unitXOffset = 124;
				int labelSeparator = 32;

				// Fill the form with Labels and MaxMin.Control

				// label
				Label bLabel = new Label();
				bLabel.Name = "label"+(string)uniqueCurveRow["savename"];
				bLabel.Location = new System.Drawing.Point(baseX, baseY+labelSeparator*(i-1));
				bLabel.Size = new System.Drawing.Size(104, 16);
				bLabel.Text = translateParameterName((string)uniqueCurveRow["name"])+":";
				bLabel.Font = new System.Drawing.Font("MS Sans Serif", 8.5f, System.Drawing.FontStyle.Bold);
				contentPanel.Controls.Add(bLabel);

				// unit
				Label uLabel = new Label();
				uLabel.Name = "unit"+(string)uniqueCurveRow["savename"];
				uLabel.Location = new System.Drawing.Point(unitXOffset, baseY+labelSeparator*(i-1));
				uLabel.Size = new System.Drawing.Size(56, 16);
				uLabel.Text=(string)trendRow["ylabel"];
				// The else binds to the inner if, so a temperature row always gets a translated
				// Celsius or Fahrenheit unit text, and that text no longer equals any raw unit
				// string tested below.
				if (uLabel.Text.Equals("temperature"))
					if (Params.TempInFahrenheit)
						uLabel.Text = Params.resTranslate("degreeFahrenheitText");
					else
						  uLabel.Text = Params.resTranslate("degreeCelsiusText");		
				if (uLabel.Text.Equals("pressure"))
				{
					uLabel.Text = CO2Helper.CO2UnitText;
					CO2TextAlreadySet = true; // can't set it here, as label not exist yet.
				}
				else
				{
					CO2TextAlreadySet = false; // reset it				
				}
				// Unit strings are compared exactly. Any ylabel not matched here is shown as it
				// appears in the file.
				if (uLabel.Text.Equals("mmHg"))
					uLabel.Text = Params.resTranslate("mmHgText");
				if (uLabel.Text.Equals("l/min"))
					uLabel.Text = Params.resTranslate("literPerMinText");
				if (uLabel.Text.Equals("BPM"))
					uLabel.Text = Params.resTranslate("beatsPerMinText");
				contentPanel.Controls.Add(uLabel);

				
				// Trendcurve control
				MaxMinControl.MaxMinControl mmControl = new MaxMinControl.MaxMinControl();
				// Each control starts with Change off and a current range of 0 to 8 before its
				// absolute limits are set.
				mmControl.Change = false;
				mmControl.IdText = (string)uniqueCurveRow["savename"];
				mmControl.CheckBoxWidth = 129;
				mmControl.CheckText = Params.resTranslate("changeText");
				mmControl.NoChangeText = Params.resTranslate("NochangeTxt");
				mmControl.CurrentMaximum = 8;
				mmControl.CurrentMinimum = 0;
				decimal dstep = System.Convert.ToDecimal((string)trendRow["increment"],formatUK);
				mmControl.Step = dstep;
				// An increment below 1, such as 0.1, gives one decimal place, and 1 or more gives
				// none. The CO2 branch further down can override both the places and the step.
				if (dstep < new decimal(1))
				{
					mmControl.DecimalPlaces = 1;
				}
				else 
				{
					mmControl.DecimalPlaces = 0;
				}
				mmControl.Delimiter = '.';

				mmControl.Location = new System.Drawing.Point(184, baseY-4+(i-1)*labelSeparator);

				// Personal fault-handling, for tracing
				try 
				{
					// Convert.ToInt32 on a string such as "37.5" throws a FormatException, so
					// fractional limits fall through to the decimal parse with the fixed '.'
					// separator.
					mmControl.Maximum = Convert.ToDecimal(Convert.ToInt32(uniqueCurveRow["absmax"]));
					mmControl.Minimum = Convert.ToDecimal(Convert.ToInt32(uniqueCurveRow["absmin"]));
				} 
				catch(Exception) 
				{
					mmControl.Maximum = Convert.ToDecimal((string)uniqueCurveRow["absmax"],formatUK);
					mmControl.Minimum = Convert.ToDecimal((string)uniqueCurveRow["absmin"],formatUK);
				}
				
				// True only when the Fahrenheit text was set above. The Celsius limits are then
				// converted and rounded to whole degrees, so 20 and 45 become 68 and 113.
				if (uLabel.Text==Params.resTranslate("degreeFahrenheitText"))
				{
					decimal min=convertToFahrenheit(mmControl.Minimum);
					decimal max=convertToFahrenheit(mmControl.Maximum);
					
					mmControl.Maximum=max;
					mmControl.Minimum=min;

					// An increment of 0.5 becomes a Fahrenheit step of 1.0. DecimalPlaces keeps
					// the value chosen from the original increment.
					mmControl.Step = mmControl.Step*2;	// to avoid choosing half a degree
					
				}else if (mmControl.IdText=="ICP")
				{
					// ICP limits are divided by Params.ICPConversionFactor for display, and
					// getAttributes multiplies by the same factor when saving. The unit text is
					// replaced by Params.ICPUnit.
					decimal min=(decimal)((double)mmControl.Minimum / Params.ICPConversionFactor);
					decimal max=(decimal)((double)mmControl.Maximum / Params.ICPConversionFactor);
					
					mmControl.Maximum=max;
					mmControl.Minimum=min;
					uLabel.Text= Params.ICPUnit;
				}

				// Converts the stored CO2 limits into the presentation unit. It also replaces the
				// decimal places and step chosen earlier with CO2Helper's values.
				if (CO2TextAlreadySet) 
				{
					mmControl.Maximum=CO2Helper.storageToPresentation(mmControl.Maximum);
					mmControl.Minimum=CO2Helper.storageToPresentation(mmControl.Minimum);
					// No change below as long as Widths not changed. In CO2Helper.getConversionFactor(); change func below.
					mmControl.DecimalPlaces = CO2Helper.DecimalPlaces;
					mmControl.Step = CO2Helper.Step;
				}

				// Still something strange, we write mmControl´s name.
				mmControl.NoChangeText = Params.resTranslate("NochangeTxt");
				mmControl.Padding = 20;
				mmControl.Size = new System.Drawing.Size(280, 20);
				contentPanel.Controls.Add(mmControl);

				// Every XML-built control reports changes to ValidateCoupledMinMax. Storing it at
				// index i lets FindControl and the attribute methods reach it by curve id. The
				// designer-built controls in the fallback path get no such handler.
				mmControl.OnChange = new EventHandler(ValidateCoupledMinMax);
				// for some weird reason it seems I cannot send a "this" as parameter, therefore had to insert the 
				// maxMinControlArray all over in source code. Bad quality. Use ModeOnOffCO2Action.cs
				// as an example when re-doing the method.
				maxMinControlArray[i] = mmControl;
			}
			// Reached only when every curve id had both rows.
			return true;
		}
		
		
		///<summary>Validates coupled max min pairs, so min and max never is equal</summary>
		private void ValidateCoupledMinMax(object sender, System.EventArgs e) 
		{
			
			Control userControlFromParentControl = (Control) sender;
			// The sender is a child inside a MaxMinControl, so its Parent is cast to find which
			// curve changed. A sender whose parent is not a MaxMinControl throws an
			// InvalidCastException.
			MaxMinControl.MaxMinControl mmControl = (MaxMinControl.MaxMinControl) userControlFromParentControl.Parent;

			// Couple PAPSys and PAPDia values, min and max
			if (mmControl.IdText.StartsWith("PAP")) 
			{
				// Both partners must be in maxMinControlArray, because FindControl returns null
				// for a missing id. The prefix "PAP" matches PAPSys and PAPDia but not PAWP.
				MaxMinControl.MaxMinControl mmControlPAPDia = FindControl("PAPDia");
				MaxMinControl.MaxMinControl mmControlPAPSys = FindControl("PAPSys");

				// Checking or unchecking either control sets the same state on both partners.
				mmControlPAPDia.SetChecked(mmControl.Checked());
				mmControlPAPSys.SetChecked(mmControl.Checked());

				// Once the diastolic max is above 0, it is kept at least 5 below the systolic max.
				// With Sys max 30 and Dia max 28, 30 < 33, so Dia max becomes 25.
				if (mmControlPAPDia.CurrentMaximum > 0 && mmControlPAPSys.CurrentMaximum < mmControlPAPDia.CurrentMaximum + 5)
					mmControlPAPDia.CurrentMaximum = mmControlPAPSys.CurrentMaximum - 5;

				// Pushes the systolic min up to the diastolic min plus 5. With Dia min 20 and Sys
				// min 22, 25 > 22, so Sys min becomes 25. The max rule always moves Dia and the
				// min rule always moves Sys, whichever control was changed.
				if (mmControlPAPDia.CurrentMinimum > 0 && mmControlPAPDia.CurrentMinimum + 5 > mmControlPAPSys.CurrentMinimum )
					mmControlPAPSys.CurrentMinimum = mmControlPAPDia.CurrentMinimum + 5;
			}

			// Couple BPSys and BPDia values, min and max
			if (mmControl.IdText.StartsWith("BP")) 
			{
				// The same coupling for blood pressure uses a gap of 10. The prefix "BP" matches
				// both BPSys and BPDia.
				MaxMinControl.MaxMinControl mmControlBPDia = FindControl("BPDia");
				MaxMinControl.MaxMinControl mmControlBPSys = FindControl("BPSys");

				mmControlBPDia.SetChecked(mmControl.Checked());
				mmControlBPSys.SetChecked(mmControl.Checked());

				// With Sys max 120 and Dia max 115, 120 < 125, so Dia max becomes 110.
				if (mmControlBPDia.CurrentMaximum > 0 && mmControlBPSys.CurrentMaximum < mmControlBPDia.CurrentMaximum + 10)
					mmControlBPDia.CurrentMaximum = mmControlBPSys.CurrentMaximum - 10;

				// With Dia min 80 and Sys min 85, 90 > 85, so Sys min becomes 90.
				if (mmControlBPDia.CurrentMinimum > 0 && mmControlBPDia.CurrentMinimum + 10 > mmControlBPSys.CurrentMinimum)
					mmControlBPSys.CurrentMinimum = mmControlBPDia.CurrentMinimum + 10;
			}
		}
		
		///<summary>Finds a maxmincontrol by name</summary>
		private MaxMinControl.MaxMinControl FindControl(string name) 
		{

			// Scans linearly by IdText and skips null slots, including the unused slot 0. The
			// first match wins if two curves share a savename, and null is returned when none
			// matches.
			for (int i = 0; i < maxMinControlArray.Length; i++) 
			{
				MaxMinControl.MaxMinControl mmControl = maxMinControlArray[i];
				if (mmControl == null) continue;
				if (mmControl.IdText == name) return mmControl;
			}

			return null;
		}

		
		// add the controls that aren´t generated dynamicly.
		// used only if XML-settings not detected.
		private void InitializeComponentsManually()
		{
			// Adds the designer-built labels, units and controls as they are, without putting any
			// of them into maxMinControlArray. Slots not filled before the XML build stopped stay
			// null, and getAttributes writes "-;-;" for each of them.
			contentPanel.Controls.Add(PAPDiaControl);
			contentPanel.Controls.Add(PAPDiaUnit);
			contentPanel.Controls.Add(PAPDiaLabel);
			contentPanel.Controls.Add(PAWPControl);
			contentPanel.Controls.Add(PAPSysControl);
			contentPanel.Controls.Add(PAWPUnit);
			contentPanel.Controls.Add(PAPSysUnit);
			contentPanel.Controls.Add(PAWPLabel);
			contentPanel.Controls.Add(PAPSysLabel);
			contentPanel.Controls.Add(CVPControl);
			contentPanel.Controls.Add(COControl);
			contentPanel.Controls.Add(BRControl);
			contentPanel.Controls.Add(HRControl);
			contentPanel.Controls.Add(BPDiaControl);
			contentPanel.Controls.Add(BPSysControl);
			contentPanel.Controls.Add(TempControl);
			contentPanel.Controls.Add(CO2Control);
			contentPanel.Controls.Add(SPO2Control);
			contentPanel.Controls.Add(FetalHeartRateControl);
			contentPanel.Controls.Add(ContractionDurationControl);
			contentPanel.Controls.Add(ContractionIntervalControl);
			contentPanel.Controls.Add(LongTermFHRVariabilityGainControl);
			contentPanel.Controls.Add(LongTermFHRVariabilityFreqControl);
			contentPanel.Controls.Add(ShortTermFHRVariabilityGainControl);

			contentPanel.Controls.Add(CVPUnit);
			contentPanel.Controls.Add(COUnit);
			contentPanel.Controls.Add(BRUnit);
			contentPanel.Controls.Add(HRUnit);
			contentPanel.Controls.Add(BPDiaUnit);
			contentPanel.Controls.Add(BPUnit);
			contentPanel.Controls.Add(TempUnit);
			contentPanel.Controls.Add(CO2Unit);
			contentPanel.Controls.Add(SpO2Unit);
			contentPanel.Controls.Add(FetalHeartRateUnit);
			contentPanel.Controls.Add(ContractionDurationUnit);
			contentPanel.Controls.Add(ContractionIntervalUnit);
			contentPanel.Controls.Add(LongTermFHRVariabilityGainUnit);
			contentPanel.Controls.Add(LongTermFHRVariabilityFreqUnit);
			contentPanel.Controls.Add(ShortTermFHRVariabilityGainUnit);

			contentPanel.Controls.Add(HRLabel);
			contentPanel.Controls.Add(CVPLabel);
			contentPanel.Controls.Add(COLabel);
			contentPanel.Controls.Add(BRLabel);
			contentPanel.Controls.Add(BPDiaLabel);
			contentPanel.Controls.Add(BPLabel);
			contentPanel.Controls.Add(TempLabel);
			contentPanel.Controls.Add(CO2Label);
			contentPanel.Controls.Add(SpO2Label);
			contentPanel.Controls.Add(FetalHeartRateLabel);
			contentPanel.Controls.Add(ContractionDurationLabel);
			contentPanel.Controls.Add(ContractionIntervalLabel);
			contentPanel.Controls.Add(LongTermFHRVariabilityGainLabel);
			contentPanel.Controls.Add(LongTermFHRVariabilityFreqLabel);
			contentPanel.Controls.Add(ShortTermFHRVariabilityGainLabel);
		}

		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when disposing is true. The base class
			// then releases the rest.
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrendMaxMinAction));
			this.SpO2Label = new System.Windows.Forms.Label();
			this.CO2Label = new System.Windows.Forms.Label();
			this.TempLabel = new System.Windows.Forms.Label();
			this.BPLabel = new System.Windows.Forms.Label();
			this.BPDiaLabel = new System.Windows.Forms.Label();
			this.BRLabel = new System.Windows.Forms.Label();
			this.COLabel = new System.Windows.Forms.Label();
			this.CVPLabel = new System.Windows.Forms.Label();
			this.HRLabel = new System.Windows.Forms.Label();
			this.SpO2Unit = new System.Windows.Forms.Label();
			this.CO2Unit = new System.Windows.Forms.Label();
			this.TempUnit = new System.Windows.Forms.Label();
			this.BPUnit = new System.Windows.Forms.Label();
			this.BPDiaUnit = new System.Windows.Forms.Label();
			this.HRUnit = new System.Windows.Forms.Label();
			this.CVPUnit = new System.Windows.Forms.Label();
			this.COUnit = new System.Windows.Forms.Label();
			this.BRUnit = new System.Windows.Forms.Label();
			this.FetalHeartRateUnit = new System.Windows.Forms.Label();
			this.ContractionDurationUnit = new System.Windows.Forms.Label();
			this.ContractionIntervalUnit = new System.Windows.Forms.Label();
			this.LongTermFHRVariabilityGainUnit = new System.Windows.Forms.Label();
			this.LongTermFHRVariabilityFreqUnit = new System.Windows.Forms.Label();
			this.ShortTermFHRVariabilityGainUnit = new System.Windows.Forms.Label();
			this.maxLabel = new System.Windows.Forms.Label();
			this.minLabel = new System.Windows.Forms.Label();
			this.SPO2Control = new MaxMinControl.MaxMinControl();
			this.CO2Control = new MaxMinControl.MaxMinControl();
			this.TempControl = new MaxMinControl.MaxMinControl();
			this.BPSysControl = new MaxMinControl.MaxMinControl();
			this.BPDiaControl = new MaxMinControl.MaxMinControl();
			this.HRControl = new MaxMinControl.MaxMinControl();
			this.BRControl = new MaxMinControl.MaxMinControl();
			this.COControl = new MaxMinControl.MaxMinControl();
			this.CVPControl = new MaxMinControl.MaxMinControl();
			this.PAWPControl = new MaxMinControl.MaxMinControl();
			this.PAPSysControl = new MaxMinControl.MaxMinControl();
			this.FetalHeartRateControl = new MaxMinControl.MaxMinControl();
			this.ContractionDurationControl = new MaxMinControl.MaxMinControl();
			this.ContractionIntervalControl = new MaxMinControl.MaxMinControl();
			this.LongTermFHRVariabilityGainControl = new MaxMinControl.MaxMinControl();
			this.LongTermFHRVariabilityFreqControl = new MaxMinControl.MaxMinControl();
			this.ShortTermFHRVariabilityGainControl = new MaxMinControl.MaxMinControl();
			this.PAWPUnit = new System.Windows.Forms.Label();
			this.PAPSysUnit = new System.Windows.Forms.Label();
			this.PAWPLabel = new System.Windows.Forms.Label();
			this.PAPSysLabel = new System.Windows.Forms.Label();
			this.PAPDiaControl = new MaxMinControl.MaxMinControl();
			this.PAPDiaUnit = new System.Windows.Forms.Label();
			this.PAPDiaLabel = new System.Windows.Forms.Label();
            this.FetalHeartRateLabel = new System.Windows.Forms.Label();
            this.ContractionDurationLabel = new System.Windows.Forms.Label();
            this.ContractionIntervalLabel = new System.Windows.Forms.Label();
            this.LongTermFHRVariabilityGainLabel = new System.Windows.Forms.Label();
            this.LongTermFHRVariabilityFreqLabel = new System.Windows.Forms.Label();
            this.ShortTermFHRVariabilityGainLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.minLabel);
			this.contentPanel.Controls.Add(this.maxLabel);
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
			// 
			// SpO2Label
			// 
			this.SpO2Label.AccessibleDescription = resources.GetString("SpO2Label.AccessibleDescription");
			this.SpO2Label.AccessibleName = resources.GetString("SpO2Label.AccessibleName");
			this.SpO2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SpO2Label.Anchor")));
			this.SpO2Label.AutoSize = ((bool)(resources.GetObject("SpO2Label.AutoSize")));
			this.SpO2Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SpO2Label.Dock")));
			this.SpO2Label.Enabled = ((bool)(resources.GetObject("SpO2Label.Enabled")));
			this.SpO2Label.Font = ((System.Drawing.Font)(resources.GetObject("SpO2Label.Font")));
			this.SpO2Label.Image = ((System.Drawing.Image)(resources.GetObject("SpO2Label.Image")));
			this.SpO2Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SpO2Label.ImageAlign")));
			this.SpO2Label.ImageIndex = ((int)(resources.GetObject("SpO2Label.ImageIndex")));
			this.SpO2Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SpO2Label.ImeMode")));
			this.SpO2Label.Location = ((System.Drawing.Point)(resources.GetObject("SpO2Label.Location")));
			this.SpO2Label.Name = "SpO2Label";
			this.SpO2Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SpO2Label.RightToLeft")));
			this.SpO2Label.Size = ((System.Drawing.Size)(resources.GetObject("SpO2Label.Size")));
			this.SpO2Label.TabIndex = ((int)(resources.GetObject("SpO2Label.TabIndex")));
			this.SpO2Label.Text = resources.GetString("SpO2Label.Text");
			this.SpO2Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SpO2Label.TextAlign")));
			this.SpO2Label.Visible = ((bool)(resources.GetObject("SpO2Label.Visible")));
			// 
			// CO2Label
			// 
			this.CO2Label.AccessibleDescription = resources.GetString("CO2Label.AccessibleDescription");
			this.CO2Label.AccessibleName = resources.GetString("CO2Label.AccessibleName");
			this.CO2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2Label.Anchor")));
			this.CO2Label.AutoSize = ((bool)(resources.GetObject("CO2Label.AutoSize")));
			this.CO2Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2Label.Dock")));
			this.CO2Label.Enabled = ((bool)(resources.GetObject("CO2Label.Enabled")));
			this.CO2Label.Font = ((System.Drawing.Font)(resources.GetObject("CO2Label.Font")));
			this.CO2Label.Image = ((System.Drawing.Image)(resources.GetObject("CO2Label.Image")));
			this.CO2Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CO2Label.ImageAlign")));
			this.CO2Label.ImageIndex = ((int)(resources.GetObject("CO2Label.ImageIndex")));
			this.CO2Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2Label.ImeMode")));
			this.CO2Label.Location = ((System.Drawing.Point)(resources.GetObject("CO2Label.Location")));
			this.CO2Label.Name = "CO2Label";
			this.CO2Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2Label.RightToLeft")));
			this.CO2Label.Size = ((System.Drawing.Size)(resources.GetObject("CO2Label.Size")));
			this.CO2Label.TabIndex = ((int)(resources.GetObject("CO2Label.TabIndex")));
			this.CO2Label.Text = resources.GetString("CO2Label.Text");
			this.CO2Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CO2Label.TextAlign")));
			this.CO2Label.Visible = ((bool)(resources.GetObject("CO2Label.Visible")));
			// 
			// TempLabel
			// 
			this.TempLabel.AccessibleDescription = resources.GetString("TempLabel.AccessibleDescription");
			this.TempLabel.AccessibleName = resources.GetString("TempLabel.AccessibleName");
			this.TempLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TempLabel.Anchor")));
			this.TempLabel.AutoSize = ((bool)(resources.GetObject("TempLabel.AutoSize")));
			this.TempLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TempLabel.Dock")));
			this.TempLabel.Enabled = ((bool)(resources.GetObject("TempLabel.Enabled")));
			this.TempLabel.Font = ((System.Drawing.Font)(resources.GetObject("TempLabel.Font")));
			this.TempLabel.Image = ((System.Drawing.Image)(resources.GetObject("TempLabel.Image")));
			this.TempLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TempLabel.ImageAlign")));
			this.TempLabel.ImageIndex = ((int)(resources.GetObject("TempLabel.ImageIndex")));
			this.TempLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TempLabel.ImeMode")));
			this.TempLabel.Location = ((System.Drawing.Point)(resources.GetObject("TempLabel.Location")));
			this.TempLabel.Name = "TempLabel";
			this.TempLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TempLabel.RightToLeft")));
			this.TempLabel.Size = ((System.Drawing.Size)(resources.GetObject("TempLabel.Size")));
			this.TempLabel.TabIndex = ((int)(resources.GetObject("TempLabel.TabIndex")));
			this.TempLabel.Text = resources.GetString("TempLabel.Text");
			this.TempLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TempLabel.TextAlign")));
			this.TempLabel.Visible = ((bool)(resources.GetObject("TempLabel.Visible")));
			// 
			// BPLabel
			// 
			this.BPLabel.AccessibleDescription = resources.GetString("BPLabel.AccessibleDescription");
			this.BPLabel.AccessibleName = resources.GetString("BPLabel.AccessibleName");
			this.BPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPLabel.Anchor")));
			this.BPLabel.AutoSize = ((bool)(resources.GetObject("BPLabel.AutoSize")));
			this.BPLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPLabel.Dock")));
			this.BPLabel.Enabled = ((bool)(resources.GetObject("BPLabel.Enabled")));
			this.BPLabel.Font = ((System.Drawing.Font)(resources.GetObject("BPLabel.Font")));
			this.BPLabel.Image = ((System.Drawing.Image)(resources.GetObject("BPLabel.Image")));
			this.BPLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPLabel.ImageAlign")));
			this.BPLabel.ImageIndex = ((int)(resources.GetObject("BPLabel.ImageIndex")));
			this.BPLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPLabel.ImeMode")));
			this.BPLabel.Location = ((System.Drawing.Point)(resources.GetObject("BPLabel.Location")));
			this.BPLabel.Name = "BPLabel";
			this.BPLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPLabel.RightToLeft")));
			this.BPLabel.Size = ((System.Drawing.Size)(resources.GetObject("BPLabel.Size")));
			this.BPLabel.TabIndex = ((int)(resources.GetObject("BPLabel.TabIndex")));
			this.BPLabel.Text = resources.GetString("BPLabel.Text");
			this.BPLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPLabel.TextAlign")));
			this.BPLabel.Visible = ((bool)(resources.GetObject("BPLabel.Visible")));
			// 
			// BPDiaLabel
			// 
			this.BPDiaLabel.AccessibleDescription = resources.GetString("BPDiaLabel.AccessibleDescription");
			this.BPDiaLabel.AccessibleName = resources.GetString("BPDiaLabel.AccessibleName");
			this.BPDiaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPDiaLabel.Anchor")));
			this.BPDiaLabel.AutoSize = ((bool)(resources.GetObject("BPDiaLabel.AutoSize")));
			this.BPDiaLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPDiaLabel.Dock")));
			this.BPDiaLabel.Enabled = ((bool)(resources.GetObject("BPDiaLabel.Enabled")));
			this.BPDiaLabel.Font = ((System.Drawing.Font)(resources.GetObject("BPDiaLabel.Font")));
			this.BPDiaLabel.Image = ((System.Drawing.Image)(resources.GetObject("BPDiaLabel.Image")));
			this.BPDiaLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPDiaLabel.ImageAlign")));
			this.BPDiaLabel.ImageIndex = ((int)(resources.GetObject("BPDiaLabel.ImageIndex")));
			this.BPDiaLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPDiaLabel.ImeMode")));
			this.BPDiaLabel.Location = ((System.Drawing.Point)(resources.GetObject("BPDiaLabel.Location")));
			this.BPDiaLabel.Name = "BPDiaLabel";
			this.BPDiaLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPDiaLabel.RightToLeft")));
			this.BPDiaLabel.Size = ((System.Drawing.Size)(resources.GetObject("BPDiaLabel.Size")));
			this.BPDiaLabel.TabIndex = ((int)(resources.GetObject("BPDiaLabel.TabIndex")));
			this.BPDiaLabel.Text = resources.GetString("BPDiaLabel.Text");
			this.BPDiaLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPDiaLabel.TextAlign")));
			this.BPDiaLabel.Visible = ((bool)(resources.GetObject("BPDiaLabel.Visible")));
			// 
			// BRLabel
			// 
			this.BRLabel.AccessibleDescription = resources.GetString("BRLabel.AccessibleDescription");
			this.BRLabel.AccessibleName = resources.GetString("BRLabel.AccessibleName");
			this.BRLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BRLabel.Anchor")));
			this.BRLabel.AutoSize = ((bool)(resources.GetObject("BRLabel.AutoSize")));
			this.BRLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BRLabel.Dock")));
			this.BRLabel.Enabled = ((bool)(resources.GetObject("BRLabel.Enabled")));
			this.BRLabel.Font = ((System.Drawing.Font)(resources.GetObject("BRLabel.Font")));
			this.BRLabel.Image = ((System.Drawing.Image)(resources.GetObject("BRLabel.Image")));
			this.BRLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BRLabel.ImageAlign")));
			this.BRLabel.ImageIndex = ((int)(resources.GetObject("BRLabel.ImageIndex")));
			this.BRLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BRLabel.ImeMode")));
			this.BRLabel.Location = ((System.Drawing.Point)(resources.GetObject("BRLabel.Location")));
			this.BRLabel.Name = "BRLabel";
			this.BRLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BRLabel.RightToLeft")));
			this.BRLabel.Size = ((System.Drawing.Size)(resources.GetObject("BRLabel.Size")));
			this.BRLabel.TabIndex = ((int)(resources.GetObject("BRLabel.TabIndex")));
			this.BRLabel.Text = resources.GetString("BRLabel.Text");
			this.BRLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BRLabel.TextAlign")));
			this.BRLabel.Visible = ((bool)(resources.GetObject("BRLabel.Visible")));
			// 
			// COLabel
			// 
			this.COLabel.AccessibleDescription = resources.GetString("COLabel.AccessibleDescription");
			this.COLabel.AccessibleName = resources.GetString("COLabel.AccessibleName");
			this.COLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("COLabel.Anchor")));
			this.COLabel.AutoSize = ((bool)(resources.GetObject("COLabel.AutoSize")));
			this.COLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("COLabel.Dock")));
			this.COLabel.Enabled = ((bool)(resources.GetObject("COLabel.Enabled")));
			this.COLabel.Font = ((System.Drawing.Font)(resources.GetObject("COLabel.Font")));
			this.COLabel.Image = ((System.Drawing.Image)(resources.GetObject("COLabel.Image")));
			this.COLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("COLabel.ImageAlign")));
			this.COLabel.ImageIndex = ((int)(resources.GetObject("COLabel.ImageIndex")));
			this.COLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("COLabel.ImeMode")));
			this.COLabel.Location = ((System.Drawing.Point)(resources.GetObject("COLabel.Location")));
			this.COLabel.Name = "COLabel";
			this.COLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("COLabel.RightToLeft")));
			this.COLabel.Size = ((System.Drawing.Size)(resources.GetObject("COLabel.Size")));
			this.COLabel.TabIndex = ((int)(resources.GetObject("COLabel.TabIndex")));
			this.COLabel.Text = resources.GetString("COLabel.Text");
			this.COLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("COLabel.TextAlign")));
			this.COLabel.Visible = ((bool)(resources.GetObject("COLabel.Visible")));
			// 
			// CVPLabel
			// 
			this.CVPLabel.AccessibleDescription = resources.GetString("CVPLabel.AccessibleDescription");
			this.CVPLabel.AccessibleName = resources.GetString("CVPLabel.AccessibleName");
			this.CVPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPLabel.Anchor")));
			this.CVPLabel.AutoSize = ((bool)(resources.GetObject("CVPLabel.AutoSize")));
			this.CVPLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPLabel.Dock")));
			this.CVPLabel.Enabled = ((bool)(resources.GetObject("CVPLabel.Enabled")));
			this.CVPLabel.Font = ((System.Drawing.Font)(resources.GetObject("CVPLabel.Font")));
			this.CVPLabel.Image = ((System.Drawing.Image)(resources.GetObject("CVPLabel.Image")));
			this.CVPLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CVPLabel.ImageAlign")));
			this.CVPLabel.ImageIndex = ((int)(resources.GetObject("CVPLabel.ImageIndex")));
			this.CVPLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPLabel.ImeMode")));
			this.CVPLabel.Location = ((System.Drawing.Point)(resources.GetObject("CVPLabel.Location")));
			this.CVPLabel.Name = "CVPLabel";
			this.CVPLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPLabel.RightToLeft")));
			this.CVPLabel.Size = ((System.Drawing.Size)(resources.GetObject("CVPLabel.Size")));
			this.CVPLabel.TabIndex = ((int)(resources.GetObject("CVPLabel.TabIndex")));
			this.CVPLabel.Text = resources.GetString("CVPLabel.Text");
			this.CVPLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CVPLabel.TextAlign")));
			this.CVPLabel.Visible = ((bool)(resources.GetObject("CVPLabel.Visible")));
			// 
			// HRLabel
			// 
			this.HRLabel.AccessibleDescription = resources.GetString("HRLabel.AccessibleDescription");
			this.HRLabel.AccessibleName = resources.GetString("HRLabel.AccessibleName");
			this.HRLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HRLabel.Anchor")));
			this.HRLabel.AutoSize = ((bool)(resources.GetObject("HRLabel.AutoSize")));
			this.HRLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HRLabel.Dock")));
			this.HRLabel.Enabled = ((bool)(resources.GetObject("HRLabel.Enabled")));
			this.HRLabel.Font = ((System.Drawing.Font)(resources.GetObject("HRLabel.Font")));
			this.HRLabel.Image = ((System.Drawing.Image)(resources.GetObject("HRLabel.Image")));
			this.HRLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HRLabel.ImageAlign")));
			this.HRLabel.ImageIndex = ((int)(resources.GetObject("HRLabel.ImageIndex")));
			this.HRLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HRLabel.ImeMode")));
			this.HRLabel.Location = ((System.Drawing.Point)(resources.GetObject("HRLabel.Location")));
			this.HRLabel.Name = "HRLabel";
			this.HRLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HRLabel.RightToLeft")));
			this.HRLabel.Size = ((System.Drawing.Size)(resources.GetObject("HRLabel.Size")));
			this.HRLabel.TabIndex = ((int)(resources.GetObject("HRLabel.TabIndex")));
			this.HRLabel.Text = resources.GetString("HRLabel.Text");
			this.HRLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HRLabel.TextAlign")));
			this.HRLabel.Visible = ((bool)(resources.GetObject("HRLabel.Visible")));
			// 
			// FHRLabel
			// 
			this.FetalHeartRateLabel.AccessibleDescription = resources.GetString("FHRLabel.AccessibleDescription");
			this.FetalHeartRateLabel.AccessibleName = resources.GetString("FHRLabel.AccessibleName");
			this.FetalHeartRateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FHRLabel.Anchor")));
			this.FetalHeartRateLabel.AutoSize = ((bool)(resources.GetObject("FHRLabel.AutoSize")));
			this.FetalHeartRateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FHRLabel.Dock")));
			this.FetalHeartRateLabel.Enabled = ((bool)(resources.GetObject("FHRLabel.Enabled")));
			this.FetalHeartRateLabel.Font = ((System.Drawing.Font)(resources.GetObject("FHRLabel.Font")));
			this.FetalHeartRateLabel.Image = ((System.Drawing.Image)(resources.GetObject("FHRLabel.Image")));
			this.FetalHeartRateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FHRLabel.ImageAlign")));
			this.FetalHeartRateLabel.ImageIndex = ((int)(resources.GetObject("FHRLabel.ImageIndex")));
			this.FetalHeartRateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FHRLabel.ImeMode")));
			this.FetalHeartRateLabel.Location = ((System.Drawing.Point)(resources.GetObject("FHRLabel.Location")));
			this.FetalHeartRateLabel.Name = "FHRLabel";
			this.FetalHeartRateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FHRLabel.RightToLeft")));
			this.FetalHeartRateLabel.Size = ((System.Drawing.Size)(resources.GetObject("FHRLabel.Size")));
			this.FetalHeartRateLabel.TabIndex = ((int)(resources.GetObject("FHRLabel.TabIndex")));
			this.FetalHeartRateLabel.Text = resources.GetString("FHRLabel.Text");
			this.FetalHeartRateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FHRLabel.TextAlign")));
			this.FetalHeartRateLabel.Visible = ((bool)(resources.GetObject("FHRLabel.Visible")));
            // 
            // ContractionDurationLabel
            // 
            this.ContractionDurationLabel.AccessibleDescription = resources.GetString("ContractionDurationLabel.AccessibleDescription");
            this.ContractionDurationLabel.AccessibleName = resources.GetString("ContractionDurationLabel.AccessibleName");
            this.ContractionDurationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionDurationLabel.Anchor")));
            this.ContractionDurationLabel.AutoSize = ((bool)(resources.GetObject("ContractionDurationLabel.AutoSize")));
            this.ContractionDurationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionDurationLabel.Dock")));
            this.ContractionDurationLabel.Enabled = ((bool)(resources.GetObject("ContractionDurationLabel.Enabled")));
            this.ContractionDurationLabel.Font = ((System.Drawing.Font)(resources.GetObject("ContractionDurationLabel.Font")));
            this.ContractionDurationLabel.Image = ((System.Drawing.Image)(resources.GetObject("ContractionDurationLabel.Image")));
            this.ContractionDurationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionDurationLabel.ImageAlign")));
            this.ContractionDurationLabel.ImageIndex = ((int)(resources.GetObject("ContractionDurationLabel.ImageIndex")));
            this.ContractionDurationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionDurationLabel.ImeMode")));
            this.ContractionDurationLabel.Location = ((System.Drawing.Point)(resources.GetObject("ContractionDurationLabel.Location")));
            this.ContractionDurationLabel.Name = "ContractionDurationLabel";
            this.ContractionDurationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionDurationLabel.RightToLeft")));
            this.ContractionDurationLabel.Size = ((System.Drawing.Size)(resources.GetObject("ContractionDurationLabel.Size")));
            this.ContractionDurationLabel.TabIndex = ((int)(resources.GetObject("ContractionDurationLabel.TabIndex")));
            this.ContractionDurationLabel.Text = resources.GetString("ContractionDurationLabel.Text");
            this.ContractionDurationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionDurationLabel.TextAlign")));
            this.ContractionDurationLabel.Visible = ((bool)(resources.GetObject("ContractionDurationLabel.Visible")));
            // 
            // ContractionIntervalLabel
            // 
            this.ContractionIntervalLabel.AccessibleDescription = resources.GetString("ContractionIntervalLabel.AccessibleDescription");
            this.ContractionIntervalLabel.AccessibleName = resources.GetString("ContractionIntervalLabel.AccessibleName");
            this.ContractionIntervalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionIntervalLabel.Anchor")));
            this.ContractionIntervalLabel.AutoSize = ((bool)(resources.GetObject("ContractionIntervalLabel.AutoSize")));
            this.ContractionIntervalLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionIntervalLabel.Dock")));
            this.ContractionIntervalLabel.Enabled = ((bool)(resources.GetObject("ContractionIntervalLabel.Enabled")));
            this.ContractionIntervalLabel.Font = ((System.Drawing.Font)(resources.GetObject("ContractionIntervalLabel.Font")));
            this.ContractionIntervalLabel.Image = ((System.Drawing.Image)(resources.GetObject("ContractionIntervalLabel.Image")));
            this.ContractionIntervalLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionIntervalLabel.ImageAlign")));
            this.ContractionIntervalLabel.ImageIndex = ((int)(resources.GetObject("ContractionIntervalLabel.ImageIndex")));
            this.ContractionIntervalLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionIntervalLabel.ImeMode")));
            this.ContractionIntervalLabel.Location = ((System.Drawing.Point)(resources.GetObject("ContractionIntervalLabel.Location")));
            this.ContractionIntervalLabel.Name = "ContractionIntervalLabel";
            this.ContractionIntervalLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionIntervalLabel.RightToLeft")));
            this.ContractionIntervalLabel.Size = ((System.Drawing.Size)(resources.GetObject("ContractionIntervalLabel.Size")));
            this.ContractionIntervalLabel.TabIndex = ((int)(resources.GetObject("ContractionIntervalLabel.TabIndex")));
            this.ContractionIntervalLabel.Text = resources.GetString("ContractionIntervalLabel.Text");
            this.ContractionIntervalLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionIntervalLabel.TextAlign")));
            this.ContractionIntervalLabel.Visible = ((bool)(resources.GetObject("ContractionIntervalLabel.Visible")));
            // 
            // LongTermFHRVariabilityGainLabel
            // 
            this.LongTermFHRVariabilityGainLabel.AccessibleDescription = resources.GetString("LongTermFHRVariabilityGainLabel.AccessibleDescription");
            this.LongTermFHRVariabilityGainLabel.AccessibleName = resources.GetString("LongTermFHRVariabilityGainLabel.AccessibleName");
            this.LongTermFHRVariabilityGainLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityGainLabel.Anchor")));
            this.LongTermFHRVariabilityGainLabel.AutoSize = ((bool)(resources.GetObject("LongTermFHRVariabilityGainLabel.AutoSize")));
            this.LongTermFHRVariabilityGainLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityGainLabel.Dock")));
            this.LongTermFHRVariabilityGainLabel.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityGainLabel.Enabled")));
            this.LongTermFHRVariabilityGainLabel.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityGainLabel.Font")));
            this.LongTermFHRVariabilityGainLabel.Image = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityGainLabel.Image")));
            this.LongTermFHRVariabilityGainLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityGainLabel.ImageAlign")));
            this.LongTermFHRVariabilityGainLabel.ImageIndex = ((int)(resources.GetObject("LongTermFHRVariabilityGainLabel.ImageIndex")));
            this.LongTermFHRVariabilityGainLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityGainLabel.ImeMode")));
            this.LongTermFHRVariabilityGainLabel.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityGainLabel.Location")));
            this.LongTermFHRVariabilityGainLabel.Name = "LongTermFHRVariabilityGainLabel";
            this.LongTermFHRVariabilityGainLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityGainLabel.RightToLeft")));
            this.LongTermFHRVariabilityGainLabel.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityGainLabel.Size")));
            this.LongTermFHRVariabilityGainLabel.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityGainLabel.TabIndex")));
            this.LongTermFHRVariabilityGainLabel.Text = resources.GetString("LongTermFHRVariabilityGainLabel.Text");
            this.LongTermFHRVariabilityGainLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityGainLabel.TextAlign")));
            this.LongTermFHRVariabilityGainLabel.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityGainLabel.Visible")));
            // 
            // LongTermFHRVariabilityFreqLabel
            // 
            this.LongTermFHRVariabilityFreqLabel.AccessibleDescription = resources.GetString("LongTermFHRVariabilityFreqLabel.AccessibleDescription");
            this.LongTermFHRVariabilityFreqLabel.AccessibleName = resources.GetString("LongTermFHRVariabilityFreqLabel.AccessibleName");
            this.LongTermFHRVariabilityFreqLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Anchor")));
            this.LongTermFHRVariabilityFreqLabel.AutoSize = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqLabel.AutoSize")));
            this.LongTermFHRVariabilityFreqLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Dock")));
            this.LongTermFHRVariabilityFreqLabel.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Enabled")));
            this.LongTermFHRVariabilityFreqLabel.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Font")));
            this.LongTermFHRVariabilityFreqLabel.Image = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Image")));
            this.LongTermFHRVariabilityFreqLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityFreqLabel.ImageAlign")));
            this.LongTermFHRVariabilityFreqLabel.ImageIndex = ((int)(resources.GetObject("LongTermFHRVariabilityFreqLabel.ImageIndex")));
            this.LongTermFHRVariabilityFreqLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityFreqLabel.ImeMode")));
            this.LongTermFHRVariabilityFreqLabel.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Location")));
            this.LongTermFHRVariabilityFreqLabel.Name = "LongTermFHRVariabilityFreqLabel";
            this.LongTermFHRVariabilityFreqLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityFreqLabel.RightToLeft")));
            this.LongTermFHRVariabilityFreqLabel.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Size")));
            this.LongTermFHRVariabilityFreqLabel.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityFreqLabel.TabIndex")));
            this.LongTermFHRVariabilityFreqLabel.Text = resources.GetString("LongTermFHRVariabilityFreqLabel.Text");
            this.LongTermFHRVariabilityFreqLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityFreqLabel.TextAlign")));
            this.LongTermFHRVariabilityFreqLabel.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqLabel.Visible")));
            // 
            // ShortTermFHRVariabilityGainLabel
            // 
            this.ShortTermFHRVariabilityGainLabel.AccessibleDescription = resources.GetString("ShortTermFHRVariabilityGainLabel.AccessibleDescription");
            this.ShortTermFHRVariabilityGainLabel.AccessibleName = resources.GetString("ShortTermFHRVariabilityGainLabel.AccessibleName");
            this.ShortTermFHRVariabilityGainLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Anchor")));
            this.ShortTermFHRVariabilityGainLabel.AutoSize = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainLabel.AutoSize")));
            this.ShortTermFHRVariabilityGainLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Dock")));
            this.ShortTermFHRVariabilityGainLabel.Enabled = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Enabled")));
            this.ShortTermFHRVariabilityGainLabel.Font = ((System.Drawing.Font)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Font")));
            this.ShortTermFHRVariabilityGainLabel.Image = ((System.Drawing.Image)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Image")));
            this.ShortTermFHRVariabilityGainLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ShortTermFHRVariabilityGainLabel.ImageAlign")));
            this.ShortTermFHRVariabilityGainLabel.ImageIndex = ((int)(resources.GetObject("ShortTermFHRVariabilityGainLabel.ImageIndex")));
            this.ShortTermFHRVariabilityGainLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ShortTermFHRVariabilityGainLabel.ImeMode")));
            this.ShortTermFHRVariabilityGainLabel.Location = ((System.Drawing.Point)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Location")));
            this.ShortTermFHRVariabilityGainLabel.Name = "ShortTermFHRVariabilityGainLabel";
            this.ShortTermFHRVariabilityGainLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ShortTermFHRVariabilityGainLabel.RightToLeft")));
            this.ShortTermFHRVariabilityGainLabel.Size = ((System.Drawing.Size)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Size")));
            this.ShortTermFHRVariabilityGainLabel.TabIndex = ((int)(resources.GetObject("ShortTermFHRVariabilityGainLabel.TabIndex")));
            this.ShortTermFHRVariabilityGainLabel.Text = resources.GetString("ShortTermFHRVariabilityGainLabel.Text");
            this.ShortTermFHRVariabilityGainLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ShortTermFHRVariabilityGainLabel.TextAlign")));
            this.ShortTermFHRVariabilityGainLabel.Visible = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainLabel.Visible")));
			// 
			// SpO2Unit
			// 
			this.SpO2Unit.AccessibleDescription = resources.GetString("SpO2Unit.AccessibleDescription");
			this.SpO2Unit.AccessibleName = resources.GetString("SpO2Unit.AccessibleName");
			this.SpO2Unit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SpO2Unit.Anchor")));
			this.SpO2Unit.AutoSize = ((bool)(resources.GetObject("SpO2Unit.AutoSize")));
			this.SpO2Unit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SpO2Unit.Dock")));
			this.SpO2Unit.Enabled = ((bool)(resources.GetObject("SpO2Unit.Enabled")));
			this.SpO2Unit.Font = ((System.Drawing.Font)(resources.GetObject("SpO2Unit.Font")));
			this.SpO2Unit.Image = ((System.Drawing.Image)(resources.GetObject("SpO2Unit.Image")));
			this.SpO2Unit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SpO2Unit.ImageAlign")));
			this.SpO2Unit.ImageIndex = ((int)(resources.GetObject("SpO2Unit.ImageIndex")));
			this.SpO2Unit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SpO2Unit.ImeMode")));
			this.SpO2Unit.Location = ((System.Drawing.Point)(resources.GetObject("SpO2Unit.Location")));
			this.SpO2Unit.Name = "SpO2Unit";
			this.SpO2Unit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SpO2Unit.RightToLeft")));
			this.SpO2Unit.Size = ((System.Drawing.Size)(resources.GetObject("SpO2Unit.Size")));
			this.SpO2Unit.TabIndex = ((int)(resources.GetObject("SpO2Unit.TabIndex")));
			this.SpO2Unit.Text = resources.GetString("SpO2Unit.Text");
			this.SpO2Unit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SpO2Unit.TextAlign")));
			this.SpO2Unit.Visible = ((bool)(resources.GetObject("SpO2Unit.Visible")));
			// 
			// CO2Unit
			// 
			this.CO2Unit.AccessibleDescription = resources.GetString("CO2Unit.AccessibleDescription");
			this.CO2Unit.AccessibleName = resources.GetString("CO2Unit.AccessibleName");
			this.CO2Unit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2Unit.Anchor")));
			this.CO2Unit.AutoSize = ((bool)(resources.GetObject("CO2Unit.AutoSize")));
			this.CO2Unit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2Unit.Dock")));
			this.CO2Unit.Enabled = ((bool)(resources.GetObject("CO2Unit.Enabled")));
			this.CO2Unit.Font = ((System.Drawing.Font)(resources.GetObject("CO2Unit.Font")));
			this.CO2Unit.Image = ((System.Drawing.Image)(resources.GetObject("CO2Unit.Image")));
			this.CO2Unit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CO2Unit.ImageAlign")));
			this.CO2Unit.ImageIndex = ((int)(resources.GetObject("CO2Unit.ImageIndex")));
			this.CO2Unit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2Unit.ImeMode")));
			this.CO2Unit.Location = ((System.Drawing.Point)(resources.GetObject("CO2Unit.Location")));
			this.CO2Unit.Name = "CO2Unit";
			this.CO2Unit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2Unit.RightToLeft")));
			this.CO2Unit.Size = ((System.Drawing.Size)(resources.GetObject("CO2Unit.Size")));
			this.CO2Unit.TabIndex = ((int)(resources.GetObject("CO2Unit.TabIndex")));
			this.CO2Unit.Text = resources.GetString("CO2Unit.Text");
			this.CO2Unit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CO2Unit.TextAlign")));
			this.CO2Unit.Visible = ((bool)(resources.GetObject("CO2Unit.Visible")));
			// 
			// TempUnit
			// 
			this.TempUnit.AccessibleDescription = resources.GetString("TempUnit.AccessibleDescription");
			this.TempUnit.AccessibleName = resources.GetString("TempUnit.AccessibleName");
			this.TempUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TempUnit.Anchor")));
			this.TempUnit.AutoSize = ((bool)(resources.GetObject("TempUnit.AutoSize")));
			this.TempUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TempUnit.Dock")));
			this.TempUnit.Enabled = ((bool)(resources.GetObject("TempUnit.Enabled")));
			this.TempUnit.Font = ((System.Drawing.Font)(resources.GetObject("TempUnit.Font")));
			this.TempUnit.Image = ((System.Drawing.Image)(resources.GetObject("TempUnit.Image")));
			this.TempUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TempUnit.ImageAlign")));
			this.TempUnit.ImageIndex = ((int)(resources.GetObject("TempUnit.ImageIndex")));
			this.TempUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TempUnit.ImeMode")));
			this.TempUnit.Location = ((System.Drawing.Point)(resources.GetObject("TempUnit.Location")));
			this.TempUnit.Name = "TempUnit";
			this.TempUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TempUnit.RightToLeft")));
			this.TempUnit.Size = ((System.Drawing.Size)(resources.GetObject("TempUnit.Size")));
			this.TempUnit.TabIndex = ((int)(resources.GetObject("TempUnit.TabIndex")));
			this.TempUnit.Text = resources.GetString("TempUnit.Text");
			this.TempUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TempUnit.TextAlign")));
			this.TempUnit.Visible = ((bool)(resources.GetObject("TempUnit.Visible")));
			// 
			// BPUnit
			// 
			this.BPUnit.AccessibleDescription = resources.GetString("BPUnit.AccessibleDescription");
			this.BPUnit.AccessibleName = resources.GetString("BPUnit.AccessibleName");
			this.BPUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPUnit.Anchor")));
			this.BPUnit.AutoSize = ((bool)(resources.GetObject("BPUnit.AutoSize")));
			this.BPUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPUnit.Dock")));
			this.BPUnit.Enabled = ((bool)(resources.GetObject("BPUnit.Enabled")));
			this.BPUnit.Font = ((System.Drawing.Font)(resources.GetObject("BPUnit.Font")));
			this.BPUnit.Image = ((System.Drawing.Image)(resources.GetObject("BPUnit.Image")));
			this.BPUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPUnit.ImageAlign")));
			this.BPUnit.ImageIndex = ((int)(resources.GetObject("BPUnit.ImageIndex")));
			this.BPUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPUnit.ImeMode")));
			this.BPUnit.Location = ((System.Drawing.Point)(resources.GetObject("BPUnit.Location")));
			this.BPUnit.Name = "BPUnit";
			this.BPUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPUnit.RightToLeft")));
			this.BPUnit.Size = ((System.Drawing.Size)(resources.GetObject("BPUnit.Size")));
			this.BPUnit.TabIndex = ((int)(resources.GetObject("BPUnit.TabIndex")));
			this.BPUnit.Text = resources.GetString("BPUnit.Text");
			this.BPUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPUnit.TextAlign")));
			this.BPUnit.Visible = ((bool)(resources.GetObject("BPUnit.Visible")));
			// 
			// BPDiaUnit
			// 
			this.BPDiaUnit.AccessibleDescription = resources.GetString("BPDiaUnit.AccessibleDescription");
			this.BPDiaUnit.AccessibleName = resources.GetString("BPDiaUnit.AccessibleName");
			this.BPDiaUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPDiaUnit.Anchor")));
			this.BPDiaUnit.AutoSize = ((bool)(resources.GetObject("BPDiaUnit.AutoSize")));
			this.BPDiaUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPDiaUnit.Dock")));
			this.BPDiaUnit.Enabled = ((bool)(resources.GetObject("BPDiaUnit.Enabled")));
			this.BPDiaUnit.Font = ((System.Drawing.Font)(resources.GetObject("BPDiaUnit.Font")));
			this.BPDiaUnit.Image = ((System.Drawing.Image)(resources.GetObject("BPDiaUnit.Image")));
			this.BPDiaUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPDiaUnit.ImageAlign")));
			this.BPDiaUnit.ImageIndex = ((int)(resources.GetObject("BPDiaUnit.ImageIndex")));
			this.BPDiaUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPDiaUnit.ImeMode")));
			this.BPDiaUnit.Location = ((System.Drawing.Point)(resources.GetObject("BPDiaUnit.Location")));
			this.BPDiaUnit.Name = "BPDiaUnit";
			this.BPDiaUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPDiaUnit.RightToLeft")));
			this.BPDiaUnit.Size = ((System.Drawing.Size)(resources.GetObject("BPDiaUnit.Size")));
			this.BPDiaUnit.TabIndex = ((int)(resources.GetObject("BPDiaUnit.TabIndex")));
			this.BPDiaUnit.Text = resources.GetString("BPDiaUnit.Text");
			this.BPDiaUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BPDiaUnit.TextAlign")));
			this.BPDiaUnit.Visible = ((bool)(resources.GetObject("BPDiaUnit.Visible")));
			// 
			// HRUnit
			// 
			this.HRUnit.AccessibleDescription = resources.GetString("HRUnit.AccessibleDescription");
			this.HRUnit.AccessibleName = resources.GetString("HRUnit.AccessibleName");
			this.HRUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HRUnit.Anchor")));
			this.HRUnit.AutoSize = ((bool)(resources.GetObject("HRUnit.AutoSize")));
			this.HRUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HRUnit.Dock")));
			this.HRUnit.Enabled = ((bool)(resources.GetObject("HRUnit.Enabled")));
			this.HRUnit.Font = ((System.Drawing.Font)(resources.GetObject("HRUnit.Font")));
			this.HRUnit.Image = ((System.Drawing.Image)(resources.GetObject("HRUnit.Image")));
			this.HRUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HRUnit.ImageAlign")));
			this.HRUnit.ImageIndex = ((int)(resources.GetObject("HRUnit.ImageIndex")));
			this.HRUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HRUnit.ImeMode")));
			this.HRUnit.Location = ((System.Drawing.Point)(resources.GetObject("HRUnit.Location")));
			this.HRUnit.Name = "HRUnit";
			this.HRUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HRUnit.RightToLeft")));
			this.HRUnit.Size = ((System.Drawing.Size)(resources.GetObject("HRUnit.Size")));
			this.HRUnit.TabIndex = ((int)(resources.GetObject("HRUnit.TabIndex")));
			this.HRUnit.Text = resources.GetString("HRUnit.Text");
			this.HRUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HRUnit.TextAlign")));
			this.HRUnit.Visible = ((bool)(resources.GetObject("HRUnit.Visible")));

			//
			// FHRUnit
			//
			this.FetalHeartRateUnit.AccessibleDescription = resources.GetString("FHRUnit.AccessibleDescription");
			this.FetalHeartRateUnit.AccessibleName =  resources.GetString("FHRUnit.AccessibleName");
			this.FetalHeartRateUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FHRUnit.Anchor")));
			this.FetalHeartRateUnit.AutoSize = ((bool)(resources.GetObject("FHRUnit.AutoSize")));
			this.FetalHeartRateUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FHRUnit.Dock")));
			this.FetalHeartRateUnit.Enabled = ((bool)(resources.GetObject("FHRUnit.Enabled")));
			this.FetalHeartRateUnit.Font = ((System.Drawing.Font)(resources.GetObject("FHRUnit.Font")));
			this.FetalHeartRateUnit.Image = ((System.Drawing.Image)(resources.GetObject("FHRUnit.Image")));
			this.FetalHeartRateUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FHRUnit.ImageAlign")));
			this.FetalHeartRateUnit.ImageIndex = ((int)(resources.GetObject("FHRUnit.ImageIndex")));
			this.FetalHeartRateUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FHRUnit.ImeMode")));
			this.FetalHeartRateUnit.Location = ((System.Drawing.Point)(resources.GetObject("FHRUnit.Location")));
			this.FetalHeartRateUnit.Name = "FHRUnit";
			this.FetalHeartRateUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FHRUnit.RightToLeft")));
			this.FetalHeartRateUnit.Size = ((System.Drawing.Size)(resources.GetObject("FHRUnit.Size")));
			this.FetalHeartRateUnit.TabIndex = ((int)(resources.GetObject("FHRUnit.TabIndex")));
			this.FetalHeartRateUnit.Text = resources.GetString("FHRUnit.Text");
			this.FetalHeartRateUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FHRUnit.TextAlign")));
			this.FetalHeartRateUnit.Visible = ((bool)(resources.GetObject("FHRUnit.Visible")));
            // 
            // ContractionDurationUnit
            // 
            this.ContractionDurationUnit.AccessibleDescription = resources.GetString("ContractionDurationUnit.AccessibleDescription");
            this.ContractionDurationUnit.AccessibleName = resources.GetString("ContractionDurationUnit.AccessibleName");
            this.ContractionDurationUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionDurationUnit.Anchor")));
            this.ContractionDurationUnit.AutoSize = ((bool)(resources.GetObject("ContractionDurationUnit.AutoSize")));
            this.ContractionDurationUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionDurationUnit.Dock")));
            this.ContractionDurationUnit.Enabled = ((bool)(resources.GetObject("ContractionDurationUnit.Enabled")));
            this.ContractionDurationUnit.Font = ((System.Drawing.Font)(resources.GetObject("ContractionDurationUnit.Font")));
            this.ContractionDurationUnit.Image = ((System.Drawing.Image)(resources.GetObject("ContractionDurationUnit.Image")));
            this.ContractionDurationUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionDurationUnit.ImageAlign")));
            this.ContractionDurationUnit.ImageIndex = ((int)(resources.GetObject("ContractionDurationUnit.ImageIndex")));
            this.ContractionDurationUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionDurationUnit.ImeMode")));
            this.ContractionDurationUnit.Location = ((System.Drawing.Point)(resources.GetObject("ContractionDurationUnit.Location")));
            this.ContractionDurationUnit.Name = "ContractionDurationUnit";
            this.ContractionDurationUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionDurationUnit.RightToLeft")));
            this.ContractionDurationUnit.Size = ((System.Drawing.Size)(resources.GetObject("ContractionDurationUnit.Size")));
            this.ContractionDurationUnit.TabIndex = ((int)(resources.GetObject("ContractionDurationUnit.TabIndex")));
            this.ContractionDurationUnit.Text = resources.GetString("ContractionDurationUnit.Text");
            this.ContractionDurationUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionDurationUnit.TextAlign")));
            this.ContractionDurationUnit.Visible = ((bool)(resources.GetObject("ContractionDurationUnit.Visible")));

            // 
            // ContractionIntervalUnit
            // 
            this.ContractionIntervalUnit.AccessibleDescription = resources.GetString("ContractionIntervalUnit.AccessibleDescription");
            this.ContractionIntervalUnit.AccessibleName = resources.GetString("ContractionIntervalUnit.AccessibleName");
            this.ContractionIntervalUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionIntervalUnit.Anchor")));
            this.ContractionIntervalUnit.AutoSize = ((bool)(resources.GetObject("ContractionIntervalUnit.AutoSize")));
            this.ContractionIntervalUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionIntervalUnit.Dock")));
            this.ContractionIntervalUnit.Enabled = ((bool)(resources.GetObject("ContractionIntervalUnit.Enabled")));
            this.ContractionIntervalUnit.Font = ((System.Drawing.Font)(resources.GetObject("ContractionIntervalUnit.Font")));
            this.ContractionIntervalUnit.Image = ((System.Drawing.Image)(resources.GetObject("ContractionIntervalUnit.Image")));
            this.ContractionIntervalUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionIntervalUnit.ImageAlign")));
            this.ContractionIntervalUnit.ImageIndex = ((int)(resources.GetObject("ContractionIntervalUnit.ImageIndex")));
            this.ContractionIntervalUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionIntervalUnit.ImeMode")));
            this.ContractionIntervalUnit.Location = ((System.Drawing.Point)(resources.GetObject("ContractionIntervalUnit.Location")));
            this.ContractionIntervalUnit.Name = "ContractionIntervalUnit";
            this.ContractionIntervalUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionIntervalUnit.RightToLeft")));
            this.ContractionIntervalUnit.Size = ((System.Drawing.Size)(resources.GetObject("ContractionIntervalUnit.Size")));
            this.ContractionIntervalUnit.TabIndex = ((int)(resources.GetObject("ContractionIntervalUnit.TabIndex")));
            this.ContractionIntervalUnit.Text = resources.GetString("ContractionIntervalUnit.Text");
            this.ContractionIntervalUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ContractionIntervalUnit.TextAlign")));
            this.ContractionIntervalUnit.Visible = ((bool)(resources.GetObject("ContractionIntervalUnit.Visible")));
            // 
            // LongTermFHRVariabilityGainUnit
            // 
            this.LongTermFHRVariabilityGainUnit.AccessibleDescription = resources.GetString("LongTermFHRVariabilityGainUnit.AccessibleDescription");
            this.LongTermFHRVariabilityGainUnit.AccessibleName = resources.GetString("LongTermFHRVariabilityGainUnit.AccessibleName");
            this.LongTermFHRVariabilityGainUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityGainUnit.Anchor")));
            this.LongTermFHRVariabilityGainUnit.AutoSize = ((bool)(resources.GetObject("LongTermFHRVariabilityGainUnit.AutoSize")));
            this.LongTermFHRVariabilityGainUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityGainUnit.Dock")));
            this.LongTermFHRVariabilityGainUnit.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityGainUnit.Enabled")));
            this.LongTermFHRVariabilityGainUnit.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityGainUnit.Font")));
            this.LongTermFHRVariabilityGainUnit.Image = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityGainUnit.Image")));
            this.LongTermFHRVariabilityGainUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityGainUnit.ImageAlign")));
            this.LongTermFHRVariabilityGainUnit.ImageIndex = ((int)(resources.GetObject("LongTermFHRVariabilityGainUnit.ImageIndex")));
            this.LongTermFHRVariabilityGainUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityGainUnit.ImeMode")));
            this.LongTermFHRVariabilityGainUnit.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityGainUnit.Location")));
            this.LongTermFHRVariabilityGainUnit.Name = "LongTermFHRVariabilityGainUnit";
            this.LongTermFHRVariabilityGainUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityGainUnit.RightToLeft")));
            this.LongTermFHRVariabilityGainUnit.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityGainUnit.Size")));
            this.LongTermFHRVariabilityGainUnit.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityGainUnit.TabIndex")));
            this.LongTermFHRVariabilityGainUnit.Text = resources.GetString("LongTermFHRVariabilityGainUnit.Text");
            this.LongTermFHRVariabilityGainUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityGainUnit.TextAlign")));
            this.LongTermFHRVariabilityGainUnit.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityGainUnit.Visible")));
            // 
            // LongTermFHRVariabilityFreqUnit
            // 
            this.LongTermFHRVariabilityFreqUnit.AccessibleDescription = resources.GetString("LongTermFHRVariabilityFreqUnit.AccessibleDescription");
            this.LongTermFHRVariabilityFreqUnit.AccessibleName = resources.GetString("LongTermFHRVariabilityFreqUnit.AccessibleName");
            this.LongTermFHRVariabilityFreqUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Anchor")));
            this.LongTermFHRVariabilityFreqUnit.AutoSize = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqUnit.AutoSize")));
            this.LongTermFHRVariabilityFreqUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Dock")));
            this.LongTermFHRVariabilityFreqUnit.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Enabled")));
            this.LongTermFHRVariabilityFreqUnit.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Font")));
            this.LongTermFHRVariabilityFreqUnit.Image = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Image")));
            this.LongTermFHRVariabilityFreqUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityFreqUnit.ImageAlign")));
            this.LongTermFHRVariabilityFreqUnit.ImageIndex = ((int)(resources.GetObject("LongTermFHRVariabilityFreqUnit.ImageIndex")));
            this.LongTermFHRVariabilityFreqUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityFreqUnit.ImeMode")));
            this.LongTermFHRVariabilityFreqUnit.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Location")));
            this.LongTermFHRVariabilityFreqUnit.Name = "LongTermFHRVariabilityFreqUnit";
            this.LongTermFHRVariabilityFreqUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityFreqUnit.RightToLeft")));
            this.LongTermFHRVariabilityFreqUnit.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Size")));
            this.LongTermFHRVariabilityFreqUnit.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityFreqUnit.TabIndex")));
            this.LongTermFHRVariabilityFreqUnit.Text = resources.GetString("LongTermFHRVariabilityFreqUnit.Text");
            this.LongTermFHRVariabilityFreqUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LongTermFHRVariabilityFreqUnit.TextAlign")));
            this.LongTermFHRVariabilityFreqUnit.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqUnit.Visible")));
            // 
            // ShortTermFHRVariabilityGainUnit
            // 
            this.ShortTermFHRVariabilityGainUnit.AccessibleDescription = resources.GetString("ShortTermFHRVariabilityGainUnit.AccessibleDescription");
            this.ShortTermFHRVariabilityGainUnit.AccessibleName = resources.GetString("ShortTermFHRVariabilityGainUnit.AccessibleName");
            this.ShortTermFHRVariabilityGainUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Anchor")));
            this.ShortTermFHRVariabilityGainUnit.AutoSize = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainUnit.AutoSize")));
            this.ShortTermFHRVariabilityGainUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Dock")));
            this.ShortTermFHRVariabilityGainUnit.Enabled = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Enabled")));
            this.ShortTermFHRVariabilityGainUnit.Font = ((System.Drawing.Font)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Font")));
            this.ShortTermFHRVariabilityGainUnit.Image = ((System.Drawing.Image)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Image")));
            this.ShortTermFHRVariabilityGainUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ShortTermFHRVariabilityGainUnit.ImageAlign")));
            this.ShortTermFHRVariabilityGainUnit.ImageIndex = ((int)(resources.GetObject("ShortTermFHRVariabilityGainUnit.ImageIndex")));
            this.ShortTermFHRVariabilityGainUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ShortTermFHRVariabilityGainUnit.ImeMode")));
            this.ShortTermFHRVariabilityGainUnit.Location = ((System.Drawing.Point)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Location")));
            this.ShortTermFHRVariabilityGainUnit.Name = "ShortTermFHRVariabilityGainUnit";
            this.ShortTermFHRVariabilityGainUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ShortTermFHRVariabilityGainUnit.RightToLeft")));
            this.ShortTermFHRVariabilityGainUnit.Size = ((System.Drawing.Size)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Size")));
            this.ShortTermFHRVariabilityGainUnit.TabIndex = ((int)(resources.GetObject("ShortTermFHRVariabilityGainUnit.TabIndex")));
            this.ShortTermFHRVariabilityGainUnit.Text = resources.GetString("ShortTermFHRVariabilityGainUnit.Text");
            this.ShortTermFHRVariabilityGainUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ShortTermFHRVariabilityGainUnit.TextAlign")));
            this.ShortTermFHRVariabilityGainUnit.Visible = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainUnit.Visible")));
			// 
			// CVPUnit
			// 
			this.CVPUnit.AccessibleDescription = resources.GetString("CVPUnit.AccessibleDescription");
			this.CVPUnit.AccessibleName = resources.GetString("CVPUnit.AccessibleName");
			this.CVPUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPUnit.Anchor")));
			this.CVPUnit.AutoSize = ((bool)(resources.GetObject("CVPUnit.AutoSize")));
			this.CVPUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPUnit.Dock")));
			this.CVPUnit.Enabled = ((bool)(resources.GetObject("CVPUnit.Enabled")));
			this.CVPUnit.Font = ((System.Drawing.Font)(resources.GetObject("CVPUnit.Font")));
			this.CVPUnit.Image = ((System.Drawing.Image)(resources.GetObject("CVPUnit.Image")));
			this.CVPUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CVPUnit.ImageAlign")));
			this.CVPUnit.ImageIndex = ((int)(resources.GetObject("CVPUnit.ImageIndex")));
			this.CVPUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPUnit.ImeMode")));
			this.CVPUnit.Location = ((System.Drawing.Point)(resources.GetObject("CVPUnit.Location")));
			this.CVPUnit.Name = "CVPUnit";
			this.CVPUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPUnit.RightToLeft")));
			this.CVPUnit.Size = ((System.Drawing.Size)(resources.GetObject("CVPUnit.Size")));
			this.CVPUnit.TabIndex = ((int)(resources.GetObject("CVPUnit.TabIndex")));
			this.CVPUnit.Text = resources.GetString("CVPUnit.Text");
			this.CVPUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CVPUnit.TextAlign")));
			this.CVPUnit.Visible = ((bool)(resources.GetObject("CVPUnit.Visible")));
			// 
			// COUnit
			// 
			this.COUnit.AccessibleDescription = resources.GetString("COUnit.AccessibleDescription");
			this.COUnit.AccessibleName = resources.GetString("COUnit.AccessibleName");
			this.COUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("COUnit.Anchor")));
			this.COUnit.AutoSize = ((bool)(resources.GetObject("COUnit.AutoSize")));
			this.COUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("COUnit.Dock")));
			this.COUnit.Enabled = ((bool)(resources.GetObject("COUnit.Enabled")));
			this.COUnit.Font = ((System.Drawing.Font)(resources.GetObject("COUnit.Font")));
			this.COUnit.Image = ((System.Drawing.Image)(resources.GetObject("COUnit.Image")));
			this.COUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("COUnit.ImageAlign")));
			this.COUnit.ImageIndex = ((int)(resources.GetObject("COUnit.ImageIndex")));
			this.COUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("COUnit.ImeMode")));
			this.COUnit.Location = ((System.Drawing.Point)(resources.GetObject("COUnit.Location")));
			this.COUnit.Name = "COUnit";
			this.COUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("COUnit.RightToLeft")));
			this.COUnit.Size = ((System.Drawing.Size)(resources.GetObject("COUnit.Size")));
			this.COUnit.TabIndex = ((int)(resources.GetObject("COUnit.TabIndex")));
			this.COUnit.Text = resources.GetString("COUnit.Text");
			this.COUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("COUnit.TextAlign")));
			this.COUnit.Visible = ((bool)(resources.GetObject("COUnit.Visible")));
			// 
			// BRUnit
			// 
			this.BRUnit.AccessibleDescription = resources.GetString("BRUnit.AccessibleDescription");
			this.BRUnit.AccessibleName = resources.GetString("BRUnit.AccessibleName");
			this.BRUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BRUnit.Anchor")));
			this.BRUnit.AutoSize = ((bool)(resources.GetObject("BRUnit.AutoSize")));
			this.BRUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BRUnit.Dock")));
			this.BRUnit.Enabled = ((bool)(resources.GetObject("BRUnit.Enabled")));
			this.BRUnit.Font = ((System.Drawing.Font)(resources.GetObject("BRUnit.Font")));
			this.BRUnit.Image = ((System.Drawing.Image)(resources.GetObject("BRUnit.Image")));
			this.BRUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BRUnit.ImageAlign")));
			this.BRUnit.ImageIndex = ((int)(resources.GetObject("BRUnit.ImageIndex")));
			this.BRUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BRUnit.ImeMode")));
			this.BRUnit.Location = ((System.Drawing.Point)(resources.GetObject("BRUnit.Location")));
			this.BRUnit.Name = "BRUnit";
			this.BRUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BRUnit.RightToLeft")));
			this.BRUnit.Size = ((System.Drawing.Size)(resources.GetObject("BRUnit.Size")));
			this.BRUnit.TabIndex = ((int)(resources.GetObject("BRUnit.TabIndex")));
			this.BRUnit.Text = resources.GetString("BRUnit.Text");
			this.BRUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BRUnit.TextAlign")));
			this.BRUnit.Visible = ((bool)(resources.GetObject("BRUnit.Visible")));
			// 
			// maxLabel
			// 
			this.maxLabel.AccessibleDescription = resources.GetString("maxLabel.AccessibleDescription");
			this.maxLabel.AccessibleName = resources.GetString("maxLabel.AccessibleName");
			this.maxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("maxLabel.Anchor")));
			this.maxLabel.AutoSize = ((bool)(resources.GetObject("maxLabel.AutoSize")));
			this.maxLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("maxLabel.Dock")));
			this.maxLabel.Enabled = ((bool)(resources.GetObject("maxLabel.Enabled")));
			this.maxLabel.Font = ((System.Drawing.Font)(resources.GetObject("maxLabel.Font")));
			this.maxLabel.Image = ((System.Drawing.Image)(resources.GetObject("maxLabel.Image")));
			this.maxLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLabel.ImageAlign")));
			this.maxLabel.ImageIndex = ((int)(resources.GetObject("maxLabel.ImageIndex")));
			this.maxLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("maxLabel.ImeMode")));
			this.maxLabel.Location = ((System.Drawing.Point)(resources.GetObject("maxLabel.Location")));
			this.maxLabel.Name = "maxLabel";
			this.maxLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("maxLabel.RightToLeft")));
			this.maxLabel.Size = ((System.Drawing.Size)(resources.GetObject("maxLabel.Size")));
			this.maxLabel.TabIndex = ((int)(resources.GetObject("maxLabel.TabIndex")));
			this.maxLabel.Text = resources.GetString("maxLabel.Text");
			this.maxLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLabel.TextAlign")));
			this.maxLabel.Visible = ((bool)(resources.GetObject("maxLabel.Visible")));
			// 
			// minLabel
			// 
			this.minLabel.AccessibleDescription = resources.GetString("minLabel.AccessibleDescription");
			this.minLabel.AccessibleName = resources.GetString("minLabel.AccessibleName");
			this.minLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("minLabel.Anchor")));
			this.minLabel.AutoSize = ((bool)(resources.GetObject("minLabel.AutoSize")));
			this.minLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("minLabel.Dock")));
			this.minLabel.Enabled = ((bool)(resources.GetObject("minLabel.Enabled")));
			this.minLabel.Font = ((System.Drawing.Font)(resources.GetObject("minLabel.Font")));
			this.minLabel.Image = ((System.Drawing.Image)(resources.GetObject("minLabel.Image")));
			this.minLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("minLabel.ImageAlign")));
			this.minLabel.ImageIndex = ((int)(resources.GetObject("minLabel.ImageIndex")));
			this.minLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("minLabel.ImeMode")));
			this.minLabel.Location = ((System.Drawing.Point)(resources.GetObject("minLabel.Location")));
			this.minLabel.Name = "minLabel";
			this.minLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("minLabel.RightToLeft")));
			this.minLabel.Size = ((System.Drawing.Size)(resources.GetObject("minLabel.Size")));
			this.minLabel.TabIndex = ((int)(resources.GetObject("minLabel.TabIndex")));
			this.minLabel.Text = resources.GetString("minLabel.Text");
			this.minLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("minLabel.TextAlign")));
			this.minLabel.Visible = ((bool)(resources.GetObject("minLabel.Visible")));
			// 
			// SPO2Control
			// 
			this.SPO2Control.AccessibleDescription = resources.GetString("SPO2Control.AccessibleDescription");
			this.SPO2Control.AccessibleName = resources.GetString("SPO2Control.AccessibleName");
			this.SPO2Control.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SPO2Control.Anchor")));
			this.SPO2Control.AutoScroll = ((bool)(resources.GetObject("SPO2Control.AutoScroll")));
			this.SPO2Control.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("SPO2Control.AutoScrollMargin")));
			this.SPO2Control.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("SPO2Control.AutoScrollMinSize")));
			this.SPO2Control.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SPO2Control.BackgroundImage")));
			this.SPO2Control.Change = false;
			this.SPO2Control.CheckBoxWidth = 154;
			this.SPO2Control.CheckText = "Change";
			this.SPO2Control.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.SPO2Control.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.SPO2Control.DecimalPlaces = 0;
			this.SPO2Control.Delimiter = '.';
			this.SPO2Control.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SPO2Control.Dock")));
			this.SPO2Control.Enabled = ((bool)(resources.GetObject("SPO2Control.Enabled")));
			this.SPO2Control.Font = ((System.Drawing.Font)(resources.GetObject("SPO2Control.Font")));
			this.SPO2Control.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SPO2Control.ImeMode")));
			this.SPO2Control.Location = ((System.Drawing.Point)(resources.GetObject("SPO2Control.Location")));
			this.SPO2Control.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.SPO2Control.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.SPO2Control.Name = "SPO2Control";
			this.SPO2Control.NoChangeText = "No change";
			this.SPO2Control.Padding = 20;
			this.SPO2Control.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SPO2Control.RightToLeft")));
			this.SPO2Control.Size = ((System.Drawing.Size)(resources.GetObject("SPO2Control.Size")));
			this.SPO2Control.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.SPO2Control.TabIndex = ((int)(resources.GetObject("SPO2Control.TabIndex")));
			this.SPO2Control.Visible = ((bool)(resources.GetObject("SPO2Control.Visible")));
			// 
			// CO2Control
			// 
			this.CO2Control.AccessibleDescription = resources.GetString("CO2Control.AccessibleDescription");
			this.CO2Control.AccessibleName = resources.GetString("CO2Control.AccessibleName");
			this.CO2Control.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2Control.Anchor")));
			this.CO2Control.AutoScroll = ((bool)(resources.GetObject("CO2Control.AutoScroll")));
			this.CO2Control.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CO2Control.AutoScrollMargin")));
			this.CO2Control.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CO2Control.AutoScrollMinSize")));
			this.CO2Control.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2Control.BackgroundImage")));
			this.CO2Control.Change = false;
			this.CO2Control.CheckBoxWidth = 154;
			this.CO2Control.CheckText = "Change";
			this.CO2Control.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.CO2Control.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CO2Control.DecimalPlaces = 1;
			this.CO2Control.Delimiter = '.';
			this.CO2Control.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2Control.Dock")));
			this.CO2Control.Enabled = ((bool)(resources.GetObject("CO2Control.Enabled")));
			this.CO2Control.Font = ((System.Drawing.Font)(resources.GetObject("CO2Control.Font")));
			this.CO2Control.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2Control.ImeMode")));
			this.CO2Control.Location = ((System.Drawing.Point)(resources.GetObject("CO2Control.Location")));
			this.CO2Control.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.CO2Control.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CO2Control.Name = "CO2Control";
			this.CO2Control.NoChangeText = "No change";
			this.CO2Control.Padding = 20;
			this.CO2Control.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2Control.RightToLeft")));
			this.CO2Control.Size = ((System.Drawing.Size)(resources.GetObject("CO2Control.Size")));
			this.CO2Control.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.CO2Control.TabIndex = ((int)(resources.GetObject("CO2Control.TabIndex")));
			this.CO2Control.Visible = ((bool)(resources.GetObject("CO2Control.Visible")));
			// 
			// TempControl
			// 
			this.TempControl.AccessibleDescription = resources.GetString("TempControl.AccessibleDescription");
			this.TempControl.AccessibleName = resources.GetString("TempControl.AccessibleName");
			this.TempControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TempControl.Anchor")));
			this.TempControl.AutoScroll = ((bool)(resources.GetObject("TempControl.AutoScroll")));
			this.TempControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TempControl.AutoScrollMargin")));
			this.TempControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TempControl.AutoScrollMinSize")));
			this.TempControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TempControl.BackgroundImage")));
			this.TempControl.Change = false;
			this.TempControl.CheckBoxWidth = 154;
			this.TempControl.CheckText = "Change";
			this.TempControl.CurrentMaximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.TempControl.CurrentMinimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.TempControl.DecimalPlaces = 1;
			this.TempControl.Delimiter = '.';
			this.TempControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TempControl.Dock")));
			this.TempControl.Enabled = ((bool)(resources.GetObject("TempControl.Enabled")));
			this.TempControl.Font = ((System.Drawing.Font)(resources.GetObject("TempControl.Font")));
			this.TempControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TempControl.ImeMode")));
			this.TempControl.Location = ((System.Drawing.Point)(resources.GetObject("TempControl.Location")));
			this.TempControl.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
			this.TempControl.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.TempControl.Name = "TempControl";
			this.TempControl.NoChangeText = "No change";
			this.TempControl.Padding = 20;
			this.TempControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TempControl.RightToLeft")));
			this.TempControl.Size = ((System.Drawing.Size)(resources.GetObject("TempControl.Size")));
			this.TempControl.Step = new decimal(new int[] {
            2,
            0,
            0,
            65536});
			this.TempControl.TabIndex = ((int)(resources.GetObject("TempControl.TabIndex")));
			this.TempControl.Visible = ((bool)(resources.GetObject("TempControl.Visible")));
			// 
			// BPSysControl
			// 
			this.BPSysControl.AccessibleDescription = resources.GetString("BPSysControl.AccessibleDescription");
			this.BPSysControl.AccessibleName = resources.GetString("BPSysControl.AccessibleName");
			this.BPSysControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPSysControl.Anchor")));
			this.BPSysControl.AutoScroll = ((bool)(resources.GetObject("BPSysControl.AutoScroll")));
			this.BPSysControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BPSysControl.AutoScrollMargin")));
			this.BPSysControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BPSysControl.AutoScrollMinSize")));
			this.BPSysControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BPSysControl.BackgroundImage")));
			this.BPSysControl.Change = false;
			this.BPSysControl.CheckBoxWidth = 154;
			this.BPSysControl.CheckText = "Change";
			this.BPSysControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.BPSysControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BPSysControl.DecimalPlaces = 0;
			this.BPSysControl.Delimiter = '.';
			this.BPSysControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPSysControl.Dock")));
			this.BPSysControl.Enabled = ((bool)(resources.GetObject("BPSysControl.Enabled")));
			this.BPSysControl.Font = ((System.Drawing.Font)(resources.GetObject("BPSysControl.Font")));
			this.BPSysControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPSysControl.ImeMode")));
			this.BPSysControl.Location = ((System.Drawing.Point)(resources.GetObject("BPSysControl.Location")));
			this.BPSysControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.BPSysControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BPSysControl.Name = "BPSysControl";
			this.BPSysControl.NoChangeText = "No change";
			this.BPSysControl.Padding = 20;
			this.BPSysControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPSysControl.RightToLeft")));
			this.BPSysControl.Size = ((System.Drawing.Size)(resources.GetObject("BPSysControl.Size")));
			this.BPSysControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.BPSysControl.TabIndex = ((int)(resources.GetObject("BPSysControl.TabIndex")));
			this.BPSysControl.Visible = ((bool)(resources.GetObject("BPSysControl.Visible")));
			// 
			// BPDiaControl
			// 
			this.BPDiaControl.AccessibleDescription = resources.GetString("BPDiaControl.AccessibleDescription");
			this.BPDiaControl.AccessibleName = resources.GetString("BPDiaControl.AccessibleName");
			this.BPDiaControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BPDiaControl.Anchor")));
			this.BPDiaControl.AutoScroll = ((bool)(resources.GetObject("BPDiaControl.AutoScroll")));
			this.BPDiaControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BPDiaControl.AutoScrollMargin")));
			this.BPDiaControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BPDiaControl.AutoScrollMinSize")));
			this.BPDiaControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BPDiaControl.BackgroundImage")));
			this.BPDiaControl.Change = false;
			this.BPDiaControl.CheckBoxWidth = 154;
			this.BPDiaControl.CheckText = "Change";
			this.BPDiaControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.BPDiaControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BPDiaControl.DecimalPlaces = 0;
			this.BPDiaControl.Delimiter = '.';
			this.BPDiaControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BPDiaControl.Dock")));
			this.BPDiaControl.Enabled = ((bool)(resources.GetObject("BPDiaControl.Enabled")));
			this.BPDiaControl.Font = ((System.Drawing.Font)(resources.GetObject("BPDiaControl.Font")));
			this.BPDiaControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BPDiaControl.ImeMode")));
			this.BPDiaControl.Location = ((System.Drawing.Point)(resources.GetObject("BPDiaControl.Location")));
			this.BPDiaControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.BPDiaControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BPDiaControl.Name = "BPDiaControl";
			this.BPDiaControl.NoChangeText = "No change";
			this.BPDiaControl.Padding = 20;
			this.BPDiaControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BPDiaControl.RightToLeft")));
			this.BPDiaControl.Size = ((System.Drawing.Size)(resources.GetObject("BPDiaControl.Size")));
			this.BPDiaControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.BPDiaControl.TabIndex = ((int)(resources.GetObject("BPDiaControl.TabIndex")));
			this.BPDiaControl.Visible = ((bool)(resources.GetObject("BPDiaControl.Visible")));
			// 
			// HRControl
			// 
			this.HRControl.AccessibleDescription = resources.GetString("HRControl.AccessibleDescription");
			this.HRControl.AccessibleName = resources.GetString("HRControl.AccessibleName");
			this.HRControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HRControl.Anchor")));
			this.HRControl.AutoScroll = ((bool)(resources.GetObject("HRControl.AutoScroll")));
			this.HRControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("HRControl.AutoScrollMargin")));
			this.HRControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("HRControl.AutoScrollMinSize")));
			this.HRControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HRControl.BackgroundImage")));
			this.HRControl.Change = false;
			this.HRControl.CheckBoxWidth = 154;
			this.HRControl.CheckText = "Change";
			this.HRControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.HRControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.HRControl.DecimalPlaces = 0;
			this.HRControl.Delimiter = '.';
			this.HRControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HRControl.Dock")));
			this.HRControl.Enabled = ((bool)(resources.GetObject("HRControl.Enabled")));
			this.HRControl.Font = ((System.Drawing.Font)(resources.GetObject("HRControl.Font")));
			this.HRControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HRControl.ImeMode")));
			this.HRControl.Location = ((System.Drawing.Point)(resources.GetObject("HRControl.Location")));
			this.HRControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.HRControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.HRControl.Name = "HRControl";
			this.HRControl.NoChangeText = "No change";
			this.HRControl.Padding = 20;
			this.HRControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HRControl.RightToLeft")));
			this.HRControl.Size = ((System.Drawing.Size)(resources.GetObject("HRControl.Size")));
			this.HRControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.HRControl.TabIndex = ((int)(resources.GetObject("HRControl.TabIndex")));
			this.HRControl.Visible = ((bool)(resources.GetObject("HRControl.Visible")));
			// 
			// FHRControl
			// 
			this.FetalHeartRateControl.AccessibleDescription = resources.GetString("FHRControl.AccessibleDescription");
			this.FetalHeartRateControl.AccessibleName = resources.GetString("FHRControl.AccessibleName");
			this.FetalHeartRateControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FHRControl.Anchor")));
			this.FetalHeartRateControl.AutoScroll = ((bool)(resources.GetObject("FHRControl.AutoScroll")));
			this.FetalHeartRateControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("FHRControl.AutoScrollMargin")));
			this.FetalHeartRateControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("FHRControl.AutoScrollMinSize")));
			this.FetalHeartRateControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FHRControl.BackgroundImage")));
			this.FetalHeartRateControl.Change = false;
			this.FetalHeartRateControl.CheckBoxWidth = 154;
			this.FetalHeartRateControl.CheckText = "Change";
			this.FetalHeartRateControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.FetalHeartRateControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.FetalHeartRateControl.DecimalPlaces = 0;
			this.FetalHeartRateControl.Delimiter = '.';
			this.FetalHeartRateControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FHRControl.Dock")));
			this.FetalHeartRateControl.Enabled = ((bool)(resources.GetObject("FHRControl.Enabled")));
			this.FetalHeartRateControl.Font = ((System.Drawing.Font)(resources.GetObject("FHRControl.Font")));
			this.FetalHeartRateControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FHRControl.ImeMode")));
			this.FetalHeartRateControl.Location = ((System.Drawing.Point)(resources.GetObject("FHRControl.Location")));
			this.FetalHeartRateControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.FetalHeartRateControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.FetalHeartRateControl.Name = "FHRControl";
			this.FetalHeartRateControl.NoChangeText = "No change";
			this.FetalHeartRateControl.Padding = 20;
			this.FetalHeartRateControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FHRControl.RightToLeft")));
			this.FetalHeartRateControl.Size = ((System.Drawing.Size)(resources.GetObject("FHRControl.Size")));
			this.FetalHeartRateControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.FetalHeartRateControl.TabIndex = ((int)(resources.GetObject("FHRControl.TabIndex")));
			this.FetalHeartRateControl.Visible = ((bool)(resources.GetObject("FHRControl.Visible")));
            // 
            // contractionDurationControl
            // 
            this.ContractionDurationControl.AccessibleDescription = resources.GetString("ContractionDurationControl.AccessibleDescription");
            this.ContractionDurationControl.AccessibleName = resources.GetString("ContractionDurationControl.AccessibleName");
            this.ContractionDurationControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionDurationControl.Anchor")));
            this.ContractionDurationControl.AutoScroll = ((bool)(resources.GetObject("ContractionDurationControl.AutoScroll")));
            this.ContractionDurationControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ContractionDurationControl.AutoScrollMargin")));
            this.ContractionDurationControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ContractionDurationControl.AutoScrollMinSize")));
            this.ContractionDurationControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContractionDurationControl.BackgroundImage")));
            this.ContractionDurationControl.Change = false;
            this.ContractionDurationControl.CheckBoxWidth = 154;
            this.ContractionDurationControl.CheckText = "Change";
            this.ContractionDurationControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ContractionDurationControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ContractionDurationControl.DecimalPlaces = 0;
            this.ContractionDurationControl.Delimiter = '.';
            this.ContractionDurationControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionDurationControl.Dock")));
            this.ContractionDurationControl.Enabled = ((bool)(resources.GetObject("ContractionDurationControl.Enabled")));
            this.ContractionDurationControl.Font = ((System.Drawing.Font)(resources.GetObject("ContractionDurationControl.Font")));
            this.ContractionDurationControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionDurationControl.ImeMode")));
            this.ContractionDurationControl.Location = ((System.Drawing.Point)(resources.GetObject("ContractionDurationControl.Location")));
            this.ContractionDurationControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.ContractionDurationControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ContractionDurationControl.Name = "ContractionDurationControl";
            this.ContractionDurationControl.NoChangeText = "No change";
            this.ContractionDurationControl.Padding = 20;
            this.ContractionDurationControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionDurationControl.RightToLeft")));
            this.ContractionDurationControl.Size = ((System.Drawing.Size)(resources.GetObject("ContractionDurationControl.Size")));
            this.ContractionDurationControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ContractionDurationControl.TabIndex = ((int)(resources.GetObject("ContractionDurationControl.TabIndex")));
            this.ContractionDurationControl.Visible = ((bool)(resources.GetObject("ContractionDurationControl.Visible")));
            // 
            // ContractionIntervalControl
            // 
            this.ContractionIntervalControl.AccessibleDescription = resources.GetString("ContractionIntervalControl.AccessibleDescription");
            this.ContractionIntervalControl.AccessibleName = resources.GetString("ContractionIntervalControl.AccessibleName");
            this.ContractionIntervalControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContractionIntervalControl.Anchor")));
            this.ContractionIntervalControl.AutoScroll = ((bool)(resources.GetObject("ContractionIntervalControl.AutoScroll")));
            this.ContractionIntervalControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ContractionIntervalControl.AutoScrollMargin")));
            this.ContractionIntervalControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ContractionIntervalControl.AutoScrollMinSize")));
            this.ContractionIntervalControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContractionIntervalControl.BackgroundImage")));
            this.ContractionIntervalControl.Change = false;
            this.ContractionIntervalControl.CheckBoxWidth = 154;
            this.ContractionIntervalControl.CheckText = "Change";
            this.ContractionIntervalControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ContractionIntervalControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ContractionIntervalControl.DecimalPlaces = 0;
            this.ContractionIntervalControl.Delimiter = '.';
            this.ContractionIntervalControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContractionIntervalControl.Dock")));
            this.ContractionIntervalControl.Enabled = ((bool)(resources.GetObject("ContractionIntervalControl.Enabled")));
            this.ContractionIntervalControl.Font = ((System.Drawing.Font)(resources.GetObject("ContractionIntervalControl.Font")));
            this.ContractionIntervalControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContractionIntervalControl.ImeMode")));
            this.ContractionIntervalControl.Location = ((System.Drawing.Point)(resources.GetObject("ContractionIntervalControl.Location")));
            this.ContractionIntervalControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.ContractionIntervalControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ContractionIntervalControl.Name = "ContractionIntervalControl";
            this.ContractionIntervalControl.NoChangeText = "No change";
            this.ContractionIntervalControl.Padding = 20;
            this.ContractionIntervalControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContractionIntervalControl.RightToLeft")));
            this.ContractionIntervalControl.Size = ((System.Drawing.Size)(resources.GetObject("ContractionIntervalControl.Size")));
            this.ContractionIntervalControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ContractionIntervalControl.TabIndex = ((int)(resources.GetObject("ContractionIntervalControl.TabIndex")));
            this.ContractionIntervalControl.Visible = ((bool)(resources.GetObject("ContractionIntervalControl.Visible")));
            // 
            // LongTermFHRVariabilityGainControl
            // 
            this.LongTermFHRVariabilityGainControl.AccessibleDescription = resources.GetString("LongTermFHRVariabilityGainControl.AccessibleDescription");
            this.LongTermFHRVariabilityGainControl.AccessibleName = resources.GetString("LongTermFHRVariabilityGainControl.AccessibleName");
            this.LongTermFHRVariabilityGainControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityGainControl.Anchor")));
            this.LongTermFHRVariabilityGainControl.AutoScroll = ((bool)(resources.GetObject("LongTermFHRVariabilityGainControl.AutoScroll")));
            this.LongTermFHRVariabilityGainControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityGainControl.AutoScrollMargin")));
            this.LongTermFHRVariabilityGainControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityGainControl.AutoScrollMinSize")));
            this.LongTermFHRVariabilityGainControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityGainControl.BackgroundImage")));
            this.LongTermFHRVariabilityGainControl.Change = false;
            this.LongTermFHRVariabilityGainControl.CheckBoxWidth = 154;
            this.LongTermFHRVariabilityGainControl.CheckText = "Change";
            this.LongTermFHRVariabilityGainControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.LongTermFHRVariabilityGainControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LongTermFHRVariabilityGainControl.DecimalPlaces = 0;
            this.LongTermFHRVariabilityGainControl.Delimiter = '.';
            this.LongTermFHRVariabilityGainControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityGainControl.Dock")));
            this.LongTermFHRVariabilityGainControl.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityGainControl.Enabled")));
            this.LongTermFHRVariabilityGainControl.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityGainControl.Font")));
            this.LongTermFHRVariabilityGainControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityGainControl.ImeMode")));
            this.LongTermFHRVariabilityGainControl.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityGainControl.Location")));
            this.LongTermFHRVariabilityGainControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.LongTermFHRVariabilityGainControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LongTermFHRVariabilityGainControl.Name = "LongTermFHRVariabilityGainControl";
            this.LongTermFHRVariabilityGainControl.NoChangeText = "No change";
            this.LongTermFHRVariabilityGainControl.Padding = 20;
            this.LongTermFHRVariabilityGainControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityGainControl.RightToLeft")));
            this.LongTermFHRVariabilityGainControl.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityGainControl.Size")));
            this.LongTermFHRVariabilityGainControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LongTermFHRVariabilityGainControl.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityGainControl.TabIndex")));
            this.LongTermFHRVariabilityGainControl.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityGainControl.Visible")));
            // 
            // LongTermFHRVariabilityFreqControl
            // 
            this.LongTermFHRVariabilityFreqControl.AccessibleDescription = resources.GetString("LongTermFHRVariabilityFreqControl.AccessibleDescription");
            this.LongTermFHRVariabilityFreqControl.AccessibleName = resources.GetString("LongTermFHRVariabilityFreqControl.AccessibleName");
            this.LongTermFHRVariabilityFreqControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LongTermFHRVariabilityFreqControl.Anchor")));
            this.LongTermFHRVariabilityFreqControl.AutoScroll = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqControl.AutoScroll")));
            this.LongTermFHRVariabilityFreqControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityFreqControl.AutoScrollMargin")));
            this.LongTermFHRVariabilityFreqControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityFreqControl.AutoScrollMinSize")));
            this.LongTermFHRVariabilityFreqControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LongTermFHRVariabilityFreqControl.BackgroundImage")));
            this.LongTermFHRVariabilityFreqControl.Change = false;
            this.LongTermFHRVariabilityFreqControl.CheckBoxWidth = 154;
            this.LongTermFHRVariabilityFreqControl.CheckText = "Change";
            this.LongTermFHRVariabilityFreqControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.LongTermFHRVariabilityFreqControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LongTermFHRVariabilityFreqControl.DecimalPlaces = 0;
            this.LongTermFHRVariabilityFreqControl.Delimiter = '.';
            this.LongTermFHRVariabilityFreqControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LongTermFHRVariabilityFreqControl.Dock")));
            this.LongTermFHRVariabilityFreqControl.Enabled = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqControl.Enabled")));
            this.LongTermFHRVariabilityFreqControl.Font = ((System.Drawing.Font)(resources.GetObject("LongTermFHRVariabilityFreqControl.Font")));
            this.LongTermFHRVariabilityFreqControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LongTermFHRVariabilityFreqControl.ImeMode")));
            this.LongTermFHRVariabilityFreqControl.Location = ((System.Drawing.Point)(resources.GetObject("LongTermFHRVariabilityFreqControl.Location")));
            this.LongTermFHRVariabilityFreqControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.LongTermFHRVariabilityFreqControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LongTermFHRVariabilityFreqControl.Name = "LongTermFHRVariabilityFreqControl";
            this.LongTermFHRVariabilityFreqControl.NoChangeText = "No change";
            this.LongTermFHRVariabilityFreqControl.Padding = 20;
            this.LongTermFHRVariabilityFreqControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LongTermFHRVariabilityFreqControl.RightToLeft")));
            this.LongTermFHRVariabilityFreqControl.Size = ((System.Drawing.Size)(resources.GetObject("LongTermFHRVariabilityFreqControl.Size")));
            this.LongTermFHRVariabilityFreqControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LongTermFHRVariabilityFreqControl.TabIndex = ((int)(resources.GetObject("LongTermFHRVariabilityFreqControl.TabIndex")));
            this.LongTermFHRVariabilityFreqControl.Visible = ((bool)(resources.GetObject("LongTermFHRVariabilityFreqControl.Visible")));
            // 
            // ShortTermFHRVariabilityGainControl
            // 
            this.ShortTermFHRVariabilityGainControl.AccessibleDescription = resources.GetString("ShortTermFHRVariabilityGainControl.AccessibleDescription");
            this.ShortTermFHRVariabilityGainControl.AccessibleName = resources.GetString("ShortTermFHRVariabilityGainControl.AccessibleName");
            this.ShortTermFHRVariabilityGainControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ShortTermFHRVariabilityGainControl.Anchor")));
            this.ShortTermFHRVariabilityGainControl.AutoScroll = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainControl.AutoScroll")));
            this.ShortTermFHRVariabilityGainControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ShortTermFHRVariabilityGainControl.AutoScrollMargin")));
            this.ShortTermFHRVariabilityGainControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ShortTermFHRVariabilityGainControl.AutoScrollMinSize")));
            this.ShortTermFHRVariabilityGainControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ShortTermFHRVariabilityGainControl.BackgroundImage")));
            this.ShortTermFHRVariabilityGainControl.Change = false;
            this.ShortTermFHRVariabilityGainControl.CheckBoxWidth = 154;
            this.ShortTermFHRVariabilityGainControl.CheckText = "Change";
            this.ShortTermFHRVariabilityGainControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ShortTermFHRVariabilityGainControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ShortTermFHRVariabilityGainControl.DecimalPlaces = 0;
            this.ShortTermFHRVariabilityGainControl.Delimiter = '.';
            this.ShortTermFHRVariabilityGainControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ShortTermFHRVariabilityGainControl.Dock")));
            this.ShortTermFHRVariabilityGainControl.Enabled = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainControl.Enabled")));
            this.ShortTermFHRVariabilityGainControl.Font = ((System.Drawing.Font)(resources.GetObject("ShortTermFHRVariabilityGainControl.Font")));
            this.ShortTermFHRVariabilityGainControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ShortTermFHRVariabilityGainControl.ImeMode")));
            this.ShortTermFHRVariabilityGainControl.Location = ((System.Drawing.Point)(resources.GetObject("ShortTermFHRVariabilityGainControl.Location")));
            this.ShortTermFHRVariabilityGainControl.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.ShortTermFHRVariabilityGainControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ShortTermFHRVariabilityGainControl.Name = "ShortTermFHRVariabilityGainControl";
            this.ShortTermFHRVariabilityGainControl.NoChangeText = "No change";
            this.ShortTermFHRVariabilityGainControl.Padding = 20;
            this.ShortTermFHRVariabilityGainControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ShortTermFHRVariabilityGainControl.RightToLeft")));
            this.ShortTermFHRVariabilityGainControl.Size = ((System.Drawing.Size)(resources.GetObject("ShortTermFHRVariabilityGainControl.Size")));
            this.ShortTermFHRVariabilityGainControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ShortTermFHRVariabilityGainControl.TabIndex = ((int)(resources.GetObject("ShortTermFHRVariabilityGainControl.TabIndex")));
            this.ShortTermFHRVariabilityGainControl.Visible = ((bool)(resources.GetObject("ShortTermFHRVariabilityGainControl.Visible")));
            // 
            // BRControl
            // 
            this.BRControl.AccessibleDescription = resources.GetString("BRControl.AccessibleDescription");
			this.BRControl.AccessibleName = resources.GetString("BRControl.AccessibleName");
			this.BRControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BRControl.Anchor")));
			this.BRControl.AutoScroll = ((bool)(resources.GetObject("BRControl.AutoScroll")));
			this.BRControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BRControl.AutoScrollMargin")));
			this.BRControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BRControl.AutoScrollMinSize")));
			this.BRControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BRControl.BackgroundImage")));
			this.BRControl.Change = false;
			this.BRControl.CheckBoxWidth = 154;
			this.BRControl.CheckText = "Change";
			this.BRControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.BRControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BRControl.DecimalPlaces = 0;
			this.BRControl.Delimiter = '.';
			this.BRControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BRControl.Dock")));
			this.BRControl.Enabled = ((bool)(resources.GetObject("BRControl.Enabled")));
			this.BRControl.Font = ((System.Drawing.Font)(resources.GetObject("BRControl.Font")));
			this.BRControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BRControl.ImeMode")));
			this.BRControl.Location = ((System.Drawing.Point)(resources.GetObject("BRControl.Location")));
			this.BRControl.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.BRControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.BRControl.Name = "BRControl";
			this.BRControl.NoChangeText = "No change";
			this.BRControl.Padding = 20;
			this.BRControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BRControl.RightToLeft")));
			this.BRControl.Size = ((System.Drawing.Size)(resources.GetObject("BRControl.Size")));
			this.BRControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.BRControl.TabIndex = ((int)(resources.GetObject("BRControl.TabIndex")));
			this.BRControl.Visible = ((bool)(resources.GetObject("BRControl.Visible")));
			// 
			// COControl
			// 
			this.COControl.AccessibleDescription = resources.GetString("COControl.AccessibleDescription");
			this.COControl.AccessibleName = resources.GetString("COControl.AccessibleName");
			this.COControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("COControl.Anchor")));
			this.COControl.AutoScroll = ((bool)(resources.GetObject("COControl.AutoScroll")));
			this.COControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("COControl.AutoScrollMargin")));
			this.COControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("COControl.AutoScrollMinSize")));
			this.COControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("COControl.BackgroundImage")));
			this.COControl.Change = false;
			this.COControl.CheckBoxWidth = 154;
			this.COControl.CheckText = "Change";
			this.COControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.COControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.COControl.DecimalPlaces = 1;
			this.COControl.Delimiter = '.';
			this.COControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("COControl.Dock")));
			this.COControl.Enabled = ((bool)(resources.GetObject("COControl.Enabled")));
			this.COControl.Font = ((System.Drawing.Font)(resources.GetObject("COControl.Font")));
			this.COControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("COControl.ImeMode")));
			this.COControl.Location = ((System.Drawing.Point)(resources.GetObject("COControl.Location")));
			this.COControl.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.COControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.COControl.Name = "COControl";
			this.COControl.NoChangeText = "No change";
			this.COControl.Padding = 20;
			this.COControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("COControl.RightToLeft")));
			this.COControl.Size = ((System.Drawing.Size)(resources.GetObject("COControl.Size")));
			this.COControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.COControl.TabIndex = ((int)(resources.GetObject("COControl.TabIndex")));
			this.COControl.Visible = ((bool)(resources.GetObject("COControl.Visible")));
			// 
			// CVPControl
			// 
			this.CVPControl.AccessibleDescription = resources.GetString("CVPControl.AccessibleDescription");
			this.CVPControl.AccessibleName = resources.GetString("CVPControl.AccessibleName");
			this.CVPControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CVPControl.Anchor")));
			this.CVPControl.AutoScroll = ((bool)(resources.GetObject("CVPControl.AutoScroll")));
			this.CVPControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CVPControl.AutoScrollMargin")));
			this.CVPControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CVPControl.AutoScrollMinSize")));
			this.CVPControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CVPControl.BackgroundImage")));
			this.CVPControl.Change = false;
			this.CVPControl.CheckBoxWidth = 154;
			this.CVPControl.CheckText = "Change";
			this.CVPControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.CVPControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CVPControl.DecimalPlaces = 1;
			this.CVPControl.Delimiter = '.';
			this.CVPControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CVPControl.Dock")));
			this.CVPControl.Enabled = ((bool)(resources.GetObject("CVPControl.Enabled")));
			this.CVPControl.Font = ((System.Drawing.Font)(resources.GetObject("CVPControl.Font")));
			this.CVPControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CVPControl.ImeMode")));
			this.CVPControl.Location = ((System.Drawing.Point)(resources.GetObject("CVPControl.Location")));
			this.CVPControl.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.CVPControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CVPControl.Name = "CVPControl";
			this.CVPControl.NoChangeText = "No change";
			this.CVPControl.Padding = 20;
			this.CVPControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CVPControl.RightToLeft")));
			this.CVPControl.Size = ((System.Drawing.Size)(resources.GetObject("CVPControl.Size")));
			this.CVPControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.CVPControl.TabIndex = ((int)(resources.GetObject("CVPControl.TabIndex")));
			this.CVPControl.Visible = ((bool)(resources.GetObject("CVPControl.Visible")));
			// 
			// PAWPControl
			// 
			this.PAWPControl.AccessibleDescription = resources.GetString("PAWPControl.AccessibleDescription");
			this.PAWPControl.AccessibleName = resources.GetString("PAWPControl.AccessibleName");
			this.PAWPControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAWPControl.Anchor")));
			this.PAWPControl.AutoScroll = ((bool)(resources.GetObject("PAWPControl.AutoScroll")));
			this.PAWPControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAWPControl.AutoScrollMargin")));
			this.PAWPControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAWPControl.AutoScrollMinSize")));
			this.PAWPControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAWPControl.BackgroundImage")));
			this.PAWPControl.Change = false;
			this.PAWPControl.CheckBoxWidth = 163;
			this.PAWPControl.CheckText = "Change";
			this.PAWPControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.PAWPControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAWPControl.DecimalPlaces = 0;
			this.PAWPControl.Delimiter = '.';
			this.PAWPControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAWPControl.Dock")));
			this.PAWPControl.Enabled = ((bool)(resources.GetObject("PAWPControl.Enabled")));
			this.PAWPControl.Font = ((System.Drawing.Font)(resources.GetObject("PAWPControl.Font")));
			this.PAWPControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAWPControl.ImeMode")));
			this.PAWPControl.Location = ((System.Drawing.Point)(resources.GetObject("PAWPControl.Location")));
			this.PAWPControl.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.PAWPControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAWPControl.Name = "PAWPControl";
			this.PAWPControl.NoChangeText = "No change";
			this.PAWPControl.Padding = 20;
			this.PAWPControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAWPControl.RightToLeft")));
			this.PAWPControl.Size = ((System.Drawing.Size)(resources.GetObject("PAWPControl.Size")));
			this.PAWPControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.PAWPControl.TabIndex = ((int)(resources.GetObject("PAWPControl.TabIndex")));
			this.PAWPControl.Visible = ((bool)(resources.GetObject("PAWPControl.Visible")));
			// 
			// PAPSysControl
			// 
			this.PAPSysControl.AccessibleDescription = resources.GetString("PAPSysControl.AccessibleDescription");
			this.PAPSysControl.AccessibleName = resources.GetString("PAPSysControl.AccessibleName");
			this.PAPSysControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPSysControl.Anchor")));
			this.PAPSysControl.AutoScroll = ((bool)(resources.GetObject("PAPSysControl.AutoScroll")));
			this.PAPSysControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAPSysControl.AutoScrollMargin")));
			this.PAPSysControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAPSysControl.AutoScrollMinSize")));
			this.PAPSysControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPSysControl.BackgroundImage")));
			this.PAPSysControl.Change = false;
			this.PAPSysControl.CheckBoxWidth = 163;
			this.PAPSysControl.CheckText = "Change";
			this.PAPSysControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.PAPSysControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAPSysControl.DecimalPlaces = 0;
			this.PAPSysControl.Delimiter = '.';
			this.PAPSysControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPSysControl.Dock")));
			this.PAPSysControl.Enabled = ((bool)(resources.GetObject("PAPSysControl.Enabled")));
			this.PAPSysControl.Font = ((System.Drawing.Font)(resources.GetObject("PAPSysControl.Font")));
			this.PAPSysControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPSysControl.ImeMode")));
			this.PAPSysControl.Location = ((System.Drawing.Point)(resources.GetObject("PAPSysControl.Location")));
			this.PAPSysControl.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.PAPSysControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAPSysControl.Name = "PAPSysControl";
			this.PAPSysControl.NoChangeText = "No change";
			this.PAPSysControl.Padding = 20;
			this.PAPSysControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPSysControl.RightToLeft")));
			this.PAPSysControl.Size = ((System.Drawing.Size)(resources.GetObject("PAPSysControl.Size")));
			this.PAPSysControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.PAPSysControl.TabIndex = ((int)(resources.GetObject("PAPSysControl.TabIndex")));
			this.PAPSysControl.Visible = ((bool)(resources.GetObject("PAPSysControl.Visible")));
			// 
			// PAWPUnit
			// 
			this.PAWPUnit.AccessibleDescription = resources.GetString("PAWPUnit.AccessibleDescription");
			this.PAWPUnit.AccessibleName = resources.GetString("PAWPUnit.AccessibleName");
			this.PAWPUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAWPUnit.Anchor")));
			this.PAWPUnit.AutoSize = ((bool)(resources.GetObject("PAWPUnit.AutoSize")));
			this.PAWPUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAWPUnit.Dock")));
			this.PAWPUnit.Enabled = ((bool)(resources.GetObject("PAWPUnit.Enabled")));
			this.PAWPUnit.Font = ((System.Drawing.Font)(resources.GetObject("PAWPUnit.Font")));
			this.PAWPUnit.Image = ((System.Drawing.Image)(resources.GetObject("PAWPUnit.Image")));
			this.PAWPUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAWPUnit.ImageAlign")));
			this.PAWPUnit.ImageIndex = ((int)(resources.GetObject("PAWPUnit.ImageIndex")));
			this.PAWPUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAWPUnit.ImeMode")));
			this.PAWPUnit.Location = ((System.Drawing.Point)(resources.GetObject("PAWPUnit.Location")));
			this.PAWPUnit.Name = "PAWPUnit";
			this.PAWPUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAWPUnit.RightToLeft")));
			this.PAWPUnit.Size = ((System.Drawing.Size)(resources.GetObject("PAWPUnit.Size")));
			this.PAWPUnit.TabIndex = ((int)(resources.GetObject("PAWPUnit.TabIndex")));
			this.PAWPUnit.Text = resources.GetString("PAWPUnit.Text");
			this.PAWPUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAWPUnit.TextAlign")));
			this.PAWPUnit.Visible = ((bool)(resources.GetObject("PAWPUnit.Visible")));
			// 
			// PAPSysUnit
			// 
			this.PAPSysUnit.AccessibleDescription = resources.GetString("PAPSysUnit.AccessibleDescription");
			this.PAPSysUnit.AccessibleName = resources.GetString("PAPSysUnit.AccessibleName");
			this.PAPSysUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPSysUnit.Anchor")));
			this.PAPSysUnit.AutoSize = ((bool)(resources.GetObject("PAPSysUnit.AutoSize")));
			this.PAPSysUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPSysUnit.Dock")));
			this.PAPSysUnit.Enabled = ((bool)(resources.GetObject("PAPSysUnit.Enabled")));
			this.PAPSysUnit.Font = ((System.Drawing.Font)(resources.GetObject("PAPSysUnit.Font")));
			this.PAPSysUnit.Image = ((System.Drawing.Image)(resources.GetObject("PAPSysUnit.Image")));
			this.PAPSysUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPSysUnit.ImageAlign")));
			this.PAPSysUnit.ImageIndex = ((int)(resources.GetObject("PAPSysUnit.ImageIndex")));
			this.PAPSysUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPSysUnit.ImeMode")));
			this.PAPSysUnit.Location = ((System.Drawing.Point)(resources.GetObject("PAPSysUnit.Location")));
			this.PAPSysUnit.Name = "PAPSysUnit";
			this.PAPSysUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPSysUnit.RightToLeft")));
			this.PAPSysUnit.Size = ((System.Drawing.Size)(resources.GetObject("PAPSysUnit.Size")));
			this.PAPSysUnit.TabIndex = ((int)(resources.GetObject("PAPSysUnit.TabIndex")));
			this.PAPSysUnit.Text = resources.GetString("PAPSysUnit.Text");
			this.PAPSysUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPSysUnit.TextAlign")));
			this.PAPSysUnit.Visible = ((bool)(resources.GetObject("PAPSysUnit.Visible")));
			// 
			// PAWPLabel
			// 
			this.PAWPLabel.AccessibleDescription = resources.GetString("PAWPLabel.AccessibleDescription");
			this.PAWPLabel.AccessibleName = resources.GetString("PAWPLabel.AccessibleName");
			this.PAWPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAWPLabel.Anchor")));
			this.PAWPLabel.AutoSize = ((bool)(resources.GetObject("PAWPLabel.AutoSize")));
			this.PAWPLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAWPLabel.Dock")));
			this.PAWPLabel.Enabled = ((bool)(resources.GetObject("PAWPLabel.Enabled")));
			this.PAWPLabel.Font = ((System.Drawing.Font)(resources.GetObject("PAWPLabel.Font")));
			this.PAWPLabel.Image = ((System.Drawing.Image)(resources.GetObject("PAWPLabel.Image")));
			this.PAWPLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAWPLabel.ImageAlign")));
			this.PAWPLabel.ImageIndex = ((int)(resources.GetObject("PAWPLabel.ImageIndex")));
			this.PAWPLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAWPLabel.ImeMode")));
			this.PAWPLabel.Location = ((System.Drawing.Point)(resources.GetObject("PAWPLabel.Location")));
			this.PAWPLabel.Name = "PAWPLabel";
			this.PAWPLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAWPLabel.RightToLeft")));
			this.PAWPLabel.Size = ((System.Drawing.Size)(resources.GetObject("PAWPLabel.Size")));
			this.PAWPLabel.TabIndex = ((int)(resources.GetObject("PAWPLabel.TabIndex")));
			this.PAWPLabel.Text = resources.GetString("PAWPLabel.Text");
			this.PAWPLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAWPLabel.TextAlign")));
			this.PAWPLabel.Visible = ((bool)(resources.GetObject("PAWPLabel.Visible")));
			// 
			// PAPSysLabel
			// 
			this.PAPSysLabel.AccessibleDescription = resources.GetString("PAPSysLabel.AccessibleDescription");
			this.PAPSysLabel.AccessibleName = resources.GetString("PAPSysLabel.AccessibleName");
			this.PAPSysLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPSysLabel.Anchor")));
			this.PAPSysLabel.AutoSize = ((bool)(resources.GetObject("PAPSysLabel.AutoSize")));
			this.PAPSysLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPSysLabel.Dock")));
			this.PAPSysLabel.Enabled = ((bool)(resources.GetObject("PAPSysLabel.Enabled")));
			this.PAPSysLabel.Font = ((System.Drawing.Font)(resources.GetObject("PAPSysLabel.Font")));
			this.PAPSysLabel.Image = ((System.Drawing.Image)(resources.GetObject("PAPSysLabel.Image")));
			this.PAPSysLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPSysLabel.ImageAlign")));
			this.PAPSysLabel.ImageIndex = ((int)(resources.GetObject("PAPSysLabel.ImageIndex")));
			this.PAPSysLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPSysLabel.ImeMode")));
			this.PAPSysLabel.Location = ((System.Drawing.Point)(resources.GetObject("PAPSysLabel.Location")));
			this.PAPSysLabel.Name = "PAPSysLabel";
			this.PAPSysLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPSysLabel.RightToLeft")));
			this.PAPSysLabel.Size = ((System.Drawing.Size)(resources.GetObject("PAPSysLabel.Size")));
			this.PAPSysLabel.TabIndex = ((int)(resources.GetObject("PAPSysLabel.TabIndex")));
			this.PAPSysLabel.Text = resources.GetString("PAPSysLabel.Text");
			this.PAPSysLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPSysLabel.TextAlign")));
			this.PAPSysLabel.Visible = ((bool)(resources.GetObject("PAPSysLabel.Visible")));
			// 
			// PAPDiaControl
			// 
			this.PAPDiaControl.AccessibleDescription = resources.GetString("PAPDiaControl.AccessibleDescription");
			this.PAPDiaControl.AccessibleName = resources.GetString("PAPDiaControl.AccessibleName");
			this.PAPDiaControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPDiaControl.Anchor")));
			this.PAPDiaControl.AutoScroll = ((bool)(resources.GetObject("PAPDiaControl.AutoScroll")));
			this.PAPDiaControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("PAPDiaControl.AutoScrollMargin")));
			this.PAPDiaControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("PAPDiaControl.AutoScrollMinSize")));
			this.PAPDiaControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PAPDiaControl.BackgroundImage")));
			this.PAPDiaControl.Change = false;
			this.PAPDiaControl.CheckBoxWidth = 163;
			this.PAPDiaControl.CheckText = "Change";
			this.PAPDiaControl.CurrentMaximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.PAPDiaControl.CurrentMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAPDiaControl.DecimalPlaces = 0;
			this.PAPDiaControl.Delimiter = '.';
			this.PAPDiaControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPDiaControl.Dock")));
			this.PAPDiaControl.Enabled = ((bool)(resources.GetObject("PAPDiaControl.Enabled")));
			this.PAPDiaControl.Font = ((System.Drawing.Font)(resources.GetObject("PAPDiaControl.Font")));
			this.PAPDiaControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPDiaControl.ImeMode")));
			this.PAPDiaControl.Location = ((System.Drawing.Point)(resources.GetObject("PAPDiaControl.Location")));
			this.PAPDiaControl.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.PAPDiaControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.PAPDiaControl.Name = "PAPDiaControl";
			this.PAPDiaControl.NoChangeText = "No change";
			this.PAPDiaControl.Padding = 20;
			this.PAPDiaControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPDiaControl.RightToLeft")));
			this.PAPDiaControl.Size = ((System.Drawing.Size)(resources.GetObject("PAPDiaControl.Size")));
			this.PAPDiaControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.PAPDiaControl.TabIndex = ((int)(resources.GetObject("PAPDiaControl.TabIndex")));
			this.PAPDiaControl.Visible = ((bool)(resources.GetObject("PAPDiaControl.Visible")));
			// 
			// PAPDiaUnit
			// 
			this.PAPDiaUnit.AccessibleDescription = resources.GetString("PAPDiaUnit.AccessibleDescription");
			this.PAPDiaUnit.AccessibleName = resources.GetString("PAPDiaUnit.AccessibleName");
			this.PAPDiaUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPDiaUnit.Anchor")));
			this.PAPDiaUnit.AutoSize = ((bool)(resources.GetObject("PAPDiaUnit.AutoSize")));
			this.PAPDiaUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPDiaUnit.Dock")));
			this.PAPDiaUnit.Enabled = ((bool)(resources.GetObject("PAPDiaUnit.Enabled")));
			this.PAPDiaUnit.Font = ((System.Drawing.Font)(resources.GetObject("PAPDiaUnit.Font")));
			this.PAPDiaUnit.Image = ((System.Drawing.Image)(resources.GetObject("PAPDiaUnit.Image")));
			this.PAPDiaUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPDiaUnit.ImageAlign")));
			this.PAPDiaUnit.ImageIndex = ((int)(resources.GetObject("PAPDiaUnit.ImageIndex")));
			this.PAPDiaUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPDiaUnit.ImeMode")));
			this.PAPDiaUnit.Location = ((System.Drawing.Point)(resources.GetObject("PAPDiaUnit.Location")));
			this.PAPDiaUnit.Name = "PAPDiaUnit";
			this.PAPDiaUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPDiaUnit.RightToLeft")));
			this.PAPDiaUnit.Size = ((System.Drawing.Size)(resources.GetObject("PAPDiaUnit.Size")));
			this.PAPDiaUnit.TabIndex = ((int)(resources.GetObject("PAPDiaUnit.TabIndex")));
			this.PAPDiaUnit.Text = resources.GetString("PAPDiaUnit.Text");
			this.PAPDiaUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPDiaUnit.TextAlign")));
			this.PAPDiaUnit.Visible = ((bool)(resources.GetObject("PAPDiaUnit.Visible")));
			// 
			// PAPDiaLabel
			// 
			this.PAPDiaLabel.AccessibleDescription = resources.GetString("PAPDiaLabel.AccessibleDescription");
			this.PAPDiaLabel.AccessibleName = resources.GetString("PAPDiaLabel.AccessibleName");
			this.PAPDiaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PAPDiaLabel.Anchor")));
			this.PAPDiaLabel.AutoSize = ((bool)(resources.GetObject("PAPDiaLabel.AutoSize")));
			this.PAPDiaLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PAPDiaLabel.Dock")));
			this.PAPDiaLabel.Enabled = ((bool)(resources.GetObject("PAPDiaLabel.Enabled")));
			this.PAPDiaLabel.Font = ((System.Drawing.Font)(resources.GetObject("PAPDiaLabel.Font")));
			this.PAPDiaLabel.Image = ((System.Drawing.Image)(resources.GetObject("PAPDiaLabel.Image")));
			this.PAPDiaLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPDiaLabel.ImageAlign")));
			this.PAPDiaLabel.ImageIndex = ((int)(resources.GetObject("PAPDiaLabel.ImageIndex")));
			this.PAPDiaLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PAPDiaLabel.ImeMode")));
			this.PAPDiaLabel.Location = ((System.Drawing.Point)(resources.GetObject("PAPDiaLabel.Location")));
			this.PAPDiaLabel.Name = "PAPDiaLabel";
			this.PAPDiaLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PAPDiaLabel.RightToLeft")));
			this.PAPDiaLabel.Size = ((System.Drawing.Size)(resources.GetObject("PAPDiaLabel.Size")));
			this.PAPDiaLabel.TabIndex = ((int)(resources.GetObject("PAPDiaLabel.TabIndex")));
			this.PAPDiaLabel.Text = resources.GetString("PAPDiaLabel.Text");
			this.PAPDiaLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PAPDiaLabel.TextAlign")));
			this.PAPDiaLabel.Visible = ((bool)(resources.GetObject("PAPDiaLabel.Visible")));
			// 
			// TrendMaxMinAction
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
			this.Name = "TrendMaxMinAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ScenarioElement Methods

		public override bool isEventType() 
		{
			return false;
		}
		
		/// <summary>
		/// Reads the string written by getAttributes. Tokens come in max;min pairs in curve-id
		/// order starting at 1, and "-" means no change. Each curve with a trend row must have a
		/// control in maxMinControlArray.
		/// </summary>
		public override void UnPackAttributes(string attributes) 
		{

			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes,";");
			DataRow row;
			string token="";
			// decimal.Parse below uses the current culture, so the separator is swapped to match
			// it. In a ',' culture "37.5" becomes "37,5"; otherwise "37,5" becomes "37.5".
			System.Globalization.NumberFormatInfo ni = System.Globalization.NumberFormatInfo.CurrentInfo;
			int count=1;
			
			while (tok.HasMoreTokens()) 
			{
				token = tok.NextToken();
				row = myTrendReader.ReadTrendRowFromUniqueCurveId(Convert.ToString(count));
				// Returning here stops at the first curve id with no trend row and leaves the
				// later controls as they were.
				if(null == row) return;
				if (token.Equals("-"))
				{
					// The min token is handled after this one, so the min token decides the final
					// Change state for the curve.
					maxMinControlArray[count].Change = false;
				}
				else 
				{
					maxMinControlArray[count].Change=true;
					decimal tempMax = decimal.Parse(token.Replace(ni.NumberDecimalSeparator=="," ? ".":",",ni.NumberDecimalSeparator));
					// Stored CO2 values are converted to the same presentation unit that the
					// limits use.
					if ("pressure" == (string) row["ylabel"]) 
					{
						tempMax = CO2Helper.storageToPresentation(tempMax);
					}
					if ("temperature" == (string)  row["ylabel"] && Params.TempInFahrenheit) 
					{
						tempMax= decimal.Divide(decimal.Multiply(tempMax,new decimal(9)),new decimal(5)) + new decimal(3200);
						tempMax= decimal.Round(tempMax,1);
					}

					// Curves 2, 3, 8 and 9 are divided by 100 and rounded to one decimal for
					// display, so a stored 540 shows as 5.4. getAttributes multiplies them by 100
					// again.
					if(count==2 || count==3 || count==8 || count==9)
					{
						tempMax = decimal.Divide(tempMax,new decimal(100));
						tempMax= decimal.Round(tempMax,1);
					}
					// ICP values are divided by the same factor used for the limits.
					if (maxMinControlArray[count].IdText=="ICP")
					{
						tempMax = (decimal)((double)tempMax / Params.ICPConversionFactor);
					}

						
					maxMinControlArray[count].CurrentMaximum = tempMax;
				}

				// The second token of each pair is read without a HasMoreTokens check, so the
				// input must hold an even number of tokens.
				token = tok.NextToken();
				if (token.Equals("-")) 
				{
					maxMinControlArray[count].Change=false;
				}
				else 
				{
					maxMinControlArray[count].Change=true;
					// Applies the same separator swap and the same conversions as the maximum
					// above.
					decimal tempMin = decimal.Parse(token.Replace(ni.NumberDecimalSeparator=="," ? ".":",",ni.NumberDecimalSeparator));
					if ("pressure" == (string) row["ylabel"]) 
					{
						tempMin = CO2Helper.storageToPresentation(tempMin);
					}
					if ("temperature" == (string)  row["ylabel"] && Params.TempInFahrenheit) 
					{
						tempMin= decimal.Divide(decimal.Multiply(tempMin,new decimal(9)),new decimal(5)) + new decimal(3200);
						tempMin= decimal.Round(tempMin,1);
					}

					if(count==2 || count==3 || count==8 || count==9)
					{
						tempMin = decimal.Divide(tempMin,new decimal(100));
						tempMin= decimal.Round(tempMin,1);
					}
					if (maxMinControlArray[count].IdText=="ICP")
					{
						tempMin = (decimal)((double)tempMin / Params.ICPConversionFactor);
					}

					
					maxMinControlArray[count].CurrentMinimum = tempMin;
				}

				// count advances once per pair, keeping the token position aligned with the curve
				// id.
				count++;
			}
		}
		
		public override void setAttributes() 
		{
			// Snapshots the current selection, as serialized by getAttributes, into
			// theCancelAttributes.
			theCancelAttributes = getAttributes();
		}

		
		/// <summary>
		/// Writes "max;min;" for each curve id 1..NumOfCurves in order, or "-;-;" when the slot is
		/// empty or Change is off. With three curves and only the second changed to 5.4/4.2, the
		/// result is "-;-;540;420;-;-;".
		/// </summary>
		public override string getAttributes() 
		{

			string attrTokenized="";

			DataRow row;
			
			for(int count=1; count<=myTrendReader.NumOfCurves; count++) 
			{
				if (maxMinControlArray[count] != null && maxMinControlArray[count].Change) 
				{
					
					row = myTrendReader.ReadTrendRowFromUniqueCurveId(Convert.ToString(count));
					// A missing trend row discards everything built so far and returns an empty
					// string.
					if(null == row) return "";

					decimal maxD = maxMinControlArray[count].CurrentMaximum;
					decimal minD = maxMinControlArray[count].CurrentMinimum;

					// Converts the displayed CO2 values back to the stored unit before writing.
					if ("pressure" == (string) row["ylabel"])
					{
						maxD = CO2Helper.presentationToStorage(maxD);
						minD = CO2Helper.presentationToStorage(minD);
					}
					if ("temperature" == (string) row["ylabel"] && Params.TempInFahrenheit) 
					{
						// Converts Fahrenheit back to Celsius rounded to two decimals, so 99 gives
						// 37.22.
						maxD = decimal.Divide(decimal.Multiply(maxD - new decimal(32),new decimal(5)),new decimal(9));
						maxD = decimal.Round(maxD,2);
						minD = decimal.Divide(decimal.Multiply(minD - new decimal(32),new decimal(5)),new decimal(9));
						minD = decimal.Round(minD,2);
					}
					if (maxMinControlArray[count].IdText=="ICP")
					{
						// Multiplies by the same factor that the display divided by.
						minD = (decimal)((double)minD * Params.ICPConversionFactor);
						maxD = (decimal)((double)maxD * Params.ICPConversionFactor);
					}

					// The same four curve positions that were divided by 100 on load are
					// multiplied back, so 5.4 becomes 540.
					if(count==2 || count==3 || count==8 || count==9)
					{
						maxD = decimal.Multiply(maxD,new decimal(100));
						maxD = decimal.Round(maxD,1);
						minD = decimal.Multiply(minD,new decimal(100));
						minD= decimal.Round(minD,1);

					}

					
					// F0 writes no decimals, so a Celsius 37.22 is stored as 37.
					attrTokenized = attrTokenized+maxD.ToString("F0")+";"+minD.ToString("F0")+";";
				}
				else 
				{
					attrTokenized = attrTokenized+"-;-;";
				}   
			}
			return attrTokenized;
		}

		
		public override string getAssociatedCode() 
		{
			//Not in use
			return " ";
		}
		
		/// <summary>
		/// Builds a '§'-separated summary that starts with the translated title and adds " name :
		/// max/min" for each changed curve. If no curve was added, it returns an empty string
		/// instead of the bare title.
		/// </summary>
		public override string getIdentification() 
		{
			string cTxt = Params.resTranslate("trendMaxMinActionText")+"§";
			DataRow row;
			decimal min,max;
			for (int i=1; i <= myTrendReader.NumOfCurves; i++) 
			{
				if (maxMinControlArray[i] != null && maxMinControlArray[i].Change) 
				{
					row = myTrendReader.ReadUniqueCurveDataRow(Convert.ToString(i));
					
					// When en emulator delivers values below zero, and the SPO2romtext File is acivated, there will be a bug here caused by use of Round or ToString F0.
					// Temporary fix until further testing. Math.Round(X,0) causes error?? Next pair of lines used as temporary fix:

					min = maxMinControlArray[i].CurrentMinimum;
					max = maxMinControlArray[i].CurrentMaximum;

					// Whole-number controls are rounded before printing, so 120.0 prints as 120.
					// Controls with decimals print their values unrounded.
					if (maxMinControlArray[i].DecimalPlaces == 0 ) 
					{
						min = Math.Round(min,0);
						max = Math.Round(max,0);
					}

					// An unknown curve name translates to an empty string, giving an entry such as
					// "  : 120/60§".
					cTxt += " "+ translateParameterName((string) row["name"]) +" : "+max+"/"+min+"§";
				}
			}
			if (cTxt.Equals(Params.resTranslate("trendMaxMinActionText")+"§")) cTxt = "";	
			return cTxt;
		}

		/// <summary>
		/// Called when the dialog is cancelled
		/// </summary>
		protected override void onCancel() 
		{
			// Not used
		}

		/// <summary>
		/// "SetText" calls
		/// </summary>
		private void TranslateGUIstrings() 
		{

			// Sets translated texts on the title, the buttons and the Max/Min column headers.
			this.Text									=		Params.resTranslate("titleTrendMaxMinText");
			OKButton.Text								=		Params.resTranslate("labelOkText");
			theCancelButton.Text						=		Params.resTranslate("labelCancelText");
			maxLabel.Text								=		Params.resTranslate("Max");
			minLabel.Text								=		Params.resTranslate("Min");
			string noch									=		Params.resTranslate("NochangeTxt");
			
			// Only the designer-built controls are updated here; XML-built controls received their
			// NoChangeText when they were created.
			SPO2Control.NoChangeText					=		noch;
			CO2Control.NoChangeText						=		noch;
			TempControl.NoChangeText					=		noch;
			BPSysControl.NoChangeText					=		noch;
			BPDiaControl.NoChangeText					=		noch;
			HRControl.NoChangeText						=		noch;
			BRControl.NoChangeText						=		noch;
			COControl.NoChangeText						=		noch;
			CVPControl.NoChangeText						=		noch;
			PAWPControl.NoChangeText					=		noch;
			PAPSysControl.NoChangeText					=		noch;
			PAPDiaControl.NoChangeText					=		noch;
			FetalHeartRateControl.NoChangeText			=		noch;
			ContractionDurationControl.NoChangeText		=		noch;
			ContractionIntervalControl.NoChangeText		=		noch;
			LongTermFHRVariabilityGainControl.NoChangeText =	noch;
			LongTermFHRVariabilityFreqControl.NoChangeText =	noch;
			ShortTermFHRVariabilityGainControl.NoChangeText =	noch;

		}

		#endregion
	}
}
