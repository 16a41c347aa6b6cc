using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using NetDataLib;
using NetRpcLib;
using System.IO;

namespace NetParamLibCS
{
    /// <summary>
    /// Contains a List of parameters as well as some indexes for convenience.
    /// </summary>
    public class ParameterList
    {
        /// <summary>
        /// The index map and the list must stay in step: each map entry holds the position of its
        /// parameter in mParameterList, and nothing here ever removes an entry, so positions stay
        /// stable once given out.
        /// </summary>
        public ParameterList(string aName)
        {
            mName = aName;
            mParameterList = new List<Parameter>();
            mParameterIndexMap = new SortedList<string, int>();
        }

        /**
         * Adds a Parameter object to this ParameterList, unless it's null or already added.
         * @return the index at which aParameter is at in mParameterList after this method is called.  -1 if aParameter is null.
         */
        public int AddParameter(Parameter aParameter)
        {
            if (aParameter == null)
            {
                return -1;
            }
            // This first lookup runs outside the lock and uses reference equality, so the same
            // object added twice returns its existing position without touching the map.
            int index = mParameterList.IndexOf(aParameter);
            if (index >= 0)
            {
                return index;
            }
            lock (mParameterList)
            {
                try{
                    // The map is keyed by UniqueId, so a different object with the same id
                    // replaces the old one in place and keeps its position instead of growing the
                    // list.
                    if (mParameterIndexMap.ContainsKey(aParameter.UniqueId))
                    { //a Parameter for the same server has already been added to mParameterList
                        index = mParameterIndexMap[aParameter.UniqueId];
                        mParameterList[index] = aParameter;
                    }
                    else
                    {
                        mParameterList.Add(aParameter);
                        mParameterIndexMap.Add(aParameter.UniqueId, mParameterList.Count - 1);
                    }
                } catch (Exception e) {
                    // A failure here is reported and swallowed; the IndexOf below then gives -1 if
                    // the parameter never made it into the list.
                    ClientWarningManager.get().reportException(e);
                }
            }

            // Looked up again rather than using index, because the replace branch puts aParameter
            // at the old slot and the add branch puts it at the end.
            return mParameterList.IndexOf(aParameter);
        }

        /**
         * Attention: there's no unsubscribe.
         * @param aParameter the Parameter to subscribe the callback to.
         * @param aByteArrayDelegate the method to call when the parameter receives a byte[] from the server.
         */
        public VariantData[] AddLocalParameterToManagedSubscriber(Parameter aParameter,  ByteArrayDelegate aByteArrayDelegate) {
            // The returned array runs from this parameter's position to the end of the list, so a
            // parameter added earlier also gets every parameter added after it.
            int index = AddParameter(aParameter);
            if (0 > index) {
                return null;
            }
            aParameter.AddOnChangeCallback(aByteArrayDelegate);
            return GetVariantDataArray(index, mParameterList.Count - 1);
        }

        /**
         * Attention:
         * 1) there's no unsubscribe.
         * 2) there's no protection against Parameters being removed without being unsubscribed, which could lead to unmanaged invokations.
         * @param aParameter the Parameter to subscribe the callback to.
         * @param aByteArrayIndexDelegate who to call when the Parameter's value has been received from the server and had SetValue called
         */
        public VariantData[] AddLocalParameterToUnmanagedSubscriber(Parameter aParameter, ByteArrayIndexDelegate aByteArrayIndexDelegate) {
            int index = AddParameter(aParameter);
            if (0 > index) {
                return null;
            }
            // The position passed to the callback is fixed at subscribe time; it stays right only
            // while list positions never shift.
            aParameter.AddOnChangeCallback(aByteArrayIndexDelegate, mParameterList.IndexOf(aParameter));
            return GetVariantDataArray(index, mParameterList.Count - 1);
        }

        /**
         * @return the number of parameters in this ParameterList
         */
        public int GetCount() {
            return mParameterList.Count;
        }

        /**
         * @return the name of this ParameterList.  If this ParameterList represents the ParameterManager's internal representation,
         * then the name of the ParameterList will be "MainList"
         */
        public string GetName() {
            return mName;
        }
    
        
        /**
         * @return the Parameter at the given index.  Null if aIndex is out of bounds.
         */
        public Parameter GetParameter(int aIndex) {
            Parameter parameter = null;
            lock (mParameterList) {
                if (aIndex >= 0 && aIndex < mParameterList.Count) {
                    parameter = mParameterList[aIndex];
                }
            }
            return parameter;
        }
    
        /**
         * @param aParameterName the name of the parameter to retrieve
         * @param aParameterType the type of parameter to retrieve.
         * @return the Parameter associated with the given name and parameter type.  Null if no Parameter is found to match the name and type.
         */
        public Parameter GetParameter(string aParameterName, ParameterType aParameterType) {
            // Builds the same key form as UniqueId appears to use: the type number as one
            // character, an underscore, then the name. For type 3 and name "Gain" the key is
            // "3_Gain". Types of 10 or more map to characters past '9'.
            String index = (char)((int)aParameterType + '0') + "_" + aParameterName;
            int aIndex;
            Parameter parameter = null;
            lock (mParameterList) {
                if (mParameterIndexMap.TryGetValue(index, out aIndex))
                {
                    parameter = mParameterList[aIndex];
                }
            }
            return parameter;
        }
    
        /**
         * Returns the current value of the given parameter name.
         * This is the value that's shared by the ParameterManager and other managers that request sets to the Parameter.
         * @param aParameterName the name of the parameter to retrieve
         * @param aParameterType the type of parameter to retrieve.
         * @return the value of the parameter as a String, or null if no Parameter matches the name and type.
         */
        public String GetParameterValue(String aParameterName, ParameterType aParameterType) {
            Parameter param = GetParameter(aParameterName, aParameterType);
            if (param == null) {
                return null;
            }
            return param.paramValue;
        }
    
        
        /**
         * Gets an array of VariantDatas, which include information about the Parameter object in this ParameterList.
         * @param aFirstIndex the beginning of the sub-list of VariantDatas to send back.  Inclusive.
         * @param aLastIndex the ending of the sub-list of VariantDatas to send back.  Inclusive.
         * @return a sub-list of VariantDatas, or null if the indexes are our of bounds.
         */
        public VariantData[] GetVariantDataArray(int aFirstIndex, int aLastIndex) {
            // Both ends are inclusive, so first 2 and last 4 give three entries; a last index at
            // or past Count, a reversed range or a negative first index gives null rather than an
            // empty array.
            int size = mParameterList.Count;
            if (size <= aLastIndex || aLastIndex < aFirstIndex || aFirstIndex < 0) {
                return null;
            }

            VariantData[] ret = new VariantData[1 + aLastIndex - aFirstIndex];
            for (int i = aFirstIndex; i <= aLastIndex; ++i) {
                ret[i - aFirstIndex] = mParameterList[i].VariantData;
            }
            return ret;
        }
    
        /**
         * Attention: Assumed you do not wrap the aData array with the actual length of the array.
         * Sets the value at the given index in the Parameter list as if it were requesting data from the Server.
         * @param aData the new value for the parameter
         * @param aIndex the offset of the parameter to update in mParameterList
         */
        public void SetParameterValue(byte[] aData, int aIndex) {
            // Out-of-range indexes are ignored without any report.
            if (0 > aIndex || aIndex >= mParameterList.Count) {
                return;
            }

            Parameter param = mParameterList[aIndex];
            // The bytes are decoded with the shared default encoding, so the sender must encode
            // with the same one.
            param.SetValue(DataSerialization.DefaultEncoding.GetString(aData));
        }

        /**
         * Sets the given parameter value as if it were requesting data from the Server.
         * @param aParameterName the name of the parameter to set
         * @param aParameterType the type of parameter to set.
         * @param aNewValue the new value for the parameter
         * @return SUCCESS of failure
         */
        public int SetParameterValue(String aParameterName, ParameterType aParameterType, String aNewValue) {
            Parameter param = GetParameter(aParameterName, aParameterType);
            if (param == null) {
                return -1;
            }
            return param.SetValue(aNewValue);
        }
    
        /**
         * @param aStream the stream to read the parameter data from
         * @param aLayoutKind the layout used for the serialized data
         * @param aIndex the order this parameter at, per the ordering done in SerializeRawData
         * @return SUCCESS or failure mixed with whether or not setValue was called
         */
        private int DeserializeParameterFromStream(MemoryStream aStream, LayoutKind aLayoutKind, int aIndex ) {
            // Return codes: -1 no index could be read, -3 no string could be read, -4 a slot
            // inside the list held no parameter, 1 the index lies past the end and the value is
            // skipped, otherwise the SetValue result times ten.
            Parameter param = null;
            
            // In packed layout each value carries its own ushort position, which overrides the
            // running count passed in; otherwise values are matched by their order alone.
            if ( LayoutKind.PACKED == aLayoutKind){
                ushort index;
                if (!DataSerialization.GetUShortFromStream(aStream, out index)) {
                    return -1;
                }
                aIndex = index;
            }

            string val;
            if (!DataSerialization.GetStringFromStream(aStream, out val)){
                return -3;
            }
            param = GetParameter(aIndex);
            if (param == null) {
                if (aIndex < mParameterList.Count) {
                    return -4;
                } else {
                    // A value for a position this list does not have yet is skipped but counts as
                    // read, so the stream keeps going.
                    return 1;
                }
            }
            
            int ret = param.SetValue(val);
            // Multiplying by ten keeps a successful zero at zero while telling a SetValue result
            // apart from the skip code 1; a negative SetValue result still ends the whole read.
            return ret * 10;
            
        }

        /**
         * Decodes the serialized data of aPacket back into the values of the Parameters in this list.
         * @param aPacket the packet holding the serialized data
         * @return the number of parameters read, or -1 on failure
         */
        public long DeserializeRawData(DataPacket aPacket) {
            byte[] bin = aPacket.mContentsData.GetBinary();
            MemoryStream stream = new MemoryStream(bin);
            int count = 0;
            // Reads until the stream is used up; any negative result stops the loop at once and
            // the values already set stay set.
            while (stream.Position < stream.Length) {
                if (DeserializeParameterFromStream(stream, aPacket.mContentsData.mLayoutKind, count) < 0)
                {
                    return -1;
                }
                ++count;
            }
            return count;
        }
    
        /**
         * Serializes the values of the Parameters in this list into aContentsData.
         * @param aContentsData the contents to fill with the serialized data
         */
        public long SerializeRawData(ref ContentsData aContentsData) {
            aContentsData.mName = ("SP");
            aContentsData.mType = ( ContentsType.BINARY );
            aContentsData.mFormatterVersion = ("0");

            MemoryStream stream = new MemoryStream();
            for (int i = 0; i < mParameterList.Count; ++i) {
                Parameter p = mParameterList[i];
                if(LayoutKind.PACKED == aContentsData.mLayoutKind) {
                    // Positions above 65535 do not fit the ushort that packed layout writes before
                    // each value, so serializing such a list throws.
                    if (i > 65535) {
                        throw new ApplicationException("ParameterList.SerializeRawData found too many parameters to be contained with a ushort");
                    }
                    DataSerialization.PushUShortOntoStream(stream, (ushort)i);
                }
                // Values are written in list order, which is the order an unpacked read relies on
                // to match them back up.
                DataSerialization.PushStringOntoStream(stream, p.paramValue);
                
            }
            // ToArray still works on a closed MemoryStream, so closing first does not lose the
            // bytes.
            stream.Close();

            aContentsData.SetBinary(stream.ToArray());
            return 0L;
        }

        String mName;
        List<Parameter> mParameterList;
        SortedList<string, int> mParameterIndexMap;
    }
}
