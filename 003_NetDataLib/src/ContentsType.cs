namespace NetDataLib
{
    /// <summary>
    /// Kind of the contents of a DataPacket. ClientFacade ANDs the value with its receive filter
    /// (1 by default), so every kind a client takes in (alive data, parameter data) has bit 0 set.
    /// </summary>
    public enum ContentsType
    {
        RPC = 0,
        PAR = 1,
        ALIVEDATA = 3,
        BINARY = 5
    }
}
