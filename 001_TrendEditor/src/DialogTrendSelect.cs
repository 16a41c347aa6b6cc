using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TrendEditor
{
	/// <summary>
	/// The trend selection dialog: one check box per trend of the parameter file (Name = trend id,
	/// Text = trend name). Mode New (a new trend file; also offers Open) or Select (which trends the
	/// open file shows). Shown modeless at start-up, where OK raises DialogTrendOk and Open raises
	/// DialogTrendOpen; shown with ShowDialog, OK returns DialogResult.OK.
	/// </summary>
	public class DialogTrendSelect : Form
	{
		public delegate void DialogTrendOkHandler();
		public delegate void DialogTrendOpenHandler();
		public event DialogTrendOkHandler DialogTrendOk;
		public event DialogTrendOpenHandler DialogTrendOpen;

		private TrendDialogMode dialogMode = TrendDialogMode.New;
		private TrendDialogParameterOrder parameterOrder = TrendDialogParameterOrder.Alphabetically;
		private TrendEditor editor;
		private readonly GroupBox parameterGroupBox = new GroupBox();
		private readonly Button btnOk = new Button();
		private readonly Button btnCancel = new Button();
		private readonly Button btnOpen = new Button();

		public DialogTrendSelect()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			parameterGroupBox.Location = new Point(8, 8);
			parameterGroupBox.Text = "Trend parameters";
			btnOk.Text = "OK";
			btnCancel.Text = "Cancel";
			btnOpen.Text = "Open...";
			btnOk.Click += new EventHandler(btnOk_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			btnOpen.Click += new EventHandler(btnOpen_Click);
			Controls.Add(parameterGroupBox);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Controls.Add(btnOpen);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Closing += new System.ComponentModel.CancelEventHandler(DialogTrendSelect_Closing);
			DialogMode = TrendDialogMode.New;
		}

		public TrendDialogMode DialogMode
		{
			get { return dialogMode; }
			set
			{
				dialogMode = value;
				btnOpen.Visible = (value == TrendDialogMode.New);
				Text = (value == TrendDialogMode.New) ? "New trend - select trend parameters" : "Select trend parameters";
			}
		}

		public TrendDialogParameterOrder ParameterOrder
		{
			get { return parameterOrder; }
			set { parameterOrder = value; }
		}

		public GroupBox ParameterGroupBox
		{
			get { return parameterGroupBox; }
		}

		/// <summary>Makes one check box per trend of the editor's parameter file.</summary>
		public void Initialize(TrendEditor trendEditor)
		{
			editor = trendEditor;
			Owner = trendEditor; // stays above the editor, also when shown before it at start-up
			SortedList trends = trendEditor.AllTrendIDs;
			ArrayList names = new ArrayList(trends.Keys);
			if (parameterOrder == TrendDialogParameterOrder.ByXmlTrendId)
			{
				names.Sort(new TrendIdComparer(trends));
			}
			parameterGroupBox.Controls.Clear();
			int rows = (names.Count + 1) / 2;
			for (int i = 0; i < names.Count; i++)
			{
				CheckBox cb = new CheckBox();
				cb.Name = (string)trends[names[i]];
				cb.Text = (string)names[i];
				cb.Location = new Point(12 + (i / rows) * 230, 22 + (i % rows) * 24);
				cb.Size = new Size(225, 22);
				parameterGroupBox.Controls.Add(cb);
			}
			parameterGroupBox.Size = new Size(480, 30 + Math.Max(rows, 1) * 24);
			int y = parameterGroupBox.Bottom + 10;
			btnOpen.Location = new Point(8, y);
			btnOk.Location = new Point(parameterGroupBox.Right - 170, y);
			btnCancel.Location = new Point(parameterGroupBox.Right - 85, y);
			ClientSize = new Size(parameterGroupBox.Right + 8, y + 34);
		}

		/// <summary>Index in ParameterGroupBox.Controls of the check box of a trend id, or -1.</summary>
		public int GroupBoxIdFromTrendId(int trendId)
		{
			string id = Convert.ToString(trendId);
			for (int i = 0; i < parameterGroupBox.Controls.Count; i++)
				if (parameterGroupBox.Controls[i].Name == id)
					return i;
			return -1;
		}

		/// <summary>Clears the check boxes when uncheckAll is true.</summary>
		public void Reset(bool uncheckAll)
		{
			if (uncheckAll)
			{
				foreach (CheckBox cb in parameterGroupBox.Controls)
					cb.Checked = false;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (Modal)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			Hide();
			if (DialogTrendOk != null)
				DialogTrendOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (Modal)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}
			Hide();
			if (editor != null)
				editor.Enabled = true;
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			if (Modal)
				DialogResult = DialogResult.Cancel;
			else
				Hide();
			// raised once this dialog is closed, so the file dialog is not opened on top of it
			BeginInvoke(new MethodInvoker(RaiseOpen));
		}

		private void RaiseOpen()
		{
			if (DialogTrendOpen != null)
				DialogTrendOpen();
		}

		// the dialog is kept for the next use: closing only hides it
		private void DialogTrendSelect_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Modal)
			{
				e.Cancel = true;
				btnCancel_Click(sender, EventArgs.Empty);
			}
		}

		private class TrendIdComparer : IComparer
		{
			private readonly SortedList trends;

			public TrendIdComparer(SortedList trends)
			{
				this.trends = trends;
			}

			public int Compare(object a, object b)
			{
				return Convert.ToInt32(trends[a]).CompareTo(Convert.ToInt32(trends[b]));
			}
		}
	}
}
