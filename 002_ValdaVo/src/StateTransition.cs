/*
 * Shows a small dialog that lists the display titles of the frame icons on a BigPanel, so the user
 * can pick one and confirm with OK or Cancel. The constructor fills the drop-down in the order of
 * the panel's controls. getFrameFromTitle maps a chosen title back to its panel control, using the
 * same GetDisplayTitle comparison. Callers read the public selectFrameBox once the dialog has
 * returned.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for StateTransition.
	/// </summary>
	public class StateTransition : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox selectFrameBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private BigPanel theBigPanel;
		private FrameIconComponent frameName; 


		/// <summary>
		/// Constructor.
		/// Passes the FrameIconComponent fi to form.
		/// </summary>
		/// <param name="fi">Parent FrameIcon</param>
		public StateTransition(FrameIconComponent fi, BigPanel bp)
		{
			frameName = fi;
			theBigPanel = bp;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so the translated texts replace the placeholder
			// texts set by the designer.
			TranslateGUIstrings();
			this.StartPosition = FormStartPosition.CenterParent;

			String theTitleOfTheFrame;
			for (int i=0; i <theBigPanel.Controls.Count; i++)
			{
				FrameIconComponent fic = (FrameIconComponent)theBigPanel.Controls[i];
				theTitleOfTheFrame = fic.GetDisplayTitle();
				selectFrameBox.Items.Add(theTitleOfTheFrame);
			}
			// With an empty panel the list has no entries, and selecting index 0 throws
			// ArgumentOutOfRangeException; this is caught and logged, and the dialog opens with
			// nothing selected.
			try 
			{				
				selectFrameBox.SelectedIndex = 0;
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				e.ToString();//this is here to get rid of the warning 
				Params.dbPriOut("Attempted to select an index that doesn't exist in StateTransition class", 3);
			}
		}

		/// <summary>
		/// Disposes form.
		/// </summary>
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
			this.selectFrameBox = new System.Windows.Forms.ComboBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// selectFrameBox
			// 
			this.selectFrameBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selectFrameBox.Location = new System.Drawing.Point(16, 16);
			this.selectFrameBox.MaxDropDownItems = 12;
			this.selectFrameBox.Name = "selectFrameBox";
			this.selectFrameBox.Size = new System.Drawing.Size(184, 21);
			this.selectFrameBox.TabIndex = 0;
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(256, 16);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(88, 24);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "<OK>";
			this.OKButton.Click += new System.EventHandler(this.OnOKClick);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(256, 56);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(88, 24);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "<Cancel>";
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// StateTransition
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(352, 94);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.selectFrameBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "StateTransition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Connect to Frame>";
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Translate the Gui strings in the active language.
		/// </summary>
		private void TranslateGUIstrings()
		{
			this.Text = Params.resTranslate("titleStateTransitionText");
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.cancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Get a FrameIconComponent form the stratch pr fram with this title.
		/// </summary>
		/// <param name="s"> Title of FrameIcon</param>
		/// <returns> FrameIconComponent </returns>
		public FrameIconComponent getFrameFromTitle(string s)
		{
			int count = theBigPanel.Controls.Count;
			for (int i=0; i < count; i++)
			{
				FrameIconComponent fic = (FrameIconComponent)theBigPanel.Controls[i];
				if (s.Equals(fic.GetDisplayTitle()))
					return (fic);
			}
			return (null);
		}

		private void OnOKClick(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown modally closes it and returns this value to the
			// caller of ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		private void OnCancelClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

	}
}
