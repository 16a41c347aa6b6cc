// Stands in for LinkboxSelectionResourceLib, the interop assembly of the maker's COM type library for the
// link-box selection dialog (not to be had). Only the members that 009 (LinkBoxSelectionFormWrapper,
// SelectManikinForm) and 011 (LinkboxSelectionLauncher) use. The type library's GUIDs are unknown, so these
// are plain .NET interfaces; the enum's values are unknown and follow the order the callers name them in.
namespace LinkboxSelectionResourceLib
{
    /// <summary>The selection dialog: the launcher hands it a callback, then runs it.</summary>
    public interface ILinkBoxSelection
    {
        void SetCallBackObject(IIPSelectedHandler a_ipSelectedHandler);
        void RunForm(bool connectAndClose, IAForManikin iaForManikin);
    }

    /// <summary>Called back with the IP address chosen in the dialog.</summary>
    public interface IIPSelectedHandler
    {
        void DoEvent(string a_ip);
    }

    /// <summary>The manikin whose link boxes are sought (IAForManikin_None: any).</summary>
    public enum IAForManikin
    {
        IAForManikin_None,
        SIM_NEW_B,
        SIM_MOM,
        SIM_BABY,
        SIM_JUNIOR,
        ALS_SIM
    }
}
