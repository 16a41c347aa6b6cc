// Plays a manikin's part by announcing "_simlink._tcp" on 127.0.0.1 (the Apple.DNSSD stand-in's small
// responder), then browses for it with mDNSServices as the "select manikin" dialog does, and prints what
// it finds: name, host, port, TXT fields with "cid", and addresses; then the manikin goes away.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Apple.DNSSD;
using mDNSServices;

class Program
{
    static void Main()
    {
        Console.WriteLine("Bonjour Service: " + HandleService.getStatus);

        var manikin = new MdnsResponder("SimMom 1", "_simlink._tcp", "simmom-1.local.", 15021, IPAddress.Loopback,
                                        "manikin=3", "cid=Instructor PC", "pmid=");
        Console.WriteLine("Announcing \"SimMom 1\" (_simlink._tcp) on 127.0.0.1");

        var found = new ManualResetEvent(false);
        var removed = new ManualResetEvent(false);
        var browser = new mDNSService("_simlink._tcp");
        browser.newService += (s, e) => { if (e.serviceItem.resolved) found.Set(); };
        browser.removedService += (s, name) => { Console.WriteLine("Removed: " + name); removed.Set(); };

        if (!found.WaitOne(5000))
            Console.WriteLine("Nothing found");
        foreach (var pair in browser.getServiceList())
        {
            ServiceItem item = pair.Value;
            string cid = item.getTXTArray.Select(t => t.Split('=')).Where(t => t[0].ToLower() == "cid").Select(t => t[1]).FirstOrDefault();
            Console.WriteLine("Found:     " + item.shortname);
            Console.WriteLine("  full name " + item.fullname);
            Console.WriteLine("  host      " + item.hostname + ", port " + item.port);
            Console.WriteLine("  TXT       " + string.Join(", ", item.getTXTArray));
            Console.WriteLine("  cid       " + cid);
            Console.WriteLine("  addresses " + string.Join(", ", item.getAddresses()));
        }

        Console.WriteLine("The manikin goes away");
        manikin.Dispose();
        if (!removed.WaitOne(5000))
            Console.WriteLine("No removal seen");
        Console.WriteLine("Services left: " + browser.getServiceList().Count);
        browser.Disconnect();
    }
}
