/*
 * Lets the user pick a miscellaneous event from a tree and turns that choice into stored
 * attributes, a display name and a condition expression. The tree is filled from a menu XML file
 * and from the handler events currently in use. Picking a node, or restoring saved attributes
 * through UnPackAttributes, sets both the full path and its last segment; the getters then read
 * those two fields. The tree exists only outside design mode, so UnPackAttributes needs a runtime
 * instance.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace ValdaVo
{
	public class MiscActionEvent : ValdaVo.ScenarioElement
	{
		private System.Windows.Forms.TextBox MiscTextBox;
		private System.Windows.Forms.Label MiscLabel;
		private System.ComponentModel.IContainer components = null;
        private MyFileTreeView theTree;
        private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
        /// <summary>
        /// Full tree path of the current choice; stays null until a node is picked or attributes
        /// are unpacked.
        /// </summary>
        private string selectedPath;
        /// <summary>
        /// Last separator-delimited segment of selectedPath, shown in the text box and used for the
        /// code and the identification.
        /// </summary>
        private string selectedString;
        

		public MiscActionEvent()
		{ 
			InitializeComponent();

            // Must run after InitializeComponent, because the tree is placed and sized from
            // MiscTextBox and contentPanel.
            InitializeCustomComponents();

            this.Text = Params.resTranslate("titleMiscellaneousEventText");
            MiscLabel.Text = Params.resTranslate("titleMiscellaneousEventText");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");

            AdjustLayout();
		}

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

        private void InitializeCustomComponents()
        {

            if (!this.DesignMode)
            {
                theTree = new MyFileTreeView();

                // The tree sits 8 pixels below the text box with the same width and fills the
                // panel down to an 8 pixel bottom margin. For example, a text box at Y=40 with
                // height 20 puts the tree at Y=68, and a 300 pixel panel gives it a height of
                // 300-68-8=224.
                theTree.Location = new System.Drawing.Point(MiscTextBox.Location.X, MiscTextBox.Location.Y + MiscTextBox.Height + 8);
                theTree.Size = new System.Drawing.Size(MiscTextBox.Width, contentPanel.Height - theTree.Location.Y - 8);
                theTree.Anchor =    System.Windows.Forms.AnchorStyles.Top |
                    System.Windows.Forms.AnchorStyles.Bottom | 
                    System.Windows.Forms.AnchorStyles.Left | 
                    System.Windows.Forms.AnchorStyles.Right;


                contentPanel.Controls.Add(theTree);
                this.InitializeEventHandling();

                ImageList imageList = new ImageList();
                imageList.ImageStream = (ImageListStreamer)Params.resImages("folderFileImageListStream");
                theTree.ImageList = imageList;

                // A failure while loading the menu or the handler events shows an error text in
                // the tree's background, so the dialog still opens.
                try
                {
                    loadMenuNew();
                    theTree.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);

                    TreeViewUtils utils = new TreeViewUtils();
                    // Refreshes the list of used handler events before they are added to the tree.
                    ScenEdit.CurrentInstance.updateUserEvents();
                    utils.addHandlerEventsToTree(theTree, ScenEdit.CurrentInstance.UsedHandlerEvents,
                        TreeViewUtils.MiscMenuType);

                    if (theTree.Nodes.Count == 0)
                        theTree.displayBgText(true, Params.resTranslate("NoMiscEvAvailText"));
                }
                catch (System.Exception e)
                {
                    theTree.displayBgText(true, Params.resTranslate("ErrLoadMiscEvText"));
                    e.ToString();
                }
            }

        }

        private void loadMenuNew()
        {
            TreeViewUtils utils = new TreeViewUtils();
            // A non-empty loaded menu file name is read from the temp location; otherwise the
            // default misc menu path is used.
            if (!Params.loadedMiscMenuFile.Equals(""))
                utils.loadFromXMLFile(theTree, Params.GetTempURL() + Params.loadedMiscMenuFile, TreeViewUtils.MiscMenuType);
            else
                utils.loadFromXMLFile(theTree, Params.MENU_FILE_MISC_FULLPATH, TreeViewUtils.MiscMenuType);
        }

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MiscActionEvent));
            this.MiscTextBox = new System.Windows.Forms.TextBox();
            this.MiscLabel = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.MiscTextBox);
            this.contentPanel.Controls.Add(this.MiscLabel);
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
            // MiscTextBox
            // 
            this.MiscTextBox.AccessibleDescription = resources.GetString("MiscTextBox.AccessibleDescription");
            this.MiscTextBox.AccessibleName = resources.GetString("MiscTextBox.AccessibleName");
            this.MiscTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MiscTextBox.Anchor")));
            this.MiscTextBox.AutoSize = ((bool)(resources.GetObject("MiscTextBox.AutoSize")));
            this.MiscTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MiscTextBox.BackgroundImage")));
            this.MiscTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MiscTextBox.Dock")));
            this.MiscTextBox.Enabled = ((bool)(resources.GetObject("MiscTextBox.Enabled")));
            this.MiscTextBox.Font = ((System.Drawing.Font)(resources.GetObject("MiscTextBox.Font")));
            this.MiscTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MiscTextBox.ImeMode")));
            this.MiscTextBox.Location = ((System.Drawing.Point)(resources.GetObject("MiscTextBox.Location")));
            this.MiscTextBox.MaxLength = ((int)(resources.GetObject("MiscTextBox.MaxLength")));
            this.MiscTextBox.Multiline = ((bool)(resources.GetObject("MiscTextBox.Multiline")));
            this.MiscTextBox.Name = "MiscTextBox";
            this.MiscTextBox.PasswordChar = ((char)(resources.GetObject("MiscTextBox.PasswordChar")));
            this.MiscTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MiscTextBox.RightToLeft")));
            this.MiscTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("MiscTextBox.ScrollBars")));
            this.MiscTextBox.Size = ((System.Drawing.Size)(resources.GetObject("MiscTextBox.Size")));
            this.MiscTextBox.TabIndex = ((int)(resources.GetObject("MiscTextBox.TabIndex")));
            this.MiscTextBox.Text = resources.GetString("MiscTextBox.Text");
            this.MiscTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MiscTextBox.TextAlign")));
            this.MiscTextBox.Visible = ((bool)(resources.GetObject("MiscTextBox.Visible")));
            this.MiscTextBox.WordWrap = ((bool)(resources.GetObject("MiscTextBox.WordWrap")));
            // 
            // MiscLabel
            // 
            this.MiscLabel.AccessibleDescription = resources.GetString("MiscLabel.AccessibleDescription");
            this.MiscLabel.AccessibleName = resources.GetString("MiscLabel.AccessibleName");
            this.MiscLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MiscLabel.Anchor")));
            this.MiscLabel.AutoSize = ((bool)(resources.GetObject("MiscLabel.AutoSize")));
            this.MiscLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MiscLabel.Dock")));
            this.MiscLabel.Enabled = ((bool)(resources.GetObject("MiscLabel.Enabled")));
            this.MiscLabel.Font = ((System.Drawing.Font)(resources.GetObject("MiscLabel.Font")));
            this.MiscLabel.Image = ((System.Drawing.Image)(resources.GetObject("MiscLabel.Image")));
            this.MiscLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MiscLabel.ImageAlign")));
            this.MiscLabel.ImageIndex = ((int)(resources.GetObject("MiscLabel.ImageIndex")));
            this.MiscLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MiscLabel.ImeMode")));
            this.MiscLabel.Location = ((System.Drawing.Point)(resources.GetObject("MiscLabel.Location")));
            this.MiscLabel.Name = "MiscLabel";
            this.MiscLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MiscLabel.RightToLeft")));
            this.MiscLabel.Size = ((System.Drawing.Size)(resources.GetObject("MiscLabel.Size")));
            this.MiscLabel.TabIndex = ((int)(resources.GetObject("MiscLabel.TabIndex")));
            this.MiscLabel.Text = resources.GetString("MiscLabel.Text");
            this.MiscLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MiscLabel.TextAlign")));
            this.MiscLabel.Visible = ((bool)(resources.GetObject("MiscLabel.Visible")));
            // 
            // MiscActionEvent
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
            this.Name = "MiscActionEvent";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}

        #region event handling
        private void InitializeEventHandling()
        {
            this.theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(this.OnSelectedFromTree);

            theTree.FileSelected += this.theTreeHandler;
        }
        #endregion event handling

       
        /// <summary>
        /// Marks this scenario element as an event rather than an action.
        /// </summary>
        public override bool isEventType()
		{
			return true;
		}

        /// <summary>
        /// Unpacks passed in attributes and updates screen display accordingly
        /// </summary>
        /// <param name="attributes"></param>
        public override void UnPackAttributes(string attributes)
        {
            // Null is treated as empty so that the string calls below do not fail.
            if (attributes == null)
                attributes = "";

            this.selectedPath = attributes;
            this.selectedPath = TreeViewUtils.translateEvent(attributes, TreeViewUtils.MiscMenuType);

            // Keeps only the part after the last separator; with a backslash separator,
            // "Group\Item" gives "Item", and a path with no separator is used whole.
            int ind = this.selectedPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (ind > -1)
                this.selectedString = this.selectedPath.Substring(ind + 1);
            else
                this.selectedString = this.selectedPath.ToString();

            // Highlights the matching node so the tree reflects the restored choice.
            theTree.setSelectedNodeFromPath(selectedPath);
        }

        /// <summary>
        /// Returns attrubute value for this screen 
        /// </summary>
        public override string getAttributes()
        {
            string attributes = this.selectedPath;

            if (attributes == null)
                attributes = "";
            else
            {
                // For a handler-event path, drops everything up to two characters past the first
                // quote found at or after the prefix length.
                if (attributes.StartsWith(TreeViewUtils.HandlerEventsPrefix))
                {
                    attributes = attributes.Substring(attributes.IndexOf("\"",
                        TreeViewUtils.HandlerEventsPrefix.Length) + 2);
                }

                attributes = TreeViewUtils.reTranslateEvent(attributes, TreeViewUtils.MiscMenuType);
            }

            return attributes;
        }

        /// <summary>
        /// Returns ctl code associated with this screen
        /// </summary>
		public override string getAssociatedCode()
		{
            // The display name is mapped back through Params.DefaultMisc before it is compared.
            // Two names give fixed signal comparisons, and every other name is matched as a GUI
            // action.
            string s = selectedString;
            s = Params.DefaultMisc.retranslate(s);

            if (s.Equals("StomachDistension"))
            {
                return "$SigNo == $S_STOMACH_DISTENSION";
            }

            else if(s.Equals("ConsciousnessCheck"))
            {
                return "$SigNo == $S_CONSCIOUSNESS_CHECK";
            }

            else
            {
                byte[] bytes = null;
                // Each byte of the name in Params.ENCODING is written as \x followed by uppercase
                // hex digits, so the action string inside the condition holds only ASCII
                // characters.
                Encoding enc = Encoding.GetEncoding(Params.ENCODING);

                try
                {
                    bytes = enc.GetBytes(s);
                }
                catch (System.NotSupportedException e)
                {
                    System.Console.WriteLine(e);
                }

                System.IO.StringWriter swAttributes = new System.IO.StringWriter();

                for (int index = 0; index < bytes.Length; index++)
                {
                    swAttributes.Write(@"\x");
                    string hex = null;
                    if (bytes[index] < 0)
                        hex = string.Format("{0:X}", bytes[index] + 256);
                    else
                        hex = string.Format("{0:X}", (int)bytes[index]);
                    // Single-digit values are padded, so byte 10 becomes "A" and then "0A", giving
                    // \x0A.
                    if (hex.Length < 2)
                        hex = "0" + hex;

                    swAttributes.Write(hex);
                }

                s = swAttributes.ToString();
                // The result compares ${GuiAction.Action} to the escaped name in double quotes.
                return    "($SigNo == $S_GUI_ACTION) && " +
                    "(${GuiAction.Action}==" + '"' + s + '"' +")";
            }
		}
		
        public override string getIdentification()
		{
            string s = selectedString;
            // Without a selection, the element is identified by a translated error text.
            if (s == null)
                s = Params.resTranslate("ErrNoMiscText");

            return s;
		}

        /// <summary>
        /// called when the exit button is hit when the screen is up.
        /// used to do any clean up or error checking needed.
        /// calls fireExit if ok to exit
        /// </summary>
        public override void onExit()
        {
            string str = selectedString;

            // A null, empty or single-space name counts as no selection and cancels instead of
            // exiting.
            if (str == null || str.Equals("") || str.Equals(" "))
            {
                fireCancel();
                return;
            }

            base.onExit();
        }

        #region event handling methods
        /// <summary>
        /// Called by the tree when a node is picked; it stores the full path and shows only its
        /// last segment in the text box.
        /// </summary>
        protected void OnSelectedFromTree(object sender, string filenamefullpath)
        {
            string s = filenamefullpath;
            selectedPath = filenamefullpath;

            int index = filenamefullpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (index != -1)
                s = filenamefullpath.Substring(index + 1);

            selectedString = s;

            this.MiscTextBox.Text = s;
        }

		#endregion event handling methods

    }
}
