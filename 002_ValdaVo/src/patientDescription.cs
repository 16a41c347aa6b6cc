/*
 * A modal Windows Forms dialog that edits a scenario's patient description: name, age, weight,
 * height, gender, picture, three free-text sections and two display flags. It saves that
 * description as an XML dataset in the temp directory given by Params. Data comes in through
 * LoadXml, which reads a ScenarioPersonalia XML file, or through Load, which parses an older
 * line-based text format and then writes the result out at once via StoreXml. LoadXml and StoreXml
 * map between translated combo-box texts and the stored unit strings, and both finish by building
 * a PatientDescriptionStruct snapshot with GenerateReturn. A picked image is previewed from its
 * source and copied into the temp directory when the description is stored, and
 * Params.loadedPatientImageFile and loadedPatientDescrFile record the names so later saves
 * overwrite the same files.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using MonitorUtil;
using OpenSaveLibrary;

namespace ValdaVo
{
	/// <summary>
	/// Each instance holds one patient description at a time, in myDataSet and in its controls; the
	/// static fields below are shared by all instances.
	/// </summary>
	public class PatientDescription : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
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
		/// Placeholder text boxes. The age one is hidden and disabled and only lends its size and
		/// location to ageField, while weight and height values are read and written directly
		/// through their placeholders.
		/// </summary>
		private System.Windows.Forms.TextBox weightField_dummy;
		private System.Windows.Forms.TextBox ageField_dummy;
		private System.Windows.Forms.TextBox heightField_dummy;
		private System.Windows.Forms.TextBox nameField;
		private OpenSaveLibrary.NumericTextField ageField;
		private OpenSaveLibrary.NumericTextField weightField;
		private OpenSaveLibrary.NumericTextField heightField;
		private System.Windows.Forms.ComboBox genderComboBox;
		private System.Windows.Forms.ComboBox ageUnitComboBox;
		/// <summary>
		/// Full path of an image picked in the file dialog but not yet copied into the temp
		/// directory; StoreXml passes it to SetNewImage.
		/// </summary>
		private string tmpLoadedPatientImageFile;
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

		/// <summary>
		/// Static, so the location remembered by the image dialog carries over between dialog
		/// instances; empty means the user's Personal folder is used.
		/// </summary>
		public static string currentPath = "";
		/// <summary>
		/// Typed dataset whose ScenarioPatient table holds the row that LoadXml reads and StoreXml
		/// rewrites.
		/// </summary>
		private ScenarioPersonalia myDataSet;
		/// <summary>
		/// Path the picture box image was last loaded from, or empty when loading failed; it feeds
		/// the stored picture file name and the returned struct.
		/// </summary>
		private string fullpath = string.Empty;

		/// <summary>
		/// Unit and gender texts as shown in the combo boxes, assigned in TranslateGUIStrings, so
		/// they are unset until the first dialog is constructed.
		/// </summary>
		private static string ageUnitPresentedMinutes;
		private static string ageUnitPresentedHours;
		private static string ageUnitPresentedWeeks;
		private static string ageUnitPresentedMonths;
		private static string ageUnitPresentedYears;
		private static string ageUnitPresentedDays;
		private static string weightUnitPresentedKg;
		private static string weightUnitPresentedLbs;
		private static string weightUnitPresentedGrams;
		private static string heightUnitPresentedCm;
		private static string heightUnitPresentedInch;
		private static string genderUnitPresentedMale;
		private static string genderUnitPresentedFemale;

		/// <summary>
		/// Unit and gender texts as written to and compared against the XML; they use the same
		/// translation keys as the presented texts above.
		/// </summary>
		private static string ageUnitStoredMinutes = Params.resTranslate("MinutesText");
		private static string ageUnitStoredHours = Params.resTranslate("HoursText");
		private static string ageUnitStoredMonths = Params.resTranslate("MonthsText");
		private static string ageUnitStoredYears = Params.resTranslate("YearsText");
		private static string ageUnitStoredWeeks = Params.resTranslate("WeeksText");
		private static string ageUnitStoredDays = Params.resTranslate("DaysText");
		private static string weightUnitStoredKg = Params.resTranslate("kgText");
		private static string weightUnitStoredLbs = Params.resTranslate("lbsText");
		private static string weightUnitStoredGrams = Params.resTranslate("gramsText");
		private static string heightUnitStoredCm = Params.resTranslate("cmText");
		private static string heightUnitStoredInch = Params.resTranslate("inchText");
		private static string genderUnitStoredMale = Params.resTranslate("MaleText");
		private static string genderUnitStoredFemale = Params.resTranslate("FemaleText");

		public PatientDescription()
		{
			InitializeComponent();

			// TranslateGUIStrings fills the combo boxes, so it must run before the SelectedIndex
			// assignments below, which would throw on an empty item list.
			TranslateGUIStrings();

			genderComboBox.SelectedIndex = 0;
			ageUnitComboBox.SelectedIndex = 0;
			// Index meanings follow the mode-specific lists from TranslateGUIStrings: SimBaby
			// lists Weeks, Months, Years, SimNewB starts with Minutes, and other modes have Years
			// as the only item.
			if (RuntimeModeController.IsSimBabyMode())
			{
				ageUnitComboBox.SelectedIndex = 1; // Months.
			}
			if (RuntimeModeController.IsSimNewBMode())
			{
				ageUnitComboBox.SelectedIndex = 0; // Minutes.
			}
			weightUnitComboBox.SelectedIndex = 0;
			heightUnitComboBox.SelectedIndex = 0;
			
			// The numeric age field stands in for the hidden placeholder by taking its size and
			// location.
			ageField = new OpenSaveLibrary.NumericTextField();
			weightField = new OpenSaveLibrary.NumericTextField();
			heightField = new OpenSaveLibrary.NumericTextField();
			
			ageField.Size = ageField_dummy.Size;
			ageField.Location = ageField_dummy.Location;
			ageField.TabIndex = 2;
			
			weightField.Size = weightField_dummy.Size;
			weightField.Location = weightField_dummy.Location;
			weightField.TabIndex = 4;
			
			heightField.Size = heightField_dummy.Size;
			heightField.Location = heightField_dummy.Location;
			heightField.TabIndex = 6;
			
			Controls.Add(ageField);

			// An empty dataset is created here so LoadXml can dispose the current one before
			// replacing it.
			myDataSet = new ScenarioPersonalia();
		}

		/// <summary>
		/// Besides the designer components, the picture box image is disposed, which releases the
		/// file that Image.FromFile keeps open.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();

				if (patientPictureBox.Image != null)
				{
					patientPictureBox.Image.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-generated layout. The bracketed texts are replaced by translations in
		/// TranslateGUIStrings, and the Leave handlers wired here pass each text to
		/// extraUtil.isAscii.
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
			// 
			// patientPictureBox
			// 
			this.patientPictureBox.BackColor = System.Drawing.Color.White;
			this.patientPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.patientPictureBox.Location = new System.Drawing.Point(8, 8);
			this.patientPictureBox.Name = "patientPictureBox";
			this.patientPictureBox.Size = new System.Drawing.Size(152, 128);
			this.patientPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.patientPictureBox.TabIndex = 0;
			this.patientPictureBox.TabStop = false;
			this.patientPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PatientPictureBox_Paint);
			// 
			// chooseImageButton
			// 
			this.chooseImageButton.BackColor = System.Drawing.SystemColors.Control;
			this.chooseImageButton.Location = new System.Drawing.Point(8, 144);
			this.chooseImageButton.Name = "chooseImageButton";
			this.chooseImageButton.Size = new System.Drawing.Size(152, 24);
			this.chooseImageButton.TabIndex = 10;
			this.chooseImageButton.Text = "<Choose Image...>";
			this.chooseImageButton.Click += new System.EventHandler(this.OnChooseImageClicked);
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(176, 16);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(112, 24);
			this.nameLabel.TabIndex = 77;
			this.nameLabel.Text = "<Name:>";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameField
			// 
			this.nameField.Location = new System.Drawing.Point(288, 18);
			this.nameField.Name = "nameField";
			this.nameField.Size = new System.Drawing.Size(200, 20);
			this.nameField.TabIndex = 2;
			this.nameField.Text = "";
			this.nameField.Leave += new System.EventHandler(this.nameField_Leave);
			// 
			// ageField_dummy
			// 
			this.ageField_dummy.Enabled = false;
			this.ageField_dummy.Location = new System.Drawing.Point(288, 48);
			this.ageField_dummy.Name = "ageField_dummy";
			this.ageField_dummy.Size = new System.Drawing.Size(48, 20);
			this.ageField_dummy.TabIndex = 3;
			this.ageField_dummy.Text = "";
			this.ageField_dummy.Visible = false;
			this.ageField_dummy.Leave += new System.EventHandler(this.ageField_dummy_Leave);
			// 
			// ageLabel
			// 
			this.ageLabel.Location = new System.Drawing.Point(176, 46);
			this.ageLabel.Name = "ageLabel";
			this.ageLabel.Size = new System.Drawing.Size(112, 24);
			this.ageLabel.TabIndex = 78;
			this.ageLabel.Text = "<Age:>";
			this.ageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// weightField_dummy
			// 
			this.weightField_dummy.Location = new System.Drawing.Point(288, 78);
			this.weightField_dummy.Name = "weightField_dummy";
			this.weightField_dummy.Size = new System.Drawing.Size(48, 20);
			this.weightField_dummy.TabIndex = 5;
			this.weightField_dummy.Text = "";
			this.weightField_dummy.Leave += new System.EventHandler(this.weightField_dummy_Leave);
			// 
			// weightLabel
			// 
			this.weightLabel.Location = new System.Drawing.Point(176, 76);
			this.weightLabel.Name = "weightLabel";
			this.weightLabel.Size = new System.Drawing.Size(112, 24);
			this.weightLabel.TabIndex = 79;
			this.weightLabel.Text = "<Weight:>";
			this.weightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// genderLabel
			// 
			this.genderLabel.Location = new System.Drawing.Point(176, 136);
			this.genderLabel.Name = "genderLabel";
			this.genderLabel.Size = new System.Drawing.Size(112, 24);
			this.genderLabel.TabIndex = 80;
			this.genderLabel.Text = "<Gender:>";
			this.genderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// genderComboBox
			// 
			this.genderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.genderComboBox.Location = new System.Drawing.Point(288, 138);
			this.genderComboBox.Name = "genderComboBox";
			this.genderComboBox.Size = new System.Drawing.Size(112, 21);
			this.genderComboBox.TabIndex = 9;
			// 
			// backgroundTextBox
			// 
			this.backgroundTextBox.Location = new System.Drawing.Point(8, 200);
			this.backgroundTextBox.Multiline = true;
			this.backgroundTextBox.Name = "backgroundTextBox";
			this.backgroundTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.backgroundTextBox.Size = new System.Drawing.Size(512, 68);
			this.backgroundTextBox.TabIndex = 12;
			this.backgroundTextBox.Text = "";
			this.backgroundTextBox.Leave += new System.EventHandler(this.backgroundTextBox_Leave);
			// 
			// backgroundLabel
			// 
			this.backgroundLabel.Location = new System.Drawing.Point(8, 184);
			this.backgroundLabel.Name = "backgroundLabel";
			this.backgroundLabel.Size = new System.Drawing.Size(512, 16);
			this.backgroundLabel.TabIndex = 82;
			this.backgroundLabel.Text = "<Background:>";
			this.backgroundLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(366, 496);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 20;
			this.OKButton.Text = "<OK>";
			this.OKButton.Click += new System.EventHandler(this.OnButtonClicked);
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton.Location = new System.Drawing.Point(446, 496);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.TabIndex = 21;
			this.CancelButton.Text = "<Cancel>";
			this.CancelButton.Click += new System.EventHandler(this.OnButtonClicked);
			// 
			// heightLabel
			// 
			this.heightLabel.Location = new System.Drawing.Point(176, 106);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(112, 24);
			this.heightLabel.TabIndex = 81;
			this.heightLabel.Text = "<Height:>";
			this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// weightUnitComboBox
			// 
			this.weightUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.weightUnitComboBox.Location = new System.Drawing.Point(344, 78);
			this.weightUnitComboBox.Name = "weightUnitComboBox";
			this.weightUnitComboBox.Size = new System.Drawing.Size(56, 21);
			this.weightUnitComboBox.TabIndex = 6;
			// 
			// ageUnitComboBox
			// 
			this.ageUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ageUnitComboBox.Location = new System.Drawing.Point(344, 48);
			this.ageUnitComboBox.Name = "ageUnitComboBox";
			this.ageUnitComboBox.Size = new System.Drawing.Size(80, 21);
			this.ageUnitComboBox.TabIndex = 4;
			// 
			// heightField_dummy
			// 
			this.heightField_dummy.Location = new System.Drawing.Point(288, 108);
			this.heightField_dummy.Name = "heightField_dummy";
			this.heightField_dummy.Size = new System.Drawing.Size(48, 20);
			this.heightField_dummy.TabIndex = 7;
			this.heightField_dummy.Text = "";
			this.heightField_dummy.Leave += new System.EventHandler(this.heightField_dummy_Leave);
			// 
			// heightUnitComboBox
			// 
			this.heightUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.heightUnitComboBox.Location = new System.Drawing.Point(344, 108);
			this.heightUnitComboBox.Name = "heightUnitComboBox";
			this.heightUnitComboBox.Size = new System.Drawing.Size(56, 21);
			this.heightUnitComboBox.TabIndex = 8;
			// 
			// settingTextBox
			// 
			this.settingTextBox.Location = new System.Drawing.Point(8, 296);
			this.settingTextBox.Multiline = true;
			this.settingTextBox.Name = "settingTextBox";
			this.settingTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.settingTextBox.Size = new System.Drawing.Size(512, 68);
			this.settingTextBox.TabIndex = 13;
			this.settingTextBox.Text = "";
			this.settingTextBox.Leave += new System.EventHandler(this.settingTextBox_Leave);
			// 
			// settingLabel
			// 
			this.settingLabel.Location = new System.Drawing.Point(8, 280);
			this.settingLabel.Name = "settingLabel";
			this.settingLabel.Size = new System.Drawing.Size(512, 16);
			this.settingLabel.TabIndex = 84;
			this.settingLabel.Text = "<Setting:>";
			this.settingLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// patientInformationTextBox
			// 
			this.patientInformationTextBox.Location = new System.Drawing.Point(8, 392);
			this.patientInformationTextBox.Multiline = true;
			this.patientInformationTextBox.Name = "patientInformationTextBox";
			this.patientInformationTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.patientInformationTextBox.Size = new System.Drawing.Size(512, 68);
			this.patientInformationTextBox.TabIndex = 14;
			this.patientInformationTextBox.Text = "";
			this.patientInformationTextBox.Leave += new System.EventHandler(this.patientInformationTextBox_Leave);
			// 
			// patientInformationLabel
			// 
			this.patientInformationLabel.Location = new System.Drawing.Point(8, 376);
			this.patientInformationLabel.Name = "patientInformationLabel";
			this.patientInformationLabel.Size = new System.Drawing.Size(512, 16);
			this.patientInformationLabel.TabIndex = 86;
			this.patientInformationLabel.Text = "<Patient information:>";
			this.patientInformationLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// showAtStartCheckBox
			// 
			this.showAtStartCheckBox.Location = new System.Drawing.Point(8, 468);
			this.showAtStartCheckBox.Name = "showAtStartCheckBox";
			this.showAtStartCheckBox.Size = new System.Drawing.Size(352, 24);
			this.showAtStartCheckBox.TabIndex = 16;
			this.showAtStartCheckBox.Text = "<Show this information on the Monitor before starting the scenario.>";
			// 
			// availableDuringSimulationCheckBox
			// 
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

		#region UI manipulation functions.
		/// <summary>
		/// Draws a centred placeholder message when no image is loaded, including after ShowImage
		/// fails and invalidates the box. Example: a 152x128 box and a measured text of 100x18 give
		/// an origin of (26, 55).
		/// </summary>
		private void PatientPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (patientPictureBox.Image == null)
			{
				string text = Params.resTranslate("No Image Selected");
				Font font = new Font(Font.FontFamily, 12.0F);
				SizeF textSize = e.Graphics.MeasureString(text, font);
				PointF pos = new PointF((patientPictureBox.Width - textSize.Width) / 2.0F, (patientPictureBox.Height - textSize.Height) / 2.0F);
				e.Graphics.DrawString(text, font, Brushes.Black, pos);
				// The font is created on every paint, so it is disposed here each time.
				font.Dispose();
			}
		}
		
		/// <summary>
		/// Fills descriptionbox with data from the struct, no insideknowledge.
		/// </summary>
		public void Load(string _parseMe)
		{
			// Parses the older line-based profile text and fills the controls from it. Units map
			// to combo indexes in the order TranslateGUIStrings adds them: index 1 is pounds or
			// inches, and index 0 is kilograms or centimetres.
			PatientDescriptionStruct patient = PatientDescription.CreatePatientStruct(_parseMe);

			nameField.Text = patient.name;
			ageField.Text = patient.age;
			if (patient.ageInMonths)
			{
				ageUnitComboBox.Text = ageUnitPresentedMonths;
			}
			heightField_dummy.Text = patient.height;
			weightField_dummy.Text = patient.weight;

			if (patient.weightInPounds)
			{
				weightUnitComboBox.SelectedIndex = 1;
			}
			else
			{
				weightUnitComboBox.SelectedIndex = 0;
			}

			if (patient.heightInInches)
			{
				heightUnitComboBox.SelectedIndex = 1;
			}
			else
			{
				heightUnitComboBox.SelectedIndex = 0;
			}

			if (patient.isWoman)
			{
				// The female entry is looked up by text because its index varies: it is 0 in
				// SimMom mode, where it is the only item, and 1 otherwise.
				genderComboBox.SelectedIndex = genderComboBox.Items.IndexOf(genderUnitPresentedFemale);
			}
			else
			{
				genderComboBox.SelectedIndex = 0;
			}

			patientInformationTextBox.Text = patient.patientInformation;
			backgroundTextBox.Text = patient.background;
			settingTextBox.Text = patient.setting;
			showAtStartCheckBox.Checked = patient.showAtStart;
			availableDuringSimulationCheckBox.Checked = patient.availableDuringSimulation;

			// A missing or unreadable image leaves the picture box and fullpath empty, via
			// ShowImage.
			ShowImage(patient.imageFullPath);

			// converted, re-save
			MessageBox.Show("Patient description has been converted.\nPlease re-save before closing scenario");
			// StoreXml writes the values just placed in the controls out as the XML personalia
			// file in the temp directory.
			StoreXml();
		}

		#endregion

		#region Support Functions.
		/// <summary>
		/// Reads newline-separated lines until #EndProfile or the end of input. Each keyword line
		/// is split on tab, CR and LF into keyword, unit flag and value. For example,
		/// '#weight\tLBS\t80' sets weightInPounds and a weight of '80', while '#weight\tKG\t80'
		/// leaves the flag false and still takes '80'. Fields absent from the text keep the
		/// struct's defaults.
		/// </summary>
		private static PatientDescriptionStruct CreatePatientStruct(string _parseMe)
		{
			PatientDescriptionStruct result = new PatientDescriptionStruct();
			SupportClass.TokenizerWithDelims tokenizer = new SupportClass.TokenizerWithDelims(_parseMe, "\n");
			SupportClass.Tokenizer temp;
			string token = string.Empty;
			string data = string.Empty;

			while (tokenizer.HasMoreTokens())
			{
				token = tokenizer.NextToken();

				if (token.StartsWith("#name"))
				{
					temp = new SupportClass.Tokenizer(token, "\r\n\t");
					if (temp.HasMoreTokens()) temp.NextToken();		// Skip the #name part of the token.
					if (temp.HasMoreTokens()) data = temp.NextToken();
					result.name = data;
				}
				else if (token.StartsWith("#age"))
				{
					temp = new SupportClass.Tokenizer(token, "\r\n\t");
					if (temp.HasMoreTokens()) temp.NextToken();		// Skip the 'age' part of the token.
					// The unit token is consumed whether or not it matches, so the value is taken
					// from the third token.
					if (temp.HasMoreTokens() && temp.NextToken().Equals("MONTHS")) result.ageInMonths = true;
					if (temp.HasMoreTokens()) result.age = temp.NextToken();
				}
				else if (token.StartsWith("#weight"))
				{
					temp = new SupportClass.Tokenizer(token, "\r\n\t");
					if (temp.HasMoreTokens()) temp.NextToken();		// Skip the 'weight' part of the token.
					if (temp.HasMoreTokens() && temp.NextToken().Equals("LBS")) result.weightInPounds = true;		// Kg as default.
					if (temp.HasMoreTokens()) result.weight = temp.NextToken();
				}
				else if (token.StartsWith("#height"))
				{
					temp = new SupportClass.Tokenizer(token, "\r\n\t");				
					if (temp.HasMoreTokens()) temp.NextToken();
					if (temp.HasMoreTokens() && temp.NextToken().Equals("IN")) result.heightInInches = true;			// cm as default.
					if (temp.HasMoreTokens()) result.height = temp.NextToken();				
				}
				else if (token.StartsWith("#gender"))
				{
					// Gender is split with the tokenizer's default delimiters, and only a value of
					// exactly 'F' marks a woman.
					temp = new SupportClass.Tokenizer(token);
					if (temp.HasMoreTokens()) temp.NextToken();
					if (temp.HasMoreTokens()) data = temp.NextToken();					
					if (data.Equals("F")) result.isWoman = true;
				}
				else if (token.StartsWith("#image"))
				{
					// The file name on the #image line is not used; the struct takes the name
					// already recorded in Params.loadedPatientImageFile and places it under the
					// temp directory.
					temp = new SupportClass.Tokenizer(token, "\r\n\t");
					if (temp.HasMoreTokens()) temp.NextToken();		// Skip the #image part of the token.
					if (temp.HasMoreTokens()) 
					{
						result.imageName = Params.loadedPatientImageFile;
						result.imageFullPath = Params.GetTempURL() + result.imageName;
					}
				}
				else if (token.StartsWith("#BeginDescription"))
				{
					// Consumes the token right after the marker, then starts collecting from the
					// next one.
					token = tokenizer.NextToken();	// skip crap.
					token = tokenizer.NextToken();
					System.Text.StringBuilder builder = new System.Text.StringBuilder();
					// Collects tokens up to #EndDescription and turns each lone newline token into
					// CR LF so the multi-line text box shows line breaks. If input runs out first,
					// the loop stops without appending the current token.
					while (!token.StartsWith("#EndDescription"))
					{
						if (!tokenizer.HasMoreTokens())
							break;

						if (token.Equals("\n"))
						{
							builder.Append("\r\n");
						}
						else
						{
							builder.Append(token);
						}
						token = tokenizer.NextToken();
					}
					result.patientInformation = builder.ToString();
				}
				else if (token.StartsWith("#EndProfile"))
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the part after the last directory separator, e.g. 'C:\tmp\1234_photo.jpg' gives
		/// '1234_photo.jpg'. A name with no separator gives an empty string, not the name itself.
		/// </summary>
		private static string StripFileName(string _fullpath)
		{
			if (_fullpath.LastIndexOf(Path.DirectorySeparatorChar) != -1)
			{
				return _fullpath.Substring(_fullpath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Drops everything up to and including the first underscore, so '1234_photo.jpg' gives
		/// 'photo.jpg'; without an underscore the result is empty.
		/// </summary>
		private static string StripFileNameFromTmpName(string fileWithMillisecPrefix)
		{
			if (fileWithMillisecPrefix.IndexOf("_") != -1)
			{
				return fileWithMillisecPrefix.Substring(fileWithMillisecPrefix.IndexOf("_") + 1);
			}

			return "";
		}

		/// <summary>
		/// Records the path in fullpath only when loading succeeds. On failure the box is cleared
		/// and repainted so the placeholder text shows, and fullpath is emptied, which later makes
		/// the stored picture file name empty as well.
		/// </summary>
		private void ShowImage(string path)
		{
			try
			{
				patientPictureBox.Image = Image.FromFile(path);
				fullpath = path;
			}
			catch (Exception e)
			{
				patientPictureBox.Image = null;
				patientPictureBox.Invalidate();
				
				fullpath = string.Empty;
				Params.log(DateTime.Now.ToString() + " (PatientDescription.cs) ShowImage() " + e);
			}
		}

		// copy image to temp dir (makes it millisec-tagged even if not new), so doesn't overwrite.
		private void SetNewImage(string anyImageNameWithExtension)
		{
			// Copies an image into the temp directory under a temp-number-prefixed name and shows
			// the copy. A null or empty name does nothing and leaves the current image and
			// fullpath as they were.
			if ( anyImageNameWithExtension == null || anyImageNameWithExtension == string.Empty)
			{
				return;
			}
			
			string extension = Path.GetExtension(anyImageNameWithExtension);
			string newImageFile;
			
			// The first image is named '<temp number>_' plus Params.PATIENT_IMAGE_FILE. Later
			// images reuse the recorded name, so repeated saves overwrite one temp file. Example:
			// temp number 1234 and source 'a.png' give the temp URL plus '1234_', that constant
			// and '.png'.
			if (Params.loadedPatientImageFile.Equals("")) // new scenario -> not tmp yet, work on all in tmp dir.
			{
				if (Params.loadedTempNumber.Equals("")) // new scenario
				{
					newImageFile = Params.GetTempNumber() + "_" +Params.PATIENT_IMAGE_FILE;
				}
				else
				{
					newImageFile = Params.loadedTempNumber + "_" +Params.PATIENT_IMAGE_FILE;
				}
			}
			else // remove tmp and tag with new id (else will have many tmp-copies)
			{
				newImageFile = Path.GetFileNameWithoutExtension(Params.loadedPatientImageFile);

				// The shown image may be loaded from the very file about to be overwritten, so it
				// is released first; otherwise File.Copy could hit the open file.
				if (patientPictureBox.Image != null)
				{
					patientPictureBox.Image.Dispose();
					GC.Collect();	// The dispose appears to not always release the file handle?? Force a garbage collection.
				}
			}

			// The extension comes from the source, so moving from a .jpg to a .png changes the
			// target name even when the base name is reused.
			string newImageNameWithExtension = Params.GetTempURL() + newImageFile + extension;

			try
			{
				// When the source is absent, no copy is made and loadedPatientImageFile is
				// unchanged. The target path is still shown, so an earlier copy at that path
				// reappears, or the placeholder appears if there is none.
				if (File.Exists(anyImageNameWithExtension)) // could be left blank.
				{
					// different name as last parameter (overwrite) is set true
					File.Copy(anyImageNameWithExtension, newImageNameWithExtension, true);
					Params.loadedPatientImageFile = newImageFile + extension;
				}
			}
			catch (Exception e)
			{
				// Copy failures are only logged; ShowImage below then decides what is displayed.
				Params.log(DateTime.Now.ToString() + " (PatientDescription.cs) SetNewImage() " + e);
			}

			ShowImage(newImageNameWithExtension);
		}
		
		/// <summary>
		/// Previews a freshly picked image straight from its source path and remembers that path,
		/// so fullpath points outside the temp directory until StoreXml copies the file in.
		/// </summary>
		private void ShowNewImage(string anyImageNameWithExtension)
		{
			tmpLoadedPatientImageFile = anyImageNameWithExtension;

			// image to its pictureBox view
			ShowImage(tmpLoadedPatientImageFile);
		}

		#endregion

		#region Handling GUI events
		/// <summary>
		/// Asks for a JPG, GIF or PNG file. On OK the image is previewed and the chosen path is
		/// kept in the static currentPath as the next starting location.
		/// </summary>
		private void OnChooseImageClicked(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.Filter = Params.resTranslate("All images") + "(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";

			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.ShowReadOnly = false;
			openFileDialog.Title = Params.resTranslate("selectPatientImage");
			openFileDialog.ValidateNames = true;

			if (currentPath.Equals(""))
			{
				// The user's Personal folder is used while currentPath is still empty, as on first
				// use.
				currentPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			}

			openFileDialog.InitialDirectory = currentPath;

			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				ShowNewImage(openFileDialog.FileName);
				currentPath = openFileDialog.FileName;
			}

		}

		/// <summary>
		/// Both buttons share this handler; setting DialogResult on a form shown modally closes it
		/// with that result.
		/// </summary>
		private void OnButtonClicked(object sender, System.EventArgs e)
		{
			if (sender == OKButton)
				this.DialogResult = DialogResult.OK;
			else
				this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Returns the extension with its dot, taken from the last '.', e.g. 'scan.v2.png' gives
		/// '.png'. With no dot it logs and returns an empty string.
		/// </summary>
		private string GetExtension(string fileName)
		{
			int pos = fileName.LastIndexOf(".");
			if (pos != -1)
			{
				return fileName.Substring(pos);
			}
			else
			{
				Params.log(DateTime.Now.ToString() + " (PatientDescription.cs) GetExtension() No extension!");
				return "";
			}
		}

		#endregion
		#region overridden windows procedure
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			base.WndProc (ref m);
		}
		
		#endregion

		#region Xml integration

		/// <summary>
		/// Opens an XML file sent as parameter, and converts it if old deprecated style. Else returns null.
		/// </summary>
		/// <param name="xmlFile"></param>
		/// <returns></returns>
		private static ScenarioPersonalia OpenAndConvertXML(string xmlFile)
		{
			// Reads the XML ignoring any embedded schema, so the typed ScenarioPersonalia layout
			// is kept. A missing file or a read error shows a message and returns null, which
			// callers treat as failure.
			ScenarioPersonalia myReadDataSet = new ScenarioPersonalia();

			if (!File.Exists(xmlFile))
			{
				MessageBox.Show(Params.resTranslate("TryLookPersonaliaText") + xmlFile + Params.resTranslate("NLButFileNotFoundText"));
				return null;
			}

			try
			{
				myReadDataSet.ReadXml(xmlFile, XmlReadMode.IgnoreSchema);
			}
			catch (Exception e) // build new file for scenario.
			{
				MessageBox.Show(Params.resTranslate("ErrReadFoundXmlText") + e.Message);
				Params.log(DateTime.Now.ToString() + " (PatientDescription.cs) LoadXml() " + e);
				return null;	
			}

			// Below here, e.g. for old scenario files lacking info.
			DataRow inRow = myReadDataSet.Tables["ScenarioPatient"].Rows[0];
			// Only the first ScenarioPatient row is used. If showatstart can't be read as a
			// string, as when an older file has no value there, the four later-added fields get
			// defaults so later string casts of them succeed.
			try
			{
				string showatstart = (string)inRow["showatstart"];
			}
			catch (Exception) // add new tags
			{
				inRow["showatstart"] = "false";
				inRow["availableatsimulation"] = "false";
				inRow["background"] = "";
				inRow["setting"] = "";
			}

			return myReadDataSet;
		}

		/// <summary>
		/// Reads data from given xml-file to struct (for play, etc).
		/// </summary>
		/// <param name="xmlFile"></param>
		/// <returns>PatientDescriptionStruct if ok, else null.</returns>
		public static PatientDescriptionStruct ReadPatientFromXML(string xmlFile)
		{
			// Builds a struct from the file without touching any form, comparing stored unit
			// strings directly. Years and days leave every age flag false, and the image is given
			// by name only, with an empty full path.
			ScenarioPersonalia inDataSet = OpenAndConvertXML(xmlFile);
			if (inDataSet == null)
			{
				return null;
			}

			PatientDescriptionStruct retStruct = new PatientDescriptionStruct();
			DataRow inRow = inDataSet.Tables["ScenarioPatient"].Rows[0];

			// Personalia.
			retStruct.name = (string)inRow["name"];

			// Weighting how old patient is.
			string ageUnitReadUnit = (string)inRow["ageunit"];
			// For example, an ageunit equal to ageUnitStoredWeeks sets only ageInWeeks.
			retStruct.ageInMonths = (ageUnitReadUnit == PatientDescription.ageUnitStoredMonths);
			retStruct.ageInWeeks = (ageUnitReadUnit == PatientDescription.ageUnitStoredWeeks);
			retStruct.ageInMinutes = (ageUnitReadUnit == PatientDescription.ageUnitStoredMinutes);
			retStruct.ageInHours = (ageUnitReadUnit == PatientDescription.ageUnitStoredHours);

			retStruct.age = (string)inRow["age"];

			string weightUnitReadUnit = (string)inRow["weightunit"];
			retStruct.weightInPounds = (weightUnitReadUnit == PatientDescription.weightUnitStoredLbs);

			retStruct.weight = (string)inRow["weight"];

			string heightUnitReadUnit = (string)inRow["heightunit"];
			retStruct.heightInInches = (heightUnitReadUnit == PatientDescription.heightUnitStoredInch);

			retStruct.height = (string)inRow["height"];		

			// Gender
			string genderReadUnit = (string)inRow["gender"];
			retStruct.isWoman = (genderReadUnit == PatientDescription.genderUnitStoredFemale);

			// Audio and monitor display.
			string strShowWhenPlaying = (string)inRow["showatstart"];
			// Flags are stored as the strings 'true' and 'false'; any other value reads as false.
			retStruct.showAtStart = (strShowWhenPlaying == "true");

			strShowWhenPlaying = (string)inRow["availableatsimulation"];
			retStruct.availableDuringSimulation = (strShowWhenPlaying == "true");

			retStruct.background = (string)inRow["background"];
			retStruct.setting = (string)inRow["setting"];
			retStruct.patientInformation = (string)inRow["description"];

			// Picture.
			retStruct.imageFullPath = string.Empty;
			retStruct.imageName = (string)inRow["picturefile"];
			
			return retStruct;
		}

		/// <summary>
		/// Imports An XML file, converts if old deprecated. OR null if trouble.
		/// </summary>
		/// <param name="xmlFile">Full XML file name</param>
		/// <returns></returns>
		public PatientDescriptionStruct LoadXml(string xmlFile)
		{
			// Replaces the dataset with the one read from the file and copies each field into the
			// controls. On failure null is returned and the controls keep their previous values.
			myDataSet.Dispose();
			myDataSet = PatientDescription.OpenAndConvertXML(xmlFile);
			if (myDataSet == null)
			{
				return null;
			}
			
			DataRow inRow = myDataSet.Tables["ScenarioPatient"].Rows[0];

			// Personalia.
			nameField.Text = (string)inRow["name"];

			// Weighting how old patient is.
			ageField.Text = (string)inRow["age"];
			
			// Weighting unit.
			if ((string)inRow["ageunit"] == ageUnitStoredMonths)
			{
				// Setting Text on a drop-down-list combo box selects the item with the same text,
				// so each stored age unit becomes its presented item; an unrecognised unit selects
				// Years.
				ageUnitComboBox.Text = ageUnitPresentedMonths;
			}
			else if ((string)inRow["ageunit"] == ageUnitStoredWeeks)
			{
				ageUnitComboBox.Text = ageUnitPresentedWeeks;
			}
			else if ((string)inRow["ageunit"] == ageUnitStoredMinutes)
			{
				ageUnitComboBox.Text = ageUnitPresentedMinutes;
			}
			else if ((string)inRow["ageunit"] == ageUnitStoredHours)
			{
				ageUnitComboBox.Text = ageUnitPresentedHours;
			}
			else if ((string)inRow["ageunit"] == ageUnitStoredDays)
			{
				ageUnitComboBox.Text = ageUnitStoredDays;
			}
			else
			{
				ageUnitComboBox.Text = ageUnitPresentedYears;
			}

			// Weight and height are read and written through the placeholder text boxes.
			weightField_dummy.Text = (string)inRow["weight"];
			if ((string)inRow["weightunit"] == weightUnitStoredLbs)
			{
				weightUnitComboBox.Text = weightUnitPresentedLbs;
			}
			else if ((string) inRow["weightunit"] == weightUnitStoredKg)
			{
				weightUnitComboBox.Text = weightUnitPresentedKg;
			}
			else if ((string) inRow["weightunit"] == weightUnitStoredGrams)
			{
				weightUnitComboBox.Text = weightUnitPresentedGrams;
			}

			heightField_dummy.Text = (string)inRow["height"];
			// Any height unit other than centimetres shows as inches, and any gender other than
			// female shows as male.
			heightUnitComboBox.Text = (string)inRow["heightunit"] == heightUnitStoredCm ? heightUnitPresentedCm : heightUnitPresentedInch;

			// Gender
			genderComboBox.Text = (string)inRow["gender"] == genderUnitStoredFemale ? genderUnitPresentedFemale : genderUnitPresentedMale;

			backgroundTextBox.Text = (string)inRow["background"];
			settingTextBox.Text = (string)inRow["setting"];
			patientInformationTextBox.Text = (string)inRow["description"];
			showAtStartCheckBox.Checked = ((string)inRow["showatstart"] == "true");
			availableDuringSimulationCheckBox.Checked = ((string)inRow["availableatsimulation"] == "true");

			// Picture.
			if (patientPictureBox.Image != null)
			{			
				// The current image is released before SetNewImage so a temp file it came from can
				// be overwritten.
				patientPictureBox.Image.Dispose();
				patientPictureBox.Image = null;
			}
			// picturefile holds the bare file name written by StoreXml, passed here as the copy
			// source.
			SetNewImage((string)inRow["picturefile"]);

			// The returned struct reflects the controls after loading, not the raw row.
			return GenerateReturn();
			
		}

		/// <summary>
		/// Exports an XML-file.
		/// </summary>
		/// <returns>the contents of the XML file</returns>
		public PatientDescriptionStruct StoreXml()
		{
			// copy image to temp location, to not compete a name but rather provide new name for use on reload in same play
			// (= if player changes something in same place). Also used if image loaded turns out to often.
			SetNewImage(tmpLoadedPatientImageFile);

			// Fresh storing.
			DataTable inTable = myDataSet.Tables["ScenarioPatient"];
			// The table is emptied so it holds only the row built from the controls below.
			inTable.Clear();
			
			if (inTable == null)
			{
				return null;
			}

			DataRow inRow = inTable.NewRow();

			// Personalia.
			inRow["name"] = nameField.Text;

			// Weighting how old patient is.
			inRow["age"] = ageField.Text;

			// Weighting unit.
			if (ageUnitComboBox.Text == ageUnitPresentedMonths)
			{
				// Age units are matched against the combo text; any text not matched above stores
				// Years.
				inRow["ageunit"] = ageUnitStoredMonths;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredWeeks)
			{
				inRow["ageunit"] = ageUnitStoredWeeks;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredMinutes)
			{
				inRow["ageunit"] = ageUnitStoredMinutes;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredHours)
			{
				inRow["ageunit"] = ageUnitStoredHours;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredDays)
			{
				inRow["ageunit"] = ageUnitStoredDays;
			}
			else
			{
				inRow["ageunit"] = ageUnitStoredYears;
			}

			inRow["weight"] = weightField_dummy.Text;

			// The presented weight unit is translated to its stored string; each check is
			// independent.
			if (weightUnitComboBox.Text == weightUnitPresentedKg)
			{
				inRow["weightunit"] = weightUnitStoredKg;
			}
			if (weightUnitComboBox.Text == weightUnitPresentedLbs)
			{
				inRow["weightunit"] = weightUnitStoredLbs;
			}
			if (weightUnitComboBox.Text == weightUnitPresentedGrams)
			{
				inRow["weightunit"] = weightUnitStoredGrams;
			}

			inRow["height"] = heightField_dummy.Text;
			// Only the centimetre text stores cm and anything else stores inch; gender likewise
			// stores female for anything but the male text.
			inRow["heightunit"] = (heightUnitComboBox.Text == heightUnitPresentedCm) ? heightUnitStoredCm : heightUnitStoredInch;

			// Gender
			inRow["gender"] = (genderComboBox.Text == genderUnitPresentedMale) ? genderUnitStoredMale : genderUnitStoredFemale;

			// Image.
			inRow["picturefile"] = StripFileNameFromTmpName(StripFileName(fullpath));

			// Optional descriptions.
			inRow["background"] = backgroundTextBox.Text;
			inRow["setting"] = settingTextBox.Text;
			inRow["description"] = patientInformationTextBox.Text;

			// Audio and monitor display.
			if (showAtStartCheckBox.Checked)
			{
				inRow["showatstart"] = "true";
			}
			else
			{
				inRow["showatstart"] = "false";
			}

			if (availableDuringSimulationCheckBox.Checked)
			{
				inRow["availableatsimulation"] = "true";
			}
			else
			{
				inRow["availableatsimulation"] = "false";
			}
      
			string newPersonaliaFile;
			// The personalia file is named like the image: '<temp number>_' plus
			// Params.SCENARIO_PERSONALIA_FILE the first time, then the recorded name, so later
			// saves overwrite the same file.
			if (Params.loadedPatientDescrFile.Equals(""))
			{
				if (Params.loadedTempNumber.Equals("")) // new scenario
				{
					newPersonaliaFile = Params.GetTempNumber() + "_" + Params.SCENARIO_PERSONALIA_FILE;
				}
				else
				{
					newPersonaliaFile = Params.loadedTempNumber + "_" + Params.SCENARIO_PERSONALIA_FILE;
				}
			}
			else
			{
				newPersonaliaFile = Params.loadedPatientDescrFile;
			}

			try
			{
				inTable.Rows.Add(inRow);

				// An existing file is overwritten through WriteXml with the path. A new file is
				// created explicitly and written as UTF-16 through an XmlTextWriter, whose
				// disposal also closes the stream. Both include the schema.
				if (File.Exists(Params.GetTempURL() + newPersonaliaFile))
				{
					myDataSet.WriteXml(Params.GetTempURL() + newPersonaliaFile, XmlWriteMode.WriteSchema);
					Params.loadedPatientDescrFile = newPersonaliaFile;
				}
				else
				{
					FileStream stream = new FileStream(Params.GetTempURL() + newPersonaliaFile, FileMode.Create);
					using (XmlTextWriter xmlwriter = new XmlTextWriter(stream, Encoding.Unicode))
					{
						myDataSet.WriteXml(xmlwriter, XmlWriteMode.WriteSchema);
					}
					Params.loadedPatientDescrFile = newPersonaliaFile;
				}
			}
			catch (Exception e)
			{
				// A write error is only shown to the user; the struct is still built from the
				// controls and returned.
				MessageBox.Show(Params.resTranslate("ErrWriteXmlText") + e.Message);
			}
			return GenerateReturn();
		}

		/// <summary>
		/// Builds a snapshot of the controls as a struct, shared by LoadXml and StoreXml. Age flags
		/// are all cleared first and at most one is set, so Years and Days leave all four false.
		/// imageName keeps the temp prefix, unlike the picturefile stored in the XML.
		/// </summary>
		private PatientDescriptionStruct GenerateReturn()
		{
			PatientDescriptionStruct retStruct = new PatientDescriptionStruct();
			retStruct.name = nameField.Text;
			retStruct.age = ageField.Text;
			retStruct.ageInMonths = false;
			retStruct.ageInWeeks = false;
			retStruct.ageInHours = false;
			retStruct.ageInMinutes = false;
			if (ageUnitComboBox.Text == ageUnitPresentedMonths)
			{
				retStruct.ageInMonths = true;
			}
			else if (ageUnitComboBox.Text == ageUnitPresentedMinutes)
			{
				retStruct.ageInMinutes = true;
			}
			else if (ageUnitComboBox.Text == ageUnitPresentedHours)
			{
				retStruct.ageInHours = true;
			}
			else if (ageUnitComboBox.Text == ageUnitStoredWeeks)
			{
				retStruct.ageInWeeks = true;
			}

			retStruct.weight = weightField_dummy.Text;
			// Only pounds (index 1) sets weightInPounds; kg and grams leave it false.
			retStruct.weightInPounds = (weightUnitComboBox.SelectedIndex == 1) ? true : false;
			retStruct.height = heightField_dummy.Text;
			// Any index other than 0, that is inches, sets heightInInches.
			retStruct.heightInInches = (heightUnitComboBox.SelectedIndex == 0) ? false : true;
			retStruct.isWoman = (genderComboBox.Text == genderUnitPresentedFemale);

			retStruct.imageFullPath = fullpath;
			retStruct.imageName = StripFileName(fullpath);
			retStruct.background=backgroundTextBox.Text;
			retStruct.setting=settingTextBox.Text;
			retStruct.patientInformation = patientInformationTextBox.Text;
			retStruct.showAtStart=showAtStartCheckBox.Checked;
			retStruct.availableDuringSimulation=availableDuringSimulationCheckBox.Checked;
			return retStruct;
		}
		#endregion

		#region Translation
		/// <summary>
		/// Replaces the designer placeholder texts with translations and fills the unit combos by
		/// runtime mode. SimBaby gets Weeks, Months and Years; SimNewB gets Minutes through Months,
		/// the length label variant and grams; SimMom offers only Female; other modes get Years
		/// only. The presented-unit statics are reassigned on each construction, while items go
		/// into this instance's combos only.
		/// </summary>
		private void TranslateGUIStrings()
		{
			chooseImageButton.Text = Params.resTranslate("ChooseImageText");
			nameLabel.Text = Params.resTranslate("labelNameText");
			ageLabel.Text = Params.resTranslate("labelAgeText");
			weightLabel.Text = Params.resTranslate("labelWeightText");
			genderLabel.Text = Params.resTranslate("labelGenderText");
			backgroundLabel.Text = Params.resTranslate("labelBackgroundText");
			OKButton.Text = Params.resTranslate("labelOkText");
			CancelButton.Text = Params.resTranslate("labelCancelText");
			if (!RuntimeModeController.IsSimNewBMode())
			{
				heightLabel.Text = Params.resTranslate("labelHeightText");
			}
			else
			{
				heightLabel.Text = Params.resTranslate("labelHeightText_length");
			}
			settingLabel.Text = Params.resTranslate("labelSettingText");
			patientInformationLabel.Text = Params.resTranslate("labelPatientInfoText");
			showAtStartCheckBox.Text = Params.resTranslate("ShowInfoMonText");
			availableDuringSimulationCheckBox.Text = Params.resTranslate("MakeInfoAvailSimText");
			this.Text = Params.resTranslate("PatientDescriptionText");

			ageUnitPresentedMinutes = Params.resTranslate("MinutesText");
			ageUnitPresentedHours = Params.resTranslate("HoursText");
			ageUnitPresentedWeeks = Params.resTranslate("WeeksText");
			ageUnitPresentedMonths = Params.resTranslate("MonthsText");
			ageUnitPresentedYears = Params.resTranslate("YearsText");
			ageUnitPresentedDays = Params.resTranslate("DaysText");

			if (RuntimeModeController.IsSimBabyMode())
			{
				ageUnitComboBox.Items.AddRange(new object[] { ageUnitPresentedWeeks,
																													ageUnitPresentedMonths,
																													ageUnitPresentedYears
																												});
			}
			else if (RuntimeModeController.IsSimNewBMode())
			{
				ageUnitComboBox.Items.AddRange(new object[] { ageUnitPresentedMinutes,
																											ageUnitPresentedHours,
																											ageUnitPresentedDays,
																											ageUnitPresentedWeeks,
																											ageUnitPresentedMonths
																										});
			}	
			else
			{			
				ageUnitComboBox.Items.AddRange(new object[] { ageUnitPresentedYears
																											});
			}

			heightUnitPresentedCm = Params.resTranslate("cmText");
			heightUnitPresentedInch = Params.resTranslate("inchText");
			this.heightUnitComboBox.Items.AddRange(new object[] { heightUnitPresentedCm,
																													heightUnitPresentedInch});

			weightUnitPresentedKg = Params.resTranslate("kgText");
			weightUnitPresentedLbs = Params.resTranslate("lbsText");
			weightUnitPresentedGrams = Params.resTranslate("gramsText");

			if (RuntimeModeController.IsSimNewBMode())
			{
				weightUnitComboBox.Items.AddRange(new object[] { weightUnitPresentedKg,
																												weightUnitPresentedLbs,
																												weightUnitPresentedGrams});
			}	
			else
			{ 
				weightUnitComboBox.Items.AddRange(new object[] { weightUnitPresentedKg,
																												weightUnitPresentedLbs});
			}

			genderUnitPresentedMale = Params.resTranslate("MaleText");
			genderUnitPresentedFemale = Params.resTranslate("FemaleText");

			if (RuntimeModeController.IsSimMomMode())
			{
				this.genderComboBox.Items.AddRange(new object[] { genderUnitPresentedFemale});
			}
			else
			{
				this.genderComboBox.Items.AddRange(new object[] { genderUnitPresentedMale,
																													genderUnitPresentedFemale});
			}
		}

		#endregion

		/// <summary>
		/// Leaving a text field passes its text and this form to extraUtil.isAscii; the result is
		/// not used.
		/// </summary>
		private void backgroundTextBox_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(this.backgroundTextBox.Text, this, true);
		}

		private void settingTextBox_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(this.settingTextBox.Text, this, true);
		}

		private void patientInformationTextBox_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(patientInformationTextBox.Text, this, true);
		}

		private void nameField_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(nameField.Text, this, true);
		}

		/// <summary>
		/// The same call runs for the placeholder boxes, through which weight and height are typed;
		/// the age placeholder itself stays hidden.
		/// </summary>
		private void ageField_dummy_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(this.ageField_dummy.Text, this, true);
		}
 
		private void weightField_dummy_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(this.weightField_dummy.Text, this, true);
		}

		private void heightField_dummy_Leave(object sender, System.EventArgs e)
		{
			ValdaVo.extraUtil.isAscii(this.heightField_dummy.Text, this, true);
		}
	}
}
