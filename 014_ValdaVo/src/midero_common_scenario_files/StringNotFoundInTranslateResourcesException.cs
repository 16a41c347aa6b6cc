using System;
using System.Runtime.Serialization;

namespace ValdaVo.midero_common_scenario_files
{
  /// <summary>
  /// The message constructors also pass their arguments to the base Exception; the others set
  /// only the private field, so the base Exception.Message keeps its own default text.
  /// </summary>
  [global::System.Serializable]
  public class StringNotFoundInTranslateResourcesException : Exception
  {
    public StringNotFoundInTranslateResourcesException()
    {
      message = "No message specified";
    }

    public StringNotFoundInTranslateResourcesException(string message)
      : base(message)
    {
      this.message = message;
    }

    public StringNotFoundInTranslateResourcesException(string message, Exception inner)
      : base(message, inner)
    {
      this.message = message;
    }

    /// <summary>
    /// Nothing is read from the serialization info, so the message is not restored after
    /// deserialization.
    /// </summary>
    public StringNotFoundInTranslateResourcesException(SerializationInfo info,
        StreamingContext context)
    {
      this.message = "No message specified";
    }

    #region Private data members
    private string message;
    #endregion // Private data members
  }
}
