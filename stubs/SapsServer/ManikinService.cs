// Stand-in for the simulator's "SAPS" manikin service (the server side of NetRpcLib.Wcf.ISapsManikinService),
// which runs inside the native simulator program and is not part of this code. It keeps what clients set
// (parameters, events, media, drugs, ECG, trends, ...) and hands it back; parameter lists are pushed to
// subscribers through the client callbacks (push clients) or queued for GetParameterListUpdates (polling
// clients). The data a real manikin would have (patients, drugs catalogue, layouts, ...) is given by the host
// through the public fields. Calls are recorded for playback by SaveRestoreAble, as the server does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using NetCommonLib;
using NetDataLib;
using NetRpcLib;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Server;

namespace SapsServer
{
    [SaveRestoreAble]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ManikinService : ISapsManikinService
    {
        class Subscription
        {
            public string ClientId, JobName, ListName;
            public int FormatterType;
            public ISapsClientCallback Callback;
            public long SendCounter;
        }

        readonly object mLock = new object();
        readonly Dictionary<string, VariantData> mParameters = new Dictionary<string, VariantData>();
        readonly Dictionary<string, List<string>> mLists = new Dictionary<string, List<string>>();
        readonly List<Subscription> mSubscriptions = new List<Subscription>();
        readonly Dictionary<string, List<DataPacket>> mPollQueues = new Dictionary<string, List<DataPacket>>();
        readonly Dictionary<string, ClientInfo> mClients = new Dictionary<string, ClientInfo>();
        readonly List<ISapsClientCallback> mCallbacks = new List<ISapsClientCallback>();
        readonly Dictionary<MediaAction.MediaType, List<MediaAction>> mMedia = new Dictionary<MediaAction.MediaType, List<MediaAction>>();
        readonly List<InfusionInfo> mInfusions = new List<InfusionInfo>();
        readonly List<NebulizerInfo> mNebulizers = new List<NebulizerInfo>();
        readonly List<DermalInfo> mDermals = new List<DermalInfo>();
        readonly List<string> mTrends = new List<string>();
        readonly HashSet<int> mRunningTrends = new HashSet<int>();
        readonly HashSet<int> mPausedTrends = new HashSet<int>();
        readonly List<string> mHandlers = new List<string>();
        readonly List<BaseboardPacket> mBaseboard = new List<BaseboardPacket>();
        readonly List<string> mLabReports = new List<string>();
        int mLockId, mSimulationId, mLabId;
        uint mBaseboardState;
        DateTime mScenarioStart = DateTime.Now;
        TimeSpan mServerTimeOffset = TimeSpan.Zero;

        // What the client set, kept for the host to look at.
        public readonly List<string> Events = new List<string>();
        public readonly List<ExceptionData> Exceptions = new List<ExceptionData>();
        public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        public EcgAction Ecg = new EcgAction(), WaitEcg = new EcgAction();

        // What a manikin would have; set by the host.
        public PatientDescription[] Patients = new PatientDescription[0];
        public ModelControlVariable[] ModelControlVariables = new ModelControlVariable[0];
        public DrugAdminInfo[] Drugs = new DrugAdminInfo[0];
        public List<ProbableEvent> ProbableEvents = new List<ProbableEvent>();
        public PendingRFID CurrentRFIDTag = new PendingRFID();
        public Dictionary<string, List<string>> AuscultationPresets = new Dictionary<string, List<string>>();
        public Dictionary<string, Dictionary<string, string>> EnumMaps = new Dictionary<string, Dictionary<string, string>>();
        public string[] MonitorLayoutNames = new string[0];
        public string[] SavedSessionSummaryInfo = new string[0];
        public string FileFolder = ".";
        public bool UsingNewUserConvention, InAutoModeAndNotStartingScenario, BleedingSession;

        #region host side

        /// <summary>
        /// A value changed inside the simulator: kept (in list aListName), and pushed to the subscribers
        /// of its lists. Values set by a client are also announced to every push client.
        /// </summary>
        public void SetServerValue(string aListName, string aParameterName, string aValue)
        {
            lock (mLock)
            {
                GetOrAdd(aListName, aParameterName, 0).mValue = aValue;
            }
            SendChanged(aParameterName, 0, aValue, false);
        }

        /// <summary>
        /// An exception on the server: every push client is told.
        /// </summary>
        public void ReportException(ExceptionData aException)
        {
            foreach (var callback in CallbacksCopy())
                Try(() => callback.NotifyNewException(aException));
        }

        #endregion

        VariantData GetOrAdd(string aListName, string aParameterName, int aParameterType)
        {
            VariantData data;
            if (!mParameters.TryGetValue(aParameterName, out data))
            {
                data = new VariantData { mHostName = "server", mParameterName = aParameterName, mDescription = aParameterName, mValue = "", mParameterType = aParameterType };
                mParameters[aParameterName] = data;
            }
            List<string> list;
            if (aListName != null)
            {
                if (!mLists.TryGetValue(aListName, out list))
                    mLists[aListName] = list = new List<string>();
                if (!list.Contains(aParameterName))
                    list.Add(aParameterName);
            }
            return data;
        }

        /// <summary>
        /// Values that XML cannot carry go as "b64_" + base64, which the client decodes.
        /// </summary>
        static VariantData ForWire(VariantData aData)
        {
            var copy = new VariantData();
            copy.Update(aData);
            if (copy.mValue != null && copy.mValue.Any(c => c < ' ' && c != '\t' && c != '\r' && c != '\n'))
                copy.mValue = "b64_" + Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(copy.mValue));
            return copy;
        }

        static string ToBase64(string aValue)
        {
            return Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(aValue ?? ""));
        }

        static void Try(Action aCall)
        {
            try { aCall(); } catch (Exception) { }
        }

        List<ISapsClientCallback> CallbacksCopy()
        {
            lock (mLock) return new List<ISapsClientCallback>(mCallbacks);
        }

        static ISapsClientCallback CurrentCallback()
        {
            try { return OperationContext.Current.GetCallbackChannel<ISapsClientCallback>(); }
            catch (Exception) { return null; }
        }

        DataPacket MakePacket(Subscription aSubscription)
        {
            var stream = new MemoryStream();
            List<string> names;
            if (mLists.TryGetValue(aSubscription.ListName, out names))
                foreach (var name in names)
                    DataSerialization.PushStringOntoStream(stream, mParameters[name].mValue);
            var contents = new ContentsData();
            contents.mName = "SP";
            contents.mType = ContentsType.BINARY;
            contents.mLayoutKind = LayoutKind.SEQUENTIAL;
            contents.mFormatterType = (FormatterType)aSubscription.FormatterType;
            contents.mFormatterVersion = "0";
            contents.SetBinary(stream.ToArray());
            var job = new JobData();
            job.mName = aSubscription.JobName;
            job.mSendOnChange = true;
            job.mSendCounter = aSubscription.SendCounter++;
            return new DataPacket { mSenderId = "SapsServer", mSenderIp = "127.0.0.1", mJobData = job, mContentsData = contents };
        }

        void Send(Subscription aSubscription)
        {
            DataPacket packet;
            lock (mLock)
            {
                packet = MakePacket(aSubscription);
                if (aSubscription.Callback == null)
                {
                    List<DataPacket> queue;
                    if (!mPollQueues.TryGetValue(aSubscription.ClientId, out queue))
                        mPollQueues[aSubscription.ClientId] = queue = new List<DataPacket>();
                    queue.Add(packet);
                    return;
                }
            }
            Try(() => aSubscription.Callback.ParameterListUpdate(packet));
        }

        void SendChanged(string aParameterName, int aParameterType, string aValue, bool aNotify)
        {
            List<Subscription> subscribers;
            lock (mLock)
                subscribers = mSubscriptions.Where(s => mLists.ContainsKey(s.ListName) && mLists[s.ListName].Contains(aParameterName)).ToList();
            foreach (var subscription in subscribers)
                Send(subscription);
            foreach (var callback in aNotify ? CallbacksCopy() : new List<ISapsClientCallback>())
                Try(() => callback.NotifyValueHasChanged(aParameterName, aParameterType, ToBase64(aValue)));
        }

        void Keep(string aKey, object aValue)
        {
            lock (mLock) Settings[aKey] = Convert.ToString(aValue);
        }

        void AddEvent(string aText)
        {
            lock (mLock) Events.Add(aText);
        }

        #region connection, clients, time

        public bool IsServerConnectionOk() { return true; }

        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            lock (mLock) mServerTimeOffset = localTime - DateTime.Now;
        }

        public string GetServerTime()
        {
            lock (mLock) return (DateTime.Now + mServerTimeOffset).ToString("s");
        }

        public AliveData GetServerAliveData()
        {
            return new AliveData { mSender = "SapsServer", mIP = "127.0.0.1", mRev = "stand-in", mTime = DateTime.Now.Ticks, mLink = new List<string>() };
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            var callback = CurrentCallback();
            lock (mLock)
            {
                mClients[clientInfo.ClientId] = clientInfo;
                if (callback != null && !mCallbacks.Contains(callback))
                    mCallbacks.Add(callback);
            }
        }

        public void removeClient(string clientId)
        {
            var callback = CurrentCallback();
            lock (mLock)
            {
                mClients.Remove(clientId);
                mCallbacks.Remove(callback);
                mSubscriptions.RemoveAll(s => s.ClientId == clientId);
            }
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            lock (mLock) return mClients.Values.ToArray();
        }

        public long SetException(ExceptionData aException)
        {
            lock (mLock) Exceptions.Add(aException);
            return 0;
        }

        public void setReporterName(string aReporterName) { Keep("reporterName", aReporterName); }
        public void setEventReportingRole(string aRoleName) { Keep("eventReportingRole", aRoleName); }
        public void ChangeLogMarker(string id, int marker, int wording) { Keep("logMarker." + id, marker + "," + wording); }

        #endregion

        #region parameters and subscriptions

        public int AddSubscription(string aClientId, string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            var subscription = new Subscription { ClientId = aClientId, JobName = aJobName, ListName = aParameterListName, FormatterType = aFormatterType, Callback = CurrentCallback() };
            int id;
            lock (mLock)
            {
                mSubscriptions.Add(subscription);
                id = mSubscriptions.Count - 1;
            }
            Send(subscription);
            return id;
        }

        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            lock (mLock) return mSubscriptions.RemoveAll(s => s.JobName == aJobName) > 0 ? 0 : -1;
        }

        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            lock (mLock)
            {
                List<string> names;
                if (!mLists.TryGetValue(aParameterListName, out names))
                    return new ParameterListEntry[0];
                return names.Skip(start).Take(count).Select(n => new ParameterListEntry { mId = names.IndexOf(n), mData = ForWire(mParameters[n]) }).ToArray();
            }
        }

        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior)
        {
            lock (mLock)
            {
                var data = GetOrAdd(aParameterListName, aParameterName, aParameterType);
                data.mSendBehavior = aSendBehavior;
                return new[] { ForWire(data) };
            }
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            lock (mLock)
            {
                VariantData data;
                return ToBase64(mParameters.TryGetValue(aParameterName, out data) ? data.mValue : "");
            }
        }

        public int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue)
        {
            string value = DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(aParameterValue));
            lock (mLock) GetOrAdd(null, aParameterId, aParameterType).mValue = value;
            SendChanged(aParameterId, aParameterType, value, true);
            return 0;
        }

        public int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue)
        {
            return SetParameterValue(aParameterId, aParameterType, aParameterValue);
        }

        public int GetNewLockId()
        {
            lock (mLock) return ++mLockId;
        }

        public void ResendJob(string aJobName)
        {
            List<Subscription> subscriptions;
            lock (mLock)
            {
                subscriptions = mSubscriptions.Where(s => s.JobName == aJobName).ToList();
                foreach (var subscription in subscriptions)
                    subscription.SendCounter = 0;
            }
            foreach (var subscription in subscriptions)
                Send(subscription);
        }

        public void ResendParameterValue(string aParameterId, int aParameterType)
        {
            string value;
            lock (mLock)
            {
                VariantData data;
                if (!mParameters.TryGetValue(aParameterId, out data))
                    return;
                value = data.mValue;
            }
            SendChanged(aParameterId, aParameterType, value, true);
        }

        public void traceParameter(string aParameterId, int aParameterType, bool traceOn)
        {
            lock (mLock) GetOrAdd(null, aParameterId, aParameterType).mTraceOn = traceOn;
        }

        public CompressedDataPacket[] GetCompressedParameterListUpdates(string clientId)
        {
            return GetParameterListUpdates(clientId).Select(p => new CompressedDataPacket(p, true)).ToArray();
        }

        public DataPacket[] GetParameterListUpdates(string clientId)
        {
            lock (mLock)
            {
                List<DataPacket> queue;
                if (!mPollQueues.TryGetValue(clientId, out queue))
                    return new DataPacket[0];
                mPollQueues.Remove(clientId);
                return queue.ToArray();
            }
        }

        string EasyGet(string aId)
        {
            lock (mLock)
            {
                VariantData data;
                return mParameters.TryGetValue(aId, out data) ? data.mValue : "";
            }
        }

        public bool easyGetBool(string aid, string alocation) { bool v; return bool.TryParse(EasyGet(aid), out v) ? v : EasyGet(aid) == "1"; }
        public int easyGetInt(string aid, string alocation) { int v; int.TryParse(EasyGet(aid), out v); return v; }
        public double easyGetDouble(string aid, string alocation) { double v; double.TryParse(EasyGet(aid), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v); return v; }
        public string easyGetGString(string aid, string alocation) { return EasyGet(aid); }

        public void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape)
        {
            Keep("numeric." + numId, val1 + "," + val2 + "," + val3 + "," + seconds + "," + trendshape);
        }

        public Dictionary<string, string> getLocalToUnifiedEnumMap(string unifiedEnumName)
        {
            lock (mLock)
            {
                Dictionary<string, string> map;
                return EnumMaps.TryGetValue(unifiedEnumName, out map) ? map : new Dictionary<string, string>();
            }
        }

        #endregion

        #region scenario, patient, events

        public void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            lock (mLock)
            {
                Settings["scenario"] = aScenarioName;
                Settings["user"] = aUserId;
                Settings["profile"] = aProfileName;
                mSimulationId++;
                mScenarioStart = DateTime.Now;
            }
        }

        public void restartScenario(string aUserId, string aClientMasterId) { lock (mLock) { mSimulationId++; mScenarioStart = DateTime.Now; } }
        public void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime) { Keep("debrief", aScenarioName + "@" + restartTime); }

        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            lock (mLock)
            {
                Settings["patient"] = aPatientName;
                Settings["profile"] = aProfileName;
                mSimulationId++;
                mScenarioStart = DateTime.Now;
            }
        }

        public void restartPatient(string aClientMasterId) { lock (mLock) { mSimulationId++; mScenarioStart = DateTime.Now; } }
        public int getSimulationID() { lock (mLock) return mSimulationId; }
        public int getElapsedScenarioTime() { lock (mLock) return (int)(DateTime.Now - mScenarioStart).TotalSeconds; }
        public PatientDescription[] getPatients() { return Patients; }
        public ModelControlVariable[] getModelControlVariables() { return ModelControlVariables; }

        public void manuallyAddEvent(string e, string description, string xmltag, int priority, string data) { AddEvent(e + ":" + data); }
        public void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit) { AddEvent(e + ":" + value + " " + unit); }
        public void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, Dictionary<string, string> parameters) { AddEvent(e + ":" + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value))); }
        public void eventOccurred(EventValue eventWithValues) { AddEvent(eventWithValues.eventId + ":" + string.Join(",", eventWithValues.values ?? new string[0])); }

        public void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            AddEvent(compositeEventId + ":" + string.Join(",", eventsWithValues.Select(v => v.eventId)));
        }

        public ProbableEvent[] getProbableEvents() { lock (mLock) return ProbableEvents.ToArray(); }

        public string getEventsViewAsXML()
        {
            var xml = new StringBuilder("<events>");
            lock (mLock)
                foreach (var e in Events)
                    xml.Append("<event>").Append(System.Security.SecurityElement.Escape(e)).Append("</event>");
            return xml.Append("</events>").ToString();
        }

        public List<string> getAuscultationPresets(string category)
        {
            lock (mLock)
            {
                List<string> presets;
                return AuscultationPresets.TryGetValue(category, out presets) ? presets : new List<string>();
            }
        }

        public bool isScenarioUsingNewUserConvention() { return UsingNewUserConvention; }
        public bool isInAutoModeAndNotStartingScenario() { return InAutoModeAndNotStartingScenario; }
        public bool isBleedingSession() { return BleedingSession; }
        public string[] getSavedSessionSummaryInfo() { return SavedSessionSummaryInfo; }

        #endregion

        #region media and lab

        List<MediaAction> Media(MediaAction.MediaType type)
        {
            List<MediaAction> list;
            if (!mMedia.TryGetValue(type, out list))
                mMedia[type] = list = new List<MediaAction>();
            return list;
        }

        public void addMediaAction(MediaAction xa, MediaAction.MediaType type)
        {
            lock (mLock)
            {
                xa.index = Media(type).Count;
                Media(type).Add(xa);
            }
        }

        public bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type)
        {
            lock (mLock)
            {
                var media = Media(type).FirstOrDefault(m => m.index == xa.index);
                if (media == null)
                    return false;
                media.introduceTime = xa.newIntroduceTime;
                media.introduceTimeReal = xa.newIntroduceTimeReal;
                media.showed = xa.newShowed;
                media.mediaName = xa.newMediaName;
                media.delay = xa.newDelay;
                return true;
            }
        }

        public MediaAction[] getMedia(MediaAction.MediaType type) { lock (mLock) return Media(type).ToArray(); }
        public MediaAction[] getMediaDelayed(MediaAction.MediaType type) { lock (mLock) return Media(type).Where(m => m.delay > 0 && !m.showed).ToArray(); }

        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            lock (mLock) mLabReports.Add("lab" + (++mLabId) + ":panels=" + panels + ";labs=" + string.Join(",", individualLabs ?? new int[0]));
        }

        public string[] getLabReport(string reportType) { lock (mLock) return mLabReports.ToArray(); }
        public bool removeUnprocessedLabReport(string reportId) { lock (mLock) return mLabReports.RemoveAll(r => r.StartsWith(reportId + ":")) > 0; }
        public PendingRFID getCurrentRFIDTag() { return CurrentRFIDTag; }

        #endregion

        #region ECG

        public void setECG31(EcgAction ecgData) { lock (mLock) Ecg = ecgData; }
        public void SetWaitEcgData(EcgAction _waitEcgData) { lock (mLock) WaitEcg = _waitEcgData; }
        public EcgAction syncECGDataStructs(bool running) { lock (mLock) return running ? Ecg : WaitEcg; }

        #endregion

        #region drugs

        public DrugAdminInfo[] getDrugAdminInfo() { return Drugs; }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            var info = Drugs.FirstOrDefault(d => d.indexKey == drugAdmin.indexKey);
            if (info == null)
                return false;
            var dose = new UnitValue(info.defaultValue ?? new UnitValue()) { mValue = drugAdmin.adminDose };
            lock (mLock)
            {
                AddEvent("drug " + info.drugDisplayName + ":" + drugAdmin.adminDose);
                if (info.adminType == AdminType.INFUSION)
                    mInfusions.Add(new InfusionInfo { indexKey = info.indexKey, rate = dose, accDose = new UnitValue(dose) { mValue = 0 }, usingPump = drugAdmin.usingPump, capTotal = drugAdmin.capTotal });
                else if (info.adminType == AdminType.NEBULIZER)
                    mNebulizers.Add(new NebulizerInfo { indexKey = info.indexKey, dose = dose });
                else if (info.adminType == AdminType.DERMAL)
                    mDermals.Add(new DermalInfo { indexKey = info.indexKey, dose = dose });
            }
            return true;
        }

        public bool endDrugAdministration(int indexKey)
        {
            lock (mLock)
                return mInfusions.RemoveAll(i => i.indexKey == indexKey) + mNebulizers.RemoveAll(i => i.indexKey == indexKey) + mDermals.RemoveAll(i => i.indexKey == indexKey) > 0;
        }

        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            lock (mLock)
            {
                var infusion = mInfusions.FirstOrDefault(i => i.indexKey == indexKey);
                if (infusion == null)
                    return false;
                infusion.rate.mValue = newRate;
                infusion.capTotal = newCapTotal;
                infusion.putOnHold = putOnHold;
                return true;
            }
        }

        public InfusionInfo[] getActiveInfusions() { lock (mLock) return mInfusions.ToArray(); }
        public NebulizerInfo[] getActiveNebulizers() { lock (mLock) return mNebulizers.ToArray(); }
        public DermalInfo[] getActiveDermals() { lock (mLock) return mDermals.ToArray(); }

        #endregion

        #region trends, handlers, layouts, files

        public int addTrendFromClient(string trendNameFullPath)
        {
            lock (mLock)
            {
                mTrends.Add(trendNameFullPath);
                return mTrends.Count - 1;
            }
        }

        public int getTrendLength(int TrendID) { return 0; }
        public int getTrendPlayedLength(int TrendID) { return 0; }
        public bool isTrendRunning(int TrendID) { lock (mLock) return mRunningTrends.Contains(TrendID) && !mPausedTrends.Contains(TrendID); }
        public void startTrend(int TrendID) { lock (mLock) { mRunningTrends.Add(TrendID); mPausedTrends.Remove(TrendID); } }
        public void stopTrend(int TrendID) { lock (mLock) mRunningTrends.Remove(TrendID); }
        public void restartTrend(int TrendID) { startTrend(TrendID); }
        public void pauseTrend(int TrendID) { lock (mLock) mPausedTrends.Add(TrendID); }
        public void resumeTrend(int TrendID) { lock (mLock) mPausedTrends.Remove(TrendID); }
        public void pauseAllTrends() { lock (mLock) mPausedTrends.UnionWith(mRunningTrends); }
        public void resumeAllTrends() { lock (mLock) mPausedTrends.Clear(); }

        public string[] getRunningTrends()
        {
            lock (mLock) return mRunningTrends.Where(id => id < mTrends.Count).Select(id => mTrends[id]).ToArray();
        }

        public void startHandler(string handlerName, string path) { lock (mLock) mHandlers.Add(handlerName + "#" + path); }
        public void stopHandler(string handlerName, string path) { lock (mLock) mHandlers.Remove(handlerName + "#" + path); }
        public string[] getRunningHandlers() { lock (mLock) return mHandlers.ToArray(); }
        public string[] getMonitorLayoutNames() { return MonitorLayoutNames; }
        public void setMonitorLayout(string layoutName) { Keep("monitorLayout", layoutName); }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            string dir = Path.Combine(FileFolder, path ?? "");
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.GetFiles(dir, string.IsNullOrEmpty(filter) ? "*" : filter, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Select(f => f.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar)).ToArray();
        }

        #endregion

        #region baseboard (the hardware passthrough; writes are read back)

        public BaseboardPacket[] BaseboardRead()
        {
            lock (mLock)
            {
                var packets = mBaseboard.ToArray();
                mBaseboard.Clear();
                return packets;
            }
        }

        public void BaseboardWrite(byte classId, byte msgId, byte[] data) { lock (mLock) mBaseboard.Add(new BaseboardPacket { ClassId = classId, MsgId = msgId, Data = data }); }

        public void BaseboardSetState(uint state, bool enable)
        {
            lock (mLock) mBaseboardState = enable ? mBaseboardState | state : mBaseboardState & ~state;
        }

        public uint BaseboardGetState() { lock (mLock) return mBaseboardState; }
        public void BaseboardSetReadTimeout(int timeout) { Keep("baseboardReadTimeout", timeout); }

        #endregion
    }
}
