/*
 * Brings a loaded scenario text toward the current code-generator format, and reads value ranges
 * from trend files. convert walks the text line by line. The "# Code generator:" header decides
 * the handling: the scenario is rejected below major version 2, returned unchanged when it is
 * current or newer, and otherwise rewritten with an upgraded header. "#TrendAction" lines are
 * copied together with the line after them, and that next line may be altered according to a flag
 * set from the header. readMaxMinValsFromTrend scans labelled sections of a trend file into a
 * TrendMaxMinValues object, and any error is shown to the user and logged.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace ValdaVo
{
	/// <summary> 
	/// Converts the format of the loaded scenario into the latest format available.
	/// Version: All versions of ValdaVo.
	/// </summary>
	public class ValdaVoVersionConverter : VersionConverter
	{
		/// <summary>
		/// Instance state that is set while reading the header and read later by the "#TrendAction"
		/// branch, so it has an effect only on lines that come after the header.
		/// </summary>
		bool loadedScenarioIsPreVer2 = false;


		public ValdaVoVersionConverter(ScenEdit _mainApp) : base(_mainApp)
        {
        }
		
		/* converts the scenario to the latest format 
		** (for now the V2 is the standard format on export. includes the transition TimeEvent fix)
		** in: scenario: loaded scenario in any version
		** returns: the scenario in V2 format
		*/
		public override String convert(String scenario)
		{
			StringBuilder sb = new StringBuilder();
			// Each line is re-appended with "\n", so the rebuilt text always ends with a newline.
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(scenario, "\n");
			while (st.HasMoreTokens())
			{
				String tmp = st.NextToken();
				
				if (tmp.StartsWith("# Code generator:"))
				{
					// Set the version string 
					String versionString = tmp.Substring(18);
					mainApp.setLoadedScenarioCodeGenVersionString(versionString);
					
					// extract major, minor from the version string, e.g. major=2 and minor=2 in "2.2.9481"
					bool isNoVersion = versionString.Equals("NoVersion");
					// Only the characters at positions 0 and 2 are read, so major and minor must
					// each be one digit; "NoVersion" borrows the current generator's digits.
					String majorStr = isNoVersion ? TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0, 1) : versionString.Substring(0, 1);
					String minorStr = isNoVersion ? TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2, 1) : versionString.Substring(2, 1);

					// extract supported major, minor from the current codegen, e.g. major=2 and minor=2 in "2.2.9481"
					String otherMajorStr = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0, 1);
					String otherMinorStr = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2, 1);

					// convert the version strings to integers
					int major = System.Convert.ToInt32(majorStr);
					int minor = System.Convert.ToInt32(minorStr);
					int otherMajor = System.Convert.ToInt32(otherMajorStr);
					int otherMinor = System.Convert.ToInt32(otherMinorStr);

					// is it ancient?
					if (major < 2)
					{
						throw new ScenarioConversionException("Scenario was created by a scenario editor version 1.x or lower. " +
							"This scenario is too old to be loaded by this scenario editor (version " + 
							otherMajor + "." + otherMinor + ".");
					}

					// Must come before the IsScenarioMode calls below, which depend on the version
					// recorded here.
					RuntimeModeController.SetScenarioVersion(major, minor);
					String runnableText = "versionTextScenario";
					if ( ! RuntimeModeController.IsScenarioMode() )
					{
						runnableText = "versionTextHandler";
					}

					// A newer file only triggers a warning; processing continues with the checks
					// below.
					if ( (major > otherMajor) || ( (major == otherMajor) && (minor > otherMinor) ) )	// is too new...
					{
						String title = Params.resTranslate("VersionConflictText");
						String message = String.Format(Params.resTranslate("versionTextNewer"), 
													   Params.resTranslate(runnableText),
													   "ValdaVo");

						if (!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, message, title);
						}
					}

					// With a current version of 2.2, a loaded 2.3 returns the input untouched,
					// while 2.1 or "NoVersion" takes the upgrade path. On this early return the
					// partly built sb is discarded.
					if (!mainApp.getLoadedScenarioCodeGenVersionString().Equals("NoVersion") && 
						(major > otherMajor || minor >= otherMinor))	// is not too old nor too new...
					{
						loadedScenarioIsPreVer2 = false;
						return scenario;
					}
					else
					{
						String title = RuntimeModeController.IsScenarioMode() ? 
										Params.resTranslate("UpgradeScenarioTitle") : 
										Params.resTranslate("UpgradeHandlerTitle");
						String message = String.Format(Params.resTranslate("versionTextOlder"), 
												       Params.resTranslate(runnableText),
													   "ValdaVo");
						// OnlyDoConversion suppresses dialogs, e.g. for conversion with no user
						// present.
						if (!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, message, title);
						}
						// is loaded scenario pre version 2?
						if (major < 2)
						loadedScenarioIsPreVer2 = true;
					}
					
					// Update to current version
					sb.Append("# Code generator:\t" + otherMajorStr + "." +  otherMinorStr + "\n");
					
				}
				else if (tmp.StartsWith("#TrendAction"))
				{
					// The following line is expected as "#value;digit...", e.g. "#120;1x" gives
					// value "120" and reach "1", which is rewritten to "#120;2x" when the flag is
					// set. If "#TrendAction" is the last line, nothing is appended for it.
					String row1 = tmp;
					if (st.HasMoreTokens())
					{
						String row2 = st.NextToken();
						String row2Backup = row2.ToString();

						int separatorIndex = row2.IndexOf(";");
						String patientAlartmValueString = row2.Substring(1, separatorIndex-1);
						String alReach = row2.Substring(separatorIndex+1, 1);

						if (this.loadedScenarioIsPreVer2 && alReach.Equals("1"))
						{
							String modifiedRow2 = "#" + patientAlartmValueString + ";2" + row2.Substring(separatorIndex+2);
							sb.Append(row1 + "\n");
							sb.Append(modifiedRow2 + "\n");
						}
						else
						{
							sb.Append(row1 + "\n");
							sb.Append(row2Backup + "\n");
						}
					}
				}
				else
					sb.Append(tmp + "\n");
			}
			
			return sb.ToString();
		}

		/**
		 * Read the max and min values from the trend file
		 */
		public void readMaxMinValsFromTrend(TrendMaxMinValues values, String filepath)
		{
			try
			{
				String gSeper = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString();
				String lSeper = ".";
			
				// Read from the file specified by the filename.
				using (StreamReader s = new StreamReader(File.OpenRead(filepath)))
				{
					// Stays 0 until a "Version" line is read, so only sections that come after
					// that line use the ranges stored in the file.
					double fileVersion = 0.0;
					String row = "";

					while ((row = s.ReadLine()) != null)
					{
						// Check File version
						if (row.Equals("Version"))
						{
							String tmpRow2 = s.ReadLine().Replace(lSeper, gSeper);
							fileVersion = System.Convert.ToDouble(tmpRow2);
							continue;
						}

						else if (row.Equals("BPSys"))
						{
							// Two lines follow each label before the range; version-0 files use
							// fixed defaults, otherwise the next two lines are max then min.
							s.ReadLine().Replace(lSeper, gSeper);
							s.ReadLine().Replace(lSeper, gSeper);
							if (fileVersion == 0)
							{
								values.BPMax = 230;
								values.BPMin = 0;
							}
							else 
							{
								values.BPMax = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.BPMin = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}
						else if (row.Equals("BPDia"))
						{
							// BPDia's four value lines are consumed so that they are not checked
							// as section labels.
							s.ReadLine();
							s.ReadLine();
							s.ReadLine();
							s.ReadLine();
							continue;
						}

						else if (row.Equals("SpO2"))
						{
							s.ReadLine();
							s.ReadLine();
							if (fileVersion == 0)
							{
								values.SpO2Max = 100;
								values.SpO2Min = 0;
							}
							else 
							{
								values.SpO2Max = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.SpO2Min = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}

						else if (row.Equals("CO2"))
						{
							s.ReadLine();
							s.ReadLine();
							if (fileVersion == 0)
							{
								values.CO2Max = 15000;
								values.CO2Min = 0;
							}
							else 
							{
								values.CO2Max = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.CO2Min = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}

						else if (row.Equals("HR"))
						{
							s.ReadLine();
							s.ReadLine();
							if (fileVersion == 0)
							{
								values.HRMax = 200;
								values.HRMin = 0;
							}
							else 
							{
								values.HRMax = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.HRMin = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}

						else if (row.Equals("BR"))
						{
							s.ReadLine();
							s.ReadLine();
							if (fileVersion == 0)
							{
								values.BRMax = 60;
								values.BRMin = 0;
							}
							else 
							{
								values.BRMax = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.BRMin = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}

						else if (row.Equals("Temp"))
						{
							s.ReadLine();
							s.ReadLine();
							if (fileVersion == 0)
							{
								values.TempMax = 4500.0;
								values.TempMin = 2500.0;
							}
							else 
							{
								values.TempMax = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
								values.TempMin = System.Convert.ToDouble(s.ReadLine().Replace(lSeper, gSeper));
							}
						}
					}
				}
			}
			catch (Exception er)
			{
				// Any failure, such as a missing file or an unparsable number, ends the scan;
				// fields assigned before it keep their new values.
				MessageBox.Show(mainApp, Params.resTranslate("ErrLoadTrendConvertText"), Params.resTranslate("TrendLoadErrText"));
				Params.log(DateTime.Now.ToString() + " (ValdaVoVersionConverter.cs) readMaxMinValsFromTrend() " + er.ToString());
			}
		}
	}
}
