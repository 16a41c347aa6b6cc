/*
 * Compares files by size or by content and guards against overwriting a user's file.
 * AskForOverwritePermission shows the existing and the new file's size and date in a Yes/No box.
 * On Yes it calls BackupFileBeforeOverwrite before returning true, so the caller overwrites only
 * after the backup attempt. The backup gets the next free number after '_OLD' in the same folder,
 * unless a file with the same size and write time is already there.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace ValdaVo
{
	internal class FileUtil
	{
        /// <summary>
        /// Only compares Length, so two different files of equal size count as equal.
        /// </summary>
        public static bool AreFilesEqualSize(string _filePath1, string _filePath2)
        {
            FileInfo file1 = new FileInfo(_filePath1);
            FileInfo file2 = new FileInfo(_filePath2);

            return (file1.Length == file2.Length);
        }

        /// <summary>
        /// Reads the first file whole, then returns false as soon as the second file's length
        /// differs, before reading it. Equal lengths go on to a byte-by-byte compare.
        /// </summary>
        public static bool AreFilesEqualByteCompare(string _filePath1, string _filePath2)
        {
            //get bytes from file1
            byte[] arr1 = new byte[0];
            using (FileStream reader = new FileStream(_filePath1, System.IO.FileMode.Open, 
                                                      System.IO.FileAccess.Read))
            {
                arr1 = new byte[reader.Length];
                int dataToRead = (int)reader.Length;
                int noOfBytesRead = 0;

                // Read may return fewer bytes than asked, so the loop keeps going from the offset
                // reached until the whole length is in.
                while (dataToRead > 0)
                {
                    int n = reader.Read(arr1, noOfBytesRead, arr1.Length - noOfBytesRead);
                    dataToRead = dataToRead - n;
                    noOfBytesRead += n;
                }
            }

            //get bytes from file2
            byte[] arr2= new byte[0];
            using (FileStream reader = new FileStream(_filePath2, System.IO.FileMode.Open,
                                                      System.IO.FileAccess.Read))
            {
                arr2 = new byte[reader.Length];

                if (reader.Length != arr1.Length)
                {
                    return false;
                }

                int dataToRead = (int)reader.Length;
                int noOfBytesRead = 0;

                while (dataToRead > 0)
                {
                    int n = reader.Read(arr2, noOfBytesRead, arr2.Length - noOfBytesRead);
                    dataToRead = dataToRead - n;
                    noOfBytesRead += n;
                }
            }

            //compare arrays
            for (int i = 0; i < arr1.Length; i++)
            {
                // The lengths are equal here, so indexing arr2 by arr1's positions stays in range.
                if (arr1[i] != arr2[i])
                {
                    return false;
                }
            }
            
            return true;
           
        }


        //method defined for preventing unintentional deletion/overwriting of work
		public static bool AskForOverwritePermission(string _filePath, DateTime newFileDate, long newFileSize, string captionText)
		{
			// Builds the message from translated resource texts: the folder, the file name, then
			// the size and last write time of the existing file and of the new one.
			string eol = System.Environment.NewLine;
			FileInfo local = new FileInfo(_filePath);
			
			#region build question string
			string filename = local.Name;
			DateTime localDate = local.LastWriteTime;
			string qStr = Params.resTranslate("TheFolderText") + eol
				+ local.DirectoryName + System.IO.Path.DirectorySeparatorChar +eol
				+ Params.resTranslate("AlreadyContainsFileText") +"'" 
				+ filename + "'." + eol + eol + Params.resTranslate("BackupReplaceExistingText")
				+ eol + "\t" + local.Length.ToString() + " bytes" + eol + "\t"
				+Params.resTranslate("ModifiedText") + localDate + eol+ eol + Params.resTranslate("WThisOneText") 
				+ eol + "\t" + newFileSize.ToString() + " bytes" + eol + "\t"
				+Params.resTranslate("ModifiedText") + newFileDate + eol + eol + Params.resTranslate("NoReplaceEditWillText")
				+eol + Params.resTranslate("NoDisplayFileText");
			#endregion

			// captionText is a resource key, not the shown text; the two-argument overload passes
			// CfmBckpReplaceText.
			string msgTitle = Params.resTranslate(captionText);
			
			
			
			#region show question, make decision and make backup if nessecary
			DialogResult dRes = DialogResult.No;
			dRes = MessageBox.Show(qStr, msgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (dRes == DialogResult.Yes)
			{
				// A failed backup is reported inside BackupFileBeforeOverwrite, but true is still
				// returned here.
				BackupFileBeforeOverwrite(local);
                return true;
			}
            else
            {
                return false;
            }

			#endregion
		
		}	

        public static bool AskForOverwritePermission(string _filePath, DateTime newFileDate, long newFileSize)
        {
            return AskForOverwritePermission(_filePath, newFileDate, newFileSize, "CfmBckpReplaceText");

        }

		/// <summary>
		/// Performs incremental backup of a pre-existing file. The backup filename will be of the 
		/// format 'basename_OLD{incremental_number}ext'. No copy is made if an identical backup already exists in the folder
		/// </summary>
		/// <param name="_localFile">The file to be backed up</param>
		/// <returns>void</returns>
		public static void BackupFileBeforeOverwrite(FileInfo  _localFile)
		{
			DirectoryInfo currDir = _localFile.Directory;
			string fileBaseName = _localFile.Name;
			#region cut to base name
			// Cuts at the first dot, so "a.b.xml" gives "a"; a name with no dot is kept
			// whole.
			int dotIndex = fileBaseName.IndexOf(".");
			if (dotIndex >= 0)
			{
				fileBaseName = fileBaseName.Substring(0, dotIndex);
			}
			// For "report.xml" the prefix is "report_OLD", so backups are named report_OLD1.xml,
			// report_OLD2.xml and so on.
			fileBaseName +="_OLD";
			#endregion
	
			string newFilePath = "";
			bool identicalFileFound = false;
			int idFile = 0;

			FileInfo[] files = currDir.GetFiles();
			#region go through all files in directory
			string incrementStr = "";
			// Highest number seen so far; with no backups it stays 0, so the first copy gets 1.
			int currMax = 0;
			foreach(FileInfo file in files)
			{
				if(file.Name.StartsWith(fileBaseName))
				{
					#region get "incremental part" of the filename
					// The number is the text between the prefix and the extension; e.g.
					// "report_OLD3.xml" gives "3".
					int incrementStrLength = file.Name.Length - fileBaseName.Length - file.Extension.Length;
					incrementStr = file.Name.Substring(fileBaseName.Length, incrementStrLength);
					if(Convert.ToInt32(incrementStr) > currMax)
					{
						currMax = Convert.ToInt32(incrementStr);
					}
					#endregion
					//file with same name found

					#region check if identical target file already exists
					
					if(file.Length == _localFile.Length)
					{
						// A backup counts as identical when both its length and its last write
						// time match the file's; the content is not compared.
						if(file.LastWriteTime == _localFile.LastWriteTime)
						{
							identicalFileFound = true;
							idFile = Convert.ToInt32(incrementStr);
						}
					}
					#endregion
				}

			}
			#endregion
			

			// When an identical backup exists, no copy is made and the user is only told its name.
			if(identicalFileFound)
			{
				#region identical file found
				string msgTitle = Params.resTranslate("BackupText");
				string msgStr = Params.resTranslate("LocalFilePrevSavedText")
					+ System.Environment.NewLine + "'" + fileBaseName +Convert.ToString(idFile)+_localFile.Extension+"'.";
				MessageBox.Show(msgStr, msgTitle,  MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				#endregion
			}
			else
			{
				#region no identical file exists
				// The next number is one past the highest found, e.g. with _OLD1 and _OLD4 present
				// the new copy is _OLD5.
				newFilePath = _localFile.DirectoryName + System.IO.Path.DirectorySeparatorChar + fileBaseName 
					+Convert.ToString(currMax+1)+_localFile.Extension;
				try
				{
					// File.Copy without overwrite throws IOException if the target already exists.
					// That and other IO errors show a message, get logged and end the method.
					File.Copy(_localFile.FullName, newFilePath);
				}	
				catch(IOException ex)
				{
					MessageBox.Show(Params.resTranslate("BackupFailedText"));
					Params.log("BackupFileBeforeOverwrite() "+ex.Message);
					return;
				}
				
				#region present message of success
				string msgTitle = Params.resTranslate("BackupOKText");
				string msgStr = Params.resTranslate("LocalFileBackedUpText")
					+ System.Environment.NewLine + newFilePath;
				MessageBox.Show(msgStr, msgTitle,  MessageBoxButtons.OK, MessageBoxIcon.Information);
				#endregion
				#endregion
			}
			
		}
	}
}
