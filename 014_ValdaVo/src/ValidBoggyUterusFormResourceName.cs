/*
 * Maps each slider-form resource name to the ResourceManager of its string table, so a caller can
 * load that form's localized strings from the enum value alone.
 */
using System.Resources;

using ValdaVo.Resources;

namespace ValdaVo
{
    public static class ValidBoggyUterusFormResourceName
    {
        public static ResourceManager GetResourceManagerFor(ValidGenericSliderFormResourceNames name)
        {
            switch (name)
            {
                case ValidGenericSliderFormResourceNames.BoggyUterus:
                    return BoggyUterusStrings.ResourceManager;

                case ValidGenericSliderFormResourceNames.UrinePressure:
                    return UrinePressureStrings.ResourceManager;

                case ValidGenericSliderFormResourceNames.UterusBleed:
                    return UterusBleedStrings.ResourceManager;

                case ValidGenericSliderFormResourceNames.Seizure:
                    return SeizureStrings.ResourceManager;

                case ValidGenericSliderFormResourceNames.ThreeStateSeizure:
                    return ThreeStateSeizureStrings.ResourceManager;

                // Any enum value without a case returns null, so callers must check the result
                // before using it.
                default:
                    return null;
            }
        }
    }
}
