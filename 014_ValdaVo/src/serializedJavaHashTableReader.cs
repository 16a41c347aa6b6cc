/*
 * Reads and writes a Java-serialized Hashtable of string keys and values in a fixed byte layout.
 * read skips to the first 0x77 byte and takes two big-endian ints after it as capacity and entry
 * count. It then reads that many key/value strings. write emits a fixed header, the entry count,
 * each pair and a closing 'x'. Each string is the byte 't', a two-byte big-endian length and the
 * UTF-8 bytes, the form readString expects.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
namespace ValdaVo
{
    public class serializedJavaHashTableReader
    {
        public serializedJavaHashTableReader()
        {

        }

        public static Hashtable read(String _path)
        {
            using (FileStream fs = File.OpenRead(_path)) //serialized java hash table file
            {
                int position = 0;
                int length = (int)fs.Length;

                int c = -1;
                // Scans byte by byte for 0x77, which write emits as 'w' before the block length;
                // position ends at that index, or at the file length if there is none.
                while (position < length)
                {
                    c = fs.ReadByte();
                    if (c == 0x77)
                    {
                        break;
                    }
                    position++;
                }

                Console.WriteLine("position of TC_BLOCKDATA byte: " + position);

                //end of preamble stuff

                length = length - position;
                position++;

                // Skips the block length byte that write sets to 8.
                fs.ReadByte(); //length should be 8 but we know that

                c = fs.ReadByte();
                // Assembles a big-endian int from four bytes, e.g. 00 00 00 3C gives 60, the
                // capacity write emits.
                int capacity = c << 24;
                c = fs.ReadByte();
                capacity += (c << 16);
                c = fs.ReadByte();
                capacity += (c << 8);
                c = fs.ReadByte();
                capacity += c;

                c = fs.ReadByte();
                // Same big-endian layout; write puts the Hashtable's Count here, so this is how
                // many key/value pairs follow.
                int rowCount = c << 24;
                c = fs.ReadByte();
                rowCount += (c << 16);
                c = fs.ReadByte();
                rowCount += (c << 8);
                c = fs.ReadByte();
                rowCount += c;

                Hashtable htable = new Hashtable();

                for (int i = 0; i < rowCount; i++)
                {
                    String key = readString(fs);
                    String value = readString(fs);
                    // Hashtable.Add throws on a duplicate key, so a file with a repeated key fails
                    // here.
                    htable.Add(key, value);
                    Console.WriteLine(key + "=" + value);
                }
                return htable;


            }

        }

        private static String readString(FileStream fs)
        {
            int c = fs.ReadByte();

            // Every string must start with 't', the byte write puts before each key and value;
            // anything else ends the read with a translated error.
            if (c != 0x74)
                throw new Exception(Params.resTranslate("ErrDeserializeJavaHazhText"));

            int len1 = fs.ReadByte();
            int len2 = fs.ReadByte();

            // The length is two bytes, big-endian, e.g. 0x01, 0x02 gives 258, so a string is at
            // most 65535 UTF-8 bytes.
            int length = (len1 << 8) + len2;

            byte[] strBytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // At end of file ReadByte returns -1, which the cast stores as 0xFF.
                int d = fs.ReadByte();
                strBytes[i] = (byte)d;
            }
            return System.Text.Encoding.UTF8.GetString(strBytes);
        }

        public static void write(Hashtable _htable, String _path)
        {
            // Collects every output byte in order and turns them into one array for a single write
            // at the end.
            ArrayList byteArray = new ArrayList();

            //Preamble
            byte[] p11 = { 0xAC, 0xED }; //STREAM_MAGIC
            byte[] p12 = { 0, 5 }; //STREAM_VERSION
            byte[] p2 = { (byte)'s', (byte)'r' }; //security manager check
            byte[] p31 = { 0, 19 };  //length of next string java.util.Hashtable
            byte[] p32 = System.Text.Encoding.UTF8.GetBytes("java.util.Hashtable");  //class name
            byte[] p33 = { 0x13, 0xBB, 0x0F, 0x25, 0x21, 0x4A, 0xE4, 0xB8 };
            byte[] p34 = { 0x03, 0, 2, (byte)'F', 0, 0x0A }; //flags, field count 2, 'F' float, name length 10
            byte[] p4 = System.Text.Encoding.UTF8.GetBytes("loadFactor");
            byte p5 = 0x49; //'I' integer
            //fields id
            byte[] p6 = { 0, 9 }; //size of next square
            byte[] n = System.Text.Encoding.UTF8.GetBytes("threshold");

            byte[] p7 = { (byte)'x', (byte)'p' };  //annotation = block?

            byte[] p8 = { 0x3F, 0x40, 0, 0 }; //loadFactor (float?)
            byte[] p9 = { 0, 0, 0, 0x2D }; //threshold 45 (int?)

            byte c = (byte)'w';
            byte length1 = 8;

            byte[] p10 = { 0, 0, 0, 0x3c }; //60, 20*03f (float) (capacity?)
            // Count is written as a big-endian int.
            byte[] p10a = { (byte)(_htable.Count >> 24), (byte)(_htable.Count >> 16), (byte)(_htable.Count >> 8), (byte)_htable.Count }; //row count (int?)


            byte c2 = (byte)'t';
            byte c3 = (byte)'x';

            //add all bytes that are static
            byteArray.AddRange(p11);
            byteArray.AddRange(p12);
            byteArray.AddRange(p2);
            byteArray.AddRange(p31);
            byteArray.AddRange(p32);
            byteArray.AddRange(p33);
            byteArray.AddRange(p34);
            byteArray.AddRange(p4);
            byteArray.Add(p5);
            byteArray.AddRange(p6);
            byteArray.AddRange(n);
            byteArray.AddRange(p7);
            byteArray.AddRange(p8);
            byteArray.AddRange(p9);
            byteArray.Add(c);
            byteArray.Add(length1);
            byteArray.AddRange(p10);
            byteArray.AddRange(p10a);

            //add content bytes ie key values (dynamic)
            System.Collections.IEnumerator htableEnumerator = _htable.GetEnumerator();
            while (htableEnumerator.MoveNext())
            {
                String key = (String)((DictionaryEntry)htableEnumerator.Current).Key;
                // The value is cast to String, so every value must be a string, as the cast above
                // requires of every key.
                String value = (String)_htable[key];

                // Writes the length prefix as the high and low byte of the UTF-8 byte count, e.g.
                // 300 bytes gives 1 and 44. Keys and values over 65535 UTF-8 bytes cannot be
                // represented.
                byte strLength1 = (byte)(System.Text.Encoding.UTF8.GetByteCount(key) / 256);
                byte strLength2 = (byte)(System.Text.Encoding.UTF8.GetByteCount(key) % 256);
                byte[] keyContent = System.Text.Encoding.UTF8.GetBytes(key);

                byteArray.Add(c2);
                byteArray.Add(strLength1);
                byteArray.Add(strLength2);
                byteArray.AddRange(keyContent);

                strLength1 = (byte)(System.Text.Encoding.UTF8.GetByteCount(value) / 256);
                strLength2 = (byte)(System.Text.Encoding.UTF8.GetByteCount(value) % 256);
                byte[] valContent = System.Text.Encoding.UTF8.GetBytes(value);

                byteArray.Add(c2);
                byteArray.Add(strLength1);
                byteArray.Add(strLength2);
                byteArray.AddRange(valContent);
            }

            //add close bytes
            byteArray.Add(c3);

            // ToArray with typeof(Byte) needs every element to be a byte, which is why single
            // markers are added as byte variables rather than int literals.
            byte[] bytes = (byte[])byteArray.ToArray(typeof(Byte));

            // Create truncates, so no trailing bytes of an older, longer file remain.
            using (FileStream outStream = File.Create(_path))
            {
                outStream.Write(bytes, 0, bytes.Length);
                outStream.Flush();
            }
        }
    }
    

}
