/*
 * Handles window messages and supplies placeholder members for the scenario editor form. WndProc
 * takes WM_COPYDATA messages, reads a file path from the copied data and opens it through
 * OnOpenFile with the user's handler folder. The media and X-ray tables come back empty and the
 * drug range comes back null. GetUserEventsWithHandlerEventsAdded merges handler event names into
 * the user event list.
 */
using System;
using System.Collections;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenSaveLibrary;
using Microsoft.Win32;
using Simbox.Client;
using uses;
using System.Timers;
using CtgMonitor;

namespace ValdaVo
{
	public partial class ScenEdit : Form
	{
		private static bool file_changed = false;

		public static bool EasyToSeeEnabled = false;
		public static string windowTitle = "Zalrevel Scenario Builder";
		private static ScenEdit currentInstance = null;
		private static ScenEdit instance = null;

		private static long total_time = 0;
		private static int frame_count = 0;

		protected override void WndProc (ref Message m) 
		{
			int m1 = m.Msg;
			if (m1 == Win32.WM_COPYDATA) {
				Params.log(DateTime.Now.ToString() + " Received WM_COPYDATA message in WndProc(ref Message), class ScenEdit");
				// in the unlikely event that you are sending a string... 
				Win32.COPYDATACLASS messageString = new Win32.COPYDATACLASS();
				Marshal.PtrToStructure(m.LParam, messageString);
			
				// Only copy-data messages tagged 1235 carry a path. The string is read from lpData
				// with PtrToStringAuto, and a null or empty path is ignored.
				if (messageString.dwData == 1235)
				{
					String fileToOpen = Marshal.PtrToStringAuto(messageString.lpData);

					Params.log("fileToOpen="+fileToOpen);

					if ((fileToOpen != null) && (!fileToOpen.Equals("")))
					{
						string handlerDir =  Params.UserBase + Params.HANDLER_DIR;
						Params.dbPriOut("received message to open file: " + handlerDir, 1);
						OnOpenFile(fileToOpen, handlerDir);
					}
				}
			}
			// Every message, WM_COPYDATA included, still goes to the base form, so normal window
			// handling continues after the path is handled.
			base.WndProc (ref m);
		}

		public void SetAllToTemporaryPaths(){
		}

		//support for debriefing
		
		public Hashtable UsedMediaFileTable{
			// Each get builds a new, empty table, so entries a caller adds to it are not kept
			// between calls.
			get{return new Hashtable();}
		}
		public Hashtable UsedXRayFileTable{
			get{return new Hashtable();}
		}

		public DecimalPair[] getDrugRangeFromFrame(string drugname){return null;}

		#region ShowWarnings
		private void menuItemShowWarnings_Click(object sender, EventArgs e) {
			extraUtil.clearNoWarningsFlag();
		}
		#endregion

		public delegate void ActionsClickedHandler(object sender, EventArgs e);
		public delegate void EventsClickedHandler(object sender, EventArgs e, string className);
		public delegate void OnClosedHandler(object sender, EventArgs e, bool OKClicked);

		/// <summary>
		/// Walks each handler event list in UsedHandlerEvents and appends to userEvents each name
		/// not already found, by Equals, in the UserEvents list, so repeated names are not added;
		/// the UserEvents list is returned.
		/// </summary>
		public ArrayList GetUserEventsWithHandlerEventsAdded(){
			ArrayList ue = UserEvents;
			foreach(DictionaryEntry eh in UsedHandlerEvents){
				foreach(string s in (ArrayList)eh.Value){
					bool mightAdd = false;
					//check that ue doesn't already have an event equal to s
					foreach(string ues in ue){
						if(ues.Equals(s)){
							mightAdd = true;
							break;
						}
					}
					if(!mightAdd) userEvents.Add(s);
				}
			}
			return ue;
		}
	}
}
