using System;
using System.Text;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for SimJuniorVersionConverter.
	/// </summary>
	public class SimJuniorVersionConverter : VersionConverter
	{
		bool		loadedScenarioIsPreVer2		= false;

		public SimJuniorVersionConverter(ScenEdit _mainApp) : base(_mainApp)
		{
			if(loadedScenarioIsPreVer2)
			{
			}
		}

		/// <summary>
		/// Only the first code-generator line matters. If the scenario is not older than the
		/// current generator, the input is returned unchanged at once. Otherwise that line is
		/// rewritten and every other line is copied.
		/// </summary>
		public override string convert(string scenario)
		{
			StringBuilder sb = new StringBuilder();

			SupportClass.Tokenizer lineTok = new SupportClass.Tokenizer(scenario, "\n");
			while (lineTok.HasMoreTokens())
			{
				string line = lineTok.NextToken();

				if (line.StartsWith("# Code generator:"))
				{
					// Index 18 skips "# Code generator:" (17 characters) plus one separator, such
					// as the tab written below.
					string version = line.Substring(18);
					mainApp.setLoadedScenarioCodeGenVersionString(version);

					// read numbers of Loaded scenario
					//IMPORTANT!!: This version check is rather shakey. Eventually it
					// may have to make a single number check if it surpasses 2.9 code gen
					string firstPart = version.Substring(0,1);
					// Only the characters at positions 0 and 2 are read, so "2.10" counts as 2.1.
					// A non-digit there makes Convert.ToInt32 throw.
					string secondPart = version.Substring(2,1);

					// read numbers of codegen
					//IMPORTANT!!: This version check is rather shakey. Eventually it
					// may have to make a single number check if it surpasses 2.9 code gen
					string currentCodeGenFirstPart = TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(0,1);
					string currentCodeGenSecondPart = TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(2,1);

					//convert version number check to a int
					bool noVersion = version.Equals("NoVersion");
					int verNumFirstPart = noVersion ? 0 : Convert.ToInt32(firstPart);
					int verNumSecondPart = noVersion ? 0 : Convert.ToInt32(secondPart);
					int currentCodeGenFirstPartInt = Convert.ToInt32(currentCodeGenFirstPart);
					int currentCodeGenSecondPartInt = Convert.ToInt32(currentCodeGenSecondPart);


					//save version num in the ModeController; "NoVersion" has no number to save
					if (!noVersion)
						RuntimeModeController.SetScenarioVersion(verNumFirstPart, verNumSecondPart);
					
					string thisOrThat = "versionTextScenario";
					if(!RuntimeModeController.IsScenarioMode())
						thisOrThat = "versionTextHandler";


					
					//Check if the scenario is of a higher generation then the current code gen
					if(( (verNumFirstPart > currentCodeGenFirstPartInt) ||
					(verNumFirstPart >= currentCodeGenFirstPartInt) && (verNumSecondPart > currentCodeGenSecondPartInt) ) &&
					!((verNumFirstPart == 3) && (verNumSecondPart == 7)) //Exception here to test a new code gen 3.7
					)
					{
						string caption = Params.resTranslate("VersionConflictText");
						string message = String.Format(Params.resTranslate("versionTextNewer"), Params.resTranslate(thisOrThat), "SimJunior");

						// Dialogs are suppressed when the program only runs conversion.
						if (!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, message,caption);
						}

					}
					if((mainApp.getLoadedScenarioCodeGenVersionString().Equals("NoVersion")) ||
						(verNumFirstPart < currentCodeGenFirstPartInt) ||
						((verNumFirstPart == currentCodeGenFirstPartInt) &&
						(verNumSecondPart < currentCodeGenSecondPartInt)))
					{
						string caption = (RuntimeModeController.IsScenarioMode() ? Params.resTranslate("UpgradeScenarioTitle") : Params.resTranslate("UpgradeHandlerTitle"));
						string message = String.Format(Params.resTranslate("versionTextOlder"), Params.resTranslate(thisOrThat), "SimJunior");

						if (!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, message, caption);
						}

						loadedScenarioIsPreVer2 = true;
					}
					else
					{
						loadedScenarioIsPreVer2 = false;
						return scenario;
					}
					// Write new version code 
					sb.Append("# Code generator:\t" + currentCodeGenFirstPart + "." + currentCodeGenSecondPart + "\n");

				}
				else // if line isn't the code generator line
				{
					sb.Append(line + "\n");
				}
			}
            
			return sb.ToString();
		}
	}
}
