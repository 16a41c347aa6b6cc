/*
 * Edits one scenario action that starts or stops an airway handler file picked from a file tree.
 * The constructor builds the designer controls, then lays them out, then adds the tree, then wires
 * the tree's selection event. This order matters: the tree is placed relative to the designer's
 * text box and stop button, and it must exist before anything subscribes to it. Picking a file
 * stores its full path in selectedPath. That path and the start/stop radio buttons feed the
 * attribute string, the generated code line and the identification text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.IO;
using System.Text;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for AirwayHandlerAction.
	/// </summary>
	public class AirwayHandlerAction : ScenarioElement
	{
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.TextBox ABCHandlerTextBox;
        private MyFileTreeView theTree;
        private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
        private RadioButton stopABCHandlerButton;
        private RadioButton startABCHandlerButton;
        private System.ComponentModel.IContainer components = null;

        #region constructors,destructors,initializations
		public AirwayHandlerAction()
		{
            InitializeComponent();
            AdjustLayout();
            InitializeCustomComponents();
            InitializeEventHandlers();
        }
        /// <summary>
        /// Full path of the chosen handler file. It stays empty until a tree pick or
        /// UnPackAttributes sets it, and onExit treats empty as nothing chosen.
        /// </summary>
        private string selectedPath = "";

        private void InitializeCustomComponents()
        {
            theTree = new MyFileTreeView();
            try
            {
                // Filling can throw. The catch shows an error text in the tree and logs the
                // message, so the constructor still finishes and the form stays usable.
                theTree.fill(Params.UserBase + Params.AIRWAY_HANDLERS_DIR, Params.AIRWAY_HANDLER_EXTENSION, false);
                if (theTree.Nodes.Count == 0)
                    theTree.displayBgText(true, Params.resTranslate("NoABCHandlersAvailText"));
            }
            catch (Exception e)
            {
                theTree.displayBgText(true, Params.resTranslate("ErrLoadingABCHandlersText"));
                Params.log(DateTime.Now.ToString() + " (AirwayHandlerAction.cs) InitializeCustomComponents() : Error loading ABC handler. Message is ");
                Params.log("    " + e.Message);
            }
            theTree.Location = new Point(ABCHandlerTextBox.Location.X, ABCHandlerTextBox.Location.Y + ABCHandlerTextBox.Height + 5);
            // The tree fills the gap from 5 pixels below the text box to 5 pixels above the stop
            // button. For example, a text box bottom at 40 and a stop button at 200 give top 45
            // and height 200 - 45 - 5 = 150.
            theTree.Size = new Size(ABCHandlerTextBox.Width, stopABCHandlerButton.Location.Y - theTree.Location.Y - 5);
            // Anchoring on all four sides lets the tree stretch with the group box when the form
            // is resized.
            theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ImageList folderFileList = new ImageList();
            folderFileList.ImageStream = (System.Windows.Forms.ImageListStreamer)Params.resImages("folderFileImageListStream");
            theTree.ImageList = folderFileList;
            theTree.Visible = true;
            groupBox1.Controls.Add(theTree);
        }

        private void InitializeEventHandlers()
        {
            theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
            theTree.FileSelected += theTreeHandler;
        }

        protected void OnSelectedFromTree(object sender, string filenamefullpath)
        {
            // The box shows only the part after the last directory separator, so C:\h\a.x shows
            // a.x, while selectedPath keeps the whole path. With no separator, the full string is
            // shown.
            string nameToDisplay = filenamefullpath;
            selectedPath = filenamefullpath;
            int i = filenamefullpath.LastIndexOf(Path.DirectorySeparatorChar);
            if (i != -1)
                nameToDisplay = filenamefullpath.Substring(i + 1);
            ABCHandlerTextBox.Text = nameToDisplay;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AirwayHandlerAction));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ABCHandlerTextBox = new System.Windows.Forms.TextBox();
            this.editButton = new System.Windows.Forms.Button();
            this.stopABCHandlerButton = new System.Windows.Forms.RadioButton();
            this.startABCHandlerButton = new System.Windows.Forms.RadioButton();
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
            this.groupBox1.Controls.Add(this.ABCHandlerTextBox);
            this.groupBox1.Controls.Add(this.editButton);
            this.groupBox1.Controls.Add(this.stopABCHandlerButton);
            this.groupBox1.Controls.Add(this.startABCHandlerButton);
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
            // ABCHandlerTextBox
            // 
            this.ABCHandlerTextBox.AccessibleDescription = resources.GetString("ABCHandlerTextBox.AccessibleDescription");
            this.ABCHandlerTextBox.AccessibleName = resources.GetString("ABCHandlerTextBox.AccessibleName");
            this.ABCHandlerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ABCHandlerTextBox.Anchor")));
            this.ABCHandlerTextBox.AutoSize = ((bool)(resources.GetObject("ABCHandlerTextBox.AutoSize")));
            this.ABCHandlerTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ABCHandlerTextBox.BackgroundImage")));
            this.ABCHandlerTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ABCHandlerTextBox.Dock")));
            this.ABCHandlerTextBox.Enabled = ((bool)(resources.GetObject("ABCHandlerTextBox.Enabled")));
            this.ABCHandlerTextBox.Font = ((System.Drawing.Font)(resources.GetObject("ABCHandlerTextBox.Font")));
            this.ABCHandlerTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ABCHandlerTextBox.ImeMode")));
            this.ABCHandlerTextBox.Location = ((System.Drawing.Point)(resources.GetObject("ABCHandlerTextBox.Location")));
            this.ABCHandlerTextBox.MaxLength = ((int)(resources.GetObject("ABCHandlerTextBox.MaxLength")));
            this.ABCHandlerTextBox.Multiline = ((bool)(resources.GetObject("ABCHandlerTextBox.Multiline")));
            this.ABCHandlerTextBox.Name = "ABCHandlerTextBox";
            this.ABCHandlerTextBox.PasswordChar = ((char)(resources.GetObject("ABCHandlerTextBox.PasswordChar")));
            this.ABCHandlerTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ABCHandlerTextBox.RightToLeft")));
            this.ABCHandlerTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("ABCHandlerTextBox.ScrollBars")));
            this.ABCHandlerTextBox.Size = ((System.Drawing.Size)(resources.GetObject("ABCHandlerTextBox.Size")));
            this.ABCHandlerTextBox.TabIndex = ((int)(resources.GetObject("ABCHandlerTextBox.TabIndex")));
            this.ABCHandlerTextBox.Text = resources.GetString("ABCHandlerTextBox.Text");
            this.ABCHandlerTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ABCHandlerTextBox.TextAlign")));
            this.ABCHandlerTextBox.Visible = ((bool)(resources.GetObject("ABCHandlerTextBox.Visible")));
            this.ABCHandlerTextBox.WordWrap = ((bool)(resources.GetObject("ABCHandlerTextBox.WordWrap")));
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
            // stopABCHandlerButton
            // 
            this.stopABCHandlerButton.AccessibleDescription = resources.GetString("stopABCHandlerButton.AccessibleDescription");
            this.stopABCHandlerButton.AccessibleName = resources.GetString("stopABCHandlerButton.AccessibleName");
            this.stopABCHandlerButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopABCHandlerButton.Anchor")));
            this.stopABCHandlerButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopABCHandlerButton.Appearance")));
            this.stopABCHandlerButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopABCHandlerButton.BackgroundImage")));
            this.stopABCHandlerButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopABCHandlerButton.CheckAlign")));
            this.stopABCHandlerButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopABCHandlerButton.Dock")));
            this.stopABCHandlerButton.Enabled = ((bool)(resources.GetObject("stopABCHandlerButton.Enabled")));
            this.stopABCHandlerButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopABCHandlerButton.FlatStyle")));
            this.stopABCHandlerButton.Font = ((System.Drawing.Font)(resources.GetObject("stopABCHandlerButton.Font")));
            this.stopABCHandlerButton.Image = ((System.Drawing.Image)(resources.GetObject("stopABCHandlerButton.Image")));
            this.stopABCHandlerButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopABCHandlerButton.ImageAlign")));
            this.stopABCHandlerButton.ImageIndex = ((int)(resources.GetObject("stopABCHandlerButton.ImageIndex")));
            this.stopABCHandlerButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopABCHandlerButton.ImeMode")));
            this.stopABCHandlerButton.Location = ((System.Drawing.Point)(resources.GetObject("stopABCHandlerButton.Location")));
            this.stopABCHandlerButton.Name = "stopABCHandlerButton";
            this.stopABCHandlerButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopABCHandlerButton.RightToLeft")));
            this.stopABCHandlerButton.Size = ((System.Drawing.Size)(resources.GetObject("stopABCHandlerButton.Size")));
            this.stopABCHandlerButton.TabIndex = ((int)(resources.GetObject("stopABCHandlerButton.TabIndex")));
            this.stopABCHandlerButton.Text = resources.GetString("stopABCHandlerButton.Text");
            this.stopABCHandlerButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopABCHandlerButton.TextAlign")));
            this.stopABCHandlerButton.Visible = ((bool)(resources.GetObject("stopABCHandlerButton.Visible")));
            // 
            // startABCHandlerButton
            // 
            this.startABCHandlerButton.AccessibleDescription = resources.GetString("startABCHandlerButton.AccessibleDescription");
            this.startABCHandlerButton.AccessibleName = resources.GetString("startABCHandlerButton.AccessibleName");
            this.startABCHandlerButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startABCHandlerButton.Anchor")));
            this.startABCHandlerButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startABCHandlerButton.Appearance")));
            this.startABCHandlerButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startABCHandlerButton.BackgroundImage")));
            this.startABCHandlerButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startABCHandlerButton.CheckAlign")));
            this.startABCHandlerButton.Checked = true;
            this.startABCHandlerButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startABCHandlerButton.Dock")));
            this.startABCHandlerButton.Enabled = ((bool)(resources.GetObject("startABCHandlerButton.Enabled")));
            this.startABCHandlerButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startABCHandlerButton.FlatStyle")));
            this.startABCHandlerButton.Font = ((System.Drawing.Font)(resources.GetObject("startABCHandlerButton.Font")));
            this.startABCHandlerButton.Image = ((System.Drawing.Image)(resources.GetObject("startABCHandlerButton.Image")));
            this.startABCHandlerButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startABCHandlerButton.ImageAlign")));
            this.startABCHandlerButton.ImageIndex = ((int)(resources.GetObject("startABCHandlerButton.ImageIndex")));
            this.startABCHandlerButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startABCHandlerButton.ImeMode")));
            this.startABCHandlerButton.Location = ((System.Drawing.Point)(resources.GetObject("startABCHandlerButton.Location")));
            this.startABCHandlerButton.Name = "startABCHandlerButton";
            this.startABCHandlerButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startABCHandlerButton.RightToLeft")));
            this.startABCHandlerButton.Size = ((System.Drawing.Size)(resources.GetObject("startABCHandlerButton.Size")));
            this.startABCHandlerButton.TabIndex = ((int)(resources.GetObject("startABCHandlerButton.TabIndex")));
            this.startABCHandlerButton.TabStop = true;
            this.startABCHandlerButton.Text = resources.GetString("startABCHandlerButton.Text");
            this.startABCHandlerButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startABCHandlerButton.TextAlign")));
            this.startABCHandlerButton.Visible = ((bool)(resources.GetObject("startABCHandlerButton.Visible")));
            // 
            // AirwayHandlerAction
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
            this.Name = "AirwayHandlerAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
        }
		#endregion
#endregion
            #region element virtuals
            public override bool isEventType()
            {
                return false;
            }

            public override void UnPackAttributes(string attributes)
            {
                // Null is treated as empty, which yields no path and the default start setting.
                if(attributes == null)
                    attributes = "";
                SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(attributes, ";");
                string abcPath = "";
                // Start (1) is the default when the second token is missing. Any other value
                // selects stop, and a non-numeric token makes int.Parse throw.
                int startstop = 1;
                if (tokens.HasMoreTokens())
                    abcPath = tokens.NextToken();
                if (tokens.HasMoreTokens())
                {
                    string asstring = tokens.NextToken();
                    startstop = int.Parse(asstring);
                }
                if (startstop == 1)
                    startABCHandlerButton.Checked = true;
                else stopABCHandlerButton.Checked = true;
                // The tree and selectedPath change only for a non-empty path, so an empty one
                // keeps the previous choice.
                if (abcPath.Length >= 1)
                {
                    theTree.setSelectedNodeFromPath(abcPath);
                    selectedPath = abcPath;
                }
            }

            public override void setAttributes() 
            {
                // Takes a snapshot so that onCancel can restore the controls through
                // UnPackAttributes.
                theCancelAttributes = getAttributes();   
            }

            public override string getAttributes()
            {
                // The format is path;flag; with 1 for start and 0 for stop, e.g. C:\h\a;0; when
                // stop is checked. UnPackAttributes reads the same two tokens back.
                string ans = selectedPath;
                string asstring = ";" + "1";
                if (stopABCHandlerButton.Checked)
                    asstring = ";" + "0";  // start is checked by default
                ans = ans + asstring + ";";
                return ans;
            }

            public override string getAssociatedCode()
            {
                string code = selectedPath;
                string asstring = " " + "1";
                if (stopABCHandlerButton.Checked)
                    asstring = " " + "0";  // start is checked by default
			// Yields for example SendAirwayHandlerAction {"C:\h\a"} 1, with the path quoted inside
			// braces and followed by the start/stop flag.
			code = "SendAirwayHandlerAction {\"" + code + "\"}" + asstring;
                return code;
            }

            public override string getIdentification()
            {
                string ident = Params.resTranslate("startAirwayHandlerText") + ": ";
                ident += selectedPath;
                // When stop is checked, the stop label replaces the whole text, so the path is not
                // part of it.
                if (stopABCHandlerButton.Checked)
                    ident = Params.resTranslate("stopAirwayHandlerText") + " "; // start is checked by default
                return ident;
            }

        protected override void onCancel()
        {
            UnPackAttributes(theCancelAttributes);
        }
        public override void onExit()
        {
            string pathname = selectedPath;
            // An empty or single-space path counts as nothing chosen, so leaving cancels the edit
            // instead of accepting it.
            if (pathname == null || pathname.Equals("") || pathname.Equals(" "))
            {
               fireCancel();
            }
            else
                base.onExit();
        }

        #endregion
        #region event handlers
        private void OnEditClicked(object sender, System.EventArgs e)
        {
            // Passes selectedPath, with the handler extension appended, to Win32.startHandler.
            Win32.startHandler(selectedPath + Params.AIRWAY_HANDLER_EXTENSION);  
       }
        #endregion
    }

}
