using System.Windows.Forms;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for fNUD.
    /// </summary>
    public class FormattedNumericUpDown: NumericUpDown
    {
        public FormattedNumericUpDown()
        {
            // The default range is 0–59. Callers may change it, and that changes the padding
            // below.
            Maximum = 59;
            Minimum = 0;
			TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// A user defined string to display
        /// </summary>
        protected override void UpdateEditText()
        {
            // When the Maximum is 10 or more, values are zero-padded to two digits, so 5 shows as
            // "05". Fractions are rounded away.
            if (Maximum >= 10)
                this.Text = string.Format("{0:00}", this.Value);
            else
                this.Text = string.Format("{0:0}", this.Value);
        }
    }
}
