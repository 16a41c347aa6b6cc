namespace ValdaVo
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using ValdaVo.Remote_Control;

	using System.Windows.Forms;

	/// <summary>
	///  Takes a flow diagram and creates the TCL code for it
	/// </summary>
	public class TCLCodeGenerator
	{
		/// <summary>
		/// Read from Params when the class is first used. The constructor copies the AlsIA,
		/// SimJunior or SimMom value into CodeGenVersion, and ExpandMacros substitutes that value
		/// for %CODEGEN_VERSION%.
		/// </summary>
		static public string CurrentCodeGenVersion_ValdaVo = Params.SCENARIO_VERSION_STRING_VALDAVO;
		static public string CurrentCodeGenVersion_SimBaby = Params.SCENARIO_VERSION_STRING_SIMBABY;
		static public string CurrentCodeGenVersion_SimNewB = Params.SCENARIO_VERSION_STRING_SimNewB;
		static public string CurrentCodeGenVersion_AlsIA = Params.SCENARIO_VERSION_STRING_AlsIA;
		static public string CurrentCodeGenVersion_SimMom = Params.SCENARIO_VERSION_STRING_SIMMOM;
		static public string CurrentCodeGenVersion_SimJunior = Params.SCENARIO_VERSION_STRING_SIMJUNIOR;

		/// <summary>
		/// These template paths are relative. WriteScenarioProlog and loadProcedureProlog prefix
		/// them with Params.CodeBase before opening them.
		/// </summary>
		const string workDir = @"template/";
		const string prologFileName = @"template/scenarioProlog.tcl";
		const string procedureFileName = @"template/procedureProlog.tcl";

		/// <summary>
		/// Accumulates the whole script in order. It starts with the expanded scenario prolog, then
		/// holds one expanded copy of the procedure template per frame, and when zipping it gains
		/// the "set InitState" line and the main loop.
		/// </summary>
		StringBuilder theScenario = new StringBuilder();
		/// <summary>
		/// Holds the Tcl state machine: a header, a while loop on $ScriptTerminationFlag, and a
		/// switch to which WriteProcedure adds one case per frame.
		/// </summary>
		StringBuilder mainLoop = new StringBuilder();
		string ScenarioFileName = "";
		string outputFileName = "";
		string Comment = "";
		/// <summary>
		/// ProcName, eventHandlingStatements and actionStatements are per-frame values that
		/// WriteProcedure sets just before it expands the procedure template. While the prolog is
		/// being expanded they still hold "Undefined" and empty strings.
		/// </summary>
		string ProcName = "Undefined";
		ScenEdit MainApp = null;
		string actionStatements = "";
		string eventHandlingStatements = "";
		string ScenarioDiagram = "";
		/// <summary>
		/// Stays empty unless some frame's nativeID equals the start frame's internal name. In that
		/// case it becomes that ID plus "_State".
		/// </summary>
		string InitialState = "";
		string CodeGenVersion;

		ArrayList returnValues = new ArrayList();
		ArrayList resultStates = new ArrayList();
		ArrayList expectStatements = new ArrayList();
		/// <summary>
		/// Raw lines of the procedure template, read once and expanded again for each frame.
		/// </summary>
		ArrayList procCode = new ArrayList();


		/// <summary>
		/// The code generator needs to know the name of the diagram (used for
		/// output file name), the name of the scenario's path, and the root
		/// directory of the diagram.
		/// </summary>
		public TCLCodeGenerator(ScenEdit myParent, string diagram, string filename, string path, string comment)
		{
			// All generation runs inside the constructor, in this order: the prolog is expanded,
			// the procedure template is read, each frame adds its procedure and switch case, and
			// finally the archive is written. The status calls move a progress display from 0 to
			// 100.
			MainApp = myParent;	
			ScenarioDiagram = diagram;
			ScenarioFileName = filename;
			Comment = comment;

			// Outside AlsIA, SimJunior and SimMom modes, the AlsIA version string is used as well.
			if (RuntimeModeController.IsAlsIAMode()) {
				// Write as much as possible as AlsIA
				CodeGenVersion = CurrentCodeGenVersion_AlsIA;
			}
			else if (RuntimeModeController.IsSimJuniorMode()) {
				// Write as much as possible as SimJunior
				CodeGenVersion = CurrentCodeGenVersion_SimJunior;
			}
			else if (RuntimeModeController.IsSimMomMode()) {
				// Write as much as possible as SimMom
				CodeGenVersion = CurrentCodeGenVersion_SimMom;
			}
			else {
				// Define all scenarios made with Instructor as AlsIA from now on ...
				CodeGenVersion = CurrentCodeGenVersion_AlsIA;
			}
			
			// Keeps the given file name. storeScenarioZipped later replaces its extension with
			// Params.SCENARIO_EXTENSION.
			outputFileName = string.Copy(ScenarioFileName);

			MainApp.showLoadSaveStatus(0);
			
			// Must run before anything else appends to theScenario, because the prolog has to open
			// the script.
			WriteScenarioProlog();
			
			MainApp.showLoadSaveStatus(10);

			loadProcedureProlog();

			MainApp.showLoadSaveStatus(20);

			mainLoop.Append("##########################################\n");
			mainLoop.Append("#\n");
			mainLoop.Append("# THE MAIN LOOP! \n");
			mainLoop.Append("#\n");
			mainLoop.Append("##########################################\n");
			mainLoop.Append("\nset State $InitState\n");
			mainLoop.Append("StartNextSysTimeout\n");
			mainLoop.Append("while { $ScriptTerminationFlag == 0 } {\n");
			mainLoop.Append("\tswitch $State {\n");


			// Every control in panel2 is cast to FrameIconComponent, so a control of any other
			// type raises InvalidCastException here. Frames are emitted in control-collection
			// order.
			int numberOfFrames = MainApp.panel2.Controls.Count;
			for(int i=0; i<numberOfFrames; i++) 
			{
				FrameIconComponent item = (FrameIconComponent)MainApp.panel2.Controls[i];
				WriteProcedure(item);
			}
			
			// Closes the switch and then the while loop opened above.
			mainLoop.Append("\t}\n");
			mainLoop.Append("}\n");

			MainApp.showLoadSaveStatus(40);
			
			storeScenarioZipped(path);
			MainApp.showLoadSaveStatus(100);
			Console.WriteLine("Done generating code...");
		}


		/// <summary>
		/// Writes b line by line, splitting on '\n' and ending each piece with the writer's own
		/// line terminator. For "a\n\nb" it writes "a", an empty line and "b". A trailing '\n' adds
		/// no extra empty line, and an empty string writes nothing.
		/// </summary>
		private void saveStringBuffToHost(StreamWriter writer, string b)
		{
			char[] c = b.ToCharArray();
			int n = b.Length;
			for (int i=0; i<n; i++)
			{
				string s = "";
				// The inner loop shares i with the outer one: it stops on the newline, and the
				// outer i++ then steps past it.
				for (; i<n; i++)
				{
					char ch = c[i];
					if (ch == '\n')
					{
						break;
					}
					s = s + ch;
				}
					
				try 
				{
					writer.Write(s);
					writer.WriteLine();
				}
				catch ( Exception ex )
				{
					//add to logfile
					Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) saveStringBuffToHost(StreamWriter, string): " + ex.Message);
					// Any write error is logged and replaced by a translated file-write error,
					// which ends the save.
					throw new Exception(Params.resTranslate("FileWriteErrText"));
				}
			}
		}

		/// <summary>
		/// Writes the same script content as storeScenarioZipped, but as a plain text file under
		/// path, overwriting any existing file.
		/// </summary>
		private void storeScenario(string path)
		{
			Encoding enc = null;
			StreamWriter writer = null;
			string name = path + Path.DirectorySeparatorChar + outputFileName;
			
			try
			{	// do this first so that we know that the writer object was created
				enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
				
                writer = new StreamWriter(name, false, enc); //false means open file & overwrite any existing file
				writer.AutoFlush = true;
			} 
			catch( NotSupportedException nex )
			{ 
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + nex.Message);
				// Encoding, I/O and permission failures only log and print. They leave writer
				// null, so nothing is written and no exception reaches the caller.
				Console.WriteLine("unsupported encoding>> " + Params.ENCODING);
			}
			catch( IOException ioex )
			{ 
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ioex.Message);
				Console.WriteLine("I/O Exception when opening file>> " + name);
			} 
			catch( UnauthorizedAccessException uaex )
			{ 
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + uaex.Message);
				Console.WriteLine("You don't have permission to access that file>> " + name);
			}
			catch( Exception ex )
			{
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ex.Message);
				// Only exceptions outside the three types above abort the save, with a translated
				// message.
				throw new Exception(Params.resTranslate("CannotOpenText") + this.outputFileName);
			}	

			if (writer != null)
			{
				using( StreamWriter sw = writer )
				{
					// Written in three pieces: the script body, then "set InitState <state>", then
					// the main loop, with progress reported at 60, 80 and 100.
					string theScen = theScenario.ToString();
					string initState = InitialState.ToString();
					string mLoop = mainLoop.ToString();
					
					saveStringBuffToHost(writer, theScen);

					MainApp.showLoadSaveStatus(60);

					saveStringBuffToHost(writer,"set InitState " + initState);

					MainApp.showLoadSaveStatus(80);

					saveStringBuffToHost(writer, mLoop);

					MainApp.showLoadSaveStatus(100);

				}
			}
		}
		
		/// <summary>
		/// Builds the scenario archive: first the generated script, then every resource the diagram
		/// refers to, then text entries and menu files. Missing resources are collected in X
		/// instead of aborting, and are reported together at the end.
		/// </summary>
		private void storeScenarioZipped(string path)
		{
			using (ZIPWrapper zip = new ZIPWrapper())
			{
				Encoding enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
				string outputFileNameWithoutDotExtension = Path.GetFileNameWithoutExtension(outputFileName);
				// For example, an outputFileName of "case.tcl" becomes "case" plus
				// Params.SCENARIO_EXTENSION, placed inside path.
				string name = path + Path.DirectorySeparatorChar + outputFileNameWithoutDotExtension + Params.SCENARIO_EXTENSION;
				// This appends to theScenario itself. Calling the method a second time on the same
				// instance would repeat the InitState line and the main loop.
				theScenario.Append("set InitState " + InitialState + "\n"); // Insert Initstate in scenario prolog (not main loop)
				theScenario.Append(mainLoop);
				// Turns every "\n" into "\r\n" before the script is encoded.
				addCarriageReturn(theScenario);
				
				string theScen = theScenario.ToString();
				
				try
				{
					// SimStore scenarios go through makeSimStoreScenario with the cookie.
					// Otherwise a plain zip is created and the script is stored as the entry
					// "scenario.tcl". A failure on either path aborts the save.
					if (Params.IS_SIMSTORE_SCENARIO)
						zip.makeSimStoreScenario(name, Params.SIMSTORE_COOKIE, theScen);
					else 
					{
						zip.makeZip(name);	// create new/overwrite zip file
						// Store generated .tcl code as an .tcl entry in the .zip archive
						Byte[] scenarioScript = (Byte[])enc.GetBytes(theScen);
						zip.addBytesToZipEntry("scenario.tcl", scenarioScript);
					}
				}
				catch (Exception e2)
				{
					// Add to log file
					Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
					Params.dbPriOut("Unable to save scenario.", 3);
					throw new Exception(Params.resTranslate("UnableSaveScenText"));
				}

				
				Params.dbPriOut("Writing to Zip file: " + name, 3);

				MainApp.showLoadSaveStatus(60);

				// X collects a readable description of each resource that could not be added; it
				// drives the error dialog at the end.
				ArrayList X = new ArrayList();

				ArrayList trendVector = MainApp.UsedTrends;

				// Each loop below keeps a ";"-terminated list of names already stored. It skips a
				// name found at the start of the list or as ";name;" inside it, so with "HR;BP;"
				// both HR and BP are skipped. Only successful adds are recorded, so a name that
				// failed is tried, and reported, again if it recurs.
				string UsedTrendString = "";

				foreach (string s in trendVector)
				{
					if (!(UsedTrendString.StartsWith(s + ";")) &&
						UsedTrendString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						string fn = Params.UserBase + Params.TRENDS_DIR + s;
						string trendExt;
						// ".tnd.cy8" is chosen only for SimStore scenarios when that file exists
						// in the trends folder; otherwise ".tnd" is used. The zip entry is the
						// trend name plus the chosen extension.
						if (Params.IS_SIMSTORE_SCENARIO && System.IO.File.Exists(fn + ".tnd.cy8"))
							trendExt = ".tnd.cy8";
						else // Probably running SimStore on an old scenario. We have to check here...
							trendExt = ".tnd";
						fn += trendExt;
						try
						{
							zip.addToZip(fn, s + trendExt);
							UsedTrendString = UsedTrendString + s + ";";
						}
						catch (IOException ioe)
						{ 
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ioe.Message);
							// An I/O failure only marks the trend as missing. Any other exception
							// aborts the whole save with an empty message.
							X.Add(s + trendExt + " (trend)");
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							throw new Exception("");
						}
					}
				}

				string UsedGHandlerString = ""; 

				foreach (object obj in MainApp.UsedGenericHandlers)
				{
					string s = (string)obj;
					if (!(UsedGHandlerString.StartsWith(s + ";")) &&
						UsedGHandlerString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						// Generic handlers are looked up by their bare name, with no extension
						// added, and stored under that name.
						string fn = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
						try
						{
							zip.addToZip(fn, s);
							UsedGHandlerString = UsedGHandlerString + s + ";";
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(s + " (Generic Handler)");
						}
					}

				}

				string UsedABCHandlerString = ""; 

				foreach (object obj in MainApp.UsedABCHandlers)
				{
					string s = (string)obj;
					if (!(UsedABCHandlerString.StartsWith(s + ";")) &&
						UsedABCHandlerString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						// ABC handlers are read from disk with Params.AIRWAY_HANDLER_EXTENSION
						// appended but stored in the zip under the bare name. The misc and
						// medication loops below follow the same pattern with their own folders
						// and extensions.
						string fn = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + Params.AIRWAY_HANDLER_EXTENSION;
						try
						{
							zip.addToZip(fn, s);
							UsedABCHandlerString = UsedABCHandlerString + s + ";";
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(s + " (ABC Handler)");
						}
					}

				}


				string UsedMiscHandlerString = ""; 

				foreach (object obj in MainApp.UsedMiscHandlers)
				{
					string s = (string)obj;
					if (!(UsedMiscHandlerString.StartsWith(s + ";")) &&
						UsedMiscHandlerString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						string fn = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + s + Params.VOCAL_SOUND_HANDLER_EXTENSION;
						try
						{
							zip.addToZip(fn, s);
							UsedMiscHandlerString = UsedMiscHandlerString + s + ";";
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(s + " (Misc Handler)");
						}
					}
				}

				string UsedDrugHandlerString = ""; 

				foreach (object obj in MainApp.UsedMedicHandlers)
				{
					string s = (string)obj;
					if (!(UsedDrugHandlerString.StartsWith(s + ";")) &&
						UsedDrugHandlerString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						string fn = Params.UserBase + Params.DRUG_HANDLERS_DIR + s + Params.DRUG_HANDLER_EXTENSION;
						try
						{
							zip.addToZip(fn, s);
							UsedDrugHandlerString = UsedDrugHandlerString + s + ";";
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(s + " (Medication Handler)");
						}
					}
				}

				string UsedVocalString = ""; 

				foreach (object obj in MainApp.UsedVocalSounds)
				{
					string s = (string)obj;
					if (!(UsedVocalString.StartsWith(s + ";")) &&
						UsedVocalString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
					{
						try
						{
							// Prefers a .wav copy in the temporary sounds folder and falls back to
							// .voc. The entry name keeps whichever extension was chosen.
							if (System.IO.File.Exists(Params.SOUNDS_DIR_TEMP + s + ".wav"))
								zip.addToZip(Params.SOUNDS_DIR_TEMP + s + ".wav", s + ".wav");
							else
								zip.addToZip(Params.SOUNDS_DIR_TEMP + s + ".voc", s + ".voc");
							UsedVocalString = UsedVocalString + s + ";";
						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(s + ".wav (Vocal Sound)");
						}
					}
				}

				// Remote-control sounds are added only when menus are saved and a remote file is
				// loaded. They share UsedVocalString with the loop above, so a sound already
				// stored is not added twice, and they are always taken as .wav.
				if (MainApp.SaveMenus && !(Params.loadedRemoteIniFile.Equals("")))
				{
					ArrayList remUsedSounds = XMLRemoteControl.GetUsedSoundsOnRemoteControl(Params.GetTempURL() + Params.loadedRemoteIniFile);
					foreach (object obj in remUsedSounds)
					{
						string s = (string)obj;
						if (!(UsedVocalString.StartsWith(s + ";")) &&
							UsedVocalString.IndexOf(";" + s + ";") < 0) //don't store trends twice...
						{
							try
							{
								zip.addToZip(Params.SOUNDS_DIR_TEMP + s + ".wav", s + ".wav");
								UsedVocalString = UsedVocalString + s + ";";
							}
							catch (Exception e2)
							{
								//add to logfile
								Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
								X.Add(s + ".wav (Vocal Sound used on Remote Control)");
							}
						}
					}
				}

				string UsedXRayList = "";

				// X-ray files come from ExternalFileManager's table, keyed by file name. Each
				// value's Fullpath is read and stored under "XRay\" plus the key.
				IDictionaryEnumerator xrayEnumerator = ExternalFileManager.get().UsedXRayFileTable.GetEnumerator();
				while (xrayEnumerator.MoveNext())
				{
					string filename = (string)xrayEnumerator.Key;
					string entryName = @"XRay\" + filename;
					if (!(UsedXRayList.StartsWith(filename + ";")) &&
						UsedXRayList.IndexOf(";" + filename + ";") < 0) //don't store twice...
					{
						try
						{
							zip.addToZip(((UsedFileItem)xrayEnumerator.Value).Fullpath, entryName);
							UsedXRayList = UsedXRayList + filename + ";";

						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e2.Message);
							X.Add(filename + " (XRay Image)");
						}
					}
				}

				//save all external files that were referenced in this scenario...
				// This implementation should make name collisions impossible as files are stored in 
				// a MediaFiles subdir in the zip file...
				string UsedMediaFilesList = "";

				IDictionaryEnumerator mediaFileEnumerator = ExternalFileManager.get().UsedMediaFileTable.GetEnumerator();
				while (mediaFileEnumerator.MoveNext())
				{
					string filename = (string)mediaFileEnumerator.Key;
					string entryName = @"MediaFiles\" + filename;
					if (!UsedMediaFilesList.StartsWith(filename + ";")
						&& UsedMediaFilesList.IndexOf(";" + filename + ";") < 0
						) //don't store twice...
					{
						try
						{
							zip.addToZip(((UsedFileItem)mediaFileEnumerator.Value).Fullpath, entryName);
							UsedMediaFilesList += filename + ";";

						}
						catch (Exception e2)
						{
							//add to logfile
							Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + "When storing media files. Message is");
							Params.log("    " + e2.Message);
							X.Add(filename + " (Media file)");
						}
					}
				}


				MainApp.showLoadSaveStatus(80);

				// Sorting puts duplicate user events next to each other, so a single backward pass
				// can drop them.
				ArrayList X2 = MainApp.UserEvents;
				X2.Sort();

				// Remove duplicates
				for (int i=X2.Count-1; i>0; i--)
				{
					if ( (string) X2[i] == (string) X2[i-1] )
					{
						X2.RemoveAt(i);
					}

				}

				string UsedUserEventString = "";

				foreach (object obj in X2)
				{
					string s = (string)obj;
					UsedUserEventString += s + ";";
				}

                // The comment scale text is stored only when it is non-empty, and the same holds
                // for UsedEvents.txt below.
                string userComment = DebriefCommentAction.getScaleString();
                if (userComment != "")
                {
                    Byte[] userCommentData = (Byte[])enc.GetBytes(userComment);
                    zip.addBytesToZipEntry("CommentScale.txt", userCommentData);
                }

                if (UsedUserEventString != "")
				{
					Byte[] usedEvents = (Byte[])enc.GetBytes(UsedUserEventString);
					zip.addBytesToZipEntry("UsedEvents.txt", usedEvents);
				}

				// Comment.txt is always written. Carriage returns are dropped and newlines become
				// tabs, so "line1\r\nline2" is stored as "line1\tline2".
				Byte[] c = (Byte[])enc.GetBytes(Comment.Replace("\r","").Replace("\n","\t"));
                zip.addBytesToZipEntry("Comment.txt", c);

				// A failure to store the monitor layout is only logged, and the save goes on.
				if (MainApp.monitorLayoutData != string.Empty)
				{
					try
					{
						Byte[] ml = (Byte[])enc.GetBytes(MainApp.monitorLayoutData);
						zip.addBytesToZipEntry("monitor.txt", ml);
					}
					catch(Exception e) 
					{
						// Add to log file
						Params.dbPriOut("Unable to store Monitor Layout Definition", 3);
						Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) StoreScenarioZipped(string): Unable to save monitor layout file.");
						Params.log("    " + e.Message);
					}
				}

				if (Params.loadedPatientDescrFile != string.Empty)
				{
					try 
					{
						zip.addToZip(Params.GetTempURL() + Params.loadedPatientDescrFile , Params.SCENARIO_PERSONALIA_FILE);
						// Is there a picture?
						if (Params.loadedPatientImageFile != string.Empty)
						{
							// The image is renamed to Params.PATIENT_IMAGE_FILE, keeping the
							// original extension from the last dot. "photo.jpg" gives
							// PATIENT_IMAGE_FILE plus ".jpg", and a name with no dot gets no
							// extension.
							string newFile = Params.PATIENT_IMAGE_FILE;
							int p = Params.loadedPatientImageFile.LastIndexOf(".");
							if (p != -1)
								newFile += Params.loadedPatientImageFile.Substring(p);							
							zip.addToZip(Params.GetTempURL() + Params.loadedPatientImageFile, newFile);
						}
					}
					catch(Exception e) 
					{
						// Add to log file
						Params.dbPriOut("Unable to store Patient Description", 3);
						Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) StoreScenarioZipped(string): Unable to save patient description or patient image file(s).");
						Params.log("    " + e.Message);
					}
				}

				// Each loaded menu file is stored under a fixed entry name. An I/O error shows a
				// message box and the save continues; any other error aborts with an empty
				// message.
				if (MainApp.SaveMenus) {
					try
					{
						if (!Params.loadedABCMenuFile.Equals(""))
							zip.addToZip(Params.GetTempURL() + Params.loadedABCMenuFile , "abc.xml");
						if (!Params.loadedMiscMenuFile.Equals(""))
							zip.addToZip(Params.GetTempURL() + Params.loadedMiscMenuFile , "misc.xml");
						if (!Params.loadedMedicMenuFile.Equals(""))
							zip.addToZip(Params.GetTempURL() + Params.loadedMedicMenuFile , "medic.xml");	
						if (!Params.loadedRemoteIniFile.Equals(""))
							zip.addToZip(Params.GetTempURL() + Params.loadedRemoteIniFile , "remote.xml");	
					}
					catch ( IOException ioe ) 
					{
						Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ioe.Message);
						System.Windows.Forms.MessageBox.Show(Params.resTranslate("Unable to save menus. Missing files."));
					}
					catch(Exception e)
					{
						Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + e.Message);
						throw new Exception("");
					}
				}

				// Runs only in SimMom mode. Because this call is outside any try, a failure here
				// propagates out of the method.
				if (RuntimeModeController.IsSimMomMode() && !Params.loadedCustomCTGPatternsFile.Equals("")) {
					zip.addToZip(Params.GetTempURL() + Params.loadedCustomCTGPatternsFile, "scenarioCTGPatterns.xml");
				}

				// Missing resources do not abort the save. Instead the process exit code is set to
				// -1 and a dialog lists each entry of X on its own line.
				if (X.Count > 0)
				{
					Environment.ExitCode = -1;

					string mess;
					string missingFilesHeader;
					if (RuntimeModeController.IsScenarioMode()) {
						mess = Params.resTranslate("usedFilesMissingInScenario");
						missingFilesHeader = Params.resTranslate("usedFilesMissingInScenarioHeader");
					} else {
						string fileName = name;
						// Outside scenario mode, the dialog names the handler by the part of the
						// path after the separator and Params.HANDLER_DIR. When that text is not
						// found past the first character, the full archive path is shown.
						int indx = name.LastIndexOf(Path.DirectorySeparatorChar + Params.HANDLER_DIR);
						if (indx > 0) {
							fileName = name.Substring(indx + Params.HANDLER_DIR.Length + 1);
						}
						mess = String.Format(Params.resTranslate("usedFilesMissingInHandler"), fileName);
						missingFilesHeader = String.Format(Params.resTranslate("usedFilesMissingInHandlerHeader"), fileName);
					}

					foreach (object obj in X)
					{
						string s = (string)obj;
						mess = mess + s + "\r\n";
					}

					System.Windows.Forms.MessageBox.Show(MainApp, mess, missingFilesHeader, 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				MainApp.showLoadSaveStatus(100);
			}
				
		}


		/// <summary>
		/// Inserts '\r' before every '\n' in place and returns the same builder. The i++ after the
		/// insert steps onto the '\n' that was shifted right, and the loop increment then moves
		/// past it, so "a\nb" becomes "a\r\nb". A "\r\n" already present becomes "\r\r\n".
		/// </summary>
		private StringBuilder addCarriageReturn(StringBuilder b)
		{
			for (int i=0; i<b.Length; i++)
			{
				char c = b[i];
				if (c == '\n')
				{
					b.Insert(i, '\r');
					i++;
				}
			}
			return b;
		}
		/// <summary>
		/// Returns true only when both the exit code r and the destination state s are non-null,
		/// non-empty and not a single space. WriteProcedure uses this to decide whether an output
		/// gets a switch transition and a real expect expression.
		/// </summary>
		private bool checkExpectAndState(string r, string s)
		{
			if (r == null)
			{
				return false;
			}
			if (r.Length < 1)
			{
				return false;
			}
			if(r.Equals(""))
			{
				return false;
			}
			if(r.Equals(" "))
			{
				return false;
			}
			if (s == null)
			{
				return false;
			}
			if (s.Length < 1)
			{
				return false;
			}
			if(s.Equals(""))
			{
				return false;
			}
			if(s.Equals(" "))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads the procedure template into procCode without expanding it, because the per-frame
		/// macros only have values inside WriteProcedure. Errors become an IOException or Exception
		/// with translated text, which ends generation.
		/// </summary>
		private void loadProcedureProlog()
		{
			string name = Params.CodeBase + procedureFileName;
			name.Replace('/', Path.DirectorySeparatorChar);

			StreamReader reader = null;
			Encoding enc = null;
			try
			{ 	// do this first so that we know that the reader object was created
				enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
				reader = new StreamReader(name, enc, false);
			}
			catch( DirectoryNotFoundException dnfe)
			{				
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + dnfe.Message);
				throw new IOException(Params.resTranslate("DirNotFoundText") + dnfe.Message);
			}
			catch( FileNotFoundException fnfe)
			{			
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + fnfe.Message);
				throw new IOException(Params.resTranslate("FileNoFoundCommaText") + fnfe.FileName);
			}
			catch( IOException ioe )
			{ 
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + ioe.Message);
				throw new Exception(Params.resTranslate("CannotOpenText") + procedureFileName);
			}

			string anotherLine;
			using ( StreamReader sr = reader )
			{
				// Lines are stored without their terminators; WriteProcedure adds "\n" back when
				// it appends each expanded line.
				while( (anotherLine = reader.ReadLine()) != null)
					procCode.Add(anotherLine);
			}
		}
		/// <summary>
		/// Adds one frame to the script. It writes a switch case into mainLoop, builds the frame's
		/// event-handling chain and action lines, and substitutes them into a freshly expanded copy
		/// of the procedure template appended to theScenario.
		/// </summary>
		public void WriteProcedure(FrameIconComponent proc)
		{
			ProcName = proc.nativeID;

			// Marks this frame as the state the main loop starts in.
			if (proc.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
				InitialState = ProcName + "_State";
			StringBuilder sb = new StringBuilder();
			StringBuilder st = mainLoop;

			string statementComment = "";


			// define main loop stuff...
			st.Append("\t\t" + ProcName + "_State { \n\t\t\tset Result [" + ProcName + "]\n");

			ArrayList CodeValue = new ArrayList();

			string CodeV = "";

			foreach (MyCanvas output in proc.outputEvents)
			{
				if (output.OutputText != null && !(output.OutputText.Equals("")))
				{	
					// Outputs 1 to 10 get a two-character exit code: outputField 4 gives
					// exitNumber 3 and "03". Above that, the last digit is put in front, so
					// outputField 13 gives exitNumber 12 and "212". An output with no text gets ""
					// and therefore no transition.
					int exitNumber = output.outputField - 1;
					if (exitNumber > 9)
					{
						int lastDigit = exitNumber % 10;
						CodeV = lastDigit.ToString() + exitNumber;
					}
					else
					{
						CodeV = "0" + exitNumber;
					}
				}
				else
				{
					CodeV = "";
				}
				CodeValue.Add(CodeV);

                ArrayList outputConnections = proc.GetConnectionsToFrameFromOutput(proc, output.outputField);



				// Only the first connection from this output decides the next state; with no
				// connection the destination is "".
				string DestinationIs = determineDestination(outputConnections);
				resultStates.Add(DestinationIs);

				if (checkExpectAndState(CodeV, DestinationIs))
				{
					// Produces, for example, if { $Result == "03" } { set State Next_State }.
					st.Append("\t\t\tif { $Result == \"" + CodeV + "\" } { set State " + DestinationIs + " }\n");
				}

				string expectString = "";
				string outPutComment = output.CommentOutputText;
				if (checkExpectAndState(CodeV, DestinationIs))
				{
					expectString = output.OutputCode;
					if (outPutComment != null)
					{
						statementComment = "\t" + outPutComment + " {" + convertToHexString(output.OutputText) + "}\n";
					}
					else
					{
						statementComment = "";
					}
				}
				else
				{
					// "0" is false in Tcl, so the branch generated for an unusable output never
					// fires but still keeps the if/elseif chain well formed.
					expectString = "0";
				}
				expectStatements.Add(expectString);

				// The first output opens the chain with "if" and later ones add "elseif". Each
				// branch clears PreviousProcedure and sets Result to the exit code, followed by
				// the output's comment with its text as hex escapes.
				if (sb.Length==0)
				{
					sb.Append("if { " + expectString + " } {\n");
				}
				else
				{
					sb.Append(" elseif { " + expectString + " } {\n");
				}
				sb.Append("\t set PreviousProcedure \"\"\n");
				sb.Append("\t set Result \"" + CodeV + "\"\n");
				sb.Append(statementComment);
				sb.Append("\t}");
			}
			
			// Also emitted when the frame has no outputs, in which case the handling text is only
			// this closing brace.
			sb.Append("\n\t}\n");
			eventHandlingStatements = sb.ToString();
			
			// Closes this frame's switch case.
			mainLoop.Append("\t\t}\n");

			actionStatements = buildActionStatement(proc);

			int n = procCode.Count;
			// Each template line is expanded now, while ProcName, eventHandlingStatements and
			// actionStatements hold this frame's values.
			for (int i=0; i<n; i++)
			{
				string theLine = (string)(procCode[i]);
				theLine = ExpandMacros(theLine);
				theScenario.Append(theLine + "\n");
			}
			
		}

		/// <summary>
		/// Returns the frame's action code, with each action preceded by a "#Action: n" line. The
		/// first entry of actionList is skipped but counts as one line. After that, n grows by the
		/// size of each action's ID array plus its ExtraLines.
		/// </summary>
		private string buildActionStatement(FrameIconComponent fi)
		{
			string ret = "";
			bool addToTop = false;
			bool isFrame0 = true;
			int linecnt = 0;
			foreach(ActionListObject action in fi.actionList)
			{
				if (isFrame0)
				{
					// hack to prohibit actionlist uniqueness check (since frame 0 always has id 0)
					linecnt++;
				} 
				else
				{
					string code = action.AssociatedCode;

					// convert debrief comment text to hex string
					if (code.StartsWith("SendDebriefCommentAction"))
					{
						// A debrief comment gets, in braces, the hex-escaped text of the frame-0
						// output connected to this frame, or empty braces when there is no such
						// output.
						string textCode = "";
						if ( fi.getFrame0OutputConnectedToMe() != null) 
						{
							string text = fi.getFrame0OutputConnectedToMe().OutputText;
							if (text == null)
								text = "";
							textCode = convertToHexString(text);
						}
						code += " {" + textCode + "}";
					}

					//non classic TCL action...
					if (code.StartsWith("SendTrendAction") && !code.EndsWith("after 500"))
					{
						// A trend action without "after 500" goes to the bottom and makes every
						// later ordinary action go to the top. For example, actions A, trend T and
						// B after the skipped first one produce the order B, A, T. Trend actions
						// ending in "after 500" are always put on top.
						addToTop = true;	//trends must be added to top...
						ret = ret + "#Action: " + linecnt + "\n";
						ret = ret + "\t\t" + code + " \n";
					}
					else if (code.StartsWith("SendTrendAction") && code.EndsWith("after 500"))
					{
						ret = "\t\t" + code + " \n" + ret;
						ret = "#Action: " + linecnt + "\n" + ret;
					}
					else
					{
						if (addToTop)
						{
							// The two prepends place the "#Action" header above the code, and an
							// action prepended later ends up above earlier ones.
							ret = "\t\t" + code + " \n" + ret;
							ret = "#Action: " + linecnt + "\n" + ret;
						}
						else
						{
							ret = ret + "#Action: " + linecnt + "\n";
							ret = ret + "\t\t" + code + " \n";
						}
					}

					linecnt += action.getIDAsArray().Length + action.ExtraLines;
				}
				isFrame0 = false;
			}

			return ret;
		}

		/// <summary>
		/// Encodes s with Params.ENCODING and writes each byte as "\x" plus two uppercase hex
		/// digits. With an ASCII-compatible encoding, "Hi" becomes "\x48\x69", and a byte 0x0A is
		/// padded to "\x0A".
		/// </summary>
		private string convertToHexString(string s)
		{
			byte[] ba = null;
		
			Encoding enc;
			try 
			{
				enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
				ba = (Byte[])enc.GetBytes(s);
			}
			catch (NotSupportedException nex)
			{
			//add to logfile
			Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) convertToHexString(string): " + nex.Message);
			System.Console.WriteLine(nex);
			}
			StringWriter sw = new StringWriter();
			for (int i=0; i<(ba.Length); i++)
			{
				sw.Write("\\x");
				string xs = null;
				if (ba[i] < 0)
					xs = String.Format("{0:X}", ba[i] + 256);
				else
					xs = String.Format("{0:X}", ba[i]);

				if (xs.Length < 2)
					xs = "0" + xs;
				sw.Write(xs);
			}
			s = sw.ToString();
			return s;
		}

		/// <summary>
		/// Returns the Tcl state name of the first connection's destination frame, which is
		/// nativeID plus "_State", or "" for a null or empty list.
		/// </summary>
		public string determineDestination(ArrayList conn)
		{
			if (conn == null)
			{
				return "";
			}
			if (conn.Count < 1)
			{
				return "";
			}

			Connection c = (Connection)conn[0];

			FrameIconComponent Dest = c.destComponent;
			
			return Dest.nativeID+"_State";
		}

		/// <summary>
		/// Expands and appends the scenario prolog at the start of theScenario. An IOException
		/// while opening is rethrown at once; other open failures are only logged, but the
		/// null-reader check then throws the same message. A read error midway is logged, and the
		/// rest of the prolog is dropped.
		/// </summary>
		public void WriteScenarioProlog()
		{
			string name = Params.CodeBase + prologFileName;
			name.Replace('/', Path.DirectorySeparatorChar);

			StreamReader reader = null;
			Encoding enc = null;
			try
			{	//do this first so that we know that the reader object was created
				enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
				reader = new StreamReader(name, enc, false);
			}
			catch( IOException ioe )
			{ 
				//add to logfile
				Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + ioe.Message);
				throw new Exception(Params.resTranslate("CannotOpenText") + name);
			}
			catch(Exception e)
			{
				//add to logfile
				Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + e.Message);
			}
			if (reader == null)
			{
				throw new Exception(Params.resTranslate("CannotOpenText") + name);
			}

			string anotherLine = "";
			using ( StreamReader sr = reader )
			{
				try
				{
					while( (anotherLine = reader.ReadLine()) != null)
					{
						anotherLine = ExpandMacros(anotherLine);	
						theScenario.Append(anotherLine + "\n");
					}
				}
				catch( IOException ioe )
				{ 
					//add to logfile
					Params.log(System.DateTime.Now.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + ioe.Message);
				}
			}
		}

		/// <summary>
		/// Applies the macros in a fixed order. A replacement never rescans its own inserted text,
		/// but later replacements do scan it, so a %ProcName% inside the comment text is still
		/// expanded. %Date% is the current time in the "G" format of the current culture, taken
		/// anew for each line.
		/// </summary>
		public string ExpandMacros(string InLine)
		{
			InLine = Replace(InLine, "%ScenarioFileName%", ScenarioFileName);

			InLine = Replace(InLine, "%Diagram%", ScenarioDiagram);

			System.DateTime CT = DateTime.Now;
			string Today = CT.ToString("G", System.Globalization.CultureInfo.CurrentCulture);	// Changed 11/2007 to support DateTimeformats based on Windows regional settings

			InLine = Replace(InLine,"%Date%", Today);
			InLine = Replace(InLine, "%CODEGEN_VERSION%", CodeGenVersion);

			InLine = Replace(InLine,"%Comment%", Comment);

			InLine = Replace(InLine, "%ProcName%", ProcName);

			InLine = Replace(InLine, "%eventHandling%", eventHandlingStatements);

			InLine = Replace(InLine, "%actionStatements%", actionStatements);

			return InLine;
		}

		/// <summary>
		/// Replaces every occurrence, scanning left to right and continuing after each inserted
		/// replacement, so text inside the replacement is not searched again.
		/// </summary>
		public string Replace(string src, string what, string to)
		{
			// For example, replacing "%X%" with "1" in "a%X%b%X%" gives "a1b1". pos moves to the
			// end of the inserted text, so a replacement that itself contains what does not loop.
			string dest = string.Copy(src);
			bool replaced = false;
			int pos = 0;
			while (!replaced)
			{
				int start = dest.IndexOf(what, pos);
				if (start == -1)
				{
					replaced = true;
				}
				else
				{
					dest = dest.Substring(0, start) + to + dest.Substring(start + what.Length);
					pos = start + to.Length;
				}
			}
			return dest;
		}

		/// <summary>
		/// Replaces only the first occurrence, and returns src unchanged when what is absent.
		/// </summary>
		private string replaceFn(string src, string what, string to)
		{
			int start = src.IndexOf(what);
			if (start == -1)
				return src;
			return src.Substring(0, start) + to + src.Substring(start + what.Length);
		}

		
		/// <summary>
		/// Reads the archive comment through ZIPWrapper.getComment and turns each tab into "\r\n".
		/// This is the reverse of the newline-to-tab mapping that storeScenarioZipped applies to
		/// Comment.txt.
		/// </summary>
		public static string loadZipComment(string path)
		{		
			string scenarioUrl = Params.UserBase;
			StringBuilder sb;
			string theLine = null;

			using( ZIPWrapper zip = new ZIPWrapper() )
			{
				theLine = zip.getComment(path);
				
				char[] c = theLine.ToCharArray();
				sb = new StringBuilder();
				for (int i=0; i<c.Length; i++)
				{
					if (c[i] != '\t')
						sb.Append(c[i]);
					else
						sb.Append("\r\n");
				}
				theLine = sb.ToString();

				return theLine;
			}
		}
		/// <summary>
		/// A Tcl statement that only sets a dummy variable to 0, for places that need a statement
		/// with no other effect.
		/// </summary>
		public static string TCLNothing()
		{
			return "set im_just_a_dummy_expression_i_do_nothing 0";
		}
		/// <summary>
		/// A Tcl expression that is always false, comparing "0" with "1".
		/// </summary>
		public static string TCLFalse()
		{
			return "\"0\" == \"1\"";
		}
		/// <summary>
		/// A Tcl expression that is always true.
		/// </summary>
		public static string TCLTrue()
		{
			return "\"1\" == \"1\"";
		}
	}
}
