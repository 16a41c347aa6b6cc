/*
 * Sorts drugs into categories, each with a Description text. Because uninitialized is -1, the
 * first real category, analgesic, gets 0, and the rest count up by one to end at 21.
 */
using SapsCommonResources.Reflection;
using SapsCommonResources.Localization;

namespace NetCommonLib
{
    public enum DrugCategory
    {
        [Description("Drug category is not initialized.")]
        uninitialized = -1, 
        [Description("Analgesic")]
        analgesic,
        [Description("Anesthetics")]
        anesthetics, 
        [Description("Antiarr")]
        antiarr,
        [Description("Antibiotics")]
        antibiotics,
        [Description("anticoagulantia")]
        anticoagulantia,
        [Description("antagonist")]
        antagonist,
        [Description("antiallergic")]
        antiallergic,
        [Description("antipsychotic")]
        antipsychotic,
        [Description("antithrombotic")]
        antithrombotic,
        [Description("Cardiovascular")]
        cv,
        [Description("Diuretic")]
        diuretic,
        [Description("Electrolyte")]
        electrolyte,
        [Description("Emetic")]
        emetic,
        [Description("Fibrinolytics and antifibrinolytics")]
        fibrinolytics,
        [Description("Fluid")]
        fluid,
        /// <summary>
        /// glucosereg has no Description attribute, but it still takes value 15 from its place in
        /// the list.
        /// </summary>
        glucosereg,
        [Description("Hypnotic")]
        hypnotic,
        [Description("Pulmonary")]
        pulmonary,
        [Description("steroid")]
        steroid,
        [Description("Vitamin")]
        vitamin,
        [Description("other")]
        other,
        [Description("end")]
        end,
        /// <summary>
        /// size is set outright to 23 and does not follow from end, so moving or adding members
        /// leaves it unchanged.
        /// </summary>
        size = 23
    }
}
