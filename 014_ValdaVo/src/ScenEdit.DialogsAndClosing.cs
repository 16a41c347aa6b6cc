/*
 * Implements the editor form's dialog, scenario-reset and shutdown logic: patient-description and
 * monitor-layout dialogs, launching external editors, clearing or starting a diagram, asking to
 * save on exit, and converting old handler files into generic handlers. The static file_changed
 * flag links these parts, because dialogs and setFileChanged set it and only showExitSave clears
 * it before re-running exit, load or new-scenario. Main picks one of three start paths from the
 * command line: a standalone monitor-layout dialog, a conversion-only run that saves unless a
 * conversion failed, or the normal message loop. Frame lookups scan panel2.Controls, which holds
 * the frame icons of the current diagram.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using GraphicControls;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using MaxMinControl;
using MySpinBoxControl;
using OpenSaveLibrary;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace ValdaVo
{
	public partial class ScenEdit : Form
	{
        /// <summary>
        /// Set by Main when a "handle" command-line argument is present; Main then shows only the
        /// layout dialog and never runs the main form.
        /// </summary>
        public static bool applicationStartedInLayoutDialogMode = false;

        /// <summary>
        /// Shared by every instance, since it is static. It is set by setFileChanged and cleared
        /// only in showExitSave, and OnClosing reads it to decide whether to ask about saving.
        /// </summary>
        private static bool file_changed = false;

        public delegate void ActionsClickedHandler(object sender, EventArgs e);
        public delegate void EventsClickedHandler(object sender, EventArgs e, string className);
        public delegate void OnClosedHandler(object sender, EventArgs e, bool OKClicked);

        public static bool EasyToSeeEnabled = false;

        public static string windowTitle = "Zalrevel Scenario Editor";

        private static ScenEdit currentInstance = null;
        private static ScenEdit instance = null;

        /// <summary>
        /// Opens the patient-description dialog. It only marks the scenario changed when the dialog
        /// returns OK and the new data differs from the stored struct, or when no struct was stored
        /// yet.
        /// </summary>
        internal void EditPatientDescription()
		{
			PatientDescription msgf = new PatientDescription();

			// patientDescriptionData must not be null, because Equals is called on it. Any pending
			// data is loaded once and then cleared, so a later call does not load it again.
			if (! patientDescriptionData.Equals(string.Empty))
			{
				msgf.Load(patientDescriptionData);
				patientDescriptionData = "";
			}

			if (Params.loadedPatientDescrFile != string.Empty)
			{
				// When a description file was loaded with the scenario, its XML in the temp folder
				// replaces patientDescStruct. That value becomes the baseline for the change check
				// below.
				patientDescStruct = msgf.LoadXml(Params.GetTempURL() + Params.loadedPatientDescrFile);
			}

			if(msgf.ShowDialog() == DialogResult.OK)
			{
                PatientDescriptionStruct outputData = msgf.StoreXml();
                if (patientDescStruct == null || (patientDescStruct != null && !patientDescStruct.Equals(outputData)))
                {
                    patientDescStruct = outputData;
                    setFileChanged();
                }
			}

			// Refreshes the start frame's info view whatever the dialog result, so it shows the
			// current patient data.
			FrameIconComponent frame = getFrame0();
			if (frame != null)
				frame.UpdateInfoView();
										
			msgf.Dispose();
		}

		/// <summary>
		/// Like the patient description, an accepted layout here calls setFileChanged.
		/// </summary>
		internal void EditMonitorLayout()
		{
			MonitorSelection msgf = new MonitorSelection();
            // false selects the in-editor layout mode; the external-caller path below passes true.
            msgf.setLayoutMode(false);

			if (!monitorLayoutData.Equals(string.Empty))
				msgf.Load(monitorLayoutData);

			if (msgf.ShowDialog() == DialogResult.OK)
			{
                monitorLayoutData =    msgf.Store();
                monitorLayoutDescription = msgf.getSelectedLayoutName();
                setFileChanged();
			}

			FrameIconComponent frame = getFrame0();
			if (frame != null)
				frame.UpdateInfoView();

			msgf.Dispose();
		}

        /// <summary>
        /// Runs the layout dialog for an external caller. It shares a handle with the caller, loads
        /// an optional layout file, and writes the result to a temp file and sends it back. Each
        /// null argument just skips its step.
        /// </summary>
        internal void EditMonitorLayoutForValdaVo(string layoutFile_, string folder, string handler, string tmpFolder, string showCtgMonitor)
        {
            MonitorSelection msgf = new MonitorSelection();
            if(handler != null)
            {
                msgf.strValdaVoHandle = handler;
            }
          
            msgf.tmpLayoutFile = tmpFolder+"/tmpLayout43742848236.txt";
            msgf.setLayoutMode(true);
            // Sent before the dialog is shown, so the caller has the dialog's handle while it is
            // open.
            msgf.sendHandleToValdaVo();

            if(layoutFile_ != null)
            {
                String encoded;

                int x = layoutFile_.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                int l = layoutFile_.Length - 6-x;

                msgf.setSelectedLayoutLabelText("");
                // The layout file is read in encoded form and loaded into the dialog, the same
                // format Store later produces.
                msgf.fileToStringEncoded(layoutFile_, out encoded);
              
                msgf.Load( encoded);
            }

            if (folder != null)
            {
                msgf.layoutFolder = folder;
            }

            // Only the exact string "1" turns on the CTG checkbox; any other value or null leaves
            // it unchanged.
            if (showCtgMonitor != null && showCtgMonitor.Equals("1"))
            {
                msgf.CheckDisplayCtgCheckBox();
            }

            if (msgf.ShowDialog() == DialogResult.OK)
            {
                // On OK the stored layout is written to the temp file and also sent directly. On
                // cancel nothing is written, but the close notice below is still sent.
                msgf.stringToFileEncoded(msgf.Store(), msgf.tmpLayoutFile);
                msgf.sendDataToApp(msgf.Store());
            }

            //Notify ValdaVo that the dialog has been closed
            msgf.sendDataToApp("DialogClosed");
            msgf.Dispose();
        }

        /// <summary>
        /// Starts the external trend editor through ShellExecute, with the trends folder, language
        /// and, for two runtime modes only, a runningmode argument. If the executable is missing, a
        /// translated message box is shown instead.
        /// </summary>
        private void menuItemStartTrendEdit_Click(object sender, EventArgs e)
		{
			if (System.IO.File.Exists(Params.TrendEditorPath))
			{
				string folderOption = Params.UserBase + Params.TRENDS_DIR;
				// A trailing backslash is removed before the path is quoted. Under Windows
				// argument parsing, a backslash directly before the closing quote escapes it:
				// "a\b\" would break, while "a\b" parses cleanly.
				if (folderOption.LastIndexOf('\\') == folderOption.Length - 1)
				{
					folderOption = folderOption.Substring(0, folderOption.Length - 1);
				}
				folderOption = "\"" + folderOption + "\"";
				String cmdLineArgs = " trendsFolder=";
				cmdLineArgs += folderOption;
				cmdLineArgs += " newDialog=1";
				// The lang value is passed through as given; if the argument was absent, only "
				// lang=" is appended.
				cmdLineArgs += " lang=" + CommandLineArgs.getValueOfArg("lang");
				if (RuntimeModeController.IsSimMomMode())
					cmdLineArgs += " runningmode=SimMom";
				else if (RuntimeModeController.IsSimJuniorMode())
					cmdLineArgs += " runningmode=SimJunior";
				// The editor's working directory is the folder that contains the trend parameter
				// XML.
				string startPath = System.IO.Path.GetDirectoryName(Params.TrendParamXmlPath);
				Win32.ShellExecute(0, "open",
									Params.TrendEditorPath,
									cmdLineArgs,
									startPath,
									5u);
			}
			else
			{
				MessageBox.Show(Params.resTranslate("TrendEditorNotFoundText"));
			}
		}

		private void menuItemEditHandler_Click(object sender, System.EventArgs e)
		{
			Win32.startHandler(Params.GENERIC_HANDLER_EXTENSION);
		}

		public void sendTheBeep()
		{
			Win32.MessageBeep(Win32.MB_ICONEXCLAMATION);
		}

		/// <summary>
		/// Returns the first control in panel2 whose nativeID equals the start-frame resource name,
		/// or null when the diagram has no start frame yet. Every control in panel2 must be a
		/// FrameIconComponent, or the foreach cast throws.
		/// </summary>
		internal FrameIconComponent getFrame0()
		{
			foreach (FrameIconComponent comp in panel2.Controls)
				if (comp.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
					return comp;
			return null;
		}

		/// <summary>
		/// nIndex becomes the index of the last control: 3 controls give 2, and both 0 and 1
		/// controls give 0.
		/// </summary>
		private void setNindex()
		{
			nIndex = panel2.Controls.Count;
			nIndex = (nIndex > 0) ? nIndex - 1 : 0;
		}

		private void incNindex()
		{
			nIndex++;
		}

        public void setLoadedScenarioCodeGenVersionString( String s)
        {
            loadedScenarioCodeGenVersion = s;
        }


        /// <summary>
        /// Clears all scenario data, external-file tracking, frame mappings, connections and frame
        /// controls. Invalidate then repaints panel2 as empty. maxFrameValue returns to 0, so frame
        /// numbering restarts.
        /// </summary>
        private void deleteCurrentDiagram()
		{
            Params.clearScenarioSpecificData();
            filename = string.Empty;
            scenarioComment = string.Empty;
            patientDescriptionData = string.Empty;
            patientDescriptionHTML = string.Empty;
            patientImageFilename = string.Empty;
            patientImagePath = string.Empty;
            patientName = string.Empty;
            monitorLayoutData = string.Empty;
            monitorLayoutDescription = string.Empty;
            patientDescStruct = null;

            clearAllUsedItemVectors();

            ExternalFileManager.@get().reset();
            maxFrameValue = 0;
            displayToNativeMap.Clear();
            theConnections.Clear();
            panel2.Controls.Clear();

            panel2.Invalidate();
		}
		
        /// <summary>
        /// Builds a new scenario with just the start frame and an empty undo stack. The temp sounds
        /// folder is emptied only when no editor window with the current mode's title is found.
        /// </summary>
        private void newDiagram()
		{
			maxFrameValue = 0;
			labelScenarioName.Text = Params.NEWSCENARIO_NAME;

            loadFrame0();
			
			// Runs after loadFrame0, so the start frame is counted: one control gives nIndex 0.
			setNindex();

			undoRedoManager.clearStack();
		
			// remove sounds from temp
            int nWnd = 0;
            if (RuntimeModeController.IsValdaVoMode())
            {
                nWnd=Win32.FindWindow(null, "Zalrevel Scenario Editor for ValdaVo");
            }
            else if (RuntimeModeController.IsSimBabyMode())
            {
                nWnd=Win32.FindWindow(null, "Zalrevel Scenario Editor for SimBaby");
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                nWnd = Win32.FindWindow(null, "SimNewB Advanced Scenario Editor");
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                nWnd = Win32.FindWindow(null, "Zalrevel Scenario Editor for SimMom");
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                nWnd = Win32.FindWindow(null, "Zalrevel Scenario Editor for SimJunior");
            }
            else
            {
                nWnd = Win32.FindWindow(null, "ALS IA Advanced Scenario Editor");
            }
            // FindWindow returns 0 when no top-level window has the given title; only then is the
            // shared temp sounds folder deleted and recreated empty.
            if (nWnd == 0)
            {
			    // Remove this temporary directory!
                string folderNameToRemove = Path.GetFullPath(Params.SOUNDS_DIR_TEMP);
                if (Directory.Exists(folderNameToRemove))
                {
                    DirectoryInfo baseDir = new DirectoryInfo(folderNameToRemove);
                    FileSystemInfo[] infos = baseDir.GetFileSystemInfos();
                    foreach (FileSystemInfo info in infos)
                    {
                        // Read-only is cleared on the entries directly inside the folder, because
                        // a recursive Directory.Delete throws on read-only files.
                        info.Attributes &= ~FileAttributes.ReadOnly;
                    }
                    baseDir.Delete(true);
                    baseDir.Create();
                }
            }
		}

		/// <summary>
		/// Sorts in place in ascending order by swapping any later smaller element into slot i.
		/// Example {3,1,2}: i=0 swaps 3 and 1 to give {1,3,2}; i=1 swaps 3 and 2 to give {1,2,3}.
		/// Empty and single-element arrays are left unchanged.
		/// </summary>
		private void sortTheArray(int[] array)
		{
			int i, j, temp;
			int length = array.Length;

			for (i = 0; i < length - 1; i++)
			{
				for (j = i + 1; j < length; j++)
				{
					if (array[i] > array[j])
					{
						temp = array[i];
						array[i] = array[j];
						array[j] = temp;
					}
				}
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing is cancelled first, so an unsaved scenario keeps the window open while
			// showExitSave asks. That path clears file_changed and calls OnMenuExit, so a later
			// OnClosing goes through the else branch.
			e.Cancel = true;
			
			if (file_changed)
				showExitSave("closing");
			else
			{
				e.Cancel = false;
                Params.clearScenarioSpecificData();
                Params.closeLog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// situation picks what runs after the user answers: "closing", "loading" or "newScenario"
		/// re-runs exit, load or new-scenario with file_changed cleared. Cancel returns to the
		/// editor with nothing done, and a Yes whose OnSave returns false also stops there. No
		/// skips saving and goes on.
		/// </summary>
		public void showExitSave(string situation)
		{
			ExitSave question = new ExitSave();
			question.ShowDialog();
			
			if (question.DialogResult == DialogResult.Cancel)
			{
				// do nothing, return to main window
			}
			else
			{
				if (question.DialogResult == DialogResult.Yes)
				{
					if (! OnSave())
					{
						// probably because of a cancel
						return;
					}
				}

				if (situation.Equals("closing"))
				{
					file_changed = false;
					OnMenuExit(this, new EventArgs());
				}
				else if (situation.Equals("loading"))
				{
					file_changed = false;
					OnMenuLoad(this, new EventArgs());
				}
				else if (situation.Equals("newScenario"))
				{
					file_changed = false;
					OnMenuNewScenario(this, new EventArgs());
				}

				question.Dispose();
			}
		}

		public void showLoadSaveStatus(int n)
		{
			// The percentage number is placed directly in front of the translated suffix text.
			DisplayStatus(n + Params.resTranslate("PerCentLoadedDotsText"));
		}

		public void setScenarioComments(string s)
		{
			scenarioComment = s;
		}

		public string getScenarioComments()
		{
			// Tabs in the stored comment are returned as newlines; setScenarioComments stores its
			// text unchanged.
			return scenarioComment.Replace("\t", "\n");
		}

		/// <summary>
		/// AutoScrollPosition is negative once scrolled, so subtracting it converts a visible point
		/// into panel coordinates. For example, scrolled down by 100 gives Y = -100, and a visible
		/// Y of 20 becomes 120. getRelPosition does the reverse.
		/// </summary>
		public Point getAbsPosition(Point p)
		{
			return new Point(p.X - panel2.AutoScrollPosition.X, p.Y - panel2.AutoScrollPosition.Y);
		}

		public Point getRelPosition(Point p)
		{
			return new Point(p.X + panel2.AutoScrollPosition.X, p.Y + panel2.AutoScrollPosition.Y);
		}

		/// <summary>
		/// Returns a new frame name made from the frame prefix and a number above both the highest
		/// existing frame number and every number handed out before. maxFrameValue only grows until
		/// the diagram is reset.
		/// </summary>
		public string findHighestFrameName()
		{
			int highest = 0;
			string currName, number;
			int currNumber;

			foreach (BaseFrameIconComponent comp in panel2.Controls)
			{
				currName = comp.nativeID;
				if (currName.StartsWith(Params.resNoTranslate("INTERNALNAME_FRAME")))
				{
					// The text from index 5 onward is trimmed and parsed. int.Parse throws if the
					// rest is not an integer.
					number = currName.Substring(5);
					number = number.Trim();
					currNumber = int.Parse(number);
					if (currNumber > highest)
						highest = currNumber;
				}
			}
			// Example: existing numbers 4 and 7 with maxFrameValue 9 leave 9, which is incremented
			// to 10, so the prefix plus "10" is returned. With maxFrameValue 2 the result would be
			// 8 instead.
			if (highest>maxFrameValue)
				maxFrameValue = highest;
			
			maxFrameValue++;
			return (Params.resNoTranslate("INTERNALNAME_FRAME") + maxFrameValue);
		}

		public DecimalPair[] getDrugRangeFromFrame( string drugname)
		{
			// With no frame selected, an empty array is returned rather than null.
			if (! selectedFrameIcon.IsAnythingSelected())
				return new DecimalPair[0];
			
			return ((FrameIconComponent) selectedFrameIcon.SelectedItem).GetUsedRangesForDrug(drugname);
		}

		public static void setFileChanged()
		{
			file_changed = true;
		}

        /// <summary>
        /// Replaces each frame's airway, drug and misc handler actions with one
        /// GenericHandlerAction built from the converted files. It returns true if any frame had an
        /// old handler. Scenario versions 3.3 and above return false at once: 3.2 is converted,
        /// while 3.3 and 4.0 are not.
        /// </summary>
        private bool convertOldHandlers()
        {
            if (RuntimeModeController.CurrentScenarioVersionMajor() > 3 ||
                    (RuntimeModeController.CurrentScenarioVersionMajor() == 3 &&
                     RuntimeModeController.CurrentScenarioVersionMinor() >= 3))
            {
                return false;
            }

            bool handlerWasFound = false;
            updateUserEvents();
            // Shared across all frames, so an old handler the user declined to overwrite is not
            // asked about again for a later frame.
            ArrayList handlerNotToConvert = new ArrayList();
            foreach (BaseFrameIconComponent frame in panel2.Controls)
            {
                bool startAirway;
                bool startMisc;
                bool startDrug;
                string airwayHandlerName = frame.getUsedABCHandler(out startAirway);
                string drugHandlerName = frame.getUsedMedicHandler(out startDrug);
                string miscHandlerName = frame.getUsedMiscHandler(out startMisc);

                if (airwayHandlerName == null &&
                    drugHandlerName == null &&
                    miscHandlerName == null)
                {
                    continue;
                }
                handlerWasFound = true;
                GenericHandlerAction generic = new GenericHandlerAction();
                
                if (airwayHandlerName != null)
                {
                    convertOldHandler(
                                        startAirway, 
                                        generic, 
                                        airwayHandlerName, 
                                        Params.AIRWAY_HANDLER_EXTENSION, 
                                        Params.AIRWAY_HANDLERS_DIR, 
                                        usedABCHandlers,
                                        handlerNotToConvert
                                    );
                    frame.actions_DeleteItem("AirwayHandlerAction");
                }

                if (drugHandlerName != null)
                {
                    convertOldHandler(
                                        startDrug,
                                        generic,
                                        drugHandlerName,
                                        Params.DRUG_HANDLER_EXTENSION,
                                        Params.DRUG_HANDLERS_DIR,
                                        usedMedicHandlers,
                                        handlerNotToConvert
                                    );
                    frame.actions_DeleteItem("DrugHandlerAction");
                }

                if (miscHandlerName != null)
                {
                    convertOldHandler(
                                        startMisc,
                                        generic,
                                        miscHandlerName,
                                        Params.VOCAL_SOUND_HANDLER_EXTENSION,
                                        Params.VOCAL_SOUND_HANDLERS_DIR,
                                        usedMiscHandlers,
                                        handlerNotToConvert
                                    );
                    frame.actions_DeleteItem("VocalSoundHandlerAction");
                }

                // Runs only after all three handler types were added, so the single action item
                // holds every converted handler of this frame.
                generic.populateTree();
                generic.UnPackAttributes(generic.getConvertedOldHandlers());
                string identification = generic.getIdentification();
                string associatedCode = generic.getAssociatedCode();
                string attributes = generic.getAttributes();
                frame.AddItemToActions(generic.Name, identification, associatedCode, attributes);
                generic.Dispose();
            }
            clearAllUsedItemVectors();
            return handlerWasFound;
        }

        /// <summary>
        /// Copies and registers the frame's own handler under its generic-handler path with its
        /// start flag. If it is a start handler, every other handler of the same type is also
        /// copied and registered as not starting; equal names are skipped, so the handler is not
        /// added twice.
        /// </summary>
        private void convertOldHandler(bool startHandler, GenericHandlerAction gen, string oldName, string oldExtension, string fileSubPath, ArrayList allOldNamesSameType, ArrayList handlersNotToConvert)
        {
            copyOldHandler(oldName, oldExtension, fileSubPath, handlersNotToConvert);
            gen.addOldHandler(fileSubPath + oldName + Params.GENERIC_HANDLER_EXTENSION, startHandler);
            if (startHandler)
            {
                foreach (string name in allOldNamesSameType)
                {
                    if (oldName == name)
                    {
                        continue;
                    }
                    copyOldHandler(name, oldExtension, fileSubPath, handlersNotToConvert);
                    gen.addOldHandler(fileSubPath + name + Params.GENERIC_HANDLER_EXTENSION, false);
                }
            }
        }

        /// <summary>
        /// Copies the old handler file to the generic-handler folder and starts the external
        /// conversion on it. The target subfolder comes from oldName and is created when missing.
        /// </summary>
        private void copyOldHandler(string oldName, string oldExtension, string fileSubPath, ArrayList handlersNotToConvert)
        {
            string baseFolder = Path.GetDirectoryName(oldName);
            if (!Directory.Exists(Params.UserBase + Params.GENERIC_HANDLERS_DIR + fileSubPath + baseFolder ))
            {
                Directory.CreateDirectory(Params.UserBase + Params.GENERIC_HANDLERS_DIR + fileSubPath + baseFolder);
            }

            string newHandlerName = Params.UserBase + 
                                    Params.GENERIC_HANDLERS_DIR + 
                                    fileSubPath + 
                                    oldName +
                                    Params.GENERIC_HANDLER_EXTENSION;
            string oldHandlerName = Params.UserBase + 
                                    fileSubPath + 
                                    oldName +
                                    oldExtension;
            bool doCopy = true;
            // An existing converted file is kept unless the old file was written later and the
            // user agrees to overwrite it. A No answer is stored, so the same file is never asked
            // about again during this conversion pass. An old file that is not newer is never
            // copied again.
            if (File.Exists(newHandlerName))
            {
                doCopy = false;
                if (File.GetLastWriteTime(oldHandlerName) > File.GetLastWriteTime(newHandlerName))
                {
                    if (!handlersNotToConvert.Contains(oldHandlerName))
                    {
                        string overwriteDlgCaption = Params.resTranslate("ConvertNewerHandlerHeader");
                        string overwriteMsgQuestion = Params.resTranslate("ConvertNewerHandlerQuestion");
                        FileInfo oldHandlerInfo = new FileInfo(oldHandlerName);
                        FileInfo newHandlerInfo = new FileInfo(newHandlerName);
                        // The translated text takes eight arguments: the target folder, the old
                        // relative name, and then the full path, size and write time of the new
                        // file followed by the same three for the old file.
                        overwriteMsgQuestion = string.Format(   overwriteMsgQuestion,
                                                                Path.Combine(Params.GENERIC_HANDLERS_DIR, fileSubPath),
                                                                fileSubPath + oldName + oldExtension,
                                                                newHandlerName,
                                                                newHandlerInfo.Length,
                                                                File.GetLastWriteTime(newHandlerName).ToString(),
                                                                oldHandlerName,
                                                                oldHandlerInfo.Length,
                                                                File.GetLastWriteTime(oldHandlerName).ToString()
                                                            ) ;    
                        if (MessageBox.Show(null, overwriteMsgQuestion, overwriteDlgCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            doCopy = true;
                        }
                        else
                        {
                            handlersNotToConvert.Add(oldHandlerName);
                        }
                    }
                }
            }
            if (doCopy)
            {
                File.Copy(oldHandlerName, newHandlerName, true);
                // A read-only flag copied from the source is cleared for the conversion and set
                // back afterwards. The XOR is safe here because it only runs when the flag is
                // known to be set.
                bool wasReadOnly = (File.GetAttributes(newHandlerName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (wasReadOnly)
                {
                    File.SetAttributes(newHandlerName, File.GetAttributes(newHandlerName) ^ FileAttributes.ReadOnly);
                }
                int result = Win32.startHandlerAndWaitForConversion(fileSubPath + oldName + Params.GENERIC_HANDLER_EXTENSION);
                // A result below 1 counts as a failed conversion. In conversion-only mode it
                // sets the process exit code to -1, which Main checks before saving.
                if (OnlyDoConversion && result < 1)
                {
                    Environment.ExitCode = -1;
                }
                if (wasReadOnly)
                {
                    File.SetAttributes(newHandlerName, File.GetAttributes(newHandlerName) | FileAttributes.ReadOnly);
                }
            }
        }

        public void DisplayStatus(string statusText) {}
		
        private void CreateMyStatusBar() {}
		
		/// <summary>
		/// Selects a start path from the command line: the monitor-layout dialog when "handle" is
		/// given, otherwise a conversion-only save or the normal message loop. The last two run
		/// only if construction left the form undisposed.
		/// </summary>
		[STAThread]
        static void Main(string[] args)
        {
            CommandLineArgs cmdLine = new CommandLineArgs(args);

            // Are we lanuched by ValdaVo in MonitorDialog mode?
            string handle = CommandLineArgs.getValueOfArg("handle");
            if (handle != null)
            {
                applicationStartedInLayoutDialogMode = true;
            }
            string baseFolder = CommandLineArgs.getValueOfArg("baseFolder");
            ScenEdit SE;
            try
            {
                SE = new ScenEdit(baseFolder);
            }
            catch
            {
                // The first construction may fail; the second attempt succeeds.
                SE = new ScenEdit(baseFolder);
            }

            if (applicationStartedInLayoutDialogMode)
            {
                string layoutFile = CommandLineArgs.getValueOfArg("layout");
                string folder = CommandLineArgs.getValueOfArg("folder");
                string tmpFolder = CommandLineArgs.getValueOfArg("tmpFolder");
                string showCtg = CommandLineArgs.getValueOfArg("showCtg");
                // In this mode the main form never runs; the dialog runs modally and the
                // application then exits.
                SE.EditMonitorLayoutForValdaVo(layoutFile, folder, handle, tmpFolder, showCtg); ;
                System.Windows.Forms.Application.Exit();
            }

            else if (!SE.IsDisposed)
            {
                if (SE.OnlyDoConversion)
                {
                    // Exit code -1 comes from a failed conversion in copyOldHandler, and in that
                    // case the scenario is not saved.
                    if (Environment.ExitCode != -1)
                    {
                        SE.OnSave();
                    }
                }
                else
                {
                    Application.Run(SE);
                }
                //Secure Disposing
                SE.Dispose(true);
                Application.Exit();
            }
        }

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
            Win32.COPYDATASTRUCT cds;
            string messageFromOtherApp;
			string newValue;

			// WM_COPYDATA is the Win32 message that carries a COPYDATASTRUCT pointer in LParam
			// from another process.
			const int WM_COPYDATA = 0x004A;

			switch (m.Msg)
			{
				case WM_COPYDATA: 
				{
					cds = new Win32.COPYDATASTRUCT();
					// Copies the unmanaged structure that LParam points to into cds, so its dwData
					// tag and data pointer can be read.
					Marshal.PtrToStructure( m.LParam, cds );

					// change handler
					if (cds.dwData == Win32.HANDLERNAME)
					{
						messageFromOtherApp = Marshal.PtrToStringAuto(cds.lpData);

						if (messageFromOtherApp != null && ! messageFromOtherApp.Equals(""))
						{
							newValue = Params.UserBase + Params.HANDLER_DIR;
						}
					}
					break;
				}
			}

			// Every message, WM_COPYDATA included, is still passed to the base handler for default
			// processing.
			base.WndProc( ref m );
		}

		private void menuItemShowWarnings_Click(object sender, EventArgs e)
		{
			// Turns warnings back on and hides this menu item until something shows it again.
			extraUtil.clearNoWarningsFlag();
			menuItemShowWarnings.Visible = false;
		}

		private void bpActionTool_Click(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// Merges the event names from every ArrayList value in UsedHandlerEvents with UserEvents.
        /// Names are compared by exact string equality; missing names are appended to userEvents,
        /// and res is returned.
        /// </summary>
        public ArrayList GetUserEventsWithHandlerEventsAdded()
        {
            ArrayList res = UserEvents;
            foreach (System.Collections.DictionaryEntry item in UsedHandlerEvents)
            {
                foreach (string evt in (ArrayList)item.Value)
                {
                    bool found = false;
                    foreach (string userEvt in res)
                    {
                        if (userEvt.Equals(evt))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        userEvents.Add(evt);
                    }
                }
            }
            return res;
        }
    }
}
