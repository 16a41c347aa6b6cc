/*
 * Plays a heartbeat sound repeatedly on a background thread, with one beat per heart-rate period.
 * Nine preloaded SoundPlayers serve as volume levels 1 to 9. The Volume setter only records the
 * requested value, and the loop clamps it before picking a player. The thread starts in the
 * constructor, silent until Play is set. StopPlayer ends the loop through a locked flag, while
 * Dispose aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows;
using CtgMonitor.Properties;

namespace CtgMonitor
{
    public class HeartBeatPlayer : IDisposable
    {
        private int currentHR = 140; // in heartbeats per minute
        private int newVolume;
        /// <summary>
        /// 0 is silent; any other value n selects players[n-1].
        /// </summary>
        private int volume = 5; // 0 means no volume
        private readonly List<Stream> volumeSounds = new List<Stream>();
        private readonly List<SoundPlayer> players = new List<SoundPlayer>();
        readonly object stopLock = new object();
        public HeartBeatPlayer()
        {
            AddPlayer(Resources.CtgUltraSound1);
            AddPlayer(Resources.CtgUltraSound2);
            AddPlayer(Resources.CtgUltraSound3);
            AddPlayer(Resources.CtgUltraSound4);
            AddPlayer(Resources.CtgUltraSound5);
            AddPlayer(Resources.CtgUltraSound6);
            AddPlayer(Resources.CtgUltraSound7);
            AddPlayer(Resources.CtgUltraSound8);
            AddPlayer(Resources.CtgUltraSound9);
            // This only sets newVolume; the loop applies it on its first pass.
            Volume = 5;
            play = new Thread(PlaySounds);
            play.Name = "FetalHeartSoundThread";
            Play = false;
            // The flag is set before Start so the loop does not exit at once.
            PlayThread = true;
            play.Start();
        }
        private Thread play;
        private bool playThread;
        /// <summary>
        /// Reads and writes take the lock, so a stop request made from another thread is seen by
        /// the loop.
        /// </summary>
        private bool PlayThread
        {
            get { lock (stopLock) return playThread; }
            set { lock (stopLock) playThread = value; }
        }
        public void StopPlayer()
        {
            if (play.IsAlive)
            {
                PlayThread = false;
            }
        }

        #region IDisposable Members
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the disposing path aborts the thread; a finalizer-driven call just marks the object
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!this.disposed)
            {
                if(disposing)
                {
                    play.Abort();
                }
                this.disposed = true;
            }
        }
        ~HeartBeatPlayer()
        {
            this.Dispose(false);
        }
        #endregion

        /// <summary>
        /// Load reads the whole sound up front, so PlaySync does not wait on loading during a beat.
        /// </summary>
        private void AddPlayer(Stream sound)
        {
            SoundPlayer player = new SoundPlayer(sound);
            player.Load();
            players.Add(player);
        }
        private void PlaySounds()
        {
            try
            {
                while (PlayThread)
                {
                    // Ticks divided by 10000 gives milliseconds.
                    long begin = DateTime.Now.Ticks/10000;
                    // set up new volume.
                    if (newVolume != volume)
                    {
                        // Clamps the request to 0..players.Count. With 9 players, 12 becomes 9 and
                        // -3 becomes 0.
                        if (newVolume < 0)
                        {
                            volume = 0;
                        }
                        else if (newVolume > players.Count  )
                        {
                            volume = players.Count;
                        } 
                        else
                        {
                            volume = newVolume;
                        }
                    }
                    // The rate is read once so the play check and the period use the same value.
                    int hr = currentHR;
                    // A rate of zero or less means no beat, so nothing plays.
                    if ((volume > 0) && Play && (hr > 0))
                    {
                        players[volume-1].PlaySync();
                    }
                    long end = DateTime.Now.Ticks/10000;

                    // The period is 60000/hr ms minus the time spent playing. At 140 bpm a 150 ms
                    // sound leaves 428-150 = 278 ms of sleep. At rate 0 the loop polls every 100
                    // ms. A sound longer than the period gives zero sleep.
                    long sleepTime = (hr > 0 ? 60000/hr : 100) - (end - begin);
                    if (sleepTime < 0)
                    {
                        sleepTime = 0;
                    }
                    Thread.Sleep(new TimeSpan(0,0,0,0,(int)sleepTime));
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #region public properties.

        /// <summary>
        /// The getter returns the applied volume, which lags a set until the next loop pass and may
        /// be clamped.
        /// </summary>
        public int Volume
        {
            get
            {
                return volume;
            }
            set
            {
                newVolume = value;
            }
        }
        public int HeartRate
        {
            set
            {
                if (currentHR != value)
                {
                    currentHR = value;
                }
            }
        }
        public bool Play
        {
            get;
            set;
        }
        #endregion
    }
}
