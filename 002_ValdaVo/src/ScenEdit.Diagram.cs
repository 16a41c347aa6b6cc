/*
 * Keeps the scenario diagram in the editor: a set of frame icon controls on panel2, a list of
 * connections in theConnections, and the toolbox state that decides what a click on a frame does.
 * Loading reads a tokenized text format whose "#FrameIconComponents", "#Connections" and
 * "#EndSavedDiagram" markers send lines to the frame and connection readers, and
 * createStringFromDiagram writes the same format back. Clicking a frame with an action or event
 * tool, or double-clicking an existing item, builds a ScenarioElement dialog, fills it from stored
 * attributes, shows it, and hands the result back to the frame. Connections are only held in
 * theConnections, so the canvas connection flags must be recomputed with
 * updateAllCanvasConnectionFlags after the list changes. The select and create-frame tools are
 * tracked through selectedTool and DrawState, which the click handlers check before doing
 * anything.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls;
using ValdaVo.Resources;

namespace ValdaVo;

public partial class ScenEdit
    : System.Windows.Forms.Form
{
    /// <summary>
    /// Lays out the diagram area to the right of the toolbox with a 5-pixel gap, filling the rest
    /// of panel1. For example, with panel5 at x=0 and panel1 800 wide, showing gives panel2 x=129
    /// and width 671, while hiding gives x=10 and width 790.
    /// </summary>
    private void minimizeToolBox(Boolean show)
    {
	if ( show )
	{
	    panel5.Width = 124;
	    panel5.Visible = true;
	    panel2.Location = new Point(
		    panel5.Right + 5, 0);
	    panel2.Size = new Size(
		    panel1.Width - panel2.Left, panel1.Height - 5);
	}
	else
	{
	    panel5.Width = 5;
	    panel5.Visible = false;
	    panel2.Location = new Point(
		    panel5.Right+5,0);
	    panel2.Size = new Size(panel1.Width-panel2.Left,panel1.Height - 5);
	}
    }


    /// <summary>
    /// Only GraphicToggleButton tools are accepted, and anything else is ignored. The chosen tool
    /// sets DrawState to 2 for create-frame, 1 for select and 4 for every other tool, and 4 is the
    /// state OnActionsClicked and OnEventsClicked require.
    /// </summary>
    public void selectTheObject(object tool)
    {
	if ( !( tool is GraphicToggleButton ) )
	    return;


	selectedTool = tool;

	// select the standard file tools when any of them selected
	Boolean isSelectTool = false;
	if ( selectedTool == saveTool )
	    isSelectTool = true;
	if ( selectedTool == loadTool )
	    isSelectTool = true;

	if ( selectedTool == newTool )
	    isSelectTool = true;

	if ( selectedTool == printTool )
	    isSelectTool = true;

	if ( selectedTool == undoTool )
	    isSelectTool = true;


	// The file tools (save, load, new, print, undo) are never kept as the selection, so the editor
	// falls back to the select tool after them.
	if ( isSelectTool && selectedTool != selectTool )
	    selectedTool = selectTool;


	// Perform app-specific Ops.
	//
	DrawState = 4;

	if ( selectedTool == createFrameTool )
	{
	    DrawState = 2;
	}

	if ( selectedTool == selectTool )
	{
	    DrawState = 1;
	}
    }


    public void unselectAll()
    {
	selectTheObject(selectTool);
    }

    /// <summary>
    /// The Toggled handler is taken off while Active is cleared so that un-pressing the button does
    /// not run standardHandler again, then it is put back.
    /// </summary>
    private void deselectToolPressedDown()
    {
	if ( toolPressedDown != null )
	{
	    toolPressedDown.Toggled -= standardHandler;
	    toolPressedDown.Active = false;
	    toolPressedDown.Toggled += standardHandler;
	}
    }


    /// <summary>
    /// Clears every action tool, every event tool, the create-frame tool and the select tool, so no
    /// toolbox button is left pressed.
    /// </summary>
    private void deselectAllTools()
    {
	pacingActionTool.Active = false;
	vocalSoundActionTool.Active = false;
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
	boggyUtActionTool.Active = false;
	bleedingUtActionTool.Active = false;
	urinePressActionTool.Active = false;
	cardioTocoGraphActionTool.Active = false;
	createFrameTool.Active = false;
	selectTool.Active = false;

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
    }

    public void addConnection(Connection c)
    {
	theConnections.Add(c);
    }

    /// <summary>
    /// Reads connection lines until "#EndConnections" or the end of input, adds each one both to
    /// theConnections and to the returned list, and refreshes the canvas flags after each one.
    /// </summary>
    private ArrayList loadConnections(SupportClass.Tokenizer st)
    {
	ArrayList returnSet = new ArrayList();
	while ( st.HasMoreTokens() )
	{
	    String nextToken = st.NextToken();
	    if ( nextToken.Equals("#EndConnections") )
		return returnSet;
	    Connection aConnection = new Connection(this, nextToken);
	    returnSet.Add(aConnection);
	    theConnections.Add(aConnection);
	    updateAllCanvasConnectionFlags();
	}
	return returnSet;
    }

    /// <summary>
    /// Same reading loop as the other overload, but the new connections go only into the caller's
    /// list and not into theConnections.
    /// </summary>
    private void loadConnections(SupportClass.Tokenizer st,
				ArrayList connections)
    {
	while ( st.HasMoreTokens() )
	{
	    String nextToken = st.NextToken();
	    if ( nextToken.Equals("#EndConnections") )
		return;
	    Connection aConnection = new Connection(this, nextToken);
	    connections.Add(aConnection);
	    updateAllCanvasConnectionFlags();
	}
    }

    /// <summary>
    /// Recomputes from nothing which output canvases carry a connection. Every frame is reset
    /// first, then the canvas at each connection's StartArea on its source frame is flagged, so
    /// stale flags from removed connections are cleared. The foreach cast assumes panel2 holds only
    /// FrameIconComponent controls.
    /// </summary>
    public void updateAllCanvasConnectionFlags()
    {
	// First reset all the flag def'ns
	foreach(FrameIconComponent c in panel2.Controls)
	{
	    c.resetCanvasConnectionFlags();
	}

	if ( theConnections != null && theConnections.Count > 0 )
	{
	    foreach(Connection con in theConnections)
	    {
		FrameIconComponent fic = con.sourceComponent;
		int i = con.StartArea;
		MyCanvas outCanvas = fic.getCanvasFromPartNum(i);
		outCanvas.hasConnection = true;
	    }
	}
	// Passing true also repaints the child frame controls, so their flags show up.
	panel2.Invalidate(true);
    }

    public void drawAllConnections()
    {
    }

    public void drawAllConnections(Graphics g)
    {
    }

    /// <summary>
    /// Returns null, not an empty list, when the frame is the source of no connection, so callers
    /// must check for null. If reading an entry throws, the scan stops and returns whatever it has
    /// found so far.
    /// </summary>
    public ArrayList getAllSrcConnections(FrameIconComponent s)
    {
	int n = theConnections.Count;
	ArrayList outConnections = null;
	for ( int i = 0; i < n; i++ )
	{
	    try
	    {
		Connection c = (Connection)theConnections[i];
		if ( c.sourceComponent == s )
		{
		    if ( outConnections == null )
			outConnections = new ArrayList();
		    outConnections.Add(c);
		}
	    }
	    catch(Exception exc)
	    {
		exc.ToString();
		break;
	    }
	}
	return outConnections;
    }

    /// <summary>
    /// Mirrors getAllSrcConnections, but matches on the destination frame, with the same null
    /// result when nothing matches.
    /// </summary>
    public ArrayList getAllDstConnections(FrameIconComponent s)
    {
	int n = theConnections.Count;
	ArrayList outConnections = null;
	for ( int i = 0; i < n; i++ )
	{
	    try
	    {
		Connection c = (Connection)theConnections[i];
		if ( c.destComponent == s )
		{
		    if ( outConnections == null )
			outConnections = new ArrayList();
		    outConnections.Add(c);
		}
	    }
	    catch(Exception exc)
	    {
		exc.ToString();
		break;
	    }
	}
	return outConnections;
    }

    /// <summary>
    /// Removing an entry shifts later entries down by one, so both the bound and the index step
    /// back to look at the same slot again. For example, removing index 2 of 5 leaves 4 entries,
    /// and the entry that was at 3 is checked next at index 2.
    /// </summary>
    public void removeAllConnections(FrameIconComponent s)
    {
	int n = theConnections.Count;
	for ( int i = 0; i < n; i++ )
	{
	    Connection c = (Connection)theConnections[i];
	    if ( c.sourceComponent == s || c.destComponent == s )
	    {
		removeConnection(c);
		n--;
		i--;
	    }
	}
	updateAllCanvasConnectionFlags();
    }

    private void removeConnection(Connection _c)
    {
	theConnections.Remove(_c);
    }

    /// <summary>
    /// Clears the current diagram, reads the file as plain .tcl or from a zip, and passes the text
    /// through the converter for the current runtime mode before parsing. It returns false for
    /// blank content or for any exception; in both cases a default start frame is loaded instead.
    /// </summary>
    public bool createDiagramFromFile(String filename, String path)
    {
	/* we load repeatedly from file into the system (when open/new scenario files)
	 * and there are some leftover from the previous code gen version (if applicable)
	 * need to make sure it's cleared out each time.
	 */
	setLoadedScenarioCodeGenVersionString(NoVersion);

	Params.dbPriOut("Removed current diagram from design area.", 2);
	deleteCurrentDiagram();

	try
	{
	    TCLCodeLoader tclLoader = new TCLCodeLoader(this);
	    String result = null;
	    if ( filename.EndsWith(".tcl") )
		result = tclLoader.loadFile(filename, path);
	    else
		result = tclLoader.loadFileFromZip(filename, path);

	    if ( RuntimeModeController.IsValdaVoMode() )
	    {
		// run through ValdaVoVersionConverter
		result = new ValdaVoVersionConverter(this).convert(result);
	    }
	    else if ( RuntimeModeController.IsSimBabyMode() )
	    {
		// run through SimBabyVersionConverter
		result = new SimBabyVersionConverter(this).convert(result);
	    }


	    // A scenario with no content still leaves a usable diagram, because the default start
	    // frame is loaded before returning false.
	    if ( result.Trim().Equals(String.Empty) )
	    {
		Params.dbPriOut("Saved scenario contains no info.", 2);
		loadFrame0();
		setNindex();
		return false;
	    }

	    // Splits the text on newlines, and the section readers below take further lines from this
	    // same tokenizer, so each marker hands control to its reader until that section ends.
	    SupportClass.Tokenizer st = new SupportClass.Tokenizer(result, "\n");

	    while ( st.HasMoreTokens() )
	    {
		String nextToken = st.NextToken();
		if ( nextToken.Equals("#FrameIconComponents") )
		    loadFrameIconComponents(st);
		else
		if ( nextToken.Equals("#Connections") )
		    loadConnections(st);
		else
		if ( nextToken.Equals("#EndSavedDiagram") )
		{
		    // After the end marker the frames are renumbered, deselected and relabelled, and user
		    // events are refreshed before reporting success.
		    setNindex();
		    unselectFrameIcons();
		    setEventLabelsInFrames();
		    updateUserEvents();
		    DisplayStatus("Scenario loaded successfully.");

		    // code gen version string...
		    String major = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(0, 1);
		    String minor = TCLCodeGenerator.CurrentCodeGenVersion_ValdaVo.Substring(2, 1);

		    int _major = System.Convert.ToInt32(major);
		    int _minor = System.Convert.ToInt32(minor);
		    RuntimeModeController.SetScenarioVersion(_major, _minor);
		    return true;
		}
	    }
	}
	catch(Exception e)
	{
	    Console.WriteLine("Code loader error: " + e.ToString());

	    // TEMP LOGGING
	    Params.log(
		    System.DateTime.Now.ToString() + " (ScenEdit.cs) CreateDiagramFromFile(): " + e.ToString());

	    this.DisplayStatus(Params.resTranslate("UnableLoadFileText"));
	    this.sendTheBeep();
	    // Anything partly loaded before the failure is removed before the start frame is rebuilt.
	    deleteCurrentDiagram();
	    loadFrame0();
	    return false;
	}
	// Reached only when the text runs out without an "#EndSavedDiagram" marker, and this case
	// still counts as a successful load.
	setNindex();
	return true;
    }

    /// <summary>
    /// Builds the saved text: frames in ascending frame-number order under temporary sequential
    /// names, then all connections, wrapped in the section markers that createDiagramFromFile and
    /// loadFrame0 look for.
    /// </summary>
    public String createStringFromDiagram()
    {
	// before writing the string, we need to update userEvents...
	updateUserEvents();

	// My file format  (changeable of course):
	// note: the "#" sign will be a separator character which will
	// be used to parse the file as a tokenizer and will not be stored
	// internally.
	String s = "#BeginSavedDiagram\n";
	s += "#FrameIconComponents\n";
	int n = panel2.Controls.Count;
	int[] a = new int[n];
	int idx = 0;
	BaseFrameIconComponent fic = null;

	// In order to guarantee correct frame numbering for the code
	// generation save routines, the frames are saved under sequential
	// internal names.  Once we do this however, we need to restore all
	// the original frame names on our side.
	StringDictionary translator = new StringDictionary();

	// Collects every frame number, then sorts them so the frames can be written in numeric order
	// whatever their order among panel2's controls.
	for ( int i = 0; i < n; i++ )
	{
	    fic = (BaseFrameIconComponent)panel2.Controls[i];
	    idx = fic.getFrameNumber();
	    a[i] = idx;
	}

	sortTheArray(a);
	// For each sorted number the matching control is found and renamed to the internal frame
	// prefix plus its position. For example, frames numbered 7, 3 and 5 are written as prefix+0
	// (frame 3), prefix+1 (frame 5) and prefix+2 (frame 7).
	for ( int i = 0; i < n; i++ )
	{
	    int j;
	    for ( j = 0; j < n; j++ )
	    {
		fic = (BaseFrameIconComponent)panel2.Controls[j];
		idx = fic.getFrameNumber();
		if ( idx == a[i] )
		{
		    a[i] = -1;
		    break;
		}
	    }

	    String fakeFrameName = Params.resNoTranslate("INTERNALNAME_FRAME") + i;
	    // Maps the temporary name back to the real one so the loop at the end can undo the
	    // renaming.
	    translator.Add(fakeFrameName, fic.nativeID);
	    fic.nativeID = fakeFrameName;
	    fic.addTitle();
	    setNindex();

	    s += fic.ToString();
	}

	s += "#EndFrameIconComponents\n";
	s += "#Connections\n";
	n = theConnections.Count;
	// Connections are written while the frames still carry their temporary names.
	foreach(Connection conn in theConnections)
	{
	    s += conn.ToString();
	}

	s += "#EndConnections\n";
	s += "#EndSavedDiagram\n";

	// outside of the main env we need to set the nativeIDs back
	foreach(BaseFrameIconComponent fic2 in panel2.Controls)
	{
	    fic2.nativeID = translator[fic2.nativeID];
	    fic2.addTitle();
	}
	return s;
    }

    /// <summary>
    /// Creates one frame per header line until "#EndFrameIconComponents". Each frame's constructor
    /// reads its own body lines from the same tokenizer.
    /// </summary>
    private void loadFrameIconComponents(SupportClass.Tokenizer st)
    {
	while ( st.HasMoreTokens() )
	{
	    String nextToken = st.NextToken();
	    if ( nextToken.Equals("#EndFrameIconComponents") )
		return;
	    FrameIconComponent fic = loadFrameIconComponent(nextToken, st);
	}
    }

    /// <summary>
    /// The header line is split on whitespace: the first token is skipped, the second is the frame
    /// name, and the third and fourth are x and y. A non-numeric coordinate makes Int32.Parse
    /// throw, and the load caller catches that.
    /// </summary>
    private FrameIconComponent loadFrameIconComponent(String t,
						      SupportClass.Tokenizer st)
    {
	SupportClass.Tokenizer atr = new SupportClass.Tokenizer(t, " \t\n\r");
	atr.NextToken();
	String name = atr.NextToken();
	int x = Int32.Parse(atr.NextToken());
	int y = Int32.Parse(atr.NextToken());

	FrameIconComponent fic = new FrameIconComponent(name, this, panel2, st);
	panel2.Controls.Add(fic);
	// continue reading lines from st until reaching '#EndFrameIconComponent'
	fic.Location = getRelPosition(new Point(x, y));
	fic.EventsClicked += OnEventsClicked;
	fic.ActionsClicked += OnActionsClicked;
	fic.MouseEnter += new EventHandler(bigPanel_MouseEnter);

	return fic;
    }

    /// <summary>
    /// Records the current UTC time in milliseconds in the shared static timestamp, as the start of
    /// a measurement.
    /// </summary>
    public static void getStamp()
    {
	TimeSpan aTS = new TimeSpan(DateTime.UtcNow.Ticks);
	double m_time = aTS.TotalMilliseconds;
	timestamp = (long)m_time;
    }

    /// <summary>
    /// Returns the milliseconds since the last getStamp and adds them to total_time. Afterwards
    /// timestamp holds that elapsed value and no longer a start time, so getStamp must run again
    /// before the next measurement.
    /// </summary>
    public static Int64 printandreset_stamp()
    {
	TimeSpan aTS = new TimeSpan(DateTime.UtcNow.Ticks);
	double m_time = aTS.TotalMilliseconds;
	timestamp = ((Int64)m_time) - timestamp;
	total_time += timestamp;
	return timestamp;
    }

    private void beginDebugTime()
    {
	total_time = 0;
	frame_count = 0;
    }

    private void endDebugTime()
    {
	Console.WriteLine("Loaded " + frame_count + " frames with a total loading time of " + total_time + " milliseconds");
    }

    /// <summary>
    /// Each new frame is wired into the start frame: a free output of the start frame goes to input
    /// 1 of the new frame, and output 2 of the new frame goes back to the start frame. Output 1
    /// then gets a timeout event.
    /// </summary>
    public FrameIconComponent createFrame(String _name, int _x, int _y)
    {
	FrameIconComponent fic = new FrameIconComponent(_name, this, panel2);
	fic.Location = new Point(_x, _y);

	Params.dbPriOut("New frame added. Location: (" + _x + " ," + _y + ").", 3);
	// now look for a frame0 and draw some connections
	FrameIconComponent frame0Comp = getFrame0();
	MyCanvas outputOne = frame0Comp.getFreeOutput();
	Connection conn = new Connection(frame0Comp, fic, outputOne.outputField, 1, true);
	addConnection(conn);
	conn = new Connection(fic, frame0Comp, 2, 1, true);
	addConnection(conn);
	// add timeout event automatically
	fic.addTimeOutEventToOutput1();
	fic.EventsClicked += OnEventsClicked;
	fic.ActionsClicked += OnActionsClicked;
	fic.MouseEnter += new EventHandler(bigPanel_MouseEnter);

	// Brought to the front so the new frame draws above existing frames, and the diagram is marked
	// as changed.
	fic.BringToFront();
	setFileChanged();
	return fic;
    }

    private String createStringFromConnections()
    {
	int n = theConnections.Count;
	String s = "";
	for ( int i = 0; i < n; i++ )
	{
	    Connection c = (Connection)theConnections[i];
	    s += c.ToString();
	}
	return s;
    }

    private String createStringFromFrameIconComponent(FrameIconComponent frameComponent)
    {
	return frameComponent.ToString();
    }

    /// <summary>
    /// Linear search by nativeID that returns null when no frame has that name.
    /// </summary>
    public FrameIconComponent stringToFrameIconComponent(String name)
    {
	int n = panel2.Controls.Count;
	for ( int i = 0; i < n; i++ )
	{
	    FrameIconComponent fic = (FrameIconComponent)panel2.Controls[i];
	    if ( fic.nativeID.Equals(name) )
		return fic;
	}
	return null;
    }

    /// <summary>
    /// Loads the start frame from the default template archive under the code base's template
    /// folder. If the archive gives no text, or loading throws, an empty start frame is built
    /// instead.
    /// </summary>
    public void loadFrame0()
    {
	try
	{
	    setLoadedScenarioCodeGenVersionString(NoVersion);

	    TCLCodeLoader codeLoader = new TCLCodeLoader(this);
	    String filepath = Params.CodeBase + "template\\";
	    String result = codeLoader.loadFileFromZip(
		    "HandlerDefaultFrame0.sce", filepath);

	    if ( result.Length != 0 )
	    {
		SupportClass.Tokenizer st = new SupportClass.Tokenizer(result, "\n");
		while ( st.HasMoreTokens() )
		{
		    String nextToken = st.NextToken();

		    // The template's code generator comment line is kept as the loaded version string,
		    // which was reset to NoVersion above.
		    if (nextToken.StartsWith("# Code generator:"))
		    {
			// save in a member string
			setLoadedScenarioCodeGenVersionString(nextToken);
		    }
		    else if ( nextToken.Equals("#FrameIconComponents") )
			loadFrameIconComponents(st);
		    else
		    if ( nextToken.Equals("#Connections") )
			loadConnections(st);
		    else
		    if ( nextToken.Equals("#EndSavedDiagram") )
		    {
			setNindex();
			return;
		    }
		}
	    }
	    else
	    {
		Console.WriteLine("Code loader error: unable to load " +
				  Params.DEFAULTFRAME_FILENAME +
				  " from " + filepath);
		this.sendTheBeep();
		loadEmptyFrame0();
	    }
	}
	catch(Exception exc)
	{
	    Console.WriteLine("Code loader error: " + exc);
	    this.sendTheBeep();
	    deleteCurrentDiagram();
	    loadEmptyFrame0();
	}
	setNindex();
    }

    /// <summary>
    /// Builds a bare start frame under the internal start-frame name. Frame creation is done by
    /// reusing the panel's mouse down and up handlers with the create-frame tool set, a left click
    /// at (0,0). The select tool is restored afterwards, so the caller's earlier tool choice is not
    /// kept.
    /// </summary>
    public void loadEmptyFrame0()
    {
	FrameIconComponent fic = new FrameIconComponent(
		Params.resNoTranslate("INTERNALNAME_STARTFRAME"), this, panel2);
	fic.initial = true;
	fic.Location = new Point(100, -220);
	fic.ActionsClicked += OnActionsClicked;
	fic.MouseEnter += new EventHandler(bigPanel_MouseEnter);
	panel2.Controls.Add(fic);

	// setting a few things up so that I don't have to copy code.
	selectedTool = createFrameTool;
	MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 1);
	bigPanel_MouseDown(null, mea);
	bigPanel_MouseUp(null, mea);
	selectedTool = selectTool;
    }

    public void setEventLabelsInFrames()
    {
	foreach(FrameIconComponent fic in panel2.Controls)
	{
	    fic.setEventLabelText();
	}
    }

    public void unselectFrameIcons()
    {
	foreach(BaseFrameIconComponent b in panel2.Controls)
	    b.unselect();
	drawAllBorders();
    }

    /// <summary>
    /// Erases the rubber-band rectangle by drawing over it in the panel's background colour.
    /// </summary>
    protected void bigPanel_eraseSelectionRectangle()
    {
	Graphics g = panel2.CreateGraphics();
	Pen p = new Pen(panel2.BackColor);
	g.DrawRectangle(p, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width,
			selectionRectangle.Height);
    }

    private void drawAllBorders()
    {
	foreach(BaseFrameIconComponent fic in panel2.Controls)
	{
	    fic.Invalidate(false);
	}
    }

    /// <summary>
    /// Moves every selected frame by the offset as one undo step. Each frame's change is measured
    /// from its location before and after translate, so the recorded change is the move that
    /// actually happened. If no frame was selected, the composite is dropped so no empty undo entry
    /// is left.
    /// </summary>
    public void moveSelectedComponents(Point offset)
    {
	bool translated = false;
	int n = panel2.Controls.Count;
	Graphics g = panel2.CreateGraphics();

	undoRedoManager.startComposite();
	for ( int i = 0; i < n; i++ )
	{
	    BaseFrameIconComponent fic = (BaseFrameIconComponent)panel2.Controls[i];
	    Rectangle b = fic.Bounds;

	    Rectangle r = new Rectangle(b.X, fic.Bounds.Y,
				fic.Width, fic.Height);
	    if ( fic.isSelected )
	    {
		fic.eraseSelectionRectangle(g);
		Point oldLoc = fic.Location;
		fic.translate(offset);
		Point newLoc = fic.Location;

		Point ptDiff = new Point(newLoc.X - oldLoc.X, newLoc.Y - oldLoc.Y);
		undoRedoManager.addChangeFrameLocationToComposite(fic.nativeID, ptDiff);

		translated = true;
	    }
	}

	if ( translated )
	{
	    // use panel2.Invalidate as In invalidate will cause us to lose
	    // the image of the moved skeleton when we erase the selection
	    // rectangle.
	    panel2.Invalidate();
	    panel2.Update();
	    Graphics graph = panel2.CreateGraphics();
	    drawAllConnections(graph);
	    graph.Dispose();

	    undoRedoManager.finishComposite();
	    setFileChanged();
	}
	else
	{
	    undoRedoManager.resetComposite();
	}
    }

    /// <summary>
    /// Moves only the outlines of selected frames during a drag. Nothing is recorded for undo and
    /// the file is not marked as changed; moveSelectedComponents does that when the move is
    /// committed.
    /// </summary>
    public void moveSelectedComponentSkeletons(Point offset)
    {
	int n = panel2.Controls.Count;
	Graphics g = panel2.CreateGraphics();
	for ( int i = 0; i < n; i++ )
	{
	    BaseFrameIconComponent fic = (BaseFrameIconComponent)panel2.Controls[i];
	    Rectangle b = fic.Bounds;
	    Rectangle r = new Rectangle(b.X, fic.Bounds.Y,
				fic.Width, fic.Height);
	    if ( fic.isSelected )
		fic.moveSkeleton(g, offset);
	}
	drawAllConnections(g);
    }

    public static ScenarioElement getScenarioElement(String className)
    {
	return getScenarioElement(className, false);
    }

    /// <summary>
    /// Maps a class name, with any dotted prefix removed, to a new dialog instance, or returns null
    /// for unknown names. Some names map to another type: "CommentAction" gives
    /// DebriefCommentAction, "MuscleToneAction" gives TorsoMotionAction and "XRayAction" gives
    /// MediaAction. It also starts the static timer through getStamp.
    /// </summary>
    public static ScenarioElement getScenarioElement(String theClass, 
						     bool showDialog)
    {
	getStamp();
	ScenarioElement se = null;
	// extract the class name from the string
	int removeIndex = theClass.LastIndexOf(".");
	if ( removeIndex != -1 )
	    theClass = theClass.Substring(removeIndex + 1);

	if ( theClass.Equals("SetPaceCaptureLevel") )
	    se = new SetPaceCaptureLevel();
	else
	if ( theClass.Equals("SoundAction") )
	    se = new SoundAction();
	else
	if ( theClass.Equals("AirwayAction") )
	    se = new AirwayAction();
	else
	if ( theClass.Equals("TimeoutAction") )
	    se = new TimeoutAction();
	else
	if ( theClass.Equals("SetECG") )
	    se = new SetECG(Params.ECGLoader);
	else
	if ( theClass.Equals("DefibEnabled") )
	    se = new DefibEnabled();
	else
	if ( theClass.Equals("VitalSignsAction") )
	    se = new VitalSignsAction();
	else
	if ( theClass.Equals("BreathingAction") )
	    se = new BreathingAction();
	else
	if ( theClass.Equals("VocalSoundsAction") )
	    se = new VocalSoundsAction();
	else
	if ( theClass.Equals("BPAction") )
	    se = new BPAction();
	else
	if ( theClass.Equals("TrendAction") )
	    se = new TrendAction();
	else
	if ( theClass.Equals("TrendMaxMinAction") )
	    se = new TrendMaxMinAction();
	else
	if ( theClass.Equals("CommentAction") )
	    se = new DebriefCommentAction();
	else
	if ( theClass.Equals("DebriefCommentAction") )
	    se = new DebriefCommentAction();
	else
	if ( theClass.Equals("FontanelleAction") )
	    se = new FontanelleAction();
	else
	if ( theClass.Equals("TorsoMotionAction") )
	    se = new TorsoMotionAction();
	else
	if ( theClass.Equals("MuscleToneAction") )
	    se = new TorsoMotionAction();
	else
	if ( theClass.Equals("XRayAction") )
	    se = new MediaAction();
	else
	if ( theClass.Equals("MediaAction") )
	    se = new MediaAction();
	else
	if ( theClass.Equals("PulseStrengthAction") )
	    se = new PulseStrengthAction();
	else
	if ( theClass.Equals(BoggyUterusStrings.ident) )
	    se = new BoggyUterusAction();
	else
	if ( theClass.Equals(UterusBleedStrings.ident) )
	    se = new UterusBleedAction();
	else
	if ( theClass.Equals(SeizureStrings.ident) )
	    se = new SeizureGenericAction();
	else
	if ( theClass.Equals(UrinePressureStrings.ident) )
	    se = new UrinePressureAction();
	else
	if ( theClass.Equals("CardioTocoGraphAction") )
	    se = new CardioTocoGraphAction();
	else
	if ( theClass.Equals("ParameterLimitsEvent") )
	    se = new ParameterLimitsEvent();
	else
	if ( theClass.Equals("PrecordialThumpEvent") )
	    se = new PrecordialThumpEvent();
	else
	if ( theClass.Equals("PulseCheckEvent") )
	    se = new PulseCheckEvent();
	else
	if ( theClass.Equals("DefibEvent") )
	    se = new DefibEvent();
	else
	if ( theClass.Equals("PacingEvent") )
	    se = new PacingEvent();
	else
	if ( theClass.Equals("StomachDistentionEvent") )
	    se = new StomachDistentionEvent();
	else
	if ( theClass.Equals("ABCActionEvent") )
	    se = new ABCActionEvent();
	else
	if ( theClass.Equals("CPREvent") )
	    se = new CPREvent();
	else
	if ( theClass.Equals("MiscActionEvent") )
	    se = new MiscActionEvent();
	else
	if ( theClass.Equals("MedicationEvent") )
	    se = new MedicationEvent();
	else
	if ( theClass.Equals("TimeEvent") )
	    se = new TimeEvent();
	else
	if ( theClass.Equals("HeadTilt_ChinLift_Event") )
	    se = new HeadTilt_ChinLift_Event();
	else
	if ( theClass.Equals("HeadTilt_ChinLift_Event_Seperate") )
	    se = new HeadTilt_ChinLift_Event_Seperate();
	return se;
    }

    /// <summary>
    /// Passes a closed dialog's result to the selected frame item. Whether the attributes changed
    /// goes along as the last argument; events are passed no component, while actions are passed
    /// savedComponent. The frame is then deselected in every case.
    /// </summary>
    public void onScenarioElementOk(ScenarioElement se)
    {
	if ( selectedFrameIcon.IsAnythingSelected() )
	{
	    // special case for last dialog shown if ECG
	    if (se.Name.Equals("SetECG"))
	    {
		// The ECG dialog's attributes are kept as the most recent ones in Params.
		Params.LAST_ECG_ATTRIBUTES = se.getAttributes();
	    }
	    
	    FrameIconComponent fic = getFrame0();
	    if ( somethingChanged(se) )
	    {
		this.setFileChanged();

		if ( se.isEventType() )
		{
		    selectedFrameIcon.SelectedItem.onRequestFinished(se, null, true);
		    selectedFrameIcon.UnSelectCurrentFrame();
		}
		else
		{
		    selectedFrameIcon.SelectedItem.onRequestFinished(se, savedComponent,
								     true);
		    selectedFrameIcon.UnSelectCurrentFrame();
		}
	    }
	    else
	    {
		if ( se.isEventType() )
		{
		    selectedFrameIcon.SelectedItem.onRequestFinished(se, null, false);
		    selectedFrameIcon.UnSelectCurrentFrame();
		}
		else
		{
		    selectedFrameIcon.SelectedItem.onRequestFinished(se, savedComponent,
								     false);
		    selectedFrameIcon.UnSelectCurrentFrame();
		}
	    }
	}
    }


    /// <summary>
    /// With no stored attributes from the last shown dialog, the result always counts as changed.
    /// Otherwise the attribute strings are compared, and equal strings mean nothing changed.
    /// </summary>
    private Boolean somethingChanged(ScenarioElement _se)
    {
	if ( Params.LAST_DIALOG_SHOWN_ATTRIBUTES == null )
	    return true;
	if ( Params.LAST_DIALOG_SHOWN_ATTRIBUTES.Equals(
		     _se.getAttributes()) )
	    return false;
	else
	    return true;
    }

    /// <summary>
    /// The start frame is found by its internal name, and null is returned if none is present.
    /// </summary>
    internal FrameIconComponent getFrame0()
    {
	foreach(FrameIconComponent fic in panel2.Controls)
	{
	    if ( fic.nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")) )
		return fic;
	}
	
	return null;

    }

    /// <summary>
    /// Reopens an existing action's dialog filled from its stored attribute string. The pending
    /// component is kept first so the result can be applied to it.
    /// </summary>
    public void OnActionsDblClicked(String className, String attr, BaseFrameIconComponent fic)
    {
	selectedFrameIcon.SelectFrame(fic);
	savedComponent = fic.pendingModComponent;
	ScenarioElement se = getScenarioElement(className);
	if ( se != null )
	{
	    se.UnPackAttributes(attr);
	    se.StartPosition = FormStartPosition.CenterParent;
	    // The state is saved for undo before setAttributes and before the dialog is shown, so undo
	    // returns to the values as they were before editing.
	    Params.saveStateForUndo(se);
	    se.setAttributes();
	    se.showThis(this);
	    OnScenarioElementClosed(se);
	    panel2.Invalidate(true);
	}
    }

    /// <summary>
    /// Acts only in DrawState 4 (an action or event tool selected). The selected action tool picks
    /// the dialog type, and a tool with no dialog just beeps.
    /// </summary>
    protected void OnActionsClicked(object sender, EventArgs e)
    {
	if ( DrawState == 4 )
	{
	    BaseFrameIconComponent fic = (BaseFrameIconComponent)sender;
	    savedComponent = fic.pendingModComponent;
	    ScenarioElement se = null;

	    if ( selectedTool == pacingActionTool )
		se = new SetPaceCaptureLevel();
	    else
	    if ( selectedTool == auscultationActionTool )
		se = new SoundAction();
	    else
	    if ( selectedTool == airwayActionTool )
		se = new AirwayAction();
	    else
	    if ( selectedTool == timeoutActionTool )
		se = new TimeoutAction();
	    else
	    if ( selectedTool == ecgActionTool )
		se = new SetECG(Params.ECGLoader);
	    else
	    if ( selectedTool == shockActionTool )
		se = new DefibEnabled();
	    else
	    if ( selectedTool == vitalSignsActionTool )
		se = new VitalSignsAction();
	    else
	    if ( selectedTool == breathingActionTool )
		se = new BreathingAction();
	    else
	    if ( selectedTool == vocalSoundActionTool )
		se = new VocalSoundsAction();
	    else
	    if ( selectedTool == bpActionTool )
		se = new BPAction();
	    else
	    if ( selectedTool == trendActionTool )
		se = new TrendAction();
	    else
	    if ( selectedTool == trendMaxMinActionTool )
		se = new TrendMaxMinAction();
	    else
	    if ( selectedTool == commentActionTool )
		se = new DebriefCommentAction();
	    else
	    if ( selectedTool == fontanelleActionTool )
		se = new FontanelleAction();
	    else
	    if ( selectedTool == seizureActionTool )
		se = new SeizureGenericAction();
	    else
	    if ( selectedTool == boggyUtActionTool )
		se = new BoggyUterusAction();
	    else
	    if ( selectedTool == bleedingUtActionTool )
		se = new UterusBleedAction();
	    else
	    if ( selectedTool == urinePressActionTool )
		se = new UrinePressureAction();
	    else
	    if ( selectedTool == torsoMotionActionTool )
		se = new TorsoMotionAction();
	    else
	    if ( selectedTool == xrayActionTool )
		se = new XRayAction();
	    else
	    if ( selectedTool == mediaActionTool )
		se = new MediaAction(this);
	    else
	    if ( selectedTool == pulseStrengthActionTool )
		se = new PulseStrengthAction();
	    else
	    if ( selectedTool == cardioTocoGraphActionTool )
		se = new CardioTocoGraphAction();
	    if ( se != null )
	    {
		selectedFrameIcon.SelectFrame(fic);
		String attr = fic.getActionAttributes(se.Name);
		// The tool is cleared after one use, so each click on a frame needs a fresh tool
		// selection.
		selectedTool = null;
		se.StartPosition = FormStartPosition.CenterParent;
		se.UnPackAttributes(attr);
		Params.saveStateForUndo(se);
		// An empty attribute string means the frame has no action of this type yet. The last shown
		// attributes are cleared, so somethingChanged reports a change when the dialog closes.
		if ( attr == "" )
		    Params.LAST_DIALOG_SHOWN_ATTRIBUTES = null;
		se.setAttributes();
		se.showThis(this);
		OnScenarioElementClosed(se);
	    }
	    else
	    {
		this.sendTheBeep();
	    }
	}
    }

    /// <summary>
    /// Reopens the event dialog for a start-frame output canvas. The canvas is held as
    /// savedComponent, the event type and attributes come from the canvas, and the frame's
    /// not-occurred settings are copied into the dialog.
    /// </summary>
    public void OnEventsDblClicked(MyCanvas frame0canvas, FrameIconComponent fic)
    {
	MyCanvas outCanvas = frame0canvas;
	selectedFrameIcon.SelectFrame(fic);

	// can't be sharin' the components around willy nilly
	savedComponent = outCanvas;
	ScenarioElement se = getScenarioElement(outCanvas.OutputType);
	if ( se != null )
	{
	    se.UnPackAttributes(outCanvas.OutputAttr);
	    Params.saveStateForUndo(outCanvas);
	    // A positive NotOccurredTime in seconds is split for the dialog: for example, 125 gives 2
	    // minutes and 5 seconds. A time of zero or less means the event is marked as never
	    // occurring.
	    if (fic.IsNotOccurred)
	    {
		if (fic.NotOccurredTime > 0)
		{
		    se.IsNotOccurred = true;
		    se.NotOccurredTimeMinutes = (fic.NotOccurredTime / 60);
		    se.NotOccurredTimeSeconds = (fic.NotOccurredTime % 60);
		}
		else
		{
		    se.IsNeverOccurred = true;
		}
	    }
	    
	    se.StartPosition = FormStartPosition.CenterParent;
	    se.setAttributes();
	    se.showThis(this);
	    // An OK result for an event that eventIsUnique rejects is turned into Retry before the
	    // frame and the close handler see it.
	    if (se.DialogResult == DialogResult.OK)
	    {
		if (!eventIsUnique(se, fic))
		{
		    se.DialogResult = DialogResult.Retry;
		}
	    }
	    fic.OnEventDialogClosed(se, EventArgs.Empty);
	    OnScenarioElementClosed(se);
	}
    }


    /// <summary>
    /// Like OnActionsClicked but for event tools, and savedComponent is set even outside DrawState
    /// 4. In SimMom mode the head-tilt tool creates the separate variant of the event.
    /// </summary>
    protected void OnEventsClicked(object sender, EventArgs e, string className)
    {
	FrameIconComponent fic = (FrameIconComponent)sender;
	savedComponent = fic.pendingModComponent;
	if ( DrawState == 4 )
	{
	    ScenarioElement se = null;
	    if ( selectedTool == precordEventTool )
		se = new PrecordialThumpEvent();
	    else
	    if ( selectedTool == parameterLimitsEventTool )
		se = new ParameterLimitsEvent();
	    else
	    if ( selectedTool == pulseEventTool )
		se = new PulseCheckEvent();
	    else
	    if ( selectedTool == cprEventTool )
		se = new CPREvent();
	    else
	    if ( selectedTool == defibEventTool )
		se = new DefibEvent();
	    else
	    if ( selectedTool == pacingEventTool )
		se = new PacingEvent();
	    else
	    if ( selectedTool == stomachDistentionEventTool )
		se = new StomachDistentionEvent();
	    else
	    if ( selectedTool == abcEventTool )
		se = new ABCActionEvent();
	    else
	    if ( selectedTool == miscEventTool )
		se = new MiscActionEvent();
	    else
	    if ( selectedTool == medicationEventTool )
		se = new MedicationEvent();
	    else
	    if ( selectedTool == timeEventTool )
		se = new TimeEvent();
	    else
	    if ( selectedTool == headTiltChinLiftTool )
	    {
		if (RuntimeModeController.IsSimMomMode())
		    se = new HeadTilt_ChinLift_Event_Seperate();
		else
		    se = new HeadTilt_ChinLift_Event();
	    }

	    if ( se != null )
	    {
		selectedFrameIcon.SelectFrame(fic);
		MyCanvas outCanvas = fic.getFrame0OutputConnectedToMe();
		selectedTool = null;
		// Stored attributes are loaded only when the canvas already holds this event type. A
		// different type starts from defaults and clears the frame's not-occurred state, so old
		// timing is not carried over to it.
		if (se.Name == outCanvas.OutputType)
		    se.UnPackAttributes(outCanvas.OutputAttr);
		else
		{
		    fic.IsNotOccurred = false;
		    fic.NotOccurredTime = 0;
		}

		if (fic.IsNotOccurred)
		{
		    if (fic.NotOccurredTime > 0)
		    {
			se.IsNotOccurred = true;
			se.NotOccurredTimeMinutes = (fic.NotOccurredTime / 60);
			se.NotOccurredTimeSeconds = (fic.NotOccurredTime % 60);
		    }
		    else
		    {
			se.IsNeverOccurred = true;
		    }
		}
		se.StartPosition = FormStartPosition.CenterParent;
		se.setAttributes();
		se.showThis(this);
		if (se.DialogResult == DialogResult.OK)
		{
		    // When the event is not unique the close handler still runs with Retry, but the method
		    // returns before the frame's OnEventDialogClosed, which is a different path from the
		    // double-click one.
		    if (!eventIsUnique(se, fic))
		    {
			se.DialogResult = DialogResult.Retry;
			OnScenarioElementClosed(se);
			return;
		    }
		}
		fic.OnEventDialogClosed(se, EventArgs.Empty);
		OnScenarioElementClosed(se);
	    }
	    else
	    {
		this.sendTheBeep();
	    }
	}
    }
}
