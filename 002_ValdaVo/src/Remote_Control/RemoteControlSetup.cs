/*
 * Builds a dialog in which the user assigns menu events and sounds to twenty hotspots on a remote
 * control picture by drag and drop. The constructor lays out the designer controls, replaces the
 * four plain buttons with tab-style buttons over four stacked trees, fills three menu trees from
 * temporary XML copies merged with user events and a fourth from .wav files, then loads a button
 * table from a temporary remote XML file and pushes it into the hotspots. Dragging a tree leaf
 * carries a prefixed string; when a hotspot raises HSpotDDPerformed, updateButtonTable stores its
 * event name, untranslated, under the hotspot's name. The dustbin clears a hotspot, and OK writes
 * the table back and copies every used sound into the temporary sounds folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CtgMonitor;
using System.Media;

namespace ValdaVo.Remote_Control
{
	public class RemoteControlSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gathers the EventName of every hotspot that is a direct child of the form and whose name
		/// does not start with "ABC", "MIS" or "MED". Names keep any prefix they carry, and a
		/// hotspot with an empty EventName also passes the test, so it appears as an empty string.
		/// </summary>
		public string[] UsedSounds
		{
			get
			{
				ArrayList tempArrayList = new ArrayList();
				foreach(Control ctrlControl in Controls)
				{
					if( ctrlControl is HSpot && !( ( (HSpot) (ctrlControl) ).EventName.StartsWith( "ABC" ) || ( (HSpot) (ctrlControl) ).EventName.StartsWith( "MIS" ) || ( (HSpot) (ctrlControl) ).EventName.StartsWith( "MED" ) ) )
					{
						tempArrayList.Add( ( (HSpot) (ctrlControl) ).EventName );
					}
				}
				// The ArrayList is copied into an array sized to its count, so an empty list gives
				// a zero-length array, not null.
				int iCount = 0;
				string[] tempStrings = new string[ tempArrayList.Count ];
				foreach( string tempString in tempArrayList )
				{
					tempStrings[ iCount++ ] = tempString;
				}
				return tempStrings;
			}
		}

		private System.Windows.Forms.TreeView ABCTree;
		private System.Windows.Forms.TreeView MiscTree;
		private System.Windows.Forms.TreeView MedicTree;
		private MyFileTreeView SoundsTree;
		private System.Windows.Forms.ImageList treeImages;
		private System.Windows.Forms.Button ABCButton;
		private System.Windows.Forms.Button miscButton;
		private System.Windows.Forms.Button medButton;
		private System.Windows.Forms.Button soundsButton;
		private System.Windows.Forms.PictureBox userButtonsGroup;
		private System.Windows.Forms.PictureBox UserButtonsZoomGroup;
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
		/// <summary>
		/// Only ever disposed in Dispose; nothing in this class adds to it.
		/// </summary>
		private System.ComponentModel.Container components = null;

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
		/// Maps a hotspot Name such as "A1" or "CShift3" to its event name in untranslated form,
		/// which is the form written to the remote XML file. updateButtons translates the names for
		/// display, while updateButtonTable and the dustbin edit the table.
		/// </summary>
		private Hashtable buttonTable;

		/// <summary>
		/// Set by TreeView_MouseDown and read by OnItemDrag, so a drag always refers to the tree
		/// and node that were last pressed.
		/// </summary>
		private TreeView contextTree;
		private MyTreeNode2 contextNode;

		/// <summary>
		/// The call order matters: InitializeCustomControls reads button bounds made by
		/// InitializeComponent, event wiring needs the trees and hotspots to exist, and translate
		/// writes to the tab buttons. The empty buttonTable made here stays in place if
		/// loadRemoteButtonTable fails, so updateButtons then has nothing to do.
		/// </summary>
		public RemoteControlSetup()
		{
			//Load components
			InitializeComponent();

			//Load custom Controls
			InitializeCustomControls();

			//Add EventHandling
			InitializeEventHandling();

			//Load Trees
			loadTrees();
			
			//Create Button Table for remote control
			buttonTable = new Hashtable();
            
			//copy the background color from sim context (could it not be changed?!)
			if(!RuntimeModeController.IsScenarioMode())
			{
				// Outside scenario mode the form and the dustbin label are set to silver,
				// replacing the designer colour.
				this.BackColor=System.Drawing.Color.Silver;
				dustbinLabel.BackColor=System.Drawing.Color.Silver;
			}

			//Set dustbin image. Text is never shown
			ResourceManager res_man = new ResourceManager("ValdaVo.midero_common_scenario_files.images",System.Reflection.Assembly.GetExecutingAssembly());
			// The pixel at (1,1) is taken as the background colour and made transparent. The image
			// is then scaled into a new bitmap the size of the label, and the source bitmap is
			// disposed once it has been drawn.
			Bitmap recycleBinImage = (Bitmap)res_man.GetObject("recycleBin");
			recycleBinImage.MakeTransparent(recycleBinImage.GetPixel(1,1));
			Bitmap transImage = new Bitmap(dustbinLabel.Width,dustbinLabel.Height);
			Graphics graph = Graphics.FromImage(transImage);
			graph.DrawImage(recycleBinImage,new Rectangle(0,0,transImage.Width,transImage.Height),new Rectangle(0,0,recycleBinImage.Width,recycleBinImage.Height),GraphicsUnit.Pixel);
			graph.Dispose();
			recycleBinImage.Dispose();
			dustbinLabel.Image = transImage;
			dustbinLabel.ImageAlign = ContentAlignment.MiddleCenter;
			// The designer text would otherwise show over the image.
			dustbinLabel.Text="";

			//MAke the zoom groups transparent so that they blend with the background.
			((Bitmap)(UserButtonsZoomGroup.Image)).MakeTransparent(Color.White);
			((Bitmap)(userButtonsGroup.Image)).MakeTransparent(Color.White);

			//Translate labels
			translate();

			//Load the default remote button mappings for remote control.
			loadRemoteButtonTable();
			updateButtons();
		}

		/// <summary>
		/// All four trees send drags to OnItemDrag and mouse presses to TreeView_MouseDown. Each of
		/// the twenty hotspots reports a completed drop to updateButtonTable, which keeps
		/// buttonTable in step with what the hotspots show.
		/// </summary>
		private void InitializeEventHandling()
		{
			ABCTree.ItemDrag += new ItemDragEventHandler(OnItemDrag);
			MiscTree.ItemDrag += new ItemDragEventHandler(OnItemDrag);
			MedicTree.ItemDrag += new ItemDragEventHandler(OnItemDrag);
			SoundsTree.ItemDrag += new ItemDragEventHandler(OnItemDrag);

			ABCTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			MiscTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			MedicTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			SoundsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
			
			A1.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A2.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A3.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A4.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			A5.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift1.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift2.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift3.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift4.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			AShift5.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C1.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C2.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C3.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			C4.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
            C5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift1.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift2.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift3.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
			CShift4.HSpotDDPerformed+=new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
            CShift5.HSpotDDPerformed += new HSpot.HSpotDDPerformedEvent(this.updateButtonTable);
		}

        private void InitializeCustomControls()
		{
			// All four trees get the same location and size, so they lie on top of each other and
			// showTree decides which one is visible. With ABCButton at (8,16), height 23, y_start
			// is 8+39 = 47. With soundsButton at x 272 and the default button width of 75, each
			// tree is 347-8 = 339 wide.
			int y_start = 8+ABCButton.Bottom;
			
			ABCTree = new TreeView();
			MiscTree = new TreeView();
			MedicTree = new TreeView();
			SoundsTree = new MyFileTreeView();
			
			Controls.Add(ABCTree);
			ABCTree.Location = new Point(ABCButton.Left,y_start);
			ABCTree.Height = 572;
			ABCTree.Width = soundsButton.Right - ABCButton.Left;
			ABCTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;

			Controls.Add(MiscTree);
			MiscTree.Location = new Point(ABCButton.Left,y_start);
			MiscTree.Height = 572;
			MiscTree.Width = soundsButton.Right - ABCButton.Left;
			MiscTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;

			Controls.Add(MedicTree);
			MedicTree.Location = new Point(ABCButton.Left,y_start);
			MedicTree.Height = 572;
			MedicTree.Width = soundsButton.Right - ABCButton.Left;
			MedicTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
			
			Controls.Add(SoundsTree);
			SoundsTree.Location = new Point(ABCButton.Left,y_start);
			SoundsTree.Height = 572;
			SoundsTree.Width = soundsButton.Right - ABCButton.Left;
			SoundsTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
			
			//Remove the four standard buttons from the form and place the tabbuttons instead.
			ABCTabButton = new TabStyleButton();
			miscTabButton = new TabStyleButton();
			medicTabButton = new TabStyleButton();
			soundsTabButton = new TabStyleButton();
            
			ABCTabButton.Name = "ABCTabButton";
			ABCTabButton.Location = ABCButton.Location;
			ABCTabButton.Size = ABCButton.Size;

			miscTabButton.Name = "miscTabButton";
			miscTabButton.Location = miscButton.Location;
			miscTabButton.Size = miscButton.Size;
			
			medicTabButton.Name = "medicTabButton";
			medicTabButton.Location = medButton.Location;
			medicTabButton.Size = medButton.Size;
	
			soundsTabButton.Name = "soundsTabButton";
			soundsTabButton.Location = soundsButton.Location;
			soundsTabButton.Size = soundsButton.Size;

			ABCTabButton.Text = ABCButton.Text;
			miscTabButton.Text = miscButton.Text;
			medicTabButton.Text = medButton.Text;
			soundsTabButton.Text = soundsButton.Text;

			ABCTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			miscTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			medicTabButton.Click += new EventHandler(this.OnTabButtonClicked);
			soundsTabButton.Click += new EventHandler(this.OnTabButtonClicked);

			Controls.Remove(ABCButton);
			Controls.Remove(miscButton);
			Controls.Remove(medButton);
			Controls.Remove(soundsButton);
			Controls.Add(ABCTabButton);
			Controls.Add(miscTabButton);
			Controls.Add(medicTabButton);
			Controls.Add(soundsTabButton);

			//Set tabButton as selected
			ABCTabButton.IsSelected=true;
			ABCTabButton.Invalidate();
		}

		private void loadTrees()
		{
			//assign imagelist to each tree
			treeImages = new ImageList();
			// A single image list, read from a resource stream, is shared by all four trees.
			treeImages.ImageStream = (ImageListStreamer) Params.resImages("menuTreeImageListStream");
			ABCTree.ImageList = treeImages;
			MiscTree.ImageList = treeImages;
			MedicTree.ImageList = treeImages;
			SoundsTree.ImageList = treeImages;

			//get userEventArraylist and write to copy of MENU_FILE_ABC
			ScenEdit.Get().updateUserEvents();
			ArrayList userEvents = ScenEdit.Get().UserEvents;
			TreeViewUtils tvu = new TreeViewUtils();

			// One temporary number is shared by all three new menu file names; if it returned N,
			// the names would be "Nabc.xml", "Nmisc.xml" and "Nmedic.xml".
			string fileNumber = Params.GetTempNumber();

			/******ADD USER EVENTS TO COPY OF ORIGINAL*/
		
 
			try
			{
				// An empty loadedABCMenuFile means no scenario file is loaded. The default menu,
				// merged with user events, is then written to a new temporary file whose name is
				// stored in Params for later use. Otherwise the existing temporary file is
				// rewritten in place. A failure is only logged, and loadTree still runs on
				// whatever path is set.
				if(Params.loadedABCMenuFile.Equals(""))		//NEW, empty remote control - no scenario selected
				{
					Params.loadedABCMenuFile = fileNumber + "abc.xml";
					tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_ABC_FULLPATH, Params.GetTempURL()+Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, false);
				}
				else		//loaded from a scenario file
				{
					//Overwrite loaded remote menu file with default + user defined events
					tvu.addUserEventsToXMLTree(userEvents, Params.GetTempURL()+Params.loadedABCMenuFile, Params.GetTempURL()+Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType, false);
				}
			}
			catch(Exception e)
			{
				System.DateTime d= DateTime.Now;
				Params.log(d.ToString()+" (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to ABC menu file"+e.Message);
			}
			/*********ADD USER EVENTS TO COPY OF ORIGINAL END*/

			/**Load the modified copies into the trees**/
			tvu.loadTree(ABCTree,Params.GetTempURL()+Params.loadedABCMenuFile,TreeViewUtils.ABCMenuType);
			
			try
			{
				// Same pattern as the ABC menu: the Misc file is either created from the default
				// or rewritten in place, and errors are only logged.
				if(Params.loadedMiscMenuFile.Equals(""))	//NEW, empty remote control - no scenario selected
				{
					Params.loadedMiscMenuFile = fileNumber + "misc.xml";
					tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MISC_FULLPATH, Params.GetTempURL()+Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
				}
				else		//loaded from scenario file
				{
					//Overwrite loaded remote menu file with default + user defined events
					tvu.addUserEventsToXMLTree(userEvents, Params.GetTempURL()+Params.loadedMiscMenuFile, Params.GetTempURL()+Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType, false);
				}
			}
			catch(Exception e)
			{
				System.DateTime d= DateTime.Now;
				Params.log(d.ToString()+" (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to MISC menu file"+e.Message);
			}
			tvu.loadTree(MiscTree,Params.GetTempURL()+Params.loadedMiscMenuFile,TreeViewUtils.MiscMenuType);
			
			try
			{
				// Same pattern for the medication menu.
				if(Params.loadedMedicMenuFile.Equals(""))
				{
					Params.loadedMedicMenuFile = fileNumber + "medic.xml";
					tvu.addUserEventsToXMLTree(userEvents, Params.MENU_FILE_MEDIC_FULLPATH, Params.GetTempURL()+Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
				}
				else
				{
					//Overwrite loaded remote menu file with default + user defined events
					tvu.addUserEventsToXMLTree(userEvents, Params.GetTempURL()+Params.loadedMedicMenuFile, Params.GetTempURL()+Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType, false);
				}
			}
			catch(Exception e)
			{
				System.DateTime d= DateTime.Now;
				Params.log(d.ToString()+" (RemoteControlSetup.cs) constructor: The following error was caught when trying to add events to MED menu file"+e.Message);
			}
			tvu.loadTree(MedicTree,Params.GetTempURL()+Params.loadedMedicMenuFile,TreeViewUtils.MedicMenuType);

			//sounds
			SoundsTree.fill(Params.SOUNDS_DIR,".wav",false);
		}

		/// <summary>
		/// Reads "remote.xml" from the temporary folder when no remote file is recorded in Params;
		/// otherwise it reads the recorded file. On any exception, buttonTable keeps its previous
		/// contents and only a debug message is written.
		/// </summary>
		public void loadRemoteButtonTable()
		{
			try
			{
				//Load deafult button table
				if(Params.loadedRemoteIniFile.Equals(""))
					buttonTable = XMLRemoteControl.LoadRemoteControlFromXMLFile(Params.GetTempURL()+"remote.xml");
				else
				{
					//Load the button table from tempURL
					buttonTable = XMLRemoteControl.LoadRemoteControlFromXMLFile(Params.GetTempURL()+Params.loadedRemoteIniFile);
				}
				Console.WriteLine("loaded remote control from file and updated buttons...");
			}
			catch(Exception e)
			{
				e.ToString();
				Params.dbPriOut("Error deserializing remote control file.",2);
			}
		}

		/// <summary>
		/// Each table entry is translated for display and written into the hotspot whose Name
		/// equals the key. setEventOnRemote ignores keys that match no hotspot.
		/// </summary>
		public void updateButtons()
		{
			IEnumerator e = buttonTable.GetEnumerator();
			
			while(e.MoveNext())
			{
				string key = (string)((DictionaryEntry)e.Current).Key;
				string eventname = (string)buttonTable[key];

				//Translate if standard scenario
				setEventOnRemote(key,eventTranslate(eventname));
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so any earlier mapping for this hotspot is
		/// removed first; the last drop on a hotspot wins.
		/// </summary>
		public void updateButtonTable(HSpot hs)
		{
            Console.WriteLine("updateButtonTable");

			if(buttonTable.ContainsKey(hs.Name))
			{
				buttonTable.Remove(hs.Name);
			}

			//Store the event name in non-translated state
			buttonTable.Add(hs.Name,eventRetranslate(hs.EventName));
		}

		private void setEventOnRemote(string key, string eventname)
		{
			//cycle the form, when the hspot with a matching name in the button table is found, update the event
			foreach(Control c in Controls)
			{
				// Hotspot names are unique on the form, so the search stops at the first match.
				if( (c is HSpot) && ((HSpot)c).Name.Equals(key))
				{
					((HSpot)c).EventName=eventname;
					break;
				}
			}
		}

		/********DRAG & DROP**********/
		private void TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!(sender is TreeView))
				return;

			contextTree = (TreeView)sender;

			// GetNodeAt returns null when the press is not on a node, which leaves contextNode
			// null for OnItemDrag to handle.
			contextNode = (MyTreeNode2)(contextTree.GetNodeAt(e.X,e.Y));
			contextTree.SelectedNode = contextNode;
		}

		private void OnItemDrag(object sender, ItemDragEventArgs e)
		{	
			if(e.Button == MouseButtons.Left)
			{
				MyTreeNode2 node;

				// When the press hit no node, the drag falls back to the tree's selected node.
				if(contextNode!=null)
				{
					node = contextNode;
				}
				else
				{
					node = (MyTreeNode2)(contextTree.SelectedNode);
				}

 				DataObject d = new DataObject();

				//use the specific node
				if(!node.IsFolder)
				{
					string text = node.Text;

					if(contextTree==MedicTree)
						text = TreeViewUtils.MedicMenuType + text;
					else if(contextTree==ABCTree)
						text = TreeViewUtils.ABCMenuType + text;
					else if(contextTree==MiscTree)
						text = TreeViewUtils.MiscMenuType + text;
					else if(contextTree==SoundsTree)
						text = "SND"+text;
					
					d.SetData(typeof(string), text);
					contextTree.DoDragDrop(d, DragDropEffects.All);
				}
			}
		}

		/// <summary>
		/// The dustbin accepts only drags that carry an HSpot object, that is, a hotspot dragged
		/// off the remote; plain strings from the trees get no effect and cannot be dropped.
		/// </summary>
		private void OnDustBinDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(HSpot)))
				e.Effect = DragDropEffects.Move;
		}
		
		/// <summary>
		/// Removing the key and clearing the hotspot keeps the table and the picture in agreement,
		/// so OK no longer saves a mapping for that button.
		/// </summary>
		private void OnDustBinDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(HSpot)))
			{
				HSpot hs = (HSpot)e.Data.GetData(typeof(HSpot));

				if(hs!=null)
				{
					if(buttonTable.ContainsKey(hs.Name))
					{
						buttonTable.Remove(hs.Name);
					}
					hs.EventName="";
					hs.empty();
				}
			}
		}

		//RETRANSLATE string for ini-file. CTG-Monitor sends the non-translated string to the event handler
		private string eventRetranslate(string s)
		{
			// Prefixes are three characters long, so a string needs at least four characters to
			// hold a prefix and a name; anything shorter is returned unchanged. For a matching
			// prefix, the first three characters are stripped, the rest is mapped through that
			// menu's default table, and the prefix is put back in front.
			if(s.Length<4)
				return s;

			if(s.StartsWith(TreeViewUtils.ABCMenuType))
			{
				s = TreeViewUtils.ABCMenuType + Params.DefaultABC.retranslate(s.Substring(3));
			}
			if(s.StartsWith(TreeViewUtils.MiscMenuType))
			{
				s = TreeViewUtils.MiscMenuType + Params.DefaultMisc.retranslate(s.Substring(3));
			}
			if(s.StartsWith(TreeViewUtils.MedicMenuType))
			{
				s = TreeViewUtils.MedicMenuType + Params.DefaultMedication.retranslate(s.Substring(3));
			}
			return s;
		}

		//Translate possible standard event-names.
		private string eventTranslate(string s)
		{
			// The reverse of eventRetranslate, used only for display: the table always holds
			// untranslated names, and hotspots show the translated ones.
			if(s.Length<4)
				return s;
			
			if(s.StartsWith(TreeViewUtils.ABCMenuType))
			{
				s = TreeViewUtils.ABCMenuType + Params.DefaultABC.translate(s.Substring(3));
			}
			if(s.StartsWith(TreeViewUtils.MiscMenuType))
			{
				s = TreeViewUtils.MiscMenuType + Params.DefaultMisc.translate(s.Substring(3));
			}
			if(s.StartsWith(TreeViewUtils.MedicMenuType))
			{
				s = TreeViewUtils.MedicMenuType + Params.DefaultMedication.translate(s.Substring(3));
			}
			return s;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Texts in angle brackets are placeholders that translate() replaces. The dustbin's drag
		/// handlers are wired here, and the Cancel button's DialogResult closes the dialog without
		/// saving.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(RemoteControlSetup));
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
			this.ABCButton.Click+=new EventHandler(this.OnTabButtonClicked);
			// 
			// miscButton
			// 
			this.miscButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.miscButton.Location = new System.Drawing.Point(64, 16);
			this.miscButton.Name = "miscButton";
			this.miscButton.Size = new System.Drawing.Size(112, 23);
			this.miscButton.TabIndex = 38;
			this.miscButton.Text = "<miscText>";
			this.miscButton.Click+=new EventHandler(this.OnTabButtonClicked);
			// 
			// medButton
			// 
			this.medButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.medButton.Location = new System.Drawing.Point(176, 16);
			this.medButton.Name = "medButton";
			this.medButton.Size = new System.Drawing.Size(96, 23);
			this.medButton.TabIndex = 39;
			this.medButton.Text = "<medicText>";
			this.medButton.Click+=new EventHandler(this.OnTabButtonClicked);
			// 
			// soundsButton
			// 
			this.soundsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.soundsButton.Location = new System.Drawing.Point(272, 16);
			this.soundsButton.Name = "soundsButton";
			this.soundsButton.TabIndex = 40;
			this.soundsButton.Text = "<soundsText>";
			this.soundsButton.Click+=new EventHandler(this.OnTabButtonClicked);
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

		/// <summary>
		/// Hides every TreeView on the form, including the one requested, and then shows only that
		/// one.
		/// </summary>
		private void showTree(TreeView tv)
		{
			foreach(Control c in Controls)
			{
				if(c is TreeView)
					c.Hide();
			}
			tv.Show();
		}

		private void OnOkClicked(object sender, System.EventArgs e)
		{		
			// A new temporary number is taken only when no remote file is recorded yet, so an
			// existing temporary file is overwritten rather than duplicated.
			string fileNumber = Params.GetTempNumber();
			ScenEdit se = ScenEdit.Get();

			try
			{
				if(Params.loadedRemoteIniFile.Equals(""))
					Params.loadedRemoteIniFile = fileNumber + "remote.xml";
				
				XMLRemoteControl.SaveRemoteControlToXMLFile(Params.GetTempURL()+Params.loadedRemoteIniFile, buttonTable);
				
				//save all the used sounds to tempURL
				ArrayList sounds = XMLRemoteControl.GetUsedSoundsOnRemoteControl(Params.GetTempURL()+Params.loadedRemoteIniFile);
				// The list of sounds is read back from the file just saved, so it matches exactly
				// what was written. Each name f is copied from SOUNDS_DIR\f.wav to
				// SOUNDS_DIR_TEMP\f.wav.
				foreach(string f in sounds)
				{       
					string from = Params.SOUNDS_DIR + f + ".wav";
					string to = Params.SOUNDS_DIR_TEMP + f + ".wav";

					try
					{
						// Because overwrite is false, a target that already exists raises
						// IOException, as does a missing source. Either way the error is reported
						// and the loop moves on to the next sound.
						File.Copy(from,to,false);
					}
					catch(IOException)
					{
						Params.dbPriOut("Could not find sound file \""+f+".wav\" in sounds folder",2);
					}
				}
			}
			catch(Exception ex)
			{
				se.DisplayStatus(Params.resTranslate("UnableStoreRemButtTabText"));
				Params.dbPriOut("Error writing remote.xml file.",1);
				Params.log(DateTime.Now.ToString()+ " (RemoteControlSetup.cs) OnOKExit(object, EventArgs): Error serializing Remote Control in XML format to temporary directory.");
				Params.log("    "+ex.Message);
			}
			
			// The result is OK whether or not saving succeeded; on failure the user only sees a
			// status message.
			DialogResult=DialogResult.OK;
		}

		/**The following method syncs the tabbuttons and the tree to be displayed atm **/
		private void OnTabButtonClicked(object sender, EventArgs e)
		{
			string name;
			foreach(Control c in Controls)
			{
				if(c is TabStyleButton)
				{
					if(c == (Control)sender)
					{
						name = ((Button)c).Name;
						if(name.Equals("ABCTabButton"))
						{
							showTree(ABCTree);
						}
						else if(name.Equals("miscTabButton"))
						{
							showTree(MiscTree);
						}
						else if(name.Equals("medicTabButton"))
						{
							showTree(MedicTree);
						}
						else
							showTree(SoundsTree);

						((TabStyleButton)c).IsSelected=true;
						c.Invalidate();
					}
					else
					{
						((TabStyleButton)c).IsSelected=false;
						c.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Disposes the component container when called with disposing true, then lets the base
		/// form release its own resources.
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

		/// <summary>
		/// Writes the translated texts to the tab buttons, not to the plain buttons, so it must run
		/// after InitializeCustomControls.
		/// </summary>
		private void translate()
		{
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
	}
}
