/*
 * Lets the user pick a miscellaneous event from a tree and turns that choice into saved
 * attributes, a display name and a condition expression. Picking a tree node sets selectedPath to
 * the full path and selectedString to its last segment, which the text box shows. UnPackAttributes
 * restores a saved choice the same way, and getAttributes turns selectedPath back into saved form.
 * getAssociatedCode builds the condition from selectedString, and onExit cancels the element when
 * nothing was chosen. The constructor must run InitializeComponent before
 * InitializeCustomComponents, because the tree is placed using the designer-set text box and panel
 * sizes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ValdaVo
{
	/// <summary>
	/// Scenario element for selecting a miscellaneous event.
	/// </summary>
	public class MiscActionEvent : ValdaVo.ScenarioElement
	{
		private System.Windows.Forms.TextBox MiscTextBox;
		private System.Windows.Forms.Label MiscLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MyFileTreeView theTree;
		private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
		private string selectedPath;
		private string selectedString;
		public MiscActionEvent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeCustomComponents();
			Text = Params.resTranslate("titleMiscellaneousEventText");
			MiscLabel.Text = Params.resTranslate("titleMiscellaneousEventText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			AdjustLayout();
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

		// ------------------ procedures ----------------
		//init the components
		private void InitializeCustomComponents()
		{
			// Skipped in the designer, so no menu files or program settings are read there;
			// theTree then stays null.
			if(!DesignMode)
			{
				theTree = new MyFileTreeView();
				// The tree sits 8 pixels below the text box and fills the panel down to an 8-pixel
				// margin; a box at y=30, 20 high, in a 300-high panel gives y=58 and height 234.
				theTree.Location = new Point(MiscTextBox.Location.X, MiscTextBox.Location.Y + MiscTextBox.Height + 8);
				theTree.Size = new Size(MiscTextBox.Width, contentPanel.Height - theTree.Location.Y - 8);
				theTree.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
				contentPanel.Controls.Add(theTree);
				this.InitializeEventHandling();

				ImageList imageList = new ImageList ();
				imageList.ImageStream = (ImageListStreamer) Params.resImages("folderFileImageListStream");
				theTree.ImageList = imageList;

				// A failure while loading the menu or the handler events shows an error text in
				// the tree instead of escaping the constructor.
				try
				{
                    loadMenuNew();

                    theTree.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Bold)));

                    TreeViewUtils tu = new TreeViewUtils();
                    ScenEdit.CurrentInstance.updateUserEvents();

                    SortedList used = ScenEdit.CurrentInstance.UsedHandlerEvents;
                    tu.addHandlerEventsToTree(theTree,used,TreeViewUtils.MiscMenuType);
                    // An empty tree after both loads shows a placeholder text.
                    if (theTree.Nodes.Count == 0)
                    {
                        theTree.displayBgText(true, Params.resTranslate("NoMiscEvAvailText"));
                    }
				}
                catch (Exception e)
				{
                    theTree.displayBgText(true, Params.resTranslate("ErrLoadMiscEvText"));
					e.ToString();
				}
			}
		}

        private void loadMenuNew()
        {
            TreeViewUtils tu = new TreeViewUtils();
            // A non-empty loaded misc menu file name is read from the temp location; otherwise the
            // default menu path is used.
            if (!Params.loadedMiscMenuFile.Equals(""))
            {
                string fullLoadedFile = Params.GetTempURL() + Params.loadedMiscMenuFile;
                tu.loadFromXMLFile(theTree, fullLoadedFile, TreeViewUtils.MiscMenuType);
            }
            else
            {
                tu.loadFromXMLFile(theTree, Params.MENU_FILE_MISC_FULLPATH, TreeViewUtils.MiscMenuType);
            }
        }

		// ------ event handling -------------
		private void InitializeEventHandling ()
		{
			this.theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(this.OnSelectedFromTree);
			theTree.FileSelected += this.theTreeHandler;
		}

		public override bool isEventType()
		{
			// Returns true unconditionally.
			return true;

		}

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

		public override void UnPackAttributes(string attributes)
		{
                // Null attributes are treated as an empty string.
                if (attributes == null) attributes = "";
                selectedPath = attributes;
                selectedPath = TreeViewUtils.translateEvent(attributes, TreeViewUtils.MiscMenuType);
                char backSlash = System.IO.Path.DirectorySeparatorChar;
                // Only the part after the last directory separator becomes selectedString; "A\B\C"
                // gives "C" where the separator is a backslash, and a path without one is kept
                // whole.
                int lastIndexBackSlash = selectedPath.LastIndexOf (backSlash);
                if (lastIndexBackSlash != -1)
                {
                    selectedString = selectedPath.Substring (lastIndexBackSlash +1);
                }
                else
                {
                    selectedString = selectedPath.ToString();
                }
                theTree.setSelectedNodeFromPath(selectedPath);
		}

        public override string getAttributes()
        {
            string returnValue = selectedPath;
            if (returnValue == null)
            {
                returnValue = "";
            }
            else
            {
                // For handler events, the prefix is dropped along with the quote found after it
                // and the character that follows that quote; with no quote, IndexOf gives -1 and
                // only the first character is removed.
                if (returnValue.StartsWith(TreeViewUtils.HandlerEventsPrefix))
                {
                    returnValue = returnValue.Substring(returnValue.IndexOf("\"", TreeViewUtils.HandlerEventsPrefix.Length) + 2);
                }
                returnValue = TreeViewUtils.reTranslateEvent(returnValue, TreeViewUtils.MiscMenuType);
            }

            return returnValue;
        }

        public override string getAssociatedCode()
        {
            string tmp = selectedString;
            // The name is retranslated before it is compared against the two names that map to
            // fixed signal checks.
            tmp = Params.DefaultMisc.retranslate(tmp);
            if (tmp.Equals("StomachDistension"))
            {
                return "$SigNo == $S_STOMACH_DISTENSION";
            }
            if (tmp.Equals("ConsciousnessCheck"))
            {
                return "$SigNo == $S_CONSCIOUSNESS_CHECK";
            }

            byte[] disposition = null;
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);
            try
            {
                disposition = encoding.GetBytes(tmp);
            }
            catch (NotSupportedException exc)                
            {
                Console.WriteLine(exc);
            }

            System.IO.StringWriter output = new System.IO.StringWriter();
            // Each byte is written as \x followed by two uppercase hex digits, so byte 10 gives
            // "A", which is padded to "0A".
            for (int i = 0; i < disposition.Length; i++)
            {
                output.Write("\\x");
                string ss = null;
                if (disposition[i] < 0)
                    ss = String.Format("{0:X}", (disposition[i] + 256));
                else ss = String.Format("{0:X}", (int)disposition[i]);

                if (ss.Length < 2)
                    ss = "0" + ss;

                output.Write(ss);
            }
            tmp = output.ToString();

            // The escaped bytes are compared against the GuiAction.Action value inside the
            // GUI-action signal condition.
            return "($SigNo == $S_GUI_ACTION) && (${GuiAction.Action}==\"" + tmp + "\")";
        }
        
        public override string getIdentification()
        {
            string returnString;

            returnString = selectedString;
            // With no selection, a localized error text is used as the identification.
            if (returnString == null) returnString = Params.resTranslate("ErrNoMiscText");
            return returnString;
        }
		/// <summary>
		/// Cancels the element when no event has been selected.
		/// </summary>
		public override void onExit()
		{
			string tmp = selectedString;
			// Null, empty or a single space count as no selection, so the element is cancelled
			// instead of taking the normal exit.
			if (tmp == null  || tmp.Equals("") || tmp.Equals(" "))
			{
				fireCancel();
				return;
			}
			base.onExit();
		}

        protected void OnSelectedFromTree(Object sender, string filenamefullpath)
        {
            string eval = filenamefullpath;
            selectedPath = filenamefullpath;
            // selectedPath keeps the full path for getAttributes, while only the last segment is
            // stored and shown.
            int sepChar = filenamefullpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (sepChar != -1)
            {
                eval = filenamefullpath.Substring(sepChar + 1);
            }
            selectedString = eval;
            
            MiscTextBox.Text = eval;
        }
	}
}
