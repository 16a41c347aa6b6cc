/*
 * Converts the semicolon-separated attribute string of an airway action between field layouts,
 * with one method per conversion direction. Each conversion method except AlsToSimJunior and
 * AlsToSimMom resets the inherited notification and description, and copies _oldID into oldID with
 * each § turned into \r\n. It then reads the input tokens strictly by position. Each token is
 * copied, rewritten through a small value table, replaced by -1, or read and dropped. For many of
 * the altered or dropped settings, notification switches to ALERT and a paragraph naming that
 * setting is appended to description. Fields are matched only by position, so adding or removing a
 * read in any method shifts every later field.
 */
using System;
using System.Text;
namespace ValdaVo
{
	/// <summary>
	/// Inherits notification, description and oldID from ItemConverter and rewrites them as the
	/// report of each conversion. Their values therefore describe only the most recent call that
	/// set them.
	/// </summary>
	public class AirwayItemConverter: ItemConverter
	{
		
		public AirwayItemConverter():base()
		{
		}

		public override string getClassName()
		{
			return "AirwayAction";
		}
		
		/// <summary>
		/// Reads up to 19 tokens and writes up to 16 fields, with input token n feeding output
		/// field n for n up to 16. Token 1 is dropped. Tokens 2, 6 and 7 go through the 0/50/100
		/// table. Tokens 3, 4 and 10 to 16 are copied, and 5, 8 and 9 become -1. Tokens 17 to 19
		/// write nothing but raise an alert when set.
		/// </summary>
		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
		{
			// Each call starts at NONE. Only the 50 case of the value table and the three trailing
			// settings raise it to ALERT, and nothing lowers it again within the call.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			// The header paragraph is always present, so description is never empty, even when
			// nothing changed.
			description = Params.resTranslate("AvailableAirwaySettingsDifferText");
			description += "\r\n\r\n";
			// oldID keeps the identifier with each § expanded to \r\n. A null _oldID throws here,
			// because Replace is called on it.
			oldID = _oldID.Replace("§", "\r\n");
			// Tokens are consumed in order through HasMoreTokens/NextToken pairs, and each
			// if-block below handles exactly one input position.
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			if (tokenizer.HasMoreTokens())
			{
				// Token 1 is read only to advance the position, and its value never reaches the
				// output.
				tokenizer.NextToken();
			}

			// Output field 1 is always -1, and it is written even when the input has no tokens at
			// all.
			str.Append("-1");

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				// Token 2 is mapped as follows: 0 gives 1, 100 gives 0, and 50 also gives 0. Only
				// the 50 case raises an alert, which records that 50 and 100 both ended up as 0.
				// For example, 50 is written as ;0 and TongueText is named in description.
				if(strTempVar.Equals("0"))
				{
					str.Append(";1");
				}
				else if(strTempVar.Equals("50"))
				{
					str.Append(";0");
					description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("TongueText"));
					description += "\r\n\r\n";
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if(strTempVar.Equals("100"))
				{
					str.Append(";0");
				}
				else
				{
					// Any other value, including -1 or something like 25, becomes -1 with no
					// alert.
					str.Append(";-1");
				}
			}

			// Tokens 3 and 4 are copied unchanged into output fields 3 and 4.
			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				// Token 5 is dropped, and the -1 for field 5 is appended whether or not token 5
				// existed.
				tokenizer.NextToken();
			}

			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				// Token 6 uses the same table as token 2 and names RightLungText in its alert.
				string strTempVar = tokenizer.NextToken();
				if(strTempVar.Equals("0"))
				{
					str.Append(";1");
				}
				else if(strTempVar.Equals("50"))
				{
					str.Append(";0");
					description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("RightLungText"));
					description += "\r\n\r\n";
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if(strTempVar.Equals("100"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if (tokenizer.HasMoreTokens())
			{
				// Token 7 uses the same table again and names LeftLungText.
				string strTempVar = tokenizer.NextToken();
				if(strTempVar.Equals("0"))
				{
					str.Append(";1");
				}
				else if(strTempVar.Equals("50"))
				{
					str.Append(";0");
					description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("LeftLungText"));
					description += "\r\n\r\n";
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if(strTempVar.Equals("100"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if (tokenizer.HasMoreTokens())
			{
				// Tokens 8 and 9 are each dropped and replaced by an unconditional -1, as with
				// token 5.
				tokenizer.NextToken();
			}

			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}

			str.Append(";-1");

			// Tokens 10 to 16 are copied one-for-one into output fields 10 to 16.
			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if (tokenizer.HasMoreTokens())
			{
				// Tokens 17, 18 and 19 write no output field. Any value other than -1 raises an
				// alert that names the setting and states that the item was removed. For example,
				// a trailing 3;-1;-1 alerts only for CyanoseText.
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("CyanoseText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("UpperAirwayObstructionText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("ComplianceText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
			}

			// With no tokens, the result is -1;-1;-1;-1, produced by the four unconditional
			// appends. With all 19 tokens, it has 16 fields.
			return str.ToString();
		}
		
		/// <summary>
		/// Goes the other way from SimBaby_to_ValdaVo: it reads up to 16 tokens and writes up to 19
		/// fields, with token n feeding field n for n up to 16. Tokens 1, 5, 8 and 9 become -1 and
		/// raise an alert when set. Tokens 2, 6 and 7 go through the 0/1 table, tokens 3, 4 and 10
		/// to 16 are copied, and three -1 fields are added at the end.
		/// </summary>
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			// Reset on each call; alerts come only from tokens 1, 5, 8 and 9.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableAirwaySettingsDifferFrameText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				// A set token 1 is reported as removed, and -1 is written either way. Unlike in
				// SimBaby_to_ValdaVo, this -1 is written only when token 1 exists, so an empty
				// input has no leading field.
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("trismusText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append("-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken(); //tongue edema
				// This is the inverse of the 0/50/100 table: 0 gives 100, 1 gives 0, and anything
				// else gives -1. A round trip returns 100 as 100 and 0 as 0, while 50 comes back
				// as 100 because it was stored as 0.
				if(strTempVar.Equals("0"))
				{
					str.Append(";100");
				}
				else if(strTempVar.Equals("1"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 3 and 4 pass through unchanged.
				str.Append(";" + tokenizer.NextToken()); //pharynxgele
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); //laryngospasm
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				// Token 5 is removed: it raises a CRMText alert when set and is written as -1.
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("CRMText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 6 and 7 use the same 0/1 table as token 2, without alerts.
				string strTempVar = tokenizer.NextToken(); //underwater right
				if(strTempVar.Equals("0"))
				{
					str.Append(";100");
				}
				else if(strTempVar.Equals("1"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken(); //underwater left
				if(strTempVar.Equals("0"))
				{
					str.Append(";100");
				}
				else if(strTempVar.Equals("1"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				// Tokens 8 and 9 are removed the same way as token 5.
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("StomachText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("rightPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 10 to 16 pass through to output fields 10 to 16.
				str.Append(";" + tokenizer.NextToken()); // Spontaneous breathing ON/OFF
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // BreathRate
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Breathing Type
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // PEEP
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Normal chest movement
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Intrinsic PEEP
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Exhalation Resistans
			}

			// Fields 17 to 19 are always -1. With no input tokens, the whole result is ;-1;-1;-1,
			// which begins with a separator.
			str.Append(";-1;-1;-1");

			return str.ToString();
		}

		/// <summary>
		/// Reads the same 19-token layout as SimBaby_to_ValdaVo and writes up to 19 fields, with
		/// token n feeding field n. Only tokens 6, 7, 11, 12 and 17 are copied, and every other
		/// field becomes -1. Tokens 2, 3, 4, 8, 10, 18 and 19 raise an alert when set, while tokens
		/// 1, 5, 9 and 13 to 16 are dropped silently.
		/// </summary>
		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			// Reset on each call, so an input whose alerted fields are all -1 leaves notification
			// at NONE.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableAirwaySettingsDifferSimNewBText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}

			// Field 1 is -1 regardless of the value of token 1, or whether it exists.
			str.Append("-1");

			// Tokens 2 to 4 are all removed. Each writes -1 only if the token is present, and each
			// value other than -1 adds its own paragraph, so 1;1;1 in these positions produces
			// three paragraphs.
			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("TongueText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("pharyngealText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("laryngoText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			// Token 5 is dropped silently, and field 5 is -1 even when the input has already
			// ended.
			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}
			str.Append(";-1");

			// Tokens 6 and 7 are the only early fields copied unchanged.
			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken()); // underwater right
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken()); // underwater left
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("StomachText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			// Token 9 is dropped silently, and field 9 is unconditionally -1.
			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}
			str.Append(";-1");

			// Token 10 is removed, with an alert naming leftPneumothoraxText when it is set.
			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("leftPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if (tokenizer.HasMoreTokens())
			{
				// Tokens 11 and 12 are copied.
				str.Append(";" + tokenizer.NextToken()); // Spontaneous breathing ON/OFF
			}

			if (tokenizer.HasMoreTokens())
			{
				str.Append(";" + tokenizer.NextToken()); // BreathRate
			}

			// Tokens 13 to 16 are dropped without alerts, and each of their fields is forced to -1
			// whether or not the token exists.
			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}

			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}

			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}
			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken();
			}
			str.Append(";-1");

			if (tokenizer.HasMoreTokens())
			{
				// Token 17 is copied here, whereas SimBaby_to_ValdaVo reads the same position only
				// to check it against -1.
				str.Append(";" + tokenizer.NextToken()); //ResistAgePers
			}

			// Tokens 18 and 19 are removed and raise an alert when set.
			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("UpperAirwayObstructionText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if (tokenizer.HasMoreTokens())
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("ComplianceText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			// With no tokens, the result is seven -1 fields from the unconditional appends:
			// -1;-1;-1;-1;-1;-1;-1.
			return str.ToString();
		}

		/// <summary>
		/// Reads the 16-token layout and writes one field per token present, up to 16. Tokens 1 to
		/// 5 and 8 to 10 are removed, with an alert when set, and tokens 6, 7 and 11 to 16 are
		/// copied. No append here is unconditional, so an empty input returns an empty string.
		/// </summary>
		public override string ValdaVo_to_Als(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableAirwaySettingsDifferFrameAlsText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();

			// Token 1 writes its field without a leading separator. If token 1 is absent, the next
			// field written starts with ;.
			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("trismusText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append("-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Token 2 is removed here, whereas ValdaVo_to_SimBaby maps it through the 0/1
				// table. A value of 1 therefore becomes -1 and raises a tongueEdemaText alert.
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("tongueEdemaText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("pharyngealText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("laryngoText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("CRMText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterR
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterL
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 8, 9 and 10 are removed with alerts. For example, 1;-1;1 in these
				// positions names StomachText and leftPneumothoraxText.
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("StomachText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("rightPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("leftPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 11 to 16 are copied. A 17th token or any later one is never read, so it
				// is dropped.
				str.Append(";" + tokenizer.NextToken()); // Spontaneous breathing ON/OFF
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // BreathRate
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Breathing Type
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // InTriResist
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // ExTriResist
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // AirwayDia
			}

			return str.ToString();
		}
		
		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			// Returns the input unchanged and does not touch notification, description or oldID,
			// so they keep whatever an earlier call left there.
			return _attributeString;
		}

		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			// Same pass-through as AlsToSimJunior.
			return _attributeString;
		}

		/// <summary>
		/// This matches ValdaVoToSimMom except for the translation keys and the right pneumothorax
		/// field. Here that field is cleared with an alert, while in ValdaVoToSimMom it is copied.
		/// </summary>
		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
		{
			// Writes up to 16 fields from the 16-token layout, with token n feeding field n. Only
			// token 2 is rewritten, through the same 0/1 table as ValdaVo_to_SimBaby. Tokens 6, 7
			// and 11 to 16 are copied, and the rest become -1, with an alert when set.
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableAirwaySettingsDifferFrameSimJuniorText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();

			if ( tokenizer.HasMoreTokens() ) //trismus
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("trismusText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append("-1");
			}

			if ( tokenizer.HasMoreTokens() ) //tonguegele
			{
				string strTempVar = tokenizer.NextToken();
				// For example, a token 2 of 0 becomes 100 and 1 becomes 0. A -1 or any other value
				// becomes -1 without an alert.
				if(strTempVar.Equals("0"))
				{
					str.Append(";100");
				}
				else if(strTempVar.Equals("1"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if ( tokenizer.HasMoreTokens() ) 
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("pharyngealText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() ) //laryngospasm
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("laryngoText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("CRMText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterR
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterL
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("StomachText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("rightPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("leftPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				// Tokens 11 to 16 are copied, so an input of exactly 16 tokens gives 16 output
				// fields.
				str.Append(";" + tokenizer.NextToken()); // Spontaneous breathing ON/OFF
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // BreathRate
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Breathing Type
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Normal chest movement
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Intrinsic PEEP
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Airway diameter
			}

			return str.ToString();
		}


		/// <summary>
		/// Position by position, token 2 goes through the 0/1 table, and tokens 6, 7, 9 and 11 to
		/// 16 are copied. Tokens 1, 3, 4, 5, 8 and 10 are removed, with an alert when set. With 16
		/// input tokens, the output has 16 fields.
		/// </summary>
		public override string ValdaVoToSimMom(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableAirwaySettingsDifferFrameSimMomText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder str = new System.Text.StringBuilder();

			if ( tokenizer.HasMoreTokens() ) //trismus
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("trismusText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append("-1");
			}

			if ( tokenizer.HasMoreTokens() ) //tonguegele
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar.Equals("0"))
				{
					str.Append(";100");
				}
				else if(strTempVar.Equals("1"))
				{
					str.Append(";0");
				}
				else
				{
					str.Append(";-1");
				}
			}

			if ( tokenizer.HasMoreTokens() ) 
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("pharyngealText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() ) //laryngospasm
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("laryngoText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("CRMText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterR
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // UnderwaterL
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("StomachText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken());
			}

			if ( tokenizer.HasMoreTokens() )
			{
				string strTempVar = tokenizer.NextToken();
				if(strTempVar != "-1")
				{
					notification = ConverterNotificationObject.NotificationTypes.ALERT;
					description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("leftPneumothoraxText"));
					description += " ";
					description += Params.resTranslate("ItemRemovedText");
					description += "\r\n\r\n";
				}
				str.Append(";-1");
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Spontaneous breathing ON/OFF
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // BreathRate
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Breathing Type
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Normal chest movement
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Intrinsic PEEP
			}

			if ( tokenizer.HasMoreTokens() )
			{
				str.Append(";" + tokenizer.NextToken()); // Airway diameter
			}

			return str.ToString();
		}
	}
}
