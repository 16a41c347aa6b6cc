/*
 * Converts a semicolon-separated list of sound indexes, reading the first three tokens as left
 * lung, right lung and heart and a fourth as bowel. Each direction walks the tokens in that order
 * and sends each through mapsound with the table for that body part and direction. A replacement
 * whose replaceIndex is 100 or more sets the shared mismatch field and appends a line to
 * description. Each conversion resets mismatch, notification and description first, and turns
 * notification to ALERT at the end when mismatch is set.
 */
using System;
using System.Text;

namespace ValdaVo
{
	public class SoundActionItemConverter : ItemConverter
	{
		/// <summary>
		/// index is the zero-based source sound and matches a token equal to index + 1. name and
		/// replaceName only feed the alert text. replaceIndex is written out, except that 100 or
		/// more writes replaceIndex − 100 and raises an alert.
		/// </summary>
		public struct IndexStringPair
		{
			public int index;
			public string name;
			public int replaceIndex;
			public string replaceName;
			
			internal IndexStringPair(int _index, string _name, int _replaceIndex, string _replaceName)
			{
				index = _index;
				name = _name;
				replaceIndex = _replaceIndex;
				replaceName = _replaceName;
			}
		}

		/// <summary>
		/// Token 9 (index 8) becomes 2 with no alert; other lung tokens pass through unchanged.
		/// </summary>
		public static IndexStringPair[]  baby_to_man_lung_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(8, "Fine Crackles", 2, "Crackles")
		};
		
		/// <summary>
		/// Token 16 (index 15) hits the 102 row, giving 2 plus an alert, while token 14 becomes 2
		/// silently.
		/// </summary>
		public static IndexStringPair[] baby_to_man_heart_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(13, "Early Systolic Murmur", 2, "Systolic Murmur"),
			new IndexStringPair(12, "Holosystolic Murmur", 2, "Systolic Murmur"),
			new IndexStringPair(15, "Continuous Murmur", 102, "Systolic Murmur"),
			new IndexStringPair(14, "Gallop", 101, "Normal")
		};
		
		/// <summary>
		/// No row reaches 100, so tokens are rewritten without alerts, e.g. token 8 becomes 5.
		/// </summary>
		public static IndexStringPair[] baby_to_SimNewB_lung_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(0, "Normal", 1, "Normal"),
			new IndexStringPair(7, "Rhonchi", 5, "Rhonchi"),
			new IndexStringPair(4, "Stridor", 6, "Stridor"),
			new IndexStringPair(5, "Wheezes", 7, "Wheezes"),
			new IndexStringPair(1, "Coarse Crackles", 2, "Coarse Crackles"),
			new IndexStringPair(8, "Fine Crackles", 3, "Fine Crackles")
		};
		
		/// <summary>
		/// Tokens 13, 14 and 16 become 4 and tokens 3 and 15 become 1, each with an alert; token 1
		/// stays 1 silently.
		/// </summary>
		public static IndexStringPair[]  baby_to_SimNewB_heart_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(0, "Normal", 1, "Normal"),
			new IndexStringPair(13, "Early Systolic Murmur", 104, "Systolic Murmur"),
			new IndexStringPair(12, "Holosystolic Murmur", 104, "Systolic Murmur"),
			new IndexStringPair(2, "Diastolic Murmur", 101, "Normal"),
			new IndexStringPair(15, "Continuous Murmur", 104, "Systolic Murmur"),
			new IndexStringPair(14, "Gallop", 101, "Normal")
		};
		
		/// <summary>
		/// Tokens 3 and 4 become 8 silently; token 7 becomes 1 with an alert.
		/// </summary>
		public static IndexStringPair[]  man_to_baby_lung_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(2, "Gurgling Rhonchi", 8, "Rhonchi"),
			new IndexStringPair(6, "Pleural Rub", 101, "Normal"),
			new IndexStringPair(3, "Pneumonia", 8, "Rhonchi")
		};
		
		/// <summary>
		/// Only token 4 (index 3) alerts, becoming 1; the rest remap silently, e.g. token 5 becomes
		/// 13.
		/// </summary>
		public static IndexStringPair[] man_to_baby_heart_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(3, "Friction Rub", 101, "Normal"),
			new IndexStringPair(4, "Mitral Valve Prolapse", 13, "Holosystolic Murmur"),
			new IndexStringPair(7, "OS70 (opening snap of Mitral Stenosis)", 3, "Diasystolic Murmur"),
			new IndexStringPair(8, "Stills Murmur", 14, "Early Systolic Murmur"),
			new IndexStringPair(9, "Ventricular Septal Defect", 15, "Gallop"),
			new IndexStringPair(10, "Atrial Septal Defect", 15, "Gallop"),
			new IndexStringPair(11, "Pulmonary Stenosis", 13, "Holosystolic Murmur")
		};
		
		/// <summary>
		/// Token 2 becomes 3 and token 3 becomes 6, each with an alert; tokens 4 to 8 remap
		/// silently and token 1 passes through.
		/// </summary>
		public static IndexStringPair[]  man_to_als_lung_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(1, "Crackles", 103, "Fine Crackles"),
			new IndexStringPair(2, "Gurgling Rhonchi", 106, "Rhonchi"),
			new IndexStringPair(3, "Pneumonia", 5, "Pneumonia"),
			new IndexStringPair(4, "Stridor", 7, "Stridor"),
			new IndexStringPair(5, "Wheezes", 8, "Wheezes"),
			new IndexStringPair(6, "Pleural Rub", 4, "Pleural Rub"),
			new IndexStringPair(7, "Rhonchi", 6, "Rhonchi")
		};
		
		/// <summary>
		/// No row reaches 100, so tokens 2 to 8 are renumbered without alerts, e.g. token 2 becomes
		/// 6.
		/// </summary>
		public static IndexStringPair[] man_to_als_heart_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(1, "Systolic Murmur", 6, "Systolic Murmur"),
			new IndexStringPair(2, "Diastolic Murmur", 7, "Diastolic Murmur"),
			new IndexStringPair(3, "Friction Rub", 4, "Friction Rub"),
			new IndexStringPair(4, "Mitral Valve Prolapse", 5, "Mitral Valve Prolapse"),
			new IndexStringPair(5, "Aortic Stenosis", 2, "Aortic Stenosis"),
			new IndexStringPair(6, "Austin Flint Murmur", 3, "Austin Flint Murmur"),
			new IndexStringPair(7, "OS70 (Opening snap of Mitral Stenosis)", 8, "OS70 (Opening snap of Mitral Stenosis)")
		};
		
		/// <summary>
		/// Every row alerts: tokens 5 and 6 become 1, token 9 becomes 2, tokens 10 to 12 become 4,
		/// and tokens 7, 8, 13 and 14 become 0.
		/// </summary>
		public static IndexStringPair[] man_to_als_bowel_mapping_invalid = new IndexStringPair[]
		{
			new IndexStringPair(4, "Normal Bowel 20 Year Old", 101, "Normal"),
			new IndexStringPair(5, "Normal Bowel 60 Year Old", 101, "Normal"),
			new IndexStringPair(8, "Hyperactive Bowel 16 Year Old", 102, "Hyperactive"),
			new IndexStringPair(9, "Hypoactive Bowel Codeine", 104, "Hypoactive"),	
			new IndexStringPair(10, "Hypoactive Bowel Postop", 104, "Hypoactive"),
			new IndexStringPair(11, "Hypoactive Bowel Preop", 104, "Hypoactive"),
			new IndexStringPair(6, "Crohns Disease", 100, "No Change"),
			new IndexStringPair(7, "Diarrhea", 100, "No Change"),
			new IndexStringPair(12, "Irritable Bowel Syndrome", 100, "No Change"),
			new IndexStringPair(13, "Ulcerative Colitis", 100, "No Change")
		};
			
		
		
		
		/// <summary>
		/// Set by mapsound on a 100-or-more replacement, then read at the end of each conversion to
		/// decide on ALERT.
		/// </summary>
		private bool mismatch = false;

		public override string getClassName()
		{
			return "SoundAction";
		}
		
		/// <summary>
		/// Returns "-1" as is. A token equal to some row's index + 1 is replaced, and any other
		/// token comes back unchanged. All rows are scanned, so a later matching row would win.
		/// Only a replacement of 100 or more sets alert. In that case a translated line naming the
		/// old sound, body part and new sound is appended to description, so several mismatches add
		/// several lines.
		/// </summary>
		private string mapsound(ref IndexStringPair[] array, string sound_to_map, string _bodypart)
		{
			if (sound_to_map.Equals("-1"))
				return "-1";
			
			bool alert = false;
			string bogusSound = string.Empty;
			string replaceSound = string.Empty;
			string rtn = sound_to_map;
			foreach (IndexStringPair ispair in array)
			{
				// Matching compares strings, so a token such as "09" does not match index 8.
				if ((ispair.index + 1).ToString().Equals(sound_to_map))
				{
					//we have some invalid combinations added in, indexs that are over 100
					// selects the sound that would be set for this body part
					// just select that sound instead
					if (ispair.replaceIndex >= 100)
					{
						// replaceIndex already has 1 added to it
						rtn = (ispair.replaceIndex - 100).ToString();
						alert = true;
					}
					else
						rtn = (ispair.replaceIndex).ToString();
					bogusSound = ispair.name;
					replaceSound = ispair.replaceName;
				}
			}
			if (alert)
			{
				mismatch = true;
				description += String.Format(Params.resTranslate("Sound0NoExistSound1Set2Text"), bogusSound, _bodypart, replaceSound);
				description += "\r\n\r\n";
			}
			return rtn;
		}
		
		/// <summary>
		/// Example: "9;3;16;5;7" gives 2 (index 8 row), 3 (no row), and 2 with an alert (index 15
		/// row, 102). The fourth token 5 is replaced by 0 and 7 is copied, so the result is
		/// "2;3;2;0;7" with notification ALERT.
		/// </summary>
		public override string SimBaby_to_ValdaVo (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableSoundsDifferText");
			description += "\r\n\r\n";
			
			oldID = _oldID.Replace("§", "\r\n");
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			
			string current;
			
			// Missing tokens are written as 0, so an input with no tokens yields "0;0;0;0".
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(mapsound(ref baby_to_man_lung_mapping_invalid, current, "Left Lung"));
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref baby_to_man_lung_mapping_invalid, current, "Right Lung"));
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref baby_to_man_heart_mapping_invalid, current, "Heart"));
			}
			else
				rtn.Append(";0");
			
			// The fourth output field is written as 0. The fourth input token, if any, is consumed
			// and discarded, so later tokens keep their positions.
			rtn.Append(";0");
			if (tokenizer.HasMoreTokens())
				tokenizer.NextToken(); // last token ignored			
			
			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
		
		/// <summary>
		/// Same layout as SimBaby_to_ValdaVo, except that a bowel token raises an alert of its own
		/// even when no sound mismatched.
		/// </summary>
		public override string ValdaVo_to_SimBaby (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableSoundsDifferText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			string current;
			
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(mapsound(ref man_to_baby_lung_mapping_invalid, current, "Left Lung"));
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref man_to_baby_lung_mapping_invalid, current, "Right Lung"));
			}
			else
				rtn.Append(";0");
			if (tokenizer.HasMoreTokens())
			{
				current = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref man_to_baby_heart_mapping_invalid, current, "Heart"));
			}
			else
				rtn.Append(";0");
			
			rtn.Append(";0");
			// The bowel text follows any mismatch lines mapsound added, and a space rather than a
			// blank line separates it from the removal text.
			if (tokenizer.HasMoreTokens())
			{
				tokenizer.NextToken(); // last token ignored			
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
				description += Params.resTranslate("BowelSoundNoAvailValdavoText");
				description += " ";
				description += Params.resTranslate("ItemRemovedText");
			}

			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
		
		
		/// <summary>
		/// Example: "1;8;3" becomes "1;5;1;0", with an alert from heart token 3 (index 2, 101).
		/// </summary>
		public override string SimBaby_to_SimNewB (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;			
			description = Params.resTranslate("AvailableSoundsDifferSimNewBText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			string sound;
			
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(mapsound(ref baby_to_SimNewB_lung_mapping_invalid, sound, "Left Lung"));
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref baby_to_SimNewB_lung_mapping_invalid, sound, "Right Lung"));
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref baby_to_SimNewB_heart_mapping_invalid, sound, "Heart"));
			}
			else
				rtn.Append(";0");
			
			rtn.Append(";0");
			if (tokenizer.HasMoreTokens())
				tokenizer.NextToken(); // last token ignored			
			
			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
		
		
		/// <summary>
		/// Here the fourth token goes through the bowel table instead of becoming 0. Example:
		/// "2;1;2;5" becomes "3;1;6;1". Left lung 2 and bowel 5 alert, right lung 1 has no row, and
		/// heart 2 is renumbered silently.
		/// </summary>
		public override string ValdaVo_to_Als (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;			
			description = Params.resTranslate("AvailableSoundsDifferAlsText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			string sound;
			
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(mapsound(ref man_to_als_lung_mapping_invalid, sound, "Left Lung"));
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref man_to_als_lung_mapping_invalid, sound, "Right Lung"));
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref man_to_als_heart_mapping_invalid, sound, "Heart"));
			}
			else
				rtn.Append(";0");

			
			if (tokenizer.HasMoreTokens())
			{
				sound = tokenizer.NextToken();
				
				rtn.Append(";" + mapsound(ref man_to_als_bowel_mapping_invalid, sound, "Bowel"));
			}
			else
				rtn.Append(";0");
			
			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
		
		/// <summary>
		/// Copies tokens without any table and fills a missing first four with 0, e.g. "4;2"
		/// becomes "4;2;0;0". Nothing calls mapsound, so notification ends as NONE. oldID is stored
		/// without the § replacement.
		/// </summary>
		public override string AlsToSimJunior (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			
			description = Params.resTranslate("AvailableSoundsDifferAlsText");
			description += "\r\n\r\n";
			
			oldID = _oldID;
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(tokenizer.NextToken());
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
	
		/// <summary>
		/// Same pass-through and 0 defaults as AlsToSimJunior, also ending with notification NONE.
		/// </summary>
		public override string AlsToSimMom (string _attributeString, string _oldID)
		{
			mismatch = false;
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			description = Params.resTranslate("AvailableSoundsDifferAlsText");
			description += "\r\n\r\n";
			
			oldID = _oldID;
			
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			StringBuilder rtn = new StringBuilder();
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(tokenizer.NextToken());
			}
			else
				rtn.Append("0");
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			if (tokenizer.HasMoreTokens())
			{
				rtn.Append(";" + tokenizer.NextToken());
			}
			else
				rtn.Append(";0");
			
			while (tokenizer.HasMoreTokens())
				rtn.Append(";" + tokenizer.NextToken());
			
			if (mismatch)
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			
			return rtn.ToString();
		}
	
		public override string ValdaVoToSimJunior (string _attributeString, string _oldID)
		{
			// just do als to junior after running simvitals from valdavo to als
			string als = ValdaVo_to_Als(_attributeString, _oldID);
			// C# evaluates arguments left to right, so mismatch and description are captured from
			// the ALS pass before AlsToSimJunior resets them. Calling AlsToSimJunior first would
			// lose the ALS alert.
			return keepAlsAlert(mismatch, description, AlsToSimJunior(als, _oldID));
		}
		
		
		public override string ValdaVoToSimMom (string _attributeString, string _oldID)
		{
			// just do als to mom after running simvitals from valdavo to als
			string als = ValdaVo_to_Als(_attributeString, _oldID);
			// As in ValdaVoToSimJunior, the ALS pass's mismatch and description are read before
			// AlsToSimMom runs.
			return keepAlsAlert(mismatch, description, AlsToSimMom(als, _oldID));
		}

		/// <summary>
		/// The ALS pass sets mismatch and description, and the second pass resets them; the
		/// caller reads them before the second pass runs, and a sound alert of the ALS pass is
		/// put back here.
		/// </summary>
		private string keepAlsAlert(bool alsMismatch, string alsDescription, string result)
		{
			if (alsMismatch)
			{
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
				// The ALS description with its mismatch lines replaces the heading the second pass
				// wrote. Without a mismatch, the second pass's NONE and description stand.
				description = alsDescription;
			}
			return result;
		}
	}
}
