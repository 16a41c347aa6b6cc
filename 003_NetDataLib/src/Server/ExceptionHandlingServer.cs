namespace NetDataLib.Server
{
  /// <summary>
  /// Process-wide instance, created lazily; sGet has no locking, so two threads calling it at once
  /// can each create an instance.
  /// </summary>
  public class ExceptionHandlingServer : ExceptionHandling
  {
    private static ExceptionHandlingServer sThis;

    public static ExceptionHandlingServer sGet()
    {
      if (sThis == null)
        sThis = new ExceptionHandlingServer();
      return sThis;
    }

    /// <summary>
    /// Sets the delegate used to send exceptions on the network.
    /// </summary>
    public void Initialize(ProcessExceptionDelegate aNewExceptionCallback)
    {
      // Once set, SetException sends over the network instead of reporting locally.
      mSendExceptionOnNetworkDelegate = aNewExceptionCallback;
    }
  }
}
