/*
 * Shows an About dialog whose labels are translated through Params.resTranslate and whose version
 * and build-time text come from the running assembly's file version. The constructor builds the
 * designer layout, replaces the placeholder texts, then reads the version info. If reading or
 * parsing that info fails, a message box reports it and the dialog still opens with the designer
 * defaults.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Diagnostics;

using System.Windows.Forms;
using System.Drawing;



namespace ValdaVo
{
	public class AboutHandlerEdit : System.Windows.Forms.Form
    {
		/// <summary>
		/// This button is both AcceptButton and CancelButton and carries DialogResult.Cancel, so
		/// Enter, Escape and a click all close the dialog the same way.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox1;
		
        private System.ComponentModel.Container components;
		
        public AboutHandlerEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // This must run after InitializeComponent, because the controls, button1 included,
            // only exist once it has built them; designer texts such as "<OK>" are placeholders
            // replaced here.
            Text = Params.resTranslate("titleAboutDialog");
            button1.Text = Params.resTranslate("labelOkText");

            SetLabelStringsFromFileVersionInfo();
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

       
        private void SetLabelStringsFromFileVersionInfo()
        {
		    string sCodeBase;
		    sCodeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            if( ( sCodeBase.Length > 8 )  &&  (sCodeBase.Substring(0,8) == "file:///" ) )
            {
                sCodeBase = sCodeBase.Substring(System.IO.Path.DirectorySeparatorChar == '/' ? 7 : 8); // keeps the root "/" of a Unix path
            }
    
		    try
		    {
			    FileVersionInfo fvi;
			    fvi = FileVersionInfo.GetVersionInfo( sCodeBase );
				if (fvi != null)
				{
					String sFileVersion = fvi.FileVersion;
					String sSpecialBuild = fvi.SpecialBuild;

					String sMajorMinor ;
					String sPreReleaseBuild ;
					String sBuild ;
					String sRevision ;

					int lastDotPos = sFileVersion.LastIndexOf('.');
					sRevision = sFileVersion.Substring(lastDotPos+1);
					sFileVersion = sFileVersion.Substring(0,lastDotPos);
					lastDotPos = sFileVersion.LastIndexOf('.');
					sBuild = sFileVersion.Substring(lastDotPos+1);
					sFileVersion = sFileVersion.Substring(0,lastDotPos);
					lastDotPos = sFileVersion.LastIndexOf('.');
					sPreReleaseBuild = sFileVersion.Substring(lastDotPos+1);
					sMajorMinor = sFileVersion.Substring(0,lastDotPos);

					int revision = Convert.ToInt32(sRevision);
					int build = Convert.ToInt32(sBuild);


					labelVersion.Text  =  sMajorMinor + "." + sPreReleaseBuild;

					titleLabel.Text  = Params.resTranslate("Zalrevel Handler Editor"); 
					versionLabel.Text  = Params.resTranslate("Version");
					copyrightLabel.Text  = Params.resTranslate("Copyright");
					companyLabel.Text  = Params.resTranslate("Company");
					buildLabel.Text  = Params.resTranslate("Build");
					languageLabel.Text = Params.resTranslate("Language");

					//OK! SO set the Date and Time it was built up
					IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
					// A fixed en-US culture is used so the month/day order of the base date does
					// not depend on the user's locale.
					DateTime calctime = System.DateTime.Parse("1/1/2000 00:00:00", culture);
					// The build number counts days and the revision counts two-second units from
					// the base date, so build 3 with revision 4 adds three days and eight seconds.
					System.TimeSpan timespan = new System.TimeSpan(build, 0 , 0, revision*2, 0);
					
					calctime  = calctime + timespan;
					labelBuildDateTime.Text = calctime.ToString();
				}
		    }
		    catch( Exception err )
		    {
			    MessageBox.Show( Params.resTranslate("AboutHandlerEditErrReadFileText") + System.Environment.NewLine + err.Message);
		    }
           
        }

        private System.Windows.Forms.Label languageCodeLabel;
		private System.Windows.Forms.Label languageLabel;
		private System.Windows.Forms.Label buildLabel;
		private System.Windows.Forms.Label companyLabel;
		private System.Windows.Forms.Label copyrightLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelBuildDateTime;
		private System.Windows.Forms.PictureBox pictureBox1;
		
        		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutHandlerEdit));
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.languageCodeLabel = new System.Windows.Forms.Label();
			this.languageLabel = new System.Windows.Forms.Label();
			this.labelBuildDateTime = new System.Windows.Forms.Label();
			this.buildLabel = new System.Windows.Forms.Label();
			this.companyLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.versionLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
            this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(164, 209);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(133, 30);
			this.button1.TabIndex = 3;
			this.button1.Text = "<OK>";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelVersion);
			this.groupBox1.Controls.Add(this.languageCodeLabel);
			this.groupBox1.Controls.Add(this.languageLabel);
			this.groupBox1.Controls.Add(this.labelBuildDateTime);
			this.groupBox1.Controls.Add(this.buildLabel);
			this.groupBox1.Controls.Add(this.companyLabel);
			this.groupBox1.Controls.Add(this.copyrightLabel);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.versionLabel);
			this.groupBox1.Controls.Add(this.titleLabel);
			this.groupBox1.Location = new System.Drawing.Point(53, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(354, 190);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVersion.Location = new System.Drawing.Point(172, 40);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(81, 13);
			this.labelVersion.TabIndex = 9;
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// languageCodeLabel
			// 
			this.languageCodeLabel.Location = new System.Drawing.Point(195, 136);
			this.languageCodeLabel.Name = "languageCodeLabel";
			this.languageCodeLabel.Size = new System.Drawing.Size(144, 13);
			this.languageCodeLabel.TabIndex = 8;
			this.languageCodeLabel.Text = "US";
			this.languageCodeLabel.Visible = false;
			// 
			// languageLabel
			// 
			this.languageLabel.Location = new System.Drawing.Point(107, 136);
			this.languageLabel.Name = "languageLabel";
			this.languageLabel.Size = new System.Drawing.Size(83, 13);
			this.languageLabel.TabIndex = 7;
			this.languageLabel.Text = "Language:";
			this.languageLabel.Visible = false;
			// 
			// labelBuildDateTime
			// 
			this.labelBuildDateTime.Location = new System.Drawing.Point(195, 109);
			this.labelBuildDateTime.Name = "labelBuildDateTime";
			this.labelBuildDateTime.Size = new System.Drawing.Size(144, 13);
			this.labelBuildDateTime.TabIndex = 6;
			// 
			// buildLabel
			// 
			this.buildLabel.Location = new System.Drawing.Point(107, 109);
			this.buildLabel.Name = "buildLabel";
			this.buildLabel.Size = new System.Drawing.Size(83, 13);
			this.buildLabel.TabIndex = 5;
			this.buildLabel.Text = "Build:";
			// 
			// companyLabel
			// 
			this.companyLabel.Location = new System.Drawing.Point(107, 86);
			this.companyLabel.Name = "companyLabel";
			this.companyLabel.Size = new System.Drawing.Size(224, 13);
			this.companyLabel.TabIndex = 4;
			this.companyLabel.Text = "Zalrevel Medical";
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Location = new System.Drawing.Point(107, 63);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(215, 13);
			this.copyrightLabel.TabIndex = 3;
            this.copyrightLabel.Text = "Copyright 1999-2012";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(19, 13);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(65, 67);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// versionLabel
			// 
			this.versionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.versionLabel.Location = new System.Drawing.Point(107, 40);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(60, 13);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = "Version";
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleLabel
			// 
			this.titleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(107, 11);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(215, 19);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "Zalrevel Handler Editor";
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AboutHandlerEdit
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(460, 251);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutHandlerEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<About>";
			this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
	
}
