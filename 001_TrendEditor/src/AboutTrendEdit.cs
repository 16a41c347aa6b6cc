/*
 * Builds a fixed-size, non-resizable About dialog, centred on its parent, showing the translated
 * program name above the running assembly's version.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TrendEditor
{
	/// <summary>
	/// The About box: program name and version.
	/// </summary>
	public class AboutTrendEdit : Form
	{
		public AboutTrendEdit()
		{
			Text = Translator.resTranslate("trendEditAboutText");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 120);

			Label label = new Label();
			label.Text = Translator.resTranslate("TrendEditor") + Environment.NewLine +
				"Version " + Assembly.GetExecutingAssembly().GetName().Version;
			label.Location = new Point(12, 12);
			label.Size = new Size(276, 60);
			Controls.Add(label);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(213, 84);
			Controls.Add(ok);
			// Enter presses OK, which sets DialogResult.OK and so ends a ShowDialog call.
			AcceptButton = ok;
		}
	}
}
