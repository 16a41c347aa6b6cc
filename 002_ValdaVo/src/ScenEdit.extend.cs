/*
 * Provides small support types for the editor: a parser for key=value command-line arguments held
 * in a static dictionary, a single shared table of per-action sort keys, and list items for file
 * paths, actions and string pairs whose ToString gives the displayed text. It also has two string
 * tokenizers, a reader and writer for a serialized Java Hashtable of string pairs, and a holder of
 * native and translated name arrays. ActionListObject uses SupportClass.Tokenizer to split its
 * identification, and the Hashtable writer emits the block layout that the reader steps through.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OpenSaveLibrary;
using Microsoft.Win32;
using Simbox.Client;
using uses;
using System.Timers;
using CtgMonitor;

namespace ValdaVo
{
	/// <summary>
	/// The constructor must run before getValueOfArg or KeyHasValue, which read the static
	/// dictionary it fills; a later construction replaces the earlier arguments.
	/// </summary>
	public class CommandLineArgs
	{
		
		static StringDictionary parameters;

		// Constructor
		public CommandLineArgs(string[] args)
		{
			parameters =  new StringDictionary();
			// The capture group makes Split keep the '=' as its own element, and the limit of 3
			// keeps any later '=' inside the value: "Mode=a=b" gives "Mode", "=", "a=b", stored as
			// mode with value a=b. An argument without '=' splits into one element and is skipped.
			Regex Spliter = new Regex(@"(=)");
        
			foreach (string Arg in args)
			{
				string[] Pair = Spliter.Split(Arg,3);
				if (Pair.Length==3)
				{
					// StringDictionary.Add throws ArgumentException when the same key appears
					// twice in any case, so "x=1" together with "X=2" makes the constructor fail.
					parameters.Add(Pair[0].ToLowerInvariant(), Pair[2]);
				}
			}
		}

		/// <summary>
		/// Returns null when the argument was not given.
		/// </summary>
		public static string getValueOfArg(string argname){
			return parameters[argname.ToLowerInvariant()];
		}

		/// <summary>
		/// The value comparison ignores case, so a stored "SIM" matches "sim"; a missing key gives
		/// false.
		/// </summary>
		public static bool KeyHasValue(string key, string valueToCompare){
			if(parameters[key] != null && String.Equals(parameters[key],valueToCompare,StringComparison.InvariantCultureIgnoreCase))
				return true;
			return false;
		}
	}

	//****************
	public class SortKeys{
		private StringDictionary sortDictionary;

		public static SortKeys instance;
		
		/// <summary>
		/// Keys run 0 to 9 and then A to L, so an ordinal comparison of these one-character keys
		/// sorts the action kinds in the order listed here.
		/// </summary>
		private SortKeys(){
			sortDictionary = new StringDictionary();
			sortDictionary.Add("SetECG", "0");
			sortDictionary.Add("SoundAction", "1");
			sortDictionary.Add("SetPaceCaptureLevel", "2");
			sortDictionary.Add("AirwayAction", "3");
			sortDictionary.Add("FontanelleAction", "4");
			sortDictionary.Add("TorsoMotionAction", "5");
			sortDictionary.Add("TimeoutAction", "6");
			sortDictionary.Add("DefibEnabled", "7");

			sortDictionary.Add("VitalSignsAction", "8");
			sortDictionary.Add("TrendMaxMinAction", "9");
			sortDictionary.Add("BreathingAction", "A");
			sortDictionary.Add("BPAction", "B");
			sortDictionary.Add("TrendAction", "C");
			sortDictionary.Add("VocalSoundsAction", "D");
			sortDictionary.Add("PulseStrengthAction", "E");
			sortDictionary.Add("GenericHandlerAction", "F");
			sortDictionary.Add("DrugHandlerAction", "G");
			sortDictionary.Add("VocalSoundHandlerAction", "H");
			sortDictionary.Add("AirwayHandlerAction", "I");
			sortDictionary.Add("XRayAction", "J");
			sortDictionary.Add("MediaAction", "K");
			sortDictionary.Add("DebriefCommentAction", "L");
		}

		/// <summary>
		/// Creates the table on the first call and returns that same instance on every later call.
		/// </summary>
		public static SortKeys getInstance(){
			if(instance == null){
				instance = new SortKeys();
			}
			lock(instance){
				return instance;
			}
		}

		/// <summary>
		/// An unknown class name gets "0", the same key as SetECG.
		/// </summary>
		public string this[string _className]{
			get{
				if(sortDictionary.ContainsKey(_className))
					return sortDictionary[_className];
				else
					return "0"; //should not happen.
			}
		}
	}

	/// <summary>
	/// Pairs a file path with a unique name and a mark flag that callers set and reset; the path
	/// can be changed but the unique name is fixed at construction.
	/// </summary>
	public class UsedFileItem{
		private  string name_unique;
		private string fullpath;
		private bool mark;

		public string UniqueName{
			get{return name_unique;}
		}

		public string Fullpath{
			get{
				return fullpath;
			}
			set{
				fullpath = value;
			}
		}

		public void setMark(){
			mark = true;
		}
		
		public void resetMark(){
			mark = false;
		}
		public bool hasMark(){
			return mark;
		}

		public UsedFileItem(string _fullpath, string _uniquename){
			name_unique = _uniquename;
			fullpath = _fullpath;
		}
		
		/// <summary>
		/// With '\' as the separator, "C:\a\b.wav" gives "b.wav", "C:\a\" gives an empty string,
		/// and a name with no separator is returned unchanged.
		/// </summary>
		public static string getFileNameNoPath(string _fullname){
			int lastDirSep = _fullname.LastIndexOf(Path.DirectorySeparatorChar);
			if(lastDirSep!=-1){
				if(_fullname.EndsWith(Path.DirectorySeparatorChar.ToString()))
					return string.Empty;

				return _fullname.Substring(lastDirSep+1);
			}
			else
				return _fullname;
		}

		/// <summary>
		/// "C:\a\b.wav" gives "C:\a" without the trailing separator, a path that already ends in a
		/// separator is returned whole, and a bare file name gives an empty string.
		/// </summary>
		public static string getPathNoFileName(string _fullname){
			int lastDirSep = _fullname.LastIndexOf(Path.DirectorySeparatorChar);
			if(lastDirSep!=-1){
				if(_fullname.EndsWith(Path.DirectorySeparatorChar.ToString()))
					return _fullname;
				return _fullname.Substring(0,lastDirSep);
			}
			else
				return string.Empty;
		}

		//override name so obj can live in a ListBox
		public override string ToString(){
			return fullpath;
		}
	}
	
	public class SupportClass
	{
		//******************************************
		//********** For simple Tokenizing *********
		public class Tokenizer
		{
			/// <summary>
			/// Holds the pieces from String.Split, including the empty strings left between
			/// adjacent delimiters. nrEmptyStrings counts all of them and nrEmptyStringsRead counts
			/// those passed so far, which lets Count and HasMoreTokens report only the non-empty
			/// tokens left.
			/// </summary>
			private ArrayList elements;
			private string source;
			private int currPos = 0;
			/// <summary>
			/// Index into source just past the last consumed piece; each piece advances it by its
			/// length plus one for the single delimiter that followed it.
			/// </summary>
			private int currSourcePos = 0;
			private int nrEmptyStrings = 0;
			private int nrEmptyStringsRead = 0;

			private String delimiters = " \t\n\r";

			public Tokenizer(String source)
			{
				elements = new ArrayList();
				elements.AddRange(source.Split(delimiters.ToCharArray()));
				CountEmptyStrings();
				this.source = source;
			}

			/// <summary>
			/// A null source gives an empty element list, so HasMoreTokens is false and Count is 0.
			/// </summary>
			public Tokenizer(String source, String delimiters)
			{
				if(source != null){
					elements = new ArrayList();
					this.delimiters = delimiters;
					elements.AddRange(source.Split(this.delimiters.ToCharArray()));
					CountEmptyStrings();
					this.source = source;
				}
				else{
					this.source = "";
					elements = new ArrayList();
				}
			}

			public int Count
			{
				get
				{
					// Remaining non-empty elements: the empty ones already read are added back. For
					// example "a  b" splits into a, "", b, so Count is 2.
					return elements.Count-currPos-nrEmptyStrings+nrEmptyStringsRead;
				}
			}

			public bool HasMoreTokens()
			{
				return (elements.Count-currPos-nrEmptyStrings+nrEmptyStringsRead>0);
			}

			/// <summary>
			/// Unlike NextToken, returns an empty piece as a single space, so a blank field between
			/// delimiters still yields a line.
			/// </summary>
			public string NextLine(){
				if (currPos >= elements.Count)
				{
					throw new Exception();
				}
				else
				{
					string nextLimitTok = (string)elements[currPos];
					++currPos;
					currSourcePos += nextLimitTok.Length+1;
					if(nextLimitTok == string.Empty){
						nextLimitTok = " ";
						++nrEmptyStringsRead;
					}
					return nextLimitTok;
				}
			}

			/// <summary>
			/// Empty pieces are skipped by calling itself again. If only empty pieces remain, it
			/// reaches the end and throws, so callers check HasMoreTokens first.
			/// </summary>
			public string NextToken()
			{
				if (currPos >= elements.Count)
				{
					throw new Exception();					
				}
				else
				{
					string nextLimitTok = (string)elements[currPos];
					++currPos;
					currSourcePos += nextLimitTok.Length+1;
					if(nextLimitTok == string.Empty){
						++nrEmptyStringsRead;
						return NextToken();
					}
					return nextLimitTok;
				}
			}

			private void CountEmptyStrings(){
				for(int i=0; i< elements.Count; i++){
					if(((string)elements[i]).Equals(""))
						++nrEmptyStrings;
				}
			}

			/// <summary>
			/// Returns the text not yet consumed: after NextToken on "ab cd" gives "ab", the
			/// position is 3 and this returns "cd".
			/// </summary>
			public string getUnparsedSource(){
				return source.Substring(currSourcePos);
			}
		}//class Tokenizer

		/// <summary>
		/// Unlike Tokenizer, keeps each delimiter character as its own token and makes each run of
		/// other characters one token: "a+bc" with "+" gives "a", "+", "bc".
		/// </summary>
		public class TokenizerWithDelims
		{
			private ArrayList elements;
			private string source;
			private char[] delimitersArray;

			private String delimiters = " \t\n\r";

			public TokenizerWithDelims(String source, String delimiters)
			{
				elements = new ArrayList();
				this.delimiters = delimiters;
				delimitersArray = delimiters.ToCharArray();
				this.source = source;
				for(int i = 0; i < source.Length; i++){
					bool found = false;
					int j;
					for(j=0; j < delimitersArray.Length; j++){
						if(source[i] == delimitersArray[j]){
							found = true;
						}
					}
					if(found){
						elements.Add(source[i].ToString());
					}else{
						string temp = "";
						while(!found && i < source.Length){
							temp += source[i];
							i++;
							// On reaching a delimiter, i is stepped back one so that the outer
							// loop's increment lands on the delimiter and records it as a token.
							if((i < source.Length)
								&& (delimiters.IndexOf(source[i]) != -1))
							{
								found = true;
								i--;
							}
						}
						elements.Add(temp);
					}
				}
				this.source = source;
			}

			public int Count
			{
				get
				{
					return elements.Count;
				}
			}

			public bool HasMoreTokens()
			{
				return (elements.Count>0);
			}

			public string NextToken()
			{
				if (!HasMoreTokens())
				{
					throw new Exception();					
				}
				else
				{
					// Tokens are taken from the front and removed, so Count and HasMoreTokens
					// reflect only what is left.
					string nextLimitTok = (string)elements[0];
					elements.RemoveAt(0);
					return nextLimitTok;
				}
			}
		}//class TokenizerWithDelims
	}

	/// <summary>
	/// Reads and writes a Hashtable of string pairs using the byte layout of a Java-serialized
	/// Hashtable; only string keys and values are handled.
	/// </summary>
	public class serializedJavaHashTableReader{
		
		/// <summary>
		/// Non-generic method to read java-serialized Hashtable from file.
		/// <para>Right now it just reads <String, String> pairs, will crash on anything else.</para>
		/// </summary>
		/// <param name="_path"></param>
		/// <returns></returns>
		public static Hashtable read(string _path){
			// Skips every byte up to the first 119, then reads one length byte, skips four more
			// bytes and takes the next four as a big-endian pair count: the bytes 0,0,1,2 give
			// 258.
			using (FileStream fs = File.OpenRead(_path)) {
				int totalbytes = (int)fs.Length;
				int readbyte = -1;
				int i = 0;
				for(i = 0; i < totalbytes; i++){
					readbyte = fs.ReadByte();
					if(readbyte == 119)//119 = 'w' 
						break;//found HashTable block
				}
				Console.WriteLine("position of TC_BLOCKDATA byte: " + i);

				totalbytes -= i;

				i++;
				int dataLength = fs.ReadByte();

				int length1 = fs.ReadByte();
				int length2 = fs.ReadByte();
				int length3 = fs.ReadByte();
				int length4 = fs.ReadByte();
				
				length1 = fs.ReadByte();
				length2 = fs.ReadByte();
				length3 = fs.ReadByte();
				length4 = fs.ReadByte();
				
				int numpairs = (length1<<24) + (length2<<16) + (length3<<8) + length4;
				Hashtable hashtable = new Hashtable();
				// Each pair is a key string followed by a value string; Hashtable.Add throws if a
				// key repeats.
				for(int j = 0;j<numpairs; j++){
					string currentKey = readString(fs);
					string currentVal = readString(fs);
					hashtable.Add(currentKey, currentVal);
					Console.WriteLine(currentKey + "=" + currentVal);
				}
				return hashtable;
			}
		}

		/// <summary>
		/// A string is a 116 marker, a two-byte big-endian length and that many bytes decoded as
		/// UTF-8: the length bytes 1,4 give 260 bytes. Any other marker throws.
		/// </summary>
		private static string readString(FileStream fs){
			int readbyte = -1;
			readbyte = fs.ReadByte();
			if(readbyte != 116)//116 = 't' 
				throw new Exception(Params.resTranslate("ErrDeserializeJavaHazhText"));
			
			int bi1 = fs.ReadByte();
			int bi2 = fs.ReadByte();
			int mlength = (bi1<<8) + bi2;
			byte[] utfdata = new byte[mlength];
			for(int i = 0; i < mlength; i++){
				readbyte = fs.ReadByte();
				utfdata[i] = (byte)readbyte;						
			}
			return System.Text.Encoding.UTF8.GetString(utfdata);			
		}

		/// <summary>
		/// Writes a HashTable (<String, String> pairs) to file as a java hashtable whole serialized.  
		/// </summary>
		/// <param name="_htable"></param>
		/// <param name="_path"></param>
		public static void write(Hashtable _htable, string _path){
			// The whole stream is collected in a list of bytes and written at once; File.Create
			// replaces any existing file at the path.
			ArrayList outputBytes = new ArrayList();

			byte[] headerbytes = new byte[] { (byte)172, (byte)237 };
			outputBytes.AddRange(headerbytes);

			byte[] headerbytes2 = new byte[] {0, (byte)5 };
			outputBytes.AddRange(headerbytes2);

			byte s = 115;
			outputBytes.Add(s);

			byte tc_class_desc = 114;
			outputBytes.Add(tc_class_desc);

			byte[] getJavaClassTypeStringLength = new byte[] { 0, 19 };
			outputBytes.AddRange(getJavaClassTypeStringLength);

			byte[] getJavaClassString = System.Text.Encoding.UTF8.GetBytes("java.util.Hashtable");
			outputBytes.AddRange(getJavaClassString);
			
			byte[] getCTGFrameID = new byte[] {	(byte)19, (byte)187, (byte)15, (byte)37, (byte)33, (byte)74, (byte)228, (byte)184, 3, 0, 2, 70, 0, 10	};
			outputBytes.AddRange(getCTGFrameID);

			byte[] floatStr = System.Text.Encoding.UTF8.GetBytes("loadFactor");
			outputBytes.AddRange(floatStr);

			byte i = 73;
			outputBytes.Add(i);

			byte[] intLength = new byte[] { 0, 9 };
			outputBytes.AddRange(intLength);

			byte[] intStr = System.Text.Encoding.UTF8.GetBytes("threshold");
			outputBytes.AddRange(intStr);

			byte[] getFinalKeyID = new byte[] { 120, 112 };
			outputBytes.AddRange(getFinalKeyID);

			byte[] getFinalKeyID2 = new byte[] { 63, 64, 0, 0 };
			outputBytes.AddRange(getFinalKeyID2);

			byte[] getFinalKeyID3 = new byte[] { 0, 0, 0, 45 };
			outputBytes.AddRange(getFinalKeyID3);

			byte d = 119;
			outputBytes.Add(d);

			byte length = 8;
			outputBytes.Add(length);

			byte[] getRowLength = new byte[] { 0, 0, 0, 60 };
			outputBytes.AddRange(getRowLength);

			// The pair count is written as four big-endian bytes, the same form read() decodes
			// after the 119 byte, the length byte and the four skipped bytes.
			byte[] getNumRows = new byte[] { (byte)(_htable.Count>>24), (byte)(_htable.Count>>16), (byte)(_htable.Count>>8), (byte)_htable.Count};
			outputBytes.AddRange(getNumRows);

			byte s2 = 116;
			byte expD = 120;

			foreach(DictionaryEntry pairs in _htable){

				string key = (string)pairs.Key;
				string val = (string)_htable[key];

				// The UTF-8 byte count is split into a high and a low byte: a 300-byte key gives 1
				// and 44, which readString rebuilds as 1*256+44.
				byte keyL1 = (byte)(System.Text.Encoding.UTF8.GetByteCount(key)/256);
				byte keyL2 = (byte)(System.Text.Encoding.UTF8.GetByteCount(key) %256);
				
				byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);

				outputBytes.Add(s2);
				outputBytes.Add(keyL1);
				outputBytes.Add(keyL2);
				outputBytes.AddRange(keyBytes);

				byte valL1 = (byte)(System.Text.Encoding.UTF8.GetByteCount(val)/256);
				byte valL2 = (byte)(System.Text.Encoding.UTF8.GetByteCount(val) %256);

				
				byte[] valBytes = System.Text.Encoding.UTF8.GetBytes(val);

				outputBytes.Add(s2);
				outputBytes.Add(valL1);
				outputBytes.Add(valL2);
				outputBytes.AddRange(valBytes);
			}
			// A final 120 byte follows the last pair; read() stops after the counted pairs and
			// does not look for it.
			outputBytes.Add(expD);


			byte[] output = (byte[])outputBytes.ToArray(typeof(byte));
			using(FileStream f = File.Create(_path)){
				f.Write(output, 0, output.Length);
				f.Flush();
			}
	
		}
	}

public class AvailableNames{
	private string[] nativeNames;
	private string[] translatedNames;
	
	/// <summary>
	/// Each translation starts as the NoTextString text. With a ResourceManager it is replaced by
	/// the resource string, where an empty resource becomes a space and a missing one becomes an
	/// empty string, so translate falls back to the native name only for missing resources.
	/// </summary>
	public AvailableNames(string[] inStr,  ResourceManager rm)
	{
		if(inStr!=null)
		{
			nativeNames=new string[inStr.Length];
			translatedNames=new string[inStr.Length];
			for(int i=0;i<inStr.Length;i++)
			{
				nativeNames[i]=inStr[i];
				translatedNames[i]=Params.resTranslate("NoTextString");
			}

			if(rm!=null)
			{
				for(int i=0;i<nativeNames.Length;i++)
				{
					string s=rm.GetString(nativeNames[i]);
					if(s=="")
						s=" ";
					if(s==null)
						s="";
					translatedNames[i]=s;
				}
			}
		}
	}

	/// <summary>
	/// Joins the native names with ';': names A and B give "A;B".
	/// </summary>
	public override string ToString(){
		string res = "";
		for(int i=0; i<nativeNames.Length; i++){
			if(i == 0)
				res = nativeNames[i];
			else
				res += ";"+nativeNames[i];
		}
		return res;
	}

	public string ToStringTranslate()
	{
		string res = "";
		for(int i=0; i<translatedNames.Length; i++){
			if(i == 0)
				res = translatedNames[i];
			else
				res += ";"+translatedNames[i];
		}
		return res;
	}

	public bool Equals(string s){
		for(int i=0; i<nativeNames.Length; i++){
			if(s.Equals(nativeNames[i]))
				return true;
		}
		return false;
	}
	
	public bool EqualsTranslate(string s){
		for(int i=0; i<translatedNames.Length; i++){
			if(s.Equals(translatedNames[i]))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the translation of a matching native name when that translation is not empty;
	/// otherwise, or when no name matches, s comes back unchanged.
	/// </summary>
	public string translate(string s){
		for(int i=0; i<nativeNames.Length; i++){
			if(nativeNames[i].Equals(s))
				if(!translatedNames[i].Equals(""))
					return translatedNames[i]; //else we'll return s
		}
		return s;
	}
	
	/// <summary>
	/// Maps a translated name back to its native name, taking the first match; an unknown name is
	/// returned as given.
	/// </summary>
	public string retranslate(string s){
		for(int i=0; i<translatedNames.Length; i++)
		{
			if(s.Equals(translatedNames[i]))
				return nativeNames[i];
		}
		return s;
	}

	public string getFirst(){
		return nativeNames[0];
	}
	
	public string[] getAllNativeNames(){
		return nativeNames;
	}
}

/// <summary>
/// Summary description for ActionListObject.
/// </summary>
public class ActionListObject
{
	private string associatedCode;//name of an equivalent <name> and </name> with actions in the code
	private string identification;
	private string attributes;
	private string name;
	private int extraLines;//extra used by subclasses
	private bool _isHighlighted;//for define actions it should be highlighted if one of its actions belongs to the frame (for the frame name object)

	private bool _isFrameNameObject;


	public bool IsFrameNameObject{
		get{return _isFrameNameObject;}
		set{_isFrameNameObject = value;}
	}
	
	public string AssociatedCode{
		get{return associatedCode;}
		set{associatedCode = value;}
	} 

	public string Identification{
		get{return identification;}
		set{identification = value;}
	}

	public string Attributes{
		get{return attributes;}
		set{attributes = value;}
	}

	public string Name{
		get{return name;}
		set{name = value;}
	}

	public int ExtraLines{
		get{return extraLines;}
		set{extraLines = value;}
	}
	public bool IsHighlighted{//for define actions it should be highlighted if one of its actions belongs to the frame (for the frame name object)
		get{return _isHighlighted;}
		set{
			_isHighlighted = value;
		}
	}

	//ctor
	public ActionListObject(string name, string identification, string associatedCode, string attributes)
	{
		this.name = name;
		this.associatedCode = associatedCode;
		this.identification = identification;
		this.attributes = attributes;
		this.extraLines = 0;
	}

	/// <summary>
	/// Splits identification on '§' with SupportClass.Tokenizer, whose NextToken drops empty
	/// pieces: "x§§y" gives x and y.
	/// </summary>
	public string[] getIDAsArray(){
		ArrayList temp = new ArrayList();
		SupportClass.Tokenizer tokiz = new SupportClass.Tokenizer(identification, "§");
			
		while(tokiz.HasMoreTokens())
			temp.Add(tokiz.NextToken());
		string[] temp2 = new string[temp.Count];
		for(int j = 0; j < temp.Count; j++)
			temp2[j] = (string)temp[j];

		return temp2;
	}

	//override name so obj can live in a ListBox
	public override string ToString(){
		return identification;
	}
}

	/// <summary>
	/// Read-only pair of strings. ToString shows only the first, so a list displays that part.
	/// </summary>
	public class StringPair {
		private string first; 
		private string second;

		public string First{
			get{
				return first;
			}
		}

		public string Second{
			get{
				return second;
			}
		}

		public StringPair(string _first, string _second){
			first = _first;
			second = _second;
		}

		public override string ToString(){
			return first;
		}
	}
}// end namespace ValdaVo
