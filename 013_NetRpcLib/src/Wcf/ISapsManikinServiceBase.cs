/*
 * Declares the request contract a client uses against the server, plus two data-contract types
 * that operations may return as typed faults. One-way operations are sent without waiting and
 * cannot return data or faults. Request-reply operations block until the server answers. Many
 * getters declare InvalidStateRetryException, while several setters, the drug calls and the trend
 * queries declare InvalidStateForgetException. A client must therefore be ready to catch
 * FaultException of either type. Payloads are the Serializable classes of this namespace and types
 * from NetDataLib and NetCommonLib.
 */
using System.ServiceModel;
using System.Net.Security;
using System.Runtime.Serialization;
using NetDataLib;
using NetCommonLib;

namespace NetRpcLib.Wcf
{
    /// <summary>
    /// A plain data contract rather than an Exception subclass. It travels as the detail of a
    /// FaultException&lt;InvalidStateRetryException&gt;, and only Message is serialized because
    /// only that member carries DataMember.
    /// </summary>
    [DataContract]
    public class InvalidStateRetryException
    {
        private string mMessage;
        public InvalidStateRetryException(string message) { mMessage = message; }

        /// <summary>
        /// The setter lets the data contract serializer fill mMessage when a client reads the fault
        /// detail.
        /// </summary>
        [DataMember]
        public string Message { get { return mMessage; } set { mMessage = value; } }
    }

    /// <summary>
    /// Same shape as InvalidStateRetryException but a separate type, so a client can catch the two
    /// faults apart.
    /// </summary>
    [DataContract]
    public class InvalidStateForgetException
    {
        private string mMessage;
        public InvalidStateForgetException(string message) { mMessage = message; }

        [DataMember]
        public string Message { get { return mMessage; } set { mMessage = value; } }
    }

    /// <summary>
    /// SessionMode.Allowed lets the contract run over both sessionful and sessionless bindings.
    /// Name fixes the contract name on the wire, so renaming the interface does not change it for
    /// clients.
    /// </summary>
    [ServiceContract(Name = "SapsManikinServiceBase", SessionMode = SessionMode.Allowed)]
    public interface ISapsManikinServiceBase
    {
        /// <summary>
        /// Request-reply, so receiving any return value at all shows that the round trip to the
        /// server works.
        /// </summary>
        [OperationContract(IsOneWay = false) ]
        bool IsServerConnectionOk();

        /// <summary>
        /// One-way: the server receives both DayLightInfo periods but sends nothing back, so a
        /// failure while applying them never reaches the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SetServerTime(System.DateTime utcTime, System.DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod);


        /// <summary>
        /// Request-reply because the caller needs the returned int. RemoveSubscription later takes
        /// a job name and a listening URI of the same kind given here.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        int AddSubscription(string aClientId, string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName);

        /// <summary>
        /// The start and count parameters let a long list be fetched over several calls rather than
        /// in one large message.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count);

        /// <summary>
        /// Request-reply, returning VariantData records rather than a status code.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior);

        [OperationContract(IsOneWay = false)]
        int RemoveSubscription(string aJobName, string aListeningUri);



        /// <summary>
        /// The value comes back as a string, like VariantData.mValue, so the caller converts it
        /// according to aParameterType.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        string GetParameterValue(string aParameterName, int aParameterType);

        /// <summary>
        /// Request-reply although it is a setter, so the int result and any
        /// InvalidStateForgetException fault reach the caller. Its id, type and string value match
        /// the triple that NotifyValueHasChanged pushes back.
        /// </summary>
        [FaultContract(typeof(InvalidStateForgetException))]
        [OperationContract(IsOneWay = false)]
        int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue);

        /// <summary>
        /// Same signature and fault as SetParameterValue; only the server implementation tells them
        /// apart.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]      
        int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue);



        [OperationContract(IsOneWay = false)]
        int GetNewLockId();

        [OperationContract(IsOneWay = false)]
        AliveData GetServerAliveData();

        /// <summary>
        /// ResendJob and ResendParameterValue are one-way, so they return before the server acts
        /// and report no errors.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ResendJob(string aJobName);

        [OperationContract(IsOneWay = true)]
        void ResendParameterValue(string aParameterId, int aParameterType);

        [OperationContract(IsOneWay = false)]
        long SetException(ExceptionData aException);

        [OperationContract(IsOneWay = true)]
        void traceParameter(string aParameterId, int aParameterType, bool traceOn);

        [OperationContract(IsOneWay = true)]
        void setReporterName(string aReporterName);

        [OperationContract(IsOneWay = true)]
        void setEventReportingRole(string aRoleName);

        /// <summary>
        /// The four easyGet calls share the aid and alocation pair and differ only in return type;
        /// each can fail with InvalidStateRetryException.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        bool easyGetBool(string aid, string alocation);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        int easyGetInt(string aid, string alocation);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        double easyGetDouble(string aid, string alocation);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        string easyGetGString(string aid, string alocation);

        /// <summary>
        /// One-way, so the server works on its own deserialized copy. Later changes go through
        /// updateDelayedMediaAction, whose MediaActionUpdate carries an index matching
        /// MediaAction.index.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void addMediaAction(MediaAction xa, MediaAction.MediaType type);

        [OperationContract(IsOneWay = false)]
        bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type);

        /// <summary>
        /// The three manuallyAddEvent variants share their first four parameters and differ only in
        /// payload: one string, a value and unit pair, or a dictionary of named parameters.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void manuallyAddEvent(string e, string description, string xmltag, int priority, string data);

        [OperationContract(IsOneWay = true)]
        void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit);

        [OperationContract(IsOneWay = true)]
        void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, System.Collections.Generic.Dictionary<string,string> parameters);

        /// <summary>
        /// Request-reply although void, so the caller blocks until the server has handled the call.
        /// restartScenario, restartDebrief and startPatient are one-way instead.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        int getSimulationID();

        [OperationContract(IsOneWay = true)]
        void restartScenario(string aUserId, string aClientMasterId);

        [OperationContract(IsOneWay = true)]
        void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime);

        /// <summary>
        /// Void yet request-reply. WCF rejects fault contracts on one-way operations, so only this
        /// form lets InvalidStateRetryException reach the caller.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        void orderVenousBloodTest(int panels, int[] individualLabs);

        /// <summary>
        /// getMedia and getMediaDelayed take the same MediaType filter and both return MediaAction
        /// arrays.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        MediaAction[] getMedia(MediaAction.MediaType type);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        MediaAction[] getMediaDelayed(MediaAction.MediaType type);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        PendingRFID getCurrentRFIDTag();

        [OperationContract(IsOneWay = true)]
        void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape);

        /// <summary>
        /// ECG settings go out one-way through setECG31 and SetWaitEcgData. syncECGDataStructs is
        /// request-reply and returns an EcgAction, so only it can report
        /// InvalidStateForgetException.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void setECG31(EcgAction ecgData);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        EcgAction syncECGDataStructs(bool running);

        [OperationContract(IsOneWay = true)]
        void SetWaitEcgData(EcgAction _waitEcgData);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        PatientDescription[] getPatients();





        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        ModelControlVariable[] getModelControlVariables();

        [OperationContract(IsOneWay = true)]
        void startPatient(string aPatientName, string aProfileName, string aClientMasterId);

        [OperationContract(IsOneWay = true)]
        void restartPatient(string aClientMasterId);


        /// <summary>
        /// The indexKey in these entries is the key carried by DrugAdministration, taken by
        /// endDrugAdministration and changeDrugAdministration, and reported by the getActive
        /// results.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        DrugAdminInfo[] getDrugAdminInfo();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        bool administerDrug(DrugAdministration drugAdmin);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        bool endDrugAdministration(int indexKey);

        /// <summary>
        /// newRate, newCapTotal and putOnHold match the rate, capTotal and putOnHold fields
        /// reported in InfusionInfo.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold);

        /// <summary>
        /// The three getActive calls return status entries whose indexKey points back to a
        /// DrugAdminInfo entry.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        InfusionInfo[] getActiveInfusions();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        NebulizerInfo[] getActiveNebulizers();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        DermalInfo[] getActiveDermals();
        




        /// <summary>
        /// getProbableEvents returns structured entries, while getEventsViewAsXML returns a single
        /// XML string.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        ProbableEvent[] getProbableEvents();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        string getEventsViewAsXML(); 

        /// <summary>
        /// Both event calls are one-way, so the caller gets no sign of whether the server accepted
        /// the events.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void eventOccurred(EventValue eventWithValues);

        [OperationContract(IsOneWay = true)]
        void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues);



        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        int getElapsedScenarioTime();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        System.Collections.Generic.List<string> getAuscultationPresets(string category);

        /// <summary>
        /// Trend queries are request-reply and may fault with InvalidStateForgetException. The
        /// per-trend control calls below take the same TrendID and, like pauseAllTrends and
        /// resumeAllTrends, are one-way and report nothing back.
        /// </summary>
        [OperationContract(IsOneWay = false)] 
        [FaultContract(typeof(InvalidStateForgetException))]
        int getTrendLength(int TrendID);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        int getTrendPlayedLength(int TrendID);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateForgetException))]
        bool isTrendRunning(int TrendID);

        /// <summary>
        /// startHandler and stopHandler identify a handler by both name and path.
        /// </summary>
        [OperationContract(IsOneWay = true)] 
        void startHandler(string handlerName, string path);
        
        [OperationContract(IsOneWay = true)] 
        void stopHandler(string handlerName, string path);

        [OperationContract(IsOneWay = true)]
        void startTrend(int TrendID);
        
        [OperationContract(IsOneWay = true)] 
        void stopTrend(int TrendID);
        
        [OperationContract(IsOneWay = true)] 
        void restartTrend(int TrendID);
        
        [OperationContract(IsOneWay = true)] 
        void pauseTrend(int TrendID);
        
        [OperationContract(IsOneWay = true)] 
        void resumeTrend(int TrendID);
        
        [OperationContract(IsOneWay = true)] 
        void pauseAllTrends();
        
        [OperationContract(IsOneWay = true)] 
        void resumeAllTrends();




        [OperationContract(IsOneWay = false)] 
        [FaultContract(typeof(InvalidStateRetryException))]
        int addTrendFromClient(string trendNameFullPath);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        bool isScenarioUsingNewUserConvention();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        bool isInAutoModeAndNotStartingScenario();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        bool isBleedingSession();

        /// <summary>
        /// Report type and report id are plain strings; removeUnprocessedLabReport returns its
        /// outcome as a bool.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        System.String[] getLabReport(System.String reportType);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        bool removeUnprocessedLabReport(System.String reportId);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        string[] getSavedSessionSummaryInfo();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        string[] getRunningTrends();

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        System.String[] getRunningHandlers();

        [OperationContract(IsOneWay = false)]    
        [FaultContract(typeof(InvalidStateRetryException))]
        System.String[] getMonitorLayoutNames();

        /// <summary>
        /// One-way; it takes a layout name of the kind getMonitorLayoutNames lists.
        /// </summary>
        [OperationContract(IsOneWay = true)] 
        void setMonitorLayout(string layoutName);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        System.String[] getFilesInDirectory(string path, bool recursive, string filter);

        /// <summary>
        /// registerClientInfo and removeClient are one-way, so a client can confirm registration
        /// only by reading getRegisteredClientInfos.
        /// </summary>
        [OperationContract(IsOneWay = true)] 
        void registerClientInfo(ClientInfo clientInfo);

        [OperationContract(IsOneWay = true)] 
        void removeClient(System.String clientId);

        [OperationContract(IsOneWay = false)]
        ClientInfo[] getRegisteredClientInfos();

        /// <summary>
        /// BaseboardRead is request-reply and returns packets, while writes and state changes are
        /// one-way; state is read back through BaseboardGetState.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        BaseboardPacket[] BaseboardRead();

        /// <summary>
        /// The payload bytes travel with a class id and a message id, each a single byte.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BaseboardWrite(byte classId, byte msgId, byte[] data);

        [OperationContract(IsOneWay = true)]
        void BaseboardSetState(uint state, bool enable);

        [OperationContract(IsOneWay = false)]
        uint BaseboardGetState();

        [OperationContract(IsOneWay = true)]
        void BaseboardSetReadTimeout(int timeout);

        [OperationContract(IsOneWay = true)] 
        void ChangeLogMarker(string id, int marker, int wording);





        /// <summary>
        /// Returns the server time as a string, while SetServerTime takes DateTime values.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        string GetServerTime();

        /// <summary>
        /// These two calls return the same packet types that ISapsClientCallback pushes, for the
        /// client named by clientId, so a client can poll for them instead.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        CompressedDataPacket[] GetCompressedParameterListUpdates(System.String clientId);

        [OperationContract(IsOneWay = false)]
        DataPacket[] GetParameterListUpdates(System.String clientId);

        [OperationContract(IsOneWay = false)]
        [FaultContract(typeof(InvalidStateRetryException))]
        System.Collections.Generic.Dictionary<string, string> getLocalToUnifiedEnumMap(System.String unifiedEnumName);

    }
}
