/*
 * Defines the WCF contract with sessions disallowed, so each call stands alone. Clients call
 * UploadFile before SetUploadStream, and DownloadFile before GetDownloadStream.
 */
using System.ServiceModel;
using System.IO;


namespace NetFileLib.Wcf
{
    [ServiceContract(SessionMode=SessionMode.NotAllowed)]
    public interface IFileTransferService
    {
        [OperationContract]
        UploadResult UploadFile(RemoteFileInfo remoteFileInfo);

        [OperationContract]
        StreamResult SetUploadStream(Stream remoteStream);

        [OperationContract]
        DownloadResult DownloadFile(DownloadRequest request);

        [OperationContract]
        Stream GetDownloadStream(string  filename);

        [OperationContract]
        bool RenameFile(string name,string  newName);


    }

    /// <summary>
    /// Reply to an upload stream: OK accepts it, FAIL stops the upload, and RETRANSMIT asks for a
    /// resend.
    /// </summary>
    public enum StreamResult
    {
        OK,
        FAIL,
        RETRANSMIT
    }
}
