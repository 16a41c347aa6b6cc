/*
 * Runs a dialog where the user picks one medication event from a tree and turns that choice into
 * stored attributes and a condition string. The constructor builds the designer controls first,
 * then adds the tree, so the tree can be placed relative to the text box and panel. The tree is
 * filled from an XML menu and then from the scenario's used handler events. A tree selection
 * stores the full path in selectedPath and the leaf name in selectedString. getAttributes,
 * getAssociatedCode, getIdentification and onExit all read these two fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace ValdaVo
{
	public class MedicationEvent : ValdaVo.ScenarioElement
	{
		private MyFileTreeView theTree;

		/// <summary>
		/// Leaf name of the chosen node; it stays empty until a node is chosen or attributes are
		/// unpacked.
		/// </summary>
		private String selectedString = "";
		/// <summary>
		/// Full tree path of the choice; getAttributes derives the stored attribute from it.
		/// </summary>
		private String selectedPath = "";

		private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
		private System.Windows.Forms.Label MedicLabel;
		private System.Windows.Forms.TextBox MedicTextBox;
		private OpenSaveLibrary.SingleRangeSelector doseRange;
		private System.ComponentModel.IContainer components = null;

		public MedicationEvent()
		{
			InitializeComponent();
			// This needs MedicTextBox and contentPanel to exist, so it must run after
			// InitializeComponent.
			InitializeCustomComponents();

			// Manually apply NLS to strings for RES not available in designer
			Text = Params.resTranslate("titleMedicationEventText");   
			MedicLabel.Text = Params.resTranslate("titleMedicationEventText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");   

			AdjustLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}


		private void InitializeCustomComponents() {
			// At design time no tree is created, so the designer shows only the static controls.
			if (!DesignMode)
			{
				theTree = new MyFileTreeView();
				// The tree sits 8 pixels below the text box, takes the text box's width, and fills
				// the panel height that remains. Anchoring on all four sides makes it resize with
				// the dialog.
				theTree.Location = new System.Drawing.Point(MedicTextBox.Location.X,MedicTextBox.Location.Y + MedicTextBox.Height + 8);
				doseRange.Visible = false;
				doseRange.Enabled = false;
				theTree.Size = new System.Drawing.Size(MedicTextBox.Width, contentPanel.Height - MedicTextBox.Bottom - 8 );
				theTree.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right);
				
				contentPanel.Controls.Add(theTree);

				InitializeEventHandling();

				ImageList imageList = new ImageList();
				imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)Params.resImages("folderFileImageListStream"));
				theTree.ImageList = imageList;

				try	{
					// The XML menu is loaded first, then the handler events are added to the same
					// tree.
					loadMenuNew();
					theTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
					TreeViewUtils treeViewUtils = new TreeViewUtils();
					// assign medication that are usable only
					ScenEdit.CurrentInstance.updateUserEvents();
					SortedList dataSource = ScenEdit.CurrentInstance.UsedHandlerEvents;
					treeViewUtils.addHandlerEventsToTree (theTree, dataSource, TreeViewUtils.MedicMenuType);
					
					// An empty tree shows a background message instead of a blank area.
					if (theTree.Nodes.Count ==0)
						theTree.displayBgText(true, Params.resTranslate("NoMedicEvAvailText"));
					
				} catch (Exception e)
				{
					// Any failure while loading leaves the tree showing an error message rather
					// than ending construction.
					theTree.displayBgText(true, Params.resTranslate("ErrLoadMedicEvText"));
					e.ToString();
				}
			}
		}	

		private void loadMenuNew()
		{
			TreeViewUtils treeViewManager = new TreeViewUtils();
			if (!Params.loadedMedicMenuFile.Equals(""))
				treeViewManager.loadFromXMLFile (theTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
			else
				treeViewManager.loadFromXMLFile (theTree, Params.MENU_FILE_MEDIC_FULLPATH, TreeViewUtils.MedicMenuType);
		}

		/**
		 * install listener so that we learn about events 
		 */
		private void InitializeEventHandling() {
		
			theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
			theTree.FileSelected +=theTreeHandler;			
		}

		public override bool isEventType() {
			return true;
		}

		public override void UnPackAttributes(string attributes) {

			if (attributes == null) attributes = "";	// this sometimes happens when called from loading a case description
			// Only the first ';'-separated token is read. With a backslash separator, "Group\Item"
			// gives selectedString "Item", and a path with no separator is used whole.
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
			if (tokenizer.HasMoreTokens()) {
				selectedPath = tokenizer.NextToken();
				selectedPath = TreeViewUtils.translateEvent (selectedPath, TreeViewUtils.MedicMenuType);
				int fIndx = selectedPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				if (fIndx > -1)	{
					selectedString = selectedPath.Substring(fIndx + 1);
				}else{
					selectedString = selectedPath.ToString();
				}

				theTree.setSelectedNodeFromPath(selectedPath);
			}
		}

		public override string getAttributes() {

			String attrib = selectedPath;  
			// alert attribute changed from medication name to path, but should be copied nevertheless to the event
			if (attrib == null)	{
				attrib = "";
			}else{
				// For a handler-event path, the text is cut to start two characters after the
				// first quote that follows the prefix. This drops the quote and the character
				// right after it.
				if (attrib.StartsWith(TreeViewUtils.HandlerEventsPrefix)){
					attrib = attrib.Substring(attrib.IndexOf("\"",TreeViewUtils.HandlerEventsPrefix.Length)+2);
				}
				attrib = TreeViewUtils.reTranslateEvent ( attrib, TreeViewUtils.MedicMenuType);  
			}
			return attrib;
		}

		public override string getAssociatedCode() {
			String name = selectedString;
			name = Params.DefaultMedication.retranslate (name);
			// The retranslated name "WrongDose" maps to a fixed condition instead of a name
			// comparison.
			if (name.Equals("WrongDose")) { // special case
				return "$SigNo == $S_WRONG_DOSE";
			}
		
			byte[] b = null;
			Encoding enc = Encoding.GetEncoding (Params.ENCODING);
			try	{
				b = enc.GetBytes (name);
			} catch (NotSupportedException e)	{
				Console.WriteLine (e);
			}
			StringWriter w = new StringWriter();

			// Each byte becomes "\x" plus two uppercase hex digits, padded with a leading zero. If
			// the encoding maps "A" to 0x41 and a newline to 0x0A, the output is "\x41\x0A".
			for (int i=0; i<b.Length; i++) {
				w.Write ("\\x");
				String hex = null;
				if (b[i] < 0) {
					hex = String.Format("{0:X}", (b[i] + 256));
				}else{
					hex = String.Format("{0:X}", b[i]);
				}
				if (hex.Length < 2)  hex = "0" + hex;
				w.Write(hex);
			}
			name = w.ToString();

			return "($SigNo==$S_MEDICAL_DOSE) && (${MedicalDose.MedicineName}== \"" + name + "\")";
		}

		public override string getIdentification() {
			String name = selectedString;
			if (name == null) name = Params.resTranslate("ErrNoMedicText");
			return name;
		}

		public override void onExit() {
			String name = selectedString;
			// An empty or single-space name cancels the dialog instead of accepting it.
			if (name == null || name.Equals("") || name.Equals(" ")) {
				fireCancel();
				return;
			}else { // all is ok
				base.onExit();
			}
		}

		/// <summary>
		/// Sets the controls from the resource file. The hidden dose range spans 0 to 5 with step
		/// 0.5, since that decimal's flags carry scale 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MedicationEvent));
			this.MedicTextBox = new System.Windows.Forms.TextBox();
			this.MedicLabel = new System.Windows.Forms.Label();
			this.doseRange = new OpenSaveLibrary.SingleRangeSelector();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.doseRange);
			this.contentPanel.Controls.Add(this.MedicTextBox);
			this.contentPanel.Controls.Add(this.MedicLabel);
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
			// 
			// theCancelButton
			// 
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("theCancelButton.Size")));
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			// 
			// MedicTextBox
			// 
			this.MedicTextBox.AccessibleDescription = resources.GetString("MedicTextBox.AccessibleDescription");
			this.MedicTextBox.AccessibleName = resources.GetString("MedicTextBox.AccessibleName");
			this.MedicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MedicTextBox.Anchor")));
			this.MedicTextBox.AutoSize = ((bool)(resources.GetObject("MedicTextBox.AutoSize")));
			this.MedicTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MedicTextBox.BackgroundImage")));
			this.MedicTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MedicTextBox.Dock")));
			this.MedicTextBox.Enabled = ((bool)(resources.GetObject("MedicTextBox.Enabled")));
			this.MedicTextBox.Font = ((System.Drawing.Font)(resources.GetObject("MedicTextBox.Font")));
			this.MedicTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MedicTextBox.ImeMode")));
			this.MedicTextBox.Location = ((System.Drawing.Point)(resources.GetObject("MedicTextBox.Location")));
			this.MedicTextBox.MaxLength = ((int)(resources.GetObject("MedicTextBox.MaxLength")));
			this.MedicTextBox.Multiline = ((bool)(resources.GetObject("MedicTextBox.Multiline")));
			this.MedicTextBox.Name = "MedicTextBox";
			this.MedicTextBox.PasswordChar = ((char)(resources.GetObject("MedicTextBox.PasswordChar")));
			this.MedicTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MedicTextBox.RightToLeft")));
			this.MedicTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("MedicTextBox.ScrollBars")));
			this.MedicTextBox.Size = ((System.Drawing.Size)(resources.GetObject("MedicTextBox.Size")));
			this.MedicTextBox.TabIndex = ((int)(resources.GetObject("MedicTextBox.TabIndex")));
			this.MedicTextBox.Text = resources.GetString("MedicTextBox.Text");
			this.MedicTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MedicTextBox.TextAlign")));
			this.MedicTextBox.Visible = ((bool)(resources.GetObject("MedicTextBox.Visible")));
			this.MedicTextBox.WordWrap = ((bool)(resources.GetObject("MedicTextBox.WordWrap")));
			// 
			// MedicLabel
			// 
			this.MedicLabel.AccessibleDescription = resources.GetString("MedicLabel.AccessibleDescription");
			this.MedicLabel.AccessibleName = resources.GetString("MedicLabel.AccessibleName");
			this.MedicLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MedicLabel.Anchor")));
			this.MedicLabel.AutoSize = ((bool)(resources.GetObject("MedicLabel.AutoSize")));
			this.MedicLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MedicLabel.Dock")));
			this.MedicLabel.Enabled = ((bool)(resources.GetObject("MedicLabel.Enabled")));
			this.MedicLabel.Font = ((System.Drawing.Font)(resources.GetObject("MedicLabel.Font")));
			this.MedicLabel.Image = ((System.Drawing.Image)(resources.GetObject("MedicLabel.Image")));
			this.MedicLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MedicLabel.ImageAlign")));
			this.MedicLabel.ImageIndex = ((int)(resources.GetObject("MedicLabel.ImageIndex")));
			this.MedicLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MedicLabel.ImeMode")));
			this.MedicLabel.Location = ((System.Drawing.Point)(resources.GetObject("MedicLabel.Location")));
			this.MedicLabel.Name = "MedicLabel";
			this.MedicLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MedicLabel.RightToLeft")));
			this.MedicLabel.Size = ((System.Drawing.Size)(resources.GetObject("MedicLabel.Size")));
			this.MedicLabel.TabIndex = ((int)(resources.GetObject("MedicLabel.TabIndex")));
			this.MedicLabel.Text = resources.GetString("MedicLabel.Text");
			this.MedicLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MedicLabel.TextAlign")));
			this.MedicLabel.Visible = ((bool)(resources.GetObject("MedicLabel.Visible")));
			// 
			// doseRange
			// 
			this.doseRange.AccessibleDescription = resources.GetString("doseRange.AccessibleDescription");
			this.doseRange.AccessibleName = resources.GetString("doseRange.AccessibleName");
			this.doseRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("doseRange.Anchor")));
			this.doseRange.AutoScroll = ((bool)(resources.GetObject("doseRange.AutoScroll")));
			this.doseRange.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("doseRange.AutoScrollMargin")));
			this.doseRange.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("doseRange.AutoScrollMinSize")));
			this.doseRange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("doseRange.BackgroundImage")));
			this.doseRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("doseRange.Dock")));
			this.doseRange.Enabled = ((bool)(resources.GetObject("doseRange.Enabled")));
			this.doseRange.Font = ((System.Drawing.Font)(resources.GetObject("doseRange.Font")));
			this.doseRange.HighBound = new System.Decimal(new int[] {
																		5,
																		0,
																		0,
																		0});
			this.doseRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("doseRange.ImeMode")));
			this.doseRange.LeftColor = System.Drawing.Color.OldLace;
			this.doseRange.Location = ((System.Drawing.Point)(resources.GetObject("doseRange.Location")));
			this.doseRange.LowBound = new System.Decimal(new int[] {
																	   0,
																	   0,
																	   0,
																	   0});
			this.doseRange.Max = new System.Decimal(new int[] {
																  5,
																  0,
																  0,
																  0});
			this.doseRange.Min = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.doseRange.Name = "doseRange";
			this.doseRange.OverLap = false;
			this.doseRange.RightColor = System.Drawing.Color.OldLace;
			this.doseRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("doseRange.RightToLeft")));
			this.doseRange.Size = ((System.Drawing.Size)(resources.GetObject("doseRange.Size")));
			this.doseRange.Step = new System.Decimal(new int[] {
																   5,
																   0,
																   0,
																   65536});
			this.doseRange.TabIndex = ((int)(resources.GetObject("doseRange.TabIndex")));
			this.doseRange.Title = "title";
			this.doseRange.Unit = "";
			this.doseRange.Visible = ((bool)(resources.GetObject("doseRange.Visible")));
			// 
			// MedicationEvent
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
			this.Name = "MedicationEvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected void OnSelectedFromTree(Object sender, String filenamefullpath)
		{
			String chosen = filenamefullpath;
			// The full path and the leaf name are stored together, so later calls see a consistent
			// choice.
			selectedPath = filenamefullpath;
			int fIndx = filenamefullpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (fIndx != -1)	{
				chosen = filenamefullpath.Substring(fIndx + 1);
			}
			selectedString = chosen;
			MedicTextBox.Text = chosen;
		}
	}
}
