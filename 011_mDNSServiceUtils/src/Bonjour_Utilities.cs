/*
 * Holds what is known about one discovered DNS-SD service instance and, separately, a plain record
 * of a peer's interface, name, type, domain, address and port. A ServiceItem starts with name,
 * host, port and a raw TXT record; addresses are added later one at a time by setNewAddress, which
 * also sets the resolved flag. The TXT record is kept raw and split into entries only when
 * getTXTArray is read.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;

namespace mDNSServiceUtils
{
    public class ServiceItem
    {
        public ServiceItem(string a_FullName, string a_hostName, int a_Port, string a_TXTRecord)
        {
            // "\032" is the escaped space in a DNS-SD name, so the stored name holds real spaces;
            // the fullname setter and each split-out TXT entry get the same replacement.
            m_FullName = a_FullName.Replace("\\032", " ");
            m_HostName = a_hostName;
            m_Port = a_Port;
            m_TXTRecord = a_TXTRecord;
            m_Resolved = false;
            m_Addresses = new List<System.Net.IPAddress>();
        }

        public string txtRecord
        {
            get { return m_TXTRecord; }
            set { m_TXTRecord = value; }
        }

        public List<string> getTXTArray
        {
            get
            {
                int i = 0;
                int len = 0;
                List<string> l = new List<string>();
                while (i < m_TXTRecord.Length)
                {
                    len = (int)m_TXTRecord[i];
                    l.Add(m_TXTRecord.Substring(i + 1, len).Replace("\\032", " "));
                    i += (len + 1);
                }
                return (l);
            }
        }

        public string fullname
        {
            get { return m_FullName; }
            set { m_FullName = value.Replace("\\032", " "); }
        }
        public int port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// Returns the item's own list, so changes a caller makes to it change this item.
        /// </summary>
        public List<System.Net.IPAddress> getAddresses()
        {
            return m_Addresses;
        }

        /// <summary>
        /// Any call marks the item resolved, even when the address is already present; Contains
        /// compares addresses by value, so each distinct address is kept once.
        /// </summary>
        public void setNewAddress(System.Net.IPAddress a_Address)
        {
            m_Resolved = true;
            if (!m_Addresses.Contains(a_Address))
                m_Addresses.Add(a_Address);

        }

        /// <summary>
        /// Becomes true only through setNewAddress and is never reset.
        /// </summary>
        public bool resolved
        {
            get { return m_Resolved; }
        }

        public string hostname
        {
            get { return m_HostName;  }
            set { m_HostName = value; }
        }

        public string shortname
        {
            get 
            {
                // If the suffix is absent, IndexOf gives -1 and Substring throws
                // ArgumentOutOfRangeException.
                int endPos = m_FullName.IndexOf("._simmonitor._tcp");
                return(m_FullName.Substring(0, endPos));
            }
        }

        private string  m_FullName;
        private string  m_HostName;
        private int     m_Port;
        private string  m_TXTRecord;
        private bool    m_Resolved;
        private List<System.Net.IPAddress> m_Addresses;
    }

    class PeerData
    {
        public int m_InterfaceIndex;
        public string m_Name;
        public string m_Type;
        public string m_Domain;
        public System.Net.IPAddress m_Address;
        public int m_Port;

        public PeerData(int a_InterfaceIndex, string a_Name, string a_Type, string a_Domain, System.Net.IPAddress a_Address, int a_Port)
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
