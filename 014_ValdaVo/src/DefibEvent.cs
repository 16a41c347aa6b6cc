#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#endregion

namespace ValdaVo
{
	/// <summary>
	/// Description of DefibEvent.
	/// </summary>
	public class DefibEvent : ScenarioElement
	{
		private System.Windows.Forms.NumericUpDown numShocksUpDown;
		private System.Windows.Forms.Label numShocksLabel;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public DefibEvent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// TranslateGUIstrings must run after InitializeComponent, because it overwrites the
			// title, label and button texts that InitializeComponent loaded from resources.
			AdjustLayout();
			TranslateGUIstrings();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DefibEvent));
			
			this.numShocksUpDown = new System.Windows.Forms.NumericUpDown();
			this.numShocksLabel = new System.Windows.Forms.Label();
			
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numShocksUpDown)).BeginInit();
			this.SuspendLayout();
			this.contentPanel.Controls.Add(this.numShocksLabel);
			this.contentPanel.Controls.Add(this.numShocksUpDown);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			this.bottomPanel.DockPadding.Bottom = 8;
			this.bottomPanel.DockPadding.Left = 8;
			this.bottomPanel.DockPadding.Right = 8;
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
			this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
			this.testButton.Name = "testButton";
			this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
			this.OKButton.Name = "OKButton";
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			this.numShocksUpDown.AccessibleDescription = resources.GetString("numShocksUpDown.AccessibleDescription");
			this.numShocksUpDown.AccessibleName = resources.GetString("numShocksUpDown.AccessibleName");
			this.numShocksUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numShocksUpDown.Anchor")));
			this.numShocksUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numShocksUpDown.Dock")));
			this.numShocksUpDown.Enabled = ((bool)(resources.GetObject("numShocksUpDown.Enabled")));
			this.numShocksUpDown.Font = ((System.Drawing.Font)(resources.GetObject("numShocksUpDown.Font")));
			this.numShocksUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numShocksUpDown.ImeMode")));
			this.numShocksUpDown.Location = ((System.Drawing.Point)(resources.GetObject("numShocksUpDown.Location")));
			this.numShocksUpDown.Maximum = new System.Decimal(new int[] {
				10,
				0,
				0,
				0});
			this.numShocksUpDown.Minimum = new System.Decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numShocksUpDown.Name = "numShocksUpDown";
			this.numShocksUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numShocksUpDown.RightToLeft")));
			this.numShocksUpDown.Size = ((System.Drawing.Size)(resources.GetObject("numShocksUpDown.Size")));
			this.numShocksUpDown.TabIndex = ((int)(resources.GetObject("numShocksUpDown.TabIndex")));
			this.numShocksUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numShocksUpDown.TextAlign")));
			this.numShocksUpDown.ThousandsSeparator = ((bool)(resources.GetObject("numShocksUpDown.ThousandsSeparator")));
			this.numShocksUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numShocksUpDown.UpDownAlign")));
			this.numShocksUpDown.Value = new System.Decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numShocksUpDown.Visible = ((bool)(resources.GetObject("numShocksUpDown.Visible")));
			this.numShocksLabel.AccessibleDescription = resources.GetString("numShocksLabel.AccessibleDescription");
			this.numShocksLabel.AccessibleName = resources.GetString("numShocksLabel.AccessibleName");
			this.numShocksLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numShocksLabel.Anchor")));
			this.numShocksLabel.AutoSize = ((bool)(resources.GetObject("numShocksLabel.AutoSize")));
			this.numShocksLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numShocksLabel.Dock")));
			this.numShocksLabel.Enabled = ((bool)(resources.GetObject("numShocksLabel.Enabled")));
			this.numShocksLabel.Font = ((System.Drawing.Font)(resources.GetObject("numShocksLabel.Font")));
			this.numShocksLabel.Image = ((System.Drawing.Image)(resources.GetObject("numShocksLabel.Image")));
			this.numShocksLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numShocksLabel.ImageAlign")));
			this.numShocksLabel.ImageIndex = ((int)(resources.GetObject("numShocksLabel.ImageIndex")));
			this.numShocksLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numShocksLabel.ImeMode")));
			this.numShocksLabel.Location = ((System.Drawing.Point)(resources.GetObject("numShocksLabel.Location")));
			this.numShocksLabel.Name = "numShocksLabel";
			this.numShocksLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numShocksLabel.RightToLeft")));
			this.numShocksLabel.Size = ((System.Drawing.Size)(resources.GetObject("numShocksLabel.Size")));
			this.numShocksLabel.TabIndex = ((int)(resources.GetObject("numShocksLabel.TabIndex")));
			this.numShocksLabel.Text = resources.GetString("numShocksLabel.Text");
			this.numShocksLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numShocksLabel.TextAlign")));
			this.numShocksLabel.Visible = ((bool)(resources.GetObject("numShocksLabel.Visible")));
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
			this.Name = "DefibEvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(numShocksUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Translate GUI labels and error strings.
		/// </summary>
		private void TranslateGUIstrings()
		{
			this.Text = Params.resTranslate("titleDefibEvent");
			numShocksLabel.Text = Params.resTranslate("defibLabelShocks");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
		}
		
		/// <summary>
		/// Is this a user-defineable event
		/// </summary>
		/// <returns> true if we can add a new event.</returns>
		public override bool isEventType()
		{
			return true;
		}
		
		/// <summary>
		/// Take attribute string and unpack them into the GUI part of this scenario element.
		/// This is used by the cancel button to restore initial state.
		/// </summary>
		/// <param> attributes = the attributes of the element.</param>
		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null)
				attributes = "";
			// Reset to 1 first, so a null or empty attribute string means one shock. Int32.Parse
			// throws on non-numeric text, and NumericUpDown throws for a value outside 1 to 10.
			numShocksUpDown.Value = 1;
			if (attributes.Length >= 1)
				numShocksUpDown.Value = Int32.Parse(attributes);
		}
		
		/// <summary>
		/// Set or save the new attributes when they've been changed in the GUI.
		/// </summary>
		public override void setAttributes()
		{
			// Snapshot of the accepted value that onCancel restores.
			theCancelAttributes = getAttributes();
		}
		
		/// <summary>
		/// Determine attributes from other parts of GUI.
		/// </summary>
		/// <returns> This elements attributes</returns>
		public override string getAttributes()
		{
			return numShocksUpDown.Value.ToString();
		}
		
		
		/// <summary>
		/// Generate function call String.
		/// </summary>
		/// <returns> This elements function call expression </returns>
		public override string getAssociatedCode()
		{
			// With 3 shocks selected this yields "[ __IncDefibCtr $SigNo ] >= 3".
			return "[ __IncDefibCtr $SigNo ] >= " + numShocksUpDown.Value;
		}
		
		/// <summary>
		/// Generate description String.
		/// </summary>
		/// <returns> This elements description expression </returns>
		public override string getIdentification()
		{
			return numShocksUpDown.Value + " " + Params.resTranslate("defibShocks");
		}
		
		/// <summary>
		/// Called when a GUI leave is called. Defined by derived classes.
		/// </summary>
		public override void onExit()
		{
			int shocks = (int) numShocksUpDown.Value;
			// The 1 to 10 range repeats the Minimum and Maximum set in InitializeComponent, so
			// both must change together.
			if (shocks > 10 || shocks < 1)
			{
				InvalidExit(Params.resTranslate("valueOutOfRangeText"));
				return;
			}
			// Reached only when the value is in range.
			base.onExit();
		}
		
		/// <summary>
		/// Reset any state back to the way that it was when we started setting up this scenario event.
		/// </summary>
		protected override void onCancel()
		{
			UnPackAttributes(theCancelAttributes);
		}
	}
}
