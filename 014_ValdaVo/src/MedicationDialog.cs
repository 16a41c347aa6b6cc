/*
 * Provides a dialog for editing three event menus, each shown as a tree of folders and events that
 * the user rearranges by drag and drop, a shared right-click menu and in-place renaming. On
 * opening, the scenario's user events and a source menu file go to a helper that writes a working
 * XML copy in the temp folder, and the trees load from those copies. Save writes the trees back to
 * the same copies, while Save as Default overwrites the default menu files. A drag carries a
 * node's XML, so the drop side always inserts a rebuilt node and the drag side removes the
 * original only when the drop reports Move. Shared fields hold the tree and node last clicked, the
 * dragged node and the insertion marker, and after edits each folder's hidden flag is recomputed
 * from its children.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using GraphicControls;

namespace ValdaVo
{
  /// <summary>
  /// Summary description for MedicationDialog.
  /// </summary>
  public class MedicationDialog : System.Windows.Forms.Form
  {
    private System.Windows.Forms.GroupBox ABCGroup;
    private System.Windows.Forms.GroupBox MiscGroup;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Trees that expose PaintLines; each sits inside a group box on the form, and several handlers
    /// rely on that two-level nesting through tree.Parent.Parent.
    /// </summary>
    private TreeViewWithPaint ABCTree;
    private TreeViewWithPaint MiscTree;
    private System.Windows.Forms.Button OKButton;
    private System.Windows.Forms.Button theCancelButton;
    private System.Windows.Forms.Button helpButton;
    private System.Windows.Forms.ImageList treeImages;

    /// <summary>
    /// Node being dragged out of this dialog, set in OnItemDrag for the blocking span of DoDragDrop
    /// and cleared afterwards; OnDragDrop treats null as a drop coming from another window, and
    /// OnTreePaint draws markers only while it is set.
    /// </summary>
    private MyTreeNode2 draggedItem = null;
    /// <summary>
    /// True when the dragged node is a system event, which limits the allowed effects to Copy for
    /// events and None for folders.
    /// </summary>
    private bool dragItemIsSystemEvent = false;
    /// <summary>
    /// Owning application; supplies the scenario name, refreshes the user events and holds the list
    /// checked by checkUsedInScenario.
    /// </summary>
    private ScenEdit MainApp;
    private System.Windows.Forms.GroupBox MedicationGroup;
    private TreeViewWithPaint MedicTree;
    private System.Windows.Forms.ContextMenu popup;
    #region Popup menu items
    private System.Windows.Forms.MenuItem MIAddFolder;
    private System.Windows.Forms.MenuItem MIAddEvent;
    private System.Windows.Forms.MenuItem MIHide;
    private System.Windows.Forms.MenuItem MIHideAll;
    private System.Windows.Forms.MenuItem MIHideAllInFolder;
    private System.Windows.Forms.MenuItem MIUnhide;
    private System.Windows.Forms.MenuItem MIUnhideAll;
    private System.Windows.Forms.MenuItem MIUnhideAllInFolder;
    private System.Windows.Forms.MenuItem MIDelete;
    private System.Windows.Forms.MenuItem MIRename;
    private System.Windows.Forms.MenuItem MISort;
    private System.Windows.Forms.MenuItem MILoadMenu;
    private System.Windows.Forms.MenuItem MIRestoreDefault;
    #endregion
    #region popup "listeners"
    private System.EventHandler AddFolderListener;
    private System.EventHandler AddEventListener;
    private System.EventHandler HideListener;
    private System.EventHandler HideAllListener;
    private System.EventHandler HideAllInFolderListener;
    private System.EventHandler UnhideListener;
    private System.EventHandler UnhideAllListener;
    private System.EventHandler UnhideAllInFolderListener;
    private System.EventHandler DeleteListener;
    private System.EventHandler RenameListener;
    private System.EventHandler SortListener;
    private System.EventHandler LoadMenuListener;
    private System.EventHandler RestoreDefaultListener;
    #endregion

    /// <summary>
    /// The constructor disables and hides this group and moves the bottom buttons up over its
    /// space.
    /// </summary>
    private System.Windows.Forms.GroupBox DrugDoseGroupBox;
    private System.Windows.Forms.NumericUpDown UpperBoundUpDown;

    private System.Windows.Forms.Label UpperBoundLimit;

    private System.Windows.Forms.Label unitLabel;
    private System.Windows.Forms.TextBox unitTextBox;
    private System.Windows.Forms.CheckBox doseCheckBox;
    private System.Windows.Forms.Button doseSetButton;
    private System.Windows.Forms.Label drugLabel;
    private System.Windows.Forms.Label stepLabel;
    private System.Windows.Forms.ComboBox stepComboBox;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button SaveAsDefaultButton;
    private System.Windows.Forms.Button wysiwygButton;
    private System.Windows.Forms.ToolTip toolTip2;
    private System.Windows.Forms.Button LoadDefaultMenuButton;
    /// <summary>
    /// Where a drop lands relative to the node under the cursor, as computed by getInsertPosition;
    /// OUTSIDE means the y coordinate lies outside the node's bounds.
    /// </summary>
    enum InsertPosition { INSERT_BEFORE, INSERT_IN, INSERT_AFTER, OUTSIDE };

    /// <summary>
    /// Insertion line position in tree client coordinates. X set to -1 asks OnTreePaint to erase
    /// the last line in the background color, after which it resets to X 0 and Y -1, and a negative
    /// Y stops all drawing.
    /// </summary>
    Point insertBetweenPos = new Point(0, 0);
    /// <summary>
    /// Modifier state tracked from key events and from drag KeyState; while dragging, Ctrl forces
    /// Copy and Shift forces Move.
    /// </summary>
    private bool controlKeyIsPressed = false;
    private bool shiftKeyIsPressed = false;

    /// <summary>
    /// Node under the cursor at the last mouse press, or null when the press hit empty space;
    /// context-menu actions use it first and fall back to the tree's selected node.
    /// </summary>
    private MyTreeNode2 contextNode = null;
    /// <summary>
    /// Tree that last got a mouse press or focus; every context-menu action returns early while it
    /// is null.
    /// </summary>
    private TreeView contextTree = null;
    /// <summary>
    /// Time of the last rejected label edit; AfterLabelEdit calls within 500 ms of it are cancelled
    /// and reopened instead of being validated.
    /// </summary>
    private DateTime latestAfterLabelEditCall = DateTime.Now;
    private string systemEventsText = "";
    /// <summary>
    /// Set by AddFolder and AddEvent when the new node must go at the root; each resets it before
    /// inserting, and Sort also clears it.
    /// </summary>
    private bool newRoot = false;

    /// <summary>
    /// Folder the Load Menu file dialog opens in; empty until first use, when it is taken from the
    /// default ABC menu's folder, and afterwards it follows the last chosen file.
    /// </summary>
    private string loadMenuInitialFolder = "";
    Hashtable buttonTable = new Hashtable();
    /// <summary>
    /// Set by OnDragDrop when a drop only reorders a node within its current folder; OnItemDrag
    /// reads it after DoDragDrop returns so such moves skip the used-in-scenario check.
    /// </summary>
    private bool moveWithinSameFolder = false;
    /// <summary>
    /// Characters refused in folder and event names by treeView_AfterLabelEdit.
    /// </summary>
    private char[] illegalCharInEventName = new char[] { ';' };

    /// <summary>
    /// True while the WYSIWYG preview is shown; the trees then hold a copy with hidden nodes
    /// removed, and dropping, renaming, keyboard actions and the context menu are off.
    /// </summary>
    private bool wysiwygView = false;


    /// <summary>
    /// InitializeCustomComponents must follow InitializeComponent because it uses the designer's
    /// trees, popup and buttons and loads the trees from the working files.
    /// </summary>
    public MedicationDialog(ScenEdit _ref)
    {
      MainApp = _ref;
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      InitializeCustomComponents();
      InitializeEventHandling();
      // Uses the icon resource of ScenEdit in place of this form's own.
      System.Resources.ResourceManager myResourceManager = new System.Resources.ResourceManager(typeof(ScenEdit));
      this.Icon = ((System.Drawing.Icon)(myResourceManager.GetObject("$this.Icon")));
      // Runs after InitializeCustomComponents has set the translated title, so the scenario name
      // is appended to that title in brackets.
      this.Text += "  [" + MainApp.labelScenarioName.Text + "]";

      // Shrinks the form to drop the hidden dose group and moves the bottom buttons to 8 pixels
      // below the tree groups: the ABC group spans y 8 to 528, so every button's top becomes 536.
      this.Height = 596;
      DrugDoseGroupBox.Enabled = false;
      DrugDoseGroupBox.Visible = false;
      int newButtonTop = ABCGroup.Bottom + 8;
      OKButton.Top = newButtonTop;
      theCancelButton.Top = newButtonTop;
      helpButton.Top = newButtonTop;
      SaveAsDefaultButton.Top = newButtonTop;
      LoadDefaultMenuButton.Top = newButtonTop;
      wysiwygButton.Top = newButtonTop;
    }

    private void InitializeEventHandling()
    {
      // Each tree draws its own insertion marker through OnTreePaint on top of its normal
      // painting.
      this.ABCTree.Paint+=new PaintEventHandler(OnTreePaint);
      this.MiscTree.Paint+=new PaintEventHandler(OnTreePaint);
      this.MedicTree.Paint+=new PaintEventHandler(OnTreePaint);
    }

    /// <summary>
    /// Sets up images, translated texts, the shared right-click menu and tooltips, then builds and
    /// loads the three trees from their working copies.
    /// </summary>
    private void InitializeCustomComponents()
    {
      // One image list read from the resources is shared by all three trees.
      this.treeImages = new ImageList();
      this.treeImages.ImageStream = (ImageListStreamer)Params.resImages( "menuTreeImageListStream");
      this.ABCTree.ImageList = treeImages;
      this.MiscTree.ImageList = treeImages;
      this.MedicTree.ImageList = treeImages;

      // Handlers are kept in fields and passed to the menu items built below.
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

      this.Text = Params.resTranslate("editMenuTitle");
      ABCGroup.Text = Params.resTranslate("titleABCGroupText");
      MiscGroup.Text = Params.resTranslate("titleMiscellaneousGroupText");
      MedicationGroup.Text = Params.resTranslate("titleMedicationGroupText");
      wysiwygButton.Text = Params.resTranslate("WYSIWYGViewButton");
      SaveAsDefaultButton.Text = Params.resTranslate("saveAsDefaultMenuButtonText");
      OKButton.Text = Params.resTranslate("labelSaveText");
      theCancelButton.Text = Params.resTranslate("labelCancelText");
      LoadDefaultMenuButton.Text = Params.resTranslate("loadDefaultMenuButtonText");

      // All three trees share this one popup, so each handler acts on contextTree, the tree last
      // clicked or focused.
      MIAddFolder = new MenuItem(Params.resTranslate("AddFolderText"), AddFolderListener);
      MIAddEvent = new MenuItem(Params.resTranslate("AddEventText"), AddEventListener);
      MIHide = new MenuItem(Params.resTranslate("HideText"), HideListener);
      MIHideAll = new MenuItem(Params.resTranslate("HideAllText"), HideAllListener);
      MIHideAllInFolder = new MenuItem(Params.resTranslate("HideAllInFolderText"), HideAllInFolderListener);
      MIUnhide = new MenuItem(Params.resTranslate("UnhideText"), UnhideListener);
      MIUnhideAll = new MenuItem(Params.resTranslate("UnhideAllText"), UnhideAllListener);
      MIUnhideAllInFolder = new MenuItem(Params.resTranslate("UnhideAllInFolderText"), UnhideAllInFolderListener);
      MIDelete = new MenuItem(Params.resTranslate("DeleteText"), DeleteListener);
      MIRename = new MenuItem(Params.resTranslate("RenameText"), RenameListener);
      MISort = new MenuItem(Params.resTranslate("SortAlphaText"), SortListener);
      MILoadMenu = new MenuItem(Params.resTranslate("LoadMenuText"), LoadMenuListener);
      MIRestoreDefault = new MenuItem(Params.resTranslate("RestoreDefaultMenuText"), RestoreDefaultListener);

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

      systemEventsText = Params.resTranslate("systemEvents"); //"System events";

      // Just to make it prettier...
      toolTip1.SetToolTip(SaveAsDefaultButton, Params.resTranslate("CLICK_TO_SAVE_DEF_MENU"));
      toolTip1.SetToolTip(wysiwygButton, Params.resTranslate("CLICK_TO_SEE_MENU"));
      toolTip1.SetToolTip(LoadDefaultMenuButton, Params.resTranslate("CLICK_TO_LOAD_DEF_MENU"));


      // Refreshes the application's user events before they are read for the menu files below.
      MainApp.updateUserEvents();

      ArrayList userEvents = MainApp.GetUserEventsWithHandlerEventsAdded();
      TreeViewUtils XMLTool = new TreeViewUtils();
      // One prefix shared by every working file name created in this call; a prefix P gives
      // Pabc.xml, Pmisc.xml and Pmedic.xml.
      string randomPrefix = Params.GetTempNumber();
      bool isIntensityMenu = false;
      try
      {
        // Check if menu-parameters are set
        if (Params.loadedABCMenuFile.Equals(""))
        {
          Params.loadedABCMenuFile = randomPrefix + "abc.xml";
          XMLTool.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_ABC_FULLPATH, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, isIntensityMenu);
        }
        else
        {
          XMLTool.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedABCMenuFile, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, isIntensityMenu);
        }
      }
      catch (Exception err)
      {
        // A failure is only logged; the tree is still loaded below from the working path.
        Params.log(System.DateTime.Now.ToString() + " (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to ABC menu file" + err.Message);
      }
      // Loads the ABC tree from the working copy whether or not the step above succeeded.
      XMLTool.loadTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);

      try
      {
        // Same steps as for the ABC menu, with the Misc default file and the misc.xml suffix.
        if (Params.loadedMiscMenuFile.Equals(""))
        {
          Params.loadedMiscMenuFile = randomPrefix + "misc.xml";
          XMLTool.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MISC_FULLPATH, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, isIntensityMenu);
        }
        else
        {
          XMLTool.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedMiscMenuFile, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, isIntensityMenu);
        }
      }
      catch (Exception err)
      {
        Params.log(System.DateTime.Now.ToString() + " (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to MISC menu file" + err.Message);
      }
      XMLTool.loadTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);

      try
      {
        // Same steps again for the Medic menu, with its default file and the medic.xml suffix.
        if (Params.loadedMedicMenuFile.Equals(""))
        {
          Params.loadedMedicMenuFile = randomPrefix + "medic.xml";
          XMLTool.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MEDIC_FULLPATH, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, isIntensityMenu);
        }
        else
        {
          XMLTool.addUserEventsToXMLTree(userEvents, Params.GetTempURL() + Params.loadedMedicMenuFile, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, isIntensityMenu);
        }
      }
      catch (Exception err)
      {
        Params.log(System.DateTime.Now.ToString() + " (MedicationDialog.cs) InitializeCustomComponents(): The following error was caught when trying to add events to MED menu file" + err.Message);
      }
      XMLTool.loadTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Form Designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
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
      this.label2.Text = "Configure your remote by dragging the items you want from the remote buttons. Assi" +
          "gn an item to a shift-field above the button";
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
      this.UpperBoundUpDown.Increment = new System.Decimal(new int[] {
                                                                       5,
                                                                       0,
                                                                       0,
                                                                       65536});
      this.UpperBoundUpDown.Location = new System.Drawing.Point(552, 76);
      this.UpperBoundUpDown.Maximum = new System.Decimal(new int[] {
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

    #region DragNDrop

    /// <summary>
    /// Starts a left-button drag from a tree. DoDragDrop blocks until the drop is handled, and only
    /// when the target reports Move is the source node removed here, because the drop side always
    /// inserts a copy rebuilt from the XML.
    /// </summary>
    private void OnItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
    {
      // Reset first so nothing from an earlier drag survives, even for a right-button drag that
      // does nothing more.
      dragItemIsSystemEvent = false;
      draggedItem = null;
      if (e.Button == MouseButtons.Left)
      {
        TreeView tree = (TreeView)sender;
        MyTreeNode2 node = null;
        // Prefers the node recorded at the last mouse press over the tree's selected node.
        if (contextNode == null)
          node = (MyTreeNode2)contextTree.SelectedNode;
        else
          node = contextNode;

        if (node.IsSystemEvent)
          dragItemIsSystemEvent = true;
        draggedItem = node;

        // The sender ID is the form's window handle, reached through tree, group box and form;
        // OnDragOver compares it to tell a drag from this dialog from one out of another window.
        draggedItem.setSenderID(tree.Parent.Parent.Handle.ToString());

        DataObject data = new DataObject();
        // The custom format holds the node's XML; OnDragOver and OnDragDrop rebuild a node from it
        // with loadFromXml.
        data.SetData("ValdaVo.MyTreeNode2", draggedItem.GetXmlDescription());

        if (!draggedItem.IsFolder)
        {

          string itemPath = draggedItem.Text;

          // The string format carries the event name prefixed with its menu type, the form the
          // remote control's buttons take (RemoteControlSetup drags the same). Folders get no
          // string payload.
          if (tree == MedicTree)
            itemPath = TreeViewUtils.MedicMenuType + itemPath;
          else if (tree == ABCTree)
            itemPath = TreeViewUtils.ABCMenuType + itemPath;
          else if (tree == MiscTree)
            itemPath = TreeViewUtils.MiscMenuType + itemPath;

          data.SetData(typeof(string), itemPath);
        }

        // Ordinary nodes may be moved or copied; system folders cannot be dragged at all and
        // system events can only be copied.
        DragDropEffects allowedEffects = DragDropEffects.All;
        Console.WriteLine("All");

        if (dragItemIsSystemEvent)
        {
          if (draggedItem.IsFolder)
            allowedEffects = DragDropEffects.None;
          else
            allowedEffects = DragDropEffects.Copy;
        }


        DragDropEffects dde = tree.DoDragDrop(data, allowedEffects);

        // Move is what OnDragDrop left in e.Effect after inserting its copy, so the original has
        // to go now.
        if (dde == DragDropEffects.Move)
        {
          bool removeNode = true;

          if (draggedItem != null)
          {
            // Check if this item (folder) contains an item 
            // that is used in the selected scenario...
            // If the item contains an item that is used in the scenario, 
            //   copy it instead of moving it...
            if (checkUsedInScenario(tree, draggedItem) && !moveWithinSameFolder)
            {
              removeNode = false;
              string title = Params.resTranslate("Move Item");
              string message = Params.resTranslate("Could not move item to another folder.\nThe item contains an event that is beeing used in the current scenario.\nThe item was copied instead.");
              DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK);
            }


            // Parent is read before Remove detaches the node, so the old folder's hidden flag can
            // be recomputed afterwards.
            MyTreeNode2 draggedItemParent = (MyTreeNode2)draggedItem.Parent;
            if (removeNode)
            {
              draggedItem.Remove();
            }

            draggedItem = null;

            checkHideOnAllLevels(draggedItemParent);
          }
        }


        // Cleared on every path so later drops from other windows find null and count as new
        // items.
        draggedItem = null;
      }
    }


    /// <summary>
    /// Checks if an item contains a child that is used 
    /// in the selected scenario.
    /// 
    /// If the item contains an item that is used in the scenario, 
    /// that item should not be deleted. 
    /// </summary>
    /// <param name="selectedTree"></param>
    /// <param name="node"></param>
    /// <returns>true if an item is used in the selected scenario, and false if not</returns>
    private bool checkUsedInScenario(TreeView selectedTree, MyTreeNode2 node)
    {
      // Depth first: any used descendant makes the whole node count as used, so a folder is
      // blocked by an event anywhere below it.
      if (node.Nodes != null)
      {
        foreach (MyTreeNode2 childNode in node.Nodes)
        {
          bool isUsed = checkUsedInScenario(selectedTree, childNode);
          if (isUsed)
          {
            return true;
          }
        }
      }


      // The key is the node's full path in its tree prefixed with the tree's menu type and
      // compared exactly, case included, with each user event; for event E in folder F of the ABC
      // tree it is the ABC prefix, F, the tree's path separator and E. A folder's own path is
      // compared as well.
      string itemPath = node.FullPath;

      if (selectedTree == MedicTree)
        itemPath = TreeViewUtils.MedicMenuType + itemPath;
      else if (selectedTree== ABCTree)
        itemPath = TreeViewUtils.ABCMenuType + itemPath;
      else if (selectedTree== MiscTree)
        itemPath = TreeViewUtils.MiscMenuType + itemPath;
      ArrayList userEvents = MainApp.UserEvents;
      foreach(string ue in userEvents)
      {
        if (ue.Equals(itemPath))
        {
          return true;
        }
      }
      return false;
    }


    /// <summary>
    /// Handles a drop on a tree: rebuilds a node from the XML payload, picks the target collection
    /// and index from the node under the cursor, refuses drops into the node itself, its own
    /// subfolders, system nodes or onto a name already present, and otherwise inserts the rebuilt
    /// node. The e.Effect left behind tells OnItemDrag whether to remove the original.
    /// </summary>
    private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      TreeView tree = (TreeView) sender;
      // Screen coordinates from the event become this tree's client coordinates for hit testing.
      Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
      MyTreeNode2 dropNode = (MyTreeNode2) tree.GetNodeAt(pt);
      // Reset on each drop so a value from an earlier drop cannot exempt a move from the scenario
      // check in OnItemDrag.
      moveWithinSameFolder = false;
      bool isNewItem = false;
      if (e.Data.GetDataPresent("ValdaVo.MyTreeNode2")) 
      {
        Console.WriteLine("Available data formats through drag n drop:");
        Console.WriteLine("-------------------------------------------");
        string[]x = e.Data.GetFormats();
        foreach(string format in x)
          Console.WriteLine(format);
        Console.WriteLine();

        string  s = (string) e.Data.GetData( System.Type.GetType("ValdaVo.MyTreeNode2"));
        if(s != null) 
        {
          // The inserted node is always this fresh copy, never the dragged node object itself.
          MyTreeNode2 newNode = new MyTreeNode2();
          newNode.loadFromXml(s);

          // With no drag under way in this dialog the payload came from another window, so the
          // copy stands in as the dragged item for the checks below.
          if (draggedItem == null) {
            draggedItem = newNode;
            isNewItem = true;
          }

          if (dropNode != null) 
          {
            // A folder dropped onto one of its own descendants would become its own ancestor, so
            // the drop is refused; a drop onto the folder itself is caught in the INSERT_IN case.
            if (draggedItem.IsFolder && isOwnSubFolder(dropNode, draggedItem)) 
            {
              Console.WriteLine("Disallowed Drag & Drop operation: Can't move node into itself.");
              e.Effect = DragDropEffects.None;
              insertBetweenPos.X = -1;
              tree.Invalidate(true);
              return;
            }


            #region Restriction Check
            // Checking if we are doing a move or copy operation
            //...and if the operation is allowed...
            MyTreeNode2 parent = (MyTreeNode2)dropNode.Parent;
            // Reads as (parent is a system node) or (drop node is a system node), so nothing may
            // be dropped on, beside or into a system node.
            if (parent != null && parent.IsSystemEvent || dropNode.IsSystemEvent)
            {
              Console.WriteLine("Disallowed Drag & Drop operation: Can't move items into system folder.");
              e.Effect = DragDropEffects.None;
              insertBetweenPos.X = -1;
              tree.Invalidate(true);
              return;
            }
            #endregion



            // INSERT_BEFORE takes the drop node's index and INSERT_AFTER the next one, both among
            // its siblings; INSERT_IN goes to index 0 of the folder's children, and OUTSIDE keeps
            // index 0 among the siblings.
            int insertIndex = 0;
            TreeNodeCollection nodes = null;
            InsertPosition insPos = getInsertPosition(dropNode, pt.Y);
            switch (insPos) 
            {
              case InsertPosition.INSERT_BEFORE:
                insertIndex = dropNode.Index;
                break;
              case InsertPosition.INSERT_AFTER:
                insertIndex = dropNode.Index + 1;
                break;
              case InsertPosition.INSERT_IN:
                //myTreeNode2 cant be dropped 
                //inside itself.

                if (dropNode == draggedItem)
                {
                  Console.WriteLine("Disallowed Drag & Drop operation: Can't move node onto itself.");
                  e.Effect = DragDropEffects.None;
                  insertBetweenPos.X = -1;
                  insertBetweenPos.Y = -1;
                  tree.Invalidate(true);
                  return;
                }

                nodes = dropNode.Nodes;
                break;
            }
            // Before, after and outside all insert among the drop node's siblings, which for a
            // root node are the tree's own nodes.
            if (nodes == null) 
            {
              if (dropNode.Parent == null)
                nodes = tree.Nodes;
              else 
                nodes = dropNode.Parent.Nodes;
            }

            bool isCopyOperation = false;

            // A node from another tree or another window is always copied.
            if (draggedItem.TreeView != dropNode.TreeView || isNewItem)
            {
              isCopyOperation = true;
              e.Effect = DragDropEffects.Copy;
            }

            //Move node
            if (
                (dropNode.IsFolder && draggedItem.Parent == dropNode)
                || (!dropNode.IsFolder && draggedItem.Parent == dropNode.Parent)
                || (insPos != InsertPosition.INSERT_IN && draggedItem.Parent == null && dropNode.Parent == null)
            )
            {
              // Same-folder case: the drop lands in the dragged node's current folder, or at root
              // level when both are roots; as a plain move this is a reorder, so OnItemDrag
              // removes the original and skips the scenario check.
              if (!isCopyOperation)
              {
                e.Effect = DragDropEffects.Move;
                moveWithinSameFolder = true;
              }
            }
            //Copy node
            if (
                !(!isNewItem && !isCopyOperation &&
                ((insPos == InsertPosition.INSERT_IN && draggedItem.Parent == dropNode) ||
                 (insPos != InsertPosition.INSERT_IN && draggedItem.Parent == dropNode.Parent)
                 ))
                )
            {
              if (isNewItem) {
                draggedItem = null;
              }

              // Check if destination folder contains node with same name
              foreach (var node in nodes) {
                // Names must be unique within a folder: the first sibling with the same text
                // cancels the drop with an error and Effect None, so the source keeps its node.
                MyTreeNode2 treeNode = (MyTreeNode2) node;
                if (treeNode.Text == newNode.Text)
                {
                  MessageBox.Show(this, String.Format(Params.resTranslate("FolderAlreadyHasEvent"), treeNode.Text), Params.resTranslate("nameError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                  e.Effect = DragDropEffects.None;
                  insertBetweenPos.X = -1;
                  tree.Invalidate(true);
                  return;
                }
              }
            }
            // For a move, the original is still present here until OnItemDrag removes it after
            // DoDragDrop returns.
            nodes.Insert(insertIndex, newNode);
          }
          else 
          {
            // A drop below all nodes appends the copy at the end of the root level, after the same
            // duplicate-name check against the root nodes.
            if (isNewItem) 
            {
              draggedItem = null;
            }

            TreeNodeCollection nodes = tree.Nodes;
            // Check if destination folder contains node with same name
            foreach (var node in nodes)
            {
              MyTreeNode2 treeNode = (MyTreeNode2) node;
              if (treeNode.Text == newNode.Text)
              {
                MessageBox.Show(this, String.Format(Params.resTranslate("FolderAlreadyHasEvent"), treeNode.Text), Params.resTranslate("nameError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Effect = DragDropEffects.None;
                insertBetweenPos.X = -1;
                tree.Invalidate(true);
                return;
              }
            }

            int insertIndex = tree.GetNodeCount(false);
            tree.Nodes.Insert(insertIndex, newNode);
            Console.WriteLine("Dropped node anyway");
          }
          // Scrolls the new node into view and recomputes the hidden flags of its new folder and
          // every folder above it.
          newNode.EnsureVisible();
          MyTreeNode2 nextparent = (MyTreeNode2)newNode.Parent;
          checkHideOnAllLevels(nextparent);
        }
      }
      // Asks OnTreePaint to erase the insertion line on the next paint.
      insertBetweenPos.X = -1;
      tree.Invalidate(true);

      if (isNewItem) 
      {
        draggedItem = null;
      }
    }

    /// <summary>
    /// Walks up from subFolder through its ancestors and returns true when parentFolder is one of
    /// them, false on reaching the root; subFolder equal to parentFolder gives false. With A
    /// holding B holding C, isOwnSubFolder(C, A) checks B, then A, and returns true.
    /// </summary>
    private bool isOwnSubFolder(MyTreeNode2 subFolder, MyTreeNode2 parentFolder) 
    {
      if (subFolder.Parent == null) 
      {
        return false;
      } 
      else if (subFolder.Parent == parentFolder) 
        {
          return true;
        }
      return isOwnSubFolder((MyTreeNode2)subFolder.Parent, parentFolder);
    }

    /// <summary>
    /// Gives an initial effect on entering a tree, Copy with Ctrl held and Move otherwise;
    /// OnDragOver refines it on every mouse movement.
    /// </summary>
    private void OnDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if (controlKeyIsPressed)
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.Move;
    }

    private void OnDragLeave(object sender, System.EventArgs e)
    {
      insertBetweenPos.X = -1;
      ((TreeView) sender).Invalidate(true);

    }

    /// <summary>
    /// Runs repeatedly while dragging over a tree: decides which tree shows the insertion line,
    /// chooses Copy or Move from the drag's origin and the modifier keys, and places the marker
    /// before, after or inside the node under the cursor.
    /// </summary>
    private void OnDragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {

      if (!(sender is TreeView))
        return;

      Point mpos = new Point(e.X, e.Y);
      // Form client coordinates; each tree's rectangle below is its bounds within its group box
      // shifted by the group box's bounds on the form, so both can be compared.
      Point lmpos = this.PointToClient(mpos);

      Rectangle r1 = new Rectangle( 
        ABCTree.Parent.Bounds.X + ABCTree.Bounds.X,
        ABCTree.Parent.Bounds.Y + ABCTree.Bounds.Y,        
        ABCTree.Width, ABCTree.Height);
      Rectangle r2 = new Rectangle( 
        MiscTree.Parent.Bounds.X + MiscTree.Bounds.X,
        MiscTree.Parent.Bounds.Y + MiscTree.Bounds.Y,        
        MiscTree.Width, MiscTree.Height);
      Rectangle r3 = new Rectangle( 
        MedicTree.Parent.Bounds.X + MedicTree.Bounds.X,
        MedicTree.Parent.Bounds.Y + MedicTree.Bounds.Y,        
        MedicTree.Width, MedicTree.Height);     

      // Only the tree under the cursor paints the line, and leaving a tree turns its PaintLines
      // off.
      ABCTree.PaintLines = r1.Contains(lmpos);
      MiscTree.PaintLines = r2.Contains(lmpos);
      MedicTree.PaintLines = r3.Contains(lmpos);

      TreeViewWithPaint tree = (TreeViewWithPaint) sender;
      string  s = (string) e.Data.GetData( System.Type.GetType("ValdaVo.MyTreeNode2"));
      // An empty node is used when the custom format is missing, so getSenderID below still has an
      // object to call.
      MyTreeNode2 newNode = new MyTreeNode2();
      if(s != null) 
      {
        newNode.loadFromXml(s);
      }


      //Only allow copying if you come from another formbox AND
      //the shift key is not held down!
      if ((e.KeyState & 8) == 8) {
        //It's the ctrl key indeed!
        controlKeyIsPressed = true;
        shiftKeyIsPressed = false;
      }
      else 
      {
        // Bit 8 of KeyState is Ctrl and bit 4 is Shift; Shift is considered only when Ctrl is not
        // held.
        controlKeyIsPressed=false;
        if ((e.KeyState & 4) == 4) {
          shiftKeyIsPressed = true;
        }
        else {
          shiftKeyIsPressed = false;
        }
      }
      // A node whose sender ID differs from this form's handle came from another window and is
      // copied, one from this dialog defaults to Move, and the modifier keys then override either
      // choice.
      if (newNode.getSenderID() != tree.Parent.Parent.Handle.ToString()) {
        e.Effect = DragDropEffects.Copy;
      } 
      else 
      {
        e.Effect = DragDropEffects.Move;
      }

      if (controlKeyIsPressed)
        e.Effect = DragDropEffects.Copy;
      else if (shiftKeyIsPressed)
        e.Effect = DragDropEffects.Move;
      
      Point pt = new Point(e.X, e.Y);
      Point pt2 = tree.PointToClient(pt);
      MyTreeNode2 dropNode = (MyTreeNode2) tree.GetNodeAt(pt2);


      MyTreeNode2 scrollTo = null;
      // Over empty space the line goes under the last visible row, starting at the first root
      // node's left edge; with no nodes it stays at 0,0.
      if (dropNode == null) {
        insertBetweenPos.X = 0;
        insertBetweenPos.Y = 0;
        if (tree.Nodes.Count > 0) {
          insertBetweenPos.X = tree.Nodes[0].Bounds.Left;
          insertBetweenPos.Y = getLastDisplayedNode(tree).Bounds.Bottom;
        }
      }
      else if (dropNode != draggedItem) {
        // No marker is placed over the dragged node itself; over a folder's middle band the folder
        // is selected instead of placing a line, and OnTreePaint draws lines only while nothing is
        // selected.
        switch (getInsertPosition(dropNode, pt2.Y))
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
            if(dropNode.IsFolder)
              scrollTo = dropNode;
            break;
        }
      }

      // Clears the selection unless the cursor is inside a folder, which also keeps OnTreePaint
      // from drawing the line.
      tree.SelectedNode = scrollTo;
      tree.Invalidate(true);
    }

    /// <summary>
    /// Precondition: the tree holds at least one node, as OnDragOver checks before calling.
    /// </summary>
    private TreeNode getLastDisplayedNode(TreeView _tree) {
      return getLastDisplayedNodeRecursive(_tree.Nodes[_tree.Nodes.Count - 1]);
    }

    /// <summary>
    /// Follows the last child down while the node is expanded, ending at the bottom row actually
    /// shown.
    /// </summary>
    private TreeNode getLastDisplayedNodeRecursive(TreeNode _node) {
      if (_node.Nodes.Count == 0 || !_node.IsExpanded)
        return _node;
      else
        return getLastDisplayedNodeRecursive(_node.Nodes[_node.Nodes.Count - 1]);
    }



      
    /// <summary>
    /// Draws the drop marker: a one-pixel line at insertBetweenPos while a drag started in this
    /// dialog is over this tree, and a dotted frame around the dragged node in the tree that holds
    /// it.
    /// </summary>
    private void OnTreePaint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      TreeViewWithPaint tree = (TreeViewWithPaint) sender;
      //Stops the line drawing when the mouse pointer is
      //outside the tree borders
      if (!tree.PaintLines)
        return;

      // A negative Y means no line is pending, as left by the erase step below.
      if(draggedItem != null && insertBetweenPos.Y >=0 ) 
      {
        Pen p;
        float y = insertBetweenPos.Y;

        // Erase request: the line is drawn once in the background color over the last position,
        // and the marker is reset so later paints draw nothing.
        if(insertBetweenPos.X < 0)
        {
          p = new Pen(tree.BackColor,1);
          insertBetweenPos.X = 0;
          insertBetweenPos.Y = -1;
        } 
        else 
        {
          p = new Pen(Color.Black, 1);

        }
        float xMin = insertBetweenPos.X;
        // The line runs from the marker's X to the tree's full width.
        float xMax = (tree.Bounds.Width);
        if( tree.SelectedNode == null)
        {
          e.Graphics.DrawLine(p, xMin ,  y, xMax, y);
        }      

        // Hit-tests 2 pixels inside the dragged node's bounds; only the tree that holds that node
        // gets the node itself back, so the dotted frame appears only there.
        MyTreeNode2 dropNode = (MyTreeNode2) tree.GetNodeAt(new Point(draggedItem.Bounds.Left + 2, draggedItem.Bounds.Top + 2));
        if(dropNode == draggedItem)
        {
          p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
          e.Graphics.DrawRectangle(p, draggedItem.Bounds);
        }
      }
    }
      
    /// <summary>
    /// Splits the row into quarters, dh being a quarter of its height. For a row from y 100 to 116,
    /// dh is 4: an event gives BEFORE for 100 to 107 and AFTER for 108 to 116; a folder gives
    /// BEFORE for 100 to 104, IN for 105 to 111 and AFTER for 112 to 116, and an expanded folder
    /// gives IN from 105 down. Y outside 100 to 116 gives OUTSIDE.
    /// </summary>
    private InsertPosition getInsertPosition(MyTreeNode2 dropNode, int y) {
      int dh = dropNode.Bounds.Height/4;
      if (dropNode.Bounds.Top > y || dropNode.Bounds.Bottom < y) {
        return InsertPosition.OUTSIDE;
      }
      else if ((dropNode.IsFolder && (dropNode.Bounds.Top+dh < y && dropNode.Bounds.Bottom-dh > y))
        || (dropNode.IsFolder && dropNode.IsExpanded && dropNode.Bounds.Bottom-dh <= y)) {
        return InsertPosition.INSERT_IN;
      }
      else if (dropNode.Bounds.Top + 2*dh <= y) {
        return InsertPosition.INSERT_AFTER;
      }
      return InsertPosition.INSERT_BEFORE;
    }
    #endregion

    #region rightclickcontextstuff
    /// <summary>
    /// Records the tree and node under the cursor on any button press; the context actions and
    /// OnItemDrag read them, and a press on empty space leaves contextNode null.
    /// </summary>
    private void TreeView_MouseDown(object sender, MouseEventArgs e) {
      if (!(sender is TreeView))
        return;

      contextTree = (TreeView) sender;
      contextNode = (MyTreeNode2) contextTree.GetNodeAt(e.X, e.Y);
    }

    /// <summary>
    /// Keeps contextNode only if it belongs to the tree just entered, so keyboard actions after a
    /// focus change do not reach a node in another tree.
    /// </summary>
    private void TreeView_OnFocus(object sender, EventArgs e) {
      if (!(sender is TreeView))
        return;

      contextTree = (TreeView) sender;
      if (contextNode != null && contextNode.TreeView != contextTree)
        contextNode = null;
    }

    /// <summary>
    /// Insert adds an event and Delete deletes through the same handlers as the context menu, with
    /// null EventArgs; both are ignored in the preview, and Ctrl and Shift are tracked for drag
    /// effects.
    /// </summary>
    private void TreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (wysiwygView)
        return;

      EventArgs ea = null;

      if (e.KeyCode == Keys.Insert)
        treeView_AddEvent(sender, ea);
      else if (e.KeyCode == Keys.Delete)
        treeView_Delete(sender, ea);
      else if (e.KeyCode == Keys.ControlKey)
        controlKeyIsPressed = true;
      else if (e.KeyCode == Keys.ShiftKey)
        shiftKeyIsPressed = true;
    }

    private void TreeView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.ControlKey)
        controlKeyIsPressed = false;
      if (e.KeyCode == Keys.ShiftKey)
        shiftKeyIsPressed = false;
    }

    // Treeview contextmenu-function
    // Adds a new folder
    private void treeView_AddFolder(object sender, System.EventArgs e)
    {
      // A new folder goes at the end of the root level when nothing was clicked or the clicked
      // item is a root event, beside the clicked event when it sits in a folder, and inside a
      // clicked folder; a system node refuses it. The label opens for editing at once.
      MyTreeNode2 parent = null;
      if (contextTree == null)
        return;

      if (contextNode == null) {
        newRoot = true;
      }
      parent = contextNode;

      if (parent != null && parent.IsSystemEvent) // Don't allow folders to be added to system-folder-tree (wouldn't make any sense)
        return;

      if (parent != null && !parent.IsFolder) {
        if (parent.Parent == null)
          newRoot = true;
      }
      // Sorting is turned off so the new node stays where it is inserted.
      contextTree.Sorted = false;
      MyTreeNode2 nextparent = null;


      MyTreeNode2 newNode;
      // newRoot is consumed here so the next add starts fresh.
      if (parent == null || newRoot) {
        newRoot = false;
        newNode = new MyTreeNode2(Params.resTranslate("treeNewFolder"));
        int insertIndex = contextTree.GetNodeCount(false);
        contextTree.Nodes.Insert(insertIndex, newNode);
        newNode.EnsureVisible();
        newNode.BeginEdit();
        newNode.IsFolder = true;
        nextparent = (MyTreeNode2)newNode.Parent;
      }
      else 
      {

        if (!parent.IsFolder) {
          newNode = new MyTreeNode2(Params.resTranslate("treeNewFolder"));
          parent.Parent.Nodes.Add(newNode);
          newNode.EnsureVisible();
          newNode.BeginEdit();
          newNode.IsFolder = true;
          nextparent = (MyTreeNode2)newNode.Parent;
          
        } 
        else 
        {
          newNode = new MyTreeNode2(Params.resTranslate("treeNewFolder"));
          if(contextNode == null)
            contextTree.Nodes.Add(newNode);
          else
            parent.Nodes.Add(newNode);
          newNode.EnsureVisible();
          newNode.BeginEdit();
          newNode.IsFolder = true;
          nextparent = (MyTreeNode2)newNode.Parent;
        }
      }
      // Recomputes the hidden flags of the folder that received the new node and of every folder
      // above it.
      checkHideOnAllLevels(nextparent);
    }


    // Treeview contextmenu-function
    // Adds a new event
    private void treeView_AddEvent(object sender, System.EventArgs e) 
    {
      // Picks the target like treeView_AddFolder but falls back to the selected node when nothing
      // was under the cursor, so Insert from the keyboard adds next to or into the selection.
      MyTreeNode2 parent = null;
      if (contextTree == null)
        return;

      if (contextNode == null) {
        newRoot = true;
      }

      if(contextNode != null) {
        parent = contextNode;
      } 
      else 
      {
        parent = (MyTreeNode2) contextTree.SelectedNode;
      }

      if (parent == null) {
        newRoot = true;
      }

      if (parent != null && !parent.IsFolder) {
        if (parent.Parent == null)
          newRoot = true;
      }
      contextTree.Sorted = false;

      MyTreeNode2 newNode;
      if (parent == null || newRoot) {
        newRoot = false;
        newNode = new MyTreeNode2(Params.resTranslate("treeNewEvent"));
        int insertIndex = contextTree.GetNodeCount(false);
        contextTree.Nodes.Insert(insertIndex, newNode);
        newNode.EnsureVisible();
        newNode.BeginEdit();
      }
      else 
      {

        // A system node as target stops the add here; the root case above is decided before this
        // check.
        if (parent.IsSystemEvent) // You can't add new event to system-folder-tree
          return;

        if (!parent.IsFolder) {
          newNode = new MyTreeNode2(Params.resTranslate("treeNewEvent"));
          parent.Parent.Nodes.Add(newNode);
          newNode.EnsureVisible();
          newNode.BeginEdit();
          
        } 
        else 
        {
          newNode = new MyTreeNode2(Params.resTranslate("treeNewEvent"));
          parent.Nodes.Add(newNode);
          // Adding an event into a folder makes that folder visible again.
          parent.IsHidden = false;
          newNode.EnsureVisible();
          newNode.BeginEdit();
        }
      }
      if (parent != null) {
        // Starts the recompute at the target's own parent, one level above the folder that
        // received the event.
        MyTreeNode2 nextparent = (MyTreeNode2)parent.Parent;
        checkHideOnAllLevels(nextparent);
      }
    }

    // Treeview contextmenu-function 
    // Hides one event in the dialog
    private void treeView_Hide(object sender, System.EventArgs e)
    {
      // Hides the clicked, else the selected, node unless it is a system event or already hidden,
      // then recomputes its folder and those above.
      MyTreeNode2 selectedNode = null;
      if (contextTree == null) 
        return;

      if(contextNode == null)
        selectedNode = (MyTreeNode2)contextTree.SelectedNode;
      else
        selectedNode = contextNode;

      if (selectedNode != null) {
        if (!selectedNode.IsHidden && !selectedNode.IsSystemEvent)
          selectedNode.IsHidden = true;
      }
      MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;
      checkHideOnAllLevels(nextparent);
    }

    // Treeview contextmenu-function
    // Hides all events in the dialog
    private void treeView_HideAll(object sender, System.EventArgs e)
    {
      // Hides every non-system node of the current tree at all depths; folders are hidden
      // directly, so no upward recompute follows.
      if (contextTree == null) 
        return;

      TreeNodeCollection nodes = contextTree.Nodes;
      hideAll(nodes);
    }

    // Treeview contextmenu-function
    // Hides all items in a folder
    private void treeView_HideAllInFolder(object sender, System.EventArgs e)
    {
      // Hides the folder itself unless it is a system node, then everything below it, then updates
      // the folders above.
      MyTreeNode2 selectedNode = null;
      if (contextTree == null)
        return;

      if(contextNode == null)
        selectedNode = (MyTreeNode2)contextTree.SelectedNode;
      else
        selectedNode = contextNode;

      if (!selectedNode.IsSystemEvent) // You cannot hide anything at the system-folder-tree
          selectedNode.IsHidden = true;

      TreeNodeCollection nodes = selectedNode.Nodes;

      hideAll(nodes);
      MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;
      checkHideOnAllLevels(nextparent);
    }

    // Treeview contextmenu-function
    // Unhides one event in the dialog
    private void treeView_Unhide(object sender, System.EventArgs e)
    {
      // Shows the clicked, else the selected, node again unless it is a system event, then
      // recomputes its folder and those above.
      MyTreeNode2 selectedNode = null;
      if (contextTree == null)
        return;

      if(contextNode == null)
        selectedNode = (MyTreeNode2)contextTree.SelectedNode;
      else
        selectedNode = contextNode;
      
      if (selectedNode != null) {
        if(selectedNode.IsHidden && !selectedNode.IsSystemEvent) // You cannot hide anything at the system-folder-tree
          selectedNode.IsHidden = false;
      }
      MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;
      checkHideOnAllLevels(nextparent);
    }

    // Treeview contextmenu-function
    // Unhides all events in the dialog
    private void treeView_UnhideAll(object sender, System.EventArgs e)
    {
      // Shows every non-system node of the current tree at all depths.
      if (contextTree == null)
        return;

      TreeNodeCollection nodes = contextTree.Nodes;

      unhideAll(nodes);
    }

    // Treeview contextmenu-function
    // Unhides all items in the folder
    private void treeView_UnhideAllInFolder(object sender, System.EventArgs e)
    {
      // Shows the folder itself unless it is a system node, then everything below it, then updates
      // the folders above.
      MyTreeNode2 selectedNode = null;
      if (contextTree == null)
        return;

      if(contextNode == null)
        selectedNode = (MyTreeNode2)contextTree.SelectedNode;
      else
        selectedNode = contextNode;

      if(!selectedNode.IsSystemEvent) // You cannot hide anything at the system-folder-tree
        selectedNode.IsHidden = false;

      TreeNodeCollection nodes = selectedNode.Nodes;

      unhideAll(nodes);
      MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;
      checkHideOnAllLevels(nextparent);
    }

    // Treeview contextmenu-function
    // Deletes selected item
    private void treeView_Delete(object sender, System.EventArgs e)
    {
      // Deletes the clicked, else the selected, node after Yes on the confirmation; a node that is
      // or contains an event used in the scenario is kept with an explanation, even after Yes.
      MyTreeNode2 selectedNode = null;
      if (contextTree == null)
        return;

      // Workaround for a solution that will delete
      //the marked node, not the selected node!
      //This workaround will not work if one user 
      //right-clicks a marked node, and another user
      //right-clicks an unmarked node. Should happen so
      //rarely, that we will have to live with it!
      contextTree.HideSelection = false;

      // The clicked node is also made the selected one, so the highlighted row matches the node
      // about to be deleted.
      if(contextNode != null)
      {
        //Selects the node as well
        selectedNode = contextNode;
        contextTree.SelectedNode = selectedNode;
      } 
      else 
      {
        selectedNode = (MyTreeNode2) contextTree.SelectedNode;
      }

      if (selectedNode == null) {
        return;
      }

      bool ok = false;
      if (selectedNode.IsFolder) 
      {
        string caption = Params.resTranslate("confirmDeleteItem");
        string message = Params.resTranslate("deleteFolderQuestion");    
        if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)   
          ok = true;
      }
      else 
      {
        string caption = Params.resTranslate("confirmDeleteItem");
        string message = Params.resTranslate("deleteEventQuestion");
        if (MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
          ok = true;
      }

      // Check if this item (folder) contains an item 
      // that is used in the selected scenario...
      // If a folder contains an item that is used in the scenario, 
      // the folder should not be deleted. 
      // If an item is used in the scenario, it should not be deleted.
      bool checkResult = checkUsedInScenario(contextTree, selectedNode);
      if (checkResult)
      {
        ok = false;
        string title = Params.resTranslate("Delete Item");
        string message = Params.resTranslate("Cannot delete item.\nThe item contains an event that is beeing used in the current scenario.");
        DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK);
      }

      // Parent is taken before Remove detaches the node.
      MyTreeNode2 nextparent = (MyTreeNode2)selectedNode.Parent;

      if (ok) 
      {
        selectedNode.Remove();

        checkHideOnAllLevels(nextparent);
        // Cleared because it would still point at a node no longer in the tree.
        contextNode = null;
      }

      // Workaround for Marked* problem
      contextTree.HideSelection = true;
    }

    // Unhides sent nodes
    private void unhideAll(TreeNodeCollection nodes) {

      // Recurses into every node's children, including those of system nodes, whose own flag is
      // left unchanged.
      foreach (MyTreeNode2 item in nodes) {
        if(!item.IsSystemEvent) // You cannot hide anything at the system-folder-tree
          item.IsHidden = false;
        unhideAll(item.Nodes);
      }
    }

    // Hides sent nodes
    private void hideAll(TreeNodeCollection nodes) {

      // Same walk as unhideAll, setting the flag instead of clearing it.
      foreach (MyTreeNode2 item in nodes) {
        if(!item.IsSystemEvent) // You cannot hide anything at the system-folder-tree
          item.IsHidden = true;
        hideAll(item.Nodes);
      }
    }

    /// <summary>
    /// True when no direct child is visible; an empty collection gives true, so
    /// checkHideOnAllLevels marks a folder with no children as hidden.
    /// </summary>
    private bool allHidden(TreeNodeCollection nodes) {
      bool allHide = true;
      foreach (MyTreeNode2 item in nodes) {
        if (!item.IsHidden)
          allHide = false;
      }
      return allHide;
    }

    /// <summary>
    /// Walks from the given folder up to the root, setting each folder hidden exactly when all its
    /// direct children are hidden. Hiding the last visible event in folder B inside A hides B, and
    /// if B was A's only visible child A becomes hidden too; a null argument does nothing.
    /// </summary>
    private void checkHideOnAllLevels(MyTreeNode2 nextparent) {
      bool checkNext = true;
      if (nextparent == null)
        checkNext = false;
      TreeNodeCollection nodes = null;
      while (checkNext)
      {
        nodes = nextparent.Nodes;
        if (nodes == null)
          return;
        if (allHidden(nodes))
          nextparent.IsHidden = true;
        else
          nextparent.IsHidden = false;
        nextparent = (MyTreeNode2)nextparent.Parent;
        if (nextparent == null)
        return;
      }
    }

    // Treeview contextmenu-function 
    // Loads and replaces selected menu
    private void treeView_LoadMenu(object sender, System.EventArgs e)
    {
      // Replaces the current tree with a menu file the user picks; the filter's first entry shows
      // only the usual file name for that menu and the second any .xml file.
      OpenFileDialog dialog = new OpenFileDialog();
      if (contextTree == null)
        return;

      if (contextTree == ABCTree) {
        dialog.Title = Params.resTranslate("LoadABCEventMenuText");
        dialog.Filter = Params.resTranslate("ABC event menu")  + " (abc.xml)|abc.xml|" +  Params.resTranslate("All menu files")  + " (*.xml)|*.xml";
      }
      else if (contextTree == MiscTree) {
        dialog.Title = Params.resTranslate("LoadMiscEventMenuText");
        dialog.Filter = Params.resTranslate("Miscellaneous event menu")  + " (misc.xml)|misc.xml|" +  Params.resTranslate("All menu files")  + " (*.xml)|*.xml";
      }
      else if (contextTree == MedicTree) {
        dialog.Title = Params.resTranslate("LoadMedicEventMenuText");
        dialog.Filter = Params.resTranslate("Medication event menu")  + " (medic.xml)|medic.xml|" +  Params.resTranslate("All menu files")  + " (*.xml)|*.xml";
      }
      if (loadMenuInitialFolder == "")
      {
        // Folder part of the default ABC menu path, trailing separator included, used for all
        // three menus the first time.
        loadMenuInitialFolder = Params.MENU_FILE_ABC_FULLPATH.Substring(0, Params.MENU_FILE_ABC_FULLPATH.LastIndexOf(Path.DirectorySeparatorChar) + 1);
      }
      dialog.InitialDirectory = loadMenuInitialFolder;
      dialog.RestoreDirectory = true;
      DialogResult r = dialog.ShowDialog();

      if (DialogResult.OK == r) {
        string f = dialog.FileName;
        // Remembered before the existence check, so the next dialog opens in this folder even when
        // the file is missing.
        loadMenuInitialFolder = f.Substring(0, f.LastIndexOf(Path.DirectorySeparatorChar) + 1);
        if (!File.Exists(f)) {
          return;
        }
        string caption = Params.resTranslate("replaceMenu");
        string message = Params.resTranslate("loadMenuQuestion");
        if (MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes) 
        {
          TreeViewUtils treeView = new TreeViewUtils();
          // The tree is emptied before loading so the file's nodes replace the old ones; the
          // working copy on disk changes only when the dialog is saved.
          contextTree.Nodes.Clear();
          if (contextTree == ABCTree) 
          {
            treeView.loadTree(ABCTree, f, TreeViewUtils.ABCMenuType);
          }
          else if (contextTree == MiscTree) 
          {
            treeView.loadTree(MiscTree, f, TreeViewUtils.MiscMenuType);
          }
          else if (contextTree == MedicTree) 
          {
            treeView.loadTree(MedicTree, f, TreeViewUtils.MedicMenuType);
          }
          contextTree.Invalidate();
        }
      }
    }

    // Treeview contextmenu-function 
    // Renames selected item
    private void treeView_Rename(object sender, System.EventArgs e) 
    {
      // Starts in-place editing of the clicked, else the selected, node unless it is or contains
      // an event used in the scenario, which shows a message instead; the new name is checked in
      // treeView_AfterLabelEdit.
      MyTreeNode2 selectedNode = null;

      if (contextTree == null)
        return;
      
      if(contextNode != null) {
        selectedNode = contextNode;
      }
      else
      {
        selectedNode = (MyTreeNode2)contextTree.SelectedNode;
      }

      if (selectedNode != null) 
      {
        // Check if this item (folder) contains an item 
        // that is used in the selected scenario...
        // If a folder contains an item that is used in the scenario, 
        // the folder should not be renamed. If an item is used in the scenario, 
        //it should not be renamed.
        bool checkResult = checkUsedInScenario(contextTree, selectedNode);
        if (checkResult)
        {
          string title = Params.resTranslate("Rename Item");
          string message = Params.resTranslate("Cannot rename item.\nThe item contains an event that is beeing used in the current scenario.");
          DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK);
        }
        else
        {
        selectedNode.BeginEdit();
        }
      }
    }
    
    /// <summary>
    /// This is the event called when User enters Node edit mode 
    /// and finishes editing.
    /// This event checks for illegal chars, and if there are some, 
    /// or the name is empty, it will cause 
    /// the node content to jump back to non-edit mode, 
    /// and go back to edit mode.
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      // workaround for weird behaviour: The event is fired for each time you 
      // push a key, and then again when you push enter or tab
      if (DateTime.Now - latestAfterLabelEditCall < TimeSpan.FromMilliseconds(500))
      {
        // Within 500 ms of a rejection the edit is cancelled and reopened without any checks.
        e.CancelEdit = true;
        e.Node.BeginEdit();
        return;
      }
      // end workaround

      string tempName = "";    //the new name
      int tempLength = 0;     // length of new name
      TreeNodeCollection parentFolder = null; //The item's parent (linking to a collection of items)


      // Siblings for the uniqueness check: the node's parent folder, else the selected node's
      // parent folder, else the tree's root nodes.
      if (e.Node.Parent != null)      //if the tree node is not root
        parentFolder = e.Node.Parent.Nodes;   //get parent node

      //Else maybe it's done by the other caller
      else if (contextTree.SelectedNode != null
        && contextTree.SelectedNode.Parent != null)    //get parent node
        parentFolder = contextTree.SelectedNode.Parent.Nodes;
      else
        parentFolder = contextTree.Nodes;


      //No parent?
      if (parentFolder == null)
        return;

      //No new name?
      if (e.Label == null)
      {
        // A null label means the text was not changed, so the current text is validated as it
        // stands.
        tempName = e.Node.Text;    //get the tree node's name for the input variable
        tempLength = e.Node.Text.Length;  //get the length of the Text
      }
      else
      {
        tempName = e.Label;    //get the label for the input variable
        tempLength = e.Label.Length;
      }


      if(tempName != null)
      {
        //Check for attempt of a name containing illegal characters
        if (tempLength > 0) //only if the name is not zero length 
        {
          // Refuses names holding any character from illegalCharInEventName and lists them in
          // quotes; with the single ';' the list builds as quote, semicolon, comma, and dropping
          // the last comma and adding the closing quote leaves ";" in quotes.
          if (tempName.IndexOfAny(illegalCharInEventName) >= 0)
          {
            string illegalChars = "\"";
            foreach (char illChar in illegalCharInEventName)
              illegalChars += illChar + ",";
            illegalChars = illegalChars.Remove(illegalChars.LastIndexOf(','), 1) + "\"";

            // Cancelling keeps the old text, BeginEdit reopens the editor, and the timestamp arms
            // the 500 ms guard above.
            e.CancelEdit = true;
            MessageBox.Show(this, Params.resTranslate("illegalChar") + "\r\n\r\n" + Params.resTranslate("Name") + ": " + tempName + "\r\n" + Params.resTranslate("Illegal character(s)") + ": " + illegalChars, Params.resTranslate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Node.BeginEdit();
            latestAfterLabelEditCall = DateTime.Now;
          }
          else
          {

            // Check if the new name is equal to an existing name
            // then open an error-dialog-box instead of accepting the wrong name
            // uses the existing translation to get the message to show
            foreach (MyTreeNode2 node in parentFolder)
            {
              // System events looks like any of the users event (this causes some 
              // problems, so those are ignored)
              // 
              if (!node.IsSystemEvent && node != e.Node)
              {
                // Compared with case included against other non-system siblings; the edited node
                // itself is skipped, so keeping its own name passes.
                if (node.Text == tempName)
                {
                  string caption = Params.resTranslate("nameError");
                  string message = Params.resTranslate("nameExistsMessage");   
                  // The translated text holds backslash-n sequences, which become real line breaks
                  // here.
                  message = message.Replace("\\n", System.Environment.NewLine);
                  
                  e.CancelEdit = true;
                  MessageBox.Show(this, message, caption);

                  e.Node.BeginEdit();
                  latestAfterLabelEditCall = DateTime.Now;
                  
                  return;
                }
              }
            }

            // Check if the name contains non-ASCII chars!
            extraUtil.isAscii(tempName, this, true);



          }
        }
        else
        {
          // An empty name is refused the same way as a duplicate, with the editor reopened.
          string caption = Params.resTranslate("nameError");
          string message = Params.resTranslate("blankNameMessage");          
          message = message.Replace("\\n", System.Environment.NewLine);
          
          e.CancelEdit = true;
          MessageBox.Show(this, message, caption);

          e.Node.BeginEdit();
          latestAfterLabelEditCall = DateTime.Now;
          return;
        }
      }
    }

    // Treeview contextmenu-function
    // Sorts selected folder or everything alfabetically and further restores to unsorted
    private void treeView_Sort(object sender, System.EventArgs e) {
      // Setting Sorted to true sorts the tree's nodes by label; turning it off again keeps that
      // order while later inserts land at their chosen index.
      newRoot = false;
      if (contextTree == null)
        return;

      contextTree.Sorted = false;
      contextTree.Sorted = true;
      contextTree.Sorted = false;
    }
    
    
    // Treeview contextmenu-function
    // Restores default menu and replaces the selected menu
    private void treeView_RestoreDefault(object sender, System.EventArgs e)
    {
      // After Yes, reloads the current tree from its working copy in the temp folder, the file it
      // was loaded from on opening or last saved to, which discards unsaved edits to that tree.
      if (contextTree == null)
        return;

      // Workaround for a solution that will delete
      //the marked node, not the selected node!
      contextTree.HideSelection = false;

      string caption = Params.resTranslate("restoreDefault");
      string message = Params.resTranslate("replaceMenuQuestion");
      if (MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes) 
      {
        TreeViewUtils treeView = new TreeViewUtils();
        contextTree.Nodes.Clear();

        if (contextTree == ABCTree) 
        {
          treeView.loadTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);
        }
        else if (contextTree == MiscTree) 
        {
          treeView.loadTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);
        }
        else if (contextTree == MedicTree) 
        {
            treeView.loadTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
        }
        contextTree.Invalidate();
      }

      // Workaround for Marked* problem
      contextTree.HideSelection = true;
    }


    /// <summary>
    /// Enables every item, then narrows the set by what was under the cursor: with nothing there
    /// only tree-wide actions stay; a node with children gets folder-wide hide and unhide, a leaf
    /// gets Hide or Unhide by its state, and a system node leaves only Sort and Restore Default.
    /// Load Menu is not touched here.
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

      // If no node is located at the spot when you right clicked...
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
      }
      else
      {
        // If some node was located at the spot when you right clicked...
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

        if (contextNode.IsSystemEvent)
        {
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
    }
    #endregion

    /// <summary>
    /// Public entry to the same save-and-close path as the Save button.
    /// </summary>
    public void saveAndClose()
    {
      OnOKExit(null, null);
    }

    #region User events
    // Exits from Medicationdialog via Save and OK
    private void OnOKExit(object sender, System.EventArgs e)
    {
      // Writes each tree to its working copy in the temp folder, naming any copy still unnamed
      // with one shared random prefix, then closes with OK; the default menu files are left alone.
      TreeViewUtils treeView = new TreeViewUtils();
      string randomPrefix = Params.GetTempNumber();

      //If we save in a non-official file, we do need to save it somewhere!
      if (Params.loadedABCMenuFile.Equals(""))
        Params.loadedABCMenuFile = randomPrefix + "abc.xml";
      treeView.saveTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);

      if (Params.loadedMiscMenuFile.Equals(""))
        Params.loadedMiscMenuFile = randomPrefix + "misc.xml";
      treeView.saveTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);

      if (Params.loadedMedicMenuFile.Equals(""))
        Params.loadedMedicMenuFile = randomPrefix + "medic.xml";
      treeView.saveTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);

      this.DialogResult = DialogResult.OK;
      Close();
      base.Dispose();
    }


    /// <summary>
    /// After OK on the confirmation, overwrites the three default menu files with the current
    /// trees; the working copies and the dialog stay as they are.
    /// </summary>
    private void SaveAsDefaultButton_Click(object sender, System.EventArgs e)
    {
      bool isAllOk = false;
      
      string title = Params.resTranslate("saveAsDefaultMenu");
      string message = Params.resTranslate("setDefaultEventMenusMessage");
      DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OKCancel);
      
      if(result == DialogResult.Cancel)
        return;

      isAllOk = true;
      TreeViewUtils treeView = new TreeViewUtils();

      if(isAllOk) 
      {
        treeView.saveTree(ABCTree, Params.MENU_FILE_ABC_FULLPATH, TreeViewUtils.ABCMenuType);
        treeView.saveTree(MiscTree, Params.MENU_FILE_MISC_FULLPATH, TreeViewUtils.MiscMenuType);
        treeView.saveTree(MedicTree, Params.MENU_FILE_MEDIC_FULLPATH, TreeViewUtils.MedicMenuType);
      }
    }

    private void OnHelpClick(object sender, System.EventArgs e)
    {
      // Opens the menu help page found under the program's code base.
      System.Windows.Forms.Help.ShowHelp(this, Params.CodeBase + Params.HELP_PATH_MENU);
    }

    // Exits from Medicationdialog
    private void OnCancelClicked(object sender, System.EventArgs e)
    {
      // Closes with Cancel without writing any file, so the working copies keep their contents
      // from opening or the last save.
      this.DialogResult = DialogResult.Cancel;
      Close();
      base.Dispose();
    }
    #endregion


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
  /// Toggles a preview that shows the menus without hidden items. Entering writes the trees to
  /// fixed temp files, strips hidden nodes and locks editing and saving; leaving reloads the full
  /// trees from those files and unlocks everything. The save must come before the stripping, since
  /// removed nodes exist nowhere else.
  /// </summary>
  private void wysiwygButton_Click(object sender, System.EventArgs e)
  {
    wysiwygView = !wysiwygView;
    if (wysiwygView)
    {
      // Save trees to temp file, so we can restore them later
      saveTempFiles();

      // Change the name of the button
      wysiwygButton.Text = Params.resTranslate("NormalViewButton");

      // Disable OK (save) button
      OKButton.Enabled = false;

      // Disable Cancel button
      theCancelButton.Enabled = false;

      // Disable save default button
      SaveAsDefaultButton.Enabled = false;

      // Remove hidden nodes from tree and
      // disable associated functionality
    removeHiddenNodes(ABCTree.Nodes);
      // Dropping, renaming and the context menu are switched off on each tree during the preview.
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
      // Restore trees from temp file
      restoreTempFiles();

      // Change the name of the button
      wysiwygButton.Text = Params.resTranslate("WYSIWYGViewButton");

      // Enable the save (OK) button
      OKButton.Enabled = true;

      // Enable the cancel
      theCancelButton.Enabled = true;

      // Enable save default button
      SaveAsDefaultButton.Enabled = true;

      // Enable functionality associated with the trees
      ABCTree.AllowDrop = true;
      // Renaming and the shared popup come back together with dropping when the preview ends.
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
  /// Removes hidden nodes, hidden folders with everything in them, and recurses into visible
  /// folders; after RemoveAt the next node shifts into index i, so i steps back to check it. For
  /// nodes a hidden and b visible, a is removed at i 0, i returns to 0, and b is checked next.
  /// </summary>
  private void removeHiddenNodes(TreeNodeCollection nodes)
   {
     for (int i = 0; i < nodes.Count; i++)
     {
       if (((MyTreeNode2)nodes[i]).IsHidden)
       {
         nodes.RemoveAt(i);
         i--;
       }
       else if (((MyTreeNode2)nodes[i]).IsFolder)
         removeHiddenNodes(nodes[i].Nodes);
     }

   }
   /// <summary>
   /// Fixed file names in the temp folder; restoreTempFiles reads them back and then deletes them.
   /// </summary>
   private void saveTempFiles()
   {
     TreeViewUtils treeView = new TreeViewUtils();

     treeView.saveTree(ABCTree, Params.GetTempURL() + "___abc.xml", TreeViewUtils.ABCMenuType);
     treeView.saveTree(MiscTree, Params.GetTempURL() + "___misc.xml", TreeViewUtils.MiscMenuType);
     treeView.saveTree(MedicTree, Params.GetTempURL() + "___medic.xml", TreeViewUtils.MedicMenuType);
   }

   /// <summary>
   /// Each tree is emptied before loading so the reloaded nodes replace the stripped preview, and
   /// each file is deleted once read.
   /// </summary>
   private void restoreTempFiles()
   {
      TreeViewUtils treeView = new TreeViewUtils();

      ABCTree.Nodes.Clear();
      treeView.loadTree(ABCTree, Params.GetTempURL() + "___abc.xml", TreeViewUtils.ABCMenuType);
      File.Delete(Params.GetTempURL() + "___abc.xml");

      MiscTree.Nodes.Clear();
      treeView.loadTree(MiscTree, Params.GetTempURL() + "___misc.xml", TreeViewUtils.MiscMenuType);
      File.Delete(Params.GetTempURL() + "___misc.xml");

      MedicTree.Nodes.Clear();
      treeView.loadTree(MedicTree, Params.GetTempURL() + "___medic.xml", TreeViewUtils.MedicMenuType);
      File.Delete(Params.GetTempURL() + "___medic.xml");

   }

    /// <summary>
    /// After Yes, replaces all three trees with the default menu files; nothing is written until
    /// Save or Save as Default.
    /// </summary>
    private void LoadDefaultMenuButton_Click(object sender, EventArgs e)
    {
      // Ask if the user really wants to load the default menus...
      string title = Params.resTranslate("loadDefaultMenu");
      string message = Params.resTranslate("loadDefaultMenuQuestion");

      if (MessageBox.Show(this, message, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        TreeViewUtils treeView = new TreeViewUtils();

        // Load the menues...
        ABCTree.Nodes.Clear();
        treeView.loadTree(ABCTree, Params.MENU_FILE_ABC_FULLPATH, TreeViewUtils.ABCMenuType);

        MiscTree.Nodes.Clear();
        treeView.loadTree(MiscTree, Params.MENU_FILE_MISC_FULLPATH, TreeViewUtils.MiscMenuType);

        MedicTree.Nodes.Clear();
        treeView.loadTree(MedicTree, Params.MENU_FILE_MEDIC_FULLPATH, TreeViewUtils.MedicMenuType);
      }

    }
  }
}
