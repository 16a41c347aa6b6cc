/*
 * Provides a scenario element dialog where the user picks X-ray JPEG files, listing the names
 * ExternalFileManager returns for them. The element is persisted as names each followed by ';' and
 * then their full paths each followed by '*', built by getAttributes and parsed back by
 * UnPackAttributes. Preview and double-click resolve a name to its path and open it in
 * iexplore.exe. The static currentPath remembers the last browsed folder across instances, and
 * exiting with an empty list cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for XRayAction.
    /// </summary>
    public class XRayAction : ScenarioElement
    {
        /// <summary>
        /// Static, so every XRayAction shares it; empty means no folder picked yet, and
        /// OnAddXRayFile then seeds it with the default X-ray folder.
        /// </summary>
        public static string currentPath = "";

        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addXrayButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private System.Windows.Forms.Button showFilesDebugButton;
        private System.Windows.Forms.ListBox xrayListBox;

        /// <summary>
        /// TranslateGUIstrings must run after InitializeComponent, since it writes to the controls
        /// that method creates and overrides their resource texts.
        /// </summary>
        public XRayAction()
        {
            InitializeComponent();
            AdjustLayout();

            TranslateGUIstrings();

            // The show-files button is always hidden, whatever the resources set.
            this.showFilesDebugButton.Visible = false;
        }

        /// <summary>
        /// Creates the controls, adds them to the inherited contentPanel, takes their properties
        /// from the XRayAction resources and wires list box and button events to the handlers
        /// below.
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

        public override bool isEventType()
        {
            return false;
        }

        /// <summary>
        /// Parses the string getAttributes produces. Example: "a.jpg;b.jpg;P1*P2*" ends with '*',
        /// so its last ';' token "P1*P2*" is split on '*' into paths, while a.jpg and b.jpg become
        /// file names. Without a trailing '*' every token is a file name.
        /// </summary>
        public override void UnPackAttributes(string attributes)
        {
            SupportClass.Tokenizer tok;
            ArrayList _filenames = new ArrayList();
            ArrayList _imagepaths = new ArrayList();

            if (attributes == null)
            {
                attributes = string.Empty;
            }
            bool concatPaths = false;
            // getAttributes appends the '*'-terminated path section whenever the list had items,
            // so a trailing '*' signals that the final token holds paths.
            if (attributes.EndsWith("*"))
            {
                concatPaths = true;
            }

            tok = new SupportClass.Tokenizer(attributes, ";");

            while (tok.HasMoreTokens())
            {
                string _attributesString = tok.NextToken();
                // Only the final token is split into paths, and only when the path section exists.
                if (tok.HasMoreTokens() == false && concatPaths != false)
                {
                    SupportClass.Tokenizer tok2 = new SupportClass.Tokenizer(_attributesString, "*");
                    while (tok2.HasMoreTokens())
                    {
                        _imagepaths.Add(tok2.NextToken());
                    }
                }
                else
                {
                    _filenames.Add(_attributesString);
                }
            }

            // When pasting, each stored path is registered again through AddUsedXRay and the list
            // shows the names it returns, not the stored names. The name/path count check runs
            // after the entries are added, so a mismatch is only logged.
            if (concatPaths && Params.isPasting)
            { // We need to read absolute paths
                for (int i = 0; i < _imagepaths.Count; i++)
                {
                    xrayListBox.Items.Add(ExternalFileManager.get().AddUsedXRay((string)_imagepaths[i]));
                }
                if (_filenames.Count != _imagepaths.Count)
                {
                    Params.log(DateTime.Now.ToString() + " (XRayAction.cs) UnpackAttributes(string) : Inconsistent attribute string detected. # of files and #paths in attribute string differ!");
                    return;
                }
            }
            else
            {
                // Outside pasting, stored names are listed as they are and any path section is
                // ignored.
                for (int i = 0; i < _filenames.Count; i++)
                {
                    xrayListBox.Items.Add(_filenames[i]);
                }
            }
        }
          
        /// <summary>
        /// Example: items a.jpg and b.jpg give "a.jpg;b.jpg;" followed by each name's
        /// GetXrayFilePath result with a '*' after it; an empty list gives an empty string.
        /// </summary>
        public override string getAttributes()
        {
            string retString = string.Empty;
            string retPathString = string.Empty;
            foreach(string xrayFilename in xrayListBox.Items)
            {
                retString += xrayFilename + ";";
                retPathString += ExternalFileManager.get().GetXrayFilePath(xrayFilename) + "*";
            }

            if (retString.EndsWith(";"))
            {
                return retString + retPathString;
            }
            else
            {
                return retString + retPathString;
            }
        }

        public override void setAttributes()
        {
            // Snapshots the current attribute string into theCancelAttributes.
            theCancelAttributes = getAttributes();
        }

        public override string getAssociatedCode()
        {
            // This element produces no TCL code of its own.
            return TCLCodeGenerator.TCLNothing();
        }

        public override string getIdentification()
        {
            // Starts with the translated heading and appends each listed name after a "§  "
            // prefix.
            string ident = (Params.resTranslate("xRayImagesAvailableText"));
            foreach (string s in xrayListBox.Items)
            {
                ident += "§  " + s;
            }
            return (ident);
        }
 
        public override void onExit()
        {
            // An empty list is handled as a cancel through fireCancel instead of the normal base
            // exit.
            if (xrayListBox.Items.Count > 0)
            {
                base.onExit();
            }
            else
            {
                fireCancel();
            }
        }

        // Loads the file and adds it to the control
        private void OnAddXRayFile(object sender, System.EventArgs e)
        {
            // Builds the relative default folder X-ray\<scenario type>\ from the runtime mode; any
            // mode not matched by the first three checks uses SCENARIO_TYPE_SIMBABY.
            string tempPath = "X-ray" + System.IO.Path.DirectorySeparatorChar;

            if (RuntimeModeController.IsValdaVoMode())
            {
                tempPath += Params.SCENARIO_TYPE_VALDAVO + System.IO.Path.DirectorySeparatorChar;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                tempPath += Params.SCENARIO_TYPE_SIMMOM + System.IO.Path.DirectorySeparatorChar;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                tempPath += Params.SCENARIO_TYPE_SIMJUNIOR + System.IO.Path.DirectorySeparatorChar;
            }
            else
            {
                tempPath += Params.SCENARIO_TYPE_SIMBABY + System.IO.Path.DirectorySeparatorChar;
            }

            // GetFullPath resolves the relative folder against the process's current directory.
            tempPath = System.IO.Path.GetFullPath(tempPath);

            // The default only seeds an empty currentPath; later calls reuse the last browsed
            // folder.
            if (currentPath.Equals(""))
            {
                currentPath = tempPath;
            }

            // The dialog is reset and pointed at currentPath only when that folder exists;
            // otherwise it keeps its earlier state. Filter, Multiselect and Title are set
            // afterwards, so Reset cannot lose them.
            if (System.IO.Directory.Exists(currentPath))
            {
                openDialog.Reset();
                openDialog.InitialDirectory = currentPath;
            }
            String fileFilter = Params.resTranslate("X-rayfilesText");
            openDialog.Filter = fileFilter + " (*.jpg)|*.jpg";
            openDialog.Multiselect = true;
            openDialog.Title = Params.resTranslate("X-raySelectfilesText");
            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The check covers every selected file.
                if (AllAscii(openDialog.FileNames))
                {
                    foreach(string filepath in openDialog.FileNames)
                    {
                            // AddUsedXRay registers the full path and returns the name to list; a
                            // name already listed is not added twice, though it is still
                            // registered.
                            string filenameOnly = ExternalFileManager.get().AddUsedXRay(filepath);
                            if (xrayListBox.FindStringExact(filenameOnly) == -1)
                            {
                                xrayListBox.Items.Add(filenameOnly);
                            }
                            // Updated per file, so currentPath ends at the folder of the last
                            // selected file.
                            currentPath = System.IO.Path.GetDirectoryName(filepath);
                    }
                }
                else
                {
                    // One non-ASCII path rejects the whole selection, and nothing is added.
                    System.Windows.Forms.MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
                }
            }

        }

        /// <summary>
        /// Returns true for an empty array and stops at the first path Params.isAscii rejects.
        /// </summary>
        private bool AllAscii(string[] paths)
        {
            foreach (string path in paths)
            {
                if (!Params.isAscii(path))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the first exact match from the list only; an unknown name is ignored, and
        /// ExternalFileManager is not called.
        /// </summary>
        private void RemoveXRay(string _filename)
        {
            int index = xrayListBox.FindStringExact(_filename);
            if (index != -1)
            {
                xrayListBox.Items.RemoveAt(index);
            }
        }

        private void OnRemoveXRay(object sender, System.EventArgs e)
        {
            if (xrayListBox.SelectedItem != null)
            {
                RemoveXRay((string)xrayListBox.SelectedItem);
            }
        }

        private void OnXRayListBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (xrayListBox.SelectedItem != null))
            {
                RemoveXRay((string)xrayListBox.SelectedItem);
            }
        }

        /// <summary>
        /// Remove and Preview are enabled exactly while an entry is selected.
        /// </summary>
        private void OnXRayListBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (xrayListBox.SelectedItem != null)
            {
                removeButton.Enabled = true;
                previewButton.Enabled = true;
            }
            else
            {
                removeButton.Enabled = false;
                previewButton.Enabled = false;
            }
        }

        private void OnXRayListBoxDblClick(object sender, System.EventArgs e)
        {
            if (xrayListBox.SelectedItem != null)
            {
                // The listed name is resolved back to its full path before opening.
                string filename = ExternalFileManager.get().GetXrayFilePath(xrayListBox.SelectedItem.ToString());
                
                try
                {
                    String tryingMessage = Params.resTranslate("TryingStartIexploreWArgText");
                    Params.dbPriOut(tryingMessage + filename + "'", 1);
                    // The path is quoted so spaces in it stay within one argument.
                    System.Diagnostics.Process.Start("iexplore.exe", "\"" + filename + "\"");
                    String somethingMessage = Params.resTranslate("ProcessStartedSuccessText");
                    Params.dbPriOut(somethingMessage, 1);
                } 
                catch (System.Exception ex)
                {
                    // A launch failure goes to dbPriOut and the log, with no dialog for the user.
                    String unableMessage = Params.resTranslate("UnableStartIexploreWArgText");
                    Params.dbPriOut(unableMessage + filename, 1);
                    Params.log(DateTime.Now.ToString() + " (MediaAction.cs) OnXRayListBoxDblClick(object, Eventargs) : unable to open the file " + filename + " with iexplore.exe ");
                    Params.log("    " + ex.Message);
                }
            }
        }

        private void OnPreviewClick(object sender, System.EventArgs e)
        {
            // Preview reuses the double-click handler, so both open the selected file the same
            // way.
            OnXRayListBoxDblClick(sender,e);
        }

        private void OnShowFilesClick(object sender, System.EventArgs e)
        {
        }

      /// <summary>
      /// Replaces the resource texts of the window, buttons and label with translations from
      /// Params.resTranslate.
      /// </summary>
      private void TranslateGUIstrings()
      {
          this.Text = Params.resTranslate("xrayActionToolText");
          OKButton.Text = Params.resTranslate("labelOkText");
          theCancelButton.Text = Params.resTranslate("labelCancelText");

          label1.Text = Params.resTranslate("FilesSelectedText");
          addXrayButton.Text = Params.resTranslate("AddXrayDotsText");
          removeButton.Text = Params.resTranslate("RemoveText");
          previewButton.Text = Params.resTranslate("PreviewDotsText");
      }
    }
}
