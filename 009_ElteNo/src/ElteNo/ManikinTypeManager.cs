/*
 * Converts between manikin identifiers. Integers and ManikinNameEnum values are cast directly to
 * and from each other, SimPad device codes go through a fixed mapping, and names become display
 * strings or a virtual-manikin command-line argument. The static Manikin field holds one selection
 * that every caller in the process shares.
 */
namespace ElteNo
{
  public class ManikinTypeManager
  {
    //Current manikin used by all users
    public static LinkboxSelectionForm.ManikinNameEnum Manikin;



    /// <summary>
    /// With extensionOnly, the three ValdaVo3G kinds give a short suffix such as "3G"; every other
    /// type, or extensionOnly false, gives the enum name. Undefined values give their number as
    /// text.
    /// </summary>
    public static string GetManikinName(LinkboxSelectionForm.ManikinNameEnum type, bool extensionOnly)
    {
      string ret = "ERROR";
      // Only extensionOnly true with one of the three ValdaVo3G kinds reaches the final return;
      // every other path returns type.ToString() directly.
      if (extensionOnly)
      {
        if (type == LinkboxSelectionForm.ManikinNameEnum.ValdaVo3G)
        {
          ret = "3G";
        }
        else if (type == LinkboxSelectionForm.ManikinNameEnum.ValdaVo3GEssential)
        {
          ret = "Essential";
        }
        else if (type == LinkboxSelectionForm.ManikinNameEnum.ValdaVo3GEssentialBleeding)
        {
          ret = "Essential Bleeding";
        }        
        else
        {
          return type.ToString();
        }
      }
      else
      {
        return type.ToString();
      }

      return ret;
    }

    public static LinkboxSelectionForm.ManikinNameEnum GetManikinTypeFromInt(int ValdaVo3GManikinType)
    {
      // The cast does no range check: 99 gives an enum value outside the declared names, and its
      // ToString() is "99".
      return (LinkboxSelectionForm.ManikinNameEnum)ValdaVo3GManikinType; 
    }

    public static LinkboxSelectionForm.ManikinNameEnum GetManikinTypeFromSimPadInt(int a_SimPadManikintype)
    {
      // Codes follow SimPadManikinType; for example, 5 is MCK_ADULT_FEMALE and maps to NursingAnne
      // (12). Codes 3, 7, 9 and 255, and any unlisted number, fall to the default, MCKellyBasic.
      switch ((SimPadManikinType)a_SimPadManikintype)
      {
          case SimPadManikinType.ALS_SIM:
          return LinkboxSelectionForm.ManikinNameEnum.ALS;
        
          case SimPadManikinType.MCK_BASIC:
          return LinkboxSelectionForm.ManikinNameEnum.MCKellyBasic;

          case SimPadManikinType.MCK_ADULT_MALE:
          return LinkboxSelectionForm.ManikinNameEnum.MCKellyAdv;

          case SimPadManikinType.MCK_ADULT_FEMALE:
          return LinkboxSelectionForm.ManikinNameEnum.NursingAnne;

          case SimPadManikinType.MCK_CHILD:
          return LinkboxSelectionForm.ManikinNameEnum.MCKid;

          case SimPadManikinType.MCK_INFANT:
          return LinkboxSelectionForm.ManikinNameEnum.NursingBaby;

          case SimPadManikinType.RA_SIM:
          return LinkboxSelectionForm.ManikinNameEnum.RASim;

          case SimPadManikinType.SIM_NEW_B:
          return LinkboxSelectionForm.ManikinNameEnum.SimNewB;

          case SimPadManikinType.SIM_NEW_B_ADV:
          return LinkboxSelectionForm.ManikinNameEnum.SimNewBAdv;
        
          case SimPadManikinType.SIM_JUNIOR:
          return LinkboxSelectionForm.ManikinNameEnum.SimJunior;

          case SimPadManikinType.SIM_MOM:
          return LinkboxSelectionForm.ManikinNameEnum.SimMom;

        default:
        return LinkboxSelectionForm.ManikinNameEnum.MCKellyBasic;
        
      }
    }

    public static int GetManikinIntFromType(LinkboxSelectionForm.ManikinNameEnum name)
    {
      // Inverse of GetManikinTypeFromInt, so ValdaVo3G gives 0 and SimNewBAdv gives 16.
      return (int)name;
    }

    /// <summary>
    /// A null type asks for a ValdaVo3G virtual manikin, e.g. "VirtualManikin:ValdaVo3G"; otherwise
    /// the enum name follows the prefix.
    /// </summary>
    public static string GetVirtualManikinTypeCommandLine(LinkboxSelectionForm.ManikinNameEnum? type)
    {
      if (type == null)
        return "VirtualManikin:ValdaVo3G";
      else
        return "VirtualManikin:" + type.ToString();
    }

    public static bool CheckLicenseAgainstManikinType(LinkboxSelectionForm.ManikinNameEnum type)
    {
      bool retVal = true;

      return retVal;
    }

  }
}
