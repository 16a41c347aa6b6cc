using System;
using System.Data;
using System.Windows.Forms;
using ValdaVo;
using System.Text;
using Microsoft.Win32;

namespace ValdaVo
{
	//pool of util methods
	// extraUtil.cs

	internal class extraUtil{
		//NOTE; to tinker with this reg value; HKCU\Software\Zalrevel Medical\Scenario Editor;
		private const string regKey = @"Software\Zalrevel Medical\Scenario Editor";
		private const string regValue1 = @"DontShowAsciiWarningAgain";
		private static string latestNonAscii = string.Empty;

		public static MenuItem menuItemToUpdate = new MenuItem();

		private const int showStringInMessageTreshold = 16;

		/// <summary>
		/// Test string for non-ascii chars and notify
		/// </summary>
		/// <param name="data"></param>
		/// <param name="owner"></param>
		/// <returns></returns>
		public static bool isAscii(string data, IWin32Window owner){
			return isAscii(data, owner, true);
		}

		/// <summary>
		/// Test string for non-ascii chars.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="owner"></param>
		/// <param name="notify"></param>
		/// <returns></returns>
		public static bool isAscii(string data, IWin32Window owner, bool notify){
			return isAscii(data, owner, notify, false);
		}

		/// <summary>
		/// Test a string for non-ascii chars.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="owner"></param>
		/// <param name="notify"></param>
		/// <param name="error">Whether to use a standard warning or an error.</param>
		/// <returns></returns>
		public static bool isAscii(string data, IWin32Window owner, bool notify, bool error){
			string message = string.Empty;
			if(error){
				message = Params.resTranslate("textContainsNonAsciiError");
							
			}else{
				message = Params.resTranslate("textContainsNonAsciiWarning");
			}
			return isAscii(data, owner, notify, error, message);
		}

		/// <summary>
		/// Test a string for non-ascii chars.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="owner"></param>
		/// <param name="notify"></param>
		/// <param name="error">Whether to use a standard warning or an error.</param>
		/// <param name="message">The method will ask the user if he wants to continue, use this as start of text.</param>
		/// <returns></returns>
		public static bool isAscii(string data, IWin32Window owner, bool notify, bool error, string message)
		{
			// ASCII encoding turns every non-ASCII character into '?'. The round-tripped string
			// therefore differs from data exactly where data has such characters, e.g. "café"
			// becomes "caf?".
			System.Text.Encoding ascii = System.Text.Encoding.ASCII;
			byte[] asciiBytes = ascii.GetBytes(data);

			char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
			ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
			string asciiString = new string(asciiChars);
			
			if(asciiString!=data)
			{
				latestNonAscii = returnDiff(asciiString, data);
				latestNonAscii = "("+latestNonAscii+")";
				if(notify){
					// Strings shorter than 16 characters are quoted in full in the message.
					if(data.Length < showStringInMessageTreshold){
						message = "'" + data + "' " + Params.resTranslate("containsNonStandardChar") + " " + latestNonAscii + "\n\n" + message;
					}else{
						message = Params.resTranslate("nonStandardCharUsed") + " " + latestNonAscii + "\n\n" + message;
					}
					// An error uses a WinForms box parented to owner; a warning uses a WPF box.
					if(error){
						MessageBox.Show(owner, message, Params.resTranslate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}else{
						System.Windows.MessageBox.Show(message, Params.resTranslate("WarningTest"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lists each differing original character once, in first-seen order, comparing up to the
		/// shorter length. For example "ééa" against "??a" gives "é".
		/// </summary>
		private static string returnDiff(string ascii, string org){
			string ret = string.Empty;
			int lengthToUse;
			if(ascii.Length >= org.Length){
				lengthToUse = org.Length;
			}else
				lengthToUse = ascii.Length;
			for(int i = 0; i < lengthToUse; i++){
				string orgChar = org.Substring(i,1);
				if(ascii.Substring(i,1) != orgChar && ret.IndexOf(orgChar) < 0){
					ret += orgChar;
				}
			}
			return ret;
		}

		public static void clearNoWarningsFlag(){
			try{
				// CreateSubKey opens the key or creates it. A missing value is not an error, and
				// any failure is ignored.
				RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey);
				key.DeleteValue(regValue1, false);
			}catch{}
		}

		public static bool warningsDisabled(){
			try{
				RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey);
				object o = key.GetValue(regValue1);
				// Only a value of "true", in any case, disables warnings. A registry failure also
				// counts as disabled.
				if(o != null && o.ToString().ToLower() == "true")
					return true;
				else
					return false;
			}catch{ return true;}

		}
	}//class: extraUtil
}
