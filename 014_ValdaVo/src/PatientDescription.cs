/*
 * Provides a dialog for editing one scenario patient, with three ways in: LoadXml fills the
 * controls from an XML personalia file, Load converts an older line-based text format, and the
 * static ReadPatientFromXML returns the data without any dialog. StoreXml writes the controls back
 * as a single-row XML file in the temp folder. Unit values are kept as static string pairs:
 * "Stored" strings are compared with the XML columns, and "Presented" strings are the combo box
 * items. Both come from Params.resTranslate, and the Presented ones and the combo items exist only
 * after TranslateGUIStrings has run in the constructor. A picked image is only previewed until
 * StoreXml copies it into the temp folder through SetNewImage. fullpath follows the shown image
 * and feeds both the picturefile column and GenerateReturn.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.Xml;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.IO;
	using OpenSaveLibrary;
    using System.Text;

	/// <summary> 
	/// Dialog for editing the patient description of a scenario.
	/// </summary>
	public class PatientDescription : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.PictureBox patientPictureBox;
		private System.Windows.Forms.Button chooseImageButton;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label ageLabel;
		private System.Windows.Forms.Label weightLabel;
		private System.Windows.Forms.Label heightLabel;
		private System.Windows.Forms.Label genderLabel;
		/// <summary>
		/// The age dummy is hidden and only lends its size and location to the numeric age field.
		/// The weight and height dummies stay visible and carry their values directly.
		/// </summary>
		private System.Windows.Forms.TextBox weightField_dummy;
		private System.Windows.Forms.TextBox ageField_dummy;
		private System.Windows.Forms.TextBox heightField_dummy;
		private System.Windows.Forms.TextBox nameField;
		/// <summary>
		/// These are built in the constructor rather than the designer. Only ageField is added to
		/// Controls, so weight and height values travel through the _dummy text boxes.
		/// </summary>
		private NumericTextField ageField;
		private NumericTextField weightField;
		private NumericTextField heightField;
		private System.Windows.Forms.ComboBox genderComboBox;
		private System.Windows.Forms.ComboBox ageUnitComboBox;
		private System.Windows.Forms.ComboBox weightUnitComboBox;
		private System.Windows.Forms.ComboBox heightUnitComboBox;
		private System.Windows.Forms.TextBox backgroundTextBox;
		private System.Windows.Forms.Label backgroundLabel;
		private System.Windows.Forms.Label patientInformationLabel;
		private System.Windows.Forms.CheckBox showAtStartCheckBox;
		private System.Windows.Forms.CheckBox availableDuringSimulationCheckBox;
		private System.Windows.Forms.TextBox patientInformationTextBox;
		private System.Windows.Forms.Label settingLabel;
		private System.Windows.Forms.TextBox settingTextBox;

		// These variables belong to the image currently shown
		private string tmpLoadedPatientImageFile;
		
		/// <summary>
		/// This is the data set StoreXml writes into. LoadXml replaces it with the set read from
		/// disk, and it becomes null if that read fails.
		/// </summary>
		private ScenarioPersonalia myDataSet;
	
		// These belong to this dialog, but not to the scenario
		private System.ComponentModel.Container components = null;
		// full path to a picture
		private string fullpath = string.Empty;
		/// <summary>
		/// This is static, so it is shared by every dialog instance. After a pick it holds the
		/// chosen file's full path and is used as the next dialog's InitialDirectory.
		/// </summary>
		public static string currentPath = "";
		// "Age in minutes","Age in hours","Age in months", "Age in years"
		private static string ageUnitStoredMinutes = Params.resTranslate("MinutesText");
		private static string ageUnitStoredHours = Params.resTranslate("HoursText");
		private static string ageUnitStoredMonths = Params.resTranslate("MonthsText");
		private static string ageUnitStoredYears = Params.resTranslate("YearsText");
		private static string ageUnitStoredWeeks = Params.resTranslate("WeeksText");
		private static string ageUnitStoredDays = Params.resTranslate("DaysText");
		// "Age in minutes","Age in hours","Age in months"
		private static string ageUnitPresentedMinutes;
		/// <summary>
		/// TranslateGUIStrings sets these from the same keys as the Stored strings. They are null
		/// until the first dialog has been constructed.
		/// </summary>
		private static string ageUnitPresentedHours;
		private static string ageUnitPresentedWeeks;
		private static string ageUnitPresentedMonths;
		private static string ageUnitPresentedYears;
		private static string ageUnitPresentedDays;
		
		private static string weightUnitStoredKg = Params.resTranslate("kgText");
		private static string weightUnitStoredLbs = Params.resTranslate("lbsText");
		private static string weightUnitStoredGrams = Params.resTranslate("gramsText");
		private static string weightUnitPresentedKg;
		private static string weightUnitPresentedLbs;
		private static string weightUnitPresentedGrams;
		
		private static string heightUnitStoredCm = Params.resTranslate("cmText");
		private static string heightUnitStoredInch = Params.resTranslate("inchText");
		
		private static string heightUnitPresentedCm;
		private static string heightUnitPresentedInch;
		
		private static string genderUnitStoredMale = Params.resTranslate("MaleText");
		private static string genderUnitStoredFemale = Params.resTranslate("FemaleText");
		
		private static string genderUnitPresentedMale;
		private static string genderUnitPresentedFemale;

		public PatientDescription ()
		{
			/*
			 * Required for Windows Form Designer support
			 */
			InitializeComponent();

			// This must run before the SelectedIndex assignments below, because it fills the combo
			// items. Setting index 0 on an empty combo box throws ArgumentOutOfRangeException.
			TranslateGUIStrings();

			genderComboBox.SelectedIndex = 0;
			ageUnitComboBox.SelectedIndex = 0;
			// The SimBaby list is weeks, months, years, so index 1 selects months. The SimNewB
			// list starts with minutes at index 0.
			if (RuntimeModeController.IsSimBabyMode())
				ageUnitComboBox.SelectedIndex = 1;

			if (RuntimeModeController.IsSimNewBMode())
				ageUnitComboBox.SelectedIndex = 0;
			weightUnitComboBox.SelectedIndex = 0;
			heightUnitComboBox.SelectedIndex = 0;

			// Numeric field validator
			this.ageField = new NumericTextField();
			this.weightField = new NumericTextField();
			this.heightField = new NumericTextField();
			
			// The numeric fields copy the geometry of the designer boxes. Tab indexes 2, 4 and 6
			// interleave them with the unit combos at 4, 6 and 8.
			ageField.Size = ageField_dummy.Size;
			ageField.Location = ageField_dummy.Location;
			ageField.TabIndex = 2;
			
			weightField.Size = weightField_dummy.Size;
			weightField.Location = weightField_dummy.Location;
			weightField.TabIndex = 4;
			
			heightField.Size = heightField_dummy.Size;
			heightField.Location = heightField_dummy.Location;
			heightField.TabIndex = 6;

			this.Controls.Add(this.ageField);

			// This gives StoreXml a data set to write into even when no file has been loaded.
			myDataSet = new ScenarioPersonalia();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				// The shown image comes from Image.FromFile, which keeps its file open until the
				// image is disposed. Disposing it here releases the temp image file.
				if (patientPictureBox.Image != null)
				{
					((Image)patientPictureBox.Image).Dispose();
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
            	this.patientPictureBox = new System.Windows.Forms.PictureBox();
			    this.chooseImageButton = new System.Windows.Forms.Button();
				this.nameLabel = new System.Windows.Forms.Label();
				this.nameField = new System.Windows.Forms.TextBox();
				this.ageField_dummy = new System.Windows.Forms.TextBox();
				this.ageLabel = new System.Windows.Forms.Label();
				this.weightField_dummy = new System.Windows.Forms.TextBox();
				this.weightLabel = new System.Windows.Forms.Label();
				this.genderLabel = new System.Windows.Forms.Label();
				this.genderComboBox = new System.Windows.Forms.ComboBox();
				this.backgroundTextBox = new System.Windows.Forms.TextBox();
				this.backgroundLabel = new System.Windows.Forms.Label();
				this.OKButton = new System.Windows.Forms.Button();
				this.CancelButton = new System.Windows.Forms.Button();
				this.heightLabel = new System.Windows.Forms.Label();
				this.weightUnitComboBox = new System.Windows.Forms.ComboBox();
				this.ageUnitComboBox = new System.Windows.Forms.ComboBox();
				this.heightField_dummy = new System.Windows.Forms.TextBox();
				this.heightUnitComboBox = new System.Windows.Forms.ComboBox();
				this.settingTextBox = new System.Windows.Forms.TextBox();
				this.settingLabel = new System.Windows.Forms.Label();
				this.patientInformationTextBox = new System.Windows.Forms.TextBox();
				this.patientInformationLabel = new System.Windows.Forms.Label();
				this.showAtStartCheckBox = new System.Windows.Forms.CheckBox();
				this.availableDuringSimulationCheckBox = new System.Windows.Forms.CheckBox();

            this.SuspendLayout();
			// patientPictureBox
			this.patientPictureBox.BackColor = System.Drawing.Color.White;
			this.patientPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.patientPictureBox.Location = new System.Drawing.Point(8, 8);
			this.patientPictureBox.Name = "patientPictureBox";
			this.patientPictureBox.Size = new System.Drawing.Size(152, 128);
			this.patientPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.patientPictureBox.TabIndex = 0;
			this.patientPictureBox.TabStop = false;
			this.patientPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PatientPictureBox_Paint);
			// chooseImageButton
			this.chooseImageButton.BackColor = System.Drawing.SystemColors.Control;
			this.chooseImageButton.Location = new System.Drawing.Point(8, 144);
			this.chooseImageButton.Name = "chooseImageButton";
			this.chooseImageButton.Size = new System.Drawing.Size(152, 24);
			this.chooseImageButton.TabIndex = 10;
			this.chooseImageButton.Text = "<Choose Image...>";
			this.chooseImageButton.Click += new System.EventHandler(this.OnChooseImageClicked);
			// nameLabel
			this.nameLabel.Location = new System.Drawing.Point(176, 16);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(112, 24);
			this.nameLabel.TabIndex = 77;
			this.nameLabel.Text = "<Name:>";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// nameField
			this.nameField.Location = new System.Drawing.Point(288, 18);
			this.nameField.Name = "nameField";
			this.nameField.Size = new System.Drawing.Size(200, 20);
			this.nameField.TabIndex = 2;
			this.nameField.Text = "";
			this.nameField.Leave += new System.EventHandler(this.nameField_Leave);
			// ageField_dummy
			this.ageField_dummy.Enabled = false;
			this.ageField_dummy.Location = new System.Drawing.Point(288, 48);
			this.ageField_dummy.Name = "ageField_dummy";
			this.ageField_dummy.Size = new System.Drawing.Size(48, 20);
			this.ageField_dummy.TabIndex = 3;
			this.ageField_dummy.Text = "";
			this.ageField_dummy.Visible = false;
			this.ageField_dummy.Leave += new System.EventHandler(this.ageField_dummy_Leave);
			// ageLabel
			this.ageLabel.Location = new System.Drawing.Point(176, 46);
			this.ageLabel.Name = "ageLabel";
			this.ageLabel.Size = new System.Drawing.Size(112, 24);
			this.ageLabel.TabIndex = 78;
			this.ageLabel.Text = "<Age:>";
			this.ageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// weightField_dummy
			this.weightField_dummy.Location = new System.Drawing.Point(288, 78);
			this.weightField_dummy.Name = "weightField_dummy";
			this.weightField_dummy.Size = new System.Drawing.Size(48, 20);
			this.weightField_dummy.TabIndex = 5;
			this.weightField_dummy.Text = "";
			this.weightField_dummy.Leave += new System.EventHandler(this.weightField_dummy_Leave);
			// weightLabel
			this.weightLabel.Location = new System.Drawing.Point(176, 76);
			this.weightLabel.Name = "weightLabel";
			this.weightLabel.Size = new System.Drawing.Size(112, 24);
			this.weightLabel.TabIndex = 79;
			this.weightLabel.Text = "<Weight:>";
			this.weightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// genderLabel
			this.genderLabel.Location = new System.Drawing.Point(176, 136);
			this.genderLabel.Name = "genderLabel";
			this.genderLabel.Size = new System.Drawing.Size(112, 24);
			this.genderLabel.TabIndex = 80;
			this.genderLabel.Text = "<Gender:>";
			this.genderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// genderComboBox
			this.genderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.genderComboBox.Location = new System.Drawing.Point(288, 138);
			this.genderComboBox.Name = "genderComboBox";
			this.genderComboBox.Size = new System.Drawing.Size(112, 21);
			this.genderComboBox.TabIndex = 9;
			// backgroundTextBox
			this.backgroundTextBox.Location = new System.Drawing.Point(8, 200);
			this.backgroundTextBox.Multiline = true;
			this.backgroundTextBox.Name = "backgroundTextBox";
			this.backgroundTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.backgroundTextBox.Size = new System.Drawing.Size(512, 68);
			this.backgroundTextBox.TabIndex = 12;
			this.backgroundTextBox.Text = "";
			this.backgroundTextBox.Leave += new System.EventHandler(this.backgroundTextBox_Leave);
			// backgroundLabel
			this.backgroundLabel.Location = new System.Drawing.Point(8, 184);
			this.backgroundLabel.Name = "backgroundLabel";
			this.backgroundLabel.Size = new System.Drawing.Size(512, 16);
			this.backgroundLabel.TabIndex = 82;
            this.backgroundLabel.Text = "<Background:>";
			this.backgroundLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// OKButton
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(366, 496);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 20;
			this.OKButton.Text = "<OK>";
			this.OKButton.Click += new System.EventHandler(this.OnButtonClicked);
			// CancelButton
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.CancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton.Location = new System.Drawing.Point(446, 496);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.TabIndex = 21;
			this.CancelButton.Text = "<Cancel>";
			this.CancelButton.Click += new System.EventHandler(this.OnButtonClicked);
			// heightLabel
			this.heightLabel.Location = new System.Drawing.Point(176, 106);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(112, 24);
			this.heightLabel.TabIndex = 81;
			this.heightLabel.Text = "<Height:>";
			this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// weightUnitComboBox
			this.weightUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.weightUnitComboBox.Location = new System.Drawing.Point(344, 78);
			this.weightUnitComboBox.Name = "weightUnitComboBox";
			this.weightUnitComboBox.Size = new System.Drawing.Size(56, 21);
			this.weightUnitComboBox.TabIndex = 6;
			// ageUnitComboBox
			this.ageUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ageUnitComboBox.Location = new System.Drawing.Point(344, 48);
			this.ageUnitComboBox.Name = "ageUnitComboBox";
			this.ageUnitComboBox.Size = new System.Drawing.Size(80, 21);
			this.ageUnitComboBox.TabIndex = 4;
			// heightField_dummy
			this.heightField_dummy.Location = new System.Drawing.Point(288, 108);
			this.heightField_dummy.Name = "heightField_dummy";
			this.heightField_dummy.Size = new System.Drawing.Size(48, 20);
			this.heightField_dummy.TabIndex = 7;
			this.heightField_dummy.Text = "";
			this.heightField_dummy.Leave += new System.EventHandler(this.heightField_dummy_Leave);
			// heightUnitComboBox
			this.heightUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.heightUnitComboBox.Location = new System.Drawing.Point(344, 108);
			this.heightUnitComboBox.Name = "heightUnitComboBox";
			this.heightUnitComboBox.Size = new System.Drawing.Size(56, 21);
			this.heightUnitComboBox.TabIndex = 8;
			// settingTextBox
			this.settingTextBox.Location = new System.Drawing.Point(8, 296);
			this.settingTextBox.Multiline = true;
			this.settingTextBox.Name = "settingTextBox";
			this.settingTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.settingTextBox.Size = new System.Drawing.Size(512, 68);
			this.settingTextBox.TabIndex = 13;
			this.settingTextBox.Text = "";
			this.settingTextBox.Leave += new System.EventHandler(this.settingTextBox_Leave);
			// settingLabel
			this.settingLabel.Location = new System.Drawing.Point(8, 280);
			this.settingLabel.Name = "settingLabel";
			this.settingLabel.Size = new System.Drawing.Size(512, 16);
			this.settingLabel.TabIndex = 84;
            this.settingLabel.Text = "<Setting:>";
			this.settingLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// patientInformationTextBox
			this.patientInformationTextBox.Location = new System.Drawing.Point(8, 392);
			this.patientInformationTextBox.Multiline = true;
			this.patientInformationTextBox.Name = "patientInformationTextBox";
			this.patientInformationTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.patientInformationTextBox.Size = new System.Drawing.Size(512, 68);
			this.patientInformationTextBox.TabIndex = 14;
			this.patientInformationTextBox.Text = "";
			this.patientInformationTextBox.Leave += new System.EventHandler(this.patientInformationTextBox_Leave);
			// patientInformationLabel
			this.patientInformationLabel.Location = new System.Drawing.Point(8, 376);
			this.patientInformationLabel.Name = "patientInformationLabel";
			this.patientInformationLabel.Size = new System.Drawing.Size(512, 16);
			this.patientInformationLabel.TabIndex = 86;
            this.patientInformationLabel.Text = "<Patient information:>";
			this.patientInformationLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// showAtStartCheckBox
			this.showAtStartCheckBox.Location = new System.Drawing.Point(8, 468);
			this.showAtStartCheckBox.Name = "showAtStartCheckBox";
			this.showAtStartCheckBox.Size = new System.Drawing.Size(352, 24);
			this.showAtStartCheckBox.TabIndex = 16;
			this.showAtStartCheckBox.Text = "<Show this information on the Monitor before starting the scenario.>";
			// availableDuringSimulationCheckBox
			this.availableDuringSimulationCheckBox.Location = new System.Drawing.Point(8, 492);
			this.availableDuringSimulationCheckBox.Name = "availableDuringSimulationCheckBox";
			this.availableDuringSimulationCheckBox.Size = new System.Drawing.Size(352, 24);
			this.availableDuringSimulationCheckBox.TabIndex = 17;
			this.availableDuringSimulationCheckBox.Text = "<Make this information available during the simulation.>";
			// 
			// PatientDescription
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(528, 528);
			this.Controls.Add(this.availableDuringSimulationCheckBox);
			this.Controls.Add(this.showAtStartCheckBox);
			this.Controls.Add(this.patientInformationTextBox);
			this.Controls.Add(this.settingTextBox);
			this.Controls.Add(this.heightField_dummy);
			this.Controls.Add(this.nameField);
			this.Controls.Add(this.ageField_dummy);
			this.Controls.Add(this.weightField_dummy);
			this.Controls.Add(this.backgroundTextBox);
			this.Controls.Add(this.patientInformationLabel);
			this.Controls.Add(this.settingLabel);
			this.Controls.Add(this.heightUnitComboBox);
			this.Controls.Add(this.ageUnitComboBox);
			this.Controls.Add(this.weightUnitComboBox);
			this.Controls.Add(this.genderComboBox);
			this.Controls.Add(this.chooseImageButton);
			this.Controls.Add(this.heightLabel);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.backgroundLabel);
			this.Controls.Add(this.genderLabel);
			this.Controls.Add(this.weightLabel);
			this.Controls.Add(this.ageLabel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.patientPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PatientDescription";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Patient Description>";

			
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Draws placeholder text centred in the box, and only while no image is set. For example,
		/// a 152x128 box and text measuring 100x18 start the text at (26, 55).
		/// </summary>
		private void PatientPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (patientPictureBox.Image == null)
			{
				string noPictureSelected = Params.resTranslate("No Image Selected");
				Font tempFont = new Font(this.Font.FontFamily, 12);
				SizeF stringSize = e.Graphics.MeasureString(noPictureSelected, tempFont);
				
				PointF tempPoint = new PointF(
					(patientPictureBox.Width - stringSize.Width)/2, 
					(patientPictureBox.Height - stringSize.Height)/2);

				e.Graphics.DrawString(noPictureSelected, tempFont, Brushes.Black, tempPoint);
				// A new font is made on every paint, so it is disposed once drawing is done.
				tempFont.Dispose();
			}
		}

		/// <summary>
		/// Converts the older text format. It parses the text into a struct, copies the struct into
		/// the controls, tells the user, and then calls StoreXml at once so the data is written as
		/// XML to the temp folder.
		/// </summary>
		public void Load( string _parseMe)
		{
			PatientDescriptionStruct tempStruct;
			tempStruct = CreatePatientStruct( _parseMe );
			
			nameField.Text	= tempStruct.name;
			// Age goes to the numeric field, but weight and height go to the designer text boxes.
			ageField.Text	= tempStruct.age;
			// The old format has only a months flag. Otherwise the unit the constructor chose
			// stays selected.
			if (tempStruct.ageInMonths)
			{
				ageUnitComboBox.Text	= ageUnitPresentedMonths;
			}
			
			heightField_dummy.Text	= tempStruct.height;
			weightField_dummy.Text	= tempStruct.weight;

			if (tempStruct.weightInPounds)
			{
				// Index 1 is lbs in both weight lists, and index 1 is inches in the height list.
				weightUnitComboBox.SelectedIndex	= 1;
			}
			else
			{
				weightUnitComboBox.SelectedIndex	= 0;
			}

			if (tempStruct.heightInInches)
			{
				heightUnitComboBox.SelectedIndex	= 1;
			}	
			else
			{
				heightUnitComboBox.SelectedIndex	= 0;
			}

			if (tempStruct.isWoman)
			{
				// IndexOf is needed because female is index 1 in the two-item list but index 0 in
				// SimMom mode, where it is the only item.
				genderComboBox.SelectedIndex = genderComboBox.Items.IndexOf(genderUnitPresentedFemale);
			}
			else
			{
				genderComboBox.SelectedIndex = 0;
			}

			patientInformationTextBox.Text	= tempStruct.patientInformation;
			backgroundTextBox.Text	= tempStruct.background;
			settingTextBox.Text		= tempStruct.setting;
			showAtStartCheckBox.Checked				= tempStruct.showAtStart;
			availableDuringSimulationCheckBox.Checked = tempStruct.availableDuringSimulation;
			
			// The path was built in CreatePatientStruct. If no such file exists, ShowImage clears
			// the image and fullpath.
			ShowImage(tempStruct.imageFullPath);
			
			MessageBox.Show("Patient description has been converted.\nPlease re-save before closing scenario");
			StoreXml();

        }

		/// <summary>
		/// The tokenizer splits on newline and also returns each newline as a token. A line
		/// starting with a #key is split on CR, LF and tab, and its first token (the key) is
		/// skipped. For example, "#weight\tLBS\t150" sets weightInPounds and weight "150". A line
		/// with only one value after the key is read as the unit, so "#age\t35" leaves age unset.
		/// </summary>
		private static PatientDescriptionStruct CreatePatientStruct( string _parseMe )
		{
			PatientDescriptionStruct tempStruct = new PatientDescriptionStruct();

			SupportClass.TokenizerWithDelims fileParser	= new SupportClass.TokenizerWithDelims(_parseMe, "\n");
			SupportClass.Tokenizer lineParser;

			string parseMe			= string.Empty;
			string stringHolder		= string.Empty;

			while (fileParser.HasMoreTokens())
			{
				parseMe			= fileParser.NextToken();

				if( parseMe.StartsWith( "#name") )
				{
					lineParser		= new SupportClass.Tokenizer(parseMe, "\r\n\t");

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						stringHolder	= lineParser.NextToken();
					}
					
					// stringHolder is not reset for each line. A #name line without a value
					// therefore takes whatever an earlier line left in it.
					tempStruct.name	= stringHolder;
				}
				else if(parseMe.StartsWith("#age"))
				{
					lineParser		= new SupportClass.Tokenizer(parseMe, "\r\n\t");

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						if( lineParser.NextToken().Equals("MONTHS") )
						{
							tempStruct.ageInMonths	= true;
						}
					}

					if( lineParser.HasMoreTokens() )
					{
						tempStruct.age	= lineParser.NextToken();
					}
				}
				else if(parseMe.StartsWith("#weight"))
				{
					lineParser		= new SupportClass.Tokenizer(parseMe, "\r\n\t");

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						if( lineParser.NextToken().Equals("LBS") )
						{
							tempStruct.weightInPounds	= true;
						}
					}

					if( lineParser.HasMoreTokens() )
					{
						tempStruct.weight	= lineParser.NextToken();
					}
				}
				else if(parseMe.StartsWith("#height"))
				{
					lineParser		= new SupportClass.Tokenizer(parseMe, "\r\n\t");

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						if( lineParser.NextToken().Equals("IN") )
						{
							tempStruct.heightInInches	= true;
						}
					}

					if( lineParser.HasMoreTokens() )
					{
						tempStruct.height	= lineParser.NextToken();
					}
				}
				else if(parseMe.StartsWith("#gender"))
				{
					lineParser		= new SupportClass.Tokenizer(parseMe);

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						stringHolder	= lineParser.NextToken();
					}

					// Only an exact "F" marks the patient as female; any other value or a missing
					// value leaves isWoman false.
					if( stringHolder.Equals("F") )
					{
						tempStruct.isWoman	= true;
					}
				}
				else if(parseMe.StartsWith("#image"))
				{
					lineParser		= new SupportClass.Tokenizer(parseMe, "\r\n\t");

					if(lineParser.HasMoreTokens())
					{
						lineParser.NextToken();
					}

					if( lineParser.HasMoreTokens() )
					{
						// The value token on the #image line is read past but not used. The name
						// comes from Params.loadedPatientImageFile, and the full path is the temp
						// folder plus that name.
						tempStruct.imageName	= Params.loadedPatientImageFile;
						tempStruct.imageFullPath = Params.GetTempURL() + tempStruct.imageName;
					}
				}
				else if( parseMe.StartsWith( "#BeginDescription") )
				{
					// The first token after #BeginDescription is its own newline, which is
					// skipped. The next call fetches the first line of text.
					fileParser.NextToken();
					parseMe			= fileParser.NextToken();

					StringBuilder descriptionHolder	= new StringBuilder();
						
					// Newline tokens become "\r\n" for the multiline box. For example,
					// "line1\nline2\n#EndDescription" gives "line1\r\nline2\r\n". If the tokens
					// run out before the end marker, the last token read is not appended.
					while(!parseMe.StartsWith("#EndDescription"))
					{
						if(!fileParser.HasMoreTokens())
						{
							break;
						}

						if(parseMe.Equals("\n"))
						{
							descriptionHolder.Append("\r\n");
						}
						else
						{
							descriptionHolder.Append(parseMe);
						}
                        parseMe = fileParser.NextToken();
					}

					tempStruct.patientInformation	= descriptionHolder.ToString();
				}
				else if( parseMe.StartsWith( "#EndProfile") )
				{
					// #EndProfile ends parsing, and any lines after it are ignored.
					return tempStruct;
				}
			}

			return tempStruct;
		}

		/// <summary>
		/// Returns the text after the last directory separator. A name without any separator gives
		/// "", not the name itself.
		/// </summary>
		private static string StripFileName( string _fullpath )
		{
			if (_fullpath.LastIndexOf(Path.DirectorySeparatorChar) != -1)
				return _fullpath.Substring(_fullpath.LastIndexOf( Path.DirectorySeparatorChar ) + 1);
			else
				return "";
		}
		/// <summary>
		/// Drops everything up to and including the first underscore, so "42_photo.png" becomes
		/// "photo.png" and "a_b_c.png" becomes "b_c.png". Without an underscore the result is "".
		/// </summary>
		private static string StripFileNameFromTmpName( string fileWithMillisecPrefix ) 
		{
			if(fileWithMillisecPrefix.IndexOf("_") != -1)
				return fileWithMillisecPrefix.Substring( fileWithMillisecPrefix.IndexOf("_") + 1 );
			else
				return "";
		}

		/// <summary>
		/// On success fullpath records the path. Any failure, such as a missing file, an empty path
		/// or a bad format, leaves no image and an empty fullpath, and Invalidate makes the
		/// placeholder repaint.
		/// </summary>
		private void ShowImage( string path )
		{
			try
			{
				patientPictureBox.Image = Image.FromFile(path);
				fullpath = path;
			}
			catch(Exception ex)
			{
				patientPictureBox.Image = null;
				patientPictureBox.Invalidate();
				fullpath = string.Empty;
				Params.log(System.DateTime.Now.ToString() + 
					" (PatientDescription.cs) ShowImage() " + ex.ToString());
			}
			
		}

		/// <summary>
		/// Copies the given image into the temp folder and shows the copy. A new copy is named
		/// &lt;number&gt;_&lt;PATIENT_IMAGE_FILE&gt;&lt;ext&gt;, while an existing copy keeps its
		/// name with the new file's extension. Null or empty input does nothing.
		/// </summary>
		private void SetNewImage(string anyImageNameWithExtension)
		{
			if (null == anyImageNameWithExtension || anyImageNameWithExtension == string.Empty)
			{

			}
			else
			{
				string extensionOfSelected = Path.GetExtension(anyImageNameWithExtension);
				string tempFileName;
				if (Params.loadedPatientImageFile.Equals(""))
				{
					if (Params.loadedTempNumber.Equals(""))
					{
						tempFileName = Params.GetTempNumber() + "_" + Params.PATIENT_IMAGE_FILE;
					}
					else
					{
						tempFileName = Params.loadedTempNumber + "_" + Params.PATIENT_IMAGE_FILE;
					}
				}
				else
				{
					tempFileName = Path.GetFileNameWithoutExtension(Params.loadedPatientImageFile);
					// The shown image is disposed first because Image.FromFile keeps its file
					// locked. Overwriting that file with File.Copy would otherwise fail.
					if (patientPictureBox.Image != null)
					{
						((Image)patientPictureBox.Image).Dispose();
						GC.Collect(); // This should help against the file hanging in use
					}
				}

				// For example, temp URL "T\", name "42_X" and ".png" give "T\42_X.png".
				string URLTemp2 = Params.GetTempURL() + tempFileName + extensionOfSelected;

				try
				{
					// When the source does not exist, nothing is copied and loadedPatientImageFile
					// is left unchanged. ShowImage still tries the target path, so an earlier copy
					// there is shown if it exists.
					if( File.Exists(anyImageNameWithExtension))
					{
						File.Copy(anyImageNameWithExtension, URLTemp2, true);
						Params.loadedPatientImageFile = tempFileName + extensionOfSelected;
					}
				}
				catch(Exception e)
				{
					Params.log(System.DateTime.Now.ToString() + 
						" (PatientDescription.cs) SetNewImage() " + e.ToString());
				}

				ShowImage(URLTemp2);
			}
		}

		private void ShowNewImage( string anyImageNameWithExtension )
		{
			// The image is just shown on the form, until the save operation has been run
			tmpLoadedPatientImageFile = anyImageNameWithExtension;
			ShowImage(tmpLoadedPatientImageFile);
		}

		
		private void OnChooseImageClicked (Object sender, System.EventArgs e)
		{
			OpenFileDialog fileDlg = new OpenFileDialog();
			// The filter offers jpg, gif and png together under one translated label.
			fileDlg.Filter = Params.resTranslate("All images") + "(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
			fileDlg.CheckFileExists = true;
			fileDlg.CheckPathExists = true;
			fileDlg.ShowReadOnly	= false;
			fileDlg.Title = Params.resTranslate("selectPatientImage");
			fileDlg.ValidateNames = true;
			if(currentPath.Equals(""))
				currentPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			fileDlg.InitialDirectory = currentPath;

			// Only an OK result changes the shown image and the remembered path.
			if (fileDlg.ShowDialog(this) == DialogResult.OK)
			{
				ShowNewImage(fileDlg.FileName);
				currentPath = fileDlg.FileName;
			}
		}
		
		/// <summary>
		/// Both buttons share this handler. Setting DialogResult on a form shown modally closes it.
		/// </summary>
		private void OnButtonClicked(Object sender, System.EventArgs e)
		{
			if (sender == OKButton)
				DialogResult = DialogResult.OK;
			else
				DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Returns the text from the last dot onward, so "a.b.jpg" gives ".jpg". Without a dot it
		/// logs the problem and returns "".
		/// </summary>
		private string GetExtension(string fileName)
		{
			int index;
			if (fileName.LastIndexOf(".") != -1)
				index = fileName.LastIndexOf(".");
			else
			{
				Params.log(DateTime.Now.ToString() + 
					" (PatientDescription.cs) GetExtension() No extension!");
				return "";
			}
			return fileName.Substring(index);
		}

		protected override void WndProc (ref Message m)
		{			
			base.WndProc (ref m);
		}

		// Quick fix for old XML files
		private static ScenarioPersonalia OpenAndConvertXML(string xmlFile)
		{
			// Returns null after showing a message when the file is missing or cannot be read.
			// Callers check for that null.
			ScenarioPersonalia myDataSet = new ScenarioPersonalia();

			if (!File.Exists(xmlFile))
			{
				MessageBox.Show(Params.resTranslate("TryLookPersonaliaText") 
					+ xmlFile + Params.resTranslate("NLButFileNotFoundText"));
				return null;
			}
			
			try
			{
				// IgnoreSchema reads the data into the tables the typed set already defines,
				// ignoring any schema written in the file.
				myDataSet.ReadXml(xmlFile, XmlReadMode.IgnoreSchema);
			}
			catch (Exception e)
			{
				MessageBox.Show(Params.resTranslate("ErrReadFoundXmlText") + e.Message);
				Params.log(System.DateTime.Now.ToString() +
					" (PatientDescription.cs) LoadXml() " +  e.ToString());
				return null;
			}

			// Should be the only row. If not, some parts in this program won't work
			DataRow row = myDataSet.Tables["ScenarioPatient"].Rows[0];

			string value;
			// If showatstart cannot be read as a string, the four newer columns get defaults so
			// later string casts on them succeed.
			try
			{
				value = (string) row["showatstart"];
			}
			catch(Exception)
			{
				row["showatstart"] = "false";
				row["availableatsimulation"] = "false";
				row["background"] = "";
				row["setting"] = "";
			}

			return myDataSet;
		}

		/// <summary>
		/// Builds the struct without touching any dialog, comparing the columns with the Stored
		/// strings. When every age flag is false, the age is in years or days.
		/// </summary>
		public static PatientDescriptionStruct ReadPatientFromXML(string xmlFile)
		{
			ScenarioPersonalia myDataSet = OpenAndConvertXML(xmlFile);
			
			if (myDataSet == null)
			{
				return null;
			}

			PatientDescriptionStruct tempStruct = new PatientDescriptionStruct();
			
			// Should be the only row. If not, some parts in this program won't work
			DataRow row = myDataSet.Tables["ScenarioPatient"].Rows[0];

			tempStruct.name = (string) row["name"];
				
			string tempAgeUnitString = (string) row["ageunit"];
			tempStruct.ageInMonths = (tempAgeUnitString == ageUnitStoredMonths);
			tempStruct.ageInWeeks = (tempAgeUnitString == ageUnitStoredWeeks);
			tempStruct.ageInMinutes  = (tempAgeUnitString == ageUnitStoredMinutes);
			tempStruct.ageInHours = (tempAgeUnitString == ageUnitStoredHours);
			tempStruct.age = (string) row["age"];

			string tempWeightUnitString = (string) row["weightunit"];
			tempStruct.weightInPounds = (tempWeightUnitString == weightUnitStoredLbs);
			tempStruct.weight = (string) row["weight"];

			string tempHeightUnitString = (string) row["heightunit"];
			tempStruct.heightInInches = (tempHeightUnitString == heightUnitStoredInch);
			tempStruct.height = (string) row["height"];

			string tempPatient = (string) row["gender"];
			tempStruct.isWoman = (tempPatient == genderUnitStoredFemale);

			string tempPresentation = (string) row["showatstart"];
			tempStruct.showAtStart = (tempPresentation == "true");
			
			tempPresentation = (string) row["availableatsimulation"];
			tempStruct.availableDuringSimulation = (tempPresentation == "true");
			
			tempStruct.background = (string) row["background"];
			tempStruct.setting = (string) row["setting"];
			// The other columns are cast straight to string. A missing value in any of them throws
			// InvalidCastException.
			tempStruct.patientInformation = (string) row["description"];
			
			// imageFullPath is left empty, and imageName is the bare stored name without the temp
			// prefix.
			tempStruct.imageFullPath = string.Empty;
			tempStruct.imageName = (string) row["picturefile"];
			
			return tempStruct;
		}

		public PatientDescriptionStruct LoadXml(string xmlFile)
		{
			// The old set is disposed before being replaced. If the read fails, myDataSet stays
			// null.
			myDataSet.Dispose();
			
			myDataSet = OpenAndConvertXML(xmlFile);
			
			if (myDataSet == null)
			{
				return null;
			}

			// Should be the only row. If not, some parts in this program won't work
			DataRow row = myDataSet.Tables["ScenarioPatient"].Rows[0];

			
			nameField.Text = (string) row["name"];
				
			ageField.Text = (string) row["age"];
			
			// Each stored age unit is mapped to its presented string, and any unknown value falls
			// back to years.
			if ((string) row["ageunit"] == ageUnitStoredMonths)
			{
				ageUnitComboBox.Text = ageUnitPresentedMonths;
			}
			else if ((string) row["ageunit"] == ageUnitStoredWeeks)
			{
				ageUnitComboBox.Text = ageUnitPresentedWeeks;
			}
			else if ((string) row["ageunit"] == ageUnitStoredMinutes)
			{
				ageUnitComboBox.Text = ageUnitPresentedMinutes;
			}
			else if ((string) row["ageunit"] == ageUnitStoredHours)
			{
				ageUnitComboBox.Text = ageUnitPresentedHours;
			} 
			else if ((string) row["ageunit"] == ageUnitStoredDays)
			{
				ageUnitComboBox.Text = ageUnitStoredDays;
			}
			else
			{
				ageUnitComboBox.Text = ageUnitPresentedYears;
			}
			
			weightField_dummy.Text = (string) row["weight"];

			// A weight unit matching none of the three leaves the combo's current selection
			// unchanged.
			if ((string) row["weightunit"] == weightUnitStoredLbs)
			{
				weightUnitComboBox.Text = weightUnitPresentedLbs;
			}
			else if ((string) row["weightunit"] == weightUnitStoredKg)
			{
				weightUnitComboBox.Text = weightUnitPresentedKg;
			}
			else if ((string) row["weightunit"] == weightUnitStoredGrams)
			{
				weightUnitComboBox.Text = weightUnitPresentedGrams;
			}

			heightField_dummy.Text = (string) row["height"];

			// Any height unit other than cm shows inches, and any gender other than female shows
			// male.
			heightUnitComboBox.Text = 
				((string) row["heightunit"] == heightUnitStoredCm) ? heightUnitPresentedCm : heightUnitPresentedInch;
			
			genderComboBox.Text = 
				((string) row["gender"] == genderUnitStoredFemale) ? genderUnitPresentedFemale : genderUnitPresentedMale;
			
			backgroundTextBox.Text = (string) row["background"];

			settingTextBox.Text = (string) row["setting"];
			
			patientInformationTextBox.Text = (string) row["description"];

			showAtStartCheckBox.Checked = ((string) row["showatstart"] == "true");
			
			availableDuringSimulationCheckBox.Checked = ((string) row["availableatsimulation"] == "true");

			// The image is taken off the picture box and disposed here, so the box is never left
			// holding a disposed image.
			if( null != patientPictureBox.Image)
			{
				Image shownImage = patientPictureBox.Image;
				patientPictureBox.Image = null;
				shownImage.Dispose();
			}

			// picturefile holds a bare file name, which File.Exists resolves against the working
			// directory. When it is not found there, nothing is copied and SetNewImage shows the
			// temp-folder file under the computed name if one exists.
			SetNewImage((string) row["picturefile"]);
			
			return GenerateReturn();
		}

		/// <summary>
		/// First copies any newly picked image into the temp folder, which points fullpath at the
		/// copy. It then replaces the table's contents with one row built from the controls, writes
		/// the file, and returns the current state. If no image was picked,
		/// tmpLoadedPatientImageFile is null and the image step does nothing.
		/// </summary>
		public PatientDescriptionStruct StoreXml()
		{
			SetNewImage(tmpLoadedPatientImageFile);
			
			DataTable myTable = myDataSet.Tables["ScenarioPatient"];

			myTable.Clear();
			
			if (null == myTable)
				return null;

			DataRow myDataRow = myTable.NewRow(); 

			myDataRow["name"]		= nameField.Text;
			myDataRow["age"]		= ageField.Text;

			// Any text that matches no known unit is stored as years.
			if (ageUnitComboBox.Text == ageUnitPresentedMonths)
			{
				myDataRow["ageunit"]	= ageUnitStoredMonths;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredWeeks)
			{
				myDataRow["ageunit"]	= ageUnitStoredWeeks;
			}  
			else if (ageUnitComboBox.Text == ageUnitStoredMinutes)
			{
				myDataRow["ageunit"]	= ageUnitStoredMinutes;
			}  
			else if (ageUnitComboBox.Text == ageUnitStoredHours)
			{
				myDataRow["ageunit"]	= ageUnitStoredHours;
			} 
			else if (ageUnitComboBox.Text == ageUnitStoredDays)
				myDataRow["ageunit"]	= ageUnitStoredDays;
			else
			{
				myDataRow["ageunit"]	= ageUnitStoredYears;
			}
					
			myDataRow["weight"]		= weightField_dummy.Text;

			// These three checks are independent. A text matching none of them leaves weightunit
			// unset in the row.
			if (weightUnitComboBox.Text == weightUnitPresentedKg)
			{
				myDataRow["weightunit"]	= weightUnitStoredKg;
			}
			if (weightUnitComboBox.Text == weightUnitPresentedLbs)
			{
				myDataRow["weightunit"]	= weightUnitStoredLbs;
			}
			if (weightUnitComboBox.Text == weightUnitPresentedGrams)
			{
				myDataRow["weightunit"]	= weightUnitStoredGrams;
			}

			myDataRow["height"]		= heightField_dummy.Text;
			// Anything other than cm is stored as inches. Anything other than male is stored as
			// female, which covers SimMom's single item.
			myDataRow["heightunit"]	= (heightUnitComboBox.Text == heightUnitPresentedCm) ? heightUnitStoredCm : heightUnitStoredInch;
			myDataRow["gender"]		= (genderComboBox.Text == genderUnitPresentedMale) ? genderUnitStoredMale : genderUnitStoredFemale; 
			// For example, a fullpath of "T\42_photo.png" stores "photo.png", so the temp number
			// prefix never reaches the file.
			myDataRow["picturefile"]	= StripFileNameFromTmpName(StripFileName(fullpath));
			myDataRow["background"]	= backgroundTextBox.Text;
			myDataRow["setting"]	= settingTextBox.Text;
			myDataRow["description"]= patientInformationTextBox.Text;

			if (showAtStartCheckBox.Checked)
			{
				myDataRow["showatstart"] = "true";
			}
			else
			{
				myDataRow["showatstart"] = "false";
			}

			if (availableDuringSimulationCheckBox.Checked)
			{
				myDataRow["availableatsimulation"] = "true";
			}
			else
			{
				myDataRow["availableatsimulation"] = "false";
			}
			
			string tempFileName;

			// Once a name is recorded it is reused. Otherwise a new name
			// <number>_<SCENARIO_PERSONALIA_FILE> is built, reusing the loaded temp number when
			// there is one.
			if (Params.loadedPatientDescrFile.Equals(""))
			{
				if (Params.loadedTempNumber.Equals(""))
				{
					tempFileName = Params.GetTempNumber() + "_" + Params.SCENARIO_PERSONALIA_FILE;
				}
				else
				{
					tempFileName = Params.loadedTempNumber + "_" + Params.SCENARIO_PERSONALIA_FILE;
				}
			}
			else
			{
				tempFileName = Params.loadedPatientDescrFile;
			}

			try
			{
				myTable.Rows.Add(myDataRow);

				// An existing file is overwritten through the path overload. A new file is written
				// through an XmlTextWriter in UTF-16. The schema is written in both cases.
				if( File.Exists(Params.GetTempURL() + tempFileName) )
				{
					myDataSet.WriteXml( Params.GetTempURL() + tempFileName, XmlWriteMode.WriteSchema );
					Params.loadedPatientDescrFile = tempFileName;
				}
				else
				{
					FileStream fs	= new FileStream(Params.GetTempURL() + tempFileName, FileMode.Create);
							
					using (XmlTextWriter xtWriter = new XmlTextWriter(fs, System.Text.Encoding.Unicode))
					{
						myDataSet.WriteXml(xtWriter, XmlWriteMode.WriteSchema);
					}

					Params.loadedPatientDescrFile = tempFileName;
				}
			}
			catch (Exception e) 
			{
				// A write error is shown to the user, but the current state is still returned.
				MessageBox.Show(Params.resTranslate("ErrWriteXmlText") + e.Message);
			}
			
			return GenerateReturn();
			}

		/// <summary>
		/// Builds the struct from the current control state. Weight and gender flags come from the
		/// selected unit; for height, any index other than 0 counts as inches.
		/// </summary>
		private PatientDescriptionStruct GenerateReturn()
		{
			PatientDescriptionStruct tempStruct = new PatientDescriptionStruct();

			tempStruct.name	= nameField.Text;
			tempStruct.age	= ageField.Text;
			// All flags start false, so a selection of years or days sets none of them.
			tempStruct.ageInMonths = false;
			tempStruct.ageInWeeks = false;
			tempStruct.ageInHours = false;
			tempStruct.ageInMinutes = false;
			if (ageUnitComboBox.Text == ageUnitPresentedMonths)
				tempStruct.ageInMonths = true;
			else if (ageUnitComboBox.Text == ageUnitPresentedMinutes)
				tempStruct.ageInMinutes = true;
			else if (ageUnitComboBox.Text == ageUnitPresentedHours)
				tempStruct.ageInHours = true;
			else if (ageUnitComboBox.Text == ageUnitStoredWeeks)
				tempStruct.ageInWeeks = true;

			tempStruct.weight	= weightField_dummy.Text;
			// Only pounds (index 1) sets weightInPounds; kg and grams leave it false.
			tempStruct.weightInPounds = (weightUnitComboBox.SelectedIndex == 1) ? true : false;

			tempStruct.height	= heightField_dummy.Text;
			// Index 0 is cm, and every other index counts as inches.
			tempStruct.heightInInches = (heightUnitComboBox.SelectedIndex == 0) ? false : true;

			tempStruct.isWoman = (genderComboBox.Text == genderUnitPresentedFemale) ? true : false;

			tempStruct.imageFullPath	= fullpath;
			// imageName keeps the temp number prefix, unlike the picturefile column that StoreXml
			// writes.
			tempStruct.imageName = StripFileName(fullpath);

			tempStruct.background = backgroundTextBox.Text;
			tempStruct.setting = settingTextBox.Text;

			tempStruct.patientInformation = patientInformationTextBox.Text;

			tempStruct.showAtStart = showAtStartCheckBox.Checked;
			tempStruct.availableDuringSimulation = availableDuringSimulationCheckBox.Checked;

			return tempStruct;
		}

		/// <summary>
		/// Sets the translated texts and fills the unit combos according to runtime mode. The order
		/// of items added here fixes the indexes that the constructor, Load and GenerateReturn use.
		/// </summary>
		private void TranslateGUIStrings()
		{
			this.chooseImageButton.Text = Params.resTranslate("ChooseImageText");
			this.nameLabel.Text = Params.resTranslate("labelNameText");
			this.ageLabel.Text = Params.resTranslate("labelAgeText");
			this.weightLabel.Text = Params.resTranslate("labelWeightText");
			this.genderLabel.Text = Params.resTranslate("labelGenderText");
			this.backgroundLabel.Text = Params.resTranslate("labelBackgroundText");
			
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.CancelButton.Text = Params.resTranslate("labelCancelText");

			
			// SimNewB mode labels this value as length instead of height.
			if (!RuntimeModeController.IsSimNewBMode())
				this.heightLabel.Text = Params.resTranslate("labelHeightText");
			else
				this.heightLabel.Text = Params.resTranslate("labelHeightText_length");
			
			this.settingLabel.Text = Params.resTranslate("labelSettingText");
			this.patientInformationLabel.Text = Params.resTranslate("labelPatientInfoText");
			
			this.showAtStartCheckBox.Text = Params.resTranslate("ShowInfoMonText");

			this.availableDuringSimulationCheckBox.Text = Params.resTranslate("MakeInfoAvailSimText");
			this.Text = Params.resTranslate("PatientDescriptionText");
			
			ageUnitPresentedMinutes = Params.resTranslate("MinutesText");
			ageUnitPresentedHours = Params.resTranslate("HoursText");
			ageUnitPresentedWeeks = Params.resTranslate("WeeksText");
			ageUnitPresentedMonths = Params.resTranslate("MonthsText");
			ageUnitPresentedYears = Params.resTranslate("YearsText");
			ageUnitPresentedDays = Params.resTranslate("DaysText");
			// SimBaby lists weeks, months and years. SimNewB lists minutes through months without
			// years. Every other mode offers years only.
			if (RuntimeModeController.IsSimBabyMode())
			{
				ageUnitComboBox.Items.AddRange(new Object[] {
																ageUnitPresentedWeeks,
																ageUnitPresentedMonths,
																ageUnitPresentedYears});
			}
			else if (RuntimeModeController.IsSimNewBMode())
			{
				ageUnitComboBox.Items.AddRange(new Object[] {
																ageUnitPresentedMinutes,
																ageUnitPresentedHours,
                                                                ageUnitPresentedDays,
																ageUnitPresentedWeeks,
																ageUnitPresentedMonths});
			}
			else
			{
				ageUnitComboBox.Items.AddRange(new Object[] {
																ageUnitPresentedYears});
			}
			//Height
			heightUnitPresentedCm = Params.resTranslate("cmText");
			heightUnitPresentedInch = Params.resTranslate("inchText");
			heightUnitComboBox.Items.AddRange(new Object[] {
															heightUnitPresentedCm, 
															heightUnitPresentedInch});
			
			//Weight
			weightUnitPresentedKg = Params.resTranslate("kgText");
			weightUnitPresentedLbs = Params.resTranslate("lbsText");
			weightUnitPresentedGrams = Params.resTranslate("gramsText");
			// Grams appear only in SimNewB mode. In both lists lbs stays at index 1, which
			// GenerateReturn relies on.
			if (RuntimeModeController.IsSimNewBMode())
			{
				weightUnitComboBox.Items.AddRange(new Object[] {
																weightUnitPresentedKg, 
																weightUnitPresentedLbs,
																weightUnitPresentedGrams});
			}
			else
			{
				weightUnitComboBox.Items.AddRange(new Object[] {
																weightUnitPresentedKg, 
																weightUnitPresentedLbs});
			}
			
			//Gender
			genderUnitPresentedMale = Params.resTranslate("MaleText");
			genderUnitPresentedFemale = Params.resTranslate("FemaleText");
			// SimMom mode offers female as its only choice.
			if (RuntimeModeController.IsSimMomMode())
			{
				genderComboBox.Items.AddRange(new Object[] {
																genderUnitPresentedFemale});
			}
			else
			{
				genderComboBox.Items.AddRange(new Object[] {
																genderUnitPresentedMale, 
																genderUnitPresentedFemale});
			}
		}

		/// <summary>
		/// Each text field is checked with extraUtil.isAscii when it loses focus, and the returned
		/// value is not used.
		/// </summary>
		private void backgroundTextBox_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(backgroundTextBox.Text, this, true);
		}

		private void settingTextBox_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(settingTextBox.Text, this, true);
		}

		private void patientInformationTextBox_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(patientInformationTextBox.Text, this, true);
		}

		private void nameField_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(nameField.Text, this, true);
		}

		private void ageField_dummy_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(ageField_dummy.Text, this, true);
		}

		private void weightField_dummy_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(weightField_dummy.Text, this, true);
		}

		private void heightField_dummy_Leave(object sender, System.EventArgs e)
		{
			extraUtil.isAscii(heightField_dummy.Text, this, true);
		}
	}
}
