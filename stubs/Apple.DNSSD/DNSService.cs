// Stands in for Apple's managed Bonjour wrapper (dnssd.NET, namespace Apple.DNSSD), a mixed-mode assembly
// that Mono cannot load. Only the members that mDNSServices calls: Browse, Resolve and QueryRecord with
// their reply delegates, ServiceRef, ServiceFlags, ErrorCode and DNSServiceException. They send real
// multicast-DNS queries and read the answers (Mdns.cs); the address and port they query come from the
// appSettings "mDNSAddress" and "mDNSPort" (default 224.0.0.251:5353; every run and test here sets 127.0.0.1).
// Replies come on one background thread, as long as the ServiceRef is not disposed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Apple.DNSSD
{
    [Flags]
    public enum ServiceFlags
    {
        MoreComing = 1,
        Add = 2
    }

    public enum ErrorCode
    {
        NoError = 0,
        Unknown = -65537
    }

    public class DNSServiceException : Exception
    {
        public ErrorCode ErrorCode { get; }

        public DNSServiceException(ErrorCode errorCode, Exception inner = null) : base("DNS-SD error " + errorCode, inner)
        {
            ErrorCode = errorCode;
        }
    }

    /// <summary>
    /// One running operation: it asks its questions again as the intervals and record lifetimes
    /// (RFC 6762 5.2) call for, keeps the records answered, and reports added, changed and gone ones.
    /// </summary>
    public class ServiceRef : IDisposable
    {
        class Entry { public Record Record; public DateTime Received; public bool Refreshing; }

        internal readonly List<Tuple<string, int>> Questions = new List<Tuple<string, int>>();
        internal Action<Record, bool> Changed; // (record, removed)
        readonly Dictionary<string, Entry> m_Cache = new Dictionary<string, Entry>();
        DateTime m_NextQuery = DateTime.MinValue;
        TimeSpan m_Interval = TimeSpan.FromSeconds(1);
        volatile bool m_Disposed;

        internal IEnumerable<Record> Cached(int type)
        {
            return m_Cache.Values.Where(e => e.Record.Type == type).OrderBy(e => e.Received).Select(e => e.Record);
        }

        internal void Answer(List<Record> records)
        {
            foreach (Record r in records)
            {
                if (m_Disposed || !Questions.Any(q => q.Item2 == r.Type && string.Equals(q.Item1, r.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;
                string key = r.Type + " " + BitConverter.ToString(r.Data);
                Entry e;
                if (r.Ttl == 0)
                {
                    // a goodbye: the record is gone
                    if (m_Cache.TryGetValue(key, out e) && m_Cache.Remove(key))
                        Changed(e.Record, true);
                }
                else if (m_Cache.TryGetValue(key, out e))
                {
                    e.Record = r; e.Received = DateTime.UtcNow; e.Refreshing = false;
                }
                else
                {
                    m_Cache[key] = new Entry { Record = r, Received = DateTime.UtcNow };
                    Changed(r, false);
                }
            }
        }

        internal void Tick()
        {
            DateTime now = DateTime.UtcNow;
            foreach (var pair in m_Cache.ToList())
                if (!m_Disposed && now >= pair.Value.Received.AddSeconds(pair.Value.Record.Ttl))
                {
                    m_Cache.Remove(pair.Key);
                    Changed(pair.Value.Record, true);
                }
            // ask again when the interval is over, or when a record reaches 80% of its lifetime
            var stale = m_Cache.Values.Where(e => !e.Refreshing && now >= e.Received.AddSeconds(e.Record.Ttl * 0.8)).ToList();
            if (m_Disposed || (now < m_NextQuery && stale.Count == 0))
                return;
            stale.ForEach(e => e.Refreshing = true);
            if (now >= m_NextQuery)
            {
                m_NextQuery = now + m_Interval;
                m_Interval = TimeSpan.FromSeconds(Math.Min(m_Interval.TotalSeconds * 2, 8));
            }
            Mdns.Send(Questions);
        }

        public void Dispose()
        {
            m_Disposed = true;
            Mdns.Remove(this);
        }
    }

    public static class DNSService
    {
        public delegate void BrowseReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
                                         string name, string type, string domain);

        public delegate void ResolveReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
                                          string fullName, string hostName, int port, byte[] txtRecord);

        public delegate void QueryRecordReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
                                              string fullName, int rrtype, int rrclass, byte[] rdata, int ttl);

        internal const int PTR = 12, SRV = 33, TXT = 16;

        static string Dotted(string name)
        {
            return name.EndsWith(".") ? name : name + ".";
        }

        /// <summary>Asks for the instances of regtype ("_simlink._tcp") in domain (null: "local.").</summary>
        public static ServiceRef Browse(int flags, int interfaceIndex, string regtype, string domain, BrowseReply callback)
        {
            var sdRef = new ServiceRef();
            sdRef.Questions.Add(Tuple.Create(Dotted(regtype) + Dotted(domain ?? "local"), PTR));
            sdRef.Changed = (r, removed) =>
            {
                List<string> labels = Wire.Labels(r.Target);
                callback(sdRef, removed ? 0 : ServiceFlags.Add, 0, ErrorCode.NoError, labels[0],
                         Wire.Name(labels.Skip(1).Take(2)), Wire.Name(labels.Skip(3)));
            };
            Mdns.Add(sdRef);
            return sdRef;
        }

        /// <summary>
        /// Asks for the SRV and TXT records of one instance; reports the escaped full name, the target host,
        /// the port and the raw TXT record once both are known, and again whenever either changes.
        /// </summary>
        public static ServiceRef Resolve(int flags, int interfaceIndex, string name, string regtype, string domain, ResolveReply callback)
        {
            var sdRef = new ServiceRef();
            string fullName = Wire.Escape(name) + "." + Dotted(regtype) + Dotted(domain ?? "local");
            sdRef.Questions.Add(Tuple.Create(fullName, SRV));
            sdRef.Questions.Add(Tuple.Create(fullName, TXT));
            string reported = null;
            sdRef.Changed = (r, removed) =>
            {
                Record srv = sdRef.Cached(SRV).LastOrDefault(), txt = sdRef.Cached(TXT).LastOrDefault();
                if (srv == null || txt == null || reported == srv.Target + srv.Port + BitConverter.ToString(txt.Data))
                    return;
                reported = srv.Target + srv.Port + BitConverter.ToString(txt.Data);
                callback(sdRef, 0, 0, ErrorCode.NoError, fullName, srv.Target, srv.Port, txt.Data);
            };
            Mdns.Add(sdRef);
            return sdRef;
        }

        /// <summary>Asks for the records of one type and class of fullname; reports each one added or gone.</summary>
        public static ServiceRef QueryRecord(ServiceFlags flags, int interfaceIndex, string fullname, int rrtype, int rrclass, QueryRecordReply callback)
        {
            var sdRef = new ServiceRef();
            sdRef.Questions.Add(Tuple.Create(Dotted(fullname), rrtype));
            sdRef.Changed = (r, removed) =>
                callback(sdRef, removed ? 0 : ServiceFlags.Add, 0, ErrorCode.NoError, fullname, r.Type, r.Class, r.Data, removed ? 0 : r.Ttl);
            Mdns.Add(sdRef);
            return sdRef;
        }
    }
}
