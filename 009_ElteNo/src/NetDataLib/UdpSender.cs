/*
 * Sends framed byte messages as UDP datagrams through one socket per destination, kept in a
 * dictionary keyed by endpoint. Connect records the link name and URI, then CreateMultiSockets
 * builds sockets in one of three modes: a single local broadcast socket, a single directed socket,
 * or one socket per active IPv4 adapter address for subnet broadcast or multicast. SendMessage and
 * SendLegacyMessage differ only in framing; both split the frame into mMaxPacketSize chunks and
 * send every chunk through every socket. CloseSocket shuts down and closes them all and clears the
 * ready flags.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Generic;

namespace NetDataLib
{
    public class UdpSender : UdpTransportation
    {
        /// <summary>
        /// The key is the destination endpoint in broadcast and directed modes. In multicast mode
        /// it is only a unique placeholder, because sends then go to mHostingMulticastIpEp.
        /// </summary>
        private Dictionary<IPEndPoint, Socket> mMultiSockets = new Dictionary<IPEndPoint, Socket>();  //for multicast (hosting) and for broadcast to x networks (not used)
        /// <summary>
        /// Holds the endpoint parsed from the last URI given to CreateMultiSockets;
        /// ReCreateMultiSockets rebuilds from it, and multicast sends target it.
        /// </summary>
        private IPEndPoint mHostingMulticastIpEp;

        //for (local) IHM mode
        private bool mUseLocalBroadcast;

        public UdpSender()
            : base(null)
        {
        }

        //for (local) IHM mode
        public bool UseLocalBroadcast { get { return mUseLocalBroadcast; } set { mUseLocalBroadcast = value; } }

        /// <summary>
        /// The second argument is ignored; both overloads end in the one-argument Connect.
        /// </summary>
        public override int Connect(Uri aUri, IPAddress aEndPoint)
        {
            return (Connect(aUri));
        }

        public override int Connect(Uri aUri)
        {
            try
            {
                if (mLinkData == null) mLinkData = new LinkData(); // To avoid: System.NullReferenceException: Object reference not set to an instance of an object.
                // mName joins the lowercased local host name and the URI text with a space;
                // mUriList holds just that one URI.
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                mLinkData.mUriList[0] = aUri.ToString();

                // In case we have to bind more than once
                CloseSocket();

                // Any exception raised here, such as FormatException for a non-numeric host or the
                // ApplicationException for a wrong broadcast address, ends in the catch and yields
                // -1. Per-address socket errors are caught inside the loop instead.
                CreateMultiSockets(aUri);

                Console.WriteLine("UDP send socket bound: " + aUri.ToString());
                mIsReadyToSend = true;

                return 0; //connect operation succeeded
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Unexpected error when binding UDP socket");
            }

            return -1; //connect operation failed
        }

        //To call when a change has been detected in the network between Manikin AND Client
        public void ReCreateMultiSockets()
        {
            // Requires an earlier Connect that got far enough to set mHostingMulticastIpEp;
            // otherwise ToString on the null field throws, and unlike Connect this method has no
            // catch.
            CreateMultiSockets(new Uri("udp://" + mHostingMulticastIpEp.ToString()));
        }

        /* Work done to handle multiple network adapters (bug 4914) ************************************************** */
        private void CreateMultiSockets(Uri aUri)
        {
            // Closes sockets left from an earlier call. When the ready flags are already false,
            // this returns 1 and leaves the old dictionary untouched, and the fresh dictionary
            // below then replaces it.
            CloseSocket();

            //cleanup multisockets dictionary
            mMultiSockets = new Dictionary<IPEndPoint, Socket>();

            // fetching all interfaces to add mulitple sockets for multiple IP adress to bind
            NetworkInterface[] allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            // allAddresses and allProperties are parallel lists: entry n of allProperties is the
            // IPv4 mask of entry n of allAddresses, and the loop below pairs them through i2.
            List<IPAddress> allAddresses = new List<IPAddress>();  //i still store to store multicast messages on all sockets
            List<IPAddress> allProperties = new List<IPAddress>();  //i still store to store multicast messages on all sockets

            foreach (NetworkInterface i in allInterfaces)
            {
                // Only interfaces that are up, and only their IPv4 unicast addresses, are
                // collected, because every socket created here is InterNetwork.
                if (i.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation addr in i.GetIPProperties().UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            allAddresses.Add(addr.Address);
                            allProperties.Add(addr.IPv4Mask);  //for broadcast only
                        }
                    }
                }
            }

            ResolveUDPAddressType(aUri.Host);
            // The host must be a literal IP address; a name such as localhost makes Parse throw
            // FormatException.
            IPAddress hostingMulticastIpAddr = IPAddress.Parse(aUri.Host);
            mHostingMulticastIpEp = new IPEndPoint(hostingMulticastIpAddr, aUri.Port);
            int i2 = 0;  //for fake port!
            IPAddress listenIPAddr;

            // Modes are tried in this order: local broadcast takes precedence over directed UDP,
            // and per-adapter sockets are built only when both are off.
            if (mUseLocalBroadcast)
            {
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mSocket.Ttl = 0;  //local usage only!
                mSocket.EnableBroadcast = true;

                IPAddress localBroadcastIpAddr = IPAddress.Parse(aUri.Host.ToString());
                if (localBroadcastIpAddr.ToString() != IPAddress.Broadcast.ToString()) throw new ApplicationException("Error: the Uri of the local broadcast address should be IPAddress.Broadcast");
                IPEndPoint localBroadcastIpEp = new IPEndPoint(localBroadcastIpAddr, aUri.Port);
                mMultiSockets.Add(localBroadcastIpEp, mSocket);
            }
            else if (UseDirectedUDP)
            {
                // A single socket keyed by the remote endpoint from the URI, so sends go straight
                // to that host and port.
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                IPAddress remoteDirectedUDPIpAddr = IPAddress.Parse(aUri.Host.ToString());
                IPEndPoint remoteDirectedUDPIpEp = new IPEndPoint(remoteDirectedUDPIpAddr, aUri.Port);
                mMultiSockets.Add(remoteDirectedUDPIpEp, mSocket);
            }
            else
            {

                // Each address gets its own socket; a failure for one address is traced and the
                // loop moves on to the next.
                foreach (IPAddress addr in allAddresses)
                {
                    try
                    {
                        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                        if (UseMulticastUDP)
                        {
                            // In multicast mode the socket binds to this adapter's address so that
                            // the group membership below is joined on that interface; otherwise it
                            // binds to any address.
                            listenIPAddr = addr;  //for multicast only
                        }
                        else
                        {
                            listenIPAddr = IPAddress.Any;
                        }

                        IPEndPoint mSocketIpEp = new IPEndPoint(listenIPAddr, 0);

                        byte[] localIpAddrBytes;
                        if (allProperties[i2] != null)
                        {
                            localIpAddrBytes = allProperties[i2].GetAddressBytes();
                        }
                        else
                        {
                            if (allAddresses.Count > 1 && mSocketIpEp.Address == IPAddress.Loopback) continue; //local wifi

                            localIpAddrBytes = IPAddress.Parse("255.255.255.0").GetAddressBytes();
                        }

                        byte[] addrBytes = addr.GetAddressBytes();

                        for (int j = 0; j < localIpAddrBytes.Length; j++)
                        {
                            localIpAddrBytes[j] = (byte)(~localIpAddrBytes[j] | addrBytes[j]);
                        }

                        IPAddress localBroadcastIpAddr = new IPAddress(localIpAddrBytes);
                        IPEndPoint localBroadcastIpEp = new IPEndPoint(localBroadcastIpAddr, aUri.Port);

                        i2++;

                        mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                        // Broadcast permission is needed to SendTo a subnet broadcast address;
                        // multicast sockets do without it.
                        if (!UseMulticastUDP) mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

                        mSocket.Bind(mSocketIpEp);

                        // In broadcast mode, two addresses on one subnet produce the same
                        // broadcast endpoint, and only the first of their sockets is stored.
                        if (UseMulticastUDP)
                        {
                            // Joins the URI's group on the interface given by listenIPAddr. The
                            // key new IPAddress(i2) turns the counter into a distinct address, so
                            // each socket gets its own entry.
                            MulticastOption ml = new MulticastOption(hostingMulticastIpAddr, listenIPAddr);
                            mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, ml);
                            mMultiSockets.Add(new IPEndPoint(new IPAddress(i2), aUri.Port), mSocket);
                        }
                        else if (!mMultiSockets.ContainsKey(localBroadcastIpEp)) mMultiSockets.Add(localBroadcastIpEp, mSocket);
                    }
                    catch (Exception ex)
                    {
                        ClientWarningManager.get().reportTrace("Failed creating multicast socket(s). Exception: " + ex.Message);
                    }
                }
            }

            // Set even when no socket was created; sends then loop over an empty dictionary and
            // return 0.
            mIsReadyToSend = true;
        }
        /* ******************************************************************************************************************* */

        public long SendLegacyMessage(byte[] aBuffer)
        {
            // Unlike the TCP sender, a link that is not ready throws here, outside the try, so the
            // caller sees it; errors during sending are swallowed and return 0.
            if (!IsReadyToSend()) throw new Exception("UDP connection not ready");

            try
            {
                byte[] aPacketPlusBuffer = SocketReceiver.BuildLegacyPacketFrameFromData(aBuffer);
                // Splits the frame into datagrams of at most mMaxPacketSize bytes. A 185-byte
                // frame with a size of 9 gives 20 full chunks plus a remnant of 5, so 21
                // datagrams, the last one 5 bytes long.
                int aRemnantBytes = aPacketPlusBuffer.Length % mMaxPacketSize;
                int howmanyPackets = aPacketPlusBuffer.Length / mMaxPacketSize;
                if (aRemnantBytes > 0) howmanyPackets++;

                int result = 0;
                foreach (KeyValuePair<IPEndPoint, Socket> item in mMultiSockets)
                {
                    Socket sock = item.Value;
                    // In multicast mode every chunk goes to the group endpoint, whatever the key;
                    // other modes send to the key itself.
                    IPEndPoint epToTarget = UseMulticastUDP ? mHostingMulticastIpEp : item.Key;

                    // result is reset for each socket, so the return value is the byte count sent
                    // through the last socket in dictionary order, not a total.
                    result = 0;
                    for (int index = 1; index <= howmanyPackets; index++)
                    {
                        int start = (index - 1) * mMaxPacketSize;
                        int length = mMaxPacketSize;
                        if (index == howmanyPackets)
                        {
                            if (aRemnantBytes == 0) //exact match! ex: 180/9 = 20
                            {
                            }
                            else
                            {
                                length = aRemnantBytes;
                            }
                        }
                        int resultTmp = sock.SendTo(aPacketPlusBuffer, start, length, SocketFlags.None, epToTarget);
                        result += resultTmp; //monitoring purpose only
                    }
                }
                return result;
            }
            catch (Exception) { }

            return 0;
        }

        public override long SendMessage(byte[] aBuffer)
        {
            if (!IsReadyToSend()) throw new Exception("UDP connection not ready");

            try
            {
                // Uses the same frame builder as TcpClient.SendMessage, followed by the same
                // chunking and per-socket loop as SendLegacyMessage.
                byte[] aPacketPlusBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                int aRemnantBytes = aPacketPlusBuffer.Length % mMaxPacketSize;
                int howmanyPackets = aPacketPlusBuffer.Length / mMaxPacketSize;
                if (aRemnantBytes > 0) howmanyPackets++;

                int result = 0;
                foreach (KeyValuePair<IPEndPoint, Socket> item in mMultiSockets)
                {
                    Socket sock = item.Value;
                    IPEndPoint epToTarget = UseMulticastUDP ? mHostingMulticastIpEp : item.Key;

                    result = 0;
                    for (int index = 1; index <= howmanyPackets; index++)
                    {
                        int start = (index - 1) * mMaxPacketSize;
                        int length = mMaxPacketSize;
                        if (index == howmanyPackets)
                        {
                            if (aRemnantBytes == 0) //exact match! ex: 180/9 = 20
                            {
                            }
                            else
                            {
                                length = aRemnantBytes;
                            }
                        }
                        int resultTmp = sock.SendTo(aPacketPlusBuffer, start, length, SocketFlags.None, epToTarget);
                        result += resultTmp; //monitoring purpose only
                    }
                }
                return result;
            }
            catch (Exception) { }

            return 0;
        }

        /// <summary>
        /// Returns 0 after closing, 1 when neither ready flag is set (the sockets are then left as
        /// they are), and -1 when a close throws.
        /// </summary>
        public override int CloseSocket()
        {
            try
            {
                // Both flags are cleared before any socket is closed, so a close that throws still
                // leaves the sender marked not ready.
                if (IsReadyToSend() || IsReadyToReceive())
                {
                    mIsReadyToSend = false;
                    mIsReadyToReceive = false;

                    foreach (KeyValuePair<IPEndPoint, Socket> item in mMultiSockets)
                    {
                        Socket socket = item.Value;
                        try
                        {
                            socket.Shutdown(SocketShutdown.Both);
                        }
                        catch (SocketException)
                        {
                            // Unconnected datagram sockets cannot be shut down; they are still closed below.
                        }
                        socket.Close();
                    }

                    mMultiSockets.Clear();

                    return 0; //was ok!
                }

                return 1; //nothing to close
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Unexpected error when closing UDP socket");
            }

            return -1; //trouble closing socket! 
        }
    }
}
