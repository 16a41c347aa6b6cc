using System;
using System.Data;

namespace ValdaVo
{
	/// <summary>
	/// The typed data set of the patient description (ScenarioPatient.xml): one table
	/// "ScenarioPatient" with one row of text columns, read and written by PatientDescription.
	/// </summary>
	public class ScenarioPersonalia : DataSet
	{
		private static readonly string[] columns = {
			"name", "age", "ageunit", "weight", "weightunit", "height", "heightunit", "gender",
			"showatstart", "availableatsimulation", "background", "setting", "description", "picturefile" };

		public ScenarioPersonalia()
		{
			DataSetName = "ScenarioPersonalia";
			DataTable table = new DataTable("ScenarioPatient");
			foreach (string c in columns)
				table.Columns.Add(c, typeof(string));
			Tables.Add(table);
		}
	}
}
