/*
 * Numbers each blood test, with a readable Description attribute on every member. Apart from
 * ALL_LABS, the codes run one by one from 0 to 58, so each names a single test. Unlike the
 * single-bit panel values, OR-ing two of them gives another test's code, e.g. NA_LAB 2 | KPLUS_LAB
 * 3 = 3. The tests come in order: chemistry, drug levels, hematology, coagulation and blood gas.
 */
using SapsCommonResources.Reflection;

namespace NetCommonLib
{
    public enum BloodLab
    {
        /// <summary>
        /// ushort.MaxValue is 65535, far above the highest test code 58, so it works as a catch-all
        /// marker that never collides with a test; it is not the OR of the other codes.
        /// </summary>
        [Description("All labs are included")]
        ALL_LABS = ushort.MaxValue,

        /// <summary>
        /// NO_LABS (0) and EMPTY_LAB (1) are separate codes for an empty kit, so a check against
        /// one of them does not match the other.
        /// </summary>
        [Description("Is a code for the empty lab kit (No lab).")]
        NO_LABS = 0,
        [Description("Is a code for an empty lab kit (Empty lab kit).")]
        EMPTY_LAB = 1,

        [Description("Sodium - blood chemistry.")]
        NA_LAB = 2,
        
        [Description("Potassium - blood chemistry.")]
        KPLUS_LAB = 3,
        
        [Description("Chloride - blood chemistry.")]
        CL_LAB = 4,
        
        [Description("Urea/BUN - blood chemistry.")]
        UREA_LAB = 5,
        
        [Description("Creatinin - blood chemistry.")]
        CREATININE_LAB = 6,
        
        [Description("Glucose - blood chemistry.")]
        GLUCOSE_LAB = 7,

        [Description("Iron - blood chemistry.")]
        TSI_LAB = 8, // Jernstatus - Serum Iron

        [Description("Total iron binding.")]
        TIBC_LAB = 9, // Jernbindingsevne

        [Description("Ferritin.")]
        FERRITIN_LAB = 10,

        [Description("Ammoniak.")]
        AMMONIA_LAB = 11,

        [Description("Lactate - blood chemistry.")]
        LACTATE_LAB = 12,

        [Description("Hydrogen carbonate - blood chemistry.")]
        HCO3_LAB = 13,

        [Description("Total proteine - blood chemistry.")]
        PROTEIN_LAB = 14,

        [Description("Albumine - blood chemistry.")]
        ALBUMIN_LAB = 15,

        [Description("Total Bilirubin - blood chemistry.")]
        BILIRUBIN_LAB = 16,

        [Description("Alanine transaminase (ALT) - blood chemistry.")]
        ALT_LAB = 17,

        [Description("Alkaline phosphate (ALP) - blood chemistry.")]
        ALP_LAB = 18,

        [Description("Aspartate transaminase (AST) - blood chemistry.")]
        AST_LAB = 19,

        [Description("CK-MB - blood chemistry.")]
        CKMB_LAB = 20,

        [Description("Troponin I - blood chemistry.")]
        TROPONIN_LAB = 21,

        /// <summary>
        /// The simplified troponin has its own code, 22, next to TROPONIN_LAB 21, so only the value
        /// tells the two apart.
        /// </summary>
        [Description("Simplified Troponin I.")]
        TROPONIN_SIMPLE_LAB = 22,

        [Description("BNP - blood chemistry.")]
        BNP_LAB = 23,

        [Description("CRP - blood chemistry.")]
        CRP_LAB = 24,

        [Description("Amylase - blood chemistry.")]
        AMYLASE_LAB = 25,

        [Description("D-dimer - blood chemistry.")]
        D_DIMER_LAB = 26,

        [Description("Lipase - blood chemistry.")]
        LIPASE_LAB = 27,

        [Description("Calcium ion - blood chemistry.")]
        CALCIUM_ION_LAB = 28,

        [Description("Total Calcium - blood chemistry.")]
        CALCIUM_TOT_LAB = 29,

        [Description("Magnesium - blood chemistry.")]
        MAGNESIUM_LAB = 30,

        [Description("Triglycerides - blood chemistry.")]
        TRIGLYCERIDES_LAB = 31,

        [Description("Total Cholesterol - blood chemistry.")]
        CHOLESTOROL_TOT_LAB = 32,

        [Description("HDL  - blood chemistry.")]
        CHOLESTOROL_HDL_LAB = 33,

        [Description("LDL - blood chemistry.")]
        CHOLESTOROL_LDL_LAB = 34,

        [Description("TSH - blood chemistry.")]
        TSH_LAB = 35,

        /// <summary>
        /// Drug and toxin levels take codes 36 to 42.
        /// </summary>
        [Description("Acetaminophen.")]
        ACETAMINOPHEN_LAB = 36,

        [Description("Amitriptyline.")]
        AMITRIPTYLINE_LAB = 37,

        [Description("Serum alcohol.")]
        SERUM_ALCOHOL_LAB = 38,

        [Description("Norptriptyline.")]
        NORTRIPTYLINE_LAB = 39,

        [Description("Salicylates.")]
        SALICYLATES_LAB = 40,

        [Description("Theophylline.")]
        THEOPHYLINE_LAB = 41,

        [Description("Digoxin.")]
        DIGOXIN_LAB = 42,

        [Description("Hg.")]
        HB_LAB = 43,

        [Description("HCT - Hematology.")]
        HCT_LAB = 44,

        [Description("WBC - Hematology.")]
        WBC_LAB = 45,

        [Description("Platelets - Hematology.")]
        PLATELETS_LAB = 46,

        /// <summary>
        /// Coagulation tests take codes 47 to 50.
        /// </summary>
        [Description("APTT.")]
        APTT_LAB = 47,

        [Description("PT.")]
        PT_LAB = 48,

        [Description("INR.")]
        INR_LAB = 49,

        [Description("Fibrinogen.")]
        FIBRINOGEN_LAB = 50,

        /// <summary>
        /// Blood gas values take codes 51 to 57.
        /// </summary>
        [Description("pH.")]
        PH_LAB = 51,

        [Description("BE.")]
        BASE_EXCESS_LAB = 52,

        [Description("pCO2.")]
        PCO2_LAB = 53,

        [Description("pO2.")]
        PO2_LAB = 54,

        [Description("sO2.")]
        SAO2_LAB = 55,

        /// <summary>
        /// Arterial glucose, 56, is kept apart by code from the chemistry GLUCOSE_LAB, 7.
        /// </summary>
        [Description("Glucose - arterial blood.")]
        GLUCOSE_ARTERIAL_LAB = 56,

        [Description("COHb.")]
        COHB_LAB = 57,

        /// <summary>
        /// CA_LAB, 58, is the last and highest code and is a different value from CALCIUM_ION_LAB,
        /// 28; a test added after it takes 59.
        /// </summary>
        [Description("Ca++ Ionized Calcium")]
        CA_LAB = 58
    }
}
