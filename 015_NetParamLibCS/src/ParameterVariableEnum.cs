/*
 * Two parameter kinds that keep a typed value next to the shared VariantData: an enumeration
 * holding an int code with named entries, and a document event carrying a one-shot trigger flag.
 * Each reads its own field from a stream after the base class has read its part, and writes its
 * field after the base fields, so reads follow the same order as writes. A local change is
 * serialized, then either handed to the SetParamCall delegate with host, name and type, or passed
 * to SetValue when no delegate is set. Listeners hear about decoded data through private events: a
 * changed code for the enum, a true flag for the event.
 */
using System;
using System.Collections.Generic;
using NetRpcLib;
using System.ComponentModel;
using NetDataLib;
using System.Collections;
using System.IO;

namespace NetParamLibCS
{
    /**
    Should initially have its data in zero until a value is returned by the PluginMan
    */
    public class ParameterVariableEnum : Parameter 
    {
        public ParameterVariableEnum(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aParameterType, aName, aDescription, aSetParamCall)
	    {
            // Passing true means a failed base read does not stop the int from being decoded from
            // the initial value bytes.
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
    }

        public ParameterVariableEnum(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
        }

        /// <summary>
        /// Reads the base fields, then one int as the new code. With unpackEverything false, a
        /// failed base read stops here, and raising the change event also makes it return false;
        /// with it true, both cases carry on and the method returns true.
        /// </summary>
        public override Boolean DeserializeData(MemoryStream data, ref Boolean unpackEverything) {
            if (!base.DeserializeData(data, ref unpackEverything) && !unpackEverything) {
                return false;
            }
            try {
                // Kept for comparison after the read, so the event fires only on a real change:
                // receiving 2 when mEnum is already 2 raises nothing.
                int oldVal = mEnum;
                if (!DataSerialization.GetIntFromStream(data, out mEnum)) {
                    return false;
                }
                // Replaces any pending local request with the received code, so after new data
                // arrives mEnum and mEnumToSend agree.
                mEnumToSend = mEnum;
                if (oldVal != mEnum) {
                    if(ParameterValueChanged != null){
                        this.ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                        if (!unpackEverything) {
                            return false;
                        }
                    }
                }
                return true;
            } catch (	Exception e) {
                NetDataLib.ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Writes the pending code mEnumToSend, not the last received mEnum, so a serialized
        /// request carries the value being asked for.
        /// </summary>
        public override Boolean SerializeData(MemoryStream stream)
        {

            if (!base.SerializeData(stream))
            {
                return false;
            }
            try {
                DataSerialization.PushIntOntoStream(stream, mEnumToSend);
                return true;
            } catch (Exception e) {
                NetDataLib.ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        public int GetVariableType() {
            return 5;
        }

        public int GetIntValue() {
            return mEnum;
        }

        /// <summary>
        /// Shares its name with the base class's paramValue and hides it, so code holding a plain
        /// Parameter reference reaches the base member, not this int.
        /// </summary>
        public int paramValue {
            get {
                return mEnum;
            }
            set
            {
                lock (this)
                {
                    // Checks both fields: with mEnum 3 and mEnumToSend 3, setting 3 does nothing;
                    // setting 7 sends 7 while mEnum stays 3 until DeserializeData decodes it;
                    // setting 3 again before then still sends, because mEnumToSend is 7.
                    if (mEnum != value || mEnumToSend != value)
                    {
                        mEnumToSend = value;
                        String sendVal = this.Serialize();
                        if (sendVal.Length == 0)
                        {
                            return;
                        }
                        // With a delegate attached the request goes out with host, name and type;
                        // without one, SetValue receives the serialized text on this instance.
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, sendVal);
                        }
                        else
                        {
                            SetValue(sendVal);
                        }
                    }
                }
            }
        }
	    
	    /// <summary>
	    /// Linear, exact, case-sensitive match on the name; the first matching entry wins. It
	    /// returns -1 when nothing matches, which cannot be told apart from an entry whose value is
	    /// -1.
	    /// </summary>
	    public int GetIntValueByName(String aValue) {
		    foreach(EnumData ed in GetEnumerator()){
                if (ed.mEnumName.Equals(aValue))
                    return ed.mEnumValue;
            }
            return -1;
	    }
	    
	    /// <summary>
	    /// Throws IndexOutOfRangeException when the current code has no entry, for example the
	    /// starting 0 if no entry uses 0.
	    /// </summary>
	    public override String ToString() {
		    return this.GetNameByIntValue(paramValue);
	    }
	    
	    public String GetNameByIntValue(int i) {
            foreach (EnumData ed in GetEnumerator())
            {
                if (ed.mEnumValue.Equals(i))
                    return ed.mEnumName;
            }
            throw new IndexOutOfRangeException("The value " + i + " is not a legal index");
	    }
	    
	    public int GetEnumCount() {
		    return mVariantData.mEnumEntriesList.Length;
	    }

        /// <summary>
        /// Hands back mVariantData's entry array itself; every lookup here walks it in stored
        /// order.
        /// </summary>
        public ICollection GetEnumerator() {
		    return mVariantData.mEnumEntriesList;
	    }
    	
	    public ICollection<int> GetEnumValues() {
            ICollection<int> ret = new List<int>();
            foreach (EnumData en in GetEnumerator())
            {
                ret.Add(en.mEnumValue);
            }
            return ret;
	    }
	    
	    public ICollection<string> GetEnumNames() {
            ICollection<string> ret = new List<string>();
            foreach(EnumData ed in GetEnumerator()){
			    ret.Add(ed.mEnumName);
		    }
            return ret;
	    }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        /// <summary>
        /// Removing first makes adding idempotent: registering the same handler twice leaves one
        /// subscription.
        /// </summary>
        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            RemoveValueListener(listener);
            this.ParameterValueChanged += listener;
        }


        /// <summary>
        /// mEnum is the last code decoded from data; mEnumToSend is what SerializeData writes,
        /// differing from mEnum only while a local change is pending.
        /// </summary>
        int mEnum;
        int mEnumToSend;

        private event PropertyChangedEventHandler ParameterValueChanged;
    }


    /**
    Should initially have its data in zero until a value is returned by the PluginMan
    */
    public class ParameterDocEvent : ParameterDoc 
    {
	    /// <summary>
	    /// Unlike the other constructors this one decodes no initial bytes, so triggerEvent starts
	    /// false.
	    /// </summary>
	    public ParameterDocEvent(String aName, String aDescription, SetParamCall aSetParamCall)
		    : base(aName, aDescription, aSetParamCall)
	    {
	    }

        public ParameterDocEvent(VariantData aVariantData, SetParamCall aSetParamCall)
		    : base(aVariantData, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
        }

        /// <summary>
        /// Lets the caller skip decoding the initial value bytes.
        /// </summary>
        public ParameterDocEvent(VariantData aVariantData, SetParamCall aSetParamCall, Boolean deserialize)
            : base(aVariantData, aSetParamCall)
        {
            if (deserialize)
            {
                Boolean retriggerEvent = true;
                DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
            }
        }

        /// <summary>
        /// Unlike the enum version, a failed base read returns false whatever unpackEverything
        /// says. A true flag raises the event on every read, not only on a change, and with
        /// unpackEverything false the method then returns false.
        /// </summary>
        public override Boolean DeserializeData(MemoryStream data, ref Boolean unpackEverything) {

            if (!base.DeserializeData(data, ref unpackEverything)) {
                return false;
            }
            try {
                Boolean isEvent;
                if (!DataSerialization.GetBoolFromStream(data, out isEvent)) {
                    return false;
                }
                if (isEvent)
                {
                    if(ParameterEventTriggered != null){
                        ParameterEventTriggered(this, new PropertyChangedEventArgs("Event"));
                        if (!unpackEverything) {
                            return false;
                        }
                    }
                }
            } catch (Exception e) {
                ClientWarningManager.get().reportException(e);
                return false;
            }

            return true;
        }

        public override Boolean SerializeData(MemoryStream stream)
        {

            if (!base.SerializeData(stream))
            {
                return false;
            }
            try {
                DataSerialization.PushBoolOntoStream(stream, triggerEvent);
                // Clearing after the write makes the flag one-shot: only the first serialization
                // after TriggerEvent carries true, later ones carry false.
                triggerEvent = false;
                return true;
            } catch (Exception e) {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Its (object, EventArgs) shape matches EventHandler, so it can be subscribed directly to
        /// such events. The flag is set before Serialize so the outgoing text carries true.
        /// </summary>
        public void TriggerEvent(object sender, EventArgs args) {
            triggerEvent = true;
            String sendVal = this.Serialize();
            if (sendVal.Length == 0) {
                return;
            }
            if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
            {
                mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, sendVal);
            }
            else
            {
                SetValue(sendVal);
            }
        }

        public void RemoveEventListener(PropertyChangedEventHandler listener)
        {
            this.ParameterEventTriggered -= listener;
        }

        public void AddEventListener(PropertyChangedEventHandler listener)
        {
            RemoveEventListener(listener);
            this.ParameterEventTriggered += listener;
        }


        Boolean triggerEvent;

        private event PropertyChangedEventHandler ParameterEventTriggered;
    }
}
