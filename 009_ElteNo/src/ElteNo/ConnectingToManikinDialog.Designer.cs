namespace ElteNo
{
    partial class ConnectingToManikinDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel backPanel;
        private System.Windows.Forms.Label pleaseWaitLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectingToManikinDialog));
            this.backPanel = new System.Windows.Forms.Panel();
            this.pleaseWaitLabel = new System.Windows.Forms.Label();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.backPanel.Controls.Add(this.pleaseWaitLabel);
            resources.ApplyResources(this.backPanel, "backPanel");
            this.backPanel.Name = "backPanel";
            // 
            // pleaseWaitLabel
            // 
            this.pleaseWaitLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pleaseWaitLabel, "pleaseWaitLabel");
            this.pleaseWaitLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.pleaseWaitLabel.Name = "pleaseWaitLabel";
            // 
            // ConnectingToManikinDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ControlBox = false;
            this.Controls.Add(this.backPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectingToManikinDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.backPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
