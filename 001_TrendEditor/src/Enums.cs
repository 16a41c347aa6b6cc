namespace TrendEditor
{
	/// <summary>
	/// AxisType decribe what kind of axis data type it is
	/// </summary>
	public enum AxisType
	{
		/// <summary>
		/// Numbered from 0 in declared order. Inserting a member shifts every value after it.
		/// </summary>
		Linear,
		Log,
		Date,
		Text
	};

	/// <summary>
	/// Used for legends postition in pane's
	/// </summary>
	public enum LegendLoc 
	{ 
		Top, 
		Left, 
		Right, 
		Bottom, 
		InsideTopLeft, 
		InsideTopRight, 
		InsideBotLeft, 
		InsideBotRight 
	};
    
	/// <summary>
	/// StepType defines how the points will be connected during plotting
	/// </summary>
	public enum StepType
	{
		ForwardStep,
		RearwardStep,
		NonStep
	};

	/// <summary>
	/// Defines how the points will be plotted. 
	/// </summary>
	public enum SymbolType
	{
		Square,
		Diamond,
		Triangle,
		Circle,
		XCross,
		Plus,
		Star,
		TriangleDown
	};

	public enum CoordType
	{
		AxisFraction,      //Specified as a scale with 0,0 bottom left and 1,1 top right
		PaneFraction,      //Specified same as CoordType.AxisFraction, but  relative to the pane 
		AxisXYScale,        //Use the XScale and YScale axis values
		AxisXY2Scale       //Use the X2Scale and Y2Scale axis values
	};

	public enum FontAlignH
	{
		Left,
		Center,
		Right
	};

	public enum FontAlignV
	{
		Top,
		Center,
		Bottom
	};


	/// <summary>
	/// Values are the Win32 MessageBeep sound codes. -1 asks for the plain default beep.
	/// </summary>
	public enum MessageBeepType
	{
		Default = -1,
		Ok = 0x00000000,
		Error = 0x00000010,
		Question = 0x00000020,
		Warning = 0x00000030,
		Information = 0x00000040

	};

  /// <summary>
  /// Members run from the largest unit to the smallest. Reordering them changes their numeric
  /// values.
  /// </summary>
  public enum DateUnit
  {
    Year,
    Month,
    Day,
    Hour,
    Minute,
    Second
  };
}
