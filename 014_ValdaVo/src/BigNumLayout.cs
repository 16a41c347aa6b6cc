/*
 * A 464x280 black monitor layout panel with five fields: two waveform/numeric fields, one numeric,
 * one blood-pressure and one small waveform. The MonitorSelection constructor builds the controls
 * and hooks every MonitorLabel's Click to OnFieldClicked. It then calls ResetToDefaults, which
 * gives each field its default monitor item and initial state and routes Space key presses to the
 * same handler through item_KeyDown.
 */
#region referenced namespaces
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace ValdaVo
{
	public class BigNumLayout : MonitorLayoutPanel
	{
		#region wizard generated code
		private MonitorLabel numeric_waveForm1;
		private MonitorLabel numeric_waveForm2;
		private MonitorLabel numeric3;
		private MonitorLabel nbip;
		private MonitorLabel waveForm4;
		private System.ComponentModel.IContainer components = null;
		
		public BigNumLayout()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// This is the default initialization method used when a new monitor layout is created.
		/// </summary>
		public BigNumLayout(MonitorSelection ms):base(ms)
		{
			InitializeComponent();

			// Click handlers are attached here rather than in ResetToDefaults, so calling
			// ResetToDefaults again adds no duplicate click subscriptions.
			foreach(Control c in this.Controls)
				if (c is MonitorLabel)
					c.Click += new EventHandler(OnFieldClicked);

			// Must follow InitializeComponent because it writes to the label fields that
			// InitializeComponent creates; otherwise those fields would still be null.
			ResetToDefaults();
		}

		/// <summary>
		/// Set all monitor item in this layout to their default values.
		/// </summary>
		public override void ResetToDefaults()
		{
			numeric_waveForm1.Content = ECGPrimary_MonitorItem;
			numeric_waveForm2.Content = SPO2_MonitorItem;
			numeric3.Content = AwRR_MonitorItem;
			waveForm4.Content = CO2_MonitorItem;

			numeric_waveForm1.InitialState = InitialStates.IDLE;
			numeric_waveForm2.InitialState = InitialStates.IDLE;
			// numeric3 is the only field that starts ON; the other four start IDLE.
			numeric3.InitialState = InitialStates.ON;
			waveForm4.InitialState = InitialStates.IDLE;
			
			// Any handler from an earlier call is removed first, so calling this method again still
			// leaves one Space-key handler per field and one key press fires OnFieldClicked once.
			numeric_waveForm1.KeyDown -= new KeyEventHandler(item_KeyDown);
			numeric_waveForm1.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric_waveForm2.KeyDown -= new KeyEventHandler(item_KeyDown);
			numeric_waveForm2.KeyDown += new KeyEventHandler(item_KeyDown);
			numeric3.KeyDown -= new KeyEventHandler(item_KeyDown);
			numeric3.KeyDown += new KeyEventHandler(item_KeyDown);
			nbip.KeyDown -= new KeyEventHandler(item_KeyDown);
			nbip.KeyDown += new KeyEventHandler(item_KeyDown);			
			waveForm4.KeyDown -= new KeyEventHandler(item_KeyDown);
			waveForm4.KeyDown += new KeyEventHandler(item_KeyDown);

			// nbip is the only field this method marks editable.
			nbip.Editable = true;
			nbip.Content = NBP_MonitorItem;
			nbip.InitialState = InitialStates.IDLE;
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
			this.numeric_waveForm1 = new MonitorLabel();
			this.numeric_waveForm2 = new MonitorLabel();
			this.numeric3 = new MonitorLabel();
			this.nbip = new MonitorLabel();
			this.waveForm4 = new MonitorLabel();
			this.SuspendLayout();
			// 
			// numeric_waveForm1
			// 
			this.numeric_waveForm1.AllowDrop = true;
			this.numeric_waveForm1.BackColor = System.Drawing.Color.Black;
			this.numeric_waveForm1.Border = true;
			this.numeric_waveForm1.Content = null;
			this.numeric_waveForm1.Description = "Numeric/Waveform 1";
			this.numeric_waveForm1.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.numeric_waveForm1.IsSelected = false;
			this.numeric_waveForm1.Location = new System.Drawing.Point(0, 0);
			this.numeric_waveForm1.Name = "waveForm1";
			this.numeric_waveForm1.Size = new System.Drawing.Size(224, 128);
			this.numeric_waveForm1.TabIndex = 29;
			// 
			// numeric_waveForm2
			// 
			this.numeric_waveForm2.BackColor = System.Drawing.Color.Black;
			this.numeric_waveForm2.Border = true;
			this.numeric_waveForm2.Content = null;
			this.numeric_waveForm2.Description = "Numeric/Waveform 2";
			this.numeric_waveForm2.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.numeric_waveForm2.IsSelected = false;
			this.numeric_waveForm2.Location = new System.Drawing.Point(240, 0);
			this.numeric_waveForm2.Name = "waveForm2";
			this.numeric_waveForm2.Size = new System.Drawing.Size(224, 128);
			this.numeric_waveForm2.TabIndex = 30;
			// 
			// numeric3
			// 
			this.numeric3.BackColor = System.Drawing.Color.Black;
			this.numeric3.Border = true;
			this.numeric3.Content = null;
			this.numeric3.Description = "Numeric 1";
			this.numeric3.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.NUMERIC;
			this.numeric3.IsSelected = false;
			this.numeric3.Location = new System.Drawing.Point(240, 144);
			this.numeric3.Name = "numeric1";
			this.numeric3.Size = new System.Drawing.Size(224, 80);
			this.numeric3.TabIndex = 32;
			// 
			// nbip
			// 
			this.nbip.AllowDrop = true;
			this.nbip.BackColor = System.Drawing.Color.Black;
			this.nbip.Border = true;
			this.nbip.Content = null;
			this.nbip.Description = "NIBP";
			this.nbip.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.nbip.IsSelected = false;
			this.nbip.Location = new System.Drawing.Point(0, 144);
			this.nbip.Name = "nbp";
			this.nbip.Size = new System.Drawing.Size(224, 136);
			this.nbip.TabIndex = 31;
			// 
			// waveForm4
			// 
			this.waveForm4.BackColor = System.Drawing.Color.Black;
			this.waveForm4.Border = true;
			this.waveForm4.Content = null;
			this.waveForm4.Description = "Waveform 3";
			this.waveForm4.FieldType = ValdaVo.MonitorLayoutPanel.FieldTypes.WAVEFORM;
			this.waveForm4.IsSelected = false;
			this.waveForm4.Location = new System.Drawing.Point(240, 240);
			this.waveForm4.Name = "waveForm3";
			this.waveForm4.Size = new System.Drawing.Size(224, 40);
			this.waveForm4.TabIndex = 33;
			// 
			// BigNumLayout
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.waveForm4);
			this.Controls.Add(this.numeric3);
			this.Controls.Add(this.nbip);
			this.Controls.Add(this.numeric_waveForm2);
			this.Controls.Add(this.numeric_waveForm1);
			this.Name = "BigNumLayout";
			this.Size = new System.Drawing.Size(464, 280);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private void item_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifier keys, so Shift+Space or Ctrl+Space does not match and is
			// ignored.
			if (e.KeyData == Keys.Space) 
				OnFieldClicked(sender,new System.EventArgs());
		}
	}
}
