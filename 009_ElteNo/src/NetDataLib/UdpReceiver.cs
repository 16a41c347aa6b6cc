/*
 * A receive-only UDP endpoint: Connect binds through the base class with a zero local address, and
 * sending is refused.
 */
using System.Net;

namespace NetDataLib
{
    public class UdpReceiver : UdpTransportation
    {
        private SocketReceiver mSocketReceiver;

        public UdpReceiver(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }
        public override int Connect(System.Uri aUri)
        {
            return Connect(aUri, new System.Net.IPAddress(0));
        }

        /// <summary>
        /// Returns 0 bytes sent instead of throwing.
        /// </summary>
        public override long SendMessageTo(byte[] aBuffer, System.Uri aUri)
        {
            System.Console.WriteLine("This method is not applicable for a UDP receiver.");
            return 0;
        }
    }
}
