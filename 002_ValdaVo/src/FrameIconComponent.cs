using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Microsoft.VisualBasic;
using StartUp;
using OpenSaveLibrary;

using ScenEdit;
using ScenEdit.Undo;

using Interfaces;

namespace ValdaVo
{
    /// <summary>
    /// A FrameIconComponent represents a Frameset or a Window (Dialog).
    /// It includes a Color, Title, Good/Bad text and Not, and a
    /// output connection.
    /// </summary>
    public class FrameIconComponent : BaseFrameIconComponent
    {
        public const int UNDEFINED = -1;
        public const int inputField = 1;
        public const int output1Field = 2;

        System.Windows.Forms.ToolTip eventToolTip;
        private System.Windows.Forms.Label eventLabel;

        public ArrayList outputEvents;
        public MyCanvas tmpCanvas;

        // Is the event is 'not occurred' type event or not
        private bool isNotOccurredHandler;

        // Not-Occurred Time in seconds
        private int notOccurredTime;

        private int outputCounter = 1;

        #region EVENT HANDLERS

        private event PaintEventHandler myPaintEventListener = null;
        private event ScenEdit.EventsClickedHandler eventsClicked = null;

        private event PaintEventHandler MyPaintEventListener
        {
            add { myPaintEventListener += value; }
            remove { myPaintEventListener -= value; }
        }

        public event ScenEdit.EventsClickedHandler EventsClicked
        {
            add { eventsClicked += value; }
            remove { eventsClicked -= value; }
        }

        #endregion

        public new System.Drawing.Size PreferredSize
        {
            get { return new System.Drawing.Size(preferredWidth, preferredHeight); }
            set
            {
                preferredWidth = value.Width;
                preferredHeight = value.Height;
            }
        }

        public bool IsNotOccurred
        {
            get { return isNotOccurredHandler; }
            set { isNotOccurredHandler = value; }
        }

        public int NotOccurredTime
        {
            get { return notOccurredTime; }
            set { notOccurredTime = value; }
        }

        #region CONSTRUCTORS

        /// <summary>
        /// Contructor to use when starting a new scenario.
        /// </summary>
        public FrameIconComponent(string _title, ScenEdit _main, BigPanel _containingPanel)
            : base(_title, _main, _containingPanel)
        {

            outputEvents = new ArrayList();

            // Add the new output behavior symbols
            for (int i = 0; i < 3; i++)
                outputEvents.Add(new MyCanvas(this));

            LayoutComponents();

            // Initialize the event handlers
            InitializeEventHandlers();

            // Have the window calculate and make the window the correct size
            CalculateBoxSize();
        }

        /// <summary>
        /// Construction to use when loading a file.. we will parse things out.
        /// </summary>
        public FrameIconComponent(string _title, ScenEdit _main, BigPanel _containingPanel, SupportClass.Tokenizer st)
            : base(_title, _main, _containingPanel)
        {
            outputEvents = new ArrayList();

            // Add the new output behavior symbols
            for (int i = 0; i < 3; i++)
                outputEvents.Add(new MyCanvas(this));

            LayoutComponents();

            // Initialize the event handlers
            InitializeEventHandlers();

            while (st.HasMoreTokens())
            {
                string token = st.NextToken();

                // The end marker is the only early exit; CalculateBoxSize runs here but
                // setEventLabelText does not, unlike the exit after the loop.
                if (token.Equals("#EndFrameIconComponent"))
                {
                    CalculateBoxSize();
                    return;
                }

                // These are reset on every token, so #relativeY is only honoured when it
                // immediately follows #relativeX; the token read after #relativeX is then tested
                // by the branches below.
                int relativeX = 0, relativeY = 0;
                if (token.Equals("#relativeX"))
                {
                    if (st.HasMoreTokens())
                    {
                        string tmpStr = st.NextToken();
                        tmpStr = StripCommentChar(tmpStr);
                        relativeX = int.Parse(tmpStr);
                    }

                    if (st.HasMoreTokens())
                    {
                        // This advances the tokenizer; if the next token is not #relativeY it
                        // falls through and is handled by the #numOfEventOutputs and following
                        // checks instead of being skipped.
                        token = st.NextToken();
                        if (token.Equals("#relativeY"))
                        {
                            if (st.HasMoreTokens())
                            {
                                string tmpStr = st.NextToken();
                                tmpStr = StripCommentChar(tmpStr);
                                relativeY = int.Parse(tmpStr);
                                Location = new System.Drawing.Point(relativeX, relativeY);
                            }
                        }
                    }
                }

                int loadedNumOfEventOutputs = 0;
                if (token.Equals("#numOfEventOutputs"))
                {
                    if (st.HasMoreTokens())
                    {
                        string tmpStr = st.NextToken();
                        tmpStr = StripCommentChar(tmpStr);
                        // The saved count is outputCounter - 1 and the constructor already created
                        // three outputs, so subtracting 3 adds only the outputs beyond those
                        // three; a saved value of 3 or less adds none.
                        loadedNumOfEventOutputs = int.Parse(tmpStr) - 3;

                        // Add the required amount of output behavior symbols
                        for (int i = 0; i < loadedNumOfEventOutputs; i++)
                        {
                            addOutput();
                        }
                    }
                }
                else if (token.Equals("#notPerformed"))
                {
                    if (st.HasMoreTokens())
                    {
                        // A stored time of -1 means "never occurred" with no time limit;
                        // setEventLabelText shows the "No {0}" text for any negative value.
                        int time = int.Parse(StripCommentChar(st.NextToken()));
                        isNotOccurredHandler = true;
                        notOccurredTime = time;
                    }
                }
                else if (token.Equals("#preferredWidth"))
                {

                    if (st.HasMoreTokens())
                    {
                        string tmpStr = st.NextToken();
                        tmpStr = StripCommentChar(tmpStr);

                        preferredWidth = int.Parse(tmpStr);
                    }
                }
                else if (token.Equals("#preferredHeight"))
                {

                    if (st.HasMoreTokens())
                    {
                        string tmpStr = st.NextToken();
                        tmpStr = StripCommentChar(tmpStr);

                        preferredHeight = int.Parse(tmpStr);
                        // Recording the loaded height stops CalculateBoxSize from replacing the
                        // saved height with a computed one.
                        loadedPreferredHeight = preferredHeight;
                    }
                }
                else if (token.Equals("#event"))
                {
					if (st.HasMoreTokens())
					{
						string tmpStr = st.NextToken();
						tmpStr = StripCommentChar(tmpStr);
						// An event text that still starts with one of the "select ..." prompts
						// means no event was chosen, so the label stays red.
						if (tmpStr.StartsWith(Params.resTranslate("selectMedicationEventText"))
						|| tmpStr.StartsWith(Params.resTranslate("selectABCActionEventText"))
						|| tmpStr.StartsWith(Params.resTranslate("selectVocalEventText")))
						{
							eventLabel.BackColor = notConnectedColor;//make red
						}
						else
						{
							eventLabel.BackColor = connectedColor;//make green
						}
					}
                }

                else if (token.Equals("#Frame0Output")) // parsing frame0 output attributes to cash
                {
                    string type = "", text = "", code = "", attr = "";
                    if (st.HasMoreTokens())
                    {
                        type = st.NextToken();
                        type = StripCommentChar(type);
                    }

                    if (st.HasMoreTokens())
                    {
                        text = st.NextToken();
                        text = StripCommentChar(text);
                    }

                    if (st.HasMoreTokens())
                    {
                        code = st.NextToken();
                        code = StripCommentChar(code);
                    }

                    if (st.HasMoreTokens())
                    {
                        attr = st.NextToken();
                        attr = StripCommentChar(attr);
                    }
                    // The Frame0 output data is only kept in tmpCanvas here and is not attached to
                    // outputEvents.
                    tmpCanvas = new MyCanvas(this);
                    tmpCanvas.OutputType = type;
                    tmpCanvas.OutputText = text;
                    tmpCanvas.OutputCode = code;
                    tmpCanvas.OutputAttr = attr;

                }
                else if (token.Equals("#listOfactionItems"))
                {
                    readActionItems(st);
                }
                else if (token.StartsWith("#Output"))
                {
                    // "#Output" is 7 characters, so "#Output2" gives n = 2; the index is 1-based,
                    // matching EventSaveString, which writes outputField - 1.
                    string ind = token.Substring(7);
                    int n = int.Parse(ind);
                    LoadEvent(st, n);
                }
            }
            CalculateBoxSize();

            setEventLabelText();
        }

        #endregion

        #region INITIALIZATION LOGIC

        /// <summary>
        /// Assign the necessary attributes and events to the FrameIconComponent
        /// </summary>
        private void InitializeEventHandlers()
        {
            //Not necessary, but useful if we want to perform special drawing upon creation
            myPaintEventListener = new PaintEventHandler(OnFrameIconComponentRedrawn);
            Paint += myPaintEventListener;

            // When the event button is clicked, disable paint events from redrawing the component and initiate drag behavior
            eventLabel.MouseDown += new MouseEventHandler(OnEventButtonMouseDown);
            eventLabel.MouseUp += new MouseEventHandler(OnEventButtonMouseUp);
            eventLabel.MouseMove += new MouseEventHandler(OnEventButtonMouseMove);

            // Register for click events for the event button
            eventLabel.Click += new EventHandler(OnEventButtonClicked);

            // Register for double click events for the event button
            eventLabel.DoubleClick += new EventHandler(OnEventButtonDoubleClicked);

            // Handle hover events (detect the event button is being hovered, and change it's color)
            eventLabel.MouseEnter += new EventHandler(OnEventButtonMouseEnter);
            eventLabel.MouseLeave += new EventHandler(OnEventButtonMouseLeave);
        }

        /// <summary>
        /// Generates the Child Components for the current element.
        /// </summary>
        protected void LayoutComponents()
        {
            // Panel for the main event to occur
            eventLabel = new System.Windows.Forms.Label();
            eventLabel.Location = new System.Drawing.Point(0, 0);
            eventLabel.Height += 10;
            eventLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right);
            eventLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            eventLabel.FlatStyle = FlatStyle.Flat;
            eventLabel.BorderStyle = BorderStyle.FixedSingle;
            eventLabel.BackColor = notConnectedColor;

            eventToolTip = new ToolTip();
            eventToolTip.InitialDelay = 50;
            eventToolTip.ReshowDelay = 100;
            eventToolTip.AutoPopDelay = 10000;
            eventToolTip.ShowAlways = true;

            this.Controls.Add(eventLabel);
            actions.BackColor = connectedColor;
            SetEmptyEventLabelText();
        }

        public override void SetEmptyEventLabelText()
        {
            eventLabel.Text = Params.resTranslate("eventPanelText");
            eventLabel.BackColor = notConnectedColor;
			eventToolTip.SetToolTip(eventLabel, Params.resTranslate("setEventToolTipText"));
            eventToolTip.Active = true;
        }
        public override string getTitleForActionListBox()
        {
            return Params.resTranslate("handlerActionsListHeadingText");
        }
        #endregion

        #region DATA AND SAVE/LOAD MECHANISM FUNCTIONS

        #region PUBLIC FUNCTIONS

        public string GetDisplayTitle()
        {
            return eventLabel.Text;
        }

        public string toCopyString()
        {
            // Prep work to add relative positioning to the frame nodes
            System.Drawing.Point absPos = MainApp.getAbsPosition(this.Location);
            // Both the header line and #relativeX/#relativeY carry the absolute position.
            string str = "#FrameIconComponent\t" + nativeID + "\t" + absPos.X.ToString() + "\t" + absPos.Y.ToString() + "\n";

            // Get the relative X and Y positions to the parent frame (if this node exists in a frame)
            int relativeX = absPos.X;
            int relativeY = absPos.Y;

            // Add this info to the string
            str = str + "#relativeX" + "\n" + "#" + relativeX + "\n";
            str += "#relativeY" + "\n" + "#" + relativeY + "\n";
            // outputCounter starts at 1, so the saved number is outputCounter - 1, and the loader
            // subtracts a further 3 for the outputs every box already has.
            str += "#numOfEventOutputs" + "\n" + "#" + (outputCounter - 1) + "\n";

            if (isNotOccurredHandler)
            {
                str += "#notPerformed" + "\n" + "#" + notOccurredTime + "\n";
            }

            str += "#preferredWidth" + "\n" + "#" + preferredWidth + "\n";
            str += "#preferredHeight" + "\n" + "#" + preferredHeight + "\n";
            // The start frame has no incoming event, so its event text and Frame0 output
            // description are left out.
            if (!nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
            {
                str += "#event" + "\n";
                str = str + "#" + eventLabel.Text + "\n";


                //store FRAME 0 output description
                MyCanvas ou0 = getFrame0OutputConnectedToMe();
                if (ou0 != null)
                {
                    str += "#Frame0Output" + "\n";
                    str = str + "#" + ou0.OutputType + "\n";
                    str = str + "#" + ou0.OutputText + "\n";
                    str = str + "#" + ou0.OutputCode + "\n";
                    str = str + "#" + ou0.OutputAttr + "\n";
                }
            }
            str += ActionItemSaveString();
            str += EventSaveString();
            str += "#EndFrameIconComponent" + "\n";

            return str;
        }

        // Return the definition of the component as a string
        public override string ToString()
        {
            // Prep work to add relative positioning to the frame nodes
            System.Drawing.Point absPos = MainApp.getAbsPosition(this.Location);
            string str = "#FrameIconComponent\t" + nativeID + "\t" + absPos.X.ToString() + "\t" + absPos.Y.ToString() + "\n";

            // Get the relative X and Y positions to the parent frame (if this node exists in a frame)
            int relativeX = absPos.X;
            int relativeY = absPos.Y;

            // Add this info to the string
            str = str + "#relativeX" + "\n" + "#" + relativeX + "\n";
            str += "#relativeY" + "\n" + "#" + relativeY + "\n";

            str += "#numOfEventOutputs" + "\n" + "#" + (outputCounter - 1) + "\n";

            if (isNotOccurredHandler)
            {
                str += "#notPerformed" + "\n" + "#" + notOccurredTime + "\n";
            }

            str += "#preferredWidth" + "\n" + "#" + preferredWidth + "\n";
            str += "#preferredHeight" + "\n" + "#" + preferredHeight + "\n";

            str += ActionItemSaveString();
            str += EventSaveString();
            // Unlike toCopyString, this form writes an extra "#End" line and omits the event and
            // Frame0 output sections.
            str += "#End" + "\n";

            str += "#EndFrameIconComponent" + "\n";

            return str;
        }
        #endregion


        private string EventSaveString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (MyCanvas c in outputEvents)
            {
                // Only outputs with an event assigned are written; their text is rebuilt on load
                // from the type and attributes.
                if (c.OutputText != null)
                {
                    sb.Append("#Output");
                    sb.Append(((c).outputField - 1));
                    sb.Append("\n#");
                    sb.Append((c).OutputType);
                    sb.Append("\n#");
                    sb.Append((c).OutputAttr);
                    sb.Append("\n");
                }
            }
            return sb.ToString();
        }

        private void LoadEvent(SupportClass.Tokenizer st, int n)
        {
            ScenarioElement se;

            string token = st.NextToken();

            string type = StripCommentChar(token);

            token = st.NextToken();
            string att = StripCommentChar(token);

            se = ScenEdit.getScenarioElement(type);

            if (se != null)
            {
                se.UnPackAttributes(att);

                // Indices beyond the outputs created so far are ignored, so a #numOfEventOutputs
                // line must come before the #Output lines for extra outputs to load.
                if (outputEvents.Count < n)
                    return;
                MyCanvas c = (MyCanvas)outputEvents.ToArray()[n - 1];
                c.OutputAttr = att;
                c.OutputType = type;
                c.OutputText = se.getIdentification();
                c.OutputCode = se.getAssociatedCode();
                // The element is only a temporary parser for the attributes; it is disposed once
                // its identification and code are copied.
                se.Dispose();
            }
        }


        public override void onRequestFinished(ScenarioElement se, Object destination, bool addToUndoRedo)
        {
            if (se == null)
                return;

            // If the request was from an output jack, attach the given information to the selected jack and give the jack a new text based on the data given
            if (destination is MyCanvas)
            {
                SetEventData((MyCanvas)destination, se.Name, se.getIdentification(), se.getAssociatedCode(), se.getAttributes());
            }

            // With no destination the data goes to the start frame's output that connects to this
            // box; if there is none, destination stays null and no event data is set.
            if (destination == null)
            {
                destination = this.getFrame0OutputConnectedToMe();
                if (destination != null)
                    SetEventData((MyCanvas)destination, se.Name, se.getIdentification(), se.getAssociatedCode(), se.getAttributes());
            }

            base.onRequestFinished(se, destination, addToUndoRedo);
        }

        /// <summary>
        /// Set the output event data (event data holder)
        /// </summary>
        private void SetEventData(MyCanvas eventOutput, string compType, string id, string code, string attr)
        {
            eventOutput.OutputType = compType;
            eventOutput.OutputText = id;
            eventOutput.OutputCode = code;
            eventOutput.OutputAttr = attr;
        }

        public string GetAttributesOfSelectedEvent(string compType)
        {
            string att = "";
            // An empty string is returned when no start frame output is connected to this box.
            MyCanvas currentCanvas = getFrame0OutputConnectedToMe();
            if (currentCanvas != null)
                att = currentCanvas.OutputAttr;
            return att;
        }

        private void AddItemToOutputs(MyCanvas c, string compType, string id, string code, string attr)
        {
            c.OutputType = compType;
            c.OutputText = id;
            c.OutputCode = code;
            c.OutputAttr = attr;
            this.RestoreText(c);
        }

        public string getEventAttributes(string compType)
        {
            return "";
        }

        /// <summary>
        /// Sets the size of the node
        /// </summary>
        public void setSize(System.Drawing.Size newSize)
        {
            this.Width = newSize.Width;
            this.Height = newSize.Height;
            preferredWidth = newSize.Width;
            this.Invalidate(true);
        }
        #endregion

        #region SIZE MANAGEMENT LOGIC

        /// <summary>
        /// In order to perserve text visibility, we have to resize the components, and calculate the new window size so we can
        /// have a variable size window.
        /// </summary>
        protected override void CalculateBoxSize()
        {
            // Worked example: 4 items at a 13 px font give 4*13 + 37 + 30 = 119 px for the action
            // list area before the frame offsets and pref2Height are added.
            int offSet = 37;
            System.Drawing.Font f = actions.Font;
            int itemH = f.Height;

            int numOfItems = actions.Items.Count;
            // An empty action list is sized as one item so the list never collapses to zero
            // height.
            numOfItems = (numOfItems == 0) ? 1 : numOfItems;

            int padding = 30;
            int tmp = (numOfItems * itemH) + offSet + padding;

            // The preferred height is recomputed only while no height was loaded or set by a
            // resize; otherwise the user's height is kept and only maxPref1Height grows.
            if (tmp > maxPref1Height || preferredHeight == -1)
            {
                if (loadedPreferredHeight == -1)
                {
                    maxPref1Height = tmp;
                    preferredHeight = (3 * offsetY) + tmp + pref2Height;
                }
                else if (tmp > maxPref1Height)
                {
                    maxPref1Height = tmp;
                }
            }

            this.Size = new System.Drawing.Size(preferredWidth, preferredHeight);

            int controlWidth = preferredWidth - 2 * offsetX;
            // offsetX is used for the vertical margins here as well, while the label is placed
            // using offsetY.
            int controlHeight = preferredHeight - 3 * offsetX - eventLabel.Height;

            eventLabel.Location = new System.Drawing.Point(offsetX, offsetY);
            eventLabel.Width = controlWidth;

            actions.Bounds = new System.Drawing.Rectangle(offsetX, eventLabel.Bottom + offsetY, controlWidth, controlHeight);

            this.Invalidate(true);
            this.Update();
        }

        protected override void OnResizeDone(System.Drawing.Size previousSize, System.Drawing.Size newSize)
        {
            // The undo entry is recorded with both sizes before the preferred size fields change.
            MainApp.undoRedoManager.ChangedFrameSize(nativeID, previousSize, newSize);
            // Storing the resized height as the loaded height stops later CalculateBoxSize calls
            // from overriding the user's size.
            preferredHeight = this.Height;
            loadedPreferredHeight = this.Height;
            preferredWidth = this.Width;
            base.OnResizeDone(previousSize, newSize);
        }
        #endregion

        #region DELETION LOGIC

        // Delete the current item, either in the input or output fields, or in the panel itself

        /// <summary>
        /// Delete the currently selected icon - checking in the various available panels
        /// </summary>
        public int deleteTheSelectedFrameItem()
        {
            int toReturn = 0;
            bool processed = false;

            // Check if any of the child lists have a selected item - We want to delete that item instead
            if (this.selectedItem == actions)
            {
                // A selected action item is deleted in preference to the box; the return value is
                // 2 for an item, 1 for the box, 0 for nothing.
                if (actions_DeleteCurrentItem())
                {
                    processed = true;
                    toReturn = 2;
                }
            }

            if (!processed && this.isSelected)
            {
                if (FrameIconComponent_DeleteCurrentItem())
                {
                    toReturn = 1;

                }
            }

            return toReturn;
        }

        public void RestoreText(MyCanvas c)
        {
            c.Invalidate(true);
        }

        public bool exitsOutputString(string s)
        {
            if ((s == null) || s.Equals(""))
                return false;
            else
                return true;
        }

        #endregion

        #region Multiple outputs public members

        /* timeOut event has been removed from the output lists. But we keep an object with
         * associated event, which will be triggered on the end of def delays time.
         */

        /// <summary>
        /// Increment the output counter
        /// </summary>
        public void incOutputCounter()
        {
            this.outputCounter++;
        }

        /// <summary>
        /// Decrement the counter
        /// </summary>
        public void decOutputCounter()
        {
            this.outputCounter--;
        }

        /// <summary>
        /// Get the current value of the counter
        /// </summary>
        public int getOutputCounter()
        {
            return outputCounter;
        }

        /// <summary>
        /// Adds a new "output" to the FrameIconComponent.(sets Dock.Right)
        /// Necessary for new and load functionality and when the user presses the
        /// 'Add Output' button.
        /// </summary>
        public MyCanvas addOutput()
        {
            return addOutputAndReturnIt();
        }

        public void insertOutputField(int _outputField)
        {
            // Output fields start at output1Field (2), so field 2 maps to list position 0.
            int position = _outputField - output1Field;

            ValdaVo.MyCanvas output = new ValdaVo.MyCanvas(this);

            // Existing fields and connection start areas at or above the new field are shifted up
            // first, so the new output takes the freed number without colliding.
            updateOutputFieldsInserted(_outputField);
            updateConnectionsOutputInserted(_outputField);

            output.outputField = _outputField;
            outputEvents.Insert(position, output);

            Controls.Add(output);
            this.CalculateBoxSize();
            MainApp.Invalidate(true);
        }

        internal void addTimeOutEventToOutput1()
        {

            // Output 1 gets a time event whose condition is $StateTime >= 0, which is always true
            // once state time starts.
            AddItemToOutputs((MyCanvas)outputEvents[0], "TimeEvent", "    ", "$StateTime >=0", "T0");

        }

        public Connection getConnectionFromOutput(MyCanvas _mc)
        {
            ArrayList connections = MainApp.getAllSrcConnections(this);

            if (connections != null)
            {
                foreach (Connection c in connections)
                {
                    // A connection matches on either end area, so the first one found is returned
                    // even if more than one uses the field.
                    if (c.StartArea == _mc.outputField || c.EndArea == _mc.outputField)
                        return c;
                }
            }
            return null;
        }

        #endregion

        #region *** start new implementation of event listening

        internal void setEventLabelText()
        {
            // The start frame always shows the generic event text; other boxes take their text
            // from the start frame output that points to them.
            if (!initial && MainApp.getFrame0() != null)
            {
                if (this == MainApp.getFrame0())
                {
                    eventLabel.Text = Params.resTranslate("eventPanelText");
                    return;
                }

                // Search for the output that's connected to "me"
                MyCanvas e = this.getFrame0OutputConnectedToMe();

                if (e != null)
                {
                    if (e.OutputText == null)
                    {
                        eventLabel.BackColor = notConnectedColor;//make red
                        SetEmptyEventLabelText();
                        return;
                    }
                    else
                    {
                        eventToolTip.Active = false;
                        eventLabel.BackColor = connectedColor;//make green
                        if (isNotOccurredHandler)
                        {

                            if (notOccurredTime >= 0)
                            {
                                string seconds = "";
                                // The zero is passed as a separate format argument to pad seconds
                                // to two digits; 125 seconds gives minutes 2, "0", seconds 5,
                                // shown as 2:05.
                                if ((notOccurredTime % 60) < 10)
                                {
                                    seconds = "0";
                                }
								eventLabel.Text = string.Format(Params.resTranslate("No0Within1Min23SecText"), e.OutputText, notOccurredTime / 60, seconds, notOccurredTime % 60);
                            }
                            else
                            {
								eventLabel.Text = string.Format(Params.resTranslate("No {0}"), e.OutputText);
                            }
                        }
                        else
                        {
                            eventLabel.Text = e.OutputText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to delete the currently selected item. Used by the parent node manager.
        /// The starting node cannot be deleted.
        /// </summary>
        internal bool FrameIconComponent_DeleteCurrentItem()
        {
            // The start frame is never deleted; for other boxes the start frame output feeding
            // them is cleared first, before connections are removed and the label's event is lost.
            if (!nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
            {
                this.deleteFrame0OutputConnectedToMe();
                MainApp.removeAllConnections(this);

                this.Controls.Clear();
                containingPanel.Controls.Remove(this);
                MainApp.updateUserEvents();
                return true;
            }
            return false;
        }

        #endregion

        #region *** register user events

        public override ArrayList getUserEvents()
        {
            ArrayList userEvents = new ArrayList();
            foreach (MyCanvas c in outputEvents)
            {
                // Empty, blank and "FT=0:00" outputs are not user events; the type must be at
                // least 3 characters for the prefix below.
                if (c.OutputType != null && c.OutputText != null && !c.OutputText.Trim().Equals("") && !c.OutputText.Equals("FT=0:00"))
                {
                    String st = (c.OutputType).Substring(0, 3);

                    // Action and medication events are keyed by a 3-letter upper-case type prefix
                    // plus attributes, e.g. "MED" + attributes; all others use "OTH" plus the
                    // display text.
                    if (c.OutputType.Equals("ABCActionEvent") || c.OutputType.Equals("MiscActionEvent") || c.OutputType.Equals("MedicationEvent"))
                    {
                        userEvents.Add(st.ToUpper() + c.OutputAttr);
                    }
                    else
                    {
                        userEvents.Add("OTH" + c.OutputText);
                    }
                }
            }
            return userEvents;
        }

        #endregion

        #region *** get all double ouput connections *** MULTI-OUTPUT ***

        public MyCanvas getCanvasFromPartNum(int fieldNum)
        {
            // Field 1 is the input, so only larger numbers are looked up among the outputs.
            if (fieldNum > inputField)
            {
                foreach (MyCanvas c in outputEvents)
                {
                    if (c.outputField == fieldNum)
                        return c;
                }
            }
            return null;
        }

        public void updateOutputFieldsRemoved(int removedField)
        {
            foreach (MyCanvas c in outputEvents)
            {
                // Fields above the removed one shift down by one to keep the numbering contiguous;
                // updateConnectionsOutputRemoved must shift the connections the same way.
                if (c.outputField > removedField)
                {
                    c.outputField--;
                }
            }
        }

        private void updateOutputFieldsInserted(int insertedField)
        {
            foreach (MyCanvas c in outputEvents)
            {
                if (c.outputField >= insertedField)
                {
                    c.outputField++;
                }
            }
        }

        internal MyCanvas getFrame0OutputConnectedToMe()
        {
            ArrayList connections = MainApp.getAllDstConnections(this);
            if (connections == null) return null; // no connection

            // Only the first incoming connection is considered; a box with more incoming
            // connections uses just that one.
            Connection c = (Connection)connections[0]; // just one connection expected

            FrameIconComponent F0 = MainApp.getFrame0();
            foreach (MyCanvas mc in F0.outputEvents)
            {
                if ((mc).outputField == c.StartArea)
                {
                    return mc;
                }
            }
            return null;
        }

        private void deleteFrame0OutputConnectedToMe()
        {
            MyCanvas mc = this.getFrame0OutputConnectedToMe();
            if (mc != null)
            {
                mc.OutputAttr = null;
                mc.OutputText = null;
                mc.OutputCode = null;
                mc.OutputType = null;
            }
        }

        #endregion

        #region adding output logic *** MULTI-OUTPUT ***

        /// <summary>
        /// this function checks whether there is at least one free output on the frame0. If it finds an output field
        /// with no out going connection, this field will be returned. Otherwise new field will be added to the
        /// list of outputs and returned.
        /// </summary>
        internal MyCanvas getFreeOutput()
        {
            MyCanvas c = null;
            ArrayList connections = MainApp.getAllSrcConnections(this);
            // No outgoing connections means the first output is free.
            if (connections == null)
                return (MyCanvas)outputEvents[0]; // frame0 is empty, therefore there is no connection and return the first output

            foreach (MyCanvas mc in outputEvents)
            {
                c = mc;
                foreach (Connection d in connections) // looking for a start area, which has the same number as outputfield
                {
                    if (d.StartArea == (mc).outputField)
                    {
                        c = null; // set null, so to go to the next canvas
                        break;
                    }
                }
                if (c != null)
                { // found a canvas without an outgoing connection...return it
                    return c;
                }
            }
            // A new output is appended without an outputField or a control, unlike
            // insertOutputField.
            return addOutputAndReturnIt(); // no free connection, so add a new output and return it.
        }

        internal MyCanvas addOutputAndReturnIt()
        {
            MyCanvas c = new MyCanvas(this);
            this.outputEvents.Add(c);
            return c;
        }
        #endregion

        #region connection handling *** MULTI-OUTPUT ***


        public void updateConnectionsOutputRemoved(int removedField)
        {
            // Method is for removing connection attached outputs
            // and we need to have updated connection enteries so
            // that down connections are re-distributed accordingly

            ArrayList connections = MainApp.getAllSrcConnections(this);

            if (connections == null) return; // no connections



            foreach (Connection c in connections)
            {

                if (c.StartArea > removedField)
                {
                    c.StartArea--; // directly an integer accessible
                }
            }
        }

        private void updateConnectionsOutputInserted(int insertedField)
        {
            ArrayList connections = MainApp.getAllSrcConnections(this);

            if (connections == null) return; // no connections

            foreach (Connection c in connections)
            {
                if (c.StartArea >= insertedField)
                {
                    c.StartArea++; // directly an integer accessible
                }
            }
        }

        public ArrayList GetConnectionsToFrameFromOutput(FrameIconComponent owner, int srcArea)
        {
            ArrayList connections = MainApp.getAllSrcConnections(owner);
            ArrayList list = null;
            int size = 0;

            if (connections != null)
            {

                size = connections.Count;

                for (int i = 0; i < size; i++)
                {
                    Connection c = (Connection)connections[i];

                    if (c.StartArea == srcArea)
                    {
                        if (list == null)
                            list = new ArrayList();


                        list.Add(c);
                    }
                }
            }
            return list;
        }

        public void resetCanvasConnectionFlags()
        {
            foreach (MyCanvas mc in outputEvents)
            {
                mc.hasConnection = false;
            }
        }
        #endregion


        #region EVENT HANDLING

        #region EVENT BUTTON MOUSE EVENTS

        protected void OnEventButtonMouseDown(object sender, MouseEventArgs me)
        {
            // Equality rather than a flag test means Ctrl with any other modifier still clears the
            // selection.
            bool ctrlPressed = Control.ModifierKeys == Keys.Control;
            if (!ctrlPressed)
            {
                MainApp.unselectFrameIcons();
            }

            this.select();

            if (MainApp.DrawState == UserInterfaceStates.SIMPLE)
            {
                // Enable moving of the current icon
                this.isMoving = true;

                // Sets the offset (MUST BE SET BEFORE MOVING TAKES PLACE)
                if (listenForAdjust)
                {
                    // The pending adjustment is turned into an offset from the current location
                    // once, and must be applied before the press position is taken.
                    this.XPosAdjust = this.XPosAdjust - this.Location.X;
                    this.YPosAdjust = this.YPosAdjust - this.Location.Y;
                    this.listenForAdjust = false;
                }

                this.XPosPressed = me.X + this.XPosAdjust;
                this.YPosPressed = me.Y + this.YPosAdjust;

                this.XPosAdjust = 0;
                this.YPosAdjust = 0;
            }

            this.selectedItem = this;
        }

        /// <summary>
        /// Updates the visual cues, and does the moving logic if necessary
        /// </summary>
        protected void OnEventButtonMouseMove(object sender, MouseEventArgs me)
        {
            // Move events reapply the hover colour, since the colour can be reset while the mouse
            // is over the label.
            OnEventButtonMouseEnter(sender, me);
            OnMouseMove(sender, me);
        }

        protected void OnEventButtonMouseUp(object sender, MouseEventArgs me)
        {
            OnMouseUp(sender, me);
        }

        /// <summary>
        /// Handles the event button change behavior when colored buttons are hovered upon.
        /// </summary>
        protected void OnEventButtonMouseEnter(object sender, EventArgs e)
        {
            // If the event button is set to the connected color, set the event button to the connected color2 (to denote hover response)
            if (eventLabel.BackColor == connectedColor)
            {
                eventLabel.BackColor = connectedColor2;
            }
            else if (eventLabel.BackColor == notConnectedColor)
            {
                eventLabel.BackColor = notConnectedColor2;
            }
        }

        protected void OnEventButtonMouseLeave(object sender, EventArgs e)
        {
            // If the event button is set to the connected color2, set the event button to the connected color (to denote hover response)
            if (eventLabel.BackColor == connectedColor2)
            {
                eventLabel.BackColor = connectedColor;
            }
            else if (eventLabel.BackColor == notConnectedColor2)
            {
                eventLabel.BackColor = notConnectedColor;
            }
        }

        /// <summary>
        /// Respond to click events - user is given the chance to see the drawoptions panel if they currently can't
        /// </summary>
        protected void OnEventButtonClicked(object sender, EventArgs e)
        {
            if (eventsClicked != null)
            {
                eventsClicked(this, new EventArgs(), "");
            }
        }

        /// <summary>
        /// Respond to double-click events - user sees the currently selected event's options again
        /// </summary>
        public void OnEventButtonDoubleClicked(object sender, EventArgs e)
        {
            MyCanvas c = getFrame0OutputConnectedToMe();
            if (c != null && c.OutputType != null && c.OutputType != "" && c.OutputType != " ")
            {
                this.unselect();
                this.Invalidate();
                MainApp.OnEventsDblClicked(c, this);
            }
        }

        #endregion

        #region DIALOG INTERACTION LOGIC
        /// <summary>
        /// Interact with the opened dialog to change a color, object, etc. - Check to save data when events from the event button are
        /// received.
        /// </summary>
        public void OnEventDialogClosed(object sender, EventArgs e)
        {
            ScenarioElement dialog = (ScenarioElement)sender;
            if (dialog.DialogResult != DialogResult.OK)
                return;

            string oldText = this.eventLabel.Text;
            bool oldNot = isNotOccurredHandler;
            // A not-occurred handler with time -1 is the "never occurred" case and is compared
            // separately so switching between it and a timed handler counts as a change.
            bool oldNono = isNotOccurredHandler && notOccurredTime == -1;
            int oldTime = notOccurredTime;
            string newText = dialog.getIdentification();
            bool newNot = dialog.IsNotOccurred;
            bool newNono = dialog.IsNeverOccurred;
            if (newText != null && newText != "")
            {
                if (!newText.Equals(oldText) || (newNot != oldNot) || (newNono != oldNono) || (oldTime != dialog.NotOccurredTimeMinutes * 60 + dialog.NotOccurredTimeSeconds))
                {
                    // A not-occurred choice with a 0:00 time is stored the same way as "never
                    // occurred", with time -1.
                    if (dialog.IsNeverOccurred
                      || (dialog.IsNotOccurred && dialog.NotOccurredTimeMinutes == 0 && dialog.NotOccurredTimeSeconds == 0))
                    {
                        isNotOccurredHandler = true;
                        notOccurredTime = -1;
                        eventLabel.Text = string.Format(Params.resTranslate("No {0}"), newText);
                    }
                    else if (dialog.IsNotOccurred)
                    {
                        isNotOccurredHandler = true;
                        notOccurredTime = (dialog.NotOccurredTimeMinutes * 60) + dialog.NotOccurredTimeSeconds;

                        string seconds = "";
                        if (dialog.NotOccurredTimeSeconds < 10)
                        {
                            seconds = "0";
                        }
						eventLabel.Text = string.Format(Params.resTranslate("No0Within1Min23SecText"), newText, dialog.NotOccurredTimeMinutes, seconds, dialog.NotOccurredTimeSeconds);
                    }
                    else
                    {
                        isNotOccurredHandler = false;
						eventLabel.Text = newText;
                    }
                    this.eventToolTip.Active = false;

                    MyCanvas c = getFrame0OutputConnectedToMe();
                    if (c != null)
                    {
                        string newCompType = dialog.Name;
                        string newAttr = dialog.getAttributes();
                        string newCode = dialog.getAssociatedCode();

                        // The undo entry is built from the output's old values before they are
                        // overwritten below.
                        MainApp.undoRedoManager.ChangedEvent(newCompType, c.OutputType, nativeID, 1,
                            c.OutputAttr, c.OutputCode, c.OutputText, newAttr, newCode, newText, oldNot, isNotOccurredHandler, oldTime, notOccurredTime);

                        c.OutputType = newCompType;
                        c.OutputAttr = newAttr;
                        c.OutputText = newText;
                        c.OutputCode = newCode;

                        eventLabel.BackColor = connectedColor;                  //make green
                    }

                    MainApp.updateUserEvents();
                    ScenEdit.setFileChanged();
                }
            }
            // The dialog is disposed only on OK; other results return early above without
            // disposing it.
            dialog.Dispose();
        }
        #endregion

        #region FRAME RENDER LISTENERS

        #region Draw Event Handlers

        protected void OnFrameIconComponentRedrawn(object sender, PaintEventArgs e)
        {
            DrawTheBorder(e.Graphics);
        }

        public override void DrawToPrint(System.Drawing.Graphics _gfx)
        {
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;

            System.Drawing.Rectangle bounds = this.Bounds;
            System.Drawing.Rectangle eLBounds = new Rectangle(bounds.X + eventLabel.Location.X, bounds.Y + eventLabel.Location.Y,
                                                                eventLabel.Width, eventLabel.Height);

            System.Drawing.Rectangle lbBounds = new System.Drawing.Rectangle(bounds.X + actions.Location.X,
                                        bounds.Y + actions.Location.Y, actions.Width, actions.Height);


            // Printing draws the box from its bounds rather than the live controls, so colours map
            // only to the connected and not-connected brushes.
            _gfx.FillRectangle(Brushes.White, bounds);
            _gfx.DrawRectangle(Pens.Black, bounds);

            if (eventLabel.BackColor == notConnectedColor)
                _gfx.FillRectangle(notConnectedBrush, eLBounds);
            else
                _gfx.FillRectangle(connectedBrush, eLBounds);

            _gfx.DrawRectangle(Pens.Black, eLBounds);
            _gfx.DrawRectangle(Pens.Black, lbBounds);

            _gfx.DrawString(eventLabel.Text, eventLabel.Font, Brushes.Black, eLBounds, format);

            int c = 0;
            int _itemH = actions.ItemHeight;
            foreach (string s in actions.Items)
            {
                // Items that would overflow the list's height are not printed.
                if ((c + 1) * _itemH > lbBounds.Height)
                {
                    break;
                }
                // Item rectangles use this.Location rather than bounds, which are the same origin
                // for the box.
                _gfx.DrawString(s, actions.Font, Brushes.Black, new Rectangle(
                    this.Location.X + actions.Location.X, Location.Y + actions.Location.Y + _itemH * c, actions.Width, _itemH));
                c++;
            }
        }
        #endregion

        #endregion

        #endregion CLASS

    }
}
