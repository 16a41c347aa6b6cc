/*
 * Runs the server side of a data link as one shared instance: it keeps named send jobs, the UDP
 * senders and TCP servers they send through, and an alive message that advertises those links and
 * the RPC endpoints. A background thread calls each job's Send at the configured interval, or
 * sooner when a job asks for it, and every five seconds of sleep it compares the local IPv4
 * addresses and rebuilds links and alive data if they changed. Wildcard URIs are expanded into one
 * link per local address. Incoming packets go through ProcessReceivedData, which answers alive
 * requests with a directed alive message or hands the packet to the job it names. Nothing is sent
 * until a caller sets mReadyToSend.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Configuration;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.ServiceModel.Description;
using IWshRuntimeLibrary;
using System.Management;

namespace NetDataLib
{
    /// <summary>
    /// Created only through sGet; the constructor reads the configuration, starts the send thread
    /// and builds the first set of links.
    /// </summary>
    public sealed class ServerFacade
    {
        public const int mServerAliveObsolescence = 5000;

        /// <summary>
        /// Called with the sender's address, without port, whenever an alive request arrives;
        /// ProcessReceivedData ignores the returned value.
        /// </summary>
        public delegate long AliveRequestDelegate(string remoteIp);
        /// <summary>
        /// Set at the end of the constructor to ProcessRequestAliveReceived, so an alive request
        /// that arrives before then is dropped by the null checks in ProcessReceivedData.
        /// </summary>
        public AliveRequestDelegate RequestForAliveReceivedDataDelegate = null;
        /// <summary>
        /// Default target of the alive job and the port that directed alive replies use; set once
        /// in the constructor.
        /// </summary>
        private Uri mAliveLinkUri;
        /// <summary>
        /// Address the alive request receiver listens on; unless configured, it is the alive URI
        /// with the port increased by one.
        /// </summary>
        private Uri mRequestAliveLinkUri;
        /// <summary>
        /// Created lazily by PrepareServerAliveLink and closed and cleared by
        /// ConfigureLinksOnNetworkChanges whenever the local addresses change, so the next prepare
        /// call opens it again.
        /// </summary>
        private UdpReceiver mUDPAliveRequestReceiver = null;
        /// <summary>
        /// Longest sleep of the send thread between passes, in milliseconds; the config key
        /// SendOnChangeInterval overrides it.
        /// </summary>
        private int mSendOnChangeInterval = 200;  // default

        /// <summary>
        /// The single instance, set at the start of the constructor and handed out by sGet.
        /// </summary>
        private static ServerFacade sThis;

        /// <summary>
        /// Rebuilt by every PrepareServerAliveLink call and bound to the link for the URI passed
        /// in, so it can point at a single client after an alive request until the next call
        /// without an argument.
        /// </summary>
        private DataTransmitJob mServerAliveJob = null;
        private Thread mSendServerDataThread = null;
        /// <summary>
        /// Created once and kept, so the revision and sound status written by UpdateAliveData stay
        /// in it when the other fields are refreshed.
        /// </summary>
        private AliveData mAliveData = null;
        /// <summary>
        /// Addresses from the DoNotUseIp settings; GetUnicastIPAddresses drops exact matches, while
        /// RPC endpoints are dropped when their URI merely contains one.
        /// </summary>
        private List<string> mDoNotUseIpList = null;
        /// <summary>
        /// Wildcard link URIs as given, advertised as mLink in the alive data;
        /// AddLinksFromConfigFile clears it and AddTransportationLink fills it again.
        /// </summary>
        private List<string> mSimplifiedLinkList = new List<string>();
        // job name, listening URI and service data of each send job on a wildcard address
        private List<Tuple<string, string, ServiceData>> mWildcardSendJobLinks = new List<Tuple<string, string, ServiceData>>();
        /// <summary>
        /// Concrete RPC addresses, refilled from the service host on each network change.
        /// </summary>
        private List<Uri> mRpcServerUriList = null;
        /// <summary>
        /// Send jobs keyed by job name; the list is also the lock for them and is always taken
        /// before mTransportationLinkList.
        /// </summary>
        private SortedList<string, DataTransmitJob> mDataTransmitJobList = null;
        /// <summary>
        /// Links keyed by the string form of their concrete URI; entries are kept across network
        /// changes so known links are reused.
        /// </summary>
        private SortedList<string, ITransportation> mTransportationLinkList = null;
        /// <summary>
        /// RPC URI with localhost turned into the any-address form, advertised as mRPC in the alive
        /// data.
        /// </summary>
        private string mSimplifiedRPC = null;
        /// <summary>
        /// Signature of the last seen IPv4 addresses, each followed by a pipe; starts empty.
        /// </summary>
        private string mInterfaceNames = "";

        private ServiceHost serviceHost;
        /// <summary>
        /// Gate for every send: while false the send thread skips all jobs, and alive replies and
        /// immediate alive updates are not sent.
        /// </summary>
        public bool mReadyToSend = false;
        /// <summary>
        /// Port of the alive URI; alive replies to a requesting client go to its address on this
        /// port.
        /// </summary>
        private int alivePort;
        /// <summary>
        /// Incremented under the job list lock after each pass of the send thread; SetPlaybackState
        /// watches it.
        /// </summary>
        private int sendCounter = 0;
        private int ValdaVo3GManikinType = 0;
        private bool IsVirtualManikin = false;
        private bool ConnectBack = false;

        /// <summary>
        /// Order matters here: the collections are created before the send thread starts because
        /// the thread locks them, and the ignored addresses are read before the first link build so
        /// that excluded addresses never get a link.
        /// </summary>
        private ServerFacade()
        {
            sThis = this;
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string sendOnChangeInterval = appSettings["SendOnChangeInterval"];
            if (sendOnChangeInterval != null && sendOnChangeInterval.Length != 0)
            {
                // A value that is not a number makes Int32.Parse throw, and the constructor fails
                // with it.
                mSendOnChangeInterval = Int32.Parse(sendOnChangeInterval);
            }

            string stringAliveLinkUri = appSettings["AliveLinkUri"];
            if (stringAliveLinkUri == null || stringAliveLinkUri.Length == 0)
            {   // multicast:15000
                stringAliveLinkUri = "udp://224.168.100.9:15000/";
            }
            // Localhost synonyms become the any-address form, so a configured localhost URI is
            // treated as a wildcard.
            stringAliveLinkUri = HostNameInfo.ReplaceLocalHostSynonymsWith(stringAliveLinkUri, IPAddress.Any.ToString(), false);
            mAliveLinkUri = new Uri(stringAliveLinkUri);
            alivePort = mAliveLinkUri.Port;

            string stringRequestAliveLinkUri = appSettings["AliveRequestLinkUri"];
            if (stringRequestAliveLinkUri == null || stringRequestAliveLinkUri.Length == 0)
            {
                // Same scheme and host as the alive link on the next port, e.g. alive port 15000
                // gives a request port of 15001.
                stringRequestAliveLinkUri = mAliveLinkUri.Scheme + "://" + mAliveLinkUri.Host + ":" + (mAliveLinkUri.Port + 1) + "/";
                mRequestAliveLinkUri = new Uri(stringRequestAliveLinkUri);
            }
            else
            {
                stringRequestAliveLinkUri = HostNameInfo.ReplaceLocalHostSynonymsWith(stringRequestAliveLinkUri, IPAddress.Any.ToString(), false);
                mRequestAliveLinkUri = new Uri(stringRequestAliveLinkUri);
            }

            mDoNotUseIpList = new List<string>();
            mRpcServerUriList = new List<Uri>();
            mDataTransmitJobList = new SortedList<string, DataTransmitJob>();
            mTransportationLinkList = new SortedList<string, ITransportation>();

            mSendServerDataThread = new Thread(this.SendServerDataThread);
            mSendServerDataThread.IsBackground = true;
            mSendServerDataThread.Name = "MulticastValuesThread";
            mSendServerDataThread.Start();

            AddIgnoredIPFromConfigFile();
            // If no IPv4 address is up at this point the address signature stays empty, equals the
            // initial value, and no links are built until an address appears or a forced update
            // runs.
            ConfigureLinksOnNetworkChanges();

            RequestForAliveReceivedDataDelegate = new AliveRequestDelegate(ProcessRequestAliveReceived);
        }

        /// <summary>
        /// The host's endpoints become the advertised RPC addresses at the next link rebuild in
        /// AddLinksFromConfigFile.
        /// </summary>
        public void SetServiceHost(ServiceHost host)
        {
            serviceHost = host;
        }

        /// <summary>
        /// Returns -1 for a URI that cannot be parsed; otherwise returns the result of rebuilding
        /// the alive data, so the new address is advertised at once.
        /// </summary>
        public int AddRpcUriAddress(string aUri)
        {
            try
            {
                Uri uri = new Uri(aUri);
                if ("localhost" != uri.Host.ToLower())
                {  // not localhost
                    if (!mRpcServerUriList.Contains(uri))
                    {
                        mRpcServerUriList.Add(uri);
                    }
                }
                else
                {  // change localhost to some connecting IP Addresses
                    // The any-address form is what the alive data advertises; the concrete
                    // per-address URIs below are what the list holds.
                    mSimplifiedRPC = uri.AbsoluteUri.Replace("localhost", IPAddress.Any.ToString());
                    // Only IPv4 addresses of interfaces that are up, have a speed and are not
                    // excluded; with none, nothing is added.
                    List<string> ipAddressList = GetUnicastIPAddresses(true, false);
                    foreach (string ipAddr in ipAddressList)
                    {
                        string perUri = uri.AbsoluteUri.Replace("localhost", ipAddr);
                        Uri validUri = new Uri(perUri);
                        if (null != validUri && !mRpcServerUriList.Contains(validUri))
                        {
                            mRpcServerUriList.Add(validUri);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Invalid RPC URI found in app.config file!");
                return -1;
            }

            return PrepareServerAliveLink();
        }

        /// <summary>
        /// If no callback is given, one is built from the listening URI, and null is returned when
        /// the URI is empty or gives no link. A job that already exists keeps its data and settings
        /// and only gets the links added.
        /// </summary>
        public DataTransmitJob AddSendJob(string aJobName, string aListeningUri, DataPacketDelegate aOnSendDataCallbackDelegate, RetrieveContentsDataDelegate aOnSendDataFetchDelegate, FormatterType aFormatterType, bool aSendOnChange, int aSendInterval, bool aReceiveAsynchronously, ServiceData aServiceData)
        {
            ITransportation transportationEndpoint;
            List<ITransportation> transportationEndpoints = new List<ITransportation>();
            if (null == aOnSendDataCallbackDelegate)
            {
                if (null != aListeningUri && 0 < aListeningUri.Length)
                {
                    // Fills transportationEndpoints with the link of every address the URI stands
                    // for and returns the last one, which becomes the job's callback.
                    transportationEndpoint = AddTransportationLink(aListeningUri, aServiceData, transportationEndpoints);
                    if (null == transportationEndpoint)
                    {
                        return null;
                    }
                    aOnSendDataCallbackDelegate = new DataPacketDelegate(transportationEndpoint.SendDataPacket);
                }
                else
                {
                    return null;
                }
            }

            DataTransmitJob dataTransmitJob = null;
            lock (mDataTransmitJobList)
            {
                if (mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    // A new delegate bound to the same endpoint method equals the earlier one, so
                    // it is removed before being added again instead of being registered a second
                    // time.
                    dataTransmitJob.RemoveTransportationLink(aOnSendDataCallbackDelegate);
                    dataTransmitJob.AddTransportationLink(aOnSendDataCallbackDelegate);
                }
                else
                {
                    // The passed callback is the first link of a new job; the links of the other
                    // addresses are added just below.
                    dataTransmitJob = new DataTransmitJob(aJobName, aOnSendDataCallbackDelegate, aOnSendDataFetchDelegate, null, aFormatterType, aSendOnChange, aSendInterval, aReceiveAsynchronously);
                    mDataTransmitJobList.Add(aJobName, dataTransmitJob);
                }

                foreach (ITransportation linkEndpoint in transportationEndpoints)
                {
                    // Adds every per-address link, so a wildcard URI with three local addresses
                    // gives the job three send targets, the last one being the callback already
                    // added above.
                    DataPacketDelegate linkDelegate = new DataPacketDelegate(linkEndpoint.SendDataPacket);
                    dataTransmitJob.RemoveTransportationLink(linkDelegate);
                    dataTransmitJob.AddTransportationLink(linkDelegate);
                }

                // a wildcard address stands for every local one: AddLinksFromConfigFile adds its links again
                Tuple<string, string, ServiceData> wildcardLink = Tuple.Create(aJobName, aListeningUri, aServiceData);
                // Recorded only when this call built the links from the URI and that URI stands
                // for the any-address form; tuples compare by value, so the same job, URI and
                // service data are stored once.
                if (transportationEndpoints.Count > 0 && HostNameInfo.ReplaceLocalHostSynonymsWith(aListeningUri, IPAddress.Any.ToString(), false).Contains(IPAddress.Any.ToString()) && !mWildcardSendJobLinks.Contains(wildcardLink))
                {
                    mWildcardSendJobLinks.Add(wildcardLink);
                }

                // Called inside the job lock, which keeps the required order of the job lock
                // before the link lock.
                PrepareServerAliveLink();
            }

            return dataTransmitJob;
        }

        /// <summary>
        /// Registers a link without any job; the returned object is the link of the last address
        /// the URI expands to.
        /// </summary>
        public ITransportation AddTransportationLink(string aServerUri, ServiceData aServiceData)
        {
            return AddTransportationLink(aServerUri, aServiceData, new List<ITransportation>());
        }

        // aLinks gets the link of every address the URI stands for; the last one is returned
        private ITransportation AddTransportationLink(string aServerUri, ServiceData aServiceData, List<ITransportation> aLinks)
        {
            // Stays empty when a wildcard URI meets no usable local address; then the loop does
            // nothing and null is returned.
            List<string> ipAddressList = new List<string>();

            ITransportation transportation = null;
            lock (mTransportationLinkList)
            {
                aServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerUri, IPAddress.Any.ToString(), false);
                // Done after the synonym replacement, so the key and the wildcard check see the
                // final URI.
                aServerUri = HostNameInfo.AutoGeneratePortNumber(aServerUri);

                if (aServerUri.Contains(IPAddress.Any.ToString()))
                {
                    // The wildcard form is stored here for the alive data, one entry per call,
                    // while the links get concrete addresses.
                    mSimplifiedLinkList.Add(aServerUri);
                    ipAddressList = GetUnicastIPAddresses(true, false);
                }
                else
                {
                    ipAddressList.Add(new Uri(aServerUri).Host);
                }

                foreach (string ipAddr in ipAddressList)
                {
                    Uri uriFromSocket = new Uri(aServerUri);
                    // Swaps only the host, e.g. a wildcard URI on port 16000 becomes one URI per
                    // local address on port 16000, each used as its own key.
                    uriFromSocket = new Uri(aServerUri.Replace(uriFromSocket.Host, ipAddr));

                    bool existed = mTransportationLinkList.TryGetValue(uriFromSocket.ToString(), out transportation);
                    if (existed)
                    {
                        // An existing UDP sender has its sockets rebuilt, which matters after an
                        // address change; its service data is not added again.
                        if (typeof(UdpSender) == transportation.GetType())
                        {
                            ((UdpSender)transportation).ReCreateMultiSockets();
                        }
                    }
                    else
                    {
                        // Only a scheme equal to tcp, in any case, gives a TCP server that feeds
                        // received data to ProcessReceivedData; every other scheme gives a UDP
                        // sender.
                        if (uriFromSocket.Scheme.ToUpper().CompareTo(ProtocolType.Tcp.ToString().ToUpper()) == 0)
                        {
                            transportation = new TcpServer(this.ProcessReceivedData);
                        }
                        else
                        {
                            transportation = new UdpSender();
                            string maxUdpSizeString = ConfigurationManager.AppSettings["MaxUdpPacketSize"];
                            // Default packet limit, replaced by the MaxUdpPacketSize setting when
                            // that is present and not empty.
                            int maxUdpSizeValue = 65507;
                            if (maxUdpSizeString != null && maxUdpSizeString != "")
                            {
                                maxUdpSizeValue = Int32.Parse(maxUdpSizeString);
                            }
                            transportation.SetMaxPacketSize(maxUdpSizeValue);
                        }
                        transportation.Connect(uriFromSocket);
                        transportation.AddServiceData(aServiceData);
                        mTransportationLinkList.Add(uriFromSocket.ToString(), transportation);
                    }
                    aLinks.Add(transportation);
                }
            }

            // Runs after the link lock is released and rebuilds the alive data so the new link
            // list is advertised.
            PrepareServerAliveLink();

            return transportation;
        }

        /// <summary>
        /// Returns -1 for an unknown job. The job's links stay in the link list, but its wildcard
        /// records are removed so a network change does not give it links again.
        /// </summary>
        public int DeleteFromSendJob(string aJobName)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (!mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return -1;
                }

                mDataTransmitJobList.Remove(aJobName);
                mWildcardSendJobLinks.RemoveAll(link => link.Item1 == aJobName);

                PrepareServerAliveLink();
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 for an unknown job and -2 when the URI is not a link key; the key must be the
        /// concrete URI string as stored, not a wildcard form.
        /// </summary>
        public int DeleteFromSendJob(string aJobName, string aListeningUri)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (!mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return -1;
                }

                ITransportation transportationEndpoint = null;
                if (!mTransportationLinkList.TryGetValue(aListeningUri, out transportationEndpoint))
                {
                    return -2;
                }

                // Equal to the delegate the link was added with, which is how the job's remove
                // call can match it.
                DataPacketDelegate aOnSendDataCallbackDelegate = new DataPacketDelegate(transportationEndpoint.SendDataPacket);
                dataTransmitJob.RemoveTransportationLink(aOnSendDataCallbackDelegate);
            }

            return 0;
        }

        /// <summary>
        /// Sum of the rates the jobs report, 0 when there are no jobs.
        /// </summary>
        public double GetActualSendFrequency()
        {
            double frequency = 0;
            lock (mDataTransmitJobList)
            {
                foreach (KeyValuePair<string, DataTransmitJob> pair in mDataTransmitJobList)
                {
                    frequency += pair.Value.GetActualSendFrequency();
                }
            }

            return (frequency);
        }

        public DataTransmitJob GetSendJob(string aJobName)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return dataTransmitJob;
                }
            }

            return null;
        }

        public AliveData GetServerAliveData()
        {
            return mAliveData;
        }

        /// <summary>
        /// Does nothing until the alive job exists. The contents set here stay until the next
        /// PrepareServerAliveLink call, which serializes the same object again as XML.
        /// </summary>
        public void UpdateAliveData(string revision, ChannelStatus[] soundDataList, bool sendUpdate)
        {
            lock (mTransportationLinkList)
            {
                if (mAliveData != null && mServerAliveJob != null)
                {
                    mAliveData.mRev = revision;
                    mAliveData.mSoundStatus = soundDataList;
                    byte[] binaryAliveData = DataSerialization.SerializeAliveData(mAliveData, FormatterType.BINARY);
                    ContentsData aliveContents = new ContentsData();
                    aliveContents.mName = "AliveData";
                    aliveContents.mType = ContentsType.ALIVEDATA;
                    aliveContents.mLayoutKind = LayoutKind.OBJECTS;
                    aliveContents.mFormatterType = FormatterType.BINARY;
                    aliveContents.mOrderIsCritical = false;
                    aliveContents.SetBinary(binaryAliveData);

                    mServerAliveJob.SetSendData(aliveContents);
                    // Sends at once only when asked and when sending is enabled; otherwise the new
                    // contents wait for the next alive send.
                    if (sendUpdate && mReadyToSend)
                    {
                        mServerAliveJob.Send(true);
                    }
                }
            }
        }

        /// <summary>
        /// Each setter rebuilds the alive contents at once, so the next alive message carries the
        /// new value.
        /// </summary>
        public void setValdaVo3GManikinType(int manikinType)
        {
            ValdaVo3GManikinType = manikinType;
            PrepareServerAliveLink();
        }
        
        public void setIsVirtualManikin(bool isVirtualManikin)
        {
            IsVirtualManikin = isVirtualManikin;
            PrepareServerAliveLink();
        }
        
        public void setConnectBack(bool connectBack)
        {
            ConnectBack = connectBack;
            PrepareServerAliveLink();
        }

        /// <summary>
        /// The first call builds the instance, which also starts the send thread and reads the
        /// configuration.
        /// </summary>
        public static ServerFacade sGet()
        {
            if (null == sThis)
            {
                sThis = new ServerFacade();
            }

            return sThis;
        }

        public int PrepareServerAliveLink()
        {
            return PrepareServerAliveLink(mAliveLinkUri);
        }

        /// <summary>
        /// Binds the alive job to the link for the given URI and refreshes the alive contents;
        /// returns -1 for an empty URI, otherwise 0. If the default alive link has not been
        /// registered yet, it returns 0 and leaves the alive job null.
        /// </summary>
        public int PrepareServerAliveLink(Uri url)
        {
            // Opened on first use and after a network change closed it, listening on the request
            // URI on all interfaces.
            if (null == mUDPAliveRequestReceiver)
            {
                mUDPAliveRequestReceiver = new UdpReceiver(this.ProcessReceivedData);
                mUDPAliveRequestReceiver.Connect(mRequestAliveLinkUri, IPAddress.Any);
            }

            if (null == url || 0 == url.ToString().Length)
            {
                return -1;
            }

            lock (mTransportationLinkList)
            {
                // Cleared first, so the job created below is always bound to the link of this
                // call's URI.
                mServerAliveJob = null;

                ITransportation transportation = null;
                if (!mTransportationLinkList.TryGetValue(url.ToString(), out transportation))
                {  //  create new one if the service point hasn't been created
                    // Only the default alive URI must already be registered; any other URI gets a
                    // new directed UDP sender, kept in the list for reuse.
                    if (url == mAliveLinkUri)
                    {
                        return 0;
                    }

                    UdpSender udpSender = new UdpSender();
                    udpSender.UseDirectedUDP = true;
                    transportation = udpSender;
                    transportation.Connect(url);

                    mTransportationLinkList.Add(url.ToString(), transportation);
                }

                LinkData rpcLinkData = null;
                int totalLinkData = mTransportationLinkList.Count;
                if (mRpcServerUriList != null && mRpcServerUriList.Count > 0)
                {
                    ServiceData rpcServiceData = new ServiceData();
                    rpcServiceData.mName = "RpcService";
                    rpcServiceData.mContentsType = ContentsType.RPC;
                    rpcServiceData.mFormatterTypeList = new FormatterType[1];
                    rpcServiceData.mFormatterTypeList[0] = FormatterType.SOAP;

                    ServiceData aParServiceData = new ServiceData();
                    aParServiceData.mName = "SimulatorParametersService";
                    aParServiceData.mContentsType = ContentsType.PAR;
                    aParServiceData.mFormatterTypeList = new FormatterType[1];
                    aParServiceData.mFormatterTypeList[0] = FormatterType.C1;

                    rpcLinkData = new LinkData();
                    rpcLinkData.mName = "RpcService";
                    rpcLinkData.mUriList = new string[mRpcServerUriList.Count];
                    for (int i = 0; i < mRpcServerUriList.Count; i++)
                    {
                        rpcLinkData.mUriList[i] = mRpcServerUriList[i].AbsoluteUri;
                    }
                    rpcLinkData.mServiceDataList = new ServiceData[2];
                    rpcLinkData.mServiceDataList[0] = rpcServiceData;
                    rpcLinkData.mServiceDataList[1] = aParServiceData;
                    totalLinkData += 1;
                }

                string jobName = "ALIVE";
                if (mServerAliveJob == null)
                {
                    DataPacketDelegate dataPacketDelegate = new DataPacketDelegate(transportation.SendDataPacket);

                    try
                    {
                        mServerAliveJob = new DataTransmitJob(jobName, dataPacketDelegate, null, null, FormatterType.XML, false, -1, false);
                    }
                    catch (TypeInitializationException ex)
                    {
                        ClientWarningManager.get().reportException(ex);
                    }
                }

                if (mAliveData == null)
                {
                    mAliveData = new AliveData();
                    mAliveData.mSender = HostNameInfo.GetLocalNameGiven();
                    // The revision starts as the version of the assembly that defines AliveData;
                    // UpdateAliveData can replace it.
                    mAliveData.mRev = (Assembly.GetAssembly(mAliveData.GetType())).GetName().Version.ToString();
                    mAliveData.mTime = DateTime.Now.Ticks;
                }
                mAliveData.mLink = mSimplifiedLinkList;
                mAliveData.mRPC = mSimplifiedRPC;
                
                // A new session each time, filled from the shared storage, so changes there reach
                // the next alive message.
                mAliveData.mSession = new Session();
                mAliveData.mSession.mMaster = NetCommonLib.AliveDataStorage.get().mMasterClientId;
                mAliveData.mSession.mServer = NetCommonLib.AliveDataStorage.get().mServerUserId;
                mAliveData.ValdaVo3GManikinType = (short)ValdaVo3GManikinType;
                mAliveData.IsVirtualManikin = IsVirtualManikin;
                
                mAliveData.ConnectBack = ConnectBack;

                if (NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck == "") mAliveData.mSession.mPhysCheck = "";
                else
                {
                    DateTime currentTime = DateTime.Now;

                    // The stored value is read as a tick count and compared with UTC now;
                    // 50,000,000 ticks of 100 ns each is five seconds, and an older value is
                    // cleared both here and in the storage.
                    if (currentTime.ToUniversalTime().Ticks - Int64.Parse(NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck) > 50000000)
                    {
                        NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck = "";
                        mAliveData.mSession.mPhysCheck = "";
                    }
                    else
                    {
                        mAliveData.mSession.mPhysCheck = NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck;
                    }
                }
                byte[] binaryAliveData = DataSerialization.SerializeAliveData(mAliveData, FormatterType.XML);
                ContentsData aliveContents = new ContentsData();
                aliveContents.mName = "AliveData";
                aliveContents.mType = ContentsType.ALIVEDATA;
                aliveContents.mLayoutKind = LayoutKind.OBJECTS;
                aliveContents.mFormatterType = FormatterType.XML;
                aliveContents.mOrderIsCritical = false;
                aliveContents.SetBinary(binaryAliveData);

                mServerAliveJob.SetSendData(aliveContents);
            }
            return 0;
        }  // public int PrepareServerAliveLink(Uri url)

        /// <summary>
        /// Receives data from TCP servers and from the alive request receiver; packets that are not
        /// alive requests go to the job named in them, and anything unknown is dropped.
        /// </summary>
        public void ProcessReceivedData(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
        {
            // Data with this three-byte prefix is treated as an alive request without
            // deserializing it.
            if (aData.Length >= 3 && aData[2] == 38 && aData[1] == 0 && aData[0] == 0)
            {
                if (RequestForAliveReceivedDataDelegate != null)
                {
                    string senderIp = aRemoteEndPoint.ToString();
                    if (senderIp.IndexOf(":") >= 0)
                    {
                        // Cuts the text at the first colon, so an endpoint written as address:port
                        // leaves only the address.
                        senderIp = senderIp.Substring(0, senderIp.IndexOf(":"));
                    }
                    RequestForAliveReceivedDataDelegate.Invoke(senderIp);
                }

                return;
            }

            DataPacket dataPacket = DataSerialization.DeserializePacket(aData);

            if (null == dataPacket)
            {
                return;
            }

            // A packet whose sender id starts with REQUEST_ALIVE is never handed to a job, even
            // when no handler is set.
            if (dataPacket.mSenderId.StartsWith("REQUEST_ALIVE"))
            {
                if (RequestForAliveReceivedDataDelegate != null)
                {
                    string senderIp = aRemoteEndPoint.ToString();
                    if (senderIp.IndexOf(":") >= 0)
                    {
                        senderIp = senderIp.Substring(0, senderIp.IndexOf(":"));
                    }
                    RequestForAliveReceivedDataDelegate.Invoke(senderIp);
                    return;
                }
            }
            else
            {
                DataTransmitJob transmitJob = null;
                lock (mDataTransmitJobList)
                {
                    if (null == dataPacket || !mDataTransmitJobList.TryGetValue(dataPacket.mJobData.mName, out transmitJob))
                    {
                        return;
                    }
                }
                // Called outside the lock, so a slow receive does not hold up the send thread.
                transmitJob.Receive(dataPacket);
            }
        }

        /// <summary>
        /// Waits for the send thread to finish at least one more pass, then changes the playback
        /// flag while holding the job lock, so the flag never changes in the middle of a pass. It
        /// polls every 50 ms and returns only after the counter moves.
        /// </summary>
        public void SetPlaybackState(bool toPlayBackState)
        {
            int sendCounterAtStart = sendCounter;
            while (true)
            {
                lock (mDataTransmitJobList)
                {
                    if (sendCounterAtStart != sendCounter)
                    {
                        SaveRestore.PlaybackManagerRef.sGet().setIsPerformingPlayback(toPlayBackState) ;
                        break;
                    }
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Returns -1 when sending is disabled or the alive job does not exist; otherwise it points
        /// the alive job at the requesting client on the alive port and returns what Send gives
        /// back.
        /// </summary>
        public long ProcessRequestAliveReceived(string senderIp)
        {
            if (null == mServerAliveJob || !mReadyToSend)
            {
                return -1;
            }

            string clientUrl = mAliveLinkUri.Scheme + "://" + senderIp + ":" + alivePort + "/";
            Uri clientAliveUri=new Uri(clientUrl);
            // After this the alive job stays bound to the client's link until the next
            // PrepareServerAliveLink call without an argument.
            PrepareServerAliveLink(clientAliveUri);
            return mServerAliveJob.Send(true);
        }

        /// <summary>
        /// Never returns; each pass sends every job, then sleeps, refreshes alive data that changed
        /// and checks the network every five seconds of sleep.
        /// </summary>
        private void SendServerDataThread()
        {
            long elapsedMs = 0;
            while (true)
            {
                // The pass sleeps the full interval unless a job returns a shorter positive hold
                // time, e.g. interval 200 with holds of 50 and 0 sleeps 50 ms.
                long sleepMs = mSendOnChangeInterval;
                lock (mDataTransmitJobList)
                {
                    // Same lock order as ConfigureLinksOnNetworkChanges, the job lock first, so
                    // the two cannot wait on each other.
                    lock (mTransportationLinkList)
                    {
                        foreach (KeyValuePair<string, DataTransmitJob> pair in mDataTransmitJobList)
                        {
                            try
                            {
                                if (!mReadyToSend)
                                {
                                    // Leaves the whole pass, not just this job; the counter still
                                    // moves.
                                    break;
                                }

                                if (SaveRestore.PlaybackManagerRef.sGet().isPerformingPlayback())
                                {
                                    string jobName = pair.Value.GetJobData().mName;
                                    // During playback only jobs whose names start with these
                                    // prefixes send; all others have their data cleared instead.
                                    if (jobName.StartsWith("ALIVE") || jobName.StartsWith("PBML") || jobName.StartsWith("PMS"))
                                    {
                                        // always send these
                                        long aHoldMs = pair.Value.Send(false);
                                        if (aHoldMs > 0 && aHoldMs < sleepMs)
                                        {
                                            sleepMs = aHoldMs;
                                        }
                                    }
                                    else
                                    {
                                        pair.Value.ClearData();
                                    }
                                }
                                else
                                {
                                    long aHoldMs = pair.Value.Send(false);
                                    if (aHoldMs > 0 && aHoldMs < sleepMs)
                                    {
                                        sleepMs = aHoldMs;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error in one job is reported and the pass goes on with the
                                // next job.
                                ClientWarningManager.get().reportException(ex);
                            }
                        }
                    }
                    sendCounter++;
                }

                Thread.Sleep((int)sleepMs);

                // Refreshes the alive data when the storage reports a change or when the stored
                // physical check has become older than five seconds, which PrepareServerAliveLink
                // then clears.
                if (NetCommonLib.AliveDataStorage.get().mUpdated || (NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck != "" && (DateTime.Now.ToUniversalTime().Ticks - Int64.Parse(NetCommonLib.AliveDataStorage.get().mLastPhysicalCheck) > 50000000)))
                {
                    NetCommonLib.AliveDataStorage.get().mUpdated = false;
                    PrepareServerAliveLink();
                }

                // Counts only the time slept, e.g. with 200 ms sleeps the check first runs after
                // 26 passes, when the count reaches 5200.
                elapsedMs += sleepMs;
                if (elapsedMs > 5000)
                {
                    elapsedMs = 0;
                    ConfigureLinksOnNetworkChanges();
                }
            }
        }

        /// <summary>
        /// Reads DoNotUseIp1, DoNotUseIp2 and so on and stops at the first missing or empty key, so
        /// with keys 1 and 3 only the first is read.
        /// </summary>
        private void AddIgnoredIPFromConfigFile()
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            int i = 1;
            string doNotUseIpAddr = appSettings.Get("DoNotUseIp" + i);
            while (doNotUseIpAddr != null && doNotUseIpAddr.Length > 0)
            {
                mDoNotUseIpList.Add(doNotUseIpAddr);
                doNotUseIpAddr = appSettings.Get("DoNotUseIp" + (++i));
            }
        }

        /// <summary>
        /// Must run under both locks, as ConfigureLinksOnNetworkChanges does, because it rebuilds
        /// lists that the send thread and alive serialization read.
        /// </summary>
        private void AddLinksFromConfigFile()
        {
            // Cleared because AddTransportationLink adds every wildcard URI again below.
            mSimplifiedLinkList.Clear();

            NameValueCollection appSettings = ConfigurationManager.AppSettings;

            if (null != mAliveLinkUri && 0 < mAliveLinkUri.ToString().Length)
            {
                ServiceData aliveServiceData = new ServiceData();
                aliveServiceData.mName = "AliveService";
                aliveServiceData.mContentsType = ContentsType.ALIVEDATA;
                aliveServiceData.mFormatterTypeList = new FormatterType[1];
                aliveServiceData.mFormatterTypeList[0] = FormatterType.XML;
                AddTransportationLink(mAliveLinkUri.ToString(), aliveServiceData);
            }

            ServiceData parServiceData = new ServiceData();
            parServiceData.mName = "SimulatorParametersService";
            parServiceData.mContentsType = ContentsType.PAR;
            parServiceData.mFormatterTypeList = new FormatterType[1];
            parServiceData.mFormatterTypeList[0] = FormatterType.C1;

            // ParameterLinkUri1, 2 and so on, with the same first-gap stop as the ignored
            // addresses; all these links share one ServiceData object.
            int i = 1;
            string aLinkUri = appSettings.Get("ParameterLinkUri" + i);
            while (aLinkUri != null && aLinkUri.Length > 0)
            {
                AddTransportationLink(aLinkUri, parServiceData);
                aLinkUri = appSettings.Get("ParameterLinkUri" + (++i));
            }

            // send jobs on a wildcard address get their links back, also on addresses that are new
            foreach (Tuple<string, string, ServiceData> wildcardLink in mWildcardSendJobLinks)
            {
                // Only jobs that still exist get links back; the call with a null callback builds
                // the links of the current addresses and adds them to the job.
                if (mDataTransmitJobList.ContainsKey(wildcardLink.Item1))
                {
                    // the job exists, so only its links are added
                    AddSendJob(wildcardLink.Item1, wildcardLink.Item2, null, null, FormatterType.C1, false, -1, false, wildcardLink.Item3);
                }
            }

            // Cleared and refilled from the service host, so addresses that are gone stop being
            // advertised; without a host the list stays empty.
            mRpcServerUriList.Clear();
            if (serviceHost != null)
            {
                foreach (ServiceEndpoint endPoint in serviceHost.Description.Endpoints)
                {
                    bool ignoreThis = false;
                    foreach (string ignoreIp in mDoNotUseIpList)
                    {
                        if (endPoint.ListenUri.AbsoluteUri.Contains(ignoreIp))
                        {
                            ignoreThis = true;
                            break;
                        }
                    }
                    if (!ignoreThis)
                    {
                        AddRpcUriAddress(endPoint.ListenUri.AbsoluteUri);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the set of local IPv4 addresses has changed since the last call.
        /// </summary>
        public void ConfigureLinksOnNetworkChanges()
        {
            ConfigureLinksOnNetworkChanges(false);
        }

        /// <summary>
        /// The signature lists the non-IPv6 unicast addresses of interfaces that are up, in the
        /// order they are enumerated; a change, or forceUpdate, rebuilds all links and the alive
        /// data.
        /// </summary>
        public void ConfigureLinksOnNetworkChanges(bool forceUpdate)
        {
            string nextInterfaceNames = "";
            NetworkInterface[] networks = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface network in networks)
            {
                try
                {
                    bool isOperational = (null != network && network.OperationalStatus == OperationalStatus.Up);
                    IPInterfaceProperties IPProperties = isOperational ? network.GetIPProperties() : null;
                    int addresslistcount = (null != IPProperties) ? IPProperties.UnicastAddresses.Count : 0;

                    for (int i = 0; i < addresslistcount; i++)
                    {
                        IPAddress aip = IPProperties.UnicastAddresses[i].Address;
                        // An address that is null gets a family value that matches nothing, so it
                        // is skipped below.
                        AddressFamily family = (AddressFamily)((null != aip) ? aip.AddressFamily : ((AddressFamily)(-1)));

                        if (isOperational && null != aip && family != AddressFamily.InterNetworkV6)
                        {
                            nextInterfaceNames += network.GetIPProperties().UnicastAddresses[i].Address.ToString() + "|";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing interface is reported and left out of the signature; the others
                    // are still read.
                    ClientWarningManager.get().reportException(ex);
                }
            }

            if (nextInterfaceNames != mInterfaceNames || forceUpdate)
            {
                if (mUDPAliveRequestReceiver != null)
                {
                    // Closed so the next PrepareServerAliveLink opens it again on the new network.
                    mUDPAliveRequestReceiver.CloseConnection();
                    mUDPAliveRequestReceiver = null;
                }

                // the advertised link list is rebuilt where serialization and the send jobs cannot see it half done
                lock (mDataTransmitJobList)
                lock (mTransportationLinkList)
                {
                    AddLinksFromConfigFile();

                    PrepareServerAliveLink();
                }
            }

            // Stored even without a rebuild, so the next call compares against the current state.
            mInterfaceNames = nextInterfaceNames;
        }

        /// <summary>
        /// Returns the string form of the unicast addresses of interfaces that are up and report a
        /// speed above zero, filtered by family and without exactly matching ignored addresses; the
        /// list is empty when none qualify.
        /// </summary>
        private List<string> GetUnicastIPAddresses(bool aIncludeIpv4, bool aIncludeIpv6)
        {
            List<string> ipAddrList = new List<string>();

            NetworkInterface[] networks = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface network in networks)
            {
                if (network.OperationalStatus == OperationalStatus.Up && network.Speed > 0)
                {
                    foreach (UnicastIPAddressInformation unicastIPInfo in network.GetIPProperties().UnicastAddresses)
                    {
                        if ((aIncludeIpv4 && unicastIPInfo.Address.AddressFamily == AddressFamily.InterNetwork) ||
                            (aIncludeIpv6 && unicastIPInfo.Address.AddressFamily == AddressFamily.InterNetworkV6))
                        {
                            bool ignore = false;
                            string ipAddr = unicastIPInfo.Address.ToString();
                            foreach (string ignoreIp in mDoNotUseIpList)
                            {
                                if (ipAddr.Equals(ignoreIp))
                                {
                                    ignore = true;
                                    break;
                                }
                            }
                            if (!ignore)
                            {
                                ipAddrList.Add(ipAddr);
                            }
                        }
                    }
                }
            }

            return ipAddrList;
        }
    }
}
