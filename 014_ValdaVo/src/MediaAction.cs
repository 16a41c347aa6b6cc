/*
 * Edits a scenario element that lists media files on three tab pages, one ListView per category,
 * and converts that list to and from a semicolon-separated attribute string. Each row holds a file
 * name, a display name and a delay text. Its Tag is a TagWrapper that mirrors whether the row is
 * the immediate display and which timeDelayComboBox entry it uses. Loading and the immediate radio
 * handler allow one immediate row, tracked by immediateAction and immediateExist, and the removal
 * handler keeps that record in step as rows go. Files are registered with ExternalFileManager when
 * added, and names to release are queued so that OK or Cancel can release them afterwards.
 */
namespace ValdaVo
{
  using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;
  
  
  /// <summary>
  /// contentPanel, bottomPanel, testButton, OKButton, theCancelButton and theCancelAttributes are
  /// not declared here, so they come from ScenarioElement; this class fills contentPanel and hooks
  /// the OK and Cancel buttons.
  /// </summary>
  public class MediaAction : ScenarioElement
	{
			/// <summary>
			/// Audio and video preview window that is kept and reused; viewSelectedFile makes a new
			/// one only when this is null or disposed.
			/// </summary>
			private ValdaVo.previewMediaAV previewMediaAVDialog;
			/// <summary>
			/// Form whose TopMost is raised along with this one while modal dialogs and message
			/// boxes are open; the parameterless constructor sets it to this form itself.
			/// </summary>
			private System.Windows.Forms.Form myParent;

			private System.ComponentModel.IContainer components = null;
			/// <summary>
			/// Index of the selected tab page, matched against _RADIOLOGY, _OTHER and _LABS; every
			/// add, edit, remove, preview and delay handler acts on the list view it picks.
			/// </summary>
			private int currentTab = _RADIOLOGY;  //  record which tab is on focus
			/// <summary>
			/// Position of the immediate row as tab, row index and delay index, read through _TAB,
			/// _ITEM and _TIMEDELAYINDEX; -1 in a slot means nothing is recorded there.
			/// </summary>
			private int[] immediateAction = { -1, -1, -1 };
			/// <summary>
			/// Lower-case extensions, dot included, that getMediaCategory maps to category 1; the
			/// next array holds those it maps to category 2.
			/// </summary>
			private string[] audioVideoMedia = { ".mp3", ".wma", ".wmv", ".mpg", ".mpeg", ".wav", ".avi", ".264" };
			private string[] documentMedia = { ".txt", ".pdf", ".gif", ".jpeg", ".jpg", ".bmp", ".ico", ".htm", ".html", ".rtf", ".png" };
			/// <summary>
			/// Category codes, which are also the tab page indexes because the pages are added in
			/// this order, and which are written as the category field of the attribute string.
			/// </summary>
			private const int _RADIOLOGY = 0;
			private const int _OTHER = 1;
			private const int _LABS = 2;

			// list view columns
			private const int _FILENAME = 0;
			/// <summary>
			/// Sub-item positions in each row, after the file name at position 0.
			/// </summary>
			private const int _DISPLAYNAME = 1;
			private const int _WAITTIME = 2;

			// immediateAction indexes
			private const int _TAB = 0;
			/// <summary>
			/// Slots of immediateAction; _TIMEDELAYINDEX also serves as the sub-item position of
			/// the delay column, where it has the same value as _WAITTIME.
			/// </summary>
			private const int _ITEM = 1;
			private const int _TIMEDELAYINDEX = 2;

      private System.Windows.Forms.OpenFileDialog openDialog;
      private System.Windows.Forms.Button removeButton;
      private System.Windows.Forms.Button previewButton;
      private System.Windows.Forms.TabControl MediaFilesTabControl;
      private System.Windows.Forms.TabPage tabPage1;
      private System.Windows.Forms.TabPage tabPage2;
      private System.Windows.Forms.TabPage tabPage3;
      private System.Windows.Forms.Button addMediaButton;
      private System.Windows.Forms.Button editNameButton;
      private System.Windows.Forms.RadioButton immediateDisplayButton;
      private System.Windows.Forms.RadioButton pickupDisplayButton;
      private System.Windows.Forms.Label timDelayLabel;
      private System.Windows.Forms.GroupBox groupBoxMonitorDisplay;
      private System.Windows.Forms.ListView otherfilesListView;
      private System.Windows.Forms.ListView radiologyListView;
      private System.Windows.Forms.ListView labsListView;
      private System.Windows.Forms.ColumnHeader columnHeader1;
      private System.Windows.Forms.ColumnHeader columnHeader2;
      private System.Windows.Forms.ColumnHeader columnHeader3;
      private System.Windows.Forms.ColumnHeader otherfilesColumnHeader1;
      private System.Windows.Forms.ColumnHeader otherfilesColumnHeader2;
      private System.Windows.Forms.ColumnHeader otherfilesColumnHeader3;
      private System.Windows.Forms.ColumnHeader labsColumnHeader1;
      private System.Windows.Forms.ColumnHeader labsColumnHeader2;
      private System.Windows.Forms.ColumnHeader labsColumnHeader3;
      private System.Windows.Forms.ComboBox timeDelayComboBox;
      /// <summary>
      /// Handler for pickupDisplayButton.CheckedChanged, attached in InitializeEventHandlers.
      /// </summary>
      private System.EventHandler checkedHandler;

			/// <summary>
			/// Set while OnRemoveMediaFile removes a row; immediateDisplayButton_Clicked returns at
			/// once while it is true.
			/// </summary>
			private bool ignoreAction = false;

			/// <summary>
			/// True while immediateAction records a row as the immediate display.
			/// </summary>
			private bool immediateExist = false;

			/// <summary>
			/// Translated prefixes that returnUniqueDisplayName numbers, one per tab; filled in
			/// TranslateGUIstrings.
			/// </summary>
			private string radiologyDisplayNameDefault = string.Empty;
			private string mediaDisplayNameDefault = string.Empty;
			private string labsDisplayNameDefault = string.Empty;

			/// <summary>
			/// Display name put on rows read from old-format attributes; setListViewsFromArrays
			/// replaces it with a generated unique name.
			/// </summary>
			private const string defaultTempName = "_s_sdfr_impossible_string_uy_";
			/// <summary>
			/// Translated texts filled by TranslateGUIstrings. minuteString follows the number in
			/// every delay cell, and immediateString is the whole cell text of an immediate row,
			/// which getAttributes, getIdentification and the removal check compare against.
			/// </summary>
			private string minuteString;
			private string immediateString;
			private string immediateExistsQuestion1;
			private string immediateExistsQuestion2;
			private string immediateExistsQuestionTitel;
			private string displayString;
			private string delayString;
			/// <summary>
			/// Set by the first negative delay met while loading, so later negative delays load as
			/// ordinary rows.
			/// </summary>
			private bool foundImmediateAtStartup = false;

			/// <summary>
			/// Names of files registered by OnAddMediaFile that no row held before; the Cancel
			/// handler releases them.
			/// </summary>
			private System.Collections.ArrayList toBeRemovedUponCancel = new System.Collections.ArrayList();
			/// <summary>
			/// Names whose last row was removed; the OK handler releases them unless they also
			/// appear in toBeRemovedUponCancel.
			/// </summary>
			private System.Collections.ArrayList toBeRemovedUponOk = new System.Collections.ArrayList();


			/// <summary>
			/// Wraps a row's original Tag together with the immediate flag and the delay combo
			/// index, which the selection handlers read back to set the radio buttons and
			/// timeDelayComboBox.
			/// </summary>
			private class TagWrapper
			{
				public TagWrapper(object tag, bool immediate, int delayTime)
				{
					this.innerObject = tag;
					this.immediateDisplay = immediate;
					this.delayTimeIndex = delayTime;
				}

			  public object innerObject = null;
				public bool immediateDisplay = false;
				public int delayTimeIndex = 0;
			}

    /// <summary>
    /// The order matters: controls must exist before handlers are attached, and translated header
    /// texts must be set before CloneColumns copies them. myParent is set to this form so the
    /// TopMost handling has a form to raise.
    /// </summary>
    public MediaAction()
			{
				this.currentTab = _RADIOLOGY;

				InitializeComponent();
				InitializeEventHandlers();
				InitializeCustomLayout();
				TranslateGUIstrings();
				CloneColumns();
				AdjustLayout();
				myParent = this;

			}

			/// <summary>
			/// Same setup as the parameterless constructor, with the given form raised alongside
			/// this one while dialogs are open.
			/// </summary>
			public MediaAction(System.Windows.Forms.Form parent)
			{
				myParent = parent;
				this.currentTab = _RADIOLOGY;

				InitializeComponent();
				InitializeEventHandlers();
				InitializeCustomLayout();
				TranslateGUIstrings();
				CloneColumns();
				AdjustLayout();

			}

			/// <summary>
			/// Reads sizes, texts and flags from the MediaAction resources and wires the handlers.
			/// Only radiologyListView gets column headers here; CloneColumns gives the other two
			/// lists theirs.
			/// </summary>
			private void InitializeComponent() {
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaAction));
				this.openDialog = new System.Windows.Forms.OpenFileDialog();
				this.addMediaButton = new System.Windows.Forms.Button();
				this.removeButton = new System.Windows.Forms.Button();
				this.previewButton = new System.Windows.Forms.Button();
				this.MediaFilesTabControl = new System.Windows.Forms.TabControl();
				this.tabPage1 = new System.Windows.Forms.TabPage();
				this.radiologyListView = new System.Windows.Forms.ListView();
				this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
				this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
				this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
				this.tabPage2 = new System.Windows.Forms.TabPage();
				this.otherfilesListView = new System.Windows.Forms.ListView();
				this.tabPage3 = new System.Windows.Forms.TabPage();
				this.labsListView = new System.Windows.Forms.ListView();
				this.editNameButton = new System.Windows.Forms.Button();
				this.immediateDisplayButton = new System.Windows.Forms.RadioButton();
				this.pickupDisplayButton = new System.Windows.Forms.RadioButton();
				this.timDelayLabel = new System.Windows.Forms.Label();
				this.groupBoxMonitorDisplay = new System.Windows.Forms.GroupBox();
				this.timeDelayComboBox = new System.Windows.Forms.ComboBox();
				this.contentPanel.SuspendLayout();
				this.MediaFilesTabControl.SuspendLayout();
				this.tabPage1.SuspendLayout();
				this.tabPage2.SuspendLayout();
				this.tabPage3.SuspendLayout();
				this.groupBoxMonitorDisplay.SuspendLayout();
				this.SuspendLayout();
				// 
				// contentPanel
				// 
				this.contentPanel.Controls.Add(this.groupBoxMonitorDisplay);
				this.contentPanel.Controls.Add(this.editNameButton);
				this.contentPanel.Controls.Add(this.MediaFilesTabControl);
				this.contentPanel.Controls.Add(this.previewButton);
				this.contentPanel.Controls.Add(this.removeButton);
				this.contentPanel.Controls.Add(this.addMediaButton);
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
				this.OKButton.Size = ((System.Drawing.Size)(resources.GetObject("OKButton.Size")));
				this.OKButton.Text = resources.GetString("OKButton.Text");
				this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
				// 
				// theCancelButton
				// 
				this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
				this.theCancelButton.Name = "theCancelButton";
				this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
				this.theCancelButton.Click += new System.EventHandler(this.theCancelButton_Click);
				// 
				// openDialog
				// 
				this.openDialog.Filter = resources.GetString("openDialog.Filter");
				this.openDialog.Multiselect = true;
				this.openDialog.Title = resources.GetString("openDialog.Title");
				// 
				// addMediaButton
				// 
				this.addMediaButton.AccessibleDescription = resources.GetString("addMediaButton.AccessibleDescription");
				this.addMediaButton.AccessibleName = resources.GetString("addMediaButton.AccessibleName");
				this.addMediaButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addMediaButton.Anchor")));
				this.addMediaButton.BackColor = System.Drawing.SystemColors.Control;
				this.addMediaButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addMediaButton.BackgroundImage")));
				this.addMediaButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addMediaButton.Dock")));
				this.addMediaButton.Enabled = ((bool)(resources.GetObject("addMediaButton.Enabled")));
				this.addMediaButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addMediaButton.FlatStyle")));
				this.addMediaButton.Font = ((System.Drawing.Font)(resources.GetObject("addMediaButton.Font")));
				this.addMediaButton.Image = ((System.Drawing.Image)(resources.GetObject("addMediaButton.Image")));
				this.addMediaButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addMediaButton.ImageAlign")));
				this.addMediaButton.ImageIndex = ((int)(resources.GetObject("addMediaButton.ImageIndex")));
				this.addMediaButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addMediaButton.ImeMode")));
				this.addMediaButton.Location = ((System.Drawing.Point)(resources.GetObject("addMediaButton.Location")));
				this.addMediaButton.Name = "addMediaButton";
				this.addMediaButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addMediaButton.RightToLeft")));
				this.addMediaButton.Size = ((System.Drawing.Size)(resources.GetObject("addMediaButton.Size")));
				this.addMediaButton.TabIndex = ((int)(resources.GetObject("addMediaButton.TabIndex")));
				this.addMediaButton.Text = resources.GetString("addMediaButton.Text");
				this.addMediaButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addMediaButton.TextAlign")));
				this.addMediaButton.Visible = ((bool)(resources.GetObject("addMediaButton.Visible")));
				this.addMediaButton.Click += new System.EventHandler(this.OnAddMediaFile);
				// 
				// removeButton
				// 
				this.removeButton.AccessibleDescription = resources.GetString("removeButton.AccessibleDescription");
				this.removeButton.AccessibleName = resources.GetString("removeButton.AccessibleName");
				this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeButton.Anchor")));
				this.removeButton.BackColor = System.Drawing.SystemColors.Control;
				this.removeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeButton.BackgroundImage")));
				this.removeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeButton.Dock")));
				this.removeButton.Enabled = ((bool)(resources.GetObject("removeButton.Enabled")));
				this.removeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("removeButton.FlatStyle")));
				this.removeButton.Font = ((System.Drawing.Font)(resources.GetObject("removeButton.Font")));
				this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
				this.removeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeButton.ImageAlign")));
				this.removeButton.ImageIndex = ((int)(resources.GetObject("removeButton.ImageIndex")));
				this.removeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeButton.ImeMode")));
				this.removeButton.Location = ((System.Drawing.Point)(resources.GetObject("removeButton.Location")));
				this.removeButton.Name = "removeButton";
				this.removeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeButton.RightToLeft")));
				this.removeButton.Size = ((System.Drawing.Size)(resources.GetObject("removeButton.Size")));
				this.removeButton.TabIndex = ((int)(resources.GetObject("removeButton.TabIndex")));
				this.removeButton.Text = resources.GetString("removeButton.Text");
				this.removeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeButton.TextAlign")));
				this.removeButton.Visible = ((bool)(resources.GetObject("removeButton.Visible")));
				this.removeButton.Click += new System.EventHandler(this.OnRemoveMediaFile);
				// 
				// previewButton
				// 
				this.previewButton.AccessibleDescription = resources.GetString("previewButton.AccessibleDescription");
				this.previewButton.AccessibleName = resources.GetString("previewButton.AccessibleName");
				this.previewButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewButton.Anchor")));
				this.previewButton.BackColor = System.Drawing.SystemColors.Control;
				this.previewButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previewButton.BackgroundImage")));
				this.previewButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewButton.Dock")));
				this.previewButton.Enabled = ((bool)(resources.GetObject("previewButton.Enabled")));
				this.previewButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("previewButton.FlatStyle")));
				this.previewButton.Font = ((System.Drawing.Font)(resources.GetObject("previewButton.Font")));
				this.previewButton.Image = ((System.Drawing.Image)(resources.GetObject("previewButton.Image")));
				this.previewButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewButton.ImageAlign")));
				this.previewButton.ImageIndex = ((int)(resources.GetObject("previewButton.ImageIndex")));
				this.previewButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewButton.ImeMode")));
				this.previewButton.Location = ((System.Drawing.Point)(resources.GetObject("previewButton.Location")));
				this.previewButton.Name = "previewButton";
				this.previewButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewButton.RightToLeft")));
				this.previewButton.Size = ((System.Drawing.Size)(resources.GetObject("previewButton.Size")));
				this.previewButton.TabIndex = ((int)(resources.GetObject("previewButton.TabIndex")));
				this.previewButton.Text = resources.GetString("previewButton.Text");
				this.previewButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewButton.TextAlign")));
				this.previewButton.Visible = ((bool)(resources.GetObject("previewButton.Visible")));
				this.previewButton.Click += new System.EventHandler(this.OnPreviewClick);
				// 
				// MediaFilesTabControl
				// 
				this.MediaFilesTabControl.AccessibleDescription = resources.GetString("MediaFilesTabControl.AccessibleDescription");
				this.MediaFilesTabControl.AccessibleName = resources.GetString("MediaFilesTabControl.AccessibleName");
				this.MediaFilesTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("MediaFilesTabControl.Alignment")));
				this.MediaFilesTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MediaFilesTabControl.Anchor")));
				this.MediaFilesTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("MediaFilesTabControl.Appearance")));
				this.MediaFilesTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MediaFilesTabControl.BackgroundImage")));
				this.MediaFilesTabControl.Controls.Add(this.tabPage1);
				this.MediaFilesTabControl.Controls.Add(this.tabPage2);
				this.MediaFilesTabControl.Controls.Add(this.tabPage3);
				this.MediaFilesTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MediaFilesTabControl.Dock")));
				this.MediaFilesTabControl.Enabled = ((bool)(resources.GetObject("MediaFilesTabControl.Enabled")));
				this.MediaFilesTabControl.Font = ((System.Drawing.Font)(resources.GetObject("MediaFilesTabControl.Font")));
				this.MediaFilesTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MediaFilesTabControl.ImeMode")));
				this.MediaFilesTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("MediaFilesTabControl.ItemSize")));
				this.MediaFilesTabControl.Location = ((System.Drawing.Point)(resources.GetObject("MediaFilesTabControl.Location")));
				this.MediaFilesTabControl.Name = "MediaFilesTabControl";
				this.MediaFilesTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("MediaFilesTabControl.Padding")));
				this.MediaFilesTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MediaFilesTabControl.RightToLeft")));
				this.MediaFilesTabControl.SelectedIndex = 0;
				this.MediaFilesTabControl.ShowToolTips = ((bool)(resources.GetObject("MediaFilesTabControl.ShowToolTips")));
				this.MediaFilesTabControl.Size = ((System.Drawing.Size)(resources.GetObject("MediaFilesTabControl.Size")));
				this.MediaFilesTabControl.TabIndex = ((int)(resources.GetObject("MediaFilesTabControl.TabIndex")));
				this.MediaFilesTabControl.Text = resources.GetString("MediaFilesTabControl.Text");
				this.MediaFilesTabControl.Visible = ((bool)(resources.GetObject("MediaFilesTabControl.Visible")));
				this.MediaFilesTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabControlSelectedIndexChanged);
				// 
				// tabPage1
				// 
				this.tabPage1.AccessibleDescription = resources.GetString("tabPage1.AccessibleDescription");
				this.tabPage1.AccessibleName = resources.GetString("tabPage1.AccessibleName");
				this.tabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage1.Anchor")));
				this.tabPage1.AutoScroll = ((bool)(resources.GetObject("tabPage1.AutoScroll")));
				this.tabPage1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMargin")));
				this.tabPage1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMinSize")));
				this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
				this.tabPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage1.BackgroundImage")));
				this.tabPage1.Controls.Add(this.radiologyListView);
				this.tabPage1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage1.Dock")));
				this.tabPage1.Enabled = ((bool)(resources.GetObject("tabPage1.Enabled")));
				this.tabPage1.Font = ((System.Drawing.Font)(resources.GetObject("tabPage1.Font")));
				this.tabPage1.ImageIndex = ((int)(resources.GetObject("tabPage1.ImageIndex")));
				this.tabPage1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage1.ImeMode")));
				this.tabPage1.Location = ((System.Drawing.Point)(resources.GetObject("tabPage1.Location")));
				this.tabPage1.Name = "tabPage1";
				this.tabPage1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage1.RightToLeft")));
				this.tabPage1.Size = ((System.Drawing.Size)(resources.GetObject("tabPage1.Size")));
				this.tabPage1.TabIndex = ((int)(resources.GetObject("tabPage1.TabIndex")));
				this.tabPage1.Text = resources.GetString("tabPage1.Text");
				this.tabPage1.ToolTipText = resources.GetString("tabPage1.ToolTipText");
				this.tabPage1.Visible = ((bool)(resources.GetObject("tabPage1.Visible")));
				// 
				// radiologyListView
				// 
				this.radiologyListView.AccessibleDescription = resources.GetString("radiologyListView.AccessibleDescription");
				this.radiologyListView.AccessibleName = resources.GetString("radiologyListView.AccessibleName");
				this.radiologyListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("radiologyListView.Alignment")));
				this.radiologyListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radiologyListView.Anchor")));
				this.radiologyListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radiologyListView.BackgroundImage")));
				this.radiologyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																													 this.columnHeader1,
																																													 this.columnHeader2,
																																													 this.columnHeader3});
				this.radiologyListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radiologyListView.Dock")));
				this.radiologyListView.Enabled = ((bool)(resources.GetObject("radiologyListView.Enabled")));
				this.radiologyListView.Font = ((System.Drawing.Font)(resources.GetObject("radiologyListView.Font")));
				this.radiologyListView.FullRowSelect = true;
				this.radiologyListView.HideSelection = false;
				this.radiologyListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radiologyListView.ImeMode")));
				this.radiologyListView.LabelWrap = ((bool)(resources.GetObject("radiologyListView.LabelWrap")));
				this.radiologyListView.Location = ((System.Drawing.Point)(resources.GetObject("radiologyListView.Location")));
				this.radiologyListView.MultiSelect = false;
				this.radiologyListView.Name = "radiologyListView";
				this.radiologyListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radiologyListView.RightToLeft")));
				this.radiologyListView.Size = ((System.Drawing.Size)(resources.GetObject("radiologyListView.Size")));
				this.radiologyListView.TabIndex = ((int)(resources.GetObject("radiologyListView.TabIndex")));
				this.radiologyListView.Text = resources.GetString("radiologyListView.Text");
				this.radiologyListView.Visible = ((bool)(resources.GetObject("radiologyListView.Visible")));
				this.radiologyListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnRadiologyListBoxKeyDown);
				this.radiologyListView.DoubleClick += new System.EventHandler(this.OnRadiologyListViewDblClick);
				this.radiologyListView.SelectedIndexChanged += new System.EventHandler(this.radiologyListView_SelectedIndexChanged);
				// 
				// columnHeader1
				// 
				this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
				this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
				this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
				// 
				// columnHeader2
				// 
				this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
				this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
				this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
				// 
				// columnHeader3
				// 
				this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
				this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
				this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
				// 
				// tabPage2
				// 
				this.tabPage2.AccessibleDescription = resources.GetString("tabPage2.AccessibleDescription");
				this.tabPage2.AccessibleName = resources.GetString("tabPage2.AccessibleName");
				this.tabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage2.Anchor")));
				this.tabPage2.AutoScroll = ((bool)(resources.GetObject("tabPage2.AutoScroll")));
				this.tabPage2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMargin")));
				this.tabPage2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMinSize")));
				this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
				this.tabPage2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage2.BackgroundImage")));
				this.tabPage2.Controls.Add(this.otherfilesListView);
				this.tabPage2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage2.Dock")));
				this.tabPage2.Enabled = ((bool)(resources.GetObject("tabPage2.Enabled")));
				this.tabPage2.Font = ((System.Drawing.Font)(resources.GetObject("tabPage2.Font")));
				this.tabPage2.ImageIndex = ((int)(resources.GetObject("tabPage2.ImageIndex")));
				this.tabPage2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage2.ImeMode")));
				this.tabPage2.Location = ((System.Drawing.Point)(resources.GetObject("tabPage2.Location")));
				this.tabPage2.Name = "tabPage2";
				this.tabPage2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage2.RightToLeft")));
				this.tabPage2.Size = ((System.Drawing.Size)(resources.GetObject("tabPage2.Size")));
				this.tabPage2.TabIndex = ((int)(resources.GetObject("tabPage2.TabIndex")));
				this.tabPage2.Text = resources.GetString("tabPage2.Text");
				this.tabPage2.ToolTipText = resources.GetString("tabPage2.ToolTipText");
				this.tabPage2.Visible = ((bool)(resources.GetObject("tabPage2.Visible")));
				// 
				// otherfilesListView
				// 
				this.otherfilesListView.AccessibleDescription = resources.GetString("otherfilesListView.AccessibleDescription");
				this.otherfilesListView.AccessibleName = resources.GetString("otherfilesListView.AccessibleName");
				this.otherfilesListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("otherfilesListView.Alignment")));
				this.otherfilesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("otherfilesListView.Anchor")));
				this.otherfilesListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("otherfilesListView.BackgroundImage")));
				this.otherfilesListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("otherfilesListView.Dock")));
				this.otherfilesListView.Enabled = ((bool)(resources.GetObject("otherfilesListView.Enabled")));
				this.otherfilesListView.Font = ((System.Drawing.Font)(resources.GetObject("otherfilesListView.Font")));
				this.otherfilesListView.FullRowSelect = true;
				this.otherfilesListView.HideSelection = false;
				this.otherfilesListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("otherfilesListView.ImeMode")));
				this.otherfilesListView.LabelWrap = ((bool)(resources.GetObject("otherfilesListView.LabelWrap")));
				this.otherfilesListView.Location = ((System.Drawing.Point)(resources.GetObject("otherfilesListView.Location")));
				this.otherfilesListView.MultiSelect = false;
				this.otherfilesListView.Name = "otherfilesListView";
				this.otherfilesListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("otherfilesListView.RightToLeft")));
				this.otherfilesListView.Size = ((System.Drawing.Size)(resources.GetObject("otherfilesListView.Size")));
				this.otherfilesListView.TabIndex = ((int)(resources.GetObject("otherfilesListView.TabIndex")));
				this.otherfilesListView.Text = resources.GetString("otherfilesListView.Text");
				this.otherfilesListView.Visible = ((bool)(resources.GetObject("otherfilesListView.Visible")));
				this.otherfilesListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnOtherfilesListBoxKeyDown);
				this.otherfilesListView.DoubleClick += new System.EventHandler(this.OnOtherfilesListViewDblClick);
				this.otherfilesListView.SelectedIndexChanged += new System.EventHandler(this.otherfilesListView_SelectedIndexChanged);
				// 
				// tabPage3
				// 
				this.tabPage3.AccessibleDescription = resources.GetString("tabPage3.AccessibleDescription");
				this.tabPage3.AccessibleName = resources.GetString("tabPage3.AccessibleName");
				this.tabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage3.Anchor")));
				this.tabPage3.AutoScroll = ((bool)(resources.GetObject("tabPage3.AutoScroll")));
				this.tabPage3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMargin")));
				this.tabPage3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMinSize")));
				this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
				this.tabPage3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage3.BackgroundImage")));
				this.tabPage3.Controls.Add(this.labsListView);
				this.tabPage3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage3.Dock")));
				this.tabPage3.Enabled = ((bool)(resources.GetObject("tabPage3.Enabled")));
				this.tabPage3.Font = ((System.Drawing.Font)(resources.GetObject("tabPage3.Font")));
				this.tabPage3.ImageIndex = ((int)(resources.GetObject("tabPage3.ImageIndex")));
				this.tabPage3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage3.ImeMode")));
				this.tabPage3.Location = ((System.Drawing.Point)(resources.GetObject("tabPage3.Location")));
				this.tabPage3.Name = "tabPage3";
				this.tabPage3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage3.RightToLeft")));
				this.tabPage3.Size = ((System.Drawing.Size)(resources.GetObject("tabPage3.Size")));
				this.tabPage3.TabIndex = ((int)(resources.GetObject("tabPage3.TabIndex")));
				this.tabPage3.Text = resources.GetString("tabPage3.Text");
				this.tabPage3.ToolTipText = resources.GetString("tabPage3.ToolTipText");
				this.tabPage3.Visible = ((bool)(resources.GetObject("tabPage3.Visible")));
				// 
				// labsListView
				// 
				this.labsListView.AccessibleDescription = resources.GetString("labsListView.AccessibleDescription");
				this.labsListView.AccessibleName = resources.GetString("labsListView.AccessibleName");
				this.labsListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("labsListView.Alignment")));
				this.labsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labsListView.Anchor")));
				this.labsListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labsListView.BackgroundImage")));
				this.labsListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labsListView.Dock")));
				this.labsListView.Enabled = ((bool)(resources.GetObject("labsListView.Enabled")));
				this.labsListView.Font = ((System.Drawing.Font)(resources.GetObject("labsListView.Font")));
				this.labsListView.FullRowSelect = true;
				this.labsListView.HideSelection = false;
				this.labsListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labsListView.ImeMode")));
				this.labsListView.LabelWrap = ((bool)(resources.GetObject("labsListView.LabelWrap")));
				this.labsListView.Location = ((System.Drawing.Point)(resources.GetObject("labsListView.Location")));
				this.labsListView.MultiSelect = false;
				this.labsListView.Name = "labsListView";
				this.labsListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labsListView.RightToLeft")));
				this.labsListView.Size = ((System.Drawing.Size)(resources.GetObject("labsListView.Size")));
				this.labsListView.TabIndex = ((int)(resources.GetObject("labsListView.TabIndex")));
				this.labsListView.Text = resources.GetString("labsListView.Text");
				this.labsListView.Visible = ((bool)(resources.GetObject("labsListView.Visible")));
				this.labsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnLabsListBoxKeyDown);
				this.labsListView.DoubleClick += new System.EventHandler(this.OnLabsListViewDblClick);
				this.labsListView.SelectedIndexChanged += new System.EventHandler(this.labsListView_SelectedIndexChanged);
				// 
				// editNameButton
				// 
				this.editNameButton.AccessibleDescription = resources.GetString("editNameButton.AccessibleDescription");
				this.editNameButton.AccessibleName = resources.GetString("editNameButton.AccessibleName");
				this.editNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editNameButton.Anchor")));
				this.editNameButton.BackColor = System.Drawing.SystemColors.Control;
				this.editNameButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editNameButton.BackgroundImage")));
				this.editNameButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editNameButton.Dock")));
				this.editNameButton.Enabled = ((bool)(resources.GetObject("editNameButton.Enabled")));
				this.editNameButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("editNameButton.FlatStyle")));
				this.editNameButton.Font = ((System.Drawing.Font)(resources.GetObject("editNameButton.Font")));
				this.editNameButton.Image = ((System.Drawing.Image)(resources.GetObject("editNameButton.Image")));
				this.editNameButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editNameButton.ImageAlign")));
				this.editNameButton.ImageIndex = ((int)(resources.GetObject("editNameButton.ImageIndex")));
				this.editNameButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editNameButton.ImeMode")));
				this.editNameButton.Location = ((System.Drawing.Point)(resources.GetObject("editNameButton.Location")));
				this.editNameButton.Name = "editNameButton";
				this.editNameButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editNameButton.RightToLeft")));
				this.editNameButton.Size = ((System.Drawing.Size)(resources.GetObject("editNameButton.Size")));
				this.editNameButton.TabIndex = ((int)(resources.GetObject("editNameButton.TabIndex")));
				this.editNameButton.Text = resources.GetString("editNameButton.Text");
				this.editNameButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editNameButton.TextAlign")));
				this.editNameButton.Visible = ((bool)(resources.GetObject("editNameButton.Visible")));
				this.editNameButton.Click += new System.EventHandler(this.OnEditDisplayName);
				// 
				// immediateDisplayButton
				// 
				this.immediateDisplayButton.AccessibleDescription = resources.GetString("immediateDisplayButton.AccessibleDescription");
				this.immediateDisplayButton.AccessibleName = resources.GetString("immediateDisplayButton.AccessibleName");
				this.immediateDisplayButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("immediateDisplayButton.Anchor")));
				this.immediateDisplayButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("immediateDisplayButton.Appearance")));
				this.immediateDisplayButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("immediateDisplayButton.BackgroundImage")));
				this.immediateDisplayButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("immediateDisplayButton.CheckAlign")));
				this.immediateDisplayButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("immediateDisplayButton.Dock")));
				this.immediateDisplayButton.Enabled = ((bool)(resources.GetObject("immediateDisplayButton.Enabled")));
				this.immediateDisplayButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("immediateDisplayButton.FlatStyle")));
				this.immediateDisplayButton.Font = ((System.Drawing.Font)(resources.GetObject("immediateDisplayButton.Font")));
				this.immediateDisplayButton.Image = ((System.Drawing.Image)(resources.GetObject("immediateDisplayButton.Image")));
				this.immediateDisplayButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("immediateDisplayButton.ImageAlign")));
				this.immediateDisplayButton.ImageIndex = ((int)(resources.GetObject("immediateDisplayButton.ImageIndex")));
				this.immediateDisplayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("immediateDisplayButton.ImeMode")));
				this.immediateDisplayButton.Location = ((System.Drawing.Point)(resources.GetObject("immediateDisplayButton.Location")));
				this.immediateDisplayButton.Name = "immediateDisplayButton";
				this.immediateDisplayButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("immediateDisplayButton.RightToLeft")));
				this.immediateDisplayButton.Size = ((System.Drawing.Size)(resources.GetObject("immediateDisplayButton.Size")));
				this.immediateDisplayButton.TabIndex = ((int)(resources.GetObject("immediateDisplayButton.TabIndex")));
				this.immediateDisplayButton.Text = resources.GetString("immediateDisplayButton.Text");
				this.immediateDisplayButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("immediateDisplayButton.TextAlign")));
				this.immediateDisplayButton.Visible = ((bool)(resources.GetObject("immediateDisplayButton.Visible")));
				this.immediateDisplayButton.Click += new System.EventHandler(this.immediateDisplayButton_Clicked);
				// 
				// pickupDisplayButton
				// 
				this.pickupDisplayButton.AccessibleDescription = resources.GetString("pickupDisplayButton.AccessibleDescription");
				this.pickupDisplayButton.AccessibleName = resources.GetString("pickupDisplayButton.AccessibleName");
				this.pickupDisplayButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pickupDisplayButton.Anchor")));
				this.pickupDisplayButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("pickupDisplayButton.Appearance")));
				this.pickupDisplayButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pickupDisplayButton.BackgroundImage")));
				this.pickupDisplayButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pickupDisplayButton.CheckAlign")));
				this.pickupDisplayButton.Checked = true;
				this.pickupDisplayButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pickupDisplayButton.Dock")));
				this.pickupDisplayButton.Enabled = ((bool)(resources.GetObject("pickupDisplayButton.Enabled")));
				this.pickupDisplayButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pickupDisplayButton.FlatStyle")));
				this.pickupDisplayButton.Font = ((System.Drawing.Font)(resources.GetObject("pickupDisplayButton.Font")));
				this.pickupDisplayButton.Image = ((System.Drawing.Image)(resources.GetObject("pickupDisplayButton.Image")));
				this.pickupDisplayButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pickupDisplayButton.ImageAlign")));
				this.pickupDisplayButton.ImageIndex = ((int)(resources.GetObject("pickupDisplayButton.ImageIndex")));
				this.pickupDisplayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pickupDisplayButton.ImeMode")));
				this.pickupDisplayButton.Location = ((System.Drawing.Point)(resources.GetObject("pickupDisplayButton.Location")));
				this.pickupDisplayButton.Name = "pickupDisplayButton";
				this.pickupDisplayButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pickupDisplayButton.RightToLeft")));
				this.pickupDisplayButton.Size = ((System.Drawing.Size)(resources.GetObject("pickupDisplayButton.Size")));
				this.pickupDisplayButton.TabIndex = ((int)(resources.GetObject("pickupDisplayButton.TabIndex")));
				this.pickupDisplayButton.TabStop = true;
				this.pickupDisplayButton.Text = resources.GetString("pickupDisplayButton.Text");
				this.pickupDisplayButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pickupDisplayButton.TextAlign")));
				this.pickupDisplayButton.Visible = ((bool)(resources.GetObject("pickupDisplayButton.Visible")));
				this.pickupDisplayButton.Click += new System.EventHandler(this.pickupDisplayButton_Clicked);
				// 
				// timDelayLabel
				// 
				this.timDelayLabel.AccessibleDescription = resources.GetString("timDelayLabel.AccessibleDescription");
				this.timDelayLabel.AccessibleName = resources.GetString("timDelayLabel.AccessibleName");
				this.timDelayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timDelayLabel.Anchor")));
				this.timDelayLabel.AutoSize = ((bool)(resources.GetObject("timDelayLabel.AutoSize")));
				this.timDelayLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timDelayLabel.Dock")));
				this.timDelayLabel.Enabled = ((bool)(resources.GetObject("timDelayLabel.Enabled")));
				this.timDelayLabel.Font = ((System.Drawing.Font)(resources.GetObject("timDelayLabel.Font")));
				this.timDelayLabel.Image = ((System.Drawing.Image)(resources.GetObject("timDelayLabel.Image")));
				this.timDelayLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("timDelayLabel.ImageAlign")));
				this.timDelayLabel.ImageIndex = ((int)(resources.GetObject("timDelayLabel.ImageIndex")));
				this.timDelayLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timDelayLabel.ImeMode")));
				this.timDelayLabel.Location = ((System.Drawing.Point)(resources.GetObject("timDelayLabel.Location")));
				this.timDelayLabel.Name = "timDelayLabel";
				this.timDelayLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timDelayLabel.RightToLeft")));
				this.timDelayLabel.Size = ((System.Drawing.Size)(resources.GetObject("timDelayLabel.Size")));
				this.timDelayLabel.TabIndex = ((int)(resources.GetObject("timDelayLabel.TabIndex")));
				this.timDelayLabel.Text = resources.GetString("timDelayLabel.Text");
				this.timDelayLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("timDelayLabel.TextAlign")));
				this.timDelayLabel.Visible = ((bool)(resources.GetObject("timDelayLabel.Visible")));
				// 
				// groupBoxMonitorDisplay
				// 
				this.groupBoxMonitorDisplay.AccessibleDescription = resources.GetString("groupBoxMonitorDisplay.AccessibleDescription");
				this.groupBoxMonitorDisplay.AccessibleName = resources.GetString("groupBoxMonitorDisplay.AccessibleName");
				this.groupBoxMonitorDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxMonitorDisplay.Anchor")));
				this.groupBoxMonitorDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxMonitorDisplay.BackgroundImage")));
				this.groupBoxMonitorDisplay.Controls.Add(this.timeDelayComboBox);
				this.groupBoxMonitorDisplay.Controls.Add(this.immediateDisplayButton);
				this.groupBoxMonitorDisplay.Controls.Add(this.pickupDisplayButton);
				this.groupBoxMonitorDisplay.Controls.Add(this.timDelayLabel);
				this.groupBoxMonitorDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxMonitorDisplay.Dock")));
				this.groupBoxMonitorDisplay.Enabled = ((bool)(resources.GetObject("groupBoxMonitorDisplay.Enabled")));
				this.groupBoxMonitorDisplay.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxMonitorDisplay.Font")));
				this.groupBoxMonitorDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxMonitorDisplay.ImeMode")));
				this.groupBoxMonitorDisplay.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxMonitorDisplay.Location")));
				this.groupBoxMonitorDisplay.Name = "groupBoxMonitorDisplay";
				this.groupBoxMonitorDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxMonitorDisplay.RightToLeft")));
				this.groupBoxMonitorDisplay.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxMonitorDisplay.Size")));
				this.groupBoxMonitorDisplay.TabIndex = ((int)(resources.GetObject("groupBoxMonitorDisplay.TabIndex")));
				this.groupBoxMonitorDisplay.TabStop = false;
				this.groupBoxMonitorDisplay.Text = resources.GetString("groupBoxMonitorDisplay.Text");
				this.groupBoxMonitorDisplay.Visible = ((bool)(resources.GetObject("groupBoxMonitorDisplay.Visible")));
				// 
				// timeDelayComboBox
				// 
				this.timeDelayComboBox.AccessibleDescription = resources.GetString("timeDelayComboBox.AccessibleDescription");
				this.timeDelayComboBox.AccessibleName = resources.GetString("timeDelayComboBox.AccessibleName");
				this.timeDelayComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timeDelayComboBox.Anchor")));
				this.timeDelayComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timeDelayComboBox.BackgroundImage")));
				this.timeDelayComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timeDelayComboBox.Dock")));
				this.timeDelayComboBox.Enabled = ((bool)(resources.GetObject("timeDelayComboBox.Enabled")));
				this.timeDelayComboBox.Font = ((System.Drawing.Font)(resources.GetObject("timeDelayComboBox.Font")));
				this.timeDelayComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timeDelayComboBox.ImeMode")));
				this.timeDelayComboBox.IntegralHeight = ((bool)(resources.GetObject("timeDelayComboBox.IntegralHeight")));
				this.timeDelayComboBox.ItemHeight = ((int)(resources.GetObject("timeDelayComboBox.ItemHeight")));
				this.timeDelayComboBox.Items.AddRange(new object[] {
																															 resources.GetString("timeDelayComboBox.Items"),
																															 resources.GetString("timeDelayComboBox.Items1"),
																															 resources.GetString("timeDelayComboBox.Items2"),
																															 resources.GetString("timeDelayComboBox.Items3"),
																															 resources.GetString("timeDelayComboBox.Items4"),
																															 resources.GetString("timeDelayComboBox.Items5"),
																															 resources.GetString("timeDelayComboBox.Items6"),
																															 resources.GetString("timeDelayComboBox.Items7"),
																															 resources.GetString("timeDelayComboBox.Items8")});
				this.timeDelayComboBox.Location = ((System.Drawing.Point)(resources.GetObject("timeDelayComboBox.Location")));
				this.timeDelayComboBox.MaxDropDownItems = ((int)(resources.GetObject("timeDelayComboBox.MaxDropDownItems")));
				this.timeDelayComboBox.MaxLength = ((int)(resources.GetObject("timeDelayComboBox.MaxLength")));
				this.timeDelayComboBox.Name = "timeDelayComboBox";
				this.timeDelayComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timeDelayComboBox.RightToLeft")));
				this.timeDelayComboBox.Size = ((System.Drawing.Size)(resources.GetObject("timeDelayComboBox.Size")));
				this.timeDelayComboBox.TabIndex = ((int)(resources.GetObject("timeDelayComboBox.TabIndex")));
				this.timeDelayComboBox.Text = resources.GetString("timeDelayComboBox.Text");
				this.timeDelayComboBox.Visible = ((bool)(resources.GetObject("timeDelayComboBox.Visible")));
				this.timeDelayComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTimeDelayIndexChanged);
				// 
				// MediaAction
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
				this.Name = "MediaAction";
				this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
				this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
				this.Text = resources.GetString("$this.Text");
				this.contentPanel.ResumeLayout(false);
				this.MediaFilesTabControl.ResumeLayout(false);
				this.tabPage1.ResumeLayout(false);
				this.tabPage2.ResumeLayout(false);
				this.tabPage3.ResumeLayout(false);
				this.groupBoxMonitorDisplay.ResumeLayout(false);
				this.ResumeLayout(false);

			}

		/// <summary>
		/// Disposes the components container when disposing, then lets the base class release the
		/// rest.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    /// <summary>
    /// Puts each list in Details view so the three columns show. Selecting combo entry 0 raises
    /// OnTimeDelayIndexChanged, which writes nothing because no list has selected rows yet.
    /// </summary>
    private void InitializeCustomLayout()
			{
				// initialize listviews to Details view
				radiologyListView.View = View.Details;
				otherfilesListView.View = View.Details;	
				labsListView.View = View.Details;

				// set immediate timeDelay to selected index
				timeDelayComboBox.SelectedIndex = 0;
			}

		/// <summary>
		/// A media action is reported as not being an event type.
		/// </summary>
		public override bool isEventType()
			{
				return false;
			}

			/// <summary>
			/// Parses the string made by getAttributes into a loadSaveObject and fills the lists
			/// from it. Example: "a.jpg;0;Scan 1;5;C:\m\a.jpg*" ends with "*". So a.jpg is read
			/// with the three tokens after it as category 0, display name Scan 1 and delay 5, and
			/// the last token yields the path C:\m\a.jpg. A null string is treated as empty, which
			/// loads nothing.
			/// </summary>
			public override void UnPackAttributes(string attributes)
			{
				bool oldVersion = false;

				if (attributes == null)
					attributes = string.Empty;

				// Old-format strings hold only file names, so category, display name and time are
				// filled in below. The test takes versions below 3, and 3 with the minor number at
				// most 4.
				if (RuntimeModeController.CurrentScenarioVersionMajor() < 3 || (RuntimeModeController.CurrentScenarioVersionMajor() == 3 && RuntimeModeController.CurrentScenarioVersionMinor() <= 4))
					oldVersion = true;

				loadSaveObject arrays = new loadSaveObject();
				bool useNewStyle = false;

				// A trailing "*" marks the paths block that getAttributes appends; without it
				// every token is read as row data and no paths are collected.
				if (attributes.EndsWith("*"))
				{
					useNewStyle = true;
				}

				SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(attributes, ";");
				while(tokens.HasMoreTokens())
				{
				  string token = tokens.NextToken();
					// Only the final token of new-style input is the paths block.
					if (!tokens.HasMoreTokens() && useNewStyle)
					{
						// filenames, if multiple
						SupportClass.Tokenizer tokens2 = new SupportClass.Tokenizer(token, "*");
						while(tokens2.HasMoreTokens())
							arrays.paths.Add(tokens2.NextToken());
						
					}
					else
					{
						arrays.filenames.Add(token);
						// Newer rows carry category, display name and delay after the file name,
						// so three more tokens are consumed here.
						if (!oldVersion)
						{
							arrays.category.Add(tokens.NextToken());
							arrays.displayNames.Add(tokens.NextToken());
							arrays.timeInformation.Add(tokens.NextToken());
						}
						else
						{
							// Old-format rows load into the radiology tab with the placeholder
							// name and a delay of 0.
							arrays.category.Add(_RADIOLOGY.ToString());
							arrays.displayNames.Add(defaultTempName);
							arrays.timeInformation.Add("0");
						}
					}
				}

				setListViewsFromArrays(arrays);
			}

		/// <summary>
		/// Builds one row per file name and adds it to the list of its category. File names and
		/// paths are paired by position, so their counts must match; otherwise an error box is
		/// shown and nothing is loaded.
		/// </summary>
		private void setListViewsFromArrays(loadSaveObject arrays)
		{
			if (arrays.filenames.Count != arrays.paths.Count)
			{
				MessageBox.Show(this, "A Media file is missing. \nRemove the Media Action from the frame\nand add a new Media Action might\nsolve the problem.", Params.resTranslate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			for(int i = 0; i < arrays.filenames.Count ; i++)
			{
				// When pasting, the file is registered again from its full path and the name
				// ExternalFileManager returns is used; otherwise the stored name is kept.
				FileInfo file = new FileInfo(arrays.paths[i].ToString());
				string FullNme = file.FullName;

				string fileName;
				if (Params.isPasting)
					fileName = ExternalFileManager.get().AddUsedMediaFile(FullNme);
				else
					fileName = arrays.filenames[i].ToString();

				ListViewItem item = new ListViewItem(fileName, _FILENAME);

				string displayName;
				displayName = arrays.displayNames[i].ToString();
				if (displayName == defaultTempName)
					displayName = returnUniqueDisplayName(_RADIOLOGY);
				
				item.SubItems.Add(displayName);

    		// A negative delay means immediate display; getAttributes writes -1 for it.
    		int time = Convert.ToInt32(arrays.timeInformation[i]);

				if (time < 0)
				{
					if (!foundImmediateAtStartup)
					{
						item.SubItems.Add(immediateString);
						item.Tag = new TagWrapper(item.Tag, true, 0);
						foundImmediateAtStartup = true;
						immediateExist = true;
						// iIndex is the row count before the Add at the end of this loop, which is
						// the index the new row will take. With two radiology rows already loaded,
						// the immediate row is recorded as tab 0, item 2.
						int cat = Convert.ToInt32(arrays.category[i]);
						int iIndex;
						switch (cat)
						{
							case _RADIOLOGY :
								iIndex = radiologyListView.Items.Count;
								break;
							case _OTHER :
								iIndex = otherfilesListView.Items.Count;
								break;
							case _LABS :
								iIndex = labsListView.Items.Count;
								break;
							// An unknown category records index 0 here, and the switch at the end
							// adds the row to no list.
							default :
								iIndex = 0;
								break;
						}
						immediateAction[_TAB] = cat;
						immediateAction[_ITEM] = iIndex;
						immediateAction[_TIMEDELAYINDEX] = 0;
					}
					else
					{
						// only one immediate file is allowed
						item.SubItems.Add("0 " + minuteString);
						item.Tag = new TagWrapper(item.Tag, false, 0);
					}
				}
				else
				{
					// A delay that equals the text of a combo entry uses that entry's index;
					// otherwise the row shows 0 and uses entry 0.
					int index = this.getIndexFromValue(time);
					if (index == -1)
					{
						index = 0;
						item.SubItems.Add((0).ToString() + " " + minuteString);
					}
					else
						item.SubItems.Add(arrays.timeInformation[i].ToString() + " " + minuteString);

					item.Tag = new TagWrapper(item.Tag, false, index);
				}

				// Rows whose category is not 0, 1 or 2 are not added to any list.
				switch (Convert.ToInt32(arrays.category[i]))
				{
					case _RADIOLOGY :
						radiologyListView.Items.Add(item);
						break;
					case _OTHER :
						otherfilesListView.Items.Add(item);
						break;
					case _LABS :
						labsListView.Items.Add(item);
						break;
				}
			}


		}

		/// <summary>
		/// Returns the index of the first combo entry whose text equals the number written as text,
		/// or -1 when none does.
		/// </summary>
		private int getIndexFromValue(int data)
		{
			for(int i = 0; i < timeDelayComboBox.Items.Count ; i++)
			{
			  if (timeDelayComboBox.Items[i].ToString() == data.ToString())
					return i;
			}
		
			return -1;
		}

		/// <summary>
		/// Writes every row as file;category;display name;delay; in the tab order radiology, other,
		/// labs. It then appends each row's media path from ExternalFileManager, followed by "*".
		/// Example: one radiology row a.jpg, Scan 1, 5 min gives "a.jpg;0;Scan 1;5;" plus its path
		/// and "*". With no rows the result is empty and has no trailing "*".
		/// </summary>
		public override string getAttributes() 
			{
				string attribs = string.Empty;
				string paths = string.Empty;
				string time = string.Empty;

				// Radiology
				foreach(ListViewItem item in radiologyListView.Items)
				{
					// The immediate text becomes -1, and any other delay cell is cut at its first
					// space, so "5 min" gives "5". This needs a space in every non-immediate delay
					// cell, which all cell texts written by this class have.
					time = item.SubItems[_TIMEDELAYINDEX].Text;
					if (time == immediateString)
						time = "-1";
					else
						time = time.Substring(0, time.IndexOf(" "));
					
					attribs = attribs + item.SubItems[_FILENAME].Text + ";" 
					  + _RADIOLOGY.ToString() + ";"
						+ item.SubItems[_DISPLAYNAME].Text + ";"
						+ time + ";";
					paths = paths + ExternalFileManager.get().GetMediaFilePath(item.SubItems[_FILENAME].Text) + "*";

				}

				// OtherFiles
				foreach(ListViewItem item in otherfilesListView.Items)
				{
					time = item.SubItems[_TIMEDELAYINDEX].Text;
					if (time == immediateString)
						time = "-1";
					else
						time = time.Substring(0, time.IndexOf(" "));
					
					attribs = attribs + item.SubItems[_FILENAME].Text + ";" 
						+ _OTHER.ToString() + ";"
						+ item.SubItems[_DISPLAYNAME].Text + ";"
						+ time + ";";

					paths = paths + ExternalFileManager.get().GetMediaFilePath(item.SubItems[_FILENAME].Text) + "*";


				}

				// Labs
				foreach(ListViewItem item in labsListView.Items)
				{
					time = item.SubItems[_TIMEDELAYINDEX].Text;
					if (time == immediateString)
						time = "-1";
					else
						time = time.Substring(0, time.IndexOf(" "));
					
					attribs = attribs + item.SubItems[_FILENAME].Text + ";" 
						+ _LABS.ToString() + ";"
						+ item.SubItems[_DISPLAYNAME].Text + ";"
						+ time + ";";

					paths = paths + ExternalFileManager.get().GetMediaFilePath(item.SubItems[_FILENAME].Text) + "*";


				}

				return attribs + paths;
			}

		/// <summary>
		/// Keeps the current attribute string in theCancelAttributes of the base class.
		/// </summary>
		public override void setAttributes() 
		{
			theCancelAttributes = getAttributes();
		}


		public override string getAssociatedCode()
		{
			return TCLCodeGenerator.TCLNothing();
		}

		/// <summary>
		/// Builds the summary text: a translated heading for each non-empty list, then, for each
		/// row, "§  ", the file name and either the immediate text or the delay text with its cell.
		/// The other-files and labs headings are preceded by "§"; the radiology heading is not.
		/// </summary>
		public override string getIdentification()
		{
			string id = string.Empty;

			string disp = string.Empty;

			if (radiologyListView.Items.Count > 0)
				id = id + Params.resTranslate("RadiologyAvailText");

			foreach(ListViewItem item in radiologyListView.Items)
			{
				if (item.SubItems[_TIMEDELAYINDEX].Text == immediateString)
					disp = displayString;
				else
					disp = delayString + " " + item.SubItems[_TIMEDELAYINDEX].Text;
				
				id = id + "§  " + item.SubItems[_FILENAME].Text + " " + disp;

			}

			if (otherfilesListView.Items.Count > 0)
			{
				id = id + "§";
				id = id + Params.resTranslate("MediaFilesAvailText");
			}

			foreach(ListViewItem item in otherfilesListView.Items)
			{
				if (item.SubItems[_TIMEDELAYINDEX].Text == immediateString)
					disp = displayString;
				else
					disp = delayString + " " + item.SubItems[_TIMEDELAYINDEX].Text;
				
				id = id + "§  " + item.SubItems[_FILENAME].Text + " " + disp;

			}

			if (labsListView.Items.Count > 0)
			{
				id = id + "§";
				id = id + Params.resTranslate("LabsAvailText");
			}

			foreach(ListViewItem item in labsListView.Items)
			{
				if (item.SubItems[_TIMEDELAYINDEX].Text == immediateString)
					disp = displayString;
				else
					disp = delayString + " " + item.SubItems[_TIMEDELAYINDEX].Text;
				
				id = id + "§  " + item.SubItems[_FILENAME].Text + " " + disp;

			}

			return id;
		}

		public override void onExit()
		{
			base.onExit();
		}

		/// <summary>
		/// Attached after InitializeComponent, so the designer's Checked = true on the pickup
		/// button does not reach OnCheckStateChanged.
		/// </summary>
		private void InitializeEventHandlers()
			{
				checkedHandler = new EventHandler(this.OnCheckStateChanged);
				pickupDisplayButton.CheckedChanged += this.checkedHandler;
			}

		/// <summary>
		/// Runs whenever the pickup radio button changes state, including when code sets it.
		/// Unchecked means immediate: the delay box is disabled and selected rows get the immediate
		/// text. Checked enables the box again and writes the combo's delay text back to the
		/// selected rows.
		/// </summary>
		protected void OnCheckStateChanged(object sender, EventArgs e)
			{
				if (!this.pickupDisplayButton.Checked)
				{
					timeDelayComboBox.Enabled = false;
					this.setImmediateAttributes();

				}
				else
				{
					timeDelayComboBox.Enabled = true;
					this.setTimeDelayAttributes();
				}

			}
    
			/// <summary>
			/// If the focused row on the current tab is the recorded immediate row, the record is
			/// cleared and immediateExist turns false. The selected rows' cell text is rewritten by
			/// OnCheckStateChanged, not here. A focused row must exist.
			/// </summary>
			private void pickupDisplayButton_Clicked(object sender, EventArgs e)
			{
				switch(currentTab)
				{
					case _RADIOLOGY :
						if ((currentTab == immediateAction[_TAB]) && (radiologyListView.FocusedItem.Index == immediateAction[_ITEM]))
						{
							this.immediateExist = false;
							int index;
							immediateAction[_TIMEDELAYINDEX] = immediateAction[_ITEM] = immediateAction[_TAB] = index = -1;
						}
						break;
					case _OTHER :
						if ((currentTab == immediateAction[_TAB]) && (otherfilesListView.FocusedItem.Index == immediateAction[_ITEM]))
						{
							this.immediateExist = false;
							int index;
							immediateAction[_TIMEDELAYINDEX] = immediateAction[_ITEM] = immediateAction[_TAB] = index = -1;
						}
						break;
					case _LABS :
						if ((currentTab == immediateAction[_TAB]) && (labsListView.FocusedItem.Index == immediateAction[_ITEM]))
						{
							this.immediateExist = false;
							int index;
							immediateAction[_TIMEDELAYINDEX] = immediateAction[_ITEM] = immediateAction[_TAB] = index = -1;
						}
						break;
				}
			}
    
			/// <summary>
			/// When the focused row is not already the immediate one and another row is, the user
			/// is asked whether to move the immediate display to this row. On Yes, the previous row
			/// gets back its saved delay and this row is recorded.
			/// </summary>
			private void immediateDisplayButton_Clicked(object sender, EventArgs e)
			{
				if (ignoreAction)
					return;

				if (this.immediateDisplayButton.Checked)
				{
					bool process = true;
					bool immediateFileTheSameAsThis = false;

					switch (currentTab)
					{
						case _RADIOLOGY :
							// The focused row is compared with the record only while a record
							// exists.
							if (this.immediateExist && (currentTab == immediateAction[_TAB]) && (radiologyListView.FocusedItem.Index == immediateAction[_ITEM]))
								immediateFileTheSameAsThis = true;
							break;
						case _OTHER :
							if (this.immediateExist && (currentTab == immediateAction[_TAB]) && (otherfilesListView.FocusedItem.Index == immediateAction[_ITEM]))
								immediateFileTheSameAsThis = true;
							break;
						case _LABS :
							if (this.immediateExist && (currentTab == immediateAction[_TAB]) && (labsListView.FocusedItem.Index == immediateAction[_ITEM]))
								immediateFileTheSameAsThis = true;
							break;
					}

					if (!immediateFileTheSameAsThis)
					{
						if (this.immediateExist)
						{
							this.immediateExistsQuestion1 = string.Format(Params.resTranslate("ImmediateDisplayFileExistsString"), getInfoAboutImmediateAction());

							// Both forms are raised to topmost for the question and put back
							// afterwards, so the box stays above the parent.
							this.TopMost = true;

							bool tempTopMost = myParent.TopMost;
							myParent.TopMost = true;
							if (MessageBox.Show(this, immediateExistsQuestion1 + " " + immediateExistsQuestion2, immediateExistsQuestionTitel,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
								process = false;
							this.TopMost = false;
							myParent.TopMost = tempTopMost;
						}
	
						if (process)
						{
							// The previous immediate row must be restored before
							// saveImmediateAction overwrites its record.
							if (this.immediateExist)
								this.restoreImmediateAction();
							else
								immediateExist = true;
							
							this.saveImmediateAction();
						}
						else
						{
							// On No, the selected rows get the delay text back, undoing the
							// immediate text set when the pickup button lost its check, and the
							// radio buttons are flipped back.
							this.setTimeDelayAttributes();
							this.immediateDisplayButton.Checked = false;
							this.pickupDisplayButton.Checked = true;
						}
					}

				}
			}

		/// <summary>
		/// Returns the display name of the recorded immediate row for the question text, or empty
		/// when no tab is recorded.
		/// </summary>
		private string getInfoAboutImmediateAction()
		{
		  switch (immediateAction[_TAB])
			{
				case _RADIOLOGY:
					return radiologyListView.Items[immediateAction[_ITEM]].SubItems[_DISPLAYNAME].Text;
				case _OTHER:
					return otherfilesListView.Items[immediateAction[_ITEM]].SubItems[_DISPLAYNAME].Text;
				case _LABS:
					return labsListView.Items[immediateAction[_ITEM]].SubItems[_DISPLAYNAME].Text;
				default:
					return string.Empty;
			}
		}

			/// <summary>
			/// Gives the recorded immediate row back the delay it had when it was saved, both as
			/// cell text and in its TagWrapper, and clears its immediate flag. The stored delay
			/// index must be a valid combo index; loading stores 0.
			/// </summary>
			private void restoreImmediateAction()
			{
				int index = immediateAction[_TIMEDELAYINDEX];
				string timeDelay = timeDelayComboBox.Items[index].ToString();
				string selectedTime = timeDelay + " " + minuteString;
				
				switch (immediateAction[_TAB])
				{
					case _RADIOLOGY :
						radiologyListView.Items[immediateAction[_ITEM]].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
						((TagWrapper)radiologyListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex = index;
						((TagWrapper)radiologyListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay = false;
						break;
					case _OTHER :
						otherfilesListView.Items[immediateAction[_ITEM]].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
						((TagWrapper)otherfilesListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex = index;
						((TagWrapper)otherfilesListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay = false;
						break;
					case _LABS :
						labsListView.Items[immediateAction[_ITEM]].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
						((TagWrapper)labsListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex = index;
						((TagWrapper)labsListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay = false;
						break;
				}

			}
    
			/// <summary>
			/// Records the focused row of the current tab, the tab and the combo's selected index
			/// as the new immediate row; restoreImmediateAction later writes that delay index back.
			/// </summary>
			private void saveImmediateAction()
			{
				switch (currentTab)
				{
					case _RADIOLOGY :
						immediateAction[_ITEM] = radiologyListView.FocusedItem.Index;
						break;
					case _OTHER :
						immediateAction[_ITEM] = otherfilesListView.FocusedItem.Index;
						break;
					case _LABS :
						immediateAction[_ITEM] = labsListView.FocusedItem.Index;
						break;
				}

				immediateAction[_TAB] = currentTab;
				immediateAction[_TIMEDELAYINDEX] = timeDelayComboBox.SelectedIndex;
			}

			/// <summary>
			/// Finds the lowest n from 1 for which the tab's prefix, a space and n is not yet a
			/// display name in that tab, ignoring case and one leading or trailing space. With a
			/// prefix of Scan and rows "Scan 1" and "scan 2 ", n = 1 and 2 are taken, so "Scan 3"
			/// is returned. Unknown tabs give "unknown".
			/// </summary>
			private string returnUniqueDisplayName(int tab)
			{
				string uName = string.Empty;
				int num;
				bool unique;
				switch (tab)
				{
					case _RADIOLOGY :
						unique = false;
						num = 1;

						while (!unique)
						{
							unique = true;
							uName = radiologyDisplayNameDefault + " " + num;
							for (int i = 0; i < radiologyListView.Items.Count ; i++)
							{
								if (radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() || 
									radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() + " " ||
									radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + uName.ToLower())
									unique = false;
							}
							// num is incremented on the last pass too, but uName already holds the
							// unique name.
							num++;
						}
						break;
					case _OTHER :
						unique = false;
						num = 1;

						while (!unique)
						{
							unique = true;
							uName = mediaDisplayNameDefault + " " + num;
							for (int i = 0; i < otherfilesListView.Items.Count ; i++)
							{
								if (otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() || 
									otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() + " " ||
									otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + uName.ToLower())
									unique = false;
							}
							num++;
						}
						break;
					case _LABS :
						unique = false;
						num = 1;

						while (!unique)
						{
							unique = true;
							uName = labsDisplayNameDefault + " " + num;
							for (int i = 0; i < labsListView.Items.Count ; i++)
							{
								if (labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() || 
									labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == uName.ToLower() + " " ||
									labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + uName.ToLower())
									unique = false;
							}
							num++;
						}
						break;
					default:
						uName = "unknown";
						break;
				};

				return uName;
			}

			/// <summary>
			/// Writes the chosen delay text and index to every selected row on the current tab;
			/// setting SelectedIndex from code, as the selection handlers do, raises this as well.
			/// </summary>
			private void OnTimeDelayIndexChanged( object sender, System.EventArgs e)
			{
				int index = timeDelayComboBox.SelectedIndex;
				string timeDelay = timeDelayComboBox.SelectedItem.ToString();
				string selectedTime = timeDelay + " " + minuteString;

				switch (currentTab)
				{
					case _RADIOLOGY :
						for (int i = 0; i < radiologyListView.SelectedItems.Count ; i++)
						{
							radiologyListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)radiologyListView.SelectedItems[i].Tag).delayTimeIndex = index;
						}
						break;
					case _OTHER :
						for (int i  =  0; i < otherfilesListView.SelectedItems.Count ; i++)
						{
							otherfilesListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)otherfilesListView.SelectedItems[i].Tag).delayTimeIndex = index;
						}
						break;
					case _LABS :
						for (int i = 0; i < labsListView.SelectedItems.Count ; i++)
						{
							labsListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)labsListView.SelectedItems[i].Tag).delayTimeIndex = index;
						}
						break;
				}
			}

			/// <summary>
			/// Marks the selected rows on the current tab as immediate; the delay index in their
			/// TagWrapper is left as it was.
			/// </summary>
			private void setImmediateAttributes()
			{
				switch (currentTab)
				{
					case _RADIOLOGY :
						for (int i = 0; i < radiologyListView.SelectedItems.Count ; i++)
						{
							radiologyListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = immediateString;
							((TagWrapper)radiologyListView.SelectedItems[i].Tag).immediateDisplay = true;
						}
						break;
					case _OTHER :
						for (int i = 0; i < otherfilesListView.SelectedItems.Count ; i++)
						{
							otherfilesListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = immediateString;
							((TagWrapper)otherfilesListView.SelectedItems[i].Tag).immediateDisplay = true;
						}
						break;
					case _LABS :
						for (int i = 0; i < labsListView.SelectedItems.Count ; i++)
						{
							labsListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = immediateString;
							((TagWrapper)labsListView.SelectedItems[i].Tag).immediateDisplay = true;
						}
						break;
				}
			}

			/// <summary>
			/// Writes the combo's current delay text to the selected rows and clears their
			/// immediate flag; the stored delay index is not changed here.
			/// </summary>
			private void setTimeDelayAttributes()
			{
				string timeDelay = timeDelayComboBox.SelectedItem.ToString();
				string selectedTime = timeDelay + " " + minuteString;
				switch (currentTab)
				{
					case _RADIOLOGY :
						for (int i = 0; i < radiologyListView.SelectedItems.Count ; i++)
						{
							radiologyListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)radiologyListView.SelectedItems[i].Tag).immediateDisplay = false;
						}
						break;
					case _OTHER :
						for (int i = 0; i < otherfilesListView.SelectedItems.Count ; i++)
						{
							otherfilesListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)otherfilesListView.SelectedItems[i].Tag).immediateDisplay = false;
						}
						break;
					case _LABS :
						for (int i = 0; i < labsListView.SelectedItems.Count ; i++)
						{
							labsListView.SelectedItems[i].SubItems[_TIMEDELAYINDEX].Text = selectedTime;
							((TagWrapper)labsListView.SelectedItems[i].Tag).immediateDisplay = false;
						}
						break;
				}
			}
    
			/// <summary>
			/// Opens a multi-select file dialog in the current tab's last used folder. Failing
			/// that, it uses a default folder under the common user data folder with a subfolder
			/// for the runtime mode, creating it if missing. If any chosen path fails the
			/// extraUtil.isAscii check, nothing is added. Otherwise each file is registered with
			/// ExternalFileManager and added as a row with a unique display name and delay entry 0.
			/// </summary>
			private void OnAddMediaFile(object sender, System.EventArgs e)
			{
				bool useDefaultPath = false;

				if (currentTab >= 0)
				{
					string lastSelectedDir;
					switch (currentTab)
					{
						case _RADIOLOGY :
							if (Params.RADIOLOGY_LAST_DIR != string.Empty)
								lastSelectedDir = Params.RADIOLOGY_LAST_DIR;
							else
							{
								lastSelectedDir = Path.Combine(Params.UserDataCommonFolder, @"X-ray\");
								useDefaultPath = true;
							}
							break;
						case _OTHER :
							if (Params.OTHER_LAST_DIR != string.Empty)
								lastSelectedDir = Params.OTHER_LAST_DIR;
							else
							{
								lastSelectedDir = Path.Combine(Params.UserDataCommonFolder, @"Media\");
								useDefaultPath = true;
							}
							break;
						case _LABS :
							if (Params.LABS_LAST_DIR != string.Empty)
								lastSelectedDir = Params.LABS_LAST_DIR;
							else
							{
								lastSelectedDir = Path.Combine(Params.UserDataCommonFolder, @"Labs\");
								useDefaultPath = true;
							}	
							break;
						default :
							lastSelectedDir = Path.Combine(Params.UserDataCommonFolder, @"Media\");
							break;
					}

					if (useDefaultPath)
					{
						// The current directory is set to the code base before GetFullPath, which
						// resolves relative paths against it.
						Directory.SetCurrentDirectory(Params.CodeBase);

						if (RuntimeModeController.IsValdaVoMode())
							lastSelectedDir += Params.SCENARIO_TYPE_VALDAVO + Path.DirectorySeparatorChar;
						else if (RuntimeModeController.IsSimBabyMode())
							lastSelectedDir += Params.SCENARIO_TYPE_SIMBABY + Path.DirectorySeparatorChar;
						else if (RuntimeModeController.IsAlsIAMode())
							lastSelectedDir += Params.SCENARIO_TYPE_AlsIA + Path.DirectorySeparatorChar;
						else if (RuntimeModeController.IsSimMomMode())
							lastSelectedDir += Params.SCENARIO_TYPE_SIMMOM + Path.DirectorySeparatorChar;
						else if (RuntimeModeController.IsSimJuniorMode())
							lastSelectedDir += Params.SCENARIO_TYPE_SIMJUNIOR + Path.DirectorySeparatorChar;
						else
							lastSelectedDir += Params.SCENARIO_TYPE_SimNewB + Path.DirectorySeparatorChar;
					}

					// GetFullPath makes the combined path absolute before it is checked and
					// created.
					lastSelectedDir = Path.GetFullPath(lastSelectedDir);

					if (!Directory.Exists(lastSelectedDir))
						Directory.CreateDirectory(lastSelectedDir);

					openDialog.Reset();
					openDialog.InitialDirectory = lastSelectedDir;
					// Filter, title and multi-select are set again after Reset, which clears the
					// values from InitializeComponent.
					openDialog.Filter = Params.resTranslate("mediafilesText") + " |*.jpg;*.jpeg;*.bmp;*.gif;*.txt;*.pdf;*.htm;*.html;*.mpg;*.mpeg;*.mp3;*.wma;*.wmv;*.avi;*.wav;*.264;|" + Params.resTranslate("allfilesText") + "(*.*) |*.*";
					openDialog.Multiselect = true;
					switch (currentTab)
					{
						case _RADIOLOGY:
							openDialog.Title = Params.resTranslate("RadiologySelectfilesHeaderText");
							break;
						case _OTHER:
							openDialog.Title = Params.resTranslate("OtherfilesSelectfilesHeaderText");
							break;
						case _LABS:
							openDialog.Title = Params.resTranslate("LabsSelectfilesHeaderText");
							break;
						default:
							openDialog.Title = Params.resTranslate("RadiologySelectfilesHeaderText");
							break;
					}

					this.TopMost = true;
					bool tempTopMost = myParent.TopMost;
					myParent.TopMost = true;
					if (openDialog.ShowDialog(this) == DialogResult.OK)
					{
						foreach(string fileName in openDialog.FileNames)
						{
							FileInfo file = new FileInfo(fileName);
							// All files are checked before any is added, so one failing name
							// cancels the whole selection.
							if (!extraUtil.isAscii(file.FullName, this, true, true))
							{
								myParent.TopMost = tempTopMost;
								this.TopMost = false;
								return;
							}
						}

						// This local shadows the field of the same name and holds the zero-delay
						// cell text, not the immediate text.
						string immediateString = "0 " + minuteString;

							foreach(string fileName in openDialog.FileNames)
							{
								string FullNme = ExternalFileManager.get().AddUsedMediaFile(fileName);

								// Only files that no row held before are queued for release on
								// Cancel, so cancelling leaves files that other rows here use.
								if (fileNameExists(FullNme) == false)
									toBeRemovedUponCancel.Add(FullNme);

								ListViewItem item = new ListViewItem(FullNme, _FILENAME);
								string displayName = returnUniqueDisplayName(currentTab);
								item.SubItems.Add(displayName);
								item.SubItems.Add(immediateString);
								item.Tag = new TagWrapper(item.Tag, false, 0);
								if (currentTab == _RADIOLOGY)
									radiologyListView.Items.Add(item);
								if (currentTab == _OTHER)
									otherfilesListView.Items.Add(item);
								if (currentTab == _LABS)
									labsListView.Items.Add(item);

								// The tab's last used folder follows the folder of each added
								// file.
								switch(currentTab)
								{
									case _RADIOLOGY:
										Params.RADIOLOGY_LAST_DIR = Path.GetDirectoryName(fileName);
										break;
									case _OTHER:
										Params.OTHER_LAST_DIR = Path.GetDirectoryName(fileName);
										break;
									case _LABS:
										Params.LABS_LAST_DIR = Path.GetDirectoryName(fileName);
										break;
								}
							}
					}
					myParent.TopMost = tempTopMost;
					this.TopMost = false;
				}

			}

		/// <summary>
		/// Shows the focused row's display name in EditMediaNameForm and writes back the new name
		/// on OK; on any other result the old name is written back unchanged. A focused row must
		/// exist on the current tab.
		/// </summary>
		private void OnEditDisplayName(object sender, System.EventArgs e)
		{
			string name;

			switch(currentTab)
			{
				case _RADIOLOGY :
	        name = radiologyListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				case _OTHER :
					name = otherfilesListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				case _LABS :
					name = labsListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				default :
					name = string.Empty;
					break;
			}

	    EditMediaNameForm editMediaNameDialog = new EditMediaNameForm(name, this.BackColor);

			this.TopMost = true;
			bool tempTopMost = myParent.TopMost;
			myParent.TopMost = true;
			if (editMediaNameDialog.ShowDialog(this) == DialogResult.OK)
				name = editMediaNameDialog.MediaName;
			myParent.TopMost = tempTopMost;
			this.TopMost = false;

			switch(currentTab)
			{
				case _RADIOLOGY :
		      radiologyListView.FocusedItem.SubItems[_DISPLAYNAME].Text = name;
					break;
				case _OTHER :
		      otherfilesListView.FocusedItem.SubItems[_DISPLAYNAME].Text = name;
					break;
				case _LABS :
		      labsListView.FocusedItem.SubItems[_DISPLAYNAME].Text = name;
					break;
			}
		}

		/// <summary>
		/// Asks for confirmation, then removes the focused row of the current tab. The immediate
		/// record is adjusted before removal, while the row's index is still valid. If no row keeps
		/// the file name afterwards, the name is queued for release on OK.
		/// </summary>
		private void OnRemoveMediaFile(object sender, System.EventArgs e)
		{

			string name = string.Empty;
			switch(currentTab)
			{
				case _RADIOLOGY :
					name = radiologyListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				case _OTHER :
					name = otherfilesListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				case _LABS :
					name = labsListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				default :
					name = "unknown";
					break;
			}

			string captionText = Params.resTranslate("removeConfirm");
			string messageText = Params.resTranslate("removeConfirmMessage1") + " " + name + " " + Params.resTranslate("removeConfirmMessage2");
			confirmForm dialog = new confirmForm(this.BackColor, captionText, messageText, Params.resTranslate("labelOkText"), Params.resTranslate("labelCancelText"));

			this.TopMost = true;
			bool tempTopMost = myParent.TopMost;
			myParent.TopMost = true;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				if (this.immediateExist)
					immediateActionCheckAtRemove();

				string fileName = string.Empty;

				switch(currentTab)
				{
					case _RADIOLOGY :
						fileName = radiologyListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						// ignoreAction stays set while the row is removed, so
						// immediateDisplayButton_Clicked does nothing if raised meanwhile; the
						// controls stay disabled until a row is selected again.
						ignoreAction = true;
  					radiologyListView.FocusedItem.Remove();
						enableControls(false);
						break;
					case _OTHER :
						fileName = otherfilesListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						ignoreAction = true;
						otherfilesListView.FocusedItem.Remove();
						enableControls(false);
						break;
					case _LABS :
						fileName = labsListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						ignoreAction = true;
						labsListView.FocusedItem.Remove();
						enableControls(false);
						break;
				}

				ignoreAction = false;

				myParent.TopMost = tempTopMost;
				this.TopMost = false;

				if (this.fileNameExists(fileName) == false)
					this.toBeRemovedUponOk.Add(fileName);
			}
			else
			{
				myParent.TopMost = tempTopMost;
				this.TopMost = false;
			}

		}
    
			/// <summary>
			/// Clears immediateExist when the focused row shows the immediate text. It also shifts
			/// the recorded index down when a row above the immediate row in the same tab is
			/// removed: with the immediate row at labs index 3, removing labs index 1 records it as
			/// 2.
			/// </summary>
			private void immediateActionCheckAtRemove()
			{
				switch (currentTab)
				{
					case _RADIOLOGY :
						if (radiologyListView.FocusedItem.SubItems[_TIMEDELAYINDEX].Text == immediateString)
							immediateExist = false;
						if ((radiologyListView.FocusedItem.Index < immediateAction[_ITEM]) && (immediateAction[_TAB] == _RADIOLOGY))
							immediateAction[_ITEM] -= 1;
						break;
					case _OTHER :
						if (otherfilesListView.FocusedItem.SubItems[_TIMEDELAYINDEX].Text == immediateString)
							immediateExist = false;
						if ((otherfilesListView.FocusedItem.Index < immediateAction[_ITEM]) && (immediateAction[_TAB] == _OTHER))
							immediateAction[_ITEM] -= 1;
						break;
					case _LABS :
						if (labsListView.FocusedItem.SubItems[_TIMEDELAYINDEX].Text == immediateString)
							immediateExist = false;
						if ((labsListView.FocusedItem.Index < immediateAction[_ITEM]) && (immediateAction[_TAB] == _LABS))
							immediateAction[_ITEM] -= 1;
						break;
				}
			}

		private void OnShowFilesClick(object sender, System.EventArgs e)
			{
			}
    
		/// <summary>
		/// Returns the original Tag kept inside the row's TagWrapper; every row made in this class
		/// wraps its Tag this way, so the cast holds for them.
		/// </summary>
		public static object GetTag(ListViewItem listViewItem)
		{
			return ((TagWrapper)listViewItem.Tag).innerObject;
		}
    
		/// <summary>
		/// Replaces the original Tag inside the row's TagWrapper, leaving the immediate flag and
		/// delay index in place.
		/// </summary>
		public static void SetTag(ListViewItem listViewItem, object tag)
		{
			((TagWrapper)listViewItem.Tag).innerObject = tag;
		}
    
		private void OnMediaFileListBoxKeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Delete)
				{
					OnRemoveMediaFile(sender, e);
				}
			}

      /// <summary>
      /// Previewing takes the same path as a double click on the current tab's list.
      /// </summary>
      private void OnPreviewClick(object sender, System.EventArgs e)
			{
		    switch (currentTab)
				{
					case _RADIOLOGY :
						OnRadiologyListViewDblClick(sender, e);
						break;
					case _OTHER :
						OnOtherfilesListViewDblClick(sender, e);
						break;
					case _LABS :
						OnLabsListViewDblClick(sender, e);
						break;
				}
			}       

			/// <summary>
			/// The tab index is used as the category code. The list's selection handler then runs
			/// so that the buttons, radios and delay match the selection on the new tab.
			/// </summary>
			private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
			{
				this.currentTab = MediaFilesTabControl.SelectedIndex;

				switch(currentTab)
				{
					case _RADIOLOGY :
						radiologyListView_SelectedIndexChanged(sender, e);
						break;
					case _OTHER :
						otherfilesListView_SelectedIndexChanged(sender, e);
						break;
					case _LABS :
						labsListView_SelectedIndexChanged(sender, e);
						break;

				}

			}

      /// <summary>
      /// With a row selected, enables the controls and copies the row's delay index and immediate
      /// flag into the combo and radio buttons. These changes can raise OnTimeDelayIndexChanged and
      /// OnCheckStateChanged, which write to the selected row. With no selection the controls are
      /// disabled.
      /// </summary>
      private void radiologyListView_SelectedIndexChanged(object sender, System.EventArgs e)
			{

				if (radiologyListView.SelectedItems.Count > 0)
			  {
					enableControls(true);
					bool immediateDisplay = ((TagWrapper)radiologyListView.SelectedItems[0].Tag).immediateDisplay;
    			int time = ((TagWrapper)radiologyListView.SelectedItems[0].Tag).delayTimeIndex;
			  	timeDelayComboBox.SelectedIndex = time;
			  	if (immediateDisplay)
			  		setImmediateControlChecked();
			  	else
			  	{
			  		setPickUpControlChecked();
			  	}

				}
				else
					enableControls(false);
			}
       
			/// <summary>
			/// Same as the radiology handler, for the other files list.
			/// </summary>
			private void otherfilesListView_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				if (otherfilesListView.SelectedItems.Count > 0)
			  {
					enableControls(true);
					bool immediateDisplay = ((TagWrapper)otherfilesListView.SelectedItems[0].Tag).immediateDisplay;
					int time = ((TagWrapper)otherfilesListView.SelectedItems[0].Tag).delayTimeIndex;
			  	timeDelayComboBox.SelectedIndex = time;
			  	if (immediateDisplay)
			  		setImmediateControlChecked();
			  	else
			  	{
			  		setPickUpControlChecked();
			  	}

				}
				else
					enableControls(false);
			}
       
			/// <summary>
			/// Same as the radiology handler, for the labs list.
			/// </summary>
			private void labsListView_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				if (labsListView.SelectedItems.Count > 0)
			  {
					enableControls(true);
					bool immediateDisplay = ((TagWrapper)labsListView.SelectedItems[0].Tag).immediateDisplay;
					int time = ((TagWrapper)labsListView.SelectedItems[0].Tag).delayTimeIndex;
			  	timeDelayComboBox.SelectedIndex = time;
			  	if (immediateDisplay)
			  		setImmediateControlChecked();
			  	else
			  	{
			  		setPickUpControlChecked();
			  	}

				}
        else
					enableControls(false);
			}
    
		/// <summary>
		/// The edit, remove and preview buttons and the delay group box are enabled or disabled
		/// together.
		/// </summary>
		private void enableControls(bool enable)
			{
			  if (!enable)
			  {
			  	editNameButton.Enabled = false;
			  	removeButton.Enabled = false;
					previewButton.Enabled = false;
					groupBoxMonitorDisplay.Enabled = false;
			  }
			  else
			  {
			  	editNameButton.Enabled = true;
			  	removeButton.Enabled = true;
					previewButton.Enabled = true;
					groupBoxMonitorDisplay.Enabled = true;
			  }
			}

			private void setImmediateControlChecked()
			{
			  this.immediateDisplayButton.Checked = true;
				this.pickupDisplayButton.Checked = false;
			}

			private void setPickUpControlChecked()
			{
			  this.immediateDisplayButton.Checked = false;
				this.pickupDisplayButton.Checked = true;
			}

			/// <summary>
			/// Delete removes a row only when the list has a focused row, since OnRemoveMediaFile
			/// reads it.
			/// </summary>
			private void OnRadiologyListBoxKeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Delete && radiologyListView.FocusedItem != null)
				{
					OnRemoveMediaFile(sender, e);
				}
			}

			private void OnOtherfilesListBoxKeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Delete && otherfilesListView.FocusedItem != null)
				{
					OnRemoveMediaFile(sender, e);
				}
			}

			private void OnLabsListBoxKeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Delete && labsListView.FocusedItem != null)
				{
					OnRemoveMediaFile(sender, e);
				}
			}
    
      private void OnRadiologyListViewDblClick(object sender, System.EventArgs e)
			{
				this.viewSelectedFile();
			}

			private void OnOtherfilesListViewDblClick(object sender, System.EventArgs e)
			{
				this.viewSelectedFile();
			}

			private void OnLabsListViewDblClick(object sender, System.EventArgs e)
			{
				this.viewSelectedFile();
			}

			/// <summary>
			/// Resolves the focused row's file through ExternalFileManager and picks a viewer by
			/// extension. Category 2 opens the document preview. Categories 1 and 0, including
			/// unlisted extensions, go to the audio and video window, which is created once and
			/// reused. A focused row must exist.
			/// </summary>
			private void viewSelectedFile()
			{
			  string path;
			  switch (currentTab)
				{
					case _RADIOLOGY :
					  path = ExternalFileManager.get().GetMediaFilePath(radiologyListView.FocusedItem.SubItems[_FILENAME].Text);
						break;
					case _OTHER :
						path = ExternalFileManager.get().GetMediaFilePath(otherfilesListView.FocusedItem.SubItems[_FILENAME].Text);
						break;
					case _LABS :
						path = ExternalFileManager.get().GetMediaFilePath(labsListView.FocusedItem.SubItems[_FILENAME].Text);
						break;
					default :
						path = string.Empty;
						break;
				}
			  
			  FileInfo info = new FileInfo(path);

			  string extension = info.Extension;

			  int category = getMediaCategory(extension);
			  switch (category)
				{
					case 0 :
					case 1 :
						if ((previewMediaAVDialog == null) || previewMediaAVDialog.IsDisposed)
							this.previewMediaAVDialog = new previewMediaAV(this);
						previewMediaAVDialog.setFileToPlay(path);
						previewMediaAVDialog.Show();
						break;
    			case 2 :
						try 
						{
							// The document preview is shown only when it reports its content
							// loaded; any exception from it shows the noPdfInstalled message
							// instead.
							previewMediaDocuments previewMediaDocumentsDialog = new previewMediaDocuments(path, this);
    
              if( previewMediaDocumentsDialog.content_loaded_ok )
								previewMediaDocumentsDialog.Show();
						}
						catch
						{
							MessageBox.Show(this, Params.resTranslate("noPdfInstalled"), Params.resTranslate("previewCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					default :
						MessageBox.Show(this, "TEXT", "TITEL", MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
				}
			}

		/// <summary>
		/// Compares the lower-cased extension, dot included, with the two lists: ".MP3" gives 1,
		/// ".PNG" gives 2, and ".doc" or an empty extension gives 0.
		/// </summary>
		private int getMediaCategory(string extenstion)
		{
			int i = 0;
			for (; i < audioVideoMedia.Length ; i++) 
				if (extenstion.ToLower() == audioVideoMedia[i])
					return 1;
			
			i = 0;
			for (; i < documentMedia.Length ; i++) 
				if (extenstion.ToLower() == documentMedia[i])
					return 2;
			
			return 0;
		}
		
		/// <summary>
		/// Replaces resource texts with translated ones and fills the strings used for delay cells,
		/// default names and the immediate question. It must run before CloneColumns, which copies
		/// the header texts set here.
		/// </summary>
		private void TranslateGUIstrings()
    		{
    			immediateString = Params.resTranslate("immediateText");
    			minuteString = Params.resTranslate("minuteText");
    
    			this.radiologyDisplayNameDefault = Params.resTranslate("RadiologyText");
    			this.mediaDisplayNameDefault = Params.resTranslate("MediaText");
    			this.labsDisplayNameDefault = Params.resTranslate("LabsText");
    
    			immediateExistsQuestion2 = Params.resTranslate("OnlyOneImmediateFileText");
    			immediateExistsQuestionTitel = Params.resTranslate("ImmediateDisplayFileExistsHeadline");
    			delayString = Params.resTranslate("delayText2");
    			displayString = Params.resTranslate("ImmediatedisplayText");
    
    			this.Text = Params.resTranslate("MediaFilesDialogHeaderText");
    			this.tabPage1.Text = Params.resTranslate("RadiologyTabText");
    			this.tabPage2.Text = Params.resTranslate("OtherFilesTabText");
    			this.tabPage3.Text = Params.resTranslate("LabsTabText");
    			
    			this.columnHeader1.Text = Params.resTranslate("FileNameColumnText");
    			this.columnHeader2.Text = Params.resTranslate("DisplayNameColumnText");
    			this.columnHeader3.Text = Params.resTranslate("DisplayDelayColumnText");
    				
    			this.addMediaButton.Text = Params.resTranslate("AddMediaFileButtonText");
    			this.editNameButton.Text = Params.resTranslate("EditNameButtonText");
    			this.removeButton.Text = Params.resTranslate("RemoveText");
    			this.previewButton.Text = Params.resTranslate("PreviewDotsText");
    			this.groupBoxMonitorDisplay.Text = Params.resTranslate("MonitordisplayText");
    			this.immediateDisplayButton.Text = Params.resTranslate("ImmediatedisplayText");
    			this.pickupDisplayButton.Text = Params.resTranslate("PickupdisplayText");
    			this.timDelayLabel.Text = Params.resTranslate("TimedelayText");
    			this.OKButton.Text = Params.resTranslate("labelOkText");
    			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Gives the other files and labs lists copies of the three radiology headers, so every tab
		/// shows the same column texts and layout.
		/// </summary>
		private void CloneColumns()
		{
			otherfilesColumnHeader1 = (ColumnHeader)columnHeader1.Clone();
			otherfilesColumnHeader2 = (ColumnHeader)columnHeader2.Clone();
			otherfilesColumnHeader3 = (ColumnHeader)columnHeader3.Clone();

			otherfilesListView.Columns.Add(otherfilesColumnHeader1);
			otherfilesListView.Columns.Add(otherfilesColumnHeader2);
			otherfilesListView.Columns.Add(otherfilesColumnHeader3);

			labsColumnHeader1 = (ColumnHeader)columnHeader1.Clone();
			labsColumnHeader2 = (ColumnHeader)columnHeader2.Clone();
			labsColumnHeader3 = (ColumnHeader)columnHeader3.Clone();

			labsListView.Columns.Add(labsColumnHeader1);
			labsListView.Columns.Add(labsColumnHeader2);
			labsListView.Columns.Add(labsColumnHeader3);
		}

		/// <summary>
		/// Releases each file registered in this session that no row held before it was added.
		/// </summary>
		private void theCancelButton_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < toBeRemovedUponCancel.Count ; i++)
				ExternalFileManager.get().removeUsedMediaFile(toBeRemovedUponCancel[i].ToString());
		}

		/// <summary>
		/// Searches the file-name column of all three lists; the values 0, 1 and 2 match the
		/// category codes.
		/// </summary>
		private bool fileNameExists(string fileName)
		{
			int[] tabs = {0, 1, 2};
			for (int tab = 0; tab < tabs.Length; tab++)
			{
				switch(tabs[tab])
				{
					case 0 :
						for (int i = 0; i < this.radiologyListView.Items.Count ; i++)
							if (radiologyListView.Items[i].SubItems[0].Text == fileName)
								return true;
						break;

					case 1 :
						for (int i = 0; i < this.otherfilesListView.Items.Count ; i++)
							if (otherfilesListView.Items[i].SubItems[0].Text == fileName)
								return true;
						break;
					case 2 :
						for (int i = 0; i < this.labsListView.Items.Count ; i++)
							if (labsListView.Items[i].SubItems[0].Text == fileName)
								return true;
						break;
				}
			}

			return false;
		}

		/// <summary>
		/// Releases files whose last row was removed, skipping those registered in this session,
		/// which the Cancel list holds.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < toBeRemovedUponOk.Count ; i++)
				if (!toBeRemovedUponCancel.Contains(toBeRemovedUponOk[i]))
					ExternalFileManager.get().removeUsedMediaFile(toBeRemovedUponOk[i].ToString());
		}


	}
}
