/*
 * Provides a scenario-editor element that configures an action to start or stop a vocal sound,
 * with a repeat count, a loop flag and an interval in seconds. The constructor points a
 * FileSystemWatcher at the sounds directory, builds the designer controls, then adds a file tree
 * of .wav and .voc files that is refilled when the watcher reports changes. A sound picked in the
 * tree or through the browse dialog is stored in selectedPath, which later steps combine with
 * directory prefixes and the .wav or .voc extension. UnPackAttributes restores the controls from a
 * semicolon-separated string, while getAttributes, getAssociatedCode and getIdentification turn
 * the control state back into text. onExit copies a newly chosen sound into the temp sounds
 * directory before handing over to the base class.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
		
	/// <summary>
	/// Summary description for VocalSoundsAction.
	/// </summary>
	public class VocalSoundsAction : ScenarioElement
	{
		/// <summary>
		/// Created in InitializeCustomLayout rather than in the designer code, so it is null until
		/// the constructor reaches that step; the watcher handlers test it for null.
		/// </summary>
		private MyFileTreeView theTree = null;
		/// <summary>
		/// The delegates attached in InitializeEventHandlers are kept in fields so the same
		/// instances stay at hand.
		/// </summary>
		private MyFileTreeView.FileSelectedEventHandler theTreeHandler = null;
		private EventHandler checkHandler = null;
		/// <summary>
		/// Watches file and folder name changes under the sounds directory; its EnableRaisingEvents
		/// flag also serves as the switch the handlers check before refilling the tree.
		/// </summary>
		private FileSystemWatcher watcher;
		private Label intervalLabel;
		private NumericUpDown intervalUpDown;
		private GroupBox startStopGroupBox;
		private RadioButton stopSoundButton;
		private RadioButton startSoundButton;
		private Label repeatsLabel;
		private Label intervalUnitLabel;
		private NumericUpDown repeatsUpDown;
		private TextBox soundTextBox;
		private OpenFileDialog openFileDialog1;
		private Button browseButton;
		private CheckBox loopCheckBox;

		/// <summary>
		/// The chosen sound, as a path relative to the sounds directory. The empty string means
		/// nothing chosen, while a single space is set for stop mode or an empty temp file name;
		/// several methods test for the two values separately.
		/// </summary>
		string selectedPath = "";
		/// <summary>
		/// Set by UnPackAttributes to the sound the action had when loaded; onExit skips the temp
		/// copy while the selection still equals it.
		/// </summary>
		string previousActionSound = "";

		/// <summary>
		/// Unnecessary comment, since this is a constructor..
		/// </summary>
		public VocalSoundsAction()
		{
			// The watcher is configured here but raises no events until InitializeCustomLayout has
			// attached the handlers and enabled it.
			watcher = new FileSystemWatcher();
			watcher.Path = Params.SOUNDS_DIR;
			watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
			watcher.IncludeSubdirectories = true;
			//using synchronizing object we can also delete the TempFiles after closing the program
			watcher.SynchronizingObject = this;

			// Order matters: the designer controls must exist before InitializeCustomLayout places
			// the tree relative to startStopGroupBox and soundTextBox, and the tree must exist
			// before InitializeEventHandlers subscribes to its FileSelected event.
			InitializeComponent();
			AdjustLayout();
			InitializeCustomLayout();		
			InitializeEventHandlers();

			// Translated texts replace the texts the designer code loaded from resources.
			startSoundButton.Text = Params.resTranslate("startSoundText");
			stopSoundButton.Text = Params.resTranslate("stopSoundText");
			repeatsLabel.Text = Params.resTranslate("repeatsText") + ":";
			intervalLabel.Text = Params.resTranslate("intervalText") + ":";
			browseButton.Text = Params.resTranslate("labelBrowseText");
			// Let the browse button have the same width as the path text box and be located at the bottom, right.
			browseButton.Location = new Point(soundTextBox.Right - browseButton.Width, contentPanel.Height - browseButton.Height - contentPanel.DockPadding.Bottom);
			intervalUnitLabel.Text = Params.resTranslate("secText");
			loopCheckBox.Text = Params.resTranslate("loopText");
			this.Text = Params.resTranslate("titleVocalSoundsText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Initialization of componenets that defines the layout of this ScenarioElement
		/// </summary>
		private void InitializeCustomLayout()
		{
			// The tree is added to contentPanel at the end whether or not loading succeeded, so
			// the error text set in the catch branch is still shown.
			theTree = new MyFileTreeView();
			theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ImageList fileImageList = new ImageList();
			fileImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)Params.resImages("folderFileImageListStream");
			theTree.ImageList = fileImageList;
	
			// A failure while enabling the watcher or reading the sounds directory leaves the tree
			// showing an error text and is logged, so construction still completes.
			try
			{
				watcher.Changed += new System.IO.FileSystemEventHandler( OnChanged );
				watcher.Created += new System.IO.FileSystemEventHandler( OnChanged );
				watcher.Deleted += new System.IO.FileSystemEventHandler( OnChanged );
				watcher.Renamed += new System.IO.RenamedEventHandler( OnRenamed );
				watcher.EnableRaisingEvents = true;
		
				soundTextBox.Location = new Point(startStopGroupBox.Right + 10, startStopGroupBox.Top);
				// The width runs from 10 pixels right of the group box to 16 pixels short of
				// Right; for example Right 500 and group box Right 150 give 500 - 16 - 160 = 324.
				soundTextBox.Size = new Size(Right - 16 - (startStopGroupBox.Right + 10), 18);
				theTree.fill(Params.SOUNDS_DIR, new string[]{"*.wav", "*.voc"}, false);
				theTree.Location = new Point(soundTextBox.Left, soundTextBox.Bottom + 5);
				// The height fills the space from the tree's top down to the browse button row,
				// minus the panel's bottom padding and a 5 pixel gap.
				theTree.Size = new Size(Right - 16 - (startStopGroupBox.Right + 10), contentPanel.Height - browseButton.Height - contentPanel.DockPadding.Bottom - theTree.Top - 5);
				// An empty tree after filling shows a notice instead of blank space.
				if (theTree.Nodes.Count == 0)
					theTree.displayBgText(true, Params.resTranslate("NoSoundsAvailText"));
				theTree.TabIndex = 1;
			}	
			catch (Exception e)		//Directory doesn't exist! 
			{
				theTree.displayBgText(true, Params.resTranslate("ErrorLoadingVocalSoundsText"));
				Params.log( System.DateTime.Now + " (VocalSoundsAction.cs) InitializeCustomLayout() : error loading vocal sounds from file " + Params.UserBase + Params.SOUNDS_DIR + ". Message is " );
				Params.log( "    " + e.Message);
			}

			contentPanel.Controls.Add(theTree);
		}

		private void InitializeEventHandlers()
		{
			// These subscribe after the designer code attached OnStopSoundButtonChanged, so for
			// the stop button that handler runs first and OnCheckChanged then sets the final state
			// of the repeat and interval controls.
			theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(this.OnSelectedFromTree);
			theTree.FileSelected += theTreeHandler;
				
			checkHandler = new EventHandler( this.OnCheckChanged );
			startSoundButton.CheckedChanged += checkHandler;
			stopSoundButton.CheckedChanged += checkHandler;
		}

		/// <summary>
		/// As the title of this particular method say, we want to do some things if the size of this component ever changes...
		/// </summary>
		/// <param name="e">The supplied EventArgs</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// This is invoked whenever the user selects a file in the file tree
		/// </summary>
		/// <param name="sender">the filetree instance</param>
		/// <param name="filenamefullpath">the filepath of the selected file</param>
		protected void OnSelectedFromTree(Object sender, String filenamefullpath)
		{
			// The path from the tree is stored as given and echoed in the text box, unlike the
			// browse path, which goes through SetSelectedPathUsingTmpFile.
			selectedPath = filenamefullpath;
			soundTextBox.Text = filenamefullpath;
		}
		/// <summary>
		/// This method enables/disables components on the element depending on whether the user wants to start or stop a sound
		/// </summary>
		/// <param name="sender">the calling component.</param>
		/// <param name="e">The supplied EventArgs</param>
		protected void OnCheckChanged(object sender, EventArgs e)
		{
			try
			{
				// Stop mode sets the selection to a single space, which onExit accepts for a stop
				// action, and locks the tree.
				if (stopSoundButton.Checked)
				{
					selectedPath = " ";
					soundTextBox.Text = "";
					theTree.CollapseAll();
					theTree.Enabled = false;
				}
				else
				{
					theTree.Enabled = true;
				}
				// Loop counts only while its check box is enabled, so a checked box left over in
				// stop mode doesn't keep the interval on. Example: start mode, no loop, 3 repeats
				// enables repeats and interval; 1 repeat disables the interval; loop checked
				// disables repeats and enables the interval.
				bool loop = loopCheckBox.Enabled && loopCheckBox.Checked;
				repeatsUpDown.Enabled = startSoundButton.Checked && !loop;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;
				intervalUpDown.Enabled = ((repeatsUpDown.Enabled && (repeatsUpDown.Value > 1)) || loop);
				intervalLabel.Enabled = intervalUpDown.Enabled;
				intervalUnitLabel.Enabled = intervalUpDown.Enabled;
			}
			catch (Exception ex)	// This may occur if a vocal sound is chosen and the user cancels the browsing for new vocal sound
			{
				string time = Convert.ToString(System.DateTime.Now);
				Params.log(time + " (VocalSoundsAction.cs) OnCheckChanged() " + ex.ToString());
			}
		}

		/// <summary>
		/// Disables unnecessary components
		/// </summary>
		private void noSoundsFound()
		{
			// Turns off OK, both mode buttons and the repeat and interval inputs together with
			// their labels.
			OKButton.Enabled = false;
			stopSoundButton.Enabled = false;
			startSoundButton.Enabled = false;
			intervalUpDown.Enabled = false;
			intervalLabel.Enabled = intervalUpDown.Enabled;
			intervalUnitLabel.Enabled = intervalUpDown.Enabled;
			repeatsUpDown.Enabled = false;
			repeatsLabel.Enabled = repeatsUpDown.Enabled;
		}

		protected override void Dispose( bool disposing )
		{			
			// Only the watcher is released here, on the disposing path, before the base Dispose
			// runs.
			if( disposing )
			{
				if (watcher != null)
				{
					watcher.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code		

		/// <summary>
		/// Besides resource-driven layout, this sets ranges the rest of the class relies on:
		/// repeats 1 to 900, with 900 also set by the loop box, interval 1 to 999 defaulting to 5,
		/// and start mode checked. It also wires the stop button, repeats, browse and loop
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VocalSoundsAction));
			this.startStopGroupBox = new System.Windows.Forms.GroupBox();
			this.stopSoundButton = new System.Windows.Forms.RadioButton();
			this.startSoundButton = new System.Windows.Forms.RadioButton();
			this.repeatsLabel = new System.Windows.Forms.Label();
			this.intervalLabel = new System.Windows.Forms.Label();
			this.repeatsUpDown = new System.Windows.Forms.NumericUpDown();
			this.intervalUpDown = new System.Windows.Forms.NumericUpDown();
			this.intervalUnitLabel = new System.Windows.Forms.Label();
			this.soundTextBox = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.browseButton = new System.Windows.Forms.Button();
			this.loopCheckBox = new System.Windows.Forms.CheckBox();
			this.contentPanel.SuspendLayout();
			this.startStopGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repeatsUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.browseButton);
			this.contentPanel.Controls.Add(this.loopCheckBox);
			this.contentPanel.Controls.Add(this.soundTextBox);
			this.contentPanel.Controls.Add(this.intervalUnitLabel);
			this.contentPanel.Controls.Add(this.repeatsUpDown);
			this.contentPanel.Controls.Add(this.intervalUpDown);
			this.contentPanel.Controls.Add(this.intervalLabel);
			this.contentPanel.Controls.Add(this.repeatsLabel);
			this.contentPanel.Controls.Add(this.startStopGroupBox);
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
			// startStopGroupBox
			// 
			this.startStopGroupBox.AccessibleDescription = resources.GetString("startStopGroupBox.AccessibleDescription");
			this.startStopGroupBox.AccessibleName = resources.GetString("startStopGroupBox.AccessibleName");
			this.startStopGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startStopGroupBox.Anchor")));
			this.startStopGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startStopGroupBox.BackgroundImage")));
			this.startStopGroupBox.Controls.Add(this.stopSoundButton);
			this.startStopGroupBox.Controls.Add(this.startSoundButton);
			this.startStopGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startStopGroupBox.Dock")));
			this.startStopGroupBox.Enabled = ((bool)(resources.GetObject("startStopGroupBox.Enabled")));
			this.startStopGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("startStopGroupBox.Font")));
			this.startStopGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startStopGroupBox.ImeMode")));
			this.startStopGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("startStopGroupBox.Location")));
			this.startStopGroupBox.Name = "startStopGroupBox";
			this.startStopGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startStopGroupBox.RightToLeft")));
			this.startStopGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("startStopGroupBox.Size")));
			this.startStopGroupBox.TabIndex = ((int)(resources.GetObject("startStopGroupBox.TabIndex")));
			this.startStopGroupBox.TabStop = false;
			this.startStopGroupBox.Text = resources.GetString("startStopGroupBox.Text");
			this.startStopGroupBox.Visible = ((bool)(resources.GetObject("startStopGroupBox.Visible")));
			// 
			// stopSoundButton
			// 
			this.stopSoundButton.AccessibleDescription = resources.GetString("stopSoundButton.AccessibleDescription");
			this.stopSoundButton.AccessibleName = resources.GetString("stopSoundButton.AccessibleName");
			this.stopSoundButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopSoundButton.Anchor")));
			this.stopSoundButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopSoundButton.Appearance")));
			this.stopSoundButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopSoundButton.BackgroundImage")));
			this.stopSoundButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.CheckAlign")));
			this.stopSoundButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopSoundButton.Dock")));
			this.stopSoundButton.Enabled = ((bool)(resources.GetObject("stopSoundButton.Enabled")));
			this.stopSoundButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopSoundButton.FlatStyle")));
			this.stopSoundButton.Font = ((System.Drawing.Font)(resources.GetObject("stopSoundButton.Font")));
			this.stopSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("stopSoundButton.Image")));
			this.stopSoundButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.ImageAlign")));
			this.stopSoundButton.ImageIndex = ((int)(resources.GetObject("stopSoundButton.ImageIndex")));
			this.stopSoundButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopSoundButton.ImeMode")));
			this.stopSoundButton.Location = ((System.Drawing.Point)(resources.GetObject("stopSoundButton.Location")));
			this.stopSoundButton.Name = "stopSoundButton";
			this.stopSoundButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopSoundButton.RightToLeft")));
			this.stopSoundButton.Size = ((System.Drawing.Size)(resources.GetObject("stopSoundButton.Size")));
			this.stopSoundButton.TabIndex = ((int)(resources.GetObject("stopSoundButton.TabIndex")));
			this.stopSoundButton.TabStop = true;
			this.stopSoundButton.Text = resources.GetString("stopSoundButton.Text");
			this.stopSoundButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.TextAlign")));
			this.stopSoundButton.Visible = ((bool)(resources.GetObject("stopSoundButton.Visible")));
			this.stopSoundButton.CheckedChanged += new System.EventHandler(this.OnStopSoundButtonChanged);
			// 
			// startSoundButton
			// 
			this.startSoundButton.AccessibleDescription = resources.GetString("startSoundButton.AccessibleDescription");
			this.startSoundButton.AccessibleName = resources.GetString("startSoundButton.AccessibleName");
			this.startSoundButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startSoundButton.Anchor")));
			this.startSoundButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startSoundButton.Appearance")));
			this.startSoundButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startSoundButton.BackgroundImage")));
			this.startSoundButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.CheckAlign")));
			this.startSoundButton.Checked = true;
			this.startSoundButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startSoundButton.Dock")));
			this.startSoundButton.Enabled = ((bool)(resources.GetObject("startSoundButton.Enabled")));
			this.startSoundButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startSoundButton.FlatStyle")));
			this.startSoundButton.Font = ((System.Drawing.Font)(resources.GetObject("startSoundButton.Font")));
			this.startSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("startSoundButton.Image")));
			this.startSoundButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.ImageAlign")));
			this.startSoundButton.ImageIndex = ((int)(resources.GetObject("startSoundButton.ImageIndex")));
			this.startSoundButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startSoundButton.ImeMode")));
			this.startSoundButton.Location = ((System.Drawing.Point)(resources.GetObject("startSoundButton.Location")));
			this.startSoundButton.Name = "startSoundButton";
			this.startSoundButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startSoundButton.RightToLeft")));
			this.startSoundButton.Size = ((System.Drawing.Size)(resources.GetObject("startSoundButton.Size")));
			this.startSoundButton.TabIndex = ((int)(resources.GetObject("startSoundButton.TabIndex")));
			this.startSoundButton.TabStop = true;
			this.startSoundButton.Text = resources.GetString("startSoundButton.Text");
			this.startSoundButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.TextAlign")));
			this.startSoundButton.Visible = ((bool)(resources.GetObject("startSoundButton.Visible")));
			// 
			// repeatsLabel
			// 
			this.repeatsLabel.AccessibleDescription = resources.GetString("repeatsLabel.AccessibleDescription");
			this.repeatsLabel.AccessibleName = resources.GetString("repeatsLabel.AccessibleName");
			this.repeatsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("repeatsLabel.Anchor")));
			this.repeatsLabel.AutoSize = ((bool)(resources.GetObject("repeatsLabel.AutoSize")));
			this.repeatsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("repeatsLabel.Dock")));
			this.repeatsLabel.Enabled = ((bool)(resources.GetObject("repeatsLabel.Enabled")));
			this.repeatsLabel.Font = ((System.Drawing.Font)(resources.GetObject("repeatsLabel.Font")));
			this.repeatsLabel.Image = ((System.Drawing.Image)(resources.GetObject("repeatsLabel.Image")));
			this.repeatsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("repeatsLabel.ImageAlign")));
			this.repeatsLabel.ImageIndex = ((int)(resources.GetObject("repeatsLabel.ImageIndex")));
			this.repeatsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("repeatsLabel.ImeMode")));
			this.repeatsLabel.Location = ((System.Drawing.Point)(resources.GetObject("repeatsLabel.Location")));
			this.repeatsLabel.Name = "repeatsLabel";
			this.repeatsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("repeatsLabel.RightToLeft")));
			this.repeatsLabel.Size = ((System.Drawing.Size)(resources.GetObject("repeatsLabel.Size")));
			this.repeatsLabel.TabIndex = ((int)(resources.GetObject("repeatsLabel.TabIndex")));
			this.repeatsLabel.Text = resources.GetString("repeatsLabel.Text");
			this.repeatsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("repeatsLabel.TextAlign")));
			this.repeatsLabel.Visible = ((bool)(resources.GetObject("repeatsLabel.Visible")));
			// 
			// intervalLabel
			// 
			this.intervalLabel.AccessibleDescription = resources.GetString("intervalLabel.AccessibleDescription");
			this.intervalLabel.AccessibleName = resources.GetString("intervalLabel.AccessibleName");
			this.intervalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("intervalLabel.Anchor")));
			this.intervalLabel.AutoSize = ((bool)(resources.GetObject("intervalLabel.AutoSize")));
			this.intervalLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("intervalLabel.Dock")));
			this.intervalLabel.Enabled = ((bool)(resources.GetObject("intervalLabel.Enabled")));
			this.intervalLabel.Font = ((System.Drawing.Font)(resources.GetObject("intervalLabel.Font")));
			this.intervalLabel.Image = ((System.Drawing.Image)(resources.GetObject("intervalLabel.Image")));
			this.intervalLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("intervalLabel.ImageAlign")));
			this.intervalLabel.ImageIndex = ((int)(resources.GetObject("intervalLabel.ImageIndex")));
			this.intervalLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("intervalLabel.ImeMode")));
			this.intervalLabel.Location = ((System.Drawing.Point)(resources.GetObject("intervalLabel.Location")));
			this.intervalLabel.Name = "intervalLabel";
			this.intervalLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("intervalLabel.RightToLeft")));
			this.intervalLabel.Size = ((System.Drawing.Size)(resources.GetObject("intervalLabel.Size")));
			this.intervalLabel.TabIndex = ((int)(resources.GetObject("intervalLabel.TabIndex")));
			this.intervalLabel.Text = resources.GetString("intervalLabel.Text");
			this.intervalLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("intervalLabel.TextAlign")));
			this.intervalLabel.Visible = ((bool)(resources.GetObject("intervalLabel.Visible")));
			// 
			// repeatsUpDown
			// 
			this.repeatsUpDown.AccessibleDescription = resources.GetString("repeatsUpDown.AccessibleDescription");
			this.repeatsUpDown.AccessibleName = resources.GetString("repeatsUpDown.AccessibleName");
			this.repeatsUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("repeatsUpDown.Anchor")));
			this.repeatsUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("repeatsUpDown.Dock")));
			this.repeatsUpDown.Enabled = ((bool)(resources.GetObject("repeatsUpDown.Enabled")));
			this.repeatsUpDown.Font = ((System.Drawing.Font)(resources.GetObject("repeatsUpDown.Font")));
			this.repeatsUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("repeatsUpDown.ImeMode")));
			this.repeatsUpDown.Location = ((System.Drawing.Point)(resources.GetObject("repeatsUpDown.Location")));
			this.repeatsUpDown.Maximum = new System.Decimal(new int[] {
																		  900,
																		  0,
																		  0,
																		  0});
			this.repeatsUpDown.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.repeatsUpDown.Name = "repeatsUpDown";
			this.repeatsUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("repeatsUpDown.RightToLeft")));
			this.repeatsUpDown.Size = ((System.Drawing.Size)(resources.GetObject("repeatsUpDown.Size")));
			this.repeatsUpDown.TabIndex = ((int)(resources.GetObject("repeatsUpDown.TabIndex")));
			this.repeatsUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("repeatsUpDown.TextAlign")));
			this.repeatsUpDown.ThousandsSeparator = ((bool)(resources.GetObject("repeatsUpDown.ThousandsSeparator")));
			this.repeatsUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("repeatsUpDown.UpDownAlign")));
			this.repeatsUpDown.Value = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.repeatsUpDown.Visible = ((bool)(resources.GetObject("repeatsUpDown.Visible")));
			this.repeatsUpDown.ValueChanged += new System.EventHandler(this.OnRepeatsUpDownValueChanged);
			// 
			// intervalUpDown
			// 
			this.intervalUpDown.AccessibleDescription = resources.GetString("intervalUpDown.AccessibleDescription");
			this.intervalUpDown.AccessibleName = resources.GetString("intervalUpDown.AccessibleName");
			this.intervalUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("intervalUpDown.Anchor")));
			this.intervalUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("intervalUpDown.Dock")));
			this.intervalUpDown.Enabled = ((bool)(resources.GetObject("intervalUpDown.Enabled")));
			this.intervalUpDown.Font = ((System.Drawing.Font)(resources.GetObject("intervalUpDown.Font")));
			this.intervalUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("intervalUpDown.ImeMode")));
			this.intervalUpDown.Location = ((System.Drawing.Point)(resources.GetObject("intervalUpDown.Location")));
			this.intervalUpDown.Maximum = new System.Decimal(new int[] {
																		   999,
																		   0,
																		   0,
																		   0});
			this.intervalUpDown.Minimum = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.intervalUpDown.Name = "intervalUpDown";
			this.intervalUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("intervalUpDown.RightToLeft")));
			this.intervalUpDown.Size = ((System.Drawing.Size)(resources.GetObject("intervalUpDown.Size")));
			this.intervalUpDown.TabIndex = ((int)(resources.GetObject("intervalUpDown.TabIndex")));
			this.intervalUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("intervalUpDown.TextAlign")));
			this.intervalUpDown.ThousandsSeparator = ((bool)(resources.GetObject("intervalUpDown.ThousandsSeparator")));
			this.intervalUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("intervalUpDown.UpDownAlign")));
			this.intervalUpDown.Value = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 0});
			this.intervalUpDown.Visible = ((bool)(resources.GetObject("intervalUpDown.Visible")));
			// 
			// intervalUnitLabel
			// 
			this.intervalUnitLabel.AccessibleDescription = resources.GetString("intervalUnitLabel.AccessibleDescription");
			this.intervalUnitLabel.AccessibleName = resources.GetString("intervalUnitLabel.AccessibleName");
			this.intervalUnitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("intervalUnitLabel.Anchor")));
			this.intervalUnitLabel.AutoSize = ((bool)(resources.GetObject("intervalUnitLabel.AutoSize")));
			this.intervalUnitLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("intervalUnitLabel.Dock")));
			this.intervalUnitLabel.Enabled = ((bool)(resources.GetObject("intervalUnitLabel.Enabled")));
			this.intervalUnitLabel.Font = ((System.Drawing.Font)(resources.GetObject("intervalUnitLabel.Font")));
			this.intervalUnitLabel.Image = ((System.Drawing.Image)(resources.GetObject("intervalUnitLabel.Image")));
			this.intervalUnitLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("intervalUnitLabel.ImageAlign")));
			this.intervalUnitLabel.ImageIndex = ((int)(resources.GetObject("intervalUnitLabel.ImageIndex")));
			this.intervalUnitLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("intervalUnitLabel.ImeMode")));
			this.intervalUnitLabel.Location = ((System.Drawing.Point)(resources.GetObject("intervalUnitLabel.Location")));
			this.intervalUnitLabel.Name = "intervalUnitLabel";
			this.intervalUnitLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("intervalUnitLabel.RightToLeft")));
			this.intervalUnitLabel.Size = ((System.Drawing.Size)(resources.GetObject("intervalUnitLabel.Size")));
			this.intervalUnitLabel.TabIndex = ((int)(resources.GetObject("intervalUnitLabel.TabIndex")));
			this.intervalUnitLabel.Text = resources.GetString("intervalUnitLabel.Text");
			this.intervalUnitLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("intervalUnitLabel.TextAlign")));
			this.intervalUnitLabel.Visible = ((bool)(resources.GetObject("intervalUnitLabel.Visible")));
			// 
			// soundTextBox
			// 
			this.soundTextBox.AccessibleDescription = resources.GetString("soundTextBox.AccessibleDescription");
			this.soundTextBox.AccessibleName = resources.GetString("soundTextBox.AccessibleName");
			this.soundTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("soundTextBox.Anchor")));
			this.soundTextBox.AutoSize = ((bool)(resources.GetObject("soundTextBox.AutoSize")));
			this.soundTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("soundTextBox.BackgroundImage")));
			this.soundTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("soundTextBox.Dock")));
			this.soundTextBox.Enabled = ((bool)(resources.GetObject("soundTextBox.Enabled")));
			this.soundTextBox.Font = ((System.Drawing.Font)(resources.GetObject("soundTextBox.Font")));
			this.soundTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("soundTextBox.ImeMode")));
			this.soundTextBox.Location = ((System.Drawing.Point)(resources.GetObject("soundTextBox.Location")));
			this.soundTextBox.MaxLength = ((int)(resources.GetObject("soundTextBox.MaxLength")));
			this.soundTextBox.Multiline = ((bool)(resources.GetObject("soundTextBox.Multiline")));
			this.soundTextBox.Name = "soundTextBox";
			this.soundTextBox.PasswordChar = ((char)(resources.GetObject("soundTextBox.PasswordChar")));
			this.soundTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("soundTextBox.RightToLeft")));
			this.soundTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("soundTextBox.ScrollBars")));
			this.soundTextBox.Size = ((System.Drawing.Size)(resources.GetObject("soundTextBox.Size")));
			this.soundTextBox.TabIndex = ((int)(resources.GetObject("soundTextBox.TabIndex")));
			this.soundTextBox.TabStop = false;
			this.soundTextBox.Text = resources.GetString("soundTextBox.Text");
			this.soundTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("soundTextBox.TextAlign")));
			this.soundTextBox.Visible = ((bool)(resources.GetObject("soundTextBox.Visible")));
			this.soundTextBox.WordWrap = ((bool)(resources.GetObject("soundTextBox.WordWrap")));
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = resources.GetString("openFileDialog1.Filter");
			this.openFileDialog1.Title = resources.GetString("openFileDialog1.Title");
			// 
			// browseButton
			// 
			this.browseButton.AccessibleDescription = resources.GetString("browseButton.AccessibleDescription");
			this.browseButton.AccessibleName = resources.GetString("browseButton.AccessibleName");
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("browseButton.Anchor")));
			this.browseButton.BackColor = System.Drawing.SystemColors.Control;
			this.browseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("browseButton.BackgroundImage")));
			this.browseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("browseButton.Dock")));
			this.browseButton.Enabled = ((bool)(resources.GetObject("browseButton.Enabled")));
			this.browseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("browseButton.FlatStyle")));
			this.browseButton.Font = ((System.Drawing.Font)(resources.GetObject("browseButton.Font")));
			this.browseButton.Image = ((System.Drawing.Image)(resources.GetObject("browseButton.Image")));
			this.browseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("browseButton.ImageAlign")));
			this.browseButton.ImageIndex = ((int)(resources.GetObject("browseButton.ImageIndex")));
			this.browseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("browseButton.ImeMode")));
			this.browseButton.Location = ((System.Drawing.Point)(resources.GetObject("browseButton.Location")));
			this.browseButton.Name = "browseButton";
			this.browseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("browseButton.RightToLeft")));
			this.browseButton.Size = ((System.Drawing.Size)(resources.GetObject("browseButton.Size")));
			this.browseButton.TabIndex = ((int)(resources.GetObject("browseButton.TabIndex")));
			this.browseButton.Text = resources.GetString("browseButton.Text");
			this.browseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("browseButton.TextAlign")));
			this.browseButton.Visible = ((bool)(resources.GetObject("browseButton.Visible")));
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// loopCheckBox
			// 
			this.loopCheckBox.AccessibleDescription = resources.GetString("loopCheckBox.AccessibleDescription");
			this.loopCheckBox.AccessibleName = resources.GetString("loopCheckBox.AccessibleName");
			this.loopCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("loopCheckBox.Anchor")));
			this.loopCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("loopCheckBox.Appearance")));
			this.loopCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("loopCheckBox.BackgroundImage")));
			this.loopCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loopCheckBox.CheckAlign")));
			this.loopCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("loopCheckBox.Dock")));
			this.loopCheckBox.Enabled = ((bool)(resources.GetObject("loopCheckBox.Enabled")));
			this.loopCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("loopCheckBox.FlatStyle")));
			this.loopCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("loopCheckBox.Font")));
			this.loopCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("loopCheckBox.Image")));
			this.loopCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loopCheckBox.ImageAlign")));
			this.loopCheckBox.ImageIndex = ((int)(resources.GetObject("loopCheckBox.ImageIndex")));
			this.loopCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("loopCheckBox.ImeMode")));
			this.loopCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("loopCheckBox.Location")));
			this.loopCheckBox.Name = "loopCheckBox";
			this.loopCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("loopCheckBox.RightToLeft")));
			this.loopCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("loopCheckBox.Size")));
			this.loopCheckBox.TabIndex = ((int)(resources.GetObject("loopCheckBox.TabIndex")));
			this.loopCheckBox.Text = resources.GetString("loopCheckBox.Text");
			this.loopCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loopCheckBox.TextAlign")));
			this.loopCheckBox.Visible = ((bool)(resources.GetObject("loopCheckBox.Visible")));
			this.loopCheckBox.CheckedChanged += new System.EventHandler(this.loopCheckBox_CheckedChanged);
			// 
			// VocalSoundsAction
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
			this.Name = "VocalSoundsAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.startStopGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.repeatsUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).EndInit();
			this.ResumeLayout(false);

		}
	
		#endregion

		/// <summary>
		/// Is this element an event?  
		/// </summary>
		/// <returns> False. Always.</returns>
		public override bool isEventType()
		{
			return false;
		}

		/// <summary>
		/// Let the data from the input string (parameter) corresspond to what's showed in the graphical user interface	
		/// To get a more detailed explanation otherwise, take a look at ClinicalFindingsEvent.cs
		/// </summary>
		/// <param name="attributes">Attributes that should be taken care of</param>
		public override void UnPackAttributes(string attributes)
		{
			// The string has the form sound;repeats;interval, as getAttributes writes it:
			// cough;3;10 gives 3 repeats every 10 seconds, cough;955;5 turns loop on with repeats
			// forced to 900, and a repeats value of 999 selects stop mode.
			if (attributes == null)
				attributes = "";

			SupportClass.Tokenizer t = new SupportClass.Tokenizer(attributes, ";"); 
			String first = "";
			if (t.HasMoreTokens()) 
				first = t.NextToken();
			try
			{
				String s;
				if (t.HasMoreTokens())
				{
					s = t.NextToken();
					// The codes 999 and 955 share the repeats slot, so they are tested before the
					// slot is parsed as a count.
					if (s.Equals("999") || s.Equals("955")) 
					{
						if (s.Equals("999"))
						{
							startSoundButton.Checked = false;
							stopSoundButton.Checked = true;
							repeatsUpDown.Value = 1;
						}
						else
						{
							loopCheckBox.Checked = true;
							repeatsUpDown.Value = 900;
							repeatsUpDown.Enabled = false;
						}
					}
					else
						repeatsUpDown.Value = (decimal)Int32.Parse(s);
				}
				if (t.HasMoreTokens())
				{
					s = t.NextToken();
					// Text that isn't a number throws FormatException; it is logged and repeats is
					// reset to 1, while values already set stay.
					intervalUpDown.Value = (decimal)Int32.Parse(s);
				}
			}
			catch (FormatException fe)
			{
				Params.log("(VocalSoundsAction.cs) UnPackAttributes(string): input string is on format that causes FormatException. Tried to unpack string \""+attributes+ "\" and got error message = "+ fe.Message);
				repeatsUpDown.Value = 1;
			}
			
			// Any failure to parse the first token, including an empty token, lands in the catch
			// branch, which is the normal path for a sound name.
			try
			{
				int.Parse(first);	// The first number in the attrbute-string is the old object-id. If this is not a number we assume that the user has loaded a new scenario and we need to use the sounds-data.
				System.Windows.Forms.MessageBox.Show(Params.resTranslate("OldScenFormatNoConvertSoundsText"));
				fireCancel();
			}
			catch
			{
				// The tree is selected through the temp directory path, while
				// SetSelectedPathUsingTmpFile turns the name into a path relative to the sounds
				// directory, or a single space for an empty name.
				theTree.setSelectedNodeFromPath(Params.SOUNDS_DIR_TEMP + first);
				SetSelectedPathUsingTmpFile(first);
				previousActionSound = selectedPath;
				string pathAndSound = "";
				// When both the temp directory and the selection contain "current_edit", the temp
				// path is cut back to just before that segment so it isn't doubled: temp
				// A\current_edit\ with selection current_edit\x gives A\current_edit\x.
				if (Params.SOUNDS_DIR_TEMP.Contains("current_edit") && selectedPath.Contains("current_edit"))
				{
					pathAndSound = Params.SOUNDS_DIR_TEMP.Remove(Params.SOUNDS_DIR_TEMP.IndexOf("current_edit")) + selectedPath;
				}
				else
				{
					pathAndSound = Params.SOUNDS_DIR_TEMP + selectedPath;
				}
				// A sound missing in both formats shows the not-found text, except for the
				// single-space stop marker.
				if (!File.Exists(pathAndSound + ".wav") && !File.Exists(pathAndSound + ".voc") && !selectedPath.Equals(" "))
				{
					soundTextBox.Text = Params.resTranslate("FilenotfoundText");
				}
				else if (selectedPath.Equals(""))
				{
					soundTextBox.Text = selectedPath;
				}
			}	
		}

		/// <summary>
		/// Set theCancelAttributes to this actions attributes
		/// </summary>
		public override void setAttributes()
		{
			// The snapshot taken here is what onCancel unpacks to undo the user's edits.
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// Puts together the data the user typed in and packages them into a string.
		/// </summary>
		/// <returns>The packaged data.</returns>
		public override string getAttributes()
		{
			// Keeps only the part after the last directory separator; with no separator
			// LastIndexOf returns -1 and the whole string is kept. Example: sub\cough with 3
			// repeats and interval 5 gives cough;3;5, stop mode puts 999 in the middle and a
			// checked loop puts 955.
			string attrib = selectedPath.Substring(selectedPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			string first = attrib;
			string repeats = "" + repeatsUpDown.Value;
			string interval = "" + intervalUpDown.Value;
			if (stopSoundButton.Checked)
				repeats = "999";
			// A leftover checked loop is ignored for a stop action, so 999 is kept.
			else if (loopCheckBox.Checked)
				repeats = "955";
			first = first + ";" + repeats + ";" + interval;
			return first;
		}

		/// <summary>
		/// Retrive the code needed to process this vocal sounds action
		/// </summary>
		/// <returns>The code</returns>
		public override string getAssociatedCode()
		{
			// Produces a line such as SendSoundAction {"cough"} 3 5. Loop is not mapped to 955
			// here, so a looped sound carries the 900 its repeats control holds; in stop mode the
			// braces hold the single-space marker and repeats is 999.
			string ret = "";
			string repeats = "" + repeatsUpDown.Value;
			string interval = "" + intervalUpDown.Value;
			if (stopSoundButton.Checked)
				repeats = "999";
			// With no sound chosen the result is an empty string, so no engine code is produced. The
			// sound is named as the attributes name it (the tree's selection is gone once the dialog closes).
			if (selectedPath != "")
			{
				ret = "SendSoundAction {\"" + selectedPath.Substring(selectedPath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\"} " + repeats + " " + interval;
			}
			return ret;
		}

		/// <summary>
		/// Retreive the string to wiew in the identification textbox
		/// </summary>
		/// <returns>the text to display in the identification textbox</returns>
		public override string getIdentification()
		{
			string ret = "";
			if (stopSoundButton.Checked)	// The "Stop vocal sound" action, just needs to be identified with text
			{
				ret = Params.resTranslate("stopVocalSoundActionText");
				return ret;
			}


			// From here and down it is a "Start vovcal sound" action 
			if (selectedPath != null)
			{
				bool fileExists = (File.Exists(Params.SOUNDS_DIR + selectedPath + ".wav") || File.Exists(Params.SOUNDS_DIR + selectedPath + ".voc"));
				if (fileExists)
				{
					string filename = selectedPath.Substring(selectedPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
					ret = Params.resTranslate("vocalSoundActionText") + ": '" + filename + "'";
				}
				else
				{
					ret = Params.resTranslate("vocalSoundActionText") + ": FILE NOT FOUND";
					return ret;
				}
			}
			else
			{
				ret = Params.resTranslate("vocalSoundActionText") + ": ERROR";
				return ret;
			}
			string repeats = "" + repeatsUpDown.Value;
			string interval = "" + intervalUpDown.Value;
			// Above one repeat the interval is shown too; a checked loop holds 900 repeats, so it
			// falls in this branch and the loop word replaces the count. Example: 3 repeats every
			// 10 seconds lists both, while 1 repeat adds two spaces and the count only.
			if (repeatsUpDown.Value > 1)
			{
				ret += " ";
				if (loopCheckBox.Checked)
					ret = ret + Params.resTranslate("loopText") + " " + Params.resTranslate("intervalActionText") + ": " + interval + " " + Params.resTranslate("secActionText");
				else
					ret = ret + Params.resTranslate("repetitionsActionText") + ": " + repeats + " " + Params.resTranslate("intervalActionText") + ": " + interval + " " + Params.resTranslate("secActionText");
			}
			else
			{
				ret = ret + "  " + Params.resTranslate("repetitionsActionText") + ": " + repeats;
			}

			return ret;
		}
	
		/// <summary>
		/// Makes it possible for the users to cancel a operation
		/// </summary>
		protected override void onCancel()
		{
			// A null snapshot is turned into an empty string by UnPackAttributes, which then
			// selects the single-space marker.
			this.UnPackAttributes(theCancelAttributes);			
		}
		
		public override void onExit()
		{	
			// Watcher events are switched off first, so no tree refill runs during the exit work.
			watcher.EnableRaisingEvents = false;
			string path = selectedPath;
			string text = soundTextBox.Text;
			// A start action needs a real selection and a non-empty text box; null, empty, a
			// single space or empty text cancels. A stop action skips this check.
			if (!stopSoundButton.Checked && (path == null || path.Equals("") || path.Equals(" ") || text.Equals("")))
			{
				fireCancel();
			}
			else
			
			{
				//if the vocalsound is written in ascii, we can move on...
				if (Params.isAscii(selectedPath))
				{
					// if we have selected some valid sound and it is new
					if (!selectedPath.Equals(" ") && selectedPath != previousActionSound)
					{
						// Only the file name part is used in the temp directory, while the source
						// is the sounds directory plus the relative selection. Each format is
						// copied only when its temp copy is missing, so an existing copy is never
						// overwritten.
						string filename = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
						bool anyFileFound = File.Exists(Params.SOUNDS_DIR_TEMP + filename + ".wav") || File.Exists(Params.SOUNDS_DIR_TEMP + filename + ".voc");
						string exceptionMessage ="";
						// anyFileFound is true when a temp copy already exists or a copy succeeds,
						// so only a sound missing in both formats leads to the "not found"
						// message and a cancel. A FileNotFoundException for one extension is
						// expected, since a sound may exist in only one format.
						if (!File.Exists(Params.SOUNDS_DIR_TEMP + filename + ".wav"))
						{
							try 
							{
								File.Copy(Params.SOUNDS_DIR + selectedPath + ".wav", Params.SOUNDS_DIR_TEMP + filename + ".wav");
								anyFileFound = true;
							}
							catch (FileNotFoundException ex)
							{
								exceptionMessage = ex.Message;
							}
						}
						if (!File.Exists(Params.SOUNDS_DIR_TEMP + filename + ".voc"))
						{
							try 
							{
								File.Copy(Params.SOUNDS_DIR + selectedPath + ".voc", Params.SOUNDS_DIR_TEMP + filename + ".voc");
								anyFileFound = true;
							}
							catch (FileNotFoundException ex)
							{
								exceptionMessage = ex.Message;
							}
						}

						if (!anyFileFound)
						{
							MessageBox.Show(Params.resTranslate("FilenotfoundText") + exceptionMessage);
							fireCancel();
						}
					}
				}
				else
				{
					// A non-ASCII selection is cleared and the edit cancelled, and the early
					// return skips base.onExit.
					MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
					selectedPath = "";
					fireCancel();
					return;
				}
				// Runs after the copy step whether or not it cancelled; only the non-ASCII branch
				// returns before it.
				base.onExit();
			}
		}

		private void OnStopSoundButtonChanged(object sender, System.EventArgs e)
		{
			// The else-if tests startSoundButton itself, so a state with neither button checked
			// changes nothing.
			if (stopSoundButton.Checked)	// We're in "stop sound" mode, so some components need to be disabled. 
			{
				soundTextBox.Enabled = false;
				repeatsUpDown.Enabled = false;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;
				intervalUpDown.Enabled = false;
				intervalLabel.Enabled = intervalUpDown.Enabled;
				intervalUnitLabel.Enabled = intervalUpDown.Enabled;
				loopCheckBox.Enabled = false;
			}
			else if (startSoundButton.Checked)	// Start vocal sound mode, so certain components are enabled
			{
				soundTextBox.Enabled = true;
				loopCheckBox.Enabled = true;
				bool loop = loopCheckBox.Enabled && loopCheckBox.Checked;
				// Here the interval needs both more than one repeat and loop, a different rule
				// from OnCheckChanged, which runs after this handler for the stop button and sets
				// the final state.
				intervalUpDown.Enabled = (repeatsUpDown.Value > 1) && loop;
				intervalLabel.Enabled = intervalUpDown.Enabled;
				intervalUnitLabel.Enabled = intervalUpDown.Enabled;
				repeatsUpDown.Enabled = !loop;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;
			}
		}


		private void OnRepeatsUpDownValueChanged(object sender, System.EventArgs e)
		{
			// Any count above 1 enables the interval: 2 repeats need a gap and 1 does not.
			// Programmatic changes also raise ValueChanged, so the 900 or 1 set by the loop box
			// ends up here too.
			intervalUpDown.Enabled = repeatsUpDown.Value > 1;
			intervalLabel.Enabled = intervalUpDown.Enabled;
			intervalUnitLabel.Enabled = intervalUpDown.Enabled;
		}

		private void loopCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// 900 is the top of the repeats range and marks looping in the controls; getAttributes
			// writes 955 instead while the box is checked.
			if (loopCheckBox.Checked)
			{
				repeatsUpDown.Value = 900;
				repeatsUpDown.Enabled = false;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;
			}
			else
			{
				repeatsUpDown.Value = 1;
				repeatsUpDown.Enabled = true;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;
			}
		}

        /// <summary>
        /// Static, so every instance shares the last browsed location and it outlives this element;
        /// after a pick it holds the full file name, which then seeds InitialDirectory.
        /// </summary>
        public static string currentPath = "";
		private void browseButton_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Title = Params.resTranslate("vocalSoundsSetText");
			openFileDialog1.Filter = Params.resTranslate("Sound files") + " (*.wav)|*.wav|" + Params.resTranslate("Sound files") + " (*.voc)|*.voc";
			// Empty on first use, so a default folder is picked from the runtime mode, under the
			// code base or a user data folder depending on the mode.
			if(currentPath.Equals(""))
			{
				if (RuntimeModeController.IsSimBabyMode())
				{
					currentPath = Params.CodeBase + "vocal_sounds\\SimBaby\\";
				}
				else if (RuntimeModeController.IsSimNewBMode())
				{
					currentPath = Params.UserDataFolder + "vocal_sounds\\SimNewB\\";
				}
				else if (RuntimeModeController.IsAlsIAMode())
				{
					currentPath = Params.UserDataCommonFolder + "vocal_sounds\\AlsIA\\";
				}
				else if (RuntimeModeController.IsSimMomMode())
				{
					currentPath = Params.UserDataCommonFolder + "vocal_sounds\\SimMom\\";
				}
				else if (RuntimeModeController.IsSimJuniorMode())
				{
					currentPath = Params.UserDataCommonFolder + "vocal_sounds\\SimJunior\\";
				}
				else
				{
					currentPath = Params.CodeBase + "vocal_sounds\\ValdaVo\\";
				}
			}
			openFileDialog1.InitialDirectory = currentPath;
			DialogResult result = openFileDialog1.ShowDialog();
			if (DialogResult.OK == result ) 
			{
				string fullpath = openFileDialog1.FileName;
				currentPath = fullpath;
				// Only the file name is kept for the temp copy and the selection; the extension is
				// removed below by dropping the last four characters, which fits .wav and .voc.
				string filename = fullpath.Substring(fullpath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				// Do not copy the sound file / update the tree if the file name does not consist of ASCII characters only.
				if( !extraUtil.isAscii( filename, this, true, true ) )	// Throws up the error dialog for us.
					return;
				// If the file exists then copy it to temp
				if (File.Exists(fullpath)) 
				{
					watcher.EnableRaisingEvents = false;	// no point to notify it about the changes being made since we do them ourselves 
					// Overwrite is allowed, so picking a file with an existing name replaces its
					// temp copy.
					File.Copy(openFileDialog1.FileName, Params.SOUNDS_DIR_TEMP + filename, true);
				}
				// We wanto the tree to be updated
				theTree.fill(Params.SOUNDS_DIR, new string[]{"*.wav", "*.voc"}, false);
				// Events are turned back on after the refill, also when no copy was made.
				watcher.EnableRaisingEvents = true;
				// The name without extension becomes a path relative to the sounds directory,
				// based on where the temp directory lies beneath it.
				SetSelectedPathUsingTmpFile(filename.Substring(0, filename.Length - 4));
				theTree.setSelectedNodeFromPath(selectedPath);
				soundTextBox.Text = selectedPath;
			}
		}

		/// <summary>
		/// Runs on the UI thread through SynchronizingObject. Both steps are skipped while events
		/// are off, and the reselection uses the text box text rather than selectedPath; an
		/// ObjectDisposedException from an element already disposed is ignored.
		/// </summary>
		private void OnChanged(System.Object source, System.IO.FileSystemEventArgs e)
		{
			try
			{
				if (theTree != null && watcher.EnableRaisingEvents)
				{	
					theTree.fill(Params.SOUNDS_DIR, new string[] {"*.wav", "*.voc"}, false);
				}
				if (theTree != null && !selectedPath.Equals("") && watcher.EnableRaisingEvents)
				{
					theTree.setSelectedNodeFromPath(soundTextBox.Text);
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Same refill and reselection as OnChanged, for rename events.
		/// </summary>
		private void OnRenamed(System.Object source, System.IO.RenamedEventArgs e)
		{
			try
			{
				if (theTree != null && watcher.EnableRaisingEvents)
				{	
					theTree.fill(Params.SOUNDS_DIR, new string[]{"*.wav", "*.voc"}, false);
				}
				if (theTree != null && !selectedPath.Equals("") && watcher.EnableRaisingEvents)
				{
					theTree.setSelectedNodeFromPath(soundTextBox.Text);
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Keeps what follows the last occurrence of the sounds directory in the temp path: sounds
		/// dir C:\S\ and temp dir C:\S\tmp\ with name cough give tmp\cough. If the sounds directory
		/// isn't found, LastIndexOf returns -1 and the first soundPath.Length - 1 characters are
		/// dropped.
		/// </summary>
		private void SetSelectedPathUsingTmpFile(String tmpFileName)
		{
			if (!tmpFileName.Equals(""))
			{
				string soundPath = Params.SOUNDS_DIR;
				string path = Params.SOUNDS_DIR_TEMP + tmpFileName;
				selectedPath = path.Substring(path.LastIndexOf(soundPath) + soundPath.Length);
			}
			else
			{
				// An empty name maps to a single space, the same marker stop mode uses.
				selectedPath = " ";
			}		
		}

	}
}
