/*
 * Sets up the main scenario editor window, working through a fixed startup sequence in its
 * constructor. It chooses the UI culture from the system locale or the command line, sets the
 * running mode and scenario version, and builds the user folders from a shell folder path. It then
 * loads the parameter and waveform files, closing the form early if either fails. After that it
 * builds the controls, applies the remaining command-line options, sets up undo/redo and printing,
 * and opens a scenario or starts a new one. Smaller helpers read the text encoding and help
 * folders, paint captions onto tool buttons and normalise paths, and the DrawState value ties the
 * current tool to the panel cursor.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using Simbox.Client;
using System.Xml.Serialization;
using GraphicControls;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;



namespace ValdaVo
{
	/// <summary>
	/// Main window of the scenario editor.
	/// </summary>
	public partial class ScenEdit : System.Windows.Forms.Form
	{
		///////////////////////////////////////////////////////////////////
		// Logging Behaviors
		///////////////////////////////////////////////////////////////////

		const bool LOGGING_ENABLED = false;// TURN LOGGING ON OR OFF

		///////////////////////////////////////////////////////////////////

		public const string NoVersion = "NoVersion";

		/// <summary>
		/// Values for DrawState. None of them is zero, which is the default of drawState, so the
		/// first assignment to DrawState always passes the change check in its setter.
		/// </summary>
		public const int SELECTING = 1;
		public const int CREATING = 2;
		public const int CONNECTING = 3;
		public const int EDITING = 4;

		/// <summary>
		/// Folder identifier passed to SHGetFolderPath in the constructor; the returned folder path
		/// becomes the root of the user data folders.
		/// </summary>
		private int CommonDocuments = 0x2e;

		public				BigPanel		panel2;
		private		System.Windows.Forms.Panel		panel1;
		private		System.Windows.Forms.MainMenu	mainMenu1;
		private		System.Windows.Forms.Panel		panel3;
		private		System.Windows.Forms.ImageList	eventImageList;
		private System.ComponentModel.IContainer components;

		// TOOLS

		private GraphicToggleButton ecgActionTool;
		private GraphicToggleButton commentActionTool;
		private GraphicToggleButton trendMaxMinActionTool;
		private GraphicToggleButton trendActionTool;
		private GraphicToggleButton vitalSignsActionTool;
		private GraphicToggleButton	breathingActionTool;
		private GraphicToggleButton vocalSoundActionTool;
		private GraphicToggleButton	airwayActionTool;
		private GraphicToggleButton	pacingActionTool;
		private GraphicToggleButton	shockActionTool;
		private GraphicToggleButton	bpActionTool;
		private GraphicToggleButton	auscultationActionTool;
		private GraphicToggleButton fontanelleActionTool;
		private GraphicToggleButton timeoutActionTool;
		private GraphicToggleButton pulseStrengthActionTool;
		private GraphicToggleButton torsoMotionActionTool;
		private GraphicToggleButton xrayActionTool;
		private GraphicToggleButton	seizureActionTool;
		private GraphicToggleButton	boggyUtActionTool;
		private GraphicToggleButton	cardioTocoGraphActionTool;
		private GraphicToggleButton	bleedingUtActionTool;
		private GraphicToggleButton	urinePressActionTool;


		private ArrayList actionTools;

		private ArrayList eventTools;

		
		private ArrayList upperAreaTools;
			

		private MenuItem pageSettingsMenuItem;
		private MenuItem printingScaleMenuItem;
		private MenuItem scale50MenuItem;
		private MenuItem scale100MenuItem;
		private MenuItem scale150MenuItem;
		private MenuItem scale200MenuItem;

		private event System.EventHandler standardHandler;
		private event System.Windows.Forms.MouseEventHandler panel2MouseDownHandler;
		private event System.EventHandler newHandler;
		private event System.EventHandler printHandler;
		private event System.EventHandler helpHandler;
		private event System.EventHandler setFocusHandler;

		public UndoRedoManager undoRedoManager;

		private EventsAndTrends eventsAndTrends;


		private Cursor createCursor;
		private Cursor linkCursor;

		private	object selectedTool;
		public	ScenarioPrintDocument printDoc;
		public CommentPrintDocument commentPrintDoc;
		private	GraphicToggleButton	toolPressedDown;
		

		private string filename="";		
		private string scenarioComment="";
		private Point startPoint;

		// Keeps track of what the maximum frame is
		private int maxFrameValue;
		private int nIndex;
		private bool conversionMode;		
		
		private object savedComponent;		
		public bool isDoingSelect;
		public bool groupSelected;

		private DateTime latestOpenFileDialog= DateTime.Now;

		private SelectedFrameIconHandler selectedFrameIcon=new SelectedFrameIconHandler();
		
		#region CLIPBOARD
        public string lastKeyDown = "¤";
		private string copyString="";
		#endregion CLIPBOARD

		#region SELECTIONMANAGEMENT

		public System.Drawing.Point selectionOrigo = new Point(0,0);

		#endregion SELECTIONMANAGEMENT

		#region CONNECTIONHANDLE

		public ArrayList theConnections;// the list to actually hold the connections

		#endregion		

		/// <summary>
		/// The patient and monitor-layout texts start as empty strings rather than null, so reading
		/// them before a scenario sets them yields an empty value.
		/// </summary>
		internal string patientDescriptionData=String.Empty;
		internal string patientDescriptionHTML=String.Empty;
		internal string patientImagePath=String.Empty;
		internal string patientImageFilename=String.Empty;
		internal string monitorLayoutData=String.Empty;
		internal string monitorLayoutDescription=String.Empty;

		private Point defaultPanel1Location;
		private Point defaultPanel2Location;

		// CUSTOM TOOLBAR BUTTON STUFF
		private bool undoItems;
		private bool redoItems;

		private ArrayList userEvents = new ArrayList();
		private SortedList usedHandlerEvents = new SortedList();
		private ArrayList usedTrends = new ArrayList();

		private ArrayList usedGenericHandlers = new ArrayList();
		/// <summary>
		/// Starts as the NoVersion marker string declared above.
		/// </summary>
		public string loadedScenarioCodeGenVersion = NoVersion;
		private ArrayList usedABCHandlers = new ArrayList();
		private ArrayList usedMiscHandlers = new ArrayList();
		private ArrayList usedMedicHandlers = new ArrayList();

		private ArrayList usedVocalSounds = new ArrayList();
		private ArrayList usedXRays = new ArrayList();
		private ArrayList usedMediaFiles = new ArrayList();

		private bool saveMenus = true;

		private int defaultWidth = 800;
		private int defaultHeight = 720;
		private Rectangle selectionRectangle = new Rectangle(0, 0, 0, 0);

		private static long timestamp;

		private OpenSaveLibrary.ScenarioSaveDialog.SaveMenusDelegate OnSaveMenusClickHandler;
		private OpenSaveLibrary.ScenarioSaveDialog.OKDelegate OnSaveClickHandler;

		public string ScenarioComment
		{
			set
			{
				scenarioComment = value;
			}
		}

		public static ScenEdit CurrentInstance
		{
			get
			{
				return currentInstance;
			}
		}

		public bool OnlyDoConversion
		{
			get
			{
				return conversionMode;
			}
		}


		public bool SaveMenus
		{
			get
			{
				return saveMenus;
			}
		}
		/// <summary>
		/// This getter and each Used... getter below return the field itself, not a copy, so
		/// callers read and add to the same list this form holds.
		/// </summary>
		public System.Collections.ArrayList UserEvents
		{
			get
			{
				return userEvents;
			}
		}

		
		public System.Collections.SortedList UsedHandlerEvents
		{
			get
			{
				return usedHandlerEvents;
			}
		}

		
		public System.Collections.ArrayList UsedTrends
		{
			get
			{
				return usedTrends;
			}
		}
		public System.Collections.ArrayList UsedABCHandlers
		{
			get
			{
				return usedABCHandlers;
			}
		}

		public System.Collections.ArrayList UsedMiscHandlers
		{
			get
			{
				return usedMiscHandlers;
			}
		}

		public System.Collections.ArrayList UsedMedicHandlers
		{
			get
			{
				return usedMedicHandlers;
			}
		}

		public System.Collections.ArrayList UsedGenericHandlers
		{
			get
			{
				return usedGenericHandlers;
			}			
		}


		public System.Collections.ArrayList UsedVocalSounds
		{
			get
			{
				return usedVocalSounds;
			}			
		}

		public System.Collections.ArrayList UsedXRays
		{
			get
			{
				return usedXRays;
			}			
		}

		public System.Collections.ArrayList UsedMediaFiles
		{
			get
			{
				return usedMediaFiles;
			}			
		}

		/// <summary>
		/// Assigning the value DrawState already holds does nothing. A change to CONNECTING shows
		/// the link cursor over panel2, and any other value restores the default cursor. SELECTING
		/// also activates the select tool button. panel2 and selectTool must exist first, so the
		/// constructor sets this only after the controls are built.
		/// </summary>
		public int DrawState
		{
			get {
				return drawState;
			}
			set {
				if (drawState!=value)
				{
					drawState=value;		
					if (drawState==CONNECTING)
						panel2.Cursor=linkCursor;
					else 
					{
						panel2.Cursor=Cursors.Default;
					}
					if (drawState==SELECTING)
						selectTool.Active=true;

				}
			}
		}

		private int drawState;// keep track of what to do

		/// <summary>
		/// Write-only flag mirrored onto the undo button's Enabled state. The button must already
		/// exist, so the constructor sets it after building the controls.
		/// </summary>
		public bool UndoItems
		{
			set 
			{
				undoItems=value;
				if (!undoItems)
					undoTool.Enabled=false;
				else
					undoTool.Enabled=true;
					
			}
		
		}

		/// <summary>
		/// Same as UndoItems, but drives the redo button.
		/// </summary>
		public bool RedoItems
		{
			set 
			{
				redoItems=value;
				if (!redoItems)
					redoTool.Enabled=false;
				else
					redoTool.Enabled=true;
					
			}		
		}


		const int maxUndo=50;

		private GraphicToggleButton createFrameTool;
		private GraphicToggleButton selectTool;
		private GraphicToggleButton pulseEventTool;
		private GraphicToggleButton precordEventTool;
		private GraphicToggleButton cprEventTool;
		private GraphicToggleButton parameterLimitsEventTool;
		private GraphicToggleButton pacingEventTool;
		private GraphicToggleButton stomachDistentionEventTool;
		private GraphicToggleButton defibEventTool;
		private GraphicToggleButton miscEventTool;
		private GraphicToggleButton abcEventTool;
		private GraphicToggleButton timeEventTool;
		private GraphicToggleButton medicationEventTool;
		private GraphicToggleButton headTiltChinLiftTool;
		private GraphicButton undoTool;
		private GraphicButton redoTool;
		private GraphicButton deleteTool;
		private System.Windows.Forms.MenuItem FileMenuItem;
		private System.Windows.Forms.MenuItem newWindowMenuItem;
		private System.Windows.Forms.MenuItem newScenarioMenuItem;
		private System.Windows.Forms.MenuItem saveScenarioMenuItem;
		private System.Windows.Forms.MenuItem printScenarioMenuItem;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem EditMenuItem;
		private System.Windows.Forms.MenuItem copyMenuItem;
		private System.Windows.Forms.MenuItem pasteMenuItem;
		private System.Windows.Forms.MenuItem selectAllMenuItem;
		private System.Windows.Forms.MenuItem editEventMenusMenuItem;
		private System.Windows.Forms.MenuItem ViewMenuItem;
		private System.Windows.Forms.MenuItem listUsedMenuItem;
		private System.Windows.Forms.MenuItem HelpMenuItem;
		private System.Windows.Forms.MenuItem showHelpMenuItem;
		private System.Windows.Forms.MenuItem aboutMenuItem;
		public System.Windows.Forms.Label labelScenarioName;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.GroupBox eventsGroupBox;
		private System.Windows.Forms.GroupBox actionsGroupBox;
		private System.Windows.Forms.PictureBox LogoPictureBoxValdaVo;
		private System.Windows.Forms.PictureBox LogoPictureBoxSimBaby;
		private System.Windows.Forms.MenuItem toolBoxMenuItem;

		private OpenSaveLibrary.ScaledImageButton newTool;
		private OpenSaveLibrary.ScaledImageButton loadTool;
		private OpenSaveLibrary.ScaledImageButton saveTool;
		private OpenSaveLibrary.ScaledImageButton printTool;
		private OpenSaveLibrary.ScaledImageButton helpTool;


		System.Resources.ResourceManager resources;

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel eventToolPanel;
		private System.Windows.Forms.MenuItem SettingsMenuItem;
		private System.Windows.Forms.MenuItem openScenarioMenuItem;
		private System.Windows.Forms.MenuItem menuItemSeparator1;
		private System.Windows.Forms.MenuItem convertMenuItem;
		private System.Windows.Forms.MenuItem convertOldMenuItem;
		private System.Windows.Forms.MenuItem convertToFromMenuItem;
		private System.Windows.Forms.MenuItem menuItemStartTrendEdit;
		private System.Windows.Forms.MenuItem menuItemSeparator2;
		private System.Windows.Forms.MenuItem configureRemoteMenuItem;
		private GraphicControls.GraphicToggleButton mediaActionTool;
		private MenuItem menuItemShowWarnings;
		private PictureBox LogoPictureBoxSimNewB;
		private MenuItem convertToSimNewBMenuItem;
		private PictureBox LogoPictureBoxAlsIA;
		private MenuItem convertValdaVoToALSmenuItem;
		private PictureBox LogoPictureBoxSimMom;
		private PictureBox LogoPictureBoxSimJunior;
		private ToolTip toolTip;

		/// <summary>
		/// Startup runs in order: culture, running mode and version, folders, parameters, waveform
		/// tables, profile and settings, controls, command-line options, undo/redo, status bar,
		/// printing, then the first scenario. A failure reading parameters or any waveform file
		/// closes the form and returns at once, so no later step runs.
		/// </summary>
		public ScenEdit(string userFolder)
        {
			currentInstance = this;
			// The UI culture first follows the system default locale. A lang argument of us, ja,
			// zh or ko then replaces it, with us mapped to English and zh to zh-cn; any other
			// value keeps the system culture.
			Thread.CurrentThread.CurrentUICulture=new System.Globalization.CultureInfo(GetSystemDefaultLCID(),true);
			if(CommandLineArgs.getValueOfArg("lang") != null && CommandLineArgs.getValueOfArg("lang").Equals("us"))
			{
				Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture("en");
			}
			else if (CommandLineArgs.getValueOfArg("lang") != null && CommandLineArgs.getValueOfArg("lang").Equals("ja"))
			{
				Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture("ja");
			}
			else if (CommandLineArgs.getValueOfArg("lang") != null && CommandLineArgs.getValueOfArg("lang").Equals("zh"))
			{
				Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture("zh-cn");
			}
			else if (CommandLineArgs.getValueOfArg("lang") != null && CommandLineArgs.getValueOfArg("lang").Equals("ko"))
			{
				Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture("ko");
			}

			setCodeBase();
			// Log writes from SimboxManager go through Params.log from here on.
			SimboxManager.RegisterLogWriteCallback(new SimboxManager.LogWriteCallback(Params.log));
		
			// Set the running mode as early as possible

			// Enable version checking of code gen files here
			// Custom for each mode
			//--------------------------------------------------
			int scenarioVersionMajor = 0;
			int scenarioVersionMinor = 0;

			// runningmode picks both the runtime mode and which code-generator version string the
			// scenario version is read from. A missing or unrecognised value takes the final else
			// branch.
			string runningMode = CommandLineArgs.getValueOfArg("runningmode");
			string extraOutText;

			if( runningMode != null && runningMode.Equals("ValdaVo") )
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.VALDAVO);
				// Only the characters at positions 0 and 2 of the version string are read, so a
				// version such as 3.1 gives major 3 and minor 1. Each part must be a single digit
				// at those positions, or ToInt32 reads the wrong text or throws.
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2,1));
				extraOutText = " for ValdaVo";
			}
			else if (runningMode != null && runningMode.Equals("SimBaby") )
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMBABY);
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(2,1));
				extraOutText = " for SimBaby";
			}
			else if (runningMode != null && runningMode.Equals("SimMom") )
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMMOM);
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(2,1));
				extraOutText = " for SimMom";
			}
			else if (runningMode != null && runningMode.Equals("SimJunior") )
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMJUNIOR);
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(2,1));
				extraOutText = " for SimJunior";
			}
			else if (runningMode != null && runningMode.Equals("SimNewB") )
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SimNewB);
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(2,1));
				extraOutText = " for SimNewB";
			}
			else
			{
				RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.AlsIA);
				scenarioVersionMajor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(0,1));
				scenarioVersionMinor = System.Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(2,1));
				extraOutText = " for ALS IA";
			}


			// Hands the version derived above to the mode controller once the running mode itself
			// is set.
			RuntimeModeController.SetScenarioVersion(scenarioVersionMajor, scenarioVersionMinor);
			// --------------------------- end of version checking code

			Params.dbPriOut("Starting Handler Editor" + extraOutText, Params.DBSTANDARD) ;
			Params.dbPriOut("------------------------", Params.DBSTANDARD);
            

			// Both instance, returned by Get, and currentInstance, returned by CurrentInstance,
			// now refer to this form.
			instance = this;

			resources = new System.Resources.ResourceManager(typeof(ScenEdit));

			Params.dbPriOut("Initializing Resources", Params.DBSTANDARD);

			#region Get CodeBase

			// Cuts the last two separator-delimited pieces off the code base. For C:\App\bin\ the
			// first search finds the trailing separator and gives C:\App\bin. The second finds the
			// separator before bin, and cutting the original string there gives C:\App.
			// Params.CodeBase needs at least two separators, or Substring throws on index -1.
			int	index = Params.CodeBase.LastIndexOf(Path.DirectorySeparatorChar);

			string	codeBase = Params.CodeBase.Substring(0,index);

			
			index = codeBase.LastIndexOf(Path.DirectorySeparatorChar);

			codeBase = Params.CodeBase.Substring(0,index);

			#endregion

            // The buffer holds 260 characters, the Windows MAX_PATH length that SHGetFolderPath
            // expects its output buffer to have room for.
            StringBuilder	ZalrevelMedicalPath = new StringBuilder(260);
			SHGetFolderPath( IntPtr.Zero, CommonDocuments, IntPtr.Zero, 0, ZalrevelMedicalPath );
			string	 myZalrevelMedicalPath =  ZalrevelMedicalPath.ToString();
			// A fixed subfolder name is appended with a separator on each side, so the resulting
			// path ends with a separator.
			myZalrevelMedicalPath = myZalrevelMedicalPath + Path.DirectorySeparatorChar +"Zalrevel Medical"+ Path.DirectorySeparatorChar;

			// The user base and both data folders are all derived from the shell-based path built
			// above.
			userFolder = myZalrevelMedicalPath;

			// set UserBase and user data folders
			if(userFolder!=null)
			{
				setUserBase(userFolder);
				setUserDataFolder(userFolder);
				setUserDataCommonFolder(userFolder);
			}
			else
			{
				setUserBase();
			}

			setAppDataFolder();
			
			Params.dbPriOut("CodeBase set to: " + Params.CodeBase, Params.DBSTANDARD);

			// If reading the parameter file throws, the user sees a translated error box. The form
			// is then closed and the constructor returns before any control is created.
			try
			{
				Params.dbPriOut("Reading parameter info from file...", Params.DBSTANDARD);
				
				Params.initParams();
				
				Params.dbPriOut("   Parameters OK.", Params.DBSTANDARD);
			}
			catch(Exception ee)
			{
				ee.ToString();

				Params.dbPriOut("   Error reading Parameters from file.", Params.DBSTANDARD);

				MessageBox.Show(this,Params.resTranslate("ErrInitParamStartupAbortText"),
					Params.resTranslate("FileReadErrMissingCorruptText"));
				doClose();
				return;
			}



			// One lookup table and loader is built for each of the six running modes, whichever
			// mode was chosen, and all six waveform files are read below.
			ECGWaveformLookupTable ecgTable = new ECGWaveformLookupTable();
			Params.ValdaVoECGLoader = new ECGOptionsLoader(ecgTable);
			ECGWaveformLookupTable ecgTableBaby = new ECGWaveformLookupTable();
			Params.SimBabyECGLoader = new ECGOptionsLoader(ecgTableBaby);

			ECGWaveformLookupTable ecgTableSimNewB = new ECGWaveformLookupTable();
			Params.SimNewBECGLoader = new ECGOptionsLoader(ecgTableSimNewB);
			ECGWaveformLookupTable ecgTableAlsIA = new ECGWaveformLookupTable();
			Params.AlsIABECGLoader = new ECGOptionsLoader(ecgTableAlsIA);
			ECGWaveformLookupTable ecgTableSimMom = new ECGWaveformLookupTable();
			Params.SimMomECGLoader = new ECGOptionsLoader(ecgTableSimMom);
			ECGWaveformLookupTable ecgTableSimJunior = new ECGWaveformLookupTable();
			Params.SimJuniorECGLoader = new ECGOptionsLoader(ecgTableSimJunior);

			// The load checks are joined with ||, so they stop at the first file that fails. Any
			// single failure logs, closes the form without a message box and returns, skipping all
			// later setup.
			Params.dbPriOut("Reading ECG data from file...", Params.DBSTANDARD);
			// TEST ECG LOAD AT START
			if(Params.ValdaVoECGLoader.loadECGFromFile(Params.ECG_URL_VALDAVO) == false || Params.SimBabyECGLoader.loadECGFromFile(Params.ECG_URL_SIMBABY) == false || Params.SimNewBECGLoader.loadECGFromFile(Params.ECG_URL_SimNewB) == false || Params.AlsIABECGLoader.loadECGFromFile(Params.ECG_URL_AlsIA) == false || Params.SimMomECGLoader.loadECGFromFile(Params.ECG_URL_SIMMOM) == false  || Params.SimJuniorECGLoader.loadECGFromFile(Params.ECG_URL_SIMJUNIOR) == false )
			{
				// stop application
				Params.dbPriOut("Unable to load ECG data.", Params.DBSTANDARD);
				doClose();
				return;
			}
			Params.dbPriOut("   ECG data OK.", Params.DBSTANDARD);

			Params.dbPriOut("Reading profile data...", Params.DBSTANDARD);
			getCurrentProfile();

			Params.dbPriOut("Reading unit settings...", Params.DBSTANDARD);
			getUnits();

			getTextEncoding();
			// Must run only once, because each call prefixes the existing Params help paths with
			// the help folder again.
			getHelpDir();		

			Params.dbPriOut("Initializing GUI...", Params.DBSTANDARD);

			theConnections = new ArrayList();		


			// The designer controls are created here. Every later constructor step that touches a
			// button, panel or menu item depends on this call having run first.
			InitializeComponent();

			InitializeCustomComponents();

			InitializeEventHandling();
			InitSortKeysForActions();
			InitializeToolTip();


			// drawState is still zero at this point, so this assignment passes the setter's change
			// check, sets the default cursor and activates the select tool.
			DrawState = SELECTING;

			// Records where the two panels sit straight after layout, as their default locations.
			defaultPanel1Location=panel1.Location;
			defaultPanel2Location=panel2.Location;

			// Each translated caption is stored in Text and then painted into the button's normal
			// and pressed images by loadTextImages.
			bpActionTool.Text = Params.resTranslate("bpButtonText");
			abcEventTool.Text = Params.resTranslate("abcButtonText");
			miscEventTool.Text = Params.resTranslate("miscButtonText");

			loadTextImages(this.bpActionTool, bpActionTool.Text);
			loadTextImages(this.abcEventTool, abcEventTool.Text);
			loadTextImages(this.miscEventTool, miscEventTool.Text);


			// Applies the mode, window size, forced-English and handler-mode arguments after the
			// controls exist.
			considerCommandLineArgs();

			Params.dbPriOut("Initializing Undo/Redo manager...", Params.DBSTANDARD);

			// The manager is created with this form. The UndoItems and RedoItems setters then
			// leave both tool buttons disabled.
			undoRedoManager = new UndoRedoManager(this);



			UndoItems=false;
			RedoItems=false;

			// Keeps the title text as set up by the controls as the base window title.
			windowTitle = this.Text;


			actionsGroupBox.Text=Params.resTranslate("actionPanelText");
			eventsGroupBox.Text=Params.resTranslate("eventPanelText");

			Params.dbPriOut("Adding status bar...", Params.DBSTANDARD);
			CreateMyStatusBar();

			// Both print documents are built with this form once the rest of the GUI is ready.
			printDoc = new ScenarioPrintDocument(this);
			commentPrintDoc = new CommentPrintDocument(this);

			Params.dbPriOut("Loading default frame...", Params.DBQUACK); 

			// A file named by OpenFile is opened only if it exists in the handler folder under
			// UserBase; if the argument is absent or the file missing, a new empty scenario is
			// created. After a successful open, the ZIP archive comment is read and its CRLF line
			// breaks become tabs, keeping the comment on one line.
			string tempFile = CommandLineArgs.getValueOfArg("OpenFile");

			if(tempFile != null 
				&& File.Exists(Params.UserBase+Params.HANDLER_DIR+tempFile) == true)
			{	// Script (Handler file) filename given on command line
				if(OpenFile(tempFile,Params.UserBase+ Params.HANDLER_DIR))
				{
					scenarioComment = new ZIPWrapper().getComment(Params.UserBase + Params.HANDLER_DIR + tempFile).Replace("\r\n", "\t");
				}
			}
			else
			{	// Create new empty scenario
				newDiagram();
			}

			// Cleared after the first scenario is opened or created, so startup itself is not
			// counted as an unsaved change.
			file_changed = false;

			// The show-warnings menu item is handed to extraUtil and is visible only while
			// warnings are disabled.
			extraUtil.menuItemToUpdate = this.menuItemShowWarnings;
			menuItemShowWarnings.Visible = extraUtil.warningsDisabled();

			// Translate menu item texts
			TranslateMenuItemTexts();
		}

	    /// <summary>
	    /// Returns the form stored by the constructor; before any ScenEdit is constructed it
	    /// returns null.
	    /// </summary>
	    public static ScenEdit Get()
	    {
	        return instance;
	    }
		/// <summary>
		/// Calls SortKeys.getInstance during startup without keeping the result.
		/// </summary>
		private void InitSortKeysForActions()
		{
			SortKeys.getInstance();
		}

        /// <summary>
        /// Maps runningmode to the matching Set...Mode call; a missing or unknown value uses the
        /// same mode as the constructor's final else branch. It also applies the window size and
        /// HandlerMode. A ForceEnglish value of true switches the UI culture to English, but only
        /// for lookups made after this call; text translated earlier in the constructor keeps the
        /// previous language.
        /// </summary>
        private void considerCommandLineArgs()
		{
			string runningMode = CommandLineArgs.getValueOfArg("runningmode");

			if( runningMode != null && runningMode.Equals("ValdaVo") )
				SetValdaVoMode();
			else if (runningMode != null && runningMode.Equals("SimBaby") )
				SetSimBabyMode();
			else if (runningMode != null && runningMode.Equals("SimNewB") )
				SetSimNewBMode();
            else if (runningMode != null && runningMode.Equals("SimMom") )
                SetSimMomMode();
            else if (runningMode != null && runningMode.Equals("AlsIA") )
                SetAlsIAMode();
            else if (runningMode != null && runningMode.Equals("SimJunior") )
                SetSimJuniorMode();
            else
				SetAlsIAMode();
	
			// Both sizes must parse as integers. A non-numeric width makes ToInt32 throw, and
			// because both reads share one try, the height is then skipped as well. A missing
			// argument leaves that dimension as it was.
			try
			{
				// set size based on resolution in scenario editor in conf file
				string width = CommandLineArgs.getValueOfArg("width");
				if (width != null)
					this.Width = Convert.ToInt32(width);
				Params.dbPriOut("Set Width to: " + width, Params.DBQUACK);

				string height = CommandLineArgs.getValueOfArg("height");
				if (height != null)
					this.Height = Convert.ToInt32(height); 
				Params.dbPriOut("Set Height to: " + height, Params.DBQUACK);
			}
			catch (Exception ex)
			{
				ex.ToString();
			}

			// set further from command line args
			if(CommandLineArgs.getValueOfArg("ForceEnglish") != null 
				&& CommandLineArgs.getValueOfArg("ForceEnglish").Equals("true"))
				Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture("en");
			
			
			// A HandlerMode of CONVERT selects conversion handling; any other value, or none at
			// all, selects generic handling.
			string mode = CommandLineArgs.getValueOfArg("HandlerMode");

			if (mode != null)
			{
				if(mode.Equals("CONVERT")) 
					SetConversionHandlerMode();
				else 
					SetGenericHandlerMode();
			}
			else SetGenericHandlerMode();		
		}

		/// <summary>
		/// Reads the translation of CODEPAGE_1252 from index nine on, so text shaped like the key
		/// itself leaves 1252. ENCODING_STR keeps that tail even if it is not a number, while
		/// ENCODING falls back to 1252 when parsing fails. A translation shorter than nine
		/// characters makes Substring throw before the try is reached.
		/// </summary>
		private void getTextEncoding()
		{
			String trans = Params.resTranslate("CODEPAGE_1252");

			Params.ENCODING_STR = trans.Substring( 9 );
			try
			{
				Params.ENCODING = Int32.Parse(trans.Substring ( 9 ));				
				Params.dbPriOut("Encoding set to: " + Params.ENCODING , Params.DBQUACK);
			}
			catch (Exception ex)
			{
				ex.ToString();
				Params.ENCODING = 1252;
			}
		}

		/// <summary>
		/// When the helpDir resource comes back equal to its own key, the folder Help is used
		/// instead. The chosen folder and a separator are then put in front of each of the three
		/// Params help paths.
		/// </summary>
		private void getHelpDir()
		{
			String	helpDir = Params.resTranslate("helpDir");
	
			if(helpDir.Equals("helpDir") == true)
				helpDir = "Help";	// make sure to locate the Help dir in the Handler dir

			Params.HELP_PATH = helpDir + Path.DirectorySeparatorChar + Params.HELP_PATH;	
			Params.HELP_PATH_MENU = helpDir + Path.DirectorySeparatorChar + Params.HELP_PATH_MENU;
			Params.HANDLER_HELP_PATH = helpDir + Path.DirectorySeparatorChar + Params.HANDLER_HELP_PATH;

			Params.dbPriOut("HELP_PATH set to: " + Params.HELP_PATH , Params.DBSTRANGE);
			Params.dbPriOut("HELP_PATH_MENU set to: " + Params.HELP_PATH_MENU , Params.DBSTRANGE); 
			Params.dbPriOut("HANDLER_HELP_PATH set to: " + Params.HANDLER_HELP_PATH , Params.DBSTRANGE);
		}

		/// <summary>
		/// Paints the caption onto copies of the button's normal and pressed images and assigns the
		/// copies back, so the source images are not drawn on. The font size is 9 times 96 divided
		/// by the screen DPI: 9 points at 96 DPI, 6 points at 144 DPI.
		/// </summary>
		private void loadTextImages(GraphicToggleButton gtb, string s)
		{
			float dpi = Convert.ToSingle(Win32.GetScreenDPI());
			float windowsDesignDpi = 96f;
			float resizeFactor = windowsDesignDpi/dpi;
			Font f = new Font("Microsoft Sans Serif", 9*resizeFactor, FontStyle.Bold);

			// Resize normal state image
			Bitmap nIm = new Bitmap(gtb.NormalImage);
			Graphics normG = Graphics.FromImage(nIm);

			SizeF size = normG.MeasureString(s, f);
			// Centres the text in the button. For a 75-pixel-wide button and 41-pixel-wide text,
			// the left edge is (75-41)/2 = 17. One pixel is added to the width and height because
			// the int casts cut off the fraction of the measured size.
			Rectangle textRect = new System.Drawing.Rectangle((int)(gtb.Width - size.Width)/2, (int)(gtb.Height-size.Height)/2, (int)size.Width+1, (int)size.Height+1);

			normG.DrawString(s, f, Brushes.Black, textRect);
			normG.Dispose();

			gtb.NormalImage = nIm;

			// Resize pressed state image
			Bitmap pIm = new Bitmap(gtb.PressedImage);
			Graphics pressedG = Graphics.FromImage(pIm);

			// Measured again with the pressed image's Graphics, because MeasureString depends on
			// the resolution of the surface it measures for.
			size = pressedG.MeasureString(s, f);
			textRect = new System.Drawing.Rectangle((int)(gtb.Width - size.Width) / 2, (int)(gtb.Height - size.Height) / 2, (int)size.Width + 1, (int)size.Height + 1);

			pressedG.DrawString(s, f, Brushes.Black, textRect);
			pressedG.Dispose();

			gtb.PressedImage = pIm;
		}

		/// <summary>
		/// Shows the data-unavailable message only when the ECG tool was active, then always clears
		/// Active.
		/// </summary>
		private void OnECGDisabledClickListener(object sender, EventArgs e)
		{
			if (ecgActionTool.Active)
				MessageBox.Show(Params.resTranslate("ECGdataUnavaiToolDisabledText"));
			ecgActionTool.Active = false;
		}


		#region STATIC DLL functions

		

		/// <summary>
		/// Gives the system default locale id, which the constructor turns into the starting UI
		/// culture.
		/// </summary>
		[DllImport("kernel32.dll")]
		static extern int GetSystemDefaultLCID();

		/// <summary>
		/// Writes the path of the folder named by nFolder into pszPath, which needs room for 260
		/// characters.
		/// </summary>
		[DllImport("shell32.dll")]
		static extern int SHGetFolderPath( IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath );


		#endregion STATIC DLL functions

		#region cleanup


		private string cleanUpPath(string path)
		{
			if (path.StartsWith("file:\\"))
			{
				path=path.Substring(6);
			}
			else if (path.StartsWith("file://"))
			{
				path=path.Substring(7);
			}

			path=path.Replace('\\',Path.DirectorySeparatorChar);
			path=path.Replace('/',Path.DirectorySeparatorChar);

			if (path[path.Length-1]!=Path.DirectorySeparatorChar)
			{
				path=path+Path.DirectorySeparatorChar;
			}

			return path;

		}

		#endregion
    }


}
