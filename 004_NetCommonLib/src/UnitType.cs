/*
 * Kinds of dosing unit, each with a Description text, numbered upward from UNITS_BOLUS = 0.
 */
using SapsCommonResources.Reflection;

namespace NetCommonLib
{
    public enum UnitType
    {
        [Description("Is a number as bolus values.")]
        UNITS_BOLUS = 0, /// like mg etc.
        [Description("Is a procent.")]
        UNITS_PROCENT, ///% procent
        [Description("Is a unit used by for example insulin.")]
        UNITS_IU, /// international unit
        [Description("Is a unit used by for example insulin.")]
        UNITS_U, /// unit
        [Description("Is a units-rate.")]
        UNITS_RATES, /// is recations per ....
        [Description("International Units/time")]
        UNITS_RATES_IU, /// international units/time
        [Description("Gram/time")]
        UNITS_RATES_GRAM, /// gram/time
        /// <summary>
        /// UNITS_GRAM, 7, and UNITS_RATES_GRAM, 6, carry the same Description text, so only their
        /// values tell them apart.
        /// </summary>
        [Description("Gram/time")]
        UNITS_GRAM, /// gram/kg etc.
        [Description("Mass/liter time")]
        UNITS_MASS_AND_L_TIME, ///For example:  mg/(L*second)
        [Description("Units for dermal drugs")]
        UNITS_DERMAL,
        /// <summary>
        /// UNITS_NUMBER_OF takes 10, the count of the ten unit types above it, so it serves as an
        /// upper bound for them.
        /// </summary>
        [Description("Number of unit types")]
        UNITS_NUMBER_OF
    }
}
