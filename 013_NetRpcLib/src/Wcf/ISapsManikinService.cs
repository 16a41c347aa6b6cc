using System.ServiceModel;

namespace NetRpcLib.Wcf
{
    /// <summary>
    /// The push form of the manikin service: the operations of ISapsManikinServiceBase, with the
    /// server calling the client back through ISapsClientCallback. The polling form uses the base
    /// contract alone.
    /// </summary>
    [ServiceContract(Name = "SapsManikinService", SessionMode = SessionMode.Allowed, CallbackContract = typeof(ISapsClientCallback))]
    public interface ISapsManikinService : ISapsManikinServiceBase
    {
    }
}
