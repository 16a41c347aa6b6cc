// Stand-in for OpenSaveLibrary.CommandLineArgs (the maker's library, not available).
// The program's own CommandLineArgs is filled by its Main from the same command line; this one reads that command
// line itself (Environment.GetCommandLineArgs) with the same rules, so both answer alike: "key=value", keys in lower case.
using System;
using System.Collections.Specialized;

namespace OpenSaveLibrary
{
	public class CommandLineArgs
	{
		static StringDictionary parameters;

		/// <summary>The value of "argname=value" on the command line, or null.</summary>
		public static string getValueOfArg(string argname)
		{
			if (parameters == null)
			{
				StringDictionary p = new StringDictionary();
				string[] args = Environment.GetCommandLineArgs();
				// element 0 is the program itself
				for (int i = 1; i < args.Length; i++)
				{
					int eq = args[i].IndexOf('=');
					if (eq >= 0)
						p[args[i].Substring(0, eq).ToLowerInvariant()] = args[i].Substring(eq + 1);
				}
				parameters = p;
			}
			return parameters[argname.ToLowerInvariant()];
		}
	}
}
