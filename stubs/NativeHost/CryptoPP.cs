// Stands in for the Crypto++ types that 005_part names (rn, ro, xb are decompiler-named template instances).
namespace CryptoPP
{
    public struct BERGeneralDecoder { }
    public struct BERSequenceDecoder { }
    public struct BERSetDecoder { }
    public struct BufferedTransformation { }
    public struct ByteQueue { }
    public struct DERGeneralEncoder { }
    public struct DERSequenceEncoder { }
    public struct DERSetEncoder { }
    public struct Exception { }
    public struct NameValuePairs { }
    public struct NullNameValuePairs { }
    public struct OID { }
    public struct RandomNumberStore { }
    public struct Socket { }
    public struct Store { }
    public struct WindowsHandle { }
    public struct rn { }
    public struct ro { }
    public struct xb { }
}
