namespace NetDataLib.Client
{
  /// <summary>
  /// Client twin of Server.ExceptionHandlingServer: while connected, SetException sends
  /// exceptions to the server through the delegate given to Initialize; after a network
  /// exception they are reported locally until the next Initialize.
  /// </summary>
  public class ExceptionHandlingClient : ExceptionHandling
  {
    private static ExceptionHandlingClient sThis;
    private bool mConnected;

    public static ExceptionHandlingClient sGet()
    {
      if (sThis == null)
        sThis = new ExceptionHandlingClient();
      return sThis;
    }

    /// <summary>
    /// Sets the delegate used to send exceptions on the network; the client counts as connected.
    /// </summary>
    public void Initialize(ProcessExceptionDelegate aNewExceptionCallback)
    {
      mSendExceptionOnNetworkDelegate = aNewExceptionCallback;
      mConnected = true;
    }

    public bool IsConnected()
    {
      return mConnected;
    }

    /// <summary>
    /// The connection to the server failed: nothing more is sent until Initialize is called again.
    /// </summary>
    public void ReportNetworkException()
    {
      mConnected = false;
      mSendExceptionOnNetworkDelegate = null;
    }
  }
}
