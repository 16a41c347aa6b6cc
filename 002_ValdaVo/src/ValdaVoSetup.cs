/*
 * Reads display units and the active profile name from the current user's registry setup key, and
 * stores or reads a comment scale under a subkey named after that profile. Every method opens its
 * key afresh on each call, and each getter falls back to a default or null when a key or value is
 * absent. The comment-scale methods call getCurrentProfile to name their subkey, so they depend on
 * the CurrentProfile value in the setup key.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for ValdaVoSetup.
    /// </summary>
    public class ValdaVoSetup
    {
        /// <summary>
        /// Root for every lookup here; all key paths below are relative to HKEY_CURRENT_USER.
        /// </summary>
        static RegistryKey currentUserKey = Registry.CurrentUser;

        private const string REG_KEY_SETUP = @"Software\Zalrevel Medical\ValdaVo\GUI\setup";
		private const string REG_KEY_PROFILES = @"Software\Zalrevel Medical\ValdaVo\Profiles";
        private const string REG_KEY_ALL_USERS_SETTINGS = @"Software\Zalrevel Medical\ValdaVo";

        public ValdaVoSetup()
        {
        }

        /// <summary>
        /// Returns "mmHg" unless the setup key holds an ICPUnit string, which is returned as
        /// stored.
        /// </summary>
        public static string getICPUnit()
        {
            string ICPUnit = "mmHg";

            RegistryKey keySetup = currentUserKey.OpenSubKey(REG_KEY_SETUP);
            if (keySetup != null)
            {
                string readICPUnit = (string)keySetup.GetValue("ICPUnit");
                if (readICPUnit != null)
                {
                    ICPUnit = readICPUnit;
                }
            }
            return (ICPUnit);
        }

        /// <summary>
        /// Returns the caller's value unless TempInFahrenheit is present; bool.Parse accepts "True"
        /// or "False" in any letter case and throws FormatException on other text, which is not
        /// caught here.
        /// </summary>
        public static bool getTempInFahrenheit(bool currentTempInFahrenheit)
        {
            bool TempInFahrenheit = currentTempInFahrenheit;

            RegistryKey keySetup = currentUserKey.OpenSubKey(REG_KEY_SETUP);
            if (keySetup != null)
            {
                string readTempInFahrenheit = (string)keySetup.GetValue("TempInFahrenheit");
                if (readTempInFahrenheit != null)
                {
                    TempInFahrenheit = bool.Parse(readTempInFahrenheit);
                }
            }
            return (TempInFahrenheit);
        }

        /// <summary>
        /// An explicit CO2Unit string wins, and only when it is absent is the boolean CO2InkPa flag
        /// consulted. Example: no CO2Unit and CO2InkPa "True" gives "kPa"; neither value, or no
        /// setup key at all, gives "mmHg".
        /// </summary>
        public static string getCO2Unit()
        {
            string CO2Unit = "mmHg";

            RegistryKey keySetup = currentUserKey.OpenSubKey(REG_KEY_SETUP);
            if (keySetup != null)
            {
                string readCO2Unit = (string)keySetup.GetValue("CO2Unit");
                if (readCO2Unit != null)
                {
                    CO2Unit = readCO2Unit;
                }
                else
                {
                    // Passing false makes a missing flag mean mmHg.
                    if (getCO2InkPa(false))
                    {
                        CO2Unit = "kPa";
                    }
                }
            }
            return (CO2Unit);
        }

        /// <summary>
        /// Same read-and-parse pattern as getTempInFahrenheit, applied to the CO2InkPa value.
        /// </summary>
        static private bool getCO2InkPa(bool currentCO2InkPa)
        {
            bool CO2InkPa = currentCO2InkPa;

            RegistryKey keySetup = currentUserKey.OpenSubKey(REG_KEY_SETUP);
            if (keySetup != null)
            {
                string readCO2InkPa = (string)keySetup.GetValue("CO2InkPa");
                if (readCO2InkPa != null)
                {
                    CO2InkPa = bool.Parse(readCO2InkPa);
                }
            }
            return (CO2InkPa);
        }

        /// <summary>
        /// Returns null when the setup key or its CurrentProfile value is missing, or when reading
        /// throws; whenever the key exists the name read is reported through dbPriOut at level 2.
        /// </summary>
        public static string getCurrentProfile()
        {
            string currentProfile = null;

            try
            {
                RegistryKey keySetup = currentUserKey.OpenSubKey(REG_KEY_SETUP);
                if (keySetup != null)
                {
                    currentProfile = (string)keySetup.GetValue("CurrentProfile");
                    Params.dbPriOut("Current profile set to '" + currentProfile + "'.", 2);
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
                return null;
            }
            return (currentProfile);
        }

        /// <summary>
        /// Creates the profiles key and the profile subkey on demand, then writes commentScale.
        /// getCurrentProfile reads the registry again at each use, and a null profile name makes
        /// OpenSubKey throw ArgumentNullException, which lands in the catch and is logged.
        /// </summary>
        public static void setCommentScaleForCurrentProfile(string _commentScale)
        {
            try
            {
                RegistryKey profilesKey = currentUserKey.OpenSubKey(REG_KEY_PROFILES, true);
                if (profilesKey == null)
                {
                    profilesKey = currentUserKey.CreateSubKey(REG_KEY_PROFILES);
                }

                RegistryKey currentProfileKey = profilesKey.OpenSubKey(getCurrentProfile(), true);
                if (currentProfileKey == null)
                {
                    currentProfileKey = profilesKey.CreateSubKey(getCurrentProfile());
                }

                currentProfileKey.SetValue("commentScale", _commentScale);

                profilesKey.Close();
                currentProfileKey.Close();
            }
            catch (System.Exception e)
            {
                Params.log(DateTime.Now.ToString() + " (ValdaVoSetup.cs) setCommentScaleForCurrentProfile(string) : Unable to store value in regisrty. Message : ");
                Params.log("    " + e.Message);
            }
        }

        /// <summary>
        /// Returns null when the profile subkey or its commentScale value is missing, or when
        /// reading throws.
        /// </summary>
        public static string getCommentScaleForCurrentProfile()
        {
            string currentCommentScale = null;

            try
            {
                RegistryKey k1 = currentUserKey.OpenSubKey(REG_KEY_PROFILES + "\\" + getCurrentProfile());
                if (k1 != null)
                {
                    currentCommentScale = (string)k1.GetValue("commentScale");
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }

            return (currentCommentScale);
        }
    }
}
