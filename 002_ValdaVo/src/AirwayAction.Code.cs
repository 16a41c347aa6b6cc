/*
 * Turns the settings of an airway action's controls into two kinds of text: a string of
 * SendAirwayControl commands for the simulator, and a readable summary built from translated
 * resource strings. getAssociatedCode picks one command generator from the runtime mode. Each
 * generator and each summary builder reads the State of the multi-state buttons and the minute and
 * second up-down values when it is called, so those controls must hold their final values first.
 * Each generator maps a control's state to a fixed index and keyword. Each summary builder appends
 * one "label: value" segment per control that is not set to n/a, then trims the string or blanks
 * it.
 */
using System;
using System.Windows.Forms;
using OpenSaveLibrary;


namespace ValdaVo
{
    public partial class AirwayAction : ScenarioElement
    {
        /// <summary>
        /// Any mode other than ValdaVo, SimMom or SimJunior falls through to the SimBaby generator,
        /// so a newly added model gets SimBaby commands unless it is given its own branch here.
        /// </summary>
        public override string getAssociatedCode()
        {
 	        // Only the first mode test that returns true picks the generator, so the order of
 	        // these tests matters if more than one mode check can be true at once.
 	        if (RuntimeModeController.IsValdaVoMode())
                return this.getValdaVoAssociatedCode();
            else if (RuntimeModeController.IsSimMomMode())
                return this.getSimMomAssociatedCode();
            else if (RuntimeModeController.IsSimJuniorMode())
                return this.getSimJuniorAssociatedCode();
            else
                return this.getSimBabyAssociatedCode();
        }

        /// <summary>
        /// Appends one "; "-prefixed command for each control whose State matches a listed value,
        /// and a State not listed adds nothing. A non-empty result starts with "; ", and the result
        /// is the empty string if no control matches.
        /// </summary>
        private string getSimJuniorAssociatedCode()
        {
            string associatedCode = "";

            string delaystr = "";
            // The minutes and seconds are summed and truncated to a whole number before scaling to
            // milliseconds. For example, 1 minute 30 seconds gives (60 + 30) * 1000 = 90000 and
            // the prefix "after 90000 ".
            int delay = (int)(minuteUpDown.Value * 60 + secondUpDown.Value) * 1000;
            // With a zero delay the prefix stays empty, so the commands carry no "after" clause.
            if (delay != 0)
                delaystr = "after " + delay + " ";

            // Index 1 takes three levels: state 0 sends $MIN, 1 sends $MED and 2 sends $MAX.
            if(Tongue.State == 0)// Normal
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MIN"; //0 is Normal	
            else if(Tongue.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MED"; //1 is medium	
            else if(Tongue.State == 2)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MAX"; //2 is Maximum

            // The lung mapping is inverted against the state order: state 0 (complete) sends $MAX
            // for index 5 and state 1 sends $MIN. Any other state sends nothing for this lung.
            if(RLung.State == 0)// Complete
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MAX"; //0 is complete
            else if(RLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MIN"; //1 is normal

            // Same inverted mapping as the right lung, on index 6.
            if(LLung.State == 0)// Complete
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MAX"; //0 is complete
            else if(LLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MIN"; //1 is normal

            // In this mode index 7 has three states, and state 2 sends $FILL. The SimMom generator
            // sends no stomach command at all.
            if(Stomach.State == 0)//0 is closed
                associatedCode += "; " + delaystr + "SendAirwayControl " + 7 + " $OFF";
            else if(Stomach.State == 1)//1 is open
                associatedCode += "; " + delaystr + "SendAirwayControl " + 7 + " $ON";
            else if(Stomach.State == 2)//2 is Fill
                associatedCode += "; " + delaystr + "SendAirwayControl " + 7 + " $FILL";



            // Index 8 is driven by RPNeumo here. The SimBaby generator uses LPNeumo on index 9
            // instead.
            if (RPNeumo.State == 0)// Pneumotorax
                associatedCode += "; " + delaystr + "SendAirwayControl " + 8 + " $ON"; //0 is Pneumotorax
            else if (RPNeumo.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 8 + " $OFF"; //1 is Normal

            // Example: Tongue 0 and RLung 1 with every other control unmatched and no delay yields
            // "; SendAirwayControl 1 $MIN; SendAirwayControl 5 $MIN".
            return associatedCode;
        }

        /// <summary>
        /// Same commands and mappings as the SimJunior generator, except that no stomach command on
        /// index 7 is produced.
        /// </summary>
        private string getSimMomAssociatedCode()
        {
            string associatedCode = "";

            string delaystr = "";
            int delay = (int)(minuteUpDown.Value * 60 + secondUpDown.Value) * 1000;
            if (delay != 0)
                delaystr = "after " + delay + " ";

            if(Tongue.State == 0)// Normal
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MIN"; //0 is Normal	
            else if(Tongue.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MED"; //1 is medium	
            else if(Tongue.State == 2)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MAX"; //2 is Maximum

            if(RLung.State == 0)// Complete
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MAX"; //0 is complete
            else if(RLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MIN"; //1 is normal

            if(LLung.State == 0)// Complete
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MAX"; //0 is complete
            else if(LLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MIN"; //1 is normal

            if (RPNeumo.State == 0)// Pneumotorax
                associatedCode += "; " + delaystr + "SendAirwayControl " + 8 + " $ON"; //0 is Pneumotorax
            else if (RPNeumo.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 8 + " $OFF"; //1 is Normal

            return associatedCode;
        }

        /// <summary>
        /// Covers more controls than the other generators: pharyngeal, larynges, left pneumothorax,
        /// cyanosis and left lung compliance. The last two use the named index constants rather
        /// than literal numbers.
        /// </summary>
        private string getSimBabyAssociatedCode()
        {
            string associatedCode = "";

            string delaystr = "";
            // Same millisecond delay rule as the other generators: whole seconds times 1000, and
            // no prefix when zero.
            int delay = (int)(minuteUpDown.Value*60+secondUpDown.Value)*1000;
            if (delay != 0)
                delaystr = "after " + delay + " ";

            // Tongue mapping matches the other modes: 0, 1 and 2 become $MIN, $MED and $MAX on
            // index 1.
            if(Tongue.State == 0)// Normal
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MIN";
            else if(Tongue.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MED";
            else if(Tongue.State == 2)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 1 + " $MAX";

            // Indexes 2 and 3 are plain on/off controls, and state 0 sends $ON.
            if(Pharyngeal.State == 0)//0 is On
                associatedCode += "; " + delaystr + "SendAirwayControl " + 2 + " $ON";
            else if(Pharyngeal.State == 1)//1 is Off
                associatedCode += "; " + delaystr + "SendAirwayControl " + 2 + " $OFF";

            // Same rule as index 2: state 0 sends $ON and state 1 sends $OFF.
            if(Larynges.State == 0)//0 is ON
                associatedCode += "; " + delaystr + "SendAirwayControl " + 3 + " $ON";
            else if(Larynges.State == 1)//1 is Off
                associatedCode += "; " + delaystr + "SendAirwayControl " + 3 + " $OFF";

            // Unlike the SimJunior and SimMom generators, the lungs here follow the state order
            // directly: 0, 1 and 2 send $MIN, $MED and $MAX.
            if(RLung.State == 0)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MIN";
            else if(RLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MED";
            else if(RLung.State == 2)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 5 + " $MAX";

            // Same three-level mapping for the left lung on index 6.
            if(LLung.State == 0)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MIN";
            else if(LLung.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MED";
            else if(LLung.State == 2)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 6 + " $MAX";

            // State 0 sends $ON on index 7 here, while the SimJunior generator sends $OFF for the
            // same state.
            if(Stomach.State == 0)//0 is Enbaled
                associatedCode += "; " + delaystr + "SendAirwayControl " + 7 + " $ON";
            else if(Stomach.State == 1)//1 is Disabled
                associatedCode += "; " + delaystr + "SendAirwayControl " + 7 + " $OFF";

            // The left pneumothorax uses index 9, and state 0 sends $ON.
            if(LPNeumo.State == 0)// Pneumotorax
                associatedCode += "; " + delaystr + "SendAirwayControl " + 9 + " $ON"; //0 is Pneumotorax
            else if(LPNeumo.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + 9 + " $OFF"; //1 is Normal

            // Cyanosé
            if (cyanose.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + CYANOSE_INDEX + " $OFF";
            else if (cyanose.State == 0)
                associatedCode += "; " + delaystr + "SendAirwayControl " + CYANOSE_INDEX + " $ON";

            // LLungCompliance
            if (LLungCompliance.State == 0)
                associatedCode += "; " + delaystr + "SendAirwayControl " + COMPLIANCE_INDEX + " $DECREASED";
            else if (LLungCompliance.State == 1)
                associatedCode += "; " + delaystr + "SendAirwayControl " + COMPLIANCE_INDEX + " $NORMAL";


            // The result ends with the cyanosis and compliance commands when those controls match,
            // since they are appended last.
            return associatedCode;
        }

        /// <summary>
        /// Builds the ValdaVo summary: the translated title plus "§  ", then "label: value §  " for
        /// each control whose State is not 2 (n/a). A State above 2 still adds its label, with an
        /// empty value. If every obstruction is at its normal state, the whole text becomes a
        /// single reset-all line. The tongue wording here reads state 0 as Max and 1 as normal, the
        /// reverse of the command generators.
        /// </summary>
        private string getValdaVoIdentification()
        {
            string id = Params.resTranslate("airwayActionText") + "§  ";
            string str = "";
            if(Trismus.State != 2)// add everything except n/a
            {
                str = "";
                if(Trismus.State == 0)
                    str = Params.resTranslate("On");
                else if(Trismus.State == 1)
                    str = Params.resTranslate("Off");
                id += Params.resTranslate("trismusActionText") + ": " + str + " §  ";
            }
            if(Tongue.State != 2)// add everything except n/a
            {
                str = "";
                if(Tongue.State == 0)
                    str = Params.resTranslate("Max") + ".";
                else if(Tongue.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("tongueActionText") + ": " + str + " §  ";
            }
            if(Pharyngeal.State != 2)// add everything except n/a
            {
                str = "";
                if(Pharyngeal.State == 0)
                    str = Params.resTranslate("On");
                else if(Pharyngeal.State == 1)
                    str = Params.resTranslate("Off");
                id += Params.resTranslate("pharyngealActionText") + ": " + str + " §  ";
            }
            if(CRM.State != 2)// add everything except n/a
            {
                str = "";
                if(CRM.State == 0)
                    str = Params.resTranslate("On");
                else if(CRM.State == 1)
                    str = Params.resTranslate("Off");
                id += Params.resTranslate("decreasedCRMActionText") + ": " + str + " §  ";
            }
            if(Larynges.State != 2)// add everything except n/a
            {
                str = "";
                if(Larynges.State == 0)
                    str = Params.resTranslate("On");
                else if(Larynges.State == 1)
                    str = Params.resTranslate("Off");
                id += Params.resTranslate("laryngoActionText") + ": " + str + " §  ";
            }
            if(LPNeumo.State != 2)// add everything except n/a
            {
                str = "";
                if(LPNeumo.State == 0)
                    str = Params.resTranslate("pneumothoraxText");
                else if(LPNeumo.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("leftPneumoActionText") + ": " + str + " §  ";
            }
            if(RPNeumo.State != 2)// add everything except n/a
            {
                str = "";
                if(RPNeumo.State == 0)
                    str = Params.resTranslate("pneumothoraxText");
                else if(RPNeumo.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rightPneumoActionText") + ": " + str + " §  ";
            }
            if(LLung.State != 2)// add everything except n/a
            {
                str = "";
                if(LLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(LLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("lLungResistanceActionText") + ": " + str + " §  ";
            }
            if(RLung.State != 2)// add everything except n/a
            {
                str = "";
                if(RLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(RLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rLungResistanceActionText") + ": " + str + " §  ";
            }
            if(Stomach.State != 2)// add everything except n/a
            {
                str = "";
                if(Stomach.State == 0)
                    str = Params.resTranslate("Enabled");
                else if(Stomach.State == 1)
                    str = Params.resTranslate("Disabled");
                id += Params.resTranslate("stomachActionText") + ": " + str + " §  ";
            }

            // resetAll starts true and is cleared by any obstruction not at its normal state. For
            // the entry at index 7 the normal state is 0, and for every other entry it is 1. Each
            // entry is cast to ButtonMultiStatePopup, so an entry of another type throws
            // InvalidCastException. An empty Obstructions list leaves resetAll true.
            bool resetAll = true;
            for (int i = 0; i < Obstructions.Count; i++)
            {
                if ((i == 7) && (((ButtonMultiStatePopup)Obstructions[i]).State != 0))
                    resetAll = false;
                else if ((i != 7) && (((ButtonMultiStatePopup)Obstructions[i]).State != 1))// if not at normal
                    resetAll = false;
            }
            // The reset text replaces every segment built above. Its trailing " § " is later cut
            // by the same three-character trim, leaving the title, "§ " and the reset label.
            if (resetAll)
                id = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";

            // If no segment was appended, the string is still exactly the title plus "§  ", so the
            // match empties it and no delay is added either.
            if (id.EndsWith(Params.resTranslate("airwayActionText") + "§  "))// no changes in id, replace with an empty string (remove the border)
                id = "";
            else
            {
                // Each segment ends in " §  ", so cutting three characters leaves one trailing
                // space. That space becomes the separator before the delay's "§", or stays at the
                // end when there is no delay.
                id = id.Substring(0, id.Length - 3);// remove the last space in the string
                // The delay text is added only when either up-down is non-zero.
                if( (minuteUpDown.Value != 0) || (secondUpDown.Value != 0))
                {
                    id += "§  " + Params.resTranslate("delayActionText") + ": ";

                    // Values below 10 get a leading zero. For 5 minutes and 3 seconds with
                    // whole-number values, the text reads "05" before the minute label and "03"
                    // before the second label.
                    if (minuteUpDown.Value < 10)
                        id += "0";
                    id += minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10)
                        id += "0";
                    id += secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");	

                }
            }

            return id;
        }

        /// <summary>
        /// SimJunior summary: the tongue and stomach have three real states, so their n/a value is
        /// 3, while the lungs and right pneumothorax use 2. The tongue uses separate if tests, so a
        /// State above 3 leaves the value empty because str starts empty.
        /// </summary>
        private string getSimJuniorIdentification()
        {
            string id = Params.resTranslate("airwayActionText") + "§  ";
            string str = "";
            bool resetAll;

            if(Tongue.State != 3)// add everything except n/a
            {
                if(Tongue.State == 0)
                    str = Params.resTranslate("NormalText");
                if(Tongue.State == 1)
                    str = Params.resTranslate("ShortMediumText")+ ".";
                if(Tongue.State == 2)
                    str = Params.resTranslate("Max")+ ".";
                id += Params.resTranslate("tongueActionText") + ": " + str + " §  ";
            }

            // The lungs use the same complete/normal wording as the ValdaVo summary, with 2 as
            // n/a.
            if(LLung.State != 2)// add everything except n/a
            {
                str = "";
                if(LLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(LLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("lLungResistanceActionText") + ": " + str + " §  ";
            }
            if(RLung.State != 2)// add everything except n/a
            {
                str = "";
                if(RLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(RLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rLungResistanceActionText") + ": " + str + " §  ";
            }

            if(Stomach.State != 3)// add everything except n/a
            {
                str = "";
                // The stomach mapping is reversed from ValdaVo: here state 1 is Enabled, 0 is
                // Disabled and 2 is Inflate.
                if(Stomach.State == 1)
                    str = Params.resTranslate("Enabled");
                else if(Stomach.State == 0)
                    str = Params.resTranslate("Disabled");
                else if(Stomach.State == 2)
                    str = Params.resTranslate("Inflate");
                // A stomach State above 3 still adds the label, with an empty value.
                id += Params.resTranslate("stomachActionText") + ": " + str + " §  ";
            }

            // Only the right pneumothorax is shown in this mode, matching the SimJunior command
            // generator's use of index 8.
            if(RPNeumo.State != 2)// add everything except n/a
            {
                str = "";
                if(RPNeumo.State == 0)
                    str = Params.resTranslate("pneumothoraxText");
                else if(RPNeumo.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rightPneumoActionText") + ": " + str + " §  ";
            }

            // Reset-all here means tongue 0, both lungs 1 and stomach 1. The right pneumothorax is
            // not part of the test, so its segment is dropped whenever these four hold.
            if ((Tongue.State==0) && (LLung.State==1) && (RLung.State == 1)  && (Stomach.State ==1))
                resetAll= true;
            else
                resetAll= false;

            if (resetAll)
                id = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";

            // Same emptying rule as the ValdaVo summary: no segment added means an empty result.
            if (id.EndsWith(Params.resTranslate("airwayActionText") + "§  "))// no changes in id, replace with an empty string (remove the border)
                id = "";
            else
            {
                // Same three-character trim and optional zero-padded delay as the ValdaVo summary.
                id = id.Substring(0, id.Length - 3);// remove the last space in the string
                if( (minuteUpDown.Value != 0) || (secondUpDown.Value != 0))
                {
                    id += "§  " + Params.resTranslate("delayActionText") + ": ";

                    if (minuteUpDown.Value < 10)
                        id += "0";
                    id += minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10)
                        id += "0";
                    id += secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");	

                }
            }

            return id;
        }

        /// <summary>
        /// SimMom summary: there is no stomach segment, and the right pneumothorax is labelled with
        /// the generic pneumothorax text rather than a right-side label.
        /// </summary>
        private string getSimMomIdentification()
        {
            string id = Params.resTranslate("airwayActionText") + "§  ";
            string str = "";
            bool resetAll;

            // Tongue uses 3 as n/a, with 0 normal, 1 medium and 2 max, as in the SimJunior
            // summary.
            if(Tongue.State != 3)// add everything except n/a
            {
                if(Tongue.State == 0)
                    str = Params.resTranslate("NormalText");
                if(Tongue.State == 1)
                    str = Params.resTranslate("ShortMediumText")+ ".";
                if(Tongue.State == 2)
                    str = Params.resTranslate("Max")+ ".";
                id += Params.resTranslate("tongueActionText") + ": " + str + " §  ";
            }

            // RPNeumo uses 2 as n/a. State 0 shows the pneumothorax wording and 1 shows normal.
            if(RPNeumo.State != 2)// add everything except n/a
            {
                str = "";
                if(RPNeumo.State == 0)
                    str = Params.resTranslate("pneumothoraxText");
                else if(RPNeumo.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("pneumoActionText") + ": " + str + " §  ";
            }
            // The lungs use 2 as n/a, with 0 complete and 1 normal.
            if(LLung.State != 2)// add everything except n/a
            {
                str = "";
                if(LLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(LLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("lLungResistanceActionText") + ": " + str + " §  ";
            }
            if(RLung.State != 2)// add everything except n/a
            {
                str = "";
                if(RLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(RLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rLungResistanceActionText") + ": " + str + " §  ";
            }

            // Reset-all here requires tongue 0, both lungs 1 and the right pneumothorax 1, since
            // this mode has no stomach control.
            if ((Tongue.State == 0) && (LLung.State == 1) && (RLung.State == 1) && (RPNeumo.State == 1))
                resetAll = true;
            else
                resetAll = false;

            if (resetAll)
                id = Params.resTranslate("airwayActionText") + "§ " + Params.resTranslate("resetAllActionText") + " § ";

            // An untouched string, still just the title and separator, becomes empty, so the
            // action shows no summary.
            if (id.EndsWith(Params.resTranslate("airwayActionText") + "§  "))// no changes in id, replace with an empty string (remove the border)
                id = "";
            else
            {
                // Trims the final separator and appends the zero-padded delay when it is non-zero,
                // as in the other summaries.
                id = id.Substring(0, id.Length - 3);// remove the last space in the string
                if( (minuteUpDown.Value != 0) || (secondUpDown.Value != 0))
                {
                    id += "§  " + Params.resTranslate("delayActionText") + ": ";

                    if (minuteUpDown.Value < 10)
                        id += "0";
                    id += minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10)
                        id += "0";
                    id += secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");	

                }
            }

            return id;
        }

        /// <summary>
        /// Summary built from the two lung controls alone. It has no reset-all test, so both lungs
        /// at normal still produce two "normal" segments rather than the reset text.
        /// </summary>
        private string getAlsIAIdentification()
        {
            string id = Params.resTranslate("airwayActionText") + "§  ";
            string str = "";

            // The left lung uses 2 as n/a, with 0 complete and 1 normal.
            if(LLung.State != 2)// add everything except n/a
            {
                str = "";
                if(LLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(LLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("lLungResistanceActionText") + ": " + str + " §  ";
            }
            // The right lung follows the same 0 complete, 1 normal, 2 n/a rule.
            if(RLung.State != 2)// add everything except n/a
            {
                str = "";
                if(RLung.State == 0)
                    str = Params.resTranslate("completeText");// "complete";
                else if(RLung.State == 1)
                    str = Params.resTranslate("NormalText");
                id += Params.resTranslate("rLungResistanceActionText") + ": " + str + " §  ";
            }

            // If both lungs are n/a, the string is only the title and separator and becomes empty.
            if (id.EndsWith(Params.resTranslate("airwayActionText") + "§  "))// no changes in id, replace with an empty string (remove the border)
                id = "";
            else
            {
                // Same trim and optional zero-padded delay as the other summaries, so a non-empty
                // result ends in a space when the delay is zero.
                id = id.Substring(0, id.Length - 3);// remove the last space in the string
                if( (minuteUpDown.Value != 0) || (secondUpDown.Value != 0))
                {
                    id += "§  " + Params.resTranslate("delayActionText") + ": ";

                    if (minuteUpDown.Value < 10)
                        id += "0";
                    id += minuteUpDown.Value.ToString() + " " + Params.resTranslate("minuteText") + " ";
                    if (secondUpDown.Value < 10)
                        id += "0";
                    id += secondUpDown.Value.ToString() + " " + Params.resTranslate("secText");	

                }
            }

            return id;
        }


     }
}
