using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Windows.Forms;


namespace ValdaVo
{
	/// <summary>
	/// Typomvandlare för trender
	/// </summary>
	public class TrendConverter : ItemConverter
	{
        /// <summary>
        /// Holds target paths the user has declined to overwrite. Being static, each declined file
        /// is not asked about again while the process runs. Matching is on the exact path string.
        /// </summary>
        public static ArrayList trendsNotToCopy = new ArrayList();

		/// <summary>
		/// Returnerar classnamnet
		/// </summary>
		/// <returns></returns>
		public override string getClassName()
		{
			return "TrendAction";
		}
		
		/// <summary>
		/// Kopierar trendfilen från SimBaby katalogen till användarkatalogen.
		/// Returnerar attributsträngen oförändrad.
		/// </summary>
		/// <param name="_attributeString"></param>
		/// <param name="_oldID"></param>
		/// <returns></returns>
		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				// Sätt sökvägen till SimBaby katalogen genom att byta ut ValdaVo -> SimBaby
				// i sökvägen till användarkatalogen
				string SimBabyPath = Params.UserBase.Replace("ValdaVo", "SimBaby");
				// Sätt den relativa sökvägen till SimBabys trend fil
				
				string SimBabyRelPath = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";
                // For SimStore scenarios, the ".cy8" variant is used if it exists in the other
                // model's folder. The same suffixed relative path then names both files.
                if (Params.IS_SIMSTORE_SCENARIO)
                    if (File.Exists(SimBabyPath + SimBabyRelPath + ".cy8"))
                        SimBabyRelPath += ".cy8";
				// Sätt den absoluta vägen av SimBaby filen som ska kopieras
				string dstfile = SimBabyPath + SimBabyRelPath;
				
				// Sätt den absoluta vägen dit filen ska kopieras
				string srcfile = Params.UserBase + SimBabyRelPath;
				
				try
				{
					// The path check runs before copyTrend, so a rejected trend name never creates
					// a directory or touches any file.
					checkTrendPath(Params.UserBase, SimBabyRelPath);
					copyTrend(srcfile, dstfile, "toValdaVo");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.SimBaby_to_ValdaVo(): " + e.Message);

                    // Only the SimBaby/ValdaVo conversions turn a copy failure into an ERROR
                    // notice. The other conversions only log it.
                    description = Params.resTranslate("ErrLoadTrendConvertText") + " " + SimBabyRelPath;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}
			}
			// The attribute string is always returned unchanged. Only files are affected.
			return _attributeString;
		}
        
		/// <summary>
		/// Kopierar trendfilen från ValdaVo katalogen till användarkatalogen.
		/// Returnerar attributsträngen oförändrad.
		/// </summary>
		/// <param name="_attributeString"></param>
		/// <param name="_oldID"></param>
		/// <returns></returns>
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				// Sätt sökvägen till ValdaVo katalogen genom att byta ut SimBaby -> ValdaVo
				// i sökvägen till användarkatalogen
				string ValdaVoPath = Params.UserBase.Replace("SimBaby", "ValdaVo");
				// Sätt den relativa sökvägen till SimMans trend fil
				string ValdaVoRelPath = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";

                if (Params.IS_SIMSTORE_SCENARIO)
                    if (File.Exists(ValdaVoPath + ValdaVoRelPath + ".cy8"))
                        ValdaVoRelPath += ".cy8";
				// Sätt den absoluta vägen av ValdaVo filen som ska kopieras
				string dstfile = ValdaVoPath + ValdaVoRelPath;
				
				// Sätt den absoluta vägen dit filen ska kopieras
				string srcfile = Params.UserBase + ValdaVoRelPath;
				
				try
				{
					checkTrendPath(Params.UserBase, ValdaVoRelPath);
					copyTrend(srcfile, dstfile, "toSimBaby");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVo_to_SimBaby(): " + e.Message);
					
					description = Params.resTranslate("ErrLoadTrendConvertText") + " " + ValdaVoRelPath;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}
			}
			return _attributeString;
		}
		
		// Typomvandlingen SimBaby till SimNewB
		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				// Sätt den relativa sökvägen till trend filen
				string ValdaVoRelPath = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";
				// Sätt den absoluta vägen av SimBaby filen som ska kopieras
				string dstfile = Params.UserBase.Replace("SimNewB", "SimBaby") + ValdaVoRelPath;
				
				// Sätt den absoluta vägen dit filen ska kopieras
				string srcfile = Params.UserBase + ValdaVoRelPath;
				
				try
				{
					checkTrendPath(Params.UserBase, ValdaVoRelPath);
					copyTrend(srcfile, dstfile, "toSimNewB");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.SimBaby_to_SimNewB(): " + e.Message);
				}
			}
			return _attributeString;
		}


		/// <summary>
		/// Kopierar trendfilen från ValdaVo katalogen i den aktuella profilen till användarkatalogen.
		/// Returnerar attributsträngen oförändrad.
		/// </summary>
		/// <param name="_attributeString"></param>
		/// <param name="_oldID"></param>
		/// <returns></returns>
		public override string ValdaVo_to_Als(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
                // Get the current profile
                string strCurrentProfile = ValdaVoSetup.getCurrentProfile();
                // A null profile falls back to "default". The next check also falls back to
                // default if the profile's folder is missing.
                if (strCurrentProfile == null)
                {
                    strCurrentProfile = "default";
                }

				// Bygg upp en path som pekar mot trenderna för den aktuella profilen och simulatorn
				string strSimBabyPath = Path.Combine(Params.UserDataFolder, Path.Combine(strCurrentProfile, "ValdaVo"));

				// Om inte katalogen finns, använd default-profilen
				if (!Directory.Exists(strSimBabyPath))
				{
					// UserDataFolder is joined here by plain concatenation, so it must end with a
					// directory separator to form the same path that Path.Combine would.
					strSimBabyPath = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";
				}

				
				// Sätt den relativa sökvägen till trend filen
				string strTrendString = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";;
				string strSimBabyRelPath = Path.Combine(strSimBabyPath, strTrendString);

				// Sätt den absoluta vägen dit filen ska kopieras
				string strValdaVoPath = Params.UserBase;
				string strSrcPath = strValdaVoPath + strTrendString;
				
				try
				{
					checkTrendPath(Params.UserBase, strTrendString);
					copyTrend(strSrcPath, strSimBabyRelPath, "toAls");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVo_to_Als(): " + e.Message);
				}
			}
			return _attributeString;
		}
		
		
		public override string AlsToSimJunior(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				string strCurrentProfile = ValdaVoSetup.getCurrentProfile();
				if (strCurrentProfile == null)
				{
					strCurrentProfile = "default";
				}

				// Bygg upp en path som pekar mot trenderna för den aktuella profilen och simulatorn
				string strSimBabyPath = Path.Combine(Params.UserDataFolder, Path.Combine(strCurrentProfile, "AlsIA"));

				// Om inte katalogen finns, använd default-profilen
				if (!Directory.Exists(strSimBabyPath))
				{
					strSimBabyPath = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "AlsIA";
				}
				// Sätt den relativa sökvägen till trend filen
				string strTrendString = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";;
				string strSimBabyRelPath = Path.Combine(strSimBabyPath, strTrendString);

				// Sätt den absoluta vägen dit filen ska kopieras
				string strValdaVoPath = Params.UserBase;
				string strSrcPath = strValdaVoPath + strTrendString;
				
				try
				{
					checkTrendPath(Params.UserBase, strTrendString);
					copyTrend(strSrcPath, strSimBabyRelPath, "toSimJunior");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.AlsToSimJunior(): " + e.Message);
				}
			}
			return _attributeString;
		}


		public override string AlsToSimMom(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				// Aktiv profil, eller 'default' om ingen finns
				string strCurrentProfile = ValdaVoSetup.getCurrentProfile();
				if (strCurrentProfile == null)
				{
					strCurrentProfile = "default";
				}

				// Bygg upp en path som pekar mot trenderna för den aktuella profilen och simulatorn
				string strSimBabyPath = Path.Combine(Params.UserDataFolder, Path.Combine(strCurrentProfile, "AlsIA"));

				// Om inte katalogen finns, använd default-profilen
				if (!Directory.Exists(strSimBabyPath))
				{
					strSimBabyPath = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "AlsIA";
				}


				
				// Sätt den relativa sökvägen till trend filen
				string strValdaVoRelPath = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";;
				string strSimBabyRelPath = Path.Combine(strSimBabyPath, strValdaVoRelPath);
				string strValdaVoPath = Params.UserBase;
				
				string strSrcPath = strValdaVoPath + strValdaVoRelPath;//in the UserBase folder
				
				try
				{
					checkTrendPath(Params.UserBase, strValdaVoRelPath);
					copyTrend(strSrcPath, strSimBabyRelPath, "toSimMom");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.AlsToSimMom(): " + e.Message);
				}
			}
			return _attributeString;
		}


		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				string strCurrentProfile = ValdaVoSetup.getCurrentProfile();
				if (strCurrentProfile == null)
				{
					strCurrentProfile = "default";
				}

				// Bygg upp en path som pekar mot trenderna för den aktuella profilen och simulatorn
				string strUserProfilePath = Path.Combine(Params.UserDataFolder, Path.Combine(strCurrentProfile, "ValdaVo"));

				// Om inte katalogen finns, använd default-profilen
				if (!Directory.Exists(strUserProfilePath))
				{
					strUserProfilePath = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";
				}


				// Sätt den relativa sökvägen till SimMans trend fil
				string strValdaVoTrend = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";;
				string strDstPath = Path.Combine(strUserProfilePath, strValdaVoTrend);

				// Sätt den absoluta vägen dit filen ska kopieras
				string strValdaVoPath = Params.UserBase;
				string strSrcPath = strValdaVoPath + strValdaVoTrend;

				
				string srcfile = strSrcPath;
				string dstfile = strDstPath;
				
				
				try
				{
					checkTrendPath(Params.UserBase, strValdaVoTrend);
					copyTrend(srcfile, dstfile, "toSimJunior");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVoToSimJunior(): " + e.Message);
				}
			}
			return _attributeString;
		}

		public override string ValdaVoToSimMom(string _attributeString, string _oldID)	
		{
			// Sätt sökvägen för trenden
			SupportClass.Tokenizer trendtok = new SupportClass.Tokenizer(_attributeString,";");
			if(trendtok.HasMoreTokens())
			{
				// Aktiv profil, eller 'default' om ingen finns
				string strCurrentProfile = ValdaVoSetup.getCurrentProfile();
				if (strCurrentProfile == null)
				{
					strCurrentProfile = "default";
				}

				// Bygg upp en path som pekar mot trenderna för den aktuella profilen och simulatorn
				string strUserProfilePath = Path.Combine(Params.UserDataFolder, Path.Combine(strCurrentProfile, "ValdaVo"));

				// Om inte katalogen finns, använd default-profilen
				if (!Directory.Exists(strUserProfilePath))
				{
					strUserProfilePath = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";
				}
				

				
				// Sätt den relativa sökvägen till SimMans trend fil
				string strValdaVoTrend = Params.TRENDS_DIR + trendtok.NextToken() + ".tnd";;
				string strDstPath = Path.Combine(strUserProfilePath, strValdaVoTrend);
				string strValdaVoPath = Params.UserBase;
				
				string strSrcPath = strValdaVoPath + strValdaVoTrend;//in the UserBase folder
				string srcfile = strSrcPath;
				string dstfile =  strDstPath;
				
				try
				{
					checkTrendPath(Params.UserBase, strValdaVoTrend);
					copyTrend(srcfile, dstfile, "toSimMom");
				}
				catch(Exception e)
				{	
					Params.log(DateTime.Now + " (TypeConverter.cs) TrendConverter.ValdaVoToSimMom(): " + e.Message);
				}
			}
			return _attributeString;
		}



		// Kontrollerar att trendfilen ligger i trendkatalogen
		private static void checkTrendPath(string basePath, string relPath)
		{
			// Appending "." and then trimming and re-adding one separator makes the prefix always
			// end in a separator. This stops a sibling folder whose name only starts with the
			// trends folder name from passing the check. GetFullPath resolves ".." segments in the
			// trend name before the comparison.
			string trendsDir = Path.GetFullPath(basePath + Params.TRENDS_DIR + ".")
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(basePath + relPath);
			// The comparison ignores case, matching Windows path rules. If a trend name resolves
			// outside the trends folder, this throws, and the caller's catch skips the copy.
			if (!fullPath.StartsWith(trendsDir, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("Invalid trend name: " + relPath);
			}
		}

		//// Metoden som sköter om själva filkonversionen
		
		private void copyTrend(string to, string from, string conversion_type)	
		{
			// if the directory doesn't exist, create it
			string dirName = System.IO.Path.GetDirectoryName(to);
			if(!System.IO.Directory.Exists(dirName))
			{
				System.IO.Directory.CreateDirectory(dirName);
			}

			// check if the file has the same last modified date as the source (R2.01.03)
			// if the file already exists: 
			// check if it differs from the source, in that case ask user for permission to overwrite
			bool copyYesNo = true; // copy yes(=true) or no(=false)?
			// If the target does not exist, it is copied without asking. If it exists with the
			// same last write time, nothing is copied. It is overwritten only when the times
			// differ and the user answers Yes.
			if(File.Exists(to))
			{
				copyYesNo = false;
				if(File.GetLastWriteTime(from) != File.GetLastWriteTime(to))
				{
                    // A file declined earlier is silently left as it is. copyYesNo stays false,
                    // and the user is not asked again.
                    if (trendsNotToCopy.IndexOf(to) < 0)
                    {
                        // The last modified dates are different -> ask user
                        string caption = Params.resTranslate("CopyTrendHeaderText");
                        string message = "";
                        if (conversion_type == "toValdaVo")
                        {
                            message = Params.resTranslate("CopyTrendQuestionText");
                        }
                        else if (conversion_type == "toSimBaby")
                        {
                            message = Params.resTranslate("CopyTrendQuestionText");
                        }
                        else if (conversion_type == "toAls")
                        {
                            message = Params.resTranslate("CopyTrendQuestionAlsText");
                        }
                        else if (conversion_type == "toSimMom")
                        {
                            message = Params.resTranslate("CopyTrendQuestionSimMomText");
                        }
                        else if (conversion_type == "toSimJunior")
                        {
                            message = Params.resTranslate("CopyTrendQuestionSimJuniorText");
                        }
                        else // else it is from simBaby to SimNewB
                        {
                            message = Params.resTranslate("CopyTrendQuestionSimNewBText");
                        }

                        // Get file length information
                        FileInfo fileFromInfo = new FileInfo(from);
                        FileInfo fileToInfo = new FileInfo(to);
                        // The translated message must use placeholders {0}-{2} for the target
                        // path, size and time, and {3}-{5} for the source path, size and time.
                        message = String.Format(message, to, fileToInfo.Length, File.GetLastWriteTime(to).ToString(), from, fileFromInfo.Length, File.GetLastWriteTime(from).ToString());
                        // A null owner lets the system choose the dialog's parent. The question
                        // blocks until the user answers.
                        if (MessageBox.Show(null, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Ok, overwrite with the new file
                            copyYesNo = true;
                        }
                        else
                        {
                            trendsNotToCopy.Add(to);
                        }
                    }
				} // else do nothing, copyYesNo=false
			}
			
			// copy file
			if(copyYesNo)
			{
				// overwrite is true because the target may already exist once the user has agreed.
				File.Copy(from, to, true);
			}
			
		}
	}
	
	/// <summary>
	/// Typomvandlare för Trend min/max (R2.1.3)
	/// </summary>
	public class TrendMaxMinConverter : ItemConverter
	{
		// Constructor creates TrendReader used to read trend params XML file
		public TrendMaxMinConverter()
		{
			// The trend parameter file is read once, when the converter is constructed, and reused
			// for every conversion.
			myTrendReader = new TrendParamReader(Params.TrendParamXmlPath);
		}
		
		private TrendParamReader myTrendReader;
		/// <summary>
		/// Returnerar classnamnet
		/// </summary>
		/// <returns></returns>
		public override string getClassName()
		{
			return "TrendMaxMinAction";
		}
		
		/// <summary>
		/// Iterera tills attributsträngen har förbrukats.
		/// Här hämtas max och min gränserna för varje trendparameter. Dessa jämförs sedan med värdena i attributsträngen.
		/// Är ett värde utanför gränserna reduceras det till gränsvärdet.
		/// </summary>
		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
		{
			// The attribute string holds pairs "max;min" per trend parameter, in the same order as
			// the curve parameter index, which starts at 1. For example, "140;60;-;-;" gives
			// parameter 1 max 140 and min 60, and parameter 2 unspecified.
			SupportClass.Tokenizer max_min_tok = new SupportClass.Tokenizer(_attributeString,";");
			System.Data.DataRow curveInfoRow;
			string tmpMax_Min = "";
			string tmpVal = "";
			int paramIdx = 1;		// Parameter index used in trend curves database (X_Curves.xml)
			int tmpGain = 1;		// Gain on param val, e.g. HR=100 => tmpGain=100 because curve value=.90 (multiplied by 100 => 90)
			// The notice text and type are reset on each call, so ValdaVo_to_SimBaby reuses the
			// same clamping with fresh notices.
			description = "";
			notification = ConverterNotificationObject.NotificationTypes.NONE;

			
			while(max_min_tok.HasMoreTokens())
			{
				tmpVal = max_min_tok.NextToken();
				curveInfoRow = myTrendReader.ReadUniqueCurveDataRow(Convert.ToString(paramIdx));
				
				// If no curve row is found, the original string is returned unchanged. Values
				// already rebuilt are dropped, but notices added to description stay.
				if(null == curveInfoRow) return _attributeString;  // Something has gone wrong
				
//				  Check if values > max curve value, if so reduce to max 
				if(!tmpVal.Equals("-")) // Don't bother about not specified values
				{
					decimal tmpArr = decimal.Parse(tmpVal);
					decimal myValue = Convert.ToDecimal(curveInfoRow["absmax"]);

					// SWITCH VALUES EXCEPTIONS: Case Sat and Etco2 must be converted from .90 to 90 etc.
					if((paramIdx == 2 || paramIdx == 3 || paramIdx == 8 || paramIdx == 9)) // tmpVal may have changed to string while reading first param (BP systole) which is ok
					{
						tmpGain = 100;
						myValue = Decimal.Multiply(myValue, 100);						// Multiply Myvalue by 100, e.g. Sat "max" = .90 => 90
						myValue = decimal.Round(myValue, 0);							// Round val to as integer
					}

					
					// Only values above absmax are lowered. Values within range keep their
					// original text exactly.
					if(tmpArr > myValue)
					{
						tmpVal = myValue.ToString();
						// Values are divided by the gain for display only. A value of 120 clamped
						// to 95 is shown as 1.2 -> 0.95, while the string gets "95".
						description = description +	String.Format(Params.resTranslate("TrendValueChanged"), Params.resTranslate("maxText"), curveInfoRow["name"], tmpArr/tmpGain, myValue/tmpGain)
							+ Environment.NewLine;
					}

				}
				tmpMax_Min += tmpVal + ";";
				
//				  Check if values < min curve value, if so increase to min 
				tmpVal = max_min_tok.NextToken();
				if(!tmpVal.Equals("-")) // Dont bother about not specified values
				{
					decimal tmpArr = decimal.Parse(tmpVal);
					decimal myValue = Convert.ToDecimal(curveInfoRow["absmin"]);

					// SWITCH VALUES EXCEPTIONS: Case Sat and Etco2 must be converted from .90 to 90 etc.
					if((paramIdx == 2 || paramIdx == 3 || paramIdx == 8 || paramIdx == 9)) // tmpVal may have changed to string while reading first param (BP systole) which is ok
					{
						tmpGain = 100;
						myValue = Decimal.Multiply(myValue, 100);						// Multiply Myvalue by 100, e.g. Sat "min" = .90 => 90
						myValue = decimal.Round(myValue, 0);							// Round val
					}

					
					// Only values below absmin are raised. The max check above never changes the
					// min token.
					if(tmpArr < myValue)
					{
						tmpVal = myValue.ToString();
						description = description +	String.Format(Params.resTranslate("TrendValueChanged"), Params.resTranslate("minText"), curveInfoRow["name"], tmpArr/tmpGain, myValue/tmpGain)
							+ Environment.NewLine; 
					}
				}
				tmpMax_Min += tmpVal + ";";
				
				paramIdx++;
				// The gain must be reset to 1 so that the next parameter's notice is not divided
				// by 100.
				tmpGain = 1; // Reset gain to default 1
			}
			// The comparison is on the text. Because the rebuilt string always ends with ";", any
			// input without a trailing ";" also raises ALERT, even when nothing was clamped.
			if(_attributeString != tmpMax_Min)
			{
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			return tmpMax_Min;
		}
        
		/// <summary>
		/// Samma som ovanför
		/// </summary>
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			return SimBaby_to_ValdaVo(_attributeString, _oldID);
		}
		
		
		//// Och för Als
		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			// Trend limits are passed through unchanged for this conversion and for the ones
			// below.
			return _attributeString;
		}
		
		public override string ValdaVo_to_Als(string _attributeString, string _oldID)
		{
			// New in R2.2.9 TrendMaxMin AS-IS
			return _attributeString;
		}
		
		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			return _attributeString;
			
		}
		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		public override string ValdaVoToSimMom(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
	}

	
	/// <summary>
	/// Typomvandlare för VitalSignsActions
	/// </summary>
	public class VitalSignsActionConverter : ItemConverter
	{
		public override string getClassName()
		{
			return "VitalSignsAction";
		}
		
		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
        
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		
		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		
		public override string ValdaVo_to_Als(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		
		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			return _attributeString;
			
		}
		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
		public override string ValdaVoToSimMom(string _attributeString, string _oldID)
		{
			return _attributeString;
		}
	}
	
	
	/// <summary>
	/// It is being used to transport information to the listbox with information about all type conversions during a import/export.
	/// </summary>
	public class ConverterNotificationObject
	{
		public enum NotificationTypes {ERROR, ALERT, NONE};
		
		private string _objectType = String.Empty;
		
		public string ObjectType
		{
			get{ return _objectType;}
			set{ _objectType = value;}
		}

		private string _frameLocalName;
		private string _itemDescription;
		private string _description;
		private NotificationTypes _type;
		private string _frameNativeID;
		private string _oldIdentification = String.Empty;
		
		public string IDBeforeConversion
		{
			get{ return _oldIdentification;}
		}
		public string Description
		{
			get{ return _description;}
		}
		public NotificationTypes Type
		{
			get{ return _type;}
		}
		public string FrameNativeID
		{
			get{ return _frameNativeID;}
		}

		/// <summary>
		/// A constructor.
		/// </summary>
		/// <param name="_frameNatID">The frame unic id.</param>
		/// <param name="_frameLocName">The frame human readeble name.</param>
		/// <param name="_itemDesc">A short description of the item type that can be read by a human.</param>
		/// <param name="_desc">A long description of the type conversion, what have happened do not speculate.</param>
		/// <param name="_oldID">The id that was used before the conversion.</param>
		/// <param name="_type">Is this a conversion that the program have considered illegal (error), may be illegal or If it have had to guess some values.</param>
		public ConverterNotificationObject(string _frameNatID, string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type)
		{
			_frameNativeID = _frameNatID;
			_frameLocalName = _frameLocName;
			_itemDescription = _itemDesc;
			_description = _desc;
			this._type = _type;
			this._oldIdentification = _oldID;
		}

		/// <summary>
		/// Represents a string with the frameLocalName and the itemDescription. It is used to put each conversion in its own ListItem in the WarningListBox.
		/// </summary>
		/// <returns>A string value with the frameLocalName and the itemDescription.</returns>
		public override string ToString()
		{
			// This text is what the warning list box shows for each notice.
			return _frameLocalName + ": " + _itemDescription;
		}
		
		/// <summary>
		/// Represents a string with the frameLocalName and the itemDescription or jest the itemDescription beroende på om argumentet är true or false.
		/// </summary>
		/// <param name="showFrameName">Shows the frameName if true.</param>
		/// <returns></returns>
		public string ToString(bool showFrameName)
		{
			if(showFrameName)
				return _frameLocalName + ": " + _itemDescription;
			else
				return _itemDescription;
		}
	}
	
	/// <summary>
	/// It is being used to transport information to the listbox with information about all type conversions during a import/export of MonitorOutput actions.
	/// </summary>
	public class OutputConverterNotificationObject : ConverterNotificationObject
	{
		private int _outputField;
		
		public int OutputField
		{
			get
			{
				return _outputField;
			}
		}

		public OutputConverterNotificationObject(string _frameNatID ,string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type, int _output) : base(_frameNatID, _frameLocName, _itemDesc, _desc, _oldID, _type)
		{
			_outputField = _output;
		}
	}
	
	/// <summary>
	/// It is being used to transport information to the listbox with information about all type conversions during a import/export of actions.
	/// </summary>
	public class ActionConverterNotificationObject : ConverterNotificationObject
	{
		private string _className;
		
		public string ClassName
		{
			get
			{
				return _className;
			}
		}
		
		/// <summary>
		/// A constructor.
		/// </summary>
		/// <param name="_frameNatID">The unic identification (frame ID).</param>
		/// <param name="_frameLocName">The human readable name.</param>
		/// <param name="_itemDesc">Short description of the item that have been converted.</param>
		/// <param name="_desc">Long description of the type conversion that was made.</param>
		/// <param name="_oldID">The ID that the action had before the convertion.</param>
		/// <param name="_type">If this is a critical error, was a little iffy or something very good.</param>
		/// <param name="_class">The name of the class (action) that was doing the conversion.</param>
		public ActionConverterNotificationObject(string _frameNatID, string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type, string _class) : base(_frameNatID, _frameLocName, _itemDesc, _desc, _oldID, _type)
		{
			this._className = _class;
		}
	}

    /// <summary>
    /// A class that is used to represent a Parse error.
    /// </summary>
    public class FileParseException : Exception
    {
        /// <summary>
        /// Creates a new <code>FileParseException</code> instance.
        /// </summary>
        /// <param name="Message">The detail message.</param>
        public FileParseException(String Message)
            :
            base(Message) { }
    }

}// End namespace
