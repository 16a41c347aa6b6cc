/*
 * Scenario elements for the editor: a shock action that switches defibrillation on or off, and
 * signal events that share one base and differ only in name, resource keys and signal constant.
 * Each constructor adds its controls to contentPanel before AdjustLayout. The element then turns
 * its state into an attribute string, a display text and a line of code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Shock action: enables or disables defibrillation on the manikin (the "shock" action tool).
	/// Attributes "1" (enabled) or "0" (disabled).
	/// </summary>
	public class DefibEnabled : ScenarioElement
	{
		private RadioButton enabledButton = new RadioButton();
		private RadioButton disabledButton = new RadioButton();

		public DefibEnabled() : base()
		{
			Name = "DefibEnabled";
			enabledButton.Location = new Point(8, 8);
			enabledButton.Size = new Size(220, 24);
			// Enabled is the default, so a new action reads "1" and generates "SendDefibEnable
			// $ON".
			enabledButton.Checked = true;
			disabledButton.Location = new Point(8, 36);
			disabledButton.Size = new Size(220, 24);
			contentPanel.Controls.Add(enabledButton);
			contentPanel.Controls.Add(disabledButton);
			AdjustLayout();
			Text = Params.resTranslate("titleDefibEnabledText");
			enabledButton.Text = Params.resTranslate("defibEnabledText");
			disabledButton.Text = Params.resTranslate("defibDisabledText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null) attributes = "";
			// Only "0", after trimming, selects disabled; null, empty or any other text selects
			// enabled.
			if (attributes.Trim().Equals("0")) disabledButton.Checked = true;
			else enabledButton.Checked = true;
		}

		public override void setAttributes()
		{
			// Keeps the current "1" or "0" so onCancel can restore it through UnPackAttributes.
			theCancelAttributes = getAttributes();
		}

		public override string getAttributes()
		{
			return enabledButton.Checked ? "1" : "0";
		}

		public override string getAssociatedCode()
		{
			return "SendDefibEnable " + (enabledButton.Checked ? "$ON" : "$OFF");
		}

		public override string getIdentification()
		{
			return enabledButton.Checked ? Params.resTranslate("defibEnabledText") : Params.resTranslate("defibDisabledText");
		}

		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}
	}

	/// <summary>
	/// An event that is a single signal from the manikin, with no attributes.
	/// </summary>
	public abstract class SignalEvent : ScenarioElement
	{
		private Label description = new Label();
		private string textKey;
		private string signal;

		/// <summary>
		/// Subclasses pass the element name, the resource keys for title and description, and the
		/// signal constant that getAssociatedCode compares against.
		/// </summary>
		protected SignalEvent(string name, string titleKey, string textKey, string signal) : base()
		{
			this.textKey = textKey;
			this.signal = signal;
			Name = name;
			description.Location = new Point(8, 8);
			description.Size = new Size(240, 32);
			contentPanel.Controls.Add(description);
			AdjustLayout();
			Text = Params.resTranslate(titleKey);
			description.Text = Params.resTranslate(textKey);
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		public override bool isEventType()
		{
			return true;
		}

		public override string getAttributes()
		{
			// Signal events hold no settings, so this string is always empty.
			return "";
		}

		public override string getAssociatedCode()
		{
			// The code is a condition, not a command: PulseCheckEvent yields "$SigNo ==
			// $S_PULSE_CHECK".
			return "$SigNo == " + signal;
		}

		public override string getIdentification()
		{
			return Params.resTranslate(textKey);
		}
	}

	/// <summary>
	/// Event: the trainee checks the pulse.
	/// </summary>
	public class PulseCheckEvent : SignalEvent
	{
		public PulseCheckEvent() : base("PulseCheckEvent", "titlePulseCheckEventText", "pulseCheckEventText", "$S_PULSE_CHECK")
		{
		}
	}

	/// <summary>
	/// Event: a precordial thump is given.
	/// </summary>
	public class PrecordialThumpEvent : SignalEvent
	{
		public PrecordialThumpEvent() : base("PrecordialThumpEvent", "titlePrecordialThumpEventText", "precordialThumpEventText", "$S_PRECORDIAL_THUMP")
		{
		}
	}
}
