/*
 * Turns the frames of a scenario diagram into one TCL script and packs it into one archive,
 * together with the trend, handler, sound, image, media, menu and text files the scenario refers
 * to. All the work runs inside the constructor. It expands the prolog template into theScenario
 * and loads the procedure template lines. Then, for each frame control, it appends a switch case
 * to mainLoop and an expanded copy of the procedure template to theScenario. Finally it appends
 * the initial state and the loop and writes the archive. ExpandMacros reads shared fields
 * (ProcName, eventHandlingStatements, actionStatements) that WriteProcedure sets just before
 * expanding, so each frame's template copy sees only that frame's values, and files that cannot be
 * added are reported together in one message box with the process exit code set to -1.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using ValdaVo.Remote_Control;

namespace ValdaVo
{


    /// <summary>
    /// Generates the TCL scenario script and stores it, together with the files it uses, in an archive.
    /// </summary>
    public class TCLCodeGenerator
    {

        //work dir
        private const string workDir = "template\\";
        /// <summary>
        /// Version strings are copied from Params when the class is first used. The constructor
        /// picks one of them into CodeGenVersion, which replaces %CODEGEN_VERSION% in the
        /// templates. These fields are public and not readonly, so a change made from outside
        /// before construction changes the generated scripts.
        /// </summary>
        public static string CurrentCodeGenVersion_ValdaVo = Params.SCENARIO_VERSION_STRING_VALDAVO;
        public static string CurrentCodeGenVersion_SimBaby = Params.SCENARIO_VERSION_STRING_SIMBABY;
        public static string CurrentCodeGenVersion_SimNewB = Params.SCENARIO_VERSION_STRING_SimNewB;
        public static string CurrentCodeGenVersion_AlsIA = Params.SCENARIO_VERSION_STRING_AlsIA;
        public static string CurrentCodeGenVersion_SimMom = Params.SCENARIO_VERSION_STRING_SIMMOM;
        public static string CurrentCodeGenVersion_SimJunior = Params.SCENARIO_VERSION_STRING_SIMJUNIOR;

        //Input ## do not use path, uses templatepath when providing filename
        private const string prologFileName = workDir + "scenarioProlog.tcl";
        /// <summary>
        /// Both template paths are relative and get Params.CodeBase put in front of them when
        /// opened.
        /// </summary>
        private const string procedureFileName = workDir + "procedureProlog.tcl";

        /// <summary>
        /// The editor window supplies the frame controls in panel2 and the lists of used trends,
        /// handlers, sounds and events. It also supplies the menu and monitor settings and the
        /// progress display updated through showLoadSaveStatus.
        /// </summary>
        private ScenEdit MainApp;
        private string CodeGenVersion;


        // Main.scl ## Stuff that we need...
        private System.Text.StringBuilder theScenario = new System.Text.StringBuilder();
        // The general loop and the state settings
        private System.Text.StringBuilder mainLoop = new System.Text.StringBuilder();
        /// <summary>
        /// Used for the %ScenarioFileName% macro and, through outputFileName, to name the archive,
        /// of which only the name without extension is kept.
        /// </summary>
        private string ScenarioFileName = "";
        private string outputFileName = "";
        private string Comment = "";
        //Constants we need...
        string ProcName = "Undefined";
        /// <summary>
        /// These two hold the text for the frame being written. WriteProcedure overwrites them for
        /// each frame before expanding the procedure template, and they are still empty while the
        /// prolog is expanded.
        /// </summary>
        string actionStatements = "";
        string eventHandlingStatements = "";
        string ScenarioDiagram = "";
        /// <summary>
        /// Set to '&lt;nativeID&gt;_State' when the start frame is met. It stays empty if no frame
        /// has the start-frame internal name, and the last such frame wins if there are several. It
        /// is written out as 'set InitState' only when the archive is built, because its value is
        /// known only after every frame has been processed.
        /// </summary>
        string InitialState = "";
        ArrayList returnValues = new ArrayList();
        /// <summary>
        /// resultStates and expectStatements get one entry per output of every frame, in frame
        /// order, and are never cleared during a generation.
        /// </summary>
        ArrayList resultStates = new ArrayList();
        ArrayList expectStatements = new ArrayList();
        /// <summary>
        /// Raw lines of procedureProlog.tcl, loaded once and expanded anew for each frame.
        /// </summary>
        ArrayList procCode = new ArrayList();



        /// <summary>
        /// Generates the ValdaVo code.
        /// </summary>
        public TCLCodeGenerator(
            ScenEdit myParent, string diagram, string filename, string path, string comment)
        {
            this.MainApp = myParent;
            this.ScenarioDiagram = diagram;
            this.ScenarioFileName = filename;
            this.Comment = comment;
            // The mode checks run in this order, so if more than one were true the first one wins.
            // Any mode not listed falls back to the AlsIA version string.
            if (RuntimeModeController.IsAlsIAMode())
            {
                CodeGenVersion = CurrentCodeGenVersion_AlsIA;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                CodeGenVersion = CurrentCodeGenVersion_SimJunior;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                CodeGenVersion = CurrentCodeGenVersion_SimMom;
            }
            else
            {
                CodeGenVersion = CurrentCodeGenVersion_AlsIA;
            }

            this.outputFileName = String.Copy(ScenarioFileName);

            // Progress goes 0, 10, 20 and 40 here, then 60, 80 and 100 from inside
            // storeScenarioZipped, and 100 once more at the end.
            MainApp.showLoadSaveStatus(0);

            // The prolog must be expanded before any frame so that it leads theScenario. At this
            // point ProcName is still 'Undefined' and the per-frame macros expand to empty text.
            WriteScenarioProlog();
            MainApp.showLoadSaveStatus(10);

            // procCode has to be filled before the frame loop, since WriteProcedure expands those
            // lines for each frame.
            loadProcedureProlog();
            MainApp.showLoadSaveStatus(20);


            this.mainLoop.Append("##########################################\n");
            this.mainLoop.Append("#\n");
            this.mainLoop.Append("# THE MAIN LOOP! \n");
            this.mainLoop.Append("#\n");
            this.mainLoop.Append("##########################################\n");
            // The loop starts from $InitState, a variable assigned in the generated script just
            // before this loop text is appended in storeScenarioZipped.
            this.mainLoop.Append("\nset State $InitState\n");
            this.mainLoop.Append("StartNextSysTimeout\n");
            // Each frame adds one case to this switch. For a frame Start whose output field 1
            // leads to frame Next, the case is: Start_State { set Result [Start] if { $Result ==
            // "00" } { set State Next_State } }. So each pass calls the current frame's procedure
            // and picks the next state from its result, until ScriptTerminationFlag becomes
            // nonzero.
            this.mainLoop.Append("while { $ScriptTerminationFlag == 0 } {\n");
            this.mainLoop.Append("\tswitch $State {\n");
            // Every control in panel2 is cast to FrameIconComponent, so any other control type
            // there makes the cast throw. The control order fixes the order of the switch cases
            // and of the procedures in the script.
            for (int a = MainApp.panel2.Controls.Count, b = 0; b < a; b++)
            {
                FrameIconComponent proc = (FrameIconComponent)MainApp.panel2.Controls[b];
                WriteProcedure(proc);
            }
            this.mainLoop.Append("\t}\n");
            this.mainLoop.Append("}\n");
            MainApp.showLoadSaveStatus(40);

            // Exceptions thrown while loading the templates or saving are not caught in the
            // constructor and reach its caller.
            storeScenarioZipped(path);
            MainApp.showLoadSaveStatus(100);

            Console.WriteLine("Done generating code...");
        }

        /// <summary>
        /// Save the string buffer to file, to each line separately.
        /// </summary>
        /// <param name="writer"> The stream to write to. </param>
        /// <param name="b"> The string buffer containing the code. </param>
        private void saveStringBuffToHost(StreamWriter writer, string b)
        {

            // Splits at each LF and writes every piece followed by the writer's own line
            // terminator. A trailing LF does not add an empty last line, but two LFs in a row give
            // an empty line; for example, 'a\n\nb' is written as the lines 'a', '' and 'b'.
            char[] chars = b.ToCharArray();
            int x = b.Length;
            int i = 0;
            while (i < x)
            {
                string theLine = "";
                while (i < x)
                {
                    char c = chars[i];
                    if (c == '\n')
                    {
                        break;
                    }
                    else
                    {
                        theLine = theLine + c;
                    }

                    i++;
                }

                // A write failure is logged and replaced by a translated error, so the caller sees
                // only that message.
                try
                {
                    writer.Write(theLine);
                    writer.WriteLine();
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) saveStringBuffToHost(StreamWriter, string): " + ex.Message);
                    throw new Exception(Params.resTranslate("FileWriteErrText"));
                }

                // Steps over the LF that ended the line. At the end of the string this pushes i
                // past x and ends the outer loop.
                i++;
            }

        }

        /// <summary>
        /// Store the scenario in one file, without zipping.
        /// </summary>
        /// <param name="path"> The path where the scenario is to be stored. </param>
        private void storeScenario(string path)
        {

            // Writes the prologue, the InitState line and the main loop as plain text into one
            // file in path, without any of the other files.
            System.Text.Encoding encoding = null;
            StreamWriter fileWriter = null;
            string theFileName = path + System.IO.Path.DirectorySeparatorChar + this.outputFileName;
            // If the encoding is unsupported, or opening fails with an I/O or access error, the
            // failure is only logged and printed. In that case fileWriter stays null and nothing
            // is written. Any other failure is rethrown as a translated 'cannot open' error.
            try
            {
                encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);
                fileWriter = new System.IO.StreamWriter(theFileName, false, encoding);
                fileWriter.AutoFlush = true;
            }
            catch (System.NotSupportedException ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ex.Message);
                Console.WriteLine("unsupported encoding>> " + Params.ENCODING);
            }
            catch (System.IO.IOException ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ex.Message);
                Console.WriteLine("I/O Exception when opening file>> " + theFileName);
            }
            catch (UnauthorizedAccessException ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ex.Message);
                Console.WriteLine("You don't have permission to access that file>> " + theFileName);
            }
            catch (Exception ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenario(string): " + ex.Message);
                throw new Exception(Params.resTranslate("CannotOpenText") + this.outputFileName);
            }


            // The using block disposes the writer, which closes the file even if a write throws.
            if (fileWriter != null)
            using (StreamWriter writer = fileWriter)
            {
                // string buffers
                string scenarioTheScenario = theScenario.ToString();
                string scenarioInitialState = InitialState.ToString();
                string scenarioMainLoop = mainLoop.ToString();

                // store the contents of the string buffers
                /// save the scenario prologue to the file
                this.saveStringBuffToHost(writer, scenarioTheScenario);
                // The InitState line must come after the procedures and before the loop, because
                // the loop's first statement reads $InitState.
                this.MainApp.showLoadSaveStatus(60);

                /// save the initial state setting
                this.saveStringBuffToHost(writer, "set InitState " + scenarioInitialState);
                this.MainApp.showLoadSaveStatus(80);

                /// save the main loop into the file
                this.saveStringBuffToHost(writer, scenarioMainLoop);
                this.MainApp.showLoadSaveStatus(100);
            }
        }

        /// <summary>
        /// Stores the scenario to one file, and zips all the used files with it into one archive.
        /// </summary>
        /// <param name="path"> The path where the scenario is to be stored. </param>
        private void storeScenarioZipped(string path)
        {
            // The using block disposes the zip wrapper when the method ends, also when one of the
            // rethrown errors leaves it.
            using (ZIPWrapper zipper = new ZIPWrapper())
            {
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);

                // No extension needed. It is added when needed.
                string filenameNoExtension = Path.GetFileNameWithoutExtension(this.outputFileName);
                // The stored name drops the original extension and takes
                // Params.SCENARIO_EXTENSION. For an outputFileName of 'demo.tcl', the archive is
                // path + separator + 'demo' + that extension.
                string theFileName = path + System.IO.Path.DirectorySeparatorChar
                    + filenameNoExtension + Params.SCENARIO_EXTENSION;

                // This appends to theScenario itself, so the final script text is built once per
                // generator. The script ends with the InitState line and the main loop, after all
                // procedures.
                theScenario.Append("set InitState " + InitialState + "\n");
                theScenario.Append(this.mainLoop);
                // Line ends become CR LF before the text is encoded.
                this.addCarriageReturn(theScenario);

                string fileContents = theScenario.ToString();


                // Failing to create the archive or to store the script is fatal. It is logged and
                // rethrown as a translated error before any other file is added.
                try
                {
                    // A SimStore scenario is written by makeSimStoreScenario with the cookie and
                    // the script text. Otherwise a new archive is made and the script is stored as
                    // the entry scenario.tcl in Params.ENCODING. The later addToZip calls go to
                    // the same wrapper in both cases.
                    if (Params.IS_SIMSTORE_SCENARIO)
                    {
                        zipper.makeSimStoreScenario(theFileName,
                            Params.SIMSTORE_COOKIE, fileContents);
                    }
                    else
                    {
                        zipper.makeZip(theFileName);
                        byte[] bytes = encoding.GetBytes(fileContents);
                        zipper.addBytesToZipEntry("scenario.tcl", bytes);

                    }
                }
                catch (Exception ex)
                {
                    Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                    Params.dbPriOut("Unable to save scenario.", 3);
                    throw new Exception(Params.resTranslate("UnableSaveScenText"));
                }

                Params.dbPriOut("Writing to Zip file: " + theFileName, 3);
                MainApp.showLoadSaveStatus(60);

                // store the trends
                ArrayList missingFiles = new ArrayList();

                ArrayList trendStrings = MainApp.UsedTrends;
                // Each of the following loops keeps a ';'-terminated list of names already added,
                // and skips a name if the list starts with 'name;' or contains ';name;'. For
                // example, with 'a;b;' stored, 'b' is found at ';b;' and skipped, while 'ab'
                // matches neither test and is added. A name joins the list only after addToZip
                // succeeds, so a failed name is tried again at each repeat and can appear in
                // missingFiles more than once.
                string usedTrendsTemp = "";

                foreach (string trendString in trendStrings)
                {
                    if ((!usedTrendsTemp.StartsWith(trendString + ";")) &&
                        usedTrendsTemp.IndexOf(";" + trendString + ";") == -1)
                    {
                        string trendFilename = Params.UserBase + Params.TRENDS_DIR + trendString;
                        string extension;
                        // Only for SimStore scenarios is a '.tnd.cy8' trend file preferred, and
                        // only when it exists. In every other case '.tnd' is used, and the entry
                        // name is the trend name plus the chosen extension.
                        if (Params.IS_SIMSTORE_SCENARIO &&
                            File.Exists(trendFilename + ".tnd.cy8"))
                        {
                            extension = ".tnd.cy8";
                        }
                        else
                        {
                            extension = ".tnd";
                        }
                        trendFilename = trendFilename + extension;

                        // For trends, only an IOException marks the file as missing. Any other
                        // error aborts the save with an empty message.
                        try
                        {
                            zipper.addToZip(trendFilename, trendString + extension);
                            usedTrendsTemp = usedTrendsTemp + trendString + ";";
                        }
                        catch (IOException ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(trendString + extension + " (trend)");
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            throw new Exception("");
                        }
                    }
                }

                string usedGenericHandlersTemp = "";
                // Generic handler files keep their plain name as the entry name. A failure to add
                // one is recorded as missing and does not stop the save.
                foreach (string genHandlerString in MainApp.UsedGenericHandlers)
                {
                    if ((!usedGenericHandlersTemp.StartsWith(genHandlerString + ";")) &&
                        usedGenericHandlersTemp.IndexOf(";" + genHandlerString + ";") == -1)
                    {
                        string genHandlerFilename = Params.UserBase + Params.GENERIC_HANDLERS_DIR + genHandlerString;
                        try
                        {
                            zipper.addToZip(genHandlerFilename, genHandlerString);
                            usedGenericHandlersTemp = usedGenericHandlersTemp + genHandlerString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(genHandlerString + " (Generic Handler)");
                        }
                    }
                }

                string usedABCHandlersTemp = "";
                foreach (string abcHandlerString in MainApp.UsedABCHandlers)
                {
                    if ((!usedABCHandlersTemp.StartsWith(abcHandlerString + ";")) &&
                        usedABCHandlersTemp.IndexOf(";" + abcHandlerString + ";") == -1)
                    {
                        // ABC, misc and medication handlers are read from their own directories
                        // with their own extensions appended. In the archive they are stored under
                        // the bare name, without that extension.
                        string abcHandlerFilename = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + abcHandlerString +
                            Params.AIRWAY_HANDLER_EXTENSION;
                        try
                        {
                            zipper.addToZip(abcHandlerFilename, abcHandlerString);
                            usedABCHandlersTemp = usedABCHandlersTemp + abcHandlerString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(abcHandlerString + " (ABC Handler)");
                        }
                    }
                }

                string usedMiscHandlersTemp = "";
                foreach (string miscHandlerString in MainApp.UsedMiscHandlers)
                {
                    if ((!usedMiscHandlersTemp.StartsWith(miscHandlerString + ";")) &&
                        usedMiscHandlersTemp.IndexOf(";" + miscHandlerString + ";") == -1)
                    {
                        string miscHandlerFilename = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + miscHandlerString +
                            Params.VOCAL_SOUND_HANDLER_EXTENSION;
                        try
                        {
                            zipper.addToZip(miscHandlerFilename, miscHandlerString);
                            usedMiscHandlersTemp = usedMiscHandlersTemp + miscHandlerString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(miscHandlerString + " (Misc Handler)");
                        }
                    }
                }
                
                string usedMedicHandlersTemp = "";
                foreach (string medicHandlerString in MainApp.UsedMedicHandlers)
                {
                    if ((!usedMedicHandlersTemp.StartsWith(medicHandlerString + ";")) &&
                        usedMedicHandlersTemp.IndexOf(";" + medicHandlerString + ";") == -1)
                    {
                        string medicHandlerFilename = Params.UserBase + Params.DRUG_HANDLERS_DIR + medicHandlerString +
                            Params.DRUG_HANDLER_EXTENSION;
                        try
                        {
                            zipper.addToZip(medicHandlerFilename, medicHandlerString);
                            usedMedicHandlersTemp = usedMedicHandlersTemp + medicHandlerString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(medicHandlerString + " (Medication Handler)");
                        }
                    }
                }


                // Storing of vocal sounds

                string usedVocalSoundsTemp = "";
                foreach (string vocalSoundString in MainApp.UsedVocalSounds)
                {
                    if ((!usedVocalSoundsTemp.StartsWith(vocalSoundString + ";")) &&
                        usedVocalSoundsTemp.IndexOf(";" + vocalSoundString + ";") == -1)
                    {

                        try
                        {
                            // A .wav file in the temporary sound folder is used if present,
                            // otherwise the .voc file of the same name. A missing sound is always
                            // reported under the .wav name.
                            if (File.Exists(Params.SOUNDS_DIR_TEMP + vocalSoundString + ".wav"))
                            {
                                zipper.addToZip(Params.SOUNDS_DIR_TEMP + vocalSoundString + ".wav",
                                    vocalSoundString + ".wav");
                            }
                            else
                            {
                                zipper.addToZip(Params.SOUNDS_DIR_TEMP + vocalSoundString + ".voc",
                                vocalSoundString + ".voc");
                            }
                            usedVocalSoundsTemp = usedVocalSoundsTemp + vocalSoundString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(vocalSoundString + ".wav (Vocal Sound)");
                        }
                    }
                }

                // Add vocal sounds used by the remote control

                if (MainApp.SaveMenus && !Params.loadedRemoteIniFile.Equals(""))
                {
                    ArrayList soundsTemp = XMLRemoteControl.GetUsedSoundsOnRemoteControl(Params.GetTempURL() + Params.loadedRemoteIniFile);

                    foreach (string vocalSoundString in soundsTemp)
                    {
                        if ((!usedVocalSoundsTemp.StartsWith(vocalSoundString + ";")) &&
                        usedVocalSoundsTemp.IndexOf(";" + vocalSoundString + ";") == -1)
                        {
                            try
                            {
                                zipper.addToZip(Params.SOUNDS_DIR_TEMP + vocalSoundString + ".wav",
                                    vocalSoundString + ".wav");
                                usedVocalSoundsTemp = usedVocalSoundsTemp + vocalSoundString + ";";
                            }
                            catch (Exception ex)
                            {
                                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                                missingFiles.Add(vocalSoundString + ".wav (Vocal Sound used on Remote Control)");
                            }
                        }
                    }
                }

                // Store XRay Images
                string usedXrayFilesTemp = "";
                // X-ray and media files come from the ExternalFileManager tables. The key becomes
                // the entry name under XRay\ or MediaFiles\, and the value's Fullpath is the
                // source file.
                IDictionaryEnumerator enumerator = ExternalFileManager.get().UsedXRayFileTable.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string xrayFileString = (string)enumerator.Key;
                    string entryName = "XRay\\" + xrayFileString;

                    if ((!usedXrayFilesTemp.StartsWith(xrayFileString + ";")) &&
                        usedXrayFilesTemp.IndexOf(";" + xrayFileString + ";") == -1)
                    {
                        try
                        {
                            zipper.addToZip(
                                ((UsedFileItem)enumerator.Value).Fullpath,
                                entryName);
                            usedXrayFilesTemp = usedXrayFilesTemp + xrayFileString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                            missingFiles.Add(xrayFileString + " (XRay Image)");
                        }
                    }
                }

                // Store Media Files
                string usedMediaFilesTemp = "";
                IDictionaryEnumerator mediaFilesEnumerator = ExternalFileManager.get().UsedMediaFileTable.GetEnumerator();
                while (mediaFilesEnumerator.MoveNext())
                {
                    string mediafileString = (string)mediaFilesEnumerator.Key;
                    string entryName = "MediaFiles\\" + mediafileString;

                    if ((!usedMediaFilesTemp.StartsWith(mediafileString + ";")) &&
                        usedMediaFilesTemp.IndexOf(";" + mediafileString + ";") == -1)
                    {
                        try
                        {
                            zipper.addToZip(
                                ((UsedFileItem)mediaFilesEnumerator.Value).Fullpath,
                                entryName);
                            usedMediaFilesTemp = usedMediaFilesTemp + mediafileString + ";";
                        }
                        catch (Exception ex)
                        {
                            Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): When storing media files. Message is");
                            Params.log("    " + ex.Message);
                            missingFiles.Add(mediafileString + " (Media file)");
                        }
                    }
                }

                MainApp.showLoadSaveStatus(80);

                // store the user initiated events, if there are any
                ArrayList userEvents = MainApp.UserEvents;
                // also sort them
                userEvents.Sort();
                // and make sure there are no duplicates.
                for (int i = userEvents.Count - 1; i > 0; i--)
                {
                    // After sorting, equal events sit next to each other. Walking from the end and
                    // removing an entry equal to its predecessor leaves one copy of each, and
                    // walking backwards keeps the lower indexes valid after RemoveAt. For example,
                    // b, a, b sorts to a, b, b and ends as a, b.
                    string currentEvent = (string)userEvents[i];
                    string lastEvent = (string)userEvents[i-1];
                    if (currentEvent == lastEvent)
                    {
                        userEvents.RemoveAt(i);
                    }
                }

                // The events are stored as one ';'-terminated string such as 'a;b;'.
                // UsedEvents.txt is written only when there is at least one event.
                string userEventsTemp = "";
                foreach (string userEvent in userEvents)
                {
                    userEventsTemp = userEventsTemp + userEvent + ";";
                }

                // get the comment scale labels, in the right language
                string commentScaleStrings = DebriefCommentAction.getScaleString();
                // CommentScale.txt is added only when the scale text is non-empty.
                if (!commentScaleStrings.Equals(""))
                {
                    byte[] commentScaleBytes = encoding.GetBytes(commentScaleStrings);
                    zipper.addBytesToZipEntry("CommentScale.txt", commentScaleBytes);
                }

                if (!userEventsTemp.Equals(""))
                {
                    byte[] userEventsBytes = encoding.GetBytes(userEventsTemp);
                    zipper.addBytesToZipEntry("UsedEvents.txt", userEventsBytes);
                }


                // store the comment
                byte[] commentBytes = encoding.GetBytes(this.Comment.Replace("\r", "").Replace("\n", "\t"));
                // CR characters are dropped and each LF becomes a tab, so the comment is stored on
                // one line. loadZipComment turns tabs back into CR LF, so a tab typed in the
                // comment also comes back as a line break.
                zipper.addBytesToZipEntry("Comment.txt", commentBytes);

                // store monitor layout definition if defined.
                if (MainApp.monitorLayoutData != String.Empty)
                {
                    // Failures of the monitor layout, and below of the patient files, are only
                    // logged. The save goes on without them, and they are not listed as missing.
                    try
                    {
                        byte[] layoutData = encoding.GetBytes(MainApp.monitorLayoutData);
                        zipper.addBytesToZipEntry("monitor.txt", layoutData);
                    }
                    catch (Exception ex)
                    {
                        Params.dbPriOut("Unable to store Monitor Layout Definition", 3);
                        Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) StoreScenarioZipped(string): Unable to save monitor layout file.");
                        Params.log("    " + ex.Message);
                    }
                }

                // store patient description and patient images if defined
                if (Params.loadedPatientDescrFile != String.Empty)
                {
                    try
                    {
                        // The image is tried only after the description was added. If the
                        // description fails, the image is skipped as well.
                        zipper.addToZip(Params.GetTempURL() + Params.loadedPatientDescrFile, Params.SCENARIO_PERSONALIA_FILE);
                        if (Params.loadedPatientImageFile != String.Empty)
                        {
                            // The patient image is stored under the fixed PATIENT_IMAGE_FILE name
                            // plus the loaded file's extension, taken from its last dot; for
                            // example '.jpg' for 'photo.jpg'. With no dot, the fixed name is used
                            // alone.
                            string imageInZipName = Params.PATIENT_IMAGE_FILE;
                            int extensionIndex = Params.loadedPatientImageFile.LastIndexOf(".");
                            if (extensionIndex != -1)
                            {
                                imageInZipName = imageInZipName + Params.loadedPatientImageFile.Substring(extensionIndex);
                            }
                            zipper.addToZip(Params.GetTempURL() + Params.loadedPatientImageFile, imageInZipName);

                        }

                    }
                    catch (Exception ex)
                    {
                        Params.dbPriOut("Unable to store Patient Description", 3);
                        Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) StoreScenarioZipped(string): Unable to save patient description or patient image file(s).");
                        Params.log("    " + ex.Message);
                    }
                }

                // save menus, if defined
                if (MainApp.SaveMenus)
                {
                    // All four menu files share one try block, so the first failure skips the ones
                    // after it. An IOException shows a message and the save continues; any other
                    // error aborts it with an empty message.
                    try
                    {
                        if (!Params.loadedABCMenuFile.Equals(""))
                        {
                            // The zip item is stored as abc.xml, not like the others as abc.ini
                            // This is because this file could contain a transition to the remote control which doesn't use ini format.
                            zipper.addToZip(Params.GetTempURL() + Params.loadedABCMenuFile, "abc.xml");
                        }

                        if (!Params.loadedMiscMenuFile.Equals(""))
                        {
                            // The zip item is stored as misc.xml, not like the others as misc.ini
                            // This is because this file could contain a transition to the remote control which doesn't use ini format.
                            zipper.addToZip(Params.GetTempURL() + Params.loadedMiscMenuFile, "misc.xml");
                        }
                        if (!Params.loadedMedicMenuFile.Equals(""))
                        {
                            // The zip item is stored as medic.xml, not like the others as medic.ini
                            // This is because this file could contain a transition to the remote control which doesn't use ini format.
                            zipper.addToZip(Params.GetTempURL() + Params.loadedMedicMenuFile, "medic.xml");
                        }

                        if (!Params.loadedRemoteIniFile.Equals(""))
                        {
                            // The zip item is stored as remote.xml, not like the others as remote.ini
                            // This is because this file is a transition to the remote control which doesn't use ini format.
                            zipper.addToZip(Params.GetTempURL() + Params.loadedRemoteIniFile, "remote.xml");
                        }
                    }
                    catch (IOException ex)
                    {
                        Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                        MessageBox.Show(Params.resTranslate("Unable to save menus. Missing files."));
                    }
                    catch (Exception ex)
                    {
                        Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) storeScenarioZipped(string): " + ex.Message);
                        throw new Exception("");
                    }
                }

                // The custom CTG patterns file is unique to the scenario and we need to store it
                if (RuntimeModeController.IsSimMomMode() && 
                    (!Params.loadedCustomCTGPatternsFile.Equals("")) )
                {
                    // This call has no try block, so a failure here leaves the method with the zip
                    // wrapper disposed and without the missing-files report.
                    zipper.addToZip(Params.GetTempURL() + Params.loadedCustomCTGPatternsFile, "scenarioCTGPatterns.xml");
                }

                // write the missing files into a messagebox and set the exit code to -1
                if (missingFiles.Count > 0)
                {
                    // Exit code -1 marks the save as incomplete for whatever reads the process
                    // exit code. Nothing written to the archive so far is undone.
                    Environment.ExitCode = -1;
                    string messageTemp;
                    string captionTemp;
                    if (RuntimeModeController.IsScenarioMode())
                    {
                        messageTemp = Params.resTranslate("usedFilesMissingInScenario");
                        captionTemp = Params.resTranslate("usedFilesMissingInScenarioHeader");
                    }
                    else
                    {
                        // Outside scenario mode, the message names the file relative to the
                        // handler folder: the text after '<separator><HANDLER_DIR>' and the one
                        // character following it. If that marker is not found, or is found only at
                        // index 0, the full path is shown.
                        string tempFilename = theFileName;
                        int phraseHandlerIndex = theFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar + Params.HANDLER_DIR);
                        if (phraseHandlerIndex > 0)
                        {
                            tempFilename = theFileName.Substring(phraseHandlerIndex + Params.HANDLER_DIR.Length + 1);
                        }

                        messageTemp = String.Format(Params.resTranslate("usedFilesMissingInHandler"), tempFilename);
                        captionTemp = String.Format(Params.resTranslate("usedFilesMissingInHandlerHeader"), tempFilename);
                    }

                    foreach (string missingFile in missingFiles)
                    {
                        // Each missing entry is appended on its own line after the translated
                        // heading text.
                        messageTemp = messageTemp + missingFile + "\r\n";
                    }
                    MessageBox.Show(MainApp, messageTemp, captionTemp, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                MainApp.showLoadSaveStatus(100);
            }

        }

        /// <summary>
        /// Converts a single "\n" into "\r\n". Some Tk functions (such as choice.dialog) don't function properly
        /// when used from TCL if single "\n" is not translated.
        /// </summary>
        /// <param name="b"> A String Buffer. </param>
        /// <returns></returns>
        private StringBuilder addCarriageReturn(StringBuilder b)
        {
            // Inserts a CR before every LF, then skips past the shifted LF so it is not handled
            // again. For example, 'a\nb' becomes 'a\r\nb': at i = 1 the CR goes in, i moves to the
            // LF at 2, and the loop continues at 3. An LF that already follows a CR gets a second
            // CR. The builder is changed in place and also returned.
            for (int i = 0; i < b.Length; i++)
            {
                char c = b[i];
                if (c == '\n')
                {
                    b.Insert(i, '\x0D');
                    i++;
                }

            }
            return b;
        }

        /// <summary>
        /// Checks that neither the EXPECT nor the RESULT of a code block is empty.
        /// </summary>
        private bool checkExpectAndState(string r, string s)
        {
            // Both strings are rejected when null, empty or a single space; any other text passes,
            // even two spaces. WriteProcedure uses this to decide whether an output gets a state
            // transition and its own EXPECT code.
            if (r == null)
            {
                return false;
            }

            if (r.Length < 1)
            {
                return false;
            }

            if (r.Equals(""))
            {
                return false;
            }

            if (r.Equals(" "))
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

            if (s.Equals(""))
            {
                return false;
            }

            if (s.Equals(" "))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load the procedure template file from executable's installation path.
        /// </summary>
        private void loadProcedureProlog()
        {
            // The lines are stored without expansion; macros are expanded for each frame in
            // WriteProcedure.
            string thePath = Params.CodeBase + procedureFileName;
            thePath.Replace('/', Path.DirectorySeparatorChar);

            StreamReader reader = null;
            Encoding enc = null;

            // DirectoryNotFoundException and FileNotFoundException derive from IOException, so
            // they must be caught before it to get their own messages. Errors of other types, such
            // as an unsupported encoding, are not caught here and reach the constructor's caller.
            try
            {
                enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
                // try a new stream reader and return it
                reader = new StreamReader(thePath, enc, false);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + e.Message);
                throw new IOException(Params.resTranslate("DirNotFoundText") + e.Message);
            }
            catch (System.IO.FileNotFoundException e)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + e.Message);
                throw new IOException(Params.resTranslate("FileNoFoundCommaText") + e.FileName);
            }
            catch (System.IO.IOException e)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) loadProcedureProlog(): " + e.Message);
                throw new Exception(Params.resTranslate("CannotOpenText") + procedureFileName);
            }

            string theLine;
            using (StreamReader inputStream = reader)
            {

                // Read the text file line by line
                // Add the text line to the internal structure.
                while ((theLine = reader.ReadLine()) != null)
                {
                    procCode.Add(theLine);
                }
            }
        }


        /// <summary>
        /// Creates a lengthy TCL EXPECT section from the given component.
        /// </summary>
        public void WriteProcedure(FrameIconComponent proc)
        {

            // ProcName feeds %ProcName% when this frame's template copy is expanded at the end of
            // the method.
            ProcName = proc.nativeID;
            if (proc.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
            {
                InitialState = ProcName + "_State";
            }
            // Holds this frame's if/elseif chain, one branch per output, which ends up in
            // %eventHandling%.
            StringBuilder eventHandling = new StringBuilder();

            string commentLine = "";

            // Opens this frame's switch case. The case calls the TCL procedure named after the
            // frame and keeps its return value in Result.
            mainLoop.Append("\t\t" + ProcName + "_State { \n\t\t\tset Result ["
                + ProcName + "]\n");

            ArrayList result = new ArrayList();
            string resTmp = "";
            // Every output yields a result code, a destination and an EXPECT expression, in the
            // order of outputEvents.
            for (int i = 0; i < proc.outputEvents.Count; i++)
            {
                if (((MyCanvas)proc.outputEvents[i]).OutputText != null
                    && !((MyCanvas)proc.outputEvents[i]).OutputText.Equals(""))
                {
                    // The output field number is shifted down by one, so field 1 gives result "00"
                    // and field 10 gives "09". From 11 up the result is the last digit followed by
                    // the whole shifted number: field 13 gives exit number 12, last digit 2, and result "212".
                    int exitNumber = ((MyCanvas)proc.outputEvents[i]).outputField - 1;
                    if (exitNumber > 9)
                    {
                        int lastDigit = exitNumber % 10;
                        resTmp = ""
                            + lastDigit + exitNumber;

                    }
                    else
                    {
                        // For example, field 4 gives exit number 3 and the result '03'.
                        resTmp = "0"
                            + exitNumber;
                    }
                }
                else
                {
                    // Outputs without text get an empty result, which fails checkExpectAndState,
                    // so they never produce a transition.
                    resTmp = "";
                }
                result.Add(resTmp);
                ArrayList conn = proc.GetConnectionsToFrameFromOutput(proc,
                    ((MyCanvas)proc.outputEvents[i]).outputField);
                // Only the first connection leaving this output counts. With no connection, the
                // destination is empty and again no transition is written.
                string resultState = determineDestination(conn);
                resultStates.Add(resultState);

                if (checkExpectAndState(resTmp, resultState))
                {
                    // A transition is written only when both the result code and the destination
                    // are present.
                    mainLoop.Append("\t\t\tif { $Result == \"" + resTmp +
                        "\" } { set State " + resultState + " }\n");
                }

                string expectTmp = "";
                string commentTmp = ((MyCanvas)proc.outputEvents[i]).CommentOutputText;

                if (checkExpectAndState(resTmp, resultState))
                {
                    // The output's code becomes the EXPECT condition. When CommentOutputText is
                    // set, the branch also gets a line with that text followed by the output text
                    // in \xHH form inside braces.
                    expectTmp = ((MyCanvas)proc.outputEvents[i]).OutputCode;

                    if (commentTmp != null)
                    {
                        commentLine = "\t" + commentTmp + " {"
                            + convertToHexString(((MyCanvas)proc.outputEvents[i]).OutputText) + "}\n";
                    }
                    else
                    {
                        commentLine = "";
                    }
                }
                else
                {
                    // EXPECT section is not allowed to be empty
                    // A "false" statement is added to ensure the EXPECT
                    // section is never empty
                    expectTmp = "0";
                }

                expectStatements.Add(expectTmp);

                // The first output opens the chain with if and later ones add elseif. TCL tests
                // the branches in output order and runs only the first whose condition is true.
                if (eventHandling.Length == 0)
                {
                    // beginning
                    eventHandling.Append("if { " + expectTmp + " } {\n");
                }
                else
                {
                    eventHandling.Append(" elseif { " + expectTmp + " } {\n");
                }

                eventHandling.Append("\t set PreviousProcedure \"\"\n");
                eventHandling.Append("\t set Result \"" + resTmp +
                    "\"\n");
                eventHandling.Append(commentLine);
                eventHandling.Append("\t}");
            }
            // Closes the last branch and one enclosing brace. With no outputs, this closing text
            // is all that eventHandling holds.
            eventHandling.Append("\n\t}\n");
            eventHandlingStatements = eventHandling.ToString();
            mainLoop.Append("\t\t}\n");

            // Must be set before the template lines below are expanded.
            this.actionStatements = buildActionStatement(proc);

            int a;
            int b;
            // Every template line is expanded with this frame's name, event chain and actions, so
            // the script gets one procedure per frame after the prolog.
            for (a = procCode.Count, b = 0; b < a; b++)
            {
                //procedures
                string procedure = (string)procCode[b];
                procedure = this.ExpandMacros(procedure);
                theScenario.Append(procedure + "\n");
            }
        }

        /// <summary>
        /// Builds the %actionStatements% text for a frame: one '#Action: n' header line and one
        /// tab-indented code line per action.
        /// </summary>
        private string buildActionStatement(FrameIconComponent fi)
        {
            string buf = "";
            bool sendTrend = false;  // doesn't work for multiple trend statements

            // The first entry of actionList is skipped and only sets the count to 1; the numbering
            // of the remaining actions starts at that 1.
            bool countering = true;
            int count = 0;
            foreach (ActionListObject theAction in fi.actionList)
            {
                if (countering)
                {
                    count += 1;
                    countering = false;
                    continue;
                }
                string actionStr = theAction.AssociatedCode;
                // Debrief comment actions get, in braces, the OutputText of the frame-0 output
                // connected to this frame, in \xHH form. With no such connection, the braces are
                // empty.
                if (actionStr.StartsWith("SendDebriefCommentAction"))
                {
                    string theComment = "";
                    if (fi.getFrame0OutputConnectedToMe() != null)
                    {
                        string comment = fi.getFrame0OutputConnectedToMe().OutputText;
                        if (comment == null)
                        {
                            comment = "";
                        }
                        theComment = this.convertToHexString(comment);
                    }
                    actionStr += " {" + theComment + "}";
                }

                // if string includes "send_trend", with phrase handler =500msec delay, 
                // reorder action list to start FgGenerator.exe first before vh.exe
                // NOTE: FgGenerator.exe is no longer needed, but mods won't hurt
                if (actionStr.StartsWith("SendTrendAction") && !actionStr.EndsWith("after 500"))
                {
                    // A trend action without 'after 500' is appended and switches on sendTrend,
                    // while a trend action with 'after 500' always goes to the front. Once
                    // sendTrend is on, every later non-trend action also goes to the front. For
                    // example, actions X, T (trend without delay) and Y end up in the order Y, X,
                    // T; front insertions come out in reverse order.
                    sendTrend = true;
                    buf = buf + "#Action: " + count + "\n";
                    buf = buf + "\t\t" + actionStr + " \n";
                }
                else if (actionStr.StartsWith("SendTrendAction") && actionStr.EndsWith("after 500"))
                {
                    // The code line goes in front first and the header in front of it, so the pair
                    // keeps the header-then-code order.
                    buf = "\t\t" + actionStr + " \n" + buf;
                    buf = "#Action: " + count + "\n" + buf;
                }
                else
                {
                    if (sendTrend)
                    {
                        buf = "\t\t" + actionStr + " \n" + buf;
                        buf = "#Action: " + count + "\n" + buf;
                    }
                    else
                    {
                        buf = buf + "#Action: " + count + "\n";
                        buf = buf + "\t\t" + actionStr + " \n";
                    }
                }
                // The next number skips past the lines this action takes: its ID count plus
                // ExtraLines. For example, starting at 1, an action with two IDs and no extra
                // lines is labelled 1 and the next one 3.
                count+= theAction.getIDAsArray().Length + theAction.ExtraLines; // lines
                countering = false;
            }



            return buf;
        }

        /// <summary>
        /// Turn a string of characters into hex-formatted representations. 
        /// This is done for accurately representing non-English languages.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string convertToHexString(string s)
        {
            // Encodes s with Params.ENCODING and writes each byte as '\x' plus two uppercase hex
            // digits. With an ASCII-compatible encoding, 'AB' becomes '\x41\x42'. An empty string
            // gives an empty result.
            byte[] inBytes = null;
            try
            {
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(Params.ENCODING);

                // convert the string to byte[] representation
                inBytes = enc.GetBytes(s);

            }
            catch (System.NotSupportedException ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) convertToHexString(string): " + ex.Message);
                Console.WriteLine(ex);
            }

            StringWriter buffer = new StringWriter();
            for (int i = 0; i < inBytes.Length; i++)
            {
                buffer.Write("\\x");
                string temporary = null;
                if (inBytes[i] < 0)
                {
                    temporary = String.Format("{0:X}", inBytes[i] + 0x100);
                }
                else
                {
                    temporary = String.Format("{0:X}", (int)inBytes[i]);
                }
                // Bytes below 0x10 get a leading zero, so 0x0A is written as '\x0A'.
                if (temporary.Length < 2)
                {
                    temporary = "0" + temporary;
                }
                buffer.Write(temporary);
            }
            s = buffer.ToString();
            return s;
        }

        /// <summary>
        /// Given a list of connections of one frame, determine where they go..
        /// </summary>
        public string determineDestination(ArrayList conn)
        {
            // A null or empty list gives an empty state name, which makes checkExpectAndState fail
            // for that output. Otherwise only the first connection's destination counts, turned
            // into '<nativeID>_State' to match the case labels written by WriteProcedure.
            if (conn == null)
            {
                return "";
            }
            if (conn.Count < 1)
            {
                return "";
            }
            Connection con = (Connection)conn[0];
            FrameIconComponent fic = con.destComponent;
            return fic.nativeID + "_State";
        }

        /// <summary>
        /// Load the scripting template files from executable's installation path.
        /// </summary>
        public void WriteScenarioProlog()
        {
            // Reads scenarioProlog.tcl in Params.ENCODING, expands each line and appends it to
            // theScenario followed by an LF.
            string thePath = Params.CodeBase + prologFileName;
            thePath.Replace('/', Path.DirectorySeparatorChar);

            StreamReader reader = null;
            Encoding enc = null;

            // An IOException while opening is rethrown as a translated error. Other failures are
            // logged and leave reader null, which the check below turns into the same error.
            try
            {
                enc = System.Text.Encoding.GetEncoding(Params.ENCODING);
                // try a new stream reader and return it
                reader = new StreamReader(thePath, enc, false);
            }
            catch (System.IO.IOException ex)
            {
                Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + ex.Message);
                throw new Exception(Params.resTranslate("CannotOpenText") + thePath);
            }
            catch (Exception ex)
            {
                DateTime time = DateTime.Now;
                Params.log(time.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + ex.Message);
            }

            if (reader == null)
            {
                throw new Exception(Params.resTranslate("CannotOpenText") + thePath);
            }

            string theLine = "";
            using (StreamReader inputStream = reader)
            {
                // A read error partway through is only logged. The prolog lines read before it
                // stay in theScenario and generation goes on.
                try
                {
                    // Read the text file line by line
                    // Add the text line to the internal structure.
                    while ((theLine = reader.ReadLine()) != null)
                    {
                        theLine = this.ExpandMacros(theLine);
                        theScenario.Append(theLine + "\n");
                    }
                }
                catch (IOException ex)
                {
                    Params.log(DateTime.Now.ToString() + " (TCLCodeGenerator.cs) WriteScenarioProlog(): " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Expand Macros as needed. Recursive definitions are not handled.
        /// </summary>
        public string ExpandMacros(string InLine)
        {
            // Placeholders are replaced in this fixed order, each step working on the result of
            // the one before. So a value inserted early that contains a later placeholder is
            // expanded too: a comment containing %ProcName% gets the frame name, while a frame
            // name containing %Comment% is left as it is.
            InLine = this.Replace(InLine, "%ScenarioFileName%", ScenarioFileName);
            InLine = this.Replace(InLine, "%Diagram%", ScenarioDiagram);
            DateTime date = System.DateTime.Now;

            // The date is taken at each call and formatted with the current culture's 'G' pattern,
            // short date plus long time.
            string str = date.ToString("G", CultureInfo.CurrentCulture);
            InLine = this.Replace(InLine, "%Date%", str);
            InLine = this.Replace(InLine, "%CODEGEN_VERSION%", CodeGenVersion);
            InLine = this.Replace(InLine, "%Comment%", Comment);
            InLine = this.Replace(InLine, "%ProcName%", ProcName);
            InLine = this.Replace(InLine, "%eventHandling%", eventHandlingStatements);
            InLine = this.Replace(InLine, "%actionStatements%", actionStatements);
            return InLine;
        }


        /// <summary>
        /// Recursive replace function.
        /// </summary>
        /// <param name="src">What to replace?</param>
        /// <param name="what">What to replace</param>
        /// <param name="to">What to replace with.</param>
        /// <returns></returns>
        public string Replace(string src, string what, string to)
        {
            // Each occurrence is replaced one at a time, left to right; the search goes on after
            // the inserted replacement, so text inside it is not searched again.
            String tocompare = String.Copy(src);
            // For example, replacing '%X%' with '1' in 'a%X%b%X%' gives 'a1b%X%' after the first
            // pass (pos becomes 2). The second pass gives 'a1b1' (pos becomes 4), after which no
            // match is left.
            int pos = 0;
            int index;
            while ((index = tocompare.IndexOf(what, pos)) != -1)
            {
                tocompare = tocompare.Substring(0, index) + to + tocompare.Substring(index + what.Length);
                pos = index + to.Length;
            }
            return tocompare;
        }

        private string replaceFn(string src, string what, string to)
        {
            // Replaces only the first occurrence and returns src unchanged when what is absent.
            // For example, ('x-x', 'x', 'y') gives 'y-x'.
            int index = src.IndexOf(what);
            if (index != -1)
            {
                return src.Substring(0, index) + to + src.Substring(index + what.Length);
            }
            else
            {
                return src;
            }
        }

        /// <summary>
        /// Load comment from zip file -> convert TAB to CR/LF.
        /// Used to preserve blank lines in comment edit box, for file storage.
        /// </summary>
        public static string loadZipComment(string path)
        {
            string UserBase = Params.UserBase;

            using (ZIPWrapper zipper = new ZIPWrapper())
            {
                // Each tab in the stored comment becomes CR LF, and every other character is kept
                // as it is.
                string s = zipper.getComment(path);
                char[] chars = s.ToCharArray();
                StringBuilder comment = new StringBuilder();
                for (int i = 0; i < chars.Length; i++)
                {
                    if (chars[i] != '\t')
                    {
                        comment.Append(chars[i]);
                    }
                    else
                    {
                        comment.Append("\r\n");
                    }
                }
                s = comment.ToString();
                return s;
            }
        }


        /// <summary>
        /// Returns a string representation of the "nothing" function
        /// </summary>
        public static string TCLNothing()
        {
            // A TCL statement that only assigns 0 to a throwaway variable, for places where a
            // command is required but nothing should happen.
            return "set im_just_a_dummy_expression_i_do_nothing 0";
        }

        /// <summary>
        /// Returns a string representation of the "false" function
        /// </summary>
        public static string TCLFalse()
        {
            // An expression comparing the strings "0" and "1", which TCL's expr evaluates as
            // false.
            return "\"0\" == \"1\"";
        }

        /// <summary>
        /// Returns a string representation of the "true" function
        /// </summary>
        public static string TCLTrue()
        {
            // An expression comparing "1" with "1", which TCL's expr evaluates as true.
            return "\"1\" == \"1\"";
        }
    }
}
