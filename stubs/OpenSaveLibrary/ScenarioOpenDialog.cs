// Stand-in for OpenSaveLibrary.ScenarioOpenDialog (the maker's library, not available): the scenario "Open" dialog.
// It shows the comment of the scenario file picked in the list (a scenario is a zip; its entry Comment.txt, else its zip
// comment, read with SharpZipLib in the given Encoding), and Comment gives the comment of the file taken.
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace OpenSaveLibrary
{
	public class ScenarioOpenDialog : ScenarioFileDialog
	{
		string comment = "";

		public ScenarioOpenDialog(IntPtr owner) : base(owner, "Open")
		{
			Text = "Open scenario";
			commentBox.ReadOnly = true;
		}

		/// <summary>The comment of the chosen scenario file ("" when it has none or is no zip).</summary>
		public string Comment { get { return comment; } }

		protected override void FileChosenInList(string path)
		{
			commentBox.Text = ReadComment(path);
		}

		protected override string Accept(string name)
		{
			string path = FullPathOf(name);
			if (!File.Exists(path))
				path = Path.Combine(CurrentFolder ?? InitialDirectory ?? Directory.GetCurrentDirectory(), name);
			if (!File.Exists(path))
			{
				messageLabel.Text = "File not found: " + name;
				return null;
			}
			comment = ReadComment(path);
			return path;
		}

		internal string ReadComment(string path)
		{
			int oldCodePage = ZipStrings.CodePage;
			try
			{
				if (Encoding != null)
					ZipStrings.CodePage = Encoding.CodePage;
				using (ZipFile zip = new ZipFile(path))
				{
					// the editor keeps the comment in the entry Comment.txt, its line breaks as tabs
					ZipEntry entry = zip.GetEntry("Comment.txt");
					if (entry != null)
						using (StreamReader reader = new StreamReader(zip.GetInputStream(entry), Encoding ?? System.Text.Encoding.Default))
							return reader.ReadToEnd().Replace("\t", "\r\n");
					return zip.ZipFileComment ?? "";
				}
			}
			catch (Exception)
			{
				return "";
			}
			finally
			{
				ZipStrings.CodePage = oldCodePage;
			}
		}
	}
}
