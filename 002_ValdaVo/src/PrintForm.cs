/*
 * Runs a dialog that lets the user choose how a ScenarioPrintDocument is laid out (fit to one
 * page, fit to paper width, or as displayed in the editor) and whether the attached comment
 * document is printed. Changes to the radio buttons and the checkbox refresh a description and a
 * settings summary. Preview and Print first copy the choices into the document through
 * setChosenPrintFormat. They then set margins for the chosen mode before passing control to the
 * document's preview or print dialog. The as-displayed mode uses zero margins and disables page
 * setup, while the other modes use the document's StoredMargins.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for PrintForm.
	/// </summary>
	public class PrintForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox printCommentCheckBox;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button PageSettingsButton;
		private System.Windows.Forms.Label printDescriptionLabel;
		private System.Windows.Forms.RadioButton fitToOnepagePrintButton;
		private System.Windows.Forms.RadioButton WYSIWYGPrintButton;
		private System.Windows.Forms.RadioButton fitToPaperWidthPrintButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label currentSettingsLabel;
		private System.Windows.Forms.Button PreviewButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button printButton;
		/// <summary>
		/// The document being configured; it receives the comment document in the constructor and
		/// all layout flags before each preview or print.
		/// </summary>
		private ScenarioPrintDocument docToPrint;

		public PrintForm(ScenarioPrintDocument _doc, CommentPrintDocument _commentDoc)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			docToPrint = _doc;
			// Attaches the comment document so it can be printed together with the scenario when
			// PrintComment is set.
			docToPrint.CommentDoc = _commentDoc;
			// Brings the page-setup button, the margin flag and the description in line with the
			// designer default, in which the as-displayed option is checked.
			OnCheckChanged(null, null);
			// Fires OnCommentCheckChanged; the summary stays empty while the as-displayed option
			// is selected.
			printCommentCheckBox.Checked = true;
			// Replaces the bracketed designer captions with resTranslate lookups.
			TranslateGUIstrings();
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
			this.cancelButton = new System.Windows.Forms.Button();
			this.printButton = new System.Windows.Forms.Button();
			this.PreviewButton = new System.Windows.Forms.Button();
			this.fitToOnepagePrintButton = new System.Windows.Forms.RadioButton();
			this.fitToPaperWidthPrintButton = new System.Windows.Forms.RadioButton();
			this.printCommentCheckBox = new System.Windows.Forms.CheckBox();
			this.WYSIWYGPrintButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.PageSettingsButton = new System.Windows.Forms.Button();
			this.printDescriptionLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.currentSettingsLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.Location = new System.Drawing.Point(372, 224);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 24);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "<Cancel>";
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.SystemColors.Control;
			this.printButton.Location = new System.Drawing.Point(300, 224);
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size(64, 24);
			this.printButton.TabIndex = 1;
			this.printButton.Text = "<Print>...";
			this.printButton.Click += new System.EventHandler(this.OnPrintClick);
			// 
			// PreviewButton
			// 
			this.PreviewButton.BackColor = System.Drawing.SystemColors.Control;
			this.PreviewButton.Location = new System.Drawing.Point(108, 224);
			this.PreviewButton.Name = "PreviewButton";
			this.PreviewButton.Size = new System.Drawing.Size(80, 24);
			this.PreviewButton.TabIndex = 2;
			this.PreviewButton.Text = "<Preview>...";
			this.PreviewButton.Click += new System.EventHandler(this.OnPreviewClick);
			// 
			// fitToOnepagePrintButton
			// 
			this.fitToOnepagePrintButton.Location = new System.Drawing.Point(16, 20);
			this.fitToOnepagePrintButton.Name = "fitToOnepagePrintButton";
			this.fitToOnepagePrintButton.Size = new System.Drawing.Size(184, 24);
			this.fitToOnepagePrintButton.TabIndex = 3;
			this.fitToOnepagePrintButton.Text = "<Fit to one page>";
			this.fitToOnepagePrintButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// fitToPaperWidthPrintButton
			// 
			this.fitToPaperWidthPrintButton.Location = new System.Drawing.Point(16, 52);
			this.fitToPaperWidthPrintButton.Name = "fitToPaperWidthPrintButton";
			this.fitToPaperWidthPrintButton.Size = new System.Drawing.Size(184, 24);
			this.fitToPaperWidthPrintButton.TabIndex = 4;
			this.fitToPaperWidthPrintButton.Text = "<Fit to paper width>";
			this.fitToPaperWidthPrintButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// printCommentCheckBox
			// 
			this.printCommentCheckBox.Location = new System.Drawing.Point(16, 172);
			this.printCommentCheckBox.Name = "printCommentCheckBox";
			this.printCommentCheckBox.Size = new System.Drawing.Size(184, 24);
			this.printCommentCheckBox.TabIndex = 5;
			this.printCommentCheckBox.Text = "<Print comment>";
			this.printCommentCheckBox.CheckedChanged += new System.EventHandler(this.OnCommentCheckChanged);
			// 
			// WYSIWYGPrintButton
			// 
			this.WYSIWYGPrintButton.Checked = true;
			this.WYSIWYGPrintButton.Location = new System.Drawing.Point(16, 84);
			this.WYSIWYGPrintButton.Name = "WYSIWYGPrintButton";
			this.WYSIWYGPrintButton.Size = new System.Drawing.Size(184, 24);
			this.WYSIWYGPrintButton.TabIndex = 6;
			this.WYSIWYGPrintButton.TabStop = true;
			this.WYSIWYGPrintButton.Text = "<Print as displayed in editor>";
			this.WYSIWYGPrintButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, -8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 32);
			this.label1.TabIndex = 7;
			this.label1.Text = "<Choose Print Format :>";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Visible = false;
			// 
			// PageSettingsButton
			// 
			this.PageSettingsButton.BackColor = System.Drawing.SystemColors.Control;
			this.PageSettingsButton.Enabled = false;
			this.PageSettingsButton.Location = new System.Drawing.Point(8, 224);
			this.PageSettingsButton.Name = "PageSettingsButton";
			this.PageSettingsButton.Size = new System.Drawing.Size(92, 24);
			this.PageSettingsButton.TabIndex = 8;
			this.PageSettingsButton.Text = "<Page Setup>...";
			this.PageSettingsButton.Click += new System.EventHandler(this.OnPageSetupClick);
			// 
			// printDescriptionLabel
			// 
			this.printDescriptionLabel.BackColor = System.Drawing.Color.White;
			this.printDescriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.printDescriptionLabel.Location = new System.Drawing.Point(232, 80);
			this.printDescriptionLabel.Name = "printDescriptionLabel";
			this.printDescriptionLabel.Size = new System.Drawing.Size(204, 116);
			this.printDescriptionLabel.TabIndex = 9;
			this.printDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.currentSettingsLabel});
			this.groupBox1.Location = new System.Drawing.Point(232, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(204, 64);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "<Current settings>";
			// 
			// currentSettingsLabel
			// 
			this.currentSettingsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentSettingsLabel.Location = new System.Drawing.Point(3, 16);
			this.currentSettingsLabel.Name = "currentSettingsLabel";
			this.currentSettingsLabel.Size = new System.Drawing.Size(198, 45);
			this.currentSettingsLabel.TabIndex = 0;
			// 
			// PrintForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(442, 256);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																 this.groupBox1,
																																 this.printDescriptionLabel,
																																 this.PageSettingsButton,
																																 this.label1,
																																 this.WYSIWYGPrintButton,
																																 this.printCommentCheckBox,
																																 this.fitToPaperWidthPrintButton,
																																 this.fitToOnepagePrintButton,
																																 this.PreviewButton,
																																 this.printButton,
																																 this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PrintForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Print>";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reads how many printers PrinterSettings reports as installed.
		/// </summary>
		public int getNumOfPrintersInstalled()
		{
			return PrinterSettings.InstalledPrinters.Count;
		}

		/// <summary>
		/// Copies the dialog's choices into the document; both the preview and the print handler
		/// call this first, so the document uses the current choices.
		/// </summary>
		private void setChosenPrintFormat()
		{ 
			docToPrint.FitToOnePage = fitToOnepagePrintButton.Checked;
			docToPrint.FitToWidth = fitToPaperWidthPrintButton.Checked;
			docToPrint.CustomScaling = WYSIWYGPrintButton.Checked;
			docToPrint.PrintComment = printCommentCheckBox.Checked;
		}

		private void OnPreviewClick(object sender, System.EventArgs e)
		{
			setChosenPrintFormat();

			if( WYSIWYGPrintButton.Checked == true )
			{
				//If printer does not support margins of 0,0,0,0
				//exceptions might be thrown by the GDI+ routines
				//when printing.
				Margins mar = new Margins(0,0,0,0);
				// The zero margins stay set after the preview; only paper size and orientation are
				// restored below.
				docToPrint.DefaultPageSettings.Margins = mar;
				// Saves the user's paper size and orientation so the preview can switch to the
				// as-displayed format and restore them afterwards.
				PaperSize ps = docToPrint.DefaultPageSettings.PaperSize;
				bool landscape = docToPrint.DefaultPageSettings.Landscape;

				// Selects the printer paper size whose Kind matches PaperKind_WYSIWYG; if several
				// match, the last one wins, and if none matches, the current size is kept.
				foreach (PaperSize p in docToPrint.DefaultPageSettings.PrinterSettings.PaperSizes)
				{
					if (p.Kind == docToPrint.PaperKind_WYSIWYG)
					{
						docToPrint.DefaultPageSettings.PaperSize = p;
					}
				}
				docToPrint.DefaultPageSettings.Landscape = docToPrint.Landscape_WYSIWYG;
				docToPrint.ShowPreview(this);
				// Restores the saved orientation and paper size once ShowPreview returns.
				docToPrint.DefaultPageSettings.Landscape = landscape;
				docToPrint.DefaultPageSettings.PaperSize = ps;
			}
			else
			{
				// The fitted modes preview with the margins held in StoredMargins.
				docToPrint.DefaultPageSettings.Margins = docToPrint.StoredMargins;
				docToPrint.ShowPreview(this);
			}
		}

		private void OnPrintClick(object sender, System.EventArgs e)
		{
			setChosenPrintFormat();

			if( WYSIWYGPrintButton.Checked == true)
			{
				//If printer does not support margins of 0,0,0,0
				//exceptions might be thrown by the GDI+ routines
				//when printing.
				Margins mar = new Margins(0,0,0,0);
				docToPrint.DefaultPageSettings.Margins = mar;
				// The second argument tells ShowPrintDialog whether the as-displayed mode is
				// active; a true result sets DialogResult to OK, which closes this form when it is
				// shown modally.
				if (docToPrint.ShowPrintDialog(this,true) == true)
				{
					DialogResult = DialogResult.OK;
				}
			}
			else
			{
				docToPrint.DefaultPageSettings.Margins = docToPrint.StoredMargins;
				if (docToPrint.ShowPrintDialog(this,false) == true) 
				{
					DialogResult = DialogResult.OK;
				}
			}
		}

		private void OnCancelClick(object sender, System.EventArgs e)
		{
			// Closes the form when it is shown modally and reports Cancel to the caller.
			DialogResult = DialogResult.Cancel;
		}

		private void OnPageSetupClick(object sender, System.EventArgs e)
		{
			// Sets margins for the current mode before ShowPageSettings, then refreshes the
			// summary so new paper or orientation choices appear.
			if( WYSIWYGPrintButton.Checked == true)
			{
				//If printer does not support margins of 0,0,0,0
				//exceptions might be thrown by the GDI+ routines
				//when printing.
				docToPrint.DefaultPageSettings.Margins = new Margins(0,0,0,0);
			}
			else
			{
				docToPrint.DefaultPageSettings.Margins = docToPrint.StoredMargins;
			}
			docToPrint.ShowPageSettings(this);
			displayCurrentSettings();
		}

		private void displayCurrentSettings()
		{
			// The as-displayed mode uses its own paper format, so no summary is shown and the
			// label stays empty as OnCheckChanged left it.
			if( WYSIWYGPrintButton.Checked == true)
			{
				return;
			}
			
			PageSettings settings = docToPrint.DefaultPageSettings;
			// Builds three lines: paper kind, orientation, and the comment checkbox's own caption
			// followed by yes or no.
			currentSettingsLabel.Text = Params.resTranslate("PaperSize") + ":  " + settings.PaperSize.Kind + "\r\n" +
				Params.resTranslate("PaperOrientation") + ":  " + 
				((settings.Landscape == true) ? Params.resTranslate("PaperOrientation_Landscape") : Params.resTranslate("PaperOrientation_Portrait")) + "\r\n" +
				printCommentCheckBox.Text + ":  " + 
				((printCommentCheckBox.Checked == true) ? Params.resTranslate("yesText") : Params.resTranslate("noText")) + "\r\n";

		}

		/// <summary>
		/// Also called from the constructor with null arguments; it reads only control state and
		/// never its parameters.
		/// </summary>
		private void OnCheckChanged(object sender, System.EventArgs e)
		{
			// Page setup and custom margins apply only to the two fitted modes.
			PageSettingsButton.Enabled = !WYSIWYGPrintButton.Checked;
			docToPrint.AllowCustomMargins = !WYSIWYGPrintButton.Checked;

			string description = "";

			string text="";
			// The {0} slot of each description receives a text chosen by the current runtime mode.
			if (RuntimeModeController.IsScenarioMode())
			{ 
				text = Params.resTranslate("scenarioText"); 
			}
			else
			{ 
				text= Params.resTranslate("handlerText"); 
			}

			if( WYSIWYGPrintButton.Checked == true)
			{
				// Cleared here because displayCurrentSettings returns early in this mode.
				currentSettingsLabel.Text = "";
				description = string.Format(Params.resTranslate("WYSIWGPrintDescriptionText"), text);
			}
			else 
			{
				if (fitToPaperWidthPrintButton.Checked == true)
				{
					description = string.Format(Params.resTranslate("fitToPaperWidthPrintDescriptionText"), text);
				}
				else 
				{
					if (fitToOnepagePrintButton.Checked == true)
					{
						description = string.Format(Params.resTranslate("fitToOnePagePrintDescriptionText"), text);
					}
				}
			}
			// Stays empty if no layout option is checked.
			printDescriptionLabel.Text = description; 
			displayCurrentSettings();
		}

		private void OnCommentCheckChanged(object sender, System.EventArgs e)
		{
			displayCurrentSettings();
		}

		/// <summary>
		/// Runs after InitializeComponent and overwrites the bracketed designer captions; the Page
		/// Setup, Preview and Print labels get "..." appended.
		/// </summary>
		private void TranslateGUIstrings()
		{
      this.Text						      = Params.resTranslate("menuItemPrint");
      fitToOnepagePrintButton.Text= Params.resTranslate("fitToOnePage");
      fitToPaperWidthPrintButton.Text=Params.resTranslate("fitToPaperWith");
      WYSIWYGPrintButton.Text     = Params.resTranslate("PrintAsDisplayed");
      printCommentCheckBox.Text   = Params.resTranslate("PrintComments");
      groupBox1.Text              = Params.resTranslate("CurrentSettings");
      PageSettingsButton.Text     = Params.resTranslate("menuItemPageSetup")+"...";
      PreviewButton.Text          = Params.resTranslate("Preview")+"...";
      printButton.Text            = Params.resTranslate("menuItemPrint")+"...";
      cancelButton.Text           = Params.resTranslate("labelCancelText");
		}
	
	} // PrintForm
} // ValdaVo namespace
