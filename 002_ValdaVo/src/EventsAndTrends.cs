/*
 * A dialog listing the events and trends used by the scenario in the ScenEdit main window.
 * displayMe calls update, which sets the title from the scenario name and then refreshes both
 * lists through updateData. Trends are listed in first-seen order without repeats. Events are
 * sorted, stripped of duplicates, and rewritten from their type-prefixed form into labelled
 * display text. update and displayMe read MainApp, so they need the form to have been built with
 * the ScenEdit constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection.Emit;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for EventsAndTrend.
    /// </summary>
    public class EventsAndTrends : System.Windows.Forms.Form
    {
        System.Windows.Forms.Label eventsLabel;
        System.Windows.Forms.Label trendsLabel;
        System.Windows.Forms.Button OKButton;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox eventList;
        private System.Windows.Forms.ListBox trendList;
        private System.Windows.Forms.Timer updateTimer;

        public EventsAndTrends()
        {
            InitializeComponent();
          
        }
        
        /// <summary>
        /// The owning main window, which supplies the scenario name, the used trends and the user
        /// events.
        /// </summary>
        private ScenEdit MainApp;
        
        /// <summary>
        /// Setting Owner keeps the dialog above the main window. The icon is taken from the
        /// ScenEdit resources.
        /// </summary>
        public EventsAndTrends (ScenEdit _ref)
        {
            MainApp = _ref;
            InitializeComponent();
            TranslateGUIstrings();
            Owner = _ref;

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValdaVo.ScenEdit));
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            
        }

        /// <summary>
        /// Example: "  demo.xml " is trimmed to "demo.xml" and cut to "demo", so the title ends in
        /// " [demo]"; a name without a dot is kept whole.
        /// </summary>
        public void update()
        {
            string stripped = MainApp.labelScenarioName.Text;
            stripped = stripped.Trim();

            int startOfExtensionIndex = stripped.LastIndexOf(".");

            if (startOfExtensionIndex != -1)
            {         
                stripped = stripped.Substring(0, startOfExtensionIndex);          
            }

            this.Text = Params.resTranslate("eventsAndTrendsTitle") + " [" + stripped + "]";
            updateData();
        }       
                       
        /// <summary>
        /// The user events are refreshed before either list is read. Any exception is swallowed,
        /// which can leave the lists partly filled, for example with trends filled and events
        /// cleared.
        /// </summary>
        private void updateData()
        {
            try
            {
                MainApp.updateUserEvents();
                trendList.Items.Clear();
                listUsedTrends(MainApp.UsedTrends);
                eventList.Items.Clear();
                listUsedEvents(MainApp.GetUserEventsWithHandlerEventsAdded());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compares membership only, so counts and order are ignored; for example ["a","a"] against
        /// the single item "a" gives false.
        /// </summary>
        private bool HasListChanged(System.Windows.Forms.ListBox.ObjectCollection objectCollection, System.Collections.ArrayList arrayList)
        {
            // Check if anything has been added to arrayList
            foreach (string element in arrayList)
            {
                if (!objectCollection.Contains(element))
                {
                    return true;
                }
            }

            // Check if anything has been deleted from arrayList
            foreach (string element in objectCollection)
            {
                if (!arrayList.Contains(element))
                {
                    return true;
                }
            }

            return false;
        }

        public void displayMe()
        {
            update();
            Visible = true;
        }

        /// <summary>
        /// Replaces the "&lt;...&gt;" placeholder texts with translated resources; update later
        /// overwrites the title with the scenario name added.
        /// </summary>
        private void TranslateGUIstrings()
        {
            this.Text = Params.resTranslate("eventsAndTrendsTitle");
            eventsLabel.Text = Params.resTranslate("labelEvents");
            trendsLabel.Text = Params.resTranslate("labelTrends");
            OKButton.Text = Params.resTranslate("labelOkText");                       
        }
        
        /// <summary>
        /// Each trend is checked against the ';'-joined text of the trends already added. For
        /// example, x, y, x lists x and y.
        /// </summary>
        private void listUsedTrends(System.Collections.ArrayList al)
        {
            String used = "";
            foreach(String trend in al) 
            {
                //Extract event from "tokens"
                String currentItem = trend;
                SupportClass.Tokenizer st = new SupportClass.Tokenizer(used, ";");
                bool alreadyExists = false;
                while (st.HasMoreTokens() && !alreadyExists)
                {
                    String eventato = st.NextToken();
                    if (currentItem.Equals(eventato))
                    {
                        alreadyExists = true;
                    }      
                }

                if (!alreadyExists)
                {
                    trendList.Items.Add(currentItem);
                    used += currentItem + ";";
                }
            }
        }
        
        /// <summary>
        /// Sorts the caller's list in place, then removes adjacent duplicates walking backwards, so
        /// the indices still to be visited stay valid; for example b, a, b becomes a, b, b and then
        /// a, b.
        /// </summary>
        private void listUsedEvents(System.Collections.ArrayList al)
        {   
            al.Sort();

            // remove duplicates
            for (int i = al.Count-1; i > 0; i--)
            {
                if((string)al[i] == (string)al[i-1])
                    al.RemoveAt(i);
            }

            String used = "";
			String stripAbcString   = "";
			String stripMiscString  = "";
			String stripMedicString = "";
            SupportClass.Tokenizer st = null;

            foreach(String evStr in al) 
            {
                //Extract event from "tokens"
                String currentItem = String.Copy(evStr);
                // Each entry's first three characters are a type marker and are dropped. If the
                // remainder equals one of the ';'-separated default names, it is translated. Only
                // the text after the last backslash is shown, after a translated label and tabs;
                // for example "Group\Item" becomes label + ":\t\tItem".
                if (currentItem.StartsWith(TreeViewUtils.ABCMenuType))
                {
                    currentItem = currentItem.Substring(3);
                    stripAbcString =  Params.DefaultABC.ToString();
					st = new SupportClass.Tokenizer(stripAbcString, ";");

					while (st.HasMoreTokens())
					{
						stripAbcString = st.NextToken();
						if (currentItem.Equals(stripAbcString))
						{
							currentItem = Params.DefaultABC.translate(stripAbcString);
						}      
					}
					currentItem = Params.resTranslate("titleABCEventText") + ":\t\t" + currentItem.Substring(currentItem.LastIndexOf("\\")+1);
                }
                else if (currentItem.StartsWith(TreeViewUtils.MiscMenuType))
				{
					currentItem = currentItem.Substring(3);
					stripMiscString =  Params.DefaultMisc.ToString();
					st = new SupportClass.Tokenizer(stripMiscString, ";");

					while (st.HasMoreTokens())
					{
						stripMiscString = st.NextToken();
						if (currentItem.Equals(stripMiscString))
						{
							currentItem = Params.DefaultMisc.translate(stripMiscString);
						}      
					}
					currentItem = Params.resTranslate("titleMiscellaneousEventText") + ":\t" + currentItem.Substring(currentItem.LastIndexOf("\\")+1);
                }
                else if (currentItem.StartsWith(TreeViewUtils.MedicMenuType))
				{
					currentItem = currentItem.Substring(3);
					stripMedicString =  Params.DefaultMedication.ToString();
					st = new SupportClass.Tokenizer(stripMedicString, ";");

					while (st.HasMoreTokens())
					{
						stripMedicString = st.NextToken();
						if (currentItem.Equals(stripMedicString))
						{
							currentItem = Params.DefaultMedication.translate(stripMedicString);
						}      
					}
					currentItem = Params.resTranslate("titleMedicationEventText") + ":\t" + currentItem.Substring(currentItem.LastIndexOf("\\")+1);
                }
                else if (currentItem.StartsWith("OTH"))
                {
                    currentItem = currentItem.Substring(3);
                }

                // Blank results are not listed; for example an entry of just "OTH" becomes "".
                if (currentItem.Trim().Equals(String.Empty) == false)
                {
                    eventList.Items.Add(currentItem);
                    used += currentItem + ";";
                }
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.eventsLabel = new System.Windows.Forms.Label();
            this.trendsLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.eventList = new System.Windows.Forms.ListBox();
            this.trendList = new System.Windows.Forms.ListBox();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // eventsLabel
            // 
            this.eventsLabel.Location = new System.Drawing.Point(8, 0);
            this.eventsLabel.Name = "eventsLabel";
            this.eventsLabel.Size = new System.Drawing.Size(248, 24);
            this.eventsLabel.TabIndex = 0;
            this.eventsLabel.Text = "<Events>";
            this.eventsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // trendsLabel
            // 
            this.trendsLabel.Location = new System.Drawing.Point(280, 0);
            this.trendsLabel.Name = "trendsLabel";
            this.trendsLabel.Size = new System.Drawing.Size(248, 24);
            this.trendsLabel.TabIndex = 1;
            this.trendsLabel.Text = "<Trends>";
            this.trendsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.BackColor = System.Drawing.SystemColors.Control;
            this.OKButton.Location = new System.Drawing.Point(448, 240);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(80, 24);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "<OK>";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OnOK);
            // 
            // eventList
            // 
            this.eventList.HorizontalScrollbar = true;
            this.eventList.Location = new System.Drawing.Point(8, 24);
            this.eventList.Name = "eventList";
            this.eventList.Size = new System.Drawing.Size(256, 199);
            this.eventList.TabIndex = 5;
            // 
            // trendList
            // 
            this.trendList.HorizontalScrollbar = true;
            this.trendList.Location = new System.Drawing.Point(280, 24);
            this.trendList.Name = "trendList";
            this.trendList.Size = new System.Drawing.Size(248, 199);
            this.trendList.TabIndex = 6;
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 10000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // EventsAndTrends
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
            this.ClientSize = new System.Drawing.Size(536, 272);
            this.Controls.Add(this.trendList);
            this.Controls.Add(this.eventList);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.trendsLabel);
            this.Controls.Add(this.eventsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventsAndTrends";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<Used Events and Trends>";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EventsAndTrends_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handles both the Closing event and the OK button. It hides the form, then calls
        /// base.Dispose(true), which skips this class's own Dispose override. e is never read, so
        /// OnOK can pass null.
        /// </summary>
        private void OnClose(object sender, CancelEventArgs e)
        {
            Visible = false;
            base.Dispose(true);
        }

        private void OnOK(object sender, System.EventArgs e)
        {
            OnClose(OKButton, null);
        }

        private void EventsAndTrends_Paint(object sender, PaintEventArgs e)
        {
        }

        private void updateTimer_Tick(object sender, System.EventArgs e)
        {
        }
    }
}
