/*
 * A dialog element for an event with two states, Activated and Released, chosen by two radio
 * buttons. The state is stored as the one-letter attribute "H" or "h", and UnPackAttributes reads
 * that letter back into the buttons. getAssociatedCode and getIdentification turn the checked
 * button into a signal condition and a display text. The display text differs between scenario
 * mode and handler mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for HeadTilt_ChinLift_Event.
	/// </summary>
	public class HeadTilt_ChinLift_Event : ScenarioElement
	{
		private System.Windows.Forms.RadioButton activatedButton;
		private System.Windows.Forms.RadioButton releasedButton;

		public HeadTilt_ChinLift_Event()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AdjustLayout();
			// The translated texts overwrite the resource texts that InitializeComponent just set,
			// so they must come after it.
			this.Text = Params.resTranslate("headTiltChinLiftEventToolText");
			activatedButton.Text = Params.resTranslate("Activated");
			releasedButton.Text = Params.resTranslate("Released");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) { base.Dispose( disposing ); }
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = 
				new System.Resources.ResourceManager(typeof(HeadTilt_ChinLift_Event));
			this.activatedButton = new System.Windows.Forms.RadioButton();
			this.releasedButton = new System.Windows.Forms.RadioButton();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.releasedButton);
			this.contentPanel.Controls.Add(this.activatedButton);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// 
			// bottomPanel
			// 
			this.bottomPanel.DockPadding.Bottom = 8;
			this.bottomPanel.DockPadding.Left = 8;
			this.bottomPanel.DockPadding.Right = 8;
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
			// 
			// testButton
			// 
			this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
			this.testButton.Name = "testButton";
			// 
			// OKButton
			// 
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = ((System.Drawing.Size)(resources.GetObject("OKButton.Size")));
			this.OKButton.Text = resources.GetString("OKButton.Text");
			// 
			// theCancelButton
			// 
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			// 
			// activatedButton
			// 
			this.activatedButton.AccessibleDescription = resources.GetString("activatedButton.AccessibleDescription");
			this.activatedButton.AccessibleName = resources.GetString("activatedButton.AccessibleName");
			this.activatedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("activatedButton.Anchor")));
			this.activatedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("activatedButton.Appearance")));
			this.activatedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("activatedButton.BackgroundImage")));
			this.activatedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("activatedButton.CheckAlign")));
			this.activatedButton.Checked = true;
			this.activatedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("activatedButton.Dock")));
			this.activatedButton.Enabled = ((bool)(resources.GetObject("activatedButton.Enabled")));
			this.activatedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("activatedButton.FlatStyle")));
			this.activatedButton.Font = ((System.Drawing.Font)(resources.GetObject("activatedButton.Font")));
			this.activatedButton.Image = ((System.Drawing.Image)(resources.GetObject("activatedButton.Image")));
			this.activatedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("activatedButton.ImageAlign")));
			this.activatedButton.ImageIndex = ((int)(resources.GetObject("activatedButton.ImageIndex")));
			this.activatedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("activatedButton.ImeMode")));
			this.activatedButton.Location = ((System.Drawing.Point)(resources.GetObject("activatedButton.Location")));
			this.activatedButton.Name = "activatedButton";
			this.activatedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("activatedButton.RightToLeft")));
			this.activatedButton.Size = ((System.Drawing.Size)(resources.GetObject("activatedButton.Size")));
			this.activatedButton.TabIndex = ((int)(resources.GetObject("activatedButton.TabIndex")));
			this.activatedButton.TabStop = true;
			this.activatedButton.Text = resources.GetString("activatedButton.Text");
			this.activatedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("activatedButton.TextAlign")));
			this.activatedButton.Visible = ((bool)(resources.GetObject("activatedButton.Visible")));
			// 
			// releasedButton
			// 
			this.releasedButton.AccessibleDescription = resources.GetString("releasedButton.AccessibleDescription");
			this.releasedButton.AccessibleName = resources.GetString("releasedButton.AccessibleName");
			this.releasedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("releasedButton.Anchor")));
			this.releasedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("releasedButton.Appearance")));
			this.releasedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("releasedButton.BackgroundImage")));
			this.releasedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("releasedButton.CheckAlign")));
			this.releasedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("releasedButton.Dock")));
			this.releasedButton.Enabled = ((bool)(resources.GetObject("releasedButton.Enabled")));
			this.releasedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("releasedButton.FlatStyle")));
			this.releasedButton.Font = ((System.Drawing.Font)(resources.GetObject("releasedButton.Font")));
			this.releasedButton.Image = ((System.Drawing.Image)(resources.GetObject("releasedButton.Image")));
			this.releasedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("releasedButton.ImageAlign")));
			this.releasedButton.ImageIndex = ((int)(resources.GetObject("releasedButton.ImageIndex")));
			this.releasedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("releasedButton.ImeMode")));
			this.releasedButton.Location = ((System.Drawing.Point)(resources.GetObject("releasedButton.Location")));
			this.releasedButton.Name = "releasedButton";
			this.releasedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("releasedButton.RightToLeft")));
			this.releasedButton.Size = ((System.Drawing.Size)(resources.GetObject("releasedButton.Size")));
			this.releasedButton.TabIndex = ((int)(resources.GetObject("releasedButton.TabIndex")));
			this.releasedButton.Text = resources.GetString("releasedButton.Text");
			this.releasedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("releasedButton.TextAlign")));
			this.releasedButton.Visible = ((bool)(resources.GetObject("releasedButton.Visible")));
			// 
			// HeadTilt_ChinLift_Event
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "HeadTilt_ChinLift_Event";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This element is flagged as an event type, not an action.
		/// </summary>
		public override bool isEventType()	{ return true; }

		public override void setAttributes()
		{
			// This snapshots the current encoded state ("H" or "h") into the inherited cancel
			// field.
			theCancelAttributes = this.getAttributes();
		}

		public override void UnPackAttributes(string attributes)
		{
			// Null becomes empty, which matches neither letter, so the buttons keep their current
			// state; Activated is checked by default in the designer.
			if(attributes==null) attributes = "";
			// The match is case-sensitive after trimming: " H " checks Activated, "h" checks
			// Released, and any other text changes nothing.
			if(attributes.Trim().Equals("H"))	    activatedButton.Checked = true;
			else if(attributes.Trim().Equals("h"))	releasedButton.Checked = true;
		}
	  
		public override string getAttributes()
		{
			// The two buttons are one radio group, so not Activated means Released.
			if(activatedButton.Checked) return "H";
			else return "h";
		}

		public override string getAssociatedCode()
		{
			if(activatedButton.Checked)
			{
				// The Activated condition holds on a jaw-thrust signal with jaw thrust on, or on a
				// head-tilt signal with the head down.
				return "( ($SigNo == $S_JAWTHRUSTPOS) && (${JawThrustPos.JawThrustPos} == $ON) ) || " + 
					"( ($SigNo == $S_HEADTILTPOS) && (${HeadTiltPos.HeadTiltPos} == $T_Down) )";
			}
			// Released needs both: a jaw-thrust or head-tilt signal, with jaw thrust off and the
			// head up.
			else return "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && " + 
				"(${JawThrustPos.JawThrustPos} == $OFF) && (${HeadTiltPos.HeadTiltPos} == $T_Up)";
		}

		public override string getIdentification()
		{
			// In scenario mode, the released state reads as "No" plus the event name; otherwise
			// the event name is followed by the state word.
			if(RuntimeModeController.IsScenarioMode())
			{
				if(activatedButton.Checked)
					return Params.resTranslate("headTiltChinLiftEventText");
				else return Params.resTranslate("No")+ " " + Params.resTranslate("headTiltChinLiftEventText");
			}
			else
			{
				if(activatedButton.Checked) 
					return Params.resTranslate("headTiltChinLiftEventText")+" "+Params.resTranslate("Activated");
				else return Params.resTranslate("headTiltChinLiftEventText")+" "+Params.resTranslate("Released");
			}
		}

		public override void onExit() { base.onExit(); }
	}
}
