using System.Windows.Forms;

namespace TrendEditor
{
	/// <summary>
	/// Specifies how the parameters in the trend dialog view will be ordered
	/// </summary>
	public enum TrendDialogParameterOrder
	{
		/// <summary>
		/// As the zero member, this is what an unset field holds.
		/// </summary>
		Alphabetically,
		ByXmlTrendId
	}

	/// <summary>
	/// New: Opens the dialog in 'create new trend' mode.
	/// Select: Opens the dialog in 'select from trendcollection' mode.
	/// </summary>
	public enum TrendDialogMode
	{
		/// <summary>
		/// As the zero member, this is what an unset field holds.
		/// </summary>
		New,
		Select
	}
}
