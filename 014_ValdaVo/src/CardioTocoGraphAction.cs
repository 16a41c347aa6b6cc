using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdaVo
{
    /// <summary>
    /// The actionTool extension for description of parameters and events related to the cardiotocography
    /// (CTG), or Electronic fetal monitoring (EFM).
    /// </summary>
	public class CardioTocoGraphAction : ScenarioElement
	{
        // Serialized pattern strings, one for each panel of the CTG setup dialog. A pattern covering all
        // rhythms is stored in every one of them.
        private string serializedSetupChangesFetalHeartRateProperties = "";
        private string serializedSetupChangesBaselineVariabilityProperties = "";
        private string serializedSetupChangesUterineActivityProperties = "";
        private string serializedSetupChangesSimplesValuesProperties = "";

        // The actionTool dialog (WPF) is held in OpenCardioTocoGraphSetupDialog only: a field of its
        // type keeps the class from loading where WPF is absent (Mono).

        /// <summary>
        /// Construct the CardioTocoGraph actionTool object by calling the proper routine and setting initial
        /// values.
        /// </summary>
		public CardioTocoGraphAction() : base()
		{
			// InitializeComponent subscribes this instance to the Applied event of its own model,
			// so only this instance receives the patterns applied in its dialog.
			InitializeComponent();

            // The folder must exist before the pattern collection is pointed at it.
            if (!System.IO.Directory.Exists(ValdaVo.Params.UserBase + "CTG"))
            {
                System.IO.Directory.CreateDirectory(ValdaVo.Params.UserBase + "CTG");
            }

            CtgMonitor.CtgPatternCollection.Path = Params.UserBase + "CTG";
        }

        /// <summary>
        /// This only unsubscribes from the model's Applied event.
        /// </summary>
        ~CardioTocoGraphAction()
        {
            myCtgModel.Applied -= new Action<string>(ctgActionToolDialogRef_PatternApplied);
        }

        /// <summary>
        /// Sets the name of the actionTool object and subscribes to patterns applied in the CTG model.
        /// </summary>
        /// <remarks>
        /// This method is called from within the constructor.
        /// </remarks>
		private void InitializeComponent()
		{
			this.Name = "CardioTocoGraphAction";

            myCtgModel.Applied += new Action<string>(ctgActionToolDialogRef_PatternApplied);
		} 	

		/// <summary>
		/// The dialog's bool result becomes the element's DialogResult: true gives OK, and false or
		/// no result gives Cancel.
		/// </summary>
		public override void showThis(ScenEdit owner)
		{
            if (OpenCardioTocoGraphSetupDialog())
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// The stored panel patterns are fed to the model before Init, so the dialog opens
        /// with the last applied values. An AllRythms pattern is stored in all four fields, so it
        /// is fed four times.
        /// </summary>
        private bool OpenCardioTocoGraphSetupDialog()
        {
            // Instantiate the CTG Valdavo scenario tool dialog
            CtgMonitor.CtgSetupDialog ctgActionToolDialogRef = new CtgMonitor.CtgSetupDialog();

            // If there is any change messages in the fields, create the model for each of them, which
            // will immediately "render" the foundation for the dialog to lay itself out correctly
            if (serializedSetupChangesFetalHeartRateProperties != "")
            {
                // The order is fixed: heart rate, variability, uterine activity, then simple
                // values.
                myCtgModel.InputPattern(serializedSetupChangesFetalHeartRateProperties);
            }
            if (serializedSetupChangesBaselineVariabilityProperties != "")
            {
                myCtgModel.InputPattern(serializedSetupChangesBaselineVariabilityProperties);
            }
            if (serializedSetupChangesUterineActivityProperties != "")
            {
                myCtgModel.InputPattern(serializedSetupChangesUterineActivityProperties);
            }
            if (serializedSetupChangesSimplesValuesProperties != "")
            {
                myCtgModel.InputPattern(serializedSetupChangesSimplesValuesProperties);
            }

            // Apply the model to the dialog, such that it lays itself out in correct format
            ctgActionToolDialogRef.Init(myCtgModel);

            // Show the CTG Valdavo scenario tool dialog
            bool? DialogResult = ctgActionToolDialogRef.ShowDialog();

            // ShowDialog returns a nullable bool, and a null result counts as cancelled.
            return DialogResult.GetValueOrDefault(false);
        }

        /// <summary>
        /// Event handler for when the user asks the system to apply a specified pattern.
        /// </summary>
        /// <remarks>
        /// We need to diagnose the pattern to determine the panel scope, before we update our variables. The variables
        /// are broken up to specific panel fields, such that the next activation of this actionTool on the same object
        /// will show the correct presentation and starting values in the actionTool dialog.
        /// </remarks>
        /// <param name="obj">The pattern string to be applied.</param>
        private void ctgActionToolDialogRef_PatternApplied(string obj)
        {
            // Each NoChange variant goes to the same field as its changing variant, so a panel
            // keeps one pattern at a time. A later pattern replaces the earlier one.
            switch (CtgMonitor.CtgPatternCollection.GetPatternType(obj))
            {
                case CtgMonitor.CtgPatternType.SimpleFHR:
                case CtgMonitor.CtgPatternType.CompositeFHR:
                    serializedSetupChangesFetalHeartRateProperties = obj;
                    break;
                case CtgMonitor.CtgPatternType.SimpleBV:
                case CtgMonitor.CtgPatternType.CompositeBV:
                    serializedSetupChangesBaselineVariabilityProperties = obj;
                    break;
                case CtgMonitor.CtgPatternType.SimpleUA:
                case CtgMonitor.CtgPatternType.CompositeUA:
                    serializedSetupChangesUterineActivityProperties = obj;
                    break;
                case CtgMonitor.CtgPatternType.FetalHeartRateBaseLine:
                    serializedSetupChangesSimplesValuesProperties = obj;
                    break;
                // A pattern covering all rhythms overwrites every panel field with the same
                // string.
                case CtgMonitor.CtgPatternType.LivePattern:
                    serializedSetupChangesFetalHeartRateProperties = obj;
                    serializedSetupChangesBaselineVariabilityProperties = obj;
                    serializedSetupChangesUterineActivityProperties = obj;
                    serializedSetupChangesSimplesValuesProperties = obj;
                    break;
                default:
                    // Any pattern type not listed here throws, so a new CtgPatternType value needs
                    // a case here and in UnPackAttributes.
                    throw new ArgumentOutOfRangeException("ctgActionToolDialogReg_PatternApplied did not recognize passed pattern.");
            }
        }

        // Make only instaneous changes - i.e. nothing here
		public override bool isEventType()
		{
			return false;
		}

        // Tokenize the passed string to restore the actionTool instance
		public override void UnPackAttributes(String attributes)
		{
            // A null argument is treated like an empty string, which restores nothing.
            if (attributes == null)
                attributes = "";
			// " > " is the separator written by getAttributes.
			SupportClass.Tokenizer tk = new SupportClass.Tokenizer(attributes, " > ");     

			if (tk.Count == 0)
				return;

            // Tokens are read in order, so a later token replaces an earlier one of the same panel
            // type. An AllRythms token replaces all four fields.
            do
            {
                string nextPattern = tk.NextToken();
                switch (CtgMonitor.CtgPatternCollection.GetPatternType(nextPattern))
                {
                    case CtgMonitor.CtgPatternType.SimpleFHR:
                    case CtgMonitor.CtgPatternType.CompositeFHR:
                        serializedSetupChangesFetalHeartRateProperties = nextPattern;
                        break;
                    case CtgMonitor.CtgPatternType.SimpleBV:
                    case CtgMonitor.CtgPatternType.CompositeBV:
                        serializedSetupChangesBaselineVariabilityProperties = nextPattern;
                        break;
                    case CtgMonitor.CtgPatternType.SimpleUA:
                    case CtgMonitor.CtgPatternType.CompositeUA:
                        serializedSetupChangesUterineActivityProperties = nextPattern;
                        break;
                    case CtgMonitor.CtgPatternType.FetalHeartRateBaseLine:
                        serializedSetupChangesSimplesValuesProperties = nextPattern;
                        break;
                    case CtgMonitor.CtgPatternType.LivePattern:
                        serializedSetupChangesFetalHeartRateProperties = nextPattern;
                        serializedSetupChangesBaselineVariabilityProperties = nextPattern;
                        serializedSetupChangesUterineActivityProperties = nextPattern;
                        serializedSetupChangesSimplesValuesProperties = nextPattern;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Unknown parameterlist passed to UnPackAttributes in CardioTocoGraphAction");
                }
            } while (tk.HasMoreTokens());
		}
	
        /// <summary>
        /// This overrides the ScenarioElement handling of the cancel attributes: they are set to the
        /// current serialized attributes of the actionTool.
        /// </summary>
        public override void setAttributes()
        {
            // The cancel state is a snapshot of the serialized fields taken when this is called.
            theCancelAttributes = getAttributes();
        }

		// Tokenize these variables to a string, e.g. to be serialized to file
        public override string getAttributes()
        {
            // When all four fields are empty the result is "", which UnPackAttributes reads back
            // as nothing to restore.
            if (serializedSetupChangesFetalHeartRateProperties != "" ||
                serializedSetupChangesBaselineVariabilityProperties != "" ||
                serializedSetupChangesUterineActivityProperties != "" ||
                serializedSetupChangesSimplesValuesProperties != "")
            {
                // All four fields are always joined, empty or not. A heart-rate pattern "X" alone
                // gives "X >  >  > ".
                return
                (
                    serializedSetupChangesFetalHeartRateProperties +
                    " > " +
                    serializedSetupChangesBaselineVariabilityProperties +
                    " > " +
                    serializedSetupChangesUterineActivityProperties +
                    " > " +
                    serializedSetupChangesSimplesValuesProperties
                );
            }
            else
            {
                return "";
            }
        }
		
        public override string getAssociatedCode()
        {
            // Return a "do nothing" string
            return TCLCodeGenerator.TCLNothing();
        }

        /// <summary>
        /// Inserts a "§" line mark after the first colon and at every comma.
        /// </summary>
        /// <param name="lineId">The serialized string to reformat.</param>
        /// <returns>String with appropriate substitutions.</returns>
        private string ReformatIdentificationToMultiline(string lineId)
        {
            // "FHR: a,b" becomes "FHR:§ a§ b". With no colon, IndexOf gives -1, so "§" is inserted
            // at the very start.
            string tmpString = lineId;
            tmpString = tmpString.Insert(tmpString.IndexOf(':') + 1, "§");
            tmpString = tmpString.Replace(",", "§ ");
            string newtmpString = tmpString;

            // Remove trailing blanks
            char[] mark = { ' ' };
            // This trims only the trailing spaces left after a comma at the end of the string.
            tmpString = newtmpString.TrimEnd(mark);
            return tmpString;
        }
        
        public override string getIdentification() 
		{
            // With no stored pattern the identification is empty rather than just a header.
            if (serializedSetupChangesFetalHeartRateProperties == "" && serializedSetupChangesBaselineVariabilityProperties == "" && serializedSetupChangesUterineActivityProperties == "" && serializedSetupChangesSimplesValuesProperties == "")
            {
                return "";
            }

            // "§" marks a line break in the identification text. Newlines from the log message are
            // converted to it below.
            string tmpString = "EFM state: §";
            string resultLine = string.Empty;
            if (serializedSetupChangesFetalHeartRateProperties != "")
            {
                // An empty log message for a stored pattern is shown as "custom".
                resultLine = ReformatIdentificationToMultiline(CtgMonitor.CtgPatternCollection.GetLogMsg(serializedSetupChangesFetalHeartRateProperties));
                if(resultLine != "")
                    tmpString += resultLine.Replace(System.Environment.NewLine, "§") + "§";
                else
                    tmpString += "custom §";

            }
            if (serializedSetupChangesBaselineVariabilityProperties != "")
            {
                resultLine = ReformatIdentificationToMultiline(CtgMonitor.CtgPatternCollection.GetLogMsg(serializedSetupChangesBaselineVariabilityProperties));
                if(resultLine != "")
                    tmpString += resultLine.Replace(System.Environment.NewLine, "§") + "§";
                else
                    tmpString += "custom §";
            }
            if (serializedSetupChangesUterineActivityProperties != "")
            {
                resultLine = ReformatIdentificationToMultiline(CtgMonitor.CtgPatternCollection.GetLogMsg(serializedSetupChangesUterineActivityProperties));
                if(resultLine != "")
                    tmpString += resultLine.Replace(System.Environment.NewLine, "§") + "§";
                else
                    tmpString += "custom §";
            }
            if (serializedSetupChangesSimplesValuesProperties != "")
            {
                resultLine = ReformatIdentificationToMultiline(CtgMonitor.CtgPatternCollection.GetLogMsg(serializedSetupChangesSimplesValuesProperties));
                // The simple-values section is last, so no "§" is appended after it.
                if(resultLine != "")
                    tmpString += resultLine.Replace(System.Environment.NewLine, "§");
                else
                    tmpString += " custom §";
            }

            return tmpString;
		}

        private string PatternStringListToIdentString(List<string> patternStrings)
        {
            string returnString = "";
            foreach (string patternString in patternStrings)
            {
                returnString += patternString + "§";
            }
            return returnString;
        }

        public override void onExit()
        {
            base.onExit();
        }

        // Instantiate a CTG model output refining the pattern
        private CtgMonitor.CtgModel myCtgModel = new CtgMonitor.CtgModel();
	}
}
