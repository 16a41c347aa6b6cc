namespace CtgMonitor
{
    /// <summary>
    /// The monitor's scale: US (30-240 bpm, 3 cm/min) or NonUS (50-210 bpm, 1 cm/min).
    /// </summary>
    public enum RegionalSettings
    {
        US,
        NonUS
    }
}
