// Stand-in for GraphicControls.FormattedNumericUpDown (the maker's library, not available): a number box for minutes
// or seconds (0..59 at first), written with two digits ("05") when its Maximum is 10 or more. (Not right aligned:
// a right-aligned number box shows no text under Mono.)
using System;
using System.Windows.Forms;

namespace GraphicControls
{
	public class FormattedNumericUpDown : NumericUpDown
	{
		public FormattedNumericUpDown()
		{
			Maximum = 59;
			Minimum = 0;
		}

		protected override void UpdateEditText()
		{
			Text = Maximum >= 10 ? String.Format("{0:00}", Value) : String.Format("{0:0}", Value);
		}
	}
}
