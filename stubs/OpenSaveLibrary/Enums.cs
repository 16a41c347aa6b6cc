// Stand-in for the enums of the maker's OpenSaveLibrary (not available): the values the scenario editor names.
namespace OpenSaveLibrary
{
	/// <summary>How a ButtonMultiStatePopup changes its state (see ButtonMultiStatePopup).</summary>
	public enum Behaviours
	{
		Normal,
		RaiseEvent,
		StateChangesOnlyOnClick
	}

	/// <summary>Where a VolumeTrackBar draws its ticks.</summary>
	public enum TicksAlign
	{
		Left,
		BottomLeft,
		BottomRight
	}

	/// <summary>The frame a VolumeTrackBar draws around itself.</summary>
	public enum BorderStyleType
	{
		ThinBorder,
		ThreeD,
		IndentBorder
	}

	/// <summary>What a VolumeTrackBar shows on its handle: plain (Image) or the value (Number).</summary>
	public enum VisualType
	{
		Image,
		Number
	}
}
