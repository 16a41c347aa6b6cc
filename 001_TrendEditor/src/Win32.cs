using System;
using System.Runtime.InteropServices;

namespace TrendEditor
{
	/// <summary>
	/// The Windows calls the trend editor and viewer make (as the scenario editor's Win32 declares them).
	/// </summary>
	public class Win32
	{
		public const int WM_COPYDATA = 0x004A;

		[StructLayout(LayoutKind.Sequential)]
		public struct COPYDATASTRUCT
		{
			public int dwData;
			public int cbData;
			public IntPtr lpData;
		}

		[DllImport("user32.dll")]
		public static extern UInt32 RegisterWindowMessage(string lpString);

		[DllImport("user32.dll")]
		public static extern int SendMessage(int hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

		[DllImport("user32.dll")]
		public static extern Int32 PostMessage(Int32 hWnd, Int32 msg, Int32 wParam, Int32 lParam);
	}
}
