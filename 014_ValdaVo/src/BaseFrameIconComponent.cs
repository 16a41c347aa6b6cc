namespace ValdaVo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Text;
	using System.Collections;
	using System.Collections.Specialized;

	/// <summary>
	/// Base for all the class that shows with a frame-icon. Methods/members that are
	/// identical across or are important to extend exists in this class, such as the mouse
	/// handling and some size attributes
	/// </summary>
	public class BaseFrameIconComponent : System.Windows.Forms.Panel
	{
		//The default size of a frame is 160 * 100 pixels.
		private const int DEFAULTWIDTH = 160;
		private const int DEFAULTHEIGHT = 100;

		//These constants are used when resizing a box. 
		private const int RESIZE_ALL_DIRECTIONS = 0;
		private const int RESIZE_UP_DOWN = 1;
		private const int RESIZE_LEFT_RIGHT = 2;

		/// <summary>
		/// Resizing type. This tells if the box can be resized in only one direction or both.
		/// </summary>
		private int resizeType = RESIZE_ALL_DIRECTIONS;

		/// <summary>
		/// The object that was clicked on last.
		/// </summary>
		public object pendingModComponent = null;

		/// <summary>
		/// Index for the first selected actionlist item, used with shift-selections.
		/// </summary>
		private int firstSelected = 0;

		/// <summary>
		/// Index for the last selected actionlistitem, used with shift-selections
		/// </summary>
		private int lastSelected = 0;

		protected int padding = 5;

		protected int XPosPressed = 0;
		protected int YPosPressed = 0;
		protected int resizeStartWidth = 0;
		protected int resizeStartHeight = 0;
		protected int moveStartLocationX = 0;
		protected int moveStartLocationY = 0;

		/// <summary>
		/// Preferred width of the combobox.
		/// </summary>
		protected int preferredWidth = 240;

		/// <summary>
		/// Preferred height of the combobox.
		/// 
		/// If -1 is given as a value, the preferred height is calculated from the actionList,
		/// reading maxPref1Height and pref2Height.
		/// </summary>
		protected int preferredHeight = -1;

		/// <summary>
		/// Maximum height we accept for a combo box.
		/// </summary>
		protected int maxPref1Height = 0;

		/// <summary>
		/// Preferred box height factor.
		/// </summary>
		protected int pref2Height = 16;

		/// <summary>
		/// Offset from container drawpanel.
		/// </summary>
		public int offsetY = 5;

		/// <summary>
		/// Offset from container drawpanel.
		/// </summary>
		public int offsetX = 5;
		
		// used to reload previous height values
		public int loadedPreferredHeight = -1;
		
		protected int XPosAdjust = 0;
		protected int YPosAdjust = 0;
		protected bool listenForAdjust = false;

		/// <summary>
		/// Flag indicating if the actionbox is moving. 
		/// </summary>
		protected bool isMoving = false;

		/// <summary>
		/// Flag indicating if the actionbox is chosen.
		/// </summary>
		public bool isSelected = false;

		/// <summary>
		/// Flag indicating if the actionbox is resizing. 
		/// </summary>
		public bool isResizing = false;

		/// <summary>
		/// This should be true as long as the box hasn't been dragged from the panel.
		/// </summary>
		public bool initial = false;

		/// <summary>
		/// Componentlist for moving, resizing and showing a group of components.
		/// </summary>
		public object selectedItem = null;

		/// <summary>
		/// Used for the spottype popup window, who needs to know where the listbox is on the panel.
		/// </summary>
		public string nativeID;
		public string originalFrameName;

		protected ActionListObject currSelectedAction = null;
		protected ScenEdit MainApp = null;
		protected BigPanel containingPanel = null;

		/// <summary>
		/// Shows the frame actions in an actionId-list.
		/// </summary>
		protected System.Windows.Forms.ListBox actions;

		/// <summary>
		/// Bold font used for the frame title line.
		/// </summary>
		protected Font boldFont;

		/// <summary>
		/// Prevents clicking other things while frame name window is open
		/// </summary>
		private FrameNameWindow frameNameWin;

		/// <summary>
		/// Called when name is finished.
		/// </summary>
		private FrameNameWindow.NameChangedEventHandler frameNameWinFocusListener;

		/// <summary>
		/// Prevents frame name from changing through context menu or dblclick
		/// </summary>
		private bool allowRenameFrame = false;

		/// <summary>
		/// Actionlist items showed in the actions listbox.
		/// </summary>
		public ArrayList actionList;

		/// <summary>
		/// Rectangle for the selectionskeleton.
		/// </summary>
		public Rectangle selectionRectangle;

		/// <summary>
		/// Some constants for making messages on mousedown.
		/// </summary>
		int WM_PARENTNOTIFY = 0x210;
		int WM_LBUTTONDOWN = 0x201;

		protected bool _isHighlighted = false;

		public static Color notConnectedColor = Color.FromArgb(228, 148, 152);
		public static Color connectedColor = Color.White;
		public static Color notConnectedColor2 = Color.FromArgb((int)notConnectedColor.R - 10, (int)notConnectedColor.G - 10, (int)notConnectedColor.B - 10);
		public static Color connectedColor2 = Color.FromArgb((int)connectedColor.R - 20, (int)connectedColor.G - 20, (int)connectedColor.B - 20);

		public static Brush notConnectedBrush = new SolidBrush(notConnectedColor);
		public static Brush connectedBrush = new SolidBrush(connectedColor);
		public static Brush notConnectedBrush2 = new SolidBrush(notConnectedColor2);
		public static Brush connectedBrush2 = new SolidBrush(connectedColor2);
		private static Pen bluePen = Pens.Blue;
		private static char [] number = new char [] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};

		private event MouseEventHandler panelMouseMoveHandler;
		private event MouseEventHandler panelMouseDownHandler;
		private event MouseEventHandler panelMouseUpHandler;
		private event EventHandler panelMouseLeaveHandler;
		private event EventHandler panelMouseEnterHandler;
		private event EventHandler ActionsDoubleClickedListener;
		private event EventHandler ActionsIndexChangedListener;
		private event KeyEventHandler theKeyDownHandler;
		private event DrawItemEventHandler drawItemListener;

		/// <summary>
		/// Raised when the actions list is clicked in info mode.
		/// </summary>
		public event ScenEdit.ActionsClickedHandler ActionsClicked;

		public bool AllowRenameFrame
		{
			get { return allowRenameFrame; }
			set { allowRenameFrame = value; }
		}

		/// <summary>
		/// Turns the owner drawn colouring of the actions list on or off.
		/// </summary>
		public bool EasyToSee
		{
			set
			{
				if (value)
				{
					if (actions.DrawMode != DrawMode.OwnerDrawFixed)
					{
						actions.DrawMode = DrawMode.OwnerDrawFixed;
						actions.DrawItem += drawItemListener;
					}
				}
				else if (actions.DrawMode == DrawMode.OwnerDrawFixed)
				{
					actions.DrawMode = DrawMode.Normal;
					actions.DrawItem -= drawItemListener;
				}
			}
		}

		public bool IsHighlighted
		{
			get { return _isHighlighted; }
			set { _isHighlighted = value; }
		}

		public BaseFrameIconComponent(string _title, ScenEdit _main, BigPanel _containingPanel)
		{
			nativeID = _title; //Identification of on which boxtype
			this.Name = _title;
			MainApp = _main;
			containingPanel = _containingPanel;

			//Initializes all UI components like the combobox, buttons etc.
			InitializeBaseControls();

			//Initializes the basic eventhandlers, ususally MouseListeners.
			InitializeBaseEventHandlers();

			actionList = new ArrayList();

			//Frame title
			frameNameWin = new FrameNameWindow();
			frameNameWinFocusListener = new FrameNameWindow.NameChangedEventHandler(frameNamePopupClosed);
			frameNameWin.NameFinished += frameNameWinFocusListener;

			addTitle();
			SetDisplayTitle(MainApp.GetFreeDisplayTitle(getTitleForActionListBox()));

			boldFont = new Font(actions.Font, FontStyle.Bold);
		}

		private void InitializeBaseEventHandlers() 
		{
			panelMouseMoveHandler = new MouseEventHandler(OnMouseMove);
			panelMouseDownHandler = new MouseEventHandler(OnMouseDown);
			panelMouseUpHandler = new MouseEventHandler(OnMouseUp);
			panelMouseLeaveHandler = new EventHandler(OnMouseLeave);
			panelMouseEnterHandler = new EventHandler(OnMouseEnter);
			MouseDown+= panelMouseDownHandler;
			MouseUp+= panelMouseUpHandler;
			MouseMove+= panelMouseMoveHandler;
			MouseLeave += panelMouseLeaveHandler;
			MouseEnter += panelMouseEnterHandler;
			ActionsDoubleClickedListener = new EventHandler(OnActionsDoubleClicked);
			theKeyDownHandler = new KeyEventHandler(OnActionsKeyDown);
			ActionsIndexChangedListener = new EventHandler(OnActionsSelectionChanged);
			actions.KeyDown+= theKeyDownHandler;
			actions.DoubleClick+= ActionsDoubleClickedListener;
			actions.Click +=new EventHandler(OnActionsClicked);
			actions.SelectedIndexChanged+= ActionsIndexChangedListener;
			actions.MouseDown+=new MouseEventHandler(OnActionsMouseDown);
			actions.MouseUp+=new MouseEventHandler(OnActionsMouseUp);
			actions.MouseMove+=new MouseEventHandler(OnActionsMouseMove);
			actions.MouseEnter+=new EventHandler(OnActionsMouseEnter);
			
			drawItemListener = new DrawItemEventHandler(OnActionsDrawItem);
			actions.DrawItem += drawItemListener;
		}

		/// <summary>
		/// Here are the helping panel, listbox and button constructs.
		/// Panel for holding the comboboxes.
		/// </summary>
		private void InitializeBaseControls() 
		{
			this.Location = containingPanel.Location;
			this.Size = new System.Drawing.Size(DEFAULTWIDTH,DEFAULTHEIGHT);
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			BackColor = System.Drawing.Color.White;
			actions = new System.Windows.Forms.ListBox();
			actions.SelectionMode = SelectionMode.MultiSimple;

			//I resize the height of the actions listboxes according to the screen resolution used.
			actions.ItemHeight = (int)(actions.ItemHeight * Form.GetAutoScaleSize(actions.Font).Height / 13f);
			actions.IntegralHeight = false;
			actions.ScrollAlwaysVisible = false;
			actions.HorizontalScrollbar = true;

			//Listbox for actions.
			actions.Name = "actions";
			actions.TabIndex = 0;
			actions.Anchor = ((System.Windows.Forms.AnchorStyles.Top 
							   | System.Windows.Forms.AnchorStyles.Bottom) 
							   | System.Windows.Forms.AnchorStyles.Left)
							   | System.Windows.Forms.AnchorStyles.Right;

			actions.DrawMode = DrawMode.OwnerDrawFixed;
		
			this.Controls.Add(actions);
		}

		/// <summary>
		/// Builds the save string for the actions of this frame, skipping the title.
		/// </summary>
		protected string ActionItemSaveString()
		{
			// Save format: "#listOfactionItems", then two lines per action, "#Name" and
			// "#Attributes", then "#End". The first entry of actionList is the frame title and is
			// never written; readActionItems expects exactly this layout.
			StringBuilder buf = new StringBuilder();
			buf.Append("#listOfactionItems\n");
			bool firstActionOnList = true;

			// The title object is always at index 0, so the first pass of the loop is the one
			// skipped.
			foreach (ActionListObject alo in actionList)
			{
				if(!firstActionOnList)
				{
					buf.Append("#" + alo.Name);
					buf.Append("\n#" + alo.Attributes + "\n");
				}

				firstActionOnList = false;
			}

			buf.Append("#End\n");

			return buf.ToString();
		}

		/// <summary>
		/// Used when loading a scenario to populate the actionlist with a given one.
		/// </summary>
		protected void readActionItems(SupportClass.Tokenizer st)
		{
			// Tokens are consumed in pairs (name, attributes) until "#End". If a name has no
			// matching attribute token, NextToken is called with no token left.
			while(st.HasMoreTokens())
			{
				string next = st.NextToken();
			
				if(next.Equals("#End")) return;

				string className = StripCommentChar(next);

				next = st.NextToken();

				string attribs = StripCommentChar(next);

				//At this point, className and attribs should contain the instance we want. We can now find the corresponding ScenarioElement.
				try
				{
					//We get the scenarioelement from the pattern names we have loaded from the patterns.dat.
					ScenarioElement se = ScenEdit.getScenarioElement(className);
					// Names with no known ScenarioElement are skipped silently. A failure while
					// unpacking one action is logged and the rest still load.
					if(se != null)
					{
						//The object se now have set all it's attributes as that was the item that most recently was clicked. We must repackage
						//so the given attributes of the instance are set to the object se.
						se.UnPackAttributes(attribs);

						//Now we add the new element to the actions list.
						string id = se.getIdentification();
						string assoc = se.getAssociatedCode();
						string sAttribs = se.getAttributes();

						CalculateBoxSize();
						// AddItemToActions keeps one action per type, so a repeated type in the
						// file overwrites the earlier one.
						AddItemToActions(se.Name, id, assoc, sAttribs);
						// Only the strings are kept, so the element can be disposed once its
						// values are copied.
						se.Dispose();
					}
				}
				catch(Exception e)
				{
					Params.dbPriOut("(BaseFrameIconComponent.cs) readActionItems() \n" + e.StackTrace + "\n\tMessage: " + e.Message, 1);
				}
			}
		}

		protected string StripCommentChar(string s)
		{

			string ret;

			if(s.StartsWith("#")) ret = s.Substring(1);
			else ret = s;
			return ret;
		}

		protected void redrawActions()
		{
			// here we check if we need to change/ increase the size of the listbox
			// because of the text string being too long
			
			Size boundsSize = new System.Drawing.Size(actions.ClientSize.Width,actions.Font.Height);

			
			actions.Items.Clear();
			
			foreach(ActionListObject next in actionList)
			{
				string[] temp = next.getIDAsArray();
				// ExtraLines is recounted on every redraw. Row-to-action lookups use it, so it
				// must match the rows added below.
				next.ExtraLines = 0;
				foreach(string bt in temp)
				{
					//create debrief comment with text wrapping
					if(next.Name == "DebriefCommentAction")
					{
						int charsFitted = 0;
						int wordsFormatted = 0;

						Graphics gfx = actions.CreateGraphics();
						StringBuilder sbWhole = new StringBuilder(bt);
						int lastWordBeganAt = 0;
						string importantBit = null;
						while(sbWhole.Length > 0)
						{
							int sbLength = sbWhole.Length;
							int sbSplitAt = sbLength;
							importantBit = sbWhole.ToString();
							gfx.MeasureString(importantBit, actions.Font, boundsSize, StringFormat.GenericDefault, out charsFitted, out wordsFormatted);
							// Break after the last space that still fits, so words stay whole.
							// With no space, cut at the fitted count. Example: if 12 of 30 chars
							// fit and the last space within them is at 9, the row holds chars 0..9
							// and 20 remain.
							if(charsFitted < sbLength)
							{
								//find the last space before position charsFitted-1
								int sb2SplitAt = importantBit.LastIndexOf(' ',charsFitted-1,charsFitted);
								if(sb2SplitAt != -1) sbSplitAt = sb2SplitAt + 1;
								else sbSplitAt = charsFitted;

								importantBit = sbWhole.ToString(lastWordBeganAt,sbSplitAt-lastWordBeganAt);
								// Each extra wrapped row must be counted, or
								// getActionListObjectFromIndex maps rows to the wrong action.
								next.ExtraLines = next.ExtraLines + 1;
							}

							actions.Items.Add(importantBit);
							 
							sbWhole = sbWhole.Remove(lastWordBeganAt,sbSplitAt);
						}
						sbWhole = null;
						importantBit = null;
					}
					else
						actions.Items.Add(bt);
				}
			}
		}

		public void addTitle()
		{
			// Index 0 is always the frame name object; it is created only once.
			ActionListObject alo = getActionListObjectFromIndex(0);
			if (alo == null)
			{
				// The title row shows the translated title; SetDisplayTitle later replaces it.
				alo = new ActionListObject(nativeID, getTitleForActionListBox(),
				                           " ",  //" " important to use, instead of "", as it isn't accepted as a command
				                           " ");

				actionList.Insert(0,alo);
			}
			alo.IsFrameNameObject = true; // mark it
			
			redrawActions();
		}

		/// <summary>
		/// Return the title of this Frame, translated to current language.
		/// </summary>
		/// <returns>Return the string of this object in the current language.</returns>
		public string getTitleTranslated()
		{
			// nativeID must contain a digit. The suffix from the first digit on is kept, e.g.
			// "Frame12" becomes the translated frame text plus "12". With no digit, IndexOfAny
			// gives -1 and Substring throws.
			return Params.resTranslate("frameText") + nativeID.Substring(nativeID.IndexOfAny(number));
		}

		/// <summary>
		/// Return the title of this Frame, translated to current language, given
		/// a string of the standard format
		/// </summary>
		/// <returns>Return the string of this object in the current language.</returns>
		public static string getTitleTranslated(string _native)
		{
			return Params.resTranslate("frameText") + _native.Substring(_native.IndexOfAny(number));
		}

		public virtual string getTitleForActionListBox()
		{
			return getTitleTranslated();
		}

		/// <summary>
		/// Get highest level of reinitializing.
		/// </summary>
		public virtual void SetEmptyEventLabelText()
		{
		}

		/// <summary>
		/// Set a changed display title on the frame, but not the way
		/// it really is. Used in saving. Updates the action to do so.
		/// </summary>
		/// <param name="_title"></param>
		public virtual bool SetDisplayTitle(string _title)
		{
			// The display title lives in the title object's Identification, so renaming never
			// changes nativeID.
			ActionListObject alo = getActionListObjectFromIndex(0);
			if (alo != null)
			{
				alo.Identification = _title;
				redrawActions();
			}

			// Always returns true, so frameNamePopupClosed always takes the accepted branch.
			return true;
		}

		/// <summary>
		/// Hey, frame, what's your name?
		/// </summary>
		/// <returns>The display title of the frame. Null if error.</returns>
		public string GetDisplayTitle()
		{
			ActionListObject alo = getActionListObjectFromIndex(0);
			if (alo != null)
				return alo.Identification;
			else
				return null;
		}

		/// <summary>
		/// On when the cursor leaves the box.
		/// </summary>
		protected void OnMouseLeave(object sender, EventArgs me)
		{
			isResizing = false;
			isMoving = false;
		}

		/// <summary>
		/// On when the cursor enters the box.
		/// </summary>
		protected void OnMouseEnter(object sender, EventArgs me)
		{
			isResizing = false;
			isMoving = false;
			this.Cursor = MainApp.panel2.Cursor;
		}

		/// <summary>
		/// Mouse is going up.
		/// </summary>
		protected void OnMouseUp(object sender, MouseEventArgs me)
		{
			// let last key fall out of memory
			MainApp.lastKeyDown = "¤";

			Point move = new Point(me.X - XPosPressed, me.Y - YPosPressed);

			if(MainApp.DrawState==1 && isMoving)
			{
				MainApp.moveSelectedComponents(move);
			} //end of if inMoveMod
			
			//Checks to see if we were resizing the actionbox, if so the size is set
			if(isResizing) 
			{
				isResizing = false;
				Size prev = new Size(resizeStartWidth, resizeStartHeight);
				Size cur = new Size(this.Bounds.Width, this.Bounds.Height);
				// A click in the resize corner without any drag does not mark the file changed or
				// raise OnResizeDone.
				if(move.X != 0 || move.Y != 0)
				{
					ScenEdit.setFileChanged();

					OnResizeDone(prev, cur);
				}
				this.Invalidate(true);
				this.Update();
			}
			isMoving = false;
			// Focus goes back to the panel so the panel gets the key presses that follow.
			containingPanel.Select(); // give the focus back to the panel
		}

		/// <summary>
		/// On mousedown.
		/// 
		/// Checks if we are pressing inside a resizing area and sets some member variables
		/// for better control of the actionbox motion.
		/// 
		/// The actionbox is also selected and set to front.
		/// </summary>
		protected void OnMouseDown(object sender, MouseEventArgs me)
		{
			// Brought to front first, so the skeleton and border draw over neighbouring frames.
			this.BringToFront();
			isMoving = true;
			XPosPressed = me.X;
			YPosPressed = me.Y;
			resizeStartWidth = Size.Width;
			resizeStartHeight = Size.Height;

			// Only Control pressed alone keeps other frames selected; Ctrl+Shift still clears
			// them.
			if(ModifierKeys != System.Windows.Forms.Keys.Control)
				MainApp.unselectFrameIcons();
	

			select();

			if(MainApp.DrawState==1)
			{
				// The resize zones are the last 10 pixels at the right and bottom edges. Both at
				// once (the corner) resizes both ways. Checking the corner first stops it being
				// read as a one-way edge.
				if(XPosPressed<this.Bounds.Width && XPosPressed>this.Bounds.Width-10 && YPosPressed<this.Bounds.Height && YPosPressed>this.Bounds.Height-10)
				{
					isResizing = true;
					isMoving = false;
					resizeType = RESIZE_ALL_DIRECTIONS;
				}
				else if(XPosPressed<this.Bounds.Width && XPosPressed>this.Bounds.Width-10)
				{
					isResizing = true;
					isMoving = false;
					resizeType = RESIZE_LEFT_RIGHT;
				}
				else if(YPosPressed<this.Bounds.Height && YPosPressed>this.Bounds.Height-10)
				{
					isResizing = true;
					isMoving = false;
					resizeType = RESIZE_UP_DOWN;
				}
			}
			
			// Any press switches the editor to DrawState 1, the state moving and resizing use.
			MainApp.DrawState=1;
			this.Invalidate(true);
			MainApp.drawAllConnections(containingPanel.CreateGraphics());
		}

		/// <summary>
		/// On mousemove.
		/// 
		/// The actionbox can be moved if the drawstate is drawstate_edit, and the actionbox is resized if 
		/// the cursor is in a resize area of the actionbox.
		/// </summary>
		protected void OnMouseMove(object sender, MouseEventArgs me)
		{
			if(MainApp.DrawState==1)
			{
				//If we move the component, tell the components on the list that we
				//moved. The XPos. and YPos. values are where we clicked (have to keep
				//track of that to place the components coherent with the mouse pointer)
				if(isMoving)
				{
					// While dragging, only skeleton outlines move; the real move happens on mouse
					// up through moveSelectedComponents.
					Point offset = new Point(me.X - XPosPressed, me.Y - YPosPressed);
					MainApp.moveSelectedComponentSkeletons(offset);					
				}
				else //We want to resize
				{
					if(me.X<this.Bounds.Width && me.X>this.Bounds.Width-10 && me.Y<this.Bounds.Height && me.Y>this.Bounds.Height-10)
					{
						this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
					}
					else if(me.X<this.Bounds.Width && me.X>this.Bounds.Width-10)
					{
						this.Cursor = System.Windows.Forms.Cursors.SizeWE;
					}
					else if(me.Y<this.Bounds.Height && me.Y>this.Bounds.Height-10)
					{
						this.Cursor = System.Windows.Forms.Cursors.SizeNS;
					}
					else
					{
						this.Cursor= System.Windows.Forms.Cursors.Default;
					}
					if(isResizing) //We have to change the size of the component (we are not moving)
					{		
						int xDif = me.X - XPosPressed;
						int yDif = me.Y - YPosPressed;

						// don't let user make frames to tiny
						int newWidth = (resizeType == RESIZE_UP_DOWN ? resizeStartWidth : resizeStartWidth + xDif); // limiting the kickback

						int newHeight = (resizeType == RESIZE_LEFT_RIGHT ? resizeStartHeight : resizeStartHeight + yDif);

						if(newWidth < 80)
							newWidth = 80;
						if(newHeight < 60)
							newHeight = 60;

						this.Size = new Size(newWidth, newHeight);

						ResizeThisComponent();

						// Width changes affect where debrief comments wrap, so the rows are
						// rebuilt on every resize step.
						redrawActions();
					}
				} //end of else
			}//end of if drawstate edit
		}

		/// <summary>
		/// OnKeydown for action boxes, capturing delete of course.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs ke) 
		{
			base.OnKeyDown(ke);

			if(ke.KeyCode == Keys.Delete) 
				MainApp.deleteTool_actionPerformed();
			else if(ke.KeyCode == Keys.C)
			{
				if(ModifierKeys == System.Windows.Forms.Keys.Control)
					MainApp.bigPanel_copyFrames();
			}
			else if(ke.KeyCode == Keys.V)
			{
				if(ModifierKeys == System.Windows.Forms.Keys.Control)
					MainApp.bigPanel_pasteFrames();
			}
		}

		/// <summary>
		/// Catching the drawitem event, so you can make nice 
		/// background colors on the listbox.
		/// You need to set the listbox drawmode to OwnerDrawFixed for this to work.
		/// </summary>
		protected void OnActionsDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// -1 comes when the listbox draws with no items.
			if (e.Index == -1) return; // index is negative, dont do anything with it

			Graphics gfx = e.Graphics;
			ActionListObject alo = getActionListObjectFromIndex(e.Index);
			if (alo == null) return;
			
			// Shading alternates per action, not per row, so all wrapped and multi-line rows of
			// one action share a shade.
			bool backColor = true; // alternates for every action

			foreach (ActionListObject al in actionList)
			{
				if (al == alo)
				{
					break;	
				}
				backColor = !backColor; // flip
			}

			bool connected = false;

			// The list's back colour shows whether the frame is connected, and so which darker
			// shade is used.
			if(actions.BackColor.Equals(connectedColor))
				connected = true;
			if(backColor) 
				gfx.FillRectangle(new SolidBrush(actions.BackColor), e.Bounds);
			else
			{
				if(connected)
					gfx.FillRectangle(connectedBrush2, e.Bounds);
				else    
					gfx.FillRectangle(notConnectedBrush2, e.Bounds);
			}

			StringFormat sf = new StringFormat();
			Point pt = e.Bounds.Location;
			Font fontToUse = actions.Font;

			// Row 0 is the title: bold and centred. With centre alignment the draw point must be
			// moved to the middle of the row.
			if(e.Index == 0) // title of frame
			{
				sf.Alignment = StringAlignment.Center;
				pt.X += e.Bounds.Width / 2;
				fontToUse = boldFont;
			}

			// Draw the background of the item.
			if(actions.SelectedIndices.Contains(e.Index))
				gfx.FillRectangle(SystemBrushes.Highlight, e.Bounds);

			// If we demand highlighting, then draw a rectangle
			if(alo.IsHighlighted)
				gfx.FillRectangle(Brushes.Gold, e.Bounds);

			if(actions.SelectedIndices.Contains(e.Index))
				gfx.DrawString(actions.Items[e.Index].ToString(), fontToUse, SystemBrushes.HighlightText, pt, sf);
			else
				gfx.DrawString(actions.Items[e.Index].ToString(), fontToUse, SystemBrushes.ControlText, pt, sf);
		}

		public virtual void RemoveAllHighlights()
		{
			foreach(ActionListObject alo in actionList)
				alo.IsHighlighted = false;

			Invalidate(true);
		}

		/// <summary>
		/// Change from one item to another,remember that the scrollbars aren't in the actionList yet, but soon will be.
		/// </summary>
		protected void OnActionsSelectionChanged(object sender, System.EventArgs e)
		{
			// ignore double events
			actions.SelectedIndexChanged -= OnActionsSelectionChanged;

            selectedItem = actions;

			if(actions.SelectedIndex == -1)
			{
				// ensure a box always selected when item(s) deselected
				if(actions.Items.Count > firstSelected)
					actions.SetSelected(firstSelected,true);
				else
					actions.SetSelected(0,true);
				
				// re-activate
				actions.SelectedIndexChanged += OnActionsSelectionChanged;

				select(); // set the flag so that the frame gets a selected line

				return; // do nothing, keys return -1, so ignore
			}
			else
			{
				int index = 0;
				int[] indices = new int[actions.SelectedIndices.Count];
				
				int cntr = 0;
				foreach(int b in actions.SelectedIndices)
				{
					indices[cntr] = b;
					cntr++;
				}

				if (indices.Length > 0)
				{
					// With MultiSimple, a click adds a row. Growing above the group picks the top
					// row, growing below picks the bottom row, and any other change falls back to
					// the old group start. This gives single-action selection.
					if (indices[0] < firstSelected)
						index = indices[0];
					else if (indices[indices.Length-1] > lastSelected)
						index = indices[indices.Length-1];
					else 
						index = firstSelected;
				}

				if (index != -1)
				{
					actions.ClearSelected();
					actions.SetSelected(index, true);
					currSelectedAction = getActionListObjectFromIndex(index) ;
				}

				// always activate the group here, to always have all the list
				// items of an event selected at the same time
				int sel = getIndexFromActionListObject(currSelectedAction);
				// All rows of the chosen action are selected together. Example: with the action
				// starting at row 3, having 2 identification lines and 1 wrap, rows 3..5 are
				// selected.
				int last = sel + currSelectedAction.getIDAsArray().Length + currSelectedAction.ExtraLines - 1;
				for (int i=sel;i<last+1;i++)
				{
					actions.SetSelected(i, true);
				}

				firstSelected = sel;
				lastSelected = last;
				
				// re-activate
				actions.SelectedIndexChanged += OnActionsSelectionChanged;

				select(); // set the flag so that the frame gets a selected line

                selectedItem = actions;

				return;
			}
		}

		protected void OnActionsKeyDown(object sender, KeyEventArgs ke) 
		{
			// Keys are ignored during a drag, so Delete or paste cannot act on frames in motion.
			if (!isMoving)
			{
				if(ke.KeyCode == Keys.Delete) 
					MainApp.deleteTool_actionPerformed();
				else if(ke.KeyCode == Keys.C)
				{
					if(ModifierKeys == System.Windows.Forms.Keys.Control)
						MainApp.bigPanel_copyFrames();
				}
				else if(ke.KeyCode == Keys.V)
				{
					if(ModifierKeys == System.Windows.Forms.Keys.Control)
						MainApp.bigPanel_pasteFrames();
				}
			}
		}
		
		protected void OnActionsDoubleClicked(object sender, EventArgs e) 
		{
            selectedItem = actions;

            pendingModComponent = actions;

            // the frame name line opens the rename window instead of an action dialog

            string act = "";
			string attrs = "";
			if (currSelectedAction != null)
			{
				act = currSelectedAction.Name;
				attrs = currSelectedAction.Attributes;
			}

            if (currSelectedAction != null && currSelectedAction.IsFrameNameObject)
            {
                changeFrameName();
            }
            else
            {
                MainApp.OnActionsDblClicked(act, attrs, this);
            }

			// The extra 2 pixels cover the border drawn just outside the bounds.
			Rectangle bounds = this.Bounds;
			bounds.Width +=2;
			bounds.Height +=2;
			MainApp.panel2.Invalidate(bounds);
			this.Invalidate();
		}

		protected void OnActionsClicked(object sender, EventArgs e) 
		{
            // Only in DrawState 4 does a single click pass the list to listeners. The dialog
            // result later finds its way back through pendingModComponent.
            if (MainApp.DrawState == 4)
			{
				pendingModComponent = actions; //Set pendingComponent so the component can be set after returning from dialogbox.

				if(ActionsClicked != null)
					ActionsClicked(this, e);
			}
		}

		protected virtual void OnActionsMouseMove(object sender, System.Windows.Forms.MouseEventArgs me) 
		{
			// Mouse events from the listbox are passed on only during a drag, so the frame still
			// moves when the press landed on the list.
			if(isMoving)
				OnMouseMove(this, me);
		}

		protected virtual void OnActionsMouseUp(object sender, System.Windows.Forms.MouseEventArgs me) 
		{
			if(isMoving)
				OnMouseUp(this, me);
		}

		protected virtual void OnActionsMouseDown(object sender, System.Windows.Forms.MouseEventArgs me) 
		{
			// enables multi select, not deselected unless clicking somewhere else that deselects all
			if( ModifierKeys != Keys.Control )
				MainApp.unselectFrameIcons();

			// always select
			select();

			if(MainApp.DrawState==1) 
			{
				isMoving = (me.Button==MouseButtons.Left);
				// listenForAdjust is set by WndProc when the child press was announced. The adjust
				// value becomes the change in Location since then, and is added to the press point
				// and used once.
				if(listenForAdjust)
				{
					XPosAdjust -= Location.X;
					YPosAdjust -= Location.Y;
					listenForAdjust = false;
				}
				// Listbox coordinates are used as frame coordinates for the drag offset. Only
				// differences from the press point are used later.
				XPosPressed = me.X + XPosAdjust;
				YPosPressed = me.Y + YPosAdjust;
				XPosAdjust = 0; //reset
				YPosAdjust = 0;
			}

			selectedItem = actions; //This might be needed for selecting a group of components.
			if(actions.SelectedItems.Count == 0) // only reselect when nothing is selected
			{
				//Need this to have listbox as focused for keypresses
				select();
			}
		}

		protected void OnActionsMouseEnter(object sender, EventArgs e) 
		{
			if(sender is Control)
				((Control)sender).Cursor = MainApp.panel2.Cursor;
		}

		/// <summary>
		/// Event responsibles should override this.
		/// </summary>
		/// <returns>Return the generic things that's specific to the event.</returns>
		public virtual ArrayList getUserEvents()
		{
			return new ArrayList();
		}

		public string getUsedTrend()
		{
			string splitter = ";";
			string ret = null;

			// The last TrendAction wins. Attributes look like "name;N..."; only the one char after
			// the first ';' is read, so "Trend1;1" gives "Trend1" and "Trend1;0" gives null.
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("TrendAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(splitter);
					string subStr = s.Substring(index+1, 1);
					int val = int.Parse(subStr);
					if(val != 0) 
						ret = s.Substring(0,index);
					else 
						ret = null;
				}
			}
			return ret;
		}

		/// <summary>
		/// For any general handlers (combobox with yes no none),
		/// get the used one. Since there are multiple data in the same
		/// ALO, we have a pattern, activeState; 1 used.
		/// </summary>
		public ArrayList getUsedGenericHandlers()
		{
			ArrayList ret = new ArrayList();
			string splitter = ";";

			foreach(ActionListObject alo in actionList)
			{
				if (alo.Name.Equals("GenericHandlerAction"))
				{
					string s = alo.Attributes;
										
					SupportClass.Tokenizer tok = new SupportClass.Tokenizer(s, splitter);
					// The first token is not a handler. After it, tokens come in pairs of type and
					// state; a type without a state ends the scan.
					if (tok.HasMoreTokens())  // skip first entry
					{
						tok.NextToken();
					}
					while (tok.HasMoreTokens())
					{
						string type = tok.NextToken();
						if (tok.HasMoreTokens())  
						{
							string act = tok.NextToken();
							// it's pointless to save the names of the ones that are "-1 no"!
							if (act == "1" || act == "0")
							{
								ret.Add(type);
							}
						}
						else
							break;
					}
				}
			}
			return ret;
		}

		public ArrayList getCTGPatterns()
		{
			ArrayList ret = new ArrayList();
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("CardioTocoGraphAction"))
				{
					string s = alo.Attributes;

					// Patterns are joined by " > "; empty pieces are dropped.
					string[] toInsert = s.Split(new String[] {" > "},StringSplitOptions.RemoveEmptyEntries);
					foreach(string s2 in toInsert)
					{
						ret.Add(s2);
					}
				}
			}
			return ret;
		}


		public string getUsedABCHandler()
		{
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("AirwayHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					// Attributes look like "name;S...". Only states 1 and 2 count as active. The
					// last matching action wins, and an inactive last one gives null.
					int activestate = int.Parse(s.Substring(index+1, 1));
					if(activestate == 1 || activestate == 2) 
						ret = s.Substring(0, index);
					else 
						ret = null;
				}
			}
			return ret;
		}

		public string getUsedABCHandler(out bool startFlag)
		{
			startFlag = false;
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("AirwayHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					int activestate = int.Parse(s.Substring(index+1, 1));
					// Unlike the overload without the flag, the name is returned whether or not it
					// is active; startFlag carries the state.
					startFlag = (activestate == 1 || activestate == 2);
					ret = s.Substring(0, index);
				}
			}
			return ret;
		}

		public string getUsedMiscHandler()
		{
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("VocalSoundHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					int activestate = int.Parse(s.Substring(index+1, 1));
					if(activestate == 1 || activestate == 2) 
						ret = s.Substring(0, index);
					else 
						ret = null;
				}
			}
			return ret;
		}


		public string getUsedMiscHandler(out bool startFlag)
		{
			startFlag = false;
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("VocalSoundHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					int activestate = int.Parse(s.Substring(index+1, 1));
					startFlag = (activestate == 1 || activestate == 2);
					ret = s.Substring(0, index);
				}
			}
			return ret;
		}

		public string getUsedMedicHandler()
		{
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("DrugHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					int activestate = int.Parse(s.Substring(index+1, 1));
					if(activestate == 1 || activestate == 2) 
						ret = s.Substring(0, index);
					else 
						ret = null;
				}
			}
			return ret;
		}


		public string getUsedMedicHandler(out bool startFlag)
		{
			startFlag = false;
			string ret = null;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("DrugHandlerAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(";");
					int activestate = int.Parse(s.Substring(index+1, 1));
					startFlag = (activestate == 1 || activestate == 2);
					ret = s.Substring(0, index);
				}
			}
			return ret;
		}

		public string getUsedVocalSounds()
		{
			string splitter = ";";
			string ret = null;

			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("VocalSoundsAction"))
				{
					string s = alo.Attributes;
					int index = s.IndexOf(splitter);
					int index2 = s.LastIndexOf(splitter);
					// The value sits between the first and last ';', e.g. "snd;12;x" gives 12. 999
					// means no vocal sounds, and any other value returns the name.
					int val = int.Parse(s.Substring(index+1, index2 - index - 1));
					if(val != 999) // no vocal sounds
						ret = s.Substring(0,index);
					else 
						ret = null;
				}
			}
			return ret;
		}

		/// <summary>
		/// Return the attributes of the x-ray action.
		/// </summary>
		public string getUsedXRays()
		{
			string ret = null;

			foreach(ActionListObject alo in actionList)
				if(alo.Name.Equals("XRayAction")) ret = alo.Attributes;

			return ret;
		}

		/// <summary>
		/// Return media action by string
		/// </summary>
		public string getUsedMediaFiles()
		{
			string ret = null;
			foreach(ActionListObject alo in actionList)
				if (alo.Name.Equals("MediaAction")) ret = alo.Attributes;
			return ret;
		}

		public virtual bool IsGradeInUseInFrame(string _grade)
		{
			SupportClass.Tokenizer tok;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("DebriefCommentAction"))
				{
					tok = new SupportClass.Tokenizer(alo.Attributes, ";");
					// The first token is the grade; the other two are read only to move past them.
					if (tok.Count >= 3) // invalid - should never happen, but who knows
					{
						string rd = tok.NextToken();
						string rdmessage = tok.NextToken();
						string an = tok.NextToken();

						if (rd.Equals(_grade))
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Return a collection with the different grades used on the frame.
		/// </summary>
		public virtual StringCollection GetUsedGrades()
		{
			StringCollection ret = new StringCollection();
			SupportClass.Tokenizer tok;
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name.Equals("DebriefCommentAction"))
				{
					tok = new SupportClass.Tokenizer(alo.Attributes, ";");
					// Only the first valid debrief comment is looked at; the method returns after
					// it. An "-2" third field leaves the grade out.
					if (tok.Count >= 3) // invalid - should never happen, but who knows
					{
						string rd = tok.NextToken();
						string rdmessage = tok.NextToken();
						string an = tok.NextToken();
						if (!an.Equals("-2"))
							ret.Add(rd);
			
						return ret;
					}
				}
			}

			return ret;
		}


		/// <summary>
		/// Call this when reformatting box, such as when loading a scenario.
		/// </summary>
		public void CallCalculateBoxSizeAndRedrawActions()
		{
			CalculateBoxSize();
			redrawActions();
		}


		/// <summary>
		/// Call this when undoing stuff, to invoke keyevents not intended to be invoked normally.
		/// </summary>
		public void callOnKeyDown(KeyEventArgs ke)
		{
			OnKeyDown(ke);
		}

		/// <summary>
		/// Deletes the currently selected action.
		/// </summary>
		public bool actions_DeleteCurrentItem()
		{
			ActionListObject alo = getSelectedAction();
			if(alo != null)
			{
				// The index is read before removal, so undo can put the action back in the same
				// place.
				int index = actionList.IndexOf(alo);
				MainApp.undoRedoManager.addActionToComposite(nativeID, index, alo);

				//Removes the object, now the item should be removed visually.
				// make sure we don't refer to it in memory when trimming list
				currSelectedAction = null;
				actionList.Remove(alo);

				CalculateBoxSize();
				// If the rebuild shows or hides the scrollbar, the client width changes and
				// wrapping must be done again at the new width.
				int oldWidth = actions.ClientSize.Width;
				redrawActions();
				if(oldWidth != actions.ClientSize.Width)
					redrawActions();
				
				ScenEdit.setFileChanged();
				return true;
			}
			else
			{
				//Nothing to delete.
				return false;
			}
		} // end of handling deletion of actions

		/// <summary>
		/// Delete a given item.
		/// NOTE that this WONT remember it for undos.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool actions_DeleteItem(string name)
		{
			ActionListObject item_to_delete = null;
			// Only the first action with this name is removed, and no undo step is recorded.
			foreach(ActionListObject alo in actionList)
			{
				if(alo.Name == name)
				{
					item_to_delete = alo;
					break;
				}
			}

			if(item_to_delete != null)
			{
				//Removes the object, now the item should be removed visually.
				actionList.Remove(item_to_delete);
				CalculateBoxSize();
				int oldWidth = actions.ClientSize.Width;
				redrawActions();
				if(oldWidth != actions.ClientSize.Width)
					redrawActions();
				
				ScenEdit.setFileChanged();
				return true;
			}
			else
			{
				//Nothing to delete.
				return false;
			}
		} // end of handling deletion of actions

		/// <summary>
		/// Get the currently selected action, returns null if none
		/// selected.
		/// </summary>		
		public ActionListObject getSelectedAction() 
		{   
			int actionsIndex = -1;
			try
			{
				actionsIndex = actions.SelectedIndex;
			}
			catch(System.IndexOutOfRangeException)
			{
				// nothing selected - bug
				actionsIndex = -1;
			}

			if (actionsIndex == -1) // nothing selected
			{
				if (currSelectedAction != null)
				{
					return currSelectedAction;
				}
				return null;				
			}
			else
			{
				// With several rows selected, the first one decides the action.
				if (actions.SelectedIndices.Count > 1)
					actionsIndex = actions.SelectedIndices[0];

				if(actionsIndex == -1) // happens if no selection
					return null;
				else if(actionsIndex == 0) // title always at the first box
					return null;

				return getActionListObjectFromIndex(actionsIndex);
			}
		}


		/// <summary>
		/// Get the action at given index.
		/// </summary>		
		protected ActionListObject getActionListObjectFromIndex(int index)
		{
			// A null list is replaced with an empty one, so later calls never see null.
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
				// Maps a listbox row to its action by adding up the rows each action takes
				// (identification lines plus wrapped extras). Example: title 1 row, then A with 2
				// rows gives rows 1..2 for A and row 3 for the next action. Null past the end.
				int count = 0; // for calculating position
				
				foreach(ActionListObject alo in actionList)
				{
					int len = alo.getIDAsArray().Length + alo.ExtraLines;

					if (index < count + len)
						return alo;
					count += len;
				}
				return null;
			}
		}

		/// <summary>
		/// Get the index 0 to N from an actionlist object
		/// </summary>
		protected int getIndexFromActionListObject(ActionListObject _compareALO)
		{
			// The inverse of getActionListObjectFromIndex: the first row of the object, or -1 if
			// it is not in the list.
			int count = 0; // for calculating position
				
			foreach(ActionListObject alo in actionList)
			{
				int len = alo.getIDAsArray().Length + alo.ExtraLines;
				
				if(_compareALO == alo)
					return count;
				count += len;
			}
			return -1;
		}

		/// <summary>
		/// Return suffix attributes of a alarm
		/// </summary>
		public string getActionAttributes(string _compareClassName)
		{
			foreach (ActionListObject alo in actionList)
			{
				if (alo.Name.Equals(_compareClassName))
					return alo.Attributes;
			}

			return "";
		}

		/// <summary>
		/// Mark a certain action in the listbox as highlighted - goldish
		/// </summary>
		/// <param name="_compareClassName"></param>
		public void highlightActionListObject(string _compareClassName)
		{
			foreach (ActionListObject alo in actionList)
			{
				if(alo.Name.Equals(_compareClassName))
					alo.IsHighlighted = true;
			}
		}


		/// <summary>
		/// Find a component in the familie-ArrayList and return that location.
		/// </summary>
		protected int findIndexInActionListOfType(string _comptype)
		{
			// Starts at 1 to skip the title. This gives a list position, not a listbox row, and
			// returns Count when the type is missing.
			for(int i=1; i<actionList.Count; ++i)
			{
				if(((ActionListObject)actionList[i]).Name == _comptype)
					return i;
			}
			return actionList.Count;
		}

		/// <summary>
		/// Inserts a sortable component into the actionlist sorted by sortKeyIndex.
		/// </summary>
		public int AddItemToActions(string compType, string id, string code, string attr) 
		{
			int addResult = -1;

			// A null id is a cancelled dialog, so nothing changes and -1 is returned.
			if(id == null) return addResult;


			// An empty id removes the selected action through the main delete.
			// GenericHandlerAction may have an empty id and is kept.
			if(id == "" && compType != "GenericHandlerAction") 
			{
				MainApp.deleteTool_actionPerformed();
				return addResult;
			}

			ActionListObject sameObjFound = null;

			//Check if the family exist, if so just change the identification/attributes/code.
			foreach(ActionListObject alo in actionList) 
			{
				if(alo.Name == compType) 
				{
					sameObjFound = alo;
					break;
				}
			}

			if (sameObjFound != null) 
			{
				sameObjFound.AssociatedCode = code;
				sameObjFound.Attributes = attr;
				sameObjFound.Identification = id;

				addResult = 0; // changed
			}
			else 
			{
				//Otherwise just create a new one, and add it to the list.
				ActionListObject  newALO = new ActionListObject(compType, id, code, attr);

				//Find the location to insert the object in the list.
				int location = findSortedLocation(newALO);

				actionList.Insert(location, newALO);
				
				addResult = 1; // added
			}

			//Redraw the actions combobox
			int oldWidth = actions.ClientSize.Width;
			// Redraw twice if the width changed, as in the delete methods, so the wrap uses the
			// final width.
			redrawActions();
			if(oldWidth != actions.ClientSize.Width)
				redrawActions();

			//If the box is too small to handle some of the information we calculate and increase the size.
			CalculateBoxSize();
			return addResult;
		}
		
		/// <summary>
		/// Find the correct location of a actionlistobject in the ActionList. Uses the String comparing method to find
		/// the correct position.
		/// </summary>
		/// <param name="alo">The object we're inserting.</param>
		/// <returns>Location for inserting alo</returns>
		public int findSortedLocation(ActionListObject alo)
		{
			int location=1;

			//The first objects is the name of the frame, so just skip that.
			bool first = true;

			//Loop through until we find the right location.
			foreach(ActionListObject current in actionList) 
			{
				if(first) {first = false; continue;}
				
				//Check the sort keys. If the alo found have a higher (later) key than the alo we are inserting, break;
				if(String.Compare(SortKeys.getInstance()[alo.Name], SortKeys.getInstance()[current.Name]) < 0) 
				{
					break;
				}
				else
					location++;
			}

			//If the list is empty or the position wasn't found, just insert it to the end of the list.
			if(location > actionList.Count) location = actionList.Count;

			return location;
		}

		/// <summary>
		/// Draws the border on the actionbox.  
		/// </summary>
		public void DrawTheBorder(Graphics g) 
		{
			//Pens for drawing
			Pen pen = new Pen(Brushes.Blue);
			
			//Size
			Rectangle panelBounds = this.Bounds;
			int penOffset = 0;

			if(isSelected) 
			{
				pen.Color = Color.Blue; 
				// A selected frame gets a blue border 3 pixels in from the right and bottom.
				// Unselected, the border is painted in the back colour to wipe it.
				penOffset = 3;
			}
			else 
			{
				pen.Color = this.BackColor;
				penOffset = 0;
			}

			g.DrawRectangle(pen, 0,0, panelBounds.Width-penOffset, panelBounds.Height-penOffset);

			pen.Dispose();
		}


		protected virtual void CalculateBoxSize()
		{
		}

		/// <summary>
		/// Called when actionbox resized.
		/// redraws the border, listbox, button and title for example.
		/// 
		/// This method has to be overridden if we build another componenttype from this java class.
		/// </summary>
		protected virtual void ResizeThisComponent()
		{
			//Updates the border
			Graphics g = CreateGraphics();
			// The whole frame is painted white before the border, to clear the old border after a
			// resize.
			g.FillRectangle(Brushes.White, 1, 1, Width, Height);
			DrawTheBorder(g);
			actions.Update();
		}

		/// <summary>
		/// Called when picked up from dropboard.
		/// </summary>
		public virtual void translate(Point offset)
		{
			int x = Location.X + offset.X;
			int y = Location.Y + offset.Y;

			// prevent getting negative coordinates
			if (x - MainApp.panel2.AutoScrollPosition.X < 0)
				x = MainApp.panel2.AutoScrollPosition.X;
			if (y - MainApp.panel2.AutoScrollPosition.Y < 0)
				y = MainApp.panel2.AutoScrollPosition.Y;

			Location = new Point(x, y);
		}

		/// <summary>
		/// Called from scenedit, if we're moving an eventbox.
		/// </summary>
		public void moveSkeleton(Graphics g, Point offset)
		{
			//Use the graphics object from the drawpanel, then we can draw the skeleton correctly.
			eraseSelectionRectangle(g);

			int x = Bounds.X + offset.X;
			int y = Bounds.Y + offset.Y;
			selectionRectangle = new Rectangle(new Point(x, y), new Size(Bounds.Width, Bounds.Height));
			
			//Uses a pen color which isn't used in the panel. Draws the rectangle.
			g.DrawRectangle(new Pen(Color.Blue, 2), x,y, Bounds.Width, Bounds.Height);
		}
		
		/// <summary>
		/// Called when resetting a panel from file loading.
		/// NOTE: Since it has gfx, it's a bit funny when used on a construct,
		/// but just dont.
		/// </summary>
		public void eraseSelectionRectangle(Graphics g)
		{
			//Erase the previous skeleton rectangle from the panel.
			Pen pen = new Pen(containingPanel.BackColor, 3);
			// Drawn 3 pixels wide in the panel colour to cover the 2-pixel skeleton. Nothing is
			// drawn until a first skeleton exists.
			if(!selectionRectangle.IsEmpty) g.DrawRectangle(pen, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, selectionRectangle.Height);
		}

		/// <summary>
		/// Called when actionbox is selected by the user.
		/// </summary>
		public virtual void select()
		{
			isSelected = true;
			Invalidate(true); // update the border
			// The main window is also invalidated so connection lines redraw with the new
			// selection.
			MainApp.Invalidate(false);
		}	

		/// <summary>
		/// Unselects the actionBox.
		/// </summary>
		public virtual void unselect() 
		{
			selectedItem = null;

			if (isSelected)
			{
				isSelected = false;

				//Clear the items list box selection
				actions.SelectedIndexChanged -= OnActionsSelectionChanged;
				actions.ClearSelected();
				actions.SelectedIndexChanged += OnActionsSelectionChanged;
			}
		}


		/// <summary>
		/// Overload to capture end of first resize move - Used to signal that memory consuming changes are finished
		/// which in the case of frame resizeing is not true.
		/// This isn't perfect, but it's mostly memory we're concerned with.
		/// previousSize is not useful in undoRedo transactions
		/// </summary>
		protected virtual void OnResizeDone(Size previousSize, Size newSize)
		{
		}

		/// <summary>
		/// Overloaded class from Controls. Whenever a panel receives information from
		/// a popup-window, this method is called. When in doubt, look in the terrainDialog
		/// for use of this method. This method fits the <code>RequestFinishedListener</code>
		/// interface.
		/// </summary>
		/// <param name="se">The element returned from the dialog</param>
		/// <param name="destination">Target dialog (actionList or other..)</param>
		public virtual void onRequestFinished(ScenarioElement se, object destination, bool addToUndoRedo)
		{
			if (se == null)
				return;

			// Only results aimed at this frame's action list are handled.
			if(destination == actions) 
			{
				int result = AddItemToActions(se.Name, se.getIdentification(), se.getAssociatedCode(), se.getAttributes());

				if(addToUndoRedo)
				{
					// Undo takes the old values from the last shown dialog for a change, or the
					// list position for an insert.
					if(result == 0)
					{
						MainApp.undoRedoManager.ChangedAction(se.Name,
							nativeID,
							Params.LAST_DIALOG_SHOWN_ATTRIBUTES,
							Params.LAST_DIALOG_SHOWN_CODE,
							Params.LAST_DIALOG_SHOWN_ID,
							se.getAttributes(),
							se.getAssociatedCode(),
							se.getIdentification());
					}
					else if(result == 1)
					{
						int index = findIndexInActionListOfType(se.Name);
							
						MainApp.undoRedoManager.AddedAction(nativeID, se.Name, se.getAttributes(), se.getAssociatedCode(), se.getIdentification(), index);
					}
				}
			}
		}

		/// <summary>
		/// Open up a windows for change name somewhere around the title.
		/// </summary>
		public virtual void changeFrameName()
		{
			// Rename is allowed only when AllowRenameFrame is set.
			if (!allowRenameFrame)
				return;

			//Shows the window for changing the frameIcon Name.
			frameNameWin.SetText(getActionListObjectFromIndex(0).Identification);
			frameNameWin.SelectAll();
			// needed so the textbox gets the focus after SetText above
			frameNameWin.FocusTextBox();
			frameNameWin.Show();

			// Placed after Show, so the window sits over the list at its width.
			frameNameWin.Width = actions.Width;
			frameNameWin.Location = PointToScreen(new Point(actions.Location.X,actions.Location.Y));
		}

		/// <summary>
		/// Called every time a popup closes.
		/// </summary>
		protected void frameNamePopupClosed(string oldName, string newName) 
		{
			if (!allowRenameFrame)
				return;

			//Frame has to have a unique name. Looping through the frames, try to find that name.
			if(newName.Trim().Equals("")) 
			{
				// The handler is taken off while the message box is open, because losing focus to
				// it would raise NameFinished again.
				frameNameWin.NameFinished -= frameNameWinFocusListener;
				MessageBox.Show(this, Params.resTranslate("Invalid name"));
				frameNameWin.FocusTextBox();
				frameNameWin.NameFinished += frameNameWinFocusListener;
				return;
			}

			// Display a nice popup if string equals ascii
			extraUtil.isAscii(newName, this, true);

			// The given old name is replaced by the current title so undo records what was really
			// shown.
			oldName = GetDisplayTitle();

			if(SetDisplayTitle(newName)) 
			{
				MainApp.undoRedoManager.ChangedFrameDisplayName(nativeID, oldName, newName);

				frameNameWin.Hide();
			} 
			else 
			{
				frameNameWin.NameFinished -= frameNameWinFocusListener;

				MessageBox.Show(this, Params.resTranslate("Name is already in use"));
				frameNameWin.FocusTextBox();
				frameNameWin.NameFinished += frameNameWinFocusListener;
			}
		}

		/// <summary>
		/// For printing purposes
		/// </summary>
		public int getFrameNumber()
		{
			// Same digit rule as getTitleTranslated, e.g. "Frame12" gives 12. Throws if there is
			// no digit.
			return int.Parse(nativeID.Substring(nativeID.IndexOfAny(number)));
		}

		public virtual void DrawToPrint(Graphics _gfx)
		{
		}

		/// <summary>
		/// This is called when component is about to paint, so intercepting
		/// is a way to know when we enter and leave the window-edges, so we
		/// can see if we want to go adjust anything.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m) 
		{
			if(m.Msg==WM_PARENTNOTIFY) 
			{
				// The low word of WParam holds the child message. A left press in the listbox is
				// noted here, before the listbox's own MouseDown runs.
				if((m.WParam.ToInt32() & 0xffff) == WM_LBUTTONDOWN)
				{
					listenForAdjust = true;
					XPosAdjust = Location.X;
					YPosAdjust = Location.Y;
				}
			}

			base.WndProc(ref m);
		}

	} // end of whole class
} 
