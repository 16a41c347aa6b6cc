/*
 * Configures the seizure form of the shared slider-and-enable action. It selects the seizure
 * resource set and applies its strings, and in SimMom mode it takes the slider minimum from that
 * set. It also sets the target value multiplier to 1.
 */
using System.Windows.Forms;
using System.Resources;
using System.Data;
using GraphicControls;
using MaxMinControl;
using OpenSaveLibrary;
 
namespace ValdaVo
{
    /// <summary>
    /// scenario element to control a seizure.
    /// </summary>
    public class SeizureGenericAction
        : GenericFeatureSliderAndEnableAction
    {
        #region lifecycle

        public SeizureGenericAction()
        {

            instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(
                ValidGenericSliderFormResourceNames.Seizure);
            AssignInstanceSpecificResourceStrings();
            if (RuntimeModeController.IsSimMomMode())
            {
                // This needs instanceSpecificResources to be assigned first. int.Parse throws if
                // the string is missing or is not a whole number, and the constructor then fails.
                targetPressureBar.Minimum = int.Parse(instanceSpecificResources.GetString("minSliderValueSimMom"));
            }
            targetValueMultiplier = 1f;

        }


        #endregion // lifecycle
    }
}
