using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TrendEditor;

namespace ValdaVo {

    /// <summary>
    /// TrendParamReader reads trendParam.xml file necessary to load each trend.
    /// 
    /// 1. Load configuration xml file
    /// </summary>
    public class TrendParamReader {

        private TrendParamsDataset myDataSet;
        private int intTrends;
        private int intCurves;



        /// <summary>
        /// Constructs TrendParamReader with specified xml param file
        /// </summary>            
        public TrendParamReader(string xmlParamFile) {

            // Relative paths, xmlParamFile included, resolve against Params.CodeBase. This changes
            // the current directory for the whole process.
            Directory.SetCurrentDirectory(Params.CodeBase);

            string fullpath = Path.GetFullPath(xmlParamFile);

            // When the file is missing, myDataSet stays null and both counts stay 0.
            if (!File.Exists(xmlParamFile)) {
                MessageBox.Show(String.Format(Params.resTranslate("TryingLookFileNoFoundText"), Path.GetFileName(fullpath), Path.GetDirectoryName(fullpath)));
                intTrends = 0;
                return;
            }

            //create dataset for curves
            myDataSet = new TrendParamsDataset();

            try {
                myDataSet.ReadXml(xmlParamFile, XmlReadMode.Auto);
                //Ta int antall curves etter at de er lest inn.
                intTrends = myDataSet.Trend.Count;
                intCurves = myDataSet.Curve.Count;
            } catch (Exception ex) {
                MessageBox.Show(Params.resTranslate("ErrReadFoundXmlText"));
                Console.WriteLine("ParameterINI.ParameterINI() Stacktrace:");
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets the number of trends in file
        /// </summary>
        public int NumOfTrends {
            get { return intTrends; }
        }

        /// <summary>
        /// Gets the number of curves in file
        /// </summary>
        public int NumOfCurves {
            get { return intCurves; }
        }

        private static string EscapeFilterValue(string value) {
            // Doubles single quotes so a value stays inside the quoted DataTable.Select literal,
            // e.g. a'b becomes 'a''b'. A null value concatenates as an empty literal and so
            // matches empty ids.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Method for reading given value from a given Trend i the xml files (not curves within the trends)
        /// </summary>
        /// <param name="id">Which trend</param>
        /// <param name="parameter">Which parameter within the Trend from the xml file to read</param>
        /// <param name="defaultVal">Which value to return if value not found and an error occurs pga</param>
        public string ReadTrendValue(string id, string parameter, string defaultVal) {
            if (myDataSet == null) return defaultVal;
            DataTable myTable = myDataSet.Tables["Trend"];
            string strExpr = "TrendId = '" + EscapeFilterValue(id) + "'";
            DataRow[] myRow = myTable.Select(strExpr);
            string myReturnString = "";
            try {
                // Any of these throws here and returns defaultVal: no matching row, an unknown
                // column, or a DBNull or non-string value. When several rows match, the first one
                // wins.
                myReturnString = (string)myRow[0][parameter];
                return myReturnString;
            } catch (Exception ex) {
                Console.Write("returning default: '{0}' \n", defaultVal);
                Console.WriteLine(ex.StackTrace);
                return defaultVal;
            }
        }

        /// <summary>
        /// Gets the value of the specified parameter on a given curve. 
        /// </summary>
        /// <param name="trendId">The trend which has the curve</param>
        /// <param name="id">Id of the curve</param>
        /// <param name="parameter">Which parameter is asked for. Example "color" </param>
        public string ReadCurveValue(string trendId, string id, string parameter, string defaultVal) {
            if (myDataSet == null) return defaultVal;
            DataTable myTable = myDataSet.Tables["Curve"];
            string strExpr = "TrendId = '" + EscapeFilterValue(trendId) + "' AND CurveId = '" + EscapeFilterValue(id) + "'";
            DataRow[] myRow = myTable.Select(strExpr);
            string myReturnString = "";
            try {
                // Uses the same fallback rules as ReadTrendValue: no row, an unknown column or a
                // non-string value returns defaultVal.
                myReturnString = (string)myRow[0][parameter];
                return myReturnString;
            } catch (Exception ex) {
                Console.WriteLine(ex.StackTrace); ;
                return defaultVal;
            }
        }

        /// <summary>
        /// Returns a curve by its unique id from the paramfile
        /// </summary>
        /// <param name="absmaxminstrseq">The unique "id for the curve. </param>
        /// <param name="parameter">Param for reading</param>
        /// <param name="defaultVal">Default value if reading error</param>
        public string ReadUniqueCurve(string absmaxminstrseq, string parameter, string defaultVal) {
            if (myDataSet == null) return defaultVal;
            DataTable myTable = myDataSet.Tables["Curve"];
            string strExpr = "absmaxminstringsequence = '" + EscapeFilterValue(absmaxminstrseq) + "'";
            DataRow[] myRow = myTable.Select(strExpr);
            string myReturnString = "";
            try {
                // Uses the same fallback rules as ReadTrendValue, keyed on the unique curve
                // column.
                myReturnString = (string)myRow[0][parameter];
                return myReturnString;
            } catch (Exception ex) {
                Console.WriteLine(ex.StackTrace); ;
                return defaultVal;
            }
        }

        public DataRow ReadUniqueCurveDataRow(string absmaxminstrseq) {
            if (myDataSet == null) return null;
            DataTable myTable = myDataSet.Tables["Curve"];
            string strExpr = "absmaxminstringsequence = '" + EscapeFilterValue(absmaxminstrseq) + "'";
            DataRow[] myRow = myTable.Select(strExpr);
            try {
                // Returns null when no curve matches.
                return myRow[0];
            } catch (Exception ex) {
                Console.WriteLine(ex.StackTrace); ;
                return null;
            }
        }

        /// <summary>
        /// Return a reference to the DataRow reference ito the parent trend item relation
        /// </summary>
        /// <returns>A reference to the DataRow referenced by the trend item</returns>
        public DataRow ReadTrendRowFromUniqueCurveId(string absmaxminstrseq) {

            DataTable Table;
            DataRelation relation;

            if (myDataSet != null) {
                Table = myDataSet.Tables["Curve"];
                // The first relation in the dataset is used as the link from a curve to its parent
                // trend row.
                relation = myDataSet.Relations[0];
            } else {
                return null;
            }

            string strExpr = "absmaxminstringsequence = '" + EscapeFilterValue(absmaxminstrseq) + "'";
            DataRow[] myRow = Table.Select(strExpr);
            try {
                // GetParentRow returns null when the curve has no parent trend.
                return myRow[0].GetParentRow(relation);
            } catch (Exception ex) {
                Console.WriteLine(ex.StackTrace); ;
                return null;
            }
        }
    }
}
