/*
 * Handles items of class "DefibEnabled". SimBaby_to_SimNewB raises an ALERT with a translated
 * removal message and returns an empty string. AlsToSimJunior and AlsToSimMom return the
 * attributes unchanged, and every other direction returns an empty string.
 */
using System;

namespace ValdaVo
{
	public class DefibActionItemConverter : ItemConverter
	{

		public override string getClassName()
		{
			return "DefibEnabled";
		}
		
		public override string SimBaby_to_ValdaVo (string _attributeString, string _oldID)
		{
			return "";
		}
		
		public override string ValdaVo_to_SimBaby (string _attributeString, string _oldID)
		{
			
			return "";
		}

		
		public override string SimBaby_to_SimNewB (string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("DefibActionNoAvailSimNewBText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			// § separators in the incoming ID become line breaks in the stored oldID.
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		
		public override string ValdaVo_to_Als (string _attributeString, string _oldID)
		{
			return "";
		}
	

		public override string AlsToSimJunior (string _attributeString, string _oldID)
		{
			return _attributeString;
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
