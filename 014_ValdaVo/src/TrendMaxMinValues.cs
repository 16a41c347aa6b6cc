/*
 * Holds public, mutable upper and lower bounds for the SpO2, CO2, Temp, BP, HR and BR trend
 * values, set to fixed defaults that the empty constructor leaves unchanged.
 */
namespace ValdaVo
{
	/// <summary>
	/// Summary description for TrendMaxMinValues.
	/// </summary>
	public class TrendMaxMinValues
	{
		public double SpO2Max = 100.0;
		public double SpO2Min = 0.0;
		public double CO2Max = 150.0;
		public double CO2Min = 0.0;
		public double TempMax = 45.0;
		public double TempMin = 20.0;
		public double BPMax = 300;
		public double BPMin = 0;
		public double HRMax = 300;
		public double HRMin = 0;
		public double BRMax = 60.0;
		public double BRMin = 0;
		public TrendMaxMinValues()
		{
		}
	}
}
