/*
 * Updates scenario or handler text from older code-generator versions and reads axis limits from
 * trend files. convert scans the text line by line: the code-generator tag sets the stored
 * scenario version, may show a newer- or older-version message, and decides whether the rest is
 * rewritten. When the text is older, the tag is replaced with the current version, and
 * trend-action lines of type 1 become type 2 if loadedScenarioIsPreVer2 is set.
 * readMaxMinValsFromTrend fills a TrendMaxMinValues from named sections in a trend file, using
 * fixed defaults when no version line comes before a section.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for ValdaVoVersionConverter.
	/// </summary>
	public class ValdaVoVersionConverter : VersionConverter
	{
		// Determines if we should convert alarm limit events in the loaded senario
		private bool loadedScenarioIsPreVer2 = false;

		public ValdaVoVersionConverter(ScenEdit _mainApp):base(_mainApp)
		{
		}

		/// <summary>
		/// Takes the scenario or handler as a string and returns an updated string if conversion
		/// was needed. The code generator version tag is also updated.
		/// </summary>
		/// <param name="scenario"></param>
		/// <returns>The new converted scenario/Handler</returns>
		public override String convert(String scenario)
		{			
			StringBuilder sb = new StringBuilder();			
			// Splits on "\n" only, and every line written back gets "\n" appended.
			SupportClass.Tokenizer stok = new SupportClass.Tokenizer(scenario,"\n");
			while(stok.HasMoreTokens())
			{
				String curline = stok.NextToken();
				//Check for code generator tag
				if(curline.StartsWith("# Code generator:"))
				{		 
					// Skips the 17-character prefix and the separator after it, which is written
					// back as a tab below.
					String codegenStr = curline.Substring(18);
					// Store scenario version for later use
					mainApp.setLoadedScenarioCodeGenVersionString(codegenStr);
					// Extract major/minor version and cast it to int
					bool noVersion = codegenStr.Equals("NoVersion");
					// Only the characters at positions 0 and 2 are read, so only single-digit
					// major and minor numbers are parsed; "NoVersion" counts as the current
					// version.
					String majVer = noVersion ? TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0,1) : codegenStr.Substring(0,1);					
					String minVer = noVersion ? TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2,1) : codegenStr.Substring(2,1);
					String curver = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0,1);
					String curver2 = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2,1);

					int majorVer = Convert.ToInt32(majVer);
					int minorVer = Convert.ToInt32(minVer);
					int curmajor = Convert.ToInt32(curver);
					int curminor = Convert.ToInt32(curver2);
					if(majorVer < 2) {
						throw new ScenarioConversionException("Scenario was created by a scenario editor version 1.x or lower. This scenario is too old to be loaded by this scenario editor (version "+curmajor+"."+curminor+".");
					}
					// Store version
					RuntimeModeController.SetScenarioVersion(majorVer,minorVer);

					String versTag = "versionTextScenario";
					if(!RuntimeModeController.IsScenarioMode())
						versTag = "versionTextHandler";
					// Check if loaded scenario is more recent than the code generator
					if(majorVer > curmajor || (majorVer >= curmajor && minorVer > curminor))
					{
						String title = Params.resTranslate("VersionConflictText");
						String text =  String.Format(Params.resTranslate("versionTextNewer"), Params.resTranslate(versTag), "ValdaVo");
						if(!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, text, title);
						}
					}
					// Check if loaded scenario is older than code generator
					if(mainApp.getLoadedScenarioCodeGenVersionString().Equals("NoVersion") || (majorVer <= curmajor && minorVer < curminor))
					{
						String title = RuntimeModeController.IsScenarioMode()? Params.resTranslate("UpgradeScenarioTitle"):Params.resTranslate("UpgradeHandlerTitle");
						String text = String.Format(Params.resTranslate("versionTextOlder"), Params.resTranslate(versTag), "ValdaVo");
						if(!mainApp.OnlyDoConversion)
						{
							MessageBox.Show(mainApp, text, title);
						}
						if(majorVer<2)
							loadedScenarioIsPreVer2 = true; // Need to convert alarm events
					}
					else
					{
						// The original text is returned at once and unchanged, discarding what has
						// been built and leaving the tag as it was.
						loadedScenarioIsPreVer2 = false;
						return scenario;
					}
					// The tag line is rewritten with the current version in place of the loaded
					// one.
					sb.Append("# Code generator:\t"+ curver + "." + curver2 + "\n");
				}
				else if (curline.StartsWith("#TrendAction"))
				{
					string fileLine = curline;
					// A "#TrendAction" line is copied together with the line after it; if there is
					// no following line, the marker line itself is dropped.
					if(stok.HasMoreTokens()) {
						String trendAction = stok.NextToken();
						string originalTrendAction = trendAction.ToString(); // Copy
						int semicol = trendAction.IndexOf(";");
						// The action line is read as a one-character prefix, the name, ";" and a
						// one-character type, so "#Name;1rest" gives name "Name" and type "1" and
						// is rewritten as "#Name;2rest".
						string actionName = trendAction.Substring(1,semicol-1);
						string typeStr = trendAction.Substring(semicol+1,1);
						if(loadedScenarioIsPreVer2 && typeStr.Equals("1")) {
							
							String newAction = "#"+actionName+";2" + trendAction.Substring(semicol+2);
							sb.Append(fileLine + "\n");
							sb.Append(newAction + "\n");
						}
						else 
						{
							sb.Append(fileLine + "\n");
							sb.Append(originalTrendAction + "\n");
						}
					}

				}
				else
				{
					sb.Append(curline+"\n");
				}
			}
			return sb.ToString(); 
		}

		public void readMaxMinValsFromTrend(TrendMaxMinValues values, string filepath)
		{
			try
			{
				string systs = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString();
				string newSep = ".";

				using (StreamReader sr = new StreamReader(File.OpenRead(filepath)))
				{
					// Stays 0.0 unless a "Version" line is read before a section, and in that case
					// each section below uses its fixed defaults.
					double version = 0.0;
				
					string line = "";
					while((line = sr.ReadLine()) != null)
					{
						if(line.Equals("Version"))
						{
							string versionval = sr.ReadLine().Replace(newSep, systs);
							version = Convert.ToDouble(versionval);
						}
						else if(line.Equals("BPSys"))
						{
							// Color and line width are read and discarded; a versioned section
							// then holds max and min on the next two lines.
							sr.ReadLine().Replace(newSep, systs); // Color
							sr.ReadLine().Replace(newSep, systs); // Line width
							if(version == 0.0)
							{
								values.BPMax = 230.0;
								values.BPMin = 0.0;
							}
							else
							{
								values.BPMax = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs)); 
								values.BPMin = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs)); 
							}
						}
						else if(line.Equals("BPDia"))
						{
							// This section's four lines are skipped so the reader stays aligned
							// with the next section name.
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							sr.ReadLine(); // BPMax
							sr.ReadLine(); // BPMin
						}
						else if(line.Equals("SpO2"))
						{
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							if(version == 0.0)
							{
								values.SpO2Max = 100.0;
								values.SpO2Min = 0.0;
							}
							else
							{
								values.SpO2Max = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
								values.SpO2Min = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
							}
						}
						else if(line.Equals("CO2"))
						{
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							if(version == 0.0)
							{
								values.CO2Max = 15000.0;
								values.CO2Min = 0.0;
							}
							else
							{
								values.CO2Max = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
								values.CO2Min = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
							}
						}
						else if(line.Equals("HR"))
						{
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							if(version == 0.0)
							{
								values.HRMax = 200.0;
								values.HRMin = 0.0;
							}
							else
							{
								values.HRMax = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
								values.HRMin = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
							}
						}
						else if(line.Equals("BR"))
						{
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							if(version == 0.0)
							{
								values.BRMax = 60.0;
								values.BRMin = 0.0;
							}
							else
							{
								values.BRMax = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
								values.BRMin = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
							}
						}
						else if(line.Equals("Temp"))
						{
							sr.ReadLine(); // Color
							sr.ReadLine(); // Line width
							if(version == 0.0)
							{
								values.TempMax = 4500.0;
								values.TempMin = 2500.0;
							}
							else
							{
								values.TempMax = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
								values.TempMin = Convert.ToDouble(sr.ReadLine().Replace(newSep, systs));
							}
						}
					}			
				}
			}
			catch (Exception exc)
			{
				// Any read or parse failure shows a message and is logged, and values already set
				// on the target object are kept.
				MessageBox.Show(mainApp, Params.resTranslate("ErrLoadTrendConvertText"), Params.resTranslate("TrendLoadErrText"));
				Params.log(DateTime.Now.ToString() + " (ValdaVoVersionConverter.cs) readMaxMinValsFromTrend() " + exc.ToString());					
			}
		}
		
	}
}
