/*
 * Binds a UDP socket on a URI's port to receive datagrams, joining the URI host's multicast group
 * when multicast mode is active. Connect records link data, prepares and binds the socket, adds
 * group memberships, then hands the socket to a SocketReceiver and marks itself ready. Any
 * exception is reported and returns -1. Sending is not supported.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NetDataLib
{
    public class UdpReceiver : UdpTransportation
    {
        private SocketReceiver mSocketReceiver;

        public UdpReceiver(ByteArrayFromDelegate aByteArrayFromDelegate) : base(aByteArrayFromDelegate) { }

        /// <summary>
        /// Delegates with IPAddress 0 as the local address.
        /// </summary>
        public override int Connect(Uri aUri)
        {
            return Connect(aUri, new IPAddress(0));
        }

        public override int Connect(Uri aUri, IPAddress aLocalAddress)
        {
            EndPoint socketEndPoint;

            try
            {
                ResolveUDPAddressType(aUri.Host);

                mLinkData = new LinkData();
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                mLinkData.mUriList[0] = aUri.ToString();

                if (null == mSocket)
                {
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                }

                CloseSocket();

                // The bind uses IPAddress.Any and the URI port, whatever aLocalAddress was passed.
                socketEndPoint = new IPEndPoint(IPAddress.Any, aUri.Port);

                // ReuseAddress must be set before Bind to take effect, so several sockets can
                // share the port.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

                mSocket.Bind(socketEndPoint);

                // Membership is added only when multicast is on and directed mode is off; the
                // flags are read after ResolveUDPAddressType has seen the host.
                if (UseMulticastUDP && !UseDirectedUDP)
                {
                    NetworkInterface[] networks = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface network in networks)
                    {
                        if (network.OperationalStatus == OperationalStatus.Up && network.SupportsMulticast)
                        {
                            IPInterfaceProperties interfaceProperties = network.GetIPProperties();
                            for (int i = 0; i < interfaceProperties.UnicastAddresses.Count; i++)
                            {
                                IPAddress ipAddress = interfaceProperties.UnicastAddresses[i].Address;
                                // IPv6 addresses are skipped because the socket and
                                // MulticastOption here are IPv4. If the host is not a literal IP,
                                // Parse throws and Connect returns -1.
                                if (AddressFamily.InterNetworkV6 != ipAddress.AddressFamily)
                                {
                                    MulticastOption multicastOption;
                                    multicastOption = new MulticastOption(IPAddress.Parse(aUri.Host), ipAddress);
                                    mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, multicastOption);
                                    Console.WriteLine("UDP receive socket multicast AddMembership for: " + ipAddress.ToString());
                                }
                            }
                        }
                    }
                }

                Console.WriteLine("UDP receive socket bound: " + aUri.ToString());
                
                // The receiver is created only after binding and memberships succeed.
                mSocketReceiver = new SocketReceiver(mSocket, this, true);
                mIsReadyToReceive = true;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Unexpected error when binding UDP socket: " + ex.ToString());
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends nothing and returns 0.
        /// </summary>
        public override long SendMessageTo(byte[] aBuffer, Uri aUri)
        {
            Console.WriteLine("This method is not applicable for a UDP receiver.");
            return 0;
        }
    }
}
