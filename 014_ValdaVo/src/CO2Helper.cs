/*
 * Keeps one process-wide CO2 display unit in static fields and converts values between a stored
 * mmHg scale and that unit. setPresentationUnit sets the unit and its label together. The two
 * conversion methods and the Maximum, Minimum, DefaultValue, Step and DecimalPlaces properties all
 * switch on the same field, so callers should set the unit before reading any of them. Percent and
 * kPa use factors that map the stored range 0–150 onto 0–21 and 0–20, matching Maximum.
 */
using System;
using System.Resources;

namespace ValdaVo
{
	public class CO2Helper
	{
		public static CO2UNITS CO2PresentationUnit = CO2UNITS.UNIT_MMHG;
		/// <summary>
		/// Starts in mmHg, and this label is translated once when the type is first initialised.
		/// </summary>
		public static string CO2UnitText = Params.resTranslate("mmHgText");

		public enum CO2UNITS { UNIT_PERCENT, UNIT_MMHG, UNIT_KPA };

		public CO2Helper() {}

		/// <summary>
		/// The match is exact and case-sensitive: any other string, null included, leaves both the
		/// unit and its label unchanged.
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
				case CO2UNITS.UNIT_PERCENT:
					// Example: a stored 34 gives 34 * 21 / 150 = 4.76, rounded to 4.8%, which is
					// DefaultValue for percent; in kPa 34 * 20 / 150 = 4.53 gives 4.5.
					return Math.Round(storageValue * (decimal)21 / (decimal)150.0, 1);
				case CO2UNITS.UNIT_KPA:
					return Math.Round(storageValue * (decimal)20 / (decimal)150.0, 1);
				default:
					return storageValue;
			}
		}

		public static decimal presentationToStorage(decimal presentationValue) 
		{
			switch (CO2PresentationUnit) 
			{
				case CO2UNITS.UNIT_PERCENT:
					// Storage holds whole numbers, so a round trip can shift slightly: 4.8% gives
					// 34.29, stored as 34. Math.Round on decimal rounds midpoints to the even
					// neighbour.
					return Math.Round(presentationValue * (decimal)150.0 / (decimal)21, 0);
				case CO2UNITS.UNIT_KPA:
					return Math.Round(presentationValue * (decimal)150.0 / (decimal)20, 0);
				default:
					return presentationValue;
			}
		}

		//
		// Properties
		//

		public static decimal Maximum 
		{
			get 
			{
				switch (CO2PresentationUnit) 
				{
					case CO2UNITS.UNIT_PERCENT:
						return 21;
					case CO2UNITS.UNIT_KPA:
						return 20;
					default:
						return 150; // mmHg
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

		public static decimal DefaultValue {
			get 
			{
				switch (CO2PresentationUnit) 
				{
					case CO2UNITS.UNIT_PERCENT:
						return 4.8M;
					case CO2UNITS.UNIT_KPA:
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
					case CO2UNITS.UNIT_PERCENT:
					case CO2UNITS.UNIT_KPA:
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
					case CO2UNITS.UNIT_PERCENT:
					case CO2UNITS.UNIT_KPA:
						return 1;
					default:
						return 0;
				}
			}
		}
	}
}
