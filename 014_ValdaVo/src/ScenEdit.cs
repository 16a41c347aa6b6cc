/*
 * Builds and starts the scenario editor's main window. The constructor sets the UI culture from
 * the system locale and the "lang" argument, then picks a running mode and a scenario code-gen
 * version. It then sets up the user and app folders and loads the parameter file and the ECG
 * tables; if either fails, it closes and returns early. After that it builds the GUI, applies the
 * command-line settings and creates the undo/redo manager, the status bar and the print documents.
 * Finally it opens the file named by "OpenFile", or a new diagram if there is none. The later
 * steps rely on the shared Params and RuntimeModeController state that the earlier steps fill in.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using Simbox.Client;
using Microsoft.Win32;

namespace ValdaVo
{
	public partial class ScenEdit : System.Windows.Forms.Form
	{
        private const bool LOGGING_ENABLED = false;
        private const int maxUndo = 50;
        /// <summary>
        /// Default for loadedScenarioCodeGenVersion, which keeps this value until some code assigns
        /// a real version.
        /// </summary>
        public const string NoVersion = "NoVersion";
        /// <summary>
        /// Values for DrawState; only CONNECTING, CREATING and SELECTING get special handling in
        /// its setter, and EDITING falls through to the default cursor there.
        /// </summary>
        public const int SELECTING = 1;
        public const int CREATING = 2;
        public const int CONNECTING = 3;
        public const int EDITING = 4;

        private ToolTip toolTip = new ToolTip();
		public  BigPanel panel2;
        private Panel panel1;
        private MainMenu mainMenu1;
        private MenuItem pageSettingsMenuItem;
        /// <summary>
        /// Passed to SHGetFolderPath as the nFolder identifier in the constructor; the path it
        /// returns becomes the base of the user folder.
        /// </summary>
        private int CommonDocuments = 0x2e;
        private Panel panel3;
        private ImageList eventImageList;
        private MenuItem printingScaleMenuItem;
        private MenuItem scale50MenuItem;
        private MenuItem scale100MenuItem;
        private MenuItem scale150MenuItem;
        private MenuItem scale200MenuItem;
        public string lastKeyDown = "¤";
        private string filename = "";
        private string scenarioComment = "";
        internal PatientDescriptionStruct patientDescStruct;
        internal string patientDescriptionData = string.Empty;
        internal string patientDescriptionHTML = string.Empty;
        internal string patientImagePath = string.Empty;
        internal string patientImageFilename = string.Empty;
        internal string patientName = string.Empty;
        internal string monitorLayoutData = string.Empty;
        internal string monitorLayoutDescription = string.Empty;
        private object selectedTool = null;
        private IContainer components;
        private GraphicControls.GraphicToggleButton ecgActionTool;
        private GraphicControls.GraphicToggleButton commentActionTool;
        private GraphicControls.GraphicToggleButton seizureActionTool;
        private GraphicControls.GraphicToggleButton boggyUtActionTool;
        private GraphicControls.GraphicToggleButton bleedingUtActionTool;
        private GraphicControls.GraphicToggleButton urinePressActionTool;
        private GraphicControls.GraphicToggleButton trendMaxMinActionTool;
        private GraphicControls.GraphicToggleButton trendActionTool;
        private GraphicControls.GraphicToggleButton vitalSignsActionTool;
        private GraphicControls.GraphicToggleButton breathingActionTool;
        private GraphicControls.GraphicToggleButton vocalSoundActionTool;
        private GraphicControls.GraphicToggleButton airwayActionTool;
        private GraphicControls.GraphicToggleButton pacingActionTool;
        private GraphicControls.GraphicToggleButton shockActionTool;
        private GraphicControls.GraphicToggleButton bpActionTool;
        private GraphicControls.GraphicToggleButton auscultationActionTool;
        private GraphicControls.GraphicToggleButton fontanelleActionTool;
        private GraphicControls.GraphicToggleButton timeoutActionTool;
        private GraphicControls.GraphicToggleButton pulseStrengthActionTool;
        private GraphicControls.GraphicToggleButton torsoMotionActionTool;
        private GraphicControls.GraphicToggleButton xrayActionTool;
        private GraphicControls.GraphicToggleButton mediaActionTool;
        private GraphicControls.GraphicToggleButton genericHandlerActionTool;
        private GraphicControls.GraphicToggleButton cardioTocoGraphActionTool;
        private ArrayList actionTools;
        private ArrayList eventTools;
        private ArrayList upperAreaTools;
        public UndoRedoManager undoRedoManager = null;
        private EventsAndTrends eventsAndTrends;
        private Cursor createCursor;
        private Cursor linkCursor;
        public ScenarioPrintDocument printDoc;
        public CommentPrintDocument commentPrintDoc;
        private Point startPoint = new Point();
        public ArrayList theConnections;
        private Point defaultPanel1Location;
        private Point defaultPanel2Location;
        private int drawState;
        private GraphicControls.GraphicToggleButton createFrameTool;
        private GraphicControls.GraphicToggleButton connectTool;
        private GraphicControls.GraphicToggleButton selectTool;
        private GraphicControls.GraphicToggleButton pulseEventTool;
        private GraphicControls.GraphicToggleButton precordEventTool;
        private GraphicControls.GraphicToggleButton cprEventTool;
        private GraphicControls.GraphicToggleButton parameterLimitsEventTool;
        private GraphicControls.GraphicToggleButton pacingEventTool;
        private GraphicControls.GraphicToggleButton stomachDistentionEventTool;
        private GraphicControls.GraphicToggleButton defibEventTool;
        private GraphicControls.GraphicToggleButton miscEventTool;
        private GraphicControls.GraphicToggleButton abcEventTool;
		private GraphicControls.GraphicToggleButton timeEventTool;
        private GraphicControls.GraphicToggleButton medicationEventTool;
        private GraphicControls.GraphicToggleButton headTiltChinLiftTool;
        private GraphicControls.GraphicToggleButton eventCommentTool;
        private GraphicControls.GraphicButton undoTool;
        private GraphicControls.GraphicButton redoTool;
        private GraphicControls.GraphicButton deleteTool;
		private MenuItem FileMenuItem;
		private MenuItem newWindowMenuItem;
		private MenuItem newScenarioMenuItem;
		private MenuItem saveScenarioMenuItem;
		private MenuItem printScenarioMenuItem;
		private MenuItem exitMenuItem;
		private MenuItem EditMenuItem;
		private MenuItem copyMenuItem;
		private MenuItem pasteMenuItem;
		private MenuItem selectAllMenuItem;
		private MenuItem editEventMenusMenuItem;
		private MenuItem ViewMenuItem;
		private MenuItem listUsedMenuItem;
		private MenuItem HelpMenuItem;
		private MenuItem showHelpMenuItem;
		private MenuItem aboutMenuItem;
		public Label labelScenarioName;
		private PrintPreviewDialog printPreviewDialog;
		private GroupBox eventsGroupBox;
		private GroupBox actionsGroupBox;
        private PictureBox logoPictureBoxValdaVo;
        private PictureBox logoPictureBoxSimBaby;
        private PictureBox logoPictureBoxSimMom;
        private PictureBox logoPictureBoxSimJunior;
        private MenuItem toolBoxMenuItem;
        private OpenSaveLibrary.ScaledImageButton newTool;
        private OpenSaveLibrary.ScaledImageButton loadTool;
        private OpenSaveLibrary.ScaledImageButton saveTool;
        private OpenSaveLibrary.ScaledImageButton printTool;
        private OpenSaveLibrary.ScaledImageButton helpTool;
        private System.Resources.ResourceManager resources;
        private System.Windows.Forms.Panel panel4;
        private Panel panel5;
        private Panel eventToolPanel;
        private MenuItem monitorSelectionMenuItem;
        private MenuItem patientDescriptionMenuItem;
        private MenuItem SettingsMenuItem;
        private MenuItem openScenarioMenuItem;
        private MenuItem menuItemSeparator1;
        private MenuItem menuItemStartTrendEdit;
        private MenuItem menuItemSeparator3;
        private MenuItem menuItemSeparator2;
        private MenuItem menuItemEditHandler;
        private MenuItem convertMenuItem;
        private MenuItem convertToFromMenuItem;
        private MenuItem convertOldMenuItem;
        private MenuItem configureRemoteMenuItem;
        private MenuItem menuItemShowWarnings;
        private MenuItem convertToSimNewB;
        private MenuItem convertAlsToSimMomMenuItem;
        private MenuItem convertAlsToSimJuniorMenuItem;
        private MenuItem convertValdaVoToSimMomMenuItem;
        private MenuItem convertValdaVoToSimJuniorMenuItem;
        private PictureBox logoPictureBoxSimNewB;
        private PictureBox logoPictureBoxAlsIA;
        private MenuItem convertValdaVoToALSmenuItem;
        private Hashtable displayToNativeMap;

        private OpenSaveLibrary.ScenarioSaveDialog.SaveMenusDelegate OnSaveMenusClickHandler;
        private OpenSaveLibrary.ScenarioSaveDialog.OKDelegate OnSaveClickHandler;

		/// <summary>
		/// Its result seeds CurrentUICulture at the start of the constructor, before any "lang"
		/// override is applied.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int GetSystemDefaultLCID();

		/// <summary>
		/// Writes the folder path into the caller's StringBuilder; the constructor passes a
		/// 260-character buffer and reads it back with ToString.
		/// </summary>
		[DllImport("shell32.dll")]
		 static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

        /// <summary>
        /// Write-only; the constructor also sets the backing field directly from the archive
        /// comment when it opens a file at startup.
        /// </summary>
        public string ScenarioComment
        {
            set { scenarioComment = value; }
        }
        /// <summary>
        /// Backed by currentInstance, which is assigned on the constructor's first line, so code
        /// that runs later in the same constructor can already reach this form through it.
        /// </summary>
        public static ScenEdit CurrentInstance
        {
            get { return currentInstance; }
        }

        private bool conversionMode = false;
        /// <summary>
        /// True only when the "convertMode" argument equals "CONVERT" exactly;
        /// considerCommandLineArgs sets it.
        /// </summary>
        public bool OnlyDoConversion
        {
            get { return conversionMode; }
        }
        /// <summary>
        /// Starts true and is not changed by the code here.
        /// </summary>
        public bool SaveMenus
        {
            get { return saveMenus; }
        }
        private string copyString = "";
        private object savedComponent = null;
        private GraphicControls.GraphicToggleButton toolPressedDown = null;
        private DateTime latestOpenFileDialog = DateTime.Now;
        private SelectedFrameIconHandler selectedFrameIcon = new SelectedFrameIconHandler();
        private int maxFrameValue = 0;
        public bool isDoingSelect = false;
        public bool groupSelected = false;
        private bool SavedAsPerformed = false;
        public Point selectionOrigo = new Point(0,0);
        public string loadedScenarioCodeGenVersion = NoVersion;
        private bool saveMenus = true;
        private int defaultWidth = 800;
        private int defaultHeight = 720;
        private Rectangle selectionRectangle = new Rectangle(0,0,0,0);
        private int nIndex = 0;

        /// <summary>
        /// collect list of user events and handlers used in scenario
        /// </summary>
        public ArrayList UserEvents
        {
            get { return userEvents; }
        }
        public SortedList UsedHandlerEvents
        {
            get { return usedHandlerEvents; }
        }
        public ArrayList UsedTrends
        {
            get { return usedTrends; }
        }
        public ArrayList UsedABCHandlers
        {
            get { return usedABCHandlers; }
        }
        public ArrayList UsedMiscHandlers
        {
            get { return usedMiscHandlers; }
        }
        public ArrayList UsedMedicHandlers
        {
            get { return usedMedicHandlers; }
        }
        public ArrayList UsedGenericHandlers
        {
            get { return usedGenericHandlers; }
        }
        public ArrayList UsedVocalSounds
        {
            get { return usedVocalSounds; }
        }
        /// <summary>
        /// Each backing collection is created empty with the form, and the getters hand out these
        /// same instances, so changes made by callers go straight into the form's lists.
        /// </summary>
        private ArrayList userEvents = new ArrayList();
        private SortedList usedHandlerEvents = new SortedList();
        private ArrayList usedTrends = new ArrayList();
        private ArrayList usedABCHandlers = new ArrayList();
        private ArrayList usedMiscHandlers = new ArrayList();
        private ArrayList usedMedicHandlers = new ArrayList();
        private ArrayList usedGenericHandlers = new ArrayList();
        private ArrayList usedVocalSounds = new ArrayList();

        /// <summary>
        /// The setter swaps the cursor on panel2 to match the state. Both panel2 and selectTool
        /// must exist before the first set, which is why the constructor assigns SELECTING only
        /// after InitializeComponent.
        /// </summary>
        public int DrawState
		{
			get { return drawState; }
			set {
				// Setting the current value again returns here, so it does not reset the cursor or
				// reactivate selectTool.
				if (drawState == value) return;
				drawState = value;
				if (drawState == CONNECTING)
					panel2.Cursor = linkCursor;
				else if (drawState == CREATING)
					panel2.Cursor = createCursor;
				else
					panel2.Cursor = Cursors.Default;

				// Only SELECTING pushes a tool button active; the other states change the cursor
				// alone.
				if (drawState == SELECTING) selectTool.Active = true; // Selecting // Switch to select mode straightaway
			}
		}
		private bool undoItems = false;
		/// <summary>
		/// Write-only flag that enables or disables the undo button. It needs undoTool, so it can
		/// only be set after InitializeComponent; the constructor clears it right after creating
		/// the undo manager.
		/// </summary>
		public bool UndoItems
		{
			set {
				undoItems = value;
				if (!undoItems)
					this.undoTool.Enabled = false;
				else
					this.undoTool.Enabled = true;
			}
		}
		private bool redoItems = false;
		/// <summary>
		/// Same as UndoItems but for the redo button.
		/// </summary>
		public bool RedoItems
		{
			set {
				redoItems = value;
				if (!redoItems)
					this.redoTool.Enabled = false;
				else
					this.redoTool.Enabled = true;
			}
		}
        private bool _conversionOK = true;
		

        private event System.EventHandler standardHandler = null;
        private event System.Windows.Forms.MouseEventHandler panel2MouseDownHandler = null;
        private event System.EventHandler newHandler = null;
        private event System.EventHandler printHandler = null;
        private event System.EventHandler helpHandler = null;
		private event System.EventHandler setFocusHandler = null;

        /// <summary>
        /// The steps run in a fixed order. Culture and mode come first because Params and resource
        /// lookups depend on them, and the folders are set before initParams reads its file. The
        /// GUI is built only after the data has loaded, and the startup file is opened last, once
        /// the undo manager and print documents exist. Each of the two early returns leaves the
        /// form without its GUI set up.
        /// </summary>
        public ScenEdit( string userFolder)
		{
            currentInstance = this;
			// The system default locale is the baseline; the "lang" checks below may replace it.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(GetSystemDefaultLCID(), true);

			// The first matching "lang" value wins. Any other value, or no argument, keeps the
			// system locale; for example, "us" maps to "en" and "zh" to "zh-cn".
			if ( CommandLineArgs.getValueOfArg( "lang" ) != null
				&& CommandLineArgs.getValueOfArg( "lang" ).Equals( "us" ) )
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( "en" );
			}
			else if ( CommandLineArgs.getValueOfArg( "lang" ) != null
				&& CommandLineArgs.getValueOfArg( "lang" ).Equals( "ja" ) )
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( "ja" );
			}
			else if ( CommandLineArgs.getValueOfArg( "lang" ) != null
				&& CommandLineArgs.getValueOfArg( "lang" ).Equals( "zh" ) )
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( "zh-cn" );
			}
			else if ( CommandLineArgs.getValueOfArg( "lang" ) != null
				&& CommandLineArgs.getValueOfArg( "lang" ).Equals( "ko" ) )
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( "ko" );
			}

            // This must run before Params.CodeBase is read further down in the constructor.
            setCodeBase();

            // Routes the client library's log output through Params.log from here on.
            SimboxManager.RegisterLogWriteCallback(new SimboxManager.LogWriteCallback(Params.log));

            // Which running mode (ValdaVo, SimBaby, AlsIA)?
            int codeGenMajor = 0;
            int codeGenMinor = 0;

            // The first running-mode match wins, and an absent or unknown value ends in the AlsIA
            // branch.
            if (CommandLineArgs.KeyHasValue("runningmode", "ValdaVo"))
            {
                RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.VALDAVO);
                // The major and minor versions are single characters at positions 0 and 2 of the
                // version string; a string like "3.1" gives major 3 and minor 1. A version with
                // more than one digit in either part would be cut to its first digit.
                codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0, 1));
                codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2, 1));
            }
            else if (CommandLineArgs.KeyHasValue("runningmode", "SimBaby"))
            {
                RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMBABY);
                codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(0, 1));
                codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimBaby.Substring(2, 1));
            }
            else if (CommandLineArgs.KeyHasValue("runningmode", "SimNewB"))
            {
                RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SimNewB);
                codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(0, 1));
                codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimNewB.Substring(2, 1));
            }
            else if (CommandLineArgs.KeyHasValue("runningmode", "SimMom"))
            {
                // SimMom mode needs FetalSimPreviewDll.dll next to the executable. Without it, the
                // user is told and the mode falls back to AlsIA with AlsIA's version numbers.
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "FetalSimPreviewDll.dll"))
                {
                    RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMMOM);
                    codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(0, 1));
                    codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimMom.Substring(2, 1));
                }
                else
                {
                    MessageBox.Show("FetalSimPreviewDll.dll not found! Setting running mode to AlsIA.", "Required file not found");
                    RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.AlsIA);
                    codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(0, 1));
                    codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(2, 1));
                }
            }
            else if (CommandLineArgs.KeyHasValue("runningmode", "SimJunior"))
            {
                RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMJUNIOR);
                codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(0, 1));
                codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_SimJunior.Substring(2, 1));
            }
            else
            {
                RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.AlsIA);
                codeGenMajor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(0, 1));
                codeGenMinor = Convert.ToInt32(TCLCodeGenerator.CurrentCodeGenVersion_AlsIA.Substring(2, 1));
            }
            // Records the version pair chosen above for the selected mode.
            RuntimeModeController.SetScenarioVersion(codeGenMajor, codeGenMinor);

			Params.dbPriOut( "Starting Scenario Editor for " + CommandLineArgs.getValueOfArg("runningmode"), Params.DB_LEVEL1 );
			Params.dbPriOut( "------------------------", Params.DB_LEVEL1 );

            // Set only after the mode is chosen, so Get() returns null to any code that runs
            // before this line, unlike CurrentInstance.
            instance = this;
			resources = new System.Resources.ResourceManager(typeof(ScenEdit));
			Params.dbPriOut( "Initializing Resources", Params.DB_LEVEL1 );

            // A 260-character buffer for the shell folder path.
            StringBuilder sb = new StringBuilder(260);
            SHGetFolderPath( System.IntPtr.Zero, this.CommonDocuments, System.IntPtr.Zero, 0, sb );
            // get codebase
            int codebasePoint = Params.CodeBase.LastIndexOf( System.IO.Path.DirectorySeparatorChar );
            // The userFolder argument is replaced here with the shared-documents path plus a fixed
            // subfolder ending in a separator, so the caller's value does not reach the setters
            // below.
            userFolder = sb.ToString() + System.IO.Path.DirectorySeparatorChar + "Zalrevel Medical" + System.IO.Path.DirectorySeparatorChar;

			if ( userFolder != null )
			{
				this.setUserBase( userFolder );
				this.setUserDataFolder( userFolder );
				this.setUserDataCommonFolder( userFolder );
			}
			else
			{
				this.setUserBase();
			}
			// The app data folder is set on both paths, after the user folders.
			this.setAppDataFolder();

			Params.dbPriOut( "CodeBase set to: " + Params.CodeBase, Params.DB_LEVEL1 );
			
			// If the parameter file is missing or corrupt, the user sees a message, the form is
			// closed, and the constructor returns before any GUI is built.
			try
            {
				Params.dbPriOut( "Reading parameter info from file...", Params.DB_LEVEL1 );
				Params.initParams();
				Params.dbPriOut( "   Parameters OK.", Params.DB_LEVEL1 );
			}
			catch ( Exception e )
			{
                e.ToString();
				Params.dbPriOut( "   Error reading Parameters from file.", Params.DB_LEVEL1 );
				System.Windows.Forms.MessageBox.Show( this, Params.resTranslate("ErrInitParamStartupAbortText"),Params.resTranslate("FileReadErrMissingCorruptText"));
				doClose();
				return;
			}

            // load ECG Curve
			ECGWaveformLookupTable lookUpCurve = new ECGWaveformLookupTable();
            Params.ValdaVoECGLoader = new ECGOptionsLoader(lookUpCurve);
			ECGWaveformLookupTable lookUpCurve2 = new ECGWaveformLookupTable();
            Params.SimBabyECGLoader = new ECGOptionsLoader(lookUpCurve2);
            ECGWaveformLookupTable lookUpCurve_SimNewB = new ECGWaveformLookupTable();
            Params.SimNewBECGLoader = new ECGOptionsLoader(lookUpCurve_SimNewB);
            ECGWaveformLookupTable lookUpCurve_SimMom = new ECGWaveformLookupTable();
            Params.SimMomECGLoader = new ECGOptionsLoader(lookUpCurve_SimMom);
            ECGWaveformLookupTable lookUpCurve_SimJunior = new ECGWaveformLookupTable();
            Params.SimJuniorECGLoader = new ECGOptionsLoader(lookUpCurve_SimJunior);
            ECGWaveformLookupTable lookUpCurve_AlsIB = new ECGWaveformLookupTable();
            Params.AlsIABECGLoader = new ECGOptionsLoader(lookUpCurve_AlsIB);

			Params.dbPriOut( "Reading ECG data from file...", Params.DB_LEVEL1 );
			// Because || short-circuits, loading stops at the first file that fails and the later
			// loaders stay unloaded. Any single failure closes the editor.
			if( ( !Params.ValdaVoECGLoader.loadECGFromFile( Params.ECG_URL_VALDAVO ) ) || ( !Params.SimBabyECGLoader.loadECGFromFile( Params.ECG_URL_SIMBABY ) )
                || (!Params.SimNewBECGLoader.loadECGFromFile(Params.ECG_URL_SimNewB)) || (!Params.AlsIABECGLoader.loadECGFromFile(Params.ECG_URL_AlsIA) )
                || ( !Params.SimMomECGLoader.loadECGFromFile( Params.ECG_URL_SIMMOM ) ) || (!Params.SimJuniorECGLoader.loadECGFromFile(Params.ECG_URL_SIMJUNIOR) ) )
            {
				Params.dbPriOut( "Unable to load ECG data.", Params.DB_LEVEL1 );
				doClose();
				return;
			}
			Params.dbPriOut( "   ECG data OK.", Params.DB_LEVEL1 );


			Params.dbPriOut( "Reading unit settings...", Params.DB_LEVEL1 );
			// Units, text encoding and help paths go into Params before the GUI is built.
			getUnits();			
			getTextEncoding();
			getHelpDir();

			Params.dbPriOut( "Initializing GUI...", Params.DB_LEVEL1 );
			theConnections = new ArrayList();

			// InitializeComponent creates the controls that the later init calls, the DrawState
			// setter and the tool-text lines below all use.
			InitializeComponent();
            InitializeCustomComponents();
			InitializeEventHandling();
			InitSortKeysForActions();
			InitializeToolTip();
			
			// drawState starts at 0, so this assignment always passes the setter's equality check
			// and activates the select tool.
			DrawState = SELECTING; // Selecting
			// Stores the designer positions of the two panels so they can be restored later.
			defaultPanel1Location = panel1.Location;
			defaultPanel2Location = panel2.Location;
			this.bpActionTool.Text = Params.resTranslate("bpButtonText");
			this.abcEventTool.Text = Params.resTranslate("abcButtonText");
			this.miscEventTool.Text = Params.resTranslate("miscButtonText");
			// Redraws the button images with the translated texts just assigned; precordEventTool
			// keeps its designer text.
			loadTextImages( this.bpActionTool, this.bpActionTool.Text );
			loadTextImages( this.abcEventTool, this.abcEventTool.Text );
			loadTextImages( this.miscEventTool, this.miscEventTool.Text );
			loadTextImages( this.precordEventTool, this.precordEventTool.Text );

			// The running mode is applied again, now that the GUI exists. This also reads
			// conversion mode, window size and ForceEnglish.
			considerCommandLineArgs();

			Params.dbPriOut( "Initializing Undo/Redo manager...", Params.DB_LEVEL1 );
			// The manager gets this form, and both undo and redo buttons start disabled.
			undoRedoManager = new UndoRedoManager( this );
			this.UndoItems = false;
			this.RedoItems = false;

			// Captures the title after InitializeComponent has set Text.
			ScenEdit.windowTitle = this.Text;

			this.actionsGroupBox.Text = Params.resTranslate("actionPanelText");
			this.eventsGroupBox.Text = Params.resTranslate("eventPanelText");
			Params.dbPriOut( "Adding status bar...", Params.DB_LEVEL1 );
			CreateMyStatusBar();
			
			
			// Both print documents are bound to this form.
			printDoc = new ScenarioPrintDocument(this);
            commentPrintDoc = new CommentPrintDocument(this);

			// With no "OpenFile" argument, or a path that does not exist, the editor starts with a
			// new default diagram.
			string loadFile = CommandLineArgs.getValueOfArg( "OpenFile" );
			if (loadFile == null || !File.Exists(loadFile))
			{
                Params.dbPriOut("Loading default frame...", Params.DB_LEVEL2);
				newDiagram();
			}
			else 
			{
				// The file's extension picks the mode and overrides the one set from
				// "runningmode". The checks run in order and the first matching suffix wins; any
				// other extension means AlsIA mode.
				if (loadFile.EndsWith(Params.SCENARIO_EXTENSION_SIMBABY ))
					SetSimBabyMode();
				else if (loadFile.EndsWith(Params.SCENARIO_EXTENSION_VALDAVO))
					SetValdaVoMode();
                else if (loadFile.EndsWith(Params.SCENARIO_EXTENSION_SimNewB))
                    SetSimNewBMode();
                else if (loadFile.EndsWith(Params.SCENARIO_EXTENSION_SIMMOM))
                    SetSimMomMode();
                else if (loadFile.EndsWith(Params.SCENARIO_EXTENSION_SIMJUNIOR))
                    SetSimJuniorMode();
                else 
					SetAlsIAMode();
				
				// OpenFile takes the file name and the directory separately. The comment is read
				// and the view refreshed only when OpenFile reports success.
				if (OpenFile(Path.GetFileName(loadFile), System.IO.Path.GetDirectoryName(loadFile)))
				{
                    // The scenario file is read as a ZIP archive, and its comment has line breaks
                    // turned into tabs; for example, "a\r\nb" becomes "a\tb".
                    this.scenarioComment = new ZIPWrapper().getComment(loadFile).Replace("\r\n", "\t");
                    if (getFrame0() != null) getFrame0().UpdateInfoView();
				}
			}
            // Menu texts are translated after any file has loaded.
            TranslateMenuItemTexts();
            // The menu item is handed to extraUtil so it can be updated there. It is shown only
            // while warnings are disabled.
            extraUtil.menuItemToUpdate = menuItemShowWarnings;
            menuItemShowWarnings.Visible = extraUtil.warningsDisabled();
			
			// Startup ends with nothing selected, whichever path was taken above.
			unselectAll();
		}

		/// <summary>
		/// Returns the instance field, which the constructor assigns after mode selection; it is
		/// null before that point.
		/// </summary>
		public static ScenEdit Get()
		{
			return instance;
		}

		/// <summary>
		/// Its only effect is the SortKeys.getInstance call; the returned object is not kept.
		/// </summary>
		private void InitSortKeysForActions()
		{
			SortKeys sk = SortKeys.getInstance();
		}

		/// <summary>
		/// Maps "runningmode" to a mode setter, with unknown or missing values going to AlsIA. It
		/// then reads conversion mode, window size and ForceEnglish. The constructor calls it after
		/// the GUI is built.
		/// </summary>
		private void considerCommandLineArgs()
		{
			String runningMode = CommandLineArgs.getValueOfArg( "runningmode" );
			if ( runningMode != null && runningMode.Equals( "ValdaVo" ) )
			{
				this.SetValdaVoMode();
			}
			else if ( runningMode != null && runningMode.Equals( "SimBaby" ) )
			{
				this.SetSimBabyMode();
			}
            else if ( runningMode != null && runningMode.Equals( "SimNewB" ) )
            {
                this.SetSimNewBMode();
            }
			else if ( runningMode != null && runningMode.Equals( "AlsIA" ) )
			{
				this.SetAlsIAMode();
			}
            else if (runningMode != null && runningMode.Equals("SimJunior"))
            {
                this.SetSimJuniorMode();
            }
            else if (runningMode != null && runningMode.Equals("SimMom"))
            {
                this.SetSimMomMode();
            }
			else // unspecified or invalid mode
			{
				this.SetAlsIAMode();
			}

			// CONVERT switches on conversion mode
			String convString = CommandLineArgs.getValueOfArg( "convertMode" );
			// Conversion mode is only ever turned on here, never off.
			if ( convString != null )
			{
			    if ( convString.Equals( "CONVERT" ) )
			    {
				    this.conversionMode = true;
			    }
			}

			// set width and height defaults from command line arguments
			try
			{
				String width = CommandLineArgs.getValueOfArg( "width" );
				if (width != null)	this.Width = Convert.ToInt32( width );
				Params.dbPriOut( "Set Width to: " + width, Params.DB_LEVEL2 );

				String height = CommandLineArgs.getValueOfArg( "height" );
				if (height != null) this.Height = Convert.ToInt32( height );
				Params.dbPriOut( "Set Height to: " + height, Params.DB_LEVEL2 );
			}
			catch ( Exception e )
			{
                e.ToString();
			}
			// ForceEnglish="true" overrides any culture chosen earlier, including the one from
			// "lang".
			if ( CommandLineArgs.getValueOfArg( "ForceEnglish" ) != null
				&& CommandLineArgs.getValueOfArg( "ForceEnglish" ).Equals( "true" ) )
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( "en" );
			}
		}

		/// <summary>
		/// Reads the code page from the resource string under the CODEPAGE_1252 key. It stores both
		/// the text form and the number, and uses 1252 when the number cannot be parsed.
		/// </summary>
		private void getTextEncoding()
		{
			String codePage = Params.resTranslate("CODEPAGE_1252");
			// The digits start at index 9, so "CODEPAGE_1252" gives "1252". This Substring sits
			// outside the try, so the translated string must be at least nine characters long.
			Params.ENCODING_STR = codePage.Substring(9);

			try
			{
				// If parsing fails, ENCODING falls back to 1252 while ENCODING_STR keeps the
				// unparsed text set above.
				Params.ENCODING = Int32.Parse(codePage.Substring(9));
                Params.dbPriOut("Encoding set to: " + Params.ENCODING, Params.DB_LEVEL2);
			   
			}
			catch ( Exception e )
			{
                e.ToString();
				Params.ENCODING = 1252;
			}
		}

		/// <summary>
		/// Puts the translated help folder in front of both help paths, and uses "Help" when the
		/// lookup yields the key itself.
		/// </summary>
		private void getHelpDir()
		{
			String helpDir = Params.resTranslate("helpDir");

			if (helpDir.Equals("helpDir"))
				helpDir = "Help";

			// The folder is put in front of the current value each time, so a second call would
			// add it twice; the constructor calls this once.
			Params.HELP_PATH = helpDir + Path.DirectorySeparatorChar + Params.HELP_PATH;
			Params.HELP_PATH_MENU = helpDir + Path.DirectorySeparatorChar + Params.HELP_PATH_MENU;
			Params.dbPriOut("HELP_PATH set to: " + Params.HELP_PATH, Params.DB_LEVEL3);
			Params.dbPriOut("HELP_PATH_MENU set to: " + Params.HELP_PATH_MENU, Params.DB_LEVEL3);
		}

	}
}
