/*
 * A dialog for one trend action in a scenario: the user picks a .tnd file from a tree of the
 * trends folder, chooses to start it, start it and stop the others, stop it, or stop all trends,
 * and sets a start offset and an optional duration in minutes. The choice is stored and restored
 * as a semicolon-separated attribute string (getAttributes and UnPackAttributes), turned into a
 * SendTrendAction script line (getAssociatedCode) and into a translated display label
 * (getIdentification). selectedPath and isSelectedEncrypted are shared state: they are set by tree
 * selection, by the stop-all option and by UnPackAttributes, and read by every output method. A
 * FileSystemWatcher refills the tree whenever the trends folder changes and keeps the current
 * selection. The edit button launches the external trend editor with command-line arguments, or,
 * once the editor has announced its window through a registered window message, sends it the file
 * name with WM_COPYDATA.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices ;
using System.Xml.XPath;
using System.Security;
using System.Security.Permissions;


namespace ValdaVo

{
	/// <summary>
	/// GUI to create a TrendDataEvent
	/// </summary>
	public class TrendAction : ScenarioElement
	{
        /// <summary>
        /// A single delegate is shared by all five option controls, so OnCheckChanged tells them
        /// apart by sender.
        /// </summary>
        private System.EventHandler checkHandler;

        /// <summary>
        /// Stays null when the trends folder is missing or TRENDS_DIR is empty; its events are only
        /// subscribed when it is set.
        /// </summary>
        private System.IO.FileSystemWatcher watcher;

        /// <summary>
        /// When true, ".tnd.cy8" is appended to selectedPath before the name is passed to the trend
        /// editor.
        /// </summary>
        private bool isSelectedEncrypted;

		#region global variables
		/// <summary>
		/// Upper limit in minutes: onExit rejects larger values, and the second conversions clamp
		/// to 999 * 60 = 59940 seconds.
		/// </summary>
		private int maxTrendTime=999;

		/// <summary>
		/// Both processes must register the same string to get the same message id from
		/// RegisterWindowMessage.
		/// </summary>
		private const string windowMessageTrendEditReadyString="TrendEditorReady";
		private const string windowMessageTrendEditFileOpenString="TrendRequestFileOpen";
		

		/// <summary>
		/// Registration runs once per process; the ids go into static fields that every instance
		/// uses.
		/// </summary>
		private static bool registered =false;
		public static uint windowMessageTrendEditReady;
		public static uint windowMessageTrendEditFileOpen;
		/// <summary>
		/// Filled from the WParam of the editor's ready message; it stays 0 until that message
		/// arrives.
		/// </summary>
		private int trendEditorWindowHandle;
        /// <summary>
        /// Holds a full path from the tree or from the attributes; the stop-all option sets it to a
        /// single space.
        /// </summary>
        string selectedPath = "";
		/// <summary>
		/// Set after the editor is launched and cleared by the ready message or by sendTrendName;
		/// while it is set, edit clicks are ignored so a second editor is not started.
		/// </summary>
		bool flagTrendStartTransmittet=false;
		public int TrendEditorHandle
		{
			set
			{
				trendEditorWindowHandle=value;
			}
			get
			{
				return trendEditorWindowHandle;
			}
		}
		#endregion global variables

		#region constructor and destructor

		/// <summary>
		/// InitializeCustomLayout must run after InitializeComponent because it positions designer
		/// controls, and InitializeEventHandlers must run after it because theTree is created
		/// there.
		/// </summary>
		public TrendAction()
		{

			// Failure to create the folder is only logged; the check below then shows the message
			// box.
			if (!Directory.Exists (Params.UserBase + Params.TRENDS_DIR) && (Params.TRENDS_DIR!="") )
			{
				try
				{
					Directory.CreateDirectory (Params.UserBase + Params.TRENDS_DIR);
				}

				catch (Exception e)
				{
					Params.dbPriOut (e.Message,1);
				}
			}

			// SynchronizingObject = this marshals watcher events onto the form's UI thread, so the
			// handlers can touch theTree directly.
			if (Directory.Exists (Params.UserBase + Params.TRENDS_DIR) && (Params.TRENDS_DIR!="") )
            {
                watcher = new System.IO.FileSystemWatcher();
                watcher.Path = Params.UserBase + Params.TRENDS_DIR;
                watcher.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName;
                watcher.IncludeSubdirectories = true;
                watcher.SynchronizingObject = this;
            }
            else 
            {
                // In this branch watcher stays null and the tree later fills from a missing
                // folder.
                System.Windows.Forms.MessageBox.Show (Params.resTranslate ("TrendfoldersText")+Params.UserBase+" NLDoesNotExistText"+
                                                      Params.resTranslate ("SelectTrendCorruptScenarioText"));
            }
			InitializeComponent ();
			InitializeCustomLayout ();
			TranslateGUIstrings ();
			AdjustLayout ();
			InitializeEventHandlers ();
			InitializeWIN32Stuff ();
		}

 

        /// <summary>
        /// Releases the designer components and the watcher, which holds an operating-system
        /// directory handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (watcher != null)
                {
                    watcher.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#endregion constructor and destructor

		#region Initialisation

		/// <summary>
		/// trendBox and editButton are placed at fixed coordinates; the tree sits 5 px below
		/// trendBox and takes the same width.
		/// </summary>
		private void InitializeCustomLayout()
		{
            trendBox.Location=new Point(240,32);
            trendBox.Width=200;
            editButton.Location=new Point(448,trendBox.Location.Y);
          
            theTree=new MyFileTreeView();
			System.Windows.Forms.ImageList myImageList=new ImageList();

			myImageList.ImageStream=(ImageListStreamer)Params.resImages("folderFileImageListStream");

			theTree.ImageList=myImageList;

			try
			{
                // Events are hooked up before the first fill so that later changes are reflected.
                if (watcher != null)
                {
                    watcher.Changed += new System.IO.FileSystemEventHandler(OnChanged);
                    watcher.Created += new System.IO.FileSystemEventHandler(OnChanged);
                    watcher.Deleted += new System.IO.FileSystemEventHandler(OnChanged);
                    watcher.Renamed += new System.IO.RenamedEventHandler(OnRenamed);
                    watcher.EnableRaisingEvents = true;

                }

                theTree.fill (Params.UserBase+Params.TRENDS_DIR,".tnd",false);
				theTree.Location=new Point (trendBox.Location.X,trendBox.Location.Y+trendBox.Height+5);
				
                // The height is the gap between the edit button and the duration label minus 5 px;
                // for example, a label top of 200 and a button bottom of 52 give 143.
                theTree.Size = new System.Drawing.Size(trendBox.Width, (durationLabel.Top - editButton.Bottom - 5));
                if (theTree.Nodes.Count == 0)
                {
                    theTree.displayBgText(true, Params.resTranslate("NoTrendsAvailText"));
                }

				theTree.TabIndex=5;
			}
			catch (Exception e)
			{
                // On a load error the tree still gets added, but it shows an error text instead of
                // files.
                theTree.displayBgText(true, Params.resTranslate("ErrLoadTrendsText"));
				theTree.Location=new Point (trendBox.Location.X,trendBox.Location.Y+trendBox.Height+5);

				Params.log (DateTime.Now.ToString() +
					" (TrendAction.cs) InitializeCustomLayout() : error loading trends from file "+
					Params.UserBase+Params.TRENDS_DIR+". Message is "); 
				Params.log ("    "+e.Message);
			}
			contentPanel.Controls.Add (theTree);
		}

		/// <summary>
		/// durationCheckBox also has checkBox1_CheckedChanged from InitializeComponent. That
		/// handler was added first and so runs first; OnCheckChanged then sets the final enabled
		/// state.
		/// </summary>
		private void InitializeEventHandlers()
		{
			theTreeHandler=new MyFileTreeView.FileSelectedExEventHandler (OnSelectedFromTree);
			theTree.FileSelectedEx+=theTreeHandler;
			checkHandler=new System.EventHandler (OnCheckChanged);
			startTrendButton.CheckedChanged+=checkHandler;
			stopTrendButton.CheckedChanged+=checkHandler;
			startThisStopAll.CheckedChanged+=checkHandler;
			stopAllButton.CheckedChanged+=checkHandler;
			durationCheckBox.CheckedChanged+=checkHandler;
		}

		/// <summary>
		/// Replaces the designer resource texts with translated strings.
		/// </summary>
		private void TranslateGUIstrings()
		{
			this.startTrendButton.Text=Params.resTranslate("startTrendText"); 
			this.stopTrendButton.Text=Params.resTranslate("stopTrendText"); 
			this.startThisStopAll.Text=Params.resTranslate("startTrendStopOthersText"); 
			this.stopAllButton.Text=Params.resTranslate("StopalltrendsText"); 
			this.durationCheckBox.Text=Params.resTranslate("setDurationText"); 
			this.startTimeLabel.Text=Params.resTranslate("startTimeText"); 
			this.startTimeUnitLabel.Text=Params.resTranslate("minuteText");
			this.durationLabel.Text=Params.resTranslate("durationText"); 
			this.durationUnitLabel.Text=Params.resTranslate("minuteText");
			this.editButton.Text=Params.resTranslate ("trendEditText");
			this.OKButton.Text=Params.resTranslate("labelOkText"); 
			this.theCancelButton.Text=Params.resTranslate("labelCancelText"); 
			this.Text=Params.resTranslate("titleTrendActionText"); 
		}

		/// <summary>
		/// The handler is attached to this form's handle only when a window titled
		/// ScenEdit.windowTitle exists; only then is the editor's ready message caught.
		/// </summary>
		private void InitializeWIN32Stuff()
		{
			if (!registered)
			{
				windowMessageTrendEditReady=Win32.RegisterWindowMessage(windowMessageTrendEditReadyString);
				windowMessageTrendEditFileOpen=Win32.RegisterWindowMessage(windowMessageTrendEditFileOpenString);
				registered=true;
			}

			// filter eigene Nachrichten
			WindowMessageHandler wmh = new WindowMessageHandler(this);

			// wenn ScenarioEditor schon läuft
			int windowHandle=Win32.FindWindow (null,ScenEdit.windowTitle);
				
			if (windowHandle!=0)
			{
				// link window
				wmh.AssignHandle (this.Handle);
			}
		}

		#endregion Initialisation



		#region Window Message Handler
		/// <summary>
		/// Subclasses the form window and catches only the ready message; every other message goes
		/// to the default processing.
		/// </summary>
		public class WindowMessageHandler: NativeWindow
		{
			private TrendAction tRef;
			
			public WindowMessageHandler (TrendAction _t)
			{
				tRef =_t;
			}
			
			[PermissionSet(SecurityAction.Demand,Name="FullTrust") ]
				protected override void WndProc(ref Message m)
			{
				int h=m.HWnd.ToInt32();
				if (m.Msg==TrendAction.windowMessageTrendEditReady)
				{
					// WParam carries the editor's window handle. Clearing the flag lets the next
					// edit click send the file name directly.
					tRef.TrendEditorHandle=(int)(IntPtr)m.WParam;
					tRef.flagTrendStartTransmittet=false;
					m.Result=(IntPtr)0;
				}
			
				else 
					base.WndProc (ref m);
			}

			
		}

		#endregion Window Message Handler

		#region methods and eventhandlers



		/// <summary>
		/// If the stored handle still names a live window, the file name is sent to the running
		/// editor; otherwise the executable is started with arguments of the form trendsFolder="…"
		/// fileToEdit="…" callerFrameHandle=… lang=….
		/// </summary>
		private void StartTrendEditor (int _callerFrameHandle)
		{
			if (Win32.IsWindow (TrendEditorHandle)>0)
			{
				sendTrendName (TrendEditorHandle);
			}
			else
			{
				if (!File.Exists (Params.TrendEditorPath))
				{
					Params.log ("TrendEditor.exe not found in: " + Params.TrendEditorPath);
					System.Windows.Forms.MessageBox.Show (Params.resTranslate ("TrendEditorNotFoundText"));
				}
				else
				{
					string tmpUserBase = Params.UserBase + Params.TRENDS_DIR;
					// A trailing backslash is stripped before the closing quote is added, because
					// Windows command-line parsing reads \" as an escaped quote.
					if (tmpUserBase.LastIndexOf('\\') == (tmpUserBase.Length - 1))
						tmpUserBase = tmpUserBase.Substring(0, tmpUserBase.Length-1);
					tmpUserBase += "\"";
				
					string _arg =" trendsFolder=\""+tmpUserBase;

					String _filename = selectedPath + (isSelectedEncrypted ? ".tnd.cy8" : "");
                    _arg += " fileToEdit=\"" + _filename + "\"";

					_arg+=" callerFrameHandle=" + Convert.ToString (_callerFrameHandle);
					_arg+=" lang=" + CommandLineArgs.getValueOfArg("lang");

					// The runningmode argument is added only for these two modes; in every other
					// mode it is left out.
					if (RuntimeModeController.IsSimJuniorMode())
					{
						_arg+=" runningmode=SimJunior";
					}
					else if (RuntimeModeController.IsSimMomMode())
					{
						_arg+=" runningmode=SimMom";
					}

					string quotTrendEditorPath = "\""+Params.TrendEditorPath+"\"";
                    // The editor's working directory is the folder that contains
                    // TrendParamXmlPath.
                    String workDir = System.IO.Path.GetDirectoryName(Params.TrendParamXmlPath);

					Win32.ShellExecute (0,"open", quotTrendEditorPath,_arg,workDir,
						Win32.SHOWCMD.SW_SHOW);

					// Further edit clicks are ignored until the editor's ready message clears this
					// flag.
					flagTrendStartTransmittet=true;
				}
			}
		}


		private void sendGetHandle()
		{
		}

		/// <summary>
		/// The name is sent in a WM_COPYDATA struct whose dwData is the registered file-open id. An
		/// empty name sends nothing.
		/// </summary>
		private void sendTrendName (int trendEditorWindowHandle)
		{
            String _filename = selectedPath + (isSelectedEncrypted ? ".tnd.cy8" : "");
			if (_filename.Equals (""))
				return;

			Win32.COPYDATASTRUCT cds;
			cds = new Win32.COPYDATASTRUCT();
			cds.dwData=Convert.ToInt32 (windowMessageTrendEditFileOpen);
			// The byte count allows two bytes per character plus a terminator, so a 10-character
			// name gives 22 bytes, matching the Unicode copy that StringToCoTaskMemAuto makes on
			// Windows NT platforms.
			cds.cbData=(_filename.Length+1)*2;
			IntPtr strPtr=System.Runtime.InteropServices.Marshal.StringToCoTaskMemAuto (_filename);
			cds.lpData=strPtr;

			Win32.SetForegroundWindow (trendEditorWindowHandle);
			// SendMessage blocks until the editor has handled the message, so the memory can be
			// freed right after it.
			Win32.SendMessage (trendEditorWindowHandle,Win32.WM_COPYDATA,this.Handle.ToInt32 (),ref cds);
			System.Runtime.InteropServices.Marshal.FreeCoTaskMem(strPtr);

			flagTrendStartTransmittet=false;
		}

		private void OpenTrendEdit(int handle)
		{
		}
		#endregion methods and eventhandlers

		#region Form Designer code

		private System.Windows.Forms.RadioButton stopAllButton;
		private System.Windows.Forms.RadioButton stopTrendButton;
		private System.Windows.Forms.RadioButton startThisStopAll;
		private System.Windows.Forms.RadioButton startTrendButton;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.NumericUpDown startTimeUpDown;
		private System.Windows.Forms.NumericUpDown durationUpDown;
		private System.Windows.Forms.Label startTimeLabel;
		private System.Windows.Forms.Label durationLabel;
		private System.Windows.Forms.CheckBox durationCheckBox;
		private System.ComponentModel.IContainer components;
		private MyFileTreeView theTree;
		private MyFileTreeView.FileSelectedExEventHandler theTreeHandler;
		private System.Windows.Forms.TextBox trendBox;
		private System.Windows.Forms.Label startTimeUnitLabel;
		private System.Windows.Forms.Label durationUnitLabel;
		private System.Windows.Forms.ImageList treeViewImageList;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrendAction));
			this.stopAllButton = new System.Windows.Forms.RadioButton();
			this.stopTrendButton = new System.Windows.Forms.RadioButton();
			this.startThisStopAll = new System.Windows.Forms.RadioButton();
			this.startTrendButton = new System.Windows.Forms.RadioButton();
			this.editButton = new System.Windows.Forms.Button();
			this.startTimeUpDown = new System.Windows.Forms.NumericUpDown();
			this.durationUpDown = new System.Windows.Forms.NumericUpDown();
			this.startTimeLabel = new System.Windows.Forms.Label();
			this.durationLabel = new System.Windows.Forms.Label();
			this.durationCheckBox = new System.Windows.Forms.CheckBox();
			this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
			this.trendBox = new System.Windows.Forms.TextBox();
			this.startTimeUnitLabel = new System.Windows.Forms.Label();
			this.durationUnitLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.startTimeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.durationUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.durationUnitLabel);
			this.contentPanel.Controls.Add(this.startTimeUnitLabel);
			this.contentPanel.Controls.Add(this.trendBox);
			this.contentPanel.Controls.Add(this.startTrendButton);
			this.contentPanel.Controls.Add(this.durationCheckBox);
			this.contentPanel.Controls.Add(this.durationLabel);
			this.contentPanel.Controls.Add(this.startTimeLabel);
			this.contentPanel.Controls.Add(this.durationUpDown);
			this.contentPanel.Controls.Add(this.startTimeUpDown);
			this.contentPanel.Controls.Add(this.editButton);
			this.contentPanel.Controls.Add(this.stopAllButton);
			this.contentPanel.Controls.Add(this.stopTrendButton);
			this.contentPanel.Controls.Add(this.startThisStopAll);
			this.contentPanel.DockPadding.All = ((int)(8));
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// 
			// bottomPanel
			// 
			this.bottomPanel.DockPadding.Bottom = ((int)(8));
			this.bottomPanel.DockPadding.Left = ((int)(8));
			this.bottomPanel.DockPadding.Right = ((int)(8));
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
			// 
			// testButton
			// 
			((System.Windows.Forms.Control)(this.testButton)).Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
			((System.Windows.Forms.Control)(this.testButton)).Name = "testButton";
			// 
			// OKButton
			// 
			((System.Windows.Forms.Control)(this.OKButton)).Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
			((System.Windows.Forms.Control)(this.OKButton)).Name = "OKButton";
			this.OKButton.Text = resources.GetString("OKButton.Text");
			// 
			// theCancelButton
			// 
			((System.Windows.Forms.Control)(this.theCancelButton)).Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			((System.Windows.Forms.Control)(this.theCancelButton)).Name = "theCancelButton";
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			// 
			// stopAllButton
			// 
			((System.Windows.Forms.Control)(this.stopAllButton)).AccessibleDescription = resources.GetString("stopAllButton.AccessibleDescription");
			((System.Windows.Forms.Control)(this.stopAllButton)).AccessibleName = resources.GetString("stopAllButton.AccessibleName");
			((System.Windows.Forms.Control)(this.stopAllButton)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopAllButton.Anchor")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopAllButton.Appearance")));
			((System.Windows.Forms.Control)(this.stopAllButton)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopAllButton.BackgroundImage")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.CheckAlign")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopAllButton.Dock")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Enabled = ((bool)(resources.GetObject("stopAllButton.Enabled")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopAllButton.FlatStyle")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Font = ((System.Drawing.Font)(resources.GetObject("stopAllButton.Font")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).Image = ((System.Drawing.Image)(resources.GetObject("stopAllButton.Image")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.ImageAlign")));
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).ImageIndex = ((int)(resources.GetObject("stopAllButton.ImageIndex")));
			((System.Windows.Forms.Control)(this.stopAllButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopAllButton.ImeMode")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Location = ((System.Drawing.Point)(resources.GetObject("stopAllButton.Location")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Name = "stopAllButton";
			((System.Windows.Forms.Control)(this.stopAllButton)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopAllButton.RightToLeft")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Size = ((System.Drawing.Size)(resources.GetObject("stopAllButton.Size")));
			((System.Windows.Forms.Control)(this.stopAllButton)).TabIndex = ((int)(resources.GetObject("stopAllButton.TabIndex")));
			this.stopAllButton.Text = resources.GetString("stopAllButton.Text");
			((System.Windows.Forms.RadioButton)(this.stopAllButton)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.TextAlign")));
			((System.Windows.Forms.Control)(this.stopAllButton)).Visible = ((bool)(resources.GetObject("stopAllButton.Visible")));
			// 
			// stopTrendButton
			// 
			((System.Windows.Forms.Control)(this.stopTrendButton)).AccessibleDescription = resources.GetString("stopTrendButton.AccessibleDescription");
			((System.Windows.Forms.Control)(this.stopTrendButton)).AccessibleName = resources.GetString("stopTrendButton.AccessibleName");
			((System.Windows.Forms.Control)(this.stopTrendButton)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopTrendButton.Anchor")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopTrendButton.Appearance")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopTrendButton.BackgroundImage")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.CheckAlign")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopTrendButton.Dock")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Enabled = ((bool)(resources.GetObject("stopTrendButton.Enabled")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopTrendButton.FlatStyle")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Font = ((System.Drawing.Font)(resources.GetObject("stopTrendButton.Font")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).Image = ((System.Drawing.Image)(resources.GetObject("stopTrendButton.Image")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.ImageAlign")));
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).ImageIndex = ((int)(resources.GetObject("stopTrendButton.ImageIndex")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopTrendButton.ImeMode")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Location = ((System.Drawing.Point)(resources.GetObject("stopTrendButton.Location")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Name = "stopTrendButton";
			((System.Windows.Forms.Control)(this.stopTrendButton)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopTrendButton.RightToLeft")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Size = ((System.Drawing.Size)(resources.GetObject("stopTrendButton.Size")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).TabIndex = ((int)(resources.GetObject("stopTrendButton.TabIndex")));
			this.stopTrendButton.Text = resources.GetString("stopTrendButton.Text");
			((System.Windows.Forms.RadioButton)(this.stopTrendButton)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.TextAlign")));
			((System.Windows.Forms.Control)(this.stopTrendButton)).Visible = ((bool)(resources.GetObject("stopTrendButton.Visible")));
			// 
			// startThisStopAll
			// 
			((System.Windows.Forms.Control)(this.startThisStopAll)).AccessibleDescription = resources.GetString("startThisStopAll.AccessibleDescription");
			((System.Windows.Forms.Control)(this.startThisStopAll)).AccessibleName = resources.GetString("startThisStopAll.AccessibleName");
			((System.Windows.Forms.Control)(this.startThisStopAll)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startThisStopAll.Anchor")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startThisStopAll.Appearance")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startThisStopAll.BackgroundImage")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.CheckAlign")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startThisStopAll.Dock")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Enabled = ((bool)(resources.GetObject("startThisStopAll.Enabled")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startThisStopAll.FlatStyle")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Font = ((System.Drawing.Font)(resources.GetObject("startThisStopAll.Font")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).Image = ((System.Drawing.Image)(resources.GetObject("startThisStopAll.Image")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.ImageAlign")));
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).ImageIndex = ((int)(resources.GetObject("startThisStopAll.ImageIndex")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startThisStopAll.ImeMode")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Location = ((System.Drawing.Point)(resources.GetObject("startThisStopAll.Location")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Name = "startThisStopAll";
			((System.Windows.Forms.Control)(this.startThisStopAll)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startThisStopAll.RightToLeft")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Size = ((System.Drawing.Size)(resources.GetObject("startThisStopAll.Size")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).TabIndex = ((int)(resources.GetObject("startThisStopAll.TabIndex")));
			this.startThisStopAll.Text = resources.GetString("startThisStopAll.Text");
			((System.Windows.Forms.RadioButton)(this.startThisStopAll)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.TextAlign")));
			((System.Windows.Forms.Control)(this.startThisStopAll)).Visible = ((bool)(resources.GetObject("startThisStopAll.Visible")));
			// 
			// startTrendButton
			// 
			((System.Windows.Forms.Control)(this.startTrendButton)).AccessibleDescription = resources.GetString("startTrendButton.AccessibleDescription");
			((System.Windows.Forms.Control)(this.startTrendButton)).AccessibleName = resources.GetString("startTrendButton.AccessibleName");
			((System.Windows.Forms.Control)(this.startTrendButton)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTrendButton.Anchor")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startTrendButton.Appearance")));
			((System.Windows.Forms.Control)(this.startTrendButton)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startTrendButton.BackgroundImage")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.CheckAlign")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).Checked = true;
			((System.Windows.Forms.Control)(this.startTrendButton)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTrendButton.Dock")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Enabled = ((bool)(resources.GetObject("startTrendButton.Enabled")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startTrendButton.FlatStyle")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Font = ((System.Drawing.Font)(resources.GetObject("startTrendButton.Font")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).Image = ((System.Drawing.Image)(resources.GetObject("startTrendButton.Image")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.ImageAlign")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).ImageIndex = ((int)(resources.GetObject("startTrendButton.ImageIndex")));
			((System.Windows.Forms.Control)(this.startTrendButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTrendButton.ImeMode")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Location = ((System.Drawing.Point)(resources.GetObject("startTrendButton.Location")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Name = "startTrendButton";
			((System.Windows.Forms.Control)(this.startTrendButton)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTrendButton.RightToLeft")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Size = ((System.Drawing.Size)(resources.GetObject("startTrendButton.Size")));
			((System.Windows.Forms.Control)(this.startTrendButton)).TabIndex = ((int)(resources.GetObject("startTrendButton.TabIndex")));
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).TabStop = true;
			this.startTrendButton.Text = resources.GetString("startTrendButton.Text");
			((System.Windows.Forms.RadioButton)(this.startTrendButton)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.TextAlign")));
			((System.Windows.Forms.Control)(this.startTrendButton)).Visible = ((bool)(resources.GetObject("startTrendButton.Visible")));
			// 
			// editButton
			// 
			((System.Windows.Forms.Control)(this.editButton)).AccessibleDescription = resources.GetString("editButton.AccessibleDescription");
			((System.Windows.Forms.Control)(this.editButton)).AccessibleName = resources.GetString("editButton.AccessibleName");
			((System.Windows.Forms.Control)(this.editButton)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editButton.Anchor")));
			((System.Windows.Forms.Control)(this.editButton)).BackColor = System.Drawing.SystemColors.Control;
			((System.Windows.Forms.Control)(this.editButton)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editButton.BackgroundImage")));
			((System.Windows.Forms.Control)(this.editButton)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editButton.Dock")));
			((System.Windows.Forms.Control)(this.editButton)).Enabled = ((bool)(resources.GetObject("editButton.Enabled")));
			((System.Windows.Forms.Button)(this.editButton)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("editButton.FlatStyle")));
			((System.Windows.Forms.Control)(this.editButton)).Font = ((System.Drawing.Font)(resources.GetObject("editButton.Font")));
			((System.Windows.Forms.Button)(this.editButton)).Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
			((System.Windows.Forms.Button)(this.editButton)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.ImageAlign")));
			((System.Windows.Forms.Button)(this.editButton)).ImageIndex = ((int)(resources.GetObject("editButton.ImageIndex")));
			((System.Windows.Forms.Control)(this.editButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editButton.ImeMode")));
			((System.Windows.Forms.Control)(this.editButton)).Location = ((System.Drawing.Point)(resources.GetObject("editButton.Location")));
			((System.Windows.Forms.Control)(this.editButton)).Name = "editButton";
			((System.Windows.Forms.Control)(this.editButton)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editButton.RightToLeft")));
			((System.Windows.Forms.Control)(this.editButton)).Size = ((System.Drawing.Size)(resources.GetObject("editButton.Size")));
			((System.Windows.Forms.Control)(this.editButton)).TabIndex = ((int)(resources.GetObject("editButton.TabIndex")));
			this.editButton.Text = resources.GetString("editButton.Text");
			((System.Windows.Forms.Button)(this.editButton)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.TextAlign")));
			((System.Windows.Forms.Control)(this.editButton)).Visible = ((bool)(resources.GetObject("editButton.Visible")));
			this.editButton.Click += new System.EventHandler(this.OnEditClicked);
			// 
			// startTimeUpDown
			// 
			((System.Windows.Forms.Control)(this.startTimeUpDown)).AccessibleDescription = resources.GetString("startTimeUpDown.AccessibleDescription");
			((System.Windows.Forms.Control)(this.startTimeUpDown)).AccessibleName = resources.GetString("startTimeUpDown.AccessibleName");
			((System.Windows.Forms.Control)(this.startTimeUpDown)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeUpDown.Anchor")));
			((System.Windows.Forms.Control)(this.startTimeUpDown)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeUpDown.Dock")));
			this.startTimeUpDown.Enabled = ((bool)(resources.GetObject("startTimeUpDown.Enabled")));
			((System.Windows.Forms.Control)(this.startTimeUpDown)).Font = ((System.Drawing.Font)(resources.GetObject("startTimeUpDown.Font")));
			((System.Windows.Forms.Control)(this.startTimeUpDown)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeUpDown.ImeMode")));
			this.startTimeUpDown.Location = ((System.Drawing.Point)(resources.GetObject("startTimeUpDown.Location")));
			this.startTimeUpDown.Maximum = new System.Decimal(new int[] {999,0,0,0});
			this.startTimeUpDown.Name = "startTimeUpDown";
			((System.Windows.Forms.Control)(this.startTimeUpDown)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeUpDown.RightToLeft")));
			this.startTimeUpDown.Size = ((System.Drawing.Size)(resources.GetObject("startTimeUpDown.Size")));
			this.startTimeUpDown.TabIndex = ((int)(resources.GetObject("startTimeUpDown.TabIndex")));
			this.startTimeUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("startTimeUpDown.TextAlign")));
			this.startTimeUpDown.ThousandsSeparator = ((bool)(resources.GetObject("startTimeUpDown.ThousandsSeparator")));
			this.startTimeUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("startTimeUpDown.UpDownAlign")));
			((System.Windows.Forms.Control)(this.startTimeUpDown)).Visible = ((bool)(resources.GetObject("startTimeUpDown.Visible")));
			this.startTimeUpDown.Leave += new System.EventHandler(this.startTimeUpDown_Leave);
			// 
			// durationUpDown
			// 
			((System.Windows.Forms.Control)(this.durationUpDown)).AccessibleDescription = resources.GetString("durationUpDown.AccessibleDescription");
			((System.Windows.Forms.Control)(this.durationUpDown)).AccessibleName = resources.GetString("durationUpDown.AccessibleName");
			((System.Windows.Forms.Control)(this.durationUpDown)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationUpDown.Anchor")));
			((System.Windows.Forms.Control)(this.durationUpDown)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationUpDown.Dock")));
			this.durationUpDown.Enabled = ((bool)(resources.GetObject("durationUpDown.Enabled")));
			((System.Windows.Forms.Control)(this.durationUpDown)).Font = ((System.Drawing.Font)(resources.GetObject("durationUpDown.Font")));
			((System.Windows.Forms.Control)(this.durationUpDown)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationUpDown.ImeMode")));
			this.durationUpDown.Location = ((System.Drawing.Point)(resources.GetObject("durationUpDown.Location")));
			this.durationUpDown.Maximum = new System.Decimal(new int[] {999,0,0,0});
			this.durationUpDown.Name = "durationUpDown";
			((System.Windows.Forms.Control)(this.durationUpDown)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationUpDown.RightToLeft")));
			this.durationUpDown.Size = ((System.Drawing.Size)(resources.GetObject("durationUpDown.Size")));
			this.durationUpDown.TabIndex = ((int)(resources.GetObject("durationUpDown.TabIndex")));
			this.durationUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("durationUpDown.TextAlign")));
			this.durationUpDown.ThousandsSeparator = ((bool)(resources.GetObject("durationUpDown.ThousandsSeparator")));
			this.durationUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("durationUpDown.UpDownAlign")));
			this.durationUpDown.Value = new System.Decimal(new int[] {10,0,0,0});
			((System.Windows.Forms.Control)(this.durationUpDown)).Visible = ((bool)(resources.GetObject("durationUpDown.Visible")));
			this.durationUpDown.Leave += new System.EventHandler(this.durationUpDown_Leave);
			// 
			// startTimeLabel
			// 
			((System.Windows.Forms.Control)(this.startTimeLabel)).AccessibleDescription = resources.GetString("startTimeLabel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.startTimeLabel)).AccessibleName = resources.GetString("startTimeLabel.AccessibleName");
			((System.Windows.Forms.Control)(this.startTimeLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeLabel.Anchor")));
			((System.Windows.Forms.Label)(this.startTimeLabel)).AutoSize = ((bool)(resources.GetObject("startTimeLabel.AutoSize")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeLabel.Dock")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Enabled = ((bool)(resources.GetObject("startTimeLabel.Enabled")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Font = ((System.Drawing.Font)(resources.GetObject("startTimeLabel.Font")));
			((System.Windows.Forms.Label)(this.startTimeLabel)).Image = ((System.Drawing.Image)(resources.GetObject("startTimeLabel.Image")));
			((System.Windows.Forms.Label)(this.startTimeLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.startTimeLabel)).ImageIndex = ((int)(resources.GetObject("startTimeLabel.ImageIndex")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeLabel.ImeMode")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Location = ((System.Drawing.Point)(resources.GetObject("startTimeLabel.Location")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Name = "startTimeLabel";
			((System.Windows.Forms.Control)(this.startTimeLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeLabel.RightToLeft")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Size = ((System.Drawing.Size)(resources.GetObject("startTimeLabel.Size")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).TabIndex = ((int)(resources.GetObject("startTimeLabel.TabIndex")));
			this.startTimeLabel.Text = resources.GetString("startTimeLabel.Text");
			((System.Windows.Forms.Label)(this.startTimeLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeLabel.TextAlign")));
			((System.Windows.Forms.Control)(this.startTimeLabel)).Visible = ((bool)(resources.GetObject("startTimeLabel.Visible")));
			// 
			// durationLabel
			// 
			((System.Windows.Forms.Control)(this.durationLabel)).AccessibleDescription = resources.GetString("durationLabel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.durationLabel)).AccessibleName = resources.GetString("durationLabel.AccessibleName");
			((System.Windows.Forms.Control)(this.durationLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationLabel.Anchor")));
			((System.Windows.Forms.Label)(this.durationLabel)).AutoSize = ((bool)(resources.GetObject("durationLabel.AutoSize")));
			((System.Windows.Forms.Control)(this.durationLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationLabel.Dock")));
			((System.Windows.Forms.Control)(this.durationLabel)).Enabled = ((bool)(resources.GetObject("durationLabel.Enabled")));
			((System.Windows.Forms.Control)(this.durationLabel)).Font = ((System.Drawing.Font)(resources.GetObject("durationLabel.Font")));
			((System.Windows.Forms.Label)(this.durationLabel)).Image = ((System.Drawing.Image)(resources.GetObject("durationLabel.Image")));
			((System.Windows.Forms.Label)(this.durationLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.durationLabel)).ImageIndex = ((int)(resources.GetObject("durationLabel.ImageIndex")));
			((System.Windows.Forms.Control)(this.durationLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationLabel.ImeMode")));
			((System.Windows.Forms.Control)(this.durationLabel)).Location = ((System.Drawing.Point)(resources.GetObject("durationLabel.Location")));
			((System.Windows.Forms.Control)(this.durationLabel)).Name = "durationLabel";
			((System.Windows.Forms.Control)(this.durationLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationLabel.RightToLeft")));
			((System.Windows.Forms.Control)(this.durationLabel)).Size = ((System.Drawing.Size)(resources.GetObject("durationLabel.Size")));
			((System.Windows.Forms.Control)(this.durationLabel)).TabIndex = ((int)(resources.GetObject("durationLabel.TabIndex")));
			this.durationLabel.Text = resources.GetString("durationLabel.Text");
			((System.Windows.Forms.Label)(this.durationLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationLabel.TextAlign")));
			((System.Windows.Forms.Control)(this.durationLabel)).Visible = ((bool)(resources.GetObject("durationLabel.Visible")));
			// 
			// durationCheckBox
			// 
			((System.Windows.Forms.Control)(this.durationCheckBox)).AccessibleDescription = resources.GetString("durationCheckBox.AccessibleDescription");
			((System.Windows.Forms.Control)(this.durationCheckBox)).AccessibleName = resources.GetString("durationCheckBox.AccessibleName");
			((System.Windows.Forms.Control)(this.durationCheckBox)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationCheckBox.Anchor")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("durationCheckBox.Appearance")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("durationCheckBox.BackgroundImage")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.CheckAlign")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationCheckBox.Dock")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Enabled = ((bool)(resources.GetObject("durationCheckBox.Enabled")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("durationCheckBox.FlatStyle")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Font = ((System.Drawing.Font)(resources.GetObject("durationCheckBox.Font")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).Image = ((System.Drawing.Image)(resources.GetObject("durationCheckBox.Image")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.ImageAlign")));
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).ImageIndex = ((int)(resources.GetObject("durationCheckBox.ImageIndex")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationCheckBox.ImeMode")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Location = ((System.Drawing.Point)(resources.GetObject("durationCheckBox.Location")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Name = "durationCheckBox";
			((System.Windows.Forms.Control)(this.durationCheckBox)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationCheckBox.RightToLeft")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Size = ((System.Drawing.Size)(resources.GetObject("durationCheckBox.Size")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).TabIndex = ((int)(resources.GetObject("durationCheckBox.TabIndex")));
			this.durationCheckBox.Text = resources.GetString("durationCheckBox.Text");
			((System.Windows.Forms.CheckBox)(this.durationCheckBox)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.TextAlign")));
			((System.Windows.Forms.Control)(this.durationCheckBox)).Visible = ((bool)(resources.GetObject("durationCheckBox.Visible")));
			this.durationCheckBox.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// treeViewImageList
			// 
			this.treeViewImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("treeViewImageList.ImageSize")));
			this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// trendBox
			// 
			((System.Windows.Forms.Control)(this.trendBox)).AccessibleDescription = resources.GetString("trendBox.AccessibleDescription");
			((System.Windows.Forms.Control)(this.trendBox)).AccessibleName = resources.GetString("trendBox.AccessibleName");
			((System.Windows.Forms.Control)(this.trendBox)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trendBox.Anchor")));
			((System.Windows.Forms.TextBox)(this.trendBox)).AutoSize = ((bool)(resources.GetObject("trendBox.AutoSize")));
			((System.Windows.Forms.TextBox)(this.trendBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trendBox.BackgroundImage")));
			((System.Windows.Forms.Control)(this.trendBox)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trendBox.Dock")));
			((System.Windows.Forms.Control)(this.trendBox)).Enabled = ((bool)(resources.GetObject("trendBox.Enabled")));
			((System.Windows.Forms.Control)(this.trendBox)).Font = ((System.Drawing.Font)(resources.GetObject("trendBox.Font")));
			((System.Windows.Forms.Control)(this.trendBox)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trendBox.ImeMode")));
			((System.Windows.Forms.Control)(this.trendBox)).Location = ((System.Drawing.Point)(resources.GetObject("trendBox.Location")));
			((System.Windows.Forms.TextBox)(this.trendBox)).MaxLength = ((int)(resources.GetObject("trendBox.MaxLength")));
			((System.Windows.Forms.TextBox)(this.trendBox)).Multiline = ((bool)(resources.GetObject("trendBox.Multiline")));
			((System.Windows.Forms.Control)(this.trendBox)).Name = "trendBox";
			((System.Windows.Forms.TextBox)(this.trendBox)).PasswordChar = ((char)(resources.GetObject("trendBox.PasswordChar")));
			((System.Windows.Forms.TextBox)(this.trendBox)).ReadOnly = true;
			((System.Windows.Forms.Control)(this.trendBox)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trendBox.RightToLeft")));
			((System.Windows.Forms.TextBox)(this.trendBox)).ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("trendBox.ScrollBars")));
			((System.Windows.Forms.Control)(this.trendBox)).Size = ((System.Drawing.Size)(resources.GetObject("trendBox.Size")));
			((System.Windows.Forms.Control)(this.trendBox)).TabIndex = ((int)(resources.GetObject("trendBox.TabIndex")));
			this.trendBox.Text = resources.GetString("trendBox.Text");
			((System.Windows.Forms.TextBox)(this.trendBox)).TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("trendBox.TextAlign")));
			((System.Windows.Forms.Control)(this.trendBox)).Visible = ((bool)(resources.GetObject("trendBox.Visible")));
			((System.Windows.Forms.TextBox)(this.trendBox)).WordWrap = ((bool)(resources.GetObject("trendBox.WordWrap")));
			// 
			// startTimeUnitLabel
			// 
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).AccessibleDescription = resources.GetString("startTimeUnitLabel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).AccessibleName = resources.GetString("startTimeUnitLabel.AccessibleName");
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeUnitLabel.Anchor")));
			((System.Windows.Forms.Label)(this.startTimeUnitLabel)).AutoSize = ((bool)(resources.GetObject("startTimeUnitLabel.AutoSize")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeUnitLabel.Dock")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Enabled = ((bool)(resources.GetObject("startTimeUnitLabel.Enabled")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Font = ((System.Drawing.Font)(resources.GetObject("startTimeUnitLabel.Font")));
			((System.Windows.Forms.Label)(this.startTimeUnitLabel)).Image = ((System.Drawing.Image)(resources.GetObject("startTimeUnitLabel.Image")));
			((System.Windows.Forms.Label)(this.startTimeUnitLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeUnitLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.startTimeUnitLabel)).ImageIndex = ((int)(resources.GetObject("startTimeUnitLabel.ImageIndex")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeUnitLabel.ImeMode")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Location = ((System.Drawing.Point)(resources.GetObject("startTimeUnitLabel.Location")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Name = "startTimeUnitLabel";
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeUnitLabel.RightToLeft")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Size = ((System.Drawing.Size)(resources.GetObject("startTimeUnitLabel.Size")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).TabIndex = ((int)(resources.GetObject("startTimeUnitLabel.TabIndex")));
			this.startTimeUnitLabel.Text = resources.GetString("startTimeUnitLabel.Text");
			((System.Windows.Forms.Label)(this.startTimeUnitLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeUnitLabel.TextAlign")));
			((System.Windows.Forms.Control)(this.startTimeUnitLabel)).Visible = ((bool)(resources.GetObject("startTimeUnitLabel.Visible")));
			// 
			// durationUnitLabel
			// 
			((System.Windows.Forms.Control)(this.durationUnitLabel)).AccessibleDescription = resources.GetString("durationUnitLabel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.durationUnitLabel)).AccessibleName = resources.GetString("durationUnitLabel.AccessibleName");
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationUnitLabel.Anchor")));
			((System.Windows.Forms.Label)(this.durationUnitLabel)).AutoSize = ((bool)(resources.GetObject("durationUnitLabel.AutoSize")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationUnitLabel.Dock")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Enabled = ((bool)(resources.GetObject("durationUnitLabel.Enabled")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Font = ((System.Drawing.Font)(resources.GetObject("durationUnitLabel.Font")));
			((System.Windows.Forms.Label)(this.durationUnitLabel)).Image = ((System.Drawing.Image)(resources.GetObject("durationUnitLabel.Image")));
			((System.Windows.Forms.Label)(this.durationUnitLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationUnitLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.durationUnitLabel)).ImageIndex = ((int)(resources.GetObject("durationUnitLabel.ImageIndex")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationUnitLabel.ImeMode")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Location = ((System.Drawing.Point)(resources.GetObject("durationUnitLabel.Location")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Name = "durationUnitLabel";
			((System.Windows.Forms.Control)(this.durationUnitLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationUnitLabel.RightToLeft")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Size = ((System.Drawing.Size)(resources.GetObject("durationUnitLabel.Size")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).TabIndex = ((int)(resources.GetObject("durationUnitLabel.TabIndex")));
			this.durationUnitLabel.Text = resources.GetString("durationUnitLabel.Text");
			((System.Windows.Forms.Label)(this.durationUnitLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationUnitLabel.TextAlign")));
			((System.Windows.Forms.Control)(this.durationUnitLabel)).Visible = ((bool)(resources.GetObject("durationUnitLabel.Visible")));
			// 
			// TrendAction
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TrendAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.startTimeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.durationUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code



		/// <summary>
		/// Toggles the duration field relative to its current state; OnCheckChanged runs after it
		/// and sets the final value.
		/// </summary>
		private void checkBox1_CheckedChanged (object sender,System.EventArgs e)
		{
			if (durationUpDown.Enabled)
			{
				durationUpDown.Enabled=false;
			}
			else
			{
				durationUpDown.Enabled=true;
			}
		}

		protected override void OnSizeChanged (System.EventArgs e)
		{
			base.OnSizeChanged (e);
			// The null checks cover size changes raised inside InitializeComponent, before
			// InitializeCustomLayout has created the tree.
			if (theTree!=null && trendBox!=null)
			{
                theTree.Width = trendBox.Width;
				// Keeps 10 px between the bottom of the tree and the duration label.
				theTree.Height=durationLabel.Location.Y-theTree.Location.Y-10;
			}
		}


		/// <summary>
		/// Stores the full path and the encryption flag, but shows only the part after the last
		/// separator, so "a\b\x.tnd" shows as "x.tnd".
		/// </summary>
		protected void OnSelectedFromTree (object sender, string filenamefullpath,bool isEncrypted)
		{
			string trendBoxName = filenamefullpath;
            selectedPath = filenamefullpath;
            isSelectedEncrypted = isEncrypted;
			// cut off backward slahes
			int index=filenamefullpath.LastIndexOf (Path.DirectorySeparatorChar);
			if (index!=-1)
			{
                trendBoxName = filenamefullpath.Substring(index + 1);
			}
			trendBox.Text=trendBoxName;
		}

		protected void OnEditClicked (object sender, System.EventArgs e)
		{
                  if (!flagTrendStartTransmittet)
				  {
                      StartTrendEditor(this.Handle.ToInt32());
				  }
		
		}

		/// <summary>
		/// The duration field is enabled only for the two start options, and only when its check
		/// box is ticked; the start-time field and the duration check box follow the start options.
		/// </summary>
		protected void OnCheckChanged (object sender, System.EventArgs e)
		{
			if (sender==durationCheckBox) 
			{
				durationUpDown.Enabled=
					(startTrendButton.Checked ||startThisStopAll.Checked ) && durationCheckBox.Checked;
				durationLabel.Enabled=durationUpDown.Enabled;
                durationUnitLabel.Enabled = durationUpDown.Enabled;
			}
			else
			{
				try
				{
					// do updown's first cause old vals get lost otherwise
			

					if (stopAllButton.Checked) 
					{
                        // A single space marks "no trend" for stop all; onExit lets it through
                        // only while stopAllButton is checked.
                        selectedPath = " ";
						trendBox.Text="";
						theTree.CollapseAll ();
					}
					else if (stopTrendButton.Checked)
					{
						theTree.Enabled=true;
					}
					else //startThisStopAll, startTrendButton 
					{
						theTree.Enabled=true;
					}
				
					startTimeUpDown.Enabled=
						startTrendButton.Checked ||startThisStopAll.Checked ;
					startTimeLabel.Enabled=startTimeUpDown.Enabled;
                    startTimeUnitLabel.Enabled = startTimeUpDown.Enabled;
					durationUpDown.Enabled=
						(startTrendButton.Checked ||startThisStopAll.Checked ) && durationCheckBox.Checked;
					durationLabel.Enabled=durationUpDown.Enabled;
                    durationUnitLabel.Enabled = durationUpDown.Enabled;
					durationCheckBox.Enabled=startTimeUpDown.Enabled;
				}
				catch (Exception exc)
				{
					Params.log (DateTime.Now.ToString() + " (TrendAction.cs) OnCheckChanged() " + exc.ToString())  ; 
				}
			}
		}

		public override bool isEventType()
		{
			return false;
		}

		/// <summary>
		/// Reads tokens in the order getAttributes writes them, so "x.tnd;2;5;0;10;0;1" gives the
		/// path, mode 2, a 5-minute start, a skipped 0, a 10-minute duration, a skipped 0, and
		/// durationMode 1 (duration box checked).
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			if (attributes==null) // must not happen; just to be sure ;)
				attributes="";

			SupportClass.Tokenizer st=new SupportClass.Tokenizer (attributes,";");

			string path = "";
			int mode=1;

			// Format :
			// {path}<;mode>;0;startTime;1;duration;5;<UnitNr>
			// default duration : 10 minutes
			// default mode: start trend

			// path
			if (st.HasMoreTokens ())
			{
				path=st.NextToken();
			}

			// mode
			string modeToken;
			if (st.HasMoreTokens ())
			{
				modeToken=st.NextToken();
				// int.Parse throws on a non-numeric token, and nothing catches that here.
				mode=int.Parse(modeToken);
			}
			
			// start time
			string startTimeToken;
			if (st.HasMoreTokens ())
			{
				startTimeToken=st.NextToken();	
				// NumericUpDown throws when Value is above its Maximum of 999 or below its
				// Minimum.
				startTimeUpDown.Value=(decimal)(int.Parse(startTimeToken));
			}
			// 0
			if (st.HasMoreTokens ())
			{
				st.NextToken();
			}
		
			// action duration
			int durationMode=0;
			if (st.HasMoreTokens ())
			{
				string durationToken=st.NextToken();
				durationUpDown.Value=(decimal)(int.Parse(durationToken));
			}
			// unit marker 1
			if (st.HasMoreTokens ())
			{
				st.NextToken();
			}
			// unit marker 2
			if (st.HasMoreTokens ())
			{
				string durationModeToken=st.NextToken();
				durationMode=int.Parse(durationModeToken);
			}
			else
			durationMode=1;
			// workaround for empty strings
			if (attributes.Equals(""))
				durationMode=0;
		
			// 0: setAll, 1: setTrend, 2: setOthers
			if (durationMode==0)
			{
				durationCheckBox.Checked=false;
				durationLabel.Enabled=false;
				durationUpDown.Enabled=false;
                durationUnitLabel.Enabled = false;
			}
			else if (durationMode==1)
			{
				durationCheckBox.Checked=true;
				durationLabel.Enabled=true;
				durationUpDown.Enabled=true;
                durationUnitLabel.Enabled = true;
			}

			// Mode 1 is start, 2 is start this and stop the others, anything above 2 is stop
			// (getAttributes writes 9), and 0 is stop all with the tree disabled; a negative mode
			// changes no option.
			if (mode==1)
			{
				startTrendButton.Checked=true;
			}
			else if (mode==2)
			{
				startThisStopAll.Checked=true;
			}
			else if (mode>2) 
			{
				stopTrendButton.Checked=true;
			}
			else if (mode==0)
			{
				theTree.Enabled=false;
				stopAllButton.Checked=true;
			}

			// The encryption flag comes from the tree node when the path is found and is false
			// otherwise, but selectedPath keeps the path in both cases.
			if (mode>0 && path.Length>=1)
			{
				if (theTree.setSelectedNodeFromPath (path))
				{
                    isSelectedEncrypted = ((MyTreeNode2)theTree.SelectedNode).IsEncrypted;
				}
                else
                {
                    isSelectedEncrypted = false;
                }
                selectedPath = path;
			}

			// The enabled states are set again here because assigning Checked its current value
			// raises no CheckedChanged.
			startTimeUpDown.Enabled=startTrendButton.Checked ||startThisStopAll.Checked ;
			startTimeLabel.Enabled=startTimeUpDown.Enabled;
            startTimeUnitLabel.Enabled = startTimeUpDown.Enabled;
			durationUpDown.Enabled=
				(startTrendButton.Checked ||startThisStopAll.Checked ) && durationCheckBox.Checked;
			durationLabel.Enabled=durationUpDown.Enabled;
            durationUnitLabel.Enabled = durationUpDown.Enabled;
		}

		/// <summary>
		/// Stop all writes a single space as the path; for example, stopping a trend with a 0
		/// start, a 10-minute duration and the box unchecked gives "x.tnd;9;0;0;10;0;0".
		/// </summary>
		public override string getAttributes()
		{
            string attributes = selectedPath;
			string mode=";1";
			string durationMode=";0";

			// stopAll hat keine Parameter durch fehlenden path

			if (stopTrendButton.Checked) 
			{
				mode=";9";
			}
			else if (stopAllButton.Checked)
			{
				mode=";0";
				attributes=" ";
			}
			else if (startThisStopAll.Checked)
			{
				mode=";2";
			}

			if (durationCheckBox.Checked)
			{
				durationMode=";1";
			}
			try
			{
				attributes+=mode + ";" + startTimeUpDown.Value.ToString
					() + ";0;" + durationUpDown.Value.ToString ()+";0" ;
				attributes+=durationMode;

			}
			catch (FormatException exc)
			{
				Params.log (DateTime.Now.ToString() + " (TrendAction.cs) getAttributes() " + exc.ToString())  ; 
			}
			return attributes;
		}

		/// <summary>
		/// The snapshot taken here is what onCancel restores through UnPackAttributes.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes=this.getAttributes ();
		}

		/// <summary>
		/// Minutes become seconds, so starting this trend and stopping the others with start 5 and
		/// duration 10 checked gives SendTrendAction {"x.tnd"} 2 300 600; with the duration
		/// unchecked the last value is 0.
		/// </summary>
		public override string getAssociatedCode()
		{
            string code = selectedPath;
 
			string	startMode=" 1";
			string	durationTime="0";
			// start_mode
			if(stopTrendButton.Checked)
			{
				startMode=" 9";
			}
			else if (stopAllButton.Checked)
			{
				startMode=" 0";
			}
			else if (startThisStopAll.Checked)
			{
				startMode=" 2";
			}
			// duration_time
			if (durationCheckBox.Checked)
			{
				durationTime=getDurationTime ();
			}
            code = "SendTrendAction {\"" + code + "\"}" + startMode + " " + getOffsetTime() + " " + durationTime;
			// workaround for trend stop
			if(stopTrendButton.Checked)
			{
                // Appended only for the stop option.
                code += "; after 500";
			}

			return code;		
		}

		private string getDurationTime ()
		{
            // The value is converted to seconds and clamped to maxTrendTime * 60.
            int durationTimeSec =  (int)durationUpDown.Value;
            int durationInSec = durationTimeSec*60;
            if ( durationInSec> (maxTrendTime*60))
                durationInSec = (maxTrendTime*60);

            return durationInSec.ToString();
		}

		private string getOffsetTime ()
		{
            int startTimeSec = (int)startTimeUpDown.Value;
            int startInSec = startTimeSec * 60;
            if (startInSec > (maxTrendTime * 60))
                startInSec = (maxTrendTime * 60);

            return startInSec.ToString();
		}

		/// <summary>
		/// The start label is always built first and then replaced for the stop options; the
		/// stop-others option reuses its detail part.
		/// </summary>
		public override string getIdentification()
		{
			string tree=selectedPath;

			string identification=Params.resTranslate("startTrendActionText")+": ";
			string subIdentification;
			subIdentification=tree+"  ("+Params.resTranslate("startText")+": "+
				startTimeUpDown.Value.ToString()+ " "+ Params.resTranslate("minuteText");
			if (durationCheckBox.Checked)
			{
				subIdentification+=", "+Params.resTranslate("durationActionText") +": "
					+durationUpDown.Value.ToString() + " "+ Params.resTranslate("minuteText");
			}
			subIdentification+=")";
			identification+=subIdentification;
			if (stopTrendButton.Checked) 
			{
				identification=Params.resTranslate("stopTrendActionText")+": "+tree;
			}
			else if (stopAllButton.Checked)
			{
				identification=Params.resTranslate("stopAllTrendsActionText");
			}
			else if (startThisStopAll.Checked)
			{
				identification=Params.resTranslate("startTrendStopOthersActionText")+": "+subIdentification;
			}
			return identification;
		}

		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}

		public override void onExit ()
		{
			// The duration is checked even when its box is unticked, so a duration below 1 blocks
			// every exit.
			int startTime=(int)startTimeUpDown.Value;
			int duration=(int)durationUpDown.Value;

			
				if (startTime>maxTrendTime || duration>maxTrendTime || duration<1)
		{
			InvalidExit (Params.resTranslate("valueOutOfRangeText"),Params.resTranslate("titleTimeEventText"));

		}
				else
				{
                    String path = selectedPath;
					// A missing path cancels the dialog unless the stop-all option is chosen.
					if (path == null || path.Equals("") || path.Equals(" ")) 
					{
						// wenn stopAll: Pfad unerheblich
						if (!stopAllButton.Checked)
						{
							fireCancel ();
							return;
						}
					}
					if (!Params.isAscii (path))
					{
                        // A non-ASCII path clears the selection and cancels instead of saving.
                        selectedPath = "";
						MessageBox.Show (Params.resTranslate("ErrorNonAscii"));
						fireCancel ();
					}

					else base.onExit ();
				}
		}

		/// <summary>
		/// Remembers the selected node's FullPath, refills the tree, then selects that path again;
		/// events that arrive after the form is disposed are ignored.
		/// </summary>
		private void OnChanged(object source, System.IO.FileSystemEventArgs e)
		{
			// Specify what is done when a file is changed, created, or deleted.
            try
            {
                string path = theTree.SelectedNode != null ? theTree.SelectedNode.FullPath : "";
                theTree.fill(Params.UserBase + Params.TRENDS_DIR, ".tnd", false);
                if (path != "")
                {
                    theTree.setSelectedNodeFromPath(path);
                }
            }
            catch (ObjectDisposedException)
            {
                
            }
		}

		private void OnRenamed(object source, System.IO.RenamedEventArgs e)
		{
            try
            {
                string path = theTree.SelectedNode != null ? theTree.SelectedNode.FullPath : "";
                theTree.fill(Params.UserBase + Params.TRENDS_DIR, ".tnd", false);
                if (path != "")
                {
                    theTree.setSelectedNodeFromPath(path);
                }
            }
            catch (ObjectDisposedException)
            {

            }
		}

		/// <summary>
		/// Math.Round on a decimal rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		private void startTimeUpDown_Leave(object sender, System.EventArgs e)
		{
            startTimeUpDown.Value = Math.Round(startTimeUpDown.Value, 0);
		}

		private void durationUpDown_Leave(object sender, System.EventArgs e)
		{
            durationUpDown.Value = Math.Round(durationUpDown.Value, 0);
		}
	}

}
