using System;
namespace ValdaVo
{
	/// <summary>
	/// Converts a fontanelle action. Only conversions out of SimBaby report anything; all other
	/// directions return an empty setting string without touching notification or description.
	/// </summary>
	public class FontanelleItemConverter : ItemConverter

	{
		public FontanelleItemConverter()
		{
		}
		
		/// <summary> returns name of class </summary>
		public override System.String getClassName()
		{
			return "FontanelleAction";
		}
		
		/// <summary> converts taskSetting for fontanelle action to ValdaVo equivalent </summary>
		public override System.String SimBaby_to_ValdaVo(System.String _attributeString, System.String _oldID)
		{
            // The target has no fontanelle, so the action is emptied and always flagged with an
            // alert. Here the description ends with the removal text and no trailing blank line.
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("FontanelleSettingNoAvailValdavoText");
            description += "\r\n\r\n";
            description += Params.resTranslate("ItemRemovedText");
            oldID = _oldID.Replace("§","\r\n");
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action to SimBaby equivalent </summary>
		public override System.String ValdaVo_to_SimBaby(System.String _attributeString, System.String _oldID)
		{
			// These return empty settings without resetting notification, description or oldID, so
			// whatever an earlier call left there is still present.
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action to SimNewb equivalent </summary>
		public override System.String SimBaby_to_SimNewB(System.String _attributeString, System.String _oldID)
		{
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("FontanelleSettingNoAvailSimNewBText");
            description += "\r\n\r\n";
            description += Params.resTranslate("ItemRemovedText");
            oldID = _oldID.Replace("§","\r\n");
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action to Als equivalent </summary>
		public override System.String ValdaVo_to_Als(System.String _attributeString, System.String _oldID)
		{
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action from Als to main stream SimJunior equivalent </summary>
		public override System.String AlsToSimJunior(System.String _attributeString, System.String _oldID)
		{
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action from Als to main stream SimMom equivalent </summary>
		public override System.String AlsToSimMom(System.String _attributeString, System.String _oldID)
		{
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action to SimJunior equivalent </summary>
		public override System.String ValdaVoToSimJunior(System.String _attributeString, System.String _oldID)
		{
			return "";
		}

		/// <summary> converts taskSetting for fontanelle action to SimMom equivalent </summary>
		public override System.String ValdaVoToSimMom(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
	}
}
