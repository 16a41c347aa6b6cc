/*
 * Edits one trend step of a scenario. The user picks a trend file from a tree of the trends
 * folder, then chooses start, start-and-stop-others, stop, or stop-all, plus a start offset and an
 * optional duration, both in minutes. The settings are saved as a semicolon-separated attribute
 * string through getAttributes and UnPackAttributes. getAssociatedCode turns them into a
 * SendTrendAction command with times in seconds. A FileSystemWatcher refills the tree when the
 * folder changes. The Edit button starts the external trend editor with ShellExecute, or, once the
 * editor has sent back its window handle through a registered window message, sends it the
 * selected path with WM_COPYDATA.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;
using OpenSaveLibrary;
using System.Security.Cryptography;

namespace ValdaVo
{
	public class TrendAction : ScenarioElement
	{
    /// <summary>
    /// Upper limit in minutes for start and duration; it matches the 999 Maximum of both
    /// NumericUpDowns, onExit rejects larger values, and the seconds helpers clamp to
    /// maxTrendTime*60.
    /// </summary>
    int maxTrendTime = 999;
    /// <summary>
    /// Set from a tree selection or from unpacked attributes; a single space is written when
    /// stop-all is chosen, and empty or single space counts as nothing selected in onExit.
    /// </summary>
    string selectedPath = "";
    /// <summary>
    /// When true, ".tnd.cy8" is appended to selectedPath before the path is passed to the trend
    /// editor.
    /// </summary>
    bool isSelectedEncrypted = false;
    /// <summary>
    /// Stays null when the trends folder is missing and cannot be created, so
    /// InitializeCustomLayout and Dispose check for null.
    /// </summary>
    FileSystemWatcher watcher;
   
    /// <summary>
    /// Zero until the editor reports ready; StartTrendEditor checks it with IsWindow before reusing
    /// it, so a closed editor leads to a fresh launch.
    /// </summary>
    private int trendEditorWindowHandle = 0;
    #region trendEditor handling
    private const string windowMessageTrendEditReadyString = "TrendEditorReady";
    private const string windowMessageTrendEditFileOpenString = "TrendRequestFileOpen";
    /// <summary>
    /// Static, so the two message ids are registered once per process and shared by every
    /// TrendAction instance.
    /// </summary>
    private static bool registered = false; // Don't do this more than once per app
    public static uint windowMessageTrendEditReady = 0;
    public static uint windowMessageTrendEditFileOpen = 0;

    /// <summary>
    /// Set after the editor is launched and cleared when it reports ready or a path is sent; while
    /// set, OnEditClicked ignores clicks, so repeated clicks cannot start more editor processes.
    /// </summary>
    bool flagTrendStartTransmittet = false;

    public int TrendEditorHandle
    {
      get { return trendEditorWindowHandle; }
      set { trendEditorWindowHandle = value; }
    }


    /// <summary>
    /// Subclasses this dialog's own window through AssignHandle in InitializeWIN32Stuff so the
    /// registered ready message can be caught.
    /// </summary>
    public class WindowMessageHandler : NativeWindow
    {
      private TrendAction tRef;
      public WindowMessageHandler(TrendAction _t)
      {
        tRef = _t;
      }

      [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
      protected override void WndProc(ref Message m)
      {
        int hWnd = m.HWnd.ToInt32();
        
        // The editor's handle arrives in WParam; storing it and clearing the launch flag sends the
        // next Edit click through sendTrendName instead of starting another process.
        if (m.Msg == TrendAction.windowMessageTrendEditReady)
        {
          tRef.TrendEditorHandle = (int)m.WParam; // der geöffnete TrendEditor übergibt seinen HANDLE 
          tRef.flagTrendStartTransmittet = false;
          // A zero result, without passing the message to the base WndProc, marks it handled;
          // every other message goes to the default processing.
          m.Result = (IntPtr)0;
        }
        else
        {
          base.WndProc(ref m);
        }
      }
    }
    #endregion

    #region Winforms stuff
    private System.EventHandler checkHandler;
    private MyFileTreeView theTree;
    private MyFileTreeView.FileSelectedExEventHandler theTreeHandler;

    private System.Windows.Forms.TextBox trendBox;

    private System.Windows.Forms.RadioButton stopAllButton;
    private System.Windows.Forms.RadioButton stopTrendButton;
    private System.Windows.Forms.RadioButton startThisStopAll;
    private System.Windows.Forms.RadioButton startTrendButton;
    private System.Windows.Forms.Button editButton;

    private System.Windows.Forms.ImageList treeViewImageList;

    private System.Windows.Forms.NumericUpDown startTimeUpDown;
    private System.Windows.Forms.NumericUpDown durationUpDown;

    private System.Windows.Forms.Label startTimeLabel;
    private System.Windows.Forms.Label durationLabel;
    
    private System.Windows.Forms.CheckBox durationCheckBox;
    private System.Windows.Forms.Label startTimeUnitLabel;
    private System.Windows.Forms.Label durationUnitLabel;
    
    private System.ComponentModel.IContainer components = null;
    #endregion

		#region Constructor
    /// <summary>
    /// The call order below matters: InitializeCustomLayout needs the controls from
    /// InitializeComponent and the watcher, InitializeEventHandlers needs theTree, and
    /// InitializeWIN32Stuff needs a window handle.
    /// </summary>
    public TrendAction()
		{
      // An empty TRENDS_DIR skips folder creation and the watcher; a failed creation is logged and
      // construction continues.
      if (!Directory.Exists(Params.UserBase + Params.TRENDS_DIR) && !(Params.TRENDS_DIR == ""))
      {
        try
        {
          Directory.CreateDirectory(Params.UserBase + Params.TRENDS_DIR);
        }
        catch (Exception exception)
        {
          Params.dbPriOut(exception.Message, 1);
        }
      }
      if (Directory.Exists(Params.UserBase + Params.TRENDS_DIR) && !(Params.TRENDS_DIR == ""))
      {
        watcher = new FileSystemWatcher();
        watcher.Path = Params.UserBase + Params.TRENDS_DIR;
        watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
        watcher.IncludeSubdirectories = true;
        
        // Events are marshalled onto this form's UI thread, so OnChanged and OnRenamed can rebuild
        // the tree directly.
        watcher.SynchronizingObject = this;
      }
      else
      {
        // Shown when there is no usable folder; the tree below then shows its empty or error text.
        MessageBox.Show(Params.resTranslate("TrendfoldersText") + Params.UserBase + " NLDoesNotExistText" + 
          Params.resTranslate("SelectTrendCorruptScenarioText"));
      }

			InitializeComponent();
      InitializeCustomLayout();
			TranslateGUIstrings();
			AdjustLayout();
			InitializeEventHandlers();
			InitializeWIN32Stuff();
		}
		#endregion
		#region Dispose
    /// <summary>
    /// The watcher is not part of components, so it is disposed separately.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
			if( disposing )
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
      base.Dispose( disposing );
		}
    #endregion 
    #region Initialize
    /// <summary>
    /// Places the tree under trendBox and the Edit button to its right; for example trendBox at X
    /// 240 with width 200 puts editButton at X 448.
    /// </summary>
    private void InitializeCustomLayout()
		{
      trendBox.Location = new Point( 240, 32);
			trendBox.Width = 200;

			editButton.Location = new Point(trendBox.Location.X+trendBox.Width+8, trendBox.Location.Y);

      theTree = new MyFileTreeView();

      ImageList imageList1 = new ImageList();
      imageList1.ImageStream = (ImageListStreamer)Params.resImages("folderFileImageListStream");
      theTree.ImageList = imageList1;
      
      try
      {
        if (watcher != null)
        {
          watcher.Changed += new FileSystemEventHandler(OnChanged);
          watcher.Created += new FileSystemEventHandler(OnChanged);
          watcher.Deleted += new FileSystemEventHandler(OnChanged);
          watcher.Renamed += new RenamedEventHandler(OnRenamed);
          // Raising is switched on only after all four handlers are attached, so no change can
          // arrive without a handler.
          watcher.EnableRaisingEvents = true;
        }

        theTree.fill(Params.UserBase + Params.TRENDS_DIR, ".tnd", false);
        theTree.Location = new Point(trendBox.Location.X, trendBox.Location.Y + trendBox.Height + 5);
        // The tree's height fills the gap between editButton's bottom and durationLabel's top,
        // minus 5 pixels.
        theTree.Size = new Size(trendBox.Width, durationLabel.Top - editButton.Bottom - 5);
        // An empty tree shows a background hint instead of staying blank.
        if (theTree.Nodes.Count == 0) theTree.displayBgText(true, Params.resTranslate("NoTrendsAvailText"));
        theTree.TabIndex = 5;
      }
      catch (System.Exception e)
      {
        // Loading errors are shown in the tree and logged, and the tree is still positioned and
        // added below.
        theTree.displayBgText(true, Params.resTranslate("ErrLoadTrendsText"));
        theTree.Location = new Point(trendBox.Location.X, trendBox.Location.Y + trendBox.Height + 5);
        Params.log(DateTime.Now.ToString() + " (TrendAction.cs) InitializeCustomLayout() : error loading trends from file "
         + Params.UserBase + Params.TRENDS_DIR + ". Message is ");
        Params.log("    " + e.Message);
      }
     
      // The tree is added to the panel on every path, even after a load error.
      contentPanel.Controls.Add(theTree);
		}
    /// <summary>
    /// One handler serves all four radio buttons and the duration check box, so every change
    /// recomputes the enabled states the same way.
    /// </summary>
    private void InitializeEventHandlers()
    {
      theTreeHandler = new MyFileTreeView.FileSelectedExEventHandler(this.OnSelectedFromTree);
      theTree.FileSelectedEx += theTreeHandler;

      checkHandler = new System.EventHandler(OnCheckChanged);
      startTrendButton.CheckedChanged += checkHandler;
      stopTrendButton.CheckedChanged += checkHandler;
      startThisStopAll.CheckedChanged += checkHandler;
      stopAllButton.CheckedChanged += checkHandler;
      durationCheckBox.CheckedChanged += checkHandler;
    }

    /// <summary>
    /// Overwrites the texts loaded from resources in InitializeComponent with translated strings.
    /// </summary>
    private void TranslateGUIstrings()
    {
      startTrendButton.Text = Params.resTranslate("startTrendText");
      stopTrendButton.Text = Params.resTranslate("stopTrendText");
      startThisStopAll.Text = Params.resTranslate("startTrendStopOthersText");
      stopAllButton.Text = Params.resTranslate("StopalltrendsText");
      durationCheckBox.Text = Params.resTranslate("setDurationText");
      startTimeLabel.Text = Params.resTranslate("startTimeText");
      startTimeUnitLabel.Text = Params.resTranslate("minuteText");
      durationLabel.Text = Params.resTranslate("durationText");
      durationUnitLabel.Text = Params.resTranslate("minuteText");
      editButton.Text = Params.resTranslate("trendEditText");
      OKButton.Text = Params.resTranslate("labelOkText");
      theCancelButton.Text = Params.resTranslate("labelCancelText");
      this.Text = Params.resTranslate("titleTrendActionText");
    }

    /// <summary>
    /// RegisterWindowMessage returns the same id for the same string in every process, which lets
    /// this dialog and the trend editor agree on the message numbers.
    /// </summary>
    private void InitializeWIN32Stuff()
    {
      if (!registered)
      {
        windowMessageTrendEditReady = Win32.RegisterWindowMessage(windowMessageTrendEditReadyString);
        windowMessageTrendEditFileOpen = Win32.RegisterWindowMessage(windowMessageTrendEditFileOpenString);
        registered = true;
      }
      TrendAction.WindowMessageHandler messageReceiver = new TrendAction.WindowMessageHandler(this);
      int trendHandle = Win32.FindWindow(null, ScenEdit.windowTitle);
      // The message handler is attached to this dialog only if a window with ScenEdit.windowTitle
      // is found; otherwise the ready message is not intercepted.
      if (trendHandle != 0) messageReceiver.AssignHandle(this.Handle); 
    }

    /// <param name="_callerFrameHandle">scenario editor handle</param>
    private void StartTrendEditor(int _callerFrameHandle)
    {
      // gets handle of open editor (remembered in static var) AND checks if it is valid
      if (Win32.IsWindow(TrendEditorHandle) > 0)
      {
        // An editor that is already running gets the path by WM_COPYDATA instead of a second
        // instance being launched.
        sendTrendName(TrendEditorHandle);
      }
      else 
      {
        // if trendEditor should be opened, then open file
        if (!File.Exists(Params.TrendEditorPath))
        {
          // A missing executable is logged and reported, and the launch flag stays clear.
          Params.log("TrendEditor.exe not found in: " + Params.TrendEditorPath);
          MessageBox.Show(Params.resTranslate("TrendEditorNotFoundText"));
        }
        else
        {
          string parameters;
          string trendEditorAbsPath = Params.TrendEditorPath;

          string trendsFolder = Params.UserBase + Params.TRENDS_DIR;  
          // A trailing backslash is stripped before the closing quote is added, because a
          // backslash right before a quote would escape it under the usual Windows argument
          // parsing; "C:\X\Trends\" becomes trendsFolder="C:\X\Trends".
          if (trendsFolder.LastIndexOf('\\') == trendsFolder.Length - 1)
          {
            trendsFolder = trendsFolder.Substring(0, trendsFolder.Length - 1); 
            // if backslash is last character, then remove!!!
          }
          trendsFolder = trendsFolder + "\"";
          
          // The finished argument string looks like: trendsFolder="F" fileToEdit="P"
          // callerFrameHandle=N lang=L, with an optional runningmode appended.
          parameters = " trendsFolder=\"";
          parameters = parameters + trendsFolder;

          string trendAbsolutePath2Selected;

          string pathToUnencryptedFileName = selectedPath; //file name without .cy8
          
          // add .cy8 if necessary: (to temporarily open encrypted file)
          trendAbsolutePath2Selected = pathToUnencryptedFileName + (isSelectedEncrypted ? ".tnd.cy8" : "");

          parameters = parameters + " fileToEdit=\"" + trendAbsolutePath2Selected + "\"";
          // The dialog's own handle goes to the editor as callerFrameHandle.
          parameters = parameters + " callerFrameHandle=" + Convert.ToString(_callerFrameHandle);
          
          // above is transferred path2selectedTrend, no matter if encrypted file or not
           
          // für die Sprache: wird auch im Trendeditor sofort angezeigt.
          parameters = parameters + " lang=" + CommandLineArgs.getValueOfArg("lang");
          // runningmode is added only in the SimJunior or SimMom mode; otherwise it is left out.
          if (RuntimeModeController.IsSimJuniorMode())
            parameters += " runningmode=SimJunior";
          else if (RuntimeModeController.IsSimMomMode())
            parameters += " runningmode=SimMom";

          // The executable path is quoted so that paths containing spaces still work.
          string trendEditorAbsPath2 = "\"" + trendEditorAbsPath + "\"";

          // The editor runs in the folder that holds TrendParamXmlPath.
          string trendeditorWorkingDir = Path.GetDirectoryName(Params.TrendParamXmlPath);

          // Show command 5 is SW_SHOW. The flag set after this call blocks further Edit clicks
          // until the ready message arrives.
          Win32.ShellExecute(0, "open", trendEditorAbsPath2, parameters, trendeditorWorkingDir, 5); 
          // message "TrendEditorReady" zum Abfangen
          // erwarten!!
          flagTrendStartTransmittet = true;
        }
      }
    }

    private void sendGetHandle()
    {
    }

    /// <summary>
    /// Sending message to TrendEditor
    /// </summary>
    /// <param name="trendEditorWindowHandle"></param>
    private void sendTrendName(int trendEditorWindowHandle)
    {
      // An empty path ends the method without sending anything and without clearing the launch
      // flag.
      string trendPathandName = selectedPath + (isSelectedEncrypted ? ".tnd.cy8" : ""); 
      // with cy8 extension - if its an encrypted file
      if (trendPathandName.Equals("")) return;

      Win32.COPYDATASTRUCT cds;
      cds = new Win32.COPYDATASTRUCT();
      cds.dwData = Convert.ToInt32(windowMessageTrendEditFileOpen);
      // The byte count includes the terminating character; 10 characters with a 2-byte system char
      // size give 22 bytes.
      cds.cbData = (trendPathandName.Length + 1) * Marshal.SystemDefaultCharSize;
      IntPtr ptrtrend = IntPtr.Zero;
      // The unmanaged copy can be freed right after SendMessage, because SendMessage returns only
      // once the receiver has processed WM_COPYDATA.
      ptrtrend = Marshal.StringToCoTaskMemAuto(trendPathandName);
      cds.lpData = ptrtrend; 
      // The editor is brought to the foreground before it receives the file.
      Win32.SetForegroundWindow(trendEditorWindowHandle); // tell the trendEditor to get focus
      Win32.SendMessage(trendEditorWindowHandle,
                        Win32.WM_COPYDATA,
                        this.Handle.ToInt32(), // scenEditorHandle. posted to trendEditor (so it knows the scenario editor to send focus to); 
                        ref cds
                       );
      Marshal.FreeCoTaskMem(ptrtrend);

      flagTrendStartTransmittet = false;
    }

    private void OpenTrendEdit(int handle)
    {
    }

		#endregion
		#region Win Generated GUI code
		/// <summary>
		/// Builds the controls from the form's resources. startTrendButton starts checked,
		/// durationUpDown starts at 10, both up-downs have a maximum of 999, trendBox is read-only,
		/// and the Leave handlers round the entered values.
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
      this.contentPanel.DockPadding.All = 8;
      this.contentPanel.Name = "contentPanel";
      this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
      // 
      // bottomPanel
      // 
      this.bottomPanel.DockPadding.Bottom = 8;
      this.bottomPanel.DockPadding.Left = 8;
      this.bottomPanel.DockPadding.Right = 8;
      this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
      this.bottomPanel.Name = "bottomPanel";
      this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
      // 
      // testButton
      // 
      this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
      this.testButton.Name = "testButton";
      // 
      // OKButton
      // 
      this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
      this.OKButton.Name = "OKButton";
      this.OKButton.Text = resources.GetString("OKButton.Text");
      // 
      // theCancelButton
      // 
      this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
      this.theCancelButton.Name = "theCancelButton";
      this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
      // 
      // stopAllButton
      // 
      this.stopAllButton.AccessibleDescription = resources.GetString("stopAllButton.AccessibleDescription");
      this.stopAllButton.AccessibleName = resources.GetString("stopAllButton.AccessibleName");
      this.stopAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopAllButton.Anchor")));
      this.stopAllButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopAllButton.Appearance")));
      this.stopAllButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopAllButton.BackgroundImage")));
      this.stopAllButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.CheckAlign")));
      this.stopAllButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopAllButton.Dock")));
      this.stopAllButton.Enabled = ((bool)(resources.GetObject("stopAllButton.Enabled")));
      this.stopAllButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopAllButton.FlatStyle")));
      this.stopAllButton.Font = ((System.Drawing.Font)(resources.GetObject("stopAllButton.Font")));
      this.stopAllButton.Image = ((System.Drawing.Image)(resources.GetObject("stopAllButton.Image")));
      this.stopAllButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.ImageAlign")));
      this.stopAllButton.ImageIndex = ((int)(resources.GetObject("stopAllButton.ImageIndex")));
      this.stopAllButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopAllButton.ImeMode")));
      this.stopAllButton.Location = ((System.Drawing.Point)(resources.GetObject("stopAllButton.Location")));
      this.stopAllButton.Name = "stopAllButton";
      this.stopAllButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopAllButton.RightToLeft")));
      this.stopAllButton.Size = ((System.Drawing.Size)(resources.GetObject("stopAllButton.Size")));
      this.stopAllButton.TabIndex = ((int)(resources.GetObject("stopAllButton.TabIndex")));
      this.stopAllButton.Text = resources.GetString("stopAllButton.Text");
      this.stopAllButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopAllButton.TextAlign")));
      this.stopAllButton.Visible = ((bool)(resources.GetObject("stopAllButton.Visible")));
      // 
      // stopTrendButton
      // 
      this.stopTrendButton.AccessibleDescription = resources.GetString("stopTrendButton.AccessibleDescription");
      this.stopTrendButton.AccessibleName = resources.GetString("stopTrendButton.AccessibleName");
      this.stopTrendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopTrendButton.Anchor")));
      this.stopTrendButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopTrendButton.Appearance")));
      this.stopTrendButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopTrendButton.BackgroundImage")));
      this.stopTrendButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.CheckAlign")));
      this.stopTrendButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopTrendButton.Dock")));
      this.stopTrendButton.Enabled = ((bool)(resources.GetObject("stopTrendButton.Enabled")));
      this.stopTrendButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopTrendButton.FlatStyle")));
      this.stopTrendButton.Font = ((System.Drawing.Font)(resources.GetObject("stopTrendButton.Font")));
      this.stopTrendButton.Image = ((System.Drawing.Image)(resources.GetObject("stopTrendButton.Image")));
      this.stopTrendButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.ImageAlign")));
      this.stopTrendButton.ImageIndex = ((int)(resources.GetObject("stopTrendButton.ImageIndex")));
      this.stopTrendButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopTrendButton.ImeMode")));
      this.stopTrendButton.Location = ((System.Drawing.Point)(resources.GetObject("stopTrendButton.Location")));
      this.stopTrendButton.Name = "stopTrendButton";
      this.stopTrendButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopTrendButton.RightToLeft")));
      this.stopTrendButton.Size = ((System.Drawing.Size)(resources.GetObject("stopTrendButton.Size")));
      this.stopTrendButton.TabIndex = ((int)(resources.GetObject("stopTrendButton.TabIndex")));
      this.stopTrendButton.Text = resources.GetString("stopTrendButton.Text");
      this.stopTrendButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopTrendButton.TextAlign")));
      this.stopTrendButton.Visible = ((bool)(resources.GetObject("stopTrendButton.Visible")));
      // 
      // startThisStopAll
      // 
      this.startThisStopAll.AccessibleDescription = resources.GetString("startThisStopAll.AccessibleDescription");
      this.startThisStopAll.AccessibleName = resources.GetString("startThisStopAll.AccessibleName");
      this.startThisStopAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startThisStopAll.Anchor")));
      this.startThisStopAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startThisStopAll.Appearance")));
      this.startThisStopAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startThisStopAll.BackgroundImage")));
      this.startThisStopAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.CheckAlign")));
      this.startThisStopAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startThisStopAll.Dock")));
      this.startThisStopAll.Enabled = ((bool)(resources.GetObject("startThisStopAll.Enabled")));
      this.startThisStopAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startThisStopAll.FlatStyle")));
      this.startThisStopAll.Font = ((System.Drawing.Font)(resources.GetObject("startThisStopAll.Font")));
      this.startThisStopAll.Image = ((System.Drawing.Image)(resources.GetObject("startThisStopAll.Image")));
      this.startThisStopAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.ImageAlign")));
      this.startThisStopAll.ImageIndex = ((int)(resources.GetObject("startThisStopAll.ImageIndex")));
      this.startThisStopAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startThisStopAll.ImeMode")));
      this.startThisStopAll.Location = ((System.Drawing.Point)(resources.GetObject("startThisStopAll.Location")));
      this.startThisStopAll.Name = "startThisStopAll";
      this.startThisStopAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startThisStopAll.RightToLeft")));
      this.startThisStopAll.Size = ((System.Drawing.Size)(resources.GetObject("startThisStopAll.Size")));
      this.startThisStopAll.TabIndex = ((int)(resources.GetObject("startThisStopAll.TabIndex")));
      this.startThisStopAll.Text = resources.GetString("startThisStopAll.Text");
      this.startThisStopAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startThisStopAll.TextAlign")));
      this.startThisStopAll.Visible = ((bool)(resources.GetObject("startThisStopAll.Visible")));
      // 
      // startTrendButton
      // 
      this.startTrendButton.AccessibleDescription = resources.GetString("startTrendButton.AccessibleDescription");
      this.startTrendButton.AccessibleName = resources.GetString("startTrendButton.AccessibleName");
      this.startTrendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTrendButton.Anchor")));
      this.startTrendButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startTrendButton.Appearance")));
      this.startTrendButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startTrendButton.BackgroundImage")));
      this.startTrendButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.CheckAlign")));
      this.startTrendButton.Checked = true;
      this.startTrendButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTrendButton.Dock")));
      this.startTrendButton.Enabled = ((bool)(resources.GetObject("startTrendButton.Enabled")));
      this.startTrendButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startTrendButton.FlatStyle")));
      this.startTrendButton.Font = ((System.Drawing.Font)(resources.GetObject("startTrendButton.Font")));
      this.startTrendButton.Image = ((System.Drawing.Image)(resources.GetObject("startTrendButton.Image")));
      this.startTrendButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.ImageAlign")));
      this.startTrendButton.ImageIndex = ((int)(resources.GetObject("startTrendButton.ImageIndex")));
      this.startTrendButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTrendButton.ImeMode")));
      this.startTrendButton.Location = ((System.Drawing.Point)(resources.GetObject("startTrendButton.Location")));
      this.startTrendButton.Name = "startTrendButton";
      this.startTrendButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTrendButton.RightToLeft")));
      this.startTrendButton.Size = ((System.Drawing.Size)(resources.GetObject("startTrendButton.Size")));
      this.startTrendButton.TabIndex = ((int)(resources.GetObject("startTrendButton.TabIndex")));
      this.startTrendButton.TabStop = true;
      this.startTrendButton.Text = resources.GetString("startTrendButton.Text");
      this.startTrendButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTrendButton.TextAlign")));
      this.startTrendButton.Visible = ((bool)(resources.GetObject("startTrendButton.Visible")));
      // 
      // editButton
      // 
      this.editButton.AccessibleDescription = resources.GetString("editButton.AccessibleDescription");
      this.editButton.AccessibleName = resources.GetString("editButton.AccessibleName");
      this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editButton.Anchor")));
      this.editButton.BackColor = System.Drawing.SystemColors.Control;
      this.editButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editButton.BackgroundImage")));
      this.editButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editButton.Dock")));
      this.editButton.Enabled = ((bool)(resources.GetObject("editButton.Enabled")));
      this.editButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("editButton.FlatStyle")));
      this.editButton.Font = ((System.Drawing.Font)(resources.GetObject("editButton.Font")));
      this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
      this.editButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.ImageAlign")));
      this.editButton.ImageIndex = ((int)(resources.GetObject("editButton.ImageIndex")));
      this.editButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editButton.ImeMode")));
      this.editButton.Location = ((System.Drawing.Point)(resources.GetObject("editButton.Location")));
      this.editButton.Name = "editButton";
      this.editButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editButton.RightToLeft")));
      this.editButton.Size = ((System.Drawing.Size)(resources.GetObject("editButton.Size")));
      this.editButton.TabIndex = ((int)(resources.GetObject("editButton.TabIndex")));
      this.editButton.Text = resources.GetString("editButton.Text");
      this.editButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.TextAlign")));
      this.editButton.Visible = ((bool)(resources.GetObject("editButton.Visible")));
      this.editButton.Click += new System.EventHandler(this.OnEditClicked);
      // 
      // startTimeUpDown
      // 
      this.startTimeUpDown.AccessibleDescription = resources.GetString("startTimeUpDown.AccessibleDescription");
      this.startTimeUpDown.AccessibleName = resources.GetString("startTimeUpDown.AccessibleName");
      this.startTimeUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeUpDown.Anchor")));
      this.startTimeUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeUpDown.Dock")));
      this.startTimeUpDown.Enabled = ((bool)(resources.GetObject("startTimeUpDown.Enabled")));
      this.startTimeUpDown.Font = ((System.Drawing.Font)(resources.GetObject("startTimeUpDown.Font")));
      this.startTimeUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeUpDown.ImeMode")));
      this.startTimeUpDown.Location = ((System.Drawing.Point)(resources.GetObject("startTimeUpDown.Location")));
      this.startTimeUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
      this.startTimeUpDown.Name = "startTimeUpDown";
      this.startTimeUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeUpDown.RightToLeft")));
      this.startTimeUpDown.Size = ((System.Drawing.Size)(resources.GetObject("startTimeUpDown.Size")));
      this.startTimeUpDown.TabIndex = ((int)(resources.GetObject("startTimeUpDown.TabIndex")));
      this.startTimeUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("startTimeUpDown.TextAlign")));
      this.startTimeUpDown.ThousandsSeparator = ((bool)(resources.GetObject("startTimeUpDown.ThousandsSeparator")));
      this.startTimeUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("startTimeUpDown.UpDownAlign")));
      this.startTimeUpDown.Visible = ((bool)(resources.GetObject("startTimeUpDown.Visible")));
      this.startTimeUpDown.Leave += new System.EventHandler(this.startTimeUpDown_Leave);
      // 
      // durationUpDown
      // 
      this.durationUpDown.AccessibleDescription = resources.GetString("durationUpDown.AccessibleDescription");
      this.durationUpDown.AccessibleName = resources.GetString("durationUpDown.AccessibleName");
      this.durationUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationUpDown.Anchor")));
      this.durationUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationUpDown.Dock")));
      this.durationUpDown.Enabled = ((bool)(resources.GetObject("durationUpDown.Enabled")));
      this.durationUpDown.Font = ((System.Drawing.Font)(resources.GetObject("durationUpDown.Font")));
      this.durationUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationUpDown.ImeMode")));
      this.durationUpDown.Location = ((System.Drawing.Point)(resources.GetObject("durationUpDown.Location")));
      this.durationUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
      this.durationUpDown.Name = "durationUpDown";
      this.durationUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationUpDown.RightToLeft")));
      this.durationUpDown.Size = ((System.Drawing.Size)(resources.GetObject("durationUpDown.Size")));
      this.durationUpDown.TabIndex = ((int)(resources.GetObject("durationUpDown.TabIndex")));
      this.durationUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("durationUpDown.TextAlign")));
      this.durationUpDown.ThousandsSeparator = ((bool)(resources.GetObject("durationUpDown.ThousandsSeparator")));
      this.durationUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("durationUpDown.UpDownAlign")));
      this.durationUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.durationUpDown.Visible = ((bool)(resources.GetObject("durationUpDown.Visible")));
      this.durationUpDown.Leave += new System.EventHandler(this.durationUpDown_Leave);
      // 
      // startTimeLabel
      // 
      this.startTimeLabel.AccessibleDescription = resources.GetString("startTimeLabel.AccessibleDescription");
      this.startTimeLabel.AccessibleName = resources.GetString("startTimeLabel.AccessibleName");
      this.startTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeLabel.Anchor")));
      this.startTimeLabel.AutoSize = ((bool)(resources.GetObject("startTimeLabel.AutoSize")));
      this.startTimeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeLabel.Dock")));
      this.startTimeLabel.Enabled = ((bool)(resources.GetObject("startTimeLabel.Enabled")));
      this.startTimeLabel.Font = ((System.Drawing.Font)(resources.GetObject("startTimeLabel.Font")));
      this.startTimeLabel.Image = ((System.Drawing.Image)(resources.GetObject("startTimeLabel.Image")));
      this.startTimeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeLabel.ImageAlign")));
      this.startTimeLabel.ImageIndex = ((int)(resources.GetObject("startTimeLabel.ImageIndex")));
      this.startTimeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeLabel.ImeMode")));
      this.startTimeLabel.Location = ((System.Drawing.Point)(resources.GetObject("startTimeLabel.Location")));
      this.startTimeLabel.Name = "startTimeLabel";
      this.startTimeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeLabel.RightToLeft")));
      this.startTimeLabel.Size = ((System.Drawing.Size)(resources.GetObject("startTimeLabel.Size")));
      this.startTimeLabel.TabIndex = ((int)(resources.GetObject("startTimeLabel.TabIndex")));
      this.startTimeLabel.Text = resources.GetString("startTimeLabel.Text");
      this.startTimeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeLabel.TextAlign")));
      this.startTimeLabel.Visible = ((bool)(resources.GetObject("startTimeLabel.Visible")));
      // 
      // durationLabel
      // 
      this.durationLabel.AccessibleDescription = resources.GetString("durationLabel.AccessibleDescription");
      this.durationLabel.AccessibleName = resources.GetString("durationLabel.AccessibleName");
      this.durationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationLabel.Anchor")));
      this.durationLabel.AutoSize = ((bool)(resources.GetObject("durationLabel.AutoSize")));
      this.durationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationLabel.Dock")));
      this.durationLabel.Enabled = ((bool)(resources.GetObject("durationLabel.Enabled")));
      this.durationLabel.Font = ((System.Drawing.Font)(resources.GetObject("durationLabel.Font")));
      this.durationLabel.Image = ((System.Drawing.Image)(resources.GetObject("durationLabel.Image")));
      this.durationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationLabel.ImageAlign")));
      this.durationLabel.ImageIndex = ((int)(resources.GetObject("durationLabel.ImageIndex")));
      this.durationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationLabel.ImeMode")));
      this.durationLabel.Location = ((System.Drawing.Point)(resources.GetObject("durationLabel.Location")));
      this.durationLabel.Name = "durationLabel";
      this.durationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationLabel.RightToLeft")));
      this.durationLabel.Size = ((System.Drawing.Size)(resources.GetObject("durationLabel.Size")));
      this.durationLabel.TabIndex = ((int)(resources.GetObject("durationLabel.TabIndex")));
      this.durationLabel.Text = resources.GetString("durationLabel.Text");
      this.durationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationLabel.TextAlign")));
      this.durationLabel.Visible = ((bool)(resources.GetObject("durationLabel.Visible")));
      // 
      // durationCheckBox
      // 
      this.durationCheckBox.AccessibleDescription = resources.GetString("durationCheckBox.AccessibleDescription");
      this.durationCheckBox.AccessibleName = resources.GetString("durationCheckBox.AccessibleName");
      this.durationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationCheckBox.Anchor")));
      this.durationCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("durationCheckBox.Appearance")));
      this.durationCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("durationCheckBox.BackgroundImage")));
      this.durationCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.CheckAlign")));
      this.durationCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationCheckBox.Dock")));
      this.durationCheckBox.Enabled = ((bool)(resources.GetObject("durationCheckBox.Enabled")));
      this.durationCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("durationCheckBox.FlatStyle")));
      this.durationCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("durationCheckBox.Font")));
      this.durationCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("durationCheckBox.Image")));
      this.durationCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.ImageAlign")));
      this.durationCheckBox.ImageIndex = ((int)(resources.GetObject("durationCheckBox.ImageIndex")));
      this.durationCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationCheckBox.ImeMode")));
      this.durationCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("durationCheckBox.Location")));
      this.durationCheckBox.Name = "durationCheckBox";
      this.durationCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationCheckBox.RightToLeft")));
      this.durationCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("durationCheckBox.Size")));
      this.durationCheckBox.TabIndex = ((int)(resources.GetObject("durationCheckBox.TabIndex")));
      this.durationCheckBox.Text = resources.GetString("durationCheckBox.Text");
      this.durationCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationCheckBox.TextAlign")));
      this.durationCheckBox.Visible = ((bool)(resources.GetObject("durationCheckBox.Visible")));
      this.durationCheckBox.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // treeViewImageList
      // 
      this.treeViewImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("treeViewImageList.ImageSize")));
      this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // trendBox
      // 
      this.trendBox.AccessibleDescription = resources.GetString("trendBox.AccessibleDescription");
      this.trendBox.AccessibleName = resources.GetString("trendBox.AccessibleName");
      this.trendBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trendBox.Anchor")));
      this.trendBox.AutoSize = ((bool)(resources.GetObject("trendBox.AutoSize")));
      this.trendBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trendBox.BackgroundImage")));
      this.trendBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trendBox.Dock")));
      this.trendBox.Enabled = ((bool)(resources.GetObject("trendBox.Enabled")));
      this.trendBox.Font = ((System.Drawing.Font)(resources.GetObject("trendBox.Font")));
      this.trendBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trendBox.ImeMode")));
      this.trendBox.Location = ((System.Drawing.Point)(resources.GetObject("trendBox.Location")));
      this.trendBox.MaxLength = ((int)(resources.GetObject("trendBox.MaxLength")));
      this.trendBox.Multiline = ((bool)(resources.GetObject("trendBox.Multiline")));
      this.trendBox.Name = "trendBox";
      this.trendBox.PasswordChar = ((char)(resources.GetObject("trendBox.PasswordChar")));
      this.trendBox.ReadOnly = true;
      this.trendBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trendBox.RightToLeft")));
      this.trendBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("trendBox.ScrollBars")));
      this.trendBox.Size = ((System.Drawing.Size)(resources.GetObject("trendBox.Size")));
      this.trendBox.TabIndex = ((int)(resources.GetObject("trendBox.TabIndex")));
      this.trendBox.Text = resources.GetString("trendBox.Text");
      this.trendBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("trendBox.TextAlign")));
      this.trendBox.Visible = ((bool)(resources.GetObject("trendBox.Visible")));
      this.trendBox.WordWrap = ((bool)(resources.GetObject("trendBox.WordWrap")));
      // 
      // startTimeUnitLabel
      // 
      this.startTimeUnitLabel.AccessibleDescription = resources.GetString("startTimeUnitLabel.AccessibleDescription");
      this.startTimeUnitLabel.AccessibleName = resources.GetString("startTimeUnitLabel.AccessibleName");
      this.startTimeUnitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startTimeUnitLabel.Anchor")));
      this.startTimeUnitLabel.AutoSize = ((bool)(resources.GetObject("startTimeUnitLabel.AutoSize")));
      this.startTimeUnitLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startTimeUnitLabel.Dock")));
      this.startTimeUnitLabel.Enabled = ((bool)(resources.GetObject("startTimeUnitLabel.Enabled")));
      this.startTimeUnitLabel.Font = ((System.Drawing.Font)(resources.GetObject("startTimeUnitLabel.Font")));
      this.startTimeUnitLabel.Image = ((System.Drawing.Image)(resources.GetObject("startTimeUnitLabel.Image")));
      this.startTimeUnitLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeUnitLabel.ImageAlign")));
      this.startTimeUnitLabel.ImageIndex = ((int)(resources.GetObject("startTimeUnitLabel.ImageIndex")));
      this.startTimeUnitLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startTimeUnitLabel.ImeMode")));
      this.startTimeUnitLabel.Location = ((System.Drawing.Point)(resources.GetObject("startTimeUnitLabel.Location")));
      this.startTimeUnitLabel.Name = "startTimeUnitLabel";
      this.startTimeUnitLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startTimeUnitLabel.RightToLeft")));
      this.startTimeUnitLabel.Size = ((System.Drawing.Size)(resources.GetObject("startTimeUnitLabel.Size")));
      this.startTimeUnitLabel.TabIndex = ((int)(resources.GetObject("startTimeUnitLabel.TabIndex")));
      this.startTimeUnitLabel.Text = resources.GetString("startTimeUnitLabel.Text");
      this.startTimeUnitLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startTimeUnitLabel.TextAlign")));
      this.startTimeUnitLabel.Visible = ((bool)(resources.GetObject("startTimeUnitLabel.Visible")));
      // 
      // durationUnitLabel
      // 
      this.durationUnitLabel.AccessibleDescription = resources.GetString("durationUnitLabel.AccessibleDescription");
      this.durationUnitLabel.AccessibleName = resources.GetString("durationUnitLabel.AccessibleName");
      this.durationUnitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("durationUnitLabel.Anchor")));
      this.durationUnitLabel.AutoSize = ((bool)(resources.GetObject("durationUnitLabel.AutoSize")));
      this.durationUnitLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("durationUnitLabel.Dock")));
      this.durationUnitLabel.Enabled = ((bool)(resources.GetObject("durationUnitLabel.Enabled")));
      this.durationUnitLabel.Font = ((System.Drawing.Font)(resources.GetObject("durationUnitLabel.Font")));
      this.durationUnitLabel.Image = ((System.Drawing.Image)(resources.GetObject("durationUnitLabel.Image")));
      this.durationUnitLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationUnitLabel.ImageAlign")));
      this.durationUnitLabel.ImageIndex = ((int)(resources.GetObject("durationUnitLabel.ImageIndex")));
      this.durationUnitLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("durationUnitLabel.ImeMode")));
      this.durationUnitLabel.Location = ((System.Drawing.Point)(resources.GetObject("durationUnitLabel.Location")));
      this.durationUnitLabel.Name = "durationUnitLabel";
      this.durationUnitLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("durationUnitLabel.RightToLeft")));
      this.durationUnitLabel.Size = ((System.Drawing.Size)(resources.GetObject("durationUnitLabel.Size")));
      this.durationUnitLabel.TabIndex = ((int)(resources.GetObject("durationUnitLabel.TabIndex")));
      this.durationUnitLabel.Text = resources.GetString("durationUnitLabel.Text");
      this.durationUnitLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("durationUnitLabel.TextAlign")));
      this.durationUnitLabel.Visible = ((bool)(resources.GetObject("durationUnitLabel.Visible")));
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
    #endregion
    #region Eventhandlers

		/// <summary>
		/// Also subscribed to durationCheckBox. Because OnCheckChanged is attached later, it runs
		/// after this toggle and sets the final enabled state from the check boxes.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
      if (durationUpDown.Enabled) durationUpDown.Enabled=false;
      else durationUpDown.Enabled=true;
      
		}
    /// <summary>
    /// theTree is still null while InitializeComponent sets ClientSize, which is why the null check
    /// is needed.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (theTree != null && trendBox != null)
      {
        theTree.Width = trendBox.Width;
        // Keeps the tree ending 10 pixels above durationLabel.
        theTree.Height = durationLabel.Location.Y - theTree.Location.Y - 10;
      }

      
    }

    /// <summary>
    /// Only the last path segment is shown; "C:\T\a.tnd" displays as "a.tnd", while selectedPath
    /// keeps the full path.
    /// </summary>
    protected void OnSelectedFromTree(object sender, string filenamefullpath, bool isEncrypted)
    {
      string displayname = filenamefullpath;
      selectedPath = filenamefullpath;
      isSelectedEncrypted = isEncrypted;
      
      int pos = filenamefullpath.LastIndexOf(Path.DirectorySeparatorChar);
      if (pos != -1)
          displayname = filenamefullpath.Substring(pos + 1);
      trendBox.Text = displayname;


    }
    /// <summary>
    /// opens trendEditor with file specified: if trendeditor not open, then open and send selected file to open
    /// </summary>
    protected void OnEditClicked(object sender, System.EventArgs e)
    {
      // Ignored while a launch is pending, meaning the editor has been started but has not yet
      // reported its handle.
      if (!flagTrendStartTransmittet)
      {
        StartTrendEditor(this.Handle.ToInt32()); //creates a process with file parameter, which will be opened at start of process (trendEditor)
        // scenario after this: receipt of handle, then sending filename
      }
    }

    /// <summary>
    /// Radio buttons raise CheckedChanged for both the unchecked and the checked button; each call
    /// recomputes the same final state, so handling both is harmless.
    /// </summary>
    protected void OnCheckChanged(object sender, System.EventArgs e)
    {
      
			if (sender == (object)durationCheckBox)
			{
        durationUpDown.Enabled = (startTrendButton.Checked || startThisStopAll.Checked) && durationCheckBox.Checked;
        durationLabel.Enabled = durationUpDown.Enabled;
        durationUnitLabel.Enabled = durationUpDown.Enabled;
      }
      else 
      {
        try
        {
          if (stopAllButton.Checked)
          {
            // Stop-all clears the selection using the single-space marker, which onExit accepts
            // only in this mode.
            selectedPath = " ";
            trendBox.Text = "";
            theTree.CollapseAll();
          }
          else if (stopTrendButton.Checked)
            theTree.Enabled = true;
          else
            theTree.Enabled = true;
          // Start time and the duration box are enabled only for the two start modes; duration
          // additionally needs its check box, and the tree is enabled again for every mode except
          // stop-all.
          startTimeUpDown.Enabled = (startTrendButton.Checked || startThisStopAll.Checked);
          startTimeLabel.Enabled = startTimeUpDown.Enabled;
          startTimeUnitLabel.Enabled = startTimeUpDown.Enabled;
          durationUpDown.Enabled = (startTrendButton.Checked || startThisStopAll.Checked) && durationCheckBox.Checked;
          durationLabel.Enabled = durationUpDown.Enabled;
          durationUnitLabel.Enabled = durationUpDown.Enabled;
          durationCheckBox.Enabled = startTimeUpDown.Enabled;
        }
        catch (Exception ex)
        {
          Params.log(DateTime.Now.ToString() + " (TrendAction.cs) OnCheckChanged() " + ex.ToString());
        }
      }
    }
		#endregion

		#region OverridingMethods

    /// <summary>
    /// Marks this element as an action rather than an event.
    /// </summary>
    public override bool isEventType()
    {
      return false;
    }
		/// <summary>
		/// Example: "C:\T\a.tnd;2;5;0;10;0;1" gives startThisStopAll, a 5-minute start, a 10-minute
		/// duration and a checked duration box. Non-numeric fields make int.Parse throw, and that
		/// exception is not caught here.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
      // A null string is treated as empty, which leaves the defaults: start mode and an unchecked
      // duration box.
      if (attributes == null) attributes = "";

      SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(attributes,";");
      // Format: ""E:\\SimulationManager\\Trends\\Ballig.tnd";1;0;0;0;10;0;1"  (insert a ';' between each field)
      // 1. filename       2. isBtnStartSingle  3. startTimeTextStr  4. 0 (not used, for backwards compat.)  5. durationTimeStr  6. 0 (not used, for backwards compat.)  7. isSetDurationCheckedStr
      string filename = "";
      int radioButtons = 1;
      // if no attributes passed in, must set filename to "" and checking radioButton1

      if (tokens.HasMoreTokens()) filename = tokens.NextToken();
      
      string param;

      if (tokens.HasMoreTokens())
      {
        param = tokens.NextToken();
        radioButtons = int.Parse(param);
      }
      if (tokens.HasMoreTokens())
      {
        param = tokens.NextToken();
        this.startTimeUpDown.Value = int.Parse(param);
      }
      if (tokens.HasMoreTokens())
      { //backwards compatibility: 0
        param = tokens.NextToken();
      }
      int durationCheckInt = 0; 
      if (tokens.HasMoreTokens())
      {
        param = tokens.NextToken();
        this.durationUpDown.Value = int.Parse(param);
      }
      if (tokens.HasMoreTokens())
      {// backwards compatibility: 0
        param = tokens.NextToken();
      }
      if (tokens.HasMoreTokens())
      { 
        param = tokens.NextToken();
        durationCheckInt = int.Parse(param);
      }
      else durationCheckInt = 1;
      // A missing seventh field means the duration box is checked, except when the whole string is
      // empty.
      if (attributes.Equals("")) durationCheckInt = 0;
      if (durationCheckInt == 0)
      {
        this.durationCheckBox.Checked = false;
        this.durationLabel.Enabled = false;
        this.durationUpDown.Enabled = false;
        durationUnitLabel.Enabled = false;
      }
      else if (durationCheckInt == 1)
      {
        this.durationCheckBox.Checked = true;
        this.durationLabel.Enabled = true;
        this.durationUpDown.Enabled = true;
        durationUnitLabel.Enabled = true;
      }

      // The mode codes are 1 for start, 2 for start-and-stop-others, any value above 2
      // (getAttributes writes 9) for stop, and 0 for stop-all, which also disables the tree;
      // negative values change nothing.
      if (radioButtons == 1)
        this.startTrendButton.Checked = true;
      else if (radioButtons == 2)
        this.startThisStopAll.Checked = true;
      else if (radioButtons > 2)
        this.stopTrendButton.Checked = true;
      else if (radioButtons == 0)
      {
        theTree.Enabled = false;
        this.stopAllButton.Checked = true;
      }
      // The encryption flag comes from the tree node found for the path; if no node is found the
      // flag is false, but selectedPath is still set to the given file name.
      if (radioButtons > 0 && filename.Length >= 1)
      {
        if (theTree.setSelectedNodeFromPath(filename))
          isSelectedEncrypted = ((MyTreeNode2)theTree.SelectedNode).IsEncrypted;
        else isSelectedEncrypted = false;
        selectedPath = filename;
      }

        // Recomputes the enabled states after the radio buttons and check box have been set above.
        startTimeUpDown.Enabled = (startTrendButton.Checked || startThisStopAll.Checked);
        startTimeLabel.Enabled = startTimeUpDown.Enabled;
				startTimeUnitLabel.Enabled = startTimeUpDown.Enabled;
				durationUpDown.Enabled = (startTrendButton.Checked || startThisStopAll.Checked)&&durationCheckBox.Checked;
        durationLabel.Enabled = durationUpDown.Enabled;
				durationUnitLabel.Enabled = durationUpDown.Enabled;
    }
    

		/// <summary>
		/// Example: "C:\T\a.tnd", start mode, 5 and 10 minutes, duration box checked gives
		/// "C:\T\a.tnd;1;5;0;10;0;1"; stop-all writes " " in place of the path.
		/// </summary>
		public override string getAttributes()
		{
      string trendFilename = selectedPath; 

      string buttonNrCh;

      string durationCheckedCh;

      if (stopTrendButton.Checked)
      {
        buttonNrCh = ";9";
      }
      else if (stopAllButton.Checked)
      {
        buttonNrCh = ";0";
        trendFilename = " ";
      }
      else if (startThisStopAll.Checked)
      {
        buttonNrCh = ";2";
      }
      else buttonNrCh = ";1";

      if (durationCheckBox.Checked)
        durationCheckedCh = ";1";
      else durationCheckedCh = ";0";

      try
      {
          // If the concatenation throws, the exception is logged and only the path is returned.
          trendFilename = trendFilename + buttonNrCh + ";" + startTimeUpDown.Value.ToString() + ";0;" + durationUpDown.Value.ToString() + ";0" + durationCheckedCh;
      }
      catch (System.FormatException ex)
      {
        Params.log(DateTime.Now.ToString() + " (TrendAction.cs) getAttributes() " + ex.ToString());
      }
      return trendFilename;
		}
		/// <summary>
		/// Saves the current state as the snapshot that onCancel restores.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// Example: path "C:\T\a.tnd", start mode, 5 minutes, no duration gives SendTrendAction
		/// {"C:\T\a.tnd"} 1 300 0; the stop mode uses code 9 and appends "; after 500".
		/// </summary>
		public override string getAssociatedCode()
		{
			string tempName = selectedPath;
      string indexCheck = " 1";
			if (stopTrendButton.Checked) 
			{
				indexCheck = " 9";
			}
      else if (stopAllButton.Checked)
      {
        indexCheck = " 0";
      }
			else if (startThisStopAll.Checked)
			{
				indexCheck = " 2";
			}

			string durationStr = "0";
			if (durationCheckBox.Checked)
			durationStr =getDurationTime();

			tempName =
				"SendTrendAction {\""+tempName+"\"}"+indexCheck+" "+getOffsetTime()+" "+durationStr;
      if (stopTrendButton.Checked)
				tempName +="; after 500";
			return tempName;
		}

    /// <summary>
    /// Converts minutes to seconds and clamps at 59940 (999 minutes); for example 10 becomes "600".
    /// </summary>
    private string getDurationTime()
    {
      int time = (int)durationUpDown.Value;
      int sec = time * 60;
      if (sec > maxTrendTime * 60) sec = maxTrendTime *60;
      return sec.ToString();
    }

    private string getOffsetTime()
    {
      int time = (int)startTimeUpDown.Value;
      int sec = time * 60;
      if (sec > maxTrendTime*60) sec = maxTrendTime*60;
      return sec.ToString();
    }

    /// <summary>
    /// Builds the start description first, then replaces it for the stop, stop-all and
    /// start-and-stop-others modes; example: "a.tnd  (Start: 5 min, Duration: 10 min)".
    /// </summary>
    public override string getIdentification()
    {
      string filename = selectedPath;
      string retString = Params.resTranslate("startTrendActionText")+": ";
      string plusPart = filename+"  ("+Params.resTranslate("startText")+": "+startTimeUpDown.Value.ToString()+" "+Params.resTranslate("minuteText");
      if (durationCheckBox.Checked)
      {
        plusPart = plusPart + ", " + Params.resTranslate("durationActionText") + ": " + durationUpDown.Value.ToString() + " "+Params.resTranslate("minuteText");
      }
      plusPart = plusPart + ")" ;
      retString = retString + plusPart;
      if (stopTrendButton.Checked)
        retString = Params.resTranslate("stopTrendActionText")+": "+ filename;
      else if (stopAllButton.Checked)
        retString = Params.resTranslate("stopAllTrendsActionText"); 
      else if (startThisStopAll.Checked)
        retString = Params.resTranslate("startTrendStopOthersActionText")+": " + plusPart;
      return retString;
    }
    /// <summary>
    /// unpacks cancelAttributes message (unpack message = interpret string as attributes, repack message = create string from attributes
    /// and rebuilds attributes to those before they were changed once.
    /// </summary>

    protected override void onCancel()
    {
      // Restores the snapshot saved by setAttributes.
      UnPackAttributes(this.theCancelAttributes);
    }

    /// <summary>
    /// tests, if correct, fires change event - which rebuilds graph. otherwise, cancels dialog by firing cancel event.
    /// </summary>
    public override void onExit()
    {
      int start = (int)startTimeUpDown.Value;
      int dur = (int)durationUpDown.Value;
      // The duration must be at least 1 even when the duration box is unchecked.
      bool valOutRange = ( (start>maxTrendTime) || (dur>maxTrendTime) || (dur<1));
      if (valOutRange)
      {
        this.InvalidExit(Params.resTranslate("valueOutOfRangeText"), Params.resTranslate("titleTimeEventText"));
      }
      else
      {
        string filename = selectedPath;
        // An empty or single-space path cancels the dialog unless stop-all is chosen; a path with
        // non-ASCII characters is cleared and also cancels.
        bool invalidExit = ((filename == null) || (filename.Equals("")) || (filename.Equals(" ")));
        if (invalidExit && (!stopAllButton.Checked))
        {
          this.fireCancel();
        }
        else if (!Params.isAscii(filename))
        {
          selectedPath = "";
          MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
          this.fireCancel();
        }
        else 
          base.onExit();
        
      }
    }

    /// <summary>
    /// Refills the tree and reselects the previous node by its FullPath; an ObjectDisposedException
    /// from an event arriving after the dialog is disposed is ignored.
    /// </summary>
    private void OnChanged(object source, FileSystemEventArgs e)
    {
      try
      {
        string sel = theTree.SelectedNode != null ? theTree.SelectedNode.FullPath : "";
        theTree.fill(Params.UserBase + Params.TRENDS_DIR, ".tnd", false );
        if (sel != "")
        {
          theTree.setSelectedNodeFromPath(sel);
        }
      }
      catch (ObjectDisposedException) { }
    }
 
    /// <summary>
    /// Handles renames the same way as OnChanged.
    /// </summary>
    private void OnRenamed(object source, RenamedEventArgs e)
    {
      try
      {
        string sel = theTree.SelectedNode != null ? theTree.SelectedNode.FullPath : "";
        theTree.fill(Params.UserBase + Params.TRENDS_DIR, ".tnd", false);
        if (sel != "")
        {
          theTree.setSelectedNodeFromPath(sel);
        }
      }
      catch (ObjectDisposedException) { }
    }
  
    private void startTimeUpDown_Leave(object sender, System.EventArgs e)
    {
      decimal typed; // under Mono a one-key edit does not reach Value: the typed text is taken here
      // Typed text is used only when it parses and lies within Minimum and Maximum; otherwise
      // Value is left unchanged.
      if (decimal.TryParse(startTimeUpDown.Text, out typed) && typed >= startTimeUpDown.Minimum && typed <= startTimeUpDown.Maximum) startTimeUpDown.Value = typed;
      // Rounds to whole minutes; Math.Round on a decimal rounds halves to even, so 2.6 gives 3 and
      // 2.5 gives 2.
      startTimeUpDown.Value = (decimal)Math.Round(this.startTimeUpDown.Value, 0);
    }

    private void durationUpDown_Leave(object sender, System.EventArgs e)
    {
      // Rounds the duration the same way, but only from Value, not from the typed text.
      durationUpDown.Value = (decimal)Math.Round(this.durationUpDown.Value, 0);
    }

    #endregion
	}
}
