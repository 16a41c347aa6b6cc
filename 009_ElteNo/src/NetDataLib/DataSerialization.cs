/*
 * Converts network data to and from bytes in two layers. The low-level helpers read and write
 * fixed-size primitives and length-prefixed strings on a MemoryStream. They report short reads and
 * I/O errors as a false result instead of an exception. The higher-level methods turn AliveData,
 * SoundData, ExceptionData and DataPacket objects into byte arrays through formatter instances
 * held in static fields, and most of them lock the formatter they use. A packet's bytes begin with
 * a two-byte formatter code, written by SerializePacket and read back by DeserializePacket to
 * choose the matching decoder, and most failures are logged to the console and returned as null.
 */
using NetCommonLib;
using NetDataLib;
using NetDataLib.Serialization;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;

namespace NetDataLib
{
    /// <summary>
    /// Holds no per-call state apart from locals; every formatter lives in a static field shared by
    /// all callers on all threads.
    /// </summary>
    public static class DataSerialization
    {
        /// <summary>
        /// Windows-1252 is a single-byte code page, so each character becomes one byte and a
        /// string's encoded length equals its character count.
        /// </summary>
        public static readonly Encoding DefaultEncoding = Encoding.GetEncoding("windows-1252");
        /// <summary>
        /// A single BinaryFormatter serves every binary path, and those paths lock on this instance
        /// while using it; the binder limits which types a binary stream may ask to create.
        /// </summary>
        private static BinaryFormatter binaryFormatter = new BinaryFormatter() { Binder = new LocalTypeBinder() };

        /// <summary>
        /// Runs for each type named inside a binary stream, before any object of that type is
        /// created.
        /// </summary>
        private sealed class LocalTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null when the name cannot be resolved, so an unknown name
                // is rejected by the same check as a disallowed one.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // AliveData.mLink is a List<string>, the one outside type its data holds.
                if (type == null || (type.Assembly != typeof(DataPacket).Assembly && type.Assembly != typeof(AliveData).Assembly && type.Assembly != typeof(SoundData).Assembly
                    && type != typeof(System.Collections.Generic.List<string>)))
                {
                    // The exception aborts the whole Deserialize call; each caller here catches
                    // it, logs it and returns null.
                    throw new SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }
        }
        /// <summary>
        /// Handles the five RAW_DATAPACKET codes in both directions and is locked like the others.
        /// </summary>
        private static DataPacketFormatter dataPacketFormatter = new DataPacketFormatter();
        /// <summary>
        /// Each XmlSerializer is built once for its root type and reused, and its instance also
        /// serves as the lock object for that type's XML paths.
        /// </summary>
        private static XmlSerializer mXmlAliveDataFormatter = new XmlSerializer(typeof(AliveData));
        private static XmlSerializer mXmlDataPacketFormatter = new XmlSerializer(typeof(DataPacket));
        private static XmlSerializer mXmlExceptionFormatter = new XmlSerializer(typeof(ExceptionData));
        public static FormatterType mPacketFormatterType = FormatterType.SOAP_FORMATTER;

        /// <summary>
        /// These delegates have the same shape as the BitConverter methods, so the two generic
        /// helpers below work for every primitive type.
        /// </summary>
        public delegate T BitConvertTo<T>(byte[] data, int index);
        public delegate byte[] BitConvertFrom<T>(T val);

        /// <summary>
        /// The caller's size must match what convert consumes. If fewer bytes remain, the method
        /// returns false and val stays default, though the stream has still moved past the bytes it
        /// did read; for example, 1 byte left with size 4 gives Read = 1 and false.
        /// </summary>
        private static bool GetFromStream<T>(System.IO.MemoryStream ms, out T val, BitConvertTo<T> convert, int size)
        {
            val = default(T);
            byte[] bidata = new byte[size];

            if (ms.Read(bidata, 0, size) != size)
            {
                return false;
            }

            val = convert(bidata, 0);

            return true;
        }

        /// <summary>
        /// Writes at the current position and turns only an IOException into false; on success the
        /// stream has advanced by data.Length bytes.
        /// </summary>
        private static bool PushOntoStream<T>(System.IO.MemoryStream ms, T val, BitConvertFrom<T> convert)
        {
            byte[] data = convert(val);

            try
            {
                ms.Write(data, 0, data.Length);
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            return true;
        }

        public static bool GetBoolFromStream(System.IO.MemoryStream ms, out bool val)
        {
            // BitConverter writes a bool as one byte, and ToBoolean reads any non-zero byte as
            // true.
            return GetFromStream(ms, out val, new BitConvertTo<bool>(BitConverter.ToBoolean), 1);
        }

        public static bool PushBoolOntoStream(System.IO.MemoryStream ms, bool val)
        {
            return PushOntoStream(ms, val, new BitConvertFrom<bool>(BitConverter.GetBytes));
        }

        public static bool GetUShortFromStream(System.IO.MemoryStream ms, out UInt16 val)
        {
            // BitConverter uses the machine's byte order, so the reader and the writer must share
            // it for UInt16 and int values to match.
            return GetFromStream(ms, out val, new BitConvertTo<UInt16>(BitConverter.ToUInt16), 2);
        }

        public static bool PushUShortOntoStream(System.IO.MemoryStream ms, UInt16 val)
        {
            return PushOntoStream(ms, val, new BitConvertFrom<UInt16>(BitConverter.GetBytes));
        }

        public static bool GetIntFromStream(System.IO.MemoryStream ms, out int val)
        {
            return GetFromStream(ms, out val, new BitConvertTo<int>(BitConverter.ToInt32), 4);
        }

        public static bool PushIntOntoStream(System.IO.MemoryStream ms, int val)
        {
            return PushOntoStream(ms, val, new BitConvertFrom<int>(BitConverter.GetBytes));
        }

        /// <summary>
        /// A double travels as a 4-byte float, so precision is lost: 0.1 comes back as
        /// 0.10000000149011612.
        /// </summary>
        public static bool GetDoubleFromStream(System.IO.MemoryStream ms, out double val)
        {
            float fval;
            if (GetFromStream(ms, out fval, new BitConvertTo<float>(BitConverter.ToSingle), 4))
            {
                val = fval;

                return true;
            }

            val = 0;

            return false;
        }

        public static bool PushDoubleOntoStream(System.IO.MemoryStream ms, double val)
        {
            // The narrowing happens here; a value beyond float range becomes infinity, and the
            // reader gets exactly the float that was written.
            return PushOntoStream(ms, (float)val, new BitConvertFrom<float>(BitConverter.GetBytes));
        }

        /// <summary>
        /// Use this function to test if two values are the same withing the precision of the serialization of double 
        /// (serialized as a float).
        /// 
        /// Now we can't simply use the == operator since serializing/deserializing could change the values slightly, 
        /// for example we know that ((float)(-0.1)) != ((double)((float)-0.1)))
        /// </summary>
        public static bool IsDoubleSameWithinSerializedPrecision(double a, double b)
        {
            // Both values are narrowed the same way as on the wire, so 0.1 and 0.10000000149011612
            // compare as equal, while a plain == would fail.
            return (float)a == (float)b;
        }

        /// <summary>
        /// Wire format is a UInt16 length and then that many bytes. A zero length gives true with
        /// val null, so callers must tell failure from empty by the bool, not by null.
        /// </summary>
        private static bool GetShortByteArrayFromStream(System.IO.MemoryStream ms, out byte[] val)
        {
            val = null;
            UInt16 len;

            if (!GetUShortFromStream(ms, out len))
            {
                return false;
            }
            
            if (len == 0)
            {
                return true;  // there is no more data to read
            }

            byte[] bidata = new byte[len];

            try
            {
                // A length larger than what remains in the stream yields a short read and false,
                // with val left null.
                if (ms.Read(bidata, 0, len) != len)
                {
                    return false;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            val = bidata;

            return true;
        }

        /// <summary>
        /// Writes the two-byte length first, then the bytes; GetShortByteArrayFromStream reads them
        /// in that order.
        /// </summary>
        public static bool PushShortByteArrayOntoStream(System.IO.MemoryStream ms, byte[] data)
        {
            int len = data.Length;

            // Unlike every other failure here, an oversize array throws instead of returning
            // false; 70000 bytes throws before anything is written, while 65535 is still accepted.
            if (len > UInt16.MaxValue)
            {
                throw new System.ApplicationException("DataSerialization.PushShortByteArrayOntoStream called with too large argument");
            }

            if (!PushUShortOntoStream(ms, (UInt16)len))
            {
                return false;
            }
            
            try
            {
                // An empty array produces only the two-byte zero length.
                if (len > 0)
                {
                    ms.Write(data, 0, len);
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// On failure val is "" and the result is false; a zero-length entry gives "" and true.
        /// </summary>
        public static bool GetStringFromStream(System.IO.MemoryStream ms, out string val)
        {
            val = "";
            byte[] valbytes;

            if (!GetShortByteArrayFromStream(ms, out valbytes))
            {
                return false;
            }

            if (valbytes != null)
            {
                val = DefaultEncoding.GetString(valbytes);
            }

            return true;
        }

        public static bool PushStringOntoStream(System.IO.MemoryStream ms, string str)
        {
            // Because the encoding is single-byte, any string longer than 65535 characters reaches
            // the exception in PushShortByteArrayOntoStream.
            byte[] data = DefaultEncoding.GetBytes(str);

            return PushShortByteArrayOntoStream(ms, data);
        }

        /// <summary>
        /// Expects bare XML with no two-byte formatter header and no lock; the failure log leaves
        /// out the payload.
        /// </summary>
        public static AliveData DeserializeAliveData(byte[] aData)
        {
            MemoryStream ms = new MemoryStream(aData);

            try
            {
                return (AliveData)mXmlAliveDataFormatter.Deserialize(ms);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Failed to deserialize data: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Only BINARY_FORMATTER selects the binary formatter; every other code stored in the
        /// contents, SOAP_FORMATTER included, is decoded as XML.
        /// </summary>
        public static AliveData DeserializeAliveData(DataPacket aPacket)
        {
            byte[] aData = aPacket.mContentsData.GetBinary();

            switch (aPacket.mContentsData.mFormatterType)
            {
                case FormatterType.BINARY_FORMATTER:
                    lock (binaryFormatter)
                    {
                        MemoryStream ms = new MemoryStream(aData);

                        try
                        {
                            return (AliveData)binaryFormatter.Deserialize(ms);
                        }
                        catch (Exception e)
                        {
                            // The raw payload is logged as Base64 so that arbitrary bytes stay
                            // printable on the console.
                            string data = System.Convert.ToBase64String(aData);

                            System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                            return null;
                        }
                    }

                default:
                    lock (mXmlAliveDataFormatter)
                    {
                        MemoryStream ms = new MemoryStream(aData);

                        try
                        {
                            return (AliveData)mXmlAliveDataFormatter.Deserialize(ms);
                        }
                        catch (Exception e)
                        {
                            string data = System.Convert.ToBase64String(aData);

                            System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                            return null;
                        }
                    }
            }
        }

        /// <summary>
        /// SoundData is always decoded with the binary formatter, so its bytes must come from
        /// SerializeSoundData.
        /// </summary>
        public static SoundData DeserializeSoundData(byte[] aData)
        {
            lock (binaryFormatter)
            {
                MemoryStream ms = new MemoryStream(aData);

                try
                {
                    return (SoundData)binaryFormatter.Deserialize(ms);
                }
                catch (Exception e)
                {
                    string data = System.Convert.ToBase64String(aData);

                    System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                    return null;
                }
            }
        }

        /// <summary>
        /// Decodes the packet contents as XML for ExceptionData, and the whole call runs under the
        /// ExceptionData serializer's lock.
        /// </summary>
        public static ExceptionData DeserializeExceptionData(DataPacket aPacket)
        {
            lock (mXmlExceptionFormatter)
            {
                byte[] aData = aPacket.mContentsData.GetBinary();

                FormatterType formatterType = aPacket.mContentsData.mFormatterType;

                MemoryStream ms = new MemoryStream(aData);

                try
                {
                    return (ExceptionData)mXmlExceptionFormatter.Deserialize(ms);
                }
                catch (Exception e)
                {
                    string data = System.Convert.ToBase64String(aData);

                    System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                    return null;
                }
            }
        }

        /// <summary>
        /// The first two bytes are the formatter code, high byte first; bytes 1 and 2 give 1 * 256
        /// + 2 = 258. For an empty array both reads return -1 and the code becomes -257.
        /// </summary>
        public static DataPacket DeserializePacket(byte[] aData)
        {
            MemoryStream ms = new MemoryStream(aData);

            int data1 = ms.ReadByte();
            int data2 = ms.ReadByte();

            FormatterType aFormatterType = (FormatterType)(data1 * 256 + data2);

            try
            {
                // The stream now sits after the header, so each formatter reads only the body.
                switch (aFormatterType)
                {
                    case FormatterType.BINARY_FORMATTER:
                        lock (binaryFormatter)
                        {
                            try
                            {
                                return (DataPacket)binaryFormatter.Deserialize(ms);
                            }
                            catch (Exception e)
                            {
                                string data = System.Convert.ToBase64String(aData);

                                System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                                return null;
                            }
                        }

                    case FormatterType.XML_FORMATTER:
                        {
                            // This branch has no catch of its own; an XML error reaches the outer
                            // catch, which logs it and returns null in the same way.
                            lock (mXmlDataPacketFormatter)
                            {
                                return (DataPacket)mXmlDataPacketFormatter.Deserialize(ms);
                            }
                        }

                    // All five raw codes are decoded by the same DataPacketFormatter instance.
                    case FormatterType.RAW_DATAPACKET_DIRECT_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_BINARY_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_XML_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_DEFAULT_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_ENCODED_SERIALIZATION:
                        {
                            lock (dataPacketFormatter)
                            {
                                try
                                {
                                    return dataPacketFormatter.Deserialize(ms);
                                }
                                catch (Exception e)
                                {
                                    string data = System.Convert.ToBase64String(aData);

                                    System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                                    return null;
                                }
                            }
                        }

                    // An unrecognised code returns null without writing anything to the console.
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                string data = System.Convert.ToBase64String(aData);

                System.Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + data);

                return null;
            }
        }

        /// <summary>
        /// Produces bare XML with no header and no lock, the form read by
        /// DeserializeAliveData(byte[]).
        /// </summary>
        public static byte[] SerializeAliveData(AliveData aAliveData)
        {
            MemoryStream ms = new MemoryStream();

            try
            {
                mXmlAliveDataFormatter.Serialize(ms, aAliveData);
                return ms.ToArray();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Makes the same split as DeserializeAliveData(DataPacket): binary only for
        /// BINARY_FORMATTER and XML for everything else, so the code stored in the packet contents
        /// must be the one passed here.
        /// </summary>
        public static byte[] SerializeAliveData(AliveData aAliveData, FormatterType mFormatterType)
        {
            switch (mFormatterType)
            {
                case FormatterType.BINARY_FORMATTER:
                    lock (binaryFormatter)
                    {
                        MemoryStream ms = new MemoryStream();

                        try
                        {
                            binaryFormatter.Serialize(ms, aAliveData);
                            return ms.ToArray();
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                            return null;
                        }
                    }

                default:
                    lock (mXmlAliveDataFormatter)
                    {
                        MemoryStream ms = new MemoryStream();

                        try
                        {
                            mXmlAliveDataFormatter.Serialize(ms, aAliveData);
                            return ms.ToArray();
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                            return null;
                        }
                    }
            }
        }

        /// <summary>
        /// Always binary, the form expected by DeserializeSoundData.
        /// </summary>
        public static byte[] SerializeSoundData(SoundData soundData)
        {
            lock (binaryFormatter)
            {
                MemoryStream ms = new MemoryStream();

                try
                {
                    binaryFormatter.Serialize(ms, soundData);
                    return ms.ToArray();
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Always writes XML, whatever code is passed in mFormatterType.
        /// </summary>
        public static byte[] SerializeExceptionData(ExceptionData aException, FormatterType mFormatterType)
        {
            lock (mXmlExceptionFormatter)
            {
                MemoryStream ms = new MemoryStream();

                try
                {
                    mXmlExceptionFormatter.Serialize(ms, aException);
                    return ms.ToArray();
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Output is the two-byte formatter code followed by the body written by the chosen
        /// formatter, the layout DeserializePacket expects.
        /// </summary>
        public static byte[] SerializePacket(DataPacket aPacket)
        {

            FormatterType aFormatterType;

            // The switch selects on the literal "xml", so aFormatterType is XML_FORMATTER here.
            switch ("xml")
            {
                case "rawdatapacket":
                    aFormatterType = FormatterType.RAW_DATAPACKET_DEFAULT_SERIALIZATION;
                    break;
                case "xml":
                    aFormatterType = FormatterType.XML_FORMATTER;
                    break;
                case "binary":
                    aFormatterType = FormatterType.BINARY_FORMATTER;
                    break;
                default:
                    aFormatterType = FormatterType.XML_FORMATTER;
                    break;
            }
            
            MemoryStream ms = new MemoryStream();

            // High byte then low byte, e.g. 258 is written as 1 and 2; DeserializePacket rebuilds
            // it as data1 * 256 + data2.
            ms.WriteByte((byte)(((int)aFormatterType) / 256));
            ms.WriteByte((byte)(((int)aFormatterType) % 256));

            try
            {
                switch (aFormatterType)
                {
                    case FormatterType.BINARY_FORMATTER:
                        lock (binaryFormatter)
                        {
                            try
                            {
                                binaryFormatter.Serialize(ms, aPacket);
                                return ms.ToArray();
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                                return null;
                            }
                        }

                    case FormatterType.XML_FORMATTER:
                        // Errors from this branch reach the outer catch, which logs them and
                        // returns null.
                        lock (mXmlDataPacketFormatter)
                        {
                            mXmlDataPacketFormatter.Serialize(ms, aPacket);
                            return ms.ToArray();
                        }

                    case FormatterType.RAW_DATAPACKET_DIRECT_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_BINARY_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_XML_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_DEFAULT_SERIALIZATION:
                    case FormatterType.RAW_DATAPACKET_ENCODED_SERIALIZATION:
                    // Unlike DeserializePacket, which returns null for an unknown code, any code
                    // not matched above is written by the raw formatter.
                    default:
                        lock (dataPacketFormatter)
                        {
                            try
                            {
                                dataPacketFormatter.Serialize(ms, aPacket);
                                return ms.ToArray();
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                                return null;
                            }
                        }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Failed to serialize data: " + e.ToString());
                return null;
            }
        }
    }
}
