/*
 * Modal dialog that asks for a grade name and an optional log message. The caller sets and reads
 * both through GradeName and LogText. The OK and Cancel buttons set DialogResult, which closes the
 * form when it was opened with ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for NewGradeScaleStepDialog.
	/// </summary>
	public class NewGradeScaleStepDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.TextBox logTextTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button OKButton;

		/// <summary>
		/// Reads and writes the text box directly, so a value set before showing appears as the
		/// initial entry.
		/// </summary>
		public string GradeName
		{
			get
			{
				return nameTextBox.Text;
			}
			set
			{
				this.nameTextBox.Text = value;
			}
		}

		public string LogText
		{
			get
			{
				return logTextTextBox.Text;
			}
			set
			{
				this.logTextTextBox.Text = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public NewGradeScaleStepDialog()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because it overwrites the bracketed placeholder
			// texts the designer gave the labels and buttons.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.logTextTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(8, 8);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(128, 24);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "<Grade name:>";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(136, 8);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(200, 20);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.Text = "";
			// 
			// logTextTextBox
			// 
			this.logTextTextBox.Location = new System.Drawing.Point(136, 32);
			this.logTextTextBox.Multiline = true;
			this.logTextTextBox.Name = "logTextTextBox";
			this.logTextTextBox.Size = new System.Drawing.Size(200, 80);
			this.logTextTextBox.TabIndex = 3;
			this.logTextTextBox.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 80);
			this.label1.TabIndex = 2;
			this.label1.Text = "<Log message (optional):>";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.Location = new System.Drawing.Point(272, 120);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "<Cancel>";
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(192, 120);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(72, 23);
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "<OK>";
			this.OKButton.Click += new System.EventHandler(this.OnOkClick);
			// 
			// NewGradeScaleStepDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(338, 146);
			this.ControlBox = false;
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.logTextTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.nameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewGradeScaleStepDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void OnOkClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void OnCancelClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void TranslateGUIstrings()
		{
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.cancelButton.Text = Params.resTranslate("labelCancelText");
			this.nameLabel.Text = Params.resTranslate("GradeNameText");
			this.label1.Text = Params.resTranslate("LogMessageText");
		}


	}
}
