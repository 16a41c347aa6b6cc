/*
 * Identifies a client by an id string and a ClientType, and the one-argument constructor derives
 * the id from the running process; BaseboardPacket is a separate serializable holder of a class
 * id, message id and payload bytes.
 */
using System;
using System.Diagnostics;
using System.Net;

namespace NetDataLib
{
	[Serializable]
	public class ClientInfo
	{
		#region Members...
    private String    mClientId;
    private ClientType mClientType;
    #endregion

		#region Properties...
    public String ClientId
    { 
      get { return mClientId; } 
      set { mClientId = value; }
    }

    public ClientType ClientType
    { 
      get { return mClientType; } 
      set { mClientType = value; }
    }
    #endregion

		#region Con-/ Destruction...
    public ClientInfo(String clientId, ClientType clientType)
    {
      mClientId = clientId;
      mClientType = clientType;
    }

    public ClientInfo(ClientType clientType)
    {
      mClientId = GetOwnId();
      mClientType = clientType;
    }

    /// <summary>
    /// Joins the app domain's friendly name, the lowercased host name and the process id with '✂',
    /// so two processes on the same host differ at least by process id.
    /// </summary>
    public static String GetOwnId()
    {
      return AppDomain.CurrentDomain.FriendlyName + '✂' + Dns.GetHostName().ToLower() + '✂' + Process.GetCurrentProcess().Id;
    }
		#endregion
  }

  /// <summary>
  /// Transport packet printet from hardware as binary
  /// </summary>
  [Serializable]
  public class BaseboardPacket
  {
    public byte ClassId;
    public byte MsgId;
    public byte[] Data;
  }
}
