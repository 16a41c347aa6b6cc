// Not a member of Apple's wrapper: a small multicast-DNS responder that plays a manikin's part for the
// example and the tests. It announces one service instance (PTR, SRV, TXT and A records) on the address
// and port of the appSettings "mDNSAddress" / "mDNSPort" (127.0.0.1 in every run and test here), answers
// each query directly to its sender, tells the senders when its address or TXT record changes, and
// says goodbye (TTL 0) to them when disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Apple.DNSSD
{
    public class MdnsResponder : IDisposable
    {
        // RFC 6762 6.7: an answer to a query from a port other than 5353 lives at most 10 seconds
        const int Ttl = 10;
        const int A = 1, PTR = 12, TXT = 16, SRV = 33, ANY = 255;

        readonly Socket m_Socket;
        readonly HashSet<EndPoint> m_Askers = new HashSet<EndPoint>();
        readonly string m_ServiceName, m_FullName, m_HostName;
        readonly int m_Port;
        IPAddress m_Address;
        string[] m_Txt;
        volatile bool m_Closed;

        /// <param name="instanceName">"SimMom 1"</param>
        /// <param name="serviceType">"_simlink._tcp"</param>
        /// <param name="hostName">"simmom-1.local."</param>
        /// <param name="txt">TXT strings, e.g. "cid=", "manikin=3"</param>
        public MdnsResponder(string instanceName, string serviceType, string hostName, int port, IPAddress address, params string[] txt)
        {
            m_ServiceName = serviceType.TrimEnd('.') + ".local.";
            m_FullName = Wire.Escape(instanceName) + "." + m_ServiceName;
            m_HostName = hostName;
            m_Port = port;
            m_Address = address;
            m_Txt = txt;
            m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            if (IsMulticast(Mdns.Group.Address))
            {
                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                m_Socket.Bind(new IPEndPoint(IPAddress.Any, Mdns.Group.Port));
                m_Socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Mdns.Group.Address));
            }
            else
                m_Socket.Bind(Mdns.Group);
            new Thread(Run) { IsBackground = true, Name = "mDNS responder" }.Start();
        }

        static bool IsMulticast(IPAddress address)
        {
            return (address.GetAddressBytes()[0] & 0xF0) == 0xE0;
        }

        /// <summary>Moves the service to a new address and tells everyone who asked.</summary>
        public IPAddress Address
        {
            get { return m_Address; }
            set { m_Address = value; Announce(Records().Where(r => r.Type == A), Ttl); }
        }

        /// <summary>Replaces the TXT strings and tells everyone who asked.</summary>
        public string[] Txt
        {
            get { return m_Txt; }
            set { m_Txt = value; Announce(Records().Where(r => r.Type == TXT), Ttl); }
        }

        List<Record> Records()
        {
            var srv = new List<byte> { 0, 0, 0, 0, (byte)(m_Port >> 8), (byte)m_Port }; // priority, weight, port
            srv.AddRange(Wire.NameBytes(m_HostName));
            var txt = new List<byte>();
            foreach (string s in m_Txt)
            {
                byte[] b = Encoding.UTF8.GetBytes(s);
                txt.Add((byte)b.Length);
                txt.AddRange(b);
            }
            return new List<Record>
            {
                new Record { Name = m_ServiceName, Type = PTR, Class = 1, Data = Wire.NameBytes(m_FullName) },
                new Record { Name = m_FullName, Type = SRV, Class = 1, Data = srv.ToArray() },
                new Record { Name = m_FullName, Type = TXT, Class = 1, Data = txt.ToArray() },
                new Record { Name = m_HostName, Type = A, Class = 1, Data = m_Address.GetAddressBytes() },
            };
        }

        void Announce(IEnumerable<Record> records, int ttl)
        {
            var list = records.ToList();
            list.ForEach(r => r.Ttl = ttl);
            lock (m_Askers)
                foreach (EndPoint asker in m_Askers)
                    m_Socket.SendTo(Wire.Message(0, new Tuple<string, int>[0], list), asker);
        }

        void Run()
        {
            var buffer = new byte[9000];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try
                {
                    n = m_Socket.ReceiveFrom(buffer, ref from);
                }
                catch (Exception)
                {
                    if (m_Closed) return;
                    continue;
                }
                try
                {
                    var questions = new List<Tuple<string, int>>();
                    bool response;
                    Wire.Read(buffer.Take(n).ToArray(), out response, questions);
                    var answers = Records().Where(r => questions.Any(q => (q.Item2 == r.Type || q.Item2 == ANY)
                        && string.Equals(q.Item1, r.Name, StringComparison.OrdinalIgnoreCase))).ToList();
                    if (response || answers.Count == 0)
                        continue;
                    answers.ForEach(r => r.Ttl = Ttl);
                    lock (m_Askers)
                        m_Askers.Add(from);
                    m_Socket.SendTo(Wire.Message(buffer[0] << 8 | buffer[1], new Tuple<string, int>[0], answers), from);
                }
                catch (Exception)
                {
                    // a message that does not parse is not answered
                }
            }
        }

        /// <summary>Says goodbye (the service record with TTL 0) to everyone who asked, then stops.</summary>
        public void Dispose()
        {
            Announce(Records().Where(r => r.Type == PTR), 0);
            m_Closed = true;
            m_Socket.Close();
        }
    }
}
