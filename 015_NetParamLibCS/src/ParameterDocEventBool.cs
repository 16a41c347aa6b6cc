using System;
using System.ComponentModel;
using System.IO;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    /// <summary>
    /// Class for holding parameters that are come as an event with a boolean associated value.
    /// </summary>
    public class ParameterDocEventBool : ParameterDocEvent
    {
        private bool boolValue;
        private bool boolValueToSend;

        /// <summary>
        /// This constructor constructs a ParameterDocEventBool with a name, description and a function for setParam calls.
        /// </summary>
        /// <param name="aName">The name of the parameter.</param>
        /// <param name="aDescription">The description of the parameter.</param>
        /// <param name="aSetParamCall">The function in the application for setParam calls.</param>
        public ParameterDocEventBool(string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aName, aDescription, aSetParamCall)
        {
        }

        /// <summary>
        /// This constructor constucts a ParameterDocEventBool from a supplied VariantData object.
        /// </summary>
        /// <param name="aVariantData">The VariantData object containing the serialized data for the parameter.</param>
        /// <param name="aSetParamCall">The function in the application for setParam calls.</param>
        public ParameterDocEventBool(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData,aSetParamCall,false)
        {
            // The base is built with false, and the value is unpacked here from the VariantData
            // bytes.
            bool unpack = true;
            this.DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpack);
        }

        /// <summary>
        /// See ParameterDoc.DeserializeData.
        /// </summary>
        public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            // Any base failure aborts before the boolean is read, unlike ParameterVariableString.
            if (!base.DeserializeData(data, ref unpackEverything))
            {
                return false;
            }
            try
            {
                bool prev_value = boolValue;
                // The out argument writes boolValue directly, so a failed read may still leave it
                // changed while boolValueToSend is not updated.
                if (!DataSerialization.GetBoolFromStream(data, out boolValue))
                {
                    return false;
                }
                // The received value becomes the pending value so the setter does not resend it.
                boolValueToSend = boolValue;
                // Listeners are told only on an actual change; with unpackEverything false the
                // first change returns false.
                if (prev_value != boolValue && ParameterValueChanged != null)
                {
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                    if (!unpackEverything)
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// See ParameterDoc.SerializeData.
        /// </summary>
        public override bool SerializeData(MemoryStream stream)
        {
            if (!base.SerializeData(stream))
            {
                return false;
            }

            try
            {
                DataSerialization.PushBoolOntoStream(stream, boolValueToSend);
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Property for gethering, setting and updating changes to the parameter.
        /// </summary>
        public bool paramValue
        {
            get { return boolValue; }
            set
            {
                lock (this)
                {
                    // Sends when the new value differs from the shown one or from the pending one.
                    if (boolValue != value || boolValueToSend != value)
                    {
                        boolValueToSend = value;
                        string val = Serialize();
                        // An empty serialization means SerializeData failed, so nothing is sent.
                        if (val.Length == 0)
                        {
                            return;
                        }
                        // Without an application callback the serialized value is applied locally
                        // through SetValue.
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
                        }
                        else
                        {
                            this.SetValue(val);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns a string that represents the parameter.
        /// </summary>
        /// <returns>A string with the value of the parameter.</returns>
        public override string ToString()
        {
            return this.paramValue.ToString();
        }

        /// <summary>
        /// Removes the specified event handler from ParameterValueChanged.
        /// </summary>
        /// <param name="listener">The property changed delegate to remove.</param>
        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        /// <summary>
        /// Adds an event handler to ParameterValueChanged.
        /// </summary>
        /// <param name="listener">The property changed delegate to add.</param>
        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first keeps a listener from being registered twice.
            this.ParameterValueChanged -= listener;
            this.ParameterValueChanged += listener;
        }

        /// <summary>
        /// Event triggered on change of value.
        /// </summary>
        private event PropertyChangedEventHandler ParameterValueChanged;
    }
}
