namespace ValdaVo
{
	using System;
	using System.Text;
	using System.Windows.Forms;


	/// <summary>
	/// Convert the loaded scenatio from an older version to the current version.
	/// </summary>
	public abstract class  VersionConverter
	{
		/// <summary>
		/// Set in Converter construction. Is a reference back to the ScenEdit instance.
		/// </summary>
		protected ScenEdit mainApp;


		/// <summary>
		/// The conversion method that should be used when converting a loaded scenario.
		/// </summary>
		/// <param name="scenario">The scenario loaded and which may need conversion</param>
		/// <returns>The converted scenario</returns>
		public abstract string convert(string scenario);

		public VersionConverter(ScenEdit _mainApp)
		{
			this.mainApp = _mainApp;
		}
	}

	/// <summary>
	/// This class is used when converting a loaded SimBaby scenario to the latest version.
	/// </summary>
	public class SimBabyVersionConverter : VersionConverter
	{
		/// <summary>
		/// Is used to save <code>true</code> if we are loading a pre version 2, and <code>false</code> otherwise.
		/// However, this field is NOT currently used for anything, so it can safely be removed if/when needed.
		/// </summary>
		private bool loadedScenarioIsPreVer2;

		public SimBabyVersionConverter(ScenEdit _mainApp) : base(_mainApp)
		{
		}


		/// <summary>
		/// Set the "Code generator" string in the scenarioString to the current version
		/// if an older version is found. Warn the user if the loaded version is older or newer.
		/// Otherwise do nothing.
		/// </summary>
		/// <param name="scenario">The loaded scenario</param>
		/// <returns></returns>
		public override string convert(string scenario)
		{
			StringBuilder retStr = new StringBuilder();
			// Only the "# Code generator:" line is changed, and every other line is copied with a
			// trailing "\n". With no such line, no warning is shown and all lines are copied.
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(scenario, "\n");
			while(st.HasMoreTokens())
			{
				string line = st.NextToken();
				if(line.StartsWith("# Code generator:"))
				{
					// Index 18 skips the 17-character header and the one separator character after
					// it, which is the tab written back below.
					string oldVersion = line.Substring(18);
					mainApp.setLoadedScenarioCodeGenVersionString(oldVersion);
					// Only the first and third characters are read, so versions are taken as
					// single-digit "main.sub", such as "2.1". A non-digit in either place makes
					// Convert.ToInt32 throw.
					string mainVersion = oldVersion.Substring(0,1); 
					string subVersion = oldVersion.Substring(2,1);

					string currentMainVersion = TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(0,1);
					string currentSubVersion = TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(2,1);

					bool noVersion = oldVersion.Equals("NoVersion");
					int mainInt = noVersion ? 0 : Convert.ToInt32(mainVersion);
					int subInt = noVersion ? 0 : Convert.ToInt32(subVersion);
					//Step 1: Check if a newer version is loaded
					int currentMainInt = Convert.ToInt32(currentMainVersion);
					int currentSubInt = Convert.ToInt32(currentSubVersion);
					// The loaded version is recorded before any warning, whether or not conversion
					// follows.
					RuntimeModeController.SetScenarioVersion(mainInt, subInt);
					String str = "versionTextScenario";
					if(!RuntimeModeController.IsScenarioMode())
						str = "versionTextHandler";
					// Newer means a higher main, or an equal main with a higher sub. A newer file
					// only gets a warning, which is skipped when OnlyDoConversion is set.
					if(mainInt > currentMainInt || (mainInt >= currentMainInt && subInt > currentSubInt))
					{
						string title = Params.resTranslate("VersionConflictText");
						string message = string.Format(
							Params.resTranslate("versionTextNewer"),
							Params.resTranslate(str), "SimBaby");
						if (!mainApp.OnlyDoConversion) 
						{
							MessageBox.Show(mainApp, message, title);
						}
					}
				
					//Step 2: Check if an older version is loaded
					if (mainApp.getLoadedScenarioCodeGenVersionString().Equals(
						"NoVersion") || mainInt < currentMainInt || (mainInt == currentMainInt && subInt < currentSubInt))
					{
						string title = RuntimeModeController.IsScenarioMode() ? 
							Params.resTranslate("UpgradeScenarioTitle") : Params.resTranslate("UpgradeHandlerTitle");
						string message = string.Format(
							Params.resTranslate("versionTextOlder"),
							Params.resTranslate(str), "SimBaby");
						if (!mainApp.OnlyDoConversion) 
						{
							MessageBox.Show(mainApp, message, title);
						}
						loadedScenarioIsPreVer2 = true;
					} 
					else 
					{
						loadedScenarioIsPreVer2 = false;
						// Returning here ends the scan at the header, so a current or newer
						// scenario comes back exactly as loaded.
						return scenario;  //No changes was done, so conversion is not necessary
					}
					// An older scenario gets its header rewritten to the current version, and the
					// loop still copies the remaining lines.
					retStr.Append("# Code generator:\t" + currentMainVersion
						+ "." + currentSubVersion + "\n");
				} 
				else 
				{
					retStr.Append(line + "\n");
				}
			}
			return retStr.ToString();
		}
	}
}
