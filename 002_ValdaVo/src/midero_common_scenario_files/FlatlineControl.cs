using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo.midero_common_scenario_files
{
	/// <summary>
	/// Summary description for FlatlineControl.
	/// </summary>
	public class FlatlineControl : System.Windows.Forms.UserControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.Windows.Forms.RadioButton FlatLine;
		private System.Windows.Forms.RadioButton NoFlatLine;
		private System.Windows.Forms.RadioButton NoChange;
		private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Initializes a new instance of flatlineControl.
        /// </summary>
		public FlatlineControl()
		{
			// Must follow InitializeComponent, because the radio buttons are created there. It
			// replaces the placeholder texts in angle brackets.
			InitializeComponent();

			//set all labels
			TranslateComponent();

		}

		#region FlatLineID Enumerations
		
		/// <summary>
		/// Enumerations for FlatLineID
		/// </summary>
		public enum FlatLineID
		{
			/// <summary>
			/// NO_CHANGE is the selection the control starts with.
			/// </summary>
			NO_CHANGE = -1,		// User has not selected a value
			NO_FLATLINE = 0,	// User has selected Noflatline
			FLATLINE = 1		// User has selected flatline
		}

		#endregion

		/// <summary>
		/// Set flatline.
		/// </summary>
		/// <param name="id">Flatline identification</param>
		public void SetFlatLine(FlatLineID id)
		{
			// A value outside the three named members matches no case and leaves the selection
			// unchanged.
			switch (id)
			{
				case FlatLineID.NO_CHANGE:
					NoChange.Checked = true;
					break;
				case FlatLineID.NO_FLATLINE:
					NoFlatLine.Checked = true;
					break;
				case FlatLineID.FLATLINE:
					FlatLine.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Get flatline value.
		/// </summary>
		/// <returns>Flatline ID</returns>
		public FlatLineID GetFlatLine()
	{
		// The three buttons share one container, so checking one clears the others and at most one
		// is checked. NoChange is tested first.
		if(NoChange.Checked)
			return FlatLineID.NO_CHANGE;
		else if(NoFlatLine.Checked)
			return FlatLineID.NO_FLATLINE;
		else if(FlatLine.Checked)
			return FlatLineID.FLATLINE;

		// Falls back to the same value the control starts with.
		return FlatLineID.NO_CHANGE;		// Should never happen
	}

		/// <summary>
		/// Translate all fields into the selected language
		/// </summary>
		protected void TranslateComponent()
		{
			NoChange.Text = Params.resTranslate("NochangeTxt");
			NoFlatLine.Text = Params.resTranslate("NoflatlineTxt");
			FlatLine.Text = Params.resTranslate("FlatlineTxt");
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in this class, so it stays null unless that
				// changes. The check keeps Dispose from throwing.
				if (components != null) 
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
