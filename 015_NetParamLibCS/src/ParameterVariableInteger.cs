/*
 * Integer and double parameters built the same way: each keeps a received value and a separate
 * value to send, reads its number after the base fields, writes the pending number after them, and
 * can copy range limits from VariantData. Setting paramValue serializes the pending number and
 * routes it to the SetParamCall delegate or to SetValue, while the received value changes only
 * when DeserializeData decodes new data. Change listeners fire only when decoded data differs from
 * the previous value, exactly for integers and within serialized precision for doubles.
 */
using System;
using NetRpcLib;
using System.ComponentModel;
using System.IO;
using NetDataLib;

namespace NetParamLibCS
{
    /**
    Should initially have its data in zero until a value is returned by the PluginMan
    */
    public class ParameterVariableInteger : Parameter 
    {
        /// <summary>
        /// This constructor leaves mMinRange and mMaxRange at 0, since only the VariantData
        /// constructor copies a range.
        /// </summary>
        public ParameterVariableInteger(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aParameterType, aName, aDescription, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
        }

        public ParameterVariableInteger(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
            // The range is copied after decoding, so it plays no part in the initial read; neither
            // the setter nor DeserializeData limits values to it.
            mMinRange = aVariantData.mIntegerRangeMin;
            mMaxRange = aVariantData.mIntegerRangeMax;
        }

        /// <summary>
        /// With unpackEverything false, a failed base read or a raised change event returns false;
        /// with it true, decoding continues and a successful read returns true.
        /// </summary>
        public override Boolean DeserializeData(MemoryStream data, ref Boolean unpackEverything) {
            if (!base.DeserializeData(data, ref unpackEverything) && !unpackEverything) {
                return false;
            }
            try {
                int tmp;
                // Reading into tmp first means a short stream leaves both mInteger and
                // mIntegerToSend unchanged.
                if (!DataSerialization.GetIntFromStream(data, out tmp)) {
                    return false;
                }
                int oldVal = mInteger;
                mInteger = tmp;
                // Replaces any pending local request with the received value, so after new data
                // both fields agree.
                mIntegerToSend = mInteger;
                if (oldVal != mInteger) {
                    if (ParameterValueChanged != null) {
                        this.ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                        if (!unpackEverything) {
                            return false;
                        }
                    }
                }
                return true;
            } catch (Exception e) {
                NetDataLib.ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        public override Boolean SerializeData(MemoryStream stream)
        {

            if (!base.SerializeData(stream))
            {
                return false;
            }        
            try {
                // Writes mIntegerToSend, the requested value, not the last received one.
                DataSerialization.PushIntOntoStream(stream, mIntegerToSend);
                return true;
            } catch (Exception e) {
                NetDataLib.ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Shares its name with the base class's paramValue and hides it, so a plain Parameter
        /// reference reaches the base member instead.
        /// </summary>
        public int paramValue {
            get {
                return mInteger;
            }
            set
            {
                lock (this)
                {
                    // With mInteger 3 and mIntegerToSend 3, setting 3 does nothing; setting 7
                    // sends 7 while mInteger stays 3 until decoded; setting 3 again before that
                    // still sends, because mIntegerToSend is 7.
                    if (mInteger != value || mIntegerToSend != value)
                    {
                        mIntegerToSend = value;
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

        public override String ToString()
        {
            return paramValue.ToString();
        }

        public int MinRange
        {
            get {
                return mMinRange;
            }
        }

        /// <summary>
        /// Unlike MinRange, the upper limit has a setter and can be changed after construction.
        /// </summary>
        public int MaxRange
        {
            set {
                mMaxRange = value;
            }
            get {
                return mMaxRange;
            }
        }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first makes adding idempotent: the same handler added twice is subscribed
            // once.
            RemoveValueListener(listener);
            this.ParameterValueChanged += listener;
        }

        /// <summary>
        /// mInteger holds the last decoded value; mIntegerToSend holds what SerializeData writes
        /// and differs only while a local change is pending.
        /// </summary>
        int mInteger;
        int mIntegerToSend;
        int mMinRange;
        int mMaxRange;

        private event PropertyChangedEventHandler ParameterValueChanged;
    }



    /**
    Should initially have its data in zero until a value is returned by the PluginMan
    */
    public class ParameterVariableDouble : Parameter 
    {
        /// <summary>
        /// This constructor leaves both range fields at 0.0; only the VariantData constructor
        /// copies a range.
        /// </summary>
        public ParameterVariableDouble(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aParameterType, aName, aDescription, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
        }

        public ParameterVariableDouble(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            Boolean retriggerEvent = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref retriggerEvent);
            // Copied after decoding, so the range has no effect on the initial value.
            mMaxRange = aVariantData.mRealRangeMax;
            mMinRange = aVariantData.mRealRangeMin;
        }

        public override Boolean DeserializeData(MemoryStream data, ref Boolean unpackEverything) {

            if (!base.DeserializeData(data, ref unpackEverything) && !unpackEverything) {
                return false;
            }
            try {
                double tmp;
                // Reading into tmp first keeps mDouble and mDoubleToSend unchanged when the stream
                // is too short.
                if (!DataSerialization.GetDoubleFromStream(data, out tmp))
                {
                    return false;
                }

                double oldVal = mDouble;
                mDouble = tmp;
                mDoubleToSend = mDouble;
                // mDouble always takes the new value, but the event fires only when the difference
                // would survive serialization, so a tiny rounding change stays silent.
                if (!DataSerialization.IsDoubleSameWithinSerializedPrecision(oldVal, mDouble))
                {
                    if (ParameterValueChanged != null)
                    {
                        this.ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                        if (!unpackEverything)
                        {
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

        public override Boolean SerializeData(MemoryStream stream)
        {

            if (!base.SerializeData(stream))
            {
                return false;
            }        
            try {
                DataSerialization.PushDoubleOntoStream(stream, mDoubleToSend);
                return true;
            } catch (Exception e) {
                NetDataLib.ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        public double paramValue {
            get {
                return mDouble;
            }
            set {        
                lock (this)
                {
                    // Exact inequality, unlike the precision-based test in DeserializeData, so any
                    // difference, even one too small to survive serialization, triggers a send.
                    if (mDouble != value || mDoubleToSend != value)
                    {
                        mDoubleToSend = value;
                        String sendVal = this.Serialize();
                        if (sendVal.Length == 0)
                        {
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
                }
            }
        }
	
	    /// <summary>
	    /// Formats with the current thread culture, not CultureConverter's network culture, so 1.5
	    /// may print as 1,5 under a comma-decimal culture.
	    /// </summary>
	    public override String ToString() {
		    return paramValue.ToString();
	    }

	    public double MinRange {
		    get{
                return mMinRange;
            }
	    }

        /// <summary>
        /// The upper limit is settable, while MinRange stays read-only after construction.
        /// </summary>
        public double MaxRange
        {
            get
            {
                return mMaxRange;
            }
            set
            {
                mMaxRange = value;
            }
        }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first means a handler added twice is still invoked once per change.
            RemoveValueListener(listener);
            this.ParameterValueChanged += listener;
        }

        /// <summary>
        /// mDouble holds the last decoded value; mDoubleToSend holds what SerializeData writes and
        /// differs only while a local change is pending.
        /// </summary>
        double mDouble;
        double mDoubleToSend;
        double mMinRange;
        double mMaxRange;

        private event PropertyChangedEventHandler ParameterValueChanged;
    }
}
