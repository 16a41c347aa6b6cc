/*
 * A topmost tool-window popup for picking one scenario event from a tree menu and choosing a
 * trigger condition: performed, not performed within a minutes/seconds time, or not performed at
 * all. The runtime mode picks both the event class name and the menu XML file the tree is loaded
 * from. Tree selections flow through OnFileSelectionChanged into selectedPath, which getAttributes
 * re-translates and which getAssociatedCode and getIdentification pass to a short-lived
 * ScenarioElement of the mode's type. Two 300 ms timers close the form once the cursor stays away
 * from it. Double-clicking a leaf node or clicking the OK label also closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	public class EventListPopup : System.Windows.Forms.Form
	{
        private MyFileTreeView theTree;
		private string selectedPath;
		private string selectedString;
        private string className; // name of event that we're going to check timings against
        /// <summary>
        /// Counts consecutive cleanupTimer ticks with the cursor outside the form; it is reset to 0
        /// whenever a tick finds the cursor inside.
        /// </summary>
        private int ticksOutside;
        private System.ComponentModel.Container components;
        public delegate void SelectButtonClickedHandler(object sender, string pathSelected);
		private System.Windows.Forms.Timer cleanupTimer;
        private System.Windows.Forms.Timer hideTimer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown minuteUpDown;
        private System.Windows.Forms.NumericUpDown secondUpDown;
        private System.Windows.Forms.RadioButton performedButton;
        private System.Windows.Forms.RadioButton notPerformedButton;
        private System.Windows.Forms.RadioButton neverPerformedButton;
        private System.Windows.Forms.Label OKlabel;

        public string ClassName
        {
            get { return className; }
        }
        public bool IsNotPerformed
        {
            get { return notPerformedButton.Checked; }
            set { notPerformedButton.Checked = value; }
        }
        public bool IsNeverPerformed
        {
            get { return neverPerformedButton.Checked; }
            set { neverPerformedButton.Checked = value; }
        }
        public int NotPerformedTimeSeconds
        {
            get { return (int)secondUpDown.Value; }
            // Only the remainder of a division by 60 is kept, so 75 is stored as 15 and the
            // minutes are not adjusted; this keeps the value within secondUpDown's maximum of 59.
            set { secondUpDown.Value = value % 60; }
        }
        public int NotPerformedTimeMinutes
        {
            get { return (int)minuteUpDown.Value; }
            // minuteUpDown's range is 0 to 999, and NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside it.
            set { minuteUpDown.Value = value; }
        }

        public EventListPopup()
        {
            // ABC mode is checked first, then Medic; any other mode falls back to MiscActionEvent.
            if (RuntimeModeController.IsABCHandler())
            {
                className = "ABCActionEvent";
            }
            else if (RuntimeModeController.IsMedicHandler())
            {
                className = "MedicationEvent";
            }
            else
            {
                className = "MiscActionEvent";
            }

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The tree is built in code and placed under the group box, with its height being the
            // form Height minus the group box and OK label heights; anchoring on all four sides
            // makes it stretch with the form.
            theTree = new MyFileTreeView();
            theTree.Location = new Point(0,groupBox1.Bottom);
            theTree.Width = Width;
            theTree.Height = Height - groupBox1.Height - OKlabel.Height;
            theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            theTree.Font = new System.Drawing.Font(theTree.Font, FontStyle.Bold);
            ImageList il = new ImageList();
            il.ImageStream = (ImageListStreamer)Params.resImages("folderFileImageListStream");
            theTree.ImageList = il;
            // If the menu cannot be loaded, the tree is left with one translated "No Data
            // Available" node and disabled, so nothing can be selected.
            try { loadMenuNew(); }
            catch (Exception) { theTree.Nodes.Clear(); theTree.Nodes.Add(new MyTreeNode2(Params.resTranslate("No Data Available"))); theTree.Enabled = false; }
            Controls.Add(theTree);
            hideTimer = new Timer();
            hideTimer.Interval = 300;
            hideTimer.Tick += new EventHandler(hideTimer_Tick);
            cleanupTimer = new Timer();
            cleanupTimer.Interval = 300;
            cleanupTimer.Tick += new EventHandler(cleanupTimer_Tick);
            theTree.FileSelected += new MyFileTreeView.FileSelectedEventHandler(OnFileSelectionChanged);
            OKlabel.Click += new EventHandler(selectButtonClick);
            theTree.DoubleClick += new EventHandler(theTree_DoubleClick);
            theTree.MouseEnter += new EventHandler(theTree_MouseEnter);
            theTree.MouseLeave += new EventHandler(theTree_MouseLeave);
            OKlabel.MouseEnter += new EventHandler(OKlabel_MouseEnter);
            OKlabel.MouseLeave += new EventHandler(OKlabel_MouseLeave);
            // Cursor polling starts as soon as the form is built, before it is shown.
            cleanupTimer.Start();
            PerformLayout();
            Invalidate(true);

		}
        
        /// <summary>
        /// Menu loding for the different modes which editor can run in
        /// </summary>
        private void loadMenuNew()
        {
            TreeViewUtils tvu = new TreeViewUtils();

            String handlerPath = Params.CodeBase + "tempScenarioFiles\\";

            // The chosen name is written into the shared Params.loadedMenuFile. Here the fallback
            // for other modes is the Medic menu file.
            if(RuntimeModeController.IsABCHandler())
            {
                Params.loadedMenuFile = Params.loadedABCMenuFile;
            }
            else if(RuntimeModeController.IsMiscHandler())
            {
                Params.loadedMenuFile = Params.loadedMiscMenuFile;
            }
            else
            {
                Params.loadedMenuFile = Params.loadedMedicMenuFile;
            }

            // An empty name means no mode-specific menu was loaded, so the default
            // Params.MENU_FILE is used instead of a file in tempScenarioFiles.
            if(Params.loadedMenuFile.Equals(""))
            {
                tvu.loadFromXMLFile(theTree, Params.MENU_FILE, Params.HANDLER_TYPE_STRING);
            }
            else tvu.loadFromXMLFile(theTree, handlerPath + Params.loadedMenuFile, Params.HANDLER_TYPE_STRING);
        }
		#region system-level and infrastructural methods

		/// <summary>
		/// A null value is treated as an empty string. translateEvent turns the stored attribute
		/// string into a tree path, and the last segment after the directory separator becomes
		/// selectedString. Any exception is swallowed, so a value that cannot be parsed leaves the
		/// current selection as it was, or only partly set.
		/// </summary>
		public void UnPackAttributes(string attributes)
		{
			//attributes myndab på formen MDC\\A\\B
			if(attributes == null)
			{
				attributes = "";
			}

			
			try 
			{
				selectedPath = TreeViewUtils.translateEvent(attributes,Params.HANDLER_TYPE_STRING);
				int cutpos = selectedPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				if(cutpos>-1){
					selectedString = selectedPath.Substring(cutpos+1);
				}
				else{
					selectedString = selectedPath.ToString();
				}
				
				theTree.setSelectedNodeFromPath(selectedPath);
			} 
			catch (System.Exception e)
			{
                e.ToString();
			}
		}	
				


		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
		}
		
		/// <summary>
		/// Reverses UnPackAttributes: a null selectedPath gives "", otherwise reTranslateEvent
		/// converts the tree path back to the stored attribute form.
		/// </summary>
		public string getAttributes()
		{
			String returnString = selectedPath;
			
			if(returnString==null)
			{
				returnString = "";
			}
			else
			{
				returnString = TreeViewUtils.reTranslateEvent(returnString, Params.HANDLER_TYPE_STRING);
			}

			return returnString;
		}
		/// <summary>
		/// The mode check runs Medic, then Misc, and otherwise ABC. A temporary event is filled
		/// from getAttributes, asked for its code, and disposed.
		/// </summary>
		public string getAssociatedCode()
		{
			// Instantiate to get a code
			ScenarioElement se;
			if(RuntimeModeController.IsMedicHandler())
			{
				se = new MedicationEvent();
			}
			else if(RuntimeModeController.IsMiscHandler())
			{
				se = new MiscActionEvent();
			}
			else
			{
				se = new ABCActionEvent();
			}

			se.UnPackAttributes(getAttributes());
			string returnString = se.getAssociatedCode();
			se.Dispose();
			return returnString;
		}

        /// <summary>
        /// Works the same way as getAssociatedCode, but returns the element's identification.
        /// </summary>
        public string getIdentification()
        {
            // parse the code out of the event
            ScenarioElement se;
            if (RuntimeModeController.IsMedicHandler())
            {
                se = new MedicationEvent();
            }
            else if (RuntimeModeController.IsMiscHandler())
            {
                se = new MiscActionEvent();
            }
            else
            {
                se = new ABCActionEvent();
            }
            se.UnPackAttributes(getAttributes());
            string id = se.getIdentification();
            se.Dispose();
            return id;
        }

		#endregion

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

        /// <summary>
        /// Layout: a 292x430 client area, a group box 108 high at the top and the OK label at
        /// y=407. "Performed" is checked by default and both up-downs start disabled. The form has
        /// no control box and a manual start position, so the caller must set Location.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKlabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.neverPerformedButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.secondUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.notPerformedButton = new System.Windows.Forms.RadioButton();
            this.performedButton = new System.Windows.Forms.RadioButton();
            this.minuteUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // OKlabel
            // 
            this.OKlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OKlabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OKlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKlabel.Location = new System.Drawing.Point(0, 407);
            this.OKlabel.Name = "OKlabel";
            this.OKlabel.Size = new System.Drawing.Size(292, 23);
            this.OKlabel.TabIndex = 1;
            this.OKlabel.Text = "Select This Event";
            this.OKlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.neverPerformedButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.secondUpDown);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.notPerformedButton);
            this.groupBox1.Controls.Add(this.performedButton);
            this.groupBox1.Controls.Add(this.minuteUpDown);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 108);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trigger handler when event...";
            // 
            // neverPerformedButton
            // 
            this.neverPerformedButton.Location = new System.Drawing.Point(8, 80);
            this.neverPerformedButton.Name = "neverPerformedButton";
            this.neverPerformedButton.Size = new System.Drawing.Size(172, 20);
            this.neverPerformedButton.TabIndex = 6;
            this.neverPerformedButton.Text = "Not Performed";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(144, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "sec";
            // 
            // secondUpDown
            // 
            this.secondUpDown.Enabled = false;
            this.secondUpDown.Location = new System.Drawing.Point(104, 60);
            this.secondUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.secondUpDown.Name = "secondUpDown";
            this.secondUpDown.Size = new System.Drawing.Size(40, 20);
            this.secondUpDown.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(64, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "min";
            // 
            // notPerformedButton
            // 
            this.notPerformedButton.Location = new System.Drawing.Point(8, 40);
            this.notPerformedButton.Name = "notPerformedButton";
            this.notPerformedButton.Size = new System.Drawing.Size(172, 20);
            this.notPerformedButton.TabIndex = 1;
            this.notPerformedButton.Text = "Not Performed Within";
            this.notPerformedButton.CheckedChanged += new System.EventHandler(this.OnNotPerformedCheckChanged);
            // 
            // performedButton
            // 
            this.performedButton.Checked = true;
            this.performedButton.Location = new System.Drawing.Point(8, 20);
            this.performedButton.Name = "performedButton";
            this.performedButton.Size = new System.Drawing.Size(172, 20);
            this.performedButton.TabIndex = 0;
            this.performedButton.TabStop = true;
            this.performedButton.Text = "Performed";
            this.performedButton.CheckedChanged += new System.EventHandler(this.OnNotPerformedCheckChanged);
            // 
            // minuteUpDown
            // 
            this.minuteUpDown.Enabled = false;
            this.minuteUpDown.Location = new System.Drawing.Point(24, 60);
            this.minuteUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.minuteUpDown.Name = "minuteUpDown";
            this.minuteUpDown.Size = new System.Drawing.Size(40, 20);
            this.minuteUpDown.TabIndex = 3;
            // 
            // EventListPopup
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 430);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OKlabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventListPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
            this.ResumeLayout(false);

        }

		protected override void ScaleCore(float dx,float dy)
		{
			base.ScaleCore (dx,dy);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		/// <summary>
		/// Runs 300 ms after hideTimer was started, unless it was stopped first, and closes the
		/// popup.
		/// </summary>
		protected void hideTimer_Tick(object sender,System.EventArgs e)
		{
            if (hideTimer.Enabled) { hideTimer.Stop(); }
            
            cleanupTimer.Stop();
			endThis();
		}
		/// <summary>
		/// Bounds of a top-level form and Cursor.Position are both screen coordinates. Trace: an
		/// outside tick gives 1 and starts hideTimer, another outside tick gives 2, and the next
		/// tick closes the form. Any tick with the cursor inside stops hideTimer and resets the
		/// count.
		/// </summary>
		protected void cleanupTimer_Tick(object sender,System.EventArgs e)
		{
            if (ticksOutside == 2)
            {
                hideTimer.Stop(); cleanupTimer.Stop();
                endThis();
                return;
            }

			if(this.Bounds.Contains(Cursor.Position))
			{
                if (hideTimer.Enabled) { hideTimer.Stop(); }
                ticksOutside = 0;
			}
			else
			{
                if (!hideTimer.Enabled) { hideTimer.Start(); }
				ticksOutside ++;
			}
		}

        protected void theTree_DoubleClick(object sender, EventArgs e)
        {
            
            // The screen cursor position is converted to tree coordinates to find the node that
            // was double-clicked. Folders and empty space are ignored, so only a leaf closes the
            // popup.
            MyTreeNode2 selectedNode = (MyTreeNode2)theTree.GetNodeAt(theTree.PointToClient(Cursor.Position));
            if (selectedNode == null || selectedNode.IsFolder || theTree.SelectedNode == null) { return; }
            cleanupTimer.Stop();
            hideTimer.Stop();

			endThis();
        }

		
		/// <summary>
		/// Both timers are stopped before Close so that neither ticks against a closed form.
		/// </summary>
		protected void endThis()
		{
            if(cleanupTimer.Enabled){cleanupTimer.Stop();}
			if(hideTimer.Enabled){ hideTimer.Stop();}
			
			Close();
		}
		/// <summary>
		/// Closes the form; the result is already held in selectedPath from the last FileSelected
		/// event and is read afterwards through getAttributes.
		/// </summary>
		protected void selectButtonClick(object sender,System.EventArgs e)
		{
            hideTimer.Stop();
            cleanupTimer.Stop();
			endThis();
		}
        /// <summary>
        /// Keeps the full path plus its last segment; for example "Folder\Event" gives "Event", and
        /// a path without a separator is kept whole.
        /// </summary>
        protected void OnFileSelectionChanged(object sender, string _path)
        {
            string s = _path;
            
            selectedPath = _path;
            int cutpos = _path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (cutpos != -1) { s = _path.Substring(cutpos + 1); }
            selectedString = s;
            Console.WriteLine("selectedString set to: " + selectedString);
            
            
        }
		/// <summary>
		/// Leaving the label restarts the hide countdown and removes the black hover highlight that
		/// OKlabel_MouseEnter applies.
		/// </summary>
		protected void OKlabel_MouseLeave(object sender,System.EventArgs e)
		{
            hideTimer.Start();
            OKlabel.BackColor = Color.FromKnownColor(KnownColor.Control);
            OKlabel.ForeColor = Color.Black;
            OKlabel.Invalidate();
		}
		
		protected void OKlabel_MouseEnter(object sender,System.EventArgs e)
		{
            hideTimer.Stop();
            OKlabel.BackColor = Color.Black;
            OKlabel.ForeColor = Color.White;
            OKlabel.Invalidate();
		}
        /// <summary>
        /// Entering the tree cancels the hide countdown, and leaving it starts the countdown again.
        /// </summary>
        protected void theTree_MouseEnter(object sender, EventArgs e)
        {
            hideTimer.Stop();
        }
        protected void theTree_MouseLeave(object sender, EventArgs e)
        {
            hideTimer.Start();
        }

        /// <summary>
        /// Shared by the performed and not-performed buttons. Checking "never performed" unchecks
        /// one of these buttons, which raises its CheckedChanged event, so the up-downs are enabled
        /// only while "not performed within" is checked.
        /// </summary>
        private void OnNotPerformedCheckChanged(object sender, System.EventArgs e)
        {
            if (notPerformedButton.Checked)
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
    }
}
