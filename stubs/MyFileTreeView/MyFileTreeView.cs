// Stand-in for MyFileTreeView (the maker's library, not available; its callers use the class without a namespace).
// Its nodes are the editor's MyTreeNode2 (the callers read IsFolder and IsEncrypted), so it is built with the editor.
// A TreeView of the files under a folder: fill() lists the files that match an extension or patterns, in their
// subfolders, named without their extension (the callers add it back); a file "name.ext.cy8" is listed as "name" and
// marked encrypted (IsEncrypted); folders are marked IsFolder. A node's path is its place under the folder
// ("sub/name", with the system's path separator).
// When the user selects a file (a node without children, also one that the caller added itself), FileSelected and
// FileSelectedEx report that path. setSelectedNodeFromPath finds a node by such a path (with or without the folder in
// front, the extension or ".cy8" at the end, either slash). displayBgText shows a text over the empty tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValdaVo;

public class MyFileTreeView : TreeView
{
	public delegate void FileSelectedEventHandler(object sender, string path);
	public delegate void FileSelectedExEventHandler(object sender, string path, bool isEncrypted);

	public event FileSelectedEventHandler FileSelected;
	public event FileSelectedExEventHandler FileSelectedEx;

	const string EncryptedExtension = ".cy8";
	readonly Label bgText = new Label();
	string rootFolder = "";
	bool selectingByCode;

	public MyFileTreeView()
	{
		PathSeparator = Path.DirectorySeparatorChar.ToString();
		HideSelection = false;
		bgText.Dock = DockStyle.Fill;
		bgText.TextAlign = ContentAlignment.MiddleCenter;
		bgText.ForeColor = SystemColors.GrayText;
		bgText.Visible = false;
		Controls.Add(bgText);
	}

	public void fill(string folder, string extension, bool showExtensions)
	{
		string pattern = extension.StartsWith(".") ? "*" + extension : extension;
		fill(folder, new string[] { pattern }, showExtensions);
	}

	/// <summary>Lists the files of folder (and its subfolders) that match one of patterns ("*.wav").</summary>
	public void fill(string folder, string[] patterns, bool showExtensions)
	{
		rootFolder = folder;
		BeginUpdate();
		try
		{
			Nodes.Clear();
			if (!Directory.Exists(folder))
				throw new DirectoryNotFoundException(folder);
			AddFolder(Nodes, folder, patterns, showExtensions);
		}
		finally
		{
			EndUpdate();
		}
		if (Nodes.Count > 0)
			bgText.Visible = false;
	}

	static bool AddFolder(TreeNodeCollection nodes, string folder, string[] patterns, bool showExtensions)
	{
		string[] dirs = Directory.GetDirectories(folder);
		Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
		foreach (string dir in dirs)
		{
			MyTreeNode2 node = new MyTreeNode2(Path.GetFileName(dir));
			node.IsFolder = true;
			if (AddFolder(node.Nodes, dir, patterns, showExtensions))
				nodes.Add(node);
		}

		SortedDictionary<string, TreeNode> files = new SortedDictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);
		foreach (string pattern in patterns)
		{
			foreach (string p in new string[] { pattern, pattern + EncryptedExtension })
			{
				bool isEncrypted = p.EndsWith(EncryptedExtension);
				foreach (string file in Directory.GetFiles(folder, p))
				{
					string name = Path.GetFileName(file);
					if (name.EndsWith(EncryptedExtension) != isEncrypted)
						continue;
					string text = name;
					if (!showExtensions)
					{
						if (isEncrypted)
							text = text.Substring(0, text.Length - EncryptedExtension.Length);
						text = Path.GetFileNameWithoutExtension(text);
					}
					TreeNode node = new MyTreeNode2(text, isEncrypted);
					files[name] = node;
				}
			}
		}
		foreach (TreeNode n in files.Values)
			nodes.Add(n);
		return nodes.Count > 0;
	}

	/// <summary>Selects the node at path; false when there is none (the selection stays).</summary>
	public bool setSelectedNodeFromPath(string path)
	{
		string p = Normalise(path);
		TreeNode node = p.Length > 0 ? Find(Nodes, p) : null;
		if (node == null)
			return false;
		selectingByCode = true;
		try
		{
			SelectedNode = node;
			node.EnsureVisible();
		}
		finally
		{
			selectingByCode = false;
		}
		return true;
	}

	string Normalise(string path)
	{
		char sep = Path.DirectorySeparatorChar;
		string p = (path ?? "").Replace('\\', sep).Replace('/', sep).Trim();
		string root = rootFolder.Replace('\\', sep).Replace('/', sep).TrimEnd(sep);
		if (root.Length > 0 && p.StartsWith(root + sep, StringComparison.OrdinalIgnoreCase))
			p = p.Substring(root.Length + 1);
		return p.Trim(sep);
	}

	TreeNode Find(TreeNodeCollection nodes, string path)
	{
		foreach (TreeNode node in nodes)
		{
			string full = node.FullPath;
			if (Same(full, path))
				return node;
			if (path.StartsWith(full + PathSeparator, StringComparison.OrdinalIgnoreCase))
			{
				TreeNode found = Find(node.Nodes, path);
				if (found != null)
					return found;
			}
		}
		return null;
	}

	static bool Same(string nodePath, string path)
	{
		if (string.Equals(nodePath, path, StringComparison.OrdinalIgnoreCase))
			return true;
		if (path.EndsWith(EncryptedExtension, StringComparison.OrdinalIgnoreCase))
			path = path.Substring(0, path.Length - EncryptedExtension.Length);
		string withoutExtension = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
		return string.Equals(nodePath, withoutExtension, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>Shows (or hides) text over the tree, e.g. "no files".</summary>
	public void displayBgText(bool show, string text)
	{
		bgText.Text = text;
		bgText.BackColor = BackColor;
		bgText.Visible = show;
	}

	protected override void OnAfterSelect(TreeViewEventArgs e)
	{
		base.OnAfterSelect(e);
		if (selectingByCode || e.Node == null || e.Node.Nodes.Count > 0)
			return;
		MyTreeNode2 node = e.Node as MyTreeNode2;
		bool encrypted = node != null && node.IsEncrypted;
		string path = e.Node.FullPath;
		if (FileSelected != null)
			FileSelected(this, path);
		if (FileSelectedEx != null)
			FileSelectedEx(this, path, encrypted);
	}
}
