using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Diagnostics;
using NetDataLib;
using NetDataLib.Client;
using NetFileLib.Wcf.Client;
using NetCommonLib;
using NetRpcLib.Wcf.Client;

namespace NetRpcLib.Wcf.Client
{
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SapsManikinProxy : ISapsClientCallback
    {
        /// <summary>
        /// This is the window in milliseconds in which a recently received parameter-list packet
        /// counts as proof of a live connection in IsServerConnectionOk. It is overridden from
        /// config in the constructor.
        /// </summary>
        private int isConnectionOkIfUpdatedSince = 1000;
        /// <summary>
        /// This is the page size for GetParameterListEntries. A page shorter than this marks the
        /// last page.
        /// </summary>
        private const int MaxParameterListEntriesInOneBatch = 1000;
        /// <summary>
        /// Calls that take longer than this many milliseconds are traced as slow, even when they
        /// succeed.
        /// </summary>
        private const int MaxElapsedCalltimeBeforeTrace = 1000;

        private bool mUsePolling;
        private double operationTimeout = 3000;  // Use for normal calls to server
        private double longOperationTimeout = 30000; // Use for calls to server that might take a long time to execute
        /// <summary>
        /// This field is static, so each new instance overwrites it from config and every instance
        /// uses the last value read.
        /// </summary>
        private static double mOperationClosingTimeout = 1000;

        private IChannelFactory mChannelFactory;
        private ISapsManikinServiceBase mSapsManikinServiceProxy;
        FileTransferClient mFileTransferClient;
        ClientFacade mClientFacade;
        ClientInfo mClientInfo;
        OnReconnectDelegate onReconnect;
        bool isConnected;

        // the 'circumvention file download' will use local copies of files
        // instead of downloading them through WCF
        bool? circumventFileDownload = null; // tri-state: unassigned => read from config file at first chance
        Dictionary<string, string> circumventFileDownloadMapping = new Dictionary<string, string>();

        /// <summary>
        /// This value is overridden from "rpcOperationMaxRetries". Only timeouts count against it.
        /// </summary>
        int mMaxRetryCallsBeforeReconnect = 3;  // Tired to change this, but it generates a lot of rogue reconnect attempts
        /// <summary>
        /// This is updated by the parameter-list callbacks and read by IsServerConnectionOk. Until
        /// the first packet arrives, it holds the construction time.
        /// </summary>
        DateTime lastUpdate = DateTime.Now;

        public delegate void OnReconnectDelegate();

        public SapsManikinProxy()
        {
            mClientFacade = ClientFacade.sGet();
            mMaxRetryCallsBeforeReconnect = (int)GetAppSettingOrDefault("rpcOperationMaxRetries", 3);
            mOperationClosingTimeout = GetAppSettingOrDefault("rpcOperationClosingTimeout", 1000);
            isConnectionOkIfUpdatedSince = (int)GetAppSettingOrDefault("isConnectionOkIfUpdatedSince", 1000);
        }

        /// <summary>
        /// The finalizer runs DisconnectAll on the finalizer thread only while this proxy still
        /// holds a channel, so a proxy disconnected earlier leaves the shared ClientFacade's receive
        /// filter to the proxy connected since.
        /// </summary>
        ~SapsManikinProxy()
        {
            if (mSapsManikinServiceProxy != null)
                DisconnectAll();
        }

        public void SetOnReconnectCallback(OnReconnectDelegate onReconnect)
        {
            this.onReconnect = onReconnect;
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public void Reconnect()
        {
            // isConnected is cleared before the delegate runs. Without a delegate the proxy stays
            // disconnected until ConnectToServer is called again.
            isConnected = false;
            if (onReconnect == null)
            {
                ReportTrace("OnReconnect delegate is not set");
                return;
            }

            onReconnect.Invoke();
        }

        /// <summary>
        /// An absent or empty setting gives the default. A value that is present but cannot be
        /// parsed throws FormatException and is not replaced by the default.
        /// </summary>
        private static double GetAppSettingOrDefault(string settingName, double defaultValue)
        {
            string settingValue = System.Configuration.ConfigurationManager.AppSettings[settingName];
            if (settingValue != null && settingValue.Length > 0)
            {
                return Convert.ToDouble(settingValue);
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Only "True" or "False" are accepted, in any case. Other text throws FormatException.
        /// </summary>
        private static bool GetAppSettingOrDefault(string settingName, bool defaultValue)
        {
            string settingValue = System.Configuration.ConfigurationManager.AppSettings[settingName];
            if (settingValue != null && settingValue.Length > 0)
            {
                return Convert.ToBoolean(settingValue);
            }
            else
            {
                return defaultValue;
            }
        }

        private static string GetAppSettingOrDefault(string settingName, string defaultValue)
        {
            string settingValue = System.Configuration.ConfigurationManager.AppSettings[settingName];
            if (settingValue != null && settingValue.Length > 0)
            {
                return settingValue;
            }
            else
            {
                return defaultValue;
            }
        }

        public bool CanCallback
        {
            get;
            private set;
        }

        public bool usePolling
        {
            set
            {
                mUsePolling = value;
            }
            get
            {
                return mUsePolling;
            }
        }

        /// <summary>
        /// Make connection to server. Starts all client<->server communication channels.
        /// </summary>
        /// <param name="aServerRpcAddress">URI of the RPC service endpoint on the server to be connected to</param>
        /// <returns>0 when successful, -1 if not</returns>
        public int ConnectToServer(string aServerRpcAddress, ClientType clientType)
        {
            string serviceAddress;

            // Build the address to the service instance. Polling and callback service instances reside in different services
            if (mUsePolling)
            {
                serviceAddress = System.Text.RegularExpressions.Regex.Replace(aServerRpcAddress, @"\b.*://(?<host>.*):.\d*/(?<preaddress>.*)ManikinService(?<postaddress>.*)\b", @"http://${host}:15020/${preaddress}ManikinService${postaddress}");
                CanCallback = false;
            }
            else
            {
                serviceAddress = aServerRpcAddress;
                CanCallback = true;
            }

            // Any earlier channel, factory and file client is torn down first, so a repeated call
            // never leaks the previous connection. As a result, isConnected stays false if this
            // call then fails.
            DisconnectAll();

            // A null or empty address returns -1 only after the old connection has been torn down.
            // In polling mode, a null address would already throw in Regex.Replace before reaching
            // this check.
            if (serviceAddress == null || serviceAddress.Length == 0)
            {
                return -1;
            }

            // The defaults here (20 s and 30 s) replace the field initialisers (3 s and 30 s) on
            // every connect, so the config values apply only after a connect.
            operationTimeout = GetAppSettingOrDefault("rpcOperationTimeout", 20000);
            longOperationTimeout = GetAppSettingOrDefault("rpcLongOperationTimeout", 30000);

            try
            {
                // trace this connection
                System.Diagnostics.Trace.WriteLine("SapsManikinProxy: Connecting to " + serviceAddress);

                var serviceUri = new Uri(serviceAddress);
                var endpointAddress = new EndpointAddress(serviceAddress);
                // The binding is taken from the application config by scheme, for example
                // "SapsManikinService_HTTP" or "SapsManikinService_NET.TCP". A missing entry
                // throws and is reported below.
                var endpointConfigName = "SapsManikinService_" + serviceUri.Scheme.ToUpper();

                // Only the duplex factory sets up the server-to-client callbacks
                // (ParameterListUpdate and the others). In polling mode the client must fetch
                // updates itself with GetParameterListUpdates.
                if (CanCallback)
                {
                    // Create callback instance
                    var callbackContext = new InstanceContext(this);

                    var duplexChannelFactory = new DuplexChannelFactory<ISapsManikinService>(callbackContext, endpointConfigName, endpointAddress);

                    mSapsManikinServiceProxy = duplexChannelFactory.CreateChannel(callbackContext, endpointAddress);
                    mChannelFactory = duplexChannelFactory;
                }
                else
                {
                    var channelFactory = new ChannelFactory<ISapsManikinServiceBase>(endpointConfigName, endpointAddress);

                    mSapsManikinServiceProxy = channelFactory.CreateChannel(endpointAddress);
                    mChannelFactory = channelFactory;
                }

                mClientInfo = new ClientInfo(clientType);
                // Registration is the first real round trip, so an unreachable server fails here
                // rather than at CreateChannel. mClientInfo is set before this call, so it stays
                // non-null even when the connect fails.
                mSapsManikinServiceProxy.registerClientInfo(mClientInfo);
            }
            catch (Exception ex)
            {
                DisconnectAll();
                ClientWarningManager.get().reportException(ex, "SapsManikinProxy: Exception when trying to connect to SapsManikinService");
                return -1;
            }

            // The file transfer timeout defaults to 160 s, well above the RPC timeouts, because
            // whole files are moved in one operation.
            try
            {
                mFileTransferClient = new FileTransferClient();

                double fileTransferTimeoutMsec = GetAppSettingOrDefault("rpcFileOperationTimeout", 160000);

                // create the url for the file transfer service
                string fileTransferServiceAddress = System.Text.RegularExpressions.Regex.Replace(aServerRpcAddress, @"\b.*://(?<host>.*):.\d*/(?<preaddress>.*)ManikinService(?<postaddress>.*)\b", @"http://${host}:15023/${preaddress}FileTransferService${postaddress}");

                // connect to the transfer service
                mFileTransferClient.ConnectToServer(fileTransferServiceAddress, TimeSpan.FromMilliseconds(fileTransferTimeoutMsec));
            }
            catch (Exception ex)
            {
                DisconnectAll();
                ClientWarningManager.get().reportException(ex, "SapsManikinProxy: Exception when trying to connect to FileTransferService");
                return -1;
            }

            mClientFacade.SetReceiveContentFilter(193u);

            // isConnected is set last, only after both services are connected. If either step
            // fails, it is left false.
            isConnected = true;

            return 0;
        }

        public void DisconnectAll()
        {
            // isConnected is cleared first, so calls made during teardown go to the not-connected
            // branch of makeRpcCall instead of using a channel that is closing.
            isConnected = false;
            mClientFacade.SetReceiveContentFilter(1u);

            if (mSapsManikinServiceProxy != null)
            {
                var channel = mSapsManikinServiceProxy as IChannel;
                System.Diagnostics.Trace.WriteLine("SapsManikinProxy: Disconnecting.");
                try
                {
                    var state = channel.State;
                    // Close is graceful only from Opened. Any other state, or a failure or timeout
                    // during Close, falls back to Abort, because Close on a faulted channel
                    // throws.
                    if (state == CommunicationState.Opened)
                    {
                        channel.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    }
                    else
                    {
                        channel.Abort();
                    }
                }
                catch (Exception)
                {
                    channel.Abort();
                }
            }

            // The reference is cleared even if Abort threw, so later calls see null and take the
            // reconnect path.
            mSapsManikinServiceProxy = null;

            if (mChannelFactory != null)
            {
                try {
                    if (mChannelFactory.State == CommunicationState.Opened) {
                        mChannelFactory.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    } else {
                        mChannelFactory.Abort();
                    }
                } catch (Exception) {
                    mChannelFactory.Abort();
                }
            }

            mChannelFactory = null;

            // The file client is closed last and set to null. After that, the file methods throw
            // NullReferenceException, which their own catch blocks report.
            if (mFileTransferClient != null)
            {
                mFileTransferClient.DisconnectAll();
                mFileTransferClient = null;
            }
        }

        /// <summary>
        /// Any failure, including having no connection, is reported through ReportException, which
        /// also disconnects everything. The method then returns false.
        /// </summary>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            try
            {
                return mFileTransferClient.UploadFileAndWait(localFileName, remoteFileName);
            }
            catch (Exception ex)
            {
                ReportException(ex, "UploadFileAndWait");
            }

            return false;
        }

        public void UploadFile(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.UploadFile(localFileName, remoteFileName, transferComplete, data);
            }
            catch (Exception ex)
            {
                ReportException(ex, "UploadFile");
            }
        }

        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            try
            {
                // circumvention -- if enabled and a suitable mapping exists, we will use that before
                // attempting a download over WCF
                if (CircumventFileDownload(remoteFileName, localFileName))
                {
                    return true;
                }

                return mFileTransferClient.DownloadFileAndWait(remoteFileName, localFileName);
            }
            catch (Exception ex)
            {
                ReportException(ex, "DownloadFileAndWait");
            }

            return false;
        }

        public void DownloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.DownloadFile(remoteFileName, localFileName, transferComplete, data);
            }
            catch (Exception ex)
            {
                ReportException(ex, "DownloadFile");
            }
        }

        /// <summary>
        /// If 'circumvention' is enabled, and a mapping exists for this remote file name, then local file name
        /// is copied from the corresponding mapped source. The first file in a comma separated list
        /// of possible source file names that exists, will be used.
        /// If no mapping exists, or none of the mapped source files are found, then false is returned.
        /// </summary>
        /// <param name="remoteFileName"></param>
        /// <param name="localFileName"></param>
        /// <returns></returns>
        private bool CircumventFileDownload(string remoteFileName, string localFileName)
        {
            // disabled?
            if (circumventFileDownload != null && !circumventFileDownload.GetValueOrDefault())
            {
                return false;
            }
            // read mapping from file the first time
            if (!circumventFileDownload.HasValue)
            {
                circumventFileDownload = GetAppSettingOrDefault("circumventFileDownload", false);
                if (circumventFileDownload != null && !circumventFileDownload.GetValueOrDefault())
                {
                    return false;
                }
                var value = GetAppSettingOrDefault("circumventFileDownloadMapping", "");
                // iff empty, given value is set now at this point to be false so that we don't check every time
                if (value.Length == 0)
                {
                    circumventFileDownload = false;
                    return false;
                }
                // The mapping is one "remote=source" entry per line. For example,
                // "a.xml=C:\\x\\a.xml,data\\a.xml" maps a.xml to two candidate sources.
                var values = value.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var entry in values)
                {
                    // Empty parts are removed, so "a==b" still gives two items. However, "a=b=c"
                    // or a line without '=' throws. The flag is already set to true at that point,
                    // so later calls go on with the entries added so far.
                    var items = entry.Trim().Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 0)
                    {
                        continue; //blank line
                    }
                    else if (items.Length != 2)
                    {
                        throw new System.ApplicationException("circumventFileDownloadMapping: error in configuration file");
                    }
                    // A duplicate remote name makes Dictionary.Add throw. The exception reaches
                    // DownloadFileAndWait, which reports it and disconnects.
                    circumventFileDownloadMapping.Add(items[0], items[1]);
                }
            }
            // lookup in mapping: is a redirection present for the given file name?
            string source;
            // Lookup is exact and case-sensitive on the remote name as passed by the caller.
            if (!circumventFileDownloadMapping.TryGetValue(remoteFileName, out source))
            {
                return false;
            }
            // exists?
            var executable = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Candidates are tried in the order listed. The first one that exists is copied over
            // the local file.
            var sources = source.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var candidate in sources)
            {
                // candidate is full path to file?
                if (File.Exists(candidate))
                {
                    File.Copy(candidate, localFileName, true);
                    return true;
                }
                else
                {
                    // A relative candidate is resolved against the folder of this assembly, not
                    // against the current directory.
                    var combined = System.IO.Path.GetFullPath(executable + System.IO.Path.DirectorySeparatorChar + candidate);
                    if (File.Exists(combined))
                    {
                        File.Copy(combined, localFileName, true);
                        return true;
                    }
                }
            }
            return false; // no candidate worked
        }

        /// <summary>
        /// Add a subscription to receive Paramterlist (Export) data
        /// </summary>
        /// <param name="aListeningUri"></param>
        /// <param name="aFormatterType"></param>
        /// <param name="aSendOnChange">If true, the update range of the parameters in the subscription list are evaluated and the parameterlist will be sent if the parameters in the list have changed. If false, the parameterlist will be sent at least every time interval specified by aSendIntervall.</param>
        /// <param name="aSendInterval">Interval in msec the parameterlist will be send at least.</param>
        /// <param name="aParameterListName"></param>
        /// <returns></returns>
        public int AddSubscription(string aListeningUri, FormatterType aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName, NetDataLib.DataPacketDelegate aDataPacketDelegate)
        {
            // The server subscription is made first. The local receive job is created only when
            // the server returns a non-negative id.
            int lRetVal = AddSubscription(aListeningUri, (int)aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName);

            if (0 <= lRetVal)
            {
                NetDataLib.DataTransmitJob lCyclicReceiveJob = mClientFacade.AddReceiveJob(aListeningUri, aJobName, aDataPacketDelegate, true, aFormatterType);
                // When the local job cannot be created, -1 is returned even though the server
                // subscription already exists.
                if (lCyclicReceiveJob == null)
                {
                    return -1;
                }
                // if the job notices a packet loss, it will notify us and then we will request a
                // resend of the corresponding parameter list packet
                lCyclicReceiveJob.mNotifyWhenPackageLoss += ResendJob;
            }

            return lRetVal;
        }

        public int AddSubscription(string aListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            // mClientInfo is set by ConnectToServer, not by the public registerClientInfo method.
            // This throws only if ConnectToServer has never been called.
            if (mClientInfo == null)
            {
                throw new System.ApplicationException("Please call registerClientInfo() before calling this function");
            }
            // A failed call returns -1, the same value as the local-job failure in the overload
            // above.
            return makeRpcCall<int>(
                () => -1,
                () => mSapsManikinServiceProxy.AddSubscription(mClientInfo.ClientId, aListeningUri, aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName),
                TimeoutLength.Default
                );
        }

        public ParameterListEntry[] GetParameterListEntries(string aParameterListName)
        {
            // The whole paged fetch runs as one RPC attempt. A timeout on any page restarts from
            // the first page, and on failure the result is null, not a partial list.
            return makeRpcCall<ParameterListEntry[]>(() => (null), () =>
            {
                var paramList = new List<ParameterListEntry>();
                int start = 0;
                while (true)
                {
                    // Entries are requested in pages of 1000, starting at offset 0. For 2500
                    // entries that means three calls (0, 1000, 2000), and the last one returns
                    // 500.
                    var subList = mSapsManikinServiceProxy.GetParameterListEntries(aParameterListName, start, MaxParameterListEntriesInOneBatch);

                    paramList.AddRange(subList);

                    // before fetching next batch, de-base64 decode any binary data we got
                    foreach (var entry in subList)
                    {
                        Base64Decode(entry.mData);
                    }

                    if (subList.Length < MaxParameterListEntriesInOneBatch)
                    {
                        break;
                    }

                    // An exact multiple of the page size needs one extra call that returns an
                    // empty page.
                    start += MaxParameterListEntriesInOneBatch;
                }
                return paramList.ToArray();
            }, TimeoutLength.Default);
        }

        /// <summary>
        /// Returns currently known information about the server, eg. its simulation state (pre-session | monitoring | running | debriefing)
        /// if the client is connected.
        /// On a timeout (if the manikin has stopped running or is busy) then null is returned.
        /// </summary>
        /// <returns></returns>
        public AliveData GetServerAliveData()
        {
            // This method does not go through makeRpcCall: it has no retry, it ignores
            // isConnected, and it always uses the channel's current OperationTimeout.
            if (mSapsManikinServiceProxy == null)
            {
                return null;
            }
            try
            {
                AliveData retValue;
                lock (mSapsManikinServiceProxy)
                {
                    retValue = mSapsManikinServiceProxy.GetServerAliveData();
                }
                return retValue;
            }
            catch (Exception)
            {
                // Any failure, including a timeout, counts as a network error and drops all
                // connections. After that, makeRpcCall returns default values without reconnecting
                // until ConnectToServer is called again.
                lock (this)
                {
                    ExceptionHandlingClient.sGet().ReportNetworkException();
                    DisconnectAll();
                }
            }

            return null;
        }

        private string getNameOfDelegate(Delegate d)
        {
            // The delegate's method name is expected to look like "<Caller>suffix". The text
            // between the first character and the first '>' is returned, so
            // "<GetParameterValue>b__0" gives "GetParameterValue". A name without '>' gives
            // IndexOf = -1, and Substring then throws.
            String name = d.Method.Name;
            return name.Substring(1, name.IndexOf(">") - 1);
        }

        /// <summary>
        /// Default uses operationTimeout and Long uses longOperationTimeout. Both are in
        /// milliseconds and are read from config on connect.
        /// </summary>
        private enum TimeoutLength
        {
            Default, Long
        }

        /// <summary>
        /// "makeRpcCall" handles retries on exceptions from making the call.
        /// On exceptions not resolvable by retries or reconnect, the returnZero function is invoked instead.
        /// </summary>
        /// <typeparam name="T">Return value type</typeparam>
        /// <param name="returnZero">Default return value to return</param>
        /// <param name="returnRpcCall">Function to make the rpc call</param>
        /// <returns>Return value of the rpc function, or of returnZero if the call failed</returns>
        private T makeRpcCall<T>(ReturnValueDelegate<T> returnZero, ReturnValueDelegate<T> returnRpcCall, TimeoutLength timeoutLength)
        {
            // this is never null in a running instance method, so this branch is not taken.
            if (this == null)
            {
                ReportTrace("<this> was null when calling function '" + getNameOfDelegate(returnRpcCall) + "'");
                return returnZero();
            }
            // Calls made before ConnectToServer succeeds, or after DisconnectAll, return the
            // default value right away and never trigger a reconnect.
            if (isConnected == false)
            {
                ReportTrace("Skipped call to '" + getNameOfDelegate(returnRpcCall) + "' because there is no connection yet");
                return returnZero();
            }
            // A null proxy while isConnected is true means the connection was dropped elsewhere,
            // so a reconnect is requested.
            if (mSapsManikinServiceProxy == null)
            {
                ReportTrace("Connection to server is null when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                Reconnect();
                return returnZero();
            }

            var channel = mSapsManikinServiceProxy as IChannel;

            // A channel that is not Opened (Created, Faulted, Closed) is never used for a call. A
            // reconnect is requested and the default value is returned.
            CommunicationState state = channel.State;
            if (state != CommunicationState.Opened)
            {
                ReportTrace("Connection to server is not opened when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect");
                Reconnect();
                return returnZero();
            }

            // Only timeouts count towards a reconnect. With the default of 3, a call is tried up
            // to four times before Reconnect is invoked, so a dead server can block the caller for
            // about four operation timeouts.
            int timeoutCount = 0;
            while (true)
            {
                try
                {
                    // Calls are serialised on the proxy object, so callers on different threads
                    // queue up here. A slow call also holds back GetServerAliveData, which locks
                    // the same object.
                    lock (mSapsManikinServiceProxy)
                    {
                        // The timeout is set on the shared channel inside the lock on every
                        // attempt, because the Default and Long calls share one channel and each
                        // call must run with its own limit.
                        int timeout = (int)((timeoutLength == TimeoutLength.Default) ? operationTimeout : longOperationTimeout);
                        var contextChannel = mSapsManikinServiceProxy as IContextChannel;
                        contextChannel.OperationTimeout = TimeSpan.FromMilliseconds(timeout);
                        // call to rpc function with stop watch for measuring call completion duration:
                        var sw = new Stopwatch();
                        sw.Start();
                        // When a call succeeds, its result is returned directly, even if the call
                        // was slow.
                        T retVal = returnRpcCall();
                        sw.Stop();
                        if (sw.ElapsedMilliseconds > MaxElapsedCalltimeBeforeTrace)
                        {
                            ReportTrace("Calling function '" + getNameOfDelegate(returnRpcCall) + "' took " + sw.ElapsedMilliseconds + " msec. This is a sign of a slow network connection or a too busy server.");
                        }
                        return retVal;
                    }
                }
                catch (System.ServiceModel.FaultException<InvalidStateRetryException>)
                {
                    ReportTrace("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to call again.");
                    System.Threading.Thread.Sleep(500);
                }
                catch (System.ServiceModel.FaultException<InvalidStateForgetException>)
                {
                    ReportTrace("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Giving up.");
                    return returnZero();
                }
                catch (System.TimeoutException)      //Timeout on receive from server
                {
                    timeoutCount++;
                    // With a limit of 3, the fourth timeout triggers a reconnect. The first three
                    // are retried at once, with no pause.
                    if (timeoutCount > mMaxRetryCallsBeforeReconnect)
                    {
                        ReportTrace("Max number of connection retries reached when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                        Reconnect();
                        return returnZero();
                    }
                    else
                    {
                        ReportTrace("Timeout when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to call again.");
                        continue;
                    }
                }
                // The Exception handling when the service has been closed and shut down
                catch (CommunicationObjectFaultedException ex)
                {
                    ReportTrace(ex.Message + ". When calling '" + getNameOfDelegate(returnRpcCall) + "''. Trying to reconnect.");
                    Reconnect();
                    break;
                }
                // General exceptions
                catch (Exception ex)
                {
                    ReportTrace(ex.GetType() + " when calling '" + getNameOfDelegate(returnRpcCall) + "': " + ex.Message);
                    break;
                }
            }

            return returnZero();
        }

        /// <summary>
        /// Check if connection is still alive (using local knowledge)
        /// </summary>
        /// <returns></returns>
        public bool IsServerConnectionOk()
        {
            if (this == null)
            {
                Reconnect();
                return false;
            }
            // Every false answer also requests a reconnect through the registered delegate.
            if (!isConnected)
            {
                Reconnect();
                return false;
            }
            // use the webservice: we askt it and we see if it is ok
            if (!ExceptionHandlingClient.sGet().IsConnected())
            {
                Reconnect();
                return false;
            }
            // quick reply: we have received data since last time we were asked
            if (DateTime.Now.Subtract(lastUpdate) < TimeSpan.FromMilliseconds(isConnectionOkIfUpdatedSince))
            {
                return true;
            }

            // ask the server if we are connected
            return makeRpcCall<bool>(() => (false), () => (mSapsManikinServiceProxy.IsServerConnectionOk()), TimeoutLength.Default);
        }

        /// <summary>
        /// Adjust the server's current time to match UTC time, server local timezone, and local daylight savings changes
        /// </summary>
        /// <param name="utcTime">Current time in UTC</param>
        /// <param name="localTime">Current time in Server's local time</param>
        /// <param name="bias">Base UTC offset, in minutes. If local time is before UTC, this is a positive number; if local timezone is after UTC, this is negative.</param>
        /// <param name="daylightSavingPeriod">Information used to determine how many minutes to add to DST</param>
        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
                return true;
            },
            TimeoutLength.Default);
        }


        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            return makeRpcCall<ParameterListEntry[]>(() => (null), () => (mSapsManikinServiceProxy.GetParameterListEntries(aParameterListName, start, count)), TimeoutLength.Default);
        }

        private void Base64Decode(VariantData data)
        {
            // Only values with the "b4_"-style marker prefix "b64_" are treated as binary. The
            // 4-character prefix is removed and the rest is decoded into bytes. Other values stay
            // as text.
            if (data.mValue.StartsWith("b64_"))
            {
                // base64 encoded binary
                data.SetValueBytes(Convert.FromBase64String(data.mValue.Substring(4)));
            }
        }

        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aChangeBehavior)
        {
            var injuryValue = makeRpcCall<VariantData[]>(() => (null), () =>
            {
                // A null result from the server would throw in the loop below. makeRpcCall catches
                // that and returns null.
                var result = mSapsManikinServiceProxy.AddParameterToSubscription(aParameterListName, aParameterName, aParameterType, aChangeBehavior);
                // convert base64 data to raw binary
                foreach (var entry in result)
                {
                    Base64Decode(entry);
                }
                return result;
            }, TimeoutLength.Default);
            // null here covers a failed call as well as a null result.
            if (injuryValue == null)
            {
                ReportTrace(String.Format("SapsManikinProxy.AddParameterToSubscription() returned null for parameter '{0}' in list '{1}'", aParameterName, aParameterListName));
            }

            return injuryValue;
        }

        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            return makeRpcCall<int>(() => (0), () => (mSapsManikinServiceProxy.RemoveSubscription(aJobName, aListeningUri)), TimeoutLength.Default);
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            return makeRpcCall<string>(() => (""), () =>
            {
                string retValue = mSapsManikinServiceProxy.GetParameterValue(aParameterName, aParameterType);

                // Un-base64 encode the value
                byte[] decodedBytes = Convert.FromBase64String(retValue);
                return DataSerialization.DefaultEncoding.GetString(decodedBytes);
            }, TimeoutLength.Default);
        }

        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue)
        {
            return makeRpcCall<int>(() => (0), () =>
            {
                // First Base64 encode X'.' chars, to avoid xml decoding problems
                byte[] valueBytes = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                String base64Value = Convert.ToBase64String(valueBytes);
                return mSapsManikinServiceProxy.SetParameterValue(aParameterName, aParameterType, base64Value);
            }, TimeoutLength.Default);
        }

        public int SetParameterValueSynchronous(string aParameterName, int aParameterType, string aParameterValue)
        {
            return makeRpcCall<int>(() => (0), () =>
            {
                // First Base64 encode X'.' chars, to avoid xml decoding problems
                byte[] valueBytes = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                String base64Value = Convert.ToBase64String(valueBytes);
                return mSapsManikinServiceProxy.SetParameterValueSynchronous(aParameterName, aParameterType, base64Value);
            }, TimeoutLength.Default);
        }

        public int GetNewLockId()
        {
            return makeRpcCall<int>(()=>(0), () => (mSapsManikinServiceProxy.GetNewLockId()), TimeoutLength.Default);
        }

        /// <summary>
        /// Ask server to resend data packet for this cyclical job.
        /// Used when a jag or a packet loss has been detected.
        /// </summary>
        /// <param name="aJobName"></param>
        public void ResendJob(string aJobName)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.ResendJob(aJobName);
                return true;
            },
            TimeoutLength.Default);
        }

        /// <summary>
        /// Ask server to resend data for this parameter value.
        /// </summary>
        /// <param name="aParameterId"></param>
        public void ResendParameterValue(string aParameterId, int aParameterType)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.ResendParameterValue(aParameterId, aParameterType);
                return true;
            },
            TimeoutLength.Default);
        }

        /// <summary>
        /// This call deliberately bypasses makeRpcCall: it has no retry, no reconnect, and errors
        /// are swallowed. It always returns 0.
        /// </summary>
        public long SetException(ExceptionData exData)
        {
            try
            {
                // Not connected?
                if (!isConnected)
                {
                    return 0;
                }
                mSapsManikinServiceProxy.SetException(exData);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public void traceParameter(string aParameterId, int aParameterType, bool traceOn)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.traceParameter(aParameterId, aParameterType, traceOn);
                return true;
            },
            TimeoutLength.Default);
        }

        public void setReporterName(string aReporterName)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.setReporterName(aReporterName);
                return true;
            },
            TimeoutLength.Default);
        }

        public void setEventReportingRole(string aRoleName)
        {
            makeRpcCall<bool>(()=>(false), ()=> {
                mSapsManikinServiceProxy.setEventReportingRole(aRoleName);
                return true;
                },
            TimeoutLength.Default);
        }

        public bool easyGetBool(string aId, string aLocation)
        {
            return makeRpcCall<bool>(() => (false), () => (mSapsManikinServiceProxy.easyGetBool(aId, aLocation)), TimeoutLength.Default);
        }

        public int easyGetInt(string aId, string aLocation)
        {
            return makeRpcCall<int>(() => (0), () => (mSapsManikinServiceProxy.easyGetInt(aId, aLocation)), TimeoutLength.Default);
        }

        public double easyGetDouble(string aId, string aLocation)
        {
            return makeRpcCall<double>(() => (0), () => (mSapsManikinServiceProxy.easyGetDouble(aId, aLocation)), TimeoutLength.Default);
        }

        public string easyGetGString(string aId, string aLocation)
        {
            return makeRpcCall<string>(() => (""), () => (mSapsManikinServiceProxy.easyGetGString(aId, aLocation)), TimeoutLength.Default);
        }

        public void manuallyAddEvent(string e, string description, string xmltag, int priority, string data)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.manuallyAddEvent(e, description, xmltag, priority, data);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.manuallyAddEventWithUnitValue(e, description, xmltag, priority, value, unit);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, Dictionary<string, string> parameters)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.manuallyAddEventWithParams(e, description, xmltag, priority, parameters);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId);
                    return true;
                },
                TimeoutLength.Long);	// could need the 30 second timeout
            // and it is not critical not to have answer from server
        }

        public void restartScenario(string aUserId, string aClientMasterId)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.restartScenario(aUserId, aClientMasterId);
                    return true;
                },
                TimeoutLength.Default);	// but it is not critical not to have answer from server
        }

        public void restartPatient(string aClientMasterId)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.restartPatient(aClientMasterId);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void restartDebrief(string aDebriefName, string aUserId, string aProfileName, string aClientMasterId, int aRestartTime)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    // do not ask for a restart when the connection is known to be down
                    if (!ExceptionHandlingClient.sGet().IsConnected())
                    {
                        return false;
                    }
                    mSapsManikinServiceProxy.restartDebrief(aDebriefName, aUserId, aProfileName, aClientMasterId, aRestartTime);
                    return true;
                },
                TimeoutLength.Default);
        }

        private delegate void addMediaActionWorkerDelegate(MediaAction mA, MediaAction.MediaType type);
        /// <summary>
        /// The RPC runs on a thread-pool thread, so the caller returns at once. Failures are never
        /// reported back, and calls may reach the server out of order.
        /// </summary>
        public void addMediaAction(MediaAction mA, MediaAction.MediaType type)
        {
            addMediaActionWorkerDelegate addMediaActionHelper = this.addMediaActionWorker;
            addMediaActionHelper.BeginInvoke(mA, type, null, null);
        }
        public void addMediaActionWorker(MediaAction mA, MediaAction.MediaType type)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.addMediaAction(mA, type);
                    return true;
                },
                TimeoutLength.Default);
        }

        public bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.updateDelayedMediaAction(mA, type)), TimeoutLength.Default);
        }

        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.orderVenousBloodTest(panels, individualLabs);
                    return true;
                },
                TimeoutLength.Default);
        }

        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            return makeRpcCall<MediaAction[]>(()=>(new MediaAction[0]), ()=>(mSapsManikinServiceProxy.getMedia(type)), TimeoutLength.Default);
        }

        public MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            return makeRpcCall<MediaAction[]>(()=>(new MediaAction[0]), ()=>(mSapsManikinServiceProxy.getMediaDelayed(type)), TimeoutLength.Default);
        }

        public PendingRFID getCurrentRFIDTag()
        {
            return makeRpcCall<PendingRFID>(()=>(new PendingRFID()), ()=>(mSapsManikinServiceProxy.getCurrentRFIDTag()), TimeoutLength.Default);
        }

        public void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.setNumericParameter(numId, val1, val2, val3, seconds, trendshape);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void setECG31(EcgAction aEcgData)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.setECG31(aEcgData);
                    return true;
                },
                TimeoutLength.Default);
        }

        public EcgAction syncECGDataStructs(bool aRunning)
        {
            return makeRpcCall<EcgAction>(()=>(new EcgAction()), ()=>(mSapsManikinServiceProxy.syncECGDataStructs(aRunning)), TimeoutLength.Default);
        }

        public void SetWaitEcgData(EcgAction aWaitEcgData)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.SetWaitEcgData(aWaitEcgData);
                    return true;
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Discover patients available in this server installation: each returned PatientDescription
        /// represents a patient, by name, and also if this patient has any available ECG data.
        /// </summary>
        /// <returns></returns>
        public PatientDescription[] getPatients()
        {
            // Listing patients uses the long timeout.
            return makeRpcCall<PatientDescription[]>(()=>(new PatientDescription[0]), ()=>(mSapsManikinServiceProxy.getPatients()), TimeoutLength.Long);
        }

        /// <summary>
        /// Start a patient-based training session, that is, a simulation where only the patient is
        /// simulated, and no scenario takes place.
        /// Given patient name is interpreted as configurationID/PatientModel.dll as follows:
        /// User must supply the full name including extension (eg. ".dll" or ".exe"), which is also the actual name
        /// of the patient binary.
        /// </summary>
        /// <param name="aPatientName"></param>
        /// <param name="aProfileName"></param>
        /// <param name="aClientMasterId"></param>
        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.startPatient(aPatientName, aProfileName, aClientMasterId);
                    return true;
                },
                TimeoutLength.Default);
        }

        public int getSimulationID()
        {
            return makeRpcCall<int>(()=>(0), ()=>(mSapsManikinServiceProxy.getSimulationID()), TimeoutLength.Default);
        }

        public ModelControlVariable[] getModelControlVariables()
        {
            return makeRpcCall<ModelControlVariable[]>(()=>(new ModelControlVariable[0]), ()=>(mSapsManikinServiceProxy.getModelControlVariables()), TimeoutLength.Default);
        }

        public DrugAdminInfo[] getDrugAdminInfo()
        {
            // Drug admin info uses the long timeout.
            return makeRpcCall<DrugAdminInfo[]>(()=>(new DrugAdminInfo[0]), ()=>(mSapsManikinServiceProxy.getDrugAdminInfo()), TimeoutLength.Long);
        }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.administerDrug(drugAdmin)), TimeoutLength.Default);
        }
        public bool endDrugAdministration(int indexKey)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.endDrugAdministration(indexKey)), TimeoutLength.Default);
        }

        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold)), TimeoutLength.Default);
        }

        public InfusionInfo[] getActiveInfusions()
        {
            return makeRpcCall<InfusionInfo[]>(()=>(new InfusionInfo[0]), ()=>(mSapsManikinServiceProxy.getActiveInfusions()), TimeoutLength.Default);
        }

        public NebulizerInfo[] getActiveNebulizers()
        {
            return makeRpcCall<NebulizerInfo[]>(()=>(new NebulizerInfo[0]), ()=>(mSapsManikinServiceProxy.getActiveNebulizers()), TimeoutLength.Default);
        }

        public DermalInfo[] getActiveDermals()
        {
            return makeRpcCall<DermalInfo[]>(()=>(new DermalInfo[0]), ()=>(mSapsManikinServiceProxy.getActiveDermals()), TimeoutLength.Default);
        }

        public string getEventsViewAsXML()
        {
            return makeRpcCall<string>(()=>(""), ()=>(mSapsManikinServiceProxy.getEventsViewAsXML()), TimeoutLength.Default);
        }

        /// <summary>
        /// Return next (FIFO) of the 'zero-order' events that could/should occur next.
        /// Function will return null if listing is empty
        /// </summary>
        /// <returns>An array - possibly empty - with same Events as those added by calls to addProbableEvent()</returns>
        public ProbableEvent[] getProbableEvents()
        {
            return makeRpcCall<ProbableEvent[]>(()=>(new ProbableEvent[0]), ()=>(mSapsManikinServiceProxy.getProbableEvents()), TimeoutLength.Default);
        }

        /// <summary>
        /// Used to update the state of a Manikin Local event with the
        /// supplied variables. First all values are written to the internal Manikin event queue.
        /// When all values are written the event will released to the system.
        /// </summary>
        /// <param name="eventWithValues">Structure containing the event as well as its values. The event value should contain values for all subnodes in the event.</param>
        public void eventOccurred(EventValue eventWithValues)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.eventOccurred(eventWithValues);
                return true;
            },
            TimeoutLength.Default);
        }

        /// <summary>
        /// Used to update the state of a Manikin Local composite event with the
        /// supplied variables. First all values are written to the internal Manikin event queue.
        /// When all values are written the event will released to the system.
        /// </summary>
        /// <param name="compositeEventId">A string with the eventId of the composite event to launch.</param>
        /// <param name="eventsWithValues">An array of Events with values attached.</param>
        public void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.compositeEventOccurred(compositeEventId, eventsWithValues);
                return true;
            },
            TimeoutLength.Default);
        }

        public List<string> getAuscultationPresets(string category)
        {
            return makeRpcCall<List<string>>(() => (new List<string>()), () => (mSapsManikinServiceProxy.getAuscultationPresets(category)), TimeoutLength.Default);
        }

        /// <summary>
        /// Returns the elapsed scenario time, specified as reading from SSM.metrics.time.elapsed, recorded as seconds
        /// since simulation start. For manikins with multiple scenarios running simultaneously, the first scenario in chosen.
        /// </summary>
        /// <returns></returns>
        public int getElapsedScenarioTime()
        {
            return makeRpcCall<int>(()=>(0), ()=>(mSapsManikinServiceProxy.getElapsedScenarioTime()), TimeoutLength.Default);
        }

        /// <summary>
        /// Return the given trend's length in seconds; zero if trand does not exist
        /// </summary>
        /// <param name="trendID">trend id is its order, ie. 0=first, 1-second etc.</param>
        /// <returns></returns>
        public int getTrendLength(int trendID)
        {
            return makeRpcCall<int>(()=>(0), ()=>(mSapsManikinServiceProxy.getTrendLength(trendID)), TimeoutLength.Default);
        }

        /// <summary>
        /// Return the given trend's played length in seconds; zero if trand does not exist or is not started.
        /// </summary>
        /// <param name="trendID">trend id is its order, ie. 0=first, 1-second etc.</param>
        /// <returns>ZeroOrMore>seconds</returns>
        public int getTrendPlayedLength(int trendID)
        {
            return makeRpcCall<int>(()=>(0), ()=>(mSapsManikinServiceProxy.getTrendPlayedLength(trendID)), TimeoutLength.Default);
        }

        /// <summary>
        /// Ask Server if the given trend is currently running/playing
        /// </summary>
        /// <param name="trendID">trend id is its order, ie. 0=first, 1-second etc.</param>
        /// <returns>True if trend does exist and is played, false if not</returns>
        public bool isTrendRunning(int trendID)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.isTrendRunning(trendID)), TimeoutLength.Default);
        }

        public void startHandler(String handlerName, String path)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.startHandler(handlerName, path);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void stopHandler(String handlerName, String path)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.stopHandler(handlerName, path);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void startTrend(int trendID)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.startTrend(trendID);
                    return true;
                },
                TimeoutLength.Default);
        }
        public void stopTrend(int trendID)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.stopTrend(trendID);
                    return true;
                },
                TimeoutLength.Default);
        }
        public void restartTrend(int trendID)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.restartTrend(trendID);
                    return true;
                },
                TimeoutLength.Default);
        }
        public void pauseTrend(int trendID)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.pauseTrend(trendID);
                    return true;
                },
                TimeoutLength.Default);
        }
        public void resumeTrend(int trendID)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.resumeTrend(trendID);
                    return true;
                },
                TimeoutLength.Default);
        }

        public void pauseAllTrends()
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.pauseAllTrends();
                    return true;
                },
                TimeoutLength.Default);
        }

        public void resumeAllTrends()
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.resumeAllTrends();
                    return true;
                },
                TimeoutLength.Default);
        }

        public int addTrendFromClient(String trendNameFullPath)
        {
            return makeRpcCall<int>(()=>(0), ()=>(mSapsManikinServiceProxy.addTrendFromClient(trendNameFullPath)), TimeoutLength.Default);
        }

        /// <summary>
        /// Return info about whether a proasim scenario used new user
        /// convention (return true) or not (false)
        /// </summary>
        /// <returns></returns>
        public bool isScenarioUsingNewUserConvention()
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.isScenarioUsingNewUserConvention()), TimeoutLength.Default);
        }

        public bool isInAutoModeAndNotStartingScenario()
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.isInAutoModeAndNotStartingScenario()), TimeoutLength.Default);
        }

        public bool isBleedingSession()
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.isBleedingSession()), TimeoutLength.Default);
        }

        public string[] getLabReport(string reportType)
        {
            return makeRpcCall<string[]>(()=>(new string[0]), ()=>(mSapsManikinServiceProxy.getLabReport(reportType)), TimeoutLength.Default);
        }

        public bool removeUnprocessedLabReport(string reportId)
        {
            return makeRpcCall<bool>(()=>(false), ()=>(mSapsManikinServiceProxy.removeUnprocessedLabReport(reportId)), TimeoutLength.Default);
        }

        /// <summary>
        /// Return the most important already-saved session info, that is, is synthesis/delphi server already connected to server) and
        /// if so, what is it number of filtered events, performance scores etc.
        /// </summary>
        /// <returns></returns>
        public string[] getSavedSessionSummaryInfo()
        {
            return makeRpcCall<string[]>(()=>(new string[0]), ()=>(mSapsManikinServiceProxy.getSavedSessionSummaryInfo()), TimeoutLength.Default);
        }

        /// <summary>
        /// Return array of names for currently running (played) trends
        /// </summary>
        /// <returns></returns>
        public string[] getRunningTrends()
        {
            return makeRpcCall<string[]>(()=>(new string[0]), ()=>(mSapsManikinServiceProxy.getRunningTrends()), TimeoutLength.Default);
        }

        /// <summary>
        /// Return array of names for currently running data handlers: strings consist of handlerName#path
        /// </summary>
        /// <returns></returns>
        public string[] getRunningHandlers()
        {
            return makeRpcCall<string[]>(()=>(new string[0]), ()=>(mSapsManikinServiceProxy.getRunningHandlers()), TimeoutLength.Default);
        }

        public string[] getMonitorLayoutNames()
        {
            return makeRpcCall<string[]>(()=>(new string[0]), ()=>(mSapsManikinServiceProxy.getMonitorLayoutNames()), TimeoutLength.Default);
        }

        public void setMonitorLayout(string layoutName)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.setMonitorLayout(layoutName);
                    return true;
                }, TimeoutLength.Default);
        }

        private delegate T ReturnValueDelegate<T>();

        private void ReportTrace(String message)
        {
            ClientWarningManager.get().reportTrace("SapsManikinProxy: " + message);
        }

        private void ReportException(Exception ex, string message)
        {
            // this is never null in a running instance method, so this branch is not taken.
            if (this == null)
            {
                ClientWarningManager.get().reportException(ex, "SapsManikinProxy: <this> was null: " + message + " - " + ex.Message);
                return;
            }
            // Every reported file-transfer error also drops all connections. The lock keeps two
            // such reports from tearing down at the same time.
            lock (this)
            {
                ExceptionHandlingClient.sGet().ReportNetworkException();
                DisconnectAll();
                ClientWarningManager.get().reportException(ex, "SapsManikinProxy: " + message);
            }
        }

        /// <summary>
        /// Notification from server about exception
        /// </summary>
        /// <param name="exData"></param>
        public void NotifyNewException(ExceptionData exData)
        {
            ExceptionHandlingClient.sGet().ReportReceivedException(exData);
        }

        /// <summary>
        /// Notification from server about new value
        /// </summary>
        /// <param name="aParameterId"></param>
        /// <param name="aParameterType"></param>
        /// <param name="aParameterValue"></param>
        public void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue)
        {
            // The value change is only traced. The parameter values are not used.
            ClientWarningManager.get().reportTrace("Callback from server received!!!");
        }

        /// <summary>
        /// Notification from server with cyclic parameterlist update
        /// </summary>
        /// <param name="aPacket"></param>
        public void ParameterListUpdate(DataPacket aPacket)
        {
            // Receiving a packet counts as proof of a live connection for IsServerConnectionOk.
            lastUpdate = DateTime.Now;
            mClientFacade.ProcessReceivedPacket(aPacket, null, null);
        }

        /// <summary>
        /// Notification from server with cyclic parameterlist update, or response to client's GetCompressedParameterListUpdates call.
        /// </summary>
        /// <param name="aPacket"></param>
        public void CompressedParameterListUpdate(CompressedDataPacket aPacket)
        {
            lastUpdate = DateTime.Now;
            // The packet is decompressed here, so ClientFacade only ever gets plain DataPackets.
            mClientFacade.ProcessReceivedPacket(aPacket.GetDataPacket(false) //uncompress packet before passing to ClientFacade
                                                , null, null);
        }

        /// <summary>
        /// This returns null when not connected.
        /// </summary>
        public FileTransferClient GetFileTransferClient()
        {
            return mFileTransferClient;
        }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            return makeRpcCall<string[]>(() => (new string[0]), () => (mSapsManikinServiceProxy.getFilesInDirectory(path, recursive, filter)), TimeoutLength.Default);
        }

        /// <summary>
        /// This sends the given info but does not change mClientInfo, which is the value used for
        /// subscriptions and for fetching updates.
        /// </summary>
        public void registerClientInfo(ClientInfo clientInfo)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.registerClientInfo(clientInfo);
                return true;
            }, TimeoutLength.Default);
        }

        public void removeClient(string clientId)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.removeClient(clientId);
                return true;
            },
            TimeoutLength.Default);
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            return makeRpcCall<ClientInfo[]>(() => (new ClientInfo[0]), () => (mSapsManikinServiceProxy.getRegisteredClientInfos()), TimeoutLength.Default);
        }

        public BaseboardPacket[] BaseboardRead()
        {
            return makeRpcCall<BaseboardPacket[]>(() => (new BaseboardPacket[0]), () => (mSapsManikinServiceProxy.BaseboardRead()), TimeoutLength.Default);
        }

        public void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.BaseboardWrite(classId, msgId, data);
                return true;
            }, TimeoutLength.Default);
        }

        public void BaseboardSetState(uint state, bool enable)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.BaseboardSetState(state, enable);
                return true;
            }, TimeoutLength.Default);
        }

        public uint BaseboardGetState()
        {
            // A failed call returns 0, which looks the same as a state with no bits set.
            return makeRpcCall<uint>(() => (0), () => (mSapsManikinServiceProxy.BaseboardGetState()), TimeoutLength.Default);
        }

        public void BaseboardSetReadTimeout(int timeout)
        {
            makeRpcCall<bool>(() => (false), () =>
            {
                mSapsManikinServiceProxy.BaseboardSetReadTimeout(timeout);
                return true;
            }, TimeoutLength.Default);
        }

        /// <summary>
        /// Alter logmarker state for previously created by 'setLogMarkerEvent()' call.
        /// </summary>
        /// <param name="id">ID of an earlier setLogMarkerEvent() call's return value</param>
        /// <param name="marker">new value of log-marker state</param>
        /// <param name="wording">new wording for marker</param>
        public void ChangeLogMarker(string id, int marker, int wording)
        {
            makeRpcCall<bool>(()=>(false), ()=>
                {
                    mSapsManikinServiceProxy.ChangeLogMarker(id, marker, wording);
                    return true;
                },
                TimeoutLength.Default);
        }

        public string GetServerTime()
        {
            // A failed call returns null rather than an empty string.
            return makeRpcCall<string>(() => (null), () => (mSapsManikinServiceProxy.GetServerTime()), TimeoutLength.Default);
        }

        public CompressedDataPacket[] GetCompressedParameterListUpdates()
        {
            // This guard depends on mClientInfo, which only ConnectToServer sets.
            if (mClientInfo == null)
            {
                throw new System.ApplicationException("Please call registerClientInfo() before calling this function");
            }
            // null, rather than an empty array, signals a failed poll.
            return makeRpcCall<CompressedDataPacket[]>(() => (null), () => (mSapsManikinServiceProxy.GetCompressedParameterListUpdates(mClientInfo.ClientId)), TimeoutLength.Default);
        }

        public DataPacket[] GetParameterListUpdates()
        {
            if (mClientInfo == null)
            {
                throw new System.ApplicationException("Please call registerClientInfo() before calling this function");
            }
            return makeRpcCall<DataPacket[]>(() => (null), () => (mSapsManikinServiceProxy.GetParameterListUpdates(mClientInfo.ClientId)), TimeoutLength.Default);
        }

        // Enumerate utilities

        /// <summary>
        /// Return all mappings from local enum identifiers to the unified enum representation, corresponding to
        /// one subtype of unified enum.<br/>
        /// Mapping in the returned dictionary: localId -> "unifiedId, unifiedDisplayName"
        /// </summary>
        /// <param name="unifiedEnumName">Name of unified enumeration</param>
        /// <returns>Mapping between local enumeratio and given unified entry</returns>
        public Dictionary<string, string> getLocalToUnifiedEnumMap(string unifiedEnumName)
        {
            // A failed call gives an empty map, which looks the same as a name with no mappings.
            return makeRpcCall<Dictionary<string, string>>(()=>(new Dictionary<string, string>()), ()=>(mSapsManikinServiceProxy.getLocalToUnifiedEnumMap(unifiedEnumName)), TimeoutLength.Default);
        }
    }
}
