// Stand-in for OpenSaveLibrary.DecimalPair (the maker's library, not available): a range of two decimals, as the
// dose ranges of a drug that the editor collects for the SingleRangeSelector.
namespace OpenSaveLibrary
{
	public class DecimalPair
	{
		public readonly decimal Low;
		public readonly decimal High;

		public DecimalPair(decimal low, decimal high)
		{
			Low = low;
			High = high;
		}
	}
}
