using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace ValdaVo
{
    /// <summary>
    /// Loads a scenario script either from a plain text file or from a zip package. Loading from a
    /// zip also unpacks the handlers, media and settings it carries into the user and temp folders.
    /// </summary>
    public class TCLCodeLoader
    {
        private StringBuilder theScenario = new StringBuilder();
        private ScenEdit MainApp;

        public TCLCodeLoader(ScenEdit MainApp)
        {
            this.MainApp = MainApp;
        }

        /// <summary> Reads in scenario from XML file</summary>
        /// <param name="infileName">Name of file to be opened.</param>
        /// <param name="path">Path where the file can be found.</param>
        /// <remarks>infileName must include valid absolute path for file to be opened.</remarks>
        public String loadFile(String infileName, String path)
        {
            // path must not be null; EndsWith would throw before any file is opened.
            String temp_path = path;

            // see if dir string is null or empty and if so use current dir
            if (!temp_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;

            String fileSpec = path + infileName;

            theScenario = new StringBuilder();

            StreamReader infile;
            try
            {
                // The scenario text is decoded with the application-wide Params.ENCODING, and
                // byte-order mark detection is turned off.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(Params.ENCODING); 
                infile = new StreamReader(fileSpec, enc, false);
                Params.dbPriOut("File: " + fileSpec + " opened successfully.", 2);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFile(string, string): " + e.Message);
                throw new Exception(Params.resTranslate("CannotOpenText") + infileName);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFile(string, string): " + e.Message);
                throw new Exception(Params.resTranslate("CannotOpenText") + infileName);
            }

            try
            {
               bool eof = false;

                while (!eof)
                {
                    bool skip = false;
                    String line = infile.ReadLine();
                    if (line == null)
                    {
                        line = "";
                        skip = true;
                    }
                    
                    if (skip)
                        eof = true;
                    else
                            theScenario.Append(line + "\n");

                    // Reading stops at the end marker, which is kept in the result, or at end of
                    // file. Lines after the marker are ignored.
                    if (line.Equals("#EndSavedDiagram"))
                    {
                        eof = true;
                    }
                }
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFile(string, string): " + e.Message);
                throw new Exception(Params.resTranslate("ErrReadFileText") + infileName);
            }
            finally
            {
                try
                {
                    // If construction failed, the method has already thrown before this try, so
                    // infile is always assigned here.
                    infile.Close();
                }
                catch (Exception e)
                {
                    Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFile(string, string): " + e.Message);
                }
            }
            return theScenario.ToString();
        }

        /// <summary>
        /// Extracts the entry when the file is absent. When it differs from the local copy, the
        /// entry is extracted only after the user agrees to overwrite. Identical files are left
        /// untouched. The local timestamp is set to the entry's time so later comparisons show the
        /// origin.
        /// </summary>
        private void ConsiderExtract(ZIPWrapper _zipper, string _path, string _fileName, ZipEntry _entry)
        {
            string filePath = _path + _fileName;

            if (File.Exists(filePath))
            {
                if (!IsLocalFileAndZipFileEntryEqual(_zipper, filePath, _entry))
                {
                    if (FileUtil.AskForOverwritePermission(
                        filePath,
                        _entry.DateTime,
                        _entry.Size,
                        "UseHandlerInScenarioFileOrUserFolder"))
                    {
                        _zipper.extractEntry(_entry, filePath, true);
                        FileInfo fileInfo = new FileInfo(filePath);
                        fileInfo.LastWriteTime = _entry.DateTime;
                    }
                }
            }
            else
            {
                _zipper.extractEntry(_entry, filePath, true);
                FileInfo fileInfo = new FileInfo(filePath);
                fileInfo.LastWriteTime = _entry.DateTime;
            }
        }

        /// <summary>
        /// Rejects empty, rooted, and dot-only segments such as "..". A single "." is still
        /// accepted. This keeps entry names from escaping the target folders.
        /// </summary>
        private static bool IsPlainRelativeName(string _name)
        {
            if (string.IsNullOrEmpty(_name) || Path.IsPathRooted(_name))
                return false;

            foreach (string part in _name.Split('\\', '/'))
            {
                if (part.Length > 1 && part.Trim('.', ' ').Length == 0)
                    return false;
            }

            return true;
        }

        private bool IsLocalFileAndZipFileEntryEqual(ZIPWrapper _zipper, string _filePath, ICSharpCode.SharpZipLib.Zip.ZipEntry _entry)
        {
            // Loads the whole local file into memory; the loop repeats because Read may return
            // fewer bytes than requested.
            byte[] localArray = new byte[0];

            using (FileStream fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read))
            {
                localArray = new byte[fileStream.Length];
                int offset = 0;

                while (offset < fileStream.Length)
                    offset += fileStream.Read(localArray, offset, localArray.Length - offset);
            }

            byte[] entryArray = _zipper.ReadEntry(_entry);

            // A cheap size check before the byte-by-byte comparison.
            if (localArray.Length != entryArray.Length)
                return false;

            for (int i = 0; i < localArray.Length; i++)
            {
                if (localArray[i] != entryArray[i])
                    return false;
            }

            return true;
        }

        /// <summary> Reads in scenario.
        ///           Invokes from ScenEdit class
        /// </summary>
        /// <param name="infileName">Name of file to be opened.</param>
        /// <param name="path">Path where the file can be found.</param>
        /// <remarks>infileName must include valid absolute path for file to be opened.</remarks>
        public String loadFileFromZip(String infileName, String path)
        {
            // The TCL script we want to obtain as a string 
            string script = "";

            using ( ZIPWrapper zipper = new ZIPWrapper() )
            {

                // If the file is named abc.xml or remote.ini then we have to do some
                // renaming.
                // We rename with a new temporary number each time we use the file to mitigate
                // an error that happens with simple names.. 
                // For example: 
                //      if you load the same scenario two times, the remote.ini file that is 
                //      loaded will be the same file as was loaded the first time for the 
                //      scenario which will make remote control non functiona..

                try
                {
                    string fileNameInZip = "";

                    // Additional information for scenario media files, same as in other handler files because subdirectory.
                    string tempMediaFolder = Params.SOUNDS_DIR_TEMP;
                    tempMediaFolder = tempMediaFolder.Replace('\\', '/');

                    // path may be  empty at this point
                    string temp_path = path;

                    // see if dir string is null or empty and if so use current dir

                    if (temp_path.Length > 0 && !temp_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        path += Path.DirectorySeparatorChar;

                    String fileSpec = path + infileName;

                    IEnumerator ze;

                    // The store flag and cookie are global state for the rest of the session and
                    // are set on every load, so an ordinary package clears a previous store flag.
                    if (Simbox.Client.SimboxManager.IsSimStoreScenario(fileSpec))
                    {
                        Params.IS_SIMSTORE_SCENARIO = true;
                        ze = zipper.OpenSimStoreScenarioForReading(fileSpec, out Params.SIMSTORE_COOKIE);
                    }
                    else
                    {
                        Params.IS_SIMSTORE_SCENARIO = false;
                        ze = zipper.OpenZipFileForReading(fileSpec);
                    }

                    if (ze != null)
                    {
                        // loop over all the files in the zip file
                        while (ze.MoveNext())
                        {
                            // get an enumerated handle to the entry in the file
                            ZipEntry z;
                            z = (ZipEntry)(ze.Current);

                            // get the file name (may be pathed)
                            fileNameInZip = z.Name;
                            String backSlashFileName = fileNameInZip.Replace('/', '\\');

                            // Unsafe names are skipped for every category in this first pass.
                            if (!IsPlainRelativeName(backSlashFileName))
                                continue;

                            // rename well known files and pull them into resources dir
                            if (fileNameInZip.EndsWith(".tnd") || 
                                fileNameInZip.EndsWith(".tnd.cy8"))
                            {
                                string trends_target_path = Params.UserBase + Params.TRENDS_DIR;

                                // Consider extracting file
                                ConsiderExtract(zipper, trends_target_path, backSlashFileName, z);
                            }
                            else if (fileNameInZip.EndsWith(Params.GENERIC_HANDLER_EXTENSION))
                            {
                                string user_handler_target_path = Params.UserBase + Params.GENERIC_HANDLERS_DIR;

                                // Consider extracting file
                                ConsiderExtract(zipper, user_handler_target_path, backSlashFileName, z);
                            }
                            else if (fileNameInZip.EndsWith(Params.AIRWAY_HANDLER_EXTENSION))
                            {
                                string user_breath_handler_target_path = Params.UserBase + "abc_handlers/";

                                // Consider extracting file
                                ConsiderExtract(zipper, user_breath_handler_target_path, backSlashFileName, z);
                            }
                            else if (fileNameInZip.EndsWith(Params.VOCAL_SOUND_HANDLER_EXTENSION))
                            {
                                string user_misc_handler_target_path = Params.UserBase + "misc_handlers/";

                                // Consider extracting file
                                ConsiderExtract(zipper, user_misc_handler_target_path, backSlashFileName, z);
                            }
                            else if (fileNameInZip.EndsWith(Params.DRUG_HANDLER_EXTENSION))
                            {
                                string user_medic_handler_target_path = Params.UserBase + "medic_handlers/";

                                // Consider extracting file
                                ConsiderExtract(zipper, user_medic_handler_target_path, backSlashFileName, z);
                            }
                            else if ((fileNameInZip.EndsWith(".wav") || fileNameInZip.EndsWith(".voc")) && !backSlashFileName.StartsWith("MediaFiles\\"))
                            {
                                zipper.extractEntry(z, tempMediaFolder + backSlashFileName, false);
                            }
                            else if (backSlashFileName.StartsWith("XRay\\"))
                            {
                                // Get the key filename
                                backSlashFileName = backSlashFileName.Substring(5);

                                zipper.extractEntry(z, Params.GetTempXRayFolder() + backSlashFileName, false);
                                ExternalFileManager.get().UsedMediaFileTable.Add(backSlashFileName, new UsedFileItem(Params.GetTempXRayFolder() + backSlashFileName, backSlashFileName));
                            }
                            else if (backSlashFileName.StartsWith("MediaFiles\\"))
                            {
                                // Path is created in Media panel (or song panel) when custom cassette that uses default path for sound files
                                // is played.

                                // Get the key filename
                                backSlashFileName = backSlashFileName.Substring(11);

                                zipper.extractEntry(z, Params.GetTempMediaFolder() + backSlashFileName, false);
                                ExternalFileManager.get().UsedMediaFileTable.Add(backSlashFileName, new UsedFileItem(Params.GetTempMediaFolder() + backSlashFileName, backSlashFileName));
                            }
                        }
                    }

                    // Cleared before the second pass, so a package without a menu or remote file
                    // leaves no name from an earlier scenario.
                    Params.loadedABCMenuFile = "";
                    Params.loadedMiscMenuFile = "";
                    Params.loadedMedicMenuFile = "";
                    Params.loadedRemoteIniFile = "";
                    Params.loadedCustomCTGPatternsFile = "";

                    // One number per load prefixes every temp copy, so loading the same scenario
                    // twice does not reuse files from the earlier load.
                    string number = Params.GetTempNumber();

                    // Iterate through zip and rename files...
                    if (ze != null)
                    {
                        // The second pass relies on the enumerator supporting Reset.
                        ze.Reset();

                        // loop over all the files in the zip file
                        while (ze.MoveNext())
                        {
                            // get an enumerated handle to the entry in the file
                            ZipEntry z;
                            z = (ZipEntry)(ze.Current);

                            // get the file name (may be pathed)
                            fileNameInZip = z.Name;

                            // These comparisons use the raw entry name, so only root-level files
                            // with exact case match.
                            if (fileNameInZip.Equals("abc.xml"))
                            {
                                Params.loadedABCMenuFile = number + "abc.xml";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedABCMenuFile, true);
                            }

                            if (fileNameInZip.Equals("misc.xml"))
                            {
                                Params.loadedMiscMenuFile = number + "misc.xml";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedMiscMenuFile, true);
                            }

                            if (fileNameInZip.Equals("medic.xml"))
                            {
                                Params.loadedMedicMenuFile = number + "medic.xml";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedMedicMenuFile, true);
                            }

                            // In SimMom mode, the custom CTG patterns file must follow the scenario file, even if overwriting a user's one.
                            if (RuntimeModeController.IsSimMomMode() && fileNameInZip.Equals("scenarioCTGPatterns.xml"))
                            {
                                Params.loadedCustomCTGPatternsFile = number + "scenarioCTGPatterns.xml";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedCustomCTGPatternsFile, true);
                            }

                            if (fileNameInZip.Equals("remote.ini"))
                            {
                                Params.loadedRemoteIniFile = number + "remote.ini";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedRemoteIniFile, true);

                                // convert to .xml
                                try
                                {
                                    // A legacy serialized remote.ini is converted to remote.xml,
                                    // and the ini is deleted. If conversion fails, the ini name is
                                    // kept and loading continues.
                                    Hashtable remoteCommands = ValdaVo.Remote_Control.serializedJavaHashTableReader.read(Params.GetTempURL() + Params.loadedRemoteIniFile);
                                    ValdaVo.Remote_Control.XMLRemoteControl.SaveRemoteControlToXMLFile(Params.GetTempURL() + number + "remote.xml", remoteCommands);
                                    File.Delete(Params.GetTempURL() + Params.loadedRemoteIniFile);
                                    Params.dbPriOut("Converted remote control file successfully", 2);
                                    Params.loadedRemoteIniFile = number + "remote.xml";
                                }
                                catch (Exception)
                                {
                                    // ignore it; must still be a scenario with no desire to run remote command
                                    Params.dbPriOut("An error occured when converting Remote Control file from .ini to .xml format", 2);
                                }
                            }

                            // If a package holds both remote files, whichever entry comes later
                            // decides loadedRemoteIniFile.
                            if (fileNameInZip.Equals("remote.xml"))
                            {
                                Params.loadedRemoteIniFile = number + "remote.xml";
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedRemoteIniFile, true);
                            }

                            // The personalia file is extracted twice under the same name; the
                            // second write overwrites the first.
                            if (fileNameInZip.Equals(Params.SCENARIO_PERSONALIA_FILE))
                            {
                                Params.loadedPatientDescrFile = number + "_" + Params.SCENARIO_PERSONALIA_FILE;
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedPatientDescrFile, true);
                            }

                            // Files named patientImage* are accepted as well as the patient image file name.
                            if ((fileNameInZip.StartsWith("patientImage") || fileNameInZip.StartsWith(Params.PATIENT_IMAGE_FILE)) && IsPlainRelativeName(fileNameInZip))
                            {
                                // Store it..
                                Params.loadedPatientImageFile = number + "_" + fileNameInZip;
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedPatientImageFile, true);
                            }
                            if (fileNameInZip.Equals(Params.SCENARIO_PERSONALIA_FILE))
                            {
                                Params.loadedPatientDescrFile = number + "_" + fileNameInZip;
                                zipper.extractEntry(z, Params.GetTempURL() + Params.loadedPatientDescrFile, true);
                            }

                            if (fileNameInZip.Equals("patient.txt"))
                                MainApp.patientDescriptionData = zipper.readEntry(z);
                            if (fileNameInZip.Equals("monitor.txt"))
                            {
                                MainApp.monitorLayoutData = zipper.readEntry(z);
                            }
                            if (fileNameInZip.Equals("CommentScale.txt"))
                                DebriefCommentAction.SetScaleFromLoadedString(zipper.readEntry(z));
                            if (fileNameInZip.Equals("Comment.txt"))
                                MainApp.ScenarioComment = zipper.readEntry(z);
                        }
                    }

                    // Now, rip out the scenario file and return the script.
                    script = zipper.readScript();
                }
                catch (ZipException e)
                {
                    Console.WriteLine("Error reading from Zip file, ZipException thrown: " + e.Message);
                    Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFileFromZip(string, string): " + e.Message);
                    throw new Exception(Params.resTranslate("ZipReadErrText"));
                }
                catch (IOException e)
                {
                    Console.WriteLine("IO Error reading from Zip file: " + e.Message);
                    Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFileFromZip(string, string): " + e.Message);
                    throw new Exception(Params.resTranslate("ZipReadErrText"));
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error reading from Zip file: " + e.Message);
                    Params.log(System.DateTime.Now.ToString() + " (TCLCodeLoader.cs) loadFileFromZip(string, string): " + e.Message);
                    throw new Exception(Params.resTranslate("ZipReadErrText"));
                }
                // Return script as string.
                return script;
            }
        }
    }
}
