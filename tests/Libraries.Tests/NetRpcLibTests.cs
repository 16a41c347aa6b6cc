/*
 * Tests the RPC proxy against a ManikinService hosted in the test process. A shared Server fixture
 * starts the host on fixed ports and connects one proxy that the tests in the collection reuse.
 * Each test's constructor points the process-wide ExceptionHandlingClient at that proxy's
 * SetException, so client exceptions travel over RPC. Tests call proxy methods, drive the service
 * directly to push values or exceptions, and poll with WaitFor for effects that arrive later. A
 * few tests build their own proxies for polling, replacement and the unconnected defaults, and
 * disconnect the ones they connect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using NetRpcLib;
using NetRpcLib.Wcf.Client;
using SapsServer;
using Xunit;

// NetRpcLib (013): the manikin-server proxy against the stand-in service (stubs/SapsServer) on 127.0.0.1:47710
// (push, net.tcp) and 127.0.0.1:15020 (polling, http; the port is fixed in the proxy). Endpoints and timeouts:
// tests/Libraries.Tests/App.config. Run apart from the other classes, as the proxy drives the process-wide
// ExceptionHandlingClient and ClientFacade.
[CollectionDefinition("NetRpc", DisableParallelization = true)]
public class NetRpcCollection : ICollectionFixture<NetRpcLibTests.Server> { }

[Collection("NetRpc")]
public class NetRpcLibTests
{
    const string Address = "net.tcp://127.0.0.1:47710/SapsServices/ManikinService/Binary";

    /// <summary>
    /// xUnit creates this once for the collection and disposes it after its last test. Dispose
    /// disconnects the proxy before the host closes.
    /// </summary>
    public class Server : IDisposable
    {
        public readonly ManikinService Service = new ManikinService();
        public readonly ServiceHost Host;
        public readonly SapsManikinProxy Proxy = new SapsManikinProxy();

        public Server()
        {
            // Seeds one infusion drug with index 3, which the operations test gives, changes and
            // ends.
            Service.Drugs = new[] { new DrugAdminInfo { indexKey = 3, drugDisplayName = "Oxytocin", adminType = AdminType.INFUSION, defaultValue = new UnitValue() } };
            // The ports match Address (47710) and the fixed polling port (15020).
            Host = ServerHost.StartManikinService(Service, 47710, 15020);
            Assert.Equal(0, Proxy.ConnectToServer(Address, ClientType.Unspecified));
        }

        public void Dispose()
        {
            Proxy.DisconnectAll();
            Host.Close();
        }
    }

    readonly Server mServer;
    readonly SapsManikinProxy mProxy;

    public NetRpcLibTests(Server aServer)
    {
        mServer = aServer;
        mProxy = aServer.Proxy;
        // Runs for each test, so the exception hook points at this proxy again and is connected,
        // even if an earlier test disconnected it or installed another delegate.
        ExceptionHandlingClient.sGet().Initialize(mProxy.SetException);
    }

    static bool WaitFor(Func<bool> condition, int ms = 5000)
    {
        for (int waited = 0; !condition() && waited < ms; waited += 20) Thread.Sleep(20);
        return condition();
    }

    /// <summary>
    /// Reads the first string from the binary contents; the subscription values in these tests are
    /// strings.
    /// </summary>
    static string FirstValue(DataPacket packet)
    {
        string value;
        DataSerialization.GetStringFromStream(new MemoryStream(packet.mContentsData.GetBinary()), out value);
        return value;
    }

    [Fact]
    public void Parameters_AreKeptAndHandedBack_AndSubscribersGetTheServersUpdates()
    {
        Assert.True(mProxy.IsConnected);
        Assert.True(mProxy.IsServerConnectionOk());
        // The value is stored and returned as the exact string, with its comma and unit.
        Assert.Equal(0, mProxy.SetParameterValue("Temp", 0, "37,5 °C"));
        Assert.Equal("37,5 °C", mProxy.GetParameterValue("Temp", 0));

        var received = new List<string>();
        Assert.True(mProxy.AddSubscription(null, FormatterType.BINARY, true, -1, "rpc-vitals", "rpc-vitals", p => { lock (received) received.Add(FirstValue(p)); return 0; }) >= 0);
        Assert.Equal("HR", mProxy.AddParameterToSubscription("rpc-vitals", "HR", 0, 0).Single().mParameterName);
        mServer.Service.SetServerValue("rpc-vitals", "HR", "120");
        // The packet reaches the handler only through ClientFacade.ProcessBufferedData, so each
        // poll runs it.
        Assert.True(WaitFor(() => { ClientFacade.sGet().ProcessBufferedData("rpc-vitals"); lock (received) return received.Contains("120"); }));
        Assert.Equal("120", mProxy.GetParameterListEntries("rpc-vitals").Single().mData.mValue);
    }

    [Fact]
    public void Operations_EventsDrugsPatientMediaEcg_AreKeptAndHandedBack()
    {
        mProxy.manuallyAddEventWithUnitValue("Bleeding", "blood loss", "bleed", 1, "500", "ml");
        mProxy.eventOccurred(new EventValue { eventId = "Intubation", values = new[] { "ok" } });
        Assert.True(WaitFor(() => mProxy.getEventsViewAsXML().Contains("Intubation:ok")));
        // The events view lists each event as "id:value", with the unit after the value when one
        // is given.
        Assert.Contains("Bleeding:500 ml", mProxy.getEventsViewAsXML());

        Assert.Equal("Oxytocin", mProxy.getDrugAdminInfo().Single().drugDisplayName);
        Assert.True(mProxy.administerDrug(new DrugAdministration { indexKey = 3, adminDose = 2 }));
        Assert.True(mProxy.changeDrugAdministration(3, 4, 10, true));
        // The change to rate 4 shows in the single active infusion; ending it leaves none, and an
        // unknown index is refused.
        Assert.Equal(4, mProxy.getActiveInfusions().Single().rate.mValue);
        Assert.True(mProxy.endDrugAdministration(3));
        Assert.Empty(mProxy.getActiveInfusions());
        Assert.False(mProxy.administerDrug(new DrugAdministration { indexKey = 99 }));

        int simulation = mProxy.getSimulationID();
        mProxy.startPatient("SimMom.dll", "default", "test");
        // Starting a patient raises the simulation id by exactly one.
        Assert.True(WaitFor(() => mProxy.getSimulationID() == simulation + 1));

        mProxy.addMediaAction(new MediaAction { mediaName = "CT head", delay = 30 }, MediaAction.MediaType.RADIOLOGY);
        Assert.True(WaitFor(() => mProxy.getMediaDelayed(MediaAction.MediaType.RADIOLOGY).Length == 1));
        Assert.True(mProxy.updateDelayedMediaAction(new MediaActionUpdate { index = 0, newShowed = true, newMediaName = "CT head" }, MediaAction.MediaType.RADIOLOGY));
        // Marking a delayed item as shown removes it from the delayed list.
        Assert.Empty(mProxy.getMediaDelayed(MediaAction.MediaType.RADIOLOGY));

        mProxy.setECG31(new EcgAction { basicRythm = "VF", hrData = 0 });
        Assert.True(WaitFor(() => mProxy.syncECGDataStructs(true).basicRythm == "VF"));
        mProxy.SetParameterValue("SpO2", 0, "97");
        // easyGetInt parses the stored string "97" as an int.
        Assert.Equal(97, mProxy.easyGetInt("SpO2", ""));
    }

    [Fact]
    public void ExceptionHook_ClientExceptionsReachTheServer_AndServerExceptionsTheLocalHandlers()
    {
        string text = "server " + Guid.NewGuid();
        var handled = new List<string>();
        ExceptionHandlingClient.sGet().AddExceptionHandler(e => { lock (handled) handled.Add(e.mText); return 0; });

        ExceptionHandlingClient.sGet().SetException(new ExceptionData { mText = "from client" });
        // Client to server is checked at once, without WaitFor; the way back from the server is
        // polled because it arrives later.
        Assert.Contains(mServer.Service.Exceptions, e => e.mText == "from client");
        mServer.Service.ReportException(new ExceptionData { mText = text });
        Assert.True(WaitFor(() => { lock (handled) return handled.Contains(text); }));
    }

    [Fact]
    public void PlaybackHook_RecordsEachCall_ExceptRestartDebrief()
    {
        // Stored events are keyed "apiLog." plus the operation name; the list is locked while read
        // because entries are added while the test runs.
        var recorded = SaveRestore.PlaybackManagerRef.sGet().StoredEvents;
        Func<string, bool> has = op => { lock (recorded) return recorded.Any(e => e.Key == "apiLog." + op); };
        mProxy.restartDebrief("debrief", "user", "profile", "test", 10);
        mProxy.setMonitorLayout("Layout 7");
        Assert.True(WaitFor(() => has("setMonitorLayout")));
        lock (recorded)
            Assert.Contains("Layout 7", recorded.Last(e => e.Key == "apiLog.setMonitorLayout").Value);
        Assert.True(WaitFor(() => mServer.Service.Settings.ContainsKey("debrief")));
        // restartDebrief reaches the server, as the "debrief" setting shows, but leaves no apiLog
        // entry.
        Assert.False(has("restartDebrief"));
    }

    [Fact]
    public void ParameterListEntries_AreFetchedInPagesOf1000_AndBinaryValuesDecodedOnEveryPage()
    {
        for (int i = 0; i < 1500; i++)
            mServer.Service.SetServerValue("rpc-big", "P" + i, "\u0001\u0002" + i);
        var entries = mProxy.GetParameterListEntries("rpc-big");
        Assert.Equal(1500, entries.Length);
        Assert.Equal("\u0001\u0002" + "0", entries[0].mData.mValue);
        Assert.Equal("\u0001\u0002" + "1499", entries[1499].mData.mValue); // last, short page
        // A connected proxy returns an empty array for an unknown list; an unconnected one returns
        // null.
        Assert.Empty(mProxy.GetParameterListEntries("no such list"));
    }

    [Fact]
    public void Polling_GoesOverHttp_AndFetchesTheQueuedUpdates()
    {
        var poller = new SapsManikinProxy { usePolling = true };
        try
        {
            Assert.Equal(0, poller.ConnectToServer(Address, ClientType.Unspecified));
            // A polling proxy cannot take callbacks, so updates are fetched instead of pushed.
            Assert.False(poller.CanCallback);
            Assert.True(poller.AddSubscription(null, (int)FormatterType.BINARY, true, -1, "rpc-poll", "rpc-poll") >= 0);
            poller.AddParameterToSubscription("rpc-poll", "RR", 0, 0);
            mServer.Service.SetServerValue("rpc-poll", "RR", "16");
            var packets = poller.GetCompressedParameterListUpdates();
            Assert.Equal("16", FirstValue(packets.Last().GetDataPacket(true)));
            // Fetching the compressed updates empties the queue, so the plain fetch right after
            // finds nothing.
            Assert.Empty(poller.GetParameterListUpdates());
        }
        finally
        {
            poller.DisconnectAll();
        }
    }

    // as NetClientManager.startClient replaces its proxy; the old one is left to the collector on return
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void ReplaceAProxy(SapsManikinProxy proxy)
    {
        // NoInlining keeps the old proxy's lifetime inside this method, so it can be collected
        // once the method returns. KeepAlive holds it until the new proxy has connected, which is
        // the order a replacement goes through.
        var old = new SapsManikinProxy();
        Assert.Equal(0, old.ConnectToServer(Address, ClientType.Unspecified));
        old.DisconnectAll();
        Assert.Equal(0, proxy.ConnectToServer(Address, ClientType.Unspecified));
        GC.KeepAlive(old);
    }

    [Fact]
    public void AnOldProxyCollected_LeavesTheNewProxysReceiveFilter()
    {
        var proxy = new SapsManikinProxy();
        try
        {
            ReplaceAProxy(proxy);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // After the old proxy is collected and its finalizer has run, ClientFacade's filter
            // must still hold the value that the new proxy's connection relies on.
            Assert.Equal(193u, typeof(ClientFacade).GetField("mReceiveContentFilter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ClientFacade.sGet()));
        }
        finally
        {
            proxy.DisconnectAll();
        }
    }

    [Fact]
    public void Calls_WithoutAConnection_GiveTheDefaults_AndConnectingToNoServerFails()
    {
        var proxy = new SapsManikinProxy();
        Assert.Equal("", proxy.GetParameterValue("HR", 0));
        Assert.Empty(proxy.getMedia(MediaAction.MediaType.LAB));
        Assert.Null(proxy.GetParameterListEntries("rpc-vitals"));
        // Nothing listens on port 47719, so connecting fails with -1.
        Assert.Equal(-1, proxy.ConnectToServer("net.tcp://127.0.0.1:47719/SapsServices/ManikinService/Binary", ClientType.Unspecified));
        Assert.False(proxy.IsConnected);
    }
}
