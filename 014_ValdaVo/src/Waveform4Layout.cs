/*
 * A concrete monitor layout on a 460x295 panel: four 376-wide waveform rows stacked every 59
 * pixels on the left, four numerics in a right-hand column, and a bottom row holding the wide NBP
 * field and three more numerics. The constructor builds the labels, connects each one to the base
 * click handling and then applies the default contents. The labels' Names are the keys the base
 * Load and Store use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaVo;

namespace ValdaVo
{
	public class Waveform4Layout : MonitorLayoutPanel
	{
		private MonitorLabel numeric5;
		private MonitorLabel numeric6;
		private MonitorLabel numeric7;
		private MonitorLabel numeric4;
		private MonitorLabel numeric3;
		private MonitorLabel numeric2;
		private MonitorLabel numeric1;
        private MonitorLabel nbp;
		private MonitorLabel waveForm4;
		private MonitorLabel waveForm3;
		private MonitorLabel waveForm2;
		private MonitorLabel waveForm1;
		
		private System.ComponentModel.IContainer components = null;

		public Waveform4Layout(MonitorSelection ms) : base(ms)
		{
			InitializeComponent();
			// This has to come after InitializeComponent so the labels are already in Controls; it
			// catches every label, nbp included.
			foreach (Control c in this.Controls)
				if (c is MonitorLabel) c.Click+=new EventHandler(OnFieldClicked);

			// The constructor relies on this for the KeyDown hooks and the nbp setup as well as
			// the default contents.
			ResetToDefaults();
		}

		public override void ResetToDefaults() 
		{
			waveForm1.Content = ECGPrimary_MonitorItem;
			waveForm2.Content = SPO2_MonitorItem;
			waveForm3.Content = ArterialBP_MonitorItem;
			waveForm4.Content = CO2_MonitorItem;
			
			numeric1.Content = Tperi_MonitorItem;
			numeric2.Content = Pulse_MonitorItem;
			numeric3.Content = NONUM_MonitorItem;
			numeric4.Content = AwRR_MonitorItem;
			numeric5.Content = NONUM_MonitorItem;
			numeric6.Content = NONUM_MonitorItem;
			numeric7.Content = NONUM_MonitorItem;

			waveForm1.InitialState = InitialStates.IDLE;
			waveForm2.InitialState = InitialStates.IDLE;
			waveForm3.InitialState = InitialStates.IDLE;
			waveForm4.InitialState = InitialStates.IDLE;
			numeric1.InitialState = InitialStates.ON;
			numeric2.InitialState = InitialStates.ON;
			numeric3.InitialState = InitialStates.ON;
			numeric4.InitialState = InitialStates.ON;
			numeric5.InitialState = InitialStates.ON;
			numeric6.InitialState = InitialStates.ON;
			numeric7.InitialState = InitialStates.ON;
			// Removing before adding keeps exactly one handler per label across repeated resets,
			// because delegate removal matches on target and method, so the new instance takes out
			// the earlier one.
			waveForm1.KeyDown-=new KeyEventHandler(item_KeyDown); waveForm1.KeyDown+=new KeyEventHandler(item_KeyDown);
			waveForm2.KeyDown-=new KeyEventHandler(item_KeyDown); waveForm2.KeyDown+=new KeyEventHandler(item_KeyDown);
			waveForm3.KeyDown-=new KeyEventHandler(item_KeyDown); waveForm3.KeyDown+=new KeyEventHandler(item_KeyDown);
			waveForm4.KeyDown-=new KeyEventHandler(item_KeyDown); waveForm4.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric1.KeyDown-=new KeyEventHandler(item_KeyDown); numeric1.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric2.KeyDown-=new KeyEventHandler(item_KeyDown); numeric2.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric3.KeyDown-=new KeyEventHandler(item_KeyDown); numeric3.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric4.KeyDown-=new KeyEventHandler(item_KeyDown); numeric4.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric5.KeyDown-=new KeyEventHandler(item_KeyDown); numeric5.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric6.KeyDown-=new KeyEventHandler(item_KeyDown); numeric6.KeyDown+=new KeyEventHandler(item_KeyDown);
			numeric7.KeyDown-=new KeyEventHandler(item_KeyDown); numeric7.KeyDown+=new KeyEventHandler(item_KeyDown);

            nbp.KeyDown -= new KeyEventHandler(item_KeyDown); nbp.KeyDown += new KeyEventHandler(item_KeyDown);
            // nbp is the one NUMERIC_WAVEFORM field here, and its content NBP_MonitorItem also has
            // that type.
            nbp.Editable = true;
            nbp.Content = NBP_MonitorItem;
            nbp.InitialState = InitialStates.IDLE;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.numeric5 = new MonitorLabel();
			this.numeric6 = new MonitorLabel();
			this.numeric7 = new MonitorLabel();
			this.numeric4 = new MonitorLabel();
			this.numeric3 = new MonitorLabel();
			this.numeric2 = new MonitorLabel();
			this.numeric1 = new MonitorLabel();
			this.nbp = new MonitorLabel();
			this.waveForm4 = new MonitorLabel();
			this.waveForm3 = new MonitorLabel();
			this.waveForm2 = new MonitorLabel();
			this.waveForm1 = new MonitorLabel();
			this.SuspendLayout();

			// numeric5
			this.numeric5.BackColor = System.Drawing.Color.Black;
			this.numeric5.Border = true;
			this.numeric5.Content = null;
			this.numeric5.Description = "Numeric 5";
            this.numeric5.Editable = true;
			this.numeric5.FieldType = FieldTypes.NUMERIC;
            this.numeric5.IsSelected = false;
			this.numeric5.Location = new System.Drawing.Point(208, 235);
			this.numeric5.Name = "numeric5";
			this.numeric5.Size = new System.Drawing.Size(84, 60);
			this.numeric5.TabIndex = 27;

			// numeric6
			this.numeric6.BackColor = System.Drawing.Color.Black;
			this.numeric6.Border = true;
			this.numeric6.Content = null;
			this.numeric6.Description = "Numeric 6";
            this.numeric6.Editable = true;
			this.numeric6.FieldType = FieldTypes.NUMERIC;
            this.numeric6.IsSelected = false;
			this.numeric6.Location = new System.Drawing.Point(292, 235);
			this.numeric6.Name = "numeric6";
			this.numeric6.Size = new System.Drawing.Size(84, 60);
			this.numeric6.TabIndex = 26;

			// numeric7
			this.numeric7.BackColor = System.Drawing.Color.Black;
			this.numeric7.Border = true;
			this.numeric7.Content = null;
			this.numeric7.Description = "Numeric 7";
            this.numeric7.Editable = true;
			this.numeric7.FieldType = FieldTypes.NUMERIC;
            this.numeric7.IsSelected = false;
			this.numeric7.Location = new System.Drawing.Point(376, 235);
			this.numeric7.Name = "numeric7";
			this.numeric7.Size = new System.Drawing.Size(84, 60);
			this.numeric7.TabIndex = 25;

			// numeric4
			this.numeric4.BackColor = System.Drawing.Color.Black;
			this.numeric4.Border = true;
			this.numeric4.Content = null;
			this.numeric4.Description = "Numeric 4";
            this.numeric4.Editable = true;
			this.numeric4.FieldType = FieldTypes.NUMERIC;
            this.numeric4.IsSelected = false;
			this.numeric4.Location = new System.Drawing.Point(376, 177);
			this.numeric4.Name = "numeric4";
			this.numeric4.Size = new System.Drawing.Size(84, 60);
			this.numeric4.TabIndex = 23;

			// numeric3
			this.numeric3.BackColor = System.Drawing.Color.Black;
			this.numeric3.Border = true;
			this.numeric3.Content = null;
			this.numeric3.Description = "Numeric 3";
            this.numeric3.Editable = true;
			this.numeric3.FieldType = FieldTypes.NUMERIC;
            this.numeric3.IsSelected = false;
			this.numeric3.Location = new System.Drawing.Point(376, 118);
			this.numeric3.Name = "numeric3";
			this.numeric3.Size = new System.Drawing.Size(84, 60);
			this.numeric3.TabIndex = 22;

			// numeric2
			this.numeric2.BackColor = System.Drawing.Color.Black;
			this.numeric2.Border = true;
			this.numeric2.Content = null;
			this.numeric2.Description = "Numeric 2";
            this.numeric2.Editable = true;
			this.numeric2.FieldType = FieldTypes.NUMERIC;
            this.numeric2.IsSelected = false;
			this.numeric2.Location = new System.Drawing.Point(376, 59);
			this.numeric2.Name = "numeric2";
			this.numeric2.Size = new System.Drawing.Size(84, 60);
			this.numeric2.TabIndex = 21;

			// numeric1
			this.numeric1.BackColor = System.Drawing.Color.Black;
			this.numeric1.Border = true;
			this.numeric1.Content = null;
			this.numeric1.Description = "Numeric 1";
            this.numeric1.Editable = true;
			this.numeric1.FieldType = FieldTypes.NUMERIC;
            this.numeric1.IsSelected = false;
			this.numeric1.Location = new System.Drawing.Point(376, 0);
			this.numeric1.Name = "numeric1";
			this.numeric1.Size = new System.Drawing.Size(84, 60);
			this.numeric1.TabIndex = 20;

            // nbp
            this.nbp.BackColor= System.Drawing.Color.Black;
            this.nbp.Border = true;
            this.nbp.Content = null;
            this.nbp.Description = "NIBP";
            this.nbp.Editable = true;
            this.nbp.FieldType = FieldTypes.NUMERIC_WAVEFORM;
            this.nbp.IsSelected = false;
            this.nbp.Location = new System.Drawing.Point(0, 235);
            this.nbp.Name = "nbp";
            this.nbp.Size = new System.Drawing.Size(208, 60);
            this.nbp.TabIndex = 19;

			// waveForm4
			this.waveForm4.BackColor = System.Drawing.Color.Black;
			this.waveForm4.Border = true;
			this.waveForm4.Content = null;
			this.waveForm4.Description = "Waveform 4";
            this.waveForm4.Editable = true;
            this.waveForm4.FieldType = FieldTypes.WAVEFORM;
            this.waveForm4.IsSelected = false;
			this.waveForm4.Location = new System.Drawing.Point(0, 177);
			this.waveForm4.Name = "waveForm4";
			this.waveForm4.Size = new System.Drawing.Size(376, 60);
			this.waveForm4.TabIndex = 17;

			// waveForm3
			this.waveForm3.BackColor = System.Drawing.Color.Black;
			this.waveForm3.Border = true;
			this.waveForm3.Content = null;
			this.waveForm3.Description = "Waveform 3";
			this.waveForm3.Editable = true;
            this.waveForm3.FieldType = FieldTypes.WAVEFORM;
            this.waveForm3.IsSelected = false;
			this.waveForm3.Location = new System.Drawing.Point(0, 118);
			this.waveForm3.Name = "waveForm3";
			this.waveForm3.Size = new System.Drawing.Size(376, 60);
			this.waveForm3.TabIndex = 16;

			// waveForm2
			this.waveForm2.BackColor = System.Drawing.Color.Black;
			this.waveForm2.Border = true;
			this.waveForm2.Content = null;
			this.waveForm2.Description = "Waveform 2";
			this.waveForm2.Editable = true;
            this.waveForm2.FieldType = FieldTypes.WAVEFORM;
            this.waveForm2.IsSelected = false;
			this.waveForm2.Location = new System.Drawing.Point(0, 59);
			this.waveForm2.Name = "waveForm2";
			this.waveForm2.Size = new System.Drawing.Size(376, 60);
			this.waveForm2.TabIndex = 15;

			// waveForm1
			this.waveForm1.BackColor = System.Drawing.Color.Black;
			this.waveForm1.Border = true;
			this.waveForm1.Content = null;
			this.waveForm1.Description = "Waveform 1";
			this.waveForm1.Editable = true;
            this.waveForm1.FieldType = FieldTypes.WAVEFORM;
            this.waveForm1.IsSelected = false;
			this.waveForm1.Location = new System.Drawing.Point(0, 0);
			this.waveForm1.Name = "waveForm1";
			this.waveForm1.Size = new System.Drawing.Size(376, 60);
			this.waveForm1.TabIndex = 14;

			this.Controls.Add(this.numeric5);
			this.Controls.Add(this.numeric6);
			this.Controls.Add(this.numeric7);
			this.Controls.Add(this.numeric4);
			this.Controls.Add(this.numeric3);
			this.Controls.Add(this.numeric2);
			this.Controls.Add(this.numeric1);
			this.Controls.Add(this.nbp);

			this.Controls.Add(this.waveForm4);
			this.Controls.Add(this.waveForm3);
			this.Controls.Add(this.waveForm2);
			this.Controls.Add(this.waveForm1);

			this.Name = "Waveform4Layout";
			this.Size = new System.Drawing.Size(460, 295);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Space works like a click, so a focused label can be selected from the keyboard.
		/// </summary>
		private void item_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Space) OnFieldClicked(sender, new EventArgs());
		}
	}
}
