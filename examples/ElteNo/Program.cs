// ElteNo example: the instructor program's way into the "select manikin" dialog. Two manikins are on this
// machine: "SimMom 1" announced by multicast DNS (the Apple.DNSSD stand-in's responder; a client "Instructor PC"
// holds it, so it is busy), and "als-manikin-2", an ALS simulator announced by NetDataLib's ServerFacade alive
// data. 011's LinkboxSelectionLauncher.Launch opens the dialog as the instructor program does; the address
// chosen in it comes back octet by octet through GetIpAddress and is printed.
using System;
using System.Net;
using Apple.DNSSD;
using mDNSServiceUtils;
using NetDataLib;

class Program
{
    [STAThread]
    static int Main()
    {
        using (new MdnsResponder("SimMom 1", "_simlink._tcp", "simmom-1.local.", 15021, IPAddress.Loopback,
                                 "manikin=22", "cid=Instructor PC"))
        {
            Console.WriteLine("mDNS: \"SimMom 1\" (_simlink._tcp, SimMom, used by Instructor PC) on 127.0.0.1");

            ServerFacade manikin = ServerFacade.sGet();
            manikin.setValdaVo3GManikinType(8); // ALS
            manikin.mReadyToSend = true;
            manikin.AddRpcUriAddress("net.tcp://localhost:15021/SapsServices/ManikinService/Binary");
            Console.WriteLine("Alive data: \"{0}\" (ALS) on 127.0.0.1", HostNameInfo.GetLocalNameGiven());

            Console.WriteLine("Opening the select-manikin dialog");
            LinkboxSelectionLauncher.Launch(false);

            int[] octets = new int[4];
            for (int i = 0; i < 4; i++) octets[i] = LinkboxSelectionLauncher.GetIpAddress();
            if (octets[0] < 0)
            {
                Console.WriteLine("No manikin chosen");
                return 1;
            }
            Console.WriteLine("Chosen address: " + string.Join(".", octets));
            return 0;
        }
    }
}
