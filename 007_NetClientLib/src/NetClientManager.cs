/*
 * Wraps one process-wide client connection to a remote simulation server and routes parameter,
 * subscription, scenario, drug, trend, media, file and baseboard calls to it. startClient builds a
 * SapsManikinProxy from the RPC address, connects, checks the server's alive data, and records an
 * optional data URI and an encoding formatter. Nearly all other public methods forward to that
 * proxy, report any exception through ClientWarningManager and return a neutral default.
 * Subscription and parameter calls are routed by host name: empty or "server" goes to the proxy,
 * "client" goes to the local ParameterManager, and any other name goes to a component registered
 * with AddComponent. Each subscription is tracked as a "list|formatter" job name. stopClient saves
 * these names with their data delegates so addOldJobs can resubscribe after a restart, and the
 * processBufferedData methods use them to drive the ClientFacade jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using NetParamLibCS;
using NetFileLib.Wcf.Client;

using NetRpcLib;
using NetRpcLib.Wcf.Client;

namespace NetClientLib
{
    /// <summary>
    /// The constructor is private, so instances come only from sGet or from sSet, and the rest of
    /// the program shares the one held in sThis.
    /// </summary>
    public class NetClientManager : INetClient, IDisposable
    {
        /// <summary>
        /// The shared instance, created lazily by sGet or installed beforehand by sSet; once set,
        /// nothing here replaces it.
        /// </summary>
        static NetClientManager sThis = null;
        /// <summary>
        /// Starts with empty job and component collections, no server URIs and formatter C1, and
        /// takes the shared ClientFacade and ParameterManager singletons; no connection is made
        /// until startClient.
        /// </summary>
        private NetClientManager()
        {
            mJobNameList = new List<string>();
            mJobStoredNames = new List<string>();
            mJobDelegates = new List<DataPacketDelegate>();
            mComponentsList = new SortedList<string, IGenericUserControl>();
            mServerDataUri = null;
            mServerRpcUri = null;
            mServerAliveData = null;
            mDataEncodingFormatter = FormatterType.C1;
            mClientFacade = ClientFacade.sGet();
            mParameterManager = ParameterManager.sGet();
            ExceptionHandlingClient.sGet().ReportNetworkException();
        }
        /// replaces the current instance of this client - but only if it wasn't already set
        /// <returns>0 for success</returns>
        /// <returns>1 means already set</returns>
        /// <returns>-1 means wasn't derived from NetClientManager</returns>
        public static int sSet(INetClient aNetClient)
        {
            // sGet creates an instance on first use, so a replacement has to be installed before
            // any sGet call. For example, calling sGet() and then sSet(x) leaves sThis unchanged
            // and returns 1.
            if (null != sThis)
            {
                return 1;                                                   //already set
            }
            // The as-cast yields null for any INetClient that is not a NetClientManager, and also
            // for a null argument; both cases give -1.
            NetClientManager t = aNetClient as NetClientManager;
            if (null == t)
            {
                return -1;
            }
            sThis = t;
            return 0;
        }
        public static NetClientManager sGet()
        {
            // Lazily creates the shared instance on the first call, so later callers receive the
            // same object unless sSet installed one first.
            if (null == sThis)
            {
                sThis = new NetClientManager();
            }
            return sThis;
        }
        private void pf()
        {
        }
        /// <summary>
        /// Same as the five-argument overload with polling turned off.
        /// </summary>
        public bool startClient(string aServerTargetIP, string aServerDataTarget, ClientType clientType, FormatterType aEncodingFormatter)
        {
            return startClient(aServerTargetIP, aServerDataTarget, clientType, aEncodingFormatter, false);
        }

        public bool startClient(string aServerTargetIP, string aServerDataTarget, ClientType clientType, FormatterType aEncodingFormatter, bool aUsePolling)
        {
            // the data uri is only set if aServerDataTarget is defined (not null)

            stopClient();
            // stopClient has just saved the current job names and delegates for addOldJobs and
            // dropped the old proxy, so everything below rebuilds the connection from scratch.
            try
            {
                mParameterManager.initializeParameters();
                // new Uri throws on a malformed or relative address; the catch below turns that
                // into a reported network exception and a false result. mServerName keeps only the
                // host part of the address.
                mServerRpcUri = new Uri(aServerTargetIP);
                mServerName = mServerRpcUri.Host;

                SapsManikinProxy sapsManikinProxy = new SapsManikinProxy();
                // The proxy is stored before connecting. If ConnectToServer fails or no alive data
                // comes back, this unconnected proxy stays in mSapsManikinProxy until the next
                // stopClient or terminateClient.
                mSapsManikinProxy = sapsManikinProxy;
                if (sapsManikinProxy == null)
                {
                    return false;
                }
                sapsManikinProxy.usePolling = aUsePolling;

                // Any nonzero result counts as a failed connection. The absolute form of the RPC
                // URI and the client type are passed on unchanged.
                if (0 != mSapsManikinProxy.ConnectToServer(mServerRpcUri.AbsoluteUri, clientType))
                {
                    return false;
                }

                var serverData = mSapsManikinProxy.GetServerAliveData();
                mServerAliveData = serverData;
                // A null alive-data answer is treated as a failed start, even though the connect
                // call itself reported success.
                if (serverData == null)
                {
                    return false;
                }
                mServerDataUri = null;
                // A null or empty data target leaves mServerDataUri null. addSubscription then
                // passes a null data URI, and stopClient skips the server-side RemoveSubscription.
                if ((null != aServerDataTarget) && (0 < aServerDataTarget.Length))
                {
                    mServerDataUri = new Uri(aServerDataTarget);
                }
                // The formatter is part of every job name made from now on, so the same list
                // subscribed before and after a formatter change gets two different names.
                mDataEncodingFormatter = aEncodingFormatter;
                // Registers this instance's setException as the exception callback, so exception
                // data handed to ExceptionHandlingClient is forwarded to the server through the
                // proxy.
                ExceptionHandlingClient.sGet().Initialize(setException);
                return true;
            }
            catch (Exception)
            {
                ExceptionHandlingClient.sGet().ReportNetworkException();
                return false;
            }

        }

        public void stopClient()
        {
            // Saving runs only when no earlier saved set is still waiting for addOldJobs. If stop
            // is called twice before addOldJobs, the first saved set is kept and the current job
            // names are simply dropped.
            if (mJobStoredNames.Count == 0)
            {
                mJobDelegates.Clear();
                mJobStoredNames.Clear();

                foreach (string jobName in mJobNameList)
                {
                    try
                    {
                        // The job is looked up in the ClientFacade by its "list|formatter" name.
                        // Its delegate is kept so addOldJobs can resubscribe with the same
                        // receiver.
                        DataTransmitJob job = mClientFacade.GetJob(jobName);
                        // A delegate entry is added for every job, null when the job is not found,
                        // so addOldJobs can index the two lists by the same counter.
                        mJobDelegates.Add((job != null) ? job.GetDataPacketDelegate() : null);

                        // Server-side removal is attempted only when there is a data URI, a proxy
                        // and a live connection. Without them the name is still saved so it can be
                        // restored later.
                        if (mServerDataUri != null && mSapsManikinProxy != null && ExceptionHandlingClient.sGet().IsConnected())
                        {
                            mSapsManikinProxy.RemoveSubscription(jobName, mServerDataUri.AbsoluteUri);
                        }
                        mJobStoredNames.Add(jobName);
                    }
                    catch (Exception e)
                    {
                        // A failure for one job is reported and the loop continues with the next
                        // job name.
                        ClientWarningManager.get().reportException(e);
                    }
                }
            }
                       // The active list is cleared in both branches. After stopClient,
                       // subscriptionExists reports false for every list until subscriptions are
                       // added again.
                       mJobNameList.Clear();


            try
            {
                // Copies the field before the null check. The field is set to null after the try,
                // so later calls see no proxy even if disconnecting throws.
                SapsManikinProxy sapsManikinProxy = mSapsManikinProxy;
                if (sapsManikinProxy != null)
                {
                    sapsManikinProxy.DisconnectAll();
                }
                // ClientFacade connections are removed even when there is no proxy to disconnect.
                mClientFacade.RemoveAllConnections();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            mSapsManikinProxy = null;
        }

        public void terminateClient()
        {
            // Unlike stopClient, this saves no job names and removes no subscriptions, so
            // addOldJobs has nothing new to restore. With no proxy or no live connection nothing
            // happens at all, and the proxy and the job list stay as they were.
            if (mSapsManikinProxy != null && ExceptionHandlingClient.sGet().IsConnected())
            {
                mJobNameList.Clear();
                try
                {
                    mSapsManikinProxy.DisconnectAll();
                    mClientFacade.RemoveAllConnections();
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e);
                }
                mSapsManikinProxy = null;
            }
        }
        public void addOldJobs()
        {
            // counter tracks the position in mJobStoredNames and selects the delegate saved for
            // the same job. It advances even for names skipped because they are already active
            // again, so the two lists stay in step.
            int counter = 0;
            foreach (string jobName in mJobStoredNames)
            {
                if (!mJobNameList.Contains(jobName))
                {
                    Console.WriteLine("Adding old job: " + jobName);
                    // Saved names carry the formatter after the first '|', so the part before it
                    // is the list name; "Vitals|C1" gives "Vitals". addSubscription then appends
                    // the current formatter, which may differ from the saved one.
                    int i = jobName.IndexOf("|");
                    string aParameterListName = jobName.Substring(0, i);
                    // Each restored job is routed to the server, whatever host it was first added
                    // for. This needs a proxy, so it only works after a successful startClient.
                    addSubscription("server", aParameterListName, mJobDelegates[counter]);
                }
                ++counter;
            }
            // Clearing the saved set lets the next stopClient save a fresh one.
            mJobStoredNames.Clear();
        }

        /// <summary>
        /// Returns false when there is no proxy instead of throwing, unlike the methods below that
        /// call the proxy directly.
        /// </summary>
        public virtual bool isServerConnectionOk() { return (mSapsManikinProxy != null) ? mSapsManikinProxy.IsServerConnectionOk() : false; }

        public virtual void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            // Does nothing before startClient or after stopClient, because there is no proxy then.
            if (mSapsManikinProxy != null)
            {
                mSapsManikinProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
            }
        }

        public virtual bool subscriptionExists(string aParameterListName)
        {
            // Builds the same "list|formatter" name as makeJobName, using the current formatter.
            // With C1, "Vitals" is checked as "Vitals|C1", so a list subscribed under another
            // formatter reports false. A null name gives false.
            Enum anEnum = mDataEncodingFormatter;
            string jobName = (null == aParameterListName) ? null : aParameterListName + "|" + anEnum;
            if (null == jobName)
            {
                return false;
            }
            return mJobNameList.Contains(jobName);
        }

        public string getServerName() { return mServerName; }
        /// <summary>
        /// Needs a prior startClient. mServerRpcUri is null until then, so this call would throw,
        /// whereas getServerName simply returns null.
        /// </summary>
        public string getServerAddress() { return mServerRpcUri.Host; }
        public Uri getServerRpcUri() { return mServerRpcUri; }

        public int getSimulationID()
        {
            // Any exception, including the one raised when there is no proxy, is swallowed without
            // a report and yields 0.
            try
            {
                return mSapsManikinProxy.getSimulationID();
            }
            catch (Exception)
            {
            }
            return 0;
        }

        // Interface INetClient

        public virtual int AddComponent(string aHostName, IGenericUserControl aComponent)
        {
            // If the host name is already present, the first component is kept, the new one is
            // ignored, and 0 is still returned. Lookups use the exact string given, while "server"
            // and "client" are matched case-insensitively in the routing methods.
            if (!mComponentsList.ContainsKey(aHostName))
            {
                mComponentsList.Add(aHostName, aComponent);
            }
            return 0;
        }

        public virtual int RemoveComponent(string aHostName)
        {
            // Removing an unknown name does nothing. Job names already routed to that component
            // stay in mJobNameList.
            mComponentsList.Remove(aHostName);
            return 0;
        }

        public virtual bool IsComponentLoaded(string aHostName)
        {
            return mComponentsList.ContainsKey(aHostName);
        }

        public virtual IList<string> GetComponentsNameList()
        {
            // Returns the SortedList's key view, ordered by host name. It is read-only and
            // reflects later AddComponent and RemoveComponent calls, rather than being a snapshot.
            return mComponentsList.Keys;
        }

        public virtual ParameterListEntry[] getParameterListEntries(string aParameterListName)
        {
            // There is no try block here. Without a proxy the NullReferenceException reaches the
            // caller, and proxy exceptions are not reported.
            return mSapsManikinProxy.GetParameterListEntries(aParameterListName);
        }


        /// <returns>0 for success</returns>
        /// <returns>1 == parameter list already exists</returns>
        /// <returns>-1 == parameter list name was NULL</returns>
        public virtual int addSubscription(string aHostName, string aParameterListName, DataPacketDelegate aDataPacketDelegate)
        {
            IGenericUserControl parameterHandler = null;
            string jobName = null;
            try
            {
                // Make things easy for users of this API - the job name is a concatenation of the parameterlist and formatter
                jobName = makeJobName(aParameterListName, mDataEncodingFormatter);
                // -1 only arises for a null list name, because makeJobName appends the separator
                // and formatter to any non-null name, even an empty one ("" gives "|C1").
                if ((null == jobName) || (0 >= jobName.Length))
                {
                    return -1;
                }
            
                // The duplicate check uses the full name, so the same list under a different
                // formatter counts as a new subscription.
                if (mJobNameList.Contains(jobName))
                {
                    // already have this subscription
                    return 1;
                }
                // The job name is recorded before the subscription is routed and removed again
                // when the call below fails or returns an error code.
                mJobNameList.Add(jobName);

                // Routing: null, empty or "server" in any case goes to the proxy below. "client"
                // in any case goes to the local ParameterManager. Any other name must match a
                // component from AddComponent, otherwise the result is -3.
                if (!String.IsNullOrEmpty(aHostName) && !aHostName.ToLower().Equals("server"))
                {
                   if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
                   {
                        // The ParameterManager result passes through keepJobIfAdded, so a negative
                        // code also removes the job name recorded above.
                        return keepJobIfAdded(jobName, mParameterManager.AddComponentParameterList(aParameterListName));
                   }
                   parameterHandler = null;
                   if (!mComponentsList.TryGetValue(aHostName, out parameterHandler))
                   {
                       // An unregistered host gives -3, and the recorded name is removed again.
                       return keepJobIfAdded(jobName, -3);
                   }
                   return keepJobIfAdded(jobName, parameterHandler.AddSubscription(aParameterListName));
                }
                // Only this server route uses aDataPacketDelegate and the data URI; the client and
                // component routes above never receive the delegate.
                string serverDataUri = null;
                if (null != mServerDataUri)
                {
                    serverDataUri = mServerDataUri.AbsoluteUri;
                }
                // Passes the data URI or null, the current formatter, true, -1, the job name and
                // the plain list name. The proxy's result is returned as is, and a negative result
                // also drops the job name.
                return keepJobIfAdded(jobName, mSapsManikinProxy.AddSubscription(serverDataUri, mDataEncodingFormatter, true, -1, jobName, aParameterListName, aDataPacketDelegate));
            }
            catch (Exception e)
            {
                // Any exception, including the one raised with no proxy, removes the recorded
                // name, is reported, and leads to -4.
                if (null != jobName)
                {
                    mJobNameList.Remove(jobName);
                }
                ClientWarningManager.get().reportException(e);
            }

            return -4;
        }
        /// <returns>== null for failure</returns>
        public virtual VariantData[] addServerParameterToSubscription(string aHostName, string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior)
        {
            VariantData[] varData = null;
            try
            {
                // There is only a server route here. Any other host name leaves varData null, so
                // null means either a failure or a non-server host.
                if (String.IsNullOrEmpty(aHostName) || aHostName.ToLower().Equals("server"))
                {
                    varData = mSapsManikinProxy.AddParameterToSubscription(aParameterListName, aParameterName, aParameterType, aSendBehavior);
                }

            }

            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return null;
            }
            return varData;
        }

        public virtual VariantData[] addLocalParameterToSubscription(string aHostName, string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate)
        {
            VariantData[] initData;
            IGenericUserControl parameterHandler = null;
            try
            {
               // There is no server route. "client" in any case goes to the ParameterManager, and
               // any other name must be a registered component, otherwise the result is null. A
               // null host name throws here and ends in the catch, which also returns null.
               if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
               {
                   initData = mParameterManager.AddParameterListParameter(aParameterListName, aParameterName, (ParameterType)aParameterType, aByteArrayIndexDelegate);
                   if (initData == null)
                   {
                       return null;
                   }
                   return initData;
               }
                parameterHandler = null;
                if (!mComponentsList.TryGetValue(aHostName, out parameterHandler))
                {
                    return null;
                }
                return parameterHandler.AddLocalParameterToSubscription(aParameterListName, aParameterName, aParameterType, aByteArrayIndexDelegate);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return null;
            }
        }


        public virtual string getParameterValue(string aHostName, string aParameterName, int aParameterType)
        {
            IGenericUserControl parameterHandler = null;
            try
            {
                // Uses the same host routing as addSubscription. An unregistered component gives
                // null, and so does any reported exception.
                if (!String.IsNullOrEmpty(aHostName) && !aHostName.ToLower().Equals("server"))
                {
                   if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
                   {
                       return mParameterManager.GetParameterValue(aParameterName, (ParameterType)aParameterType);
                   }
                   parameterHandler = null;
                   if (!mComponentsList.TryGetValue(aHostName, out parameterHandler))
                   {
                       return null;
                   }
                   return parameterHandler.GetParameterValue(aParameterName, aParameterType);
                }
                // Server route, also taken for null or empty host names.
                return mSapsManikinProxy.GetParameterValue(aParameterName, aParameterType);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        /// <returns>0 for success</returns>
        public virtual int setParameterValue(string aHostName, string aParameterName, int aParameterType, string aParameterValue)
        {
            IGenericUserControl parameterHandler = null;
            try
            {
                // Uses the same routing. An unregistered component gives -2, and other results
                // come straight from the handler. A reported exception ends with the 0 at the
                // bottom.
                if (!String.IsNullOrEmpty(aHostName) && !aHostName.ToLower().Equals("server"))
                {
                   if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
                   {
                        return mParameterManager.SetParameterValue(aParameterName, (ParameterType)aParameterType, aParameterValue);
                   }
                   parameterHandler = null;
                   if (!mComponentsList.TryGetValue(aHostName, out parameterHandler))
                   {
                       return -2;
                   }
                   return parameterHandler.SetParameterValue(aParameterName, aParameterType, aParameterValue);
                }
                return mSapsManikinProxy.SetParameterValue(aParameterName, aParameterType, aParameterValue);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return 0;
        }

        
        /// <summary>
        /// Differs from setParameterValue only on the server route, which uses the proxy's
        /// synchronous call. The client and component routes make the same calls as
        /// setParameterValue.
        /// </summary>
        public virtual int setParameterValueSynchronous(string aHostName, string aParameterName, int aParameterType, string aParameterValue)
        {
            IGenericUserControl parameterHandler = null;
            try
            {
                if (!String.IsNullOrEmpty(aHostName) && !aHostName.ToLower().Equals("server"))
                {
                   if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
                   {
                        return mParameterManager.SetParameterValue(aParameterName, (ParameterType)aParameterType, aParameterValue);
                   }
                   parameterHandler = null;
                   if (!mComponentsList.TryGetValue(aHostName, out parameterHandler))
                   {
                       return -2;
                   }
                   return parameterHandler.SetParameterValue(aParameterName, aParameterType, aParameterValue);
                }
                return mSapsManikinProxy.SetParameterValueSynchronous(aParameterName, aParameterType, aParameterValue);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return 0;
        }

        public virtual void resendParameterValue(string aHostName, string aParameterName, int aParameterType)
        {
            IGenericUserControl parameterHandler = null;
            try
            {
                if (!System.String.IsNullOrEmpty(aHostName) && !aHostName.ToLower().Equals("server"))
                {
                   if (aHostName.Length > 0 && aHostName.ToLower().Equals("client"))
                   {
                        mParameterManager.ResendParameterValue(aParameterName, (ParameterType)aParameterType);
                        return;
                   }
                   parameterHandler = null;
                   // An unregistered host name is ignored, with nothing reported.
                   if (mComponentsList.TryGetValue(aHostName, out parameterHandler))
                   {
                       parameterHandler.ResendParameterValue(aParameterName, aParameterType);
                   }
                   return;
                }
                mSapsManikinProxy.ResendParameterValue(aParameterName, aParameterType);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void resendAllParameters()
        {
            // Every recorded job name goes to the proxy's ResendJob, whichever host the
            // subscription was routed to. The try around each job keeps one failure from stopping
            // the rest.
            foreach (String jobName in mJobNameList)
            {
                try
                {
                    resendJob(jobName);
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e);
                }
            }
        }
        public virtual void resendJob(string aJobName)
        {
            try
            {
                mSapsManikinProxy.ResendJob(aJobName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        /// <summary>
        /// This is the callback registered in startClient. It returns the proxy's result, or -1
        /// when forwarding throws, for example when there is no proxy.
        /// </summary>
        public virtual long setException(ExceptionData aException)
        {
            try
            {
                return mSapsManikinProxy.SetException(aException);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return -1;

        }
        public virtual int getNewLockId()
        {
            // 0 is returned when the proxy call throws or there is no proxy.
            try
            {
                return mSapsManikinProxy.GetNewLockId();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return 0;
        }


        public virtual void traceParameter(string aParameterName, int aParameterType, bool traceOn)
        {
            try
            {
                mSapsManikinProxy.traceParameter(aParameterName, aParameterType, traceOn);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void uploadFile(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            // transferComplete and data are handed to the proxy unchanged. If starting the
            // transfer throws, the exception is reported and nothing else signals the caller from
            // here.
            try
            {
                mSapsManikinProxy.UploadFile(localFileName, remoteFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

        }


        public virtual void downloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mSapsManikinProxy.DownloadFile(remoteFileName, localFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual bool uploadFileAndWait(string localFileName, string remoteFileName)
        {
            // This is the blocking variant. false covers both a failed transfer and a reported
            // exception.
            try
            {
                return mSapsManikinProxy.UploadFileAndWait(localFileName, remoteFileName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return false;
        }

        public virtual bool downloadFileAndWait(string remoteFileName, string localFileName)
        {
            try
            {
                return mSapsManikinProxy.DownloadFileAndWait(remoteFileName, localFileName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return false;
        }

        public void SetTransferProgressCallback(FileTransferClient.TransferProgressChangedDelegate TransferProgressChanged)
        {
            // Ignored when there is no proxy or no callback. startClient creates a new proxy, so
            // the callback has to be set again after each start.
            if (mSapsManikinProxy != null && TransferProgressChanged != null)
               mSapsManikinProxy.GetFileTransferClient().SetTransferProgressCallback(TransferProgressChanged);
        }


        // Client Namespace

        public virtual void setReporterName(string aReporterName)
        {
            // Like the other void forwarders below, a missing proxy or a failing proxy call is
            // reported and then ignored, and the caller gets no signal.
            try
            {
                mSapsManikinProxy.setReporterName(aReporterName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void setEventReportingRole(string aRoleName)
        {

            try
            {
                mSapsManikinProxy.setEventReportingRole(aRoleName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual bool easyGetBool(string aid, string alocation)
        {
            // A failure returns false, so it cannot be told apart from a real false value; the
            // int, double and string getters below use 0 and null in the same way.
            try
            {
                return mSapsManikinProxy.easyGetBool(aid, alocation);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return false;
        }

        public virtual int easyGetInt(string aid, string alocation)
        {
            try
            {
                return mSapsManikinProxy.easyGetInt(aid, alocation);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return 0;

        }

        public virtual double easyGetDouble(string aid, string alocation)
        {
            try
            {
                return mSapsManikinProxy.easyGetDouble(aid, alocation);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return 0;
        }

        public virtual string easyGetGString(string aid, string alocation)
        {
            try
            {
                return mSapsManikinProxy.easyGetGString(aid, alocation);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        public virtual void manuallyAddEvent(String eventStr, String description, String xmltag, uint priority, String data)
        {
            try
            {
                // The uint priority is cast to int for the proxy. Values up to int.MaxValue pass
                // unchanged.
                mSapsManikinProxy.manuallyAddEvent(eventStr, description, xmltag, (int)priority, data);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void manuallyAddEventWithUnitValue(String eventStr, String description, String xmltag, uint priority, String value, String unit)
        {
            try
            {
                // The priority is cast to int as in manuallyAddEvent; the value and the unit
                // travel as separate strings.
                mSapsManikinProxy.manuallyAddEventWithUnitValue(eventStr, description, xmltag, (int)priority, value, unit);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void manuallyAddEventWithParams(String eventStr, String description, String xmltag, uint priority, Dictionary<String, String> parameters)
        {
            try
            {
                // The parameters dictionary is passed to the proxy unchanged, so keys and values
                // arrive exactly as the caller built them.
                mSapsManikinProxy.manuallyAddEventWithParams(eventStr, description, xmltag, (int)priority, parameters);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            try
            {
                // No result comes back, so a failed scenario start is visible only through the
                // ClientWarningManager report.
                mSapsManikinProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void restartScenario(string aUserId, string aClientMasterId   )
        {
            try
            {
                mSapsManikinProxy.restartScenario(aUserId, aClientMasterId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void restartDebrief(string aDebriefName, string aUserId, string aProfileName, string aClientMasterId, int aRestartTime)
        {
            try
            {
                mSapsManikinProxy.restartDebrief(aDebriefName, aUserId, aProfileName, aClientMasterId, aRestartTime);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            try
            {
                // The panels count and the individualLabs array are passed to the proxy unchanged.
                mSapsManikinProxy.orderVenousBloodTest(panels, individualLabs);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }


        public virtual void addMediaAction(MediaAction mA, MediaAction.MediaType type)
        {
            try
            {
                mSapsManikinProxy.addMediaAction(mA, type);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type)
        {
            try
            {
                // false means either that the proxy declined the update or that an exception was
                // reported.
                return mSapsManikinProxy.updateDelayedMediaAction(mA,type);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return false;
        }

        public virtual MediaAction[] getMedia(MediaAction.MediaType type)
        {
            try
            {
                return mSapsManikinProxy.getMedia(type);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            try
            {
                return mSapsManikinProxy.getMediaDelayed(type);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual PendingRFID getCurrentRFIDTag()
        {
            try
            {
                return mSapsManikinProxy.getCurrentRFIDTag();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual void setECG31(EcgAction ecgData)
        {
            try
            {
                mSapsManikinProxy.setECG31(ecgData);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual EcgAction syncECGDataStructs(bool running)
        {
            try
            {
                return mSapsManikinProxy.syncECGDataStructs(running);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }
        public virtual void SetWaitEcgData(EcgAction _waitEcgData)
        {
            try
            {
                mSapsManikinProxy.SetWaitEcgData(_waitEcgData);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape)
        {
            try
            {
                mSapsManikinProxy.setNumericParameter(numId, val1, val2, val3, seconds, trendshape);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        //
        //Revamped Manikin Navigator functions
        //
        public virtual PatientDescription[] getPatients()
        {
            try
            {
                // null means failure here, and the same holds for the other array getters in this
                // region.
                return mSapsManikinProxy.getPatients();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        //aPatientName is supposed to be the fullpath name
        public virtual void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            try
            {
                mSapsManikinProxy.startPatient(aPatientName, aProfileName, aClientMasterId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void restartPatient(string aClientMasterId)
        {
            try
            {
                mSapsManikinProxy.restartPatient(aClientMasterId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }


        public virtual ModelControlVariable[] getModelControlVariables()
        {
            try
            {
                return mSapsManikinProxy.getModelControlVariables();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual DrugAdminInfo[] getDrugAdminInfo()
        {
            try
            {
                return mSapsManikinProxy.getDrugAdminInfo();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual bool administerDrug(DrugAdministration drugAdmin)
        {
            try
            {
                // false covers both a rejected administration and a reported exception.
                return mSapsManikinProxy.administerDrug(drugAdmin);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        public virtual bool endDrugAdministration(int indexKey)
        {
            try
            {
                return mSapsManikinProxy.endDrugAdministration(indexKey);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        //infusion capacities are in ml and mg respectively for volume and drug, so for adrenaline, if you set to 1.5, it means 1.5mg of adrenaline is infused total...
        public virtual bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            try
            {
                return mSapsManikinProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        ///infusions have indexkeys for end/change use
        public virtual InfusionInfo[] getActiveInfusions()
        {
            try
            {
                return mSapsManikinProxy.getActiveInfusions();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        ///nebulizers have indexkeys for end/change use
        public virtual NebulizerInfo[] getActiveNebulizers()
        {
            try
            {
                return mSapsManikinProxy.getActiveNebulizers();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        ///dermals have indexkeys for end/change use
        public virtual DermalInfo[] getActiveDermals()
        {
            try
            {
                return mSapsManikinProxy.getActiveDermals();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        /// returns a serialized XML of EventsView prepared for java XmlParser
        /// convert to string and parse in C#
        public virtual string getEventsViewAsXML()
        {
            try
            {
                return mSapsManikinProxy.getEventsViewAsXML();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        public virtual ProbableEvent[] getProbableEvents()
        {
            try
            {
                return mSapsManikinProxy.getProbableEvents();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual void eventOccurred(EventValue eventWithValue)
        {
            try
            {
                mSapsManikinProxy.eventOccurred(eventWithValue);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        ///pass array [] of EventValues iff there are also values associated with this event id- otherwise send null;
        public virtual void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            try
            {
                mSapsManikinProxy.compositeEventOccurred(compositeEventId, eventsWithValues);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        /// returns value in seconds, -1 if fails
        public virtual int getElapsedScenarioTime()
        {
            try
            {
                // -1 stands for a failure, including a missing proxy.
                return mSapsManikinProxy.getElapsedScenarioTime();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return -1;
        }
        ///currently the only valid category is Performance Criteria - send 'null' if you want all Auscultation Presets
        public virtual List<String> getAuscultationPresets(String category)
        {
            try
            {
                return mSapsManikinProxy.getAuscultationPresets(category);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }
        public virtual int getTrendLength(int trendID)
        {
            try
            {
                // Like getTrendPlayedLength, this returns -1 when the proxy call throws.
                return mSapsManikinProxy.getTrendLength(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return -1;
        }
        public virtual int getTrendPlayedLength(int trendID)
        {
            try
            {
                return mSapsManikinProxy.getTrendPlayedLength(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return -1;
        }

        public virtual bool isTrendRunning(int trendID)
        {
            try
            {
                return mSapsManikinProxy.isTrendRunning(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        public virtual void startHandler(string handlerName, string path)
        {
            try
            {
                mSapsManikinProxy.startHandler(handlerName, path);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void stopHandler(string handlerName, string path)
        {
            try
            {
                mSapsManikinProxy.stopHandler(handlerName, path);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void startTrend(int trendID)
        {
            try
            {
                mSapsManikinProxy.startTrend(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void stopTrend(int trendID)
        {
            try
            {
                mSapsManikinProxy.stopTrend(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void restartTrend(int trendID)
        {
            try
            {
                mSapsManikinProxy.restartTrend(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void pauseTrend(int trendID)
        {
            try
            {
                mSapsManikinProxy.pauseTrend(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void resumeTrend(int trendID)
        {
            try
            {
                mSapsManikinProxy.resumeTrend(trendID);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void pauseAllTrends()
        {
            try
            {
                mSapsManikinProxy.pauseAllTrends();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }
        public virtual void resumeAllTrends()
        {
            try
            {
                mSapsManikinProxy.resumeAllTrends();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual int addTrendFromClient(string trendNameFullPath)
        {
            try
            {
                // Returns the proxy's result, or -1 after a reported exception.
                return mSapsManikinProxy.addTrendFromClient(trendNameFullPath);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return -1;

        }


        public virtual bool isScenarioUsingNewUserConvention()
        {
            try
            {
                return mSapsManikinProxy.isScenarioUsingNewUserConvention();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        public virtual bool isInAutoModeAndNotStartingScenario()
        {
            try
            {
                return mSapsManikinProxy.isInAutoModeAndNotStartingScenario();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }
        /// <returns>if hypovolemic type hemorrhage is turned on or not</returns>
        public virtual bool isBleedingSession()
        {
            try
            {
                return mSapsManikinProxy.isBleedingSession();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }


        /// reportType can be V for ORDERED_VENOUS_BLOODS, I for ORDERED_INDIVIDUAL_LABS, P for PENDING_LABS, 
        /// A for all the above
        public virtual String[] getLabReport(String reportType)
        {
            try
            {
                return mSapsManikinProxy.getLabReport(reportType);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual bool removeUnprocessedLabReport(String reportId)
        {
            try
            {
                return mSapsManikinProxy.removeUnprocessedLabReport(reportId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return false;
        }

        /// Report format: scenario name + profile + user id + startTime; 
        public virtual String[] getSavedSessionSummaryInfo()
        {
            try
            {
                return mSapsManikinProxy.getSavedSessionSummaryInfo();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        /// Report format: 0 - name of trend, 1 - index of running trend -- mostly for debugging
        public virtual String[] getRunningTrends()
        {
            try
            {
                return mSapsManikinProxy.getRunningTrends();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual String[] getRunningHandlers()
        {
            try
            {
                return mSapsManikinProxy.getRunningHandlers();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        /// Report format: 0 -- count of layouts, 1 ... n -- names of available layouts
        public virtual String[] getMonitorLayoutNames()
        {
            try
            {
                return mSapsManikinProxy.getMonitorLayoutNames();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual void setMonitorLayout(String layoutName)
        {
            try
            {
                mSapsManikinProxy.setMonitorLayout(layoutName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        /// <summary>
        /// Get the files in the path passed in.  Also specify recurisve search and a specific filter
        /// </summary>
        /// <param name="path">full path of the directory</param>
        /// <param name="recursive">search subdirectories in addition to just the supplied one</param>
        /// <param name="filter">DOS type wildcard filter to limit which files are hits on the search.</param>
        public virtual String[] getFilesInDirectory(String path, bool recursive, String filter)
        {
            try
            {
                return mSapsManikinProxy.getFilesInDirectory(path, recursive, filter);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            return null;
        }

        public virtual void registerClientInfo(ClientInfo clientInfo)
        {
            try
            {
                mSapsManikinProxy.registerClientInfo(clientInfo);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void removeClient(string clientId)
        {
            try
            {
                mSapsManikinProxy.removeClient(clientId);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual ClientInfo[] getRegisteredClientInfos()
        {
            try
            {
               return mSapsManikinProxy.getRegisteredClientInfos();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        public virtual Dictionary<string, string> getLocalToUnifiedEnumMap(string unifiedEnumName)
        {
            try
            {
                return mSapsManikinProxy.getLocalToUnifiedEnumMap(unifiedEnumName);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            // Unlike the other getters, a failure returns an empty dictionary rather than null, so
            // callers can look up keys without a null check.
            return new Dictionary<string, string>();
        }

        public virtual BaseboardPacket[] BaseboardRead()
        {
            try
            {
                return mSapsManikinProxy.BaseboardRead();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        public virtual void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            try
            {
                // The class id, message id and data bytes are passed to the proxy unchanged.
                mSapsManikinProxy.BaseboardWrite(classId, msgId, data);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void BaseboardSetState(uint state, bool enable)
        {
            try
            {
                mSapsManikinProxy.BaseboardSetState(state, enable);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual UInt32 BaseboardGetState()
        {
            try
            {
                return mSapsManikinProxy.BaseboardGetState();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            // 0 after a reported exception, so a failure looks the same as a state with no bits
            // set.
            return 0;
        }

        public virtual void BaseboardSetReadTimeout(int timeout)
        {
            try
            {
                mSapsManikinProxy.BaseboardSetReadTimeout(timeout);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public virtual void ChangeLogMarker(string id, int marker, int wording)
        {
            try
            {
                mSapsManikinProxy.ChangeLogMarker(id, marker, wording);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        public int processBufferedData()
        {
            try
            {
                List<string> jobNames = new List<string>();

                //The lifetime of the jobs must be extended in case one is removed in the middle of
                //processBufferedData.
                jobNames.AddRange(mJobNameList);

                foreach (string jobName in jobNames)
                {
                    // The ClientFacade handles each job's buffered data under its job name. An
                    // exception other than InvalidOperationException ends the loop, so the
                    // remaining jobs wait for the next call.
                    mClientFacade.ProcessBufferedData(jobName);
                }
            }
            catch (InvalidOperationException)
            {
                //This is fine. It means a job was removed internally while being iterated.
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            // The result is 0 whatever happened above.
            return 0;
        }


        public void processBufferedData(object sender, EventArgs eventData)
        {
            // This is the event-handler form. When the proxy cannot call back, it pulls compressed
            // parameter-list updates from the proxy and hands each one to its job. The buffered
            // processing at the end runs in every case, with or without a proxy.
            if (mSapsManikinProxy != null && !mSapsManikinProxy.CanCallback)
            {
                CompressedDataPacket[] compressedPackets = mSapsManikinProxy.GetCompressedParameterListUpdates();

                if (compressedPackets != null)
                {
                    foreach (CompressedDataPacket compressedPacket in compressedPackets)
                    {
                        DataPacket packet = compressedPacket.GetDataPacket(true);
                        // Each packet carries its job name. A packet whose name has no matching
                        // job is skipped without a report, and an exception while delivering one
                        // packet is reported while the remaining packets still go out.
                        String jobName = packet.mJobData.mName;
                        try
                        {
                            DataTransmitJob job = this.mClientFacade.GetJob(jobName);

                            if (job != null)
                                job.Receive(packet);
                        }
                        catch (Exception e)
                        {
                            ClientWarningManager.get().reportException(e);
                        }
                    }
                }
            }

            processBufferedData();

        }

        public void SetOnReconnectCallback(SapsManikinProxy.OnReconnectDelegate onReconnect)
        {
            // Ignored when there is no proxy or no callback. After each startClient the callback
            // has to be set again on the new proxy.
            if (mSapsManikinProxy != null && onReconnect != null)
                mSapsManikinProxy.SetOnReconnectCallback(onReconnect);
        }

        public virtual string GetServerTime()
        {
            try
            {
               return mSapsManikinProxy.GetServerTime();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return null;
        }

        public virtual bool IsConnected()
        {
            try
            {
                // Without a proxy the property access throws, and the exception is reported before
                // false is returned; isServerConnectionOk returns false without a report.
                if (mSapsManikinProxy.IsConnected)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
            return false;
        }

        // Private & Protected Methods

        // returns back a string that can be used to subscribe to a particular formatted jobname
        private string makeJobName(string aParameterListName, Enum aFormatter)
        {
            // Example: "Vitals" with FormatterType.C1 gives "Vitals|C1". String concatenation uses
            // the enum member's name. A null list name gives null, which the callers treat as
            // failure.
            if (null == aParameterListName)
            {
                return null;
            }
            return aParameterListName + "|" + aFormatter;
        }

        // drops the recorded job name when the routed subscription failed (a negative result;
        // the server answers a new subscription with its id, 0 or more)
        private int keepJobIfAdded(string jobName, int result)
        {
            if (0 > result)
            {
                mJobNameList.Remove(jobName);
            }
            return result;
        }

        // returns back aParameterListName
        private string removeJobName(string jobName)
        {
            int i = jobName.IndexOf("|");
            return jobName.Substring(0, i);
        }

        // IDisposable Methods
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Follows the standard dispose pattern. Derived classes put cleanup in the virtual
        /// Dispose(bool), and SuppressFinalize then skips finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Data Members
        private string mServerName;
        /// <summary>
        /// Null when startClient got no data target. It decides whether addSubscription passes a
        /// data URI and whether stopClient removes server subscriptions.
        /// </summary>
        private System.Uri mServerDataUri;
        private System.Uri mServerRpcUri;
        /// <summary>
        /// Becomes part of every job name, defaulting to C1 until startClient sets it.
        /// </summary>
        private FormatterType mDataEncodingFormatter;
        private AliveData mServerAliveData;
        private ClientFacade mClientFacade;
        private ParameterManager mParameterManager;
        /// <summary>
        /// Null before startClient and after stopClient or terminateClient; most forwarding methods
        /// report a NullReferenceException in those states.
        /// </summary>
        private SapsManikinProxy mSapsManikinProxy;
        /// <summary>
        /// Active subscriptions as "list|formatter" names in the order added; it is cleared by
        /// stopClient and terminateClient.
        /// </summary>
        private List<string> mJobNameList;
        /// <summary>
        /// Runs parallel to mJobStoredNames and holds the saved data delegate for the job at the
        /// same index, or null when the job was not found.
        /// </summary>
        private List<DataPacketDelegate> mJobDelegates;
        /// <summary>
        /// Job names saved by stopClient and waiting for addOldJobs; while it is non-empty,
        /// stopClient does not save again.
        /// </summary>
        private List<string> mJobStoredNames;
        /// <summary>
        /// Components keyed by host name; it is consulted for any host name other than "server" and
        /// "client".
        /// </summary>
        private SortedList<string, IGenericUserControl> mComponentsList;
        private string mExceptionUri;
    }
}
