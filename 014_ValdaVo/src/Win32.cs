using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ValdaVo {
	public class Win32 {
		#region DLL Calls
		/// <summary>
		/// MessageBeep sound values and the ShellExecute show command; ShellExecute returns a value
		/// above 32 on success, which startHandler tests against.
		/// </summary>
		public static uint MB_OK = 0x00000000;
		public static uint MB_ICONHAND = 0x00000010;
		public static uint MB_ICONQUESTION = 0x00000020;
		public static uint MB_ICONEXCLAMATION = 0x00000030;
		public static uint MB_ICONASTERISK = 0x00000040;
		public static uint SIMPLE_BEEP = 0xFFFFFFFF;
		public static uint SW_SHOWNORMAL = 0x00000001;
		public static uint SHELL_EXECUTE_SUCCESS_IF_LARGER_THAN_ME = 32;


		/// <summary>
		/// Window handles are passed as int throughout, so they are 32-bit values in these
		/// signatures.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int FindWindow(string lpClassName, string lpWindowName);

		[DllImport("User32.dll")]
		public static extern int OpenIcon(int hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(int hWnd, UInt32 Msg, Int32 wParam, ref COPYDATASTRUCT lParam);

		[DllImport("User32.Dll")]
		public static extern Int32 PostMessage(Int32 hWnd, Int32 msg, Int32 wParam, Int32 lParam);

		[DllImport("user32.dll")]
		public static extern UInt32 RegisterWindowMessage(string lpString);

		[DllImport("User32.dll")]
		public static extern int SetForegroundWindow(int hWnd);

		//This is required in order to obtain the full window title
		[DllImport("User32.dll")]
		public static extern int
		GetWindowText(int hWnd, System.Text.StringBuilder s, int nMaxCount);

		//This is needed in addition to the above
		[DllImport("User32.dll")]
		public static extern int GetWindowTextLength(int hwnd);

		[DllImport("user32.dll")]
		public static extern int GetDesktopWindow();

		[DllImport("user32")]
		public extern static int IsWindow(int hwnd);

		[DllImport("User32.dll")]
		public static extern bool MessageBeep(uint Sound);

		[DllImport("Shell32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern uint ShellExecute(int hwnd, string operation, string file, String parameters,
																			string directory, uint showCmd);

		[DllImport("User32.dll")]
		public static extern int GetWindowDC(int hWnd);

		[DllImport("User32.dll")]
		public static extern int ReleaseDC(int hwnd, int hdc);

		[DllImport("GDI32.dll")]
		public static extern int GetDeviceCaps(int hdc, int capindex);

		// a 64-bit device context (from Graphics.GetHdc) does not fit an int
		[DllImport("GDI32.dll")]
		public static extern int GetDeviceCaps(IntPtr hdc, int capindex);

		[DllImport("User32.dll")]
		public static extern int GetUpdateRect(IntPtr hwnd,ref RECT rect, bool erase);

		[DllImport("User32.dll", SetLastError = true)]
		public static extern bool GetWindowRect(IntPtr handle, ref RECT rect);

		[DllImport("User32.dll")]
		public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

		[DllImport("User32.dll")]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);
		#endregion

		#region Variable definitions
		/// <summary>
		/// WM_COPYDATA is the message sendInfoToProcess uses to pass strings between windows.
		/// </summary>
		public const Int32 HANDLERNAME = 1235;
		public const Int32 WM_COPYDATA = 0x4A;
		/// <summary>
		/// GetDeviceCaps index values. The SIZE entries are in millimetres, RES in pixels and
		/// PHYSICAL* in device units, and getPrinterHardMargins mixes all of these.
		/// </summary>
		static public short HORZSIZE = 4,		// Horizontal Size in millimeters
			VERTSIZE = 6,							// Vertical Size in millimeters
			HORZRES = 8,							// Horz Res in pixels
			VERTRES = 10,							// Vert Res in pixels

			LOGPIXELSX = 88,						// Logical Pixels Per Inch - X
			LOGPIXELSY = 90,						// Logical Pixels Per Inch - Y
			PHYSICALWIDTH = 110,		// Physical Width in device units
			PHYSICALHEIGHT = 111,		// Physical Height in device units
			PHYSICALOFFSETX = 112,		// Physical Printable Area x margin
			PHYSICALOFFSETY = 113;


		//to be used when sending information from this program to the handlers.
		[StructLayout(LayoutKind.Sequential)]
		public class COPYDATACLASS {
			public int dwData;
			public int cbData;
			public IntPtr lpData;
		}


		//to be used when sending imformation from handlers to this program.
		public struct COPYDATASTRUCT {
			public int dwData;
			public int cbData;
			public IntPtr lpData;
		}

		public struct RECT {
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public struct PAINTSTRUCT {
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
		#endregion

		/// <summary>
		/// Returns horizontal logical pixels per inch of the desktop, or -1 when no device context
		/// is obtained.
		/// </summary>
		public static int GetScreenDPI() {
			int hdc = GetWindowDC(GetDesktopWindow());
			int intDPI = -1;

			// The DC is released only after a successful GetWindowDC, pairing each acquire with
			// one release.
			if (hdc != -1) {
				intDPI = GetDeviceCaps(hdc, LOGPIXELSX);
				ReleaseDC(GetDesktopWindow(), hdc);
			}

			return intDPI;
		}

		/// <summary>
		/// Starts the event-handler editor without waiting for it. Failure is only logged, never
		/// thrown to the caller.
		/// </summary>
		public static void startHandler(string fileName) {
			string codeBase = Params.CodeBase;

			string filePath = codeBase + "EventHandlerEditor.exe";

			System.Console.WriteLine("starting Handler Editor. Path: " + filePath);

			bool useEnglish = false;

			//build the arguments to pass to the editor.
			string args = "ForceEnglish=" + useEnglish;

			// The runningMode value follows the current model; any mode not matched earlier, which
			// in practice is AlsIA, falls through to the last branch.
			args += " HandlerMode=GEN";

			if(RuntimeModeController.IsValdaVoMode()) {
				args += " runningMode=ValdaVo";
			}
			else if(RuntimeModeController.IsSimBabyMode()) {
				args += " runningMode=SimBaby";
			}
			else if(RuntimeModeController.IsSimNewBMode()) {
				args += " runningMode=SimNewB";
			}
			else if(RuntimeModeController.IsSimJuniorMode()) {
				args += " runningMode=SimJunior";
			}
			else if(RuntimeModeController.IsSimMomMode()) {
                args += " runningMode=SimMom";
            }
			else {
				args += " runningMode=AlsIA";
			}

			// The file name is wrapped in quotes so a path with spaces stays one argument.
			args += " OpenFile=\"" + fileName + "\"";
			args += " lang=" + CommandLineArgs.getValueOfArg("lang");


			uint result = ShellExecute(0, "open", filePath, args, codeBase, SW_SHOWNORMAL);


			//check for failure...
			if(result <= SHELL_EXECUTE_SUCCESS_IF_LARGER_THAN_ME) {
				Params.dbPriOut("Unable to open EventHandlerEditor.exe", 1);
				Params.log(DateTime.Now.ToString() + " (Win32.cs) startHandler(string, string):  Unable to start EventHandler.exe at location \"" + filePath + "\"");
			}
		}

		/// <summary>
		/// Runs the editor in convert mode and blocks until it exits. Returns its exit code, or -1
		/// if the process could not be started.
		/// </summary>
		public static int startEditorAndWaitForConversion(string fileName) {
			int result = -1;

			string filePath = Params.CodeBase + "ScenarioEditor.exe";
		
			System.Console.WriteLine("starting Handler Editor. Path: " + filePath);

			bool useEnglish = false;


			//build the arguments to pass to the editor.
			string args = "ForceEnglish=" + useEnglish;
			args += " convertMode=CONVERT";
			args += " OpenFile=\"" + fileName + "\"";
			args += " lang=" + CommandLineArgs.getValueOfArg("lang");

			System.Diagnostics.ProcessStartInfo process = new System.Diagnostics.ProcessStartInfo();

			try {
				process.FileName = filePath;
				process.Arguments = args;
				process.WorkingDirectory = Params.CodeBase;
				// With no shell execute, FileName must be a full path to an executable; the
				// working directory is the install folder.
				process.UseShellExecute = false;

				System.Diagnostics.Process myProcess;
				myProcess = System.Diagnostics.Process.Start(process);
				myProcess.WaitForExit();
				result = myProcess.ExitCode;

				myProcess.Close();
			}
			catch(Exception) {
				Params.dbPriOut("Unable to open ScenarioEditor.exe", 1);
				Params.log(DateTime.Now.ToString() + " (Win32.cs) startEditorAndWaitForConversion(string, string):  Unable to start ScenarioEditor.exe at location \"" + filePath + "\"");
			}

			return result;
		}

		/// <summary>
		/// Runs the handler editor in convert mode and blocks until it exits. Returns its exit
		/// code, or -1 on a launch failure. Unlike startHandler, only ValdaVo, SimMom and SimJunior
		/// are named here, so every other mode is sent as SimBaby, and no lang argument is passed.
		/// </summary>
		public static int startHandlerAndWaitForConversion(string fileName) {
			int result = -1;

			string filePath = Params.CodeBase + "EventHandlerEditor.exe";
		
			System.Console.WriteLine("starting Handler Editor. Path: " + filePath);

			bool useEnglish = false;


			//build the arguments to pass to the editor.
			string args = "ForceEnglish=" + useEnglish;

			args += " HandlerMode=CONVERT";

			if (RuntimeModeController.IsValdaVoMode()) {
				args += " runningMode=ValdaVo";
			} else if (RuntimeModeController.IsSimMomMode()) {
                args += " runningMode=SimMom";
            } else if(RuntimeModeController.IsSimJuniorMode()) {
				args += " runningMode=SimJunior";
			}
			else {
				args += " runningMode=SimBaby";
			}

			args += " OpenFile=\"" + fileName + "\"";

			System.Diagnostics.ProcessStartInfo process = new System.Diagnostics.ProcessStartInfo();

			try {
				process.FileName = filePath;
				process.Arguments = args;
				process.WorkingDirectory = Params.CodeBase;
				process.UseShellExecute = false;

				System.Diagnostics.Process myProcess;
				myProcess = System.Diagnostics.Process.Start(process);
				myProcess.WaitForExit();
				result = myProcess.ExitCode;

				myProcess.Close();
			}
			catch(Exception) {
				Params.dbPriOut("Unable to open EventHandlerEditor.exe", 1);
				Params.log(DateTime.Now.ToString() + " (Win32.cs) startHandlerAndWaitForConversion(string, string):  Unable to start EventHandler.exe at location \"" + filePath + "\"");
			}

			return result;
		}

		//send information to an external process.
		public static void sendInfoToProcess(string info, int targetWindowHandle, int type) {
			string stringToSend = info.ToString();

			COPYDATASTRUCT cds;
			cds = new COPYDATASTRUCT();

			//set the type of message being sent.
			cds.dwData = type;

			// cbData is the system character size times the length plus the terminating null, e.g.
			// 10 characters give 22 bytes on Windows, matching the buffer allocated for the string.
			cds.cbData = (stringToSend.Length + 1) * Marshal.SystemDefaultCharSize;
			IntPtr ptrCopyOfString = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAuto(info);
			cds.lpData = ptrCopyOfString;

			// wParam carries this program's own window, found by its title, so the receiver knows
			// the sender; it is 0 if no window has that title.
			int hWnd = FindWindow(null, ScenEdit.windowTitle);

			SendMessage(targetWindowHandle, WM_COPYDATA, hWnd, ref cds);

			System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptrCopyOfString);
		}

		/********************************************************************
		 * 
		 * GetPrinterHardMargins() :
		 * 
		 *		left -		data of the left hard margin
		 *		top -		data of the top hard margin
		 *		right -		data for the right hard margin
		 *		bottom -	data for the bottom hard margin
		 *		_gfx -		graphics of the printer whose margins are read
		 * 
		 ********************************************************************/
		public static void getPrinterHardMargins(out float left, out float top, out float right, out float bottom, Graphics _gfx) {
			// The HDC has to be released before any other Graphics call is made on _gfx, so all
			// device values are read first.
			IntPtr _hdc = _gfx.GetHdc();

			int intLeft = GetDeviceCaps(_hdc, Win32.PHYSICALOFFSETX);
			int intTop = GetDeviceCaps(_hdc, Win32.PHYSICALOFFSETY);
			int intWidth = GetDeviceCaps(_hdc, Win32.HORZSIZE);
			int intHeight = GetDeviceCaps(_hdc, Win32.VERTSIZE);
			int intRight = GetDeviceCaps(_hdc, Win32.PHYSICALWIDTH);
			int intBottom = GetDeviceCaps(_hdc, Win32.PHYSICALHEIGHT);

			_gfx.ReleaseHdc(_hdc);

			// Offsets in device units divided by DPI give inches; times 100 gives hundredths of an
			// inch, the unit of the printing page settings. For example, 50 units at 600 DPI gives
			// 8.33.
			left = (intLeft / (float)_gfx.DpiX) * 100;
			top = (intTop / (float)_gfx.DpiY) * 100;
			// HORZSIZE is in millimetres; dividing by 0.254 turns it into hundredths of an inch
			// (210 mm gives about 826.8). The right margin is the physical width minus the left
			// offset minus the printable width.
			right = (intRight / (float)_gfx.DpiX) * 100 - left - (intWidth / .254f);
			bottom = (intBottom / (float)_gfx.DpiY) * 100 - top - (intHeight / .254f);
		}
	}
}
