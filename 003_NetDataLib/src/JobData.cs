/*
 * Serializable job descriptor with a name, revision, send settings and six Int64 counters, plus a
 * copy constructor.
 */
using System;

namespace NetDataLib
{
  [Serializable]public class JobData
  {
    public string mName;
    public string mRevision;
    public bool mSendOnChange;
    public Int64 mSendInterval;
    public Int64 mReceiveCounter;
    public Int64 mReceiveTotalCounter;
    public Int64 mSendCounter;
    public Int64 mSendTotalCounter;
    public Int64 mJobsTotalCounter;

    public JobData() { }

    /// <summary>
    /// Copies every field, and the strings are immutable, so later changes to either object do not
    /// affect the other; a null org throws.
    /// </summary>
    public JobData(JobData org)
    {
      mName = org.mName;
      mRevision = org.mRevision;
      mSendOnChange = org.mSendOnChange;
      mSendInterval = org.mSendInterval;
      mReceiveCounter = org.mReceiveCounter;
      mReceiveTotalCounter = org.mReceiveTotalCounter;
      mSendCounter = org.mSendCounter;
      mSendTotalCounter = org.mSendTotalCounter;
      mJobsTotalCounter = org.mJobsTotalCounter;
    }
  }
}
