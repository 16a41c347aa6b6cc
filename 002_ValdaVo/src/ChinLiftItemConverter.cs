/*
 * Converts the head-tilt/chin-lift event between simulator formats by either dropping it or
 * passing it through. The conversions out of SimBaby and the Als-to-SimJunior one set an ALERT,
 * build a translated note that ends with the item-removed text, and return an empty string.
 * AlsToSimMom hands the attribute string back unchanged. The remaining conversions return an empty
 * string without touching notification, description or oldID.
 */
using System;

namespace ValdaVo
{
	public class ChinLiftItemConverter : ItemConverter
	{
        public ChinLiftItemConverter()
		{}

        /// <summary>
        /// Returns a fixed name that does not follow the C# type name.
        /// </summary>
        public override string getClassName()
        {
            return "HeadTilt_ChinLift_Event";
        }

        public override string SimBaby_to_ValdaVo
            (string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("HeadChinEventNoAvailValdavoText");
            description +=  "\r\n\r\n";
            description += Params.resTranslate("ItemRemovedText");
            // The stored ID gets a CRLF line break in place of each § mark, so a§b is kept as a,
            // line break, b.
            oldID = _oldID.Replace("§", "\r\n");
            return "";
        }

        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string SimBaby_to_SimNewB
            (string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("HeadChinEventNoAvailSimNewBText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            oldID = _oldID.Replace("§", "\r\n");
            return "";
        }

        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            return "";
        }

        /// <summary>
        /// Unlike the two SimBaby conversions, this one leaves oldID as it was.
        /// </summary>
        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("HeadChinEventNoAvailSimJuniorText");
            description +=  "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            return "";
        }

        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            return "";
        }
    }
}
