/*
 * Sends ContentsData to peers through a multicast transport delegate and receives DataPackets,
 * using per-job send counters to detect lost or stale packets. Send applies the send-interval
 * gate, asks the fetch delegate for contents and passes them to SendRaw. SendRaw stamps each
 * packet with a new JobData built from this job's own, plus a process-wide sequence number.
 * Receive either processes a packet at once or inserts it into a queue sorted by that sequence
 * number, which ProcessBufferedData drains. ProcessPacket compares each packet's send counter with
 * the expected one, and a mismatch starts a reset that lasts until a packet with counter 0 or no
 * JobData arrives.
 */
using System;
using System.Collections.Generic;

namespace NetDataLib
{
   //
   // You can synchronize the different methods by using DataTransmitJob as the class to lock.
   //
   public class DataTransmitJob
   {
      /// <summary>
      /// Orders packets by the process-wide number stamped in SendRaw, with null sorting before any
      /// packet; for counters 5 and 7 Compare is negative, so 5 comes first.
      /// </summary>
      private class PacketComparer : IComparer<DataPacket>
      {
         public int Compare( DataPacket x, DataPacket y)
         {
            if (x == null)
            {
               if (y == null)
               {
                  return 0;
               }
               else
               {
                  return -1;
               }
            }
            else
            {
               if (y == null)
               {
                  return 1;
               }
               else
               {
                  return x.mJobData.mJobsTotalCounter.CompareTo( y.mJobData.mJobsTotalCounter);
               }
            }
         }
      }

      /// <summary>
      /// Shared by every instance in the process and pre-incremented in SendRaw before the
      /// transport is called, so numbers are consumed even by failed sends.
      /// </summary>
      private static long mAccumulatedSendCounter = 0;
      private DataPacketDelegate mOnProcessReceivedDataDelegate = null;
      private DataPacketDelegate mOnSendDataCallbackDelegate = null;
      private RetrieveContentsDataDelegate mOnSendDataFetchDelegate = null;
      private ContentsData mSendData = null;

      private JobData mJobData = null;

      private FormatterType mContentFormatterType;

      private List<DataPacket> mReceivedDataQueue = null;
      private long mFirstSendTick = 0;
      private long mLastSendTick = 0;
      private long mNumberOfSendErrors = 0;
      private long mTotalNumberOfSendErrors = 0;
      private long mFirstReceiveTick = 0;
      private long mLastReceiveTick = 0;
      /// <summary>
      /// -1 means no sequence is established yet; it is set at construction, in
      /// AddTransportationLink and after 20 receive errors, and ProcessPacket reacts to it by
      /// starting a reset.
      /// </summary>
      private long mExpectedReceivedCounter = -1;
      private long mNumberOfReceiveErrors = 0;
      private long mTotalNumberOfReceiveErrors = 0;

      private bool mReceiveAsynchronously;
      /// <summary>
      /// True from ResetCommunication until ProcessPacket accepts a packet with no positive send
      /// counter.
      /// </summary>
      private bool mResetInProgress;
      /// <summary>
      /// Consumed by the next Send, which then forces a full resend.
      /// </summary>
      private bool mPerformResend;

      /// <summary>
      /// Invoked with the job name when a reset starts, if any handler is attached.
      /// </summary>
      public IncorrectPacketNo mNotifyWhenPackageLoss;

      private PacketComparer mPacketComparer = new PacketComparer();

      public DataTransmitJob( string aUniqueId,
                              DataPacketDelegate aOnSendDataCallbackDelegate,
                              RetrieveContentsDataDelegate aOnSendDataFetchDelegate,
                              DataPacketDelegate aOnProcessReceivedDataDelegate,
                              FormatterType aFormatterType,
                              bool aSendOnChange,
                              int aSendInterval,
                              bool aReceiveAsynchronously)
      {
         mJobData = new JobData();
         mJobData.mName = aUniqueId;
         mJobData.mSendOnChange = aSendOnChange;
         mJobData.mSendInterval = aSendInterval;
         mJobData.mReceiveCounter = 0;
         mJobData.mReceiveTotalCounter = 0;
         mJobData.mSendCounter = 0;
         mJobData.mSendTotalCounter = 0;
         mJobData.mJobsTotalCounter = 0;

         mContentFormatterType = aFormatterType;
         mOnSendDataFetchDelegate = aOnSendDataFetchDelegate;
         mOnProcessReceivedDataDelegate = aOnProcessReceivedDataDelegate;
         mOnSendDataCallbackDelegate = aOnSendDataCallbackDelegate;

         mReceivedDataQueue = new List<DataPacket>();
         mFirstSendTick = 0;
         mLastSendTick = 0;
         mNumberOfSendErrors = 0;
         mTotalNumberOfSendErrors = 0;
         mFirstReceiveTick = 0;
         mLastReceiveTick = 0;
         mExpectedReceivedCounter = -1;
         mNumberOfReceiveErrors = 0;
         mTotalNumberOfReceiveErrors = 0;
         mReceiveAsynchronously = aReceiveAsynchronously;
         mResetInProgress = false;
      }

      /// <summary>
      /// Besides adding the transport, this forgets the receive sequence and schedules a forced
      /// resend, so the next Send goes out with send counter 0 that peers can resynchronise on.
      /// </summary>
      public void AddTransportationLink( DataPacketDelegate aTransport)
      {
         mOnSendDataCallbackDelegate += aTransport;

         mExpectedReceivedCounter = -1;
         mPerformResend = true;
         ResetStatistics();
      }

      public DataPacketDelegate GetDataPacketDelegate()
      {
         return mOnProcessReceivedDataDelegate;
      }

      public double GetActualReceiveFrequency()
      {
         if (0 == mJobData.mReceiveCounter)
         {
            return 0;
         }
         // Ticks are 100 ns, so 10^7 per second; 50 receives over 5 s (5e7 ticks) gives 10 per
         // second. A nonzero counter implies IncReceiveStatistics already set mFirstReceiveTick.
         return mJobData.mReceiveCounter * 10000000.0 / (DateTime.Now.Ticks - mFirstReceiveTick);
      }

      public double GetActualSendFrequency()
      {
         if (0 == mJobData.mSendCounter)
         {
            return 0;
         }
         return mJobData.mSendCounter * 10000000.0 / (DateTime.Now.Ticks - mFirstSendTick);
      }

      public FormatterType GetFormatterType()
      {
         return mContentFormatterType;
      }

      public JobData GetJobData()
      {
         return mJobData;
      }

      public long GetNumberOfReceives()
      {
         return mJobData.mReceiveCounter;
      }

      public long GetReceiveErrorCount()
      {
         return mNumberOfReceiveErrors;
      }

      public long GetSendErrorCount()
      {
         return mNumberOfSendErrors;
      }

      public long GetTimeSinceLastReceive()
      {
         // Returns -1 while nothing has been received, otherwise milliseconds since the last
         // received packet.
         if (mLastReceiveTick <= 0)
         {
            return -1;
         }
         return ( DateTime.Now.Ticks - mLastReceiveTick) / TimeSpan.TicksPerMillisecond;
      }
      public long GetTimeToNextSendAll()
      {
         // A negative interval disables periodic sending; Send and ClearData then see -1, which
         // fails their 0 < check, so every call goes ahead.
         if (mJobData.mSendInterval < 0)
         {
            return -1;
         }
         // With interval 1000 and the last send 400 ms ago this returns 600. Before any send
         // mLastSendTick is 0, the elapsed time is huge and the result is 0.
         long lTimeSinceLastSend = (DateTime.Now.Ticks - mLastSendTick) / TimeSpan.TicksPerMillisecond;
         if (lTimeSinceLastSend > mJobData.mSendInterval)
         {
            return 0;
         }
         return mJobData.mSendInterval - lTimeSinceLastSend;
      }

      public void ResendNextTime()
      {
         mPerformResend = true;
      }

      public long GetTotalNumberOfReceives()
      {
         return mJobData.mReceiveTotalCounter;
      }

      public long GetTotalReceiveErrorCount()
      {
         return mTotalNumberOfReceiveErrors;
      }

      public long GetTotalSendErrorCount()
      {
         return mTotalNumberOfSendErrors;
      }

      public DataPacketDelegate GetTransportationLink()
      {
         return mOnSendDataCallbackDelegate;
      }

      public virtual string GetUniqueId()
      {
         return mJobData.mName;
      }

      public void Receive( DataPacket aPacket)
      {
         // Synchronous mode processes on the caller's thread; otherwise the packet waits until
         // ProcessBufferedData is called.
         if (false == mReceiveAsynchronously)
         {
            ProcessPacket( aPacket);
         }
         else
         {
            lock (mReceivedDataQueue)
            {
               // A miss returns the complement of the insertion point; for queued numbers [3,5,8]
               // and packet 6 it returns ~2, giving [3,5,6,8]. An equal number inserts at the
               // found index.
               int index = mReceivedDataQueue.BinarySearch( aPacket, mPacketComparer);
               if (index < 0)
               {
                  index = ~index;
               }
               mReceivedDataQueue.Insert( index, aPacket);
            }
         }
      }

      public void ProcessBufferedData()
      {
         DataPacket packetToProcess;
         do
         {
            // The lock covers only the dequeue, so ProcessPacket runs unlocked and Receive can
            // keep queuing; packets that arrive during the loop are drained too, lowest number
            // first.
            lock (mReceivedDataQueue)
            {
               if (0 < mReceivedDataQueue.Count)
               {
                  packetToProcess = mReceivedDataQueue[0];
                  mReceivedDataQueue.RemoveAt( 0);
               }
               else
               {
                  packetToProcess = null;
               }
            }
            if (null != packetToProcess)
            {
               ProcessPacket( packetToProcess);
            }
         } while (null != packetToProcess);
      }

      public void RemoveTransportationLink( DataPacketDelegate aTransport)
      {
         mOnSendDataCallbackDelegate -= aTransport;
      }

      public int ResetCommunication( bool aForce)
      {
         // Notifies only when entering the reset state, unless forced. The return value is always
         // 0.
         if ((false == mResetInProgress) || aForce)
         {
            if (mNotifyWhenPackageLoss != null)
            {
               mNotifyWhenPackageLoss( mJobData.mName);
            }
            mResetInProgress = true;
         }
         return 0;
      }

      /// <summary>
      /// Clears the per-period send and receive counters and first ticks used by the frequency
      /// getters; totals and last-tick values remain.
      /// </summary>
      public int ResetStatistics()
      {
         mFirstSendTick = 0;
         mJobData.mSendCounter = 0;
         mNumberOfSendErrors = 0;

         mFirstReceiveTick = 0;
         mJobData.mReceiveCounter = 0;
         mNumberOfReceiveErrors = 0;
         return 0;
      }

      public int SetSendData( ContentsData aContentsData)
      {
         mSendData = aContentsData;
         return 0;
      }

      public long ClearData()
      {
         // Applies the same interval gate and content fetch as Send, but it never forces a resend
         // and never calls SendRaw.
         bool lForceResendAll = false; // we do not want to clear anything, in case we use dicts
         long lTimeToNextSendAll = GetTimeToNextSendAll();
         if ((false == mJobData.mSendOnChange) &&
             (false == lForceResendAll) &&
             (0 < lTimeToNextSendAll))
         {
            return lTimeToNextSendAll;
         }
         // The timestamp moves only when the interval is due, so extra sends between intervals do
         // not delay the next periodic one.
         if (0 == lTimeToNextSendAll)
         {
            mLastSendTick = DateTime.Now.Ticks;
         }

         ContentsData lContentsData = null;
         if (null == mOnSendDataFetchDelegate)
         {
            lContentsData = mSendData;
         }
         else
         {
            lContentsData = new ContentsData();

            lContentsData.mLayoutKind = LayoutKind.KV;
            lContentsData.mFormatterType = mContentFormatterType;
            lContentsData.mOrderIsCritical = true;
            if (lForceResendAll)
            {
               lContentsData.mLayoutKind = LayoutKind.SEQUENTIAL;
               mJobData.mSendCounter = 0;
            }
            mOnSendDataFetchDelegate( ref lContentsData);
         }

         return this.GetTimeToNextSendAll();
      }

      public long Send( bool aForceResendAll)
      {
         // A pending resend overrides the argument and is cleared here, so it applies to one call
         // only.
         if (mPerformResend)
         {
            aForceResendAll = true;
            mPerformResend = false;
         }

         long lTimeToNextSendAll = GetTimeToNextSendAll();
         // Skips only when the job is not send-on-change, nothing forces a send and time remains;
         // with 600 ms left and both flags false it returns 600 without sending.
         if ((false == mJobData.mSendOnChange) &&
             (false == aForceResendAll) &&
             (0 < lTimeToNextSendAll))
         {
            return lTimeToNextSendAll;
         }
         if (0 == lTimeToNextSendAll)
         {
            mLastSendTick = DateTime.Now.Ticks;
         }

         ContentsData lContentsData = null;
         if (null == mOnSendDataFetchDelegate)
         {
            lContentsData = mSendData;
         }
         else
         {
            // The fetch delegate receives a fresh key-value container in this job's format, marked
            // order-critical.
            lContentsData = new ContentsData();
            lContentsData.mLayoutKind = LayoutKind.KV;
            lContentsData.mFormatterType = mContentFormatterType;
            lContentsData.mOrderIsCritical = true;
            // A forced resend uses the SEQUENTIAL layout and resets the send counter, so the
            // packet carries counter 0, which receivers accept during a reset and resynchronise
            // on.
            if (aForceResendAll)
            {
               lContentsData.mLayoutKind = LayoutKind.SEQUENTIAL;
               mJobData.mSendCounter = 0;
            }
            // The delegate receives the container by ref and may replace or null it; a null
            // container or null mData means nothing is sent.
            mOnSendDataFetchDelegate( ref lContentsData);
         }

         if (null != lContentsData)
         {
            if (null != lContentsData.mData)
            {
               this.SendRaw( lContentsData);
            }
         }

         return this.GetTimeToNextSendAll();
      }

      /// <summary>
      /// A null argument falls back to mSendData; failures return -10 through SendError.
      /// </summary>
      public long SendRaw( ContentsData aContentsData)
      {
         if (null == aContentsData)
         {
            aContentsData = mSendData;
         }

         if (null == aContentsData)
         {
            return SendError();
         }

         if (null == mOnSendDataCallbackDelegate)
         {
            return SendError();
         }

         long lRes;
         DataPacket lPacket;
         // Locking mJobData serialises building the packet and calling the transport for this job.
         lock (mJobData)
         {
            lPacket = new DataPacket();
            lPacket.mSenderId = HostNameInfo.GetLocalNameGiven();
            lPacket.mContentsData = aContentsData;
            lPacket.mJobData = new JobData( mJobData);
            lPacket.mJobData.mJobsTotalCounter = ++mAccumulatedSendCounter;

            // For a multicast delegate the value returned is that of the last handler invoked;
            // zero or negative counts as a send error.
            lRes = mOnSendDataCallbackDelegate( lPacket);
         }
         if (lRes <= 0)
         {
            return SendError();
         }

         // Counters rise only after a successful send and after the packet was built, so it
         // carries the value before the increment: the first send after a forced resend carries 0
         // and leaves the job at 1.
         mJobData.mSendCounter++;
         mJobData.mSendTotalCounter++;
         if (0 == mFirstSendTick)
         {
            mFirstSendTick = DateTime.Now.Ticks;
         }

         return lRes;
      }

      //
      // Private functions
      //
      private int IncReceiveStatistics( long aIncrease)
      {
         // Updates both per-period and total counters, and sets the first-receive tick once so the
         // frequency getters have a start time.
         mJobData.mReceiveTotalCounter += aIncrease;
         mJobData.mReceiveCounter += aIncrease;
         mLastReceiveTick = DateTime.Now.Ticks;
         if (0 == mFirstReceiveTick)
         {
            mFirstReceiveTick = mLastReceiveTick;
         }
         return 0;
      }

      private void ProcessPacket( DataPacket aPacket)
      {
         // During a reset, packets with a positive send counter are dropped; the first one with
         // counter 0 or no JobData ends the reset and is processed normally.
         if (mResetInProgress)
         {
            if (aPacket.mJobData != null && 0 < aPacket.mJobData.mSendCounter)
            {
               // Ignore packages that do not have a restart counter. They should only appear if
               // another client that is not restarting has received packages sent by a client that
               // has performed a restart but has not itself performed a restart.
               return;
            }
            mResetInProgress = false;
            // and process the rest of the code even though the counter indication says that we should ignore it.
         }
         else if (aPacket.mContentsData != null && aPacket.mContentsData.mOrderIsCritical &&
                  aPacket.mJobData != null && 0 < aPacket.mJobData.mSendCounter)
         {
            // No sequence established yet, so a positive counter cannot be checked; a reset is
            // started and the packet is dropped.
            if (-1 == mExpectedReceivedCounter)
            {
               ResetCommunication( false);
               return;
            }

            if (aPacket.mJobData != null && aPacket.mJobData.mSendCounter < mExpectedReceivedCounter)
            {
               // Ignore messages that indicates a counter that is smaller than expected. These packages can be
               // part of (grid or wpf) clients package after it has performed a restart while another part of the
               // application is using the same connection and has not performed a
               // communication restart.
               return;
            }

            // A gap, e.g. expecting 8 but receiving 10; the expected counter is left unchanged and
            // ReceiveError starts a reset.
            if (aPacket.mJobData != null && aPacket.mJobData.mSendCounter > mExpectedReceivedCounter)
            {
               ClientWarningManager.get().reportTrace( "Network packet lost for job " + mJobData.mName + "! Expected " + mExpectedReceivedCounter + " , received " + ( aPacket.mJobData.mSendCounter));
               ReceiveError();
               return;
            }
         }

         if (aPacket.mJobData != null)
         {
            // Every accepted packet sets the next expected counter; after counter 7 the next
            // packet must carry 8.
            mExpectedReceivedCounter = aPacket.mJobData.mSendCounter + 1;
         }
         IncReceiveStatistics( 1);

         if (null != mOnProcessReceivedDataDelegate)
         {
            // Only AccessViolationException is caught here; any other exception reaches the caller
            // of Receive or ProcessBufferedData, and in the buffered case the packet has already
            // left the queue.
            try
            {
               mOnProcessReceivedDataDelegate( aPacket);
            }
            catch (AccessViolationException e)
            {
               ClientWarningManager.get().reportException( e, "Access violation in ProcessPacket!");
            }
         }
      }

      private void ReceiveError()
      {
         try
         {
            ClientWarningManager.get().reportTrace( "Number of receive errors " + mNumberOfReceiveErrors + " total number of receive errors " + mTotalNumberOfReceiveErrors);
            mNumberOfReceiveErrors++;
            mTotalNumberOfReceiveErrors++;
            this.ResetCommunication( false);
            // After 20 errors since the last clear, the reset state and expected counter are
            // cleared, so the next order-critical packet with a positive counter starts a new
            // reset and notifies again.
            if (mNumberOfReceiveErrors >= 20)
            {
               mResetInProgress = false;
               mNumberOfReceiveErrors = 0;
               mExpectedReceivedCounter = -1;
            }
         }
         catch (Exception e)
         {
            ClientWarningManager.get().reportException( e, "Exception in ReceiveError()");
         }
      }

      /// <summary>
      /// Counts the failure in both per-period and total counters and returns -10, which SendRaw
      /// hands straight back to its caller.
      /// </summary>
      private int SendError()
      {
         mNumberOfSendErrors++;
         mTotalNumberOfSendErrors++;
         return -10;
      }
   }
}
