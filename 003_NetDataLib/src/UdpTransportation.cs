/*
 * The UDP transport layer: the abstract base classifies a target address as multicast, directed
 * unicast or broadcast, and UdpSender builds send sockets from that and splits framed messages
 * into datagrams. Connect records link data, then CreateMultiSockets classifies the target through
 * ResolveUDPAddressType. It fills mMultiSockets, a map from destination endpoint to socket, using
 * the IPv4 addresses of interfaces that are up. Both send methods walk that map and send every
 * datagram through each socket: to the shared target endpoint for multicast, otherwise to each
 * key. Closing shuts down and closes every mapped socket and empties the map, so Connect or
 * ReCreateMultiSockets must run again before sending.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Configuration;


namespace NetDataLib
{
    public abstract class UdpTransportation : SocketTransportation
    {
        /// <summary>
        /// When both flags are false, CreateMultiSockets takes its per-interface subnet broadcast
        /// path (unless UseLocalBroadcast is set).
        /// </summary>
        private bool mUseMulticastUDP = false;
        private bool mUseDirectedUDP = false;
        /// <summary>
        /// When set, a target equal to the alive-link address clears both flags in
        /// ResolveUDPAddressType.
        /// </summary>
        private bool mBroadcastAliveData;

        public abstract override int Connect(Uri aUri, IPAddress aLocalEndpoint);
        public abstract override int Connect(Uri aUri);

        public bool UseMulticastUDP
        {
            get { return mUseMulticastUDP; }
            set { mUseMulticastUDP = value; }
        }

        public bool UseDirectedUDP
        {
            get { return mUseDirectedUDP; }
            set { mUseDirectedUDP = value; }
        }
        private string mAliveLinkURI = "";

        public UdpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate) : base(aByteArrayFromDelegate)
        {
            // Starts at the UDP payload limit; SetMaxPacketSize can lower it, but not below 2048.
            mMaxPacketSize = 65507;
            try
            {
                // bool.Parse throws on text other than true or false. The catch then leaves alive
                // broadcasting off and mAliveLinkURI empty, because the second setting is never
                // read.
                string aliveflag = ConfigurationManager.AppSettings.Get("BroadcastAliveData");
                if (aliveflag != null)
                {
                    mBroadcastAliveData = bool.Parse(aliveflag);
                }
                mAliveLinkURI = ConfigurationManager.AppSettings.Get("AliveLinkUri");
                if ((mAliveLinkURI == null) || (mAliveLinkURI.Length == 0))
                {
                    // Used when the AliveLinkUri setting is missing or empty.
                    mAliveLinkURI = "udp://224.168.100.9:15000/"; //default monitor address
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Unlike the base class, empty reads do not park the receiver. It is re-armed whenever the
        /// transport is ready to receive, passing the last moreFlag.
        /// </summary>
        public override void OnRead(IAsyncResult aAsyncResult)
        {
            SocketReceiver receiver = (SocketReceiver)aAsyncResult.AsyncState;

            if (mByteArrayFromDelegate != null)
            {
                int moreFlag = 0;
                do
                {
                    byte[] theBytes = receiver.GetReceivedData(aAsyncResult, out moreFlag);
                    if (theBytes == null) break;
                    mByteArrayFromDelegate(theBytes, receiver.GetSocket().LocalEndPoint, receiver.remoteEndPoint);
                } while (moreFlag != 0);

                if (IsReadyToReceive())
                {
                    receiver.SetupReceiveDataCallback(moreFlag);
                }
            }
        }

        public bool IsMulticastAddress(IPAddress address)
        {
            byte[] bytes = address.GetAddressBytes();
            return (bytes[0] >= 224 && bytes[0] <= 239);
        }

        public void ResolveUDPAddressType(string aUri)
        {
            // IPAddress.Parse throws on host names, so the argument must be an IP literal.
            IPAddress address = IPAddress.Parse(aUri);
            IPAddress broadcast = IPAddress.Parse("255.255.255.255");
            bool multicastudp = false;
            // An address that is neither multicast nor limited broadcast falls through to directed
            // unicast.
            bool directedudp = true;
            if (IsMulticastAddress(address))
            {
                multicastudp = true;
                directedudp = false;
                if (mBroadcastAliveData)
                {
                    Uri aliveUri = new Uri(mAliveLinkURI);
                    IPAddress aliveaddress = IPAddress.Parse(aliveUri.Host);
                    if (address.Equals(aliveaddress))//monitor  alive data should be send via UDP unicast.
                    {
                        multicastudp = false;
                        directedudp = false;
                    }
                }
            }
            if (address.Equals(broadcast))
            {
                multicastudp = false;
                directedudp = false;
            }
            UseMulticastUDP = multicastudp;
            UseDirectedUDP = directedudp;
        }
    }

    public class UdpSender : UdpTransportation
    {
        /// <summary>
        /// Keys are subnet broadcast endpoints, the directed target, or counter-built keys in
        /// multicast mode.
        /// </summary>
        Dictionary<IPEndPoint, Socket> mMultiSockets = new Dictionary<IPEndPoint,Socket>();
        /// <summary>
        /// The target endpoint from the last CreateMultiSockets. Multicast sends go here, and
        /// ReCreateMultiSockets rebuilds from it.
        /// </summary>
        IPEndPoint mHostingMulticastIpEp;
        private bool mUseLocalBroadcast = false;


        /// <summary>
        /// Passes no receive delegate; this class only sends.
        /// </summary>
        public UdpSender() : base(null) { }

        public bool UseLocalBroadcast
        {
            get { return mUseLocalBroadcast; }
            set { mUseLocalBroadcast = value; }
        }

        /// <summary>
        /// The local endpoint argument is ignored.
        /// </summary>
        public override int Connect(Uri aUri, IPAddress aEndPoint)
        {
            return Connect(aUri);
        }

        public override int Connect(Uri aUri)
        {
            try
            {
                if (mLinkData == null)
                {
                    mLinkData = new LinkData();
                }
                // The link name is the lowercase host name, a space, then the URI.
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                mLinkData.mUriList[0] = aUri.ToString();
                CloseSocket();
                CreateMultiSockets(aUri);
                Console.WriteLine("UDP send socket bound: " + aUri.ToString());

                mIsReadyToSend = true;
                return 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unexpected error when binding UDP socket");
            }
            return -1;
        }

        public void ReCreateMultiSockets()
        {
            Uri uri = new Uri("udp://" + mHostingMulticastIpEp.ToString());
            CreateMultiSockets(uri);
        }

        private void CreateMultiSockets(Uri aUri)
        {
            CloseSocket();

            mMultiSockets = new Dictionary<IPEndPoint, Socket>();

            // ips and masks are filled together, so the same index refers to the same address.
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            List<IPAddress> ips = new List<IPAddress>();
            List<IPAddress> masks = new List<IPAddress>();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
            {
                if (adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    System.Net.NetworkInformation.UnicastIPAddressInformationCollection addresses = adapter.GetIPProperties().UnicastAddresses;
                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation address in addresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ips.Add(address.Address);
                            masks.Add(address.IPv4Mask);
                        }
                    }
                }
            }

            ResolveUDPAddressType(aUri.Host);
            IPAddress ipAd = IPAddress.Parse(aUri.Host);
            mHostingMulticastIpEp = new IPEndPoint(ipAd, aUri.Port);


            int snum = 0;
            // UseLocalBroadcast takes priority over the flags just set by ResolveUDPAddressType.
            if (UseLocalBroadcast)
            {
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mSocket.Ttl = 0;
                mSocket.EnableBroadcast = true;

                IPAddress ip = IPAddress.Parse(aUri.Host.ToString());
                if(ip.ToString() != IPAddress.Broadcast.ToString())
                {
                    throw new ApplicationException("Error: the Uri of the local broadcast address should be IPAddress.Broadcast");
                }
                IPEndPoint ep = new IPEndPoint(ip, aUri.Port);
                mMultiSockets.Add(ep, mSocket);
            }
            else if(UseDirectedUDP)
            {
                // Directed mode creates one unbound socket keyed by the target endpoint.
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);


                IPAddress ip = IPAddress.Parse(aUri.Host.ToString());
                IPEndPoint ep = new IPEndPoint(ip, aUri.Port);
                mMultiSockets.Add(ep, mSocket);
            }
            else
            {
                foreach (IPAddress ip in ips)
                {
                    try
                    {
                        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        IPAddress theMask;
                        if (UseMulticastUDP)
                        {
                            // In multicast mode each socket binds to its interface address; for
                            // broadcast it binds to Any. Port 0 lets the system choose the local
                            // port.
                            theMask = ip;
                        }
                        else
                        {
                            theMask = IPAddress.Any;
                        }
                        IPEndPoint ep = new IPEndPoint(theMask, 0);

                        Byte[] maskbytes;
                        if (masks[snum] != null)
                        {
                            maskbytes = masks[snum].GetAddressBytes();
                        }
                        else
                        {
                            // With no mask, a loopback bind address is skipped when other
                            // addresses exist; otherwise a /24 mask is assumed.
                            if ((ips.Count > 1) && (ep.Address.Equals(IPAddress.Loopback)))
                            {
                                continue;
                            }
                            maskbytes = IPAddress.Parse("255.255.255.0").GetAddressBytes();
                        }
                        Byte[] ipbytes = ip.GetAddressBytes();
                        for (int i = 0; i < maskbytes.Length; i++)
                        {
                            maskbytes[i] = (byte)(((byte)~(maskbytes[i])) | ipbytes[i]);
                        }
                        IPAddress broadcastaddress = new IPAddress(maskbytes);
                        IPEndPoint epbroadcast = new IPEndPoint(broadcastaddress, aUri.Port);
                        snum++;

                        // ReuseAddress lets the several sockets of this loop bind to the same
                        // local address, as they do when each binds to Any.
                        mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                        if (!UseMulticastUDP)
                        {
                            mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        }
                        mSocket.Bind(ep);

                        if (UseMulticastUDP)
                        {
                            // Joins group ipAd on the interface given by theMask, which is the
                            // interface address in this mode.
                            MulticastOption mo = new MulticastOption(ipAd, theMask);
                            mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mo);
                            //only one socket will be used,  key value for the first multicast option
                            mMultiSockets.Add(new IPEndPoint(new IPAddress(snum), aUri.Port), mSocket);
                        }
                        else
                        {
                            //for unicast udp, one per network interface card
                            if (!mMultiSockets.ContainsKey(epbroadcast))
                            {
                                // Two addresses in one subnet give the same broadcast endpoint,
                                // and only the first socket is mapped.
                                mMultiSockets.Add(epbroadcast, mSocket);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing interface is reported and the loop continues with the next
                        // address.
                        ClientWarningManager.get().reportTrace("Failed creating multicast socket(s). Exception: " + e.Message);
                    }
                }
            }
            // Set even when no socket was mapped; sends then loop over nothing and return 0.
            mIsReadyToSend = true;
        }
        //for sending messages via udp with the legacy frame (compatibility with old versions)
        public long SendLegacyMessage(byte[] aBuffer)
        {
            if (!IsReadyToSend())
            {
                throw new Exception("UDP connection not ready");
            }
            try
            {
                byte[] frameddata = SocketReceiver.BuildLegacyPacketFrameFromData(aBuffer);  
                // For example, a 140000-byte frame with a 65507 limit gives 2 full datagrams plus
                // an 8986-byte remainder, so 3 sends.
                int lastSendSize = frameddata.Length % mMaxPacketSize;
                int numberOfPackets = frameddata.Length / mMaxPacketSize;
                if (lastSendSize > 0) numberOfPackets++;

                int totalSend = 0;
                foreach (KeyValuePair<IPEndPoint, Socket> p in mMultiSockets) 
                {
                    Socket s = p.Value;
                    IPEndPoint actualep = mHostingMulticastIpEp;
                    if (!UseMulticastUDP)
                        actualep = p.Key;

                    // totalSend restarts for each socket, so the result is the byte count for the
                    // last socket in the map, not a sum.
                    totalSend = 0;
                    for (int i = 1; i <= numberOfPackets; i++)
                    {
                        int offset = (i - 1) * mMaxPacketSize;
                        int bsize = mMaxPacketSize;
                        if ((i == numberOfPackets) && (lastSendSize != 0))
                        {
                            bsize = lastSendSize;
                        }
                        int size = s.SendTo(frameddata, offset, bsize, SocketFlags.None, actualep);
                        totalSend += size;
                    }
                }
                return totalSend;
            }
            catch (Exception)
            {
            }
            // Any send error is swallowed and 0 returned. SendDataPacket then reports a short
            // send.
            return 0;
        }
        //for sending messages via udp
        public override long SendMessage(byte[] aBuffer)
        {
            if (!IsReadyToSend())
            {
                throw new Exception("UDP connection not ready");
            }
            try
            {
                // Same chunking and fan-out as SendLegacyMessage, but using the current frame
                // format.
                byte[] frameddata = SocketReceiver.BuildPacketFrameFromData(aBuffer);  
                int lastSendSize = frameddata.Length % mMaxPacketSize;
                int numberOfPackets = frameddata.Length / mMaxPacketSize;
                if (lastSendSize > 0) numberOfPackets++;

                int totalSend = 0;
                foreach (KeyValuePair<IPEndPoint, Socket> p in mMultiSockets) 
                {
                    Socket s = p.Value;
                    IPEndPoint actualep = mHostingMulticastIpEp;
                    if(!UseMulticastUDP)
                        actualep = p.Key;


                    totalSend = 0;
                    for (int i = 1; i <= numberOfPackets; i++)
                    {
                        int offset = (i - 1) * mMaxPacketSize;
                        int bsize = mMaxPacketSize;
                        if ((i == numberOfPackets) && (lastSendSize != 0))
                        {
                            bsize = lastSendSize;
                        }
                        int size = s.SendTo(frameddata, offset, bsize, SocketFlags.None, actualep);
                        totalSend += size;
                    }
                }
                return totalSend;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int CloseSocket()
        {
            try
            {
                if (IsReadyToSend() || IsReadyToReceive())
                {
                    mIsReadyToSend = false;
                    mIsReadyToReceive = false;

                    foreach (KeyValuePair<IPEndPoint, Socket> p in mMultiSockets) 
                    {
                        Socket s = p.Value;
                        try
                        {
                            // Each socket is shut down and closed on its own, so one failing
                            // shutdown does not stop the others.
                            s.Shutdown(SocketShutdown.Both);
                        }
                        catch (SocketException)
                        {
                            // Unconnected datagram sockets cannot be shut down on Linux; they are still closed below.
                        }
                        s.Close();
                    }
                    // Emptying the map means a later ReCreateMultiSockets starts from a fresh set
                    // of sockets.
                    mMultiSockets.Clear();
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
    }

}
