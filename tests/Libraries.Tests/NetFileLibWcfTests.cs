/*
 * Exercises FileTransferClient uploads and downloads against a file service on a local HTTP port,
 * and against a second service that always asks for the stream again. xUnit builds a new instance
 * for each test, so the constructor starts the host and connects. Dispose disconnects, closes the
 * host and deletes the work folder. Test files come from LocalFile, whose seed lets two files of
 * equal length differ in content.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NetFileLib.Wcf;
using NetFileLib.Wcf.Client;
using SapsServer;
using Xunit;

// NetFileLibWcf (010): the file-transfer client against the stand-in file service (stubs/SapsServer) on
// http://127.0.0.1:47720 (streamed basicHttp; endpoint in tests/Libraries.Tests/App.config), and against a
// service that never accepts the checksum on 127.0.0.1:47721.
public class NetFileLibWcfTests : IDisposable
{
    const string Address = "http://127.0.0.1:47720/SapsServices/FileTransferService/Binary";

    /// <summary>
    /// A unique folder for each instance keeps repeated runs apart.
    /// </summary>
    readonly string mWork = Path.Combine(Path.GetTempPath(), "NetFileLibWcfTests." + Guid.NewGuid().ToString("N"));
    readonly FileService mService;
    readonly ServiceHost mHost;
    readonly FileTransferClient mClient = new FileTransferClient();

    public NetFileLibWcfTests()
    {
        mService = new FileService(Path.Combine(mWork, "server"));
        mHost = ServerHost.StartFileService(mService, 47720);
        mClient.ConnectToServer(Address, TimeSpan.FromSeconds(10));
    }

    public void Dispose()
    {
        mClient.DisconnectAll();
        mHost.Close();
        Directory.Delete(mWork, true);
    }

    /// <summary>
    /// Byte i is i*seed cut to 8 bits; seed 3 gives 0, 3, 6 and so on, wrapping after 255.
    /// </summary>
    string LocalFile(string name, int length, int seed)
    {
        string path = Path.Combine(mWork, name);
        File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte)(i * seed)).ToArray());
        return path;
    }

    [Fact]
    public void UploadAndDownload_RoundTripTheFile()
    {
        string local = LocalFile("a.bin", 200000, 7);
        Assert.True(mClient.UploadFileAndWait(local, "Dir\\a.bin"));
        Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(mService.PathOf("Dir\\a.bin")));

        string copy = Path.Combine(mWork, "down", "a.bin");
        // The local folder "down" is not made beforehand, so the download has to create it.
        Assert.True(mClient.DownloadFileAndWait("Dir\\a.bin", copy));
        Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(copy));
        // The download gives the copy the server file's last-write time.
        Assert.Equal(File.GetLastWriteTime(mService.PathOf("Dir\\a.bin")), File.GetLastWriteTime(copy));
    }

    [Fact]
    public void Download_KeepsALocalCopyWithTheSameChecksum_AndReplacesOneThatDiffers()
    {
        string original = LocalFile("b.bin", 5000, 3);
        Assert.True(mClient.UploadFileAndWait(original, "b.bin"));
        // Same length and seed as the original, so the bytes and checksum match; the old date then
        // shows whether the file is rewritten.
        string copy = LocalFile("copy.bin", 5000, 3);
        var old = new DateTime(2001, 1, 1);
        File.SetLastWriteTime(copy, old);
        Assert.True(mClient.DownloadFileAndWait("b.bin", copy));
        Assert.Equal(old, File.GetLastWriteTime(copy)); // not sent again

        // Seed 5 differs from seed 3 at byte 1 (5 against 3) while the length stays 5000.
        LocalFile("copy.bin", 5000, 5); // same length, other content
        File.SetLastWriteTime(copy, old);
        Assert.True(mClient.DownloadFileAndWait("b.bin", copy));
        Assert.Equal(File.ReadAllBytes(original), File.ReadAllBytes(copy));
        Assert.NotEqual(old, File.GetLastWriteTime(copy));
    }

    [Fact]
    public void Upload_RefusedByTheServer_IsReportedAsFailed()
    {
        string local = LocalFile("c.bin", 100, 1);
        // A name that climbs out of the server folder is refused, and the waiting call reports
        // false.
        Assert.False(mClient.UploadFileAndWait(local, "..\\outside.bin"));
        var done = new ManualResetEvent(false);
        bool? success = null;
        // The callback form gets the same outcome; success stays null until the callback runs, so
        // False also proves it ran.
        mClient.UploadFile(local, "..\\outside.bin", (file, data, ok) => { success = ok; done.Set(); }, null);
        Assert.True(done.WaitOne(10000));
        Assert.False(success);
    }

    /// <summary>
    /// One instance serves all calls concurrently, so Streams is shared and counted with
    /// Interlocked.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    class ChecksumNeverMatches : IFileTransferService
    {
        public int Streams;
        public UploadResult UploadFile(RemoteFileInfo remoteFileInfo) { return new UploadResult { GoAhead = true }; }
        /// <summary>
        /// Reads the whole stream before answering RETRANSMIT, so the client's send completes every
        /// time.
        /// </summary>
        public StreamResult SetUploadStream(Stream remoteStream) { remoteStream.CopyTo(Stream.Null); Interlocked.Increment(ref Streams); return StreamResult.RETRANSMIT; }
        public DownloadResult DownloadFile(DownloadRequest request) { return new DownloadResult(); }
        public Stream GetDownloadStream(string filename) { return new MemoryStream(); }
        public bool RenameFile(string name, string newName) { return false; }
    }

    [Fact]
    public void Upload_WithAChecksumMismatch_IsSentAgain_ThenFails()
    {
        var service = new ChecksumNeverMatches();
        var host = new ServiceHost(service);
        // Uses the same streamed basicHttp binding as the main service so the client can talk to
        // it unchanged.
        host.AddServiceEndpoint(typeof(IFileTransferService), new BasicHttpBinding { TransferMode = TransferMode.Streamed }, "http://127.0.0.1:47721/SapsServices/FileTransferService/Binary");
        host.Open();
        try
        {
            var client = new FileTransferClient();
            client.ConnectToServer("http://127.0.0.1:47721/SapsServices/FileTransferService/Binary", TimeSpan.FromSeconds(10));
            Assert.False(client.UploadFileAndWait(LocalFile("d.bin", 1000, 9), "d.bin"));
            Assert.Equal(3 * 5, service.Streams); // 5 streams per try, 3 tries
            client.DisconnectAll();
        }
        finally
        {
            host.Close();
        }
    }
}
