using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Drawing;
using System.Diagnostics;


namespace ValdaVo
{
	/// <summary>
	/// Summary description for Win32.
	/// </summary>
	public class Win32
	{
		//for message box interaction:  
		public static uint  MB_OK						=0x00000000;
		/// <summary>
		/// These flags are passed to MessageBeep to pick which system sound plays.
		/// </summary>
		public static uint  MB_ICONHAND					=0x00000010;
		public static uint  MB_ICONQUESTION				=0x00000020;
		public static uint  MB_ICONEXCLAMATION			=0x00000030;
		public static uint  MB_ICONASTERISK				=0x00000040;

		//get this value can result in usage of Console.Beep
		public static uint  SIMPLE_BEEP					=0xFFFFFFFF;

		public static uint  SW_SHOWNORMAL				=1;
		/// <summary>
		/// ShellExecute returns an error code of 32 or less when it fails. Only values above 32
		/// mean the program was started.
		/// </summary>
		public static uint  SHELL_EXECUTE_SUCCESS_IF_LARGER_THAN_ME=32;

		public const int HANDLERNAME = 1235;

		/// <summary>
		/// The standard Windows message number for WM_COPYDATA.
		/// </summary>
		public const int WM_COPYDATA = 0x4A;

		[ DllImport("User32.dll") ]
		public static extern int FindWindow(string lpClassName, string lpWindowName);

		[ DllImport("User32.dll") ]
		public static extern int OpenIcon(int hWnd);

		[ DllImport("user32.dll", CharSet = CharSet.Auto) ]
		public static extern int  SendMessage(int hWnd, uint Msg, int wParam, ref COPYDATASTRUCT lParam);

		[ DllImport("User32.Dll") ]
		public static extern int PostMessage(int hWnd, int msg, int wParam, int lParam);

		/// <summary>
		/// A class version of the same layout, for callers that need a reference type instead of
		/// the struct.
		/// </summary>
		[StructLayout (LayoutKind.Sequential)]	
		public class COPYDATACLASS
		{
			public int dwData; 
			public int cbData; 
			public IntPtr lpData; 
		}; 
		/// <summary>
		/// The field order and sizes must match the native COPYDATASTRUCT, because SendMessage
		/// passes it by reference as lParam.
		/// </summary>
		public struct COPYDATASTRUCT
		{
			public int dwData; 
			public int cbData; 
			public IntPtr lpData; 
		}

		
		[DllImport("user32.dll")]
		public static extern uint RegisterWindowMessage( string lpString );

		//used to bring the instructor view/controller to the foreground (on top of the handler editor
		[DllImport("User32.dll")]
		public static extern int SetForegroundWindow(int hWnd);

		//lpClassName is either null for this, or a Windows build-in class like "EDIT", "Standard", "Button", "ScrollBar"
		[ DllImport("User32.dll") ]
		public static extern int GetWindowText(int hWnd, System.Text.StringBuilder s, int nMaxCount);

		[ DllImport("User32.dll") ]
		public static extern int GetWindowTextLength(int hwnd);

		[ DllImport("user32.dll") ]
		public static extern int GetDesktopWindow();

		//checking to see whether the program end has been called without the user having taken specific action
		[DllImport("user32")]
		public static extern int IsWindow (int hwnd);

		//can generate System.ExecutionEngineException if being used along with other methods such as Console.Beep();
		//ONLY CAN PLAY SYSTEM SOUNDS!!!!
		[DllImport("User32.dll")]
		public static extern bool MessageBeep(uint Sound);

		[DllImport("Shell32.dll", CharSet = CharSet.Auto)]
		public static extern uint ShellExecute(int hwnd, string operation, string file, string parameters, string directory,
			uint showCmd);


		[DllImport("User32.dll")]
		public static extern int GetWindowDC(System.Int32 hWnd);

		[DllImport("User32.dll")]
		public static extern int ReleaseDC(int hwnd, int  hdc);
		
		[DllImport ("GDI32.dll")]
		public static extern int GetDeviceCaps(int hdc, int capindex);

		/// <summary>
		/// These are GetDeviceCaps index values. HORZSIZE and VERTSIZE come back in millimetres,
		/// and the PHYSICAL ones in device pixels.
		/// </summary>
		public static short HORZSIZE = 4;
		public static short VERTSIZE = 6;
		public static short HORZRES = 8;
		public static short VERTRES = 10;
		public static short LOGPIXELSX = 88; 
		public static short LOGPIXELSY = 90;
		public static short PHYSICALWIDTH = 110;
		public static short PHYSICALHEIGHT = 111;
		public static short PHYSICALOFFSETX = 112;
		public static short PHYSICALOFFSETY = 113;

		public static int GetScreenDPI()
		{
			// -1 is returned when no DPI was read. Otherwise this is the horizontal logical pixels
			// per inch of the whole screen.
			int hdc= Win32.GetWindowDC(Win32.GetDesktopWindow()),val=-1;//Getting HDC (Handle of Device Context of whole screen 
			if (hdc!=-1)   // 0 or above means successful
			{
				val = Win32.GetDeviceCaps(hdc, Win32.LOGPIXELSX);
				// The DC is released against the same desktop window it was taken from.
				Win32.ReleaseDC(Win32.GetDesktopWindow(),hdc); //Clearing the HDC
			}
			return val;
		}

		[DllImport("User32.dll")]
		public static extern int GetUpdateRect(IntPtr hwnd, ref RECT rect, bool erase);

		/// <summary>
		/// The field order must stay left, top, right, bottom to match the native RECT.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT 
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// The eight reserved ints fill the native structure's 32-byte reserved area. Without them,
		/// BeginPaint would write past the end.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PAINTSTRUCT 
		{
			public IntPtr hdc;
			public int fErase;
			public RECT rcPaint;
			public int fRestore;
			public int fIncUpdate;
			public int Reserved1; 
			public int Reserved2; 
			public int Reserved3; 
			public int Reserved4; 
			public int Reserved5; 
			public int Reserved6; 
			public int Reserved7; 
			public int Reserved8; 
		}

		[DllImport("User32.dll", SetLastError = true)]
		public static extern bool GetWindowRect(IntPtr handle, ref RECT rect);

		[DllImport("User32.dll")]
		public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

		[DllImport("User32.dll")]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

		//used to start up the scenario handler editor to edit/create/save a .hdlr file
		public static void startHandler(String fileName) {
			// CodeBase is joined to the exe name without a separator, so it has to end with a path
			// separator.
			string rootdir = Params.CodeBase; //get the directory containing the program executables
			string fullpath = rootdir + "EventHandlerEditor.exe";

			System.Console.WriteLine("starting Handler Editor. Path: " + fullpath);
			// target to english for new language
			bool forceToEng = false;
			String arguments = ("ForceEnglish=" + forceToEng) + (" HandlerMode=GEN");
			// The checks run in order and the first match wins. When no mode matches, the editor
			// is told AlsIA.
			if ( RuntimeModeController.IsValdaVoMode() ) {
				arguments = arguments + " runningMode=ValdaVo";
			}
			else if ( RuntimeModeController.IsSimBabyMode() ) {
				arguments = arguments + " runningMode=SimBaby";
			}
			else if ( RuntimeModeController.IsSimNewBMode() ) {
				arguments = arguments + " runningMode=SimNewB";
			}
			else if (RuntimeModeController.IsSimJuniorMode() )
			{
				arguments = arguments + " runningMode=SimJunior";
			}
			else if (RuntimeModeController.IsSimMomMode() )
			{
				arguments = arguments + " runningMode=SimMom";
			}
			else {
				arguments = arguments + " runningMode=AlsIA";
			}
			// The quotes keep a path with spaces as a single argument, so fileName must not
			// contain a double quote itself.
			arguments = arguments + " OpenFile=" + "\"" +  fileName + "\"";
			arguments = arguments + " lang=" + (CommandLineArgs.getValueOfArg("lang") );

			//start the program
			uint cmdShow = Win32.ShellExecute((int)0, "open", fullpath, arguments, rootdir, Win32.SW_SHOWNORMAL);
				
			//show the user an error message if the program couldn't be started
			if ( cmdShow <= Win32.SHELL_EXECUTE_SUCCESS_IF_LARGER_THAN_ME ) {
				//fullpath is used since the message will show up in a context where the ini files showing trespections like
				//"OperatorRootPath=~\" etc. won't mean anything
				Params.dbPriOut("Unable to open EventHandlerEditor.exe", 1);
				Params.log(System.DateTime.Now.ToString() + " (Win32.cs) startHandler(string, string):  Unable to start EventHandler.exe at location \"" + fullpath + "\"");
			}

		}


		// *** function overload for start-up program that results in the loading of
		// a single scenario step file into memory within the Scenario Editor
		// and then the runnability of the SE code to convert the scenario step file contents
		// into two script files
		public static int startEditorAndWaitForConversion(String fileName) {

			// Stays -1 when the editor cannot be started. Otherwise the editor's own exit code is
			// returned, so callers must keep -1 apart from real codes.
			int convertStatus = -1;
			
			string rootdir    = Params.CodeBase; //get the directory containing the program executables
			string fullpath   = rootdir + "ScenarioEditor.exe";

			System.Console.WriteLine("starting Handler Editor. Path: " + fullpath);

			String arguments = ("ForceEnglish=" + false) + (" convertMode=CONVERT");

			arguments = arguments + " OpenFile=" + "\"" +  fileName + "\"";

			arguments = arguments + " lang=" + (CommandLineArgs.getValueOfArg("lang") );



			// Configure a process startup info structure to allow you to specify the
			// arguments and working directory for the process call
			ProcessStartInfo processStartInfo = new ProcessStartInfo();
			processStartInfo.FileName         = fullpath;
			processStartInfo.Arguments        = arguments;
			processStartInfo.WorkingDirectory = rootdir;
			// Starting the exe directly, instead of through the shell, keeps a Process object.
			// That object provides WaitForExit and ExitCode, and WorkingDirectory becomes the
			// child's current directory.
			processStartInfo.UseShellExecute  = false;


			// Any failure to start the process lands in the catch block. The calling thread blocks
			// until the editor exits.
			try {

				//  start the program as a child process of the entity that launched it
				System.Diagnostics.Process scnEditProcess = System.Diagnostics.Process.Start(processStartInfo);
			
				//  Must stop this thread until the waited on task is complete
				scnEditProcess.WaitForExit();

				//  get the exit value so the SBInstruct/SimBaby can decide what to do next
				convertStatus = scnEditProcess.ExitCode;

				//  clean up the file handlers
				scnEditProcess.Close();
			}
			catch (Exception) {

				//show the user an error message if the program couldn't be started
				//fullpath is used since the message will show up in a context where the ini files showing trespections like
				//"OperatorRootPath=~\" etc. won't mean anything
				Params.dbPriOut("Unable to open ScenarioEditor.exe", 1);
				Params.log(System.DateTime.Now.ToString() + " (Win32.cs) startEditorAndWaitForConversion(string, string):  Unable to start ScenarioEditor.exe at location \"" + fullpath + "\"");
			}


			return convertStatus;
		}


		// *** function overload for start-up program that results in the loading of
		// a single handler (.hdlr) file into memory within the Scenario Handler Editor
		// and then the runnability of the SHE code to convert the .hdlr file contents
		// into a script file
		public static int startHandlerAndWaitForConversion(String fileName) {


			// Stays -1 when the handler editor cannot be started; otherwise it holds the editor's
			// exit code.
			int convertStatus = -1;
			
			string rootdir = Params.CodeBase; //get the directory containing the program executables
			string fullpath = rootdir + "EventHandlerEditor.exe";

			System.Console.WriteLine("starting Handler Editor. Path: " + fullpath);

			// target to english for new language
			bool forceToEng = false;
			
			String arguments = ("ForceEnglish=" + forceToEng) + (" HandlerMode=CONVERT");
			
			// Only the first matching mode is used. Any mode not listed here, including SimNewB
			// and AlsIA, is sent as SimBaby.
			if ( RuntimeModeController.IsValdaVoMode() ) {
				
				arguments = arguments + " runningMode=ValdaVo";
			} 
			else if ( RuntimeModeController.IsSimMomMode() ) {
				
				arguments = arguments + " runningMode=SimMom";
			} 

			else if (RuntimeModeController.IsSimJuniorMode() ) {
				arguments = arguments + " runningMode=SimJunior";
			}
			else{

				arguments = arguments + " runningMode=SimBaby";
			}

			
			arguments = arguments + " OpenFile=" + "\"" +  fileName + "\"";


			// Configure a process startup info structure to allow you to specify the
			// arguments and working directory for the process call
			ProcessStartInfo processStartInfo = new ProcessStartInfo();
			processStartInfo.FileName         = fullpath;
			processStartInfo.Arguments        = arguments;
			processStartInfo.WorkingDirectory = rootdir;
			processStartInfo.UseShellExecute  = false;


			// Start failures are logged and swallowed, and the caller only sees the -1 status.
			try {

				//  start the program as a child process of the entity that launched it
				System.Diagnostics.Process handlerEditProcess = System.Diagnostics.Process.Start(processStartInfo);
			
				//  Must stop this thread until the waited on task is complete
				handlerEditProcess.WaitForExit();

				//  get the exit value so the SBInstruct/SimBaby can decide what to do next
				convertStatus = handlerEditProcess.ExitCode;

				//  clean up the file handlers
				handlerEditProcess.Close();
			}
			catch (Exception) {

				//show the user an error message if the program couldn't be started
				//fullpath is used since the message will show up in a context where the ini files showing trespections like
				//"OperatorRootPath=~\" etc. won't mean anything
				Params.dbPriOut("Unable to open EventHandlerEditor.exe", 1);
				Params.log(System.DateTime.Now.ToString() + " (Win32.cs) startHandlerAndWaitForConversion(string, string):  Unable to start EventHandler.exe at location \"" + fullpath + "\"");
			}



			return convertStatus;
		}


		/// <summary>
		/// Sends the string info to the specified target window/process via messaging
		/// The third argument tells the receiving window what type of data is sent in the info string.
		/// 
		/// 
		/// From Microsoft.....The WM_COPYDATA message passes data to another application. The sending application 
		/// should not exit until the receiving application has processed the WM_COPYDATA message. If the sending 
		/// application exits while the receiving application is processing the message, the receiving application 
		/// will trigger an access violation. 
		/// </summary>
		/// <param name="info">Variable Window Class Library compliant string syntax</param>
		/// <param name="targetWindowHandle">integer represenation of the window control's "HWND" or handle that is being targeted to receive an info string containing commands/variable query and assignment</param>
		public static void sendInfoToProcess(String info, Int32 targetWindowHandle, int type){

			// A null info throws here, before any memory is allocated.
			String s=info.ToString();
			Win32.COPYDATASTRUCT cds;
			cds = new Win32.COPYDATASTRUCT();
			// dwData carries the caller's type code, which tells the receiver how to read the
			// string.
			cds.dwData = type;
			cds.cbData = (s.Length + 1) * Marshal.SystemDefaultCharSize;
			// The receiver gets a pointer into this CoTaskMem block, which stays alive until the
			// call below returns.
			IntPtr ptr = Marshal.StringToCoTaskMemAuto(info); 
			cds.lpData = ptr;

			//find the destination receiver's window handle
			int hwnd=Win32.FindWindow(null, ScenEdit.windowTitle );	
			Win32.SendMessage(targetWindowHandle, Win32.WM_COPYDATA, hwnd, ref cds);
			// SendMessage only returns after the receiver has handled WM_COPYDATA, so the buffer
			// can be freed here. Freeing it earlier would leave the receiver reading released
			// memory.
			Marshal.FreeCoTaskMem(ptr);
		}




		// used to get teh soft and hard margins of the printing device in question
		// this way the printing will appear centered within the available space
		// given the allowable physical print area of the printer in question
		//
		// Here is an interesting dilemma, note that the GDI returns values of zero
		// the HARD margin but does not change the value for the SOFT margin.  the
		// soft margin seems to effectively make the hard margin zero despite the fact
		// that the GDI does not indicate the change.
		//
		public static void getPrinterHardMargins(out float left, out float top, out float right, out float bottom,
			Graphics _gfx) 
		{
			IntPtr hdc = _gfx.GetHdc();
			// All six device caps are read while the same HDC is held, so they describe one
			// printer state.
			int pOffsetX = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.PHYSICALOFFSETX);
			int pOffsetY = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.PHYSICALOFFSETY);
			int pWidth = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.HORZSIZE);
			int pHeight = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.VERTSIZE);
			int pWidthMax = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.PHYSICALWIDTH);
			int pHeightMax = Win32.GetDeviceCaps(hdc.ToInt32(), Win32.PHYSICALHEIGHT);
			// The HDC must be released before _gfx is used again; DpiX and DpiY below are read
			// only after this.
			_gfx.ReleaseHdc(hdc);
			// Converts the physical offset from device pixels to hundredths of an inch, the unit
			// System.Drawing printing uses. For example, 50 px at 600 dpi gives 50 / 600 * 100 ≈
			// 8.33.
			left = pOffsetX / _gfx.DpiX * 100;
			top = pOffsetY / _gfx.DpiY * 100;
			// HORZSIZE is in millimetres, and dividing by 0.254 turns millimetres into hundredths
			// of an inch (1 mm ≈ 3.94). For example, a 5100 px page at 600 dpi is 850. With 203 mm
			// printable, that is 799.2, so right = 850 - 8.33 - 799.2 ≈ 42.5.
			right = (pWidthMax / _gfx.DpiX * 100) - left - (pWidth / 0.254f);
			bottom = (pHeightMax / _gfx.DpiY * 100) - top - (pHeight / 0.254f);
		}


	}
}
