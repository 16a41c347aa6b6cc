using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using MaxMinControl;
using GraphicControls;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace ValdaVo
{
	public partial class ScenEdit : System.Windows.Forms.Form
	{
		#region toolbox minimize/maximize toggle
		private void minimizeToolBox(bool show)
		{
			if (show)
			{
				panel5.Width = 124;//default
				panel5.Visible = true;
			}
			else
			{
				// A width of 5 rather than 0 keeps a gap so the design area border stays visible;
				// panel2 is then positioned from panel5.Right.
				panel5.Width = 5;//needed to make sure we continue to see the correct border for design area.
				panel5.Visible = false;
			}
			// panel2 is laid out after panel5 so it fills the space to the right of the toolbox, 5
			// pixels past its edge, whatever width was chosen above.
			panel2.Location = new System.Drawing.Point(panel5.Right + 5, 0);
			panel2.Size = new System.Drawing.Size(panel1.Width - panel2.Left, panel1.Height - 5);
		}
		#endregion

		#region Event/Action Buttons
		/// <summary>
		/// Only toggle buttons are accepted. File commands (save, load, new, print, undo) are not
		/// drawing modes, so selecting one falls back to the select tool; DrawState is then derived
		/// from the resulting tool, defaulting to DRAWNOTHING.
		/// </summary>
		public void selectTheObject(object tool)
		{
			if (!(tool is GraphicToggleButton)) return;
            selectedTool = tool;

			bool tf = false;
			if (selectedTool == saveTool) tf = true;
			if (selectedTool == loadTool) tf = true;
			if (selectedTool == newTool) tf = true;
			if (selectedTool == printTool) tf = true;
			if (selectedTool == undoTool) tf = true;

			// selectedTool was just set to one of the file tools, so it always differs from
			// selectTool here and the fallback always happens.
			if (tf) 
				if (selectedTool != selectTool)
				{
					selectedTool = selectTool;
				}

            DrawState = (int)State.DRAWNOTHING;
			if (selectedTool == createFrameTool) DrawState = (int)State.DRAWFRAME;
			if (selectedTool == connectTool) DrawState = (int)State.DRAWCONNECTION;
			if (selectedTool == selectTool) DrawState = (int)State.SELECT;

		}
	
		public void unselectAll()
		{
			selectTheObject(selectTool);
		}

		private void deselectToolPressedDown ()
		{
			if (toolPressedDown != null)
			{
				// The handler is detached while Active is cleared so that deactivating the button
				// does not raise tb_Toggled, then reattached for later user clicks.
				toolPressedDown.Toggled -= this.standardHandler;
				toolPressedDown.Active = false;
				toolPressedDown.Toggled += this.standardHandler;
			}
		}



		/*  loop through every event and action tool and deselect it.  */
		private void deselectAllTools()
		{
			//action tools
			pacingActionTool.Active = false;
			vocalSoundActionTool.Active = false;
			genericHandlerActionTool.Active = false;
			airwayActionTool.Active = false;
			timeoutActionTool.Active = false;
			shockActionTool.Active = false;
			ecgActionTool.Active = false;
			vitalSignsActionTool.Active = false;
			breathingActionTool.Active = false;
			bpActionTool.Active = false;
			trendActionTool.Active = false;
			trendMaxMinActionTool.Active = false;
			commentActionTool.Active = false;
			auscultationActionTool.Active = false;
			pulseStrengthActionTool.Active = false;
			fontanelleActionTool.Active = false;
			torsoMotionActionTool.Active = false;
			xrayActionTool.Active = false;
			mediaActionTool.Active = false;
			seizureActionTool.Active = false;
			cardioTocoGraphActionTool.Active = false;
			bleedingUtActionTool.Active = false;
			boggyUtActionTool.Active = false;
			urinePressActionTool.Active = false;
			createFrameTool.Active = false;
			connectTool.Active = false;
			selectTool.Active = false;

			//event tools
			precordEventTool.Active = false;
			parameterLimitsEventTool.Active = false;
			pulseEventTool.Active = false;
			defibEventTool.Active = false;
			pacingEventTool.Active = false;
			stomachDistentionEventTool.Active = false;
			abcEventTool.Active = false;
			cprEventTool.Active = false;
			miscEventTool.Active = false;
			medicationEventTool.Active = false;
			timeEventTool.Active = false;
			headTiltChinLiftTool.Active = false;
			eventCommentTool.Active = false;
		}



		#endregion
		#region connections

		public void addConnection(Connection c)
		{
			theConnections.Add(c);
		}

		/// <summary>
		/// Reads connection lines until "#EndConnections" or the end of input, adding each to
		/// theConnections as well as returning them; canvas flags are refreshed after every
		/// addition.
		/// </summary>
		private System.Collections.ArrayList loadConnections( SupportClass.Tokenizer st)
		{
			System.Collections.ArrayList conns = new System.Collections.ArrayList();
		
			while ( st.HasMoreTokens() )
			{
				string name = st.NextToken();
				if (name.Equals("#EndConnections")) 
					return conns;
			
				Connection c = new Connection(this, name);
				conns.Add(c);
				theConnections.Add(c);
				updateAllCanvasConnectionFlags();
			}
			return conns;
		}

		/// <summary>
		/// This overload fills the given list only and does not touch theConnections.
		/// </summary>
		private void loadConnections( SupportClass.Tokenizer st, System.Collections.ArrayList connections)
		{
			while ( st.HasMoreTokens() )
			{
				string name = st.NextToken();
				if (name.Equals("#EndConnections")) return;

				Connection c = new Connection(this, name);
				connections.Add(c);
				updateAllCanvasConnectionFlags();
			}
		}
		#endregion

		/// <summary>
		/// Flags are cleared on every frame first, then set only on the source canvas of each
		/// connection, so a canvas that lost its last outgoing connection ends up unflagged.
		/// </summary>
		public void updateAllCanvasConnectionFlags() 
		{
			FrameIconComponent sourceFIC;
			MyCanvas sourceCanvas;
			int wherefrom;

			//For every FIC
			foreach(FrameIconComponent fic in panel2.Controls)
			{
				fic.resetCanvasConnectionFlags();
			}

			// for every connection let the appriate canvas know
			if (theConnections != null && theConnections.Count > 0)
			{
				foreach(Connection c in theConnections)
				{
					// set the connection flags for sources
					sourceFIC = c.sourceComponent;
					wherefrom = c.StartArea;
					// StartArea selects which canvas of the source frame the connection leaves
					// from.
					sourceCanvas = sourceFIC.getCanvasFromPartNum(wherefrom);
					sourceCanvas.hasConnection = true;
				}
			}
			//make sure the events get updated.
			panel2.Invalidate(true);
		}
	

		#region connection drawing and removing
		public void drawAllConnections(Graphics g)
		{
			int size = theConnections.Count;
			
			for(int i = 0; i < size; i++)
			{
				Connection connection = (Connection)theConnections[i];
				connection.DrawTheLine(g);
			}
		}

		/// <summary>
		/// This function will return all the the connections with their sources as the specified FIC
		/// </summary>
		/// <param name="s">FrameIconComponent: the specified FIC</param>
		/// <returns>Connections with their sources as the specified FIC, or, null</returns>
		public System.Collections.ArrayList getAllSrcConnections(FrameIconComponent s){
			// get the number of connections we have in this 
			int nConnection = theConnections.Count;
			// Stays null rather than empty when no connection matches, so callers must check for
			// null.
			System.Collections.ArrayList returnConnections = null;

			// here we just loop through all the connections we have in the scenario and see if
			// we find a connection(s) that have their source as the passed FIC. At the end of
			// the loop and if we found something, we return an arraylist of those connections.
			// if we found nothing in the loop, then we just simply return null
			for(int i = 0; i < nConnection; ++i)
			{
				try
				{
					Connection c = (Connection)theConnections[i];
					// check if the source of this connection is the same as the specified FIC
					if(c.sourceComponent == s)
					{
						// see if we already have assigned the variable an object
						if(returnConnections == null)
							returnConnections = new ArrayList();

						// we found a connection that has it's source as the specified FIC. Add it to the
						// returnConnections vector 
						returnConnections.Add(c);
					}
				}
				catch(Exception ee)
				{
					ee.ToString();
					// Any failure reading an entry stops the scan, returning whatever was
					// collected so far.
					break;
				}
			}

			return returnConnections;
		}

		/// <summary>
		/// This function will return all the the connections with their destinations as the specified FIC.
		/// This means that, connections with their source as this specified FIC will not be retrieved
		/// </summary>
		/// <param name="s">FrameIconComponent: the specified FIC</param>
		/// <returns>Connections with their destinations as the specified FIC, or, null</returns>
		public System.Collections.ArrayList getAllDstConnections(FrameIconComponent s){
			// get the number of connections we have in this 
			int nConnection = theConnections.Count;
			System.Collections.ArrayList returnConnections = null;

			// here we just loop through all the connections we have in the scenario and see if
			// we find a connection(s) that have their destination as the passed FIC. At the end of
			// the loop and if we found something, we return an arraylist of those connections.
			// if we found nothing in the loop, then we just simply return null
			for(int i = 0; i < nConnection; ++i)
			{
				try
				{
					Connection c = (Connection)theConnections[i];
					// check if the destination of this connection is the same as the specified FIC
					if(c.destComponent == s)
					{
						// see if we already have assigned the variable an object
						if(returnConnections == null)
							returnConnections = new ArrayList();

						// we found a connection that has it's destination as the specified FIC. Add it to the
						// returnConnections vector 
						returnConnections.Add(c);
					}
				}
				catch(Exception ee)
				{
					ee.ToString();
					// As in getAllSrcConnections, a failure ends the scan with the partial result.
					break;
				}
			}

			return returnConnections;
		}

		/// <summary>
		/// This function removes connections that contains the specified FIC, regardless of whether this FIC is
		/// a source or a destination of a connection.
		/// </summary>
		/// <param name="s">FrameIconComponent : the specified FIC</param>
		public void removeAllConnections(FrameIconComponent s)
		{
			int numConnections = theConnections.Count;
			Graphics g = panel2.CreateGraphics();
			for (int i = 0; i < numConnections; i++)
			{
				Connection c = (Connection)theConnections[i];
				if (c.sourceComponent == s || c.destComponent == s)
				{
					removeConnection(c, g);
					// Removing shifts later entries down by one, so both the bound and the index
					// step back to re-examine the item that moved into slot i.
					--numConnections;
					--i;
				}
			}

			updateAllCanvasConnectionFlags();
		}
		public void removeSelectedConnection()
		{
			int numConnections = theConnections.Count;
			Graphics g = panel2.CreateGraphics();
			for (int i = 0; i < numConnections; i++)
			{
				Connection c = (Connection)theConnections[i];
				if (c.isSelected)
				{
					removeConnection(c, g);
					// Same index adjustment as in removeAllConnections: the list shrinks by one on
					// each removal.
					--numConnections;
					--i;
					setFileChanged();
				}
			}
			updateAllCanvasConnectionFlags();
		}


		//erases and removes a connection from the collection
		private void removeConnection(Connection _c, Graphics g)
		{
			_c.EraseLine(g);
			theConnections.Remove(_c);
			// Each removed connection is added to the undo manager's current composite so the
			// removal can be undone as part of one step.
			undoRedoManager.addConnectionToComposite(_c);
		}

		public void drawAllConnections()
		{
			Graphics g = panel2.CreateGraphics();
			foreach (Connection _c in theConnections)
			{
				_c.DrawTheLine(g);
			}

		}

		public Connection checkIfHitOnLine(int x, int y)
		{
			int numConnections = theConnections.Count;

			for (int i = 0; i < numConnections; i++)
			{
				Connection c = (Connection)theConnections[i];
				if (c.inside(x, y))
				{
					// Only the first connection containing the point is selected and returned;
					// overlapping lines further in the list are not hit.
					c.isSelected = true;
					c.sourceComponent.Invalidate(true);
					return c;
				}
			}
			return null;
		}
		#endregion

		#region load and save files

		private bool ConversionOK
		{
			get
			{
				return _conversionOK;
			}
			set
			{
				_conversionOK = value;
			}
		}

		/// <summary>
		/// CreateDiagramFromFile is a function that loads elements from a diagram file, saving it into memory.
		/// 
		/// The function will determine if the filecontains a .zip file, extract it if it does, or, atempt to 
		/// read a file that contains a diagram.
		/// 
		/// If the file is corrupted, appropriate measures are taken.
		/// </summary>
		/// <param name="filename">string : the name of the diagram file to load.</param>
		/// <param name="path">string : the path of the diagram file.</param>
		/// <returns>true : if the diagram was loaded into memory, or, false if nothing was loaded.</returns>
		public bool createDiagramFromFile(string filename, string path) 
		{
			// Reset before loading so a failed conversion from an earlier load does not linger.
			ConversionOK = true;
			setLoadedScenarioCodeGenVersionString(NoVersion);

			Params.dbPriOut("Removed current diagram from design area.", (int) DebugEventLevel.INFO);
			// The current diagram is cleared before reading, so a failed load leaves either frame
			// 0 or an empty design area, never the old diagram.
			deleteCurrentDiagram();
			//Read from file
			try 
			{
				TCLCodeLoader t = new TCLCodeLoader(this);
				string code = null;
				
				// Plain ".tcl" files are read directly; anything else is treated as a zip, which
				// may also carry a patient description and monitor layout.
				if( filename.EndsWith(".tcl") )
				{
					code = t.loadFile(filename, path);
				}
				else
				{
					code = t.loadFileFromZip(filename, path); //load this scenario's code into _code
					if (Params.loadedPatientDescrFile != "")
					{
						patientDescStruct = PatientDescription.ReadPatientFromXML(Params.GetTempURL() + Params.loadedPatientDescrFile);
					}
					if (monitorLayoutData != "")
					{
						monitorLayoutDescription = MonitorSelection.GetLayoutDescFromData(monitorLayoutData);
					}
				}

				// Exactly one converter runs, chosen by the runtime mode, to bring older scenario
				// code up to the current format before parsing.
				try
				{
					if(RuntimeModeController.IsValdaVoMode())
					{
						code = new ValdaVoVersionConverter(this).convert(code);
					}
					else if(RuntimeModeController.IsSimBabyMode())
					{
						code = new SimBabyVersionConverter(this).convert(code);
					}
					else if(RuntimeModeController.IsSimNewBMode())
					{
						code = new SimNewBVersionConverter(this).convert(code);
					}
					else if (RuntimeModeController.IsSimMomMode())
					{
						code = new SimMomVersionConverter(this).convert(code);
					}
					else if (RuntimeModeController.IsSimJuniorMode())
					{
						code = new SimJuniorVersionConverter(this).convert(code);
					}
				}
				catch(ScenarioConversionException sce)
				{
					sce.ToString();
					ConversionOK = false;
					// A conversion failure returns without loading frame 0, leaving the design
					// area empty; ConversionOK tells callers why.
					return false;
				}
				// check to see if there is somthing, else just return false
				if(code.Trim().Equals(string.Empty))
				{
					Params.dbPriOut("Saved scenario contains no info.", (int) DebugEventLevel.INFO);
					loadFrame0();
					setNindex();
					return false;
				}
				SupportClass.Tokenizer st = new SupportClass.Tokenizer(code, "\n");
            
				while (st.HasMoreTokens()) 
				{
					string m = st.NextToken();
					if (m.Equals("#FrameIconComponents")) 
					{
						loadFrameIconComponents(st);
					} 
					else if (m.Equals("#Connections")) 
					{
						loadConnections(st);
					}
					else if (m.Equals("#EndSavedDiagram")) 
					{
						setNindex();
						unselectFrameIcons();

						// successfully loaded the diagram from file so display message
						DisplayStatus(Params.resTranslate("ScenLoadedText"));

						// Assumes the version string has the form "M.m..." with single-digit major
						// and minor, e.g. "5.3" gives major 5, minor 3.
						string majorVersion = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0,1);
						string minorVersion = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2,1);
						int major = System.Convert.ToInt32(majorVersion);
						int minor = System.Convert.ToInt32(minorVersion);

						//convert any old handlers
						convertOldHandlers();

						RuntimeModeController.SetScenarioVersion(major, minor);


						// Success is reported only once "#EndSavedDiagram" is reached; if the text
						// ends without it, the method falls through and still returns true.
						return true;
					}
				}
			}
			catch (Exception ee) 
			{
				// Any parse or read error discards the partial diagram and loads frame 0 so the
				// editor is never left without a start frame.
				Console.WriteLine("Code loader error: " + ee);
				Params.log(System.DateTime.Now.ToString() + " (ScenEdit.cs) CreateDiagramFromFile(): " + ee.ToString());

				DisplayStatus(Params.resTranslate("UnableLoadFileText"));
				sendTheBeep();
				deleteCurrentDiagram();
				//open up a new diagram
				loadFrame0();
				return false;
			}
			setNindex();

			return true;
		}


		/// <summary>
		/// CreateStringFromDiagram is a function that creates a string form the in memory representation of the diagram.
		/// 
		/// The string is final until the parent function calls compressAndExtractDirectory that compresses the string 
		/// using zip and adds additional files to the compression, if needed.
		/// 
		/// Any QuickAction files or script handlers that have been created or developed for this scenario should be 
		/// saved at this time. 
		/// </summary>
		/// <returns>string : a diagram, ready to be compressed and saved</returns>

		public string createStringFromDiagram() 
		{
			updateUserEvents();

			// Update the ExternalFileManager so its file lists are current.
			ExternalFileManager.get().updateFileLists();

			// The section markers written here are the same ones createDiagramFromFile and
			// loadFrame0 look for, so they must match exactly.
			string s = "#BeginSavedDiagram" + "\n";
			s += "#FrameIconComponents" + "\n";
		
			//make this guy not bounce around all over the place by giving him a standard
			//index

			int numberOfControls = panel2.Controls.Count;// number of controls

			int[] array = new int[numberOfControls];
			int currentFrameNumber = 0;
			BaseFrameIconComponent fcc = null;

			//make a list of all of the frame numbers and then sort it
			for (int q = 0; q < numberOfControls; q++)
			{
				// The cast assumes panel2 holds only frame icon components; any other control in
				// it would throw here.
				fcc = (BaseFrameIconComponent)panel2.Controls[q];
				currentFrameNumber = fcc.getFrameNumber();
				array[q] = currentFrameNumber;
			}
			// Frames are written in ascending frame-number order so the saved text does not depend
			// on the z-order of controls.
			sortTheArray(array);

			//save off all the controls in order
			StringDictionary dict = new StringDictionary();
			bool[] used = new bool[numberOfControls];
			for (int q = 0; q < numberOfControls; q++)
			{
				//find the smallest desired 
				for (int el = 0; el < numberOfControls; el++)
				{
					fcc = (BaseFrameIconComponent)panel2.Controls[el];
					currentFrameNumber = fcc.getFrameNumber();
					if (!used[el] && currentFrameNumber == array[q])
					{
						// Marking the matched control as used keeps the outer loop from matching the
						// same frame again when two frames share a frame number.
						used[el] = true;
						break;
					}
				}

				//backup all other frame icon names
				string s1 = Params.resNoTranslate("INTERNALNAME_FRAME") + q;
				// StringDictionary.Add throws on a duplicate key, so each save name must be
				// unique; q makes it so, e.g. frame names end in 0, 1, 2 for three frames.
				dict.Add(s1, fcc.nativeID);
			
				fcc.nativeID = s1;
				setNindex();
				s = s + fcc.ToString();
			}

			s = s + "#EndFrameIconComponents" + "\n";
			// The temporary INTERNALNAME_FRAME names written into each frame's text must be in
			// place before the connections are serialized, because connection text is produced
			// after the frames are renamed; the original names are restored from dict only
			// afterwards.
			s = s + "#Connections" + "\n";
			numberOfControls = theConnections.Count;
			foreach (Connection c in theConnections)
				s = s + c.ToString();
			s = s + "#EndConnections" + "\n";
			s = s + "#EndSavedDiagram" + "\n";

			//restore all FrameIcon names to avoid user confusion
			foreach(BaseFrameIconComponent fic in panel2.Controls)
			{
				// Each frame's nativeID is now its temporary save name, which is the key under
				// which its original name was stored, so this lookup restores the name the user
				// sees.
				fic.nativeID = dict[fic.nativeID];
			}
			return s;
		}

		private void loadFrameIconComponents(SupportClass.Tokenizer st)
		{
			while(st.HasMoreTokens())
			{
				string name = st.NextToken();
				if (name.Equals("#EndFrameIconComponents")) return;

				loadFrameIconComponent(name, st);
			}
		}

		private FrameIconComponent loadFrameIconComponent(string t, SupportClass.Tokenizer st)
		{
			//do the same as we're doing in the constructor
			SupportClass.Tokenizer _st = new SupportClass.Tokenizer(t, "\t\n\r");
			// The first field of the header line is skipped; name and x, y follow, tab separated.
			_st.NextToken();
			
			string name = _st.NextToken();
			int x = System.Int32.Parse(_st.NextToken());
			int y = System.Int32.Parse(_st.NextToken());


			// The constructor reads the rest of this frame's lines from the shared tokenizer, so
			// st is positioned after the frame when it returns.
			FrameIconComponent theComponent = new FrameIconComponent(name, this, panel2, st);//load frame icon	
			panel2.Controls.Add(theComponent);

			// Saved coordinates are converted through getRelPosition before placement.
			theComponent.Location = getRelPosition(new Point(x,y));

			theComponent.EventsClicked += new EventsClickedHandler(OnEventsClicked);
			theComponent.ActionsClicked += new ActionsClickedHandler(OnActionsClicked);
			theComponent.MouseEnter += new System.EventHandler(this.Form1_MouseEnter);


			return theComponent;
		}

		/// <summary>
		/// A frame under the mouse shows the cursor of the current tool, as the canvas does.
		/// </summary>
		private void Form1_MouseEnter(object sender, EventArgs e)
		{
			((Control)sender).Cursor = panel2.Cursor;
		}

		public FrameIconComponent createFrame(string _name, int _x, int _y)
		{
			FrameIconComponent theComponent = new FrameIconComponent(_name, this, panel2);//load frame icon
			theComponent.Location = new Point(_x,_y);
			Params.dbPriOut("New frame added. Location: (" + _x + " ," + _y + ").", (int) DebugEventLevel.COMPLEXINFO);
			panel2.Controls.Add(theComponent);

			theComponent.EventsClicked += new EventsClickedHandler(OnEventsClicked);
			theComponent.ActionsClicked += new ActionsClickedHandler(OnActionsClicked);
			theComponent.MouseEnter += new System.EventHandler(this.Form1_MouseEnter);
			// A newly created frame is brought to the front so it is drawn above existing frames.
			theComponent.BringToFront();

			return theComponent;
		}

		private string createStringFromConnections() 
		{
			int count = theConnections.Count;
			string s = "";
			for (int i =0; i < count; i++) 
			{
				Connection c = (Connection)theConnections[i];
				s = s + c.ToString();
			}

			return s;

		}

		private string createStringFromFrameIconComponent (FrameIconComponent frameComponent)
		{
			return (frameComponent.ToString());
		}

		public FrameIconComponent stringToFrameIconComponent (string name)
		{
			int components = panel2.Controls.Count;
			for (int i = 0; i < components; i++) 
			{
				FrameIconComponent frameComponent = (FrameIconComponent) panel2.Controls[i];
				if (frameComponent.nativeID.Equals(name)) return frameComponent;
			}

			return null;			//didn't find it...
		}
		#endregion

		#region File operations
		/// <summary>
		/// This function loads the standard frame into the design view.
		/// </summary>
		public void loadFrame0()
		{
			try
			{
				setLoadedScenarioCodeGenVersionString(NoVersion);
				TCLCodeLoader loader = new TCLCodeLoader(this);
				// The default frame is read from the template folder under the code base.
				string exe = Params.CodeBase + @"template/";

				string code  = loader.loadFileFromZip(Params.DEFAULTFRAME_FILENAME, exe);
				//if we can read in the file then do it
				if (code.Length != 0)
				{
					SupportClass.Tokenizer st = new SupportClass.Tokenizer(code, "\n");				
					while (st.HasMoreTokens())
					{
						string m = st.NextToken();
						// The code generator header records the template's version for later
						// converters.
						if (m.StartsWith("# Code generator:"))
						{
							setLoadedScenarioCodeGenVersionString(m);
						}
						else if (m.Equals("#FrameIconComponents"))
						{
								loadFrameIconComponents(st);
						} 
						else if (m.Equals("#Connections")) 
						{
							loadConnections(st);
						}
						else if (m.Equals("#EndSavedDiagram")) 
						{
							setNindex();

							foreach(BaseFrameIconComponent fc in panel2.Controls)
							{
								// The start frame is given its translated title and cannot be
								// renamed.
								if (fc.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
								{
									fc.SetDisplayTitle(Params.resTranslate("Initial State"));
									fc.AllowRenameFrame = false;
								}
							}

							return;
						}
					}
				}
				else
				{
					//load a blank frame
					Console.WriteLine("Code loader error: unable to load " + Params.DEFAULTFRAME_FILENAME + " from " + exe);
					sendTheBeep();
					// If the template cannot be read, a blank start frame is built in code
					// instead.
					loadEmptyFrame0();
				}
			}
			catch (Exception ee) 
			{
				Console.WriteLine("Code loader error: " + ee);
				sendTheBeep();
				deleteCurrentDiagram();
				//open up a new diagram
				loadEmptyFrame0();			//load a blank frame 0 instead
			}
			setNindex();
		}

		public void loadEmptyFrame0()
		{
			FrameIconComponent theComponent = new FrameIconComponent(Params.resNoTranslate("INTERNALNAME_STARTFRAME"), this, panel2);//load frame icon
			theComponent.SetDisplayTitle(Params.resTranslate("Initial State"));
			theComponent.initial = true;
			panel2.Controls.Add(theComponent);

			theComponent.EventsClicked += new EventsClickedHandler(OnEventsClicked);
			theComponent.ActionsClicked += new ActionsClickedHandler(OnActionsClicked);
			theComponent.MouseEnter += new EventHandler(this.Form1_MouseEnter);

			theComponent.SetDisplayTitle(Params.resTranslate("Initial State"));
			theComponent.AllowRenameFrame = false;
		}

		/// <summary>
		/// This method returns the full codegen version string. This is useful for scenario converters.
		/// </summary>
		/// <returns>string - returns the full codegen version string</returns>
		public string getLoadedScenarioCodeGenVersionString() 
		{ 
			return loadedScenarioCodeGenVersion; 
		}

		/// <summary>
		/// This method returns the first three characters of the loaded codegen version string.
		/// </summary>
		/// <returns>string - returns the loaded codegen version number</returns>
		public string getLoadedScenarioCodeGenVersionNumber() 
		{           	
			// Assumes the version string has at least three characters, e.g. "5.3"; NoVersion or a
			// shorter string would throw.
			return loadedScenarioCodeGenVersion.Substring(0, 3);
		}

		#endregion

		#region Frame Icon methods

		public void unselectFrameIcons() 
		{
			lastKeyDown = " ";
			int m = panel2.Controls.Count;
			foreach(BaseFrameIconComponent fc in panel2.Controls)
			{
				fc.unselect();
			}
			foreach (Connection c in theConnections)
			{
				c.isSelected = false;
			}
			drawAllConnections(panel2.CreateGraphics());
			drawAllBorders();
		}

		protected void bigPanel_eraseSelectionRectangle()
		{
			Graphics g = panel2.CreateGraphics();
			Pen p = new Pen(panel2.BackColor);
			g.DrawRectangle(p, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, selectionRectangle.Height);	
			g.Dispose();
			p.Dispose();

			drawAllConnections();
		}

		private void drawAllBorders() 
		{
			foreach(BaseFrameIconComponent fc in panel2.Controls)
			{
				fc.Invalidate(false);
			}
		}

		public void moveSelectedComponents(Point offset)
		{
			bool somethingHappend = false;
			int numControls = panel2.Controls.Count;
			Graphics g = panel2.CreateGraphics();

			//begin composite
			undoRedoManager.startComposite();
			// All moves are collected into one undo composite, so a multi-frame move undoes as one
			// step.
			for (int i = 0; i < numControls; i++)
			{
				BaseFrameIconComponent iconComp = (BaseFrameIconComponent)panel2.Controls[i];
				Rectangle rect = new Rectangle(iconComp.Bounds.X, iconComp.Bounds.Y, iconComp.Width, iconComp.Height);
				if (iconComp.isSelected)
				{
					iconComp.eraseSelectionRectangle(g);
					Point p1, p2, p;
					p1 = iconComp.Location;
					iconComp.translate(offset);
					p2 = iconComp.Location;
					// The recorded delta is measured from the actual location change, which can
					// differ from offset if translate limits the move.
					p = new Point(p2.X - p1.X, p2.Y - p1.Y);
					undoRedoManager.addChangeFrameLocationToComposite(iconComp.nativeID, p);		//undo/redo
					somethingHappend = true;
				}
			}
			
			if (somethingHappend)
			{
				panel2.Invalidate();
				panel2.Update();
				Graphics offsetG = panel2.CreateGraphics();
				drawAllConnections(offsetG);
				offsetG.Dispose();

				undoRedoManager.finishComposite();
				setFileChanged();
			}
			else
			{
				// Nothing selected moved, so the empty composite is discarded rather than
				// recorded.
				undoRedoManager.resetComposite();
			}
		}

		public void moveSelectedComponentSkeletons(Point offset)
		{
			int numControls = panel2.Controls.Count;
			Graphics g = panel2.CreateGraphics();

			for (int i = 0; i < numControls; i++)
			{
				BaseFrameIconComponent iconComp = (BaseFrameIconComponent)panel2.Controls[i];
				Rectangle rect = iconComp.Bounds;
				if (iconComp.isSelected)
				{
					iconComp.moveSkeleton(g, offset);
				}
			}
			drawAllConnections(g);
		}
		#endregion

		#region Event/Action Dialogs
		/// <summary>
		/// This function takes a string representation of a scenario element, and tries
		/// to construct a scenario element out of it
		/// Return NULL if no suitable ScenarioElement is found.
		/// </summary>
		/// <param name="className"></param>
		/// <returns></returns>
		public static ScenarioElement getScenarioElement(string className)
		{
			return getScenarioElement(className,false); 
		}

		public static ScenarioElement getScenarioElement(string theClass, bool showDialog)
		{
			ScenarioElement se = null;
            
			// Any dotted package prefix is stripped, so "a.b.SetECG" matches "SetECG".
			int classIndex = theClass.LastIndexOf(".");

			if (classIndex != -1)
			{
				//strip off the leading package descriptor
				theClass = theClass.Substring(classIndex + 1);
			}

			// Several legacy names map to newer classes, e.g. "CommentAction" to
			// DebriefCommentAction and "XRayAction" to MediaAction; an unknown name returns null.
			if (theClass.Equals("SetPaceCaptureLevel")) se = new SetPaceCaptureLevel();
			else if (theClass.Equals("SoundAction")) se = new SoundAction();
            else if (theClass.Equals("AirwayAction")) se = new AirwayAction();
            else if (theClass.Equals("TimeoutAction")) se = new TimeoutAction();
            else if (theClass.Equals("SetECG")) se = new SetECG(Params.ECGLoader);
			else if (theClass.Equals("DefibEnabled")) se = new DefibEnabled();
			else if (theClass.Equals("VitalSignsAction")) se = new VitalSignsAction();
            else if (theClass.Equals("BreathingAction")) se = new BreathingAction();
            else if (theClass.Equals("VocalSoundsAction")) se = new VocalSoundsAction();
            else if (theClass.Equals("BPAction")) se = new BPAction();
            else if (theClass.Equals("TrendAction")) se = new TrendAction();
            else if (theClass.Equals("TrendMaxMinAction")) se = new TrendMaxMinAction();
            else if (theClass.Equals("CommentAction")) se = new DebriefCommentAction();
            else if (theClass.Equals("DebriefCommentAction")) se = new DebriefCommentAction();
            else if (theClass.Equals("FontanelleAction")) se = new FontanelleAction();
            else if (theClass.Equals("TorsoMotionAction")) se = new TorsoMotionAction();
            else if (theClass.Equals("MuscleToneAction")) se = new TorsoMotionAction();
            else if (theClass.Equals("XRayAction")) se = new MediaAction();
            else if (theClass.Equals("MediaAction")) se = new MediaAction();
            else if (theClass.Equals("PulseStrengthAction")) se = new PulseStrengthAction();
            else if (theClass.Equals("GenericHandlerAction")) se = new GenericHandlerAction();
            else if (theClass.Equals("DrugHandlerAction")) se = new DrugHandlerAction();            
            else if (theClass.Equals("AirwayHandlerAction")) se = new AirwayHandlerAction();            
            else if (theClass.Equals("VocalSoundHandlerAction")) se = new VocalSoundHandlerAction();

			else if (theClass.Equals(ValdaVo.Resources.BoggyUterusStrings.ident)) se = new BoggyUterusAction();
			else if (theClass.Equals(ValdaVo.Resources.UrinePressureStrings.ident)) se = new UrinePressureAction();			
			else if (theClass.Equals(ValdaVo.Resources.SeizureStrings.ident)) se = new SeizureGenericAction();			
			else if (theClass.Equals(ValdaVo.Resources.UterusBleedStrings.ident)) se = new UterusBleedAction();			
			else if (theClass.Equals("CardioTocoGraphAction")) se = new CardioTocoGraphAction();
			
			else if (theClass.Equals("ParameterLimitsEvent")) se = new ParameterLimitsEvent();
            else if (theClass.Equals("PrecordialThumpEvent")) se = new PrecordialThumpEvent();
            else if (theClass.Equals("PulseCheckEvent")) se = new PulseCheckEvent();
            else if (theClass.Equals("DefibEvent")) se = new DefibEvent();
            else if (theClass.Equals("PacingEvent")) se = new PacingEvent();
            else if (theClass.Equals("StomachDistentionEvent")) se = new StomachDistentionEvent();

			//new for sim-newb
			else if (theClass.Equals("ABCActionEvent")) se = new ABCActionEvent();
            else if (theClass.Equals("CPREvent")) se = new CPREvent();
			else if (theClass.Equals("MiscActionEvent")) se = new MiscActionEvent();
			else if (theClass.Equals("MedicationEvent")) se = new MedicationEvent();
			else if (theClass.Equals("TimeEvent")) se = new TimeEvent();

			//simmom-specific
			else if (theClass.Equals("HeadTilt_ChinLift_Event")) se = new HeadTilt_ChinLift_Event();
			else if (theClass.Equals("HeadTilt_ChinLift_Event_Seperate")) se = new HeadTilt_ChinLift_Event_Seperate();
			return se;
		}
		
		/****************************************************************/
		public void onScenarioElementOk(ScenarioElement se)
		{

			if (selectedFrameIcon.IsAnythingSelected())
			{
                // The last ECG attributes are remembered so later ECG dialogs can start from them.
                if (se.Name.Equals("SetECG"))
                    Params.LAST_ECG_ATTRIBUTES = se.getAttributes();
				// Only a real change to the dialog attributes marks the file as changed; the
				// element is stored either way.
				if (somethingChanged(se))
				{
					selectedFrameIcon.SelectedItem.onRequestFinished(se, savedComponent, true);
					setFileChanged();
					selectedFrameIcon.UnSelectCurrentFrame();
				}
				else //do not tag frame as having unsaved changes
				{
					selectedFrameIcon.SelectedItem.onRequestFinished(se, savedComponent, false);
					selectedFrameIcon.UnSelectCurrentFrame();
				}

				if (se.Name.Equals("MediaAction") || se.Name.Equals("XRayAction"))
					ExternalFileManager.get().updateFileLists();


				// save the Medication list if the event was one of the events that uses the Medication list.
				if (se.Name.Equals("ABCActionEvent") || se.Name.Equals("MiscActionEvent") || se.Name.Equals("MedicationEvent"))
				{
					MedicationDialog md = new MedicationDialog(this);
					md.saveAndClose();
				}

				// check to see if we have a generic action. If we do, then check for non-ascii code
				if(se is GenericHandlerAction)
					extraUtil.isAscii(se.getAttributes(), this, true);
			}
		}

		private bool somethingChanged(ScenarioElement _se)
		{
			// No recorded dialog state counts as changed, so a new element is always saved as a
			// change.
			if (Params.LAST_DIALOG_SHOWN_ATTRIBUTES == null) return true;
			if (Params.LAST_DIALOG_SHOWN_ATTRIBUTES.Equals(_se.getAttributes())) return false; 
			else return true;
		}

		/// <summary>
		/// This method is called when the doubleclick event is activated in the frame icon component. 
		/// This means that their is a request to open one of the action dialogs with data that have been
		/// previously configured.
		/// </summary>
		public void OnActionsDblClicked(string className, string attr, BaseFrameIconComponent fic)
		{
			//need to do this so that we know which canvas to save to.  
			//used to get this for us, but we need to be able to do this without opening
			//it up
			selectedFrameIcon.SelectFrame(fic);
			// The pending component is captured before the dialog opens so the result is written
			// to the element that was double-clicked.
			savedComponent = fic.pendingModComponent;

			ScenarioElement se = ScenEdit.getScenarioElement(className);
			if (se != null)
			{
				se.UnPackAttributes(attr);
				se.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				Params.saveStateForUndo(se);
				se.setAttributes();
				se.showThis(this);
				OnScenarioElementClosed(se);
                this.panel2.Invalidate(true);
			}
		}

		/// <summary>
		/// This method is called when a user clicks on an action icon and the program is in
		/// the DRAWNOTHING state. This means that the request to open a dialog is being made by the
		/// program.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnActionsClicked(object sender, System.EventArgs e) 
		{
			//have to  be in the draw nothing state to do this, otherwise finish y'er drawing
			if (DrawState == (int) State.DRAWNOTHING) 
			{
				BaseFrameIconComponent theFrame = (BaseFrameIconComponent)sender;								//since we will be taking a pending mod component
				savedComponent = theFrame.pendingModComponent;													//declare us as modifying this guy as soon as the request is made
				ScenarioElement se = null;
				if (selectedTool == pacingActionTool)						se = new SetPaceCaptureLevel();
                else if (selectedTool == auscultationActionTool)			se = new SoundAction();
                else if (selectedTool == airwayActionTool)					se = new AirwayAction();
                else if (selectedTool == timeoutActionTool)					se = new TimeoutAction();
                else if (selectedTool == ecgActionTool)						se = new SetECG(Params.ECGLoader);
				else if (selectedTool == shockActionTool)					se = new DefibEnabled();
				else if (selectedTool == vitalSignsActionTool)				se = new VitalSignsAction();	
                else if (selectedTool == breathingActionTool)				se = new BreathingAction();
                else if (selectedTool == vocalSoundActionTool)				se = new VocalSoundsAction();
                else if (selectedTool == genericHandlerActionTool)			se = new GenericHandlerAction();
                else if (selectedTool == bpActionTool)						se = new BPAction();
                else if (selectedTool == trendActionTool)					se = new TrendAction();
                else if (selectedTool == trendMaxMinActionTool)				se = new TrendMaxMinAction();
                else if (selectedTool == commentActionTool)					se = new DebriefCommentAction();
                else if (selectedTool == fontanelleActionTool)				se = new FontanelleAction();
				else if (selectedTool == seizureActionTool)					se = new SeizureGenericAction();
				else if (selectedTool == bleedingUtActionTool)				se = new UterusBleedAction();
				else if (selectedTool == boggyUtActionTool)					se = new BoggyUterusAction();
				else if (selectedTool == urinePressActionTool)				se = new UrinePressureAction();
				else if (selectedTool == torsoMotionActionTool)				se = new TorsoMotionAction();	
				else if (selectedTool == xrayActionTool)					se = new XRayAction();
				else if (selectedTool == mediaActionTool)					se = new MediaAction(this);
                else if (selectedTool == pulseStrengthActionTool)			se = new PulseStrengthAction();	
				else if (selectedTool == cardioTocoGraphActionTool)			se = new CardioTocoGraphAction();	
				
				if (se != null) 
				{
					selectedFrameIcon.SelectFrame(theFrame);
					string attrs = theFrame.getActionAttributes(se.Name);
				    // The tool is cleared once its dialog opens, so the next click does not reopen
				    // it.
				    selectedTool = null;
					se.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
					se.UnPackAttributes(attrs);
					Params.saveStateForUndo(se);
					// An element with no stored attributes clears the last shown state so it is
					// always treated as changed when confirmed.
					if (attrs == "") Params.LAST_DIALOG_SHOWN_ATTRIBUTES = null;
					se.setAttributes();
					se.showThis(this);
					OnScenarioElementClosed(se);

				} 
				else //really you shouldn't even get here since this button should be a toggle button
				{
					sendTheBeep();
				}
			}
		}
		#endregion

		#region Event Dialogs
		public void OnEventsDblClicked(object sender, FrameIconComponent fic) 
		{
			MyCanvas child = (MyCanvas) sender;

			//need to do this so that we know which canvas to save to.  
			//used to get this for us, but we need to be able to do this without opening
			//it up
			selectedFrameIcon.SelectFrame(fic);
			savedComponent = child;

			ScenarioElement se = getScenarioElement(child.OutputType);

			if (se != null)
			{
				se.UnPackAttributes(child.OutputAttr);
				Params.saveStateForUndo(child);
				se.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				se.setAttributes();
				se.showThis(this);
				if (se.DialogResult == DialogResult.OK && !eventIsUnique(se, fic, child))
				{					
					// A duplicate event is answered with Retry instead of OK so the closing
					// handler reopens the dialog.
					se.DialogResult = DialogResult.Retry;	//force us to restart
				}
				OnScenarioElementClosed(se);				
			}

		}
		/// <summary>
		/// This function is called when an event is clicked. It shows the event dialog for user to fill in
		/// the wished data.
		/// </summary>
		/// <param name="sender">Object : the frame icon component the user clicked on</param>
		/// <param name="e"></param>
		/// <param name="className"></param>
		protected void OnEventsClicked(object sender, System.EventArgs e, string className) 
		{
			FrameIconComponent theFrame = (FrameIconComponent)sender;

			savedComponent = theFrame.pendingModComponent;
			// savedComponent is set even when not in DRAWNOTHING, unlike OnActionsClicked.
			if (DrawState == (int) State.DRAWNOTHING) 
			{
				ScenarioElement se = null;
				if (selectedTool == precordEventTool) se = new PrecordialThumpEvent();
				else if (selectedTool == parameterLimitsEventTool) se = new ParameterLimitsEvent();
				else if (selectedTool == pulseEventTool) se = new PulseCheckEvent();
				else if (selectedTool == cprEventTool) se = new CPREvent();			
				else if (selectedTool == defibEventTool) se = new DefibEvent();
				else if (selectedTool == pacingEventTool) se = new PacingEvent();
				else if (selectedTool == stomachDistentionEventTool) se = new StomachDistentionEvent(); //legacy
				else if (selectedTool == abcEventTool) se = new ABCActionEvent();
				else if (selectedTool == miscEventTool) se = new MiscActionEvent();
				else if (selectedTool == medicationEventTool) se = new MedicationEvent();
				else if (selectedTool == timeEventTool) se = new TimeEvent();
				else if (selectedTool == headTiltChinLiftTool)
				{
					// simmom-specific
					if (RuntimeModeController.IsSimMomMode())
					{
						se = new HeadTilt_ChinLift_Event_Seperate();
					} 
					else
					{
						se = new HeadTilt_ChinLift_Event();
					}
				}
				else if (selectedTool == eventCommentTool)
				{
					// Comments bypass the dialog path and are added straight to the selected
					// canvas.
					OnCommentAdd((MyCanvas)theFrame.selectedItem, theFrame); 
					return;
				}

				// Now check to see that the scenario element is valid
				if (se != null) 
				{
					selectedFrameIcon.SelectFrame(theFrame);
					string attrs = theFrame.GetAttributesOfSelectedEvent(se.Name);
					selectedTool = null;
					se.UnPackAttributes(attrs);
					Params.saveStateForUndo((MyCanvas)selectedFrameIcon.SelectedItem.selectedItem);
					se.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
					se.setAttributes();
					se.showThis(this);
					if (se.DialogResult == DialogResult.OK) 
					{
						if (! eventIsUnique(se, theFrame, (MyCanvas)theFrame.selectedItem))
						{
							se.DialogResult = DialogResult.Retry;	//force us to restart
							OnScenarioElementClosed(se);
							return;
						} 
					}
					OnScenarioElementClosed(se);
				} 
				else 
				{
					sendTheBeep();
				}
			}
		}
		#endregion
	}
}
