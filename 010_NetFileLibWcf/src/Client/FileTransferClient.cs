/*
 * Uploads and downloads files through a WCF file-transfer service proxy. ConnectToServer builds
 * the proxy and DisconnectAll releases it, so ConnectToServer must run before any transfer or
 * RenameFile. Each transfer runs either on the caller's thread or on a thread-pool thread through
 * BeginInvoke. Transfers hold mSyncObj, so an instance carries out one transfer at a time, and a
 * transfer that throws is retried up to fileTransferTries times. Uploads first send metadata with
 * an MD5 checksum and send the stream only after the server agrees. Downloads first send the size,
 * time and MD5 of any local copy, so the server can say whether fresh data is needed. Progress is
 * throttled, queued and passed to the caller's callback on a separate reporter thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using NetFileLib.Wcf;
using System.Threading;
using NetFileLib.Wcf.Server;
using System.Security.Cryptography;

namespace NetFileLib.Wcf.Client
{
    public class FileTransferClient
    {
        /// <summary>
        /// Created lazily on the first sGet call; the constructor is public, so other instances
        /// with their own connections can still exist.
        /// </summary>
        private static FileTransferClient sThis = null;
        public static FileTransferClient sGet()
        {
            if (sThis == null) sThis = new FileTransferClient();
            return sThis;
        }


        /// <summary>
        /// Passed to the progress callback so one callback can tell uploads from downloads.
        /// </summary>
        public enum TransferDirection
        {
            UPLOAD,
            DOWNLOAD
        }

        /// <summary>
        /// Number of whole attempts per upload or download. Each attempt that throws is reported
        /// and retried, and the failure callback fires only after the last attempt.
        /// </summary>
        static int fileTransferTries = 3;

        /// <summary>
        /// Receives the bytes done so far and the total length. It is invoked from the progress
        /// reporter thread, not from the transfer thread.
        /// </summary>
        public delegate void TransferProgressChangedDelegate(TransferDirection direction, string file, long bytes, long length);
        public void SetTransferProgressCallback(TransferProgressChangedDelegate callback)
        {
            // Setting null makes AddProgressMessage queue nothing further.
            transferProgressChangedDelegate = callback;
        }

        /// <summary>
        /// Holds the base names and sizes of files this instance uploaded. A later download of a
        /// file that has no local copy uses it to tell the server an expected length.
        /// </summary>
        List<UploadedFile> uploadedFiles;

        //progress reporting background task
        object mProgressSyncObj = new object();
        /// <summary>
        /// Started on demand by AddProgressMessage; it exits once the queue is drained.
        /// </summary>
        Thread mProgressReporter; 
        /// <summary>
        /// Read in the reporter loop and written under mProgressSyncObj from other threads, hence
        /// volatile.
        /// </summary>
        volatile bool mProgressReporterIsRunning;
        /// <summary>
        /// Time of the last queued message, used to throttle queuing to one message per 500 ms.
        /// </summary>
        DateTime mLastProgressReport;
        Queue<ProgressMessage> mProgressQueue;

        /// <summary>
        /// Default struct equality compares both fields, so List.Contains matches an entry only
        /// when name and length are both equal.
        /// </summary>
        struct UploadedFile
        {
            string filename;
            public string FileName
            {
                get { return filename; }
                set { filename = value; }
            }

            long size;
            public long Length
            {
                get { return size; }
                set { size = value; }
            }
        }


        //progress queue entry
        class ProgressMessage
        {
            public TransferDirection direction;
            public string fileName;
            public long bytes;
            public long length;
        }


        //object for thread safety
        object mSyncObj = new object(); 

        //callback delegate for callers to get notification of file transfer terminations
        TransferProgressChangedDelegate transferProgressChangedDelegate;


        //RPC

        ChannelFactory<IFileTransferService> mFileTransferChannelFactory;
        /// <summary>
        /// Stays null until ConnectToServer succeeds, and is set back to null by DisconnectAll.
        /// </summary>
        IFileTransferService mFileTransferServiceProxy;

        /// <summary>
        /// Does not connect; ConnectToServer must be called separately.
        /// </summary>
        public FileTransferClient()
        {
            uploadedFiles = new List<UploadedFile>();
            mProgressQueue = new Queue<ProgressMessage>();
        }

        /// <summary>
        /// Clears the upload list and closes any open channel when the instance is collected.
        /// </summary>
        ~FileTransferClient()
        {
            uploadedFiles.Clear();
            DisconnectAll();
        }

        #region ConnectDisconnect
        /// <summary>
        /// Always returns 0. Exceptions (a malformed address, a missing endpoint configuration) are
        /// only reported, so callers cannot learn of failure from the return value.
        /// </summary>
        public int ConnectToServer(string aServerRpcAddress, TimeSpan operationTimeout)
        {
            try
            {
                // Parsing throws UriFormatException on a malformed address, which the catch below
                // reports. It also exposes Host for the comparison with the machine name.
                Uri serverAddress = new Uri(aServerRpcAddress); //don't remove this parsing step!
                
                //Need to do this in order for file transfer to work on servers which user logged on transfers to. 
                if (serverAddress.Host.Equals(System.Net.Dns.GetHostName().ToLower()))
                {
                    serverAddress = new Uri(aServerRpcAddress.Replace(System.Net.Dns.GetHostName().ToLower(), "localhost"));
                }

                var serverEndpoint = new EndpointAddress(serverAddress);
                // The endpoint configuration name comes from the scheme. For example, "net.tcp"
                // selects "FileTransferService_NET.TCP" and "http" selects
                // "FileTransferService_HTTP".
                mFileTransferChannelFactory = new ChannelFactory<IFileTransferService>("FileTransferService_" + serverAddress.Scheme.ToUpper(), serverEndpoint);   
                // The channel is created first and then given the per-call timeout that every
                // later service call uses.
                mFileTransferServiceProxy = mFileTransferChannelFactory.CreateChannel(serverEndpoint);
                ((IContextChannel)mFileTransferServiceProxy).OperationTimeout = operationTimeout;
            }
            catch (Exception e)
            {
                NetDataLib.ClientWarningManager.get().reportException(e, "Exception when trying to ConnectToServer in FileTransferClient");

            }
            return 0;
        }
        #endregion

        #region DisconnectAll
        /// <summary>
        /// Closes the proxy and then the factory. Each is closed gracefully with a 3-second limit
        /// only when Opened, and aborted otherwise or if Close throws. Both fields end up null, so
        /// a second call does nothing.
        /// </summary>
        public void DisconnectAll()
        {
            if (mFileTransferServiceProxy != null)
            {
                var fileTransferServiceProxyAsIChannel = mFileTransferServiceProxy as IChannel;
                try
                {
                    if (fileTransferServiceProxyAsIChannel.State == CommunicationState.Opened)
                        fileTransferServiceProxyAsIChannel.Close(TimeSpan.FromMilliseconds(3000));
                    else
                        fileTransferServiceProxyAsIChannel.Abort();
                }
                catch (Exception e)
                {
                    NetDataLib.ClientWarningManager.get().reportException(e, "Exception when trying to close FileTransferServiceProxy");
                    fileTransferServiceProxyAsIChannel.Abort();
                }
            }
            mFileTransferServiceProxy = null;

            if (mFileTransferChannelFactory != null)
            {
                try
                {
                    if (mFileTransferChannelFactory.State == CommunicationState.Opened)
                        mFileTransferChannelFactory.Close(TimeSpan.FromMilliseconds(3000));
                    else
                        mFileTransferChannelFactory.Abort();
                }
                catch (Exception e)
                {
                    NetDataLib.ClientWarningManager.get().reportException(e, "Exception when trying to close FileTransferService DuplexChannelFactory.");
                    mFileTransferChannelFactory.Abort();
                }
            }
            mFileTransferChannelFactory = null;
        }
        #endregion

        #region Blocking, synchronous

        /// <summary>
        /// Blocks until the upload finishes. No completion callback is used, and the result is only
        /// the return value.
        /// </summary>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            return UploadFileWorker(localFileName, remoteFileName, null, null);
        }
        #endregion

        #region Non-blocking, asynchronous
        public delegate void FileTransferCompleteDelegate(string file, object data, bool success);

        /// <summary>
        /// Returns immediately. The outcome reaches the caller only through transferComplete, which
        /// receives data back unchanged.
        /// </summary>
        public void UploadFile(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            var delegateVar = new UploadFileWorkerDelegate(UploadFileWorker);
            delegateVar.BeginInvoke(localFileName, remoteFileName, transferComplete, data, null, null);
        }

        public delegate bool UploadFileWorkerDelegate(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data);

        /// <summary>
        /// Returns false without retrying when the local file is missing. It retries the whole
        /// upload, rehashing the file each time, whenever an attempt throws.
        /// </summary>
        public bool UploadFileWorker(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            for (int i = 0; i < fileTransferTries; i++)
            {
                try
                {
                    
                    // The lock is held during network calls too, so a slow upload delays every
                    // other transfer on this instance.
                    lock (mSyncObj)
                    {
                        // A missing file returns immediately, with no retry and no completion
                        // callback.
                        if (!File.Exists(localFileName))
                        {
                            return false;
                        }

                        var localFileInfo = new FileInfo(localFileName);

                        RemoteFileInfo remoteFileInfo = new RemoteFileInfo();
                        remoteFileInfo.FileName = remoteFileName;
                        remoteFileInfo.Length = localFileInfo.Length;
                        remoteFileInfo.LastWriteTime =  File.GetLastWriteTime(localFileName);;
                        remoteFileInfo.checksumPrinciple = ChecksumPrinciple.MD5;
                        UploadedFile f = new UploadedFile();
                        // This is the key later matched by DownloadFileWorker: the text after the
                        // last backslash, in lower case. For example, "Data\\Sub\\Report.TXT"
                        // gives "report.txt"; forward slashes are not split.
                        f.FileName = remoteFileInfo.FileName.Substring(remoteFileInfo.FileName.LastIndexOf("\\") + 1).ToLower();
                        f.Length = remoteFileInfo.Length;
                        // A file with the same name and length is recorded once. The same name
                        // with a new length adds a second entry, and download lookups take the
                        // first match.
                        if (!uploadedFiles.Contains(f))
                        {
                            uploadedFiles.Add(f);
                        }

                        // Opened with 64 KB buffering and FileShare.Read, so other readers may
                        // keep the file open during the upload.
                        FileStream filestream = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 64 * 1024);

                        if (remoteFileInfo.checksumPrinciple == ChecksumPrinciple.MD5)
                        {
                            var hashProvider = MD5.Create();
                            // Hashing reads the stream to its end, so the position must return to
                            // 0 before the same stream is sent.
                            remoteFileInfo.checksum = hashProvider.ComputeHash(filestream);
                            hashProvider.Clear();

                            filestream.Position = 0;
                        }
                        // The wrapper raises ProgressChanged as the service reads the stream, and
                        // UploadProgressChanged turns each event into a progress message.
                        Stream remoteStream = new StreamWithProgress(filestream);
                        ((StreamWithProgress)remoteStream).ProgressChanged +=
                            new EventHandler<StreamWithProgress.ProgressChangedEventArgs>(UploadProgressChanged);

                        // A single tries counter is shared by the retransmit path and the wait
                        // path, so waiting polls and resends count against each other's limits.
                        for (int tries = 0; ; )
                        {
                            // The metadata handshake is repeated on every pass, including before
                            // each resend.
                            UploadResult result = mFileTransferServiceProxy.UploadFile(remoteFileInfo);

                            if (result.GoAhead)
                            {
                                StreamResult receivingResult = mFileTransferServiceProxy.SetUploadStream(remoteStream);

                                // FAIL throws at once. RETRANSMIT rewinds the file and resends
                                // until tries exceeds 3. From 0 that allows five sends: tries
                                // reaches 4 after the fourth RETRANSMIT, and the fifth RETRANSMIT
                                // throws.
                                if (receivingResult == StreamResult.OK)
                                    break;
                                else if (tries > 3 || receivingResult == StreamResult.FAIL)
                                    throw new IOException("Failed to transfer with correct checksum");

                                ++tries;
                                filestream.Position = 0;
                            }
                            else if (result.WaitAndTryAgain) //File exists, size is 0, or client wants unimportant files.
                            {
                                // The server asked the client to wait. The client polls every 100
                                // ms and gives up once tries exceeds 200, which is roughly 20
                                // seconds if no resends were counted.
                                if (tries > 200)
                                    throw new TimeoutException("Server not responding");

                                ++tries;
                                Thread.Sleep(100);
                            }
                            else
                                throw new IOException("Server refused the upload");
                        }
                        filestream.Dispose();
                    }

                    // The success callback is invoked asynchronously after the lock is released.
                    if (transferComplete != null)
                    {
                        transferComplete.BeginInvoke(remoteFileName, data, true, null, null);
                    }
                    return true;

                }
                catch (Exception e)
                {
                    NetDataLib.ClientWarningManager.get().reportException(e, "Exception when trying to UploadFile in FileTransferClient: " + e.ToString());

                    // With bytes 0, AddProgressMessage only resets the throttle timer and queues
                    // nothing.
                    AddProgressMessage(TransferDirection.UPLOAD, remoteFileName, 0, 0);

                    if (transferComplete != null && i == fileTransferTries - 1)
                    {
                        // Called only after the last failed attempt, so one upload reports failure
                        // at most once.
                        transferComplete.BeginInvoke(remoteFileName, data,  false, null, null);
                    }
                    // The next attempt reopens the file and recomputes its checksum from scratch.
                    continue;
                }
            }
            // Reached only after every attempt has thrown.
            return false;   
        }

        public void UploadProgressChanged(object sender, StreamWithProgress.ProgressChangedEventArgs args)
        {

            StreamWithProgress stream = (StreamWithProgress)sender;
            // Reports progress under the name of the wrapped stream's file rather than under
            // remoteFileName.
            AddProgressMessage(TransferDirection.UPLOAD, stream.file.Name, args.BytesRead, args.Length);
        }
        #endregion

        #region Blocking, synchronous

        /// <summary>
        /// Blocks until the download finishes, without a completion callback.
        /// </summary>
        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            return DownloadFileWorker(remoteFileName, localFileName, null, null);
        }
        #endregion

        #region Non-blocking, asynchronously
        /// <summary>
        /// Returns immediately; the outcome arrives only through transferComplete.
        /// </summary>
        public void DownloadFile(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            var delegateVar = new DownloadFileWorkerDelegate(DownloadFileWorker);

            delegateVar.BeginInvoke(remoteFileName, localFileName, transferComplete, data, null, null);
        }

        public delegate bool DownloadFileWorkerDelegate(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data);

        /// <summary>
        /// Makes sure the target folder exists, describes any local copy to the server, and deletes
        /// that copy if the server says it differs. It then streams the file into a new local file
        /// and stamps it with the server's write time. Only exceptions cause another attempt; a
        /// false result from inside the lock is returned directly.
        /// </summary>
        public bool DownloadFileWorker(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            for (int i = 0; i < fileTransferTries; i++)
            {
                try
                {
                    lock (mSyncObj)
                    {
                        string dir = Path.GetDirectoryName(localFileName);
                        // GetDirectoryName gives an empty string for a bare file name, and no
                        // folder is created in that case.
                        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }

                        DownloadRequest downloadRequest = new DownloadRequest();
                        downloadRequest.FileName = remoteFileName;
                        // The local copy is described by size, time and MD5 so the server can tell
                        // whether it already matches.
                        if (File.Exists(localFileName))
                        {
                            FileInfo fi = new FileInfo(localFileName);
                            downloadRequest.Length = fi.Length;
                            downloadRequest.LastWriteTime = fi.LastWriteTime;
                            downloadRequest.checksumPrinciple = ChecksumPrinciple.MD5;
                            using (var file = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 64 * 1024))
                            {
                                var hashProvider = MD5.Create();
                                downloadRequest.checksum = hashProvider.ComputeHash(file);
                                hashProvider.Clear();
                            }
                        }
                        else
                        {
                            // Without a local copy, no checksum is sent. The length comes from an
                            // earlier upload with the same base name, or stays at its default
                            // otherwise.
                            downloadRequest.checksumPrinciple = ChecksumPrinciple.None;
                            downloadRequest.checksum = null;
                            string fileN = downloadRequest.FileName.Substring(downloadRequest.FileName.LastIndexOf("\\") + 1).ToLower();

                            foreach(UploadedFile upload in uploadedFiles)
                            {
                                if (upload.FileName == fileN)
                                {
                                    downloadRequest.Length = upload.Length;
                                    break;
                                }
                            }
                            downloadRequest.LastWriteTime = DateTime.Now;
                        }

                        DownloadResult downloadResult = mFileTransferServiceProxy.DownloadFile(downloadRequest);

                        // True means the server judged the local copy current, so no data is
                        // fetched and the method returns true.
                        bool haveGotTheCorrectFile = downloadResult.ProbablySameAsRequestedFile;

                        if (File.Exists(localFileName) && !haveGotTheCorrectFile)
                        {
                            // The stale copy must be removed first, because the FileMode.CreateNew
                            // below throws IOException if the file exists.
                            File.Delete(localFileName);
                        }

                        // The server's length becomes the total shown in progress reports.
                        downloadRequest.Length = downloadResult.mLength;

                        bool transferedWithCorrectChecksum = true;
                        if (!haveGotTheCorrectFile)
                        {
                            int maxTries = 3;
                            // With tryChecksum false, the first pass sets
                            // transferedWithCorrectChecksum to true and the loop ends after one
                            // download.
                            bool tryChecksum = false;
                            transferedWithCorrectChecksum = false;

                            while (!transferedWithCorrectChecksum && maxTries > 0)
                            {
                                using (FileStream fileStream = new FileStream(localFileName, FileMode.CreateNew, FileAccess.Write))
                                {

                                    long downloadedBytes = 0;
                                    int bufferSize = 64 * 1024;
                                    byte[] buffer = new byte[bufferSize];

                                    using (Stream remoteStream = mFileTransferServiceProxy.GetDownloadStream(downloadRequest.FileName))
                                    {
                                        while (true)
                                        {
                                            // Reads until the stream returns 0. Each chunk is
                                            // flushed and counted toward progress.
                                            int bytesRead = remoteStream.Read(buffer, 0, bufferSize);
                                            if (bytesRead == 0)
                                                break;

                                            fileStream.Write(buffer, 0, bytesRead);
                                            fileStream.Flush();

                                            downloadedBytes += bytesRead;
                                            AddProgressMessage(TransferDirection.DOWNLOAD, localFileName, downloadedBytes, downloadRequest.Length);
                                        }
                                    }
                                    fileStream.Dispose();
                                    fileStream.Close();
                                }
                                // Each verification uses up one of maxTries. An IOException
                                // deletes the file so that the next CreateNew pass can succeed.
                                if (tryChecksum)
                                {
                                    maxTries--;
                                    try
                                    {
                                        using (FileStream inFileStream = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 64 * 1024))
                                        {
                                            var hashProvider = MD5.Create();
                                            var checksum = hashProvider.ComputeHash(inFileStream);
                                            hashProvider.Clear();

                                            transferedWithCorrectChecksum = FileTransferService.EqualCheckSums(checksum, downloadRequest.checksum);
                                        }
                                    }
                                    catch (IOException) //deletefile
                                    {
                                        if (File.Exists(localFileName))
                                            File.Delete(localFileName);
                                        transferedWithCorrectChecksum = false;
                                    }
                                }
                                else
                                    transferedWithCorrectChecksum = true;
                            }
                            // Takes the server's write time, so the next request describes this
                            // copy with that time.
                            if (transferedWithCorrectChecksum)
                                File.SetLastWriteTime(localFileName, downloadResult.LastWriteTime);
                        }
                        if (transferedWithCorrectChecksum && transferComplete != null)
                        {
                            transferComplete.BeginInvoke(remoteFileName, data, true, null, null);
                        }
                        // Returns from inside the lock and the retry loop, so a false result here
                        // is not retried.
                        return transferedWithCorrectChecksum;
                    }
                }
                catch (Exception e)
                {
                    // Joins the messages of the whole inner-exception chain. For example, outer
                    // "A" with inner "B" gives "A", a newline, then "B".
                    Exception inner = e.InnerException;
                    string errMsg = e.Message;
                    while (inner != null)
                    {
                        errMsg += Environment.NewLine + inner.Message;
                        inner = inner.InnerException;

                    }
                    NetDataLib.ClientWarningManager.get().reportException(e, "Exception when trying to DownloadFile in FileTransferClient." + Environment.NewLine +
                                                                                        "Local file name: " + localFileName + Environment.NewLine +
                                                                                                " Remote file name: " + remoteFileName + Environment.NewLine +
                                                                                                "Exception: " + errMsg);

                    //remove incomplete downloaded file
                    try
                    {
                        // Removes the partial file so the next attempt's FileMode.CreateNew does
                        // not fail.
                        if (File.Exists(localFileName))
                        {
                            File.Delete(localFileName);
                        }
                    }
                    catch (Exception a)
                    {
                        NetDataLib.ClientWarningManager.get().reportException(a, "Exception when trying to delete file after fail in FileTransferClient.");
                    }

                    // Bytes 0 only resets the throttle timer.
                    AddProgressMessage(TransferDirection.DOWNLOAD, remoteFileName, 0, 0);
                }

                // Runs only after the last failed attempt, so a caller gets at most one failure
                // callback.
                if (transferComplete != null && i == fileTransferTries - 1)
                {
                    transferComplete.BeginInvoke(remoteFileName, data, false, null, null);
                }
            }

            // Reached only after every attempt has thrown.
            return false;
        }
        #endregion

        /// <summary>
        /// Passes the call straight to the server, with no retry and no catch, so faults reach the
        /// caller.
        /// </summary>
        public bool RenameFile(string name, string newName)
        {
            return mFileTransferServiceProxy.RenameFile(name, newName);
        }



        /// <summary>
        /// Takes one message per pass under the lock and invokes the callback outside it. The
        /// thread stops once the queue is empty after a callback.
        /// </summary>
        private void DoProgressReporting()
        {
            ProgressMessage qm;
            while(mProgressReporterIsRunning)
            {
                qm = null;

                lock (mProgressSyncObj)
                {
                    if (mProgressQueue.Count > 0)
                    {
                        qm = mProgressQueue.Dequeue();
                    }
                }

                //could be placed inside lock, to ensure that all callbacks will occur before transfer is complete, but leave it to client. (Deadlock risk.)
                if (qm != null && transferProgressChangedDelegate != null)
                {
                    transferProgressChangedDelegate(qm.direction, qm.fileName, qm.bytes, qm.length);
                }
                lock (mProgressSyncObj)
                {
                    // The flag is cleared under the same lock that AddProgressMessage uses, so a
                    // message enqueued afterwards starts a new reporter thread.
                    mProgressReporterIsRunning = mProgressQueue.Count > 0;
                }
            }
        }

        /// <summary>
        /// Does nothing when no callback is set. Bytes 0 only resets the timer. Otherwise a message
        /// is queued when more than 500 ms have passed or when bytes reach length. With chunks
        /// every 100 ms, the sixth chunk is the first past 500 ms, so about one chunk in six is
        /// reported, plus the final one.
        /// </summary>
        private void AddProgressMessage(TransferDirection direction, string fileName, long bytes, long length)
        {
            if (transferProgressChangedDelegate != null)
            {
                if (bytes == 0) { mLastProgressReport = DateTime.Now; return; } //always show first and only if a new progress message has been recieved after the last one. 
                if ((DateTime.Now - mLastProgressReport).TotalMilliseconds > 500 || bytes >= length)
                {
                    mLastProgressReport = DateTime.Now;
                    var qm = new ProgressMessage();
                    qm.direction = direction;
                    qm.fileName = fileName;
                    qm.bytes = bytes;
                    qm.length = length;

                    lock(mProgressSyncObj)
                    {
                        mProgressQueue.Enqueue(qm);
                        // Starts the reporter only when none is running; this check and the
                        // enqueue share one lock.
                        if (!mProgressReporterIsRunning) //start task if not started
                        {
                            mProgressReporterIsRunning = true;
                            mProgressReporter = new Thread(DoProgressReporting);
                            mProgressReporter.Name = "FileTransferClient_ProgressReporter";
                            mProgressReporter.Start();
                        }
                    }
                }
            }
        }
    }

}
