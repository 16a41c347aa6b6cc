/*
 * Maintains a single shared client that opens UDP or TCP receive links, routes each decoded packet
 * to a named job, and tracks the alive announcements servers send. Construction registers a
 * multicast alive listener and a local broadcast listener, then prepares two senders: one asks
 * servers to announce themselves, the other rebroadcasts received alive packets on the local
 * broadcast port. Every link opened here calls ProcessReceivedData, which deserializes the packet,
 * applies the content-type bitmask and hands it to ProcessReceivedPacket for the job lookup. Alive
 * packets are appended with a timestamp to a shared list. That list feeds the NoOlderThan queries
 * and updateManikinConnectionList, which builds parallel connection lists that the getConnection
 * accessors read by index. Helpers also list local IPv4 addresses and read wireless signal
 * strength through WMI.
 */
namespace NetDataLib
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Management;
    using System.Net.Sockets;

    /// <summary>
    /// Handler class of the StreamChannel protocol.
    /// </summary>
    public sealed class ClientFacade
    {
        /// <summary>
        /// Sends the request message that asks servers to announce themselves; the constructor
        /// connects it to mRequestAliveLinkUri.
        /// </summary>
        private UdpSender mRequestAliveSender;
        /// <summary>
        /// Set by AddServerAliveJob(DataPacketDelegate), either from the AliveRequestLinkUri
        /// setting or derived from the alive URI with its port raised by one.
        /// </summary>
        private Uri mRequestAliveLinkUri;
        /// <summary>
        /// Rebroadcasts every alive packet received on the multicast job, renamed to the REALIVE
        /// job, to the local broadcast address and port.
        /// </summary>
        private UdpSender mLocalBroadcastAliveSender;
        /// <summary>
        /// -1 means the port has not been read from configuration yet; GetLocalBroadcastUri fills
        /// it on first use.
        /// </summary>
        private int mLocalBroadcastPort = -1;
        /// <summary>
        /// Default local interface for the overloads that take no address; set to IPAddress.Any the
        /// first time it is needed while still null.
        /// </summary>
        private IPAddress mLocalAddress;
        /// <summary>
        /// Every decoded alive packet is appended here with its arrival time, so one sender can
        /// have several entries; access is guarded by locking the list itself.
        /// </summary>
        private List<AliveData> mAliveDataList;
        /// <summary>
        /// Jobs keyed by name; ProcessReceivedPacket picks the target job for each incoming packet
        /// from this table.
        /// </summary>
        private SortedList<string, DataTransmitJob> mDataTransmitJobList;

        /// <summary>
        /// Filled by updateManikinConnectionList together with connectionDataUriList, so the same
        /// index names one row in both lists.
        /// </summary>
        private List<string> connectionUriList = new List<string>();
        private List<string> connectionDataUriList = new List<string>();
        /// <summary>
        /// Read by getConnectionPing with the same row index as the other connection lists.
        /// </summary>
        private List<int> connectionDataPing = new List<int>();
        private SortedList<string, ITransportation> mTransportationLinkList;
        /// <summary>
        /// Age limit in milliseconds used by updateManikinConnectionList; ProcessAliveDataBasic
        /// prunes entries after the same span, expressed in ticks.
        /// </summary>
        public const int mServerAliveObsolescence = 5000;
        /// <summary>
        /// Bitmask ANDed with each packet's content type in ProcessReceivedData; the constructor
        /// starts it at 1.
        /// </summary>
        private uint mReceiveContentFilter;

        /// <summary>
        /// RequestAliveData sends these bytes unchanged, in both the current and the legacy form.
        /// </summary>
        private byte[] mRequestAliveMsg = new Byte[] { 0, 0, 38 };//indicating alive request

        /// <summary>
        /// The name of local broadcast dataTransmitJobs
        /// </summary>
        private const string LocalBroadcastJobName = "REALIVE";

        /// <summary>
        /// Instance created lazily by sGet; the constructor also stores itself here before doing
        /// anything else.
        /// </summary>
        private static ClientFacade sThis = null;

        private ClientFacade()
        {
            ClientFacade.sThis = this;
            // Until SetReceiveContentFilter is called again, only content types whose value has
            // bit 0 set pass ProcessReceivedData.
            this.SetReceiveContentFilter(1u);
            this.mAliveDataList = new List<AliveData>();
            this.mDataTransmitJobList = new SortedList<string, DataTransmitJob>();
            // Both tables must exist before AddServerAliveJob, which opens links and registers
            // jobs in them.
            this.mTransportationLinkList = new SortedList<string, ITransportation>();
            // Also sets mRequestAliveLinkUri, which the Connect call below needs, so this must run
            // before the request sender is connected.
            this.AddServerAliveJob();

            mRequestAliveSender = new UdpSender();
            // 65507 is the largest UDP payload over IPv4; a non-empty MaxUdpPacketSize setting
            // overrides it, and int.Parse throws on a non-numeric value.
            int maxPacketSize = 65507;
            String restoreMaxPacketSize = ConfigurationManager.AppSettings["MaxUdpPacketSize"];
            if (restoreMaxPacketSize != null && restoreMaxPacketSize != "")
            {
                maxPacketSize = int.Parse(restoreMaxPacketSize);
            }
            mRequestAliveSender.SetMaxPacketSize(maxPacketSize);
            mRequestAliveSender.Connect(mRequestAliveLinkUri);

            mLocalBroadcastAliveSender = new UdpSender();
            mLocalBroadcastAliveSender.UseLocalBroadcast = true;
            // Sends to IPAddress.Broadcast on the local broadcast port, the port on which the
            // REALIVE receive job listens through 0.0.0.0.
            mLocalBroadcastAliveSender.Connect(new Uri(GetLocalBroadcastUri(true)));
        }

        private string GetLocalBroadcastUri(bool sender)
        {
            if (mLocalBroadcastPort < 0)
            {
                NameValueCollection lAppSettings = ConfigurationManager.AppSettings;
                // The setting is read once; a missing or non-numeric value falls back to 15007,
                // which is then cached like a configured port.
                if (!int.TryParse(lAppSettings["AliveLocalBroadcastPort"], out mLocalBroadcastPort))
                {
                    mLocalBroadcastPort = 15007;
                }
            }
            IPAddress localIP;
            if (sender)
            {
                localIP = IPAddress.Broadcast;
            }
            else
            {
                localIP = IPAddress.Any;
            }
            return string.Format("udp://{0}:{1}/", localIP, mLocalBroadcastPort);
        }

        /// <summary>
        /// Add alive job to receive alive datagrams from servers on the network 
        /// </summary>
        public void AddServerAliveJob()
        {
            // Registers two listeners: the multicast alive job, whose handler records and
            // rebroadcasts, and the local broadcast job, whose handler only records, so
            // rebroadcast packets are not sent on again.
            this.AddServerAliveJob(new DataPacketDelegate(this.ProcessAliveData));
            this.AddLocalBroadcastAliveJob(ProcessAliveDataBasic);
        }

        private void AddLocalBroadcastAliveJob(DataPacketDelegate aDataPacketDelegate)
        {
            String serverUri = GetLocalBroadcastUri(false);
            IPAddress localIP = IPAddress.Any;
            // Passes explicit TripleBool values instead of the NotUsed values that the shorter
            // AddTransportationLink overloads use.
            this.AddTransportationLink(serverUri, localIP, TripleBool.False, TripleBool.True);
            AddReceiveJob(serverUri, LocalBroadcastJobName, aDataPacketDelegate, false, localIP, FormatterType.XML);
        }

        public void AddServerAliveJob(DataPacketDelegate aDataPacketDelegate)
        {
            NameValueCollection lAppSettings = ConfigurationManager.AppSettings;

            String lServerUri = lAppSettings["AliveLinkUri"];
            if (lServerUri == null || lServerUri.Length == 0)
            {
                lServerUri = "udp://224.168.100.9:15000/";
            }
            lServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(lServerUri, IPAddress.Any.ToString(), false);

            String lRequestUri = lAppSettings["AliveRequestLinkUri"];
            if (lRequestUri == null || lRequestUri.Length == 0)
            {//in case there is no specified request uri, take the multicast uri and add +1 to the port
                Uri lUri = new Uri(lServerUri);
                lRequestUri = lUri.Scheme + "://" + lUri.Host + ":" + (lUri.Port + 1).ToString() + "/";
                this.mRequestAliveLinkUri = new Uri(lRequestUri);
            }
            else
            {
                lRequestUri = HostNameInfo.ReplaceLocalHostSynonymsWith(lRequestUri, IPAddress.Any.ToString(), false);
                this.mRequestAliveLinkUri = new Uri(lRequestUri);
            }

            this.AddReceiveJob(lServerUri, "ALIVE_" + IPAddress.Any.ToString(), aDataPacketDelegate,
                false, IPAddress.Any, FormatterType.XML);
        }
        /// <summary>
        /// Closes and drops every link whose URI list holds the multicast alive URI or the local
        /// broadcast receive URI, both rebuilt from the same settings as when added. The jobs stay
        /// registered, so a later AddServerAliveJob or RequestAliveData reopens the links and
        /// reuses those jobs.
        /// </summary>
        public void RemoveServerAliveJobs()
        {
            NameValueCollection lAppSettings = ConfigurationManager.AppSettings;

            String lServerUri = lAppSettings["AliveLinkUri"];
            if (lServerUri == null || lServerUri.Length == 0)
            {
                lServerUri = "udp://224.168.100.9:15000/";
            }
            lServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(lServerUri, IPAddress.Any.ToString(), false);

            String bServerUri = GetLocalBroadcastUri(false);

            lock (this.mTransportationLinkList)
            {
                // Values is re-read on each pass because RemoveAt shrinks the table.
                for (int i = 0; i < this.mTransportationLinkList.Values.Count; i++)
                {
                    ITransportation lTrans = this.mTransportationLinkList.Values[i];
                    for (int k = 0; k < lTrans.GetUriList().Length; k++)
                    {
                        string serv = lTrans.GetUriList()[k];
                        if (serv == lServerUri || serv == bServerUri)
                        {
                            lTrans.CloseConnection();
                            // RemoveAt followed by i-- revisits the index that the next link
                            // shifted into; break stops scanning the removed link's URIs.
                            this.mTransportationLinkList.RemoveAt(i);
                            i--;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add receive job assigned to this client. A receive job describe the connection and data transmission between a specified server and a specified dataTransmitJob.
        /// </summary>
        /// <param name="aServerUri">Uri of the interested server</param>
        /// <param name="aJobName">the name of the job to add</param>
        /// <param name="aDataPacketDelegate">the delegate function to be called when data datagram is arrived.</param>
        /// <param name="aReceiveAsynchronously">if true, the local receive thread will dispatcher new thread to handle data datagram; otherwise, the local receive thread will wait the data datagram until all delegate functrion of all subscriber has been called.</param>
        /// <returns></returns>
        public DataTransmitJob AddReceiveJob(String aServerUri, String aJobName, DataPacketDelegate aDataPacketDelegate, bool aReceiveAsynchronously, FormatterType formatterType)
        {
            // Unless SetLocalAddress ran earlier, the default interface becomes IPAddress.Any here
            // and stays so.
            if (this.mLocalAddress == null)
                this.mLocalAddress = IPAddress.Any;
            return this.AddReceiveJob(aServerUri, aJobName, aDataPacketDelegate, aReceiveAsynchronously, mLocalAddress, formatterType);
        }

        /// <summary>
        /// Add receive job assigned to this client. A receive job describe the connection and data transmission between a specified server and a specified dataTransmitJob.
        /// </summary>
        /// <param name="aServerUri">Uri of the interested server</param>
        /// <param name="aJobName">the name of the job to add</param>
        /// <param name="aDataPacketDelegate">the delegate function to be called when data datagram is arrived.</param>
        /// <param name="aReceiveAsynchronously">if true, the local receive thread will dispatcher new thread to handle data datagram; otherwise, the local receive thread will wait the data datagram until all delegate functrion of all subscriber has been called.</param>
        /// <param name="aLocalAddress">IP address of the target network interface that this job connect to. uring the local fail over and fail back.Used when multiple interface on the same host is presented. Use nuLL to localhost address.</param>
        /// <returns></returns>
        public DataTransmitJob AddReceiveJob(String aServerUri, String aJobName, DataPacketDelegate aDataPacketDelegate, bool aReceiveAsynchronously, IPAddress aLocalAddress, FormatterType formatterType)
        {
            // The link is opened first and its result is not checked, so the job is registered
            // even when AddTransportationLink returns null.
            this.AddTransportationLink(aServerUri, aLocalAddress);
            DataTransmitJob lDataTransmitJob = null;
            lock (this.mDataTransmitJobList)
            {
                // A duplicate name returns the existing job unchanged; the new delegate, formatter
                // and asynchronous flag are not applied.
                if (!this.mDataTransmitJobList.TryGetValue(aJobName, out lDataTransmitJob))
                {
                    lDataTransmitJob = new DataTransmitJob(aJobName, null, null, aDataPacketDelegate, formatterType, false, -1, aReceiveAsynchronously);
                    this.mDataTransmitJobList.Add(aJobName, lDataTransmitJob);
                }
            }
            return lDataTransmitJob;
        }

        /// <summary>
        /// Close all connections of this client.
        /// </summary>
        public void RemoveAllConnections()
        {
            // Takes the job lock outside the link lock; the other methods here hold at most one of
            // the two at a time. A failed close is reported and the loop goes on, and both tables
            // are emptied afterwards.
            lock (this.mDataTransmitJobList)
            {
                lock (this.mTransportationLinkList)
                {
                    foreach (KeyValuePair<string, ITransportation> lKeyValue in this.mTransportationLinkList)
                    {
                        try
                        {
                            ITransportation lTrans = lKeyValue.Value;
                            lTrans.CloseConnection();
                        }
                        catch (Exception e) {
                            ClientWarningManager.get().reportException(e);
                        }
                    }
                    this.mTransportationLinkList.Clear();
                    this.mDataTransmitJobList.Clear();
                }
            }
        }

        /// <summary>
        /// Remove an existing receive job from the client.
        /// </summary>
        /// <param name="aJobName"></param>
        /// <returns></returns>
        public int DeleteFromReceiveJob(string aJobName)
        {
            // Returns -1 when no job has the name and 0 after removal; the link stays open, but
            // its packets for that name then find no job and are dropped.
            lock (this.mDataTransmitJobList)
            {
                DataTransmitJob lDataTransmitJob = null;
                if (!this.mDataTransmitJobList.TryGetValue(aJobName, out lDataTransmitJob))
                    return -1;
                this.mDataTransmitJobList.Remove(aJobName);
                return 0;
            }
        }

        public DataTransmitJob GetJob(string aJobName)
        {
            DataTransmitJob lDataTransmitJob;
            // Exact, case-sensitive key lookup with the table's default comparer; an unknown name
            // gives null.
            if (!this.mDataTransmitJobList.TryGetValue(aJobName, out lDataTransmitJob))
                return null;
            return lDataTransmitJob;
        }
        public ITransportation AddTransportationLink(String aServerUri)
        {
            if (this.mLocalAddress == null)
                this.mLocalAddress = IPAddress.Any;
            return this.AddTransportationLink(aServerUri, this.mLocalAddress);
        }

        public ITransportation AddTransportationLink(String aServerUri, IPAddress aLocalAddress)
        {
            return this.AddTransportationLink(aServerUri, aLocalAddress, TripleBool.NotUsed, TripleBool.NotUsed);
        }

        public ITransportation AddTransportationLink(String aServerUri, IPAddress aLocalAddress, TripleBool useMulticastUDP, TripleBool useDirectedUDP)
        {
            // A null URI or local address returns null without touching the table.
            if (aServerUri == null || aServerUri.Length < 0 || aLocalAddress == null)
                return null;

            lock (this.mTransportationLinkList)
            {
                ITransportation lTransport = null;
                aServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerUri, IPAddress.Loopback.ToString(), false);
                string lKey = aLocalAddress.ToString() + "<->" + aServerUri.ToString();

                // An existing link for the same interface and URI is returned as is, whatever
                // TripleBool values this call passes.
                if (this.mTransportationLinkList.TryGetValue(lKey, out lTransport))
                {
                    return lTransport;
                }
                else
                {
                    int lRet = 0;
                    Uri lUri = new Uri(aServerUri);

                    // The scheme is compared case-insensitively with "UDP"; every other scheme,
                    // net.tcp included, gets a TcpClient.
                    if (lUri.Scheme.ToString().ToUpper().CompareTo(System.Net.Sockets.ProtocolType.Udp.ToString().ToUpper()) == 0)
                    {
                        UdpReceiver lRecevier = new UdpReceiver(this.ProcessReceivedData);
                        lTransport = lRecevier;
                        lRet = lRecevier.Connect(lUri, aLocalAddress);
                    }
                    else
                    {
                        lTransport = new TcpClient(this.ProcessReceivedData);
                        lRet = lTransport.Connect(lUri, aLocalAddress);
                    }

                    // A non-zero Connect result returns null without caching anything, so the next
                    // call for this key tries to connect again.
                    if (lRet != 0)
                        return null;

                    this.mTransportationLinkList.Add(lKey, lTransport);
                    return lTransport;
                }
            }
        }
        /// <summary>
        /// Adds up each job's own receive frequency; with no jobs the result is 0.
        /// </summary>
        public double GetActualReceiveFrequency()
        {
            double lResult = 0;
            lock (this.mDataTransmitJobList)
            {
                foreach (KeyValuePair<string, DataTransmitJob> lKeyValue in this.mDataTransmitJobList)
                {
                    lResult += lKeyValue.Value.GetActualReceiveFrequency();
                }
            }
            return lResult;
        }

        public int GetNumberOfReceiveJobs()
        {
            return this.mDataTransmitJobList.Count;
        }

        /// <summary>
        /// Returns the sender name of each entry younger than maxTime milliseconds, one per entry,
        /// so a server that announced three times in the window appears three times; maxTime 5000
        /// compares against 50,000,000 ticks.
        /// </summary>
        public List<string> GetServerAliveNamesNoOlderThan(double maxTime)
        {
            List<String> lOutList = new List<String>();
            lock (this.mAliveDataList)
            {
                foreach (AliveData lAliveData in this.mAliveDataList)
                {
                    if ((DateTime.Now.Ticks - lAliveData.mTime) < (long)(maxTime * TimeSpan.TicksPerMillisecond))
                    {
                        lOutList.Add(lAliveData.mSender);
                    }
                }
            }
            return lOutList;
        }
        public List<AliveData> GetServerAliveDataNoOlderThan(double maxTime)
        {
            SortedList<String, AliveData> lnames = new SortedList<string, AliveData>();
            List<AliveData> lOutList = new List<AliveData>();
            lock (this.mAliveDataList)
            {
                foreach (AliveData lAliveData in this.mAliveDataList)
                {
                    // The entry kept for a sender is its oldest one still in the window, since
                    // entries are appended in arrival order and later ones with a name already
                    // seen are skipped.
                    if ((DateTime.Now.Ticks - lAliveData.mTime) < (long)(maxTime * TimeSpan.TicksPerMillisecond) && !lnames.ContainsKey(lAliveData.mSender))
                    {
                        lnames[lAliveData.mSender] = lAliveData;
                        lOutList.Add(lAliveData);
                    }
                }
            }
            return lOutList;
        }

        /// <summary>
        /// A null hostName matches every entry. Otherwise the name is searched in mSender
        /// ignoring letter case, and lowercased in mIP, and duplicates are kept.
        /// </summary>
        public List<AliveData> GetServerAliveDataNoOlderThan(double maxTime, String hostName)
        {
            List<AliveData> lOutList = new List<AliveData>();
            lock (this.mAliveDataList)
            {
                foreach (AliveData lAliveData in this.mAliveDataList)
                {
                    if ((DateTime.Now.Ticks - lAliveData.mTime) < (long)(maxTime * TimeSpan.TicksPerMillisecond))
                    {
                        if (hostName == null || lAliveData.mSender.ToUpper().Contains(hostName.ToUpper()) || lAliveData.mIP.Contains(hostName.ToLower()))
                        {
                            lOutList.Add(lAliveData);
                        }
                    }
                }
            }
            return lOutList;
        }

        /// <summary>
        /// populated server alive list will be returned. Note that this list only contains alive data datagram received before this function call. 
        /// If a sender does not keep sending aline datagram. then its information will be removed from the list some time after (defined by it TTL in its notification packet).
        /// If euse want to get the alive information of all senders that are alive, pls call the function AddSeverAliveJob with an user defined DataPacketDelegate.
        /// </summary>
        /// <returns></returns>
        public List<AliveData> GetServerAliveInfo()
        {
            // Returns the internal list itself, not a copy, so its contents change as alive
            // packets arrive and old entries are pruned.
            return this.mAliveDataList;
        }

        /// <summary>
        /// get the server detail information if its alive. otherwise return null
        /// </summary>
        /// <param name="aServerNameOrIp"></param>
        /// <returns></returns>
        public AliveData GetServerAliveInfoByNameOrIp(string aServerNameOrIp)
        {
            // Local host synonyms become this machine's name. That name is then matched ignoring
            // letter case against mSender, and as given against mRPC.
            aServerNameOrIp = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerNameOrIp, Dns.GetHostName(), true);
            lock (this.mAliveDataList)
            {
                // The first match wins, which is the oldest matching entry still in the list.
                foreach (AliveData lAliveData in this.mAliveDataList)
                {
                    if (lAliveData.mSender.ToUpper().Contains(aServerNameOrIp.ToUpper()))
                    {
                        return lAliveData;
                    }
                    if (lAliveData.mRPC != null && lAliveData.mRPC.Contains(aServerNameOrIp))
                    {
                        return lAliveData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This is the method to get the Handler class of NBSChannel protocol. Handler class is singlton.
        /// </summary>
        /// <returns></returns>
        public static ClientFacade sGet()
        {
            // Creates the instance on the first call; later calls return the same one.
            if (ClientFacade.sThis == null)
                sThis = new ClientFacade();
            return ClientFacade.sThis;
        }

        /// <summary>
        /// Records one alive announcement: deserializes it, copies the sender IP carried by the
        /// packet into mIP, prunes old entries, then appends the new one stamped with the current
        /// time. Always returns 0.
        /// </summary>
        private long ProcessAliveDataBasic(DataPacket aPacket)
        {
            AliveData lData = DataSerialization.DeserializeAliveData(aPacket);
            lData.mIP = aPacket.mSenderIp;
            
            lock (this.mAliveDataList)
            {
                for (int i = 0; i < mAliveDataList.Count; i++)
                {
                    AliveData lAd = mAliveDataList[i];
                    DateTime now = DateTime.Now;
                    // 5000000 * 10 is 50,000,000 ticks, that is 5 seconds at 10,000,000 ticks per
                    // second, matching mServerAliveObsolescence; pruning only runs when a new
                    // announcement arrives.
                    if ((now.Ticks - lAd.mTime) > 5000000 * 10)
                    {
                        this.mAliveDataList.RemoveAt(i);
                        // Decrementing makes the loop also check the entry that shifted into index
                        // i.
                        i--;
                    }
                }
                lData.mTime = DateTime.Now.Ticks;
                this.mAliveDataList.Add(lData);
            }
            return 0;
        }

        /// <summary>
        /// Handler of the multicast alive job: records the packet, renames its job to REALIVE and
        /// rebroadcasts it on the local broadcast port for other listeners there. The rename
        /// changes the packet object passed in.
        /// </summary>
        private long ProcessAliveData(DataPacket aPacket)
        {
            this.ProcessAliveDataBasic(aPacket);
            if (aPacket != null && aPacket.mJobData != null)
                aPacket.mJobData.mName = LocalBroadcastJobName;
            if (mLocalBroadcastAliveSender != null)
                mLocalBroadcastAliveSender.SendDataPacket(aPacket);

            return 0;
        }

        public void ProcessBufferedData(string aJobName)
        {
            // The job is looked up under the lock, but its buffered data is processed after the
            // lock is released, so routing of new packets is not held up by it.
            DataTransmitJob lDataTransmitJob = null;
            lock (this.mDataTransmitJobList)
                this.mDataTransmitJobList.TryGetValue(aJobName, out lDataTransmitJob);
            if (lDataTransmitJob != null)
                lDataTransmitJob.ProcessBufferedData();
        }

        public void ProcessReceivedData(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
        {
            // Called by every link opened through AddTransportationLink; data that fails to
            // deserialize gives null and is dropped without a report.
            DataPacket lPacket = DataSerialization.DeserializePacket(aData);
            if (lPacket == null)
            {
                return;
            }

            // With the default mask 1, content type 1 or 3 passes while 2 or 4 is dropped; packets
            // without contents data skip the filter.
            if (lPacket.mContentsData != null && ((this.mReceiveContentFilter & (uint)(lPacket.mContentsData.mType)) == 0))
            {
                return;
            }
            this.ProcessReceivedPacket(lPacket, aLocalEndPoint, aRemoteEndPoint);
        }

        public void ProcessReceivedPacket(DataPacket aPacket, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
        {
            DataTransmitJob lDataTransmitJob = null;
            string sourceIP = "";

            if (aRemoteEndPoint != null && aPacket.mJobData.mName != LocalBroadcastJobName)
            {
                sourceIP = aRemoteEndPoint.ToString();
                if (sourceIP.IndexOf(":") > 0)
                {
                    sourceIP = sourceIP.Substring(0, sourceIP.IndexOf(":"));
                } 
                aPacket.mSenderIp = sourceIP;
            }

            lock (this.mDataTransmitJobList)
            {
                foreach (KeyValuePair<string, DataTransmitJob> lKeyValue in this.mDataTransmitJobList)
                {
                    try
                    {
                        // A packet whose job name starts with ALIVE goes to the first job in key
                        // order whose key also starts with ALIVE, whatever follows the prefix;
                        // other jobs are skipped for it.
                        if (aPacket.mJobData.mName.StartsWith("ALIVE"))
                        {
                            if (lKeyValue.Key.StartsWith("ALIVE"))
                            {
                                String destIP = aLocalEndPoint.ToString();
                                if (destIP.IndexOf(":") > 0)
                                {
                                    destIP = destIP.Substring(0, destIP.IndexOf(":"));
                                }
                                aPacket.mReceiverIp = destIP;
                                aPacket.mJobData.mName += "_" + sourceIP;
                                lDataTransmitJob = lKeyValue.Value;
                                break;
                            }
                            continue;
                        }
                        // Other names match ignoring case, so a packet named "realive" still
                        // reaches the REALIVE job.
                        if (lKeyValue.Key.ToLower() == aPacket.mJobData.mName.ToLower())
                        {
                            lDataTransmitJob = lKeyValue.Value;
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception while checking one job is reported and the search continues
                        // with the next job.
                        ClientWarningManager.get().reportException(e);
                    }
                }
            }
            // Delivery happens outside the lock; a packet that matched no job is dropped.
            if (lDataTransmitJob != null)
                lDataTransmitJob.Receive(aPacket);
        }


        /// <summary>
        /// Affects only links and jobs added later through the overloads without an address;
        /// existing links stay on their interface.
        /// </summary>
        public void SetLocalAddress(IPAddress aIpAddress)
        {
            this.mLocalAddress = aIpAddress;
        }

        /// <summary>
        /// the content type filter. set as only the data content of specified type to be dispatched.
        /// </summary>
        /// <param name="aReceiveContentFilter"></param>
        public void SetReceiveContentFilter(uint aReceiveContentFilter)
        {
            // Replaces the whole mask; a mask of 0 drops every packet that carries contents data.
            mReceiveContentFilter = aReceiveContentFilter;
        }

        /// <summary>
        /// Request all the available servers to resend an alive datagram.
        /// </summary>
        public void RequestAliveData()
        {
            // Registers the alive listeners first so replies can be received, reopening links that
            // RemoveServerAliveJobs closed and reusing those still open.
            AddServerAliveJob();
            // The sender's sockets are rebuilt before each request, then the same message goes out
            // in the current and the legacy form.
            mRequestAliveSender.ReCreateMultiSockets();
            mRequestAliveSender.SendMessage(mRequestAliveMsg);
            mRequestAliveSender.SendLegacyMessage(mRequestAliveMsg);
        }

        /// <summary>
        /// Rebuilds the connection rows for one server name from alive data of the last 5000 ms and
        /// returns their display texts. Each row appends its RPC address to connectionUriList and
        /// its data URI to connectionDataUriList alongside its text, so index i names the same row
        /// in all three lists.
        /// </summary>
        public List<string> updateManikinConnectionList(string selectedManikin, IPAddress localIP)
        {
            List<string> returnString = new List<string>();
            connectionUriList.Clear();
            connectionDataUriList.Clear();

            List<string> distinctAdr = new List<string>();
            List<string> rawUriList = new List<string>();

            List<AliveData> aliveList = GetServerAliveDataNoOlderThan(mServerAliveObsolescence, selectedManikin);

            // When nothing matches a given name, a request goes out and the lookup is repeated
            // once after 500 ms.
            if (aliveList.Count == 0 && selectedManikin != "")
            {
                sGet().RequestAliveData();
                Thread.Sleep(500);
                aliveList = GetServerAliveDataNoOlderThan(mServerAliveObsolescence, selectedManikin);
            }

            // For this machine's own host name, a loopback entry with a fixed net.tcp address is
            // put first, so its rows come before those of announced entries.
            if (selectedManikin.Equals(Dns.GetHostName()))
            {
                string wcf = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
                AliveData lo = new AliveData();
                lo.mRPC = wcf;                
                lo.mIP = "127.0.0.1";
                aliveList.Insert(0, lo);
            }

            foreach (AliveData lAliveData in aliveList)
            {
                if (lAliveData.mIP.Equals("127.0.0.255"))
                    lAliveData.mIP = "127.0.0.1";

                // Entries without an RPC address contribute nothing, not even their links.
                if (lAliveData.mRPC == null)
                    continue;
                String lWcfAdr = lAliveData.mRPC.Replace(IPAddress.Any.ToString(), lAliveData.mIP);

                // rawUriList holds each RPC address once; distinctAdr holds RPC and link addresses
                // once each, so RPC addresses are also pairing candidates.
                if (!rawUriList.Contains(lWcfAdr))
                {
                    rawUriList.Add(lWcfAdr);                    
                    if (!distinctAdr.Contains(lWcfAdr))
                    {
                        distinctAdr.Add(lWcfAdr);                        
                    }
                }

                if (lAliveData != null && lAliveData.mLink != null)
                {
                    foreach (String aLink in lAliveData.mLink)
                    {
                        if (aLink != null && aLink != "")
                        {
                            String lLinkAdr = aLink.Replace(IPAddress.Any.ToString(), lAliveData.mIP);
                            if (!distinctAdr.Contains(lLinkAdr))
                            {
                                distinctAdr.Add(lLinkAdr);
                            }
                        }

                    }
                }

                if (localIP == null)
                    localIP = IPAddress.Any;

             }

            foreach (String wcfAdress in rawUriList)
            {
                // Only RPC addresses containing "sapsservices" in any letter case produce rows.
                if (wcfAdress != null && wcfAdress.ToLower().Contains("sapsservices"))
                {
                    String wcfAdr = wcfAdress;
                    if (wcfAdr.IndexOf(":/") > 0)
                    {
                        wcfAdr = wcfAdr.Substring(wcfAdr.IndexOf(":/") + 3);
                    }
                    if (wcfAdr.IndexOf(":") > 0)
                    {
                        wcfAdr = wcfAdr.Substring(0, wcfAdr.IndexOf(":"));
                    }

                    foreach (string connectionAdress in distinctAdr)
                    {
                        String chkAdr = connectionAdress;
                        if (chkAdr.IndexOf(":/") > 0)
                        {
                            chkAdr = chkAdr.Substring(chkAdr.IndexOf(":/") + 3);
                        }

                        if (chkAdr.IndexOf(":") > 0)
                        {
                            chkAdr = chkAdr.Substring(0, chkAdr.IndexOf(":"));
                        }

                        // Candidates starting with "udp" pair with every RPC address whatever
                        // their host; other candidates only when their host matches.
                        if (connectionAdress.StartsWith("udp") || wcfAdr == chkAdr)
                        {
                            String s = "";
                            // Labels by precedence: an address identical to the RPC address is
                            // [WCF], then one containing udp is [UDP], then one containing tcp is
                            // [TCP]; any other gives no row.
                            if (wcfAdress.Equals(connectionAdress))
                            {
                                s += "[WCF] "; //add description of connection
                            }
                            else if(connectionAdress.ToLower().Contains("udp"))
                            {
                                s += "[UDP] "; //add description of connection
                            }else if(connectionAdress.ToLower().Contains("tcp"))
                            {
                                s += "[TCP] "; //add description of connection
                            } else {
                                continue;
                            }

                            s += " " + wcfAdress;
                            lock (connectionDataUriList)
                            {

                                // Any text containing "wcf" in any letter case takes this branch;
                                // only the exact RPC pairing is kept there, with an empty data URI
                                // so the three lists stay aligned.
                                if (s.ToLower().Contains("wcf"))
                                {
                                    //skip additional wcf entrances
                                    if (!wcfAdress.Equals(connectionAdress))
                                        continue;
                                    connectionDataUriList.Add(""); // wcf ; fill with dummy to avoid additional checks in other methods...
                                }
                                else
                                {
                                    s += " / " + connectionAdress;
                                    connectionDataUriList.Add(connectionAdress); // udp/tcp
                                }
                            }
                            // Added together with the data URI above, keeping row indexes aligned
                            // across the three lists.
                            returnString.Add(s);
                            connectionUriList.Add(wcfAdress);
                        }
                    }                
                }

            }
            return returnString;
        }

        public int getNumConnectionEntries()
        {
            // Number of rows built by the last updateManikinConnectionList call.
            return connectionUriList.Count;
        }

        public string getConnectionUri(int index)
        {
            // An index outside 0 to getNumConnectionEntries() - 1 throws
            // ArgumentOutOfRangeException.
            return connectionUriList[index];
        }

        public string getConnectionDataUri(int index)
        {
            return connectionDataUriList[index];
        }

        /// <summary>
        /// Returns the first data URI containing the protocol name ignoring case, so "udp" gives
        /// the first UDP row's address; the empty WCF entries never match a non-empty name, and no
        /// match returns null.
        /// </summary>
        public string getConnectionDataUri(string aProtocolType)
        {
            lock (connectionDataUriList)
            {
                foreach (String s in connectionDataUriList)
                {
                    if (s.ToUpper().Contains(aProtocolType.ToUpper()))
                    {
                        return s;
                    }
                }
            }
            return null;
        }

        public int getConnectionPing(int index)
        {
            // Uses the same row index as the other connection lists.
            return connectionDataPing[index];
        }

        /// <summary>
        /// Returns only interfaces whose operational status is Up, loopback included when it
        /// reports Up.
        /// </summary>
        public List<NetworkInterface> getAvailableLocalNetworks()
        {
            // Discover the local network IP addresses
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> availableNetworkInterfaces = new List<NetworkInterface>();
            foreach (NetworkInterface n in networkInterfaces)
            {
                if (n.OperationalStatus == OperationalStatus.Up)
                    availableNetworkInterfaces.Add(n);
            }            
            return availableNetworkInterfaces;
        }

        public String getAvailableLocalIPAsString()
        {
            String s = "";
            List<NetworkInterface> aList = getAvailableLocalNetworks();
            // Discover the local network IP addresses
            foreach (NetworkInterface n in aList)
            {
                foreach (IPAddressInformation ip in n.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        s += ip.Address + ";";
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Reverses getAvailableLocalIPAsString: splits on ';', skips empty pieces such as the one
        /// after the trailing semicolon, and reports and skips any piece IPAddress.Parse rejects.
        /// </summary>
        public List<IPAddress> getAvailableLocalIPFromString(String s)
        {
            List<IPAddress> resultAdr = new List<IPAddress>();
            String[] adr = s.Split(';');
            foreach (String adrIn in adr)
            {
                try
                {
                    if(adrIn != ""){
                        IPAddress add = IPAddress.Parse(adrIn);

                        resultAdr.Add(add);
                    }
                }catch (Exception e) {
                    ClientWarningManager.get().reportException(e);
                }
            }

            return resultAdr;
        }

        public int getBestTarget(String hostManikin, IPAddress localAddress)
        {
            this.updateManikinConnectionList(hostManikin, localAddress);
            int index = 0;
            for (int i = 0; i < getNumConnectionEntries(); i++)
            {
                if (connectionUriList[i].Contains("127.0.0.1"))
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Queries the WMI class MSNdis_80211_ReceivedSignalStrength in root\wmi for an active
        /// adapter with the given instance name and returns the first result parsed as a double;
        /// any exception yields -100 and no result yields 0.
        /// </summary>
        public double getWanStrength(String InstanceName)
        {
            try
            {
                ManagementScope scope = new ManagementScope("root\\wmi");

                // Backslashes and single quotes are escaped for the WQL string literal, and a null
                // name becomes empty.
                string safeInstanceName = InstanceName == null ? "" : InstanceName.Replace("\\", "\\\\").Replace("'", "\\'");
                ObjectQuery query = new ObjectQuery("SELECT * FROM MSNdis_80211_ReceivedSignalStrength Where active=true And InstanceName='" + safeInstanceName + "'");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                ManagementObjectCollection resultCollection = searcher.Get();

                foreach (ManagementObject result in resultCollection)
                {
                    return double.Parse(result["Ndis80211ReceivedSignalStrength"].ToString());

                }
            }
            catch (Exception)
            {
                return -100;
            }
            return 0;

        }

        /// <summary>
        /// Maps a strength to text by falling thresholds: -65 gives "Ok connection", the -100 error
        /// value of getWanStrength gives "Very bad connection" and its 0 no-result value gives
        /// "Very good connection".
        /// </summary>
        public String getSignalStrengthDescription(double strength)
        {

            // Double.Equals treats NaN as equal to NaN, unlike ==, so this test does detect NaN.
            if (strength.Equals(Double.NaN))
                return "Unknown connection strength";
            else if (strength > -50)
                return "Very good connection";
            else if (strength > -60)
                return "Good connection";
            else if (strength > -70)
                return "Ok connection";
            else if (strength > -80)
                return "Bad connection";
            else
            {
                return "Very bad connection";
            }
        }
    }
}
