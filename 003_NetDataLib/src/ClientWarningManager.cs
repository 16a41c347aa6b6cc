/*
 * Gathers exceptions, traces and error messages from the whole process into one lazily created
 * shared instance. Each report becomes a timestamped ExceptionData that goes to the log writer
 * unless its priority is switched off. The constructor enables every priority, then applies the
 * configured behaviours on top, and only then opens the writer. The static Get*String helpers turn
 * a stored record's fields into text.
 */
using System;
using System.Configuration;
using NetCommonLib;

namespace NetDataLib
{
    /// <summary>
    /// Process-wide report point for exceptions, traces and errors. Each report becomes an
    /// ExceptionData that ClientWarningWriter appends to the warning log, when the
    /// WarningBehaviourCollection lets that kind of report be logged. The behaviours come from the
    /// appSetting "ClientWarnings" (a WarningBehaviourData list as XML); a kind it does not name is
    /// logged.
    /// </summary>
    public class ClientWarningManager
    {
        private static ClientWarningManager sThis;
        private static readonly object sLock = new object();

        private ClientWarningWriter mWriter;
        private WarningBehaviourCollection mBehaviours = new WarningBehaviourCollection();

        private ClientWarningManager()
        {
            // Seeds one behaviour per prio_enum name, all flags true, before the appSetting is
            // applied over them.
            foreach (string prio in Enum.GetNames(typeof(ExceptionData.prio_enum)))
            {
                mBehaviours.AddBehaviour(prio, true, true, true);
            }
            mBehaviours.ChangeBehaviour(ConfigurationManager.AppSettings["ClientWarnings"]);
            try
            {
                mWriter = new ClientWarningWriter();
            }
            catch (Exception e)
            {
                // Without a writable log folder the reports only go to the console.
                Console.WriteLine("Warning log not available: " + e.Message);
            }
        }

        public static ClientWarningManager get()
        {
            // The lock makes the null check and the creation one step, so threads that call get()
            // at the same time share a single instance.
            lock (sLock)
            {
                if (sThis == null)
                {
                    sThis = new ClientWarningManager();
                }
                return sThis;
            }
        }

        public void reportException(Exception aException)
        {
            reportException(aException, null);
        }

        public void reportException(Exception aException, string aMessage)
        {
            // Example: the message "Load failed" with an InvalidOperationException "bad state"
            // gives "Load failed - InvalidOperationException: bad state". A null exception leaves
            // only the message, with no source or stack.
            string text = aException == null ? "" : aException.GetType().Name + ": " + aException.Message;
            if (!String.IsNullOrEmpty(aMessage))
            {
                text = aMessage + " - " + text;
            }
            Report(ExceptionData.prio_enum.Error, text,
                   aException == null ? null : aException.Source,
                   aException == null ? null : aException.StackTrace);
        }

        public void reportTrace(string aMessage)
        {
            Report(ExceptionData.prio_enum.Trace, aMessage, null, null);
        }

        public void reportError(string aMessage)
        {
            // With no exception to take a stack from, the current call stack is recorded, and it
            // includes this manager's own frames.
            Report(ExceptionData.prio_enum.Error, aMessage, null, Environment.StackTrace);
        }

        private void Report(ExceptionData.prio_enum aPriority, string aText, string aSource, string aStack)
        {
            // With no writer, or when the behaviour for this priority says not to log, the report
            // is dropped before any record is built.
            if (mWriter == null || !mBehaviours.LogWarning(aPriority.ToString()))
            {
                return;
            }
            ExceptionData data = new ExceptionData();
            data.mPriority = aPriority;
            data.mDateTime = DateTime.Now;
            data.mText = aText;
            data.mSource = aSource;
            data.mStack = aStack;
            mWriter.AddData(data);
        }

        public static string GetPrioString(ExceptionData aData)
        {
            return aData.mPriority.ToString();
        }

        public static string GetWarningString(ExceptionData aData)
        {
            // Null fields come back as "", so these getters never hand null text to a reader of a
            // record.
            return aData.mText ?? "";
        }

        public static string GetSourceString(ExceptionData aData)
        {
            return aData.mSource ?? "";
        }

        public static string GetStackString(ExceptionData aData)
        {
            return aData.mStack ?? "";
        }
    }
}
