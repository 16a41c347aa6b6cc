/*
 * Shows a preview of one file, picking the viewer from the file's extension: images go in a
 * picture box, .txt and .rtf files go in a read-only rich text box, and .html, .htm and .pdf files
 * go in an embedded web browser. The constructor sorts the extension with getSubCategory, calls
 * the matching loader and stores the result in content_loaded_ok for the caller. Each loader
 * chooses which viewer and button panel is visible. After a successful load, and on every size
 * change, updateSizeOfItem fits the viewers to the space above the bottom control panel. The form
 * disposes itself when Exit is clicked or when its parent form is disposed.
 */
namespace ValdaVo {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Resources;

	public class previewMediaDocuments : System.Windows.Forms.Form {
		
		private System.Windows.Forms.PictureBox viewingBox;
		private System.Windows.Forms.Panel controlPanel;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Button autoSizeButton;
		private System.Windows.Forms.Button normalSizeButton;
		private System.Windows.Forms.Button stretchedSizeButton;
		private System.Windows.Forms.Button centerButton;
		private System.Windows.Forms.Panel imageControlPanel;
		private System.Windows.Forms.RichTextBox textViewer;
		private System.Windows.Forms.WebBrowser webBrowser;
		private System.Windows.Forms.Panel wwwControlPanel;
		private System.Windows.Forms.Button forwardButton;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button homeButton;

		private string wwwHomePage;

		private string errorMsg;
		private string errorCaption;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The pdf mode loads through loadWww like www, but it gets no Back, Forward or Home panel.
		/// </summary>
		private enum modes {pdf, txt, www, image};
		private modes currentMode;

		/// <summary>
		/// This is the form height not taken by the designer's control panel and viewing box.
		/// updateSizeOfItem subtracts it to find the viewing height.
		/// </summary>
		private int titleBarOffset;
		private Image thisImage;

		/// <summary>
		/// Entries are lowercase and include the leading dot, because they are compared with
		/// FileInfo.Extension after lowercasing.
		/// </summary>
		private string[] pdfExtension = {".pdf"};
		private string[] documentExtension  = {".txt", ".rtf"};
		private string[] wwwExtension  = {".html", ".htm"};
		private string[] imageExtension = {".bmp", ".jpg", ".jpeg", ".gif", ".ico", ".png"};

		/// <summary>
		/// This stays false for an unknown extension or a failed loader, so the caller can skip
		/// showing an empty preview.
		/// </summary>
		public bool content_loaded_ok = false;


		public previewMediaDocuments(string fileName, System.Windows.Forms.Form parentForm) {
			
			InitializeComponent();
			BackColor = parentForm.BackColor;
			ResourceManager res_man = new ResourceManager(typeof(ScenEdit));
			Icon = ((Icon)(res_man.GetObject("$this.Icon")));
			
			parentForm.Disposed += new EventHandler(parentForm_Disposed);
			this.SizeChanged += new EventHandler(previewMediaDocuments_SizeChanged);
			
			// This must be measured from the designer sizes before any resize, because later
			// resizes change viewingBox.Height.
			titleBarOffset = this.Height - controlPanel.Height - viewingBox.Height;
			// The minimum width keeps the whole control panel visible. loadImage and loadText
			// later halve it.
			this.MinimumSize = new System.Drawing.Size(controlPanel.Width, controlPanel.Height + titleBarOffset); 

			// This runs before loading because the loaders' error boxes use errorMsg and
			// errorCaption.
			TranslateGUIstrings();

			FileInfo fileInfo = new FileInfo(fileName);
			this.Text = fileInfo.Name;
 
			bool OKload = false;

			switch (getSubCategory(fileInfo.Extension)) {
				case 0:
					MessageBox.Show(this, errorMsg + ":\r\nUnknown filetype.", 
						errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
					break;
				case 1:
					currentMode = modes.pdf;
					OKload = loadWww(fileName);
					break;
				case 2:
					currentMode = modes.txt;
					OKload = loadText(fileName);
					break;
				case 3:
					currentMode = modes.image;
					OKload = loadImage(fileName);
					break;
				case 4:
					currentMode = modes.www;
					OKload = loadWww(fileName);
					break;
				default:
					MessageBox.Show(this, errorMsg + ":\r\nUnknown filetype.", 
						errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
					break;
			}

			// Sizing only runs after success, since image mode needs a loaded thisImage.
			if (OKload) updateSizeOfItem();

			content_loaded_ok = OKload;
		}

		

		/// <summary>
		/// The lists are checked in order pdf, document, image, www, and the first match wins. Case
		/// is ignored, so ".JPG" returns 3. An empty or unlisted extension returns 0.
		/// </summary>
		private int getSubCategory(string extenstion) {
			int i;

			for (i = 0; i < pdfExtension.Length; i++) 
				if (extenstion.ToLower() == pdfExtension[i]) return 1; 
			
			for (i = 0; i < documentExtension.Length; i++) 
				if (extenstion.ToLower() == documentExtension[i]) return 2; 
			
			for (i = 0; i < imageExtension.Length; i++) 
				if (extenstion.ToLower() == imageExtension[i]) return 3; 
			
			for (i = 0; i < wwwExtension.Length; i++) 
				if (extenstion.ToLower() == wwwExtension[i]) return 4; 

			return 0; // unknown
		}



		private bool loadImage(string fileName) {		
			try {
				// The image is kept in a field because updateSizeOfItem reads its width and height
				// to keep the aspect ratio.
				thisImage = System.Drawing.Image.FromFile(fileName);
				viewingBox.Image = thisImage;			
			} catch  {
				MessageBox.Show(this, errorMsg + ":\r\nLoading Image.", 
					errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
				return false;
			}
			this.MinimumSize = new System.Drawing.Size(controlPanel.Width / 2, controlPanel.Height + titleBarOffset); 
			return true;
		}


		private bool loadText(string fileName) {
			imageControlPanel.Visible = false;
			viewingBox.Visible = false;
			textViewer.Visible = true;

			this.MinimumSize = new System.Drawing.Size(controlPanel.Width / 2, controlPanel.Height + titleBarOffset); 

			try {
				// The stream type comes from the extension: .rtf loads as rich text and anything
				// else as plain text.
				textViewer.LoadFile(fileName, Path.GetExtension(fileName).ToLower() == ".rtf" ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText);
			} catch  {
				MessageBox.Show(this, errorMsg + ":\r\nLoading Text.", 
					errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
				return false;
			}
			return true;
		}


		/// <summary>
		/// This always returns true. Navigate only starts loading, so a page that fails to load is
		/// not detected here. wwwHomePage is stored for the Home button.
		/// </summary>
		private bool loadWww(string fileName) {

			wwwHomePage = fileName;

			imageControlPanel.Visible = false;
			wwwControlPanel.Visible = (currentMode == modes.www);
			wwwControlPanel.Update();

			webBrowser.Navigate(wwwHomePage);
			webBrowser.Update();

			textViewer.Visible = false;
			viewingBox.Visible = false;
			webBrowser.Visible = true;
			
			return true;
		}
		

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This closes the preview together with the form that opened it.
		/// </summary>
		private void parentForm_Disposed(object sender, EventArgs e) {
			Dispose();
		}


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(previewMediaDocuments));
			this.viewingBox = new System.Windows.Forms.PictureBox();
			this.controlPanel = new System.Windows.Forms.Panel();
			this.exitButton = new System.Windows.Forms.Button();
			this.autoSizeButton = new System.Windows.Forms.Button();
			this.normalSizeButton = new System.Windows.Forms.Button();
			this.stretchedSizeButton = new System.Windows.Forms.Button();
			this.centerButton = new System.Windows.Forms.Button();
			this.imageControlPanel = new System.Windows.Forms.Panel();
			this.textViewer = new System.Windows.Forms.RichTextBox();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.wwwControlPanel = new System.Windows.Forms.Panel();
			this.homeButton = new System.Windows.Forms.Button();
			this.forwardButton = new System.Windows.Forms.Button();
			this.backButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.viewingBox)).BeginInit();
			this.controlPanel.SuspendLayout();
			this.imageControlPanel.SuspendLayout();
			this.wwwControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewingBox
			// 
			this.viewingBox.Location = new System.Drawing.Point(0, 0);
			this.viewingBox.Name = "viewingBox";
			this.viewingBox.Size = new System.Drawing.Size(550, 624);
			this.viewingBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.viewingBox.TabIndex = 0;
			this.viewingBox.TabStop = false;
			// 
			// controlPanel
			// 
			this.controlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.controlPanel.Controls.Add(this.exitButton);
			this.controlPanel.Location = new System.Drawing.Point(0, 632);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(544, 48);
			this.controlPanel.TabIndex = 1;
			// 
			// exitButton
			// 
			this.exitButton.BackColor = System.Drawing.SystemColors.Control;
			this.exitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.exitButton.Location = new System.Drawing.Point(424, 8);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(96, 24);
			this.exitButton.TabIndex = 0;
			this.exitButton.Text = "Exit";
			this.exitButton.UseVisualStyleBackColor = false;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// autoSizeButton
			// 
			this.autoSizeButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.autoSizeButton.Location = new System.Drawing.Point(16, 8);
			this.autoSizeButton.Name = "autoSizeButton";
			this.autoSizeButton.Size = new System.Drawing.Size(70, 24);
			this.autoSizeButton.TabIndex = 2;
			this.autoSizeButton.Text = "Auto";
			this.autoSizeButton.UseVisualStyleBackColor = false;
			this.autoSizeButton.Visible = false;
			this.autoSizeButton.Click += new System.EventHandler(this.autoSizeButton_Click);
			// 
			// normalSizeButton
			// 
			this.normalSizeButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.normalSizeButton.Location = new System.Drawing.Point(104, 8);
			this.normalSizeButton.Name = "normalSizeButton";
			this.normalSizeButton.Size = new System.Drawing.Size(70, 24);
			this.normalSizeButton.TabIndex = 3;
			this.normalSizeButton.Text = "Normal";
			this.normalSizeButton.UseVisualStyleBackColor = false;
			this.normalSizeButton.Visible = false;
			this.normalSizeButton.Click += new System.EventHandler(this.normalSizeButton_Click);
			// 
			// stretchedSizeButton
			// 
			this.stretchedSizeButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.stretchedSizeButton.Location = new System.Drawing.Point(192, 8);
			this.stretchedSizeButton.Name = "stretchedSizeButton";
			this.stretchedSizeButton.Size = new System.Drawing.Size(70, 24);
			this.stretchedSizeButton.TabIndex = 4;
			this.stretchedSizeButton.Text = "Stretch";
			this.stretchedSizeButton.UseVisualStyleBackColor = false;
			this.stretchedSizeButton.Visible = false;
			this.stretchedSizeButton.Click += new System.EventHandler(this.stretchedSizeButton_Click);
			// 
			// centerButton
			// 
			this.centerButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.centerButton.Location = new System.Drawing.Point(280, 8);
			this.centerButton.Name = "centerButton";
			this.centerButton.Size = new System.Drawing.Size(70, 24);
			this.centerButton.TabIndex = 5;
			this.centerButton.Text = "Center";
			this.centerButton.UseVisualStyleBackColor = false;
			this.centerButton.Visible = false;
			this.centerButton.Click += new System.EventHandler(this.centerButton_Click);
			// 
			// imageControlPanel
			// 
			this.imageControlPanel.Controls.Add(this.stretchedSizeButton);
			this.imageControlPanel.Controls.Add(this.centerButton);
			this.imageControlPanel.Controls.Add(this.normalSizeButton);
			this.imageControlPanel.Controls.Add(this.autoSizeButton);
			this.imageControlPanel.Location = new System.Drawing.Point(8, 632);
			this.imageControlPanel.Name = "imageControlPanel";
			this.imageControlPanel.Size = new System.Drawing.Size(368, 40);
			this.imageControlPanel.TabIndex = 2;
			// 
			// textViewer
			// 
			this.textViewer.AllowDrop = true;
			this.textViewer.AutoWordSelection = true;
			this.textViewer.Location = new System.Drawing.Point(0, 0);
			this.textViewer.Name = "textViewer";
			this.textViewer.ReadOnly = true;
			this.textViewer.Size = new System.Drawing.Size(550, 620);
			this.textViewer.TabIndex = 3;
			this.textViewer.Text = "";
			this.textViewer.Visible = false;
			// 
			// webBrowser
			// 
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(550, 620);
			this.webBrowser.TabIndex = 4;
			// 
			// wwwControlPanel
			// 
			this.wwwControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.wwwControlPanel.Controls.Add(this.homeButton);
			this.wwwControlPanel.Controls.Add(this.forwardButton);
			this.wwwControlPanel.Controls.Add(this.backButton);
			this.wwwControlPanel.Location = new System.Drawing.Point(8, 632);
			this.wwwControlPanel.Name = "wwwControlPanel";
			this.wwwControlPanel.Size = new System.Drawing.Size(368, 40);
			this.wwwControlPanel.TabIndex = 6;
			this.wwwControlPanel.Visible = false;
			// 
			// homeButton
			// 
			this.homeButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.homeButton.Location = new System.Drawing.Point(280, 8);
			this.homeButton.Name = "homeButton";
			this.homeButton.Size = new System.Drawing.Size(70, 24);
			this.homeButton.TabIndex = 4;
			this.homeButton.Text = "Home";
			this.homeButton.UseVisualStyleBackColor = false;
			this.homeButton.Click += new System.EventHandler(this.homeButton_Click);
			// 
			// forwardButton
			// 
			this.forwardButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.forwardButton.Location = new System.Drawing.Point(104, 8);
			this.forwardButton.Name = "forwardButton";
			this.forwardButton.Size = new System.Drawing.Size(70, 24);
			this.forwardButton.TabIndex = 3;
			this.forwardButton.Text = "Forward";
			this.forwardButton.UseVisualStyleBackColor = false;
			this.forwardButton.Click += new System.EventHandler(this.forwardButton_Click);
			// 
			// backButton
			// 
			this.backButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.backButton.Location = new System.Drawing.Point(16, 8);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(70, 24);
			this.backButton.TabIndex = 2;
			this.backButton.Text = "Back";
			this.backButton.UseVisualStyleBackColor = false;
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// previewMediaDocuments
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
			this.ClientSize = new System.Drawing.Size(544, 676);
			this.Controls.Add(this.viewingBox);
			this.Controls.Add(this.wwwControlPanel);
			this.Controls.Add(this.textViewer);
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.imageControlPanel);
			this.Controls.Add(this.controlPanel);
			this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "previewMediaDocuments";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "previewMediaDocuments";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.viewingBox)).EndInit();
			this.controlPanel.ResumeLayout(false);
			this.imageControlPanel.ResumeLayout(false);
			this.wwwControlPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}



		private void exitButton_Click(object sender, System.EventArgs e) {
				
			Dispose();
		}

		/// <summary>
		/// In AutoSize mode the picture box grows to the image's own size. The other mode buttons
		/// are disabled and nothing here enables them again. controlPanel is brought to the front
		/// so the enlarged image cannot cover Exit.
		/// </summary>
		private void autoSizeButton_Click(object sender, System.EventArgs e) {
			viewingBox.SizeMode = PictureBoxSizeMode.AutoSize;
			viewingBox.Update();
			normalSizeButton.Enabled = false;
			stretchedSizeButton.Enabled = false;
			centerButton.Enabled = false;
			
			controlPanel.BringToFront();
		}

		private void normalSizeButton_Click(object sender, System.EventArgs e) {
			viewingBox.SizeMode = PictureBoxSizeMode.Normal;
			viewingBox.Update();
		}

		private void stretchedSizeButton_Click(object sender, System.EventArgs e) {
			viewingBox.SizeMode = PictureBoxSizeMode.StretchImage;
			viewingBox.Update();
		}

		private void centerButton_Click(object sender, System.EventArgs e) {
			viewingBox.SizeMode = PictureBoxSizeMode.CenterImage;
			viewingBox.Update();
		}
	
		
		/// <summary>
		/// Any exception from moving back in history is ignored, so the click has no effect.
		/// </summary>
		private void backButton_Click(object sender, System.EventArgs e) {
			try {
				webBrowser.GoBack();
			} catch  {}
		}

		private void forwardButton_Click(object sender, System.EventArgs e) {
			try {
				webBrowser.GoForward();
			} catch  {}
		}

		private void homeButton_Click(object sender, System.EventArgs e) {
			webBrowser.Navigate(wwwHomePage);
		}

		/// <summary>
		/// The browser and text viewer get the full area first. In image mode, only the picture box
		/// is then shrunk and centered to keep the image's proportions.
		/// </summary>
		private void updateSizeOfItem() {

			viewingBox.Size = new System.Drawing.Size(ClientSize.Width, 
				this.Height - controlPanel.Height - titleBarOffset);

			webBrowser.Size = viewingBox.Size;
			textViewer.Size = viewingBox.Size;

			switch (currentMode) {
				case modes.image:
					System.Drawing.Rectangle area = new System.Drawing.Rectangle(new System.Drawing.Point(0,0), viewingBox.Size);

					// This compares aspect ratios by cross-multiplying whole numbers. Example: a
					// 500×600 box and a 1000×500 image give 600000 > 250000, so the height becomes
					// 500*500/1000 = 250 and Y becomes (600-250)/2 = 175. The else branch narrows
					// the width and centers the box horizontally instead.
					if (viewingBox.Height * thisImage.Width > viewingBox.Width * thisImage.Height) {
						area.Height = viewingBox.Width * thisImage.Height/ thisImage.Width; 
						area.Y = (viewingBox.Height - area.Height)/2;
					} else {
						area.Width = viewingBox.Height * thisImage.Width / thisImage.Height; 
						area.X = (viewingBox.Width - area.Width)/2;
					}

					viewingBox.Size = area.Size;
					viewingBox.Location = area.Location;

					webBrowser.Visible = false;
					textViewer.Visible = false;
					break;
			}
		}

		/// <summary>
		/// This re-fits the viewers on every resize, including one limited by MinimumSize.
		/// </summary>
		private void previewMediaDocuments_SizeChanged(object sender, System.EventArgs e) {
			updateSizeOfItem();
		}

		/// <summary>
		/// Captions and button texts are looked up by key, replacing the designer's English labels.
		/// </summary>
		private void TranslateGUIstrings() {
			errorCaption = Params.resTranslate("previewCaption");
			errorMsg = Params.resTranslate("previewError");

			stretchedSizeButton.Text = Params.resTranslate("stretched");
			autoSizeButton.Text = Params.resTranslate("auto");
			normalSizeButton.Text = Params.resTranslate("normal");
			centerButton.Text = Params.resTranslate("centered");
			exitButton.Text = Params.resTranslate("exit");
			forwardButton.Text = Params.resTranslate("forward");
			backButton.Text = Params.resTranslate("back");
			homeButton.Text = Params.resTranslate("home");
		}
	}
}
