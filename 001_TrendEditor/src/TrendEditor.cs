/*
 * Runs a Windows Forms window that edits trend curves defined by an XML parameter file and saves
 * them as plain or encrypted .tnd text; started with the viewer flag, the same class is the base
 * of a viewer fed by window messages. Main reads the command-line arguments, sets the static
 * editorMode flag and builds the form. The constructor then picks the culture, parameter file and
 * help language, and builds the trend list, the selection dialog and a native message hook. User
 * actions flow through the toolbar handler, which the menus forward to, into Reset,
 * OpenFile/LoadTrend, SaveTrend and DisplaySelectedParameters; these add or remove TrendControl
 * instances in displayedTrendsList, and TrendEditor_Resize lays them out in list order. The
 * selection is held in selectedTrendControl, selectedCurve and timeXValue, which is in seconds,
 * and is mirrored in the value and time boxes. WindowMessageHandler handles WM_COPYDATA to open a
 * file or, in viewer mode, to parse a bounds-checked binary data block.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;
using System.Security.Permissions;
using System.Threading;
using Simbox;

namespace TrendEditor
{
	/// <summary>
	/// Static fields are shared by every instance in the process, including the viewer, so
	/// editorMode must be set before construction because the constructor and many handlers branch
	/// on it.
	/// </summary>
	public class TrendEditor : System.Windows.Forms.Form
	{
		#region Class variables
		//Win32 message globals
		private static bool registered = false;
		/// <summary>
		/// Message ids returned by RegisterWindowMessage; they stay 0 until the first constructor
		/// registers them, and any process registering the same string receives the same id.
		/// </summary>
		public static uint windowMessageTrendEditReady = 0;
		public static uint windowMessageTrendEditFileOpen = 0;
		public static String windowMessageGetTrendViewHandleString = "ValdaVoGetTrendViewHandle";
		public static int windowMessageGetTrendViewHandle = 0;
		public static String windowMessageSetTrendViewHandleString = "ValdaVoSetTrendViewHandle";
		public static int windowMessageSetTrendViewHandle = 0;
		public static String windowMessageValdaVoTrendViewClearDataString = "ValdaVoTrendViewClearData";
		public static int windowMessageValdaVoTrendViewClearData = 0;
		public static String windowMessageValdaVoTrendViewTrendControlString = "ValdaVoTrendViewTrendControl";
		public static int windowMessageValdaVoTrendViewTrendControl = 0;
		const string windowMessageTrendEditReadyString = "TrendEditorReady";
		const string windowMessageTrendEditFileOpenString = "TrendRequestFileOpen";

		//Valdavo's trend monitor
		protected static int mainValdaVoWindowHandle;

		//Extension of encrypted trend files
	    public const string ENCRYPTION_EXT = ".cy8";

		//Forcing this label on the Y-axis keeps all displays the same width
		private const string strLongestYLabel = "-100";
		
		//GUI globals
		public static string frameText = "Trend Editor";
		/// <summary>
		/// Set by Main before the form is built: true for editing, false for the viewer, which
		/// hides the menus, skips the spinner wiring and makes WndProc accept data and handle
		/// requests.
		/// </summary>
		public static bool editorMode = true;
		private string trendName = "New Trend";
		/// <summary>
		/// Number of columns used by TrendEditor_Resize; with 1, each control takes a full row.
		/// </summary>
		protected int cols = 1;
		protected int lastTimeUpDownSelectedIndex = 0;
		protected string lastOpenFile = "";
		/// <summary>
		/// Last accepted trend length in minutes; it is put back into the length box when new input
		/// is rejected.
		/// </summary>
		protected int trendWindowLength;
		private System.Windows.Forms.ToolTip toolbarToolTip;
		
		//Printer
		TrendPrintDocument printDoc = null;

		//One of this process's display modes is as a viewer. In this case, we need a reference
		//to the caller's process for when it's time to exit; the following int is its window handle
		protected static int callerFrameWindowHandle;

		//Internal xml parser object
		ParameterINI iniParams;

		/// <summary>
		/// Maps each trend name from the parameter file to its section index as a string, filled by
		/// initAllTrendIDs; its Count also serves as the number of sections FindCurveInParams
		/// scans.
		/// </summary>
		System.Collections.SortedList allTrendIDs;
		/// <summary>
		/// The order of this list is the on-screen order and the order in which SaveTrend writes
		/// the trends.
		/// </summary>
		protected TrendControlList displayedTrendsList;
		private DialogTrendSelect trendSelectDialog = null;

		/// <summary>
		/// Size given to each trend control by the last layout pass.
		/// </summary>
		protected int ctrlWidth, ctrlHeight;
		/// <summary>
		/// Last integer parsed from the infusion seconds box; 0 after invalid input.
		/// </summary>
		private int secondsToNormalize = 0;
		/// <summary>
		/// Re-entry guard shared by the infusion and length handlers: while one of them runs, a
		/// nested call does nothing.
		/// </summary>
		private bool handlingTextEntry = false;

		//Local variable set to true whenever we change anything that need to be saved
		protected bool trends_changed = false;

		/// <summary>
		/// Curve whose SelectedIndex is the point edited by the value and time boxes; index 0 is
		/// never treated as an editable point, and the neighbour reads assume the index stays
		/// between 1 and NPts-2.
		/// </summary>
		private CurveItem selectedCurve = null;
		private TrendControl selectedTrendControl = null;

		/// <summary>
		/// Time of the selected point in seconds; setTimeXValue clamps it to
		/// timeXValueMin..timeXValueMax, which come from the X axis in minutes, e.g. a 10-minute
		/// axis gives a maximum of 600.
		/// </summary>
		private double timeXValue = 0d;
		private int timeXValueMin = 0;
		private int timeXValueMax = 600;
		/// <summary>
		/// Text of the middle item of the time box, in m:ss form.
		/// </summary>
		private string timeXValueString = "0:00";

		/// <summary>
		/// Initial directory for the file dialogs and base path for files requested by window
		/// message; empty when none was chosen.
		/// </summary>
		private string strTrendsFolder = "";

		/// <summary>
		/// Tells log() whether logFile is open and tells Dispose whether closeLog must run.
		/// </summary>
		private bool logFileOpened = false;
		private StreamWriter logFile;

		/// <summary>
		/// Directory of the executable, with a trailing separator, set by setCodeBase and used to
		/// find the help files and the help viewer.
		/// </summary>
		private string codeBase;

		/// <summary>
		/// Kept as fields so SetChange and SetTimeRange can detach and reattach these exact
		/// delegates while they change spinner values in code.
		/// </summary>
		private System.EventHandler numUpDownXHandler;
		private System.EventHandler numUpDownYHandler;

		/// <summary>
		/// Help subfolder, switched by the constructor to match the chosen culture and used only by
		/// the help viewer branch.
		/// </summary>
		String HELP_LANG_DIR = "eng";
		String HELP_PATH = "TrendEditorHelp.swf";

		String HELP_FILE_VIEWER = "SwfPlayer.exe";

		//Designer controls
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		protected System.Windows.Forms.Panel trendCtrlPanel;
		protected System.Windows.Forms.Splitter splitter1;
		protected System.Windows.Forms.ToolBar toolBar1;
		protected System.Windows.Forms.ImageList imageList1;
		protected System.Windows.Forms.ToolBarButton btnTb1New;
		protected System.Windows.Forms.ToolBarButton btnTb2Open;
		protected System.Windows.Forms.ToolBarButton btnTb3Save;
		protected System.Windows.Forms.ToolBarButton btnTb4Print;
		protected System.Windows.Forms.ToolBarButton btnTb5Help;
		protected System.Windows.Forms.ToolBarButton btnTb7Add;
		protected System.Windows.Forms.CheckBox chckBxInfusion;
		protected System.Windows.Forms.TextBox txtInfusionSec;
		protected System.Windows.Forms.Label lblSecToNorm;
		protected System.Windows.Forms.TextBox txtTrendLength;
		protected System.Windows.Forms.Label lblTrendLength1;
		protected System.Windows.Forms.Label lblControlName;
		protected System.Windows.Forms.Label lblTrendLength2;
		protected System.Windows.Forms.Label lblCurveName;
		protected System.Windows.Forms.Label lblTime;
		protected System.Windows.Forms.Label lblValue;
		protected System.Windows.Forms.NumericUpDown numUpDownX;
		protected System.Windows.Forms.NumericUpDown numUpDownY;
		protected System.Windows.Forms.CheckBox chckBxEditEach;
		protected System.Windows.Forms.Button btnMoveTrendUp;
		protected System.Windows.Forms.Button btnMoveTrendDown;
		protected System.Windows.Forms.DomainUpDown timeUpDownX;
		private System.Windows.Forms.ToolBarButton btnTb8DeleteAll;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDeleteAll;
		private System.Windows.Forms.MenuItem menuItemDeleteOne;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemMoveUp;
		private System.Windows.Forms.MenuItem menuItemMoveDown;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemZoomIn;
		private System.Windows.Forms.MenuItem menuItemZoomOut;
		private System.Windows.Forms.MenuItem menuItemHelp2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemTrends;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ToolBarButton TbSeparator1;
		private System.Windows.Forms.ToolBarButton btnTbZoomIn;
		private System.Windows.Forms.ToolBarButton btnTbZoomOut;
		private System.Windows.Forms.ToolBarButton TbSeparator2;
		private System.Windows.Forms.ToolBarButton btnTb6Exit;
		private System.Windows.Forms.ToolBarButton btnTbZoomZero;
		private System.Windows.Forms.MenuItem menuItemZoom11;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSetTrendsFolder;
		private System.Windows.Forms.ToolBarButton btnTb7_5DeletePoint;
		private System.Windows.Forms.MenuItem menuItemShowWarnings;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Native methods

		/// <summary>
		/// Locale id of the system default, used to set the UI culture before any lang override.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLCID")]
		private static extern int GetSystemDefaultLCID();

		/// <summary>
		/// Plays the error sound when a delete action has no selected trend or a typed time falls
		/// outside its neighbours.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "MessageBeep", SetLastError = true)]
		public static extern bool MessageBeep(MessageBeepType type);

		#endregion

		#region class properties
		//List of Trend IDs of all trends in the same group as the one we are selecting from
		public System.Collections.SortedList AllTrendIDs
		{
			get { return allTrendIDs; }
		}

		//List of controls that are currently displayed
		public TrendControlList DisplayedTrendList
		{
			get { return displayedTrendsList; }
		}

		//Returns the panel where the controls are put
		public System.Windows.Forms.Panel TrendControlsPanel
		{
			get { return trendCtrlPanel;	}
		}

		//Returns the number of sec/min to display, as specified in the "Trend Length" box
		public int TrendLength
		{
			// Parses the box on every read, so non-numeric or empty text raises FormatException;
			// AddTrend and the length handler parse the box themselves with fallbacks.
			get { return Convert.ToInt32(txtTrendLength.Text);	}
		}

		//Returns whether we will display infusions or not, as specified in the Infusion checkbox
		public bool Infusion
		{
			get { return chckBxInfusion.Checked;	}
		}

		//Returns the length of the infusion, as specified in the Infusion time text box
		public int InfusionTime
		{
			// Same parsing as TrendLength, with the same exception on non-numeric text.
			get { return Convert.ToInt32(txtInfusionSec.Text);	}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Builds the form in a fixed order: culture and parameter file, then the designer
		/// controls, texts, trend list, selection dialog, message registration and native hook. The
		/// parameter file must be found before InitializeComponent runs; if it is not found
		/// anywhere, the constructor returns early.
		/// </summary>
		public TrendEditor()
		{
			string customCultureDir = "./"; //Eng is default language
			string strTrendParameterFile = "";
			string strTrendParameterPath = "";
			string strPrioPath = "";
			// The three arrays are parallel: index 0 is English, 1 Japanese and 2 simplified
			// Chinese, each pairing a folder for the parameter file, a help subfolder and a
			// culture.
			string[] cultureDirs = {"./", "./ja/", "./zh-CHS/"};
			string[] helpLangDirs = {"eng", "jap", "chn"};
			CultureInfo[] culture = {CultureInfo.CreateSpecificCulture("en"), CultureInfo.CreateSpecificCulture("ja"), 
										CultureInfo.CreateSpecificCulture("zh-cn")};

			//By setting culture display to whatever system uses, this will toggle:
			//GDI font (to Japanese),
			//vertical text alignment (in trends, containing this editor object),
			//and 'DateTime.Now.ToString("D") Tuesday, June 01, 2004' control language (to japanese).
			Thread.CurrentThread.CurrentUICulture = new CultureInfo((int)GetSystemDefaultLCID(),true);

			//manually override language if neccessary
			if(CommandLineArgs.getValueOfArg("lang")!=null && CommandLineArgs.getValueOfArg("lang").Equals("us"))
			{
				// A lang argument of us, ja or zh overrides the system culture; any other value
				// keeps the system culture with the default folder.
				Thread.CurrentThread.CurrentUICulture = culture[0];
				customCultureDir = cultureDirs[0];
				HELP_LANG_DIR = helpLangDirs[0];
			}
			else if(CommandLineArgs.getValueOfArg("lang")!=null && CommandLineArgs.getValueOfArg("lang").Equals("ja"))
			{
				Thread.CurrentThread.CurrentUICulture = culture[1];
				customCultureDir = cultureDirs[1];
				HELP_LANG_DIR = helpLangDirs[1];
			}
			else if(CommandLineArgs.getValueOfArg("lang")!=null && CommandLineArgs.getValueOfArg("lang").Equals("zh"))
			{
				Thread.CurrentThread.CurrentUICulture = culture[2];
				customCultureDir = cultureDirs[2];
				HELP_LANG_DIR = helpLangDirs[2];
			}

			// The running mode argument selects which parameter XML to load; a missing or unlisted
			// mode falls back to the default file.
			strPrioPath = CommandLineArgs.getValueOfArg("runningMode");
			switch(strPrioPath)
			{
				case "SimBaby":
					strTrendParameterFile = "TrendParamSimBaby.xml";
					break;
				case "SimNewB":				
					strTrendParameterFile = "TrendParamSimNewB.xml";
					break;
				case "ALS":
					strTrendParameterFile = "TrendParamAlsIA.xml";						
					break;
				case "SimMom":				
					strTrendParameterFile = "TrendParamSimMom.xml";
					break;
				case "SimJunior":				
					strTrendParameterFile = "TrendParamSimJunior.xml";
					break;
				default:							
					strTrendParameterFile = "TrendParamValdaVo.xml";
					break;
			}
			
			// Looks first in the folder of the chosen language, e.g. ./ja/ plus the file name for
			// lang=ja.
			strTrendParameterPath = Path.Combine(customCultureDir, strTrendParameterFile);
			//import .tnd configuration ini file            
			if(!File.Exists(strTrendParameterPath))
			{
				//Search for the standard parameter file in all language folders
				bool validFileFound = false;
				// Falls back to the first folder, in English, Japanese, Chinese order, that holds
				// the file, and adopts that folder's culture and help language, so the UI language
				// follows where the file was found.
				for (int i = 0; i < 3; i++)
				{
					strTrendParameterPath = Path.Combine(cultureDirs[i], strTrendParameterFile);
					if (File.Exists(strTrendParameterPath))
					{
						Thread.CurrentThread.CurrentUICulture = culture[i];
						customCultureDir = cultureDirs[i];
						HELP_LANG_DIR = helpLangDirs[i];
						validFileFound = true;
						break;
					}
				}
				if (!validFileFound)
				{
					MessageBox.Show(Translator.resTranslate("initcouldnotbefoundText"));
					// Exit only asks the application to quit; the return stops the constructor
					// before the form is built.
					Application.Exit();
					return;
				}
			}

			//Set the object
			iniParams = new ParameterINI(strTrendParameterPath);
				
			// Runs after the parameter file check and before any control below is touched.
			InitializeComponent();

			//If running in viewer mode, hide all menues from menu stripe.
			if(!editorMode)
			{  
				// In viewer mode every top-level menu is hidden; the toolbar is left as built.
				foreach (System.Windows.Forms.MenuItem item in mainMenu1.MenuItems){
					item.Visible = false;
				}
			}

			toolbarToolTip = new System.Windows.Forms.ToolTip();

			toolbarToolTip.SetToolTip(btnMoveTrendUp,Translator.resTranslate("MoveDiagramUp")); 
			toolbarToolTip.SetToolTip(btnMoveTrendDown,Translator.resTranslate("MoveDiagramDown")); 

			// Seeds the last accepted length from the designer default of 10.
			trendWindowLength = Convert.ToInt32(txtTrendLength.Text);
			trendName = Translator.resTranslate("trendselectNewTrendText");
			frameText = Translator.resTranslate("TrendEditor");
			this.Text = frameText + " - " + trendName;

			allTrendIDs = new System.Collections.SortedList();

			//Create handlers both before and after.
			numUpDownXHandler = new System.EventHandler(numUpDownX_ValueChanged);
			numUpDownYHandler = new System.EventHandler(numUpDownY_ValueChanged);
			
			// Only the editor wires the spinners and seeds the time box; its three items make a
			// spin box whose middle item shows the time, and stepping onto either dummy item
			// becomes a 10-second step in timeUpDownXSelectedItemChanged.
			if(editorMode)
			{
				//Set separate Up and Down handlers:
				numUpDownX.ValueChanged += numUpDownXHandler;
				numUpDownY.ValueChanged += numUpDownYHandler;

				//No trend control selected at initialization, the toolbar won't make sense yet, so disable it.
				EnableToolbarFields(false);

				timeUpDownX.Items.Add("dummy");
				timeUpDownX.Items.Add("0:00");
				timeUpDownX.Items.Add("dummy");
				timeUpDownX.SelectedIndex = 1;
			}

			//init all trend ids from parameter XML file
			initAllTrendIDs();

			// Built after initAllTrendIDs and given the panel that holds the trend controls.
			displayedTrendsList = new TrendControlList(trendCtrlPanel);
			trendSelectDialog=new DialogTrendSelect();

			// The dialog is initialized with this form before its OK and open events are wired to
			// DisplaySelectedParameters and OpenFile.
			trendSelectDialog.ParameterOrder=TrendDialogParameterOrder.ByXmlTrendId;

			//Initialize TrendEditor handle in dlgPanel
			trendSelectDialog.Initialize(this);

			trendSelectDialog.DialogTrendOk+=new DialogTrendSelect.DialogTrendOkHandler(DisplaySelectedParameters);
			trendSelectDialog.DialogTrendOpen+=new DialogTrendSelect.DialogTrendOpenHandler(OpenFile);


			//Initialize Win32 message globals
			if(strTrendsFolder!=null && !strTrendsFolder.Equals(""))
			{
				openFileDialog1.InitialDirectory = strTrendsFolder;
			}
			// Registration runs once per process; later instances keep the stored ids.
			if(!registered)
			{
				windowMessageGetTrendViewHandle =	(int)Win32.RegisterWindowMessage	(windowMessageGetTrendViewHandleString);
				windowMessageSetTrendViewHandle =	(int)Win32.RegisterWindowMessage	(windowMessageSetTrendViewHandleString);
				windowMessageValdaVoTrendViewClearData =	(int)Win32.RegisterWindowMessage	(windowMessageValdaVoTrendViewClearDataString);
				windowMessageValdaVoTrendViewTrendControl =	(int)Win32.RegisterWindowMessage	(windowMessageValdaVoTrendViewTrendControlString);
				windowMessageTrendEditReady = Win32.RegisterWindowMessage(windowMessageTrendEditReadyString);
				windowMessageTrendEditFileOpen = Win32.RegisterWindowMessage(windowMessageTrendEditFileOpenString);
				
				registered = true;
			}

			//Create an object that receieves parameter settings sent from a running simulator process.
			{
			// Attaching to this.Handle routes every message for this form through the handler's
			// WndProc; reading Handle creates the window if it does not exist yet.
			WindowMessageHandler wmh = new WindowMessageHandler(this);
			IntPtr ptr = this.Handle;
				if (!ptr.Equals(null))
				{
					wmh.AssignHandle(ptr);
				}

				setCodeBase();
				menuItemShowWarnings.Text = Translator.resTranslate("menuItemShowWarnings");

				// Gives the warning utility the menu item it updates, and shows the item only
				// while warnings are disabled.
				extraUtil.menuItemToUpdate = menuItemShowWarnings;
				menuItemShowWarnings.Visible = extraUtil.warningsDisabled();

				// Runs last, so its translated texts, including the window title, replace both the
				// designer texts and the title set above.
				translateGUI();
			}
		}

		//Adding trends folder level (since the tnd files are removed from comp main build folder)
		public TrendEditor(string _trendsFolder) : this()
		{
			// Runs after the whole base constructor, so the folder is applied to the file dialogs
			// later, by OpenFile and SaveTrend.
			strTrendsFolder = _trendsFolder;
			// With no folder argument the user picks one, starting at C:\; cancelling shows a
			// warning and leaves the folder empty.
			if(string.IsNullOrEmpty(strTrendsFolder))
			{
				folderBrowserDialogSetTrendsFolder.Description = Translator.resTranslate("SelectTrendsFolder");
				folderBrowserDialogSetTrendsFolder.SelectedPath = "C:\\";
				DialogResult result=folderBrowserDialogSetTrendsFolder.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					strTrendsFolder=folderBrowserDialogSetTrendsFolder.SelectedPath;
				}
				else
				{
					MessageBox.Show(Translator.resTranslate("LoadingTrendsWarning"));
				}
			}
		}

		//added param to support trend editor/viewer sync
		public TrendEditor(string _trendsFolder, string _callerFrameWindowHandle) : this(_trendsFolder)
		{
			// Runs only when a caller handle was passed. The file name comes from fileToEdit and
			// gets .tnd when it has no extension, so abc becomes abc.tnd; a null folder is treated
			// as empty, which leaves the name relative.
			if(_callerFrameWindowHandle != "")
			{
				callerFrameWindowHandle = Convert.ToInt32(_callerFrameWindowHandle);

				//load selected trend file
				string trendFileName = CommandLineArgs.getValueOfArg("fileToEdit");
				if(!Path.HasExtension(trendFileName))
				{
					trendFileName+=".tnd";
				}
				if(File.Exists(Path.Combine(_trendsFolder ?? "", trendFileName)))
				{
					LoadTrend(Path.Combine(_trendsFolder ?? "", trendFileName));
				}
				else
				{
					// A missing file is only logged, and the editor opens empty.
					string logstr = "LoadTrend("+Path.Combine(_trendsFolder ?? "", trendFileName);
					log(logstr);
				}

				//send encoded info back to the caller
				if(callerFrameWindowHandle != 0)
				{
					Win32.SendMessage(	callerFrameWindowHandle,
										windowMessageTrendEditReady,
										Handle.ToInt32(),
										777);
				}
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Releases the designer components and the selection dialog, and closes the log only
			// if log() opened it, because closeLog writes to the stream without checking.
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose ();
				}

				if(trendSelectDialog != null)
				{
					trendSelectDialog.Dispose();
				}

				if(logFileOpened)
				{
					closeLog();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendEditor));
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.trendCtrlPanel = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.btnTb1New = new System.Windows.Forms.ToolBarButton();
			this.btnTb2Open = new System.Windows.Forms.ToolBarButton();
			this.btnTb3Save = new System.Windows.Forms.ToolBarButton();
			this.btnTb4Print = new System.Windows.Forms.ToolBarButton();
			this.btnTb5Help = new System.Windows.Forms.ToolBarButton();
			this.btnTb6Exit = new System.Windows.Forms.ToolBarButton();
			this.btnTb7Add = new System.Windows.Forms.ToolBarButton();
			this.TbSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.btnTb7_5DeletePoint = new System.Windows.Forms.ToolBarButton();
			this.btnTb8DeleteAll = new System.Windows.Forms.ToolBarButton();
			this.TbSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.btnTbZoomIn = new System.Windows.Forms.ToolBarButton();
			this.btnTbZoomOut = new System.Windows.Forms.ToolBarButton();
			this.btnTbZoomZero = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.chckBxInfusion = new System.Windows.Forms.CheckBox();
			this.txtInfusionSec = new System.Windows.Forms.TextBox();
			this.lblSecToNorm = new System.Windows.Forms.Label();
			this.txtTrendLength = new System.Windows.Forms.TextBox();
			this.lblTrendLength1 = new System.Windows.Forms.Label();
			this.numUpDownX = new System.Windows.Forms.NumericUpDown();
			this.lblControlName = new System.Windows.Forms.Label();
			this.lblTrendLength2 = new System.Windows.Forms.Label();
			this.numUpDownY = new System.Windows.Forms.NumericUpDown();
			this.lblCurveName = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.chckBxEditEach = new System.Windows.Forms.CheckBox();
			this.btnMoveTrendUp = new System.Windows.Forms.Button();
			this.btnMoveTrendDown = new System.Windows.Forms.Button();
			this.timeUpDownX = new System.Windows.Forms.DomainUpDown();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItemShowWarnings = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemTrends = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteOne = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteAll = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItemMoveUp = new System.Windows.Forms.MenuItem();
			this.menuItemMoveDown = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemZoomIn = new System.Windows.Forms.MenuItem();
			this.menuItemZoomOut = new System.Windows.Forms.MenuItem();
			this.menuItemZoom11 = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelp2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.folderBrowserDialogSetTrendsFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.trendCtrlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
			this.SuspendLayout();
			// 
			// trendCtrlPanel
			// 
			this.trendCtrlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.trendCtrlPanel.AutoScroll = true;
			this.trendCtrlPanel.Controls.Add(this.splitter1);
			this.trendCtrlPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.trendCtrlPanel.Location = new System.Drawing.Point(0, 46);
			this.trendCtrlPanel.Name = "trendCtrlPanel";
			this.trendCtrlPanel.Size = new System.Drawing.Size(957, 408);
			this.trendCtrlPanel.TabIndex = 17;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 408);
			this.splitter1.TabIndex = 0;
			this.splitter1.TabStop = false;
			// 
			// toolBar1
			// 
			this.toolBar1.AutoSize = false;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																										this.btnTb1New,
                                                                                            this.btnTb2Open,
                                                                                            this.btnTb3Save,
                                                                                            this.btnTb4Print,
                                                                                            this.btnTb5Help,
                                                                                            this.btnTb6Exit,
                                                                                            this.btnTb7Add,
                                                                                            this.TbSeparator1,
                                                                                            this.btnTb7_5DeletePoint,
                                                                                            this.btnTb8DeleteAll,
                                                                                            this.TbSeparator2,
                                                                                            this.btnTbZoomIn,
                                                                                            this.btnTbZoomOut,
                                                                                            this.btnTbZoomZero});
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(311, 32);
			this.toolBar1.TabIndex = 1;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// btnTb1New
			// 
			this.btnTb1New.ImageIndex = 0;
			this.btnTb1New.Name = "btnTb1New";
			this.btnTb1New.ToolTipText = "New...";
			// 
			// btnTb2Open
			// 
			this.btnTb2Open.ImageIndex = 1;
			this.btnTb2Open.Name = "btnTb2Open";
			this.btnTb2Open.ToolTipText = "Open...";
			// 
			// btnTb3Save
			// 
			this.btnTb3Save.ImageIndex = 2;
			this.btnTb3Save.Name = "btnTb3Save";
			this.btnTb3Save.ToolTipText = "Save to file...";
			// 
			// btnTb4Print
			// 
			this.btnTb4Print.ImageIndex = 3;
			this.btnTb4Print.Name = "btnTb4Print";
			this.btnTb4Print.ToolTipText = "Print...";
			// 
			// btnTb5Help
			// 
			this.btnTb5Help.ImageIndex = 4;
			this.btnTb5Help.Name = "btnTb5Help";
			this.btnTb5Help.ToolTipText = "Help...";
			// 
			// btnTb6Exit
			// 
			this.btnTb6Exit.ImageIndex = 5;
			this.btnTb6Exit.Name = "btnTb6Exit";
			this.btnTb6Exit.ToolTipText = "Exit...";
			// 
			// btnTb7Add
			// 
			this.btnTb7Add.ImageIndex = 6;
			this.btnTb7Add.Name = "btnTb7Add";
			this.btnTb7Add.ToolTipText = "Trend Parameters...";
			// 
			// TbSeparator1
			// 
			this.TbSeparator1.Name = "TbSeparator1";
			this.TbSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnTb7_5DeletePoint
			// 
			this.btnTb7_5DeletePoint.Enabled = false;
			this.btnTb7_5DeletePoint.ImageIndex = 11;
			this.btnTb7_5DeletePoint.Name = "btnTb7_5DeletePoint";
			this.btnTb7_5DeletePoint.ToolTipText = "Delete selected point in trend";
			// 
			// btnTb8DeleteAll
			// 
			this.btnTb8DeleteAll.Enabled = false;
			this.btnTb8DeleteAll.ImageIndex = 12;
			this.btnTb8DeleteAll.Name = "btnTb8DeleteAll";
			this.btnTb8DeleteAll.ToolTipText = "Delete all points in selected trend";
			// 
			// TbSeparator2
			// 
			this.TbSeparator2.Name = "TbSeparator2";
			this.TbSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnTbZoomIn
			// 
			this.btnTbZoomIn.Enabled = false;
			this.btnTbZoomIn.ImageIndex = 8;
			this.btnTbZoomIn.Name = "btnTbZoomIn";
			this.btnTbZoomIn.ToolTipText = "Zoom in on selected trend";
			// 
			// btnTbZoomOut
			// 
			this.btnTbZoomOut.Enabled = false;
			this.btnTbZoomOut.ImageIndex = 9;
			this.btnTbZoomOut.Name = "btnTbZoomOut";
			this.btnTbZoomOut.ToolTipText = "Zoom out on selected trend";
			// 
			// btnTbZoomZero
			// 
			this.btnTbZoomZero.Enabled = false;
			this.btnTbZoomZero.ImageIndex = 10;
			this.btnTbZoomZero.Name = "btnTbZoomZero";
			this.btnTbZoomZero.ToolTipText = "Zoom to 1:1";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			this.imageList1.Images.SetKeyName(11, "");
			this.imageList1.Images.SetKeyName(12, "");
			// 
			// chckBxInfusion
			// 
			this.chckBxInfusion.Enabled = false;
			this.chckBxInfusion.Location = new System.Drawing.Point(708, 5);
			this.chckBxInfusion.Name = "chckBxInfusion";
			this.chckBxInfusion.Size = new System.Drawing.Size(64, 16);
			this.chckBxInfusion.TabIndex = 7;
			this.chckBxInfusion.Text = "Infusion";
			this.chckBxInfusion.CheckStateChanged += new System.EventHandler(this.chckBxInfusion_CheckStateChanged);
			// 
			// txtInfusionSec
			// 
			this.txtInfusionSec.Enabled = false;
			this.txtInfusionSec.Location = new System.Drawing.Point(708, 24);
			this.txtInfusionSec.Name = "txtInfusionSec";
			this.txtInfusionSec.Size = new System.Drawing.Size(34, 20);
			this.txtInfusionSec.TabIndex = 8;
			this.txtInfusionSec.Text = "0";
			this.txtInfusionSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInfusionSec.Visible = false;
			this.txtInfusionSec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInfusion_KeyDown);
			this.txtInfusionSec.Leave += new System.EventHandler(this.txtInfusion_Leave);
			this.txtInfusionSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInfusion_KeyPressed);
			// 
			// lblSecToNorm
			// 
			this.lblSecToNorm.Enabled = false;
			this.lblSecToNorm.Location = new System.Drawing.Point(743, 26);
			this.lblSecToNorm.Name = "lblSecToNorm";
			this.lblSecToNorm.Size = new System.Drawing.Size(112, 16);
			this.lblSecToNorm.TabIndex = 21;
			this.lblSecToNorm.Text = "seconds to normalize";
			this.lblSecToNorm.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblSecToNorm.Visible = false;
			// 
			// txtTrendLength
			// 
			this.txtTrendLength.Location = new System.Drawing.Point(868, 24);
			this.txtTrendLength.Name = "txtTrendLength";
			this.txtTrendLength.Size = new System.Drawing.Size(32, 20);
			this.txtTrendLength.TabIndex = 9;
			this.txtTrendLength.Text = "10";
			this.txtTrendLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTrendLength.TextChanged += new System.EventHandler(this.txtTrendLength_TextChanged);
			this.txtTrendLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTrendLength_KeyDown);
			this.txtTrendLength.Leave += new System.EventHandler(this.txtTrendLength_Leave);
			this.txtTrendLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTrendLength_KeyPressed);
			// 
			// lblTrendLength1
			// 
			this.lblTrendLength1.Location = new System.Drawing.Point(868, 5);
			this.lblTrendLength1.Name = "lblTrendLength1";
			this.lblTrendLength1.Size = new System.Drawing.Size(72, 16);
			this.lblTrendLength1.TabIndex = 23;
			this.lblTrendLength1.Text = "Trend scale:";
			this.lblTrendLength1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// numUpDownX
			// 
			this.numUpDownX.DecimalPlaces = 2;
			this.numUpDownX.Enabled = false;
			this.numUpDownX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numUpDownX.Increment = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 65536});
			this.numUpDownX.Location = new System.Drawing.Point(782, 1);
			this.numUpDownX.Name = "numUpDownX";
			this.numUpDownX.Size = new System.Drawing.Size(64, 23);
			this.numUpDownX.TabIndex = 24;
			this.numUpDownX.Visible = false;
			// 
			// lblControlName
			// 
			this.lblControlName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblControlName.Location = new System.Drawing.Point(359, -1);
			this.lblControlName.Name = "lblControlName";
			this.lblControlName.Size = new System.Drawing.Size(232, 17);
			this.lblControlName.TabIndex = 25;
			this.lblControlName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTrendLength2
			// 
			this.lblTrendLength2.Location = new System.Drawing.Point(900, 26);
			this.lblTrendLength2.Name = "lblTrendLength2";
			this.lblTrendLength2.Size = new System.Drawing.Size(48, 16);
			this.lblTrendLength2.TabIndex = 26;
			this.lblTrendLength2.Text = "minutes";
			this.lblTrendLength2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// numUpDownY
			// 
			this.numUpDownY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numUpDownY.Location = new System.Drawing.Point(636, 21);
			this.numUpDownY.Name = "numUpDownY";
			this.numUpDownY.Size = new System.Drawing.Size(64, 23);
			this.numUpDownY.TabIndex = 6;
			this.numUpDownY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numUpDownY.Leave += new System.EventHandler(this.numUpDownY_Leave);
			this.numUpDownY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDownY_KeyPressed);
			this.numUpDownY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numUpDownY_KeyDown);
			// 
			// lblCurveName
			// 
			this.lblCurveName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurveName.Location = new System.Drawing.Point(361, 15);
			this.lblCurveName.Name = "lblCurveName";
			this.lblCurveName.Size = new System.Drawing.Size(225, 17);
			this.lblCurveName.TabIndex = 28;
			this.lblCurveName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(588, -3);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(48, 23);
			this.lblTime.TabIndex = 29;
			this.lblTime.Text = "Time(X):";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(580, 21);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(56, 23);
			this.lblValue.TabIndex = 30;
			this.lblValue.Text = "Value(Y):";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chckBxEditEach
			// 
			this.chckBxEditEach.Checked = true;
			this.chckBxEditEach.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chckBxEditEach.Location = new System.Drawing.Point(470, 25);
			this.chckBxEditEach.Name = "chckBxEditEach";
			this.chckBxEditEach.Size = new System.Drawing.Size(101, 17);
			this.chckBxEditEach.TabIndex = 4;
			this.chckBxEditEach.Text = "Coupled";
			this.chckBxEditEach.Visible = false;
			this.chckBxEditEach.Click += new System.EventHandler(this.chckBxEditEach_Click);
			// 
			// btnMoveTrendUp
			// 
			this.btnMoveTrendUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveTrendUp.Image")));
			this.btnMoveTrendUp.Location = new System.Drawing.Point(312, 0);
			this.btnMoveTrendUp.Name = "btnMoveTrendUp";
			this.btnMoveTrendUp.Size = new System.Drawing.Size(23, 24);
			this.btnMoveTrendUp.TabIndex = 2;
			this.btnMoveTrendUp.Click += new System.EventHandler(this.btnMoveTrendUp_Click);
			// 
			// btnMoveTrendDown
			// 
			this.btnMoveTrendDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveTrendDown.Image")));
			this.btnMoveTrendDown.Location = new System.Drawing.Point(334, 0);
			this.btnMoveTrendDown.Name = "btnMoveTrendDown";
			this.btnMoveTrendDown.Size = new System.Drawing.Size(23, 24);
			this.btnMoveTrendDown.TabIndex = 3;
			this.btnMoveTrendDown.Click += new System.EventHandler(this.btnMoveTrendDown_Click);
			// 
			// timeUpDownX
			// 
			this.timeUpDownX.Enabled = false;
			this.timeUpDownX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.timeUpDownX.Location = new System.Drawing.Point(636, 0);
			this.timeUpDownX.Name = "timeUpDownX";
			this.timeUpDownX.Size = new System.Drawing.Size(64, 22);
			this.timeUpDownX.TabIndex = 5;
			this.timeUpDownX.Text = "0:00";
			this.timeUpDownX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.timeUpDownX.Wrap = true;
			this.timeUpDownX.SelectedItemChanged += new System.EventHandler(this.timeUpDownXSelectedItemChanged);
			this.timeUpDownX.Leave += new System.EventHandler(this.timeUpDownX_Leave);
			this.timeUpDownX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.timeUpDownXKeyPressed);
			this.timeUpDownX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeUpDownX_KeyDown);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.menuItemFile,
                                                                                      this.menuItemEdit,
                                                                                      this.menuItemView,
                                                                                      this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemNew,
                                                                                         this.menuItemOpen,
                                                                                         this.menuItemSave,
                                                                                         this.menuItemPrint,
                                                                                         this.menuItemShowWarnings,
                                                                                         this.menuItem4,
                                                                                         this.menuItemExit});
			this.menuItemFile.Text = "File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Index = 0;
			this.menuItemNew.Text = "New...";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.Index = 1;
			this.menuItemOpen.Text = "Open...";
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItemSave
			// 
			this.menuItemSave.Index = 2;
			this.menuItemSave.Text = "Save...";
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Index = 3;
			this.menuItemPrint.Text = "Print...";
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItemShowWarnings
			// 
			this.menuItemShowWarnings.Index = 4;
			this.menuItemShowWarnings.Text = "Enable warnings";
			this.menuItemShowWarnings.Click += new System.EventHandler(this.menuItemShowWarnings_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 6;
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemTrends,
                                                                                         this.menuItem7,
                                                                                         this.menuItemDeleteOne,
                                                                                         this.menuItemDeleteAll,
                                                                                         this.menuItem12,
                                                                                         this.menuItemMoveUp,
                                                                                         this.menuItemMoveDown});
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemTrends
			// 
			this.menuItemTrends.Index = 0;
			this.menuItemTrends.Text = "Trend Parameters...";
			this.menuItemTrends.Click += new System.EventHandler(this.menuItemTrends_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuItemDeleteOne
			// 
			this.menuItemDeleteOne.Enabled = false;
			this.menuItemDeleteOne.Index = 2;
			this.menuItemDeleteOne.Text = "Delete point";
			this.menuItemDeleteOne.Click += new System.EventHandler(this.menuItemDeleteOne_Click);
			// 
			// menuItemDeleteAll
			// 
			this.menuItemDeleteAll.Enabled = false;
			this.menuItemDeleteAll.Index = 3;
			this.menuItemDeleteAll.Text = "Delete all points";
			this.menuItemDeleteAll.Click += new System.EventHandler(this.menuItemDeleteAll_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 4;
			this.menuItem12.Text = "-";
			// 
			// menuItemMoveUp
			// 
			this.menuItemMoveUp.Enabled = false;
			this.menuItemMoveUp.Index = 5;
			this.menuItemMoveUp.Text = "Move up";
			this.menuItemMoveUp.Click += new System.EventHandler(this.menuItemMoveUp_Click);
			// 
			// menuItemMoveDown
			// 
			this.menuItemMoveDown.Enabled = false;
			this.menuItemMoveDown.Index = 6;
			this.menuItemMoveDown.Text = "Move down";
			this.menuItemMoveDown.Click += new System.EventHandler(this.menuItemMoveDown_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 2;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemZoomIn,
                                                                                         this.menuItemZoomOut,
                                                                                         this.menuItemZoom11});
			this.menuItemView.Text = "View";
			// 
			// menuItemZoomIn
			// 
			this.menuItemZoomIn.Enabled = false;
			this.menuItemZoomIn.Index = 0;
			this.menuItemZoomIn.Text = "Zoom in";
			this.menuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
			// 
			// menuItemZoomOut
			// 
			this.menuItemZoomOut.Enabled = false;
			this.menuItemZoomOut.Index = 1;
			this.menuItemZoomOut.Text = "Zoom out";
			this.menuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
			// 
			// menuItemZoom11
			// 
			this.menuItemZoom11.Enabled = false;
			this.menuItemZoom11.Index = 2;
			this.menuItemZoom11.Text = "Zoom to 1:1";
			this.menuItemZoom11.Click += new System.EventHandler(this.menuItemZoom11_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 3;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHelp2,
                                                                                         this.menuItem3,
                                                                                         this.menuItemAbout});
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemHelp2
			// 
			this.menuItemHelp2.Index = 0;
			this.menuItemHelp2.Text = "Show Help";
			this.menuItemHelp2.Click += new System.EventHandler(this.menuItemHelp2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 2;
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// TrendEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(957, 455);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.btnMoveTrendDown);
			this.Controls.Add(this.btnMoveTrendUp);
			this.Controls.Add(this.chckBxEditEach);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblCurveName);
			this.Controls.Add(this.numUpDownY);
			this.Controls.Add(this.lblTrendLength2);
			this.Controls.Add(this.lblControlName);
			this.Controls.Add(this.txtTrendLength);
			this.Controls.Add(this.txtInfusionSec);
			this.Controls.Add(this.lblTrendLength1);
			this.Controls.Add(this.lblSecToNorm);
			this.Controls.Add(this.chckBxInfusion);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.trendCtrlPanel);
			this.Controls.Add(this.timeUpDownX);
			this.Controls.Add(this.numUpDownX);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "TrendEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Trend Editor - New Trend";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TrendEditor_Closing);
			this.Resize += new System.EventHandler(this.TrendEditor_Resize);
			this.trendCtrlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Arguments go into CommandLineArgs first, because the constructors and later handlers
		/// query it statically.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			//Copy the command-line arguments into the CommandLineArgs
			//This class can be accessed later to check for command-line params
			new CommandLineArgs(args);
			String trendsFolder = "";
			trendsFolder = CommandLineArgs.getValueOfArg("trendsFolder");

			//Trend editor specific
			String newDialog = "";
			newDialog = CommandLineArgs.getValueOfArg("newDialog");

			String runInViewerMode = "";
			runInViewerMode = CommandLineArgs.getValueOfArg("trendViewer");
			String callerWindow = "";
			callerWindow = CommandLineArgs.getValueOfArg("callerFrameHandle");

			//To either handle trend editor or viewer from the same project file, a static var
			//indicates what our true purpose with opening the app is.
			String newTrendFileName = "";
			newTrendFileName = CommandLineArgs.getValueOfArg("fileToEdit");

			// editorMode must be set before constructing TrendViewer, because the constructor
			// chain reads it; the return leaves Main as soon as the viewer's message loop ends.
			if(runInViewerMode == "1")
			{ 
				editorMode=false;
				Application.Run(new TrendViewer());
				return;	//Don't cause problem for application when exiting by returning here and not down in the final else-block
			}
			else  //Provide trend editor functionality
			{
				editorMode=true;//Not really needed, cause this is default, but to counter the risk of changing it accidentally...

				// With a file to edit, the three-argument constructor loads it and notifies the
				// caller itself.
				if(!string.IsNullOrEmpty(newTrendFileName))	//The caller sends param to decide. No need to open selector class.
				{
					Application.Run(new TrendEditor(trendsFolder, callerWindow));
				}
				else  //user manually opened trendeditor.exe
				{	
					// Without a file, the selection dialog is shown modeless in New mode over an
					// editor that is disabled once shown; DisplaySelectedParameters and OpenFile
					// re-enable the form.
					TrendEditor trendEditObj = new TrendEditor(trendsFolder);
					trendEditObj.trendSelectDialog.DialogMode=TrendDialogMode.New;
					trendEditObj.trendSelectDialog.Reset(true);
					trendEditObj.trendSelectDialog.Show();
					trendEditObj.Shown += delegate { trendEditObj.Enabled = false; }; // Mono: a form disabled before it is shown never takes input again

					//Encode the id of this frame file, so that it is distinguishable within the caller
					if(!string.IsNullOrEmpty(callerWindow))
					{
						// Notifies the caller with the same message and values as the
						// three-argument constructor.
						Win32.SendMessage(	Convert.ToInt32(callerWindow),
											windowMessageTrendEditReady ,
											trendEditObj.Handle.ToInt32(),
											777);
					}

					Application.Run(trendEditObj);
				}
			}
		}

		#region Logging

		/// <summary>
		/// Creates the log on first use in the current directory, named log_ followed by year,
		/// month, day, hour and minute without zero padding. Each message is followed by a blank
		/// line and flushed at once; any exception is printed to the console and not rethrown.
		/// </summary>
		public void log(string message)
		{
			//Open file if it is already closed
		    try
		    {
				if(!logFileOpened)
				{
					logFile = File.CreateText("./log_" 
						+ DateTime.Now.Year+"-"
						+ DateTime.Now.Month+"-"
						+ DateTime.Now.Day+"_"
						+ DateTime.Now.Hour+"-"
						+ DateTime.Now.Minute+".txt"
						);


					logFileOpened = true;
				}

				logFile.WriteLine(message);
		
				//line break
				logFile.WriteLine("");

				logFile.Flush();
		    }
		    catch (Exception ex)
		    {
		       System.Console.WriteLine("Log file has closed unexpectedly. Exception trace: " + ex.ToString());
		    }
		}

		/// <summary>
		/// Writes a final blank line and flushes before closing; clearing logFileOpened makes the
		/// next log call open a new file.
		/// </summary>
		public void closeLog()
		{
			//line break
			logFile.WriteLine("");
			logFile.Flush();
			logFileOpened = false;

			try
			{
				logFile.Close();
			}
			catch (Exception e)
			{
				e.ToString();
			}			
		}

		#endregion logging

		#region Private methods

		/// <summary>
		/// Enables or disables the length, infusion, value and time fields. The value and time
		/// fields stay disabled while no curve is selected. Disabling also zeroes the value
		/// spinner's minimum, value and increment, so old bounds do not carry over.
		/// </summary>
		private void EnableToolbarFields(bool val)
		{
			numUpDownY.Enabled = val;
			txtTrendLength.Enabled = val;
			chckBxInfusion.Enabled = val;
			timeUpDownX.Enabled = val;

			if(!val || selectedCurve == null)
			{
				numUpDownY.Enabled = false;
				timeUpDownX.Enabled = false;
				chckBxEditEach.Visible = false;

				numUpDownY.Minimum = new decimal(0.0);
				numUpDownY.Value = new decimal(0.0);
				numUpDownY.Increment = new decimal(0.0);
				numUpDownX.Value = new decimal(0.0);
				numUpDownX.Increment = new decimal(0.1);
			}
		}

		//used to init the list of all the trend ids
		private void initAllTrendIDs()
		{
			string tempId = "";
			string tempName = "";
			int trendCount = iniParams.NumOfTrends;

			// Section indexes run from 0 to NumOfTrends-1 and are stored as strings keyed by trend
			// name; a missing name becomes Unknown name, and SortedList.Add throws
			// ArgumentException when two trends share a name.
			for (int i = 0; i < trendCount; i++)
			{
				tempId = Convert.ToString(i);
				tempName = iniParams.ReadTrendValue(tempId, "name", "Unknown name");
				allTrendIDs.Add(tempName, tempId);
			}
		}

		/// <summary>
		/// Shortcut for a control without an absolute scale.
		/// </summary>
		protected void AddTrend(string id)
		{
			AddTrend(id, false);
		}

		//Add a TrendControl to the panel.
		protected void AddTrend(string id, bool absScale)
		{
			// The first trend added in editor mode switches the toolbar fields back on.
			if (displayedTrendsList.Count == 0 && editorMode)
			{
				EnableToolbarFields(true);
			}

			int tempTrendWindowLength;

			// Falls back to 10 minutes when the box is non-numeric, zero or negative, e.g. -5
			// gives 10.
			try
			{
				tempTrendWindowLength = Convert.ToInt32(txtTrendLength.Text);
			}
			catch (Exception)
			{
				tempTrendWindowLength = 10;    //in case the contents of the box is invalid.  Return to 10
			}
			if (tempTrendWindowLength <= 0)
			{
				tempTrendWindowLength = 10;
			}
			//Create the TrendControl object
			TrendControl tempTrendControl = new TrendControl(this, iniParams, id, tempTrendWindowLength, editorMode, absScale);
			//Give the control a parent
			tempTrendControl.Parent = trendCtrlPanel;

			//Give the control a handler for the TrendChange event
			tempTrendControl.TrendChange += new TrendControl.TrendChangeHandler(this.SetChange);
			//PointSelected handler, handles events whenever an embedded curve is selected or resized
			tempTrendControl.PointSelected +=new TrendControl.SetSelectedHandler(this.SetSelected);

			//Forcing a -100 to be displayed on the Y-axis ensures that all displays will be the same width, regardless of whether
			//their data is positive or negative
			tempTrendControl.GraphPane.YAxis.LongestYLabel = strLongestYLabel;

			displayedTrendsList.Add(tempTrendControl);

			// Adding marks the trends as changed; LoadTrend clears the flag again after building
			// all its controls.
			trends_changed = true;
		}


		//Asks to save pending changes, then clears all displayed trends
		protected bool Reset()
		{
			// Returns false, with nothing cleared, only when the user cancels the save prompt; Yes
			// saves first and No discards the changes. Every caller continues only on true.
			if (trends_changed && editorMode)
			{
				String str = Translator.resTranslate("SaveChanges"); //"Save changes in trend editor";
				String caption = Translator.resTranslate("TrendEditor"); 
				MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
				DialogResult result;
				result = MessageBox.Show(this, str, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					SaveTrend();
				}
				else if (result == DialogResult.Cancel)
				{
					return false;
				}
			}
			// Removes from the end so the remaining indexes stay valid while the list shrinks.
			for (int i = displayedTrendsList.Count - 1; i >= 0; i--)
			{
				displayedTrendsList.Remove(i);
			}
			trendSelectDialog.Reset(true);
			selectedCurve = null;
			selectedTrendControl = null;

			EnableToolbarFields(false);
			// Clearing the selection also lays out the controls again, through TrendEditor_Resize.
			SetSelected(null, null);

			// Restores the 10-minute default; this marks the trends as changed, and the flag is
			// cleared again below.
			SetTimeRange(10);
			txtTrendLength.Text = "10";
			chckBxInfusion.Checked = false;
			txtInfusionSec.Text = "0";
			txtInfusionSec.Enabled = false;
			lblControlName.Text = "";
			lblCurveName.Text = "";
			trendName = "Default";
			this.Text = frameText + " - " + trendName;
			trends_changed = false;
			lastOpenFile = "";
			return true;
		}

		//Method to update the numUpDown controls whenever a different TrendControl is selected
		private void UpdateNumUpDown()
		{
			// Viewer mode has no editable spinners.
			if (!editorMode)
			{
				return;
			}

			decimal t = new decimal(0.0);

			// The point's Y is read before the bounds below change and written back after them, so
			// the new range is in place when the value is set.
			if (selectedCurve != null && selectedCurve.SelectedIndex > 0)
			{
				//If we changed a point recently, store it in t. Else it will cause redundant gui events.
				t = Convert.ToDecimal(selectedCurve.Y[selectedCurve.SelectedIndex]); 
			}
			else
			{
				numUpDownX.Value = new decimal(0.0);
			}

			numUpDownX.Minimum = Convert.ToDecimal(selectedTrendControl.GraphPane.XAxis.Min);
			// Axis limits are in minutes; times are kept in whole seconds, rounded to the nearest,
			// e.g. a Max of 10 gives 600 and a Min of 0.51 gives 31.
			timeXValueMin = (int)(selectedTrendControl.GraphPane.XAxis.Min * 60 + 0.5);
			numUpDownX.Maximum = Convert.ToDecimal(selectedTrendControl.GraphPane.XAxis.Max);
			timeXValueMax = (int)(selectedTrendControl.GraphPane.XAxis.Max * 60 + 0.5);
			numUpDownY.Minimum = Convert.ToDecimal(selectedTrendControl.RelMin);
			numUpDownY.Maximum = Convert.ToDecimal(selectedTrendControl.RelMax);
			numUpDownY.Value = numUpDownY.Minimum;
			numUpDownY.Increment = selectedTrendControl.IncrementY;

			// Increments below 1 show one decimal place, others none.
			if (selectedTrendControl.IncrementY < new decimal(1.0))
			{
				numUpDownY.DecimalPlaces = 1;
			}
			else
			{
				numUpDownY.DecimalPlaces = 0;
			}
			
			//If there is a point selected, activate the numUpDown controls
			if(selectedCurve != null && selectedCurve.SelectedIndex > 0)
			{
				numUpDownX.Value = Convert.ToDecimal(selectedCurve.X[selectedCurve.SelectedIndex]);
				timeXValue = selectedCurve.X[selectedCurve.SelectedIndex]*60;
				this.setTimeXValue();

				numUpDownY.Value = t;

				numUpDownX.Enabled = true;
				timeUpDownX.Enabled = true;
				numUpDownY.Enabled = true;
				numUpDownY.Focus();
			}
			else
			{
				//If no point is selected, leave the numUpDown disabled
				numUpDownX.Enabled = false;
				timeUpDownX.Enabled = false;
				numUpDownY.Enabled = false;
			}
		}


		//This signals a trend has been selected, but it doesn't say anything about the status of its embedded curves.
		private void SetSelectedTrend(TrendControl newTC)
		{
			// Only when the control changes, the new control gets a dark blue axis background and
			// the previous one goes back to black; the spinners and buttons are refreshed on every
			// call.
			if (selectedTrendControl != newTC)
			{
				if (selectedTrendControl != null)
				{
					selectedTrendControl.GraphPane.AxisBackColor = Color.Black;
				}

				selectedTrendControl = newTC;
				selectedTrendControl.GraphPane.AxisBackColor = Color.DarkBlue;
				selectedTrendControl.Invalidate();
				lblControlName.Text = newTC.GraphPane.Title;

				//The following enabels/disables the "Coupled" option for trends with more than 1 curve. 
				if (selectedTrendControl.NCurves > 1)
				{
					// The Coupled box shows the inverse of EditEach and is offered only for
					// controls with more than one curve.
					chckBxEditEach.Checked = !selectedTrendControl.EditEach;
					chckBxEditEach.Visible = true;
				}
				else
				{
					chckBxEditEach.Visible = false;
				}
			}

			UpdateNumUpDown();
			
			this.ConsiderEnableTrendButtons();
		}

		//Selects a trend together with one of its curves
		private void SetSelectedTrend(TrendControl newTC, CurveItem newCI)
		{
			// On a new curve the old one is deselected and the new one marked; if the curve is
			// unchanged but its point moved, the spinners are refreshed here and again in
			// SetSelectedTrend.
			if (selectedCurve != newCI)
			{
				if (selectedCurve != null)
				{
					selectedCurve.Selected = false;
				}
				if (selectedTrendControl != null)
				{
					selectedTrendControl.Invalidate();
				}

				selectedCurve = newCI;
				selectedCurve.Selected = true;
				lblCurveName.Text = selectedCurve.Label;
			}
			else
			{
				UpdateNumUpDown();
			}
			SetSelectedTrend(newTC);
		}

		//Called by the PointSelected event fired whenever a different control/curve is selected
		private void SetSelected(TrendControl sender, CurveItem curve)
		{
			// Covers three cases coming from the PointSelected event and from internal callers: a
			// trend with a curve, a trend alone, or neither; a curve without a trend changes only
			// the layout.
			if (sender != null && curve != null) //trend + curve selected
			{
				this.SetSelectedTrend(sender, curve);
			}
			else if (sender != null && curve == null)//trend selected (no curve)
			{
				lblCurveName.Text = ""; //Clear the curve (previously) selected label text.
				if (selectedCurve != null)
				{
					selectedCurve.Selected = false; //Deselect old curve.
					selectedCurve = null; //Nullify old curve.
				}
				this.SetSelectedTrend(sender);
			}
			else if (sender == null && curve == null) //general remove trend/curve selection.
			{
				if (selectedTrendControl != null)
				{
					selectedTrendControl = null;
				}
				lblControlName.Text = "";

				if (selectedCurve != null)
				{
					selectedCurve.Selected = false;
					selectedCurve = null;
				}
				lblCurveName.Text = "";
			}

			// Lays out the controls again after every selection change.
			TrendEditor_Resize(null, null);
		}
		

		/// <summary>
		/// Called from a control's TrendChange event after a point is dragged. It marks the trends
		/// as changed, adds * to the title and copies the point into the spinners, reading
		/// selectedCurve, which must already hold the dragged point.
		/// </summary>
		private void SetChange(double x, double y)
		{
			if (editorMode)
			{
				EnableToolbarFields(true);
			}
			trends_changed = true;
			this.Text = frameText + " - " + trendName + "*";

			//Set NO event triggered when a point in the trend is changed via drag/drop:
			numUpDownX.ValueChanged -= numUpDownXHandler;
			// Each handler is detached around its assignment, so copying the dragged value does
			// not run the edit handlers and write the value back into the curves.
			numUpDownX.Value = Convert.ToDecimal(selectedCurve.X[selectedCurve.SelectedIndex]);
			numUpDownX.ValueChanged += numUpDownXHandler;
			timeXValue = selectedCurve.X[selectedCurve.SelectedIndex]*60;
			this.setTimeXValue();

			numUpDownY.ValueChanged -= numUpDownYHandler;
			numUpDownY.Value = Convert.ToDecimal(selectedCurve.Y[selectedCurve.SelectedIndex]);
			numUpDownY.ValueChanged += numUpDownYHandler;
			numUpDownY.Focus();
		}

		/// <summary>
		/// Passes the length in minutes to every control. When a point after the first is selected,
		/// it also resets the time bounds to 0..minutes, e.g. 15 minutes allows up to 900 seconds.
		/// It always marks the trends as changed.
		/// </summary>
		private void SetTimeRange(int minutes)
		{
			trendWindowLength = minutes;

			foreach (TrendControl control in displayedTrendsList)
			{
				control.SetTimeRange(minutes);
				control.Invalidate();
			}
			if (selectedCurve != null && selectedCurve.Selected && selectedCurve.SelectedIndex > 0)
			{
				numUpDownX.ValueChanged -= numUpDownXHandler;
				numUpDownX.Minimum = Convert.ToDecimal(0);
				numUpDownX.Maximum = Convert.ToDecimal(minutes);
				numUpDownX.ValueChanged += numUpDownXHandler;

				timeXValueMin = 0;
				timeXValueMax = minutes * 60;
				this.setTimeXValue();
			}			
			trends_changed = true;
		}

		//Find a curve in the parameter file by its name:
		private bool FindCurveInParams(string curveNameToFind, 
			ref string strTrendId,
			ref string curveId)
		{			
			// Scans trend sections 0..allTrendIDs.Count-1, and in each the savename of every
			// curve, returning the first match; on success strTrendId and curveId hold the section
			// and curve index, e.g. a name in curve 1 of trend 4 gives 4 and 1.
			int numberOfCurves = 1;
			string strCurveName;
			string tempId = "";

			for (int i = 0; i < allTrendIDs.Count; i++)
			{
				tempId = Convert.ToString(i);

				//The id (the .ini file section number) is assigned to the same i in initAllTrendIDs()	
				numberOfCurves = Convert.ToInt32(iniParams.ReadTrendValue(tempId, "numberofcurves", "1"));
				strCurveName = "";

				for (int j = 0; j < numberOfCurves; j++)
				{
					curveId = Convert.ToString(j);
					strCurveName = iniParams.ReadCurveValue(tempId, curveId, "savename", "");
					if (strCurveName.Equals(curveNameToFind))
					{
						Console.WriteLine("TrendEditor.FindCurveInParams(): " + curveNameToFind + " is located in curve " + curveId 
							+ ", trend " + tempId);
						strTrendId = tempId;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Parses values separated by semicolons or line breaks, always with '.' as the decimal
		/// separator. A trailing ; is added so the empty last split entry can be dropped, e.g.
		/// 1.5;2 becomes 1.5;2; and then [1.5, 2].
		/// </summary>
		private double[] StringToDoubleArray(string str)
		{
			if (!str.EndsWith(";"))
			{
				str += ";";
			}

			//Decimal separator at Japanese system is ",", which also causes Convert.ToDouble(".") to crash!
			//Add NumberFormatInfo with '.' as decimal separator to use locale independent decimal separator == '.'.
			 NumberFormatInfo numFormatInfo = new NumberFormatInfo();
			 numFormatInfo.NumberDecimalSeparator = ".";

			char[] delimeter = {';', '\n', '\r'};
			string[] strList = str.Split(delimeter);
			double[] retList = new double[strList.Length - 1];
			for (int i = 0; i < strList.Length - 1; i++)
			{
				retList[i] = Convert.ToDouble(strList[i], numFormatInfo);
			}
			return retList;
		}

		private void OpenFile()
		{
			// Re-enables and raises the form when the modeless selection dialog left it disabled.
			if(!this.Enabled)
			{
				this.Enabled=true;
				this.BringToFront();
			}
			openFileDialog1.Filter = Translator.resTranslate("Trend file")+" (*.tnd)|*.tnd|"+
				Translator.resTranslate("All files")+" (*.*)|*.*";
			openFileDialog1.Title = Translator.resTranslate("Open trend file");
			if (strTrendsFolder != "")
			{
				openFileDialog1.InitialDirectory = strTrendsFolder;
			}
			// Only an existing file confirmed with OK is loaded. The selection dialog is cleared
			// first so that LoadTrend can tick just the loaded trends, and afterwards the file
			// name is checked against the Windows-1252 character set.
			if (openFileDialog1.ShowDialog() == DialogResult.OK && File.Exists(openFileDialog1.FileName))
			{				
				trendSelectDialog.Reset(false);
				LoadTrend(openFileDialog1.FileName);

				//Added windows 1252 char table verification.
				FileInfo filename = new FileInfo(openFileDialog1.FileName);
				extraUtil.isAscii(filename.Name, (IWin32Window) this);
			}
		}

		/// <summary>
		/// Set by LoadTrend from the file extension and cleared by New; while it is true, SaveTrend
		/// encrypts and adds .cy8.
		/// </summary>
		public bool isEncrypted = false;

		/// <summary>
		/// Reads a trend file line by line. The first line is skipped and the file name becomes the
		/// trend name; each keyword line is followed by one value line, and any other line is a
		/// curve savename followed by an X line and a Y line. Displayed trends are not cleared
		/// here, so callers run Reset first.
		/// </summary>
		private void LoadTrend(string pathAndName)
		{
			lastOpenFile = pathAndName;
			if (File.Exists(pathAndName))
			{
				StreamReader s;
				// A .cy8 file is decrypted whole into memory in 256-byte chunks and then read from
				// there; a failed final checksum throws ApplicationException.
				if (Path.GetExtension(pathAndName) == ENCRYPTION_EXT)
				{
					isEncrypted = true;
					MemoryStream ms1 = new MemoryStream();
					using (FileStream fin = File.OpenRead(pathAndName))
					{
						using (Crypt crin = new Crypt(fin, Simbox.Crypt.Direction.Decrypt))
						{
							byte[] buffer = new byte[256];
							int idx = 0;
							do
							{
								idx = crin.Read(buffer,0,256);
								if(idx > 0)
								ms1.Write(buffer, 0, idx);
							} while (idx > 0);
							if(!crin.FlushFinal())
							{
								throw new ApplicationException("Bad checksum");
							}
						}
					}
					// Rewinds the memory copy so reading starts at its first byte.
					ms1.Seek(0, SeekOrigin.Begin);
					s = new StreamReader(ms1);
				}
				else
				{
					isEncrypted = false;
					s = new StreamReader(pathAndName);
				}

				//The version is written to the file, currently as a number like 3.0.

				//In Japanese the decimal separator is ',' in some places and '.' in others,
				//making Convert.ToDouble(".") crash. 
				 NumberFormatInfo numFormatInfo = new NumberFormatInfo();
				numFormatInfo.NumberDecimalSeparator = ".";

				string lineRead = "";
				string curveId = "";
				string trendId = "";

				trendName = Path.GetFileName(pathAndName);
				s.ReadLine(); // Should be "TrendName"

				while  ((lineRead = s.ReadLine()) != null)
				{
					if (lineRead.Equals("Version") || lineRead.Equals("TrendLength") || lineRead.Equals("Infusion") ||
						lineRead.Equals("NormalizeTime") || lineRead.Equals("EditEach") || lineRead.Equals("EditBothCurves") ||
						lineRead.Equals("true") || lineRead.Equals("false"))
					{
						// The version is parsed only to report text that cannot be read as a
						// number; its value is not used further.
						if (lineRead.Equals("Version"))
						{
							string versionKey = s.ReadLine();
							double version;
							try //allow europe to convert #.##
							{
								version = Convert.ToDouble(versionKey, numFormatInfo);
							}
							catch (Exception docNotVersioned)
							{
								MessageBox.Show(Translator.resTranslate("ErrorVersionParsing")+" :" + Environment.NewLine + docNotVersioned.Message);
							}
						}

						if (lineRead.Equals("TrendLength"))
						{
							// TrendLength must be an integer; it fills the box and is applied to
							// every displayed control.
							txtTrendLength.Text = s.ReadLine();
							SetTimeRange(Convert.ToInt32(txtTrendLength.Text));
						}

						if (lineRead.Equals("Infusion"))
						{
							string strInfusion = s.ReadLine();
							if (strInfusion.Equals("true"))
							{
								chckBxInfusion.Checked = true;
								txtInfusionSec.Enabled = true;
							}
						}
						if (lineRead.Equals("NormalizeTime"))
						{
							string strNormTime = s.ReadLine();
							txtInfusionSec.Text = strNormTime;
						}

						if (lineRead.Equals("EditEach"))
						{
							// EditEach and EditBothCurves apply to the most recently added
							// control, so in the file they must follow that trend's curve lines.
							bool edit=Convert.ToBoolean(s.ReadLine());
							displayedTrendsList[displayedTrendsList.Count - 1].EditEach = edit;
						}
						if (lineRead.Equals("EditBothCurves"))
						{
							bool edit=Convert.ToBoolean(s.ReadLine());
							TrendControl tempTC = displayedTrendsList[displayedTrendsList.Count - 1];
							tempTC.EditEach = edit;
						}
					}
					else //This must be an individual trend
					{
						// A control already showing this trend receives the curve; otherwise a new
						// control is added at the end, so each trend gets one control however many
						// of its curves appear.
						int tempTrendControl = -1;
						if (FindCurveInParams(lineRead, ref trendId, ref curveId) == true)
						{
							bool trendExists = false;
							//Check the list of all loaded trend curves. If the curve is already loaded we want to
							//proceed and load the next tnd value(s).
							int k=0;
							for ( ; k <= displayedTrendsList.Count - 1; k++)
							{
								if (trendId.Equals(displayedTrendsList[k].ID))
								{
									Console.WriteLine("TrendEditor.LoadTrend(): " +
										"Trend " + displayedTrendsList[k].ID + " is already displayed");
									tempTrendControl = k;
									trendExists = true;
									break;
								}
							}
							//If the trend is not previously loaded:
							//append it, set tempTrendControl to new curve we've appended.
							if (!trendExists)
							{
								AddTrend(trendId);
								tempTrendControl = displayedTrendsList.Count - 1;
							}

							int curveIdParse = Convert.ToInt32(curveId);
							int tempTrendControlParse = Convert.ToInt32(tempTrendControl);

							try
							{
								// Both value lines are read before parsing, so a parse error still
								// moves past them; the error is shown with the display, trend and
								// curve ids, and loading goes on.
								string TrendTmpStrOne = s.ReadLine();
								string TrendTmpStrTwo = s.ReadLine();
								displayedTrendsList[tempTrendControlParse].PushDataIntoCurve(curveIdParse, 
									StringToDoubleArray(TrendTmpStrOne), StringToDoubleArray(TrendTmpStrTwo));
								displayedTrendsList[tempTrendControlParse].Invalidate();
							}
							catch (Exception e)
							{
								MessageBox.Show(Translator.resTranslate("ErrorPopulatingCurves")+
									Environment.NewLine + 
									"Display id:" + Convert.ToString(tempTrendControlParse) + Environment.NewLine +
									"Trend id: " + trendId + Environment.NewLine +
									"Curve id: " + curveId + Environment.NewLine + e.StackTrace);
							}
						}
					}
				}

				//Activate trend selection checkboxes (parameter names) in the select dialog
				for(int i = 0; i < displayedTrendsList.Count;i++)
				{
					// Ticks the selection dialog's box for each loaded trend, finding the box from
					// the trend id and comparing the trend's title with the box text.
					int tID = Convert.ToInt32(displayedTrendsList[i].ID);
					int index = trendSelectDialog.GroupBoxIdFromTrendId(tID);
					CheckBox ctrl;
					ctrl=(CheckBox)trendSelectDialog.ParameterGroupBox.Controls[index];

					String CtrlText=displayedTrendsList[i].GraphPane.Title;

					if(CtrlText.Equals(ctrl.Text))
					{
						ctrl.Checked = true;
					}
					else
					{
						ctrl.Checked = false;
					}
				}						

				s.Close();
			}
			// Loading sets the title and clears the changed flag, then lays out the controls.
			this.Text = frameText +" - "+ trendName;
			trends_changed = false;

			//Initial resize when trend dialog is (1st) displayed, plus whenever trends are added/removed.
			this.TrendEditor_Resize(null, null);
		}

		/// <summary>
		/// Asks for a file, then writes the trend name, version 3.0, the length, the optional
		/// infusion and normalize-time pairs and each displayed control's own text in list order;
		/// all of it goes to memory first and then to disk.
		/// </summary>
		private void SaveTrend()
		{
			if(strTrendsFolder != null && !strTrendsFolder.Equals(""))
			{
				saveFileDialog1.InitialDirectory = strTrendsFolder;
			}
			saveFileDialog1.Filter = Translator.resTranslate("Trend file")+" (*.tnd)|*.tnd|"+
				Translator.resTranslate("All files")+" (*.*)|*.*";
			saveFileDialog1.Title = Translator.resTranslate("Save trend file");
			//Preselect the loaded (or last saved) filename:
			if(lastOpenFile != "")
			{
				// Preselects only the file-name part of the last opened or saved path.
				saveFileDialog1.FileName = lastOpenFile.Substring(lastOpenFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			}
			DialogResult result = saveFileDialog1.ShowDialog();
			if (saveFileDialog1.FileName != "" && result == DialogResult.OK)
			{
				//Windows 1252 char table verification on new trend file save.
				FileInfo file = new FileInfo(saveFileDialog1.FileName);
				// A name that fails the Windows-1252 check reopens the save dialog through a
				// recursive call, and this call ends.
				if(!extraUtil.isAscii(file.Name, (IWin32Window) this, true, true))
				{
					SaveTrend();
					return;
				}

				//in case the user removes the extension, append it
				string filenameAndPath = saveFileDialog1.FileName;
				// A loaded encrypted trend stays encrypted: .cy8 is added when missing, so heart
				// becomes heart.cy8, and the trend name drops that extension, while a plain file
				// keeps its full file name as the trend name.
				if (isEncrypted && !filenameAndPath.EndsWith(ENCRYPTION_EXT))
				{
					filenameAndPath += ENCRYPTION_EXT;
				}

				string filename = Path.GetFileName(filenameAndPath);
				if (filename.EndsWith(ENCRYPTION_EXT))
				{
					trendName = Path.GetFileNameWithoutExtension(filename);
				}
				else
				{
					trendName = filename;
				}

				// Will not overwrite a read-only file; it shows an error and returns with the
				// changed flag still set.
				if(File.Exists(filenameAndPath))
				{
					//Saving fails if one is trying to overwrite an existing tnd file which has read only attributes
					if ( (File.GetAttributes(filenameAndPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly )
					{
						MessageBox.Show(this, Translator.resTranslate("FileReadOnly"), Translator.resTranslate("FileSaveError"));
						return;
					}
				}

				lastOpenFile = filename;

				this.Text = frameText +" - "+ trendName;

				MemoryStream io = new MemoryStream();
				StreamWriter s = new StreamWriter(io);

				s.WriteLine(trendName);

				s.WriteLine("Version");
				s.WriteLine("3.0");

				s.WriteLine("TrendLength");
				s.WriteLine(txtTrendLength.Text);
				if (chckBxInfusion.Checked)
				{
					s.WriteLine("Infusion");
					s.WriteLine("true");
				}
				// NormalizeTime is written whenever the seconds box is enabled; LoadTrend, Reset
				// and the infusion check box keep that in step with the infusion setting.
				if (txtInfusionSec.Enabled)
				{
					s.WriteLine("NormalizeTime");
					s.WriteLine((txtInfusionSec.Text));
				}
				foreach (TrendControl tempControl in displayedTrendsList)
				{
					s.Write(tempControl.Save());
				}
				s.Flush();
				trends_changed = false;

				//Commit file to disk:
				io.Seek(0, System.IO.SeekOrigin.Begin);
				
				// File.Create truncates any existing file. The memory copy is streamed in 256-byte
				// chunks, through the encryptor when isEncrypted, and the encryptor's final flush
				// must succeed or ApplicationException is thrown.
				using (FileStream fout = System.IO.File.Create(filenameAndPath))
				{
					byte[] buffer = new byte[256];
					int idx = 0;
					
					if (isEncrypted)
					{
						using (Crypt crout = new Crypt(fout, Crypt.Direction.Encrypt))
						{
							do
							{
								idx = io.Read(buffer,0,256);
								if (idx > 0)
								{
									crout.Write(buffer, 0, idx);
								}
							} while (idx > 0);
							if(!crout.FlushFinal())
							{
								throw new ApplicationException("Bad checksum");
							}
						}
					}
					else
					{
						do
						{
							idx = io.Read(buffer,0,256);
							if (idx > 0)
							{
								fout.Write(buffer, 0, idx);
							}
						} while (idx > 0);
						fout.Flush();
					}
				}
				
			}
		}

		private void handleTimeXUp()
		{
			// Each step moves the selected time by 10 seconds, then clamps and applies it.
			timeXValue+=10.0;
			this.setTimeXValue();
		}

		private void handleTimeXDown()
		{
			timeXValue-=10.0;
			this.setTimeXValue();
		}

		private void setTimeXValue()
		{
			// Clamps timeXValue, shows it as m:ss in the middle item and applies it to the point
			// in minutes, e.g. 125 seconds shows 2:05 and passes about 2.083; setting the index
			// back to 1 returns the spin box to its middle item.
			if(timeXValue > timeXValueMax)
			{
				timeXValue = timeXValueMax;
			}
			if(timeXValue < timeXValueMin)
			{
				timeXValue = 0.0;
			}			
			int temp = Convert.ToInt32(timeXValue);
			int seconds = temp%60;
			string secs = seconds.ToString("00");
			temp=temp/60;
			timeXValueString=temp+":"+secs;
			
			timeUpDownX.Items[1] = timeXValueString;
			timeUpDownX.SelectedIndex = 1;
			
			selectedPointXAxisTextChanged((double)timeXValue/60.0);
		}

		/// <summary>
		/// This method is a callback which executes after the dialog is closed.
		/// Adds the checked trends and removes the unchecked ones.
		/// </summary>
		private void DisplaySelectedParameters()
		{
			// Runs after the dialog closes with OK. Each check box's Name is a trend id: checked
			// ids that are not displayed are added, unchecked ids that are displayed are removed,
			// and checked ids already shown are left alone.
			if(!this.Enabled)
			{
				this.Enabled=true;
			}
			//Check all the paramters, and set the list accordingly
			
			for (int i = 0; i < trendSelectDialog.ParameterGroupBox.Controls.Count; i++)
			{
				CheckBox cb = (CheckBox)trendSelectDialog.ParameterGroupBox.Controls[i];
				string cbID = cb.Name;
				bool contains = true;
				int indexDisplay = displayedTrendsList.IndexOfId(Convert.ToInt32(cbID));
				if(indexDisplay == -1)
				{
					contains=false;
				}
				if (cb.Checked && !contains)
				{
					AddTrend(cbID);
					this.TrendEditor_Resize(null, null);
				}
				else if (!cb.Checked)
				{
					if (contains)
					{
						displayedTrendsList.Remove(cbID);

						// Removing the last control hides the name labels and disables the toolbar
						// fields.
						if(displayedTrendsList.Count == 0)
						{
							lblControlName.Visible = false;
							lblCurveName.Visible = false;
							EnableToolbarFields(false);
						}
						this.TrendEditor_Resize(null, null);
					}
				}
			}

			this.ConsiderEnableTrendButtons();
		}

		/// <summary>
		/// Keeps the toolbar buttons and their menu items in step with the selection. Move up is
		/// off for the first control and Move down for the last, so with three controls the middle
		/// one enables both.
		/// </summary>
		private void ConsiderEnableTrendButtons()
		{
			//Move up/down buttons.
			if (selectedTrendControl != null)
			{
				int index = 0;
				for (int i = 0; i < displayedTrendsList.Count; i++)
				{
					if (displayedTrendsList[i].ID == selectedTrendControl.ID)
					{
						index = i;
						break;
					}
				}
				btnMoveTrendUp.Enabled = (index > 0);
				btnMoveTrendDown.Enabled = (index < displayedTrendsList.Count - 1);
			}
			else
			{
				btnMoveTrendUp.Enabled = false;
				btnMoveTrendDown.Enabled = false;
			}
			menuItemMoveUp.Enabled = btnMoveTrendUp.Enabled;
			menuItemMoveDown.Enabled = btnMoveTrendDown.Enabled;

			if (selectedTrendControl != null)
			{
				// Zoom to 1:1 is enabled exactly when zooming out is possible.
				btnTbZoomZero.Enabled = selectedTrendControl.CanZoomOut;
				btnTbZoomIn.Enabled = selectedTrendControl.CanZoomIn;
				btnTbZoomOut.Enabled = selectedTrendControl.CanZoomOut;
			}
			else
			{
				btnTbZoomZero.Enabled = false;
				btnTbZoomIn.Enabled = false;
				btnTbZoomOut.Enabled = false;
			}
			menuItemZoom11.Enabled = btnTbZoomZero.Enabled;
			menuItemZoomIn.Enabled = btnTbZoomIn.Enabled;
			menuItemZoomOut.Enabled = btnTbZoomOut.Enabled;

			// Deleting a point needs a selected point after the first; deleting all needs more
			// than two points in the control's first curve.
			btnTb7_5DeletePoint.Enabled = (selectedCurve != null && selectedCurve.SelectedIndex > 0);
			btnTb8DeleteAll.Enabled = false;
			if (selectedTrendControl != null)
			{
				if (selectedTrendControl.GraphPane.CurveList[0].X.Length > 2)
				{
					btnTb8DeleteAll.Enabled = true;
				}
			}
			menuItemDeleteOne.Enabled = btnTb7_5DeletePoint.Enabled;
			menuItemDeleteAll.Enabled = btnTb8DeleteAll.Enabled;
		}

		private void setCodeBase()
		{
			string tempCodeBase = "";
			tempCodeBase += System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

			if(tempCodeBase.StartsWith(@"file:\")) // or "file:///\" since it seem to trunc /
			{
				tempCodeBase = tempCodeBase.Substring(6);
			}
			else if (tempCodeBase.StartsWith(@"file://")) //another form, without /
			{   
				tempCodeBase = tempCodeBase.Substring(7);
			}
			else if (tempCodeBase.StartsWith("file:")) //"file:///x" becomes "file:/x" on Unix
			{
				tempCodeBase = tempCodeBase.Substring(5);
			}

			
			// Both kinds of slash become this platform's separator.
			tempCodeBase = tempCodeBase.Replace('\\', Path.DirectorySeparatorChar);
			tempCodeBase = tempCodeBase.Replace('/', Path.DirectorySeparatorChar);
			tempCodeBase+=Path.DirectorySeparatorChar;

			this.codeBase= tempCodeBase;
		}

		#endregion Private methods

		#region Event handlers

		/// <summary>
		/// Method for handling button click events in the main ToolBar
		/// Nearly each one must multi-check the TrendControl.changed field, and ask to save if necessary
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
		{
			// New and Open go ahead only when Reset succeeds; New also clears the encryption flag,
			// so a new trend saves as a plain file.
			if (e.Button == btnTb1New)  //New button
			{
				if (Reset())
				{
                    isEncrypted = false;
					trendSelectDialog.DialogMode = TrendDialogMode.New;
					DialogResult result = trendSelectDialog.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						DisplaySelectedParameters();
					}
				}
			}
			else if (e.Button == btnTb2Open) //Open button
			{
				if (Reset())
				{
					OpenFile();
				}
			}
			else if (e.Button == btnTb3Save)
			{
				SaveTrend();
			}
			else if (e.Button == btnTb4Print)
			{
				//make the print document act as a singleton
				if(printDoc == null)
				{
					// One print document is created on first use and reused after that.
					printDoc = new TrendPrintDocument(this);
				}

				printDoc.ShowPrintDialog(this);
			}
			else if (e.Button == btnTb5Help)
			{
				String tmpStr = "";
				tmpStr = CommandLineArgs.getValueOfArg("runningMode");

				// Two running modes open a compiled help file chosen by the lang argument. Every
				// other mode starts the help viewer found next to the executable, passing the
				// quoted help path and TrendEditor, and only when both files exist.
				switch(tmpStr)
				{
					case "SimBaby":
					case "ValdaVo":
						switch(CommandLineArgs.getValueOfArg("lang"))
						{
							case "zh":
								Help.ShowHelp(this, codeBase+@"Help\zh\TrendEditorHelp.chm");
								break;
							case "ja":
								Help.ShowHelp(this, codeBase+@"Help\ja\TrendEditorHelp.chm");
								break;
							default:
								Help.ShowHelp(this, codeBase+@"Help\TrendEditorHelp.chm");
								break;
						}
						break;					
					default:				
						String helpFilePath = Path.Combine(this.codeBase, "Help");
						helpFilePath = Path.Combine(helpFilePath, HELP_LANG_DIR);

						if(File.Exists(Path.Combine(helpFilePath, HELP_PATH)) &&
							File.Exists(Path.Combine(this.codeBase, HELP_FILE_VIEWER)))
						{

							Process.Start(Path.Combine(this.codeBase, HELP_FILE_VIEWER), "\"" + Path.Combine(helpFilePath, HELP_PATH) + "\" TrendEditor");
                            
						}
						break;
				}
			}
			else if (e.Button == btnTb6Exit)
			{
				this.Close();
			}
			else if (e.Button == btnTb7Add) //Add button
			{
				// Select mode lets the user add or remove trends; afterwards the last control is
				// scrolled into view whether or not OK was pressed.
				trendSelectDialog.DialogMode = TrendDialogMode.Select;

				DialogResult result = trendSelectDialog.ShowDialog(this);				
				if (result == DialogResult.OK)
				{
					DisplaySelectedParameters();
				}
				//scroll to last added trend
				if (displayedTrendsList.Count > 0)
				{
					trendCtrlPanel.ScrollControlIntoView(displayedTrendsList[displayedTrendsList.Count - 1]);
				}
			}
			else if (e.Button == btnTb7_5DeletePoint)
			{
				// Deleting needs a selected control; without one, the only effect is an error
				// beep.
				if(selectedTrendControl == null)
				{
					MessageBeep(MessageBeepType.Error);
					return;
				}
				selectedTrendControl.DeletePoint(e.Button, null);
				this.ConsiderEnableTrendButtons();
			}
			else if (e.Button == btnTb8DeleteAll)
			{
				if(selectedTrendControl == null)
				{
					MessageBeep(MessageBeepType.Error);
					return;
				}
				selectedTrendControl.DeleteAllPoints(e.Button, null);
				this.ConsiderEnableTrendButtons();
			}
			else if (e.Button == btnTbZoomIn)
			{
				if (selectedTrendControl != null)
				{
					selectedTrendControl.ZoomIn(0);
					this.ConsiderEnableTrendButtons();
					selectedTrendControl.Invalidate();
				}
			}
			else if (e.Button == btnTbZoomOut)
			{
				if (selectedTrendControl != null)
				{
					selectedTrendControl.ZoomOut(0);
					this.ConsiderEnableTrendButtons();
					selectedTrendControl.Invalidate();
				}
			}
			else if (e.Button == btnTbZoomZero)
			{
				if (selectedTrendControl != null)
				{
					// Zoom to 1:1 keeps zooming out until ZoomStep is 1 or less.
					while (selectedTrendControl.ZoomStep > 1)
					{
						selectedTrendControl.ZoomOut(0);
					}
					this.ConsiderEnableTrendButtons();
					selectedTrendControl.Invalidate();
				}
			}
			else
			{
				// Any other button is reported in a message box.
				MessageBox.Show(Translator.resTranslate("ErrorToolbarEvent")+": " + Convert.ToString(e.Button));
			}
		}

		//When the Trend window is resized, resize all trend controls as well (fit available space)
		protected void TrendEditor_Resize(object sender, System.EventArgs e)
		{
			//Calc width for each column + SetBounds() of all child controls
			ctrlWidth = (trendCtrlPanel.Width/cols) - (18); //- 18 = yscroll width
			// Width subtracts 18 pixels for the vertical scroll bar, so with the default 957-pixel
			// panel and one column each control is 939 by 150.
			ctrlHeight = 150;

			for(int i = 0; i < displayedTrendsList.Count; i++)
			{
				int colIndex = i % cols;
				int rowIndex = i / cols;
				
				// Positions include the panel's current scroll offset, so controls are placed
				// correctly while scrolled, e.g. the third control in one column sits at top 300
				// plus the scroll Y.
				Point pos = trendCtrlPanel.AutoScrollPosition;
				int left = ctrlWidth * colIndex + pos.X;
				int top  = ctrlHeight * rowIndex + pos.Y;

				displayedTrendsList[i].SetBounds(left, top, ctrlWidth,ctrlHeight);

				displayedTrendsList[i].Invalidate();
			}         
		}

		/// <summary>
		/// Check if the user really wants to close the editor, if there are unsaved changes
		/// </summary>
		private void TrendEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Yes saves and then closes, No closes without saving, and Cancel keeps the window
			// open; viewer mode never asks.
			if (trends_changed && editorMode)
			{
				string message = Translator.resTranslate("Save changes?"); //"Save changes in Trend Editor?";
				string caption = "Trend Editor"; 
				MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
				DialogResult result;
				result = MessageBox.Show(this, message, caption, buttons, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					SaveTrend();
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		private void chckBxInfusion_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The seconds box and its label are shown only while infusion is checked, and the
			// trends are marked as changed either way.
			if (chckBxInfusion.Checked)
			{
				txtInfusionSec.Enabled = true;
				lblSecToNorm.Enabled = true;
				txtInfusionSec.Visible = true;
				lblSecToNorm.Visible = true;
			}
			else
			{
				txtInfusionSec.Enabled = false;
				lblSecToNorm.Enabled = false;
				txtInfusionSec.Visible = false;
				lblSecToNorm.Visible = false;
			}
			this.trends_changed = true;
			this.Invalidate();
		}

		//Reads the infusion time from the text box
		private void txtInfusion_ValueChangedHandle()
		{
			// Runs on Enter and on leaving the box; non-integer text shows a message, clears the
			// box and stores 0.
			int newInfusionTime = 0;
			if (!handlingTextEntry)
			{
				handlingTextEntry = true;
				try
				{
					newInfusionTime = Convert.ToInt32(txtInfusionSec.Text);
				}
				catch
				{
					MessageBox.Show(Translator.resTranslate("NotValidInteger"));
					txtInfusionSec.Clear();
				}
				handlingTextEntry = false;
				secondsToNormalize = newInfusionTime;
				trends_changed = true;
			}
		}

		private void txtInfusion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtInfusion_ValueChangedHandle();
			}
		}

		private void txtTrendLength_ValueChangedHandler()
		{
			// Accepts only positive integers: 0, negative or non-numeric text shows a message and
			// restores the last accepted length, so 0 typed after 10 puts 10 back.
			int newLength = 10;
			if (!handlingTextEntry)
			{
				handlingTextEntry = true;

				try
				{
					newLength = Convert.ToInt32(txtTrendLength.Text);
				}
				catch
				{
					newLength = -1;
				}

				if (newLength <= 0)
				{
					MessageBox.Show(Translator.resTranslate("NotValidPositiveInteger"));
					txtTrendLength.Text = Convert.ToString(trendWindowLength);
				}
				else
				{
					SetTimeRange(newLength);
				}
				handlingTextEntry = false;
			}
		}

		private void txtTrendLength_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtTrendLength_ValueChangedHandler();
			}
		}

		//Automatically called when value numUpDownX (time:X axis) is modified.
		private void numUpDownX_ValueChanged(object sender, System.EventArgs e)
		{
			//Handled elsewhere (timeUpDownX).
		}

		//This handler handles changes in X value (unit - time) on the selected curve.
		private void selectedPointXAxisTextChanged(double newValue)
		{
			// newValue is in minutes and must lie between the neighbouring points' times, ends
			// included. Out of range, the code beeps and moves the point to the midpoint, e.g.
			// neighbours 2.0 and 3.0 give 2.5 minutes, or 150 seconds, which comes back here in
			// range.
			if(selectedCurve != null)
			{
				if (newValue >= selectedCurve.X[selectedCurve.SelectedIndex - 1] 
					&& newValue <= selectedCurve.X[selectedCurve.SelectedIndex + 1])
				{
						// Independent editing moves only the selected curve; coupled editing moves
						// the same point index in every curve of the control.
						if (selectedTrendControl.EditEach)
						{
							selectedCurve.X[selectedCurve.SelectedIndex] = newValue;
						}
						else if (!selectedTrendControl.EditEach)
						{
							for (int i = 0; i < selectedTrendControl.GraphPane.CurveList.Count; i++)
							{
								selectedTrendControl.GraphPane.CurveList[i].X[selectedCurve.SelectedIndex] = newValue;
							}
						}
					selectedTrendControl.Invalidate();
				}			
				else  //outside of range -> warn signal
				{
					MessageBeep(MessageBeepType.Error);
					double temp = selectedCurve.X[selectedCurve.SelectedIndex - 1] +
						(selectedCurve.X[selectedCurve.SelectedIndex + 1] - selectedCurve.X[selectedCurve.SelectedIndex - 1])/2;
					numUpDownX.Value = Convert.ToDecimal(temp);
					timeXValue=temp*60;
					this.setTimeXValue();
				}
			}
		}

		//Automatically called when numUpDownY is modified.
		private void numUpDownY_CommonValueChangedHandler()
		{			
			// Writes the spinner value to the selected point: with independent editing only curves
			// marked selected change, otherwise every curve changes at that index. Editing the
			// second-to-last point also gives the last point the same value, e.g. with 5 points,
			// editing index 3 also sets index 4.
			if (selectedCurve != null)
			{
					if (selectedTrendControl.EditEach)
					{
						foreach (CurveItem curve in selectedTrendControl.GraphPane.CurveList)
						{
							if (curve.Selected)
							{
								curve.Y[selectedCurve.SelectedIndex] = Convert.ToDouble(numUpDownY.Value);
								if(selectedCurve.SelectedIndex == (selectedCurve.X.Length-2))
								{
									selectedCurve.Y[selectedCurve.SelectedIndex+1] = Convert.ToDouble(numUpDownY.Value);
								}
							}
						}
					}
					else if (!selectedTrendControl.EditEach)
					{
						for (int i = 0; i < selectedTrendControl.GraphPane.CurveList.Count; i++)
						{
							selectedTrendControl.GraphPane.CurveList[i].Y[selectedCurve.SelectedIndex] = Convert.ToDouble(numUpDownY.Value);
							if(selectedCurve.SelectedIndex == (selectedCurve.X.Length-2))
							{
								selectedTrendControl.GraphPane.CurveList[i].Y[selectedCurve.SelectedIndex+1] = Convert.ToDouble(numUpDownY.Value);
							}
						}
					}
				selectedTrendControl.Invalidate();
			}
		}

		private void numUpDownY_ValueChanged(object sender, System.EventArgs e)
		{
			numUpDownY_CommonValueChangedHandler();
		}


		//Enable/disable point editing on several curves simultaneously.
		private void chckBxEditEach_Click(object sender, System.EventArgs e)
		{
			// Checked already holds the new state. Unchecking makes the curves independent at
			// once; checking asks first, and on Yes aligns all curves, couples them and reselects
			// the control with no curve, while No unchecks the box again.
			if (!chckBxEditEach.Checked)
			{
				selectedTrendControl.EditEach = true;
			} 
			else //(chckBxEditEach.Checked)
			{
				string message = Translator.resTranslate("AlignAllCurves")+" (" + selectedTrendControl.GraphPane.Title + ")";
				string caption = Translator.resTranslate("Edit Trends"); 
				MessageBoxButtons buttons = MessageBoxButtons.YesNo;
				DialogResult result;
				result = MessageBox.Show(this, message, caption, buttons, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					selectedTrendControl.EditEach=false;
					selectedTrendControl.AlignCurves();
					chckBxEditEach.Checked = true;
					SetSelected(selectedTrendControl, null);
				}
				else
				{
					selectedTrendControl.EditEach = true;
					chckBxEditEach.Checked = false;
				}				
			}
			numUpDownY.Focus();

		}
       

		//Move selected trend graph/panel up in listing.
		private void btnMoveTrendUp_Click(object sender, System.EventArgs e)
		{
			// Swaps the selected control with the one above it in the list and lays out again,
			// since layout follows list order; the last control in the list keeps its X axis
			// labels shown.
			if (selectedTrendControl != null)
			{
				int index = 0;
				for (int i = 0; i < displayedTrendsList.Count; i++)
				{
					if (displayedTrendsList[i].ID == selectedTrendControl.ID)
					{
						index = i;
					}
				}

				if (index > 0)
				{
					TrendControl temp = displayedTrendsList[index - 1];
					displayedTrendsList[index - 1] = displayedTrendsList[index];
					displayedTrendsList[index] = temp;

					trends_changed = true;
					//scroll to selected item
					this.trendCtrlPanel.ScrollControlIntoView(temp);
					this.ConsiderEnableTrendButtons();
				}
			
				//Keep the x-axis labels of the last trend control visible
				displayedTrendsList[displayedTrendsList.Count - 1].GraphPane.XAxis.IsShowLabels = true;
				this.TrendEditor_Resize(null, null);
				numUpDownY.Focus();
			}
		}

		private void btnMoveTrendDown_Click(object sender, System.EventArgs e)
		{
			// Swaps the selected control with the one below it, then applies the same label rule
			// and layout as moving up and scrolls to the position after the old index.
			if (selectedTrendControl != null)
			{
				//Find the index of this trend control
				int index = 0;
				for (int i = 0; i < displayedTrendsList.Count; i++)
				{
					if (displayedTrendsList[i].ID == selectedTrendControl.ID)
					{
						index = i;
					}
				}

				if (index < displayedTrendsList.Count - 1)
				{
					TrendControl temp = displayedTrendsList[index];
					displayedTrendsList[index] = displayedTrendsList[index + 1];
					displayedTrendsList[index + 1] = temp;

					trends_changed = true;
					this.ConsiderEnableTrendButtons();
				}
				
				displayedTrendsList[displayedTrendsList.Count - 1].GraphPane.XAxis.IsShowLabels = true;
				this.TrendEditor_Resize(null, null);
				numUpDownY.Focus();
				//control is now below, scroll to it
				this.trendCtrlPanel.ScrollControlIntoView(displayedTrendsList[index+1]);
			}
		}

		private void timeUpDownXKeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter applies the typed time and is marked handled so the key goes no further.
			if(e.KeyChar=='\r')
			{
				this.timeUpDownX_ValueChangedHandler();
				e.Handled=true;
			}
		}

        /// <summary>
        /// Index 0 or 2 means the spin box stepped off its middle item: 0 adds 10 seconds, 2
        /// subtracts 10, and setTimeXValue puts it back on item 1; -1 means no item is selected.
        /// </summary>
        private void timeUpDownXSelectedItemChanged(Object sender, EventArgs e)
        {
			//if no element chosen, don't do anything.
			if(this.timeUpDownX.SelectedIndex==-1)
				return;
			if(timeUpDownX.SelectedIndex == 0)
            {
                handleTimeXUp();
                return;
            }
            if (timeUpDownX.SelectedIndex == 2)
            {
                handleTimeXDown();                
            }         
            
        }
		
		//Disable the <enter> action
		private void txtTrendLength_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter is swallowed here; KeyDown has already applied the value.
			if(e.KeyChar=='\r')
			{
				e.Handled=true;
			}
		}

		private void txtInfusion_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar=='\r')
			{
				e.Handled=true;
			}
		}

		/// <summary>
		/// Point selection on curves: listen for Alt+Left and Alt+Right and select
		/// another point to edit the x and y values of.
		/// </summary>
		private void MovePointSelectionLeftRight(System.Windows.Forms.KeyEventArgs e)
		{
			// Acts only when Alt is the sole modifier held. The selection moves one point left or
			// right but stays between index 1 and NPts-2, so the first and last points are never
			// selected this way and both neighbours always exist.
			System.Windows.Forms.Keys keys = System.Windows.Forms.Control.ModifierKeys;
			// Must hold down ALT key first
			if (keys == System.Windows.Forms.Keys.Alt)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Left)
				{
					// ALT + LEFT
					if (selectedCurve != null && selectedCurve.SelectedIndex > 1)
					{
						selectedCurve.SelectedIndex--;
						this.SetSelected(selectedTrendControl, selectedCurve);
						
					}
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Right)
				{
					// ALT + RIGHT
					if (selectedCurve != null && selectedCurve.SelectedIndex < selectedCurve.NPts-2)
					{
						selectedCurve.SelectedIndex++;
						this.SetSelected(selectedTrendControl, selectedCurve);
					}
				}
			}
		}

		private void numUpDownY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.MovePointSelectionLeftRight(e);
		}

		private void numUpDownY_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				e.Handled=true;
			}
		}
		
		private void numUpDownY_Leave(object sender, System.EventArgs e)
		{
			// Leaving the value box applies its current value to the selected point once more.
			this.numUpDownY_CommonValueChangedHandler();
		}

		private void timeUpDownX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.MovePointSelectionLeftRight(e);
		}

		/// <summary>
		/// Parses the typed time ("m" or "m:ss") into the selected point's x value
		/// </summary>
		private void timeUpDownX_ValueChangedHandler()
		{
			// Accepts m or m:ss, e.g. 2:30 gives 150 seconds and 3 gives 180; text that cannot be
			// parsed leaves the previous time, and setTimeXValue rewrites the box in either case.
			try
			{	
				String temp = timeUpDownX.Text;
				int colon = temp.IndexOf(':');
				int minutes = 0;
				int seconds = 0;

				if (colon == -1) //We have minutes only
				{
					minutes = int.Parse(temp);
				}
				else //We have minutes and seconds
				{
					seconds = int.Parse(temp.Substring(colon + 1));
					minutes = int.Parse(temp.Substring(0, colon));
				}

				timeXValue = minutes * 60 + seconds;
			}
			catch(Exception)
			{
			}
			
			this.setTimeXValue();
		}

		private void timeUpDownX_Leave(object sender, System.EventArgs e)
		{
			this.timeUpDownX_ValueChangedHandler();
		}

		private void txtInfusion_Leave(object sender, System.EventArgs e)
		{
			this.txtInfusion_ValueChangedHandle();
		}

		private void txtTrendLength_Leave(object sender, System.EventArgs e)
		{
			this.txtTrendLength_ValueChangedHandler();
		}

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			// Menu items forward to the toolbar handler with a synthetic click on the matching
			// button, so both paths share one implementation.
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb1New);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb2Open);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemSave_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb3Save);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb4Print);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb6Exit);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemTrends_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb7Add);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemDeleteOne_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb7_5DeletePoint);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemDeleteAll_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb8DeleteAll);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemMoveUp_Click(object sender, System.EventArgs e)
		{
			// Move up and Move down call their button handlers directly.
			this.btnMoveTrendUp_Click(null, null);
		}
		private void menuItemMoveDown_Click(object sender, System.EventArgs e)
		{
			this.btnMoveTrendDown_Click(null, null);
		}
		private void menuItemZoomIn_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTbZoomIn);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemZoomOut_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTbZoomOut);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemZoom11_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTbZoomZero);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemHelp2_Click(object sender, System.EventArgs e)
		{
			ToolBarButtonClickEventArgs temt = new ToolBarButtonClickEventArgs(btnTb5Help);
			this.toolBar1_ButtonClick(null, temt);
		}
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutTrendEdit aboutDialog = new AboutTrendEdit();
			aboutDialog.ShowDialog();
		}

		private void menuItemShowWarnings_Click(object sender, System.EventArgs e)
		{
			// Clears the stored no-warnings flag and hides the item, which the constructor shows
			// only while warnings are disabled.
			extraUtil.clearNoWarningsFlag();
			menuItemShowWarnings.Visible = false;
		}

        private void translateGUI()
        {
			// Replaces the designer's English texts with texts for the current UI culture; it runs
			// last in the constructor, so its window title replaces the one set earlier.
			btnTb1New.ToolTipText = Translator.resTranslate("trendEditNew...Text");
			btnTb2Open.ToolTipText = Translator.resTranslate("trendEditOpen...Text");
			btnTb3Save.ToolTipText = Translator.resTranslate("trendEditSaveToFile...Text");
			btnTb4Print.ToolTipText = Translator.resTranslate("trendEditPrint...Text");
			btnTb5Help.ToolTipText = Translator.resTranslate("trendEditHelp...Text");
			btnTb6Exit.ToolTipText = Translator.resTranslate("trendEditExit...Text");
			btnTb7Add.ToolTipText = Translator.resTranslate("trendEditTrendParameters...Text");
			btnTb7_5DeletePoint.ToolTipText = Translator.resTranslate("trendEditDeleteSelectedPointInTrendText");
			btnTb8DeleteAll.ToolTipText = Translator.resTranslate("trendEditDeleteAllPointsInSelectedTrendText");
			btnTbZoomIn.ToolTipText = Translator.resTranslate("trendEditZoomInOnSelectedTrendText");
			btnTbZoomOut.ToolTipText = Translator.resTranslate("trendEditZoomOutOnSelectedTrendText");
			btnTbZoomZero.ToolTipText = Translator.resTranslate("trendEditZoomTo1:1Text");
			chckBxInfusion.Text = Translator.resTranslate("trendEditInfusionText");
			lblSecToNorm.Text = Translator.resTranslate("trendEditSecondsToNormalizeText");
			lblTrendLength1.Text = Translator.resTranslate("trendEditTrendScaleText");
			lblTrendLength2.Text = Translator.resTranslate("trendEditMinutesText");
			lblTime.Text = Translator.resTranslate("trendEditTime(X)Text");
			lblValue.Text = Translator.resTranslate("trendEditValue(Y)Text");
			chckBxEditEach.Text = Translator.resTranslate("trendEditCoupledText");
			menuItemFile.Text = Translator.resTranslate("trendEditFileText");
			menuItemNew.Text = Translator.resTranslate("trendEditNew...Text");
			menuItemOpen.Text = Translator.resTranslate("trendEditOpen...Text");
			menuItemSave.Text = Translator.resTranslate("trendEditSave...Text");	
			menuItemPrint.Text = Translator.resTranslate("trendEditPrint...Text");
			menuItemExit.Text = Translator.resTranslate("trendEditExitText");
			menuItemEdit.Text = Translator.resTranslate("trendEditEditText");
			menuItemTrends.Text = Translator.resTranslate("trendEditTrendParameters...Text");
			menuItemDeleteOne.Text = Translator.resTranslate("trendEditDeletePointText");
			menuItemDeleteAll.Text = Translator.resTranslate("trendEditDeleteAllPointsText");
			menuItemMoveUp.Text = Translator.resTranslate("trendEditMoveUpText");
			menuItemMoveDown.Text = Translator.resTranslate("trendEditMoveDownText");
			menuItemView.Text = Translator.resTranslate("trendEditViewText");
			menuItemZoomIn.Text = Translator.resTranslate("trendEditZoomInText");
			menuItemZoomOut.Text = Translator.resTranslate("trendEditZoomOutText");
			menuItemZoom11.Text = Translator.resTranslate("trendEditZoomTo1:1Text");
			menuItemHelp.Text = Translator.resTranslate("trendEditHelpText");
			menuItemHelp2.Text = Translator.resTranslate("trendEditShowHelpText");
			menuItemAbout.Text = Translator.resTranslate("trendEditAboutText");
			this.Text = Translator.resTranslate("trendEditTrendEditorNewTrendText");
        }

		private void txtTrendLength_TextChanged(object sender, System.EventArgs e)
		{
			// Numbers above 9999 become 9999; setting Text raises this handler again, and that
			// second call stops. Non-numeric text is ignored here and rejected later by the length
			// handler.
			try
			{
				if (Convert.ToInt64(txtTrendLength.Text) > 9999)
				{
					txtTrendLength.Text = "9999";
					return;
				}
			}
			catch (Exception){
				
			}
		}
		#endregion	//EventHandlers


#region WindowMessageHandler

	//Include event handlers for Win32 messages from the simulator interface.
	public class WindowMessageHandler : NativeWindow    
	{
		/// <summary>
		/// The form this hook serves; in viewer mode it is a TrendViewer, which the data and clear
		/// branches cast it to.
		/// </summary>
		private TrendEditor tRef;
	
		public WindowMessageHandler(TrendEditor _t)
		{
			this.tRef = _t;
		}

		//True if 'bytes' bytes starting at 'offset' lie within a payload of 'size' bytes
		private static bool Fits(int offset, long bytes, long size)
		{
			// The sum is computed as long, so offset + bytes cannot overflow, e.g. Fits(8, 24, 40)
			// is true and Fits(32, 24, 40) is false.
			return offset >= 0 && bytes >= 0 && offset + bytes <= size;
		}

		//Number of bytes before the null terminator starting at 'offset'
		private static int AnsiByteLength(IntPtr basePtr, int offset, long size)
		{
			// Counts bytes until a zero byte or the end of the payload, so it never reads past
			// size; bytes A B 0 give 2.
			int n = 0;
			while (offset + n < size && Marshal.ReadByte(new IntPtr(basePtr.ToInt64() + offset + n)) != 0)
			{
				n++;
			}
			return n;
		}

		//True if a null terminator exists between 'offset' and the end of the payload
		private static bool HasTerminator(IntPtr basePtr, int offset, long size)
		{
			// True only when the count stopped at a zero byte inside the payload, e.g. A B 0 at
			// offset 0 with size 3 gives 0+2<3.
			return offset + AnsiByteLength(basePtr, offset, size) < size;
		}
		
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			// listen to WM_COPYDATA
			if(m.Msg == Win32.WM_COPYDATA)
			{
				Win32.COPYDATASTRUCT cds;
				cds = (Win32.COPYDATASTRUCT)Marshal.PtrToStructure
					(m.LParam, typeof(Win32.COPYDATASTRUCT));

				// File-open request: a separator is added to the trends folder if it is missing
				// and .tnd to a name without an extension, and the file loads only if it exists
				// and Reset succeeds.
				if(cds.dwData == windowMessageTrendEditFileOpen)
				{
					string trendFileName = Marshal.PtrToStringAuto(cds.lpData);
					if(trendFileName != null && tRef.strTrendsFolder != null && !trendFileName.Equals("") && !tRef.strTrendsFolder.Equals(""))
					{
						int chr = -1; 
						chr = tRef.strTrendsFolder.LastIndexOf(Path.DirectorySeparatorChar);
						if(chr != tRef.strTrendsFolder.Length -1)
						{
							tRef.strTrendsFolder += Path.DirectorySeparatorChar;
						}
					
						if(!Path.HasExtension(trendFileName))
						{
							trendFileName += ".tnd";
						}
						trendFileName = Path.Combine(tRef.strTrendsFolder, trendFileName);
						if(File.Exists(trendFileName))
						{
							if(tRef.Reset())
							{
								tRef.LoadTrend(trendFileName);
							}
						}
						else{
							MessageBox.Show(Translator.resTranslate("CouldNotFind")+" "+trendFileName);
						}
					}else if(tRef.strTrendsFolder == null || tRef.strTrendsFolder == "")
					{
						// An empty trends folder is reported and logged instead of opening
						// anything.
						MessageBox.Show(Translator.resTranslate("TrendFolderBlank"));
						tRef.log("file to open: " + trendFileName + "But tRef.strTrendsfolder is blank!");
					}
				}else if (cds.dwData == 555 && TrendEditor.editorMode==false)
				{
					// Viewer data block, parsed under the viewer's lock. Layout: a skipped int and
					// the protocol version, six header ints, 16-byte history records, 16-byte unit
					// records, then per trend a zero-terminated ANSI name, six ints and its curve
					// blocks. A bounds check comes before each group of reads; a failed check or a
					// version mismatch ends processing.
					lock (((TrendViewer)tRef).trendDataCriticalSection)
					{
						// cbData is the payload size that every Fits check measures against.
						long size = (long)cds.cbData;
						if (!Fits(0, 8, size))
						{
							return;
						}
						int dataCount = 0;
						Marshal.ReadInt32(cds.lpData);
						dataCount = dataCount + 4;
						((TrendViewer)tRef).lastProtocolVersion = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
						if(((TrendViewer)tRef).lastProtocolVersion != TrendViewer.currentProtocolVersion)
						{
							return;
						}
						dataCount = dataCount + 4;
						// The 24 bytes cover the six header ints read next: history point count,
						// history trend count, current second, trend count, unit count and paused
						// flag.
						if (!Fits(dataCount, 24, size))
						{
							return;
						}

						int numHistPoints = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
						dataCount = dataCount + 4;
						int histTrends = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
						dataCount = dataCount + 4;
						((TrendViewer)tRef).setCurrentSecond(Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount)));
						dataCount = dataCount + 4;
						int numTrends = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
						dataCount = dataCount + 4;
						int numUnits = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
						dataCount = dataCount + 4;
						((TrendViewer)tRef).setAllTrendsPaused( (Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount)) != 0) );
						dataCount = dataCount + 4;

						// Negative counts count as 0 for this check; each history record holds
						// value, trend id, curve id and time, so 10 points by 3 trends need 480
						// bytes.
						if (!Fits(dataCount, Math.Max(0, numHistPoints) * (long)Math.Max(0, histTrends) * 16L, size))
						{
							return;
						}

						for (int i = 0; i < numHistPoints; i++)
						{
							for (int j = 0; j < histTrends; j++)
							{
								int histVal = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								int tid = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								int cid = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								int time = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								((TrendViewer)tRef).addHistoryData(histVal, tid, time, cid);
							}
						}
						// Each unit record holds trend id, minimum, maximum and unit.
						if (!Fits(dataCount, Math.Max(0, numUnits) * 16L, size))
						{
							return;
						}
						for (int i = 0; i < numUnits; i++)
						{
							int tid = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int min = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int max = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int unit = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							((TrendViewer)tRef).setMinMaxVals(tid, min, max, unit);
						}
						((TrendViewer)tRef).clearTrendData();
						// Trend data was cleared just before this loop and is rebuilt entry by
						// entry.
						for (int i = 0; i < numTrends; i++)
						{
						
							if (!HasTerminator(cds.lpData, dataCount, size))
							{
								return;
							}
							String tName = Marshal.PtrToStringAnsi(new IntPtr(cds.lpData.ToInt64() + dataCount));
							// Moves past the name and its zero byte, so a 5-byte name advances the
							// offset by 6.
							dataCount = dataCount + AnsiByteLength(cds.lpData, dataCount, size) + 1;
							// The 24 bytes cover unit, trend id, flag, xning, yning and the cpus
							// count.
							if (!Fits(dataCount, 24, size))
							{
								return;
							}
							int unit = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int tid = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							bool ipos = (Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount)) != 0);
							dataCount = dataCount + 4;
							int xning = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int yning = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							int cpus = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
							dataCount = dataCount + 4;
							// The id returned by addTrendData links the following curve blocks to
							// this trend.
							int newID = ((TrendViewer)tRef).addTrendData(tName, unit, ipos, xning, yning, tid);
							for (int j = 0; j < cpus; j++)
							{
								// Each curve block starts with its id, numPoints and
								// displayNumPoints, followed by displayNumPoints x,y pairs of 8
								// bytes each.
								if (!Fits(dataCount, 12, size))
								{
									return;
								}
								int cpuID = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								int numPoints = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								int displayNumPoints = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
								dataCount = dataCount + 4;
								if (displayNumPoints < 0 || !Fits(dataCount, (long)displayNumPoints * 8L, size))
								{
									return;
								}
								int[] xpoints = new int[displayNumPoints];
								int[] ypoints = new int[displayNumPoints];
								for (int k = 0; k < displayNumPoints; k++)
								{
									xpoints[k] = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
									dataCount = dataCount + 4;
									ypoints[k] = Marshal.ReadInt32(new IntPtr(cds.lpData.ToInt64() + dataCount));
									dataCount = dataCount + 4;
								}
								((TrendViewer)tRef).addTrendCurveData(newID, cpuID, numPoints, xpoints, ypoints);
							}
						}
						((TrendViewer)tRef).compareTrendLists();
					}
				}
				// Every WM_COPYDATA returns here without reaching the base procedure.
				return;
			}else if(m.Msg == TrendEditor.windowMessageGetTrendViewHandle && (TrendEditor.editorMode==false))
			{
				// Handle request in viewer mode: the sender's handle arrives as wParam, is stored
				// statically, and that window is posted the set-handle message with this window's
				// handle.
				int tempHandle = (int) m.WParam;
				TrendEditor.mainValdaVoWindowHandle = tempHandle;
				Console.WriteLine("windowMessageGetTrendViewHandle received with wParam=" + tempHandle);
				Console.WriteLine("\t PostMessage( " + tempHandle + "," + TrendEditor.windowMessageSetTrendViewHandle 
					+ "," + this.Handle.ToInt32() + "," + 0 + ")");
				Win32.PostMessage(	tempHandle,	TrendEditor.windowMessageSetTrendViewHandle, this.Handle.ToInt32(), 0);
				return;
			}else if(m.Msg == TrendEditor.windowMessageValdaVoTrendViewClearData && (TrendEditor.editorMode==false))
			{
				((TrendViewer)tRef).clearHistoryData();
				((TrendViewer)tRef).clearTrendData();
				// The clear request empties the history and trend data and is not passed on.
				return;
			}
			
			// Everything else, including all editor-mode messages other than WM_COPYDATA, gets the
			// default processing.
			base.WndProc(ref m);
		}
	}
#endregion

	}//end TrendEditor class

}//end namespace
