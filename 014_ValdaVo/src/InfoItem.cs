/*
 * Pairs a line of text shown in the info list with what a double-click does and how the text is
 * rebuilt from ScenEdit state. ToString returns the description, and Action and RefreshView do
 * nothing by default. The patient and monitor subclasses override both.
 */
using System;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for InfoItem.
	/// </summary>
	public class InfoItem
	{
		protected ScenEdit MainApp; 
		protected string _description = string.Empty;

		public string Description{ get { return _description; } set{ _description = value; } }

		public InfoItem( ScenEdit _ref, string _desc )
		{
			MainApp = _ref; 
			_description = _desc; 
		}

		public virtual void Action(){}

		public virtual void RefreshView(){}

		public override string ToString()
		{
			return _description;
		}
	}

	public class PatientInfoItem : InfoItem
	{
		public PatientInfoItem( ScenEdit _ref, string _desc) : base( _ref, _desc ){}

		public override void Action()
		{
			MainApp.EditPatientDescription();
		}
		public override void RefreshView()
		{
			// Rebuilds the text from scratch on each call, so repeated refreshes never stack text.
			// Without patient data, only the label and colon remain.
			Description = Params.resTranslate("Patient") + ": ";
			if(null != MainApp.patientDescStruct)
			{
				Description += MainApp.patientDescStruct.name;
			}
		}

	}

	public class MonitorInfoItem : InfoItem
	{
		public MonitorInfoItem( ScenEdit _ref, string _desc ) : base( _ref, _desc ){}

		public override void Action()
		{
			MainApp.EditMonitorLayout();
		}

		public override void RefreshView()
		{
			Description = Params.resTranslate("Monitor") + ": " + MainApp.monitorLayoutDescription;
		}

	}
}
