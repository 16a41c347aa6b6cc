using System;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    /// <summary>
    /// Enum of the ordinal values used to determine the type of the parameter.
    /// </summary>
    [Serializable]
    public enum ParameterType
    {
        /// <summary>
        /// If the parameter is a default parameter
        /// </summary>
        DEFAULT = 0,

        /// <summary>
        /// If the parameter is a document parameter. 
        /// </summary>
        DOC = 1,

        /// <summary>
        /// If the parameter is a model parameter.
        /// </summary>
        MODEL = 2
    }

    /// <summary>
    /// Enum for specifying the behavior of the sending of parameter updates.
    /// </summary>
    [Serializable]
    public enum SendBehavior
    {
        /// <summary>
        /// Default behavior.
        /// </summary>
		DefaultBehavior = 0x00,

        /// <summary>
        /// Make the client send only the most recent value, dismissing all previous ones.
        /// </summary>
		SendMostRecentOnly = 0x02,

        /// <summary>
        /// Make the client send every value of the parameter.
        /// </summary>
		SendAllChanges = 0x04
    }

    /// <summary>
    /// Enum for ascii codes used to serialize parameters.
    /// </summary>
    [Serializable]
    public enum AsciiTable
    {
        /// <summary>
        /// SOH (Start of Header)
        /// </summary>
        StartOfHeader = 0x01,

        /// <summary>
        /// EOT (End of Transmission)
        /// </summary>
        EndOfTransmission = 0x04,

        /// <summary>
        /// FS  (File Separator)
        /// </summary>
        FileSeparator = 0x1c,

        /// <summary>
        /// GS  (Group Separator)
        /// </summary>
        GroupSeparator = 0x1d,

        /// <summary>
        /// RS  (Record Separator)
        /// </summary>
        RecordSeparator = 0x1e,

        /// <summary>
        /// US  (Unit Separator)
        /// </summary>
        UnitSeparator = 0x1f,

        /// <summary>
        /// Parameter Separator
        /// </summary>
        ParameterSeparator = 0x3b
    }
}
