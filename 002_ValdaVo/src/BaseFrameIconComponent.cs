namespace ValdaVo
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Diagnostics;

	public class BaseFrameIconComponent: System.Windows.Forms.Panel
	{
		private const int DEFAULTWIDTH = 160;
		private const int DEFAULTHEIGHT = 100;
		private const int RESIZE_ALL_DIRECTIONS = 0;
		private const int RESIZE_UP_DOWN = 1;
		private const int RESIZE_LEFT_RIGHT = 2;

		protected int padding = 5;
		protected int preferredWidth = 240;
		protected int preferredHeight = -1; // This is the height of the whole frame, uninitialized;
		protected int pref2Height = 16;
		public int offsetY = 5; // These are offsets that are included for selected frames.
		public int offsetX = 5;
		public int loadedPreferredHeight = -1;
		private int resizeType;
		private int firstSelected = 0;
		private int lastSelected = 0;

		protected int XPosPressed, YPosPressed;
		protected int resizeStartWidth, resizeStartHeight;
		protected int moveStartLocationX, moveStartLocationY;
		protected int maxPref1Height;
		protected int XPosAdjust = 0;
		protected int YPosAdjust = 0;
		protected bool _isHighlighted;
		protected bool listenForAdjust = false;
		protected bool isMoving = false;

		protected System.Windows.Forms.ListBox actions;

		protected ActionListObject currSelectedAction = null;

		public bool isSelected = false;
		public bool isResizing = false;
		public bool initial = false;

		public object selectedItem = null;
		public object pendingModComponent = null;

		private FrameNameWindow frameNameWin;
		private FrameNameWindow.NameChangedEventHandler frameNameWinFocusListener;

		public ArrayList actionList;

		protected System.Drawing.Font boldFont;

		public string nativeID;
		public string originalFrameName;

        public static Color notConnectedColor = Color.FromArgb(228, 148, 152);

        public static Color connectedColor = Color.White;
        public static Color notConnectedColor2 = Color.FromArgb(notConnectedColor.R - 10, 
                                                             notConnectedColor.G - 10,
                                                             notConnectedColor.B - 10);
        public static Color connectedColor2 = Color.FromArgb(connectedColor.R - 20,
                                                           connectedColor.G - 20,
                                                            connectedColor.B - 20);

        public static Brush notConnectedBrush = new SolidBrush(notConnectedColor);
        public static Brush connectedBrush = new SolidBrush(connectedColor);
        public static Brush notConnectedBrush2 = new SolidBrush(notConnectedColor2);
        public static Brush connectedBrush2 = new SolidBrush(connectedColor2);
        private static Pen bluePen = Pens.Blue;
        private static char[] number = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

		public System.Drawing.Rectangle selectionRectangle;

		private event System.Windows.Forms.MouseEventHandler panelMouseMoveHandler=null;
		private event System.Windows.Forms.MouseEventHandler panelMouseDownHandler=null;
		private event System.Windows.Forms.MouseEventHandler panelMouseUpHandler=null;
		private event EventHandler panelMouseLeaveHandler=null;
		private event EventHandler panelMouseEnterHandler=null;
		private event EventHandler ActionsDoubleClickedListener=null;
		private event EventHandler ActionsIndexChangedListener=null;
		private event KeyEventHandler theKeyDownHandler = null;
		private event DrawItemEventHandler drawItemListener=null;
		public event ScenEdit.ActionsClickedHandler ActionsClicked = null;

		// Indicates to this class that it is totally legitemate to rename this frame.
		protected bool allowRenameFrame = false;

		public bool AllowRenameFrame
		{
			get
			{
				return allowRenameFrame;
			}
			set
			{
				allowRenameFrame = value;
			}
		}

		public bool IsHighlighted
		{
			get
			{
				return _isHighlighted;
			}
			set
			{
				_isHighlighted = value;
			}
		}

		protected ScenEdit MainApp;
		protected BigPanel containingPanel;

		private int WM_PARENTNOTIFY = 0x0210;

		private int WM_LBUTTONDOWN = 0x0201;
		public bool EasyToSee
		{
			set
			{
				// Only toggles when the mode actually changes, so the draw handler is never
				// attached twice.
				if ((value == true) && (this.actions.DrawMode != DrawMode.OwnerDrawFixed))
				{
					this.actions.DrawMode = DrawMode.OwnerDrawFixed;
					this.actions.DrawItem += drawItemListener;
				}
				else if ((value == false) && (this.actions.DrawMode == DrawMode.OwnerDrawFixed))
				{
					this.actions.DrawMode = DrawMode.Normal;
					this.actions.DrawItem -= drawItemListener;
				}
			}
		}

		public BaseFrameIconComponent(System.String _title, ScenEdit _main, BigPanel _containingPanel)
		{
			nativeID = _title;
			this.Name = _title;

			this.MainApp = _main;
			this.containingPanel = _containingPanel;

			InitializeBaseControls();
			InitializeBaseEventHandlers();

			actionList = new ArrayList();
			frameNameWin = new FrameNameWindow();
			frameNameWinFocusListener = new FrameNameWindow.NameChangedEventHandler(frameNamePopupClosed);
			frameNameWin.NameFinished += frameNameWinFocusListener;

			addTitle();

			this.SetDisplayTitle(this.MainApp.GetFreeDisplayTitle(getTitleForActionListBox()));
			
			boldFont = new System.Drawing.Font(actions.Font, System.Drawing.FontStyle.Bold);
		}

		private void InitializeBaseEventHandlers()
		{
			panelMouseMoveHandler = new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			panelMouseDownHandler = new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			panelMouseUpHandler = new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			panelMouseLeaveHandler = new System.EventHandler(this.OnMouseLeave);
			panelMouseEnterHandler = new System.EventHandler(this.OnMouseEnter);
			this.MouseDown += this.panelMouseDownHandler;
			this.MouseUp += this.panelMouseUpHandler;
			this.MouseMove += this.panelMouseMoveHandler;
			this.MouseLeave += this.panelMouseLeaveHandler;
			this.MouseEnter += this.panelMouseEnterHandler;
			ActionsDoubleClickedListener = new System.EventHandler(this.OnActionsDoubleClicked);
			theKeyDownHandler = new KeyEventHandler(this.OnActionsKeyDown);
			ActionsIndexChangedListener = new System.EventHandler(this.OnActionsSelectionChanged);
			this.actions.KeyDown += this.theKeyDownHandler;
			this.actions.DoubleClick += ActionsDoubleClickedListener;
			this.actions.Click += new System.EventHandler(this.OnActionsClicked);        
			this.actions.SelectedIndexChanged += ActionsIndexChangedListener;
			this.actions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnActionsMouseDown);
			this.actions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnActionsMouseUp);
			this.actions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnActionsMouseMove);
			this.actions.MouseEnter += new System.EventHandler(this.OnActionsMouseEnter);
			drawItemListener = new DrawItemEventHandler(this.OnActionsDrawItem);
			this.actions.DrawItem += drawItemListener;	
		}

		private void InitializeBaseControls()
		{
			this.Location = containingPanel.Location;
			this.Size = new System.Drawing.Size(DEFAULTWIDTH, DEFAULTHEIGHT);
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BackColor = System.Drawing.Color.White;

			this.actions = new System.Windows.Forms.ListBox();
			this.actions.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			// Scales the row height by the font's auto-scale height relative to 13, so rows keep
			// their proportion at other font sizes.
			this.actions.ItemHeight = (int)((float)actions.ItemHeight * System.Windows.Forms.Form.GetAutoScaleSize(actions.Font).Height / 13.0f);
			this.actions.IntegralHeight = false;
			this.actions.ScrollAlwaysVisible = false;
			this.actions.HorizontalScrollbar = true;
			this.actions.Name = "actions";
			this.actions.TabIndex = 0;
			this.actions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.actions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;

			this.Controls.Add(this.actions);
		}


		protected string ActionItemSaveString()
		{	StringBuilder sb = new StringBuilder();

			// Each action is written as two lines prefixed with '#', its class name then its
			// attributes, ended by "#End"; readActionItems reads the same layout.
			sb.Append("#listOfactionItems\n");

			// True if this is the first iteration through the loop,
			// False afterwards. This flag allows us to not write out data for the
			// first item being iterated over. This is the Frame Name ActionListObject,
			// which we don't care about for saving these event handler's.
			// There is a hidden assumption that there will be at least a title
			// and a single action listed on every generic frame icon.
			bool firstIteration = true;

			foreach (ActionListObject alo in actionList)
			{
				if (!firstIteration)
				{
					sb.Append("#");
					sb.Append(alo.Name);
					sb.Append("\n#");
					sb.Append(alo.Attributes);
					sb.Append("\n");
				}
				firstIteration = false;
			}

			sb.Append("#End\n");

			return sb.ToString();
		} // end ActionItemSaveString method

		/** Reads saved action items. */
		protected void readActionItems(SupportClass.Tokenizer st)
		{
			while (st.HasMoreTokens())
			{
				// Tokens come in pairs, class name then attributes, until "#End" is met.
				string listName = st.NextToken();
				if (listName.Equals("#End"))
					break;
				string actionsClass = StripCommentChar(listName);

				listName = st.NextToken();
				string actionsAttr = StripCommentChar(listName);

				// A failing action is logged and skipped so one bad entry does not stop the rest
				// of the frame from loading.
				try
				{
					ScenarioElement se = ScenEdit.getScenarioElement(actionsClass);
					if (se != null)
					{
						se.UnPackAttributes(actionsAttr);
						string id = se.getIdentification();
						string code = se.getAssociatedCode();
						string attr = se.getAttributes();
						this.CalculateBoxSize();
						this.AddItemToActions(se.Name, id, code, attr);
						// The element is only used to normalise the saved attributes; the list
						// keeps the extracted strings.
						se.Dispose();
					}
				}
				catch (Exception e)
				{
					Params.dbPriOut("(BaseFrameIconComponent.cs) readActionItems() \n"
						+ e.StackTrace + "\n\tMessage: " + e.Message, 1);
				}
			}
		} // end readActionItems()

		protected string StripCommentChar(string s)
		{
			string retval;

			if (s.StartsWith("#"))
				retval = s.Substring(1);
			else
				retval = s;

			return retval;
		} // end StripCommentChar

		
		/**
		 * Redraws the items in the included Actions.
		 * Warning: This might take a while to complete.
		 */
		protected void redrawActions()
		{
			Size extentSize = new Size(this.actions.ClientSize.Width, this.actions.Font.Height);
			actions.Items.Clear();
			string[] displayStringArray;
			int charFitted;
			int linesFilled;
			Graphics g;
			StringBuilder s;
			string sub;
			int displayStringStart;
			int displayStringStop;
			int cutPosition;

			foreach (ActionListObject actionListObject in actionList)
            {
				displayStringArray = actionListObject.getIDAsArray();
				// ExtraLines is rebuilt from zero on every redraw, because the wrapping depends on
				// the current list width.
				actionListObject.ExtraLines = 0;
// A little complicated
// If we have a normal string, then add it to the list of displayable strings.
// If we have a comment string, then we have to break it up into displayable chunks, based
// 	on the width of the string and the width of the available display box.
// So basically, each of the actionListObjects in the actionList will run different
// algorithms, based on the nature of the Name strings of each of the actionListObject's.
				foreach (String orgDisplayString in displayStringArray)
                {
					if (actionListObject.Name == "DebriefCommentAction")
					{
// Perform algoritm to split comment		
						linesFilled = 0;
						charFitted = 0;
						g = actions.CreateGraphics();
						s = new StringBuilder(orgDisplayString);
						displayStringStart = 0;
						while (s.Length > 0)
						{
							displayStringStop = s.Length;
							cutPosition = displayStringStop;	// reset
							sub = s.ToString();
							g.MeasureString(sub, actions.Font, extentSize, StringFormat.GenericDefault, out charFitted, out linesFilled);
							if (charFitted < displayStringStop)
							{
								// Searches backwards from the last character that fitted for a
								// space, so a comment wraps at a word boundary; with no space the
								// line is cut at the fitted count.
								int last = sub.LastIndexOf(' ', (charFitted - 1), charFitted);
								if (last != -1)
									cutPosition = last + 1;
								else
									cutPosition = charFitted;
								sub = s.ToString(displayStringStart, (cutPosition - displayStringStart));
								actionListObject.ExtraLines += 1;
							}
							actions.Items.Add(sub);
							// Removes the emitted chunk from the front, so the loop ends once the
							// whole comment has been added; each wrapped line adds one to
							// ExtraLines so row mapping stays in step.
							s = s.Remove(displayStringStart, cutPosition);
						}
						s = null;
						sub = null;
// End split comment algorithm
					}
					else // every other list we just add to the list of displayable strings
						actions.Items.Add(orgDisplayString);
				} // end for each displayable string within the ALO
            } // end for each ActionListObject in the list of ALOs
		} // end redrawActions method

		public void addTitle()
		{
			ActionListObject alo = getActionListObjectFromIndex(0);
			if (alo == null)
			{
				alo = new ActionListObject(nativeID, this.getTitleForActionListBox(), 
					" ", " ");
				actionList.Insert(0, alo);
			}

			alo.IsFrameNameObject = true;
			redrawActions();
		} // end addTitle method

		
		// Gets the translated display title of the frame
		public string getTitleTranslated()
		{
			// The number is taken from the first digit on, e.g. "Cardio17" gives the translated
			// frame text followed by "17"; an ID without digits makes IndexOfAny return -1 and
			// Substring throw.
			return Params.resTranslate("frameText") + nativeID.Substring(nativeID.IndexOfAny(number));
		} // end getTitleTranslated()

		// Gets the translated display title of a generic frame based on the frame's native ID
		// Parameters:
		//     _native - the native ID of a frame
		// Returns:
		//     the translated display title of a frame
		public static string getTitleTranslated(string _native)
		{
			return Params.resTranslate("frameText") + _native.Substring(_native.IndexOfAny(number));
		}

		// This returns the display form of the title of the generic frame.
		public virtual string getTitleForActionListBox()
		{
			return this.getTitleTranslated();
		} // end getTitleForActionListBox method

		public virtual void SetEmptyEventLabelText()
		{
		} // end SetEmptyEventLabelText method

		/**
		 * Sets the Identification string of the first element in the frame's
		 * ActionListObject list, which holds the frame's display title. */
		public virtual bool SetDisplayTitle(string _title)
		{
			ActionListObject alo = getActionListObjectFromIndex(0);
			if (alo != null)
			{
				alo.Identification = _title;
				redrawActions();
			}
			return true;
		} // end SetDisplayTitle method

		/**
		 * Returns the Identification string
		 * of the first ActionListObject of the frame. */
		public string GetDisplayTitle()
		{
			ActionListObject alo = getActionListObjectFromIndex(0);
			return alo == null ? null : alo.Identification;
		} // end GetDisplayTitle method
		
		protected void OnMouseLeave(object sender, System.EventArgs me)
        {
			isResizing = false;
		    isMoving = false;
        }

        protected void OnMouseEnter(object sender, System.EventArgs me)
        {
			isResizing = false;
			isMoving = false;
            this.Cursor = this.MainApp.panel2.Cursor;
        }

		protected void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs me)
		{
			this.MainApp.lastKeyDown = "¤";
			System.Drawing.Point offset = new Point(me.X - this.XPosPressed,
													me.Y - this.YPosPressed);
			if (this.MainApp.DrawState == 1)
			{	// if it's a move
				if (isMoving)
				{
					this.MainApp.moveSelectedComponents(offset);
				}
			}
			if (isResizing)
			{
				isResizing = false;
				System.Drawing.Size startSize, endSize;
				startSize = new Size(this.resizeStartWidth, this.resizeStartHeight);
				endSize = new Size(this.Bounds.Width, this.Bounds.Height);
				// Only a real change of pointer position counts as a resize, so a plain click does
				// not mark the file changed.
				if ((offset.X != 0) || (offset.Y != 0))
				{	// if the box is actually resized to a new size
					ScenEdit.setFileChanged();
					OnResizeDone(startSize, endSize);
				}
				this.Invalidate(true);
				this.Update();
			}
			this.isMoving = false;
			this.containingPanel.Select();			
		}

		protected void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs me)
		{  
			// if it's moving set the bool and save the start point
			// bring the box to the front always
			this.BringToFront();
			this.isMoving = true;
			XPosPressed = me.X;
			YPosPressed= me.Y;
			resizeStartWidth = this.Size.Width;
			resizeStartHeight = this.Size.Height;
			
			// Holding Control keeps other frames selected, allowing multi-selection.
			if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
			{
				this.MainApp.unselectFrameIcons();
			}
			this.select();
			
			if( this.MainApp.DrawState == 1)
			{
				// The bottom and right 10 pixels of the box are resize handles; the corner resizes
				// both ways.
				if ((this.XPosPressed < this.Bounds.Width) && (this.XPosPressed > (this.Bounds.Width - 10)) &&
					(this.YPosPressed < this.Bounds.Height) && (this.YPosPressed > (this.Bounds.Height - 10)))
				{
					this.isResizing = true;
					this.isMoving = false;
					this.resizeType = RESIZE_ALL_DIRECTIONS;
				}
				else if ((this.XPosPressed < this.Bounds.Width) && (this.XPosPressed > (this.Bounds.Width - 10)))
				{
					this.isResizing = true;
					this.isMoving = false;
					this.resizeType = RESIZE_LEFT_RIGHT;
				}
				else if ((this.YPosPressed < this.Bounds.Height) && (this.YPosPressed > (this.Bounds.Height - 10)))
				{
					this.isResizing = true;
					this.isMoving = false;
					this.resizeType = RESIZE_UP_DOWN;
				}
			}
			this.MainApp.DrawState = 1;

			this.Invalidate(true);
			this.MainApp.drawAllConnections(this.containingPanel.CreateGraphics());
		} //end OnMouseDown method

		protected void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs me)
		{       
			System.Drawing.Point p;

			if (this.MainApp.DrawState == 1)
			{
				if(isMoving)
				{
					p = new System.Drawing.Point(me.X - XPosPressed, me.Y - YPosPressed);
					this.MainApp.moveSelectedComponentSkeletons(p);
					return;
				} // end if mouse is moving
				
				if ((me.X < this.Bounds.Width) && (me.X > (this.Bounds.Width - 10)) &&
					(me.Y < this.Bounds.Height) && (me.Y > (this.Bounds.Height - 10)))
					this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
				else if ((me.X < this.Bounds.Width) && (me.X > (this.Bounds.Width - 10)))
					this.Cursor = System.Windows.Forms.Cursors.SizeWE;
				else if ((me.Y < this.Bounds.Height) && (me.Y > (this.Bounds.Height - 10)))
					this.Cursor = System.Windows.Forms.Cursors.SizeNS;
				else
					this.Cursor = System.Windows.Forms.Cursors.Default;

				if ( this.isResizing)
				{   // calculate pixel values of the resizing parts of the box
					int XMovement;
					int YMovement;
					int newWidth;
					int newHeight;
					
					XMovement = me.X - XPosPressed;
					YMovement = me.Y - YPosPressed;
					newWidth = ((resizeType == RESIZE_UP_DOWN) ? this.resizeStartWidth : this.resizeStartWidth + XMovement);
					newHeight = ((resizeType == RESIZE_LEFT_RIGHT) ? this.resizeStartHeight : this.resizeStartHeight + YMovement);
					
					// Sizes are clamped to at least 80 by 60 pixels.
					if (newWidth < 80)
						newWidth = 80;
					if (newHeight < 60)
						newHeight = 60;

					this.Size = new System.Drawing.Size(newWidth, newHeight);

					this.ResizeThisComponent();
					this.redrawActions();
				} // end if is resizing
			} // end if the state is normal
		} // end OnMouseMove method

		protected override void OnKeyDown(KeyEventArgs ke)
		{
			base.OnKeyDown (ke);

			if (ke.KeyCode == Keys.Delete) // change DrawState to delete and call someone to execute that delete
			{	MainApp.deleteTool_actionPerformed();
			}
			else if (ke.KeyCode == Keys.C)
			{
				if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
				{
					MainApp.bigPanel_copyFrames();
				}
			}
			else if (ke.KeyCode == Keys.V)
			{
				if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
				{
					MainApp.bigPanel_pasteFrames();
				}
			}
		}

        public virtual void RemoveAllHighlights()
        {
            foreach (ActionListObject alo in this.actionList)
            {
                alo.IsHighlighted = false;
            }

            this.Invalidate(true);
        }
		/// <summary>
		/// Draws an action list item with alternating row colors, and marks
		/// selected and highlighted items.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnActionsDrawItem (object sender, DrawItemEventArgs e)
		{
			Graphics gr = e.Graphics;

			if (e.Index == -1)
			{	return;
			}

			ActionListObject alo = getActionListObjectFromIndex(e.Index);
			if (alo == null)
				return;

			
			// Rows alternate colour per action, not per row, so all lines of one action share a
			// background.
			bool isOddNumberListObject = true;
			foreach (ActionListObject tempALO in this.actionList)
			{
				if (tempALO == alo)
					break;

				isOddNumberListObject = !isOddNumberListObject;
			}

			bool usesConnectedColor =  false;

			if (this.actions.BackColor.Equals(connectedColor))
				usesConnectedColor = true;

			if (isOddNumberListObject)
				gr.FillRectangle(new SolidBrush(this.actions.BackColor), e.Bounds); // odd number
			else if (usesConnectedColor)
			    gr.FillRectangle(connectedBrush2, e.Bounds); // even number, even color
			else
                gr.FillRectangle(notConnectedBrush2, e.Bounds);  // even number, odd color

			StringFormat stringFormat = new StringFormat();
			Point startPoint = e.Bounds.Location;
			Font pickedFont = this.actions.Font;

			// Row 0 is the frame title and is drawn centred in bold.
			if (e.Index == 0 )
			{	// if it's the title
				stringFormat.Alignment = StringAlignment.Center;
				startPoint.X = startPoint.X + e.Bounds.Width / 2;
				pickedFont = this.boldFont;
			}
            if (this.actions.SelectedIndices.Contains(e.Index))
            {
                gr.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }

            if (alo.IsHighlighted)
            {
                gr.FillRectangle(Brushes.Gold, e.Bounds);
            }

			if (this.actions.SelectedIndices.Contains(e.Index))
            {
				gr.DrawString(this.actions.Items[e.Index].ToString(), pickedFont, SystemBrushes.HighlightText,
					startPoint, stringFormat);
			}
			else
            {
				gr.DrawString(this.actions.Items[e.Index].ToString(), pickedFont, SystemBrushes.ControlText,
					startPoint, stringFormat);
			}
		} // end OnActionsDrawItem

		protected void OnActionsSelectionChanged(object sender, System.EventArgs e)
		{
			selectedItem = this.actions;
			// The handler is detached while selection is changed here, since SetSelected would
			// otherwise re-enter this method.
			this.actions.SelectedIndexChanged -= ActionsIndexChangedListener;
			
			if (this.actions.SelectedIndex == -1)
			{
				// With nothing selected, reselects the previous block start, or the title row if
				// the list has shrunk below it.
				if (actions.Items.Count <= firstSelected)
				{
					this.actions.SetSelected(0, true);
				}
				else
				{
					this.actions.SetSelected(firstSelected, true);
				}

				this.actions.SelectedIndexChanged += ActionsIndexChangedListener;

				select();
				
				return;
			}

			// assert (this.actions.SelectedIndex != -1)
			int actionSelected = 0;
			int[] selectedIndicies = 
				new int[this.actions.SelectedIndices.Count];
			int i = 0;

			foreach(int o in this.actions.SelectedIndices)
			{
				selectedIndicies[i] = o;
				i++;
			}

			if (selectedIndicies.Length > 0)
			{
				// Picks the row that was newly clicked: one above the previous block, one below
				// it, or else keeps the previous block, so a click anywhere in a multi-line action
				// selects that action.
				if (selectedIndicies[0] < firstSelected)
				{
					actionSelected = selectedIndicies[0];
				}
				else if (selectedIndicies[selectedIndicies.Length-1] > lastSelected)
				{
					actionSelected = selectedIndicies[selectedIndicies.Length-1];
				}
				else 
				{
					actionSelected = firstSelected;
				}
			}

			if (actionSelected != -1)
			{
				this.actions.ClearSelected();

				this.actions.SetSelected(actionSelected, true);

				this.currSelectedAction = getActionListObjectFromIndex(actionSelected);
			}
			int startIndex = this.getIndexFromActionListObject(this.currSelectedAction);
			// Selects every row of the chosen action, e.g. an action at row 3 with 2
			// identification lines and 1 wrapped line selects rows 3 to 5.
			int stopIndex = startIndex + this.currSelectedAction.getIDAsArray().Length
				+ this.currSelectedAction.ExtraLines - 1;

			for (int actionItemIndex = startIndex; 
				actionItemIndex < stopIndex + 1;
				actionItemIndex++)
			{
				this.actions.SetSelected(actionItemIndex, true);
			}

			firstSelected = startIndex;
			lastSelected = stopIndex;

			this.actions.SelectedIndexChanged += ActionsIndexChangedListener;

			select();
			selectedItem = this.actions;

		} // end OnActionsSelectionChanged

		protected void OnActionsKeyDown(object sender, System.Windows.Forms.KeyEventArgs ke)
		{
			if (!(this.isMoving))
			{
				
				if (ke.KeyCode == Keys.Delete) // change DrawState to delete and call someone to execute that delete
				{	MainApp.deleteTool_actionPerformed();
				}
				
				else if (ke.KeyCode == Keys.C)
				{
					if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
					{
						MainApp.bigPanel_copyFrames();
					}
				}
				else if (ke.KeyCode == Keys.V)
				{
					if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
					{
						MainApp.bigPanel_pasteFrames();
					}
				}
			}
		} // end OnActionsKeyDown

		protected void OnActionsDoubleClicked(object sender, System.EventArgs e)
		{	
			this.selectedItem = this.actions;
			this.pendingModComponent = actions;

			string actionClassName = "";
			string identification = "";
			
			if (currSelectedAction != null)
			{
				actionClassName = currSelectedAction.Name;
				identification = currSelectedAction.Attributes;
			}

			if (currSelectedAction != null && currSelectedAction.IsFrameNameObject)
				this.changeFrameName();
			else
				MainApp.OnActionsDblClicked(actionClassName, identification, this);

			Rectangle r = this.Bounds;
			r.Width += 2;
			r.Height += 2;
			MainApp.panel2.Invalidate(r);
			this.Invalidate();
		} // end OnActionsDoubleClicked

		protected void OnActionsClicked(object sender, System.EventArgs e)
		{
			if (MainApp.DrawState == 4) 
			{
				pendingModComponent = actions;
				if (ActionsClicked != null)
				{
					ActionsClicked(this, e);
				}
			}
		}

		protected virtual void OnActionsMouseMove(object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (this.isMoving)
			{
				OnMouseMove(this, me);
			}
		}

		protected virtual void OnActionsMouseUp(object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (this.isMoving)
			{
			OnMouseUp(this, me);
			}
		}

		protected virtual void OnActionsMouseDown(object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
			{
				this.MainApp.unselectFrameIcons();
			}

			this.select();

			if (this.MainApp.DrawState == 1)
			{
				if (me.Button == System.Windows.Forms.MouseButtons.Left)
				{
					this.isMoving = true;
				}
				else
				{
					this.isMoving = false;
				}

				if (this.listenForAdjust)
				{
					this.XPosAdjust -= this.Location.X;
					this.YPosAdjust -= this.Location.Y;
					this.listenForAdjust = false;
				}

				// Makes the press point relative to the frame rather than the list, so later moves
				// use the same origin as OnMouseMove.
				this.XPosPressed = me.X + this.XPosAdjust;
				this.YPosPressed = me.Y + this.YPosAdjust;
				this.XPosAdjust = 0;
				this.YPosAdjust = 0;
			} //  end if (MainApp.DrawState == 1)

			this.selectedItem = this.actions;

			if (this.actions.SelectedItems.Count == 0)
			{
				this.select();
			}
		} // end OnActionsMouseDown

		protected void OnActionsMouseEnter(object sender, System.EventArgs e)
		{
			if (sender is System.Windows.Forms.Control)
			{
				((System.Windows.Forms.Control)sender).Cursor = this.MainApp.panel2.Cursor;
			}
		}

		/**
		 * Gets all the available user events for this base frame icon.
		 */
		public virtual ArrayList getUserEvents()
		{
			return new ArrayList();
		} // end getUserEvents

		public string getUsedTrend()
		{
			string trendName = null;
			string trend = null;
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("TrendAction"))
				{
					trend = alo.Attributes;
					int delim = trend.IndexOf(";");
					// The flag is the single character right after the first ';'; nonzero means
					// the trend is in use. Only the last TrendAction decides the result.
					String isUsed = trend.Substring((delim + 1), 1);
					int temp = int.Parse(isUsed);
					if (temp != 0)
						trendName = trend.Substring(0, delim);
					else
						trendName = null;
				}
			} // end for each ActionListObject

			return trendName;
		} // end getUsedTrend method

		/**
		 * Collects the keys of the generic handlers used in this frame.
		 */
		public ArrayList getUsedGenericHandlers()
		{
			ArrayList usedHandlers = new ArrayList();
			string dataString;
			SupportClass.Tokenizer action;
			string key;
			string sayIt;

			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("GenericHandlerAction"))
				{
					dataString = alo.Attributes;

					action = new SupportClass.Tokenizer(dataString, ";");
					if (action.HasMoreTokens())
					{
						// Empty Field 1
						action.NextToken();

						while (action.HasMoreTokens())
						{
							key = action.NextToken();

							// After the leading empty field, fields alternate key and flag; a key
							// counts as used when its flag is "1" or "0".
							if (action.HasMoreTokens())
							{
								sayIt = action.NextToken();

								if (sayIt == "1" || sayIt == "0")
									usedHandlers.Add(key);
							}
						}
					}
				}
			} // end foreach

			return usedHandlers;
		} // end getUsedGenericHandlers method

		public ArrayList getCTGPatterns()
		{
			ArrayList ctgPatterns = new ArrayList();

			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("CardioTocoGraphAction"))
				{
					string dataString = alo.Attributes;
					string[] splitList = dataString.Split(new string[] { " > " }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string splitItem in splitList)
					{
						ctgPatterns.Add(splitItem);
					}
				}
			} // end foreach

			return ctgPatterns;
		} // end getCTGPatterns method

		public string getUsedABCHandler()
		{
			string retVal3 = null;
			string temp = null;
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("AirwayHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					if (usage == 1 || usage == 2)
						retVal3 = temp.Substring(0, delim);
					else
						retVal3 = null;
				}
			} // end foreach ActionListObject

			return retVal3;
		} // end getUsedABCHandler method

		public string getUsedABCHandler(out bool startFlag)
		{
			startFlag = false;
			string retVal3 = null;
			string temp = null;
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("AirwayHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					// Unlike the overload without a flag, the name is returned even when unused
					// and the flag reports usage 1 or 2.
					startFlag = (usage == 1 || usage == 2);
					retVal3 = temp.Substring(0, delim);
				}
			} // end foreach ActionListObject

			return retVal3;
		} // end getUsedABCHandler method

		public string getUsedMiscHandler()
		{
			string retStr = null;
			string temp = null;
			
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("VocalSoundHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					if (usage == 1 || usage == 2)
						retStr = temp.Substring(0, delim);
					else
						retStr = null;
				}
			} // end foreach ActionListObject

			return retStr;
		} // end getUsedMiscHandler method

		public string getUsedMiscHandler(out bool startFlag)
		{
			startFlag = false;
			string retStr = null;
			string temp = null;
			
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("VocalSoundHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					startFlag = (usage == 1 || usage == 2);
					retStr = temp.Substring(0, delim);
				}
			} // end foreach ActionListObject

			return retStr;
		} // end getUsedMiscHandler method

		public string getUsedMedicHandler()
		{
			string retStr = null;
			string temp = null;
			
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("DrugHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					if (usage == 1 || usage == 2)
						retStr = temp.Substring(0, delim);
					else
						retStr = null;
				}
			}
			return retStr;
		}// end getUsedMedicHandler method

		public string getUsedMedicHandler(out bool startFlag)
		{
			startFlag = false;
			string retStr = null;
			string temp = null;
			
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("DrugHandlerAction"))
				{
					temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int usage = int.Parse(temp.Substring(delim + 1, 1));
					startFlag = (usage == 1 || usage == 2);
					retStr = temp.Substring(0, delim);
				}
			}
			return retStr;
		}// end getUsedMedicHandler method

		public string getUsedVocalSounds()
		{
			string vocalSound = null;
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("VocalSoundsAction"))
				{
					string temp = alo.Attributes;
					int delim = temp.IndexOf(";");
					int lastDelim = temp.LastIndexOf(";");
					// The usage value lies between the first and last ';'; 999 marks the sound as
					// unused.
					string usageString = temp.Substring(delim+1, lastDelim-delim-1);
					int usage = int.Parse(usageString);
					if (usage != 999)
					{

						vocalSound = temp.Substring(0, delim);
					}
					else
					{
						vocalSound = null;
					}
				}

			} // end foreach

			return vocalSound;
		} // end getUsedVocalSounds method

		public string getUsedXRays()
		{
			string retVal = null;
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("XRayAction"))
				{
					retVal = alo.Attributes;
				}
			} // end foreach

			return retVal;
		} // end getUsedXRays method

		public string getUsedMediaFiles()
		{
			string retVal = null;

			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("MediaAction"))
				{
					retVal = alo.Attributes;
				} // end if alo is for MediaAction
			} // end foreach ActionListObject

			return retVal;
		} // end getUsedMediaFiles method

		public virtual bool IsGradeInUseInFrame(string _grade)
		{
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals("DebriefCommentAction"))
				{
					SupportClass.Tokenizer st = new SupportClass.Tokenizer(alo.Attributes, ";");
					// Only comments with at least three fields carry a grade, which is the first
					// field.
					if (st.Count >= 3)
					{
						string gradeTest = st.NextToken();
						st.NextToken();
						st.NextToken();

						if (gradeTest.Equals(_grade))
						{
							return true;
						}
					} // end if there are enough items to make a comment action for a grade
				} // end if name is a comment action
			} // end foreach ActionListObject

			return false;
		} // end IsGradeInUseInFrame

		public virtual StringCollection GetUsedGrades()
		{
			StringCollection sc = new StringCollection();

			foreach (ActionListObject alo in this.actionList)
			{			
				if (alo.Name.Equals("DebriefCommentAction"))
				{
					SupportClass.Tokenizer st = new SupportClass.Tokenizer(alo.Attributes, ";");
					if (st.Count >= 3)
					{
						string gradeTest = st.NextToken();
						st.NextToken();
						string commentType = st.NextToken();

						// Comments of type "-2" are not counted, and only the first comment with
						// enough fields is looked at.
						if (!(commentType.Equals("-2")))
							sc.Add(gradeTest);

						return sc;
					}
				} // end if name is a comment action
			} // end foreach ActionListObject

			return sc;
		} // end GetUsedGrades

		/* 
		 * Determines the size of the box. Overridden by the derived frames.
		*/
		protected virtual void CalculateBoxSize()
		{} // end CalculateBoxSize method

		protected virtual void ResizeThisComponent()
		{
			Graphics g = this.CreateGraphics();
			g.FillRectangle(System.Drawing.Brushes.White, 1, 1, this.Width, this.Height);
			DrawTheBorder(g);
			
			this.actions.Update();
		} // end ResizeThisComponent method
  
	    // called on a drag
		public virtual void translate (System.Drawing.Point offset)
		{
			int newX, newY;
			newX = this.Location.X + offset.X;
			newY = this.Location.Y + offset.Y;
			// Positions are kept no further left or up than the scroll origin of panel2.
			if(newX - MainApp.panel2.AutoScrollPosition.X < 0)     					
				newX = MainApp.panel2.AutoScrollPosition.X;							// left side edge of panel2
			
			if(newY - MainApp.panel2.AutoScrollPosition.Y < 0)     					
				newY = MainApp.panel2.AutoScrollPosition.Y;							// top edge of panel2
			
			this.Location = new System.Drawing.Point(newX, newY);
		} // end translate

		public void moveSkeleton(System.Drawing.Graphics g, System.Drawing.Point offset) 
		{
			eraseSelectionRectangle(g);
			int newX, newY;
			newX = this.Bounds.X + offset.X;
			newY = this.Bounds.Y + offset.Y;
			// The skeleton rectangle is remembered so the next call can erase it before drawing
			// the new one.
			this.selectionRectangle = new Rectangle(new Point(newX, newY), new Size(this.Bounds.Width, this.Bounds.Height));			g.DrawRectangle(new Pen(Color.Blue, 2), newX, newY, this.Bounds.Width, this.Bounds.Height);
		} // end moveSkeleton method

		public void eraseSelectionRectangle(System.Drawing.Graphics g)
		{	
			System.Drawing.Pen p = new Pen(this.containingPanel.BackColor, 3);
			
			if( !this.selectionRectangle.IsEmpty )
			{
				// remove the highlighted bevel from around the event block
				g.DrawRectangle(p, this.selectionRectangle.X, this.selectionRectangle.Y, this.selectionRectangle.Width, this.selectionRectangle.Height);
			}
		} // end eraseSelectionRectangle method

		public virtual void select()
		{
			this.isSelected = true;
			this.Invalidate(true);
			this.MainApp.Invalidate(false);
		} // end select method

		public virtual void unselect()
		{
			this.selectedItem = null;

			if (this.isSelected)
			{
					this.isSelected = false;
					// Clearing the list selection without the handler attached stops it from
					// selecting the title row again.
					this.actions.SelectedIndexChanged -= ActionsIndexChangedListener;
					this.actions.ClearSelected();
					this.actions.SelectedIndexChanged += ActionsIndexChangedListener;
			}
		} // end unSelect method

		protected virtual void OnResizeDone(System.Drawing.Size previousSize, System.Drawing.Size newSize)
		{
		} // end OnResizeDone method

		public virtual void onRequestFinished( ScenarioElement se, object destination, bool addToUndoRedo )
		{
			if (se == null)
				return;

			if (destination == this.actions)
			{
				int actionExists = this.AddItemToActions(se.Name, se.getIdentification(), se.getAssociatedCode(), se.getAttributes());

				if (addToUndoRedo)
				{
					// 0 means the action was edited, recorded as a change against the attributes
					// last shown in the dialog; 1 means it was newly added at its sorted index.
					if (actionExists == 0) // target already contained an action of the same type.
					{
						this.MainApp.undoRedoManager.ChangedAction(se.Name,
							nativeID, Params.LAST_DIALOG_SHOWN_ATTRIBUTES, Params.LAST_DIALOG_SHOWN_CODE,
							Params.LAST_DIALOG_SHOWN_ID, se.getAttributes(), se.getAssociatedCode(), se.getIdentification());
					}
					else if (actionExists == 1) // action did not exist previous to this dialog creation
					{
						int idx = this.findIndexInActionListOfType(se.Name);
						this.MainApp.undoRedoManager.AddedAction(nativeID, se.Name, se.getAttributes(), se.getAssociatedCode(),
							se.getIdentification(), idx);
					} // end if action existed previously or if this is a new addition to the actions list
				} // end if undo/redo capture has been asked for
			} // end if the target is this actions list
		} // end onRequestFinished method

		/**
		 * Opens the popup for renaming the frame over the title row,
		 * if renaming is allowed.
		 */
		public virtual void changeFrameName()
		{
			if (!(this.allowRenameFrame))
				return;

			this.frameNameWin.SetText(this.getActionListObjectFromIndex(0).Identification);
			this.frameNameWin.SelectAll();
			this.frameNameWin.FocusTextBox();
			this.frameNameWin.Show();

			// Match the frameNameWin width with our actions list width
			this.frameNameWin.Width = this.actions.Width;

			Point p = actions.Location;
			
			this.frameNameWin.Location = this.PointToScreen(p);
		} // end changeFrameName()

		protected void frameNamePopupClosed(string oldName, string newName)
		{
			if (!(this.allowRenameFrame))
				return;

			// A blank name is refused; the listener is detached while the message box shows so the
			// popup losing focus does not finish the rename again.
			if (newName.Trim().Equals(""))
			{
				this.frameNameWin.NameFinished -= frameNameWinFocusListener;

				MessageBox.Show(this, Params.resTranslate("Invalid name"));
				this.frameNameWin.FocusTextBox();
				this.frameNameWin.NameFinished += frameNameWinFocusListener;
				return;
			}

			extraUtil.isAscii(newName, this, true);

			// get the OLD display name, NOT the ACCEPTED frameNameWin name
			oldName = GetDisplayTitle();

			if ( this.SetDisplayTitle(newName) )
			{
				this.MainApp.undoRedoManager.ChangedFrameDisplayName(nativeID, 
					oldName, newName);
				this.frameNameWin.Hide();
			}
			else
			{
				this.frameNameWin.NameFinished -= frameNameWinFocusListener;

				MessageBox.Show(this, Params.resTranslate("Name is already in use"));
				this.frameNameWin.FocusTextBox();
				this.frameNameWin.NameFinished += frameNameWinFocusListener;
			} // end if SetDisplayTitle() for this frame.
		} // end frameNamePopupClosed

// This gets the frame number from the nativeID string, e.g., "Cardio17" returns 17
		public int getFrameNumber()
		{	
			return Int32.Parse(this.nativeID.Substring(this.nativeID.IndexOfAny(number)));
		} // end getFrameNumber

		/**
		 * This method is overridden by derived classes to draw the
		 * frame for printing.
		 *		_gfx - the graphics context received from a print method has been activated.
		 */
		public virtual void DrawToPrint(Graphics _gfx)
		{

		} // end DrawToPrint method

		/**
		 * Deletes the currently selected action.
		 * Returns:
		 *		true - if an action was selected and removed
		 *		false - if no action was selected.
		 */
		public bool actions_DeleteCurrentItem()
		{	// if an action has been removed
			ActionListObject alo = getSelectedAction();
			if (alo != null)
			{
				// record its removal in the undo redo object
				int idx = this.actionList.IndexOf(alo);
				// The removal is recorded before the object is taken out of the list, so the undo
				// entry gets its original index.
				this.MainApp.undoRedoManager.addActionToComposite(this.nativeID, idx, alo);
				this.currSelectedAction = null;
				this.actionList.Remove(alo);
				CalculateBoxSize();
				int currWidth = actions.ClientSize.Width;
				// Redrawing can show or hide the scrollbar and change the client width, which
				// changes the comment wrapping, so a width change forces a second pass.
				redrawActions();

				if (currWidth != actions.ClientSize.Width)
				{
					redrawActions();
				}

				ScenEdit.setFileChanged();
				return true;
			}
			return false;
		} // end actions_DeleteCurrentItem

		public bool actions_DeleteItem(string name)
		{
			ActionListObject alo = null;

			foreach (ActionListObject a in this.actionList)
			{
				if (a.Name == name)
				{
					alo = a;
					break;
				}
			}
			if (alo != null)
			{
				this.actionList.Remove(alo);
				CalculateBoxSize();
				int currWidth = actions.ClientSize.Width;
				redrawActions();

				if (currWidth != actions.ClientSize.Width)
				{
					redrawActions();
				}
				ScenEdit.setFileChanged();
				return true;
			}
			return false;
		}
			
		public ActionListObject getSelectedAction()
		{
	       int currSelectedItem = -1;
			try {
				currSelectedItem = this.actions.SelectedIndex;
			}
			catch (IndexOutOfRangeException){
				currSelectedItem = -1;

			}

			if (currSelectedItem == -1)
			{
				if (this.currSelectedAction != null)
				{
					return this.currSelectedAction;
				}
				else
				{
					return null;
				}
			}
			
			// With several rows selected the first one identifies the action.
			if (this.actions.SelectedIndices.Count > 1)
			{
				currSelectedItem = this.actions.SelectedIndices[0];
			}
			if (currSelectedItem == -1)
			{	
				return null;
			}
			else if (currSelectedItem == 0)
			{	// if the first line is selected, just ignore it
				return null; // do nothing
			} // end special case for selecting the title line
			else
			{
				return getActionListObjectFromIndex(currSelectedItem);
			} // end if, else if, else none selected, or title, or normal selection

		} // end getSelectedAction method

		/**
		 * This method essentially maps the index of a string
		 * in the actions list box to the ActionListObject that
		 * item is associated with within the actionList of this
		 * base frame icon.
		 * @param index the index of the string within actions.Items.
		 * @return the action list object callable within this base frame icon's
		 * actionList.
		 */
		protected ActionListObject getActionListObjectFromIndex(int index)
		{
			if (actionList == null)
			{
				actionList = new ArrayList();
				return null;
			}
			else if (actionList.Count == 0)
			{
				return null;
			}
			else if (index == 0)
			{
				return (ActionListObject)actionList[0];
			}
			else
			{
				int j = 0;
				int delta;

				foreach (ActionListObject alo in actionList)
				{
					// An action occupies one row per identification line plus one per wrapped
					// comment line, so row indexes are summed over this span; index 0 always maps
					// to the title object.
					delta = alo.getIDAsArray().Length + alo.ExtraLines;
					if (index < j + delta)
						return alo;
						
					j+= delta;
				}
			}
			return null;
		} // end getActionListObjectFromIndex method

		protected int getIndexFromActionListObject(ActionListObject _compareALO)
		{
			int j = 0;
			int delta;
			foreach (ActionListObject alo in actionList)
			{
				// Must use the same row span as getActionListObjectFromIndex, or selection and
				// lookup disagree about where an action starts; returns -1 when the object is not
				// in the list.
				delta = alo.getIDAsArray().Length + alo.ExtraLines;
				if (_compareALO == alo)
					return j;

				j+= delta;
			}
			// if we get here somebody sent in garbage
			return -1;
		} // end getIndexFromActionListObject()


		

	  
		/** searches the list of Action items for the attribute of the action
		 * @param _compareClassName the name type to search for
		 * @returns the attribute for the _compareClassName
		 */
		public string getActionAttributes(string _compareClassName)
		{
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals(_compareClassName))
				{
					return alo.Attributes;
				}
			}
		  
			return "";
		} // end getActionAttributes() 
	  
		public void highlightActionListObject(string _compareClassName)
		{
			foreach (ActionListObject alo in this.actionList)
			{
				if (alo.Name.Equals(_compareClassName))
				{
					alo.IsHighlighted = true;
				} // end if name is they type we're looking for
			} // end foreach ActionListObject
		} // end highlightActionListObjects method

		/** Finds the index in the actionList array of an ActionListObject
		 * with action field of _comptype
		 * <p>The search for the proper type begins at index 1, because
		 * the title should always exist at index 0.</p>
		 * <p> i.e. There is no reason to search at index 0</p>
		 * @param _comptype ActionListObject with action of this type to search for
		 * @return the index of the found ActionListObject in the componen frame's action list
		 * Returns the length of the whole actionList (implying new append to the end) if no _comptype type
		 * is found.
		 */
		protected int findIndexInActionListOfType(string _comptype)
		{
			for (int i = 1; i < actionList.Count; i++)
			{
				if (((ActionListObject)actionList[i]).Name == _comptype)
				{
					return i;
				}
			} // end for i

			return actionList.Count;
		} // end findIndexInActionListOfType
      
	  
		/**
		 *  Inserts a list item into its alphabetical place, or if it already exists,
		 * it replaces it and uses its existing place in the list.
		 * @param compType the ScenarioElement class name of the item forming the action list item
		 * @param id the 'Identification' of the ScenarioElement for the list item
		 * @param code the 'AssociatedCode' of the ScenarioElement for the list item
		 * @param attr the serialized format of others interior State capable of storing the handler's state and settings
		 * @return 0 - if the itemType was already in the list (i.e. editing an action); 
		 * 1 - if the itemType wasn't already in the list (i.e. adding a new action)
		 */
		public int AddItemToActions (string compType, string id, string code, string attr)
		{
			int retVal = -1;

			if (id == null)
			{
				// Do nothing, wether the item was added or already existed.
				return retVal;
			}
			else if (id == "" && compType != "GenericHandlerAction")
			{
				this.MainApp.deleteTool_actionPerformed();
				return retVal;
			}
			else
			{		
				ActionListObject alo = null;
				
				// Only one action of each class is kept per frame; an existing one is updated in
				// place and keeps its position.
				foreach (ActionListObject a in this.actionList)
				{
					if (a.Name == compType)
					{
						alo = a;
						break;
					}
				} // end for each action list object

				if (alo != null)
				{
					alo.AssociatedCode = code;
					alo.Attributes = attr;
					alo.Identification = id;
					retVal = 0;
				} // this item already existed, so just change its background settings
				else 
				{
					ActionListObject temp = new ActionListObject(compType, 
						id, code, attr);

					// insert currItem into its right alphabetical position
					int index = findSortedLocation(temp);
					actionList.Insert(index, temp);
				
					retVal = 1;
				} // end if the item was already in the list

				// Width is sampled before the redraw so a scrollbar appearing or vanishing can be
				// detected and the wrapping redone.
				int currWidth = actions.ClientSize.Width;
				redrawActions();
				if (currWidth != actions.ClientSize.Width)
				{
					redrawActions();
				}
				CalculateBoxSize();
				
				return retVal;
			} // end if id is non-null
		} // end AddItemToActions

		/**
		 * This method Finds the predicted position of anItem, wheron if anItem were placed in 
		 * actionList, there would be an ordered list, with FrameTitle forced to be at index 0
		 * Presumes that actionList has at least the Frame Title contained in it, so search starts from 1.
		 * Logic:
		 *		It goes thorough that actionList checking the SortKeys key for each action item name.
		 *		Then it does a lexigraphical comparisons between the 2 keys.  
		 *		If the key of the action item comes before the key of anItem, we update our pointer.  Otherwise we return 
		 *		a pointer to that item(int).
		**/
		public int findSortedLocation (ActionListObject alo)
		{
			var keyChain = SortKeys.getInstance();  // get the lexigraphical key reference back
			// Starts at 1 because index 0 is reserved for the title; the new item goes before the
			// first action whose sort key compares greater.
			int retVal = 1;
			bool first = true;
			
			foreach (ActionListObject temp in actionList)
			{
				if (first)
				{
					first = false;
					continue;
				}
				if (( String.Compare( ((string)keyChain[alo.Name]), ((string)keyChain[temp.Name]), false ) < 0 ))
				{
					break;
				}
				else 
				{
					retVal++;
				}
			} // end foreach ActionListObject

			// Keeps the result a valid insert position even when the list holds only the title.
			if (retVal > this.actionList.Count)
			{
				retVal = this.actionList.Count;
			}
			return retVal;
		}
		/**
		 * The method paints the border around the whole square box.
		 * The border changes color to indicate that the component is currently selected.
		 */		
		public void DrawTheBorder(System.Drawing.Graphics g)
		{
			System.Drawing.Pen myPen = new Pen(System.Drawing.Brushes.Blue);
			System.Drawing.Rectangle r = this.Bounds;
		
			int differenceInSize = 0;
			if (this.isSelected == true)
			{
				myPen.Color = System.Drawing.Color.Blue;
				differenceInSize = 3;
			}
			else
			{
				myPen.Color = this.BackColor;
				differenceInSize = 0;
			}
			g.DrawRectangle(myPen, 0,0,r.Width - differenceInSize, r.Height - differenceInSize);
			myPen.Dispose();
		} // end DrawTheBorder method

		protected override void WndProc(ref Message m) 
		{	
			if (m.Msg == this.WM_PARENTNOTIFY)
			{
				// The low word of WParam holds the child message; a left click on the list is
				// noted so the next list mouse-down can turn the recorded location into an offset.
				if ((m.WParam.ToInt32() & 0xffff) == this.WM_LBUTTONDOWN)
				{
					this.listenForAdjust = true;

					this.XPosAdjust = this.Location.X;
					this.YPosAdjust = this.Location.Y;
				} // end if m.WParam & Ox... == WM_LBUTTONDOWN
			} // end if message type is WM_PARENTNOTIFY

			base.WndProc(ref m);
		} // end WndProc override

// Method for external repeated calls to CalculateBoxSize followed by redrawActions
		public void CallCalculateBoxSizeAndRedrawActions()
		{
			this.CalculateBoxSize();
			this.redrawActions();
		} // end CallCalculateBoxSizeAndRedrawActions
		
		public void callOnKeyDown(System.Windows.Forms.KeyEventArgs ke)
		{
			OnKeyDown(ke);
		}

	} // class BaseFrameIconComponent
} // namespace ValdaVo
