// Stand-in for the file dialog part that OpenSaveLibrary's ScenarioOpenDialog and ScenarioSaveDialog share (the
// maker's library, not available): a plain file chooser with a comment box. It lists the folders and the files of the
// current folder that match the chosen filter ("text|*.ext|text|*.*"); a double click (or Enter) opens a folder or
// takes a file, "..": the folder above. The folder line can be typed in.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public abstract class ScenarioFileDialog : Form
	{
		protected readonly TextBox folderBox = new TextBox();
		protected readonly ListBox fileList = new ListBox();
		protected readonly TextBox nameBox = new TextBox();
		protected readonly ComboBox filterBox = new ComboBox();
		protected readonly Label commentLabel = new Label();
		protected readonly TextBox commentBox = new TextBox();
		protected readonly Label messageLabel = new Label();
		protected readonly Button okButton = new Button();
		protected readonly Button cancelButton = new Button();

		string filter = "";
		string[] patterns = new string[] { "*.*" };
		string currentFolder;
		string fileName = "";

		protected ScenarioFileDialog(IntPtr owner, string okText)
		{
			Control ownerControl = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
			if (ownerControl != null && ownerControl.FindForm() != null)
				Owner = ownerControl.FindForm();
			StartPosition = ownerControl != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(620, 380);

			Label folderLabel = new Label();
			folderLabel.Text = "Folder:";
			folderLabel.SetBounds(10, 13, 60, 20);
			folderBox.SetBounds(70, 10, 340, 22);
			folderBox.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter) { ShowFolder(folderBox.Text); e.Handled = true; e.SuppressKeyPress = true; }
			};
			fileList.SetBounds(10, 40, 400, 240);
			fileList.IntegralHeight = false;
			fileList.SelectedIndexChanged += delegate { OnListSelection(); };
			fileList.DoubleClick += delegate { OnListActivated(); };
			fileList.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter) { OnListActivated(); e.Handled = true; }
			};

			Label nameLabel = new Label();
			nameLabel.Text = "File name:";
			nameLabel.SetBounds(10, 291, 80, 20);
			nameBox.SetBounds(90, 288, 320, 22);
			Label typeLabel = new Label();
			typeLabel.Text = "Files of type:";
			typeLabel.SetBounds(10, 319, 80, 20);
			filterBox.SetBounds(90, 316, 320, 22);
			filterBox.DropDownStyle = ComboBoxStyle.DropDownList;
			filterBox.SelectedIndexChanged += delegate { OnFilterChosen(); };

			commentLabel.Text = "Comment:";
			commentLabel.SetBounds(420, 13, 190, 20);
			commentBox.SetBounds(420, 40, 190, 240);
			commentBox.Multiline = true;
			commentBox.AcceptsReturn = true;
			commentBox.ScrollBars = ScrollBars.Vertical;

			messageLabel.SetBounds(10, 350, 400, 20);
			messageLabel.ForeColor = Color.DarkRed;

			okButton.Text = okText;
			okButton.SetBounds(440, 345, 80, 26);
			okButton.Click += delegate { AcceptName(nameBox.Text); };
			cancelButton.Text = "Cancel";
			cancelButton.SetBounds(530, 345, 80, 26);
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Controls.AddRange(new Control[] { folderLabel, folderBox, fileList, nameLabel, nameBox, typeLabel, filterBox,
				commentLabel, commentBox, messageLabel, okButton, cancelButton });
		}

		/// <summary>"text|pattern[;pattern]|text|pattern..." as for the standard file dialogs.</summary>
		public string Filter
		{
			get { return filter; }
			set
			{
				filter = value ?? "";
				filterBox.Items.Clear();
				string[] parts = filter.Split('|');
				for (int i = 0; i + 1 < parts.Length; i += 2)
					filterBox.Items.Add(new FilterItem(parts[i], parts[i + 1]));
				if (filterBox.Items.Count > 0)
					filterBox.SelectedIndex = 0;
				else
					patterns = new string[] { "*.*" };
			}
		}

		public string InitialDirectory { get; set; }
		/// <summary>Appended to a typed name that has no extension.</summary>
		public string DefaultExtension { get; set; }
		/// <summary>The encoding of the scenario comments.</summary>
		public Encoding Encoding { get; set; }
		/// <summary>The label of the comment box.</summary>
		public string CommentText { get { return commentLabel.Text; } set { commentLabel.Text = value; } }
		/// <summary>The chosen file with its full path, once the dialog was closed with OK.</summary>
		public string FileName { get { return fileName; } }

		protected string CurrentFolder { get { return currentFolder; } }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			string start = InitialDirectory;
			if (string.IsNullOrEmpty(start) || !Directory.Exists(start))
				start = Directory.GetCurrentDirectory();
			ShowFolder(start);
			nameBox.Select();
		}

		class FilterItem
		{
			public readonly string Text;
			public readonly string[] Patterns;
			public FilterItem(string text, string patterns)
			{
				Text = text;
				Patterns = patterns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			}
			public override string ToString() { return Text; }
		}

		void OnFilterChosen()
		{
			FilterItem item = filterBox.SelectedItem as FilterItem;
			patterns = item != null && item.Patterns.Length > 0 ? item.Patterns : new string[] { "*.*" };
			if (currentFolder != null)
				ShowFolder(currentFolder);
		}

		internal void ShowFolder(string folder)
		{
			try
			{
				folder = Path.GetFullPath(folder);
				string[] dirs = Directory.GetDirectories(folder);
				Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
				System.Collections.Generic.SortedDictionary<string, bool> files =
					new System.Collections.Generic.SortedDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
				foreach (string p in patterns)
					foreach (string f in Directory.GetFiles(folder, p.Trim()))
						files[Path.GetFileName(f)] = true;

				currentFolder = folder;
				folderBox.Text = folder;
				messageLabel.Text = "";
				fileList.BeginUpdate();
				fileList.Items.Clear();
				if (Directory.GetParent(folder) != null)
					fileList.Items.Add("[..]");
				foreach (string d in dirs)
					fileList.Items.Add("[" + Path.GetFileName(d) + "]");
				foreach (string f in files.Keys)
					fileList.Items.Add(f);
				fileList.EndUpdate();
			}
			catch (Exception ex)
			{
				messageLabel.Text = ex.Message;
			}
		}

		static bool IsFolderItem(string item)
		{
			return item.StartsWith("[") && item.EndsWith("]");
		}

		void OnListSelection()
		{
			string item = fileList.SelectedItem as string;
			if (item == null || IsFolderItem(item))
				return;
			nameBox.Text = item;
			FileChosenInList(Path.Combine(currentFolder, item));
		}

		void OnListActivated()
		{
			string item = fileList.SelectedItem as string;
			if (item == null)
				return;
			if (IsFolderItem(item))
			{
				string name = item.Substring(1, item.Length - 2);
				ShowFolder(name == ".." ? Directory.GetParent(currentFolder).FullName : Path.Combine(currentFolder, name));
			}
			else
				AcceptName(item);
		}

		/// <summary>A file was picked in the list (not yet taken).</summary>
		protected virtual void FileChosenInList(string path)
		{
		}

		/// <summary>Full path for a typed name, with DefaultExtension added when the name has none.</summary>
		protected string FullPathOf(string name)
		{
			string path = Path.Combine(currentFolder ?? InitialDirectory ?? Directory.GetCurrentDirectory(), name);
			if (!Path.HasExtension(path) && !string.IsNullOrEmpty(DefaultExtension))
				path += DefaultExtension.StartsWith(".") ? DefaultExtension : "." + DefaultExtension;
			return path;
		}

		/// <summary>Takes the typed or picked name: a folder is opened, a file closes the dialog with OK if the
		/// dialog accepts it.</summary>
		internal void AcceptName(string name)
		{
			name = (name ?? "").Trim();
			if (name.Length == 0)
				return;
			string asFolder = Path.Combine(currentFolder ?? InitialDirectory ?? Directory.GetCurrentDirectory(), name);
			if (Directory.Exists(asFolder))
			{
				ShowFolder(asFolder);
				nameBox.Text = "";
				return;
			}
			string path = Accept(name);
			if (path == null)
				return;
			fileName = path;
			DialogResult = DialogResult.OK;
		}

		/// <summary>The full path to close with, or null to stay open.</summary>
		protected abstract string Accept(string name);
	}
}
