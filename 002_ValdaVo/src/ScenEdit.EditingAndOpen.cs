/*
 * Provides the diagram-editing side of the handler editor form: it checks that an event is not
 * handled twice among the frames' inputs, does rubber-band selection with the mouse on panel2,
 * copies and pastes frames through the clipboard as text, and rebuilds the form's lists of items
 * the frames use. MouseDown stores the start point and raises isDoingSelect, MouseMove redraws the
 * blue rectangle from that point, and MouseUp selects what lies inside it. A copy writes each
 * selected frame's copy string to the clipboard; a paste renames every frame header, records the
 * paste for undo, then rebuilds the frames and links each one to the start frame. Menu handlers
 * start new diagrams, windows, loads and saves, and the runtime mode is picked from the file
 * extension when a file is opened.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using OpenSaveLibrary;
using ValdaVo.Remote_Control;
using GraphicControls;
using ValdaVo.Licensing;
using System.Security.Cryptography;
using ValdaVo.Roles;
using ctgMonitor;
using SupportedBabyType;

namespace ValdaVo
{
	public partial class ScenEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns false, after showing a message, for the first frame other than current whose
		/// input from the start frame carries the same event as se, or a conflicting one, with a
		/// matching timing; returns true when no frame matches. Every control in panel2 is cast to
		/// FrameIconComponent, so any other control type there throws.
		/// </summary>
		private bool eventIsUnique(ScenarioElement se, FrameIconComponent current)
		{
			int numFrames = this.panel2.Controls.Count;
			for (int i = 0; i < numFrames; ++i)
			{
				FrameIconComponent tmp = (FrameIconComponent)this.panel2.Controls[i];
				if (tmp != current)
				{
					// A null result means nothing from the start frame is connected to this
					// frame's input.
					MyCanvas eventObject = tmp.getFrame0OutputConnectedToMe();
					bool inputIsConnected = !(eventObject == null);
					// The start frame is recognised by its translated display title, not by a
					// flag.
					bool notStartFrame = tmp.GetDisplayTitle() != Params.resTranslate("eventPanelText");
					// inputIsConnected is tested first, so the member accesses on eventObject are
					// never reached when it is null.
					bool equalEventObj = inputIsConnected &&
						((se.getAttributes() == eventObject.OutputAttr && (se.Name == eventObject.OutputType))
						|| eventConflict(se, eventObject));

					// tmp keeps its not-occurred time as total seconds, while se keeps minutes and
					// seconds apart. For example tmp.NotOccurredTime of 150 matches se with 2
					// minutes and 30 seconds (150 / 60 = 2, 150 % 60 = 30). A negative tmp time
					// counts as "never occurred". The last alternative matches when neither side
					// uses a not-occurred timing.
					bool isNotOccurred =
						(se.IsNeverOccurred && tmp.NotOccurredTime < 0 ||
						se.IsNotOccurred && tmp.IsNotOccurred &&
						se.NotOccurredTimeMinutes == tmp.NotOccurredTime / 60 && se.NotOccurredTimeSeconds == tmp.NotOccurredTime % 60 ||
						(!se.IsNeverOccurred && !se.IsNotOccurred && !tmp.IsNotOccurred) );

					// A zero not-occurred time on se is treated like "never occurred", but it only
					// matches a frame whose time is exactly -1.
					bool isNorNot = (
						(se.IsNeverOccurred || se.IsNotOccurred && se.NotOccurredTimeMinutes == 0 && se.NotOccurredTimeSeconds == 0) &&
						tmp.NotOccurredTime == -1);

					if (inputIsConnected && notStartFrame && equalEventObj && (isNotOccurred || isNorNot))
					{
						MessageBox.Show(this, string.Format(Params.resTranslate("EventNotUniqueInHandler"), tmp.GetDisplayTitle()), Params.resTranslate("EventNotUniqueHeader"));
						return false;
					}
				}
			}
			return true;
		}

		/*
		 * When in EventWindow determine whether a frames two given input-attributes conflicts each other.
		 * A frame is not allowed to receive SpO2 Change as well as SpO2<95 since SpO2<95 will at all time be fulfilled if SpO2 Change occurs.
		 */
		private bool eventConflict(ScenarioElement se, MyCanvas eventObject)
		{
			// When either attribute string is null, the events are never treated as conflicting.
			if (se.getAttributes() != null && eventObject.OutputAttr != null)
			{
				// For a PacingEvent, an attribute of "C" conflicts with one that starts with "A",
				// checked in both directions.
				if ((se is PacingEvent) &&
					se.getAttributes().Equals("C") && eventObject.OutputAttr.IndexOf("A") == 0 ||
					eventObject.OutputAttr.Equals("C") && se.getAttributes().IndexOf("A") == 0)
				{
					return true;
				}
				else if (
					(se is CPREvent) && 
					se.Name == eventObject.OutputType &&
					((se.getAttributes() == "VS" && eventObject.OutputAttr == "S") || //Attr VS tillsammans med S betraktas som motstridigt
					(se.getAttributes() == "CS" && eventObject.OutputAttr == "S") ||
					(se.getAttributes() == "S" && (eventObject.OutputAttr == "VS")) ||
					(se.getAttributes() == "S" && (eventObject.OutputAttr == "CS")) ||
					(
					(((se.getAttributes().IndexOf("VA") >= 0) || (se.getAttributes() == "VB")) && ((eventObject.OutputAttr.IndexOf("A") == 0) || (eventObject.OutputAttr == "B"))) ||
					((se.getAttributes().IndexOf("A") == 0 || se.getAttributes() == "B") && ((eventObject.OutputAttr.IndexOf("VA") >= 0) || (eventObject.OutputAttr == "VB"))) ||
					(((se.getAttributes().IndexOf("CA") >= 0) || (se.getAttributes() == "CB")) && ((eventObject.OutputAttr.IndexOf("A") == 0) || (eventObject.OutputAttr == "B"))) ||
					((se.getAttributes().IndexOf("A") == 0 || se.getAttributes() == "B") && ((eventObject.OutputAttr.IndexOf("CA") >= 0) || (eventObject.OutputAttr == "CB"))) ||
					(se.getAttributes().IndexOf("A") == 0 && eventObject.OutputAttr.IndexOf("A") == 0)
					)) )
				{
					// For a CPREvent with the same name on both sides, "S" conflicts with "VS" or
					// "CS". Attributes that contain "VA" or "CA", or equal "VB" or "CB", conflict
					// with ones that start with "A" or equal "B". Two attributes that both start
					// with "A" also conflict.
					return true;
				}
				else if (se is ParameterLimitsEvent &&
					se.getAttributes().Substring(0, se.getAttributes().IndexOf(";") + 1) == eventObject.OutputAttr.Substring(0, eventObject.OutputAttr.IndexOf(";") + 1))
				{
					// Parameter-limit attributes are compared as the text up to and including the
					// first ';', then the character after it, then a number after the second ';'.
					// A comma in the number is turned into a period and it is parsed with the
					// invariant culture. A matching character conflicts. So does '>' on se with a
					// smaller number, or '<' on se with a larger one. For example "X;>;50" against
					// "X;<;60" conflicts because 50 < 60. Attributes without this shape make
					// Substring or float.Parse throw.
					if (se.getAttributes().Substring(se.getAttributes().IndexOf(";"), 2) == eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";"), 2) ||
						se.getAttributes().IndexOf(">") == se.getAttributes().IndexOf(";") + 1 && 
						float.Parse(se.getAttributes().Substring(se.getAttributes().IndexOf(";", se.getAttributes().IndexOf(";") + 1) + 1).Replace(",", "."),  NumberFormatInfo.InvariantInfo) <
						float.Parse(eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";", eventObject.OutputAttr.IndexOf(";") + 1) + 1).Replace(",", "."), NumberFormatInfo.InvariantInfo) ||
						se.getAttributes().IndexOf("<") == se.getAttributes().IndexOf(";") + 1 && 
						float.Parse(se.getAttributes().Substring(se.getAttributes().IndexOf(";", se.getAttributes().IndexOf(";") + 1) + 1).Replace(",", "."), NumberFormatInfo.InvariantInfo) >
						float.Parse(eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";", eventObject.OutputAttr.IndexOf(";") + 1) + 1).Replace(",", "."), NumberFormatInfo.InvariantInfo))
					{
						return true;
					}
				}
				return false;
			}
			else return false;
		}

		/// <summary>
		/// Called when a scenario element dialog closes. OK hands the element on to
		/// onScenarioElementOk. Any other result restores the earlier selection state. Either way,
		/// all selection is cleared at the end and the element is disposed.
		/// </summary>
		public void OnScenarioElementClosed(ScenarioElement _se)
		{
			if (_se.DialogResult == DialogResult.OK)
			{
				onScenarioElementOk(_se);
			}
			else
			{
				// unselectFrameIcons also clears the selected item, so its state is saved here and
				// put back afterwards.
				bool tmpIsSelected = false;

				if (selectedFrameIcon.SelectedItem.isSelected)
				{
					tmpIsSelected = true;
				}

				unselectFrameIcons();

				if (tmpIsSelected)
				{
					selectedFrameIcon.SelectedItem.select();
				}

				selectedFrameIcon.UnSelectCurrentFrame();
			}
			unselectAll();
			// Disposed last, after its DialogResult and data have been used.
			_se.Dispose();
		}

		/*
		 * Called when the user releases the lets up of the mouse button.
		 * Here the selection of frames, rectangleselect, is done.
		 */
		private void bigPanel_MouseUp(object sender, MouseEventArgs e)
		{
			// Frames are selected only here, on release. The rectangle drawn while dragging is
			// erased first.
			this.isDoingSelect = false;
			this.bigPanel_eraseSelectionRectangle();

			Point endPoint = new Point(e.X, e.Y);
			bool found = false;

			int left   = Math.Min(this.startPoint.X, endPoint.X);
			int right  = Math.Max(this.startPoint.X, endPoint.X);
			int top    = Math.Min(this.startPoint.Y, endPoint.Y);
			int bottom = Math.Max(this.startPoint.Y, endPoint.Y);

			int numFrames = this.panel2.Controls.Count;

			for (int i = 0; i < numFrames; ++i)
			{
				BaseFrameIconComponent tmp = (BaseFrameIconComponent)this.panel2.Controls[i];
				Rectangle tmpR = tmp.Bounds;
				// Strict comparisons: a frame is selected only if it lies fully inside the
				// rectangle. One that touches or crosses an edge is left out.
				if (tmpR.X > left && tmpR.Y > top &&
					tmpR.X + tmpR.Width < right &&
					tmpR.Y + tmpR.Height < bottom)
				{
					tmp.select();
					found = true;

				}
			}

			numFrames = this.theConnections.Count;

			// A connection is selected when both of its ends are selected, including frames
			// already selected before a Ctrl-drag.
			for (int i = 0; i < numFrames; ++i)
			{
				Connection tmp = (Connection)this.theConnections[i];

				if ((tmp.destComponent.isSelected == true) && 
					(tmp.sourceComponent.isSelected == true))
				{
					tmp.select();
				}
			}

			// groupSelected reflects only whether this drag selected any frame.
			if (found)
			{
				this.groupSelected = true;
				panel2.Invalidate(true);
			}
			else
			{
				this.groupSelected = false;
			}
		}

		/*
		 * Stop rectangelselect when mouse pointer leaves drawing area.
		 */
		private void bigPanel_MouseLeave(object sender, EventArgs e)
		{
			// Stops the rectangle from following the mouse once the pointer leaves the panel.
			this.isDoingSelect = false;
		}

		/*
		 * Called when the user clicks the panel with its mouse.
		 */
		private void bigPanel_MouseDown(object sender, MouseEventArgs e)
		{	
			// startPoint is the fixed corner used by MouseMove and MouseUp to build the rectangle.
			this.isDoingSelect = true;
			this.startPoint = new Point(e.X, e.Y);
			
			// If holding control down, the newly selected things will be added to the selected ones.
			// Otherwise, deselect everything and select only the new things.		
			if (Control.ModifierKeys != Keys.Control)
			{
				// The check is for exactly Ctrl. Ctrl together with another modifier such as Shift
				// also clears the selection.
				this.unselectFrameIcons();	
			}

			// Do tool thingies. Only tool right now is createFrameTool.
			if (this.selectedTool == this.createFrameTool)
			{
				// The frame is added at panel coordinates, but undo records the absolute position
				// from getAbsPosition.
				string newFrameName = findHighestFrameName();
				FrameIconComponent af = createFrame(newFrameName, e.X, e.Y);
				this.panel2.Controls.Add(af);
				Point absPos = getAbsPosition(new Point(e.X, e.Y));
				undoRedoManager.AddedFrame(newFrameName, absPos.X, absPos.Y);
			}
			// The tools reset to the select tool after every click, so the create-frame tool
			// places just one frame.
			deselectAllTools();
			this.DrawState = 1;
			this.selectTool.Active = true;
		}

		/*
		* Called when the user has pressed the mouse and dragging the mouse.
		*/
		protected void BigPanel_MouseMove(object sender, MouseEventArgs me) 
		{
			if (this.isDoingSelect)
			{
				// The earlier rectangle is erased before the new one is drawn. The drawing goes
				// straight to the panel through CreateGraphics and is not redrawn on repaint.
				bigPanel_eraseSelectionRectangle();

				// Min and max put the rectangle's corners in order, so dragging in any direction
				// gives a positive width and height.
				int left   = Math.Min(this.startPoint.X, me.X);
				int right  = Math.Max(this.startPoint.X, me.X);
				int top    = Math.Min(this.startPoint.Y, me.Y);
				int bottom = Math.Max(this.startPoint.Y, me.Y);

				this.selectionRectangle = new Rectangle(left, top, right - left, bottom - top);

				Graphics tmpGraphics = panel2.CreateGraphics();
				Pen tmpColor = new Pen(Color.Blue, 1);
				tmpGraphics.DrawRectangle(tmpColor, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, selectionRectangle.Height);
			}
		}

		/*
		* Copy all selected elements to a string and keep
		* them in the member-variable 'copyString'.
		*/
		public void bigPanel_copyFrames()
		{
			// connVector is passed on empty. Only frame text goes into the copy string.
			ArrayList tmpVector = new ArrayList();
			ArrayList connVector = new ArrayList();

			// minX and minY end up as the top-left absolute position among the selected frames,
			// and stay at Int32.MaxValue when none is selected.
			int minX = Int32.MaxValue;
			int minY = Int32.MaxValue;
		
			// Collect selected frames from 'panel2'.
			foreach (FrameIconComponent fc in panel2.Controls)
			{
				if (fc.isSelected)
				{
					tmpVector.Add(fc);
					Point p = fc.Location;
					p = this.getAbsPosition(p);
					if (p.X < minX)
						minX = p.X;

					if (p.Y < minY)
						minY = p.Y;				
				}
			}

			this.selectionOrigo = new Point(minX, minY);
		
			string tmp = this.createCopyString(tmpVector, connVector);
			if (tmp != null)
			{
				// Passing true as the second argument asks Windows Forms to keep the text on the
				// clipboard after the application exits.
				Clipboard.SetDataObject(tmp, true);
			}
		}

        /// <summary>
        /// Joins each frame's toCopyString output in list order, keeps the result in copyString,
        /// and returns it.
        /// </summary>
        private string createCopyString(ArrayList _Frames, ArrayList _Connections)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            foreach (FrameIconComponent fic in _Frames)
            {
                sw.Write(fic.toCopyString());
            }

            this.copyString = sw.ToString();
            selectionOrigo = new Point(0, 0);
            return this.copyString;
        }
		/*
		* Do the pasting of something. Take the member String variable copyString and 
		* call toObject to create a FrameIconComponent.
		*/






		public void bigPanel_pasteFrames()
		{
			// Clipboard text, when present, replaces copyString. Otherwise the last copy made in
			// this form is pasted.
			IDataObject iData = Clipboard.GetDataObject();

			if(iData.GetDataPresent(typeof(System.String)))
				this.copyString = (string)iData.GetData(typeof(System.String));

			SupportClass.Tokenizer str = new SupportClass.Tokenizer(this.copyString, "\n");

			ArrayList renamedFrameNames = new ArrayList();
			StringBuilder sb = new StringBuilder();

			// Renaming the frames before the paste
			foreach (FrameIconComponent fic in this.panel2.Controls)
			{
				// Clears originalFrameName on every existing frame before the paste.
				fic.originalFrameName = "";
			}
			while (str.HasMoreTokens())
			{
				string currentToken = str.NextToken();
				// Each frame header line is rebuilt with a new frame name from
				// findHighestFrameName. The other lines are copied through unchanged.
				if (currentToken.StartsWith("#FrameIconComponent"))
				{
					sb.Append("#FrameIconComponent\t");
					SupportClass.Tokenizer frameArgs = new SupportClass.Tokenizer(currentToken , " \t\n\r");
					// Skips the "#FrameIconComponent" marker itself. The next token, the frame's
					// old name, is skipped too and replaced below.
					frameArgs.NextToken(); // ignore token

					frameArgs.NextToken(); // ignore token

					string showString = this.findHighestFrameName();

					renamedFrameNames.Add(showString);

					sb.Append(showString);
					sb.Append("\t");

					// The remaining header fields are joined again with tab separators.
					while(frameArgs.HasMoreTokens())
					{
						sb.Append(frameArgs.NextToken());
						sb.Append("\t");
					}

					sb.Append("\n");
				}
				else
				{
					sb.Append(currentToken);
					sb.Append("\n");
				}
			}

			string newCopyString = sb.ToString();

			// The renamed text is recorded for undo before it is applied, so undo and the diagram
			// hold the same frame names.
			undoRedoManager.Pasted(newCopyString, renamedFrameNames);
			pasteFromString(newCopyString);
			setFileChanged();
			// Rebuilds the lists of used items so that they include the pasted frames.
			updateUserEvents();
		}


        public void pasteFromString(String s)
        {
            // 999999 is a starting value so that the first pasted frame sets both minimums.
            int minx = 999999, miny = 999999;
            Point tmpPoint;

            ArrayList pastedFrameIconComponents = new ArrayList();

            SupportClass.Tokenizer str = new SupportClass.Tokenizer(s, "\n");

            // Only the frames pasted by this call end up selected.
            this.unselectFrameIcons();

            while (str.HasMoreTokens())
            {
                String strLine = str.NextToken();

                if (strLine.StartsWith("#FrameIconComponent"))
                {
                    // loadFrameIconComponent is passed the shared tokenizer along with the header
                    // line.
                    FrameIconComponent frame = this.loadFrameIconComponent(strLine, str);
                    // The pasted frame's input event is cleared, and the start frame's free output
                    // gets the same empty values. A pasted frame therefore starts with no
                    // triggering event.
                    frame.tmpCanvas.OutputText = null;
                    frame.tmpCanvas.OutputType = "";
                    frame.tmpCanvas.OutputCode = "";
                    frame.tmpCanvas.OutputAttr = "";

                    // Insert connections between the new frame 
                    // (*) and the start frame (EVENTPANEL).
                    FrameIconComponent tmpFIC = getFrame0();
                    MyCanvas tmpMC = tmpFIC.getFreeOutput();

                    tmpMC.OutputType = frame.tmpCanvas.OutputType;
                    tmpMC.OutputText = frame.tmpCanvas.OutputText;
                    tmpMC.OutputCode = frame.tmpCanvas.OutputCode;
                    tmpMC.OutputAttr = frame.tmpCanvas.OutputAttr;

                    // Two connections join each pasted frame to the start frame. One uses the
                    // start frame's free output field; the other goes from the pasted frame back
                    // to the start frame.
                    Connection conn = new Connection(tmpFIC,
                        frame,
                        tmpMC.outputField,
                        1,
                        true);

                    this.addConnection(conn); // * --> Start Frame

                    conn = new Connection(frame, tmpFIC, 2, 1, true);

                    this.addConnection(conn); // Start Frame --> *

                    frame.addTimeOutEventToOutput1();

                    frame.setEventLabelText();

                    pastedFrameIconComponents.Add(frame);

                    tmpPoint = getAbsPosition(frame.Location);

                    if (tmpPoint.X < minx)
                    {
                        minx = tmpPoint.X;
                    }

                    if (tmpPoint.Y < miny)
                    {
                        miny = tmpPoint.Y;
                    }

                    frame.isSelected = true;
                }

            }
            // Move all the components close to the start frame (upper left corner)
            // This is to avoid random movement paste when we move from one screen resolution to another one.
            Point pt = new Point(-minx, -miny);
            // All pasted frames are shifted by the same offset, so they keep their layout. For
            // example, frames at absolute (300,200) and (450,260) are shifted by (-300,-200).
            // Nothing moves when no frame header was found.
            foreach ( FrameIconComponent fic in pastedFrameIconComponents )
            {
                fic.translate(pt);
            }

        }



		/*
		* Go through all frames and let them update their used variables.
		*/
		public void updateUserEvents()
		{
			// The lists are cleared first; without this each call would add every frame's items
			// again.
			this.clearAllUsedItemVectors();
      // The control count is read once, at the start of the loop. usedHandlerEvents is cleared but
      // not filled again here.
      for (int i = this.panel2.Controls.Count, j = 0; j < i; j++)
			{
				FrameIconComponent tmp = (FrameIconComponent)this.panel2.Controls[j];

				this.addUserEvents(tmp.getUserEvents());
				this.addUsedTrend(tmp.getUsedTrend());
				this.addUsedABCHandler(tmp.getUsedABCHandler());
				this.addUsedMiscHandler(tmp.getUsedMiscHandler());
				this.addUsedMedicHandler(tmp.getUsedMedicHandler());
				this.addUsedVocalSounds(tmp.getUsedVocalSounds());
				this.addUsedXRays(tmp.getUsedXRays());
				this.addUsedMediaFiles(tmp.getUsedMediaFiles());
      }
		}

		/*
		* Remove used variables so that unused ones can be put to hashtable with events
		*/
		public void clearAllUsedItemVectors()
		{
			this.userEvents.Clear();
			this.usedHandlerEvents.Clear();
			this.usedTrends.Clear();
			this.usedABCHandlers.Clear();
			this.usedMiscHandlers.Clear();
			this.usedMedicHandlers.Clear();
			this.usedVocalSounds.Clear();
			this.usedXRays.Clear();
			this.usedMediaFiles.Clear();
		}

		/*
		* Put events to vector of used events
		*/
		public void addUserEvents(ArrayList events)
		{
			// A null list from a frame is skipped. Duplicates across frames are kept.
			if (events != null)
			{
				this.userEvents.AddRange(events);
			}
		}

		/*
		* Put used trend to vector of used trends
		*/
		public void addUsedTrend(string trend)
		{			
			// A null from a frame means it uses no trend and is skipped.
			if (trend != null)
			{
				this.usedTrends.Add(trend);
			}
		}

		/*
		* Put used handler to vector of used handlers
		*/
		public void addUsedABCHandler(string name)
		{			

			if (name != null)
			{
				this.usedABCHandlers.Add(name);
			}
		}

		/*
		* Put used handler to vector of used handlers
		*/
		public void addUsedMiscHandler(string name)
		{			
			if (name != null)
			{
				this.usedMiscHandlers.Add(name);
			}
		}

		/*
		* Put used handler to vector of used handlers
		*/
		public void addUsedMedicHandler(string name)
		{			
			if (name != null)
			{
				this.usedMedicHandlers.Add(name);
			}
		}

		/*
		* Put used vocal sounds to vector of used vocal sounds
		*/
		public void addUsedVocalSounds(string name)
		{			
			if (name != null)
			{
				this.usedVocalSounds.Add(name);			
			}
		}

		/*
		* Put used x-rays to vector of used x-rays
		*/
		public void addUsedXRays(string name)
		{			
			if (name != null)
			{
				// A frame reports its x-rays as one ';'-separated string, and each part becomes
				// its own entry. For example "a;b" adds "a" and "b".
				SupportClass.Tokenizer tok = new SupportClass.Tokenizer(name, ";");
				while(tok.HasMoreTokens())
					this.usedXRays.Add(tok.NextToken());							
			}
		}

		/*
		* Put used media files to vector of used media files
		*/
		public void addUsedMediaFiles(string name)
		{			
			if (name != null)
			{
				// Split on ';' just like x-rays, one entry per file.
				SupportClass.Tokenizer tok = new SupportClass.Tokenizer(name, ";");
				while(tok.HasMoreTokens())
					this.usedMediaFiles.Add(tok.NextToken());
			}
		}

    // This method is supposed to get all used grade values in
    // current diagram frames and check whether these grade values
    // exists in DebriefCommentAction.gradeScale - the general grade
    // scale. When a grade exists in a frame but not in the scale,
    // it is added.
    public void updateGrades()
    {
      // Grades are compared with the scale's First values by case-sensitive Equals. Missing grades
      // are added to the shared gradeScale with an empty second value.
      StringCollection grades = GetUsedGrades();
      StringCollection missingGrades = new StringCollection();

      foreach (string grade in grades)
      {
        bool inScale = false;
        foreach (StringPair sp in DebriefCommentAction.gradeScale)
        {
          if (sp.First.Equals(grade))
          {
            inScale = true;
            break;
          }
        }
        // missingGrades holds the grades that are missing from the scale and
        // still need to be added.
        if (!inScale)
          missingGrades.Add(grade);
      }
      foreach (string grade in missingGrades)
      {
        DebriefCommentAction.gradeScale.Add(new StringPair(grade, String.Empty));
      }
    }
    // This method is supposed to evaluate whether a grade value
    // is used in this handler - in frames or anywhere else.
    public bool IsGradeInUseInDiagram(string grade)
    {
      // Stops at the first frame that reports the grade in use.
      foreach (BaseFrameIconComponent bfic in panel2.Controls)
      {
        if (bfic.IsGradeInUseInFrame(grade))
          return true;
      }
      return false;
    }
    // This method is supposed to give all grade scale values that
    // are used anywhere in the handler (in frames or elsewhere).
    // The list of grades is used in method updateGrades().
    public StringCollection GetUsedGrades()
    {
      StringCollection grades = new StringCollection();
      // Returns each grade once, in the order it is first found going through the frames.
      foreach (BaseFrameIconComponent bfic in panel2.Controls)
      {
        StringCollection frameGrades = bfic.GetUsedGrades();
        foreach (string grade in frameGrades)
        {
          if (!grades.Contains(grade))
            grades.Add(grade);
        }
      }
      return grades;
    }

    // ------------------------------
    // --- PRIVATE METHODS BELOW ----
    // ------------------------------

    private void OnMenuConfigureRemote(object sender, EventArgs e)
    {
      RemoteControlSetup remoteSetup = new RemoteControlSetup();
      // Shown modally; the editor waits until the setup window closes.
      remoteSetup.ShowDialog();
    }

    /* Handles the new click in the menu */
    private void OnMenuNewScenario(object sender, EventArgs e)
    {
      //Check if the diagram has been changed since last saved
      if (file_changed)
      {
        // With unsaved changes, the save prompt is given the "newScenario" key rather than the
        // diagram being cleared here.
        showExitSave("newScenario");
      }
      else
      {
        // The current diagram is deleted before a new one is built.
        deleteCurrentDiagram();
        newDiagram();
      }
    }

    /* Handles the "New Window" click in the menu */
    private void OnMenuNewWindow(object sender, EventArgs e)
    {
      bool forceEnglish = false;
      // ForceEnglish is passed on as true only when its argument is exactly "true".
      if (CommandLineArgs.getValueOfArg("ForceEnglish") != null && CommandLineArgs.getValueOfArg("ForceEnglish").Equals("true"))
        forceEnglish = true;

      string startarguments = "ForceEnglish=" + (forceEnglish ? "true" : "false");
      // Modes are checked in a fixed order and SimBaby is the fallback. For example, SimMom mode
      // without ForceEnglish gives "ForceEnglish=false runningmode=SimMom".
      if (RuntimeModeController.IsValdaVoMode())
        startarguments += " runningmode=ValdaVo";
      else if (RuntimeModeController.IsSimNewBMode())
        startarguments += " runningmode=SimNewB";
      else if (RuntimeModeController.IsAlsIAMode())
        startarguments += " runningmode=AlsIA";
      else if (RuntimeModeController.IsSimMomMode())
        startarguments += " runningmode=SimMom";
      else if (RuntimeModeController.IsSimJuniorMode())
        startarguments += " runningmode=SimJunior";
      else
        startarguments += " runningmode=SimBaby";

      try
      {
        // starts an additional instance of the Handler Editor
        Process handlerEditor = new Process();
        handlerEditor.StartInfo.FileName = Params.CodeBase + @"EventHandlerEditor.exe";
        handlerEditor.StartInfo.Arguments = startarguments;
        handlerEditor.Start();
      }
      catch (Exception ex)
      {
        // A failed start is only logged, at level 1; the user sees no message.
        Params.dbPriOut("Unable to start new Handler Editor process.", 1);
        Params.dbPriOut("   reason: " + ex.ToString(), 1);
      }
    }

    /* Sets selected attribute of all frames. Called from Edit menu.*/
    private void OnMenuSelectAll(object sender, EventArgs e)
    {
      foreach (FrameIconComponent fic in this.panel2.Controls)
      {
        // Skips the start frame, recognised by its internal name, but does select every
        // connection, including those that touch the start frame.
        if (fic.nativeID != Params.resNoTranslate("INTERNALNAME_STARTFRAME"))
        {
          fic.isSelected = true;
        }
      }
      foreach (Connection conn in this.theConnections)
      {
        conn.isSelected = true;
      }
      // Passing true also repaints the child frame controls.
      this.panel2.Invalidate(true);
    }

    private void OnMenuAbout(object sender, EventArgs e)
    {
      AboutHandlerEdit aboutBox = new AboutHandlerEdit();
      aboutBox.ShowDialog();
    }


    /* Exits application, called from menu */
    private void OnMenuExit(object sender, EventArgs e)
    {
      // will result in FormClosing event which checks if diagram is saved.
      this.Close();
    }

    /* Copy, called from menu. */
    private void OnMenuCopy(object sender, EventArgs e)
    {
      bigPanel_copyFrames();
    }

    /* Paste, called from menu. */
    private void OnMenuPaste(object sender, EventArgs e)
    {
      bigPanel_pasteFrames();
    }



    private string GetOpenFilterString()
    {
      // Each filter is a "description|pattern" pair as FileDialog expects. The mode order matches
      // the one used when starting a new window.
      if (RuntimeModeController.IsValdaVoMode())
        return Params.resTranslate("Handler Files for ValdaVo") + " (*" + Params.HANDLER_EXTENSION_VALDAVO + ")|*" + Params.HANDLER_EXTENSION_VALDAVO;
			if (RuntimeModeController.IsSimNewBMode())
				return Params.resTranslate("Handler Files for SimNewB") + " (*" + Params.HANDLER_EXTENSION_SimNewB + ")|*" + Params.HANDLER_EXTENSION_SimNewB;
      if (RuntimeModeController.IsAlsIAMode())
        return Params.resTranslate("Handler Files for AlsIA") + " (*" + Params.HANDLER_EXTENSION_AlsIA + ")|*" + Params.HANDLER_EXTENSION_AlsIA;
      if (RuntimeModeController.IsSimMomMode())
        return Params.resTranslate("Handler Files for SimMom") + " (*" + Params.HANDLER_EXTENSION_SIMMOM + ") |*" + Params.HANDLER_EXTENSION_SIMMOM;
      if (RuntimeModeController.IsSimJuniorMode())
        return Params.resTranslate("Handler Files for SimJunior") + " (*" + Params.HANDLER_EXTENSION_SIMJUNIOR + ") |*" + Params.HANDLER_EXTENSION_SIMJUNIOR;
      return Params.resTranslate("Handler Files for SimBaby") + " (*" + Params.HANDLER_EXTENSION_SIMBABY + ")|*" + Params.HANDLER_EXTENSION_SIMBABY;
    }

    private string GetOldFilterString()
    {
      // One filter entry covers all the older handler extensions, with ';' between the patterns.
      return 
        Params.resTranslate("Old Handler Files") + " (*.dhn,*.dht,*.dha,*.dhb,*.ahn,*.aht,*.aha,*.ahb,*.vhn,*.vht,*.vha,*.vhb)|*.dhn;*.dht;*.dha;*.dhb;*.ahn;*.aht;*.aha;*.ahb;*.vhn;*.vht;*.vha;*.vhb";
    }

    private string GetSaveFilterString()
    {
      if (RuntimeModeController.IsValdaVoMode())
        return Params.resTranslate("Handler Files for ValdaVo") + " (*" + Params.HANDLER_EXTENSION_VALDAVO + ")|*" + Params.HANDLER_EXTENSION_VALDAVO;
			if (RuntimeModeController.IsSimNewBMode())
				return Params.resTranslate("Handler Files for SimNewB") + " (*" + Params.HANDLER_EXTENSION_SimNewB + ")|*" + Params.HANDLER_EXTENSION_SimNewB;
      if (RuntimeModeController.IsAlsIAMode())
        return Params.resTranslate("Handler Files for AlsIA") + " (*" + Params.HANDLER_EXTENSION_AlsIA + ")|*" + Params.HANDLER_EXTENSION_AlsIA;
      if (RuntimeModeController.IsSimMomMode())
        return Params.resTranslate("Handler files for SimMom") + " (*" + Params.HANDLER_EXTENSION_SIMMOM + ")|*" + Params.HANDLER_EXTENSION_SIMMOM;
      if (RuntimeModeController.IsSimJuniorMode())
        return Params.resTranslate("Handler files for SimJunior") + " (*" + Params.HANDLER_EXTENSION_SIMJUNIOR + ")|*" + Params.HANDLER_EXTENSION_SIMJUNIOR;
      return Params.resTranslate("Handler Files for SimBaby") + " (*" + Params.HANDLER_EXTENSION_SIMBABY + ")|*" + Params.HANDLER_EXTENSION_SIMBABY;
    }



    private void OnMenuLoad(object sender, EventArgs e)
    {
      // As with a new scenario, unsaved changes send the user to the save prompt, here with the
      // "loading" key.
      if (file_changed)
      {
        this.showExitSave("loading");
      }
      else
      {
        this.OnLoad();
      }
    }

    /** Handles the load click */
    private bool OnLoad()
    {
      // Returns true whenever the user confirms the dialog, even if the path is rejected or the
      // load fails, and false only on cancel.
      Params.dbPriOut("Opening Load Dialog...", 2);

      ScenarioOpenDialog openFileDialog = new ScenarioOpenDialog(this.Handle);

      // The dialog's encoding comes from Params.ENCODING.
      openFileDialog.Encoding = Encoding.GetEncoding(Params.ENCODING);

      openFileDialog.Filter = GetOpenFilterString();

      openFileDialog.DefaultExtension = Params.HANDLER_EXTENSION;
      openFileDialog.InitialDirectory = System.IO.Path.Combine(Params.UserBase, Params.HANDLER_DIR);
      openFileDialog.CommentText = Params.resTranslate("Comment:");
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        // Paths with non-ASCII characters are rejected before any load is tried.
        if (Params.isAscii(openFileDialog.FileName))
        {
          String selectedFilename;
          String selectedFileDir;

          Params.dbPriOut("Loading file from " + openFileDialog.FileName, 2);

          selectedFilename = System.IO.Path.GetFileName(openFileDialog.FileName);
          selectedFileDir = System.IO.Path.GetDirectoryName(  openFileDialog.FileName );

          if (this.OpenFile(selectedFilename, selectedFileDir))
          {
            // The dialog's comment is kept only if the file opened.
            scenarioComment = openFileDialog.Comment;
          }

          // The time stamp is set for every ASCII path chosen, whether the load worked or not.
          latestOpenFileDialog = DateTime.Now;

        }
        else
        {
          MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
        }
        return true;
      }
      return false;
    }

		
    // path should not end with separator, i.e. should be "c:\path" not "c:\path\"
    private bool OpenFile(String filename, String path)
    {
			// The runtime mode is picked from the file extension. Each mode accepts its current
			// extension plus three older ones. An unknown extension is only logged and returns
			// false.
			if (filename.EndsWith(Params.HANDLER_EXTENSION_SIMBABY) || filename.EndsWith(".ahb") || filename.EndsWith(".dhb") || filename.EndsWith(".vhb"))
        SetSimBabyMode();
      else if (filename.EndsWith(Params.HANDLER_EXTENSION_SimNewB) || filename.EndsWith(".aht") || filename.EndsWith(".dht") || filename.EndsWith(".vht"))
        SetSimNewBMode();
      else if (filename.EndsWith(Params.HANDLER_EXTENSION_AlsIA) || filename.EndsWith(".aha") || filename.EndsWith(".dha") || filename.EndsWith(".vha"))
        SetAlsIAMode();
      else if (filename.EndsWith(Params.HANDLER_EXTENSION_VALDAVO) || filename.EndsWith(".ahn") || filename.EndsWith(".dhn") || filename.EndsWith(".vhn"))
        SetValdaVoMode();
      else if (filename.EndsWith(Params.HANDLER_EXTENSION_SIMMOM) || filename.EndsWith(".ahm") || filename.EndsWith(".dhm") || filename.EndsWith(".vhm"))
        SetSimMomMode();
      else if (filename.EndsWith(Params.HANDLER_EXTENSION_SIMJUNIOR) || filename.EndsWith(".ahj") || filename.EndsWith(".dhj") || filename.EndsWith(".vhj"))
        SetSimJuniorMode();
      else
      {
        Params.dbPriOut("Trying to load a file of wrong type. Operation aborted.", 1);
        return false;
      }

      // The shown name changes before loading and is put back if loading fails. The mode set above
      // is not put back.
      string saveName = labelScenarioName.Text;

      labelScenarioName.Text = filename;

      if (this.createDiagramFromFile(filename, path))
      {
        this.filename = System.IO.Path.Combine(path,filename);
        /* Clear the undoredo-stack. */
        undoRedoManager.clearStack();
        return true;
      }
      labelScenarioName.Text = saveName;
      MessageBox.Show(
        String.Format(Params.resTranslate("ErrWhenLoadingDiagramText"), filename),
        Params.resTranslate("DiagramLoadErrText"));
      if (OnlyDoConversion)
      {
        // In conversion-only runs a failed load gives a process exit code of -1.
        System.Environment.ExitCode = -1;
      }
      return false;
    }

    /* Something saved from EventMenus-window which needs to be saved. */
    private void OnSaveMenusClicked(EventArgs e)
    {
      // Right now its just like selecting it from the menu.
      this.OnMenuEditEventMenus(null, e);
    }

    /// <summary>
    /// Checks a save path without saving anything. The path must be ASCII, and an existing file
    /// must not be read-only. A path to a file that does not exist yet passes.
    /// </summary>
    private bool OnSaveClicked(string path)
    {
      if (Params.isAscii(path))
      {
        // Read-only is tested only when the file exists.
        if (System.IO.File.Exists(path) && ((System.IO.File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) )
        {
          MessageBox.Show(this, Params.resTranslate("fileReadOnlySaveNotAllowedText"), Params.resTranslate("File save error"));
          return false;
        }
      }
      else
      {
        MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
        return false;
      }

      return true;
    }

    private void OnMenuSave(object sender, EventArgs e)
    {
      // The menu hands saving over to OnSave.
      this.OnSave();
    }
  }
}
