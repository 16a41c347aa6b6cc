/*
 * Writes client warnings to a log in the temp folder, using a queue that is drained on the thread
 * pool so callers of AddData do not wait on disk I/O. The constructor picks the log folder and a
 * per-minute file name, trims the folder if it is over the size limit, and writes an XML wrapper
 * that pulls in the text log. Each queued ExceptionData becomes an indented XML fragment appended
 * to the .txt file. Appends are retried and serialized on writeLock, and the oldest log of the
 * same name prefix is deleted when the folder grows past maxSize.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using System.Xml;

using NetCommonLib;
using NetClientLib;


namespace NetDataLib {
    internal class ClientWarningWriter {
        [DllImport( "kernel32.dll" )]
        static extern void OutputDebugString( string lpOutputString );

        /// <summary>
        /// Shared between AddData and Worker. It is locked on itself, and its being empty decides
        /// whether a new worker must be started.
        /// </summary>
        private Queue<ExceptionData> theQueue = new Queue<ExceptionData>();

        private string fileName = "";
        private string pathName = "Logs";
        /// <summary>
        /// Byte limit compared against the sum of all top-level files in pathName, not against one
        /// file.
        /// </summary>
        private int maxSize = 10000000; //Approx. 10 MB
        private int messagesToSizeCheck = 0;
        private int writeCount = 0;
        private object writeLock = new object();
        private const string SIMSW_FOLDER_NAME = "SimSW";

        public ClientWarningWriter() {
            string clientName = "";
            string subFolder = "";
            string isIAClient = "true";
            string isPMClient = "false";
            if (isIAClient == "true") {
                subFolder = "Client";
                clientName = "IA Client";
            } else if (isPMClient == "true") {
                subFolder = "Client";
                clientName = "PM Client";
            } else {
                subFolder = "Server";
                clientName = "Server";
            }
            // The folder is created later by GetDirectorySize, which must run before the
            // StreamWriter below opens a file here.
            pathName = Path.GetTempPath() + @"SimSW\" + subFolder + @"\Logs\";
            pathName = pathName.Replace(@"/", "");

            DateTime extractedDate = System.DateTime.Now;
            // The name has minute resolution, so writers created in the same minute share one log
            // file name.
            fileName = clientName + " log " + extractedDate.ToString("yyyy-MM-dd HHmm");
            if (this.GetDirectorySize() > maxSize)
                this.DeleteOldestFile();

            // Create an XML file that includes the text file
            StreamWriter meFile = new StreamWriter(pathName + fileName + ".xml");
            XmlTextWriter meTextWriter = new XmlTextWriter(meFile);
            meTextWriter.Formatting = Formatting.Indented;
            meTextWriter.WriteStartDocument();
            // The DOCTYPE declares an external entity pointing at the sibling .txt file, and the
            // Messages element references it. Because of that, the text log can stay a plain
            // sequence of appended fragments while the .xml file is still one well-formed
            // document.
            meTextWriter.WriteDocType("logfile", null, null, "<!ENTITY messages SYSTEM \"" + fileName + ".txt\">");
            meTextWriter.WriteStartElement("Messages");
            meTextWriter.WriteEntityRef("messages");
            meTextWriter.WriteEndElement();
            meTextWriter.Flush();
            meTextWriter.Close();
            meFile.Close();

            String sourceFolder = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Path.DirectorySeparatorChar + SIMSW_FOLDER_NAME + Path.DirectorySeparatorChar + subFolder;
            String description = String.Format( "Click here to open {0} logs", subFolder );
            String source = sourceFolder + Path.DirectorySeparatorChar + description + ".lnk";

            // Only the folder holding the shortcut is created here; the shortcut itself is left to
            // UpdateFolderShortCut.
            if ( !File.Exists( source ) ) {
                Directory.CreateDirectory( sourceFolder );
            }

            UpdateFolderShortCut( source, pathName, description );
        }

        /// <summary>Updates folder shortcut to new value</summary>
        /// 
        /// <param name="source">Path to shortcut</param>
        /// <param name="folder">Folder to point the shortcut to</param>
        /// <param name="description">Shortcut description</param>
        /// 
        public void UpdateFolderShortCut( String source, String folder, String description ){
        }

        public void AddData(NetCommonLib.ExceptionData aData) {
            bool isEmpty = false;

            // The emptiness test and the enqueue happen under one lock, so that a worker that has
            // just found the queue empty and stopped is matched by a new worker being started
            // here.
            lock (theQueue) {
                isEmpty = (theQueue.Count == 0);
                theQueue.Enqueue(aData);
            }

            // When the queue was not empty, a running worker will pick the item up, so no second
            // work item is queued.
            if (isEmpty) {
                ThreadPool.QueueUserWorkItem(new WaitCallback(Worker));
            }
        }

        /// <summary>
        /// Sends the same text to the debugger, the console and Trace, each with its own prefix.
        /// </summary>
        public static void DebugOutput( string text ) {
            OutputDebugString( "OutputDebugString: " + text );
            Console.WriteLine( "Console: " + text );
            System.Diagnostics.Trace.WriteLine( "Diagnostics.Trace: " + text );
        }

        private void EnsureWriteText( string path, string text ) {
            writeCount++;
            int functionCallCount = writeCount;
            bool isError = false;
            // Up to 10 attempts with a 100 ms sleep after each failure, which is about one second
            // in total. The lock is released during the sleep so that other writers are not
            // blocked.
            for ( int i = 0; i < 10; i++ ) {
                lock ( writeLock ) {
                    try {
                        System.IO.File.AppendAllText( path, text );
                        if ( isError ) {
                            DebugOutput( "ClientWarningWriter. Succeeded writing to file after error (Function call number=" + functionCallCount + ")" );
                        }
                        return;
                    }
                    catch ( Exception e ) {
                        isError = true;
                        DebugOutput( "ClientWarningWriter. Could not write to file, trying again (Function call number=" + functionCallCount + ") " + e.Message );
                    }
                }
                System.Threading.Thread.Sleep( 100 );
            }
            string error = "ClientWarningWriter. Failed writing to file (Function call number=" + functionCallCount + ")";
            DebugOutput( error );
            // Reaching here means all attempts failed. Worker catches the exception and goes on to
            // the next message.
            throw new Exception( error );
        }

        private void WriteData(NetCommonLib.ExceptionData aData) {
            messagesToSizeCheck = 0;
            try {
                if (messagesToSizeCheck <= 0)
                    if (this.GetDirectorySize() > maxSize) {
                        this.DeleteOldestFile();
                        messagesToSizeCheck = 10;
                    }
            } catch (Exception) { };

            StringWriter meStringWriter = new StringWriter();
            using (XmlTextWriter meTextWriter = new XmlTextWriter(meStringWriter)) {
                meTextWriter.Formatting = Formatting.Indented;
                // The root element name comes from the message priority, so each fragment is named
                // after its priority.
                meTextWriter.WriteStartElement(ClientWarningManager.GetPrioString(aData));
                meTextWriter.WriteElementString("Time", aData.mDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                string warningText = ClientWarningManager.GetWarningString(aData);
                meTextWriter.WriteElementString("Text", warningText);

                DebugOutput( warningText );
                
                meTextWriter.WriteElementString("Source", ClientWarningManager.GetSourceString(aData));
                // A Stack element is written only for these three priorities. Other messages carry
                // just Time, Text and Source.
                switch (aData.mPriority) {
                    case NetCommonLib.ExceptionData.prio_enum.PRIO_8:
                    case NetCommonLib.ExceptionData.prio_enum.SIM_ERROR:
                    case NetCommonLib.ExceptionData.prio_enum.PROGRAM_ERROR:
                        meTextWriter.WriteElementString("Stack", ClientWarningManager.GetStackString(aData));
                        break;
                }
            }
            string text = meStringWriter.ToString();
                    string path = pathName + fileName + ".txt";
                    EnsureWriteText( path, text );
        }

        /// <summary>
        /// Runs on a thread-pool thread and keeps dequeuing one item at a time until it finds the
        /// queue empty. Writing happens outside the queue lock, so AddData is never blocked by file
        /// I/O.
        /// </summary>
        private void Worker(object stateInfo) {
            ExceptionData data;
            bool isContinue = true;
            while (isContinue) {
                lock (theQueue) {
                    data = null;
                    if (theQueue.Count > 0)
                        data = theQueue.Dequeue();
                    // An exception thrown by WriteData is caught below, so the worker goes on
                    // draining the queue.
                    isContinue = theQueue.Count > 0;
                }
                if (data != null)
                    try {
                        WriteData(data);
                    } catch (Exception) { };
            }
        }

        /// <summary>
        /// If the directory is missing it is created, so the first call returns 0. Only files
        /// directly in pathName are counted.
        /// </summary>
        private long GetDirectorySize() {
            long sum = 0;
            DirectoryInfo di = new DirectoryInfo(pathName);
            if (!di.Exists)
                di = System.IO.Directory.CreateDirectory(pathName);

            FileInfo[] files = di.GetFiles();
            foreach (FileInfo finfo in files) {
                sum += finfo.Length;
            }
            return sum;
        }

        private void DeleteOldestFile() {
            DirectoryInfo di = new DirectoryInfo(pathName);
            if (!di.Exists)
                return;
            FileInfo fileInfo = null;
            // The match uses the first six characters of the current name; for "IA Client log …"
            // the pattern is "IA Cli*". This needs fileName to be at least six characters long.
            FileInfo[] files = di.GetFiles(fileName.Substring(0,6) + "*");
            foreach (FileInfo finfo in files) {
                if (fileInfo == null)
                    fileInfo = finfo;
                else if (finfo.CreationTime < fileInfo.CreationTime)
                    fileInfo = finfo;
            }
            // One file is removed per call: the earliest created. Files whose name without
            // extension equals the current fileName are skipped, so the active .xml and .txt pair
            // is kept. An IOException on delete is ignored.
            if (fileInfo != null)
                if (!Path.GetFileNameWithoutExtension(fileInfo.Name).Equals(fileName))
                    try {
                        fileInfo.Delete();
                    } catch (IOException) { };
        }
    }
}
