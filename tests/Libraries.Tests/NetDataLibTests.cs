/*
 * Tests the data library in two ways. Process-wide facades (ServerFacade, ClientFacade,
 * ExceptionHandlingClient, ClientWarningManager) are driven over loopback sockets, while
 * DataTransmitJob, the frame builders and the serializers are called directly with hand-built
 * packets. Small helpers build a packet with a fixed three-byte payload, write and read int
 * payloads, pick an unused port and poll a condition until a deadline. The jobs tests send real
 * traffic between a send job and a receive job. The rules tests pin down the frame layout, the
 * version and order checks, resending and the choice of formatter. The facades are shared
 * singletons, so tests that add jobs delete them again afterwards, mostly in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using Xunit;

// NetDataLib (003). Addresses and ports come from tests/Libraries.Tests/App.config (loopback only).
public class NetDataLibTests
{
    /// <summary>
    /// Polls every 20 ms until the condition holds or about ms milliseconds of sleeping have
    /// passed, then evaluates it once more so the result reflects the final state. With the default
    /// 5000 that is at most 250 sleeps. The condition runs on every poll, so callers use it for
    /// side effects such as asking again for alive data.
    /// </summary>
    static bool WaitFor(Func<bool> condition, int ms = 5000)
    {
        // Only sleep time is counted, not the time spent in condition(), so real elapsed time can
        // exceed ms.
        for (int waited = 0; !condition() && waited < ms; waited += 20) Thread.Sleep(20);
        return condition();
    }

    /// <summary>
    /// Used as the fetch delegate of send jobs. It fills the contents with one serialized int,
    /// under the name "SP" and the type PAR, the same shape Packet builds, and returns 0.
    /// </summary>
    static long FetchInt(ref ContentsData contents, int value)
    {
        MemoryStream stream = new MemoryStream();
        DataSerialization.PushIntOntoStream(stream, value);
        contents.mName = "SP";
        contents.mType = ContentsType.PAR;
        contents.SetBinary(stream.ToArray());
        return 0;
    }

    /// <summary>
    /// Reverse of FetchInt: reads the first int from the packet's binary contents; the success flag
    /// of GetIntFromStream is not checked.
    /// </summary>
    static int ReadInt(DataPacket packet)
    {
        int value;
        DataSerialization.GetIntFromStream(new MemoryStream(packet.mContentsData.GetBinary()), out value);
        return value;
    }

    // A port that is free now, so concurrent test runs do not share data links.
    static int FreePort()
    {
        // Binding to port 0 lets the operating system choose the port. The socket is closed when
        // this returns, so the port is not reserved for the later bind, only unused at this
        // moment.
        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            socket.Bind(new IPEndPoint(IPAddress.Any, 0));
            return ((IPEndPoint)socket.LocalEndPoint).Port;
        }
    }

    static ServerFacade StartServer()
    {
        // Gets the server facade and sets mReadyToSend before tests add send jobs or wait for its
        // alive data.
        ServerFacade server = ServerFacade.sGet();
        server.mReadyToSend = true;
        return server;
    }

    /// <summary>
    /// sendCounter feeds the order check and total feeds the sorting in the async test. With
    /// orderIsCritical false the packet still waits for a restart while a reset is pending, as
    /// OrderCheck shows with counter 7. Round-trip tests compare against the payload {1, 2, 3}.
    /// </summary>
    internal static DataPacket Packet(string job, long sendCounter, long total = 0, bool orderIsCritical = true)
    {
        DataPacket packet = new DataPacket();
        packet.mSenderId = "sender";
        packet.mJobData = new JobData { mName = job, mSendCounter = sendCounter, mJobsTotalCounter = total };
        packet.mContentsData = new ContentsData { mName = "SP", mType = ContentsType.PAR, mOrderIsCritical = orderIsCritical };
        packet.mContentsData.SetBinary(new byte[] { 1, 2, 3 });
        return packet;
    }

    // Serializes a packet in an application domain whose config has the given dataPacketFormatter setting.
    public class FormatterProbe : MarshalByRefObject
    {
        /// <summary>
        /// Deriving from MarshalByRefObject makes this call run inside the other domain, so it
        /// reads that domain's config; only the byte array comes back.
        /// </summary>
        public byte[] Serialize() { return DataSerialization.SerializePacket(Packet("FMT", 3, 4)); }
    }

    /// <summary>
    /// The setting is read from a domain's configuration file, so each value needs a new AppDomain
    /// whose ConfigurationFile is a temporary file holding only that appSettings entry. With null,
    /// appSettings is left empty.
    /// </summary>
    static byte[] SerializeWithSetting(string dataPacketFormatter)
    {
        string config = Path.GetTempFileName();
        File.WriteAllText(config, "<configuration><appSettings>" + (dataPacketFormatter == null ? "" :
            "<add key=\"dataPacketFormatter\" value=\"" + dataPacketFormatter + "\" />") + "</appSettings></configuration>");
        AppDomain domain = AppDomain.CreateDomain("formatter", null,
            new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        try
        {
            // ApplicationBase is the test directory, so the new domain can load this assembly and
            // hand back a proxy to the probe.
            return ((FormatterProbe)domain.CreateInstanceAndUnwrap(typeof(FormatterProbe).Assembly.FullName, typeof(FormatterProbe).FullName)).Serialize();
        }
        finally
        {
            // The domain is unloaded first, then its config file is deleted; both run even if
            // serializing throws.
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }

    // --- jobs ---

    [Fact]
    public void Discovery_ClientFindsServerByItsAliveData()
    {
        // Starting the server makes it answer alive requests. The request is sent again on every
        // poll until the server's name appears among entries newer than mServerAliveObsolescence.
        StartServer();
        ClientFacade client = ClientFacade.sGet();
        Assert.True(WaitFor(() =>
        {
            client.RequestAliveData();
            return client.GetServerAliveNamesNoOlderThan(ClientFacade.mServerAliveObsolescence).Contains("testmanikin");
        }));
        List<AliveData> all = client.GetServerAliveInfo();
        AliveData alive;
        lock (all) alive = all.First(a => a.mSender == "testmanikin"); // the live list, locked as ClientFacade locks it
        Assert.Equal("127.0.0.1", alive.mIP);
        // mRev carries the server assembly's version as a string.
        Assert.Equal(typeof(ServerFacade).Assembly.GetName().Version.ToString(), alive.mRev);
        // the name is matched whatever its letter case
        Assert.Equal("testmanikin", client.GetServerAliveInfoByNameOrIp("TestManikin").mSender);
        // Filtering alive data by age and name also ignores letter case.
        Assert.NotEmpty(client.GetServerAliveDataNoOlderThan(5000, "TESTMANIKIN"));
    }

    /// <summary>
    /// The fetch delegate increments next, so packets carry 101, 102, 103 and so on. The test needs
    /// at least three deliveries in strictly rising order, and then removes both jobs.
    /// </summary>
    [Theory]
    [InlineData("udp", "UDPJOB")]
    [InlineData("tcp", "TCPJOB")]
    public void SendJob_ReachesReceiveJob(string scheme, string jobName)
    {
        int port = FreePort();
        string serverUri = scheme + "://127.0.0.2:" + port + "/";
        string clientUri = scheme == "udp" ? "udp://127.0.0.1:" + port + "/" : serverUri;
        ServerFacade server = StartServer();
        int next = 100;
        // Interlocked.Increment gives each fetch a distinct value even if fetches run on another
        // thread than the test.
        DataTransmitJob sendJob = server.AddSendJob(jobName, serverUri, null, (ref ContentsData c) => FetchInt(ref c, Interlocked.Increment(ref next)),
                                                    FormatterType.C1, false, 200, false, null);
        Assert.Same(sendJob, server.GetSendJob(jobName));
        List<int> received = new List<int>();
        DataTransmitJob receiveJob = ClientFacade.sGet().AddReceiveJob(clientUri, jobName, p => { lock (received) received.Add(ReadInt(p)); return 0; }, false, FormatterType.C1);
        // On a reported loss the send job of that name is told to resend next time;
        // Send_FullResend shows this restarts its counter at 0.
        receiveJob.mNotifyWhenPackageLoss = name => server.GetSendJob(name)?.ResendNextTime();
        try
        {
            Assert.True(WaitFor(() => { lock (received) return received.Count >= 3; }));
            lock (received)
                for (int i = 1; i < received.Count; i++) Assert.True(received[i] > received[i - 1]);
            Assert.Same(receiveJob, ClientFacade.sGet().GetJob(jobName));
            Assert.True(receiveJob.GetTotalNumberOfReceives() >= 3);
        }
        finally
        {
            // Deleting an existing job returns 0; the second delete of the same send job returns
            // -1 because it is gone.
            Assert.Equal(0, ClientFacade.sGet().DeleteFromReceiveJob(jobName));
            Assert.Equal(0, server.DeleteFromSendJob(jobName));
            Assert.Equal(-1, server.DeleteFromSendJob(jobName));
        }
    }

    [Fact]
    public void DataSerialization_StreamValuesRoundTrip()
    {
        MemoryStream stream = new MemoryStream();
        DataSerialization.PushBoolOntoStream(stream, true);
        DataSerialization.PushUShortOntoStream(stream, 65535);
        DataSerialization.PushIntOntoStream(stream, -7);
        DataSerialization.PushDoubleOntoStream(stream, 0.1);
        DataSerialization.PushStringOntoStream(stream, "Ä € x");
        stream.Position = 0;
        bool b; ushort u; int i; double d; string s;
        Assert.True(DataSerialization.GetBoolFromStream(stream, out b) && b);
        Assert.True(DataSerialization.GetUShortFromStream(stream, out u) && u == 65535);
        Assert.True(DataSerialization.GetIntFromStream(stream, out i) && i == -7);
        Assert.True(DataSerialization.GetDoubleFromStream(stream, out d));
        // The value that was read back must be compared with
        // IsDoubleSameWithinSerializedPrecision, not with plain equality.
        Assert.True(DataSerialization.IsDoubleSameWithinSerializedPrecision(0.1, d));
        Assert.NotEqual(0.1, d); // doubles travel as floats
        Assert.True(DataSerialization.GetStringFromStream(stream, out s) && s == "Ä € x");
        Assert.False(DataSerialization.GetIntFromStream(stream, out i)); // end of stream
    }

    [Fact]
    public void NetworkChange_KeepsTheAdvertisedLinkOfASendJobOnEveryAddress()
    {
        ServerFacade server = StartServer();
        string anyUri = "tcp://0.0.0.0:" + FreePort() + "/";
        Assert.NotNull(server.AddSendJob("ANYJOB", anyUri, null, (ref ContentsData c) => FetchInt(ref c, 1), FormatterType.C1, false, 200, false, null));
        try
        {
            Assert.Contains(anyUri, server.GetServerAliveData().mLink);
            server.ConfigureLinksOnNetworkChanges(true); // as when an interface comes or goes
            Assert.Contains(anyUri, server.GetServerAliveData().mLink);
        }
        finally
        {
            server.DeleteFromSendJob("ANYJOB");
        }
    }

    [Theory]
    [InlineData(FormatterType.XML)]
    [InlineData(FormatterType.BINARY)]
    public void AliveData_RoundTripsInItsFormatter(FormatterType formatter)
    {
        AliveData alive = new AliveData { mSender = "m1", mRev = "1.0.0.0", mRPC = "net.tcp://0.0.0.0:1/SapsServices", mLink = new List<string> { "udp://0.0.0.0:2/" }, ConnectBack = true };
        DataPacket packet = Packet("ALIVE", 0);
        // DeserializeAliveData takes only the packet, so the formatter used must be recorded in
        // mFormatterType before the bytes are set.
        packet.mContentsData.mFormatterType = formatter;
        packet.mContentsData.SetBinary(DataSerialization.SerializeAliveData(alive, formatter));
        AliveData back = DataSerialization.DeserializeAliveData(packet);
        Assert.Equal("m1", back.mSender);
        Assert.Equal("udp://0.0.0.0:2/", back.mLink.Single());
        Assert.True(back.ConnectBack);
    }

    [Fact]
    public void SoundExceptionAndCompressedPackets_RoundTrip()
    {
        // Sound data is serialized with no formatter argument and read straight from the bytes,
        // not from a packet.
        SoundData sound = DataSerialization.DeserializeSoundData(DataSerialization.SerializeSoundData(
            new SoundData { mSender = "m", mChannelStatus = new[] { new ChannelStatus { mName = "heart", mStatus = 3 } } }));
        Assert.Equal(3, sound.mChannelStatus[0].mStatus);

        // The destination contains '¤'; the test checks that it survives XML serialization
        // unchanged.
        ExceptionData ex = new ExceptionData { mDestination = "a¤b", mPriority = ExceptionData.prio_enum.Warning, mText = "t" };
        DataPacket exPacket = Packet("EXC", 0);
        exPacket.mContentsData.SetBinary(DataSerialization.SerializeExceptionData(ex, FormatterType.XML));
        ExceptionData exBack = DataSerialization.DeserializeExceptionData(exPacket);
        Assert.Equal("a¤b", exBack.mDestination);
        Assert.Equal(ExceptionData.prio_enum.Warning, exBack.mPriority);

        foreach (bool base64 in new[] { true, false })
        {
            // Each mode packs and unpacks with the same base64 flag; all job counters and the
            // payload must come back unchanged.
            DataPacket back = new CompressedDataPacket(Packet("JOB", 5, 9), base64).GetDataPacket(base64);
            Assert.Equal("JOB", back.mJobData.mName);
            Assert.Equal(5, back.mJobData.mSendCounter);
            Assert.Equal(9, back.mJobData.mJobsTotalCounter);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.mContentsData.GetBinary());
        }
    }

    [Fact]
    public void ExceptionReporting_GoesToServerWhileConnectedElseToLocalHandlers()
    {
        // sent collects what reaches the delegate given to Initialize, and local what reaches the
        // added handlers.
        List<string> sent = new List<string>(), local = new List<string>();
        ExceptionHandlingClient handling = ExceptionHandlingClient.sGet();
        handling.AddExceptionHandler(e => { local.Add(e.mText); return 0; });
        handling.Initialize(e => { sent.Add(e.mText); return 7; });
        Assert.True(handling.IsConnected());
        // While connected, SetException returns the delegate's result (7) and the local handler is
        // not called.
        Assert.Equal(7, handling.SetException(new ExceptionData { mText = "one" }));
        handling.ReportNetworkException();
        Assert.False(handling.IsConnected());
        // After ReportNetworkException, exceptions go to the local handlers and return 0.
        Assert.Equal(0, handling.SetException(new ExceptionData { mText = "two" }));
        // An exception with another destination reaches neither list, yet still returns 0.
        Assert.Equal(0, handling.SetException(new ExceptionData { mText = "other", mDestination = "someoneElse¤" }));
        Assert.Equal(new[] { "one" }, sent);
        Assert.Equal(new[] { "two" }, local);
        // a failed send is reported locally
        handling.Initialize(e => { throw new IOException(); });
        // When the send delegate throws, SetException returns -2 and hands the exception to the
        // local handlers instead.
        Assert.Equal(-2, handling.SetException(new ExceptionData { mText = "three" }));
        Assert.Contains("three", local);
        // Leaves the shared singleton disconnected for later tests.
        handling.ReportNetworkException();
    }

    [Fact]
    public void WarningLog_GetsReportedTraces()
    {
        // A Guid in the trace text picks out this run's log file among older ones in the shared
        // folder.
        string text = "trace " + Guid.NewGuid();
        ClientWarningManager.get().reportTrace(text);
        ClientWarningManager.get().reportException(new InvalidOperationException("boom"), "while testing");
        string folder = Path.Combine(Path.GetTempPath(), "SimSW", "Server", "Logs");
        // A file that throws IOException while being read counts as empty, so the poll goes on
        // instead of failing.
        Func<string> log = () => Directory.GetFiles(folder, "*.txt").Select(f => { try { return File.ReadAllText(f); } catch (IOException) { return ""; } })
                                                              .FirstOrDefault(t => t.Contains(text)) ?? "";
        Assert.True(WaitFor(() => log().Contains("while testing - InvalidOperationException: boom")));
        Assert.Contains("<Trace>", log());
        Assert.NotEmpty(Directory.GetFiles(folder, "*.xml"));
    }

    [Fact]
    public void ConnectionList_ListsTheServersRpcAddress()
    {
        ServerFacade server = StartServer();
        server.AddRpcUriAddress("net.tcp://localhost:15021/SapsServices/ManikinService/Binary");
        ClientFacade client = ClientFacade.sGet();
        // Polls until alive data from the server carries an RPC address, so the list is built from
        // current data.
        Assert.True(WaitFor(() => { client.RequestAliveData(); return client.GetServerAliveDataNoOlderThan(5000, "testmanikin").Any(a => a.mRPC != null); }));
        List<string> list = client.updateManikinConnectionList("testmanikin", null);
        Assert.Equal(new[] { "[WCF]  net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary" }, list);
        Assert.Equal(1, client.getNumConnectionEntries());
        Assert.Equal("", client.getConnectionDataUri(0));
        Assert.Null(client.getConnectionDataUri("udp"));
        // The one RPC entry gives an empty data URI at index 0, no URI for the udp scheme, and
        // index 0 as the best target.
        Assert.Equal(0, client.getBestTarget("testmanikin", null));
        // Parts separated by ';' are parsed; "no-ip" and the empty trailing part give no address,
        // leaving only loopback.
        Assert.Equal(new[] { IPAddress.Loopback }, client.getAvailableLocalIPFromString("127.0.0.1;no-ip;"));
        Assert.Equal("Good connection", client.getSignalStrengthDescription(-55));
        Assert.Equal("Very bad connection", client.getSignalStrengthDescription(-80));
    }

    [Fact]
    public void PingThread_PingsAndSortsHosts()
    {
        PingThread ping = new PingThread();
        // add takes a full URI or a bare host, and both are kept as the bare host, as the sorted
        // list below shows.
        ping.add("udp://127.0.0.1:47600/", IPAddress.Any);
        ping.add("127.0.0.2", IPAddress.Any);
        ping.Start();
        Assert.True(WaitFor(() => ping.mPingDone, 15000));
        Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, ping.pingOperations.Select(p => p.mHost).OrderBy(h => h));
        Assert.All(ping.pingOperations, p => Assert.InRange(p.mPing, 0, 1000));
        // pingOperations must already be sorted by mAccumulatedPing in rising order.
        Assert.Equal(ping.pingOperations.Select(p => p.mAccumulatedPing).OrderBy(v => v), ping.pingOperations.Select(p => p.mAccumulatedPing));
    }

    // --- rules ---

    [Fact]
    public void Frame_HasHeaderVersionSizeDataAndEot()
    {
        // Worked layout for 3 data bytes. Byte 0 is 0x02. The version's Major, Minor, Build and
        // Revision follow as Int32 values at offsets 1, 5, 9 and 13. The length 3 sits at offset
        // 17 and the data at 21 to 23. Four zero bytes and 0x04 close the frame, giving 1 + 16 + 4
        // + 3 + 5 = 29. BitConverter reads in the machine's byte order.
        Version version = typeof(SocketReceiver).Assembly.GetName().Version;
        byte[] frame = SocketReceiver.BuildPacketFrameFromData(new byte[] { 9, 8, 7 });
        Assert.Equal(1 + 16 + 4 + 3 + 5, frame.Length);
        Assert.Equal(0x02, frame[0]);
        Assert.Equal(new[] { version.Major, version.Minor, version.Build, version.Revision },
                     new[] { 1, 5, 9, 13 }.Select(o => BitConverter.ToInt32(frame, o)));
        Assert.Equal(3, BitConverter.ToInt32(frame, 17));
        Assert.Equal(new byte[] { 9, 8, 7, 0, 0, 0, 0, 0x04 }, frame.Skip(21));
        // The legacy frame starts with 0x01; with null data it is 26 bytes, the same overhead as
        // the current frame with no data.
        byte[] legacy = SocketReceiver.BuildLegacyPacketFrameFromData(null);
        Assert.Equal(26, legacy.Length);
        Assert.Equal(0x01, legacy[0]);
    }

    [Fact]
    public void TcpTransport_DeliversEachFramesDataExactly()
    {
        List<byte[]> received = new List<byte[]>();
        // The callback gets only the payload of each frame; the list is locked because it is
        // filled off the test thread.
        TcpServer server = new TcpServer((data, local, remote) => { lock (received) received.Add(data); });
        Uri uri = new Uri("tcp://127.0.0.1:" + FreePort() + "/");
        Assert.Equal(0, server.Connect(uri));
        NetDataLib.TcpClient client = new NetDataLib.TcpClient(null);
        Assert.Equal(0, client.Connect(uri, IPAddress.Loopback));
        try
        {
            Assert.True(WaitFor(() => client.IsReadyToSend()));
            // SendMessage returns the bytes written including the 26-byte frame overhead, so 3
            // data bytes give 29.
            Assert.Equal(26 + 3, client.SendMessage(new byte[] { 1, 2, 3 }));
            client.SendMessage(new byte[] { 4 });
            // 8192 - 26 = 8166 data bytes make a frame of exactly 8192 bytes.
            byte[] largest = Enumerable.Range(0, 8192 - 26).Select(i => (byte)i).ToArray(); // fills the default buffer with header and footer
            Assert.Equal(8192, client.SendMessage(largest));
            // The three messages go back to back on one stream, and each must arrive as its own
            // payload, in order and without frame bytes.
            Assert.True(WaitFor(() => { lock (received) return received.Count == 3; }));
            Assert.Equal(new byte[] { 1, 2, 3 }, received[0]);
            Assert.Equal(new byte[] { 4 }, received[1]);
            Assert.Equal(largest, received[2]);
        }
        finally
        {
            client.CloseConnection();
            server.CloseConnection();
        }
    }

    [Fact]
    public void TcpServer_AcceptEndsQuietlyOnceTheListeningSocketIsClosed()
    {
        // A listener with a pending BeginAccept is closed, which ends the accept; the test has no
        // assertion and passes only if the handler throws nothing.
        Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        listener.Listen(1);
        IAsyncResult accept = listener.BeginAccept(null, listener);
        listener.Close();
        new TcpServer(null).OnConnectRequestFromClient(accept); // as the pool thread calls it when the accept ends
    }

    [Fact]
    public void VersionCheck_DropsTheFirstFrameOfAnotherVersionThenStopsChecking()
    {
        List<byte[]> received = new List<byte[]>();
        UdpReceiver receiver = new UdpReceiver((data, local, remote) => { lock (received) received.Add(data); });
        int port = FreePort();
        Assert.Equal(0, receiver.Connect(new Uri("udp://127.0.0.1:" + port + "/"), IPAddress.Any));
        byte[] frame = SocketReceiver.BuildPacketFrameFromData(new byte[] { 42 });
        // Overwrites the four Major version bytes at offset 1.
        BitConverter.GetBytes(99).CopyTo(frame, 1); // major version 99
        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
        {
            IPEndPoint target = new IPEndPoint(IPAddress.Loopback, port);
            try
            {
                socket.SendTo(frame, target);
                // A fixed wait instead of WaitFor, because the check is that nothing arrives
                // within 300 ms.
                Thread.Sleep(300);
                lock (received) Assert.Empty(received);
                // The same frame sent again is delivered, so only the first frame of another
                // version is dropped.
                socket.SendTo(frame, target);
                Assert.True(WaitFor(() => { lock (received) return received.Count == 1; }));
                Assert.Equal(new byte[] { 42 }, received[0]);
            }
            finally
            {
                receiver.CloseConnection();
            }
        }
    }

    /// <summary>
    /// The final false argument makes Receive handle packets at once; the async test passes true
    /// and defers them to ProcessBufferedData. Trace: the packets with counters 0, 1 and the last 0
    /// are processed, two resets are asked (for 4 and for the gap at 3), and only one receive error
    /// is counted.
    /// </summary>
    [Fact]
    public void OrderCheck_DropsLostPacketsAndAsksForOneResetUntilCounterZero()
    {
        List<long> processed = new List<long>();
        List<string> resets = new List<string>();
        DataTransmitJob job = new DataTransmitJob("ORDER", null, null, p => { processed.Add(p.mJobData.mSendCounter); return 0; }, FormatterType.C1, false, -1, false);
        job.mNotifyWhenPackageLoss = resets.Add;

        job.Receive(Packet("ORDER", 4));          // nothing seen yet: reset asked, packet dropped
        Assert.Equal(new[] { "ORDER" }, resets);
        job.Receive(Packet("ORDER", 5));          // still resetting: dropped, no second request
        job.Receive(Packet("ORDER", 0));          // the restart packet
        job.Receive(Packet("ORDER", 1));
        job.Receive(Packet("ORDER", 1));          // smaller than expected: ignored
        job.Receive(Packet("ORDER", 3));          // 2 was lost: dropped, reset asked
        job.Receive(Packet("ORDER", 7, 0, false)); // not order critical: still waits for the restart
        job.Receive(Packet("ORDER", 0));
        Assert.Equal(new long[] { 0, 1, 0 }, processed);
        Assert.Equal(2, resets.Count);
        Assert.Equal(1, job.GetReceiveErrorCount());
    }

    [Fact]
    public void OrderCheck_GivesUpWaitingAfterTwentyErrors()
    {
        List<string> resets = new List<string>();
        DataTransmitJob job = new DataTransmitJob("LOSSY", null, null, p => 0, FormatterType.C1, false, -1, false);
        job.mNotifyWhenPackageLoss = resets.Add;
        job.Receive(Packet("LOSSY", 0));
        // Each round sends a 0 that ends the previous wait, then 2 + i (2, 3, ... 21), which skips
        // counter 1; that gives one gap error and one reset per round.
        for (int i = 0; i < 20; i++)
        {
            job.Receive(Packet("LOSSY", 0));            // a restart, then a gap
            job.Receive(Packet("LOSSY", 2 + i));
        }
        Assert.Equal(20, resets.Count);
        Assert.Equal(0, job.GetReceiveErrorCount());    // counted back to 0 after the 20th error
        Assert.Equal(20, job.GetTotalReceiveErrorCount());
        job.Receive(Packet("LOSSY", 5));                // no longer waiting: a new reset is asked
        Assert.Equal(21, resets.Count);
    }

    [Fact]
    public void Send_FullResendRestartsTheCounterAsSequential()
    {
        List<DataPacket> sent = new List<DataPacket>();
        // The sender delegate records each packet; the fetch delegate writes the int 1.
        DataTransmitJob job = new DataTransmitJob("SEND", p => { sent.Add(p); return 1; }, (ref ContentsData c) => FetchInt(ref c, 1), null, FormatterType.C1, true, -1, false);
        job.Send(false);
        job.Send(false);
        job.ResendNextTime();
        job.Send(false);
        // Counters run 0 and 1, and after ResendNextTime they start again at 0.
        Assert.Equal(new long[] { 0, 1, 0 }, sent.Select(p => p.mJobData.mSendCounter));
        // Regular sends use layout KV; the full resend uses SEQUENTIAL.
        Assert.Equal("KV,KV,SEQUENTIAL", string.Join(",", sent.Select(p => p.mContentsData.mLayoutKind)));
        // mJobsTotalCounter keeps rising across the restart of the send counter.
        Assert.True(sent[2].mJobData.mJobsTotalCounter > sent[1].mJobData.mJobsTotalCounter);
        // The sender id is set by the job to the server's name, not taken from a packet.
        Assert.Equal("testmanikin", sent[0].mSenderId);
        // A job without a send delegate returns -10 from SendRaw.
        Assert.Equal(-10, new DataTransmitJob("NOLINK", null, null, null, FormatterType.C1, true, -1, false).SendRaw(null));
    }

    [Fact]
    public void AsyncReceive_ProcessesBufferedPacketsInSendOrder()
    {
        List<long> processed = new List<long>();
        // The final argument true buffers received packets; nothing reaches the delegate until
        // ProcessBufferedData.
        DataTransmitJob job = new DataTransmitJob("ASYNC", null, null, p => { processed.Add(p.mJobData.mJobsTotalCounter); return 0; }, FormatterType.C1, false, -1, true);
        foreach (long total in new long[] { 30, 10, 20 })
            job.Receive(Packet("ASYNC", 0, total, false));
        Assert.Empty(processed);
        job.ProcessBufferedData();
        // Buffered packets come out sorted by mJobsTotalCounter: 30, 10, 20 become 10, 20, 30.
        Assert.Equal(new long[] { 10, 20, 30 }, processed);
    }

    [Theory]
    [InlineData(null, 1)]
    [InlineData("xml", 1)]
    [InlineData("binary", 0)]
    [InlineData("rawdatapacket", 4)]
    [InlineData("other", 1)]
    public void PacketFormatter_IsChosenByAppSettingAndNamedInTheFirstTwoBytes(string setting, int formatterId)
    {
        byte[] data = SerializeWithSetting(setting);
        // The first two bytes hold the formatter id, high byte first. Null, "xml" and the unknown
        // "other" give 1, "binary" gives 0 and "rawdatapacket" gives 4.
        Assert.Equal(formatterId, data[0] * 256 + data[1]);
        // This domain has its own setting, yet every case decodes, because DeserializePacket reads
        // the id from the bytes.
        DataPacket back = DataSerialization.DeserializePacket(data);
        Assert.Equal("FMT", back.mJobData.mName);
        Assert.Equal(3, back.mJobData.mSendCounter);
        Assert.Equal(4, back.mJobData.mJobsTotalCounter);
        Assert.Equal(ContentsType.PAR, back.mContentsData.mType);
        Assert.Equal(new byte[] { 1, 2, 3 }, back.mContentsData.GetBinary());
        // An unknown id (0x7F7F) gives null instead of throwing.
        Assert.Null(DataSerialization.DeserializePacket(new byte[] { 0x7F, 0x7F, 1 })); // unknown formatter
    }

    [Fact]
    public void Dispatch_FiltersContentsTypeAndMatchesJobNameIgnoringCase()
    {
        ClientFacade client = ClientFacade.sGet();
        List<ContentsType> received = new List<ContentsType>();
        client.AddReceiveJob("udp://127.0.0.1:" + FreePort() + "/", "FILTER", p => { received.Add(p.mContentsData.mType); return 0; }, false, FormatterType.C1);
        // The endpoints are arbitrary; ProcessReceivedData is called directly, so no socket is
        // involved.
        EndPoint local = new IPEndPoint(IPAddress.Loopback, 1), remote = new IPEndPoint(IPAddress.Loopback, 5);
        foreach (ContentsType type in new[] { ContentsType.RPC, ContentsType.PAR, ContentsType.BINARY, ContentsType.ALIVEDATA })
        {
            // The name "filter" in lower case still reaches the job "FILTER".
            DataPacket packet = Packet("filter", 0, 0, false);
            packet.mContentsData.mType = type;
            client.ProcessReceivedData(DataSerialization.SerializePacket(packet), local, remote);
        }
        // RPC packets are filtered out; PAR, BINARY and ALIVEDATA reach the job.
        Assert.Equal("PAR,BINARY,ALIVEDATA", string.Join(",", received));
        client.DeleteFromReceiveJob("FILTER");
    }

    [Fact]
    public void WarningBehaviour_UnknownNamesCountAsOnAndSettingsChangeKnownOnes()
    {
        WarningBehaviourCollection behaviours = new WarningBehaviourCollection();
        behaviours.AddBehaviour("Trace", true, true, true);
        string xml = WarningBehaviourData.ToString(new List<WarningBehaviourData> { new WarningBehaviourData("Trace", false, true, false), new WarningBehaviourData("Other", false, false, false) });
        // ChangeBehaviour parses the XML list and updates only the behaviours already added.
        behaviours.ChangeBehaviour(xml);
        Assert.False(behaviours.LogWarning("Trace"));
        Assert.True(behaviours.SendWarning("Trace"));
        Assert.False(behaviours.ShowWarning("Trace"));
        Assert.True(behaviours.LogWarning("Other")); // only known names change
        // "Other" was not added by ChangeBehaviour.
        Assert.Equal(1, behaviours.Count);
        // Malformed XML gives an empty list instead of an exception.
        Assert.Empty(WarningBehaviourData.FromString("<not xml"));
    }
}
