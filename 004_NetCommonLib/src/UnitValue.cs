using System;

namespace NetCommonLib
{
	/// <summary>
	/// A value with its unit, as the drug data of the server give doses, rates and concentrations.
	/// </summary>
	[Serializable]
	public class UnitValue
	{
		public double mValue;
		public UnitPrefix mPrefix;
		public UnitType mUnitType;

		public UnitValue()
		{
		}

		public UnitValue(UnitValue aOther)
		{
			mValue = aOther.mValue;
			mPrefix = aOther.mPrefix;
			mUnitType = aOther.mUnitType;
		}
	}
}
