/*
 * Handles the pacing event for each supported conversion direction. The only conversion that
 * reports anything is SimBaby_to_SimNewB, which sets an ALERT and builds the description from the
 * SimNewB not-available text, a blank line and the item-removed text. The silent empty returns
 * leave notification, description and oldID untouched, so whatever they held before stays.
 */
using System;

namespace ValdaVo
{
    /// <summary>
    /// Returning "" drops the event. It is dropped only between SimBaby, ValdaVo and SimNewB; every
    /// Als, SimJunior and SimMom conversion keeps it unchanged.
    /// </summary>
    public class PacingItemConverter : ItemConverter
    {
        public PacingItemConverter()
        {
        }

        /// <summary>
        /// Fixed name, returned regardless of the C# type name.
        /// </summary>
        public override string getClassName()
        {
            return "PacingEvent";
        }

        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("PacingEventNoAvailSimNewBText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            // oldID keeps the old ID with every § replaced by CRLF, so 7§8 becomes 7, line break,
            // 8.
            oldID = _oldID.Replace("§", "\r\n");

            return "";
        }

        /// <summary>
        /// Pass-throughs return the input reference itself, so a null input comes back as null.
        /// </summary>
        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            return _attributeString;
        }
    }
}
