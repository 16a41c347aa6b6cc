namespace NetDataLib
{
    /// <summary>
    /// Layout of the contents data; sent as an Int16 by CompressedDataPacket.
    /// </summary>
    public enum LayoutKind : short
    {
        KV = 0,
        SEQUENTIAL = 1,
        OBJECTS = 2,
        PACKED = 3
    }
}
