/*
 * A dialog for one scenario event that combines a head tilt state and a jaw thrust state with
 * "and" or "or". Each choice is a pair of radio buttons in its own FlowLayoutPanel, and the three
 * panels sit side by side in MasterContainer. The checked buttons drive three outputs:
 * getAttributes packs them into a three-letter code, UnPackAttributes restores them from that
 * code, getAssociatedCode builds a condition expression, and getIdentification builds a readable
 * label. The constructor must call InitializeComponent before anything else, because every later
 * line uses the controls it creates.
 */
namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Event element that combines the head tilt and jaw thrust states with and/or
	/// </summary>
	public class HeadTilt_ChinLift_Event_Seperate : ScenarioElement
	{
		// radio buttons
		private System.Windows.Forms.RadioButton HeadTiltActivatedRadio;
		private System.Windows.Forms.RadioButton HeadTiltReleasedRadio;
		private System.Windows.Forms.RadioButton JawThrustActivatedRadio;
		private System.Windows.Forms.RadioButton JawThrustReleasedRadio;
		private System.Windows.Forms.RadioButton OrRadio;
		private System.Windows.Forms.RadioButton AndRadio;

		/// <summary>
		/// First container -- contains the head tilt, and/or and jaw thrust sub containers
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel MasterContainer;

		/// <summary>
		/// The "head tilt occurred" sub container -- contains the head tilt activated and head tilt released radio buttons 
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel HeadTiltOptionsContainer;

		/// <summary>
		/// the "and/or container -- contains the and/or radio buttons
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel AndOrOptionsContainer;

		/// <summary>
		/// the "jaw thrust occurred" sub container -- contains the jaw thrust activated and jaw thrust released radio buttons 
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel JawThrustOptionsContainer;

		/// <summary>
		/// Column headings for the head tilt and jaw thrust panels; the empty dummy label fills the
		/// first slot of the and/or column to match them.
		/// </summary>
		private System.Windows.Forms.Label HeadTiltOptionsContainerLabel;
		private System.Windows.Forms.Label JawThrustOptionsContainerLabel;
		private System.Windows.Forms.Label AndOrOptionsContainerDummyLabel;

		public HeadTilt_ChinLift_Event_Seperate()
		{ 
			InitializeComponent();
			AdjustLayout();
			Text = Params.resTranslate("headTiltChinLiftEventToolText");

			// These translated texts replace any button texts read from resources in
			// InitializeComponent.
			HeadTiltActivatedRadio.Text = Params.resTranslate("Activated");
			HeadTiltReleasedRadio.Text = Params.resTranslate("Released");
			JawThrustActivatedRadio.Text = Params.resTranslate("Activated");
			JawThrustReleasedRadio.Text = Params.resTranslate("Released");
			OrRadio.Text = Params.resTranslate("OrText");
			AndRadio.Text = Params.resTranslate("AndText");
			HeadTiltOptionsContainer.Text = Params.resTranslate("headTiltEventText");
			JawThrustOptionsContainer.Text = Params.resTranslate("jawThrustEventText");

			HeadTiltOptionsContainerLabel.Text = Params.resTranslate("headTiltEventText") + ":";
			JawThrustOptionsContainerLabel.Text = Params.resTranslate("jawThrustEventText") + ":";
			AndOrOptionsContainerDummyLabel.Text = "";

			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    base.Dispose(disposing);
		}
		
		/// <summary>
		/// Each radio pair has its own parent panel, so checking a button clears only its sibling.
		/// The defaults are Activated, And and Activated, which getAttributes encodes as "HAJ".
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HeadTilt_ChinLift_Event));

			// head tilt container
			this.HeadTiltOptionsContainer = new FlowLayoutPanel();
			this.HeadTiltActivatedRadio = new System.Windows.Forms.RadioButton();
			this.HeadTiltReleasedRadio = new System.Windows.Forms.RadioButton();
			this.HeadTiltOptionsContainerLabel = new Label();

			// jaw thrust container
			this.JawThrustOptionsContainer = new FlowLayoutPanel();
			this.JawThrustActivatedRadio = new System.Windows.Forms.RadioButton();
			this.JawThrustReleasedRadio = new System.Windows.Forms.RadioButton();
			this.JawThrustOptionsContainerLabel = new Label();

			// the and/or container
			this.AndOrOptionsContainer = new FlowLayoutPanel();
			this.AndRadio = new System.Windows.Forms.RadioButton();
			this.OrRadio = new System.Windows.Forms.RadioButton();
			this.AndOrOptionsContainerDummyLabel = new Label();

			// the master container for the above containers
			this.MasterContainer = new FlowLayoutPanel();

			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.MasterContainer);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(400, 400);
			//
			//  MasterContainer
			//
			MasterContainer.Controls.Add(HeadTiltOptionsContainer);
			MasterContainer.Controls.Add(AndOrOptionsContainer);
			MasterContainer.Controls.Add(JawThrustOptionsContainer);
			MasterContainer.FlowDirection = FlowDirection.LeftToRight;
			MasterContainer.AutoSize = true;
			MasterContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			// 
			// HeadTiltOptionsContainer
			//
			HeadTiltOptionsContainer.Controls.Add(HeadTiltOptionsContainerLabel);
			HeadTiltOptionsContainer.Controls.Add(HeadTiltActivatedRadio);
			HeadTiltOptionsContainer.Controls.Add(HeadTiltReleasedRadio);
			HeadTiltOptionsContainer.FlowDirection = FlowDirection.TopDown;
			HeadTiltOptionsContainer.WrapContents = false; // one column each, also where the flow is measured as a row (Mono)
			HeadTiltOptionsContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			HeadTiltOptionsContainer.AutoSize = true;
			//
			// the and/or  container
			//
			AndOrOptionsContainer.Controls.Add(AndOrOptionsContainerDummyLabel);
			AndOrOptionsContainer.Controls.Add(AndRadio);
			AndOrOptionsContainer.Controls.Add(OrRadio);
			AndOrOptionsContainer.FlowDirection = FlowDirection.TopDown;
			AndOrOptionsContainer.WrapContents = false; // one column each, also where the flow is measured as a row (Mono)
			AndOrOptionsContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			AndOrOptionsContainer.AutoSize = true;
			//
			// jaw thrust container
			//
			JawThrustOptionsContainer.Controls.Add(JawThrustOptionsContainerLabel);
			JawThrustOptionsContainer.Controls.Add(JawThrustActivatedRadio);
			JawThrustOptionsContainer.Controls.Add(JawThrustReleasedRadio);
			JawThrustOptionsContainer.FlowDirection = FlowDirection.TopDown;
			JawThrustOptionsContainer.WrapContents = false; // one column each, also where the flow is measured as a row (Mono)
			JawThrustOptionsContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			JawThrustOptionsContainer.AutoSize = true;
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
			// HeadTiltActivatedRadio
			// 
			this.HeadTiltActivatedRadio.Checked = true;
			this.HeadTiltActivatedRadio.Name = "HeadTileActivatedRadio";
			this.HeadTiltActivatedRadio.TabStop = true;
			this.HeadTiltActivatedRadio.Visible = true;
			// 
			// HeadTiltReleasedRadio
			// 
			this.HeadTiltReleasedRadio.Checked = false;
			this.HeadTiltReleasedRadio.Name = "HeadTileReleasedRadio";
			this.HeadTiltReleasedRadio.TabStop = true;
			this.HeadTiltReleasedRadio.Visible = true;

			// 
			// AndRadio
			// 
			this.AndRadio.Checked = true;
			this.AndRadio.Name = "AndRadio";
			this.AndRadio.TabStop = true;
			this.AndRadio.Visible = true;

			// 
			// OrRadio
			// 
			this.OrRadio.Checked = false;
			this.OrRadio.Name = "OrRadio";
			this.OrRadio.TabStop = true;
			this.OrRadio.Visible = true;

			// 
			// JawThrustActivatedRadio
			// 
			this.JawThrustActivatedRadio.Checked = true;
			this.JawThrustActivatedRadio.Name = "JawThrustActivatedRadio";
			this.JawThrustActivatedRadio.TabStop = true;
			this.JawThrustActivatedRadio.Visible = true;

			// 
			// JawThrustReleasedRadio
			// 
			this.JawThrustReleasedRadio.Checked = false;
			this.JawThrustReleasedRadio.Name = "JawThrustReleasedRadio";
			this.JawThrustReleasedRadio.TabStop = true;
			this.JawThrustReleasedRadio.Visible = true;
			// 
			// HeadTilt_ChinLift_Event_Seperate
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(400, 400);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = new System.Drawing.Size(800, 300);
			this.MinimumSize = new System.Drawing.Size(100, 50);
			this.Name = "HeadTilt_ChinLift_Event_Seperate";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public override bool isEventType()
		{
			return true;
		}

		public override void setAttributes()
		{ 
			// Stores the current encoding in theCancelAttributes.
			theCancelAttributes = getAttributes();
		}
		
		public override void UnPackAttributes(string attributes)
		{
			// A null input counts as empty, which selects Released, Or and Released.
			if(attributes==null)attributes="";

			// Contains is case-sensitive, and the letters written for unselected options are lower
			// case, so only "H", "J" and "A" select a button. For example, "uAr" gives Released,
			// And, Released.
			if(attributes.Contains("H"))
			{
				// Checking one button of a pair unchecks its sibling, so no explicit clearing is
				// needed.
				this.HeadTiltActivatedRadio.Checked = true;
			} else {
				this.HeadTiltReleasedRadio.Checked = true;
			}

			if(attributes.Contains("J"))
			{
				this.JawThrustActivatedRadio.Checked = true;
			} else {
				this.JawThrustReleasedRadio.Checked = true;
			}

			if(attributes.Contains("A"))
			{
				this.AndRadio.Checked = true;
			} else {
				this.OrRadio.Checked = true;
			}

		}

		/// <summary>
		/// Always returns three characters in the order head tilt, and/or, jaw thrust. For example,
		/// Released, Or, Activated gives "uoJ".
		/// </summary>
		public override String getAttributes()
		{
			String attr = "";
			if (HeadTiltActivatedRadio.Checked)
				attr += "H";
			else
				attr += "u";
			if (AndRadio.Checked)
				attr += "A";
			else
				attr += "o";
			if (JawThrustActivatedRadio.Checked)
				attr += "J";
			else
				attr += "r";

			return attr;
		}

		/// <summary>
		/// Puts the jaw thrust clause first and the head tilt clause second, the reverse of the
		/// order used by getAttributes and getIdentification. With "and" one leading test accepts
		/// either signal and the clauses keep only their positions.
		/// </summary>
		public override string getAssociatedCode()
		{
			String line = "";
			if(JawThrustActivatedRadio.Checked)
			{
				line = "( ($SigNo == $S_JAWTHRUSTPOS) && (${JawThrustPos.JawThrustPos} == $ON) )";
			} else {
				line = "( ($SigNo == $S_JAWTHRUSTPOS) && (${JawThrustPos.JawThrustPos} == $OFF) )";
			}

			if(AndRadio.Checked)
			{
				line += " && ";
			} else {
				line += " || ";
			}

			if (HeadTiltActivatedRadio.Checked)
			{
				// An activated head tilt is tested as $T_Down and a released one as $T_Up.
				line += "( ($SigNo == $S_HEADTILTPOS) && (${HeadTiltPos.HeadTiltPos} == $T_Down) )";
			} else {
				line += "( ($SigNo == $S_HEADTILTPOS) && (${HeadTiltPos.HeadTiltPos} == $T_Up) )";
			}

			if(AndRadio.Checked)
			{
				// The Replace strings must match the clause texts above exactly. For example,
				// Activated, And, Released produces "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo ==
				// $S_HEADTILTPOS) ) && ( (${JawThrustPos.JawThrustPos} == $ON) ) && (
				// (${HeadTiltPos.HeadTiltPos} == $T_Up) )".
				line = "( ($SigNo == $S_JAWTHRUSTPOS) || ($SigNo == $S_HEADTILTPOS) ) && "
					+ line.Replace("($SigNo == $S_JAWTHRUSTPOS) && ", "").Replace("($SigNo == $S_HEADTILTPOS) && ", "");
			}

			return line;
		}

		public override String getIdentification()
		{
			String idStr = "";
			// In scenario mode, states read as "X" or "No X". Otherwise each event name is
			// followed by Activated or Released. In both cases the parts follow the same order as
			// getAttributes, joined by spaces.
			if(RuntimeModeController.IsScenarioMode())
			{
				if (HeadTiltActivatedRadio.Checked)
					idStr += Params.resTranslate("headTiltEventText");
				else
					idStr += Params.resTranslate("No") + " " + Params.resTranslate("headTiltEventText");

				if(AndRadio.Checked)
					idStr += " " + Params.resTranslate ("AndText");
				else
					idStr += " " + Params.resTranslate ("OrText");

				if(JawThrustActivatedRadio.Checked)
					idStr += " " + Params.resTranslate ("jawThrustEventText");
				else
					idStr += " " + Params.resTranslate ("No")+ " " + Params.resTranslate ("jawThrustEventText");

				return idStr;
			}
			else
			{
				if (HeadTiltActivatedRadio.Checked)
					idStr += Params.resTranslate ("headTiltEventText") + " " + Params.resTranslate("Activated");
				else
					idStr += Params.resTranslate ("headTiltEventText") + " "+ Params.resTranslate("Released");

				if(AndRadio.Checked)
					idStr += " " + Params.resTranslate ("AndText");
				else
					idStr += " " + Params.resTranslate ("OrText");

				if(JawThrustActivatedRadio.Checked)
					idStr += " " + Params.resTranslate ("jawThrustEventText") + " " + Params.resTranslate("Activated");
				else
					idStr += " " + Params.resTranslate ("jawThrustEventText") + " "+ Params.resTranslate("Released");
				return idStr;
			}
		}

		public override void onExit()
		{
			base.onExit();
		}
	}

}
