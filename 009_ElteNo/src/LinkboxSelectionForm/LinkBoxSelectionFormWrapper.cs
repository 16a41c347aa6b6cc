using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Media;

using LinkboxSelectionResourceLib;
using ElteNo;


namespace LinkboxSelectionForm
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("progid_LinkboxSelectionDialog")]
	[Guid("18234F0E-CC1A-4B93-8C5B-BE244A979904")]
    [ComVisible(true)]
    public class LinkBoxSelectionFormWrapper : ILinkBoxSelection
    {
        /// <summary>
        /// Stays null until SetCallBackObject is called; until then a chosen IP is dropped.
        /// </summary>
        private IIPSelectedHandler m_ipSelectedHandler;

        public LinkBoxSelectionFormWrapper()
        {
        }

        public void SetCallBackObject(IIPSelectedHandler a_ipSelectedHandler)
        {
            this.m_ipSelectedHandler = a_ipSelectedHandler;
        }

        /// <summary>ILinkboxSelectionResourceLib implementation. Called when we want to run the linkbox discovery UI. We call this from
        /// the sim server via COM</summary>
        /// 
        /// <param name="connectAndClose">If this is true we close the form / dialog when we then have chosen the server to connect to</param>
        /// <param name="iaForManikin">If this is true we show that we want to connect to PM A and PM B two different linkboxes</param>
        /// 
        public void RunForm( bool connectAndClose, IAForManikin iaForManikin ) {
            // Application.Run blocks the calling COM thread until the selection form closes.
            Application.Run( new SelectManikinForm( new SendStringParameter( formHasDeterminedIp ), connectAndClose, iaForManikin ) );
        }

        /// <summary>Callback for when the SelectManikinForm form has determined which IP it will connect to (or null if it should abort)</summary>
        /// 
        /// <param name="ip">If not null, this is the IP we've determined that we should connect to</param>
        /// 
        private void formHasDeterminedIp( string ip ) {
			
            try
            {
              if (m_ipSelectedHandler != null)
              {
                 m_ipSelectedHandler.DoEvent(ip);
              }
            }
            catch( Exception exc ) {
              // Errors from the COM callback are shown to the user rather than passed back to the
              // form.
              System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
            
        }
    }
}
