/*
 * Checks text for characters outside ASCII and, when asked, tells the user which ones in a message
 * box. It also reads or clears a per-user registry flag that turns the warnings off. The isAscii
 * overloads chain toward the five-argument one, filling in notify=true, error=false and a
 * translated warning or error text.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;

namespace ValdaVo
{
	internal class extraUtil
	{
		/// <summary>
		/// Set by each failed check to the differing characters in parentheses, and kept between
		/// calls.
		/// </summary>
		private static string latestNonAscii = String.Empty;
		public static MenuItem menuItemToUpdate = new MenuItem();
		private const string regKey = @"Software\Zalrevel Medical\Scenario Editor";
		private const string regValue1 = "DontShowAsciiWarningAgain";

		private const int showStringInMessageTreshold = 16;

		public static bool isAscii(string data, IWin32Window owner)
		{
			return isAscii(data, owner, true);
		}
		
		public static bool isAscii(string data, IWin32Window owner, bool notify)
		{
			return isAscii(data, owner, notify, false);
		}

		public static bool isAscii (string data, IWin32Window owner, bool notify, bool error)
		{
			string message = String.Empty;
			if(error)
				message = Params.resTranslate("textContainsNonAsciiError");
			else
				message = Params.resTranslate("textContainsNonAsciiWarning");
			return isAscii(data, owner, notify, error, message);
		}

		public static bool isAscii (string data, IWin32Window owner, bool notify, bool error, string message)
		{
			// checking for non-ascii chatacters used
			Encoding encoding = Encoding.ASCII;
			// Convert the string into a byte[].
			byte[] encodedBytes = encoding.GetBytes(data);
			// All the characters that are not valid ASCII values are replaced
			// with the question mark (0x3F).
			// Convert the byte[] back, back into a char[].
			char[] encodedChars = new char[encoding.GetCharCount(encodedBytes, 0, encodedBytes.Length)];
			encoding.GetChars(encodedBytes, 0, encodedBytes.Length, encodedChars, 0);
			// And create the result strings from the encoded chars.
			String asciiData = new String(encodedChars);
			// Encoding.ASCII replaces each non-ASCII char with '?', so the round trip differs from
			// data only when data holds such a character; e.g. "Åsa" comes back as "?sa".
			if(asciiData != data)
			{
 
				latestNonAscii = returnDiff(asciiData, data);
				
				latestNonAscii = "("+latestNonAscii+")";

				if(notify)
				{
					// Strings under 16 chars are quoted in full in the message. Longer ones only
					// get the list of characters.
					if(data.Length < showStringInMessageTreshold)
					{
						message = "'" + data + "' "+Params.resTranslate("containsNonStandardChar")+" " + latestNonAscii +
							"\n\n" + message;
					}
					else
					{
						message = Params.resTranslate("nonStandardCharUsed") + " " + latestNonAscii + "\n\n" + message;
					}
					if(error)
					{
						MessageBox.Show(owner, message, Params.resTranslate("Error")
							, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(message, Params.resTranslate("WarningTest"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				
				return false;
			}

			return true;
		}

		/// <summary>
		/// Compares position by position up to the shorter length and collects each differing char
		/// of org once, e.g. org "ÅÄÅ" against "???" gives "ÅÄ".
		/// </summary>
		private static string returnDiff(string ascii, string org)
		{
			string ret = String.Empty;

			// find lenght to compare
			int theMin;
			if(ascii.Length < org.Length)
				theMin = ascii.Length;
			else
				theMin = org.Length;

			for(int i=0; i < theMin; i++)
			{
				string temp = org.Substring(i,1);
				if(ascii.Substring(i,1) != temp)
				{
					// found difference (write warning)
					if(ret.IndexOf(temp) < 0)
						ret += temp;
				}
			}

			return ret;
		}

		
		/// <summary>
		/// Removes the flag value if present; any registry error is ignored.
		/// </summary>
		public static void clearNoWarningsFlag()
		{
			try
			{
				RegistryKey systemRegistryKey = Registry.CurrentUser.CreateSubKey(regKey);
				systemRegistryKey.DeleteValue(regValue1, false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// True only when the stored value reads "true" in any letter case. A registry error also
		/// counts as disabled.
		/// </summary>
		public static bool warningsDisabled()
		{
			try
			{
				RegistryKey systemRegistryKey = Registry.CurrentUser.CreateSubKey(regKey);

				object warningFlag = systemRegistryKey.GetValue(regValue1);

				return ((warningFlag != null) && (warningFlag.ToString().ToLower() == "true"));
			}
			catch
			{
				return true;
			}
		}

	}
}
