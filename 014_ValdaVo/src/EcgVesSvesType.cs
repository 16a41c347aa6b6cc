/*
 * Lists the Ves and Sves ECG finding types, numbered from zero in declaration order.
 */
namespace ValdaVo
{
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
        /// Its value, 7, equals the number of members declared before it.
        /// </summary>
        lastVesSvesType
    }
}
