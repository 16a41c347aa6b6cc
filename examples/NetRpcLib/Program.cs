// NetRpcLib example: starts the stand-in manikin service on 127.0.0.1, connects the proxy as a client
// would, sets values and reads them back, and shows callbacks from the server arriving.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using NetRpcLib;
using NetRpcLib.Wcf.Client;
using SapsServer;

/// <summary>
/// Drives a manikin service hosted in the same process through the client proxy. The server gets
/// one infusion drug, the manikin and file services start on fixed ports, and the proxy connects.
/// Then parameters, events, drugs, patient, media, ECG and exceptions are exercised in turn, with
/// each result printed. Subscription packets and media arrive from the server, so the code waits in
/// bounded loops instead of assuming immediate delivery.
/// </summary>
class Program
{
    static int Main()
    {
        const string address = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        var server = new ManikinService();
        server.Drugs = new[] { new DrugAdminInfo { indexKey = 1, drugDisplayName = "Adrenaline", adminType = AdminType.INFUSION, defaultValue = new UnitValue { mValue = 1, mPrefix = UnitPrefix.MILLI, mUnitType = UnitType.UNITS_BOLUS } } };
        var host = ServerHost.StartManikinService(server, 15021, 15020);
        var files = ServerHost.StartFileService(new FileService(Path.Combine(Path.GetTempPath(), "NetRpcLib.Example.files")), 15023);
        Console.WriteLine("stand-in manikin service at " + address);

        var proxy = new SapsManikinProxy();
        // The proxy's SetException is registered with the exception client, so the SetException
        // call near the end goes to the server through it.
        ExceptionHandlingClient.sGet().Initialize(proxy.SetException);
        ExceptionHandlingClient.sGet().AddExceptionHandler(e => { Console.WriteLine("callback NotifyNewException: " + e.mText); return 0; });
        int connected = proxy.ConnectToServer(address, ClientType.Unspecified);
        Console.WriteLine("ConnectToServer: " + connected + ", IsServerConnectionOk: " + proxy.IsServerConnectionOk());
        // Any non-zero result from ConnectToServer ends the run with exit code 1 before any other
        // call.
        if (connected != 0)
            return 1;

        // parameters: a subscription is pushed back through the ParameterListUpdate callback
        int packets = 0;
        proxy.AddSubscription(null, FormatterType.BINARY, true, -1, "vitals|BINARY", "vitals", p =>
        {
            string value;
            // The packet's binary is read as a single string, the HR value, since HR is the only
            // parameter added to this subscription.
            DataSerialization.GetStringFromStream(new MemoryStream(p.mContentsData.GetBinary()), out value);
            Console.WriteLine("callback ParameterListUpdate: job " + p.mJobData.mName + ", #" + p.mJobData.mSendCounter + ", HR = " + value);
            // The count is changed with Interlocked because the callback may run on another thread
            // while Main reads packets.
            Interlocked.Increment(ref packets);
            return 0;
        });
        proxy.AddParameterToSubscription("vitals", "HR", 0, 0);
        proxy.SetParameterValue("HR", 0, "72");
        Console.WriteLine("GetParameterValue(HR): " + proxy.GetParameterValue("HR", 0));
        server.SetServerValue("vitals", "HR", "80");
        // Waits for two packets for at most 50 rounds of 20 ms, about one second. Each round calls
        // ProcessBufferedData with the subscription's job key "vitals|BINARY".
        for (int i = 0; i < 50 && packets < 2; i++) { Thread.Sleep(20); ClientFacade.sGet().ProcessBufferedData("vitals|BINARY"); }
        Console.WriteLine("GetParameterListEntries(vitals): " + string.Join(", ", proxy.GetParameterListEntries("vitals").Select(e => e.mData.mParameterName + "=" + e.mData.mValue)));

        // events, drugs, patient, media, ECG
        proxy.manuallyAddEvent("CPR", "CPR started", "cpr", 1, "30:2");
        proxy.eventOccurred(new EventValue { eventId = "IV", values = new[] { "left arm" } });
        Console.WriteLine("getEventsViewAsXML: " + proxy.getEventsViewAsXML());
        var drug = proxy.getDrugAdminInfo()[0];
        Console.WriteLine("getDrugAdminInfo: " + drug.drugDisplayName + " (" + drug.adminType + "), administerDrug: " + proxy.administerDrug(new DrugAdministration { indexKey = drug.indexKey, adminDose = 0.5, usingPump = true }));
        Console.WriteLine("getActiveInfusions: " + string.Join(", ", proxy.getActiveInfusions().Select(i => "#" + i.indexKey + " rate " + i.rate.mValue)));
        proxy.startPatient("SimMom.dll", "default", "example");
        Console.WriteLine("startPatient -> getSimulationID: " + proxy.getSimulationID());
        proxy.addMediaAction(new MediaAction { fileName = "chest.jpg", mediaName = "Chest X-ray" }, MediaAction.MediaType.RADIOLOGY);
        // Media is polled the same way, up to 50 times 20 ms, until the radiology list is
        // non-empty.
        for (int i = 0; i < 50 && proxy.getMedia(MediaAction.MediaType.RADIOLOGY).Length == 0; i++) Thread.Sleep(20);
        Console.WriteLine("getMedia(RADIOLOGY): " + string.Join(", ", proxy.getMedia(MediaAction.MediaType.RADIOLOGY).Select(m => m.mediaName)));
        proxy.setECG31(new EcgAction { basicRythm = "Sinus", hrData = 80 });
        var ecg = proxy.syncECGDataStructs(true);
        Console.WriteLine("setECG31 -> syncECGDataStructs: " + ecg.basicRythm + " " + ecg.hrData);

        // exceptions both ways, and the playback record the server keeps
        ExceptionHandlingClient.sGet().SetException(new ExceptionData { mText = "client says hello", mPriority = ExceptionData.prio_enum.Warning });
        Console.WriteLine("server got exception: " + server.Exceptions.Last().mText);
        server.ReportException(new ExceptionData { mText = "server says hello", mPriority = ExceptionData.prio_enum.Warning });
        // The fixed 200 ms pause gives the server's exception report time to come through before
        // the playback record is read.
        Thread.Sleep(200);
        var recorded = SaveRestore.PlaybackManagerRef.sGet().StoredEvents;
        // StoredEvents is locked while it is counted and enumerated, so no other thread can change
        // it during the read.
        lock (recorded)
            Console.WriteLine("recorded for playback: " + recorded.Count + " calls, e.g. " + string.Join(", ", recorded.Select(e => e.Key).Distinct().Take(5)));

        proxy.DisconnectAll();
        files.Close();
        host.Close();
        Console.WriteLine("done");
        return 0;
    }
}
