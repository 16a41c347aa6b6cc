using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// The monitor layout dialog: the user picks one of the layouts (BigNumLayout,
	/// Waveform3/4/5Layout), clicks a field of it and chooses what the field shows from the list,
	/// with its initial state (on, off, idle). The layout is kept as text: the panel's Store()
	/// (first line the panel name, then one line per field), then "LAYOUT_NAME\t&lt;name&gt;" and, when
	/// the CTG display is checked, "SHOW_CTG\t1".
	/// In layout-dialog mode (started by the ValdaVo host with handle=) the result is also
	/// written to tmpLayoutFile and sent to the host window with WM_COPYDATA.
	/// </summary>
	public class MonitorSelection : Form
	{
		public string tmpLayoutFile = "";
		public string layoutFolder = "";
		public string strValdaVoHandle = "";

		private MonitorLayoutPanel[] layouts;
		private MonitorLayoutPanel currentLayout;
		private ComboBox layoutChooser = new ComboBox();
		private Panel layoutArea = new Panel();
		private ListBox itemList = new ListBox();
		private RadioButton onButton = new RadioButton();
		private RadioButton offButton = new RadioButton();
		private RadioButton idleButton = new RadioButton();
		private CheckBox showCtgCheckBox = new CheckBox();
		private Label selectedLayoutLabel = new Label();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private bool layoutMode;
		private bool updating;

		// the data types sent to the host with WM_COPYDATA
		private const int COPYDATA_HANDLE = 1;
		private const int COPYDATA_LAYOUT = 2;

		public MonitorSelection()
		{
			Text = Params.resTranslate("titleMonitorSelectionText");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(700, 430);

			layouts = new MonitorLayoutPanel[] { new BigNumLayout(this), new Waveform3Layout(this), new Waveform4Layout(this), new Waveform5Layout(this) };
			layoutChooser.DropDownStyle = ComboBoxStyle.DropDownList;
			layoutChooser.Location = new Point(12, 12);
			layoutChooser.Width = 464;
			foreach (MonitorLayoutPanel p in layouts)
				layoutChooser.Items.Add(LayoutDisplayName(p.Name));
			layoutChooser.SelectedIndexChanged += new EventHandler(OnLayoutChosen);

			layoutArea.Location = new Point(12, 40);
			layoutArea.Size = new Size(464, 336);
			// each layout is stretched to the area's height, so that its lowest fields (Big numerics'
			// 40-px waveform 3) show the item's name apart from its start state below it
			foreach (MonitorLayoutPanel p in layouts)
				p.Scale(new SizeF(1f, (float)layoutArea.Height / p.Height));
			selectedLayoutLabel.Location = new Point(12, 384);
			selectedLayoutLabel.Size = new Size(464, 20);
			selectedLayoutLabel.Visible = false;

			itemList.Location = new Point(488, 12);
			itemList.Size = new Size(200, 260);
			itemList.SelectedIndexChanged += new EventHandler(OnItemChosen);
			onButton.Text = Params.resTranslate("monitorFieldOnText");
			offButton.Text = Params.resTranslate("monitorFieldOffText");
			idleButton.Text = Params.resTranslate("monitorFieldIdleText");
			int y = 280;
			foreach (RadioButton rb in new RadioButton[] { onButton, offButton, idleButton })
			{
				rb.Location = new Point(488, y);
				rb.Width = 200;
				rb.CheckedChanged += new EventHandler(OnStateChosen);
				y += 24;
			}
			showCtgCheckBox.Text = Params.resTranslate("displayCtgText");
			showCtgCheckBox.Location = new Point(488, y);
			showCtgCheckBox.Width = 200;
			showCtgCheckBox.Visible = false;

			okButton.Text = Params.resTranslate("labelOkText");
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(524, 396);
			cancelButton.Text = Params.resTranslate("labelCancelText");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(610, 396);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Controls.AddRange(new Control[] { layoutChooser, layoutArea, selectedLayoutLabel, itemList, onButton, offButton, idleButton,
				showCtgCheckBox, okButton, cancelButton });
			enableRadioButtons(false);
			layoutChooser.SelectedIndex = 0;
		}

		private static string LayoutDisplayName(string panelName)
		{
			return Params.resTranslate(panelName + "Text");
		}

		private void OnLayoutChosen(object sender, EventArgs e)
		{
			MonitorLayoutPanel p = layouts[layoutChooser.SelectedIndex];
			if (p == currentLayout) return;
			if (currentLayout != null) currentLayout.ClearSelectionList();
			layoutArea.Controls.Clear();
			currentLayout = p;
			p.Location = new Point(0, 0);
			layoutArea.Controls.Add(p);
			ClearList();
			enableRadioButtons(false);
		}

		/// <summary>
		/// true: started by the ValdaVo host to edit a layout file (shows the layout name and the
		/// CTG choice); false: the monitor layout of the scenario.
		/// </summary>
		public void setLayoutMode(bool layoutDialog)
		{
			layoutMode = layoutDialog;
			selectedLayoutLabel.Visible = layoutDialog;
			showCtgCheckBox.Visible = layoutDialog;
		}

		public void setSelectedLayoutLabelText(string text)
		{
			selectedLayoutLabel.Text = text;
		}

		public string getSelectedLayoutName()
		{
			return (string)layoutChooser.SelectedItem;
		}

		public void CheckDisplayCtgCheckBox()
		{
			showCtgCheckBox.Checked = true;
		}

		/// <summary>
		/// Shows a layout stored by Store().
		/// </summary>
		public void Load(string layout)
		{
			if (layout == null) return;
			string text = layout.Replace("\r", "");
			int nl = text.IndexOf('\n');
			string panelName = (nl < 0 ? text : text.Substring(0, nl)).Trim();
			for (int i = 0; i < layouts.Length; i++)
			{
				if (layouts[i].Name.Equals(panelName))
				{
					layoutChooser.SelectedIndex = i;
					layouts[i].Load(nl < 0 ? "" : text.Substring(nl + 1));
					break;
				}
			}
			foreach (string line in text.Split('\n'))
			{
				if (line.StartsWith("SHOW_CTG"))
					showCtgCheckBox.Checked = line.EndsWith("1");
			}
		}

		public string Store()
		{
			StringBuilder sb = new StringBuilder(currentLayout.Store());
			sb.Append("LAYOUT_NAME\t" + getSelectedLayoutName() + "\n");
			if (showCtgCheckBox.Checked)
				sb.Append("SHOW_CTG\t1\n");
			return sb.ToString();
		}

		/// <summary>
		/// The layout name held by stored layout text (its LAYOUT_NAME line, else the name of its
		/// panel).
		/// </summary>
		public static string GetLayoutDescFromData(string data)
		{
			if (data == null) return "";
			string[] lines = data.Replace("\r", "").Split('\n');
			foreach (string line in lines)
				if (line.StartsWith("LAYOUT_NAME\t"))
					return line.Substring("LAYOUT_NAME\t".Length);
			return lines[0].Trim().Length > 0 ? LayoutDisplayName(lines[0].Trim()) : "";
		}

		// the item list, filled by the layout panel when a field is clicked

		public void ClearList()
		{
			itemList.Items.Clear();
		}

		public void fillWithItems(MonitorItem[] items)
		{
			itemList.Items.AddRange(items);
		}

		public void selectItem(string displayName)
		{
			updating = true;
			itemList.SelectedIndex = -1;
			for (int i = 0; i < itemList.Items.Count; i++)
			{
				if (itemList.Items[i].ToString().Equals(displayName))
				{
					itemList.SelectedIndex = i;
					break;
				}
			}
			updating = false;
		}

		public void removeNoneItem()
		{
			for (int i = itemList.Items.Count - 1; i >= 0; i--)
				if (((MonitorItem)itemList.Items[i]).name.Equals("NONE"))
					itemList.Items.RemoveAt(i);
		}

		/// <summary>
		/// Items that another field of the layout already shows are moved to the end of the list
		/// (choosing one there moves it away from that field).
		/// </summary>
		private void moveUnavailableItems(MonitorLayoutPanel.FieldTypes[] types)
		{
			ArrayList used = new ArrayList();
			foreach (Control c in currentLayout.Controls)
			{
				MonitorLabel ml = c as MonitorLabel;
				if (ml != null && ml != currentLayout.LastClickedLabel && ml.Content != null && !ml.Content.name.Equals("NONE"))
					used.Add(ml.Content.name);
			}
			ArrayList free = new ArrayList(), taken = new ArrayList();
			foreach (MonitorItem mi in itemList.Items)
			{
				if (used.Contains(mi.name) && Array.IndexOf(types, mi.fieldType) >= 0) taken.Add(mi);
				else free.Add(mi);
			}
			itemList.Items.Clear();
			itemList.Items.AddRange(free.ToArray());
			itemList.Items.AddRange(taken.ToArray());
		}

		public void moveUnavailableNumericItems()
		{
			moveUnavailableItems(new MonitorLayoutPanel.FieldTypes[] { MonitorLayoutPanel.FieldTypes.NUMERIC });
		}

		public void moveUnavailableWaveformItems()
		{
			moveUnavailableItems(new MonitorLayoutPanel.FieldTypes[] { MonitorLayoutPanel.FieldTypes.WAVEFORM });
		}

		public void moveUnavailableNumericWaveformItems()
		{
			moveUnavailableItems(new MonitorLayoutPanel.FieldTypes[] { MonitorLayoutPanel.FieldTypes.NUMERIC_WAVEFORM });
		}

		public void moveUnavailableNumericAndWaveformItems()
		{
			moveUnavailableItems(new MonitorLayoutPanel.FieldTypes[] { MonitorLayoutPanel.FieldTypes.NUMERIC, MonitorLayoutPanel.FieldTypes.WAVEFORM });
		}

		private void OnItemChosen(object sender, EventArgs e)
		{
			MonitorItem mi = itemList.SelectedItem as MonitorItem;
			MonitorLabel ml = currentLayout == null ? null : currentLayout.LastClickedLabel;
			if (updating || mi == null || ml == null || !ml.Editable) return;
			if (!mi.name.Equals("NONE"))
				currentLayout.FindAndClearFieldByContentName(mi.name);
			ml.Content = mi;
			ml.Invalidate();
			enableRadioButtons(!mi.name.Equals("NONE") && !mi.name.Equals("Secondary ECG Lead"));
			enableIdleButton(mi.fieldType != MonitorLayoutPanel.FieldTypes.NUMERIC);
		}

		// the initial state of the clicked field

		public void enableRadioButtons(bool enable)
		{
			onButton.Enabled = offButton.Enabled = enable;
			idleButton.Enabled = enable && idleButton.Tag == null;
		}

		public void enableIdleButton(bool enable)
		{
			idleButton.Tag = enable ? null : (object)false;
			idleButton.Enabled = enable && onButton.Enabled;
		}

		public void setInitialButton(MonitorLayoutPanel.InitialStates state)
		{
			updating = true;
			onButton.Checked = state == MonitorLayoutPanel.InitialStates.ON;
			offButton.Checked = state == MonitorLayoutPanel.InitialStates.OFF;
			idleButton.Checked = state == MonitorLayoutPanel.InitialStates.IDLE;
			updating = false;
		}

		private void OnStateChosen(object sender, EventArgs e)
		{
			MonitorLabel ml = currentLayout == null ? null : currentLayout.LastClickedLabel;
			if (updating || ml == null || !((RadioButton)sender).Checked) return;
			ml.InitialState = sender == onButton ? MonitorLayoutPanel.InitialStates.ON
				: sender == offButton ? MonitorLayoutPanel.InitialStates.OFF : MonitorLayoutPanel.InitialStates.IDLE;
			ml.Invalidate();
		}

		// layout-dialog mode: the layout file and the host window

		public void fileToStringEncoded(string file, out string encoded)
		{
			encoded = File.ReadAllText(file, Encoding.GetEncoding(Params.ENCODING));
		}

		public void stringToFileEncoded(string data, string file)
		{
			File.WriteAllText(file, data, Encoding.GetEncoding(Params.ENCODING));
		}

		/// <summary>
		/// Tells the host window which window the dialog is, so that it can bring it to front.
		/// </summary>
		public void sendHandleToValdaVo()
		{
			int host;
			if (Int32.TryParse(strValdaVoHandle, out host))
				Win32.sendInfoToProcess(Handle.ToString(), host, COPYDATA_HANDLE);
		}

		public void sendDataToApp(string data)
		{
			int host;
			if (Int32.TryParse(strValdaVoHandle, out host))
				Win32.sendInfoToProcess(data, host, COPYDATA_LAYOUT);
		}
	}
}
