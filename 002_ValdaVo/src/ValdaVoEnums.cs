/*
 * Two enums: rhythm choices for the ves/sves screen, and resource names for generic slider forms.
 */
namespace ValdaVo
{
    //heart rhythms for the ves/sves screen
    public enum EcgVesSvesType
    {
        noVesSves,

        occasionalVes,
        multiFocalPVC,
        occasionalVesCouplets,
        occasionalPOnT,

        occasionalPJC,
        occasionalSves,

        /// <summary>
        /// Declared last, so its value is 7, the count of the rhythm entries above it.
        /// </summary>
        lastVesSvesType
    }

    public enum ValidGenericSliderFormResourceNames
    {
        BoggyUterus = 0,
        UrinePressure,
        UterusBleed,
        Seizure,
        ThreeStateSeizure
    }
}
