// Stands in for the inside of Apple's Bonjour (dnssd.NET and the mDNSResponder it talks to): the
// multicast-DNS wire format (RFC 1035, RFC 6762) and the one socket through which every ServiceRef's
// questions go out and the answers come back. Queries go from a port of their own to the address and
// port of the appSettings "mDNSAddress" / "mDNSPort" (default 224.0.0.251:5353), so a responder answers
// them directly (RFC 6762 6.7); every run and test here sets 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Apple.DNSSD
{
    internal class Record
    {
        public string Name;   // presentation form, escaped, with the closing dot: "Sim\0321._simlink._tcp.local."
        public int Type;
        public int Class;
        public int Ttl;
        public byte[] Data;
        public string Target; // the name a PTR or SRV record points at
        public int Port;      // of an SRV record
    }

    internal static class Wire
    {
        /// <summary>The labels of a name in presentation form: "\DDD" is a byte, "\x" is x.</summary>
        public static List<string> Labels(string name)
        {
            var labels = new List<string>();
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] == '\\' && i + 3 < name.Length && name.Substring(i + 1, 3).All(char.IsDigit))
                {
                    sb.Append((char)int.Parse(name.Substring(i + 1, 3)));
                    i += 3;
                }
                else if (name[i] == '\\' && i + 1 < name.Length)
                    sb.Append(name[++i]);
                else if (name[i] == '.')
                {
                    if (sb.Length > 0) labels.Add(sb.ToString());
                    sb.Clear();
                }
                else
                    sb.Append(name[i]);
            }
            if (sb.Length > 0) labels.Add(sb.ToString());
            return labels;
        }

        /// <summary>A label in presentation form, escaped as DNS-SD does: a space becomes "\032".</summary>
        public static string Escape(string label)
        {
            var sb = new StringBuilder();
            foreach (char c in label)
                if (c == '.' || c == '\\') sb.Append('\\').Append(c);
                else if (c <= ' ') sb.Append('\\').Append(((int)c).ToString("000"));
                else sb.Append(c);
            return sb.ToString();
        }

        public static string Name(IEnumerable<string> labels)
        {
            return string.Concat(labels.Select(l => Escape(l) + "."));
        }

        public static byte[] NameBytes(string name)
        {
            var b = new List<byte>();
            foreach (string label in Labels(name))
            {
                byte[] x = Encoding.UTF8.GetBytes(label);
                b.Add((byte)x.Length);
                b.AddRange(x);
            }
            b.Add(0);
            return b.ToArray();
        }

        static void Put16(List<byte> b, int v)
        {
            b.Add((byte)(v >> 8));
            b.Add((byte)v);
        }

        /// <summary>A query (questions, class IN) or a response (answers) with the given id.</summary>
        public static byte[] Message(int id, IEnumerable<Tuple<string, int>> questions, IEnumerable<Record> answers)
        {
            var b = new List<byte>();
            Put16(b, id);
            Put16(b, answers.Any() ? 0x8400 : 0); // response, authoritative
            Put16(b, questions.Count());
            Put16(b, answers.Count());
            Put16(b, 0);
            Put16(b, 0);
            foreach (var q in questions)
            {
                b.AddRange(NameBytes(q.Item1));
                Put16(b, q.Item2);
                Put16(b, 1);
            }
            foreach (Record r in answers)
            {
                b.AddRange(NameBytes(r.Name));
                Put16(b, r.Type);
                Put16(b, r.Class);
                Put16(b, r.Ttl >> 16);
                Put16(b, r.Ttl);
                Put16(b, r.Data.Length);
                b.AddRange(r.Data);
            }
            return b.ToArray();
        }

        static string ReadName(byte[] m, ref int p)
        {
            var labels = new List<string>();
            int end = -1;
            for (int jumps = 0; jumps < 128; jumps++)
            {
                int len = m[p++];
                if (len == 0)
                    break;
                if (len >= 0xC0) // compressed: the rest of the name is elsewhere in the message
                {
                    if (end < 0) end = p + 1;
                    p = (len & 0x3F) << 8 | m[p];
                    continue;
                }
                labels.Add(Encoding.UTF8.GetString(m, p, len));
                p += len;
            }
            if (end >= 0) p = end;
            return Name(labels);
        }

        static int Read16(byte[] m, int p)
        {
            return m[p] << 8 | m[p + 1];
        }

        /// <summary>Reads a message: its questions, and the records of all its answer sections.</summary>
        public static List<Record> Read(byte[] m, out bool response, List<Tuple<string, int>> questions)
        {
            response = (m[2] & 0x80) != 0;
            var records = new List<Record>();
            int p = 12, rrCount = Read16(m, 6) + Read16(m, 8) + Read16(m, 10);
            for (int i = Read16(m, 4); i > 0; i--)
            {
                string name = ReadName(m, ref p);
                questions.Add(Tuple.Create(name, Read16(m, p)));
                p += 4;
            }
            for (int i = 0; i < rrCount; i++)
            {
                var r = new Record { Name = ReadName(m, ref p), Type = Read16(m, p), Class = Read16(m, p + 2) & 0x7FFF };
                r.Ttl = Read16(m, p + 4) << 16 | Read16(m, p + 6);
                r.Data = new byte[Read16(m, p + 8)];
                p += 10;
                Array.Copy(m, p, r.Data, 0, r.Data.Length);
                int q = p;
                if (r.Type == DNSService.PTR)
                    r.Target = ReadName(m, ref q);
                if (r.Type == DNSService.SRV)
                {
                    r.Port = Read16(m, p + 4);
                    q = p + 6;
                    r.Target = ReadName(m, ref q);
                }
                p += r.Data.Length;
                records.Add(r);
            }
            return records;
        }
    }

    internal static class Mdns
    {
        internal static readonly IPEndPoint Group = new IPEndPoint(
            IPAddress.Parse(ConfigurationManager.AppSettings["mDNSAddress"] ?? "224.0.0.251"),
            int.Parse(ConfigurationManager.AppSettings["mDNSPort"] ?? "5353"));

        static readonly List<ServiceRef> s_Refs = new List<ServiceRef>();
        static Socket s_Socket;

        public static void Add(ServiceRef sdRef)
        {
            lock (s_Refs)
            {
                if (s_Socket == null)
                {
                    try
                    {
                        var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        socket.Bind(new IPEndPoint(IPAddress.Any, 0));
                        s_Socket = socket;
                    }
                    catch (SocketException e)
                    {
                        throw new DNSServiceException(ErrorCode.Unknown, e);
                    }
                    new Thread(Run) { IsBackground = true, Name = "mDNS" }.Start();
                }
                s_Refs.Add(sdRef);
            }
        }

        public static void Remove(ServiceRef sdRef)
        {
            lock (s_Refs)
                s_Refs.Remove(sdRef);
        }

        public static void Send(IEnumerable<Tuple<string, int>> questions)
        {
            try
            {
                s_Socket.SendTo(Wire.Message(0, questions, new Record[0]), Group);
            }
            catch (SocketException)
            {
                // the next interval asks again
            }
        }

        /// <summary>Reads what arrives, hands the records to every operation and lets each ask again when due.</summary>
        static void Run()
        {
            var buffer = new byte[9000];
            while (true)
            {
                List<Record> records = null;
                try
                {
                    if (s_Socket.Poll(50000, SelectMode.SelectRead))
                    {
                        EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        int n = s_Socket.ReceiveFrom(buffer, ref from);
                        bool response;
                        records = Wire.Read(buffer.Take(n).ToArray(), out response, new List<Tuple<string, int>>());
                    }
                }
                catch (Exception)
                {
                    records = null; // a message that does not parse is dropped
                }
                ServiceRef[] refs;
                lock (s_Refs)
                    refs = s_Refs.ToArray();
                foreach (ServiceRef sdRef in refs)
                {
                    try
                    {
                        if (records != null)
                            sdRef.Answer(records);
                        sdRef.Tick();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("DNS-SD reply handler: " + e); // a failing reply handler does not stop the others
                    }
                }
            }
        }
    }
}
