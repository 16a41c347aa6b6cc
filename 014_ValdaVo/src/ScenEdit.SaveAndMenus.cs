/*
 * Saves the scenario diagram, runs the print and page-setup menus and the display scale, and
 * converts a loaded scenario from one simulator mode to another. A save goes through OnSave(bool).
 * It first walks the frame graph from frame 0 to warn about unconnected outputs or inputs. It then
 * sets up a ScenarioSaveDialog wired to OnSaveClicked and OnSaveMenusClicked, and writes the event
 * menus (and, in SimMom mode, CTG patterns) to temporary files. Last, TCLCodeGenerator writes the
 * scenario, and filename, the title label and file_changed are updated. With OnlyDoConversion set,
 * the dialog is skipped, a backup is made and Environment.ExitCode reports the outcome;
 * OnMenuConvertOld counts results 1 and 2, the same values, as converted and already current.
 * OnMenuConvertToFrom picks a converter by current mode and sender, fills it with item converters
 * and removal items, and runs it over every frame in panel2.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using OpenSaveLibrary;
using CtgMonitor;

namespace ValdaVo
{
    public partial class ScenEdit : System.Windows.Forms.Form
    {

        /// <summary>
        /// Bound to the save dialog's menu button in OnSave, so the user can edit the event menus
        /// from inside the save dialog without closing it.
        /// </summary>
        private void OnSaveMenusClicked(EventArgs e)
        {
            OnMenuEditEventMenus(null, e);
        }

        /// <summary>
        /// Bound to the save dialog's OK button; returns false and shows a message when the chosen
        /// path is an existing read-only file, and true for any new or writable path.
        /// </summary>
        private Boolean OnSaveClicked(String path)
        {
            // Test for ReadOnly
            if (System.IO.File.Exists(path))
            {
                // The Exists check comes first because File.GetAttributes throws for a missing
                // file, and a missing file is the normal case for a new save.
                if ((System.IO.File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    MessageBox.Show(this, Params.resTranslate("fileReadOnlySaveNotAllowedText"), Params.resTranslate("File save error"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Save and Save As both end in OnSave(true), so each opens the dialog unless
        /// OnlyDoConversion is set.
        /// </summary>
        private void OnMenuSave(object sender, System.EventArgs e)
        {
            OnSave();
        } //OnMenuSave

        private void OnMenuSaveAs(object sender, System.EventArgs e)
        {
            OnSave();
        } //OnMenuSaveAs
        /// <summary>
        /// Depth-first walk along outgoing connections, starting at currentFrame; returns false at
        /// the first frame whose IsAnyLinksMissing reports a gap, with errorFrame set to that
        /// frame. ClearLinksConnected must run before the first call, because bRecursiveFlag marks
        /// visited frames and stale flags would skip parts of the graph.
        /// </summary>
        private bool CheckLinksConnected(FrameIconComponent currentFrame, out FrameIconComponent errorFrame)
        {
            // Set before any check, so a failure at this level reports this frame, while a failure
            // deeper down is overwritten by the recursive call's out value.
            errorFrame = currentFrame;
            // Marking the frame before recursing stops cycles: a connection leading back to a
            // flagged frame is not followed again.
            currentFrame.bRecursiveFlag = true;
            bool bLinkMissing = currentFrame.IsAnyLinksMissing();
            if (bLinkMissing) 
            { 
                return false;
            }
            else
            {
                ArrayList conns = getAllSrcConnections(currentFrame);
                // A null list is treated as a frame with no outgoing connections, so this branch
                // of the walk ends successfully.
                if (conns == null) return true; //end of this part.
                bool error = false;
                foreach (Connection c in conns)
                {
                    // Connections into frame 0 are not followed, so frame 0 is only checked as the
                    // starting point, and frames already flagged are skipped. For example, A to B
                    // to A stops at the second A.
                    if (c.destComponent != getFrame0() && !c.destComponent.bRecursiveFlag)
                    {
                        error = !CheckLinksConnected(c.destComponent, out errorFrame);
                        if (error) return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns false for the first frame other than frame 0 that has no incoming connection,
        /// i.e. a frame that nothing in the diagram can reach.
        /// </summary>
        private bool CheckFramesConnected(out FrameIconComponent errorFrame)
        {
            errorFrame = null;
            ArrayList conns;
            // The loop casts every child of panel2 to FrameIconComponent, so panel2 must hold only
            // frames.
            foreach (FrameIconComponent frame in panel2.Controls)
            {
                conns = getAllDstConnections(frame);
                // A null from getAllDstConnections counts as no incoming connection; frame 0 is
                // exempt as the start of the scenario.
                if (conns == null && frame != getFrame0())
                {
                    errorFrame = frame;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Resets the visited flags that CheckLinksConnected sets; it must run before each new
        /// walk.
        /// </summary>
        private void ClearLinksConnected()
        {
            foreach (FrameIconComponent frame in panel2.Controls)
            {
                frame.bRecursiveFlag = false;
            }
        }
        /// <summary>
        /// The parameterless form always takes the Save As path with the dialog shown.
        /// </summary>
        private bool OnSave()
        {
            return OnSave(true);
        }
        /// <summary>
        /// Returns true only after TCLCodeGenerator has written the file and the editor state was
        /// updated; every cancel, rejected name, skipped conversion or write error returns false.
        /// saveAs false reuses the current filename without a dialog.
        /// </summary>
        private bool OnSave(bool saveAs)
        {
            bool bConnected = true;
            // Flags left over from an earlier save would make the walk skip frames, so they are
            // cleared first.
            ClearLinksConnected();
            FrameIconComponent errFrame;
            // The incoming-link check runs only when the outgoing walk passes, so at most one
            // warning is shown per save.
            bConnected = CheckLinksConnected(getFrame0(), out errFrame);
            if (!bConnected)
            {
                // Cancel aborts the save; OK continues and saves the unconnected diagram as it is.
                if (MessageBox.Show(Params.resTranslate("One or more outputs are not connected. Continue anyway?"), Params.resTranslate("Error in frame: ") + errFrame.GetDisplayTitle(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                bConnected = CheckFramesConnected(out errFrame);
                if (!bConnected)
                {
                    if (MessageBox.Show(Params.resTranslate("One or more frames has no connection in. Continue anyway?"), Params.resTranslate("Error in frame: ") + errFrame.GetDisplayTitle(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            // The dialog is tied to this form's window handle; the two delegates are stored in
            // fields before being attached to the dialog's events below.
            OpenSaveLibrary.ScenarioSaveDialog saveDialog = new OpenSaveLibrary.ScenarioSaveDialog(Handle);
            OnSaveMenusClickHandler = new OpenSaveLibrary.ScenarioSaveDialog.SaveMenusDelegate(OnSaveMenusClicked);
            OnSaveClickHandler = new OpenSaveLibrary.ScenarioSaveDialog.OKDelegate(OnSaveClicked);
            OpenSaveLibrary.ScenarioSaveDialog saveFileDialog1 = saveDialog;

            saveFileDialog1.Filter = Params.SCENARIO_TYPE + " " + Params.resTranslate("Scenario Files") + " (*" + Params.SCENARIO_FILE_EXTENSION + ")|*" + Params.SCENARIO_FILE_EXTENSION + "|" + Params.resTranslate("All files") + " (*.*)|*.*";
            saveDialog.DefaultExtension = Params.SCENARIO_FILE_EXTENSION;
            // With no file yet, or a bare file name, the dialog opens under the user's scenario
            // folder plus any folder part of the label. For example, label "Cases\Demo" gives
            // UserBase\SCENARIO_DIR\Cases.
            if ((filename == string.Empty) || (Path.GetDirectoryName(filename) == string.Empty))
            {
                saveDialog.InitialDirectory = Path.Combine(Path.Combine(Params.UserBase, Params.SCENARIO_DIR), Path.GetDirectoryName(labelScenarioName.Text));
            }
            else
            {
                saveDialog.InitialDirectory = Path.GetDirectoryName(filename);
            }
            // The dialog uses the configured scenario encoding.
            saveDialog.Encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);
            saveDialog.CommentText = Params.resTranslate("labelCommentText");
            saveDialog.SaveCheckBoxText = Params.resTranslate("saveMenuCheckText");
            saveDialog.EditMenuButtonText = Params.resTranslate("editMenuText");

            // A new, never-saved scenario keeps its placeholder label, so no file name is offered
            // for it.
            if (labelScenarioName.Text != Params.NEWSCENARIO_NAME)
                saveDialog.InitialFile = Path.GetFileNameWithoutExtension(labelScenarioName.Text);

            // A null comment becomes a single space so Replace below has a string to work on.
            if (scenarioComment == null)
                scenarioComment = " ";
            // The stored comment uses tabs where the dialog shows line breaks; "a\tb" appears as
            // two lines.
            saveDialog.Comment = scenarioComment.Replace("\t", "\r\n");

            // Handle the Save As file menus button

            saveDialog.SaveMenuButtonClick += OnSaveMenusClickHandler;

            // Handle the OK button
            saveDialog.OKClicked += OnSaveClickHandler;

            // Conversion-only mode runs without user interaction and reports through
            // Environment.ExitCode instead of dialogs.
            if (OnlyDoConversion)
            {
                // Verify if the scenario really needs to be converted
                String scenVersion = getLoadedScenarioCodeGenVersionString();
                // A scenario with no version string is always converted.
                bool needsConversion = scenVersion.Equals(NoVersion);
                if (!needsConversion)
                {
                    // Only the first and third characters are compared, each as one digit, so the
                    // version string must have a digit at positions 0 and 2, as in "3.1". Example:
                    // "3.1" against a reference "3.4" gives 3 equal to 3 and 1 less than 4, so
                    // conversion is needed.
                    String first = scenVersion.Substring(0, 1);
                    String second = scenVersion.Substring(2, 1);
                    String firstRef = TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(0, 1);
                    String secondRef = TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(2, 1);
                    Int32 intFirst = Convert.ToInt32(first);
                    Int32 intSecond = Convert.ToInt32(second);
                    Int32 intFirstRef = Convert.ToInt32(firstRef);
                    Int32 intSecondRef = Convert.ToInt32(secondRef);
                    // The major digit decides first; the minor digit is compared only when the
                    // majors are equal. "2.9" against "3.0" needs conversion, and "3.0" against
                    // "3.0" does not.
                    needsConversion = intFirst < intFirstRef || ((intFirst == intFirstRef) && (intSecond < intSecondRef));
                }

                if (needsConversion)
                {
                    // ExitCode 1 marks a file that is being converted; OnMenuConvertOld counts the
                    // value 1 as converted.
                    Environment.ExitCode = 1;
                    // Make a backup of the file
                    if (!Directory.Exists(Path.Combine(saveDialog.InitialDirectory, "_backup")))
                    {
                        Directory.CreateDirectory(Path.Combine(saveDialog.InitialDirectory, "_backup"));
                    }
                    // The original is copied into a "_backup" folder beside it before being
                    // rewritten; an earlier backup of the same name is overwritten.
                    File.Copy(filename, Path.Combine(Path.Combine(saveDialog.InitialDirectory, "_backup"), Path.GetFileName(filename)), true);
                }
                else
                {
                    // ExitCode 2 marks a file already at the current version, which
                    // OnMenuConvertOld counts as already up to date; nothing is written.
                    Environment.ExitCode = 2;
                    return false; // Don't continue to do a real save if we are not converting!
                }
            }

            // The initial folder is created if missing, so the dialog and the conversion-mode path
            // below have a folder to use.
            if (!Directory.Exists(saveDialog.InitialDirectory))
            {
                Directory.CreateDirectory(saveDialog.InitialDirectory);
            }
            // The dialog is shown only when saveAs is true and not converting; in the other two
            // cases the save goes ahead straight away.
            if (OnlyDoConversion || !saveAs || saveDialog.ShowDialog() == DialogResult.OK)
            {
                if (!OnlyDoConversion)
                {
                    if (saveAs)
                    {
                        // Only names typed into the dialog are checked here; the current filename
                        // and the conversion path are not.
                        if (!Params.isAscii(saveDialog.FileName))
                        {
                            MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
                            return false;
                        }// if
                    }  // if (saveAs)
                }

                String path;
                if (saveAs == false)
                {
                    path = filename;
                }
                else
                {
                    path = saveDialog.FileName;
                }
                if (OnlyDoConversion)
                {
                    // In conversion mode the target is rebuilt from the dialog's initial folder
                    // and file, so the dialog's FileName is ignored.
                    path = Path.Combine(saveDialog.InitialDirectory, saveDialog.InitialFile);
                }
                String scenarioFileName = Path.GetFileName(path);
                String saveScenePath = Path.GetDirectoryName(path);

                // The diagram is serialized before any menu or CTG files are written, and this
                // string is what TCLCodeGenerator receives.
                String s = createStringFromDiagram();
                String comment = saveDialog.Comment;
                bool sceneExists = File.Exists(path);

                // If user only wants to save scenario,
                // strip menu infor from scenario file
                saveMenus = false;

                // One temp-number prefix is shared by all temporary files created in this save,
                // e.g. the abc, misc and medic menu files and the CTG patterns file.
                string nnnTemp = Params.GetTempNumber();

                // Menus are written when the dialog box is ticked, in conversion mode, or on a
                // plain save without a dialog.
                if (saveDialog.SaveMenuChecked || OnlyDoConversion || !saveAs)
                {
                    saveMenus = true;
                    try
                    {
                        TreeViewUtils tT = new TreeViewUtils();

                        // With no menu file loaded yet, a temp copy is built from the default menu
                        // file plus userEvents, and its name is stored for later saves; otherwise
                        // the loaded temp file is rewritten in place. In conversion mode with
                        // nothing loaded, no file is created and the name stays empty.
                        if (Params.loadedABCMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedABCMenuFile = nnnTemp + "abc.xml";
                                tT.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_ABC_FULLPATH, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, true);
                            }
                        }
                        else
                        {
                            // write out abc tree
                            tT.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedABCMenuFile, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, false);
                        }

                        // Same create-or-rewrite rule as the abc menu, for the misc menu file.
                        if (Params.loadedMiscMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedMiscMenuFile = nnnTemp + "misc.xml";
                                tT.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MISC_FULLPATH, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, true);
                            }
                        }
                        else
                        {
                            // write out misc tree
                            tT.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedMiscMenuFile, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
                        }

                        // Same create-or-rewrite rule, for the medic menu file.
                        if (Params.loadedMedicMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedMedicMenuFile = nnnTemp + "medic.xml";
                                tT.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MEDIC_FULLPATH, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, true);
                            }
                        }
                        else
                        {
                            // write out medic tree
                            tT.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedMedicMenuFile, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
                        }
                    }
                    catch (Exception ey)
                    {
                        // A menu write failure is only logged, and sets ExitCode -1 in conversion
                        // mode; the scenario save still continues below.
                        ey.ToString();
                        Params.dbPriOut("Unable to save custom menu files.", (int)dbSettingEnum.PRIERROR);
                        if (OnlyDoConversion)
                        {
                            System.Environment.ExitCode = -1;
                        }
                    }
                }

                // In SimMom mode the CTG patterns file name is kept if one is loaded or created
                // from the prefix; if writing it fails, the name is cleared.
                if (RuntimeModeController.IsSimMomMode())
                {
                    if (Params.loadedCustomCTGPatternsFile.Equals(String.Empty))
                        Params.loadedCustomCTGPatternsFile = nnnTemp + "scenarioCTGPatterns.xml";
                    Boolean ok = AddCustomCTGPatternsToSavedFileHandler.Begin(panel2.Controls, Params.GetTempURL() + Params.loadedCustomCTGPatternsFile);
                    if (!ok)
                        Params.loadedCustomCTGPatternsFile = String.Empty;
                }

                // conversionMode is a separate flag from OnlyDoConversion and is the only thing
                // that skips these ASCII checks.
                if (!conversionMode)
                {
                    // Fix case of illegal filename used in save-as

                    System.IO.FileInfo fi = new System.IO.FileInfo(path);

                    // check scenario name is ASCII
                    if (!extraUtil.isAscii(fi.Name, this, true, true))
                    {
                        // A non-ASCII file name restarts the whole save with the dialog, and this
                        // call then returns false whatever the restarted save does.
                        OnSave();
                        return false;
                    }
                    // check (some of) the scenario contents are ASCII (header comment, PatientDescrpn etc)
                    // check is skipped for Chinese/Japanese/Korean
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "ja"
                                && Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "zh"
                                && Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "ko"
                    )
                        extraUtil.isAscii(s, this, true, false, Params.resTranslate("confirmSaveWithNonAscii_scen"));
                }

                try
                {
                    DisplayStatus(Params.resTranslate("SavingFileDotsText"));
                    // Constructing TCLCodeGenerator is the write step itself; any exception it
                    // throws lands in the catch below and leaves filename and the label unchanged.
                    TCLCodeGenerator tclCodeGen = new TCLCodeGenerator(this, s, scenarioFileName, saveScenePath, comment);
                    // The menus note is added only when the dialog box was ticked, even though a
                    // plain save also writes menus.
                    DisplayStatus(Params.resTranslate("FileSavedSuccessText") + path + ". " + (saveDialog.SaveMenuChecked ? Params.resTranslate("MenusStoredWithScenText") : ""));
                    Params.dbPriOut(Params.resTranslate("FileSavedSuccessText") + path + ". " + (saveDialog.SaveMenuChecked ? " Menus stored with scenario." : ""), (int)dbSettingEnum.PRIERROR);
                }
                catch (Exception e)
                {
                    MessageBox.Show(String.Format(Params.resTranslate("Unable to save file {0}"), scenarioFileName), Params.resTranslate("DiagramSaveErrText"));
                    Params.dbPriOut("Unable to save file. An error occurred when saving scenario.", (int)dbSettingEnum.PRIERROR);
                    Params.dbPriOut("    reason: " + e.Message, (int)dbSettingEnum.PRIDIAG);
                    DisplayStatus(Params.resTranslate("UnableSaveFileText"));
                    if (OnlyDoConversion)
                    {
                        // In conversion mode a failed write sets ExitCode -1, which
                        // OnMenuConvertOld counts as not converted, and no dialog is shown.
                        System.Environment.ExitCode = -1;
                    }
                    else
                    {
                        MessageBox.Show(this, Params.resTranslate("UnableSaveFileText") + ": " + e.Message, Params.resTranslate("File save error"));
                    }
                    return false;
                } // try-catch


                // These steps run only when the write above succeeded. The editor then shows the
                // scenario as saved under the new name with file_changed cleared.
                labelScenarioName.Text = scenarioFileName;
                // From here on, a plain save targets this path.
                this.filename = path;
                scenarioComment = comment;

                // Scenario now saved so menu not changed
                file_changed = false;

                // Set on every successful save; the conversions that reload a scenario set it back
                // to false.
                SavedAsPerformed = true;
                return true;
            } // if (saveDialog.ShowDialog() == DialogResult.OK)
            else
                return false;
        } // OnSave

        /// <summary>
        /// The paper kind and orientation chosen for panel2 are copied onto printDoc first, so the
        /// print dialog matches the on-screen page. With no printer installed the dialog is
        /// disposed without being shown.
        /// </summary>
        private void OnMenuPrint(object sender, System.EventArgs e)
        {
            try
            {
                printDoc.PaperKind_WYSIWYG = panel2.ChosenPaperKind;
                printDoc.Landscape_WYSIWYG = panel2.IsLandscape;
                PrintForm printDialog = new PrintForm(printDoc, commentPrintDoc);
                if (printDialog.getNumOfPrintersInstalled() > 0)
                    printDialog.ShowDialog(this);
                else
                {
                    MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                    printDialog.Dispose();
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                // InvalidPrinterException gets the same no-printer message as the count check; any
                // other error is only logged.
                MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                Params.dbPriOut("Error printing document: " + ex.ToString(), (int)dbSettingEnum.PRIDIAG);
            }
            catch (Exception ex2)
            {
                Params.dbPriOut("Error printing document: " + ex2.ToString(), (int)dbSettingEnum.PRIDIAG);
            }
        }

        /// <summary>
        /// The inner try lets the dialog open even if reading the current paper settings fails;
        /// panel2 is updated only when the user presses OK.
        /// </summary>
        private void OnMenuPageSettings(object sender, System.EventArgs e)
        {
            try
            {
                WysiwygPageOptions pageSetupDialog = new WysiwygPageOptions();
                try
                {
                    pageSetupDialog.SelectedPaperKind = panel2.ChosenPaperKind;
                    pageSetupDialog.Landscape = panel2.IsLandscape;
                }
                catch (Exception ex2)
                {
                    Params.log(DateTime.Now.ToString() + " (ScenEdit.cs) OnMenuPageSettings(object, EventArgs): " + ex2.ToString());
                }
                if (pageSetupDialog.ShowDialog(this) == DialogResult.OK)
                {
                    panel2.ChosenPaperKind = pageSetupDialog.SelectedPaperKind;
                    panel2.IsLandscape = pageSetupDialog.Landscape;
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                Params.log("Error printing document: " + ex.ToString());
            }
            catch (Exception ex2)
            {
                Params.dbPriOut("Error printing document: " + ex2.ToString(), (int)dbSettingEnum.PRIDIAG);
                Params.log("Error printing document: " + ex2.ToString());
            }
        }

        /// <summary>
        /// All four items are unchecked first so exactly one ends up checked. DisplayPageScale is
        /// the inverse of the zoom the item's name gives: 150 gives 1/1.5 = 2/3, and 50 gives 1/0.5
        /// = 2.
        /// </summary>
        private void OnMenuScaleChosen(object sender, EventArgs e)
        {
            scale100MenuItem.Checked = false;
            scale150MenuItem.Checked = false;
            scale200MenuItem.Checked = false;
            scale50MenuItem.Checked = false;

            if (sender == scale50MenuItem)
                panel2.DisplayPageScale = 2f;
            else if (sender == scale100MenuItem)
                panel2.DisplayPageScale = 1f;
            else if (sender == scale150MenuItem)
                panel2.DisplayPageScale = 2f / 3f;
            else if (sender == scale200MenuItem)
                panel2.DisplayPageScale = 0.5f;

            ((MenuItem)sender).Checked = true;
        }

        /// <summary>
        /// Each call creates a new window and replaces the stored reference to any earlier one.
        /// </summary>
        private void OnListEventsTrends(object sender, System.EventArgs e)
        {
            eventsAndTrends = new EventsAndTrends(this);
            eventsAndTrends.displayMe();
        }


        /// <summary>
        /// The menu check mark is flipped, and minimizeToolBox receives the new checked state:
        /// checked gives true, unchecked gives false.
        /// </summary>
        private void OnToolBox(object sender, System.EventArgs e)
        {
            if (((MenuItem)sender).Checked)
            {
                ((MenuItem)sender).Checked = false;
                minimizeToolBox(false);
            }
            else
            {
                ((MenuItem)sender).Checked = true;
                minimizeToolBox(true);
            }
        }

        /// <summary>
        /// Opens modally and is also reached from the save dialog's menu button through
        /// OnSaveMenusClicked.
        /// </summary>
        private void OnMenuEditEventMenus(object sender, EventArgs e)
        {
            MedicationDialog med = new MedicationDialog(this);
            med.ShowDialog(this);
        }

        /// <summary>
        /// The current runtime mode and the clicked item choose one conversion. The target mode is
        /// set, and a converter is filled with item converters and items to remove and then run
        /// over every frame in panel2. The file and label names are adjusted and the undo history
        /// is dropped, because undo entries refer to the frames as they were before conversion.
        /// </summary>
        private void OnMenuConvertToFrom(object sender, System.EventArgs e)
        {
            if (!TypeConverter.isConversionAllowed())
            {
                return;
            }

            // Duplicate Scenario clicked on before saving
            bool IsNewScenarioLoaded = false;
            string lsSceanrioName = labelScenarioName.Text;
            // Checked before any conversion so that a never-saved scenario keeps its placeholder
            // label at the end.
            if (lsSceanrioName.StartsWith(Params.NEWSCENARIO_NAME))
                IsNewScenarioLoaded = true;

            // In ValdaVo mode any sender converts to SimBaby; the other branches also match on the
            // clicked menu item.
            if (RuntimeModeController.IsValdaVoMode())
            {
                SetSimBabyMode();
                // Only the "ValdaVo" text inside the path is swapped. A path without it keeps its
                // name, and the extension is reset further down.
                filename = filename.Replace("ValdaVo", "SimBaby");
                // The converter items are installed before the frame loop; each frame in panel2 is
                // passed to convert in control order.
                ValdaVoToSimBabyConverter c = new ValdaVoToSimBabyConverter(this);
                c.installConverterItem(new AirwayItemConverter());
                c.installConverterItem(new SoundActionItemConverter());
                c.installConverterItem(new BreathingItemConverter());
                c.installConverterItem(new VitalSignsActionConverter());
                c.installConverterItem(new GenericHandlerConverter());
                c.installConverterItem(new DrugHandlerConverter());
                c.installConverterItem(new AirwayHandlerConverter());
                c.installConverterItem(new VocalSoundHandlerConverter());
                c.installConverterItem(new VocalSoundsActionConverter());
                c.installConverterItem(new TrendConverter());
                c.installConverterItem(new TrendMaxMinConverter());
                c.installConverterItem(new PulseStrengthItemConverter());

                // remove these components out of ValdaVo framework
                c.installRemoveItem(new PrecordialThumpItemConverter());

                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    c.convert(item);
                }
                // Converts SimBaby back to ValdaVo; the four SimBaby-only items are removed rather
                // than converted.
                c.DisplayLog(true);
            }
            else if (RuntimeModeController.IsSimBabyMode() && sender == convertToFromMenuItem)
            {
                SetValdaVoMode();
                filename = filename.Replace("SimBaby", "ValdaVo");
                SimBabyToValdaVoConverter c = new SimBabyToValdaVoConverter(this);
                c.installConverterItem(new AirwayItemConverter());
                c.installConverterItem(new SoundActionItemConverter());
                c.installConverterItem(new BreathingItemConverter());
                c.installConverterItem(new VitalSignsActionConverter());
                c.installConverterItem(new GenericHandlerConverter());
                c.installConverterItem(new DrugHandlerConverter());
                c.installConverterItem(new AirwayHandlerConverter());
                c.installConverterItem(new VocalSoundHandlerConverter());
                c.installConverterItem(new VocalSoundsActionConverter());
                c.installConverterItem(new TrendConverter());
                c.installConverterItem(new TrendMaxMinConverter());
                c.installConverterItem(new PulseStrengthItemConverter());

                // remove these components out of ValdaVo framework
                c.installRemoveItem(new FontanelleItemConverter());
                c.installRemoveItem(new TorsoMotionItemConverter());
                c.installRemoveItem(new ChinLiftItemConverter());
                c.installRemoveItem(new StomachDistentionItemConverter());

                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    c.convert(item);
                }
                c.DisplayLog(true);
            }

            else if (RuntimeModeController.IsSimBabyMode() && sender == convertToSimNewB)
            {
                // SimBaby to SimNewB uses an ECG converter and removes defib, pacing and other
                // items that have no SimNewB counterpart.
                SetSimNewBMode();
                filename = filename.Replace("SimBaby", "SimNewB");
                SimBabyToSimNewBConverter c = new SimBabyToSimNewBConverter(this);
                c.installConverterItem(new ECGItemConverter());
                c.installConverterItem(new AirwayItemConverter());
                c.installConverterItem(new SoundActionItemConverter());
                c.installConverterItem(new BreathingItemConverter());
                c.installConverterItem(new VitalSignsActionConverter());
                c.installConverterItem(new GenericHandlerConverter());
                c.installConverterItem(new VocalSoundsActionConverter());
                c.installConverterItem(new PulseStrengthItemConverter());
                c.installConverterItem(new TrendConverter());
                c.installConverterItem(new TorsoMotionItemConverter());

                // remove these components out of ValdaVo framework
                c.installRemoveItem(new FontanelleItemConverter());
                c.installRemoveItem(new ChinLiftItemConverter());
                c.installRemoveItem(new DefibEventItemConverter());
                c.installRemoveItem(new DefibActionItemConverter());
                c.installRemoveItem(new StomachDistentionItemConverter());
                c.installRemoveItem(new PacingItemConverter());
                c.installRemoveItem(new SetPaceCaptureLevelItemConverter());

                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    c.convert(item);
                }
                c.DisplayLog(true);
            }


            else if (RuntimeModeController.IsAlsIAMode() && sender == convertValdaVoToALSmenuItem)
            {
                // The source mode is set before OnLoad so the scenario picked by the user is read
                // as a ValdaVo file; if loading fails, the mode goes back to AlsIA and nothing
                // else changes.
                SetValdaVoMode();
                bool ok = OnLoad();
                if (!ok)
                {
                    SetAlsIAMode();
                    return;
                }
                // The form stays disabled while the converter is built and the frames are
                // converted, and is enabled again only after the loop.
                this.Enabled = false;
                ValdaVoToAlsConverter c = new ValdaVoToAlsConverter(this);
                c.installConverterItem(new GenericHandlerConverter());
                c.installConverterItem(new TrendConverter());
                c.installConverterItem(new ECGItemConverter());
                c.installConverterItem(new AirwayItemConverter());
                c.installConverterItem(new SoundActionItemConverter());
                c.installConverterItem(new BreathingItemConverter());
                c.installConverterItem(new VitalSignsActionConverter());
                c.installConverterItem(new VocalSoundsActionConverter());
                c.installConverterItem(new PulseStrengthItemConverter());
                c.installConverterItem(new TorsoMotionItemConverter());
                c.installConverterItem(new PacingItemConverter());
                c.installConverterItem(new SetPaceCaptureLevelItemConverter());
                c.installConverterItem(new ChinLiftItemConverter());
                c.installConverterItem(new DefibEventItemConverter());
                c.installConverterItem(new DefibActionItemConverter());

                // remove these components out of ValdaVo framework
                c.installRemoveItem(new PrecordialThumpItemConverter());
                c.installRemoveItem(new StomachDistentionItemConverter());

                // The target mode is set only after loading, before the frames are converted.
                SetAlsIAMode();
                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    c.convert(item);
                }
                this.Enabled = true;
                SavedAsPerformed = false;
                c.DisplayLog(true);
            }


            else if (RuntimeModeController.IsSimMomMode())
            {
                TypeConverter cSimMom;
                // Both SimMom sources load in their own mode first and return to SimMom mode if
                // OnLoad fails; any other sender only restores SimMom mode and returns.
                if (sender == convertAlsToSimMomMenuItem)
                {
                    SetAlsIAMode();
                    bool ok = OnLoad();

                    if (!ok)
                    {
                        SetSimMomMode();
                        return;
                    }

                    this.Enabled = false;
                    cSimMom = new AlsToSimMomConverter(this);

                    cSimMom.installConverterItem(new SoundActionItemConverter());
                    cSimMom.installConverterItem(new VocalSoundsActionConverter());
                    cSimMom.installConverterItem(new AirwayItemConverter());
                    cSimMom.installConverterItem(new BreathingItemConverter());
                    cSimMom.installConverterItem(new TrendConverter());
                    cSimMom.installConverterItem(new GenericHandlerConverter());
                    cSimMom.installConverterItem(new DrugHandlerConverter());
                    cSimMom.installConverterItem(new AirwayHandlerConverter());
                    cSimMom.installConverterItem(new VocalSoundHandlerConverter());
                }
                else if (sender == convertValdaVoToSimMomMenuItem)
                {
                    SetValdaVoMode();
                    bool ok = OnLoad();

                    if (!ok)
                    {
                        SetSimMomMode();
                        return;
                    }

                    this.Enabled = false;
                    cSimMom = new ValdaVoToSimMomConverter(this);
                    cSimMom.installConverterItem(new GenericHandlerConverter());
                    cSimMom.installConverterItem(new TrendConverter());
                    cSimMom.installConverterItem(new ECGItemConverter());
                    cSimMom.installConverterItem(new AirwayItemConverter());
                    cSimMom.installConverterItem(new SoundActionItemConverter());
                    cSimMom.installConverterItem(new BreathingItemConverter());
                    cSimMom.installConverterItem(new VitalSignsActionConverter());
                    cSimMom.installConverterItem(new VocalSoundsActionConverter());
                    cSimMom.installConverterItem(new PulseStrengthItemConverter());
                    cSimMom.installConverterItem(new TorsoMotionItemConverter());
                    cSimMom.installConverterItem(new PacingItemConverter());
                    cSimMom.installConverterItem(new SetPaceCaptureLevelItemConverter());
                    cSimMom.installConverterItem(new ChinLiftItemConverter());
                    cSimMom.installConverterItem(new DefibEventItemConverter());
                    cSimMom.installConverterItem(new DefibActionItemConverter());

                    // remove these components out of ValdaVo framework
                    cSimMom.installRemoveItem(new PrecordialThumpItemConverter());
                    cSimMom.installRemoveItem(new StomachDistentionItemConverter());
                }
                else
                {
                    SetSimMomMode();
                    return;
                }


                // Shared tail for both SimMom sources: the target mode is set, every frame is
                // converted, and SavedAsPerformed is cleared.
                SetSimMomMode();
                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    cSimMom.convert(item);
                }
                this.Enabled = true;
                SavedAsPerformed = false;
                cSimMom.DisplayLog(true);
            }


            else if (RuntimeModeController.IsSimJuniorMode())
            {
                TypeConverter cSimJunior;
                // Same pattern as SimMom: the source mode is set, the scenario is loaded, and
                // SimJunior mode is restored on failure or on an unknown sender.
                if (sender == convertAlsToSimJuniorMenuItem)
                {
                    SetAlsIAMode();
                    bool ok = OnLoad();
                    if (!ok)
                    {
                        SetSimJuniorMode();
                        return;
                    }
                    this.Enabled = false;
                    cSimJunior = new AlsToSimJuniorConverter(this);

                    cSimJunior.installConverterItem(new SoundActionItemConverter());
                    cSimJunior.installConverterItem(new VocalSoundsActionConverter());
                    cSimJunior.installConverterItem(new AirwayItemConverter());
                    cSimJunior.installConverterItem(new BreathingItemConverter());
                    cSimJunior.installConverterItem(new TrendConverter());
                    cSimJunior.installConverterItem(new GenericHandlerConverter());
                    cSimJunior.installConverterItem(new DrugHandlerConverter());
                    cSimJunior.installConverterItem(new AirwayHandlerConverter());
                    cSimJunior.installConverterItem(new VocalSoundHandlerConverter());
                    cSimJunior.installConverterItem(new PulseStrengthItemConverter());

                    // remove these components out of SimJunior framework
                    cSimJunior.installRemoveItem(new ChinLiftItemConverter());
                }
                else if (sender == convertValdaVoToSimJuniorMenuItem)
                {
                    SetValdaVoMode();
                    bool ok = OnLoad();

                    if (!ok)
                    {
                        SetSimJuniorMode();
                        return;
                    }

                    this.Enabled = false;
                    cSimJunior = new ValdaVoToSimJuniorConverter(this);
                    cSimJunior.installConverterItem(new GenericHandlerConverter());
                    cSimJunior.installConverterItem(new TrendConverter());
                    cSimJunior.installConverterItem(new ECGItemConverter());
                    cSimJunior.installConverterItem(new AirwayItemConverter());
                    cSimJunior.installConverterItem(new SoundActionItemConverter());
                    cSimJunior.installConverterItem(new BreathingItemConverter());
                    cSimJunior.installConverterItem(new VitalSignsActionConverter());
                    cSimJunior.installConverterItem(new VocalSoundsActionConverter());
                    cSimJunior.installConverterItem(new PulseStrengthItemConverter());
                    cSimJunior.installConverterItem(new TorsoMotionItemConverter());
                    cSimJunior.installConverterItem(new PacingItemConverter());
                    cSimJunior.installConverterItem(new SetPaceCaptureLevelItemConverter());
                    cSimJunior.installConverterItem(new ChinLiftItemConverter());
                    cSimJunior.installConverterItem(new DefibEventItemConverter());
                    cSimJunior.installConverterItem(new DefibActionItemConverter());

                    // remove these components out of ValdaVo framework
                    cSimJunior.installRemoveItem(new PrecordialThumpItemConverter());
                    cSimJunior.installRemoveItem(new StomachDistentionItemConverter());
                }
                else
                {
                    SetSimJuniorMode();
                    return;
                }


                // Shared tail for both SimJunior sources, matching the SimMom tail.
                SetSimJuniorMode();
                foreach (object obj in panel2.Controls)
                {
                    FrameIconComponent item = (FrameIconComponent)obj;
                    cSimJunior.convert(item);
                }
                this.Enabled = true;
                SavedAsPerformed = false;
                cSimJunior.DisplayLog(true);
            }


            // Reached after any conversion, and also when no branch matched the mode and sender.
            if (IsNewScenarioLoaded)
                labelScenarioName.Text = Params.NEWSCENARIO_NAME;
            else
            {
                // The folder part is dropped: "dir\Case1.old" becomes "Case1" plus
                // SCENARIO_EXTENSION.
                filename = Path.GetFileNameWithoutExtension(filename);
                filename += Params.SCENARIO_EXTENSION;

                // The last four characters of the label are taken as a dot and a three-letter
                // extension and replaced, e.g. "Case1.xyz" becomes "Case1" plus
                // SCENARIO_EXTENSION; labels shorter than four characters are left as they are.
                if (!(labelScenarioName.Text.Length < 4))
                {
                    labelScenarioName.Text = labelScenarioName.Text.Substring(0, labelScenarioName.Text.Length - 4);
                    labelScenarioName.Text += Params.SCENARIO_EXTENSION;
                }
            }

            // The undo history is cleared because it refers to frames from before the conversion;
            // the scenario is then marked changed so the converted result must be saved.
            undoRedoManager.clearStack();

            setFileChanged();

        }

        /// <summary>
        /// Converts several scenario files in a batch, each through
        /// Win32.startEditorAndWaitForConversion, and reports converted, already current and failed
        /// counts.
        /// </summary>
        private void OnMenuConvertOld(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog loadDialog = new System.Windows.Forms.OpenFileDialog();
            loadDialog.Filter =
                "All Scenario Files (*" + Params.SCENARIO_FILE_EXTENSION_VALDAVO +
                ",*" + Params.SCENARIO_FILE_EXTENSION_SIMBABY +
                ")|*" + Params.SCENARIO_FILE_EXTENSION_VALDAVO +
                ";*" + Params.SCENARIO_FILE_EXTENSION_SIMBABY;
            loadDialog.InitialDirectory = Path.Combine(Params.UserBase, Params.SCENARIO_DIR);
            loadDialog.Multiselect = true;
            loadDialog.Title = Params.resTranslate("selectOldScenariosToConvert");
            int convertedCount = 0;
            int nonConvertedCount = 0;
            int alreadyUpTodateCount = 0;

            if (loadDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProgressInfo progress = new ProgressInfo();
                // The bar's maximum is the number of files selected, and it steps once per file
                // before that file is converted.
                progress.progressBar.Maximum = loadDialog.FileNames.Length;
                progress.Text = Params.resTranslate("saveLoadProgressText");
                String titleBase = String.Format(Params.resTranslate("pleaseWaitConvert"), Params.resTranslate("scenarioText"));
                progress.progressText.Text = String.Format(Params.resTranslate("backupConvertedFound"), Params.resTranslate("scenarioText")) + "\"_backup\"";
                progress.Show(); ;

                //Convert files
                foreach (string fn in loadDialog.FileNames)
                {
                    // A read-only file gets the flag removed for its conversion and restored
                    // afterwards; XOR clears the bit here because it is known to be set.
                    bool readOnly = (File.GetAttributes(fn) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                    if (readOnly)
                    {
                        File.SetAttributes(fn, File.GetAttributes(fn) ^ FileAttributes.ReadOnly);
                    }
                    progress.titleText.Text = titleBase + " " + Path.GetFileName(fn);
                    progress.progressBar.PerformStep();
                    progress.Refresh();
                    // A result of 1 counts as converted and 2 as already current; any other value,
                    // including -1, counts as not converted.
                    switch (Win32.startEditorAndWaitForConversion(fn))
                    {
                        case 1:
                            convertedCount++;
                            break;
                        case 2:
                            alreadyUpTodateCount++;
                            break;
                        default:
                            nonConvertedCount++;
                            break;
                    }
                    if (readOnly)
                    {
                        // OR sets the read-only bit back without touching the file's other
                        // attributes.
                        File.SetAttributes(fn, File.GetAttributes(fn) | FileAttributes.ReadOnly);
                    }
                }
                progress.Close();
                MessageBox.Show(String.Format(Params.resTranslate("ConvertOldDone"), convertedCount, alreadyUpTodateCount, nonConvertedCount), Params.resTranslate("titleConversionLogText"));

            }//if
        }

        private void OnMenuMonitorLayout(object sender, System.EventArgs e)
        {
            EditMonitorLayout();
        }

        /// <summary>
        /// Clears the stored monitor layout and refreshes frame 0's info view when frame 0 exists.
        /// </summary>
        public void OnMenuMonitorDelete(object sender, System.EventArgs e)
        {
            monitorLayoutDescription = String.Empty;
            monitorLayoutData = String.Empty;
            FrameIconComponent frame = getFrame0();
            if (frame != null)
                frame.UpdateInfoView();
        }

        private void OnMenuPatientDescription(object sender, System.EventArgs e)
        {
            EditPatientDescription();
        }

        /// <summary>
        /// Clears the patient description data and the loaded description file name, then refreshes
        /// frame 0's info view when frame 0 exists.
        /// </summary>
        public void OnMenuPatientDelete(object sender, System.EventArgs e)
        {
            patientDescStruct = null;
            patientDescriptionData = String.Empty;
            Params.loadedPatientDescrFile = String.Empty;
            FrameIconComponent frame = getFrame0();
            if (frame != null)
                frame.UpdateInfoView();
        }
    }
}
