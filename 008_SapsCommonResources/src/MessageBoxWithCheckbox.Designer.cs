namespace SapsCommonResources
{
    partial class MessageBoxWithCheckbox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox myCheckBox;
        private System.Windows.Forms.PictureBox iconBox;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Button customButton1;
        private System.Windows.Forms.Button customButton2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxWithCheckbox));
            this.myCheckBox = new System.Windows.Forms.CheckBox();
            this.iconBox = new System.Windows.Forms.PictureBox();
            this.message = new System.Windows.Forms.Label();
            this.customButton2 = new System.Windows.Forms.Button();
            this.customButton1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myCheckBox
            // 
            resources.ApplyResources(this.myCheckBox, "myCheckBox");
            this.myCheckBox.Name = "myCheckBox";
            this.myCheckBox.UseVisualStyleBackColor = true;
            // 
            // iconBox
            // 
            this.iconBox.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.iconBox, "iconBox");
            this.iconBox.Name = "iconBox";
            this.iconBox.TabStop = false;
            // 
            // message
            // 
            resources.ApplyResources(this.message, "message");
            this.message.MaximumSize = new System.Drawing.Size(500, 0);
            this.message.Name = "message";
            this.message.SizeChanged += new System.EventHandler(this.message_SizeChanged);
            // 
            // customButton2
            // 
            resources.ApplyResources(this.customButton2, "customButton2");
            this.customButton2.Name = "customButton2";
            this.customButton2.UseVisualStyleBackColor = false;
            this.customButton2.Click += new System.EventHandler(this.customButton2_Click);
            // 
            // customButton1
            // 
            resources.ApplyResources(this.customButton1, "customButton1");
            this.customButton1.Name = "customButton1";
            this.customButton1.UseVisualStyleBackColor = false;
            this.customButton1.Click += new System.EventHandler(this.customButton1_Click);
            // 
            // MessageBoxWithCheckbox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.customButton2);
            this.Controls.Add(this.customButton1);
            this.Controls.Add(this.message);
            this.Controls.Add(this.iconBox);
            this.Controls.Add(this.myCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxWithCheckbox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
