using System;

namespace NetCommonLib
{
    /// <summary>
    /// One exception or warning report, sent between client and server (XML) and written to the
    /// warning log.
    /// </summary>
    [Serializable]
    public class ExceptionData
    {
        public enum prio_enum
        {
            Fatal,
            Error,
            Warning,
            Trace
        }

        /// <summary>
        /// Receivers separated by '¤'; an empty first part means the report is for this process.
        /// </summary>
        public String mDestination = "";
        public DateTime mDateTime;
        public prio_enum mPriority;
        public String mText;
        public String mSource;
        public String mStack;
    }
}
