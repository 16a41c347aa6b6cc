/*
 * Keeps undo and redo histories for the scenario editor as two ArrayLists used as stacks. Each
 * entry is an UndoItem whose UndoString is a newline-separated record: a verb (Add, Remove, Change
 * or Paste), an object type, then positional arguments. Editing code records operations through
 * the Added*, Changed*, Pasted and composite-building methods, which push onto the undo stack and
 * then call doCommon to drop the redo history and enforce capacity. undo and redo move the top
 * item between the stacks and refresh the main window's buttons. They then parse the string and
 * dispatch to a per-verb handler that edits frames, actions, events, comments and connections
 * through the ScenEdit reference.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Resources;
using System.Drawing;

namespace ValdaVo
{
	/// <summary>
	/// Grouped removals and moves are built in the Composite field between startComposite and
	/// finishComposite. While a group is being collected, the add*ToComposite methods append child
	/// items there instead of touching the undo stack. finishComposite then pushes the whole group
	/// as one entry, so a single undo reverses all of it.
	/// </summary>
	public class UndoRedoManager
	{
		// For appropriate strings
		private System.Resources.ResourceManager	myResManager;

		/// <summary>
		/// Set to the item most recently moved by undo or redo. undo's error handler writes its
		/// Description to the log so a failed reversal can be traced to its entry; a null value is
		/// logged as the word null.
		/// </summary>
		private UndoItem pendingDebugItem = null;

		// the max size of this stack
		private int capacity = 50;

		public char DelimToUse = '\n';

		/// <summary>
		/// Argument counts, after the verb and object type, that each handler checks before reading
		/// by index. ADDFRAMECOUNT is 3 because AddedFrame writes name, x and y. CHANGEEVENTCOUNT
		/// is 10 because ChangedEvent writes four identifying fields plus three old and three new
		/// values. A field added to any recording method has to be matched here and in both the
		/// undo and redo readers.
		/// </summary>
		int ADDACTIONCOUNT = 6;
		int ADDFRAMECOUNT = 3;
		int ADDCOMMENTCOUNT = 4;
		int ADDCONNECTIONCOUNT = 4;
		int ADDEVENTCOUNT = 6;
		int ADDOUTPUTCOUNT = 2;
		int CHANGEACTIONCOUNT = 8;
		int CHANGEEVENTCOUNT = 10;
		int CHANGECOMMENTCOUNT = 6;
		int CHANGEFRAMELOCATIONCOUNT = 3;
		int REMOVEACTIONCOUNT = 6;
		int REMOVEEVENTCOUNT = 6;
		int REMOVECONNECTIONCOUNT = 4;
		int REMOVEFRAMECOUNT = 5;
		/// <summary>
		/// Checked as a minimum rather than an exact count. RemovedOutput writes frame name and
		/// field index, and adds the comment and its text only when the output had a comment, so
		/// both 2 and 4 arguments are valid.
		/// </summary>
		int REMOVEOUTPUTCOUNT = 2;
		int REMOVECOMMENTCOUNT = 4;
		public bool Enabled	//disable this manager
		{
			get {return enabled;}
			set {this.enabled = value;}
		}

		/// <summary>
		/// Number of child items gathered so far into the group being built. It is zero right after
		/// finishComposite or resetComposite, and after a startComposite that was not already
		/// collecting, because each of these replaces Composite with a fresh item.
		/// </summary>
		public int CompositeCount
		{
			get {return Composite.Composites.Count;}
		}

		/// <summary>
		/// The group being collected. Its UndoString is the Remove Composite header, so whatever
		/// children it holds, undo reaches undoRemove's composite branch and redo reaches
		/// redoRemove's. That is also how grouped frame moves added through
		/// addChangeFrameLocationToComposite get replayed.
		/// </summary>
		UndoItem Composite = new UndoItem("Remove\nComposite\n","\""+Params.resTranslate("Remove Selection")+"\"");
		private bool isDoingComposite = false;

		// the core
		private ScenEdit MainApp;
		private System.Collections.ArrayList undoList;
		private System.Collections.ArrayList redoList;

		private bool enabled = false;
	
		/// <summary>
		/// Starts with both stacks empty and the default capacity; the resource manager is bound to
		/// the calling assembly.
		/// </summary>
		public UndoRedoManager( ScenEdit _appRef )
		{
            myResManager = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", System.Reflection.Assembly.GetCallingAssembly());
			MainApp = _appRef;
			undoList = new System.Collections.ArrayList();
			redoList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Same as the other constructor but with a caller-chosen capacity. With a capacity of 0,
		/// each push is immediately followed by removing index 0, so the stack that was pushed
		/// stays empty.
		/// </summary>
		public UndoRedoManager( ScenEdit _appRef, int _capacity)
		{
            myResManager = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", System.Reflection.Assembly.GetCallingAssembly());
			MainApp = _appRef;
			capacity = _capacity;
			undoList = new System.Collections.ArrayList();
			redoList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Discards all history on both stacks and refreshes the buttons so the main window shows
		/// nothing to undo or redo. A composite that is being collected is left as it is.
		/// </summary>
		public void clearStack()
		{
			undoList.Clear();
			redoList.Clear();
			updateButtons();

		}

		/// <summary>
		/// Copies the stacks' state to the main window: the enable flags come from canUndo and
		/// canRedo, and each tooltip is the translated verb text followed by the top item's
		/// description. Descriptions are stored wrapped in quotes, so the quotes are stripped, the
		/// bare text is translated, and fresh quotes are added around the result.
		/// </summary>
		private void updateButtons()
		{
			if( canUndo() )
			{
				MainApp.UndoItems = true;
				MainApp.setUndoTooltip( Params.resTranslate( "undoToolText" ) + " \"" + Params.resTranslate(getNextUndoDescription().Replace("\"", "")) + "\"" );
			}
			else
			{
				MainApp.UndoItems = false;
				MainApp.setUndoTooltip( "" );
			}

			if( canRedo() )
			{
				MainApp.RedoItems = true;
				MainApp.setRedoTooltip( Params.resTranslate( "redoToolText" ) + " \"" + Params.resTranslate(getNextRedoDescription().Replace("\"", "")) + "\"" );
			}
			else
			{
				MainApp.RedoItems = false;
				MainApp.setRedoTooltip( "" );
			}
		}

		/// <summary>
		/// These return the top entry's description, or an empty string when that stack is empty;
		/// updateButtons calls them only after checking that the stack has entries.
		/// </summary>
		public String getNextUndoDescription()
		{
			if(undoList.Count == 0)
				return "";
			return ((UndoItem)undoList[undoList.Count-1]).Description;
		}
		public String getNextRedoDescription()
		{
			if(redoList.Count == 0)
				return "";
			return ((UndoItem)redoList[redoList.Count-1]).Description;
		}

		//returns true if there is anything on the undo stack
		public bool canUndo()
		{

			if(undoList.Count > 0)
				return true;
			return false;

		}

		//returns true if there is anything on the redo stack
		public bool canRedo()
		{
			if(redoList.Count > 0)
				return true;
			return false;

		}

		/// <summary>
		/// Begins collecting a group. If a group is already being collected the call does nothing,
		/// so the children gathered so far are kept; otherwise Composite is replaced with an empty
		/// Remove Composite item.
		/// </summary>
		public void startComposite()
		{
			if(!this.isDoingComposite)
			{
				this.isDoingComposite = true;
				this.Composite = new UndoItem("Remove\nComposite\n","\""+Params.resTranslate("Remove Selection")+"\"");
			}

		}
		/// <summary>
		/// Closes the group and pushes it as one undo entry, even when it has no children. With
		/// exactly one child, the group takes that child's description, so the tooltip names the
		/// single operation instead of the selection. Composite is then reset, and doCommon clears
		/// redo and enforces capacity. Without a preceding startComposite the call does nothing.
		/// </summary>
		public void finishComposite()
		{
			if(this.isDoingComposite)
			{
				this.isDoingComposite = false;
				undoList.Add(this.Composite);
				if(this.Composite.Composites.Count == 1)
					this.Composite.Description = ((UndoItem)this.Composite.Composites[0]).Description;
				this.Composite = new UndoItem("Remove\nComposite\n","\""+Params.resTranslate("Remove Selection")+"\"");
				doCommon();
			}

		}
		/// <summary>
		/// Abandons the group being collected without recording it: the flag is cleared and the
		/// children are dropped along with the old Composite object.
		/// </summary>
		public void resetComposite()
		{
			this.isDoingComposite = false;
			this.Composite = new UndoItem("Remove\nComposite\n","\""+Params.resTranslate("Remove Selection")+"\"");
		}

		/// <summary>
		/// Pops the newest undo entry, pushes it onto the redo stack and refreshes the buttons, and
		/// only then performs the reversal, so the item has already moved even if its handler
		/// throws. Remove, Paste and Change items are handed over whole because they can carry
		/// children; other verbs are split into a list of argument strings. Only the Add path runs
		/// inside the try, so exceptions from the other three handlers propagate out of this
		/// method.
		/// </summary>
		public void undo()
		{
			if(undoList.Count == 0)
				return;


			//-----------------------------

			String DELIM = "\n";
			String firstWord = null;
			String secondWord = null;
			System.Collections.ArrayList argList = new System.Collections.ArrayList();

			UndoItem undoitem = (UndoItem)undoList[undoList.Count-1];
			undoList.RemoveAt(undoList.Count-1);
			redoList.Add(undoitem);
			// The redo stack is trimmed here because doCommon is not called on this path; with
			// capacity 50, a 51st redo entry drops the oldest one.
			if(redoList.Count > capacity)
				redoList.RemoveAt(0);

			pendingDebugItem = undoitem;

			updateButtons();

			//-----------------------------

			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(undoitem.UndoString, DELIM);

			//-----------------------------

			if(st.HasMoreTokens()) firstWord = (String)st.NextToken();
			// The first token is the verb and the second the object type. The Remove, Paste and
			// Change handlers reparse the full string themselves, so for them these two tokens
			// only decide the dispatch.
			if(st.HasMoreTokens()) secondWord = (String)st.NextToken();

			//-----------------------------

			if (firstWord.Equals("Remove")) undoRemove(undoitem);
			else if (firstWord.Equals("Paste")) undoPaste(undoitem);
			else if (firstWord.Equals("Change")) undoChange(undoitem);
			else
			{
				//get the rest of the arguments
				while(st.HasMoreTokens())
				{
					// The remaining tokens are the positional arguments; an Add Frame record, for
					// example, yields three: frame name, x and y.
					argList.Add(st.NextToken());
				}
				//if any of the strings are null, the undo item is no good, return. shouldn't happen though
				if(firstWord == null || secondWord == null)
					throw new UndoRedoException("");
				//find out which operation was stored, and undo it properly
				try
				{
					// Add is the only other verb acted on; an item with any other first word is
					// moved to the redo stack without anything being reversed.
					if (firstWord.Equals("Add")) undoAdd(secondWord, argList);
				}
				catch(UndoRedoException uex)
				{
					//add a message to the error file
					Params.log(System.DateTime.Now.ToString()+" (UndoRedoManager.cs) undo(): " + uex.Message );
					// The failing item's description is logged alongside the timestamped message.
					// The exception is then swallowed, so the editor carries on with the item
					// already on the redo stack.
					Params.log("    Item description is: " + ((pendingDebugItem==null)?"null":pendingDebugItem.Description) );
					Params.dbPriOut("undo redo exception was caught! " + uex.Message, (int)Params.DebugAreaFlags.UNDOSTACK);
				}
			}
			//----------------------------

		}
		/// <summary>
		/// Reverses a paste by deleting what it created. A Paste Composite item carries one child
		/// per pasted frame and per pasted connection, built by Pasted, and each child is handled
		/// recursively. A Frame child removes the control from the panel and drops its display-name
		/// mapping.
		/// </summary>
		private void undoPaste(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);

			st.NextToken();//go over first word
			String objectType = st.NextToken();
			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			//make sure that only what we want is returned
			while(st.HasMoreTokens())
			{
				argList.Add(st.NextToken());
			}
			if(objectType.Equals("Composite"))
			{
				foreach(UndoItem ui in _undoitem.Composites)
				{
					undoPaste(ui);
				}
			}
			else if(objectType.Equals("Frame"))
			{
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);

				if(fic == null)
					throw new UndoRedoException("");
				MainApp.panel2.Controls.Remove(fic);
				MainApp.removeNameMapping(fic.GetDisplayTitle());
			}
			else if(objectType.Equals("Connection"))
			{
				// A connection matches when its source and destination native IDs and the string
				// form of StartArea equal the stored tokens, which Pasted wrote with the same
				// conversion. Returning right after the removal means the loop never continues
				// over the modified collection. If no connection matches, nothing happens.
				foreach(Connection conn in MainApp.theConnections)
				{
					string sourceComp = conn.sourceComponent.nativeID;
					string destComp = conn.destComponent.nativeID;
					if( sourceComp.Equals((String)argList[0]) &&
						destComp.Equals((String)argList[1]) &&
						conn.StartArea.ToString().Equals((String)argList[2]) )
					{
						MainApp.theConnections.Remove(conn);
						MainApp.updateAllCanvasConnectionFlags();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Restores the old values written by a Changed* method. Each Change record lists
		/// identifying fields, then old values, then new values; this method reads the old half,
		/// and redoChange reads the new half of the same item.
		/// </summary>
		private void undoChange(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);

			st.NextToken();//go over first word
			String objectType = st.NextToken();
			ArrayList argList = new ArrayList();
			//make sure that only what we want is returned
			while(st.HasMoreTokens())
			{
				argList.Add(st.NextToken());
			}
			
			// Layout from ChangedAction: 0 object type, 1 frame name, 2-4 old attributes, code and
			// identification, 5-7 the new ones. Only the first action in the frame whose Name
			// equals the object type is updated; if none matches, UndoRedoException is thrown.
			if(objectType.Equals("Action"))
			{
				if(argList.Count != CHANGEACTIONCOUNT)
					throw new UndoRedoException("");

				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[1]);

				if(fic == null)
					throw new UndoRedoException("");
				
				foreach(ActionListObject aob in fic.actionList)
				{
					if(aob.Name.Equals((String)argList[0]))
					{
						aob.Attributes = (String)argList[2];
						aob.AssociatedCode = (String)argList[3];
						aob.Identification = (String)argList[4];
						fic.CallCalculateBoxSizeAndRedrawActions();
						return;
					}
				}
				throw new UndoRedoException("");//undoItem isn't valid
			}
			else if(objectType.Equals("Event"))
			{

				// Layout from ChangedEvent: 0 the object type that redo applies, 1 the old object
				// type, 2 frame name, 3 output field, 4-6 old attributes, code and ID, 7-9 the new
				// ones. A single space is the placeholder ChangedEvent writes for a missing value,
				// so it is turned back into null here. The old ID goes into OutputText.
				if(argList.Count != CHANGEEVENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo 'change event' method: "+argList.Count);
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[2]); 
				MyCanvas mc = fic.getCanvasFromPartNum(Int32.Parse((String)argList[3]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				if(((String)argList[1]) == " ")
					mc.OutputType = null;
				else
					mc.OutputType = (String)argList[1];
				if(((String)argList[4]) == " ")
					mc.OutputAttr = null;
				else
					mc.OutputAttr = (String)argList[4];
				if(((String)argList[5]) == " ")
					mc.OutputCode = null;
				else
					mc.OutputCode = (String)argList[5];
				if(((String)argList[6]) == " ")
					mc.OutputText = null;
				else
					mc.OutputText = (String)argList[6];
				fic.RestoreText(mc);
			}
			else if(objectType.Equals("Comment"))
			{
				// Layout from ChangedComment: 0 frame name, 1 output field, 2-3 the old comment
				// and its output text, 4-5 the new ones.
				if(argList.Count != CHANGECOMMENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo method");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Int32.Parse((String)argList[1]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				mc.Comment = (String)argList[2];
				mc.CommentOutputText = (String)argList[3];
				fic.RestoreText(mc);
			}
			else if(objectType.Equals("FrameDisplayName"))
			{
				// Arguments are frame name, old title and new title; undo applies the old title.
				// No count check is made for this type.
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				fic.SetDisplayTitle((String)argList[1]);
			}
			else if(objectType.Equals("FrameSize"))
			{
				// Arguments are frame name, old width and height, then new width and height. A
				// record of 120, 80, 200, 150 resizes the frame back to 120 by 80.
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				Size s = new Size(Convert.ToInt32((String)argList[1]),Convert.ToInt32((String)argList[2]));
				fic.setSize(s);
			}
			else if( objectType.Equals( "FrameLocation" ) )
			{
				// The record holds the offset the frame was moved by, not its position, so undo
				// translates by the negated offset. A stored offset of 10 and -5 moves the frame
				// by -10 and 5, and redoChange applies 10 and -5 again.
				if(argList.Count != CHANGEFRAMELOCATIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				System.Drawing.Point Loc = new Point(-1 * Convert.ToInt32((string)argList[1]), -1 * Convert.ToInt32((string)argList[2]));
				fic.translate(Loc);
			}
			else if( objectType.Equals( "FrameLocationComposite" ) )
			{
				// Each child is an ordinary FrameLocation record for one frame of a group move, so
				// each is reversed through the branch above.
				foreach (UndoItem ui in _undoitem.Composites)
					undoChange(ui);
			}

		}

		private void undoAdd(string _item, System.Collections.ArrayList _args)
		{
			// _item is the object type token, and _args holds the arguments after it in the order
			// the matching Added* method wrote them. Each branch checks the count and throws
			// UndoRedoException on a mismatch or a missing frame, which undo catches and logs. For
			// a frame, removing the control and its name mapping is the whole reversal; the stored
			// x and y are used only by redoAdd.
			if( _item.Equals("FrameIconComponent") )//remove Frame
			{
				if(_args.Count != ADDFRAMECOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);

				if(fic == null)
					throw new UndoRedoException("");
				MainApp.panel2.Controls.Remove(fic);
				//remove this NamesToFrames mapping
				MainApp.removeNameMapping(fic.GetDisplayTitle());
			}
			else if( _item.Equals("Action"))//remove ActionListItem
			{
				if(_args.Count != ADDACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				if(fic == null)
					throw new UndoRedoException("");
				// Removes the first action whose Name equals the recorded object type. MediaAction
				// and XRayAction also refresh the external file lists once the action is gone.
				// Returning right after Remove keeps the loop from continuing over the changed
				// list.
				foreach (ActionListObject al in fic.actionList)
				{
					if(al.Name.Equals(_args[1]))
					{
						fic.actionList.Remove(al);
						fic.CallCalculateBoxSizeAndRedrawActions();
						if(al.Name.Equals("MediaAction") || al.Name.Equals("XRayAction"))
							ExternalFileManager.get().updateFileLists();
						return;
					}
				}
				throw new UndoRedoException("");//couldn't find the desired action list item to remove
			}
			else if( _item.Equals("Connection"))//remove Connection
			{
				// Layout from AddedConnection: source native ID, destination native ID, start
				// area, and the word Label or Line; only the first three are used to find the
				// connection.
				if(_args.Count != ADDCONNECTIONCOUNT)
					throw new UndoRedoException("");
				foreach(Connection conn in MainApp.theConnections)
				{
					string sourceComp = conn.sourceComponent.nativeID;
					string destComp = conn.destComponent.nativeID;
					if( sourceComp.Equals((String)_args[0]) 
						&& destComp.Equals((String)_args[1]) 
						&& conn.StartArea.ToString().Equals((String)_args[2]) )
					{
						MainApp.theConnections.Remove(conn);
						MainApp.updateAllCanvasConnectionFlags();
						return;
					}
				}
				throw new UndoRedoException("");//couldn't find the desired connection to remove
			}
			else if( _item.Equals("Comment"))//remove comment
			{
				// Clearing both comment fields on the recorded output field and repainting it
				// undoes the addition; the stored comment text is needed only by redoAdd.
				if(_args.Count != ADDCOMMENTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)_args[1]));
				if((fic == null)|| (mc == null))
					throw new UndoRedoException("");
				mc.Comment = null;
				mc.CommentOutputText = null;
				mc.Invalidate();
			}
			else if(_item.Equals("Event"))//remove event
			{
				// AddedEvent writes the object type first, so the frame name is argument 1 and the
				// output field is argument 2. The event's canvas stays in place: an event is
				// removed by clearing its type, attribute, code and text and then restoring its
				// text.
				if(_args.Count != ADDEVENTCOUNT)
					throw new UndoRedoException("");
                FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[1]);
                MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)_args[2]));
                if (fic == null || mc == null)
                    throw new UndoRedoException("");
                mc.OutputCode = null;
                mc.OutputText = null;
                mc.OutputAttr = null;
                mc.OutputType = null;
					fic.RestoreText(mc);
			}
			else if(_item.Equals("Output"))//remove output
			{
				// Takes the canvas at the recorded field index out of the frame's controls and
				// output list. It then decrements the frame's output counter and recalculates its
				// size.
				if(_args.Count != ADDOUTPUTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)_args[1]));
				fic.Controls.Remove(mc);
				fic.outputEvents.Remove(mc);
				fic.decOutputCounter();
				fic.CallCalculateBoxSizeAndRedrawActions();
			}
		}

		/// <summary>
		/// Recreates what a Remove record deleted. Arguments are read with NextLine, whereas the
		/// other parsers use NextToken. Child items are replayed through this same method, so
		/// nested records restore their own parts.
		/// </summary>
		private void undoRemove(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);

			st.NextToken();//go over first word
			String firstWord = st.NextToken();
			ArrayList argList = new ArrayList();
			//make sure that only what we want is returned
			while(st.HasMoreTokens())
			{
				argList.Add(st.NextLine());
			}
			
			

			// ---------------------------------------------
            if (firstWord.Equals("Composite"))
            {
                // Children are replayed in a fixed order: frames, then outputs, then connections,
                // then everything else, and last any frame moves. Connections are rebuilt by
                // looking up their frames by name, so frames and output fields have to exist again
                // before that pass runs. Change FrameLocation children also reach the fourth pass,
                // but they match no branch here, so only the final undoChange pass applies them.
                foreach (UndoItem ui in _undoitem.Composites)
                    if (ui.UndoString.StartsWith("Remove\nFrame"))
                        undoRemove(ui);
                foreach (UndoItem ui in _undoitem.Composites)
                    if (ui.UndoString.StartsWith("Remove\nOutput"))
                        undoRemove(ui);
                foreach (UndoItem ui in _undoitem.Composites)
                    if (ui.UndoString.StartsWith("Remove\nConnection"))
                        undoRemove(ui);
                foreach (UndoItem ui in _undoitem.Composites)
                    if (!ui.UndoString.StartsWith("Remove\nFrame") && !ui.UndoString.StartsWith("Remove\nOutput") && !ui.UndoString.StartsWith("Remove\nConnection"))
                        undoRemove(ui);
                foreach (UndoItem ui in _undoitem.Composites)
                    if (ui.UndoString.StartsWith("Change\nFrameLocation"))
                        undoChange(ui);

                // The panel is repainted and the connections are redrawn once, after every child
                // has been restored.
                MainApp.panel2.Invalidate();
                MainApp.panel2.Update();
                MainApp.drawAllConnections();
            }
			// ---------------------------------------------
            else if (firstWord.Equals("Frame"))
            {
                // Layout from RemovedFrame: 0 native ID, 1-2 absolute position, 3 number of output
                // fields, 4 display title. The position was stored after getAbsPosition, and
                // getRelPosition converts it back against the current view.
                if (argList.Count != REMOVEFRAMECOUNT)
                    throw new UndoRedoException("Undo Remove Frame threw exception!");

                int mouseScreenX = Int32.Parse((String)argList[1]);
                int mouseScreenY = Int32.Parse((String)argList[2]);
                // calculating correct position
                Point p = MainApp.getRelPosition(new Point(mouseScreenX, mouseScreenY));

                FrameIconComponent fic = MainApp.createFrame((String)argList[0], p.X, p.Y);
                if (fic == null)
                    throw new UndoRedoException("Undo Remove Frame threw Exception!");
                MainApp.panel2.Controls.Add(fic);
                fic.SetDisplayTitle((String)argList[4]);
                int numOutputFields = Int32.Parse((String)argList[3]);
                // Adds the recorded output count minus three outputs. A frame stored with 5
                // outputs gets 2 addOutput calls, and one stored with 3 or fewer gets none.
                for (int i = 0; i < (numOutputFields - 3); i++)
                    fic.addOutput();
                // Children are replayed only after the frame has been created, placed on the panel
                // and given its outputs, because each child handler looks up the frame by the
                // recorded native ID and a canvas by field number.
                foreach (UndoItem ui in _undoitem.Composites)
                    undoRemove(ui);
                fic.CallCalculateBoxSizeAndRedrawActions();
            }
			// ---------------------------------------------

			else if(firstWord.Equals("Event"))
			{
				// Layout from RemovedEvent: frame name, output field, then type, attribute, code
				// and text. These are written back unchanged before connection flags are
				// recomputed.
				if(argList.Count != REMOVEEVENTCOUNT)
					throw new UndoRedoException("Undo Remove Event threw exception");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)argList[1]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				mc.OutputType = (String)argList[2];
				mc.OutputAttr = (String)argList[3];
				mc.OutputCode = (String)argList[4];
				mc.OutputText = (String)argList[5];
				fic.RestoreText(mc);
				MainApp.updateAllCanvasConnectionFlags();
			}
			// ---------------------------------------------
			else if(firstWord.Equals("Action"))
			{
				// Layout from RemovedAction: 0 frame name, 1 action name, 2 index, 3 attributes, 4
				// code, 5 identification. With 3 actions in the list, index 3 appends, index 1
				// inserts before the current second action, and index 4 throws.
				if(argList.Count != REMOVEACTIONCOUNT)
					throw new UndoRedoException("fel count: "+argList.Count);
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("FrameIconComponent does not exist");
				int indexToRestore = Int32.Parse((String)argList[2]);
				if(fic.actionList.Count < indexToRestore)
					throw new UndoRedoException("wrong index");
				ActionListObject alo = new ActionListObject((String)argList[1],
					(String)argList[5],//AssociatedCode,
					(String)argList[4],//Identification,
					(String)argList[3]);//attributes
				// For MediaAction and XRayAction, a scenario element is created for that name and
				// given the stored attributes while Params.isPasting is set. Its regenerated
				// attributes, code and identification then replace the stored ones, and the
				// element is disposed. If no element is returned, the stored values are used as
				// they are.
				if(alo.Name.Equals("MediaAction") || alo.Name.Equals("XRayAction"))
				{
					ScenarioElement element = ScenEdit.getScenarioElement(alo.Name);
					if(element != null)
					{
						Params.isPasting = true;
						element.UnPackAttributes(alo.Attributes);
						Params.isPasting = false;
						alo.Attributes = element.getAttributes();
						alo.AssociatedCode = element.getAssociatedCode();
						alo.Identification = element.getIdentification();
						element.Dispose();
					}
				}
				if(fic.actionList.Count == indexToRestore)
					fic.actionList.Add(alo);
				else
					fic.actionList.Insert(indexToRestore, alo);
				fic.CallCalculateBoxSizeAndRedrawActions();
			}
			// ---------------------------------------------
			else if(firstWord.Equals("Connection"))
			{
				// The stored start area is parsed back to an integer, and the fourth token decides
				// the label flag: any value other than Label gives false.
				if(argList.Count != REMOVECONNECTIONCOUNT)
					throw new UndoRedoException("Undo Remove Connection threw exception");
				FrameIconComponent sourceC = MainApp.stringToFrameIconComponent((String)argList[0]);
				FrameIconComponent destC = MainApp.stringToFrameIconComponent((String)argList[1]);
				Connection conn = new Connection(sourceC,
					destC,
					Int32.Parse((String)argList[2]), 
					1, 
					((String)argList[3]).Equals("Label")?true:false );
				MainApp.addConnection(conn);
				MainApp.updateAllCanvasConnectionFlags();
			}
			// ---------------------------------------------
			else if(firstWord.Equals("Comment"))
			{
				// Writes the stored comment and its output text back onto the recorded field and
				// repaints it.
				if(argList.Count != REMOVECOMMENTCOUNT)
					throw new UndoRedoException("Undo Remove Comment threw exception!");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)argList[1]));
				if(fic == null)
					throw new UndoRedoException("");
				mc.Comment = (String)argList[2];
				mc.CommentOutputText = (String)argList[3];
				mc.Invalidate();
			}
			// ---------------------------------------------
			else if(firstWord.Equals("Output"))
			{
				// A new output field is inserted at the recorded index before anything else. When
				// more than two arguments are present, as RemovedOutput writes for an output that
				// had a comment, that comment is restored onto the new field. Any child items are
				// replayed last.
				if(argList.Count < REMOVEOUTPUTCOUNT)
					throw new UndoRedoException("Undo Remove Output threw exception. too few arguments stored.");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
                if (fic == null)
                    throw new UndoRedoException("null reference in Undo Remove Output");
				int outputToRestore = Int32.Parse((String)argList[1]);
				fic.insertOutputField(outputToRestore);
				MyCanvas mc = fic.getCanvasFromPartNum(outputToRestore);//make sure this exists
				if(argList.Count > REMOVEOUTPUTCOUNT)
				{
					mc.Comment = (string)argList[2];
					mc.CommentOutputText = (string)argList[3];
				}

				foreach (UndoItem ui in _undoitem.Composites)
					undoRemove(ui);
			}
		}

		//this method is called from the main app when the redo button is pressed
		public void redo()
		{
			// Mirrors undo: the newest redo entry moves to the undo stack, which is trimmed to
			// capacity, the buttons are refreshed, and then the operation is applied again. Here
			// all four verb paths run inside the try, so any UndoRedoException is logged and
			// swallowed. The redo history is kept because doCommon is not called.
			if(redoList.Count == 0)
				return;
			String DELIM = "\n";
			String firstWord = null;
			String secondWord = null;

			System.Collections.ArrayList argList = new System.Collections.ArrayList();

			//get the most recent item off the stack and move it to the undo stack
			UndoItem undoitem = (UndoItem)redoList[redoList.Count-1];
			String undoStr = undoitem.UndoString;
			redoList.RemoveAt(redoList.Count-1);
			undoList.Add(undoitem);
			if(undoList.Count > capacity)
				undoList.RemoveAt(0);

			pendingDebugItem = undoitem;

			updateButtons();

			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(undoStr, DELIM);

			//get the first and second words
			if(st.HasMoreTokens()) 
				firstWord = (String)st.NextToken();
			if(st.HasMoreTokens())
				secondWord = (String)st.NextToken();
			try
			{
				if (firstWord.Equals("Remove")) redoRemove(undoitem);
				else if(firstWord.Equals("Paste")) redoPaste(undoitem);
				else if(firstWord.Equals("Change")) redoChange(undoitem);
				else
				{
					//get the rest of the arguments
					while(st.HasMoreTokens())
					{
						argList.Add(st.NextToken());
					}
					//if any of the strings are null, the undo item is no good, return. shouldn't happen though
					if(firstWord == null || secondWord == null)
						throw new UndoRedoException("");
					//find out which operation was stored, and redo it properly
					if (firstWord.Equals("Add")) redoAdd(secondWord, argList);
				}
			}
			catch(UndoRedoException uex)
			{
				//add a message to the error file
				Params.log(System.DateTime.Now.ToString()+" (UndoRedoManager.cs) redo(): " + uex.Message );
				Params.dbPriOut("undo redo exception was caught! " + uex.Message, (int)Params.DebugAreaFlags.UNDOSTACK);
			}
		}


		/// <summary>
		/// Only Composite items are redone. The text after the 16-character header (Paste, newline,
		/// Composite, newline) is the _desc that Pasted stored, and it is handed back to the main
		/// window's paste routine. The Frame and Connection children are not consulted.
		/// </summary>
		private void redoPaste(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);
			st.NextToken();//go over first word
			String objectType = st.NextToken();
			if(objectType.Equals("Composite"))
			{
				int firstWordLen = ("Paste\nComposite\n").Length;
				String actualString = _undoitem.UndoString.Substring(firstWordLen);
				MainApp.pasteFromString(actualString);
			}
		}
		/// <summary>
		/// Re-applies an Add from the same argument list that undoAdd reads. Frames are recreated
		/// at the stored x and y after getRelPosition. Events and comments are written back onto
		/// the recorded field. An output is appended with addOutput rather than placed at its
		/// recorded index, and a connection is rebuilt from source, destination, start area and the
		/// Label flag.
		/// </summary>
		private void redoAdd(string _item, System.Collections.ArrayList _args)
		{
			if( _item.Equals("FrameIconComponent") )//redo Frame
			{
                if (_args.Count != ADDFRAMECOUNT)
                    throw new UndoRedoException("Redo Add Frame threw connection");

                // redoing frame addition
                int tempMouseX = Int32.Parse((String)_args[1]);
                int tempMouseY = Int32.Parse((String)_args[2]);
                //need to recalculate the values for the X and Y because when this called a change in scale or scroll could have happened
                Point newLoc = new Point(tempMouseX, tempMouseY);
                Point loc = MainApp.getRelPosition(newLoc);

                FrameIconComponent fic = MainApp.createFrame((String)_args[0], loc.X, loc.Y);
                if (fic == null)
                    throw new UndoRedoException("");
                MainApp.panel2.Controls.Add(fic);
			}
			else if( _item.Equals("Comment"))//add comment
			{
				if(_args.Count != ADDCOMMENTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)_args[1]));
				if(fic == null)
					throw new UndoRedoException("");
				mc.Comment = (String)_args[2];
				mc.CommentOutputText = (String)_args[3];
				mc.Invalidate();
			}
			else if( _item.Equals("Action"))//add ActionListItem
			{
				if(_args.Count != ADDACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				if(fic == null)
					throw new UndoRedoException("");
				// AddedAction wrote attributes, code and ID as arguments 2, 3 and 4, so they are
				// taken out of order here to match the constructor's parameter order.
				ActionListObject alo = new ActionListObject((String)_args[1],//name
					(String)_args[4],//AssociatedCode,
					(String)_args[3],//Identification,
					(String)_args[2]);//attributes

				if(alo.Name.Equals("MediaAction") || alo.Name.Equals("XRayAction"))
				{
					ScenarioElement element = ScenEdit.getScenarioElement(alo.Name);
					if(element != null)
					{
						Params.isPasting = true;
						element.UnPackAttributes(alo.Attributes);
						Params.isPasting = false;
						alo.Attributes = element.getAttributes();
						alo.AssociatedCode = element.getAssociatedCode();
						alo.Identification = element.getIdentification();
						element.Dispose();
					}
				}
				// The recorded index is argument 5, the last field AddedAction writes;
				// ArrayList.Insert accepts any index from 0 up to the current count.
				fic.actionList.Insert(Int32.Parse((String)_args[5]), alo);
				fic.CallCalculateBoxSizeAndRedrawActions();
				
			}
			else if( _item.Equals("Event"))//add Event
			{
				if(_args.Count != ADDEVENTCOUNT)
					throw new UndoRedoException("");
				// Layout from AddedEvent: object type, frame name, output field, attributes, code,
				// ID; the ID is written to OutputText.
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[1]);
				MyCanvas mc = fic.getCanvasFromPartNum(Convert.ToInt32((String)_args[2]));
				if(fic == null)
					throw new UndoRedoException("");
				mc.OutputType = (String)_args[0];
				mc.OutputAttr = (String)_args[3];
				mc.OutputCode = (String)_args[4];
				mc.OutputText = (String)_args[5];
				fic.RestoreText(mc);
			}
			else if( _item.Equals("Output"))//add output
			{
				if(_args.Count != ADDOUTPUTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)_args[0]);
				fic.addOutput();
			}
			else if( _item.Equals("Connection"))//add connection
			{
				if(_args.Count != ADDCONNECTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent sourceC = MainApp.stringToFrameIconComponent((String)_args[0]);
				FrameIconComponent destC = MainApp.stringToFrameIconComponent((String)_args[1]);
				Connection conn = new Connection(sourceC,
					destC,
					Int32.Parse((String)_args[2]), 
					1, 
					((String)_args[3]).Equals("Label"));
				MainApp.addConnection(conn);
				MainApp.updateAllCanvasConnectionFlags();
			}
		}

		/// <summary>
		/// Counterpart of undoChange that reads the new-value half of each record: action values
		/// from 5-7, event values from 0 and 7-9 with a single space turned back into null, comment
		/// values from 4-5, the title from 2 and the size from 3-4. FrameLocation translates by the
		/// stored offset without negating it, and a FrameLocationComposite replays each child.
		/// </summary>
		private void redoChange(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);

			st.NextToken();//go over first word
			String objectType = st.NextToken();
			ArrayList argList = new ArrayList();
			//make sure that only what we want is returned
			while(st.HasMoreTokens())
			{
				argList.Add(st.NextToken());
			}
			if(objectType.Equals("Action"))
			{
				if(argList.Count != CHANGEACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[1]);

				if(fic == null)
					throw new UndoRedoException("");
				
				foreach(ActionListObject aob in fic.actionList)
				{
					if(aob.Name.Equals((String)argList[0]))
					{
						aob.Attributes = (String)argList[5];
						aob.AssociatedCode = (String)argList[6];
						aob.Identification = (String)argList[7];
						fic.CallCalculateBoxSizeAndRedrawActions();
						return;
					}
				}
				throw new UndoRedoException("");//undoItem isn't valid
			}
			else if(objectType.Equals("Event"))
			{
				if(argList.Count != CHANGEEVENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo method");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[2]); 
				MyCanvas mc = fic.getCanvasFromPartNum(Int32.Parse((String)argList[3]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				if(((String)argList[0]) == " ")
					mc.OutputType = null;
				else
					mc.OutputType = (String)argList[0];
				if(((String)argList[7]) == " ")
					mc.OutputAttr = null;
				else
					mc.OutputAttr = (String)argList[7];
				if(((String)argList[8]) == " ")
					mc.OutputCode = null;
				else
					mc.OutputCode = (String)argList[8];
				if(((String)argList[9]) == " ")
					mc.OutputText = null;
				else
					mc.OutputText = (String)argList[9];
				fic.RestoreText(mc);
				return;
			}
			else if(objectType.Equals("Comment"))
			{
				if(argList.Count != CHANGECOMMENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo method");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Int32.Parse((String)argList[1]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				mc.Comment = (String)argList[4];
				mc.CommentOutputText = (String)argList[5];
				fic.RestoreText(mc);
				return;
			}
			else if(objectType.Equals("FrameDisplayName"))
			{
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				fic.SetDisplayTitle((String)argList[2]);
			}
			else if(objectType.Equals("FrameSize"))
			{
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				Size s = new Size(Convert.ToInt32((String)argList[3]),Convert.ToInt32((String)argList[4]));
				fic.setSize(s);
			}
			else if( objectType.Equals( "FrameLocation" ) )
			{
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				System.Drawing.Point Loc = new Point(Convert.ToInt32((String)argList[1]), Convert.ToInt32((String)argList[2]));
				fic.translate(Loc);
			}
			else if( objectType.Equals( "FrameLocationComposite" ) )
			{
				foreach (UndoItem ui in _undoitem.Composites)
					redoChange(ui);
			}
		}

		private void redoRemove(UndoItem _undoitem)
		{
			String DELIM = "\n";
			SupportClass.Tokenizer	st = new SupportClass.Tokenizer(_undoitem.UndoString, DELIM);

			st.NextToken();//go over first word
			String firstWord = st.NextToken();
			ArrayList argList = new ArrayList();
			//make sure that only what we want is returned
			while(st.HasMoreTokens())
			{
				argList.Add(st.NextToken());
			}

			if(firstWord.Equals("Composite"))
			{
				// Order is the reverse of undoRemove: connections first, then events, then
				// everything else, including frames, outputs, actions and comments. Grouped frame
				// moves are applied again last. Change FrameLocation children pass through the
				// third loop but match no branch of redoRemove. Connection flags on all canvases
				// are recomputed once at the end.
				foreach (UndoItem ui in _undoitem.Composites)
					if (ui.UndoString.StartsWith("Remove\nConnection"))
						redoRemove(ui);
				foreach (UndoItem ui in _undoitem.Composites)
					if (ui.UndoString.StartsWith("Remove\nEvent"))
						redoRemove(ui);
				foreach (UndoItem ui in _undoitem.Composites)
					if ( !ui.UndoString.StartsWith("Remove\nConnection") && !ui.UndoString.StartsWith("Remove\nEvent"))
						redoRemove(ui);
                foreach (UndoItem ui in _undoitem.Composites)
                    if (ui.UndoString.StartsWith("Change\nFrameLocation"))
                        redoChange(ui);
                MainApp.updateAllCanvasConnectionFlags();
			}
			else if(firstWord.Equals("Frame"))
			{
				//need to remove the moved around events from the redo stack, but they will not be there any way since the first action since the last undo was the undo
				//of the last frame remove
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				// Only the native ID is read. The frame is taken off the panel, its display-name
				// mapping is dropped, and the external file lists are refreshed; its child records
				// are not used here.
				MainApp.panel2.Controls.Remove(fic);
				MainApp.removeNameMapping(fic.GetDisplayTitle());
				ExternalFileManager.get().updateFileLists();
			}
			else if(firstWord.Equals("Action"))
			{
				// Removes by the recorded index rather than by name, and the index must be below
				// the current count. A MediaAction or XRayAction at that index refreshes the
				// external file lists before the removal.
				if(argList.Count != REMOVEACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				int idx = Int32.Parse((String)argList[2]);
				if(idx >= fic.actionList.Count)
					throw new UndoRedoException("");
                if ((fic.actionList[idx] != null) && ((((ActionListObject)fic.actionList[idx]).Name.Equals("MediaAction")) || (((ActionListObject)fic.actionList[idx]).Name.Equals("XRayAction"))))
                    ExternalFileManager.get().updateFileLists();
                fic.actionList.RemoveAt(idx);
                fic.CallCalculateBoxSizeAndRedrawActions();
			}
			else if(firstWord.Equals("Event"))			
			{
				//when we remove an event, the event box isn't actually removed, 
				//it is actually just cleared of it's attributes, so we no longer have an output "box"
				if(argList.Count != REMOVEEVENTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				MyCanvas mc = fic.getCanvasFromPartNum(Int32.Parse((String)argList[1]));
				if(fic == null || mc == null)
					throw new UndoRedoException("");
				mc.OutputType = null;
				mc.OutputAttr = null;
				mc.OutputCode = null;
				mc.OutputText = null;
				fic.RestoreText(mc);
			}
			else if(firstWord.Equals("Output"))
			{
				//there shouldn't be any events/outputs removed that dont' have to be all in a composite that also contains
				//a Remove Event.  So you shouldn't have to worry about it
				if(argList.Count < REMOVEOUTPUTCOUNT)
					throw new UndoRedoException("");
				// The canvas at the recorded field is taken out of the output list and the
				// controls. The frame's updateConnectionsOutputRemoved and
				// updateOutputFieldsRemoved are then called with that field number, its counter is
				// decremented, and the whole main window is invalidated.
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				int outputToRestore = Int32.Parse((String)argList[1]);
				MyCanvas mc = fic.getCanvasFromPartNum(outputToRestore);
				if(mc == null)
					throw new UndoRedoException("cannot restore Frame. Missing output information");
				fic.outputEvents.Remove(mc);
				fic.Controls.Remove(mc);
				fic.updateConnectionsOutputRemoved(outputToRestore);
				fic.updateOutputFieldsRemoved(outputToRestore);
                fic.decOutputCounter();
				fic.CallCalculateBoxSizeAndRedrawActions();
                MainApp.Invalidate(true);
			}
			else if(firstWord.Equals("Connection"))
			{
				if(argList.Count != REMOVECONNECTIONCOUNT)
					throw new UndoRedoException("");
				// Same match as in undoPaste and undoAdd: source and destination native IDs plus
				// the string form of the start area. A missing connection throws
				// UndoRedoException, which redo logs.
				foreach(Connection conn in MainApp.theConnections)
				{
					string sourceComp = conn.sourceComponent.nativeID;
					string destComp = conn.destComponent.nativeID;
					if( sourceComp.Equals((String)argList[0]) &&
						destComp.Equals((String)argList[1]) &&
						conn.StartArea.ToString().Equals((String)argList[2]) )
					{
						MainApp.theConnections.Remove(conn);
						MainApp.updateAllCanvasConnectionFlags();
						return;
					}
				}
				throw new UndoRedoException("");//couldn't find the desired connection to remove
			}
			else if(firstWord.Equals("Comment"))
			{
				if(argList.Count != REMOVECOMMENTCOUNT)
					throw new UndoRedoException("");
				// Clears the comment on the recorded field; the stored comment text is needed only
				// by undoRemove.
				FrameIconComponent fic = MainApp.stringToFrameIconComponent((String)argList[0]);
				if(fic == null)
					throw new UndoRedoException("");
				int outputToRestore = Int32.Parse((String)argList[1]);
				MyCanvas mc = fic.getCanvasFromPartNum(outputToRestore);
				if(mc == null)
					throw new UndoRedoException("");
				mc.Comment = null;
				mc.CommentOutputText = null;
				mc.Invalidate();
			}
		}
		/// <summary>
		/// Records a new frame as name, x and y. redoAdd passes x and y through getRelPosition
		/// before creating the frame, while undoAdd needs only the name.
		/// </summary>
		public void AddedFrame(string _name, int _x, int _y)
		{
			String undoStrHelper1 = "Add\nFrameIconComponent\n"+_name+"\n";
			String undoStrHelper2 = _x+"\n"+_y;
			String undoStr = undoStrHelper1+undoStrHelper2;
			UndoItem ui = new UndoItem(undoStr,"\""+Params.resTranslate("Add Frame")+"\"");
			undoList.Add(ui);
			doCommon();
		}

		/// <summary>
		/// Writes frame name, object type, attributes, code, ID and list index: six arguments,
		/// matching ADDACTIONCOUNT. Any value that contains a newline splits into extra tokens, and
		/// the count check then rejects the record.
		/// </summary>
		public void AddedAction(string _framename, string _objecttype, string _attr, string _code, string _id, int _indexInActionList)
		{
			String undoStrHelper1 = "Add\nAction\n";
			String undoStrHelper2 = _framename+"\n"+_objecttype+"\n"+_attr+"\n"+_code+"\n"+_id+"\n"+_indexInActionList;
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add( new UndoItem( undoStr,"\""+Params.resTranslate("AddActionItemText")+"\"" ));
			doCommon();
		}

		/// <summary>
		/// Four arguments: frame name, output field, comment and its output text; only redoAdd uses
		/// the last two.
		/// </summary>
		public void AddedComment(string _framename, int _outputField, string _comment, string _commentOutputText)
		{
			String undoStrHelper1 = ("Add\nComment\n");
			String undoStrHelper2 = _framename+"\n"+_outputField+"\n"+_comment+"\n"+_commentOutputText;
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("AddCommentText")+"\""));
			doCommon();
		}
		/// <summary>
		/// Connections are identified by the two endpoints' native IDs and the start area, the same
		/// triple that undoAdd and redoRemove match on. StateLabel is stored as the word Label or
		/// Line.
		/// </summary>
		public void AddedConnection(Connection con)
		{
			String sourceName = con.sourceComponent.nativeID;
			String destName = con.destComponent.nativeID;
			String undoStrHelper1 = "Add\nConnection\n";
			String undoStrHelper2 = sourceName+"\n"+destName+"\n"+(con.StartArea)+"\n"+((con.StateLabel)?"Label":"Line");
			String undoStr = undoStrHelper1+undoStrHelper2;
			UndoItem ei = new UndoItem(undoStr, "\""+Params.resTranslate("Add Connection")+"\"");
			undoList.Add(ei);
			doCommon();
		}

		/// <summary>
		/// Six arguments, with the object type first and the frame name second, which is why
		/// undoAdd and redoAdd look up the frame at index 1.
		/// </summary>
		public void AddedEvent(string _objectType, string _frameName, int _outputField, string _attributes, string _code, string _id)
		{
			String undoStrHelper1 = "Add\nEvent\n";
			String undoStrHelper2 = _objectType+"\n"+_frameName+"\n"+_outputField+"\n"+_attributes+"\n"+_code+"\n"+_id;
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Add Event")+"\""));
			doCommon();
		}
		/// <summary>
		/// Two arguments: frame name and the new field's index. undoAdd removes the canvas at that
		/// index, while redoAdd only calls addOutput.
		/// </summary>
		public void AddedOutput(string _frameName, int _outputField)
		{
			String undoStrHelper1 = "Add\nOutput\n"+_frameName+"\n"+_outputField;
			String undoStr = undoStrHelper1;
			undoList.Add(new UndoItem(undoStr, "\""+Params.resTranslate("Add Event Output Field")+"\""));
			doCommon();
		}

		public void ChangedFrameDisplayName(  string _frameName, string _oldDisplayName, string _newDisplayName  )
		{
			String undoStrHelper1 = "Change\nFrameDisplayName\n"+_frameName+"\n";
			String undoStrHelper2 = _oldDisplayName+"\n"+_newDisplayName+"\n";
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Modify Name")+"\""));
			doCommon();
		}
		/// <summary>
		/// Width and height are written separately, so after the frame name the old size sits at
		/// arguments 1-2 and the new size at 3-4.
		/// </summary>
		public void ChangedFrameSize( string _frameName, Size _previousSize, Size _newSize)
		{
			String undoStrHelper1 = "Change\nFrameSize\n"+_frameName+"\n";
			String undoStrHelper2 = _previousSize.Width+"\n"+_previousSize.Height + "\n";
			String undoStrHelper3 = _newSize.Width+"\n"+_newSize.Height+"\n";
			String undoStr = undoStrHelper1+undoStrHelper2+undoStrHelper3;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Modify Frame Size")+"\""));
			doCommon();
		}

		//Every time a composite moves around, it creates a new "change location" item,
		//instead of adding to one.
		public void ChangedFrameLocationComposite( StringCollection _frameNames, Point _offset)
		{
			// Builds one parent item with one FrameLocation child per frame name, each carrying
			// the same offset, so undoChange and redoChange move every frame by the same amount.
			// An empty name collection still records an entry that changes nothing.
			String undoStr = "Change\nFrameLocationComposite\n";
			UndoItem ui = new UndoItem(undoStr, "\""+Params.resTranslate("Move Selection")+"\"");
			foreach (String frameName in _frameNames)
			{
				ui.addComposite(ChangedFrameLocation(frameName,_offset));
			}
			undoList.Add(ui);
			doCommon();
		}
		/// <summary>
		/// Records only the displacement: frame name, then X and Y. The item is not pushed here; it
		/// is returned to become a child of a composite.
		/// </summary>
		private UndoItem ChangedFrameLocation(string _frameName, Point _offset)
		{
			String undoStrHelper1 = "Change\nFrameLocation\n"+_frameName+"\n";
			String undoStrHelper2 = _offset.X+"\n"+_offset.Y;
			String undoStr = undoStrHelper1+undoStrHelper2;
			return new UndoItem(undoStr, "\""+Params.resTranslate("Move Frame")+"\"");
		}

		/// <summary>
		/// Eight arguments: object type and frame name to find the action, then three old values
		/// and three new ones.
		/// </summary>
		public void ChangedAction(string _objectType, string _frameName, string _oldattribs, string _oldCode, string _oldID, string _newAttribs, string _newCode, string _newID)
		{
			String undoStrHelper1 = "Change\nAction\n"+_objectType+"\n"+_frameName+"\n";
			String undoStrHelper2 = _oldattribs+"\n"+_oldCode+"\n"+_oldID+"\n";
			String undoStrHelper3 = _newAttribs+"\n"+_newCode+"\n"+_newID;
			String undoStr = undoStrHelper1+undoStrHelper2+undoStrHelper3;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Modify Action Item")+"\""));
			doCommon();
		}

		/// <summary>
		/// Null old values, and null or empty new ones, are replaced with a single space so every
		/// field still produces its own token and the argument positions stay fixed.
		/// </summary>
		public void ChangedEvent(string _objectType, string _oldObjectType, string _frameName, int _outputField, string _oldattribs, string _oldCode, string _oldID, string _newAttribs, string _newCode, string _newID)
		{
			//Apparently if a string contains 0 length characters when it is loaded, it is loaded as null
			//so the following lines make sure that it's loaded properly
			//and that everything stays spaced out.
			if(_oldObjectType == null)
				_oldObjectType = " ";
			if(_oldattribs == null)
				_oldattribs = " ";
			if(_oldCode == null)
				_oldCode = " ";
			if(_oldID == null)
				_oldID = " ";
			if(_newAttribs == null || _newAttribs.Length == 0)
				_newAttribs = " ";
			if(_newCode == null || _newCode.Length == 0)
				_newCode = " ";
			if(_newID == null || _newID.Length == 0)
				_newID = " ";
			// This field order fixes the indexes read back later: _objectType is applied by
			// redoChange and _oldObjectType by undoChange.
			String undoStrHelper1 = "Change\nEvent\n"+_objectType+"\n"+_oldObjectType+"\n"+_frameName+"\n"+_outputField+"\n";
			String undoStrHelper2 = _oldattribs+"\n"+_oldCode+"\n"+_oldID+"\n"+_newAttribs+"\n"+_newCode+"\n"+_newID;
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Modify Event")+"\""));
			doCommon();
		}
		public void ChangedComment(string _frameName, int _outputField, string _oldComment, string _oldCommentOutputText, string _newComment, string _newCommentOutputText)
		{
			String undoStrHelper1 = "Change\nComment\n"+_frameName+"\n"+_outputField+"\n";
			String undoStrHelper2 = _oldComment+"\n"+_oldCommentOutputText+"\n"+_newComment+"\n"+_newCommentOutputText;
			String undoStr = undoStrHelper1+undoStrHelper2;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Modify Comment")+"\""));
			doCommon();
		}

		/// <summary>
		/// Builds, without pushing it, a Remove Action record with frame name, action name, index,
		/// attributes, code and identification: the six fields undoRemove and redoRemove read.
		/// </summary>
		private UndoItem RemovedAction( string _frameName, int _indexInList, ActionListObject _alo )
		{
			String undoStrHelper1 = "Remove\nAction\n"+_frameName+"\n"+_alo.Name+"\n";
			String undoStrHelper2 = _indexInList+"\n"+_alo.Attributes+"\n";
			String undoStrHelper3 = _alo.AssociatedCode+"\n"+_alo.Identification;
			return new UndoItem(undoStrHelper1+undoStrHelper2+undoStrHelper3,"\""+Params.resTranslate("Remove Action Item")+"\"");
		}
		/// <summary>
		/// Builds a Remove Event record from the canvas's field number and its four output values;
		/// a null value concatenates as an empty string.
		/// </summary>
		private UndoItem RemovedEvent( string _frameName, MyCanvas _mc )
		{
			String undoStrHelper1 = "Remove\nEvent\n"+_frameName+"\n"+_mc.outputField+"\n";
			String undoStrHelper2 = _mc.OutputType+"\n"+_mc.OutputAttr+"\n";
			String undoStrHelper3 = _mc.OutputCode+"\n"+_mc.OutputText;
			return new UndoItem(undoStrHelper1+undoStrHelper2+undoStrHelper3,"\""+Params.resTranslate("Remove Event")+"\"");
		}
		private UndoItem RemovedConnection( Connection con )
		{
			String sourceName = con.sourceComponent.nativeID;
			String destName = con.destComponent.nativeID;
			String undoStrHelper1 = "Remove\nConnection\n";
			String undoStrHelper2 = sourceName+"\n"+destName+"\n"+(con.StartArea)+"\n"+((con.StateLabel)?"Label":"Line");
			String undoStr = undoStrHelper1+undoStrHelper2;
			return new UndoItem(undoStr,"\""+Params.resTranslate("Remove Connection")+"\"");
		}

		/// <summary>
		/// The comment pair is appended only when the canvas has a comment, giving 2 or 4
		/// arguments, which is why REMOVEOUTPUTCOUNT is checked as a minimum.
		/// </summary>
		private UndoItem RemovedOutput( string _frameName, MyCanvas _mc )
		{
			String undoStrHelper1 = "Remove\nOutput\n"+_frameName+"\n"+_mc.outputField;
			String undoStr = undoStrHelper1;
			if(_mc.Comment != null)
			{
				undoStr +="\n"+_mc.Comment+"\n"+_mc.CommentOutputText;
			}
			return new UndoItem(undoStr,"\""+Params.resTranslate("Remove Event Output Field")+"\"");
		}
		public UndoItem RemovedComment(string _frameName, int _outputfield, string _comment, string _commentOutputText)
		{
			String undoStrHelper1 = "Remove\nComment\n"+_frameName+"\n"+_outputfield;
			String undoStrHelper2 = "\n"+_comment+"\n"+_commentOutputText+"\n";
			String undoStr = undoStrHelper1+undoStrHelper2;
			return new UndoItem(undoStr,"\""+Params.resTranslate("Remove Comment")+"\"");
		}
		/// <summary>
		/// Builds the record for deleting a whole frame. The position is converted with
		/// getAbsPosition so undoRemove can map it back after scroll or scale changes, and the
		/// output count and title are stored with it. Each action after index 0 becomes a child
		/// Remove Action record carrying its list position. Each output canvas with an event or a
		/// comment adds a Remove Event or Remove Comment child, so restoring the frame replays
		/// them.
		/// </summary>
		private UndoItem RemovedFrame( FrameIconComponent _fic )
		{
			//take off the effects of the translation
			Point loc = MainApp.getAbsPosition(new Point(_fic.Location.X, _fic.Location.Y));
			String undoStrHelper1 = "Remove\nFrame\n"+_fic.nativeID+"\n"+loc.X+"\n"+loc.Y;
			String undoStrHelper2 = "\n"+_fic.outputEvents.Count+"\n"+_fic.GetDisplayTitle()+"\n";
			String undoStr = undoStrHelper1+undoStrHelper2;
			UndoItem ui = new UndoItem(undoStr,"\""+Params.resTranslate("Remove Frame")+"\"");
			for(int i = 1; i < _fic.actionList.Count; i++)//skip the Image item for now since it is not removeable
			{
				int idx = i;
				ActionListObject alo = (ActionListObject)_fic.actionList[i];
				UndoItem uiTemp = RemovedAction(_fic.nativeID, idx, alo );
				ui.addComposite(uiTemp);
			}
			foreach (MyCanvas mc in _fic.outputEvents)
			{
				if(mc.OutputType != null)
				{
					UndoItem uiTemp = RemovedEvent( _fic.nativeID, mc);
					ui.addComposite(uiTemp);
				}
				if(mc.Comment != null)
				{
					String undoStrHelper1C = "Remove\nComment\n"+_fic.nativeID+"\n"+mc.outputField+"\n";
					String undoStrHelper2C = mc.Comment+"\n"+mc.CommentOutputText;
					String undoStrC = undoStrHelper1C+undoStrHelper2C;
					// These comment children are created without a description argument.
					UndoItem uiTemp = new UndoItem(undoStrC);
					ui.addComposite(uiTemp);
				}
			}
			return ui;
		}

		/// <summary>
		/// Pushes a Remove Composite record whose arguments are the caller's string; no child items
		/// are attached here.
		/// </summary>
		public void RemovedComposite( string _s )
		{
			String undoStrHelper1 = "Remove\nComposite\n";
			String undoStr = undoStrHelper1+_s;
			undoList.Add(new UndoItem(undoStr,"\""+Params.resTranslate("Remove Selection")+"\""));
			doCommon();
		}

		/// <summary>
		/// The add*ToComposite methods build a Remove record, or for frame moves a Change
		/// FrameLocation record, and append it to the group. None of them touches the stacks, so
		/// nothing is recorded until finishComposite. They append even without a prior
		/// startComposite, and the next startComposite or resetComposite then discards what they
		/// added.
		/// </summary>
		public void addFrameToComposite(FrameIconComponent _fic)
		{
			Composite.addComposite(RemovedFrame(_fic));
		}
		public void addOutputToComposite( string _frameName, MyCanvas _mc )
		{
			Composite.addComposite(RemovedOutput(_frameName, _mc));
		}
		public void addActionToComposite( string _frameName, int _indexInList, ActionListObject alo )
		{
			Composite.addComposite(RemovedAction(_frameName, _indexInList, alo));
		}
		public void addConnectionToComposite( Connection _con )
		{
			Composite.addComposite(RemovedConnection(_con));
		}
		public void addEventToComposite( string _frameName, MyCanvas _mc )
		{
			Composite.addComposite(RemovedEvent(_frameName, _mc));
		}
		public void addCommentToComposite( string _frameName, MyCanvas _mc )
		{
			Composite.addComposite(RemovedComment(_frameName, _mc.outputField, _mc.Comment, _mc.CommentOutputText));
		}
		/// <summary>
		/// A move group is relabelled Move Selection but keeps the Remove Composite header, so the
		/// last pass of undoRemove and of redoRemove is what replays the moves. updateButtons
		/// strips quotes anyway, so this unquoted label displays like the others.
		/// </summary>
		public void addChangeFrameLocationToComposite( string _frameName, Point _offset )
		{
			Composite.Description = Params.resTranslate("Move Selection");
			Composite.addComposite(ChangedFrameLocation(_frameName, _offset));
		}

		/// <summary>
		/// Records a paste as a Paste Composite whose text after the header is _desc, the string
		/// redoPaste pastes again. It gets one Paste Frame child per frame's native ID and one
		/// Paste Connection child per connection, which undoPaste uses to delete them.
		/// </summary>
		public void Pasted( string _desc, System.Collections.ArrayList _frames, System.Collections.ArrayList _connections )
		{
			String undoStrHelper1 = "Paste\nComposite\n"+_desc;
			String undoStr = undoStrHelper1;
			UndoItem ui = new UndoItem(undoStr,"\""+Params.resTranslate("Paste Selection")+"\"");
			foreach (FrameIconComponent fic in _frames)
			{
				ui.addComposite(new UndoItem("Paste\nFrame\n"+fic.nativeID));
			}
			foreach (Connection conn in _connections)
			{

				String undoStrHelper2 = "Paste\nConnection\n"+(conn.sourceComponentString)+"\n"+(conn.destComponentString)+"\n"+(conn.StartArea);
				String undoStr1 = undoStrHelper2;
				ui.addComposite(new UndoItem(undoStr1,"\""+Params.resTranslate("Paste Selection")+"\""));

			}
			undoList.Add(ui);
			doCommon();
		}
		/// <summary>
		/// Shared tail of the recording methods: any newly recorded operation discards the redo
		/// history, the oldest undo entry is dropped if the stack now exceeds capacity, and the
		/// buttons are refreshed.
		/// </summary>
		private void doCommon()
		{
			redoList.Clear();
			if(undoList.Count > capacity)
				undoList.RemoveAt(0);
			updateButtons();
		}
	}
}
