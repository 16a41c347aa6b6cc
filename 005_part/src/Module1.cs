internal partial class Module1
{
    /// <summary>
    /// Routes a failing HRESULT to an MFC exception. Callers pass it only negative codes. The
    /// single value tested below raises a memory exception. Every other code goes to
    /// AfxThrowOleException, which receives the HRESULT unchanged.
    /// </summary>
    internal static void AtlThrow(int hr) {
        // AfxThrowMemoryException throws, so AfxThrowOleException is reached only for codes other
        // than this one.
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Copy-constructs a CComBSTR: self gets its own new allocation rather than sharing the source
    /// pointer. A null source gives a null copy without any allocation.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* ComBstrCopy(ATL.CComBSTR* self, ATL.CComBSTR* src) {
        char* ptr;
        // The string pointer is read as a 32-bit int, so this layout assumes 4-byte pointers. The
        // same assumption holds in the handle, key, buffer and _bstr_t helpers below.
        uint bstr = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>(src);
        if ((byte)(bstr == 0u ? 1 : 0) != 0) {
            ptr = null;
        } else if (bstr != 0u) {
            // Copying by byte length instead of by terminator keeps embedded null characters and
            // odd byte counts. For example, a 6-byte string copies all 6 bytes.
            ptr = SysAllocStringByteLen(System.Runtime.CompilerServices.Unsafe.Read<int>(src), SysStringByteLen(bstr));
        } else {
            ptr = SysAllocStringByteLen(0, 0u);
        }
        *(char**)self = ptr;
        // An allocation failure counts only when the source was non-null. A null copy from a null
        // source is the expected result, not an error.
        if ((byte)(*(int*)src == 0 ? 1 : 0) == 0 && (byte)((nint)ptr == 0 ? 1 : 0) != 0) {
            AtlThrow(-2147024882);
        }
        return self;
    }

    /// <summary>
    /// Returns a fresh copy of self's string, which the caller then owns; self keeps its own
    /// pointer. This uses the same byte-length copy as ComBstrCopy, returns null for a null string
    /// and never throws.
    /// </summary>
    internal static unsafe char* ComBstrCopyString(ATL.CComBSTR* self) {
        uint bstr = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>(self);
        if ((byte)(bstr == 0u ? 1 : 0) != 0) {
            return null;
        }
        if (bstr != 0u) {
            return SysAllocStringByteLen(System.Runtime.CompilerServices.Unsafe.Read<int>(self), SysStringByteLen(bstr));
        }
        return SysAllocStringByteLen(0, 0u);
    }

    /// <summary>
    /// Tests only for a null pointer. An allocated string of length zero counts as not empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ComBstrIsEmpty(ATL.CComBSTR* self) {
        return (byte)(System.Runtime.CompilerServices.Unsafe.Read<int>(self) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Copy-constructs a CComVariant through VariantCopy. On failure the destination is left
    /// holding the error before AtlThrow raises it, so whatever then destroys self sees a defined
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* ComVariantCopy(ATL.CComVariant* self, ATL.CComVariant* varSrc) {
        // VariantCopy clears its destination before copying. Setting the type tag to 0 first keeps
        // it from acting on the uninitialised bytes of the new object.
        System.Runtime.CompilerServices.Unsafe.Write(self, (short)0);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0) {
            // The failure is recorded as type tag 10, with the HRESULT stored at offset 8, where a
            // VARIANT keeps its value.
            System.Runtime.CompilerServices.Unsafe.Write(self, (short)10);
            System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 8), hr);
            AtlThrow(hr);
        }
        return self;
    }

    /// <summary>
    /// Unlike ComVariantCopy, this does not reset the type tag first, so self must already hold a
    /// valid variant. The failing HRESULT is returned instead of thrown.
    /// </summary>
    internal static unsafe int ComVariantCopyNoThrow(ATL.CComVariant* self, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Copies into an already-initialised self. It differs from ComVariantCopyNoThrow only in how a
    /// failure is handled: tag 10 and the HRESULT at offset 8 are stored, then AtlThrow is called.
    /// </summary>
    internal static unsafe void ComVariantInternalCopy(ATL.CComVariant* self, tagVARIANT* pSrc) {
        int hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (hr < 0) {
            System.Runtime.CompilerServices.Unsafe.Write(self, (short)10);
            System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 8), hr);
            AtlThrow(hr);
        }
    }

    /// <summary>
    /// The span is a single 64-bit value, so one 8-byte read and write copies all of it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* FileTimeSpanCopy(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        System.Runtime.CompilerServices.Unsafe.Write(self, System.Runtime.CompilerServices.Unsafe.Read<long>(span));
        return self;
    }

    internal static int _AfxInitManaged() {
        return 0;
    }

    /// <summary>
    /// arSrc is never read. The only effect is passing self's member at offset 20 to fhr.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CArchive* ArchiveCopy(CArchive* self, CArchive* arSrc) {
        fhr((ATL.bn*)((nint)self + 20));
        return self;
    }

    /// <summary>
    /// No field is copied; the target is returned as it was.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* DumpContextCopy(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }

    /// <summary>
    /// Moves the 32-bit value at the start of the Connection. The source is zeroed, so only self
    /// holds the value afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Connection* ConnectionMove(Connection* self, Connection* conn) {
        *(int*)self = *(int*)conn;
        *(int*)conn = 0;
        return self;
    }

    /// <summary>
    /// There is no state to copy, so the target is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base_aux* ContainerBaseAuxCopy(std._Container_base_aux* self, std._Container_base_aux* other) {
        return self;
    }

    /// <summary>
    /// Returns fhu's result for the member at offset 12. RuntimeErrorWhat uses the same offset,
    /// while CryptoExceptionWhat uses 16.
    /// </summary>
    internal static unsafe sbyte* LogicErrorWhat(std.logic_error* self) {
        return fhu((std.cm*)((nint)self + 12));
    }

    internal static unsafe sbyte* RuntimeErrorWhat(std.runtime_error* self) {
        return fhu((std.cm*)((nint)self + 12));
    }

    /// <summary>
    /// Reads the pointer stored at offset 760 of the MainFrame and returns it as is.
    /// </summary>
    internal static unsafe ExecuteWindow* GetExecuteWindow(MainFrame* self) {
        return *(ExecuteWindow**)((nint)self + 760);
    }

    /// <summary>
    /// Forwards the copy to dhp with both objects viewed as std.ux, the type that DequeBegin and
    /// DequeEnd also read. self is returned so assignments can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.qy* DequeCopy(std.qy* self, std.qy* other) {
        dhp((std.ux*)self, (std.ux*)other);
        return self;
    }

    /// <summary>
    /// The copy works entirely through cvr on the PostIn view of both objects, so an EscapedPostIn
    /// carries no data beyond its PostIn part.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Formatter.EscapedPostIn* EscapedPostInCopy(Formatter.EscapedPostIn* self, Formatter.EscapedPostIn* other) {
        cvr((Formatter.PostIn*)self, (Formatter.PostIn*)other);
        return self;
    }

    /// <summary>
    /// Forwards to dhr on the std.pi view of both containers and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.qz* ContainerCopy(std.qz* self, std.qz* other) {
        dhr((std.pi*)self, (std.pi*)other);
        return self;
    }

    /// <summary>
    /// The Uri is handed to fht as a std.cm starting at offset 0, so the Uri begins with that
    /// member.
    /// </summary>
    internal static unsafe void UriDestroy(Uri* self) {
        fht((std.cm*)self);
    }

    /// <summary>
    /// Returns the static csj without checking it, so the result is null if csj was never set.
    /// </summary>
    internal static unsafe ModelBase* GetModel() {
        return csj;
    }

    /// <summary>
    /// Passes the member at offset 1224 and the new value to fod. SetSimTestLog and
    /// SetSimTestFolder do the same with offsets 1252 and 1800.
    /// </summary>
    internal static unsafe void SetSimTestPath(SimTestManager* self, std.cm* p) {
        fod((std.cm*)((nint)self + 1224), p);
    }

    internal static unsafe void SetSimTestLog(SimTestManager* self, std.cm* l) {
        fod((std.cm*)((nint)self + 1252), l);
    }

    internal static unsafe void SetSimTestFolder(SimTestManager* self, std.cm* folder) {
        fod((std.cm*)((nint)self + 1800), folder);
    }

    /// <summary>
    /// The bool is copied into a byte first, so exactly one byte is stored at offset 1669, next to
    /// the flag that SetSimTestPrimaryFlag writes at 1668.
    /// </summary>
    internal static unsafe void SetSimTestSecondaryFlag(SimTestManager* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v) {
        System.Runtime.CompilerServices.Unsafe.SkipInit(out byte p);
        *(bool*)&p = v;
        *(byte*)((nint)self + 1669) = p;
    }

    /// <summary>
    /// Stores one byte at offset 1668, using the same pattern as SetSimTestSecondaryFlag.
    /// </summary>
    internal static unsafe void SetSimTestPrimaryFlag(SimTestManager* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v) {
        System.Runtime.CompilerServices.Unsafe.SkipInit(out byte p);
        *(bool*)&p = v;
        *(byte*)((nint)self + 1668) = p;
    }

    /// <summary>
    /// A PackageSet is copied exactly like std.rc: both go through dhu on their std.nz view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe License.PackageSet* PackageSetCopy(License.PackageSet* self, License.PackageSet* ids) {
        dhu((std.nz*)self, (std.nz*)ids);
        return self;
    }

    /// <summary>
    /// Uses the same dhu path as PackageSetCopy.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.rc* ContainerCopy(std.rc* self, std.rc* other) {
        dhu((std.nz*)self, (std.nz*)other);
        return self;
    }

    /// <summary>
    /// Forwards to dic on the std.pn view of both containers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.rh* ContainerCopy(std.rh* self, std.rh* other) {
        dic((std.pn*)self, (std.pn*)other);
        return self;
    }

    /// <summary>
    /// Reads its text member at offset 16 through fhu, four bytes further in than the std error
    /// types above.
    /// </summary>
    internal static unsafe sbyte* CryptoExceptionWhat(CryptoPP.Exception* self) {
        return fhu((std.cm*)((nint)self + 16));
    }

    /// <summary>
    /// The parameters are ignored and false is returned for every name, so no value is ever
    /// reported as found.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NullNameValuePairsGetVoidValue(CryptoPP.NullNameValuePairs* self, sbyte* name, type_info* valueType, void* pValue) {
        return false;
    }

    /// <summary>
    /// Nothing can be previewed: the size is set to 0 and no buffer is returned. size must not be
    /// null, because it is always written.
    /// </summary>
    internal static unsafe byte* TransformationSpy(CryptoPP.BufferedTransformation* self, uint* size) {
        System.Runtime.CompilerServices.Unsafe.Write(size, 0u);
        return null;
    }

    /// <summary>
    /// This default reports that the input buffer may not be modified.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TransformationCanModifyInput(CryptoPP.BufferedTransformation* self) {
        return false;
    }

    /// <summary>
    /// This default ignores blocking and always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TransformationIsolatedMessageSeriesEnd(CryptoPP.BufferedTransformation* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool blocking) {
        return false;
    }

    /// <summary>
    /// The value is discarded, and TransformationGetAutoSignalPropagation below always returns 0
    /// whatever was set.
    /// </summary>
    internal static unsafe void TransformationSetAutoSignalPropagation(CryptoPP.BufferedTransformation* self, int propagation) {}

    internal static unsafe int TransformationGetAutoSignalPropagation(CryptoPP.BufferedTransformation* self) {
        return 0;
    }

    /// <summary>
    /// This default reports that nothing can be attached, which matches
    /// TransformationAttachedTransformation returning null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TransformationAttachable(CryptoPP.BufferedTransformation* self) {
        return false;
    }

    /// <summary>
    /// With no message series, the count is always 0, and TransformationAnyMessages agrees by
    /// returning false.
    /// </summary>
    internal static unsafe uint TransformationNumberOfMessageSeries(CryptoPP.BufferedTransformation* self) {
        return 0u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TransformationAnyMessages(CryptoPP.BufferedTransformation* self) {
        return false;
    }

    /// <summary>
    /// There is never an attached transformation in this default.
    /// </summary>
    internal static unsafe CryptoPP.BufferedTransformation* TransformationAttachedTransformation(CryptoPP.BufferedTransformation* self) {
        return null;
    }

    /// <summary>
    /// Forwards to dig on the std.ok view of both containers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.rm* ContainerCopy(std.rm* self, std.rm* other) {
        dig((std.ok*)self, (std.ok*)other);
        return self;
    }

    /// <summary>
    /// Maps the byte at offset 12 onto a count: a zero byte gives 1 and any non-zero byte gives 0.
    /// For example, a byte of 0 reports one message waiting.
    /// </summary>
    internal static unsafe uint StoreNumberOfMessages(CryptoPP.Store* self) {
        uint result;
        if ((byte)(System.Runtime.CompilerServices.Unsafe.Read<byte>((void*)((nint)self + 12)) == 0 ? 1 : 0) != 0) {
            result = 1u;
        } else {
            result = 0u;
        }
        return result;
    }

    /// <summary>
    /// Delegates to fop on the same object, viewed as its BufferedTransformation base.
    /// </summary>
    internal static unsafe uint ByteQueueMaxRetrievable(CryptoPP.ByteQueue* self) {
        return fop((CryptoPP.BufferedTransformation*)self);
    }

    /// <summary>
    /// Returns the negation of foo for the same object.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ByteQueueIsEmpty(CryptoPP.ByteQueue* self) {
        return (byte)(!foo((CryptoPP.BufferedTransformation*)self) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the int at offset 20 minus the one at offset 24. For example, 100 and 30 give 70. If
    /// the field at 24 were larger, the negative difference would turn into a very large uint.
    /// </summary>
    internal static unsafe uint RandomNumberStoreMaxRetrievable(CryptoPP.RandomNumberStore* self) {
        return (uint)(System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 20)) - System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 24)));
    }

    /// <summary>
    /// The parameters are not read. Setting offset 24 to 0 makes RandomNumberStoreMaxRetrievable
    /// return the whole value at offset 20.
    /// </summary>
    internal static unsafe void RandomNumberStoreInitialize(CryptoPP.RandomNumberStore* self, CryptoPP.NameValuePairs* parameters) {
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 24), 0);
    }

    /// <summary>
    /// There is nothing to initialise from the parameters.
    /// </summary>
    internal static unsafe void BerDecoderInitialize(CryptoPP.BERGeneralDecoder* self, CryptoPP.NameValuePairs* parameters) {}

    /// <summary>
    /// Tears down through fon on the BERGeneralDecoder base. BerSetDecoderDestroy uses the same
    /// path.
    /// </summary>
    internal static unsafe void BerSequenceDecoderDestroy(CryptoPP.BERSequenceDecoder* self) {
        fon((CryptoPP.BERGeneralDecoder*)self);
    }

    /// <summary>
    /// Tears down through fol on the DERGeneralEncoder base, just as DerSetEncoderDestroy does.
    /// </summary>
    internal static unsafe void DerSequenceEncoderDestroy(CryptoPP.DERSequenceEncoder* self) {
        fol((CryptoPP.DERGeneralEncoder*)self);
    }

    internal static unsafe void BerSetDecoderDestroy(CryptoPP.BERSetDecoder* self) {
        fon((CryptoPP.BERGeneralDecoder*)self);
    }

    internal static unsafe void DerSetEncoderDestroy(CryptoPP.DERSetEncoder* self) {
        fol((CryptoPP.DERGeneralEncoder*)self);
    }

    /// <summary>
    /// The OID is copied as a std.wz through dii. std.wz is the layout that VectorBegin and
    /// VectorEnd read, with its element bounds at offsets 12 and 16.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CryptoPP.OID* OidCopy(CryptoPP.OID* self, CryptoPP.OID* other) {
        dii((std.wz*)self, (std.wz*)other);
        return self;
    }

    /// <summary>
    /// other is never read. The copy gets a newly allocated counter instead of sharing the
    /// source's, and it is set up the same way HandleValueCounterInit sets one up.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe HandleValue* HandleValueCopy(HandleValue* self, HandleValue* other) {
        // The 8 bytes hold an int at offset 0 and a signed byte at offset 4. They get the values 0
        // and 1, the same as HandleValueCounterInit.
        HandleValue.Counter* ptr = (HandleValue.Counter*)@new(8u);
        bool constructed = false;
        HandleValue.Counter* counter;
        try {
            if (ptr != null) {
                *(int*)ptr = 0;
                System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)ptr + 4), (sbyte)1);
                counter = ptr;
            } else {
                counter = null;
            }
            constructed = true;
        } finally {
            // If anything before the flag is set throws, the raw allocation is deleted here, so
            // the 8 bytes do not leak. After a normal run the flag is true and nothing is deleted.
            if (!constructed) {
                delete(ptr);
            }
        }
        *(HandleValue.Counter**)self = counter;
        // When @new returns null, self ends up holding a null counter.
        return self;
    }

    /// <summary>
    /// Sets the int at offset 0 to 0 and the byte at offset 4 to 1, and returns self.
    /// </summary>
    internal static unsafe HandleValue.Counter* HandleValueCounterInit(HandleValue.Counter* self) {
        *(int*)self = 0;
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 4), (sbyte)1);
        return self;
    }

    /// <summary>
    /// Moves the handle: the source is zeroed, so only self refers to it. self's old value is
    /// neither read nor closed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* HandleMove(ATL.CHandle* self, ATL.CHandle* h) {
        void* h2 = (void*)System.Runtime.CompilerServices.Unsafe.Read<int>(h);
        System.Runtime.CompilerServices.Unsafe.Write(h, 0);
        *(void**)self = h2;
        return self;
    }

    /// <summary>
    /// Overwrites the stored handle without closing the previous one.
    /// </summary>
    internal static unsafe void HandleAttach(ATL.CHandle* self, void* h) {
        *(void**)self = h;
    }

    /// <summary>
    /// Hands the handle to the caller and zeroes the field, so self no longer refers to it.
    /// </summary>
    internal static unsafe void* HandleDetach(ATL.CHandle* self) {
        void* result = (void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self);
        System.Runtime.CompilerServices.Unsafe.Write(self, 0);
        return result;
    }

    /// <summary>
    /// There is no state to set up; self is returned unchanged.
    /// </summary>
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesInit(ATL.CAtlReleaseManagedClassFactories* self) {
        return self;
    }

    /// <summary>
    /// Registers dbd with _atexit_m, so dbd runs during managed module shutdown.
    /// </summary>
    internal static unsafe void RegisterExitHandler() {
        _atexit_m(&dbd);
    }

    /// <summary>
    /// Moves the key handle and clears both 32-bit fields of the source.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CRegKey* RegKeyMove(ATL.CRegKey* self, ATL.CRegKey* key) {
        void* h = (void*)System.Runtime.CompilerServices.Unsafe.Read<int>(key);
        System.Runtime.CompilerServices.Unsafe.Write(key, 0);
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)key + 4), 0);
        *(void**)self = h;
        // self's second field is zeroed rather than copied from key, so after a move it always
        // reads 0.
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 4), 0);
        return self;
    }

    /// <summary>
    /// Returns the handle and clears both fields. The key is handed over to the caller, not closed.
    /// </summary>
    internal static unsafe HKEY__* RegKeyDetach(ATL.CRegKey* self) {
        void* result = (void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self);
        System.Runtime.CompilerServices.Unsafe.Write(self, 0);
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 4), 0);
        return (HKEY__*)result;
    }

    /// <summary>
    /// The second field is reset to 0 each time a handle is attached, just as RegKeyMove and
    /// RegKeyDetach reset it.
    /// </summary>
    internal static unsafe void RegKeyAttach(ATL.CRegKey* self, HKEY__* hKey) {
        *(HKEY__**)self = hKey;
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 4), 0);
    }

    /// <summary>
    /// No field is copied; the target is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe MasterEcgGenerator.Void* EcgVoidCopy(MasterEcgGenerator.Void* self, MasterEcgGenerator.Void* other) {
        return self;
    }

    /// <summary>
    /// Frees the string pointer at offset 0. SysFreeString accepts null, so an entry that never
    /// received a string is also handled.
    /// </summary>
    internal static unsafe void StringDispIdDestroy(ATL.CComTypeInfoHolder.stringdispid* self) {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// Only negative HRESULTs are errors. Zero and positive success codes return normally without
    /// calling _com_issue_error.
    /// </summary>
    internal static void CheckComError(int hr) {
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// A _bstr_t copy shares the source's data block instead of duplicating it. The reference count
    /// at offset 8 of that block is raised so both objects account for it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _bstr_t* BstrCopy(_bstr_t* self, _bstr_t* s) {
        sbyte* p = (sbyte*)System.Runtime.CompilerServices.Unsafe.Read<int>(s);
        *(sbyte**)self = p;
        if (p != null) {
            // InterlockedIncrement makes the increment atomic, so copies made on different threads
            // each count.
            InterlockedIncrement((int*)((nint)p + 8));
        }
        return self;
    }

    /// <summary>
    /// Raises the shared block's count the same way BstrCopy does. A null pointer means there is
    /// nothing to count.
    /// </summary>
    internal static unsafe void BstrAddRef(_bstr_t* self) {
        sbyte* p = (sbyte*)System.Runtime.CompilerServices.Unsafe.Read<int>(self);
        if (p != null) {
            InterlockedIncrement((int*)((nint)p + 8));
        }
    }

    /// <summary>
    /// Increments the counter at offset 8 and returns its value as read afterwards. For example, a
    /// count of 1 becomes 2, and 2 is returned.
    /// </summary>
    internal static unsafe uint BstrDataAddRef(_bstr_t.Data_t* self) {
        _bstr_t.Data_t* result = (_bstr_t.Data_t*)((nint)self + 8);
        InterlockedIncrement((int*)result);
        return System.Runtime.CompilerServices.Unsafe.Read<uint>(result);
    }

    /// <summary>
    /// Copy-constructs a _variant_t. Failures are reported through _com_issue_error, not AtlThrow,
    /// and no error tag is written into self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* VariantTCopy(_variant_t* self, _variant_t* varSrc) {
        // VariantInit puts self into a valid empty state before VariantCopy clears and fills it.
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0) {
            _com_issue_error(hr);
        }
        return self;
    }

    /// <summary>
    /// The mode is stored as a 32-bit int at offset 32900, the same field that GetManikinMode
    /// reads.
    /// </summary>
    internal static unsafe void SetManikinMode(ManikinManager* self, ManikinMode manikinMode_) {
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 32900), (int)manikinMode_);
    }

    internal static unsafe ManikinMode GetManikinMode(ManikinManager* self) {
        return (ManikinMode)System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 32900));
    }

    /// <summary>
    /// The whole location is one 32-bit value, so a single write assigns it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe DrugLocation* DrugLocationAssign(DrugLocation* self, DrugLocation* rhs) {
        *(uint*)self = *(uint*)rhs;
        return self;
    }

    /// <summary>
    /// Copies through djd on the std.aaa view, which is the container whose bounds UnitBegin and
    /// UnitEnd read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Unit* UnitCopy(Unit* self, Unit* u) {
        djd((std.aaa*)self, (std.aaa*)u);
        return self;
    }

    /// <summary>
    /// Copies the 8-byte double at offset 0, then copies the Unit at offset 8 with the same djd
    /// call that UnitCopy uses.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe UnitValue* UnitValueCopy(UnitValue* self, UnitValue* u) {
        System.Runtime.CompilerServices.Unsafe.Write(self, System.Runtime.CompilerServices.Unsafe.Read<double>(u));
        Unit* ptr = (Unit*)((nint)self + 8);
        Unit* src = (Unit*)((nint)u + 8);
        djd((std.aaa*)ptr, (std.aaa*)src);
        return self;
    }

    /// <summary>
    /// Only the Unit at offset 8 is handed to dbz; the double at offset 0 needs no teardown.
    /// </summary>
    internal static unsafe void UnitValueDestroy(UnitValue* self) {
        dbz((Unit*)((nint)self + 8));
    }

    /// <summary>
    /// No field is copied; the target is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PatientJournalModel* PatientJournalModelCopy(PatientJournalModel* self, PatientJournalModel* m) {
        return self;
    }

    /// <summary>
    /// Copies one 32-bit field from x into self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ggcl.dummy_property_accessor* DummyPropertyAccessorCopy(ggcl.dummy_property_accessor* self, ggcl.dummy_property_accessor* x) {
        *(int*)self = *(int*)x;
        return self;
    }

    /// <summary>
    /// No state to copy; self is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ggcl.null_visitor* NullVisitorCopy(ggcl.null_visitor* self, ggcl.null_visitor* x) {
        return self;
    }

    /// <summary>
    /// The first field of other is read as a size and passed to foc. Whatever foc returns becomes
    /// self's expression pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Aid.Edge* EdgeCopy(Aid.Edge* self, Aid.Edge* other) {
        Aid.Expression* source;
        uint size = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>(other);
        // A size of 0 skips foc and leaves the pointer null.
        if (size != 0u) {
            source = (Aid.Expression*)foc(size);
        } else {
            source = null;
        }
        *(Aid.Expression**)self = source;
        return self;
    }

    /// <summary>
    /// True only when csh is set and the int at offset 28 of foa's result is non-zero.
    /// AppProcessWndProcException repeats this test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCrashHandlerEnabled() {
        int result;
        // Because && short-circuits, foa is not called while csh is null.
        if (csh != null && System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)foa() + 28)) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns the address of the member at offset 4, not a copy, so changes made through it affect
    /// the manager itself.
    /// </summary>
    internal static unsafe std.tp* GetDrugList(DrugListManager* self) {
        return (std.tp*)((nint)self + 4);
    }

    /// <summary>
    /// Each folder getter returns the address of a string member inside the manager: offsets 56,
    /// 196, 224 and 252.
    /// </summary>
    internal static unsafe std.cm* GetFolderPath1(FolderManager* self) {
        return (std.cm*)((nint)self + 56);
    }

    internal static unsafe std.cm* GetFolderPath2(FolderManager* self) {
        return (std.cm*)((nint)self + 196);
    }

    internal static unsafe std.cm* GetFolderPath3(FolderManager* self) {
        return (std.cm*)((nint)self + 224);
    }

    internal static unsafe std.cm* GetFolderPath4(FolderManager* self) {
        return (std.cm*)((nint)self + 252);
    }

    /// <summary>
    /// Stores the flag as one byte at offset 67, using the same bool-to-byte pattern as the SimTest
    /// flags.
    /// </summary>
    internal static unsafe void SetReportMissingFile(IniFile* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bitchOnFileNotFound_) {
        System.Runtime.CompilerServices.Unsafe.SkipInit(out byte pBitchOnFileNotFound_);
        *(bool*)&pBitchOnFileNotFound_ = bitchOnFileNotFound_;
        *(byte*)((nint)self + 67) = pBitchOnFileNotFound_;
    }

    /// <summary>
    /// This has no effect; the class keeps no state that reacts to a handle change.
    /// </summary>
    internal static unsafe void WindowsHandleChanged(CryptoPP.WindowsHandle* self) {}

    internal static unsafe void SocketHandleChanged(CryptoPP.Socket* self) {}

    /// <summary>
    /// self is unused; the map comes from dfm.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetAppMessageMap(EulerApp* self) {
        return dfm();
    }

    /// <summary>
    /// Returns the static cii.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetAppFlag() {
        return cii;
    }

    /// <summary>
    /// self is unused; window and string are forwarded to fit together with the object that fis
    /// returns.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AppHandleWindowText(EulerApp* self, HWND__* window, std.dp* @string) {
        return fit(fis(), window, @string);
    }

    /// <summary>
    /// Like AppHandleWindowText, this forwards to fis's object, here through fir.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AppHandleWindow(EulerApp* self, HWND__* window) {
        return fir(fis(), window);
    }

    /// <summary>
    /// Teardown goes through fog on the CDialog base. AboutDialogDestroy does the same.
    /// </summary>
    internal static unsafe void CrashDialogDestroy(CrashDialog* self) {
        fog((CDialog*)self);
    }

    internal static unsafe void AboutDialogDestroy(AboutDialog* self) {
        fog((CDialog*)self);
    }

    /// <summary>
    /// Tracks progress through a key sequence across calls. The caller keeps *index between
    /// keystrokes. The method returns true only on the keystroke that completes the sequence, and
    /// then resets *index to 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MatchKeySequence(sbyte key, ATL.bn* text, int* index) {
        // A match at the current position advances the index. For example, when foh returns 3,
        // three matching calls move the index 0 to 1 to 2 to 3, and the third returns true after
        // the reset.
        if (fhz((ATL.dh*)text, *index) == key) {
            *index = *index + 1;
            if (*index >= foh((ATL.dh*)text)) {
                *index = 0;
                return true;
            }
            return false;
        }
        // On a mismatch, only position 0 is checked again. A key that could start the sequence
        // over puts the index at 1, so a run interrupted by its own first key is not lost.
        if (fhz((ATL.dh*)text, 0) == key) {
            // When foh returns 1, the sequence holds a single key, so matching position 0
            // completes it straight away.
            if (foh((ATL.dh*)text) == 1) {
                *index = 0;
                return true;
            }
            *index = 1;
            return false;
        }
        *index = 0;
        return false;
    }

    /// <summary>
    /// Forwards to fio on the CWinThread base of the app.
    /// </summary>
    internal static unsafe int AppProcessMessageFilter(EulerApp* self, int code, tagMSG* lpMsg) {
        return fio((CWinThread*)self, code, lpMsg);
    }

    /// <summary>
    /// Before default processing, fin is called with foa's object, but only when the crash-handler
    /// test from IsCrashHandlerEnabled passes.
    /// </summary>
    internal static unsafe int AppProcessWndProcException(EulerApp* self, CException* e, tagMSG* pMsg) {
        int result;
        if (csh != null && System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)foa() + 28)) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        if ((byte)result != 0) {
            fin(foa());
        }
        // fim handles the exception on the CDumpHandleApp base whether or not fin ran, and its
        // result is what is returned.
        return fim((CDumpHandleApp*)self, e, pMsg);
    }

    /// <summary>
    /// type is ignored; true is always returned and no sound is made here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool messageBeep(int type) {
        return true;
    }

    /// <summary>
    /// Stores the raw pointer in the wrapper's only field and returns self.
    /// </summary>
    internal static unsafe std.ud* SignalPtrInit(std.ud* self, Signal0* _Ptr) {
        *(Signal0**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// Returns the IniFile pointer from the first field. GetIniFileConst is the same read.
    /// </summary>
    internal static unsafe IniFile* GetIniFile(boost.ub* self) {
        return *(IniFile**)self;
    }

    internal static unsafe IniFile* GetIniFileConst(boost.ub* self) {
        return *(IniFile**)self;
    }

    /// <summary>
    /// Stores the Module pointer. ModulePtrDestroy later runs fil on it and deletes it.
    /// </summary>
    internal static unsafe std.ue* ModulePtrInit(std.ue* self, PictureCode.Module* _Ptr) {
        *(PictureCode.Module**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// A non-null Module gets fil first and is then freed. fil must run before delete, because
    /// after delete the object cannot be touched.
    /// </summary>
    internal static unsafe void ModulePtrDestroy(std.ue* self) {
        PictureCode.Module* ptr = *(PictureCode.Module**)self;
        if (ptr != null) {
            fil(ptr);
            delete(ptr);
        }
    }

    /// <summary>
    /// Returns the stored pointer without giving up ownership; ModulePtrGetRaw does the same read.
    /// </summary>
    internal static unsafe PictureCode.Module* ModulePtrGet(std.ue* self) {
        return *(PictureCode.Module**)self;
    }

    /// <summary>
    /// Reads the ExecuteWindow pointer from the first field without changing it.
    /// </summary>
    internal static unsafe ExecuteWindow* ExecuteWindowPtrGet(std.uj* self) {
        return *(ExecuteWindow**)self;
    }

    /// <summary>
    /// Both iterators must belong to the same non-null container. If they do not,
    /// _invalid_parameter_noinfo is called before their positions are compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEqual(std.nz.const_iterator* self, std.nz.const_iterator* _Right) {
        int hasContainer = ((*(uint*)self != 0u) ? 1 : 0);
        if ((byte)(hasContainer == 0 ? 1 : 0) != 0 || (byte)((int)(*(uint*)self) == *(int*)_Right ? 1 : 0) == 0) {
            _invalid_parameter_noinfo();
        }
        // Returns true when the positions stored at offset 4 differ. Equal positions give false.
        return (byte)((byte)(System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 4)) == *(int*)((nint)_Right + 4) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Builds an iterator at the first element. The check requires the start pointer at offset 12
    /// to be no greater than the end pointer at offset 16.
    /// </summary>
    internal static unsafe std.ly* VectorBegin(std.wz* self, std.ly* result) {
        uint* ptr = *(uint**)((nint)self + 12);
        *(int*)result = 0;
        // The result is zeroed first, so it holds a defined value even if
        // _invalid_parameter_noinfo returns.
        if ((nuint)ptr > (uint)(*(int*)((nint)self + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    /// <summary>
    /// This mirrors VectorBegin but places the iterator at the end pointer from offset 16, with the
    /// same bounds check.
    /// </summary>
    internal static unsafe std.ly* VectorEnd(std.wz* self, std.ly* result) {
        uint* ptr = *(uint**)((nint)self + 16);
        *(int*)result = 0;
        if ((uint)(*(int*)((nint)self + 12)) > (nuint)ptr) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    /// <summary>
    /// Stores the setting at offset 8, the field that GetPropagation reads.
    /// </summary>
    internal static unsafe void SetPropagation(CryptoPP.rn* self, int propagation) {
        *(int*)((nint)self + 8) = propagation;
    }

    internal static unsafe int GetPropagation(CryptoPP.rn* self) {
        return *(int*)((nint)self + 8);
    }

    /// <summary>
    /// Both IsolatedFlush overloads ignore their flags and report false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsolatedFlush(CryptoPP.ro* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool hardFlush, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool blocking) {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsolatedFlush(CryptoPP.xb* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool hardFlush, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool blocking) {
        return false;
    }

    /// <summary>
    /// Releases the buffer only when the byte at offset 4 is non-zero and the data pointer is set.
    /// If either is zero, nothing is freed.
    /// </summary>
    internal static unsafe void BufferDestroy(Util.xi* self) {
        if ((byte)System.Runtime.CompilerServices.Unsafe.Read<byte>((void*)((nint)self + 4)) != 0) {
            uint data = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>(self);
            if (data != 0u) {
                fhw(data);
            }
        }
    }

    /// <summary>
    /// Moves the data pointer and zeroes it in rhs. That way BufferDestroy on rhs finds no pointer
    /// and does not free the buffer self now holds.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Util.xi* BufferMove(Util.xi* self, Util.xi* rhs) {
        void* ptr = (void*)System.Runtime.CompilerServices.Unsafe.Read<int>(rhs);
        System.Runtime.CompilerServices.Unsafe.Write(rhs, 0);
        *(void**)self = ptr;
        // The byte at offset 4 is copied as well, so self keeps rhs's rule for whether the data is
        // freed.
        System.Runtime.CompilerServices.Unsafe.Write((void*)((nint)self + 4), System.Runtime.CompilerServices.Unsafe.Read<byte>((void*)((nint)rhs + 4)));
        return self;
    }

    /// <summary>
    /// This uses the same layout and check as VectorBegin, applied to the Unit container's elements
    /// at offsets 12 and 16.
    /// </summary>
    internal static unsafe std.os* UnitBegin(std.aaa* self, std.os* result) {
        UnitElement* ptr = *(UnitElement**)((nint)self + 12);
        *(int*)result = 0;
        if ((nuint)ptr > (uint)(*(int*)((nint)self + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    /// <summary>
    /// This is the end counterpart of UnitBegin and mirrors VectorEnd.
    /// </summary>
    internal static unsafe std.os* UnitEnd(std.aaa* self, std.os* result) {
        UnitElement* ptr = *(UnitElement**)((nint)self + 16);
        *(int*)result = 0;
        if ((uint)(*(int*)((nint)self + 12)) > (nuint)ptr) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    /// <summary>
    /// Runs fil on the module and frees its memory only when bit 0 of flags is set. For example,
    /// flags 1 frees it, while flags 0 only tears it down.
    /// </summary>
    internal static unsafe void* ModuleScalarDelete(PictureCode.Module* self, uint flags) {
        fil(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        // The original address is returned even when the memory was freed, so callers must not
        // dereference it in that case.
        return self;
    }

    /// <summary>
    /// Deletes the object whose pointer is held in the first field. For std.acr, that is the object
    /// AuxContainerCreate allocates.
    /// </summary>
    internal static unsafe void DestroyOwned(std.acr* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    /// <summary>
    /// This overload and every DestroyOwned overload below use the same single delete on the first
    /// field.
    /// </summary>
    internal static unsafe void DestroyOwned(std.acz* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ado* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aeb* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aeh* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aer* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.afj* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.afq* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.afy* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.agc* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.agh* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.agr* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.agw* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahf* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahj* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahn* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahr* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aht* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahu* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahx* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ahy* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aic* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aie* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aik* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aim* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aip* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aiq* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aiu* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aiw* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aiz* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ajb* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aje* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.aji* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    internal static unsafe void DestroyOwned(std.ajk* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    /// <summary>
    /// This is the same read as ModulePtrGet.
    /// </summary>
    internal static unsafe PictureCode.Module* ModulePtrGetRaw(std.ue* self) {
        return *(PictureCode.Module**)self;
    }

    /// <summary>
    /// count is ignored; one delete releases the block.
    /// </summary>
    internal static unsafe void Deallocate(std.ajq* self, int* _Ptr, uint count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Builds an iterator from the deque's start offset at 24 and its size at 28. The iterator
    /// holds the start offset, not a pointer.
    /// </summary>
    internal static unsafe std.ajw* DequeBegin(std.ux* self, std.ajw* result) {
        uint start = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 24));
        *(int*)result = 0;
        // The test fails only if start plus size wraps past the 32-bit range. For example, start 5
        // with size 3 gives 8 and passes.
        if (start > (uint)(System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 28)) + (int)start)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)start;
        return result;
    }

    /// <summary>
    /// The same as the other DequeBegin overload, with the result written as std.nq.
    /// </summary>
    internal static unsafe std.nq* DequeBegin(std.ux* self, std.nq* result) {
        uint start = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 24));
        *(int*)result = 0;
        if (start > (uint)(System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 28)) + (int)start)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)start;
        return result;
    }

    /// <summary>
    /// The end position is start plus size. For example, start 5 and size 3 give 8, which is stored
    /// at offset 4 of the result.
    /// </summary>
    internal static unsafe std.nq* DequeEnd(std.ux* self, std.nq* result) {
        uint start = (uint)System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 24));
        uint end = System.Runtime.CompilerServices.Unsafe.Read<uint>((void*)((nint)self + 28)) + start;
        *(int*)result = 0;
        if (start > end) {
            _invalid_parameter_noinfo();
        }
        *(int**)result = *(int**)self;
        *(int*)((nint)result + 4) = (int)end;
        return result;
    }

    /// <summary>
    /// Allocates a 4-byte helper that points back to self and stores its address in self's first
    /// field. _Al is never read.
    /// </summary>
    internal static unsafe std.acr* AuxContainerCreate(std.acr* self, std.acn* _Al) {
        void* cont = @new(4u);
        std._Aux_cont* newPtr;
        std._Aux_cont* auxCont = (std._Aux_cont*)cont;
        bool constructed = false;
        try {
            // If @new returns null, the back-pointer is skipped and self receives null.
            if (cont != null) {
                *(std.acr**)cont = self;
                newPtr = (std._Aux_cont*)cont;
            } else {
                newPtr = null;
            }
            constructed = true;
        } finally {
            // Frees the raw block when construction did not finish, so the allocation does not
            // leak.
            if (!constructed) {
                delete(auxCont, cont);
            }
        }
        *(std._Aux_cont**)self = newPtr;
        // DestroyOwned on std.acr later deletes the helper stored here.
        return self;
    }

    internal static unsafe void DestroyOwned(std.ajx* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    /// <summary>
    /// Allocators of these types keep no state, so their copy functions return self unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.acn* AllocatorCopy(std.acn* self, std.acn* other) {
        return self;
    }

    internal static unsafe void DestroyOwned(std.ake* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.afk* AllocatorCopy(std.afk* self, std.afk* other) {
        return self;
    }

    /// <summary>
    /// The result is returned as passed in, because these allocators have no state to fill.
    /// </summary>
    internal static unsafe std.acs* GetAllocator(std.pi* self, std.acs* result) {
        return result;
    }

    internal static unsafe std.qg* GetAllocator(std.pi* self, std.qg* result) {
        return result;
    }

    internal static unsafe void DestroyOwned(std.akf* self) {
        delete((void*)System.Runtime.CompilerServices.Unsafe.Read<int>(self));
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.acs* AllocatorCopy(std.acs* self, std.acs* other) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.adg* AllocatorCopy(std.adg* self, std.adg* other) {
        return self;
    }

    /// <summary>
    /// count is ignored; one delete releases the block.
    /// </summary>
    internal static unsafe void Deallocate(std.adg* self, std.cm* _Ptr, uint count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Returns the element count: the byte distance between the pointers at offsets 16 and 12,
    /// divided by 4 via &gt;&gt; 2. For example, 1016 and 1000 give 16 bytes, which is 4 elements.
    /// </summary>
    internal static unsafe uint VectorSize(std.vh* self) {
        return (uint)((System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 16)) - System.Runtime.CompilerServices.Unsafe.Read<int>((void*)((nint)self + 12))) >> 2);
    }
}
