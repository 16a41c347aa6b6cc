/*
 * Carries one message payload with its metadata (name, content type, layout, formatter, ordering
 * flag, sequence range and receivers), holding the payload as a string that GetBinary and
 * SetBinary convert to and from bytes.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace NetDataLib
{
    [Serializable]
    public class ContentsData
    {
        public String mName;
        // - untyped (base64)
        // - xml
        // - binary
        public ContentsType mType;
        // - typedarray
        // - namedvalues
        public LayoutKind mLayoutKind;

        // - BINARY
        // - XML
        public FormatterType mFormatterType;
		public String mFormatterVersion;


        // - true
        // - false
        public Boolean mOrderIsCritical;

        // forward or reverse
        public int mSequenceNumber;
        public int mSequenceEndNumber;

        public String mData;
        public String[] mReceivers;

        /// <summary>
        /// Text starting with "&lt;?" is returned as its UTF-8 bytes; any other text is decoded as
        /// base64. A null mData reaches Convert.FromBase64String and throws ArgumentNullException.
        /// </summary>
        public Byte[] GetBinary()
        {
            if (mData != null && mData.StartsWith("<?"))  // Convert.FromBase64String cannot take strings starting with "<?"
            {
                return Encoding.UTF8.GetBytes(mData);
            }
            return Convert.FromBase64String(mData);
        }

        public int SetBinary(byte[] aData)
        {
            mData = Convert.ToBase64String(aData);
            return 0;
        }
    }
}
