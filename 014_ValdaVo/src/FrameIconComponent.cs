/*
 * Implements one frame on the scenario editing panel: an inherited actions list at the top, a row
 * of MyCanvas output boxes along the bottom, and, for the start frame only, an info list above the
 * actions. The tokenizer constructor reads the frame back from the tagged text that ToString
 * writes. When MainApp.DrawState is 3, dragging from the actions list (part 1) or from an output
 * (parts 2 and up) draws a temporary blue line straight onto the containing panel. On release,
 * checkConnectionRules joins one frame's output to another frame's actions list. Inserting or
 * removing an output renumbers both the canvases and the stored connections, and edits are
 * recorded with the undo/redo manager.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using static ValdaVo.SupportClass;
using OpenSaveLibrary;
namespace ValdaVo
{
	
	
	/// <summary>
	/// Denna klassen hanterar de komponenter som är system med en egen rubrik och List. De ingår
	/// </summary>
	public class FrameIconComponent : BaseFrameIconComponent
	{
		private const int UNDEFINED = -1;
		/// <summary>
		/// Part number of the actions list. It is used as lineStartPart when a drag begins on the
		/// actions list, and as the end area of connections created through the state-transition
		/// dialog.
		/// </summary>
		private const int inputField = 1;
		private bool bInternalRecursiveFlag;
		/// <summary>
		/// Start and end of the temporary drag line, in this component's client coordinates;
		/// drawLineInParentPanel offsets them by Location to paint on the panel.
		/// </summary>
		private System.Drawing.Point lineStartPoint;
		private System.Drawing.Point lineEndPoint;
		private InfoListBox additionalInfo;
		/// <summary>
		/// Output canvases in display order. The canvas at index i carries outputField i + 2,
		/// because part 1 is the actions list. The saved "#Output" numbers, LoadEvent's n - 1
		/// lookup and insertOutputField's index all depend on this mapping.
		/// </summary>
		public System.Collections.ArrayList outputEvents;
		/// <summary>
		/// One context menu shared by every output canvas. Index 1 is the delete-output item, and
		/// index 2 is swapped between add-comment and delete-comment by OnPopup.
		/// </summary>
		private System.Windows.Forms.ContextMenu popup;
		private MenuItem addOutputItem;
		private MenuItem deleteOutputItem;
		private MenuItem addCommentItem;
		private MenuItem deleteCommentItem;
		/// <summary>
		/// The handlers are kept in fields so that each menu item and each canvas reuses the same
		/// delegate instance.
		/// </summary>
		private System.EventHandler DeleteOutputListener;
		private System.EventHandler AddOutputListener;
		private System.EventHandler AddCommentListener;
		private System.EventHandler DeleteCommentListener;

		private event System.Windows.Forms.PaintEventHandler MyPaintEventListener;
		/// <summary>
		/// Created in InitializeEventHandlers before any canvas is wired, so every canvas,
		/// including those added later, shares this paint handler.
		/// </summary>
		private event System.Windows.Forms.PaintEventHandler MyCanvasPaintListener;
		public event ScenEdit.EventsClickedHandler EventsClicked;

		/// <summary>
		/// Written to the save text as outputCounter - 1 under "#numOfEventOutputs";
		/// removeSelectedOutput decrements it.
		/// </summary>
		private int outputCounter = 1;
		/// <summary>
		/// Part number where the current drag began, or -1 when no connection drag is in progress.
		/// Mouse-up handlers reset it to -1 after each attempt.
		/// </summary>
		private int lineStartPart = -1;
		/// <summary>
		/// The output targeted by the context menu and by the comment actions. It is set by right
		/// mouse-down, click or double-click, and cleared after an output is removed.
		/// </summary>
		private MyCanvas selectedOutput = null;
		private bool frameConnected = false;
		public bool removeOutput = false;
		/// <summary>
		/// True only for the start frame; it decides whether additionalInfo exists and whether
		/// CalculateBoxSize reserves height for it.
		/// </summary>
		private bool displayAdditionalInfo = false;

		public bool bRecursiveFlag
		{
			get
			{
				return bInternalRecursiveFlag;
			}
			
			set
			{
				bInternalRecursiveFlag = value;
			}
			
		}
		/// <summary>
		/// Kontruktor för FrameIconComponent.
		/// </summary>
		/// <param name="_title">Eventframens namn</param>
		/// <param name="_main">ScenEdit-applikationen</param>
		/// <param name="_containingPanel">JPanel:en som innehåller objektet</param>
		public FrameIconComponent(System.String _title, ScenEdit _main, BigPanel _containingPanel):base(_title, _main, _containingPanel)
		{
			// alignOutputEvents gives the three default canvases their real bounds before
			// CalculateBoxSize sizes the whole frame.
			CommonInitialization();
			
			alignOutputEvents(); //The outputs are aligned according to the size of the component.
			CalculateBoxSize();
		}
		
        public FrameIconComponent(System.String _title, ScenEdit _main, BigPanel _containingPanel, SupportClass.Tokenizer st)
            : base(_title, _main, _containingPanel)
        {
			// Starts from the same three default outputs as a new frame; "#numOfEventOutputs"
			// later adds only the extra ones.
			CommonInitialization();

			// Tags are tested by separate if statements rather than else-if. A token read as the
			// follower of "#relativeX" that is not "#relativeY" is therefore still checked against
			// the later tags in the same pass and is not lost.
			while (st.HasMoreTokens())
			{
                String tagText = st.NextToken();
				// The end tag finishes loading early. Reaching the end of the tokens instead falls
				// through to the CalculateBoxSize call after the loop.
				if (tagText.Equals("#EndFrameIconComponent"))
				{
					CalculateBoxSize();
					return ;
				}
				// x and y are reset on every pass; Location changes only when "#relativeX" is
				// immediately followed by "#relativeY" with a value.
				int x = 0, y = 0;
                
				if (tagText.Equals("#relativeX"))
				{
					if (st.HasMoreTokens())
					{
					    String tmp = st.NextToken();
						// Values are written by ToString with a leading '#', and StripCommentChar
						// is applied to each value before it is parsed.
						tmp = StripCommentChar(tmp);
						x = System.Int32.Parse(tmp);
					}
					if (st.HasMoreTokens())
					{
						tagText = st.NextToken();
						if (tagText.Equals("#relativeY"))
						{
							if (st.HasMoreTokens())
							{
							    String tmp = st.NextToken();
								tmp = StripCommentChar(tmp);
								y = System.Int32.Parse(tmp);
                                Location = new Point(x, y);
							}
						}
					}
				}
                if (tagText.Equals("#numOfEventOutputs"))
				{
					if (st.HasMoreTokens())
					{
					    String tmp = st.NextToken();
						tmp = StripCommentChar(tmp);
						// For example, a saved count of 5 adds 2 outputs to the three defaults,
						// giving 5 canvases. A count of 3 or less adds none, because the loop does
						// not run.
						int nrOfEventOutputs = System.Int32.Parse(tmp)-3; //Decrease by three due to that three outputs were initially created.
						for (int k = 0; k < nrOfEventOutputs; k++)
							addOutput();
					}
				}
                if (tagText.Equals("#displayName"))
				{
					if (st.HasMoreTokens())
					{
						String tmp = st.NextToken();
						if (!tmp.Trim().Equals(""))
						{
							// The old title's name mapping is released first, and
							// GetFreeDisplayTitle then supplies a title that no other frame uses.
							// A blank saved name keeps the current title.
							MainApp.removeNameMapping(GetDisplayTitle());
							SetDisplayTitle(MainApp.GetFreeDisplayTitle(StripCommentChar(tmp)));
						}
					}
				}
                if (tagText.Equals("#preferredWidth"))
				{
					if (st.HasMoreTokens())
					{
					    String tmp = st.NextToken();
						tmp = StripCommentChar(tmp);
						preferredWidth = System.Int32.Parse(tmp);
					}
				}
                if (tagText.Equals("#preferredHeight"))
				{
					if (st.HasMoreTokens())
					{
					    String tmp = st.NextToken();
						tmp = StripCommentChar(tmp);
						preferredHeight = System.Int32.Parse(tmp);
						// Recording the loaded height stops CalculateBoxSize from auto-growing the
						// frame past the saved size.
						loadedPreferredHeight = preferredHeight;
					}
				}
                if (tagText.Equals("#listOfactionItems"))
				{
					readActionItems(st);
				}
                // "#OutputWithComment" has to be tested before "#Output", which is its prefix.
                // Substring(18) skips the 18 characters of the longer tag, so
                // "#OutputWithComment2" gives n = 2.
                if (tagText.StartsWith("#OutputWithComment"))
				{
					System.String myParameter = tagText.Substring(18);
					int n = System.Int32.Parse(myParameter);
					LoadEventWithComment(st, n);
				}
                else if (tagText.StartsWith("#Output"))
				{
                    // Substring(7) skips "#Output", so "#Output3" gives n = 3, which LoadEvent
                    // places at index 2 (outputField 4).
                    System.String myParameter = tagText.Substring(7);
                    int n = System.Int32.Parse(myParameter);
                    LoadEvent(st, n);
				}
			}
			CalculateBoxSize();
		}
		
		/// <summary>
		/// Constructor code common to all the loading/non-loading scenario constructors
		/// </summary>
		protected void  CommonInitialization()
		{
			// Creates the three default outputs. removeSelectedOutput refuses to go below three,
			// so later divisions by the output count see at least three.
			outputEvents = new ArrayList(3);
			
			//Add three outputs by default
			for (int k = 0; k < 3; k++)
			{
				MyCanvas mc = new MyCanvas(this);
				mc.Name = "nr. " + k;
				
				mc.BorderStyle = BorderStyle.FixedSingle;
				
				// The bounds set here are placeholders until alignOutputEvents lays the canvases
				// out.
				mc.Bounds = new Rectangle(0, 100, 20, 20);
				mc.Anchor = AnchorStyles.Bottom;
				outputEvents.Add(mc);
				this.Controls.Add(mc);
			}
			
			// Must run after the three canvases exist, because it wires handlers onto
			// outputEvents[0..2].
			InitializeEventHandlers(); //Adding mouse event handlers to the controls
            
			// Only the start frame, identified by the untranslated internal name, gets the
			// patient/monitor info list.
			if (nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
				displayAdditionalInfo = true;
			
			if (displayAdditionalInfo)
			{
				additionalInfo = new InfoListBox();
				
				additionalInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				additionalInfo.Height = 40;
				additionalInfo.BorderStyle = BorderStyle.None;
				// Uses the font family of the inherited actions list, so actions must already
				// exist from the base constructor.
				additionalInfo.Font = new Font(actions.Font.FontFamily.Name, 10);
				additionalInfo.ItemHeight = additionalInfo.Font.Height;
				
				// The info list forwards its mouse events to the same handlers as the actions
				// list, so dragging or connecting from it behaves like the actions area.
				additionalInfo.MouseEnter += new System.EventHandler(this.OnActionsMouseEnter);
				additionalInfo.MouseDown += new MouseEventHandler(this.OnActionsMouseDown);
				additionalInfo.MouseUp += new MouseEventHandler(this.OnActionsMouseUp);
				additionalInfo.MouseMove += new MouseEventHandler(this.OnActionsMouseMove);
				
				Controls.Add(additionalInfo);
				
				//Page info
				String patientPrefix = Params.resTranslate("Patient") + ": ";
				PatientInfoItem pt = new PatientInfoItem (MainApp,patientPrefix);
				additionalInfo.AddInfoItem(pt);
				
				//Monitor info
				String monitorPrefix = Params.resTranslate("Monitor")+": ";
				// The monitor prefix gains the layout description only when MainApp has one;
				// otherwise the line shows just the translated label.
				if (MainApp.monitorLayoutDescription != null)
				{
					monitorPrefix += MainApp.monitorLayoutDescription; 
				}
				MonitorInfoItem mt= new MonitorInfoItem (MainApp,monitorPrefix);
				additionalInfo.AddInfoItem(mt);
				
				//Patient context menu
				MenuItem delPatientDesc = new MenuItem(Params.resTranslate("menuItemEditPatientDelete"));
				delPatientDesc.Click += new System.EventHandler(this.delPatientDesc_Click);
				additionalInfo.PatientContextMenu.GetContextMenu().MenuItems.Add(delPatientDesc);
				
				//Monitor context menu
				MenuItem delMonitorLayout = new MenuItem(Params.resTranslate("menuItemEditMonitorDelete"));
				delMonitorLayout.Click += new System.EventHandler(this.delMonitorLayout_Click);
				additionalInfo.MonitorContextMenu.GetContextMenu().MenuItems.Add(delMonitorLayout);
			}
			
			//Start frames don't get to rename frames because it causes problems with
			//the system
			if (!nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
				AllowRenameFrame = true;
		}
		
		/// <summary>
		/// Empties the monitor configuration display in the start frame
		/// </summary>
		private void  delMonitorLayout_Click(System.Object sender, System.EventArgs e)
		{
            // Forwards the menu click to MainApp, which owns the monitor layout data shown in the
            // info list.
            MainApp.OnMenuMonitorDelete(sender, e);
		}
		
		/// <summary>
		/// Empties the patient description (erase name and description)
		/// </summary>
		private void  delPatientDesc_Click(System.Object sender, System.EventArgs e)
		{
            // Forwards the menu click to MainApp, which owns the patient description shown in the
            // info list.
            MainApp.OnMenuPatientDelete(sender, e);
		}
		
		/// <summary>
		/// Initializes the required event handlers.
		/// </summary>
		private void  InitializeEventHandlers()
		{
			MyPaintEventListener = new System.Windows.Forms.PaintEventHandler(this.OnFrameIconComponentRedrawn);
			this.Paint += MyPaintEventListener;
			
			MyCanvasPaintListener = new System.Windows.Forms.PaintEventHandler(this.OnCanvasPaint);
			
			//Creates and initializes the popup menu
			popup = new ContextMenu();
			AddOutputListener = new System.EventHandler(this.OnPopupAdd);
			DeleteOutputListener = new System.EventHandler(this.OnPopupDelete);
            AddCommentListener = new System.EventHandler(this.OnPopupComment);
            DeleteCommentListener = new System.EventHandler(this.OnPopupCommentDelete);

            // All four items are created here, but only three are placed in the menu.
            // deleteCommentItem is swapped in by OnPopup when the selected output has a comment.
            addOutputItem = new MenuItem(Params.resTranslate("popupAddEventOutputText"), AddOutputListener);
			deleteOutputItem = new MenuItem(Params.resTranslate("popupDeleteEventOutputText"), DeleteOutputListener);
            addCommentItem = new MenuItem(Params.resTranslate("AddCommentText"), AddCommentListener);
            deleteCommentItem = new MenuItem(Params.resTranslate("DeleteCommentText"), DeleteCommentListener);

			popup.MenuItems.Add(addOutputItem);
			popup.MenuItems.Add(deleteOutputItem);
			popup.MenuItems.Add(addCommentItem);
            popup.Popup += new System.EventHandler(this.OnPopup);
			
			// Only the three default canvases are wired here; addOutput and insertOutputField wire
			// each new canvas themselves.
			for (int k = 0; k < 3; k++)
				InitOutputEventHandlers((MyCanvas) outputEvents[k]);
		}
		
		private void  InitOutputEventHandlers(MyCanvas mc)
		{
			// Add the motion & click listeners:
			mc.DoubleClick += new System.EventHandler(this.localEventsDoubleClicked);
			mc.Click += new System.EventHandler(this.localEventsClicked);
			mc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.localEventsMouseDown);
			mc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.localEventsMouseMove);
			mc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.localEventsMouseUp);
			mc.MouseEnter += new System.EventHandler(this.localEventsMouseEnter);

			mc.Paint += MyCanvasPaintListener;
			// Every canvas points at the same popup, so OnPopup relies on selectedOutput, set on
			// right mouse-down, to know which output was clicked.
			mc.ContextMenu = popup;
		}
		
		/// <summary>
		/// Converts The Component To Save-string
		/// </summary>
		/// <returns>Returns a description of how the Framecomponent should be
		/// saved;</returns>
		public  override System.String ToString()
		{
			// The text is a header line with native ID and absolute position, then tag/value line
			// pairs that the tokenizer constructor reads in any order, then action items, outputs
			// and the two end tags.
			System.String strRepresentation = "";
			
			System.Drawing.Point abPos = MainApp.getAbsPosition(this.Location);
			
			strRepresentation = "#FrameIconComponent" + "\t" + nativeID + "\t" + abPos.X + "\t" + abPos.Y + "\n";

			int x = abPos.X;
			int y = abPos.Y;

			strRepresentation += "#displayName"+"\n";
			strRepresentation += "#" + GetDisplayTitle() + "\n";

			strRepresentation += "#relativeX"+"\n";
			// The absolute position from getAbsPosition is written again under
			// "#relativeX"/"#relativeY", and loading assigns these values straight to Location.
			strRepresentation += "#" + x + "\n";

			strRepresentation += "#relativeY"+"\n";
			strRepresentation += "#" + y + "\n";

			strRepresentation += "#numOfEventOutputs"+"\n";
			strRepresentation += "#" + (outputCounter-1) + "\n";

			strRepresentation += "#preferredWidth"+"\n";
			strRepresentation += "#" + preferredWidth + "\n";

			strRepresentation += "#preferredHeight"+"\n";
			strRepresentation += "#" + preferredHeight + "\n";

			strRepresentation += ActionItemSaveString();
			strRepresentation += EventSaveString();

            strRepresentation += "#End" + "\n";
			strRepresentation += "#EndFrameIconComponent" + "\n";
			
			return strRepresentation;
		}
		
		private System.String EventSaveString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			foreach (MyCanvas ec in outputEvents)
			{
				// Only outputs that carry an event are written; empty canvases are rebuilt by the
				// output count on load.
				if (ec.OutputText != null)
				{
					if (ec.Comment == null || ec.Comment.Trim().Equals(""))
					{
						buffer.Append("#Output");
						// Fields are written one lower so the number matches LoadEvent's 1-based
						// index. For example, outputField 2 is written as "#Output1" and loaded at
						// index 0.
						buffer.Append(ec.outputField - 1);
						buffer.Append("\n#");
						buffer.Append(ec.OutputType);
						buffer.Append("\n#");
						buffer.Append(ec.OutputAttr);
						buffer.Append("\n");
					}
					else
					{
						buffer.Append("#OutputWithComment");
						buffer.Append((ec.outputField-1));
						buffer.Append("\n#");
						buffer.Append(ec.OutputType);
						buffer.Append("\n#");
						buffer.Append(ec.OutputAttr);
						buffer.Append("\n#");
						buffer.Append(ec.Comment);
						buffer.Append("\n");
					}
				}
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Loads an Event from file. The event is inserted in the specified outputfield.
		/// </summary>
		private void  LoadEvent(SupportClass.Tokenizer st, int n)
		{
			//Load the event
			ScenarioElement se;
			
			// Both value tokens are read before the element type is checked, so an unknown type
			// still consumes its lines and the tokenizer stays in step with the next tag.
			String tagSE = st.NextToken();
			String se_type = StripCommentChar(tagSE);

            tagSE = st.NextToken();
            String tagSE2 = StripCommentChar(tagSE);

			// A fresh ScenarioElement for the saved type decodes the attribute string, which
			// yields the display text and code stored on the canvas.
			se = ScenEdit.getScenarioElement(se_type);
			if (se != null)
			{
				se.UnPackAttributes(tagSE2);
				
				// An output number beyond the current canvas count is dropped without error.
				if (outputEvents.Count < n)
					return ;
				
				MyCanvas tmp = (MyCanvas) outputEvents[n - 1];
				tmp.OutputAttr = tagSE2;
				tmp.OutputType = se_type;
				tmp.OutputText = se.getIdentification();
				tmp.OutputCode = se.getAssociatedCode();
				se.Dispose();
			}
		}
		
		/// <summary>
		/// Loads an Event from file with a comment
		/// </summary>
		private void  LoadEventWithComment(SupportClass.Tokenizer st, int n)
		{
			System.String comment = null;
			ScenarioElement se;
			ScenarioElement se2 = null;
			
			String tagSE;
			
			tagSE = st.NextToken();
			System.String se_type = StripCommentChar(tagSE);
			
			tagSE = st.NextToken();
			System.String tagSE_backup = StripCommentChar(tagSE);
			
			tagSE = st.NextToken();
			comment = StripCommentChar(tagSE);
			// The comment is decoded by a separate "DebriefCommentAction" element, whose
			// associated code becomes the canvas's CommentOutputText.
			se2 = ScenEdit.getScenarioElement("DebriefCommentAction");
			if (se2 != null)
				se2.UnPackAttributes(comment);
			
			se = ScenEdit.getScenarioElement(se_type);
			if (se != null)
			{
				se.UnPackAttributes(tagSE_backup);
				
				if (outputEvents.Count < n)
					return ;
				
				MyCanvas tmp = (MyCanvas) outputEvents[n - 1];
				tmp.OutputAttr = tagSE_backup;
				tmp.OutputType = se_type;
				tmp.OutputText = se.getIdentification();
				tmp.OutputCode = se.getAssociatedCode();
				tmp.Comment = comment;
				if (comment != null && se2 != null)
					tmp.CommentOutputText = se2.getAssociatedCode();
				se.Dispose();
			}
		}
		
		/// <summary>
		/// Updates the information included in the Frame0 component
		/// </summary>
		internal void  UpdateInfoView()
		{
			// additionalInfo exists only on the start frame, so this is meaningful only there.
			additionalInfo.RefreshView();
			additionalInfo.Invalidate();
		}
		
		/// <summary>
		/// ScenarioElements call this method when a new attribute list should be set.
		/// </summary>
		/// <param name="se"></param>
		/// <param name="destination"></param>
		public override void onRequestFinished(ScenarioElement se, System.Object destination, bool addToUndoRedo)
		{
			if (se == null)
				return ;
			
			// Only canvas destinations are handled here; any other destination goes straight to
			// the base implementation below.
			if (destination is MyCanvas)
			{
				//Director program specific: Two parts are used to preserve Debrief comments and actions
				if (se.Name.Equals("DebriefCommentAction"))
				{
					if (addToUndoRedo)
					{
						// A canvas without a comment records an added comment. An existing comment
						// records a change from the values in Params.LAST_DIALOG_SHOWN_*, which
						// hold what the dialog last showed. Both record with selectedOutput's
						// field, not destination's.
						if (((MyCanvas) destination).Comment == null)
						{
							MainApp.undoRedoManager.AddedComment(nativeID, this.selectedOutput.outputField, se.getAttributes(), se.getAssociatedCode());
						}
						else
						{
							MainApp.undoRedoManager.ChangedComment(nativeID, this.selectedOutput.outputField, Params.LAST_DIALOG_SHOWN_ATTRIBUTES, Params.LAST_DIALOG_SHOWN_CODE, se.getAttributes(), se.getAssociatedCode());
						}
					}
					((MyCanvas) destination).Comment = se.getAttributes();
					((MyCanvas) destination).CommentOutputText = se.getAssociatedCode();
				}
				else
				{
					if (addToUndoRedo)
					{
						// The undo entry pairs the previous type, attributes, code and ID from the
						// last dialog with the new values from se, so undo can restore the old
						// event on this output.
						MainApp.undoRedoManager.ChangedEvent(se.Name, Params.LAST_DIALOG_SHOWN_TYPE, nativeID, ((MyCanvas) destination).outputField, Params.LAST_DIALOG_SHOWN_ATTRIBUTES, Params.LAST_DIALOG_SHOWN_CODE, Params.LAST_DIALOG_SHOWN_ID, se.getAttributes(), se.getAssociatedCode(), se.getIdentification());
					}
					SetEventData((MyCanvas) destination, se.Name, se.getIdentification(), se.getAssociatedCode(), se.getAttributes());
				}
			}
			
			// Runs for every non-null element, including after the canvas branches above.
			base.onRequestFinished(se, destination, addToUndoRedo);
		}
		
		private void  SetEventData(MyCanvas eventOutput, System.String compType, System.String id, System.String code, System.String attr)
		{
			// The canvas itself stores the event; RestoreText only triggers a repaint so
			// OnCanvasPaint recolours it.
			eventOutput.OutputType = compType;
			eventOutput.OutputText = id;
			eventOutput.OutputCode = code;
			eventOutput.OutputAttr = attr;
			
			RestoreText(eventOutput);
		}

		public System.String GetAttributesOfSelectedEvent(System.String compType)
		{
			// Returns "" when nothing is selected, the selected output is empty, or it holds a
			// different type, so callers get no attributes from an unrelated event.
			String attr = "";
			if (selectedOutput != null)
			{
				if (selectedOutput.OutputType != null)
				{
					if (selectedOutput.OutputType.Equals(compType))
						attr = selectedOutput.OutputAttr;
				}
			}
			return attr;
		}
		
		protected override void  ResizeThisComponent()
		{
			// Canvases are realigned before the base resize.
			alignOutputEvents();
			base.ResizeThisComponent();
		}
		
		/// <summary>
		/// If the component is resized, then the size is set and all parts are aligned correctly.
		/// </summary>
		public void  setSize(Size newSize)
		{
			Width = newSize.Width;
			Height = newSize.Height;
			// Only the width becomes preferred; the next CalculateBoxSize derives height from
			// preferredHeight again.
			preferredWidth = newSize.Width;
			
			alignOutputEvents();
			Invalidate(true);
		}
		
		
		protected void  alignOutputEvents()
		{
			int nrOfCanvasEvents = outputEvents.Count;
			
			int canvsWidth = this.Size.Width - (2*offsetX);
			//Calculated the height of one of the OutputEvent Canvases
			int pref2Height = (int)(this.pref2Height * (System.Windows.Forms.Form.GetAutoScaleSize(this.Font).Height / 13f));
			// The inner width is split evenly. For example, width 200 with offsetX 5 leaves 190,
			// and three outputs get 63 each at x = 5, 68 and 131. Each canvas is one pixel wider
			// so neighbouring borders overlap.
			int canvsWidthWithOffset = canvsWidth / nrOfCanvasEvents;
			int canvsYPos = this.ClientRectangle.Bottom - offsetY - pref2Height;
			
			//No more empty spaces between the Canvases
			int xPos = 0 ;

            for (int j = 0; j < nrOfCanvasEvents; j++)
            {
                MyCanvas mc = (MyCanvas)outputEvents[j];

                mc.Bounds = new Rectangle(offsetX + xPos * canvsWidthWithOffset, canvsYPos, canvsWidthWithOffset + 1, pref2Height);                
                xPos++;
            }
			Update();
		}
		
		protected override void  CalculateBoxSize()
		{
			// The value 37 is added to the row height of the actions list to give the list area's
			// height.
			int pref1Height = 37;
			
			Font f = actions.Font;
			int linespace = f.Height;
			int nrOfItems = actions.Items.Count;
			// An empty actions list is sized as one row, so the list never collapses to zero
			// height.
			nrOfItems = (nrOfItems == 0)?1:nrOfItems;
			int listHeight = nrOfItems * linespace + pref1Height;
			
			int pref2Height = (int)(this.pref2Height * (System.Windows.Forms.Form.GetAutoScaleSize(this.Font).Height / 13f));
			
			//Check if its time to update the preferred height.
			if ((listHeight > maxPref1Height || preferredHeight == -1) && loadedPreferredHeight==-1)
			{
				maxPref1Height = listHeight;
				preferredHeight = (3 * offsetY) + listHeight + pref2Height;
			}
			else if (listHeight > maxPref1Height)
				maxPref1Height = listHeight;
			
			int pref0Height = 0;
			if (displayAdditionalInfo)
				pref0Height = additionalInfo.Height;
			
			// The start frame's info list height is added on top of preferredHeight, so the list
			// and outputs keep their own space.
			Size = new Size(preferredWidth, preferredHeight + pref0Height);
			
			int frame0Width = preferredWidth - (2*offsetX);
			// The actions list fills what remains between the top offset, the info list and the
			// output row.
			int frame0Height = preferredHeight - (3*offsetY) - pref2Height;
			
			if (displayAdditionalInfo)
				additionalInfo.Bounds = new Rectangle(offsetX, offsetY, frame0Width, additionalInfo.Height);

			actions.Bounds = new Rectangle(offsetX, pref0Height+offsetY, frame0Width, frame0Height);
			
			alignOutputEvents();
			Invalidate(true);
			Update();
		}

		/// <summary>
		/// Draws a line with an arrow head in the containing panel. The points are relative
		/// to this component.
		/// </summary>
		public void drawLineInParentPanel(System.Drawing.Pen thePen, System.Drawing.Graphics g, System.Drawing.Point start, System.Drawing.Point end)
		{
			// Points arrive in this component's client coordinates and are shifted by Location
			// into containing-panel coordinates.
			int originX = this.Location.X;
			int originY = this.Location.Y;
			int startX = start.X + originX;
			int startY = start.Y + originY;
			int endX = end.X + originX;
			int endY = end.Y + originY;
			double arrowLength = 10d;
			double arrowAngle = 25d;
			double lineAngle = 0d;

			// The angle is measured from the vertical axis (Atan of dx/dy), so Sin gives x and Cos
			// gives y offsets. A horizontal line would divide by zero and gets a fixed angle
			// instead, with its sign chosen by direction.
			if (endY - startY == 0)
			{
				if (endX < startX)
					lineAngle = -1.5707;
				else
					lineAngle = 1.5707;
			}
			else
				lineAngle = System.Math.Atan((double)(endX - startX) / (double)(endY - startY));

			// The two barbs are the line angle rotated 25 degrees each way, 10 pixels long.
			double leftAngle = lineAngle + arrowAngle * System.Math.PI / 180d;
			double rightAngle = lineAngle - arrowAngle * System.Math.PI / 180d;
			int leftDX = (int)(arrowLength * System.Math.Sin(leftAngle));
			int leftDY = (int)(arrowLength * System.Math.Cos(leftAngle));
			int rightDX = (int)(arrowLength * System.Math.Sin(rightAngle));
			int rightDY = (int)(arrowLength * System.Math.Cos(rightAngle));

			//The arrow head is placed a third of the way back from the end point
			double lineLength = System.Math.Sqrt(System.Math.Pow((double)(endX - startX), 2d) + System.Math.Pow((double)(endY - startY), 2d));
			int shiftX = (int)(lineLength / 3d * System.Math.Sin(lineAngle));
			int shiftY = (int)(lineLength / 3d * System.Math.Cos(lineAngle));

			// Atan loses the line's direction, so each branch picks whether to step back toward
			// the start and which way the barbs point. For example, from (0,0) to (0,30) the third
			// branch moves the tip to (0,20) and draws barbs from about (-4,11) and (4,11).
			if (endX > startX && endY > startY)
			{
				endX -= shiftX;
				endY -= shiftY;
				g.DrawLine(thePen, endX - leftDX, endY - leftDY, endX, endY);
				g.DrawLine(thePen, endX - rightDX, endY - rightDY, endX, endY);
			}
			else if (endX == startX && endY < startY)
			{
				endX += shiftX;
				endY += shiftY;
				g.DrawLine(thePen, endX + leftDX, endY + leftDY, endX, endY);
				g.DrawLine(thePen, endX + rightDX, endY + rightDY, endX, endY);
			}
			else if (endX < startX && endY > startY || endX == startX || endY == startY)
			{
				endX -= shiftX;
				endY -= shiftY;
				g.DrawLine(thePen, endX - leftDX, endY - leftDY, endX, endY);
				g.DrawLine(thePen, endX - rightDX, endY - rightDY, endX, endY);
			}
			else
			{
				endX += shiftX;
				endY += shiftY;
				g.DrawLine(thePen, endX + leftDX, endY + leftDY, endX, endY);
				g.DrawLine(thePen, endX + rightDX, endY + rightDY, endX, endY);
			}

			// The full line is drawn after the arrowhead, from the original unshifted end point.
			g.DrawLine(thePen, start.X + originX, start.Y + originY, end.X + originX, end.Y + originY);
		}

        protected override void OnResizeDone(Size previousSize, Size newSize)
        {
            // Records the resize for undo before the new size is pinned.
            MainApp.undoRedoManager.ChangedFrameSize(nativeID, previousSize, newSize);

            preferredHeight = this.Height;
            // Setting loadedPreferredHeight stops CalculateBoxSize from overriding the user's
            // height when items are added.
            loadedPreferredHeight = this.Height;
            preferredWidth = this.Width;

            base.OnResizeDone(previousSize, newSize);
        }

        /// <summary>
        /// If an frameitem is selected, the function checks if it is the
        /// actionscomponent or an event ouput that is selected. If so, the selected
        /// item are deleted if its not the startframe that is selected. If the
        /// selected frame is the startframe, an error beep is made.
        /// </summary>
        /// <returns>
        /// 0 = Nothing was selected, 1 = Frame was selected and deleted, 2 = Item
        /// inside the frame was selected and deleted, 3 = Startframe was
        /// selected, should not be deleted, 4 = Frameitem(event input/output) was
        /// selected and deleted.
        /// </returns>
        public int deleteTheSelectedFrameItem()
        {
            int deleted = 0;
            bool actionDeleted = false;
            bool outputDeleted = false;

            // A selected action entry is tried first; if it is deleted, the frame itself is not
            // removed.
            if (selectedItem == actions)
            {
                if (actions_DeleteCurrentItem())
                {
                    actionDeleted = true;
                    deleted = 2;
                }
            }

            foreach (MyCanvas mc in outputEvents)
            {
                if (selectedItem == mc && (mc.OutputText != null
                        && !mc.OutputText.Equals("")))
                {
                    // The output's previous event is recorded for undo before its fields are
                    // cleared. The canvas stays in place and only its content is emptied.
                    MainApp.undoRedoManager.addEventToComposite(nativeID, mc);
                    mc.OutputAttr = null;
                    mc.OutputText = null;
                    mc.OutputCode = null;
                    mc.OutputType = null;
                    RestoreText(mc);
                    outputDeleted = true;
                    deleted = 4;
                }
            }

            // The frame itself is removed only when nothing inside it was deleted and it is
            // selected. A refused start frame leaves the result at 0.
            if (!actionDeleted && !outputDeleted && isSelected)
            {
                if (FrameIconComponent_DeleteCurrentItem())
                    deleted = 1;
            }

            return deleted;
        }

        public void RestoreText(MyCanvas mc)
        {
            // Repainting runs OnCanvasPaint, which recolours the canvas from its current content
            // and connection state.
            mc.Invalidate(true);
        }

		public  void  incOutputCounter()
		{
			outputCounter++;
		}
		
		public  void  decOutputCounter()
		{
			outputCounter--;
		}
		
		public  int  getOutputCounter()
		{
			return outputCounter;
		}
		
		/// <summary>
		/// Sets the display title of this frame's event list and updates any connections depending on it.
		/// The method also checks title uniqueness and if it fails, no changing is done.
		/// The method is used when the component is added to a view panel.
		/// The method is also used when reading file data where the file might have used a custom name.
		/// </summary>
		/// <param name="_title"></param>
		/// <returns>True for uniqueness, false otherwise.</returns>
		override public bool SetDisplayTitle(System.String _title)
		{
			// mapFrameName checks uniqueness and updates the name mapping. On refusal nothing here
			// changes and false is returned.
			if (MainApp.mapFrameName(GetDisplayTitle(), _title, nativeID))
			{
				// The first action-list object holds the title shown in the frame, so it and all
				// connection lines are redrawn.
				ActionListObject alo = getActionListObjectFromIndex(0);
				if (alo != null)
				{
					alo.Identification = _title;
					redrawActions();
					MainApp.panel2.Invalidate(false);
					MainApp.drawAllConnections();
				}
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Adds a new output to the event frame
		/// </summary>
        public void addOutput()
        {
            // Appends at the end and wires the same handlers and popup as the default outputs. The
            // file is marked changed and the frame is resized for the extra canvas.
            MyCanvas mc = new MyCanvas(this);
            outputEvents.Add(mc);
            this.Controls.Add(mc);

            InitOutputEventHandlers(mc);

            ScenEdit.setFileChanged();

            CalculateBoxSize();
            MainApp.Invalidate(true);
        }

        public void insertOutputField(int _outputField)
        {
            // Part numbers start at 2 for index 0, so outputField 3 is inserted at index 1.
            int index = _outputField - 2;

            MyCanvas mc = new MyCanvas(this);

            InitOutputEventHandlers(mc);

            // Existing canvases and connections are renumbered before the new canvas is added.
            // Otherwise the new canvas, already at _outputField, would be bumped too. For example,
            // inserting 3 moves fields 3 and 4 to 4 and 5.
            updateOutputFieldsInserted(_outputField);
            updateConnectionsOutputInserted(_outputField);

            mc.outputField = _outputField;
            outputEvents.Insert(index, mc);
            this.Controls.Add(mc);

            CalculateBoxSize();
            MainApp.Invalidate(true);
        }

		/// <summary> Removes the selected output event from the frame component.</summary>
		/// <returns> True if the output was deleted, otherwise false.
		/// </returns>
		public bool removeSelectedOutput()
		{
			// Three outputs is the minimum; with three or fewer the call does nothing and returns
			// false.
			if (outputEvents.Count < 4)
				return false;
			
			MyCanvas mc;
			if (selectedOutput != null)
				mc = selectedOutput;
			else
				mc = (MyCanvas) outputEvents[outputEvents.Count - 1];

            // The output, its event if any, and its connection removal are grouped into one
            // composite undo step, recorded before anything changes.
            MainApp.undoRedoManager.startComposite();
            MainApp.undoRedoManager.addOutputToComposite(nativeID, mc);
            if (mc.OutputType != null && !mc.OutputType.Equals(""))
                MainApp.undoRedoManager.addEventToComposite(nativeID, mc);
            // Any line attached to this output is removed through MainApp's normal
            // selected-connection path.
            Connection connection = getConnectionFromOutput(mc);
            if (connection != null)
            {
                connection.select();
                MainApp.removeSelectedConnection();
            }

            this.Controls.Remove(mc);
            outputEvents.Remove(mc);
            decOutputCounter();

            CalculateBoxSize();
            // Connections and canvases are renumbered after removal, so the outputs to the right
            // close the gap. For example, removing field 3 turns 4 into 3 and 5 into 4.
            updateConnectionsOutputRemoved(mc.outputField);
            updateOutputFieldsRemoved(mc.outputField);
            selectedOutput = null;
            removeOutput = true;

            ScenEdit.setFileChanged();
            MainApp.Invalidate(true);
            MainApp.undoRedoManager.finishComposite();
            return true;
		}

        public void updateOutputFieldsRemoved(int removedField)
        {
            foreach (MyCanvas tempMC in outputEvents)
            {
                // Only fields above the removed one shift down by one; lower fields keep their
                // numbers.
                if (tempMC.outputField > removedField)
                        tempMC.outputField--;
            }
        }

        private void updateOutputFieldsInserted(int insertedField)
        {
            foreach (MyCanvas tempMC in outputEvents)
            {
                // Fields equal to or above the inserted number shift up by one to make room.
                if (!(tempMC.outputField < insertedField))
                        tempMC.outputField++;
            }
        }
		
		/// <summary>
		/// Sets the event comment
		/// </summary>
		/// <param name="output"></param>
        private void setOutputComment(MyCanvas output)
        {
            // Comment editing is delegated to MainApp with this frame as the owner.
            MainApp.OnCommentAdd(output, this);
        }
		
		public void unselectOutput()
		{
			selectedItem = null;
		}
		
		/// <summary>
		/// Returns the position of a Miniscreen
		/// </summary>
		private System.Drawing.Point getCanvasPosition(MyCanvas output)
		{
			int x = -1;
			int y = -1;
			Rectangle bounds = output.Bounds;
			// Bottom centre of the canvas, where a drag line from an output starts.
			x = bounds.X + bounds.Width/2;
			y = bounds.Y + bounds.Height;
			return new Point(x, y);
		}
		
		/// <summary>
		/// Given a part number in a FrameIconComponent, returns a
		/// MyCanvas corresponding to the part.
		/// </summary>
        public MyCanvas getCanvasFromPartNum(int fieldNum)
		{
            // Part 1 is the actions list and has no canvas, so numbers of 1 or less return null,
            // as do numbers that no canvas has.
            if (fieldNum > 1)
            {
                foreach (MyCanvas canvas in outputEvents)
                {
                    if (canvas.outputField == fieldNum)
                        {return canvas;}
                }
            }

			return null;
		}
		
		/// <summary>
		/// Returns the Connection object corresponding to the specified
		/// MyCanvas, or null if no connection object was foundr
		/// </summary>
		public  Connection  getConnectionFromOutput(MyCanvas _mc)
		{
			System.Collections.ArrayList srcConnections = MainApp.getAllSrcConnections(this);
			if (srcConnections != null)
			{
				foreach (Connection tmpCon in srcConnections)
				{
                    // Only connections that have this frame as source are searched, and the first
                    // whose start or end area equals the output's field is returned.
                    if (tmpCon.StartArea == _mc.outputField || tmpCon.EndArea == _mc.outputField)
					{
						return tmpCon;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Loops through all the outputs to see if a certain grade is being used.
		/// </summary>
		/// <param name="_grade"> Scale grade </param>
		/// <returns> true if the grade is used, false otherwise </returns>
		public override bool IsGradeInUseInFrame(System.String _grade)
		{
			//this go through all the events looking for this grade being used
			foreach (MyCanvas _mc in outputEvents)
			{
				// A comment is read as ';'-separated fields: the first is the scale name and the
				// third a setup group. Comments with fewer than three fields are ignored.
				if (_mc.Comment != null && !_mc.Comment.Equals(String.Empty))
				{
					Tokenizer st = new Tokenizer(_mc.Comment, ";");
					if (st.Count >= 3)
					{
						String scaleName = st.NextToken();
						st.NextToken();
						String setupGroup = st.NextToken();

						// A setup group of "-2" does not count as using the scale.
						if (setupGroup.Equals("-2") == false)
						{
							if (scaleName.Equals(_grade))
							{
								return true;
							}
						}
					}
				}
			}
			return base.IsGradeInUseInFrame(_grade);
		}
		
		public override StringCollection GetUsedGrades()
		{
			StringCollection vec = new StringCollection();
			//this go through all the events looking for this grade being used
			if (outputEvents != null)
			{
				foreach (MyCanvas _mc in outputEvents)
				{
					if (_mc.Comment != null && !_mc.Comment.Equals(String.Empty))
					{
						Tokenizer st = new Tokenizer(_mc.Comment, ";");
						if (st.Count >= 3)
						{
							String scaleName = st.NextToken();
							st.NextToken();
							String setupGroup = st.NextToken();

							if (setupGroup.Equals("-2") == false)
							{
								// Names from outputs are added without a duplicate check; names
								// from the base are added only if not already present.
								vec.Add(scaleName);
							}
						}
					}
				}
			}

			//and then the base
			StringCollection tmp = base.GetUsedGrades();
			if (tmp != null)
			{
				foreach (String grade in tmp)
				{
					if (!vec.Contains(grade))
						vec.Add(grade);
				}
			}

			return vec;
		}
		#region Frame-specific event handling methods

		/// <summary>
		/// Deletes the selected FrameIconComponent(if it's not the start frame), or an error beep
		/// </summary>
        private bool FrameIconComponent_DeleteCurrentItem()
        {
            // The start frame is never deleted here; the attempt is logged and beeps instead.
            if (!nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
            {
                // Connections are removed before the frame leaves the panel, so no line is left
                // pointing at a removed frame.
                MainApp.removeAllConnections(this);
                this.Controls.Clear();
                containingPanel.Controls.Remove(this);
                return true;
            }
            else
            {
                System.Console.WriteLine("Attempt to delete start frame!");
                MainApp.sendTheBeep();
                return false;
            }
        }

		/// <summary> Returns an ArrayList of strings that correspond to the actions
		/// that are created by the user (in the frame)
		/// </summary>
		public override System.Collections.ArrayList getUserEvents()
		{
			System.Collections.ArrayList vector = new System.Collections.ArrayList();
			foreach (MyCanvas mc in outputEvents)
			{
				if (mc.OutputType != null && mc.OutputText != null)
				{
					if (!mc.OutputText.Trim().Equals(""))
						{
						// The first three letters of the type are the prefix. For example,
						// "MedicationEvent" with attributes A gives "MED" + A. Types other than
						// the three listed give "OTH" plus the display text instead.
						System.String type = mc.OutputType.Substring(0, (3) - (0));
						if (mc.OutputType.Equals("ABCActionEvent") || mc.OutputType.Equals("MiscActionEvent") || mc.OutputType.Equals("MedicationEvent"))
							{
							vector.Add(type.ToUpper() + mc.OutputAttr);
							}
						else
							{
							vector.Add("OTH" + mc.OutputText);
							}
						}
				}
			}
			return vector;
		}
		
		/// <summary>
		/// Evaluates whether any links are missing from any of the output canvases
		/// </summary>
		public bool IsAnyLinksMissing()
		{
			foreach (MyCanvas mc in outputEvents)
			{
				if (mc.OutputType != null && mc.OutputText != null)
				{
					if (!mc.OutputText.Trim().Equals(""))
					{
						// An output holding an event without a connection counts as a missing
						// link, and the first one found returns true.
						if (!mc.hasConnection)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the part number given an x- and y-coordinate
		/// </summary>
		public int getPartFromXY(int x, int y)
		{
			// x and y are in this component's client coordinates. Points over the info list or the
			// frame border give -1.
			Control childAt = GetChildAtPoint(new Point(x, y));
			if (childAt == actions)
				return 1;
			else if (childAt is MyCanvas)
				return ((MyCanvas) childAt).outputField;
			else
				return - 1;
		}
		
		/// <summary>
		/// given a part number (actions list or one of the event canvasses),
		/// returns its position (including the position of the
		/// FrameIconComponent object itself)
		/// </summary>
		public  Point  getPartPosition(int what)
		{
			int x = - 1;
			int y = - 1;
			// The actions list's anchor is its top centre, and an output's is its bottom centre.
			// Both are relative to this component, and (-1,-1) is returned when no part matches.
			if (what == 1)
			{
				Rectangle bounds = actions.Bounds;
				x = bounds.X + bounds.Width / 2;
				y = bounds.Y;
			}
			if (what > 1)
			{
                foreach (MyCanvas mc in outputEvents)
				{
					if (mc.outputField == what)
					{
						Rectangle bounds = mc.Bounds;
						x = bounds.X + bounds.Width / 2;
						y = bounds.Y + bounds.Height;
						break;
					}
				}
			}
			
			return new System.Drawing.Point(x, y);
		}
		
		/// <summary>
		/// Given an Event.X, Event.Y, get the FrameIconComponent in the panel that lies there
		/// </summary>
		private FrameIconComponent getDestinationComponent(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			Control ctrl = (System.Windows.Forms.Control) sender;
			Rectangle bounds = ctrl.Bounds;
			// The mouse point is converted from the child control to panel coordinates (frame
			// location + child offset + mouse). The frame found may be this one.
			ctrl = containingPanel.GetChildAtPoint(new Point(Location.X + bounds.X + me.X, Location.Y + bounds.Y + me.Y));
			if (ctrl is FrameIconComponent)
				return (FrameIconComponent) ctrl;
			else
				return null;
		}
		
		/// <summary>
		/// Always returns null; no start frame output is looked up for this frame.
		/// </summary>
		public MyCanvas  getFrame0OutputConnectedToMe()
		{
			return null;
		}
		
		/// <summary>
		/// Updates the frame output source numbers for all lines starting from this component
		/// </summary>
		public void  updateConnectionsOutputRemoved(int removedField)
		{
			System.Collections.ArrayList srcConnections = MainApp.getAllSrcConnections(this);
			if (srcConnections != null)
			{
				foreach (Connection tmpCon in srcConnections)
				{
                    // Only the start area is renumbered, because in stored connections the output
                    // side is the source.
                    if (tmpCon.StartArea > removedField)
                            tmpCon.StartArea--;
				}
			}
		}
		
		/// <summary>
		/// Updates the frame output source numbers for all lines starting from this component
		/// </summary>
		private void  updateConnectionsOutputInserted(int insertedField)
		{
			System.Collections.ArrayList srcConnections = MainApp.getAllSrcConnections(this);
			if (srcConnections != null)
			{
				foreach (Connection tmpCon in srcConnections)
				{
                    if (!(tmpCon.StartArea < insertedField))
                            tmpCon.StartArea++;
				}
			}
		}
		
		public System.Collections.ArrayList GetConnectionsToFrameFromOutput(FrameIconComponent owner, int srcArea)
		{
			System.Collections.ArrayList srcConnections = MainApp.getAllSrcConnections(owner);
			System.Collections.ArrayList result = null;
			int nrOfConnections = 0;
			if (srcConnections != null)
			{
				nrOfConnections = srcConnections.Count;
				for (int i = 0; i < nrOfConnections; i++)
				{
					Connection tmpCon = (Connection) srcConnections[i];
					if (tmpCon.StartArea == srcArea)
					{
						// Returns null, not an empty list, when nothing matches;
						// checkConnectionRules treats non-null as "already linked".
						if (result == null)
						{
							result = new System.Collections.ArrayList();
						}
						result.Add(tmpCon);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// This method checks if a connection between two frames is allowed. In the checking state
		/// beeps are made if a connection can't be made (no graphic lines are drawn)
		/// In the connection state (connect == true) beeps are made if a connection can't be made
		/// and a connection object is drawn between the two frames if all is well.
		/// </summary>
		private bool checkConnectionRules(FrameIconComponent targetFrame, int originArea, int targetArea, bool connect)
		{
			bool isSrcFrame0 = false;
			bool isDstFrame0 = false;
			
			//Check so we draw a connection between a Frame0 and a normal frame only
			if (originArea == 1)
				isSrcFrame0 = true;

			if (targetArea == 1)
				isDstFrame0 = true;

			// A connection must join exactly one actions list (part 1) with one output. Two
			// outputs or two actions lists are refused, with a beep only when connecting for real.
			if (isSrcFrame0 == isDstFrame0)
			{
				if (connect)
					MainApp.sendTheBeep();
				return false;
			}
            
			System.Collections.ArrayList srcLinesOfcurDstArea;
			FrameIconComponent srcFrame;
			FrameIconComponent dstFrame;
			int srcArea;
			int dstArea;
			
			// The roles are normalised so that dstFrame/dstArea is the output side. For example,
			// dragging output 3 of A onto B's actions list gives Connection(A, B, 3, 1), with the
			// output's frame stored as source.
			if (isSrcFrame0)
			{
				srcFrame = this;
				dstFrame = targetFrame;
				srcArea = originArea;
				dstArea = targetArea;
			}
			else
			{
				srcFrame = targetFrame;
				dstFrame = this;
				srcArea = targetArea;
				dstArea = originArea;
			}
			
			// An output may carry only one line. An existing one refuses the link and beeps, even
			// during the hover test.
			srcLinesOfcurDstArea = GetConnectionsToFrameFromOutput(dstFrame, dstArea);
			
			// Check if the event output already has a link
            if (srcLinesOfcurDstArea != null)
            {
                MainApp.sendTheBeep();
                return false;
            }

            if (connect)
            {
                Connection c = new Connection(dstFrame, srcFrame, dstArea, srcArea, false);

                MainApp.addConnection(c);
                MainApp.updateAllCanvasConnectionFlags();
                MainApp.undoRedoManager.AddedConnection(c);
                // The new line is drawn at once on fresh panel graphics, so it appears before the
                // next full repaint.
                c.DrawTheLine(containingPanel.CreateGraphics());
            }
            return true;
		}
		
		private bool ConnectFrames(FrameIconComponent fi, System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			Control ctrl = (Control) sender;
			Rectangle bounds = ctrl.Bounds;
			
			//fix for allowing connection to "off target" fields
			int what = fi.getPartFromXY(Location.X + me.X - fi.Bounds.X + bounds.X, Location.Y + me.Y - fi.Bounds.Y + bounds.Y);
			if (what == -1)
			{
				MainApp.sendTheBeep();
				return false;
			}
            
			return checkConnectionRules(fi, lineStartPart, what, true);
		}
		
		private bool ConnectFramesTest(System.Object sender, FrameIconComponent fi, System.Windows.Forms.MouseEventArgs me)
		{
			Control ctrl = (Control) sender;
			Rectangle bounds = ctrl.Bounds;
			
			// Same conversion as ConnectFrames, but a miss gives no beep and the rules are only
			// checked, because this runs on every mouse move.
			int what = fi.getPartFromXY(Location.X + me.X - fi.Bounds.X + bounds.X, Location.Y + me.Y - fi.Bounds.Y + bounds.Y);
			if (what == -1)
			{
				return false;
			}
            
			return checkConnectionRules(fi, lineStartPart, what, false);
		}
		
		private void  connectThisComponent(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs me)
		{
			// Nothing is drawn unless a drag is in progress. The previous line is erased first,
			// and an empty end point means no line has been drawn yet.
			if (lineStartPart != - 1)
			{
				if (!lineEndPoint.IsEmpty)
					EraseTheLine(lineStartPoint, lineEndPoint);
				Rectangle bounds = sender.Bounds;
				lineEndPoint = new System.Drawing.Point(me.X + bounds.X, me.Y + bounds.Y);
				DrawTheLine(lineStartPoint, lineEndPoint);
			}
		}
		
		public void  EraseTheLine(System.Drawing.Point startPt, System.Drawing.Point endPt)
		{
			Graphics g = containingPanel.CreateGraphics();
			// Erasing redraws the same line and arrow in the panel's background colour, which also
			// paints over anything beneath them.
			Pen erasePen = new Pen(containingPanel.BackColor);
			
			drawLineInParentPanel(erasePen, g, startPt, endPt);
			
			g.Dispose();
			erasePen.Dispose();
		}
		
		
		public void  DrawTheLine(System.Drawing.Point startPt, System.Drawing.Point endPt)
		{
			Pen blue = new Pen(System.Drawing.Color.Blue);
			Graphics g = containingPanel.CreateGraphics();
			drawLineInParentPanel(blue, g, startPt, endPt);
			g.Dispose();
			blue.Dispose();    
		}
		
		public  void  resetCanvasConnectionFlags()
		{
			foreach (MyCanvas mc in outputEvents)
				mc.hasConnection = false;
		}

        /// <summary>
        /// Only outputs holding an event type other than "" or a single space open for editing.
        /// Selection fields are set before MainApp handles the double-click.
        /// </summary>
        protected void localEventsDoubleClicked(System.Object sender, System.EventArgs e)
        {
            Console.WriteLine("double click");
            if (((MyCanvas)sender).OutputType != null && ((MyCanvas)sender).OutputType != "" && ((MyCanvas)sender).OutputType != " ")
            {
                unselect();
                selectedOutput = ((MyCanvas)sender);
                selectedItem = ((MyCanvas)sender);
                pendingModComponent = ((MyCanvas)sender);
                Invalidate();
                MainApp.OnEventsDblClicked(sender, this);
            }
        }

        protected void localEventsClicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The selection is cleared in this frame and all other frames before this canvas
                // becomes both the selected output and the selected item.
                unselect();
                MainApp.unselectFrameIcons();
                selectedOutput = ((MyCanvas)sender);
                selectedItem = ((MyCanvas)sender);
                pendingModComponent = ((MyCanvas)sender);
                Invalidate();

                // Only when DrawState is 4 is EventsClicked raised, with an empty string argument.
                if (MainApp.DrawState == 4)
                {
                    if (EventsClicked != null)
                    {
                        EventsClicked(this, new EventArgs(), String.Empty);
                    }
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
        }
		
		protected void  localEventsMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (MainApp.DrawState == 3)
			{
				if (lineStartPart != - 1)
				{
					//If the mouse is over a FrameIconComponent, then draw a blue
					//frame around that component.
					FrameIconComponent destFrame = getDestinationComponent(sender, me);
					if (destFrame != null)
					{
						// While dragging over a frame that would accept the link, that frame is
						// selected and bordered; otherwise all frame selections are cleared.
						if (ConnectFramesTest(sender, destFrame, me))
						{
							destFrame.select();
							destFrame.DrawTheBorder(destFrame.CreateGraphics());
						}
						else
							MainApp.unselectFrameIcons();
					}
					else
						MainApp.unselectFrameIcons();
				}
			}
			// Called on every move; it draws only while lineStartPart marks a drag.
			connectThisComponent((System.Windows.Forms.Control) sender, me);
		}
		
		protected void  localEventsMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (MainApp.DrawState == 3)
			{
				if (lineStartPart != - 1)
				{
					//Erases the temporary blue line
					EraseTheLine(lineStartPoint, lineEndPoint);
					// The release point is read from the cursor: Mono's mouse-up left of the output gives Y = -1.
					Point release = ((Control) sender).PointToClient(Control.MousePosition);
					me = new MouseEventArgs(me.Button, me.Clicks, release.X, release.Y, me.Delta);
					//If a destination component is found, then try to connect the
					//frames.
					FrameIconComponent destFrame = getDestinationComponent(sender, me);
					if (destFrame != null)
					{
						ConnectFrames(destFrame, sender, me);
						destFrame.unselect();
						ScenEdit.setFileChanged();
					}
					else
					{
					    //If the destination is the Frame0 component, then open a
						//state transition-dialog
						if (lineStartPart != inputField)
						{
							if (!((MyCanvas) (System.Object) sender).hasConnection)
							{
								StateTransition st = new StateTransition(this, containingPanel);
								st.ShowDialog();
								if (st.DialogResult == DialogResult.OK)
								{
									int selectedIndex = st.selectFrameBox.SelectedIndex;
									FrameIconComponent tmpFrameIconComponent = null;
									if (selectedIndex != - 1)
										tmpFrameIconComponent = st.getFrameFromTitle(st.selectFrameBox.Items[selectedIndex].ToString());
									if (selectedIndex != - 1 && tmpFrameIconComponent != null)
									{
										// A dialog-made connection uses this frame as the source,
										// the dragged output as start area, and the actions list
										// (part 1) as end area.
										Connection c = new Connection(this, tmpFrameIconComponent, lineStartPart, inputField, true);
										MainApp.addConnection(c);
										MainApp.updateAllCanvasConnectionFlags();
										MainApp.undoRedoManager.AddedConnection(c);
										ScenEdit.setFileChanged();
									}
								}
								else if (st.DialogResult == DialogResult.Cancel)
									MainApp.updateAllCanvasConnectionFlags();
                                st.Dispose();
							}
							else
								MainApp.sendTheBeep();
						}
					}
					// The drag ends whether or not a connection was made.
					lineStartPart = - 1;
				}
			}
		}

        protected void localEventsMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs me)
        {
            if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Right mouse-down fixes which output the shared popup acts on before OnPopup
                // reads selectedOutput.
                selectedOutput = ((MyCanvas)sender);
            }

            if (MainApp.DrawState == 3)
            {
                // With DrawState 3, pressing on an output starts a drag from its bottom centre.
                lineStartPart = ((MyCanvas)sender).outputField;
                lineStartPoint = getCanvasPosition((MyCanvas)(System.Object)sender);
            }
        }

        protected void localEventsMouseEnter(System.Object sender, System.EventArgs e)
        {
            if (sender is MyCanvas)
                ((MyCanvas)sender).Cursor = MainApp.panel2.Cursor;
        }

		protected override void  OnActionsMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			// While the frame is being moved, the base handles the motion and no connection line
			// is drawn.
			if (isMoving)
				base.OnActionsMouseMove(sender, me);
			else
			{
				if (MainApp.DrawState == 3)
				{
					if (lineStartPart != - 1)
					{
						//If the mouse is over a FrameIconComponent, then draw a blue
						//frame around that component.
						FrameIconComponent destFrame = getDestinationComponent(sender, me);
						if (destFrame != null)
						{
							if (ConnectFramesTest(sender, destFrame, me))
							{
								destFrame.select();
								destFrame.DrawTheBorder(destFrame.CreateGraphics());
							}
							else
								MainApp.unselectFrameIcons();
						}
						else
							MainApp.unselectFrameIcons();
					}
				}
				connectThisComponent((System.Windows.Forms.Control) sender, me);
			}
		}

		protected override void  OnActionsMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (MainApp.DrawState == 3)
			{
				// A drag from the actions list starts at the list's top centre.
				lineStartPart = inputField;
				lineStartPoint = getPartPosition(inputField);
				connectThisComponent((System.Windows.Forms.Control) sender, me);
			}
			// The base handler runs in every DrawState, after any drag start.
			base.OnActionsMouseDown(sender, me);
		}

		protected override void  OnActionsMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (isMoving)
				base.OnActionsMouseUp(sender, me);
			else
			{
				if (MainApp.DrawState == 3)
				{
					if (lineStartPart != - 1)
					{
						//Erases the temporary blue line
						EraseTheLine(lineStartPoint, lineEndPoint);
						//If a destination component is found, then try to connect the
						//frames.
						FrameIconComponent destFrame = getDestinationComponent(sender, me);
						if (destFrame != null)
						{
							ConnectFrames(destFrame, sender, me);
							destFrame.unselect();
							ScenEdit.setFileChanged();
						}
						else
							MainApp.sendTheBeep();
						lineStartPart = - 1;
					}
				}
			}
		}

        protected void OnFrameIconComponentRedrawn(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                
                DrawTheBorder(g);
                
                // A frame counts as connected when any line ends at it. The start frame always
                // gets the connected colour.
                frameConnected = (MainApp.getAllDstConnections(this) != null);

                if (frameConnected || nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
                {
                    actions.BackColor = BaseFrameIconComponent.connectedColor;
                }
                else
                    actions.BackColor = BaseFrameIconComponent.notConnectedColor;

                foreach (MyCanvas mc in outputEvents)
                    RestoreText(mc);

                // A drag in progress is redrawn so the repaint does not wipe the temporary line.
                if (lineStartPart != - 1)
                {
                    //Erases the temporary blue line
                    if (!lineEndPoint.IsEmpty)
                        EraseTheLine(lineStartPoint, lineEndPoint);
                    DrawTheLine(lineStartPoint, lineEndPoint);
                }

                // Connection lines live on the containing panel, so they are redrawn there on
                // panel graphics created for this paint.
                Graphics gfx_paint = containingPanel.CreateGraphics();

                //Update the connecting lines
                UpdateConnections(gfx_paint);

                gfx_paint.Dispose();
            }
            catch (System.Exception exc)
            {
                exc.ToString();
            }
        }

        /// <summary>
        /// Loops through all the connections for this frame redrawing everything of them.
        /// </summary>
        public void UpdateConnections(Graphics g)
        {
            System.Collections.ArrayList connectionsSrc = MainApp.getAllSrcConnections(this);
            if (connectionsSrc != null)
            {
                // Each set is erased before it is redrawn, so lines that moved with the frame do
                // not leave copies behind.
                EraseLinesFromVector(g, connectionsSrc);
                DrawLinesFromVector(g, connectionsSrc);
            }

            System.Collections.ArrayList connectionsDst = MainApp.getAllDstConnections(this);
            if (connectionsDst != null)
            {
                EraseLinesFromVector(g, connectionsDst);
                DrawLinesFromVector(g, connectionsDst);
            }
        }
		
		private void  DrawLinesFromVector(System.Drawing.Graphics g, System.Collections.ArrayList Vector)
		{
			foreach (Connection c in Vector)
				c.DrawTheLine(g);
		}
		
		private void  EraseLinesFromVector(System.Drawing.Graphics g, System.Collections.ArrayList Vector)
		{
			foreach (Connection c in Vector)
				c.EraseLine(g);
		}
		
		protected void  OnCanvasPaint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (sender is MyCanvas && MainApp != null)
			{
				MyCanvas tarea = (MyCanvas) sender;
				
                // The comment button is shown when a comment exists; this handler never hides it.
                if (tarea.Comment != null)
                    tarea.commentButton.Visible = true;

                // The colour follows content and connection. White is empty and unconnected; the
                // tint is an event without a line; white again is an event with a line. A
                // connected canvas with null text gets the tint, while one with "" text stays
                // white.
                Color color = Color.White;
				if (tarea.OutputText != null)
				{
					if (!tarea.OutputText.Equals(""))
					{
						color = Color.FromArgb(228, 148, 152);
					}
				}
				
				if (tarea.hasConnection)
				{
					if (tarea.OutputText != null)
					{
						if (!tarea.OutputText.Equals(""))
						{
							color = Color.White;
						}
					}
					else
					{
						color = Color.FromArgb(228, 148, 152);
					}
				}

				tarea.BackColor = color;
			}
		}

        public override void DrawToPrint(Graphics _gfx)
        {
            bool startFrame = false;
            if (nativeID.Equals(Params.resNoTranslate("INTERNALNAME_STARTFRAME")))
                startFrame = true;

            Rectangle bounds = this.Bounds;
            // Everything is drawn at this component's panel position onto the given print
            // graphics, not through the controls' own painting.
            Rectangle actionListBounds = new Rectangle(bounds.X + actions.Location.X, bounds.Y + actions.Location.Y, actions.Width, actions.Height);

            _gfx.FillRectangle(Brushes.White, bounds);
            _gfx.DrawRectangle(Pens.Black, bounds);

            SolidBrush brush = null;
            frameConnected = (MainApp.getAllDstConnections(this) != null);

            if (frameConnected || startFrame)
            {
                brush = new SolidBrush(BaseFrameIconComponent.connectedColor);
            }
            else
                brush = new SolidBrush(BaseFrameIconComponent.notConnectedColor);

            _gfx.FillRectangle(brush, actionListBounds);
            brush.Dispose();

            if (startFrame && additionalInfo != null)
            {
                Rectangle infoBounds = new Rectangle(
                                        bounds.X + offsetX,
                                        bounds.Y + offsetY,
                                        additionalInfo.Width,
                                        additionalInfo.Height);

                additionalInfo.DrawToPrint(_gfx, infoBounds);
            }
            _gfx.DrawRectangle(Pens.Black, actionListBounds);

            int a = 0;
            int itemHeight = actions.ItemHeight;
            foreach (String item in actions.Items)
			{
				// Items that would overflow the list box are not printed. For example, with row
				// height 15 and list height 50, three rows fit (45) and the fourth (60) stops the
				// loop.
				if ((a+1) * itemHeight > actionListBounds.Height)
				{
					break;                 
				}
				Rectangle itemBounds = new Rectangle(Location.X + actions.Location.X, Location.Y + actions.Location.Y + (itemHeight * a), actions.Width, itemHeight);
                _gfx.DrawString(item, actions.Font, Brushes.Black, itemBounds);
                a++;
            }

            foreach(MyCanvas mc in outputEvents)
                mc.DrawToPrint(_gfx);
        }

        public override void RemoveAllHighlights()
        {
            foreach (MyCanvas mc in outputEvents)
                mc.IsHighlighted = false;

            base.RemoveAllHighlights();
        }

		protected void  OnPopup(System.Object sender, System.EventArgs e)
		{
			//disable delete output menuitem if nothing to delete
			if (outputEvents.Count < 4)
				popup.MenuItems[1].Enabled = false;
			else
				popup.MenuItems[1].Enabled = true;
            
			//change comment menuItem depending on if the event has a comment or not
            if (selectedOutput.Comment != null && selectedOutput.Comment != "")
            {
				// Slot 2 is replaced each time the menu opens, so it offers delete-comment only
				// for an output with a non-empty comment.
				popup.MenuItems.RemoveAt(2);
				popup.MenuItems.Add(2, deleteCommentItem);
			}
			else
            {
				popup.MenuItems.RemoveAt(2);
				popup.MenuItems.Add(2, addCommentItem);
			}
		}
		
		protected void  OnPopupAdd(System.Object sender, System.EventArgs e)
		{
			addOutput();
			// After the add, Count + 1 is the new canvas's outputField. For example, going from 3
			// to 4 outputs records field 5.
			MainApp.undoRedoManager.AddedOutput(nativeID, outputEvents.Count + 1);
		}
		
		protected void  OnPopupDelete(System.Object sender, System.EventArgs e)
		{
			removeOutput = true;
			removeSelectedOutput();
		}
		
		public void  OnPopupComment(System.Object sender, System.EventArgs e)
		{
			if (selectedOutput != null)
				setOutputComment(selectedOutput);
			if (selectedOutput != null)
				selectedOutput.Invalidate(true);
		}
		
		protected void  OnPopupCommentDelete(System.Object sender, System.EventArgs e)
		{
			if (selectedOutput != null)
			{
                // The old comment is recorded in its own composite undo step before it is cleared.
                // Only Comment is set to null; CommentOutputText is left as it was.
                MainApp.undoRedoManager.startComposite();
                MainApp.undoRedoManager.addCommentToComposite(nativeID, selectedOutput);
                MainApp.undoRedoManager.finishComposite();
				selectedOutput.Comment = null;
				ScenEdit.setFileChanged();
			}
		}

        public void DoCommentAction(MyCanvas mc)
        {
            // Lets callers open the comment editor for a given output without the context menu.
            selectedOutput = mc;
            OnPopupComment(mc, new EventArgs());
        }

        /// <summary>
        /// Collects all ranges of cc_drugs defined by action items in this frame
        /// </summary>
        internal DecimalPair[] GetUsedRangesForDrug(String drugname)
        {
            System.Collections.ArrayList ranges = new System.Collections.ArrayList();

            //both of these will be transformed into decimalpair
            Tokenizer st;
            decimal min, max;

            foreach (MyCanvas mc in outputEvents)
            {
                // The output currently being edited is skipped, so its own old range is not
                // reported.
                if (mc == selectedItem)
                {
                    //exclude what we are editing
                    continue;
                }
                else if (mc.OutputType != null && mc.OutputType.Equals("MedicationEvent"))
                {

                    st = new Tokenizer(mc.OutputAttr, ";");
                    min = 0;
                    max = 0;
                    if (st.HasMoreTokens())
                    {
                        // Attributes are read as name;min;max, and outputs for another drug are
                        // skipped.
                        if (!st.NextToken().Equals(drugname))
                        {
                            continue;
                        }
                    }
                    if (st.HasMoreTokens())
                        min = System.Convert.ToDecimal(st.NextToken().Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    if (st.HasMoreTokens())
                    {
                        max = System.Convert.ToDecimal(st.NextToken().Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        // A range is added only when a max token exists; entries with only a name
                        // and min add nothing.
                        ranges.Add(new DecimalPair(min, max));
                    }
                }
            }
            return (DecimalPair[])ranges.ToArray(typeof(DecimalPair));
        }
		#endregion
	}
}
