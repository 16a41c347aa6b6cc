/*
 * Keeps the program's running model and handler mode in static fields and answers queries about
 * them for the rest of the program. setRunningMode stores the chosen model and then rewrites the
 * shared Params settings to that model's values: user and trend paths, scenario type, file names
 * and extensions, ECG loader and version string. After that it resets the handler directory and
 * passes the mode to SimStoreHelper.InitDeviceId. The scenario version and the handler mode are
 * stored separately, and setRunningMode does not touch either. Any Params value that depends on
 * the model is written only by setRunningMode, so it should be called before those values are
 * read.
 */
using System;

namespace ValdaVo {
	public class RuntimeModeController {
		/// <summary>
		/// Each value is matched by one Is*Mode query and by one branch of setRunningMode. A value
		/// with no branch still changes RunningMode, but the Params settings keep the previous
		/// model's values.
		/// </summary>
		public enum RuntimeMode { VALDAVO, SIMBABY, SimNewB, AlsIA, SIMMOM, SIMJUNIOR };
		/// <summary>
		/// ABC, MED and MISC each have their own Is*Handler query. NONE has no handler query and is
		/// reported by IsScenarioMode instead.
		/// </summary>
		public enum HandlerModes { ABC, MED, MISC, NONE };

		/// <summary>
		/// Both parts of the scenario version read 0 until SetScenarioVersion is called.
		/// setRunningMode never changes them.
		/// </summary>
		private static int ScenarioVersionMajor = 0;
		private static int ScenarioVersionMinor = 0;

		/// <summary>
		/// Defaults to VALDAVO, so until setRunningMode is called the Is*Mode queries report ValdaVo
		/// while the Params paths and extensions keep whatever values they were initialised with.
		/// </summary>
		private static RuntimeMode RunningMode = RuntimeMode.VALDAVO;
		/// <summary>
		/// Defaults to NONE, so IsScenarioMode reports true and every Is*Handler query reports
		/// false until setHandlerMode picks a handler.
		/// </summary>
		private static HandlerModes HandlerMode = HandlerModes.NONE;

		/// <summary>
		/// The constructor is private because the class is used only through its static members.
		/// Its static state is shared by every caller in the process.
		/// </summary>
		private RuntimeModeController() {
		}

		/// <summary>
		/// Stores both numbers exactly as given, with no range checks. Negative or very large
		/// values are kept and returned unchanged.
		/// </summary>
		public static void SetScenarioVersion(int major, int minor) {
			ScenarioVersionMajor = major;
			ScenarioVersionMinor = minor;
		}

		public static int CurrentScenarioVersionMajor() {
			return ScenarioVersionMajor;
		}

		public static int CurrentScenarioVersionMinor() {
			return ScenarioVersionMinor;
		}

		public static bool IsValdaVoMode() {
			return RunningMode == RuntimeMode.VALDAVO;
		}

		public static bool IsSimBabyMode() {
			return RunningMode == RuntimeMode.SIMBABY;
		}

		public static bool IsSimNewBMode() {
			return RunningMode == RuntimeMode.SimNewB;
		}

        public static bool IsSimMomMode() {
            return RunningMode == RuntimeMode.SIMMOM;
        }

		public static bool IsSimJuniorMode() {
			return RunningMode == RuntimeMode.SIMJUNIOR;
		}
        public static bool IsAlsIAMode() {
			return RunningMode == RuntimeMode.AlsIA;
		}

        /// <summary>
        /// AlsIA, SimJunior and SimMom share one family; ValdaVo, SimBaby and SimNewB never return
        /// true here.
        /// </summary>
        public static bool IsAlsBased() {
            return RunningMode == RuntimeMode.AlsIA || RunningMode == RuntimeMode.SIMJUNIOR || RunningMode == RuntimeMode.SIMMOM;
        }

		/// <summary>
		/// Scenario mode is defined as having no handler mode set, so this is true exactly when
		/// HandlerMode is NONE.
		/// </summary>
		public static bool IsScenarioMode() {
			return HandlerMode == HandlerModes.NONE;
		}

		// the handler mode set by setHandlerMode (EventListPopup asks for it)
		public static bool IsABCHandler() {
			return HandlerMode == HandlerModes.ABC;
		}

		public static bool IsMedicHandler() {
			return HandlerMode == HandlerModes.MED;
		}

		public static bool IsMiscHandler() {
			return HandlerMode == HandlerModes.MISC;
		}

		/// <summary>
		/// Rewrites the shared Params settings for the chosen model. Each branch swaps the names of
		/// the other models inside UserBase and TrendParamXmlPath, so a path already switched to
		/// one model can be switched again to any other, e.g. "...\SimBaby\..." becomes
		/// "...\ValdaVo\..." when VALDAVO is chosen.
		/// </summary>
		public static void setRunningMode(RuntimeMode _mode) {
			// The mode is stored before Params is rewritten. The Is*Mode queries therefore report
			// the new mode while the branches below run, and they still report it if the value
			// matches no branch.
			RunningMode = _mode;

			if (_mode == RuntimeMode.SIMBABY) {
				// Replace returns a new string with every occurrence changed, so each result is
				// written back before the next call. For example, ...\SimMom\Data becomes
				// ...\SimBaby\Data on the third call, and a path that already names SimBaby is
				// left as it is.
				Params.UserBase = Params.UserBase.Replace("ValdaVo", "SimBaby");
				Params.UserBase = Params.UserBase.Replace("SimNewB", "SimBaby");
                Params.UserBase = Params.UserBase.Replace("SimMom", "SimBaby");
				Params.UserBase = Params.UserBase.Replace("SimJunior", "SimBaby");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", "SimBaby");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimNewB", "SimBaby");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", "SimBaby");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", "SimBaby");
				// Each setting is copied from a per-model Params field. Later reads of
				// SCENARIO_TYPE, the file names and extensions, ECGLoader and
				// SCENARIO_VERSION_STRING return this model's values until the mode is set again.
				Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_SIMBABY;
				Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_SIMBABY;
				Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_SIMBABY;
				Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_SIMBABY;
				Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_SIMBABY;
				Params.ECGLoader = Params.SimBabyECGLoader;
				// The label is built from the translated newScenarioText resource when this call
				// runs, so it uses the language active at that moment. For example, a translation
				// "New scenario" gives "New scenario (SimBaby)".
				Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimBaby)";
				Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMBABY;

				// The four handler extensions are literals set here, not read from per-model
				// Params fields. No two modes share a suffix: the airway extension is .ahb here
				// and .ahn for ValdaVo.
				Params.AIRWAY_HANDLER_EXTENSION	= ".ahb";
				Params.DRUG_HANDLER_EXTENSION	= ".dhb";
				Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhb";
				Params.GENERIC_HANDLER_EXTENSION = ".hnb";
			}
			else if (_mode == RuntimeMode.VALDAVO) {
				Params.UserBase = Params.UserBase.Replace("SimBaby", "ValdaVo");
				Params.UserBase = Params.UserBase.Replace("SimNewB", "ValdaVo");
                Params.UserBase = Params.UserBase.Replace("SimMom", "ValdaVo");
				Params.UserBase = Params.UserBase.Replace("SimJunior", "ValdaVo");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", "ValdaVo");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimNewB", "ValdaVo");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", "ValdaVo");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", "ValdaVo");
				Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_VALDAVO;
				Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_VALDAVO;
				Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_VALDAVO;
				Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_VALDAVO;
				Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_VALDAVO;
				Params.ECGLoader = Params.ValdaVoECGLoader;
				Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (ValdaVo)";
				Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_VALDAVO;

				Params.AIRWAY_HANDLER_EXTENSION	= ".ahn";
				Params.DRUG_HANDLER_EXTENSION	= ".dhn";
				Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhn";
				Params.GENERIC_HANDLER_EXTENSION = ".hne";
			}
			else if (_mode == RuntimeMode.SimNewB) {
				Params.UserBase = Params.UserBase.Replace("ValdaVo", "SimNewB");
				Params.UserBase = Params.UserBase.Replace("SimBaby", "SimNewB");
                Params.UserBase = Params.UserBase.Replace("SimMom", "SimNewB");
				Params.UserBase = Params.UserBase.Replace("SimJunior", "SimNewB");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", "SimNewB");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", "SimNewB");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", "SimNewB");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", "SimNewB");
				Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_SimNewB;
				Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_SimNewB;
				Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_SimNewB;
				Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_SimNewB;
				Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_SimNewB;
				Params.ECGLoader = Params.SimNewBECGLoader;
				Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimNewB)";
				Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SimNewB;

				Params.AIRWAY_HANDLER_EXTENSION	= ".aht";
				Params.DRUG_HANDLER_EXTENSION	= ".dht";
				Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vht";
				Params.GENERIC_HANDLER_EXTENSION = ".hnt";
			}
			else if (_mode == RuntimeMode.AlsIA) {
				Params.UserBase = Params.UserBase.Replace("ValdaVo", "AlsIA");
				Params.UserBase = Params.UserBase.Replace("SimBaby", "AlsIA");
                Params.UserBase = Params.UserBase.Replace("SimMom", "AlsIA");
				Params.UserBase = Params.UserBase.Replace("SimJunior", "AlsIA");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", "AlsIA");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", "AlsIA");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", "AlsIA");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", "AlsIA");
				Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_AlsIA;
				Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_AlsIA;
				Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_AlsIA;
				Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_AlsIA;
				Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_AlsIA;
				Params.ECGLoader = Params.AlsIABECGLoader;
				// This label is written with a space, giving names such as "New scenario (ALS
				// IA)". That differs from the AlsIA spelling written into the paths above.
				Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (ALS IA)";
				Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_AlsIA;

				Params.AIRWAY_HANDLER_EXTENSION	= ".aha";
				Params.DRUG_HANDLER_EXTENSION	= ".dha";
				Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vha";
				Params.GENERIC_HANDLER_EXTENSION = ".hna";
			}
            else if (_mode == RuntimeMode.SIMMOM) {
                Params.UserBase = Params.UserBase.Replace("ValdaVo", "SimMom");
                Params.UserBase = Params.UserBase.Replace("SimBaby", "SimMom");
                Params.UserBase = Params.UserBase.Replace("SimNewB", "SimMom");
                Params.UserBase = Params.UserBase.Replace("SimJunior", "SimMom");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", "SimMom");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", "SimMom");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimNewB", "SimMom");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimJunior", "SimMom");
                Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_SIMMOM;
                Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_SIMMOM;
                Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_SIMMOM;
                Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_SIMMOM;
                Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_SIMMOM;
                Params.ECGLoader = Params.SimMomECGLoader;
                Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimMom)";
                Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMMOM;

                Params.AIRWAY_HANDLER_EXTENSION = ".ahm";
                Params.DRUG_HANDLER_EXTENSION = ".dhm";
                Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhm";
                Params.GENERIC_HANDLER_EXTENSION = ".hnm";
            }
			else if (_mode == RuntimeMode.SIMJUNIOR) {
				// The order of the four replacements makes no difference to the result. None of
				// the searched names contains another, and none is contained in the target name.
				Params.UserBase = Params.UserBase.Replace("ValdaVo", "SimJunior");
				Params.UserBase = Params.UserBase.Replace("SimBaby", "SimJunior");
				Params.UserBase = Params.UserBase.Replace("SimNewB", "SimJunior");
                Params.UserBase = Params.UserBase.Replace("SimMom", "SimJunior");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("ValdaVo", "SimJunior");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimBaby", "SimJunior");
				Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimNewB", "SimJunior");
                Params.TrendParamXmlPath = Params.TrendParamXmlPath.Replace("SimMom", "SimJunior");
				Params.SCENARIO_TYPE = Params.SCENARIO_TYPE_SIMJUNIOR;
				Params.HOST_EXECUTABLE_FILENAME = Params.HOST_EXECUTABLE_FILENAME_SIMJUNIOR;
				Params.SCENARIO_EXTENSION = Params.SCENARIO_EXTENSION_SIMJUNIOR;
				Params.SCENARIO_FILE_EXTENSION = Params.SCENARIO_FILE_EXTENSION_SIMJUNIOR;
				Params.DEFAULTFRAME_FILENAME = Params.DEFAULTFRAME_FILENAME_SIMJUNIOR;
				Params.ECGLoader = Params.SimJuniorECGLoader;
				Params.NEWSCENARIO_NAME = Params.resTranslate("newScenarioText") + " (SimJunior)";
				Params.SCENARIO_VERSION_STRING = Params.SCENARIO_VERSION_STRING_SIMJUNIOR;

				Params.AIRWAY_HANDLER_EXTENSION	= ".ahj";
				Params.DRUG_HANDLER_EXTENSION	= ".dhj";
				Params.VOCAL_SOUND_HANDLER_EXTENSION = ".vhj";
				Params.GENERIC_HANDLER_EXTENSION = ".hnj";
			}

			// Runs after the branch for every mode, so HANDLER_DIR is reset to the generic
			// handlers directory whichever model is chosen.
			Params.HANDLER_DIR = Params.GENERIC_HANDLERS_DIR;
			// Called last, once Params already holds the new model's values. It receives the mode
			// as a parameter rather than reading RunningMode.
			SimStoreHelper.InitDeviceId(_mode);
		}

		public static void setHandlerMode(HandlerModes _mode) {
			// Storing the value is the whole effect of this call. IsScenarioMode and the
			// Is*Handler queries read it, and no Params setting changes for any handler mode.
			HandlerMode = _mode;

			if (_mode == HandlerModes.ABC) {
			} else if (_mode == HandlerModes.MED) {
			} else if (_mode == HandlerModes.MISC) {
			}
		}
	}
}
