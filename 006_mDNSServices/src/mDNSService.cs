/*
 * Finds every instance of one DNS-SD service type through Bonjour and keeps them in a table keyed
 * by host name, raising events as entries appear, change or go away; separate static helpers
 * check, install and start the Windows Bonjour service. The mDNSService constructor starts a
 * browse, and each browse reply carrying Add starts a resolve. Each resolve reply stores a
 * ServiceItem and starts an address query for its host. Each query reply attaches the IPv4 address
 * and raises the new or changed event, while browse replies without Add remove the matching entry.
 * The table, its mutex and the lists of open requests are shared by these callbacks, and
 * Disconnect closes the requests when discovery should end.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Diagnostics;
using Apple.DNSSD;
using System.Threading;
using System.ServiceProcess;
using System.Security.Principal;
using System.Windows.Forms;
using System.Collections.Concurrent;
#pragma warning disable 67



namespace mDNSServices
{
    /// <summary>
    /// Static helpers that work on the Windows service directly and share no state with mDNSService
    /// apart from the configured path.
    /// </summary>
    public static class HandleService
    {
        /// <summary>
        /// Mirrors ServiceControllerStatus and adds NotInstalled, which getStatus reports when the
        /// service cannot be queried.
        /// </summary>
        public enum ServiceStatus_t
        {
            ContinuePending,
            Paused,
            PausePending,
            Running,
            StartPending,
            Stopped,
            StopPending,
            NotInstalled
        }

        private const string m_DefaultServicePath = @"..\..\VitalSim2 Common\";
        /// <summary>
        /// Folder holding mdnsresponder.exe; the file name is appended by plain concatenation, so
        /// any new value must end with a path separator.
        /// </summary>
        private static string m_ServicePath = @"..\..\VitalSim2 Common\";
        public static string servicePath
        {
            set { m_ServicePath = value; }
            get { return m_ServicePath; }
        }

        /// <summary>
        /// Maps the controller's status one to one onto ServiceStatus_t; any exception, such as
        /// when no service of that name exists, yields NotInstalled, as does a status outside the
        /// listed cases.
        /// </summary>
        public static ServiceStatus_t getStatus { get {
            ServiceController sc = new ServiceController();
            try
            {
                sc.ServiceName = "Bonjour Service"; // inside the try: Mono's ServiceController throws here already
                switch (sc.Status)
                {
                    case ServiceControllerStatus.ContinuePending:
                        return ServiceStatus_t.ContinuePending;
                    case ServiceControllerStatus.Paused:
                        return ServiceStatus_t.Paused;
                    case ServiceControllerStatus.PausePending:
                        return ServiceStatus_t.PausePending;
                    case ServiceControllerStatus.Running:
                        return ServiceStatus_t.Running;
                    case ServiceControllerStatus.StartPending:
                        return ServiceStatus_t.StartPending;
                    case ServiceControllerStatus.Stopped:
                        return ServiceStatus_t.Stopped;
                    case ServiceControllerStatus.StopPending:
                        return ServiceStatus_t.StopPending;
                }
            }
            catch
            {
                return ServiceStatus_t.NotInstalled;
            }
            return ServiceStatus_t.NotInstalled;
        } }

        /// <summary>
        /// Runs the responder's own installer with "-install" and waits without a time limit, so
        /// the caller blocks until the shell-launched process ends; true only when it exits with
        /// code 0, false when it fails or the file is missing.
        /// </summary>
        public static bool installService()
        {

            Process process = new Process();
            process.StartInfo.UseShellExecute = true;
            if (System.IO.File.Exists(m_ServicePath + "mdnsresponder.exe"))
            {
                process.StartInfo.FileName = m_ServicePath + "mdnsresponder.exe";
                process.StartInfo.Arguments = "-install";
                process.StartInfo.CreateNoWindow = false;
                process.Start();
                process.WaitForExit();

                if (process.ExitCode == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            else
            {
                // The user is told directly here, while other failures only return false.
                MessageBox.Show("Could not locate: " + m_ServicePath + "mdnsresponder.exe");
                return false;
            }
        }


        /// <summary>
        /// Returns null when the start succeeds, otherwise a readable error text, either the
        /// system's message for sc.exe's exit code or an exception message.
        /// </summary>
        public static string startService()
        {
            Process process = new Process();
            string output = null;
            try
            {
                // function to determine is the process is running in administrator mode
                System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
                bool b_IsAdmin = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);

                // sc.exe is asked to start the service by name; its exit code is the only success
                // signal checked below.
                process.StartInfo.FileName = "sc.exe";

                // I don't know why the the process wouldn't start the parameter "start Bonjour Service",
                // but wrapping it in quotes like this worked...
                process.StartInfo.Arguments = "start \"Bonjour Service\"";

                // on Vista and later, or if we are not running in administrator mode, set the verb to "runas" (Elevated)
                if (Environment.OSVersion.Version.Major >= 6 || b_IsAdmin == false)
                {
                    process.StartInfo.Verb = "runas";
                }
                process.Start();
                // Waits at most 10 seconds; if sc.exe is still running, reading ExitCode throws,
                // and the catch below turns that into the returned message.
                process.WaitForExit(10000);

                // A non-zero exit code is a Windows error number; "net helpmsg" turns it into
                // text, for example exit code 5 runs "net helpmsg 5".
                if (process.ExitCode != 0) 
                {
                    
                    // get the error code and make the "net" command call the helpmsg
                    Process errorCatch = new Process();
                    errorCatch.StartInfo.FileName = "net";
                    errorCatch.StartInfo.Arguments = "helpmsg " + process.ExitCode;
                    // Shell execution is switched off here because standard output can only be
                    // redirected without it.
                    errorCatch.StartInfo.UseShellExecute = false;
                    errorCatch.StartInfo.RedirectStandardOutput = true;
                    errorCatch.Start();

                    // store the output from the command
                    output = errorCatch.StandardOutput.ReadToEnd();
                    output = output.Trim();
                    errorCatch.WaitForExit();

                    errorCatch.Close();
                }
            
            }
            catch (Exception e)
            {
                // Failures such as a refused elevation prompt or the timeout above end up here and
                // are returned as text instead of being thrown.
                output = e.Message.ToString();
            }
            finally
            {
                // Runs on every path, so the sc.exe process handle is released even after an
                // exception.
                if (process != null)
                {
                    process.Close();
                }
            }
            return output;
        }
    }

    /// <summary>
    /// Payload of the new and changed events: name is the table key (the host name) and serviceItem
    /// is the stored instance.
    /// </summary>
    public class ServiceArgs : EventArgs
    {
        public string name;
        public ServiceItem serviceItem;

        public ServiceArgs(string a_Name, ServiceItem a_ServiceItem)
        {
            name = a_Name;
            serviceItem = a_ServiceItem;

        }
    }

    public delegate void FoundNewService(object sender, ServiceArgs eventArgs);
    public delegate void ChangedService(object sender, ServiceArgs eventArgs);
    /// <summary>
    /// Removal passes only the key, because the entry has already left the table when the event
    /// fires.
    /// </summary>
    public delegate void RemovedService(object sender, string name);

    public class mDNSService
    {
        // variables and definitions
        private string m_ServiceType;
        /// <summary>
        /// Keyed by host name; getServiceList hands out this same instance, so callers see later
        /// additions and removals.
        /// </summary>
        private ConcurrentDictionary<string, ServiceItem> m_ServiceList;

        private ServiceRef m_ServiceBrowser;

        /// <summary>
        /// Guards the check-then-act sequences on the table; the events are raised while it is
        /// held, so handlers run under it.
        /// </summary>
        private Mutex m_ListMutex = new Mutex();

        /// <summary>
        /// Resolve and query handles are kept so Disconnect can dispose them; they only grow until
        /// Disconnect clears them.
        /// </summary>
        private List<ServiceRef> m_ServiceResolverList = new List<ServiceRef>();
        private List<ServiceRef> m_ServiceQueryList = new List<ServiceRef>();

        // event handlers
        public event FoundNewService newService;
        public event ChangedService changedService;
        public event RemovedService removedService;

        // event handlers
        private void activateNewServiceEvent(string a_Name, ServiceItem a_ServiceItem)
        {
            ServiceArgs args = new ServiceArgs(a_Name, a_ServiceItem);

            // With no subscribers the event is skipped; the same check appears in the other two
            // raisers.
            if (newService != null)
                newService(this, args);
        }

        private void activateChangedService(string a_Name, ServiceItem a_ServiceItem)
        {
            ServiceArgs args = new ServiceArgs(a_Name, a_ServiceItem);

            if (changedService != null)
                changedService(this, args);
        }

        private void activateRemovedServiceEvent(string a_Name)
        {
            if (removedService != null)
                removedService(this, a_Name);
        }

        // function to manipulate the vital sign devices list
        private void registerServiceItem(ServiceItem a_ServiceItem)
        {
            // Three cases: a new host is added; a different item for a known host updates the
            // stored one; the same instance again changes nothing.
            m_ListMutex.WaitOne();

            // if we didn't already have this elements in our list, create it
            if (m_ServiceList.ContainsKey(a_ServiceItem.hostname) == false)
            {
                m_ServiceList.TryAdd(a_ServiceItem.hostname, a_ServiceItem);

                // indicate in the event that this is the first time this record was found
                if (a_ServiceItem.resolved == true)
                    activateNewServiceEvent(a_ServiceItem.hostname, a_ServiceItem);
            }

            // if we have a modification to a service item, send out a new event to indicate this as well.
            else if (m_ServiceList[a_ServiceItem.hostname] != a_ServiceItem)
            {
                // The stored instance is updated in place rather than replaced, so its address
                // list and resolved flag survive a re-resolve.
                ServiceItem existing = m_ServiceList[a_ServiceItem.hostname];
                existing.fullname = a_ServiceItem.fullname;
                existing.port = a_ServiceItem.port;
                existing.txtRecord = a_ServiceItem.txtRecord;
                if (existing.resolved == true)
                    activateChangedService(a_ServiceItem.hostname, existing);
            }

            m_ListMutex.ReleaseMutex();
        }

        /// <summary>
        /// Browse replies carry the instance name, not the host, so entries are matched by
        /// shortname and removed by their host key.
        /// </summary>
        private void removeServiceItem(string a_Name)
        {
            m_ListMutex.WaitOne();

            ServiceItem item;

            // look into our list, and locate the element that has a 
            // shortname the same as the name that was sent in.

            foreach (var element in m_ServiceList)
            {
                if (element.Value.shortname == a_Name)
                {
                    // if we found a vital sign device like this on the network, remove it from 
                    // our list and activate the removed event
                    m_ServiceList.TryRemove(element.Key, out item);
                    // Only the first matching entry is removed, and the mutex is released before
                    // the early return so it is never left held.
                    activateRemovedServiceEvent(element.Key);

                    m_ListMutex.ReleaseMutex();
                    return;
                }
            }

            m_ListMutex.ReleaseMutex();
        }

        public ConcurrentDictionary<string, ServiceItem> getServiceList()
        {
            return m_ServiceList;
        }


        /// <summary>
        /// Starts browsing at once with no flags, interface 0 for all interfaces and a null domain
        /// for the default; replies go to OnBrowseReply.
        /// </summary>
        public mDNSService(string a_ServiceType)
        {
            m_ServiceList = new ConcurrentDictionary<string, ServiceItem>();

            m_ServiceType = a_ServiceType;
            m_ServiceBrowser = DNSService.Browse(0,
                                                 0,
                                                 m_ServiceType,
                                                 null,
                                                 new DNSService.BrowseReply(OnBrowseReply));

            return;
        }

        private void OnBrowseReply(ServiceRef a_ServiceRef,
                                   ServiceFlags a_ServiceFlags,
                                   int a_InterfaceIndex,
                                   ErrorCode a_ErrorCode,
                                   string a_Name,
                                   string a_Type,
                                   string a_Domain)
        {
            // Replies carrying an error are ignored.
            if (a_ErrorCode == ErrorCode.NoError)
            {
                PeerData pd = new PeerData(a_InterfaceIndex, a_Name, a_Type, a_Domain, null, 0);

                if ((a_ServiceFlags & ServiceFlags.Add) != 0)
                {
                    try
                    {
                        // A failed resolve start is swallowed, so that instance simply never
                        // enters the table.
                        m_ServiceResolverList.Add(DNSService.Resolve(0,
                                  0,
                                  a_Name,
                                  a_Type,
                                  a_Domain,
                                  new DNSService.ResolveReply(OnResolveReply)));
                    }
                    catch (DNSServiceException)
                    {
                    }
                }
                else if (a_ServiceFlags == 0 || (a_ServiceFlags & ServiceFlags.MoreComing) != 0)
                    removeServiceItem(a_Name);

                return;
            }
        }

        private void OnResolveReply(ServiceRef a_ServiceRef,
                                            ServiceFlags a_Flags,
                                            int a_InterfaceIndex,
                                            ErrorCode a_ErrorCode,
                                            string a_FullName,
                                            string a_HostName,
                                            int a_Port,
                                            byte[] a_TxtRecord)
        {
            // Resolve errors are dropped; nothing is stored for them.
            if (a_ErrorCode == ErrorCode.NoError)
            {
                Encoding ascii = Encoding.ASCII;
                // The TXT bytes become one character per byte, so the length prefixes stay in the
                // string for getTXTArray to split.
                ServiceItem item = new ServiceItem(a_FullName, a_HostName, a_Port, ascii.GetString(a_TxtRecord));

                registerServiceItem(item);

                // lets query the IP address of this device (this will be added to the service)
                try
                {
                    // The query's answer arrives in OnQueryRecordReply under the host name, which
                    // is also the table key.
                    m_ServiceQueryList.Add(DNSService.QueryRecord(0, 0, a_HostName,
                              1, 1, // or use ns_t_a, ns_c_in, from arpa/nameser.h
                              new DNSService.QueryRecordReply(OnQueryRecordReply)));
                }
                catch (DNSServiceException)
                {
                }

            }
        }

        private void OnQueryRecordReply(ServiceRef a_ServiceRef,
                ServiceFlags a_ServiceFlags, int a_InterfaceIndex, ErrorCode a_ErrorCode,
        string a_Fullname, int a_rrtype, int a_rrclass, byte[] a_rdata, int ttl)
        {
            // Answers shorter than four bytes carry no IPv4 address and are ignored.
            if (a_rdata == null || a_rdata.Length < 4)
                return;

            // BitConverter reads in machine byte order and the IPAddress constructor stores the
            // value back the same way, so bytes 192,168,1,20 become 192.168.1.20.
            uint nmbr = BitConverter.ToUInt32(a_rdata, 0);
            IPAddress IP = new IPAddress(nmbr);

            // Get the service, an add the IP address to it.
            ServiceItem item = null; 
            m_ListMutex.WaitOne();
            // An answer for a host no longer in the table, such as one removed meanwhile, is
            // dropped without an event.
            if (m_ServiceList.ContainsKey(a_Fullname))
                item = m_ServiceList[a_Fullname];
            else
            {
                m_ListMutex.ReleaseMutex();
                return;
            }
            
            

            // Read before setNewAddress sets the flag: the first address raises the new event, and
            // every later answer raises the changed event, even one repeating a known address.
            bool alreadyResolved = item.resolved;
            item.setNewAddress(IP);

            if (alreadyResolved == true)
                activateChangedService(a_Fullname, item);
            else
                activateNewServiceEvent(a_Fullname, item);
            
            m_ListMutex.ReleaseMutex();

        }

        // clean up all the objects
        public void Disconnect()
        {
            foreach (ServiceRef service in m_ServiceQueryList)
            {
                service.Dispose();
            }
            m_ServiceQueryList.Clear();

            foreach (ServiceRef service in m_ServiceResolverList)
            {
                service.Dispose();
            }
            m_ServiceResolverList.Clear();

            if (m_ServiceBrowser != null)
            {
                m_ServiceBrowser.Dispose();
                m_ServiceBrowser = null;
            }

            GC.Collect();


        }


    }



    /// <summary>
    /// One resolved service instance. In names and in each entry of the TXT record, "\\032" (the DNS
    /// escape for a space) is turned into a real space.
    /// </summary>
    public class ServiceItem
    {
        private string m_FullName;
        private string m_HostName;
        private int m_Port;
        private string m_TXTRecord;
        /// <summary>
        /// Set only by setNewAddress, so it turns true with the first IP address and never goes
        /// back.
        /// </summary>
        private bool m_Resolved;

        /// <summary>
        /// Only grows; addresses are never removed.
        /// </summary>
        private List<IPAddress> m_Addresses;

        public ServiceItem(string a_FullName, string a_hostName, int a_Port, string a_TXTRecord)
        {
            m_FullName = a_FullName.Replace("\\032", " ");
            m_HostName = a_hostName;
            m_Port = a_Port;
            m_TXTRecord = a_TXTRecord;
            m_Resolved = false;

            m_Addresses = new List<IPAddress>();
        }

        public string txtRecord
        {
            set { m_TXTRecord = value; }
            get { return m_TXTRecord; }
        }

        /// <summary>
        /// Splits the TXT string into entries, each a length character followed by that many
        /// characters; for the characters 3,a,=,1,2,b,c it returns "a=1" and "bc".
        /// </summary>
        public List<String> getTXTArray
        {
            get
            {
                int i = 0;
                int j = 0;
                List<string> array = new List<string>();

                while (i < m_TXTRecord.Length)
                {
                    j = (int)m_TXTRecord[i];
                    // A length running past the remaining characters stops parsing and keeps the
                    // entries found so far; a zero length yields an empty entry.
                    if (j > m_TXTRecord.Length - i - 1)
                        break;
                    array.Add(m_TXTRecord.Substring(i + 1, j).Replace("\\032", " "));
                    i = i + j + 1;
                }

                return array;
            }
        }

        public string fullname
        {
            set { m_FullName = value.Replace("\\032", " "); }
            get { return m_FullName; }
        }

        public int port
        {
            set { m_Port = value; }
            get { return m_Port; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions.
        /// </summary>
        public List<IPAddress> getAddresses()
        {
            return m_Addresses;
        }

        /// <summary>
        /// Marks the item resolved even when the address is already known; IPAddress compares by
        /// value, so duplicates are not added.
        /// </summary>
        public void setNewAddress(IPAddress a_Address)
        {
            m_Resolved = true;

            // in rare cases IP address changes, but just incase...
            if (m_Addresses.Contains(a_Address) == false)
                m_Addresses.Add(a_Address);
        }

        public bool resolved { get { return m_Resolved; } }

        /// <summary>
        /// Changing the host name does not move the item to a new key in the table.
        /// </summary>
        public string hostname
        {
            set { m_HostName = value; }
            get { return m_HostName; }
        }

        /// <summary>
        /// Text before "._simlink._tcp", e.g. "My Sim._simlink._tcp.local." gives "My Sim"; the
        /// full name must contain that marker, as IndexOf otherwise returns -1 and Substring
        /// throws.
        /// </summary>
        public string shortname
        {
            get { int p = m_FullName.IndexOf("._simlink._tcp");
            return m_FullName.Substring(0, p); }
        }
    }

    /// <summary>
    /// Plain holder for one browse result's interface, name, type, domain, address and port.
    /// </summary>
    class PeerData
    {
        public int m_InterfaceIndex;
        public string m_Name;
        public string m_Type;
        public string m_Domain;
        public IPAddress m_Address;
        public int m_Port;

        public PeerData(int a_InterfaceIndex, string a_Name, string a_Type, string a_Domain, IPAddress a_Address, int a_Port)
        {
            m_InterfaceIndex = a_InterfaceIndex;
            m_Name = a_Name;
            m_Type = a_Type;
            m_Domain = a_Domain;
            m_Address = a_Address;
            m_Port = a_Port;
        }

    }


}
