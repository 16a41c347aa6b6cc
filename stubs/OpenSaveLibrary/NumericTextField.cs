// Stand-in for OpenSaveLibrary.NumericTextField (the maker's library, not available): a text box that takes only
// a number (digits and one decimal separator).
using System.Globalization;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class NumericTextField : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			char c = e.KeyChar;
			bool ok = char.IsDigit(c) || char.IsControl(c)
				|| ((c == '.' || c.ToString() == sep) && Text.IndexOf('.') < 0 && Text.IndexOf(sep) < 0);
			if (!ok)
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}
}
