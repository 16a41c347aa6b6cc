using System;
using System.Runtime.Serialization;

namespace NetFileLib.Wcf
{
    /// <summary>
    /// Describes a file the client is about to upload (sent by UploadFile before the stream).
    /// </summary>
    [DataContract]
    public class RemoteFileInfo
    {
        [DataMember] public string FileName;
        [DataMember] public long Length;
        [DataMember] public DateTime LastWriteTime;
        [DataMember] public ChecksumPrinciple checksumPrinciple;
        [DataMember] public byte[] checksum;
    }

    /// <summary>
    /// The server's answer to UploadFile: send the stream now, or wait and ask again; neither
    /// means the server refuses the file.
    /// </summary>
    [DataContract]
    public class UploadResult
    {
        [DataMember] public bool GoAhead;
        [DataMember] public bool WaitAndTryAgain;
    }

    /// <summary>
    /// Describes the file wanted and the client's local copy of it, if any.
    /// </summary>
    [DataContract]
    public class DownloadRequest
    {
        [DataMember] public string FileName;
        [DataMember] public long Length;
        [DataMember] public DateTime LastWriteTime;
        [DataMember] public ChecksumPrinciple checksumPrinciple;
        [DataMember] public byte[] checksum;
    }

    /// <summary>
    /// The server's answer to DownloadFile: whether the client's copy is probably the same, and the
    /// length and write time of the server's file.
    /// </summary>
    [DataContract]
    public class DownloadResult
    {
        [DataMember] public bool ProbablySameAsRequestedFile;
        [DataMember] public long mLength;
        [DataMember] public DateTime LastWriteTime;
    }
}
