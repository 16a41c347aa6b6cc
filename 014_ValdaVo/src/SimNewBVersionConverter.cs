/*
 * Checks the code generator line of a SimNewB scenario text against the current generator version.
 * It copies the other lines, records the loaded version on the main app and RuntimeModeController,
 * and warns the user unless only converting. Only older or unversioned files get a rewritten line.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Brings a loaded SimNewB scenario up to the current code generator version, as the
	/// SimBaby, SimMom and SimJunior converters do for theirs: only the "# Code generator:" line
	/// changes, and the user is told when the file is older or newer.
	/// </summary>
	public class SimNewBVersionConverter : VersionConverter
	{
		public SimNewBVersionConverter(ScenEdit _mainApp) : base(_mainApp)
		{
		}

		public override string convert(string scenario)
		{
			StringBuilder sb = new StringBuilder();
			SupportClass.Tokenizer lineTok = new SupportClass.Tokenizer(scenario, "\n");
			while (lineTok.HasMoreTokens())
			{
				string line = lineTok.NextToken();
				if (!line.StartsWith("# Code generator:"))
				{
					sb.Append(line + "\n");
					continue;
				}
				string version = line.Substring(18);
				mainApp.setLoadedScenarioCodeGenVersionString(version);
				bool noVersion = version.Equals("NoVersion");
				// Only the single digits at positions 0 and 2 are read: "2.3" gives major 2, minor
				// 3, and "NoVersion" counts as 0.0.
				int major = noVersion ? 0 : Convert.ToInt32(version.Substring(0, 1));
				int minor = noVersion ? 0 : Convert.ToInt32(version.Substring(2, 1));
				string curMajorStr = TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(0, 1);
				string curMinorStr = TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(2, 1);
				int curMajor = Convert.ToInt32(curMajorStr);
				int curMinor = Convert.ToInt32(curMinorStr);
				RuntimeModeController.SetScenarioVersion(major, minor);
				string what = RuntimeModeController.IsScenarioMode() ? "versionTextScenario" : "versionTextHandler";
				// A newer file, such as 3.0 against 2.5, gets this warning and then reaches the
				// else below, so its text is returned unchanged.
				if (major > curMajor || (major == curMajor && minor > curMinor))
				{
					if (!mainApp.OnlyDoConversion)
						MessageBox.Show(mainApp, String.Format(Params.resTranslate("versionTextNewer"), Params.resTranslate(what), "SimNewB"),
							Params.resTranslate("VersionConflictText"));
				}
				// An older or unversioned file gets its header replaced at 224. A current one is
				// returned untouched.
				if (mainApp.getLoadedScenarioCodeGenVersionString().Equals("NoVersion") || major < curMajor || (major == curMajor && minor < curMinor))
				{
					if (!mainApp.OnlyDoConversion)
						MessageBox.Show(mainApp, String.Format(Params.resTranslate("versionTextOlder"), Params.resTranslate(what), "SimNewB"),
							RuntimeModeController.IsScenarioMode() ? Params.resTranslate("UpgradeScenarioTitle") : Params.resTranslate("UpgradeHandlerTitle"));
				}
				else
				{
					return scenario;
				}
				sb.Append("# Code generator:\t" + curMajorStr + "." + curMinorStr + "\n");
			}
			return sb.ToString();
		}
	}
}
