/*
 * Converts the fontanelle action, which carries no attribute values, so every conversion returns
 * an empty string. The two conversions that start from SimBaby set ALERT, with a notice that the
 * setting is unavailable in the target and the item was removed. The other conversions leave
 * notification, description and oldID unchanged.
 */
using System;
namespace ValdaVo
{
	public class FontanelleItemConverter: ItemConverter
	{
		public FontanelleItemConverter():base()
		{
		}

		public override string getClassName()
		{
			return "FontanelleAction";
		}

		/// <summary>
		/// description holds the notice, a blank line and the removal text, with no trailing blank
		/// line.
		/// </summary>
		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("FontanelleSettingNoAvailValdavoText");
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

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("FontanelleSettingNoAvailSimNewBText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			return "";
		}

		public override string ValdaVo_to_Als(string _attributeString, string _oldID)
		{
			//not supported
			return "";
		}
		
		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			//not supported
			return "";
		}

		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			//not supported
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
