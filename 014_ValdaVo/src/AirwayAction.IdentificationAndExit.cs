/*
 * Builds a localized, human-readable summary of the airway settings held in this action's
 * controls, and supplies the cancel, disposal and attribute-snapshot hooks. getIdentification
 * picks a builder by runtime mode. The SimBaby builder adds one "label: value" segment, separated
 * by "§", for each control not at its skip state, and replaces the list with a reset text for one
 * fixed normal combination. It also appends a delay when minutes or seconds are nonzero.
 * setAttributes stores the snapshot that onCancel later restores, so it must run before a cancel.
 * Small helpers map button states to numeric values and back.
 */
using System;
using System.Windows.Forms;

using OpenSaveLibrary;

namespace ValdaVo
{
	public partial class AirwayAction : ScenarioElement
	{
		/// <summary>
		/// The index values are not contiguous: 14 and 18 are not defined here.
		/// </summary>
		public static int STOMACHRISE_INDEX           = 10;
		public static int RETRACTION_INDEX            = 11;
		public static int CHESTRISE_LEFT_INDEX        = 12;
		public static int CHESTRISE_RIGHT_INDEX       = 13;
		public static int TORSOMOTION_LEFT_INDEX      = 15;
		public static int TORSOMOTION_RIGHT_INDEX     = 16;
		public static int SEESAWBREATHING_INDEX       = 17;
		public static int IRREGULARBREATHING_INDEX    = 19;

        private string getSimBabyIdentification()
        {
            // The text starts with the action heading and "§  ". Each reported control then adds a
            // segment ending in " §  " (space, section sign, two spaces), and the ending is
            // trimmed below.
            string retval = Params.resTranslate("airwayActionText") + "§  ";
            string str = "";


            // Two-state controls use state 2 as their skip state, so nothing is written for them.
            // Tongue and the lung resistance controls use 3 instead.
            if (cyanose.State != 2)
            {
                str = "";
                if (cyanose.State == 0) str = Params.resTranslate("Enabled");
                else if (cyanose.State == 1) str = Params.resTranslate("Disabled");

                retval = retval + Params.resTranslate("cyanoseActionText") + ": " + str + " §  ";
            }


            // str is not cleared here because each of the states 0, 1 and 2 assigns it.
            if (Tongue.State != 3)
            {
                if (Tongue.State == 0) str = Params.resTranslate("NormalText");
                if (Tongue.State == 1) str = Params.resTranslate("ShortMediumText") + ".";
                if (Tongue.State == 2) str = Params.resTranslate("Max") + ".";

                retval = retval + Params.resTranslate("tongueActionText") + ": " + str + " §  ";
            }


            if (Pharyngeal.State != 2)
            {
                str = "";
                if (Pharyngeal.State == 0) str = Params.resTranslate("On");
                else if (Pharyngeal.State == 1) str = Params.resTranslate("Off");

                retval = retval + Params.resTranslate("pharyngealActionText") + ": " + str + " §  ";
            }


            if (Larynges.State != 2)
            {
                str = "";
                if (Larynges.State == 0) str = Params.resTranslate("On");
                else if (Larynges.State == 1) str = Params.resTranslate("Off");

                retval = retval + Params.resTranslate("laryngoActionText") + ": " + str + " §  ";
            }


            if (LPNeumo.State != 2)
            {
                str = "";
                // The order is inverted from the wording: state 0 reports pneumothorax and state 1
                // reports normal.
                if (LPNeumo.State == 0) str = Params.resTranslate("pneumothoraxText");
                else if (LPNeumo.State == 1) str = Params.resTranslate("NormalText"); 

                retval = retval + Params.resTranslate("leftPneumoActionText") + ": " + str + " §  ";
            }

 
            if (LLung.State != 3)
            {
                if (LLung.State == 0) str = Params.resTranslate("NormalText");
                if (LLung.State == 1) str = Params.resTranslate("increasedText");
                if (LLung.State == 2) str = Params.resTranslate("completeText");

                retval = retval + Params.resTranslate("lLungResistanceActionText") + ": " + str + " §  ";
            }


            if (RLung.State != 3)
            {
                if (RLung.State == 0) str = Params.resTranslate("NormalText");
                if (RLung.State == 1) str = Params.resTranslate("increasedText");
                if (RLung.State == 2) str = Params.resTranslate("completeText");

                retval = retval + Params.resTranslate("rLungResistanceActionText") + ": " + str + " §  ";
            }

            // Only the left compliance control is read, and it is reported under the general lung
            // compliance label.
            if (LLungCompliance.State != 2) {
                str = "";
                if (LLungCompliance.State == 0) str = Params.resTranslate("Decreased");
                else if (LLungCompliance.State == 1) str = Params.resTranslate("NormalText");

                retval = retval + Params.resTranslate("lungComplianceText") + ": " + str + " §  ";
            }

            if (Stomach.State != 2)
            {
                str = "";
                if (Stomach.State == 0) str = Params.resTranslate("Enabled");
                else if (Stomach.State == 1) str = Params.resTranslate("Disabled");

                retval = retval + Params.resTranslate("stomachActionText") + ": " + str + " §  ";
            }

            // These three radio-style checks choose the upper airway obstruction segment. If
            // neither Automatic nor No block is checked, the segment is written with an empty
            // value.
            if(!noChangeTongueBlock.Checked) {
                str = "";
                if (automaticTongueBlock.Checked) str = Params.resTranslate("Automatic");
                else if (noBlockTongueBlock.Checked) str = Params.resTranslate("No block");

                retval = retval + Params.resTranslate("UpperAirwayObstructionText") + ": " + str + " §  ";
            }

            // "Normal" means all of these hold: compliance 1, cyanose 0, stomach 0, tongue 0, both
            // lung resistances 0, and larynx, pharyngeal and pneumothorax 1. The tongue block
            // choice is not part of this test.
            bool isNormalBabyAction = true;
            if (LLungCompliance.State != 1) isNormalBabyAction = false;
            if (cyanose.State != 0) isNormalBabyAction = false;
            if (Stomach.State != 0) isNormalBabyAction = false;
            if (Tongue.State != 0) isNormalBabyAction = false;
            if (LLung.State != 0) isNormalBabyAction = false;
            if (RLung.State != 0) isNormalBabyAction = false;
            if (Larynges.State != 1) isNormalBabyAction = false;
            if (Pharyngeal.State != 1) isNormalBabyAction = false;
            if (LPNeumo.State != 1) isNormalBabyAction = false;

            if (isNormalBabyAction)
            {
                // The whole list is replaced by the heading and the reset text. It uses the
                // shorter separators "§ " and " § ", so it never matches the empty-heading test
                // that follows.
                retval = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";
            }


            // If nothing has been changed, remove the name of the action as the
            // return value
            if (retval.EndsWith(Params.resTranslate("airwayActionText") + "§  "))
                retval = "";
            else
            {
                // This drops three characters from the end. A normal list ending in " §  " keeps
                // one trailing space. The reset text ending in " § " loses its separator
                // completely.
                retval = retval.Substring(0, retval.Length - 3);

                // Each part is zero-padded to two digits. For example, 5 minutes and 7 seconds
                // give "05 <minute text> 07 <second text>". Values of 10 or more are not padded.
                if (minuteUpDown.Value != 0 || secondUpDown.Value != 0)
                {
                    retval = retval + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (minuteUpDown.Value < 10)
                        retval += "0";
                    retval += minuteUpDown.Value + " " + Params.resTranslate("minuteText") + " ";

                    if (secondUpDown.Value < 10)
                        retval += "0";

                    retval += secondUpDown.Value + " " + Params.resTranslate("secText");
                }
            }

            return retval;
        }

        public override string getIdentification()
        {
			// The mode checks run in this order, and SimBaby is the fallback when no other mode
			// matches.
			if(RuntimeModeController.IsValdaVoMode())  return getValdaVoIdentification();
			else if(RuntimeModeController.IsAlsIAMode())  return getAlsIAIdentification();
			else if(RuntimeModeController.IsSimMomMode())  return getSimMomIdentification();
			else if(RuntimeModeController.IsSimJuniorMode())  return getSimJuniorIdentification();
			else  return getSimBabyIdentification();
        }

		/// <summary>
		/// This action always reports that it is not an event.
		/// </summary>
		public override bool isEventType()
		{
			return false;
		}
        protected override void onCancel()
        {
            // This restores the values captured by setAttributes. It relies on that snapshot
            // having been taken when editing began.
            UnPackAttributes(theCancelAttributes);
        }

        public override void onExit()
        {
            base.onExit();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose. The base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parameterless Component.Dispose routes to Dispose(true), so this also releases
        /// components.
        /// </summary>
        public void dispose()
        {
            base.Dispose();
        }

        public override void setAttributes()
        {
            // This captures the current values so that onCancel can put them back.
            theCancelAttributes = getAttributes();
        }

        // Converts the four values of the ButtonMultiStatePopup (min - med - max - UNKNOWN) to
        // either min (0), med(50), max(100) or UNKNOWN (-1)
        private int MinMedMaxToNumeric(int _abstractState)
        {
            // Both 3 and any out-of-range state map to -1. For example, state 1 becomes 50 and
            // state 2 becomes MAX_NUMERIC.
            switch (_abstractState)
            {
                case 0:
                    return 0;
                case 1:
                    return 50;
                case 2:
                    return MAX_NUMERIC;
                case 3:
                    return -1;
                default:
                    return -1;
            }
        }

        // Converts the values L and R numeric up down controls into the abstract min (0), med (1), max(2), UNKNOWN (3)
        private int NumericToMinMedMax(int _numericValue)
        {
            // Unlike the forward mapping, an unlisted value such as 25 maps to 0 (min), not to the
            // unknown state 3.
            switch (_numericValue)
            {
                case 0:
                    return 0;
                case 50:
                    return 1;
                case MAX_NUMERIC:
                    return 2;
                case -1:
                    return 3;
                default:
                    return 0;
            }
        }

        // Converts the values L and R numeric up down controls into the abstract states 0, 1 or UNKNOWN (2)
        private int NumericToOnOff(int _numericValue)
        {
            // Any value other than 0 or 1, including -1, becomes state 2.
            switch (_numericValue)
            {
                case 0:
                    return 0;
                case 1:
                    return 1;
                case -1:
                    return 2;
                default:
                    return 2;
            }
        }

        // Converts a OnOffLeftRightButtonMultiState's on,off,unknown value to the corresponding
        // suitable int for the numeric up/down control
        private int OnOffToNumeric(int _abstractState)
        {
            // States 0 and 1 pass through unchanged, and anything else becomes -1. A round trip
            // with NumericToOnOff therefore turns 2 into -1 and back into 2.
            switch (_abstractState)
            {
                case 0: // on
                    return 0;
                case 1: // off
                    return 1;
                case 2: // unknown
                    return -1;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Entering the tongue airway block group box has no effect.
        /// </summary>
        private void tongueAirwayBlockGroupBox_Enter(object sender, System.EventArgs e)
        {

        }
    }
}
