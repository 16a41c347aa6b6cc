/*
 * Shows a borderless 300 by 120 form holding a red-backed progress bar and two text boxes; callers
 * set Title, Message and Progress, which pass straight through to those child controls with no
 * state of their own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for ProgressWindow.
	/// </summary>
	public class ProgressWindow : System.Windows.Forms.Form
	{
		private SmoothProgressBar	progBar;
		private TextBox	title;
		private TextBox	message;
		
		#region properties

		public string Message
		{
			get
			{
				return message.Text;
			}
			set
			{
				message.Text = value;
			}
		}

		public string Title
		{
			get
			{
			  return title.Text;
			}

			set
			{
				title.Text = value;
			}
		}

		/// <summary>
		/// Reads and writes the bar's Value as is, so any range check is left to SmoothProgressBar.
		/// </summary>
		public int Progress
		{
			get
			{
				return progBar.Value;
			}

			set
			{
				progBar.Value = value;
			}
		}
		#endregion
		public ProgressWindow()
		{
			// With no border the form shows no caption or close button of its own.
			FormBorderStyle = FormBorderStyle.None;
			Size = new Size(300,120);

			title = new TextBox();
			title.Text = "";
			title.Location = new Point(0,0);
			// Left and right anchors make the box widen along with the form.
			title.Anchor = AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
			title.Width = 300;
			message = new TextBox();
			message.Text = "";
			message.Location = new Point(80,0);
			message.Anchor = AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Bottom;
			message.Width = 300;

			progBar = new SmoothProgressBar();			

			progBar.BackColor = Color.Red;
			progBar.Location = new Point(0,0);
			progBar.Size = new Size(300,40);
			progBar.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			this.Controls.Add(progBar);
			this.Controls.Add(title);
			this.Controls.Add(message);
		    
		}
	}
}
