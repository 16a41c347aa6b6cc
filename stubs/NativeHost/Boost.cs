// Stands in for the boost and ggcl (graph library) types that 005_part names (apr, ub, aod are decompiler-named template instances).
namespace boost
{
    public struct apr { }
    public struct bad_lexical_cast { }
    public struct ub { }
}

namespace ggcl
{
    public struct aod { }
    public struct dummy_property_accessor { }
    public struct null_visitor { }
}
