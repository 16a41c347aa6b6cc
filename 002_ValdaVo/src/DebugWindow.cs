using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using OpenSaveLib;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for DebugWindow.
	/// </summary>
	public class debugWin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox debugInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		//-------------------------------------------------------------------------
		public void append( string s )
		{
			// Appends the text exactly as given, with no separator or newline, so callers must
			// supply their own line breaks. Each call rewrites the whole Text.
			debugInfo.Text = debugInfo.Text + s;
		}

		//-------------------------------------------------------------------------
		public debugWin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The InitializeComponent() call is required for Windows Forms designer support.
		}

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.debugInfo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// debugInfo
			// 
			this.debugInfo.Location = new System.Drawing.Point(8, 8);
			this.debugInfo.Multiline = true;
			this.debugInfo.Name = "debugInfo";
			this.debugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.debugInfo.Size = new System.Drawing.Size(576, 360);
			this.debugInfo.TabIndex = 0;
			this.debugInfo.Text = "";
			// 
			// DebugWin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 382);
			this.Controls.Add(this.debugInfo);
			this.Name = "debugWin";
			this.Text = "debugWin";
			this.ResumeLayout(false);

		}
	}




	//---------------------------------------------------------------------
	/// <summary>
	/// The confirmForm is a form thatwith 2 buttons in which the user
	/// might be confirmig a certain action (OK or Cancel).
	/// </summary>
	public class confirmForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.Container components;
		private Label message;
		/// <summary>
		/// button1 captions the OK button and button2 the Cancel button; their DialogResults stay
		/// OK and Cancel whatever the captions say.
		/// </summary>
		public confirmForm( Color parentsColor, string title, string _message, string button1, string button2 )
		{
			InitializeComponent();
			// Set after InitializeComponent so the parent's colour replaces the designer's fixed
			// background.
			BackColor = parentsColor;

			this.Text = title;
			message.Text = _message;
			OKButton.Text = button1;
			cancelButton.Text = button2;
			// Cancel starts with focus, although OK comes first in tab order.
			cancelButton.Select();//HIGHLIGHTS THE BUTTON
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.message = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(144, 104);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(64, 23);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "<OK>";
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(216, 104);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "<Cancel>";
			// 
			// message
			// 
			this.message.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.message.Location = new System.Drawing.Point(16, 8);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(264, 88);
			this.message.TabIndex = 2;
			this.message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// confirmForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 134);
			this.Controls.Add(this.message);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "confirmRemoveForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Confirm>";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
	}
}
