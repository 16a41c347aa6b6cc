namespace ValdaVo
{
	using System;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;


	/// <summary>
	/// This is the main element class of any element on a timeline.  This hierarchical structure allows subclasses to be the other elements such as event objects (move, speak, image, etc.) and command handlers.
	/// 
	/// The form contains a bottompanel (which contains the OK/Cancel buttons and any radio buttons that need to be added in), and a content panel for containing subcomponents to this class.
	/// </summary>
	public class ScenarioElement : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		protected System.Windows.Forms.Panel contentPanel;
		protected System.Windows.Forms.Panel bottomPanel;

		// private variables to the class
		public System.Windows.Forms.Button testButton;

		private RadioButton occursButton;
		private RadioButton notOccursButton;
		private RadioButton neverOccursButton;

		private FormattedNumericUpDown secondUpDown;

		private FormattedNumericUpDown minuteUpDown;
		private System.Windows.Forms.Panel performWhenPanel;
		private System.Windows.Forms.GroupBox grpPerformWhen;
		private System.Windows.Forms.Panel OKCancelPanel;
		private System.Windows.Forms.Panel testPanel;
		private System.Windows.Forms.Label padding1;
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.Label minuteLabel;

		private event EventHandler OKCancelListener;
		private event EventHandler WindowCloseListener;
		protected string theCancelAttributes;

		private bool killDialog;

		protected Button OKButton;
		protected Button theCancelButton;

		protected bool isEventTypeElement;

		public bool IsNotOccurred
		{
			get {return notOccursButton.Checked;}
			set {notOccursButton.Checked = value;}
		}

		public bool IsNeverOccurred
		{
			get {return neverOccursButton.Checked;}
			set {neverOccursButton.Checked = value;}
		}

		public int NotOccurredTimeSeconds
		{
			get {return (int)secondUpDown.Value;}
			// Only the remainder is kept, so 75 stores 15 and the minutes are not increased. The
			// control's maximum is 59.
			set {secondUpDown.Value = value % 60;}
		}

		public int NotOccurredTimeMinutes
		{
			get {return (int)minuteUpDown.Value;}
			// The minute control's maximum is 999.
			set {minuteUpDown.Value = value;}
		}

		public bool IsEventType
		{
			get {return isEventType();}
		}


		/// <summary>
		/// Constructor of the ScenarioElement.
		/// </summary>
		public ScenarioElement()
		{
			//
			// Required for Windows Form Designer support.
			//
			
			// methods required to support the basic design layout
			InitializeComponent();

			// method to set up the event listener
			InitializeEventHandlers();

            // Runs after InitializeComponent because it writes to the controls that method
            // creates, replacing their resource text with translated strings.
            TranslateGUIStrings();
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Method that sets the event handler signals to the OK and the Cancel buttons.
		/// </summary>
		private void InitializeEventHandlers()
		{
			OKCancelListener = new EventHandler(OnOKCancelClicked);
			WindowCloseListener = new EventHandler(OnWindowClosing);
			// OK, Cancel and Test share one handler, which tells them apart by sender.
			OKButton.Click += OKCancelListener;
			theCancelButton.Click += OKCancelListener;
			testButton.Click += OKCancelListener;
			this.Closed += WindowCloseListener;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioElement));
			this.theCancelButton = new System.Windows.Forms.Button();
			this.contentPanel = new System.Windows.Forms.Panel();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.testPanel = new System.Windows.Forms.Panel();
			this.testButton = new System.Windows.Forms.Button();
			this.OKCancelPanel = new System.Windows.Forms.Panel();
			this.OKButton = new System.Windows.Forms.Button();
			this.padding1 = new System.Windows.Forms.Label();
			this.performWhenPanel = new System.Windows.Forms.Panel();
			this.grpPerformWhen = new System.Windows.Forms.GroupBox();
			this.secondLabel = new System.Windows.Forms.Label();
			this.minuteLabel = new System.Windows.Forms.Label();
			this.neverOccursButton = new System.Windows.Forms.RadioButton();
			this.notOccursButton = new System.Windows.Forms.RadioButton();
			this.occursButton = new System.Windows.Forms.RadioButton();
			this.secondUpDown = new ValdaVo.FormattedNumericUpDown();
			this.minuteUpDown = new ValdaVo.FormattedNumericUpDown();
			this.bottomPanel.SuspendLayout();
			this.testPanel.SuspendLayout();
			this.OKCancelPanel.SuspendLayout();
			this.performWhenPanel.SuspendLayout();
			this.grpPerformWhen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// theCancelButton
			// 
			this.theCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.theCancelButton, "theCancelButton");
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.UseVisualStyleBackColor = false;
			// 
			// contentPanel
			// 
			resources.ApplyResources(this.contentPanel, "contentPanel");
			this.contentPanel.Name = "contentPanel";
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.testPanel);
			this.bottomPanel.Controls.Add(this.OKCancelPanel);
			this.bottomPanel.Controls.Add(this.performWhenPanel);
			resources.ApplyResources(this.bottomPanel, "bottomPanel");
			this.bottomPanel.Name = "bottomPanel";
			// 
			// testPanel
			// 
			this.testPanel.Controls.Add(this.testButton);
			resources.ApplyResources(this.testPanel, "testPanel");
			this.testPanel.Name = "testPanel";
			// 
			// testButton
			// 
			resources.ApplyResources(this.testButton, "testButton");
			this.testButton.Name = "testButton";
			// 
			// OKCancelPanel
			// 
			this.OKCancelPanel.Controls.Add(this.OKButton);
			this.OKCancelPanel.Controls.Add(this.padding1);
			this.OKCancelPanel.Controls.Add(this.theCancelButton);
			resources.ApplyResources(this.OKCancelPanel, "OKCancelPanel");
			this.OKCancelPanel.Name = "OKCancelPanel";
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = false;
			// 
			// padding1
			// 
			resources.ApplyResources(this.padding1, "padding1");
			this.padding1.Name = "padding1";
			// 
			// performWhenPanel
			// 
			this.performWhenPanel.Controls.Add(this.grpPerformWhen);
			resources.ApplyResources(this.performWhenPanel, "performWhenPanel");
			this.performWhenPanel.Name = "performWhenPanel";
			// 
			// grpPerformWhen
			// 
			this.grpPerformWhen.Controls.Add(this.secondLabel);
			this.grpPerformWhen.Controls.Add(this.secondUpDown);
			this.grpPerformWhen.Controls.Add(this.minuteLabel);
			this.grpPerformWhen.Controls.Add(this.minuteUpDown);
			this.grpPerformWhen.Controls.Add(this.neverOccursButton);
			this.grpPerformWhen.Controls.Add(this.notOccursButton);
			this.grpPerformWhen.Controls.Add(this.occursButton);
			resources.ApplyResources(this.grpPerformWhen, "grpPerformWhen");
			this.grpPerformWhen.Name = "grpPerformWhen";
			this.grpPerformWhen.TabStop = false;
			// 
			// secondLabel
			// 
			resources.ApplyResources(this.secondLabel, "secondLabel");
			this.secondLabel.Name = "secondLabel";
			// 
			// minuteLabel
			// 
			resources.ApplyResources(this.minuteLabel, "minuteLabel");
			this.minuteLabel.Name = "minuteLabel";
			// 
			// neverOccursButton
			// 
			resources.ApplyResources(this.neverOccursButton, "neverOccursButton");
			this.neverOccursButton.Name = "neverOccursButton";
			this.neverOccursButton.CheckedChanged += new System.EventHandler(this.OnNotOccursCheckChanged);
			// 
			// notOccursButton
			// 
			resources.ApplyResources(this.notOccursButton, "notOccursButton");
			this.notOccursButton.Name = "notOccursButton";
			this.notOccursButton.CheckedChanged += new System.EventHandler(this.OnNotOccursCheckChanged);
			// 
			// occursButton
			// 
			this.occursButton.Checked = true;
			resources.ApplyResources(this.occursButton, "occursButton");
			this.occursButton.Name = "occursButton";
			this.occursButton.TabStop = true;
			this.occursButton.CheckedChanged += new System.EventHandler(this.OnNotOccursCheckChanged);
			// 
			// secondUpDown
			// 
			resources.ApplyResources(this.secondUpDown, "secondUpDown");
			this.secondUpDown.Maximum = new decimal(new int[] {
                                                                  59,
                                                                  0,
                                                                  0,
                                                                  0});
			this.secondUpDown.Name = "secondUpDown";
			// 
			// minuteUpDown
			// 
			resources.ApplyResources(this.minuteUpDown, "minuteUpDown");
			this.minuteUpDown.Maximum = new decimal(new int[] {
                                                                  999,
                                                                  0,
                                                                  0,
                                                                  0});
			this.minuteUpDown.Name = "minuteUpDown";
			// 
			// ScenarioElement
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.bottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScenarioElement";
			this.ShowInTaskbar = false;
			this.bottomPanel.ResumeLayout(false);
			this.testPanel.ResumeLayout(false);
			this.OKCancelPanel.ResumeLayout(false);
			this.performWhenPanel.ResumeLayout(false);
			this.grpPerformWhen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Method to display an error message box if let say something is wrong with the input data.  A local copy of the dialog to listen to any events that occur within this dialog.
		/// </summary>
		/// <param name="msg">The error message to display</param>
		protected void InvalidExit(string msg)
		{
			MessageBox.Show(this, msg, Params.resTranslate("Invalid value"), MessageBoxButtons.OK);
			// Clearing the flag keeps the dialog open after the message box, so the user can
			// correct the value instead of the dialog closing with OK.
			killDialog = false;
		}

		protected void InvalidExit(string msg, string caption)
		{
			MessageBox.Show(this, msg, caption, MessageBoxButtons.OK);
			killDialog = false;
		}

		/// <summary>
		/// Method to fire an OK Event to this ScenarioElement class.
		/// </summary>
		protected void fireOK()
		{
			OnOKCancelClicked(OKButton, new System.EventArgs());
		}

		/// <summary>
		/// Method to fire a Cancel Event to this ScenarioElement class.
		/// </summary>
		protected void fireCancel()
		{
			OnOKCancelClicked(theCancelButton, new System.EventArgs());
		}

		/// <summary>
		/// A local copy of the method for listening to window closing event.
		/// </summary>
		/// <param name="sender">The target who sent this event</param>
		/// <param name="e">Any arguments attached to event</param>
		private void OnWindowClosing(object sender, System.EventArgs e)
		{
			// Any close that is not an OK, such as the title-bar button, is handled as a Cancel.
			OnOKCancelClicked(theCancelButton, e);
		}


		/// <summary>
		/// A local method to process the control buttons within this dialog.
		/// </summary>
		/// <param name="sender">The target who sent this event</param>
		/// <param name="e">Any arguments attached to event</param>
		private void OnOKCancelClicked(object sender, System.EventArgs e)
		{	

			// Set before dispatch so a subclass's onExit or onCancel can clear it through
			// InvalidExit. A cleared flag then stops the base code from setting DialogResult, and
			// the dialog stays open.
			killDialog = true;

			if (sender == OKButton)
			{
				this.onExit();
			}
			else if (sender == theCancelButton)
			{
				// if cancel ..
				this.onCancel();

				// sometimes the onCancel method could call the previous event handlers (if it calls OnOKCancelClicked)
				// and this would fail.  The following kills this dialog
				if (killDialog)
				{
					// onCancel may clear killDialog through InvalidExit; only when it is still set
					// is the dialog closed as cancelled.
					DialogResult = DialogResult.Cancel;
				}
				
			}
			else if (sender == testButton)
			{
				// we need to find the debugger window so we can:
				// 1) send it a whole bunch of we've updated your element
				// 2) perform the function locally
				int appHandle = Win32.FindWindow(null,"DEBUGGER");
				// When no window titled DEBUGGER exists, Test does nothing.
				if(appHandle != 0)
				{

					// create 3 data structures
					Win32.COPYDATASTRUCT identity = new Win32.COPYDATASTRUCT();
					Win32.COPYDATASTRUCT attrib = new Win32.COPYDATASTRUCT();
					Win32.COPYDATASTRUCT code = new Win32.COPYDATASTRUCT();

					
					string str1 = this.getIdentification();
					string str2 = this.getAttributes();
					string str3 = this.getAssociatedCode();
					

					// fill in the data with the debugger
					identity.dwData = 2;
					identity.cbData = System.Text.Encoding.Default.GetByteCount(str1) + 1; 
					identity.lpData = Marshal.StringToCoTaskMemAnsi(str1);

					attrib.dwData = 1;
					attrib.cbData = System.Text.Encoding.Default.GetByteCount(str2) + 1;
					attrib.lpData = Marshal.StringToCoTaskMemAnsi(str2);
					
					code.dwData = 3;
					code.cbData = System.Text.Encoding.Default.GetByteCount(str3) + 1; 
					code.lpData = Marshal.StringToCoTaskMemAnsi(str3);
					
					// The sender's handle goes in wParam so the receiving window knows which
					// dialog the data came from.
					IntPtr myHandle = this.Handle;

					// send all three
					Win32.SendMessage( appHandle, Win32.WM_COPYDATA, myHandle.ToInt32(), ref identity);
					Win32.SendMessage( appHandle, Win32.WM_COPYDATA, myHandle.ToInt32(), ref attrib);
					Win32.SendMessage( appHandle, Win32.WM_COPYDATA, myHandle.ToInt32(), ref code);

					// free up the pointers now
					Marshal.FreeCoTaskMem(identity.lpData);
					Marshal.FreeCoTaskMem(attrib.lpData);
					Marshal.FreeCoTaskMem(code.lpData);

				}
			}
		}


		/// <summary>
		/// Method to enable the time values when certain radio buttons are checked.
		/// </summary>
		/// <param name="sender">The target who sent this event</param>
		/// <param name="e">Any arguments attached to event</param>
		private void OnNotOccursCheckChanged(object sender, System.EventArgs e)
		{
			// All three radio buttons use this handler, because checking any one of them can
			// uncheck "not occurs". The time fields are enabled only while "not occurs" is
			// checked.
			if (notOccursButton.Checked)
			{

				minuteUpDown.Enabled = true;
				secondUpDown.Enabled = true;
			}
			else
			{

				minuteUpDown.Enabled = false;
				secondUpDown.Enabled = false;
			}											 
		}


		/// <summary>
		/// A method that adjusts the size of this dialog depending upon the subcomponents that are placed in the contentpanel and the 
		/// bottompanel's subcomponents.
		/// </summary>
		protected void AdjustLayout()
		{
			// Elements that are not event types get a bottom panel only as tall as the OK/Cancel
			// row.
			bool minBottomHeight = !isEventType();

			int minimumWidth = performWhenPanel.Width + OKCancelPanel.Width +
				bottomPanel.DockPadding.Left + bottomPanel.DockPadding.Right;
			
			// In scenario mode the perform-when options are always hidden, whatever the element
			// type.
			if (RuntimeModeController.IsScenarioMode())
			{
				performWhenPanel.Visible = false;
				minBottomHeight = true;
				// The extra 4 pixels are the gap left beside the hidden panel. For example, with a
				// panel 200 wide, the minimum width drops by 204.
				minimumWidth -= performWhenPanel.Width + 4;
			}
			else
			{
				this.BackColor = System.Drawing.Color.Silver;
				if (!isEventType())
				{
					performWhenPanel.Visible = false;
					minimumWidth -= performWhenPanel.Width + 4;
				}
			}

			if (minBottomHeight)
			{
				bottomPanel.Height = OKCancelPanel.Height +
					bottomPanel.DockPadding.Bottom + bottomPanel.DockPadding.Top;
			}

			//top left
			int startX = contentPanel.Width;
			int startY = contentPanel.Height;
			//bottom right
			int endX = 0;
			int endY = 0;

			foreach (Control aControl in contentPanel.Controls)
			{
				if (aControl.Left < startX)
					startX = aControl.Left;
				if (aControl.Top < startY)
					startY = aControl.Top;
				if (aControl.Right > endX)
					endX = aControl.Right;
				if (aControl.Bottom > endY)
					endY = aControl.Bottom;
			}

			// Shifts every control so that the top-left one sits at 8,8. For example, a leftmost
			// control at x=20 gives an offset of -12.
			int xOffset = 8 - startX;
			int yOffset = 8 - startY;

			foreach (Control aControl in contentPanel.Controls)
			{
				aControl.Left += xOffset;
				aControl.Top += yOffset;
			}

			// The far edges are moved by the same offset so the content size matches the shifted
			// controls.
			endX += xOffset;
			endY += yOffset;
			
			int myWidth = this.DockPadding.Left + this.DockPadding.Right;
			// The width is the larger of the content's right edge and the width the bottom panel
			// needs.
			if ((endX + contentPanel.DockPadding.Right) < minimumWidth)
				myWidth += minimumWidth;
			else
        		myWidth += endX + contentPanel.DockPadding.Right;
			
			// The 16 pixels separate the content from the bottom panel. For example, with endY
			// 120, a bottom panel of 40 and no padding, the client height is 176.
			int myHeight = this.DockPadding.Top + this.DockPadding.Bottom + endY + 16 + bottomPanel.Height;

			this.ClientSize = new System.Drawing.Size(myWidth,myHeight);
		}


		/// <summary>
		/// A method to determine if this Scenario is an event object.   Implemented in subclassed methods.
		/// </summary>
		/// <remarks>Will return true if it is an event object, false if it is a behavior (such as a Command Handler)</remarks>
		/// <returns>True if it is an event object, false if it is a behaviour (such as a Command Handler)</returns>
		public virtual bool isEventType()
		{
			// The default of false hides the perform-when options and gives the compact bottom
			// panel.
			return false;
		}

		// methods to be implemented in subclasses
		public virtual void UnPackAttributes(string attributes)
		{
		}


		/// <summary>
		/// Method to determine if the attributes of this object fall within the correct syntax for said element typw.
		/// </summary>
		public virtual void setAttributes()
		{
		}


		/// <summary>
		/// Method to return the string of attributes within this object to be passed back to the debugger when a test button
		/// has been hit.
		/// </summary>
		/// <returns>A empty string - to be implemented somewhere else.</returns>
		public virtual string getAttributes()
		{
			// The base element sends empty strings to the debugger; subclasses supply the real
			// text.
			return "";		
		}

		
		/// <summary>
		/// Method to return the string of the associated code that will be passed back to the debugger when a test button
		/// has been hit..
		/// </summary>
		/// <returns>A blank string - to be implemented somewhere else.</returns>
		public virtual string getAssociatedCode()
		{
			return "";
		}


		/// <summary>
		/// Method to return a string of identifications, the string form of cmdHandlers/Event, to the debugger for sending back
		/// if the test button is hit.
		/// </summary>
		/// <returns>A blank string - to be implemented somewhere else.</returns>
		public virtual string getIdentification()
		{
			return "";
		}


		/// <summary>
		/// Method that handles any cancel function of the Scenario element dialog, meaning ignore any data within this form
		/// and do not process anything of relevance, leave it as it is if it was called to edit a value instance of this object 
		/// class.
		/// </summary>
		protected virtual void onCancel()
		{
			// Sets the result directly. A subclass override that does not call this relies on
			// OnOKCancelClicked to set Cancel.
			DialogResult = DialogResult.Cancel;
		}


		/// <summary>
		/// Handles any OK function within this dialog.
		/// </summary>
		public virtual void onExit()
		{
			if (killDialog)
			{
				// Detached before setting DialogResult. Otherwise the Closed event that follows an
				// OK would run the cancel path through OnWindowClosing.
				this.Closed -= WindowCloseListener;
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Main method that launches this dialog if called using .Show() by 
		/// an event handler editor
		/// </summary>

		public virtual void showThis(ScenEdit owner)
		{
			this.ShowDialog(owner);
		}

        #region Internationalisation
        private void TranslateGUIStrings()
        {
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
            grpPerformWhen.Text = Params.resTranslate("performActionsWhenEventText");
            occursButton.Text = Params.resTranslate("occursText");
            notOccursButton.Text = Params.resTranslate("notOccursUntilText");
            neverOccursButton.Text = Params.resTranslate("neverOccursText");
            minuteLabel.Text = Params.resTranslate("minuteText");
            secondLabel.Text = Params.resTranslate("secText");
        }
        #endregion
	}
}
