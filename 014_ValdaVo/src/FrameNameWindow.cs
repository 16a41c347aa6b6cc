namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Borderless window with no taskbar entry that holds one text box for renaming a frame in
	/// place. NameFinished reports the old and the new name.
	/// </summary>
	public class FrameNameWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox frameName;

		private NameChangedEventHandler nameFinished;
		public event NameChangedEventHandler NameFinished
		{
			// Add and remove lock on the instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				nameFinished+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				nameFinished-=value;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string oldName;
		/// <summary>
		/// Set when Enter commits, so the focus loss that follows does not report the change again.
		/// </summary>
		private bool enterPressedFlag;

		public FrameNameWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.enterPressedFlag = false;
			this.frameName.Focus();
			this.frameName.LostFocus += new EventHandler(this.OnTextBoxLostFocus);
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
			base.Dispose( disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.frameName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// frameName
			// 
			this.frameName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameName.Location = new System.Drawing.Point(0, 0);
			this.frameName.Name = "frameName";
			this.frameName.Size = new System.Drawing.Size(292, 20);
			this.frameName.TabIndex = 0;
			this.frameName.Text = "";
			this.frameName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxKeyDown);
			this.frameName.SizeChanged += new System.EventHandler(this.frameName_SizeChanged);
			// 
			// FrameNameWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 20);
			this.Controls.Add(this.frameName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrameNameWindow";
			this.ShowInTaskbar = false;
			this.Text = "FrameNameWindow";
			this.ResumeLayout(false);

		}
		#endregion

		private void OnTextBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return ||
				e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				string tempString = this.oldName;
				// If the name is unchanged, the window hides without notifying.
				if (this.frameName.Text.Equals(tempString))
                    this.Hide();
				else
				{
					this.enterPressedFlag = true;
					this.endThis();
				}
			}
		}

		private void OnTextBoxLostFocus(object sender, System.EventArgs e)
		{
			string tempString = this.oldName;
			// Focus loss with changed text commits unless Enter already did. The flag is cleared
			// in both cases.
			if (this.frameName.Text.Equals(tempString))
                this.Hide();
			else if (!this.enterPressedFlag)
			{
				this.endThis();
				this.enterPressedFlag = false;
			}
			else
			{
				this.enterPressedFlag = false;
			}
		}

		/// <summary>
		/// Ends the window's work and notifies the listeners of the name change.
		/// </summary>
		protected void endThis()
		{
			if (nameFinished != null)
				nameFinished(this.oldName, this.frameName.Text);
		}

		/// <summary>
		/// Sets the texts of the main textbox.
		/// </summary>
		/// <param name="s">The string to be stored.</param>
		public void SetText(string s)
		{
			// Call this before editing: oldName is the baseline for detecting a change.
			this.oldName = s;
			this.frameName.Text = s;
		}
	
		/// <summary>
		/// Returns the window's string.
		/// </summary>
		/// <returns></returns>
		public string GetText()
		{
			// Newline characters are stripped from the returned name.
			return this.frameName.Text.Replace("\n","");
		}
	
		/// <summary>
		/// Highlights the entire string.
		/// </summary>
		public void SelectAll()
		{
			this.frameName.SelectAll();
		}

		/// <summary>
		/// Gives the focus to the textbox.
		/// </summary>
		public void FocusTextBox()
		{
			this.frameName.Focus();
		}

		private void frameName_SizeChanged(object sender, System.EventArgs e)
		{
			// The window height follows the text box so no gap shows below it.
			this.Height = frameName.Height;
			this.Invalidate();
		}

		public delegate void NameChangedEventHandler(string oldName, string newName);
	}
}
