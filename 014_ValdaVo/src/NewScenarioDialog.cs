/*
 * Modal dialog that asks which manikin type a new scenario is for, offering five radio buttons in
 * one group box so that checking one clears the others. The constructor builds the controls, swaps
 * the placeholder captions for translated text, and preselects the button that matches the current
 * runtime mode. OK and Cancel only set DialogResult, which closes the form when it was shown with
 * ShowDialog. The caller then asks the newXScenario methods which button is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ValdaVo
{
	/// <summary>
	/// Function for creating a new scenario....
	/// </summary>
	public class NewScenarioDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.RadioButton valdaVoRadioButton;
		private System.Windows.Forms.RadioButton simBabyRadioButton;
		private System.Windows.Forms.GroupBox createNewScenarioGroupBox;
		private System.Windows.Forms.RadioButton SimNewBRadioButton;
		private System.Windows.Forms.RadioButton simMomRadioButton;
		private System.Windows.Forms.RadioButton simJuniorRadioButton;
        private IContainer components = null;
		public NewScenarioDialog()
		{
			// The controls must exist before TranslateGUIstrings and the preselection below touch
			// them.
			InitializeComponent();
            TranslateGUIstrings();
			// Modes are tested in this order and the first match wins; any mode not tested here
			// falls through to SimNewBRadioButton.
			if(RuntimeModeController.IsValdaVoMode())
			{
				valdaVoRadioButton.Checked = true;
			}
			else if(RuntimeModeController.IsSimBabyMode())
			{
				simBabyRadioButton.Checked = true;
			}
			else if(RuntimeModeController.IsSimMomMode())
			{
                simMomRadioButton.Checked = true;
			}
			else if(RuntimeModeController.IsSimJuniorMode())
			{
				simJuniorRadioButton.Checked = true;
			}
			else
			{
				SimNewBRadioButton.Checked = true;
			}
		}
        
		/// <summary>
		/// Clean up any resources being used. Dispose override from the Form class...
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.valdaVoRadioButton = new System.Windows.Forms.RadioButton();
            this.simBabyRadioButton = new System.Windows.Forms.RadioButton();
            this.createNewScenarioGroupBox = new System.Windows.Forms.GroupBox();
            this.SimNewBRadioButton = new System.Windows.Forms.RadioButton();
            this.simJuniorRadioButton = new System.Windows.Forms.RadioButton();
            this.simMomRadioButton = new System.Windows.Forms.RadioButton();
            this.createNewScenarioGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.BackColor = System.Drawing.SystemColors.Control;
            this.OKButton.Location = new System.Drawing.Point(64, 208);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(72, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "<OK>";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton.Location = new System.Drawing.Point(144, 208);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "<Cancel>";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // valdaVoRadioButton
            // 
            this.valdaVoRadioButton.Location = new System.Drawing.Point(16, 24);
            this.valdaVoRadioButton.Name = "valdaVoRadioButton";
            this.valdaVoRadioButton.Size = new System.Drawing.Size(160, 24);
            this.valdaVoRadioButton.TabIndex = 3;
            this.valdaVoRadioButton.Text = "ValdaVo";
            // 
            // simBabyRadioButton
            // 
            this.simBabyRadioButton.Location = new System.Drawing.Point(16, 48);
            this.simBabyRadioButton.Name = "simBabyRadioButton";
            this.simBabyRadioButton.Size = new System.Drawing.Size(160, 24);
            this.simBabyRadioButton.TabIndex = 4;
            this.simBabyRadioButton.Text = "SimBaby";
            // 
            // createNewScenarioGroupBox
            // 
            this.createNewScenarioGroupBox.Controls.Add(this.SimNewBRadioButton);
            this.createNewScenarioGroupBox.Controls.Add(this.valdaVoRadioButton);
            this.createNewScenarioGroupBox.Controls.Add(this.simBabyRadioButton);
            this.createNewScenarioGroupBox.Controls.Add(this.simMomRadioButton);
            this.createNewScenarioGroupBox.Controls.Add(this.simJuniorRadioButton);
            this.createNewScenarioGroupBox.Location = new System.Drawing.Point(8, 8);
            this.createNewScenarioGroupBox.Name = "createNewScenarioGroupBox";
            this.createNewScenarioGroupBox.Size = new System.Drawing.Size(210, 160);
            this.createNewScenarioGroupBox.TabIndex = 5;
            this.createNewScenarioGroupBox.TabStop = false;
            this.createNewScenarioGroupBox.Text = "<Manikin>:";
            // 
            // SimNewBRadioButton
            // 
            this.SimNewBRadioButton.Location = new System.Drawing.Point(16, 72);
            this.SimNewBRadioButton.Name = "SimNewBRadioButton";
            this.SimNewBRadioButton.Size = new System.Drawing.Size(160, 24);
            this.SimNewBRadioButton.TabIndex = 5;
            this.SimNewBRadioButton.Text = "SimNewB";
            // 
            // simMomRadioButton
            // 
            this.simMomRadioButton.Location = new System.Drawing.Point(16, 96);
            this.simMomRadioButton.Name = "simMomRadioButton";
            this.simMomRadioButton.Size = new System.Drawing.Size(160, 24);
            this.simMomRadioButton.TabIndex = 6;
            this.simMomRadioButton.Text = "SimMom";
            // 
            // simJuniorRadioButton
            // 
            this.simJuniorRadioButton.Location = new System.Drawing.Point(16, 120);
            this.simJuniorRadioButton.Name = "simJuniorRadioButton";
            this.simJuniorRadioButton.Size = new System.Drawing.Size(160, 24);
            this.simJuniorRadioButton.TabIndex = 7;
            this.simJuniorRadioButton.Text = "SimJunior";
            // 
            // NewScenarioDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.ClientSize = new System.Drawing.Size(226, 240);
            this.Controls.Add(this.createNewScenarioGroupBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewScenarioDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<New>";
            this.createNewScenarioGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// On a modal form, setting DialogResult closes it, and ShowDialog returns this value
			// to the caller.
			DialogResult = DialogResult.OK;
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Exactly one of these five getters returns true, because the constructor always checks
		/// one button and all five share a group box.
		/// </summary>
		public bool newValdaVoScenario()
		{
			return valdaVoRadioButton.Checked;
		}

		public bool newSimBabyScenario()
		{
			return simBabyRadioButton.Checked;
		}

		public bool newSimNewBScenario()
		{
			return SimNewBRadioButton.Checked;
		}

		public bool newSimMomScenario()
		{
			return simMomRadioButton.Checked;
		}

		public bool newSimJuniorScenario()
		{
			return simJuniorRadioButton.Checked;
		}

		private void TranslateGUIstrings()
		{
            this.Text = Params.resTranslate("menuItemNew");
            // The colon is added after the translated word, so the resource string holds only the
            // bare label.
            this.createNewScenarioGroupBox.Text = Params.resTranslate("Manikin") + ":";
            this.OKButton.Text = Params.resTranslate("labelOkText");
            this.CancelButton.Text = Params.resTranslate("labelCancelText");
		}
	}
}
