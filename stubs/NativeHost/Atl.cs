// Stands in for the ATL types that 005_part names (CComBSTR, CComVariant, CRegKey, CHandle, ...; bn and dh are decompiler-named CString instances).
namespace ATL
{
    public struct CAtlReleaseManagedClassFactories { }
    public struct CComBSTR { }
    public struct CComVariant { }
    public struct CFileTimeSpan { }
    public struct CHandle { }
    public struct CRegKey { }
    public struct bn { }
    public struct dh { }
    public struct CComTypeInfoHolder { public struct stringdispid { } }
}
