/*
 * Converts CO2 values between a stored scale and the unit chosen for display. It also gives the
 * display limits, default, step and decimal places for that unit. Every member reads the static
 * CO2PresentationUnit, so setPresentationUnit should run before values are shown or read back. The
 * stored scale equals the mmHg presentation, while percent and kPa map stored 0..150 linearly onto
 * 0..21 and 0..20.
 */
using System;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for CO2Helper.
    /// </summary>
    public class CO2Helper
    {
        // Presentation mode
        public enum CO2UNITS {UNIT_PERCENT, UNIT_MMHG, UNIT_KPA};

        public static CO2UNITS CO2PresentationUnit = CO2UNITS.UNIT_MMHG;

        /// <summary>
        /// Set when the type is first used, matching the mmHg default of CO2PresentationUnit.
        /// </summary>
        public static string CO2UnitText = Params.resTranslate("mmHgText");
        /// <summary>
        /// Any string other than "%", "mmHg" or "kPa", null included, leaves both the unit and its
        /// text unchanged.
        /// </summary>
        public static void setPresentationUnit(string unitString)
        {
            if (unitString == "%")
            {
                CO2PresentationUnit = CO2UNITS.UNIT_PERCENT;
                CO2UnitText = "%";
            }
            else if (unitString == "mmHg")
            {
                CO2PresentationUnit = CO2UNITS.UNIT_MMHG;
                CO2UnitText = Params.resTranslate("mmHgText");
            }
            else if (unitString == "kPa")
            {
                CO2PresentationUnit = CO2UNITS.UNIT_KPA;
                CO2UnitText = Params.resTranslate("kPaText");
            }
        }

        public static decimal storageToPresentation(decimal storageValue)
        {
            switch (CO2PresentationUnit)
            {
                case (CO2UNITS.UNIT_PERCENT):
                    // Example: stored 34 gives 34 * 21 / 150 = 4.76, shown as 4.8; Math.Round on
                    // decimal rounds midpoints to even.
                    return (Math.Round(((storageValue * 21)/150), 1));
                case (CO2UNITS.UNIT_KPA):
                    // Stored 34 gives 34 * 20 / 150 = 4.533, shown as 4.5.
                    return (Math.Round(((storageValue * 20)/150), 1));
                default:
                    return (storageValue);
            }
        }

        public static decimal presentationToStorage(decimal presentationValue)
        {
            switch (CO2PresentationUnit)
            {
                case (CO2UNITS.UNIT_PERCENT):
                    // Inverse of the percent display: 4.8 * 150 / 21 = 34.29, stored as 34, so a
                    // round trip returns the original whole value.
                    return (Math.Round((((presentationValue * 150)/21)), 0));
                case (CO2UNITS.UNIT_KPA):
                    return (Math.Round((((presentationValue * 150)/20)), 0));
                default:
                    return (presentationValue);
            }
        }


        /// <summary>
        /// Each limit is the presentation of stored 150, so the control range agrees with
        /// storageToPresentation.
        /// </summary>
        public static decimal Maximum
        {
            get
            {
                switch (CO2PresentationUnit)
                {
                    case (CO2UNITS.UNIT_PERCENT):
                        return 21;
                    case (CO2UNITS.UNIT_KPA):
                        return 20;
                    default:
                        return 150;
                }
            }
        }

        public static decimal Minimum
        {
            get
            {
                return 0;
            }
        }

        public static decimal DefaultValue
        {
            get
            {
                switch (CO2PresentationUnit)
                {
                    case (CO2UNITS.UNIT_PERCENT):
                        // These defaults are stored 34 in each unit, as traced in
                        // storageToPresentation.
                        return 4.8M;
                    case (CO2UNITS.UNIT_KPA):
                        return 4.5M;
                    default:
                        return 34;
                }
            }
        }

        public static decimal Step
        {
            get
            {
                switch (CO2PresentationUnit)
                {
                    case (CO2UNITS.UNIT_PERCENT):
                    case (CO2UNITS.UNIT_KPA):
                        return 0.1M;
                    default:
                        return 1;
                }
            }
        }

        public static int DecimalPlaces
        {
            get
            {
                switch (CO2PresentationUnit)
                {
                    //1 Decimal place is enough for both percent and KPa, since both are
                    // defined using only one decimal place
                    case (CO2UNITS.UNIT_PERCENT):
                    case (CO2UNITS.UNIT_KPA):
                        // Agrees with the one-decimal rounding in storageToPresentation and the
                        // 0.1 Step.
                        return 1;
                    default:
                        return 0;
                }
            }
        }        
    }
}
