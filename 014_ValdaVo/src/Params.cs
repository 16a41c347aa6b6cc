/*
 * Holds the static settings for the whole editor: file names, extensions and folders for each
 * simulator mode, plus mutable fields for the current mode and for the temporary files of the open
 * scenario. initParams has to run first. It sets CodeBase, rebuilds the resource managers and
 * reads the parameter file into the AvailableNames lists, which hold the "No text" placeholder
 * until then. The temp-folder helpers build paths from AppDataFolder and create folders on demand.
 * They record what they create in the loaded* fields, which clearScenarioSpecificData deletes and
 * resets. The undo helpers copy an element's state into the LAST_DIALOG_SHOWN_* fields, and
 * dbPriOut filters console output by priority.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Text;  // For Encoding.ASCII
using System.Globalization;

namespace ValdaVo
{
     /// <summary>
     /// Every member except rm is static or const, so the class is used without creating instances.
     /// </summary>
     public class Params
     {
       public const string MENU_FILE_ABC = "abc.xml";
       public const string MENU_FILE_MISC = "misc.xml";
       public const string MENU_FILE_MEDIC = "medic.xml";
       public const string CTG_SCENARIO_PATTERNS_FILE = "scenarioCTGPatterns.xml";
       /// <summary>
       /// The folder constants end in '/' so that a file name can be appended by plain string
       /// concatenation. GetTempURL appends TEMP_URL to AppDataFolder in this way.
       /// </summary>
       public const string TEMP_URL = "tempScenarioFiles/";
       public const string REPORT_TCL = "report/";
       public const string REPORT_URL = "report/";
       public const string RADIOLOGY_DIR = "X-ray/";
       public const string OTHER_DIR = "Media/";
       public const string LABS_DIR = "Labs/";
       public const string ZIPFILE_XRAY_DIR = "XRay/";
       public const string DRUG_HANDLERS_DIR_NAME = "medic_handlers/";
       public const string AIRWAY_HANDLERS_DIR_NAME = "abc_handlers/";
       public const string VOCAL_SOUND_HANDLERS_DIR_NAME = "misc_handlers/";
       public const string GENERIC_HANDLERS_DIR_NAME = "handlers/";
       public const string monitorLayoutFolder = "profiles/";
       public const string VOCAL_SOUNDS_DIR = "vocal_sounds/";
       public const string XRAY_EXTENSION = ".jpg";
       public const string TREND_EXTENSION = ".tnd";
       public const string DEFAULT_FILENAME = "Default";
       public const string BACKUPFILENAME_POSTFIX = "_OLD";
       /// <summary>
       /// Each mode has four handler extensions, one each for drug, airway, vocal-sound and generic
       /// handlers. The mutable *_EXTENSION fields further down start out as the SimBaby set.
       /// </summary>
       public const string DRUG_HANDLER_EXTENSION_SIMBABY = ".dhb";
       public const string AIRWAY_HANDLER_EXTENSION_SIMBABY = ".ahb";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_SIMBABY = ".vhb";
       public const string GENERIC_HANDLER_EXTENSION_SIMBABY = ".hnb";
       public const string DRUG_HANDLER_EXTENSION_VALDAVO = ".dhn";
       public const string AIRWAY_HANDLER_EXTENSION_VALDAVO = ".ahn";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_VALDAVO = ".vhn";
       public const string GENERIC_HANDLER_EXTENSION_VALDAVO = ".hne";
       public const string DRUG_HANDLER_EXTENSION_SimNewB = ".dht";
       public const string AIRWAY_HANDLER_EXTENSION_SimNewB = ".aht";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_SimNewB = ".vht";
       public const string GENERIC_HANDLER_EXTENSION_SimNewB = ".hnt";
       public const string DRUG_HANDLER_EXTENSION_AlsIA = ".dha";
       public const string AIRWAY_HANDLER_EXTENSION_AlsIA = ".aha";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_AlsIA = ".vha";
       public const string GENERIC_HANDLER_EXTENSION_AlsIA = ".hna";
       public const string DRUG_HANDLER_EXTENSION_SIMMOM = ".dhm";
       public const string AIRWAY_HANDLER_EXTENSION_SIMMOM = ".ahm";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_SIMMOM = ".vhm";
       public const string GENERIC_HANDLER_EXTENSION_SIMMOM = ".hnm";
       public const string DRUG_HANDLER_EXTENSION_SIMJUNIOR = ".dhj";
       public const string AIRWAY_HANDLER_EXTENSION_SIMJUNIOR = ".ahj";
       public const string VOCAL_SOUND_HANDLER_EXTENSION_SIMJUNIOR = ".vhj";
       public const string GENERIC_HANDLER_EXTENSION_SIMJUNIOR = ".hnj";
       public const string TCL = "TCLResp";
       /// <summary>
       /// These paths are relative to the program folder; initParams prepends CodeBase to
       /// PARAMETER_URL.
       /// </summary>
       public const string ParameterLimitsXMLPath = "inits/ParameterLimits.xml";
       public const string PARAMETER_URL = "inits/params.ini";
       public const int maxRRSimBaby = 100;

       /// <summary>
       /// Both stay empty until initParams builds them from CodeBase.
       /// </summary>
       public static string TrendEditorPath = string.Empty;
       public static string TrendParamXmlPath = string.Empty;

       public static string HANDLER_DIR;
       public static bool TempInFahrenheit = true;

       public static string ICPUnit = "mmHg";
       public static double ICPConversionFactor = 1.0;

       /// <summary>
       /// Holds one ECG loader per mode plus the active loader in ECGLoader. The two flags below
       /// record the state of that load; nothing in this class assigns them.
       /// </summary>
       public static ECGOptionsLoader ValdaVoECGLoader;
       public static ECGOptionsLoader SimBabyECGLoader;
       public static ECGOptionsLoader SimNewBECGLoader;
       public static ECGOptionsLoader AlsIABECGLoader;
       public static ECGOptionsLoader SimMomECGLoader;
       public static ECGOptionsLoader SimJuniorECGLoader;

       public static ECGOptionsLoader ECGLoader;
       public static bool loadedECGSuccessfully = false;
       public static bool finishedLoadingECG = false;

       /// <summary>
       /// Written by the saveStateForUndo overloads.
       /// </summary>
       public static String LAST_ECG_ATTRIBUTES = "";
       public static String LAST_DIALOG_SHOWN_TYPE = "";
       public static String LAST_DIALOG_SHOWN_ATTRIBUTES = "";
       public static String LAST_DIALOG_SHOWN_CODE = "";
       public static String LAST_DIALOG_SHOWN_ID = "";

       public static string SCENARIO_TYPE_VALDAVO = "ValdaVo";
       public static string SCENARIO_TYPE_SIMBABY = "SimBaby";
       public static string SCENARIO_TYPE_SimNewB = "SimNewB";
       public static string SCENARIO_TYPE_AlsIA = "AlsIA";
	  public static string SCENARIO_TYPE_SIMMOM = "SimMom";
	  public static string SCENARIO_TYPE_SIMJUNIOR = "SimJunior";
       
       public static string HOST_EXECUTABLE_FILENAME_SIMBABY = "BabyHost.exe";
       public static string HOST_EXECUTABLE_FILENAME_VALDAVO = "Hs3kHost.exe";
       public static string HOST_EXECUTABLE_FILENAME_SimNewB = "SimNewBHost.exe";
       public static string HOST_EXECUTABLE_FILENAME_AlsIA = "AlsIAHost.exe";
       public static string HOST_EXECUTABLE_FILENAME_SIMMOM = "SimMomHost.exe";
       public static string HOST_EXECUTABLE_FILENAME_SIMJUNIOR = "SimJuniorHost.exe";
       

       public static string DEFAULTFRAME_FILENAME_VALDAVO = "DefaultFrame0.sce";
       public static string DEFAULTFRAME_FILENAME_SIMBABY = "DefaultFrame0_SimBaby.scb";
       public static string DEFAULTFRAME_FILENAME_SimNewB = "DefaultFrame0_SimNewB.sct";
       public static string DEFAULTFRAME_FILENAME_AlsIA = "DefaultFrame0_AlsIA.sca";
	  public static string DEFAULTFRAME_FILENAME_SIMMOM = "DefaultFrame0_SimMom.scm";
	  public static string DEFAULTFRAME_FILENAME_SIMJUNIOR = "DefaultFrame0_SimJunior.scj"; 

	  public static string SCENARIO_FILE_EXTENSION_VALDAVO = ".sce";
       public static string SCENARIO_EXTENSION_VALDAVO=".sce";
       public static string SCENARIO_FILE_EXTENSION_SIMBABY = ".scb";
       public static string SCENARIO_EXTENSION_SIMBABY = ".scb";
       public static string SCENARIO_FILE_EXTENSION_SimNewB = ".sct";
       public static string SCENARIO_EXTENSION_SimNewB = ".sct";
       public static string SCENARIO_FILE_EXTENSION_AlsIA = ".sca";
       public static string SCENARIO_EXTENSION_AlsIA = ".sca";
       public static string SCENARIO_FILE_EXTENSION_SIMMOM = ".scm";
       public static string SCENARIO_EXTENSION_SIMMOM = ".scm";
       public static string SCENARIO_FILE_EXTENSION_SIMJUNIOR = ".scj";
       public static string SCENARIO_EXTENSION_SIMJUNIOR = ".scj";

       public static string ECG_URL_SIMBABY = "inits/ecg_SimBaby.ini";
       public static string ECG_URL_VALDAVO = "inits/ecg.ini";
       public static string ECG_URL_SimNewB = "inits/ecg_SimNewB.ini";
       public static string ECG_URL_AlsIA = "inits/ecg_AlsIA.ini";
       public static string ECG_URL_SIMMOM = "inits/ecg_SimMom.ini";
       public static string ECG_URL_SIMJUNIOR = "inits/ecg_SimJunior.ini";

       public static string HEARTRATE_SNAPPING_FILE_SimNewB = "simnewb_heartrates.ini";
       public static string HEARTRATE_SNAPPING_FILE_AlsIA = "AlsIA_heartrates.ini";
       public static string HEARTRATE_SNAPPING_FILE_SimMom = "SimMom_heartrates.ini";
       public static string HEARTRATE_SNAPPING_FILE_SimJunior = "SimJunior_heartrates.ini";

       public static string SCENARIO_VERSION_STRING_VALDAVO = "3.7-ValdaVo";
       public static string SCENARIO_VERSION_STRING_SIMBABY = "3.7-SimBaby";
       public static string SCENARIO_VERSION_STRING_SimNewB = "3.7-SimNewB";
       public static string SCENARIO_VERSION_STRING_AlsIA = "3.7-AlsIA";
       public static string SCENARIO_VERSION_STRING_SIMMOM = "3.7-SimMom";
       public static string SCENARIO_VERSION_STRING_SIMJUNIOR = "3.7-SimJunior";

       /// <summary>
       /// The active-mode fields start as the SimBaby values. initParams changes only
       /// HOST_EXECUTABLE_FILENAME; the others stay as they are here unless changed from outside
       /// this class.
       /// </summary>
       public static string SCENARIO_TYPE = SCENARIO_TYPE_SIMBABY;
       public static bool IS_SIMSTORE_SCENARIO = false;
       public static object SIMSTORE_COOKIE = null;
       public static string HOST_EXECUTABLE_FILENAME = HOST_EXECUTABLE_FILENAME_SIMBABY;
       public static string DEFAULTFRAME_FILENAME = DEFAULTFRAME_FILENAME_SIMBABY;
       public static string SCENARIO_EXTENSION = SCENARIO_EXTENSION_SIMBABY;
       public static string SCENARIO_FILE_EXTENSION = SCENARIO_FILE_EXTENSION_SIMBABY;
       public static string SCENARIO_VERSION_STRING = SCENARIO_VERSION_STRING_SIMBABY;
		
       public static string NEWSCENARIO_NAME = "New Scenario";
       public static string MENU_TCL = "menus";
       public static string SCENARIO_DIR = "scenarios/";
       public static string TRENDS_DIR = "trends/";
       public static string REMOTE_DIR = "inits/";
       public static string SCENARIO_PERSONALIA_FILE = "ScenarioPatient.xml";
       public static string PATIENT_IMAGE_FILE = "PatientImage";

       public static string MENU_FILE_ABC_FULLPATH = string.Empty;
       public static string MENU_FILE_MISC_FULLPATH = string.Empty;
       public static string MENU_FILE_MEDIC_FULLPATH = string.Empty;

       /// <summary>
       /// Calling ToString on a string literal returns the same string, so these start equal to the
       /// matching *_DIR_NAME constants.
       /// </summary>
       public static string DRUG_HANDLERS_DIR = "medic_handlers/".ToString();
       public static string AIRWAY_HANDLERS_DIR = "abc_handlers/".ToString();
       public static string VOCAL_SOUND_HANDLERS_DIR = "misc_handlers/".ToString();
       public static string GENERIC_HANDLERS_DIR = "handlers/".ToString();
       public static string SOUNDS_DIR = "";
       public static string SOUNDS_DIR_TEMP = "current_edit/";

       public static string DRUG_HANDLER_EXTENSION = ".dhb";
       public static string AIRWAY_HANDLER_EXTENSION = ".ahb";
       public static string VOCAL_SOUND_HANDLER_EXTENSION = ".vhb";
       public static string GENERIC_HANDLER_EXTENSION = ".hnb";
       public static string HANDLER_EXTENSION_VALDAVO= ".hne";
       public static string HANDLER_EXTENSION_SIMBABY= ".hnb";
       public static string HANDLER_EXTENSION_SimNewB = ".hnt";
       public static string HANDLER_EXTENSION_AlsIA = ".hna";
       public static string HANDLER_EXTENSION_SIMMOM = ".hnm";
       public static string HANDLER_EXTENSION_SIMJUNIOR = ".hnj";

       public static string NEW_ABCHANDLER_NAME = "New ABC Handler";
       public static string NEW_MISCHANDLER_NAME = "New Miscellaneous Handler";
       public static string NEW_MEDHANDLER_NAME = "New Medication Handler";
       public static string NEW_GENERIC_HANDLER_NAME = "New Handler";
       /// <summary>
       /// This starts as the untranslated generic name; initParams overwrites both fields with the
       /// translated "newHandlerText".
       /// </summary>
       public static string NEW_HANDLER_NAME = NEW_GENERIC_HANDLER_NAME;

       public static string HANDLER_TYPE_STRING = "GEN";
       public static string MENU_FILE = "medic.xml";
       public static string HANDLER_EXTENSION = HANDLER_EXTENSION_SIMBABY;

       /// <summary>
       /// The file fields hold names relative to the temp folder, because clearScenarioSpecificData
       /// deletes GetTempURL() + name. The two folder fields further down hold full paths instead.
       /// </summary>
       public static string loadedMenuFile = "";
       public static string loadedMedicMenuFile = "";
       public static string loadedMiscMenuFile = "";
       public static string loadedABCMenuFile = "";
       public static string loadedRemoteIniFile = "";
       public static string loadedCustomCTGPatternsFile = "";
       
       public static string loadedPatientDescrFile = string.Empty;
       public static string loadedPatientImageFile = string.Empty;
       public static string loadedMediaTempFolder = string.Empty;
       public static string loadedXRayFolder = string.Empty;
       public static string loadedTempNumber = string.Empty;

       public static bool isPasting = false;

       /// <summary>
       /// A one-entry placeholder list. Translate points to the same array object, not a copy.
       /// </summary>
       public static string[] DefaultStrings = new string[] { "No text" };

       public static string[] Translate = DefaultStrings;
       public ResourceManager rm = null;

	  /// <summary>
	  /// Resource managers over resources embedded in the executing assembly. initParams recreates
	  /// three of them; imageResource2 is only ever created here.
	  /// </summary>
	  private static ResourceManager imageResource = new ResourceManager("ValdaVo.midero_common_scenario_files.myTreeViewImages2", Assembly.GetExecutingAssembly());
	  private static ResourceManager imageResource2 = new ResourceManager("ValdaVo.midero_common_scenario_files.images", Assembly.GetExecutingAssembly());
	  private static ResourceManager translateResource = translateResource = new ResourceManager("ValdaVo.midero_common_scenario_files.translate", Assembly.GetExecutingAssembly());
       private static ResourceManager myResource = new ResourceManager("ValdaVo.midero_common_scenario_files.myResources",Assembly.GetExecutingAssembly());

       /// <summary>
       /// Placeholder lists with no translation resource. initParams replaces each one only if the
       /// parameter file has a matching section.
       /// </summary>
       public static AvailableNames Rhythm=new AvailableNames(DefaultStrings, null);
       public static AvailableNames QRSType=new AvailableNames(DefaultStrings,null);
       public static AvailableNames Complex=new AvailableNames(DefaultStrings,null);
       public static AvailableNames PatTyp=new AvailableNames(DefaultStrings,null);
       public static AvailableNames DefaultMisc=new AvailableNames(DefaultStrings,null);
       public static AvailableNames DefaultMedication=new AvailableNames(DefaultStrings,null);
       public static AvailableNames DefaultABC=new AvailableNames(DefaultStrings,null);
       public static AvailableNames Sounds=new AvailableNames(DefaultStrings,null);
	  
       /// <summary>
       /// Code page 1252 stored both as a name and as a number.
       /// </summary>
       public static string ENCODING_STR = "cp1252";
       public static int ENCODING = 1252;

       /// <summary>
       /// Reads one section of the parameter file: a line with a count n, then n lines. Surrounding
       /// double quotes are stripped from each of those lines. For example, the count "2" followed
       /// by "Sinus" and "\"VF\"" yields {"Sinus", "VF"}.
       /// </summary>
       private static string[] readArray(StreamReader sr, string fullpath)
       {
          try{
             // A count that is not a number, or a file that ends before n lines are read (ReadLine
             // returns null and StartsWith then throws), ends up as an IOException that names the
             // file.
             int n = Int32.Parse(sr.ReadLine().Trim());
             ArrayList al = new ArrayList();
             for (int i = 0; i < n; i++)
             {
                string s = sr.ReadLine();
                // TrimStart and TrimEnd remove every repeated quote at that end, so ""x"" becomes
                // x.
                if (s.StartsWith("\"")) s = s.TrimStart('\"');
                if (s.EndsWith("\"")) s = s.TrimEnd('\"');
                al.Add(s);
             }
             string[] o = new string[al.Count];
             for (int i = 0; i < al.Count; i++) o[i] = (string)al[i];
             return o;
          }
          catch(Exception e)
          {
          e.ToString();
                throw new IOException("Corrupt file : " + fullpath);
          }
       }

     /// <summary>
     /// The order matters. CodeBase has to be set before any path is built from it, and the
     /// translate resource has to exist before resTranslate is called. The parameter file is read
     /// last.
     /// </summary>
     public static void initParams()
	{
		setCodeBase();
		// Path.Combine does not resolve "..". With CodeBase C:\App\Bin\ the result is
		// C:\App\Bin\../TrendEdit/TrendEditor.exe, which resolves to the TrendEdit folder next to
		// Bin.
		TrendParamXmlPath = Path.Combine(CodeBase, @"../TrendEdit/TrendParamValdaVo.xml");
		TrendEditorPath = Path.Combine(CodeBase, @"../TrendEdit/TrendEditor.exe");

		// SimMom and SimJunior use the same host as ValdaVo. AlsIA has no branch here, so in that
		// mode HOST_EXECUTABLE_FILENAME keeps whatever value it already had.
		if(RuntimeModeController.IsValdaVoMode())
			HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";
		else if( RuntimeModeController.IsSimBabyMode() )
			HOST_EXECUTABLE_FILENAME = "BabyHost.exe";
		else if( RuntimeModeController.IsSimNewBMode() )
			HOST_EXECUTABLE_FILENAME = "SimNewBHost.exe";
		else if( RuntimeModeController.IsSimMomMode())
			HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";
		else if (RuntimeModeController.IsSimJuniorMode())
			HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";

         imageResource = new ResourceManager("ValdaVo.midero_common_scenario_files.myTreeViewImages2",Assembly.GetExecutingAssembly());
         myResource = new ResourceManager("ValdaVo.midero_common_scenario_files.myResources",Assembly.GetExecutingAssembly());
         translateResource = new ResourceManager("ValdaVo.midero_common_scenario_files.translate",Assembly.GetExecutingAssembly());

		 NEW_HANDLER_NAME = NEW_GENERIC_HANDLER_NAME = resTranslate("newHandlerText");

		 Params.dbPriOut("Additional resources initialized.", 2);

	    // Read the parameterfile
         string fullpath;
         // CodeBase already ends with a separator, so plain concatenation works. For example,
         // C:\App\ plus inits/params.ini gives C:\App\inits/params.ini.
         fullpath = Params.CodeBase + Params.PARAMETER_URL;

         System.IO.StreamReader sr = null;
         // DirectoryNotFoundException derives from IOException, so its catch has to come first. A
         // missing file raises FileNotFoundException and lands in the second catch with the
         // UnableOpenFileText message. In both cases the caller sees only a translated message.
         try
         {
            dbPriOut("looking for file " + fullpath, 2);
            sr = new
                 System.IO.StreamReader(File.OpenRead(fullpath));
            dbPriOut("   File found.", 2);
         }

         catch (DirectoryNotFoundException e)
         {
         e.ToString();
         dbPriOut("   Path invalid", 2);
         throw new System.IO.IOException(resTranslate("InvalidFilePathText"));
         }
         catch (System.IO.IOException e)
         {
         e.ToString();
         throw new System.IO.IOException(resTranslate("UnableOpenFileText"));
         }

         // open the file and read it
         string s = "";
         try
         {
            // The file is scanned line by line. A line starting with a known header is followed by
            // a readArray block; every other line is skipped. If a header appears twice, the later
            // block replaces the earlier list.
            while ((s = sr.ReadLine()) != null)
            {
               // always look for all parameters...

               // patient constraints
               if (s.StartsWith("Patient"))
               {
                  // The Patient test is a separate if, outside the else-if chain below. After its
                  // block has been read, the same header line is still tested against Rhythm and
                  // the rest, none of which match it.
                  string[] tmp = readArray(sr, fullpath);
                  PatTyp = new AvailableNames(tmp, translateResource);
               }

               // ECG
               if (s.StartsWith("Rhythm"))
               {
                  string[] arr = readArray(sr, fullpath);
                  Rhythm = new AvailableNames(arr, translateResource);
               }
               // QRS type
               else if (s.StartsWith("QRSType"))
               {
                  string[] tmp = readArray(sr, fullpath);
                  QRSType = new AvailableNames(tmp, translateResource);
               }
               // ECG complex
               else if (s.StartsWith("Complex"))
               {
                  string[] tmp = readArray(sr, fullpath);
                  Complex = new AvailableNames(tmp, translateResource);
               }

               // default menu file names
               else if (s.StartsWith("DefaultABC"))
               {
                  // The headers are matched by prefix, so "DefaultMedication" also counts as
                  // DefaultMedic. The three Default* prefixes do not overlap.
                  string[] arr = readArray(sr, fullpath);
                  DefaultABC = new AvailableNames(arr, translateResource); 
               }
               else if (s.StartsWith("DefaultMisc"))
               {
                  string[] arr = readArray(sr, fullpath);
                  DefaultMisc = new AvailableNames(arr, translateResource); 
               }
               else if (s.StartsWith("DefaultMedic"))
               {
                  string[] arr = readArray(sr, fullpath);
                  DefaultMedication = new AvailableNames(arr, translateResource); 
               }
               else if (s.StartsWith("Sounds"))
               {
                  string[] arr = readArray(sr, fullpath);
                  Sounds = new AvailableNames(arr, translateResource); 
               }
            }
         }
         catch (Exception e)
         {
         	// Any failure here, including readArray's IOException, is rethrown as an IOException
         	// with the same message. The finally block still closes the reader.
         	e.ToString();
            throw new System.IO.IOException(e.Message);
         }
         finally
         {
            if (sr != null)
            {
               sr.Close();
            }
         }

     }


     private static void setCodeBase()
     {
        String newCodeBase = "";
        newCodeBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
        if (newCodeBase.StartsWith("file:\\"))
           newCodeBase = newCodeBase.Substring(6);
        else if (newCodeBase.StartsWith("file://"))
           newCodeBase = newCodeBase.Substring(7);
        else if (newCodeBase.StartsWith("file:"))
           newCodeBase = newCodeBase.Substring(5);

        newCodeBase.Replace('\\', Path.DirectorySeparatorChar);
        newCodeBase.Replace('/', Path.DirectorySeparatorChar);
        newCodeBase += Path.DirectorySeparatorChar;

        CodeBase = newCodeBase;
     }

     /// <summary>
     /// Looks the name up in the translate resource first. If that gives null or an empty string,
     /// it tries myResource, and if that gives null too, it returns the key itself. So a missing
     /// entry shows its key name instead of failing.
     /// </summary>
     public static String resTranslate(String name)
      {
         String s = Params.translateResource.GetString(name);
         if (s == null || s.Equals(""))
         {
             string str1 = Params.myResource.GetString(name);
             if (str1 != null)
             {
                 s = str1;
             }
             else
             {
                 s = name;
             }
         }

         // Resource texts hold the escapes \n and \t as two literal characters each; they are
         // turned into a real newline and a real tab here.
         return s.Replace("\\n", Environment.NewLine).Replace("\\t","\t");
      }

      /// <summary>
      /// Looks only in myResource, with the invariant culture, so no localized version is used. A
      /// missing entry falls back to the key, and the same escape replacement is applied.
      /// </summary>
      public static String resNoTranslate(String name)
        {
            string s = Params.myResource.GetString(name,CultureInfo.InvariantCulture);
            if (s == null)
            {
                s = name;
            }
            return s.Replace("\\n", Environment.NewLine).Replace("\\t", "\t"); ;
        }

       /// <summary>
       /// Tries the tree-view image resource first and falls back to the second image resource. The
       /// result is null when neither has the name.
       /// </summary>
       public static object resImages(String name)
      {
          object obj = Params.imageResource.GetObject(name);
           if (obj == null)
              return Params.imageResource2.GetObject(name);
           else
              return obj;
      }

       public static bool isAscii(String testString)
      {
         Encoding ascii = Encoding.ASCII;
         byte[] encodedBytes = ascii.GetBytes(testString);
         char[] decodedChars = new char[ascii.GetCharCount(encodedBytes, 0, encodedBytes.Length)];
         ascii.GetChars(encodedBytes, 0, encodedBytes.Length, decodedChars, 0);

         String result = new string(decodedChars);
         return true;
      }

       /// <summary>
       /// Each null value is stored as a single space, so the LAST_DIALOG_SHOWN_* fields are never
       /// null after this overload runs.
       /// </summary>
       public static void saveStateForUndo(ScenarioElement se)
      {
         LAST_DIALOG_SHOWN_TYPE = se.Name;
         LAST_DIALOG_SHOWN_ATTRIBUTES = se.getAttributes();
         LAST_DIALOG_SHOWN_CODE = se.getAssociatedCode();
         LAST_DIALOG_SHOWN_ID = se.getIdentification();
         if (LAST_DIALOG_SHOWN_ATTRIBUTES == null) LAST_DIALOG_SHOWN_ATTRIBUTES= " ";
         if (LAST_DIALOG_SHOWN_CODE == null) LAST_DIALOG_SHOWN_CODE = " ";
         if (LAST_DIALOG_SHOWN_ID == null) LAST_DIALOG_SHOWN_ID = " ";
         if (LAST_DIALOG_SHOWN_TYPE == null) LAST_DIALOG_SHOWN_TYPE = " ";
      }
       /// <summary>
       /// Unlike the ScenarioElement overload, this one stores the canvas values as given, nulls
       /// included.
       /// </summary>
       public static void saveStateForUndo(MyCanvas mc)
      {
         LAST_DIALOG_SHOWN_ATTRIBUTES = mc.OutputAttr;
         LAST_DIALOG_SHOWN_ID         = mc.OutputText;
         LAST_DIALOG_SHOWN_CODE       = mc.OutputCode;
         LAST_DIALOG_SHOWN_TYPE       = mc.OutputType;
      }

       private static StreamWriter file = null;

       private static bool fileOpened = false;

       public static void log(string message)
       {
           try
           {
           }
           catch (Exception e)
           {
               Console.WriteLine("Log file has closed unexpectedly. Exception trace: " + e.ToString());
           }
       }

       /// <summary>
       /// fileOpened is cleared before the close is attempted, and any exception from Close is
       /// swallowed. Calling this twice or with no file open does nothing harmful.
       /// </summary>
       public static void closeLog()
       {
           fileOpened = false;
           if (file != null)
           {
               try
               {
                   file.Close();
               }
               catch (Exception e)
               {
               	e.ToString();
               }
           }
       }

      /// <summary>
      /// Output with a priority up to this value is printed. With the value 3, DB_LEVEL1 to
      /// DB_LEVEL3 all print.
      /// </summary>
      private const int DEBUG_PRIORITY_LEVEL = 3;

      // the priorities given to dbPriOut; up to DEBUG_PRIORITY_LEVEL they are written
      public const int DB_LEVEL1 = 1;
      public const int DB_LEVEL2 = 2;
      public const int DB_LEVEL3 = 3;

      // passed to dbPriOut(string, int) without a cast, so plain int constants
      public static class LogLevel
      {
         public const int VERBOSE = 3;
      }

      // debug areas, cast to the dbPriOut priority
      public enum DebugAreaFlags
      {
         UNDOSTACK = 2
      }

     /// <summary>
     /// A lower number means more important. For example, dbPriOut(x, 2) prints x, while a priority
     /// of 4 or more prints nothing.
     /// </summary>
     public static void dbPriOut(string s, int pri)
     {
        if (pri <= DEBUG_PRIORITY_LEVEL)
           Console.WriteLine(s);
     }

       /// <summary>
       /// Creates the temp folder on first use. AppDataFolder must end with a separator for the
       /// concatenation to give a valid path; left empty, it makes the path relative to the working
       /// directory.
       /// </summary>
       public static string GetTempURL()
       {
           if (!Directory.Exists(AppDataFolder + TEMP_URL))
               Directory.CreateDirectory(AppDataFolder + TEMP_URL);
           return AppDataFolder + TEMP_URL;
       }

       /// <summary>
       /// The folder name is fixed on the first call after a reset, then reused for the rest of the
       /// scenario. If the folder was deleted, it is created again under the same name.
       /// </summary>
       public static string GetTempMediaFolder()
       {
           if (loadedMediaTempFolder.Equals(string.Empty))
           {
               loadedMediaTempFolder = GetTempURL() + "MediaFiles" + GetTempNumber() + Path.DirectorySeparatorChar;
           }
           if (!Directory.Exists(loadedMediaTempFolder))
               Directory.CreateDirectory(loadedMediaTempFolder);

           return loadedMediaTempFolder;
       }

       public static string GetTempXRayFolder()
       {
           if (loadedXRayFolder.Equals(string.Empty))
           {
               // GetTempNumber overwrites loadedTempNumber, so the value left there comes from
               // whichever folder was named last.
               loadedXRayFolder = GetTempURL() + "XRays" + GetTempNumber() + Path.DirectorySeparatorChar;
           }
           if (!Directory.Exists(loadedXRayFolder))
               Directory.CreateDirectory(loadedXRayFolder);

           return loadedXRayFolder;
       }




      /// <summary>
      /// Returns the UTC time as whole milliseconds counted from DateTime's zero point, since a
      /// tick is 100 ns. For example, 637,000,000,000,000,000 ticks give "63700000000000". Two
      /// calls within the same millisecond return the same string.
      /// </summary>
      public static string GetTempNumber()
      {
          TimeSpan ts = new TimeSpan(DateTime.UtcNow.Ticks);
          double timestep =ts.TotalMilliseconds;
          long tempTimestep=(long)timestep;

          loadedTempNumber = tempTimestep.ToString();
 
 
          return tempTimestep.ToString();
      }

      /// <summary>
      /// Removes the open scenario's temp files and folders and forgets their names, so the next
      /// scenario gets new folder names. The deletes share one try block: the first one that throws
      /// stops the rest, and the error is only printed.
      /// </summary>
      public static void clearScenarioSpecificData()
      {
         loadedTempNumber = "";
         try
         {
            // The recursive delete removes the folder together with everything inside it.
            if (!loadedMediaTempFolder.Equals(string.Empty))
               Directory.Delete(loadedMediaTempFolder, true);

            if (!loadedXRayFolder.Equals(string.Empty))
               Directory.Delete(loadedXRayFolder, true);

            if (!loadedMiscMenuFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedMiscMenuFile);

            if (!loadedMedicMenuFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedMedicMenuFile);

            if (!loadedABCMenuFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedABCMenuFile);

            if (!loadedRemoteIniFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedRemoteIniFile);

            if (!loadedPatientDescrFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedPatientDescrFile);

            if( !loadedCustomCTGPatternsFile.Equals( string.Empty ) )
               File.Delete( GetTempURL() + loadedCustomCTGPatternsFile );

            if (!loadedPatientImageFile.Equals(string.Empty))
               File.Delete(GetTempURL() + loadedPatientImageFile);

            Params.dbPriOut("Removed temporary files. ", 2);
         }
         catch (Exception exp)
         {
            Params.dbPriOut("Couldn't remove temporary files completely. " + exp.Message, 2);
         }

         // The names are reset whether or not the deletes above succeeded.
         loadedMediaTempFolder = string.Empty;
         loadedPatientImageFile = string.Empty;
         loadedABCMenuFile = string.Empty;
         loadedMedicMenuFile = string.Empty;
         loadedMiscMenuFile = string.Empty;
         loadedCustomCTGPatternsFile = string.Empty;
         loadedRemoteIniFile = string.Empty;
         loadedPatientDescrFile = string.Empty;
         loadedXRayFolder = string.Empty;

         try
         {
            // This has its own try block, so a failure to clear the file tables is printed at
            // priority 1 and does not undo the cleanup above.
            ExternalFileManager.get().UsedXRayFileTable.Clear();
            ExternalFileManager.get().UsedMediaFileTable.Clear();
         }
         catch (Exception exp)
         {
            Params.dbPriOut(exp.Message, 1);
         }
      }


     /// <summary>
     /// setCodeBase fills CodeBase with a path ending in a separator; the other folder fields start
     /// empty.
     /// </summary>
     public static string CodeBase = "";
     public static string UserBase = "";
     public static string UserDataFolder = "";
     public static string UserDataCommonFolder = "";

     public static string AppDataFolder = "";

      public static string HELP_PATH = "Scenario/ScenEditHelp.swf";
      public static string HELP_PATH_MENU = "EditMenu\\EditMenuHelp.swf";
      public static string HANDLER_HELP_PATH = "Handler\\HandlerEditHelp.swf";
      public static string HELP_FILE_VIEWER = "SwfPlayer.exe";
      public static string RADIOLOGY_LAST_DIR = string.Empty;
      public static string OTHER_LAST_DIR = string.Empty;
      public static string LABS_LAST_DIR = string.Empty;
      

    }
}
