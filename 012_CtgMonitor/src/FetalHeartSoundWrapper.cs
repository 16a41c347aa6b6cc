/*
 * Exposes a HeartBeatPlayer to COM so a host can set its rate, volume and mute. The player starts
 * at 140 bpm and muted. Each setter forwards to the player and shows any exception in a message
 * box.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using CtgMonitor;

[ComVisible(true)]
[ProgId("progid_FetalHeartSound")]
[Guid("692DEDF8-8054-40d3-8A84-220E4BD7A16A")]
[ClassInterface(ClassInterfaceType.None)]
public class FetalHeartSoundWrapper : IFetalHeartSound
{
    private HeartBeatPlayer player;
    public FetalHeartSoundWrapper()
    {
        try
        {
            if (player == null)
            {
                player = new HeartBeatPlayer();
                player.HeartRate = 140;
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// This only asks the playback loop to end; the thread finishes after its current beat and
    /// sleep.
    /// </summary>
    public void StopFetalHeartSoundThread()
    {
        if (player != null)
        {
            player.StopPlayer();
        }
    }
    /// <summary>
    /// The finalizer disposes the player, which aborts its playback thread.
    /// </summary>
    ~FetalHeartSoundWrapper()
    {
        if (player != null)
        {
            player.Dispose();
        }
    }
    public void SetHeartRate(double FHR)
    {
        try
        {
            // The fractional part is truncated, so 139.9 becomes 139. A value of 0 or less stops
            // the beats.
            player.HeartRate = (int) FHR;
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
    public void SetVolume(int value)
    {
        try
        {
            player.Volume = value;
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
    public void Mute(bool mute)
    {
        try
        {
            // Muting maps to Play = false; the thread keeps running but stays silent.
            player.Play = !mute;
        }
        catch (Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }


}
