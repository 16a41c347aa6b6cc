/*
 * Handles items of class "SetPaceCaptureLevel". Conversions between SimBaby and ValdaVo return an
 * empty string. SimBaby_to_SimNewB also returns an empty string, but first raises an ALERT whose
 * description joins two translated texts. Every ALS, SimJunior and SimMom direction returns the
 * attributes unchanged.
 */
using System;

namespace ValdaVo
{
	public class SetPaceCaptureLevelItemConverter : ItemConverter
	{

		public override string getClassName()
		{
			return "SetPaceCaptureLevel";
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
			description = Params.resTranslate("PacingEventNoAvailSimNewBText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			// The stored oldID is the incoming ID with each § turned into a line break.
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		
		public override string ValdaVo_to_Als (string _attributeString, string _oldID)
		{
			return _attributeString;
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
			return _attributeString;
		}
	
		public override string ValdaVoToSimMom (string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		
	}
	
}
