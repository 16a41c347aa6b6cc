/*
 * Copies trend files between the user-data folders of different products while scenario actions
 * are converted; the action's attribute string itself is always returned unchanged. Each
 * conversion takes the first ';'-separated token as a trend name, builds a source and a target
 * path, has checkInsideFolder confirm that both resolve inside their trends folders, then passes
 * them to copyTrend. copyTrend copies missing targets outright, and asks the user when an existing
 * target has a different write time. A refusal is remembered in the static trendsNotToCopy list,
 * so that target is skipped on later calls. Errors are logged, and the two SimBaby/ValdaVo
 * directions also report them through the inherited description and notification members.
 */
using System;
using SupportClass;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for TrendConverter.
    /// </summary>
    public class TrendConverter : ItemConverter
    {
        /// <summary>
        /// Shared by all converter instances, and nothing in this class clears it, so a target the
        /// user declined stays skipped for the rest of the process. Contains compares by exact
        /// string, so the same file written as a different path string is asked about again.
        /// </summary>
        public static ArrayList trendsNotToCopy = new ArrayList();

        public override string getClassName()
        {
            return "TrendAction";
        }

        /// <summary>
        /// Copies the named trend file from the SimBaby user base into the current ValdaVo user base
        /// and returns the attribute string unchanged; only the first ';'-separated token is used
        /// as the trend name.
        /// </summary>
        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            // Only the first token is read and further tokens are ignored. When the tokenizer
            // yields no token, nothing is copied and the string is returned as is.
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // Assumes the current user base path contains "ValdaVo"; the SimBaby base is
                // derived by swapping that word, so a path without it leaves both bases the same.
                string simBabyUserBase = Params.UserBase.Replace("ValdaVo", "SimBaby");
                // Example: for the trend name "heart", the relative path is TRENDS_DIR +
                // "heart.tnd", and that same relative path is appended to both user bases below.
                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";
                // In a SimStore scenario a ".cy8" variant found in the source base wins, and
                // trendFile then names "heart.tnd.cy8" for both source and target.
                if (Params.IS_SIMSTORE_SCENARIO && System.IO.File.Exists(simBabyUserBase + trendFile + ".cy8")) 
                {
                    trendFile = trendFile + ".cy8"; 
                }

                string simBabyTrendFile = simBabyUserBase + trendFile;

                string valdaVoTrendFile = Params.UserBase + trendFile;
                try
                {
                    // Both paths are checked before any file is touched. A name that climbs out of
                    // the trends folder with ".." throws here, and the catch below turns that into
                    // a logged error instead of a copy.
                    checkInsideFolder(simBabyUserBase + Params.TRENDS_DIR, simBabyTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, valdaVoTrendFile);
                    // copyTrend takes the target first, so the ValdaVo file is written from the
                    // SimBaby file.
                    copyTrend(valdaVoTrendFile, simBabyTrendFile, "toValdaVo");
                }
                catch (Exception ex)
                {
                    // Any failure, a path check included, still returns the unchanged attribute
                    // string, but sets the inherited description and the ERROR notification so the
                    // caller can report which trend failed.
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.SimBaby_to_ValdaVo(): " + ex.Message);
                    description = Params.resTranslate("ErrLoadTrendConvertText") + " " + trendFile;
                    notification = ConverterNotificationObject.NotificationTypes.ERROR;
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Mirror of SimBaby_to_ValdaVo: copies from the ValdaVo user base into the current SimBaby
        /// user base.
        /// </summary>
        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // Assumes the current user base contains "SimBaby"; the ValdaVo base is derived by
                // swapping that word.
                string valdaVoUserBase = Params.UserBase.Replace("SimBaby", "ValdaVo");
                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";
                // In this direction the .cy8 test looks in the derived ValdaVo base, which is the
                // source here.
                if (Params.IS_SIMSTORE_SCENARIO && System.IO.File.Exists(valdaVoUserBase + trendFile + ".cy8")) 
                {
                    trendFile = trendFile + ".cy8"; 
                }

                string valdaVoTrendFile = valdaVoUserBase + trendFile;
                string simBabyTrendFile = Params.UserBase + trendFile;
                try
                {
                    checkInsideFolder(valdaVoUserBase + Params.TRENDS_DIR, valdaVoTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, simBabyTrendFile);
                    // The target is the file in the current user base, and the source is the file
                    // in the derived ValdaVo base.
                    copyTrend(simBabyTrendFile, valdaVoTrendFile, "toSimBaby");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVo_to_SimBaby(): " + ex.Message);
                    description = Params.resTranslate("ErrLoadTrendConvertText") + " " + trendFile;
                    notification = ConverterNotificationObject.NotificationTypes.ERROR;
                }
            }
            return _attributeString;
        }

        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // No SimStore .cy8 check is made in this direction, so only the plain .tnd name is
                // used.
                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                string simNewBTrendFile = Params.UserBase.Replace("SimNewB", "SimBaby") + trendFile;

                string simBabyTrendFile = Params.UserBase + trendFile;
                try
                {
                    checkInsideFolder(Params.UserBase.Replace("SimNewB", "SimBaby") + Params.TRENDS_DIR, simNewBTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, simBabyTrendFile);
                    // The path built by swapping SimNewB for SimBaby in the user base is the
                    // source, and the file in the current user base is the target. "toSimNewB"
                    // matches no listed key in copyTrend, so it gets the fallback prompt text.
                    copyTrend(simBabyTrendFile, simNewBTrendFile, "toSimNewB");
                }
                catch (Exception ex)
                {
                    // Unlike the two methods above, a failure here is only logged; description and
                    // notification keep their earlier values.
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.SimBaby_to_SimNewB(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Copies the trend from the current user base into the ValdaVo folder of the active profile
        /// under the user data folder; failures are only logged.
        /// </summary>
        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // A null profile becomes "default". Path.Combine then gives
                // UserDataFolder/<profile>/ValdaVo, for example UserDataFolder/default/ValdaVo
                // when no profile is set.
                string alsScenarioFolder = ValdaVoSetup.getCurrentProfile();
                if (alsScenarioFolder == null) alsScenarioFolder = "default";
                string tempUserDataFolder = System.IO.Path.Combine(Params.UserDataFolder, System.IO.Path.Combine(alsScenarioFolder, "ValdaVo"));

                //if the folder doesn't exist, we use a generic one
                if (!Directory.Exists(tempUserDataFolder))
                    tempUserDataFolder = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + "ValdaVo";

                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                // The relative trend path is joined under the profile folder, so the file sits in
                // that folder's own trends subfolder, which the first check below confirms.
                string alsTrendFile = System.IO.Path.Combine(tempUserDataFolder, trendFile);

                string valdaVoTrendFile = Params.UserBase + trendFile;

                try
                {
                    checkInsideFolder(System.IO.Path.Combine(tempUserDataFolder, Params.TRENDS_DIR), alsTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, valdaVoTrendFile);
                    // copyTrend takes the target first, so this writes the file in the current
                    // user base from the copy in the profile folder.
                    copyTrend(valdaVoTrendFile, alsTrendFile, "toAls");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVo_to_Als(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Same pattern as ValdaVo_to_Als, but the target is the profile's "AlsIA" folder.
        /// </summary>
        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // Same folder resolution as ValdaVo_to_Als, but under the profile's AlsIA
                // subfolder, with the same "default" fallbacks.
                string alsJuniorScenarioFolder = ValdaVoSetup.getCurrentProfile();
                if (alsJuniorScenarioFolder == null) alsJuniorScenarioFolder = "default";
                string tempUserDataFolder = System.IO.Path.Combine(Params.UserDataFolder, System.IO.Path.Combine(alsJuniorScenarioFolder, "AlsIA"));

                //if the folder doesn't exist, we use a generic one
                if (!Directory.Exists(tempUserDataFolder))
                    tempUserDataFolder = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + "AlsIA";

                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                string newTrendFile = System.IO.Path.Combine(tempUserDataFolder, trendFile);

                string oldTrendFile = Params.UserBase + trendFile;

                try
                {
                    checkInsideFolder(System.IO.Path.Combine(tempUserDataFolder, Params.TRENDS_DIR), newTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, oldTrendFile);
                    // The first argument is the target, so oldTrendFile in the current user base
                    // is overwritten from newTrendFile in the profile folder. "toSimJunior"
                    // selects the SimJunior prompt text.
                    copyTrend(oldTrendFile, newTrendFile, "toSimJunior");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.AlsToSimJunior(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Identical to AlsToSimJunior and also reads from the AlsIA profile folder; it differs
        /// only in passing "toSimMom", which selects the SimMom prompt.
        /// </summary>
        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                string alsMomScenarioFolder = ValdaVoSetup.getCurrentProfile();
                if (alsMomScenarioFolder == null) alsMomScenarioFolder = "default";
                string tempUserDataFolder = System.IO.Path.Combine(Params.UserDataFolder, System.IO.Path.Combine(alsMomScenarioFolder, "AlsIA"));

                //if the folder doesn't exist, we use a generic one
                if (!Directory.Exists(tempUserDataFolder))
                    tempUserDataFolder = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + "AlsIA";

                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                string newTrendFile = System.IO.Path.Combine(tempUserDataFolder, trendFile);

                string oldTrendFile = Params.UserBase + trendFile;

                try
                {
                    checkInsideFolder(System.IO.Path.Combine(tempUserDataFolder, Params.TRENDS_DIR), newTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, oldTrendFile);
                    // As above, the current user base receives the file and the AlsIA profile
                    // folder supplies it.
                    copyTrend(oldTrendFile, newTrendFile, "toSimMom");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.AlsToSimMom(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Target is the profile's "ValdaVo" folder, with the SimJunior prompt text.
        /// </summary>
        public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                // Resolves the profile's ValdaVo folder exactly as ValdaVo_to_Als does, including
                // both "default" fallbacks.
                string manScenarioFolder = ValdaVoSetup.getCurrentProfile();
                if (manScenarioFolder == null) manScenarioFolder = "default";
                string tempUserDataFolder = System.IO.Path.Combine(Params.UserDataFolder, System.IO.Path.Combine(manScenarioFolder, "ValdaVo"));

                //if the folder doesn't exist, we use a generic one
                if (!Directory.Exists(tempUserDataFolder))
                    tempUserDataFolder = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + "ValdaVo";

                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                string newTrendFile = System.IO.Path.Combine(tempUserDataFolder, trendFile);

                string oldTrendFile = Params.UserBase + trendFile;

                try
                {
                    checkInsideFolder(System.IO.Path.Combine(tempUserDataFolder, Params.TRENDS_DIR), newTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, oldTrendFile);
                    // Uses the same "toSimJunior" key as AlsToSimJunior, so both paths show the
                    // same prompt text when an existing trend differs.
                    copyTrend(oldTrendFile, newTrendFile, "toSimJunior");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVoToSimJunior(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Target is the profile's "ValdaVo" folder, with the SimMom prompt text.
        /// </summary>
        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            Tokenizer tokenFileName = new Tokenizer(_attributeString, ";");
            if (tokenFileName.HasMoreTokens())
            {
                string manScenarioFolder = ValdaVoSetup.getCurrentProfile();
                if (manScenarioFolder == null) manScenarioFolder = "default";
                string tempUserDataFolder = System.IO.Path.Combine(Params.UserDataFolder, System.IO.Path.Combine(manScenarioFolder, "ValdaVo"));

                //if the folder doesn't exist, we use a generic one
                if (!Directory.Exists(tempUserDataFolder))
                    tempUserDataFolder = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + "ValdaVo";

                string trendFile = Params.TRENDS_DIR + tokenFileName.NextToken() + ".tnd";

                string newTrendFile = System.IO.Path.Combine(tempUserDataFolder, trendFile);

                string oldTrendFile = Params.UserBase + trendFile;

                try
                {
                    checkInsideFolder(System.IO.Path.Combine(tempUserDataFolder, Params.TRENDS_DIR), newTrendFile);
                    checkInsideFolder(Params.UserBase + Params.TRENDS_DIR, oldTrendFile);
                    // Copies from the profile's ValdaVo folder into the current user base, and
                    // "toSimMom" selects the SimMom prompt.
                    copyTrend(oldTrendFile, newTrendFile, "toSimMom");
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVoToSimMom(): " + ex.Message);
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which collapses "." and ".." segments, and
        /// throws ArgumentException unless the file lies under the folder. The folder gets exactly
        /// one trailing separator, so a sibling such as "trends2" cannot pass as "trends". Example:
        /// C:\base\trends becomes C:\base\trends\, and C:\base\trends\..\x.tnd resolves to
        /// C:\base\x.tnd and throws. A null or empty folder means the current directory, and the
        /// match ignores case.
        /// </summary>
        private static void checkInsideFolder(string folder, string file)
        {
            string folderPath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(file).StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Trend file is outside the trends folder: " + file);
            }
        }

        /// <summary>
        /// Parameters are the target first, then the source. The target's directory is created if
        /// missing. A target that does not exist yet is copied without asking. An existing target
        /// is replaced only when the write times differ, its path is not in trendsNotToCopy, and
        /// the user answers Yes. Equal write times mean no prompt and no copy.
        /// </summary>
        private void copyTrend(string to, string from, string conversion_type)
        {
            string path = Path.GetDirectoryName(to);
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // True covers the case where the target does not exist yet; that case needs no
            // question.
            bool overwrite = true;

            if (System.IO.File.Exists(to))
            {
                // From here a copy happens only after a Yes below. The comparison is inequality,
                // so an older source also leads to the prompt, not only a newer one.
                overwrite = false;

                //copy if the file has been modified
                if (System.IO.File.GetLastWriteTime(from) != System.IO.File.GetLastWriteTime(to))
                {
                    if (!trendsNotToCopy.Contains(to))
                    {
                        string _translatedTitle = Params.resTranslate("CopyTrendHeaderText");
                        string _translatedMessage;
                        // The conversion key only picks the question text. "toValdaVo" and
                        // "toSimBaby" share one text, and any key not listed here falls to the
                        // last branch.
                        if (conversion_type == "toValdaVo" || conversion_type == "toSimBaby")
                        {
                            _translatedMessage = Params.resTranslate("CopyTrendQuestionText");
                        }
                        else if (conversion_type == "toAls")
                        {
                            _translatedMessage = Params.resTranslate("CopyTrendQuestionAlsText");
                        }
                        else if (conversion_type == "toSimMom")
                        {
                            _translatedMessage = Params.resTranslate("CopyTrendQuestionSimMomText");
                        }
                        else if (conversion_type == "toSimJunior")
                        {
                            _translatedMessage = Params.resTranslate("CopyTrendQuestionSimJuniorText");
                        }
                        else
                        {
                            _translatedMessage = Params.resTranslate("CopyTrendQuestionSimNewBText");
                        }
                        FileInfo newFile = new System.IO.FileInfo(from);
                        FileInfo oldFile = new System.IO.FileInfo(to);
                        // Placeholders 0 to 2 receive the target's path, its size in bytes and its
                        // write time; 3 to 5 receive the same for the source.
                        _translatedMessage = string.Format(_translatedMessage,
                            to, oldFile.Length, System.IO.File.GetLastWriteTime(to).ToString(),
                            from, newFile.Length, System.IO.File.GetLastWriteTime(from).ToString());
                        // A modal Yes/No box with no owner window, so the conversion waits until
                        // the user answers.
                        if (MessageBox.Show(null, _translatedMessage, _translatedTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            overwrite = true;
                        }
                        else
                        {
                            // A No remembers the target, so later conversions in this process skip
                            // it without asking again.
                            trendsNotToCopy.Add(to);
                        }
                    }
                }
            }
            if (overwrite)
            {
                // The true argument lets File.Copy replace an existing target. Exceptions from
                // here propagate to the calling method's catch.
                System.IO.File.Copy(from, to, true);
            }
        }
    }
}
