/*
 * COM-visible contracts through which a native host drives the chart control and the fetal heart
 * sound, reads and writes settings by CtgParameter, and receives change notifications. The dual
 * interfaces support both vtable and IDispatch calls, and their fixed GUIDs are how COM clients
 * identify them.
 */
using System;
using System.Runtime.InteropServices;

#region Interfaces
[ComVisible(true), Guid("C4DF2C95-6486-4f3e-867B-4E3CB00F5177"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFetalHeartSound
{
    void SetHeartRate(double FHR);
    void SetVolume(int value);
    void Mute(bool mute);
    void StopFetalHeartSoundThread();
}

[ComVisible(true), Guid("34A05E0D-2700-40cd-99AE-AD702B9C5272"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IClassComVisibleWPFLib
{
    void AddSamples(double FHR, double contrPress);
    void SetSampleRate(double rate);
    void WpfResize(int width, int height);
    /// <summary>
    /// Declared unsafe so raw window handles can cross the interface; implementations must be
    /// compiled with unsafe code enabled.
    /// </summary>
    unsafe void* GetHWnd(void* parent, int x, int y, int width, int height);
    void SetInstructorMode(bool instructor);
    void Reset();// Reset charts
    void LoadXmlFile(string xmlFilePath);
    string GetParameterString(CtgParameter param);
    void SetParameterString(CtgParameter param, string value);

    string GetLogMsg(string pattern);
    string UpgradeToCurrentFormat(string pattern);
    string GetPatternDescription(CtgParameter param,string pattern);
}
/// <summary>
/// Numbering starts at 17 and each member adds one, so ScrollRate is 27. COM clients pass these raw
/// numbers, so reordering members changes them.
/// </summary>
public enum CtgParameter
{
    CtgSetPattern=17,
    CtgLivePattern,
    FetalHeartPattern,
    BaselineVariabilityPattern,
    UterineActivityPattern,
    SimpleValuesPattern,
    FetalHeartSoundMute,
    FilePath,
    FetalHeartSoundVolume,
    ProbeConnected,
    ScrollRate
}

#region Events Interfaces
[Guid("1794C6A6-8B3A-4580-AB9B-63AEC53DF3D7")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ICtgEvents
{
    /// <summary>
    /// Event sinks bind to this dispatch ID.
    /// </summary>
    [DispId(1)]
    void ParameterChanged(CtgParameter changedParameter);
}
#endregion
#endregion
