// Stands in for the native functions and globals of the simulator's program that 005_part calls unqualified (imported into it
// with a global `using static`): the MSVC C runtime, COM/OLE (oleaut32, comutil), MFC and ATL helpers, and the functions the
// decompiler named by letters (fht, epo, ...: destructors, copy constructors and accessors of the types in this project).
// Memory and throw helpers do what their names say; the others do nothing and return the type's default.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NativeHost
{
    public static unsafe class Native
    {
        // --- C runtime ---
        public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);
        public static void delete(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
        // placement delete: frees nothing
        public static void delete(void* p, void* place) { }
        public static int memmove_s(void* dest, uint destSize, void* src, uint count)
        {
            Buffer.MemoryCopy(src, dest, destSize, count);
            return 0;
        }
        public static void _invalid_parameter_noinfo() => throw new ArgumentException("invalid parameter");
        public static int _atexit_m(delegate*<void> func) => 0;
        public static int InterlockedIncrement(int* addend) => Interlocked.Increment(ref *addend);

        // --- COM / OLE ---
        public static char* SysAllocStringByteLen(int psz, uint len) => null;
        public static uint SysStringByteLen(uint bstr) => 0u;
        public static void SysFreeString(char* bstr) { }
        public static void VariantInit(tagVARIANT* v) { }
        public static int VariantCopy(tagVARIANT* dest, tagVARIANT* src) => 0;
        public static void _com_issue_error(int hr) => throw new COMException(null, hr);

        // --- MFC ---
        public static void AfxThrowMemoryException() => throw new OutOfMemoryException();
        public static void AfxThrowOleException(int sc) => throw new COMException(null, sc);

        // --- globals of the program ---
        public static void* csh;        // the crash handler, when one is installed
        public static ModelBase* csj;   // the running model
        public static bool cii;         // the application flag read by GetAppFlag

        // --- the program's own functions ---
        public static void dbd() { }    // exit handler registered by RegisterExitHandler
        public static AFX_MSGMAP* dfm() => null;
        public static void dbz(Unit* self) { }
        public static void cvr(Formatter.PostIn* self, Formatter.PostIn* other) { }
        public static void dhp(std.ux* self, std.ux* other) { }
        public static void dhr(std.pi* self, std.pi* other) { }
        public static void dhu(std.nz* self, std.nz* other) { }
        public static void dic(std.pn* self, std.pn* other) { }
        public static void dig(std.ok* self, std.ok* other) { }
        public static void dii(std.wz* self, std.wz* other) { }
        public static void djd(std.aaa* self, std.aaa* other) { }
        public static void djj(Vega.aax* self) { }
        public static void ejn(std.aiu._Node* node) { }
        public static void ejp(std.ud* self, int ptr) { }
        public static void ekc(std.ux* container, std.nq where, std.nq first, std.nq last, std.input_iterator_tag tag) { }
        public static void ekg(std.oa* container, std.oa.ob where, std.oa.ob first, std.oa.ob last, std.forward_iterator_tag tag) { }
        public static void eko(std.oz* container, std.oz.pa where, std.oz.pa first, std.oz.pa last, std.forward_iterator_tag tag) { }
        public static Formatter.PostIn.State* ema(std.nq* it) => null;
        public static void enj(std.nq* it, int off) { }
        public static void epa(Formatter.PostIn.State* ptr, Formatter.PostIn.State* val) { }
        public static void epo(PatientMonitorMenuDialogItem* self) { }
        public static void epp(Aid.Algorithm* self) { }
        public static void epq(Scripting.AtomicTest* self) { }
        public static void epr(Scripting.ActionVariable* self) { }
        public static void eps(Scripting.TestVariable* self) { }
        public static void erw(Formatter.PostIn.State* left, Formatter.PostIn.State* right) { }
        public static void esc(LinkBoxInfo* ptr, LinkBoxInfo* val) { }
        public static void eyb(LogStream* stream, sbyte* text, uint length) { }
        public static void fhr(ATL.bn* self) { }
        public static void fhs(std.cm* self, std.cm* other) { }
        public static void fht(std.cm* self) { }
        public static sbyte* fhu(std.cm* self) => null;
        public static void fhw(uint p) { }
        public static sbyte fhz(ATL.dh* self, int index) => 0;
        public static void fij(std.bad_cast* self) { }
        public static void fil(PictureCode.Module* self) { }
        public static int fim(CDumpHandleApp* self, CException* e, tagMSG* msg) => 0;
        public static void fin(void* crashHandler) { }
        public static int fio(CWinThread* self, int code, tagMSG* msg) => 0;
        public static bool fir(void* app, HWND__* window) => false;
        public static void* fis() => null;
        public static bool fit(void* app, HWND__* window, std.dp* text) => false;
        public static uint fnr(std.cm* self) => 0u;
        public static sbyte* fns(std.cm* self) => null;
        public static void* foa() => null;
        public static void* foc(uint size) => null;
        public static void fod(std.cm* self, std.cm* other) { }
        public static void fog(CDialog* self) { }
        public static int foh(ATL.dh* self) => 0;
        public static void fol(CryptoPP.DERGeneralEncoder* self) { }
        public static void fon(CryptoPP.BERGeneralDecoder* self) { }
        public static bool foo(CryptoPP.BufferedTransformation* self) => false;
        public static uint fop(CryptoPP.BufferedTransformation* self) => 0u;
    }
}
