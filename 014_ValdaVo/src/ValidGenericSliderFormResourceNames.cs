/*
 * Names the resources accepted for generic slider forms, numbered from zero.
 */
namespace ValdaVo
{
    public enum ValidGenericSliderFormResourceNames
    {
        BoggyUterus,
        UrinePressure,
        UterusBleed,
        Seizure,
        ThreeStateSeizure
    }
}
