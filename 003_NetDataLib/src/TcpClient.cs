/*
 * TCP client transport that connects asynchronously and sends framed messages. Connect fills
 * mLinkData, binds a non-blocking socket to a local address and starts BeginConnect. OnConnect
 * then creates the SocketReceiver that starts reading and marks the transport ready, and
 * SendMessage wraps each buffer in SocketReceiver's current frame before sending.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace NetDataLib
{
  public class TcpClient : TcpTransportation
  {
    private SocketReceiver mSocketReceiver;

    public TcpClient(ByteArrayFromDelegate aByteArrayFromDelegate) : base(aByteArrayFromDelegate) { }

    public override void OnConnect(IAsyncResult aAsyncResult)
    {
      Socket tSocket = (Socket)aAsyncResult.AsyncState;
      try
      {
        if (tSocket.Connected)
        {
          // mSocket is the socket passed as state to BeginConnect, and the receiver's constructor
          // starts the first asynchronous receive.
          mSocketReceiver = new SocketReceiver(mSocket, this, true);
          mIsReadyToReceive = true;
          mIsReadyToSend = true;
        }
        else
        {
          ClientWarningManager.get().reportTrace("Unable to connect to remote server");
        }
      }
      catch (Exception ex)
      {
        ClientWarningManager.get().reportException(ex, "Unexpected error during connect to server!: " + ex.Message);
      }
    }

    public override int Connect(Uri aUri)
    {
      return Connect(aUri, new IPAddress(0));
    }

    public override int Connect(Uri aUri, IPAddress aLocalEndpoint)
    {
      try
      {
        if (mLinkData == null)
        {
          mLinkData = new LinkData();
        }
        mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
        mLinkData.mUriList = new String[1];
        mLinkData.mUriList[0] = aUri.ToString();

        if (mSocket == null)
        {
          mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }
        CloseSocket();
        
        // The host must be a literal IP address; a host name makes Parse throw, which is reported
        // and returns -1.
        IPAddress serverIp = IPAddress.Parse(aUri.Host);
        IPEndPoint serverEp = new IPEndPoint(serverIp, aUri.Port);
        IPEndPoint clientEp = new IPEndPoint(aLocalEndpoint, 0);

        mSocket.Blocking = false;

        AsyncCallback onConnect = new AsyncCallback(OnConnect);

        mSocket.Bind(clientEp);
        mSocket.BeginConnect(serverEp, onConnect, mSocket);
        ClientWarningManager.get().reportTrace("TCP attempting to connect to: " + aUri.ToString());
        // 0 means the connect was started, not completed; readiness is set later in OnConnect.
        return 0;
      }
      catch (Exception ex)
      {
        ClientWarningManager.get().reportException(ex, "Client connect failed!: " + ex.Message);
      }
      return -1;
    }

    public override Int64 SendMessage(Byte[] aBuffer)
    {
      Int64 retVal = 0;

      if (!IsReadyToSend())
      {
        ClientWarningManager.get().reportError("TCP connection not ready");
        return retVal;
      }

      try
      {
        byte[] tBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
        if (mSocket.Connected)
          retVal = mSocket.Send(tBuffer, tBuffer.Length, SocketFlags.None);
      }
      catch (Exception ex)
      {
        ClientWarningManager.get().reportException(ex, "TCP send message to server failed: " + ex.Message);
        mSocket.Close();
      }

      return retVal;
    }
  }
}
