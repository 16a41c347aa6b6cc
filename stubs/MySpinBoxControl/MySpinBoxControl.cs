// Stand-in for MySpinBoxControl.MySpinBoxControl (the maker's library, not available).
// One labelled value: [TextLabel] [number box] [UnitLabel] [x CheckText]. The checkbox says whether the value is to be
// changed (Change). While it is off the number box is disabled and shows NoChangeText; when it is turned on the box
// starts at DefaultValue. The box steps by Step within Minimum..Maximum and writes its value with Delimiter.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MySpinBoxControl
{
	public class MySpinBoxControl : UserControl
	{
		readonly Label textLabel = new Label();
		internal readonly DelimitedUpDown upDown = new DelimitedUpDown();
		readonly Label unitLabel = new Label();
		internal readonly CheckBox changeBox = new CheckBox();
		decimal defaultValue;

		public MySpinBoxControl()
		{
			// wide until the caller gives the range, so that a value set first is kept
			upDown.Maximum = 1000000;
			upDown.Minimum = -1000000;
			textLabel.TextAlign = ContentAlignment.MiddleLeft;
			unitLabel.TextAlign = ContentAlignment.MiddleLeft;
			changeBox.CheckedChanged += delegate { ShowChange(); };
			Controls.AddRange(new Control[] { textLabel, upDown, unitLabel, changeBox });
			Size = new Size(300, 24);
			ShowChange();
		}

		public string TextLabel { get { return textLabel.Text; } set { textLabel.Text = value; } }
		public string UnitLabel { get { return unitLabel.Text; } set { unitLabel.Text = value; } }
		public string CheckText { get { return changeBox.Text; } set { changeBox.Text = value; } }
		public string NoChangeText { get { return upDown.NoChangeText; } set { upDown.NoChangeText = value; } }
		public char Delimiter { get { return upDown.Delimiter; } set { upDown.Delimiter = value; } }
		public decimal Step { get { return upDown.Increment; } set { upDown.Increment = value; } }
		public int DecimalPlaces { get { return upDown.DecimalPlaces; } set { upDown.DecimalPlaces = value; } }
		public decimal Maximum { get { return upDown.Maximum; } set { upDown.Maximum = value; } }
		public decimal Minimum { get { return upDown.Minimum; } set { upDown.Minimum = value; } }
		public decimal DefaultValue { get { return defaultValue; } set { defaultValue = value; } }

		public decimal CurrentValue
		{
			get { return upDown.Value; }
			set { upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value)); }
		}

		/// <summary>Whether the value is to be changed (the checkbox).</summary>
		public bool Change
		{
			get { return changeBox.Checked; }
			set { changeBox.Checked = value; }
		}

		void ShowChange()
		{
			bool on = changeBox.Checked;
			if (on && upDown.NoChange)
				CurrentValue = defaultValue;
			upDown.Enabled = on;
			upDown.NoChange = !on;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// One row as high as the number box, so that the texts stand level with its value; the box gets room for
			// the "no change" text.
			int w = Width, h = upDown.Height;
			int label = w * 32 / 100, box = w * 28 / 100, unit = w * 15 / 100;
			textLabel.SetBounds(0, 0, label, h);
			upDown.SetBounds(label, 0, box, h);
			unitLabel.SetBounds(label + box + 2, 0, unit, h);
			changeBox.SetBounds(label + box + unit + 4, 0, Math.Max(0, w - label - box - unit - 4), h);
		}
	}
}
