// Stand-in for OpenSaveLibrary.ProgressInfo (the maker's library, not available): a small window with a title line,
// a progress bar and a text line, which the caller fills and steps.
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class ProgressInfo : Form
	{
		public Label titleText;
		public ProgressBar progressBar;
		public Label progressText;

		public ProgressInfo()
		{
			titleText = new Label();
			progressBar = new ProgressBar();
			progressText = new Label();

			titleText.SetBounds(12, 10, 376, 20);
			progressBar.SetBounds(12, 34, 376, 20);
			progressBar.Minimum = 0;
			progressBar.Step = 1;
			progressText.SetBounds(12, 60, 376, 36);

			ClientSize = new Size(400, 104);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.AddRange(new Control[] { titleText, progressBar, progressText });
		}
	}
}
