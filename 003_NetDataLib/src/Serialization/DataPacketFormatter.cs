using System;
using System.IO;
using System.Text;

namespace NetDataLib.Serialization
{
    /// <summary>
    /// The "raw datapacket" format: every field of a DataPacket, in declaration order, written by a
    /// BinaryWriter (little endian, strings length-prefixed in windows-1252, like
    /// CompressedDataPacket). A string, JobData, ContentsData or array that may be null is preceded
    /// by a bool that says whether it is present.
    /// </summary>
    public class DataPacketFormatter
    {
        private static readonly Encoding encoding = Encoding.GetEncoding(1252);

        public void Serialize(Stream aStream, DataPacket aPacket)
        {
            BinaryWriter writer = new BinaryWriter(aStream, encoding);
            WriteString(writer, aPacket.mReceiverIp);
            WriteString(writer, aPacket.mSenderIp);
            WriteString(writer, aPacket.mSenderId);

            JobData job = aPacket.mJobData;
            writer.Write(job != null);
            if (job != null)
            {
                WriteString(writer, job.mName);
                WriteString(writer, job.mRevision);
                writer.Write(job.mSendOnChange);
                writer.Write(job.mSendInterval);
                writer.Write(job.mReceiveCounter);
                writer.Write(job.mReceiveTotalCounter);
                writer.Write(job.mSendCounter);
                writer.Write(job.mSendTotalCounter);
                writer.Write(job.mJobsTotalCounter);
            }

            ContentsData contents = aPacket.mContentsData;
            writer.Write(contents != null);
            if (contents != null)
            {
                WriteString(writer, contents.mName);
                writer.Write((Int32)contents.mType);
                writer.Write((Int16)contents.mLayoutKind);
                writer.Write((UInt16)contents.mFormatterType);
                WriteString(writer, contents.mFormatterVersion);
                writer.Write(contents.mOrderIsCritical);
                writer.Write(contents.mSequenceNumber);
                writer.Write(contents.mSequenceEndNumber);
                WriteString(writer, contents.mData);
                writer.Write(contents.mReceivers != null);
                if (contents.mReceivers != null)
                {
                    writer.Write(contents.mReceivers.Length);
                    foreach (string receiver in contents.mReceivers)
                    {
                        WriteString(writer, receiver);
                    }
                }
            }
            writer.Flush();
        }

        public DataPacket Deserialize(Stream aStream)
        {
            BinaryReader reader = new BinaryReader(aStream, encoding);
            DataPacket packet = new DataPacket();
            packet.mReceiverIp = ReadString(reader);
            packet.mSenderIp = ReadString(reader);
            packet.mSenderId = ReadString(reader);

            if (reader.ReadBoolean())
            {
                JobData job = new JobData();
                job.mName = ReadString(reader);
                job.mRevision = ReadString(reader);
                job.mSendOnChange = reader.ReadBoolean();
                job.mSendInterval = reader.ReadInt64();
                job.mReceiveCounter = reader.ReadInt64();
                job.mReceiveTotalCounter = reader.ReadInt64();
                job.mSendCounter = reader.ReadInt64();
                job.mSendTotalCounter = reader.ReadInt64();
                job.mJobsTotalCounter = reader.ReadInt64();
                packet.mJobData = job;
            }

            if (reader.ReadBoolean())
            {
                ContentsData contents = new ContentsData();
                contents.mName = ReadString(reader);
                contents.mType = (ContentsType)reader.ReadInt32();
                contents.mLayoutKind = (LayoutKind)reader.ReadInt16();
                contents.mFormatterType = (FormatterType)reader.ReadUInt16();
                contents.mFormatterVersion = ReadString(reader);
                contents.mOrderIsCritical = reader.ReadBoolean();
                contents.mSequenceNumber = reader.ReadInt32();
                contents.mSequenceEndNumber = reader.ReadInt32();
                contents.mData = ReadString(reader);
                if (reader.ReadBoolean())
                {
                    contents.mReceivers = new string[reader.ReadInt32()];
                    for (int i = 0; i < contents.mReceivers.Length; i++)
                    {
                        contents.mReceivers[i] = ReadString(reader);
                    }
                }
                packet.mContentsData = contents;
            }
            return packet;
        }

        private static void WriteString(BinaryWriter aWriter, string aValue)
        {
            aWriter.Write(aValue != null);
            if (aValue != null)
            {
                aWriter.Write(aValue);
            }
        }

        private static string ReadString(BinaryReader aReader)
        {
            return aReader.ReadBoolean() ? aReader.ReadString() : null;
        }
    }
}
