/*
 * Checks whether text survives a round trip through ASCII, names the offending characters in a
 * translated message box, and reads or clears a per-user registry flag that turns these warnings
 * off. Each shorter isAscii overload passes a default to the next: notify true, then error false,
 * then a translated warning or error text. The five-argument version does the check and stores the
 * differing characters in the shared static latestNonAscii, which each later failing check
 * overwrites.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TrendEditor
{
	class extraUtil
	{
        const string regKey = @"Software\Zalrevel Medical\Trend Editor";
        const string regValue1 = @"DontShowAsciiWarningAgain";
        /// <summary>
        /// Strings shorter than this many characters are quoted whole in the message; longer ones
        /// only have their offending characters listed.
        /// </summary>
        private const int showStringInMessageTreshold = 16;

		public extraUtil()
		{

		}

        /// <summary>
        /// Holds the distinct non-ASCII characters from the last failing check, wrapped in
        /// parentheses; a passing check leaves it unchanged.
        /// </summary>
        static string latestNonAscii = String.Empty;

        public static bool isAscii(string data, IWin32Window owner)
        {
            return isAscii(data, owner, true);
        }

        public static bool isAscii(string data, IWin32Window owner, bool notify)
        {
            return isAscii(data, owner, notify,false);
        }

        public static bool isAscii(string data, IWin32Window owner, bool notify, bool error)
        {
            string ss = string.Empty ;
            if (error)
            {
                ss = Translator.resTranslate("ErrorNonAscii");
            }
            else
            {
                ss = Translator.resTranslate("WarningNonAscii");
            }

            return isAscii(data, owner, notify, error, ss);
        }

		public static bool isAscii(string data, IWin32Window owner, bool notify, bool error , string message)
		{
            // Encoding to ASCII and decoding back turns each character the encoding cannot
            // represent into '?', so the result differs from the input exactly when such a
            // character is present; "aéb" comes back as "a?b".
            System.Text.Encoding AsciiEncoding = System.Text.Encoding.ASCII;

            // Convert the string into a byte[].
            byte[] AsciiBytes = AsciiEncoding.GetBytes(data);

            // All the invalid characters are replaced by a "?".
            char[] AsciiChars = new char[AsciiEncoding.GetCharCount(AsciiBytes, 0, AsciiBytes.Length)];

            // Do the actual decoding.
            AsciiEncoding.GetChars(AsciiBytes, 0, AsciiBytes.Length, AsciiChars, 0);
            string res = new string(AsciiChars);
            if (res != data)
            {
                // Continuing the example, returnDiff("a?b", "aéb") gives "é", so latestNonAscii
                // becomes "(é)".
                latestNonAscii = returnDiff(res, data);
                latestNonAscii = "(" + latestNonAscii + ")";
                if (notify)
                {
                    if (data.Length < showStringInMessageTreshold)
                    {
                        message = "'" + data + "' " + Translator.resTranslate("containsNonStandardChar")+" "+latestNonAscii+"\n\n"+message;
                    }
                    else
                    {
                        message = Translator.resTranslate("nonStandardCharUsed") + " " + latestNonAscii + "\n\n" + message;
                    }
                    // Errors show a Stop icon with the owner window; warnings show a Warning icon.
                    if (error)
                    {
                        MessageBox.Show(owner, message, Translator.resTranslate("error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show(message, Translator.resTranslate("WarningTest"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                return false;
            }
            return true;
		}

        /// <summary>
        /// Compares the strings position by position up to the shorter length and collects each
        /// differing character from org once, in order of first appearance.
        /// </summary>
        private static string returnDiff(string ascii, string org)
        {
            string s = string.Empty;
            int len;
            if (ascii.Length >= org.Length)
            {
                len = org.Length;
            }
            else
            {
                len = ascii.Length;
            }
            for (int i = 0; i < len; i++)
            {
                string testChar = org.Substring(i, 1);
                if (ascii.Substring(i, 1) != testChar)
                {
                    if (s.IndexOf(testChar) < 0)
                    {
                        s = s + testChar;
                    }
                }
            }
            return s;
        }

        public static void clearNoWarningsFlag()
        {
            try
            {
                // CreateSubKey opens the key or creates it if absent; passing false to DeleteValue
                // keeps a missing value from throwing, and any other failure is ignored.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(regKey);
                rk.DeleteValue(regValue1, false);
                return;
            }
            catch
            {
            }
        }

        public static bool warningsDisabled()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(regKey);
                object o = rk.GetValue(regValue1);
                // Only a value whose text is "true" in any letter case turns warnings off.
                if (o != null && o.ToString().ToLower() == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // A registry failure is treated as warnings being turned off.
                return true;
            }
        }

        public static MenuItem menuItemToUpdate = new MenuItem();
	}

}
