/*
 * Builds a fixed panel of fourteen MonitorLabel fields: five waveform rows stacked on the left, an
 * NIBP field and numerics along the bottom, and numerics in a right-hand column. The constructor
 * creates and places the fields and attaches click handling, then ResetToDefaults gives each field
 * its default content and initial state. Pressing Space on any field goes to the same
 * OnFieldClicked handler as a mouse click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace   ValdaVo
{
	/// <summary>
	/// Monitor layout with five waveforms, NIBP and eight numerics.
	/// </summary>
	public class Waveform5Layout : MonitorLayoutPanel
	{
		private MonitorLabel waveForm1;
		private MonitorLabel waveForm2;
		private MonitorLabel waveForm3;
		private MonitorLabel waveForm4;
		private MonitorLabel waveForm5;
		private MonitorLabel nibp;
		private MonitorLabel numeric1;
		private MonitorLabel numeric2;
		private MonitorLabel numeric3;
		private MonitorLabel numeric4;
		private MonitorLabel numeric5;
		private MonitorLabel numeric8;
		private MonitorLabel numeric7;
		private MonitorLabel numeric6;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set once the KeyDown handlers are attached, so later ResetToDefaults calls do not attach
		/// them again. Without it, each reset would add another item_KeyDown, and one Space press
		/// would fire OnFieldClicked once per reset.
		/// </summary>
		private bool keysHooked = false;

		public Waveform5Layout(MonitorSelection ms) : base(ms)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because Controls is empty until then.
			foreach (Control c in this.Controls) if (c is MonitorLabel) c.Click += OnFieldClicked;
			ResetToDefaults();			
		}

		/// <summary>
		/// Called from the constructor and possibly again later. It puts the default item in each
		/// field, sets waveforms to IDLE and numerics to ON, and attaches keyboard handling only on
		/// the first call.
		/// </summary>
		public override void ResetToDefaults()
		{
			waveForm1.Content = ECGPrimary_MonitorItem;
			waveForm2.Content = SPO2_MonitorItem;
			waveForm3.Content = ArterialBP_MonitorItem;
			waveForm4.Content = PAP_MonitorItem;
			waveForm5.Content = CO2_MonitorItem;
			numeric1.Content = Pulse_MonitorItem;
			numeric2.Content = Tperi_MonitorItem;
			numeric3.Content = Tblood_MonitorItem;
			numeric4.Content = CO_MonitorItem;
			numeric5.Content = AwRR_MonitorItem;
			numeric6.Content = TOF_MonitorItem;
			numeric7.Content = N2O_MonitorItem;
			numeric8.Content = O2_MonitorItem;
			waveForm1.InitialState = InitialStates.IDLE;
			waveForm2.InitialState = InitialStates.IDLE;
			waveForm3.InitialState = InitialStates.IDLE;
			waveForm4.InitialState = InitialStates.IDLE;
			waveForm5.InitialState = InitialStates.IDLE;
			numeric1.InitialState = InitialStates.ON;
			numeric2.InitialState = InitialStates.ON;
			numeric3.InitialState = InitialStates.ON;
			numeric4.InitialState = InitialStates.ON;
			numeric5.InitialState = InitialStates.ON;
			numeric6.InitialState = InitialStates.ON;
			numeric7.InitialState = InitialStates.ON;
			numeric8.InitialState = InitialStates.ON;
			if (!keysHooked) { keysHooked = true;
			waveForm1.KeyDown += new KeyEventHandler(item_KeyDown);
			waveForm2.KeyDown += new KeyEventHandler(item_KeyDown);
			waveForm3.KeyDown += new KeyEventHandler(item_KeyDown);
			waveForm4.KeyDown += new KeyEventHandler(item_KeyDown);
			waveForm5.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric1.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric2.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric3.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric4.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric5.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric6.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric7.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric8.KeyDown += new KeyEventHandler(item_KeyDown);
			nibp.KeyDown += new KeyEventHandler(item_KeyDown);
			}

			nibp.Editable = true;
			nibp.Content = NBP_MonitorItem;
			nibp.InitialState = InitialStates.IDLE;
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
		/// Rows are 48 pixels tall but placed 47 apart (0, 47, 94, 141, 188, 235), so neighbouring
		/// borders overlap. The last row ends at 235 + 48 = 283, which is the panel height. The
		/// bottom row is 208 + 84 + 84 + 84 = 460 wide, which is the panel width.
		/// </summary>
		private void InitializeComponent()
		{
			waveForm1 = new MonitorLabel();
			waveForm2 = new MonitorLabel();
			waveForm3 = new MonitorLabel();
			waveForm4 = new MonitorLabel();
			waveForm5 = new MonitorLabel();
			nibp = new MonitorLabel();
			numeric1 = new MonitorLabel();
			numeric2 = new MonitorLabel();
			numeric3 = new MonitorLabel();
			numeric4 = new MonitorLabel();
			numeric5 = new MonitorLabel();
			numeric8 = new MonitorLabel();
			numeric7 = new MonitorLabel();
			numeric6 = new MonitorLabel();
			SuspendLayout();
			// 
			// waveForm1
			// 
			waveForm1.BackColor = System.Drawing.Color.Black;
			waveForm1.Border = true;
			waveForm1.Content = null;
			waveForm1.Description = "Waveform 1";
			waveForm1.Editable = true;
			waveForm1.FieldType = FieldTypes.WAVEFORM;
			waveForm1.IsSelected = false;
			waveForm1.Location = new System.Drawing.Point(0, 0);
			waveForm1.Name = "waveForm1";
			waveForm1.Size = new System.Drawing.Size(376, 48);
			waveForm1.TabIndex = 0;
			// 
			// waveForm2
			// 
			waveForm2.BackColor = System.Drawing.Color.Black;
			waveForm2.Border = true;
			waveForm2.Content = null;
			waveForm2.Description = "Waveform 2";
			waveForm2.Editable = true;
			waveForm2.FieldType = FieldTypes.WAVEFORM;
			waveForm2.IsSelected = false;
			waveForm2.Location = new System.Drawing.Point(0, 47);
			waveForm2.Name = "waveForm2";
			waveForm2.Size = new System.Drawing.Size(376, 48);
			waveForm2.TabIndex = 1;
			// 
			// waveForm3
			// 
			waveForm3.BackColor = System.Drawing.Color.Black;
			waveForm3.Border = true;
			waveForm3.Content = null;
			waveForm3.Description = "Waveform 3";
			waveForm3.Editable = true;
			waveForm3.FieldType = FieldTypes.WAVEFORM;
			waveForm3.IsSelected = false;
			waveForm3.Location = new System.Drawing.Point(0, 94);
			waveForm3.Name = "waveForm3";
			waveForm3.Size = new System.Drawing.Size(376, 48);
			waveForm3.TabIndex = 2;
			// 
			// waveForm4
			// 
			waveForm4.BackColor = System.Drawing.Color.Black;
			waveForm4.Border = true;
			waveForm4.Content = null;
			waveForm4.Description = "Waveform 4";
			waveForm4.Editable = true;
			waveForm4.FieldType = FieldTypes.WAVEFORM;
			waveForm4.IsSelected = false;
			waveForm4.Location = new System.Drawing.Point(0, 141);
			waveForm4.Name = "waveForm4";
			waveForm4.Size = new System.Drawing.Size(376, 48);
			waveForm4.TabIndex = 3;
			// 
			// waveForm5
			// 
			waveForm5.BackColor = System.Drawing.Color.Black;
			waveForm5.Border = true;
			waveForm5.Content = null;
			waveForm5.Description = "Waveform 5";
			waveForm5.Editable = true;
			waveForm5.FieldType = FieldTypes.WAVEFORM;
			waveForm5.IsSelected = false;
			waveForm5.Location = new System.Drawing.Point(0, 188);
			waveForm5.Name = "waveForm5";
			waveForm5.Size = new System.Drawing.Size(376, 48);
			waveForm5.TabIndex = 4;
			// 
			// nibp
			// 
			nibp.BackColor = System.Drawing.Color.Black;
			nibp.Border = true;
			nibp.Content = null;
			nibp.Description = "NIBP";
			nibp.Editable = true;
			nibp.FieldType = FieldTypes.NUMERIC_WAVEFORM;
			nibp.IsSelected = false;
			nibp.Location = new System.Drawing.Point(0, 235);
			nibp.Name = "nbp";
			nibp.Size = new System.Drawing.Size(208, 48);
			nibp.TabIndex = 5;
			// 
			// numeric1
			// 
			numeric1.BackColor = System.Drawing.Color.Black;
			numeric1.Border = true;
			numeric1.Content = null;
			numeric1.Description = "Numeric 1";
			numeric1.Editable = true;
			numeric1.FieldType = FieldTypes.NUMERIC;
			numeric1.IsSelected = false;
			numeric1.Location = new System.Drawing.Point(376, 0);
			numeric1.Name = "numeric1";
			numeric1.Size = new System.Drawing.Size(84, 48);
			numeric1.TabIndex = 6;
			// 
			// numeric2
			// 
			numeric2.BackColor = System.Drawing.Color.Black;
			numeric2.Border = true;
			numeric2.Content = null;
			numeric2.Description = "Numeric 2";
			numeric2.Editable = true;
			numeric2.FieldType = FieldTypes.NUMERIC;
			numeric2.IsSelected = false;
			numeric2.Location = new System.Drawing.Point(376, 47);
			numeric2.Name = "numeric2";
			numeric2.Size = new System.Drawing.Size(84, 48);
			numeric2.TabIndex = 7;
			// 
			// numeric3
			// 
			numeric3.BackColor = System.Drawing.Color.Black;
			numeric3.Border = true;
			numeric3.Content = null;
			numeric3.Description = "Numeric 3";
			numeric3.Editable = true;
			numeric3.FieldType = FieldTypes.NUMERIC;
			numeric3.IsSelected = false;
			numeric3.Location = new System.Drawing.Point(376, 94);
			numeric3.Name = "numeric3";
			numeric3.Size = new System.Drawing.Size(84, 48);
			numeric3.TabIndex = 8;
			// 
			// numeric4
			// 
			numeric4.BackColor = System.Drawing.Color.Black;
			numeric4.Border = true;
			numeric4.Content = null;
			numeric4.Description = "Numeric 4";
			numeric4.Editable = true;
			numeric4.FieldType = FieldTypes.NUMERIC;
			numeric4.IsSelected = false;
			numeric4.Location = new System.Drawing.Point(376, 141);
			numeric4.Name = "numeric4";
			numeric4.Size = new System.Drawing.Size(84, 48);
			numeric4.TabIndex = 9;
			// 
			// numeric5
			// 
			numeric5.BackColor = System.Drawing.Color.Black;
			numeric5.Border = true;
			numeric5.Content = null;
			numeric5.Description = "Numeric 5";
			numeric5.Editable = true;
			numeric5.FieldType = FieldTypes.NUMERIC;
			numeric5.IsSelected = false;
			numeric5.Location = new System.Drawing.Point(376, 188);
			numeric5.Name = "numeric5";
			numeric5.Size = new System.Drawing.Size(84, 48);
			numeric5.TabIndex = 10;
			// 
			// numeric8
			// 
			numeric8.BackColor = System.Drawing.Color.Black;
			numeric8.Border = true;
			numeric8.Content = null;
			numeric8.Description = "Numeric 8";
			numeric8.Editable = true;
			numeric8.FieldType = FieldTypes.NUMERIC;
			numeric8.IsSelected = false;
			numeric8.Location = new System.Drawing.Point(376, 235);
			numeric8.Name = "numeric8";
			numeric8.Size = new System.Drawing.Size(84, 48);
			numeric8.TabIndex = 13;
			// 
			// numeric7
			// 
			numeric7.BackColor = System.Drawing.Color.Black;
			numeric7.Border = true;
			numeric7.Content = null;
			numeric7.Description = "Numeric 7";
			numeric7.Editable = true;
			numeric7.FieldType = FieldTypes.NUMERIC;
			numeric7.IsSelected = false;
			numeric7.Location = new System.Drawing.Point(292, 235);
			numeric7.Name = "numeric7";
			numeric7.Size = new System.Drawing.Size(84, 48);
			numeric7.TabIndex = 12;
			// 
			// numeric6
			// 
			numeric6.BackColor = System.Drawing.Color.Black;
			numeric6.Border = true;
			numeric6.Content = null;
			numeric6.Description = "Numeric 6";
			numeric6.Editable = true;
			numeric6.FieldType = FieldTypes.NUMERIC;
			numeric6.IsSelected = false;
			numeric6.Location = new System.Drawing.Point(208, 235);
			numeric6.Name = "numeric6";
			numeric6.Size = new System.Drawing.Size(84, 48);
			numeric6.TabIndex = 11;
			// 
			// Waveform5Layout
			// 
			Controls.Add(numeric8);
			Controls.Add(numeric7);
			Controls.Add(numeric6);
			Controls.Add(numeric5);
			Controls.Add(numeric4);
			Controls.Add(numeric3);
			Controls.Add(numeric2);
			Controls.Add(numeric1);
			Controls.Add(nibp);
			Controls.Add(waveForm5);
			Controls.Add(waveForm4);
			Controls.Add(waveForm3);
			Controls.Add(waveForm2);
			Controls.Add(waveForm1);
			Name = "Waveform5Layout";
			Size = new System.Drawing.Size(460, 283);
			ResumeLayout(false);

		}

		/// <summary>
		/// KeyData includes the modifier keys, so only a bare Space matches. Shift+Space is not
		/// treated as a click.
		/// </summary>
		private void item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData==Keys.Space)
				OnFieldClicked(sender, new EventArgs());
		}
	}
}
