/*
 * Urine pressure slider action: loads its resource set and strings, scales target values by 1/15,
 * and refreshes the current-pressure text on construction and after the base enable handler.
 */
using System;

namespace ValdaVo
{
	public class UrinePressureAction: GenericFeatureSliderAndEnableAction
	{
		public UrinePressureAction()
		{
			instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(ValidGenericSliderFormResourceNames.UrinePressure);
			AssignInstanceSpecificResourceStrings();
			targetValueMultiplier = 1.0f / 15.0f;
			UpdateCurrentPressureText();
		}

		protected override void radioEnable_CheckedChanged(object sender, EventArgs e)
		{
			base.radioEnable_CheckedChanged(sender, e);
			UpdateCurrentPressureText();
		}
	}
}
