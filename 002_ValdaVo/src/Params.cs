/*
 * Holds the editor's process-wide settings as static fields. These include per-product names for
 * host executables, default frames, scenario and handler extensions, ECG and heart-rate files,
 * plus the active values, which start on the SimBaby set. initParams has to run first: it fixes
 * CodeBase from the running assembly, chooses the host executable from the runtime mode, rebuilds
 * the resource managers and fills the AvailableNames lists from inits\params.ini. resTranslate,
 * resNoTranslate and resImages look up text and images with fallbacks. The temp helpers create
 * per-scenario folders under AppDataFolder, and clearScenarioSpecificData deletes them and resets
 * the loaded file names.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using OpenSaveLib;
using ICSharpCode.SharpZipLib.Zip;
using ValdaVo.midero_common_scenario_files;
using System.Resources;
using System.Reflection;
using System.IO;

namespace ValdaVo
{
    public class Params
    {
        #region Variables
        #region TempInFahrenheit Flag
        /// <summary>
        /// Starts true, so temperatures default to Fahrenheit.
        /// </summary>
        public static bool TempInFahrenheit = true;
        #endregion

        public static string ICPUnit = "mmHg";
        /// <summary>
        /// Paired with ICPUnit; 1.0 means values are used unchanged in mmHg. Change the unit and
        /// the factor together.
        /// </summary>
        public static double ICPConversionFactor = 1.0;//mmHg is default

        /// <summary>
        /// These loading flags start false and are not changed anywhere in this class.
        /// </summary>
        public static bool loadedECGSuccessfully = false;
        public static bool finishedLoadingECG = false;
        public static string LAST_ECG_ATTRIBUTES = "";

        // These are used to store info gotten from the most recent MyCanvas element encounterd
        public static string LAST_DIALOG_SHOWN_TYPE = "";
        public static string LAST_DIALOG_SHOWN_ATTRIBUTES = "";
        public static string LAST_DIALOG_SHOWN_CODE = "";
        public static string LAST_DIALOG_SHOWN_ID = "";

        /// <summary>
        /// One scenario type name per product. The HOST_EXECUTABLE, DEFAULTFRAME, extension, ECG,
        /// heart-rate and version fields below use the same product suffixes.
        /// </summary>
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
        /// <summary>
        /// Each product has two fields holding the same extension; when one changes, change the
        /// other to match.
        /// </summary>
        public static string SCENARIO_FILE_EXTENSION_VALDAVO = ".sce";
        public static string SCENARIO_EXTENSION_VALDAVO = ".sce";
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

        public static string ECG_URL_SIMBABY = "inits\\ecg_SimBaby.ini";
        public static string ECG_URL_VALDAVO = "inits\\ecg.ini";
        public static string ECG_URL_SimNewB = "inits\\ecg_SimNewB.ini";
        public static string ECG_URL_AlsIA = "inits\\ecg_AlsIA.ini";
        public static string ECG_URL_SIMMOM = "inits\\ecg_SimMom.ini";
        public static string ECG_URL_SIMJUNIOR = "inits\\ecg_SimJunior.ini";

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
        /// The active set starts on the SimBaby values. Of these fields, initParams reassigns only
        /// HOST_EXECUTABLE_FILENAME.
        /// </summary>
        public static string SCENARIO_TYPE = SCENARIO_TYPE_SIMBABY;
        public static bool IS_SIMSTORE_SCENARIO = false;
        public static Object SIMSTORE_COOKIE = null; 

        public static string HOST_EXECUTABLE_FILENAME = HOST_EXECUTABLE_FILENAME_SIMBABY;
        public static string DEFAULTFRAME_FILENAME = DEFAULTFRAME_FILENAME_SIMBABY;
        public static string SCENARIO_EXTENSION = SCENARIO_EXTENSION_SIMBABY;
        public static string SCENARIO_FILE_EXTENSION = SCENARIO_FILE_EXTENSION_SIMBABY;
        public static string SCENARIO_VERSION_STRING = SCENARIO_VERSION_STRING_SIMBABY;
        public static string NEWSCENARIO_NAME = "New Scenario";
        
        public static string MENU_TCL = "menus";
        /// <summary>
        /// Directory names end in a backslash so that file names can be appended by plain string
        /// concatenation.
        /// </summary>
        public static string SCENARIO_DIR = "scenarios\\";
        public static string TRENDS_DIR = "trends\\";
        public static string REMOTE_DIR = "inits\\";

        public static string SCENARIO_PERSONALIA_FILE = "ScenarioPatient.xml";
        public static string PATIENT_IMAGE_FILE = "PatientImage";
        public static string MENU_FILE_ABC_FULLPATH = string.Empty;
        public static string MENU_FILE_MISC_FULLPATH = string.Empty;
        public static string MENU_FILE_MEDIC_FULLPATH = string.Empty;

        public const string DRUG_HANDLERS_DIR_NAME = "medic_handlers\\";
        public const string AIRWAY_HANDLERS_DIR_NAME = "abc_handlers\\";
        public const string VOCAL_SOUND_HANDLERS_DIR_NAME = "misc_handlers\\";
        public const string GENERIC_HANDLERS_DIR_NAME = "handlers\\";
        /// <summary>
        /// These mirror the const directory names above but are static fields, so they can be
        /// reassigned at run time; ToString on a string returns the same text.
        /// </summary>
        public static string DRUG_HANDLERS_DIR = "medic_handlers\\".ToString();
        public static string AIRWAY_HANDLERS_DIR = "abc_handlers\\".ToString();
        public static string VOCAL_SOUND_HANDLERS_DIR = "misc_handlers\\".ToString();
        public static string GENERIC_HANDLERS_DIR = "handlers\\".ToString();
        public const string MENU_FILE_ABC = "abc.xml";
        public const string MENU_FILE_MISC = "misc.xml";
        public const string MENU_FILE_MEDIC = "medic.xml";
        public const string CTG_SCENARIO_PATTERNS_FILE = "scenarioCTGPatterns.xml";


        public static string SOUNDS_DIR = "";


        public static string SOUNDS_DIR_TEMP = "current_edit\\";


        public static string HANDLER_DIR;

        /// <summary>
        /// The active per-kind handler extensions start on the SimBaby values, matching the
        /// constants that end in _SIMBABY.
        /// </summary>
        public static string DRUG_HANDLER_EXTENSION = ".dhb";
        public static string AIRWAY_HANDLER_EXTENSION = ".ahb";
        public static string VOCAL_SOUND_HANDLER_EXTENSION = ".vhb";
        public static string GENERIC_HANDLER_EXTENSION = ".hnb";
        /// <summary>
        /// Generic handler extension per product; each one equals the GENERIC_HANDLER_EXTENSION
        /// constant with the same product suffix below.
        /// </summary>
        public static string HANDLER_EXTENSION_VALDAVO = ".hne";
        public static string HANDLER_EXTENSION_SIMBABY = ".hnb";
        public static string HANDLER_EXTENSION_SimNewB = ".hnt";
        public static string HANDLER_EXTENSION_AlsIA = ".hna";
        public static string HANDLER_EXTENSION_SIMMOM = ".hnm";
        public static string HANDLER_EXTENSION_SIMJUNIOR = ".hnj";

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


        public static string NEW_ABCHANDLER_NAME = "New ABC Handler";
        public static string NEW_MISCHANDLER_NAME = "New Miscellaneous Handler";
        public static string NEW_MEDHANDLER_NAME = "New Medication Handler";
        public static string NEW_GENERIC_HANDLER_NAME = "New Handler";

        /// <summary>
        /// Starts as the English generic name. initParams overwrites both this field and
        /// NEW_GENERIC_HANDLER_NAME with the translated "newHandlerText".
        /// </summary>
        public static string NEW_HANDLER_NAME = NEW_GENERIC_HANDLER_NAME;

        public static string HANDLER_TYPE_STRING = "GEN";
        public static string MENU_FILE = "medic.xml";
        /// <summary>
        /// Starts equal to the SimBaby generic handler extension, ".hnb".
        /// </summary>
        public static string HANDLER_EXTENSION = HANDLER_EXTENSION_SIMBABY;





        // These are used when loading scenario specific files:
        public static string loadedMenuFile = "";
        /// <summary>
        /// The medic, misc and ABC menu names, the remote ini name, the CTG patterns name and the
        /// two patient file names are relative to GetTempURL(). clearScenarioSpecificData deletes
        /// each non-empty one there and then resets it to empty.
        /// </summary>
        public static string loadedMedicMenuFile = "";
        public static string loadedMiscMenuFile = "";
        public static string loadedABCMenuFile = "";
        public static string loadedRemoteIniFile = "";
        public static string loadedCustomCTGPatternsFile = "";
        public static string TrendEditorPath = string.Empty;
        public static string TrendParamXmlPath = string.Empty;
        public static string loadedPatientDescrFile = string.Empty;
        public static string loadedPatientImageFile = string.Empty;
        /// <summary>
        /// These hold full folder paths that GetTempMediaFolder and GetTempXRayFolder create on
        /// first use. An empty value means no folder has been chosen yet for the current scenario.
        /// </summary>
        public static string loadedMediaTempFolder = string.Empty;       
        public static string loadedXRayFolder = string.Empty;
        /// <summary>
        /// Holds the last value from GetTempNumber; each call overwrites it, and
        /// clearScenarioSpecificData empties it.
        /// </summary>
        public static string loadedTempNumber = string.Empty;

        public const int maxRRSimBaby = 100;
        public static bool isPasting = false;


        /// <summary>
        /// Placeholder list for every AvailableNames field until initParams reads params.ini.
        /// Translate refers to this same array object, not a copy.
        /// </summary>
        public static string[] DefaultStrings = { "No text" };

        public static string[] Translate = DefaultStrings;

        //PSet

        public static AvailableNames Rhythm = new AvailableNames(DefaultStrings, null);
        /// <summary>
        /// The placeholders are built with a null resource manager. initParams replaces each list
        /// named in the ini file with one bound to translateResource; lists the file doesn't name
        /// keep the placeholder.
        /// </summary>
        public static AvailableNames QRSType = new AvailableNames(DefaultStrings, null);
        public static AvailableNames Complex = new AvailableNames(DefaultStrings, null);
        public static AvailableNames PatTyp = new AvailableNames(DefaultStrings, null);

        //DEvent

        public static AvailableNames DefaultMisc = new AvailableNames(DefaultStrings, null);
        public static AvailableNames DefaultMedication = new AvailableNames(DefaultStrings, null);

        //ABC

        public static AvailableNames DefaultABC = new AvailableNames(DefaultStrings, null);

        //OtherEvent

        public static AvailableNames Sounds = new AvailableNames(DefaultStrings, null);

        //Enc

        public static string ENCODING_STR = "cp1252";

        /// <summary>
        /// ENCODING_STR and ENCODING both name code page 1252; keep them in step.
        /// </summary>
        public static int ENCODING = 1252;

        /// <summary>
        /// the path to the directory that this program is running in.
        /// </summary>
        public static string CodeBase = "";

        public static string UserBase = "";

        public static string UserDataFolder = "";

        public static string UserDataCommonFolder = "";

        /// <summary>
        /// AppDataFolder starts empty and is not assigned in this class. GetTempURL prefixes it as
        /// is, so it must end in a directory separator; while it is empty, the temp folder is
        /// relative to the working directory.
        /// </summary>
        public static string AppDataFolder = "";

        /// <summary>
        /// Primary image resource. resImages falls back to imageResource2 when a name is not found
        /// here. initParams recreates this manager, myResource and translateResource.
        /// </summary>
        private static System.Resources.ResourceManager imageResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myTreeViewImages2", Assembly.GetExecutingAssembly());

        private static System.Resources.ResourceManager imageResource2 = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.images", Assembly.GetExecutingAssembly());

        public  System.Resources.ResourceManager rm;

        /// <summary>
        /// Translation table for the current UI culture. resTranslate reads it first, and
        /// initParams passes it to each AvailableNames list it builds.
        /// </summary>
        private static System.Resources.ResourceManager translateResource = translateResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.translate", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Second lookup source: resTranslate falls back to it, and resNoTranslate reads only from
        /// it, with the invariant culture.
        /// </summary>
        private static System.Resources.ResourceManager myResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", Assembly.GetExecutingAssembly());
        
        private static System.IO.StreamWriter file = null;
        private static bool fileOpened = false;

        public static string HELP_PATH = @"Scenario\ScenEditHelp.swf";
        public static string HELP_PATH_MENU = @"EditMenu\EditMenuHelp.swf";
        public static string HANDLER_HELP_PATH = @"Handler\HandlerEditHelp.swf";
        public static string HELP_FILE_VIEWER = "SwfPlayer.exe"; 

        /// <summary>
        /// One ECG options loader per product plus the active ECGLoader; none of them is assigned
        /// in this class.
        /// </summary>
        public static ECGOptionsLoader ValdaVoECGLoader;
        public static ECGOptionsLoader SimBabyECGLoader;
        public static ECGOptionsLoader SimNewBECGLoader;
        public static ECGOptionsLoader AlsIABECGLoader;
        public static ECGOptionsLoader SimMomECGLoader;
        public static ECGOptionsLoader SimJuniorECGLoader;
        public static ECGOptionsLoader ECGLoader;

        /// <summary>
        /// Customize path to profiles
        /// </summary>
        public const string monitorLayoutFolder = "profiles\\";

        public const string RADIOLOGY_DIR = "X-ray\\";
        public const string OTHER_DIR = "Media\\";
        public const string LABS_DIR = "Labs\\";
        public const string ZIPFILE_XRAY_DIR = "XRay\\"; //Directory in the zip file containing X-rays
        public const string VOCAL_SOUNDS_DIR = "vocal_sounds\\";   //Directory in the zip file containing sounds
        /// <summary>
        /// Subfolder of AppDataFolder that GetTempURL creates and returns.
        /// </summary>
        public const string TEMP_URL = "tempScenarioFiles\\";

        public static string RADIOLOGY_LAST_DIR=string.Empty, OTHER_LAST_DIR = string.Empty, LABS_LAST_DIR = string.Empty;
        
        public const string XRAY_EXTENSION = ".jpg";
        public const string TREND_EXTENSION = ".tnd";
        
        public const string DEFAULT_FILENAME = "Default";
        public const string BACKUPFILENAME_POSTFIX = "_OLD";

        public const string REPORT_TCL = "report\\";
        public const string REPORT_URL = "report\\";
        public const string TCL = "TCLResp";

        /// <summary>
        /// Threshold for dbPriOut: a message is printed when its priority is 3 or lower. Every call
        /// in this class passes 1 or 3, so all of them print; a threshold of 0 would silence them
        /// all.
        /// </summary>
        private const int DEBUG_PRIORITY_LEVEL = 3;

        /// <summary>
        /// initParams reads this file relative to CodeBase.
        /// </summary>
        public const string PARAMETER_URL = "inits\\params.ini";
        public const string ParameterLimitsXMLPath = "inits\\ParameterLimits.xml";

        #endregion

        #region Methods
        private static string[] readArray(StreamReader sr, string fullpath)
        {
            try
            {
                // A count of zero or less runs the loop no times and returns an empty array.
                int num = Int32.Parse(sr.ReadLine().Trim());
                ArrayList al = new ArrayList();
                for (int count = 0; count < num; count++)
                {
                    string toRead = sr.ReadLine();
                    char[] charsToTrim = { '\"' };
                    if (toRead.StartsWith("\""))
                    {
                        toRead = toRead.TrimStart(charsToTrim);
                    }
                    if (toRead.EndsWith("\""))
                    {
                        toRead = toRead.TrimEnd(charsToTrim);
                    }
                    al.Add(toRead);
                }

                string[] toReturn = new string[al.Count];
                for (int i = 0; i < al.Count; i++)
                {
                    toReturn[i] = (string)al[i];
                }
                return toReturn;
            }
            catch (Exception e)
            {
                e.ToString();
                // Any failure is reported as an IOException that names the file, and the original
                // exception is dropped. Examples are a non-numeric count, or the stream ending
                // early, where ReadLine returns null and the next Trim or StartsWith throws.
                throw new IOException("Corrupt file : " + fullpath);
            }
        }

        /// <summary>
        /// Startup routine, where order matters. setCodeBase runs first because the TrendEdit paths
        /// and the ini path are built from CodeBase. The resource managers are rebuilt before
        /// resTranslate is used for the handler name and the error messages. Reading params.ini
        /// comes last, so any I/O or format problem surfaces as an IOException.
        /// </summary>
        public static void initParams()
        {
            Params.setCodeBase();

            // The ".." segment makes these paths resolve to a TrendEdit folder beside the
            // program's own folder.
            TrendParamXmlPath = Path.Combine(CodeBase, "..\\TrendEdit\\TrendParamValdaVo.xml");
            TrendEditorPath = Path.Combine(CodeBase, "..\\TrendEdit\\TrendEditor.exe");

            // The SimMom and SimJunior modes use the ValdaVo host executable. The remaining
            // mode, AlsIA, falls through to the final branch.
            if (RuntimeModeController.IsValdaVoMode())
            {
                HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";
            }
            else if (RuntimeModeController.IsSimBabyMode())
            {
                HOST_EXECUTABLE_FILENAME = "BabyHost.exe";
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                HOST_EXECUTABLE_FILENAME = "SimNewBHost.exe";
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                HOST_EXECUTABLE_FILENAME = "Hs3kHost.exe";
            }
            else
            {
                HOST_EXECUTABLE_FILENAME = HOST_EXECUTABLE_FILENAME_AlsIA;
            }
            
            imageResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myTreeViewImages2", Assembly.GetExecutingAssembly());
            myResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", Assembly.GetExecutingAssembly());
            translateResource = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.translate", Assembly.GetExecutingAssembly());
            
            // Chained assignment: both fields receive the translated text, or the key itself when
            // no resource has it.
            NEW_HANDLER_NAME = NEW_GENERIC_HANDLER_NAME = resTranslate("newHandlerText");

            Params.dbPriOut("Additional resources initialized.", DEBUG_PRIORITY_LEVEL);

            //Read in the parameters from the ini file:
            string fullpath = Params.CodeBase + PARAMETER_URL;
            StreamReader sr = null;
            try
            {
                Params.dbPriOut("looking for file " + fullpath, DEBUG_PRIORITY_LEVEL);
                // Open failures become translated messages. DirectoryNotFoundException has to be
                // caught first because it derives from IOException. A missing file ends in the
                // second handler, since FileNotFoundException is also an IOException.
                sr = new StreamReader(File.OpenRead(fullpath));
                Params.dbPriOut("   File found.", DEBUG_PRIORITY_LEVEL);
            }
            catch (System.IO.DirectoryNotFoundException dirEx)
            {
                dirEx.ToString();
                Params.dbPriOut("   Path invalid", DEBUG_PRIORITY_LEVEL);
                throw new IOException(Params.resTranslate("InvalidFilePathText"));
            }
            catch (System.IO.IOException e)
            {
                e.ToString();
                throw new IOException(Params.resTranslate("UnableOpenFileText"));
            }
            string origLine = "";
            try
            {
                // Key lines are matched by prefix. Each match calls readArray, which consumes the
                // count and the items, so the loop resumes after the list. Lines that match no key
                // are skipped. If a key appears twice, the later list replaces the earlier one.
                // Because matching is by prefix, a line starting DefaultMedication also selects
                // the DefaultMedic branch.
                while ((origLine = sr.ReadLine()) != null)
                {
                    if (origLine.StartsWith("Patient"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        PatTyp = new AvailableNames(vals, translateResource);
                    }
                    if (origLine.StartsWith("Rhythm"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        Rhythm = new AvailableNames(vals, translateResource);

                    }
                    else if (origLine.StartsWith("QRSType"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        QRSType = new AvailableNames(vals, translateResource);
                    }
                    else if (origLine.StartsWith("Complex"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        Complex = new AvailableNames(vals, translateResource);
                    }
                    else if (origLine.StartsWith("DefaultABC"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        DefaultABC = new AvailableNames(vals, translateResource);
                    }
                    else if (origLine.StartsWith("DefaultMisc"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        DefaultMisc = new AvailableNames(vals, translateResource);
                    }
                    else if (origLine.StartsWith("DefaultMedic"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        DefaultMedication = new AvailableNames(vals, translateResource);
                    }
                    else if (origLine.StartsWith("Sounds"))
                    {
                        string[] vals = readArray(sr, fullpath);
                        Sounds = new AvailableNames(vals, translateResource);
                    }
                }
            }
            catch(System.Exception except)
            {
            	except.ToString();
                // Errors from readArray or from building an AvailableNames list are rethrown as
                // IOException keeping only the message. The finally block closes the reader
                // whether or not an error occurred.
                throw new IOException(except.Message);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }
        /// <summary>
        /// looks up the current directory for the running process as uri and converts
        /// to use the Path.DirectorySeparatorChar (which is different on different OSs)
        /// the path are written into the field CodeBase
        /// </summary>
        private static void setCodeBase()
        {
            // Get directory for the executing process
            string returnPath = "";
            returnPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            if (returnPath.StartsWith(@"file:\"))
            {
                returnPath = returnPath.Substring(6);
            }
            else if (returnPath.StartsWith(@"file://"))
            {
                returnPath = returnPath.Substring(7);
            }
            returnPath.Replace('\\', Path.DirectorySeparatorChar);
            returnPath.Replace('/', Path.DirectorySeparatorChar);
            // The trailing separator lets callers append relative names directly, for example
            // C:\App\ plus inits\params.ini.
            returnPath += Path.DirectorySeparatorChar;

            CodeBase = returnPath;
        }

        /// <summary>
        /// Looks the name up in the tree-view image resource, then in the general image resource,
        /// and returns null when neither one has it.
        /// </summary>
        public static object resImages(string name)
        {

            System.Object newObject = imageResource.GetObject(name);

            if (newObject == null)
            {
                return imageResource2.GetObject(name);
            }

            return newObject;
        }

        /// <summary>
        /// Lookup order is the translate resource for the current UI culture, then myResource when
        /// that gives null or empty, then the key itself. An empty string from myResource is
        /// returned as is. Resource text may hold a literal backslash-n or backslash-t, which
        /// becomes a real newline or tab, so A\nB displays on two lines.
        /// </summary>
        public static string resTranslate(string name)
        {
            string translStr = translateResource.GetString(name);
            if (translStr == null || translStr.Equals(""))
            {
                string translStr2 = myResource.GetString(name);
                if (translStr2 != null)
                {
                    translStr = translStr2;
                }
                else { 
                    translStr = name; 
                }

            }
            return translStr.Replace("\\n",System.Environment.NewLine).Replace("\\t","\t");
        }

        /// <summary>
        /// Reads only myResource, with the invariant culture, so the neutral text comes back
        /// whatever the UI language. A missing key returns the key itself, with the same newline
        /// and tab unescaping as resTranslate.
        /// </summary>
        public static string resNoTranslate(string name)
        {
            string translStr = myResource.GetString(name, System.Globalization.CultureInfo.InvariantCulture);

            if (translStr == null)
            {
                translStr = name;
            }


            return translStr.Replace("\\n", System.Environment.NewLine).Replace("\\t", "\t");
        }

        public static bool isAscii(string testString)
        {
            Encoding ascii = Encoding.ASCII;
            // Convert the string into a byte[].
            byte[] asciiBytes = ascii.GetBytes(testString);
            // Converting the byte[] into a char[]

            char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
            ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
            string asciiString = new string(asciiChars);
            return true;
        }

        /// <summary>
        /// Records the element being edited in the LAST_DIALOG_SHOWN fields. Each null is replaced
        /// by a single space, so later readers of these fields get non-null text.
        /// </summary>
        public static void saveStateForUndo(ScenarioElement se)
        {
            LAST_DIALOG_SHOWN_TYPE = se.Name;
            LAST_DIALOG_SHOWN_ATTRIBUTES = se.getAttributes();
            LAST_DIALOG_SHOWN_CODE = se.getAssociatedCode();
            LAST_DIALOG_SHOWN_ID = se.getIdentification();
            if (LAST_DIALOG_SHOWN_ATTRIBUTES == null)
            {
                LAST_DIALOG_SHOWN_ATTRIBUTES = " ";
            }
            if (LAST_DIALOG_SHOWN_CODE == null)
            {
                LAST_DIALOG_SHOWN_CODE = " ";
            }
            if (LAST_DIALOG_SHOWN_ID == null)
            {
                LAST_DIALOG_SHOWN_ID = " ";
            }
            if (LAST_DIALOG_SHOWN_TYPE == null)
            {
                LAST_DIALOG_SHOWN_TYPE = " ";
            }
        }

        /// <summary>
        /// Canvas overload: copies the four output values as they are, without the null-to-space
        /// substitution of the ScenarioElement overload.
        /// </summary>
        public static void saveStateForUndo(MyCanvas mc)
        {
            LAST_DIALOG_SHOWN_ATTRIBUTES = mc.OutputAttr;
            LAST_DIALOG_SHOWN_ID = mc.OutputText;
            LAST_DIALOG_SHOWN_CODE = mc.OutputCode;
            LAST_DIALOG_SHOWN_TYPE = mc.OutputType;
        }

        public static void log(String message)
        {
        }

        /// <summary>
        /// Clears the open flag first, then closes the writer if one exists; any error from Close
        /// is swallowed.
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

        public static void dbPriOut(String s, int pri)
        {
            if (pri <= DEBUG_PRIORITY_LEVEL)
                Console.WriteLine(s);
        }

        /// <summary>
        /// Creates the temp folder on each call if it is missing, so callers can assume it exists.
        /// The returned path is plain concatenation ending in a backslash.
        /// </summary>
        public static string GetTempURL()
        {
            if (!System.IO.Directory.Exists(AppDataFolder + Params.TEMP_URL))
            {
                System.IO.Directory.CreateDirectory(AppDataFolder + Params.TEMP_URL);
            }
            return (AppDataFolder + Params.TEMP_URL);
        }

        /// <summary>
        /// The folder name is chosen once per scenario and reused until clearScenarioSpecificData
        /// empties loadedMediaTempFolder. The directory is recreated if it has been deleted in the
        /// meantime. Example: with AppDataFolder C:\Data\ and number 123, the path is
        /// C:\Data\tempScenarioFiles\MediaFiles123\.
        /// </summary>
        public static string GetTempMediaFolder()
        {
            //Unique folder name in the temp directory: foldername contains the current time in milliseconds
            if (loadedMediaTempFolder.Equals( string.Empty))
                loadedMediaTempFolder = GetTempURL() + "MediaFiles" + GetTempNumber() + System.IO.Path.DirectorySeparatorChar; 
            if (!System.IO.Directory.Exists(loadedMediaTempFolder))
            {
                System.IO.Directory.CreateDirectory(loadedMediaTempFolder);
            }
            return loadedMediaTempFolder;
        }

        /// <summary>
        /// Same pattern as the media folder, with the prefix XRays. It calls GetTempNumber
        /// separately, so the two folders can carry different numbers.
        /// </summary>
        public static string GetTempXRayFolder()
        {
            //Unique folder name in the temp directory: foldername contains the current time in milliseconds
            if (loadedXRayFolder.Equals(string.Empty))
                loadedXRayFolder =  GetTempURL() + "XRays" + GetTempNumber() + System.IO.Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(loadedXRayFolder))
            {
                System.IO.Directory.CreateDirectory(loadedXRayFolder);
            }
            return loadedXRayFolder;
        }

        /// <summary>
        /// The number is the UTC tick count turned into whole milliseconds, at 10,000 ticks per
        /// millisecond; for example, 123456789 ticks give 12345. Calls within the same millisecond
        /// return the same number.
        /// </summary>
        public static string GetTempNumber()
        {
            //Numbering for unique folder names
            System.TimeSpan span = new System.TimeSpan(System.DateTime.UtcNow.Ticks);

            //Using milliseconds as a unique number for the current temp media folder
            double timestep = span.TotalMilliseconds;
            long tempTimestep = (long)timestep;
            loadedTempNumber = tempTimestep.ToString();
            return tempTimestep.ToString();
        }


        public static void clearScenarioSpecificData()
        {
            loadedTempNumber = "";
         
            /**
             * Try to clean up the temp folder by removing files which are not to be used anymore.
             */
           
            try
            {
                // All deletions share one try block, so the first one that throws skips the rest.
                // Directory.Delete throws for a missing folder, while File.Delete does not throw
                // for a missing file. Each file deletion also calls GetTempURL, which recreates
                // the temp folder if it is absent.
                if (!loadedMediaTempFolder.Equals(string.Empty)) System.IO.Directory.Delete(loadedMediaTempFolder, true);
                if (!loadedXRayFolder.Equals(string.Empty)) System.IO.Directory.Delete(loadedXRayFolder, true);
                if (!loadedMiscMenuFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedMiscMenuFile);
                if (!loadedMedicMenuFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedMedicMenuFile);
                if (!loadedABCMenuFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedABCMenuFile);
                if (!loadedRemoteIniFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedRemoteIniFile);
                if (!loadedPatientDescrFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedPatientDescrFile);
                if (!loadedCustomCTGPatternsFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedCustomCTGPatternsFile);
                if (!loadedPatientImageFile.Equals(string.Empty)) System.IO.File.Delete(GetTempURL() + loadedPatientImageFile);
                Params.dbPriOut("Removed temporary files. ", Params.DEBUG_PRIORITY_LEVEL);
             }
            catch(System.Exception e)
            {
                 Params.dbPriOut("Couldn't remove temporary files completely. " + e.Message, Params.DEBUG_PRIORITY_LEVEL);
            }
            finally
            {
                // Runs whether or not the deletions succeeded. Emptying these names makes the next
                // GetTempMediaFolder or GetTempXRayFolder call pick a fresh, newly numbered
                // folder.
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
                    // The file manager's tables of used X-ray and media files are cleared for the
                    // next scenario. Errors here are printed at priority 1 and swallowed, so this
                    // method does not pass them on.
                    ExternalFileManager fm = ExternalFileManager.get();
                    fm.UsedXRayFileTable.Clear();
                    fm.UsedMediaFileTable.Clear();
                }
                catch (Exception e)
                {
                    Params.dbPriOut(e.Message, 1);
                }
            }
        }


        /// <summary>
        /// An instance carries only the rm field; all other state is static.
        /// </summary>
        public Params()
        { }

        #endregion

    }
}
