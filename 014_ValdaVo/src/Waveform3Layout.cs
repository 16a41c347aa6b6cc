/*
 * Builds a fixed monitor screen of seven labels. Three full-width waveform rows start at y 0, 74
 * and 148. A bottom row at y 222 holds the NIBP field, 208 pixels wide, then three 84-pixel
 * numeric fields at x 208, 292 and 376, which fill the 460-pixel width. The constructor creates
 * the labels, wires their clicks and applies the defaults, and ResetToDefaults can run again later
 * to restore those defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for Waveform3Layout.
	/// </summary>
	public class Waveform3Layout : MonitorLayoutPanel
	{
		private MonitorLabel waveForm1;
		private MonitorLabel waveForm2;
		private MonitorLabel waveForm3;
		private MonitorLabel numeric1;
		private MonitorLabel numeric2;
		private MonitorLabel numeric3;
		private MonitorLabel nbp;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must create the labels and add them to Controls before the loop can
		/// attach click handlers, and ResetToDefaults needs those labels to exist.
		/// </summary>
		public Waveform3Layout(MonitorSelection ms) : base(ms){
			InitializeComponent();
			foreach(Control ctl in this.Controls){
				if (ctl is MonitorLabel) ctl.Click += new EventHandler(OnFieldClicked);
			}
			ResetToDefaults();
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void ResetToDefaults(){
			// Content
			waveForm1.Content = ECGPrimary_MonitorItem;
			waveForm2.Content = SPO2_MonitorItem;
			waveForm3.Content = CO2_MonitorItem;
			numeric1.Content = Pulse_MonitorItem;
			numeric2.Content = AwRR_MonitorItem;
			numeric3.Content = Tperi_MonitorItem;

			// Initial State
			waveForm1.InitialState = InitialStates.IDLE;
			waveForm2.InitialState = InitialStates.IDLE;
			waveForm3.InitialState = InitialStates.IDLE;
			numeric1.InitialState = InitialStates.ON;
			numeric2.InitialState = InitialStates.ON;
			numeric3.InitialState = InitialStates.ON;

			// Event handlers
			numeric1.KeyDown -= new KeyEventHandler( item_KeyDown );
			numeric2.KeyDown -= new KeyEventHandler( item_KeyDown );
			numeric3.KeyDown -= new KeyEventHandler( item_KeyDown );
			waveForm1.KeyDown -= new KeyEventHandler( item_KeyDown );
			waveForm2.KeyDown -= new KeyEventHandler( item_KeyDown );
			waveForm3.KeyDown -= new KeyEventHandler( item_KeyDown );
			nbp.KeyDown -= new KeyEventHandler( item_KeyDown );
			// The -= calls just above run first so that each label ends with exactly one key
			// handler even when ResetToDefaults runs repeatedly; removing a handler that is not
			// attached does nothing.
			numeric1.KeyDown += new KeyEventHandler( item_KeyDown );
			numeric2.KeyDown += new KeyEventHandler( item_KeyDown );
			numeric3.KeyDown += new KeyEventHandler( item_KeyDown );
			waveForm1.KeyDown += new KeyEventHandler( item_KeyDown );
			waveForm2.KeyDown += new KeyEventHandler( item_KeyDown );
			waveForm3.KeyDown += new KeyEventHandler( item_KeyDown );
			nbp.KeyDown += new KeyEventHandler( item_KeyDown );


			nbp.Editable = true;
			nbp.Content = NBP_MonitorItem;
			nbp.InitialState = InitialStates.IDLE;

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.numeric1 = new MonitorLabel();
			this.numeric2 = new MonitorLabel();
			this.numeric3 = new MonitorLabel();
			this.nbp = new MonitorLabel();
			this.waveForm3 = new MonitorLabel();
			this.waveForm2 = new MonitorLabel();
			this.waveForm1 = new MonitorLabel();
			this.SuspendLayout();
			// 
			// numeric1
			// 
			this.numeric1.BackColor = System.Drawing.Color.Black;
			this.numeric1.Border = true;
			this.numeric1.Content = null;
			this.numeric1.Description = "Numeric 1";
			this.numeric1.Editable = true;
			this.numeric1.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.NUMERIC;
			this.numeric1.IsSelected = false;
			this.numeric1.Location = new System.Drawing.Point(208, 222);
			this.numeric1.Name = "numeric1";
			this.numeric1.Size = new System.Drawing.Size(84, 75);
			this.numeric1.TabIndex = 37;
			// 
			// numeric2
			// 
			this.numeric2.BackColor = System.Drawing.Color.Black;
			this.numeric2.Border = true;
			this.numeric2.Content = null;
			this.numeric2.Description = "Numeric 2";
			this.numeric2.Editable = true;
			this.numeric2.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.NUMERIC;
			this.numeric2.IsSelected = false;
			this.numeric2.Location = new System.Drawing.Point(292, 222);
			this.numeric2.Name = "numeric2";
			this.numeric2.Size = new System.Drawing.Size(84, 75);
			this.numeric2.TabIndex = 36;
			// 
			// numeric3
			// 
			this.numeric3.BackColor = System.Drawing.Color.Black;
			this.numeric3.Border = true;
			this.numeric3.Content = null;
			this.numeric3.Description = "Numeric 3";
			this.numeric3.Editable = true;
			this.numeric3.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.NUMERIC;
			this.numeric3.IsSelected = false;
			this.numeric3.Location = new System.Drawing.Point(376, 222);
			this.numeric3.Name = "numeric3";
			this.numeric3.Size = new System.Drawing.Size(84, 75);
			this.numeric3.TabIndex = 35;
			// 
			// nbp
			// 
			this.nbp.BackColor = System.Drawing.Color.Black;
			this.nbp.Border = true;
			this.nbp.Content = null;
			this.nbp.Description = "NIBP";
			this.nbp.Editable = true;
			this.nbp.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.NUMERIC_WAVEFORM;
			this.nbp.IsSelected = false;
			this.nbp.Location = new System.Drawing.Point(0, 222);
			this.nbp.Name = "nbp";
			this.nbp.Size = new System.Drawing.Size(208, 75);
			this.nbp.TabIndex = 31;
			// 
			// waveForm3
			// 
			this.waveForm3.BackColor = System.Drawing.Color.Black;
			this.waveForm3.Border = true;
			this.waveForm3.Content = null;
			this.waveForm3.Description = "Waveform 3";
			this.waveForm3.Editable = true;
			this.waveForm3.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.waveForm3.IsSelected = false;
			this.waveForm3.Location = new System.Drawing.Point(0, 148);
			this.waveForm3.Name = "waveForm3";
			this.waveForm3.Size = new System.Drawing.Size(460, 75);
			this.waveForm3.TabIndex = 30;
			// 
			// waveForm2
			// 
			this.waveForm2.BackColor = System.Drawing.Color.Black;
			this.waveForm2.Border = true;
			this.waveForm2.Content = null;
			this.waveForm2.Description = "Waveform 2";
			this.waveForm2.Editable = true;
			this.waveForm2.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.waveForm2.IsSelected = false;
			this.waveForm2.Location = new System.Drawing.Point(0, 74);
			this.waveForm2.Name = "waveForm2";
			this.waveForm2.Size = new System.Drawing.Size(460, 75);
			this.waveForm2.TabIndex = 29;
			// 
			// waveForm1
			// 
			this.waveForm1.BackColor = System.Drawing.Color.Black;
			this.waveForm1.Border = true;
			this.waveForm1.Content = null;
			this.waveForm1.Description = "Waveform 1";
			this.waveForm1.Editable = true;
			this.waveForm1.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.waveForm1.IsSelected = false;
			this.waveForm1.Location = new System.Drawing.Point(0, 0);
			this.waveForm1.Name = "waveForm1";
			this.waveForm1.Size = new System.Drawing.Size(460, 75);
			this.waveForm1.TabIndex = 28;
			// 
			// Waveform3Layout
			// 
			this.Controls.Add(this.numeric1);
			this.Controls.Add(this.numeric2);
			this.Controls.Add(this.numeric3);
			this.Controls.Add(this.nbp);
			this.Controls.Add(this.waveForm3);
			this.Controls.Add(this.waveForm2);
			this.Controls.Add(this.waveForm1);
			this.Name = "Waveform3Layout";
			this.Size = new System.Drawing.Size(460, 297);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// KeyData includes modifier flags, so only a bare Space press, without Shift, Ctrl or Alt,
		/// counts as a click on the label.
		/// </summary>
		private void item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyData == Keys.Space) OnFieldClicked(sender, new EventArgs());
		}
	}
}
