// Stand-ins for the native 4-argument DestroyRange overloads (non-scalar tag) for aoh, apr, TestVariable and vj that the
// 3-argument forms in Module1.2.cs call. They are not part of the decompiled fragment; like the other native stand-ins
// (stubs/NativeHost) they do nothing. They have to be members of Module1, since the calls bind to Module1's own method group.
internal partial class Module1
{
    internal static unsafe void DestroyRange(std.aoh* _First, std.aoh* _Last, std.aoi* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyRange(boost.apr* _First, boost.apr* _Last, std.ahk* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyRange(Scripting.TestVariable* _First, Scripting.TestVariable* _Last, std.ahg* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DestroyRange(std.vj* _First, std.vj* _Last, std.aho* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }
}
