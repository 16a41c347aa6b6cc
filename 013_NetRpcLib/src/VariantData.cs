using System;
using System.Text;
using NetDataLib;
using NetCommonLib;

namespace NetRpcLib
{
    /// <summary>
    /// One entry of a paged parameter list returned by GetParameterListEntries.
    /// </summary>
    [Serializable]
    public class ParameterListEntry
    {
        public int mId;
        public VariantData mData;
    }

    /// <summary>
    /// Serializable description and current value of one simulator parameter, with the value always
    /// kept as a string.
    /// </summary>
    [Serializable]
    public class VariantData
    {
        public string mHostName;            //the name of the host (name of plugin/remote host/etc)
        public string mParameterName;       //the name of the parameter ("HR/SBP/...")
        public string mDescription;         //the description, if any
        public string mValue;               //the value itself, as a string
        public int mParameterType;          //the parameter type
        public int mVariantType;            //the variant type 
        public int mClientAccessRight;      //the access right as defined in SapsModel.dll
        public int mServerAccessRight;
        public int mSendBehavior;           //how / when this parameter must be sent (VALUE_ONLY, ON_CHANGE, PERIODIC)
        public int mIntegerRangeMin;        //when typecode = typ_integer: the minimum legal value
        public int mIntegerRangeMax;        //when typecode = typ_integer: the maximum legal value
        public double mRealDeadBand;        //when typecode = typ_double: filter: send only when real diff with previous value is > deadband
        public double mRealRangeMin;        //when typecode = typ_double: the minimum legal value
        public double mRealRangeMax;        //when typecode = typ_double: the maximum legal value
        public bool mTraceOn;               //trace only on (default) or also off
        /// <summary>
        /// Only meaningful for enum parameters.
        /// </summary>
        public EnumData[] mEnumEntriesList; //when typecode = typ_enum: the list of pairs of enum-idx+enum-desc, else null or empty

        /// <summary>
        /// Copies every field from newData; the enum list array is shared by reference, not cloned,
        /// and a null newData throws.
        /// </summary>
        public void Update(VariantData newData)
        {
            mHostName = newData.mHostName;
            mParameterName = newData.mParameterName;
            mDescription = newData.mDescription;
            mValue = newData.mValue;

            mParameterType = newData.mParameterType;
            mVariantType = newData.mVariantType;
            mClientAccessRight = newData.mClientAccessRight;
            mServerAccessRight = newData.mServerAccessRight;
            mSendBehavior = newData.mSendBehavior;

            mIntegerRangeMin = newData.mIntegerRangeMin;
            mIntegerRangeMax = newData.mIntegerRangeMax;

            mRealDeadBand = newData.mRealDeadBand;
            mRealRangeMin = newData.mRealRangeMin;
            mRealRangeMax = newData.mRealRangeMax;
            mTraceOn = newData.mTraceOn;
            mEnumEntriesList = newData.mEnumEntriesList;
        }

        /// <summary>
        /// Encodes with the same encoding SetValueBytes decodes with, so a value survives a round
        /// trip through bytes.
        /// </summary>
        public byte[] GetValueBytes()
        {
            return DataSerialization.DefaultEncoding.GetBytes(mValue);
        }

        public void SetValueBytes(byte[] bytes)
        {
            mValue = DataSerialization.DefaultEncoding.GetString(bytes);
        }
    }

    /// <summary>
    /// One enum entry: a display name paired with its integer value.
    /// </summary>
    [Serializable]
    public class EnumData
    {
        public string mEnumName;
        public int mEnumValue;
    }
}
