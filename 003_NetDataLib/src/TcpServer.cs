/*
 * Runs a TCP listener that accepts clients and broadcasts each outgoing message to every connected
 * one. Connect binds and listens on the URI's host and port, fills in the link description and
 * posts the first asynchronous accept. Each accept callback posts the next accept and adds the new
 * socket to the shared client list. SendMessage frames the payload and writes it to each listed
 * client, dropping any whose send fails; both paths lock the list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using NetCommonLib;

namespace NetDataLib
{
    public class TcpServer : TcpTransportation
    {
        /// <summary>
        /// Accepted clients. Accept callbacks add to this list on pool threads while SendMessage
        /// walks it and removes entries, so every access locks the list itself.
        /// </summary>
        private List<SocketReceiver> mClientsList = new List<SocketReceiver>();

        public TcpServer(ByteArrayFromDelegate aByteArrayFromDelegate) :
            base(aByteArrayFromDelegate)
        {
        }

        public void CreateNewReceiveConnection(Socket aSocket)
        {
            lock (mClientsList)
            {
                SocketReceiver clientSocket = new SocketReceiver(aSocket, this, true);
                Console.WriteLine("TCP client {0}, joined", clientSocket.GetSocket().RemoteEndPoint);
                mClientsList.Add(clientSocket);
            }
        }

        /// <summary>
        /// Callback for BeginAccept. The listening socket arrives in AsyncState, so this same
        /// method can keep the accept loop going.
        /// </summary>
        public void OnConnectRequestFromClient(IAsyncResult aAsyncResult)
        {
            Socket serverSocket = (Socket)aAsyncResult.AsyncState;
            try
            {
                // Posted first, so a client that fails below does not end accepting; once the
                // listening socket is closed it throws ObjectDisposedException instead.
                serverSocket.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), serverSocket);
                CreateNewReceiveConnection(serverSocket.EndAccept(aAsyncResult));
            }
            catch (ObjectDisposedException)
            {
                // the listening socket was closed: accepting ends here
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "TCP client accept failed");
            }
        }


        /// <summary>
        /// The endpoint argument is ignored; binding uses only the URI.
        /// </summary>
        public override int Connect(Uri aUri, IPAddress aEndPoint)
        {
            return Connect(aUri);
        }
        /// <summary>
        /// Returns 0 once the socket is listening and accepting, and -1 after reporting any
        /// failure, such as a host that IPAddress.Parse rejects because it is not an IP literal, or
        /// an address already in use.
        /// </summary>
        public override int Connect(Uri aUri)
        {
            try
            {
                if (mSocket == null)
                {
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    CloseSocket();
                }
                IPAddress IP_Addr = IPAddress.Parse(aUri.Host);
                IPEndPoint endPoint = new IPEndPoint(IP_Addr, aUri.Port);
                // ReuseAddress lets a restart bind a port that earlier connections still hold in
                // TIME_WAIT.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                mSocket.Bind(endPoint);
                // Up to 10 pending connections can queue before they are accepted.
                mSocket.Listen(10);
                if (mLinkData == null)
                {
                    mLinkData = new LinkData();
                }
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                // The advertised URI is the given one with its host text replaced by the parsed
                // address's string form.
                mLinkData.mUriList[0] = (aUri.ToString().Replace(aUri.Host, endPoint.Address.ToString()));


                mSocket.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), mSocket);

                Console.WriteLine("TCP socket bound: " + aUri.ToString());
                // Both flags are set only after the accept loop has started, and SendMessage
                // checks IsReadyToSend before it touches the client list.
                mIsReadyToReceive = true;
                mIsReadyToSend = true;

                return 0;

            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Server connect failed!");
            }

            return -1;
        }

        private Int64 SendMessageIfMatchingReceiver(byte[] aBuffer, Uri aUri, Socket aSocket)
        {
            if (mSocket.Connected == false)
                return 0;
            if (aUri.ToString().CompareTo(aSocket.RemoteEndPoint.ToString()) != 0) //This is not our receiver
                return 0;
            if (aUri.ToString().Length != 0)   //Sending to inproper destionation
                return 0;

            Int64 theBytesSend = 0;
            try
            {
                // Uses the same framing as the broadcast in SendMessage.
                byte[] theBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                theBytesSend = aSocket.Send(theBuffer, theBuffer.Length, SocketFlags.None);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "TCP send message failed");
            }
            return theBytesSend;
        }

        public override Int64 SendMessage(byte[] aBuffer)
        {
            Int64 theBytesSent = 0;
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return theBytesSent;		//Still some trouble with this connection
            }

            lock (mClientsList)
            {
                // Walks backwards so that removing the failed entry at i - 1 does not shift the
                // entries still to be visited. With three clients and the middle one failing,
                // index 0 is still reached next.
                for (int i = mClientsList.Count; i > 0; i--)
                {
                    SocketReceiver theReceiver = mClientsList[i - 1];
                    Socket theSocket = theReceiver.GetSocket();
                    try
                    {
                        byte[] theBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);

                        // Throwing here sends a disconnected socket through the same catch path,
                        // so it is closed and dropped like a failed send.
                        if (!theSocket.Connected)
                        {
                            throw new Exception("Client disconnected!");
                        }
                        // The total adds up the bytes sent to every client: two clients that each
                        // take a 20-byte frame give 40.
                        theBytesSent += theSocket.Send(theBuffer);
                    }
                    catch (Exception e)
                    {
                        String endPointString = "(endpoint was null)";
                        if (theSocket != null && theSocket.RemoteEndPoint != null)
                        {
                            endPointString = theSocket.RemoteEndPoint.ToString();
                        }
                        ClientWarningManager.get().reportException(e, "TCP send to client "+endPointString+" failed");
                        if (theSocket != null)
                        {
                            theSocket.Close();
                        }
                        mClientsList.Remove(theReceiver);
                    }
                }
            }
            // The result is zero when there are no clients or every send failed.
            return theBytesSent;
        }
    }
}
