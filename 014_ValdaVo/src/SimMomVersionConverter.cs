using System;
using System.Linq;
using System.Text;

namespace ValdaVo
{
    /// <summary>
    /// Checks the code generator version of a loaded SimMom scenario and
    /// upgrades its version header when the scenario is older.
    /// </summary>
    public class SimMomVersionConverter : VersionConverter
    {
        // If true the loaded scenario was not SimMom version2 (its
        // earlier version it!!)
        private bool loadedScenarioIsPreVer2 = false;


        public SimMomVersionConverter(ScenEdit _mainApp)
            : base(_mainApp)
        {
            if (loadedScenarioIsPreVer2)
            {
            }

        }

        /** 
         * And when we are at it:
         * we need to check if this is an old seneraio i.e with version number < 2, since "<NoVersion>" is
         * not interpreted correct (sometimes).  
        */
        public override string convert(string scenario)
        {
            StringBuilder buf = new StringBuilder();
            const String TOKENIZER_DELIMITER = "\n";
            SupportClass.Tokenizer si = new SupportClass.Tokenizer(scenario, TOKENIZER_DELIMITER);
            while (si.HasMoreTokens())
            {
                String line = si.NextToken();
                if (line.StartsWith("# Code generator:"))
                {
                    // "# Code generator:" is 17 characters and the separator written back below is
                    // a tab, so the version text starts at index 18.
                    String versionString = line.Substring(18);
                    mainApp.setLoadedScenarioCodeGenVersionString(versionString);
                    // Only one digit of each part is read: "3.7" gives m=3 and s=7, and the
                    // character at index 1 is skipped as the separator.
                    String m_version = versionString.Substring(0, 1);
                    String s_version = versionString.Substring(2, 1);
                    String my_m_version = TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(0, 1);
                    String my_s_version = TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(2, 1);
                    bool noVersion = versionString.Equals("NoVersion");
                    int m = noVersion ? 0 : Convert.ToInt32(m_version);
                    int s = noVersion ? 0 : Convert.ToInt32(s_version);
                    int my_m = Convert.ToInt32(my_m_version);
                    int my_s = Convert.ToInt32(my_s_version);
                    // A numeric version is recorded before any comparison, so it is set whether or not
                    // the scenario is upgraded.
                    if (!noVersion)
                    {
                        RuntimeModeController.SetScenarioVersion(m, s);
                    }

                    String versionTextKey = "versionTextScenario";
                    if (!RuntimeModeController.IsScenarioMode())
                    {
                        versionTextKey = "versionTextHandler";
                    }
                    // Newer means a higher major, or the same major with a higher minor. A file
                    // marked 3.7 never gets this warning.
                    if (((m > my_m) || ((m >= my_m) && (s > my_s))) && !((m == 3) && (s == 7)))
                    {
                        String messageText = Params.resTranslate("VersionConflictText");
                        String theMessage = string.Format(Params.resTranslate("versionTextNewer"), Params.resTranslate(versionTextKey),
                            "SimMom");
                        // OnlyDoConversion suppresses dialogs so conversion can run without user
                        // interaction.
                        if (!mainApp.OnlyDoConversion)
                        {
                            System.Windows.Forms.MessageBox.Show(mainApp, theMessage, messageText);
                        }
                    }
                    if (mainApp.getLoadedScenarioCodeGenVersionString().Equals("NoVersion") || (m < my_m) || ((m <= my_m) && (s < my_s))) // upgrade
                    {
                        String versionUpgradeDlgTitle = Params.resTranslate("UpgradeScenarioTitle");
                        if (!RuntimeModeController.IsScenarioMode())
                        {
                            versionUpgradeDlgTitle = Params.resTranslate("UpgradeHandlerTitle");
                        }
                        String theMessage = string.Format(Params.resTranslate("versionTextOlder"), Params.resTranslate(versionTextKey),
                            "SimMom");
                        if (!mainApp.OnlyDoConversion)
                        {
                            System.Windows.Forms.MessageBox.Show(mainApp, theMessage, versionUpgradeDlgTitle);
                        }
                        loadedScenarioIsPreVer2 = true;
                    } // end if
                    else // No upgrade
                    {

                        loadedScenarioIsPreVer2 = false;
                        // Returns the original input untouched, which also covers newer scenarios.
                        // Lines already copied to buf and any later lines are not processed.
                        return scenario;
                    } // else

                    // Only the header line is rewritten, with the current version. Every other
                    // line is copied as read.
                    buf.Append("# Code generator:\t" + my_m_version + "." + my_s_version + "\n");


                }
                else buf.Append(line + "\n");
            }
            // Reached after an upgrade, or when no header line exists, in which case the text is
            // only rejoined with "\n".
            return buf.ToString();
        }
    }
}
