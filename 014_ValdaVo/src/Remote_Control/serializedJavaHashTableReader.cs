using System;
using System.IO;
using System.Data ;
using System.Collections;
using System.Windows.Forms;
using System.Text;

namespace ValdaVo.Remote_Control {

  /// <summary>
	/// This method will read the entire file and return a hashtable with the key/value contents.
	/// It makes some assumptions: 1) All keys and values are strings. 2) It does not keep track of the order in which the key/value pairs are placed in the file.
	/// </summary>
	public class serializedJavaHashTableReader
	{
		/// <summary>
		/// This accepts the path of the file where the serialized Java hashtable is stored.  It is
		/// read in and returned as a C# hashtable.
		/// </summary>
		public static Hashtable read(string _path){
			FileStream fs = File.OpenRead(_path);
			
			
			int pos = 0;
			// A file larger than int.MaxValue bytes would overflow this cast.
			int length = (int)fs.Length;
					
			int nByte = Convert.ToInt32('w');
			int currByte = -1;
								
			/* extra bytes : Java writes a special TC_BLOCKDATA ('w') marker before the
			 * data that is processed into 'blocks' and serialized.
			 */
			while(pos < length){
				currByte = fs.ReadByte();
                if (currByte == nByte)
                {
                    break;
                }
                pos++;
			}
			Console.WriteLine("position of TC_BLOCKDATA byte: " + pos);
			//calc the new file length -- remove the extra written bytes
			length -= pos;	
			//move to the position of the 2nd byte of the blockdata length
			pos++;
			
			//move the pointer 1 byte to get past the blockdata length
			fs.ReadByte();
			
			/* read the capacity of the hashtable; it is uninteresting and not being used here. */
			
			//read 4 bytes
			int b1 = fs.ReadByte();
			int b2 = fs.ReadByte();
			int b3 = fs.ReadByte(); 
			int b4 = fs.ReadByte(); 
			
			//shift and combine these bytes as follows to get the capacity
			int blockLength = (b1 << 24) + (b2 << 16) + (b3 << 8) + b4;
		
			
			//read 4 bytes
			b1 = fs.ReadByte();
			b2 = fs.ReadByte();
			b3 = fs.ReadByte(); 
			b4 = fs.ReadByte(); 
			
			//shift and combine as follows to get the number of key/value pairs in the table
			int numInTable = (b1 << 24) + (b2 << 16) + (b3 << 8) + b4;
			
			//create hashTable to write data into
			Hashtable dataTable = new Hashtable();
			
			
			
			//this loop adds each string key/value pair to the dataTable
			for(int i=0; i < numInTable; i++){
				String _key = readString(fs);
				String _value = readString(fs);
				
				
				// Hashtable.Add throws on a duplicate key, so a file that repeats a key cannot be
				// read.
				dataTable.Add(_key, _value);
				
				Console.WriteLine(_key + "=" + _value);
			}
			// The stream is not closed if an exception is thrown above, so a failed read leaves
			// the file open.
			fs.Close();
			
			return dataTable;
			
		}
		
		/* Extract the string with byte headers from the stream and return a C# string.
		 * Strings are encoded in UTF8 in the java serialization, so must decode them after acquiring the bytes.
		 */
		private static String readString(FileStream fs){
			//this is a string
			int t = fs.ReadByte();
			// 116 is the ASCII code for 't', the tag that write puts before each string.
			if (t != 116)
				throw new Exception(Params.resTranslate("ErrDeserializeJavaHazhText"));
			
			//the length of the string in bytes
			int b1 = fs.ReadByte();
			int b2 = fs.ReadByte();
			// Big-endian 16-bit length, so one string holds at most 65535 bytes; for example, 01
			// 02 gives 258.
			int stringLength = (b1 << 8) + b2;
			
			byte[] arrString = new byte[stringLength];
			for (int i = 0; i < stringLength; ++i){
				// ReadByte returns -1 at end of stream, which is stored as 0xFF instead of raising
				// an error.
				int thisByte = fs.ReadByte();
				arrString[i] = (byte)thisByte;
			}
			
			//interpret the bytes as UTF8 string
			return System.Text.Encoding.UTF8.GetString(arrString);
		}
		
		/// <summary>
		/// Takes a hashtable of key values, makes a Java serialized hashtable (with String key-value pairs),
		/// and stores it to the specified file path as a serialized Java hashtable.  NOTE: This WILL
		/// overwrite the file which is currently in the specified path -- watch out!
		/// </summary>
		public static void write(Hashtable _htable, String _path){
			ArrayList serializedArr = new ArrayList(); //list which will hold the entire byte-serialized stream
			
			int lengthPairs = _htable.Count;
			
			byte[] header = {0xac, 0xed, 0x00, 0x05, (byte)'s', (byte)'r', 0x00, 0x13};
			byte[] hashTableClassName = System.Text.Encoding.UTF8.GetBytes("java.util.Hashtable");
			byte[] hashTableStartBytes = {0x13, 0xbb, 0x0f, 0x25, 0x21, 0x4a, 0xe4, 0xb8, 0x03, 0x00, 0x02, 0x46, 0x00, 0x0a};
			byte[] hashTableLoadfactorBytes = System.Text.Encoding.UTF8.GetBytes("loadFactor");
			byte intHeader = (byte)'I';
			byte[] hashTableThresholdLengthBytes = {0x00, 0x09};
			byte[] hashTableThresholdBytes = System.Text.Encoding.UTF8.GetBytes("threshold");
			byte[] xpAndStuffBytes = {0x78, 0x70, 0x3f, 0x40, 0x00, 0x00, 0x00, 0x00, 0x00, 0x2d, 0x77, 0x08, 0x00, 0x00, 0x00, 0x3c};
			// The count is written as a big-endian 32-bit integer, as read expects.
			byte[] numEntriesBytes = {(byte)(lengthPairs >> 24), (byte)(lengthPairs >> 16), (byte)(lengthPairs >> 8), (byte)lengthPairs}; //the actual length of the table
			byte stringTag = (byte)'t';
			byte endSignature = (byte)'x';
			
			//do the hard work; build up the first part of the file
			serializedArr.AddRange(header);
			serializedArr.AddRange(hashTableClassName);
			serializedArr.AddRange(hashTableStartBytes);
			serializedArr.AddRange(hashTableLoadfactorBytes);
			serializedArr.Add(intHeader);
			serializedArr.AddRange(hashTableThresholdLengthBytes);
			serializedArr.AddRange(hashTableThresholdBytes);
			serializedArr.AddRange(xpAndStuffBytes);
			serializedArr.AddRange(numEntriesBytes); 

			/* END OF FIRST PART OF FILE */
			
			//enumerate the items in the hash
			IEnumerator keysEnum = _htable.GetEnumerator();
			while (keysEnum.MoveNext()){
				// Keys and values must be strings; any other type throws an InvalidCastException.
				String _key = (String)((DictionaryEntry)keysEnum.Current).Key;
				String _val = (String)_htable[_key];
				
				//build the key
				byte keyHighByte = (byte)(System.Text.Encoding.UTF8.GetByteCount(_key) / 256);
				// High and low bytes form the 16-bit length read back by readString; for example,
				// 300 bytes gives 1 and 44. Lengths over 65535 bytes lose their high bits.
				byte keyLowByte = (byte)(System.Text.Encoding.UTF8.GetByteCount(_key) % 256);
				byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(_key);
				
				serializedArr.Add(stringTag);
				serializedArr.Add(keyHighByte);
				serializedArr.Add(keyLowByte);
				serializedArr.AddRange(keyBytes);
				
				//build the val
				byte valHighByte = (byte)(System.Text.Encoding.UTF8.GetByteCount(_val)/256);
				byte valLowByte = (byte)(System.Text.Encoding.UTF8.GetByteCount(_val) % 256);
				byte[] valBytes = System.Text.Encoding.UTF8.GetBytes(_val);
				
				serializedArr.Add(stringTag);
				serializedArr.Add(valHighByte);
				serializedArr.Add(valLowByte);
				serializedArr.AddRange(valBytes);
			}
			
			//add the end signature to the file
			serializedArr.Add(endSignature);
			
			//convert the arraylist to a byte array
			byte[] serializedPairs = (byte[])serializedArr.ToArray(typeof(byte));
			
			//save the serialized key-value pairs
			FileStream fs = File.Create(_path);
			fs.Write(serializedPairs, 0, serializedPairs.Length);
			fs.Flush();
			fs.Close();
			
			//and done!
		}
		
	}
}
