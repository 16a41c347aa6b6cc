/*
 * Names venous blood panels as single-bit values from 1 to 64, so a set of panels is their bitwise
 * OR, e.g. BASIC_METABOLIC_PANEL 2 | LIVER_PANEL 8 = 10.
 */
using SapsCommonResources.Reflection;

namespace NetCommonLib
{
    public enum VenousPanels
    {
        /// <summary>
        /// 65535 sets all sixteen low bits, so it contains every panel bit from 1 to 64; NO_PANEL,
        /// 0, contains none.
        /// </summary>
        [Description("All panels are included")]
        ALL_PANELS = ushort.MaxValue,

        [Description("No panel is included")]
        NO_PANEL = 0,
        [Description("Comprehensive metabolic panel, is a blood chemistry")]
        COMPREHENSIVE_METABOLIC_PANEL = 1 << 0,
        [Description("Basic metabolic panel, is a blood chemistry")]
        BASIC_METABOLIC_PANEL = 1 << 1,
        [Description("Electrolyte panel, is a blood chemistry")]
        ELECTROLYTE_PANEL = 1 << 2,
        [Description("Liver panel, is a blood chemistry")]
        LIVER_PANEL = 1 << 3,
        [Description("Lipid panel, is a blood chemistry")]
        LIPID_PANEL = 1 << 4,
        [Description("Complete Blood Count")]
        COMPLETE_BLOOD_COUNT = 1 << 5,
        [Description("Coagulation panel")]
        COAGULATION_PANEL = 1 << 6
    }
}
