/*
 * Rewrites the ';'-separated attribute string of one scenario item from one simulator format to
 * another, with one class per item kind and one override per direction. Overrides that report
 * something set the inherited notification, description and oldID fields, and callers read them
 * after the call. Pass-through overrides leave those fields as they were, so a later call on the
 * same instance can return stale values from an earlier one. Slots a target cannot hold are forced
 * to '-', dropped, or reported through an ALERT. DrugHandlerConverter works differently: it
 * converts a drug handler file on disk through TypeConverter.read_convert_writeback and returns
 * the attribute string unchanged.
 */
using System;
using System.IO;

namespace ValdaVo
{
	#region PulseStrengthItemConverter
	/// <summary>
	/// Converts the pulse-strength item, whose attribute string holds one pulse value per site.
	/// Each target keeps only the sites it has and forces the rest to '-', raising an ALERT when a
	/// dropped site held a real value.
	/// </summary>
	public class PulseStrengthItemConverter:ItemConverter
	{
		/// <summary>
		/// Fixed item type name for this converter; each class here returns its own constant
		/// string.
		/// </summary>
		public override string getClassName()
		{
			return "PulseStrengthAction";
		}

		//----------------------

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID) 
		{
			// Passes the string through unchanged and sets no notification, description or oldID,
			// so those fields keep whatever an earlier call left.
			return _attributeString;
		}

		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			// Reset first, so NONE survives unless a dropped slot below raises ALERT. The
			// description always starts with the general differences text, even when nothing is
			// dropped.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("PulseStrengthActionDiffersSimbabyText");
			description += "\r\n\r\n";
			// Each '§' in the caller's ID becomes a CRLF line break, so 'a§b' becomes 'a', CRLF,
			// 'b'. Every override below that sets oldID does the same.
			oldID = _oldID.Replace("§", "\r\n");
			// ValdaVo pulse attributes are four ';'-separated slots; only the first is kept and the
			// other three are forced to "-", e.g. "strong;weak;-;no" becomes "strong;-;-;-" with
			// alerts raised for the second and fourth slots.
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			// Stays empty when the attribute string has no tokens, which gives ';-;-;-'.
			string rightBrachStr = "";
			//rightBrachStr
			if(tokens.HasMoreTokens())
			{
				rightBrachStr = tokens.NextToken();
			}

			//leftArmStr -> error
			if(tokens.HasMoreTokens())
			{
				// Slots are read in fixed order, so a missing slot simply ends the checks. A slot
				// equal to '-' counts as empty and raises nothing.
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("RadBrachPulseText"));
					description += " " + Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			//leftPedalStr -> error
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("LeftPedalPulseText"));
					description += " " + Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			//rightPedalStr -> error
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("RightPedalPulseText"));
					description += " " + Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}
			return rightBrachStr + ";-;-;-";
		}

		//--------------

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID) 
		{
			// Same reporting pattern as above, but here only the first slot matters and it must be
			// a value the target accepts.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("PulseStrengthActionDiffersSimNewBText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");

			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string rightBrachStr = "";
			//rightBrachStr
			if(tokens.HasMoreTokens())
			{
				// Any slots after the first are never read and always come back as '-'.
				rightBrachStr = tokens.NextToken();;
				if(rightBrachStr == "good")
				{
					return rightBrachStr + ";-;-;-";
				}
				else if(rightBrachStr == "no")
				{
					return rightBrachStr + ";-;-;-";
				}
				else
				{
					// Any value other than 'good' or 'no' is replaced by 'good' with an ALERT, so
					// 'weak;-;-;-' gives 'good;-;-;-'. Unlike the dropped-site alerts, this adds
					// no 'item removed' text.
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("PulseStrengthActionText"));
					description += " ";
					rightBrachStr = "good";
				}
			}
			// Reached with the replaced value, or with an empty first slot when there were no
			// tokens, which gives ';-;-;-'.
			return rightBrachStr + ";-;-;-";
		}

		//-------------------

		public override string ValdaVo_to_Als(string _attributeString, string _oldID) 
		{
			// Keeps only the second slot and drops the other three, alerting for each non-empty
			// one.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("PulseStrengthActionDiffersAlsText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			// Defaults to '-', so input with fewer than two slots still produces the full output
			// with seven ';' separators.
			string carotidStr = "-";

			//centralPulseStr -> ERROR
			if(tokens.HasMoreTokens())
			{
				// The first slot has no place in the Als layout, so a non-'-' value there is
				// dropped with an ALERT.
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("CentralPulseText"));
					description += " " + Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			//carotidStr
			if(tokens.HasMoreTokens())
			{
				// The second slot is the only value carried over.
				carotidStr = tokens.NextToken();
			}

			//leftPedalStr -> error
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("LeftPedalPulseText"));
					description += " " +  Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			//rightPedalStr -> error
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "-")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("RightPedalPulseText"));
					description += " " + Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}
			// The kept value is written into both the second and the fifth slot. For example,
			// '-;normal;weak;-' gives '-;normal;-;-;normal;-;-;' plus an ALERT for the third slot.
			return "-;" + carotidStr + ";-;-;" + carotidStr + ";-;-;";
		}

		//-----------------

		public override string AlsToSimJunior(string _attributeString, string _oldID) 
		{
			// Set when any slot holds 'strong' or 'weak', because the output can only express
			// those as 'good'.
			bool variableStrength = false;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string  val;
			string toSimJuniorStr;

			System.Text.StringBuilder toSimJuniorAttributeString = new System.Text.StringBuilder(_attributeString.Length + 1);

			// Maps every slot case-insensitively: strong, weak and normal become 'good', 'no'
			// stays 'no', and anything else becomes '-'. For example, 'normal;Weak;no' yields
			// 'good;good;no' and raises the variable-strength ALERT.
			while(tokens.HasMoreTokens())
			{
				val = tokens.NextToken();
				if (val.ToLower() == "strong" || val.ToLower() == "weak")
				{
					variableStrength = true;
					toSimJuniorStr = "good";						
				}
				else if(val.ToLower() == "normal")
				{
					toSimJuniorStr = "good";
				}
				else if(val.ToLower() == "no")
				{
					toSimJuniorStr = "no";
				}
				else
				{
					toSimJuniorStr = "-";
				}

				toSimJuniorAttributeString.Append(";" + toSimJuniorStr);
			}
			// Each mapped value was appended with a leading ';', so removing the first character
			// leaves the values joined by ';'.
			toSimJuniorAttributeString.Remove(0, 1);

			// Only this case writes description and notification. Otherwise both keep their
			// earlier values, which is how ValdaVoToSimJunior keeps the alerts from its first
			// step.
			if( variableStrength )
			{
				description = string.Format( Params.resTranslate("DoesNotSupportVariableStrengthPulses"), "SimJunior", "AlsIA" );
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}

			return toSimJuniorAttributeString.ToString();
		}

		//--------------

		public override string AlsToSimMom(string _attributeString, string _oldID) 
		{
			// Passes the string through unchanged and leaves the notification fields alone.
			return _attributeString; 
		}
		
		//-----------
	
		public override string ValdaVoToSimJunior(string _attributeString, string _oldID) 
		{
			// Going through the Als form first means ValdaVo alerts are produced, but a
			// variable-strength alert from the second step replaces the description text from the
			// first.
			return AlsToSimJunior(ValdaVo_to_Als(_attributeString, _oldID), _oldID);
		}

		/// <summary>
		/// Returns the Als form directly, so both the output and the alerts are exactly those of
		/// ValdaVo_to_Als.
		/// </summary>
		public override string ValdaVoToSimMom(string _attributeString, string _oldID) 
		{
			return ValdaVo_to_Als(_attributeString, _oldID);
		}
	}
	#endregion

	#region PrecordialThumpItemConverter
	/// <summary>
	/// Handles the precordial thump item. Conversions starting from ValdaVo drop it by returning an
	/// empty string with an ALERT, the Als-side conversions pass it through, and the SimBaby-side
	/// ones return an empty string silently.
	/// </summary>
	public class PrecordialThumpItemConverter:ItemConverter
	{
		public override string getClassName()
		{
			return "PrecordialThumpEvent";
		}

		//--------------

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID) 
		{
			// Returns an empty string without setting notification or description, so nothing
			// reports the removal.
			return "";
		}
		
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			// An empty result plus an ALERT whose description names the item as unavailable and
			// adds the removal text. The other ValdaVo-starting overrides in this class repeat
			// this pattern with their own wording.
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("PrecordialThumpEvNoAvailSimbabyText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			return "";
		}

		//-----------------

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID) 
		{
			return "";
		}
		
		//------------------

		public override string ValdaVo_to_Als(string _attributeString, string _oldID) 
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("PrecordialThumpEvNoAvailAlsText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");

			return ""; 
		}
		
		//-------------
		
		public override string AlsToSimJunior(string _attributeString, string _oldID) 
		{
			// Passes the string through unchanged and leaves the notification fields as they were.
			return _attributeString;
		}
		
		public override string AlsToSimMom(string _attributeString, string _oldID) 
		{
			return _attributeString; 
		}

		//------------------

		public override string ValdaVoToSimJunior(string _attributeString, string _oldID) 
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("PrecordialThumpEvNoAvailSimJuniorText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			return "";
		}
		
		public override string ValdaVoToSimMom(string _attributeString, string _oldID) 
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("PrecordialThumpEvNoAvailSimMomText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			return ""; 
		}
	}
	#endregion

	#region BreathingItemConverter
	/// <summary>
	/// Converts the breathing item, whose first slot is always the respiratory rate. Later slots
	/// are either copied, replaced by fixed '-' slots, or dropped with an ALERT, depending on the
	/// direction.
	/// </summary>
	public class BreathingItemConverter:ItemConverter
	{
		public override string getClassName()
		{
			return "BreathingAction";
		}

		//--------------

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID) 
		{
			// Reads up to four slots in order (rate, normal/abnormal, pattern and chest rise) and
			// copies only the first two.
			oldID = _oldID.Replace("§", "\r\n");
			string val;
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("RespirationSettingsDifferentText");
			description +=  System.Environment.NewLine + System.Environment.NewLine;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			
			System.Text.StringBuilder attributeString = new System.Text.StringBuilder();

			//respiratory rate value
			//SimBaby has maximum respiratory rate value of 100bpm while ValdaVo's maximum is 60bpm
			if(tokens.HasMoreTokens())
			{
				val = tokens.NextToken();
				// decimal.Parse uses the current culture and throws a FormatException on
				// non-numeric text, which is not caught here.
				decimal inputRate = decimal.Parse(val); 
				decimal maxRate = 60;
				// Rates above 60 are clamped to 60, so '80' becomes '60' with a note naming both
				// values. The note alone leaves notification at NONE, and rates at or below 60
				// keep their original text.
				if ( inputRate > maxRate )
				{
					val = maxRate.ToString();
					description += string.Format( Params.resTranslate("RespirationValueChangedText"), inputRate, maxRate );
					description +=  System.Environment.NewLine;
				}
				attributeString.Append(val);
			}

			//normal/abnormal value
			if(tokens.HasMoreTokens())
				attributeString.Append(";" + tokens.NextToken());

			//breath pattern
			if(tokens.HasMoreTokens())
			{
				// Pattern and chest rise are not copied into the result, so ValdaVo receives only
				// the rate and the normal/abnormal slot.
				if(tokens.NextToken() != "noChange")
				{
					// A pattern other than 'noChange' means a real setting is lost, so it raises
					// an ALERT.
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("BreathingPatternText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
					description +=  System.Environment.NewLine;
				}
			}

			//chest rise
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "noChange")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("ChestRiseText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
				}
			}
			// For example, '80;abnormal;noChange;noChange' returns '60;abnormal' with only the
			// clamp note.
			return attributeString.ToString();
		}
		
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			return _attributeString;
		}

		//-----------

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID) 
		{
			// Copies rate and normal/abnormal, drops the pattern, and turns chest rise into an
			// on/off third slot.
			oldID = _oldID.Replace("§", "\r\n");
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("RespirationSettingsDifferentSimNewBText");
			description +=  System.Environment.NewLine + System.Environment.NewLine;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");

			System.Text.StringBuilder attributeString = new System.Text.StringBuilder();
		
			//respiratory rate value
			if(tokens.HasMoreTokens())
				attributeString.Append(tokens.NextToken());

			//normal/abnormal value
			if(tokens.HasMoreTokens())
				attributeString.Append(";" + tokens.NextToken());

			//breath pattern
			if(tokens.HasMoreTokens())
			{
				// The pattern slot is never copied; a value other than 'noChange' only adds an
				// ALERT.
				if(tokens.NextToken() != "noChange") //ERROR
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("BreathingPatternText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
					description +=  System.Environment.NewLine;
				}
			}

			//chest rise
			if(tokens.HasMoreTokens())
			{
				// Any chest rise value other than 'noChange' is written as 'On', with an ALERT
				// saying the setting changed. 'noChange' becomes '-', so
				// '20;normal;noChange;noChange' gives '20;normal;-'.
				if(tokens.NextToken() != "noChange")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("ChestRiseText")); 
					description +=  " ";
					attributeString.Append(";On");
				}
				else
				{
					attributeString.Append(";-");
				}
			}

			// When the input has fewer than four slots, the third output slot is simply missing.
			return attributeString.ToString();
		}

		//------------

		public override string ValdaVo_to_Als(string _attributeString, string _oldID) 
		{
			oldID = _oldID.Replace("§", "\r\n");
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("RespirationSettingsDifferentText");
			description +=  System.Environment.NewLine + System.Environment.NewLine;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			// Stays '-' when the input is empty, which gives '-;-;-;'.
			string respStr = "-";

			//respiratory rate value
			if(tokens.HasMoreTokens())
				respStr = tokens.NextToken();

			//breath pattern
			if(tokens.HasMoreTokens())
			{
				// Only the second slot is checked and it is never copied. Any later slots are
				// ignored without an alert.
				if(tokens.NextToken() != "noChange") //ERROR
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("CO2ExhalationActionText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
				}
			}
			// The rate is followed by fixed '-' slots, so '20;noChange' gives '20;-;-;'.
			return respStr + ";-;-;";
		}

		//----------

		public override string AlsToSimJunior(string _attributeString, string _oldID) 
		{
			// Keeps the rate and blanks the second slot, without touching notification or
			// description.
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string val = "";

			//respiratory rate value
			if(tokens.HasMoreTokens())
				val = tokens.NextToken();

			//etco
			if(tokens.HasMoreTokens())
			{
				// The second slot is read only to confirm it exists and is then replaced by '-'.
				// So '20;35' gives '20;-', a lone '20' stays '20', and any slots after the second
				// are dropped.
				tokens.NextToken();
				val += ";-"; 
			}
			return val;
		}

		//--------

		public override string AlsToSimMom(string _attributeString, string _oldID) 
		{
			// Same steps as AlsToSimJunior above, so both targets get the same layout.
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string val = "";

			//respiratory rate value
			if(tokens.HasMoreTokens())
				val = tokens.NextToken();

			//etco
			if(tokens.HasMoreTokens())
			{
				tokens.NextToken();
				val += ";-"; 
			}
			return val;
		}

		//-------------

		public override string ValdaVoToSimJunior(string _attributeString, string _oldID) 
		{
			// Same steps as ValdaVo_to_Als; only the alert wording differs, so the output layout
			// is identical.
			oldID = _oldID.Replace("§", "\r\n");
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("RespirationSettingsDifferentText");
			description +=  System.Environment.NewLine + System.Environment.NewLine;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string val = "-";

			//respiratory rate value
			if(tokens.HasMoreTokens())
				val = tokens.NextToken();


			//breath pattern
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "noChange") //ERROR
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("CO2ExhalationActionText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
				}
			}
			return val + ";-;-;";
		}

		public override string ValdaVoToSimMom(string _attributeString, string _oldID) 
		{
			// Identical again, apart from the alert wording used for the second slot.
			oldID = _oldID.Replace("§", "\r\n");
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("RespirationSettingsDifferentText");
			description +=  System.Environment.NewLine + System.Environment.NewLine;
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string val = "-";

			//respiratory rate value
			if(tokens.HasMoreTokens())
				val = tokens.NextToken();


			//breath pattern
			if(tokens.HasMoreTokens())
			{
				if(tokens.NextToken() != "noChange") //ERROR
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += string.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("CO2ExhalationActionText")); 
					description +=  " ";
					description += Params.resTranslate("ItemRemovedText");
					description +=  System.Environment.NewLine;
				}
			}
			return val + ";-;-;";
		}
	}
	#endregion
	
	#region DrugHandlerConverter
	/// <summary>
	/// Converts a drug handler file on disk instead of the attribute string. The first slot is the
	/// handler name, and the input and output paths are built from Params.UserBase,
	/// Params.DRUG_HANDLERS_DIR, the name and a per-format extension.
	/// TypeConverter.read_convert_writeback then runs with a direction string, and every override
	/// returns the attribute string unchanged.
	/// </summary>
	public class DrugHandlerConverter : ItemConverter
	{
		public override string getClassName()
		{
			return "DrugHandlerAction";
		}

		//--------------

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			// Only the first slot is used as the handler name. For example, 'h1;...' passes
			// 'h1.dhb' as input and 'h1.dhn' as output within the drug handlers folder.
			string dhname = tokens.NextToken();

			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhb"; //SimBaby
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhn"; //ValdaVo
			try
			{
				// The failure text and ERROR are set before the conversion, so if
				// read_convert_writeback throws they are what the caller sees. On success, both
				// are replaced by the converted text with ALERT.
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "SimBabyToValdaVo");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				// Failures are only logged, with a timestamp and the method name. Nothing is
				// rethrown, so the call always returns normally.
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_ValdaVo(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_ValdaVo(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_ValdaVo(): " + e.Message);
			}
			// Returned unchanged in every outcome; only the files on disk are affected.
			return _attributeString; 
		}


		//--------------

		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			// The reverse of SimBaby_to_ValdaVo: the '.dhn' path is the input and the '.dhb' path
			// is the output.
			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhn"; //ValdaVo
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhb"; //SimBaby
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedSimbabyText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "ValdaVoToSimBaby");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedSimbabyText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_SimBaby(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_SimBaby(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_SimBaby(): " + e.Message);
			}
			return _attributeString; 
		}
		
		//------------------

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhb"; //SimBaby
			// Takes the '.dhb' path as input and writes the '.dht' path, using the
			// SimBabyToSimNewB direction.
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dht"; //SimNewB
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "SimBabyToSimNewB");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_SimNewB(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_SimNewB(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.SimBaby_to_SimNewB(): " + e.Message);
			}
			return _attributeString; 
		}
		
		//------------------

		public override string ValdaVo_to_Als(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhn"; //ValdaVo
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dha"; //Als
			try
			{
				// Same pattern with the Als-specific messages; only the extensions, messages and
				// direction string differ from the other overrides.
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedAlsText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "ValdaVoToAls");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedAlsText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_Als(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_Als(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVo_to_Als(): " + e.Message);
			}
			return _attributeString;
		}
		
		//-------------
		
		public override string AlsToSimJunior(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			// The input here is the '.dha' path, which is the output path of ValdaVo_to_Als for
			// the same handler name.
			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dha"; //Als
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhj"; //SimJunior
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedSimJuniorText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "AlsToSimJunior");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedSimJuniorText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimJunior(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimJunior(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimJunior(): " + e.Message);
			}
			return _attributeString;
		}
		
		//----------

		public override string AlsToSimMom(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			// Same '.dha' input as AlsToSimJunior, written to '.dhm' instead.
			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dha"; //Als
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhm"; //SimMom
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedSimMomText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "AlsToSimMom");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedSimMomText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimMom(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimMom(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.AlsToSimMom(): " + e.Message);
			}
			return _attributeString;
		}

		//------------

		public override string ValdaVoToSimJunior(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			// Converts directly from '.dhn' to '.dhj' in one call, unlike the pulse converter's
			// ValdaVoToSimJunior, which chains two steps.
			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhn"; //ValdaVo
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhj"; //SimJunior
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedSimJuniorText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "ValdaVoToSimJunior");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedSimJuniorText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimJunior(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimJunior(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimJunior(): " + e.Message);
			}
			return _attributeString;
		}

		//-----------

		public override string ValdaVoToSimMom(string _attributeString, string _oldID) 
		{
			SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(_attributeString, ";");
			string dhname = tokens.NextToken();

			// Also direct, from '.dhn' to '.dhm', with the ValdaVoToSimMom direction string.
			string inFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhn"; //ValdaVo
			string outFilePath = Params.UserBase + Params.DRUG_HANDLERS_DIR + dhname + ".dhm"; //SimMom
			try
			{
				description = string.Format(Params.resTranslate("DrugHandler0NotConvertedSimMomText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(inFilePath, outFilePath, "ValdaVoToSimMom");
				description = string.Format(Params.resTranslate("DrugHandler0ConvertedSimMomText"), dhname);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException p)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimMom(): " + p.Message);
			}
			catch(System.IO.IOException i)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimMom(): " + i.Message);
			}
			catch(Exception e)
			{
				Params.log(DateTime.Now + " (TypeConverter.cs) DrugHandlerConverter.ValdaVoToSimMom(): " + e.Message);
			}
			return _attributeString; 
		}
	}
	#endregion
}
