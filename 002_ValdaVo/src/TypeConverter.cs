/*
 * Converts scenario scripts from one simulator variant to another, in two ways. In the static text
 * path, read_convert_writeback copies a zip or store scenario and runs its script through convert.
 * convert walks the script line by line, fills static converter tables for the conversion type,
 * and hands each frame declaration to CreateFrameActionMapping. That method rewrites the frame's
 * action items and records the kept pairs in frameActionsMap. WriteConvertedCode later regenerates
 * the matching proc Frame action lists from that map, so declarations must come before their code.
 * In the instance path, subclasses fill table and removeTable and override
 * convert(FrameIconComponent), reporting through the log and progress windows.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ValdaVo;

namespace ValdaVo 
{
	/// <summary>
	///	An abstract class that performs the conversion using a translator between one item and another. 
	/// </summary>
	public abstract class TypeConverter
	{
        /// <summary>
        /// Variable used to keep the line number
        /// </summary>
        private static int LINENUM = 0;

		/// <summary>
		/// Instance map from class name to ItemConverter for items that a subclass drops; it is
		/// filled by installRemoveItem and keyed by getClassName.
		/// </summary>
		protected System.Collections.Hashtable removeTable;
		/// <summary>
		/// Instance map from class name to ItemConverter for items that a subclass converts in
		/// place; it is filled by installConverterItem.
		/// </summary>
		protected System.Collections.Hashtable table;
		/// <summary>
		/// Collects notification items during a subclass conversion; DisplayLog shows it only when
		/// it holds at least one item.
		/// </summary>
		protected ConverterLog logWindow;
		protected ProgressWindow prog;
		protected ScenEdit MainApp;

        /// <summary>
        /// Holds the convert Error string used to store a constructed convert
        /// Error message step by step.
        /// </summary>
        private static StringBuilder CONVERT_ERROR_MESSAGE = new StringBuilder();

        private static StringBuilder CONVERT_MESSAGE = new StringBuilder();

        /// <summary>
        /// Sets the flag and appends the message plus a newline. The builder is static and shared
        /// by every conversion in the process. CLEAR_CONVERT_ERROR resets only the flag, so
        /// GET_CONVERT_ERROR returns all text appended since the type was loaded.
        /// </summary>
        internal static void ADD_CONVERT_ERROR(string msg)
        {
            CONVERT_ERROR = true;
            CONVERT_ERROR_MESSAGE.Append(msg + "\n");
        }

        internal static void CLEAR_CONVERT_ERROR() 
        {
            CONVERT_ERROR = false;
        }

        /// <summary>
        /// Returns true if a conversion error occurred during conversion, otherwise false
        /// </summary>
        /// <returns></returns>
        internal static bool IS_CONVERT_ERROR() 
        {
            return CONVERT_ERROR;
        }

        /// <summary>
        /// Returns a string containing the convert error messages.
        /// </summary>
        /// <returns></returns>
        internal static string GET_CONVERT_ERROR() 
        {
            return CONVERT_ERROR_MESSAGE.ToString();
        }

        /// <summary>
		/// A flag that is set to true when a conversion error occurs.
		/// </summary>		
		private static bool CONVERT_ERROR = false;

        /// <summary>
		/// An internal struct that holds the relavent information for performing 
		/// an attribute conversion. The important parts are the class name, and the
		/// item's attribute string. At some point I may go ahead and make this class
		/// more generic.
		/// </summary>
		internal struct ActionAttributePair 
		{
			private string _classname;
			private string _attributes;
			/// <summary>
			/// Filled from the third constructor argument; CreateFrameActionMapping always passes
			/// an empty string here.
			/// </summary>
			private string _eventname;

			public string ClassName 
			{
				get {return _classname;}
			}

			public string Attributes 
			{
				get {return _attributes;}
			}

			public string EventName 
			{
				get {return _eventname;}
			}

			/// <summary>
			/// Arguments are, in order, the action class name, the attribute string as written
			/// after conversion, and the event name.
			/// </summary>
			public ActionAttributePair(string _c, string _a, string _e) 
			{
				_classname = _c;			
				_attributes = _a;
				_eventname = _e;
			}
		}

		/// <summary>
		/// Static map from action class name to ItemConverter used by the text path; convert clears
		/// and refills it on every call for the chosen conversion type.
		/// </summary>
		private static Hashtable table_static = new Hashtable();
		/// <summary>
		/// Class names whose action items CreateFrameActionMapping leaves out of the output
		/// declaration and out of the recorded pair list.
		/// </summary>
		private static Hashtable removeTable_static = new Hashtable();

		/// <summary>
		/// Frame name to ArrayList of ActionAttributePair. It is filled while frame declarations
		/// are read and read back when the proc Frame section of the same name is rewritten.
		/// </summary>
		private static Hashtable frameActionsMap = new Hashtable();

		/// <summary>
		/// Checks whether it's ok to convert a simulator scenario to Simbaby or Valdavo 
		/// scenario. The simulator scenario must have the same user as the new version.
		/// </summary>
		/// <returns>True if conversion is allowed, otherwise false.</returns>
		public static bool isConversionAllowed()
		{
			// The other installation's directory is derived by swapping the mode name inside the
			// current user path.
			string dir = Params.UserBase;
			string replaceDir;
			
			if (RuntimeModeController.IsValdaVoMode())
			{
				// String.Replace changes every occurrence; if the name does not appear, replaceDir
				// equals dir, and the check below only tests the one directory.
				replaceDir = dir.Replace("ValdaVo", "SimBaby");
			}
			else
			{
				replaceDir = dir.Replace("SimBaby", "ValdaVo");
			}
			

			// Conversion is refused unless both the current user directory and its counterpart
			// exist.
			if (!Directory.Exists(dir) || !Directory.Exists(replaceDir))
			{
				string user = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(dir)));
				string message = string.Format(Params.resTranslate("BothMustBeInstalledAndSameUser0"), user);
				string title = Params.resTranslate("NotAllowed");
				MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the whole script rebuilt with "\n" line ends. Lines the loop does not recognise
		/// are copied unchanged. An unrecognised conversion type leaves both tables empty, so items
		/// pass through unchanged and the "# Code generator:" line is dropped.
		/// </summary>
		public static string convert(string _scenario, string conversionType) 
		{
			// Restart line counting; the helpers below advance the same counter as they consume
			// lines, so error messages report the position in the whole script.
			LINENUM = 0;

            SupportClass.Tokenizer scriptTokenizer = new SupportClass.Tokenizer( _scenario, "\n" );

			StringBuilder scriptToBuilder = new StringBuilder();

			string tok;

			string line;
			string frameName;
			bool passedFrameSection = false;

			// Static state from the previous call must be cleared: Hashtable.Add throws on a
			// duplicate key, and stale frame mappings would otherwise be reused.
			table_static.Clear();
			removeTable_static.Clear();
			frameActionsMap.Clear();

			// Both directions between this pair install the same converters; the direction only
			// decides which items are removed.
			if (conversionType == "ValdaVoToSimBaby" || conversionType == "SimBabyToValdaVo")
			{
				table_static.Add("SetECG", new ECGItemConverter());
				table_static.Add("AirwayAction", new AirwayItemConverter());
				table_static.Add("SoundAction", new SoundActionItemConverter());
				table_static.Add("VitalSignsAction", new VitalSignsActionConverter());
				table_static.Add("BreathingAction", new BreathingItemConverter());
				table_static.Add("VocalSoundsAction", new VocalSoundsActionConverter());
                table_static.Add("TrendAction", new TrendConverter());
                table_static.Add("TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction", new PulseStrengthItemConverter());

				if (conversionType == "ValdaVoToSimBaby")
				{
					removeTable_static.Add("PrecordialThumpEvent", new PrecordialThumpItemConverter());
				}
				else if (conversionType == "SimBabyToValdaVo")
				{
					removeTable_static.Add("FontanelleAction", new FontanelleItemConverter());
					removeTable_static.Add("TorsoMotionAction", new TorsoMotionItemConverter());
					removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
					removeTable_static.Add("StomachDistentionEvent", new StomachDistentionItemConverter());
				}
			}
			else if (conversionType == "SimBabyToSimNewB")
			{
				table_static.Add("SetECG", new ECGItemConverter());
				table_static.Add("AirwayAction", new AirwayItemConverter());
				table_static.Add("SoundAction", new SoundActionItemConverter());
				table_static.Add("BreathingAction", new BreathingItemConverter());
				table_static.Add("VitalSignsAction", new VitalSignsActionConverter());
				table_static.Add("GenericHandlerAction", new GenericHandlerConverter());
				table_static.Add("VocalSoundsAction", new VocalSoundsActionConverter());
				table_static.Add("PulseStrengthAction", new PulseStrengthItemConverter());

                table_static.Add("TrendAction", new TrendConverter());
                table_static.Add("TrendMaxMinAction", new TrendMaxMinConverter());

				table_static.Add("TorsoMotionAction", new TorsoMotionItemConverter());

				removeTable_static.Add("FontanelleAction", new FontanelleItemConverter());
				removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
				removeTable_static.Add("StomachDistentionEvent", new StomachDistentionItemConverter());
				removeTable_static.Add("DefibEvent", new DefibEventItemConverter());
				removeTable_static.Add("DefibEnabled", new DefibActionItemConverter());
				removeTable_static.Add("PacingEvent", new PacingItemConverter());
				removeTable_static.Add("SetPaceCaptureLevel", new SetPaceCaptureLevelItemConverter());
			}
			else if (conversionType == "ValdaVoToAls")
			{
				table_static.Add("SetECG", new ECGItemConverter());
				table_static.Add("AirwayAction", new AirwayItemConverter());
				table_static.Add("SoundAction", new SoundActionItemConverter());
				table_static.Add("VitalSignsAction", new VitalSignsActionConverter());
				table_static.Add("BreathingAction", new BreathingItemConverter());
				table_static.Add("VocalSoundsAction", new VocalSoundsActionConverter());
				table_static.Add("TrendAction", new TrendConverter());
                table_static.Add("TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction", new PulseStrengthItemConverter());
				// This key is the action name, as in the AlsToSimJunior/AlsToSimMom branch, so set
				// pace capture level actions are converted.
				table_static.Add("SetPaceCaptureLevel", new SetPaceCaptureLevelItemConverter());
				table_static.Add("PacingEvent", new PacingItemConverter());
				table_static.Add("DefibEvent", new DefibEventItemConverter());
				table_static.Add("DefibEnabled", new DefibActionItemConverter());
				table_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());

				removeTable_static.Add("PrecordialThumpEvent", new PrecordialThumpItemConverter());
			}			
			else if (conversionType == "AlsToSimJunior" ||
				conversionType == "AlsToSimMom")
			{
				table_static.Add("SetECG", new ECGItemConverter());
				table_static.Add("AirwayAction", new AirwayItemConverter());
				table_static.Add("SoundAction", new SoundActionItemConverter());
				table_static.Add("VitalSignsAction", new VitalSignsActionConverter());
				table_static.Add("BreathingAction", new BreathingItemConverter());
				table_static.Add("VocalSoundsAction", new VocalSoundsActionConverter());
				table_static.Add("TrendAction", new TrendConverter());
                table_static.Add("TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction", new PulseStrengthItemConverter());
				table_static.Add("SetPaceCaptureLevel", new SetPaceCaptureLevelItemConverter());
				table_static.Add("PacingEvent", new PacingItemConverter());
				table_static.Add("DefibEvent", new DefibEventItemConverter());
				table_static.Add("DefibEnabled", new DefibActionItemConverter());

				//Jr does not have ChinLift, but Mom does
				if (conversionType == "AlsToSimJunior")
					removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
				else
					table_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
			}			

			// The tokenizer is passed by ref to the helpers, which consume whole sections. When a
			// helper returns, this loop continues with the first line after that section.
			while (scriptTokenizer.HasMoreTokens ()) 
			{
				line = scriptTokenizer.NextToken(); LINENUM++;
                // trim leading and trailing white space
				tok = line.Trim (); 

				// if we've encountered a FrameIconComponent declaration
				if (tok.StartsWith("#FrameIconComponent") && !tok.StartsWith("#FrameIconComponents")) 
				{
					scriptToBuilder.Append(line + "\n");
					// The declaration is a "#" comment line. For example, "#FrameIconComponent F3"
					// becomes "FrameIconComponent F3", so parts[1] is "F3".
					tok = removeCommentChar(tok);
					string[] parts = tok.Split(new char[]{' ', '\t'});

					if (parts.Length < 2)
                        throw new FileParseException("Corrupt file. Missing Frame Name in declaration of FrameIconComponent on line " + LINENUM);

					frameName = parts[1];

					// Appends the rest of the declaration, rewritten, up to and including its end
					// tag, and records the frame's action pairs.
					scriptToBuilder.Append(CreateFrameActionMapping(frameName, ref scriptTokenizer, conversionType));

				} 
				// if we have finally come to the ascii section skip down to the action section
				else if (tok.StartsWith("#EndFrameIconComponents")) 
				{
					scriptToBuilder.Append(line + "\n");
					// Only after this tag are "proc Frame" lines treated as frame code.
					passedFrameSection = true;
				}
				else if (tok.StartsWith("proc Frame") && passedFrameSection != false) 
				{
					scriptToBuilder.Append(line + "\n");
					tok = removeCommentChar(tok);
					SupportClass.Tokenizer t = new SupportClass.Tokenizer(tok, " \t");
					if (t.Count < 2)
						throw new FileParseException(Params.resTranslate("CorruptFileMissingFrameNameText") + LINENUM);
					// We don't need the "proc" token
					t.NextToken();
					frameName = t.NextToken();		

					// The frame's pairs must already be in frameActionsMap from its declaration,
					// or WriteConvertedCode throws.
					scriptToBuilder.Append(WriteConvertedCode(frameName, ref scriptTokenizer, conversionType));
				}
				else if (tok.StartsWith("# Code generator:"))
				{
					// The generator header is replaced by the target version string; the original
					// header line itself is never copied.
					if (conversionType == "ValdaVoToSimBaby")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMBABY + "\n");
					}
					else if (conversionType == "SimBabyToValdaVo")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_VALDAVO + "\n");
					}
					else if (conversionType == "SimBabyToSimNewB")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SimNewB + "\n");
					}
					else if (conversionType == "ValdaVoToAls")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_AlsIA + "\n");
					}
					else if (conversionType == "AlsToSimJunior")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMJUNIOR + "\n");
					}
					else if (conversionType == "AlsToSimMom")
					{
						scriptToBuilder.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMMOM + "\n");
					}
				}
				else
					scriptToBuilder.Append(line + "\n");
			} 
			return scriptToBuilder.ToString();
		}

		/// <summary>
		/// Copies a frame declaration up to its end tag. Inside the "#listOfactionItems" section,
		/// each item is a pair of comment lines: the class name, then the attributes. Attributes of
		/// items in table_static are converted, items in removeTable_static are dropped, and every
		/// kept pair is recorded in order. It throws if the end tag arrives while the list is still
		/// open, or if input ends first.
		/// </summary>
		private static string CreateFrameActionMapping(string framename, ref SupportClass.Tokenizer tokenizer, string conversionType) 
		{
			ArrayList actionMap = new ArrayList();
			bool inActionSection = false;
			string line, tok, line2, firstToken;
			string conversionErrorLine = "";

			StringBuilder stringBuilder = new StringBuilder();

			while (tokenizer.HasMoreTokens()) 
			{
				// get the next line
				line = tokenizer.NextToken();
				tok = line.Trim();
				LINENUM++;
				
				if (tok.StartsWith("#EndFrameIconComponent")) 
				{
					// The list section must be closed by its own "#End" line before the
					// declaration ends.
					if (inActionSection)
						throw new FileParseException(Params.resTranslate ("CorruptFileMissingEndTagText") + LINENUM);

					stringBuilder.Append(line + "\n");

					AccountForTrendCommand(ref actionMap);

					// Hashtable.Add throws if two declarations share a frame name.
					frameActionsMap.Add(framename, actionMap);
					return stringBuilder.ToString();
				}

				if (!inActionSection) 
				{
					stringBuilder.Append(line + "\n");
					// The marker line itself is copied; the lines after it are read as item pairs.
					if (tok.StartsWith("#listOfactionItems")) 
					{
						inActionSection = true;
					}
				} 
				else 
				{
					// Any line starting with "#End" closes the list. It is written trimmed, so its
					// indentation is lost.
					if (tok.StartsWith("#End")) 
					{
						stringBuilder.Append(tok + "\n");
						inActionSection = false;
						continue;
					} 

					// The next token is the attrs
					line2 = removeCommentChar(tok).Trim();

					ItemConverter converter;

					// Every class name line must be followed by its attribute line.
					if (!tokenizer.HasMoreTokens()) 
						throw new FileParseException(Params.resTranslate ("CorruptFileMissingAttributeText") + line2 + Params.resTranslate ("SPOnLineText") + LINENUM);

					firstToken = tokenizer.NextToken();

					// The attribute line is counted as well, keeping LINENUM in step with the
					// input.
					LINENUM++;
					firstToken = removeCommentChar(firstToken);

					// A class found in neither table keeps the attribute string exactly as read,
					// apart from the removed "#".
					if (table_static.ContainsKey(line2)) 
					{
						converter = (ItemConverter)table_static[line2];

						if (conversionType == "ValdaVoToSimBaby") 
						{
							firstToken = converter.ValdaVo_to_SimBaby(firstToken, "");
						} 
						else if (conversionType == "SimBabyToValdaVo") 
						{
							firstToken = converter.SimBaby_to_ValdaVo(firstToken, "");
						}
						else if (conversionType == "SimBabyToSimNewB") 
						{
							firstToken = converter.SimBaby_to_SimNewB(firstToken, "");
						}
						else if (conversionType == "ValdaVoToAls") 
						{
							firstToken = converter.ValdaVo_to_Als(firstToken, "");
						}
						else if (conversionType == "AlsToSimJunior") 
						{
							firstToken = converter.AlsToSimJunior(firstToken, "");
						}
						else if (conversionType == "AlsToSimMom") 
						{
							firstToken = converter.AlsToSimMom(firstToken, "");
						}

						// The converter's notification state comes from the call just made; any
						// notification adds its description to the shared error text.
						if (converter.Notification != ConverterNotificationObject.NotificationTypes.NONE)
						{
							ADD_CONVERT_ERROR(converter.ConversionDescription + "\r\n\r\n");
						}
					}

					// Kept items are written back as "#" plus the class name or attributes with no
					// indentation. They are recorded in the same order they are written, which is
					// the order WriteConvertedCode uses.
					if (!removeTable_static.Contains(line2))
					{
						stringBuilder.Append("#" + line2 + "\n");		
						stringBuilder.Append("#" + firstToken + "\n");			
						actionMap.Add(new ActionAttributePair(line2, firstToken, conversionErrorLine));
					}
				}
			}

			// Input ended before "#EndFrameIconComponent".
			throw new FileParseException(Params.resTranslate("CorruptFileMismatchingEndTagText"));
		}

		/// <summary>
		/// Moves the first TrendAction pair in the list to the front or the end; any later
		/// TrendAction pairs stay where they are. The choice comes from the second ";"-separated
		/// attribute field. For example, "x;9;..." goes to index 0, while "x;4;..." is appended
		/// last. A TrendAction with only one field throws.
		/// </summary>
		private static void AccountForTrendCommand(ref ArrayList _list)
		{
			string strHandlerIndex = string.Empty;
			bool foundTrendAction = false;
			ActionAttributePair attrpair = new ActionAttributePair("", "", "");

			for (int i = 0; i < _list.Count; i++)
			{
				if (((ActionAttributePair)_list[i]).ClassName.Equals("TrendAction"))
				{
					attrpair = (ActionAttributePair)_list[i];
					// Removing and then breaking right away keeps the loop index valid.
					_list.RemoveAt(i);
					foundTrendAction = true;
					break;
				}
			}

			if (foundTrendAction)
			{
				SupportClass.Tokenizer attrTokenizer = new SupportClass.Tokenizer(attrpair.Attributes, ";");

				// Skip the first field; the handler index is the second.
				if (attrTokenizer.HasMoreTokens())
					attrTokenizer.NextToken();

				if (attrTokenizer.HasMoreTokens())
				{
					strHandlerIndex = attrTokenizer.NextToken();
				}
				else
				{
					throw new FileParseException(Params.resTranslate("CorruptFileInvalidTrendText"));
				}

				// This is a temporary solution until we are sure simbaby/valdavo can handle
				// a trend action without it being on the first index
				if (strHandlerIndex.Equals("9"))
				{
					_list.Insert(0, attrpair);
				}
				else
				{
					_list.Add(attrpair);
				}
			}
		}

		/// <summary>
		/// Copies a proc Frame body until a line starting with "####", which is included in the
		/// result. Each "#Action:" block is replaced with actions regenerated from the frame's
		/// recorded pairs. It throws if the frame has no mapping or input ends before the
		/// terminator.
		/// </summary>
		private static string WriteConvertedCode(string framename, ref SupportClass.Tokenizer tokenizer, string conversionType) 
		{
			string line;

			StringBuilder stringBuilder = new StringBuilder();

			if (!frameActionsMap.ContainsKey(framename))
				throw new FileParseException(Params.resTranslate("CorruptFileCodeForNoFrameText") + LINENUM);

			ArrayList actionList = (ArrayList)frameActionsMap[framename];

			string tok;

			while (tokenizer.HasMoreTokens()) 
			{
				line = tokenizer.NextToken();
				LINENUM++;
				tok = line.Trim();

				if (tok.StartsWith("#Action:")) 
				{
					ArrayList debriefComments = new ArrayList();
					int debriefIndex = 0;

					// The block is read as pairs of a code line and the following line, and
					// reading continues while that following line is another "#Action:" header.
					// When the loop ends, line holds the first line after the block, written back
					// below. Existing SendDebriefComment lines are kept so they can be reissued.
					do 
					{
						line = tokenizer.NextToken().TrimStart(new char[]{});
						
						if (line.StartsWith("SendDebriefComment"))
						{
							debriefComments.Add(line);
						}

						line = tokenizer.NextToken().TrimStart(new char[]{});

						LINENUM += 2;
					}
					while (line.StartsWith("#Action:"));

					string newActionList = "";
					int actionNum = 1;
					
					foreach (ActionAttributePair pair in actionList) 
					{
						// Each pair is rebuilt as a scenario element so its code is regenerated
						// from the converted attributes; an unknown class name yields null and
						// aborts.
						ScenarioElement item = ScenEdit.getScenarioElement(pair.ClassName);

						if (item == null)
							throw new FileParseException(Params.resTranslate("CorruptFileText"));

						item.UnPackAttributes(pair.Attributes);

						// Numbering starts at 1 and advances by the length of getIDAsArray() for
						// an ActionListObject built from the element's identification, plus its
						// ExtraLines. For example, one ID and zero extra lines moves actionNum
						// from 1 to 2.
						newActionList += "#Action: " + actionNum.ToString() + "\n";
						if (pair.ClassName.Equals("DebriefCommentAction") || pair.ClassName.Equals("DebriefCommentAction"))
						{
							// Debrief actions reuse the saved lines in their original order; when
							// the saved lines run out, an empty code line is written.
							newActionList += "\t\t" + (debriefIndex < debriefComments.Count ? (string)debriefComments[debriefIndex++] : string.Empty) + "\n";
						}
						else
						{
							newActionList += "\t\t" + item.getAssociatedCode() + "\n";
						}
						ActionListObject ao = new ActionListObject("", item.getIdentification(), "", "");
						actionNum += ao.getIDAsArray().Length + ao.ExtraLines;
						// Each temporary element is disposed once its code and identification have
						// been read.
						if (!item.IsDisposed)
						{
							item.Dispose();
						}
					}

					// Write the condition andd the previously determined actions
					stringBuilder.Append(newActionList);
					// The line that ended the action block follows the new actions.
					stringBuilder.Append(line + "\n");
				} 
				else 
				{
					// The untrimmed line is tested, so the terminator must start in the first
					// column.
					if (line.StartsWith("####")) 
					{
						stringBuilder.Append(line + "\n");
						return stringBuilder.ToString();
					}
                        
					stringBuilder.Append(line + "\n");
				}
			}

			throw new FileParseException(Params.resTranslate("CorruptFileText"));
		}

		/// <summary>
		/// Converts the scenario at frompath into topath. When topath does not exist yet, it writes
		/// there and returns true. When it exists, the output goes to a temporary file; the method
		/// returns true only if that file is copied over the target, and false if the sizes match
		/// or the user declines.
		/// </summary>
		public static bool read_convert_writeback(string frompath, string topath, string conversionType) 
		{
			string targetPath = topath;

			// The target file exists, let's make the conversion in a temporary file first, and then
			// make sure the file is not the same as the target file when writing back. That is, 
			// writing to the target path only will happen if the file has changed.
			if (File.Exists(topath)) 
				topath += ".converted";

			// Make sure the subdirectory exists so that the zipfile can be created
			if (!Directory.Exists(Path.GetDirectoryName(topath))) 
				Directory.CreateDirectory(Path.GetDirectoryName(topath));
			
			using (ZIPWrapper inputZip = new ZIPWrapper())
			{
				IEnumerator enumerator;
				string scenString;
				string scenStringConv;

				using (ZIPWrapper outputZip = new ZIPWrapper()) 
				{
					try 
					{
						bool isSimStoreFile = false;

                        // For store scenarios, the script is read, converted and written when the
                        // output is created. The entry loop below therefore skips "scenario.tcl"
                        // and only copies the other entries.
                        if (Simbox.Client.SimboxManager.IsSimStoreScenario(frompath))
                        {
                            isSimStoreFile = true;
                            object author;
                            enumerator = inputZip.OpenSimStoreScenarioForReading(frompath, out author);
                            scenString = inputZip.readScript();
                            scenStringConv = TypeConverter.convert(scenString.ToString(), conversionType);
                            // convert emits "\n" line ends; they are widened to "\r\n" before
                            // writing.
                            scenStringConv = scenStringConv.Replace("\n", "\r\n");
                            outputZip.makeSimStoreScenario(topath, author, scenStringConv);
                        }
                        else
                        {
                            enumerator = inputZip.OpenZipFileForReading(frompath);
                            outputZip.makeZip(topath);
                        }

						// Every entry except "scenario.tcl" is copied byte for byte. For plain
						// zips, the script entry is converted and encoded with Params.ENCODING.
						while (enumerator.MoveNext()) 
						{
							ZipEntry entry = (ZipEntry) enumerator.Current;
                            if (!entry.Name.Equals("scenario.tcl"))
                            {
                                byte[] bytes = inputZip.ReadEntry(entry);
                                outputZip.addBytesToZipEntry(entry.Name, bytes);
                            }
                            else 
                            {
                                if (isSimStoreFile == false)
                                {
                                    scenString = inputZip.readEntry(entry);
                                    scenStringConv = TypeConverter.convert(scenString.ToString(), conversionType);
                                    scenStringConv = scenStringConv.Replace("\n", "\r\n");
                                    outputZip.addBytesToZipEntry("scenario.tcl", System.Text.Encoding.GetEncoding(Params.ENCODING).GetBytes(scenStringConv));
                                }
                            }
						}

						outputZip.closeZip();
					} 
					catch (ZipException e) 
					{
                        Params.log(DateTime.Now.ToString() + " (TypeConverter.cs) TypeConverter.read_convert_writeback(string, string, bool) : " + e.ToString());
						throw new IOException(e.Message);
					}

					if (targetPath != topath) 
					{
						// converted file is already made, now select whether to copy it to the target location
						// check if files already exists and same size
						bool copyScenario = true;
						// If FileUtil.AreFilesEqualSize reports a match, the target is kept as it
						// is and the method returns false.
						if (FileUtil.AreFilesEqualSize(targetPath, topath))
						{
							copyScenario = false;
						}
						else
						{
							// The files are different, let user select
							FileInfo fileInfo = new FileInfo(topath);
							// Otherwise the user decides, shown the temporary file's write time
							// and length.
							if (!FileUtil.AskForOverwritePermission(targetPath, fileInfo.LastWriteTime, fileInfo.Length))
							{
								copyScenario = false;
							}
						}
									
						if (copyScenario)
							File.Copy(topath, targetPath, true);

						// delete the temporary converted file
						File.Delete(topath);

						return copyScenario;
					}
                    return true;
				}
			}
		}

		/// <summary>
		/// Each instance gets its own log and progress windows and empty tables. The static
		/// TrendConverter.trendsNotToCopy list is cleared so entries from an earlier run do not
		/// carry over.
		/// </summary>
		public TypeConverter(ScenEdit _MainApp) 
		{
			logWindow = new ConverterLog(_MainApp);
			prog = new ProgressWindow();
			table = new System.Collections.Hashtable();
			removeTable = new System.Collections.Hashtable();
			TrendConverter.trendsNotToCopy.Clear();
			MainApp = _MainApp;
		}

		public abstract void convert(FrameIconComponent fic);

		public virtual void installConverterItem(ItemConverter _converter) 
		{
			// Keyed by getClassName; Hashtable.Add throws ArgumentException if a converter for the
			// same class name is installed twice.
			table.Add(_converter.getClassName(), _converter);
		}

		public virtual void installRemoveItem(ItemConverter _converter) 
		{
			removeTable.Add(_converter.getClassName(), _converter);
		}

		/// <summary>
		/// Looks up each resource key through Params.resTranslate, filling placeholders with sample
		/// arguments, and writes the combined text and then "Success" to the console.
		/// </summary>
		public virtual void testTranslations()
		{
			string message = Params.resTranslate("Fontanelle settings are not available in ValdaVo.");
			message += "\r\n";
			message += Params.resTranslate("Item was removed.");
			message += "\r\n";
			message += string.Format(Params.resTranslate("Sound '{0}' doesn't exist. Sound for {1} set to '{2}'."), "non_mappable_sound", "_bodypart", "replace_description");
			message += "\r\n";
			message += Params.resTranslate("Available sounds differ between SimBaby and ValdaVo. Not all sounds could be converted.");
			message += "\r\n";
			message += Params.resTranslate("Head Tilt / Chin Lift Event is not available in ValdaVo.");
			message += "\r\n";
			message += Params.resTranslate("Precordial Thump Event is not available in ValdaVo.");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Drug Handler '{0}' could not be converted to ValdaVo version. Open it with the Drug Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Drug Handler '{0}' could not be converted to SimBaby version. Open it with the Drug Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Drug Handler '{0}' used by this frame was successfully converted to ValdaVo (.dhn) version."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Drug Handler '{0}' used by this frame was successfully converted to SimBaby (.dhb) version."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Airway Handler '{0}' could not be converted to ValdaVo version. Open it with the Airway Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Airway Handler '{0}' could not be converted to SimBaby version. Open it with the Airway Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Airway Handler '{0}' used by this frame was successfully converted to ValdaVo (.ahn) version."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The Airway Handler '{0}' used by this frame was successfully converted to SimBaby (.ahb) version."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The VocalSound Handler '{0}' could not be converted to ValdaVo version. Open it with the VocalSound Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The VocalSound Handler '{0}' could not be converted to SimBaby version. Open it with the VocalSound Handler Editor, convert it manually and then return to this scenario and save it."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The VocalSound Handler '{0}' used by this frame was successfully converted to ValdaVo (.vhn) version."), "handlerName");
			message += "\r\n";
			message += string.Format(Params.resTranslate("The VocalSound Handler '{0}' used by this frame was successfully converted to SimBaby (.vhb) version."), "handlerName");
			message += "\r\n";

			Console.WriteLine(message);

			Console.WriteLine("Success");
		}

        public virtual void SetProgress(int percent)
        {
            Console.WriteLine("progress set to " + percent);
            // The value is logged to the console and then given to the progress window.
            prog.Progress = percent;
        }


        public virtual void SetProgressText(string text)
        {
            prog.Text = text;
        }

		public virtual void displayProgress() 
		{
		}

		/// <summary>
		/// Passing false turns frame names off in the log; nothing here turns them back on. The log
		/// window opens only if it holds at least one item.
		/// </summary>
		public virtual void DisplayLog(bool showFrameNames) 
		{
			prog.Hide(); 

			if (!showFrameNames)
			{
				logWindow.DisplayFrameNames = false;
			}

			if (logWindow.Count != 0)
			{
				logWindow.Show();
			}
		}

		/// <summary>
		/// If the first non-blank character is "#", returns everything after the first "#", which
		/// also drops the leading whitespace. For example, "\t#SetECG" becomes "SetECG", "##x"
		/// becomes "#x", and "SetECG" is returned unchanged.
		/// </summary>
		internal static string removeCommentChar(string _line) 
		{
			if (_line.TrimStart(new char[]{' ', '\t'}).StartsWith("#"))
				_line = (_line.Substring(_line.IndexOf("#") + 1));
			return _line;
		}
	}
}
