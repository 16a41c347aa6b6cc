/*
 * Resolves the folders and paths the client uses. These include per-user locations under the SimSW
 * folder of the user's Personal folder, shipped defaults found by probing install and
 * development-build locations, temporary work folders, and server-relative paths. One lazily
 * created instance is reached through get(). It keeps no path state, so every getter recomputes
 * its result from the environment, the startup path and the file system. Most default getters hand
 * a folder name to findDirectory, the central probe. The class also uploads files into the
 * server's temporary folder and builds the tree of scenario files used for case selection.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ObsaVex
{
	public class FolderManager
	{
		/// <summary>
		/// PATH is computed once, when the statics initialize, from the Personal folder joined with
		/// forward slashes; FILENAME repeats its final part.
		/// </summary>
		public struct Comments
		{
			// Define base folder name
			public const string FOLDER = "SimSW/profiles";
                        public static string BASEPATH = Environment.GetFolderPath( Environment.SpecialFolder.Personal );

			// Define complete pathname
                        public static string PATH = BASEPATH + @"/" + FOLDER + @"/logged_comments.xml";

			// define filename
			public const string FILENAME = "logged_comments.xml";
		}
		/// <summary>
		/// Created on the first get() call and reused for every later call.
		/// </summary>
		private static FolderManager mInstance = null;
                /// <summary>
                /// A relative path, "userdata_common" plus "vocal_sounds", that
                /// getServerVocalSoundDirectory returns as is.
                /// </summary>
                static string VOCAL_SOUNDS_DIRECTORY = Path.Combine(USERDATA_COMMON_DIRECTORY, "vocal_sounds" );
    
		/// <summary>
		/// Separators that concatPath trims and extractFileName splits on; the colon lets a drive
		/// prefix such as "C:" count as a boundary.
		/// </summary>
		private const char BACKSLASH_CHAR = '\\';
		private const char SLASH_CHAR = '/';
		private const char COLON_CHAR = ':';
		
		private const string MANIKIN_SHARE_NAME = "ZalrevelManikinData$";

		private const string PROGRESS_DIRECTORY = "progress";
		private const string TMPSERVER_DIRECTORY = "tempServerData";
		
		private const string USERDATA_DIRECTORY = "userdata";
		private const string SIMSW_FOLDER_NAME = "SimSW";
		private const string RESTARTED_FOLDER = "restarted";
		private const string MONITOR_APP_FOLDER = "PatientMonitorApplication";
		private const string TMPWORK_DIRECTORY = "tempWorkData";
		/// <summary>
		/// Folder names that getServerAppDirectory swaps between and that getDevelopmentBuildPath
		/// searches for among the ancestors of the startup path.
		/// </summary>
		private const string CLIENT_BUILD_DIRECTORY = "SimSW_ClientBuild";
		private const string SERVER_BUILD_DIRECTORY = "SimSW_Build";
		private const string USERDATA_COMMON_DIRECTORY = "userdata_common";
                private const string WINDOW_LAYOUTS_DIRECTORY = "Window layouts";
    
		public static string profilesExt = ".ricfg";
		/// <summary>
		/// This one is a search pattern that includes the wildcard, whereas profilesExt is a bare
		/// extension.
		/// </summary>
		public static string savedSessionExt = "*.sss";
		/// <summary>
		/// Subfolder and file names placed under the userdata and default handler folders by the
		/// getters below.
		/// </summary>
		private static string mValdaVoScenarios = "scenarios";
		private static string mValdaVoHandlers = "handlers";
		private static string mValdaVoTrends = "trends";
		private static string mValdaVoPerfusionStopHandlerClassic =
			"PerfusionStopHandlerClassic.hnx";
		private static string mValdaVoPerfusionStopHandler3G =
			"PerfusionStopHandler3G.hnx";
    
		/// <summary>
		/// Private so that instances come only from get().
		/// </summary>
		private FolderManager()
            {
            }

		// Retrieve the object
		public static FolderManager get() 
		{
			if( mInstance == null )
			{
				mInstance = new FolderManager();
			}
			return mInstance;
		}

		public string getCanonicalPath( string path )
		{
			// Returns the input unchanged; SendFileToServer still routes its path through here.
			return( path );
		}

		public string concatPath( string path1, string path2 )
		{
			// Removes at most one separator from the end of path1 and one from the start of path2,
			// then joins them with a backslash. For example, "progress\tempServerData" and
			// "/a.scx" give "progress\tempServerData\a.scx", but "a//" plus "b" gives "a/\b".
			string backslash = BACKSLASH_CHAR.ToString();
			string slash = SLASH_CHAR.ToString();
			if( path1.EndsWith( backslash ) || path1.EndsWith( slash ) )
			{
				path1 = path1.Substring( 0, path1.Length - 1 );
			}
			if( path2.StartsWith( backslash ) || path2.StartsWith( slash ) )
			{
				path2 = path2.Substring( 1, path2.Length - 1 );
			}
			return( path1 + BACKSLASH_CHAR + path2 );
		}

		public string extractFileName( string path )
		{
			char[]	valid_separators =
				{ BACKSLASH_CHAR, SLASH_CHAR, COLON_CHAR };
			// If no separator is present, LastIndexOfAny returns -1 and the +1 makes the whole
			// string the name; "C:file.txt" gives "file.txt".
			return( path.Substring( path.LastIndexOfAny( valid_separators )
				+ 1 ) );
		}

		/// <summary>
		/// Uploads to the server's temporary folder under the same file name and blocks until the
		/// upload ends. It returns the server-relative path, for example
		/// "progress\tempServerData\a.scx" for "C:\cases\a.scx", or an empty string if the upload
		/// fails.
		/// </summary>
		public string SendFileToServer( string path )
		{
			string local_file = getCanonicalPath( path );
			string remoteFile = concatPath( getTmpServerFolder(),
				extractFileName( local_file ) );
			NetClientLib.NetClientManager netClient =
				NetClientLib.NetClientManager.sGet();
			if( !netClient.uploadFileAndWait( local_file , remoteFile ) )
			{
				return( "" );
			}
			return( remoteFile );
		}

		/// <summary>
		/// The same folder that makePathRelative uses for .sss files.
		/// </summary>
		public string getServerRelativeRestartedFolder()
		{
			return( Path.Combine( PROGRESS_DIRECTORY, RESTARTED_FOLDER ) );
		}
		
		/// <summary>
		/// Rules are tried in this order: extension, then the local user folder prefix, then the
		/// parent of the found patients folder, then a userdata fallback. Extension tests are
		/// case-sensitive, so "case.SCX" skips the first branch. "X:\any\case.scx" gives
		/// "userdata\scenarios\case.scx".
		/// </summary>
		public string makePathRelative( string path )
		{
			if( Path.GetExtension(path) == ".scx" 
					|| Path.GetExtension(path) == ".escx" 
                    || Path.GetExtension(path) == ".zip"
                    )
			{
				return Path.Combine( Path.Combine( USERDATA_DIRECTORY, 
					mValdaVoScenarios ), 
					Path.GetFileName( path) );
			}	
            else if( Path.GetExtension(path) == ".sss" )
			{
				return Path.Combine( Path.Combine( PROGRESS_DIRECTORY, RESTARTED_FOLDER ), 
					Path.GetFileName( path ));
			}


			// The trailing separator is included so that the stripped result has no leading
			// separator: "<Personal>\SimSW\patients\p1" becomes "patients\p1".
			string localBinaryRoot = getLocalUserDirectory() +
				Path.DirectorySeparatorChar;


			if ( path.StartsWith( localBinaryRoot ) )
			{
				return path.Replace( localBinaryRoot, "" );
			}

			// Removing "patients" from a found folder such as "D:\App\ri\patients" leaves
			// "D:\App\ri\", so a matching path keeps its "patients\..." part.
			localBinaryRoot = findDirectory( "patients" ).Replace( "patients",  "" );
			// findDirectory can return an empty string, and an empty root would match every path
			// while String.Replace rejects an empty search string.
			if( localBinaryRoot.Length > 0 && path.StartsWith( localBinaryRoot ) )
			{
				return path.Replace( localBinaryRoot, "" );
			}

			return( Path.Combine( USERDATA_DIRECTORY, Path.GetFileName( path )) );
		}

		/// <summary>
		/// Throws while not connected, because the client then reports no address. "localhost" is
		/// replaced with this machine's DNS host name.
		/// </summary>
		public string getServerAddress()
		{
			NetClientLib.NetClientManager mClient =
				NetClientLib.NetClientManager.sGet();
			string remoteServer = mClient.getServerAddress();
			if( remoteServer == null )
			{
				throw new Exception(
								"Must be connected for serverAddress to be valid!" );
			}
			if( remoteServer.Equals( "localhost" ) )
			{
				remoteServer = Dns.GetHostName();
			}
			return( remoteServer );
		}

		public string getTmpServerFolder()
		{
			// A server-relative folder, "progress\tempServerData", built with a backslash
			// regardless of platform.
			return( PROGRESS_DIRECTORY + BACKSLASH_CHAR
				+ TMPSERVER_DIRECTORY );
		}

		public string getServerVocalSoundDirectory()
		{
			return( VOCAL_SOUNDS_DIRECTORY );
		}

		public string getLocalUserDirectory() 
		{
                        // "<Personal>\SimSW" is the root that every per-user getter extends.
                        return Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + 
				Path.DirectorySeparatorChar + SIMSW_FOLDER_NAME; 
		}

		public string getLocalUserHandlerDirectory() 
        {
			string directory = Path.Combine( getLocalUserdataDirectory(), 
				mValdaVoHandlers );

			return( directory );
        }

		public string getDefaultHandlerDirectory()
		{
			// The shipped default is "<found userdata>\default\handlers"; if findDirectory returns
			// an empty string, this becomes a path rooted at "\default".
			return( findDirectory( USERDATA_DIRECTORY ) +
                Path.DirectorySeparatorChar + "default" +
					Path.DirectorySeparatorChar + mValdaVoHandlers );
		}

		/// <summary>
		/// Both perfusion-stop getters name a file inside the default handler folder; whether the
		/// file exists is not checked.
		/// </summary>
		public string getDefaultPerfusionStopHandlerClassicPath()
		{
			string directory = Path.Combine( getDefaultHandlerDirectory(),
				mValdaVoPerfusionStopHandlerClassic );

			return( directory );
		}

		public string getDefaultPerfusionStopHandler3GPath()
		{
			string directory = Path.Combine( getDefaultHandlerDirectory(),
				mValdaVoPerfusionStopHandler3G );

			return( directory );
		}

		public string getLocalUserTrendDirectory()
		{ 
			string directory = Path.Combine( getLocalUserdataDirectory(), 
				mValdaVoTrends );

			return( directory );
		}

		public string getDefaultTrendDirectory()
		{
			return( findDirectory( USERDATA_DIRECTORY ) +
                Path.DirectorySeparatorChar + "default" +
					Path.DirectorySeparatorChar + mValdaVoTrends );
		}

		/// <summary>
		/// This is the per-user userdata folder, whereas getLocalOldUserdataDirectory probes
		/// install and build locations for one.
		/// </summary>
		public string getLocalUserdataDirectory()
        {
			string directory = Path.Combine( getLocalUserDirectory(), USERDATA_DIRECTORY );

			return( directory );
 		}

		public string getLocalOldUserdataDirectory()
		{
			string directory = findDirectory(USERDATA_DIRECTORY);

			return( directory );
		}

		public string getLocalScenarioDirectory()
        {
			string directory = Path.Combine( getLocalUserdataDirectory(), 
				mValdaVoScenarios );

			return( directory );
        }

		public string getLocalSavedSessionFolder()
		{
			return getLocalUserDirectory() + 
				Path.DirectorySeparatorChar.ToString() +
				"My Saved Session";
		}

		public string getProfileEditorDirectory()
		{
			return( findDirectory( "ProfileEditor" ) );
		}

		/// <summary>
		/// Reads the Path value of a local-machine registry key opened read-only. A missing key, a
		/// missing value (null.ToString() throws), or any other exception falls back to probing for
		/// a LicenseManager folder.
		/// </summary>
		public string getLicenseManagerDirectory()
		{
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Zalrevel Medical\Zalrevel License Manager", false);
				
				if (key != null)
				{
					return key.GetValue("Path").ToString();
				}
				
			}
			catch (Exception)
			{
			}
			
			return( findDirectory( "LicenseManager") );

		}

		/// <summary>
		/// sUser is ignored; every user gets the same scenario folder.
		/// </summary>
		public string getLocalScenarioDirectoryForUser( string sUser ) 
		{
                        return( getLocalScenarioDirectory() );
 		}

		/// <summary>
		/// The "old" getters probe install locations, while their counterparts point under the
		/// per-user SimSW folder.
		/// </summary>
		public string getLocalOldProfileDirectory()
		{
			string directory = findDirectory("profiles");

			return( directory );
		}

		public string getLocalProfileDirectory() 
		{
			return getLocalUserDirectory() +
				Path.DirectorySeparatorChar.ToString() +
				"profiles";
 		}

		public string getUserVocalSoundDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() +
				 USERDATA_COMMON_DIRECTORY +
				 Path.DirectorySeparatorChar.ToString() +
				 "vocal_sounds" );
		}

		public string getDefaultVocalSoundDirectory()
		{
			String directory = findDirectory( "AuxiliaryTools" ).Replace( "AuxiliaryTools", "ri" + Path.DirectorySeparatorChar.ToString() + USERDATA_COMMON_DIRECTORY );
			if (!Directory.Exists(directory))
			{
				directory = findDirectory( "AuxiliaryTools" ).Replace( "AuxiliaryTools", USERDATA_COMMON_DIRECTORY );
			}
			return directory + Path.DirectorySeparatorChar.ToString() + "vocal_sounds" +
				Path.DirectorySeparatorChar.ToString();
		}

		public string getUserMediaBaseDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() +
				 USERDATA_COMMON_DIRECTORY );
		}


		public string getUserXRayDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() +
				 USERDATA_COMMON_DIRECTORY +
				 Path.DirectorySeparatorChar.ToString() +
				 "X-Ray" );
		}

		public string getUserMediaDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() +
				 USERDATA_COMMON_DIRECTORY +
				 Path.DirectorySeparatorChar.ToString() +
				 "Media" );
		}

		public string getUserLabsDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() +
				 USERDATA_COMMON_DIRECTORY +
				 Path.DirectorySeparatorChar.ToString() +
				 "Labs" );
		}

		public string getDefaultMediaBaseDirectory()
		{
			return findDirectory( USERDATA_COMMON_DIRECTORY );
		}

		public string getDefaultXRayDirectory()
		{
			return  findDirectory( USERDATA_COMMON_DIRECTORY ) 
				+ Path.DirectorySeparatorChar.ToString() + "X-Ray";
		}

		public string getDefaultMediaDirectory()
		{
			return  findDirectory( USERDATA_COMMON_DIRECTORY ) 
				+ Path.DirectorySeparatorChar.ToString() + "Media";
		}

		public string getDefaultLabsDirectory()
		{
			return  findDirectory( USERDATA_COMMON_DIRECTORY ) 
				+ Path.DirectorySeparatorChar.ToString() + "Labs";
		}

                public string getUserWindowLayoutsDirectory()
                {
                        return( getLocalUserDirectory() +
                        Path.DirectorySeparatorChar.ToString() +
                                 WINDOW_LAYOUTS_DIRECTORY );
                }

                public string getDefaultWindowLayoutsDirectory()
                {
                        return( findDirectory( WINDOW_LAYOUTS_DIRECTORY ) );
                }

		public string getActionEditDirectory()
		{
			return( findDirectory( "CommonLearnerEventsEditor" ) );
		}

		public string getDefaultPatientsDirectory()
		{
			// Uses the same sibling swap as the default vocal sounds: it prefers "ri\patients"
			// beside AuxiliaryTools and falls back to "patients" without checking that it exists.
			String directory = 
				findDirectory( "AuxiliaryTools" ).Replace( "AuxiliaryTools", "ri" + Path.DirectorySeparatorChar.ToString() + "patients" );
			if( Directory.Exists( directory ) )
			{
				return directory;
			}

			return findDirectory( "AuxiliaryTools" ).Replace("AuxiliaryTools", "patients");
		}

		public string getUserPatientsDirectory() 
		{ 
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() + "patients");
 		}

		public string getAbsolutePath( string path )
		{
			// Relative paths are resolved against the application path, which is the startup
			// folder with any trailing debug, release or profile folder removed.
			if( Path.IsPathRooted( path ) )
                        {
                        	return( path );
                        }
                        return( getApplicationPath() +
				Path.DirectorySeparatorChar + path );
		}

		public string getVoiceApplicationDirectory()
		{ 
			return( findDirectory( "VoiceConferenceApplication" ) );
		}

		public string getServerAppDirectory()
		{
			// Tries candidate layouts in turn, and the last check turns any candidate that does
			// not exist into an empty string.
			string serverDir = Path.GetDirectoryName(Application.ExecutablePath);
			if (serverDir != "")
			{
				// First choice is a ServerApplication folder next to the executable's folder,
				// using its ri subfolder.
				string newServerDir = Path.Combine(Path.GetDirectoryName(serverDir), "ServerApplication");
				if (Directory.Exists(newServerDir))
				{
					serverDir = Path.Combine(newServerDir, "ri");
				}
				else if (serverDir.Contains(CLIENT_BUILD_DIRECTORY))
				{
					// Inside a client build tree, the path is cut at the build folder and the
					// server build folder's ri is used: "D:\dev\SimSW_ClientBuild\bin" becomes
					// "D:\dev\SimSW_Build\ri".
					serverDir = serverDir.Substring(0, serverDir.IndexOf(CLIENT_BUILD_DIRECTORY));
					serverDir = serverDir + SERVER_BUILD_DIRECTORY;
					serverDir = Path.Combine(serverDir, "ri");
				}
				else if (serverDir.Contains("debug"))
				{
					// The client build directory and module_ri may lie in the same directory
					serverDir = serverDir.Substring(0, serverDir.Contains("module_ri") ? serverDir.IndexOf("module_ri") : serverDir.Length);
					// For "D:\w\module_ri\x\debug", cutting at module_ri gives "D:\w\", so the
					// candidate becomes "D:\w\module_ri\ri\debug". The "debug" test is
					// case-sensitive.
					newServerDir = serverDir + "module_ri";
					newServerDir = Path.Combine(Path.Combine(newServerDir, "ri"), "debug");
					if (Directory.Exists(newServerDir))
					{
						serverDir = newServerDir;
					}
					else
					{
						serverDir = serverDir + SERVER_BUILD_DIRECTORY;
						serverDir = Path.Combine(serverDir, "ri");
					}
				}
			}
			if (!Directory.Exists(serverDir))
			{
				serverDir = "";
			}
			return( serverDir );
		}

		/** Relative paths are relative to:
			- the temp dir
			- "install path" ( application running directory )
			- "application path"
		*/
		private string findDirectory( string dir )
		{
			// First check the temp directory
			string path;
			// The temp probe uses a fixed rooted path, which getAbsolutePath returns unchanged.
			string tmpDir = "C:\\Temp";
			if( tmpDir != null && tmpDir.Length > 0 )
			{
				tmpDir = getAbsolutePath( tmpDir.Replace('/', Path.DirectorySeparatorChar) );
				path = tmpDir + Path.DirectorySeparatorChar + dir;
				if( Directory.Exists( path ) )
				{
					return( path );
				}
			}
	
			// Then check install path
			string installDir = getInstallPath();
		    	path = installDir + Path.DirectorySeparatorChar + dir;
			if( Directory.Exists( path ) )
			{
				return( path );
			}
	
			// Test AuxiliaryTools under installdir
			path = installDir +
							Path.DirectorySeparatorChar + "AuxiliaryTools" +
							Path.DirectorySeparatorChar + dir;
			if( Directory.Exists( path ) )
			{
				return( path );
			}

			// Test "ri" under installdir
			path = installDir +
							Path.DirectorySeparatorChar + "ri" +
							Path.DirectorySeparatorChar + dir;
			if( Directory.Exists( path ) )
			{
				return( path );
			}
	
			// Test directory in the parent dir to the installdir
			try
			{
				// GetParent throws on an empty install path and returns null at a drive root,
				// which makes ToString throw. Either exception is reported, and probing then
				// continues with the application path.
				string parentDir = Directory.GetParent( installDir ).ToString();
				path = parentDir +
								Path.DirectorySeparatorChar + "ri" +
								Path.DirectorySeparatorChar + dir;
				if( Directory.Exists( path ) )
				{
					return( path );
				}
		
				path = parentDir +
								Path.DirectorySeparatorChar + "AuxiliaryTools" +
								Path.DirectorySeparatorChar + dir;
				if( Directory.Exists( path ) )
				{
					return( path );
				}
		
				path = parentDir +
								Path.DirectorySeparatorChar + dir;
				if( Directory.Exists( path ) )
				{
					return( path );
				}
			}
			catch( Exception _e )
			{
				NetDataLib.ClientWarningManager.get().reportException( _e );
			}

			// Then check the applicationDirectory
			string applicationDir = getApplicationPath();
			path = applicationDir + Path.DirectorySeparatorChar + dir;
			if( Directory.Exists( path ) )
			{
				return( path );
			}

			// Test AuxiliaryTools under the development build path.
			path = getDevelopmentBuildPath() + Path.DirectorySeparatorChar + "AuxiliaryTools" + Path.DirectorySeparatorChar + dir;

			if( Directory.Exists( path ) ) 
			{
				return( path );
			} 

			// Test to see if we need to include the folder at the end of path.
			path = getDevelopmentBuildPath() + Path.DirectorySeparatorChar + dir;

			if( Directory.Exists( path ) ) 
			{
				return( path );
			}

			// Test "ri" under the development build path.
			path = getDevelopmentBuildPath();
			// The last candidate is returned without an existence check: it is either "<build
			// path>\ri\<dir>" or an empty string when no build path was found. Callers must
			// therefore check what they get back.
			if( path.Length > 0 )
			{
				path += Path.DirectorySeparatorChar + "ri" +
							Path.DirectorySeparatorChar + dir;
			}

			return( path );
		}

		private string getInstallPath( )
		{
			// This drops the last folder of the startup path, so "D:\App\bin" gives "D:\App". It
			// returns an empty string when there is no separator.
			string path = Application.StartupPath;
			if( path.LastIndexOf(Path.DirectorySeparatorChar) != -1 )
			{
				path = path.Substring( 0, path.LastIndexOf(Path.DirectorySeparatorChar) );
				return( path );
			}
			return( "" );
		}

		private string getApplicationPath( )
		{
			string path = Application.StartupPath;
			// Suffix tests are case-sensitive, and at most one lowercase suffix is removed:
			// "D:\App\release" gives "D:\App".
			if( path.EndsWith( Path.DirectorySeparatorChar + "debug" ) )
			{
				path = path.Substring( 0, path.Length -
					(Path.DirectorySeparatorChar + "debug").Length );
			}
			else if( path.EndsWith( Path.DirectorySeparatorChar + "release" ) )
			{
				path = path.Substring( 0, path.Length -
					(Path.DirectorySeparatorChar + "release").Length );
			}
			else if( path.EndsWith( Path.DirectorySeparatorChar + "profile" ) )
			{
				path = path.Substring( 0, path.Length -
					(Path.DirectorySeparatorChar + "profile").Length );
			}
			return( path );
		}

		private string getDevelopmentBuildPath( )
		{
			string path = Application.StartupPath;
			// Walks up from the parent of the startup folder, looking for a child named
			// SimSW_ClientBuild at each level. For "D:\dev\app\bin", it checks "D:\dev\app" and
			// then "D:\dev", and returns an empty string once no separator remains.
			while( path.LastIndexOf(Path.DirectorySeparatorChar) != -1 )
			{
				path = path.Substring( 0,
					path.LastIndexOf(Path.DirectorySeparatorChar) );
				if( Directory.Exists( path + Path.DirectorySeparatorChar +
						CLIENT_BUILD_DIRECTORY ) )
				{
					return path + Path.DirectorySeparatorChar +
						CLIENT_BUILD_DIRECTORY;
				}
			}
			return( "" );
		}

		/// <summary>
		/// Returns the top-level entries under sPath, each folder carrying its own subtree.
		/// </summary>
		public List<DirectoryEntry> getCases( string sPath )
		{
			// Create new root
			List<DirectoryEntry> root = new List<DirectoryEntry>( );

			// Populate it with all subfiles and folders
			readNextCase( root, sPath );

			// Return it
			return( root );
		}   

		public void readNextCase( List<DirectoryEntry> entry, string sRoot )
		{
			// At each level, subfolders come first, then .scx files, then .escx files. A folder
			// that denies access contributes whatever was gathered before the denial, with no
			// error raised.
			ArrayList result= new ArrayList();     

			// Put them in order
			try
			{
				result.AddRange( Directory.GetDirectories ( sRoot ) );
				result.AddRange( Directory.GetFiles       ( sRoot, "*.scx"  ) );
				result.AddRange( Directory.GetFiles       ( sRoot, "*.escx"  ) );
			}
			catch( System.UnauthorizedAccessException )
			{
			}

			// Create it
			string[] cFolders = (string[])result.ToArray( typeof(string) );

			// Loop thru all found
			foreach( string path in cFolders )
			{
				// Create a new item
				DirectoryEntry item = new DirectoryEntry( path );
				// Every subfolder gets a child list, even an empty one, so isFolder is true for
				// it.
				entry.Add( item );

				// Populate this item with all subfolders / files
				if( Directory.Exists( path ) )
				{
					item.next = new List<DirectoryEntry>();
					readNextCase( item.next, path );
				}
			}
		}

        public string GetTempDebriefFolder()
        {
            // Appending the process id gives each running instance its own subfolder. Only the
            // "progress" part is created here; the debrief subfolders are not.
            return GetTempFolder() + "\\tempDebriefData\\" + System.Diagnostics.Process.GetCurrentProcess().Id;
        }

		public string GetTempFolder()
		{
			// The folder is "<system temp>\SimSW\progress", created on each call if missing, so
			// callers can write to it straight away.
			string localTempFolder = Path.Combine( 
				Path.Combine( Path.GetTempPath(), SIMSW_FOLDER_NAME), PROGRESS_DIRECTORY );

			if( !Directory.Exists( localTempFolder ) )
				Directory.CreateDirectory( localTempFolder );
			return( localTempFolder );
		}

		/// <summary>
		/// The "tempWorkData" subfolder of the temp folder, also created on demand.
		/// </summary>
		public string GetSafeTempFolder()
		{
			string localTempFolder = GetTempFolder();	

			localTempFolder = Path.Combine( localTempFolder, TMPWORK_DIRECTORY );

			if( !Directory.Exists( localTempFolder ) )
				Directory.CreateDirectory( localTempFolder );

			return( localTempFolder );
		}

		public static string GetStaticDebriefShareFolder()
		{
			return "__ZalrevelDebriefShareFolder__$";
		}

		public string getSummaryFileName()
		{
			return( "summary.xml" );
		}

		/// <summary>
		/// The mode is placed inside the file name: "Exam" gives
		/// "&lt;Personal&gt;\SimSW\caseSelectionExamPreferences.xml".
		/// </summary>
		public string getCaseSelectionFile( string mode )
		{
			return( getLocalUserDirectory() +
			Path.DirectorySeparatorChar.ToString() + "caseSelection" + mode + 
				"Preferences.xml" );
		}

		public string getPatientCaseHandlerEditoFolder()
		{
			return  findDirectory(  "ScenarioHandlerEditor" );
		}

		public string getTrendEditorFolder()
		{
			return findDirectory( "TrendEditor" );
		}

		public string getPatientMonitorAppFolder()
		{
			return findDirectory( MONITOR_APP_FOLDER );
		}

		public string getDefaultScenariosFolder()
		{
			// Built the same way as the default handler and trend folders: "<found
			// userdata>\default\scenarios".
			return( findDirectory( USERDATA_DIRECTORY ) + Path.DirectorySeparatorChar + 
					"default" + Path.DirectorySeparatorChar + 
					mValdaVoScenarios );
		}

		public string getCommonFilesFolder()
		{
			return findDirectory( "Common files" );
		}

		public string getDrugAliasFolder()
		{
			// The drug alias folder sits under the probed "Common files" folder; whether it exists
			// is not checked.
			return getCommonFilesFolder() + Path.DirectorySeparatorChar + 
				"drugaliases";
		}
	}
}
