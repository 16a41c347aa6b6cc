using System;
using System.IO;
using System.Windows.Forms;
using ValdaVo;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using Simbox.Client;

namespace ValdaVo
{
	internal class FileUtil{
		//file-related helper methods	
		public static bool AreFilesEqualSize(string _filePath1, string _filePath2){
			// FileInfo.Length throws if either file does not exist.
			FileInfo fileInfo1 = new FileInfo(_filePath1);
			FileInfo fileInfo2 = new FileInfo(_filePath2);

			return (fileInfo1.Length==fileInfo2.Length);
		}
		/// <summary>
		/// Compares data. Could crash for big files due to memory consumption. Should work for 2GB files (max size of byte compare)
		/// </summary>
		/// <param name="_filePath1"></param>
		/// <param name="_filePath2"></param>
		/// <returns></returns>
		public static bool AreFilesEqualByteCompare(string _filePath1, string _filePath2){
			byte[] file1 = new byte[0];
			using(FileStream fs = new FileStream(_filePath1, FileMode.Open, FileAccess.Read))
			{
				file1 = new byte[fs.Length];
				int pos=0;
				while(pos < fs.Length){
					// Read may return fewer bytes than asked for, so reading loops until the
					// buffer is full.
					pos += fs.Read(file1, pos, file1.Length - pos);
				}
			}
			byte[] file2 = new byte[0];
			using(FileStream fs = new FileStream(_filePath2, FileMode.Open, FileAccess.Read))
			{
				file2 = new byte[fs.Length];
				// Files of different lengths return false before file2's contents are read.
				if(fs.Length != file1.Length)//saves us reading file2 too and next loop, when we're at it
					return false;
				int pos=0;
				while(pos < fs.Length){
					pos += fs.Read(file2, pos, file2.Length - pos);
				}
			}
			for(int i=0; i < file1.Length; i++){
				if(file1[i] != file2[i])
					return false;
			}
			return true;
		}

		/// <summary>
		/// Method to see whether a file exists, and then asks the user whether to overwrite it, if it does.
		/// </summary>
		/// <param name="_filePath">Full filepath to file that already exists.</param>
		/// <param name="newFileDate">LastWrite... time of the file that should be used to overwrite the existing</param>
		/// <param name="newFileSize">Length in bytes of the file that should be used to overwrite the existing</param>
		/// <returns>Whether the file exists and the user has agreed to overwrite it.</returns>
		public static bool AskForOverwritePermission(string _filePath, DateTime newFileDate, long newFileSize, string captionText){
			string n = Environment.NewLine;
			
			FileInfo fi = new FileInfo(_filePath);
			string localFileName = fi.Name;
			DateTime localFileTime = fi.LastWriteTime;

			string messageText = (Params.resTranslate("TheFolderText") 
				+ n
				+ fi.DirectoryName + Path.DirectorySeparatorChar
				+ n
				+ Params.resTranslate("AlreadyContainsFileText") 
				+ "'" + localFileName + "'."
				+ n 
				+ n 
				+ Params.resTranslate("BackupReplaceExistingText") 
				+ n
				+ "\t"
				+ fi.Length.ToString()
				+ " bytes"
				+ n
				+ "\t"
				+ Params.resTranslate("ModifiedText")
				+ localFileTime
				+ n
				+ n
				+ Params.resTranslate("WThisOneText") 
				+ n
				+ "\t"
				+ newFileSize.ToString()
				+ " bytes"
				+ n
				+ "\t"
				+ Params.resTranslate("ModifiedText")
				+ newFileDate
				+ n
				+ n
				+ Params.resTranslate("NoReplaceEditWillText") 
				+ n
				+ Params.resTranslate("NoDisplayFileText") 
				);
			string captionText2 = Params.resTranslate(captionText);
			DialogResult result = DialogResult.No;
			result = MessageBox.Show(messageText, captionText2, 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation);
			// Yes always returns true once the backup has been attempted, even if the copy failed.
			// No returns false and backs up nothing.
			if(result == DialogResult.Yes)
			{
				BackupFileBeforeOverwrite(fi);
				return true;
			}
			return false;
		}
		public static bool AskForOverwritePermission(string _filePath, DateTime newFileDate, long newFileSize){
			return AskForOverwritePermission(_filePath, newFileDate, newFileSize, "CfmBckpReplaceText");
		}	
		
		public static void BackupFileBeforeOverwrite(FileInfo _localFile){
			string m = Environment.NewLine;
				DirectoryInfo _localFileDir = _localFile.Directory;
				
				string locaFileNameWithNumber = _localFile.Name;
				// The name is cut at its first '.', so "scen.v2.xml" gives the base "scen_OLD". A
				// name with no '.' is kept whole.
				if(locaFileNameWithNumber.IndexOf(".") >= 0){
					locaFileNameWithNumber = locaFileNameWithNumber.Substring(0, locaFileNameWithNumber.IndexOf("."));
				}
				locaFileNameWithNumber += "_OLD";
				string localFileNameWithNumber = "";

				bool foundFileWithSameSizeAndTime = false;
				int existingEqualFileNumber = 0;

				FileInfo[] fis = _localFileDir.GetFiles();
				string numberInFilename = "";
				int maxNumberInFilename = 0;

				foreach(FileInfo fi in fis){
					if(fi.Name.StartsWith(locaFileNameWithNumber)){
						// The number is whatever lies between the base and the extension, e.g.
						// "scen_OLD3.xml" gives "3". A non-numeric middle makes Convert.ToInt32
						// throw.
						int numLength = fi.Name.Length - locaFileNameWithNumber.Length - fi.Extension.Length;
						numberInFilename = fi.Name.Substring(locaFileNameWithNumber.Length, numLength);
						if(Convert.ToInt32(numberInFilename) > maxNumberInFilename){
							maxNumberInFilename = Convert.ToInt32(numberInFilename);
						}
						// A backup with the same size and write time counts as already saved, so
						// no new copy is made.
						if(fi.Length == _localFile.Length && fi.LastWriteTime == _localFile.LastWriteTime){
							foundFileWithSameSizeAndTime = true;
							existingEqualFileNumber = Convert.ToInt32(numberInFilename);
						}
					}
				}
				if(foundFileWithSameSizeAndTime){
					string captionInfoText = Params.resTranslate("BackupText");
					string messageInfoText = Params.resTranslate("LocalFilePrevSavedText") 
						+ m + "'" 
						+ locaFileNameWithNumber 
						+ Convert.ToString(existingEqualFileNumber) 
						+ _localFile.Extension + "'.";
					MessageBox.Show(messageInfoText, captionInfoText, 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}else{
					// The next number is one above the highest found, e.g. OLD1 and OLD3 lead to
					// OLD4. With no backups the first is OLD1.
					string newFilePath = _localFile.DirectoryName +Path.DirectorySeparatorChar + locaFileNameWithNumber + Convert.ToString(maxNumberInFilename + 1) + _localFile.Extension;
					try{
						// File.Copy does not overwrite. An IOException is reported and stops the
						// backup.
						File.Copy(_localFile.FullName, newFilePath);
					}catch(System.IO.IOException exc){
						MessageBox.Show(Params.resTranslate("BackupFailedText"));
						Params.log("BackupFileBeforeOverwrite() " + exc.Message);
						return;
					}
					string captionInfoText = Params.resTranslate("BackupOKText");
					string messageInfoText = Params.resTranslate("LocalFileBackedUpText") 
						+ m + newFilePath;
					MessageBox.Show(messageInfoText, captionInfoText, 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
		}
	}//class: FileUtil
}
