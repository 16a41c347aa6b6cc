/*
 * Extends a parameter with two synchronised flags, Show and Enabled, each paired with a lock id.
 * SerializeData writes the base version number followed by show, its lock id, enabled and its lock
 * id, and DeserializeData reads them back in that order, so the two methods must keep the same
 * field order. Setting Show or Enabled only stages the value in a ToSend field, serializes the
 * whole state and hands the string either to the SetParamCall delegate or to SetValue; the
 * readable show and enabled fields change only when DeserializeData unpacks incoming data.
 * Listeners for each flag live in private events reached through the Add and Remove methods.
 */
using System;
using System.ComponentModel;
using System.IO;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    public class ParameterDoc : Parameter
    {
        /// <summary>
        /// enabled and show hold the last state unpacked from the stream; their ToSend twins hold
        /// what the next Serialize call will write.
        /// </summary>
        bool enabled = false;
        bool enabledToSend = false;

        bool show = false;
        bool showToSend = false;

        /// <summary>
        /// Lock ids are read and written next to their flags, and no setter in this class changes
        /// them.
        /// </summary>
        int lockId_Show = 0;
        int lockId_Enabled = 0;

        public ParameterDoc(string aName, string aDescription, SetParamCall aSetParamCall) : base(ParameterType.DOC, aName, aDescription, aSetParamCall)
        {
        }

        public ParameterDoc(VariantData aVariantData, SetParamCall aSetParamCall) : base(aVariantData, aSetParamCall)
        {
        }

        public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            // When the version check fails, the flags are still unpacked if unpackEverything is
            // true, either because the caller passed true or because the base set it after a
            // version jump.
            bool isBaseDeserializing = base.DeserializeData(data, ref unpackEverything);
            if (!isBaseDeserializing && !unpackEverything)
            {
                return false;
            }

            try
            {
                bool prevShow = show;
                bool prevEnabled = enabled;

                if (!DataSerialization.GetBoolFromStream(data, out show))
                {
                    return false;
                }

                // Incoming data overwrites the staged value, so a Show value that was set but not
                // yet received back is replaced by what arrived.
                showToSend = show;
                if (!DataSerialization.GetIntFromStream(data, out lockId_Show))
                {
                    return false;
                }

                if (!DataSerialization.GetBoolFromStream(data, out enabled))
                {
                    return false;
                }
                enabledToSend = enabled;
                if (!DataSerialization.GetIntFromStream(data, out lockId_Enabled))
                {
                    return false;
                }

                // Listeners fire only when a flag really changed; after firing, the result is
                // false unless unpackEverything is set.
                if (prevShow != show && ParameterShowChanged != null)
                {
                    ParameterShowChanged(this, new PropertyChangedEventArgs("Show"));
                    if (!unpackEverything)
                    {
                        return false;
                    }
                }
                if (prevEnabled != enabled && ParameterEnabledChanged != null)
                {
                    ParameterEnabledChanged(this, new PropertyChangedEventArgs("Enabled"));
                    if (!unpackEverything)
                    {
                        return false;
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
                return false;
            }
        }

        public override bool SerializeData(MemoryStream stream)
        {
			if (!base.SerializeData(stream))
			{
				return false;
			}
			try
			{
				DataSerialization.PushBoolOntoStream(stream, showToSend);
				DataSerialization.PushIntOntoStream(stream, lockId_Show);
				DataSerialization.PushBoolOntoStream(stream, enabledToSend);
				DataSerialization.PushIntOntoStream(stream, lockId_Enabled);
				return true; 
			}
			
			catch (Exception ex)
			{
				ClientWarningManager.get().reportException(ex);
				return false;
			}
			
        }

        public bool Show
        {
			set
			{
				lock (this)
				{
					// Both fields are compared, so a value that matches show but differs from the
					// staged one is still sent; for example, with show=false and showToSend=true,
					// setting Show=false writes and sends false again.
					if (show != value || showToSend != value)
					{
						showToSend = value;
						// Serialize returns an empty string when SerializeData fails, and nothing
						// is sent in that case.
						string serialized = this.Serialize();
						if (serialized.Length == 0)
						{
							return;
						}
						if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
						{
							mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, serialized);
						}
						else
						{
							// Without a SetParamCall the string goes through SetValue, whose
							// change notification is wired to Deserialize by the Parameter
							// constructor.
							SetValue(serialized);
						}
					}
				}

			}
			get { return show; }
        }

		public bool Enabled
		{
			set
			{
				lock (this)
				{
					if (enabled != value || enabledToSend != value)
					{
						enabledToSend = value;
						String serialized = this.Serialize();
						if (serialized.Length == 0)
						{
							return;
						}
						if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
						{
							mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, serialized);
						}
						else
						{
							SetValue(serialized);
						}
					}
				}

			}
			get { return enabled; }
		}

		public void RemoveEnabledListener(PropertyChangedEventHandler listener)
		{
			ParameterEnabledChanged -= listener;
		}

		public void AddEnabledListener(PropertyChangedEventHandler listener)
		{
			// Removing before adding keeps a listener from being registered twice, so adding the
			// same handler twice leaves one subscription.
			ParameterEnabledChanged -= listener;
			ParameterEnabledChanged += listener;
		}

		private event PropertyChangedEventHandler ParameterEnabledChanged;

		public void RemoveShowListener(PropertyChangedEventHandler listener)
		{
			ParameterShowChanged -= listener;
		}

		public void AddShowListener(PropertyChangedEventHandler listener)
		{
			ParameterShowChanged -= listener;
			ParameterShowChanged += listener;
		}

		private event PropertyChangedEventHandler ParameterShowChanged;
    }
}
