#region referenced namespaces
using System;
using System.IO;
using System.Collections;

using ICSharpCode.SharpZipLib.Zip;
using ValdaVo;
using System.Windows.Forms;
#endregion


namespace ValdaVo
{
	/// <summary>
	/// <para>The <c>ZIPWrapper</c> class helps simplify zipping/unzipping items using
	/// the SharpZipLib library from http://www.icsharpcode.net/OpenSource/SharpZipLib/default.aspx</para>
	/// </summary>
	public class ZIPWrapper : IDisposable
	{
		// for compresesing
		private ZipOutputStream outStream; 
		// for decompressing
		private ZipFile zipFile;

		/// <summary>
		/// Once set, this flag stays true for the life of the instance, so readScript keeps
		/// returning the cached script even after a plain ZIP is opened later.
		/// </summary>
		bool isSimStoreScenario = false;
		private string script = null;

		public ZIPWrapper()
		{
			// This sets a process-wide static, so every SharpZipLib use in the process decodes
			// entry names with the system ANSI code page, not only this wrapper.
			ZipConstants.DefaultCodePage = System.Text.Encoding.Default.CodePage;
		}


		public void Dispose()
		{
			// Finishes any archive being written before the read handle is released, so disposing
			// mid-write still leaves a valid ZIP.
			closeZip();
			if (zipFile != null)
			{
				zipFile.Close();
				zipFile = null;
			}
		}


		/// <summary>
		/// Open a local, packaged scenario zip file for reading.
		/// After reading the contents, close the zip file by calling <c>CloseZipFileUsedForReading</c>.
		/// </summary>
		/// <param name="fullpath"></param>
		/// <returns></returns>
		public IEnumerator OpenZipFileForReading(String fullpath)
		{
			try
			{
				// zipFile stays open until CloseZipFileUsedForReading or Dispose; the returned
				// enumerator walks the open archive and is only usable while it is open.
				zipFile = new ZipFile(fullpath);
				return zipFile.GetEnumerator();
			}
			catch (Exception exc)
			{
				Params.log("(ZIPWrapper.cs) OpenZipFileForReading(): " + exc.Message);
				throw new Exception(Params.resTranslate("ErrReadingEntryZipText") + fullpath + Params.resTranslate("NLReasonText") + exc.Message);
			}
		}


		/// <summary>
		/// Open a SimStore scenario for reading. After reading the contents, close
		/// the zip file by calling <c>CloseZipFileUsedForReading</c>.
		/// </summary>
		/// <param name="fullpath"></param>
		/// <param name="cookie"></param>
		/// <returns></returns>
		public IEnumerator OpenSimStoreScenarioForReading(String fullpath, out object cookie)
		{
			isSimStoreScenario = true;
			try
			{
				// On OK the call fills script and zipFile; the script comes from the call, not
				// from an archive entry, which is why readScript returns it directly.
				Simbox.Client.Result result = Simbox.Client.SimboxManager.LoadScenarioDirect(fullpath, true, out cookie, out script, out zipFile);
				//Simbox_client_lib deals with most error reporting
				if (Simbox.Client.Result.OK == result) return zipFile.GetEnumerator();
				
				// Each known failure shows its own dialog and then throws; the catch below wraps
				// every exception, including these, in one translated reading error.
				if (Simbox.Client.Result.WHITELIST_REPLACE_ERROR == result)
				{
					MessageBox.Show(string.Format(Params.resTranslate("SyncRequired"), fullpath), Params.resTranslate("DiagramLoadErrText"));
					throw new Exception("Whitelist missing");
				}
				if (Simbox.Client.Result.LICENSE_MISSING == result)
				{
					MessageBox.Show(string.Format(Params.resTranslate("NoLicense"), fullpath), Params.resTranslate("DiagramLoadErrText"));
					throw new Exception(string.Format("No license for '{0}'", fullpath));
				}
				if (Simbox.Client.Result.FILE_LOCKED == result)
				{
					MessageBox.Show(string.Format(Params.resTranslate("IsLocked"), fullpath), Params.resTranslate("DiagramLoadErrText"));
					throw new Exception(string.Format("'{0}' is locked", fullpath));
				}
				if (Simbox.Client.Result.FAILED_WRITING_TO_SIMSTORE == result)
					throw new Exception("Access to temp folder denied");

				throw new Exception("Unexpected error when unzipping scenario: " + fullpath);
			}
			catch (Exception exc)
			{
				Params.log("(ZIPWrapper.cs) OpenSimStoreScenarioForReading(): " + exc.Message);
				throw new Exception(Params.resTranslate("ErrReadingEntryZipText") + fullpath + Params.resTranslate("NLReasonText") + exc.Message);
			}
		}


		/// <summary>
		/// This method should only be called while the zip file is open for reading.
		/// </summary>
		/// <returns>The current scenario script from the zip file's <c>scenario.tcl</c> entry</returns>
		public string readScript()
		{
			try
			{
				if (isSimStoreScenario) 
				{
					// Line endings become LF, matching what readEntry returns for a plain ZIP, so
					// callers see the same format from both sources.
					return script.Replace("\r\n", "\n");
				}
				else
				{
					ZipEntry _entry = findEntry("scenario.tcl");
					return readEntry(_entry);
				}
			}
			catch (Exception exc)
			{
				Params.log("(ZIPWrapper.cs) readScript(): " + exc.Message);
				throw new Exception(Params.resTranslate("ErrReadingEntryZipText") + Params.resTranslate("NLReasonText") + exc.Message);
			}
		}


		/// <summary>
		/// This method may be called when the scenario on the zip has been read.
		/// </summary>
		public void CloseZipFileUsedForReading()
		{
			try
			{
				// Throws if nothing is open; that exception is only logged, so calling this twice
				// is harmless.
				zipFile.Close();
				zipFile = null;
			}
			catch(Exception exc)
			{
				Params.log("(ZIPWrapper.cs) CloseZipFileForReading(): " + exc.Message);
			}
		}


		/// <summary>
		/// This helper method will extract an single file from the zip file and write it out
		/// to a local file.
		/// </summary>
		/// <param name="_ZIPFileName">The full path of the ZIP to be read</param>
		/// <param name="_entryName">The entry in the ZIP file to be read</param>
		/// <param name="_toFileName">The local destination name of the entry</param>
		/// <param name="_overWrite">Overwrite if _toLocation already exists</param>
		/// <returns>True if the entry was extracted; false if not</returns>
		public static bool extractEntry(String _ZIPFileName, String _entryName, String _toFileName, bool _overWrite)
		{
			bool retBool = true;
			// Returns before the archive is opened, so an existing target is never touched when
			// overwriting is not allowed.
			if (File.Exists(_toFileName) && !_overWrite) return false;

			ZipFile _zipFile = null;
			FileStream outStream = null;
			Stream inStream = null;
			try
			{				
				_zipFile = new ZipFile(_ZIPFileName);
				ZipEntry _entry = _zipFile.GetEntry(_entryName);
				if (_entry == null)
				{
					_zipFile.Close();
					return false;
				}

				// open the destination file for output.
				// can optionally overwrite the destination file if it exists.
				string toDirName = Path.GetDirectoryName(_toFileName);
				// Creates missing parent folders. With a bare file name the directory name is
				// empty, so the check fails and CreateDirectory throws; that lands in the catch
				// below and yields false.
				if (!Directory.Exists(toDirName))
					Directory.CreateDirectory(toDirName);

				// FileMode.Create truncates an existing file, so a failure during the copy leaves
				// a partial target.
				outStream = new FileStream(_toFileName, FileMode.Create, FileAccess.Write);
				inStream = _zipFile.GetInputStream(_entry);	

				// copy the entry's data to the destination file as it is decompressed.
				inStream.CopyTo(outStream);
			}
			catch (IOException ex)
			{
				retBool = false;
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + ex.Message);
			}
			catch (Exception ex)
			{
				retBool = false;
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + ex.Message);
			}
			// Close all the streams
			finally
			{
				try
				{
					outStream.Close();
					inStream.Close();
					_zipFile.Close();
				}
				catch (Exception ex)
				{
					Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + ex.Message);
				}
			}
				
			return retBool;
		}


		/// <summary>
		/// Helper method to extract an entry from an open zip, to a local file
		/// </summary>
		/// <param name="_entry">The entry to extract</param>
		/// <param name="_toFileName">The extracted filename</param>
		/// <param name="_overWrite">Overwrite if file already exists?</param>
		/// <returns>True if entry was extracted; false if not</returns>
		public bool extractEntry(ZipEntry _entry, String _toFileName, bool _overWrite)
		{
			bool retBool = false;
			// Unlike the static overload, this reads from the archive already held in zipFile,
			// which must be open.
			if (File.Exists(_toFileName) && !_overWrite) return false;

			FileStream outStream = null;
			Stream inStream = null;
			try
			{				
				if (_entry == null)
				{
					return false;
				}

				// open the destination file for output.
				// can optionally overwrite the destination file if it exists.
				string toDirName = Path.GetDirectoryName(_toFileName);
				if (!Directory.Exists(toDirName))
					Directory.CreateDirectory(toDirName);

				outStream = new FileStream(_toFileName, FileMode.Create, FileAccess.Write);
				// This reads from the archive held in zipFile, not from a path, so a prior open
				// call is required.
				inStream = zipFile.GetInputStream(_entry);	

				// copy the entry's data to the destination file as it is decompressed.
				inStream.CopyTo(outStream);
				retBool = true;
			}
			catch (IOException ex)
			{
				retBool = false;
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + ex.Message);
			}
			catch (Exception ex)
			{
				retBool = false;
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + ex.Message);
			}
			// Close all the streams
			finally
			{
				try
				{
					outStream.Close();
					inStream.Close();
				}
				catch (Exception ex)
				{
					Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + ex.Message);
				}
			}
			return retBool;
		}


		/// <summary>
		/// To be used for unzipping temporary or downloaded, unlocked scenarios only!!
		/// Reads the contents of an entry before it is extracted
		/// </summary>
		/// <param name="_zipFileName">The full path of the zip file to be read</param>
		/// <param name="_entryName">The entry within the zip file to be read</param>
		/// <returns>The contents of the entry</returns>
		public static string readEntry(String _zipFileName, String _entryName)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string stringPiece = "";
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);


			// Walks entries in stream order and stops at the first name that matches exactly and
			// case-sensitively; no central directory is used.
			using( ZipInputStream zipStream = new ZipInputStream(
				File.OpenRead( _zipFileName ) ) )
			{
				ZipEntry theEntry;

				//attention!!!: buf max length is 2048
				//if file is > 2048, bits are missing!
				//so, read chunks
				//use a stringbuilder
				int iOffsetPayload = 0;
				int iReadSize = 2048;
				int iResidueSize = iReadSize;
				byte[] buf = new byte[iReadSize];
				string result = null;
				while((theEntry = zipStream.GetNextEntry()) != null)
				{
					if(theEntry.Name.Equals(_entryName))
					{
						while(true)
						{
							// The read starts after any byte carried over from the last pass, so
							// iRead counts that byte too. With a carry of 1, 2047 new bytes give
							// iRead = 2048.
							int iRead = zipStream.Read(buf, iOffsetPayload, iResidueSize) + iOffsetPayload;
							if(iRead > iOffsetPayload) 
							{
								// Decodes only an even byte count so a two-byte code unit never
								// spans two reads. With 2047 bytes, 2046 are decoded and the last
								// is moved to buf[0] for the next pass.
								if((iRead % 2) == 1) //utf wrong decoding?!
								{ //odd nr of bytes read, get it again!!! give it in the next turn!
									stringPiece = encoding.GetString(buf, 0, iRead - 1);
									iOffsetPayload = 1;
									iResidueSize = iReadSize - 1;
									buf[0] = buf[iRead - 1];	//copy local
								}
								else
								{
									stringPiece = encoding.GetString(buf, 0, iRead);
									iOffsetPayload = 0;
									iResidueSize = iReadSize;
								}
								sb.Append(stringPiece);
							}
							else
							{
								// At end of stream, any carried-over odd byte is decoded alone so
								// it is not lost.
								sb.Append(encoding.GetString(buf, 0, iOffsetPayload));
								break;
							}
						}
						result = sb.ToString();
						result = result.Replace("\r\n", "\n");
						return result;
					}
				}
			}

			// We havent found the entry.
			throw new IOException(Params.resTranslate("FileSpecifiedText") + " " + _zipFileName + " " + Params.resTranslate("ContainedNoEntryNamedText")+@"\"+_entryName);
		}


		/// <summary>
		/// Helper method to find a single entry within an open zip file
		/// </summary>
		/// <param name="_entryName">The name of the entry inside an open zip to find</param>
		/// <returns>A reference to a ZipEntry</returns>
		public ZipEntry findEntry(String _entryName)
		{					
			// look to see if the entry exists in the Zip
			// If it doesn't exist, we have to throw an exception.
			int entryNo = zipFile.FindEntry(_entryName, false);
			if (entryNo >= 0)
				return zipFile[entryNo];

			throw new IOException(Params.resTranslate("FileSpecifiedText") + " " + zipFile.Name + " " + Params.resTranslate("ContainedNoEntryNamedText")+@"\"+_entryName);
		}


		/// <summary>
		/// Read the contents of an already opened zip entry from the zip
		/// </summary>
		/// <param name="_entry">The reference to the ZipEntry inside the open zip to read</param>
		/// <returns>A string containing the contents of the entry</returns>
		public string readEntry(ZipEntry _entry)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			string stringPiece = "";
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(Params.ENCODING);

			//attention!!!: buf max length is 2048
			//if file is > 2048, bits are missing!
			//so, read chunks
			//use a stringbuilder
			Stream zipStream = zipFile.GetInputStream(_entry);
			int iRead;
			int iOffsetPayload = 0;
			int iReadSize = 2048;
			int iResidueSize = iReadSize;
			byte[] buf = new byte[iReadSize];
			while(true)
			{
				// Same carry scheme as the static readEntry: an odd leftover byte moves to buf[0]
				// and is decoded with the next chunk.
				iRead = zipStream.Read(buf, iOffsetPayload, iResidueSize) + iOffsetPayload;
				if(iRead > iOffsetPayload) 
				{
					if((iRead % 2) == 1) //utf wrong decoding?!
					{ //odd nr of bytes read, get it again!!! give it in the next turn!
						stringPiece = encoding.GetString(buf, 0, iRead - 1);
						iOffsetPayload = 1;
						iResidueSize = iReadSize - 1;
						buf[0] = buf[iRead - 1];	//copy local
					}
					else
					{
						stringPiece = encoding.GetString(buf, 0, iRead);
						iOffsetPayload = 0;
						iResidueSize = iReadSize;
					}
					sb.Append(stringPiece);
				}
				else
				{
					sb.Append(encoding.GetString(buf, 0, iOffsetPayload));
					break;
				}
			}
			// LF-only line endings keep the result the same as the cached store-scenario script.
			string result = sb.ToString();
			result = result.Replace("\r\n", "\n");
			return result;
		}


		/// <summary>
		/// Convert the file contents of a zip entry into a byte array,
		/// which is returned.
		/// </summary>
		/// <param name="_entry">The entry from which byte's will be read</param>
		/// <returns>Byte array of the files contents</returns>
		public byte[] ReadEntry(ZipEntry _entry)
		{
			System.IO.Stream iStrm = null;
			try
			{
				// Failures here are only logged and iStrm stays null, so readAllBytes below then
				// fails on the null stream.
				iStrm = zipFile.GetInputStream(_entry);
			}
			catch(InvalidOperationException ex0)
			{ 
				Params.log("ZIPWrapper.ReadEntry(ZipEntry) InvalidOperationException" + ex0.Message);
			}
			catch(ICSharpCode.SharpZipLib.Zip.ZipException ex1)
			{
				Params.log("ZIPWrapper.ReadEntry(ZipEntry) ZipException" + ex1.Message);
			}
			catch(IndexOutOfRangeException ex2)
			{
				Params.log("ZIPWrapper.ReadEntry(ZipEntry) IndexOutOfRangeException" + ex2.Message);
			}
			catch(Exception ex)
			{
				Params.log("ZIPWrapper.ReadEntry(ZipEntry) Exception" + ex.Message);
			}
			// Read from the input stream until the end of the entry's data.
			return readAllBytes(iStrm);
		}


		/// <summary>
		/// Read a stream to its end and return the bytes read.
		/// </summary>
		private static byte[] readAllBytes(Stream input)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				input.CopyTo(ms);
				return ms.ToArray();
			}
		}


		/// <summary>
		/// begin making a zip file for output
		/// </summary>
		/// <param name="_zipFileName">The full path+filename of the file to create</param>
		public void makeZip(String _zipFileName)
		{
			try
			{
				outStream = new ZipOutputStream(File.Create(_zipFileName));
				// Level 0 stores entries without compression.
				outStream.SetLevel(0);
			}
			catch(System.IO.IOException exc)
			{
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) makeZip(string): " + exc.Message);
				System.Console.WriteLine("Error writing to zip file: " + exc );
				throw new Exception(exc.Message);
			}
		}


		/// <summary>
		/// Make a SimStore scenario
		/// </summary>
		/// <param name="_zipFileName">The full path+filename of the file to create</param>
		public void makeSimStoreScenario(string _zipFileName, object _cookie, string _script)
		{
			isSimStoreScenario = true;
			try
			{	
				// The store call supplies outStream, so addToZip, addBytesToZipEntry and closeZip
				// then write into the store scenario.
				Simbox.Client.Result result = Simbox.Client.SimboxManager.SaveScenarioDirect(_cookie, _script, _zipFileName, out outStream);
			}
			catch (System.IO.IOException exc)
			{
				Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) makeZip(string): " + exc.Message);
				Console.WriteLine("Error writing to zip file: " + exc );
				throw new Exception(exc.Message);
			}
		}


		/// <summary>
		/// Read a file from the local file system and add it to the zip package.
		/// An exception is thrown if insufficient heap memory to do this is available.
		/// </summary>
		/// <param name="fileFrom">The fully qualified filename to compress</param>
		/// <param name="entryName">The zip entry to use as the target of the compression</param>
		public void addToZip(String fileFrom, String entryName)
		{
			// makeZip or makeSimStoreScenario must come first; without it no output stream exists.
			if (outStream == null)
				throw new Exception(Params.resTranslate("ZipFileNoInitText"));

			try
			{	
				byte[] arrayOfByte = new byte[0];
				FileInfo fileI = new FileInfo(fileFrom);
				
				using (FileStream fileStream = new FileStream(fileFrom, FileMode.Open, FileAccess.Read))
				{
					arrayOfByte = new byte[fileStream.Length];
					int bytesRead = 0;
					// Keeps reading until the whole file is in memory, since one Read may return
					// fewer bytes than asked for. A file over about 2 GB cannot fit one array.
					while (bytesRead < fileStream.Length)
						bytesRead += fileStream.Read(arrayOfByte, bytesRead, arrayOfByte.Length - bytesRead);
				}

				ZipEntry _theEntry = new ZipEntry(entryName);
				_theEntry.DateTime = fileI.LastWriteTime;
				// The size is set before PutNextEntry so the entry header carries it.
				_theEntry.Size = arrayOfByte.Length;
				outStream.PutNextEntry(_theEntry);
				outStream.Write(arrayOfByte, 0, arrayOfByte.Length);
				outStream.CloseEntry();
			}
			catch (IOException e)
			{
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) addToZip(string, string): " + e.Message);
				throw new IOException(Params.resTranslate("ErrCopyFileText") + fileFrom + Params.resTranslate("ToZipEntryText"));
			}
		}


		public void addBytesToZipEntry(String entryName, byte[] bytes)
		{
			if (outStream == null)
				throw new Exception(Params.resTranslate("ZipFileNoInitText"));

			try
			{	
				ZipEntry _theEntry = new ZipEntry(entryName);
				_theEntry.Size = bytes.Length;
				outStream.PutNextEntry(_theEntry);
				outStream.Write(bytes, 0, bytes.Length);
				outStream.CloseEntry();
			}
			catch (Exception e)
			{
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) addBytesToZipEntry(string, byte[]): " + e.Message);
				throw new IOException(Params.resTranslate("UnableToStoreZipText ") + entryName);
			}
		}


		/// <summary>
		/// return an enumerator object to use to loop through the entries of a zip entry
		/// </summary>
		/// <param name="fullpath">The fully qualified path of the .zip file whose entries to index</param>
		/// <returns></returns>
		public static IEnumerator getEntries(String fullpath)
		{
			try
			{
				// Disposing the ZipFile when the using block ends closes the archive before the
				// caller uses the returned enumerator.
				using(ZipFile file = new ZipFile(fullpath))
				{
					return file.GetEnumerator();
				}
			}
			catch (Exception exc)
			{
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) getEntries(string): " + exc.Message);
				throw new Exception(Params.resTranslate("ErrReadingEntryZipText") + fullpath + Params.resTranslate("NLReasonText") + exc.Message);
			}
		}


		/// <summary>
		/// return an enumerator object to use to loop through the entries of an open zip entry
		/// </summary>
		/// <returns></returns>
		public IEnumerator getEntries()
		{
			try
			{
				return zipFile.GetEnumerator();
			}
			catch (Exception exc)
			{
				Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) getEntries(): " + exc.Message);
				// Unlike the other readers, this returns null instead of throwing, so callers must
				// check for null.
				return null;
			}
		}
	

		/// <summary>
		/// This must be called at the end of a zipping operation.
		/// it closes the zip file.
		/// </summary>
		public void closeZip()
		{
			if (outStream != null)
			{
				try
				{
					// Finish writes the central directory; without it the archive on disk cannot
					// be read.
					outStream.Finish();
					outStream.Close();
					outStream.Dispose();
					outStream = null;
				}
				catch (Exception exc)
				{
					Params.log(System.DateTime.Now.ToString() + " (ZIPWrapper.cs) closeZip(): " + exc.Message);
					// The file is released before the failure goes to the caller.
					try
					{
						outStream.Dispose();
					}
					catch (Exception)
					{
					}
					outStream = null;
					throw;
				}
			}
		}

		/// <summary>
		/// This is a convenience method to retrieve the comment of a zip file
		/// </summary>
		/// <param name="_path">The full path of the .zip file</param>
		/// <returns>The comment string</returns>
		public string getComment(string _path)
		{
			string ZIPComment = "";
			try
			{
				using (ZipInputStream inStream = new ZipInputStream(File.OpenRead(_path)))
				{
					ZipEntry _entry;
					while ((_entry = inStream.GetNextEntry()) != null)
					{
						// Only an entry named exactly Comment.txt is read. This is the comment
						// stored as a file inside the archive, not the ZIP file comment; with no
						// such entry the result is empty.
						if (_entry.Name == "Comment.txt")
						{
							byte[] buf = readAllBytes(inStream);
							ZIPComment = System.Text.Encoding.GetEncoding(Params.ENCODING).GetString(buf);
							break;
						}
					}
				}
			}
			catch (FileNotFoundException exc)
			{
				Params.log("(ZIPWrapper.cs) getComment(): " + exc.Message);
				Params.dbPriOut("Error reading comment file. File Doesn't exist.", 3);
				// Every failure returns an empty string, so a missing comment and an unreadable
				// archive look the same to the caller.
				return "";
			}
			catch (Exception exc)
			{
				Params.log("(ZIPWrapper.cs) getComment(): " + exc.Message);
				Params.dbPriOut("Error reading comment file.", 3);
				return "";
			}
			return ZIPComment;
		}
	}
}
