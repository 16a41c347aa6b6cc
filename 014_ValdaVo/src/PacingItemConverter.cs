using System;

namespace ValdaVo
{
	/// <summary>
	/// Pacing events are kept unchanged for all ALS-family targets. They are dropped between
	/// SimBaby and ValdaVo, and only the SimNewB direction alerts the user.
	/// </summary>
	public class PacingItemConverter : ItemConverter
	{

		public override string getClassName()
		{
			return "PacingEvent";
		}

		
		/// <summary>
		/// Removed with no notification.
		/// </summary>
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
			oldID = _oldID.Replace("§", "\r\n");
			
			return "";
		}
		
		
		/// <summary>
		/// ValdaVo and ALS share this item's format, so it is copied as is.
		/// </summary>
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
