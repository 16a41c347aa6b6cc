using System;

namespace NetCommonLib
{
    /// <summary>
    /// Session values the server puts into its alive data. mLastPhysicalCheck holds UTC ticks as a
    /// string ("" for none); mUpdated asks the server to rebuild its alive data.
    /// </summary>
    public class AliveDataStorage
    {
        private static AliveDataStorage sThis;
        private static readonly object sLock = new object();

        public bool mUpdated = false;
        public String mLastPhysicalCheck = "";
        public String mMasterClientId = "";
        public String mServerUserId = "";

        public static AliveDataStorage get()
        {
            lock (sLock)
            {
                if (sThis == null)
                {
                    sThis = new AliveDataStorage();
                }
                return sThis;
            }
        }
    }
}
