/*
 * Builds the localized summary text for an airway action and handles cancel, exit, disposal and
 * conversions between control states and numeric values. getIdentification picks a builder by
 * runtime mode. The SimBaby builder appends a "label: value" segment for each control not at its
 * skipped state. It swaps everything for a reset-all text when all nine controls match one fixed
 * combination, then trims the tail and adds any delay. setAttributes stores a snapshot in
 * theCancelAttributes, which onCancel later unpacks to restore the form.
 */
using System;
using System.Windows.Forms;
using OpenSaveLibrary;
using ValdaVo;

//-----------------------------------------------------------------------------
namespace ValdaVo
{
    /// <summary>
    /// Airway action.
    /// </summary>
    public partial class AirwayAction : ScenarioElement
	{
		/// <summary>
		/// Index values for breathing-related signs; they are static fields rather than const, so
		/// any code with access can reassign them.
		/// </summary>
		public static int STOMACHRISE_INDEX = 10;
		public static int RETRACTION_INDEX = 11;
		public static int CHESTRISE_LEFT_INDEX = 12;
		public static int CHESTRISE_RIGHT_INDEX = 13;
		public static int TORSOMOTION_LEFT_INDEX = 15;
		public static int TORSOMOTION_RIGHT_INDEX = 16;
		public static int SEESAWBREATHING_INDEX = 17;
		public static int IRREGULARBREATHING_INDEX = 19;

        /// <summary>
        /// Starts from the translated header followed by "§  ", and appends segments shaped "label:
        /// value §  ", so the header alone means nothing was appended.
        /// </summary>
        private string getSimBabyIdentification()
        {
            string returnString = Params.resTranslate("airwayActionText") + "§  ";
            string temp = "";

             // State 2 leaves cyanose out; 0 shows Enabled, 1 Disabled, and any other state gives
             // an empty value after the colon.
             if (this.cyanose.State != 2)
             {
                 string cyanose = "";
                 switch (this.cyanose.State)
                 {
                     case 0: cyanose = Params.resTranslate("Enabled");
                         break;
                     case 1: cyanose = Params.resTranslate("Disabled");
                         break;
                     default:
                         break;
                 }

                 returnString = returnString + Params.resTranslate("cyanoseActionText")
                     + ": " + cyanose + " §  ";

             }

             // State 3 leaves the tongue out; temp is not cleared here, so a state outside 0–2
             // would show whatever temp last held.
             if (this.Tongue.State != 3)
             {
                 if (this.Tongue.State == 0) temp = Params.resTranslate("NormalText");
                 if (this.Tongue.State == 1) temp = Params.resTranslate("ShortMediumText") + ".";
                 if (this.Tongue.State == 2) temp = Params.resTranslate("Max") + ".";
                 returnString = returnString + Params.resTranslate("tongueActionText")
                     + ": " + temp + " §  ";
             }

            if (this.Pharyngeal.State != 2)
            {
                // temp is cleared first, so a state other than 0 or 1 yields an empty value rather
                // than text from an earlier segment.
                temp = "";
                if (this.Pharyngeal.State == 0) temp = Params.resTranslate("On");
                else if (this.Pharyngeal.State == 1) temp = Params.resTranslate("Off");
                returnString = returnString + Params.resTranslate("pharyngealActionText")
                    + ": " + temp + " §  ";
            }

            if (this.Larynges.State != 2)
            {
                temp = "";
                if (this.Larynges.State == 0) temp = Params.resTranslate("On");
                else if (this.Larynges.State == 1) temp = Params.resTranslate("Off");
                returnString = returnString + Params.resTranslate("laryngoActionText")
                    + ": " + temp + " §  ";
            }

            if (this.LPNeumo.State != 2)
            {
                temp = "";
                // For the left pneumothorax control, state 0 shows the pneumothorax text and state
                // 1 the normal text.
                if (this.LPNeumo.State == 0) temp = Params.resTranslate("pneumothoraxText");
                else if (this.LPNeumo.State == 1) temp = Params.resTranslate("NormalText");
                returnString = returnString + Params.resTranslate("leftPneumoActionText")
                    + ": " + temp + " §  ";
            }

            if (this.LLung.State != 3)
            {
                // As with the tongue, temp is not cleared for either lung, so an unexpected state
                // reuses the previous segment's value.
                if (this.LLung.State == 0) temp = Params.resTranslate("NormalText");
                if (this.LLung.State == 1) temp = Params.resTranslate("increasedText");
                if (this.LLung.State == 2) temp = Params.resTranslate("completeText");
                returnString = returnString + Params.resTranslate("lLungResistanceActionText") 
                    + ": " + temp + " §  ";
            }

            if (this.RLung.State != 3)
            {
                if (this.RLung.State == 0) temp = Params.resTranslate("NormalText");
                if (this.RLung.State == 1) temp = Params.resTranslate("increasedText");
                if (this.RLung.State == 2) temp = Params.resTranslate("completeText");
                returnString = returnString + Params.resTranslate("rLungResistanceActionText") 
                    + ": " + temp + " §  ";
            }

             if (this.LLungCompliance.State != 2)
             {
                 string lLungCompliance = "";
                 // Compliance state 0 reads as decreased and 1 as normal; any other state gives an
                 // empty value.
                 switch (this.LLungCompliance.State)
                 {
                     case 0: lLungCompliance = Params.resTranslate("Decreased");
                         break;
                     case 1: lLungCompliance = Params.resTranslate("NormalText");
                         break;
                     default:
                         break;
                 }

                 returnString = returnString + Params.resTranslate("lungComplianceText")
                     + ": " + lLungCompliance + " §  ";

             }

            if (this.Stomach.State != 2)
            {
                string stomach = "";
                switch (this.Stomach.State)
                {
                    case 0: stomach = Params.resTranslate("Enabled");
                        break;
                    case 1: stomach = Params.resTranslate("Disabled");
                        break;
                    default:
                        break;
                }

                returnString = returnString + Params.resTranslate("stomachActionText")
                    + ": " + stomach + " §  ";
            }

            // When the no-change radio button is checked, the tongue block segment is omitted; if
            // neither automatic nor no-block is checked, the value is empty.
            if (!this.noChangeTongueBlock.Checked)
            {
                string tongueBlock = "";
                if (this.automaticTongueBlock.Checked)
                {
                    tongueBlock = Params.resTranslate("Automatic");
                }
                else if (this.noBlockTongueBlock.Checked)
                {
                    tongueBlock = Params.resTranslate("No block");
                }

                returnString = returnString + Params.resTranslate("UpperAirwayObstructionText")
                    + ": " + tongueBlock + " §  ";
            }

            // Reset is recognised only when all nine state controls match this exact combination;
            // the tongue block radio buttons play no part in it.
            bool isReset = true;
            if(LLungCompliance.State != 1) isReset = false;
            if(cyanose.State != 0) isReset = false;
            if(Stomach.State != 0) isReset = false;
            if(Tongue.State != 0) isReset = false;
            if(LLung.State != 0) isReset = false;
            if(RLung.State != 0) isReset = false;
            if(Larynges.State != 1) isReset = false;
            if(Pharyngeal.State != 1) isReset = false;
            if(LPNeumo.State != 1) isReset = false;

            if (isReset)
            {
                // Replaces every segment built above, so the result lists only the header and the
                // reset-all text.
                returnString = Params.resTranslate("airwayActionText") + "§ " +
                    Params.resTranslate("resetAllActionText") + " § ";
            }

         
            // The header is written only at the start, so ending with it means no segment was
            // added and the empty string is returned.
            if(returnString.EndsWith(Params.resTranslate("airwayActionText") + "§  "))
                returnString = "";
            else
            {
                // Drops the last three characters: a segment tail " §  " becomes a single trailing
                // space, and the reset tail " § " is removed entirely.
                returnString = returnString.Substring(0, returnString.Length - 3);

                // A delay is appended only when minutes or seconds are nonzero; each part is
                // padded to two digits, so 3 minutes 7 seconds reads "03 min 07 sec" with
                // translated units.
                if ((this.minuteUpDown.Value != 0) ||
                    (this.secondUpDown.Value != 0))
                {
                    returnString = returnString + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (this.minuteUpDown.Value < 10)
                        returnString += "0";
                    returnString += this.minuteUpDown.Value.ToString() + " "
                        + Params.resTranslate("minuteText") + " ";

                    if (this.secondUpDown.Value < 10)
                        returnString += "0";
                    returnString = returnString + this.secondUpDown.Value.ToString()
                        + " " + Params.resTranslate("secText");
                }
            }
            return returnString;

        }

        public override string getIdentification()
        {
            // Modes are tested in this order and the first match wins; SimBaby is the fallback
            // when no other mode matches.
            if (RuntimeModeController.IsValdaVoMode())
                return getValdaVoIdentification();
            else if (RuntimeModeController.IsAlsIAMode())
                return getAlsIAIdentification();
            else if (RuntimeModeController.IsSimMomMode())
                return getSimMomIdentification();
            else if (RuntimeModeController.IsSimJuniorMode())
                return getSimJuniorIdentification();
            else return getSimBabyIdentification();

        }

        /// <summary>
        /// Airway actions report that they are not event-type scenario elements.
        /// </summary>
        public override bool isEventType() { return false; }

		//--------------------------------------------------------------------
		protected override void onCancel()
		{	
			// Restores the form from the snapshot that setAttributes stored, discarding edits made
			// since then.
			this.UnPackAttributes( theCancelAttributes );
		}


		//--------------------------------------------------------------------------
		public override void onExit()
		{
			// Adds no behaviour of its own; exit handling is left to the base class.
			base.onExit();
		}


		//--------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal, not when called from a
			// finalizer.
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		//--------------------------------------------------------------------
		public void dispose()
		{
			// Lower-case public wrapper that calls the base class's parameterless Dispose.
			base.Dispose();
		}

		//--------------------------------------------------------------------
		public override void setAttributes()
		{
			// Must be called before editing starts so that onCancel has a snapshot to restore.
			theCancelAttributes = getAttributes();
		}

		//--------------------------------------------------------------------
		//
		// Conversion routine from (0, 1, 2, 3) to ( 0, 50, MAX, -1)
		private int MinMedMaxToNumeric(int _abstractState)
		{
			// Maps control states to stored values: 0→0, 1→50, 2→MAX_NUMERIC, 3→-1; any unknown
			// state also becomes -1.
			switch (_abstractState)
			{
				case 0: return 0;
				case 1: return 50;
				case 2: return MAX_NUMERIC;
				case 3: return -1;
				default: return -1;
			}
		}

		//--------------------------------------------------------------------
		//
		// Conversion routine from ( 0, 50, MAX, -1) to (0, 1, 2, 3)
		private int NumericToMinMedMax(int _numericValue)
		{
			// Inverse of MinMedMaxToNumeric, but an unlisted value such as 25 maps to state 0, not
			// to 3.
			switch (_numericValue)
			{
				case 0: return 0;
				case 50: return 1;
				case MAX_NUMERIC: return 2;
				case -1: return 3;
				default: return 0;
			}
		}

		//--------------------------------------------------------------------
		//
		// Conversion routine from (0, 1, -1) to (0, 1, 2)
		private int NumericToOnOff(int _numericValue)
		{
			// Maps stored values 0 and 1 to themselves and -1 to state 2; any other value such as
			// 5 also becomes 2.
			switch (_numericValue)
			{
				case 0: return 0;
				case 1: return 1;
				case -1: return 2;
				default: return 2;
			}
		}

		//--------------------------------------------------------------------
		//
		// Conversion routine from (0, 1, 2) to (0, 1, -1)
		private int OnOffToNumeric(int _abstractState)
		{
			// Inverse of NumericToOnOff: 0→0, 1→1, 2→-1, and unknown states give -1, so a round
			// trip keeps 0, 1 and 2 unchanged.
			switch (_abstractState)
			{
				case 0: return 0;
				case 1: return 1;
				case 2: return -1;
				default: return -1;
			}
		}

        private void tongueAirwayBlockGroupBox_Enter(object sender, EventArgs e)
        {

        }
	}
}
