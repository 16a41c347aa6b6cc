using System.Net;
using NetCommonLib;

namespace NetDataLib
{
    /// <summary>Sends (transport) or takes in (receive job) one packet; the result is a size or a status.</summary>
    public delegate long DataPacketDelegate(DataPacket aDataPacket);

    /// <summary>Fills the contents a send job sends next.</summary>
    public delegate long RetrieveContentsDataDelegate(ref ContentsData aContentsData);

    /// <summary>Told the name of a job that lost a packet and needs a full resend.</summary>
    public delegate void IncorrectPacketNo(string aJobName);

    /// <summary>Takes an exception report.</summary>
    public delegate long ProcessExceptionDelegate(ExceptionData aException);

    /// <summary>Bytes received by a transport, with the local and the remote end point.</summary>
    public delegate void ByteArrayFromDelegate(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint);

    /// <summary>The new value of a parameter, as bytes.</summary>
    public delegate void ByteArrayDelegate(byte[] aData);

    /// <summary>The new value of a parameter, as bytes, with the parameter's index in its list.</summary>
    public delegate void ByteArrayIndexDelegate(byte[] aData, int aIndex);
}
