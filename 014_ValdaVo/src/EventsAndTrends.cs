/*
 * Shows, in a fixed dialog, the trends and events used by the scenario loaded in the owning
 * ScenEdit window. The ScenEdit constructor keeps that window as MainApp, builds the controls,
 * translates their texts and reuses the main window's icon. displayMe calls update, which puts the
 * scenario name without its extension in the title and then refills both lists from MainApp.
 * Trends are listed once each, in the order they first appear. Events are sorted and deduplicated,
 * and entries with a known category prefix get a translated title and a translated short name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for EventsAndTrends.
	/// </summary>
	public class EventsAndTrends : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label eventsLabel;
		private System.Windows.Forms.Label trendsLabel;
		private System.Windows.Forms.Button OKButton;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListBox eventList;
		private System.Windows.Forms.ListBox trendList;
		private System.Windows.Forms.Timer updateTimer;
	
		/// <summary>
		/// Set only by the one-argument constructor; update and updateData read the scenario name,
		/// trends and events through it.
		/// </summary>
		private ScenEdit MainApp;

		public EventsAndTrends()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public EventsAndTrends(ScenEdit _ref)
		{
			MainApp = _ref;
			// Must run before TranslateGUIstrings, which writes to the labels and button that
			// InitializeComponent creates.
			InitializeComponent();

			TranslateGUIstrings();

			Owner = _ref;
			// Loads the icon from ScenEdit's resources, so the dialog shows the same icon as the
			// main window.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScenEdit));
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		}

		public void update()
		{
			string str = MainApp.labelScenarioName.Text;
			str = str.Trim();
			// Example: "  flow.scn " trims to "flow.scn", the last dot is at 4, and the title ends
			// in " [flow]"; a name with no dot is kept whole.
			int point = str.LastIndexOf(".");
			if(point != -1) str = str.Substring(0,point);
			this.Text = Params.resTranslate("eventsAndTrendsTitle") + " [" + str + "]";			

			updateData();
		}

		private void updateData()
		{
		    try
		    {
			
				// Refreshes the user events before they are read, so the event list reflects the
				// editor's current state.
				MainApp.updateUserEvents();

				// Any exception is swallowed, so the lists can end up partly refilled; for
				// example, trends are already rebuilt when a failure in the event call leaves the
				// event list cleared.
				trendList.Items.Clear();
				listUsedTrends(MainApp.UsedTrends);
			
				eventList.Items.Clear();
				listUsedEvents(MainApp.GetUserEventsWithHandlerEventsAdded());
			}
			catch(System.Exception){}
		}
			
		/// <summary>
		/// Returns true when a string in either collection is missing from the other. Only
		/// membership is compared, so ["a","a"] against ["a"] gives false; every element is cast to
		/// string.
		/// </summary>
		private bool HasListChanged(System.Windows.Forms.ListBox.ObjectCollection objectCollection, ArrayList arrayList)
		{
			string str;
			foreach (object o in arrayList)
			{
				str = (string)o;
				
				//Get object from the new arraylist
				if (!objectCollection.Contains(str))
				{
					//Object not found so the list has changed
					return true;
				}

			}

			foreach (object o in objectCollection)
			{
				str = (string)o;
								
				if (!arrayList.Contains(str))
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

		private void TranslateGUIstrings()
		{
			this.Text = Params.resTranslate("eventsAndTrendsTitle");
			eventsLabel.Text = Params.resTranslate("labelEvents");
			trendsLabel.Text = Params.resTranslate("labelTrends");
			OKButton.Text = Params.resTranslate("labelOkText");
		}

		private void listUsedTrends(ArrayList al)
		{
			// Holds a ";"-joined record of the trends already added, and each new trend is scanned
			// against it. Example: HR, SpO2, HR lists HR and SpO2.
			string addedTrends = "";
			foreach(string eachTrend in al)
			{
				string tempTrend = eachTrend;
				SupportClass.Tokenizer tok = new SupportClass.Tokenizer(addedTrends, ";");
				bool trendExists = false;
				while(tok.HasMoreTokens() && !trendExists)
				{
					string str = tok.NextToken();
					if(tempTrend.Equals(str)) trendExists = true;
				}
				if(!trendExists)
				{
					trendList.Items.Add(tempTrend);
					addedTrends = addedTrends + tempTrend + ";" ;
				}
			}
		}


		private void listUsedEvents(ArrayList al)
		{
			//make sure there are no duplicates
			al.Sort();
			// Walks backwards so that RemoveAt does not shift indices that are still to be
			// checked; [a,b,b] becomes [a,b].
			for(int i=al.Count-1;i>0;i--)
			{
				if((string)al[i] == (string)al[i-1])
				{
					al.RemoveAt(i);
				}
			}
			string addedEvents = "";
			string className = "";
			SupportClass.Tokenizer tok = null;
			foreach(string eachEvent in al)
			{
				string str = string.Copy(eachEvent);
				// Drops the first three characters of the entry as its prefix, replaces a
				// remainder that matches one of the ";"-separated default names with its
				// translation, and then adds the translated category title.
				if(str.StartsWith(TreeViewUtils.ABCMenuType))
				{
					str = str.Substring(3);
					className = Params.DefaultABC.ToString();
					tok = new SupportClass.Tokenizer(className, ";");
					while(tok.HasMoreTokens())
					{
						className = tok.NextToken();
						if(str.Equals(className)) str = Params.DefaultABC.translate(className);
					}
					// When there is no backslash, LastIndexOf gives -1, so +1 keeps the whole
					// string.
					str = Params.resTranslate("titleABCEventText") + ":\t\t" + str.Substring(str.LastIndexOf("\\")+1);
				}
				else if(str.StartsWith(TreeViewUtils.MiscMenuType))
				{
					str  = str.Substring(3);
					className = Params.DefaultMisc.ToString();
					tok = new SupportClass.Tokenizer(className, ";");
					while(tok.HasMoreTokens())
					{
						className = tok.NextToken();
						if(str.Equals(className)) str = Params.DefaultMisc.translate(className);
					}
					str = Params.resTranslate("titleMiscellaneousEventText") + ":\t" + str.Substring(str.LastIndexOf("\\")+1);
				}
				else if(str.StartsWith(TreeViewUtils.MedicMenuType))
				{
					str  = str.Substring(3);
					className = Params.DefaultMedication.ToString();
					tok = new SupportClass.Tokenizer(className, ";");
					while(tok.HasMoreTokens())
					{
						className = tok.NextToken();
						if(str.Equals(className)) str = Params.DefaultMedication.translate(className);
					}
					str = Params.resTranslate("titleMedicationEventText") + ":\t" + str.Substring(str.LastIndexOf("\\")+1);

				}
				else if(str.StartsWith("OTH"))
				{
					// "OTH" entries are shown without a title, and entries with no recognised
					// prefix are shown unchanged.
					str = str.Substring(3);
				}
					
				// Skips entries that are blank after processing, such as an entry that is exactly
				// "OTH".
				if(!str.Trim().Equals(string.Empty))
				{
					eventList.Items.Add(str);
					addedEvents = addedEvents + str + ";";
				}
					
			}
		}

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

			this.eventsLabel.Location = new System.Drawing.Point(8, 0);
			this.eventsLabel.Name = "eventsLabel";
			this.eventsLabel.Size = new System.Drawing.Size(248, 24);
			this.eventsLabel.TabIndex = 0;
			this.eventsLabel.Text = "<Events>";
			this.eventsLabel.TextAlign = ((System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.BottomLeft));
			this.trendsLabel.Location = new System.Drawing.Point(280, 0);
			this.trendsLabel.Name = "trendsLabel";
			this.trendsLabel.Size = new System.Drawing.Size(248, 24);
			this.trendsLabel.TabIndex = 1;
			this.trendsLabel.Text = "<Trends>";
			this.trendsLabel.TextAlign = ((System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.BottomLeft));
			
			
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Location = new System.Drawing.Point(448, 240);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 24);
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "<OK>";
			this.OKButton.UseVisualStyleBackColor = false;
			this.OKButton.Click += new System.EventHandler(this.OnOK);
			this.eventList.HorizontalScrollbar = true;
			this.eventList.Location = new System.Drawing.Point(8, 24);
			this.eventList.Name = "eventList";
			this.eventList.Size = new System.Drawing.Size(256, 199);
			this.eventList.TabIndex = 5;
			this.trendList.HorizontalScrollbar = true;
			this.trendList.Location = new System.Drawing.Point(280, 24);
			this.trendList.Name = "trendList";
			this.trendList.Size = new System.Drawing.Size(248, 199);
			this.trendList.TabIndex = 6;
			this.updateTimer.Enabled = true;
			this.updateTimer.Interval = 10000;
			this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)),((System.Byte)(192)),((System.Byte)(220)));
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

		//For events
		
		private void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hides the dialog and disposes the form. OK goes through the same path, passing null
			// event arguments.
			Visible = false;
			base.Dispose(true);
		}
		
		private void OnOK(object sender, System.EventArgs e)
		{
			OnClose(this.OKButton,null);
		}

		#endregion

		private void EventsAndTrends_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}


		private void updateTimer_Tick(object sender, System.EventArgs e)
		{
		}
	}
}
