// NetClientLib example: starts the stand-in manikin and file-transfer services on 127.0.0.1, connects
// NetClientManager to them as the "select manikin" dialog does, sets parameters and reads them back (on the
// server, on the client's own parameter manager and on a registered component), subscribes to a server
// list, and uploads a file with uploadFileAndWait.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using SapsServer;

class Program
{
    // A component that keeps its own parameters, reached through NetClientManager by its host name.
    class Component : IGenericUserControl
    {
        readonly Dictionary<string, string> mValues = new Dictionary<string, string>();
        public int AddSubscription(string aParameterListName) { return 0; }
        public VariantData[] AddLocalParameterToSubscription(string aList, string aName, int aType, ByteArrayIndexDelegate aCallback) { return null; }
        public string GetParameterValue(string aName, int aType) { string v; return mValues.TryGetValue(aName, out v) ? v : null; }
        public int SetParameterValue(string aName, int aType, string aValue) { mValues[aName] = aValue; return 0; }
        public void ResendParameterValue(string aName, int aType) { }
    }

    static int Main()
    {
        const string address = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        string folder = Path.Combine(Path.GetTempPath(), "NetClientLib.Example.files");
        var server = new ManikinService();
        var host = ServerHost.StartManikinService(server, 15021, 0);
        var fileService = new FileService(folder);
        var files = ServerHost.StartFileService(fileService, 15023);
        Console.WriteLine("stand-in manikin service at " + address);

        NetClientManager client = NetClientManager.sGet();
        bool started = client.startClient(address, null, ClientType.Unspecified, FormatterType.BINARY);
        Console.WriteLine("startClient: " + started + ", IsConnected: " + client.IsConnected() + ", server address: " + client.getServerAddress());
        if (!started)
            return 1;

        // the server's parameters
        client.setParameterValue("server", "HR", (int)ParameterType.MODEL, "72");
        Console.WriteLine("server HR set to 72, read back: " + client.getParameterValue("server", "HR", (int)ParameterType.MODEL));

        // a subscription to a server list: the server pushes the list when a value changes, and the packets
        // are read into the client's parameter list of the same name
        ParameterManager pm = ParameterManager.sGet();
        int added = client.addSubscription("server", "vitals", p => pm.GetParameterList("vitals").DeserializeRawData(p));
        VariantData[] init = client.addServerParameterToSubscription("server", "vitals", "RR", (int)ParameterType.MODEL, 0);
        Parameter rr = pm.AddParameterListParameter("vitals", init[0], (h, n, t, v) => client.setParameterValue(h, n, t, v));
        Console.WriteLine("addSubscription(vitals): " + added + ", exists: " + client.subscriptionExists("vitals") + ", parameter " + rr.UniqueId + " from " + rr.HostName);
        rr.paramValue = "16";
        for (int i = 0; i < 100 && rr.VariantData.mValue != "16"; i++) { Thread.Sleep(20); client.processBufferedData(); }
        Console.WriteLine("RR set to 16 through the parameter: server has " + client.getParameterValue("server", "RR", (int)ParameterType.MODEL) + ", pushed back into the parameter: " + rr.VariantData.mValue);
        server.SetServerValue("vitals", "RR", "20");
        for (int i = 0; i < 100 && rr.VariantData.mValue != "20"; i++) { Thread.Sleep(20); client.processBufferedData(); }
        Console.WriteLine("RR changed on the server to 20, the parameter now: " + rr.VariantData.mValue);

        // the client's own parameters (host "client") live in ParameterManager
        client.addSubscription("client", "local", null);
        ParameterManager.sGet().AddParameterListParameter("local", "volume", "Volume", ParameterType.DOC, VariantType.VARIANT_INT);
        client.addLocalParameterToSubscription("client", "local", "Volume", (int)ParameterType.DOC,
            (data, index) => Console.WriteLine("  client parameter Volume changed (" + data.Length + " bytes, index " + index + ")"));
        client.setParameterValue("client", "Volume", (int)ParameterType.DOC, "new value");
        Console.WriteLine("client Volume read back: " + client.getParameterValue("client", "Volume", (int)ParameterType.DOC));

        // a registered component (any other host name)
        client.AddComponent("monitor", new Component());
        client.setParameterValue("monitor", "Layout", 0, "12-lead");
        Console.WriteLine("component 'monitor' Layout read back: " + client.getParameterValue("monitor", "Layout", 0) + "; unknown host gives " + client.setParameterValue("nobody", "X", 0, "1"));

        // a file to the server
        string local = Path.Combine(Path.GetTempPath(), "NetClientLib.Example.scenario.xml");
        File.WriteAllText(local, "<scenario name=\"example\"/>");
        bool uploaded = client.uploadFileAndWait(local, "Scenarios/example.xml");
        string stored = fileService.PathOf("Scenarios/example.xml");
        Console.WriteLine("uploadFileAndWait: " + uploaded + ", server has: " + (File.Exists(stored) ? File.ReadAllText(stored) : "(nothing)"));

        client.stopClient();
        Console.WriteLine("after stopClient, isServerConnectionOk: " + client.isServerConnectionOk());
        files.Close();
        host.Close();
        Console.WriteLine("done");
        return 0;
    }
}
