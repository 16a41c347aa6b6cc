/*
 * Dialog for assigning events to remote-control buttons: the user drags leaves from four tree
 * views onto HSpot drop targets placed over pictures of the remote, and drags a target onto the
 * dustbin label to clear it. The constructor builds three trees from menu XML files kept in the
 * temp folder and a fourth from the .wav files in the sounds folder. It then loads a Hashtable,
 * keyed by hotspot name, from a remote XML file and pushes each entry, translated for display,
 * onto the matching hotspot. Hotspots report changes through HSpotDDPerformed, which writes the
 * event back into the table in stored form. OK saves the table to the temp remote file and copies
 * the sounds it uses to the temp sounds folder; Cancel writes nothing.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Xml.Serialization;
using System.IO;
using System.Collections; 
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo.Remote_Control
{
	/// <summary>
	/// Summary description for RemoteControlSetup.
	/// </summary>
	public class RemoteControlSetup : System.Windows.Forms.Form
	{ 
		private System.Windows.Forms.PictureBox userButtonsGroup;
		private System.Windows.Forms.PictureBox UserButtonsZoomGroup;
		/// <summary>
		/// Twenty HSpot targets in four groups of five; each one's Name is its key in buttonTable,
		/// and InitializeEventHandling wires every one of them to updateButtonTable.
		/// </summary>
		private HSpot A5;
		private HSpot A4;
		private HSpot A3;
		private HSpot A2;
		private HSpot A1;
		private HSpot AShift5;
		private HSpot AShift4;
		private HSpot AShift3;
		private HSpot AShift2;
		private HSpot AShift1;
		private System.Windows.Forms.TreeView ABCTree;
		private System.Windows.Forms.TreeView MiscTree;
		private System.Windows.Forms.TreeView MedicTree;
		private MyFileTreeView SoundsTree;
		private System.Windows.Forms.ImageList treeImages;
        private System.Windows.Forms.Button ABCButton;
        private System.Windows.Forms.Button miscButton;
        private System.Windows.Forms.Button medButton;
        private System.Windows.Forms.Button soundsButton;
		private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label dustbinLabel;
		private TabStyleButton ABCTabButton;
		private TabStyleButton miscTabButton;
		private TabStyleButton medicTabButton;
		private TabStyleButton soundsTabButton;
		private System.Windows.Forms.Label cardiacLabel;
		private System.Windows.Forms.Label airwayLabel;
		private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label dustBinTextLabel;
		private System.Windows.Forms.Label remoteDescriptionLabel;
		private HSpot C5;
		private HSpot C4;
		private HSpot C3;
		private HSpot C2;
		private HSpot C1;
		private HSpot CShift5;
		private HSpot CShift4;
		private HSpot CShift3;
		private HSpot CShift2;
		private HSpot CShift1;
		/// <summary>
		/// Maps a hotspot Name to its event string in stored (retranslated) form; it is the only
		/// data OK serializes, so hotspot text and this table must be kept in step.
		/// </summary>
		private Hashtable buttonTable;
// 5.2.0 Added property to keepe track on the user sounds assigned to remote buttons on the simulator
		public string[] UsedSounds {
			get {
				ArrayList l = new ArrayList();
				// Only direct children of the form are scanned, which is where all twenty hotspots
				// are added.
				foreach (Control c in this.Controls) {
					if (c is HSpot) {
						// Events whose name begins with one of these three prefixes come from the
						// shared menus and are skipped, so what remains are the entries dragged
						// from the sounds tree or any other non-menu name.
						if (((HSpot)c).EventName.StartsWith("ABC") ||
							((HSpot)c).EventName.StartsWith("MIS") ||
							((HSpot)c).EventName.StartsWith("MED")) 
							continue; // its a common scenario_file event
						l.Add(((HSpot)c).EventName);
					}
				}
				// Copies the ArrayList into a typed array so callers get string[] rather than
				// object entries.
				int i = 0;
				string[] result = new string[l.Count];
				foreach (string s in l)
					result[i++] = s;
				return result;
			}
		}

        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last tree and node under a mouse press, set by TreeView_MouseDown and read by OnItemDrag
		/// to decide which node is dragged and which prefix it gets.
		/// </summary>
		private TreeView contextTree=null; //don't change...
		private MyTreeNode2 contextNode=null; //don't change...

		/// <summary>
		/// Constructor, also sets HSpot properties and Event Tables
		/// </summary>
		public RemoteControlSetup()
		{
			//Required for Windows form designer: don't change
			InitializeComponent();
			// Must follow InitializeComponent because tree and tab-button placement is read from
			// the designer buttons, and must precede InitializeEventHandling and loadTrees, which
			// use the trees created here.
			InitializeCustomControls(); //HSpots and TreeViews
			InitializeEventHandling();
			//Load the trees with the XML menu content
			loadTrees();
			// Created before loading so that if loadRemoteButtonTable fails and keeps this value,
			// updateButtons still has an empty table to enumerate.
			buttonTable = new Hashtable();

			// Outside scenario mode the form and the dustbin label get the same silver background
			// so the label does not stand out.
			if(!RuntimeModeController.IsScenarioMode()){
				this.BackColor = Color.Silver;
				dustbinLabel.BackColor = System.Drawing.Color.Silver;
			}
			//Load the dustbin resource
			ResourceManager rm = new ResourceManager("ValdaVo.midero_common_scenario_files.images", 
				Assembly.GetExecutingAssembly());
			Bitmap bin = (Bitmap) rm.GetObject("recycleBin");
			// The pixel at (1,1) is taken as the background colour and made transparent.
			bin.MakeTransparent(bin.GetPixel(1,1));
			// Scales the icon to the label's client size (88 x 72 from the designer) so it fills
			// the label.
			Bitmap bin_resized = new Bitmap(dustbinLabel.Width, dustbinLabel.Height);
			Graphics g = Graphics.FromImage(bin_resized);
			g.DrawImage(
				bin,
				new Rectangle(0, 0, bin_resized.Width, bin_resized.Height),
				new Rectangle(0, 0, bin.Width, bin.Height), 
				GraphicsUnit.Pixel);
			// The Graphics and the source bitmap are no longer needed; only bin_resized stays
			// alive, owned by the label.
			g.Dispose();
			bin.Dispose();
			dustbinLabel.Image = bin_resized;
			dustbinLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			dustbinLabel.Text = "";
			
			((Bitmap)UserButtonsZoomGroup.Image).MakeTransparent(Color.White);
			((Bitmap)userButtonsGroup.Image).MakeTransparent(Color.White);
			
			// Runs after InitializeCustomControls because it sets the text of the tab buttons
			// created there, overwriting the designer text copied onto them.
			translate();
			// Table must be loaded before updateButtons copies its entries onto the hotspots.
			loadRemoteButtonTable();
			updateButtons();
		}
		#region Initializations 
		private void InitializeEventHandling()
		{
			// All four trees share one drag handler; it tells them apart by comparing contextTree
			// with each field.
			ABCTree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
			MiscTree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
			MedicTree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
			SoundsTree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
			// Events to keep track of the selected treenode
			ABCTree.MouseDown += new MouseEventHandler(this.TreeView_MouseDown);
			MiscTree.MouseDown += new MouseEventHandler(this.TreeView_MouseDown);
			MedicTree.MouseDown += new MouseEventHandler(this.TreeView_MouseDown);
			SoundsTree.MouseDown += new MouseEventHandler(this.TreeView_MouseDown);
			
			// Every hotspot reports a completed drop through the same handler, which keys the
			// table by the hotspot's Name.
			A1.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A2.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A3.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A4.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift1.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift2.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift3.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift4.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable); 
			C1.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C2.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C3.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C4.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);     
			CShift1.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift2.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift3.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift4.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable); 
		}

		private void InitializeCustomControls()
		{
			// SoundsTree is a MyFileTreeView; it is also passed to showTree as a TreeView, so it
			// derives from TreeView.
			ABCTree =new TreeView();
			MiscTree=new TreeView();
			MedicTree=new TreeView();
			SoundsTree= new MyFileTreeView();

			this.Controls.Add(ABCTree);
			// All four trees sit on top of each other, 8 px below the tab row: with ABCButton at y
			// 16 and height 23 that is y 47, and width runs from x 8 to the sounds button's right
			// edge (272 + default width 75 = 347), giving 339.
			ABCTree.Location = new Point(ABCButton.Left, ABCButton.Bottom + 8);
			ABCTree.Height = 572;
			ABCTree.Width =  soundsButton.Right - ABCButton.Left;
			ABCTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

			this.Controls.Add(MiscTree);
			MiscTree.Location = new Point(ABCButton.Left, ABCButton.Bottom + 8);
			MiscTree.Height = 572;
			MiscTree.Width =  soundsButton.Right - ABCButton.Left;
			MiscTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

			this.Controls.Add(MedicTree);
			MedicTree.Location = new Point(ABCButton.Left, ABCButton.Bottom + 8);
			MedicTree.Height = 572;
			MedicTree.Width =  soundsButton.Right - ABCButton.Left;
			MedicTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			
			this.Controls.Add(SoundsTree);
			SoundsTree.Location = new Point(ABCButton.Left, ABCButton.Bottom + 8);
			SoundsTree.Height = 572;
			SoundsTree.Width =  soundsButton.Right - ABCButton.Left;
			SoundsTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

			// Tab-style buttons take the place, size and text of the four designer buttons, which
			// are then removed from the form so only the tab buttons receive clicks.
			this.ABCTabButton = new TabStyleButton();
			this.miscTabButton = new TabStyleButton();
			this.medicTabButton = new TabStyleButton();
			this.soundsTabButton = new TabStyleButton();

			this.ABCTabButton.Name = "ABCTabButton";
			this.ABCTabButton.Location = this.ABCButton.Location;
			this.ABCTabButton.Size = this.ABCButton.Size;

			this.miscTabButton.Name = "miscTabButton";
			this.miscTabButton.Location = this.miscButton.Location;
			this.miscTabButton.Size = this.miscButton.Size;
			
			this.medicTabButton.Name = "medicTabButton";
			this.medicTabButton.Location = this.medButton.Location;
			this.medicTabButton.Size = this.medButton.Size;

			this.soundsTabButton.Name = "soundsTabButton";
			this.soundsTabButton.Location = this.soundsButton.Location;
			this.soundsTabButton.Size = this.soundsButton.Size;

			ABCTabButton.Text = ABCButton.Text;
			miscTabButton.Text = miscButton.Text;
			medicTabButton.Text = medButton.Text;
			soundsTabButton.Text = soundsButton.Text;

			this.ABCTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			this.miscTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			this.medicTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			this.soundsTabButton.Click += new EventHandler(this.OnTabButtonClicked);

			this.Controls.Remove(ABCButton);
			this.Controls.Remove(miscButton);
			this.Controls.Remove(medButton);
			this.Controls.Remove(soundsButton);

			this.Controls.Add(this.ABCTabButton);
			this.Controls.Add(this.miscTabButton);
			this.Controls.Add(this.medicTabButton);
			this.Controls.Add(this.soundsTabButton);
			
			// Starts with the first tab highlighted; Invalidate forces it to repaint in the
			// selected style.
			ABCTabButton.IsSelected = true;
			ABCTabButton.Invalidate();
		}
		
		private void loadTrees() 
		{ 
			treeImages = new ImageList();
			// One image list serves all four trees, so node image indexes must refer to the same
			// stream.
			treeImages.ImageStream = (ImageListStreamer)Params.resImages ("menuTreeImageListStream");
			ABCTree.ImageList = treeImages;
			MiscTree.ImageList = treeImages;
			MedicTree.ImageList = treeImages;
			SoundsTree.ImageList = treeImages;

			// Refreshes the user-defined events before reading them, so the trees include events
			// added since the last opening.
			ScenEdit.Get().updateUserEvents();
			ArrayList alist = ScenEdit.Get().UserEvents;

			TreeViewUtils utils = new TreeViewUtils();
			string tempno = Params.GetTempNumber();
			try {
				// The menu file name in Params persists between openings: the first time, the
				// default menu is read and a copy with the user events added is written to the
				// temp folder under a new name; later, the temp copy is both read and rewritten in
				// place.
				if (Params.loadedABCMenuFile.Equals(""))
				{
					// The name is recorded before the copy is written, so later openings take the
					// else branch.
					Params.loadedABCMenuFile = tempno + "abc.xml";
					utils.addUserEventsToXMLTree(alist,Params.MENU_FILE_ABC_FULLPATH, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType,false );
				}
				else
				{
					utils.addUserEventsToXMLTree(alist,Params.GetTempURL() + Params.loadedABCMenuFile, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType ,false);
				}
			} catch (Exception e) {
				// A failure is only logged; loadTree below still runs against the temp file name.
				Params.log(DateTime.Now + " (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to ABC menu file" + e.Message); 
			}
			utils.loadTree(ABCTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);
			try {
				if (Params.loadedMiscMenuFile.Equals(""))
				{
					Params.loadedMiscMenuFile = tempno + "misc.xml";
					utils.addUserEventsToXMLTree(alist, Params.MENU_FILE_MISC_FULLPATH, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
				}
				else
				{
					utils.addUserEventsToXMLTree(alist, Params.GetTempURL() + Params.loadedMiscMenuFile, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
				}
			} catch (Exception e) {
				Params.log(DateTime.Now + " (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to MISC menu file" + e.Message); 
			}
			utils.loadTree(MiscTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);
			try {
				if (Params.loadedMedicMenuFile.Equals(""))
				{
					Params.loadedMedicMenuFile = tempno + "medic.xml";
					utils.addUserEventsToXMLTree(alist, Params.MENU_FILE_MEDIC_FULLPATH, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
				}
				else
				{
					utils.addUserEventsToXMLTree(alist, Params.GetTempURL() + Params.loadedMedicMenuFile, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
				}
			} catch (Exception e) {
				Params.log(DateTime.Now + " (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to MED menu file" + e.Message); 
			}
			utils.loadTree(MedicTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
			// The sounds tree lists .wav files from the sounds folder rather than an XML menu.
			SoundsTree.fill(Params.SOUNDS_DIR, ".wav", false);
		}
		#endregion
		
		#region Functional 
		/// <summary>
		/// Load the Remote Control Table from the Remote.xml file or
		/// from the loadedRemoteXMLFile settings.
		/// </summary>
		public void loadRemoteButtonTable() 
		{
			try {
				// With no remote file recorded yet, the temp folder's remote.xml is read; after
				// the first OK, the name chosen there is used.
				if (Params.loadedRemoteIniFile.Equals(""))
					buttonTable = XMLRemoteControl.LoadRemoteControlFromXMLFile(Params.GetTempURL()+ "remote.xml");
				else
					buttonTable = XMLRemoteControl.LoadRemoteControlFromXMLFile(Params.GetTempURL()+ Params.loadedRemoteIniFile);
				Console.WriteLine("loaded remote control from file and updated buttons...");
			}
			catch (Exception e) {
				e.ToString();
				// On failure the table is left as it was before the call.
				Params.dbPriOut("Error deserializing remote control file.", 2);	
			}
		}

		public void updateButtons() 
		{
			// For each entry, the stored event is translated to display form and set on the
			// hotspot named by the key; keys that match no hotspot change nothing.
			IEnumerator e = buttonTable.GetEnumerator();
			while(e.MoveNext()) {
				string key = (string)((DictionaryEntry)e.Current).Key;
				string translatedEvent = (string)buttonTable[key];
				setEventOnRemote(key, eventTranslate(translatedEvent));
			} 
		}

		/// <summary>
		/// Called after a drop on a hotspot; Hashtable.Add throws on an existing key, so an old
		/// entry is removed first, making the drop a replace.
		/// </summary>
		public void updateButtonTable(HSpot hs) 
		{
			Console.WriteLine("updateButtonTable");
			if (buttonTable.ContainsKey(hs.Name))
				buttonTable.Remove(hs.Name);
			// Stored in retranslated form, the inverse of what updateButtons shows, so a load and
			// save round trip keeps the file form.
			buttonTable.Add(hs.Name, (object)eventRetranslate(hs.EventName));
		}

		private void setEventOnRemote(string key, string eventname) 
		{
			// Linear search by Name; returns at the first match, so only one hotspot per key is
			// updated.
			foreach (Control c in this.Controls) {
				if (c is HSpot) {
					if (((HSpot)c).Name.Equals(key)) {
						((HSpot)c).EventName = eventname;
						return;
					}
				}
			}
		}

		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{ 
			// Records the node under the cursor, or null on empty space, and selects it so the
			// drag that may follow starts from this node; every node is assumed to be a
			// MyTreeNode2.
			if (!(sender is TreeView)) return;
			contextTree=(TreeView)sender;	
			contextNode=(MyTreeNode2)contextTree.GetNodeAt(e.X,e.Y);
			contextTree.SelectedNode = contextNode;
		}

		private void OnItemDrag(object sender, ItemDragEventArgs e) 
		{
			// Only left-button drags start a drop; folders cannot be dragged.
			if (e.Button == MouseButtons.Left) {
				MyTreeNode2 cn;
				// Falls back to the tree's selected node when the press was not over a node.
				if(contextNode != null) 
					cn=contextNode;
				else
					cn=((MyTreeNode2)contextTree.SelectedNode);

				DataObject d=new DataObject();
				if (!cn.IsFolder) {
					// The node text gets a prefix naming the tree it came from, e.g. a leaf "X" in
					// the sounds tree becomes "SNDX"; the translate methods and UsedSounds rely on
					// these prefixes.
					string key = cn.Text;
					if (contextTree == MedicTree)
						key = TreeViewUtils.MedicMenuType +key;
					else if (contextTree == ABCTree)
						key = TreeViewUtils.ABCMenuType + key;
					else if (contextTree == MiscTree)
						key = TreeViewUtils.MiscMenuType + key;
					else if (contextTree == SoundsTree)
						key = "SND" + key;
					d.SetData(typeof(string),key);
					// DoDragDrop blocks until the drop finishes; the hotspot receiving the string
					// handles the assignment.
					DragDropEffects dde = contextTree.DoDragDrop(d,DragDropEffects.All);
				}
			}
		}

		private void OnDustBinDragOver(object sender, DragEventArgs e)
		{
			// Accepts only drags that carry an HSpot, so leaves dragged from the trees, which
			// carry strings, show no drop effect here.
			if (e.Data.GetDataPresent(typeof(HSpot)))
				e.Effect = DragDropEffects.Move;
		}

		private void OnDustBinDragDrop(object sender, DragEventArgs e) 
		{
			if (e.Data.GetDataPresent(typeof(HSpot))) {
				HSpot source = (HSpot)e.Data.GetData(typeof(HSpot));
				if (source != null) {
					// Clears both the table entry and the hotspot, so the button disappears from
					// the next save.
					if (buttonTable.ContainsKey(source.Name))
						buttonTable.Remove(source.Name);
					source.EventName="";
					source.empty();
				}
			}
		}

		//These translation methods doesn't really belong here,
		//but they work...
		private string eventRetranslate(string s) {
			// Anything shorter than four characters, such as an empty name or a bare prefix,
			// passes through unchanged.
			if (s.Length < 4)
				return s;
			else {
				// After a matching prefix, the first three characters are stripped and the rest is
				// mapped by the matching default table, e.g. prefix + "x" becomes prefix +
				// retranslate("x"); other names are returned unchanged.
				if (s.StartsWith(TreeViewUtils.ABCMenuType))
					s = TreeViewUtils.ABCMenuType + Params.DefaultABC.retranslate(s.Substring(3));
				if (s.StartsWith(TreeViewUtils.MiscMenuType))
					s = TreeViewUtils.MiscMenuType + Params.DefaultMisc.retranslate(s.Substring(3));
				if (s.StartsWith(TreeViewUtils.MedicMenuType))
					s = TreeViewUtils.MedicMenuType + Params.DefaultMedication.retranslate(s.Substring(3));

				return s;
			}
		}

		/// <summary>
		/// Inverse direction of eventRetranslate: turns stored event names into the display form
		/// set on the hotspots.
		/// </summary>
		private string eventTranslate(string s) {
			if (s.Length < 4)
				return s;
			else {
				if (s.StartsWith(TreeViewUtils.ABCMenuType))
					s = TreeViewUtils.ABCMenuType + Params.DefaultABC.translate(s.Substring(3));
				if (s.StartsWith(TreeViewUtils.MiscMenuType))
					s = TreeViewUtils.MiscMenuType + Params.DefaultMisc.translate(s.Substring(3));
				if (s.StartsWith(TreeViewUtils.MedicMenuType))
					s = TreeViewUtils.MedicMenuType + Params.DefaultMedication.translate(s.Substring(3));
				
				return s;
			}
		}
		#endregion
		#region Autogenerated Code 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(RemoteControlSetup));
			this.dustbinLabel = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.A5 = new HSpot();
			this.A4 = new HSpot();
			this.A3 = new HSpot();
			this.A2 = new HSpot();
			this.A1 = new HSpot();
			this.AShift5 = new HSpot();
			this.AShift4 = new HSpot();
			this.AShift3 = new HSpot();
			this.AShift2 = new HSpot();
			this.AShift1 = new HSpot();
			this.userButtonsGroup = new System.Windows.Forms.PictureBox();
			this.UserButtonsZoomGroup = new System.Windows.Forms.PictureBox();
			this.ABCButton = new System.Windows.Forms.Button();
			this.miscButton = new System.Windows.Forms.Button();
			this.medButton = new System.Windows.Forms.Button();
			this.soundsButton = new System.Windows.Forms.Button();
			this.dustBinTextLabel = new System.Windows.Forms.Label();
			this.C5 = new HSpot();
			this.C4 = new HSpot();
			this.C3 = new HSpot();
			this.C2 = new HSpot();
			this.C1 = new HSpot();
			this.CShift5 = new HSpot();
			this.CShift4 = new HSpot();
			this.CShift3 = new HSpot();
			this.CShift2 = new HSpot();
			this.CShift1 = new HSpot();
			this.cardiacLabel = new System.Windows.Forms.Label();
			this.airwayLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.remoteDescriptionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dustbinLabel
			// 
			this.dustbinLabel.AllowDrop = true;
			this.dustbinLabel.BackColor = System.Drawing.Color.Transparent;
			this.dustbinLabel.Location = new System.Drawing.Point(424, 440);
			this.dustbinLabel.Name = "dustbinLabel";
			this.dustbinLabel.Size = new System.Drawing.Size(88, 72);
			this.dustbinLabel.TabIndex = 36;
			this.dustbinLabel.Text = "DUSTBIN - text not visible, image loaded in constructor";
			this.dustbinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.dustbinLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDustBinDragDrop);
			this.dustbinLabel.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDustBinDragOver);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(488, 596);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 35;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OnOkClicked);
			// 
			// A5
			// 
			this.A5.AllowDrop = true;
			this.A5.BackColor = System.Drawing.Color.Red;
			this.A5.EventName = "";
			this.A5.Location = new System.Drawing.Point(592, 244);
			this.A5.Name = "A5";
			this.A5.Size = new System.Drawing.Size(28, 16);
			this.A5.TabIndex = 34;
			this.A5.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// A4
			// 
			this.A4.AllowDrop = true;
			this.A4.BackColor = System.Drawing.Color.Red;
			this.A4.EventName = "";
			this.A4.Location = new System.Drawing.Point(552, 244);
			this.A4.Name = "A4";
			this.A4.Size = new System.Drawing.Size(28, 16);
			this.A4.TabIndex = 33;
			this.A4.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// A3
			// 
			this.A3.AllowDrop = true;
			this.A3.BackColor = System.Drawing.Color.Red;
			this.A3.EventName = "";
			this.A3.Location = new System.Drawing.Point(516, 244);
			this.A3.Name = "A3";
			this.A3.Size = new System.Drawing.Size(28, 16);
			this.A3.TabIndex = 32;
			this.A3.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// A2
			// 
			this.A2.AllowDrop = true;
			this.A2.BackColor = System.Drawing.Color.Red;
			this.A2.EventName = "";
			this.A2.Location = new System.Drawing.Point(476, 244);
			this.A2.Name = "A2";
			this.A2.Size = new System.Drawing.Size(28, 16);
			this.A2.TabIndex = 31;
			this.A2.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// A1
			// 
			this.A1.AllowDrop = true;
			this.A1.BackColor = System.Drawing.Color.Red;
			this.A1.EventName = "";
			this.A1.Location = new System.Drawing.Point(436, 244);
			this.A1.Name = "A1";
			this.A1.Size = new System.Drawing.Size(28, 16);
			this.A1.TabIndex = 30;
			this.A1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// AShift5
			// 
			this.AShift5.AllowDrop = true;
			this.AShift5.BackColor = System.Drawing.Color.Red;
			this.AShift5.EventName = "";
			this.AShift5.Location = new System.Drawing.Point(592, 212);
			this.AShift5.Name = "AShift5";
			this.AShift5.Size = new System.Drawing.Size(28, 12);
			this.AShift5.TabIndex = 29;
			this.AShift5.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// AShift4
			// 
			this.AShift4.AllowDrop = true;
			this.AShift4.BackColor = System.Drawing.Color.Red;
			this.AShift4.EventName = "";
			this.AShift4.Location = new System.Drawing.Point(552, 212);
			this.AShift4.Name = "AShift4";
			this.AShift4.Size = new System.Drawing.Size(28, 12);
			this.AShift4.TabIndex = 28;
			this.AShift4.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// AShift3
			// 
			this.AShift3.AllowDrop = true;
			this.AShift3.BackColor = System.Drawing.Color.Red;
			this.AShift3.EventName = "";
			this.AShift3.Location = new System.Drawing.Point(516, 212);
			this.AShift3.Name = "AShift3";
			this.AShift3.Size = new System.Drawing.Size(28, 12);
			this.AShift3.TabIndex = 27;
			this.AShift3.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// AShift2
			// 
			this.AShift2.AllowDrop = true;
			this.AShift2.BackColor = System.Drawing.Color.Red;
			this.AShift2.EventName = "";
			this.AShift2.Location = new System.Drawing.Point(476, 212);
			this.AShift2.Name = "AShift2";
			this.AShift2.Size = new System.Drawing.Size(28, 12);
			this.AShift2.TabIndex = 26;
			this.AShift2.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// AShift1
			// 
			this.AShift1.AllowDrop = true;
			this.AShift1.BackColor = System.Drawing.Color.Red;
			this.AShift1.EventName = "";
			this.AShift1.Location = new System.Drawing.Point(436, 212);
			this.AShift1.Name = "AShift1";
			this.AShift1.Size = new System.Drawing.Size(28, 12);
			this.AShift1.TabIndex = 25;
			this.AShift1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// userButtonsGroup
			// 
			this.userButtonsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.userButtonsGroup.Image = ((System.Drawing.Image)(resources.GetObject("userButtonsGroup.Image")));
			this.userButtonsGroup.Location = new System.Drawing.Point(424, 344);
			this.userButtonsGroup.Name = "userButtonsGroup";
			this.userButtonsGroup.Size = new System.Drawing.Size(208, 64);
			this.userButtonsGroup.TabIndex = 24;
			this.userButtonsGroup.TabStop = false;
			// 
			// UserButtonsZoomGroup
			// 
			this.UserButtonsZoomGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UserButtonsZoomGroup.Image = ((System.Drawing.Image)(resources.GetObject("UserButtonsZoomGroup.Image")));
			this.UserButtonsZoomGroup.Location = new System.Drawing.Point(424, 16);
			this.UserButtonsZoomGroup.Name = "UserButtonsZoomGroup";
			this.UserButtonsZoomGroup.Size = new System.Drawing.Size(209, 248);
			this.UserButtonsZoomGroup.TabIndex = 23;
			this.UserButtonsZoomGroup.TabStop = false;
			// 
			// ABCButton
			// 
			this.ABCButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ABCButton.Location = new System.Drawing.Point(8, 16);
			this.ABCButton.Name = "ABCButton";
			this.ABCButton.Size = new System.Drawing.Size(56, 23);
			this.ABCButton.TabIndex = 37;
			this.ABCButton.Text = "<abcText>";
			this.ABCButton.Click += new System.EventHandler(this.OnTabButtonClicked);
			// 
			// miscButton
			// 
			this.miscButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.miscButton.Location = new System.Drawing.Point(64, 16);
			this.miscButton.Name = "miscButton";
			this.miscButton.Size = new System.Drawing.Size(112, 23);
			this.miscButton.TabIndex = 38;
			this.miscButton.Text = "<miscText>";
			this.miscButton.Click += new System.EventHandler(this.OnTabButtonClicked);
			// 
			// medButton
			// 
			this.medButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.medButton.Location = new System.Drawing.Point(176, 16);
			this.medButton.Name = "medButton";
			this.medButton.Size = new System.Drawing.Size(96, 23);
			this.medButton.TabIndex = 39;
			this.medButton.Text = "<medicText>";
			this.medButton.Click += new System.EventHandler(this.OnTabButtonClicked);
			// 
			// soundsButton
			// 
			this.soundsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.soundsButton.Location = new System.Drawing.Point(272, 16);
			this.soundsButton.Name = "soundsButton";
			this.soundsButton.TabIndex = 40;
			this.soundsButton.Text = "<soundsText>";
			this.soundsButton.Click += new System.EventHandler(this.OnTabButtonClicked);
			// 
			// dustBinTextLabel
			// 
			this.dustBinTextLabel.Location = new System.Drawing.Point(416, 520);
			this.dustBinTextLabel.Name = "dustBinTextLabel";
			this.dustBinTextLabel.Size = new System.Drawing.Size(104, 56);
			this.dustBinTextLabel.TabIndex = 41;
			this.dustBinTextLabel.Text = "<dustbinText>";
			this.dustBinTextLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// C5
			// 
			this.C5.AllowDrop = true;
			this.C5.BackColor = System.Drawing.Color.Red;
			this.C5.EventName = "";
			this.C5.Location = new System.Drawing.Point(592, 384);
			this.C5.Name = "C5";
			this.C5.Size = new System.Drawing.Size(28, 20);
			this.C5.TabIndex = 51;
			this.C5.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// C4
			// 
			this.C4.AllowDrop = true;
			this.C4.BackColor = System.Drawing.Color.Red;
			this.C4.EventName = "";
			this.C4.Location = new System.Drawing.Point(552, 384);
			this.C4.Name = "C4";
			this.C4.Size = new System.Drawing.Size(28, 20);
			this.C4.TabIndex = 50;
			this.C4.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// C3
			// 
			this.C3.AllowDrop = true;
			this.C3.BackColor = System.Drawing.Color.Red;
			this.C3.EventName = "";
			this.C3.Location = new System.Drawing.Point(516, 384);
			this.C3.Name = "C3";
			this.C3.Size = new System.Drawing.Size(28, 20);
			this.C3.TabIndex = 49;
			this.C3.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// C2
			// 
			this.C2.AllowDrop = true;
			this.C2.BackColor = System.Drawing.Color.Red;
			this.C2.EventName = "";
			this.C2.Location = new System.Drawing.Point(476, 384);
			this.C2.Name = "C2";
			this.C2.Size = new System.Drawing.Size(28, 20);
			this.C2.TabIndex = 48;
			this.C2.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// C1
			// 
			this.C1.AllowDrop = true;
			this.C1.BackColor = System.Drawing.Color.Red;
			this.C1.EventName = "";
			this.C1.Location = new System.Drawing.Point(436, 384);
			this.C1.Name = "C1";
			this.C1.Size = new System.Drawing.Size(28, 20);
			this.C1.TabIndex = 47;
			this.C1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// CShift5
			// 
			this.CShift5.AllowDrop = true;
			this.CShift5.BackColor = System.Drawing.Color.Red;
			this.CShift5.EventName = "";
			this.CShift5.Location = new System.Drawing.Point(592, 352);
			this.CShift5.Name = "CShift5";
			this.CShift5.Size = new System.Drawing.Size(28, 16);
			this.CShift5.TabIndex = 46;
			this.CShift5.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// CShift4
			// 
			this.CShift4.AllowDrop = true;
			this.CShift4.BackColor = System.Drawing.Color.Red;
			this.CShift4.EventName = "";
			this.CShift4.Location = new System.Drawing.Point(552, 352);
			this.CShift4.Name = "CShift4";
			this.CShift4.Size = new System.Drawing.Size(28, 16);
			this.CShift4.TabIndex = 45;
			this.CShift4.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// CShift3
			// 
			this.CShift3.AllowDrop = true;
			this.CShift3.BackColor = System.Drawing.Color.Red;
			this.CShift3.EventName = "";
			this.CShift3.Location = new System.Drawing.Point(516, 352);
			this.CShift3.Name = "CShift3";
			this.CShift3.Size = new System.Drawing.Size(28, 16);
			this.CShift3.TabIndex = 44;
			this.CShift3.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// CShift2
			// 
			this.CShift2.AllowDrop = true;
			this.CShift2.BackColor = System.Drawing.Color.Red;
			this.CShift2.EventName = "";
			this.CShift2.Location = new System.Drawing.Point(476, 352);
			this.CShift2.Name = "CShift2";
			this.CShift2.Size = new System.Drawing.Size(28, 16);
			this.CShift2.TabIndex = 43;
			this.CShift2.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// CShift1
			// 
			this.CShift1.AllowDrop = true;
			this.CShift1.BackColor = System.Drawing.Color.Red;
			this.CShift1.EventName = "";
			this.CShift1.Location = new System.Drawing.Point(436, 352);
			this.CShift1.Name = "CShift1";
			this.CShift1.Size = new System.Drawing.Size(28, 16);
			this.CShift1.TabIndex = 42;
			this.CShift1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			// 
			// cardiacLabel
			// 
			this.cardiacLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cardiacLabel.Location = new System.Drawing.Point(480, 324);
			this.cardiacLabel.Name = "cardiacLabel";
			this.cardiacLabel.Size = new System.Drawing.Size(128, 20);
			this.cardiacLabel.TabIndex = 52;
			this.cardiacLabel.Text = "<cardiacLabelText>";
			this.cardiacLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// airwayLabel
			// 
			this.airwayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.airwayLabel.Location = new System.Drawing.Point(480, 180);
			this.airwayLabel.Name = "airwayLabel";
			this.airwayLabel.Size = new System.Drawing.Size(132, 20);
			this.airwayLabel.TabIndex = 53;
			this.airwayLabel.Text = "<airwayLabelText>";
			this.airwayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(572, 596);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 54;
			this.cancelButton.Text = "Cancel";
			// 
			// remoteDescriptionLabel
			// 
			this.remoteDescriptionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.remoteDescriptionLabel.Location = new System.Drawing.Point(380, 24);
			this.remoteDescriptionLabel.Name = "remoteDescriptionLabel";
			this.remoteDescriptionLabel.Size = new System.Drawing.Size(188, 108);
			this.remoteDescriptionLabel.TabIndex = 55;
			this.remoteDescriptionLabel.Text = "<remoteDescription>";
			this.remoteDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RemoteControlSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(656, 629);
			this.Controls.Add(this.remoteDescriptionLabel);
			this.Controls.Add(this.cardiacLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.airwayLabel);
			this.Controls.Add(this.C5);
			this.Controls.Add(this.C4);
			this.Controls.Add(this.C3);
			this.Controls.Add(this.C2);
			this.Controls.Add(this.C1);
			this.Controls.Add(this.CShift5);
			this.Controls.Add(this.CShift4);
			this.Controls.Add(this.CShift3);
			this.Controls.Add(this.CShift2);
			this.Controls.Add(this.CShift1);
			this.Controls.Add(this.dustBinTextLabel);
			this.Controls.Add(this.soundsButton);
			this.Controls.Add(this.miscButton);
			this.Controls.Add(this.medButton);
			this.Controls.Add(this.ABCButton);
			this.Controls.Add(this.dustbinLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.A5);
			this.Controls.Add(this.A4);
			this.Controls.Add(this.A3);
			this.Controls.Add(this.A2);
			this.Controls.Add(this.A1);
			this.Controls.Add(this.AShift5);
			this.Controls.Add(this.AShift4);
			this.Controls.Add(this.AShift3);
			this.Controls.Add(this.AShift2);
			this.Controls.Add(this.AShift1);
			this.Controls.Add(this.UserButtonsZoomGroup);
			this.Controls.Add(this.userButtonsGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "RemoteControlSetup";
			this.Text = "<configureRemoteControlDialogText>";
			this.ResumeLayout(false);
		}
		#endregion

		private void showTree(TreeView tv) {
			// Hides every tree view among the form's direct children, so exactly one tree is
			// visible afterwards.
			foreach (Control c in this.Controls) {
				if (c is TreeView)
					c.Hide();
			}
			tv.Show();
		}

		// OK Click: Serializes the Remote Control Button Table found in XMLRemoteControlButtons.cs
		private void OnOkClicked(object sender, System.EventArgs e) {
			// The temp number is only used when no remote file name has been chosen yet.
			string tempnumber = Params.GetTempNumber();
			ScenEdit se = ScenEdit.Get();
			try {
				// The first OK picks a new file name and records it in Params, so later openings
				// and saves use the same file.
				if(Params.loadedRemoteIniFile.Equals(""))
					Params.loadedRemoteIniFile = tempnumber + "remote.xml";
				XMLRemoteControl.SaveRemoteControlToXMLFile(Params.GetTempURL() + Params.loadedRemoteIniFile, buttonTable);
				// 5.2.0 Save used ValdaVo-specific sounds to Params.SOUNDS_DIR_TEMP
				// since the scenario is saved in the temp folder and can include the user sounds
				ArrayList snds = XMLRemoteControl.GetUsedSoundsOnRemoteControl(Params.GetTempURL() + Params.loadedRemoteIniFile);
				foreach (string snd in snds) {
					string src = Params.SOUNDS_DIR +  snd + ".wav";
                    string dest = Params.SOUNDS_DIR_TEMP + snd + ".wav";
					try {
						// With overwrite false, an existing destination also raises IOException;
						// it lands in the same catch, and the loop carries on with the next sound.
						System.IO.File.Copy(src, dest, false);
					} catch (System.IO.IOException) {
						Params.dbPriOut("Could not find sound file \"" + snd + ".wav\" in sounds folder", 2);
					}
				}
			}
			catch (Exception ex) {
				// A save failure is shown in the status bar and logged but does not keep the
				// dialog open.
				se.DisplayStatus(Params.resTranslate("UnableStoreRemButtTabText")); 
				Params.dbPriOut("Error writing remote.xml file.", 1);
				Params.log(DateTime.Now + " (RemoteControlSetup.cs) OnOKExit(object, EventArgs): Error serializing Remote Control in XML format to temporary directory.");
				Params.log("    " + ex.Message);
			}
			// Set after the try, so the dialog closes with OK whether or not the save worked.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		#region Tabbutton mess...
		/// <summary>
		/// Exactly the clicked tab is marked selected and every other one is cleared; each is
		/// repainted to show its new state.
		/// </summary>
		private void OnTabButtonClicked(object sender, System.EventArgs e) {
			foreach (Control c in this.Controls) {
				if (c is TabStyleButton) {
					if (c == sender) {
						string name = ((Button)c).Name;
						// Any tab name other than the first three shows the sounds tree.
						if (name.Equals("ABCTabButton"))
							showTree(ABCTree);
						else if (name.Equals("miscTabButton"))
							showTree(MiscTree);
						else if (name.Equals("medicTabButton"))
							showTree(MedicTree);
						else showTree(SoundsTree);
						
						((TabStyleButton)c).IsSelected = true;
						c.Invalidate();
					}
					else {
						((TabStyleButton)c).IsSelected = false;
						c.Invalidate();
					}
				}
			}
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		
		#region Translations
		/// <summary>
		/// Translates the dialog to a new language
		/// </summary>
		private void translate()
		{
			// Each visible text is looked up by a resource key that matches the placeholder the
			// designer put in that control.
			this.Text = Params.resTranslate("configureRemoteControlDialogText");
            airwayLabel.Text = Params.resTranslate("airwayLabelText");
            cardiacLabel.Text = Params.resTranslate("cardiacLabelText");
            dustBinTextLabel.Text = Params.resTranslate("dustbinText");
			ABCTabButton.Text = Params.resTranslate("abcText");
			miscTabButton.Text = Params.resTranslate("miscText");
			medicTabButton.Text = Params.resTranslate("medicText");
			soundsTabButton.Text = Params.resTranslate("soundsText");
			remoteDescriptionLabel.Text = Params.resTranslate("remoteDescription");
		}
		#endregion
	}
}
