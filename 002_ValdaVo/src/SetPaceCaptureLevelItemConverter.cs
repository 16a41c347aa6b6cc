/*
 * Converts the set-pace-capture-level action. It becomes empty for SimBaby to ValdaVo and back,
 * empty with an ALERT for SimBaby to SimNewB, and stays unchanged on ValdaVo to Als and on every
 * Als, SimJunior and SimMom path. Its SimNewB note reuses the PacingEventNoAvailSimNewBText
 * resource key that the pacing event converter also reads.
 */
using System;

namespace ValdaVo
{
    public class SetPaceCaptureLevelItemConverter : ItemConverter
    {
        public SetPaceCaptureLevelItemConverter()
        {
        }

        public override string getClassName()
        {
            return "SetPaceCaptureLevel";
        }

        /// <summary>
        /// Both directions between SimBaby and ValdaVo return empty with no note.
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
            description = Params.resTranslate("PacingEventNoAvailSimNewBText");
            description += "\r\n\r\n";
            description +=  Params.resTranslate("ItemRemovedText");
            // The stored oldID has each § swapped for a CRLF line break.
            oldID = _oldID.Replace("§", "\r\n");

            return "";
        }

        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            // Returns the input as is.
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
