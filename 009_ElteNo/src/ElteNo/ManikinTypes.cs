/*
 * Defines the SimPad device codes and the manikin names, plus a string-argument delegate.
 * ManikinTypeManager casts to and from the integer values of these enums.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public enum SimPadManikinType
    {
      ALS_SIM = 1,
      MCK_BASIC = 2,
      SOUNDS_TRAINER = 3,
      MCK_ADULT_MALE = 4,
      MCK_ADULT_FEMALE = 5,
      MCK_CHILD = 6,
      BP_TRAINER = 7,
      MCK_INFANT = 8,
      ECG_TRAINER = 9,
      /// <summary>
      /// Codes are sparse: 10 to 19, 23 to 29 and 32 to 254 are unused, so such input reaches the
      /// mapping's default.
      /// </summary>
      RA_SIM = 20,
      SIM_JUNIOR = 21,
      SIM_MOM = 22,
      SIM_NEW_B = 30,
      SIM_NEW_B_ADV = 31,
      NOT_DEFINED = 255,
    }
}

namespace LinkboxSelectionForm {
    public enum ManikinNameEnum {
        ValdaVo3G = 0,
        ValdaVo3GEssential = 1,
        ValdaVo3GEssentialBleeding = 2,
        ValdaVo  = 3,
        SimMom = 4,
        SimJunior = 5,
        SimBaby = 6,
        SimNewB = 7,
        ALS = 8,
        MCKellyAdv = 9,
        MCKellyBasic = 10,
        MCKid = 11,
        NursingAnne = 12,
        NursingBaby = 13,
        RASim = 14,
        RAAdvSkillTrainer = 15,
        SimNewBAdv = 16,
    }

    public delegate void SendStringParameter(string ip);
}
