/*
 * Edits one scenario media action: a dialog with three tabbed lists (radiology, other files, labs)
 * whose rows each hold a file name, a display name and a wait time. UnPackAttributes parses the
 * saved string into a loadSaveObject, and setListViewsFromArrays fills the lists from it.
 * getAttributes writes the lists back as "file;category;display;time;" records followed by the
 * full paths, each ended by "*". Every row's Tag is a TagWrapper holding its immediate flag and
 * delay combo index; the selection handlers copy these into the radio buttons and combo box, and
 * those controls' handlers write edits back to the selected row. The immediateAction array and
 * immediateExist flag record which single row is immediate, and are updated on radio changes and
 * on removals.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;

using OpenSaveLibrary;

namespace ValdaVo
{
	/// <summary>
	/// Scenario element dialog; the base class supplies contentPanel, bottomPanel, OKButton,
	/// theCancelButton and theCancelAttributes used below.
	/// </summary>
	public class MediaAction : ScenarioElement
	{
		/// <summary>
		/// Category codes, which are also the tab indexes (pages are added radiology, other, labs)
		/// and the category field written by getAttributes, so currentTab is compared against them
		/// directly.
		/// </summary>
		private const int _RADIOLOGY = 0;
		private const int _OTHER = 1;
		private const int _LABS = 2;

		/// <summary>
		/// Sub-item positions in each row: the item text is sub-item 0 (file name), then display
		/// name and wait time are added in that order.
		/// </summary>
		private const int _FILENAME = 0;
		private const int _DISPLAYNAME = 1;
		private const int _WAITTIME = 2;

		/// <summary>
		/// Slot positions inside the immediateAction array.
		/// </summary>
		private const int _TAB = 0;
		private const int _ITEM = 1;
		private const int _TIMEDELAYINDEX = 2;

		/// <summary>
		/// Marker display name given to old-format records by UnPackAttributes;
		/// setListViewsFromArrays replaces it with a unique radiology name.
		/// </summary>
		private const string defaultTempName = "_s_sdfr_impossible_string_uy_";

		/// <summary>
		/// Audio/video preview window, reused between previews and rebuilt in viewSelectedFile when
		/// null or disposed.
		/// </summary>
		private previewMediaAV previewMediaAVDialog = null;

		/// <summary>
		/// Form whose TopMost is raised while a modal dialog is open and then restored to its
		/// earlier value; the parameterless constructor points it at this form.
		/// </summary>
		private Form myParent;
		private OpenFileDialog openDialog;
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
		
		private System.ComponentModel.IContainer components;
		private ListView otherfilesListView;
		private ListView radiologyListView;
		private ListView labsListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;

		private ColumnHeader otherfilesColumnHeader1;
		private ColumnHeader otherfilesColumnHeader2;
		private ColumnHeader otherfilesColumnHeader3;

		private ColumnHeader labsColumnHeader1;
		private ColumnHeader labsColumnHeader2;
		private ColumnHeader labsColumnHeader3;
		
		/// <summary>
		/// Kept so the same delegate instance is the one attached to
		/// pickupDisplayButton.CheckedChanged.
		/// </summary>
		private EventHandler checkedHandler;
		private ComboBox timeDelayComboBox;

		/// <summary>
		/// Index of the selected tab; every handler uses it to pick which of the three lists to act
		/// on.
		/// </summary>
		private int currentTab;

		/// <summary>
		/// Compared against the lowercased FileInfo.Extension, which includes the leading dot, by
		/// getMediaCategory.
		/// </summary>
		private string[] audioVideoMedia = {".mp3", ".wma", ".wmv", ".mpg", ".mpeg", ".wav", ".avi", ".264"};
		private string[] documentMedia = {".txt", ".pdf", ".gif", ".jpeg", ".jpg", ".bmp", ".ico", ".htm", ".html", ".rtf", ".png"};

		/// <summary>
		/// True while immediateAction describes a row that is marked immediate.
		/// </summary>
		private bool immediateExist = false;
		/// <summary>
		/// Set for the duration of a row removal so immediateDisplayButton_Clicked does nothing
		/// during it.
		/// </summary>
		private bool ignoreAction = false;
		/// <summary>
		/// Tab, row index and delay combo index of the immediate row; each is -1 when none is
		/// recorded. The row index is a list position, so removals above it shift it down.
		/// </summary>
		private int[] immediateAction = {-1, -1, -1};

		private string radiologyDisplayNameDefault = string.Empty;
		private string mediaDisplayNameDefault	   = string.Empty;
		private string labsDisplayNameDefault	   = string.Empty;
		/// <summary>
		/// minuteString is the unit appended to delays ("5 " + minuteString); immediateString is
		/// the exact wait-time text that marks an immediate row, and getAttributes,
		/// getIdentification and immediateActionCheckAtRemove detect immediacy by comparing against
		/// it.
		/// </summary>
		private string minuteString				   = string.Empty;
		private string immediateString			   = string.Empty;

		private string immediateExistsQuestion1		= string.Empty;
		private string immediateExistsQuestion2		= string.Empty;
		private string immediateExistsQuestionTitel = string.Empty;

		private string displayString = string.Empty;
		private string delayString   = string.Empty;

		/// <summary>
		/// Lets setListViewsFromArrays honour only the first negative time it meets as immediate.
		/// </summary>
		private bool foundImmediateAtStartup = false;

		/// <summary>
		/// Files registered with ExternalFileManager during this session that were not already in a
		/// list; theCancelButton_Click releases them.
		/// </summary>
		private ArrayList toBeRemovedUponCancel = new ArrayList();
		/// <summary>
		/// Files whose last row was removed; OKButton_Click releases them.
		/// </summary>
		private ArrayList toBeRemovedUponOk = new ArrayList();

		/// <summary>
		/// The call order matters: TranslateGUIstrings runs before CloneColumns so the cloned
		/// headers carry the translated titles, and InitializeCustomLayout selects combo index 0
		/// while the lists are still empty, so the resulting OnTimeDelayIndexChanged touches no
		/// row.
		/// </summary>
		public MediaAction()
		{
			currentTab = _RADIOLOGY;
			InitializeComponent();
			InitializeEventHandlers();
			InitializeCustomLayout();
			TranslateGUIstrings();
			CloneColumns();
			AdjustLayout();

			// With no parent, TopMost save and restore act on this form itself.
			myParent = this;
		}

		/// <summary>
		/// Same setup sequence as the parameterless constructor, with TopMost changes mirrored onto
		/// the given parent.
		/// </summary>
		public MediaAction(Form parent)
		{
			myParent = parent;
			currentTab = _RADIOLOGY;
			InitializeComponent();
			InitializeEventHandlers();
			InitializeCustomLayout();
			TranslateGUIstrings();
			CloneColumns();
			AdjustLayout();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support. 
		/// Do not change the method contents inside the source code editor.
		/// The Forms designer might not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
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
		#endregion

		/// <summary>
		/// Disposes the designer component container, if any, before the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		/// <summary>
		/// Selecting combo index 0 makes SelectedItem non-null, which setTimeDelayAttributes and
		/// OnTimeDelayIndexChanged need because they call ToString on it.
		/// </summary>
		private void InitializeCustomLayout()
		{
			radiologyListView.View = View.Details;
			otherfilesListView.View = View.Details;
			labsListView.View      = View.Details;

			timeDelayComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Media actions are not event elements.
		/// </summary>
		public override bool isEventType()
		{
			return false;
		}

		/// <summary>
		/// Per-row state stored in ListViewItem.Tag; the selection handlers read it to set the
		/// radio buttons and combo box.
		/// </summary>
		private class TagWrapper
		{
			/// <summary>
			/// Whatever the Tag held before wrapping (null for rows built here); GetTag and SetTag
			/// reach it.
			/// </summary>
			public object innerObject;
			public bool immediateDisplay;
			/// <summary>
			/// Index into timeDelayComboBox.Items, not a number of minutes.
			/// </summary>
			public int delayTimeIndex;

			public TagWrapper(object tag, bool immediate, int delayTime)
			{
				innerObject		= tag;
				immediateDisplay= immediate;
				delayTimeIndex  = delayTime;
			}
		}

		/// <summary>
		/// Rebuilds the three lists from a saved string. In the current format each record is four
		/// ";"-separated tokens (file, category, display name, time), and a final token lists full
		/// paths ended by "*". Example: "a.jpg;0;X 1;5;P*" yields file "a.jpg", category 0, display
		/// "X 1", time "5" and path "P".
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			bool loadingVersion3_4_3OrPrevious = false;

			// A null string is treated as empty, which produces no tokens and leaves the lists as
			// they are.
			if(attributes == null)
			{
				attributes = string.Empty;
			}

			// When the major version is below 3, or it is 3 and the minor is 4 or lower, each record
			// is a bare file name. Category, display name and time are filled in as radiology, the
			// placeholder and "0".
			if(RuntimeModeController.CurrentScenarioVersionMajor() < 3 || (RuntimeModeController.CurrentScenarioVersionMajor() == 3 && RuntimeModeController.CurrentScenarioVersionMinor() <= 4))
			{
				loadingVersion3_4_3OrPrevious = true;
			}

			// Parallel lists; entry i of each belongs to the same row.
			loadSaveObject newStyleLoad = new loadSaveObject();
			bool concatenatedPath = false;

			// getAttributes ends its output with "*" whenever at least one row exists, so a
			// trailing "*" means the last ";" token is the path list.
			if(attributes.EndsWith("*"))
			{
				concatenatedPath = true;
			}

			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
            
			while(tokenizer.HasMoreTokens())
			{
				string path = tokenizer.NextToken(); 
                
				// Only the final token is split on "*"; earlier tokens are record fields.
				if(!tokenizer.HasMoreTokens() && concatenatedPath != false)
				{
					SupportClass.Tokenizer pathTokenizer = new SupportClass.Tokenizer(path, "*");

					while(pathTokenizer.HasMoreTokens())
					{
						newStyleLoad.paths.Add(pathTokenizer.NextToken());
					}
				}
				else
				{
					newStyleLoad.filenames.Add(path);

					// Current format: the three tokens following the file name are consumed here,
					// so the loop resumes at the next record's file name.
					if(!loadingVersion3_4_3OrPrevious)
					{
						newStyleLoad.category.Add(tokenizer.NextToken());
						newStyleLoad.displayNames.Add(tokenizer.NextToken());
						newStyleLoad.timeInformation.Add(tokenizer.NextToken());
					}
					else
					{
						// Old format: the record is the file name alone.
						newStyleLoad.category.Add(_RADIOLOGY.ToString());

						newStyleLoad.displayNames.Add(defaultTempName);
						newStyleLoad.timeInformation.Add("0");
					}
				}
			}

			setListViewsFromArrays(newStyleLoad);
		}
		
		/// <summary>
		/// Adds one row per loaded record to the list named by its category. Rows with a negative
		/// time become immediate (the first one only); other times are matched against the delay
		/// combo items.
		/// </summary>
		private void setListViewsFromArrays(loadSaveObject arrays)
		{
			// Each file name needs a matching path; on any mismatch an error is shown and no rows
			// are added.
			if(arrays.filenames.Count != arrays.paths.Count)
			{
				//tell the user a file is missing and should probably make the action unusable 
				MessageBox.Show(this, "A Media file is missing. \nRemove the Media Action from the frame\nand add a new Media Action might\nsolve the problem.",
								Params.resTranslate("Error"), 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
				return;
			}

			for (int i = 0; i < arrays.filenames.Count; i++)
			{
				string ExternalFileName;
				
				// FileInfo.FullName gives an absolute form of the stored path for registration
				// below.
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(arrays.paths[i].ToString());
				string fullPath = fileInfo.FullName;

				// When pasting, the path is registered again with ExternalFileManager and the name
				// it returns is used; otherwise the stored file name is kept as is.
				if (Params.isPasting)
				{
					ExternalFileName = ExternalFileManager.get().AddUsedMediaFile(fullPath);
				}
				else
				{
					ExternalFileName = arrays.filenames[i].ToString();
				}

				ListViewItem litem = new ListViewItem(ExternalFileName,0);

				string displayName = arrays.displayNames[i].ToString();

				if(displayName == defaultTempName)
				{
					displayName = returnUniqueDisplayName(_RADIOLOGY);
				}

				litem.SubItems.Add(displayName);

				// Convert.ToInt32 throws on a time token that is not an integer.
				int timeData = System.Convert.ToInt32(arrays.timeInformation[i]);
		
				// A negative time marks an immediate row.
				if(timeData < 0)
				{
					if(!foundImmediateAtStartup)
					{
						litem.SubItems.Add(immediateString);
						litem.Tag = new TagWrapper(litem.Tag, true, 0);

						foundImmediateAtStartup = true;

						immediateExist = true;
						int tab  = System.Convert.ToInt32(arrays.category[i]);
						int index;

						// The list's current count is the position this row is about to take, so
						// immediateAction points at it once it is added below.
						switch(tab)
						{
							case _RADIOLOGY:
								index = radiologyListView.Items.Count;
								break;
							case _OTHER:
								index = otherfilesListView.Items.Count;
								break;
							case _LABS:
								index = labsListView.Items.Count;
								break;
							default:
								index = 0;
								break;
						}

						immediateAction[_TAB] = tab;
						immediateAction[_ITEM] = index;
						immediateAction[_TIMEDELAYINDEX] = 0;
					}
					else
					{
						// Later negative times are loaded as a zero delay with the immediate flag
						// off.
						litem.SubItems.Add("0 " + minuteString);
						litem.Tag = new TagWrapper(litem.Tag, false, 0);
					}
				}
				else
				{
					// Example: time 5 becomes "5 " + minuteString with the index of the combo item
					// whose text is "5"; a time with no matching item becomes "0 " + minuteString
					// at index 0.
					int index = getIndexFromValue(timeData);

					if(index != -1)
					{
						litem.SubItems.Add(arrays.timeInformation[i].ToString() + " " + minuteString);
					}
					else
					{
						index = 0;
						litem.SubItems.Add("0 " + minuteString);
					}

					litem.Tag = new TagWrapper(litem.Tag, false, index);
				}

				// A category outside 0 to 2 adds the row to no list.
				switch(System.Convert.ToInt32(arrays.category[i]))
				{
					case _RADIOLOGY:
						this.radiologyListView.Items.Add(litem);
						break;
					case _OTHER:
						this.otherfilesListView.Items.Add(litem);
						break;
					case _LABS:
						this.labsListView.Items.Add(litem);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Matches by text, so 5 matches only an item whose text is exactly "5"; returns -1 when
		/// none does.
		/// </summary>
		private int getIndexFromValue(int data)
		{
			for(int i = 0; i < timeDelayComboBox.Items.Count; i++)
			{
				if(timeDelayComboBox.Items[i].ToString() == data.ToString())
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Serializes every row, radiology first, then other, then labs. Example: a radiology row
		/// "a.jpg", "X 1", "5 min" gives "a.jpg;0;X 1;5;" and adds its full path plus "*" to the
		/// path list appended at the end.
		/// </summary>
		public override string getAttributes()
		{
			string attributes = string.Empty;
			string pathsAttribute = string.Empty;
			string time = string.Empty;

			foreach(ListViewItem listViewItem in radiologyListView.Items)
			{
				time =  listViewItem.SubItems[_WAITTIME].Text;
				// The immediate text is written as -1, which setListViewsFromArrays reads back as
				// immediate.
				if(time == immediateString)
				{
					time = "-1";
				}
				else
				{
					// Keeps the text before the first space, so "5 min" becomes "5".
					time = time.Substring(0, time.IndexOf(" "));
				}

				attributes += listViewItem.SubItems[_FILENAME].Text				   + ";" + 
							  _RADIOLOGY.ToString()									   + ";" +
							  listViewItem.SubItems[_DISPLAYNAME].Text			   + ";" +
							  time												   + ";";
				// Full paths come from ExternalFileManager by file name, in row order, so
				// UnPackAttributes can pair them with the records by position.
				pathsAttribute += ExternalFileManager.get().GetMediaFilePath(listViewItem.SubItems[_FILENAME].Text) + "*";
			}

			foreach(ListViewItem listViewItem in otherfilesListView.Items)
			{
				time = listViewItem.SubItems[_WAITTIME].Text;
				if(time == immediateString)
				{
					time = "-1";
				}
				else
				{
					time = time.Substring(0, time.IndexOf(" "));
				}

				attributes += listViewItem.SubItems[_FILENAME].Text				   + ";" +
							  _OTHER.ToString()										   + ";" +
							  listViewItem.SubItems[_DISPLAYNAME].Text			   + ";" +
							  time												   + ";";
				pathsAttribute += ExternalFileManager.get().GetMediaFilePath(listViewItem.SubItems[_FILENAME].Text) + "*";
			}

			foreach(ListViewItem listViewItem in labsListView.Items)
			{
				time = listViewItem.SubItems[_WAITTIME].Text;
				if(time == immediateString)
				{
					time = "-1";
				}
				else
				{
					time = time.Substring(0, time.IndexOf(" "));
				}

				attributes += listViewItem.SubItems[_FILENAME].Text				   + ";" +
							  _LABS.ToString()									   + ";" +
							  listViewItem.SubItems[_DISPLAYNAME].Text			   + ";" +
							  time												   + ";";
				pathsAttribute += ExternalFileManager.get().GetMediaFilePath(listViewItem.SubItems[_FILENAME].Text) + "*";
			}

			return attributes + pathsAttribute;
		}

		/// <summary>
		/// Stores the current serialized state in theCancelAttributes.
		/// </summary>
		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// This action contributes no generated TCL code.
		/// </summary>
		public override string getAssociatedCode()
		{
			return TCLCodeGenerator.TCLNothing();
		}

		/// <summary>
		/// Builds a summary: a heading per non-empty category, then one line per row with its file
		/// name and either the immediate text or the delay text plus wait time, lines separated by
		/// "§".
		/// </summary>
		public override string getIdentification()
		{
			string identification = string.Empty;
			string time			  = string.Empty;

			if(radiologyListView.Items.Count > 0)
			{
				identification += Params.resTranslate("RadiologyAvailText");
			}

			foreach(ListViewItem listViewItem in radiologyListView.Items)
			{
				if(listViewItem.SubItems[_WAITTIME].Text == immediateString)
				{
					time = displayString;
				}
				else
				{
					time = delayString + " " + listViewItem.SubItems[_WAITTIME].Text;
				}

				identification += "§  " + listViewItem.SubItems[_FILENAME].Text + " " + time;
			}

			if(otherfilesListView.Items.Count > 0)
			{
				// "§" separates this heading from whatever precedes it.
				identification += "§";
				identification += Params.resTranslate("MediaFilesAvailText");
			}

			foreach(ListViewItem listViewItem in otherfilesListView.Items)
			{
				if(listViewItem.SubItems[_WAITTIME].Text == immediateString)
				{
					time = displayString;
				}
				else
				{
					time = delayString + " " + listViewItem.SubItems[_WAITTIME].Text;
				}

				identification += "§  " + listViewItem.SubItems[_FILENAME].Text  + " " + time;
			}

			if(labsListView.Items.Count > 0)
			{
				identification += "§";
				identification += Params.resTranslate("LabsAvailText");
			}

			foreach(ListViewItem listViewItem in labsListView.Items)
			{
				if(listViewItem.SubItems[_WAITTIME].Text == immediateString)
				{
					time = displayString;
				}
				else
				{
					time = delayString + " " + listViewItem.SubItems[_WAITTIME].Text;
				}

				identification += "§  " + listViewItem.SubItems[_FILENAME].Text + " " + time;
			}

			return identification;
		}

		public override void onExit()
		{
			base.onExit();
		}

		/// <summary>
		/// Only the pickup button is hooked; since the two radio buttons share a group box, its
		/// CheckedChanged fires whenever either one is switched.
		/// </summary>
		private void InitializeEventHandlers()
		{
			checkedHandler = new EventHandler(this.OnCheckStateChanged);

			pickupDisplayButton.CheckedChanged += checkedHandler;
		}

		/// <summary>
		/// Pickup unchecked means immediate: the delay combo is disabled and the selected rows are
		/// marked immediate; otherwise they get the current combo delay. It also runs for
		/// programmatic checks made by the selection handlers.
		/// </summary>
		protected void OnCheckStateChanged(object sender, System.EventArgs e)
		{
			bool state = pickupDisplayButton.Checked;

			if(!state)
			{
				timeDelayComboBox.Enabled = false;
				setImmediateAttributes();
			}
			else
			{
				timeDelayComboBox.Enabled = true;
				setTimeDelayAttributes();
			}
		}

		/// <summary>
		/// Choosing pickup on the recorded immediate row clears the record, so no immediate row
		/// remains.
		/// </summary>
		private void pickupDisplayButton_Clicked(object sender, System.EventArgs e)
		{
			switch(currentTab)
			{
				case _RADIOLOGY:
					if(currentTab == immediateAction[_TAB] && radiologyListView.FocusedItem.Index == immediateAction[_ITEM])
					{
						immediateExist = false;
						immediateAction[_TAB] = immediateAction[_ITEM] = immediateAction[_TIMEDELAYINDEX] = -1;
					}

					break;
				case _OTHER:
					if(currentTab == immediateAction[_TAB] && otherfilesListView.FocusedItem.Index == immediateAction[_ITEM])
					{
						immediateExist = false;
						immediateAction[_TAB] = immediateAction[_ITEM] = immediateAction[_TIMEDELAYINDEX] = -1;
					}
					break;
				case _LABS:
					if(currentTab == immediateAction[_TAB] && labsListView.FocusedItem.Index == immediateAction[_ITEM])
					{
						immediateExist = false;
						immediateAction[_TAB] = immediateAction[_ITEM] = immediateAction[_TIMEDELAYINDEX] = -1;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Runs after the radio switch has already marked the selected row immediate through
		/// OnCheckStateChanged. If another row is recorded as immediate, the user is asked whether
		/// to move the mark; Yes returns the old row to its stored delay and records the focused
		/// row, No reverts the radios.
		/// </summary>
		private void immediateDisplayButton_Clicked(object sender, System.EventArgs e)
		{
			if(!ignoreAction)			//otherwise IndexChanged event will do it.
			{
				if(immediateDisplayButton.Checked)
				{
					bool immediateIsOk = true;
					bool chosenSelected = false;

					switch(currentTab)
					{
						case _RADIOLOGY:
							// Clicking immediate again on the already recorded row needs no
							// question and no change.
							if(immediateExist && currentTab == immediateAction[_TAB] && radiologyListView.FocusedItem.Index == immediateAction[_ITEM])
							{chosenSelected = true;}
							break;
						case _OTHER:
							if(immediateExist && currentTab == immediateAction[_TAB] && otherfilesListView.FocusedItem.Index == immediateAction[_ITEM])
							{chosenSelected = true;}
							break;
						case _LABS:
							if(immediateExist && currentTab == immediateAction[_TAB] && labsListView.FocusedItem.Index == immediateAction[_ITEM])
							{chosenSelected = true;}
							break;
						default:
							break;
					}

					if(!chosenSelected)
					{
						if(immediateExist)
						{
							DialogResult answer;
							// The question names the current immediate row by its display name.
							immediateExistsQuestion1 = string.Format(Params.resTranslate("ImmediateDisplayFileExistsString"), getInfoAboutImmediateAction());
							TopMost = true;
							bool beforeValue = myParent.TopMost;
							myParent.TopMost = true;
							answer = MessageBox.Show(this,
												immediateExistsQuestion1 + " " + immediateExistsQuestion2,
												immediateExistsQuestionTitel,
												MessageBoxButtons.YesNo,
												MessageBoxIcon.Question,
												MessageBoxDefaultButton.Button1);
							TopMost = false;
							myParent.TopMost = beforeValue;

							if(answer == DialogResult.No)
							{
								immediateIsOk = false;
							}
						}

						if(immediateIsOk)
						{
							if(immediateExist)
							{
								// Gives the old immediate row back its delay before the focused
								// row takes over the record.
								restoreImmediateAction();
							}
							else
							{
								immediateExist = true;
							}

							saveImmediateAction();
						}
						else
						{
							//restore GUI from previous setting since operation where aborted.
							setTimeDelayAttributes();
							// Setting pickup back fires OnCheckStateChanged, which reapplies the
							// combo delay to the selected row.
							immediateDisplayButton.Checked = false;
							pickupDisplayButton.Checked = true;
						} 
					}
				}
			}
		}

		/// <summary>
		/// Display name of the recorded immediate row, or empty when no tab is recorded.
		/// </summary>
		private string getInfoAboutImmediateAction()
		{
			switch(immediateAction[_TAB])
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
		/// Returns the recorded row to a timed delay using its stored combo index; for example
		/// index 2 gives that combo item's text plus minuteString, and clears its immediate flag.
		/// </summary>
		private void restoreImmediateAction()
		{
			int index  = immediateAction[_TIMEDELAYINDEX];
			string delayTimeSeconds = timeDelayComboBox.Items[index].ToString();
			string value = delayTimeSeconds + " " + minuteString;

			switch(immediateAction[_TAB])
			{
				case _RADIOLOGY:
					radiologyListView.Items[immediateAction[_ITEM]].SubItems[_WAITTIME].Text		      = value;
					((TagWrapper) radiologyListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex  = index;
					((TagWrapper) radiologyListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay = false;
					break;
				case _OTHER:
					otherfilesListView.Items[immediateAction[_ITEM]].SubItems[_WAITTIME].Text			 = value;
					((TagWrapper) otherfilesListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex   = index;
					((TagWrapper) otherfilesListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay = false;
					break;
				case _LABS:
					labsListView.Items[immediateAction[_ITEM]].SubItems[_WAITTIME].Text				 = value;
					((TagWrapper) labsListView.Items[immediateAction[_ITEM]].Tag).delayTimeIndex		 = index;
					((TagWrapper) labsListView.Items[immediateAction[_ITEM]].Tag).immediateDisplay		 = false;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Records the focused row of the current tab and the combo's current index as the
		/// immediate row.
		/// </summary>
		private void saveImmediateAction()
		{
			switch(currentTab)
			{
				case _RADIOLOGY:
					immediateAction[_ITEM] = radiologyListView.FocusedItem.Index;
					break;
				case _OTHER:
					immediateAction[_ITEM] = otherfilesListView.FocusedItem.Index;
					break;
				case _LABS:
					immediateAction[_ITEM] = labsListView.FocusedItem.Index;
					break;
			}

			immediateAction[_TAB]			 = currentTab;
			immediateAction[_TIMEDELAYINDEX] = timeDelayComboBox.SelectedIndex;
		}

		/// <summary>
		/// Returns the category's translated default name followed by the smallest number from 1
		/// not already in use on that tab. Comparison ignores case and also counts a name with one
		/// extra leading or trailing space as taken; with "X 1" and "x 2" present, the result is "X
		/// 3".
		/// </summary>
		private string returnUniqueDisplayName(int tab)
		{
			string name = string.Empty;
			int j;
			bool match;

			switch (tab)
			{
				case _RADIOLOGY:
					match = false;
					j = 1;

					while(!match)
					{
						match = true;
						name = radiologyDisplayNameDefault + " " + j;

						for (int i = 0; i < radiologyListView.Items.Count; i++)
						{
							if(radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower()			||
							   radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower() + " "		||
							   radiologyListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + name.ToLower())
							{
								match = false;
							}
						}

						j++;
					}

					break;
				case _OTHER:
					match = false;
					j = 1;

					while(!match)
					{
						match = true;
						name = mediaDisplayNameDefault + " " + j;

						for (int i = 0; i < otherfilesListView.Items.Count; i++)
						{
							if(otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower()		  ||
							   otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower() + " "	  ||
							   otherfilesListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + name.ToLower())
							{
								match = false;
							}
						}

						j++;
					}
					break;
				case _LABS:
					match = false;
					j = 1;

					while(!match)
					{
						match = true;
						name = labsDisplayNameDefault + " " + j;

						for (int i = 0; i < labsListView.Items.Count; i++)
						{
							if((labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower()		  ||
							    labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == name.ToLower() + " "	  ||
								labsListView.Items[i].SubItems[_DISPLAYNAME].Text.ToLower() == " " + name.ToLower()))
							{
								match = false;
							}
						}

						j++;
					}

					break;
				default:
					// Categories outside 0 to 2 get a fixed name.
					name = "unknown";
					break;
			}

			return name;
		}

		/// <summary>
		/// Fires on user choice and when the selection handlers set the index; writes "item " +
		/// minuteString and the index into each selected row of the current tab (lists allow one
		/// selection).
		/// </summary>
		private void OnTimeDelayIndexChanged(object sender, System.EventArgs e)
		{
			int index		= timeDelayComboBox.SelectedIndex;
			string seconds	= timeDelayComboBox.SelectedItem.ToString();
			string value	= seconds + " " + minuteString;

			switch(currentTab)
			{
				case _RADIOLOGY:
					for(int i = 0; i < radiologyListView.SelectedItems.Count; i++)
					{
						radiologyListView.SelectedItems[i].SubItems[_WAITTIME].Text = value;
					  ((TagWrapper) radiologyListView.SelectedItems[i].Tag).delayTimeIndex = index;
					}
					break;
				case _OTHER:
					for(int i = 0; i < otherfilesListView.SelectedItems.Count; i++)
					{
						otherfilesListView.SelectedItems[i].SubItems[_WAITTIME].Text = value;
					  ((TagWrapper) otherfilesListView.SelectedItems[i].Tag).delayTimeIndex = index;
					}
					break;
				case _LABS:
					for(int i = 0; i < labsListView.SelectedItems.Count; i++)
					{
						labsListView.SelectedItems[i].SubItems[_WAITTIME].Text = value;
					  ((TagWrapper) labsListView.SelectedItems[i].Tag).delayTimeIndex = index;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Only changes the selected rows' text and flag; immediateAction is kept by the click
		/// handlers.
		/// </summary>
		private void setImmediateAttributes()
		{
			switch(currentTab)
			{
				case _RADIOLOGY:
					for(int i = 0; i < radiologyListView.SelectedItems.Count; i++)
					{
						radiologyListView.SelectedItems[i].SubItems[_WAITTIME].Text		  = immediateString;
						((TagWrapper) radiologyListView.SelectedItems[i].Tag).immediateDisplay = true;
					}
					break;
				case _OTHER:
					for(int i = 0; i < otherfilesListView.SelectedItems.Count; i++)
					{
						otherfilesListView.SelectedItems[i].SubItems[_WAITTIME].Text		= immediateString;
						((TagWrapper) otherfilesListView.SelectedItems[i].Tag).immediateDisplay = true;
					}
					break;
				case _LABS:
					for(int i = 0; i < labsListView.SelectedItems.Count; i++)
					{
						labsListView.SelectedItems[i].SubItems[_WAITTIME].Text		   = immediateString;
						((TagWrapper) labsListView.SelectedItems[i].Tag).immediateDisplay = true;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Writes the current combo text as the delay and clears the immediate flag; delayTimeIndex
		/// is left as it was.
		/// </summary>
		private void setTimeDelayAttributes()
		{
			string seconds = timeDelayComboBox.SelectedItem.ToString();
			string value   = seconds + " " + minuteString;

			switch(currentTab)
			{
				case _RADIOLOGY:
					for(int i = 0; i < radiologyListView.SelectedItems.Count; i++)
					{
						radiologyListView.SelectedItems[i].SubItems[_WAITTIME].Text   = value;
						((TagWrapper) radiologyListView.SelectedItems[i].Tag).immediateDisplay = false;
					}

					break;
				case _OTHER:
					for(int i = 0; i < otherfilesListView.SelectedItems.Count; i++)
					{
						otherfilesListView.SelectedItems[i].SubItems[_WAITTIME].Text  = value;
						((TagWrapper) otherfilesListView.SelectedItems[i].Tag).immediateDisplay = false;
					}
					break;
				case _LABS:
					for(int i = 0; i < labsListView.SelectedItems.Count; i++)
					{
						labsListView.SelectedItems[i].SubItems[_WAITTIME].Text = value;
						((TagWrapper) labsListView.SelectedItems[i].Tag).immediateDisplay = false;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Lets the user pick one or more files for the current tab, starting in the tab's last
		/// used folder or a default folder, and adds a row per file with a unique display name and
		/// a zero delay.
		/// </summary>
		private void OnAddMediaFile(object sender, System.EventArgs e)
		{
			bool defaultPath = false;

			// A negative tab index, such as -1 with no tab selected, adds nothing.
			if(currentTab >= _RADIOLOGY)		//since radiology is 0.
			{
				string path;

				switch(currentTab)
				{
					case _RADIOLOGY:
							if(Params.RADIOLOGY_LAST_DIR != string.Empty)
							{
								path = Params.RADIOLOGY_LAST_DIR;
							}
							else
							{
								path = Path.Combine(Params.UserDataCommonFolder, "X-ray\\");
								defaultPath = true;
							}

						break;
					case _OTHER:
						if(Params.OTHER_LAST_DIR != string.Empty)
						{
							path = Params.OTHER_LAST_DIR;
						}
						else
						{
							path = Path.Combine(Params.UserDataCommonFolder, "Media\\");
							defaultPath = true;
						}
						break;
					case _LABS:
						if(Params.LABS_LAST_DIR != string.Empty)
						{
							path = Params.LABS_LAST_DIR;
						}
						else
						{
							path = Path.Combine(Params.UserDataCommonFolder, "Labs\\");
							defaultPath = true;
						}
						break;
					default:
						path = Path.Combine(Params.UserDataCommonFolder, "Media\\");
						break;
				}

				// The default folder also gets a subfolder named by the current runtime mode, with
				// SimNewB as the fallback.
				if(defaultPath)
				{
					// Path.GetFullPath below resolves a relative path against the current
					// directory, so a relative default is anchored under CodeBase.
					Directory.SetCurrentDirectory(Params.CodeBase);

					if(RuntimeModeController.IsValdaVoMode())
					{
						path = path + Params.SCENARIO_TYPE_VALDAVO + Path.DirectorySeparatorChar;
					}
					else if(RuntimeModeController.IsSimBabyMode())
					{
						path = path + Params.SCENARIO_TYPE_SIMBABY + Path.DirectorySeparatorChar;
					}
					else if(RuntimeModeController.IsAlsIAMode())
					{
						path = path + Params.SCENARIO_TYPE_AlsIA + Path.DirectorySeparatorChar;
					}
					else if(RuntimeModeController.IsSimMomMode())
					{
						path = path + Params.SCENARIO_TYPE_SIMMOM + Path.DirectorySeparatorChar;
					}
					else if(RuntimeModeController.IsSimJuniorMode())
					{
						path = path + Params.SCENARIO_TYPE_SIMJUNIOR + Path.DirectorySeparatorChar;
					}
					else
					{
						path = path + Params.SCENARIO_TYPE_SimNewB + Path.DirectorySeparatorChar;
					}
				}

				// Normalizes the path before checking and creating the folder.
				path = Path.GetFullPath(path);

				// Create directory if it doesn't exist
				if(!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				// Reset clears previous dialog state before the folder, filter, multiselect and
				// title are set again.
				openDialog.Reset();
				openDialog.InitialDirectory = path;
				openDialog.Filter = Params.resTranslate("mediafilesText") +
									" |*.jpg;*.jpeg;*.bmp;*.gif;*.txt;*.pdf;*.htm;*.html;*.mpg;*.mpeg;*.mp3;*.wma;*.wmv;*.avi;*.wav;*.264;|" +
									Params.resTranslate("allfilesText") +
									"(*.*) |*.*";
				openDialog.Multiselect = true;

				switch(currentTab)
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

				// Both forms are raised so the file dialog opens above them; the parent's previous
				// value is restored afterwards.
				TopMost = true;

				bool beforeValue = myParent.TopMost;
				myParent.TopMost = true;

				if(openDialog.ShowDialog(this) == DialogResult.OK)
				{
					// All chosen names are checked first; one failure restores TopMost and returns
					// without adding any file.
					foreach(string fullPathname in openDialog.FileNames)
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(fullPathname);

						if(!extraUtil.isAscii(fileInfo.FullName, this, true, true))
						{
							myParent.TopMost = beforeValue;

							TopMost = false;

							return;
						}
					}

					string defaultTime = "0 " + minuteString;

					foreach(string fullPathname in openDialog.FileNames)
					{
						ListViewItem listViewItem;
						string ExternalFileName = ExternalFileManager.get().AddUsedMediaFile(fullPathname);

						// Checked before this row is added, so only files not already present in
						// any list are released on Cancel.
						if(!fileNameExists(ExternalFileName))
						{
							toBeRemovedUponCancel.Add(ExternalFileName);
						}

						listViewItem = new ListViewItem(ExternalFileName, 0);

						// Each row is added before the next name is computed, so a batch of three
						// on an empty tab gets numbers 1, 2 and 3.
						string displayName = returnUniqueDisplayName(currentTab);

						listViewItem.SubItems.Add(displayName);
						listViewItem.SubItems.Add(defaultTime);
						// New rows start as pickup with combo index 0, matching the "0" delay
						// text.
						listViewItem.Tag = new TagWrapper(listViewItem.Tag, false, 0);

						if(currentTab == _RADIOLOGY)
							radiologyListView.Items.Add(listViewItem);
						if(currentTab == _OTHER)
							otherfilesListView.Items.Add(listViewItem);
						if(currentTab == _LABS)
							labsListView.Items.Add(listViewItem);

						// Updated per file, so the remembered folder ends up being that of the
						// last file in the selection.
						switch(currentTab)
						{
							case _RADIOLOGY:
								Params.RADIOLOGY_LAST_DIR = Path.GetDirectoryName(fullPathname);
								break;
							case _OTHER:
								Params.OTHER_LAST_DIR     = Path.GetDirectoryName(fullPathname);
								break;
							case _LABS:
								Params.LABS_LAST_DIR      = Path.GetDirectoryName(fullPathname);
								break;
						}
					}
				}

				myParent.TopMost = beforeValue;

				TopMost = false;
			}
		}

		/// <summary>
		/// Opens the name editor on the focused row of the current tab and writes back the result;
		/// on cancel the old name is written back unchanged.
		/// </summary>
		private void OnEditDisplayName(object sender, System.EventArgs e)
		{
			string oldDisplayName;

			switch(currentTab)
			{
				case _RADIOLOGY:
					oldDisplayName = radiologyListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				case _OTHER:
					oldDisplayName = otherfilesListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				case _LABS:
					oldDisplayName = labsListView.FocusedItem.SubItems[_DISPLAYNAME].Text;
					break;
				default:
					oldDisplayName = string.Empty;
					break;
			}

			EditMediaNameForm media = new EditMediaNameForm(oldDisplayName, this.BackColor);

			TopMost = true;

			bool beforeValue = myParent.TopMost;
			myParent.TopMost = true;

			if(media.ShowDialog(this) == DialogResult.OK)
			{
				oldDisplayName = media.MediaName;
			}

			myParent.TopMost = beforeValue;

			TopMost = false;

			switch(currentTab)
			{
				case _RADIOLOGY:
					radiologyListView.FocusedItem.SubItems[_DISPLAYNAME].Text = oldDisplayName;
					break;
				case _OTHER:
					otherfilesListView.FocusedItem.SubItems[_DISPLAYNAME].Text = oldDisplayName;
					break;
				case _LABS:
					labsListView.FocusedItem.SubItems[_DISPLAYNAME].Text = oldDisplayName;
					break;
			}
		}

		/// <summary>
		/// Removes the focused row of the current tab after confirmation, keeps the immediate
		/// record consistent, and queues the file for release on OK when no other row still uses
		/// it.
		/// </summary>
		private void OnRemoveMediaFile(object sender, System.EventArgs e)
		{
			string fileName = string.Empty;

			switch(currentTab)
			{
				case _RADIOLOGY:
					if(radiologyListView.FocusedItem == null)
					{
						return;
					}
					fileName = radiologyListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				case _OTHER:
					if(otherfilesListView.FocusedItem == null)
					{
						return;
					}
					fileName = otherfilesListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				case _LABS:
					if(labsListView.FocusedItem == null)
					{
						return;
					}
					fileName = labsListView.FocusedItem.SubItems[_FILENAME].Text;
					break;
				default:
					fileName = "unknown";
					break;
			}

			string title = Params.resTranslate("removeConfirm");
			string question = Params.resTranslate("removeConfirmMessage1") + " " + fileName + " " + Params.resTranslate("removeConfirmMessage2");
			confirmForm deleteQuestionWindow = new confirmForm(this.BackColor,
															   title,
															   question,
															   Params.resTranslate("labelOkText"),
															   Params.resTranslate("labelCancelText"));

			TopMost = true;

			bool beforeValue = myParent.TopMost;
			myParent.TopMost = true;

			if(deleteQuestionWindow.ShowDialog() == DialogResult.OK)
			{
				// Must run before the row is removed because it reads the focused row's text and
				// index.
				if(immediateExist)
				{
					immediateActionCheckAtRemove();
				}

				string removedFileName = string.Empty;

				switch(currentTab)
				{
					case _RADIOLOGY:
						removedFileName = radiologyListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						ignoreAction = true;
						radiologyListView.FocusedItem.Remove();
						// The lists keep no selection after removal, so the row-dependent controls
						// are disabled.
						enableControls(false);
						break;
					case _OTHER:
						removedFileName = otherfilesListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						ignoreAction = true;
						otherfilesListView.FocusedItem.Remove();
						enableControls(false);
						break;
					case _LABS:
						removedFileName = labsListView.FocusedItem.SubItems[_FILENAME].Text.ToString();
						ignoreAction = true;
						labsListView.FocusedItem.Remove();
						enableControls(false);
						break;
				}

				ignoreAction = false;

				myParent.TopMost = beforeValue;
				TopMost = false;

				// Checked after removal: a file still used by another row in any tab is not
				// queued.
				if(!fileNameExists(removedFileName))
				{
					toBeRemovedUponOk.Add(removedFileName);
				}
			}
			else
			{
				myParent.TopMost = beforeValue;
				TopMost = false;
			}
		}

		/// <summary>
		/// Clears immediateExist if the removed row is the immediate one, and shifts the recorded
		/// index down when the removed row lies above it in the same tab; for example, immediate at
		/// 3 and removing row 1 leaves it at 2.
		/// </summary>
		private void immediateActionCheckAtRemove()
		{
			switch(currentTab)
			{
				case _RADIOLOGY:
					if(radiologyListView.FocusedItem.SubItems[_WAITTIME].Text == immediateString)
					{
						immediateExist = false;
					}

					if(radiologyListView.FocusedItem.Index < immediateAction[_ITEM] && immediateAction[_TAB] == _RADIOLOGY)
					{
						immediateAction[_ITEM] = immediateAction[_ITEM] - 1;
					}

					break;
				case _OTHER:
					if(otherfilesListView.FocusedItem.SubItems[_WAITTIME].Text == immediateString)
					{
						immediateExist = false;
					}

					if(otherfilesListView.FocusedItem.Index < immediateAction[_ITEM] && immediateAction[_TAB] == _OTHER)
					{
						immediateAction[_ITEM] = immediateAction[_ITEM] - 1;
					}

					break;
				case _LABS:
					if(labsListView.FocusedItem.SubItems[_WAITTIME].Text == immediateString)
					{
						immediateExist = false;
					}

					if(labsListView.FocusedItem.Index < immediateAction[_ITEM] && immediateAction[_TAB] == _LABS)
					{
						immediateAction[_ITEM] = immediateAction[_ITEM] - 1;
					}

					break;
			}
		}

		private void OnShowFilesClick(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Returns the original Tag kept inside the wrapper; the row's Tag must be a TagWrapper or
		/// the cast throws.
		/// </summary>
		public static object GetTag(ListViewItem listViewItem)
		{
			return ((TagWrapper) listViewItem.Tag).innerObject;
		}
		
		/// <summary>
		/// Replaces the wrapped original Tag while keeping the row's immediate flag and delay
		/// index.
		/// </summary>
		public static void SetTag(ListViewItem listViewItem, object tag)
		{
			((TagWrapper) listViewItem.Tag).innerObject = tag;
		}

		/// <summary>
		/// Delete key removes the focused row through the same confirmation as the Remove button.
		/// </summary>
		private void OnMediaFileListBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				OnRemoveMediaFile(sender, e);
			}
		}
		
		
		/// <summary>
		/// Preview runs the same path as a double-click on the current tab's list.
		/// </summary>
		private void OnPreviewClick(object sender, System.EventArgs e)
		{
			switch(currentTab)
			{
				case _RADIOLOGY:
					OnRadiologyListViewDblClick(sender, e);
					break;
				case _OTHER:
					OnOtherfilesListViewDblClick(sender, e);
					break;
				case _LABS:
					OnLabsListViewDblClick(sender, e);
					break;
			}
		}

		/// <summary>
		/// Updates currentTab first so the refresh below acts on the newly shown list.
		/// </summary>
		private void OnTabControlSelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentTab = MediaFilesTabControl.SelectedIndex;

			switch(currentTab)
			{
				case _RADIOLOGY:
					radiologyListView_SelectedIndexChanged(sender, e);
					break;
				case _OTHER:
					otherfilesListView_SelectedIndexChanged(sender, e);
					break;
				case _LABS:
					labsListView_SelectedIndexChanged(sender, e);
					break;
			}
		}

		/// <summary>
		/// Copies the first selected row's state into the controls. The combo index is set before
		/// the radios because setting pickup fires OnCheckStateChanged, which writes the combo's
		/// current item into the row.
		/// </summary>
		private void radiologyListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(radiologyListView.SelectedItems.Count > 0)
			{
				enableControls(true);

				bool timeValue = ((TagWrapper) radiologyListView.SelectedItems[0].Tag).immediateDisplay;
				int index = ((TagWrapper) radiologyListView.SelectedItems[0].Tag).delayTimeIndex;

				timeDelayComboBox.SelectedIndex = index;

				if(timeValue)
				{
					setImmediateControlChecked();
				}
				else
				{
					setPickUpControlChecked();
				}
			}
			else
			{
				// With nothing selected, the row-dependent controls are disabled.
				enableControls(false);
			}
		}

		/// <summary>
		/// Same state sync as for the radiology list.
		/// </summary>
		private void otherfilesListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(otherfilesListView.SelectedItems.Count > 0)
			{
				enableControls(true);

				bool timeValue = ((TagWrapper) otherfilesListView.SelectedItems[0].Tag).immediateDisplay;
				int index = ((TagWrapper) otherfilesListView.SelectedItems[0].Tag).delayTimeIndex;

				timeDelayComboBox.SelectedIndex = index;

				if(timeValue)
				{
					setImmediateControlChecked();
				}
				else
				{
					setPickUpControlChecked();
				}
			}
			else
			{
				enableControls(false);
			}
		}

		/// <summary>
		/// Same state sync as for the radiology list.
		/// </summary>
		private void labsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(labsListView.SelectedItems.Count > 0)
			{
				enableControls(true);

				bool timeValue = ((TagWrapper) labsListView.SelectedItems[0].Tag).immediateDisplay;
				int index = ((TagWrapper) labsListView.SelectedItems[0].Tag).delayTimeIndex;

				timeDelayComboBox.SelectedIndex = index;

				if(timeValue)
				{
					setImmediateControlChecked();
				}
				else
				{
					setPickUpControlChecked();
				}
			}
			else
			{
				enableControls(false);
			}
		}

		/// <summary>
		/// Enables or disables the edit, remove and preview buttons and the display group together.
		/// </summary>
		private void enableControls(bool enable)
		{
			if(!enable)
			{
				editNameButton.Enabled = false;
				removeButton.Enabled   = false;
				previewButton.Enabled  = false;

				groupBoxMonitorDisplay.Enabled = false;
			}
			else
			{
				editNameButton.Enabled = true;
				removeButton.Enabled   = true;
				previewButton.Enabled  = true;

				groupBoxMonitorDisplay.Enabled = true;
			}
		}

		/// <summary>
		/// Unchecking pickup fires OnCheckStateChanged, which marks the selected rows immediate and
		/// disables the combo.
		/// </summary>
		private void setImmediateControlChecked()
		{
			immediateDisplayButton.Checked = true;
			pickupDisplayButton.Checked	   = false;
		}

		/// <summary>
		/// Checking pickup fires OnCheckStateChanged, which writes the combo delay into the
		/// selected rows.
		/// </summary>
		private void setPickUpControlChecked()
		{
			immediateDisplayButton.Checked = false;
			pickupDisplayButton.Checked	   = true;
		}

		/// <summary>
		/// Delete key removes the focused row through the same confirmation as the Remove button.
		/// </summary>
		private void OnRadiologyListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				OnRemoveMediaFile(sender, e);
			}
		}

		private void OnOtherfilesListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				OnRemoveMediaFile(sender, e);
			}
		}

		private void OnLabsListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				OnRemoveMediaFile(sender, e);
			}
		}

		/// <summary>
		/// All three double-click handlers open the focused row of the current tab.
		/// </summary>
		private void OnRadiologyListViewDblClick(object sender, System.EventArgs e)
		{
			viewSelectedFile();
		}

		private void OnOtherfilesListViewDblClick(object sender, System.EventArgs e)
		{
			viewSelectedFile();
		}

		private void OnLabsListViewDblClick(object sender, System.EventArgs e)
		{
			viewSelectedFile();
		}

		/// <summary>
		/// Resolves the focused row's full path through ExternalFileManager and opens it in the
		/// audio/video or the document preview, chosen by file extension.
		/// </summary>
		private void viewSelectedFile()
		{
			string fullFileName;

			switch(currentTab)
			{
				case _RADIOLOGY:
					fullFileName = ExternalFileManager.get().GetMediaFilePath(radiologyListView.FocusedItem.SubItems[_FILENAME].Text);
					break;
				case _OTHER:
					fullFileName = ExternalFileManager.get().GetMediaFilePath(otherfilesListView.FocusedItem.SubItems[_FILENAME].Text);
					break;
				case _LABS:
					fullFileName = ExternalFileManager.get().GetMediaFilePath(labsListView.FocusedItem.SubItems[_FILENAME].Text);
					break;
				default:
					fullFileName = string.Empty;
					break;
			}

			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fullFileName);
			string fileExtension = fileInfo.Extension;

			// Categories 0 (unknown extension) and 1 (audio/video) both go to the media player; 2
			// goes to the document viewer.
			switch(getMediaCategory(fileExtension))
			{
				case 0:
				case 1:
					// The player window is reused while it is still open.
					if(previewMediaAVDialog == null || previewMediaAVDialog.IsDisposed)
					{
						previewMediaAVDialog = new previewMediaAV(this);
					}

					previewMediaAVDialog.setFileToPlay(fullFileName);
					previewMediaAVDialog.Show();

					break;
				case 2:
					try
					{

						// The document window is shown only when it reports its content as loaded.
						previewMediaDocuments documentPreview = new previewMediaDocuments(fullFileName, this);

						if(documentPreview.content_loaded_ok)
						{
							documentPreview.Show();
						}
					}
					catch
					{
						//the document viewer may fail to load when no PDF reader is installed;
						//inform the user with a simple message instead.
						MessageBox.Show(this,
										Params.resTranslate("noPdfInstalled"),
										Params.resTranslate("previewCaption"),
										MessageBoxButtons.OK,
										MessageBoxIcon.Information);
					}
					break;
				default:
					MessageBox.Show(this, "TEXT", "TITEL", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
			}
		}

		/// <summary>
		/// Returns 1 for audio/video, 2 for document and 0 otherwise; for example ".MP3" lowercases
		/// to ".mp3" and returns 1.
		/// </summary>
		private int getMediaCategory(string extenstion)
		{
			for(int i = 0; i < audioVideoMedia.Length; i++)
			{
				if(extenstion.ToLower() == audioVideoMedia[i])
				{
					return 1;
				}
			}

			for(int i = 0; i < documentMedia.Length; i++)
			{
				if(extenstion.ToLower() == documentMedia[i])
				{
					return 2;
				}
			}

			return 0;
		}

		/// <summary>
		/// Loads every translated text, including immediateString, which is later compared against
		/// row text to detect immediate rows, so it must run before rows are added.
		/// </summary>
		private void TranslateGUIstrings()
		{
			immediateString						= Params.resTranslate("immediateText");
			minuteString						= Params.resTranslate("minuteText");
			radiologyDisplayNameDefault			= Params.resTranslate("RadiologyText");
			mediaDisplayNameDefault				= Params.resTranslate("MediaText");
			labsDisplayNameDefault				= Params.resTranslate("LabsText");

			immediateExistsQuestion2			= Params.resTranslate("OnlyOneImmediateFileText");
			immediateExistsQuestionTitel		= Params.resTranslate("ImmediateDisplayFileExistsHeadline");

			delayString				= Params.resTranslate("delayText2");
			displayString			= Params.resTranslate("ImmediatedisplayText");

			Text = Params.resTranslate("MediaFilesDialogHeaderText");

			tabPage1.Text  = Params.resTranslate("RadiologyTabText");
			tabPage2.Text  = Params.resTranslate("OtherFilesTabText");
			tabPage3.Text  = Params.resTranslate("LabsTabText");

			columnHeader1.Text = Params.resTranslate("FileNameColumnText");
			columnHeader2.Text = Params.resTranslate("DisplayNameColumnText");
			columnHeader3.Text = Params.resTranslate("DisplayDelayColumnText");

			addMediaButton.Text				= Params.resTranslate("AddMediaFileButtonText");

			editNameButton.Text				= Params.resTranslate("EditNameButtonText");
			removeButton.Text				= Params.resTranslate("RemoveText");
			previewButton.Text				= Params.resTranslate("PreviewDotsText");

			groupBoxMonitorDisplay.Text		= Params.resTranslate("MonitordisplayText");
			immediateDisplayButton.Text		= Params.resTranslate("ImmediatedisplayText");
			pickupDisplayButton.Text		= Params.resTranslate("PickupdisplayText");
			timDelayLabel.Text				= Params.resTranslate("TimedelayText");

			OKButton.Text					= Params.resTranslate("labelOkText");
			theCancelButton.Text			= Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Only the radiology list gets its headers from the designer; the other two lists get
		/// clones so each has its own header objects with the same text and width.
		/// </summary>
		private void CloneColumns()
		{
			otherfilesColumnHeader1 = (ColumnHeader) columnHeader1.Clone();
			otherfilesColumnHeader2 = (ColumnHeader) columnHeader2.Clone();
			otherfilesColumnHeader3 = (ColumnHeader) columnHeader3.Clone();
			otherfilesListView.Columns.Add(otherfilesColumnHeader1);
			otherfilesListView.Columns.Add(otherfilesColumnHeader2);
			otherfilesListView.Columns.Add(otherfilesColumnHeader3);

			labsColumnHeader1 = (ColumnHeader) columnHeader1.Clone();
			labsColumnHeader2 = (ColumnHeader) columnHeader2.Clone();
			labsColumnHeader3 = (ColumnHeader) columnHeader3.Clone();
			labsListView.Columns.Add(labsColumnHeader1);
			labsListView.Columns.Add(labsColumnHeader2);
			labsListView.Columns.Add(labsColumnHeader3);
		}

		/// <summary>
		/// Releases the files registered during this session that were not already in use.
		/// </summary>
		private void theCancelButton_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < toBeRemovedUponCancel.Count; i++)
			{
				ExternalFileManager.get().removeUsedMediaFile(toBeRemovedUponCancel[i].ToString());
			}
		}

		/// <summary>
		/// Exact, case-sensitive match of the file name column across all three lists.
		/// </summary>
		private bool fileNameExists(string fileName)
		{
			int[] tab = {_RADIOLOGY, _OTHER, _LABS};

			foreach(int tabIndex in tab)
			{
				switch(tabIndex)
				{
					case _RADIOLOGY:
						for(int i = 0; i < radiologyListView.Items.Count; i++)
						{
							if(radiologyListView.Items[i].SubItems[_FILENAME].Text == fileName)
							{
								return true;
							}
						}
						break;
					case _OTHER:
						for(int i = 0; i < otherfilesListView.Items.Count; i++)
						{
							if(otherfilesListView.Items[i].SubItems[_FILENAME].Text == fileName)
							{
								return true;
							}
						}
						break;
					case _LABS:
						for(int i = 0; i < labsListView.Items.Count; i++)
						{
							if(labsListView.Items[i].SubItems[_FILENAME].Text == fileName)
							{
								return true;
							}
						}
						break;
				}
			}

			return false;
		}

		/// <summary>
		/// Releases files whose last row was removed during this session.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < toBeRemovedUponOk.Count; i++)
			{
				//If the action with the same file name is included in the
				//operation it will stay in toBeRemovedUponCancel but not toBeRemovedUponOk.
				if(!toBeRemovedUponCancel.Contains(toBeRemovedUponOk[i]))
				{
					ExternalFileManager.get().removeUsedMediaFile(toBeRemovedUponOk[i].ToString());
				}
			}
		}
	}
}
