using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using SapsCommonResources;

namespace SapsCommonResources
{
	public class Translator
	{
		
		#region Private declarations

		[DllImport("kernel32.dll")]
		private static extern ushort GetSystemDefaultLangID();

		static ResourceManager defaultActionResource = global::SapsCommonResources.ZalrevelDefaultAction.ResourceManager;

		static ResourceManager customActionResource = global::SapsCommonResources.ZalrevelCustomAction.ResourceManager;

		static ResourceManager drugResource = global::SapsCommonResources.DrugResources.ResourceManager;

		static ResourceManager serverResource = global::SapsCommonResources.ServerStringTranslations.ResourceManager;

		static ResourceManager miscRes = global::SapsCommonResources.MiscResources.ResourceManager;

		/// <summary>
		/// Patient Monitor General Resources: SapsCommonResources.PatientResources with resources Introduction, GenLearnObj, SpeLearnObj
		/// </summary>
		static ResourceManager patientResource = global::SapsCommonResources.PatientResources.ResourceManager;

		#endregion

		///<summary>
		/// Public property to get the current language definition (e.g. "en")
		///</summary>

		public static string Locale 
		{
			get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower(); } 
		}

		/// <summary>
		/// Given the current language code, find the exact culture.
		/// This is important when asking for date or numeric format.
		/// </summary>
		public static string SpecificLocale 
		{
			get { return Thread.CurrentThread.CurrentUICulture.Name; } 
		}

		/// <summary>
		/// Allows explicit setting of the culture info used for DrugAlias translation.
		/// The drugs and drug aliases read in from ModelData are localized based 
		/// using resource files relative to this culture.
		/// </summary>
		public static CultureInfo DrugAliasLocation { get; set; }
		
		public static string gettextTranslate(string key) {
			return gettextTranslateSpecific(key, Thread.CurrentThread.CurrentUICulture);
		}
		/// <summary>
		/// A null key throws at the first Contains call. The result is never null: a miss or an
		/// empty value gives back the key, possibly with its "¤" or replacement-character prefix
		/// rewritten to "Model_".
		/// </summary>
		public static string gettextTranslateSpecific(string key, CultureInfo culture) {
			
			// Launcher challenges or workarounds
			if(key.Contains("American Heart Association"))
				if(key.Contains("Guidelines 2005"))
					key = "AmericanHeartAssociation2005Guidlines";
				else if(key.Contains("Guidelines 2010"))
					key = "AmericanHeartAssociation2010Guidlines";
				
			// This must run before the symbol check below. "¤" is itself a symbol, but its UTF-8
			// bytes do not start with 239, so the check below would leave it alone.
			if(key.StartsWith("¤"))
				key = "Model_" + key.Substring(1); // if model has key with the leading "¤" we have to use "Model_" instead!

			// Machina 8.0:
			// Some model keys might still have a leading omega 'Ω' instead of 'Model_' - but only if 
			// we are using ansi encoding - if we use UTF8 / unicode the leading Omega mutates into e.g. 'ΩΩ' which we do not want!!!
			// So until all model values in data files are updated, we want to handle both situations.
			// Also some resource files only supports unicode coding so we will have a long time having leading omega as a mixture!
			if( key.Length > 2 &&
                char.IsSymbol(key[0]))
            {
                byte[] omegaencoded = Encoding.UTF8.GetBytes(key);
                // Bytes 239, 191, 189 are the UTF-8 form of U+FFFD, the replacement character. So
                // only a first character that was lost when the text was decoded gets mapped to
                // "Model_". Any other leading symbol stays part of the key.
                if (omegaencoded[0] == 239 && omegaencoded[1] == 191 && omegaencoded[2] == 189)
                    key = "Model_" + key.Substring(1);
            }

			// Ignore case when searching in strings
			defaultActionResource.IgnoreCase = true;
			// IgnoreCase is set on the shared static managers, so it also affects the narrow
			// lookups below once this method has run. patientResource is never switched to ignore
			// case.
			customActionResource.IgnoreCase = true;
			drugResource.IgnoreCase = true;
			serverResource.IgnoreCase = true;
			miscRes.IgnoreCase = true;
			
			// Now test each translation in priority order, breaking off when we find something.

			string string_translated = miscRes.GetString(key, culture);
			// Priority order matters when the same key exists in several tables, because the first
			// table that has it wins. miscRes is tried again after the custom actions, but that
			// second call can only return null again.
			if (string_translated == null)
				string_translated = customActionResource.GetString(key, culture);
			if (string_translated == null)
				string_translated = miscRes.GetString(key, culture);
			if(string_translated == null)
				string_translated = defaultActionResource.GetString(key, culture);
			if (string_translated == null)
				string_translated = serverResource.GetString(key, culture);
			if (string_translated == null)
				string_translated = drugResource.GetString(key, culture);
			// Drug keys are tried bare first and then with each prefix. "Aspirin" is looked up as
			// "Aspirin", then "DrugName_Aspirin", "DrugCategory_Aspirin" and "AdminType_Aspirin".
			if (string_translated == null)
				string_translated = drugResource.GetString("DrugName_" + key, culture);

			if (string_translated == null)
				string_translated = drugResource.GetString("DrugCategory_" + key, culture);

			if (string_translated == null)
				string_translated = drugResource.GetString("AdminType_" + key, culture);

			// An empty resource value counts as found, so the lookup chain stops at that point.
			// Returning the key instead keeps the caller from getting a blank label.
			if (string_translated == "")
				string_translated = key;

			// If all attempts to find a translation fail, return the original key name.
			// In some applications this will write out the IDS names (in caps) so 
			// the engineer can see which translations are missing.
			if (string_translated == null)
				string_translated = key;
			return string_translated;
		}

		/// <summary>
		/// Debugging hook called for each missing translation item.
		/// </summary>
		/// <param name="key"></param>
		protected static void storeMissingTranslation(string key)
		{
		}

		public static string defaultActionTranslate(string name)
		{
			// This uses the thread's current UI culture. A miss returns the name itself, so
			// callers always get a string.
			string res = defaultActionResource.GetString(name);
			if (res == null) {
				storeMissingTranslation(name);
				res = name;
			}

			// Resource texts hold the two-character escapes \n and \t literally. They are expanded
			// here into real line breaks and tabs. The stray second semicolon is an empty
			// statement.
			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t"); ;
		}

		public static string customActionTranslate(string name)
		{
			string res = customActionResource.GetString(name);
			if (res == null) {
				storeMissingTranslation(name);
				res = name;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t"); ;
		}

		public static string serverStringTranslate(string name)
		{
			string res = serverResource.GetString(name);
			if (res == null) {
				storeMissingTranslation(name);
				res = name;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t"); ;
		}

		public static Image drugImageTranslate(string key)
		{
			string drugName = key;
			// The cast fails if the entry exists but is not an Image. A miss returns null instead
			// of the key, unlike the text lookups.
			Image res = (Image)drugResource.GetObject(drugName);
			if (res == null) {
				storeMissingTranslation(key);
			}
			return res;
		}
		
		/// <summary>
		/// Translates the given drug name into the alias specific to the locale.
		/// </summary>
		public static string drugNameTranslate(string name) {
			string resource_key = "DrugName_" + name;
			string res = drugResource.GetString(resource_key);
			if(res == null) {
				res = name;
				storeMissingTranslation(name);
			}
			
			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		public static string drugStringTranslate(string name) {
			string resource_key = name;
			string res = drugResource.GetString(resource_key);
			if(res == null) {
				storeMissingTranslation(name);
				res = name;
			}
			
			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		public static string drugAdminTypeTranslate(string name) {
			string resource_key = "AdminType_" + name;
			string res = drugResource.GetString(resource_key);
			if(res == null) {
				res = name;
				storeMissingTranslation(name);
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		public static string drugCategoryTranslate(string name)
		{
			string resource_key = "DrugCategory_" + name;
			string res = drugResource.GetString(resource_key);
			if (res == null)
			{
				storeMissingTranslation(name);
				res = name;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}


		/// <summary>
		/// Patient Monitor general learning objective syntax supports:
		///      <ul> ... </ul> for bullet points
		///      <li> ... </li> for bullet item each
		///      <italic> ... </italic> ..
		///      <bold> ... </bold> ...
		///      <fat> ... </fat> ...
		/// </summary>
		/// <param name="id">A patient id, optionally prefixed with 'p'</param>
		public static string patientIntroductionTranslate(string id)
		{
			// Only a lowercase "p" is stripped, so "p12" and "12" map to the same key but "P12"
			// does not. The missing-translation hook receives the stripped id.
			if (id.StartsWith("p"))
			{
				id = id.Substring(1);
			}

			string resource_key = "Introduction_" + id;
			string res = patientResource.GetString(resource_key);
			if (res == null)
			{
				storeMissingTranslation(id);
				// Unlike the other text lookups, a miss returns null here, so callers must check
				// for it before using the text.
				return null;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		/// <summary>
		/// Patient Monitor general learning objective syntax supports:
		///      <ul> ... </ul> for bullet points
		///      <li> ... </li> for bullet item each
		///      <italic> ... </italic> ..
		///      <bold> ... </bold> ...
		///      <fat> ... </fat> ...
		/// </summary>
		/// <param name="id">A patient id, optionally prefixed with 'p'</param>
		public static string patientGeneralLearningObjectivesTranslate(string id)
		{
			// The same lowercase "p" stripping applies here as for the introduction text.
			if (id.StartsWith("p"))
			{
				id = id.Substring(1);
			}

			string resource_key = "GenLearnObj_" + id;
			string res = patientResource.GetString(resource_key);
			if (res == null)
			{
				storeMissingTranslation(id);
				return null;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		/// <summary>
		/// Patient Monitor general learning objective syntax supports:
		///      <ul> ... </ul> for bullet points
		///      <li> ... </li> for bullet item each
		///      <italic> ... </italic> ..
		///      <bold> ... </bold> ...
		///      <fat> ... </fat> ...
		/// </summary>
		/// <param name="id">A patient id, optionally prefixed with 'p'</param>
		public static string patientSpecificLearningObjectivesTranslate(string id)
		{
			// The same lowercase "p" stripping applies here as for the introduction text.
			if (id.StartsWith("p"))
			{
				id = id.Substring(1);
			}

			string resource_key = "SpeLearnObj_" + id;
			string res = patientResource.GetString(resource_key);
			if (res == null)
			{
				storeMissingTranslation(id);
				return null;
			}

			return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		/// <summary>
		/// Check that two character mapped back to ascii is still two characters
		/// </summary>
		public static bool isAscii(string testString)
		{
			Encoding ascii = Encoding.ASCII;
			Byte[] encodedBytes = ascii.GetBytes(testString);
			// Convert the new byte[] into a char[] and then into a string.
			Char[] asciiChars = new Char[ascii.GetCharCount(encodedBytes, 0, encodedBytes.Length)];
			ascii.GetChars(encodedBytes, 0, encodedBytes.Length, asciiChars, 0);
			string asciiString = new string(asciiChars);

			// ASCII encoding turns every non-ASCII character into '?', so the round trip equals
			// the input only when all characters are ASCII. For example, "ja" returns true and
			// "日本" returns false.
			return asciiString == testString;
		}

		public static bool LanguageSetThroughCommandLine = false;

		public static string setCultureInfoFromStartArgs(string[] args)
		{
			string language = "";
			// Only the first "lang=" argument counts. The prefix is matched case-insensitively,
			// but the value keeps its case until registerLanguage lowercases it. With no such
			// argument, the empty string makes registerLanguage fall back to the registry.
			foreach (string arg in args)
			{
				if (arg.ToLower().StartsWith("lang="))
				{
					language = arg.Substring(5);
					LanguageSetThroughCommandLine = true;
					break;
				}
			}
			return registerLanguage(language);
		}

		public static string registerLanguage(string languageToUse)
		{
			try
			{
				if (languageToUse.Length == 0)
				{
					Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Zalrevel Medical\\");
					if (key != null)
					{
						languageToUse = key.GetValue("language") as string;
                        key.Close();

						// When no language is stored, this recurses once with "en". The recursion
						// ends because "en" is not empty.
						if (languageToUse == null)
							return registerLanguage("en");
					}
				}

				// A null registry value type other than string would already have returned above.
				// If the registry key could not be opened, languageToUse stays empty and falls
				// through to the default "en".
				languageToUse = languageToUse.ToLower();

				// We trim off the country variants until we have a translation characterized by some
				// country variant that it's worth supporting.
				switch (languageToUse)
				{
					case "us":
					case "en-us":
						languageToUse = "en-us";
						break;
					case "zh":
					case "zh-cn":
						languageToUse = "zh-CN";
						break;
					case "ja":
					case "ko":
						break;
                    default:
						languageToUse = "en";
						break;
                }
                // Any exception above, including a culture name .NET does not know, keeps the
                // current UI culture instead of failing startup.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageToUse);
			}
			catch (Exception)
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;
			}

			// DrugAliasLocation is set only once, so a culture chosen earlier through
			// SetDrugCulture is not overwritten here.
			if (DrugAliasLocation == null)
				DrugAliasLocation = Thread.CurrentThread.CurrentUICulture;

			Console.WriteLine("Locale: " + Locale);

			// After an exception, this returns the requested value, not the culture that was
			// actually applied.
			return languageToUse;
		}

		/// <summary>
		/// Call this function in the shim DLLs which are built that only contain resources and a CommonResources binding file.
		/// The reason we do this is that if we are running an English installation, we want to make sure that the American drug
		/// aliases are being used.
		/// </summary>
        public static void SetDrugCulture(string appSetting)
		{
			// If the .config file entry is dropped out completely, 
			// use the current specific locale
            if (appSetting == null)
			{
				// SpecificLocale includes the region, for example "en-US", so drug aliases resolve
				// to that country's resource set.
				DrugAliasLocation = new CultureInfo(SpecificLocale);
				return;
			}

			// For backwards compatibility with C++ Machina

			switch (appSetting.ToLower())
			{
				case "current":
					DrugAliasLocation = CultureInfo.CurrentUICulture;
					break;

				case "install":
					DrugAliasLocation = CultureInfo.InstalledUICulture;
					break;

				default:
					// Any other text is passed as a culture name. An unknown name throws a
					// CultureNotFoundException to the caller.
					DrugAliasLocation = new CultureInfo(appSetting);
					break;
			}
		}

		/// <summary>
		/// If some machine routines import CommonResources, they might want to turn off the bridge.
		/// If they do that, they must turn it back on also - since the bridge setting is static.
		/// </summary>
		public static bool IsBridgeEnabled = false;
		public static void SapsCommonResourcesBridge_disableBridge()
		{
			IsBridgeEnabled = false;
        }
		public static void SapsCommonResourcesBridge_enableBridge()
        {
			IsBridgeEnabled = true;
		}

		public static string GetSystemLocale()
		{
			// Only Chinese (0x404 Traditional, 0x804 Simplified), Japanese and Korean are told
			// apart. Every other system language is reported as "en".
			ushort systemDefaultLocale = GetSystemDefaultLangID();
			switch (systemDefaultLocale)
			{
				case 0x404:
				case 0x804:
					return "zh";
				case 0x411:
					return "ja";
				case 0x412:
					return "ko";
				default:
					return "en";
			}

		}

		/// <summary>
		/// Error indication is more confusing than helpful if language is not set correctly.
		/// Here we warn engineers and let them choose to abort or ignore for the session.
		/// </summary>
		public static bool QueryAboutChangingSystemLocale(string gcLocale)
		{
			ushort systemDefaultLocale = GetSystemDefaultLangID();
			string sysLocale;
			// This mapping is the same as in GetSystemLocale and should be kept in step with it.
			switch (systemDefaultLocale)
			{
				case 0x404:
				case 0x804:
					sysLocale = "zh";
					break;
				case 0x411:
					sysLocale = "ja";
					break;
				case 0x412:
					sysLocale = "ko";
					break;
				default:
					sysLocale = "en";
					break;
			}

			// Workaround - we end up with ill placed commas if this is run before PrintLanguageSetting is run
			registerLanguage(gcLocale);

			// An English interface never prompts, whatever the system language is, because the
			// English texts display on any locale.
			if (sysLocale != Translator.Locale && Translator.Locale != "en") // never ask if english.
			{
				MessageBoxWithCheckbox myMesBox = new MessageBoxWithCheckbox(null, "QueryAboutChangingSystemLocale");
				myMesBox.SetContent(Translator.gettextTranslate("QueryAboutChangingSystemLocaleTitle"),
					Translator.gettextTranslate("QueryAboutChangingSystemLocaleText"),
					Translator.gettextTranslate("QuitAndChangeLocale"),
					Translator.gettextTranslate("UseEnglishInstead"),
					Translator.gettextTranslate("RememberSettingTest"),
					SystemIcons.Exclamation);

				// OK opens the regional settings and ends the process with exit code 1. The return
				// that follows is never reached, so any caller only ever sees false.
				if (myMesBox.showMeModal() == DialogResult.OK)
				{
					// Open the regional settings and quit, so the culture info strings are updated on the next start
					string controlPanelPath = Environment.SystemDirectory + @"\control.exe";
					Process.Start(controlPanelPath, "intl.cpl,,3");
					Environment.Exit(1);
					return true;
				}
			}

			return false;
		}
	}
}
