namespace CtgMonitor
{
    /// <summary>
    /// The Win32 window styles of the monitor's child window (CTGMonitorWrapper).
    /// </summary>
    [System.Flags]
    public enum WindowStyles : uint
    {
        WS_VISIBLE = 0x10000000,
        WS_CHILD = 0x40000000
    }
}
