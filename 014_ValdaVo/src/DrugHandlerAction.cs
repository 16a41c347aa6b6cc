/*
 * A scenario-element dialog for choosing a drug handler file from a tree and whether to start or
 * stop it. The constructor builds the designer controls, then adds the file tree, then subscribes
 * to its selection event. Picking a file stores its full path in selectedPath and shows only the
 * file name. Attributes travel as "path;flag;", with flag 1 for start and 0 for stop.
 * setAttributes snapshots them so that onCancel can restore them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for DrugHandlerAction.
	/// </summary>
	public class DrugHandlerAction : ScenarioElement
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton startMedicHandlerLabel;
		private System.Windows.Forms.RadioButton stopMedicHandlerLabel;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.TextBox medicHandlerTextBox;
		private MyFileTreeView theTree;
		private MyFileTreeView.FileSelectedEventHandler theTreeHandler;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Full path of the chosen handler; empty means nothing was chosen, which makes onExit
		/// cancel.
		/// </summary>
		private string selectedPath = "";

		public DrugHandlerAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AdjustLayout();
			// Must follow InitializeComponent, because it reads the text box and stop button
			// positions, and must precede InitializeEventHandlers, which subscribes to theTree.
			InitializeCustomComponents();
			InitializeEventHandlers();
		}

		private void InitializeCustomComponents() {
			theTree = new MyFileTreeView();
			try {
				// If loading throws or finds nothing, the tree shows a background message but is
				// still placed and added below.
				theTree.fill(Params.UserBase + Params.DRUG_HANDLERS_DIR, Params.DRUG_HANDLER_EXTENSION,false);
				if (theTree.Nodes.Count==0)
					theTree.displayBgText(true,Params.resTranslate("NoDrugHandlersAvailText"));
			} catch (Exception ex) {
				theTree.displayBgText(true,Params.resTranslate("ErrLoadingDrugHandlersText"));
				Params.log(DateTime.Now.ToString()+
					" (DrugHandlerAction.cs) InitializeCustomComponents() : Error loading drug handler. Message is ");
				Params.log("    " + ex.Message);
			}
			// The tree sits 5 px under the text box, is as wide as it, and stretches to 5 px above
			// the stop button; e.g. text box Y=20 height 20 and stop button Y=200 give tree Y=45,
			// height 150.
			theTree.Location = new System.Drawing.Point(medicHandlerTextBox.Location.X,medicHandlerTextBox.Location.Y+medicHandlerTextBox.Height+5);
			theTree.Size = new System.Drawing.Size(medicHandlerTextBox.Width,stopMedicHandlerLabel.Location.Y-theTree.Location.Y-5);
			theTree.Anchor = (System.Windows.Forms.AnchorStyles.Top |
				System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right);
			theTree.Visible=true;
			System.Windows.Forms.ImageList theImages = new System.Windows.Forms.ImageList();
			theImages.ImageStream = (System.Windows.Forms.ImageListStreamer)Params.resImages("folderFileImageListStream");
			theTree.ImageList = theImages;
            
            groupBox1.Controls.Add(theTree);
		}

		private void InitializeEventHandlers() {
			theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
			theTree.FileSelected += theTreeHandler;
		}

		protected void OnSelectedFromTree(object sender, string filenamefullpath) {
			string nameOnly = filenamefullpath;
			selectedPath = filenamefullpath;

			// Keeps only the part after the last separator, so "dir/sub/h" shows "h"; a path
			// without a separator is shown whole.
			int lastSepLoc = filenamefullpath.LastIndexOf(Path.DirectorySeparatorChar);
			if (lastSepLoc != -1) {
				nameOnly = filenamefullpath.Substring(lastSepLoc+1);
			}
			medicHandlerTextBox.Text = nameOnly;
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ResourceManager resources = new ResourceManager(typeof(DrugHandlerAction));

			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.medicHandlerTextBox = new System.Windows.Forms.TextBox();
			this.editButton = new System.Windows.Forms.Button();
			this.stopMedicHandlerLabel = new System.Windows.Forms.RadioButton();
			this.startMedicHandlerLabel = new System.Windows.Forms.RadioButton();
			this.contentPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			// 
			// OKButton
			// 
            this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
            this.OKButton.Name = "OKButton";
			// 
			// theCancelButton
			// 
            this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
            this.theCancelButton.Name = "theCancelButton";
			// 
			// contentPanel
			// 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// 
			// testButton
			// 
            this.testButton.Name = "testButton";
			// 
			// groupBox1
			// 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.Add(this.medicHandlerTextBox);
            this.groupBox1.Controls.Add(this.editButton);
            this.groupBox1.Controls.Add(this.stopMedicHandlerLabel);
            this.groupBox1.Controls.Add(this.startMedicHandlerLabel);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// medicHandlerTextBox
			// 
            this.medicHandlerTextBox.AccessibleDescription = resources.GetString("medicHandlerTextBox.AccessibleDescription");
            this.medicHandlerTextBox.AccessibleName = resources.GetString("medicHandlerTextBox.AccessibleName");
            this.medicHandlerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("medicHandlerTextBox.Anchor")));
            this.medicHandlerTextBox.AutoSize = ((bool)(resources.GetObject("medicHandlerTextBox.AutoSize")));
            this.medicHandlerTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("medicHandlerTextBox.BackgroundImage")));
            this.medicHandlerTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("medicHandlerTextBox.Dock")));
            this.medicHandlerTextBox.Enabled = ((bool)(resources.GetObject("medicHandlerTextBox.Enabled")));
            this.medicHandlerTextBox.Font = ((System.Drawing.Font)(resources.GetObject("medicHandlerTextBox.Font")));
            this.medicHandlerTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("medicHandlerTextBox.ImeMode")));
            this.medicHandlerTextBox.Location = ((System.Drawing.Point)(resources.GetObject("medicHandlerTextBox.Location")));
            this.medicHandlerTextBox.MaxLength = ((int)(resources.GetObject("medicHandlerTextBox.MaxLength")));
            this.medicHandlerTextBox.Multiline = ((bool)(resources.GetObject("medicHandlerTextBox.Multiline")));
            this.medicHandlerTextBox.Name = "medicHandlerTextBox";
            this.medicHandlerTextBox.PasswordChar = ((char)(resources.GetObject("medicHandlerTextBox.PasswordChar")));
            this.medicHandlerTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("medicHandlerTextBox.RightToLeft")));
            this.medicHandlerTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("medicHandlerTextBox.ScrollBars")));
            this.medicHandlerTextBox.Size = ((System.Drawing.Size)(resources.GetObject("medicHandlerTextBox.Size")));
            this.medicHandlerTextBox.TabIndex = ((int)(resources.GetObject("medicHandlerTextBox.TabIndex")));
            this.medicHandlerTextBox.Text = resources.GetString("medicHandlerTextBox.Text");
            this.medicHandlerTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("medicHandlerTextBox.TextAlign")));
            this.medicHandlerTextBox.Visible = ((bool)(resources.GetObject("medicHandlerTextBox.Visible")));
            this.medicHandlerTextBox.WordWrap = ((bool)(resources.GetObject("medicHandlerTextBox.WordWrap")));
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
			// stopMedicHandlerLabel
			// 
            this.stopMedicHandlerLabel.AccessibleDescription = resources.GetString("stopMedicHandlerLabel.AccessibleDescription");
            this.stopMedicHandlerLabel.AccessibleName = resources.GetString("stopMedicHandlerLabel.AccessibleName");
            this.stopMedicHandlerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopMedicHandlerLabel.Anchor")));
            this.stopMedicHandlerLabel.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopMedicHandlerLabel.Appearance")));
            this.stopMedicHandlerLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopMedicHandlerLabel.BackgroundImage")));
            this.stopMedicHandlerLabel.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopMedicHandlerLabel.CheckAlign")));
            this.stopMedicHandlerLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopMedicHandlerLabel.Dock")));
            this.stopMedicHandlerLabel.Enabled = ((bool)(resources.GetObject("stopMedicHandlerLabel.Enabled")));
            this.stopMedicHandlerLabel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopMedicHandlerLabel.FlatStyle")));
            this.stopMedicHandlerLabel.Font = ((System.Drawing.Font)(resources.GetObject("stopMedicHandlerLabel.Font")));
            this.stopMedicHandlerLabel.Image = ((System.Drawing.Image)(resources.GetObject("stopMedicHandlerLabel.Image")));
            this.stopMedicHandlerLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopMedicHandlerLabel.ImageAlign")));
            this.stopMedicHandlerLabel.ImageIndex = ((int)(resources.GetObject("stopMedicHandlerLabel.ImageIndex")));
            this.stopMedicHandlerLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopMedicHandlerLabel.ImeMode")));
            this.stopMedicHandlerLabel.Location = ((System.Drawing.Point)(resources.GetObject("stopMedicHandlerLabel.Location")));
            this.stopMedicHandlerLabel.Name = "stopMedicHandlerLabel";
            this.stopMedicHandlerLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopMedicHandlerLabel.RightToLeft")));
            this.stopMedicHandlerLabel.Size = ((System.Drawing.Size)(resources.GetObject("stopMedicHandlerLabel.Size")));
            this.stopMedicHandlerLabel.TabIndex = ((int)(resources.GetObject("stopMedicHandlerLabel.TabIndex")));
            this.stopMedicHandlerLabel.Text = resources.GetString("stopMedicHandlerLabel.Text");
            this.stopMedicHandlerLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopMedicHandlerLabel.TextAlign")));
            this.stopMedicHandlerLabel.Visible = ((bool)(resources.GetObject("stopMedicHandlerLabel.Visible")));
			// 
			// startMedicHandlerLabel
			// 
            this.startMedicHandlerLabel.AccessibleDescription = resources.GetString("startMedicHandlerLabel.AccessibleDescription");
            this.startMedicHandlerLabel.AccessibleName = resources.GetString("startMedicHandlerLabel.AccessibleName");
            this.startMedicHandlerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startMedicHandlerLabel.Anchor")));
            this.startMedicHandlerLabel.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startMedicHandlerLabel.Appearance")));
            this.startMedicHandlerLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startMedicHandlerLabel.BackgroundImage")));
            this.startMedicHandlerLabel.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startMedicHandlerLabel.CheckAlign")));
            this.startMedicHandlerLabel.Checked = true;
            this.startMedicHandlerLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startMedicHandlerLabel.Dock")));
            this.startMedicHandlerLabel.Enabled = ((bool)(resources.GetObject("startMedicHandlerLabel.Enabled")));
            this.startMedicHandlerLabel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startMedicHandlerLabel.FlatStyle")));
            this.startMedicHandlerLabel.Font = ((System.Drawing.Font)(resources.GetObject("startMedicHandlerLabel.Font")));
            this.startMedicHandlerLabel.Image = ((System.Drawing.Image)(resources.GetObject("startMedicHandlerLabel.Image")));
            this.startMedicHandlerLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startMedicHandlerLabel.ImageAlign")));
            this.startMedicHandlerLabel.ImageIndex = ((int)(resources.GetObject("startMedicHandlerLabel.ImageIndex")));
            this.startMedicHandlerLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startMedicHandlerLabel.ImeMode")));
            this.startMedicHandlerLabel.Location = ((System.Drawing.Point)(resources.GetObject("startMedicHandlerLabel.Location")));
            this.startMedicHandlerLabel.Name = "startMedicHandlerLabel";
            this.startMedicHandlerLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startMedicHandlerLabel.RightToLeft")));
            this.startMedicHandlerLabel.Size = ((System.Drawing.Size)(resources.GetObject("startMedicHandlerLabel.Size")));
            this.startMedicHandlerLabel.TabIndex = ((int)(resources.GetObject("startMedicHandlerLabel.TabIndex")));
            this.startMedicHandlerLabel.TabStop = true;
            this.startMedicHandlerLabel.Text = resources.GetString("startMedicHandlerLabel.Text");
            this.startMedicHandlerLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startMedicHandlerLabel.TextAlign")));
            this.startMedicHandlerLabel.Visible = ((bool)(resources.GetObject("startMedicHandlerLabel.Visible")));
			// 
			// DrugHandlerAction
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
            this.Name = "DrugHandlerAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");

			this.contentPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);

		}
		#endregion
		public override bool isEventType() {
			return false;
		}
		public override void UnPackAttributes(string attributes) {
			if (attributes==null)
				attributes="";
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes,";");
			string medicpath="";
			// A missing second token means start; any parsed value other than 1 selects stop, and
			// a non-numeric token makes int.Parse throw.
			int startflag=1;
			if (st.HasMoreTokens())
				medicpath = st.NextToken();
			if (st.HasMoreTokens()) {
				string startpassstr = st.NextToken();
				startflag = int.Parse(startpassstr);
			}
			if (startflag == 1)
				startMedicHandlerLabel.Checked=true;
			else
				stopMedicHandlerLabel.Checked=true;

			// An empty path clears selectedPath and the shown name; the tree selection stays as it was.
			if (medicpath.Length >= 1) {
				theTree.setSelectedNodeFromPath(medicpath);
				selectedPath = medicpath;
			} else {
				selectedPath = "";
				medicHandlerTextBox.Text = "";
			}
		}
		public override void setAttributes() {
			theCancelAttributes = getAttributes();
		}
		public override string getAttributes() {
			// Example: selectedPath "h" with stop checked gives "h;0;".
			string attribs = selectedPath;
			string startflagstr = ";1";
			if (stopMedicHandlerLabel.Checked)
				startflagstr = ";0";
			attribs = attribs + startflagstr + ";";
			return attribs;
		}
		public override string getAssociatedCode() {
			string thepath = selectedPath;
			string flagstr = " 1";
			if (stopMedicHandlerLabel.Checked)
				flagstr = " 0";
			// Example: path "h" with stop checked gives SendDrugHandlerAction {"h"} 0.
			thepath = "SendDrugHandlerAction {\""+thepath+"\"}"+flagstr;
			return thepath;
		}
		public override string getIdentification() {
			string the = Params.resTranslate("startDrugHandlerText")+": ";
			the = the + selectedPath;
			// When stop is checked, the start text and path are replaced by the stop text alone.
			if (stopMedicHandlerLabel.Checked)
				the = Params.resTranslate("stopDrugHandlerText")+" ";
			return the;
		}
		
		protected override void onCancel() {
			UnPackAttributes(theCancelAttributes);
		}
		public override void onExit() {
            string the = selectedPath;
            // An empty or single-space path cancels the element instead of exiting normally.
            if (the == null || the.Equals("")||the.Equals(" ")) {
                fireCancel();
            } else
			    base.onExit();
		}
		private void OnEditClicked(object sender, System.EventArgs e) {
			// Opens the handler with the extension appended to the stored path.
			Win32.startHandler(selectedPath + Params.DRUG_HANDLER_EXTENSION);
		}
	}
}
