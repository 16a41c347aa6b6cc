using System;

namespace ValdaVo
{
	/// <summary>
	/// Abstract class to hold the code for converting a particular ValdaVo action type to a SimBaby action type.
	/// Each type of action that requires conversion will have its own converter class.
	/// </summary>
	public abstract class ItemConverter
	{
		/// <summary>
		/// These three fields are set by the last conversion call and read through the properties
		/// below, so they describe only the most recent item converted.
		/// </summary>
		protected string oldID = String.Empty;
		protected string description = String.Empty;
		/// <summary>
		/// Implementations reset this to NONE at the start of a conversion so an earlier alert does
		/// not carry over.
		/// </summary>
		protected ConverterNotificationObject.NotificationTypes notification = ConverterNotificationObject.NotificationTypes.NONE;

		public ItemConverter()
		{

		}

		/// <summary> Returns the Action tagname of the SimBaby class </summary>
		public abstract String getClassName();

		public abstract String SimBaby_to_ValdaVo(string _attributeString, string _oldID);

		public abstract String ValdaVo_to_SimBaby(string _attributeString, string _oldID);

		public abstract String SimBaby_to_SimNewB(string _attributeString, string _oldID);

		public abstract string ValdaVo_to_Als(string _attributeString, string _oldID);

		public abstract string AlsToSimJunior(string _attributeString, string _oldID);

		public abstract string AlsToSimMom(string _attributeString, string _oldID);

		public abstract string ValdaVoToSimJunior(string _attributeString, string _oldID);

		public abstract string ValdaVoToSimMom(string _attributeString, string _oldID);

		/// <summary>
		/// Holds the caller's ID as formatted by the converter, used in notification entries.
		/// </summary>
		public string IDBeforeConversion {
			get {return oldID;}
		}
		public string ConversionDescription {
			get {return description;}
		}
		public ConverterNotificationObject.NotificationTypes Notification {
			get {return notification;}
		}
	}
}
