namespace NetDataLib
{
    /// <summary>
    /// Encoding of a DataPacket or of its contents. The value travels as the 2-byte formatter id
    /// that starts every serialized packet (DataSerialization.SerializePacket), so it stays below
    /// 65536. One set of names for every caller.
    /// </summary>
    public enum FormatterType
    {
        BINARY = 0,
        XML = 1,
        SOAP = 2,
        C1 = 3,
        RAW_DATAPACKET = 4,
        PCM_UNCOMPRESSED = 5,
        MS_ADPCM = 6,
        GSM_6_10 = 7,
        SPEEX = 8
    }
}
