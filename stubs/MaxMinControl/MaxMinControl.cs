// Stand-in for MaxMinControl.MaxMinControl (the maker's library, not available).
// A maximum and a minimum: [x CheckText] [maximum box] [minimum box]. The checkbox says whether they are to be changed
// (Change / Checked() / SetChecked); while it is off both boxes are disabled and show NoChangeText. The boxes step by
// Step within Minimum..Maximum, write their values with Delimiter, and keep their order: a maximum set below the
// minimum takes the minimum along, a minimum set above the maximum takes the maximum along. IdText names the control
// for its caller. A change by the user (checkbox or a box) calls OnChange, with the inner control as sender.
using System;
using System.Drawing;
using System.Windows.Forms;
using MySpinBoxControl;

namespace MaxMinControl
{
	public class MaxMinControl : UserControl
	{
		internal readonly CheckBox changeBox = new CheckBox();
		internal readonly DelimitedUpDown maxBox = new DelimitedUpDown();
		internal readonly DelimitedUpDown minBox = new DelimitedUpDown();
		int checkBoxWidth = 120;
		int padding = 8;
		int quiet;   // > 0 while the control itself changes values (no OnChange then)

		/// <summary>Called when the user changes the checkbox or a value; the sender is the inner control.</summary>
		public EventHandler OnChange;

		public MaxMinControl()
		{
			foreach (DelimitedUpDown b in new DelimitedUpDown[] { maxBox, minBox })
			{
				// wide until the caller gives the range, so that values set first are kept
				b.Maximum = 1000000;
				b.Minimum = -1000000;
			}
			changeBox.CheckedChanged += OnCheckChanged;
			maxBox.ValueChanged += OnMaxChanged;
			minBox.ValueChanged += OnMinChanged;
			Controls.AddRange(new Control[] { changeBox, maxBox, minBox });
			Size = new Size(280, 20);
			ShowChange();
		}

		public string IdText { get; set; }
		public string CheckText { get { return changeBox.Text; } set { changeBox.Text = value; } }
		public string NoChangeText { get { return maxBox.NoChangeText; } set { maxBox.NoChangeText = value; minBox.NoChangeText = value; } }
		public char Delimiter { get { return maxBox.Delimiter; } set { maxBox.Delimiter = value; minBox.Delimiter = value; } }
		public decimal Step { get { return maxBox.Increment; } set { maxBox.Increment = value; minBox.Increment = value; } }
		public int DecimalPlaces { get { return maxBox.DecimalPlaces; } set { maxBox.DecimalPlaces = value; minBox.DecimalPlaces = value; } }
		public int CheckBoxWidth { get { return checkBoxWidth; } set { checkBoxWidth = value; PerformLayout(); } }
		/// <summary>The gap between the parts.</summary>
		public new int Padding { get { return padding; } set { padding = value; PerformLayout(); } }

		public decimal Maximum
		{
			get { return maxBox.Maximum; }
			set { quiet++; maxBox.Maximum = value; minBox.Maximum = value; quiet--; }
		}

		public decimal Minimum
		{
			get { return maxBox.Minimum; }
			set { quiet++; maxBox.Minimum = value; minBox.Minimum = value; quiet--; }
		}

		public decimal CurrentMaximum
		{
			get { return maxBox.Value; }
			set { quiet++; maxBox.Value = Math.Max(maxBox.Minimum, Math.Min(maxBox.Maximum, value)); quiet--; }
		}

		public decimal CurrentMinimum
		{
			get { return minBox.Value; }
			set { quiet++; minBox.Value = Math.Max(minBox.Minimum, Math.Min(minBox.Maximum, value)); quiet--; }
		}

		public bool Change
		{
			get { return changeBox.Checked; }
			set { quiet++; changeBox.Checked = value; quiet--; }
		}

		public bool Checked()
		{
			return changeBox.Checked;
		}

		public void SetChecked(bool value)
		{
			Change = value;
		}

		void ShowChange()
		{
			bool on = changeBox.Checked;
			maxBox.Enabled = minBox.Enabled = on;
			maxBox.NoChange = minBox.NoChange = !on;
		}

		void Changed(object sender)
		{
			if (quiet == 0 && OnChange != null)
				OnChange(sender, EventArgs.Empty);
		}

		void OnCheckChanged(object sender, EventArgs e)
		{
			ShowChange();
			Changed(sender);
		}

		void OnMaxChanged(object sender, EventArgs e)
		{
			if (maxBox.Value < minBox.Value)
			{
				quiet++;
				minBox.Value = Math.Max(minBox.Minimum, maxBox.Value);
				quiet--;
			}
			Changed(sender);
		}

		void OnMinChanged(object sender, EventArgs e)
		{
			if (minBox.Value > maxBox.Value)
			{
				quiet++;
				maxBox.Value = Math.Min(maxBox.Maximum, minBox.Value);
				quiet--;
			}
			Changed(sender);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int h = Height;
			int box = Math.Max(30, (Width - checkBoxWidth - 2 * padding) / 2);
			changeBox.SetBounds(0, 0, checkBoxWidth, h);
			maxBox.SetBounds(checkBoxWidth + padding, 0, box, h);
			minBox.SetBounds(checkBoxWidth + 2 * padding + box, 0, box, h);
		}
	}
}
