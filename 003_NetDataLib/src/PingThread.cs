/*
 * Measures round-trip times to a set of hosts on a worker thread and orders them by speed. Callers
 * add hosts, then Start. The thread sends one asynchronous ping per host each round and waits
 * until the callbacks report every host done or the timeout passes. It repeats for up to 8 rounds,
 * or until some host answers within 2 ms twice running. It then sorts the list by accumulated ping
 * and sets mPingDone. The list is shared with the ping callbacks and guarded by locking it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Configuration;
using NetCommonLib;

namespace NetDataLib
{
    public class PingOperation
    {
        public String mHost;
        public IPAddress mLocalAddress;

        /// <summary>
        /// -1 means no result yet. After a round mPing holds the round-trip in ms, or mPingTimeout
        /// for a failed ping.
        /// </summary>
        public int mPing = -1;
        public int mPreviousPing = -1;
        public int mAccumulatedPing = -1;
        public bool mPingDone;

        public PingOperation(String aHost, IPAddress aLocalAddress)
        {
            mHost = aHost;
            mLocalAddress = aLocalAddress;
        }
    }


    internal class PingOperationComparer : IComparer<PingOperation>
    {
        #region IComparer<PingOperation> Members

        /// <summary>
        /// Nulls sort first. A negative mAccumulatedPing, meaning no success yet, counts as
        /// int.MaxValue so those hosts sort last. Example: 12 vs -1 compares 12 with int.MaxValue,
        /// putting the 12 ms host first.
        /// </summary>
        public int Compare(PingOperation x, PingOperation y)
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
                    return (x.mAccumulatedPing < 0 ? int.MaxValue : x.mAccumulatedPing).CompareTo( y.mAccumulatedPing < 0 ? int.MaxValue : y.mAccumulatedPing );
                }
            }
        }

        #endregion
    }

    public class PingThread
    {
        public List<PingOperation>  pingOperations;
        /// <summary>
        /// Becomes true only after run has finished its rounds and sorted pingOperations.
        /// </summary>
        public bool                     mPingDone;

        Thread          mThread;
        AutoResetEvent  waiter;
        int             mPingTimeout = 4000;
        int             mNumberOfPings = 16;
        PingOperationComparer   mPingOperationComparer = new PingOperationComparer();


        public PingThread()
        {
            mThread = new Thread(run);
            waiter = new AutoResetEvent(false);
            pingOperations = new List<PingOperation>();
            mPingDone = false;

            // pingMaxTimeout and numberOfPings replace the 4000 ms and 16 defaults when present
            // and non-empty; a non-numeric value makes int.Parse throw and construction fail.
            String thePingTimeoutString = ConfigurationManager.AppSettings["pingMaxTimeout"];
            if ((thePingTimeoutString != null) && (thePingTimeoutString != ""))
            {
                mPingTimeout = int.Parse(thePingTimeoutString);
            }

            thePingTimeoutString = ConfigurationManager.AppSettings["numberOfPings"];
            if ((thePingTimeoutString != null) && (thePingTimeoutString != ""))
            {
                mNumberOfPings = int.Parse(thePingTimeoutString);
            }
        }

        public void Start()
        {
            mThread.Start();
        }
        public void Abort()
        {
            mThread.Abort();
        }


        public void add(String host, IPAddress localAddress)
        {
            if( host.Contains( "://" ) )
            {
                host = host.Substring( host.IndexOf( "://" ) + 3 );
            }
            if( host.Contains( "/" ) )
            {
                host = host.Substring( 0, host.IndexOf( "/" ) );
            }
            if( host.Contains( ":" ) )
            {
                host = host.Substring( 0, host.IndexOf( ":" ) );
            }
            // Locked because run and the completion callbacks iterate this list.
            lock( pingOperations )
            {
                pingOperations.Add( new PingOperation( host, localAddress ) );
            }
        }

        public void run()
        {
            // Each loop pass is one round of pings; up to 8 rounds run.
            int number_of_retries = 8;

            Ping pinger = null;
            while (number_of_retries > 0)
            {
			        lock( pingOperations )
			        {
				        foreach( PingOperation po in pingOperations )
				        {
					        try
					        {
						        // A fresh Ping per host, each passing its PingOperation as user
						        // state; PingCompletedCallback disposes it when it finishes.
						        pinger = new Ping();
						        pinger.PingCompleted += new PingCompletedEventHandler(PingCompletedCallback);

						        pinger.SendAsync( po.mHost, mPingTimeout, po );

					        }
					        catch( Exception e )
					        {
                                ClientWarningManager.get().reportException(e, "Ping exception");
						        // Assume timeout only for now..
						        po.mPing = mPingTimeout;
						        po.mPingDone = true;
					        }
				        }
			        }
			        pinger = null;
			
			        // Wait for pings to complete
			        if( pingOperations.Count > 0)
				        {
					        // Returns early when DoPingCompleted signals that every host is done;
					        // otherwise gives up after mPingTimeout + 20 ms, 4020 ms by default.
					        waiter.WaitOne( mPingTimeout + 20 );
				        }

			        // Prepare for next loop
			        lock( pingOperations )
			        {
				        foreach( PingOperation po in pingOperations )
				        {
					        // Cleared so DoPingCompleted's count of finished hosts starts from
					        // zero in the next round.
					        po.mPingDone = false;

					        // Two consecutive replies of 0–2 ms from any host set the counter to
					        // 0; the decrement below makes it -1 and ends the loop.
					        if( 0 <= po.mPing && po.mPing <= 2 &&
						        0 <= po.mPreviousPing && po.mPreviousPing <= 2 )
				        {
					        number_of_retries = 0;
				        }
			
				        }
			        
			        number_of_retries--;
                    }
            }

            // Fastest accumulated ping first, hosts that never answered last.
            pingOperations.Sort( mPingOperationComparer );

            mPingDone = true;
            
        }
    
        /// <summary>
        /// Called once per finished ping. Under the list lock it marks the host done, shifts the
        /// last result into mPreviousPing, then stores the round-trip on success or mPingTimeout
        /// otherwise.
        /// </summary>
        private void DoPingCompleted( PingOperation operation, PingReply reply )
        {
            lock( pingOperations )
            {
                operation.mPingDone = true;
                operation.mPreviousPing = operation.mPing;
                operation.mPing = mPingTimeout;

                if( reply != null && reply.Status == IPStatus.Success )
                {
                    operation.mPing = (int)reply.RoundtripTime;
                    // The sum of the last two results, e.g. 10 ms then 12 ms gives 22. It changes
                    // only on success, so a failed round keeps the earlier sum.
                    operation.mAccumulatedPing = operation.mPreviousPing + operation.mPing;
                }

                int ping_count = 0;
                foreach( PingOperation po in pingOperations )
                {
                    if( po.mPingDone ) ping_count++;
                }
                // When every host in the list is done, the waiter is set so run stops waiting
                // before its timeout.
                if( ping_count == pingOperations.Count )
                {
                    waiter.Set();
                }
            }
            if( reply != null && reply.Status == IPStatus.Success )
            {
                Console.WriteLine( "Ping: from " + operation.mLocalAddress + " to " + operation.mHost + " returned " + reply.RoundtripTime );
            }
            else
            {
                Console.WriteLine( "Ping: from " + operation.mLocalAddress + " to " + operation.mHost + " timed out " );
            }
        }


        private void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Console.WriteLine("Ping canceled.");
            }
            if (e.Error != null)
            {
                Console.WriteLine("Ping failed:");
                Console.WriteLine(e.Error.ToString());
            }
            // A null Reply is recorded as a timeout by DoPingCompleted. Cancelled and failed pings
            // are still counted as done, so the round can finish.
            PingReply reply = e.Reply;
            PingOperation operation = (PingOperation)e.UserState;

            // The result is recorded before the sender is disposed. A Dispose failure is reported,
            // not rethrown.
            DoPingCompleted(operation, reply);

            // Dispose the pinger
			try
			{
				((Ping)sender).Dispose();
			}
			catch (Exception ex)
			{
                ClientWarningManager.get().reportException(ex);
			}
        }
    }
}
