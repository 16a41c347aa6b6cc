/*
 * Converts vital-signs actions by returning the attribute string unchanged in every one of the
 * eight conversion directions. Unlike the trend converters, it touches no files and does not set
 * the inherited description or notification members.
 */
namespace ValdaVo
{
	/// <summary>
	/// Summary description for VitalSignsActionConverter.
	/// </summary>
    public class VitalSignsActionConverter : ItemConverter
    {
       
        /// <summary>
        /// Names the action class this converter is matched to; each override below ignores _oldID.
        /// </summary>
        public override string getClassName()
        {
            return "VitalSignsAction";
        }

     

        /// <summary>
        /// Vital-signs attributes pass between SimBaby and ValdaVo exactly as given, and the same
        /// holds for every later direction.
        /// </summary>
        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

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
