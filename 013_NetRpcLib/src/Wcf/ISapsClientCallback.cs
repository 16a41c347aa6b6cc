/*
 * Notifications pushed to a client: exceptions, single value changes, and plain or compressed
 * parameter list packets. All four operations are one-way, so the sender never waits on the
 * client.
 */
using System.ServiceModel;
using NetDataLib;
using NetCommonLib;

namespace NetRpcLib.Wcf
{
    public interface ISapsClientCallback
    {
        [OperationContract(IsOneWay=true)]
        void NotifyNewException(ExceptionData aException);

        [OperationContract(IsOneWay = true)]
        void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue);

        [OperationContract(IsOneWay = true)]
        void ParameterListUpdate(DataPacket aPacket);

        [OperationContract(IsOneWay = true)]
        void CompressedParameterListUpdate(CompressedDataPacket aPacket);

    }
}
