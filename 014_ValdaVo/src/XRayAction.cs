/*
 * A scenario element dialog that keeps a list of X-ray image entries. Files picked in a
 * multi-select JPEG dialog are registered through ExternalFileManager, and the entry name it
 * returns is shown in the list box. getAttributes writes each entry name followed by ';', then
 * each resolved file path followed by '*'. UnPackAttributes reads that string back, and it uses
 * the paths only while pasting. Double-clicking an entry or pressing preview resolves the entry to
 * a path and opens it in iexplore.exe, and the static currentPath carries the last browsed folder
 * across every instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Diagnostics;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for XRayAction.
	/// </summary>
    public class XRayAction : ScenarioElement 
	{
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addXrayButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private System.Windows.Forms.ListBox xrayListBox;
        private System.Windows.Forms.Button showFilesDebugButton;

        // Keep track of the current path used by the file load dialog.
        public static string currentPath = "";
        
        /// <summary>
        /// InitializeComponent has to run first because the layout and translation steps use the
        /// controls it creates. The debug button is hidden after that, so whatever visibility the
        /// resources give it is overridden.
        /// </summary>
        public XRayAction() 
		{
			InitializeComponent();
            AdjustLayout();
            TranslateGUIstrings();
            showFilesDebugButton.Visible = false;
    }

      
		/// <summary>
		/// Reads the layout and text of each control from the resource set for XRayAction. The
		/// texts, and the dialog filter and title, are replaced later by TranslateGUIstrings and
		/// OnAddXRayFile.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XRayAction));
			this.previewButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.addXrayButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.xrayListBox = new System.Windows.Forms.ListBox();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.showFilesDebugButton = new System.Windows.Forms.Button();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.showFilesDebugButton);
			this.contentPanel.Controls.Add(this.previewButton);
			this.contentPanel.Controls.Add(this.removeButton);
			this.contentPanel.Controls.Add(this.addXrayButton);
			this.contentPanel.Controls.Add(this.label1);
			this.contentPanel.Controls.Add(this.xrayListBox);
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
			// 
			// theCancelButton
			// 
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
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
			this.removeButton.Click += new System.EventHandler(this.OnRemoveXRay);
			// 
			// addXrayButton
			// 
			this.addXrayButton.AccessibleDescription = resources.GetString("addXrayButton.AccessibleDescription");
			this.addXrayButton.AccessibleName = resources.GetString("addXrayButton.AccessibleName");
			this.addXrayButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addXrayButton.Anchor")));
			this.addXrayButton.BackColor = System.Drawing.SystemColors.Control;
			this.addXrayButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addXrayButton.BackgroundImage")));
			this.addXrayButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addXrayButton.Dock")));
			this.addXrayButton.Enabled = ((bool)(resources.GetObject("addXrayButton.Enabled")));
			this.addXrayButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addXrayButton.FlatStyle")));
			this.addXrayButton.Font = ((System.Drawing.Font)(resources.GetObject("addXrayButton.Font")));
			this.addXrayButton.Image = ((System.Drawing.Image)(resources.GetObject("addXrayButton.Image")));
			this.addXrayButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addXrayButton.ImageAlign")));
			this.addXrayButton.ImageIndex = ((int)(resources.GetObject("addXrayButton.ImageIndex")));
			this.addXrayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addXrayButton.ImeMode")));
			this.addXrayButton.Location = ((System.Drawing.Point)(resources.GetObject("addXrayButton.Location")));
			this.addXrayButton.Name = "addXrayButton";
			this.addXrayButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addXrayButton.RightToLeft")));
			this.addXrayButton.Size = ((System.Drawing.Size)(resources.GetObject("addXrayButton.Size")));
			this.addXrayButton.TabIndex = ((int)(resources.GetObject("addXrayButton.TabIndex")));
			this.addXrayButton.Text = resources.GetString("addXrayButton.Text");
			this.addXrayButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addXrayButton.TextAlign")));
			this.addXrayButton.Visible = ((bool)(resources.GetObject("addXrayButton.Visible")));
			this.addXrayButton.Click += new System.EventHandler(this.OnAddXRayFile);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// xrayListBox
			// 
			this.xrayListBox.AccessibleDescription = resources.GetString("xrayListBox.AccessibleDescription");
			this.xrayListBox.AccessibleName = resources.GetString("xrayListBox.AccessibleName");
			this.xrayListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("xrayListBox.Anchor")));
			this.xrayListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("xrayListBox.BackgroundImage")));
			this.xrayListBox.ColumnWidth = ((int)(resources.GetObject("xrayListBox.ColumnWidth")));
			this.xrayListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("xrayListBox.Dock")));
			this.xrayListBox.Enabled = ((bool)(resources.GetObject("xrayListBox.Enabled")));
			this.xrayListBox.Font = ((System.Drawing.Font)(resources.GetObject("xrayListBox.Font")));
			this.xrayListBox.HorizontalExtent = ((int)(resources.GetObject("xrayListBox.HorizontalExtent")));
			this.xrayListBox.HorizontalScrollbar = ((bool)(resources.GetObject("xrayListBox.HorizontalScrollbar")));
			this.xrayListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("xrayListBox.ImeMode")));
			this.xrayListBox.IntegralHeight = ((bool)(resources.GetObject("xrayListBox.IntegralHeight")));
			this.xrayListBox.ItemHeight = ((int)(resources.GetObject("xrayListBox.ItemHeight")));
			this.xrayListBox.Location = ((System.Drawing.Point)(resources.GetObject("xrayListBox.Location")));
			this.xrayListBox.Name = "xrayListBox";
			this.xrayListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("xrayListBox.RightToLeft")));
			this.xrayListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("xrayListBox.ScrollAlwaysVisible")));
			this.xrayListBox.Size = ((System.Drawing.Size)(resources.GetObject("xrayListBox.Size")));
			this.xrayListBox.TabIndex = ((int)(resources.GetObject("xrayListBox.TabIndex")));
			this.xrayListBox.Visible = ((bool)(resources.GetObject("xrayListBox.Visible")));
			this.xrayListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnXRayListBoxKeyDown);
			this.xrayListBox.DoubleClick += new System.EventHandler(this.OnXRayListBoxDblClick);
			this.xrayListBox.SelectedIndexChanged += new System.EventHandler(this.OnXRayListBoxSelectedIndexChanged);
			// 
			// openDialog
			// 
			this.openDialog.Filter = resources.GetString("openDialog.Filter");
			this.openDialog.RestoreDirectory = true;
			this.openDialog.Title = resources.GetString("openDialog.Title");
			// 
			// showFilesDebugButton
			// 
			this.showFilesDebugButton.AccessibleDescription = resources.GetString("showFilesDebugButton.AccessibleDescription");
			this.showFilesDebugButton.AccessibleName = resources.GetString("showFilesDebugButton.AccessibleName");
			this.showFilesDebugButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("showFilesDebugButton.Anchor")));
			this.showFilesDebugButton.BackColor = System.Drawing.SystemColors.Control;
			this.showFilesDebugButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("showFilesDebugButton.BackgroundImage")));
			this.showFilesDebugButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("showFilesDebugButton.Dock")));
			this.showFilesDebugButton.Enabled = ((bool)(resources.GetObject("showFilesDebugButton.Enabled")));
			this.showFilesDebugButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("showFilesDebugButton.FlatStyle")));
			this.showFilesDebugButton.Font = ((System.Drawing.Font)(resources.GetObject("showFilesDebugButton.Font")));
			this.showFilesDebugButton.Image = ((System.Drawing.Image)(resources.GetObject("showFilesDebugButton.Image")));
			this.showFilesDebugButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("showFilesDebugButton.ImageAlign")));
			this.showFilesDebugButton.ImageIndex = ((int)(resources.GetObject("showFilesDebugButton.ImageIndex")));
			this.showFilesDebugButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("showFilesDebugButton.ImeMode")));
			this.showFilesDebugButton.Location = ((System.Drawing.Point)(resources.GetObject("showFilesDebugButton.Location")));
			this.showFilesDebugButton.Name = "showFilesDebugButton";
			this.showFilesDebugButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("showFilesDebugButton.RightToLeft")));
			this.showFilesDebugButton.Size = ((System.Drawing.Size)(resources.GetObject("showFilesDebugButton.Size")));
			this.showFilesDebugButton.TabIndex = ((int)(resources.GetObject("showFilesDebugButton.TabIndex")));
			this.showFilesDebugButton.Text = resources.GetString("showFilesDebugButton.Text");
			this.showFilesDebugButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("showFilesDebugButton.TextAlign")));
			this.showFilesDebugButton.Visible = ((bool)(resources.GetObject("showFilesDebugButton.Visible")));
			this.showFilesDebugButton.Click += new System.EventHandler(this.OnShowFilesClick);
			// 
			// XRayAction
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
			this.Name = "XRayAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// This element is always reported as an action, never as an event.
        /// </summary>
        public override bool isEventType()
        {
            return false;
        }
        
        /// <summary>
        /// Parses the string built by getAttributes. For example, "a.jpg;b.jpg;P1*P2*" ends with
        /// '*', so the last ';' token "P1*P2*" is split into the paths P1 and P2, and a.jpg and
        /// b.jpg go to files. A string without the trailing '*' treats every token as a file name.
        /// A null input is handled as empty.
        /// </summary>
        public override void UnPackAttributes(string attributes)
        {
            // Note that you can create a XRayAction with attributes only when running in pasting mode
            // This enables copying of an XRayAction from one ScenarioElementForm to another without having
            // to copy the .jpg files (the paths to the .jpg files are copied by pass the file copying.
            // The XRayAction file paths is hidden from the GUI and are never visible to the end user.
            // Pasting is only valid in the current scenario
            ArrayList files = new ArrayList();
            ArrayList paths = new ArrayList();
            if (attributes == null )
                attributes = String.Empty;
            bool typeSave = false;
            if (attributes.EndsWith("*"))
                typeSave = true;
            SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
            string nextTok;
            SupportClass.Tokenizer secondTokenizer;
            while (tokenizer.HasMoreTokens() )
            { 
                nextTok = tokenizer.NextToken();
                // Only the final token holds the '*'-joined paths, and only when the whole string
                // ended with '*'.
                if ( ! tokenizer.HasMoreTokens() && typeSave  ) // last token
                { // we want to get the XRayFile + path to file
                    secondTokenizer = new SupportClass.Tokenizer(nextTok, "*");
                    while (secondTokenizer.HasMoreTokens() )
                        paths.Add(secondTokenizer.NextToken() );
                }
                else // we only want to view to the actual XRay file, and not its location
                    files.Add(nextTok); 
            }
            int i;
            // While pasting, each path is registered again, and the entry name that AddUsedXRay
            // returns is listed instead of the stored name. Otherwise the path part is dropped and
            // the stored names are shown as they are.
            if (typeSave && Params.isPasting )
            {
                 for ( i =0; i < paths.Count;i++)
                    this.xrayListBox.Items.Add(ExternalFileManager.get().AddUsedXRay((string)paths[i]));
                 // A count mismatch is only logged. The entries already added from paths stay in
                 // the list.
                 if (!(files.Count == paths.Count) ) // should not happen, but 
                    Params.log(DateTime.Now.ToString()+" (XRayAction.cs) UnpackAttributes(string) : Inconsistent attribute string detected. # of files and #paths in attribute string differ!");
            }
            else // normal unpacking, only show the files without paths
                for (i = 0; i < files.Count; i++)
                    this.xrayListBox.Items.Add(files[i]);
        }
        
        /// <summary>
        /// With entries a.jpg and b.jpg resolving to P1 and P2, this returns "a.jpg;b.jpg;P1*P2*".
        /// An empty list gives an empty string.
        /// </summary>
        public override string getAttributes()	
		{
            // we want to save the path to the XRayFile as an hidden part of our attributes string
            // we use a '*' to separate the 2 parts
            string attributes = string.Empty;
            string pathTokenizer=string.Empty;
            foreach(string file in this.xrayListBox.Items )
            {
                attributes += (file + ";");
                pathTokenizer += (ExternalFileManager.get().GetXrayFilePath(file)+"*");
            }    
            return attributes+pathTokenizer;		
        }

		/// <summary>
		/// Captures the same combined name-and-path string that getAttributes builds, at the moment
		/// it is called.
		/// </summary>
		public override void setAttributes()
		{
			this.theCancelAttributes = this.getAttributes();
		}

		public override string getAssociatedCode()
		{
            return TCLCodeGenerator.TCLNothing(); // no real association to TCLcode
        }

		/// <summary>
		/// Builds the translated heading followed by "§  " and each entry, so two entries give
		/// heading + "§  a.jpg§  b.jpg".
		/// </summary>
		public override string getIdentification()
		{
            string files = Params.resTranslate("xRayImagesAvailableText");
            foreach(string file in this.xrayListBox.Items )
            {
                files += "§  "+file;
            } 
			return files;		
		}

        /// <summary>
        /// Leaving with an empty list fires a cancel instead of the normal exit, so no element with
        /// zero images is kept.
        /// </summary>
        public override void onExit()
        {
            if (this.xrayListBox.Items.Count > 0)
                base.onExit();
            else
                this.fireCancel();
        }
        
        /// <summary>
        /// The default folder is "X-ray\" plus the scenario type of the current runtime mode. Any
        /// mode that is not ValdaVo, SimMom or SimJunior falls back to the SimBaby folder.
        /// </summary>
        private void OnAddXRayFile(object sender, System.EventArgs e)
		{
            // Create the default directory for the xrays.
            string xrays_default_directory = "X-ray\\";

            if (RuntimeModeController.IsValdaVoMode())
            {
                xrays_default_directory += (Params.SCENARIO_TYPE_VALDAVO + Path.DirectorySeparatorChar);
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                xrays_default_directory += (Params.SCENARIO_TYPE_SIMMOM + Path.DirectorySeparatorChar);
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                xrays_default_directory += (Params.SCENARIO_TYPE_SIMJUNIOR + Path.DirectorySeparatorChar);
            }
            else
            {
                xrays_default_directory += (Params.SCENARIO_TYPE_SIMBABY + Path.DirectorySeparatorChar);
            }
            // The relative folder is resolved against the current working directory.
            xrays_default_directory = Path.GetFullPath(xrays_default_directory);

            // An empty currentPath means nothing has been browsed yet, so the default folder is
            // used.
            if (currentPath.Equals(""))
                currentPath = xrays_default_directory;
            // Reset runs only when the folder exists, so a missing folder leaves the dialog's
            // previous InitialDirectory in place. Because of that reset, filter, multiselect and
            // title are all assigned after it.
            if (Directory.Exists(currentPath) )
            {
                this.openDialog.Reset();
                this.openDialog.InitialDirectory = currentPath;
            }
            this.openDialog.Filter = Params.resTranslate("X-rayfilesText")+" (*.jpg)|*.jpg";
            this.openDialog.Multiselect = true;
            this.openDialog.Title = Params.resTranslate("X-raySelectfilesText");

            if (this.openDialog.ShowDialog(this) == DialogResult.OK)
            {
                // All selected names are checked together, so one non-ASCII name rejects the whole
                // selection and nothing is added.
                if (Params.isAscii(String.Join("", openDialog.FileNames)))
                {
                    string filename, entry;
                    foreach (string fullPordFilename in this.openDialog.FileNames) // there can be a list of files involved
                    {
                        filename = fullPordFilename;
                        entry = ExternalFileManager.get().AddUsedXRay(filename);
                        // FindStringExact ignores case, so an entry that differs only in case from
                        // a listed one is not added twice.
                        if (this.xrayListBox.FindStringExact(entry) == -1)
                            this.xrayListBox.Items.Add(entry);
                        // Updated for each file, so currentPath ends as the folder of the last
                        // file in FileNames.
                        currentPath = Path.GetDirectoryName(filename);
                    }
                }
                else
                {
                    MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
                }
                
            }
		}

        /// <summary>
        /// Removes only the first list item that matches the name without regard to case. An
        /// unknown name changes nothing.
        /// </summary>
        private void RemoveXRay(string _filename)
        {
            int pos = this.xrayListBox.FindStringExact(_filename);
            if (pos != -1)
                this.xrayListBox.Items.RemoveAt(pos);
        }

        private void OnRemoveXRay(object sender, System.EventArgs e)
        {
            if (this.xrayListBox.SelectedItem != null)
                this.RemoveXRay((string)this.xrayListBox.SelectedItem);
        }
        
        /// <summary>
        /// Delete works the same as the remove button, but only while the list has keyboard focus.
        /// </summary>
        private void OnXRayListBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                if (this.xrayListBox.SelectedItem != null)
                    this.RemoveXRay((string)this.xrayListBox.SelectedItem);
        }
        
        /// <summary>
        /// Remove and preview are enabled only while an item is selected.
        /// </summary>
        private void OnXRayListBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.xrayListBox.SelectedItem == null)
            {
                this.removeButton.Enabled = false;
                this.previewButton.Enabled = false;
            }
            else
            {
                this.removeButton.Enabled = true;
                this.previewButton.Enabled = true;
            }
            
        }

        /// <summary>
        /// The shown entry is turned back into a file path through ExternalFileManager before it is
        /// launched.
        /// </summary>
        private void OnXRayListBoxDblClick(object sender, System.EventArgs e)
        {
            if (this.xrayListBox.SelectedItem != null)
            {
                string _filename = ExternalFileManager.get().GetXrayFilePath(this.xrayListBox.SelectedItem.ToString());
                try
                {
                    Params.dbPriOut(Params.resTranslate("TryingStartIexploreWArgText") + _filename + "'",1);
                    // The path is quoted so that spaces do not split it into several arguments.
                    Process.Start("iexplore.exe", "\"" + _filename + "\"");                   
                    Params.dbPriOut(Params.resTranslate("ProcessStartedSuccessText"),1) ;
                }
                catch(Exception _e)
                {
                    Params.dbPriOut(Params.resTranslate("UnableStartIexploreWArgText") + _filename,1);
                    // A launch failure is only logged with the exception message, and the dialog
                    // stays open.
                    Params.log(DateTime.Now.ToString() + " (MediaAction.cs) OnXRayListBoxDblClick(object, Eventargs) : unable to open the file " 
                        + _filename + " with iexplore.exe ");
                    Params.log("    " + _e.Message);
                };                   
            }
        }
        
        /// <summary>
        /// Preview uses the same path as a double-click, so it opens the currently selected entry.
        /// </summary>
        private void OnPreviewClick(object sender, System.EventArgs e)
        {
            this.OnXRayListBoxDblClick(sender, e);
        }

        private void OnShowFilesClick(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Runs after InitializeComponent, so these translated strings replace the texts loaded
        /// from resources.
        /// </summary>
        private void TranslateGUIstrings()
        {
            this.Text = Params.resTranslate("xrayActionToolText");
            this.OKButton.Text = Params.resTranslate("labelOkText");
            this.theCancelButton.Text = Params.resTranslate("labelCancelText");
            this.label1.Text = Params.resTranslate("FilesSelectedText");
            this.addXrayButton.Text = Params.resTranslate("AddXrayDotsText");
            this.removeButton.Text = Params.resTranslate("RemoveText");
            this.previewButton.Text = Params.resTranslate("PreviewDotsText");
       }
    }
}
