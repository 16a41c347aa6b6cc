/*
 * Converts the semicolon-separated settings string of an airway action from one simulator format
 * to another, with one method per direction. Each method reads the input tokens in a fixed order
 * and writes one output field per position. A field is copied, remapped through a small value
 * table, replaced by "-1", or read and thrown away. When a set value cannot be carried over, the
 * method appends a translated note to description and raises notification to ALERT. Each method
 * that reshapes the string first resets notification, description and oldID, so a caller must read
 * those members after one call and before the next.
 */
using System;
namespace ValdaVo
{
	/// <summary>
	/// Field positions line up across directions. The nineteen positions read by SimBaby_to_ValdaVo
	/// and SimBaby_to_SimNewB match the nineteen written by ValdaVo_to_SimBaby. The sixteen written
	/// by SimBaby_to_ValdaVo match the sixteen read by ValdaVo_to_SimBaby, ValdaVo_to_Als,
	/// ValdaVoToSimJunior and ValdaVoToSimMom. Adding, removing or reordering a field in one method
	/// means changing every method that shares that format, or every later field shifts meaning.
	/// Tokens beyond those positions are ignored.
	/// </summary>
	public class AirwayItemConverter : ItemConverter
	{
		public AirwayItemConverter()
		{
		}
		/// <summary> returns name of class </summary>
		public override System.String getClassName()
		{
			return "AirwayAction";
		}
		
		/// <summary> converts taskSetting for main stream airway action to ValdaVo equivalent </summary>
		public override System.String SimBaby_to_ValdaVo(System.String _attributeString, System.String _oldID)
		{
            // NONE is only a starting value. Later blocks can move it to ALERT, and nothing in
            // this method moves it back, so one lossy field is enough to flag the whole
            // conversion.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            // description starts with a translated header and a blank line. Each lossy field then
            // appends its own paragraph ending in a blank line, so when nothing is lost,
            // description holds the header alone.
            description = Params.resTranslate("AvailableAirwaySettingsDifferText");
            description += "\r\n\r\n";
            // oldID is the caller's identifier with each "§" turned into a line break. _oldID must
            // not be null, because Replace is called on it directly and would throw.
            oldID = _oldID.Replace("§", "\r\n");
            
			// Every read is guarded by HasMoreTokens, so a short input gives a short output
			// instead of an exception. The fixed "-1" writes still happen. When the tokenizer
			// yields no tokens, the result is "-1;-1;-1;-1": the secretions slot, the tube-depth
			// slot and the two bronchus slots.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Position 1 is consumed only to keep the later positions aligned. Its value never
			// reaches the output.
			if (tok.HasMoreTokens())
				tok.NextToken(); // ignore rate
            
			// The first output field is always "-1" and carries no leading separator, so every
			// later append starts with ";" and the string never opens with one.
			sb.Append("-1"); // secretions
			
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				// The three input levels fold into a flag: "0" becomes "1", and both "50" and
				// "100" become "0". Level 50 is the only one whose meaning is lost, so it alone
				// adds a note. Traced through ValdaVo_to_SimBaby, 0 goes to 1 and back to 0, 100
				// goes to 0 and back to 100, and 50 goes to 0 and comes back as 100. Any other
				// text, such as "75" or "-1", writes "-1".
				if (s.Equals("0"))
					sb.Append(";1"); // tongue bump
				else if (s.Equals("50"))
				{
					sb.Append(";0"); // tongue edema
                    // The translated field name is passed as argument 0 to the translated
                    // template. The trailing blank line keeps each note a separate paragraph in
                    // description.
                    description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("TongueText"));
                    description += "\r\n\r\n";
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if (s.Equals("100"))
                    sb.Append(";0"); // tongue normal
                else
                    sb.Append(";-1"); // default
			}
            
			// Positions 3 and 4 are copied verbatim, with no range or format check.
			// ValdaVo_to_SimBaby also copies them verbatim, so these two values survive a round
			// trip unchanged.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // larynx
            
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // pharyngeal

			// Position 5 is read and discarded. The fixed tube-depth "-1" written next takes
			// output position 5, so the output stays aligned with the input positions.
			if (tok.HasMoreTokens())
				tok.NextToken(); // trachea
            
			sb.Append(";-1"); // tube depth
            
			// Uses the same 0/50/100 fold as the tongue, with its own note when the value is 50.
			// For example, input "0" writes ";1", input "100" writes ";0", and input "50" writes
			// ";0" plus an alert.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";1"); // right lung main stream 0
				else if (s.Equals("50"))
				{
					sb.Append(";0"); // right lung single
                    description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("RightLungText"));
                    description += "\r\n\r\n";
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if (s.Equals("100"))
					sb.Append(";0"); // right lung normal
				else
					sb.Append(";-1"); // lung default
			}

			// Same fold and alert rule as the right lung, applied to position 7.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";1"); // left lung main stream 0
				else if (s.Equals("50"))
				{
					sb.Append(";0"); // left lung single
                    description += String.Format(Params.resTranslate("SettingsForXChangedText"), Params.resTranslate("LeftLungText"));
                    description += "\r\n\r\n";
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
				else if (s.Equals("100"))
					sb.Append(";0"); // left lung normal
				else
					sb.Append(";-1"); // lung default
			}
            
			// Positions 8 and 9 are discarded without any note. The "-1" writes sit outside the
			// if, so output positions 8 and 9 exist even when the input ends early.
			if (tok.HasMoreTokens())
				tok.NextToken(); // right bronchus
            
			sb.Append(";-1");
            
			if (tok.HasMoreTokens())
				tok.NextToken(); // left bronchus
			
			sb.Append(";-1");
			
			// Positions 10 to 16 are copied as they stand to output positions 10 to 16.
			// ValdaVo_to_SimBaby copies the same seven positions straight back, so they round-trip
			// unchanged.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right hemopneumothorax
            
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // left hemopneumothorax

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // chest compliance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // respiratory rate

			// Positions 14, 15 and 16 have no label in this method but are still copied
			// one-to-one. Removing one of these lines would shift every later position on the
			// ValdaVo side.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());
            
			// Positions 17 to 19 have no output slot at all. They are read only to test whether
			// they are set, which is why the ValdaVo string ends at sixteen fields. Any text other
			// than exactly "-1", including "0", counts as set and adds a removal note.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("CyanoseText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
            }
            
			// Position 18 follows the same rule: dropped, with a note unless it is "-1".
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("UpperAirwayObstructionText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
            }
            
            // Position 19 is the last one read. Anything after it in the input is ignored.
            if (tok.HasMoreTokens())
            {
                System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistValdavoText"), Params.resTranslate("ComplianceText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
            }

            // Only the field values are returned. Notes about changed or dropped values reach the
            // caller through description and notification, not through this string.
            return sb.ToString();
		}

		/// <summary> converts taskSetting for main stream airway action to SimBaby equivalent </summary>
		public override System.String ValdaVo_to_SimBaby(System.String _attributeString, System.String _oldID)
		{
            // Resets the same three members as SimBaby_to_ValdaVo but uses a different header
            // text. Anything left from an earlier call is overwritten here.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableAirwaySettingsDifferFrameText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
            
			// Reads the sixteen ValdaVo positions and writes nineteen SimBaby positions. The last
			// three are padded at the end because ValdaVo has no source for them.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// trismus
			if (tok.HasMoreTokens())
            {
				// Position 1 is never carried over. It is written as "-1" either way, with a note
				// when it was set. This block writes the output's first field without a separator,
				// so it has to stay the first append.
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("trismusText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append("-1");
            }
            
			// This is the reverse of the ValdaVo tongue mapping: flag 0 becomes level 100, and flag
			// 1 becomes level 0. A value that went 50 to 0 in the other direction returns as 0,
			// not 50.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				// Only "0" and "1" are recognised flags. Everything else, including "-1", becomes
				// "-1".
				if (s.Equals("0"))
					sb.Append(";100"); // tongue bump
				else if (s.Equals("1"))
					sb.Append(";0"); // tongue edema
				else
					sb.Append(";-1"); // default
			}

			// Positions 3 and 4 are copied straight across, mirroring the direct copy in
			// SimBaby_to_ValdaVo.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // larynx
            
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // pharyngeal
            
			if (tok.HasMoreTokens())
            {
				// Position 5 always leaves as "-1", the same slot SimBaby_to_ValdaVo discards as
				// trachea. A value other than "-1" adds a note first.
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("CRMText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
			// Both lung flags use the tongue's reverse table: "0" gives 100, "1" gives 0, and
			// anything else gives -1. Traced from SimBaby, a lung level of 50 became flag 0 and
			// now comes back as 100.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";100"); // lung normal
				else if (s.Equals("1"))
					sb.Append(";0"); // lung left
				else
					sb.Append(";-1"); // lung default
			}

			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";100");
				else if (s.Equals("1"))
					sb.Append(";0");
				else
					sb.Append(";-1");
			}
            
			// Positions 8 and 9 are written as "-1" with a note if set. On the SimBaby side, these
			// are the two slots that SimBaby_to_ValdaVo discards silently.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("StomachText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimbabyText"), Params.resTranslate("rightPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Positions 10 to 16 are copied to SimBaby positions 10 to 16, which are the slots
			// SimBaby_to_ValdaVo copied them from.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // chest compliance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // rate

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // resistance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // PEEP factor

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // pupils
            
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // cyanose

			// Positions 17 to 19 are padded with "-1" unconditionally, giving the nineteen fields
			// the SimBaby readers in this class consume. SimBaby_to_ValdaVo treats "-1" in these
			// slots as unset, so a round trip raises no alert for them.
			sb.Append(";-1");
			sb.Append(";-1");
			sb.Append(";-1");
			
			// With a full sixteen-token input the result has nineteen fields. Positions 1, 5, 8, 9
			// and 17 to 19 are always "-1".
			return sb.ToString();
		}

		/// <summary> converts taskSetting for main stream airway action to SimNewB equivalent </summary>
		public override System.String SimBaby_to_SimNewB(System.String _attributeString, System.String _oldID)
		{
            // Resets the shared members with a header specific to this direction, as the other
            // converting methods do.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableAirwaySettingsDifferSimNewBText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
            
			// When the tokenizer yields no tokens, the result is seven "-1" fields. They come from
			// the writes outside any if: position 1, position 5, position 9 and positions 13 to
			// 16. The fields that are dropped with a note are written only when their token
			// exists.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// The structure matches SimBaby_to_ValdaVo: the first field is skipped and secretions
			// is written as "-1". However, tongue, pharyngeal and larynx are dropped rather than
			// mapped, and each raises an alert if set.
			if (tok.HasMoreTokens())
				tok.NextToken(); // ignore rate

			sb.Append("-1"); // secretions
			
			// Each dropped field here writes its "-1" only inside the if, so a short input gives a
			// short output. This differs from the silent discards further down, whose "-1" is
			// always written.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("TongueText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("pharyngealText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("laryngoText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }

			// Position 5 is discarded and its slot filled with "-1", exactly as in
			// SimBaby_to_ValdaVo.
			if (tok.HasMoreTokens())
				tok.NextToken(); // trachea
            
			sb.Append(";-1"); // tube depth
            
			// The lung levels are copied raw, with none of the 0/50/100 folding that
			// SimBaby_to_ValdaVo applies. A level of 50 therefore reaches SimNewB as 50, and no
			// note is written.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right lung

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // left lung
            
			// Position 8 is checked for a set value and noted here. SimBaby_to_ValdaVo discards
			// the same position silently.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("StomachText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }

			// Position 9 is discarded without any note, and its "-1" is written even when the
			// token is missing.
			if (tok.HasMoreTokens())
				tok.NextToken();
            
			sb.Append(";-1");

			// Position 10 is dropped with a note if set, whereas SimBaby_to_ValdaVo copies it.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("leftPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }

			// Positions 11 and 12 are copied unchanged.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());

			// Positions 13 to 16 are each discarded silently. Their "-1" writes sit outside the
			// ifs, so these four slots are always present in the output.
			if (tok.HasMoreTokens())
				tok.NextToken();
			sb.Append(";-1");

			if (tok.HasMoreTokens())
				tok.NextToken();
			sb.Append(";-1");

			if (tok.HasMoreTokens())
				tok.NextToken();
			sb.Append(";-1");

			if (tok.HasMoreTokens())
				tok.NextToken();
			sb.Append(";-1");

			// Position 17 is copied unchanged here, while SimBaby_to_ValdaVo drops it with a note.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken());
            
			// Positions 18 and 19 are dropped with a note unless they hold exactly "-1".
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("UpperAirwayObstructionText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1"); // upper airway obstruction
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimNewBText"), Params.resTranslate("ComplianceText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1"); // compliance
            }

			// With a full nineteen-token input, the output keeps all nineteen positions, so a
			// SimNewB string lines up field for field with its SimBaby source.
			return sb.ToString();
		}

		/// <summary> converts taskSetting for main stream airway action to Als equivalent </summary>
		public override System.String ValdaVo_to_Als(System.String _attributeString, System.String _oldID)
		{
            // Resets the shared members with the header for this target.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableAirwaySettingsDifferFrameAlsText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
            
			// Sixteen positions in and sixteen out. Positions 1 to 5 and 8 to 10 are forced to
			// "-1", and positions 6, 7 and 11 to 16 are copied.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// The first field is written without a separator, so this block must remain the first
			// append.
			if (tok.HasMoreTokens())
            {
                // trismus
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("trismusText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append("-1");
            }
            
			// The tongue flag is dropped here, not remapped as in ValdaVo_to_SimBaby. Any flag
			// other than "-1", even "0", adds a note.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("tongueEdemaText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("pharyngealText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("laryngoText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
				sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("CRMText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// The lung flags are copied as raw 0/1 flags, without the 0-to-100 remap used for
			// SimBaby.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right lung
            
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // left lung
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("StomachText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Both pneumothorax positions, 9 and 10, are dropped with a note if set.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("rightPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistAlsText"), Params.resTranslate("leftPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Positions 11 to 16 are copied one-to-one and close the output at sixteen fields.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // chest compliance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // respiratory rate

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // upper airway obstruction

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // PEEP factor

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // pupil size

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // cyanose

			// A full input gives sixteen fields in the same positions as the ValdaVo source.
			return sb.ToString();
		}

		/// <summary> converts taskSetting for Airway action from Als to main stream SimJunior equivalent </summary>
		public override System.String AlsToSimJunior(System.String _attributeString, System.String _oldID)
		{
			// Returns the input unchanged. It does not touch notification, description or oldID,
			// so they still hold whatever was stored in them before this call.
			return _attributeString;
		}

		/// <summary> converts taskSetting for Airway action from Als to main stream SimMom equivalent </summary>
		public override System.String AlsToSimMom(System.String _attributeString, System.String _oldID)
		{
			// Same pass-through as AlsToSimJunior: no reshaping and no reset of the shared
			// members.
			return _attributeString;
		}

		/// <summary> converts taskSetting for main stream airway action to SimJunior equivalent </summary>
		public override System.String ValdaVoToSimJunior(System.String _attributeString, System.String _oldID)
		{
            // The structure is the same as ValdaVo_to_Als, except that the tongue is remapped as in
            // ValdaVo_to_SimBaby instead of being dropped.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            // The header text is specific to SimJunior. Everything else in the reset matches the
            // other converting methods.
            description = Params.resTranslate("AvailableAirwaySettingsDifferFrameSimJuniorText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
            
			// Sixteen positions in and sixteen out. Position 2 goes through the tongue remap,
			// positions 6, 7 and 11 to 16 are copied, and the rest become "-1".
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			if (tok.HasMoreTokens())
            {
                // trismus
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("trismusText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append("-1");
            }
            
			// Uses the same reverse table as ValdaVo_to_SimBaby: flag "0" gives 100, "1" gives 0,
			// and anything else gives -1. For example, a ValdaVo tongue flag of 1 arrives as 0.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";100"); // tongue bump
				else if (s.Equals("1"))
					sb.Append(";0"); // tongue edema
				else
					sb.Append(";-1"); // default
			}
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("pharyngealText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("laryngoText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format( Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("CRMText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// The lung flags are copied unchanged, not remapped like the tongue, so a "1" here
			// stays "1".
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right lung

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // left lung
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("StomachText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Positions 9 and 10 are both dropped with a note if set. ValdaVoToSimMom differs at
			// position 9.
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("rightPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimJuniorText"), Params.resTranslate("leftPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Positions 11 to 16 are copied one-to-one to the same output positions.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // chest compliance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // rate

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // upper airway obstruction

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // peep

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // PIP

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // cyanose

			// A full input gives sixteen fields. The tongue is the only field whose value is
			// rewritten rather than copied or cleared.
			return sb.ToString();
		}

		/// <summary> converts taskSetting for main stream airway action to SimMom equivalent </summary>
		public override System.String ValdaVoToSimMom(System.String _attributeString, System.String _oldID)
		{
            // Resets the shared members with the SimMom header.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableAirwaySettingsDifferFrameSimMomText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
            
			// Follows ValdaVoToSimJunior field for field, except that position 9 is copied here
			// rather than dropped.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			if (tok.HasMoreTokens())
            {
                // trismus
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("trismusText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append("-1");
            }
            
			// Same tongue table as ValdaVoToSimJunior: "0" gives 100, "1" gives 0, and anything
			// else gives -1.
			if (tok.HasMoreTokens())
			{
				System.String s = tok.NextToken();
				if (s.Equals("0"))
					sb.Append(";100"); // tongue bump
				else if (s.Equals("1"))
					sb.Append(";0"); // tongue edema
				else
					sb.Append(";-1"); // default
			}
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("pharyngealText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("laryngoText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("CRMText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// The lung flags pass through unchanged.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right lung

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // left lung
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("StomachText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Position 9 keeps its value. A set flag at position 9 reaches SimMom, while a set
			// flag at position 10 is dropped with a note.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // right pneumothorax
            
			if (tok.HasMoreTokens())
            {
				System.String s = tok.NextToken();
                if (s != "-1")
                {
                    notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    description += String.Format(Params.resTranslate("SettingsNoExistSimMomText"), Params.resTranslate("leftPneumothoraxText"));
                    description += " ";
                    description += Params.resTranslate("ItemRemovedText");
                    description += "\r\n\r\n";
                }
                sb.Append(";-1");
            }
            
			// Positions 11 to 16 are copied one-to-one and close the output.
			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // chest compliance

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // rate

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // upper airway obstruction

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // peep

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // PIP

			if (tok.HasMoreTokens())
				sb.Append(";" + tok.NextToken()); // cyanose

			// A full input gives sixteen fields. Positions 1, 3, 4, 5, 8 and 10 are always "-1".
			return sb.ToString();
		}
	}
}
