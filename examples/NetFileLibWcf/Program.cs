// NetFileLibWcf example: starts the stand-in file-transfer service on 127.0.0.1, uploads a file, downloads it
// again and compares the two.
using System;
using System.IO;
using System.Linq;
using NetFileLib.Wcf.Client;
using SapsServer;

/// <summary>
/// Runs an upload and download round trip against a file service hosted in the same process. It
/// writes a 300000-byte file under a fresh temp folder, uploads it to a relative server path,
/// downloads it to a second place and compares the bytes. Then it tries a repeat download, a rename
/// and an upload whose path climbs out of the server folder; the host is started before
/// ConnectToServer and closed after DisconnectAll.
/// </summary>
class Program
{
    static int Main()
    {
        const string address = "http://127.0.0.1:15023/SapsServices/FileTransferService/Binary";
        string work = Path.Combine(Path.GetTempPath(), "NetFileLibWcf.Example");
        // Deleting the previous run's folder means each run starts with no server files and no
        // stale downloaded copy.
        if (Directory.Exists(work))
            Directory.Delete(work, true);
        var server = new FileService(Path.Combine(work, "server"));
        var host = ServerHost.StartFileService(server, 15023);
        Console.WriteLine("stand-in file-transfer service at " + address);

        string local = Path.Combine(work, "scenario.xml");
        // Each byte is i*7 cut to 8 bits, so i = 40 gives 280, which is stored as 24, and the
        // content is not one repeated value.
        File.WriteAllBytes(local, Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray());

        var client = new FileTransferClient();
        client.SetTransferProgressCallback((direction, file, bytes, length) => Console.WriteLine("  progress " + direction + " " + Path.GetFileName(file) + ": " + bytes + "/" + length));
        client.ConnectToServer(address, TimeSpan.FromSeconds(20));

        bool uploaded = client.UploadFileAndWait(local, "Scenarios\\scenario.xml");
        Console.WriteLine("UploadFileAndWait: " + uploaded + ", stored on the server: " + File.Exists(server.PathOf("Scenarios\\scenario.xml")));

        string copy = Path.Combine(work, "download", "scenario.xml");
        bool downloaded = client.DownloadFileAndWait("Scenarios\\scenario.xml", copy);
        bool same = File.ReadAllBytes(local).SequenceEqual(File.ReadAllBytes(copy));
        Console.WriteLine("DownloadFileAndWait: " + downloaded + ", " + new FileInfo(copy).Length + " bytes, same as the original: " + same);

        Console.WriteLine("DownloadFileAndWait again (copy is up to date, nothing sent): " + client.DownloadFileAndWait("Scenarios\\scenario.xml", copy));
        Console.WriteLine("RenameFile: " + client.RenameFile("Scenarios\\scenario.xml", "Scenarios\\renamed.xml"));
        Console.WriteLine("UploadFileAndWait outside the server's folder (refused): " + client.UploadFileAndWait(local, "..\\outside.xml"));

        client.DisconnectAll();
        host.Close();
        Console.WriteLine("done");
        // Only the first upload, the download and the byte comparison decide the exit code; the
        // last three calls are just printed.
        return uploaded && downloaded && same ? 0 : 1;
    }
}
