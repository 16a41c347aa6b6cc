namespace NetClientLib
{
    /// <summary>
    /// The client facade's interface, as NetClientManager.sSet takes it: only a NetClientManager
    /// (or a class derived from it) is accepted there, and nothing is called through the
    /// interface itself.
    /// </summary>
    public interface INetClient
    {
    }
}
