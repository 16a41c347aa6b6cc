// Stand-in names for FormattedNumericUpDown of the maker's GraphicControls and SpinBoxControl libraries (not
// available): the editor creates its minutes/seconds boxes under those names, and the first commit holds the control
// itself (ValdaVo.FormattedNumericUpDown, 014), so each name is that class. Built with the editor, where it is.
namespace GraphicControls
{
	public class FormattedNumericUpDown : ValdaVo.FormattedNumericUpDown
	{
	}
}

namespace SpinBoxControl
{
	public class FormattedNumericUpDown : ValdaVo.FormattedNumericUpDown
	{
	}
}
