namespace NetFileLib.Wcf
{
    public enum ChecksumPrinciple
    {
        None,//for old OS
        /// <summary>
        /// Used to detect changed or corrupted content, not for security.
        /// </summary>
        MD5, //Not safe hash function, but can be used as quick checksum container for large data. Can with most probability detect if data is different.
        CRC32
    }
}
