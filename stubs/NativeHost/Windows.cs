// Stands in for the Windows SDK and COM-support types that 005_part names (comutil.h _bstr_t/_variant_t, VARIANT, HWND, HKEY, MSG).
public struct tagVARIANT { }
public struct HWND__ { }
public struct HKEY__ { }
public struct tagMSG { }
public struct _bstr_t { public struct Data_t { } }
public struct _variant_t { }
