/*
 * Runs a dialog where a feature is switched on or off with two radio buttons and, when on, given a
 * target value with a trackbar. Subclasses set instanceSpecificResources and then call
 * AssignInstanceSpecificResourceStrings, which reads the slider range, tick spacing, default value
 * and label texts from it. getIdentification, getAssociatedCode and TranslateGUIStrings read the
 * same resources, so it must be set before any of them runs. Values shown to the user are slider
 * positions times targetValueMultiplier, while getAttributes and getAssociatedCode use the raw
 * position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace ValdaVo
{
	/// <summary>
	/// Base dialog for actions that enable or disable a feature and set its target value with a slider.
	/// </summary>
	public abstract class GenericFeatureSliderAndEnableAction : ScenarioElement
	{
		
		protected System.Windows.Forms.RadioButton radioEnable;
		protected System.Windows.Forms.RadioButton radioDisable;
		protected System.Windows.Forms.Label currentPressureTarget;
		protected System.Windows.Forms.TrackBar targetPressureBar;

		protected System.Resources.ResourceManager instanceSpecificResources;

		private string currentPressureTargetDescriptionText="";
		protected string currentPressureTargetUnitText="";

		/// <summary>
		/// Scales the integer slider position into the value shown to the user; for example,
		/// position 7 with a multiplier of 0.5 is shown as 3.5.
		/// </summary>
		protected float targetValueMultiplier;
		/// <summary>
		/// Stays true until a value has been unpacked or the feature has been enabled once, so only
		/// the first enable moves the slider to sliderDefaultValue.
		/// </summary>
		protected bool targetPressureBarUseDefaultValue=true;
		protected int sliderDefaultValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public GenericFeatureSliderAndEnableAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A new element starts inactive, with the slider and its label greyed out until Enable
			// is chosen.
			radioDisable.Checked=true;
			
			targetPressureBar.Enabled=false;
			currentPressureTarget.Enabled=false;

			AdjustLayout();

		}

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Layout and texts come from this type's resources; contentPanel, bottomPanel and the
		/// three buttons are inherited and are only placed and renamed here. The slider Maximum of
		/// 15 is replaced later by AssignInstanceSpecificResourceStrings.
		/// </summary>
		private void InitializeComponent() {
			System.Console.WriteLine(typeof(GenericFeatureSliderAndEnableAction));
			
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (GenericFeatureSliderAndEnableAction));
			this.radioDisable = new System.Windows.Forms.RadioButton();
			this.radioEnable = new System.Windows.Forms.RadioButton();
			this.currentPressureTarget = new System.Windows.Forms.Label();
			this.targetPressureBar = new System.Windows.Forms.TrackBar();
			this.contentPanel.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.radioDisable);
			this.contentPanel.Controls.Add(this.radioEnable);
			this.contentPanel.Controls.Add(this.currentPressureTarget);
			this.contentPanel.Controls.Add(this.targetPressureBar);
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
			this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
			this.OKButton.Name = "OKButton";
			this.OKButton.Text = Params.resTranslate("labelOkText");
			// 
			// theCancelButton
			// 
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
			// 
			// radioEnable
			// 
			this.radioEnable.AccessibleDescription = resources.GetString("radioEnable.AccessibleDescription");
			this.radioEnable.AccessibleName = resources.GetString("radioEnable.AccessibleName");
			this.radioEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioEnable.Anchor")));
			this.radioEnable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioEnable.Appearance")));
			this.radioEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioEnable.BackgroundImage")));
			this.radioEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnable.CheckAlign")));
			this.radioEnable.Checked = false;
			this.radioEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioEnable.Dock")));
			this.radioEnable.Enabled = ((bool)(resources.GetObject("radioEnable.Enabled")));
			this.radioEnable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioEnable.FlatStyle")));
			this.radioEnable.Font = ((System.Drawing.Font)(resources.GetObject("radioEnable.Font")));
			this.radioEnable.Image = ((System.Drawing.Image)(resources.GetObject("radioEnable.Image")));
			this.radioEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnable.ImageAlign")));
			this.radioEnable.ImageIndex = ((int)(resources.GetObject("radioEnable.ImageIndex")));
			this.radioEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioEnable.ImeMode")));
			this.radioEnable.Location = ((System.Drawing.Point)(resources.GetObject("radioEnable.Location")));
			this.radioEnable.Name = "radioEnable";
			this.radioEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioEnable.RightToLeft")));
			this.radioEnable.Size = ((System.Drawing.Size)(resources.GetObject("radioEnable.Size")));
			this.radioEnable.TabIndex = ((int)(resources.GetObject("radioEnable.TabIndex")));
			this.radioEnable.TabStop = true;
			this.radioEnable.Text = Params.resTranslate(resources.GetString("radioEnable.Text"));
			this.radioEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnable.TextAlign")));
			this.radioEnable.Visible = ((bool)(resources.GetObject("radioEnable.Visible")));
			this.radioEnable.CheckedChanged += new System.EventHandler(this.radioEnable_CheckedChanged);
			// 
			// radioDisable
			// 
			this.radioDisable.AccessibleDescription = resources.GetString("radioDisable.AccessibleDescription");
			this.radioDisable.AccessibleName = resources.GetString("radioDisable.AccessibleName");
			this.radioDisable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioDisable.Anchor")));
			this.radioDisable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioDisable.Appearance")));
			this.radioDisable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioDisable.BackgroundImage")));
			this.radioDisable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDisable.CheckAlign")));
			this.radioDisable.Checked = true;
			this.radioDisable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioDisable.Dock")));
			this.radioDisable.Enabled = ((bool)(resources.GetObject("radioDisable.Enabled")));
			this.radioDisable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioDisable.FlatStyle")));
			this.radioDisable.Font = ((System.Drawing.Font)(resources.GetObject("radioDisable.Font")));
			this.radioDisable.Image = ((System.Drawing.Image)(resources.GetObject("radioDisable.Image")));
			this.radioDisable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDisable.ImageAlign")));
			this.radioDisable.ImageIndex = ((int)(resources.GetObject("radioDisable.ImageIndex")));
			this.radioDisable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioDisable.ImeMode")));
			this.radioDisable.Location = ((System.Drawing.Point)(resources.GetObject("radioDisable.Location")));
			this.radioDisable.Name = "radioDisable";
			this.radioDisable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioDisable.RightToLeft")));
			this.radioDisable.Size = ((System.Drawing.Size)(resources.GetObject("radioDisable.Size")));
			this.radioDisable.TabIndex = ((int)(resources.GetObject("radioDisable.TabIndex")));
			this.radioDisable.Text = Params.resTranslate(resources.GetString("radioDisable.Text"));
			this.radioDisable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioDisable.TextAlign")));
			this.radioDisable.Visible = ((bool)(resources.GetObject("radioDisable.Visible")));
			// 
			// currentPressureTarget
			//
			this.currentPressureTarget.AccessibleDescription = resources.GetString("currentPressureTarget.AccessibleDescription");
			this.currentPressureTarget.AccessibleName = resources.GetString("currentPressureTarget.AccessibleName");
			this.currentPressureTarget.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left; // kept in place when the dialog fits itself to its content
			
			this.currentPressureTarget.BackgroundImage = null;
			
			
			this.currentPressureTarget.Dock = System.Windows.Forms.DockStyle.None;
			
			this.currentPressureTarget.Enabled = true;
			
			this.currentPressureTarget.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.currentPressureTarget.Location = ((System.Drawing.Point)(resources.GetObject("currentPressureTarget.Location")));
			this.currentPressureTarget.Name = "currentPressureTarget";
			this.currentPressureTarget.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.currentPressureTarget.Size = ((System.Drawing.Size)(resources.GetObject("currentPressureTarget.Size")));
			this.currentPressureTarget.TabIndex = ((int)(resources.GetObject("currentPressureTarget.TabIndex")));
			this.currentPressureTarget.Visible = true;
			// 
			// targetPressureBar
			//
			this.targetPressureBar.AccessibleDescription = resources.GetString("targetPressureBar.AccessibleDescription");
			this.targetPressureBar.AccessibleName = resources.GetString("targetPressureBar.AccessibleName");
			this.targetPressureBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			
			this.targetPressureBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
			
			this.targetPressureBar.BackgroundImage = null;
			
			
			this.targetPressureBar.Dock = System.Windows.Forms.DockStyle.None;
			
			this.targetPressureBar.Enabled = true;
			
			this.targetPressureBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.targetPressureBar.Location = ((System.Drawing.Point)(resources.GetObject("targetPressureBar.Location")));
			this.targetPressureBar.Name = "targetPressureBar";
			this.targetPressureBar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.targetPressureBar.Size = ((System.Drawing.Size)(resources.GetObject("targetPressureBar.Size")));
			this.targetPressureBar.TabIndex = ((int)(resources.GetObject("radioDisable.TabIndex")));
			this.targetPressureBar.Text = resources.GetString("targetPressureBar.Text");
			this.targetPressureBar.Maximum = 15;
			this.targetPressureBar.Visible = true;
			this.targetPressureBar.ValueChanged += new System.EventHandler(this.targetPressureBar_ValueChanged);
			// 
			// GenericFeatureSliderAndEnableAction
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = false;
			this.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.BackgroundImage = null;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = true;
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.MinimumSize = new System.Drawing.Size(0, 0);
			this.Name = "GenericFeatureSliderAndEnableAction";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Enabling turns the slider and label on; only the first enable also moves the slider to
		/// sliderDefaultValue, so a value the user already chose or that was unpacked is kept.
		/// </summary>
		protected virtual void radioEnable_CheckedChanged(object sender, System.EventArgs e) {
			
			if(radioEnable.Checked){
				targetPressureBar.Enabled=true;
				if(targetPressureBarUseDefaultValue){
					targetPressureBarUseDefaultValue=false;
					targetPressureBar.Value=sliderDefaultValue;
				}
				
				currentPressureTarget.Enabled=true;
			}
			else{
				targetPressureBar.Enabled=false;
				currentPressureTarget.Enabled=false;
			}
		}

		protected void UpdateCurrentPressureText(){
			// G3 keeps three significant digits: 12 × 0.25 gives "3", and 1234 × 1 gives
			// "1.23E+03". The unit text is appended with no space.
			currentPressureTarget.Text=currentPressureTargetDescriptionText+" "+
				(targetPressureBar.Value*targetValueMultiplier).ToString("G3")+currentPressureTargetUnitText;

		}

		private void targetPressureBar_ValueChanged(object sender, System.EventArgs e) {
			UpdateCurrentPressureText();
		}

		public override bool isEventType() {
			return false;
		}

		/// <summary>
		/// Expects "state;value". A first field of "1" enables and "0" disables, and any other text
		/// leaves the radio buttons as they are. The value is read only when enabled and is clamped
		/// to the slider range: "1;20" with Maximum 15 gives 15. A value that is not an integer
		/// makes int.Parse throw.
		/// </summary>
		public override void UnPackAttributes(string attributes){
			if(attributes==null) attributes="";
			string[] temp=attributes.Split(new char[]{';'},2);
			if(temp[0].Trim().Equals("1")) radioEnable.Checked=true;
			else if(temp[0].Trim().Equals("0")) radioDisable.Checked=true;

			if(temp.Length==2&&radioEnable.Checked){
				int val=int.Parse(temp[1].Trim());
				if(val>targetPressureBar.Maximum) targetPressureBar.Value=targetPressureBar.Maximum;
				else if(val<targetPressureBar.Minimum) targetPressureBar.Value=targetPressureBar.Minimum;
				else targetPressureBar.Value=val;
				// Marks the slider as set so that the first-enable default cannot overwrite the
				// unpacked value.
				targetPressureBarUseDefaultValue=false;
				
			}
		}

		public override void setAttributes() {
			// Keeps the current state in the same "state;value" form that getAttributes returns.
			theCancelAttributes=getAttributes();
		}
		
		public override string getAttributes() {
			// Round-trips with UnPackAttributes; the -1 of the disabled form is never read back,
			// because the value is parsed only when enabled.
			if(radioEnable.Checked) 
				return "1;"+targetPressureBar.Value;
			else return "0;-1";
		}

		public override string getIdentification() {
			if(radioEnable.Checked){

				return Params.resTranslate(instanceSpecificResources.GetString("ident"))+": "+Params.resTranslate("Active")+", "
					+(targetPressureBar.Value*targetValueMultiplier).ToString("G3")+currentPressureTargetUnitText;
			}
			else return Params.resTranslate(instanceSpecificResources.GetString("ident"))+": "+Params.resTranslate("Inactive");
		}

		public override string getAssociatedCode() {
			string sendString=instanceSpecificResources.GetString("sendStateString")+" ";
			string sendTargetString = "\t"+instanceSpecificResources.GetString("sendTargetString") +" ";
			
				
			if(radioEnable.Checked){
				// For slider position 5 this gives the state string, " $ON", a tab, the target
				// string, a space and "5". The unscaled position is sent.
				return sendString+"$ON"+sendTargetString+targetPressureBar.Value;
			}
			else return sendString+"$OFF";
		}

		protected virtual void TranslateGUIStrings() {
			radioEnable.Text=Params.resTranslate("Enable");
			radioDisable.Text=Params.resTranslate("Disable");
			this.Text=Params.resTranslate(instanceSpecificResources.GetString("windowTitle"));
		}

		protected void AssignInstanceSpecificResourceStrings() {
			this.Name=instanceSpecificResources.GetString("ident");
			currentPressureTargetDescriptionText=Params.resTranslate(instanceSpecificResources.GetString("targetDescriptionText"));
			currentPressureTargetUnitText=Params.resTranslate(instanceSpecificResources.GetString("targetUnitText"));
			// Every one of these resource strings must parse as an integer, or int.Parse throws.
			targetPressureBar.Maximum=int.Parse(instanceSpecificResources.GetString("maxSliderValue"));
			targetPressureBar.Minimum=int.Parse(instanceSpecificResources.GetString("minSliderValue"));
			// When Minimum equals Maximum there is no range to pick from, so the slider is hidden.
			if(targetPressureBar.Minimum == targetPressureBar.Maximum){
				targetPressureBar.Visible=false;
			}
						
			targetPressureBar.TickFrequency=int.Parse(instanceSpecificResources.GetString("tickFrequency"));
			// The first enable assigns this value straight to the slider, so it must lie within
			// Minimum..Maximum.
			sliderDefaultValue=int.Parse(instanceSpecificResources.GetString("sliderDefaultValue"));

			// Rebuilds the label so the new description and unit texts appear even if the slider
			// value did not change.
			UpdateCurrentPressureText();
			TranslateGUIStrings();
		
		}
	}
}
