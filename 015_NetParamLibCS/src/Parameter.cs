using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NetRpcLib;
using NetDataLib;

namespace NetParamLibCS
{
    /// <summary>
    /// The container for one parameter. It will be one in local systems and as many as remote systems you have
    /// in remote ones. Keep in mind that only the servers will change values locally. Clients will only run the
    /// SetParamCall function. 
    /// The paramValue propertie should be not only set, but also get as if it effectively retrieved the value 
    /// from the parent object (servers will still use it like a simple property that gets overloaded to call
    /// SetParamCall when clients use it).
    /// </summary>
    public class Parameter : INotifyPropertyChanged
    {
        string mUniqueId;

        // all subscribed functors
        List<ByteArrayDelegate> mManagedSubscribers = new List<ByteArrayDelegate>();
        List<OnChangeCallback> mUnmanagedSubscribers = new List<OnChangeCallback>();

        // the version of data
        private ushort mVersionNr = new ushort();

        // a tick counter
        protected long mTimeStamp = new long();

        // for internal use only
        protected SetParamCall mSetParamCall;
        // the derived objects have realizations based with this objects
        protected VariantData mVariantData;

        // the gui control for updating
        public static Control mGuiControl = null;

        // create a new parameter. Usually you do this with a SetParamCall function to synch the data with remote
        // objects
        public Parameter(VariantData aVariantData, SetParamCall aSetParamCall)
        {
            mSetParamCall = aSetParamCall;
            mVariantData = aVariantData;
            // The type number becomes one character by adding 48, the code of '0'. So type 3 with
            // name "Speed" gives "3_Speed". Types from 10 up give non-digit characters, e.g. 10
            // gives ':'.
            mUniqueId = ((char)(mVariantData.mParameterType + 48)).ToString() + "_" + mVariantData.mParameterName;
            mTimeStamp = 0;
            // Registered first, so it runs before any outside handler. Each SetValue notification
            // re-reads the stored value bytes through DeserializeData.
            ParameterPropertyChanged += new PropertyChangedEventHandler(Deserialize);
        }

        // create a new parameter. Usually you do this with a SetParamCall function to synch the data with remote
        // objects
        public Parameter(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
        {
            mSetParamCall = aSetParamCall;
			mVariantData = new VariantData();
            mVariantData.mParameterName = aName;
            mVariantData.mDescription = aDescription;
            mVariantData.mParameterType = (int)aParameterType;
            mUniqueId = ((char)((int)aParameterType + 48)).ToString() + "_" + mVariantData.mParameterName;
            mTimeStamp = 0;
            ParameterPropertyChanged += new PropertyChangedEventHandler(Deserialize);
        }

        /// <summary>
        /// Also exposed as INotifyPropertyChanged.PropertyChanged, so outside listeners share this
        /// list with the Deserialize handler.
        /// </summary>
        protected event PropertyChangedEventHandler ParameterPropertyChanged;
  

        public void Deserialize(Object sender, EventArgs args)
        {
            MemoryStream valueStream = new MemoryStream(mVariantData.GetValueBytes());
            // unpackEverything starts false here, so derived classes apply their payload fully
            // only when the version check asks for it.
            bool dummy = false;
            DeserializeData(valueStream, ref dummy);
        }

        // to subscribe to value changes (for value parameters) or event triggering (for event parameters).
        public int AddOnChangeCallback(ByteArrayDelegate aByteArrayDelegate)
        {
            // Returns -1 for null and 0 otherwise. The same delegate can be added twice and is
            // then called twice per change.
            if (aByteArrayDelegate == null)
            {
                return -1;
            }
            mManagedSubscribers.Add(aByteArrayDelegate);
            return 0;
        }

        public int AddOnChangeCallback(ByteArrayIndexDelegate aByteArrayIndexDelegate, int aParameterIndex)
        {
            if (aByteArrayIndexDelegate == null)
            {
                return -1;
            }
            // The index is handed back on every call, so one function can serve several
            // parameters.
            OnChangeCallback d = new OnChangeCallback();
            d.mFunctionPointer = aByteArrayIndexDelegate;
            d.mParameterIndex = aParameterIndex;
            mUnmanagedSubscribers.Add(d);
            return 0;
        }

        public long GetTimeSinceLastChange()
        {
            // -1 means SetValue has never changed the value. Ticks are 100 ns, so a gap of
            // 25,000,000 ticks returns 2500.
            if (mTimeStamp <= 0)
            {
                return -1;
            }
            return (DateTime.Now.Ticks - mTimeStamp) / TimeSpan.TicksPerMillisecond;
        }

        // the description
        public string Description
        {
            get { return mVariantData.mDescription; }
        }

        public string Name
        {
            get { return mVariantData.mParameterName; }
        }

        public string HostName
        {
            get { return mVariantData.mHostName; }
        }

        // the type
        public ParameterType Type
        {
            get { return (ParameterType)mVariantData.mParameterType; }
        }

        // the type and parameter name bubbled together
        public string UniqueId
        {
            get { return mUniqueId; }
        }

        // the base class for the parameter. It has shared stuff, like value, type, description.
        // in reality, the children will not share whole variants
        public VariantData VariantData
        {
            get { return mVariantData; }
        }


        // the version can only go forward with 1! Versions go cyclically, so 65534, 65535, 0 is an ok case
        private int CompareVersion(UInt16 receivedVersionNr)
        {
            // Returns 0 for the same version, 1 for the next one, 2 for a forward jump and -1 for
            // an older one.
            if (receivedVersionNr == mVersionNr)
            {
                return 0;
            }
            // The cast wraps, so after 65535 the next version is 0, which yields 1.
            if (receivedVersionNr == (ushort)(mVersionNr + 1))
            {
                return 1;
            }
            // The subtraction is done in int, so it cannot wrap. Current 64000 and received 500
            // differ by 63500; that counts as a wrap and returns 2. Current 50 and received 10
            // returns -1. Current 100 and received 65000 is a wrap the other way and returns -1.
            bool overflow = (Math.Abs(mVersionNr - receivedVersionNr) > 32768);
            if ((overflow && receivedVersionNr < 2000 && mVersionNr > 63000)
                || (!overflow && receivedVersionNr > mVersionNr))
            {
                return 2;
            }
            return -1;
        }

        // basic deserialization
        public virtual bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            try
            {
                UInt16 receivedVersionNumber = new ushort();
                if (!DataSerialization.GetUShortFromStream(data, out receivedVersionNumber))
                {
                    return false;
                }

                int versionComparisonResult = CompareVersion(receivedVersionNumber);
                // Same or older versions are rejected and mVersionNr is left as it was. The two
                // version bytes have still been read from the stream.
                if (versionComparisonResult <= 0)
                {
                    return false;
                }
                // A skipped version means earlier updates were missed, so derived classes are told
                // to unpack their whole state.
                if (versionComparisonResult == 2)
                {
                    unpackEverything = true;
                }

                mVersionNr = receivedVersionNumber;
				return true;
            }
            catch(Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
                return false;
            }
        }

        // basic serialization
        public virtual bool SerializeData(MemoryStream stream)
        {
            try
            {
                // Writes 0 as the version field, not mVersionNr. Derived classes append their
                // payload after these two bytes.
                DataSerialization.PushUShortOntoStream(stream, (ushort)0);
				return true;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
                return false;
            }
        }

        // serialization and string creation
        public string Serialize()
        {
            MemoryStream stream = new MemoryStream();
            if (!SerializeData(stream))
            {
                stream.Close();
                // An empty string means serialization failed, and callers check Length for this.
                return "";
            }
            stream.Close();
            return DataSerialization.DefaultEncoding.GetString(stream.ToArray());
        }

        // the value
        public virtual string paramValue
        {
            get
            {
                return mVariantData.mValue;
            }
            set
            {
                // With a SetParamCall the value goes to the remote side and is not stored here.
                // The local value changes only when SetValue is called.
                lock (this)
                {
                    if (mSetParamCall != null)
                    {
                        mSetParamCall(this.mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, value);
                    }
                    else
                    {
                        SetValue(value);
                    }
                }

            }
        }

        public virtual int SetValue(string aValue)
        {
            // An unchanged value returns early, with no time stamp, no subscriber calls and no
            // notification.
            if (aValue == mVariantData.mValue)
            {
                return 0;
            }
            mTimeStamp = DateTime.Now.Ticks;
            // An exception from one subscriber skips the rest, but the notification below still
            // runs. The return value is always 0.
            try
            {
                mVariantData.mValue = aValue;
                foreach (ByteArrayDelegate bad in mManagedSubscribers)
                {
                    bad(mVariantData.GetValueBytes());
                }
                foreach (OnChangeCallback d in mUnmanagedSubscribers)
                {
                    d.mFunctionPointer(mVariantData.GetValueBytes(), d.mParameterIndex);
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
            }
			NotifyPropertyChanged("paramValue");
            return 0;
        }

        // ToString does the obvious
        public override string ToString()
        {
            return paramValue;
        }


		private bool canWrite = true;
		public bool CanWrite
		{
			get { return canWrite; }
			set { canWrite = value; }
		}

		protected void NotifyPropertyChanged(String info)
		{
			if (ParameterPropertyChanged != null) {
				// mGuiControl is shared by all parameters. When it is set and this runs off its
				// thread, Invoke blocks until the UI thread has run all handlers, including
				// Deserialize.
				if (mGuiControl != null && mGuiControl.InvokeRequired) {
					mGuiControl.Invoke(ParameterPropertyChanged, this, new PropertyChangedEventArgs(info));					
				} else {
					ParameterPropertyChanged(this, new PropertyChangedEventArgs(info));
				}	
			}
		}

		/// <summary>
		/// Mark as event.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { ParameterPropertyChanged += value; }
			remove { ParameterPropertyChanged -= value; }
		}
	}
}
