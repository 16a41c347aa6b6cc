using System;

using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValdaVo
{
	/// ************************************************
	public class GenericHandlerConverter : ItemConverter
	{

		#region methods
		/// <summary>
		/// SimBaby_to_ValdaVo
		/// 
		/// Convert string passed specifically for a Generic Handler Command,
		/// for SimBaby classes to ValdaVo format.
		/// 
		/// </summary>
		/// <param name="_attributeString">Add a SimBaby Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string SimBaby_to_ValdaVo(String _attributeString, String _oldID)
		{
			// The attribute string holds generic handler file names separated by ';'.
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Params.UserBase.Replace("ValdaVo", "SimBaby") + Params.GENERIC_HANDLERS_DIR + s;
				// The output path is built from the input path by text replacement. With UserBase
				// ".../SimBaby/" and token "h1.hnb", this gives
				// ".../ValdaVo/<GENERIC_HANDLERS_DIR>h1.hne". Replace acts on every occurrence, so
				// a folder or file name that itself contains "SimBaby" or ".hnb" is rewritten too.
				String path_out_gen = base_in_dir.Replace("SimBaby", "ValdaVo").Replace(".hnb", ".hne");
				try
				{	// read in the generic files to be converted
					// Each file is converted in its own try block. A failure on one handler is
					// recorded, and the loop goes on to the remaining handlers.
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "SimBabyToValdaVo");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					// The error is logged with a timestamp and the method name, so failures of
					// individual handlers can be told apart in the log.
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.SimBaby_to_ValdaVo(): " + exc.Message);

					// One line is appended per handler, so the description accumulates success and
					// failure lines across all handlers in the string.
					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedText"), s)
						+ System.Environment.NewLine;
					// Once any handler fails, the level is ERROR. A later success does not reset
					// it to ALERT, because the success branch only appends text.
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}
			}
			// The attribute string is returned unchanged. The handler names stay the same and only
			// their files are converted.
			return _attributeString;
		}


		/// <summary>
		/// ValdaVo_to_SimBaby
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for ValdaVo classes to SimBaby format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVo_to_SimBaby(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Params.UserBase.Replace("SimBaby", "ValdaVo") + Params.GENERIC_HANDLERS_DIR + s;
				// This mirrors the SimBaby-to-ValdaVo direction: the input is read under the ValdaVo
				// user base and written under SimBaby, changing the extension from .hne to .hnb.
				String path_out_gen = base_in_dir.Replace("ValdaVo", "SimBaby").Replace(".hne", ".hnb");

				try
				{	// read in the generic files to be converted
					// The direction name passed here selects the conversion performed by
					// TypeConverter.
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "ValdaVoToSimBaby");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimbabyText"), s)
						+ System.Environment.NewLine;

				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.ValdaVo_to_SimBaby(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimbabyText"), s) 
						+ System.Environment.NewLine;
					// ERROR is sticky for the rest of the loop, as in the other directions.
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}
			}
			return _attributeString;
		}


		/// <summary>
		/// SimBaby_to_SimNewB
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for SimBaby classes to SimNewB format.
		/// </summary>
		/// <param name="_attributeString">Add a SimBaby Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string SimBaby_to_SimNewB(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Params.UserBase.Replace("SimNewB", "SimBaby") + Params.GENERIC_HANDLERS_DIR + s;
				// The input is read from the SimBaby base and written under SimNewB with the .hnt
				// extension. For example, ".../SimBaby/<dir>h1.hnb" becomes
				// ".../SimNewB/<dir>h1.hnt".
				String path_out_gen = base_in_dir.Replace("SimBaby", "SimNewB").Replace(".hnb", ".hnt");

				try
				{	// read in the generic files to be converted
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "SimBabyToSimNewB");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimNewBText"), s)
						+ System.Environment.NewLine;

				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.SimBaby_to_SimNewB(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimNewBText"), s) 
						+ System.Environment.NewLine;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}
			}
			return _attributeString;
		}


		/// <summary>
		/// ValdaVo_to_Als
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for ValdaVo classes to Als format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVo_to_Als(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				// The source folder is taken from the current simulator profile's ValdaVo data, not
				// from UserBase. The output, by contrast, goes to UserBase.
				String currentSimulator = ValdaVoSetup.getCurrentProfile();
				// If no profile is active, the "default" profile is used.
				if (currentSimulator == null)
					currentSimulator = "default";
				// For profile "p1", this gives UserDataFolder\p1\ValdaVo.
				String valdavoDir = Path.Combine(Params.UserDataFolder , Path.Combine(currentSimulator , "ValdaVo"));
				// If the profile has no ValdaVo folder, the default profile's folder is used
				// instead. This fallback path is concatenated directly onto UserDataFolder, so it
				// relies on UserDataFolder ending with a separator.
				if (!Directory.Exists(valdavoDir))
					valdavoDir = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";

				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Path.Combine(valdavoDir , Params.GENERIC_HANDLERS_DIR + s);
				// Only the output extension changes, from .hne to .hna. The file name token is
				// kept.
				String path_out_gen = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
				path_out_gen = path_out_gen.Replace(".hne", ".hna");

				try
				{	// read in the generic files to be converted
					// The source path comes from the profile folder and the target path from
					// UserBase, so the two may lie under different roots.
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "ValdaVoToAls");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedAlsText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.ValdaVo_to_Als(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedAlsText"), s)
						+ System.Environment.NewLine;
					// Any failure marks the whole conversion as ERROR.
					notification = ConverterNotificationObject.NotificationTypes.ERROR;

				}

			}
			return _attributeString;
		}


		/// <summary>
		/// AlsToSimJunior
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for Als classes to SimJunior format.
		/// </summary>
		/// <param name="_attributeString">Add a Als Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string AlsToSimJunior(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				// As in ValdaVo_to_Als, the source is looked up in the current profile's data, here
				// in the SimJunior folder, with "default" used when there is no profile.
				String currentSimulator = ValdaVoSetup.getCurrentProfile();
				if (currentSimulator == null)
					currentSimulator = "default";
				// Although the variable is named valdavoDir, this path points at the profile's
				// SimJunior folder.
				String valdavoDir = Path.Combine(Params.UserDataFolder , Path.Combine(currentSimulator , "SimJunior"));
				if (!Directory.Exists(valdavoDir))
					valdavoDir = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "SimJunior";

				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Path.Combine(valdavoDir , Params.GENERIC_HANDLERS_DIR + s);
				String path_out_gen = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
				// The output extension changes from .hna to .hnj.
				path_out_gen = path_out_gen.Replace(".hna", ".hnj");

				try
				{	// read in the generic files to be converted
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "AlsToSimJunior");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimJuniorText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.AlsToSimJunior(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimJuniorText"), s)
						+ System.Environment.NewLine;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;

				}

			}
			return _attributeString;
		}

		/// <summary>
		/// AlsToSimMom
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for Als classes to SimMom format.
		/// </summary>
		/// <param name="_attributeString">Add a Als Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string AlsToSimMom(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				// The source is resolved per profile from the SimMom folder, falling back to the
				// default profile.
				String currentSimulator = ValdaVoSetup.getCurrentProfile();
				if (currentSimulator == null)
					currentSimulator = "default";
				String valdavoDir = Path.Combine(Params.UserDataFolder , Path.Combine(currentSimulator , "SimMom"));
				if (!Directory.Exists(valdavoDir))
					valdavoDir = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "SimMom";

				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Path.Combine(valdavoDir , Params.GENERIC_HANDLERS_DIR + s);
				String path_out_gen = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
				// The output extension changes from .hna to .hnm.
				path_out_gen = path_out_gen.Replace(".hna", ".hnm");

				try
				{	// read in the generic files to be converted
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "AlsToSimMom");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimMomText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.AlsToSimMom(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimMomText"), s)
						+ System.Environment.NewLine;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;

				}

			}
			return _attributeString;
		}


		/// <summary>
		/// ValdaVoToSimJunior
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for ValdaVo classes to SimJunior format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVoToSimJunior(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				// The source comes from the current profile's ValdaVo folder, falling back to the
				// default profile when that folder is absent.
				String currentSimulator = ValdaVoSetup.getCurrentProfile();
				if (currentSimulator == null)
					currentSimulator = "default";
				String valdavoDir = Path.Combine(Params.UserDataFolder , Path.Combine(currentSimulator , "ValdaVo"));
				if (!Directory.Exists(valdavoDir))
					valdavoDir = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";

				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Path.Combine(valdavoDir , Params.GENERIC_HANDLERS_DIR + s);
				String path_out_gen = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
				// The output extension changes from .hne to .hnj.
				path_out_gen = path_out_gen.Replace(".hne", ".hnj");

				try
				{	// read in the generic files to be converted
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "ValdaVoToSimJunior");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimJuniorText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.ValdaVoToSimJunior(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimJuniorText"), s)
						+ System.Environment.NewLine;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}

			}
			return _attributeString;
		}

		/// <summary>
		/// ValdaVoToSimMom
		/// 
		/// Convert String passed specifically for a Generic Handler Command, 
		/// for ValdaVo classes to SimMom format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Generic Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVoToSimMom(String _attributeString, String _oldID)
		{
			// _attributeString should hold the names of Generic Handlers
			//	separated by ';'
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			// alert the user that something was converted
			if (_attributeString != "")
				notification = ConverterNotificationObject.NotificationTypes.ALERT;

			while (tokenizer.NextToken() != "" && tokenizer.HasMoreTokens())
			{
				// As above, the source is resolved per profile from the ValdaVo folder.
				String currentSimulator = ValdaVoSetup.getCurrentProfile();
				if (currentSimulator == null)
					currentSimulator = "default";
				String valdavoDir = Path.Combine(Params.UserDataFolder , Path.Combine(currentSimulator , "ValdaVo"));
				if (!Directory.Exists(valdavoDir))
					valdavoDir = Params.UserDataFolder + "default" + Path.DirectorySeparatorChar + "ValdaVo";

				String s = tokenizer.NextToken();
				// generate the complete path names to include the username
				String base_in_dir = Path.Combine(valdavoDir , Params.GENERIC_HANDLERS_DIR + s);
				String path_out_gen = Params.UserBase + Params.GENERIC_HANDLERS_DIR + s;
				// The output extension changes from .hne to .hnm.
				path_out_gen = path_out_gen.Replace(".hne", ".hnm");

				try
				{	// read in the generic files to be converted
					TypeConverter.read_convert_writeback(base_in_dir, path_out_gen, "ValdaVoToSimMom");

					// create a description to alert the user of what is
					//	going on..these are appended to the description
					description += string.Format(Params.resTranslate("GenericHandler0ConvertedSimMomText"), s)
						+ System.Environment.NewLine;
				}
				catch(Exception exc)
				{
					Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
						"GenericHandlerConverter.ValdaVoToSimMom(): " + exc.Message);

					description += string.Format(Params.resTranslate("GenericHandler0NotConvertedSimMomText"), s)
						+ System.Environment.NewLine;
					notification = ConverterNotificationObject.NotificationTypes.ERROR;
				}

			}
			return _attributeString;
		}
		#endregion //methods

		/// <summary>
		/// Returns the name of the action class this converter handles.
		/// </summary>
		/// <returns></returns>
		public override String getClassName()
		{
			// This name ties the converter to the action class whose attribute strings it
			// receives.
			const String ret_val = "GenericHandlerAction";
			return ret_val;
		}
	}

	/// ***********************************************
	/// This class should contain all methods necessary to convert any and all
	/// pieces of ValdaVo that have to do with SimBaby and Airway Handlers
	/// ***********************************************
	public class AirwayHandlerConverter : ItemConverter
	{
		#region methods
		/// <summary>
		/// SimBaby_to_ValdaVo
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from SimBaby run-time classes to ValdaVo design-time format.
		/// </summary>
		/// <param name="_attributeString">Add a SimBaby Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string SimBaby_to_ValdaVo(String _attributeString, String _oldID)
		{
			// should only be one string token in a SimBaby _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. SimBaby.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahb and .ahn files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahb";
			// The input and output differ only in extension, .ahb to .ahn, so both files sit side
			// by side in the same user's airway handler folder. For a token "AirwayHandler0" the
			// pair is UserBase + AIRWAY_HANDLERS_DIR + "AirwayHandler0.ahb" and the same path
			// ending in ".ahn".
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahn";

			try
			{	// read in the files to be converted
				// The failure text and ERROR level are set before the conversion is attempted. If
				// read_convert_writeback throws, the catch blocks only log, so these preset values
				// are what the user sees. Moving these two lines below the call would leave the
				// previous state in place after a failure.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				// Any exception from here on skips the two success assignments below. The outcome
				// reported is therefore ALERT only when the conversion call returns normally.
				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "SimBabyToValdaVo");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedText"), s);
				// ALERT is the success level for an airway handler. ERROR stays only when the call
				// above threw.
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
				}
			catch(FileParseException fpe)
			{
				// Parse failures are logged and not rethrown. The caller learns of them only
				// through description and notification.
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_ValdaVo(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				// I/O failures, such as a missing input file, are handled the same way as parse
				// failures: logged, and not rethrown.
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_ValdaVo(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				// This catches everything else, so this method never propagates an exception from
				// the conversion.
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_ValdaVo(): " + exc.Message);
			}

			// The attribute string is returned as it was given. Only the handler file on disk is
			// converted, and the handler name itself stays valid in the target format.
			return _attributeString;
		}


		/// <summary>
		/// ValdaVo_to_SimBaby
		/// 
		/// Convert String passed specifically for a Airway Object,
		/// from ValdaVo design-time classes to SimBaby run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVo_to_SimBaby(String _attributeString, String _oldID)
		{
			// should only be one string token in the _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. ValdaVo.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahn and .ahb files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahn";
			// The reverse direction: the .ahn file is read and an .ahb file is written in the same
			// folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahb";

			try
			{
				// Failure is preset before the call, so an exception leaves the ERROR level and
				// the failure text in place.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedSimbabyText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;
				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "ValdaVoToSimBaby");
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedSimbabyText"), s);
				// Success overwrites the preset failure values only after the call returns
				// normally.
				notification = ConverterNotificationObject.NotificationTypes.ALERT;				
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_SimBaby(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_SimBaby(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_SimBaby(): " + exc.Message);
			}	

			return _attributeString;
		}


		/// <summary>
		/// SimBaby_to_SimNewB
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from SimBaby run-time classes to SimNewB run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a SimBaby Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string SimBaby_to_SimNewB(String _attributeString, String _oldID)
		{
			// should only be one string token in a SimBaby _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. SimBaby.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahb and .aht files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahb";
			// For SimNewB, the output is written with the .aht extension next to the .ahb source
			// file.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".aht";

			try
			{	// read in the files to be converted
				// Failure is preset, as in the other airway conversions, so that any exception is
				// reported to the user.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "SimBabyToSimNewB");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_SimNewB(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_SimNewB(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.SimBaby_to_SimNewB(): " + exc.Message);
			}

			return _attributeString;
		}

		/// <summary>
		/// ValdaVo_to_Als
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from ValdaVo run-time classes to Als run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVo_to_Als(String _attributeString, String _oldID)
		{
			// should only be one string token in a ValdaVo _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. ValdaVo.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahn and .aha files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahn";
			// The .ahn source file is converted to .aha in the same folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".aha";

			try
			{	// read in the files to be converted
				// The failure state is preset so that any thrown exception leaves ERROR as the
				// reported level.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedAlsText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "ValdaVoToAls");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedAlsText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_Als(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_Als(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVo_to_Als(): " + exc.Message);
			}

			return _attributeString;
		}

		/// <summary>
		/// AlsToSimJunior
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from Als run-time classes to Simjunior run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a Als Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string AlsToSimJunior(String _attributeString, String _oldID)
		{
			// should only be one string token in a Als _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. Als.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .aha and .ahj files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".aha";
			// The .aha source file is converted to .ahj in the same folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahj";

			try
			{	// read in the files to be converted
				// The failure state is preset before the conversion attempt.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedSimJuniorText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "AlsToSimJunior");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedSimJuniorText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimJunior(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimJunior(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimJunior(): " + exc.Message);
			}

			return _attributeString;
		}


		/// <summary>
		/// AlsToSimMom
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from Als run-time classes to SimMom run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a Als Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string AlsToSimMom(String _attributeString, String _oldID)
		{
			// should only be one string token in a Als _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. Als.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .aha and .ahm files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".aha";
			// The .aha source file is converted to .ahm in the same folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahm";

			try
			{	// read in the files to be converted
				// The failure state is preset before the conversion attempt.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedSimMomText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "AlsToSimMom");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedSimMomText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimMom(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimMom(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.AlsToSimMom(): " + exc.Message);
			}

			return _attributeString;
		}


		/// <summary>
		/// ValdaVoToSimJunior
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from ValdaVo run-time classes to SimJunior run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVoToSimJunior(String _attributeString, String _oldID)
		{
			// should only be one string token in a ValdaVo _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. ValdaVo.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahn and .ahj files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahn";
			// The .ahn source file is converted to .ahj in the same folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahj";

			try
			{	// read in the files to be converted
				// The failure state is preset before the conversion attempt.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedSimJuniorText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "ValdaVoToSimJunior");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedSimJuniorText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimJunior(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimJunior(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimJunior(): " + exc.Message);
			}

			return _attributeString;
		}



		/// <summary>
		/// ValdaVoToSimMom
		/// 
		/// Convert string passed specifically for an Airway Object,
		/// from ValdaVo run-time classes to SimMom run-time format.
		/// </summary>
		/// <param name="_attributeString">Add a ValdaVo Airway Handler Task Attribute String.</param>
		/// <param name="_oldID">Not used by this converter.</param>
		/// <returns>the unchanged attribute string</returns>
		public override string ValdaVoToSimMom(String _attributeString, String _oldID)
		{
			// should only be one string token in a ValdaVo _attributeString
			//	- the name of the Airway Handler (appended to user and type of object)
			//	  eg. ValdaVo.AirwayHandlers.AirwayHandler0 in Handlers.properties file
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(_attributeString, ";");

			//generate the name of the file from the string in the tokenizer
			String s = tokenizer.NextToken(); 

			// generate the complete path names of the .ahn and .ahm files
			//   to include the username
			String path_in_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahn";
			// The .ahn source file is converted to .ahm in the same folder.
			String path_out_airway = Params.UserBase + Params.AIRWAY_HANDLERS_DIR + s + ".ahm";

			try
			{	// read in the files to be converted
				// The failure state is preset before the conversion attempt.
				description = string.Format(Params.resTranslate("AirwayHandler0NotConvertedSimMomText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ERROR;

				TypeConverter.read_convert_writeback(path_in_airway, path_out_airway, "ValdaVoToSimMom");

				// notify the user
				description = string.Format(Params.resTranslate("AirwayHandler0ConvertedSimMomText"), s);
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
			}
			catch(FileParseException fpe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimMom(): " + fpe.Message);
			}
			catch(IOException ioe)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimMom(): " + ioe.Message);
			}
			catch(Exception exc)
			{
				Params.log(System.DateTime.Now + " (TypeConverter.cs) " +
					"AirwayHandlerConverter.ValdaVoToSimMom(): " + exc.Message);
			}

			return _attributeString;
		}
		#endregion //methods

		/// <summary>
		/// Returns the name of the action class this converter handles.
		/// </summary>
		/// <returns></returns>
		public override String getClassName()
		{
			// This name ties the converter to the airway handler action class.
			const String ret_val = "AirwayHandlerAction";
			return ret_val;
		}
	}		// end class AirwayHandlerConverter
}			// end namespace ValdaVo
