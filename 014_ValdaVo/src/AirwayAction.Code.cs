/*
 * Builds an airway scenario action's simulator command script and its translated summary from the
 * states of its multi-state buttons and its minute and second delay fields. Each per-simulator
 * command builder reads the same button fields and the delay. It turns each State into a
 * "SendAirwayControl" command on a numbered channel and skips the state that means no command.
 * getAssociatedCode chooses one builder from the runtime mode. The identification builders make a
 * "§"-separated text, which becomes a reset message when the states match a reset pattern, becomes
 * empty when nothing is listed, and otherwise gets the delay appended.
 */
using System;
using System.Windows.Forms;

namespace ValdaVo
{
    public partial class AirwayAction : ScenarioElement
    {
        #region code

        /// <summary>
        /// Builds the SimJunior script by appending one "; "-led segment per control whose state
        /// maps to a command, in channel order 1, 5, 6, 7, 8. The result is empty when no control
        /// yields a command and otherwise starts with "; ". For example, Tongue 0 with both lungs
        /// at 2, Stomach at 3 and RPNeumo at 2 gives "; SendAirwayControl 1 $MIN".
        /// </summary>
        private string getSimJuniorAssociatedCode()
        {
            string associatedCode = "";
            String prefix = "";
            // Delay in milliseconds: minutes times 60 plus seconds, cast to int, then times 1000.
            // For example, 1 minute 30 seconds gives 90 * 1000 = 90000. Every segment below reuses
            // this one prefix, so all commands of the action share the same delay.
            int delay = (int)(this.minuteUpDown.Value * 60 + this.secondUpDown.Value) * 1000;
            // A zero delay leaves the prefix empty. Otherwise each segment reads like "; after
            // 90000 SendAirwayControl ...".
            if (delay != 0) prefix = "after " + delay + " ";

            // Tongue drives channel 1. States 0, 1 and 2 map to $MIN, $MED and $MAX, and any other
            // state emits nothing.
            if (Tongue.State == 0)//min
                associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MIN";
            else if (Tongue.State == 1)//med
                associatedCode += 
                    "; " + prefix + "SendAirwayControl " + 1 + " $MED";
            else if (Tongue.State == 2) //max
                associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MAX";

            // Lung states are inverted here: state 0 sends $MAX and state 1 sends $MIN on channel
            // 5, while state 2 emits no command.
            if (RLung.State == 0) //none = max
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MAX";
            }
            else if (RLung.State == 1) //some = min
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MIN";
            }
            else if (RLung.State == 2) //complete (we have no control)
            {
            }

            // Same mapping as the right lung, on channel 6.
            if (LLung.State == 0) //none = max
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MAX";
            }
            else if (LLung.State == 1) //some = min
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MIN";
            }
            else if (LLung.State == 2) //complete (we have no control)
            {
            }

            // Stomach on channel 7 has three commands: $OFF, $ON and $FILL for states 0, 1 and 2.
            // State 3 and any other value emit nothing.
            if (Stomach.State == 0)//off
                associatedCode += "; " + prefix + "SendAirwayControl " + 7 + " $OFF";
            else if (Stomach.State == 1)//on
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 7 + " $ON";
            else if (Stomach.State == 2)//fill
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 7 + " $FILL";
            else if (Stomach.State == 3)//undefined
            {
            }

            // Channel 8: state 0 sends $ON and state 1 sends $OFF, while state 2 emits nothing.
            if (RPNeumo.State == 0) //on
                associatedCode += "; " + prefix + "SendAirwayControl " + 8 + " $ON";
            else if (RPNeumo.State == 1)//off
                associatedCode += "; " + prefix + "SendAirwayControl " + 8 + " $OFF";
            else if (RPNeumo.State == 2) //undefined
            {
            }
            return associatedCode;
        }

        /// <summary>
        /// Builds the SimMom script with the same delay prefix and the same tongue, lung and
        /// channel 8 mappings as the SimJunior builder. It has no stomach block, so channel 7 is
        /// never sent here, and the channel order is 1, 5, 6, 8.
        /// </summary>
        private string getSimMomAssociatedCode()
        {
        		string associatedCode = "";
			String prefix = "";
			// Same millisecond delay as the other builders. For example, 2 minutes 5 seconds gives
			// (120 + 5) * 1000 = 125000.
			int delay = (int)(this.minuteUpDown.Value * 60 + this.secondUpDown.Value) * 1000;
			if (delay != 0) prefix = "after " + delay + " ";

			if (Tongue.State == 0)//min
				associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MIN";
			else if (Tongue.State == 1)//med
				associatedCode += 
					"; " + prefix + "SendAirwayControl " + 1 + " $MED";
			else if (Tongue.State == 2) //max
				associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MAX";

			// State 0 sends $MAX, state 1 sends $MIN and state 2 sends nothing, matching the
			// SimJunior lung mapping.
			if (RLung.State == 0) //none = max
			{
				associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MAX";
			}
			else if (RLung.State == 1) //some = min
			{
				associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MIN";
			}
			else if (RLung.State == 2) //complete (we have no control)
			{
			}

			if (LLung.State == 0) //none = max
			{
				associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MAX";
			}
			else if (LLung.State == 1) //some = min
			{
				associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MIN";
			}
			else if (LLung.State == 2) //complete (we have no control)
			{
			}           

			// Last segment. The returned string is empty when all four controls sit on their
			// no-command states.
			if (RPNeumo.State == 0) //on
				associatedCode += "; " + prefix + "SendAirwayControl " + 8 + " $ON";
			else if (RPNeumo.State == 1)//off
				associatedCode += "; " + prefix + "SendAirwayControl " + 8 + " $OFF";
			else if (RPNeumo.State == 2) //undefined
			{
			}
			// Returns the concatenated segments as they are, with the leading "; " kept.
			return associatedCode;
        }

        /// <summary>
        /// Builds the SimBaby script, which has the widest channel set: 1, 2, 3, 5, 6, 7, 9 and
        /// then the two channels given by CYANOSE_INDEX and COMPLIANCE_INDEX, in that order. Its
        /// state tables differ from the other builders, so the same State number can produce a
        /// different command here.
        /// </summary>
        private string getSimBabyAssociatedCode()
        {
            string associatedCode = "";
            String prefix = "";
            int delay = (int)(this.minuteUpDown.Value * 60 + this.secondUpDown.Value) * 1000;
            if (delay != 0) prefix = "after " + delay + " ";

            if (Tongue.State == 0)//min
                associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MIN";
            else if (Tongue.State == 1)//med
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 1 + " $MED";
            else if (Tongue.State == 2) //max
                associatedCode += "; " + prefix + "SendAirwayControl " + 1 + " $MAX";

            // Channels 2 and 3 use state 0 for $ON and state 1 for $OFF, while state 2 emits
            // nothing.
            if (Pharyngeal.State == 0)//on
                associatedCode += "; " + prefix + "SendAirwayControl " + 2 + " $ON";
            else if (Pharyngeal.State == 1)//off
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 2 + " $OFF";
            else if (Pharyngeal.State == 2) //undefined
            {
            }

            if (Larynges.State == 0)//on
                associatedCode += "; " + prefix + "SendAirwayControl " + 3 + " $ON";
            else if (Larynges.State == 1)//off
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 3 + " $OFF";
            else if (Larynges.State == 2) //undefined
            {
            }

            // Unlike the SimJunior and SimMom builders, the lungs here have three commands: states
            // 0, 1 and 2 send $MIN, $MED and $MAX in that order, and state 3 emits nothing.
            if (RLung.State == 0) //none = min
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MIN";
            }
            else if (RLung.State == 1) //some = med
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MED";
            }
            else if (RLung.State == 2) //complete = max
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 5 + " $MAX";
            }
            else if (RLung.State == 3) //undefined
            {
            }

            if (LLung.State == 0) //none = min
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MIN";
            }
            else if (LLung.State == 1) //some = med
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MED";
            }
            else if (LLung.State == 2) //complete = max
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + 6 + " $MAX";
            }
            else if (LLung.State == 3) //undefined
            {
            }

            // Stomach has only two commands here, and state 0 sends $ON. This is the reverse of
            // the SimJunior mapping, where state 0 sends $OFF.
            if (Stomach.State == 0)//on
                associatedCode += "; " + prefix + "SendAirwayControl " + 7 + " $ON";
            else if (Stomach.State == 1)//off
                associatedCode +=
                    "; " + prefix + "SendAirwayControl " + 7 + " $OFF";
            else if (Stomach.State == 2) //undefined
            {
            }

            // The left pneumothorax uses channel 9. The right one on channel 8 is never sent by
            // this builder.
            if (LPNeumo.State == 0) //on
                associatedCode += "; " + prefix + "SendAirwayControl " + 9 + " $ON";
            else if (LPNeumo.State == 1)//off
                associatedCode += "; " + prefix + "SendAirwayControl " + 9 + " $OFF";
            else if (LPNeumo.State == 2) //undefined
            {
            }

            // Cyanose is tested with state 1 first: state 1 sends $OFF, state 0 sends $ON, and any
            // other state emits nothing.
            if (cyanose.State == 1)
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + CYANOSE_INDEX + " $OFF";
            }
            else if (cyanose.State == 0)
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + CYANOSE_INDEX + " $ON";
            }
            else
            {
            }

            // Compliance: state 0 sends $DECREASED, state 1 sends $NORMAL, and other states emit
            // nothing.
            if (LLungCompliance.State == 0)
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + COMPLIANCE_INDEX + " $DECREASED";
            }
            else if (LLungCompliance.State == 1)
            {
                associatedCode += "; " + prefix + "SendAirwayControl " + COMPLIANCE_INDEX + " $NORMAL";
            }
            else
            {
            }
            // Empty when every control sits on a state with no command.
            return associatedCode;
        }

        /// <summary>
        /// Returns the necessary commands so that this element is executed
        /// </summary>
        /// <returns></returns>
        public override string getAssociatedCode()
        {
            // ALS IA shares the ValdaVo dialog and commands; SimBaby and SimNewB get the SimBaby
            // command set.
            if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode())
                return getValdaVoAssociatedCode();
            else if (RuntimeModeController.IsSimMomMode())
                return getSimMomAssociatedCode();
            else if (RuntimeModeController.IsSimJuniorMode())
                return getSimJuniorAssociatedCode();
            else return getSimBabyAssociatedCode();
        }

        #endregion

        /// <summary>
        /// Builds the translated summary for ValdaVo. "§" separates the parts. A control is listed
        /// only when its state is not 2, which is the skipped state here.
        /// </summary>
        private string getValdaVoIdentification()
        {
            string ret;
            // The translated header plus "§  " is the base. Each listed control appends "name:
            // state §  ", so "§" separates the header from each entry and the entries from each
            // other.
            ret = Params.resTranslate("airwayActionText") + "§  ";
            
            string state;
            //Trismus
            if (this.Trismus.State != 2)
            {
                // state is cleared for each control, so a State other than 0, 1 or 2 produces an
                // entry with an empty value rather than carrying over the previous control's text.
                state = "";
                if (this.Trismus.State == 0) state = Params.resTranslate("On");
                else if (this.Trismus.State == 1) state = Params.resTranslate("Off");
                // Gives an entry such as "Trismus: On §  ", using the translated texts.
                ret += Params.resTranslate("trismusActionText") + ": " + state + " §  ";
            }
            //Tongue
            if (this.Tongue.State != 2)
            {
                state = "";
                // Tongue labels: state 0 shows the translated "Max" followed by a period, and
                // state 1 shows the normal text.
                if (this.Tongue.State == 0) state = Params.resTranslate("Max") + ".";
                else if (this.Tongue.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("tongueActionText") + ": " + state + " §  ";
            }

            //Pharyngeal
            if (this.Pharyngeal.State != 2)
            {
                state = "";
                if (this.Pharyngeal.State == 0) state = Params.resTranslate("On");
                else if (this.Pharyngeal.State == 1) state = Params.resTranslate("Off");
                ret += Params.resTranslate("pharyngealActionText") + ": " + state + " §  ";
            }
            //CRM
            if (this.CRM.State != 2)
            {
                state = "";
                if (this.CRM.State == 0) state = Params.resTranslate("On");
                else if (this.CRM.State == 1) state = Params.resTranslate("Off");
                ret += Params.resTranslate("decreasedCRMActionText") + ": " + state + " §  ";
            }
            //Larynges
            if (this.Larynges.State != 2)
            {
                state = "";
                if (this.Larynges.State == 0) state = Params.resTranslate("On");
                else if (this.Larynges.State == 1) state = Params.resTranslate("Off");
                ret += Params.resTranslate("laryngoActionText") + ": " + state + " §  ";
            }
            //LPNeumo
            if (this.LPNeumo.State != 2)
            {
                state = "";
                // State 0 shows the pneumothorax text and state 1 shows the normal text. The right
                // side below uses the same labels.
                if (this.LPNeumo.State == 0) state = Params.resTranslate("pneumothoraxText");
                else if (this.LPNeumo.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("leftPneumoActionText") + ": " + state + " §  ";
            }
            //RPNeumo
            if (this.RPNeumo.State != 2)
            {
                state = "";
                if (this.RPNeumo.State == 0) state = Params.resTranslate("pneumothoraxText");
                else if (this.RPNeumo.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rightPneumoActionText") + ": " + state + " §  ";
            }
            //LLung
            if (this.LLung.State != 2)
            {
                state = "";
                // Lung resistance: state 0 shows the "complete" text and state 1 shows the normal
                // text.
                if (this.LLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.LLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("lLungResistanceActionText") + ": " + state + " §  ";
            }
            //RLung
            if (this.RLung.State != 2)
            {
                state = "";
                if (this.RLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.RLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rLungResistanceActionText") + ": " + state + " §  ";
            }
            //Stomach
            if (this.Stomach.State != 2)
            {
                state = "";
                // Stomach: state 0 shows enabled and state 1 shows disabled.
                if (this.Stomach.State == 0) state = Params.resTranslate("Enabled");
                else if (this.Stomach.State == 1) state = Params.resTranslate("Disabled");
                ret += Params.resTranslate("stomachActionText") + ": " + state + " §  ";
            }

            // Starts true and is cleared by any obstruction button that is off its reset state. An
            // empty Obstructions list therefore leaves it true and yields the reset message.
            bool resetValdaVo = true;
            for (int i = 0; i < this.Obstructions.Count; i++)
            {
                // The button at index 7 is in its reset state at 0, and every other button is in
                // its reset state at 1. An item of any other type makes the cast throw.
                if (i == 7)
                {
                    if (((OpenSaveLibrary.ButtonMultiStatePopup)this.Obstructions[i]).State != 0)
                        resetValdaVo = false;
                }
                else
                {
                    if (((OpenSaveLibrary.ButtonMultiStatePopup)this.Obstructions[i]).State != 1)
                        resetValdaVo = false;
                }
            }
            // On a reset, the whole per-control summary is thrown away and replaced by the header
            // and the reset text. That text ends with " § " rather than "§  ", so the empty test
            // below does not clear it.
            if (resetValdaVo)
                ret = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";
            // If the string still ends with the bare header, no control was listed and no reset
            // occurred. The summary is then empty and no delay is appended, even if one is set.
            if (ret.EndsWith(Params.resTranslate("airwayActionText") + "§  ")) ret = "";
            else
            {
                // Removes the last three characters. An entry string ending in " §  " keeps "name:
                // state " with one trailing space, and the reset text ending in " § " is left as
                // the bare reset text.
                ret = ret.Substring(0, ret.Length - 3);//delete " § " in the end  
                // The delay is appended only when nonzero, and each part below 10 gets a leading
                // zero. For example, 5 minutes 7 seconds gives "05 min 07 sec" with translated
                // units.
                if (minuteUpDown.Value != 0 || secondUpDown.Value != 0)
                {
                    ret = ret + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (minuteUpDown.Value < 10) ret += "0";
                    ret = ret + minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10) ret += "0";
                    ret = ret + secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");
                }
            }
            return ret;
        }

        /// <summary>
        /// SimJunior summary: lists the tongue, both lungs, the stomach and the right pneumothorax.
        /// Tongue and stomach use 3 as their skipped state, while the others use 2.
        /// </summary>
        private string getSimJuniorIdentification()
        {
            string ret;
            ret = Params.resTranslate("airwayActionText") + "§  ";
            // state is set once here and is not cleared inside the tongue block, so a Tongue state
            // other than 0 to 3 yields an empty value.
            string state = "";
            //Tongue
            if (this.Tongue.State != 3)
            {
                // These are three separate ifs rather than else-if, but only one can match because
                // the tested values differ.
                if (this.Tongue.State == 0) state = Params.resTranslate("NormalText");
                if (this.Tongue.State == 1) state = Params.resTranslate("ShortMediumText") + ".";
                if (this.Tongue.State == 2) state = Params.resTranslate("Max") + ".";
                ret += Params.resTranslate("tongueActionText") + ": " + state + " §  ";
            }
            //LLung
            if (this.LLung.State != 2)
            {
                state = "";
                if (this.LLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.LLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("lLungResistanceActionText") + ": " + state + " §  ";
            }
            //RLung
            if (this.RLung.State != 2)
            {
                state = "";
                if (this.RLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.RLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rLungResistanceActionText") + ": " + state + " §  ";
            }
            //Stomach
            if (this.Stomach.State != 3)
            {
                state = "";
                // Stomach labels: state 1 shows enabled, state 0 shows disabled and state 2 shows
                // inflate.
                if (this.Stomach.State == 1) state = Params.resTranslate("Enabled");
                else if (this.Stomach.State == 0) state = Params.resTranslate("Disabled");
                else if (this.Stomach.State == 2) state = Params.resTranslate("Inflate");
                ret += Params.resTranslate("stomachActionText") + ": " + state + " §  ";
            }
            //RPNeumo
            if (this.RPNeumo.State != 2)
            {
                state = "";
                if (this.RPNeumo.State == 0) state = Params.resTranslate("pneumothoraxText");
                else if (this.RPNeumo.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rightPneumoActionText") + ": " + state + " §  ";
            }
            bool reset;
            // The reset pattern is Tongue 0, both lungs 1 and Stomach 1. RPNeumo is not checked,
            // so a pneumothorax entry is dropped whenever the other four match.
            if (this.Tongue.State == 0 && this.LLung.State == 1 && this.RLung.State == 1 && this.Stomach.State == 1)
            {
                reset = true;
            }
            else
            {
                reset = false;
            }
            if (reset)
                ret = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";
            // Same empty check, trimming and zero-padded delay as the ValdaVo summary.
            if (ret.EndsWith(Params.resTranslate("airwayActionText") + "§  ")) ret = "";
            else
            {
                ret = ret.Substring(0, ret.Length - 3);//delete " § " in the end  
                if (minuteUpDown.Value != 0 || secondUpDown.Value != 0)
                {
                    ret = ret + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (minuteUpDown.Value < 10) ret += "0";
                    ret = ret + minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10) ret += "0";
                    ret = ret + secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");
                }
            }
            return ret;
        }

        /// <summary>
        /// SimMom summary: lists the tongue, the right pneumothorax (labelled with the general
        /// pneumothorax text) and both lungs, in that order.
        /// </summary>
        private string getSimMomIdentification()
        {
            string ret;
            ret = Params.resTranslate("airwayActionText") + "§  ";
            string state = "";
            //Tongue
            if (this.Tongue.State != 3)
            {
                if (this.Tongue.State == 0) state = Params.resTranslate("NormalText");
                if (this.Tongue.State == 1) state = Params.resTranslate("ShortMediumText") + ".";
                if (this.Tongue.State == 2) state = Params.resTranslate("Max") + ".";
                ret += Params.resTranslate("tongueActionText") + ": " + state + " §  ";
            }
            //RPNeumo
            if (this.RPNeumo.State != 2)
            {
                state = "";
                if (this.RPNeumo.State == 0) state = Params.resTranslate("pneumothoraxText");
                else if (this.RPNeumo.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("pneumoActionText") + ": " + state + " §  ";
            }
            //LLung
            if (this.LLung.State != 2)
            {
                state = "";
                if (this.LLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.LLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("lLungResistanceActionText") + ": " + state + " §  ";
            }
            //RLung
            if (this.RLung.State != 2)
            {
                state = "";
                if (this.RLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.RLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rLungResistanceActionText") + ": " + state + " §  ";
            }
            bool reset;
            // The reset pattern is Tongue 0, both lungs 1 and RPNeumo 1. When it matches, the
            // listed entries are replaced by the reset text.
            if (this.Tongue.State == 0 && this.LLung.State == 1 && this.RLung.State == 1 &&  this.RPNeumo.State == 1)
            {
                reset = true;
            }
            else
            {
                reset = false;
            }
            if (reset)
                ret = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";
            if (ret.EndsWith(Params.resTranslate("airwayActionText") + "§  ")) ret = "";
            else
            {
                ret = ret.Substring(0, ret.Length - 3);//delete " § " in the end  
                if (minuteUpDown.Value != 0 || secondUpDown.Value != 0)
                {
                    ret = ret + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (minuteUpDown.Value < 10) ret += "0";
                    ret = ret + minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10) ret += "0";
                    ret = ret + secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");
                }
            }
            return ret;
        }

        /// <summary>
        /// ALS IA summary: lists only the two lung resistances and has no reset check.
        /// </summary>
        private string getAlsIAIdentification()
        {
            string ret;
            ret = Params.resTranslate("airwayActionText") + "§  ";
            string state;

            //LLung
            if (this.LLung.State != 2)
            {
                state = "";
                if (this.LLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.LLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("lLungResistanceActionText") + ": " + state + " §  ";
            }
            //RLung
            if (this.RLung.State != 2)
            {
                state = "";
                if (this.RLung.State == 0) state = Params.resTranslate("completeText");
                else if (this.RLung.State == 1) state = Params.resTranslate("NormalText");
                ret += Params.resTranslate("rLungResistanceActionText") + ": " + state + " §  ";
            }

            // The summary is empty when both lungs are on state 2, and then the delay is not
            // shown.
            if (ret.EndsWith(Params.resTranslate("airwayActionText") + "§  ")) ret = "";
            else
            {
                ret = ret.Substring(0, ret.Length - 3);//delete " § " in the end  
                if (minuteUpDown.Value != 0 || secondUpDown.Value != 0)
                {
                    ret = ret + "§  " + Params.resTranslate("delayActionText") + ": ";
                    if (minuteUpDown.Value < 10) ret += "0";
                    // For example, a 12 minute delay is written unpadded as "12", and a 3 minute
                    // delay as "03".
                    ret = ret + minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10) ret += "0";
                    ret = ret + secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");
                }
            }
            return ret;
        }
    }
}
