/*
 * Hosts a WPF CTG monitor control inside a native parent window and exposes it to COM clients. The
 * constructor creates the control and subscribes to its pattern, volume, mute and connection
 * events. Each event is re-raised as ParameterChanged carrying only a CtgParameter code, and the
 * host then reads the value back through GetParameterString. GetHWnd must be called before the
 * control is shown: it creates the child window and installs the hook that turns mouse messages
 * into touch calls. Most public members catch exceptions and show them in a message box, so
 * failures do not reach the COM caller as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using CtgMonitor;




/// <summary>
/// ICtgEvents is declared as the COM event source, and ClassInterfaceType.None means COM clients
/// see only the implemented interfaces, not an automatic class interface.
/// </summary>
[ComSourceInterfaces(typeof(ICtgEvents))]
[Guid("93EC8A5E-BB42-40b8-8811-AAF549EC6BFD")]
[ProgId("progid_CtgMonitorWrapper")]
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class CtgMonitorWrapper : IClassComVisibleWPFLib {
    /// <summary>
    /// Handlers receive only which parameter changed; they fetch the new value through
    /// GetParameterString.
    /// </summary>
    public delegate void ParamaterChangedEventHandler(CtgParameter changedParameter);

    private readonly List<int> msgs = new List<int>(); 
    /// <summary>
    /// Holds the pattern from the last Applied event until the next CtgSetPattern read of
    /// GetParameterString returns it and clears it.
    /// </summary>
    private string announcedPattern;
    private CtgMonitorControl wpf;
    /// <summary>
    /// Set by GetHWnd and kept so the window and its message hook stay referenced.
    /// </summary>
    private HwndSource source;

    public event ParamaterChangedEventHandler ParameterChanged;

    public CtgMonitorWrapper()
    {
        wpf = new CtgMonitorControl();
        wpf.Model.Applied += wpf_PatternChanged;        
        wpf.VolumeChanged += wpf_VolumeChanged;
        wpf.MuteChanged += wpf_MuteChanged;
        wpf.ConnectedChanged += wpf_ConnectedChanged;
    }

    /// <summary>
    /// The pattern is stored only when a listener exists, and it is stored before the event fires,
    /// so a handler that calls GetParameterString(CtgSetPattern) from inside the event receives it.
    /// </summary>
    private void wpf_PatternChanged(string newPattern)
    {
        try
        {
            if (ParameterChanged != null)
            {
                announcedPattern = newPattern;
                ParameterChanged(CtgParameter.CtgSetPattern);
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
    /// <summary>
    /// The new value is not passed on; the host reads wpf.Volume through GetParameterString.
    /// </summary>
    private void wpf_VolumeChanged(int value)
    {
        try
        {
            if (ParameterChanged != null)
            {
                ParameterChanged(CtgParameter.FetalHeartSoundVolume);
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
    private void wpf_MuteChanged(bool value)
    {
        try
        {
            if (ParameterChanged != null)
            {
                ParameterChanged(CtgParameter.FetalHeartSoundMute);
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
    private void wpf_ConnectedChanged(bool value)
    {
        try
        {
            if (ParameterChanged != null)
            {
                ParameterChanged(CtgParameter.ProbeConnected);
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    public void Reset()
    {
        try
        {
            wpf.Reset();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }        
    }
    /// <summary>
    /// These three pass straight through to the static CtgPatternCollection with no catch, so their
    /// exceptions do reach the caller.
    /// </summary>
    public string GetLogMsg(string pattern)
    {
        return CtgPatternCollection.GetLogMsg(pattern);
    }
    public string GetPatternDescription(CtgParameter param,string pattern)
    {
        return CtgPatternCollection.GetPatternDescription(param,pattern);
    }
    public string UpgradeToCurrentFormat(string pattern)
    {
        return CtgPatternCollection.UpgradePatternToCurrentVersion(pattern);
    }

    /// <summary>
    /// Creates a visible child window of parent at x,y and returns its raw handle, or null on
    /// failure. Width and height are multiplied by 10, so width 80 gives an 800-wide window.
    /// Calling it again creates another window and overwrites source.
    /// </summary>
    public unsafe void* GetHWnd(void* parent, int x, int y, int width, int height)
    {
        try
        {
            HwndSourceParameters param = new HwndSourceParameters("CtgMonitor");
            param.PositionX = x;
            param.PositionY = y;
            param.Height = 10*height;
            param.Width = 10*width;
            param.ParentWindow = (IntPtr)parent;
            param.WindowStyle = unchecked((int)(WindowStyles.WS_VISIBLE | WindowStyles.WS_CHILD));

            source = new HwndSource(param);
            // The hook is installed before RootVisual is set, so mouse messages reach
            // ApplicationMessageFilter rather than only WPF's own handling.
            source.AddHook(ApplicationMessageFilter);
            source.RootVisual = wpf;
            return source.Handle.ToPointer();            
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString() );
            return null;
        }
    }
    

    #region Mouse Input

    /// <summary>
    /// Splits lParam into a low word (X) and a high word (Y). For example, 0x00C80064 gives X=100
    /// and Y=200. Per Win32, these are client coordinates for button and move messages but screen
    /// coordinates for the wheel message. Down, up and wheel are marked handled so WPF does not
    /// process them as well. Move and leave fall through unhandled. The method always returns
    /// IntPtr.Zero.
    /// </summary>
    internal IntPtr ApplicationMessageFilter(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam, ref bool handled) 
    {
        try
        {
            handled = false;

            Point ptScreen = new Point();
            ptScreen.X = (uint)((int)lParam & 0xFFFF);
            ptScreen.Y = ((uint)(int)lParam >> 16);

            switch ((WindowsMessages)message)
            {
                case WindowsMessages.WM_LBUTTONDOWN:
                    
                    wpf.TouchDown(ptScreen);
                    handled = true;
                    break;
                // 0x200 is also the value of WM_MOUSEMOVE, so this case handles pointer movement.
                case WindowsMessages.WM_MOUSEFIRST:                    
                    wpf.TouchMove(ptScreen);
                    break;
                case WindowsMessages.WM_LBUTTONUP:
                    wpf.TouchUp(ptScreen);
                    handled = true;
                    break;
                case WindowsMessages.WM_MOUSEWHEEL:                  
                    // The wheel delta is the signed high word of wParam. The cast to int followed
                    // by an arithmetic shift keeps the sign, so 0xFF880000 becomes -120, one notch
                    // toward the user.
                    wpf.ScrollWheel(ptScreen, unchecked((int)wParam.ToInt64()) >> 16 );
                    handled = true;
                    break;
                case WindowsMessages.WM_MOUSELEAVE:
                    wpf.MouseLeftWindow();
                    break;
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
        return IntPtr.Zero;
    }


    /// <summary>
    /// Equal min and max sizes pin the control to exactly width by height, anchored at the
    /// top-left.
    /// </summary>
    public void WpfResize(int width,int height)
    {
        try
        {
            wpf.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            wpf.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            wpf.MinWidth = width;
            wpf.MinHeight = height;
            wpf.MaxWidth = width;
            wpf.MaxHeight = height;            
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    #endregion

    /// <summary>
    /// Any exception here is discarded without a message.
    /// </summary>
    public void AddSamples(double FHR, double contrPress)
    {
        try
        {
            wpf.AddSamples(FHR, contrPress);
        }
        catch (Exception)
        {
        }

    }
    public void SetSampleRate(double rate)
    {
        try
        {
            wpf.SampleRate = rate;
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// A CtgSetPattern read returns the announced pattern once and then clears it. Later reads fall
    /// back to the live pattern until another Applied event arrives. Mute is returned through
    /// bool.ToString ("True"/"False"), whereas ProbeConnected returns lowercase "true"/"false".
    /// Unhandled parameters return "".
    /// </summary>
    public string GetParameterString(CtgParameter param)
    {
        try
        {
            switch (param)
            {
                case CtgParameter.CtgSetPattern:
                    if (!string.IsNullOrEmpty(announcedPattern))
                    {
                        var p = announcedPattern;
                        announcedPattern = "";
                        return p;
                    }
                    else
                    {
                        announcedPattern = "";
                        return wpf.Model.GetLivePattern();
                    }
                case CtgParameter.CtgLivePattern:
                    return wpf.Model.GetLivePattern();
                case CtgParameter.FetalHeartSoundMute:
                    return wpf.Mute.ToString();
                case CtgParameter.FetalHeartSoundVolume:
                    return wpf.Volume.ToString();
                case CtgParameter.ProbeConnected:
                    if (wpf.Connected)
                    {
                        return "true";
                    }
                    else
                    {
                        return "false";
                    }
            }
            return "";
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
            return "";
        }
    }
    /// <summary>
    /// Parse failures land in the catch, which shows the parameter and value, then the stack trace.
    /// ProbeConnected is true only for exactly "true", so "True" sets it to false. ScrollRate "1"
    /// selects NonUS, and any other string selects US.
    /// </summary>
    public void SetParameterString(CtgParameter param,string value)
    {
        if (wpf == null)
        {
            MessageBox.Show("Trying to set parameter string before initialization of wpf");
            return;
        }
        try
        {            
            switch (param)
            {
                case CtgParameter.CtgSetPattern:
                    wpf.Model.InputPattern(value);
                    break;
                case CtgParameter.CtgLivePattern:
                    wpf.Model.SetLivePattern(value);
                    break;
                case CtgParameter.FilePath:
                    // Path is a static on CtgPatternCollection, so it applies to all wrapper
                    // instances.
                    CtgPatternCollection.Path = value;
                    break;
                case CtgParameter.FetalHeartSoundMute:
                    // bool.Parse ignores case but throws on anything other than true/false; that
                    // exception is caught below.
                    bool val = bool.Parse(value);
                    wpf.Mute = val;
                    break;
                case CtgParameter.FetalHeartSoundVolume:
                    int val2 = Int32.Parse(value);
                    wpf.Volume = val2;
                    break;
                case CtgParameter.ProbeConnected:
                    if (value == "true")
                    {
                        wpf.Connected = true;
                    }
                    else
                    {
                        wpf.Connected = false;
                    }
                    break;
                case CtgParameter.ScrollRate:
                    if (value == "1")
                    {
                        wpf.Model.Scrolling = RegionalSettings.NonUS;
                    }
                    else
                    {
                        wpf.Model.Scrolling = RegionalSettings.US;
                    }
                    break;
            }
        }
        catch (Exception e)
        {
            string msg = string.Format("Error: Invalid set command. Param={0} set to \"{1}\"", param, value);
            MessageBox.Show(msg);
            MessageBox.Show(e.StackTrace);
        }
    }
    public void SetInstructorMode(bool instructor)
    {
        try
        {
            wpf.InstructorMode = instructor;
        }
        catch(Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    public void LoadXmlFile(string xmlFilePath)
    {
        try
        {
            if (wpf != null)
            {
                wpf.LoadXmlFile(xmlFilePath);
            }
        }
        catch(Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// Win32 mouse message identifiers that the hook recognises; other messages are ignored.
    /// </summary>
    private enum WindowsMessages
    {
        WM_MOUSEFIRST = 0x200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_MOUSEWHEEL = 0x020A,
        WM_MOUSELEAVE = 0x02A3
    }

}
