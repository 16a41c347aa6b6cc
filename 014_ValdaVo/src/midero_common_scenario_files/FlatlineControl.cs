/*
 * A user control with three radio buttons that selects one of three flat-line states. SetFlatLine
 * checks the button for a FlatLineID, and GetFlatLine maps the checked button back to one. The
 * designer texts are placeholders that TranslateComponent replaces right after
 * InitializeComponent.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ValdaVo.midero_common_scenario_files
{
	/// <summary>
	/// Summary description for FlatlineControl.
	/// </summary>
	public class FlatlineControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// NO_CHANGE is -1, so it stays apart from the 0 and 1 states, which may be stored as data.
		/// </summary>
		public enum FlatLineID
		{
			NO_CHANGE 	= -1,
			NO_FLATLINE = 0,
			FLATLINE 	= 1
		}

		private System.Windows.Forms.RadioButton FlatLine;
		private System.Windows.Forms.RadioButton NoFlatLine;
		private System.Windows.Forms.RadioButton NoChange;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FlatlineControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			TranslateComponent();
		}

		/// <summary>
		/// A value outside the three members matches no case and leaves the current selection as it
		/// is.
		/// </summary>
		public void SetFlatLine(FlatLineID id)
		{
			switch(id)
			{
				case FlatLineID.NO_CHANGE: NoChange.Checked = true; break;
				case FlatLineID.NO_FLATLINE: NoFlatLine.Checked = true; break;
				case FlatLineID.FLATLINE: FlatLine.Checked = true; break;
			}
		}
		
		/// <summary>
		/// The buttons are checked in a fixed order, and NO_CHANGE is returned if none is checked.
		/// </summary>
		public FlatLineID GetFlatLine()
		{
			if(NoChange.Checked)
				return FlatLineID.NO_CHANGE;
			else if(NoFlatLine.Checked)
				return FlatLineID.NO_FLATLINE;
			else if(FlatLine.Checked)
				return FlatLineID.FLATLINE;
			else // Should not get here...
				return FlatLineID.NO_CHANGE;
		}

		/// <summary>
		/// Replaces the bracketed placeholder texts set by the designer with translated ones; it
		/// must run after InitializeComponent has created the buttons.
		/// </summary>
		protected void TranslateComponent()
		{
			NoChange.Text 		= Params.resTranslate("NochangeTxt");
			NoFlatLine.Text 	= Params.resTranslate("NoflatlineTxt");
			FlatLine.Text 		= Params.resTranslate("FlatlineTxt");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, and only when it
			// is not null.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.FlatLine = new System.Windows.Forms.RadioButton();
			this.NoFlatLine = new System.Windows.Forms.RadioButton();
			this.NoChange = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// FlatLine
			// 
			this.FlatLine.Location = new System.Drawing.Point(4, -3);
			this.FlatLine.Name = "FlatLine";
			this.FlatLine.Size = new System.Drawing.Size(88, 24);
			this.FlatLine.TabIndex = 0;
			this.FlatLine.Text = "<Flat line>";
			// 
			// NoFlatLine
			// 
			this.NoFlatLine.Location = new System.Drawing.Point(4, 13);
			this.NoFlatLine.Name = "NoFlatLine";
			this.NoFlatLine.Size = new System.Drawing.Size(88, 24);
			this.NoFlatLine.TabIndex = 1;
			this.NoFlatLine.Text = "<No flat line>";
			// 
			// NoChange
			// 
			this.NoChange.Checked = true;
			this.NoChange.Location = new System.Drawing.Point(4, 29);
			this.NoChange.Name = "NoChange";
			this.NoChange.Size = new System.Drawing.Size(88, 24);
			this.NoChange.TabIndex = 2;
			this.NoChange.TabStop = true;
			this.NoChange.Text = "<No change>";
			// 
			// FlatlineControl
			// 
			this.Controls.Add(this.NoChange);
			this.Controls.Add(this.NoFlatLine);
			this.Controls.Add(this.FlatLine);
			this.Name = "FlatlineControl";
			this.Size = new System.Drawing.Size(136, 48);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
