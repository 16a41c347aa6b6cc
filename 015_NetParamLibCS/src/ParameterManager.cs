using System;
using System.Collections.Generic;
using NetRpcLib;
using NetDataLib;

namespace NetParamLibCS
{
    /// <summary>
    /// Manages the parameters
    /// </summary>
    public sealed class ParameterManager 
{
	    /**
         * Contains the server parameters of interest to the user
	     */
        private SortedList<string, ParameterList> mParameterListList;

        /**
         * Contains all server parameters known by the plugin
         */
        private ParameterList mMainParameterList;

        /// <summary>
        /// The constructor and initializeParameters both build the lists; calling
        /// initializeParameters later throws away every known parameter and list.
        /// </summary>
        private ParameterManager()
        {
            mMainParameterList = new ParameterList("MainList");
            mParameterListList = new SortedList<string, ParameterList>();
            initializeParameters();
        }

        /// <summary>
        /// Built eagerly when the type is first used, so the null check in sGet only matters if
        /// sThis is ever cleared.
        /// </summary>
        private static ParameterManager sThis = new ParameterManager();

        public void initializeParameters()
        {
            mMainParameterList = new ParameterList("MainList");
            mParameterListList = new System.Collections.Generic.SortedList<string, ParameterList>();
        }

        public int AddParameter(Parameter aParameter)
        {
            // A name and type already in the main list is refused with -1 rather than replaced,
            // unlike ParameterList.AddParameter, which replaces a matching UniqueId.
            Parameter test = mMainParameterList.GetParameter(aParameter.Name, aParameter.Type);

            if (test != null)
            {
                return -1;
            }

            return mMainParameterList.AddParameter(aParameter);
        }

        public Parameter GetParameter(string aParameterName, ParameterType aParameterType) {
            return mMainParameterList.GetParameter(aParameterName, aParameterType);
        }

        /// <summary>
        /// Asking for a name that does not exist creates an empty list under that name, so this
        /// never returns null.
        /// </summary>
        public ParameterList GetParameterList(string aParameterListName) {
            ParameterList list;
            lock (mParameterListList) {
                if (!mParameterListList.TryGetValue(aParameterListName, out list)) {
                    list = new ParameterList(aParameterListName);
                    mParameterListList.Add(aParameterListName, list);
                }
            }
            return list;
        }

        public String GetParameterValue(String aParameterName, ParameterType aParameterType) {
            return mMainParameterList.GetParameterValue(aParameterName, aParameterType);
        }

        public static ParameterManager sGet() {
            if (sThis == null) {
                sThis = new ParameterManager();
            }
            return sThis;
        }

        public int ResendParameterValue(String aParameterName, ParameterType aParameterType) {
            // Always returns -1 and sends nothing.
            return -1;
        }

        public int SetParameterValue(String aParameterName, ParameterType aParameterType, String aNewValue) {
            return mMainParameterList.SetParameterValue(aParameterName, aParameterType, aNewValue);
        }

        /**
         * A component parameter list is a list that mirrors the parameters that exist on the server 
         * @param aParameterListName the name of the ParameterList object to create internally to mParameterListList.  This will match the plugin name.
         */
        public int AddComponentParameterList(string aParameterListName)
        {
            // Only makes sure the list exists; a name already in use keeps its current list and
            // contents.
            GetParameterList(aParameterListName);
            return 0;
        }

        /**
         * Attention: THIS DOESN'T ACTUALLY COPY THE PARAMETERS.
         * 
         * A user requested param group, as opposed to adding to the main list (mParameterList). Use this to request parameters you intend to subscribe to, but are on any plugin
         * and not created by you.
         * @param aParameterListName the name of the param group.
         * @return a delegate that serializes the values of the param group.
         */
        public RetrieveContentsDataDelegate AddServerParameterList(string aParameterListName) {
            ParameterList list = GetParameterList(aParameterListName);
            // The delegate is bound to this list object, so parameters added to it later are
            // included in each serialization.
            return new RetrieveContentsDataDelegate(list.SerializeRawData);
        }

        /**
         * Adds a server parameter to a user utilized parameter group.
         * ATTENTION: if adding a Parameter to a pre-compiled library, the library should already have at least one Parameter in it, or else the C# marshaller will complain
         * Parameter keeps its reference to the aVariantData, so the value will be inherently updated.
         * @param aParameterListName the name of the user utilized parameter group
         * @param aVariantData stores the information about the server parameter to add, including Host, Type, Format, and Value.  This information
         * is sent to us by the server in the OP_UPDATE opcode.
         */
        public Parameter AddParameterListParameter(string aParameterListName, VariantData aVariantData, SetParamCall aSetParamCall) {
            ParameterList list = GetParameterList(aParameterListName);
            // A parameter already in the main list is shared instead of created anew. A new one is
            // only put into the named group, not into the main list.
            Parameter param = mMainParameterList.GetParameter(aVariantData.mParameterName, (ParameterType)aVariantData.mParameterType);
            if (param == null) {
                param = ParameterFactory.sGet().createParameter(aVariantData, aSetParamCall);
            }
            if (param != null) {
                list.AddParameter(param);
            }
            return param;
        }

        /**
         * Adds a server parameter to a user utilized parameter group.
         * ATTENTION: if adding a Parameter to a pre-compiled library, the library should already have at least one Parameter in it, or else the C# marshaller will complain.
         * Note: if Parameter already exists on the client, it is reused instead of created
         * @param aParameterListName the name of the user utilized parameter group
         * @param aEntry stores the information about the server parameter to add, including Host, Type, Format, and Value.
         */
        public Parameter CreateOrUpdateParameterListParameter(string aParameterListName, ParameterListEntry aEntry, SetParamCall aSetParamCall) 
        {
            ParameterList list = GetParameterList(aParameterListName);
            Parameter param = mMainParameterList.GetParameter(aEntry.mData.mParameterName, (ParameterType)aEntry.mData.mParameterType);
            if (param == null)
            {
                param = ParameterFactory.sGet().createParameter(aEntry.mData, aSetParamCall);
            }
            // Unlike the VariantData overload there is no null check; a null from the factory
            // makes AddParameter return -1 and the null is passed back to the caller.
            list.AddParameter(param);
            return param;
        }

        public Parameter AddParameterListParameter(String aParameterListName, String aParameterDescr, String aParameterName, ParameterType aParameterType, VariantType aVariantType) {
            ParameterList list = GetParameterList(aParameterListName);
            Parameter param = mMainParameterList.GetParameter(aParameterName, aParameterType);

            // If it's not on the main list, create it:
            if (param == null)
            {
                // Created with no SetParamCall, so setting its value goes straight to SetValue
                // rather than to the server.
                param = ParameterFactory.sGet().createParameter(aParameterName, aParameterDescr, (ParameterType)aParameterType, aVariantType, null);
            }

            // Add it to the Parameter List
            list.AddParameter(param);
            return param;
        }

        /**
         * Attention: there's no unsubscribe.
         * Adds a plugin's server parameter callback to a local parameter group
         * @param aParameterName the name of the Parameter to subscribe the callback to.
         * @param aByteArrayDelegate who to call when the Parameter's value has been received from the server and had SetValue called
         */
        public VariantData AddParameterListParameter(String aParameterListName, String aParameterName, ParameterType aParameterType, ByteArrayDelegate aByteArrayDelegate)
        {
            // Only parameters already in the main list can be subscribed; an unknown name or type
            // returns null and registers nothing.
            Parameter param = mMainParameterList.GetParameter(aParameterName, aParameterType);
            if (param == null) {
                return null;
            }

            ParameterList cList = GetParameterList(aParameterListName);
            // GetParameterList never returns null, so this branch does not run.
            if (cList == null) {
                return null;
            }

            cList.AddLocalParameterToManagedSubscriber(param, aByteArrayDelegate);
            return param.VariantData;
        }

        /**
         * Attention:
         * 1) there's no unsubscribe.
         * 2) there's no protection against Parameters being removed without being unsubscribed, which could lead to unmanaged invokations.
         * @param aParameterName the name of the Parameter to subscribe the callback to.
         * @param aByteArrayIndexDelegate who to call when the Parameter's value has been received from the server and had SetValue called
         */
        public VariantData[] AddParameterListParameter(String aParameterListName, string aParameterName, ParameterType aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate)
        {
            Parameter param = mMainParameterList.GetParameter(aParameterName, aParameterType);
            if (param == null)
            {
                return null;
            }

            ParameterList cList = GetParameterList(aParameterListName);
            if (cList == null)
            {
                return null;
            }

            return cList.AddLocalParameterToUnmanagedSubscriber(param, aByteArrayIndexDelegate);
        }
    }
}
