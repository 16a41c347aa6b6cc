using NetDataLib;
using NetRpcLib;

namespace NetClientLib
{
    /// <summary>
    /// A component registered with NetClientManager.AddComponent under its host name; parameter
    /// calls for that host name are routed to it.
    /// </summary>
    public interface IGenericUserControl
    {
        /// <summary>Starts a subscription on the named parameter list.</summary>
        int AddSubscription(string aParameterListName);

        /// <summary>Subscribes a callback to one of the component's parameters; returns its data, or null.</summary>
        VariantData[] AddLocalParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate);

        /// <summary>The current value of the parameter, or null.</summary>
        string GetParameterValue(string aParameterName, int aParameterType);

        /// <summary>Sets the value of the parameter; 0 for success.</summary>
        int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue);

        /// <summary>Sends the current value of the parameter again.</summary>
        void ResendParameterValue(string aParameterName, int aParameterType);
    }
}
