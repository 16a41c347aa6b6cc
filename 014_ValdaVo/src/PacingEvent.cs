/*
 * Shows a scenario dialog with four pacing choices: started, stopped, captured, or accumulated
 * time above a number of seconds. Each choice becomes a short attribute string, a trigger
 * expression and a translated caption. UnPackAttributes loads the radio buttons and the seconds
 * box from a stored string, and getAttributes writes that string back. setAttributes keeps a
 * snapshot of the string, which onCancel replays to undo edits. OnCheckChanged and
 * UnPackAttributes keep the seconds box and its unit label enabled only while the accumulated
 * choice is checked.
 */
namespace ValdaVo
{
	public class PacingEvent : ScenarioElement
	{
		/// <summary>
		/// Seconds threshold for the accumulated choice. InitializeComponent gives it a maximum of
		/// 1000, a step of 5 and a starting value of 60, and NumericUpDown's default minimum is 0.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		/// <summary>
		/// Checked by default in InitializeComponent. It is also the fallback for any unknown
		/// attribute string, is written as "B" and is tested against the $START pacing mode.
		/// </summary>
		private System.Windows.Forms.RadioButton PacingStartedButton;
		/// <summary>
		/// Written as "S" and tested against the $STOP pacing mode.
		/// </summary>
		private System.Windows.Forms.RadioButton PacingStoppedButton;
		/// <summary>
		/// The only choice that carries a number: it is written as "A" followed by the seconds
		/// value.
		/// </summary>
		private System.Windows.Forms.RadioButton PacingAccumulatedButton;
		/// <summary>
		/// Written as "C" and tested against the $S_PACINGRATEDATA signal.
		/// </summary>
		private System.Windows.Forms.RadioButton PacingCaptureButton;
		/// <summary>
		/// Enabled and disabled together with numericUpDown1, so the unit label is greyed out
		/// whenever the seconds box is.
		/// </summary>
		private System.Windows.Forms.Label timeUnitLabel;
		/// <summary>
		/// Disposed in Dispose only when it is non-null; InitializeComponent here does not assign
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Order matters: InitializeComponent must create the controls before
		/// InitializeEventHandlers subscribes to them. The translated texts below are set
		/// afterwards, so they replace the texts loaded from the resource set.
		/// </summary>
		public PacingEvent ()
		{
			InitializeComponent ();
			InitializeEventHandlers ();
			
			this.Text = Params.resTranslate("titlePacingEvent");
			timeUnitLabel.Text = Params.resTranslate("labelPacingTimeUnitText");
			
			PacingStartedButton.Text = Params.resTranslate("radioPacingStartedText");
			PacingStoppedButton.Text = Params.resTranslate("radioPacingStoppedText");
			PacingCaptureButton.Text = Params.resTranslate("radioPacingCaptureText");
			PacingAccumulatedButton.Text = Params.resTranslate("radioPacingAccumulatedText");
			
			// This replaces the label text assigned a few lines above, so the label ends up
			// showing the translated seconds unit.
			timeUnitLabel.Text = Params.resTranslate("secText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			
			AdjustLayout();
		}
		/// <summary>
		/// Releases the designer container only on an explicit dispose, then always lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// All four buttons share one handler, so any change in the selection re-evaluates which
		/// controls are enabled.
		/// </summary>
		private void InitializeEventHandlers ()
		{
			// Wire up event handlers
			System.EventHandler CheckChangedHandler = new System.EventHandler(OnCheckChanged);
			PacingStartedButton.CheckedChanged += CheckChangedHandler;
			PacingStoppedButton.CheckedChanged += CheckChangedHandler;
			PacingCaptureButton.CheckedChanged += CheckChangedHandler;
			PacingAccumulatedButton.CheckedChanged += CheckChangedHandler;
		}
		
		/// <summary>
		/// Creates the four radio buttons, the seconds box and the label, and adds them to the
		/// inherited contentPanel. Layout, fonts and texts are read from the PacingEvent resource
		/// set, and the inherited bottom panel and buttons are repositioned. Layout stays suspended
		/// on the panel and the form until every property is set.
		/// </summary>
		private void InitializeComponent ()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof(PacingEvent));
			this.PacingStartedButton = new System.Windows.Forms.RadioButton();
			this.PacingStoppedButton = new System.Windows.Forms.RadioButton();
			this.PacingAccumulatedButton = new System.Windows.Forms.RadioButton();
			this.PacingCaptureButton = new System.Windows.Forms.RadioButton();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.timeUnitLabel = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// contentPanel
			//
			this.contentPanel.Controls.Add(this.timeUnitLabel);
			this.contentPanel.Controls.Add(this.numericUpDown1);
			this.contentPanel.Controls.Add(this.PacingAccumulatedButton);
			this.contentPanel.Controls.Add(this.PacingCaptureButton);
			this.contentPanel.Controls.Add(this.PacingStoppedButton);
			this.contentPanel.Controls.Add(this.PacingStartedButton);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			// Sizes and positions come from the resource set, so a localized resource file can
			// change the layout without code changes.
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// bottomPanel
			//
			this.bottomPanel.DockPadding.Bottom = 8;
			this.bottomPanel.DockPadding.Left = 8;
			this.bottomPanel.DockPadding.Right = 8;
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
			// testButton
			//
			this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
			this.testButton.Name = "testButton";
			// OKButton
			//
			this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
			this.OKButton.Name = "OKButton";
			// The OK and Cancel texts loaded here are replaced by the translated texts in the
			// constructor.
			this.OKButton.Text = resources.GetString("OKButton.Text");
			// theCancelButton
			//
			this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
			this.theCancelButton.Name = "theCancelButton";
			this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
			// PacingStartedButton
			//
			this.PacingStartedButton.AccessibleDescription = resources.GetString("PacingStartedButton.AccessibleDescription");
			this.PacingStartedButton.AccessibleName = resources.GetString("PacingStartedButton.AccessibleName");
			this.PacingStartedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PacingStartedButton.Anchor")));
			this.PacingStartedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PacingStartedButton.Appearance")));
			this.PacingStartedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PacingStartedButton.BackgroundImage")));
			this.PacingStartedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStartedButton.CheckAlign")));
			// Makes started the selection in effect before any attributes are unpacked.
			this.PacingStartedButton.Checked = true;
			this.PacingStartedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PacingStartedButton.Dock")));
			this.PacingStartedButton.Enabled = ((bool)(resources.GetObject("PacingStartedButton.Enabled")));
			this.PacingStartedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PacingStartedButton.FlatStyle")));
			this.PacingStartedButton.Font = ((System.Drawing.Font)(resources.GetObject("PacingStartedButton.Font")));
			this.PacingStartedButton.Image = ((System.Drawing.Image)(resources.GetObject("PacingStartedButton.Image")));
			this.PacingStartedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStartedButton.ImageAlign")));
			this.PacingStartedButton.ImageIndex = ((int)(resources.GetObject("PacingStartedButton.ImageIndex")));
			this.PacingStartedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PacingStartedButton.ImeMode")));
			this.PacingStartedButton.Location = ((System.Drawing.Point)(resources.GetObject("PacingStartedButton.Location")));
			this.PacingStartedButton.Name = "PacingStartedButton";
			this.PacingStartedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PacingStartedButton.RightToLeft")));
			this.PacingStartedButton.Size = ((System.Drawing.Size)(resources.GetObject("PacingStartedButton.Size")));
			this.PacingStartedButton.TabIndex = ((int)(resources.GetObject("PacingStartedButton.TabIndex")));
			this.PacingStartedButton.TabStop = true;
			// Like the other resource texts, this is replaced by the constructor's translation.
			this.PacingStartedButton.Text = resources.GetString("PacingStartedButton.Text");
			this.PacingStartedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStartedButton.TextAlign")));
			this.PacingStartedButton.Visible = ((bool)(resources.GetObject("PacingStartedButton.Visible")));
			// PacingStoppedButton
			//
			this.PacingStoppedButton.AccessibleDescription = resources.GetString("PacingStoppedButton.AccessibleDescription");
			this.PacingStoppedButton.AccessibleName = resources.GetString("PacingStoppedButton.AccessibleName");
			this.PacingStoppedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PacingStoppedButton.Anchor")));
			this.PacingStoppedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PacingStoppedButton.Appearance")));
			this.PacingStoppedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PacingStoppedButton.BackgroundImage")));
			this.PacingStoppedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStoppedButton.CheckAlign")));
			this.PacingStoppedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PacingStoppedButton.Dock")));
			this.PacingStoppedButton.Enabled = ((bool)(resources.GetObject("PacingStoppedButton.Enabled")));
			this.PacingStoppedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PacingStoppedButton.FlatStyle")));
			this.PacingStoppedButton.Font = ((System.Drawing.Font)(resources.GetObject("PacingStoppedButton.Font")));
			this.PacingStoppedButton.Image = ((System.Drawing.Image)(resources.GetObject("PacingStoppedButton.Image")));
			this.PacingStoppedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStoppedButton.ImageAlign")));
			this.PacingStoppedButton.ImageIndex = ((int)(resources.GetObject("PacingStoppedButton.ImageIndex")));
			this.PacingStoppedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PacingStoppedButton.ImeMode")));
			this.PacingStoppedButton.Location = ((System.Drawing.Point)(resources.GetObject("PacingStoppedButton.Location")));
			this.PacingStoppedButton.Name = "PacingStoppedButton";
			this.PacingStoppedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PacingStoppedButton.RightToLeft")));
			this.PacingStoppedButton.Size = ((System.Drawing.Size)(resources.GetObject("PacingStoppedButton.Size")));
			this.PacingStoppedButton.TabIndex = ((int)(resources.GetObject("PacingStoppedButton.TabIndex")));
			this.PacingStoppedButton.Text = resources.GetString("PacingStoppedButton.Text");
			this.PacingStoppedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingStoppedButton.TextAlign")));
			this.PacingStoppedButton.Visible = ((bool)(resources.GetObject("PacingStoppedButton.Visible")));
			// PacingAccumulatedButton
			//
			this.PacingAccumulatedButton.AccessibleDescription = resources.GetString("PacingAccumulatedButton.AccessibleDescription");
			this.PacingAccumulatedButton.AccessibleName = resources.GetString("PacingAccumulatedButton.AccessibleName");
			this.PacingAccumulatedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PacingAccumulatedButton.Anchor")));
			this.PacingAccumulatedButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PacingAccumulatedButton.Appearance")));
			this.PacingAccumulatedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PacingAccumulatedButton.BackgroundImage")));
			this.PacingAccumulatedButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingAccumulatedButton.CheckAlign")));
			this.PacingAccumulatedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PacingAccumulatedButton.Dock")));
			this.PacingAccumulatedButton.Enabled = ((bool)(resources.GetObject("PacingAccumulatedButton.Enabled")));
			this.PacingAccumulatedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PacingAccumulatedButton.FlatStyle")));
			this.PacingAccumulatedButton.Font = ((System.Drawing.Font)(resources.GetObject("PacingAccumulatedButton.Font")));
			this.PacingAccumulatedButton.Image = ((System.Drawing.Image)(resources.GetObject("PacingAccumulatedButton.Image")));
			this.PacingAccumulatedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingAccumulatedButton.ImageAlign")));
			this.PacingAccumulatedButton.ImageIndex = ((int)(resources.GetObject("PacingAccumulatedButton.ImageIndex")));
			this.PacingAccumulatedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PacingAccumulatedButton.ImeMode")));
			this.PacingAccumulatedButton.Location = ((System.Drawing.Point)(resources.GetObject("PacingAccumulatedButton.Location")));
			this.PacingAccumulatedButton.Name = "PacingAccumulatedButton";
			this.PacingAccumulatedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PacingAccumulatedButton.RightToLeft")));
			this.PacingAccumulatedButton.Size = ((System.Drawing.Size)(resources.GetObject("PacingAccumulatedButton.Size")));
			this.PacingAccumulatedButton.TabIndex = ((int)(resources.GetObject("PacingAccumulatedButton.TabIndex")));
			this.PacingAccumulatedButton.Text = resources.GetString("PacingAccumulatedButton.Text");
			this.PacingAccumulatedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingAccumulatedButton.TextAlign")));
			this.PacingAccumulatedButton.Visible = ((bool)(resources.GetObject("PacingAccumulatedButton.Visible")));
			// PacingCaptureButton
			//
			this.PacingCaptureButton.AccessibleDescription = resources.GetString("PacingCaptureButton.AccessibleDescription");
			this.PacingCaptureButton.AccessibleName = resources.GetString("PacingCaptureButton.AccessibleName");
			this.PacingCaptureButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PacingCaptureButton.Anchor")));
			this.PacingCaptureButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PacingCaptureButton.Appearance")));
			this.PacingCaptureButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PacingCaptureButton.BackgroundImage")));
			this.PacingCaptureButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingCaptureButton.CheckAlign")));
			this.PacingCaptureButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PacingCaptureButton.Dock")));
			this.PacingCaptureButton.Enabled = ((bool)(resources.GetObject("PacingCaptureButton.Enabled")));
			this.PacingCaptureButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PacingCaptureButton.FlatStyle")));
			this.PacingCaptureButton.Font = ((System.Drawing.Font)(resources.GetObject("PacingCaptureButton.Font")));
			this.PacingCaptureButton.Image = ((System.Drawing.Image)(resources.GetObject("PacingCaptureButton.Image")));
			this.PacingCaptureButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingCaptureButton.ImageAlign")));
			this.PacingCaptureButton.ImageIndex = ((int)(resources.GetObject("PacingCaptureButton.ImageIndex")));
			this.PacingCaptureButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PacingCaptureButton.ImeMode")));
			this.PacingCaptureButton.Location = ((System.Drawing.Point)(resources.GetObject("PacingCaptureButton.Location")));
			this.PacingCaptureButton.Name = "PacingCaptureButton";
			this.PacingCaptureButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PacingCaptureButton.RightToLeft")));
			this.PacingCaptureButton.Size = ((System.Drawing.Size)(resources.GetObject("PacingCaptureButton.Size")));
			this.PacingCaptureButton.TabIndex = ((int)(resources.GetObject("PacingCaptureButton.TabIndex")));
			this.PacingCaptureButton.Text = resources.GetString("PacingCaptureButton.Text");
			this.PacingCaptureButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PacingCaptureButton.TextAlign")));
			this.PacingCaptureButton.Visible = ((bool)(resources.GetObject("PacingCaptureButton.Visible")));
			// numericUpDown1
			//
			this.numericUpDown1.AccessibleDescription = resources.GetString("numericUpDown1.AccessibleDescription");
			this.numericUpDown1.AccessibleName = resources.GetString("numericUpDown1.AccessibleName");
			this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDown1.Anchor")));
			this.numericUpDown1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDown1.Dock")));
			this.numericUpDown1.Enabled = ((bool)(resources.GetObject("numericUpDown1.Enabled")));
			this.numericUpDown1.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDown1.Font")));
			this.numericUpDown1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDown1.ImeMode")));
			// The four ints are the decimal's low, middle and high bits plus a flags word. Flags 0
			// means scale 0 and a positive sign, so this is exactly 5, one arrow click.
			this.numericUpDown1.Increment = new System.Decimal(new int[] {
				5,
				0,
				0,
				0});
			this.numericUpDown1.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDown1.Location")));
			// Upper bound of 1000 seconds, the same limit that onExit checks.
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDown1.RightToLeft")));
			this.numericUpDown1.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDown1.Size")));
			this.numericUpDown1.TabIndex = ((int)(resources.GetObject("numericUpDown1.TabIndex")));
			this.numericUpDown1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDown1.TextAlign")));
			this.numericUpDown1.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDown1.ThousandsSeparator")));
			this.numericUpDown1.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDown1.UpDownAlign")));
			// A starting value of 60 seconds, the same value UnPackAttributes resets to.
			this.numericUpDown1.Value = new System.Decimal(new int[] {
				60,
				0,
				0,
				0});
			this.numericUpDown1.Visible = ((bool)(resources.GetObject("numericUpDown1.Visible")));
			// timeUnitLabel
			//
			this.timeUnitLabel.AccessibleDescription = resources.GetString("timeUnitLabel.AccessibleDescription");
			this.timeUnitLabel.AccessibleName = resources.GetString("timeUnitLabel.AccessibleName");
			this.timeUnitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timeUnitLabel.Anchor")));
			this.timeUnitLabel.AutoSize = ((bool)(resources.GetObject("timeUnitLabel.AutoSize")));
			this.timeUnitLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timeUnitLabel.Dock")));
			this.timeUnitLabel.Enabled = ((bool)(resources.GetObject("timeUnitLabel.Enabled")));
			this.timeUnitLabel.Font = ((System.Drawing.Font)(resources.GetObject("timeUnitLabel.Font")));
			this.timeUnitLabel.Image = ((System.Drawing.Image)(resources.GetObject("timeUnitLabel.Image")));
			this.timeUnitLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("timeUnitLabel.ImageAlign")));
			this.timeUnitLabel.ImageIndex = ((int)(resources.GetObject("timeUnitLabel.ImageIndex")));
			this.timeUnitLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timeUnitLabel.ImeMode")));
			this.timeUnitLabel.Location = ((System.Drawing.Point)(resources.GetObject("timeUnitLabel.Location")));
			this.timeUnitLabel.Name = "timeUnitLabel";
			this.timeUnitLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timeUnitLabel.RightToLeft")));
			this.timeUnitLabel.Size = ((System.Drawing.Size)(resources.GetObject("timeUnitLabel.Size")));
			this.timeUnitLabel.TabIndex = ((int)(resources.GetObject("timeUnitLabel.TabIndex")));
			this.timeUnitLabel.Text = resources.GetString("timeUnitLabel.Text");
			this.timeUnitLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("timeUnitLabel.TextAlign")));
			this.timeUnitLabel.Visible = ((bool)(resources.GetObject("timeUnitLabel.Visible")));
			// PacingEvent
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
			this.Name = "PacingEvent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			// Resuming with false turns layout back on without forcing an immediate layout pass.
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// WinForms raises CheckedChanged on both the button being unchecked and the one being
		/// checked, so one click calls this twice. The result depends only on the accumulated
		/// button's current state, so the order of the two calls does not matter.
		/// </summary>
		protected void OnCheckChanged (object sender, System.EventArgs e)
		{
			if (PacingAccumulatedButton.Checked)
			{
				numericUpDown1.Enabled = true;
				timeUnitLabel.Enabled = true;
			}
			else
			{
				numericUpDown1.Enabled = false;
				timeUnitLabel.Enabled = false;
			}
		}
		
		/// <summary>
		/// Always reports this element as an event type.
		/// </summary>
		public override bool isEventType ()
		{
			return true;
		}
		
		/// <summary>
		/// The first character picks the choice: "A" is accumulated, optionally followed by
		/// seconds, "S" is stopped and "C" is captured. Anything else selects started, including
		/// null, an empty string or the "B" that getAttributes writes. For example, "A120" gives
		/// accumulated with 120 seconds, and "A" alone gives accumulated with 60.
		/// </summary>
		public override void UnPackAttributes (string attributes)
		{
			// Clears every button first, so exactly one button ends up checked whatever the
			// previous state was. Each change here also fires OnCheckChanged.
			PacingStartedButton.Checked = false;
			PacingStoppedButton.Checked = false;
			PacingCaptureButton.Checked = false;
			PacingAccumulatedButton.Checked = false;
			// Disabled here and enabled again only in the accumulated branch.
			numericUpDown1.Enabled = false;
			
			// Null is treated like an empty string, which falls through to the started choice.
			if (attributes == null)
				attributes = "";
				
			// Resetting to 60 means a string without seconds, or any other choice, does not keep
			// the previous value.
			numericUpDown1.Value = 60;
			
			// The length check comes before Substring(0, 1), so an empty string never reaches the
			// call that would throw.
			if (attributes.Length >= 1 && attributes.Substring (0, 1).Equals ("A")){
				PacingAccumulatedButton.Checked = true;
				numericUpDown1.Enabled = true;
				
				// int.Parse throws FormatException on text such as "Ax". Assigning a value outside
				// 0 to 1000, such as "A2000", makes NumericUpDown throw
				// ArgumentOutOfRangeException.
				if (attributes.Length > 1)
				  numericUpDown1.Value = int.Parse (attributes.Substring (1));
			}
			else if (attributes.Length >= 1 && attributes.Substring (0, 1).Equals ("S"))
				PacingStoppedButton.Checked = true;
			else if (attributes.Length >= 1 && attributes.Substring (0, 1).Equals ("C"))
				PacingCaptureButton.Checked = true;
			else
				PacingStartedButton.Checked = true;
				
				// This runs after whichever branch was taken, not only the else branch. It copies
				// the box's enabled state onto its unit label.
				timeUnitLabel.Enabled = numericUpDown1.Enabled;
		}
		
		/// <summary>
		/// Saves the current selection into theCancelAttributes; onCancel later replays that
		/// snapshot through UnPackAttributes.
		/// </summary>
		public override void setAttributes ()
		{
			theCancelAttributes = getAttributes ();	
		}
		
		/// <summary>
		/// Produces the inverse of UnPackAttributes. A box value of 90 gives "A90", and the started
		/// choice gives "B", which unpacks through the fallback branch. Stopped is tested first, so
		/// it wins if more than one button were ever checked.
		/// </summary>
		public override string getAttributes ()
		{
			if (PacingStoppedButton.Checked)
				return ("S");
			else if (PacingAccumulatedButton.Checked)
				return ("A" + numericUpDown1.Value.ToString ());
			else if (PacingCaptureButton.Checked)
				return ("C");
			else
				return ("B");
		}
		
		/// <summary>
		/// Builds the trigger expression for the chosen event. The captured choice fires on
		/// $S_PACINGRATEDATA. The started choice tests for the $START pacing mode.
		/// </summary>
		public override string getAssociatedCode ()
		{
			// The stopped case repeats the started test with $STOP. The accumulated case uses a
			// strict greater-than against the box value cast to int, so 60 gives
			// "${PacingProgress.Time} > 60", which holds only once the time exceeds 60.
			if (PacingStoppedButton.Checked)
				return "($SigNo == $S_PACING_MODE) && (${PacingMode.Mode} == $STOP)";
			else if (PacingAccumulatedButton.Checked)
				return "${PacingProgress.Time} > " + ((int)numericUpDown1.Value);
			else if (PacingCaptureButton.Checked)
				return "$SigNo == $S_PACINGRATEDATA";
			else 
                return "($SigNo == $S_PACING_MODE) && (${PacingMode.Mode} == $START)";
		}
		
		/// <summary>
		/// Returns a translated caption for the current choice. For accumulated, it joins the
		/// prefix, the box value and a short unit with no spaces added here, for example prefix +
		/// "60" + unit.
		/// </summary>
		public override string getIdentification ()
		{
			if (PacingStoppedButton.Checked)
				return (Params.resTranslate("PacingStoppedText"));
			else if (PacingAccumulatedButton.Checked)
				return (Params.resTranslate("PacingAccumulatedText") + numericUpDown1.Value + Params.resTranslate("shortForPacingTime"));
			else if (PacingCaptureButton.Checked)
				return (Params.resTranslate("PacingCaptureText"));
			else
				return (Params.resTranslate("PacingStartedText"));
		}
		
	    /// <summary>
	    /// The cast truncates any fraction before the value is compared with 1000, the same limit
	    /// as the box's Maximum.
	    /// </summary>
	    public override void onExit()
		{
         int num = (int)numericUpDown1.Value;
         if(num > 1000)
         {
            // Blocks leaving the dialog and passes a translated out-of-range message to
            // InvalidExit.
            InvalidExit(Params.resTranslate("valueOutOfRangeText"));
         }
         else
			base.onExit();
		}
		
		/// <summary>
		/// Restores the selection saved by setAttributes. A null snapshot unpacks to started with
		/// 60 seconds.
		/// </summary>
		protected override void onCancel() 
		{	
			this.UnPackAttributes(theCancelAttributes);
		}

	}
}
