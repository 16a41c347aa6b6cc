/*
 * Handles editing on the scenario canvas and the opening of scenario files. It checks that a new
 * event does not clash with events already on a frame, runs rubber-band selection and frame
 * creation with the mouse, copies and pastes frames and connections through the clipboard, gathers
 * what the scenario uses, and keeps the display-title map of frames. Copy turns the selection into
 * a text block with an optional #Connections section. Paste parses that block, gives frames new
 * names, rebinds connections, records undo, and then rebuilds the objects through pasteFromString.
 * Loading switches the running mode from the file extension before OpenFile builds the diagram.
 * Shared state includes panel2's controls, theConnections, displayToNativeMap, copyString and
 * undoRedoManager.
 */
using System;
using GraphicControls;
using OpenSaveLibrary;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
namespace ValdaVo
{
	/// <summary>
	/// The ScenarioEditor Form.
	/// </summary>
	public partial class ScenEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns false, after showing a message naming the clashing event, at the first output
		/// event of the frame that clashes with se. Two events clash when they have the same
		/// attributes and se's Name equals the stored OutputType, or when eventConflict reports a
		/// clash. currCanvas is the canvas being edited, and it is skipped so an event is never
		/// compared with itself.
		/// </summary>
		private bool eventIsUnique(ScenarioElement se, FrameIconComponent current, MyCanvas currCanvas)
		{
			FrameIconComponent  fic = current;
			System.Collections.ArrayList outEvents = fic.outputEvents;
			for (int i = 0; i < outEvents.Count; i++)
			{
				MyCanvas eventObject = (MyCanvas)outEvents[i];
				if (eventObject != null) 
				{
					// A frame whose display title equals the translated event panel text never
					// reports a clash, whatever its events are.
					if( fic.GetDisplayTitle() != Params.resTranslate( "eventPanelText" ) && ((eventObject.OutputAttr == se.getAttributes()
						&& se.Name == eventObject.OutputType) || eventConflict(se, eventObject)) && currCanvas != eventObject) 
					{
						MessageBox.Show(this, String.Format(Params.resTranslate("EventNotUniqueInScenarioFrame"), eventObject.OutputText), Params.resTranslate("EventNotUniqueHeader"));
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Decides whether two events with different attribute strings still cannot both sit on one
		/// frame. It returns false when either attribute string is null.
		/// </summary>
		private bool eventConflict(ScenarioElement se, MyCanvas eventObject)
		{
			// First make sure that both attributes not are null (or else we'll get null reference exceptions)
			if(se.getAttributes() != null && eventObject.OutputAttr != null) 
			{
				// Matching here is on the literal attribute codes. The second half does not check
				// the type of se, so any se whose attributes start with "A" clashes with an
				// existing "C".
				if ((se is PacingEvent && se.getAttributes() == "C" && eventObject.OutputAttr.IndexOf("A") == 0)
					|| (eventObject.OutputAttr == "C" && se.getAttributes().IndexOf("A") == 0))
				{
					return true;
				} 
				else if ((se is CPREvent && se.Name == eventObject.OutputType
					&& ((se.getAttributes() == "VS" && eventObject.OutputAttr == "S")
					|| (se.getAttributes() == "CS" && eventObject.OutputAttr == "S")
					|| (se.getAttributes() == "S" && eventObject.OutputAttr == "VS")
					|| (se.getAttributes() == "S" && eventObject.OutputAttr == "CS")
					|| ((se.getAttributes().IndexOf("VA") >= 0 || se.getAttributes() == "VB") && (eventObject.OutputAttr.IndexOf("A") == 0 || eventObject.OutputAttr == "B"))
					|| ((se.getAttributes().IndexOf("A") == 0 || se.getAttributes() == "B") && (eventObject.OutputAttr.IndexOf("VA") >= 0 || eventObject.OutputAttr == "VB"))
					|| ((se.getAttributes().IndexOf("CA") >= 0 || se.getAttributes() == "CB") && (eventObject.OutputAttr.IndexOf("A") == 0 || eventObject.OutputAttr == "B"))
					|| ((se.getAttributes().IndexOf("A") == 0 || se.getAttributes() == "B") && (eventObject.OutputAttr.IndexOf("CA") >= 0 || eventObject.OutputAttr == "CB"))
					|| (se.getAttributes().IndexOf("A") == 0 && eventObject.OutputAttr.IndexOf("A") == 0))))
				{
					// For a CPREvent with the same name, the pairs above are symmetric. For
					// example, "VS" clashes with "S", any attribute containing "VA" clashes with
					// one that starts with "A", and two attributes that both start with "A" always
					// clash.
					return true;
				}
				else if ((se is ParameterLimitsEvent
					&& se.getAttributes().Substring(0, se.getAttributes().IndexOf(";")+1) == eventObject.OutputAttr.Substring(0, eventObject.OutputAttr.IndexOf(";")+1)
					&& (se.getAttributes().Substring(se.getAttributes().IndexOf(";"), 2) == eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";"), 2)
					|| (se.getAttributes().IndexOf(">") == se.getAttributes().IndexOf(";")+1
					&& float.Parse(se.getAttributes().Substring(se.getAttributes().IndexOf(";", se.getAttributes().IndexOf(";")+1)+1).Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo)
					< float.Parse(eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";", eventObject.OutputAttr.IndexOf(";")+1)+1).Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo))
					|| (se.getAttributes().IndexOf("<") == se.getAttributes().IndexOf(";")+1
					&& float.Parse(se.getAttributes().Substring(se.getAttributes().IndexOf(";", se.getAttributes().IndexOf(";")+1)+1).Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo)
					> float.Parse(eventObject.OutputAttr.Substring(eventObject.OutputAttr.IndexOf(";", eventObject.OutputAttr.IndexOf(";")+1)+1).Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo)))))
				{
					// A ParameterLimitsEvent clashes when the text up to and including the first
					// ';' matches, and then either the ';' plus the next character match, or the
					// limits overlap. The number after the second ';' is parsed with the invariant
					// culture after commas become dots. For example, "P;>;100" against "P;<;120":
					// the prefix "P;" matches and ";>" differs, but se has '>' right after ';' and
					// 100 < 120, so this returns true.
					return true;
				}
				return false;
			}
			return false;
		}
		
		/// <summary>
		/// Opens the comment dialog for the event canvas that raised this call. The canvas is kept
		/// in savedComponent, so the OK path in OnScenarioElementClosed can reach it.
		/// </summary>
		public void OnCommentAdd(object sender, FrameIconComponent fic)
		{
			MyCanvas src = (MyCanvas)sender;
			selectedFrameIcon.SelectFrame(fic);
			selectedTool = null;
			savedComponent = src;

			ScenarioElement se = getScenarioElement("DebriefCommentAction");
			if (se != null)
			{
				// The dialog is filled from the canvas's stored comment, and its state is saved
				// for undo before it is shown, so a later undo can return to the text as it was
				// before editing.
				se.UnPackAttributes(src.Comment);
				Params.saveStateForUndo(se);
				se.StartPosition = FormStartPosition.CenterParent;
				se.setAttributes();
				se.showThis(this);
				// Runs after showThis returns and handles the dialog's result.
				OnScenarioElementClosed(se);
			}
		}

		/// <summary>
		/// Applies the dialog on OK. Otherwise it restores the selection to what it was before. In
		/// every case it clears the selection and disposes the dialog, so the dialog instance must
		/// not be used after this call.
		/// </summary>
		public void OnScenarioElementClosed(ScenarioElement _se)
		{
			if (_se.DialogResult == DialogResult.OK)
				onScenarioElementOk(_se);
			else
			{
				// unselectFrameIcons clears the selected item too, so its state is read first and
				// restored afterwards.
				bool _selected = false;
				if (selectedFrameIcon.SelectedItem.isSelected)
					_selected = true;
				unselectFrameIcons();
				if (_selected)
					selectedFrameIcon.SelectedItem.select();
				selectedFrameIcon.UnSelectCurrentFrame();
			}
			unselectAll();

			_se.Dispose();
		}

		/// <summary>
		/// Ends a rubber-band selection. It selects every frame lying wholly inside the rectangle
		/// from startPoint to the release point. A frame at (10,10) with size 50×30 is selected by
		/// a drag from (5,5) to (70,50), but not by one ending at (60,50), because 10+50 is not
		/// less than 60.
		/// </summary>
		private void bigPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			isDoingSelect = false;
			bigPanel_eraseSelectionRectangle();
			System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
			bool selected = false;

			int left = Math.Min(startPoint.X,p.X);
			int right = Math.Max(startPoint.X, p.X);
			int up  = Math.Min(startPoint.Y, p.Y);
			int down = Math.Max(startPoint.Y, p.Y);

			int size = panel2.Controls.Count;
			for (int i = 0; i < size; i++)
			{
				BaseFrameIconComponent fic = (BaseFrameIconComponent)panel2.Controls[i];
				System.Drawing.Rectangle r = fic.Bounds;
				// The comparisons are strict, so a frame whose edge touches the rectangle is not
				// selected.
				if(r.X > left && r.Y > up && r.X + r.Width < right && r.Y + r.Height < down)
				{
					fic.select();
					selected = true;
				}
			}
			size = theConnections.Count;
			for (int i = 0; i < size; i++)
			{
				// A connection is selected when both of its ends are selected, whether they were
				// selected by this drag or earlier with Ctrl or Shift.
				Connection c = (Connection)theConnections[i];
				if (c.destComponent.isSelected && c.sourceComponent.isSelected)
					c.select();
			}
			// groupSelected is true only if this drag selected at least one frame.
			if (selected)
			{
				groupSelected = true;
				panel2.Invalidate(true);
			}
			else 
			{
				groupSelected = false;
			}
		}
		
		private void bigPanel_MouseLeave(object sender, EventArgs e)
		{
			isDoingSelect = false;
		}

		private void bigPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// lastKeyDown is reset on every click on the empty canvas.
			lastKeyDown = "¤";
			isDoingSelect = true;
			startPoint = new System.Drawing.Point(e.X, e.Y);
			// The check needs an exact match, so only Ctrl alone or Shift alone keeps the existing
			// selection. Ctrl+Shift, or no key, clears it first.
			if (Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift)
				unselectFrameIcons();
			if (selectedTool == createFrameTool)
			{
				// With the frame tool active, a frame is created at the click under the next free
				// name. The undo entry stores the absolute position, which getAbsPosition derives
				// from the panel-relative click point.
				string _name = findHighestFrameName();
				FrameIconComponent _fic = createFrame(_name, e.X, e.Y);
				Point _rel = new System.Drawing.Point(e.X, e.Y);
				Point _abs = getAbsPosition(_rel);
				undoRedoManager.AddedFrame(_name, _abs.X, _abs.Y);
				setFileChanged();
			}
			bool deleteConnection = false;
			// Alt plus the left button deletes a connection under the cursor. It is erased,
			// removed from theConnections and stored as a single-item undo composite before
			// deleteTool_actionPerformed runs.
			if ((Control.ModifierKeys == Keys.Alt) && (Control.MouseButtons  == MouseButtons.Left))
				deleteConnection = true;
			if (DrawState == 1)
			{
				int x = e.X;
				int y = e.Y;
				Connection c = checkIfHitOnLine(x, y);
				if (c != null && deleteConnection)
				{
					c.EraseLine(panel2.CreateGraphics());
					theConnections.Remove(c);
					undoRedoManager.startComposite();
					undoRedoManager.addConnectionToComposite(c);
					undoRedoManager.finishComposite();
					deleteTool_actionPerformed();
					setFileChanged();
				}
			}
			else
			{
				// In any other draw state, the click resets the tools so the select tool is active
				// again.
				deselectAllTools();
				DrawState = 1;
				selectTool.Active = true;
			}
		}

		/// <summary>
		/// While a selection drag is in progress, erases the last rectangle and draws the new,
		/// normalised one in blue. selectionRectangle is stored so the next move or the mouse-up
		/// can erase it.
		/// </summary>
		protected void BigPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs me)
		{
			if (isDoingSelect)
			{
				bigPanel_eraseSelectionRectangle();
				int left = Math.Min(startPoint.X,me.X);
				int right = Math.Max(startPoint.X, me.X);
				int up  = Math.Min(startPoint.Y, me.Y);
				int down = Math.Max(startPoint.Y, me.Y);
				selectionRectangle = new System.Drawing.Rectangle(left, up, right - left, down - up);
				System.Drawing.Graphics g = panel2.CreateGraphics();
				System.Drawing.Pen blackPen =  new System.Drawing.Pen(System.Drawing.Color.Blue, 1);
				g.DrawRectangle(blackPen, selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, 
					selectionRectangle.Height);
			}
		}

		/// <summary>
		/// Copies the selected frames and connections to the clipboard as text. left and up become
		/// the smallest absolute frame coordinates, and they stay at Int32.MaxValue when nothing is
		/// selected.
		/// </summary>
		public void bigPanel_copyFrames()
		{
			System.Collections.ArrayList selectedFrames = new System.Collections.ArrayList();
			System.Collections.ArrayList selectedConnections = new System.Collections.ArrayList();
			int left = Int32.MaxValue;
			int up = Int32.MaxValue;
			bool selected = false;
			foreach (BaseFrameIconComponent co in panel2.Controls)
			{
				if (co.isSelected) {
					selected = true;
					selectedFrames.Add(co);
					System.Drawing.Point p = co.Location;
					p = getAbsPosition(p);
					if (p.X < left) left = p.X;
					if (p.Y < up) up  = p.Y;
				}
			}
			// selectionOrigo holds the top-left of the selection only until createCopyString runs,
			// because that method resets it to (0,0) after writing.
			selectionOrigo = new System.Drawing.Point(left,up);
			foreach (Connection cn in theConnections)
			{
				if (cn.isSelected) selectedConnections.Add(cn);
			}
			if (selected)
			{
				string copyString = createCopyString(selectedFrames, selectedConnections);
				if (copyString != null) {
                    // The clipboard format name follows the running mode, and bigPanel_pasteFrames
                    // accepts formats according to the same modes. Passing true keeps the data on
                    // the clipboard after the application exits.
                    if (RuntimeModeController.IsValdaVoMode())
						Clipboard.SetDataObject(new DataObject("ValdaVo.Scenario", copyString), true);
                    else if (RuntimeModeController.IsSimJuniorMode())
                        Clipboard.SetDataObject(new DataObject("SimJunior.Scenario", copyString), true);
                    else if (RuntimeModeController.IsSimMomMode())
                        Clipboard.SetDataObject(new DataObject("SimMom.Scenario", copyString), true);
                    else
						Clipboard.SetDataObject(new DataObject("SimBaby.Scenario", copyString), true);
				}
			}
		}

		/// <summary>
		/// Builds the text form used by copy, paste and undo. It writes each frame's ToString
		/// output, then, only if there are connections, a block starting with "#Connections" and
		/// ending with "#EndConnections", each marker on its own line. The result is also stored in
		/// the copyString field.
		/// </summary>
		private string createCopyString(System.Collections.ArrayList _Frames,
			System.Collections.ArrayList _Connections)
		{
			StringWriter _sw = new StringWriter();
			foreach (BaseFrameIconComponent ic in _Frames)
				_sw.Write(ic.ToString());
			int size = _Connections.Count;
			if (size > 0)
			{
				_sw.Write("#Connections\n");
				for (int i = 0; i < size; i++) 
				{
					Connection c = (Connection)_Connections[i];
					_sw.Write(c.ToString());
				}
				_sw.Write("#EndConnections\n");
			}
			copyString = _sw.ToString();
			selectionOrigo = new System.Drawing.Point(0, 0);
			return copyString;
		}

		/// <summary>
		/// Clipboard formats are chosen by running mode. ValdaVo also accepts SimBaby data, and
		/// SimBaby accepts ValdaVo data, each after a warning; SimMom and SimJunior accept only
		/// their own format. With no acceptable format the method returns before any state is
		/// changed.
		/// </summary>
		public void bigPanel_pasteFrames()
		{
			// Each branch either loads copyString or returns before Params.isPasting is set.
			IDataObject iData = Clipboard.GetDataObject();
            if (RuntimeModeController.IsValdaVoMode())
            {
                if (iData.GetDataPresent("ValdaVo.Scenario"))
                {
                    copyString = (string)iData.GetData("ValdaVo.Scenario");
                }
                else if (iData.GetDataPresent("SimBaby.Scenario"))
                {
                    MessageBox.Show(this, Params.resTranslate("CantPasteDataInfoLostText"),
                        Params.resTranslate("WarningText"), System.Windows.Forms.MessageBoxButtons.OK);
                    copyString = (string)iData.GetData("SimBaby.Scenario");
                }
                else
                    return;
            }
            else if (RuntimeModeController.IsSimMomMode())
            {
                if (iData.GetDataPresent("SimMom.Scenario"))
                {
                    copyString = (string)iData.GetData("SimMom.Scenario");
                }
                else
                    return;
            }
            else if (RuntimeModeController.IsSimJuniorMode())
            {
                if (iData.GetDataPresent("SimJunior.Scenario"))
                {
                    copyString = (string)iData.GetData("SimJunior.Scenario");
                }
                else
                    return;
            }
			else // SimBaby is the running mode
			{
				if (iData.GetDataPresent("SimBaby.Scenario"))
					copyString = (string)iData.GetData("SimBaby.Scenario");
				else if (iData.GetDataPresent("ValdaVo.Scenario"))
				{
					MessageBox.Show(this, Params.resTranslate("CantPasteValdavoDataInfoLostText"),
						Params.resTranslate("InvalidCopyOpText"), System.Windows.Forms.MessageBoxButtons.OK);
					copyString = (string)iData.GetData("ValdaVo.Scenario");
				}
				else return;
			}
			// Params.isPasting stays true for the whole parse, and every exit below resets it,
			// including the two exception paths.
			Params.isPasting = true;
			SupportClass.Tokenizer tk = new SupportClass.Tokenizer(copyString, "\n");
			System.Collections.ArrayList newConnections = new System.Collections.ArrayList();
			System.Collections.ArrayList newFICs = new System.Collections.ArrayList();
			// Only frames on panel2 are cleared here. Frames added during this paste get their own
			// originalFrameName further down.
			foreach (FrameIconComponent icomp in panel2.Controls) 
				icomp.originalFrameName = ""; // nollställes för att kommande kod ska funka
			while (tk.HasMoreTokens())
			{
				string next = tk.NextToken();
				// The frame header line is split on tabs, and its second field is the frame's name
				// in the copied text. The frame gets a fresh name from findHighestFrameName, and
				// the constructor reads its remaining lines from the same tokenizer.
				if (next.StartsWith("#FrameIconComponent"))
				{
					SupportClass.Tokenizer t = new SupportClass.Tokenizer(next, "\t\n\r");
					t.NextToken();
					string ofn = t.NextToken();
					string tn  = findHighestFrameName();
					FrameIconComponent ic;
					try
					{
						ic = new FrameIconComponent(tn, this, panel2, tk);
						// The display title of the parsed frame is removed from the name map. This
						// frame is only a parsing step, and the real frame is created later by
						// pasteFromString.
						removeNameMapping(ic.GetDisplayTitle());
						newFICs.Add(ic);
					}
					catch(Exception e)
					{
						Console.WriteLine("exception caught in pasteframes method: ");
						Console.WriteLine(e.StackTrace);
						Params.isPasting = false;
						return;
					}
					// The copied name is kept so that connections that refer to it can be rebound
					// below.
					ic.originalFrameName = ofn;
				}
				else if(next.Equals("#Connections")) 
				{
					try
					{
						// loadConnections reads connection lines from the shared tokenizer and
						// appends them to newConnections.
						loadConnections(tk, newConnections);
					}
					catch(Exception e)
					{
						Console.WriteLine("exception caught in bigPanel_PasteFrames() method: ");
						Console.WriteLine(e.StackTrace);
						Params.isPasting = false;
						return;
					}
				}
				// After each token, every parsed connection is checked against every new frame. An
				// end whose stored name equals a frame's original name is pointed at that frame
				// and its nativeID. For example, a copied link from frame "A" to frame "B" ends up
				// linking the two newly named frames.
				int size = newConnections.Count;
				if (size > 0)
				{
					for (int i = 0; i < size; i++) 
					{
						Connection c = (Connection) newConnections[i];
						string srcName = c.sourceComponentString;
						string dstName = c.destComponentString;
						int size2 =newFICs.Count;
						for (int j = 0; j < size2; j++) 
						{
							FrameIconComponent newFrame = (FrameIconComponent) newFICs[j];
							if (srcName.Equals(newFrame.originalFrameName))
							{
								c.sourceComponent = newFrame;						
								c.sourceComponentString = newFrame.nativeID;
							}
							if (dstName.Equals(newFrame.originalFrameName))
							{
								c.destComponent = newFrame;
								c.destComponentString = newFrame.nativeID;
							}
						}
					}
				}
			}

			// The copy text is rebuilt from the renamed frames and rebound connections. The undo
			// manager records it, and pasteFromString builds the visible objects from that same
			// text.
			string copystr = createCopyString(newFICs, newConnections);
			undoRedoManager.Pasted(copystr, newFICs, newConnections);
			pasteFromString(copystr);
			Params.isPasting = false;
		}
		/// <summary>
		/// Creates frames and connections from copy text and selects all of them. It then shifts
		/// the new frames by the negated smallest absolute position. Frames at (120,80) and
		/// (200,150) are both translated by (-120,-80) and brought to the front.
		/// </summary>
		public void pasteFromString(string s)
		{
			// 999999 acts as the starting minimum, so any frame position below it replaces it.
			int left = 999999;
			int up = 999999;
			System.Drawing.Point p1;
			System.Collections.ArrayList newFrames = new System.Collections.ArrayList();
			SupportClass.Tokenizer tk = new SupportClass.Tokenizer(s, "\n");
			// The previous selection is cleared first, so only the pasted items end up selected.
			unselectFrameIcons();
			while (tk.HasMoreTokens())
			{
				string next = tk.NextToken();
				if (next.StartsWith("#FrameIconComponent"))
				{
					FrameIconComponent fic  = loadFrameIconComponent(next, tk);
					newFrames.Add(fic);
					p1 = getAbsPosition(fic.Location);
					if (p1.X < left) left = p1.X;
					if (p1.Y < up) up = p1.Y;
					fic.isSelected = true;
				}
				else if (next.StartsWith("#Connections"))
				{
					System.Collections.ArrayList newConnections = loadConnections(tk);
					foreach (Connection tc in newConnections)
						tc.isSelected = true;
				}
			}
			System.Drawing.Point p = new System.Drawing.Point(-left, -up);
			foreach (FrameIconComponent fic in newFrames)
			{
				fic.translate(p);
				fic.BringToFront();
			}
		}
		/// <summary>
		/// Returns a unique name corresponding to the String given as a parameter
		/// </summary>
		/// <param name="localizedNativeID">A localized native id to be converted to a unique localized native id</param>
		/// <returns>A unique native ID or <CODE>null</CODE></returns>
		public string GetFreeDisplayTitle(string localizedNativeID)
		{
			// Returns the given title if it is not yet mapped. Otherwise it appends "(2)", "(3)"
			// and so on. If "Frame" and "Frame(2)" are taken, the result is "Frame(3)". The suffix
			// is always added to the original title, never to an earlier attempt.
			string _s = localizedNativeID;
			int _suffix = 2;
			// We keep modifying the localized name '_s' until we end up with something unique
			while (displayToNativeMap.ContainsKey(_s) == true)
				_s = localizedNativeID + "(" + (_suffix++).ToString() + ")";
			return _s;
		}
		/// <summary>
		/// Rebuilds all the used-item collections from the frames on panel2. Then, for each generic
		/// handler file, it reads the list of events that handler uses.
		/// </summary>
		public void updateUserEvents()
		{
			clearAllUsedItemVectors();
			int size = panel2.Controls.Count;
			for (int i = 0; i < size; i++)
			{
				// Every control on panel2 is cast to FrameIconComponent here.
				FrameIconComponent tfc = (FrameIconComponent)panel2.Controls[i];
				addUserEvents(tfc.getUserEvents());
				addUsedTrend(tfc.getUsedTrend());
				addUsedABCHandler(tfc.getUsedABCHandler());
				addUsedMiscHandler(tfc.getUsedMiscHandler());
				addUsedMedicHandler(tfc.getUsedMedicHandler());
				addUsedGenericHandler(tfc.getUsedGenericHandlers());
				addUsedVocalSounds(tfc.getUsedVocalSounds());
			}

			foreach( string handlerFileName in usedGenericHandlers )
			{
				ZIPWrapper zw = new ZIPWrapper();
				string path = Params.UserBase + Params.GENERIC_HANDLERS_DIR + handlerFileName;
				try
				{
					object simStoreScenario;
					// A handler file is opened either as a sim store scenario or as a plain zip
					// archive, and in both cases its "UsedEvents.txt" entry is read.
					if (Simbox.Client.SimboxManager.IsSimStoreScenario(path))
					{
						zw.OpenSimStoreScenarioForReading(path, out simStoreScenario);
					}
					else
					{
						zw.OpenZipFileForReading( path );
					}
					ICSharpCode.SharpZipLib.Zip.ZipEntry ze = zw.findEntry( "UsedEvents.txt" );
					string entry = zw.readEntry( ze );
					addUsedEventsInHandler( handlerFileName, entry );
				}
				catch( Exception )
				{
				}
				finally
				{
					if(zw!=null)
						zw.Dispose();
				}
			}
		}
		/// <summary>
		/// Clears all the vectors that contain all kinds of used items given in peice of scenario.
		/// </summary>
		public void clearAllUsedItemVectors()
		{
			userEvents.Clear();
			usedHandlerEvents.Clear();
			usedTrends.Clear();
			usedABCHandlers.Clear();
			usedMiscHandlers.Clear();
			usedMedicHandlers.Clear();
			usedVocalSounds.Clear();
			usedGenericHandlers.Clear();
		}
		/// <summary>
		/// Adds the given events to the user events.
		/// </summary>
		/// <param name="events">The events to add; ignored if null.</param>
		public void addUserEvents(System.Collections.ArrayList events)
		{
			if (events!=null) userEvents.AddRange(events);
		}
		/// <summary>
		/// Records the events of a handler under its file name, splitting the text on ';'. For
		/// example, "a;b;c" becomes [a, b, c]. A name already present keeps its first list, and
		/// later calls for it are ignored.
		/// </summary>
		public void addUsedEventsInHandler(string name, string tokens)
		{
			if (usedHandlerEvents.Contains(name))
			{
				return;
			}
			else
			{
				SupportClass.Tokenizer st = new SupportClass.Tokenizer(tokens, ";");
				System.Collections.ArrayList arr = new System.Collections.ArrayList();
				while(st.HasMoreTokens())
				{
					arr.Add(st.NextToken());
				}
				usedHandlerEvents.Add(name, arr);
			}
		}
		/// <summary>
		/// Each addUsed method below ignores a null argument.
		/// </summary>
		public void addUsedTrend(string trend)
		{
			if (trend!=null) usedTrends.Add(trend);
		}
		public void addUsedABCHandler(string name)
		{
			if (name!=null) usedABCHandlers.Add(name);
		}
		public void addUsedMiscHandler(string name)
		{
			if (name!=null) usedMiscHandlers.Add(name);
		}
		public void addUsedGenericHandler(System.Collections.ArrayList handlers)
		{
			if (handlers!=null) usedGenericHandlers.AddRange(handlers);
		}
		public void addUsedMedicHandler(string name)
		{
			if (name!=null) usedMedicHandlers.Add(name);
		}
		public void addUsedVocalSounds(string name)
		{
			if (name!=null) usedVocalSounds.Add(name);
		}
		
		/// <summary>
		/// Sets the hover text of the redo button. The undo tooltip setter below does the same for
		/// the undo button.
		/// </summary>
		internal void setRedoTooltip(string _redoToolTip)
		{
			toolTip.SetToolTip(redoTool, _redoToolTip);
		}
		internal void setUndoTooltip(string _undoToolTip)
		{
			toolTip.SetToolTip(undoTool, _undoToolTip);
		}
		/// <summary>
		/// This method synchronizes the lists of grades available in the grades dialog, with those in use in the current scenario.
		/// New grades that exists in the frames, but not in the grades dialog, are added to the scale.
		/// </summary>
		public void updateGrades()
		{
			// Grades missing from the scale are collected first and appended after the scan.
			// Existing scale entries and their order are left unchanged, and each new grade gets
			// an empty second value.
			StringCollection _frameGrades, _missingGrades = new StringCollection();
			_frameGrades = GetUsedGrades();
			string _grade;
			bool _exists;
			foreach (string s in _frameGrades)
			{
				_grade = s;
				_exists = false;
				foreach (StringPair sp in DebriefCommentAction.gradeScale)
				{
					if (sp.First.Equals(_grade))
					{
						_exists = true;
						break;
					}
				}
				if (!_exists) _missingGrades.Add(_grade);
			}
			foreach (string s in _missingGrades)
			{
				_grade = s;
				DebriefCommentAction.gradeScale.Add(new StringPair(_grade, String.Empty));
			}
		}
		/// <summary>
		/// Stops at the first frame that uses the grade and returns true. It returns false for a
		/// diagram with no frames.
		/// </summary>
		public bool IsGradeInUseInDiagram(string grade)
		{
			foreach (BaseFrameIconComponent frame in panel2.Controls)
			{
				if (frame.IsGradeInUseInFrame(grade))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Merges the grades of all frames with duplicates removed, keeping the order in which each
		/// grade first appears.
		/// </summary>
		public StringCollection GetUsedGrades()
		{
			StringCollection _usedGrades = new StringCollection();
			StringCollection _grades;
			foreach (BaseFrameIconComponent frame in panel2.Controls)
			{
				_grades = frame.GetUsedGrades();
				foreach (string s in _grades)
				{
					if (!_usedGrades.Contains(s))
						_usedGrades.Add(s);
				}
			}
			return _usedGrades;
		}
		#region Frame name mappings

		/// <summary>
		/// Maps a frame name to a native ID
		/// </summary>
		/// <param name="_oldName">The old name of the Frame, which will be cleared from mapping if not equal to '_newName'</param>
		/// <param name="_newName">A new display title, which must not exist from before</param>
		/// <param name="_nativeID">The native ID of the frame</param>
		/// <returns>TRUE if the mapping was successful, i.e. if '_newName' is unique</returns>
		public bool mapFrameName(string _oldName, string _newName, string _nativeID)
		{
			// The new name is added before the old one is removed. When the new name is already
			// taken, the map is left unchanged. Renaming "A" to "B" for a frame adds "B" and then
			// drops "A". An empty or null old name removes nothing.
			if (displayToNativeMap.ContainsKey(_newName)) return false;
			displayToNativeMap.Add(_newName, _nativeID);
			if (_oldName != "" && _oldName != null && _newName != null && _newName != ""
				&& !_oldName.Equals(_newName))
				displayToNativeMap.Remove(_oldName);
			return true;
		}
		/// <summary>
		/// Removes a name entry from the frame name mappings
		/// </summary>
		/// <param name="_key">The key ('name') to remove</param>
		internal void removeNameMapping(string _key)
		{
			displayToNativeMap.Remove(_key);
		}
		/// <summary>
		/// Determines if a name already exists in the frame name mappings
		/// </summary>
		/// <param name="_key">The key ('name') to check for</param>
		/// <returns>TRUE if the mapping exists</returns>
		internal bool existsNameMapping(string _key)
		{
			return displayToNativeMap.ContainsKey(_key);
		}
		#endregion
		#region local eventhandlers

		private void OnMenuConfigureRemote(object sender, EventArgs e)
		{
			// Shows the remote-control setup dialog modally.
			ValdaVo.Remote_Control.RemoteControlSetup rem = new ValdaVo.Remote_Control.RemoteControlSetup();
			rem.ShowDialog();
		}

        #region ************************ Menu NEW ***************************

        private void OnMenuNewScenario(object sender, EventArgs e)
		{
			// With unsaved changes, the request is handed to showExitSave with "newScenario" as
			// the pending action, and nothing else happens here.
			if (file_changed)
			{
				showExitSave("newScenario");
				return;
			}
			// The current diagram is replaced by an empty one, and SavedAsPerformed is cleared for
			// the new scenario.
			deleteCurrentDiagram();
			newDiagram();
            SavedAsPerformed = false;
		}
		
		/// <summary>
		/// Starts a second editor process with the same language setting and running mode. The
		/// arguments are built as "ForceEnglish=true|false runningmode=&lt;mode&gt;".
		/// </summary>
		private void OnMenuNewWindow(object sender, EventArgs e)
		{
			bool forceEnglish = false;
			if (CommandLineArgs.getValueOfArg( "ForceEnglish" ) != null)
				if (CommandLineArgs.getValueOfArg( "ForceEnglish" ).Equals( "true" ))
					forceEnglish = true;
			string args = "ForceEnglish=" + (forceEnglish ? "true" : "false");
			if (RuntimeModeController.IsValdaVoMode())
			    args += " runningmode=ValdaVo";
			else if (RuntimeModeController.IsSimBabyMode())
			    args += " runningmode=SimBaby";
			else if (RuntimeModeController.IsSimNewBMode())
			    args += " runningmode=SimNewB";
			else if (RuntimeModeController.IsSimMomMode())
			{ 
			    // Only run the SimMom if the library is available
			    if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "FetalSimPreviewDll.dll"))
			        args += " runningmode=SimMom"; 
			    else
			    {
			        System.Windows.Forms.MessageBox.Show("FetalSimPreview.dll not found!\nSetting running mode to AlsIA.", "Required file not found");
			        args += " runningmode=AlsIA";
			    }
			}
			else if (RuntimeModeController.IsSimJuniorMode())
				args += " runningmode=SimJunior";
			else
				args += " runningmode=AlsIA";
			try
			{
			    // A failure to start the process is logged at priority 1 and not shown to the
			    // user.
			    System.Diagnostics.Process p = new System.Diagnostics.Process();
			    p.StartInfo.FileName = Params.CodeBase + "ScenarioEditor.exe";
			    p.StartInfo.Arguments = args;
			    p.Start();
			}
			catch (Exception exc)
			{
			    exc.ToString();  // To remove warning - this exception variable may be used later
			    Params.dbPriOut("Unable to start new Scenario Editor process.", 1);
			}
		}

		/// <summary>
		/// Marks every frame and connection as selected and repaints panel2 with its children.
		/// Every control on panel2 is cast to FrameIconComponent.
		/// </summary>
		private void OnMenuSelectAll(object sender, EventArgs e)
		{
			foreach (FrameIconComponent frame in panel2.Controls)
				frame.isSelected = true;
			foreach (Connection c in theConnections)
				c.isSelected = true;
			panel2.Invalidate(true);
		}


		private void OnMenuAbout(object sender, EventArgs e)
		{
			AboutScenEdit f = new AboutScenEdit();
			f.ShowDialog();
		}

		private void OnMenuExit(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void OnMenuCopy(object sender, EventArgs e)
		{
			this.bigPanel_copyFrames();
		}
		private void OnMenuPaste(object sender, EventArgs e)
		{
			this.bigPanel_pasteFrames();
		}

		
        #endregion
        #region ************************ Menu LOAD ***************************

        private void OnMenuLoad(object sender, EventArgs e)
		{
			// As with New, unsaved changes send the request to showExitSave with "loading" as the
			// action.
			if (file_changed)
			{
				showExitSave("loading");
				return;
			}
			OnLoad();
		}
		/// <summary>
		/// Shows the open dialog, with the file filter chosen by the current running mode, and
		/// loads the chosen file. It returns false when the dialog is cancelled, the path is not
		/// ASCII, or the extension is unknown. Otherwise it returns true, even when OpenFile fails.
		/// </summary>
		private bool OnLoad()
		{
			Params.dbPriOut("Opening Load Dialog...", 2);
			ScenarioOpenDialog sod = new ScenarioOpenDialog( Handle );
			// The dialog reads the scenario comment using Params.ENCODING, and the comment becomes
			// scenarioComment after a successful load.
			sod.Encoding = Encoding.GetEncoding( Params.ENCODING );
            if (RuntimeModeController.IsValdaVoMode())
                sod.Filter = Params.resTranslate("ValdaVo Scenario Files")
                    + " (*" + Params.SCENARIO_FILE_EXTENSION_VALDAVO
                    + ")|*" + Params.SCENARIO_FILE_EXTENSION_VALDAVO;
            else if (RuntimeModeController.IsSimNewBMode())
                sod.Filter = Params.resTranslate("SimNewB Scenario Files")
                   + " (*" + Params.SCENARIO_FILE_EXTENSION_SimNewB
                   + ")|*" + Params.SCENARIO_FILE_EXTENSION_SimNewB;
            else if (RuntimeModeController.IsAlsIAMode())
                sod.Filter = Params.resTranslate("ALS IA Scenario Files")
                   + " (*" + Params.SCENARIO_FILE_EXTENSION_AlsIA
                   + ")|*" + Params.SCENARIO_FILE_EXTENSION_AlsIA;
            else if (RuntimeModeController.IsSimMomMode())
                sod.Filter = Params.resTranslate("SimMom IA Scenario Files")
                    + " (*" + Params.SCENARIO_FILE_EXTENSION_SIMMOM
                    + ")|*" + Params.SCENARIO_FILE_EXTENSION_SIMMOM;
            else if (RuntimeModeController.IsSimJuniorMode())
                sod.Filter = Params.resTranslate("SimJunior IA Scenario Files")
                    + " (*" + Params.SCENARIO_FILE_EXTENSION_SIMJUNIOR
                    + ")|*" + Params.SCENARIO_FILE_EXTENSION_SIMJUNIOR;
            else
                sod.Filter = Params.resTranslate("Scenario Files")
                    + " (*" + Params.SCENARIO_FILE_EXTENSION_SIMBABY
                    + ")|*" + Params.SCENARIO_FILE_EXTENSION_SIMBABY;
            sod.DefaultExtension = Params.SCENARIO_FILE_EXTENSION;
			sod.InitialDirectory = Path.Combine(Params.UserBase, Params.SCENARIO_DIR);
			sod.CommentText = Params.resTranslate("Comment:");
			

			if (sod.ShowDialog() == DialogResult.OK)
			{
				if (!Params.isAscii(sod.FileName))
				{
					MessageBox.Show(Params.resTranslate("ErrorNonAscii"));
					return false;
				}
				string filename = "";
				string path = "";
				Params.dbPriOut("Loading file from " + sod.FileName, 2);
				filename = Path.GetFileName(sod.FileName);
                path = Path.GetDirectoryName(sod.FileName);
                // The running mode is switched from the file name's extension before OpenFile
                // runs, so the diagram is built under the mode that matches the file. Any other
                // extension aborts with only a log entry.
                if (filename.EndsWith(Params.SCENARIO_EXTENSION_SIMBABY))
                    SetSimBabyMode();
                else if (filename.EndsWith(Params.SCENARIO_EXTENSION_VALDAVO))
                    SetValdaVoMode();
                else if (filename.EndsWith(Params.SCENARIO_EXTENSION_SimNewB))
                    SetSimNewBMode();
                else if (filename.EndsWith(Params.SCENARIO_EXTENSION_AlsIA))
                    SetAlsIAMode();
                else if (filename.EndsWith(Params.SCENARIO_EXTENSION_SIMMOM))
                    SetSimMomMode();
                else if (filename.EndsWith(Params.SCENARIO_EXTENSION_SIMJUNIOR))
                    SetSimJuniorMode();
                else
                {
                    Params.dbPriOut("Trying to load a file of wrong type. Operation aborted.", 1);
                    return false;
                }
                if (OpenFile(filename, path))
				{
					// The comment and the refresh of frame 0's info view apply only when OpenFile
					// succeeded.
					scenarioComment = sod.Comment;
					FrameIconComponent fic = getFrame0();
					if (fic != null)
						fic.UpdateInfoView();
				}
				// These steps run whether or not OpenFile succeeded. SavedAsPerformed ends up true
				// only when the file on disk is not read-only.
				latestOpenFileDialog = DateTime.Now;
				this.filename = Path.Combine(path, filename);
				if ((File.GetAttributes(Path.Combine(path, filename)) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					SavedAsPerformed = false;
				else
					SavedAsPerformed = true;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Shows the file name as the scenario title before the diagram is built. On failure it
		/// chooses the message from ConversionOK.
		/// </summary>
		private bool OpenFile(string _filename, string _path)
		{
			string oldTitle = labelScenarioName.Text;
			labelScenarioName.Text = _filename;
			if (createDiagramFromFile(_filename, _path))
			{
				// On success, the undo stack is cleared so undo cannot reach into the diagram that
				// was shown before.
				System.GC.Collect();//Force garbage collection
				filename = Path.Combine(_path, _filename);
				undoRedoManager.clearStack();
				return true;
			}
			else
			{
				// A failed conversion leaves an empty new diagram. Any other failure keeps
				// whatever createDiagramFromFile left and restores the old title.
				if (!this.ConversionOK)
				{
					deleteCurrentDiagram();
					newDiagram();
					String s1 = Params.resTranslate("conversionError1Text");
					String s2 = Params.resTranslate("conversionError2Text");
					MessageBox.Show(Params.resTranslate("conversionError1Text")
						+ _filename + Params.resTranslate("conversionError2Text"),
						Params.resTranslate("conversionErrorCaption"), System.Windows.Forms.MessageBoxButtons.OK);
				}
				else
				{
					labelScenarioName.Text = oldTitle;
					MessageBox.Show(string.Format(Params.resTranslate("ErrWhenLoadingDiagramText"), _filename),
						Params.resTranslate("DiagramLoadErrText"));
				}
				// In conversion-only runs, a failure sets the process exit code to -1.
				if( this.OnlyDoConversion )
				{
					Environment.ExitCode = -1;
				}
				return false;
			}
		}
			#endregion
	}
	#endregion
	//end ScenarioEditor


	
}
