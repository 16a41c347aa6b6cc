/*
 * Converts the defibrillator event the same way as the enabled action: it passes through unchanged
 * only from Als to SimJunior and SimMom, and is emptied for every other target. SimBaby_to_SimNewB
 * is the single conversion that reports it, setting an ALERT and a description made of the SimNewB
 * not-available text, a blank line and the item-removed text.
 */
using System;

namespace ValdaVo
{
    public class DefibEventItemConverter : ItemConverter
    {
        public DefibEventItemConverter()
        {
        }

        public override string getClassName()
        {
            return "DefibEvent";
        }

        /// <summary>
        /// Returns empty without any note.
        /// </summary>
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
            description = Params.resTranslate("DefibEventNoAvailSimNewBText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            // Turns each § of the old ID into a CRLF line break before storing it.
            oldID = _oldID.Replace("§", "\r\n");

            return "";
        }

        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            return "";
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
            return "";
        }

        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            return "";
        }
    }
}
