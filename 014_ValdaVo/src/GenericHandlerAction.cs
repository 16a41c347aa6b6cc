using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Action that starts or stops event handlers (files under UserBase\handlers\ with the mode's
	/// handler extension). Each handler is "1" started, "0" stopped or "-1" left alone.
	/// Attributes: "count;path;state;path;state;..." with paths relative to the handlers folder,
	/// as read by BaseFrameIconComponent.getUsedGenericHandlers and GenericHandlerConverter.
	/// </summary>
	public class GenericHandlerAction : ScenarioElement
	{
		private ListBox handlerList = new ListBox();
		private RadioButton startButton = new RadioButton();
		private RadioButton stopButton = new RadioButton();
		private RadioButton noneButton = new RadioButton();
		private Button editButton = new Button();
		// path -> state, in the order shown
		private ArrayList paths = new ArrayList();
		private Hashtable states = new Hashtable();
		// handlers added by the conversion of old scenarios (addOldHandler)
		private ArrayList oldPaths = new ArrayList();
		private Hashtable oldStates = new Hashtable();
		private bool updating;

		public GenericHandlerAction() : base()
		{
			Name = "GenericHandlerAction";
			handlerList.Location = new Point(8, 8);
			handlerList.Size = new Size(300, 200);
			handlerList.SelectedIndexChanged += new EventHandler(OnHandlerSelected);
			startButton.Location = new Point(8, 214);
			stopButton.Location = new Point(108, 214);
			noneButton.Location = new Point(208, 214);
			foreach (RadioButton rb in new RadioButton[] { startButton, stopButton, noneButton })
			{
				rb.Size = new Size(98, 24);
				rb.CheckedChanged += new EventHandler(OnStateChanged);
				contentPanel.Controls.Add(rb);
			}
			editButton.Location = new Point(8, 244);
			editButton.Size = new Size(100, 24);
			editButton.Click += new EventHandler(OnEditClicked);
			contentPanel.Controls.Add(handlerList);
			contentPanel.Controls.Add(editButton);
			AdjustLayout();
			Text = Params.resTranslate("titleGenericHandlerActionText");
			startButton.Text = Params.resTranslate("startHandlerText");
			stopButton.Text = Params.resTranslate("stopHandlerText");
			noneButton.Text = Params.resTranslate("noHandlerChangeText");
			editButton.Text = Params.resTranslate("editHandlerText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			populateTree();
		}

		/// <summary>
		/// Fills the list with the handler files found under the handlers folder, and the handlers
		/// added by addOldHandler. States already set are kept.
		/// </summary>
		public void populateTree()
		{
			ArrayList found = new ArrayList();
			string root = Params.UserBase + Params.GENERIC_HANDLERS_DIR;
			try
			{
				if (Directory.Exists(root))
					foreach (string f in Directory.GetFiles(root, "*" + Params.GENERIC_HANDLER_EXTENSION, SearchOption.AllDirectories))
						found.Add(f.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar));
			}
			catch (Exception ex)
			{
				Params.log(DateTime.Now + " (GenericHandlerAction.cs) populateTree(): " + ex.Message);
			}
			foreach (string p in oldPaths)
				if (!found.Contains(p)) found.Add(p);
			found.Sort();
			foreach (string p in found)
			{
				if (!paths.Contains(p)) paths.Add(p);
				if (!states.ContainsKey(p)) states[p] = oldStates.ContainsKey(p) ? oldStates[p] : "-1";
			}
			handlerList.Items.Clear();
			foreach (string p in paths)
				handlerList.Items.Add(label(p));
		}

		// The list shows each handler with the state set for it.
		private string label(string p)
		{
			string state = (string)states[p];
			return state == "1" ? p + "  (" + Params.resTranslate("startHandlerText") + ")"
				: state == "0" ? p + "  (" + Params.resTranslate("stopHandlerText") + ")" : p;
		}

		private string selectedHandler()
		{
			return handlerList.SelectedIndex < 0 ? null : (string)paths[handlerList.SelectedIndex];
		}

		/// <summary>
		/// Adds a handler converted from an old drug, airway or vocal sound handler; started when
		/// start is true, else stopped.
		/// </summary>
		public void addOldHandler(string path, bool start)
		{
			if (!oldPaths.Contains(path)) oldPaths.Add(path);
			oldStates[path] = start ? "1" : "0";
		}

		/// <summary>
		/// The attributes of the handlers added by addOldHandler.
		/// </summary>
		public string getConvertedOldHandlers()
		{
			string s = oldPaths.Count + ";";
			foreach (string p in oldPaths)
				s += p + ";" + oldStates[p] + ";";
			return s;
		}

		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null) attributes = "";
			foreach (string p in paths) states[p] = "-1";
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
			if (tok.HasMoreTokens()) tok.NextToken();
			while (tok.HasMoreTokens())
			{
				string p = tok.NextToken();
				if (!tok.HasMoreTokens()) break;
				string state = tok.NextToken();
				if (!paths.Contains(p)) { paths.Add(p); handlerList.Items.Add(p); }
				states[p] = state;
			}
			updating = true;
			for (int i = 0; i < paths.Count; i++)
				handlerList.Items[i] = label((string)paths[i]);
			updating = false;
			OnHandlerSelected(null, null);
		}

		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}

		public override string getAttributes()
		{
			string s = paths.Count + ";";
			foreach (string p in paths)
				s += p + ";" + states[p] + ";";
			return s;
		}

		public override string getAssociatedCode()
		{
			string code = "";
			foreach (string p in paths)
			{
				string state = (string)states[p];
				if (state == "1" || state == "0")
					code += (code.Length > 0 ? "; " : "") + "SendGenericHandlerAction {\"" + p + "\"} " + state;
			}
			return code;
		}

		public override string getIdentification()
		{
			string started = "", stopped = "";
			foreach (string p in paths)
			{
				string name = Path.GetFileNameWithoutExtension(p);
				if ((string)states[p] == "1") started += (started.Length > 0 ? ", " : "") + name;
				else if ((string)states[p] == "0") stopped += (stopped.Length > 0 ? ", " : "") + name;
			}
			string id = "";
			if (started.Length > 0) id = Params.resTranslate("startHandlerText") + ": " + started;
			if (stopped.Length > 0) id += (id.Length > 0 ? "; " : "") + Params.resTranslate("stopHandlerText") + ": " + stopped;
			return id;
		}

		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}

		private void OnHandlerSelected(object sender, EventArgs e)
		{
			if (updating) return;
			string p = selectedHandler();
			updating = true;
			startButton.Enabled = stopButton.Enabled = noneButton.Enabled = editButton.Enabled = p != null;
			string state = p == null ? "-1" : (string)states[p];
			startButton.Checked = state == "1";
			stopButton.Checked = state == "0";
			noneButton.Checked = state != "1" && state != "0";
			updating = false;
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			string p = selectedHandler();
			if (updating || p == null || !((RadioButton)sender).Checked) return;
			states[p] = sender == startButton ? "1" : sender == stopButton ? "0" : "-1";
			updating = true;
			int index = handlerList.SelectedIndex;
			handlerList.Items[index] = label(p);
			handlerList.SelectedIndex = index;
			updating = false;
		}

		private void OnEditClicked(object sender, EventArgs e)
		{
			string p = selectedHandler();
			if (p != null)
				Win32.startHandler(p);
		}
	}

	/// <summary>
	/// The vocal sound handler action of older scenarios: starts ("1") or stops ("0") one
	/// handler. Attributes "path;flag;" like DrugHandlerAction; old scenarios are converted to
	/// GenericHandlerAction on load.
	/// </summary>
	public class VocalSoundHandlerAction : ScenarioElement
	{
		private TextBox pathBox = new TextBox();
		private RadioButton startButton = new RadioButton();
		private RadioButton stopButton = new RadioButton();

		public VocalSoundHandlerAction() : base()
		{
			Name = "VocalSoundHandlerAction";
			pathBox.Location = new Point(8, 8);
			pathBox.Width = 260;
			startButton.Location = new Point(8, 36);
			stopButton.Location = new Point(128, 36);
			startButton.Checked = true;
			contentPanel.Controls.Add(pathBox);
			contentPanel.Controls.Add(startButton);
			contentPanel.Controls.Add(stopButton);
			AdjustLayout();
			Text = Params.resTranslate("titleVocalSoundHandlerActionText");
			startButton.Text = Params.resTranslate("startHandlerText");
			stopButton.Text = Params.resTranslate("stopHandlerText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null) attributes = "";
			SupportClass.Tokenizer st = new SupportClass.Tokenizer(attributes, ";");
			if (st.HasMoreTokens()) pathBox.Text = st.NextToken();
			if (st.HasMoreTokens() && st.NextToken() != "1") stopButton.Checked = true;
			else startButton.Checked = true;
		}

		public override void setAttributes()
		{
			theCancelAttributes = getAttributes();
		}

		public override string getAttributes()
		{
			return pathBox.Text + (stopButton.Checked ? ";0;" : ";1;");
		}

		public override string getAssociatedCode()
		{
			return "SendVocalSoundHandlerAction {\"" + pathBox.Text + "\"}" + (stopButton.Checked ? " 0" : " 1");
		}

		public override string getIdentification()
		{
			return stopButton.Checked ? Params.resTranslate("stopHandlerText") + " " + pathBox.Text
				: Params.resTranslate("startHandlerText") + ": " + pathBox.Text;
		}

		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}
	}
}
