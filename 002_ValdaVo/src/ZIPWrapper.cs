/*
 * Reads and writes zip archives through SharpZipLib, including scenario packages loaded and saved
 * through SimboxManager. For reading, OpenZipFileForReading or OpenSimStoreScenarioForReading
 * stores an open ZipFile in the zipFile field. The instance readers (findEntry, readEntry,
 * ReadEntry, extractEntry, getEntries) then work against that shared archive until
 * CloseZipFileUsedForReading or Dispose releases it. For writing, makeZip or makeSimStoreScenario
 * sets outStream first, then addToZip and addBytesToZipEntry append entries, and closeZip finishes
 * the archive. The static helpers and getComment open the archive they need on each call, and text
 * entries are decoded with Params.ENCODING with CRLF turned into LF.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Simbox.Client;
using System.Text;


namespace ValdaVo
{
    /// <summary>
    /// Holds at most one archive open for reading and one for writing at a time, and releases both
    /// when disposed.
    /// </summary>
    public class ZIPWrapper : IDisposable
    {
        /// <summary>
        /// Archive currently being written. It is null when none is open, which addToZip and
        /// addBytesToZipEntry check before writing.
        /// </summary>
        private ZipOutputStream outStream;
        /// <summary>
        /// Set by both scenario methods and never cleared here, so from then on readScript returns
        /// the loaded script text instead of reading an archive entry.
        /// </summary>
        private bool isSimStoreScenario;
        /// <summary>
        /// Script text handed back by SimboxManager.LoadScenarioDirect, which readScript returns in
        /// place of the archive's scenario.tcl.
        /// </summary>
        private string script;
		/// <summary>
		/// Archive opened for reading and shared by every instance reader; those readers fail if it
		/// is null.
		/// </summary>
		private ZipFile zipFile;
        public ZIPWrapper()
        {
            // DefaultCodePage is a static SharpZipLib setting, so creating any wrapper switches
            // entry-name encoding to the system ANSI code page for every archive the process opens
            // afterwards.
            ICSharpCode.SharpZipLib.Zip.ZipConstants.DefaultCodePage = Encoding.Default.CodePage;
        }

        public void Dispose()
        {
            // Finishes any archive being written before releasing the one open for reading.
            closeZip();
            if (zipFile != null)
            {
                zipFile.Close();
                zipFile = null;
            }
        }

        /// <summary>
        /// Leaves the archive open in zipFile after returning, because the returned enumerator and
        /// the instance readers still need it.
        /// </summary>
        public IEnumerator OpenZipFileForReading(String fullpath)
        {
            try
            {
                zipFile = new ZipFile(fullpath);
                return zipFile.GetEnumerator();
            }
            catch (Exception e)
            {
                // The failure is logged, then rethrown with a translated message that names the
                // path and gives the original reason.
                Params.log("(ZIPWrapper.cs) OpenZipFileForReading(): " + e.Message);
                throw new System.Exception(Params.resTranslate("ErrReadingEntryZipText") + fullpath + Params.resTranslate("NLReasonText") + e.Message);
            }
        }

        public IEnumerator OpenSimStoreScenarioForReading(String fullpath, out Object cookie)
        {
            // Set before loading, so readScript switches to the script field even when the load
            // fails.
            this.isSimStoreScenario = true;
            try
            {
                // A single call fills cookie, script and zipFile; only SUCCESS returns an
                // enumerator, and every other result ends in an exception.
                Result res = SimboxManager.LoadScenarioDirect(fullpath, true, out cookie, out script, out zipFile);
                if (res == Result.SUCCESS)
                {
                    return zipFile.GetEnumerator();
                }
                else if (Result.NO_WHITE_LIST == res)
                {
                    // The user sees a dialog for the whitelist, license and lock cases, while the
                    // exception thrown next reaches the caller through the catch below.
                    MessageBox.Show(string.Format(Params.resTranslate("SyncRequired"), fullpath), Params.resTranslate("DiagramLoadErrText"));
                    throw new Exception("Whitelist missing");
                }
                else if (Result.NO_LICENSE == res)
                {
                    MessageBox.Show(string.Format(Params.resTranslate("NoLicense"), fullpath), Params.resTranslate("DiagramLoadErrText"));
                    throw new Exception(string.Format("No license for '{0}'", fullpath));
                }
                else if (Result.ALREADY_OPEN == res)
                {
                    MessageBox.Show(string.Format(Params.resTranslate("IsLocked"), fullpath), Params.resTranslate("DiagramLoadErrText"));
                    throw new Exception(string.Format("'{0}' is locked", fullpath));
                }
                else if (Result.PERMISSION_ERROR == res)
                {
                    // No dialog is shown for this result; the caller only gets the exception.
                    throw new Exception("Access to temp folder denied");
                }
                else
                {
                    throw new Exception("Unexpected error when unzipping scenario: " + fullpath);
                }
            }
            catch (Exception e)
            {
                // Also catches the exceptions thrown just above, so the caller always receives one
                // wrapped exception whose reason text is the inner message, such as "Whitelist
                // missing".
                Params.log("(ZIPWrapper.cs) OpenSimStoreScenarioForReading(): " + e.Message);
                throw new System.Exception(Params.resTranslate("ErrReadingEntryZipText")
                    + fullpath
                    + Params.resTranslate("NLReasonText")
                    + e.Message);
            }
        }

        public string readScript()
        {
            try
            {
                // For scenario packages the script comes from LoadScenarioDirect rather than an
                // archive entry, and only its line endings are normalised here.
                if (this.isSimStoreScenario)
                {
                    return this.script.Replace("\r\n", "\n");
                }

                // findEntry throws an IOException when scenario.tcl is absent; that exception is
                // wrapped below like any other read error.
                ZipEntry _entry = findEntry("scenario.tcl");
                return this.readEntry(_entry);
            }
            catch (Exception e)
            {
                Params.log("(ZIPWrapper.cs) readScript(): " + e.Message);
                throw new System.Exception(Params.resTranslate("ErrReadingEntryZipText")
                    + Params.resTranslate("NLReasonText")
                    + e.Message);
            }
        }

        /// <summary>
        /// Errors are only logged. For example, calling this with nothing open raises an exception
        /// on the null field, which is caught and logged.
        /// </summary>
        public void CloseZipFileUsedForReading()
        {
            try
            {
                this.zipFile.Close();
                this.zipFile = null;
            }
            catch (Exception e)
            {
                Params.log("(ZIPWrapper.cs) CloseZipFileForReading(): " + e.Message);
            }
        }

        /// <summary>
        /// Opens the named archive for this call alone and returns false instead of throwing: when
        /// the target exists and overwrite is false, when the entry is missing, or when copying
        /// fails.
        /// </summary>
        public static bool
            extractEntry(String _ZIPFileName, String _entryName, String _toFileName, bool _overWrite)
        {
            bool goodOne = true;

            // An existing target with _overWrite false returns false without opening the archive
            // or touching the file.
            if (File.Exists(_toFileName))
            {
                if (!_overWrite)
                {
                    return false;
                }
            }
            ZipFile _zip = null;
            ZipEntry entry = null;
            FileStream stream = null;
            Stream s = null;
            try
            {
                _zip = new ZipFile(_ZIPFileName);
                // GetEntry returns null for an unknown name, and that case is reported as false
                // after closing the archive.
                entry = _zip.GetEntry(_entryName);
                if (entry == null)
                {
                    _zip.Close();
                    return false;
                }
                //create the directory that the folder lives in
                String dirname = Path.GetDirectoryName(_toFileName);
                if (!Directory.Exists(dirname))
                {
                    Directory.CreateDirectory(dirname);
                }

                // FileMode.Create truncates an existing target, which matters only when _overWrite
                // allowed getting this far.
                stream = new FileStream(_toFileName, FileMode.Create, FileAccess.Write);

                s = _zip.GetInputStream(entry);

                s.CopyTo(stream);
            }
            catch (IOException ioe)
            {
                // I/O errors and all other errors are handled the same way: logged with a
                // timestamp and reported through the false return.
                goodOne = false;
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + ioe.Message);
            }
            catch (Exception e)
            {
                goodOne = false;
                DateTime time = DateTime.Now;
                Params.log(time.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + e.Message);
            }
            finally
            {
                try
                {
                    stream.Close();
                    s.Close();
                    _zip.Close();
                }
                catch (Exception e)
                {
                    Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(String, String, String, bool): " + e.Message);
                }
            }
            return goodOne;
        }

        /// <summary>
        /// Copies an entry of the archive held in zipFile to a file. The archive stays open
        /// afterwards, so this can be called for each entry from getEntries.
        /// </summary>
        public bool
            extractEntry(ZipEntry _entry, String _toFileName, bool _overWrite)
        {
            bool goodOne = true;

            if (File.Exists(_toFileName))
            {
                if (!_overWrite)
                {
                    return false;
                }
            }
            FileStream stream = null;
            Stream s = null;
            try
            {
                // A null entry returns false. Because this check sits inside the try, the finally
                // block still runs.
                if (_entry == null)
                {
                    return false;
                }
                //create the directory that the folder lives in
                String dirname = Path.GetDirectoryName(_toFileName);
                if (!Directory.Exists(dirname))
                {
                    Directory.CreateDirectory(dirname);
                }

                stream = new FileStream(_toFileName, FileMode.Create, FileAccess.Write);

                // Needs an archive opened for reading; an exception here is logged and turned into
                // a false return.
                s = zipFile.GetInputStream(_entry);

                s.CopyTo(stream);
            }
            catch (IOException ioe)
            {
                goodOne = false;
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + ioe.Message);
            }
            catch (Exception e)
            {
                goodOne = false;
                DateTime time = DateTime.Now;
                Params.log(time.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + e.Message);
            }
            finally
            {
                try
                {
                    stream.Close();
                    s.Close();
                }
                catch (Exception e)
                {
                    Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) extractEntry(ZipEntry, String, bool): " + e.Message);
                }
            }

            return goodOne;
        }

        /// <summary>
        /// Retrieves the string contents of the specified zip entry from the specified zip file
        /// </summary>
        /// <param name="_zipFileName"></param>
        /// <param name="_entryName"></param>
        /// <returns></returns>
        public static String readEntry(String _zipFileName, String _entryName)
        {
            // Scans the archive sequentially with ZipInputStream, so the first entry whose name
            // matches exactly, with case counted, is returned.
            Encoding encoding = Encoding.GetEncoding(Params.ENCODING);
            // find the first entry w/ the name
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(_zipFileName)))
            {
                ZipEntry entry;
                // word-aligned buffer
                int pollution_length;
                int expected_length;
                int bignum = 2048;
                expected_length = bignum;
                byte[] buffer = new byte[bignum];
                StringBuilder sb = new StringBuilder();
                String partial;
                String fullstr;

                // GetNextEntry moves the stream to the next entry's data, so the reads below
                // return only the matching entry's bytes.
                while ((entry = zis.GetNextEntry()) != null)
                {
                    if (entry.Name.Equals(_entryName))
                    {
                        pollution_length = 0;
                        expected_length = (int)2048;
                        while (true)
                        {
                            // Reads land after any byte carried over from the previous chunk, and
                            // the carried byte is counted in actual_length.
                            int actual_length = zis.Read(buffer, pollution_length, expected_length) + pollution_length;
                            // Only the carried byte is present, so the entry is exhausted; that
                            // byte is decoded after the loop.
                            if (actual_length <= pollution_length)
                            {
                                break;
                            }
                            // Chunks are decoded only in even byte counts so that a two-byte unit
                            // is never split between decodes. For example, a read of 1001 bytes
                            // decodes 1000, moves byte 1000 to buffer[0], and the next read asks
                            // for up to 2047 bytes at offset 1.
                            if (actual_length % 2 == 1)
                            {
                                partial = encoding.GetString(buffer, 0, actual_length - 1);
                                pollution_length = 1;
                                expected_length = (int)(2048 - 1);
                                buffer[0] = buffer[actual_length - 1];
                            }
                            else
                            {
                                partial = encoding.GetString(buffer, 0, actual_length);
                                pollution_length = 0;
                                expected_length = (int)(2048);
                            }
                            sb.Append(partial);
                        }
                        // Decodes a final odd byte left from the last chunk; when pollution_length
                        // is 0 this appends nothing.
                        sb.Append(encoding.GetString(buffer, 0, pollution_length));
                        fullstr = sb.ToString();
                        fullstr = fullstr.Replace("\r\n", "\n");
                        return fullstr;
                    }
                }
            }
            // Reached only after every entry was read past without a name match.
            throw new IOException(Params.resTranslate("FileSpecifiedText")
                       + " "
                       + _zipFileName
                       + " "
                       + Params.resTranslate("ContainedNoEntryNamedText")
                       + "\\" + _entryName);
        }


        /// <summary>
        /// Finds the entry with the given name in the open zip file
        /// </summary>
        /// <param name="_entryName"></param>
        /// <returns></returns>
        public ZipEntry findEntry(String _entryName)
        {
            // The false argument makes the lookup case-sensitive; FindEntry returns a negative
            // index when no entry matches.
            int index = zipFile.FindEntry(_entryName, false);
            if (index >= 0)
            {
                return zipFile[index];
            }
            throw new IOException(Params.resTranslate("FileSpecifiedText")
                + " "
                + this.zipFile.Name
                + " "
                + Params.resTranslate("ContainedNoEntryNamedText")
                + "\\" + _entryName);
        }

        /// <summary>
        /// Fetches the entry from the given zip file and returns the string contents of the entry
        /// </summary>
        /// <param name="_entry"></param>
        /// <returns></returns>
        public String readEntry(ZipEntry _entry)
        {
            // Same chunked decoding as the static readEntry, but over the entry stream of the
            // archive held in zipFile.
            Encoding encoding = Encoding.GetEncoding(Params.ENCODING);
            Stream s = zipFile.GetInputStream(_entry);

            //use the word aligned byte buffer
            int pollution_length;
            int expected_length;
            int bignum = 2048;
            expected_length = bignum;
            byte[] buffer = new byte[bignum];
            StringBuilder sb = new StringBuilder();
            String partial;
            String fullstr;

            pollution_length = 0;
            expected_length = (int)2048;

            while (true)
            {
                //read until EOF or buffer is full
                int actual_length = s.Read(buffer, pollution_length, expected_length)
                    + pollution_length;

                //detect EOF
                if (actual_length <= pollution_length) { break; }

                //detect lost byte
                if (actual_length % 2 == 1)
                {
                    partial = encoding.GetString(buffer, 0, actual_length - 1);
                    pollution_length = 1;
                    expected_length = (int)(2048 - 1);
                    buffer[0] = buffer[actual_length - 1];
                }
                else
                {
                    partial = encoding.GetString(buffer, 0, actual_length);
                    pollution_length = 0;
                    expected_length = (int)(2048);
                }

                sb.Append(partial);
            }

            // Decodes the single byte still held back when the stream ended on an odd count.
            sb.Append(encoding.GetString(buffer, 0, pollution_length));

            fullstr = sb.ToString();
            // CRLF pairs become LF, matching the static readEntry and readScript.
            fullstr = fullstr.Replace("\r\n", "\n");
            return fullstr;
        }

        /// <summary>
        /// Fetches the entry from the given zip file and returns the byte array contents of that entry
        /// </summary>
        /// <param name="_entry"></param>
        /// <returns></returns>
        public byte[] ReadEntry(ZipEntry _entry)
        {
            Stream s = null;
            try
            {
                // Failures to open the entry stream are only logged here, and execution continues
                // to readAllBytes.
                s = this.zipFile.GetInputStream(_entry);
            }
            catch (InvalidOperationException ioe)
            {
                Params.log("ZIPWrapper.ReadEntry(ZipEntry) InvalidOperationException" + ioe.Message);
            }
            catch (ZipException ze)
            {
                Params.log("ZIPWrapper.ReadEntry(ZipEntry) ZipException" + ze.Message);
            }
            catch (IndexOutOfRangeException ioore)
            {
                Params.log("ZIPWrapper.ReadEntry(ZipEntry) IndexOutOfRangeException" + ioore.Message);
            }
            catch (Exception e)
            {
                Params.log("ZIPWrapper.ReadEntry(ZipEntry) Exception" + e.Message);
            }


            return readAllBytes(s);
        }

        /// <summary>
        /// Copies whatever remains of the stream into memory. When given a ZipInputStream, as
        /// getComment does, that is only the current entry's data.
        /// </summary>
        private static byte[] readAllBytes(Stream s)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }


        public void makeZip(String _zipFileName)
        {
            try
            {
                // File.Create overwrites an existing file at the path; the archive stays open in
                // outStream until closeZip.
                outStream = new ZipOutputStream(File.Create(_zipFileName));
                // Level 0 means no compression, so entries are written at their original size.
                this.outStream.SetLevel(0);
            }
            catch (IOException ioe)
            {
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) makeZip(string): " + ioe.Message);
                Console.WriteLine("Error writing to zip file: " + ioe);
                throw new System.Exception(ioe.Message);
            }
        }

        /// <summary>
        /// The output stream comes from SaveScenarioDirect together with the cookie and script, so
        /// later add calls and closeZip work on that package.
        /// </summary>
        public void makeSimStoreScenario(String _zipFileName, Object _cookie, String _script)
        {
            // Also switches readScript to the script field for this instance.
            this.isSimStoreScenario = true;
            try
            {
                SimboxManager.SaveScenarioDirect(_cookie, _script, _zipFileName, out outStream);
            }
            catch (IOException ioe)
            {
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) makeZip(string): " + ioe.Message);
                Console.WriteLine("Error writing to zip file: " + ioe);
                throw new System.Exception(ioe.Message);
            }
        }

        /// <summary>
        /// Requires makeZip or makeSimStoreScenario first, since outStream is null until then.
        /// </summary>
        public void addToZip(String fileFrom, String entryName)
        {
            if (outStream == null)
            {
                throw new System.Exception(Params.resTranslate("ZipFileNoInitText"));
            }
            try
            {
                byte[] buffer = new byte[0];
                // Captured before reading so that the entry keeps the source file's last write
                // time.
                FileInfo fi = new FileInfo(fileFrom);
                using (FileStream fs = new FileStream(fileFrom, FileMode.Open, FileAccess.Read))
                {
                    buffer = new byte[fs.Length];
                    int l = 0;
                    // Read may return fewer bytes than asked for, so the loop continues until the
                    // whole file length is in the buffer.
                    while (l < fs.Length)
                    {
                        l += fs.Read(buffer, l, buffer.Length - l);
                    }
                }
				{
					ZipEntry entry = new ZipEntry(entryName);
					entry.DateTime = fi.LastWriteTime;
					// The size is known before writing because the whole file is already in
					// memory.
					entry.Size = buffer.Length;

					// Each entry must be put, written and closed in turn before the next
					// PutNextEntry.
					outStream.PutNextEntry(entry);

					outStream.Write(buffer, 0, buffer.Length);
					outStream.CloseEntry();
				}
            }
            catch (IOException ioe)
            {
                // Only I/O errors are logged and replaced with a translated message naming the
                // source file; other exceptions pass through unchanged.
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) addToZip(string, string): " + ioe.Message);
                throw new System.IO.IOException(
                    Params.resTranslate("ErrCopyFileText")
                    + fileFrom + Params.resTranslate("ToZipEntryText"));
            }
        }

        /// <summary>
        /// Writes an in-memory byte array as one entry with no timestamp set. Any failure is logged
        /// and rethrown as an IOException naming the entry.
        /// </summary>
        public void addBytesToZipEntry(String entryName, byte[] bytes)
        {
            if (outStream == null)
            {
                throw new Exception(Params.resTranslate("ZipFileNoInitText"));
            }
            try
            {
                ZipEntry entry = new ZipEntry(entryName);
                entry.Size = bytes.Length;

                outStream.PutNextEntry(entry);

                outStream.Write(bytes, 0, bytes.Length);
                outStream.CloseEntry();
            }
            catch (Exception e)
            {
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) addBytesToZipEntry(string, byte[]): " + e.Message);
                throw new System.IO.IOException(Params.resTranslate("UnableToStoreZipText ") + entryName);
            }
        }

        /// <summary>
        /// Opens the archive by path rather than using zipFile; errors opening it are logged and
        /// rethrown with a translated message naming the path.
        /// </summary>
        public static IEnumerator getEntries(string fullpath)
        {
            try
            {
                using (ZipFile _zip = new ZipFile(fullpath))
                {
                    return _zip.GetEnumerator();
                }
            }
            catch (Exception e)
            {
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) getEntries(string): " + e.Message);
                throw new System.Exception(Params.resTranslate("ErrReadingEntryZipText")
                    + fullpath
                    + Params.resTranslate("NLReasonText")
                    + e.Message);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the enumerator cannot be obtained, for example
        /// when no archive is open for reading.
        /// </summary>
        public IEnumerator getEntries()
        {
            try
            {
                return zipFile.GetEnumerator();
            }
            catch (Exception e)
            {
                Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) getEntries(): " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Calling this with nothing open does nothing, so it is safe to call repeatedly and from
        /// Dispose.
        /// </summary>
        public void closeZip()
        {
            if (outStream != null)
            {
                try
                {
                    // Finish writes the archive's closing directory; without it the written file
                    // cannot be read as a zip archive.
                    outStream.Finish();
                    outStream.Close();
                    outStream.Dispose();
                    outStream = null;
                }
                catch (Exception e)
                {
                    Params.log(DateTime.Now.ToString() + " (ZIPWrapper.cs) closeZip(): " + e.Message);
                    // After a failure the stream is disposed on a best-effort basis and the field
                    // is cleared, so the original exception is rethrown and a later call does not
                    // retry.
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
        /// Opens the archive at _path and returns the text of its Comment.txt entry. It returns an
        /// empty string when the entry is missing or on any error, so callers never see an
        /// exception.
        /// </summary>
        public String getComment(String _path)
        {
            string comment = "";
            try
            {
                int l;
                using (ZipInputStream z = new ZipInputStream(File.OpenRead(_path)))
                {
                    ZipEntry entry;
                    while ((entry = z.GetNextEntry()) != null)
                    {
                        // The name must match exactly; reading stops at the first match.
                        if (entry.Name == "Comment.txt")
                        {
                            byte[] b = readAllBytes(z);
                            l = b.Length;
                            comment = Encoding.GetEncoding(Params.ENCODING).GetString(b);
                            break;
                        }
                    }
                }
            }
            catch (FileNotFoundException e)
            {
                Params.log("(ZIPWrapper.cs) getComment(): " + e.Message);
                // A missing archive is only logged and reported through the debug output; the
                // empty result looks the same as when there is no Comment.txt.
                Params.dbPriOut("Error reading comment file. File Doesn't exist.", 3);
                return "";
            }
            catch (Exception e)
            {
                Params.log("(ZIPWrapper.cs) getComment(): " + e.Message);
                Params.dbPriOut("Error reading comment file.", 3);
                return "";
            }
            return comment;
        }// end getComment(string)

    }

}
