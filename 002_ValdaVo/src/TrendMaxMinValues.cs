/*
 * Holds public bounds for six trend signals; every maximum has a fixed default, while every
 * minimum except TempMin (20) starts at zero.
 */
namespace ValdaVo
{
	public class TrendMaxMinValues
	{
		public double SpO2Max=100;
        public double SpO2Min;
        public double CO2Min;
		public double CO2Max=150;
        public double TempMax=45;
        public double TempMin=20;
        public double BPMin;
        public double BPMax=300;
        public double HRMax=300;
        public double HRMin;
        public double BRMax = 60;
        public double BRMin;

		public TrendMaxMinValues()
		{
		}
	}
}
