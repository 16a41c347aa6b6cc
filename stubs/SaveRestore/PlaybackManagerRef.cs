// Stand-in for SaveRestore.PlaybackManagerRef, the playback manager of the simulator (server host)
// program, which is not part of this code. It holds only the "performing playback" flag and a
// lock; events stored for playback are not kept, as there is no playback here.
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

        public void storeEvent(PlaybackSource aSource, string aName, string aData)
        {
        }
    }
}
