namespace CtgMonitor
{
    /// <summary>
    /// The kind of a CTG pattern; the value is the "Type=" code of the pattern text.
    /// </summary>
    public enum CtgPatternType
    {
        LivePattern = 1,
        SimpleFHR = 2,
        SimpleBV = 3,
        SimpleUA = 4,
        CompositeFHR = 12,
        CompositeBV = 13,
        CompositeUA = 14,
        SingleValueOverrideFHR = 22,
        SingleValueOverrideBV = 23,
        SingleValueOverrideUA = 24,
        FetalHeartRateBaseLine = 99
    }
}
