using System;
using System.Drawing;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;

using HSpot;
using GraphicControls;

namespace ValdaVo
{
	/// <summary>
	/// This is the class to provide the general undo functionality
	/// </summary>
	public class UndoRedoManager
	{
		System.Resources.ResourceManager myResManager;

		private ScenEdit MainApp;
		private int ADDACTIONCOUNT = 6; //a + "add" + type + name + attribs + code + id + index
		private int ADDFRAMECOUNT = 3;	//a + "add" + type + x + y
		private int ADDEVENTCOUNT = 6; //a + "add" + type + frame + output field + attribs + code + id
		private int CHANGEACTIONCOUNT = 8; //a + "change" + type + old values (remember to add two for attributes and vector code)
		private int CHANGEEVENTCOUNT = 14; //a + "change" + type + old values
		private int CHANGEFRAMELOCATIONCOUNT = 3;
		private int REMOVEACTIONCOUNT = 6;
		private int REMOVEFRAMECOUNT = 13;

		private int capacity = 50;
		private System.Collections.ArrayList undoList, redoList;
		private bool isDoingComposite = false;
		private UndoItem Composite = new UndoItem("Remove\nComposite\n");
		private bool enabled = false;

		/// <summary>Delimiter that this class uses as default.</summary>
		public char DelimToUse = '\n';

		///<summary>sets the default capacity to 50</summary>
		public UndoRedoManager(ScenEdit _appRef)
		{
			// The resources are resolved from the assembly that called this constructor.
			myResManager = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", System.Reflection.Assembly.GetCallingAssembly());
			MainApp = _appRef;
			undoList = new ArrayList();
			redoList = new ArrayList();
		}

		///<summary>This Constructor takes the capacity of the stack in as its parameter.</summary>
		public UndoRedoManager(ScenEdit _appRef, int _capacity)
		{
			myResManager = new System.Resources.ResourceManager("ValdaVo.midero_common_scenario_files.myResources", System.Reflection.Assembly.GetCallingAssembly());
			MainApp = _appRef;
			capacity = _capacity;
			undoList = new ArrayList();
			redoList = new ArrayList();
		}

		///<summary>Gets or sets whether the manager is enabled.</summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		///<summary>This method clears the undo and redo stacks</summary>
		public void clearStack()
		{
			undoList.Clear();
			redoList.Clear();
			updateButtons();
		}

		///<summary>updates the undo and redo buttons to show whether or not to be enabled and what their tooltips should be set to.</summary>
		private void updateButtons()
		{
			if (canUndo())
			{
				MainApp.UndoItems = true;
				// Descriptions are stored with surrounding quotes. They are stripped before lookup
				// as a resource key, and the tooltip adds its own quotes.
				MainApp.setUndoTooltip(Params.resTranslate("undoToolText") + " \"" + Params.resTranslate(getNextUndoDescription().Replace("\"", "")) + "\"");
			}
			else
			{
				MainApp.UndoItems = false;
				MainApp.setUndoTooltip("");
			}

			if (canRedo())
			{
				MainApp.RedoItems = true;
				MainApp.setRedoTooltip(Params.resTranslate("redoToolText") + " \"" + Params.resTranslate(getNextRedoDescription().Replace("\"", "")) + "\"");
			}
			else
			{
				MainApp.RedoItems = false;
				MainApp.setRedoTooltip("");
			}
		}

		///returns the top item in the undo arraylist
		public string getNextUndoDescription()
		{
			if (undoList.Count == 0)
				return "";
			return ((UndoItem)undoList[undoList.Count -1]).Description;
		}

		///returns the top item in the redo arraylist
		public string getNextRedoDescription()
		{
			if (redoList.Count == 0)
				return "";
			return ((UndoItem)redoList[redoList.Count -1]).Description;
		}

		///<summary>Returns whether the undolist is empty</summary>
		public bool canUndo()
		{
			return undoList.Count > 0;
		}

		///<summary>Returns whether the redolist is empty</summary>
		public bool canRedo()
		{
			return redoList.Count > 0;
		}

		///<summary>CompositeCount is the number of items in the current composite undo item.</summary>
		public int CompositeCount
		{
			get
			{
				return ((Composite.Composites.Count));
			}
		}

		///<summary>This is the call to start a composite undo item. </summary>
		public void startComposite()
		{
			// A call while a composite is already open is ignored, so nested start calls merge
			// into the outer composite.
			if (!isDoingComposite)
			{
				isDoingComposite = true;
				Composite = new UndoItem("Remove\nComposite\n", "\"" + Params.resTranslate("Remove Selection") + "\"");
			}
		}

		///<summary>This is the call to complete a composite undo item.</summary>
		public void finishComposite()
		{
			if (isDoingComposite)
			{
				isDoingComposite = false;
				// A composite with exactly one child takes that child's description, so the
				// tooltip names the single operation rather than the selection.
				undoList.Add(Composite);
				if (Composite.Composites.Count == 1)
				{
					Composite.Description = (string)((UndoItem)Composite.Composites[0]).Description;
				}
				// A fresh, empty composite is prepared so that the next start begins without the
				// children just committed.
				Composite = new UndoItem("Remove\nComposite\n", "\"" + Params.resTranslate("Remove Selection") + "\"");				
				doCommon();
			}
		}

		///<summary>This call resets the current composite if the composite is aborted.</summary>
		public void resetComposite()
		{
			// The children collected so far are discarded and nothing is added to the undo list.
			isDoingComposite = false;
			Composite = new UndoItem("Remove\nComposite\n", "\"" + Params.resTranslate("Remove Selection") + "\"");
		}

		///<summary>This method does an undo on the last action on the undo arraylist</summary>
		public void undo()
		{
			if (undoList.Count == 0)
				return;

			ScenEdit.setFileChanged();
		
			string delimstring = "\n";
					
			string type = null;
			string item = null;
			System.Collections.ArrayList argList = new ArrayList();

			// The entry moves to the redo list and the buttons refresh before it is replayed, so
			// an exception during replay still leaves it on the redo list.
			UndoItem undoitem = (UndoItem)undoList[undoList.Count -1];
			undoList.RemoveAt(undoList.Count -1);
			redoList.Add(undoitem);
			// The capacity applies to each list separately, and trimming always drops the oldest
			// entry at index 0.
			if (redoList.Count > capacity) //if the redo list is larger that how many objects we want to keep, remove the oldest
			{
				redoList.RemoveAt(0);
			}
			updateButtons();

			// Entries are newline-separated: the first token is the operation (Add, Remove,
			// Change, Paste), the second is the kind of item, and the rest are its arguments.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(undoitem.UndoString, delimstring);
			if (tok.HasMoreTokens())
				type = tok.NextToken();
			if (tok.HasMoreTokens())
				item = tok.NextToken();

			if (type.Equals("Remove"))
			{
				undoRemove(undoitem);
				return;
			}
			if (type.Equals("Paste"))
			{
				undoPaste(undoitem);
				return;
			}
			if (type.Equals("Change"))
			{
				undoChange(undoitem);
				return;
			}
			while (tok.HasMoreTokens())
			{
				argList.Add(tok.NextToken());
			}

			if (type == null || item == null)
				throw new UndoRedoException("");

			// Only the Add path is guarded; exceptions from the Remove, Paste and Change branches
			// are not caught here and reach the caller.
			try
			{
				if (type.Equals("Add"))
				{
					undoAdd(item, argList);
				}
			}
			catch (UndoRedoException ure)
			{
				Params.dbPriOut("undo redo exception was caught! " + ure.Message, 3);
			}
		}

		//undoing a paste operation means reversing what the paste did--i.e. deleting the frames that the paste added.
		private void undoPaste(UndoItem _undoitem)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string pastetype = tok.NextToken();
			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			while (tok.HasMoreTokens())
				argList.Add(tok.NextToken());

			FrameIconComponent ficframe;
			if (pastetype.Equals("Composite"))
			{
				// Each child holds one pasted frame name. Undoing the paste deletes those frames
				// by name.
				foreach (UndoItem temp in _undoitem.Composites)
				{
					undoPaste(temp);
				}
			}
			else if (pastetype.Equals("Frame"))
			{
				ficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (ficframe == null)
					throw new UndoRedoException("");
				ficframe.FrameIconComponent_DeleteCurrentItem();
			}
		}

		private void undoChange(UndoItem _undoitem)
		{
			MyCanvas tempframe0;
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string changetype = tok.NextToken();
			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			while (tok.HasMoreTokens())
				argList.Add(tok.NextToken());

			if (changetype.Equals("Action"))
			{
				if (argList.Count != CHANGEACTIONCOUNT)
					throw new UndoRedoException("");
				// Argument layout is object type, frame name, old attributes, old code, old id,
				// new attributes, new code, new id (8 in total). The action is matched on its Name
				// against the object type.
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[1]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				for (int i = 0; i < tempficframe.actionList.Count; i++)
				{
					if (((ActionListObject)tempficframe.actionList[i]).Name.Equals((string)argList[0]))
					{
						((ActionListObject)tempficframe.actionList[i]).Attributes = (string)argList[2];
						((ActionListObject)tempficframe.actionList[i]).AssociatedCode = (string)argList[3]; ;
						((ActionListObject)tempficframe.actionList[i]).Identification = (string)argList[4]; ;
						tempficframe.CallCalculateBoxSizeAndRedrawActions();
						return;
					}
				}
				throw new UndoRedoException("");
			}

			if (changetype.Equals("Event"))
			{
				// Argument layout is new type, old type, frame, output field, old attr, old code,
				// old id, new attr, new code, new id, old flag, new flag, old time, new time (14
				// in total). Undo reads the old ones: 1, 4, 5, 6, 10 and 12.
				if (argList.Count != CHANGEEVENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo 'change event' method: " + argList.Count);
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[2]);
				tempframe0 = tempficframe.getFrame0OutputConnectedToMe();
				if (tempficframe == null || tempframe0 == null)
					throw new UndoRedoException("");

				if ((string)argList[1] == " ")
					tempframe0.OutputType = null;
				else
					tempframe0.OutputType = (string)argList[1];

				if ((string)argList[4] == " ")
					tempframe0.OutputAttr = null;
				else
					tempframe0.OutputAttr = (string)argList[4];

				if ((string)argList[5] == " ")
					tempframe0.OutputCode = null;
				else
					tempframe0.OutputCode = (string)argList[5];

				if ((string)argList[6] == " ")
					tempframe0.OutputText = null;
				else
					tempframe0.OutputText = (string)argList[6];

				tempficframe.IsNotOccurred = ((string)argList[10]).Equals("1");
				tempficframe.NotOccurredTime = Int32.Parse((string)argList[12]);
				tempficframe.setEventLabelText();
				return;
			}

			if (changetype.Equals("FrameSize"))
			{
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Arguments 1 and 2 are the previous width and height. Arguments 3 and 4 hold the
				// new size, which redo uses.
				Size tempsize = new Size(Convert.ToInt32((string)argList[1]), Convert.ToInt32((string)argList[2]));
				tempficframe.setSize(tempsize);
				return;
			}
			if (changetype.Equals("FrameLocationComposite"))
			{
				foreach (UndoItem temp in _undoitem.Composites)
					undoChange(temp);
				return;
			}
			if (changetype.Equals("FrameLocation"))
			{
				if (argList.Count != CHANGEFRAMELOCATIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// The recorded offset is negated to move the frame back. For example, an offset of
				// (10, -5) becomes a translate by (-10, 5).
				Point temppoint = new Point(-1 * Convert.ToInt32((string)argList[1]), -1 * Convert.ToInt32((string)argList[2]));
				tempficframe.translate(temppoint);
				return;
			}
			if (changetype.Equals("FrameDisplayName"))
			{
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Argument 1 is the old display name and argument 2 the new one.
				tempficframe.SetDisplayTitle((string)argList[1]);
				return;
			}
		}

		//adding an object in undo mode means unadding it--i.e. removing it.
		private void undoAdd(string _item, System.Collections.ArrayList _args)
		{
			// Undoing an add deletes the frame by its recorded name. The stored x and y are used
			// only by redo.
			if (_item.Equals("FrameIconComponent"))
			{
				if (_args.Count != ADDFRAMECOUNT)
					throw new UndoRedoException("");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)_args[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				tempficframe.FrameIconComponent_DeleteCurrentItem();
				return;
			}
			if (_item.Equals("Action"))
			{
				if (_args.Count != ADDACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)_args[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Only the first action whose Name matches is removed. The loop returns right
				// after the removal, so the enumerator is not advanced past the change.
				foreach (ActionListObject alo in tempficframe.actionList)
				{
					if (alo.Name.Equals(_args[1]))
					{
						tempficframe.actionList.Remove(alo);
						tempficframe.CallCalculateBoxSizeAndRedrawActions();
						return;
					}
				}
				throw new UndoRedoException("");
			}
			if (_item.Equals("Event"))
			{
				// Undoing an add empties the output named by frame and output field.
				if (_args.Count != ADDEVENTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)_args[1]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				MyCanvas mc = tempficframe.getCanvasFromPartNum(Convert.ToInt32((string)_args[2]));
				if (mc == null)
					throw new UndoRedoException("");
				mc.OutputType = null;
				mc.OutputAttr = null;
				mc.OutputCode = null;
				mc.OutputText = null;
				tempficframe.RestoreText(mc);
				return;
			}
		}

		//this method is fed an UndoItem (undoitem) whose type is Remove, and reverses this into an add
		//undoitem's UndoString is defined by the addRemoveFrameToString and addRemoveAction methods
		//note, things done in a composite undoitem are done in reverse order
		private void undoRemove(UndoItem _undoitem)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string type = tok.NextToken(); //type of undoitem, 'Frame', 'Action', or 'Composite'

			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			while (tok.HasMoreTokens())
				argList.Add(tok.NextLine()); //POSSIBLE ERROR HERE DUE TO MULTIPLE #nl# TOKENS!!!

			// The order is required. Frames are restored first, because outputs, connections and
			// actions look up their frame by name. Location changes are reversed last, once every
			// moved frame exists again.
			if (type.Equals("Composite"))
			{
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Remove\nFrame"))
						undoRemove(temp);
				}
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Remove\nOutput"))
						undoRemove(temp);
				}
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Remove\nConnection"))
						undoRemove(temp);
				}
				// This catches everything not restored above, mainly standalone actions. Location
				// changes are left out because they need undoChange, not undoRemove.
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (!(temp.UndoString.StartsWith("Remove\nFrame") || temp.UndoString.StartsWith("Remove\nOutput") 
						|| temp.UndoString.StartsWith("Remove\nConnection") || temp.UndoString.StartsWith("Change\nFrameLocation")))
					{
						undoRemove(temp);
					}
				}
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Change\nFrameLocation"))
						undoChange(temp);
				}
				// The panel is repainted before connections are redrawn, so the lines are drawn
				// over the restored frames.
				MainApp.panel2.Invalidate();
				MainApp.panel2.Update();
				MainApp.drawAllConnections();
				return;
			}
			if (type.Equals("Frame"))
			{
				// There are 13 arguments: name, x, y, height, width, type, attr, code, text, a
				// fixed 0, not-occurred flag, a fixed 0, not-occurred time. Indexes 9 and 11 are
				// never read.
				if (argList.Count != REMOVEFRAMECOUNT)
					throw new UndoRedoException("Undo Remove Frame threw exception!");
				int xpos = int.Parse((string)argList[1]);
				int ypos = int.Parse((string)argList[2]);
				int height = int.Parse((string)argList[3]);
				int width = int.Parse((string)argList[4]);
				// The position was stored in absolute coordinates by RemovedFrame and is converted
				// back to panel-relative coordinates here.
				Point temppoint = MainApp.getRelPosition(new Point(xpos, ypos));
				FrameIconComponent ficframe = MainApp.createFrame(((string)argList[0]), temppoint.X, temppoint.Y);
				if (ficframe == null)
					throw new UndoRedoException("Undo Remove Frame threw Exception!");
				ficframe.PreferredSize = new Size(width, height);

				string framet0type = (string)argList[5];
				string framet0attr = (string)argList[6];
				string framet0code = (string)argList[7];
				string framet0text = (string)argList[8];

				MyCanvas outcanvas = ficframe.getFrame0OutputConnectedToMe();
				// A single space stands for null, because the recorders write " " for null values
				// so that the token slot still exists.
				outcanvas.OutputType = framet0type.Equals(" ") ? null : framet0type;
				outcanvas.OutputAttr = framet0attr.Equals(" ") ? null : framet0attr;
				outcanvas.OutputCode = framet0code.Equals(" ") ? null : framet0code;
				outcanvas.OutputText = framet0text.Equals(" ") ? null : framet0text;
				ficframe.IsNotOccurred = argList[10].Equals("1");
				ficframe.NotOccurredTime = Int32.Parse((string)argList[12]);

				MainApp.panel2.Controls.Add(ficframe);
				ficframe.setEventLabelText();

				// The nested items are the frame's actions. They are restored only after the frame
				// is on the panel, so they can find it.
				foreach (UndoItem temp in _undoitem.Composites)
				{
					undoRemove(temp);
				}
				ficframe.CallCalculateBoxSizeAndRedrawActions();
				return;
			}
			if (type.Equals("Action"))
			{
				// There are 6 arguments: frame name, action name, index, attributes, code, id.
				if (argList.Count != REMOVEACTIONCOUNT)
					throw new UndoRedoException("fel count: " + argList.Count);
				FrameIconComponent ficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (ficframe == null)
					throw new UndoRedoException("FrameIconComponent does not exist");
				int indexInList = int.Parse((string)argList[2]);
				// The index may equal Count, which appends. Anything beyond that throws. For
				// example, with 3 actions, index 3 appends and index 4 throws.
				if (ficframe.actionList.Count < indexInList)
					throw new UndoRedoException("wrong index");
				// The constructor takes its arguments in the order name, id, code, attributes,
				// which is the reverse of their order in the entry.
				ActionListObject alo = new ActionListObject((string)argList[1], (string)argList[5], (string)argList[4], (string)argList[3]);
				if (ficframe.actionList.Count == indexInList)
					ficframe.actionList.Add(alo);
				else
					ficframe.actionList.Insert(indexInList, alo);
				ficframe.CallCalculateBoxSizeAndRedrawActions();
				return;
			}
		}

		///<summary>This method does the redo call for the top item in the redo arraylist</summary>
		public void redo()
		{
			if (redoList.Count == 0)
				return;

			ScenEdit.setFileChanged();

			string delimstring = "\n";
			string type = null;
			string item = null;
			System.Collections.ArrayList argList = new ArrayList();

			UndoItem redoitem = (UndoItem)redoList[redoList.Count -1];
			string tempURS = redoitem.UndoString;
			redoList.RemoveAt(redoList.Count -1);
			undoList.Add(redoitem);
			// The same capacity rule applies here, for the undo list.
			if (undoList.Count > capacity) //if the undo list is larger that how many objects we want to keep, remove the oldest
			{
				undoList.RemoveAt(0);
			}
			updateButtons();

			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(tempURS, delimstring);
			if (tok.HasMoreTokens())
				type = tok.NextToken();
			if (tok.HasMoreTokens())
				item = tok.NextToken();

			try
			{
				if (type.Equals("Remove"))
				{
					redoRemove(redoitem);
					return;
				}

				if (type.Equals("Paste"))
				{
					redoPaste(redoitem);
					return;
				}
			
				if (type.Equals("Change"))
				{
					redoChange(redoitem);
					return;
				}

				while (tok.HasMoreTokens())
				{
					argList.Add(tok.NextToken());
				}

				if (type == null || item == null)
					throw new UndoRedoException("");

				if (type.Equals("Add"))
				{
					redoAdd(item, argList);
				}
			}
			catch (UndoRedoException ure)
			{
				Params.dbPriOut("undo redo exception was caught! " + ure.Message, 2);
			}
		}

		//Redoing a paste operation means re-running the method that was originally used to create the frames.
		private void redoPaste(UndoItem _undoitem)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string pastetype = tok.NextToken();

			if (pastetype.Equals("Composite"))
			{
				// The prefix is 16 characters. What follows it is the description given to Pasted,
				// which is handed back to pasteFromString to rebuild the frames. Only the
				// Composite form is handled.
				int numchars = "Paste\nComposite\n".Length;
				string _tofindpaste = _undoitem.UndoString.Substring(numchars);
				MainApp.pasteFromString(_tofindpaste);
			}
		}

		private void redoAdd(string _item, System.Collections.ArrayList _args)
		{
			if (_item.Equals("FrameIconComponent"))
			{
				if (_args.Count != ADDFRAMECOUNT)
					throw new UndoRedoException("Redo Add Frame threw connection");
				Point temppoint = new Point(Int32.Parse((string)_args[1]), Int32.Parse((string)_args[2]));
				Point temppoint2 = MainApp.getRelPosition(temppoint);
				FrameIconComponent ficframe = MainApp.createFrame((string)_args[0], temppoint2.X, temppoint2.Y);
				if (ficframe == null)
					throw new UndoRedoException("");
				MainApp.panel2.Controls.Add(ficframe);
				return;
			}
			if (_item.Equals("Action"))
			{
				if (_args.Count != ADDACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent ficframe = MainApp.stringToFrameIconComponent((string)_args[0]);
				if (ficframe == null)
					throw new UndoRedoException("");
				ActionListObject alo = new ActionListObject((string)_args[1], (string)_args[4], (string)_args[3], (string)_args[2]);
				ficframe.actionList.Insert(Int32.Parse((string)_args[5]), alo);
				ficframe.CallCalculateBoxSizeAndRedrawActions();
				return;
			}
			if (_item.Equals("Event"))
			{
				if (_args.Count != ADDEVENTCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent ficframe = MainApp.stringToFrameIconComponent((string)_args[1]);
				if (ficframe == null)
					throw new UndoRedoException("");
				MyCanvas mc = ficframe.getCanvasFromPartNum(Convert.ToInt32((string)_args[2]));
				if (mc == null)
					throw new UndoRedoException("");
				mc.OutputType = (string)_args[0];
				mc.OutputAttr = (string)_args[3];
				mc.OutputCode = (string)_args[4];
				mc.OutputText = (string)_args[5];
				ficframe.RestoreText(mc);
				return;
			}
		}

		private void redoChange(UndoItem _undoitem)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string type = tok.NextToken();
			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			while (tok.HasMoreTokens())
				argList.Add(tok.NextToken());

			if (type.Equals("Action"))
			{
				if (argList.Count != CHANGEACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[1]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				for (int i = 0; i < tempficframe.actionList.Count; i++)
				{
					if (((ActionListObject)tempficframe.actionList[i]).Name.Equals((string)argList[0]))
					{
						((ActionListObject)tempficframe.actionList[i]).Attributes = (string)argList[5];
						((ActionListObject)tempficframe.actionList[i]).AssociatedCode = (string)argList[6]; ;
						((ActionListObject)tempficframe.actionList[i]).Identification = (string)argList[7]; ;
						tempficframe.CallCalculateBoxSizeAndRedrawActions();
						return;
					}
				}
				throw new UndoRedoException("");
			}

			if (type.Equals("Event"))
			{
				if (argList.Count != CHANGEEVENTCOUNT)
					throw new UndoRedoException("Wrong number of arguments to undo method");
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[2]);
				MyCanvas tempframe0 = tempficframe.getFrame0OutputConnectedToMe();
				if (tempficframe == null || tempframe0 == null)
					throw new UndoRedoException("");
				
				// Redo reads the new values: 0, 7, 8, 9, 11 and 13. Null or empty new attributes,
				// code and id are recorded as " ", like the old ones.
				if ((string)argList[0] == " ")
					tempframe0.OutputType = null;
				else
					tempframe0.OutputType = (string)argList[0];
				
				if ((string)argList[7] == " ")
					tempframe0.OutputAttr = null;
				else
					tempframe0.OutputAttr = (string)argList[7];
				
				if ((string)argList[8] == " ")
					tempframe0.OutputCode = null;
				else
					tempframe0.OutputCode = (string)argList[8];

				if ((string)argList[9] == " ")
					tempframe0.OutputText = null;
				else
					tempframe0.OutputText = (string)argList[9];

				tempficframe.IsNotOccurred = argList[11].Equals("1");
				tempficframe.NotOccurredTime = Int32.Parse((string)argList[13]);

				tempficframe.setEventLabelText();
				return;
			}
			if (type.Equals("FrameSize"))
			{
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Arguments 3 and 4 are the new width and height.
				Size tempsize = new Size(Convert.ToInt32((string)argList[3]), Convert.ToInt32((string)argList[4]));
				tempficframe.setSize(tempsize);
				return;
			}
			if (type.Equals("FrameLocationComposite"))
			{
				foreach (UndoItem temp in _undoitem.Composites)
					redoChange(temp);
				return;
			}
			if (type.Equals("FrameLocation"))
			{
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Redo applies the recorded offset unchanged, and undo applies its negation.
				Point temppoint = new Point(Convert.ToInt32((string)argList[1]), Convert.ToInt32((string)argList[2]));
				tempficframe.translate(temppoint);
				return;
			}
			if (type.Equals("FrameDisplayName"))
			{
				FrameIconComponent tempficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (tempficframe == null)
					throw new UndoRedoException("");
				// Argument 2 is the new display name.
				tempficframe.SetDisplayTitle((string)argList[2]);
			}
		}

		//this method is fed an UndoItem (undoitem) whose type is Remove, and simply calls that operation again.
		//undoitem's UndoString is defined by the addRemoveFrameToString and addRemoveAction methods
		//note, things done in a composite undoitem are done in reverse order
		private void redoRemove(UndoItem _undoitem)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(_undoitem.UndoString, "\n");
			tok.NextToken();
			string type = tok.NextToken(); //type of undoitem, 'Frame', 'Action', or 'Composite'

			System.Collections.ArrayList argList = new System.Collections.ArrayList();
			while (tok.HasMoreTokens())
				argList.Add(tok.NextToken());

			if (type.Equals("Composite"))
			{
				// Frames are deleted first, then the remaining Remove items, then the location
				// changes are reapplied. Change items are left out of the second pass so that they
				// are not fed to redoRemove.
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Remove\nFrame"))
						redoRemove(temp);
				}
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (!(temp.UndoString.StartsWith("Change") || temp.UndoString.StartsWith("Remove\nFrame")))
					{
						redoRemove(temp);
					}
				}
				foreach (UndoItem temp in _undoitem.Composites)
				{
					if (temp.UndoString.StartsWith("Change\nFrameLocation"))
						redoChange(temp);
				}
				// Connection flags are recomputed once, after all deletions and moves in the
				// composite.
				MainApp.updateAllCanvasConnectionFlags();
				return;
			}
			if (type.Equals("Frame"))
			{
				FrameIconComponent ficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				if (ficframe == null)
					throw new UndoRedoException("");
				ficframe.FrameIconComponent_DeleteCurrentItem();
				return;
			}
			if (type.Equals("Action"))
			{
				if (argList.Count != REMOVEACTIONCOUNT)
					throw new UndoRedoException("");
				FrameIconComponent ficframe = MainApp.stringToFrameIconComponent((string)argList[0]);
				int indexInList = Int32.Parse((string)argList[2]);
				// The action is removed by its recorded index, not by name, so the list must have
				// the same order it had when the removal was recorded.
				if (indexInList >= ficframe.actionList.Count)
					throw new UndoRedoException("");
				ficframe.actionList.RemoveAt(indexInList);
				ficframe.CallCalculateBoxSizeAndRedrawActions();
			}
		}

		///<summary>This method is called by ScenEdit when a frame has been successfully added to the panel</summary>
		public void AddedFrame(string _name, int _x, int _y)
		{
			// Layout is name, x, y. Redo treats x and y as absolute and converts them with
			// getRelPosition.
			string temp = "Add\nFrameIconComponent\n" + _name + "\n" + _x + "\n" + _y;
			UndoItem item = new UndoItem(temp, "\"" + Params.resTranslate("Add Frame") + "\"");
			undoList.Add(item);
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when an action has been successfully added</summary>
		public void AddedAction(string _framename, string _objecttype, string _attr, string _code, string _id, int _indexInActionList)
		{
			// Layout is frame, type, attr, code, id, index, which makes up the 6 arguments
			// ADDACTIONCOUNT expects. Redo inserts at the stored index.
			string temp = "Add\nAction\n" + _framename + "\n" + _objecttype + "\n" + _attr + "\n" + _code + "\n" + _id + "\n" + _indexInActionList.ToString();
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Add Action Item") + "\""));
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when an event has been successfully added</summary>
		public void AddedEvent(string _objectType, string _frameName, int _outputField, string _attributes, string _code, string _id)
		{
			string temp = "Add\nEvent\n" + _objectType + "\n" + _frameName + "\n" + _outputField + "\n" + _attributes + "\n" + _code + "\n" + _id;
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Add Event") + "\""));
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when a frame has had its display name changed.</summary>
		public void ChangedFrameDisplayName(string _frameName, string _oldDisplayName, string _newDisplayName)
		{
			string temp = "Change\nFrameDisplayName\n" + _frameName + "\n" + _oldDisplayName + "\n" + _newDisplayName + "\n";
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Modify Name") + "\""));
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when a frame has had its size changed.</summary>
		public void ChangedFrameSize(string _frameName, Size _previousSize, Size _newSize)
		{
			// Layout is name, previous width, previous height, new width, new height.
			string temp = "Change\nFrameSize\n" + _frameName + "\n" + _previousSize.Width + "\n" + _previousSize.Height + "\n" + _newSize.Width + "\n" + _newSize.Height + "\n";
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Modify Frame Size") + "\""));
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when multiple frames have had their location changed.</summary>
		public void ChangedFrameLocationComposite(System.Collections.Specialized.StringCollection _frameNames, Point _offset)
		{
			// Each child records one frame and the shared offset.
			string temp = "Change\nFrameLocationComposite\n";
			UndoItem item = new UndoItem(temp, "\"" + Params.resTranslate("Move Frames") + "\"");
			foreach (string s in _frameNames)
			{
				item.addComposite(ChangedFrameLocation(s, _offset));
			}
			undoList.Add(item);
			doCommon();
		}

		private UndoItem ChangedFrameLocation(string _frameName, Point _offset)
		{
			string temp = "Change\nFrameLocation\n" + _frameName + "\n" + _offset.X + "\n" + _offset.Y;
			return (new UndoItem(temp, "\"Move Frame\""));
		}

		///<summary>This method is called by the ScenEdit when an action has been successfully changed.</summary>
		public void ChangedAction(string _objectType, string _frameName, string _oldattribs, string _oldCode, string _oldID, string _newAttribs, string _newCode, string _newID)
		{
			string temp = "Change\nAction\n" + _objectType + "\n" + _frameName + "\n" + _oldattribs + "\n" + _oldCode + "\n" + _oldID + "\n" + _newAttribs + "\n" + _newCode + "\n" + _newID;
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Modify Action Item") + "\""));
			doCommon();
		}

		///<summary>This method is called by the ScenEdit when an output has been successfully changed.</summary>
		public void ChangedEvent(string _objectType, string _oldObjectType, string _frameName, int _outputField, string _oldattribs, string
			_oldCode, string _oldID, string _newAttribs, string _newCode, string _newID, bool _oldIsNotPerf, bool _newIsNotPerf, int _oldPerfTime, int _newPerfTime)
		{
			// Null old values become " " so that every token slot is present. Undo turns " " back
			// into null.
			if (_oldObjectType == null)
				_oldObjectType = " ";

			if (_oldattribs == null)
				_oldattribs = " ";
			if (_oldCode == null)
				_oldCode = " ";
			if (_oldID == null)
				_oldID = " ";
			if (_newAttribs == null || _newAttribs.Length == 0)
				_newAttribs = " ";
			if (_newCode == null || _newCode.Length == 0)
				_newCode = " ";
			if (_newID == null || _newID.Length == 0)
				_newID = " ";
			string temp = "Change\nEvent\n"
				+ _objectType + "\n"
				+ _oldObjectType + "\n" 
				+ _frameName + "\n" 
				+ _outputField + "\n" 
				+ _oldattribs + "\n" 
				+ _oldCode + "\n"
				+ _oldID + "\n"
				+ _newAttribs + "\n" 
				+ _newCode + "\n" 
				+ _newID + "\n"
				+ (_oldIsNotPerf ? "1" : "0") + "\n"
				+ (_newIsNotPerf ? "1" : "0") + "\n" 
				+ _oldPerfTime + "\n"
				+ _newPerfTime;
			undoList.Add(new UndoItem(temp, "\"" + Params.resTranslate("Change Event") + "\""));
			doCommon();
		}

		//not for external use.  used to add a removed action to a composite removed frame undoitem.
		private UndoItem RemovedAction(string _frameName, int _indexInList, ActionListObject _alo)
		{
			string temp = "Remove\nAction\n" + _frameName + "\n" + _alo.Name + "\n" + _indexInList + "\n" + _alo.Attributes + "\n" + _alo.AssociatedCode + "\n" + _alo.Identification;
			return (new UndoItem(temp, "\"" + Params.resTranslate("Remove Action Item") + "\""));
		}

		//not for external use.  used to program each different type of remove operation (AddRemoveItem)
		private UndoItem RemovedFrame(FrameIconComponent _fic, string _type, string _attr, string _code, string _text)
		{
			// The position is stored absolute so that it can be restored even if the panel's
			// relative origin has changed. Undo converts it back with getRelPosition.
			Point p = MainApp.getAbsPosition(new Point(_fic.Location.X, _fic.Location.Y));

			if (_type == null)
				_type = " ";
			if (_attr == null)
				_attr = " ";
			if (_code == null)
				_code = " ";
			if (_text == null)
				_text = " ";

			// The two fixed 0 tokens keep the argument count at 13 and the indexes in line with
			// undoRemove.
			string temp = "Remove\nFrame\n"
				+ _fic.nativeID + "\n"
				+ p.X + "\n"
				+ p.Y + "\n"
				+ _fic.PreferredSize.Height + "\n"
				+ _fic.PreferredSize.Width + "\n"
				+ _type + "\n"
				+ _attr + "\n"
				+ _code + "\n"
				+ _text + "\n0\n"
				+ (_fic.IsNotOccurred ? "1" : "0") + "\n0\n"
				+ _fic.NotOccurredTime.ToString();
			UndoItem retVal = new UndoItem(temp, "\"" + Params.resTranslate("Remove Frame") + "\"");

			// The loop starts at 1, so the entry at index 0 of actionList is not recorded as a
			// nested action item. Each recorded action keeps its list index for reinsertion.
			for (int i = 1; i < _fic.actionList.Count; i++)
			{
				int indexInList = i;
				ActionListObject alo = (ActionListObject)_fic.actionList[i];
				UndoItem actionItem = RemovedAction(_fic.nativeID, indexInList, alo);
				retVal.addComposite(actionItem);
			}

			return retVal;
		}

		///<summary>When completing a delete composite function (deleting multiple objects at a time) this method is called for each frame that is deleted.</summary>
		public void addFrameToComposite(FrameIconComponent _fic, string _type, string _attr, string _code, string _text)
		{
			Composite.addComposite(RemovedFrame(_fic, _type, _attr, _code, _text));
		}

		///<summary>When completing a delete composite function (deleting multiple objects at a time) this method is called for each action that is deleted.</summary>
		public void addActionToComposite(string _frameName, int _indexInList, ActionListObject _alo)
		{
			Composite.addComposite(RemovedAction(_frameName, _indexInList, _alo));
		}

		///<summary>When completing a delete composite function (deleting multiple objects at a time) this method is called for each frame that is moved because of the compression.</summary>
		public void addChangeFrameLocationToComposite(string _frameName, Point _offset)
		{
			// Once a location change is added, the whole composite is described as a move,
			// whatever it also removes.
			Composite.Description = "\"Move Selection\"";
			Composite.addComposite(ChangedFrameLocation(_frameName, _offset));
		}

		///<summary>Method is called when the a paste has been successfully completed.</summary>
		//_framesPasted should be a string containing the type of objects pasted.
		public void Pasted(string _desc, System.Collections.ArrayList _frames)
		{
			string temp = "Paste\nComposite\n" + _desc;
			UndoItem item = new UndoItem(temp, "\"" + Params.resTranslate("Paste Selection") + "\"");
			
			// One child per pasted frame name. Undo deletes by these names, while redo uses the
			// description instead.
			foreach (string s in _frames)
				item.addComposite(new UndoItem("Paste\nFrame\n" + s));

			undoList.Add(item);
			doCommon();
		}

		//this method resets the redo list (since it's a new command and the old redo list is now invalid), removes the oldest 
		//undo item if the undo list has exceed capacity, and updates the undo and redo buttons.
		private void doCommon()
		{
			// A new command makes the redo list invalid, so the list is cleared. The undo list
			// then drops its oldest entry if it has grown past capacity.
			redoList.Clear();
			if (undoList.Count > capacity)
			{
				undoList.RemoveAt(0);
			}
			updateButtons();
		}
	}
}
