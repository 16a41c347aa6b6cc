/*
 * Handles items of class "HeadTilt_ChinLift_Event" with one method per conversion direction, each
 * returning the converted attribute string. Every direction except AlsToSimMom returns an empty
 * string, and AlsToSimMom hands the attributes back unchanged. SimBaby_to_ValdaVo,
 * SimBaby_to_SimNewB and AlsToSimJunior also set the inherited notification to ALERT. They build
 * description from a direction-specific translated text and the translated item-removed text.
 */
using System;

namespace ValdaVo
{
	public class ChinLiftItemConverter : ItemConverter
	{

		public override string getClassName()
		{
			return "HeadTilt_ChinLift_Event";
		}
		public override string SimBaby_to_ValdaVo (string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("HeadChinEventNoAvailValdavoText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			// oldID keeps the caller's ID with each § turned into a line break, so a multi-part ID
			// shows one part per line.
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		public override string ValdaVo_to_SimBaby (string _attributeString, string _oldID)
		{
			return "";
		}
		
		
		public override string SimBaby_to_SimNewB (string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("HeadChinEventNoAvailSimNewBText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		
		public override string ValdaVo_to_Als (string _attributeString, string _oldID)
		{
			return "";
		}

		public override string AlsToSimJunior (string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("HeadChinEventNoAvailSimJuniorText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");

			
			return "";
		}
	

		public override string AlsToSimMom (string _attributeString, string _oldID)
		{
			return _attributeString;
		}
	
	
		public override string ValdaVoToSimJunior (string _attributeString, string _oldID)
		{
			return "";
		}
		
		
		public override string ValdaVoToSimMom (string _attributeString, string _oldID)
		{
			return "";
		}
		
	}
	
}
