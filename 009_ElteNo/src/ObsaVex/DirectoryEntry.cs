/*
 * Builds one node of a folder and file tree. Each entry holds a full path and a display name,
 * which ToString returns. It also holds a child list that is non-null only for folders, and
 * isFolder tests exactly that. GetNiceName derives a display name from a file name and drops a
 * trailing GUID segment.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ObsaVex
{
    public class DirectoryEntry
    {
        public string path;
        public string niceName;
        public List<DirectoryEntry> next;
        public bool isSimStore;
        public bool isFolder
        {
            get
            {
                return( next != null );
            }
        }

        public DirectoryEntry( string sPath )
            : base()
        {
            path = sPath;
            // The display name is the file name without its directory or last extension:
            // "C:\cases\Heart.scx" becomes "Heart".
            niceName = Path.GetFileNameWithoutExtension( path );
            next = null;
        }

        public DirectoryEntry( string sPath, string sNiceName )
            : base()
        {
            path = sPath;
            niceName = sNiceName;
            next = null;
        }

        public DirectoryEntry( string sPath, string sNiceName, bool isSimStore )
            : base()
        {
            path = sPath;
            niceName = sNiceName;
            next = null;
            this.isSimStore = isSimStore;
        }

        public override string ToString()
        {
            return niceName;
        }

        public static string GetNiceName( string filename )
        {
            string nicename = Path.GetFileNameWithoutExtension( filename );

            try
            {
                // The text after the last dot is parsed as a GUID; if it parses, that segment is
                // stripped as well, so "case.<guid>.scx" becomes "case". If parsing throws, the
                // dot stays, so "heart.v2.scx" gives "heart.v2".
                Guid guid = new Guid( nicename.Substring( nicename.LastIndexOf('.')+1 ) );
                nicename = Path.GetFileNameWithoutExtension( nicename );
            }
            catch( Exception )
            {
            }

            return nicename;
        }
    }
}
