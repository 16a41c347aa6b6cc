/*
 * Handles the stomach distention event for all supported conversion directions. The two reporting
 * conversions build their description from a target-specific not-available text, a blank line and
 * the item-removed text, and store the old ID with § marks turned into line breaks. The silent
 * ones change none of notification, description or oldID, so values left by an earlier call on the
 * same instance remain.
 */
using System;

namespace ValdaVo
{
    /// <summary>
    /// Returning "" drops the event, and this converter drops it for every target. Only the
    /// conversions from SimBaby to ValdaVo and to SimNewB set an ALERT and a note; the rest drop it
    /// silently.
    /// </summary>
    public class StomachDistentionItemConverter : ItemConverter
    {
        public StomachDistentionItemConverter()
        {
        }

        public override string getClassName()
        {
            return "StomachDistentionEvent";
        }

        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            // Uses its own resource key; the SimNewB conversion below reads a separate one.
            description = Params.resTranslate("StmoachDistNotAvailInValdavoText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            // For example, an old ID a§b is kept as a, CRLF, b.
            oldID = _oldID.Replace("§", "\r\n");
            return "";
            
        }

        /// <summary>
        /// No note and no ALERT on the way back from ValdaVo.
        /// </summary>
        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            notification = ConverterNotificationObject.NotificationTypes.ALERT;
            description = Params.resTranslate("StomachDistNotAvailInSimNewBText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            oldID = _oldID.Replace("§", "\r\n");
            return "";
        }

        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            return "";
        }

        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            return "";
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
