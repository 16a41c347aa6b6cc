using System;
using System.Windows.Forms;
using System.Resources;
using GraphicControls;
using MaxMinControl;
using OpenSaveLibrary;
 
namespace ValdaVo
{
    /// <summary>
    /// scenario element to control the urine pressure.
    /// </summary>
    public class UrinePressureAction
        : GenericFeatureSliderAndEnableAction
    {
        #region lifecycle

        public UrinePressureAction()
        {

            instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(
                ValidGenericSliderFormResourceNames.UrinePressure);
            AssignInstanceSpecificResourceStrings();
            // About 1/15, so a slider value of 15 scales to 1 and 30 scales to 2.
            targetValueMultiplier = 0.06666667f;
            // Runs last, once the resources and the multiplier are in place.
            UpdateCurrentPressureText();

        }


        #endregion // lifecycle

        #region message responders


        /// <summary>
        /// An override responding to the change in checked state of an instance's associated enable checkbox.  
        /// Lets the base class handle the change, then refreshes the current pressure text.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        protected override void radioEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The base class handles the change first, so the refreshed text reflects the new
            // enable state.
            base.radioEnable_CheckedChanged(sender, e);
            UpdateCurrentPressureText();
        }


        #endregion // message responders
    }
}
