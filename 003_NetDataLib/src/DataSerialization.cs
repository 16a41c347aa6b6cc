/*
 * Turns values and message objects into bytes and back. Low-level helpers read and write bools,
 * ushorts, ints, floats and ushort-length-prefixed windows-1252 strings on a MemoryStream,
 * returning false on a short read. Higher-level methods handle AliveData, SoundData, ExceptionData
 * and whole DataPackets through static BinaryFormatter, XmlSerializer and DataPacketFormatter
 * instances that all callers share, guarded by locking the formatter instance in use. A packet's
 * bytes begin with a two-byte formatter id; SerializePacket writes it and DeserializePacket reads
 * it to pick the decoder. Failures caught in the try blocks are printed to the console and
 * returned as null.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NetCommonLib;
using NetDataLib.Serialization;

namespace NetDataLib
{
    public static class DataSerialization
    {
		/// <summary>
		/// The default serialization / deserialization encoding.
		/// </summary>
		public static readonly Encoding DefaultEncoding = Encoding.GetEncoding("windows-1252");

        // 'extensions' to the basic types
        public delegate T BitConvertTo<T>(byte[] data, int index);
        public delegate byte[] BitConvertFrom<T>(T val);
        /// <summary>
        /// Reads the whole value in one call and succeeds only if all size bytes arrived.
        /// MemoryStream.Read returns fewer bytes only when the stream runs out. Example: with 3
        /// bytes left, an int read returns false and val stays 0, but those 3 bytes are still
        /// consumed.
        /// </summary>
        private static bool GetFromStream<T>(MemoryStream ms, out T val, BitConvertTo<T> convert, int size)
        {
            val = default(T);
            byte[] data = new byte[size];
            if (ms.Read(data, 0, size) == size)
            {
                val = convert.Invoke(data, 0);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes BitConverter's bytes for val. Only an IOException from the write is turned into
        /// false.
        /// </summary>
        private static bool PushOntoStream<T>(MemoryStream ms, T val, BitConvertFrom<T> convert)
        {
            byte[] data = convert.Invoke(val);
            try
            {
                ms.Write(data, 0, data.Length);
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses one byte; BitConverter.ToBoolean yields true for any nonzero byte.
        /// </summary>
        public static bool GetBoolFromStream(MemoryStream ms, out bool val)
        {
            return GetFromStream<bool>(ms, out val, BitConverter.ToBoolean, 1);
        }
        public static bool PushBoolOntoStream(MemoryStream ms, bool val)
        {
            return PushOntoStream<bool>(ms, val, BitConverter.GetBytes);
        }

        // Get an unsigned short from stream
        public static bool GetUShortFromStream(MemoryStream ms, out ushort val)
        {
            // BitConverter uses the host's byte order, so the pushing and reading machines must
            // agree on endianness for these values to match.
            return GetFromStream<UInt16>(ms, out val, BitConverter.ToUInt16, 2);
        }
        // Push and unsigned short onto stream
        public static bool PushUShortOntoStream(MemoryStream ms, UInt16 val)
        {
            return PushOntoStream<UInt16>(ms, val, BitConverter.GetBytes);
        }

        // Get int from stream
        public static bool GetIntFromStream(MemoryStream ms, out int val)
        {
            return GetFromStream<Int32>(ms, out val, BitConverter.ToInt32, 4);
        }
        // Push an int onto stream
        public static bool PushIntOntoStream(MemoryStream ms, Int32 val)
        {
            return PushOntoStream<Int32>(ms, val, BitConverter.GetBytes);
        }
        // Get double from stream
        public static bool GetDoubleFromStream(MemoryStream ms, out double val)
        {
            float val_f;
            // Doubles travel as 4-byte floats, so exactly 4 bytes are read here, not 8.
            if (GetFromStream<float>(ms, out val_f, BitConverter.ToSingle, 4) == true)
            {
                // C# implicitly converts 32 bits floating points to 64 bits floating points
                val = val_f;
                return true;
            }
            val = (double)0;
            return false;
        }
        //NOTE: the serialization rounds the precision of double values!!!
        // So all double values need to be compared using the IsDoubleSameWithinSerializedPrecision
        // method, instead of just comparing them ==...
        public static bool PushDoubleOntoStream(MemoryStream ms, double val)
        {
            // The cast rounds to single precision. (float)0.1 widens back to 0.100000001490116…,
            // so == against the original fails. Values beyond float range become infinity.
            return PushOntoStream<float>(ms, (float)val, BitConverter.GetBytes);
        }
        public static bool IsDoubleSameWithinSerializedPrecision(double a, double b)
        {
            // Applies the same float rounding to both sides that the stream applied, so 0.1 and
            // the 0.100000001490116… read back compare equal.
            return (float)a == (float)b;
        }

        // Get a ushort + the byte-array data from a stream
        private static bool GetShortByteArrayFromStream(MemoryStream ms, out byte[] val)
        {
            // Wire format: a 2-byte ushort length, then that many bytes. This is the reader for
            // PushShortByteArrayOntoStream.
            val = null;
            // get byte[] size
            ushort byteArraySize;
            if (GetUShortFromStream(ms, out byteArraySize) == false)
            {
                return false;
            }
            // special case of zero
            if (byteArraySize == 0)
            {
                // A zero length returns true with val still null; GetStringFromStream turns that
                // into "".
                return true;
            }
            // get the byte[] data
            byte[] byteArray = new byte[byteArraySize];
            try
            {
                // On a short read the bytes already taken stay consumed, and false is returned
                // with val null.
                if (ms.Read(byteArray, 0, byteArraySize) != byteArraySize)
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return false;
            }
            // return the byte[]
            val = byteArray;
            return true;
        }
        public static bool PushShortByteArrayOntoStream(MemoryStream ms, byte[] data)
        {
            //  push size then the byte[] data
            int byteArraySize = data.Length;
            // The length must fit the ushort prefix. Oversized input throws instead of returning
            // false, so callers cannot treat it as an ordinary write failure.
            if (byteArraySize > 65535)
            {
                throw new ApplicationException("DataSerialization.PushShortByteArrayOntoStream called with too large argument");
            }
            //  push the size onto the stream
            if (PushUShortOntoStream(ms, (UInt16)byteArraySize) == false)
            {
                return false;
            }
            // push the data
            try
            {
                // For an empty array only the two zero length bytes are written.
                if (byteArraySize > 0)
                {
                    ms.Write(data, 0, byteArraySize);
                }
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }
        public static bool GetStringFromStream(MemoryStream ms, out string val)
        {
            // Starts as "" so a zero-length entry yields an empty string rather than null.
            val = "";
            byte[] byteArray;
            if (GetShortByteArrayFromStream(ms, out byteArray) == false)
            {
                return false;
            }
            if (byteArray != null)
            {
                val = DefaultEncoding.GetString(byteArray);
            }
            return true;
        }
        public static bool PushStringOntoStream(MemoryStream ms, string str)
        {
            // Encodes with DefaultEncoding, so the length prefix counts encoded bytes.
            byte[] byteArray = DefaultEncoding.GetBytes(str);
            return PushShortByteArrayOntoStream(ms, byteArray);
        }

        // Limits deserialized types to the library's own types and simple values, also as arrays
        // or lists of them (AliveData.mLink is a List<string>).
        private sealed class LibraryTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type from "typeName, assemblyName". Type.GetType returns null for an
            /// unknown name, and that null fails the check below, so unresolvable types are
            /// rejected too.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type element = type;
                // Strips array and List<> wrappers down to the element type. Example: List<string>
                // becomes string, int[][] becomes int, List<AliveData>[] becomes AliveData. Other
                // generic types such as Dictionary stop the loop and are judged as themselves.
                while (element != null && (element.IsArray || (element.IsGenericType && element.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))))
                {
                    element = element.IsArray ? element.GetElementType() : element.GetGenericArguments()[0];
                }
                // Allowed: primitives, string, decimal, DateTime, and types from this library's
                // assembly or the assembly holding ExceptionData. Anything else throws
                // SerializationException, which the callers' catch blocks log and turn into null.
                if (element == null || !(element.IsPrimitive || element == typeof(string) || element == typeof(decimal) || element == typeof(DateTime)
                    || element.Assembly == typeof(DataSerialization).Assembly || element.Assembly == typeof(ExceptionData).Assembly))
                {
                    throw new SerializationException("Type not permitted: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// A single binary formatter serves every caller, so each binary path locks this instance
        /// around its use.
        /// </summary>
        static BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new LibraryTypesBinder() };
        static DataPacketFormatter dataPacketFormatter = new DataPacketFormatter();

        /// <summary>
        /// The XmlSerializers are built once for their root types and reused by the methods below.
        /// </summary>
        private static XmlSerializer mXmlAliveDataFormatter = new XmlSerializer(typeof(AliveData));
        private static XmlSerializer mXmlDataPacketFormatter = new XmlSerializer(typeof(DataPacket));
        private static XmlSerializer mXmlExceptionFormatter = new XmlSerializer(typeof(NetCommonLib.ExceptionData));


        //
        // AliveData section
        //

        public static AliveData DeserializeAliveData(byte[] aData)
        {
			// Always decodes as XML and takes no lock. Malformed input is logged and returns null.
			MemoryStream stream = new MemoryStream(aData);

			try
			{
				return (AliveData) mXmlAliveDataFormatter.Deserialize(stream);
			}
            catch (Exception e)
            {
                     Console.WriteLine("Failed to deserialize data: " + e.ToString());
                return null;
            }
            
        }
        
        public static AliveData DeserializeAliveData(DataPacket aPacket)
        {   
            // GetBinary runs before any try, so invalid base64 content or a null packet throws to
            // the caller instead of returning null.
            byte[] theData = aPacket.mContentsData.GetBinary();
            FormatterType theFormatterType = aPacket.mContentsData.mFormatterType;

			// Only BINARY selects the binary formatter; any other mFormatterType value, including
			// unknown ones, is read as XML.
			switch (theFormatterType)
			{
				case FormatterType.BINARY:
					lock (binaryFormatter)
					{
						MemoryStream encodedData = new MemoryStream(theData);

						try
						{
							return (AliveData)binaryFormatter.Deserialize(encodedData);
						}
						catch (Exception e)
						{
							// The failing input is logged as base64 so the raw bytes can be
							// inspected from the console output.
							String theString = Convert.ToBase64String(theData);
							Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + theString);
							return null;
						}
					}
				case FormatterType.XML:
				default:
					lock (mXmlAliveDataFormatter)
					{
						MemoryStream stream = new MemoryStream(theData);

						try
						{
							return (AliveData)mXmlAliveDataFormatter.Deserialize(stream);
						}
						catch (Exception e)
						{
							String theString = Convert.ToBase64String(theData);
							Console.WriteLine("Failed to deserialize data: " + e.ToString()+ "->" + theString);
							return null;
						}
					}
			}
        }

        /// <summary>
        /// Always produces XML and takes no lock; the result can be read back by
        /// DeserializeAliveData(byte[]).
        /// </summary>
        public static byte[] SerializeAliveData(AliveData aAliveData)
        {
            MemoryStream stream = new MemoryStream();

            try
            {
                mXmlAliveDataFormatter.Serialize(stream, aAliveData);
                return stream.ToArray();
            }
            catch(Exception e)
            {
                     Console.WriteLine("Failed to serialize data: " + e.ToString());
                return null;
            }
        }

		/// <summary>
		/// The chosen mFormatterType must also be stored in the packet's ContentsData, since
		/// DeserializeAliveData(DataPacket) picks its decoder from that field. Any value other than
		/// BINARY writes XML.
		/// </summary>
		public static byte[] SerializeAliveData(AliveData aAliveData, FormatterType mFormatterType)
		{
			switch (mFormatterType)
			{
				case FormatterType.BINARY:
					lock (binaryFormatter)
					{
						MemoryStream encodedData = new MemoryStream();

						try
						{
							binaryFormatter.Serialize(encodedData, aAliveData);
							return encodedData.ToArray();
						}
						catch (Exception e)
						{
							Console.WriteLine("Failed to serialize data: " + e.ToString());
							return null;
						}
					}
				case FormatterType.XML:
				default:
					lock (mXmlAliveDataFormatter)
					{
						MemoryStream stream = new MemoryStream();

						try
						{
							mXmlAliveDataFormatter.Serialize(stream, aAliveData);
							return stream.ToArray();
						}
						catch (Exception e)
						{
							Console.WriteLine("Failed to serialize data: " + e.ToString());
							return null;
						}
					}
			}
		}

        
        //
        // SoundData section
        //

        public static SoundData DeserializeSoundData(byte[] aData)
        {
            // SoundData is read with the binary formatter, matching SerializeSoundData.
            lock (binaryFormatter)
            {
                MemoryStream encodedData = new MemoryStream(aData);

                try
                {
                    return (SoundData)binaryFormatter.Deserialize(encodedData);
                }
                catch (Exception e)
                {
                    String theString = Convert.ToBase64String(aData);
                    Console.WriteLine("Failed to deserialize data: " + e.ToString() + "->" + theString);
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes SoundData with the binary formatter, under the shared formatter's lock.
        /// </summary>
        public static byte[] SerializeSoundData(SoundData soundData)
        {
            lock (binaryFormatter)
            {
                MemoryStream encodedData = new MemoryStream();

                try
                {
                    binaryFormatter.Serialize(encodedData, soundData);
                    return encodedData.ToArray();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Failed to serialize data: " + e.ToString());
                    return null;
                }
            }
        }


        //
        // Exception data section
        //

        public static ExceptionData DeserializeExceptionData(DataPacket aPacket)
        {
            // GetBinary runs outside the try, so invalid base64 content throws to the caller; a
            // failed XML parse returns null.
            byte[] theData = aPacket.mContentsData.GetBinary();
            FormatterType theFormatterType = aPacket.mContentsData.mFormatterType;

            lock (mXmlExceptionFormatter)
            {
                MemoryStream stream = new MemoryStream(theData);

                try
                {
                    return (ExceptionData)mXmlExceptionFormatter.Deserialize(stream);
                }
                catch (Exception e)
                {
                    String theString = Convert.ToBase64String(theData);
                    Console.WriteLine("Failed to deserialize data: " + e.ToString()+ "->" + theString);
                    return null;	
                }
            }
        }

		/// <summary>
		/// Writes the exception as XML with the same serializer DeserializeExceptionData reads
		/// with.
		/// </summary>
		public static byte[] SerializeExceptionData(ExceptionData aException, FormatterType mFormatterType)
		{
			lock (mXmlExceptionFormatter)
			{
				MemoryStream stream = new MemoryStream();

				try
				{
					mXmlExceptionFormatter.Serialize(stream, aException);
					return stream.ToArray();
				}
				catch (Exception e)
				{
					Console.WriteLine("Failed to serialize data: " + e.ToString());
					return null;
				}
			}
		
		}

        //
        // Packet serialization selection section
        //

		public static FormatterType mPacketFormatterType = FormatterType.C1;


        /// <summary>
        /// The first two bytes are the formatter id, high byte first. Reading them advances the
        /// stream, so every formatter below starts at byte 2. A null aData throws from the
        /// MemoryStream constructor, outside the try.
        /// </summary>
        public static DataPacket DeserializePacket(byte [] aData)
        {
            MemoryStream stream = new MemoryStream(aData);
            
			int formatterIdentifier_0 = stream.ReadByte();
			int formatterIdentifier_1 = stream.ReadByte();
			// Example: bytes 0x01, 0x02 give 1*256+2 = 258. ReadByte returns -1 past the end, so
			// an empty buffer gives -1*256 + -1 = -257, which matches no case and returns null
			// from the default branch.
			FormatterType formatterType = (FormatterType) (formatterIdentifier_0 * 256 + formatterIdentifier_1);

			try
			{
				switch (formatterType)
				{
					case FormatterType.BINARY:
						lock (binaryFormatter)
						{
							try
							{
								return (DataPacket)binaryFormatter.Deserialize(stream);
							}
							catch (Exception e)
							{
								String theString = Convert.ToBase64String(aData);
								Console.WriteLine("Failed to deserialize data: " + e.ToString()+ "->" + theString);
								return null;
							}
						}
					// This branch has no catch of its own; a failed XML parse is caught and logged
					// by the outer handler.
					case FormatterType.XML:
						lock (mXmlDataPacketFormatter)
						{
							return (DataPacket)mXmlDataPacketFormatter.Deserialize(stream);
						}
					// The raw packet id and the audio codec ids are all decoded by
					// dataPacketFormatter.
					case FormatterType.RAW_DATAPACKET:
					case FormatterType.PCM_UNCOMPRESSED:
					case FormatterType.MS_ADPCM:
					case FormatterType.GSM_6_10:
					case FormatterType.SPEEX:
						lock (dataPacketFormatter)
						{
							try
							{
								return  dataPacketFormatter.Deserialize(stream);
							}
							catch (Exception e)
							{
								String theString = Convert.ToBase64String(aData);
								Console.WriteLine("Failed to deserialize data: " + e.ToString()+ "->" + theString);
								return null;
							}
						}
					// An unrecognised id returns null without logging.
					default:
						return null;
				}
			}
			catch (Exception e)
			{
				String theString = Convert.ToBase64String(aData);
				Console.WriteLine("Failed to deserialize data: " + e.ToString()+ "->" + theString);
				return null;
			}
        }

        /// <summary>
        /// The formatter comes from the "dataPacketFormatter" app setting, looked up on every call:
        /// "rawdatapacket", "xml" or "binary". A missing or other value falls back to XML.
        /// </summary>
        public static byte[] SerializePacket(DataPacket aPacket)
        {
			FormatterType formatterType = FormatterType.XML;

            string dataPacketFormatterTypeName = System.Configuration.ConfigurationManager.AppSettings["dataPacketFormatter"];
			if (dataPacketFormatterTypeName == "rawdatapacket") 
			{
				formatterType = FormatterType.RAW_DATAPACKET;
			} 
			else if (dataPacketFormatterTypeName == "xml") 
			{
				formatterType = FormatterType.XML;
			} 
			else if (dataPacketFormatterTypeName == "binary") 
			{
				formatterType = FormatterType.BINARY;
			} 
			else 
			{
				formatterType = FormatterType.XML;
			}
            
			MemoryStream stream = new MemoryStream();
			// High byte then low byte, the order DeserializePacket reassembles. An id of 258 is
			// written as 1 then 2.
			stream.WriteByte((byte) ((int)formatterType / 256));
			stream.WriteByte((byte) ((int)formatterType % 256));

			try
			{
				switch (formatterType)
				{
					case FormatterType.BINARY:
						lock (binaryFormatter)
						{
							try
							{
								binaryFormatter.Serialize(stream, aPacket);
								return stream.ToArray();
							}
							catch (Exception e)
							{
								Console.WriteLine("Failed to serialize data: " + e.ToString());
								return null;
							}
						}
					case FormatterType.XML:
						lock (mXmlDataPacketFormatter)
						{
							// The XML branch relies on the outer catch to log failures and return
							// null.
							mXmlDataPacketFormatter.Serialize(stream, aPacket);
							return stream.ToArray();
						}
					case FormatterType.RAW_DATAPACKET:
					case FormatterType.PCM_UNCOMPRESSED:
					case FormatterType.MS_ADPCM:
					case FormatterType.GSM_6_10:
					case FormatterType.SPEEX:
					// RAW_DATAPACKET lands here and is written by dataPacketFormatter, the
					// counterpart of DeserializePacket's raw branch.
					default:
						lock (dataPacketFormatter)
						{
							try
							{
								dataPacketFormatter.Serialize(stream, aPacket);
								return stream.ToArray();
							}
							catch (Exception e)
							{
								Console.WriteLine("Failed to serialize data: " + e.ToString());
								return null;
							}
						}

				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Failed to serialize data: " + e.ToString());
				return null;
			}
			
        }
    }
}
