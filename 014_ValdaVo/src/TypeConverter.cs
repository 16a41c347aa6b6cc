/*
 * Converts scenario scripts and archives between target model variants, and serves as the base for
 * converters that rewrite a loaded frame in place. The static path works on script text: convert
 * fills the static converter and remove tables for the chosen conversion type, then walks the
 * lines. CreateFrameActionMapping rewrites each frame's declared action list and records it in
 * frameActionsMap, and WriteConvertedCode later regenerates that frame's proc action blocks from
 * the recorded list. read_convert_writeback wraps this around the scenario.tcl entry of a zip or
 * SimStore archive. Instances hold their own converter tables, a progress window and a conversion
 * log used by subclasses' convert(FrameIconComponent).
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;
using SupportClass = ValdaVo.SupportClass;
using ICSharpCode.SharpZipLib.Zip;
using Simbox.Client;


namespace ValdaVo {

	public abstract class TypeConverter {

		/// <summary>
		/// An action entry recorded by CreateFrameActionMapping, holding the class name, the
		/// converted attribute string and an event name; that method stores the event name as an
		/// empty string.
		/// </summary>
		internal struct ActionAttributePair{

			private string _classname;
			private string _attributes;
			private string _eventname;

			public string ClassName{
				get{ return _classname; }
			}
			public string Attributes{
				get{ return _attributes; }
			}
			public string EventName{
				get{ return _eventname; }
			}

			public ActionAttributePair(string _c, string _a, string _e){
				_classname = _c;
				_attributes = _a;
				_eventname = _e;
			}
		}

		/// <summary>
		/// Instance tables keyed by action class name, filled by installRemoveItem and
		/// installConverterItem and read by subclasses' convert(FrameIconComponent).
		/// </summary>
		protected Hashtable removeTable;
		protected Hashtable table;
		protected ConverterLog logWindow;
		protected ProgressWindow prog;
		protected ScenEdit MainApp;
		/// <summary>
		/// Count of script lines consumed so far, shared by the static parsing methods and used
		/// only in error messages; convert resets it to 0.
		/// </summary>
		private static int LINENUM=0;
		private static StringBuilder CONVERT_ERROR_MESSAGE = new StringBuilder();
		private static StringBuilder CONVERT_MESSAGE = new StringBuilder();
		/// <summary>
		/// Set by ADD_CONVERT_ERROR and reset by CLEAR_CONVERT_ERROR; being static, it persists
		/// across conversions until cleared.
		/// </summary>
		private static bool CONVERT_ERROR = false;

		/// <summary>
		/// Static converter tables rebuilt on each call to convert; actions named in
		/// removeTable_static are dropped from the output.
		/// </summary>
		private static Hashtable table_static = new Hashtable();
		private static Hashtable removeTable_static = new Hashtable();
		/// <summary>
		/// Maps a frame name to its ArrayList of ActionAttributePair. It is filled while frame
		/// declarations are read and consulted when that frame's proc code is rewritten.
		/// </summary>
		private static Hashtable frameActionsMap = new Hashtable();

		/// <summary>
		/// Appends to the existing error message, notifying the user of a failed conversion.  
		/// The string passed is only appended on the next line.
		/// </summary>
		/// <param name="msg">the string with the conversion error message.</param>
		internal static void ADD_CONVERT_ERROR(string msg){
			CONVERT_ERROR = true;
			CONVERT_ERROR_MESSAGE.Append(msg + "\n");
		}

		/// <summary>
		/// Resets only the flag; text already appended to CONVERT_ERROR_MESSAGE stays and is still
		/// returned by GET_CONVERT_ERROR.
		/// </summary>
		internal static void CLEAR_CONVERT_ERROR()
		{
			CONVERT_ERROR = false;
		}

		internal static bool IS_CONVERT_ERROR(){
			return CONVERT_ERROR;
		}

		internal static string GET_CONVERT_ERROR(){
			return CONVERT_ERROR_MESSAGE.ToString();
		}

		/// <summary>
		/// Conversion needs the user folders of both modes. The opposite mode's path is built by
		/// swapping "ValdaVo" and "SimBaby" in the current path.
		/// </summary>
		public static bool isConversionAllowed()
		{
			string userPath = Params.UserBase;
			string userPathOppositeMode;
			if (RuntimeModeController.IsValdaVoMode())
			{
				userPathOppositeMode = userPath.Replace("ValdaVo", "SimBaby");
			}
			else
			{
				userPathOppositeMode = userPath.Replace("SimBaby", "ValdaVo");
			}

			if (!Directory.Exists(userPath) || !Directory.Exists(userPathOppositeMode))
			{
				// The user is taken as the folder name two levels above the last path element: for
				// C:\a\b\c\d, calling GetDirectoryName twice gives C:\a\b, and GetFileName then
				// yields b.
				string user = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(userPath)));
				string message = string.Format(
                        Params.resTranslate("BothMustBeInstalledAndSameUser0"),
						user);
				string messageTitle = Params.resTranslate("NotAllowed");
												MessageBox.Show(message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
												return false;
			}
			return true;
		}

		/// <summary>
		/// Converts a given scenario into the required language type.
		/// </summary>
		/// <param name="_scenario">the scenario to be converted</param>
		/// <returns>the converted scenario</returns>		
		public static string convert(string _scenario,  string conversionType)
		{
			// Line counting restarts and the three static maps are cleared, so tables and frame
			// lists from a previous conversion don't carry over into this one.
			LINENUM = 0;
            SupportClass.Tokenizer outer_tok = new SupportClass.Tokenizer(_scenario,"\n");
            
			StringBuilder result = new StringBuilder();

			string scen,fistring,actionname;
			bool inter = false;

			table_static.Clear();
			removeTable_static.Clear();
			frameActionsMap.Clear();

			//	addings converters and the remove tables
			if(conversionType == "ValdaVoToSimBaby" || conversionType == "SimBabyToValdaVo") {

				table_static.Add( "SetECG",				new ECGItemConverter() );
				table_static.Add( "AirwayAction",		new AirwayItemConverter() );
				table_static.Add( "SoundAction",		new SoundActionItemConverter() );
				table_static.Add( "VitalSignsAction",	new VitalSignsActionConverter() );
				table_static.Add( "BreathingAction",	new BreathingItemConverter() );
				table_static.Add( "VocalSoundsAction",	new VocalSoundsActionConverter() );
				table_static.Add( "TrendAction",		new TrendConverter() );
				table_static.Add( "TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction",	new PulseStrengthItemConverter());


				if(conversionType == "ValdaVoToSimBaby"){

					removeTable_static.Add("PrecordialThumpEvent", new PrecordialThumpItemConverter());

				} else if(conversionType == "SimBabyToValdaVo") {

					removeTable_static.Add("FontanelleAction",	  new FontanelleItemConverter());
					removeTable_static.Add("TorsoMotionAction", new TorsoMotionItemConverter());
					removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
					removeTable_static.Add("StomachDistentionEvent",  new StomachDistentionItemConverter() );
				}

            }

			if( conversionType == "SimBabyToSimNewB" )
			{
				table_static.Add( "SetECG",				new ECGItemConverter() );
				table_static.Add( "AirwayAction",		new AirwayItemConverter() );
				table_static.Add( "SoundAction",		new SoundActionItemConverter() );
				table_static.Add( "BreathingAction",	new BreathingItemConverter() );
				table_static.Add( "VitalSignsAction",	new VitalSignsActionConverter() );
				table_static.Add( "GenericHandlerAction",new GenericHandlerConverter());
				table_static.Add( "VocalSoundsAction",  new VocalSoundsActionConverter() );
				table_static.Add( "PulseStrengthAction",new PulseStrengthItemConverter());
				table_static.Add( "TrendAction",		new TrendConverter() );
				table_static.Add( "TrendMaxMinAction",	new TrendMaxMinConverter());
				table_static.Add( "TorsoMotionAction",	new TorsoMotionItemConverter());

				removeTable_static.Add("FontanelleAction",	  new FontanelleItemConverter());
				removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
				removeTable_static.Add("StomachDistentionEvent",  new StomachDistentionItemConverter() );
				removeTable_static.Add("DefibEvent",			  new DefibEventItemConverter() );
                removeTable_static.Add("DefibEnabled",            new DefibActionItemConverter());
				removeTable_static.Add("PacingEvent",			  new PacingItemConverter());
				removeTable_static.Add("SetPaceCaptureLevel",     new SetPaceCaptureLevelItemConverter());
			}

			if( conversionType == "ValdaVoToAls" )
			{
				table_static.Add( "SetECG",				new ECGItemConverter() );
				table_static.Add( "AirwayAction",		new AirwayItemConverter() );
				table_static.Add( "SoundAction",		new SoundActionItemConverter() );
				table_static.Add( "VitalSignsAction",	new VitalSignsActionConverter() );
				table_static.Add( "BreathingAction",	new BreathingItemConverter() );
				table_static.Add( "VocalSoundsAction",	new VocalSoundsActionConverter() );
				table_static.Add( "TrendAction",		new TrendConverter() );
				table_static.Add( "TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction",	new PulseStrengthItemConverter());
				// This entry is keyed by the action name, so set pace capture level actions are
				// converted.
				table_static.Add("SetPaceCaptureLevel",new SetPaceCaptureLevelItemConverter());
				table_static.Add("PacingEvent",			  new PacingItemConverter() );
				table_static.Add("DefibEvent",			  new DefibEventItemConverter() );
                table_static.Add("DefibEnabled",          new DefibActionItemConverter());
				table_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());

				removeTable_static.Add("PrecordialThumpEvent", new PrecordialThumpItemConverter());
			}

			if( conversionType == "AlsToSimJunior"
			 || conversionType == "AlsToSimMom" )
			{
				table_static.Add( "SetECG",				new ECGItemConverter() );
				table_static.Add( "AirwayAction",		new AirwayItemConverter() );
				table_static.Add( "SoundAction",		new SoundActionItemConverter() );
				table_static.Add( "VitalSignsAction",	new VitalSignsActionConverter() );
				table_static.Add( "BreathingAction",	new BreathingItemConverter() );
				table_static.Add( "VocalSoundsAction",	new VocalSoundsActionConverter() );
				table_static.Add( "TrendAction",		new TrendConverter() );
				table_static.Add( "TrendMaxMinAction", new TrendMaxMinConverter());
				table_static.Add("PulseStrengthAction",	new PulseStrengthItemConverter());
				table_static.Add("SetPaceCaptureLevel",new SetPaceCaptureLevelItemConverter());
				table_static.Add("PacingEvent",			  new PacingItemConverter() );
				table_static.Add("DefibEvent",			  new DefibEventItemConverter() );
                table_static.Add("DefibEnabled",          new DefibActionItemConverter());
				// The chin lift event is the one entry handled differently for the two targets: it
				// is removed for AlsToSimJunior and converted for AlsToSimMom.
				if ( conversionType == "AlsToSimJunior" )
					removeTable_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
			    else
					table_static.Add("HeadTilt_ChinLift_Event", new ChinLiftItemConverter());
			}

			// Each line is dispatched by its trimmed prefix. The helper methods read further lines
			// from the same tokenizer by reference, so when they return, this loop resumes after
			// the block they consumed.
			while(outer_tok.HasMoreTokens()){
				scen = outer_tok.NextToken();
				LINENUM++;
				string ts = scen.Trim();
				
				//  append all fic names to the frameActionMap Hashtable.
				if(ts.StartsWith("#FrameIconComponent") && !ts.StartsWith("#FrameIconComponents")){	
					result.Append( scen + "\n");
					ts = removeCommentChar(ts);
					string[] tokens = ts.Split(" \t".ToCharArray());
					if(tokens.Length < 2){
						throw new FileParseException( "Corrupt file. Missing Frame Name in declaration of " +
													  "FrameIconComponent on line " + LINENUM);
					}

					fistring = tokens[1];
					result.Append( CreateFrameActionMapping( fistring,ref outer_tok,conversionType ) );
				} else if(ts.StartsWith("#EndFrameIconComponents")){
					result.Append( scen + "\n");
					// Frame proc code is rewritten only after the declaration section ends,
					// because WriteConvertedCode needs frameActionsMap to already hold the frame.
					inter = true;
				} else if(ts.StartsWith("proc Frame")  && inter){
					result.Append( scen + "\n");
					ts = removeCommentChar(ts);
					SupportClass.Tokenizer tok = new SupportClass.Tokenizer(ts," \t");
					if(tok.Count <2){
	                    throw new FileParseException(Params.resTranslate("CorruptFileMissingFrameNameText") + LINENUM);
					}
					tok.NextToken();
					// The second whitespace-separated token is the frame name: 'proc Frame1 ...'
					// yields 'Frame1', which must match a name recorded from the declarations or
					// WriteConvertedCode throws.
					fistring = tok.NextToken();
					result.Append( WriteConvertedCode(fistring, ref outer_tok, conversionType) );
				}
				else if( ts.StartsWith("# Code generator:")){
					// The generator line is replaced with the target's version string; for a
					// conversion type not listed here the line is not written at all.
					if(conversionType == "ValdaVoToSimBaby")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMBABY + "\n");
					else if(conversionType == "SimBabyToValdaVo")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_VALDAVO + "\n");
					else if(conversionType == "SimBabyToSimNewB")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SimNewB + "\n");
					else if(conversionType == "ValdaVoToAls")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_AlsIA + "\n");
					else if(conversionType == "AlsToSimJunior")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMJUNIOR + "\n");
					else if(conversionType == "AlsToSimMom")
						result.Append("# Code generator:\t" + Params.SCENARIO_VERSION_STRING_SIMMOM + "\n");
				}
				//  take care of the simple case.
				else {
					result.Append( scen + "\n" );
				}
			}
			
			return result.ToString();
		}



		/// <summary>
		/// For each frame, records all of the available actions and converts them 
		/// as necessary for the target language.
		/// </summary>
		/// <param name="framename">The name of the FrameIconComponent.</param>
		/// <param name="tok">The current position in the Tokenizer.</param>
		/// <returns>The frame converted as necessary, including the #FrameIconComponent and #EndFrameIconComponent tags.</returns>
		private static string CreateFrameActionMapping( string framename, ref SupportClass.Tokenizer tok,string conversionType){

			// Lines before '#listOfactionItems' are copied verbatim. Inside the list, each action
			// occupies two lines, a '#'-prefixed class name followed by a '#'-prefixed attribute
			// line, and the two are read as a pair.
			string orig,actionname,scene,action,attributes,ident,tempIdent;
			string eventname = "";
			//	scene is the scenario file converted
			StringBuilder scen				= new StringBuilder();
			bool act = false;
			ArrayList actionlist			= new ArrayList();
			while(tok.HasMoreTokens()){
				orig		= tok.NextToken();
				action		= orig.Trim();
				LINENUM++;
				// This test must come before the generic '#End' test below, because
				// '#EndFrameIconComponent' also starts with '#End' and would otherwise be taken as
				// the end of the action list. Reaching it while the list is still open means the
				// list's end tag is missing.
				if(action.StartsWith("#EndFrameIconComponent")){
					if(act == true) throw new FileParseException(Params.resTranslate("CorruptFileMissingEndTagText") + LINENUM);
					scen.Append(orig + "\n");
					AccountForTrendCommand(ref actionlist);
					// Hashtable.Add throws ArgumentException if the same frame name was already
					// declared earlier in this script.
					frameActionsMap.Add(framename,actionlist);
					return scen.ToString();
				} 
				else if(!act) {
					scen.Append(orig + "\n");
					if(action.StartsWith("#listOfactionItems"))act = true;
				}
				else if(action.StartsWith("#End")){			
					// The closing tag of the action list is written trimmed, unlike the lines
					// copied before the list, which keep their original text.
					scen.Append(action+"\n");
					act  = false;
					
				}
				else {
					actionname  = removeCommentChar(action).Trim();
					// An action name on the last line has no attribute line to pair with, so the
					// file is reported as corrupt at the current line number.
					if(!tok.HasMoreTokens()){
						throw new FileParseException(Params.resTranslate("CorruptFileMissingAttributeText")
						+ actionname + Params.resTranslate("SPOnLineText") + LINENUM);
					}
					attributes  = tok.NextToken();
					LINENUM++;
					attributes  = removeCommentChar(attributes);
		

					// Converter methods get an empty identification here, since the declaration
					// section stores only attributes. Any notification other than NONE appends the
					// converter's description to the static error message.
					if(table_static.ContainsKey(actionname)){
						ItemConverter pc = ((ItemConverter)table_static[actionname]);
						if(conversionType == "ValdaVoToSimBaby")
							attributes = pc.ValdaVo_to_SimBaby(attributes,"");
						else if(conversionType == "SimBabyToValdaVo")
							attributes = pc.SimBaby_to_ValdaVo(attributes,"");
						else if(conversionType == "SimBabyToSimNewB")
							attributes = pc.SimBaby_to_SimNewB(attributes,"");
						else if(conversionType == "ValdaVoToAls")
							attributes = pc.ValdaVo_to_Als(attributes,"");
						else if(conversionType == "AlsToSimJunior")
							attributes = pc.AlsToSimJunior(attributes,"");
						else if(conversionType == "AlsToSimMom")
							attributes = pc.AlsToSimMom(attributes,"");
						if(!(pc.Notification == ConverterNotificationObject.NotificationTypes.NONE))
							ADD_CONVERT_ERROR(pc.ConversionDescription + "\r\n\r\n");
					}
						/* remove the item */
					if(!removeTable_static.Contains(actionname)){
						scen.Append( "#"+actionname+"\n" + "#" + attributes + "\n");
						//  adds to the ActionList
						actionlist.Add(new ActionAttributePair(actionname,attributes,eventname));
					}
				}
			}
			//	throw an exception if control exits the for loop here, b/c proper #EndFrameIconComponent
			// should have been read and the control should not exit here.
			throw new FileParseException(Params.resTranslate("CorruptFileMismatchingEndTagText"));
		}




		/// <summary>
		/// Moves the frame's first TrendAction entry to the front of the list when the second
		/// ';'-separated field of its attributes is '9', and to the end otherwise; any later
		/// TrendAction entries keep their positions. For attributes 'a;9;b' the field read is '9',
		/// so the entry goes to index 0, while attributes 'a' have no second field and throw
		/// FileParseException.
		/// </summary>
		private static void AccountForTrendCommand(ref ArrayList _list){
			//  first we need to check if any trends exist.
			string code = string.Empty;
			ActionAttributePair temppair = new ActionAttributePair("","","");
			bool res = false;
			for(int i = 0; i < _list.Count; i+=1){
				if( ((ActionAttributePair)_list[i]).ClassName.Equals("TrendAction")){
					temppair = (ActionAttributePair)_list[i];
					_list.RemoveAt(i);
					res = true;
					break;
				}
			}
			if(res){
				SupportClass.Tokenizer tok = new SupportClass.Tokenizer(temppair.Attributes,";");
				if(tok.HasMoreTokens()) tok.NextToken();
				if(tok.HasMoreTokens())
					code = tok.NextToken();
				else
					throw new FileParseException(Params.resTranslate("CorruptFileInvalidTrendText"));

				if(code.Equals("9")) _list.Insert(0,temppair);
				else _list.Add(temppair);
			}
		}


		/// <summary>
		/// Copies a frame's proc code up to a line starting with '####'. Along the way, each run of
		/// '#Action:' blocks is replaced with blocks generated from the frame's recorded action
		/// list, in list order.
		/// </summary>
		private static string WriteConvertedCode(string framename,  ref SupportClass.Tokenizer tok,string conversionType)
		{
			string action, action1, attributes;
			StringBuilder scen = new StringBuilder();
			if(!frameActionsMap.ContainsKey(framename))
				throw new FileParseException(Params.resTranslate("CorruptFileCodeForNoFrameText") + LINENUM);

			ArrayList list = (ArrayList)frameActionsMap[framename];

			while(tok.HasMoreTokens()){
				action = tok.NextToken();
				LINENUM++;
				action1= (action.Trim());
				if(action1.StartsWith("#Action:")){
                    ArrayList commandTexts = new ArrayList();
                    int debriefIndex = 0;
					// The existing block is consumed two lines at a time: a command line and the
					// line after it. The loop stops at the first following line that is not
					// another '#Action:' header, and that line is written after the regenerated
					// block. Command lines starting with SendDebriefComment are kept for reuse
					// below.
					do{
                        action = tok.NextToken().TrimStart();
                        if (action.StartsWith("SendDebriefComment"))
                        {
                            commandTexts.Add(action);
                        }

						action  = tok.NextToken().TrimStart();
						LINENUM+=2;
					} while(action.StartsWith("#Action:"));

					string temp		= "";
					// Action numbers are line offsets rather than a plain index: each entry
					// advances count by the length of its identification array plus ExtraLines.
					// For example, a first action with a two-element ID array and no extra lines
					// is numbered 1, and the next one becomes 3.
					int count		= 1;
					foreach( ActionAttributePair pair in list )
					{
						ScenarioElement se = ScenEdit.getScenarioElement ( pair.ClassName );
						if ( se == null )
							throw new FileParseException(Params.resTranslate("CorruptFileText"));

						se.UnPackAttributes ( pair.Attributes );
						temp += "#Action: " + count + "\n";
                        // Debrief comment actions reuse the SendDebriefComment lines read from the
                        // old block, matched by order; once those run out, an empty command line
                        // is written instead.
                        if (pair.ClassName.Equals("DebriefCommentAction") || pair.ClassName.Equals("DebriefCommentAction"))
                            temp += "\t\t" + (debriefIndex < commandTexts.Count ? (string)commandTexts[debriefIndex++] : string.Empty) + "\n";
                        else
                            temp     += "\t\t" + se.getAssociatedCode ( ) + "\n";
	
						// A throwaway ActionListObject is built only to measure how many lines
						// this action's identification spans.
						ActionListObject temp2	= new ActionListObject("",se.getIdentification(),"","");
						count += temp2.getIDAsArray().Length + temp2.ExtraLines;
						if ( !se.IsDisposed ) {
							se.Dispose();
						}

					}

					scen.Append(temp);
					scen.Append(action + "\n");
                    
				}else if(action.StartsWith("####")) {
					// The test uses the untrimmed line, so only a '####' starting at the first
					// column ends the frame's code; that line is kept as the last line of the
					// returned text.
					scen.Append(action + "\n");
					return scen.ToString();					
				} else {
					scen.Append(action + "\n");
				}
			}
			//  control should not exit here... meaning there wasn't a proper end tag.
			throw new FileParseException(Params.resTranslate("CorruptFileText"));
		}

		/// <summary>
		/// Returns true when the converted archive ends up at topath, and false when an existing
		/// file there is kept. If topath already exists, output goes first to topath +
		/// '.converted', so the existing file stays untouched until the decision below.
		/// </summary>
		public static bool read_convert_writeback(string frompath, string topath, string conversionType){
			string originalTopath = topath;

			if(File.Exists(topath))
			{
				topath = topath + ".converted";
			}
			if(!Directory.Exists(Path.GetDirectoryName(topath)))
				Directory.CreateDirectory(Path.GetDirectoryName(topath));

			using(ZIPWrapper wrapper = new ZIPWrapper())
			{
                using ( ZIPWrapper newWrapper = new ZIPWrapper ( ) )
                {
                    IEnumerator zenum;
                    string originalScenario, convertedScenario;
                    bool useSimStorePath = false;
                    object objForDisposal;

                    try
                    {
                        //check if we're going to copy from a simboxscenario parked in the temp folder (and use the SimStore stuff if so)
                        if ( SimboxManager.IsSimStoreScenario ( frompath ) )
                        {
                            useSimStorePath = true;
                            //open simstore scenario
                            zenum = wrapper.OpenSimStoreScenarioForReading ( frompath, out objForDisposal );
                            //read scenario
                            originalScenario = wrapper.readScript ( );
                            //convert string
                            convertedScenario = convert ( originalScenario.ToString ( ), conversionType );  // convert scenario
							// The converted text uses '\n' line ends internally; they are widened
							// to '\r\n' before writing.
							convertedScenario = convertedScenario.Replace("\n", "\r\n");
                            //create new simstore scenario
                            newWrapper.makeSimStoreScenario ( topath, objForDisposal, convertedScenario );
                        }
                        else
                        {
                            //open zip file
                            zenum = wrapper.OpenZipFileForReading ( frompath );
                            //create new zip file
                            newWrapper.makeZip ( topath );
                        }

                        //iterate over all files in original zip
                        while ( zenum.MoveNext ( ) )
                        {
                            ZipEntry current = (ZipEntry)zenum.Current;
                            // Entries other than scenario.tcl are copied byte for byte; on the zip
                            // path, scenario.tcl is converted and re-encoded with Params.ENCODING.
                            if ( !current.Name.Equals ( "scenario.tcl" ) )
                            {
                                    byte[] scenarioBytes = wrapper.ReadEntry ( current );
                                    newWrapper.addBytesToZipEntry ( current.Name, scenarioBytes );
                            }
                            else if ( !useSimStorePath ) //don't convert twice when using temp
                            {
                                originalScenario = wrapper.readEntry ( current );
                                convertedScenario = convert ( originalScenario.ToString ( ), conversionType );  // convert scenario
								convertedScenario = convertedScenario.Replace("\n", "\r\n");
                                newWrapper.addBytesToZipEntry ( "scenario.tcl", System.Text.Encoding.GetEncoding ( Params.ENCODING ).GetBytes ( convertedScenario ) );
                            }
                        }
                        
                        newWrapper.closeZip ( );


                    }
                    catch ( ICSharpCode.SharpZipLib.Zip.ZipException e )
                    {
                        Params.log ( DateTime.Now + " (TypeConverter.cs) TypeConverter.read_convert_writeback(string, string, bool) : " + e );
                        // Zip library failures are logged and rethrown as IOException carrying the
                        // original message.
                        throw new IOException ( e.Message );
                    }
				
                    if(topath != originalTopath)
                    {
                        bool bSaveOurConvertedScenario = true;
                        // An equal size between the existing file and the new output is taken as
                        // no change, so the existing file is kept without asking and false is
                        // returned. Otherwise the user is asked, and is shown the new file's write
                        // time and length.
                        if (FileUtil.AreFilesEqualSize(originalTopath, topath))
                        {
                            bSaveOurConvertedScenario = false;
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(topath);
                            if (!FileUtil.AskForOverwritePermission(originalTopath, fi.LastWriteTime, fi.Length))
                            {
                                bSaveOurConvertedScenario = false;
                            }
                        }

                        if  (bSaveOurConvertedScenario)
                            File.Copy(topath, originalTopath, true);

                        // The temporary '.converted' file is deleted in both cases, after any copy
                        // has been made.
                        File.Delete(topath);
                        return bSaveOurConvertedScenario;
                    }
                    return true;
				}
			}
		}

		/// <summary>
		/// Clears the static TrendConverter.trendsNotToCopy list, so each new converter instance
		/// starts with it empty.
		/// </summary>
		public TypeConverter(ScenEdit _MainApp){

			logWindow = new ConverterLog(_MainApp);
			prog = new ProgressWindow();
			table = new Hashtable();
			removeTable = new Hashtable();
			TrendConverter.trendsNotToCopy.Clear();
			MainApp = _MainApp;
		}

		/// <summary>
		/// Registers a converter under its class name; registering two converters with the same
		/// class name throws ArgumentException from Hashtable.Add.
		/// </summary>
		public  virtual void installConverterItem( ItemConverter _converter){
			table.Add(_converter.getClassName(),_converter);
		}
		
		public  virtual void installRemoveItem( ItemConverter _converter){
			removeTable.Add(_converter.getClassName(),_converter); 
		}

		/// <summary>
		/// Passes each listed message through Params.resTranslate, filling format slots with
		/// placeholder arguments, then prints the combined result to the console.
		/// </summary>
		public  virtual void testTranslations(){
			string res = Params.resTranslate("Fontanelle settings are not available in ValdaVo.");
			res += "\r\n";
			res += Params.resTranslate("Item was removed.");
			res += "\r\n";
			res += string.Format(Params.resTranslate("Sound '{0}' doesn't exist. Sound for {1} set to '{2}'."),
				"non_mappable_sound","_bodypart","replace_description");
			res += "\r\n";
			res += Params.resTranslate("Available sounds differ between SimBaby and ValdaVo. Not all sounds could be converted.");
			res += "\r\n";
			res += Params.resTranslate("Head Tilt / Chin Lift Event is not available in ValdaVo.");
			res += "\r\n";
			res += Params.resTranslate("Precordial Thump Event is not available in ValdaVo.");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Drug Handler '{0}' could not be converted to ValdaVo version. Open it with the Drug Handler Editor, convert it manually and then return to this scenario and save it."),
							"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Drug Handler '{0}' could not be converted to SimBaby version. Open it with the Drug Handler Editor, convert it manually and then return to this scenario and save it."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Drug Handler '{0}' used by this frame was successfully converted to ValdaVo (.dhn) version."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Drug Handler '{0}' used by this frame was successfully converted to SimBaby (.dhb) version."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Airway Handler '{0}' could not be converted to ValdaVo version. Open it with the Airway Handler Editor, convert it manually and then return to this scenario and save it."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Airway Handler '{0}' could not be converted to SimBaby version. Open it with the Airway Handler Editor, convert it manually and then return to this scenario and save it."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Airway Handler '{0}' used by this frame was successfully converted to ValdaVo (.ahn) version."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The Airway Handler '{0}' used by this frame was successfully converted to SimBaby (.ahb) version."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The VocalSound Handler '{0}' could not be converted to ValdaVo version. Open it with the VocalSound Handler Editor, convert it manually and then return to this scenario and save it."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The VocalSound Handler '{0}' could not be converted to SimBaby version. Open it with the VocalSound Handler Editor, convert it manually and then return to this scenario and save it."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The VocalSound Handler '{0}' used by this frame was successfully converted to ValdaVo (.vhn) version."),
				"handlerName");
			res += "\r\n";
			res += string.Format(Params.resTranslate("The VocalSound Handler '{0}' used by this frame was successfully converted to SimBaby (.vhb) version."),
				"handlerName");
			res += "\r\n";

			Console.WriteLine(res);
			Console.WriteLine("Success");
		}
		
		/// <summary>
		/// Implemented by subclasses to rewrite one loaded frame in place using table and
		/// removeTable.
		/// </summary>
		public abstract void convert(FrameIconComponent fic);
		

		public virtual void SetProgress(int percent){ 
			Console.WriteLine("progress set to " + percent);
			prog.Progress = percent; 
		}	
		public virtual void SetProgressText(string text){
			prog.Text = text;
		}
		public virtual void displayProgress(){  }
		/// <summary>
		/// The progress window is hidden first. The log is shown only if it holds at least one
		/// notification, and passing false turns off its frame name display.
		/// </summary>
		public virtual void DisplayLog(bool showFrameNames){
			prog.Hide();
			if(!showFrameNames) logWindow.DisplayFrameNames = false;
			if(logWindow.Count != 0)
				logWindow.Show();
		}
		/// <summary>
		/// Strips a leading comment marker: when the first character after spaces and tabs is '#',
		/// everything up to and including that '#' is dropped, so '  #SetECG' becomes 'SetECG'.
		/// Other lines, including those with a '#' later in the text, are returned unchanged.
		/// </summary>
		internal static string removeCommentChar(string _line){
			if(_line.TrimStart(' ','\t').StartsWith("#"))
				_line = _line.Substring(_line.IndexOf("#")+1);

			return _line;
		}

	}
}
