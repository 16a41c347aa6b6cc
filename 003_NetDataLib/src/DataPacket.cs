/*
 * Defines the packet passed between nodes and a string form of it. CompressedDataPacket writes
 * only the sender id, job name, two counters, layout kind and contents bytes with a BinaryWriter
 * over code page 1252, with no compression step, and stores the result as Base64 or as 1252 text.
 * GetDataPacket reads these back in the same order and fills every field that is not transmitted
 * with fixed defaults. VersionMismatchException marks frames whose header carries a different
 * assembly version.
 */
using NetCommonLib;
using System;
using System.IO;
using System.Text;

namespace NetDataLib
{
  [Serializable]
  public class VersionMismatchException : Exception
  {
    public VersionMismatchException()
    {
    }
    public VersionMismatchException(string aMessage) : base(aMessage)
    {
    }
    public VersionMismatchException(string aMessage, Exception aInner) : base(aMessage, aInner)
    {
    }
  }

  [Serializable]
  public class DataPacket
  {
    public String mReceiverIp;
    public String mSenderIp;
    public String mSenderId;
    public JobData mJobData;
    public ContentsData mContentsData;
  }

  [Serializable]
  public class CompressedDataPacket
  {
    public String Data;

    public CompressedDataPacket(DataPacket src, bool base64encode)
    {
      this.SetDataPacket(src, base64encode);
    }

    private void SetDataPacket(DataPacket packet, bool base64encode)
    {
      MemoryStream byte_stream = new MemoryStream();
      BinaryWriter writer = new BinaryWriter(byte_stream, CompressedDataPacket.encoding);

      // Our format is as follows:
      // SenderId (string), mJobData.mName (string), SendCounter (int), JobsTotalCounter (int), Datakind (short), data-bytes-length (int), data-bytes

      writer.Write(packet.mSenderId);
      // BinaryWriter writes strings length-prefixed in the 1252 encoding; a null sender id or job
      // name makes Write throw.
      writer.Write(packet.mJobData.mName);
      // Counters are narrowed to Int32, so values above Int32.MaxValue do not survive the round
      // trip.
      writer.Write((Int32)packet.mJobData.mSendCounter);
      writer.Write((Int32)packet.mJobData.mJobsTotalCounter);
      writer.Write((Int16)packet.mContentsData.mLayoutKind);

      byte[] bytes = packet.mContentsData.GetBinary();
      // The length prefix tells GetDataPacket how many bytes to read back.
      writer.Write(bytes.Length);
      writer.Write(bytes);
      writer.Close();

      if (base64encode)
        this.Data = System.Convert.ToBase64String(byte_stream.ToArray());
      else
        this.Data = CompressedDataPacket.encoding.GetString(byte_stream.ToArray());
    }


    public DataPacket GetDataPacket(bool base64decode)
    {
      // The flag must match the one used when writing: Base64 text is decoded, and otherwise the
      // string is re-encoded with 1252.
      MemoryStream byte_stream = new MemoryStream(base64decode ? System.Convert.FromBase64String(this.Data) : CompressedDataPacket.encoding.GetBytes(this.Data));
      BinaryReader reader = new BinaryReader(byte_stream, CompressedDataPacket.encoding);

      DataPacket packet = new DataPacket();

      packet.mReceiverIp = null;
      packet.mSenderId = reader.ReadString();
      packet.mSenderIp = null;

      packet.mJobData = new JobData();

      packet.mJobData.mName = reader.ReadString();
      packet.mJobData.mRevision = null;
      packet.mJobData.mSendOnChange = true;
      packet.mJobData.mSendInterval = -1;
      packet.mJobData.mReceiveCounter = 0;
      packet.mJobData.mReceiveTotalCounter = 0;

      packet.mJobData.mSendCounter = (Int64)reader.ReadInt32();
      packet.mJobData.mJobsTotalCounter = (Int64)reader.ReadInt32();

      packet.mContentsData = new ContentsData();

      // Fields that are not on the wire get constants, so the sender's own name, formatter,
      // receivers and similar values are not preserved, and mSendTotalCounter stays 0.
      packet.mContentsData.mName = "SP";
      packet.mContentsData.mType = ContentsType.PAR;
      packet.mContentsData.mLayoutKind = (LayoutKind)reader.ReadInt16();
      packet.mContentsData.mFormatterType = FormatterType.C1;
      packet.mContentsData.mFormatterVersion = "0";
      packet.mContentsData.mOrderIsCritical = true;
      packet.mContentsData.mSequenceNumber = 0;
      packet.mContentsData.mSequenceEndNumber = 0;
      packet.mContentsData.mReceivers = null;

      Int32 count = reader.ReadInt32();
      // ReadBytes returns fewer bytes instead of throwing when the stream ends early.
      byte[] bytes = reader.ReadBytes(count);
      packet.mContentsData.SetBinary(bytes);

      reader.Close();

      return packet;
    }

    private static Encoding encoding = Encoding.GetEncoding(1252);
  }
}
