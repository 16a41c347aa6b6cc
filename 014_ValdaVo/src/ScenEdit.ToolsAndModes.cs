/*
 * Wires the scenario editor's toolbar buttons, design panel and keyboard to their handlers, sets
 * the tooltips, and switches the form between product modes. A toggle button raises Toggled into
 * onToggleDown, which keeps one tool pressed and then calls toolClicked to set DrawState from the
 * sender. deleteTool_actionPerformed reads that DrawState and only deletes frame items or
 * connections in select mode, grouping the removals into one undo composite. The handlers share
 * toolPressedDown, selectedTool, DrawState and lastKeyDown. Each Set…Mode method sets the
 * RuntimeModeController mode first, reads the profile unless the layout dialog mode flag is set,
 * updates title, logos and menu items, and ends with layoutTools.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using OpenSaveLibrary;
using GraphicControls;
using MySpinBoxControl;
using ICSharpCode.SharpZipLib.Zip;

namespace ValdaVo
{
	public partial class ScenEdit : Form
	{
		#region Initializing Event Handling

		/// <summary>
		/// Every action tool, every event tool and the create-frame, connect and select tools share
		/// the one Toggled handler, so toolClicked has to tell them apart by comparing the sender
		/// with each field.
		/// </summary>
		private void InitializeEventHandling()
		{
			// One shared Toggled handler is kept in standardHandler so onToggleDown can detach and re-attach it
			// around programmatic Active changes.
			this.standardHandler = new System.EventHandler(this.onToggleDown);
			this.commentActionTool.Toggled			+= this.standardHandler;
			this.trendMaxMinActionTool.Toggled		+= this.standardHandler;
			this.timeoutActionTool.Toggled			+= this.standardHandler;
			this.trendActionTool.Toggled			+= this.standardHandler;
			this.vitalSignsActionTool.Toggled		+= this.standardHandler;
			this.breathingActionTool.Toggled		+= this.standardHandler;
			this.vocalSoundActionTool.Toggled		+= this.standardHandler;
			this.airwayActionTool.Toggled			+= this.standardHandler;
			this.genericHandlerActionTool.Toggled	+= this.standardHandler;
			this.auscultationActionTool.Toggled		+= this.standardHandler;
			this.pacingActionTool.Toggled			+= this.standardHandler;
			this.shockActionTool.Toggled			+= this.standardHandler;
			this.bpActionTool.Toggled				+= this.standardHandler;
			this.ecgActionTool.Toggled				+= this.standardHandler;
			this.fontanelleActionTool.Toggled		+= this.standardHandler;
			this.seizureActionTool.Toggled			+= this.standardHandler;
			this.bleedingUtActionTool.Toggled		+= this.standardHandler;
			this.boggyUtActionTool.Toggled			+= this.standardHandler;
			this.urinePressActionTool.Toggled		+= this.standardHandler;
			this.torsoMotionActionTool.Toggled		+= this.standardHandler;
			this.xrayActionTool.Toggled				+= this.standardHandler;
			this.mediaActionTool.Toggled			+= this.standardHandler;
			this.pulseStrengthActionTool.Toggled	+= this.standardHandler;
			this.cardioTocoGraphActionTool.Toggled	+= this.standardHandler;

			this.precordEventTool.Toggled			+= this.standardHandler;
			this.parameterLimitsEventTool.Toggled	+= this.standardHandler;
			this.pulseEventTool.Toggled				+= this.standardHandler;
			this.defibEventTool.Toggled				+= this.standardHandler;
			this.pacingEventTool.Toggled			+= this.standardHandler;
			this.stomachDistentionEventTool.Toggled += this.standardHandler;
			this.abcEventTool.Toggled				+= this.standardHandler;
			this.cprEventTool.Toggled				+= this.standardHandler;
			this.miscEventTool.Toggled				+= this.standardHandler;
			this.medicationEventTool.Toggled		+= this.standardHandler;
			this.timeEventTool.Toggled				+= this.standardHandler;
			this.headTiltChinLiftTool.Toggled		+= this.standardHandler;
			this.eventCommentTool.Toggled			+= this.standardHandler;

			this.createFrameTool.Toggled			+= this.standardHandler;
			this.connectTool.Toggled				+= this.standardHandler;
			this.selectTool.Toggled					+= this.standardHandler;

			// Delete is a plain Click rather than a toggle, so it never changes DrawState and goes
			// through onDelete's repeat check instead.
			this.deleteTool.Click += new System.EventHandler(this.onDelete);


			// Only the MouseDown delegate is kept in a field (panel2MouseDownHandler); the
			// MouseUp, MouseMove and MouseLeave delegates are created inline and not stored.
			this.panel2MouseDownHandler = new System.Windows.Forms.MouseEventHandler (this.bigPanel_MouseDown);
			this.panel2.MouseDown					+= this.panel2MouseDownHandler;
			this.panel2.MouseUp						+= new MouseEventHandler(this.bigPanel_MouseUp);
			this.panel2.MouseMove					+= new MouseEventHandler(this.BigPanel_MouseMove);
			this.panel2.MouseLeave	+= new System.EventHandler(this.bigPanel_MouseLeave);

			// The form's KeyDown, not panel2's, feeds OnPanelKeyPressed, so Delete, Ctrl+C and
			// Ctrl+V are seen whichever child has focus, as long as the form receives the key.
			this.KeyDown							+= new System.Windows.Forms.KeyEventHandler(this.OnPanelKeyPressed);


			// printHandler and helpHandler are only created here; no control is subscribed to
			// either of them in this method.
			this.printHandler = new System.EventHandler(this.onPrint);
			this.helpHandler = new System.EventHandler(this.onHelp);

			// newTool's handler is taken from newHandler, which is not assigned in this method, so it must
			// already be set before this runs or the subscription adds nothing.
			this.newTool.Click += this.newHandler;
		}

		#region ToolTip

		/// <summary>
		/// Tooltips appear and reappear after 200 ms. Each text is looked up through
		/// Params.resTranslate by resource key, and some keys do not follow the control name, e.g.
		/// vocalSoundActionTool uses "vocalActionToolText", pacingEventTool
		/// "pacingDetEventToolText" and connectTool "linkFramesToolText"; getActionToolTip uses the
		/// same keys so frame item tooltips match the toolbar.
		/// </summary>
		private void InitializeToolTip()
		{
			this.toolTip.InitialDelay = 200;
			this.toolTip.ReshowDelay = 200;
			this.toolTip.SetToolTip(this.mediaActionTool, Params.resTranslate( "mediaActionToolText" ) );
			this.toolTip.SetToolTip(this.xrayActionTool, Params.resTranslate( "xrayActionToolText" ) );
			this.toolTip.SetToolTip(this.pacingActionTool, Params.resTranslate( "pacingActionToolText" ) );
			this.toolTip.SetToolTip(this.ecgActionTool, Params.resTranslate( "ecgActionToolText" ) );
			this.toolTip.SetToolTip(this.auscultationActionTool, Params.resTranslate( "auscultationActionToolText" ) );
			this.toolTip.SetToolTip(this.airwayActionTool, Params.resTranslate( "airwayActionToolText" ) );
			this.toolTip.SetToolTip(this.timeoutActionTool, Params.resTranslate("timeoutActionToolText"));
			this.toolTip.SetToolTip(this.shockActionTool, Params.resTranslate( "shockActionToolText" ) );
			this.toolTip.SetToolTip(this.vitalSignsActionTool, Params.resTranslate( "vitalSignsActionToolText" ) );
			this.toolTip.SetToolTip(this.breathingActionTool, Params.resTranslate( "breathingActionToolText" ) );
			this.toolTip.SetToolTip(this.pulseStrengthActionTool, Params.resTranslate( "pulseStrengthActionToolText" ) );
			this.toolTip.SetToolTip(this.vocalSoundActionTool, Params.resTranslate("vocalActionToolText"));
			this.toolTip.SetToolTip(this.genericHandlerActionTool, Params.resTranslate("genericHandlerActionToolText"));
			this.toolTip.SetToolTip(this.bpActionTool, Params.resTranslate("bpActionToolText"));			
			this.toolTip.SetToolTip(this.trendActionTool, Params.resTranslate( "trendActionToolText" ) );
			this.toolTip.SetToolTip(this.trendMaxMinActionTool, Params.resTranslate( "trendMaxMinActionToolText" ) );
			this.toolTip.SetToolTip(this.commentActionTool, Params.resTranslate( "commentActionToolText" ) );
			this.toolTip.SetToolTip(this.fontanelleActionTool, Params.resTranslate("fontanelleActionToolText") );
			this.toolTip.SetToolTip(this.seizureActionTool, Params.resTranslate("seizureActionToolText") );
			this.toolTip.SetToolTip(this.cardioTocoGraphActionTool, Params.resTranslate("cardioTocoGraphActionToolText") );
			this.toolTip.SetToolTip(this.boggyUtActionTool, Params.resTranslate("boggyUtActionToolText") );
			this.toolTip.SetToolTip(this.bleedingUtActionTool, Params.resTranslate("bleedingUtActionToolText") );
			this.toolTip.SetToolTip(this.urinePressActionTool, Params.resTranslate("urinePressActionToolText") );
			this.toolTip.SetToolTip(this.torsoMotionActionTool, Params.resTranslate("torsoMotionActionToolText") );

			this.toolTip.SetToolTip(this.precordEventTool, Params.resTranslate( "precordEventToolText" ) );
			this.toolTip.SetToolTip(this.parameterLimitsEventTool, Params.resTranslate("parameterLimitsToolText" ) );
			this.toolTip.SetToolTip(this.pulseEventTool, Params.resTranslate( "pulseEventToolText" ) );
			this.toolTip.SetToolTip(this.defibEventTool, Params.resTranslate( "defibEventToolText" ) );
			this.toolTip.SetToolTip(this.pacingEventTool, Params.resTranslate( "pacingDetEventToolText" ) );
			this.toolTip.SetToolTip(this.stomachDistentionEventTool, Params.resTranslate( "stomachDistEventToolText" ) );
			this.toolTip.SetToolTip(this.abcEventTool, Params.resTranslate( "abcEventToolText" ) );
			this.toolTip.SetToolTip(this.cprEventTool, Params.resTranslate( "cprEventToolText" ) );
			this.toolTip.SetToolTip(this.miscEventTool, Params.resTranslate( "miscEventToolText" ) );
			this.toolTip.SetToolTip(this.medicationEventTool, Params.resTranslate( "medicationEventToolText" ) );
			this.toolTip.SetToolTip(this.timeEventTool, Params.resTranslate( "timeEventToolText" ) );
			this.toolTip.SetToolTip(this.headTiltChinLiftTool, Params.resTranslate( "headTiltChinLiftEventToolText" ) ); 
			this.toolTip.SetToolTip(this.eventCommentTool, Params.resTranslate( "eventCommentToolText" ) );

			this.toolTip.SetToolTip(this.newTool, Params.resTranslate("newToolText") );
			this.toolTip.SetToolTip(this.loadTool, Params.resTranslate("openScenarioToolText") );
			this.toolTip.SetToolTip(this.saveTool, Params.resTranslate("saveToolText") );
			this.toolTip.SetToolTip(this.printTool, Params.resTranslate("printToolText") );
			this.toolTip.SetToolTip(this.helpTool, Params.resTranslate("helpToolText") );			
			this.toolTip.SetToolTip(this.connectTool, Params.resTranslate("linkFramesToolText") );
			this.toolTip.SetToolTip(this.createFrameTool, Params.resTranslate("createFramesToolText") );
			this.toolTip.SetToolTip(this.selectTool, Params.resTranslate("selectToolText") );
			this.toolTip.SetToolTip(this.deleteTool, Params.resTranslate("deleteToolText") );
			this.toolTip.SetToolTip(this.undoTool, Params.resTranslate("undoToolText") );
		}

		/// <summary>
		/// Every child of panel2 is cast to BaseFrameIconComponent by the foreach, so a child of
		/// another type throws InvalidCastException. Invalidate(false) repaints panel2 without
		/// invalidating its children.
		/// </summary>
		public void clearAllFrameHighlight()
		{
			foreach(BaseFrameIconComponent si in this.panel2.Controls)
			{				
				si.IsHighlighted = false;			
				si.RemoveAllHighlights();
			}
			this.panel2.Invalidate(false);
		}
    
		/// <summary>
		/// Only the first highlighted icon in Controls order is scrolled into view; with none
		/// highlighted nothing moves.
		/// </summary>
		public void scrollHighlightedFrameIntoView()
		{
			foreach(BaseFrameIconComponent si in this.panel2.Controls)
			{
				if(si.IsHighlighted)
				{
					this.panel2.ScrollControlIntoView(si);
					return;
				}
			}
		}
 
		/// <summary>
		/// Maps an action or event class name to the resource key of its toolbar tooltip, by
		/// ordinal, case-sensitive string comparison in a fixed if/else chain. Some names share a
		/// text: CommentAction and DebriefCommentAction, and both HeadTilt_ChinLift names. An
		/// unknown name throws ArgumentException, and a null name throws NullReferenceException at
		/// the first Equals.
		/// </summary>
		public string getActionToolTip(String theClass)
		{
			// Four of the branches compare against the ident constants of ValdaVo.Resources string
			// classes instead of literals, so renaming those classes' ident values changes which
			// names match here.
			if(theClass.Equals( "SetPaceCaptureLevel"))
				return Params.resTranslate( "pacingActionToolText" );			
			else if(theClass.Equals("SoundAction"))
				return Params.resTranslate( "auscultationActionToolText" );	
			else if(theClass.Equals("AirwayAction"))
				return Params.resTranslate( "airwayActionToolText" );
			else if(theClass.Equals("TimeoutAction"))
				return Params.resTranslate("timeoutActionToolText");
			else if(theClass.Equals( "SetECG" ))
				return Params.resTranslate( "ecgActionToolText" );
			
			else if(theClass.Equals("DefibEnabled"))				
				return Params.resTranslate( "shockActionToolText" );
			
			else if( theClass.Equals( "VitalSignsAction"))
				return Params.resTranslate( "vitalSignsActionToolText" );
			
			else if( theClass.Equals( "BreathingAction"))
				return Params.resTranslate( "breathingActionToolText" );	

			else if( theClass.Equals( "VocalSoundsAction"))
				return Params.resTranslate( "vocalActionToolText" );

			else if(theClass.Equals("BPAction"))
				return Params.resTranslate("bpActionToolText");

			else if(theClass.Equals("TrendAction"))
				return Params.resTranslate( "trendActionToolText" );

			else if(theClass.Equals("GenericHandlerAction"))
				return Params.resTranslate( "genericHandlerActionToolText" );

			else if( theClass.Equals( "TrendMaxMinAction"))
				return Params.resTranslate( "trendMaxMinActionToolText" );	
			
			else if(theClass.Equals("CommentAction"))
				return Params.resTranslate("commentActionToolText" );

			else if(theClass.Equals("DebriefCommentAction"))
				return Params.resTranslate("commentActionToolText" );

			else if(theClass.Equals("FontanelleAction"))
				return Params.resTranslate("fontanelleActionToolText");

			else if( theClass.Equals( ValdaVo.Resources.SeizureStrings.ident ) )
				return Params.resTranslate("seizureActionToolText");
				
			else if( theClass.Equals( ValdaVo.Resources.UterusBleedStrings.ident ) )
				return Params.resTranslate("BleedingUtActionToolText");

			else if( theClass.Equals( ValdaVo.Resources.BoggyUterusStrings.ident ) )
				return Params.resTranslate("BoggyUtActionToolText");

			else if( theClass.Equals( ValdaVo.Resources.UrinePressureStrings.ident ) )
				return Params.resTranslate("UrinePressActionToolText");

			else if(theClass.Equals("TorsoMotionAction"))
				return Params.resTranslate("torsoMotionActionToolText");

			else if(theClass.Equals("PulseStrengthAction"))
				return Params.resTranslate("pulseStrengthActionToolText");

			else if( theClass.Equals( "CardioTocoGraphAction" ) )
				return Params.resTranslate("cardioTocoGraphActionToolText");

			else if(theClass.Equals("ParameterLimitsEvent"))
				return Params.resTranslate("parameterLimitsToolText" );

			else if(theClass.Equals("PrecordialThumpEvent"))
				return Params.resTranslate( "precordEventToolText" );

			else if(theClass.Equals("PulseCheckEvent"))
				return Params.resTranslate( "pulseEventToolText" );

			else if(theClass.Equals("DefibEvent"))
				return Params.resTranslate( "defibEventToolText" );

			else if(theClass.Equals("PacingEvent"))
				return Params.resTranslate( "pacingDetEventToolText" );

			else if(theClass.Equals("StomachDistentionEvent"))
				return Params.resTranslate( "stomachDistEventToolText" );

			else if(theClass.Equals("ABCActionEvent"))
				return Params.resTranslate( "abcEventToolText" );

			else if(theClass.Equals("CPREvent"))
				return Params.resTranslate( "cprEventToolText" );

			else if(theClass.Equals("MiscActionEvent"))
				return Params.resTranslate( "miscEventToolText" );

			else if(theClass.Equals("MedicationEvent"))
				return Params.resTranslate( "medicationEventToolText" );

			else if(theClass.Equals("TimeEvent"))
				return Params.resTranslate( "timeEventToolText" );

			else if(theClass.Equals("HeadTilt_ChinLift_Event"))
				return Params.resTranslate( "headTiltChinLiftEventToolText" ); 

			else if(theClass.Equals("HeadTilt_ChinLift_Event_Seperate"))
				return Params.resTranslate( "headTiltChinLiftEventToolText" ); 

			else
				throw new ArgumentException("Tooltip for class doesn't exist. theClass is: " + theClass);
		}        
		#endregion

		/// <summary>
		/// Keeps at most one tool pressed: clicking the pressed tool again cannot release it, and
		/// pressing another releases the previous one. Active is set with standardHandler detached
		/// so the Toggled raised by that assignment does not re-enter this method.
		/// </summary>
		private void onToggleDown(Object sender, System.EventArgs e)
		{
			GraphicToggleButton tool = (GraphicToggleButton)sender;
			// A toggle arriving less than 500 ms after latestOpenFileDialog is discarded: all
			// tools are deselected and toolClicked is not reached, so selectedTool and DrawState
			// keep their previous values.
			if (System.DateTime.Now - latestOpenFileDialog < TimeSpan.FromMilliseconds(500))
			{
				deselectAllTools();
				return;
			}

			// The already pressed tool was just toggled off by the click, so it is forced back to
			// Active and toolPressedDown stays the same.
			if (toolPressedDown != null && toolPressedDown == tool)
			{
				tool.Toggled -= this.standardHandler;
				tool.Active = true;
				tool.Toggled += this.standardHandler;
			}
			else if (tool.Active)
			{
				// A newly activated tool first releases the one recorded in toolPressedDown, then
				// becomes the new toolPressedDown.
				deselectToolPressedDown();
				tool.Toggled -= this.standardHandler;
				tool.Active = true;
				tool.Toggled += this.standardHandler;
				toolPressedDown = tool;
			}

			// Runs on every path that passed the 500 ms check, including a tool that is now
			// inactive and was not toolPressedDown, which still becomes selectedTool.
			toolClicked(sender, e);
		}

		/// <summary>
		/// DrawState codes: 1 is select mode (the only mode in which delete removes anything), 2
		/// creates frames, 3 connects frames, and 4 covers every other tool; e.g. clicking
		/// medicationEventTool gives 4, clicking selectTool gives 1.
		/// </summary>
		protected void toolClicked(Object sender, System.EventArgs e ) 
		{
			this.selectedTool = sender;			
			this.DrawState = 4;
			if( this.selectedTool == this.createFrameTool )
				this.DrawState = 2;
			else if( this.selectedTool == this.connectTool )
				this.DrawState = 3;
			else if( this.selectedTool == this.selectTool )
				this.DrawState = 1;
		}

		/// <summary>
		/// The toolbar print button reuses the menu's print handler, so both entry points print the
		/// same way.
		/// </summary>
		private void onPrint(Object sender, System.EventArgs e)
		{
			this.OnMenuPrint(sender, e);
		}

		#region A work around menu to GUI Programe


		/// <summary>
		/// The viewer is started only if both the help file and the viewer executable exist under
		/// Params.CodeBase; otherwise the click does nothing and shows no message. The help path is
		/// quoted so a CodeBase containing spaces stays one argument, followed by the
		/// "ScenarioEditor" argument.
		/// </summary>
		private void onHelp(Object sender, System.EventArgs e)
		{
			if (System.IO.File.Exists(Path.Combine(Params.CodeBase, Params.HELP_PATH)))
			{
				if (System.IO.File.Exists(Path.Combine(Params.CodeBase, Params.HELP_FILE_VIEWER)))
				{
					System.Diagnostics.Process.Start( Path.Combine(Params.CodeBase, Params.HELP_FILE_VIEWER),
						"\"" + Path.Combine(Params.CodeBase, Params.HELP_PATH) + "\" ScenarioEditor");
				}
			}
		}

	
		/// <summary>
		/// Any exception from undo is swallowed; ex.ToString() is called only to use the variable
		/// and its result is discarded.
		/// </summary>
		void OnUndoClicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				this.undoRedoManager.undo();
			}
			catch (System.Exception ex)
			{
				// if undo redo buffer not connected correctly, this exception throw will be ignored.
				ex.ToString();
			}
		}

		/// <summary>
		/// Same as undo: any exception from redo is caught and dropped without feedback.
		/// </summary>
		void OnRedoClicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				this.undoRedoManager.redo();
			}
			catch (System.Exception ex)
			{
				// if undo redo buffer not connected correctly, this exception throw will be ignored.
				ex.ToString();
			}
		}

		#endregion

		/// <summary>
		/// Deletion runs only when the last recorded key was not Delete, and lastKeyDown is then
		/// set to Delete either way; so after a Delete keypress or a click, a further click does
		/// nothing until OnPanelKeyPressed records some other key.
		/// </summary>
		private void onDelete(Object sender, System.EventArgs e)
		{
			if (!Keys.Delete.ToString().Equals(lastKeyDown))
				this.deleteTool_actionPerformed();
			this.lastKeyDown = Keys.Delete.ToString();
		}

		/// <summary>
		/// Outside select mode (DrawState other than 1) the call only clears the selection. In
		/// select mode each frame icon deletes its own selected item, and a selected connection is
		/// removed only when no frame item was deleted. The composite either becomes one undo step
		/// and marks the file changed, or is reset with a beep when empty.
		/// </summary>
		public void deleteTool_actionPerformed()
		{
			bool anyFrameDeleted = false;

			// check highlight on frame icons
			if (this.DrawState != 1)
			{
				this.unselectAll();
			}
			else
			{
				// the mode is DRAW_SELECT

				//	Save the title to undo when it is a frame
				this.undoRedoManager.startComposite();

				int nrComponents = this.panel2.Controls.Count;
				for (int i = 0; i < nrComponents; i++)
				{
					// Every child of panel2 is cast to FrameIconComponent here, a stricter type
					// than the BaseFrameIconComponent used by the highlight methods.
					FrameIconComponent aFrameIconComponent = (ValdaVo.FrameIconComponent)this.panel2.Controls[i];
					
					// Return 1 means the whole icon left panel2; return 2 means the icon stays but
					// something it referenced changed, so only the external file lists are
					// refreshed.
					int returnCode = aFrameIconComponent.deleteTheSelectedFrameItem();
					// >= 1 means something was deleted
					if( returnCode > 0)
					{
						anyFrameDeleted = true;
						if (returnCode == 1)
						{
							// The title is read from the removed component still held in
							// aFrameIconComponent, so its name mapping can be dropped after it
							// left the panel.
							this.removeNameMapping(aFrameIconComponent.GetDisplayTitle());
							ExternalFileManager.get().updateFileLists();

							// UNDO stuff
							this.undoRedoManager.addFrameToComposite(aFrameIconComponent);
							// Controls shift down after a removal, so the index and the bound are
							// both reduced. With three icons, removing the one at index 1 moves
							// the old index 2 to 1; i goes back to 0, the loop's i++ visits index
							// 1 again, and the loop stops at the new count of 2.
							i--; // everything moved, so go back one and look at the next icon
							nrComponents--; // one icon was deleted, so panel has one less icon then before
						}
						else if (returnCode == 2)
							ExternalFileManager.get().updateFileLists();
					}
				} // end for loop

				// A single delete removes either frame items or one connection, never both in the
				// same call.
				if(!anyFrameDeleted)
					this.removeSelectedConnection();

				// make sure not connections are selected after deletion for each mode change, should be still not selected, but do it anyway
				foreach(Connection conn in this.theConnections)
					conn.isSelected = false;
			    
				// An empty composite means nothing undoable was recorded, so the user hears a
				// beep, the open composite is discarded and the file is not marked changed.
				if (this.undoRedoManager.CompositeCount != 0)
				{
					this.undoRedoManager.finishComposite();

					setFileChanged();
				}
				else
				{
					this.sendTheBeep();
					this.undoRedoManager.resetComposite();
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Because lastKeyDown is set to Delete after a Delete press, auto-repeat while the key is
		/// held deletes only once, and any other key re-arms it. Copy and paste need Control as the
		/// only modifier, since ModifierKeys is compared for equality: Ctrl+Shift+C does not copy.
		/// </summary>
		private void OnPanelKeyPressed(object sender, System.Windows.Forms.KeyEventArgs ke)
		{
			if (ke.KeyCode == Keys.Delete && !Keys.Delete.ToString().Equals(lastKeyDown))
				this.deleteTool_actionPerformed();
			else if (ke.KeyCode == Keys.C)
			{
				if (Control.ModifierKeys == Keys.Control)
					bigPanel_copyFrames();
			}
			else if (ke.KeyCode == Keys.V)
			{
				if (Control.ModifierKeys == Keys.Control)
					bigPanel_pasteFrames();
			}

			this.lastKeyDown = ke.KeyCode.ToString();
		}

		#region Changes

		#region UI mode setting
		
		/// <summary>
		/// Shows configureRemoteMenuItem, hides the fontanelle, torso motion and head-tilt tools
		/// and shows precordEventTool, which SetAlsIAMode hides. Every mode setter calls
		/// setRunningMode before layoutTools.
		/// </summary>
		private void SetValdaVoMode()
		{			
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.VALDAVO);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}
			this.configureRemoteMenuItem.Visible = true;
			this.fontanelleActionTool.Visible = false;
			this.torsoMotionActionTool.Visible = false;
			this.headTiltChinLiftTool.Visible = false;
			this.precordEventTool.Visible = true;

			this.Text = Params.resTranslate("Zalrevel Scenario Editor for ValdaVo");
			ScenEdit.windowTitle = this.Text;
			this.convertToFromMenuItem.Text = Params.resTranslate( "menuItemConvertToFrom" ) + " SimBaby";
			
			this.logoPictureBoxValdaVo.Visible = true;
			this.logoPictureBoxSimBaby.Visible = false;
			this.logoPictureBoxSimNewB.Visible = false;
			this.logoPictureBoxAlsIA.Visible = false;
			this.logoPictureBoxSimMom.Visible = false;
			this.logoPictureBoxSimJunior.Visible = false;
			layoutTools();

            // The Contains check prevents inserting configureRemoteMenuItem twice when this mode
            // is set again. Inserting at index 5 requires the second top-level menu to already
            // hold at least five items.
            if (!this.mainMenu1.MenuItems[1].MenuItems.Contains(this.configureRemoteMenuItem))
                this.mainMenu1.MenuItems[1].MenuItems.Add(5, this.configureRemoteMenuItem);
		}

		/// <summary>
		/// Unlike SetValdaVoMode, this sets no individual tool Visible flags; the convert items
		/// point to ValdaVo and SimNewB.
		/// </summary>
		private void SetSimBabyMode()
		{
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMBABY);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}
			
			this.Text = Params.resTranslate("Zalrevel Scenario Editor for SimBaby");
			ScenEdit.windowTitle = this.Text;
			this.convertToFromMenuItem.Text = Params.resTranslate( "menuItemConvertToFrom" ) + " ValdaVo";
			this.convertToSimNewB.Text = Params.resTranslate("menuItemConvertToFrom") + " SimNewB";
			this.configureRemoteMenuItem.Visible = true;

			this.logoPictureBoxSimBaby.Visible = true;
			this.logoPictureBoxSimNewB.Visible = false;
			this.logoPictureBoxValdaVo.Visible = false;
			this.logoPictureBoxAlsIA.Visible = false;
			this.logoPictureBoxSimMom.Visible = false;
			this.logoPictureBoxSimJunior.Visible = false;
			layoutTools();

            // The item is set Visible above but is also taken out of the second top-level menu;
            // the Contains guard lets this run when the item is already absent.
            if (this.mainMenu1.MenuItems[1].MenuItems.Contains(this.configureRemoteMenuItem))
			    this.mainMenu1.MenuItems[1].MenuItems.Remove(this.configureRemoteMenuItem);
		}

		/// <summary>
		/// Hides configureRemoteMenuItem but, unlike the other modes, neither adds it to nor
		/// removes it from the menu collection.
		/// </summary>
		private void SetSimJuniorMode()
		{
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMJUNIOR);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}

			this.Text = Params.resTranslate("Zalrevel Scenario Editor for SimJunior");
			ScenEdit.windowTitle = this.Text;
			this.convertToFromMenuItem.Text = Params.resTranslate( "menuItemConvertToFrom" ) + " ValdaVo";
			this.convertToSimNewB.Text = Params.resTranslate("menuItemConvertToFrom") + " SimNewB";
			this.configureRemoteMenuItem.Visible = false;

			this.logoPictureBoxAlsIA.Visible = false;
			this.logoPictureBoxSimBaby.Visible = false;
			this.logoPictureBoxSimJunior.Visible = true;
			this.logoPictureBoxValdaVo.Visible = false;
			this.logoPictureBoxSimMom.Visible = false;
			this.logoPictureBoxSimNewB.Visible = false;
			layoutTools();
		}
				/// <summary>
				/// Same steps as SetSimJuniorMode with the SimMom title and logo.
				/// </summary>
				private void SetSimMomMode()
		{
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SIMMOM);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}

			this.Text = Params.resTranslate("Zalrevel Scenario Editor for SimMom");
			ScenEdit.windowTitle = this.Text;
			this.convertToFromMenuItem.Text = Params.resTranslate( "menuItemConvertToFrom" ) + " ValdaVo";
			this.convertToSimNewB.Text = Params.resTranslate("menuItemConvertToFrom") + " SimNewB";
			this.configureRemoteMenuItem.Visible = false;

			this.logoPictureBoxAlsIA.Visible = false;
			this.logoPictureBoxSimNewB.Visible = false;
			this.logoPictureBoxSimBaby.Visible = false;
			this.logoPictureBoxValdaVo.Visible = false;
			this.logoPictureBoxSimMom.Visible = true;
			this.logoPictureBoxSimJunior.Visible = false;
			layoutTools();
		}

		/// <summary>
		/// The SimNewB logo is moved to the SimBaby logo's position so it takes that slot, and
		/// convertOldMenuItem is hidden in this mode only; no other setter makes it visible again.
		/// </summary>
		private void SetSimNewBMode()
		{
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.SimNewB);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}
			
			this.Text = Params.resTranslate( "SimNewB Advanced Scenario Editor" );
			ScenEdit.windowTitle = this.Text;
			this.configureRemoteMenuItem.Visible = true;
            
			this.logoPictureBoxSimBaby.Visible = false;
			this.logoPictureBoxValdaVo.Visible = false;
			this.logoPictureBoxSimNewB.Visible = true;
			this.logoPictureBoxSimNewB.Location = new System.Drawing.Point(this.logoPictureBoxSimBaby.Location.X,this.logoPictureBoxSimBaby.Location.Y);
			this.convertOldMenuItem.Visible = false;
			this.logoPictureBoxAlsIA.Visible = false;
			this.logoPictureBoxSimMom.Visible = false;

			//Switch Tool for SimNewB
			layoutTools();

            if (this.mainMenu1.MenuItems[1].MenuItems.Contains(this.configureRemoteMenuItem))
			    this.mainMenu1.MenuItems[1].MenuItems.Remove(this.configureRemoteMenuItem);
		}

		/// <summary>
		/// Hides precordEventTool; among these setters only SetValdaVoMode shows it again.
		/// </summary>
		private void SetAlsIAMode()
		{
			RuntimeModeController.setRunningMode(RuntimeModeController.RuntimeMode.AlsIA);
			if (!applicationStartedInLayoutDialogMode)
			{
				Params.dbPriOut("Reading profile data...", Params.LogLevel.VERBOSE);
				getCurrentProfile();
			}

			this.Text = Params.resTranslate("Scenario Editor for ALS Instructor Application");
			ScenEdit.windowTitle = this.Text;
			this.configureRemoteMenuItem.Visible = true;

			this.logoPictureBoxSimBaby.Visible = false;
			this.logoPictureBoxValdaVo.Visible = false;
			this.logoPictureBoxSimNewB.Visible = false;
			this.logoPictureBoxAlsIA.Visible = true;
			this.logoPictureBoxSimMom.Visible = false;
			this.precordEventTool.Visible = false;

			//Switch Tool for AlsIA
			layoutTools();

			if (this.mainMenu1.MenuItems[1].MenuItems.Contains(this.configureRemoteMenuItem))
				this.mainMenu1.MenuItems[1].MenuItems.Remove(this.configureRemoteMenuItem);
		}
		#endregion
		#endregion

		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool IsHandlerMode()
		{
			return false;
		}
	}
}
