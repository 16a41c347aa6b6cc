/*
 * Base dialog for scenario elements. Subclasses place controls in contentPanel and override the
 * virtual attribute, code and onExit/onCancel hooks. This class supplies the OK, Cancel and Test
 * buttons and a timing group with "occurs", "not occurs until" and "never occurs" choices. OK,
 * Cancel, Test and closing the window all go through OnOKCancelClicked, whose killDialog flag lets
 * a validation failure reported through InvalidExit keep the dialog open. Subclasses call
 * AdjustLayout after placing their controls, to hide unused panels and size the window around the
 * content.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValdaVo
{
	public class ScenarioElement:Form
	{
		/// <summary>
		/// Holds the subclass's own controls; AdjustLayout shifts them so their bounding box starts
		/// at (8, 8) and sizes the form to fit them.
		/// </summary>
		protected Panel contentPanel;
		protected Panel bottomPanel;
		private System.Windows.Forms.Panel performWhenPanel;
		
		//sub-panels in positional order
		private System.Windows.Forms.GroupBox grpPerformWhen;
		private System.Windows.Forms.RadioButton occursButton;
		private System.Windows.Forms.RadioButton notOccursButton;
		private System.Windows.Forms.RadioButton neverOccursButton;
		private FormattedNumericUpDown secondUpDown;
		private FormattedNumericUpDown minuteUpDown;
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.Label minuteLabel;
		protected string theCancelAttributes;
		
		public Button testButton;
        private System.Windows.Forms.Panel OKCancelPanel;
        private System.Windows.Forms.Panel testPanel;
        private Label padding1;
		protected Button OKButton;
		protected Button theCancelButton;
		
		/// <summary>
		/// Shared by the OK, Cancel and Test buttons; OnOKCancelClicked compares the sender to tell
		/// which one fired.
		/// </summary>
		private event EventHandler OKCancelListener;

        //this is used to perform action when window closes.
        private event EventHandler WindowCloseListener;

        #region Get/sets
        public bool IsNotOccurred {
			get {return notOccursButton.Checked;}
			set {notOccursButton.Checked = value;}
		}

		public bool IsNeverOccurred {
			get {return neverOccursButton.Checked;}
			set {neverOccursButton.Checked = value;}
		}
		public int NotOccurredTimeSeconds {
			get {return (int)secondUpDown.Value;}
			// Only the remainder modulo 60 is stored, so assigning 75 keeps 15 seconds; minutes
			// are set separately through NotOccurredTimeMinutes.
			set {secondUpDown.Value = value % 60;}
		}
		public int NotOccurredTimeMinutes {
			get {return (int)minuteUpDown.Value;}
			set {minuteUpDown.Value = value;}
		}
		public bool IsEventType {
            get { return isEventType(); }
		}
        #endregion

		private System.ComponentModel.Container components = null;	
		protected bool isEventTypeElement = false;	
		/// <summary>
		/// Set to true at the start of every OK/Cancel dispatch and cleared by InvalidExit; onExit
		/// and the cancel branch of OnOKCancelClicked only set a DialogResult while it is still
		/// true.
		/// </summary>
		private	bool killDialog;

		/// <summary>
		/// The components must exist before InitializeEventHandlers attaches listeners to the
		/// buttons and TranslateGUIStrings overwrites their captions.
		/// </summary>
		public ScenarioElement() : base() {
			InitializeComponent();
			InitializeEventHandlers();
            TranslateGUIStrings();
		}

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeEventHandlers() {
			OKCancelListener = new EventHandler(this.OnOKCancelClicked);
            WindowCloseListener = new EventHandler(this.OnWindowClosing);
			OKButton.Click += OKCancelListener;
			theCancelButton.Click += OKCancelListener;
			testButton.Click += OKCancelListener;
            // Closing the window by any other means is handled as Cancel, because OnWindowClosing
            // forwards to the cancel branch.
            this.Closed += WindowCloseListener;
		}

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioElement));
            theCancelButton = new System.Windows.Forms.Button();
            contentPanel = new System.Windows.Forms.Panel();
            bottomPanel = new System.Windows.Forms.Panel();
            testPanel = new System.Windows.Forms.Panel();
            testButton = new System.Windows.Forms.Button();
            OKCancelPanel = new System.Windows.Forms.Panel();
            OKButton = new System.Windows.Forms.Button();
            padding1 = new System.Windows.Forms.Label();
            performWhenPanel = new System.Windows.Forms.Panel();
            grpPerformWhen = new System.Windows.Forms.GroupBox();
            secondLabel = new System.Windows.Forms.Label();
            minuteLabel = new System.Windows.Forms.Label();
            neverOccursButton = new System.Windows.Forms.RadioButton();
            notOccursButton = new System.Windows.Forms.RadioButton();
            occursButton = new System.Windows.Forms.RadioButton();
            secondUpDown = new FormattedNumericUpDown();
            minuteUpDown = new FormattedNumericUpDown();
            bottomPanel.SuspendLayout();
            testPanel.SuspendLayout();
            OKCancelPanel.SuspendLayout();
            performWhenPanel.SuspendLayout();
            grpPerformWhen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(secondUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(minuteUpDown)).BeginInit();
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
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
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

        /// <summary>
        /// Clears killDialog after showing the message, so the OK or Cancel handling in progress
        /// leaves the dialog open; if called from an onExit override before base.onExit, the base
        /// call then sets no DialogResult.
        /// </summary>
        protected void InvalidExit(string msg) {
			MessageBox.Show(this, msg, Params.resTranslate("Invalid value") , MessageBoxButtons.OK);
			killDialog = false;
		}

        protected void InvalidExit(string msg, string caption) {
            MessageBox.Show(this, msg, caption, MessageBoxButtons.OK);
            killDialog = false;
        }

        /// <summary>
        /// Lets a subclass run the same path as an OK click, including the killDialog reset and the
        /// call to onExit.
        /// </summary>
        protected void fireOK() {
			OnOKCancelClicked(OKButton, new EventArgs());
		}
		protected void fireCancel() {
			OnOKCancelClicked(theCancelButton, new EventArgs());
		}

        private void OnWindowClosing(object sender, EventArgs e) {
             OnOKCancelClicked(theCancelButton, e);
        }

        private void OnOKCancelClicked(object sender, EventArgs e) {
			// Reset on every dispatch, so only an InvalidExit call made during this click can stop
			// the dialog from closing.
			killDialog = true;
			if (sender == OKButton) {
				onExit();
			} 
            else if (sender == theCancelButton) {				
				onCancel();
				// The default onCancel has already set Cancel; this check matters for an onCancel
				// override that calls InvalidExit to keep the dialog open.
				if (killDialog) {
					this.DialogResult = DialogResult.Cancel;
				}
			} 
            else if (sender == testButton) {
				// FindWindow looks up a top-level window by its title and returns 0 when none
				// exists, in which case the Test button does nothing.
				int debuggerWindow = Win32.FindWindow(null, "DEBUGGER");
				if (debuggerWindow != 0) {
					Win32.COPYDATASTRUCT identity;
					Win32.COPYDATASTRUCT attrib;
					Win32.COPYDATASTRUCT codeData;
					identity = new Win32.COPYDATASTRUCT();
					attrib = new Win32.COPYDATASTRUCT();
					codeData = new Win32.COPYDATASTRUCT();
					string id = getIdentification();
					string att = getAttributes();
					string code = getAssociatedCode();
					identity.dwData = 2;
					// The extra byte counts the terminating null that StringToCoTaskMemAnsi writes
					// after the ANSI text.
					identity.cbData = System.Text.Encoding.Default.GetByteCount(id) + 1;
					identity.lpData = Marshal.StringToCoTaskMemAnsi(id);
					attrib.dwData = 1;
					attrib.cbData = System.Text.Encoding.Default.GetByteCount(att) + 1;
					attrib.lpData = Marshal.StringToCoTaskMemAnsi(att);
					codeData.dwData = 3;
					codeData.cbData = System.Text.Encoding.Default.GetByteCount(code) + 1;
					codeData.lpData = Marshal.StringToCoTaskMemAnsi(code);

					// This window's handle goes in wParam, which WM_COPYDATA uses to identify the
					// window sending the data.
					int   intptr = this.Handle.ToInt32();
					// Three WM_COPYDATA messages carry identification (dwData 2),
					// attributes (1) and code (3), in that order. SendMessage returns only after
					// the receiver has handled each message, so the buffers are freed afterwards.
					Win32.SendMessage(debuggerWindow, Win32.WM_COPYDATA, intptr, ref identity);
					Win32.SendMessage(debuggerWindow, Win32.WM_COPYDATA, intptr, ref attrib);
					Win32.SendMessage(debuggerWindow, Win32.WM_COPYDATA, intptr, ref codeData);
					Marshal.FreeCoTaskMem(identity.lpData);
					Marshal.FreeCoTaskMem(attrib.lpData);
					Marshal.FreeCoTaskMem(codeData.lpData);
				}
			}					
		}

        private void OnNotOccursCheckChanged(object sender, EventArgs e) {
			// All three radio buttons share this handler, so the minute and second fields are
			// enabled only while "not occurs until" is checked.
			if (notOccursButton.Checked) {
				minuteUpDown.Enabled = true;
				secondUpDown.Enabled = true;
			} 
            else {
				minuteUpDown.Enabled = false;
				secondUpDown.Enabled = false;
			}
		}
		
		protected void AdjustLayout() {
			// Elements that are not event types never show the timing group, so the bottom panel
			// shrinks to the height of the OK/Cancel row.
			bool collapseBottomPanel = !isEventType();
			int newBottomPanelWidth;

			// The starting width assumes the timing panel and the OK/Cancel panel sit side by
			// side; the branches below subtract the timing panel's width plus 4 when that panel is
			// hidden.
			newBottomPanelWidth = performWhenPanel.Width + OKCancelPanel.Width + bottomPanel.DockPadding.Left + bottomPanel.DockPadding.Right;

			// In scenario mode the timing group is hidden for every element type.
			if (RuntimeModeController.IsScenarioMode()) {
				performWhenPanel.Visible = false;
				collapseBottomPanel = true;
				newBottomPanelWidth -= (performWhenPanel.Width + 4);
			}
			else {
				this.BackColor = Color.Silver;
				if (!isEventType()) {
					performWhenPanel.Visible = false;
					newBottomPanelWidth -= (performWhenPanel.Width + 4);
				}
			}

			if (collapseBottomPanel) {				
				bottomPanel.Height = OKCancelPanel.Height + bottomPanel.DockPadding.Bottom + bottomPanel.DockPadding.Top;
			}

			// Starting from the panel size and from zero lets the loop find the smallest left and
			// top and the largest right and bottom among the content controls.
			int finalLeft = contentPanel.Width;
			int finalTop = contentPanel.Height;
			int finalRight = 0;
			int finalBottom = 0;

			foreach (Control myControl in contentPanel.Controls) {
				if (myControl.Left < finalLeft) {
					finalLeft = myControl.Left;
				}
				
				if (myControl.Top < finalTop) {
					finalTop = myControl.Top;
				}

				if (myControl.Right > finalRight) {
					finalRight = myControl.Right;
				}

				if (myControl.Bottom > finalBottom) {
					finalBottom = myControl.Bottom;
				}	
			}

			// Moves every content control so the bounding box begins at (8, 8). For example, a
			// leftmost control at x=20 and a topmost control at y=30 give offsets of -12 and -22.
			int offsetX = 8 - finalLeft;
			int offsetY = 8 - finalTop;

			foreach(Control myControl in contentPanel.Controls) {
				myControl.Left += offsetX;
				myControl.Top += offsetY;
			}
			finalRight += offsetX;
			finalBottom += offsetY;
			
			int finalWidth = this.DockPadding.Left + this.DockPadding.Right;
			// The form takes whichever is wider: the content plus the panel's right padding, or
			// the bottom panel.
			if (finalRight + contentPanel.DockPadding.Right < newBottomPanelWidth) {
				finalWidth += newBottomPanelWidth;
			} 
			else {
				finalWidth += finalRight + contentPanel.DockPadding.Right;
			}
			
			// Adds 16 between the lowest content control and the bottom panel.
			int finalHeight = this.DockPadding.Top + this.DockPadding.Bottom + finalBottom + 16 + bottomPanel.Height;
			this.ClientSize = new Size(finalWidth, finalHeight);
		}

		#region marked virtual
		/// <summary>
		/// returns whether this element is an event type as opposed to a response type
		/// </summary>
		public virtual bool isEventType() {
			// Returning true from an override keeps the timing group visible in AdjustLayout
			// outside scenario mode.
			return false;
		}

		/// <summary>
		/// extracts the input value of the dialog from the given attributes
		/// </summary>
		public virtual void UnPackAttributes(string attributes) {
		}

		public virtual void setAttributes() {
		}
		/// <summary>
		/// returns a string For saving this element
		/// </summary>		
		public virtual string getAttributes() {
			// The Test button sends this string as the attributes message (dwData 1).
			return "";
		}

		/// <summary>
		/// returns the LSCP code to be sent when this element occurs
		/// </summary>
		public virtual string getAssociatedCode() {
			return "";
		}

		/// <summary>
		/// returns a string to identify this element in the SAP scenario file
		/// </summary>
		public virtual string getIdentification() {
			return "";
		}
		#endregion		
		
		#region overridable
		/// <summary>
		/// called when the cancel button is called: default behaviour cancels modal dialog
		/// </summary>
		protected virtual void onCancel() {
			// The default always closes with Cancel; an override that skips this and calls
			// InvalidExit keeps the dialog open.
			this.DialogResult = DialogResult.Cancel;			
		}
		/// <summary>
		/// called when the OK button is clicked, default behaviour finishes modal dialog
		/// </summary>
		public virtual void onExit() {
			if (killDialog) {
				// Detached first because setting DialogResult closes the modal form. The Closed
				// handler would otherwise run the cancel path and set Cancel in place of OK.
				this.Closed -= WindowCloseListener;
				this.DialogResult = DialogResult.OK;	
			}
		}
		/// <summary>
		/// called by the ScenEdit UI to show a modal dialog: default behaviour displays as modal dialog
		/// </summary>
		public virtual void showThis(ScenEdit owner) {
			this.ShowDialog(owner);
		}
		#endregion

        /// <summary>
        /// Runs after InitializeComponent, so these translated texts replace the captions loaded
        /// from resources.
        /// </summary>
        private void TranslateGUIStrings() {
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
            grpPerformWhen.Text = Params.resTranslate("performActionsWhenEventText");
            occursButton.Text = Params.resTranslate("occursText");
            notOccursButton.Text = Params.resTranslate("notOccursUntilText");
            neverOccursButton.Text = Params.resTranslate("neverOccursText");
            minuteLabel.Text = Params.resTranslate("minuteText");
            secondLabel.Text = Params.resTranslate("secText");
        }
	}
}
