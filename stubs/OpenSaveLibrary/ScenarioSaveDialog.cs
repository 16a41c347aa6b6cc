// Stand-in for OpenSaveLibrary.ScenarioSaveDialog (the maker's library, not available): the scenario "Save as"
// dialog. Besides the file it takes the scenario comment, a "save menus" checkbox and an "edit menus" button
// (SaveMenuButtonClick). On OK every OKClicked handler is asked with the chosen path; one answering false keeps the
// dialog open.
using System;
using System.IO;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class ScenarioSaveDialog : ScenarioFileDialog
	{
		public delegate bool OKDelegate(string path);
		public delegate void SaveMenusDelegate(EventArgs e);

		public event OKDelegate OKClicked;
		public event SaveMenusDelegate SaveMenuButtonClick;

		readonly CheckBox saveMenuCheck = new CheckBox();
		readonly Button editMenuButton = new Button();
		string initialFile = "";

		public ScenarioSaveDialog(IntPtr owner) : base(owner, "Save")
		{
			Text = "Save scenario";
			commentBox.SetBounds(420, 40, 190, 200);
			saveMenuCheck.SetBounds(420, 248, 190, 20);
			saveMenuCheck.Text = "Save menus";
			editMenuButton.SetBounds(420, 274, 190, 26);
			editMenuButton.Text = "Edit menus...";
			editMenuButton.Click += delegate(object s, EventArgs e)
			{
				if (SaveMenuButtonClick != null)
					SaveMenuButtonClick(e);
			};
			Controls.Add(saveMenuCheck);
			Controls.Add(editMenuButton);
		}

		public string Comment { get { return commentBox.Text; } set { commentBox.Text = value; } }
		public bool SaveMenuChecked { get { return saveMenuCheck.Checked; } }
		public string SaveCheckBoxText { get { return saveMenuCheck.Text; } set { saveMenuCheck.Text = value; } }
		public string EditMenuButtonText { get { return editMenuButton.Text; } set { editMenuButton.Text = value; } }

		/// <summary>The proposed file name; read back with DefaultExtension added when it has none.</summary>
		public string InitialFile
		{
			get
			{
				if (!string.IsNullOrEmpty(initialFile) && !Path.HasExtension(initialFile) && !string.IsNullOrEmpty(DefaultExtension))
					return initialFile + (DefaultExtension.StartsWith(".") ? DefaultExtension : "." + DefaultExtension);
				return initialFile;
			}
			set { initialFile = value ?? ""; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			nameBox.Text = initialFile;
			nameBox.SelectAll();
		}

		protected override string Accept(string name)
		{
			string path = FullPathOf(name);
			if (OKClicked != null)
				foreach (OKDelegate handler in OKClicked.GetInvocationList())
					if (!handler(path))
						return null;
			return path;
		}
	}
}
