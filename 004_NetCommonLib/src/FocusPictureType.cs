namespace NetCommonLib
{
	/**
	 * \brief Defines which of the following resources is going to be used to
	 *		illustrate the concrete drug.
	 *
	 *		Do not change these values since these values are stored in the DB.
	 */ 
	public enum FocusPictureType 
	{
		/// <summary>
		/// Zero means no picture, which is also the value a default-initialised field gets.
		/// </summary>
		PICT_NONE = 0,

		PICT_BOLUS = 1,
		PICT_BOLUSIM = 2,

		PICT_NEBULIZER = 3,
		PICT_EPIPEN = 4,
		PICT_RECTAL = 5,

		PICT_ORAL = 6,
	  	/// <summary>
	  	/// Mixed indentation here does not affect the value; every number is explicit.
	  	/// </summary>
	  	PICT_ORAL_GLUC = 7,
		PICT_SPRAY = 8,
		PICT_ENDOTRACH = 9,
		PICT_SUBCUTAN = 10,
		PICT_INFUSION = 11,
		PICT_DRINK = 12,
		PICT_AUTOINJECTOR = 13,
		PICT_INHALER = 14,
		PICT_GASTRIC_TUBE = 15,
		/// <summary>
		/// Autoinjector pictures specific to a drug sit next to the generic PICT_AUTOINJECTOR; each
		/// keeps its own stored number.
		/// </summary>
		PICT_AUTOINJECTOR_ATROPINE = 16,
		PICT_AUTOINJECTOR_DIAZEPAM = 17,
		PICT_AUTOINJECTOR_OBIDOXIM = 18,
		PICT_AUTOINJECTOR_ATNAA = 19,
		PICT_DERMAL_PASTE = 20,
		PICT_DERMAL_PATCH = 21
    }
}
