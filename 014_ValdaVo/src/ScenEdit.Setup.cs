/*
 * Sets up the scenario editor form: it resolves the application, user and profile folders into
 * Params, reads the display units, labels toolbar buttons and menu items with translated text, and
 * builds the tool lists, cursors and central drawing panel. Folder setup runs in layers: the
 * setters store normalized paths (with a trailing separator) that getCurrentProfile later joins by
 * plain string concatenation, so the setters have to run before it. getCurrentProfile picks the
 * runtime mode folder, copies the default profile when no profile is configured, points UserBase
 * at the chosen profile and creates the sound folders. The remaining methods handle translation,
 * closing and building the custom controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using GraphicControls;



using MaxMinControl;
using System.Collections.Generic;

namespace ValdaVo
{
    public partial class ScenEdit : System.Windows.Forms.Form
    {
        #region initialization

        /// <summary>
        /// Draws the text s centred, in bold, on copies of the button's normal and pressed images
        /// and puts the copies back on the button, so the images it started with are left
        /// unchanged. The font size is 9 points times 96 divided by the screen DPI: at 96 DPI it
        /// stays 9, while at 144 DPI it becomes 6. Centring uses integer division. For example, an
        /// 80-pixel-wide button with text 40.5 wide gives (int)39.5 / 2 = 19 as the left edge, and
        /// a rectangle 41 wide.
        /// </summary>
        private void loadTextImages(GraphicToggleButton gtb, string s)
        {
            float dpiX = Convert.ToSingle(Win32.GetScreenDPI());
            float dpiScale = 96f / dpiX;

            Font font = new Font("Microsoft Sans Serif", 9.0f * dpiScale, FontStyle.Bold);
            Bitmap nimage = new Bitmap(gtb.NormalImage);
            Graphics g = Graphics.FromImage(nimage);
            SizeF size = g.MeasureString(s, font);
            Rectangle r = new Rectangle((int)(gtb.Width - size.Width) / 2, (int)(gtb.Height - size.Height) / 2, (int)size.Width + 1, (int)size.Height + 1);
            g.DrawString(s, font, Brushes.Black, r);
            g.Dispose();
            gtb.NormalImage = nimage;

            // The pressed image is measured again on its own Graphics, because the two images need
            // not be the same size; the text is then drawn at the same centred position on it.
            Bitmap pimage = new Bitmap(gtb.PressedImage);
            g = Graphics.FromImage(pimage);
            size = g.MeasureString(s, font);
            r = new Rectangle((int)(gtb.Width - size.Width) / 2, (int)(gtb.Height - size.Height) / 2, (int)size.Width + 1, (int)size.Height + 1);
            g.DrawString(s, font, Brushes.Black, r);
            g.Dispose();
            gtb.PressedImage = pimage;
        }

        /// <summary>
        /// Handles clicks on the ECG tool while ECG data is unavailable. The warning is shown only
        /// if the tool was active, but the tool is always switched off afterwards.
        /// </summary>
        private void OnECGDisabledClickListener(object sender, EventArgs e)
        {
            if (this.ecgActionTool.Active)
                MessageBox.Show(Params.resTranslate("ECGdataUnavaiToolDisabledText"));
            this.ecgActionTool.Active = false;
        }

        private string cleanUpPath(string path)
        {
            //clean up uri
            if (path.StartsWith(@"file:\"))
                path = path.Substring(6);
            else if (path.StartsWith(@"file://"))
                path = path.Substring(7);

            // Both replacements are needed because the callers pass in mixed forms: Path.Combine
            // output, URI-derived text and hand-built strings.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            path = path.Replace('/', Path.DirectorySeparatorChar);

            // add a trailing slash if necessary
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                // Callers rely on this trailing separator and append file or folder names straight
                // onto the stored paths.
                path += Path.DirectorySeparatorChar;
            }
            return path;
        }

        /// <summary>
        /// Builds the machine-wide application data path with a vendor subfolder and stores it in
        /// Params.AppDataFolder.
        /// </summary>
        private void setAppDataFolder()
        {
            string s = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            s = s + Path.DirectorySeparatorChar + "Zalrevel Medical" + Path.DirectorySeparatorChar;
            Params.AppDataFolder = cleanUpPath(s);
        }

        /// <summary>
        /// Assembly.CodeBase is a URI, so its directory part can start with the "file:" prefix that
        /// cleanUpPath removes. The result is the executable's folder, which getCurrentProfile uses
        /// to find the bundled Profiles folder.
        /// </summary>
        private void setCodeBase()
        {
            string s = "";
            s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            s = cleanUpPath(s);
            Params.CodeBase = s;
        }

        private void setUserBase()
        {
            string s = "";
            s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            setUserBase(s);
        }

        private void setUserBase(string path)
        {
            string s = Path.Combine(path, "AlsIA");
            s = Path.Combine(s, "userdata");
            s = cleanUpPath(s);
            Params.UserBase = s;
        }

        private void setUserDataCommonFolder(string path)
        {
            path = Path.Combine(path, "userdata_common");
            path = cleanUpPath(path);
            Params.UserDataCommonFolder = path;
        }

        /// <summary>
        /// The path is only normalized here. getCurrentProfile appends the profile name and mode
        /// folder to it with plain concatenation, so the trailing separator added here matters.
        /// </summary>
        private void setUserDataFolder(string path)
        {
            string s = path;
            s = cleanUpPath(s);
            Params.UserDataFolder = s;
        }

        /// <summary>
        /// Loads the display units from the setup store. Fahrenheit is set to true first so that it
        /// acts as the default passed to getTempInFahrenheit.
        /// </summary>
        private void getUnits()
        {
            Params.TempInFahrenheit = true;
            Params.TempInFahrenheit = ValdaVoSetup.getTempInFahrenheit(Params.TempInFahrenheit);
            CO2Helper.setPresentationUnit(ValdaVoSetup.getCO2Unit());

            Params.dbPriOut("Temperature unit: " + (Params.TempInFahrenheit ? "Fahrenheit" : "Celsius"), 1);

            Params.ICPUnit = ValdaVoSetup.getICPUnit();
            // mmHg keeps a factor of 1.00; any other ICP unit string gets 1.36.
            Params.ICPConversionFactor = (Params.ICPUnit == "mmHg") ? 1.00 : 1.36;
        }

        /// <summary>
        /// Resolves which profile folder the editor uses for the current runtime mode and fills in
        /// the Params paths for menus, handlers and sounds. UserDataFolder and CodeBase must
        /// already be set, each ending in a separator. When no mode check matches, the SimBaby
        /// folder is used.
        /// </summary>
        private void getCurrentProfile()
        {
            string profileName = ValdaVoSetup.getCurrentProfile();
            string relativepath = "";
            // The mode folder name ends with a slash, so it can be appended directly and
            // also used as the last segment of a combined path.
            string mode = "SimBaby/";

            if (RuntimeModeController.IsValdaVoMode())
            {
                mode = "ValdaVo/";
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                mode = "SimNewB/";
            }
            else if (RuntimeModeController.IsAlsIAMode())
            {
                mode = "AlsIA/";
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                mode = "SimMom/";
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                mode = "SimJunior/";
            }

            // With no profile configured, the name "default" is used and the bundled default
            // profile is copied into UserDataFolder\default\<mode>\. The copy happens only if that
            // folder does not exist yet, so an existing user copy is never overwritten.
            if (profileName == null)
            {
                profileName = "default";
                string sourcePath = Params.CodeBase + "Profiles" + Path.DirectorySeparatorChar + "default";
                string dstPath = Params.UserDataFolder + profileName + Path.DirectorySeparatorChar + mode;
                createProfileOnce(sourcePath, dstPath);
            }

            bool active = false;

            // Looks first for UserDataFolder\<profile>\<mode>\ and falls back to
            // UserDataFolder\default\<mode>\. Because active is assigned true at the end of this
            // block, whenever UserDataFolder exists UserBase becomes the last candidate tried, and
            // the !active branches below run only when UserDataFolder is missing.
            if (System.IO.Directory.Exists(Params.UserDataFolder))
            {
                String newUserDataFolder = Path.Combine(Params.UserDataFolder, Path.Combine(profileName, mode));
                if (!System.IO.Directory.Exists(newUserDataFolder))
                {
                    newUserDataFolder = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + mode;
                    if (System.IO.Directory.Exists(newUserDataFolder))
                    {
                        active = true;
                    }
                }
                else
                {
                    active = true;
                }
                active = true;
                if (active)
                {
                    Params.UserBase = newUserDataFolder;
                    Params.dbPriOut("   Found an active profile: " + profileName, 2);
                    Params.dbPriOut("   UserBase: " + Params.UserBase, 2);
                    Params.MENU_FILE_ABC_FULLPATH = Params.UserBase + Params.MENU_TCL + Path.DirectorySeparatorChar + "abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH = Params.UserBase + Params.MENU_TCL + Path.DirectorySeparatorChar + "misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = Params.UserBase + Params.MENU_TCL + Path.DirectorySeparatorChar + "medic.xml";
                }
            }

            // These relative folder names are always built with backslashes, whatever the platform
            // separator is; they are applied only in the !active branch below.
            relativepath = "Profiles\\" + profileName + "\\";
            string newSceDir = "Profiles" + "\\" + profileName + "\\" + "scenarios" + "\\";
            string newTrendsDir = "Profiles" + "\\" + profileName + "\\" + "trends" + "\\";
            string newMenuTcl = "Profiles" + "\\" + profileName + "\\" + "menus" + "\\";
            string newDrugHandlerDir = "Profiles" + "\\" + profileName + "\\" + "medic_handlers" + "\\";
            string newAirwayHandlerDir = "Profiles" + "\\" + profileName + "\\" + "abc_handlers" + "\\";
            string newVocalSoundHandlerDir = "Profiles" + "\\" + profileName + "\\" + "misc_handlers" + "\\";

            // The current directory is changed so that the relative vocal_sounds paths resolve
            // under UserDataCommonFolder; it is restored once the sound folders exist. If creating
            // or entering the common folder fails, the failure is swallowed and the paths resolve
            // against the original current directory instead.
            string oriPath = Path.GetFullPath(@"./");
            try
            {
                if (!Directory.Exists(Params.UserDataCommonFolder))
                {
                    Directory.CreateDirectory(Params.UserDataCommonFolder);
                }

                Directory.SetCurrentDirectory(Params.UserDataCommonFolder);
            }
            catch (Exception)
            {
                //not successful
            }

            // Yields <common>\vocal_sounds\<mode>\. The mode string ends in a slash, which keeps
            // the result a folder path with a trailing separator.
            Params.SOUNDS_DIR = Path.GetFullPath(@"vocal_sounds/" + mode);
            if (!Directory.Exists(Params.SOUNDS_DIR))
            {
                Directory.CreateDirectory(Params.SOUNDS_DIR);
            }

            // A current_edit subfolder inside the mode's sound folder, created alongside it.
            Params.SOUNDS_DIR_TEMP = Path.GetFullPath(@"vocal_sounds/" + mode + @"current_edit/");
            if (!Directory.Exists(Params.SOUNDS_DIR_TEMP))
            {
                Directory.CreateDirectory(Params.SOUNDS_DIR_TEMP);
            }

            // Returns to the directory captured before the change, so later relative path lookups
            // are not affected.
            Directory.SetCurrentDirectory(oriPath);


            string baseDir = Params.UserBase;
            bool bext = System.IO.Directory.Exists(baseDir + relativepath);

            // Reached only when no active folder was chosen: the profile's subfolder layout under
            // UserBase is used when baseDir + Profiles\<name>\ exists.
            if (!active && bext)
            {
                Params.dbPriOut("   Found an active profile: " + profileName, 2);
                Params.SCENARIO_DIR = newSceDir;
                Params.TRENDS_DIR = newTrendsDir;
                Params.MENU_TCL = newMenuTcl;
                Params.DRUG_HANDLERS_DIR = newDrugHandlerDir;
                Params.AIRWAY_HANDLERS_DIR = newAirwayHandlerDir;
                Params.VOCAL_SOUND_HANDLERS_DIR = newVocalSoundHandlerDir;
                Params.MENU_FILE_ABC_FULLPATH = baseDir + Params.MENU_TCL + "abc.xml";
                Params.MENU_FILE_MISC_FULLPATH = baseDir + Params.MENU_TCL + "misc.xml";
                Params.MENU_FILE_MEDIC_FULLPATH = baseDir + Params.MENU_TCL + "medic.xml";
            }
            else if (!active)
            {    // no active profile
                Params.dbPriOut("   No Profile found.", 2);

                // looks for default profile
                bool bdef = System.IO.Directory.Exists(baseDir + @"default\");
                if (bdef)
                {  // default profile.
                    Params.dbPriOut("   Using files from Default profile.", 2);

                    // SCENARIO_DIR is left untouched in this branch, and the menu files are read
                    // from the Default profile's menus folder under UserBase.
                    Params.TRENDS_DIR = "";
                    Params.MENU_TCL = "";
                    Params.DRUG_HANDLERS_DIR = "";
                    Params.AIRWAY_HANDLERS_DIR = "";
                    Params.VOCAL_SOUND_HANDLERS_DIR = "";

                    Params.MENU_FILE_ABC_FULLPATH = baseDir + @"Profiles\Default\menus\abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH = baseDir + @"Profiles\Default\menus\misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = baseDir + @"Profiles\Default\menus\medic.xml";

                }
                else
                { // no profile
                    Params.dbPriOut("   not using any files.", 2);

                    Params.SCENARIO_DIR = "";
                    Params.TRENDS_DIR = "";
                    Params.MENU_TCL = "";
                    Params.DRUG_HANDLERS_DIR = "";
                    Params.AIRWAY_HANDLERS_DIR = "";
                    Params.VOCAL_SOUND_HANDLERS_DIR = "";

                    Params.MENU_FILE_ABC_FULLPATH = baseDir + Params.MENU_TCL + @"Profiles\Default\abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH = baseDir + Params.MENU_TCL + @"Profiles\Default\misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = baseDir + Params.MENU_TCL + @"Profiles\Default\medic.xml";
                }
            }

            Params.dbPriOut("   SCENARIO_DIR set to: " + Params.SCENARIO_DIR, 2);
            Params.dbPriOut("   TRENDS_DIR set to: " + Params.TRENDS_DIR, 2);
            Params.dbPriOut("   HANDLERS_DIR set to: " + Params.HANDLER_DIR, 2);
            Params.dbPriOut("   MENU_TCL set to: " + Params.MENU_TCL, 2);
            Params.dbPriOut("   MENU_FILE_ABC_FULLPATH set to: " + Params.MENU_FILE_ABC_FULLPATH, 2);
            Params.dbPriOut("   MENU_FILE_MISC_FULLPATH set to: " + Params.MENU_FILE_MISC_FULLPATH, 2);
            Params.dbPriOut("   MENU_FILE_MEDIC_FULLPATH set to: " + Params.MENU_FILE_MEDIC_FULLPATH, 2);


            // The handler folder under the final UserBase is created whichever branch was taken,
            // so later handler file access finds it.
            if (!System.IO.Directory.Exists(Params.UserBase + Params.HANDLER_DIR))
            {
                System.IO.Directory.CreateDirectory(Params.UserBase + Params.HANDLER_DIR);
            }

        }

        /// <summary>
        /// Copies the profile only when the destination is missing, and returns true in every case.
        /// </summary>
        private bool createProfileOnce(string profileSource, string profileDir)
        {
            if (!Directory.Exists(profileDir))
            {
                copyDirectory(profileSource, profileDir);
            }

            return true;
        }

        /// <summary>
        /// Recursively copies every file and subfolder from Src into Dst, creating folders as
        /// needed. Files that already exist in the destination are overwritten.
        /// </summary>
        private static void copyDirectory(string Src, string Dst)
        {
            // Add a trailing separator to the destination path if it doesn't exist.
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                Dst += Path.DirectorySeparatorChar;
            // Check if the destination directory exists, if not create it.
            if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);

            // Get all file system objects in the source directory.
            String[] Fils = Directory.GetFileSystemEntries(Src);

            // Iterate through them.
            foreach (String Element in Fils)
            {
                // If the current element is a directory.
                if (Directory.Exists(Element))
                    // Make a recursive function call.
                    ScenEdit.copyDirectory(Element, Dst + Path.GetFileName(Element));
                else
                    // Otherwise, just copy the file.
                    System.IO.File.Copy(Element, Dst + Path.GetFileName(Element), true);
            }
        }

        #endregion
        #region language translation stuff

        /// <summary>
        /// Sets every menu caption from the translation resources. Entries that open a dialog get
        /// "..." appended after the translated text.
        /// </summary>
        private void TranslateMenuItemTexts()
        {
            this.FileMenuItem.Text = Params.resTranslate("menuItemFile");
            this.newWindowMenuItem.Text = Params.resTranslate("menuItemNewWindow");
            this.newScenarioMenuItem.Text = Params.resTranslate("menuItemNew");
            this.openScenarioMenuItem.Text = Params.resTranslate("menuItemOpen") + "...";
            this.saveScenarioMenuItem.Text = Params.resTranslate("menuItemSave") + "...";
            this.printScenarioMenuItem.Text = Params.resTranslate("menuItemPrint") + "...";

            // The convert-to/from entry names the other product: it shows " SimBaby" in ValdaVo
            // mode and " ValdaVo" in every other mode. The leading space separates it from the
            // translated text.
            string mode = RuntimeModeController.IsValdaVoMode() ? " SimBaby" : " ValdaVo";
            this.convertMenuItem.Text = Params.resTranslate("menuItemConvert");
            this.convertToFromMenuItem.Text = Params.resTranslate("menuItemConvertToFrom") + mode;
            this.convertOldMenuItem.Text = Params.resTranslate("menuItemConvertOldScenarios") + "...";
            this.convertValdaVoToALSmenuItem.Text = Params.resTranslate("menuItemConvertValdaVoToAls") + "...";
            this.convertAlsToSimJuniorMenuItem.Text = Params.resTranslate("menuItemConvertAlsToSimJunior") + "...";
            this.convertAlsToSimMomMenuItem.Text = Params.resTranslate("menuItemConvertAlsToSimMom") + "...";
            this.convertValdaVoToSimJuniorMenuItem.Text = Params.resTranslate("menuItemConvertValdaVoToSimJunior") + "...";
            this.convertValdaVoToSimMomMenuItem.Text = Params.resTranslate("menuItemConvertValdaVoToSimMom") + "...";
            this.exitMenuItem.Text = Params.resTranslate("menuItemExit");

            this.EditMenuItem.Text = Params.resTranslate("menuItemEdit");
            this.copyMenuItem.Text = Params.resTranslate("menuItemCopy");
            this.pasteMenuItem.Text = Params.resTranslate("menuItemPaste");
            this.selectAllMenuItem.Text = Params.resTranslate("menuItemSelectAll");
            this.editEventMenusMenuItem.Text = Params.resTranslate("menuItemEditEventMenus") + "...";
            this.configureRemoteMenuItem.Text = Params.resTranslate("menuItemConfigureRemote") + "...";
            this.monitorSelectionMenuItem.Text = Params.resTranslate("menuItemEditMonitorLayout") + "...";
            this.patientDescriptionMenuItem.Text = Params.resTranslate("menuItemEditPatientDescr") + "...";
            this.menuItemStartTrendEdit.Text = Params.resTranslate("menuItemEditTrendEdit");
            this.menuItemEditHandler.Text = Params.resTranslate("menuItemEditHandler");

            this.ViewMenuItem.Text = Params.resTranslate("menuItemView");
            this.listUsedMenuItem.Text = Params.resTranslate("menuItemListEventsAndTrends");
            this.toolBoxMenuItem.Text = Params.resTranslate("menuItemToolBox");

            SettingsMenuItem.Text = Params.resTranslate("menuItemSettings");
            pageSettingsMenuItem.Text = Params.resTranslate("menuItemPageSetup") + "...";
            printingScaleMenuItem.Text = Params.resTranslate("menuItemPrintingScale");

            this.HelpMenuItem.Text = Params.resTranslate("menuItemHelp");
            this.showHelpMenuItem.Text = Params.resTranslate("menuItemShowHelp");
            this.aboutMenuItem.Text = Params.resTranslate("menuItemAbout");
            menuItemShowWarnings.Text = Params.resTranslate("menuItemShowWarnings");
        }

        #endregion

        /// <summary>
        /// Resets the static file_changed flag before closing, so any close handling that reads it
        /// sees false. The form is hidden first, then closed and disposed.
        /// </summary>
        public void doClose()
        {
            ScenEdit.file_changed = false;
                        
            this.Hide();            

            this.Close();
            this.Dispose(true);
        }

        /// <summary>
        /// Builds the parts of the form that are created in code, and must run after the designer
        /// has created the tool buttons and panels it refers to. The tools are grouped into action,
        /// event and upper-area lists, so other code can treat each group as a set.
        /// </summary>
        private void InitializeCustomComponents()
        {
            displayToNativeMap = new Hashtable();

            // Set up actionTools
            this.actionTools = new ArrayList();
            // Every toggle button added here must already be constructed; a null entry would be
            // stored in the list as it is.
            this.actionTools.AddRange(new GraphicControls.GraphicToggleButton[] {
		            this.ecgActionTool,
		            this.shockActionTool,
		            this.auscultationActionTool,
                    this.vocalSoundActionTool,
		            this.vitalSignsActionTool,
                    this.timeoutActionTool,
		            this.bpActionTool,
		            this.pacingActionTool,
		            this.airwayActionTool,
		            this.breathingActionTool,
		            this.trendActionTool,
                    this.trendMaxMinActionTool,
                    this.commentActionTool,
                    this.fontanelleActionTool,
                    this.torsoMotionActionTool,
                    this.mediaActionTool,
                    this.xrayActionTool,
                    this.seizureActionTool,
                    this.boggyUtActionTool,
                    this.bleedingUtActionTool,
                    this.urinePressActionTool,
                    this.cardioTocoGraphActionTool
                    });

            //Set up eventTools
            eventTools = new ArrayList();
            eventTools.AddRange(new GraphicControls.GraphicToggleButton[] 
                    {
                        pulseEventTool, 
                        cprEventTool,
                        defibEventTool,
                        abcEventTool,
                        medicationEventTool,
                        precordEventTool,
                        parameterLimitsEventTool,
                        pacingEventTool,
                        miscEventTool,
                        timeEventTool,
                        headTiltChinLiftTool,
                        eventCommentTool
                    });

            // Set up upperAreaTools
            this.upperAreaTools = new ArrayList();

            this.upperAreaTools.AddRange(new GraphicControls.GraphicButtonBase[] {
		            createFrameTool,
		            connectTool,
		            selectTool,
                    deleteTool,
                    undoTool,
                    redoTool
                    });


            // Set up cursors
            createCursor = new Cursor(this.GetType(), "midero_common_scenario_files.create1.cur");
            // Both cursors are loaded from resources embedded next to this form's type, so the
            // resource names must match the embedded file names exactly.
            linkCursor = new Cursor(this.GetType(), "midero_common_scenario_files.link2.cur");

            // The copy and paste items are inserted at fixed indexes 0 and 1, which sets their
            // order in the context menu.
            ContextMenu cm = new ContextMenu();
            MenuItem menuCopyItem = new MenuItem(Params.resTranslate("menuItemCopy"), new EventHandler(OnMenuCopy));
            MenuItem menuPasteItem = new MenuItem(Params.resTranslate("menuItemPaste"), new EventHandler(OnMenuPaste));
            cm.MenuItems.Add(0, menuCopyItem);
            cm.MenuItems.Add(1, menuPasteItem);


            // Set up central panel
            panel2 = new BigPanel(this);
            // Anchoring on all four sides makes the panel resize with panel1, and
            // AutoScrollMinSize sets a 1500 by 4000 scrollable drawing area whatever the visible
            // size.
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel2.AutoScroll = true;
            panel2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            panel2.AutoScrollMinSize = new System.Drawing.Size(1500, 4000);
            panel2.BackColor = System.Drawing.Color.White;
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // Placed 5 pixels to the right of panel5 and filling the rest of panel1. For example,
            // if panel5.Right is 200 and panel1 is 1000 by 700, panel2 sits at x 205 and measures
            // 795 by 695.
            panel2.Location = new System.Drawing.Point(panel5.Right + 5, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(panel1.Width - panel2.Left, panel1.Height - 5);
            panel2.Visible = true;
            panel2.ContextMenu = cm;

            // Do the add
            panel1.Controls.Add(panel2);

            // The default window size is applied last, after the panel has been sized against
            // panel1's current bounds; anchoring then lets the panel follow the resize.
            this.Height = defaultHeight;
            this.Width = defaultWidth;
        }
    }
}
