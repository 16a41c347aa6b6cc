// Stands in for the C++ standard library (MSVC STL) types that 005_part names: decompiler-named template instances (std.cm is a string,
// std.aim a list, ...), iterator tags and exceptions, plus type_info. Empty: only the names are needed, every access goes by offset.
namespace std
{
    public struct _Aux_cont { }
    public struct _Container_base_aux { }
    public struct _Different_checked_iterator_base_type_tag { }
    public struct _Nonscalar_ptr_iterator_tag { }
    public struct _Range_checked_iterator_tag { }
    public struct _Scalar_ptr_iterator_tag { }
    public struct aaa { }
    public struct acn { }
    public struct acr { }
    public struct acs { }
    public struct acz { }
    public struct adg { }
    public struct ado { }
    public struct adp { }
    public struct aeb { }
    public struct aec { }
    public struct aeh { }
    public struct ael { }
    public struct aer { }
    public struct afc { }
    public struct afj { }
    public struct afk { }
    public struct afq { }
    public struct afv { }
    public struct afy { }
    public struct afz { }
    public struct agc { }
    public struct age { }
    public struct agh { }
    public struct agm { }
    public struct agr { }
    public struct agw { }
    public struct ahc { }
    public struct ahf { }
    public struct ahg { }
    public struct ahj { }
    public struct ahk { }
    public struct ahn { }
    public struct aho { }
    public struct ahr { }
    public struct aht { }
    public struct ahu { }
    public struct ahx { }
    public struct ahy { }
    public struct aic { }
    public struct aie { }
    public struct aik { }
    public struct aim { public struct _Node { } }
    public struct aip { public struct _Node { } }
    public struct aiq { public struct _Node { } }
    public struct aiu { public struct _Node { } }
    public struct aiw { public struct _Node { } }
    public struct aiz { public struct _Node { } }
    public struct ajb { }
    public struct aje { }
    public struct aji { }
    public struct ajk { }
    public struct ajq { }
    public struct ajw { }
    public struct ajx { }
    public struct ake { }
    public struct akf { }
    public struct als { }
    public struct amn { }
    public struct aoe { }
    public struct aoh { }
    public struct aoi { }
    public struct aor { }
    public struct apb { }
    public struct aqx { }
    public struct aqz { }
    public struct ara { }
    public struct arb { }
    public struct arl { }
    public struct arm { }
    public struct arn { }
    public struct aro { }
    public struct arx { }
    public struct ary { }
    public struct asd { }
    public struct ase { }
    public struct atb { }
    public struct atc { }
    /// <summary>
    /// In the C++ library bad_cast, logic_error and runtime_error derive from std::exception and
    /// carry a what() message; here each is an empty struct with no base type, no message and no
    /// members.
    /// </summary>
    public struct bad_cast { }
    public struct bbk { }
    public struct bidirectional_iterator_tag { }
    public struct cm { }
    public struct dp { }
    public struct forward_iterator_tag { }
    public struct input_iterator_tag { }
    public struct logic_error { }
    public struct ly { }
    public struct nq { }
    public struct nz { public struct const_iterator { } }
    public struct oa { public struct ob { } }
    public struct ok { }
    public struct oo { }
    public struct op { }
    public struct os { }
    public struct oz { public struct pa { } }
    public struct pd { }
    public struct pe { }
    public struct pg { }
    public struct ph { }
    public struct pi { }
    public struct pn { }
    public struct qg { }
    public struct qy { }
    public struct qz { }
    public struct random_access_iterator_tag { }
    public struct rc { }
    public struct rh { }
    public struct rm { }
    public struct runtime_error { }
    public struct tp { }
    public struct ud { }
    public struct ue { }
    public struct uj { }
    public struct ux { }
    public struct vh { }
    public struct vj { }
    public struct wz { }
}

/// <summary>
/// The C++ type_info offers name() and equality comparison; this stub declares none of these.
/// </summary>
public struct type_info { }
