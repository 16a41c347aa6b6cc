/*
 * Sets up the ScenEdit form's runtime environment: it resolves application, user and shared data
 * folders into the static Params settings, picks the active profile's scenario, menu and sound
 * directories, reads the display units, and builds the translated menus, tool groups and scrolling
 * drawing panel. The folder setters write Params.UserDataFolder, UserDataCommonFolder and
 * UserBase, which getCurrentProfile then reads, so they need to run before it. getCurrentProfile
 * also changes the process's current directory while it resolves the sound folders and restores it
 * afterwards. InitializeCustomComponents reads panel1 and panel5 sizes, so those controls must
 * already exist and be laid out when it is called.
 */
namespace ValdaVo 
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	
	public partial class ScenEdit : System.Windows.Forms.Form
 	{
        /// <summary>
        /// Clears the unsaved-changes flag before hiding, closing and disposing, so anything that
        /// checks file_changed while the form closes sees no pending changes.
        /// </summary>
        public void doClose()
        {
            file_changed = false;
            this.Hide();
            this.Close();
            this.Dispose(true);
        }

        private void setAppDataFolder()
        {
            // Builds the shared app-data root plus a fixed subfolder name, wrapped in separators
            // on both sides, then stores it in Params.AppDataFolder after cleanUpPath.
            string appDataRootFolder = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData);
            appDataRootFolder
                += System.IO.Path.DirectorySeparatorChar
                + "Zalrevel Medical"
                + System.IO.Path.DirectorySeparatorChar;

            Params.AppDataFolder = cleanUpPath(appDataRootFolder);
        }
	
	    private void setCodeBase()
	    {
            // Assembly.CodeBase is a URI string, so the directory name taken from it still starts
            // with the file scheme prefix when it is passed to cleanUpPath.
            string executable_path = "";
            executable_path = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

            executable_path = cleanUpPath(executable_path);
            Params.CodeBase = executable_path;
        }

	    private void setUserBase()
        {
            // Takes the same executable directory as setCodeBase and hands it to the string
            // overload below, so both settings start from the same value.
            string executable_path = "";
            executable_path = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

            setUserBase(executable_path);
        }

        private void setUserBase(string path)
        {
            // Callers can supply a path other than the executable's; whatever they pass goes
            // through cleanUpPath before it becomes Params.UserBase.
            string executable_path = path;

            executable_path = cleanUpPath(executable_path);
            Params.UserBase = executable_path;
        }

        private void setUserDataCommonFolder(string path)
        {
            path = System.IO.Path.Combine(path, "userdata_common");
            path                    = cleanUpPath(path);
            Params.UserDataCommonFolder = path;
        }

        private void setUserDataFolder(string path)
        {
            // Normalises a path or file URI by hand rather than through cleanUpPath: it strips one
            // scheme prefix, unifies the separators and adds a trailing separator, which
            // getCurrentProfile relies on when it concatenates profile names.
            string ref_path = path;
            if (ref_path.StartsWith("file:\\"))
	        {
                ref_path                = ref_path.Substring(6);
	        }
            else if (ref_path.StartsWith("file://"))
            {
                ref_path                = ref_path.Substring(7);
            }

            ref_path = ref_path.Replace('\\',System.IO.Path.DirectorySeparatorChar);
            ref_path = ref_path.Replace('/',System.IO.Path.DirectorySeparatorChar);

            // The separator is appended only when missing, so a path that already ends in one is
            // not doubled.
            if (!ref_path.EndsWith(""+System.IO.Path.DirectorySeparatorChar))
            {
                ref_path            += System.IO.Path.DirectorySeparatorChar;
            }

            Params.UserDataFolder   = ref_path;
        }

        private void getUnits()
        {
			// The true assigned here is the value handed to getTempInFahrenheit on the next line,
			// which decides the final unit.
			Params.TempInFahrenheit = true;// set FALSE to use Celsius
            Params.TempInFahrenheit = ValdaVoSetup.getTempInFahrenheit(Params.TempInFahrenheit);
			CO2Helper.setPresentationUnit(ValdaVoSetup.getCO2Unit());
			Params.dbPriOut("Temperature unit: " + (Params.TempInFahrenheit ? "Fahrenheit" : "Celsius"), 1);

			// Any ICP unit string other than exactly "mmHg", including null, gets the factor 1.36;
			// "mmHg" gets 1.
			Params.ICPUnit = ValdaVoSetup.getICPUnit();
			Params.ICPConversionFactor = Params.ICPUnit == "mmHg" ? 1 : 1.36;

        }


        private void getCurrentProfile()
        {
            // A missing profile name falls back to "default", so the later path building never
            // concatenates null.
            string curProfile = ValdaVoSetup.getCurrentProfile();
            if (curProfile == null)
            {
                curProfile = "default";
            }

            string dir              = "";
		    // The first matching runtime mode picks the subfolder; when none matches, "SimBaby\"
		    // is kept. Each value ends in a backslash, which later concatenations depend on.
		    string relative_dir     = "SimBaby\\";
            if (RuntimeModeController.IsValdaVoMode())
            {
                relative_dir        = "ValdaVo\\";
            }
            else if (RuntimeModeController.IsSimNewBMode())
            {
                relative_dir        = "SimNewB\\";
            }
            else if (RuntimeModeController.IsAlsIAMode())
            {
                relative_dir        = "AlsIA\\";
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                relative_dir        = "SimMom\\";
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                relative_dir        = "SimJunior\\";
            }

            bool userDataIsGood     = false;
            if (System.IO.Directory.Exists(Params.UserDataFolder))
            {
                // UserDataFolder is expected to end with a separator, as setUserDataFolder
                // guarantees, so plain concatenation gives "<userdata>\<profile>\ValdaVo\".
                dir                 = Params.UserDataFolder + curProfile + System.IO.Path.DirectorySeparatorChar + relative_dir;
                if (!System.IO.Directory.Exists(dir))
                {
                    dir             = Params.UserDataFolder + "default" + System.IO.Path.DirectorySeparatorChar + relative_dir;
                    if (System.IO.Directory.Exists(dir))
                    {
                        userDataIsGood = true;
                    }
                }
                else
                {
                    userDataIsGood = true;
                }

                // The flag is set here whatever the two checks above found, so whenever
                // UserDataFolder exists, UserBase becomes dir and the fallback branches further
                // down are skipped.
                userDataIsGood      = true;
                
                if(userDataIsGood == true)
                {
                    Params.UserBase = dir;
                    Params.dbPriOut("   Found an active profile: " + curProfile, 2);
                    Params.dbPriOut("   UserBase: " + Params.UserBase, 2);
                    // These menu paths use Params.MENU_TCL as it stood before this method, since
                    // this branch does not reassign it.
                    Params.MENU_FILE_ABC_FULLPATH   = Params.UserBase + Params.MENU_TCL + System.IO.Path.DirectorySeparatorChar + "abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH  = Params.UserBase + Params.MENU_TCL + System.IO.Path.DirectorySeparatorChar + "misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = Params.UserBase + Params.MENU_TCL + System.IO.Path.DirectorySeparatorChar + "medic.xml";
                }
            }
            string curPath      = "Profiles" + System.IO.Path.DirectorySeparatorChar + curProfile + System.IO.Path.DirectorySeparatorChar;
            string curScen      = "Profiles\\" + curProfile + "\\scenarios\\";
            string curTrend     = "Profiles\\" + curProfile + "\\trends\\";
            string curTck       = "Profiles\\" + curProfile + "\\menus\\";
            string curMedic     = "Profiles\\" + curProfile + System.IO.Path.DirectorySeparatorChar + "medic_handlers\\";
            string curAbc       = "Profiles\\" + curProfile + System.IO.Path.DirectorySeparatorChar + "abc_handlers\\";
            string curMisc      = "Profiles\\" + curProfile + System.IO.Path.DirectorySeparatorChar + "misc_handlers\\";
            
            // Saves the current directory so it can be restored once the relative sound paths have
            // been resolved against the common data folder.
            string currentDir   = System.IO.Path.GetFullPath("./");
            System.IO.Directory.SetCurrentDirectory(Params.UserDataCommonFolder);
            // relative_dir already ends in a backslash, so on Windows this yields a doubled
            // separator that GetFullPath collapses, e.g. "vocal_sounds\ValdaVo\\" becomes
            // "<common>\vocal_sounds\ValdaVo\".
            Params.SOUNDS_DIR   =
                System.IO.Path.GetFullPath(
                "vocal_sounds\\"
                + relative_dir
                + System.IO.Path.DirectorySeparatorChar
                );
            // Either way the sound folder becomes the current directory, because the
            // SOUNDS_DIR_TEMP resolution below is relative to it.
            if (System.IO.Directory.Exists(Params.SOUNDS_DIR))
            {
                System.IO.Directory.SetCurrentDirectory(Params.SOUNDS_DIR);
            }
            else
            {
                System.IO.Directory.CreateDirectory(Params.SOUNDS_DIR);
                System.IO.Directory.SetCurrentDirectory(Params.SOUNDS_DIR);
            }
                
            // GetFullPath resolves SOUNDS_DIR_TEMP against SOUNDS_DIR, the current directory at
            // this point, so a relative value such as "temp" becomes
            // "<common>\vocal_sounds\ValdaVo\temp\".
            Params.SOUNDS_DIR_TEMP
                = System.IO.Path.GetFullPath(Params.SOUNDS_DIR_TEMP
                + System.IO.Path.DirectorySeparatorChar);
            if (!System.IO.Directory.Exists(Params.SOUNDS_DIR_TEMP))
                System.IO.Directory.CreateDirectory(Params.SOUNDS_DIR_TEMP);

            // Puts back the directory saved above, so the working-directory changes stay inside
            // this method when it completes.
            System.IO.Directory.SetCurrentDirectory(currentDir);


            // Params.UserBase may already have been replaced by the profile directory above, so
            // this test and the userBase copy use that value.
            bool userBaseDirExists  = System.IO.Directory.Exists(Params.UserBase + curPath);
            string userBase = Params.UserBase;
            // Reached only when UserDataFolder does not exist; the profile is then looked up under
            // "<UserBase>Profiles\<profile>\", and the directory settings become paths relative to
            // UserBase.
            if (!userDataIsGood && userBaseDirExists)
            {
                Params.dbPriOut("   Found an active profile: " + curProfile, 2);
                Params.SCENARIO_DIR             = curScen;
                Params.TRENDS_DIR               = curTrend;
                Params.MENU_TCL                 = curTck;
                Params.DRUG_HANDLERS_DIR        = curMedic;
                Params.AIRWAY_HANDLERS_DIR      = curAbc;
                Params.VOCAL_SOUND_HANDLERS_DIR = curMisc;
                Params.MENU_FILE_ABC_FULLPATH   = userBase + Params.MENU_TCL + "abc.xml";
                Params.MENU_FILE_MISC_FULLPATH  = userBase + Params.MENU_TCL + "misc.xml";
                Params.MENU_FILE_MEDIC_FULLPATH = userBase + Params.MENU_TCL + "medic.xml";
            }
            else if(!userDataIsGood)
            {
                Params.dbPriOut("   No Profile found.", 2);
                // With no profile folder, the code checks for a "default\" folder under UserBase
                // and, if it exists, points the menu files at the Default profile's menus folder
                // while clearing the other directory settings.
                bool This_def_exists    = System.IO.Directory.Exists(userBase + "default\\");
                if (This_def_exists)
                {
                    Params.dbPriOut("   Using files from Default profile.", 2);
                    Params.TRENDS_DIR               = "";
                    Params.MENU_TCL                 = "";
                    Params.DRUG_HANDLERS_DIR        = "";
                    Params.AIRWAY_HANDLERS_DIR      = "";
                    Params.VOCAL_SOUND_HANDLERS_DIR = "";
                    Params.MENU_FILE_ABC_FULLPATH   = userBase + "Profiles\\Default\\menus\\abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH  = userBase + "Profiles\\Default\\menus\\misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = userBase + "Profiles\\Default\\menus\\medic.xml";
                }
                else
                {
                    // With neither folder present, every directory setting is emptied, so later
                    // lookups resolve against UserBase alone.
                    Params.dbPriOut("   not using any files.", 2);
                    Params.SCENARIO_DIR             = "";
                    Params.TRENDS_DIR               = "";
                    Params.MENU_TCL                 = "";
                    Params.DRUG_HANDLERS_DIR        = "";
                    Params.AIRWAY_HANDLERS_DIR      = "";
                    Params.VOCAL_SOUND_HANDLERS_DIR = "";
                    Params.MENU_FILE_ABC_FULLPATH   = userBase + Params.MENU_TCL + "Profiles\\Default\\abc.xml";
                    Params.MENU_FILE_MISC_FULLPATH  = userBase + Params.MENU_TCL + "Profiles\\Default\\misc.xml";
                    Params.MENU_FILE_MEDIC_FULLPATH = userBase + Params.MENU_TCL + "Profiles\\Default\\medic.xml";
                }
            }

            Params.dbPriOut("   SCENARIO_DIR set to: " + Params.SCENARIO_DIR, 2);
            Params.dbPriOut("   TRENDS_DIR set to: " + Params.TRENDS_DIR, 2);
            Params.dbPriOut("   DRUG_HANDLERS_DIR set to: " + Params.DRUG_HANDLERS_DIR, 2);
            Params.dbPriOut("   AIRWAY_HANDLERS_DIR set to: " + Params.AIRWAY_HANDLERS_DIR, 2);
            Params.dbPriOut("   VOCAL_SOUND_HANDLERS_DIR set to: " + Params.VOCAL_SOUND_HANDLERS_DIR, 2);
            Params.dbPriOut("   MENU_TCL set to: " + Params.MENU_TCL, 2);
            Params.dbPriOut("   MENU_FILE_ABC_FULLPATH set to: abc.xml", 2);
            Params.dbPriOut("   MENU_FILE_MISC_FULLPATH set to: misc.xml", 2);
            Params.dbPriOut("   MENU_FILE_MEDIC_FULLPATH set to: medic.xml", 2);
            
            // Creates the handler folder under whichever UserBase was chosen;
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(Params.UserBase + Params.HANDLER_DIR))
            {
                System.IO.Directory.CreateDirectory(Params.UserBase + Params.HANDLER_DIR);
            }

        }

		/// <summary>
		/// Every label comes from Params.resTranslate by resource key, and "..." is appended to
		/// items that open a dialog, so the menus follow the active language.
		/// </summary>
		private void TranslateMenuItemTexts()
		{
			// translate menu item texts
			FileMenuItem.Text = Params.resTranslate("menuItemFile");
			newWindowMenuItem.Text = Params.resTranslate("menuItemNewWindow");
			newScenarioMenuItem.Text = Params.resTranslate("menuItemNew");
			openScenarioMenuItem.Text = Params.resTranslate("menuItemOpen")+"...";
			saveScenarioMenuItem.Text = Params.resTranslate("menuItemSave")+"...";
			printScenarioMenuItem.Text = Params.resTranslate("menuItemPrint")+"...";

            // Names the opposite model for the convert-to/from item: in ValdaVo mode it offers
            // SimBaby, and in every other mode it offers ValdaVo.
            String simName = RuntimeModeController.IsValdaVoMode() ? " SimBaby" : " ValdaVo";
			convertMenuItem.Text = Params.resTranslate("menuItemConvert");
            convertToFromMenuItem.Text = Params.resTranslate("menuItemConvertToFrom") + simName;
			
			convertOldMenuItem.Text = Params.resTranslate("menuItemConvertOldHandlers")+"...";
            convertToSimNewBMenuItem.Text	= Params.resTranslate("menuItemConvertToSimNewB");
            convertValdaVoToALSmenuItem.Text = Params.resTranslate("menuItemConvertValdaVoToAls") + "...";

			exitMenuItem.Text = Params.resTranslate("menuItemExit");

			EditMenuItem.Text = Params.resTranslate("menuItemEdit");
			copyMenuItem.Text = Params.resTranslate("menuItemCopy");
			pasteMenuItem.Text = Params.resTranslate("menuItemPaste");
			selectAllMenuItem.Text = Params.resTranslate("menuItemSelectAll");
			editEventMenusMenuItem.Text = Params.resTranslate("menuItemEditEventMenus")+"...";
			configureRemoteMenuItem.Text = Params.resTranslate("menuItemConfigureRemote")+"...";
			menuItemStartTrendEdit.Text = Params.resTranslate("menuItemEditTrendEdit");

			ViewMenuItem.Text = Params.resTranslate("menuItemView");
			listUsedMenuItem.Text = Params.resTranslate("menuItemListEventsAndTrends");
			toolBoxMenuItem.Text = Params.resTranslate("menuItemToolBox");
			
			SettingsMenuItem.Text = Params.resTranslate("menuItemSettings");
			pageSettingsMenuItem.Text = Params.resTranslate("menuItemPageSetup")+"...";
			printingScaleMenuItem.Text = Params.resTranslate("menuItemPrintingScale");
			
			HelpMenuItem.Text = Params.resTranslate("menuItemHelp");
			showHelpMenuItem.Text = Params.resTranslate("menuItemShowHelp");
			aboutMenuItem.Text = Params.resTranslate("menuItemAbout");

			menuItemShowWarnings.Text = Params.resTranslate("menuItemShowWarnings");
		}
		private void InitializeCustomComponents()
		{

			// Groups the designer-created buttons into three lists: toggle tools that add actions,
			// toggle tools that add events, and the frame, select, delete, undo and redo buttons
			// of the upper area.
			actionTools = new ArrayList();
			eventTools = new ArrayList();
			upperAreaTools = new ArrayList();

			actionTools.AddRange( new GraphicControls.GraphicToggleButton[] {
																				ecgActionTool, auscultationActionTool, vocalSoundActionTool, vitalSignsActionTool,
                                                                                bpActionTool, airwayActionTool,
																				breathingActionTool,
                                                                                trendActionTool,trendMaxMinActionTool, commentActionTool,fontanelleActionTool,torsoMotionActionTool,bleedingUtActionTool, seizureActionTool, urinePressActionTool,boggyUtActionTool,cardioTocoGraphActionTool
																			} );


			eventTools.AddRange( new GraphicControls.GraphicToggleButton[] {
																			   pulseEventTool, cprEventTool, defibEventTool, abcEventTool,
                                                                                medicationEventTool,
																			   precordEventTool, parameterLimitsEventTool, pacingEventTool,miscEventTool,
																			   timeEventTool, headTiltChinLiftTool 
																		   } );


			upperAreaTools.AddRange( new GraphicControls.GraphicButtonBase[] {createFrameTool,selectTool, deleteTool, undoTool, redoTool} );

			// Both cursors load from resources embedded in the assembly that defines this form's
			// type, looked up by their manifest resource names.
			createCursor = new Cursor(this.GetType(), "midero_common_scenario_files.create1.cur");
			linkCursor = new Cursor(this.GetType(), "midero_common_scenario_files.link2.cur");

			ContextMenu cMenu = new ContextMenu();
			// The context menu holds copy and paste at fixed indexes 0 and 1, and both items reuse
			// the main menu's handlers and translated keys.
			MenuItem mCopy = new MenuItem(Params.resTranslate("menuItemCopy"), new EventHandler(OnMenuCopy));
			MenuItem mPaste = new MenuItem(Params.resTranslate("menuItemPaste"), new EventHandler(OnMenuPaste));
			cMenu.MenuItems.Add(0, mCopy);
			cMenu.MenuItems.Add(1, mPaste);

			// 
			// panel2
			// 
			panel2 = new BigPanel(this);
			// The drawing panel is created in code rather than by the designer. It sits 5 pixels
			// to the right of panel5 and fills the rest of panel1, minus 5 pixels of height.
			panel2.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			panel2.AutoScroll = true;
			panel2.AutoScrollMargin = new System.Drawing.Size(0, 0);
			// A fixed 1000 by 1800 minimum scroll area gives scrollbars whenever the visible panel
			// is smaller than that.
			panel2.AutoScrollMinSize = new System.Drawing.Size(1000, 1800);
			panel2.BackColor = Color.White;
			panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel2.Location = new System.Drawing.Point(panel5.Right + 5, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(panel1.Width - panel2.Left, panel1.Height - 5);
			panel2.Visible = true;
			panel2.ContextMenu = cMenu;

			panel1.Controls.Add(panel2);
			// Resets the form to its default size once the panel is attached; because panel2 is
			// anchored on all four sides, it resizes along with panel1.
			this.Height = defaultHeight;
			this.Width = defaultWidth;
		}
	}
}
