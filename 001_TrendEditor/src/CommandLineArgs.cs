using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace TrendEditor
{
	/// <summary>
	/// Command line arguments like "trendsFolder=C:\T" (keys case-insensitive), as the scenario
	/// editor's CommandLineArgs reads them. An absent key gives null.
	/// </summary>
	public class CommandLineArgs
	{
		static private StringDictionary parameters = new StringDictionary();

		public CommandLineArgs(string[] args)
		{
			parameters = new StringDictionary();
			Regex spliter = new Regex(@"(=)");
			foreach (string arg in args)
			{
				string[] keyvalue = spliter.Split(arg, 3);
				if (keyvalue.Length == 3)
					parameters[keyvalue[0].ToLowerInvariant()] = keyvalue[2];
			}
		}

		public static string getValueOfArg(string argname)
		{
			return parameters[argname.ToLowerInvariant()];
		}
	}
}
