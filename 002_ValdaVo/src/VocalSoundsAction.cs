/*
 * Provides a scenario-editor dialog where a sound is chosen from a tree of the sounds folder or
 * through a file dialog, and set to start or stop, with a repeat count, an interval in seconds or
 * looping. getAttributes stores the choice as "name;repeats;interval", where 999 marks stop and
 * 955 marks loop, and UnPackAttributes turns such a string back into control states. setAttributes
 * and onCancel use the same string to restore the state when the user cancels. A FileSystemWatcher
 * on the sounds folder refills the tree when files come and go, and it is switched off while the
 * dialog copies sounds itself. onExit copies a newly chosen sound into the temporary sounds folder
 * before handing over to the base class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LanguageSetter;
using Taldeto.Instruments;
using System.IO;
using SimLib;
using simbox_client_lib;
namespace ValdaVo
{
	/// <summary>
	/// A ScenarioElement that is an action, not an event, since isEventType returns false; its
	/// state lives in the controls plus selectedPath.
	/// </summary>
	public class VocalSoundsAction : ScenarioElement
	{
		/// <summary>
		/// Built in code rather than by the designer, and filled with the *.wav and *.voc files
		/// under Params.SOUNDS_DIR; its FileSelected event feeds OnSelectedFromTree.
		/// </summary>
		private MyFileTreeView theTree;
		private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
		private EventHandler checkHandler;
        /// <summary>
        /// Set up before InitializeComponent, because InitializeCustomLayout subscribes to it and
        /// enables it. SynchronizingObject = this makes its events run on the form's UI thread,
        /// where they can touch the tree.
        /// </summary>
        private FileSystemWatcher watcher;
		private System.Windows.Forms.Label intervalLabel;
		private System.Windows.Forms.NumericUpDown intervalUpDown;
		private System.Windows.Forms.GroupBox startStopGroupBox;
		private System.Windows.Forms.RadioButton stopSoundButton;
		private System.Windows.Forms.RadioButton startSoundButton;
		private System.Windows.Forms.Label repeatsLabel;
		private System.Windows.Forms.Label intervalUnitLabel;
		private System.Windows.Forms.NumericUpDown repeatsUpDown;
		private System.Windows.Forms.TextBox soundTextBox;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.CheckBox loopCheckBox;
		/// <summary>
		/// Holds "" before anything is loaded and " " for stop or an empty sound token;
		/// getAttributes, onExit and getIdentification all test for these two values.
		/// </summary>
		private string selectedPath = "";
		/// <summary>
		/// The selectedPath that UnPackAttributes loaded; onExit skips the copy into the temporary
		/// folder when the selection is unchanged.
		/// </summary>
		private string previousActionSound = "";
		public VocalSoundsAction()
		{
            watcher = new FileSystemWatcher();
            watcher.Path = Params.SOUNDS_DIR;
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            watcher.IncludeSubdirectories = true;
            watcher.SynchronizingObject = this;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AdjustLayout();
			
			// This must run before InitializeEventHandlers, which subscribes to theTree, the
			// control this call creates.
			InitializeCustomLayout();
			InitializeEventHandlers();
            
			startSoundButton.Text = Params.resTranslate("startSoundText");
			stopSoundButton.Text = Params.resTranslate("stopSoundText");
            repeatsLabel.Text = Params.resTranslate("repeatsText") + ":";
            intervalLabel.Text = Params.resTranslate("intervalText") + ":";
            browseButton.Text = Params.resTranslate("labelBrowseText");
            // Puts the browse button's right edge in line with the text box's right edge and its
            // bottom on the content panel's bottom padding.
            browseButton.Location = new System.Drawing.Point(soundTextBox.Right - browseButton.Width, this.contentPanel.Height - browseButton.Height - this.contentPanel.DockPadding.Bottom);
            intervalUnitLabel.Text = Params.resTranslate("secText");
            loopCheckBox.Text = Params.resTranslate("loopText");
			this.Text = Params.resTranslate("titleVocalSoundsText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			
		}
		private void InitializeCustomLayout()
		{
			theTree = new MyFileTreeView();
            theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ImageList i = new ImageList();
			// The tree's folder and file icons come from an image stream in the shared resources.
			i.ImageStream = ((System.Windows.Forms.ImageListStreamer)(Params.resImages("folderFileImageListStream")));
			theTree.ImageList = i;
			try
            {
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.Created += new FileSystemEventHandler(OnChanged);
                watcher.Deleted += new FileSystemEventHandler(OnChanged);
                watcher.Renamed += new RenamedEventHandler(OnRenamed);
                // Raising is turned on inside the try block. If filling the tree throws, the catch
                // shows an error text in the tree, and the tree is still added to the panel below.
                watcher.EnableRaisingEvents = true;

                soundTextBox.Location = new System.Drawing.Point(startStopGroupBox.Right + 10, startStopGroupBox.Top);
                // The text box starts 10 px right of the start/stop group and stretches to 16 px
                // short of the form's right edge. For example, Right 600 and a group Right of 200
                // give left 210 and width 600 - 16 - 210 = 374.
                soundTextBox.Size = new Size(this.Right - 16 - (startStopGroupBox.Right + 10), 18);
                theTree.fill(Params.SOUNDS_DIR, new String[] { "*.wav", "*.voc" }, false);
                theTree.Location = new System.Drawing.Point(soundTextBox.Left, soundTextBox.Bottom + 5);
                // The tree fills the space from 5 px under the text box down to the top of the
                // browse button area, less the panel's bottom padding and a 5 px gap.
                theTree.Size = new Size(this.Right - 16 - (startStopGroupBox.Right + 10), this.contentPanel.Height - this.browseButton.Height - this.contentPanel.DockPadding.Bottom - theTree.Top - 5);
                if (theTree.Nodes.Count == 0)
                {
                    theTree.displayBgText(true, Params.resTranslate("NoSoundsAvailText"));
                }

                theTree.TabIndex = 1;
            }
            catch (Exception e)
            {
                theTree.displayBgText(true, Params.resTranslate("ErrorLoadingVocalSoundsText"));
                Params.log(DateTime.Now.ToString() + " (VocalSoundsAction.cs) InitializeCustomLayout() : error loading vocal sounds from file " + Params.UserBase + Params.SOUNDS_DIR + ". Message is ");
                Params.log("    " + e.Message);
            }
			this.contentPanel.Controls.Add(theTree);
		}
		private void InitializeEventHandlers()
		{
			// The delegates are kept in fields, so the same instances could be detached later.
			theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
			theTree.FileSelected += theTreeHandler;
			
			checkHandler = new EventHandler(OnCheckChanged);
			startSoundButton.CheckedChanged += checkHandler;
			stopSoundButton.CheckedChanged += checkHandler;
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
		}
		/// <summary>
		/// The tree reports the chosen file, and that path becomes both the stored selection and
		/// the text shown.
		/// </summary>
		protected void OnSelectedFromTree(object sender, String filenamefullpath)
		{
            selectedPath = filenamefullpath;
		    soundTextBox.Text = filenamefullpath;
		}
		/// <summary>
		/// Shared by both radio buttons. For the stop button it runs after
		/// OnStopSoundButtonChanged, which the designer attached first. Stop clears the selection
		/// to the " " marker and locks the tree. The repeat control is enabled only for start
		/// without looping, and the interval is enabled when repeats exceed 1 or looping is on. For
		/// example, start with repeats 3 enables both controls, while repeats 1 disables the
		/// interval.
		/// </summary>
		protected void OnCheckChanged(object sender, EventArgs e)
		{
            try
            {
			if(stopSoundButton.Checked)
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

                // Loop counts only while its box is enabled; OnStopSoundButtonChanged disables the
                // box when stop is chosen.
                bool isLoopChecked = loopCheckBox.Enabled && loopCheckBox.Checked;

                repeatsUpDown.Enabled = startSoundButton.Checked && !isLoopChecked;
                repeatsLabel.Enabled = repeatsUpDown.Enabled;

                intervalUpDown.Enabled = (repeatsUpDown.Enabled && repeatsUpDown.Value > 1) || isLoopChecked;
                intervalLabel.Enabled = intervalUpDown.Enabled;
                intervalUnitLabel.Enabled = intervalUpDown.Enabled;
            }
            catch (Exception ex)
            {
                Params.log(DateTime.Now.ToString() + " (VocalSoundsAction.cs) OnCheckChanged() " + ex.ToString());
            }
		}
		private void noSoundsFound()
		{
			OKButton.Enabled = false;
			stopSoundButton.Enabled = false;
			startSoundButton.Enabled = false;
			intervalUpDown.Enabled = false;
			intervalLabel.Enabled = intervalUpDown.Enabled;
			intervalUnitLabel.Enabled = intervalUpDown.Enabled;
			repeatsUpDown.Enabled = false;
			repeatsLabel.Enabled = repeatsUpDown.Enabled;
		}
		/// <summary>
		/// The watcher is disposed only on an explicit dispose, before the base class releases the
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && watcher != null)
            {
                watcher.Dispose();
            }
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer setup; most properties come from the resource file. Repeats run from 1 to 900
		/// with a default of 1, the interval runs from 1 to 999 with a default of 5, and start is
		/// checked by default. The stop, repeats, loop and browse handlers are attached here.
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
            this.repeatsUpDown.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            this.repeatsUpDown.Minimum = new decimal(new int[] {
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
            this.repeatsUpDown.Value = new decimal(new int[] {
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
            this.intervalUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.intervalUpDown.Minimum = new decimal(new int[] {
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
            this.intervalUpDown.Value = new decimal(new int[] {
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

        public override bool isEventType()
		{
			return false;
		}
		/// <summary>
		/// Expects "sound;repeats;interval", with each token optional; a null string acts as empty.
		/// For example, "beep;3;10" selects start with 3 repeats and 10 s, "beep;955;5" turns on
		/// loop, and "beep;999;5" selects stop.
		/// </summary>
		public override void UnPackAttributes(String attributes)
		{
			if (attributes == null)
			{
				attributes = "";
			}
            SupportClass.Tokenizer a = new SupportClass.Tokenizer(attributes, ";");
			string sound_path = "";
			if (a.HasMoreTokens())
			{
				sound_path = a.NextToken();
			}
			try
			{
				if (a.HasMoreTokens())
				{
					string repeats = a.NextToken();
			        // 999 and 955 are markers, not counts, and are the same values getAttributes
			        // writes.
			        if (repeats.Equals("999") || repeats.Equals("955"))
			        {
			            if (repeats.Equals("999"))
			            {
			                startSoundButton.Checked = false;
                            stopSoundButton.Checked = true;
			                repeatsUpDown.Value = 1;
			            }
			            else
			            {
			                // Checking the box also runs loopCheckBox_CheckedChanged, which sets
			                // the same 900 and disables the control.
			                loopCheckBox.Checked = true;
                            repeatsUpDown.Value = 900;
			                repeatsUpDown.Enabled = false;
			            }
			        }
			        else
			        {
			            startSoundButton.Checked = true;
			            loopCheckBox.Checked = false;
			            // A token that is not a number throws FormatException. The catch below
			            // then resets repeats to 1, and the interval token is never read.
			            repeatsUpDown.Value = Int32.Parse(repeats);
			        }
				}
				if (a.HasMoreTokens())
				{
					string interval = a.NextToken();
					intervalUpDown.Value = Int32.Parse(interval);
				}
			}
			catch (FormatException e)
			{
				Params.log("(VocalSoundsAction.cs) UnPackAttributes(string): input string is on format that causes FormatException. Tried to unpack string \"" + attributes + "\" and got error message = " + e.Message);
				repeatsUpDown.Value = 1;
			}
			// A sound token that parses as a whole number is treated as the old scenario format.
			// It cannot be converted, so the user is told and the edit is cancelled.
			bool isInt = false;
			try
			{
				int test = Int32.Parse(sound_path);
				isInt = true;
			}
			catch (Exception)
			{
			}
			if(isInt)
			{
				MessageBox.Show(Params.resTranslate("OldScenFormatNoConvertSoundsText"));
				fireCancel();
			}
			else
			{
				// The tree is pointed at the file in the temporary sounds folder, and selectedPath
				// is then rebuilt relative to SOUNDS_DIR.
				theTree.setSelectedNodeFromPath(Params.SOUNDS_DIR_TEMP + sound_path);
				SetSelectedPathUsingTmpFile(sound_path);
				previousActionSound = selectedPath;
				string soundFile;
				// When both the temporary folder and the selection contain "current_edit", the
				// folder part from "current_edit" onward is dropped so that this segment is not
				// doubled. For example, "C:\S\current_edit\snd\" with "current_edit\snd\beep"
				// gives "C:\S\current_edit\snd\beep".
				if (Params.SOUNDS_DIR_TEMP.Contains("current_edit") && selectedPath.Contains("current_edit"))
				{
					soundFile = Params.SOUNDS_DIR_TEMP.Remove(Params.SOUNDS_DIR_TEMP.IndexOf("current_edit")) + selectedPath;
				}
				else
				{
					soundFile = Params.SOUNDS_DIR_TEMP + selectedPath;
				}
				// A sound counts as present if either extension exists; the stop marker " " never
				// shows the not-found text.
				bool fileFound = File.Exists(soundFile + ".wav") || File.Exists(soundFile + ".voc");
				if (!fileFound && !selectedPath.Equals(" "))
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
		/// Takes a snapshot of the current settings so that onCancel can restore them through
		/// UnPackAttributes.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}
		/// <summary>
		/// Only the part after the last directory separator is kept. For example, "sub\beep" with
		/// repeats 3 and interval 10 gives "beep;3;10". Stop turns this into "beep;999;10", and
		/// loop into "beep;955;10".
		/// </summary>
		public override String getAttributes()
		{
            string value = selectedPath.Substring(selectedPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			string repeats = "" + repeatsUpDown.Value;
			string interval = ("" + intervalUpDown.Value);
			if(stopSoundButton.Checked)
			{
				repeats = "999";
			}
		    // This check comes after the stop check, and the loop marker 955 is used only when
		    // the stop button is not checked.
		    else if (loopCheckBox.Checked)
		    {
		        repeats = "955";
		    }
			value = value + ";" + repeats + ";" + interval;
			return value;
		}
		/// <summary>
		/// Builds the command text from the selected tree node's label, and returns an empty string
		/// when no node is selected. Only stop is mapped to 999; a loop comes out as the 900 that
		/// the loop box puts into repeats.
		/// </summary>
		public override String getAssociatedCode()
		{
			String retS = "";
			string repeats = "" + repeatsUpDown.Value;
			string intervalS = "" + intervalUpDown.Value;
			if(stopSoundButton.Checked)
			{
				repeats = "999";
			}
			if(theTree.SelectedNode != null)
			{
			    String path = theTree.SelectedNode.Text;
				retS = "SendSoundAction {\"" + path + "\"} " + repeats + " " + intervalS;
			}
			return retS;
		}
        /// <summary>
        /// Builds the one-line summary for the action. Stop returns early. A missing .wav/.voc
        /// under SOUNDS_DIR, or a null path, returns early with a marker text. Otherwise, with
        /// repeats above 1 it adds loop or repetition details plus the interval; with repeats of 1
        /// it gives only "repetitions: 1".
        /// </summary>
        public override String getIdentification()
        {
            String text = "";
            if (stopSoundButton.Checked)
            {
                text = Params.resTranslate("stopVocalSoundActionText");
                return text;
            }

            if (selectedPath != null)
            {
                bool fileFound = File.Exists(Params.SOUNDS_DIR + selectedPath + ".wav") || File.Exists(Params.SOUNDS_DIR + selectedPath + ".voc");
                if (fileFound)
                {
                    string value = selectedPath.Substring(selectedPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    text = Params.resTranslate("vocalSoundActionText") + ": '" + value + "'";
                }
                else
                {
                    text = Params.resTranslate("vocalSoundActionText") + ": FILE NOT FOUND";
                    return text;
                }
            }
            else
            {
                text = Params.resTranslate("vocalSoundActionText") + ": ERROR";
                return text;
            }

            string repeats = "" + repeatsUpDown.Value;
            string interval = "" + intervalUpDown.Value;
            if (repeatsUpDown.Value > 1)
            {
                text += " ";
                if (loopCheckBox.Checked)
                {
                    text = text + Params.resTranslate("loopText") + " " + Params.resTranslate("intervalActionText") +
                           ": " + interval + " " + Params.resTranslate("secActionText");
                }
                else
                {
                    text = text + Params.resTranslate("repetitionsActionText") + ": " + repeats + " " +
                           Params.resTranslate("intervalActionText") + ": " + interval + " " +
                           Params.resTranslate("secActionText");
                }
            }
            else
            {
                text = text + "  " + Params.resTranslate("repetitionsActionText") + ": " + repeats;
            }

            return text;
        }
		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}
		public override void onExit()
		{
            // Watching stops first, so that the copies below do not trigger tree refills.
            watcher.EnableRaisingEvents = false;
            string select = selectedPath;
			string soundTextBoxPath = soundTextBox.Text;
            // Choosing start without a sound cancels the edit; stop needs no sound.
            if (!stopSoundButton.Checked && (select == null || select.Equals("") || select.Equals(" ") || soundTextBoxPath.Equals("")))
			{
				fireCancel();
				return;
			}
			// Non-ASCII paths are rejected: the user sees a message, the selection is cleared and
			// the edit is cancelled.
			if (Params.isAscii(selectedPath))
			{
			    if (!selectedPath.Equals(" ") && selectedPath != previousActionSound)
			    {
                  string origFilename = select.Substring(select.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                  bool copyAttempted = false;
                  string s = "";
                  // Each extension is copied only when it is not already in the temporary folder.
                  // A missing source raises FileNotFoundException, and its message is kept in s
                  // for the dialog below.
                  if (!File.Exists(Params.SOUNDS_DIR_TEMP + origFilename + ".wav"))
                  {
                      try
                      {
                          copyAttempted = true;
                          File.Copy(Params.SOUNDS_DIR + selectedPath + ".wav", Params.SOUNDS_DIR_TEMP + origFilename + ".wav");
                      }
                      catch (FileNotFoundException e)
                      {
                          s = e.Message;
                      }
                  }
                  if (!File.Exists(Params.SOUNDS_DIR_TEMP + origFilename + ".voc"))
                  {
                      try
                      {
                          copyAttempted = true;
                          File.Copy(Params.SOUNDS_DIR + selectedPath + ".voc", Params.SOUNDS_DIR_TEMP + origFilename + ".voc");
                      }
                      catch (FileNotFoundException e)
                      {
                          s = e.Message;
                      }
                  }
                  // The edit is cancelled only when neither extension ended up in the temporary
                  // folder.
                  if (!File.Exists(Params.SOUNDS_DIR_TEMP + origFilename + ".wav") && !File.Exists(Params.SOUNDS_DIR_TEMP + origFilename + ".voc"))
                  {
                      MessageBox.Show(Params.resTranslate("FilenotfoundText") + s);
                      fireCancel();
                  }
                }
			    
				base.onExit();
			}
			else
			{
				MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
                selectedPath = "";
				fireCancel();
				return;
			}
            
		}
		/// <summary>
		/// Stop locks the text box, repeats, interval and loop box. Start unlocks the loop box,
		/// enables repeats unless looping, and enables the interval only when looping with repeats
		/// above 1; since looping forces 900, this means whenever looping is on.
		/// </summary>
		private void OnStopSoundButtonChanged(object sender, EventArgs e)
		{
			if(stopSoundButton.Checked)
			{
				soundTextBox.Enabled = false;
				
				repeatsUpDown.Enabled = false;
				repeatsLabel.Enabled = repeatsUpDown.Enabled;

                intervalUpDown.Enabled = false;
                intervalLabel.Enabled = intervalUpDown.Enabled;
                intervalUnitLabel.Enabled = intervalUpDown.Enabled;
                loopCheckBox.Enabled = false;
			}
			else if(startSoundButton.Checked)
			{
                soundTextBox.Enabled = true;
                
                loopCheckBox.Enabled = true;

                bool isLoopChecked = loopCheckBox.Enabled && loopCheckBox.Checked;
                intervalUpDown.Enabled = repeatsUpDown.Value > 1 && isLoopChecked;
                intervalLabel.Enabled = intervalUpDown.Enabled;
                intervalUnitLabel.Enabled = intervalUpDown.Enabled;

                repeatsUpDown.Enabled = !isLoopChecked;
                repeatsLabel.Enabled = repeatsUpDown.Enabled;
			}
		}
		/// <summary>
		/// Also runs when loopCheckBox_CheckedChanged or UnPackAttributes change the value, so the
		/// interval state follows every repeat change.
		/// </summary>
		private void OnRepeatsUpDownValueChanged(object sender, EventArgs e)
		{
			intervalUpDown.Enabled = repeatsUpDown.Value > 1;
			intervalLabel.Enabled = intervalUpDown.Enabled;
			intervalUnitLabel.Enabled = intervalUpDown.Enabled;
		}
        /// <summary>
        /// Looping pins repeats at 900 and locks the control. Unchecking resets repeats to 1, and
        /// that change makes OnRepeatsUpDownValueChanged disable the interval.
        /// </summary>
        private void loopCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(loopCheckBox.Checked)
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
        /// On the first use, currentPath is empty, so the start folder is chosen from the runtime
        /// mode. After a successful pick, currentPath holds the picked file's full path and becomes
        /// the next start point. Because currentPath is static, all instances share it.
        /// </summary>
        private void browseButton_Click(object sender, System.EventArgs e)
        {
            this.openFileDialog1.Title = Params.resTranslate("vocalSoundsSetText");
            this.openFileDialog1.Filter = Params.resTranslate("Sound files") + " (*.wav)|*.wav" + "|" + Params.resTranslate("Sound files") + " (*.voc)|*.voc";
            // When nothing has been picked yet, the dialog opens in the vocal_sounds subfolder for
            // the current simulator mode. Other modes fall back to the ValdaVo folder.
            if (currentPath.Equals(""))
            {
                if (RuntimeModeController.IsSimBabyMode())
                {
                    this.openFileDialog1.InitialDirectory = Params.CodeBase + "vocal_sounds\\SimBaby\\";
                    currentPath = Params.CodeBase + "vocal_sounds\\SimBaby\\";
                }
                else if (RuntimeModeController.IsSimNewBMode())
                {
                    this.openFileDialog1.InitialDirectory = Params.UserDataFolder + "vocal_sounds\\SimNewB\\";
                    currentPath = Params.UserDataFolder + "vocal_sounds\\SimNewB\\";
                }
                else if (RuntimeModeController.IsAlsIAMode())
                {
                    this.openFileDialog1.InitialDirectory = Params.UserDataCommonFolder + "vocal_sounds\\AlsIA\\";
                    currentPath = Params.UserDataCommonFolder + "vocal_sounds\\AlsIA\\";
                }
                else if (RuntimeModeController.IsSimMomMode())
                {
                    this.openFileDialog1.InitialDirectory = Params.UserDataCommonFolder + "vocal_sounds\\SimMom\\";
                    currentPath = Params.UserDataCommonFolder + "vocal_sounds\\SimMom\\";
                }
                else if (RuntimeModeController.IsSimJuniorMode())
                {
                    this.openFileDialog1.InitialDirectory = Params.UserDataCommonFolder + "vocal_sounds\\SimJunior\\";
                    currentPath = Params.UserDataCommonFolder + "vocal_sounds\\SimJunior\\";
                }
                else
                {
                    this.openFileDialog1.InitialDirectory = Params.CodeBase + "vocal_sounds\\ValdaVo\\";
                    currentPath = Params.CodeBase + "vocal_sounds\\ValdaVo\\";
                }
            }
            else
            {
                this.openFileDialog1.InitialDirectory = currentPath;
            }

            DialogResult result = this.openFileDialog1.ShowDialog();

            if (DialogResult.OK == result)
            {
                string path = this.openFileDialog1.FileName;
                currentPath = path;
                    string name = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    // Names that fail the ASCII check end the handler before anything is copied.
                    if (!extraUtil.isAscii(name, this as IWin32Window, true, true))
                    {
                        return;
                    }
                if (File.Exists(path))
                {
                    // The copy overwrites an existing file, and watching is off so that the tree
                    // is refilled once below rather than once per watcher event.
                    watcher.EnableRaisingEvents = false;
                    File.Copy(this.openFileDialog1.FileName, Params.SOUNDS_DIR_TEMP + name, true);
                }
                theTree.fill(Params.SOUNDS_DIR, new String[] { "*.wav", "*.voc" }, false);
                watcher.EnableRaisingEvents = true;
                // Removes the four-character extension, so "beep.wav" becomes "beep"; this works
                // for both .wav and .voc.
                SetSelectedPathUsingTmpFile(name.Substring(0, name.Length - 4));
                theTree.setSelectedNodeFromPath(selectedPath);
                soundTextBox.Text = selectedPath;
            }

        }
        public static string currentPath = "";
        /// <summary>
        /// Refills only while raising is enabled, so events that arrive during the dialog's own
        /// copies are ignored. The previous choice is reselected from the text box. An
        /// ObjectDisposedException, as from a control already disposed, is ignored.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                if (theTree != null && watcher.EnableRaisingEvents)
                {
                    theTree.fill(Params.SOUNDS_DIR, new String[] { "*.wav", "*.voc" }, false);
                }
                if (theTree != null && !selectedPath.Equals("") && watcher.EnableRaisingEvents)
                {
                    theTree.setSelectedNodeFromPath(soundTextBox.Text);
                }
            }
            catch(ObjectDisposedException){}

        }
        /// <summary>
        /// Same refresh as OnChanged, for renames.
        /// </summary>
        private void OnRenamed(object source, RenamedEventArgs e)
        {
            try
            {
                if (theTree != null && watcher.EnableRaisingEvents)
                {
                    theTree.fill(Params.SOUNDS_DIR, new String[] { "*.wav", "*.voc" }, false);
                }
                if (theTree != null && !selectedPath.Equals("") && watcher.EnableRaisingEvents)
                {
                    theTree.setSelectedNodeFromPath(soundTextBox.Text);
                }
            }
            catch (ObjectDisposedException) { }
        }
        /// <summary>
        /// Appends the name to SOUNDS_DIR_TEMP and keeps what follows the last occurrence of
        /// SOUNDS_DIR. For example, "C:\D\snd\" and "C:\D\snd\tmp\" with "beep" give "tmp\beep". An
        /// empty name gives " ", the same marker that stop uses.
        /// </summary>
        private void SetSelectedPathUsingTmpFile(string tmpFileName)
        {
            if (!tmpFileName.Equals(""))
            {
                string scenarioTmpFolder = Params.SOUNDS_DIR;
                string fullPath = Params.SOUNDS_DIR_TEMP + tmpFileName;
                selectedPath = fullPath.Substring(fullPath.LastIndexOf(scenarioTmpFolder) + scenarioTmpFolder.Length);
            }
            else
                selectedPath = " ";
        }
	}
}
