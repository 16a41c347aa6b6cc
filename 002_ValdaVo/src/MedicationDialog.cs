/*
 * Presents three editable menu trees (ABC, miscellaneous and medication) and keeps each in step
 * with a per-session temp XML file. At construction each tree's temp file is created or refreshed
 * with the user events from the main application, then loaded into its tree. The user reshapes the
 * trees through a shared context menu, keyboard shortcuts and drag and drop. Saving writes the
 * trees back to the temp files, and other buttons can write or reload the default menu files. The
 * fields contextTree and contextNode are set by mouse and focus events and read by every menu
 * action. The drag fields (draggedItem, insertBetweenPos, moveWithinSameFolder) pass state between
 * the drag source, the drop target and the paint handler during one synchronous DoDragDrop call.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace ValdaVo
{
	/// <summary>
	/// All three trees share every handler below, so handlers work out which menu they act on by
	/// comparing the sender or contextTree by reference with ABCTree, MiscTree and MedicTree.
	/// </summary>
	public class MedicationDialog : System.Windows.Forms.Form
	{

		private TreeViewWithPaint ABCTree;
		private TreeViewWithPaint MiscTree;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button theCancelButton;
		private System.Windows.Forms.Button helpButton;

		/// <summary>
		/// Position of the drop indicator line, in client coordinates of the tree being dragged
		/// over. A Y of -1 or less means no line is drawn. An X below 0 tells OnTreePaint to erase
		/// the previous line in the background colour and then reset itself to (0, -1).
		/// </summary>
		private Point insertBetweenPos = new Point(0,0);
		private System.Windows.Forms.ImageList treeImages;
		/// <summary>
		/// Time of the last rejected label edit. treeView_AfterLabelEdit cancels and reopens any
		/// edit that ends within 500 ms of this moment instead of validating it.
		/// </summary>
		private DateTime latestAfterLabelEditCall = DateTime.Now;
		/// <summary>
		/// Owning editor. It supplies the scenario name for the title, the list of user events used
		/// for the in-scenario checks, and the events merged into the menus at start-up.
		/// </summary>
		private ScenEdit MainApp;
		private string systemEventsText = "";
		private System.Windows.Forms.GroupBox MedicationGroup;
		private System.Windows.Forms.GroupBox ABCGroup;
		private System.Windows.Forms.GroupBox MiscGroup;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private Label label2;

		/// <summary>
		/// Third tree; its drag data and paths are prefixed with TreeViewUtils.MedicMenuType.
		/// </summary>
		private TreeViewWithPaint MedicTree;
		
		private ContextMenu popup;

		// Variables used by the Drag'drop function.
		private MyTreeNode2 draggedItem;
		/// <summary>
		/// Set in OnItemDrag when the dragged node is a system event. It limits the drag to Copy,
		/// or to None for a system folder.
		/// </summary>
		private bool dragItemIsSystemEvent = false;
		/// <summary>
		/// Kept up to date both by KeyDown/KeyUp and by the KeyState bits seen in OnDragOver.
		/// During a drag, Ctrl forces Copy and Shift forces Move.
		/// </summary>
		private bool controlKeyIsPressed = false;
		private bool shiftKeyIsPressed = false;

		/// <summary>
		/// Node under the mouse at the last mouse-down, or null when the click hit empty space.
		/// Menu handlers act on this node first and fall back to the tree's SelectedNode.
		/// </summary>
		private MyTreeNode2 contextNode = null;
		/// <summary>
		/// Tree that last got a mouse-down or focus; null until the user touches a tree, and every
		/// menu handler returns early while it is null.
		/// </summary>
		private TreeView contextTree = null;
		private MenuItem MIAddFolder;
		private MenuItem MIAddEvent;
		private MenuItem MIHide;
		private MenuItem MIHideAll;
		private MenuItem MIHideAllInFolder;
		private MenuItem MIUnhide;
		private MenuItem MIUnhideAll;
		private MenuItem MIUnhideAllInFolder;
		private MenuItem MIDelete;
		private MenuItem MIRename;
		private MenuItem MISort;
		private MenuItem MILoadMenu;
		private MenuItem MIRestoreDefault;
		
		/// <summary>
		/// Delegates are kept in fields so each MenuItem below is built with a handler that already
		/// exists.
		/// </summary>
		private EventHandler AddFolderListener;
		private EventHandler AddEventListener;
		private EventHandler HideListener;
		private EventHandler HideAllListener;
		private EventHandler HideAllInFolderListener;
		private EventHandler UnhideListener;
		private EventHandler UnhideAllListener;
		private EventHandler UnhideAllInFolderListener;
		private EventHandler DeleteListener;
		private EventHandler RenameListener;
		private EventHandler SortListener;
		private EventHandler LoadMenuListener;
		private EventHandler RestoreDefaultListener;
		
		// Help variables to check the state of events.
		private bool newRoot = false;
		/// <summary>
		/// Written by OnDragDrop and read by OnItemDrag once DoDragDrop returns. DoDragDrop does
		/// not return until the drop handler has run, so the value always belongs to the current
		/// drag.
		/// </summary>
		private bool moveWithinSameFolder = false;

		private Hashtable buttonTable = new Hashtable();

		/// <summary>
		/// Characters rejected in node labels by treeView_AfterLabelEdit; the error message lists
		/// them.
		/// </summary>
		private char[] illegalCharInEventName = {';'}; 
		
		/// <summary>
		/// True while the preview mode hides hidden nodes and locks editing. TreeView_KeyDown
		/// ignores Insert and Delete while it is set.
		/// </summary>
		private bool wysiwygView = false;

		private GroupBox DrugDoseGroupBox;
		private NumericUpDown UpperBoundUpDown;
		private Label UpperBoundLimit;
		private Label unitLabel;
		private TextBox unitTextBox;
		private CheckBox doseCheckBox;
		private Button doseSetButton;
		private Label drugLabel;
		private Label stepLabel;
		private ComboBox stepComboBox;

		/* different types of insert positions. */
		private enum InsertPosition {INSERT_BEFORE, INSERT_IN, INSERT_AFTER,OUTSIDE}

		/// <summary>
		/// Folder the load-menu file dialog opens in. It starts empty, is first taken from the
		/// default ABC menu path, and then follows the folder of the last chosen file.
		/// </summary>
		private String loadMenuInitialFolder = "";
		private ToolTip toolTip1;
		private Button SaveAsDefaultButton;
		private Button wysiwygButton;
		private ToolTip toolTip2;
		private Button LoadDefaultMenuButton;

		/// <summary>
		/// Builds the form, then loads and merges the three menus through
		/// InitializeCustomComponents, so MainApp must be assigned before that call.
		/// </summary>
		public MedicationDialog(ScenEdit _ref)
		{
			MainApp = _ref;

	
			InitializeComponent();
			InitializeCustomComponents();
			InitializeEventHandling();

			// Replaces the designer icon with the main editor's icon, read from the ScenEdit
			// resources.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScenEdit));

			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

			// Appends the scenario name in brackets to the translated title set earlier in
			// InitializeCustomComponents.
			this.Text = this.Text + "  [" + MainApp.labelScenarioName.Text + "]";
			// The drug-dose group is disabled and hidden, and the form is shortened to 596 so that
			// area is cut off.
			this.Height = 596;
			DrugDoseGroupBox.Enabled = false;
			DrugDoseGroupBox.Visible = false;

			// Reposition okButton and CancelButton
			int bottom = ABCGroup.Bottom + 8;
			// Moves the bottom button row up under the trees: ABCGroup spans 8 to 528 in the
			// designer, so the buttons go to 528 + 8 = 536.
			OKButton.Top = bottom;
			theCancelButton.Top = bottom;
			helpButton.Top = bottom;
			SaveAsDefaultButton.Top = bottom;
			LoadDefaultMenuButton.Top = bottom;
			wysiwygButton.Top = bottom;
		}

		/// <summary>
		/// Hooks the custom paint handler that draws the drop indicator on all three trees.
		/// </summary>
		private void InitializeEventHandling()
		{			
			ABCTree.Paint	+= new PaintEventHandler(OnTreePaint);
			MiscTree.Paint	+= new PaintEventHandler(OnTreePaint);
			MedicTree.Paint	+= new PaintEventHandler(OnTreePaint);
		}

		/// <summary>
		/// Sets up images, translated texts and the context menu, then prepares and loads each
		/// tree. For each menu, the first time in a session (no loaded file name yet) it names a
		/// temp file fileIndex + "abc.xml" (and so on) and merges user events from the default menu
		/// file into it. Later it merges into the existing temp file in place. The tree is always
		/// loaded from the temp file, even if the merge threw.
		/// </summary>
		private void InitializeCustomComponents()
		{
			treeImages = new ImageList();
			// One shared image list serves all three trees, so node image indexes mean the same
			// thing in each.
			treeImages.ImageStream = (ImageListStreamer) Params.resImages("menuTreeImageListStream");
			
			ABCTree.ImageList		= treeImages;
			MiscTree.ImageList		= treeImages;
			MedicTree.ImageList		= treeImages;
			
			AddFolderListener = new EventHandler(treeView_AddFolder);
			AddEventListener = new EventHandler(treeView_AddEvent);
			HideListener = new EventHandler(treeView_Hide);
			HideAllListener = new EventHandler(treeView_HideAll);
			HideAllInFolderListener = new EventHandler(treeView_HideAllInFolder);
			UnhideListener = new EventHandler(treeView_Unhide);
			UnhideAllListener = new EventHandler(treeView_UnhideAll);
			UnhideAllInFolderListener = new EventHandler(treeView_UnhideAllInFolder);
			DeleteListener = new EventHandler(treeView_Delete);
			RenameListener = new EventHandler(treeView_Rename);
			SortListener = new EventHandler(treeView_Sort);
			LoadMenuListener = new EventHandler(treeView_LoadMenu);
			RestoreDefaultListener = new EventHandler(treeView_RestoreDefault);

			// Translation of some controls.
			this.Text = Params.resTranslate("editMenuTitle");
			ABCGroup.Text = Params.resTranslate("titleABCGroupText");
			MiscGroup.Text = Params.resTranslate("titleMiscellaneousGroupText");
			MedicationGroup.Text = Params.resTranslate("titleMedicationGroupText");
			wysiwygButton.Text = Params.resTranslate("WYSIWYGViewButton");
			SaveAsDefaultButton.Text = Params.resTranslate("saveAsDefaultMenuButtonText");
			OKButton.Text = Params.resTranslate("labelSaveText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			LoadDefaultMenuButton.Text = Params.resTranslate("loadDefaultMenuButtonText");
			

			// Initialising the context menus for the trees.
			MIAddFolder = new MenuItem(Params.resTranslate("AddFolderText"), AddFolderListener);
			MIAddEvent = new MenuItem(Params.resTranslate("AddEventText"), AddEventListener);
			MIHide = new MenuItem(Params.resTranslate("HideText"), HideListener);
			MIHideAll = new MenuItem(Params.resTranslate("HideAllText"),HideAllListener);
			MIHideAllInFolder = new MenuItem(Params.resTranslate("HideAllInFolderText"), HideAllInFolderListener);
			MIUnhide = new MenuItem(Params.resTranslate("UnhideText"), UnhideListener);
			MIUnhideAll = new MenuItem(Params.resTranslate("UnhideAllText"), UnhideAllListener);
			MIUnhideAllInFolder = new MenuItem(Params.resTranslate("UnhideAllInFolderText"), UnhideAllInFolderListener);
			MIDelete = new MenuItem(Params.resTranslate("DeleteText"), DeleteListener);
			MIRename = new MenuItem(Params.resTranslate("RenameText"), RenameListener);
			MISort = new MenuItem(Params.resTranslate("SortAlphaText"), SortListener);
			MILoadMenu = new MenuItem(Params.resTranslate("LoadMenuText"), LoadMenuListener);
			MIRestoreDefault = new MenuItem(Params.resTranslate("RestoreDefaultMenuText"), RestoreDefaultListener);

			// Items are added in this order, and OnPopup enables or disables them each time the
			// menu opens.
			popup.MenuItems.Add(MIAddFolder);
			popup.MenuItems.Add(MIAddEvent);
			popup.MenuItems.Add(MIHide);
			popup.MenuItems.Add(MIHideAll);
			popup.MenuItems.Add(MIHideAllInFolder);
			popup.MenuItems.Add(MIUnhide);
			popup.MenuItems.Add(MIUnhideAll);
			popup.MenuItems.Add(MIUnhideAllInFolder);
			popup.MenuItems.Add(MIDelete);
			popup.MenuItems.Add(MIRename);
			popup.MenuItems.Add(MISort);
			popup.MenuItems.Add(MILoadMenu);
			popup.MenuItems.Add(MIRestoreDefault);
			popup.Popup += new EventHandler(OnPopup);

			// For translation purpose
			systemEventsText = Params.resTranslate("systemEvents");

			toolTip1.SetToolTip(SaveAsDefaultButton,Params.resTranslate("CLICK_TO_SAVE_DEF_MENU"));
			toolTip1.SetToolTip(wysiwygButton, Params.resTranslate("CLICK_TO_SEE_MENU"));
			toolTip1.SetToolTip(LoadDefaultMenuButton, Params.resTranslate("CLICK_TO_LOAD_DEF_MENU"));

			// load the user defined events that are NOT part of the scenario
			MainApp.updateUserEvents();

			// Loading both built-in and user added events into the drug menu.
			ArrayList userEventsWithHandlerEvents = MainApp.GetUserEventsWithHandlerEventsAdded();
			// A single TreeViewUtils instance and one temp number serve all three menus, so the
			// three temp file names share the same prefix.
			TreeViewUtils utils = new TreeViewUtils();
			String fileIndex = Params.GetTempNumber();
			// Passed as false to every merge call below.
			bool autoSave = false;
			try
			{
				// An empty name means no temp file exists yet for this session. The static Params
				// field is set here and reused by OnOKExit and treeView_RestoreDefault.
				if(Params.loadedABCMenuFile.Equals(""))
				{
					// This construction makes it possible for the application work without the LoadPath param.
					Params.loadedABCMenuFile = fileIndex + "abc.xml";
					utils.addUserEventsToXMLTree(userEventsWithHandlerEvents,Params.MENU_FILE_ABC_FULLPATH,
						Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, autoSave);
				}
				else
					utils.addUserEventsToXMLTree(userEventsWithHandlerEvents,
						Params.GetTempURL() + Params.loadedABCMenuFile,
						Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, autoSave);
			}
			catch(Exception ex)
			{
				// A failed merge is only logged; the tree is still loaded below from whatever the
				// temp file holds.
				DateTime dt = DateTime.Now;
				Params.log(dt.ToString() + 
					" (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to ABC menu file" + ex.Message);
			}
			
			// Runs even when the merge failed, so the tree shows the temp file as it stands.
			utils.loadTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);

			try
			{
				// Same pattern for the miscellaneous menu, with its own temp file name.
				if(Params.loadedMiscMenuFile.Equals(""))
				{
					Params.loadedMiscMenuFile = fileIndex + "misc.xml";
					utils.addUserEventsToXMLTree(userEventsWithHandlerEvents,Params.MENU_FILE_MISC_FULLPATH,
						Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, autoSave);
				}
				else
					utils.addUserEventsToXMLTree(userEventsWithHandlerEvents,Params.GetTempURL() + Params.loadedMiscMenuFile,
						Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, autoSave);
			}
			catch(Exception ex)
			{
				DateTime dt = DateTime.Now;
				Params.log(dt.ToString() + 
					" (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to MISC menu file" + ex.Message);
			}
			utils.loadTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);

			try
			{
				// Same pattern for the medication menu.
				if(Params.loadedMedicMenuFile.Equals(""))
				{
					Params.loadedMedicMenuFile = fileIndex + "medic.xml";
					utils.addUserEventsToXMLTree(userEventsWithHandlerEvents, Params.MENU_FILE_MEDIC_FULLPATH,
						Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, autoSave);
				}
				else utils.addUserEventsToXMLTree(userEventsWithHandlerEvents, Params.GetTempURL() + Params.loadedMedicMenuFile,
						 Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, autoSave);
			}
			catch(Exception ex)
			{
				Params.log(DateTime.Now.ToString() + 
					" (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to MED menu file" + ex.Message);
			}
			utils.loadTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
		}
		
	
		/// <summary>
		/// Releases the designer container, which owns both tooltips.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. All three trees get AllowDrop, LabelEdit and the shared popup menu, and
		/// are wired to the same key, mouse, drag and label-edit handlers. Each tree sits inside a
		/// GroupBox placed directly on the form, which is why tree.Parent.Parent is this form
		/// elsewhere.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MedicationDialog));
			this.ABCGroup = new System.Windows.Forms.GroupBox();
			this.ABCTree = new TreeViewWithPaint();
			this.popup = new System.Windows.Forms.ContextMenu();
			this.MiscGroup = new System.Windows.Forms.GroupBox();
			this.MiscTree = new TreeViewWithPaint();
			this.OKButton = new System.Windows.Forms.Button();
			this.theCancelButton = new System.Windows.Forms.Button();
			this.helpButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.MedicationGroup = new System.Windows.Forms.GroupBox();
			this.MedicTree = new TreeViewWithPaint();
			this.DrugDoseGroupBox = new System.Windows.Forms.GroupBox();
			this.stepComboBox = new System.Windows.Forms.ComboBox();
			this.stepLabel = new System.Windows.Forms.Label();
			this.drugLabel = new System.Windows.Forms.Label();
			this.doseSetButton = new System.Windows.Forms.Button();
			this.doseCheckBox = new System.Windows.Forms.CheckBox();
			this.unitTextBox = new System.Windows.Forms.TextBox();
			this.unitLabel = new System.Windows.Forms.Label();
			this.UpperBoundLimit = new System.Windows.Forms.Label();
			this.UpperBoundUpDown = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SaveAsDefaultButton = new System.Windows.Forms.Button();
			this.wysiwygButton = new System.Windows.Forms.Button();
			this.LoadDefaultMenuButton = new System.Windows.Forms.Button();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.ABCGroup.SuspendLayout();
			this.MiscGroup.SuspendLayout();
			this.MedicationGroup.SuspendLayout();
			this.DrugDoseGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UpperBoundUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// ABCGroup
			// 
			this.ABCGroup.Controls.Add(this.ABCTree);
			this.ABCGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ABCGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ABCGroup.Location = new System.Drawing.Point(8, 8);
			this.ABCGroup.Name = "ABCGroup";
			this.ABCGroup.Size = new System.Drawing.Size(250, 520);
			this.ABCGroup.TabIndex = 0;
			this.ABCGroup.TabStop = false;
			this.ABCGroup.Text = "<ABC Action>";
			// 
			// ABCTree
			// 
			this.ABCTree.AllowDrop = true;
			this.ABCTree.ContextMenu = this.popup;
			this.ABCTree.ImageIndex = -1;
			this.ABCTree.LabelEdit = true;
			this.ABCTree.Location = new System.Drawing.Point(8, 24);
			this.ABCTree.Name = "ABCTree";
			this.ABCTree.SelectedImageIndex = -1;
			this.ABCTree.Size = new System.Drawing.Size(232, 488);
			this.ABCTree.TabIndex = 0;
			this.ABCTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
			this.ABCTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			this.ABCTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
			this.ABCTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.ABCTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.ABCTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
			this.ABCTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.ABCTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyUp);
			this.ABCTree.DragLeave += new System.EventHandler(this.OnDragLeave);
			this.ABCTree.Enter += new System.EventHandler(this.TreeView_OnFocus);
			// 
			// popup
			// 
			this.popup.Popup += new System.EventHandler(this.OnPopup);
			// 
			// MiscGroup
			// 
			this.MiscGroup.Controls.Add(this.MiscTree);
			this.MiscGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MiscGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MiscGroup.Location = new System.Drawing.Point(264, 8);
			this.MiscGroup.Name = "MiscGroup";
			this.MiscGroup.Size = new System.Drawing.Size(250, 520);
			this.MiscGroup.TabIndex = 1;
			this.MiscGroup.TabStop = false;
			this.MiscGroup.Text = "<Miscellaneous>";
			// 
			// MiscTree
			// 
			this.MiscTree.AllowDrop = true;
			this.MiscTree.ContextMenu = this.popup;
			this.MiscTree.ImageIndex = -1;
			this.MiscTree.LabelEdit = true;
			this.MiscTree.Location = new System.Drawing.Point(8, 24);
			this.MiscTree.Name = "MiscTree";
			this.MiscTree.SelectedImageIndex = -1;
			this.MiscTree.Size = new System.Drawing.Size(232, 488);
			this.MiscTree.TabIndex = 1;
			this.MiscTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
			this.MiscTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			this.MiscTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
			this.MiscTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.MiscTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.MiscTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
			this.MiscTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.MiscTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyUp);
			this.MiscTree.DragLeave += new System.EventHandler(this.OnDragLeave);
			this.MiscTree.Enter += new System.EventHandler(this.TreeView_OnFocus);
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(626, 690);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(64, 23);
			this.OKButton.TabIndex = 6;
			this.OKButton.Text = "<Save>";
			this.OKButton.Click += new System.EventHandler(this.OnOKExit);
			// 
			// theCancelButton
			// 
			this.theCancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.theCancelButton.Location = new System.Drawing.Point(706, 690);
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Size = new System.Drawing.Size(64, 23);
			this.theCancelButton.TabIndex = 7;
			this.theCancelButton.Text = "<Cancel>";
			this.theCancelButton.Click += new System.EventHandler(this.OnCancelClicked);
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.SystemColors.Control;
			this.helpButton.Location = new System.Drawing.Point(546, 690);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(64, 23);
			this.helpButton.TabIndex = 8;
			this.helpButton.Text = "<Help>";
			this.helpButton.Visible = false;
			this.helpButton.Click += new System.EventHandler(this.OnHelpClick);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(616, 408);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 24);
			this.label1.TabIndex = 10;
			this.label1.Text = "Drop here to delete";
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(560, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 128);
			this.label2.TabIndex = 11;
			this.label2.Text = "Configure your remote by dragging the items you want from the remote buttons. Ass" +
				"ign an item to a shift-field above the button";
			this.label2.Visible = false;
			// 
			// MedicationGroup
			// 
			this.MedicationGroup.Controls.Add(this.MedicTree);
			this.MedicationGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MedicationGroup.Location = new System.Drawing.Point(520, 8);
			this.MedicationGroup.Name = "MedicationGroup";
			this.MedicationGroup.Size = new System.Drawing.Size(250, 520);
			this.MedicationGroup.TabIndex = 2;
			this.MedicationGroup.TabStop = false;
			this.MedicationGroup.Text = "<Medication>";
			// 
			// MedicTree
			// 
			this.MedicTree.AllowDrop = true;
			this.MedicTree.ContextMenu = this.popup;
			this.MedicTree.ImageIndex = -1;
			this.MedicTree.LabelEdit = true;
			this.MedicTree.Location = new System.Drawing.Point(8, 24);
			this.MedicTree.Name = "MedicTree";
			this.MedicTree.SelectedImageIndex = -1;
			this.MedicTree.Size = new System.Drawing.Size(232, 488);
			this.MedicTree.TabIndex = 0;
			this.MedicTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
			this.MedicTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			this.MedicTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
			this.MedicTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.MedicTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.MedicTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
			this.MedicTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.MedicTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyUp);
			this.MedicTree.DragLeave += new System.EventHandler(this.OnDragLeave);
			this.MedicTree.Enter += new System.EventHandler(this.TreeView_OnFocus);
			// 
			// DrugDoseGroupBox
			// 
			this.DrugDoseGroupBox.Controls.Add(this.stepComboBox);
			this.DrugDoseGroupBox.Controls.Add(this.stepLabel);
			this.DrugDoseGroupBox.Controls.Add(this.drugLabel);
			this.DrugDoseGroupBox.Controls.Add(this.doseSetButton);
			this.DrugDoseGroupBox.Controls.Add(this.doseCheckBox);
			this.DrugDoseGroupBox.Controls.Add(this.unitTextBox);
			this.DrugDoseGroupBox.Controls.Add(this.unitLabel);
			this.DrugDoseGroupBox.Controls.Add(this.UpperBoundLimit);
			this.DrugDoseGroupBox.Controls.Add(this.UpperBoundUpDown);
			this.DrugDoseGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DrugDoseGroupBox.Location = new System.Drawing.Point(14, 542);
			this.DrugDoseGroupBox.Name = "DrugDoseGroupBox";
			this.DrugDoseGroupBox.Size = new System.Drawing.Size(752, 136);
			this.DrugDoseGroupBox.TabIndex = 56;
			this.DrugDoseGroupBox.TabStop = false;
			this.DrugDoseGroupBox.Text = "Drug dose";
			// 
			// stepComboBox
			// 
			this.stepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stepComboBox.Items.AddRange(new object[] {
            "0.1",
            "0.5",
            "1",
            "5",
            "10",
            "25",
            "50",
            "100",
            "250",
            "500",
            "1000"});
			this.stepComboBox.Location = new System.Drawing.Point(552, 56);
			this.stepComboBox.MaxDropDownItems = 10;
			this.stepComboBox.Name = "stepComboBox";
			this.stepComboBox.Size = new System.Drawing.Size(76, 21);
			this.stepComboBox.TabIndex = 9;
			this.stepComboBox.SelectedIndexChanged += new System.EventHandler(this.onStepChanged);
			// 
			// stepLabel
			// 
			this.stepLabel.Location = new System.Drawing.Point(418, 56);
			this.stepLabel.Name = "stepLabel";
			this.stepLabel.Size = new System.Drawing.Size(134, 20);
			this.stepLabel.TabIndex = 8;
			this.stepLabel.Text = "step for dose:";
			this.stepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// drugLabel
			// 
			this.drugLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.drugLabel.Location = new System.Drawing.Point(20, 28);
			this.drugLabel.Name = "drugLabel";
			this.drugLabel.Size = new System.Drawing.Size(330, 88);
			this.drugLabel.TabIndex = 6;
			this.drugLabel.Text = "no drug selected";
			this.drugLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// doseSetButton
			// 
			this.doseSetButton.BackColor = System.Drawing.SystemColors.Control;
			this.doseSetButton.Location = new System.Drawing.Point(658, 98);
			this.doseSetButton.Name = "doseSetButton";
			this.doseSetButton.Size = new System.Drawing.Size(76, 20);
			this.doseSetButton.TabIndex = 5;
			this.doseSetButton.Text = "Set";
			this.doseSetButton.Click += new System.EventHandler(this.OnDoseSetButtonClicked);
			// 
			// doseCheckBox
			// 
			this.doseCheckBox.Location = new System.Drawing.Point(418, 28);
			this.doseCheckBox.Name = "doseCheckBox";
			this.doseCheckBox.Size = new System.Drawing.Size(212, 24);
			this.doseCheckBox.TabIndex = 4;
			this.doseCheckBox.Text = "Doses available";
			this.doseCheckBox.CheckedChanged += new System.EventHandler(this.OnDoseCheckChanged);
			// 
			// unitTextBox
			// 
			this.unitTextBox.Location = new System.Drawing.Point(552, 96);
			this.unitTextBox.Name = "unitTextBox";
			this.unitTextBox.Size = new System.Drawing.Size(76, 20);
			this.unitTextBox.TabIndex = 3;
			this.unitTextBox.Text = "ml / kg";
			// 
			// unitLabel
			// 
			this.unitLabel.Location = new System.Drawing.Point(418, 96);
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.Size = new System.Drawing.Size(134, 20);
			this.unitLabel.TabIndex = 2;
			this.unitLabel.Text = "unit to use:";
			this.unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UpperBoundLimit
			// 
			this.UpperBoundLimit.Location = new System.Drawing.Point(418, 76);
			this.UpperBoundLimit.Name = "UpperBoundLimit";
			this.UpperBoundLimit.Size = new System.Drawing.Size(134, 20);
			this.UpperBoundLimit.TabIndex = 1;
			this.UpperBoundLimit.Text = "Upper bound for dose:";
			this.UpperBoundLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UpperBoundUpDown
			// 
			this.UpperBoundUpDown.DecimalPlaces = 1;
			this.UpperBoundUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.UpperBoundUpDown.Location = new System.Drawing.Point(552, 76);
			this.UpperBoundUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.UpperBoundUpDown.Name = "UpperBoundUpDown";
			this.UpperBoundUpDown.ReadOnly = true;
			this.UpperBoundUpDown.Size = new System.Drawing.Size(76, 20);
			this.UpperBoundUpDown.TabIndex = 0;
			// 
			// SaveAsDefaultButton
			// 
			this.SaveAsDefaultButton.BackColor = System.Drawing.SystemColors.Control;
			this.SaveAsDefaultButton.Location = new System.Drawing.Point(8, 690);
			this.SaveAsDefaultButton.Name = "SaveAsDefaultButton";
			this.SaveAsDefaultButton.Size = new System.Drawing.Size(155, 23);
			this.SaveAsDefaultButton.TabIndex = 3;
			this.SaveAsDefaultButton.Text = "<Save as Default Menu>";
			this.toolTip1.SetToolTip(this.SaveAsDefaultButton, Params.resTranslate("CLICK_TO_SAVE_DEF_MENU"));
			this.SaveAsDefaultButton.Click += new System.EventHandler(this.SaveAsDefaultButton_Click);
			// 
			// wysiwygButton
			// 
			this.wysiwygButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.wysiwygButton.BackColor = System.Drawing.SystemColors.Control;
			this.wysiwygButton.Location = new System.Drawing.Point(332, 690);
			this.wysiwygButton.Name = "wysiwygButton";
			this.wysiwygButton.Size = new System.Drawing.Size(155, 23);
			this.wysiwygButton.TabIndex = 5;
			this.wysiwygButton.Text = "<WYSIWYG>>>";
			this.toolTip1.SetToolTip(this.wysiwygButton, Params.resTranslate("CLICK_TO_SEE_MENU"));
			this.wysiwygButton.Click += new System.EventHandler(this.wysiwygButton_Click);
			// 
			// LoadDefaultMenuButton
			// 
			this.LoadDefaultMenuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LoadDefaultMenuButton.BackColor = System.Drawing.SystemColors.Control;
			this.LoadDefaultMenuButton.Location = new System.Drawing.Point(170, 690);
			this.LoadDefaultMenuButton.Name = "LoadDefaultMenuButton";
			this.LoadDefaultMenuButton.Size = new System.Drawing.Size(155, 23);
			this.LoadDefaultMenuButton.TabIndex = 4;
			this.LoadDefaultMenuButton.Text = "<Load Default Menu>";
			this.toolTip1.SetToolTip(this.LoadDefaultMenuButton, "Click to load your default menus");
			this.LoadDefaultMenuButton.Click += new System.EventHandler(this.LoadDefaultMenuButton_Click);
			// 
			// MedicationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(776, 720);
			this.Controls.Add(this.LoadDefaultMenuButton);
			this.Controls.Add(this.wysiwygButton);
			this.Controls.Add(this.SaveAsDefaultButton);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.theCancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.DrugDoseGroupBox);
			this.Controls.Add(this.MedicationGroup);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.MiscGroup);
			this.Controls.Add(this.ABCGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MedicationDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Edit Menu>";
			this.ABCGroup.ResumeLayout(false);
			this.MiscGroup.ResumeLayout(false);
			this.MedicationGroup.ResumeLayout(false);
			this.DrugDoseGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UpperBoundUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Drag source handler. It packs the node as XML under the "ValdaVo.MyTreeNode2" format,
		/// and for non-folders adds a plain string of menu type prefix plus text. It then runs
		/// DoDragDrop synchronously. If the result is Move, it removes the source node, unless the
		/// node holds an event used in the scenario and the move left its folder, in which case it
		/// is kept and the move becomes a copy. Draggedfields are reset at entry and exit, so they
		/// are only non-null while a drag from this dialog is under way.
		/// </summary>
		private void OnItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			dragItemIsSystemEvent = false;
			draggedItem = null;

			// Only initiate drag'n drop operation on left click
			if (e.Button == MouseButtons.Left)
			{

				TreeView tree = (TreeView) sender;
				MyTreeNode2 selectedNode = null;

				// The node under the last mouse-down wins; without one the tree's selected node is
				// dragged.
				if (contextNode == null)
				{
					selectedNode = (MyTreeNode2) contextTree.SelectedNode;
				} 
				else 
				{
					selectedNode =  contextNode;
				}

				if (selectedNode.IsSystemEvent)
				{
					dragItemIsSystemEvent = true;
				}

				draggedItem = selectedNode;
				// Tags the node with this form's window handle. OnDragOver compares it with the
				// target's form handle to tell a drag inside this dialog from one out of another
				// window.
				draggedItem.setSenderID(tree.Parent.Parent.Handle.ToString());

				// Create the dataObject.
				System.Windows.Forms.DataObject dragData = new System.Windows.Forms.DataObject();
				// The XML copy is what the drop target rebuilds from, so the dropped node is
				// always a new node and never the dragged one.
				dragData.SetData("ValdaVo.MyTreeNode2", draggedItem.GetXmlDescription());
				
				// If the draggedItem is not a folder, we must add an extra format to the dataObject. 
				if (!draggedItem.IsFolder)
				{
					// For an event in the ABC tree with text "X", the string data is
					// TreeViewUtils.ABCMenuType + "X"; other programs that only read text get this
					// form.
					String data = draggedItem.Text;
					// We must also add a prefix for the menu'type of the object (to be able to retrieve an event description later on).
					if (tree == MedicTree) 
					{
						data = TreeViewUtils.MedicMenuType + data;
					} 
					else if (tree == ABCTree) 
					{
						data = TreeViewUtils.ABCMenuType + data;
					}
					else if (tree == MiscTree)
					{
						data = TreeViewUtils.MiscMenuType + data;
					}

					dragData.SetData(typeof(String), data);
				}

				// only allow options that are valid for the given source.
				DragDropEffects myAllowedEffects = DragDropEffects.All;
				Console.WriteLine("All");
				// Allowed effects: everything for normal nodes, Copy only for system events, and
				// nothing for a system folder.
				if (dragItemIsSystemEvent) 
				{
					if (draggedItem.IsFolder)
					{
						myAllowedEffects = DragDropEffects.None;
					} 
					else 
					{
						myAllowedEffects = DragDropEffects.Copy;
					}
				}
			
				// starting the drag'drop operation
				DragDropEffects dde = tree.DoDragDrop(dragData, myAllowedEffects);

				// Moving operation?? Removing source node
				if (dde == DragDropEffects.Move) 
				{
					// The source stays in place only when the event is used in the scenario and
					// the drop target was in another folder. A move inside the same folder still
					// removes it, since the new copy has already been inserted there.
					bool removeSoruce = true;
					if (draggedItem != null) 
					{
						bool useInScenario = checkUsedInScenario(tree, draggedItem);
						if (useInScenario && !moveWithinSameFolder)
						{
							removeSoruce = false;
							String title = Params.resTranslate("Move Item");
							String message = Params.resTranslate("Could not move item to another folder.\nThe item contains an event that is beeing used in the current scenario.\nThe item was copied instead.");
							MessageBox.Show(message, title, MessageBoxButtons.OK);
						}
						
						// Parent is read before Remove, because after removal the node has no
						// parent from which to start the hidden-state update.
						MyTreeNode2 parentNode = (MyTreeNode2) draggedItem.Parent;

						if (removeSoruce)
						{
							draggedItem.Remove();
						}
							

						draggedItem = null;
						// Removing a child can change whether all remaining siblings are hidden,
						// so each ancestor's hidden flag is recomputed.
						checkHideOnAllLevels(parentNode);
					}
				}
				// Cleared again for drags that did not end in Move, so OnTreePaint stops drawing
				// the dotted source box.
				draggedItem = null;
			}
		}


		/// <summary>
		/// Depth-first search that returns true if the node or any descendant has a path listed in
		/// MainApp.UserEvents. Children are checked before the node itself, and the first match
		/// ends the search.
		/// </summary>
		private bool checkUsedInScenario(TreeView selectedTree, MyTreeNode2 node) 
		{
			if (node.Nodes != null) 
			{
				foreach (MyTreeNode2 subNode in node.Nodes) 
				{
					bool inDeeperLevels = checkUsedInScenario(selectedTree, subNode);
					if (inDeeperLevels) 
					{
						return true;
					}
				}
			}
			
			// FullPath joins the labels from the root with the tree's PathSeparator. The menu type
			// prefix is added so it matches the strings in UserEvents. For example, a node "B" in
			// folder "A" of the medication tree becomes MedicMenuType + "A" + separator + "B".
			String formattedPath = node.FullPath;
			if (selectedTree == MedicTree) 
			{
				formattedPath = TreeViewUtils.MedicMenuType + formattedPath;
			} 
			else if (selectedTree == ABCTree) 
			{
				formattedPath = TreeViewUtils.ABCMenuType + formattedPath;
			} 
			else if (selectedTree == MiscTree) 
			{
				formattedPath = TreeViewUtils.MiscMenuType + formattedPath;
			}

			// Entries are compared as strings, so a match needs exact text and case.
			ArrayList userEvents = MainApp.UserEvents;
			foreach (string userEventCandidate in userEvents) 
			{
				if (userEventCandidate.Equals(formattedPath))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drop target handler. It rebuilds a new node from the XML data and chooses a target
		/// collection and index from the pointer position. It rejects drops into the dragged
		/// folder's own subtree, into or next to system items, onto the node itself, and onto names
		/// already used at that level, then inserts the new node. Removing the source for a move is
		/// left to OnItemDrag.
		/// </summary>
		private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeView tree = (TreeView) sender;
			// GetNodeAt needs tree client coordinates, while drag events give screen coordinates.
			Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
			MyTreeNode2 dropNode = (MyTreeNode2) tree.GetNodeAt(p);
			moveWithinSameFolder = false;
			bool isOwnDataProvider = false;

			if (e.Data.GetDataPresent("ValdaVo.MyTreeNode2"))
			{
				Console.WriteLine("Available data formats through drag n drop:");
				Console.WriteLine("-------------------------------------------");
				String[] formats = e.Data.GetFormats();
				foreach(String format in formats)
				{
					Console.WriteLine(format);
				}
				Console.WriteLine();

				// Looks up the same format name that OnItemDrag stored, so the result is the XML
				// string, or null if the drag carries no such data.
				String xmlRepresentation = (String) e.Data.GetData(Type.GetType("ValdaVo.MyTreeNode2"));
				if (xmlRepresentation != null)
				{
					MyTreeNode2 droppedMenuItem = new MyTreeNode2();
					droppedMenuItem.loadFromXml(xmlRepresentation);
					// No local drag is active, so the data came from another window. The rebuilt
					// node stands in as the dragged item, and isOwnDataProvider marks it as a copy
					// for the checks below.
					if (draggedItem == null) 
					{
						// Copy operation
						draggedItem = droppedMenuItem;
						isOwnDataProvider = true;
					}
					
					if (dropNode != null)
					{

						// isOwnSubFolder compares by reference, so this blocks dropping a folder
						// anywhere inside its own subtree within the same tree.
						if (draggedItem.IsFolder && isOwnSubFolder(dropNode, draggedItem))
						{
							Console.WriteLine("Disallowed Drag & Drop operation: Can't move node into itself.");
							e.Effect = System.Windows.Forms.DragDropEffects.None;
							insertBetweenPos.X = -1;
							tree.Invalidate(true);
							return;
						}


						// A drop is refused when the target node or its parent is a system event,
						// so system folders never receive new children.
						MyTreeNode2 parentNode = (MyTreeNode2)dropNode.Parent;
						// Disallow dropping items into a system folder
						if ((parentNode != null && parentNode.IsSystemEvent) || dropNode.IsSystemEvent)
						{
							Console.WriteLine("Disallowed Drag & Drop operation: Can't move items into system folder.");
							e.Effect = System.Windows.Forms.DragDropEffects.None;
							insertBetweenPos.X = -1;
							tree.Invalidate(true);
							return;
						}

						int targetPosition = 0;
						TreeNodeCollection targetList = null;

						
						// OUTSIDE hits no case: targetPosition stays 0 and targetList stays null,
						// so the node goes first in the drop node's sibling list.
						InsertPosition pos = this.getInsertPosition(dropNode, p.Y);
						switch(pos)
						{
							case InsertPosition.INSERT_BEFORE:
								targetPosition = dropNode.Index;
								break;
							case InsertPosition.INSERT_AFTER:
								targetPosition = dropNode.Index+1;
								break;
							case InsertPosition.INSERT_IN:
								if (dropNode == draggedItem)
								{
									Console.WriteLine("Disallowed Drag & Drop operation: Can't move node onto itself.");
									e.Effect = System.Windows.Forms.DragDropEffects.None;
									insertBetweenPos.X = -1;
									insertBetweenPos.Y = -1;
									tree.Invalidate(true);
									return;
								}
								targetList = dropNode.Nodes;
								break;
						}

						// For before or after, the node joins the drop node's siblings: the tree
						// root list when the drop node is top-level, otherwise its parent's
						// children.
						if (targetList == null) 
						{
							if (dropNode.Parent == null) 
							{
								targetList = tree.Nodes;
							} 
							else 
							{
								targetList = dropNode.Parent.Nodes;
							}
						}

						// This is important when moving nodes within a tree, to make the search for already existing names easier.
						bool treeHaveChanged = false;
						// treeHaveChanged marks a drop into a different tree than the source, or a
						// drop coming from outside.
						if (draggedItem.TreeView != dropNode.TreeView || isOwnDataProvider)
						{
							treeHaveChanged = true;
						}
						
						// Moving nodes within same folder.
						if ((dropNode.IsFolder && draggedItem.Parent == dropNode) ||
							((!dropNode.IsFolder && draggedItem.Parent == dropNode.Parent)||
							(pos != InsertPosition.INSERT_IN && draggedItem.Parent == null && dropNode.Parent == null)))
						{
							// Same-folder moves report Move and set moveWithinSameFolder, which
							// lets OnItemDrag remove the source even when its event is used in the
							// scenario.
							if (!treeHaveChanged)
							{
								e.Effect = System.Windows.Forms.DragDropEffects.Move;
								moveWithinSameFolder = true;
							}
						}

						// Dropping a node into a new place. Need to check for duplicates.
						if (isOwnDataProvider || treeHaveChanged ||
							(pos == InsertPosition.INSERT_IN && draggedItem.Parent != dropNode) ||
							(pos != InsertPosition.INSERT_IN && draggedItem.Parent != dropNode.Parent))
						{
							// The duplicate check is skipped for a reorder inside one folder,
							// because the source node with the same text is still in that list
							// until OnItemDrag removes it.
							if (isOwnDataProvider)
							{
								draggedItem = null;
							}						
						
							foreach(MyTreeNode2 tmpNode in targetList)
							{
	
								if (tmpNode.Text == droppedMenuItem.Text)
								{	
									MessageBox.Show(this, string.Format(Params.resTranslate("FolderAlreadyHasEvent"), tmpNode.Text),
										Params.resTranslate("nameError"),
										System.Windows.Forms.MessageBoxButtons.OK,
										System.Windows.Forms.MessageBoxIcon.Hand);
									e.Effect = System.Windows.Forms.DragDropEffects.None;
									insertBetweenPos.X = -1;
									tree.Invalidate(true);
									return;
								}
							}
						}

						// Inserting before the source is removed means indexes in the same list
						// are computed with the source still present. Dragging the item at index 0
						// to after index 2 inserts at 3, and the later removal shifts it to 2.
						targetList.Insert(targetPosition, droppedMenuItem);
					} 
					else 
					{
						// Dropping on empty space appends at the end of the root level, after the
						// same duplicate-name check against the root nodes.
						if (isOwnDataProvider)
						{
							draggedItem = null;
						}
						// Check if drop position already have a folder with the same name.
						TreeNodeCollection targetList = tree.Nodes;
						foreach (MyTreeNode2 tmpNode in targetList)
						{
							if (tmpNode.Text == droppedMenuItem.Text)
							{	
								MessageBox.Show(this, string.Format(Params.resTranslate("FolderAlreadyHasEvent"), tmpNode.Text),
									Params.resTranslate("nameError"),
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Hand);
								e.Effect = System.Windows.Forms.DragDropEffects.None;
								insertBetweenPos.X = -1;
								tree.Invalidate(true);
								return;
							}
						}
						
						// GetNodeCount(false) counts only root nodes, so this is the index just
						// past the last root node.
						int lastPos = tree.GetNodeCount(false);
						tree.Nodes.Insert(lastPos, droppedMenuItem);					
						Console.WriteLine("Dropped node anyway");
					}

					// Shows the new node, then recomputes the hidden flags from its parent upward,
					// since the new node may be the first visible child of a hidden folder.
					droppedMenuItem.EnsureVisible();
					MyTreeNode2 nextparent = (MyTreeNode2) droppedMenuItem.Parent;
					checkHideOnAllLevels(nextparent);

				}
							
			}
			// X = -1 makes the next paint erase the indicator line.
			insertBetweenPos.X = -1;
			tree.Invalidate(true);
			
			
			if (isOwnDataProvider) 
			{
				draggedItem = null;
			}
		}

		/// <summary>
		/// Checks if two nodes matches goes way back to the desired end point.
		/// </summary>       
		private bool isOwnSubFolder(MyTreeNode2 subFolder, MyTreeNode2 parentFolder)
		{
			// Walks up from subFolder and returns true when parentFolder is a strict ancestor. For
			// the path A > B > C, isOwnSubFolder(C, A) checks B and then A and returns true. A
			// node is not its own subfolder.
			if (subFolder.Parent == null) 
			{
				return false;
			} 
			else if (subFolder.Parent == parentFolder)
			{
				return true;
			}
			return isOwnSubFolder((MyTreeNode2) subFolder.Parent, parentFolder);
		}
		
		/// <summary>
		/// Sets a starting effect from the last known Ctrl state; OnDragOver refines it on every
		/// move.
		/// </summary>
		private void OnDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (controlKeyIsPressed) 
			{
				e.Effect = DragDropEffects.Copy;		
			} 
			else 
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Leaving a tree schedules the erase of its indicator line.
		/// </summary>
		private void OnDragLeave(object sender, System.EventArgs e)
		{
			insertBetweenPos.X = -1;

			TreeView tree = (TreeView) sender;
			tree.Invalidate(true);
		}


		/// <summary>
		/// Runs on every pointer move during a drag. It decides which tree may paint an indicator,
		/// picks Copy or Move, and places the indicator line or selects the folder that would
		/// receive the drop.
		/// </summary>
		private void OnDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{						
			if (!(sender is TreeView)) 
			{
				return;
			}

			Point screenPos = new Point(e.X, e.Y);
			// Converted to the form's client coordinates to match the group and tree rectangles
			// built next.
			Point clientPos = this.PointToClient(screenPos);
			
			// Calculate the area for the treeview in the medication dialog.         
			Rectangle absPosABCTree = ABCTree.Parent.Bounds;
			// Each tree's rectangle in form coordinates is its group's position plus the tree's
			// offset inside the group. The ABC tree, for example, is (8 + 8, 8 + 24) = (16, 32),
			// sized 232 by 488. Only the tree containing the pointer gets PaintLines, so the
			// others stop drawing the indicator.
			Rectangle screenPosABCTree = new Rectangle(absPosABCTree.X + ABCTree.Bounds.X, ABCTree.Parent.Bounds.Y + 
				ABCTree.Bounds.Y, ABCTree.Width, ABCTree.Height);

			Rectangle absPosMiscTree = MiscTree.Parent.Bounds;
			Rectangle screenPosMiscTree = new Rectangle(absPosMiscTree.X + MiscTree.Bounds.X, MiscTree.Parent.Bounds.Y + 
				MiscTree.Bounds.Y, MiscTree.Width, MiscTree.Height);

			Rectangle absPosMedicTree = MedicTree.Parent.Bounds;
			Rectangle screenPosMedicTree = new Rectangle(absPosMedicTree.X + MedicTree.Bounds.X, MedicTree.Parent.Bounds.Y + 
				MedicTree.Bounds.Y, MedicTree.Width, MedicTree.Height);

			// Test if the current position is inside some of the trees.
			ABCTree.PaintLines = screenPosABCTree.Contains(clientPos);
			MiscTree.PaintLines = screenPosMiscTree.Contains(clientPos);
			MedicTree.PaintLines = screenPosMedicTree.Contains(clientPos);

			TreeViewWithPaint tree = (TreeViewWithPaint) sender;
			String xmlRepresentation = (String) e.Data.GetData(Type.GetType("ValdaVo.MyTreeNode2"));
			// Without the XML format the node stays empty, and its sender ID is compared as it is.
			MyTreeNode2 droppedItem = new MyTreeNode2();

			if (xmlRepresentation != null)
			{
				droppedItem.loadFromXml(xmlRepresentation);
			}

			// KeyState is a bitmask. Make sure we understand what we are looking for.
			// KeyState = 1 = Left mouse button pressed
			// KeyState = 2 = Right mouse button pressed
			// KeyState = 4 = Shift key pressed
			// KeyState = 8 = Control key pressed
			if ((e.KeyState & 8) == 8)
			{
				controlKeyIsPressed = true;
				shiftKeyIsPressed = false;
			} 
			else 
			{
				controlKeyIsPressed = false;
				if ((e.KeyState & 4) == 4)
				{
					shiftKeyIsPressed = true;
				} 
				else 
				{
					shiftKeyIsPressed = false;
				}
			}

			// A different form handle means the data came from another window, so the default
			// effect is Copy; inside this dialog the default is Move.
			if (droppedItem.getSenderID() != tree.Parent.Parent.Handle.ToString())
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
			else 
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
			
			// Modifier keys override that default: Ctrl gives Copy and Shift gives Move.
			if (controlKeyIsPressed) 
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			} 
			else if (shiftKeyIsPressed) 
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}

			// Calculate the position of the mouse relative to the tree under the mouse pointer.
			Point screenPoint = new Point(e.X, e.Y);
			// Node lookup needs coordinates relative to the tree under the pointer, not the form.
			Point clientPoint = tree.PointToClient(screenPoint);
			// Find the node under the mouse pointer on the tree.
			MyTreeNode2 dropNode = (MyTreeNode2) tree.GetNodeAt(clientPoint);
			MyTreeNode2 newSelected = null;

			// If the node is null, the drop operation will place the node at the last position 
			// in the tree and NOT inside any node.
			if (dropNode == null)
			{
				// Over empty space, the line goes under the last visible node, at the left edge of
				// the first root node. In an empty tree it stays at (0, 0).
				insertBetweenPos.X = 0;
				insertBetweenPos.Y = 0;
				if (tree.Nodes.Count > 0)
				{
					insertBetweenPos.X = tree.Nodes[0].Bounds.Left;
					insertBetweenPos.Y = getLastDisplayedNode(tree).Bounds.Bottom;
				}
			} 
			else if (dropNode != draggedItem) 
			{
				// Nothing is placed while hovering over the dragged node itself, so the previous
				// indicator position remains.
				InsertPosition pos = this.getInsertPosition(dropNode, clientPoint.Y);
				switch(pos)
				{
					case InsertPosition.INSERT_BEFORE:
						insertBetweenPos.Y = dropNode.Bounds.Top;
						insertBetweenPos.X = dropNode.Bounds.Left;
						break;
					case InsertPosition.INSERT_AFTER:
						insertBetweenPos.Y = dropNode.Bounds.Bottom;
						insertBetweenPos.X = dropNode.Bounds.Left;
						break;
					case InsertPosition.INSERT_IN:

						// Dropping into a folder is shown by selecting the folder rather than by a
						// line; OnTreePaint draws no line while a node is selected.
						if (dropNode.IsFolder)
						{
							newSelected = dropNode;
						}
						break;
				}
			}

			// Clears the selection in every case except the into-folder case, which keeps the line
			// and the highlight from showing together.
			tree.SelectedNode = newSelected;
			tree.Invalidate(true);
		}
		
		/// <summary>
		/// Finds the bottom-most node on screen by starting at the last root node. It needs at
		/// least one root node, which OnDragOver checks first.
		/// </summary>
		private TreeNode getLastDisplayedNode(TreeView _tree)
		{
			return getLastDisplayedNodeRecursive(_tree.Nodes[_tree.Nodes.Count - 1]);
		}
		
		/// <summary>
		/// Goes down through the last child while the node is expanded and has children; a
		/// collapsed folder is itself the last visible node.
		/// </summary>
		private TreeNode getLastDisplayedNodeRecursive(TreeNode _node)
		{
			if ((_node.Nodes.Count == 0) || !_node.IsExpanded)
			{
				return _node;
			}
			else
			{
				return getLastDisplayedNodeRecursive(_node.Nodes[_node.Nodes.Count - 1]);
			}
		}
		
		/// <summary>
		/// Draws the drop indicator only during a drag from this dialog and only on the tree that
		/// has PaintLines. A black line marks the insert point, or the background colour erases it
		/// after X was set below 0. A dotted rectangle marks the dragged node while it is on
		/// screen.
		/// </summary>
		private void OnTreePaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			TreeViewWithPaint sendingTree = (TreeViewWithPaint) sender;

			if (!sendingTree.PaintLines) 
			{
				return;
			}

			if (draggedItem != null)
			{
				// A Y below 0 means no indicator is pending.
				if (insertBetweenPos.Y >= 0)
				{
					Pen drawPen;
					float lineY = (float) insertBetweenPos.Y;
					// Erase mode: the line is drawn once in the background colour, then X is reset
					// to 0 and Y to -1 so later paints draw nothing until OnDragOver sets a new
					// position.
					if (insertBetweenPos.X < 0)
					{
						drawPen = new Pen(sendingTree.BackColor, 1);

						insertBetweenPos.X = 0;
						insertBetweenPos.Y = -1;
					} 
					else 
					{
						drawPen = new Pen(Color.Black, 1);
					}

					float lineStart = insertBetweenPos.X;
					float lineStop = sendingTree.Bounds.Width;

					// Draw indicator line
					if (sendingTree.SelectedNode == null)
					{
						// The line is drawn only when no folder is selected as the drop target.
						e.Graphics.DrawLine(drawPen, lineStart, lineY, lineStop, lineY);
					} 

					// Looking up the node a few pixels inside the dragged node's top-left corner
					// tells whether that node is shown in this tree at its bounds; only then is
					// the dotted box drawn.
					MyTreeNode2 node = (MyTreeNode2) sendingTree.GetNodeAt(new Point(draggedItem.Bounds.Left + 2, draggedItem.Bounds.Top + 2));

					if (node == draggedItem) 
					{
						drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						e.Graphics.DrawRectangle(drawPen, draggedItem.Bounds);
					}
				}
			}
		}

		/// <summary>
		/// Checks the position of the mouse pointer (y coordinate) against the position of the dropNode that the mouse 
		/// pointer is resting on and returns the position insert the node. Positions are:
		/// 1. INSERT_BEFORE : Directly before the dropNode
		/// 2. INSERT_IN : Inside the dropNode
		/// 3. INSERT_AFTER : Directly after the dropNode
		/// </summary>
		private InsertPosition getInsertPosition(MyTreeNode2 dropNode, int y)
		{
			// The row is split into quarters using padding = Height / 4. For a row from 100 to
			// 116, padding is 4. On a folder, y strictly between 104 and 112 means INSERT_IN, and
			// on an expanded folder y from 112 to 116 also means INSERT_IN, because the next row
			// is its first child. Otherwise y below 108 means INSERT_BEFORE and the rest means
			// INSERT_AFTER. A y above 116 or below 100 gives OUTSIDE.
			int padding;

			padding = dropNode.Bounds.Height/4;
			
			if ((dropNode.Bounds.Top > y) || (dropNode.Bounds.Bottom < y))
			{
				return InsertPosition.OUTSIDE;
			}
			
			if (dropNode.IsFolder)
			{
				if ((dropNode.Bounds.Top + padding < y) && (dropNode.Bounds.Bottom - padding > y))
				{
					return InsertPosition.INSERT_IN;
				}
				if (dropNode.IsExpanded && (dropNode.Bounds.Bottom - padding <= y))
				{
					return InsertPosition.INSERT_IN;
				}
			}
			
			if ((dropNode.Bounds.Top + (2 * padding)) > y)
			{
				return InsertPosition.INSERT_BEFORE;
			}
			return InsertPosition.INSERT_AFTER;
		}
       
		/// <summary>
		/// Records the tree and the node under the click, or null over empty space. Context menu
		/// handlers depend on this running before the popup opens.
		/// </summary>
		private void TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!(sender is TreeView)) 
			{
				return;
			}
			
			// save the node where the contextmenu event actually happened and for knowing which tree that was selected.
			contextTree = (TreeView) sender;
			contextNode = (MyTreeNode2) contextTree.GetNodeAt(e.X, e.Y);
		}

		/// <summary>
		/// Focus can move to a tree without a click. A node remembered from a different tree is
		/// dropped so menu actions do not reach across trees.
		/// </summary>
		private void TreeView_OnFocus(object sender, System.EventArgs e)
		{
			if (!(sender is TreeView)) 
			{
				return;
			}
			contextTree = (TreeView) sender;
			if (contextNode != null && contextNode.TreeView != contextTree)
			{
				contextNode = null;
			}
		}

		/// <summary>
		/// Insert and Delete call the menu handlers directly with null event args, so those
		/// handlers act on contextNode or the selected node of contextTree.
		/// </summary>
		private void TreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (wysiwygView) return;
			EventArgs empty = null;
			if (e.KeyCode == Keys.Insert)
			{
				treeView_AddEvent(sender, empty);
			} 
			else if (e.KeyCode == Keys.Delete)
			{
				treeView_Delete(sender, empty);
			} 
			else if (e.KeyCode == Keys.ControlKey) 
			{
				controlKeyIsPressed = true;
			} 
			else if (e.KeyCode == Keys.ShiftKey) 
			{
				shiftKeyIsPressed = true;
			}
		}
		
		/// <summary>
		/// Clears the modifier flags so a later drag does not inherit Ctrl or Shift.
		/// </summary>
		private void TreeView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ControlKey) 
			{
				controlKeyIsPressed = false;
			} 
			else if (e.KeyCode == Keys.ShiftKey) 
			{
				shiftKeyIsPressed = false;
			}
		}
       
		/// <summary>
		/// Adds a folder labelled with the translated default name and starts editing its label.
		/// With no clicked node, or a clicked event at root level, the folder goes at the end of
		/// the root. A clicked event inside a folder gets a sibling folder, and a clicked folder
		/// gets a child folder. Clicking a system event adds nothing.
		/// </summary>
		private void treeView_AddFolder(Object sender, System.EventArgs e)
		{
			MyTreeNode2 selectedNode = null;


			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}

			// newRoot is a field, so it is set here and cleared once used in the root branch
			// below.
			if (contextNode == null) 
			{
				newRoot = true;
			}

			selectedNode = contextNode;

			if (selectedNode != null && selectedNode.IsSystemEvent) 
			{
				return;
			}

			if (selectedNode != null && !selectedNode.IsFolder && selectedNode.Parent == null) 
			{
				newRoot = true;
			}

			// Sorting is switched off so the new node stays where it is inserted.
			contextTree.Sorted = false;
			MyTreeNode2 nextparent = null;
			
			if (selectedNode == null || newRoot)
			{
				newRoot = false;

				MyTreeNode2 newFolderNode = new MyTreeNode2(Params.resTranslate("treeNewFolder")); 
				int lastPos = contextTree.GetNodeCount(false);
				contextTree.Nodes.Insert(lastPos, newFolderNode);					
				newFolderNode.EnsureVisible();
				newFolderNode.BeginEdit();
				// IsFolder is set after BeginEdit starts; label editing ends asynchronously, so
				// the flag is in place before AfterLabelEdit runs.
				newFolderNode.IsFolder = true;
				nextparent = (MyTreeNode2)newFolderNode.Parent;

			} 
			
			else if (!selectedNode.IsFolder)
			{
				MyTreeNode2 newFolderNode = new MyTreeNode2(Params.resTranslate("treeNewFolder"));
				selectedNode.Parent.Nodes.Add(newFolderNode);
				newFolderNode.EnsureVisible();
				newFolderNode.BeginEdit();
				newFolderNode.IsFolder = true;
				nextparent = (MyTreeNode2)newFolderNode.Parent;

			} 
			else 
			{
				MyTreeNode2 newFolderNode = new MyTreeNode2(Params.resTranslate("treeNewFolder"));
				
				// In this branch selectedNode equals contextNode and is not null, so the child
				// folder is always added to the clicked folder.
				if (contextNode == null) 
				{
					contextTree.Nodes.Add(newFolderNode);
				} 
				else 
				{
					selectedNode.Nodes.Add(newFolderNode);
				}
				newFolderNode.EnsureVisible();
				newFolderNode.BeginEdit();
				newFolderNode.IsFolder = true;				
				nextparent = (MyTreeNode2)newFolderNode.Parent;
			}
			// The new folder has no children, so its parent chain is re-evaluated for hidden
			// state.
			checkHideOnAllLevels(nextparent);
		}
		
		
		/// <summary>
		/// Adds an event node and starts editing its label, using the same placement rules as
		/// treeView_AddFolder. Unlike that method, it falls back to the selected node when nothing
		/// was clicked, so the Insert key adds next to the selection.
		/// </summary>
		private void treeView_AddEvent(Object sender, System.EventArgs e)
		{
			MyTreeNode2 selectedNode = null;

			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}

			if (contextNode == null) 
			{
				newRoot = true;
			}

			// Here a null contextNode has already set newRoot, so the selected node fallback only
			// matters for the null check that follows.
			if (contextNode != null)
			{
				selectedNode = contextNode;
			} 
			else 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			}

			if (selectedNode == null)  
			{
				newRoot = true;
			}

			if (selectedNode != null && !selectedNode.IsFolder && selectedNode.Parent == null) 
			{
				newRoot = true;
			}

			// Sorting is switched off so the insert position holds.
			contextTree.Sorted = false;
			
			if (selectedNode == null || newRoot)
			{
				newRoot = false;

				MyTreeNode2 newEventNode = new MyTreeNode2(Params.resTranslate("treeNewEvent")); 
				int lastPos = contextTree.GetNodeCount(false);
				contextTree.Nodes.Insert(lastPos, newEventNode);
				newEventNode.EnsureVisible();
				newEventNode.BeginEdit();
			} 
			else
			{
				// checking that parent really is a folder
				if (selectedNode.IsSystemEvent)
				{
					return;
				}
				if (!selectedNode.IsFolder)
				{
					MyTreeNode2 newEventNode = new MyTreeNode2(Params.resTranslate("treeNewEvent"));
					selectedNode.Parent.Nodes.Add(newEventNode);
					newEventNode.EnsureVisible();
					newEventNode.BeginEdit();
				} 
				else 
				{
					MyTreeNode2 newEventNode = new MyTreeNode2(Params.resTranslate("treeNewEvent"));
					selectedNode.Nodes.Add(newEventNode);
					// A folder that gets a new visible child is un-hidden directly; the ancestors
					// are updated below.
					selectedNode.IsHidden = false;
					newEventNode.EnsureVisible();
					newEventNode.BeginEdit();
				}				
			}

			// updating parent nodes.
			if (selectedNode != null)
			{
				// Starts the hidden-state update from the selected node's parent. That node's own
				// flag was set directly above when it was a folder.
				MyTreeNode2 nextparent = (MyTreeNode2) selectedNode.Parent;
				checkHideOnAllLevels(nextparent);
			}
		}


		/// <summary>
		/// Hides one non-system node, then recomputes each ancestor's hidden flag from its
		/// children.
		/// </summary>
		private void treeView_Hide(object sender, EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
	
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			if (contextNode == null) 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			} 
			else 
			{
				selectedNode =  contextNode;
			}

			// A systemevent cannot be hidden.
			if (selectedNode != null && !selectedNode.IsHidden && !selectedNode.IsSystemEvent) 
			{
				selectedNode.IsHidden = true;
			}
			// Ancestors are re-evaluated even when nothing changed, which is harmless because the
			// result is then the same.
			MyTreeNode2 nextparent = (MyTreeNode2) selectedNode.Parent;
			checkHideOnAllLevels(nextparent);
		}


		/// <summary>
		/// Hides every non-system node in the current tree, at all depths.
		/// </summary>
		private void treeView_HideAll(object sender, EventArgs e)
		{
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			TreeNodeCollection allNodes = contextTree.Nodes;
			hideAll(allNodes);
		}


		/// <summary>
		/// Hides the chosen node (unless it is a system event) and all its descendants, then
		/// updates its ancestors.
		/// </summary>
		private void treeView_HideAllInFolder(object sender, EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			if (contextNode == null) 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			} 
			else 
			{
				selectedNode =  contextNode;
			}
			// System events keep their visibility, both here and in the recursive hideAll.
			if (!selectedNode.IsSystemEvent)
			{
				selectedNode.IsHidden = true;
			}

			TreeNodeCollection allNodes = selectedNode.Nodes;
			hideAll(allNodes);

			MyTreeNode2 nextparent = (MyTreeNode2) selectedNode.Parent;
			checkHideOnAllLevels(nextparent);
		}


		/// <summary>
		/// Un-hides one non-system node, then lets the ancestors follow.
		/// </summary>
		private void treeView_Unhide(object sender, EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
                        
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			if (contextNode == null) 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			} 
			else 
			{
				selectedNode =  contextNode;
			}

			// A systemevent cannot be hidden or unhidden.
			if (selectedNode != null && selectedNode.IsHidden && !selectedNode.IsSystemEvent) 
			{
				selectedNode.IsHidden = false;
			}
			MyTreeNode2 nextparent = (MyTreeNode2) selectedNode.Parent;
			checkHideOnAllLevels(nextparent);
		}


		/// <summary>
		/// Un-hides every non-system node in the current tree, at all depths.
		/// </summary>
		private void treeView_UnhideAll(object sender, EventArgs e)
		{
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			TreeNodeCollection allNodes = contextTree.Nodes;
			unhideAll(allNodes);
		}


		/// <summary>
		/// Mirrors treeView_HideAllInFolder: un-hides the node, its subtree and, through
		/// checkHideOnAllLevels, its ancestors.
		/// </summary>
		private void treeView_UnhideAllInFolder(object sender, EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			if (contextNode == null) 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			} 
			else 
			{
				selectedNode =  contextNode;
			}
			if (!selectedNode.IsSystemEvent)
			{
				selectedNode.IsHidden = false;
			}

			TreeNodeCollection allNodes = selectedNode.Nodes;
			unhideAll(allNodes);

			MyTreeNode2 nextparent = (MyTreeNode2) selectedNode.Parent;
			checkHideOnAllLevels(nextparent);
		}


		/// <summary>
		/// Deletes the clicked or selected node after a Yes/No confirmation, except when it or a
		/// descendant holds an event used in the scenario. In that case a message is shown and
		/// nothing is removed, even after Yes.
		/// </summary>
		private void treeView_Delete(Object sender, System.EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			// Keeps the selection visible while the message boxes have focus, so the user sees
			// which node is meant; it is reset at the end.
			contextTree.HideSelection = false;

			if (contextNode != null) 
			{
				selectedNode = contextNode;
				contextTree.SelectedNode = selectedNode;
			} 
			else 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			}

			// If selectedNode still is null - return
			if (selectedNode == null) 
			{
				return;
			}


			// The confirmation comes first, so the in-scenario notice below also appears after a
			// No answer.
			bool doDelete = false;

			if (selectedNode.IsFolder) 
			{
				String headline = Params.resTranslate("confirmDeleteItem");
				String message = Params.resTranslate("deleteFolderQuestion");
				DialogResult result1 = MessageBox.Show(message, headline, MessageBoxButtons.YesNo);
				if (result1 == DialogResult.Yes)
				{
					doDelete = true;
				}
			} 
			else 
			{
				String headline = Params.resTranslate("confirmDeleteItem");
				String message = Params.resTranslate("deleteEventQuestion");
				DialogResult result1 = MessageBox.Show(this, message, headline, MessageBoxButtons.YesNo);
				if (result1 == DialogResult.Yes)
				{
					doDelete = true;
				}
			}

			// Checked after the question, and it overrides the answer.
			bool useInScenario = checkUsedInScenario(contextTree, selectedNode);
			if (useInScenario)
			{
				doDelete = false;
				String title = Params.resTranslate("Delete Item");
				String message = Params.resTranslate("Cannot delete item.\nThe item contains an event that is beeing used in the current scenario.");
				MessageBox.Show(message, title, MessageBoxButtons.OK);
			}

			// Remove folder or event
			if (doDelete)
			{
				// Parent is saved before removal so the hidden state of the remaining siblings'
				// ancestors can be updated.
				MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;

				selectedNode.Remove();
				checkHideOnAllLevels(nextparent);
				
				// make sure no old nodes is stored.
				contextNode = null;
			}

			// Restores the default of hiding the selection when the tree loses focus.
			contextTree.HideSelection = true;

		}


		/// <summary>
		/// Depth-first pass over the whole subtree. System events keep their flag, but their
		/// children are still visited.
		/// </summary>
		private void unhideAll(TreeNodeCollection nodes)
		{
			foreach(MyTreeNode2 node in nodes)
			{
				if (!node.IsSystemEvent)
				{
					node.IsHidden = false;
				}
				unhideAll(node.Nodes);
			}
		}

		/// <summary>
		/// Same walk as unhideAll, setting IsHidden instead.
		/// </summary>
		private void hideAll(TreeNodeCollection nodes)
		{
			foreach(MyTreeNode2 node in nodes)
			{
				if (!node.IsSystemEvent)
				{
					node.IsHidden = true;
				}
				hideAll(node.Nodes);
			}
		}

		/// <summary>
		/// True when no node in the collection is un-hidden. An empty collection gives true, so a
		/// folder with no children is marked hidden by checkHideOnAllLevels.
		/// </summary>
		private bool allHidden(TreeNodeCollection nodes)
		{
			bool allParentsHidden = true;
			foreach(MyTreeNode2 node in nodes)
			{
				if (!node.IsHidden)
				{
					allParentsHidden = false;
				}
			}
			return allParentsHidden;
		}


		/// <summary>
		/// Walks from the given node to the root. Each ancestor becomes hidden when all its direct
		/// children are hidden, and visible otherwise. For example, hiding the last visible event
		/// in folder B inside folder A hides B, and then A too if all of A's other children are
		/// hidden. A null start does nothing.
		/// </summary>
		private void checkHideOnAllLevels(MyTreeNode2 nextparent)
		{
			bool noMoreParents = true;
			if (nextparent == null)
			{
				noMoreParents = false;
			}

			TreeNodeCollection parentNodes = null;
			
			while (noMoreParents)
			{
				parentNodes = nextparent.Nodes;
				if (parentNodes == null)
				{
					return;
				}
				if (allHidden(parentNodes)) 
				{
					nextparent.IsHidden = true;
				} 
				else 
				{
					nextparent.IsHidden = false;
				}
				nextparent = (MyTreeNode2) nextparent.Parent;
				if (nextparent == null)
				{
					return;
				}
			}
		}
		
		/// <summary>
		/// Replaces the current tree with a menu file chosen by the user. The file dialog's title
		/// and filter follow the tree type, and the replacement needs a Yes confirmation.
		/// </summary>
		private void treeView_LoadMenu(object sender, EventArgs e)
		{
            OpenFileDialog treeFromFile = new OpenFileDialog();

			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}

			// For translation purposes 
			if (contextTree == ABCTree)
			{
				treeFromFile.Title = Params.resTranslate("LoadABCEventMenuText");
				treeFromFile.Filter = Params.resTranslate("ABC event menu") + " (abc.xml)|abc.xml|" +
					Params.resTranslate("All menu files") + " (*.xml)|*.xml";
			} 
			else if (contextTree == MiscTree)
			{
				treeFromFile.Title = Params.resTranslate("LoadMiscEventMenuText");
				treeFromFile.Filter = Params.resTranslate("Miscellaneous event menu") + " (misc.xml)|misc.xml|" +
					Params.resTranslate("All menu files") + " (*.xml)|*.xml";
			} 
			else if (contextTree == MedicTree)
			{
				treeFromFile.Title = Params.resTranslate("LoadMedicEventMenuText");
				treeFromFile.Filter = Params.resTranslate("Medication event menu") + " (medic.xml)|medic.xml|" +
					Params.resTranslate("All menu files") + " (*.xml)|*.xml";
			} 

			
			
			// Make sure you start in the temp directory. For the user it might seem that the "default" menu
			// always is opened..
			if (loadMenuInitialFolder == "")
			{
				// The part of the default ABC path up to and including the last directory
				// separator; for "menus" + separator + "abc.xml" this gives "menus" + separator.
				// Without a separator the result is empty, so it is worked out again next time.
				loadMenuInitialFolder = Params.MENU_FILE_ABC_FULLPATH.Substring(0,
					Params.MENU_FILE_ABC_FULLPATH.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			}

			treeFromFile.InitialDirectory = loadMenuInitialFolder;		
			treeFromFile.RestoreDirectory = true;
			DialogResult result = treeFromFile.ShowDialog();
			
			if (DialogResult.OK == result) 
			{
				String fileName = treeFromFile.FileName;
				// Remembers the chosen file's folder for the next load in this dialog.
				loadMenuInitialFolder = 
					fileName.Substring(0, fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);

				if (!File.Exists(fileName))
				{
					return;
				}
				String replaceMenuTitle = Params.resTranslate("replaceMenu");
				String replaceMenuQuestion = Params.resTranslate("loadMenuQuestion");
				DialogResult result1 = MessageBox.Show(this, replaceMenuQuestion, replaceMenuTitle, MessageBoxButtons.YesNo);
				if (result1 == DialogResult.Yes)
				{
					TreeViewUtils utils = new TreeViewUtils();

					// The tree is cleared first, and loadTree then fills it from the chosen file
					// with the matching menu type.
					contextTree.Nodes.Clear();
					
					if (contextTree == ABCTree)
					{
						utils.loadTree(ABCTree, fileName, TreeViewUtils.ABCMenuType);
					} 
					else if (contextTree == MiscTree) 
					{
						utils.loadTree(MiscTree, fileName, TreeViewUtils.MiscMenuType);
					}
					else if (contextTree == MedicTree) 
					{
						utils.loadTree(MedicTree, fileName, TreeViewUtils.MedicMenuType);
					}
					contextTree.Invalidate();
				}
			}
			
		}

		/// <summary>
		/// Starts label editing on the clicked or selected node, unless it or a descendant holds an
		/// event used in the scenario.
		/// </summary>
		private void treeView_Rename(object sender, System.EventArgs e)
		{
			MyTreeNode2 selectedNode = null;
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}

			if (contextNode != null) 
			{
				selectedNode = contextNode;
			} 
			else 
			{
				selectedNode = (MyTreeNode2) contextTree.SelectedNode;
			}

			if (selectedNode != null) 
			{
				bool useInScenario = checkUsedInScenario(contextTree, selectedNode);
				if (useInScenario)
				{
					String title = Params.resTranslate("Rename Item");
					String message = Params.resTranslate("Cannot rename item.\nThe item contains an event that is beeing used in the current scenario.");
					MessageBox.Show(message, title, MessageBoxButtons.OK);
					return;
				}
				selectedNode.BeginEdit();
			}
		}


		/// <summary>
		/// Validates a finished label edit against the node's siblings. Blank names, names with
		/// characters from illegalCharInEventName, and names already used by a non-system sibling
		/// are rejected: the edit is cancelled, a message is shown and editing is reopened. An
		/// accepted name is left to the default handling, which stores e.Label.
		/// </summary>
		private void treeView_AfterLabelEdit(Object sender, System.Windows.Forms.NodeLabelEditEventArgs  e)
		{
            // Reopening the edit after an error can produce another AfterLabelEdit almost at once.
            // Any call within 500 ms of a rejection is cancelled and reopened without checks or
            // messages.
            if (DateTime.Now - latestAfterLabelEditCall < TimeSpan.FromMilliseconds(500))
            {
                e.CancelEdit = true;
                e.Node.BeginEdit();
                return;
            }
			String nodeName = "";
			int nameLength = 0;
			
			// Saving the collection containing the node and all it's surrounding siblings. 
			TreeNodeCollection rootNodes = null;
			// Siblings come from the node's parent. A root node falls back to the parent of the
			// tree's selected node, or else to the tree's root collection.
			if (e.Node.Parent != null) 
			{
				rootNodes = e.Node.Parent.Nodes;
			} 
			else if (contextTree.SelectedNode != null && contextTree.SelectedNode.Parent != null) 
			{
				rootNodes = contextTree.SelectedNode.Parent.Nodes;
			} 
			else 
			{
				rootNodes = contextTree.Nodes;
			}

			if (rootNodes == null) 
			{
				return;
			}
			
			// Saving the first empty name. Should a second one apear it won't be saved.
			if (e.Label == null) 
			{
				// A null Label means the text was not changed, so the current text is validated.
				nodeName = e.Node.Text;
				nameLength = e.Node.Text.Length;
			}
			else
			{
				nodeName = e.Label;
				nameLength = e.Label.Length;
			}

			// A two step operation. First check if the name is not empty and then save it.
			if (nodeName != null)
			{
				if (nameLength > 0)
				{
					// Check for illegal characters in nodeName before adding it to the tree
					if (nodeName.IndexOfAny(illegalCharInEventName)  >= 0)
					{
						// Builds a quoted, comma-separated list of the forbidden characters. With
						// the single entry ';' the result is a quote, ';' and a quote.
						String illegalCharString = "\"";
						foreach (char ch in illegalCharInEventName)
						{
							illegalCharString = illegalCharString + ch + ",";
						}
						illegalCharString = illegalCharString.Remove(illegalCharString.LastIndexOf(','),1) + "\"";

						e.CancelEdit = true;

						MessageBox.Show(this, Params.resTranslate("illegalChar") + "\r\n\r\n" +
							Params.resTranslate("Name") + ": " + nodeName + "\r\n" +
							Params.resTranslate("Illegal character(s)") + ": " + illegalCharString,
							Params.resTranslate("Error"),MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Node.BeginEdit();
						latestAfterLabelEditCall = System.DateTime.Now;
						return;	
					}

					// Check if the name already exists on the level.
					foreach(MyTreeNode2 tmpNode in rootNodes)
					{
						// System events have names that may exist several times
						if (!(tmpNode.IsSystemEvent) && tmpNode != e.Node && tmpNode.Text == nodeName)
						{
							// Only non-system siblings other than the edited node count as
							// duplicates, so system events may share names.
							String nameError = Params.resTranslate("nameError");
							String nameExist = Params.resTranslate("nameExistsMessage");
							nameExist = nameExist.Replace("\\n", Environment.NewLine);
							e.CancelEdit = true;
							MessageBox.Show(this, nameExist, nameError);

							e.Node.BeginEdit();
                            latestAfterLabelEditCall = System.DateTime.Now;
							return;
						}
					}
					// Passed the accepted name with this form as owner; the edit is not cancelled
					// afterwards.
					extraUtil.isAscii(nodeName, this, true);
					return;
				} 
				else 
				{
					// if the name is already a ´null string.
					// ask for correct input. And abort rename.
					String nameError = Params.resTranslate("nameError");
					String noName = Params.resTranslate("blankNameMessage");
					noName = noName.Replace("\\n", Environment.NewLine);
					e.CancelEdit = true;
					MessageBox.Show(this, noName, nameError);
					e.Node.BeginEdit();
                    latestAfterLabelEditCall = System.DateTime.Now;
					return;
				}
			}
		}
		
		// Spend quite some time debugging why MedicTree.Sort() method didn't sort the view when called from this
		// method. Research shows the workaround is, as found in the example at Microsoft, to toggle the Sorted property of the tree.
		private void treeView_Sort(object sender, System.EventArgs e)
		{
			newRoot = false;
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}
			// Ends with Sorted false, so later inserts in this tree are not re-sorted
			// automatically.
			contextTree.Sorted = false;
			contextTree.Sorted = true;
			contextTree.Sorted = false;
		}

		/// <summary>
		/// Replaces the current tree with its session temp file, which holds the menu as merged at
		/// start-up or as last written by OnOKExit, after a Yes/No confirmation.
		/// </summary>
		private void treeView_RestoreDefault(object sender, System.EventArgs e)
		{
			// In case no treeView has the focus, return.
			if (contextTree == null) 
			{
				return;
			}

			contextTree.HideSelection = false;

			String restoreDefaultTitle = Params.resTranslate("restoreDefault");
			String restoreDefaultQuestion = Params.resTranslate("replaceMenuQuestion");
			DialogResult result1 = MessageBox.Show(this, restoreDefaultQuestion, restoreDefaultTitle, MessageBoxButtons.YesNo);
			if (result1 == DialogResult.Yes)
			{
				TreeViewUtils utils = new TreeViewUtils();

				contextTree.Nodes.Clear();
					
				if (contextTree == ABCTree)
				{
					utils.loadTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);
				} 
				else if (contextTree == MiscTree) 
				{
					utils.loadTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);
				}
				else if (contextTree == MedicTree) 
				{
					utils.loadTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
				}
				contextTree.Invalidate();
			}

			contextTree.HideSelection = true;
		}


		/// <summary>
		/// Enables all items, then narrows them by the clicked node. Empty space allows only
		/// adding, hide-all, unhide-all, sort and restore. A node with children allows the
		/// in-folder hide/unhide but not the single ones. A leaf allows only hide or unhide,
		/// whichever matches its state. A system event allows only sort and restore. MILoadMenu is
		/// never changed here.
		/// </summary>
		private void OnPopup(object sender, System.EventArgs e)
		{
			MIAddFolder.Enabled = true;
			MIAddEvent.Enabled = true;
			MIHide.Enabled = true;
			MIHideAll.Enabled = true;
			MIHideAllInFolder.Enabled = true;
			MIUnhide.Enabled = true;
			MIUnhideAll.Enabled = true;
			MIUnhideAllInFolder.Enabled = true;
			MIDelete.Enabled = true;
			MIRename.Enabled = true;
			MISort.Enabled = true;
			MIRestoreDefault.Enabled = true;

			// A click on empty space leaves contextNode null, so only tree-wide actions make
			// sense.
			if (contextNode == null) 
			{
				MIAddFolder.Enabled = true;
				MIAddEvent.Enabled = true;
				MIHide.Enabled = false;
				MIHideAll.Enabled = true;
				MIHideAllInFolder.Enabled = false;
				MIUnhide.Enabled = false;
				MIUnhideAll.Enabled = true;
				MIUnhideAllInFolder.Enabled = false;
				MIDelete.Enabled = false;
				MIRename.Enabled = false;
				MISort.Enabled = true;
				MIRestoreDefault.Enabled = true;
				return;
			}
			
			// FirstNode tells nodes with children from leaves; an empty folder is treated like a
			// leaf here.
			if (contextNode.FirstNode != null)
			{
				MIHideAllInFolder.Enabled = true;
				MIUnhideAllInFolder.Enabled = true;
				MIHide.Enabled = false;
				MIUnhide.Enabled = false;
			}
			else
			{
				MIHideAllInFolder.Enabled = false;
				MIUnhideAllInFolder.Enabled = false;
				if (contextNode.IsHidden)
				{
					MIHide.Enabled = false;
					MIUnhide.Enabled = true;
				}
				else
				{
					MIUnhide.Enabled = false;
					MIHide.Enabled = true;
				}
			}
			
			// System events can only be accessed via the Sort context menu.
			if (contextNode.IsSystemEvent)
			{
				// These settings override the previous ones for system events.
				MIAddFolder.Enabled = false;
				MIAddEvent.Enabled = false;
				MIHide.Enabled = false;
				MIHideAll.Enabled = false;
				MIHideAllInFolder.Enabled = false;
				MIUnhide.Enabled = false;
				MIUnhideAll.Enabled = false;
				MIUnhideAllInFolder.Enabled = false;
				MIDelete.Enabled = false;
				MIRename.Enabled = false;
				MISort.Enabled = true;
				MIRestoreDefault.Enabled = true;
			}

		}

		// Method for outside call. (used from ScenEdit.cs when it's time to translate the program)
		public void saveAndClose () 
		{
			OnOKExit(null,null);
		}


		/// <summary>
		/// Writes all three trees to their session temp files, creating the file names first if
		/// none were set at start-up, then closes with DialogResult OK. The caller reads the temp
		/// files by the names stored in Params.
		/// </summary>
		private void OnOKExit(object sender, System.EventArgs e)
		{
			TreeViewUtils utils = new TreeViewUtils();
			String fileIndex = Params.GetTempNumber();
			// This construction makes it possible for the application work without the LoadPath param.
			if(Params.loadedABCMenuFile.Equals(""))
			{
				Params.loadedABCMenuFile = fileIndex + "abc.xml";
			}
			utils.saveTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);

			// This construction makes it possible for the application work without the LoadPath param.
			if(Params.loadedMiscMenuFile.Equals(""))
			{
				Params.loadedMiscMenuFile = fileIndex + "misc.xml";
			}
			utils.saveTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);

			// This construction makes it possible for the application work without the LoadPath param.
			if(Params.loadedMedicMenuFile.Equals(""))
			{
				Params.loadedMedicMenuFile = fileIndex + "medic.xml";
			}
			utils.saveTree(MedicTree, (Params.GetTempURL() + Params.loadedMedicMenuFile), TreeViewUtils.MedicMenuType);
			
			// The result is set before Close so the caller of ShowDialog sees OK.
			DialogResult = DialogResult.OK;
			Close();
			this.Dispose();
		}

		/// <summary>
		/// Asks for confirmation, then overwrites the three default menu files with the current
		/// trees; Cancel leaves everything unchanged.
		/// </summary>
		private void SaveAsDefaultButton_Click(object sender, EventArgs e)
		{
			bool saveOk = false;
			String saveAsDefaultTitle = Params.resTranslate("saveAsDefaultMenu");
			String saveAsDefaultMsg = Params.resTranslate("setDefaultEventMenusMessage");
			DialogResult result = MessageBox.Show(saveAsDefaultMsg, saveAsDefaultTitle, MessageBoxButtons.OKCancel);
			if (result == DialogResult.Cancel)
			{
				return;
			}
			saveOk = true;
			TreeViewUtils utils = new TreeViewUtils();
			if (saveOk)
			{
				utils.saveTree(ABCTree, Params.MENU_FILE_ABC_FULLPATH, TreeViewUtils.ABCMenuType);
				utils.saveTree(MiscTree, Params.MENU_FILE_MISC_FULLPATH, TreeViewUtils.MiscMenuType);
				utils.saveTree(MedicTree,Params.MENU_FILE_MEDIC_FULLPATH,  TreeViewUtils.MedicMenuType);
			}
			
			return;
		}


		/// <summary>
		/// Opens the menu help file found under the application base path; the designer keeps this
		/// button hidden.
		/// </summary>
		private void OnHelpClick(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, Params.CodeBase + Params.HELP_PATH_MENU);
		}


		/// <summary>
		/// Closes without saving, so the temp files keep their earlier content.
		/// </summary>
		private void OnCancelClicked(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
			this.Dispose();
		}

		private void OnDoseCheckChanged(object sender, System.EventArgs e)
		{
		}

		private void OnDoseSetButtonClicked(object sender, System.EventArgs e)
		{
		}

		private void onStepChanged(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Toggles a preview that shows the menus without their hidden nodes. On entry it saves the
		/// trees to temp files, prunes hidden nodes and locks editing, dragging and the context
		/// menu, and disables saving and cancelling so a pruned tree cannot be saved. On exit it
		/// reloads the saved trees and unlocks everything.
		/// </summary>
		private void wysiwygButton_Click(object sender, System.EventArgs e)
		{
			wysiwygView = !wysiwygView;
			if(wysiwygView)
			{
				saveTempFiles();
				wysiwygButton.Text = Params.resTranslate("NormalViewButton");
				OKButton.Enabled = false;
				theCancelButton.Enabled = false;
				SaveAsDefaultButton.Enabled = false;

				// Pruning changes the trees themselves; only the files written by saveTempFiles
				// keep the full menus.
				removeHiddenNodes(ABCTree.Nodes);
				ABCTree.AllowDrop = false;
				ABCTree.LabelEdit = false;
				ABCTree.ContextMenu = null;

				removeHiddenNodes(MiscTree.Nodes);
				MiscTree.AllowDrop = false;
				MiscTree.LabelEdit = false;
				MiscTree.ContextMenu = null;

				removeHiddenNodes(MedicTree.Nodes);
				MedicTree.AllowDrop = false;
				MedicTree.LabelEdit = false;
				MedicTree.ContextMenu = null;
			}
			else
			{
				// Reloading from the preview snapshots brings back the hidden nodes and the exact
				// pre-preview state.
				restoreTempFiles();
				wysiwygButton.Text = Params.resTranslate("WYSIWYGViewButton");
				OKButton.Enabled = true;
				theCancelButton.Enabled = true;
				SaveAsDefaultButton.Enabled = true;

				ABCTree.AllowDrop = true;
				ABCTree.LabelEdit = true;
				ABCTree.ContextMenu = popup;

				MiscTree.AllowDrop = true;
				MiscTree.LabelEdit = true;
				MiscTree.ContextMenu = popup;

				MedicTree.AllowDrop = true;
				MedicTree.LabelEdit = true;
				MedicTree.ContextMenu = popup;
			}
		}

		/// <summary>
		/// Removes hidden nodes at every depth; a hidden folder goes with its whole subtree, and
		/// only visible folders are searched further.
		/// </summary>
		private void removeHiddenNodes(TreeNodeCollection nodes)
		{
			for(int i = 0;i < nodes.Count;i++)
			{
				if(((MyTreeNode2)nodes[i]).IsHidden)
				{
					nodes.RemoveAt(i);
					// Stepping back after RemoveAt makes the next node, which has moved into index
					// i, get checked. With [hidden, hidden, visible], both hidden nodes are
					// removed at index 0 and the visible one remains.
					i--;
				}
				else if(((MyTreeNode2)nodes[i]).IsFolder)
				{
					removeHiddenNodes(nodes[i].Nodes);
				}
			}
		}

		/// <summary>
		/// Snapshots all three trees under fixed names in the temp folder; restoreTempFiles reads
		/// them back.
		/// </summary>
		private void saveTempFiles()
		{
			TreeViewUtils utils = new TreeViewUtils();
			utils.saveTree(ABCTree, Params.GetTempURL() + "___abc.xml", TreeViewUtils.ABCMenuType);
			utils.saveTree(MiscTree, Params.GetTempURL() + "___misc.xml", TreeViewUtils.MiscMenuType);
			utils.saveTree(MedicTree, (Params.GetTempURL() + "___medic.xml"), TreeViewUtils.MedicMenuType);
		}

		/// <summary>
		/// Clears each tree, reloads it from its snapshot and deletes the snapshot file, so it must
		/// follow a saveTempFiles call.
		/// </summary>
		private void restoreTempFiles()
		{
			TreeViewUtils utils = new TreeViewUtils();
			ABCTree.Nodes.Clear();
			utils.loadTree(ABCTree, Params.GetTempURL() + "___abc.xml", TreeViewUtils.ABCMenuType);
			File.Delete(Params.GetTempURL() + "___abc.xml");

			MiscTree.Nodes.Clear();
			utils.loadTree(MiscTree,Params.GetTempURL() + "___misc.xml", TreeViewUtils.MiscMenuType);
			File.Delete(Params.GetTempURL() + "___misc.xml");

			MedicTree.Nodes.Clear();
			utils.loadTree(MedicTree,(Params.GetTempURL() + "___medic.xml"), TreeViewUtils.MedicMenuType);
			File.Delete(Params.GetTempURL() + "___medic.xml");
		}

		/// <summary>
		/// After confirmation, reloads all three trees from the default menu files. No
		/// addUserEventsToXMLTree merge happens here, unlike at start-up.
		/// </summary>
		private void LoadDefaultMenuButton_Click(object sender, EventArgs e)
		{
			String loadDefaultMenuTitle = Params.resTranslate("loadDefaultMenu");
			String loadDefaultMenuQuestion = Params.resTranslate("loadDefaultMenuQuestion");
			DialogResult result1 = MessageBox.Show(this,loadDefaultMenuQuestion, loadDefaultMenuTitle, MessageBoxButtons.YesNo);
			if (result1 == DialogResult.Yes)
			{
				TreeViewUtils utils = new TreeViewUtils();
				
				this.ABCTree.Nodes.Clear();
				utils.loadTree(this.ABCTree, ( Params.MENU_FILE_ABC_FULLPATH), TreeViewUtils.ABCMenuType);
				
				this.MiscTree.Nodes.Clear();
				utils.loadTree(this.MiscTree, (Params.MENU_FILE_MISC_FULLPATH), TreeViewUtils.MiscMenuType);
				
				this.MedicTree.Nodes.Clear();
				utils.loadTree(this.MedicTree, (Params.MENU_FILE_MEDIC_FULLPATH), TreeViewUtils.MedicMenuType);

			}
		}
	}
}
