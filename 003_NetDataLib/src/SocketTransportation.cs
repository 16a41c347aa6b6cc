/*
 * Base class for socket transports: it holds the shared link data, the packet-size limit, the
 * ready flags and one socket, while subclasses supply Connect and the real send. Received data
 * flows from a SocketReceiver's async completion into OnRead, which passes each chunk to the
 * delegate given at construction and then re-arms the receiver. A read that yields no bytes on a
 * still-connected socket parks the receiver in a shared list. A one-shot timer then runs
 * CheckConnections, which sends an empty probe and re-arms only the receivers whose socket is
 * still connected. SendDataPacket serializes a packet and reports failure when SendMessage sends
 * fewer bytes than the serialized size.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace NetDataLib
{
    public abstract class SocketTransportation : ITransportation
    {
        /// <summary>
        /// -1 means unset until a subclass constructor or SetMaxPacketSize assigns a value.
        /// </summary>
        protected int mMaxPacketSize = -1;
        protected LinkData mLinkData = new LinkData();
        protected ByteArrayFromDelegate mByteArrayFromDelegate;

        protected bool mEncryption;
        protected bool mIsReadyToSend;
        protected bool mIsReadyToReceive;
        protected Socket mSocket;

        /// <summary>
        /// The timer is created disabled and never repeats. OnRead arms it for one second when the
        /// first receiver is parked.
        /// </summary>
        private System.Threading.Timer mTimer;
        /// <summary>
        /// Holds receivers whose last completion delivered no bytes. It is also the lock object
        /// shared by OnRead and the timer callback.
        /// </summary>
        private List<SocketReceiver> mServerList = new List<SocketReceiver>();
        public abstract int Connect(Uri aUri, IPAddress aLocalEndpoint);
        public abstract int Connect(Uri aUri);

        public SocketTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
        {
            mByteArrayFromDelegate = aByteArrayFromDelegate;
            mTimer = new System.Threading.Timer(CheckConnections, null, Timeout.Infinite, Timeout.Infinite);
        }
        public int AddServiceData(ServiceData aServicedata)
        {
            if (aServicedata == null)
            {
                return -1;
            }
            // New entries are prepended: with [A, B], adding C yields [C, A, B].
            ServiceData[] services = mLinkData.mServiceDataList;
            if (services != null)
            {
                //extend array
                mLinkData.mServiceDataList = new ServiceData[services.Length + 1];
                services.CopyTo(mLinkData.mServiceDataList, 1);
            }
            else
            {
                mLinkData.mServiceDataList = new ServiceData[1];
            }
            mLinkData.mServiceDataList[0] = aServicedata;
            return 0;
        }

        public int GetMaxPacketSize()
        {
            return mMaxPacketSize;
        }

        public ProtocolType GetProtocolType()
        {
            // Without a socket the result is IP, so SetMaxPacketSize then skips the UDP cap.
            if (mSocket != null)
            {
                return mSocket.ProtocolType;
            }
            return ProtocolType.IP;
        }
        public void SetMaxPacketSize(int aMaxPacketSize)
        {
            if (GetProtocolType() == ProtocolType.Udp)
            {
                // 65507 is the largest IPv4 UDP payload: 65535 minus a 20-byte IP header and an
                // 8-byte UDP header.
                if (aMaxPacketSize > 65507)
                {
                    aMaxPacketSize = 65507;
                }
            }
            // The 2048 floor applies after the cap and on every protocol. For example, 1000
            // becomes 2048, and 70000 on UDP becomes 65507.
            if (aMaxPacketSize < 1024 * 2)
            {
                aMaxPacketSize = 1024 * 2;
            }
            mMaxPacketSize = aMaxPacketSize;
        }
        public virtual bool IsConnected()
        {
            return (mSocket != null) && mSocket.Connected;
        }
        public bool IsReadyToReceive()
        {
            return mIsReadyToReceive;
        }
        public bool IsReadyToSend()
        {
            return mIsReadyToSend;
        }
        public LinkData GetLinkData()
        {
            return mLinkData;
        }

        public string[] GetUriList()
        {
            if (mLinkData == null) return null;
            return mLinkData.mUriList;
        }

        public void SetUriList(string[] aUri)
        {
            if (mLinkData == null)
            {
                mLinkData = new LinkData();
            }
            mLinkData.mUriList = aUri;
        }

        public EndPoint GetLocalEndPoint()
        {
            // Requires a socket; with mSocket null this throws.
            return mSocket.LocalEndPoint;
        }
        public virtual int CloseConnection()
        {
            return CloseSocket();
        }
        public virtual int CloseSocket()
        {
            try
            {
                // Returns 0 when the socket was closed, 1 when neither flag was set, and -1 when
                // closing threw. The flags are cleared before the socket calls, so they stay false
                // even if closing fails.
                if (IsReadyToSend() || IsReadyToReceive())
                {
                    mIsReadyToSend = false;
                    mIsReadyToReceive = false;
                    if (mSocket.ProtocolType != ProtocolType.Udp) // Linux refuses it for UDP, and the socket stayed bound
                        mSocket.Shutdown(SocketShutdown.Both);
                    mSocket.Close();

                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unexpected error when closing UDP socket");
            }
            return -1;
        }

        #region Callback methods

        public virtual void OnAccept(IAsyncResult aAsyncResult)
        {
            Console.WriteLine("OnAccept method not implemented.");
        }

        public virtual void OnClose(IAsyncResult aAsyncResult)
        {
            Console.WriteLine("OnClose method not implemented.");
        }

        public virtual void OnConnect(IAsyncResult aAsyncResult)
        {
            Console.WriteLine("OnConnect method not implemented.");
        }

        public virtual void OnRead(IAsyncResult aAsyncResult)
        {
            SocketReceiver receiver = (SocketReceiver)aAsyncResult.AsyncState;
            // With no delegate the receiver is never re-armed, so reading on it stops after this
            // completion.
            if (mByteArrayFromDelegate != null)
            {
                int moreFlag = 0;
                int totalTcpPacketSize = 0;
                // Drains every chunk the receiver reports as pending. A null chunk ends the loop
                // early, keeping the last moreFlag.
                do
                {
                    byte[] theBytes = receiver.GetReceivedData(aAsyncResult, out moreFlag);
                    if (theBytes == null) break;
                    totalTcpPacketSize += theBytes.Length;
                    mByteArrayFromDelegate(theBytes, receiver.GetSocket().LocalEndPoint, receiver.remoteEndPoint);
                } while (moreFlag != 0);

                if (receiver.GetSocket().Connected)
                {
                    // A completion that delivered no bytes on a still-connected socket is not
                    // re-armed at once. The receiver waits until CheckConnections has probed the
                    // link.
                    if (totalTcpPacketSize <= 0)
                    {
                        lock (mServerList)
                        {
                            if (mServerList.Contains(receiver) == false)
                            {
                                mServerList.Add(receiver);
                                // Only the change from an empty list to one entry starts the
                                // timer. Receivers parked later join the batch that the pending
                                // tick handles.
                                if (mServerList.Count == 1)
                                {
                                    mTimer.Change(1000, Timeout.Infinite);
                                }
                            }
                        }                        
                    }
                    else
                    {
                        receiver.SetupReceiveDataCallback(moreFlag);
                    }
                }
            }
        }

        /// <summary>
        /// Probes the link with an empty message; parked receivers resume listening only if their
        /// socket is still connected after the probe. The list is cleared either way.
        /// </summary>
        private void CheckConnections(object state)
        {
            // The lock is held across the probe and the Clear so OnRead cannot park a receiver
            // that would be cleared without being checked. Receivers whose socket dropped are
            // removed and no longer read.
            byte[] messageArray = new byte[0];
            lock (mServerList)
            {
                SendMessage(messageArray);
                foreach (SocketReceiver receiver in mServerList)
                {
                    if (receiver.GetSocket().Connected)
                    {
                        receiver.SetupReceiveDataCallback(0);
                    }
                }
                mServerList.Clear();
            }
        }

        public virtual void OnWrite(IAsyncResult aAsyncResult)
        {
            Console.WriteLine("OnWrite method not implemented.");
        }

        #endregion Callback methods

        #region Send methods

        public virtual long SendDataPacket(DataPacket aDataPacket)
        {
            if (!IsReadyToSend())
            {
                return -1;
            }
            byte[] messageArray = DataSerialization.SerializePacket(aDataPacket);
            long messageSize = messageArray.Length;

            // The base SendMessage returns 0, so any non-empty packet yields -2 unless a subclass
            // overrides it. The results are -1 when not ready, -2 on a short send, and otherwise
            // the serialized size.
            if (messageSize > SendMessage(messageArray))
            {
                return -2;
            }

            return messageSize;
        }

        public virtual long SendMessage(byte[] aBuffer)
        {
            Console.WriteLine("Transportation send method not implemented.");
            return 0;
        }

        public virtual long SendMessageTo(byte[] aBuffer, Uri aUri)
        {
            Console.WriteLine("Transportation send method not implemented.");
            return 0;
        }

        #endregion Send methods

        #region Crypto methods

        /// <summary>
        /// Both crypto methods return null unless a subclass overrides them.
        /// </summary>
        public virtual byte[] Decrypt(byte[] aBuffer)
        {
            Console.WriteLine("Transportation send method not implemented.");

            return null;
        }
        public virtual byte[] Encrypt(byte[] aBuffer)
        {
            Console.WriteLine("Transportation send method not implemented.");

            return null;
        }

        #endregion
    }
}
