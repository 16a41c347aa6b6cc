namespace SapsCommonResources.Localization
{
	/// <summary>
	/// NetCommonLib imports this namespace (DrugCategory.cs) and uses nothing from it; this type
	/// only makes the namespace exist. The translations themselves are in SapsCommonResources.Translator.
	/// </summary>
	internal static class LocalizationNamespace
	{
	}
}
