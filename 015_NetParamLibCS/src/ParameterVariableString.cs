using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    /// <summary>
    /// Class for holding parameter type VARIANT_STRING.
    /// </summary>
    public class ParameterVariableString : Parameter
    {
        private string mStringValue;
        private string mStringValueToSend;

        /// <summary>
        /// This constructor canstructs a new ParameterVariableString.
        /// </summary>
        /// <param name="aParameterType">The type of the parameter.</param>
        /// <param name="aName">The name of the parameter.</param>
        /// <param name="aDescription">The decription of the parameter.</param>
        /// <param name="aSetParamCall">The function in the application for setParam calls.</param>
        public ParameterVariableString(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aParameterType, aName, aDescription, aSetParamCall)
        {
            bool unpack = true;
            this.DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpack);
        }

        /// <summary>
        /// This constructor constucts a ParameterVariableString from a supplied VariantData object.
        /// </summary>
        /// <param name="aVariantData">The VariantData object containing the serialized data for the parameter.</param>
        /// <param name="aSetParamCall">The function in the application for setParam calls.</param>
        public ParameterVariableString(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            bool unpack = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpack);
        }

        ///
        /// See Parameter.DeserializeData.
        ///
        public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            // Base failure only aborts when unpackEverything is false; when it is true the string
            // is still read from the stream.
            if (!base.DeserializeData(data, ref unpackEverything) && !unpackEverything)
            {
                return false;
            }

            try
            {
                string val;
                if (!DataSerialization.GetStringFromStream(data, out val))
                {
                    return false;
                }

                // The wire text is read with DataSerialization.DefaultEncoding and re-decoded as
                // UTF-8, undoing the reverse conversion that SerializeData applies, so multi-byte
                // characters round-trip intact.
                val = Encoding.UTF8.GetString(DataSerialization.DefaultEncoding.GetBytes(val));
                if (val == null)
                {
                    return false;
                }
                string old_value = mStringValue;
                mStringValue = val;

                // Remove the leading character 0xa4 if present.
                if (mStringValue.Length >= 1 && mStringValue[0] == (char) 0xa4)
                {
                    mStringValue = mStringValue.Substring(1);
                }
                
                // A value received from the host becomes the pending value too, so a later
                // paramValue set with the same text is skipped instead of being sent again.
                mStringValueToSend = mStringValue;
                // Listeners fire only when the text actually differs from the previous value; with
                // unpackEverything false the first change stops further unpacking by returning
                // false.
                if (old_value != mStringValue && ParameterValueChanged != null)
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

        ///
        /// See Parameter.SerializeData.
        ///
        public override bool SerializeData(MemoryStream stream)
        {
            if (!base.SerializeData(stream))
            {
                return false;
            }

            try
            {
                // Converts the pending value to DefaultEncoding bytes interpreted as UTF-8, the
                // inverse of the decoding in DeserializeData, and pushes the converted form.
                string encodedValue = DataSerialization.DefaultEncoding.GetString(Encoding.UTF8.GetBytes(mStringValueToSend));
                DataSerialization.PushStringOntoStream(stream, encodedValue);
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Property for getting, setting and updating the value of the parameter.
        /// </summary>
        public string paramValue
        {
            get { return mStringValue; }
            set
            {
                lock (this)
                {
                    // Sends when either the shown value or the pending value differs, so a pending
                    // value that was overwritten can be restored to the shown one.
                    if ((mStringValue != value || mStringValueToSend != value))
                    {
                        mStringValueToSend = value;
                        string val = Serialize();
                        // An empty serialization means SerializeData failed, so nothing is sent.
                        if (val.Length == 0)
                        {
                            return;
                        }

                        // With no application callback the value is applied locally through
                        // SetValue; mStringValue itself only changes once DeserializeData runs on
                        // that data.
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
        /// Returns the variable type of the this parameter.
        /// </summary>
        public VariantType GetVariableType()
        {
            return VariantType.VARIANT_STRING;
        }

        /// <summary>
        /// Removes an event handler for the property changed event.
        /// </summary>
        /// <param name="listener">The event handler to be removed.</param>
        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        /// <summary>
        /// Adds an event handler for the property changed event.
        /// </summary>
        /// <param name="listener">The event handler to be added.</param>
        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first keeps a listener from being registered twice when added repeatedly.
            this.ParameterValueChanged -= listener;
            this.ParameterValueChanged += listener;
        }

        /// <summary>
        /// Event triggered on property changed.
        /// </summary>
        private event PropertyChangedEventHandler ParameterValueChanged;
    }
}
