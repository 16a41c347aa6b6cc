using System;

namespace ValdaVo
{
	/// <summary>
	/// The drawing states of the canvas (ScenEdit.DrawState).
	/// </summary>
	public enum State
	{
		SELECT = 1,
		DRAWFRAME = 2,
		DRAWCONNECTION = 3,
		DRAWNOTHING = 4
	}

	/// <summary>
	/// Priorities given to Params.dbPriOut.
	/// </summary>
	public enum DebugEventLevel
	{
		INFO = 2,
		COMPLEXINFO = 3
	}

	/// <summary>
	/// Priorities given to Params.dbPriOut for errors and diagnostics.
	/// </summary>
	public enum dbSettingEnum
	{
		PRIERROR = 1,
		PRIDIAG = 2
	}

	/// <summary>
	/// The airway obstruction parameters of the ValdaVo model, sent with SendAirwayControl; the
	/// numbers are AirwayAction's *_INDEX values.
	/// </summary>
	public enum valdaVoMathParameter
	{
		obst_Trismus = 0,
		obst_Tongue = 1,
		obst_Pharyngeal = 2,
		obst_Larynges = 3,
		obst_CRM = 4,
		obst_Bronc_Right = 5,
		obst_Bronc_Left = 6,
		obst_Pylorus = 7,
		obst_PN_Right = 8,
		obst_PN_Left = 9
	}

	/// <summary>
	/// The system volume used by the media preview. Linux has no mixer API here: the value is kept
	/// by the program.
	/// </summary>
	public static class AudioMixerHelper
	{
		private static int volume = 50;

		public static int GetVolume()
		{
			return volume;
		}

		public static void SetVolume(int value)
		{
			volume = value;
		}
	}
}
