using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace ValdaVo
{
	/// <summary>
	/// Simple solution to handle command line arguments like "scen=foo.html" and "log=true", noncap.
	/// Usage:
	/// At the start of application's Main function call once:
	/// CommandLineArgs CLA = new CommandLineArgs(args);// args is the argument string of Main.
	/// After that application can ask the arguments by calling function getValueOfArg, i.e.
	/// string key = CommandLineArgs.getValueOfArg("scen")
	/// </summary>
	public class CommandLineArgs
	{
		// Hashtable for command line args and their values (arg name in lowercase)
		static private StringDictionary parameters;

		/// <summary>
		/// Each construction replaces the static dictionary. getValueOfArg and KeyHasValue need an
		/// instance to have been created first.
		/// </summary>
		public CommandLineArgs(string[] args)
		{
			parameters = new StringDictionary();

			// regular expression that recognizes '=' from arguments
			Regex spliter = new Regex(@"(=)");

			foreach (string arg in args)
			{
				// The capturing group keeps '=' as its own element, and the limit of 3 leaves
				// later '=' inside the value. For example, "scen=a=b" gives "scen", "=", "a=b". An
				// argument without '=' gives one element and is skipped.
				string[] keyvalue = spliter.Split(arg, 3);

				// if wrong keyvalue, length != 3. So following if sentence checks on both if keyvalueparts is right and if there's a '='
				if (keyvalue.Length == 3)
					// parameters HAS only lower case elements.
					parameters.Add(keyvalue[0].ToLowerInvariant(),keyvalue[2]);
			}
		}	// CommandLineArgs

		// Returns value associated with the parameter in one go.
		public static string getValueOfArg(string argname)
		{
			// parameters contains args in lowercase, so must give the argname as lowercase
			return parameters[argname.ToLowerInvariant()];
		}

		/// <summary>
		/// A missing key yields null and returns false. The value is compared ignoring case.
		/// </summary>
		public static bool KeyHasValue(string key, string valueToCompare)
		{
			if ( parameters[key] != null
				&& parameters[key].Equals(valueToCompare,StringComparison.InvariantCultureIgnoreCase) ) {
				return true;
			} else return false;
		}
	}	// public class CommandLineArgs
}	// namespace ValdaVo
