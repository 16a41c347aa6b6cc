using System;
namespace ValdaVo
{
	/// <summary>
	/// Converts a torso-motion action. Only SimBaby_to_ValdaVo and SimBaby_to_SimNewB produce a
	/// notification; the other directions return an empty setting.
	/// </summary>
	public class TorsoMotionItemConverter : ItemConverter
	{
		public TorsoMotionItemConverter()
		{
		}
		
		/// <summary> returns name of class </summary>
		public override System.String getClassName()
		{
			return "TorsoMotionAction";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to ValdaVo equivalent </summary>
		public override System.String SimBaby_to_ValdaVo(System.String _attributeString, System.String _oldID)
		{
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("TorsoSettingsNoAvailValdavoText.");
            description += "\r\n\r\n";
            description += Params.resTranslate("ItemRemovedText");
            oldID = _oldID.Replace("§","\r\n");
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to SimBaby equivalent </summary>
		public override System.String ValdaVo_to_SimBaby(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to Als equivalent </summary>
		public override System.String ValdaVo_to_Als(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to SimNewB equivalent </summary>
		public override System.String SimBaby_to_SimNewB(System.String _attributeString, System.String _oldID)
		{
            // SimNewB keeps motion or no motion only, so the user is told the setting is lost.
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("TorsoSettingsNoAvailSimNewBText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_attributeString, ";");
			
            System.String s = "";
			// Only the first field is read. Values "0" and "1" map to "2", and anything else,
			// including a missing field, maps to "0". For example, "1;x" becomes "2", and ""
			// becomes "0".
			if (tok.HasMoreTokens())
			{
				s = tok.NextToken();
				if (s == "0" || s == "1")
                {
					return "2"; // vomiting or movements
				}
				else
                {
					return "0"; // no motion
				}
			}
			else
				return "0"; // default no motion
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to SimJunior equivalent </summary>
		public override System.String ValdaVoToSimJunior(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action to SimMom equivalent </summary>
		public override System.String ValdaVoToSimMom(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action from Als to main stream SimJunior equivalent </summary>
		public override System.String AlsToSimJunior(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
		
		/// <summary> converts taskSetting for TorsoMotion action from Als to main stream SimMom equivalent </summary>
		public override System.String AlsToSimMom(System.String _attributeString, System.String _oldID)
		{
			return "";
		}
	}
}
