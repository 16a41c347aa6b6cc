using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Maps action class names to sort strings. Sorting by these strings sets the order in which
	/// actions are instantiated.
	/// </summary>
	public class SortKeys
	{
		private StringDictionary sortDictionary;
		public static SortKeys instance;

		private SortKeys() {
			// This array defines the order how actions are instantiated after each "ResetAction".
			// The order of instantiation is defined by the keys/sortvalues in the dictionary
			sortDictionary=new StringDictionary();

			// Keys are single characters, "0" to "9" and then "A" to "L", so ordinal string order
			// equals the intended order. A two-character key such as "10" would sort before "2".
			// Class names not listed get "0", the same as SetECG.
			sortDictionary.Add("SetECG","0");
            sortDictionary.Add("SoundAction", "1");
			sortDictionary.Add("SetPaceCaptureLevel","2");
			sortDictionary.Add("AirwayAction","3");
			sortDictionary.Add("FontanelleAction","4");
			sortDictionary.Add("TorsoMotionAction","5");
			sortDictionary.Add("TimeoutAction","6");
			sortDictionary.Add("DefibEnabled","7");
			sortDictionary.Add("VitalSignsAction","8");
			sortDictionary.Add("TrendMaxMinAction","9");
			sortDictionary.Add("BreathingAction","A");
			sortDictionary.Add("BPAction","B");
			sortDictionary.Add("TrendAction","C");
			sortDictionary.Add("VocalSoundsAction","D");
			sortDictionary.Add("PulseStrengthAction","E");
			sortDictionary.Add("GenericHandlerAction","F");
			sortDictionary.Add("DrugHandlerAction","G");
			sortDictionary.Add("VocalSoundHandlerAction","H");
			sortDictionary.Add("AirwayHandlerAction","I");
			sortDictionary.Add("XRayAction","J");
			sortDictionary.Add("MediaAction","K");
			sortDictionary.Add("DebriefCommentAction","L");
		}

		// return value MUST be string, not type. Otherwise annoying warning with class ClassList compiler.
		public string this [string _className] 
		{
			get 
			{ if (!sortDictionary.ContainsKey(_className)) 
				  return "0"; 
			  else 
				  return sortDictionary[_className]; 
			}
		}

		public static SortKeys getInstance()
		{
			// The instance is created on the first call and shared from then on.
			if (instance==null) instance = new SortKeys();
			lock (instance)
				return instance;
		}
	}

	/// <summary>
	/// A file entry that a scenario uses. The mark flag starts false and is only changed by setMark
	/// and resetMark.
	/// </summary>
	public class UsedFileItem
	{
		// unique identifier is one of:	- fullpath for directories (NSE_PATH/scen, NSE_PATH/video ...)
		//								- filename_noext, if the file is not in the list (the list is generated with a search within specified directories)
		// Ok, ok: now unique name doesn't look so much unique, rename. Maybe more appropriate name would be display name and a display name can be generated
		// from path and filename.

		string name_unique;
		public string UniqueName
		{
			get { return name_unique;}
		}

		// absolute path to a file.
		string fullpath;
		public string Fullpath
		{
			get { return fullpath;}
			set { fullpath = value;}
		}

		public void setMark() {mark=true;}
		public void resetMark() {mark=false;}
		public bool hasMark() {return mark;}
		bool mark=false;

		public UsedFileItem(string _fullpath, string _uniquename) 
		{
			name_unique=_uniquename;
			fullpath = _fullpath;
		}

		// Only a filename can be passed as it does NOT check the contents!
		// Checks the parameter for last directory separator char (normally /) and returns the part after
		// the last occurance, i.e. the end of the parameter string
		public static string getFileNameNoPath(string _fullname) 
		{
			// With '\' as the separator: "a\b\c.txt" gives "c.txt", "a\b\" gives an empty string,
			// and "c.txt" is returned unchanged.
			int ipos = _fullname.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (ipos != -1)
			{
				if ( _fullname.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString() ) )
					return string.Empty;
				else 
					return _fullname.Substring(ipos+1);
			}
			else return _fullname;
		}

		// Checks the parameter for last directory separator char (normally /) and returns the part before
		// the last occurance, i.e. the path of the parameter string
		public static string getPathNoFileName(string _fullname) 
		{
			// "a\b\c.txt" gives "a\b". "a\b\" is returned unchanged, keeping its trailing
			// separator. A name with no separator gives an empty string.
			int ipos = _fullname.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (ipos != -1)
			{
				if ( _fullname.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString() ) )
					return _fullname;
				else 
					return _fullname.Substring(0,ipos);
			}
			else return string.Empty;
		}

		public override  string ToString() 
		{ 
			// Anything that formats this item with ToString shows the full path.
			return fullpath;
		}
	}
}
