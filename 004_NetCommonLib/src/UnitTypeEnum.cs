/*
 * Base units numbered from 0; UNIT_NUMBER_OF, at 14, counts the units before it.
 */
namespace NetCommonLib
{
	public enum UnitTypeEnum
	{
		UNIT_G,
		UNIT_L,
		UNIT_S,
		UNIT_MIN,
		UNIT_HR,
		UNIT_M,
		UNIT_MIUS,
		UNIT_INCH,
		UNIT_CM,
		UNIT_MOL,
		UNIT_IU,
		UNIT_U,
		UNIT_PROCENT,
		UNIT_G_PT,
		UNIT_NUMBER_OF
	}
}
