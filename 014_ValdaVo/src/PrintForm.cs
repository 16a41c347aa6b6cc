/*
 * Runs a dialog that chooses how a ScenarioPrintDocument is laid out (fit to one page, fit to
 * paper width, or as shown in the editor) and whether comments are printed, then previews, sets up
 * pages or prints it. setChosenPrintFormat copies the choices into the document's flags just
 * before a preview or print. As-displayed mode uses zero margins and disables page setup. The
 * other modes restore the document's StoredMargins. OnCheckChanged keeps the description, the page
 * setup button and the settings summary in step with the chosen mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ValdaVo
{
	/// <summary>
	/// Dialog for choosing the print format and printing or previewing a document.
	/// </summary>
	public class PrintForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox printCommentCheckBox;
		private System.Windows.Forms.Label label1;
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
		private ScenarioPrintDocument docToPrint;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor for PrintForm.
		/// </summary>
		/// <param name="_doc">The ScenarioPrintDocument to print</param>
		/// <param name="_commentDoc">The CommentPrintDocument with comments to print (optional)</param>
		public PrintForm(ScenarioPrintDocument _doc, CommentPrintDocument _commentDoc)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// docToPrint must be assigned before OnCheckChanged runs, because that method writes
			// AllowCustomMargins on it.
			docToPrint=_doc;

			docToPrint.CommentDoc=_commentDoc;
			// The designer checks the as-displayed button before its handler is attached, so the
			// labels are filled here by an explicit call.
			OnCheckChanged(null,null);
			// Turning the checkbox on raises OnCommentCheckChanged, which refreshes the settings
			// summary.
			printCommentCheckBox.Checked=true;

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
		/// <summary>
		/// Returns the number of printers installed on the system.
		/// </summary>
		public int getNumOfPrintersInstalled()
		{
			// Returns 0 when no printer is installed.
			return System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
		
		}

		/// <summary>
		/// Sets the layout option flags for the print document
		/// </summary>
		private void setChosenPrintFormat(){

			// The three mode buttons share the form as their container, so exactly one of these
			// three flags is set.
			docToPrint.FitToOnePage=fitToOnepagePrintButton.Checked;
			docToPrint.FitToWidth=fitToPaperWidthPrintButton.Checked;
			docToPrint.CustomScaling=WYSIWYGPrintButton.Checked;
			docToPrint.PrintComment=printCommentCheckBox.Checked;
		}

		/// <summary>
		/// Displays the print preview form.
		/// </summary>
		private void OnPreviewClick(object sender, System.EventArgs e)
		{
			setChosenPrintFormat();
			// As-displayed preview temporarily switches to the paper whose Kind equals
			// PaperKind_WYSIWYG and to the fixed orientation. It then restores the user's paper
			// and orientation for the other modes. If no paper size matches, the current one is
			// kept; if several match, the last one wins.
			if(WYSIWYGPrintButton.Checked){ 

				System.Drawing.Printing.Margins m=new	System.Drawing.Printing.Margins(0,0,0,0);
				docToPrint.DefaultPageSettings.Margins=m;
				System.Drawing.Printing.PaperSize oldPs=docToPrint.DefaultPageSettings.PaperSize;
				bool oldLandscape=docToPrint.DefaultPageSettings.Landscape;
				
				foreach(System.Drawing.Printing.PaperSize ps in docToPrint.DefaultPageSettings.PrinterSettings.PaperSizes){
					if(ps.Kind==docToPrint.PaperKind_WYSIWYG) docToPrint.DefaultPageSettings.PaperSize=ps;		
				}
				docToPrint.DefaultPageSettings.Landscape=docToPrint.Landscape_WYSIWYG;
				docToPrint.ShowPreview(this);
				
				docToPrint.DefaultPageSettings.Landscape=oldLandscape;
				docToPrint.DefaultPageSettings.PaperSize=oldPs;
			}
			else
			{
				// The other modes preview with the margins kept in StoredMargins.
				docToPrint.DefaultPageSettings.Margins=docToPrint.StoredMargins;
				docToPrint.ShowPreview(this);
			}
		}

		/// <summary>
		/// Displays the print dialog, and prints the default document if confirmed.
		/// </summary>
		private void OnPrintClick(object sender, System.EventArgs e)
		{
			setChosenPrintFormat();
			if(WYSIWYGPrintButton.Checked){

				System.Drawing.Printing.Margins m=new	System.Drawing.Printing.Margins(0,0,0,0);
				docToPrint.DefaultPageSettings.Margins=m;
				// The dialog closes with OK only when the print dialog reports success; otherwise
				// it stays open for another try.
				if(docToPrint.ShowPrintDialog(this,true)) DialogResult=DialogResult.OK;
			}
			else
			{
				docToPrint.DefaultPageSettings.Margins=docToPrint.StoredMargins;
				if(docToPrint.ShowPrintDialog(this,false)) DialogResult=DialogResult.OK;
			}
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		private void OnCancelClick(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// Displays the page settings dialog.
		/// </summary>
		private void OnPageSetupClick(object sender, System.EventArgs e) {
			// Margins are prepared the same way as for printing before the page setup dialog is
			// shown. The summary is then rebuilt from the settings that result.
			if(WYSIWYGPrintButton.Checked) docToPrint.DefaultPageSettings.Margins=new System.Drawing.Printing.Margins(0,0,0,0);
			else{
				docToPrint.DefaultPageSettings.Margins=docToPrint.StoredMargins;
			}
			docToPrint.ShowPageSettings(this);
			displayCurrentSettings();

		}

		private void displayCurrentSettings(){
			// In as-displayed mode the summary stays empty, as OnCheckChanged cleared it.
			// Otherwise it lists the paper kind, the orientation and the comment choice, using the
			// checkbox's own text as the caption.
			if(WYSIWYGPrintButton.Checked) return;
			System.Drawing.Printing.PageSettings ps=docToPrint.DefaultPageSettings;
			currentSettingsLabel.Text=Params.resTranslate("PaperSize")+":  "+ps.PaperSize.Kind.ToString()+"\r\n"+
				Params.resTranslate("PaperOrientation")+":  "+(ps.Landscape? Params.resTranslate("PaperOrientation_Landscape") : Params.resTranslate("PaperOrientation_Portrait"))+"\r\n"+
				printCommentCheckBox.Text+":  "+(printCommentCheckBox.Checked? Params.resTranslate("yesText") : Params.resTranslate("noText"))+"\r\n";
		
		}

		/// <summary>
		/// Runs for each radio button whose state changes, so it can run more than once for a
		/// single switch. Each run reads only the current Checked states, so the last run leaves
		/// matching texts.
		/// </summary>
		private void OnCheckChanged(object sender, System.EventArgs e) {
			PageSettingsButton.Enabled=!WYSIWYGPrintButton.Checked;
			docToPrint.AllowCustomMargins=!WYSIWYGPrintButton.Checked;
			string docIdentification="";
			string descriptionString="";
			// The mode-specific word is placed into {0} of the translated description template.
			if(RuntimeModeController.IsScenarioMode()) docIdentification=Params.resTranslate("scenarioText");
			else docIdentification=Params.resTranslate("handlerText");
			
			if(WYSIWYGPrintButton.Checked) {
				currentSettingsLabel.Text="";
				descriptionString=string.Format(Params.resTranslate("WYSIWGPrintDescriptionText"),docIdentification);
			}
			else if(fitToPaperWidthPrintButton.Checked) {
				descriptionString=string.Format(Params.resTranslate("fitToPaperWidthPrintDescriptionText"),docIdentification);
			}
			else if(fitToOnepagePrintButton.Checked) {
				descriptionString=string.Format(Params.resTranslate("fitToOnePagePrintDescriptionText"),docIdentification);
			}

			printDescriptionLabel.Text=descriptionString;
			displayCurrentSettings();

		}

		private void OnCommentCheckChanged(object sender, System.EventArgs e) {
			displayCurrentSettings();
		}

		/// <summary>
		/// Replaces the designer's placeholder texts with translated strings.
		/// </summary>
		private void TranslateGUIstrings() {
			this.Text=Params.resTranslate("menuItemPrint");
			fitToOnepagePrintButton.Text=Params.resTranslate("fitToOnePage");
			fitToPaperWidthPrintButton.Text=Params.resTranslate("fitToPaperWith");
			WYSIWYGPrintButton.Text=Params.resTranslate("PrintAsDisplayed");
			printCommentCheckBox.Text=Params.resTranslate("PrintComments");
			groupBox1.Text=Params.resTranslate("CurrentSettings");
			PageSettingsButton.Text=Params.resTranslate("menuItemPageSetup") +"...";
			PreviewButton.Text=Params.resTranslate("Preview")+"...";
			printButton.Text=Params.resTranslate("menuItemPrint")+"...";
			cancelButton.Text=Params.resTranslate("labelCancelText");
		}


			
	}
}
