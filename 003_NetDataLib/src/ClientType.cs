namespace NetDataLib
{
    /// <summary>
    /// Kind of client that registers with the server (ClientInfo). No caller names a member; the
    /// one member gives the default value a name, so a ClientInfo can be serialized.
    /// </summary>
    public enum ClientType
    {
        Unspecified = 0
    }
}
