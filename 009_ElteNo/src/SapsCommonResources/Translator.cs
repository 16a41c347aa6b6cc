using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Resources;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SapsCommonResources
{
    public class Translator
    {
        static private System.Resources.ResourceManager serverResource = LinkboxSelectionForm.ServerStringsTranslations.ResourceManager;
        static private System.Resources.ResourceManager miscRes = LinkboxSelectionForm.MiscResources.ResourceManager;

        public static string Locale
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
            }
        }
        public static string SpecificLocale
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture.Name;
            }
        }
        public static System.Globalization.CultureInfo DrugAliasLocation
        {
            set;
            get;
        }
        public static String gettextTranslate(String key)
        {
            return gettextTranslateSpecific(key, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Both resource tables ignore case, and a key that is missing or empty comes back
        /// unchanged.
        /// </summary>
        public static String gettextTranslateSpecific(String key, System.Globalization.CultureInfo culture)
        {
            // The long guideline titles are rewritten to short resource keys before the lookup.
            if (key.Contains("American Heart Association"))
            {
                if (key.Contains("Guidelines 2005"))
                {
                    key = "AmericanHeartAssociation2005Guidlines";
                }
                else if (key.Contains("Guidelines 2010"))
                {
                    key = "AmericanHeartAssociation2010Guidlines";
                }
            }

            // Temporary workaround for issue where language-localized strings are displayed as symbols
            // instead of the correct Japanese characters.
            // For comparison, see http://www.fileformat.info/info/unicode/char/ff855af9/index.htm from '@' in the text area
            // Using the bytes in the string since the unicode value will be lost after opening the editor.
            // Simply taking the UnicodeValue and comparing with that would generate a narrowing warning.
            // One can not cast the UnicodeValue to a char (System.Char), so it was necessary to go through the bytes.
            // At least for the moment.
            if ((key.StartsWith("¤")))
            {
                // A leading "¤" marks a model key: it is dropped and replaced by the "Model_"
                // prefix.
                key = "Model_" + key.Substring(1);
            }

            // Test to see if we really need to check that the characters are symbols or correct bytes representatives
            // Buy a robustness is desirable.
            if (key.Length > 2 && Char.IsSymbol(key[0]))
            {
                // The bytes EF BF BD are the UTF-8 form of U+FFFD, the replacement character left
                // behind when a symbol was lost during decoding.
                var bytes = System.Text.Encoding.UTF8.GetBytes(key);
                if (bytes[0] == 0xEF && bytes[1] == 0xBF && bytes[2] == 0xBD)
                {
                    key = "Model_" + key.Substring(1);
                }
            }
            serverResource.IgnoreCase = true;
            miscRes.IgnoreCase = true;
            // Misc resources are searched first; server strings are used only when the key is
            // missing there.
            string gcLocalized = miscRes.GetString(key, culture);
            if (gcLocalized == null)
            {
                // This repeats the same lookup and so gives the same result.
                gcLocalized = miscRes.GetString(key, culture);
            }
            if (gcLocalized == null)
            {
                gcLocalized = serverResource.GetString(key, culture);
            }
            // An empty translation counts as missing, so the key itself is shown instead of a
            // blank.
            if (gcLocalized == "")
            {
                gcLocalized = key;
            }
            if (gcLocalized == null)
            {
                gcLocalized = key;
            }
            return gcLocalized;
        }

        protected static void storeMissingTranslation(string key)
        {
        }

        /// <summary>Translates the strings that the user defines himself using the configuration interfaces, like default actions and custom drugs</summary>
        /// 
        /// <param name="name">The name of the custom object</param>
        /// 
        public static String defaultActionTranslate(String name)
        {
            string result = name;
            // Turns escaped "\n" and "\t" typed in configuration text into a real newline and tab;
            // the other *Translate methods below do the same with no lookup.
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>Translates the strings that the user defines himself using the configuration interfaces, like default actions and custom drugs</summary>
        /// 
        /// <param name="name">The name of the custom object</param>
        /// 
        public static String customActionTranslate(String name)
        {
            string result = name;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        public static String serverStringTranslate(String name)
        {
            // Uses the thread's UI culture and is case-sensitive unless gettextTranslateSpecific
            // has already set IgnoreCase.
            string res = serverResource.GetString(name);
            if (res == null)
            {
                storeMissingTranslation(name);
                res = name;
            }
            return res.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        public static Image drugImageTranslate(String key)
        {
            return null;
        }

        /// <summary>
        /// Collects translated string for drug displayed in the clients.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String drugNameTranslate(String name)
        {
            string result = name;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Collects translated string for drug displayed in the clients.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String drugStringTranslate(String name)
        {
            string result = name;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Collects translated string for administration types.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String drugAdminTypeTranslate(String name)
        {
            string result = name;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Collects translated string for drug categories displayed as column headers in the drug configuration UI.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// 
        /// <param name="name"></param>
        /// 
        /// <returns></returns>
        public static String drugCategoryTranslate(String name)
        {
            string result = name;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Translation of the description text used on the patient configuration interface, and sim client
        /// patient tabs.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// 
        /// <returns></returns>
        public static String patientIntroductionTranslate(String id)
        {
            string result = id;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Translation of the description text used on the patient configuration interface, and sim client
        /// patient tabs.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// 
        /// <returns></returns>
        public static String patientGeneralLearningObjectivesTranslate(String id)
        {
            string result = id;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Translation of the description text used on the patient configuration interface, and sim client
        /// patient tabs.
        /// 
        /// ********************* READ BEFORE CORRECTING *********************
        /// MAP API: USES TRANSLATED STRINGS IN ITS INTERNAL REPRESENTATION
        /// AND IS EXPECTING THAT THESE ARE LOCALIZED STRINGS.
        /// ********************* READ BEFORE CORRECTING *********************
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// 
        /// <returns></returns>
        public static String patientSpecificLearningObjectivesTranslate(String id)
        {
            string result = id;
            return result.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        /// <summary>
        /// Round-trips the string through ASCII; any non-ASCII character turns into "?", so the
        /// result no longer matches the input.
        /// </summary>
        public static bool isAscii(string testString)
        {
            Encoding ascii = Encoding.ASCII;

            // Convert the string into a byte[].
            byte[] asciiBytes = ascii.GetBytes(testString);

            // Convert the new byte[] into a char[] and then into a string.
            // This is a slightly different approach to converting to illustrate
            // the use of GetCharCount/GetChars.
            char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
            ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
            string asciiString = new string(asciiChars);

            return asciiString == testString;

        }
        //Sets the global variable languageSetthroughCommandLine
        public static string setCultureInfoFromStartArgs(string[] args)
        {
            string language = "";
            foreach (string i in args)
            {
                // Only the first "lang=" argument counts; the prefix is matched without regard to
                // case and its value is the rest of the argument.
                if (i.ToLower().StartsWith("lang=")) // For internal use
                {
                    language = i.Substring(5);
                    LanguageSetThroughCommandLine = true;
                    break;
                }
            }
            return registerLanguage(language);
        }

        static public bool LanguageSetThroughCommandLine = false;

        public static string registerLanguage(string languageToUse)
        {
            try
            {
                // With no language given, the per-user registry value is used; CreateSubKey also
                // creates the key if it does not exist.
                if (languageToUse.Length == 0)
                {
                    RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Zalrevel Medical\");

                    if (key != null)
                    {
                        languageToUse = key.GetValue("language") as string;
                        key.Close();
                        if (languageToUse == null)
                        {
                            // A missing registry value falls back to English through a recursive
                            // call, which also sets the culture.
                            return registerLanguage("en");
                        }
                    }
                }
                languageToUse = languageToUse.ToLower();

                // Only en, en-us, zh-CN, ja and ko are accepted; any other code, "nb" for example,
                // becomes "en".
                switch (languageToUse)
                {
                    case "us":
                    case "en-us":
                        languageToUse = "en-us";
                        break;
                    case "zh": // "zh" and "zh-cn"
                    case "zh-cn":
                        languageToUse = "zh-CN"; // Chinese needs the uppercase
                        break;
                    case "ja": // Japanese
                        break;
                    case "ko": // Korean
                        break;
                    default:   // Anything else should default to English
                        languageToUse = "en";
                        break;
                }

                Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageToUse);
            }
            catch (Exception)
            {
                // If anything above throws, the thread keeps the UI culture it already had, and
                // the returned string may not match it.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;
            }

            // The drug culture follows the UI language only the first time; after that it keeps
            // the value set by SetDrugCulture or by an earlier call.
            if (DrugAliasLocation == null)
            {
                DrugAliasLocation = Thread.CurrentThread.CurrentUICulture;
            }
            Console.WriteLine("Locale: " + SapsCommonResources.Translator.Locale);
            return languageToUse;
        }

        /// <summary>
        /// There are cultures available for drugs other than the ones
        /// SimSw is translated to. E.g. nb is available to drugs, but 
        /// there is no SimSw translation for it. This will allow
        /// drugs to be translated to other cultures checked in the app
        /// setting key with name drug_alias_location. The possible values
        /// are
        /// current (the current UI culture),
        /// install (the culture chosen during intall process),
        /// or a valid culture string that corresponds to a file in the
        /// drugs resource directory.
        /// </summary>
        /// <param name="appSetting"></param>
        public static void SetDrugCulture(string appSetting)
        {
            // A null setting uses the thread's full culture name, e.g. "zh-CN", rather than the
            // two-letter code.
            if (appSetting == null)
            {
                DrugAliasLocation = new CultureInfo(SpecificLocale);
                return;
            }
            switch (appSetting.ToLower())
            {
                case "current":
                    DrugAliasLocation = CultureInfo.CurrentUICulture;
                    break;
                case "install":
                    DrugAliasLocation = CultureInfo.InstalledUICulture;
                    break;
                default:
                    // Any other value must be a valid culture name, otherwise the CultureInfo
                    // constructor throws.
                    DrugAliasLocation = new CultureInfo(appSetting);
                    break;
            }

        }

        /// <summary>Disable the sim station resource bridge</summary>
        /// 
        public static void SapsCommonResourcesBridge_disableBridge()
        {
            IsBridgeEnabled = false;
        }


        /// <summary>Enable the sim station resource bridge</summary>
        /// 
        public static void SapsCommonResourcesBridge_enableBridge()
        {
            IsBridgeEnabled = true;
        }
        static public bool IsBridgeEnabled = false;
        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();

        public static string GetSystemLocale()
        {
            // Get the system language:
            ushort systemLanguage = GetSystemDefaultLangID();

            // Identify system culture
            string sysLocale = "en"; //By default localized to English

            /* 0411 = Japanese, 0412 = Korean, 0404 = ChineseTraditional, 0804 = ChineseSimplified */
            switch (systemLanguage)
            {
                // Both Chinese language IDs map to "zh", so the traditional and simplified
                // variants are treated alike.
                case 0x0404:
                case 0x0804:
                    sysLocale = "zh";
                    break;
                case 0x411:
                    sysLocale = "ja";
                    break;
                case 0x412:
                    sysLocale = "ko";
                    break;
                default:  //Latin writing system
                    sysLocale = "en";
                    break;
            }
            return sysLocale;
        }

        //This method queries the customer about changing operating system language.
        //Returns true if SimSw will restart the whole program, otherwise false.
        public static bool QueryAboutChangingSystemLocale(string gcLocale)
        {
            ushort systemLanguage = GetSystemDefaultLangID();


            string sysLocale = "en"; //By default localized to English

            switch (systemLanguage)
            {
                case 0x0404:
                case 0x0804:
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

            // The UI culture is set here first because the comparison and the dialog text below
            // depend on it.
            registerLanguage(gcLocale);

            // Annoying pop-up-wizzard. When you install localized Simulation Station to a latin
            // system, and then start Simulation Station, you get asked to switch operating system
            // to this language. You can stop this by checking a checkbox in the pop-up-wizzard.
            if ((sysLocale != SapsCommonResources.Translator.Locale) && (SapsCommonResources.Translator.Locale != "en"))
            {
                MessageBoxWithCheckbox mbwc = new MessageBoxWithCheckbox(null, "QueryAboutChangingSystemLocale");
                mbwc.set(SapsCommonResources.Translator.gettextTranslate("QueryAboutChangingSystemLocaleTitle"),
                         SapsCommonResources.Translator.gettextTranslate("QueryAboutChangingSystemLocaleText"),
                 SapsCommonResources.Translator.gettextTranslate("QuitAndChangeLocale"),
                 SapsCommonResources.Translator.gettextTranslate("UseEnglishInstead"),
                 SapsCommonResources.Translator.gettextTranslate("RememberSettingTest"),
                 SystemIcons.Exclamation);
                if (mbwc.showMeModal() == System.Windows.Forms.DialogResult.OK)
                {
                    string controlsFolder = System.Environment.SystemDirectory + "\\control.exe";
                    // Opens the Control Panel regional settings and then exits with code 1, so the
                    // return below is never reached.
                    System.Diagnostics.Process.Start(controlsFolder, "intl.cpl,,3");
                    System.Environment.Exit(1);
                    return true;
                }
            }

            return false;
        }

    }

}
