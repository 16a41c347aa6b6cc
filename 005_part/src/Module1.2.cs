/*
 * These are raw-memory helpers for container internals, and they store every pointer as a 32-bit
 * word. Iterators hold a container word at offset 0 and a position word at offset 4. The
 * comparison helpers check that both iterators name the same non-null container before they
 * compare positions. Per-object teardown calls (fht, epo, epp, epq, epr, eps) are reused by the
 * single-object helpers, by the DestroyRange loops and by ScalarDelete. Functions that return
 * iterator-tag structs only choose which DestroyRange or copy overload runs. The class keeps no
 * shared mutable state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Links retval and a new 4-byte block to each other. The block holds retval's address, and
    /// retval's first word then holds the block's address. The allocator argument is not read.
    /// </summary>
    internal static unsafe std.als* AuxContainerCreate(std.als* retval, std.ael* _Al)
    {
        // The block is exactly one 32-bit word, enough for the back-pointer written below. A null
        // result is handled rather than thrown on.
        void* rawmem = @new(4u);
        std._Aux_cont* ptr;

        try
        {
            // If the allocation returned null, ptr stays null and retval ends up holding 0, so
            // callers must accept a zero link.
            if (rawmem != null)
            {
                *(int*)rawmem = (int)(uint)retval;
                ptr = (std._Aux_cont*)rawmem;
            }
            else
            {
                ptr = null;
            }
        }
        catch
        {
            // Frees the block before rethrowing, so a failure between allocation and linking does
            // not leave the block behind.
            delete(rawmem, rawmem);
            throw;
        }

        // retval is written only after the try succeeds, so it never gets a pointer to a freed
        // block.
        *(int*)retval = unchecked((int)(uint)ptr);

        // Returns the same retval pointer it was given, so the call can be used as an expression.
        return retval;
    }

    /// <summary>
    /// Same two-way proxy link as above, for the amn container type; the allocator argument is not
    /// read.
    /// </summary>
    internal static unsafe std.amn* AuxContainerCreate(std.amn* retval, std.afc* _Al)
    {
        void* rawmem = @new(4u);
        std._Aux_cont* ptr;

        try
        {
            if (rawmem != null)
            {
                *(int*)rawmem = (int)(uint)retval;
                ptr = (std._Aux_cont*)rawmem;
            }
            else
            {
                ptr = null;
            }
        }
        catch
        {
            delete(rawmem, rawmem);
            throw;
        }

        *(int*)retval = unchecked((int)(uint)ptr);

        return retval;
    }

    /// <summary>
    /// Replaces the pointer held in the first word of lhs with rhs. The old object is destroyed
    /// first, but only when it differs from rhs and is non-null.
    /// </summary>
    internal static unsafe void efh(std.ue* lhs, PictureCode.Module* rhs)
    {
        PictureCode.Module* objPtr;

        // Reads the current pointer before anything is written, so the old object can still be
        // reached for teardown.
        uint oldVal = (uint)(*(int*)lhs);

        // Skips teardown when rhs is the object already held. Without this check, re-assigning the
        // same pointer would delete the live object and leave a dangling word behind.
        if (!(rhs == (PictureCode.Module*)oldVal))
        {
            objPtr = (PictureCode.Module*)oldVal;
            if (objPtr != null)
            {
                // fil runs on the old object before delete frees its memory. Reversing the two
                // calls would run fil on freed storage.
                fil(objPtr);
                delete(objPtr);
            }
        }

        // Now assign new pointer
        *(int*)lhs = (int)(uint)rhs;
    }

    /// <summary>
    /// Passes 0 as the second argument to ejp. The call is otherwise a direct forward.
    /// </summary>
    internal static unsafe void efi(std.ud* lhs)
    {
        ejp(lhs, 0);
    }

    /// <summary>
    /// Creates an input_iterator_tag local only so the matching ekc overload is chosen. The tag's
    /// value is not read here.
    /// </summary>
    internal static unsafe void efl(std.ux* container, std.nq _Where, std.nq _First, std.nq _Last)
    {
        std.input_iterator_tag _Cat;
        ekc(container, _Where, _First, _Last, _Cat);
    }

    /// <summary>
    /// Same forwarding pattern, but with forward_iterator_tag, which selects ekg. efr below does
    /// the same for eko.
    /// </summary>
    internal static unsafe void efm(std.oa* container, std.oa.ob _Where, std.oa.ob _First, std.oa.ob _Last)
    {
        std.forward_iterator_tag _Cat;
        ekg(container, _Where, _First, _Last, _Cat);
    }

    internal static unsafe void efr(std.oz* container, std.oz.pa _Where, std.oz.pa _First, std.oz.pa _Last)
    {
        std.forward_iterator_tag _Cat;
        eko(container, _Where, _First, _Last, _Cat);
    }

    /// <summary>
    /// int elements need no per-element teardown, so the range is left untouched, including when it
    /// is empty.
    /// </summary>
    internal static unsafe void DestroyRange(int* _First, int* _Last, std.ajq* _Al)
    {
    }

    /// <summary>
    /// Calls fht on each cm at a 28-byte stride. _Last must equal _First plus a whole number of
    /// strides, because the loop stops only on exact equality. For example, three elements from
    /// 0x1000 end at 0x1054.
    /// </summary>
    internal static unsafe void DestroyRange(std.cm* _First, std.cm* _Last, std.adg* _Al)
    {
        std.cm* current = _First;
        // An empty range (_First == _Last) is rejected before the do-while runs. Without this
        // check, the first element would be torn down even though it lies outside the range.
        if (_First != _Last)
        {
            do
            {
                fht(current);
                // The stride is added in bytes after casting to byte*, so it does not depend on
                // the declared size of std.cm.
                current = (std.cm*)((byte*)current + 28);
            } while (current != _Last);
        }
    }

    /// <summary>
    /// Same loop shape as the cm overload, calling epo per item at a 136-byte stride. For example,
    /// two items starting at 0x2000 end at 0x2110.
    /// </summary>
    internal static unsafe void DestroyRange(PatientMonitorMenuDialogItem* _First, PatientMonitorMenuDialogItem* _Last, std.afz* _Al)
    {
        PatientMonitorMenuDialogItem* current = _First;
        if (_First != _Last)
        {
            do
            {
                epo(current);
                current = (PatientMonitorMenuDialogItem*)((byte*)current + 136);
            } while (current != _Last);
        }
    }

    /// <summary>
    /// UnitElement and aod elements get no per-element destruction here, so this and the next leave the
    /// memory untouched.
    /// </summary>
    internal static unsafe void DestroyRange(UnitElement* _First, UnitElement* _Last, std.age* _Al)
    {
    }

    internal static unsafe void DestroyRange(ggcl.aod* _First, ggcl.aod* _Last, std.aoe* _Al)
    {
    }

    /// <summary>
    /// Builds a _Nonscalar_ptr_iterator_tag only to pick the four-argument DestroyRange for aoh.
    /// The tag's value is never read here. The apr, TestVariable and vj overloads below do the
    /// same.
    /// </summary>
    internal static unsafe void DestroyRange(std.aoh* _First, std.aoh* _Last, std.aoi* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Cat;
        DestroyRange(_First, _Last, _Al, _Cat);
    }

    /// <summary>
    /// Destroys Algorithm records with epp at an 80-byte stride. It has the same empty-range check
    /// and alignment rule as the cm overload.
    /// </summary>
    internal static unsafe void DestroyRange(Aid.Algorithm* _First, Aid.Algorithm* _Last, std.aor* _Al)
    {
        Aid.Algorithm* current = _First;
        if (_First != _Last)
        {
            do
            {
                epp(current);
                current = (Aid.Algorithm*)((byte*)current + 80);
            } while (current != _Last);
        }
    }

    /// <summary>
    /// Calls epq per AtomicTest at a 152-byte stride, with the same exact-end rule. Two elements
    /// from 0x3000 end at 0x3130.
    /// </summary>
    internal static unsafe void DestroyRange(Scripting.AtomicTest* _First, Scripting.AtomicTest* _Last, std.apb* _Al)
    {
        Scripting.AtomicTest* current = _First;
        if (_First != _Last)
        {
            do
            {
                epq(current);
                current = (Scripting.AtomicTest*)((byte*)current + 152);
            } while (current != _Last);
        }
    }

    internal static unsafe void DestroyRange(boost.apr* _First, boost.apr* _Last, std.ahk* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Cat;
        DestroyRange(_First, _Last, _Al, _Cat);
    }

    /// <summary>
    /// Returns retVal unchanged and never reads source. The many egX, ehX and eiX functions with
    /// the same shape below behave the same way for their own types.
    /// </summary>
    internal static unsafe std.aqz* egh(std.aqz* retVal, std.acn* source)
    {
        return retVal;
    }

    /// <summary>
    /// Does nothing with _Ptr. egm, egs, egt, egx, egz, ehb, ehn and eio below are likewise empty.
    /// </summary>
    internal static unsafe void egi(Formatter.PostIn.State** _Ptr)
    {
    }

    internal static unsafe std.aqx* egj(std.aqx* retVal, std.afk* source)
    {
        return retVal;
    }

    internal static unsafe std.arb* egl(std.arb* retVal, std.acs* source)
    {
        return retVal;
    }

    internal static unsafe void egm(std.aim._Node** _Ptr)
    {
    }

    /// <summary>
    /// Exchanges the bytes at two addresses through a temporary.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        // When both pointers refer to the same byte, the swap is skipped. Swapping in that case
        // would be harmless, but the skip avoids two redundant writes.
        if (_Left != _Right)
        {
            sbyte temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    internal static unsafe std.aqx* egp(std.aqx* retVal, std.adg* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* egq(std.aqx* retVal, std.adp* source)
    {
        return retVal;
    }

    internal static unsafe std.arm* egr(std.arm* retVal, std.adp* source)
    {
        return retVal;
    }

    internal static unsafe void egs(std.aip._Node* _Ptr)
    {
    }

    internal static unsafe void egt(std.aip._Node** _Ptr)
    {
    }

    internal static unsafe std.aro* egu(std.aro* retVal, std.aec* source)
    {
        return retVal;
    }

    /// <summary>
    /// Copies the 32-bit node pointer stored at _Val into the slot _Ptr points to. eij, eim, eir,
    /// eiu and ehm use the same code for their node types.
    /// </summary>
    internal static unsafe void egw(std.aiq._Node** _Ptr, std.aiq._Node** _Val)
    {
        // A null _Ptr means there is no slot, so nothing is written and _Val is not dereferenced
        // either.
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe void egx(std.aiq._Node** _Ptr)
    {
    }

    internal static unsafe std.ary* egy(std.ary* retVal, std.ael* source)
    {
        return retVal;
    }

    internal static unsafe void egz(std.aiu._Node** _Ptr)
    {
    }

    internal static unsafe std.ase* eha(std.ase* retVal, std.afc* source)
    {
        return retVal;
    }

    internal static unsafe void ehb(std.aiw._Node** _Ptr)
    {
    }

    /// <summary>
    /// uint elements, like int, have no teardown, so this overload is empty.
    /// </summary>
    internal static unsafe void DestroyRange(uint* _First, uint* _Last, std.afk* _Al)
    {
    }

    internal static unsafe std.aqx* ehe(std.aqx* retVal, std.afv* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ehg(std.aqx* retVal, std.afz* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ehi(std.aqx* retVal, std.age* source)
    {
        return retVal;
    }

    internal static unsafe std.atc* ehk(std.atc* retVal, std.agm* source)
    {
        return retVal;
    }

    internal static unsafe void ehm(std.aiz._Node** _Ptr, std.aiz._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe void ehn(std.aiz._Node** _Ptr)
    {
    }

    /// <summary>
    /// Calls epr per ActionVariable at a 184-byte stride. The empty-range guard and exact-end rule
    /// match the other loops.
    /// </summary>
    internal static unsafe void DestroyRange(Scripting.ActionVariable* _First, Scripting.ActionVariable* _Last, std.ahc* _Al)
    {
        Scripting.ActionVariable* current = _First;
        if (_First != _Last)
        {
            do
            {
                epr(current);
                current = (Scripting.ActionVariable*)((byte*)current + 184);
            } while (current != _Last);
        }
    }

    internal static unsafe std.aqx* eht(std.aqx* retVal, std.ahc* source)
    {
        return retVal;
    }

    internal static unsafe void DestroyRange(Scripting.TestVariable* _First, Scripting.TestVariable* _Last, std.ahg* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Cat;
        DestroyRange(_First, _Last, _Al, _Cat);
    }

    internal static unsafe std.aqx* ehw(std.aqx* retVal, std.ahg* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ehy(std.aqx* retVal, std.ahk* source)
    {
        return retVal;
    }

    internal static unsafe void DestroyRange(std.vj* _First, std.vj* _Last, std.aho* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Cat;
        DestroyRange(_First, _Last, _Al, _Cat);
    }

    internal static unsafe std.aqx* eib(std.aqx* retVal, std.aho* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* eif(std.aqx* retVal, std.acn* source)
    {
        return retVal;
    }

    internal static unsafe std.ara* eih(std.ara* retVal, std.acs* source)
    {
        return retVal;
    }

    internal static unsafe void eij(std.aim._Node** _Ptr, std.aim._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.arl* eik(std.arl* retVal, std.adp* source)
    {
        return retVal;
    }

    internal static unsafe void eim(std.aip._Node** _Ptr, std.aip._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.arn* ein(std.arn* retVal, std.aec* source)
    {
        return retVal;
    }

    internal static unsafe void eio(std.aiq._Node* _Ptr)
    {
    }

    internal static unsafe std.arx* eip(std.arx* retVal, std.ael* source)
    {
        return retVal;
    }

    internal static unsafe void eir(std.aiu._Node** _Ptr, std.aiu._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.asd* eis(std.asd* retVal, std.afc* source)
    {
        return retVal;
    }

    internal static unsafe void eiu(std.aiw._Node** _Ptr, std.aiw._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.atb* eiv(std.atb* retVal, std.agm* source)
    {
        return retVal;
    }

    /// <summary>
    /// Tears down the payload that starts 8 bytes into an aiz node by passing that address to djj.
    /// The node's memory is not freed here; ScalarDelete does that.
    /// </summary>
    internal static unsafe void eix(std.aiz._Node* _Ptr)
    {
        djj((Vega.aax*)((byte*)_Ptr + 8));
    }

    /// <summary>
    /// Applies fht to the cm payload located 12 bytes into an aim node, leaving the node's own
    /// storage in place.
    /// </summary>
    internal static unsafe void eiy(std.aim._Node* _Ptr)
    {
        std.cm* obj = (std.cm*)((byte*)_Ptr + 12);
        fht(obj);
    }

    internal static unsafe std.aqx* eiz(std.aqx* retVal, std.aec* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ejc(std.aqx* retVal, std.agm* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ejd(std.aqx* retVal, std.acs* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* eje(std.aqx* retVal, std.ael* source)
    {
        return retVal;
    }

    internal static unsafe std.aqx* ejf(std.aqx* retVal, std.afc* source)
    {
        return retVal;
    }

    /// <summary>
    /// Tears down the payload at offset 8 and then frees the node only if bit 0 of flags is set.
    /// Other flag bits are ignored.
    /// </summary>
    internal static unsafe void* ScalarDelete(std.aiz._Node* node, uint flags)
    {
        djj((Vega.aax*)((byte*)node + 8));

        // For example, flags 1 or 3 delete the node, while flags 0 or 2 leave the memory for the
        // caller.
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        // The original pointer is returned whether or not it was freed. After a delete, the caller
        // must not dereference it.
        return node;
    }

    /// <summary>
    /// Same flags convention as the aiz overload, for aim nodes whose payload is at byte 12.
    /// </summary>
    internal static unsafe void* ScalarDelete(std.aim._Node* node, uint flags)
    {
        std.cm* objPtr = (std.cm*)((byte*)node + 12);
        fht(objPtr);

        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// For aiu nodes, teardown goes through ejn on the whole node rather than through a payload
    /// offset.
    /// </summary>
    internal static unsafe void* ScalarDelete(std.aiu._Node* node, uint flags)
    {
        ejn(node);

        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// Same payload teardown as eix, at offset 8 through djj. ejm below matches eiy at offset 12.
    /// </summary>
    internal static unsafe void ejl(std.aiz._Node* node)
    {
        djj((Vega.aax*)((byte*)node + 8));
    }

    internal static unsafe void ejm(std.aim._Node* node)
    {
        std.cm* objPtr = (std.cm*)((byte*)node + 12);
        fht(objPtr);
    }

    /// <summary>
    /// Same replace logic as efh: the old pointer is destroyed with fil and delete only when it is
    /// non-null and different from _Ptr, then _Ptr is stored.
    /// </summary>
    internal static unsafe void ejq(std.ue* holder, PictureCode.Module* _Ptr)
    {
        PictureCode.Module* objPtr;

        uint oldVal = (uint)(*(int*)holder);

        if (!(_Ptr == (PictureCode.Module*)oldVal))
        {
            objPtr = (PictureCode.Module*)oldVal;
            if (objPtr != null)
            {
                fil(objPtr);
                delete(objPtr);
            }
        }

        *(int*)holder = (int)(uint)_Ptr;
    }

    /// <summary>
    /// Returns the position word at offset 4 of the iterator as a uint pointer, without checking
    /// the container word at offset 0.
    /// </summary>
    internal static unsafe uint* eka(std.ly* _It)
    {
        return *(uint**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns the caller's tag buffer unchanged. Only the function's signature, not the iterator
    /// e, decides which tag the caller gets.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* ekb(
        std.random_access_iterator_tag* retVal, std.nq* e)
    {
        return retVal;
    }

    /// <summary>
    /// Returns a _Scalar_ptr_iterator_tag for int ranges. The struct carries no data, so only its
    /// type matters when overloads are chosen.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag ekd(int** first, int** last)
    {
        std._Scalar_ptr_iterator_tag retVal;
        return retVal;
    }

    /// <summary>
    /// Returns the non-scalar tag for cm ranges, which routes them to the teardown loop instead of
    /// the scalar no-op.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag eke(std.cm** first, std.cm** last)
    {
        std._Nonscalar_ptr_iterator_tag retVal;
        return retVal;
    }

    /// <summary>
    /// Hands back the bidirectional tag pointer c as given. e is not read. ekn below does the same
    /// for oz iterators.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* ekf(std.bidirectional_iterator_tag* c, std.oa.ob* e)
    {
        return c;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekk(PatientMonitorMenuDialogItem** first, PatientMonitorMenuDialogItem** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekm(UnitElement** first, UnitElement** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std.bidirectional_iterator_tag* ekn(std.bidirectional_iterator_tag* c, std.oz.pa* e)
    {
        return c;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekp(ggcl.aod** first, ggcl.aod** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekq(std.aoh** first, std.aoh** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekr(Aid.Algorithm** first, Aid.Algorithm** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag eks(Scripting.AtomicTest** first, Scripting.AtomicTest** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ekw(boost.apr** first, boost.apr** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    /// <summary>
    /// The scalar-tag form for int is empty, matching the three-argument int overload.
    /// </summary>
    internal static unsafe void DestroyRange(int* _First, int* _Last, std.ajq* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Unlike the three-argument form, this one advances _First itself instead of a copy. The
    /// parameter is by value, so callers do not see the change.
    /// </summary>
    internal static unsafe void DestroyRange(std.cm* _First, std.cm* _Last, std.adg* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                fht(_First);
                _First = (std.cm*)((byte*)_First + 28);
            } while (_First != _Last);
        }
    }

    /// <summary>
    /// uint ranges are classified as scalar, which selects the empty uint DestroyRange below.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag eky(uint** first, uint** last)
    {
        std._Scalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe void DestroyRange(PatientMonitorMenuDialogItem* _First, PatientMonitorMenuDialogItem* _Last, std.afz* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                epo(_First);
                _First = (PatientMonitorMenuDialogItem*)((byte*)_First + 136);
            } while (_First != _Last);
        }
    }

    internal static unsafe void DestroyRange(UnitElement* _First, UnitElement* _Last, std.age* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyRange(ggcl.aod* _First, ggcl.aod* _Last, std.aoe* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Same 80-byte epp loop as the three-argument Algorithm overload, stepping _First directly.
    /// </summary>
    internal static unsafe void DestroyRange(Aid.Algorithm* _First, Aid.Algorithm* _Last, std.aor* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                epp(_First);
                _First = (Aid.Algorithm*)((byte*)_First + 80);
            } while (_First != _Last);
        }
    }

    internal static unsafe void DestroyRange(Scripting.AtomicTest* _First, Scripting.AtomicTest* _Last, std.apb* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                epq(_First);
                _First = (Scripting.AtomicTest*)((byte*)_First + 152);
            } while (_First != _Last);
        }
    }

    /// <summary>
    /// The scalar-tagged uint teardown does no work.
    /// </summary>
    internal static unsafe void DestroyRange(uint* _First, uint* _Last, std.afk* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// LinkBoxInfo ranges are classified as non-scalar. ela, elb and elc below do the same for
    /// their types.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag ekz(LinkBoxInfo** first, LinkBoxInfo** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ela(Scripting.ActionVariable** first, Scripting.ActionVariable** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe void DestroyRange(Scripting.ActionVariable* _First, Scripting.ActionVariable* _Last, std.ahc* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                epr(_First);
                _First = (Scripting.ActionVariable*)((byte*)_First + 184);
            } while (_First != _Last);
        }
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag elb(Scripting.TestVariable** first, Scripting.TestVariable** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag elc(std.vj** first, std.vj** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    /// <summary>
    /// Reinterprets the bad_lexical_cast pointer as bad_cast and calls fij at that same address,
    /// with no offset adjustment.
    /// </summary>
    internal static unsafe void BadLexicalCastDestroy(boost.bad_lexical_cast* exception)
    {
        fij((std.bad_cast*)exception);
    }

    /// <summary>
    /// Destroys one cm with fht. The allocator argument is not read. elo, elu, elv, elw and elx
    /// forward to epo, epp, epq, epr and eps in the same way.
    /// </summary>
    internal static unsafe void elk(std.adg* _Al, std.cm* _Ptr)
    {
        fht(_Ptr);
    }

    internal static unsafe void elo(std.afz* _Al, PatientMonitorMenuDialogItem* _Ptr)
    {
        epo(_Ptr);
    }

    /// <summary>
    /// UnitElement needs no teardown, so this and els for aod are empty.
    /// </summary>
    internal static unsafe void elq(std.age* _Al, UnitElement* _Ptr)
    {
    }

    internal static unsafe void els(std.aoe* _Al, ggcl.aod* _Ptr)
    {
    }

    internal static unsafe void elu(std.aor* _Al, Aid.Algorithm* _Ptr)
    {
        epp(_Ptr);
    }

    internal static unsafe void elv(std.apb* _Al, Scripting.AtomicTest* _Ptr)
    {
        epq(_Ptr);
    }

    internal static unsafe void elw(std.ahc* _Al, Scripting.ActionVariable* _Ptr)
    {
        epr(_Ptr);
    }

    internal static unsafe void elx(std.ahg* _Al, Scripting.TestVariable* _Ptr)
    {
        eps(_Ptr);
    }

    /// <summary>
    /// Returns the difference of the two position words at offset 4, after checking that both
    /// iterators name the same container.
    /// </summary>
    internal static unsafe int IteratorDifference(std.nq* left, std.nq* _Right)
    {
        uint container = (uint)(*(int*)left);
        // A zero container word or a mismatched container word counts as an invalid pair.
        if (container == 0u || (int)container != *(int*)_Right)
        {
            // _invalid_parameter_noinfo is the C runtime's invalid-parameter report. If it
            // returns, the subtraction below still runs.
            _invalid_parameter_noinfo();
        }
        uint rightPos = (uint)(*(int*)((byte*)_Right + 4));
        uint leftPos = (uint)(*(int*)((byte*)left + 4));
        // The value is a raw difference that is not divided by any element size. Positions 0x1010
        // and 0x1000 give 16. The unsigned subtraction wraps, so a smaller left position yields a
        // negative int.
        return (int)(leftPos - rightPos);
    }

    /// <summary>
    /// Equality compares only the position words, after the same container check as
    /// IteratorDifference. The bool is marshaled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.nq* left, std.nq* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        // Two iterators into the same container with equal offset-4 words are equal, whatever else
        // their layouts hold.
        return *(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Inequality of two nq iterators. The next two do the same for oa and oz iterators, and the
    /// IteratorEqual overloads are the equality forms.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.nq* left, std.nq* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) != *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Same container check and position comparison for oa iterators, returning true on difference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.oa.ob* left, std.oa.ob* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) != *(int*)((byte*)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.oz.pa* left, std.oz.pa* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) != *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Forwards the State pair to epa. The allocator argument is not read.
    /// </summary>
    internal static unsafe void emp(std.acn* _Al, Formatter.PostIn.State* _Ptr, Formatter.PostIn.State* _Val)
    {
        epa(_Ptr, _Val);
    }

    /// <summary>
    /// Returns the address 8 bytes into an aiq node, typed as bbk. Nothing is read or written.
    /// </summary>
    internal static unsafe std.bbk* emq(std.aiq._Node* _Pnode)
    {
        return (std.bbk*)((byte*)_Pnode + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.oa.ob* left, std.oa.ob* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Reads the node pointer that an oa iterator keeps at offset 4, without checking its container
    /// word.
    /// </summary>
    internal static unsafe std.aiq._Node* emw(std.oa.ob* iterator)
    {
        return *(std.aiq._Node**)((byte*)iterator + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.oz.pa* left, std.oz.pa* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Returns a fixed limit and ignores the container. The acn allocator overload below returns
    /// the same constant.
    /// </summary>
    internal static unsafe uint MaxSize(std.ux* container)
    {
        return 71582788u;
    }

    /// <summary>
    /// oa containers report a different fixed limit, which the aec overload shares.
    /// </summary>
    internal static unsafe uint MaxSize(std.oa* container)
    {
        return 536870911u;
    }

    /// <summary>
    /// Treats the ajw iterator as an nq and returns whatever ema yields.
    /// </summary>
    internal static unsafe Formatter.PostIn.State* ene(std.ajw* iterator)
    {
        return ema((std.nq*)iterator);
    }

    internal static unsafe uint MaxSize(std.acn* allocator)
    {
        return 71582788u;
    }

    internal static unsafe uint MaxSize(std.aec* allocator)
    {
        return 536870911u;
    }

    /// <summary>
    /// Advances the iterator in place through enj by _Off and returns the same pointer, so calls
    /// can be chained.
    /// </summary>
    internal static unsafe std.ajw* eni(std.ajw* iterator, int _Off)
    {
        enj((std.nq*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Same offset-4 read as eka. The tag only selects this overload.
    /// </summary>
    internal static unsafe uint* enk(std.ly* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return *(uint**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns the UnitElement pointer stored at offset 4 of an os iterator. eno, enr, enw, enz,
    /// eoc and eof read the same slot for their types.
    /// </summary>
    internal static unsafe UnitElement* enl(std.os* _It)
    {
        return *(UnitElement**)((byte*)_It + 4);
    }

    /// <summary>
    /// Classifies an ly iterator paired with a uint** as scalar, regardless of either value.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag enm(std.ly* first, uint** last)
    {
        std._Scalar_ptr_iterator_tag res;
        return res;
    }

    /// <summary>
    /// Copies a uint range as one block and returns the end of the destination. The allocator and
    /// tags are not read.
    /// </summary>
    internal static unsafe uint* enn(uint* _First, uint* _Last, uint* _Dest, std.afk* _Al, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
    {
        // The byte span is shifted right by 2 to get an element count. For example, 0x100 to 0x10C
        // gives 12 bytes, 3 elements, byteCount 12, and end = _Dest + 12.
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        int byteCount = (int)count * 4;
        uint* end = (uint*)((byte*)_Dest + byteCount);
        // An empty range skips the copy but still returns _Dest as the end.
        if (count > 0u)
        {
            // memmove_s allows overlapping source and destination. Passing byteCount as the
            // destination size means the size check only compares equal values.
            memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
        }
        // Returning the computed end lets callers continue writing right after the copied block.
        return end;
    }

    internal static unsafe LinkBoxInfo* eno(std.oo* _It)
    {
        return *(LinkBoxInfo**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag enp(std.oo* first, LinkBoxInfo** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe PatientMonitorMenuDialogItem* enr(std.op* _It)
    {
        return *(PatientMonitorMenuDialogItem**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ens(std.op* first, PatientMonitorMenuDialogItem** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag enu(std.os* first, UnitElement** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe Scripting.ActionVariable* enw(std.pd* _It)
    {
        return *(Scripting.ActionVariable**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag enx(std.pd* first, Scripting.ActionVariable** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe Scripting.TestVariable* enz(std.pe* _It)
    {
        return *(Scripting.TestVariable**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag eoa(std.pe* first, Scripting.TestVariable** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe boost.apr* eoc(std.pg* _It)
    {
        return *(boost.apr**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag eod(std.pg* first, boost.apr** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    internal static unsafe std.vj* eof(std.ph* _It)
    {
        return *(std.vj**)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag eog(std.ph* first, std.vj** last)
    {
        std._Nonscalar_ptr_iterator_tag res;
        return res;
    }

    /// <summary>
    /// Forwards both State pointers to erw unchanged.
    /// </summary>
    internal static unsafe void eoi(Formatter.PostIn.State* _Left, Formatter.PostIn.State* _Right)
    {
        erw(_Left, _Right);
    }

    /// <summary>
    /// Single-object teardown for cm through fht. eol, eoq, eor, eos and eot do the same through
    /// epo, epp, epq, epr and eps.
    /// </summary>
    internal static unsafe void eoj(std.cm* _Ptr)
    {
        fht(_Ptr);
    }

    internal static unsafe void eol(PatientMonitorMenuDialogItem* _Ptr)
    {
        epo(_Ptr);
    }

    /// <summary>
    /// UnitElement teardown is a no-op. eoo is likewise empty for aod.
    /// </summary>
    internal static unsafe void eon(UnitElement* _Ptr)
    {
    }

    internal static unsafe void eoo(ggcl.aod* _Ptr)
    {
    }

    internal static unsafe void eoq(Aid.Algorithm* _Ptr)
    {
        epp(_Ptr);
    }

    internal static unsafe void eor(Scripting.AtomicTest* _Ptr)
    {
        epq(_Ptr);
    }

    internal static unsafe void eos(Scripting.ActionVariable* _Ptr)
    {
        epr(_Ptr);
    }

    internal static unsafe void eot(Scripting.TestVariable* _Ptr)
    {
        eps(_Ptr);
    }

    /// <summary>
    /// Same block copy as enn, for arrays of State pointers: count is the byte span shifted right
    /// by 2, and the destination end is returned.
    /// </summary>
    internal static unsafe Formatter.PostIn.State** eow(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, Formatter.PostIn.State** _Dest, std.aqz* _Al)
    {
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        int byteCount = (int)count * 4;
        Formatter.PostIn.State** end = (Formatter.PostIn.State**)((byte*)_Dest + byteCount);
        if (count > 0u)
        {
            memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
        }
        return end;
    }

    /// <summary>
    /// Fills _Count consecutive 4-byte slots with the pointer value read from _Val.
    /// </summary>
    internal static unsafe void eox(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val, std.aqz* _Al)
    {
        // A count of 0 writes nothing. Because of this check, the do-while below never runs with a
        // zero counter that would wrap around.
        if (0u < _Count)
        {
            uint c = _Count;

            // With _Count 3, slots _First, _First+4 and _First+8 receive the same pointer, and the
            // loop ends when c reaches 0.
            do
            {
                *(int*)_First = *(int*)_Val;
                _First = (Formatter.PostIn.State**)((byte*)_First + 4);
            } while (--c != 0);
        }
    }

    /// <summary>
    /// State pointer ranges need no teardown, so the range is left as it is.
    /// </summary>
    internal static unsafe void eoy(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, std.aqz* _Al)
    {
    }

    /// <summary>
    /// Same bit-0 delete convention as the node overloads, for cm objects. The next five do the same
    /// for their record types.
    /// </summary>
    internal static unsafe void* ScalarDelete(std.cm* obj, uint flags)
    {
        // Teardown always runs first. Only the later delete depends on flags bit 0.
        fht(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    internal static unsafe void* ScalarDelete(PatientMonitorMenuDialogItem* obj, uint flags)
    {
        epo(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    internal static unsafe void* ScalarDelete(Aid.Algorithm* obj, uint flags)
    {
        epp(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    internal static unsafe void* ScalarDelete(Scripting.AtomicTest* obj, uint flags)
    {
        epq(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    internal static unsafe void* ScalarDelete(Scripting.ActionVariable* obj, uint flags)
    {
        epr(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    internal static unsafe void* ScalarDelete(Scripting.TestVariable* obj, uint flags)
    {
        eps(obj);
        if ((flags & 1u) != 0u)
        {
            delete(obj);
        }
        return obj;
    }

    /// <summary>
    /// Constructs a cm at _Ptr from _Val through fhs when _Ptr is non-null. A null _Ptr does
    /// nothing.
    /// </summary>
    internal static unsafe void epv(std.adg* _Al, std.cm* _Ptr, std.cm* _Val)
    {
        void* rawmem = _Ptr;

        try
        {
            // The null check lets a failed placement target pass through without calling fhs.
            if (_Ptr != null)
            {
                fhs(_Ptr, _Val);
            }
        }
        catch
        {
            // If fhs throws, the storage at _Ptr is released through the two-argument delete, and
            // the exception is rethrown.
            delete(_Ptr, rawmem);
            throw;
        }
    }

    /// <summary>
    /// Reads the position word at offset 4, exactly as eka and enk do.
    /// </summary>
    internal static unsafe uint* epx(std.ly* iterator)
    {
        return *(uint**)((byte*)iterator + 4);
    }

    /// <summary>
    /// Passes the LinkBoxInfo pair to esc. The allocator argument is not read.
    /// </summary>
    internal static unsafe void epy(std.afv* _Al, LinkBoxInfo* _Ptr, LinkBoxInfo* _Val)
    {
        esc(_Ptr, _Val);
    }
}
