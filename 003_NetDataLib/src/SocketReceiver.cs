/*
 * Frames byte payloads for a socket and rebuilds them on receipt. SetupReceiveDataCallback starts
 * an asynchronous receive into mReceiveBuffer with the transport's OnRead as callback.
 * GetReceivedData completes that receive, parses at most one frame and reports how full the buffer
 * is. Buffer start, end and pending packet size carry over between calls with no locking, and two
 * counters record dropped and delivered frames. The Build methods produce the frames that
 * GetReceivedData expects.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace NetDataLib
{
  public class SocketReceiver
  {

    // Transportation packet:
    //   Start of header		0x01 (legacy) or 0x02 (current)			1B
    //   DLL version			xx.xx.xx.xx			16B
    //   Data size			xxI					4B
    // HEADER
    //   Start of data
    //	  DATA
    //   End of data							
    // FOOTER
    //   Footer, ending with end of transportation	0x04				5B

    private const byte mOldSOH = 0x01; //Start of header of legacy data
    private const byte mSOH    = 0x02; //Start of header of data
    private const byte mEOT    = 0x04; //End of transportation of data

    /// <summary>
    /// Header layout: start byte at 0, version parts at 1, 5, 9 and 13, data length at 17; the
    /// footer's last byte is EOT, and the other four are zero when built here.
    /// </summary>
    private const int mHeaderSize = 1 + 16 + 4;
    private const int mFooterSize = 5;

    private ITransportation mTransport;
    private Socket mSocket;
    private Int64 mErrorCounter;
    private Int64 mReceiveCounter;

    private static System.Version mLocalAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
    /// <summary>
    /// Static, so once any receiver sees a mismatched version, every receiver in the process stops
    /// checking.
    /// </summary>
    private static bool mIgnoreVersionMismatch = false;

    //Receive buffer
    public EndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);   // used when receiving from other computers
    private int mReceiveBufferCapacity = 8192;
    private int mReceiveBufferStart = 0;
    private int mReceiveBufferEnd = 0;
    private int mReceivePacketSize = 0;
    private byte[] mReceiveBuffer;

    //TCP parameters
    private int mSendBufferCapacity = 8192;

    public SocketReceiver(Socket aSocket, ITransportation aTransport, bool aBeginReceive)
    {
      mSocket = aSocket;

      // Optional app settings override both buffer sizes; a non-numeric value makes int.Parse
      // throw and construction fails.
      String str = ConfigurationManager.AppSettings["SocketReceiverBufferSizeReceive"];
      if (str != null && str != "")
        mReceiveBufferCapacity = int.Parse(str);
      mReceiveBuffer = new Byte[mReceiveBufferCapacity];
      mSocket.ReceiveBufferSize = mReceiveBufferCapacity;

      str = ConfigurationManager.AppSettings["SocketReceiverBufferSizeSend"];
      if (str != null && str != "")
        mSendBufferCapacity = int.Parse(str);
      mSocket.SendBufferSize = mSendBufferCapacity;

      mTransport = aTransport;
      if (aBeginReceive)
        SetupReceiveDataCallback(0);
    }

    public Int64 GetErrorCounter()
    {
      return mErrorCounter;
    }

    public Int64 GetReceiveCounter()
    {
      return mReceiveCounter;
    }

    /// <summary>
    /// Example with the default buffer: a frame carrying 100 data bytes (126 in all) arrives as 50
    /// bytes, so the header sets packet size 105 and start 21. That is incomplete, so 29 bytes move
    /// to the front (end 29, start 0). The next read adds 76 (end 105), 0 + 105 &lt;= 105 completes
    /// the frame, 100 bytes are returned, and start and end reset to 0.
    /// </summary>
    public Byte[] GetReceivedData(IAsyncResult aAsyncResult, out Int32 arReceiveBufferEnd)
    {
      int tReadCount = 0;
      Byte[] tData = null;

      try
      {
        // A non-zero start means bytes are left over from the frame returned last time, so no
        // receive is completed and those bytes are parsed instead.
        if (mReceiveBufferStart == 0 && mTransport.IsReadyToReceive())
        {
          tReadCount = mSocket.EndReceiveFrom(aAsyncResult, ref remoteEndPoint);
        }
        mReceiveBufferEnd += tReadCount;

        // Only going past capacity counts as overflow; one frame can hold at most capacity - 26
        // data bytes (8166 with the default 8192), which fills the buffer exactly.
        if (mReceiveBufferEnd > mReceiveBufferCapacity)
          throw new Exception("Network receive buffer overflow!");

        // calculate packet size
        if (mReceivePacketSize == 0 && mReceiveBufferEnd - mReceiveBufferStart >= mHeaderSize)
        {
          if (mSOH != mReceiveBuffer[mReceiveBufferStart] && mOldSOH != mReceiveBuffer[mReceiveBufferStart])
            throw new Exception("Network packet does not start with SOH (0x01)!");

          System.Version tAssemblyVersion = new System.Version(
                                                                BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 1),
                                                                BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 5),
                                                                BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 9),
                                                                BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 13));

          if (!mIgnoreVersionMismatch && mLocalAssemblyVersion.CompareTo(tAssemblyVersion) != 0)
            throw new VersionMismatchException("NetDataLib assembly version mismatch! The NetDataLib.dll version used on server is not the same as the one used by this application.");

          int tDataSize = BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 17);
          // A length above capacity minus 26 could never fit in the buffer, so it is rejected at
          // once instead of waiting for data.
          if (tDataSize < 0 || tDataSize > mReceiveBufferCapacity - mHeaderSize - mFooterSize)
            throw new Exception("Network packet data size out of range!");

          // The pending size covers data plus footer, counted from just after the header, which is
          // skipped here.
          mReceivePacketSize = tDataSize + mFooterSize;
          mReceiveBufferStart += mHeaderSize;
        }

        if (mReceiveBufferStart > mReceiveBufferEnd)
          throw new Exception("Receive buffer start > end!");

        // copy out packet if available
        if (mReceivePacketSize != 0 && mReceiveBufferStart + mReceivePacketSize <= mReceiveBufferEnd)
        {
          if (mEOT != mReceiveBuffer[mReceiveBufferStart + mReceivePacketSize - 1])
            throw new Exception("Network packet does not end with EOT (0x04)!");

          // copy out packet data
          tData = new Byte[mReceivePacketSize - mFooterSize];
          Array.Copy(mReceiveBuffer, mReceiveBufferStart, tData, 0, mReceivePacketSize - mFooterSize);

          // move reception start (pretend that it was read from the start)
          mReceiveBufferStart += mReceivePacketSize;
          mReceivePacketSize = 0;
          mReceiveCounter++;

          // shouldn't have more data? no need to copy then...
          if (mReceiveBufferStart < mReceiveBufferEnd)
          {
            arReceiveBufferEnd = mReceiveBufferEnd;
            return tData;
          }
          mReceiveBufferStart = mReceiveBufferEnd = 0;
        }
        else
        {
          // An incomplete frame is moved to offset 0, so start stays 0 and the next receive
          // appends at end.
          if (mReceiveBufferStart > 0)
          {
            // move it to start to fill in rest...
            Array.Copy(mReceiveBuffer, mReceiveBufferStart, mReceiveBuffer, 0, mReceiveBufferEnd - mReceiveBufferStart);
            mReceiveBufferEnd -= mReceiveBufferStart;
            mReceiveBufferStart = 0;
          }
        }
      }
      catch (VersionMismatchException e)
      {
        mErrorCounter++;
        ClientWarningManager.get().reportTrace("NetDataLib DLL version mismatch! " + e.ToString());
        mReceivePacketSize = mReceiveBufferStart = mReceiveBufferEnd = 0;
        // The mismatching frame is dropped and version checks are switched off for all later
        // frames.
        mIgnoreVersionMismatch = true;
      }
      catch (Exception e)
      {
        mErrorCounter++;
        ClientWarningManager.get().reportTrace("Failed retrieving data from socket! " + e.ToString());
        // Any other error discards all buffered bytes, including a partial frame, and the call
        // returns null.
        mReceivePacketSize = mReceiveBufferStart = mReceiveBufferEnd = 0;
      }

      // This fill level suits SetupReceiveDataCallback's offset, so the next receive lands after
      // the kept bytes.
      arReceiveBufferEnd = mReceiveBufferEnd;
      return tData;
    }

    public Socket GetSocket()
    {
      return mSocket;
    }

    public void SetupReceiveDataCallback(Int32 aReceiveBufferOffset)
    {
      try
      {
        AsyncCallback tAsyncCallback = new AsyncCallback(mTransport.OnRead);

        remoteEndPoint = new IPEndPoint(IPAddress.Any, 0); // reset it...
        // Receives into the free tail of the buffer and passes this receiver as state to OnRead; a
        // setup failure is only reported, leaving no receive pending.
        mSocket.BeginReceiveFrom(mReceiveBuffer, aReceiveBufferOffset, mReceiveBuffer.Length - aReceiveBufferOffset, SocketFlags.None, ref remoteEndPoint, tAsyncCallback, this);
      }
      catch (Exception e)
      {
        ClientWarningManager.get().reportTrace("Receive callback setup failed! " + e.ToString());
      }
    }

    /// <summary>
    /// Differs from BuildPacketFrameFromData only in the 0x01 start byte. Null data gives a 26-byte
    /// frame with length 0, and 3 data bytes give 29 bytes with EOT at index 28.
    /// </summary>
    public static byte[] BuildLegacyPacketFrameFromData(byte[] aData)
    {
      int tDataSize = (aData != null ? aData.Length : 0);
      byte[] retVal = new byte[mHeaderSize + tDataSize + mFooterSize];

      retVal[0] = mOldSOH;
      BitConverter.GetBytes(mLocalAssemblyVersion.Major).CopyTo(retVal, 1);
      BitConverter.GetBytes(mLocalAssemblyVersion.Minor).CopyTo(retVal, 5);
      BitConverter.GetBytes(mLocalAssemblyVersion.Build).CopyTo(retVal, 9);
      BitConverter.GetBytes(mLocalAssemblyVersion.Revision).CopyTo(retVal, 13);
      BitConverter.GetBytes(tDataSize).CopyTo(retVal, 17);
      if (tDataSize > 0)
        aData.CopyTo(retVal, mHeaderSize);
      retVal[retVal.Length - 1] = mEOT;

      return retVal;
    }

    /// <summary>
    /// Version parts and length are written with BitConverter in machine byte order, the same way
    /// GetReceivedData reads them.
    /// </summary>
    public static byte[] BuildPacketFrameFromData(byte[] aData)
    {
      int tDataSize = (aData != null ? aData.Length : 0);
      byte[] retVal = new byte[mHeaderSize + tDataSize + mFooterSize];

      retVal[0] = mSOH;
      BitConverter.GetBytes(mLocalAssemblyVersion.Major).CopyTo(retVal, 1);
      BitConverter.GetBytes(mLocalAssemblyVersion.Minor).CopyTo(retVal, 5);
      BitConverter.GetBytes(mLocalAssemblyVersion.Build).CopyTo(retVal, 9);
      BitConverter.GetBytes(mLocalAssemblyVersion.Revision).CopyTo(retVal, 13);
      BitConverter.GetBytes(tDataSize).CopyTo(retVal, 17);
      if (tDataSize > 0)
        aData.CopyTo(retVal, mHeaderSize);
      retVal[retVal.Length - 1] = mEOT;

      return retVal;
    }
  }
}
