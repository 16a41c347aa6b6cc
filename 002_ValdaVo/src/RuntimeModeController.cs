/*
 * Holds the program-wide model mode and handler mode in static fields and pushes the matching
 * settings into the shared Params fields. setRunningMode records the model. It rewrites the user,
 * sound and trend-parameter paths by swapping model names, and picks the model's ECG loader,
 * scenario version string and four handler file extensions. It then calls setHandlerMode with the
 * handler mode already held, so the active handler extension, folder and new-handler name follow
 * the new model. setHandlerMode can also be called alone, but it reads the running mode to label
 * the new handler name. A separate major/minor scenario version can be read or overwritten.
 */
using System;

namespace ValdaVo
{
    public class RuntimeModeController
    {
        /// <summary>
        /// Major and minor parts of a scenario version, 3 and 31 until SetScenarioVersion replaces
        /// them; no other method in this class reads them.
        /// </summary>
        private static int ScenarioVersionMajor = 3;
        private static int ScenarioVersionMinor = 31;

        /// <summary>
        /// Overwrites both parts together with no range check, so negative or any other values are
        /// kept exactly as given.
        /// </summary>
        public static void SetScenarioVersion(int major, int minor)
        {
            ScenarioVersionMajor = major;
            ScenarioVersionMinor = minor;
        }

        public static int CurrentScenarioVersionMajor()
        {
            return ScenarioVersionMajor;
        }

        public static int CurrentScenarioVersionMinor()
        {
            return ScenarioVersionMinor;
        }

        /// <summary>
        /// setRunningMode has one branch for each of these six models.
        /// </summary>
        public enum RuntimeMode { VALDAVO, SIMBABY, SimNewB, AlsIA, SIMMOM, SIMJUNIOR };
        /// <summary>
        /// NONE has no branch of its own in setHandlerMode and is handled there exactly like
        /// GENERIC.
        /// </summary>
        public enum HandlerModes { ABC, MED, MISC, GENERIC, NONE };

        /// <summary>
        /// Starting modes. Nothing here pushes these defaults into Params, so Params keeps its own
        /// starting values until setRunningMode or setHandlerMode is first called.
        /// </summary>
        private static RuntimeMode RunningMode = RuntimeMode.VALDAVO;
        private static HandlerModes HandlerMode = HandlerModes.NONE;

        /// <summary>
        /// Private and empty because every member is static; the class is used only through its
        /// static methods.
        /// </summary>
        private RuntimeModeController()
        {
            // No instantiation allowed
        }

        public static bool IsValdaVoMode()
        {
            return RunningMode == RuntimeMode.VALDAVO;
        }

        public static bool IsSimBabyMode()
        {
            return RunningMode == RuntimeMode.SIMBABY;
        }

        public static bool IsSimNewBMode()
        {
            return RunningMode == RuntimeMode.SimNewB;
        }

        public static bool IsAlsIAMode()
        {
            return RunningMode == RuntimeMode.AlsIA;
        }
        /// <summary>
        /// True for AlsIA, SimJunior and SimMom; false for ValdaVo, SimBaby and SimNewB.
        /// </summary>
        public static bool IsAlsBased()
        {
            if (RunningMode == RuntimeMode.AlsIA ||
                RunningMode == RuntimeMode.SIMJUNIOR ||
                RunningMode == RuntimeMode.SIMMOM) 
                return true;
            else
                return false;
            
        }

        public static bool IsSimMomMode()
        {
            return RunningMode == RuntimeMode.SIMMOM;
        }

        public static bool IsSimJuniorMode()
        {
            return RunningMode == RuntimeMode.SIMJUNIOR;
        }

        public static bool IsABCHandler()
        {
            return HandlerMode == HandlerModes.ABC;
        }

        public static bool IsMedicHandler()
        {
            return HandlerMode == HandlerModes.MED;
        }

        public static bool IsMiscHandler()
        {
            return HandlerMode == HandlerModes.MISC;
        }

        public static bool IsGenericHandler()
        {
            return HandlerMode == HandlerModes.GENERIC;
        }

        /// <summary>
        /// Returns false in every mode; it reads neither stored mode.
        /// </summary>
        public static bool IsScenarioMode()
        {
            return false;
        }

        /// <summary>
        /// Rewrites each known model name found in the four Params path strings into newString, so
        /// a path built for any model points at the matching place for the chosen one.
        /// String.Replace matches ordinally and case-sensitively, so a lower-case "simbaby" in a
        /// path stays untouched.
        /// </summary>
        private static void ReplaceUserBaseStrings(string newString)
        {
            // Only the six names spelled exactly as setRunningMode passes them get through.
            // Anything else throws ArgumentException before any path field is touched, so a
            // rejected call leaves all four paths unchanged. A null newString fails on the first
            // Equals call instead.
            if (!newString.Equals("ValdaVo") && !newString.Equals("SimNewB") && !newString.Equals("SimBaby") && !newString.Equals("SimMom") && !newString.Equals("AlsIA") && !newString.Equals("SimJunior"))
            {
                throw new System.ArgumentException("newString does not match any known manikin types.");
            }

            // Each block swaps one old model name for the new one in the four path fields,
            // skipping the block for the new name itself. Switching to SimMom turns a path segment
            // "ValdaVo" into "SimMom" and leaves "SimMom" alone.
            if (!newString.Equals("SimBaby"))
            {
                Params.UserBase = Params.UserBase.Replace("SimBaby", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("SimBaby", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("SimBaby", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", newString);
            }
            if (!newString.Equals("ValdaVo"))
            {
                Params.UserBase = Params.UserBase.Replace("ValdaVo", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("ValdaVo", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("ValdaVo", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", newString);
            }
            if (!newString.Equals("SimNewB"))
            {
                Params.UserBase = Params.UserBase.Replace("SimNewB", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("SimNewB", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("SimNewB", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimNewB", newString);
            }
            if (!newString.Equals("SimMom"))
            {
                Params.UserBase = Params.UserBase.Replace("SimMom", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("SimMom", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("SimMom", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", newString);
            }
            if (!newString.Equals("SimJunior"))
            {
                Params.UserBase = Params.UserBase.Replace("SimJunior", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("SimJunior", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("SimJunior", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", newString);
            }
            if (!newString.Equals("AlsIA"))
            {
                Params.UserBase = Params.UserBase.Replace("AlsIA", newString);
                Params.SOUNDS_DIR = Params.SOUNDS_DIR.Replace("AlsIA", newString);
                Params.SOUNDS_DIR_TEMP = Params.SOUNDS_DIR_TEMP.Replace("AlsIA", newString);
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("AlsIA", newString);
            }
        }

        /// <summary>
        /// Stores the model before anything else because setHandlerMode, called near the end, reads
        /// it through the Is...Mode checks to pick the label for the new handler name.
        /// </summary>
        public static void setRunningMode(RuntimeMode _mode)
        {
            RunningMode = _mode;
            // Each branch sets the same group of Params fields from model-specific values. The
            // extensions combine a kind prefix (ah, vh, dh or hn) with one letter per model.
            // SimMom, for example, gives ".ahm", ".vhm", ".dhm" and ".hnm", and ValdaVo's generic
            // ".hne" is the one that differs from its other "n" endings.
            if (_mode == RuntimeMode.SIMBABY)
            {
               
                // Path swapping runs first in each branch; none of the later assignments in the
                // branch read those paths.
                ReplaceUserBaseStrings("SimBaby");

                Params.ECGLoader = Params.SimBabyECGLoader;
                // The result of resTranslate for the key "newScenarioText", with the model name
                // appended in parentheses.
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimBaby)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMBABY;
                Params.AIRWAY_HANDLER_EXTENSION = ".ahb";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhb";
                Params.DRUG_HANDLER_EXTENSION = ".dhb";
                Params.GENERIC_HANDLER_EXTENSION = ".hnb";
            }
            else if (_mode == RuntimeMode.SimNewB)
            {
                ReplaceUserBaseStrings("SimNewB");
                
                Params.ECGLoader = Params.SimNewBECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimNewB)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SimNewB;
                Params.AIRWAY_HANDLER_EXTENSION = ".aht";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vht";
                Params.DRUG_HANDLER_EXTENSION = ".dht";
                Params.GENERIC_HANDLER_EXTENSION = ".hnt";
            }
            else if (_mode == RuntimeMode.VALDAVO)
            {
                ReplaceUserBaseStrings("ValdaVo");

                Params.ECGLoader = Params.ValdaVoECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (ValdaVo)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_VALDAVO;
                Params.AIRWAY_HANDLER_EXTENSION = ".ahn";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhn";
                Params.DRUG_HANDLER_EXTENSION = ".dhn";
                Params.GENERIC_HANDLER_EXTENSION = ".hne";
            }
            else if (_mode == RuntimeMode.AlsIA)
            {
                ReplaceUserBaseStrings("AlsIA");
                Params.ECGLoader = Params.AlsIABECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (AlsIA)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_AlsIA;
                Params.AIRWAY_HANDLER_EXTENSION = ".aha";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vha";
                Params.DRUG_HANDLER_EXTENSION = ".dha";
                Params.GENERIC_HANDLER_EXTENSION = ".hna";
            }
            else if (_mode == RuntimeMode.SIMMOM)
            {
                ReplaceUserBaseStrings("SimMom");

                Params.ECGLoader = Params.SimMomECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimMom)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMMOM;
                Params.AIRWAY_HANDLER_EXTENSION = ".ahm";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhm";
                Params.DRUG_HANDLER_EXTENSION = ".dhm";
                Params.GENERIC_HANDLER_EXTENSION = ".hnm";
            }
            else if (_mode == RuntimeMode.SIMJUNIOR)
            {
                ReplaceUserBaseStrings("SimJunior");

                Params.ECGLoader = Params.SimJuniorECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimJunior)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMJUNIOR;
                Params.AIRWAY_HANDLER_EXTENSION = ".ahj";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhj";
                Params.DRUG_HANDLER_EXTENSION = ".dhj";
                Params.GENERIC_HANDLER_EXTENSION = ".hnj";
            }
            // Re-applies the handler mode already held, after this method has set the four model
            // extensions, so the active and per-model handler extensions match the new model. For
            // example, switching from SimBaby to SimNewB while in ABC mode changes
            // HANDLER_EXTENSION from ".ahb" to ".aht".
            setHandlerMode(HandlerMode);
            // Called last with the new mode, once all the Params fields above have been set.
            SimStoreHelper.InitDeviceId(_mode);
         }

        /// <summary>
        /// Sets one extension per model for the chosen handler kind. It then copies the current
        /// model's extension, the kind's folder and its new-handler base name into the active
        /// HANDLER_* fields.
        /// </summary>
        public static void setHandlerMode(HandlerModes _mode)
        {
            HandlerMode = _mode;
            if (_mode == HandlerModes.ABC)
            {
                // The airway kind's per-model extensions all start with "ah", matching what
                // setRunningMode puts in AIRWAY_HANDLER_EXTENSION.
                Params.MENU_FILE = Params.MENU_FILE_ABC_FULLPATH;
                Params.HANDLER_EXTENSION_VALDAVO = ".ahn";
                Params.HANDLER_EXTENSION_SIMBABY = ".ahb";
                Params.HANDLER_EXTENSION_SimNewB = ".aht";
                Params.HANDLER_EXTENSION_AlsIA = ".aha";
                Params.HANDLER_EXTENSION_SIMMOM = ".ahm";
                Params.HANDLER_EXTENSION_SIMJUNIOR = ".ahj";
                
                // Copies the value set by the latest setRunningMode, so the current model's
                // extension is only picked up if that method ran first.
                Params.HANDLER_EXTENSION = Params.AIRWAY_HANDLER_EXTENSION;
                Params.HANDLER_DIR = Params.AIRWAY_HANDLERS_DIR;
                Params.NEW_HANDLER_NAME = Params.NEW_ABCHANDLER_NAME;
            }
            else if (_mode == HandlerModes.MED)
            {
                // MED pairs with the drug extensions, which all start with "dh".
                Params.MENU_FILE = Params.MENU_FILE_MEDIC_FULLPATH;
                Params.HANDLER_EXTENSION_VALDAVO = ".dhn";
                Params.HANDLER_EXTENSION_SIMBABY = ".dhb";
                Params.HANDLER_EXTENSION_SimNewB = ".dht";
                Params.HANDLER_EXTENSION_AlsIA = ".dha";
                Params.HANDLER_EXTENSION_SIMMOM = ".dhm";
                Params.HANDLER_EXTENSION_SIMJUNIOR = ".dhj";

                Params.HANDLER_EXTENSION = Params.DRUG_HANDLER_EXTENSION;
                Params.HANDLER_DIR = Params.DRUG_HANDLERS_DIR;
                Params.NEW_HANDLER_NAME = Params.NEW_MEDHANDLER_NAME;
            }
            else if (_mode == HandlerModes.MISC)
            {
                // MISC pairs with the vocal sound extensions, which all start with "vh".
                Params.MENU_FILE = Params.MENU_FILE_MISC_FULLPATH;
                
                Params.HANDLER_EXTENSION_VALDAVO = ".vhn";
				Params.HANDLER_EXTENSION_SIMBABY = ".vhb";
				Params.HANDLER_EXTENSION_SimNewB = ".vht";
                Params.HANDLER_EXTENSION_AlsIA = ".vha";
                Params.HANDLER_EXTENSION_SIMMOM = ".vhm";
                Params.HANDLER_EXTENSION_SIMJUNIOR = ".vhj";

                Params.HANDLER_EXTENSION = Params.VOCAL_SOUND_HANDLER_EXTENSION;
                Params.HANDLER_DIR = Params.VOCAL_SOUND_HANDLERS_DIR;
                Params.NEW_HANDLER_NAME = Params.NEW_MISCHANDLER_NAME;
            }
            else
            {
                // Reached for both GENERIC and NONE. Unlike the other branches, this one leaves
                // MENU_FILE at whatever value it held before.
                Params.HANDLER_EXTENSION_VALDAVO = ".hne";
                Params.HANDLER_EXTENSION_SIMBABY = ".hnb";
                Params.HANDLER_EXTENSION_SimNewB = ".hnt";
                Params.HANDLER_EXTENSION_AlsIA = ".hna";
                Params.HANDLER_EXTENSION_SIMMOM = ".hnm";
                Params.HANDLER_EXTENSION_SIMJUNIOR = ".hnj";
                
                Params.HANDLER_EXTENSION = Params.GENERIC_HANDLER_EXTENSION;
                Params.HANDLER_DIR = Params.GENERIC_HANDLERS_DIR;
                Params.NEW_HANDLER_NAME = Params.NEW_GENERIC_HANDLER_NAME;
            }

			// The label comes from RunningMode, and SimBaby is the only mode left for the final
			// else. AlsIA gets " (ALS IA)" here, unlike the " (AlsIA)" used in NEWSCENARIO_NAME.
			string MODE_STR = "";
			if (IsValdaVoMode())
				MODE_STR = " (ValdaVo)";
			else if(IsSimNewBMode())
				MODE_STR = " (SimNewB)";
			else if (IsAlsIAMode())
				MODE_STR = " (ALS IA)";
			else if (IsSimMomMode())
				MODE_STR = " (SimMom)";
			else if (IsSimJuniorMode())
				MODE_STR = " (SimJunior)";
			else
				MODE_STR = " (SimBaby)";

			// Every branch above has just reset NEW_HANDLER_NAME from a base name, so repeated
			// calls do not stack labels as long as those base fields hold none. For example, MED
			// in SimMom mode yields NEW_MEDHANDLER_NAME + " (SimMom)".
			Params.NEW_HANDLER_NAME += MODE_STR;
        }
    }
}
