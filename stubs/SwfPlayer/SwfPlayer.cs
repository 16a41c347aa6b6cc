// Stand-in for SwfPlayer.exe, the Flash player the trend editor starts to show its help
// ("SwfPlayer.exe \"Help\<lang>\TrendEditorHelp.swf\" TrendEditor"). Flash content is not played:
// a window names the help file that was asked for.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SwfPlayer
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string file = args.Length > 0 ? args[0] : "";
			string caller = args.Length > 1 ? args[1] : "";
			Console.WriteLine("SwfPlayer: " + file + (caller != "" ? " (" + caller + ")" : ""));
			Form form = new Form();
			form.Text = (caller != "" ? caller + " - " : "") + "Help";
			form.ClientSize = new Size(520, 120);
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding(12);
			label.Text = "Help file: " + file + Environment.NewLine +
				(File.Exists(file) ? "" : "(file not found)" + Environment.NewLine) +
				"This stand-in of the Flash help player does not play Flash content.";
			form.Controls.Add(label);
			Application.Run(form);
			return 0;
		}
	}
}
