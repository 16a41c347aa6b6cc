namespace NetFileLib.Wcf.Server
{
    /// <summary>
    /// The file-transfer service runs in the simulator program; the client uses only its checksum
    /// comparison.
    /// </summary>
    public class FileTransferService
    {
        /// <summary>
        /// True when both checksums are present and hold the same bytes.
        /// </summary>
        public static bool EqualCheckSums(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }
    }
}
