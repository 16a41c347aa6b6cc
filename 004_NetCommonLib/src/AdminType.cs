namespace NetCommonLib
{
	/// <summary>
	/// How a drug is given; one kind per active-administration list of the server (infusions,
	/// nebulizers, dermals) plus the single dose.
	/// </summary>
	public enum AdminType
	{
		BOLUS,
		INFUSION,
		NEBULIZER,
		DERMAL
	}
}
