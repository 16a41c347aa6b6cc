/*
 * Metric prefixes as powers of a thousand; MIN and MAX alias NANO and GIGA.
 */
namespace NetCommonLib
{
	public enum UnitPrefix
    {
		UNIT_PREFIX_MIN = -3,

		NANO = -3,
		MICRO = -2,
		MILLI = -1,
		NONE = 0,
		KILO = 1,
		MEGA = 2,
		GIGA = 3,

		UNIT_PREFIX_MAX = 3	
	}
}
