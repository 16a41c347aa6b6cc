/*
 * Keeps one shared registry of the external media and X-ray files a scenario uses, mapping a short
 * unique name to each full path. Callers add a file by full path and get back the unique name;
 * frame components later report the names they hold as ";"-separated lists. updateFileLists drops
 * every registered file that no frame still names. Media files also carry a reference count, so
 * removeUsedMediaFile drops an entry only once its last user is gone. The Set*FilePath methods
 * register a given name directly, bypassing both uniqueness and counting.
 */
using System;
using System.Collections;

namespace ValdaVo
{
	public class ExternalFileManager
	{
		/// <summary>
		/// Maps unique name to UsedFileItem for media files; the key is always the item's
		/// UniqueName.
		/// </summary>
		private Hashtable usedMediaFileTable;
		private Hashtable usedXRayFileTable;
		/// <summary>
		/// Maps each unique media name to the number of AddUsedMediaFile calls that returned it;
		/// X-ray files have no counter.
		/// </summary>
		private Hashtable mediaFileCounter;
		public Hashtable UsedXRayFileTable
		{
			get { return usedXRayFileTable; }
		}

		public Hashtable UsedMediaFileTable
		{
			get { return usedMediaFileTable; }
		}

		private ExternalFileManager()
		{
			usedMediaFileTable = new Hashtable();
			usedXRayFileTable = new Hashtable();
			mediaFileCounter = new Hashtable();
		}
		
		private static ExternalFileManager instance = null;
		/// <summary>
		/// Creates the single shared instance on the first call, so all callers work on the same
		/// tables.
		/// </summary>
		public static ExternalFileManager get()
		{
			if ( instance == null ) instance = new ExternalFileManager();
			return instance;
		}

		/// <summary>
		/// Empties all three tables, counters included, so names generated afterwards start fresh.
		/// </summary>
		public void reset()
		{
			usedMediaFileTable.Clear();
			usedXRayFileTable.Clear();
			mediaFileCounter.Clear();
		}
		/// <summary>
		/// Works as mark-and-sweep: clear every mark, mark each name that any frame in panel2
		/// reports, then keep only the marked items. Names a frame lists but that are not
		/// registered are ignored.
		/// </summary>
		public void updateFileLists()
		{
			Hashtable mTableNew = new Hashtable();
			IDictionaryEnumerator en = usedMediaFileTable.GetEnumerator();
			while ( en.MoveNext() ) ((UsedFileItem)en.Value).resetMark();
			en = usedXRayFileTable.GetEnumerator();
			while ( en.MoveNext() ) ((UsedFileItem)en.Value).resetMark();
			foreach ( FrameIconComponent fc in ScenEdit.Get().panel2.Controls )
			{
				string a = fc.getUsedMediaFiles();
				string x = fc.getUsedXRays();
				if (a == null) a = "";
				if (x == null) x = "";
				// Names are split on ";", which is why GetUniqueFileName replaces ";" inside file
				// names.
				SupportClass.Tokenizer mTok = new SupportClass.Tokenizer(a,";");
				SupportClass.Tokenizer xTok = new SupportClass.Tokenizer(x,";");
				while ( mTok.HasMoreTokens() )
				{
					string fn = mTok.NextToken();
					if ( usedMediaFileTable.ContainsKey(fn) ) ((UsedFileItem)usedMediaFileTable[fn] ).setMark();
				}
				while ( xTok.HasMoreTokens() )
				{
					string fn = xTok.NextToken();
					if ( usedXRayFileTable.ContainsKey(fn) ) ((UsedFileItem)usedXRayFileTable[fn] ).setMark();
				}
			}
			// Survivors are gathered in a separate table because a Hashtable cannot be modified
			// while it is being enumerated. Marks are reset so the next pass starts clean.
			en = usedMediaFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				if ( fi.hasMark() ) mTableNew.Add(fi.UniqueName,fi);
				fi.resetMark();
			}
			usedMediaFileTable.Clear();
			en = mTableNew.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				usedMediaFileTable.Add(fi.UniqueName,fi);
			}
			mTableNew.Clear();
			en = usedXRayFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				if ( fi.hasMark() ) mTableNew.Add(fi.UniqueName,fi);
				fi.resetMark();
			}
			usedXRayFileTable.Clear();
			en = mTableNew.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem) en.Value;
				usedXRayFileTable.Add(fi.UniqueName,fi);
			}
		}
		/// <summary>
		/// Paths are matched by exact, case-sensitive string equality in a linear scan. Adding the
		/// same path twice returns the same name and leaves its count at 2.
		/// </summary>
		public string AddUsedMediaFile( string _fullpath )
		{
			bool bFound = false;
			string retName = string.Empty;
			//Check if there is already the same file in the table, if yes we return
			//that name.
			IDictionaryEnumerator en = usedMediaFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				if ( fi.Fullpath.Equals(_fullpath) )
				{
					retName = fi.UniqueName;
					bFound = true;
					break;
				}
			}
			if ( bFound )
			{
				//increase the counter for this file
				if ( mediaFileCounter.Contains(retName) ) mediaFileCounter[retName] = Convert.ToInt32(mediaFileCounter[retName])+1;
				return retName;
			}
			else
			{
				//get new unique name
				string uniqueName = GetUniqueMediaFileName( UsedFileItem.getFileNameNoPath(_fullpath) );
				//add item with new name
				usedMediaFileTable[uniqueName] = new UsedFileItem(_fullpath,uniqueName);
				//Add the entry in the counter hashtable as well
				mediaFileCounter[uniqueName] = 1;
				return uniqueName;
			}
		}
		/// <summary>
		/// Returns true only when the entry is actually removed. After two adds, the first call
		/// drops the count to 1 and returns false; the second drops it to 0 and removes the entry.
		/// A name with no counter entry reads as 0, because Convert.ToInt32 of null gives 0, so it
		/// is removed at once if registered.
		/// </summary>
		public bool removeUsedMediaFile( string uniqueName )
		{//decrease the counter and if counter = 0, remove the entry
			if ( mediaFileCounter.Contains(uniqueName) ) mediaFileCounter[uniqueName] = Convert.ToInt32(mediaFileCounter[uniqueName])-1;
			if ( Convert.ToInt32(mediaFileCounter[uniqueName])>0 ) return false;
			else if ( usedMediaFileTable.Contains(uniqueName) )
			{
				usedMediaFileTable.Remove( uniqueName );
				return true;
			}
			else return false;
		}
		/// <summary>
		/// Uses the same lookup as AddUsedMediaFile but keeps no count, so a repeated path just
		/// returns the existing name.
		/// </summary>
		public string AddUsedXRay( string _fullpath )
		{
			bool bFound = false;
			string retName = string.Empty;
			//Check if there is already the same file in the table, if yes we return
			//that name.
			IDictionaryEnumerator en = usedXRayFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				if ( fi.Fullpath.Equals(_fullpath) )
				{
					retName = fi.UniqueName;
					bFound = true;
					break;
				}
			}
			if ( bFound )
			{
				return retName;
			}
			else
			{
				//get new unique name
				string uniqueName = GetUniqueXRayFileName( UsedFileItem.getFileNameNoPath(_fullpath) );
				//add item with new name
				usedXRayFileTable[uniqueName] = new UsedFileItem(_fullpath,uniqueName);
				return uniqueName;
			}
		}
		/// <summary>
		/// Each entry becomes unique name, five spaces, full path, then delim, so the result ends
		/// with delim. An empty table gives an empty string, and the order follows Hashtable
		/// enumeration rather than insertion.
		/// </summary>
		public string GetAllMediaFiles( string delim )
		{
			string strRet = string.Empty;
			IDictionaryEnumerator en = usedMediaFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				strRet = strRet + fi.UniqueName+"     "+fi.Fullpath  + delim;
			}
			return strRet;
		}
		public string GetAllXRayFiles( string delim )
		{
			string strRet = string.Empty;
			IDictionaryEnumerator en = usedXRayFileTable.GetEnumerator();
			while ( en.MoveNext() )
			{
				UsedFileItem fi = (UsedFileItem)en.Value;
				strRet = strRet + fi.UniqueName+"     "+fi.Fullpath + delim;
			}
			return strRet;
		}
		public string GetUniqueXRayFileName( string _filename )
		{
			return GetUniqueFileName( _filename, false );
		}
		public string GetUniqueMediaFileName( string _filename )
		{
			return GetUniqueFileName(_filename, true );
		}
		private string GetUniqueFileName( string _filename, bool media )
		{//creates new unique file name from _filename by adding a running number to it in order to create a unique name
			// i.e heart.jpg (never used before is unique we don't need to change it)
			// but if heart.jpg already used, we create 2_heart.jpg, if these 2 are also already used : 3_heart.jpg etc...
			int i = 2;
			// A ";" would split the name in updateFileLists, so "a;b.jpg" becomes "a_b.jpg". Only
			// the table of the requested kind is checked, so a media file and an X-ray file may
			// share a name.
			string baseName = _filename.Replace(";","_");
			string name1 = baseName;
			bool use;
			bool firstTime = true;
			do
			{
				// The first pass tests the bare name; later passes add a prefix counter that
				// starts at 2.
				if ( firstTime ) firstTime = false;
				else name1 = i++ + "_" + baseName;
				use=false;
				if ( media )
				{
					if ( usedMediaFileTable.ContainsKey(name1) )
					{
						use=true;
					}
				}
				else
				{
					if ( usedXRayFileTable.ContainsKey(name1) )
					{
						use=true;
					}
				}
			} while ( use );
			return name1;
		}
		/// <summary>
		/// Returns an empty string, not null, for an unknown name.
		/// </summary>
		public string GetXrayFilePath( string _name )
		{
			if ( usedXRayFileTable.ContainsKey(_name) ) return ((UsedFileItem)usedXRayFileTable[_name]).Fullpath;
			else return string.Empty;
		}
		public string GetMediaFilePath( string _name )
		{
			if ( usedMediaFileTable.ContainsKey(_name) ) return ((UsedFileItem)usedMediaFileTable[_name]).Fullpath;
			else return string.Empty;
		}
		/// <summary>
		/// Registers the name exactly as given, with no uniqueness check and no counter entry.
		/// Returns false only when the name already exists and overwrite is false; with overwrite
		/// the old item is replaced.
		/// </summary>
		public bool SetMediaFilePath( string _name, string _path, bool overwrite )
		{
			if ( !usedMediaFileTable.ContainsKey(_name) )
			{
				usedMediaFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
			else
			{
				if ( !overwrite ) return false;
				usedMediaFileTable.Remove(_name);
				usedMediaFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
		}
		public bool SetXRayFilePath( string _name, string _path, bool overwrite )
		{
			if ( !usedXRayFileTable.ContainsKey(_name) )
			{
				usedXRayFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
			else
			{
				if ( !overwrite ) return false;
				usedXRayFileTable.Remove(_name);
				usedXRayFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
		}
	}
}
