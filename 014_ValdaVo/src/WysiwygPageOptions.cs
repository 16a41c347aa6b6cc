/*
 * Page setup dialog offering four paper sizes and portrait or landscape orientation, with a panel
 * that draws the chosen page to scale. Changing the paper or either orientation button invalidates
 * the panel, whose paint handler reads the current selection. SelectedPaperKind maps paper kinds
 * to fixed list positions, which must follow the order in which the constructor adds the sizes. OK
 * and Cancel share one click handler that sets the dialog result from the sender.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using System.Xml.Serialization;

using System.ComponentModel;//temp
using ValdaVo;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for WysiwygPageOptions.
	/// </summary>
	public class WysiwygPageOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel paperPreview;
		private System.Windows.Forms.ComboBox PaperComboBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label paperLabel;
		private System.Windows.Forms.GroupBox orientationGroupBox;
		private System.Windows.Forms.RadioButton portraitButton;
		private System.Windows.Forms.RadioButton landscapeButton;

		/// <summary>
		/// One paper size in centimetres; the combo box shows its name through ToString.
		/// </summary>
		internal struct Paper {
			internal string name;
			internal PaperKind kind;
			internal double width;
			internal double height;

			/// <summary>
			/// Takes height before width.
			/// </summary>
			internal Paper(string _name, PaperKind _kind, double _height, double _width) {
				name = _name;
				kind = _kind;
				height = _height;
				width = _width;
			}

			public override string ToString() {
				return name;
			}
		}

		/// <summary>
		/// The setter's indexes follow the constructor's insertion order; any other kind throws
		/// with a translated message.
		/// </summary>
		public PaperKind SelectedPaperKind {
			get {
				return ((Paper)PaperComboBox.SelectedItem).kind;
			}
			set {
				switch(value) {
					case PaperKind.A4:		PaperComboBox.SelectedIndex = 0; break;
					case PaperKind.A3:	PaperComboBox.SelectedIndex = 1;	break;
					case PaperKind.Letter:	PaperComboBox.SelectedIndex = 2; break;
					case PaperKind.Standard11x17:	PaperComboBox.SelectedIndex = 3;	break;
					default:  throw new Exception(Params.resTranslate("UnsupportedPaperText"));
				}
			}
		}

		public bool Landscape {
			get {
				return landscapeButton.Checked;
			}
			set {
				if (value) landscapeButton.Checked = true;
				else landscapeButton.Checked = false;
			}
		}
		
		private const double INCH = 2.54; // cm 


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public WysiwygPageOptions()
		{
			InitializeComponent();

			// Height then width in centimetres, so A4 is 29.7 by 21.0.
			PaperComboBox.Items.Add(new Paper("A4",PaperKind.A4,29.7,21.0));
			PaperComboBox.Items.Add(new Paper("A3",PaperKind.A3,42.0,29.7));
			PaperComboBox.Items.Add(new Paper("Letter",PaperKind.Letter,27.94,21.59));
			PaperComboBox.Items.Add(new Paper("Standard 11x17",PaperKind.Standard11x17,43.18,27.94));

			// The preview's paint handler unboxes SelectedItem, so an item must be selected before
			// the panel paints.
			PaperComboBox.SelectedIndex = 0;

			TranslateGUIstrings();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Replaces the placeholder texts set in InitializeComponent, so it has to run after it.
		/// </summary>
		private void TranslateGUIstrings() {
			this.Text = Params.resTranslate("menuItemPageSetup");
			paperLabel.Text = Params.resTranslate("PaperSize");
			orientationGroupBox.Text = Params.resTranslate("PaperOrientation");
			portraitButton.Text = Params.resTranslate("PaperOrientation_Portrait");
			landscapeButton.Text = Params.resTranslate("PaperOrientation_Landscape");
			
			OKButton.Text = Params.resTranslate("labelOkText");
			cancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
			this.paperPreview = new System.Windows.Forms.Panel();
			this.PaperComboBox = new System.Windows.Forms.ComboBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.paperLabel = new System.Windows.Forms.Label();
			this.orientationGroupBox = new System.Windows.Forms.GroupBox();
			this.landscapeButton = new System.Windows.Forms.RadioButton();
			this.portraitButton = new System.Windows.Forms.RadioButton();
			this.orientationGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// paperPreview
			// 
			this.paperPreview.Location = new System.Drawing.Point(48, 8);
			this.paperPreview.Name = "paperPreview";
			this.paperPreview.Size = new System.Drawing.Size(144, 152);
			this.paperPreview.TabIndex = 0;
			this.paperPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.paperPreview_Paint);
			// 
			// PaperComboBox
			// 
			this.PaperComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PaperComboBox.Location = new System.Drawing.Point(48, 200);
			this.PaperComboBox.Name = "PaperComboBox";
			this.PaperComboBox.Size = new System.Drawing.Size(144, 21);
			this.PaperComboBox.TabIndex = 1;
			this.PaperComboBox.SelectedIndexChanged += new System.EventHandler(this.portraitButton_CheckedChanged);
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(96, 368);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(64, 23);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "<OK>";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(168, 368);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "<Cancel>";
			this.cancelButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// paperLabel
			// 
			this.paperLabel.Location = new System.Drawing.Point(48, 176);
			this.paperLabel.Name = "paperLabel";
			this.paperLabel.Size = new System.Drawing.Size(144, 24);
			this.paperLabel.TabIndex = 4;
			this.paperLabel.Text = "<Paper size>:";
			this.paperLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// orientationGroupBox
			// 
			this.orientationGroupBox.Controls.Add(this.landscapeButton);
			this.orientationGroupBox.Controls.Add(this.portraitButton);
			this.orientationGroupBox.Location = new System.Drawing.Point(48, 232);
			this.orientationGroupBox.Name = "orientationGroupBox";
			this.orientationGroupBox.Size = new System.Drawing.Size(144, 104);
			this.orientationGroupBox.TabIndex = 5;
			this.orientationGroupBox.TabStop = false;
			this.orientationGroupBox.Text = "<Orientation>";
			// 
			// landscapeButton
			// 
			this.landscapeButton.Location = new System.Drawing.Point(16, 64);
			this.landscapeButton.Name = "landscapeButton";
			this.landscapeButton.Size = new System.Drawing.Size(112, 24);
			this.landscapeButton.TabIndex = 1;
			this.landscapeButton.Text = "<Landscape>";
			this.landscapeButton.CheckedChanged += new System.EventHandler(this.portraitButton_CheckedChanged);
			// 
			// portraitButton
			// 
			this.portraitButton.Checked = true;
			this.portraitButton.Location = new System.Drawing.Point(16, 32);
			this.portraitButton.Name = "portraitButton";
			this.portraitButton.Size = new System.Drawing.Size(112, 24);
			this.portraitButton.TabIndex = 0;
			this.portraitButton.TabStop = true;
			this.portraitButton.Text = "<Portrait>";
			this.portraitButton.CheckedChanged += new System.EventHandler(this.portraitButton_CheckedChanged);
			// 
			// WysiwygPageOptions
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(242, 400);
			this.Controls.Add(this.orientationGroupBox);
			this.Controls.Add(this.paperLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.PaperComboBox);
			this.Controls.Add(this.paperPreview);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WysiwygPageOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Page Setup>";
			this.orientationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Draws every size at one scale, so the tallest paper fills the panel height minus 20
		/// pixels, then swaps sides for landscape and centers the page. Example: a 152-pixel panel
		/// leaves 132 pixels, a factor of about 3.06 from the 43.18 cm maximum, so A4 is about 64
		/// by 91 pixels.
		/// </summary>
		private void paperPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			double w = ((Paper)PaperComboBox.SelectedItem).width;
			double h = ((Paper)PaperComboBox.SelectedItem).height;

			double hmax = 0;
			foreach(Paper paper in PaperComboBox.Items)
				if (paper.height > hmax) hmax = paper.height;

			double hres = paperPreview.ClientRectangle.Height - 20;
			double mag = hres/ h;
			// This reduces to hres / hmax, the same for every paper.
			mag = mag*h/hmax;
			h *= mag;
			w *= mag;
			if (Landscape) {
				double sw = h;
				h = w;
				w = sw;
			}

			int x = (int) (paperPreview.Width - w) / 2;
			int y = (int) (hres - h) / 2;

			Pen p = new Pen(Brushes.Black,1);
			Console.WriteLine ("width = " + w + " height = " + h);

			// A gray copy offset by 5 pixels serves as a shadow under the white page and its
			// outline.
			e.Graphics.FillRectangle(Brushes.Gray,x+5,y+5,(int)w,(int)h);
			e.Graphics.FillRectangle(Brushes.White,x,y,(int)w,(int)h);
			e.Graphics.DrawRectangle(p,x,y,(int)w,(int)h);

			p.Dispose();
		}

		private void portraitButton_CheckedChanged(object sender, System.EventArgs e)
		{
			paperPreview.Invalidate();
		}

		/// <summary>
		/// Both OK and Cancel are wired here; setting DialogResult on a modal form closes it.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			if (sender == OKButton) DialogResult = DialogResult.OK;
			else DialogResult = DialogResult.Cancel;
		}
	}
}
