/*
 * Seizure slider action: loads the seizure resource set and its strings, takes the slider minimum
 * from a resource in SimMom mode, and leaves target values unscaled.
 */
namespace ValdaVo
{
	public class SeizureGenericAction : GenericFeatureSliderAndEnableAction
	{
		public SeizureGenericAction()
		{
			instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor (ValidGenericSliderFormResourceNames.Seizure);
			AssignInstanceSpecificResourceStrings();
			if (RuntimeModeController.IsSimMomMode()) {
		        targetPressureBar.Minimum = int.Parse (instanceSpecificResources.GetString ("minSliderValueSimMom"));
			}
			targetValueMultiplier = 1.0f;
		}
	}
}
