/*
 * Base panel for a monitor screen layout: it holds a static catalogue of monitor items in three
 * lists (waveform, numeric, numeric-waveform), and subclasses place MonitorLabel controls on it.
 * Clicking a label makes it the selected one in lastClickedLabel and fills the shared
 * MonitorSelection window with candidates of that label's field type. The window then shows the
 * current content as selected, with the idle and radio buttons set to match. Load and Store turn
 * the labels' contents into tab-separated text lines and back, with each label's control Name as
 * the key. Load clears the selection first, so the window and the labels stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
	public class MonitorLayoutPanel : UserControl
	{
		/// <summary>
		/// Each item pairs a translated display text with a fixed internal name and a field type;
		/// the internal name is what the Find*ItemByName methods, Store and the NONE check in
		/// OnFieldClicked compare against.
		/// </summary>
		public static MonitorItem ECGPrimary_MonitorItem =
			new MonitorItem(Params.resTranslate("PRIMARY_ECG_LEAD"),
			"Primary ECG Lead", FieldTypes.WAVEFORM);
		public static MonitorItem ECGSecondary_MonitorItem =
			new MonitorItem(Params.resTranslate("SECONDARY_ECG_LEAD"),
			"Secondary ECG Lead", FieldTypes.WAVEFORM);
		public static MonitorItem ArterialBP_MonitorItem = 
			new MonitorItem(Params.resTranslate("Arterial BP"), 
			"Arterial BP", FieldTypes.WAVEFORM);
		public static MonitorItem SPO2_MonitorItem = 
			new MonitorItem(Params.resTranslate("PLETH_SPO2"), 
                "Pleth(SpO2)", FieldTypes.WAVEFORM);              
		public static MonitorItem CVP_MonitorItem = 
			new MonitorItem(Params.resTranslate("CVP"), 
			"CVP", FieldTypes.WAVEFORM);
		public static MonitorItem PAP_MonitorItem = 
			new MonitorItem(Params.resTranslate("PAP"), 
			"PAP", FieldTypes.WAVEFORM);
		public static MonitorItem CO2_MonitorItem = 
			new MonitorItem(Params.resTranslate("CO2"), 
            "CO2",  FieldTypes.WAVEFORM);
        /// <summary>
        /// There are three NONE items, one per field type, so a cleared label gets a placeholder of
        /// its own kind (see FindAndClearFieldByContentName).
        /// </summary>
        public static MonitorItem NOWAVE_MonitorItem =
            new MonitorItem(Params.resTranslate("NONE"), 
				"NONE", FieldTypes.WAVEFORM);
		public static MonitorItem ICP_MonitorItem =
			new MonitorItem(Params.resTranslate("ICP"), 
			"ICP", FieldTypes.WAVEFORM);

		public static MonitorItem AwRR_MonitorItem = 
			new MonitorItem(Params.resTranslate("awRR"), 
			"awRR", FieldTypes.NUMERIC);
		public static MonitorItem Tblood_MonitorItem = 
			new MonitorItem(Params.resTranslate("Tblood"), 
			"Tblood", FieldTypes.NUMERIC);
		public static MonitorItem Tperi_MonitorItem = 
			new MonitorItem(Params.resTranslate("Tperi"), 
			"Tperi", FieldTypes.NUMERIC);
		public static MonitorItem CO_MonitorItem = 
			new MonitorItem(Params.resTranslate("C.O."), 
			"C.O.",  FieldTypes.NUMERIC);
		public static MonitorItem TOF_MonitorItem = 
			new MonitorItem(Params.resTranslate("TOF"), 
			"TOF",  FieldTypes.NUMERIC);
		public static MonitorItem O2_MonitorItem =
			new MonitorItem(Params.resTranslate("O2"), 
			"O2", FieldTypes.NUMERIC);
		public static MonitorItem N2O_MonitorItem = 
			new MonitorItem(Params.resTranslate("N2O"),
			"N2O", FieldTypes.NUMERIC);
		public static MonitorItem Agent_MonitorItem = 
			new MonitorItem(Params.resTranslate("AGT"), 
			"Agent", FieldTypes.NUMERIC);
		public static MonitorItem Pulse_MonitorItem = 
			new MonitorItem(Params.resTranslate("Pulse"), 
			"Pulse", FieldTypes.NUMERIC);
		/// <summary>
		/// Uses the same translation key as ICP_MonitorItem, but the internal name "ICPN" keeps the
		/// numeric entry apart from the waveform one.
		/// </summary>
		public static MonitorItem ICPN_MonitorItem =
			new MonitorItem(Params.resTranslate("ICP"), 
			"ICPN", FieldTypes.NUMERIC);
        public static MonitorItem NONUM_MonitorItem =
            new MonitorItem(Params.resTranslate("NONE"), 
				"NONE", FieldTypes.NUMERIC);
        public static MonitorItem NBP_MonitorItem =
            new MonitorItem(Params.resTranslate("NBP"),
                "NBP", FieldTypes.NUMERIC_WAVEFORM);
        public static MonitorItem NONUMWAVE_MonitorItem =
            new MonitorItem(Params.resTranslate("NONE"), 
				"NONE", FieldTypes.NUMERIC_WAVEFORM);

        /// <summary>
        /// Static initializers run in textual order, so these arrays must stay below the items they
        /// list or they would hold nulls; array order is the order candidates are handed to the
        /// selection window.
        /// </summary>
        internal static MonitorItem [] waveformListItems = 
			new MonitorItem[] { ECGPrimary_MonitorItem, ECGSecondary_MonitorItem, 
								  ArterialBP_MonitorItem, SPO2_MonitorItem, CVP_MonitorItem, 
								  PAP_MonitorItem, CO2_MonitorItem, NOWAVE_MonitorItem };
		internal static MonitorItem [] numericListItems = 
			new MonitorItem[] { AwRR_MonitorItem, Tblood_MonitorItem, Tperi_MonitorItem, 
								  CO_MonitorItem, TOF_MonitorItem, O2_MonitorItem, 
								  N2O_MonitorItem, Agent_MonitorItem, Pulse_MonitorItem, 
								  ICPN_MonitorItem, NONUM_MonitorItem };
        internal static MonitorItem[] numericWaveformListItems =
            new MonitorItem[] { NBP_MonitorItem, NONUMWAVE_MonitorItem };

		MonitorSelection selectionWindow;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by OnFieldClicked and used to take the highlight off the previous label;
		/// ClearSelectionList unselects it but leaves the reference in place.
		/// </summary>
		private MonitorLabel lastClickedLabel=null;
		public MonitorLabel LastClickedLabel 
		{
			get { return lastClickedLabel;}
		}

		public enum FieldTypes {NUMERIC, WAVEFORM, NUMERIC_WAVEFORM};
		public enum InitialStates {OFF, ON, IDLE};

		/// <summary>
		/// With this constructor selectionWindow stays null, so OnFieldClicked and
		/// ClearSelectionList need the MonitorSelection constructor.
		/// </summary>
		public MonitorLayoutPanel()
		{
			InitializeComponent();
		}
		public MonitorLayoutPanel(MonitorSelection ms)
		{
			selectionWindow=ms;
			this.BackColor = Color.Black;
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Name = "MonitorLayoutPanel";
			this.Size = new System.Drawing.Size(344, 336);
		}

		#endregion

		public virtual string GetLayoutDescription()
		{
			return "";
		}
		/// <summary>
		/// Subclasses hook this to each label's Click. Radio buttons are enabled first and may be
		/// disabled again further down for NONE content, so that order has to stay.
		/// </summary>
		public virtual void OnFieldClicked(object sender, EventArgs e)
		{
			// Check sender ~ MonitorLabel
			if ( !(sender is MonitorLabel )) return;

			// unselect previously selected MonitorLabel
			if (lastClickedLabel != null) lastClickedLabel.IsSelected = false;
			selectionWindow.enableRadioButtons(true);

			// get label
			MonitorLabel ml = (MonitorLabel)sender;
			ml.IsSelected = true;
			lastClickedLabel = ml;
			
			// Get available items
			if ( ml.Editable ) {
				// The list is rebuilt from the catalogue for the label's field type, and then the
				// window's matching moveUnavailable call adjusts it for that type.
				selectionWindow.ClearList();
                if (ml.FieldType == FieldTypes.NUMERIC)
                {
                    selectionWindow.fillWithItems(numericListItems);
                    selectionWindow.moveUnavailableNumericItems();
                }
                else if (ml.FieldType == FieldTypes.WAVEFORM)
                {
                    selectionWindow.fillWithItems(waveformListItems);
                    selectionWindow.moveUnavailableWaveformItems();
                }
                else if (ml.FieldType == FieldTypes.NUMERIC_WAVEFORM)
                {
                    selectionWindow.fillWithItems(numericWaveformListItems);
                    selectionWindow.moveUnavailableNumericWaveformItems();
                }
                else
                {
                    // Reached only when FieldType matches none of the three cases above; both
                    // catalogues are merged and removeNoneItem is called.
                    selectionWindow.fillWithItems(numericListItems);
                    selectionWindow.fillWithItems(waveformListItems);
                    selectionWindow.moveUnavailableNumericAndWaveformItems();
                    selectionWindow.removeNoneItem();
                }

            }

			// Clear listbox:
			else {
				// A non-editable label gets an empty list, but the steps below still run: its
				// content is selected and its radio state is set.
				selectionWindow.ClearList();
			}

			// Select the correct item in the list
			if (ml.Content != null)
			{
				// The window is searched by the translated displayName, not the internal name.
				selectionWindow.selectItem(ml.Content.displayName);
			}

			// Set correct buttons available		
			if (ml.Editable)
			{
                // Idle is offered for waveform content and withheld for numeric content. For a
                // NUMERIC_WAVEFORM label the content's own fieldType decides, and content that is
                // itself NUMERIC_WAVEFORM (such as NBP_MonitorItem) hits neither branch, so the
                // idle button keeps its previous state.
                if (ml.FieldType == FieldTypes.NUMERIC)
                {
                    selectionWindow.enableIdleButton(false);
                }
                else if (ml.FieldType == FieldTypes.WAVEFORM)
                {
                    selectionWindow.enableIdleButton(true);
                }
                else if (ml.FieldType == FieldTypes.NUMERIC_WAVEFORM && ml.Content != null)
                {
                    if (ml.Content.fieldType == FieldTypes.NUMERIC)
                    {
                        selectionWindow.enableIdleButton(false);
                    }
                    else if (ml.Content.fieldType == FieldTypes.WAVEFORM)
                    {
                        selectionWindow.enableIdleButton(true);
                    }
                }
			}
			else {
				selectionWindow.enableIdleButton(true);
			}
            
			//Disable radiobuttons if content is NONE
			if ( ml.Content != null && (ml.Content.name.Equals("NONE") || ml.Content.name.Equals("Secondary ECG Lead")))
			{
				selectionWindow.enableRadioButtons(false);
			}

			// Set correct radiobutton checked
			selectionWindow.setInitialButton(ml.InitialState);
		}
		/// <summary>
		/// Empties the window's list and unhighlights the current label without forgetting it.
		/// </summary>
		public void ClearSelectionList() 
		{
			selectionWindow.ClearList();
			if (lastClickedLabel != null) lastClickedLabel.IsSelected = false;
		}

		public virtual void ResetToDefaults() {}

		// fill with cursim file info
		public virtual void Load(string _parseMe) 
		{
			// Every label's content is cleared before parsing, so labels not named in the text end
			// with null content, and Store then skips them.
			ClearSelectionList();
			
			foreach (Control c in this.Controls)
				if (c is MonitorLabel) ((MonitorLabel)c).Content=null;

			SupportClass.Tokenizer tokensperline = new SupportClass.Tokenizer(_parseMe, "\n");

			SupportClass.Tokenizer token;
			while (tokensperline.HasMoreTokens())
			{
				// Each line is split on tab, CR and LF into the label name, display name, internal
				// name, field type text and an optional initial state; for example
				// "numeric1\tTperi\tTperi\tNUMERIC" fills numeric1 and leaves the state as "On".
				token = new SupportClass.Tokenizer(tokensperline.NextToken(), "\t\r\n");

                string _className = token.NextToken();

                // A line starting with one of these markers stops parsing, so every line after it
                // is ignored.
                if (_className.StartsWith("UNAVAILABLE") ||
                    _className.StartsWith("LAYOUT_NAME") ||
                    _className.StartsWith("SHOW_CTG")) 
                    break;

                string _displayName = token.NextToken();
                string _name = token.NextToken();
                string _itemFieldType = token.NextToken();
                string _initialstate = "On";
                if (token.HasMoreTokens())
                {
                    _initialstate = token.NextToken();
                }
			

				// Type text that matches none of the known forms falls back to NUMERIC_WAVEFORM.
				FieldTypes ft = FieldTypes.NUMERIC_WAVEFORM;
				if (_itemFieldType.Equals("WAVE")) ft=FieldTypes.WAVEFORM;
				else if (_itemFieldType.Equals("NUMERIC")) ft=FieldTypes.NUMERIC;
                else if (_itemFieldType.Equals("NUMERICWAVE")) ft = FieldTypes.NUMERIC_WAVEFORM;
				

				// The item is built fresh from the text instead of being looked up in the
				// catalogue, so it is a different object from the static items even when the names
				// match.
				MonitorItem mic = new MonitorItem(_displayName, _name, ft);
				// A line whose first field names no MonitorLabel on this panel is dropped.
				MonitorLabel field = (FindFieldByClassName(_className));
				if (field!=null) {
					field.Content=mic;
					field.InitialState=field.InitialStateTextToEnum(_initialstate);
				}
			}
		}

		/// <summary>
		/// The first line is the panel's Name; then each label with content gets the line Name,
		/// displayName, internal name, type text and initial-state text, tab-separated and in
		/// Controls order. The type text comes from the label's FieldType, not the content's, and
		/// anything other than NUMERIC or WAVEFORM is written as "WAVE_NUMERIC".
		/// </summary>
		public virtual string Store() 
		{
			System.Text.StringBuilder stb = new System.Text.StringBuilder();

			stb.Append(this.Name+"\n");
			
			foreach (Control c in this.Controls)
			{
				if (c is MonitorLabel) {
					MonitorLabel o = (MonitorLabel) c;
					if (o.Content != null) {
						stb.Append(o.Name+"\t");
						stb.Append(o.Content.displayName+"\t");
						stb.Append(o.Content.name+"\t");

                        switch (o.FieldType)
                        {
                            case FieldTypes.NUMERIC:
                                stb.Append("NUMERIC\t");
                                break;
                            case FieldTypes.WAVEFORM:
                                stb.Append("WAVE\t");
                                break;
                            default:
                                stb.Append("WAVE_NUMERIC\t");
                                break;
                        }

                        stb.Append(o.InitialStateEnumToText(o.InitialState) + "\n");
					}
				}
			}

			return stb.ToString();
		}

		/// <summary>
		/// Exact, case-sensitive match on the control's Name; non-label controls with that name are
		/// passed over.
		/// </summary>
		protected MonitorLabel FindFieldByClassName(string s)
		{
			
			foreach (Control c in this.Controls)
				if (c.Name.Equals(s) && c is MonitorLabel ) 
					return (MonitorLabel)c;

			return null;
		}

		/// <summary>
		/// Looks up by internal name in the waveform catalogue only; returns null when absent.
		/// </summary>
		public MonitorItem FindWaveformItemByName(string s)
		{
			foreach (MonitorItem mi in waveformListItems)
				if (mi.name.Equals(s)) return mi;
			return null;
		}
		
		public MonitorItem FindNumericItemByName(string s)
		{
			foreach (MonitorItem mi in numericListItems)
				if (mi.name.Equals(s)) return mi;
			return null;
		}

        public MonitorItem FindNumericWaveformItemByName(string s)
        {
            foreach (MonitorItem mi in numericWaveformListItems)
                if (mi.name.Equals(s)) return mi;
            return null;
        }
		
		/// <summary>
		/// Only the first label whose content has internal name s is changed: it gets the NONE item
		/// of that content's field type and is invalidated so it repaints. Returns that label, or
		/// null when none matches.
		/// </summary>
		public MonitorLabel FindAndClearFieldByContentName(string s)
		{
			
			foreach (Control c in this.Controls)
			{
				if (c is MonitorLabel)
				{
					MonitorLabel mf = (MonitorLabel) c;
					if (mf.Content != null && mf.Content.name==s) 
					{
                        if (mf.Content.fieldType == FieldTypes.NUMERIC)
                        {
                            mf.Content = NONUM_MonitorItem;
                        }
                        else if (mf.Content.fieldType == FieldTypes.WAVEFORM)
                        {
                            mf.Content = NOWAVE_MonitorItem;
                        }
                        else mf.Content = NONUMWAVE_MonitorItem;
						c.Invalidate();
						return mf;
					}
				}
			}

			return null;
		}
	}
}
