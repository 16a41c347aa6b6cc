// NetDataLib example: a server (ServerFacade) with one send job and a client (ClientFacade) in one
// process, on the loopback interface. The client finds the server by its alive data, subscribes to
// the server's send job over TCP and prints the values it receives.
using System;
using System.IO;
using System.Threading;
using NetDataLib;

class Program
{
    const string DataUri = "tcp://127.0.0.2:15010/";
    const string JobName = "VITALS";
    static int sTick;
    static int sReceived;

    // The server's fetch delegate: the values of this send, pushed as DataSerialization writes them.
    static long FetchVitals(ref ContentsData aContents)
    {
        int tick = Interlocked.Increment(ref sTick);
        MemoryStream stream = new MemoryStream();
        DataSerialization.PushIntOntoStream(stream, 60 + tick % 20);         // heart rate
        DataSerialization.PushDoubleOntoStream(stream, 97.5 + tick % 3);     // SpO2
        DataSerialization.PushStringOntoStream(stream, "sinus rhythm");
        aContents.mName = "SP";
        aContents.mType = ContentsType.PAR;
        aContents.SetBinary(stream.ToArray());
        return 0;
    }

    // The client's receive delegate.
    static long OnVitals(DataPacket aPacket)
    {
        MemoryStream stream = new MemoryStream(aPacket.mContentsData.GetBinary());
        int hr; double spo2; string rhythm;
        DataSerialization.GetIntFromStream(stream, out hr);
        DataSerialization.GetDoubleFromStream(stream, out spo2);
        DataSerialization.GetStringFromStream(stream, out rhythm);
        Console.WriteLine("Received {0} #{1} from {2}: HR={3} SpO2={4} rhythm={5}",
            aPacket.mJobData.mName, aPacket.mJobData.mSendCounter, aPacket.mSenderId, hr, spo2, rhythm);
        Interlocked.Increment(ref sReceived);
        return 0;
    }

    static int Main()
    {
        // Server side: a manikin publishing its alive data and a send job.
        ServerFacade server = ServerFacade.sGet();
        server.mReadyToSend = true;
        DataTransmitJob sendJob = server.AddSendJob(JobName, DataUri, null, FetchVitals, FormatterType.C1,
                                                    false, 300, false, null);
        Console.WriteLine("Server: send job {0} on {1}", sendJob.GetUniqueId(), DataUri);

        // Client side: find the server by its alive data.
        ClientFacade client = ClientFacade.sGet();
        AliveData found = null;
        for (int i = 0; i < 30 && found == null; i++)
        {
            client.RequestAliveData();
            Thread.Sleep(100);
            foreach (AliveData alive in client.GetServerAliveDataNoOlderThan(ClientFacade.mServerAliveObsolescence))
            {
                found = alive;
            }
        }
        if (found == null)
        {
            Console.WriteLine("Client: no server found");
            return 1;
        }
        Console.WriteLine("Client: found server \"{0}\" at {1} (NetDataLib {2})", found.mSender, found.mIP, found.mRev);

        // Subscribe to the send job. A lost or missed packet makes the job ask for a full resend.
        DataTransmitJob receiveJob = client.AddReceiveJob(DataUri, JobName, OnVitals, false, FormatterType.C1);
        receiveJob.mNotifyWhenPackageLoss = name => server.GetSendJob(name).ResendNextTime();

        for (int i = 0; i < 50 && sReceived < 5; i++)
        {
            Thread.Sleep(100);
        }
        Console.WriteLine("Client: {0} packets received", sReceived);
        client.RemoveAllConnections();
        return sReceived > 0 ? 0 : 1;
    }
}
