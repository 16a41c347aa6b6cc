/*
 * Copies a directory tree from a source folder to a destination folder. CopyFolders logs a trace
 * line and, when asked, copies the current folder's files through CopyFiles. It then creates each
 * subfolder under the destination and recurses into it. The shorter overloads pass no stop list,
 * no extension filter, and file copying switched on. Files that already exist at the destination
 * are skipped, so running a copy again only adds the missing ones.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ObsaVex
{
    class DirectoryCopy
    {
        public static void CopyFolders( string source, string destination  )
        {
            CopyFolders( source, destination, null, null, true );
        }

        public static void CopyFolders( string source, string destination, List<string> stopRecurseInto ) 
        {
            CopyFolders( source, destination, stopRecurseInto, null, true );
        }
        /// <summary>
        /// The stop-list test runs after the file copy, so a listed folder still gets its own files
        /// copied and only its subfolders are left out. The match is exact on the source path
        /// string. When copyFiles is true, the top-level destination must already exist, because
        /// only subfolders are created here.
        /// </summary>
        public static void CopyFolders( string source, string destination, List<string> stopRecurseInto, string ext, bool copyFiles )
        {    
            NetDataLib.ClientWarningManager.get().reportTrace( "Copying " + source + " to " + destination );

            DirectoryInfo dir = new DirectoryInfo(source);

            if( copyFiles )
            {
                CopyFiles( source, destination, ext );
            }

            // I dont want to copy folders with exercises in them...
            if( stopRecurseInto != null && stopRecurseInto.Contains( source ))
            {
                return;
            }
            foreach (DirectoryInfo subdir in dir.GetDirectories())
            {                
                string destinationFolder = Path.Combine(destination, subdir.Name);
                Directory.CreateDirectory(destinationFolder);
                CopyFolders( subdir.FullName, destinationFolder, stopRecurseInto, ext, copyFiles );
            }
        }

        public static void CopyFiles( string source, string destination )
        {
            CopyFiles( source, destination, null );
        }

        public static void CopyFiles( string source, string destination, string ext )
        {
            DirectoryInfo dir = new DirectoryInfo(source);
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                // Matching ignores case and compares against FileInfo.Extension, which includes
                // the dot, so ext must carry the dot. For example, ".scx" keeps "Case.SCX".
                if( ext != null && file.Extension.ToUpper() != ext.ToUpper() )
                {
                    continue;
                }

                string filePath = file.FullName;
                string copyFilePath = Path.Combine(destination, file.Name);

                if( !System.IO.File.Exists( copyFilePath ) )
                {
                    System.IO.File.Copy(filePath, copyFilePath);
                }
            }
        }
    }
}
