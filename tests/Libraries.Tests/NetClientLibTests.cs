/*
 * Tests NetClientManager, the process-wide client singleton, against a manikin service and a file
 * service that one fixture starts for the whole class. The constructor reconnects only when an
 * earlier test left the client down or pointed elsewhere, so tests ending with terminateClient or
 * trying another port don't break the next one. Calls are routed by host name: "server" (or null
 * or "") goes to the manikin service, "client" to ParameterManager's local lists, and any other
 * name to a component registered with AddComponent. Tests call processBufferedData inside WaitFor
 * to deliver pushed data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using SapsServer;
using Xunit;

// NetParamLibCS's ParameterManager, NetDataLib's ClientFacade and ExceptionHandlingClient are process-wide, and
// NetClientManager drives them all: these classes run apart from the others.
[CollectionDefinition("ParameterManager", DisableParallelization = true)]
public class ParameterManagerCollection { }

// NetClientLib (007): NetClientManager against the stand-in manikin service (stubs/SapsServer) on
// 127.0.0.1:47730 (net.tcp, push) and the stand-in file service on 127.0.0.1:15023 (the port the proxy builds).
// Endpoints and timeouts: tests/Libraries.Tests/App.config.
[Collection("ParameterManager")]
public class NetClientLibTests : IClassFixture<NetClientLibTests.Services>
{
    const string Address = "net.tcp://127.0.0.1:47730/SapsServices/ManikinService/Binary";
    const int Model = (int)ParameterType.MODEL;

    /// <summary>
    /// xUnit builds this class fixture before the class's first test and disposes it after the
    /// last, so both hosts live across every test here.
    /// </summary>
    public class Services : IDisposable
    {
        public readonly ManikinService Manikin = new ManikinService();
        public readonly FileService Files;
        readonly ServiceHost mManikinHost, mFileHost;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "NetClientLibTests." + Guid.NewGuid().ToString("N"));

        public Services()
        {
            // The file service keeps its files under Folder/server, and PathOf maps a remote name
            // to its path there.
            Files = new FileService(Path.Combine(Folder, "server"));
            mManikinHost = ServerHost.StartManikinService(Manikin, 47730, 0);
            mFileHost = ServerHost.StartFileService(Files, 15023);
        }

        public void Dispose()
        {
            // Stops the shared client before its server goes away.
            NetClientManager.sGet().stopClient();
            mFileHost.Close();
            mManikinHost.Close();
            // Deletion is best-effort: an IOException, such as one from a file still open, is
            // swallowed so teardown finishes.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    // A component reached by its host name.
    class Component : IGenericUserControl
    {
        public readonly List<string> Calls = new List<string>();
        public int AddSubscription(string aList) { Calls.Add("sub " + aList); return 5; }
        public VariantData[] AddLocalParameterToSubscription(string aList, string aName, int aType, ByteArrayIndexDelegate aCallback)
        {
            Calls.Add("local " + aList + "/" + aName);
            // Returns one entry named after the requested parameter, which the caller checks.
            return new[] { new VariantData { mParameterName = aName } };
        }
        public string GetParameterValue(string aName, int aType) { return "value of " + aName; }
        public int SetParameterValue(string aName, int aType, string aValue) { Calls.Add("set " + aName + "=" + aValue); return 7; }
        public void ResendParameterValue(string aName, int aType) { Calls.Add("resend " + aName); }
    }

    readonly Services mServices;
    readonly NetClientManager mClient = NetClientManager.sGet();

    public NetClientLibTests(Services aServices)
    {
        mServices = aServices;
        // Reconnects when an earlier test stopped or terminated the client or left it on another
        // address; otherwise it reuses the live connection.
        if (!mClient.isServerConnectionOk() || !new Uri(Address).Equals(mClient.getServerRpcUri()))
            Assert.True(mClient.startClient(Address, null, ClientType.Unspecified, FormatterType.C1));
    }

    static bool WaitFor(Func<bool> condition, int ms = 5000)
    {
        // Polls every 20 ms, and the check after the loop gives the final answer, so a condition
        // met during the last sleep still counts. With the default 5000 ms that is about 250
        // polls.
        for (int waited = 0; !condition() && waited < ms; waited += 20) Thread.Sleep(20);
        return condition();
    }

    // ---- jobs ----

    [Fact]
    public void ConnectsToTheManikinServiceAndGivesItsAddress()
    {
        Assert.True(mClient.IsConnected());
        Assert.Equal("127.0.0.1", mClient.getServerAddress());
        Assert.Equal("127.0.0.1", mClient.getServerName());
        Assert.Equal(new Uri(Address), mClient.getServerRpcUri());
        Assert.True(mClient.isServerConnectionOk());

        // a port with no service: false, and the old connection is gone
        Assert.False(mClient.startClient("net.tcp://127.0.0.1:47739/SapsServices/ManikinService/Binary", null, ClientType.Unspecified, FormatterType.C1));
        Assert.False(mClient.isServerConnectionOk());
        Assert.True(mClient.startClient(Address, null, ClientType.Unspecified, FormatterType.C1));
        mClient.addOldJobs();
    }

    [Fact]
    public void ReadsAndSetsServerParameters()
    {
        Assert.Equal(0, mClient.setParameterValue("server", "HR", Model, "72"));
        Assert.Equal("72", mClient.getParameterValue("server", "HR", Model));
        // A null host goes to the server like "server", and the next line reads the value back
        // with "".
        Assert.Equal(0, mClient.setParameterValueSynchronous(null, "SpO2", Model, "97"));
        Assert.Equal("97", mClient.getParameterValue("", "SpO2", Model));
        // The value reached the manikin service itself, not only the client.
        Assert.Equal("97", mServices.Manikin.easyGetGString("SpO2", null));
    }

    [Fact]
    public void ServerListUpdatesReachTheParameterList()
    {
        ParameterManager pm = ParameterManager.sGet();
        pm.initializeParameters();
        // the list's packets go to the client's parameter list, as a subscriber of a server list does
        Assert.Equal(0, mClient.addSubscription("server", "vitals", p => pm.GetParameterList("vitals").DeserializeRawData(p)));
        // Subscribing the same list again returns 1 rather than 0, and rr below still depends on
        // the first callback to update.
        Assert.Equal(1, mClient.addSubscription("server", "vitals", p => 0));
        Assert.True(mClient.subscriptionExists("vitals"));
        VariantData[] init = mClient.addServerParameterToSubscription("server", "vitals", "RR", Model, 0);
        // The delegate sends every later set on rr to the server through the client.
        Parameter rr = pm.AddParameterListParameter("vitals", init.Single(),
            (host, name, type, value) => mClient.setParameterValue(host, name, type, value));

        // set through the parameter: to the server, which pushes the list back into the parameter
        rr.paramValue = "16";
        // processBufferedData runs inside the poll so pushed packets are deserialized into
        // "vitals" on this thread; 16 has to make the trip to the server and back.
        Assert.True(WaitFor(() => { mClient.processBufferedData(); return rr.VariantData.mValue == "16"; }));
        // A change made on the server side alone must reach rr the same way.
        mServices.Manikin.SetServerValue("vitals", "RR", "20");
        Assert.True(WaitFor(() => { mClient.processBufferedData(); return rr.VariantData.mValue == "20"; }));
        Assert.Equal("20", mClient.getParameterValue("server", "RR", Model));
    }

    [Fact]
    public void ClientParametersLiveInTheParameterManager()
    {
        ParameterManager.sGet().initializeParameters();
        Assert.Equal(0, mClient.addSubscription("client", "mine", null));
        ParameterManager.sGet().AddParameterListParameter("mine", "volume", "Volume", ParameterType.DOC, VariantType.VARIANT_INT);
        var seen = new List<int>();
        // The callback gets the parameter's index in the list; Volume is the first entry, so the
        // index is 0.
        VariantData[] init = mClient.addLocalParameterToSubscription("client", "mine", "Volume", (int)ParameterType.DOC, (d, i) => seen.Add(i));
        Assert.Equal("Volume", init.Single().mParameterName);

        Assert.Equal(0, mClient.setParameterValue("client", "Volume", (int)ParameterType.DOC, "loud"));
        // The host name matches without regard to case: the value is set under "client" and read
        // under "CLIENT".
        Assert.Equal("loud", mClient.getParameterValue("CLIENT", "Volume", (int)ParameterType.DOC));
        // Exactly one callback, from the set above.
        Assert.Equal(new[] { 0 }, seen);
        Assert.Null(mClient.addLocalParameterToSubscription("client", "mine", "Unknown", (int)ParameterType.DOC, (d, i) => { }));
        // Leaves the client down; the next test's constructor reconnects.
        mClient.terminateClient();
    }

    [Fact]
    public void UploadsAFileAndWaits()
    {
        Directory.CreateDirectory(mServices.Folder);
        string local = Path.Combine(mServices.Folder, "scenario.xml");
        File.WriteAllText(local, "<scenario/>");
        // Returns only once the transfer has finished, so the server copy can be read straight
        // away.
        Assert.True(mClient.uploadFileAndWait(local, "Scenarios/scenario.xml"));
        Assert.Equal("<scenario/>", File.ReadAllText(mServices.Files.PathOf("Scenarios/scenario.xml")));
    }

    // ---- rules ----

    [Fact]
    public void OtherHostNamesGoToTheirComponent()
    {
        var monitor = new Component();
        Assert.Equal(0, mClient.AddComponent("monitor", monitor));
        // A second registration under the same name also returns 0, yet the calls below land on
        // monitor, the first one.
        Assert.Equal(0, mClient.AddComponent("monitor", new Component()));
        try
        {
            Assert.True(mClient.IsComponentLoaded("monitor"));
            Assert.Contains("monitor", mClient.GetComponentsNameList());
            // 5 and 7 come from Component, which shows the call went through to it.
            Assert.Equal(5, mClient.addSubscription("monitor", "layout", null));
            Assert.Equal("Layout", mClient.addLocalParameterToSubscription("monitor", "layout", "Layout", 0, (d, i) => { }).Single().mParameterName);
            Assert.Equal("value of Layout", mClient.getParameterValue("monitor", "Layout", 0));
            Assert.Equal(7, mClient.setParameterValue("monitor", "Layout", 0, "12-lead"));
            mClient.resendParameterValue("monitor", "Layout", 0);
            Assert.Equal(new[] { "sub layout", "local layout/Layout", "set Layout=12-lead", "resend Layout" }, monitor.Calls);

            // no component by that name
            Assert.Equal(-3, mClient.addSubscription("nobody", "x", null));
            // For an unknown host, addSubscription gives -3, setParameterValue -2, and reads and
            // local parameters null; a null list name on the server gives -1.
            Assert.Equal(-2, mClient.setParameterValue("nobody", "X", 0, "1"));
            Assert.Null(mClient.getParameterValue("nobody", "X", 0));
            Assert.Null(mClient.addLocalParameterToSubscription("nobody", "x", "X", 0, (d, i) => { }));
            Assert.Equal(-1, mClient.addSubscription("server", null, null));
        }
        // terminateClient drops the job names without keeping them (stopClient would keep them, and
        // addOldJobs would subscribe them again at the server); the next test connects again
        finally { mClient.RemoveComponent("monitor"); mClient.terminateClient(); }
        Assert.False(mClient.IsComponentLoaded("monitor"));
    }

    [Fact]
    public void StopRemembersTheJobsAndAddOldJobsSubscribesThemAgain()
    {
        mClient.addOldJobs();
        int packets = 0;
        // Counted with Interlocked because the callback may run on another thread than the test.
        mClient.addSubscription("server", "labs", p => { Interlocked.Increment(ref packets); return 0; });
        mClient.addServerParameterToSubscription("server", "labs", "pH", Model, 0);
        mClient.stopClient();
        // stopClient drops the live subscription but keeps it as a job, which addOldJobs brings
        // back below.
        Assert.False(mClient.subscriptionExists("labs"));

        // without a connection the calls report and fall back
        Assert.Null(mClient.getParameterValue("server", "pH", Model));
        // With no connection, set still returns 0, while get returns null and upload false.
        Assert.Equal(0, mClient.setParameterValue("server", "pH", Model, "7.1"));
        Assert.False(mClient.uploadFileAndWait(Path.Combine(mServices.Folder, "none.xml"), "x"));

        Assert.True(mClient.startClient(Address, null, ClientType.Unspecified, FormatterType.C1));
        mClient.addOldJobs();
        Assert.True(mClient.subscriptionExists("labs"));
        // Packets seen before the stop are cleared so that only ones after the resubscription
        // count.
        Interlocked.Exchange(ref packets, 0);
        mServices.Manikin.SetServerValue("labs", "pH", "7.3");
        Assert.True(WaitFor(() => { mClient.processBufferedData(); return packets > 0; }));
    }

    [Fact]
    public void ASubscriptionRefusedBeforeItsComponentIsLoadedIsMadeOnceItIs()
    {
        var trends = new Component();
        try
        {
            // Refused with -3 while no "trends" component exists.
            Assert.Equal(-3, mClient.addSubscription("trends", "curves", null));
            Assert.Equal(0, mClient.AddComponent("trends", trends));
            Assert.Equal(5, mClient.addSubscription("trends", "curves", null));
            // The component gets exactly one call, from the second subscribe.
            Assert.Equal(new[] { "sub curves" }, trends.Calls);
        }
        finally { mClient.RemoveComponent("trends"); mClient.terminateClient(); }
    }
}
