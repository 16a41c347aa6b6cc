// Part of the MySpinBoxControl stand-in (the maker's library, not available): the number box inside the control
// (the MaxMinControl stand-in uses it too).
// It writes its value with the given decimal delimiter (whatever the culture), and the "no change" text instead of
// the number while NoChange is on.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MySpinBoxControl
{
	internal class DelimitedUpDown : NumericUpDown
	{
		char delimiter = '.';
		bool noChange;
		string noChangeText = "";

		public char Delimiter { get { return delimiter; } set { delimiter = value; UpdateEditText(); } }
		public bool NoChange { get { return noChange; } set { noChange = value; UpdateEditText(); } }
		public string NoChangeText { get { return noChangeText; } set { noChangeText = value ?? ""; UpdateEditText(); } }

		protected override void UpdateEditText()
		{
			ChangingText = true;
			Text = noChange ? noChangeText
				: Value.ToString("F" + DecimalPlaces, CultureInfo.InvariantCulture).Replace('.', delimiter);
		}

		protected override void ValidateEditText()
		{
			decimal v;
			string text = Text.Trim().Replace(delimiter, '.');
			if (!noChange && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out v))
			{
				UserEdit = false;
				Value = Math.Max(Minimum, Math.Min(Maximum, v));
			}
			UserEdit = false;
			UpdateEditText();
		}
	}
}
