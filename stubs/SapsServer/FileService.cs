// Stand-in for the simulator's file-transfer service (the server side of NetFileLib.Wcf.IFileTransferService),
// which runs inside the native simulator program and is not part of this code. Uploads are stored in a folder
// and checked against the MD5 the client announced; downloads are served from the same folder, and a client's
// copy with the same length and MD5 is reported as probably the same. Names leading outside the folder are refused.
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using NetFileLib.Wcf;
using NetFileLib.Wcf.Server;

namespace SapsServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FileService : IFileTransferService
    {
        readonly string mFolder;
        readonly object mLock = new object();
        RemoteFileInfo mPendingUpload;

        public FileService(string aFolder)
        {
            mFolder = Path.GetFullPath(aFolder);
            Directory.CreateDirectory(mFolder);
        }

        /// <summary>
        /// The path in the folder for a name as the client gives it (Windows separators allowed), or
        /// null when it leads outside the folder.
        /// </summary>
        public string PathOf(string aName)
        {
            if (string.IsNullOrEmpty(aName))
                return null;
            string path = Path.GetFullPath(Path.Combine(mFolder, aName.Replace('\\', '/').TrimStart('/')));
            return path.StartsWith(mFolder + Path.DirectorySeparatorChar) ? path : null;
        }

        static byte[] Md5Of(string aPath)
        {
            using (var file = File.OpenRead(aPath))
            using (var md5 = MD5.Create())
                return md5.ComputeHash(file);
        }

        public UploadResult UploadFile(RemoteFileInfo remoteFileInfo)
        {
            if (PathOf(remoteFileInfo.FileName) == null)
                return new UploadResult();
            lock (mLock) mPendingUpload = remoteFileInfo;
            return new UploadResult { GoAhead = true };
        }

        public StreamResult SetUploadStream(Stream remoteStream)
        {
            RemoteFileInfo info;
            lock (mLock) info = mPendingUpload;
            if (info == null)
                return StreamResult.FAIL;
            string path = PathOf(info.FileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = File.Create(path))
                remoteStream.CopyTo(file);
            if (info.checksumPrinciple == ChecksumPrinciple.MD5 && !FileTransferService.EqualCheckSums(Md5Of(path), info.checksum))
                return StreamResult.RETRANSMIT;
            File.SetLastWriteTime(path, info.LastWriteTime);
            lock (mLock) mPendingUpload = null;
            return StreamResult.OK;
        }

        public DownloadResult DownloadFile(DownloadRequest request)
        {
            string path = PathOf(request.FileName);
            if (path == null || !File.Exists(path))
                return new DownloadResult();
            var info = new FileInfo(path);
            var result = new DownloadResult { mLength = info.Length, LastWriteTime = info.LastWriteTime };
            // the client sends an MD5 only when it has a copy
            result.ProbablySameAsRequestedFile = request.checksumPrinciple == ChecksumPrinciple.MD5 && request.Length == info.Length
                && FileTransferService.EqualCheckSums(Md5Of(path), request.checksum);
            return result;
        }

        public Stream GetDownloadStream(string filename)
        {
            return File.OpenRead(PathOf(filename));
        }

        public bool RenameFile(string name, string newName)
        {
            string from = PathOf(name), to = PathOf(newName);
            if (from == null || to == null || !File.Exists(from) || File.Exists(to))
                return false;
            File.Move(from, to);
            return true;
        }
    }
}
