/*
 * Holds patient description values with field-by-field equality, and a dialog for choosing a
 * medication event from a tree menu. The dialog fills the tree from an XML menu file and then adds
 * user handler events. Choosing a file in the tree stores its full path and its last path segment.
 * UnPackAttributes restores a selection from a stored string, and getAttributes turns the path
 * back into that stored form. getAssociatedCode turns the chosen name into a condition expression,
 * and onExit cancels the dialog when no name is chosen.
 */
namespace ValdaVo
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;


	public class PatientDescriptionStruct
	{
		public string name = string.Empty;
		public string age = string.Empty;
		public bool ageInMinutes = false;
		public bool ageInHours = false;
		public bool ageInMonths = false;
		public bool ageInWeeks = false;
		public string weight = string.Empty;
		public bool weightInPounds = false;
		public string height = string.Empty;
		public bool	heightInInches = false;
		public bool isWoman = false;
		public bool	showAtStart = true;
		public bool availableDuringSimulation = true;
		public string background = string.Empty;
		public string setting = string.Empty;
		public string patientInformation = string.Empty;
		public string imageFullPath = string.Empty;
		public string imageName = string.Empty;

		/// <summary>
		/// Returns false for null or any other type; otherwise every field must match, and strings
		/// are compared by value with ==.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is PatientDescriptionStruct))
				return false;

			PatientDescriptionStruct pds = (PatientDescriptionStruct) obj;
			return (
				pds.name == name 
				&& pds.age == age 
				&& pds.ageInMinutes == ageInMinutes 
				&& pds.ageInHours == ageInHours
				&& pds.ageInMonths == ageInMonths
				&& pds.ageInWeeks == ageInWeeks
				&& pds.weight == weight
				&& pds.weightInPounds == weightInPounds
				&& pds.height == height
				&& pds.heightInInches == heightInInches
				&& pds.isWoman == isWoman
				&& pds.showAtStart == showAtStart
				&& pds.availableDuringSimulation == availableDuringSimulation
				&& pds.background == background
				&& pds.setting == setting
				&& pds.patientInformation == patientInformation
				&& pds.imageFullPath == imageFullPath
				&& pds.imageName == imageName
				);
		}

		/// <summary>
		/// Only patientInformation feeds the hash, so objects that Equals calls equal always hash
		/// alike, even though it ignores the other fields.
		/// </summary>
		public override int GetHashCode()
		{
			return patientInformation.GetHashCode();
		}

	}

	public class MedicationEvent : ScenarioElement
	{
		private MyFileTreeView theTree;
		private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
		private System.Windows.Forms.Label MedicLabel;
		private System.Windows.Forms.TextBox MedicTextBox;
		private OpenSaveLibrary.SingleRangeSelector doseRange;

		/// <summary>
		/// Last path segment of the chosen event, shown in the text box and used by
		/// getIdentification, getAssociatedCode and onExit; selectedPath keeps the full path for
		/// getAttributes.
		/// </summary>
		private string selectedString = "";
		private string selectedPath = "";

		private System.ComponentModel.IContainer components = null;

		public MedicationEvent()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it reads the text box position and size
			// and the content panel height set there.
			InitializeCustomComponents();

			this.Text = Params.resTranslate("titleMedicationEventText");
			MedicLabel.Text = Params.resTranslate("titleMedicationEventText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

			AdjustLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null) components.Dispose();
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Method for creating and configuring your custom components. DON'T MOVE UP!
		/// </summary>
		private void InitializeCustomComponents()
		{
			//Custom components are located in panel "contentPanel"
			//Use it to add custom components
			if (! this.DesignMode)
			{
				theTree = new MyFileTreeView();
				// The tree sits 8 pixels below the text box at the same width, and its height
				// fills the rest of the content panel, so with every anchor set it grows with the
				// dialog.
				theTree.Location = new Point(MedicTextBox.Location.X,MedicTextBox.Location.Y + MedicTextBox.Height + 8);
				
				// The dose range selector is built by the designer code but kept hidden and
				// disabled here.
				doseRange.Visible = false;
				doseRange.Enabled = false;

				theTree.Size = new Size(MedicTextBox.Width,contentPanel.Height - MedicTextBox.Bottom - 8);
				theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				contentPanel.Controls.Add(theTree);

				InitializeEventHandling();
				
				//Load images for folders and files
				ImageList il = new ImageList();
				il.ImageStream = (ImageListStreamer)Params.resImages("folderFileImageListStream");
				theTree.ImageList = il;

				//load hierarchical menu of events
				try
				{
					loadMenuNew();
					theTree.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25f, System.Drawing.FontStyle.Bold);

					//add user handler defined events
					TreeViewUtils utils = new TreeViewUtils();
					// User events are refreshed first so UsedHandlerEvents reflects the current
					// scenario before it is merged into the tree.
					ScenEdit.CurrentInstance.updateUserEvents();
					SortedList users = ScenEdit.CurrentInstance.UsedHandlerEvents;					
					utils.addHandlerEventsToTree(theTree, users, TreeViewUtils.MedicMenuType);                    
				
					// Runs after both sources are loaded, so the placeholder text appears only
					// when neither the menu nor the user events added a node.
					if (theTree.Nodes.Count == 0)
						theTree.displayBgText(true, Params.resTranslate("NoMedicEvAvailText"));
				}
				catch (System.Exception e)
				{
					// Any load failure is caught and shown as background text in the tree instead
					// of ending construction of the dialog.
					theTree.displayBgText(true, Params.resTranslate("ErrLoadMedicEvText"));
					e.ToString();
				}
			}
		}

		private void loadMenuNew()
		{
			TreeViewUtils utils = new TreeViewUtils();
			// A menu file named in loadedMedicMenuFile is read from the temp URL; an empty name
			// falls back to the default menu path.
			if (! Params.loadedMedicMenuFile.Equals(""))
				utils.loadFromXMLFile(theTree, Params.GetTempURL() + Params.loadedMedicMenuFile, TreeViewUtils.MedicMenuType);
			else
				utils.loadFromXMLFile(theTree, Params.MENU_FILE_MEDIC_FULLPATH, TreeViewUtils.MedicMenuType);
		}
	
		private void InitializeEventHandling()
		{	
			theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
			theTree.FileSelected += theTreeHandler;
		}

		public override bool isEventType()
		{	return true;	}

		/// <summary>
		/// Null is treated as empty, and only the first ';'-separated token is used. The translated
		/// path also selects the matching tree node.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null)
				attributes = "";
			SupportClass.Tokenizer att = new SupportClass.Tokenizer (attributes , ";");
			if (att.HasMoreTokens())
			{
				selectedPath = att.NextToken();

				selectedPath = TreeViewUtils.translateEvent(selectedPath, TreeViewUtils.MedicMenuType);

				//file path has to be divided due to the XML persistence style
				int ind = selectedPath.LastIndexOf(Path.DirectorySeparatorChar);
				// For example "Drugs\Aspirin" gives "Aspirin", and a path with no separator is
				// used whole.
				if (ind > -1)
					selectedString = selectedPath.Substring(ind + 1);
				else
					selectedString = selectedPath.ToString();
				
				//search in theTree for the aforementioned selectedPath
				theTree.setSelectedNodeFromPath(selectedPath);
				
			}
		}

		public override string getAttributes()
		{
			string selectedPathStr = selectedPath;

			if (selectedPathStr == null)
				selectedPathStr = "";
			//else - begin
			else
			{
				if (selectedPathStr.StartsWith(TreeViewUtils.HandlerEventsPrefix))
				{	//Snip off "<HandlerEvents>\" from "<HandlerEvents>\Event\Path\medication.afy"
					selectedPathStr = selectedPathStr.Substring(selectedPathStr.IndexOf("\"", TreeViewUtils.HandlerEventsPrefix.Length) + 2);
				}

				// Reverses the translateEvent step applied in UnPackAttributes, so a value that is
				// unpacked and then stored again keeps its stored form.
				selectedPathStr = TreeViewUtils.reTranslateEvent(selectedPathStr, TreeViewUtils.MedicMenuType);
			}
			//else - end
			
			return selectedPathStr;
		}
		
		public override string getAssociatedCode()
		{
			string code = "";

			string codeChange = selectedString;
			// The shown name is mapped back through DefaultMedication before it is matched; only
			// "WrongDose" yields the fixed wrong-dose condition.
			codeChange = Params.DefaultMedication.retranslate(codeChange);

			if (codeChange.Equals("WrongDose")) 
			{
				code = "$SigNo == $S_WRONG_DOSE";
			}
			else
			{
				byte[] codeChangeBytes = null;
				Encoding codeChangeEncoding = Encoding.GetEncoding(Params.ENCODING);
				
				try
				{	
					codeChangeBytes = 
						codeChangeEncoding.GetBytes(codeChange);
				}
				catch (System.NotSupportedException e)
				{	
					System.Console.WriteLine(e);
				}
				
				StringWriter codeChangeW = new StringWriter();
				// Each encoded byte is written as \x followed by two uppercase hex digits. For
				// example, bytes 0x41 and 0x07 give "\x41\x07", and the 7 is padded to "07" by the
				// length check.
				for (int i = 0; i < codeChangeBytes.Length; ++i)
				{
					codeChangeW.Write("\\x");
					string aux = null;
					if (codeChangeBytes[i] < 0)
					{
						aux = string.Format("{0:X}", codeChangeBytes[i] + 256);
					}
					else
					{
						aux = string.Format("{0:X}", (int) codeChangeBytes[i]);
					}
					if (aux.Length < 2)
						aux = "0" + aux;
					codeChangeW.Write(aux);
				}
		
				codeChange = codeChangeW.ToString();

				// The escaped name is placed inside quotes and compared with the medicine name of
				// a medical dose signal.
				code = 
					"($SigNo==$S_MEDICAL_DOSE) && (${MedicalDose.MedicineName}== \"" + codeChange + "\")";
			}
			
			return code;
		}

		public override string getIdentification()
		{
			string id = selectedString;
			// Only null gets the error text; an empty name is returned as it is.
			if (id == null)
				id = Params.resTranslate("ErrNoMedicText");
			return id;
		}

		public override void onExit()
		{
			string exp = selectedString;
			// A null, empty or single-space name cancels the dialog through fireCancel rather than
			// running the base exit step.
			if (exp == null || exp.Equals("") || exp.Equals(" ")) 
			{
				fireCancel();
			}
			else 
				base.onExit();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.doseRange.HighBound = new decimal(new int[] {
																 5,
																 0,
																 0,
																 0});
			this.doseRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("doseRange.ImeMode")));
			this.doseRange.LeftColor = System.Drawing.Color.OldLace;
			this.doseRange.Location = ((System.Drawing.Point)(resources.GetObject("doseRange.Location")));
			this.doseRange.LowBound = new decimal(new int[] {
																0,
																0,
																0,
																0});
			this.doseRange.Max = new decimal(new int[] {
														   5,
														   0,
														   0,
														   0});
			this.doseRange.Min = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.doseRange.Name = "doseRange";
			this.doseRange.OverLap = false;
			this.doseRange.RightColor = System.Drawing.Color.OldLace;
			this.doseRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("doseRange.RightToLeft")));
			this.doseRange.Size = ((System.Drawing.Size)(resources.GetObject("doseRange.Size")));
			this.doseRange.Step = new decimal(new int[] {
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

		/// <summary>
		/// Called through FileSelected. It keeps the full path for getAttributes and shows the part
		/// after the last separator in the text box.
		/// </summary>
		protected void OnSelectedFromTree(object sender, string filenamefullpath)
		{
			string filename = filenamefullpath;
			selectedPath = filenamefullpath;
			int ind = filenamefullpath.LastIndexOf(Path.DirectorySeparatorChar);
			
			if (ind != -1)
				filename = filenamefullpath.Substring(ind + 1);

			selectedString = filename;

			MedicTextBox.Text = filename;
		}
	}
}
