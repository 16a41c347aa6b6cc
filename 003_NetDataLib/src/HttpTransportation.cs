/*
 * Subclass of SocketTransportation whose constructor only forwards the byte-array delegate to the
 * base. Its SendMessageTo and both Connect overrides throw System.Exception on every call.
 */
using System;
using System.Net;

namespace NetDataLib
{
    public class HttpTransportation : SocketTransportation
    {
        public HttpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }

        public override long SendMessageTo(byte[] aBuffer, Uri aUri)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override int Connect(Uri aUri, IPAddress aLocalEndpoint)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
		public override int Connect(Uri aUri)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
    }
}
