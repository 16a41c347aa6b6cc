/*
 * Sends framed byte messages over a TCP socket held by the TcpTransportation base and reports
 * failures to ClientWarningManager instead of throwing.
 */
using System;

using System.Net;
using System.Net.Sockets;


namespace NetDataLib
{
    public class TcpClient : TcpTransportation
    {
        private SocketReceiver mSocketReceiver;

        public TcpClient(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }

        /// <summary>
        /// Connects through the two-argument overload, passing IPAddress.Any as the second
        /// argument.
        /// </summary>
        public override int Connect(Uri aUri)
        {
            return Connect(aUri, IPAddress.Any);
        }
       
        /// <summary>
        /// Returns the byte count that Socket.Send reported, or 0 when the link is not ready, the
        /// socket is not connected, or sending throws. A failure also shuts the socket down in both
        /// directions and closes it, so that socket cannot be used again.
        /// </summary>
        public override long SendMessage(byte[] aBuffer)
        {
            long result = 0;

            //  Check if connect command has completed.
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return result;
            }

            try
            {
                // Prepend packet header to one message
                byte[] aPacketPlusBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);

                // Send message
                if (mSocket.Connected) result = mSocket.Send(aPacketPlusBuffer, aPacketPlusBuffer.Length, SocketFlags.None);
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "TCP send message to server failed: " + ex.Message);

                // Close server side

                try
                {
                    mSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                mSocket.Close();
            }

            return result;
        }
    }
}
