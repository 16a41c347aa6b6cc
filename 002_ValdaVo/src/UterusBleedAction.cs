/*
 * Configures the uterus bleeding form of the shared slider-and-enable action. It selects its
 * resource set through ValidBoggyUterusFormResourceName, applies that set's strings and sets the
 * target value multiplier to 1.
 */
using System.Windows.Forms;
using System.Resources;
using GraphicControls;
using MaxMinControl;
using OpenSaveLibrary;
 
namespace ValdaVo
{
    /// <summary>
    /// scenario element to control the uterus bleeding.
    /// </summary>
    public class UterusBleedAction
        : GenericFeatureSliderAndEnableAction
    {
        #region lifecycle

        public UterusBleedAction()
        {

            instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(
                ValidGenericSliderFormResourceNames.UterusBleed);
            AssignInstanceSpecificResourceStrings();
            targetValueMultiplier = 1f;

        }


        #endregion // lifecycle
    }
}
