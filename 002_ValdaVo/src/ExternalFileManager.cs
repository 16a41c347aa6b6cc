/*
 * Keeps registries of the external media and X-ray files a scenario uses, each mapping a unique
 * short name to a UsedFileItem that holds the full path. A lazily created single instance is
 * shared through get(). AddUsedMediaFile/AddUsedXRay give each full path one short name, and
 * removeUsedMediaFile drops media entries only once their reference count reaches zero.
 * updateFileLists discards any entry that no FrameIconComponent in ScenEdit's panel2 still names
 * in its ';'-separated lists.
 */
using System;
using System.Collections;
using GraphicControls;

namespace ValdaVo
{

	public class ExternalFileManager
	{
		Hashtable usedMediaFileTable;
		Hashtable usedXRayFileTable;
		static ExternalFileManager instance;

		/// <summary>
		/// Reference counts for media entries only, keyed by unique name; X-ray entries are not
		/// counted.
		/// </summary>
		Hashtable mediaFileCounter;

		public Hashtable UsedXRayFileTable {
			get {return usedXRayFileTable;}
		}
		public Hashtable UsedMediaFileTable {
			get {return usedMediaFileTable;}
		}
		
		private ExternalFileManager()
		{
			usedMediaFileTable = new Hashtable();
			usedXRayFileTable = new Hashtable();
			mediaFileCounter = new Hashtable();
		}

		public static ExternalFileManager get(){
			if(instance == null)
				instance = new ExternalFileManager();
			return instance;
		}
		public void reset(){
			usedMediaFileTable.Clear();
			usedXRayFileTable.Clear();
			mediaFileCounter.Clear();
		}
		public void updateFileLists(){
			Hashtable tmpTable = new Hashtable();
			
			IDictionaryEnumerator enumerator = usedMediaFileTable.GetEnumerator();
			while(enumerator.MoveNext())
				((UsedFileItem)enumerator.Value).resetMark();
			
			enumerator = usedXRayFileTable.GetEnumerator();
			while(enumerator.MoveNext())
				((UsedFileItem)enumerator.Value).resetMark();
			
			// Mark phase: each frame icon reports the unique names it uses as ';'-separated
			// strings, and names not in a table are ignored.
			foreach(FrameIconComponent fic in ScenEdit.Get().panel2.Controls){
				string mediaFiles = fic.getUsedMediaFiles();
				string xrayFiles = fic.getUsedXRays();
				if(mediaFiles == null)
					mediaFiles = "";
				if(xrayFiles == null)
					xrayFiles = "";
				SupportClass.Tokenizer mediaTokenizer = new SupportClass.Tokenizer(mediaFiles,";");
				SupportClass.Tokenizer xrayTokenizer = new SupportClass.Tokenizer(xrayFiles,";");
				while(mediaTokenizer.HasMoreTokens()){
					string usedmedia = mediaTokenizer.NextToken();
					if(usedMediaFileTable.ContainsKey(usedmedia))
						((UsedFileItem)usedMediaFileTable[usedmedia]).setMark();
				}
				while(xrayTokenizer.HasMoreTokens()){
					string usedxray = xrayTokenizer.NextToken();
					if(usedXRayFileTable.ContainsKey(usedxray))
						((UsedFileItem)usedXRayFileTable[usedxray]).setMark();
				}
			}
			// The unmarked entries are dropped by copying marked ones to tmpTable and rebuilding,
			// because removing from a Hashtable while enumerating it throws
			// InvalidOperationException. Marks are cleared along the way so the next call starts
			// clean.
			enumerator = usedMediaFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem tmpItem = (UsedFileItem)enumerator.Value;
				if(tmpItem.hasMark())
					tmpTable.Add(tmpItem.UniqueName,tmpItem);
				tmpItem.resetMark();
			}
			usedMediaFileTable.Clear();
			enumerator = tmpTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem tmpItem = (UsedFileItem)enumerator.Value;
				usedMediaFileTable.Add(tmpItem.UniqueName,tmpItem);
			}
			tmpTable.Clear();
			
			enumerator = usedXRayFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem tmpItem = (UsedFileItem)enumerator.Value;
				if(tmpItem.hasMark())
					tmpTable.Add(tmpItem.UniqueName,tmpItem);
				tmpItem.resetMark();
			}
			usedXRayFileTable.Clear();
			enumerator = tmpTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem tmpItem = (UsedFileItem)enumerator.Value;
				usedXRayFileTable.Add(tmpItem.UniqueName,tmpItem);
			}			
		}

		/// <summary>
		/// Looks up an existing entry by exact full path with a linear scan. A repeat path returns
		/// the same unique name and raises its count, so a path added twice needs two
		/// removeUsedMediaFile calls before it disappears.
		/// </summary>
		public string AddUsedMediaFile(string _fullpath){
			bool found = false;
			string key = string.Empty;
			IDictionaryEnumerator enumerator = usedMediaFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem item = (UsedFileItem)enumerator.Value;
				if(item.Fullpath.Equals(_fullpath)){
					key = item.UniqueName;
					found = true;
					break;
				}
			}
			if(found){
				if(mediaFileCounter.Contains(key))
					mediaFileCounter[key] = Convert.ToInt32(mediaFileCounter[key])+1;
				return key;
			}
			// The new entry's key is its file name without the path, made unique against the media
			// table.
			string uniqueName = GetUniqueMediaFileName(UsedFileItem.getFileNameNoPath(_fullpath));
			usedMediaFileTable[uniqueName] = new UsedFileItem(_fullpath,uniqueName);
			mediaFileCounter[uniqueName] = 1;
			return uniqueName;
		}

		/// <summary>
		/// Returns true only when the entry is actually removed. Example: count 2 becomes 1 and
		/// returns false; the next call makes it 0 and removes it. A name with no counter gives
		/// Convert.ToInt32(null) = 0, so it is removed at once.
		/// </summary>
		public bool removeUsedMediaFile(string uniqueName){
			if(mediaFileCounter.Contains(uniqueName)){
				mediaFileCounter[uniqueName] = Convert.ToInt32(mediaFileCounter[uniqueName])-1;
			}
			if(Convert.ToInt32(mediaFileCounter[uniqueName])>0)
				return false;

			if(usedMediaFileTable.Contains(uniqueName)){
				usedMediaFileTable.Remove(uniqueName);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same path lookup as for media, but without counting.
		/// </summary>
		public string AddUsedXRay(string _fullpath){
			bool found = false;
			string key = string.Empty;
			IDictionaryEnumerator enumerator = usedXRayFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem item = (UsedFileItem)enumerator.Value;
				if(item.Fullpath.Equals(_fullpath)){
					key = item.UniqueName;
					found = true;
					break;
				}
			}
			if(found)
				return key;
			string uniqueName = GetUniqueXRayFileName(UsedFileItem.getFileNameNoPath(_fullpath));
			usedXRayFileTable[uniqueName] = new UsedFileItem(_fullpath,uniqueName);
			return uniqueName;
		}
		
		/// <summary>
		/// Each entry becomes "name", five spaces, full path, then delim, so the result ends with
		/// delim, or is empty when the table is empty. Order follows Hashtable enumeration and is
		/// not fixed.
		/// </summary>
		public string GetAllMediaFiles(string delim){
			string result = string.Empty;
			IDictionaryEnumerator enumerator = usedMediaFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem item = (UsedFileItem)enumerator.Value;
				result += item.UniqueName+"     "+item.Fullpath+delim;
			}
			return result;
		}
		public string GetAllXRayFiles(string delim){
			string result = string.Empty;
			IDictionaryEnumerator enumerator = usedXRayFileTable.GetEnumerator();
			while(enumerator.MoveNext()){
				UsedFileItem item = (UsedFileItem)enumerator.Value;
				result += item.UniqueName+"     "+item.Fullpath+delim;
			}
			return result;
		}
		public string GetUniqueXRayFileName(string _filename){
			return GetUniqueFileName(_filename,false);
		}
		public string GetUniqueMediaFileName(string _filename){
			return GetUniqueFileName(_filename,true);
		}
		/// <summary>
		/// ';' becomes '_' because ';' separates names in the lists read by updateFileLists.
		/// Example: "a;b.jpg" is tried as "a_b.jpg", then "2_a_b.jpg", "3_a_b.jpg" until unused.
		/// </summary>
		private string GetUniqueFileName(string _filename,bool media){
			int counter = 2;
			string result = _filename.Replace(";","_");
			bool found;
			bool firstRun = true;
			do{
				if(firstRun){	//use unchanged filename in the first run
					firstRun = false;
				}else{
					result = (counter++)+"_"+_filename.Replace(";","_");
				}
				found = false;
				if(media && usedMediaFileTable.ContainsKey(result))
					found = true;
				else if(!media && usedXRayFileTable.ContainsKey(result))
					found = true;
			}while(found);
			return result;
		}

		/// <summary>
		/// Returns an empty string for an unknown name.
		/// </summary>
		public string GetXrayFilePath(string _name){
			if(usedXRayFileTable.ContainsKey(_name))
				return ((UsedFileItem)usedXRayFileTable[_name]).Fullpath;
			return string.Empty;
		}
		public string GetMediaFilePath(string _name){
			if(usedMediaFileTable.ContainsKey(_name))
				return ((ValdaVo.UsedFileItem)usedMediaFileTable[_name]).Fullpath;
			return string.Empty;
		}
		/// <summary>
		/// Adds an entry under the given name without a reference count. An existing name is
		/// replaced only when overwrite is true; otherwise it is left alone and false is returned.
		/// </summary>
		public bool SetMediaFilePath(string _name, string _path,bool overwrite){
			if(!usedMediaFileTable.ContainsKey(_name)){ // add
				usedMediaFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
			if(!overwrite){
				return false;
			}
			usedMediaFileTable.Remove(_name);
			usedMediaFileTable.Add(_name,new UsedFileItem(_path,_name));
			return true;
		}
		
		public bool SetXRayFilePath(string _name, string _path, bool overwrite){
			if(!usedXRayFileTable.ContainsKey(_name)){ // add
				usedXRayFileTable.Add(_name,new UsedFileItem(_path,_name));
				return true;
			}
			if(!overwrite){
				return false;
			}
			usedXRayFileTable.Remove(_name);
			usedXRayFileTable.Add(_name,new UsedFileItem(_path,_name));
			return true;
		}
		
	}
}
