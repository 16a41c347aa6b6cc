/*
 * Handles items of class "StomachDistentionEvent", and every direction returns an empty string.
 * Only SimBaby_to_ValdaVo and SimBaby_to_SimNewB report this. Each sets notification to ALERT and
 * builds description from a direction-specific translated text plus the translated removal text.
 * Each also stores the incoming ID in oldID with § replaced by line breaks.
 */
using System;

namespace ValdaVo
{
	public class StomachDistentionItemConverter : ItemConverter
	{

		# region ItemConverter Implementation
		public override string getClassName()
		{
			return "StomachDistentionEvent";
		}
		
		public override string SimBaby_to_ValdaVo (string _attributeString, string _oldID)
		{
			notification = ConverterNotificationObject.NotificationTypes.ALERT;
			description = Params.resTranslate("StmoachDistNotAvailInValdavoText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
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
			description = Params.resTranslate("StomachDistNotAvailInSimNewBText");
			description += "\r\n\r\n";
			description += Params.resTranslate("ItemRemovedText");
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		/// <summary>
		/// Directions without an alert return the empty string and leave notification, description
		/// and oldID untouched.
		/// </summary>
		public override string ValdaVo_to_Als (string _attributeString, string _oldID)
		{
			return "";
		}

		public override string AlsToSimJunior (string _attributeString, string _oldID)
		{
			return "";
		}
	
		public override string AlsToSimMom (string _attributeString, string _oldID)
		{
			return "";
		}
	
	
		public override string ValdaVoToSimJunior (string _attributeString, string _oldID)
		{
			return "";
		}
		
		public override string ValdaVoToSimMom (string _attributeString, string _oldID)
		{
			return "";
		}
		# endregion		
	}
	
}
