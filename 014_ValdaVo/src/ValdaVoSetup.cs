/*
 * Reads display units and per-profile settings from the current user's registry. The unit getters
 * open the setup key read-only and fall back to a default when the key or value is absent, so with
 * nothing stored they give mmHg. The CO2 unit also honours an older boolean value when the newer
 * string value is missing. Profile settings live under a subkey of the profiles key named after
 * the current profile, which getCurrentProfile reads from the setup key. The comment-scale setter
 * creates any missing keys before writing.
 */
using Microsoft.Win32;
using System;

namespace ValdaVo
{
	public class ValdaVoSetup
	{
		private const string REG_KEY_SETUP = "Software\\Zalrevel Medical\\ValdaVo\\GUI\\setup";
		private const string REG_KEY_PROFILES = "Software\\Zalrevel Medical\\ValdaVo\\Profiles";
		private const string REG_KEY_ALL_USERS_SETTINGS = "Software\\Zalrevel Medical\\ValdaVo";

		/// <summary>
		/// Every lookup here is relative to HKEY_CURRENT_USER, so these settings are kept per
		/// Windows user.
		/// </summary>
		static RegistryKey currentUserKey =	Registry.CurrentUser;

		///// <summary>
		///// Reads ICP unit from registry 
		///// </summary>
		///// <returns>ICP unit</returns>
		public static string getICPUnit()
		{
			string ICPUnit = "mmHg";

			RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_SETUP);
			if (key != null)
			{
				string sICPUnit = (string) key.GetValue("ICPUnit");
				if (sICPUnit != null)
				{
					ICPUnit = sICPUnit;
				}
			}
			return ICPUnit;
		}

		/// <summary>
		/// The caller's value is the fallback; a stored string such as "True" or "false" replaces
		/// it through Boolean.Parse.
		/// </summary>
		public static bool getTempInFahrenheit(bool currentTempInFahrenheit)
		{
			bool tempInFahrenheit = currentTempInFahrenheit;

			RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_SETUP);
			if (key != null)
			{
				string sTempInFahrenheit  = (string) key.GetValue("TempInFahrenheit");
				if (sTempInFahrenheit != null)
				{
					tempInFahrenheit = Boolean.Parse(sTempInFahrenheit);
				}
			}
			return tempInFahrenheit;
		}

		///// <summary>
		///// Reads CO2 unit from registry 
		///// </summary>
		///// <returns>CO2 unit</returns>
		public static string getCO2Unit()
		{
			string CO2Unit = "mmHg";

			RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_SETUP);
			if (key != null)
			{
				string sCO2Unit = (string) key.GetValue("CO2Unit");
				if (sCO2Unit != null)
				{
					CO2Unit = sCO2Unit;
				}
				else
				{
					//backward compatibility with older registry entry
					if (ValdaVoSetup.getCO2InkPa(false))
					{
						// Reached only when CO2Unit is absent: an old CO2InkPa value of "True"
						// gives kPa, otherwise the mmHg default stays.
						CO2Unit = "kPa";
					}
				}
			}
			return CO2Unit;
		}

		///// <summary>
		///// Reads CO2 unit property from registry 
		///// </summary>
		///// <returns>true is kPa; false is mmHg</returns>
		private static bool getCO2InkPa(bool currentCO2InkPa)
		{
			bool CO2InkPa = currentCO2InkPa;

			RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_SETUP);
			if (key != null)
			{
				string sCO2InkPa = (string) key.GetValue("CO2InkPa");
				if (sCO2InkPa != null)
				{
					CO2InkPa = Boolean.Parse(sCO2InkPa);
				}
			}
			return CO2InkPa;
		}

		/******** Profile Settings ***********/

		public static string getCurrentProfile()
		{
			string currentProfile = null;

			// Any registry error gives null, the same result as a missing setup key or value.
			try {
				RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_SETUP);
				if (key != null)
				{
					currentProfile = (string) key.GetValue("CurrentProfile");
					Params.dbPriOut("Current profile set to '" + currentProfile + "'.", 2);
				}
			}
			catch (Exception e) 
			{
				e.ToString();
				return null;
			}
			return currentProfile;
		}

		public static void setCommentScaleForCurrentProfile(string _commentScale)
		{
			try 
			{
				RegistryKey key = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_PROFILES, true);
				if (key == null)
					key = ValdaVoSetup.currentUserKey.CreateSubKey(REG_KEY_PROFILES);
				RegistryKey currentProfileKey;
				// The profile name is read from the registry on each call, so both the open and
				// the create use the setup key's CurrentProfile value.
				if ((currentProfileKey = key.OpenSubKey(ValdaVoSetup.getCurrentProfile(), true)) == null)
					currentProfileKey = key.CreateSubKey(ValdaVoSetup.getCurrentProfile());
				currentProfileKey.SetValue("commentScale", _commentScale);
				key.Close();
				currentProfileKey.Close();
			}
			catch (Exception _ex)
			{
				// Failures are logged and not rethrown, so the caller cannot tell whether the
				// write succeeded.
				Params.log (DateTime.Now.ToString() + " (ValdaVoSetup.cs) setCommentScaleForCurrentProfile(string) : Unable to store value in regisrty. Message : ");
				Params.log ("    " + _ex.Message);
			}
		}

		public static string getCommentScaleForCurrentProfile()
		{
			string commentScale = null;

			try 
			{
				// Opens the profile subkey read-only by joining the two paths; if the key is
				// missing, the result stays null.
				RegistryKey currentProfileKey = ValdaVoSetup.currentUserKey.OpenSubKey(REG_KEY_PROFILES + "\\" + ValdaVoSetup.getCurrentProfile());
				if (currentProfileKey != null)
					commentScale = (string) currentProfileKey.GetValue("commentScale");
			}
			catch (Exception e)
			{
				e.ToString();
			}
			return commentScale;
		}
	}
}
