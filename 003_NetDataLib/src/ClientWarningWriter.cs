/*
 * Writes log entries as XML fragments to a per-run text file under the temp folder, off the
 * caller's thread. The constructor picks a Client or Server folder from app settings, trims the
 * folder when it exceeds maxSize, writes an .xml wrapper whose external entity pulls in the .txt
 * file, and refreshes a folder shortcut. AddData queues entries and starts a thread-pool Worker
 * when the queue was empty, and Worker drains the queue through WriteData, which formats each
 * entry and appends it via EnsureWriteText under writeLock.
 */
using NetCommonLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;

namespace NetDataLib
{
  /// <summary>This class is used in ClientWarningManager to output logmessages to file.</summary>
  internal class ClientWarningWriter
  {
    private const string SIMSW_FOLDER_NAME = "SimSW";
    private int messagesToSizeCheck = 0;
    /// <summary>
    /// Numbers each EnsureWriteText call so its retry and failure debug messages can be matched up.
    /// </summary>
    private int writeCount = 0;

    [DllImport("kernel32.dll")]
    private static extern void OutputDebugString(string lpOutputString);

    private Queue<ExceptionData> theQueue = new Queue<ExceptionData>();
    private string fileName = "";
    private string pathName = "Logs";
    /// <summary>
    /// Limit in bytes for all files in the log folder; above it, one old file is deleted per check.
    /// </summary>
    private int maxSize = 10000000;
    private Object writeLock = new Object();

    public ClientWarningWriter()
    {
      String target = "";
      String program = "";

      String enableInstructorMonitor = System.Configuration.ConfigurationManager.AppSettings["enableInstructorMonitor"];
      String enablePupilMonitor = System.Configuration.ConfigurationManager.AppSettings["enablePupilMonitor"];

      // Only the exact string "true" enables a mode, and the instructor setting wins when both are
      // set.
      if (enableInstructorMonitor == "true")
      {
        target = "Client";
        program = "IA Client";
      }
      else if (enablePupilMonitor == "true")
      {
        target = "Client";
        program = "PM Client";
      }
      else
      {
        target = "Server";
        program = "Server";
      }

      // pathName ends with a directory separator, because file names are appended to it directly.
      pathName = System.IO.Path.GetTempPath() + SIMSW_FOLDER_NAME + "\\" + target + "\\Logs\\";
      pathName = pathName.Replace('\\', Path.DirectorySeparatorChar);

      DateTime currentTime = DateTime.Now;
      // The name has minute resolution and begins with the program name, whose first six
      // characters DeleteOldestFile uses to find this program's logs.
      fileName = program + " log " + currentTime.ToString("yyyy-MM-dd HHmm");

      // GetDirectorySize also creates a missing log folder, which the StreamWriter below needs
      // because it does not create directories.
      if (GetDirectorySize() > maxSize)
      {
        DeleteOldestFile();
      }

      StreamWriter writer = new StreamWriter(pathName + fileName + ".xml");
      XmlTextWriter fileWriter = new XmlTextWriter(writer);
      fileWriter.Formatting = Formatting.Indented;

      fileWriter.WriteStartDocument();
      // The DOCTYPE declares an external entity naming the .txt file and Messages references it,
      // so an XML reader that resolves entities sees every appended entry inside one root; the
      // .txt on its own has no root element.
      fileWriter.WriteDocType("logfile", null, null, "<!ENTITY messages SYSTEM \"" + fileName + ".txt\">");

      fileWriter.WriteStartElement("Messages");
      fileWriter.WriteEntityRef("messages");
      fileWriter.WriteEndElement();

      fileWriter.Flush();
      fileWriter.Close();
      writer.Close();

      String folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + SIMSW_FOLDER_NAME + Path.DirectorySeparatorChar + target;
      String description = String.Format("Click here to open {0} logs", target);
      String source = folder + Path.DirectorySeparatorChar + description + ".lnk";

      if (!File.Exists(source))
      {
        Directory.CreateDirectory(folder);
      }
      UpdateFolderShortCut(source, pathName, description);
    }

    public void UpdateFolderShortCut(String source, String folder, String description)
    {
      IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();
      IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(source);
      // CreateShortcut loads an existing .lnk, so an existing shortcut is rewritten only when its
      // target contains "explorer".
      if (!File.Exists(source) || shortcut.TargetPath.Contains("explorer"))
      {
        shortcut.TargetPath = folder;
        shortcut.Description = description;
        shortcut.Save();
      }
    }

    public void AddData(ExceptionData aData)
    {
      bool empty = false;

      lock (theQueue)
      {
        empty = theQueue.Count == 0;
        theQueue.Enqueue(aData);
      }

      // A worker is started only by the call that finds the queue empty, because a running Worker
      // keeps dequeuing; a new worker can still start while the previous one writes its last
      // entry, which is why the file append is locked.
      if (empty)
        ThreadPool.QueueUserWorkItem(new WaitCallback(Worker));
    }

    public static void DebugOutput(string text)
    {
      OutputDebugString("OutputDebugString: " + text);
      Console.WriteLine("Console: " + text);
      System.Diagnostics.Trace.WriteLine("Diagnostics.Trace: " + text);
    }

    private void EnsureWriteText(string path, string text)
    {
      this.writeCount++;
      int count = this.writeCount;
      bool wasError = false;

      // Up to ten attempts with a 100 ms sleep after each failure, so a locked file is retried for
      // about one second before the method throws.
      for (int i = 0; i < 10; i++)
      {
        try
        {
          lock (this.writeLock)
          {
            File.AppendAllText(path, text);
            if (wasError)
            {
              DebugOutput("ClientWarningWriter. Succeeded writing to file after error (Function call number=" + count + ")");
            }
            return;
          }
        }
        catch(Exception e)
        {
          wasError = true;
          DebugOutput("ClientWarningWriter. Could not write to file, trying again (Function call number=" + count + ") " + e.Message);
        }
        Thread.Sleep(100);
      }
      string message = "ClientWarningWriter. Failed writing to file (Function call number=" + count + ")";
      DebugOutput(message);
      throw new Exception(message);
    }

    private void WriteData(ExceptionData aData)
    {
      messagesToSizeCheck = 0;
      try
      {
        // A failed size check or deletion is swallowed below, so the entry is still written.
        if (messagesToSizeCheck <= 0 && GetDirectorySize() > maxSize)
        {
          DeleteOldestFile();
          messagesToSizeCheck = 10;
        }
      }
      catch (Exception) { }

      StringWriter stringy = new StringWriter();
      using (XmlTextWriter fileWriter = new XmlTextWriter(stringy))
      {
        fileWriter.Formatting = Formatting.Indented;

        // The entry is a rootless fragment: an element named by priority holding Time, Text,
        // Source and, only for Fatal, Error and Warning, Stack.
        fileWriter.WriteStartElement(ClientWarningManager.GetPrioString(aData));
        fileWriter.WriteElementString("Time", aData.mDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        String warningStr = ClientWarningManager.GetWarningString(aData);
        fileWriter.WriteElementString("Text", warningStr);
        DebugOutput(warningStr);
        fileWriter.WriteElementString("Source", ClientWarningManager.GetSourceString(aData));
        switch (aData.mPriority)
        {
          case ExceptionData.prio_enum.Fatal:
          case ExceptionData.prio_enum.Error:
          case ExceptionData.prio_enum.Warning:
            fileWriter.WriteElementString("Stack", ClientWarningManager.GetStackString(aData));
            break;
        }
      }

      string text = stringy.ToString();

      {
        string path = pathName + fileName + ".txt";
        EnsureWriteText(path, text);
      }
    }

    private void Worker(object stateInfo)
    {
      ExceptionData ed;
      bool moreData = true;

      // moreData is taken under the same lock as the dequeue, so the loop ends only after the
      // queue was seen empty; an exception from WriteData drops just that entry.
      while (moreData)
      {
        lock (theQueue)
        {
          ed = null;

          if (theQueue.Count > 0)
          {
            ed = theQueue.Dequeue();
          }

          moreData = theQueue.Count > 0;
        }

        if (ed != null)
        {
          try
          {
            WriteData(ed);
          }
          catch (Exception) { }
        }
      }
    }
    
    /// <summary>
    /// Sums the lengths of files directly in the folder, creating the folder first so that a
    /// missing path is not an error.
    /// </summary>
    private long GetDirectorySize()
    {
      long directorySize = 0;
      DirectoryInfo di = new DirectoryInfo(pathName);
      if (!di.Exists)
        di = Directory.CreateDirectory(pathName);

      FileInfo[] files = di.GetFiles();
      foreach (FileInfo fi in files)
        directorySize += fi.Length;

      return directorySize;
    }
    
    private void DeleteOldestFile()
    {
      DirectoryInfo di = new DirectoryInfo(pathName);
      if (!di.Exists)
        return;

      FileInfo oldest = null;
      // Matches only names starting with the first six characters of fileName, such as "Server" or
      // "IA Cli", so logs of the other programs are not candidates.
      FileInfo[] files = di.GetFiles(fileName.Substring(0, 6) + "*");
      foreach (FileInfo fi in files)
      {
        if (oldest == null)
          oldest = fi;
        else if (fi.CreationTime < oldest.CreationTime)
          oldest = fi;
      }

      // The file with the earliest creation time is deleted unless its name without extension
      // equals fileName, which protects both this run's .xml and .txt; a file still in use raises
      // IOException and is skipped, and only one file goes per call.
      if (oldest != null)
        if (!Path.GetFileNameWithoutExtension(oldest.Name).Equals(fileName))
        {
          try
          {
            oldest.Delete();
          }
          catch (IOException) { }
        }
    }
  }
}
