/*
 * Stores the CTG settings of one scenario step as up to four serialized pattern strings: fetal
 * heart rate, baseline variability, uterine activity and simple values. Strings reach these slots
 * from the model's Applied event when a pattern is applied in the setup dialog, or from
 * UnPackAttributes when saved attributes are loaded. Both paths route by
 * CtgPatternCollection.GetPatternType with the same mapping. getAttributes joins the slots with "
 * > " for saving, OpenCardioTocoGraphSetupDialog pushes them back into the model before showing
 * the dialog, and getIdentification builds a §-separated summary from each pattern's log message.
 */
using System;
using System.Collections.Generic;


using CtgMonitor;

namespace ValdaVo
{
    public class CardioTocoGraphAction : ScenarioElement
    {

        /// <summary>
        /// A new dialog is created on every open and kept only in this field.
        /// </summary>
        private CtgMonitor.CtgSetupDialog ctgActionToolDialogRef;
        /// <summary>
        /// Each slot holds one whole serialized pattern, or "" when unset; every method here tests
        /// against "" to mean nothing is stored.
        /// </summary>
        private string serializedSetupChangesFetalHeartRateProperties = "";
        private string serializedSetupChangesBaselineVariabilityProperties = "";
        private string serializedSetupChangesUterineActivityProperties = "";
        private string serializedSetupChangesSimplesValuesProperties = "";





        public CardioTocoGraphAction()
            : base()
        {
            InitializeComponent();
            
            // The pattern collection's storage path is static, so every instance sets it to the
            // same folder under Params.UserBase, creating the folder first if it is missing.
            if(!System.IO.Directory.Exists(Params.UserBase + "CTG"))
            {
                System.IO.Directory.CreateDirectory(Params.UserBase + "CTG");
            }
            CtgMonitor.CtgPatternCollection.Path = Params.UserBase + "CTG";
        }
        
        /// <summary>
        /// Removes the handler attached in InitializeComponent; it runs only when the garbage
        /// collector finalizes the object.
        /// </summary>
        ~CardioTocoGraphAction()
        {
            CTGModel.Applied -= ctgActionToolDialogRef_PatternApplied;
        }

        /// <summary>
        /// The CTGModel field initializer runs before the constructor body, so the model already
        /// exists when the handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CardioTocoGraphAction";
            CTGModel.Applied += ctgActionToolDialogRef_PatternApplied;
        }

        /// <summary>
        /// The dialog's outcome becomes this element's DialogResult: OK only when ShowDialog
        /// returned true, and Cancel for false or for no result.
        /// </summary>
        public override void showThis(ScenEdit owner)
        {
            if (OpenCardioTocoGraphSetupDialog())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            } 
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }



        /// <summary>
        /// Stored patterns are fed into the model before Init so the dialog opens showing
        /// this step's state. Empty slots are skipped, and nothing here clears those categories in
        /// the model.
        /// </summary>
        private bool OpenCardioTocoGraphSetupDialog()
        {
            ctgActionToolDialogRef = new CtgMonitor.CtgSetupDialog();
            

            if (serializedSetupChangesFetalHeartRateProperties != "")
            {
                this.CTGModel.InputPattern(serializedSetupChangesFetalHeartRateProperties);
            }
            if (serializedSetupChangesBaselineVariabilityProperties != "")
            {
                this.CTGModel.InputPattern(serializedSetupChangesBaselineVariabilityProperties);
            }
            if (serializedSetupChangesUterineActivityProperties != "")
            {
                this.CTGModel.InputPattern(serializedSetupChangesUterineActivityProperties);
            }
            if (serializedSetupChangesSimplesValuesProperties != "")
            {
                this.CTGModel.InputPattern(serializedSetupChangesSimplesValuesProperties);
            }

            ctgActionToolDialogRef.Init(this.CTGModel);

            bool? ret = ctgActionToolDialogRef.ShowDialog();
                
            // A null result from ShowDialog counts as false.
            return ret.GetValueOrDefault(false);
        }

        private void ctgActionToolDialogRef_PatternApplied(string obj)
        {
            // The plain and AnySetup variants of a category share one slot. A full setup writes
            // the same string into all four slots, and an unrecognized type throws. A later
            // pattern of the same category replaces the earlier one. Keep this mapping in step
            // with UnPackAttributes.
            switch(CtgPatternCollection.GetPatternType(obj))
            {
                case CtgPatternType.fetalHeartRate:
                case CtgPatternType.fetalHeartRateAnySetup:
                    serializedSetupChangesFetalHeartRateProperties = obj;
                break;
                case CtgPatternType.baselineVariability:
                case CtgPatternType.baselineVariabilityAnySetup:
                    serializedSetupChangesBaselineVariabilityProperties = obj;
                break;
                case CtgPatternType.uterineActivity:
                case CtgPatternType.uterineActivityAnySetup:
                    serializedSetupChangesUterineActivityProperties = obj;
                 break;
                case CtgPatternType.simplesValues:
                    serializedSetupChangesSimplesValuesProperties = obj;
                    break;
                case CtgPatternType.fullSetup:
                    serializedSetupChangesFetalHeartRateProperties = obj;
                    serializedSetupChangesBaselineVariabilityProperties = obj;
                    serializedSetupChangesUterineActivityProperties = obj;
                    serializedSetupChangesSimplesValuesProperties = obj;
                    break;
                default:
                throw new ArgumentOutOfRangeException("ctgActionToolDialogReg_PatternApplied did not recognize passed pattern.");
            }

        }

        public override bool isEventType()
        {
            return false;
        }

        



        public override void UnPackAttributes(string attributes)
        {
            if (attributes == null)
            {
                attributes = "";
            }

            // A null argument is treated as empty. If the tokenizer yields no tokens, the method
            // returns and the slots keep their current values.
            SupportClass.Tokenizer str = new SupportClass.Tokenizer(attributes, " > ");
            if (str.Count == 0) return;

            string readString;

            // Each token is stored by its type, so "F > F > F > F", written for a full setup, just
            // sets all four slots again. Slots with no matching token keep their earlier value. An
            // unknown token throws after the tokens before it have already been stored.
            do
            {
                readString = str.NextToken();

                switch(CtgPatternCollection.GetPatternType(readString))
                {
                    case CtgPatternType.fetalHeartRate:
                    case CtgPatternType.fetalHeartRateAnySetup:
                        serializedSetupChangesFetalHeartRateProperties = readString;
                    break;
                    case CtgPatternType.baselineVariability:
                    case CtgPatternType.baselineVariabilityAnySetup:
                        serializedSetupChangesBaselineVariabilityProperties = readString;
                    break;
                    case CtgPatternType.uterineActivity:
                    case CtgPatternType.uterineActivityAnySetup:
                       serializedSetupChangesUterineActivityProperties = readString;
                   break;
                    case CtgPatternType.simplesValues:
                        serializedSetupChangesSimplesValuesProperties = readString;
                    break;
                    case CtgPatternType.fullSetup:
                        serializedSetupChangesFetalHeartRateProperties = readString;
                        serializedSetupChangesBaselineVariabilityProperties = readString;
                        serializedSetupChangesUterineActivityProperties = readString;
                        serializedSetupChangesSimplesValuesProperties = readString;
                    break;
                    default:
                    throw new ArgumentOutOfRangeException("Unknown parameterlist passed to UnPackAttributes in CardioTocoGraphAction");
                }
            }

            while (str.HasMoreTokens());

            return;
        }
        /// <summary>
        /// Copies the current serialized state into the inherited theCancelAttributes field.
        /// </summary>
        public override void setAttributes()
        {
            theCancelAttributes = getAttributes();
        }


        public override string getAttributes()
        {
            // Returns "" when no slot is set. Otherwise it always writes four fields in a fixed
            // order, keeping the empty ones, so a heart-rate pattern H alone gives "H >  >  > ".
            if ((serializedSetupChangesFetalHeartRateProperties != "") ||
                (serializedSetupChangesBaselineVariabilityProperties != "") ||
                (serializedSetupChangesUterineActivityProperties != "") ||
                (serializedSetupChangesSimplesValuesProperties != ""))
            {
                return serializedSetupChangesFetalHeartRateProperties + " > " +
                    serializedSetupChangesBaselineVariabilityProperties + " > " +
                    serializedSetupChangesUterineActivityProperties + " > " +
                    serializedSetupChangesSimplesValuesProperties;
            }
            return "";
        }



        /// <summary>
        /// Returns TCLCodeGenerator.TCLNothing() whatever the slots hold, not code built from them.
        /// </summary>
        public override System.String getAssociatedCode()
        {
            return TCLCodeGenerator.TCLNothing();
        }

        /// <summary>
        /// Format line id still it is in one row only. 
        /// If it is possible lets check and reformat it to the multiline view
        /// </summary>
        /// <param name="lineId">One line TCL code line</param>
        /// <returns></returns>
        private string ReformatIdentificationToMultiline(string lineId)
        {
            // For example, "FHR: 140, stable" becomes "FHR:§ 140§  stable". With no colon, IndexOf
            // gives -1, so the § is inserted at the start.
            string retVal = lineId;

            retVal = retVal.Insert(retVal.IndexOf(':') + 1, "§");
            retVal = retVal.Replace(",","§ ");

            retVal = retVal.TrimEnd(' ');
            
            return retVal;
        }



        public override string getIdentification()
        {
            // Returns "" when nothing is stored. Otherwise the result starts with the "EFM state:
            // §" header and gets one part per set slot, in fixed order. Each part is the pattern's
            // log message after ReformatIdentificationToMultiline, with newlines also turned into
            // §; a blank part falls back to a "custom" marker.
            if (serializedSetupChangesFetalHeartRateProperties == "" &&
                serializedSetupChangesBaselineVariabilityProperties == "" &&
                serializedSetupChangesUterineActivityProperties == "" &&
                serializedSetupChangesSimplesValuesProperties == "")
            {
                return "";
            }

            string retVal = "EFM state: §";

            string partStr = string.Empty; 

            if (serializedSetupChangesFetalHeartRateProperties != "")
            {
                partStr = ReformatIdentificationToMultiline(CtgPatternCollection.GetLogMsg(serializedSetupChangesFetalHeartRateProperties));
                if (partStr != "")
                {
                    retVal += partStr.Replace(Environment.NewLine, "§") + "§";
                }
                else
                {
                    retVal += "custom §";
                }
            }

            if (serializedSetupChangesBaselineVariabilityProperties != "")
            {
                partStr = ReformatIdentificationToMultiline(CtgPatternCollection.GetLogMsg(serializedSetupChangesBaselineVariabilityProperties));
                if (partStr != "")
                {
                    retVal += partStr.Replace(Environment.NewLine, "§") + "§";
                }
                else
                {
                    retVal += "custom §";
                }
            }

            if (serializedSetupChangesUterineActivityProperties != "")
            {
                partStr = ReformatIdentificationToMultiline(CtgPatternCollection.GetLogMsg(serializedSetupChangesUterineActivityProperties));
                if (partStr != "")
                {
                    retVal += partStr.Replace(Environment.NewLine, "§") + "§";
                }
                else
                {
                    retVal += "custom §";
                }
            }

          
            if (serializedSetupChangesSimplesValuesProperties != "")
            {
                partStr = ReformatIdentificationToMultiline(CtgPatternCollection.GetLogMsg(serializedSetupChangesSimplesValuesProperties));
                if (partStr != "")
                {
                    // This last part gets no trailing §, so when the simple-values slot is set the
                    // result ends with its text.
                    retVal += partStr.Replace(Environment.NewLine, "§");
                }
                else
                {
                    retVal += " custom §";
                }
            }

            return retVal;
        }

        /// <summary>
        /// Puts a § after every item, so ["a","b"] gives "a§b§" and an empty list gives "".
        /// </summary>
        private string PatternStringListToIdentString(System.Collections.Generic.List<string> patternStrings)
        {
            string retVal = "";

            foreach (string pattern in patternStrings)
            {
                retVal += pattern + "§";
            }

            return retVal;
        }



        /// <summary>
        /// Only defers to ScenarioElement's onExit.
        /// </summary>
        public override void onExit()
        {
            base.onExit();
        }

	    /// <summary>
	    /// One model per instance. Each instance subscribes to its own model in
	    /// InitializeComponent, so only this instance receives the patterns applied in its dialog.
	    /// </summary>
	    private CtgMonitor.CtgModel CTGModel = new CtgMonitor.CtgModel();
       
    }
}
