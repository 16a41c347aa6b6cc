/*
 * Uterus bleed slider action: loads its own resource set and strings, and leaves target values
 * unscaled with a multiplier of 1.
 */
namespace ValdaVo
{
	public class UterusBleedAction: GenericFeatureSliderAndEnableAction
	{
		public UterusBleedAction()
		{
			instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(ValidGenericSliderFormResourceNames.UterusBleed);
			AssignInstanceSpecificResourceStrings();
			targetValueMultiplier = 1.0f;
		}
	}
}
