using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;
using GraphicControls;
using OpenSaveLibrary;

namespace ValdaVo
{
    public partial class ScenEdit : Form
    {
        private bool OnSave()
        {
            // SCENARIO_EXTENSION is aligned with the handler extension before the filter and
            // default extension are set up. Anything that reads it during this save sees the
            // handler extension.
            Params.SCENARIO_EXTENSION = Params.HANDLER_EXTENSION;

            ScenarioSaveDialog saveDialog = new ScenarioSaveDialog(this.Handle);

            saveDialog.Filter = GetSaveFilterString();

            // Determine what file extension should be appended to scenario file if missing.
            if (Params.HANDLER_EXTENSION.StartsWith("."))
                saveDialog.DefaultExtension = Params.HANDLER_EXTENSION.Substring(1);
            else
                saveDialog.DefaultExtension = Params.HANDLER_EXTENSION;

            // Determine what directory should be used for save dialog
            if (filename == string.Empty || Path.GetDirectoryName(filename) == string.Empty)
                saveDialog.InitialDirectory = Path.Combine(Path.Combine(Params.UserBase,
                    Params.HANDLER_DIR), Path.GetDirectoryName(labelScenarioName.Text));
            else
                saveDialog.InitialDirectory = Path.GetDirectoryName(filename);

            // Set the following text in the save dialog
            saveDialog.Encoding = Encoding.GetEncoding(Params.ENCODING);
            saveDialog.CommentText = Params.resTranslate("labelCommentText");
            saveDialog.SaveCheckBoxText = Params.resTranslate("saveMenuCheckText");
            saveDialog.EditMenuButtonText = Params.resTranslate("editMenuText");

            // Determine what scenario name should be displayed "handlerName" normally to previous has
            // been loaded
            if (labelScenarioName.Text != Params.NEW_HANDLER_NAME)
                saveDialog.InitialFile = Path.GetFileNameWithoutExtension(labelScenarioName.Text);

            // Add previous comments to this new save dialog.
            if (scenarioComment == null)
            {
                // Replace in getScenarioComments would throw NullReferenceException on a null
                // comment.
                scenarioComment = " ";
            }
            saveDialog.Comment = getScenarioComments();

            OnSaveMenusClickHandler = new ScenarioSaveDialog.SaveMenusDelegate(OnSaveMenusClicked);
            saveDialog.SaveMenuButtonClick += OnSaveMenusClickHandler;

            OnSaveClickHandler = new ScenarioSaveDialog.OKDelegate(OnSaveClicked);
            saveDialog.OKClicked += OnSaveClickHandler;

            // Show save dialog, if user hasn't first pressed cancel then save the scenario.
            if ((OnlyDoConversion) || saveDialog.ShowDialog() == DialogResult.OK)
            {
                // Set initial values for the save file paths and names
                string xmlString, scenarioComment, fullPath, scenarioName, saveDirectory;
                saveDirectory = "";

                fullPath = saveDialog.FileName;

                // Remove whatever the user entered to force the extension the way Simulator likes it
                if (fullPath.EndsWith(saveDialog.DefaultExtension + saveDialog.DefaultExtension))
                    fullPath = fullPath.Remove(fullPath.Length - 3); // Remove dot + 2 chars = our 3 char extension

                if (OnlyDoConversion)
                {
                    // Exit code 1 is set up front. Each failure below overwrites it with -1, and
                    // the save still continues.
                    Environment.ExitCode = 1;
                    // In conversion-only mode the dialog is never shown, so FileName is ignored.
                    // The path comes from InitialDirectory and InitialFile set above.
                    fullPath = Path.Combine(saveDialog.InitialDirectory, saveDialog.InitialFile);
                }

                scenarioName = Path.GetFileName(fullPath);
                saveDirectory = Path.GetDirectoryName(fullPath);

                xmlString = createStringFromDiagram(); // Convert diagram internally

                // This local shadows the field of the same name. The field only takes the dialog's
                // comment at the end, through this.scenarioComment.
                scenarioComment = saveDialog.Comment;

                // One temp number is shared by every temp file this save creates, so the menu
                // files and the CTG patterns file carry the same prefix.
                string temp_num = Params.GetTempNumber();

                saveMenus = false;
                if (saveDialog.SaveMenuChecked || OnlyDoConversion)
                {
                    saveMenus = true;
                    try
                    {
                        // Add user events to temp dir XML files IF we loaded XML files
                        // otherwise if we created a new Diagram then save events to a
                        // new NAME_menu_temp_ABC/MISC/MEDIC.XML file
                        TreeViewUtils tvu = new TreeViewUtils();
                        string eventsMenuFoldersURL = Params.GetTempURL();
                        if (Params.loadedABCMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedABCMenuFile = temp_num + "abc.xml";
                                tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_ABC_FULLPATH, eventsMenuFoldersURL + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, true);
                            }
                        }
                        else
                        {
                            tvu.addUserEventsToXMLTree(userEvents, eventsMenuFoldersURL + Params.loadedABCMenuFile, eventsMenuFoldersURL + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, false);
                        }

                        if (Params.loadedMiscMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedMiscMenuFile = temp_num + "misc.xml";
                                tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MISC_FULLPATH, eventsMenuFoldersURL + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, true);
                            }
                        }
                        else
                        {
                            tvu.addUserEventsToXMLTree(userEvents, eventsMenuFoldersURL + Params.loadedMiscMenuFile, eventsMenuFoldersURL + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
                        }

                        if (Params.loadedMedicMenuFile.Equals(""))
                        {
                            if (!OnlyDoConversion)
                            {
                                Params.loadedMedicMenuFile = temp_num + "medic.xml";
                                tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MEDIC_FULLPATH, eventsMenuFoldersURL + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, true);
                            }
                        }
                        else
                        {
                            tvu.addUserEventsToXMLTree(userEvents, eventsMenuFoldersURL + Params.loadedMedicMenuFile, eventsMenuFoldersURL + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
                        }

                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        Params.dbPriOut("Unable to save custom menu files.", 1);
                        if (OnlyDoConversion)
                        {
                            Environment.ExitCode = -1;
                        }
                    }

                }

                // Save custom strip chart pattern file if running SimMom AND
                // a custom pattern file was not loaded.
                // The scenario file will specify the full URL of the patterns file.
                if (RuntimeModeController.IsSimMomMode())
                {
                    // This file goes with the scenario not any user.
                    if (Params.loadedCustomCTGPatternsFile.Equals(""))
                    {
                        Params.loadedCustomCTGPatternsFile = temp_num + "scenarioCTGPatterns.xml";
                    }

                    if (!AddCustomCTGPatternsToSavedFileHandler.Begin(panel2.Controls,
                        Params.GetTempURL() + Params.loadedCustomCTGPatternsFile))
                    {
                        // The name is kept only when Begin succeeded. Otherwise it is cleared so
                        // no pattern file is associated with this save.
                        Params.loadedCustomCTGPatternsFile = "";
                    }
                }

                // conversionMode is a separate flag from OnlyDoConversion. Only conversionMode
                // skips these name and content checks.
                if (!conversionMode)
                {
                    // Make sur name is valid
                    FileInfo fi = new FileInfo(fullPath);
                    if (!extraUtil.isAscii(fi.Name, this, true, true))
                    {
                        // The nested call shows the dialog again. This call still returns false
                        // whatever the nested call returns.
                        OnSave();
                        return false;
                    }

                    // For all languages other than Asian to we want to make
                    // sure to contain Ascii?
                    if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "ja" &&
                        Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "zh")
                    {
                        // The return value is not used. The save proceeds whatever this check
                        // reports.
                        extraUtil.isAscii(xmlString, this, true, false, Params.resTranslate("confirmSaveWithNonAscii_handler"));
                    }
                }

                try
                {
                    // Show user what's happening and generate scenario file
                    DisplayStatus(Params.resTranslate("SavingFileDotsText"));

                    // The generator is used only through its constructor. Any exception it throws
                    // is reported below as a save failure.
                    new TCLCodeGenerator(this, xmlString, scenarioName, saveDirectory, scenarioComment);

                    DisplayStatus(Params.resTranslate("FileSavedSuccessText") + fullPath +
                        ". " + (saveDialog.SaveMenuChecked ? Params.resTranslate("MenusStoredWithScenText") : ""));

                    Params.dbPriOut(Params.resTranslate("FileSavedSuccessText") + fullPath +
                        ". " + (saveDialog.SaveMenuChecked ? " Menus stored with handler." : ""), 1);
                }
                catch (Exception ex)
                {
                    Params.dbPriOut("Unable to save file. An error occurred when saving handler.", 1);
                    Params.dbPriOut("    reason: " + ex.Message, 2);
                    DisplayStatus(Params.resTranslate("UnableSaveFileText"));
                    if (OnlyDoConversion)
                    {
                        Environment.ExitCode = -1;
                    }
                    else
                    {
                        MessageBox.Show(this, Params.resTranslate("UnableSaveFileText") + ": " +
                            ex.Message, Params.resTranslate("File save error"));
                    }
                    return false;
                }

                // Update name of loaded file to new name
                labelScenarioName.Text = scenarioName;
                filename = fullPath;
                this.scenarioComment = scenarioComment;

                // The changed flag is cleared so that closing or loading afterwards does not
                // prompt to save again.
                file_changed = false;

                return true;
            }

            // Reached when the dialog is cancelled. Callers such as showExitSave then stop what
            // they were doing.
            return false;
        }

        #region Drawing Event Handlers
        private void OnMenuPrint(object sender, EventArgs e)
        {
            try
            {
                // Paper kind and orientation are copied from the panel so the printout matches the
                // page layout shown on screen.
                printDoc.PaperKind_WYSIWYG = panel2.ChosenPaperKind;
                printDoc.Landscape_WYSIWYG = panel2.IsLandscape;

                PrintForm printForm = new PrintForm(printDoc, commentPrintDoc);

                // The dialog is shown only when a printer is installed. Otherwise the form is
                // disposed without being shown.
                if (printForm.getNumOfPrintersInstalled() > 0)
                {
                    printForm.BackColor = BackColor;
                    printForm.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                    printForm.Dispose();
                }
            }
            catch (InvalidPrinterException ipe)
            {
                MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                Params.dbPriOut("Error printing document: " + ipe.ToString(), 2);
            }
            catch (Exception ex)
            {
                Params.dbPriOut("Error printing document: " + ex.ToString(), 2);
            }
        }




        private void OnMenuPageSettings(object sender, EventArgs e)
        {
            try
            {
                WysiwygPageOptions pageOptionsForm = new WysiwygPageOptions();
                pageOptionsForm.BackColor = BackColor;

                // seg faults MS
                try
                {
                    // This inner try lets the dialog still open with its own defaults when copying
                    // the current settings fails.
                    pageOptionsForm.SelectedPaperKind = panel2.ChosenPaperKind;
                    pageOptionsForm.Landscape = panel2.IsLandscape;
                }
                catch (Exception epk)
                {
                    Params.log(System.DateTime.Now.ToString() + " (ScenEdit.cs) OnMenuPageSettings(object, EventArgs): " + epk.ToString());
                }

                if (pageOptionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The panel is changed only on OK. Cancel keeps the current page settings.
                    panel2.ChosenPaperKind = pageOptionsForm.SelectedPaperKind;
                    panel2.IsLandscape = pageOptionsForm.Landscape;
                }
            }
            catch (InvalidPrinterException ex)
            {
                MessageBox.Show(this, Params.resTranslate("No printer installed"), Params.resTranslate("Printer Error"));
                Params.log("Error printing document: " + ex.ToString());
            }
            catch (Exception ex)
            {
                Params.dbPriOut("Error printing document: " + ex.ToString(), 2);
                Params.log("Error printing document: " + ex.ToString());
            }

        }

        private void OnMenuScaleChosen(object sender, EventArgs e)
        {
            // All four items are unchecked so that only the chosen scale shows a check mark.
            // sender must be a MenuItem.
            scale100MenuItem.Checked = false;
            scale150MenuItem.Checked = false;
            scale200MenuItem.Checked = false;
            scale50MenuItem.Checked = false;

            if (sender == scale50MenuItem)
            {
                // DisplayPageScale is the inverse of the zoom shown on the menu. 50% maps to 2.0,
                // 100% to 1.0, 150% to 2/3 and 200% to 0.5.
                panel2.DisplayPageScale = 2.0f;
            }
            else if (sender == scale100MenuItem)
            {
                panel2.DisplayPageScale = 1.0f;
            }
            else if (sender == scale150MenuItem)
            {
                panel2.DisplayPageScale = 2.0f / 3.0f;
            }
            else if (sender == scale200MenuItem)
            {
                panel2.DisplayPageScale = 0.5f;
            }

            ((MenuItem)sender).Checked = true;
        }

        private void OnListEventsTrends(object sender, EventArgs e)
        {
            eventsAndTrends = new EventsAndTrends(this);
            eventsAndTrends.BackColor = this.BackColor;

            eventsAndTrends.displayMe();
        }

        private void OnToolBox(object sender, EventArgs e)
        {
            if (((MenuItem)sender).Checked)
            {
                ((MenuItem)sender).Checked = false;
                this.minimizeToolBox(false);
            }
            else
            {
                ((MenuItem)sender).Checked = true;
                this.minimizeToolBox(true);
            }
        }






        private void OnMenuEditEventMenus(object sender, EventArgs e)
        {
            MedicationDialog medEventEditor = new MedicationDialog(this);
            medEventEditor.BackColor = this.BackColor;
            medEventEditor.Show();
        }



        private void OnMenuConvertToFrom(object sender, EventArgs e)
        {
            // Only support the normal conversions if log reports nothing is corrupt
            if (!TypeConverter.isConversionAllowed())
            {
                return;
            }

            bool isNewBase = false;
            // A name starting with the new-handler name keeps that name after conversion instead
            // of having its extension swapped.
            string fn = this.labelScenarioName.Text;
            if (fn.StartsWith(Params.NEW_HANDLER_NAME))
            {
                isNewBase = true;
            }

            TypeConverter converter = null;

            // Show convert dialog and initialize "converter" instance with proper object

            if (RuntimeModeController.IsSimJuniorMode())
            {
                // No mode below it left to support this conversion in the new editor.
                return;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                // No mode below it left to support this conversion in the new editor.
                return;
            }
            else if (RuntimeModeController.IsValdaVoMode())
            {
                // This conversion is from ValdaVo to SimBaby.
                this.SetSimBabyMode(); // This is critical to all other conversions

                // automatically change filename extension
                this.filename = this.filename.Replace("ValdaVo", "SimBaby");

                // Convert tool stations
                converter = new ValdaVoToSimBabyConverter(this);
                converter.installConverterItem(new AirwayItemConverter());
                converter.installConverterItem(new BreathingItemConverter());
                converter.installConverterItem(new SoundActionItemConverter());
                converter.installConverterItem(new VocalSoundsActionConverter());
                converter.installConverterItem(new VitalSignsActionConverter());
                // The converter set is built for this direction. Items installed with
                // installRemoveItem are passed to the converter as items to remove rather than to
                // convert.
                converter.installConverterItem(new TrendConverter());
                converter.installConverterItem(new TrendMaxMinConverter());
                converter.installConverterItem(new PulseStrengthItemConverter());
                converter.installRemoveItem(new PrecordialThumpItemConverter());
            }
            else if (RuntimeModeController.IsSimBabyMode() && (sender == this.convertToFromMenuItem))
            {
                // This conversion is from SimBaby to ValdaVo.
                this.SetValdaVoMode(); // This is critical to all other conversions

                // automatically change filename extension
                this.filename = this.filename.Replace("SimBaby", "ValdaVo");

                // Convert tool stations
                converter = new SimBabyToValdaVoConverter(this);
                converter.installConverterItem(new AirwayItemConverter());
                converter.installConverterItem(new BreathingItemConverter());
                converter.installConverterItem(new SoundActionItemConverter());
                converter.installConverterItem(new VocalSoundsActionConverter());
                converter.installConverterItem(new VitalSignsActionConverter());
                converter.installConverterItem(new TrendConverter());
                converter.installConverterItem(new TrendMaxMinConverter());
                converter.installConverterItem(new PulseStrengthItemConverter());
                converter.installRemoveItem(new FontanelleItemConverter());
                converter.installRemoveItem(new TorsoMotionItemConverter());
                converter.installRemoveItem(new ChinLiftItemConverter());
                converter.installRemoveItem(new StomachDistentionItemConverter());
            }
            else if (RuntimeModeController.IsSimBabyMode() && (sender == this.convertToSimNewBMenuItem))
            {
                // This conversion is from SimBaby to SimNewB.
                this.SetSimNewBMode(); // This is critical to all other conversions

                // automatically change filename extension
                this.filename = this.filename.Replace("SimBaby", "SimNewB");

                // Convert tool stations
                converter = new SimBabyToSimNewBConverter(this);
                converter.installConverterItem(new ECGItemConverter());
                converter.installConverterItem(new AirwayItemConverter());
                converter.installConverterItem(new SoundActionItemConverter());
                converter.installConverterItem(new BreathingItemConverter());
                converter.installConverterItem(new VitalSignsActionConverter());
                converter.installConverterItem(new VocalSoundsActionConverter());
                converter.installConverterItem(new PulseStrengthItemConverter());
                converter.installConverterItem(new TrendConverter());
                converter.installConverterItem(new TorsoMotionItemConverter());

                converter.installRemoveItem(new FontanelleItemConverter());
                converter.installRemoveItem(new ChinLiftItemConverter());
                converter.installRemoveItem(new DefibEventItemConverter());
                converter.installRemoveItem(new DefibActionItemConverter());
                converter.installRemoveItem(new StomachDistentionItemConverter());
                converter.installRemoveItem(new PacingItemConverter());
                converter.installRemoveItem(new SetPaceCaptureLevelItemConverter());
            }
            else if (RuntimeModeController.IsAlsIAMode() && (sender == this.convertValdaVoToALSmenuItem))
            {
                // Enter ValdaVo mode.
                this.SetValdaVoMode(); // This is critical to all other conversions

                // Have user load the handler to convert
                bool loaded = OnLoad();

                // A failed or cancelled load restores AlsIA mode before leaving, since the mode
                // was switched to ValdaVo above.
                if (!loaded)
                {
                    // Nothing has been converted yet, so restore the mode and leave.
                    this.SetAlsIAMode();
                    return;
                }

                // The form stays disabled until all frames are converted. It is re-enabled after
                // the loop on every path.
                this.Enabled = false;
                converter = new ValdaVoToAlsConverter(this);
                converter.installConverterItem(new GenericHandlerConverter());
                converter.installConverterItem(new TrendConverter());
                converter.installConverterItem(new ECGItemConverter());
                converter.installConverterItem(new AirwayItemConverter());
                converter.installConverterItem(new SoundActionItemConverter());
                converter.installConverterItem(new BreathingItemConverter());
                converter.installConverterItem(new VitalSignsActionConverter());
                converter.installConverterItem(new VocalSoundsActionConverter());
                converter.installConverterItem(new PulseStrengthItemConverter());
                converter.installConverterItem(new TorsoMotionItemConverter());
                converter.installConverterItem(new PacingItemConverter());
                converter.installConverterItem(new SetPaceCaptureLevelItemConverter());
                converter.installConverterItem(new ChinLiftItemConverter());
                converter.installConverterItem(new DefibEventItemConverter());
                converter.installConverterItem(new DefibActionItemConverter());
                converter.installRemoveItem(new PrecordialThumpItemConverter());
                converter.installRemoveItem(new StomachDistentionItemConverter());

                // AlsIA mode is restored before the frames are converted below. The handler is
                // loaded in ValdaVo mode but converted in AlsIA mode.
                this.SetAlsIAMode();
            }
            else
            {
                // Any other mode and sender combination leaves without changes. converter would
                // still be null, so the code below must not run.
                return; // Leave this method early
            }

            converter.displayProgress();




            // Create an converted object and save
            int count2 = this.panel2.Controls.Count;
            int i2 = 0;
            // panel2 is expected to hold only FrameIconComponent controls. Any other control type
            // throws InvalidCastException in this foreach.
            foreach (FrameIconComponent item in this.panel2.Controls)
            {
                // Ask converter to convert this FIC if it is able.
                converter.convert(item);
                // i2 is incremented before dividing, so the last frame reports 100. Example: with
                // 4 frames the progress is 25, 50, 75, 100. With no frames the loop does not run,
                // so there is no division by zero.
                converter.SetProgress((int)(100 * ((((float)++i2) / ((float)count2)))));
            } // foreach

            this.Enabled = true;

            // Display results of output
            converter.DisplayLog(true);

            // Set new scenario name
            if (isNewBase)
            {
                this.labelScenarioName.Text = Params.NEW_HANDLER_NAME;
            }
            else
            {
                // The text after the last period is replaced with the handler extension. A name
                // without a period just gets the extension appended.
                int periodNdx = filename.LastIndexOf(".");
                if (periodNdx != -1)
                {
                    this.filename = this.filename.Substring(0, periodNdx);
                }
                this.filename += Params.HANDLER_EXTENSION;

                // The last 4 characters are treated as the extension. Example: "name.abc" becomes
                // "name" plus HANDLER_EXTENSION. Labels shorter than 4 characters are left as they
                // are.
                if (this.labelScenarioName.Text.Length >= 4)
                {
                    this.labelScenarioName.Text = this.labelScenarioName.Text.Substring(0, this.labelScenarioName.Text.Length - 4);
                    this.labelScenarioName.Text += Params.HANDLER_EXTENSION;
                }
            }

            // Undo records refer to the frames as they were before conversion, so they are
            // dropped.
            this.undoRedoManager.clearStack();

            // A conversion change, only changes the type of saved file
            setFileChanged(); // So make sure user saves converted file
        }
        #endregion

        #region Undo/redo tooling
        internal void setRedoTooltip(string _redoToolTip)
        {
            toolTip.SetToolTip(redoTool, _redoToolTip);
        }

        internal void setUndoTooltip(string _undoToolTip)
        {
            toolTip.SetToolTip(undoTool, _undoToolTip);
        }
        #endregion

        #region Delete a frame
        
        private void onDelete(object sender, EventArgs e)
        {
            // Deletes only when the last recorded key was not Delete. After this call lastKeyDown
            // is "Delete", so a second call does nothing until something else changes lastKeyDown.
            if (!lastKeyDown.Equals(Keys.Delete.ToString()))
                this.deleteTool_actionPerformed();

            lastKeyDown = Keys.Delete.ToString();
        }
        
        public void deleteTool_actionPerformed()
        {
            // Need to make sure that the user is indeed in the delete state before
            // deleting.
            if (DrawState != 1)
            {
                // should never get here.
                this.unselectAll();
                return;
            }

            // Prepare to save this additional action in the undo/redo system
            undoRedoManager.startComposite();

            for (int i = 0, num = panel2.Controls.Count; i < num; i++)
            {
                // Determine how the child frame was connected to the parent frame

                FrameIconComponent theSelectedFic = (FrameIconComponent)panel2.Controls[i];
                string outputType = null, outputAttr = null, outputCode = null, outputTip = null;
                if (!theSelectedFic.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
                {
                    // Find out how we are connected to the parent (use our output, there is only 1)
                    MyCanvas mcOutput = theSelectedFic.getFrame0OutputConnectedToMe();
                    if (mcOutput != null)
                    {
                        outputType = mcOutput.OutputType;
                        outputAttr = mcOutput.OutputAttr;
                        outputCode = mcOutput.OutputCode;
                        outputTip = mcOutput.OutputText;
                    }
                }

                // Delete things
                int status = theSelectedFic.deleteTheSelectedFrameItem();
                if (status > 0)
                {
                    // Something was deleted (allow for undo)
                    if (status == 1) // 1 = Frame deletion code
                    {
                        undoRedoManager.addFrameToComposite(theSelectedFic, outputType, outputAttr,
                            outputCode, outputTip);
                        // A status of 1 means the frame was removed from panel2.Controls, so the
                        // next control has moved down to index i. Stepping i and num back keeps
                        // the loop on that control and inside the shrunken list. Example: with 5
                        // controls and a deletion at i=2, the old control 3 is now at 2 and num
                        // becomes 4.
                        i--; // Get next frame now at this index
                        num--; // Update loop counter
                    } // if (status == 1) // 1=Frame deletion code
                } // if (status > 0)
            } // for(int i=0; i<panel2.Controls.Count; i++)

            // Nothing was deleted. The user gets a beep, and the empty composite is discarded
            // rather than pushed onto the undo stack.
            if (undoRedoManager.CompositeCount != 0)
            {
                undoRedoManager.finishComposite();
                setFileChanged(); // Mark diagram as changed
            }
            else
            {
                this.sendTheBeep();
                undoRedoManager.resetComposite(); // Don't need to flush Undo/Redo stacks
            }
        }

        // Enable keyboard support so that a shortcut key (DEL) can be used to delete frames
        private void OnPanelKeyPressed(object sender, KeyEventArgs ke)
        {
            if (ke.KeyCode == Keys.Delete)
            {
                this.deleteTool_actionPerformed();
            }
            else if (ke.KeyCode == Keys.Next)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.Prior)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.Down)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.Up)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.Left)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.Right)
            {
                // Prevent the ONLY event handled by Windows system from messing up
                // test code that follows this stmt.
                int neverNegOne = 0;
                neverNegOne.ToString(); // so compile does not issue warning
            }
            else if (ke.KeyCode == Keys.C)
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift+C or Ctrl+Alt+C does not
                // copy.
                if (Control.ModifierKeys == Keys.Control)
                {
                    // In multiple contexts we get here, so redirect handling elsewhere
                    this.bigPanel_copyFrames();
                }
            }
            else if (ke.KeyCode == Keys.V)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    // In multiple contexts we get here, so redirect handling elsewhere
                    this.bigPanel_pasteFrames();
                }
            }
        }
        #endregion

        #region Misc vairous helper methods

        // Start Trend Editor
        private void menuItemStartTrendEdit_Click(object sender, EventArgs e)
        {
            // Verify that the TrendEditor.exe can be found.
            if (File.Exists(Params.TrendEditorPath))
            {
                // Start a separate windows process with current trend editor EXE file.

                // Encase the trends folder name with quotes, in case of spaces.
                // Use LastIndexOf to test for \\ at END of string and strip ending \\
                // before encapsulation and concatenation of next trend editor
                // argument.
                string trendsFolder = Params.UserBase
                    + Params.TRENDS_DIR;
                // A trailing backslash is stripped before quoting because, in Windows command-line
                // parsing, a backslash right before the closing quote escapes it. Example:
                // ...\Trends\ is passed as "...\Trends" rather than "...\Trends\".
                if (trendsFolder.LastIndexOf('\\') == trendsFolder.Length - 1)
                {
                    trendsFolder = trendsFolder.Substring(0, trendsFolder.Length - 1);
                }
                trendsFolder = "\"" + trendsFolder + "\"";

                // Setup arguments
                string arguments = " trendsFolder=";
                // The quoted folder becomes one argument even if the path contains spaces.
                arguments += trendsFolder;
                // If editor was not run from scenario, then enable multiple dialog boxes.
                arguments += " newDialog=1";
                arguments +=
                    " lang=" + CommandLineArgs.getValueOfArg("lang");

                // A running mode is passed only for SimMom and SimJunior. Other modes pass none.
                if (RuntimeModeController.IsSimMomMode())
                {
                    arguments += " runningmode=SimMom";
                }
                else if (RuntimeModeController.IsSimJuniorMode())
                {
                    arguments += " runningmode=SimJunior";
                }

                string currentDirectory = Path.GetDirectoryName(
                    Params.TrendParamXmlPath);  // Set trend editor directory
                Win32.ShellExecute(0, "open",
                    Params.TrendEditorPath,
                    arguments, // Arguments to be passed to EXE file
                    currentDirectory, 5u); // SW_SHOW
            }
            else
            {
                MessageBox.Show(Params.resTranslate("TrendEditorNotFoundText"));
            }
        }

        public void sendTheBeep()
        {
            Win32.MessageBeep(Win32.MB_ICONEXCLAMATION);
        }

        private void setNindex()
        {
            nIndex = panel2.Controls.Count;
            // nIndex is the index of the last control, or 0 when the panel is empty. Example: 3
            // frames give 2, and 1 or 0 frames give 0.
            nIndex = nIndex > 0 ? nIndex - 1 : 0;
        }

        private void incNindex()
        {
            nIndex++;
        }

        // Create two methods to store and retrieve the XML version from
        // the saving program.  This version will be useful in the conversion utilities.
        public void setLoadedScenarioCodeGenVersionString(string s)
        {
            this.loadedScenarioCodeGenVersion = s;
        }

        public string getLoadedScenarioCodeGenVersionString()
        {
            return loadedScenarioCodeGenVersion;
        }

        public string getLoadedScenarioCodeGenVersionNumber()
        {
            // Returns the first three characters, for example "2.1" from "2.1.5". A null or
            // shorter string throws.
            return loadedScenarioCodeGenVersion.Substring(0, 3);
        }

        private void deleteCurrentDiagram()
        {
            // Delete temp number and lang paths from disk
            Params.clearScenarioSpecificData();

            // reset new handler file name
            filename = "";
            scenarioComment = "";

            // remove all patient meta data from memory
            patientDescriptionData = "";
            patientDescriptionHTML = "";

            // remove the filenames cached for that information
            patientImageFilename = "";
            patientImagePath = "";

            // remove monitor layout data from memory
            monitorLayoutData = "";
            monitorLayoutDescription = "";

            // The frame counter is reset so names in the next diagram start again from 1.
            maxFrameValue = 0;
            theConnections.Clear();

            // remove all the frames
            panel2.Controls.Clear();
            panel2.Invalidate();
        }

        private void newDiagram()
        {
            // Set max frame to 0
            maxFrameValue = 0;
            labelScenarioName.Text = Params.NEW_HANDLER_NAME;

            // Load the start frame and set nIndex
            loadFrame0();
            // nIndex is derived from the control count, so it must be set after the start frame is
            // added.
            setNindex();


            // Create a new set of user inserted events
            this.updateUserEvents();

            // here we need to clear the undo/redo stacks because
            // the actions referred to will not exist
            undoRedoManager.clearStack();
        }

        private void sortTheArray(int[] array)
        {
            int stop, count, temp;
            // This is an in-place ascending exchange sort. Example: [3,1,2] becomes [1,2,3]. Empty
            // or single-element arrays are left unchanged.
            int outCount = array.Length;

            for (count = 0; count < outCount - 1; count++)
            {
                for (stop = count + 1; stop < outCount; stop++)
                {
                    if (array[count] > array[stop])
                    {
                        temp = array[count];
                        array[count] = array[stop];
                        array[stop] = temp;
                    }
                }
            }
        }
        #endregion

        #region Standard Windows Form events
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel the close(), then wait for disk IO to stop in doClose()
            e.Cancel = true;

            if (ScenEdit.file_changed)
            {
                this.showExitSave("closing");
            }
            else
            {
                e.Cancel = false;

                Params.clearScenarioSpecificData();  // Delete temp number and lang paths from disk

                Params.closeLog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Application Logic Methods
        public void showExitSave(string situation)
        {
            ExitSave es = new ExitSave();
            es.BackColor = this.BackColor;
            es.ShowDialog();

            // Cancel, or a save that fails, returns without re-issuing the command, so the form
            // stays open and the diagram is kept.
            if (es.DialogResult == DialogResult.Cancel)
                return; // cancels the closing event

            if ((es.DialogResult == DialogResult.Yes) && (!OnSave()))
                return; // cancels the closing event

            // file_changed is cleared before the command is re-issued, so the re-entered handler
            // does not show this dialog again.
            if (situation.Equals("closing"))
            {
                ScenEdit.file_changed = false;
                this.OnMenuExit(this, new EventArgs());
            }
            else if (situation.Equals("loading"))
            {
                ScenEdit.file_changed = false;
                this.OnMenuLoad(this, new EventArgs());
            }
            else if (situation.Equals("newScenario"))
            {
                ScenEdit.file_changed = false;
                this.OnMenuNewScenario(this, new EventArgs());
            }

            es.Dispose();
        }

        public void showLoadSaveStatus(int n)
        {
            DisplayStatus(n + Params.resTranslate("PerCentLoadedDotsText"));
        }

        public void setScenarioComments(string s)
        {
            scenarioComment = s;
        }

        /// <summary>
        /// changed all line end TABs to CR+LF pairs so that CR+LFs saved will
        /// fix the user edited comments with TABs and edited comments with CR+LFs.
        /// </summary>
        /// <returns></returns>
        public string getScenarioComments()
        {
            // Tabs become CR+LF pairs. Example: "a\tb" becomes "a\r\nb". The comment must not be
            // null here.
            return scenarioComment.Replace("\t", "\r\n");
        }
        #endregion

        #region Absolute and Relative Position converstions in Scrolled Panel
        public System.Drawing.Point getAbsPosition(System.Drawing.Point p)
        {
            // AutoScrollPosition is negative once the panel is scrolled. Example: scrolled 100
            // down, Y is -100, so a visible y of 20 becomes an absolute y of 120.
            return new System.Drawing.Point(p.X - panel2.AutoScrollPosition.X, p.Y - panel2.AutoScrollPosition.Y);
        }

        public System.Drawing.Point getRelPosition(System.Drawing.Point p)
        {
            // This is the inverse of getAbsPosition. Example: an absolute y of 120 with Y at -100
            // gives a visible y of 20.
            return new System.Drawing.Point(p.X + panel2.AutoScrollPosition.X, p.Y + panel2.AutoScrollPosition.Y);
        }
        #endregion

        /// <summary>
        /// Used by BaseFrameIconComponent to find the highest frame name component.  This is
        /// admittedly a hack, because the incrementor should persist with the scenario so that
        /// it is not lost when the file is reloaded after editing.  Therefore, at load time, this
        /// method is invoked so that new frames are not potential duplicates of old frame names
        /// that are persisted in the file.
        /// </summary>
        /// <returns>Next Frame Name String (Frame # + 1)</returns>
        public string findHighestFrameName()
        {
            int highesetNumberFound = 0;
            string iconComponentName;
            string indexOfFrame;
            foreach (BaseFrameIconComponent fic in this.panel2.Controls)
            {
                iconComponentName = fic.nativeID;
                if (iconComponentName.StartsWith(Params.resNoTranslate("INTERNALNAME_FRAME")))
                {
                    // The number is taken from character 5 onward, whatever the prefix's length.
                    // int.Parse throws FormatException if what is left is not an integer.
                    indexOfFrame = iconComponentName.Substring(5);

                    indexOfFrame = indexOfFrame.Trim();
                    int iof = int.Parse(indexOfFrame);
                    if (iof > highesetNumberFound)
                    {
                        highesetNumberFound = iof;
                    } // if (iof > highesetNumberFound)
                } // if (iconComponentName.StartsWith ...
            } // foreach (BaseFrameIconComponent fic in this.panel2.Controls)

            if (highesetNumberFound > maxFrameValue)
                maxFrameValue = highesetNumberFound;


            // maxFrameValue is the larger of the stored value and the highest frame found, plus
            // one. Each call returns a new, higher name even if no frame is added. Example: with
            // frames 3 and 7 and a stored value of 5, the first call gives 8 and the next gives 9.
            maxFrameValue++;

            // Return resource language for FRAME and number in the sequence
            return Params.resNoTranslate("INTERNALNAME_FRAME") + maxFrameValue;
        }

        // Record notice that this file has been changed so the close can notify the user
        // that this file has changed.
        public static void setFileChanged()
        {
            ScenEdit.file_changed = true;
        }

        public void DisplayStatus(string statusText)
        {
        }

        private void CreateMyStatusBar()
        {
        }

        // Entry point of the application.
        [STAThread]
        static void Main(string[] args)
        {
            new CommandLineArgs(args);
            string base_folder = CommandLineArgs.getValueOfArg("baseFolder");
            ScenEdit screenEditor = new ScenEdit(base_folder);

            // The constructor may dispose the form itself, in which case nothing runs.
            if (!screenEditor.IsDisposed)
            {
                // Conversion-only mode saves straight away without a message loop and then exits.
                if (screenEditor.OnlyDoConversion)
                {
                    // The system is running in some type of diagram conversion
                    // mode so it is better to save and exit then display the GUI
                    // this way the performance will be faster in this mode.
                    screenEditor.OnSave();
                }
                else
                {
                    // Run normal runtime mode and do not exit until user has quit editor
                    Application.Run(screenEditor);
                }

                // Clean up: When Run() completes doClose is called, then we
                // we have to manually try closing the form again so that we can dispose the form
                screenEditor.Dispose(true);
                Application.Exit();
            }
        }

        // Evaluate current file and whether to open a new file.
        private void OnOpenFile(string _filename, string _path)
        {
            bool ok = true;

            if (ScenEdit.file_changed)
            {
                // ok becomes true only for No, or for Yes with a successful save. Cancel keeps the
                // current diagram open.
                ok = false;
                ExitSave es = new ExitSave();
                DialogResult result = es.ShowDialog(this);
                if (result == DialogResult.Yes)
                {
                    if (OnSave())
                    {
                        ok = true; // file saved fine, don't cancel
                    }
                }
                else if (result == DialogResult.No)
                {
                    ok = true; // don't save, don't cancel
                }
                es.Dispose();
            }
            if (ok && OpenFile(_filename, _path))
            {
                // The path and file name are joined by plain concatenation, so _path must end with
                // a directory separator.
                scenarioComment = new ZIPWrapper().getComment(_path + _filename);
            }
        }

        // This method is called when the user wants to open a set of old handlers to
        // convert them to the new format.
        private void OnMenuConvertOld(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = GetOldFilterString();
            ofd.InitialDirectory = Params.UserBase;
            ofd.Multiselect = true;
            ofd.Title = Params.resTranslate("selectOldHandlersToConvert");

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //Display converting notification dialog box
                int totalsucceeded = 0;
                int totalexisted = 0;
                int totalfailed = 0;
                int retval = 0;

                //Remember current runtimemode
                bool valdavo = RuntimeModeController.IsValdaVoMode();

                // Also display a progress meter of some type.
                ProgressInfo pi = new ProgressInfo();
                // The bar's maximum is the number of selected files. It is stepped once before
                // each file is processed.
                pi.progressBar.Maximum = ofd.FileNames.Length;
                pi.Text = Params.resTranslate("saveLoadProgressText");

                string processingMsg = string.Format(Params.resTranslate("pleaseWaitConvert"), Params.resTranslate("handlerText"));

                pi.Show();

                // Loop through selected handlers and process them through the conversion EXE
                foreach (string file in ofd.FileNames)
                {

                    pi.titleText.Text = processingMsg + " " + Path.GetFileName(file);
                    pi.progressBar.PerformStep();

                    // Extensions in neither list leave the runtime mode as it is.
                    string ext = System.IO.Path.GetExtension(file);
                    
                    //determine mode of file.  If in file differs from current mode,
                    // temporarily switch runtime mode until conversion of file is done.
                    //Will switch back runtime mode at end of conversion.
                    if (ext == Params.HANDLER_EXTENSION_SIMBABY ||
                        ext == ".ahb" ||
                        ext == ".dhb" ||
                        ext == ".vhb")
                        SetSimBabyMode();
                    else if (ext == Params.HANDLER_EXTENSION_VALDAVO ||
                        ext == ".ahn" ||
                        ext == ".dhn" ||
                        ext == ".vhn")
                        SetValdaVoMode();

                    // Depending on file extension we might tell the code generate that the
                    // output should be another directory AND have no menus.

                    if (ext == Params.AIRWAY_HANDLER_EXTENSION)
                    {
                        pi.progressText.Text = string.Format(Params.resTranslate("convertedHandlerMoved"), "abc_handlers");
                        pi.Refresh();
                        retval = copyOldHandler(file, Params.AIRWAY_HANDLERS_DIR);
                    }
                    else if (ext == Params.DRUG_HANDLER_EXTENSION)
                    {
                        pi.progressText.Text = string.Format(Params.resTranslate("convertedHandlerMoved"), "medic_handlers");
                        pi.Refresh();
                        retval = copyOldHandler(file, Params.DRUG_HANDLERS_DIR);
                    }
                    else if (ext == Params.VOCAL_SOUND_HANDLER_EXTENSION)
                    {
                        pi.progressText.Text = string.Format(Params.resTranslate("convertedHandlerMoved"), "misc_handlers");
                        pi.Refresh();
                        retval = copyOldHandler(file, Params.VOCAL_SOUND_HANDLERS_DIR);
                    }
                    else
                    {
                        pi.Refresh();
                        retval = copyOldHandler(file, ""); // Copy file to generic folder and get result
                    }
                    // Determine the result of the conversion (success(1), existed(2), otherwise failed)
                    switch(retval)
                    {
                        case 1:
                            totalsucceeded++;
                            break;
                        case 2:
                            totalexisted++;
                            break;
                        default:
                            totalfailed++;
                            break;
                    }
                }
                pi.Close();
                // bring runtimemode back
                if (valdavo && RuntimeModeController.IsSimBabyMode())
                    SetValdaVoMode();
                else if (!valdavo && RuntimeModeController.IsValdaVoMode())
                    SetSimBabyMode();

                string one_string = Params.resTranslate("handlerText");
                string many_string = ofd.FileNames.Length > 1 ? Params.resTranslate("handlersText") : "";

                MessageBox.Show(
                    string.Format(Params.resTranslate("ConvertOldDone"), totalsucceeded, totalexisted, totalfailed),
                    Params.resTranslate("titleConversionLogText"));
            }
        }

        /// <summary>
        /// Method that copies the old handler file to the proper directory.  If the file already
        /// exists in the new location, it will not be overwritten.
        /// </summary>
        /// <param name="oldName">The path to the orginal unconverted old handler file.</param>
        /// <param name="fileSubPath">The sub folder under the generic handlers base folder where
        /// the copy should go.</param>
        /// <returns>Returns the conversion result if the handler file was copied to the generic folder, and 2 if 
        /// it already exists</returns>
        private int copyOldHandler(string oldName, string fileSubPath)
        {
            int retval = 1;
            // Paths are built by concatenation, so GENERIC_HANDLERS_DIR and a non-empty
            // fileSubPath must end with a directory separator. An empty fileSubPath puts the file
            // directly in the generic folder.
            if (!Directory.Exists(Params.UserBase + Params.GENERIC_HANDLERS_DIR + fileSubPath))
                Directory.CreateDirectory(Params.UserBase + Params.GENERIC_HANDLERS_DIR + fileSubPath);

            string newName = Params.UserBase + Params.GENERIC_HANDLERS_DIR + fileSubPath + Path.GetFileNameWithoutExtension(oldName) + Params.GENERIC_HANDLER_EXTENSION;
            // An existing target is never overwritten or reconverted. It is counted as already
            // present.
            if (File.Exists(newName) == false)
            {
                File.Copy(oldName, newName, false);

                // this is a read only file since these are converted to user files
                // but have menus attached to them
                bool wasReady = (File.GetAttributes(newName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (wasReady) // Need to clear "read only" bit first
                    File.SetAttributes(newName, File.GetAttributes(newName) ^ FileAttributes.ReadOnly);
                // The conversion takes the path relative to the generic handlers folder, not the
                // full path.
                retval = Win32.startHandlerAndWaitForConversion(fileSubPath + Path.GetFileNameWithoutExtension(oldName) + Params.GENERIC_HANDLER_EXTENSION);
                if (wasReady) // Restore "read only" bit now that saving is complete
                    File.SetAttributes(newName, File.GetAttributes(newName) | FileAttributes.ReadOnly);
            }
            else
            {
                retval = 2; // already exists, not overwritten
            }

            return retval;
        }

    } // class ScenEdit
} // namespace ValdaVo
