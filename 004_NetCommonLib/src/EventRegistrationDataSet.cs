/*
 * Three named data sets, ABC, MISC and MED, numbered 0, 1 and 2.
 */
namespace NetCommonLib
{
    public enum EventRegistrationDataSet
    {
        ABC,
        MISC,
        MED
    }
}
