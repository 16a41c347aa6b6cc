namespace ValdaVo
{
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// Summary description for AllConstantsToResources.
	/// </summary>
	public class AllConstantsToResources : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AllConstantsToResources()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This reads three GIFs from this fixed folder and throws if any of them is missing.
			string path = "C:\\Projects\\1206_Zalrevel\\pictures\\";
			System.Drawing.Image image1 = Image.FromFile(path+"absent_pulse.gif");
			System.Drawing.Image image2 = Image.FromFile(path+"weak_pulse.gif");
			System.Drawing.Image image3 = Image.FromFile(path+"strong_pulse.gif");
			// The resx file is written relative to the working directory, and only when the writer
			// is disposed, so the using block is what produces it.
			using(ResXResourceWriter resourceWriter = new ResXResourceWriter("PulseButtonImages.resx"))
			{
				resourceWriter.AddResource("absentPulseButtonImage",image1);
				resourceWriter.AddResource("weakPulseButtonImage",image2);
				resourceWriter.AddResource("strongPulseButtonImage",image3);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Multiline = true;
			this.label1.Name = "label1";
			this.label1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.label1.Size = new System.Drawing.Size(280, 256);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			// 
			// AllConstantsToResources
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.label1);
			this.Name = "AllConstantsToResources";
			this.Text = "AllConstantsToResources";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
