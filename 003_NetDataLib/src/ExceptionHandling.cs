using System;
using System.Collections;
using NetCommonLib;

namespace NetDataLib
{
  /// <summary>
  /// Sends exceptions over the network through a delegate, or hands them to local handlers when no
  /// delegate is set.
  /// </summary>
  public class ExceptionHandling
  {
    #region Members

    /// <summary>
    /// Set by a subclass; while null, exceptions are only reported locally.
    /// </summary>
    protected ProcessExceptionDelegate mSendExceptionOnNetworkDelegate;

    //Place where Exceptionhandlers that want exceptions can register
    private ArrayList mReceivedExceptionCallbackList = new ArrayList();

    #endregion

    #region Exceptionhandling

    /// <summary>
    /// Returns the delegate's result, the local report result, or -2 when sending threw and the
    /// exception was reported locally instead.
    /// </summary>
    public Int64 SetException(ExceptionData aException)
    {
      if (mSendExceptionOnNetworkDelegate == null)
      {
        return ReportReceivedException(aException);
      }

      try
      {
        return mSendExceptionOnNetworkDelegate(aException);
      }
      catch (Exception)
      {
        //send off unsuccessfull hence report it here anyway
        ReportReceivedException(aException);
        return -2;
      }
    }


    /// <summary>
    /// All exception handlers registered will be called with exceptions to them if you call ReportReceivedException.
    /// </summary>
    /// <param name="aCallback">The handlers to add delegate</param>
    public void AddExceptionHandler(ProcessExceptionDelegate aCallback)
    {
      // Handlers are never removed; adding the same delegate twice makes it run twice.
      mReceivedExceptionCallbackList.Add(aCallback);
    }

    /// <summary>
    /// Checks the destination, empty means that this is the receiver and forwards the exception to all registered exception handlers.
    /// </summary>
    /// <param name="aException">The exception to report</param>
    /// <returns>Success of this call</returns>
    public Int64 ReportReceivedException(ExceptionData aException)
    {
      // Any exception, such as a null mDestination or a handler that throws, is logged and turns
      // into -1; handlers after a throwing one are not called.
      try
      {
        //Check if this is the correct recipient described by its empty destination string
        String[] destination = aException.mDestination.Split('¤');
        // Split always returns at least one element, so only an empty first part marks this
        // process as the recipient.
        if (destination.Length == 0 || destination[0].Length == 0)
        {
          foreach (ProcessExceptionDelegate exceptionRecipient in mReceivedExceptionCallbackList)
          {
            exceptionRecipient(aException);
          }
        }
        // Also 0 when the destination is for someone else and no handler ran.
        return 0;
      }
      catch (Exception ex)
      {
        ClientWarningManager.get().reportException(ex);
        return -1;
      }
    }

    #endregion
  }
}
