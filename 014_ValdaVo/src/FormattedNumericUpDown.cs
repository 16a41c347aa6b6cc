/*
 * A number box limited to 0 to 59 that pads to two digits whenever Maximum is 10 or more, so 5
 * shows as '05'. With Maximum below 10 it shows '5'.
 */
using System;
using System.Windows.Forms;

namespace ValdaVo
{
  public class FormattedNumericUpDown : NumericUpDown
  {
    public FormattedNumericUpDown()
    {
      Maximum = 59;
      Minimum = 0;
      TextAlign = HorizontalAlignment.Right;
      if (Type.GetType("Mono.Runtime") != null) TextAlign = HorizontalAlignment.Left; // Mono's number box shows no right-aligned text
    }
    protected override void UpdateEditText()
    {
      if(Maximum >= 10)
      {
        Text = String.Format("{0:00}", Value);
      }
      else
      {
        Text = String.Format("{0:0}", Value);
      }
    }
  }
}
