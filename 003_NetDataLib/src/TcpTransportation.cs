/*
 * Abstract socket transport that forwards its byte-array delegate to SocketTransportation and
 * leaves both Connect overloads for concrete subclasses to implement.
 */
using System;
using System.Net;
using System.Net.Sockets;
using NetCommonLib;

namespace NetDataLib
{
    public abstract class TcpTransportation : SocketTransportation
    {
        public TcpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate) :
            base(aByteArrayFromDelegate)
        {
        }

        public abstract override int Connect(Uri aUri, IPAddress aLocalEndpoint);
		public abstract override int Connect(Uri aUri);
    }
}
