/*
 * Declares an empty class, internal by default, with no fields or methods.
 */
namespace LinkboxSelectionForm
{
    class AdditionalDefines
    {
    }
}
