using System;
namespace ValdaVo
{
	/// <summary>
	/// The torso motion item only carries data on the baby model.
	/// </summary>
	public class TorsoMotionItemConverter: ItemConverter
	{
		public TorsoMotionItemConverter():base()
		{
		}

		public override string getClassName()
		{
			return "TorsoMotionAction";
		}

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("TorsoSettingsNoAvailValdavoText.");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			return "";
		}
		
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			//nothing to be converted, no attributes;
			return "";
		}

		public override string ValdaVo_to_Als(string _attributeString, string _oldID)
		{
			//nothing to be converted, no attributes;
			return "";
		}

		/// <summary>
		/// The first field is collapsed to a single value: 0 or 1 becomes 2, and anything else
		/// becomes 0. An empty input also gives 0. All later fields are ignored, and an alert
		/// with the notice text is raised.
		/// </summary>
		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("TorsoSettingsNoAvailSimNewBText");
			description += "\r\n\r\n";
			oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");
			string strUpDown = "";

			if (tokenizer.HasMoreTokens())
			{
				strUpDown = tokenizer.NextToken();

				if (strUpDown == "0" || strUpDown == "1")
				{
					return "2";
				}
				else
				{
					return "0";
				}
			}
			else
			{
				return "0";
			}
		}

		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			//Not Supported
			return "";
		}

		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			//Not Supported
			return "";
		}
		
		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
		{
			//not supported
			return "";
		}

		public override string ValdaVoToSimMom(string _attributeString, string _oldID)
		{
			//not supported
			return "";
		}
	}
}
