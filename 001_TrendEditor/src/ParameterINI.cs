using System;
using System.Windows.Forms;
using System.Data;
using System.IO;


namespace TrendEditor
{
	/// <summary>
	///		Allows reading and writing to and from TrendEditor parameter files.
	///		With this parameter file you can add any trend to TrendEditor.
	/// </summary>
	public class ParameterINI
	{
		//TrendParams Database
		private TrendParamsDataset myDataSet;
		private int intTrends; 

		//constructors:
		public ParameterINI(string xmlParamFile)
		{
			//get file and check if it exists.
			if (!File.Exists(xmlParamFile))
			{
				intTrends = 0;	
				throw new Exception(xmlParamFile + " " + 
					                 Translator.resTranslate("initcouldnotbefoundText"));
			}

			//create params dataset:
			myDataSet = new TrendParamsDataset();
                     
			//read xmlfile:
			try
			{
				myDataSet.ReadXml(xmlParamFile, XmlReadMode.Auto);
			        intTrends = myDataSet.Trend.Count;
			}
			catch (Exception ex)
			{
        // The error is shown but not rethrown, so the object still exists with NumOfTrends left at
        // 0.
        MessageBox.Show(Translator.resTranslate("initErrorreadingXMLfileText"));
				Console.WriteLine("ParameterINI.ParameterINI() Stacktrace:");
				Console.WriteLine(ex.StackTrace);
			}
		} //ParameterINI()

		//properties:
		public int NumOfTrends
		{
			get {return intTrends;}
		}

		//public methods:
		public string ReadTrendValue(string id, string parameter, string defaultVal)
		{
			DataTable myTabl = myDataSet.Tables["Trend"];
      // Quotes in the id are escaped so they cannot end the filter literal early.
      string where = "TrendId = '" + EscapeFilterValue(id) + "'";
      DataRow[] foundRows = myTabl.Select(where);
      string val="";


      try
      {
				// No matching row, a missing column or a null value throws here, and the default
				// is returned. With duplicate ids the first row wins.
				val = (string) foundRows[0][parameter];
				return val;
			}
			catch (Exception E)
			{
				Console.Write("returning default: '{0}' \n", defaultVal);
				Console.WriteLine(E.StackTrace);
				return defaultVal;
			}
		} //readTrendValue
    
    public string ReadCurveValue(string trendId, string id, string parameter,
      string defaultVal)
		{
			DataTable myTabl = myDataSet.Tables["Curve"];
      string where = "TrendId = '" + EscapeFilterValue(trendId) + "' AND " +
                     "CurveId = '" + EscapeFilterValue(id) + "'";
      DataRow[] foundRows = myTabl.Select(where);
      string val = "";
      
      try
      {
				// Same fallback as ReadTrendValue, but without logging.
				val = (string) foundRows[0][parameter];
				return val;
			}
			catch (Exception)
			{
				return defaultVal;
			}
		} //ReadCurveValue

		//quotes a value for use inside a row filter string literal
		private static string EscapeFilterValue(string value)
		{
			if (value == null)
				return "";

			// Row filters escape a quote by doubling it, so a'b becomes a''b. Null becomes empty
			// and matches only rows with an empty id.
			return value.Replace("'", "''");
		}
	} //ParameterINI
} //namespace
