// Stand-in for SaveRestore.PlaybackManagerRef, the playback manager of the simulator (server host)
// program, which is not part of this code. It holds only the "performing playback" flag and a
// lock, and the events stored for playback (source, name, data) in a list, as there is no playback here.
using System.Collections.Generic;
using System.Threading;

namespace SaveRestore
{
    public class PlaybackManagerRef
    {
        public enum PlaybackSource
        {
            apiLog
        }

        private static PlaybackManagerRef sThis;
        private static readonly object sCreateLock = new object();
        private readonly object mLock = new object();
        private volatile bool mIsPerformingPlayback;

        public static PlaybackManagerRef sGet()
        {
            lock (sCreateLock)
            {
                if (sThis == null)
                    sThis = new PlaybackManagerRef();
                return sThis;
            }
        }

        public bool isPerformingPlayback()
        {
            return mIsPerformingPlayback;
        }

        public void setIsPerformingPlayback(bool aIsPerformingPlayback)
        {
            mIsPerformingPlayback = aIsPerformingPlayback;
        }

        public void doLock()
        {
            Monitor.Enter(mLock);
        }

        public void doUnlock()
        {
            Monitor.Exit(mLock);
        }

        public readonly List<KeyValuePair<string, string>> StoredEvents = new List<KeyValuePair<string, string>>();

        public void storeEvent(PlaybackSource aSource, string aName, string aData)
        {
            lock (StoredEvents)
                StoredEvents.Add(new KeyValuePair<string, string>(aSource + "." + aName, aData));
        }
    }
}
