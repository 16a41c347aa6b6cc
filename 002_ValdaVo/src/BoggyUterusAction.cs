/*
 * Edits one uterus feature that has three exclusive states, empty, fill and hold, plus a target
 * pressure slider taken from the base slider form. The constructor loads this feature's resource
 * strings, builds the third radio button and then lays out the form. A state and slider value
 * travel as a "state;value" attribute string through UnPackAttributes and getAttributes. The same
 * state is also rendered as a translated label by getIdentification and as code lines by
 * getAssociatedCode. The slider is enabled only in the fill state.
 */
namespace ValdaVo
{
	using System;
	using System.Resources;
	using System.Windows.Forms;

	/// <summary>
	/// Boggy Uterus is a uterus feature, however in addition to the enable/disable parts there is also a target pressure slider.
	/// So this class will extend GenericFeatureSliderAndEnableAction.
	/// </summary>
	public class BoggyUterusAction : GenericFeatureSliderAndEnableAction
	{
		private System.Windows.Forms.RadioButton radioHold;
		private System.Windows.Forms.RadioButton radioFill;
		private System.Windows.Forms.RadioButton radioEmpty;

		public BoggyUterusAction()
		{
			// getIdentification, getAssociatedCode and TranslateGUIStrings read their strings from
			// this manager.
			instanceSpecificResources = ValidBoggyUterusFormResourceName.GetResourceManagerFor(ValidGenericSliderFormResourceNames.BoggyUterus);
			// Assign strings from resource
			AssignInstanceSpecificResourceStrings();

			// Converts raw slider ticks into the displayed pressure, so a slider value of 30 is
			// shown as about 2.
			targetValueMultiplier = 0.06666667f;
			InitializeBoggyUterusComponent();
			AdjustLayout();
		}

		/// <summary>
		/// Initialize the boggy uterus component
		/// </summary>
		private void InitializeBoggyUterusComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BoggyUterusAction));

			// Empty and fill are the base form's disable and enable buttons under new names, so
			// only the hold button is a new control.
			radioEmpty = radioDisable;
			radioFill = radioEnable;
			this.radioHold = new System.Windows.Forms.RadioButton();
			// Layout stays suspended while the hold button is added and positioned, and it is
			// resumed after the reused controls are moved.
			contentPanel.SuspendLayout();
			this.contentPanel.Controls.Add(this.radioHold);
			// 
			// radioHold
			// 
			this.radioHold.AccessibleDescription = ((string)(resources.GetString("radioHold.AccessibleDescription")));
			this.radioHold.AccessibleName = ((string)(resources.GetString("radioHold.AccessibleName")));
			this.radioHold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioHold.Anchor")));
			this.radioHold.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioHold.Appearance")));
			this.radioHold.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioHold.BackgroundImage")));
			this.radioHold.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioHold.CheckAlign")));
			this.radioHold.Checked = false;
			this.radioHold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioHold.Dock")));
			this.radioHold.Enabled = ((bool)(resources.GetObject("radioHold.Enabled")));
			this.radioHold.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioHold.FlatStyle")));
			this.radioHold.Font = ((System.Drawing.Font)(resources.GetObject("radioHold.Font")));
			this.radioHold.Image = ((System.Drawing.Image)(resources.GetObject("radioHold.Image")));
			this.radioHold.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioHold.ImageAlign")));
			this.radioHold.ImageIndex = ((int)(resources.GetObject("radioHold.ImageIndex")));
			this.radioHold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioHold.ImeMode")));
			this.radioHold.Location = ((System.Drawing.Point)(resources.GetObject("radioHold.Location")));
			this.radioHold.Name = "radioHold";
			this.radioHold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioHold.RightToLeft")));
			this.radioHold.Size = ((System.Drawing.Size)(resources.GetObject("radioHold.Size")));
			this.radioHold.TabIndex = ((int)(resources.GetObject("radioHold.TabIndex")));
			this.radioHold.TabStop = true;
			// The resource text is passed through Params.resTranslate so the label follows the
			// current language.
			this.radioHold.Text = Params.resTranslate(((string)(resources.GetString("radioHold.Text"))));
			this.radioHold.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioHold.TextAlign")));
			this.radioHold.Visible = ((bool)(resources.GetObject("radioHold.Visible")));

			radioEmpty.Text = Params.resTranslate(resources.GetString("radioEmpty.Text"));
			radioFill.Text = Params.resTranslate(resources.GetString("radioFill.Text"));
			
			// The reused buttons and the slider are moved to resource positions so the added hold
			// button fits beside them.
			radioEmpty.Location = (System.Drawing.Point)(resources.GetObject("radioEmpty.Location"));
			radioFill.Location = (System.Drawing.Point)(resources.GetObject("radioFill.Location"));
			this.targetPressureBar.Location = (System.Drawing.Point)(resources.GetObject("pressureSlider.Location"));
			contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Interface
		public override void UnPackAttributes(string attributes)
		{
			if(attributes == null)
				attributes = "";
			// Splits into at most two parts, so "1;45" gives state "1" and value "45", while "2"
			// alone gives no value and leaves the slider as it is. A null string becomes empty,
			// and an unknown state leaves the radio buttons unchanged.
			string [] strSplit = attributes.Split((new Char [] {';'}), 2);
			
			if (strSplit[0].Trim().Equals("1"))
			{
				radioFill.Checked = true;
				targetPressureBar.Enabled = true;
			}
			else if (strSplit[0].Trim().Equals("2"))
			{
				radioHold.Checked = true;
				targetPressureBar.Enabled = false;
			}
			else if (strSplit[0].Trim().Equals("0"))
			{
				radioEmpty.Checked = true;
				targetPressureBar.Enabled = false;
			}
	
			if(strSplit.Length == 2)
			{
				// int.Parse throws on a value that is not a number. Values outside the slider
				// range are clamped, so the "-1" that getAttributes writes for empty and hold
				// reloads as 0.
				int tempValue = int.Parse(strSplit[1].Trim());
				if(tempValue > this.targetPressureBar.Maximum)
				{
					targetPressureBar.Value = targetPressureBar.Maximum;
					return;
				}
				else if(tempValue < 0)
				{
					targetPressureBar.Value = 0;
					return ;
				}
				else
				{
					targetPressureBar.Value = tempValue;
					return ;
				}
			} 
		}
		public override string getAttributes()
		{
			string attStr;
			// When no button is checked, the final branch reports hold. Only fill stores the real
			// slider value, for example "1;45".
			if (radioEmpty.Checked)
			{
				attStr = "0;-1";
			}
			else if (radioFill.Checked)
			{
				attStr = "1;" + this.targetPressureBar.Value;
			}
			else 
			{
				attStr = "2;-1";
			}
			return attStr;
		}

		public override string getIdentification()
		{
			string ident = Params.resTranslate(instanceSpecificResources.GetString("ident")) + ": ";
			if (radioFill.Checked)
			{
				// The target is shown with three significant digits followed by the current unit
				// text.
				ident += Params.resTranslate("BoggyUterusFillId")+ ", "+((this.targetPressureBar.Value)*(targetValueMultiplier)).ToString("G3")+currentPressureTargetUnitText;
			}
			else if (radioEmpty.Checked)
			{
				ident += Params.resTranslate("BoggyUterusEmptyId");
			}
			else
			{
				ident += Params.resTranslate("BoggyUterusHoldId");
			}
			return ident;

		}

		public override string getAssociatedCode()
		{
			string msg = instanceSpecificResources.GetString("sendStateString") + " ";
			string value = "\t" + instanceSpecificResources.GetString("sendTargetString") + " ";
			if (radioFill.Checked)
			{
				// The code carries the raw slider value, not the multiplied pressure. The target
				// line follows the state line after a tab, for example "$FILL" then the tab and
				// 45.
				msg = msg + "$FILL" + value + this.targetPressureBar.Value;
				return msg;
			}
			else if (radioEmpty.Checked)
			{
				msg = msg + "$EMPTY";
				return msg;
			}
			else
			{
				msg = msg + "$HOLD";
				return msg;
			}
		}
		#endregion

		/// <summary>
		/// Translate the form to the current language.
		/// </summary>
		protected override void TranslateGUIStrings()
		{
			// Only the window title is set here; the radio button texts were already translated
			// when the buttons were built.
			this.Text = Params.resTranslate(instanceSpecificResources.GetString("windowTitle"));
		}
			
	}
}
