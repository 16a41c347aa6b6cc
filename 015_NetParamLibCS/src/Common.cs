using System.Resources;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    /// <summary>
    /// The delegate for onSetParam. Used to pass parameter changes on to the application.
    /// </summary>
    /// <param name="aTargetName">The PTC-name of the model, which the parameter belongs to.</param>
    /// <param name="aParameterName">The name of the parameter.</param>
    /// <param name="aParameterType">The ordinal value of the enum ParameterType.</param>
    /// <param name="aParameterValue">The new value of the parameter.</param>
    /// <returns>A return code from the application.</returns>
    public delegate int SetParamCall(string aTargetName, string aParameterName, int aParameterType, string aParameterValue);

    /// <summary>
    /// Struct used to keep track of the OnChange callback before calling it.
    /// </summary>
    public struct OnChangeCallback
    {
        /// <summary>
        /// The function of the callback.
        /// </summary>
        public ByteArrayIndexDelegate mFunctionPointer;

        /// <summary>
        /// The index of which this callback keeps its parameter.
        /// </summary>
        public int mParameterIndex;
    }
}
