using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Borderless window for editing a frame name.
	/// </summary>
	public class FrameNameWindow : System.Windows.Forms.Form
	{
		public delegate void NameChangedEventHandler (string oldName, string newName);
		private TextBox frameName;
		private Container components;
		private NameChangedEventHandler nameFinished;

		private string oldName;
		private bool enterPressedFlag;
		public FrameNameWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			enterPressedFlag = false;
			
			frameName.Focus();
			frameName.LostFocus += new EventHandler(this.OnTextBoxLostFocus);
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

		#region Event Handling
		/// <summary>
		/// Enter with the text unchanged only hides the window and raises no event.
		/// </summary>
		private void OnTextBoxKeyDown (Object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return
				|| e.KeyCode == Keys.Enter)
			{
				string eval = oldName;
				if (frameName.Text.Equals (eval))
				{
					Hide();
					return;
				}
				// The flag stops the LostFocus that follows from raising NameFinished a second
				// time.
				enterPressedFlag = true;
				endThis();
			}
		}

		//activated when a lost focus event occurs for the
		//textbox
		private void OnTextBoxLostFocus (Object sender, System.EventArgs e)
		{
			string eval = oldName;
			if (frameName.Text.Equals (eval))
			{
				Hide();
				return;
			}
			// Leaving the box without Enter also commits the rename. The flag is cleared on both
			// paths so the next edit starts fresh.
			if (!enterPressedFlag)
			{
				endThis();
				enterPressedFlag = false;
				return;
			}
			enterPressedFlag = false;
		}
		#endregion

		// accessibility methods
		public event NameChangedEventHandler NameFinished
		{
			add
			{
				nameFinished += value;
			}
			remove
			{
				nameFinished -= value;
			}
		}
		protected void endThis ()
		{
			// Raised only when someone has subscribed; it passes the name from SetText and the
			// current text.
			if (nameFinished != null)
				nameFinished (oldName, frameName.Text);
		}
		/// <summary>
		/// Sets the text of the text window.  Also
		/// saves off the old text.
		/// </summary>
		/// <param name="s">string containing the text to be placed.</param>
		public void SetText (string s)
		{
			// oldName is the baseline for the unchanged checks, so call this before showing the
			// window.
			oldName = s;
			frameName.Text = s;
		}

		/// <summary>Returns the text of the text window.</summary>
		public string GetText()
		{
			// Newlines are removed from the returned text.
			return frameName.Text.Replace ("\n", "");
		}


		/// <summary>
		/// Selects all text in the text window.
		/// </summary>
		public void SelectAll ()
		{
			frameName.SelectAll();
		}

		public void FocusTextBox()
		{
			frameName.Focus();
		}

        private void frameName_SizeChanged(object sender, EventArgs e)
        {
            // The borderless window holds only the text box, so its height follows it.
            Height = frameName.Height;
            Invalidate();
        }
	}
}
