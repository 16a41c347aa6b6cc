/*
 * Declares the contract for a network transport: opening and closing a connection to a Uri,
 * reporting link state and readiness, sending packets or raw bytes, and encrypting or decrypting
 * buffers.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace NetDataLib
{
  public interface ITransportation
  {
    int AddServiceData(ServiceData aServicedata);
    bool IsConnected();
    bool IsReadyToReceive();
    bool IsReadyToSend();
    LinkData GetLinkData();
    int GetMaxPacketSize();
    ProtocolType GetProtocolType();
    string[] GetUriList();
    void SetMaxPacketSize(int aMaxPacketSize);
    void SetUriList(string[] aUri);
    int Connect(Uri aUri, IPAddress aLocalEndpoint);
    int Connect(Uri aUri);
    int CloseConnection();
    /// <summary>
    /// These five handlers take an IAsyncResult and return void, so each fits the AsyncCallback
    /// delegate used with Begin/End socket calls.
    /// </summary>
    void OnAccept(IAsyncResult aAsyncResult);
    void OnClose(IAsyncResult aAsyncResult);
    void OnConnect(IAsyncResult aAsyncResult);
    void OnRead(IAsyncResult aAsyncResult);
    void OnWrite(IAsyncResult aAsyncResult);
    long SendDataPacket(DataPacket aDataPacket);
    long SendMessage(byte[] aBuffer);
    long SendMessageTo(byte[] aBuffer, Uri aUri);
    byte[] Decrypt(byte[] aBuffer);
    byte[] Encrypt(byte[] aBuffer);
  }
}
