/*
 * Opens a selection dialog through a COM class, or under Mono through a named .NET type, and
 * collects the IP address the user picks. Launch creates the object, registers a fresh
 * LinkboxFoundHandler as its callback and runs the form. DoEvent stores the dotted address string
 * it receives and its four parts. GetIpAddress hands out those parts one call at a time, wrapping
 * back to the first after the fourth, and each Launch restarts that cycle.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LinkboxSelectionResourceLib;

namespace mDNSServiceUtils
{
    public class LinkboxSelectionLauncher
    {
        public static Object myClassAdapterInstance;
        public static ILinkBoxSelection myClassAdapter;
        private static LinkboxFoundHandler linkboxFoundHandler;
        /// <summary>
        /// Position, 0 to 3, of the next address part GetIpAddress returns.
        /// </summary>
        static int ipNumIndex; 
		
        public static void Launch(bool connectAndClose)
        {	
			if (myClassAdapterInstance != null)
            {
                myClassAdapterInstance = null;
            }
            if (myClassAdapter != null)
            {
                myClassAdapter = null;
            }
			
			ipNumIndex = 0;

            try
            {
                Type myClass1TypeInfo;
                myClass1TypeInfo = Type.GetTypeFromCLSID(
                    new Guid("18234F0E-CC1A-4B93-8C5B-BE244A979904")); //GUID for Linkbox selection tool
                if (Type.GetType("Mono.Runtime") != null) // Mono has no COM activation: the class behind that CLSID (ProgId "progid_LinkboxSelectionDialog") by name
                    myClass1TypeInfo = Type.GetType("LinkboxSelectionForm.LinkBoxSelectionFormWrapper, ElteNo", true);

                myClassAdapterInstance = Activator.CreateInstance(myClass1TypeInfo);
				
				// A new handler on each launch means an address from an earlier run reads as empty
				// until DoEvent fires again.
				linkboxFoundHandler = new LinkboxFoundHandler();
				
                myClassAdapter = (ILinkBoxSelection)myClassAdapterInstance;
				myClassAdapter.SetCallBackObject(linkboxFoundHandler);
				
				myClassAdapter.RunForm(connectAndClose, 
					IAForManikin.IAForManikin_None);
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then rethrown, so the caller still sees the
                // failure.
                MessageBox.Show(ex.ToString());
                throw ex;
            }
        }
		
		private LinkboxSelectionLauncher()
		{
			
		}
		
		public static int GetIpAddress()
		{
			if (linkboxFoundHandler.ip.Length > 0) {
				int ret = linkboxFoundHandler.ipNums[ipNumIndex];
				ipNumIndex++;
				if (ipNumIndex >= 4) ipNumIndex = 0;
				return ret;
			} else {
				return -1;
			}
		}
    }
	
	
	public class LinkboxFoundHandler : IIPSelectedHandler {
		
		public string ip;
		public int[] ipNums = new int[4];
		
		public LinkboxFoundHandler() 
		{
			ip = "";
		}
		
		public void DoEvent(string a_ip) {			
			ip = a_ip;
			if (ip.Length > 0) {		
				int i = 0;
				foreach (string str in ip.Split('.')) {
					ipNums[i] = int.Parse(str);
					i++;
				}
			}
		}
		
		/// <summary>
		/// Returns unmanaged memory that the caller must release with Marshal.FreeHGlobal.
		/// </summary>
		public static IntPtr NativeUtf8FromString(string managedString)
        {
            int len = Encoding.UTF8.GetByteCount(managedString);
            // The extra byte stays zero from array initialisation and is copied too, so the native
            // string is null-terminated; "abc" becomes 4 bytes.
            byte[] buffer = new byte[len + 1];
            Encoding.UTF8.GetBytes(managedString, 0, managedString.Length, buffer, 0);
            IntPtr nativeUtf8 = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, nativeUtf8, buffer.Length);
            return nativeUtf8;
        }
	}
	
}
