/*
 * Converts the actions and output events of one frame component from the Als format to the
 * SimJunior format. For each action or output, the type name is looked up first in the inherited
 * conversion table and then in the removal table. A match in the conversion table sends the stored
 * attributes through the item converter's AlsToSimJunior. The result is then rebuilt through a
 * temporary scenario element of that type. A match in the removal table logs a notification and
 * drops the action, or empties the output. Converted actions whose attribute string comes back
 * empty are removed too. Actions are removed only after the loop over them, and the frame is
 * redrawn last.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GraphicControls;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for AlsToSimJuniorConverter.
	/// </summary>
	public class AlsToSimJuniorConverter : TypeConverter
	{
		public AlsToSimJuniorConverter(ScenEdit _se) : base(_se) {}

		/// <summary>
		/// Unlike the ValdaVo-to-SimMom path, an action whose converted attribute string comes back
		/// empty is removed instead of rebuilt.
		/// </summary>
		public override void convert(FrameIconComponent fic)
		{
			/*
			 * We create a new arraylist since we can not iterate over a colection and 
			 * remove/change items in the same operation.
			 */
			ArrayList removedActions = new ArrayList();
			// Actions to drop are only collected here, because removing from fic.actionList inside
			// this foreach would break the enumeration.
			foreach(ActionListObject alo in fic.actionList)
			{
				String oldActionName = alo.Name;
				String oldActionAttr = alo.Attributes;
				String oldIdentification = alo.Identification;	
				// The conversion table is checked first, so a name present in both tables is
				// converted rather than removed.
				if(table.ContainsKey(oldActionName))
				{
					ItemConverter ic = (ItemConverter)table[oldActionName];
					SetProgressText(Params.resTranslate("ConvertingText") + oldActionName +
						Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// The converted string replaces the old one; an empty result is the signal to
					// remove the action further down.
					oldActionAttr =	ic.AlsToSimJunior(oldActionAttr, oldIdentification);
					// A conversion result is logged only if the converter set a notification,
					// whereas removals further down always log one.
					if(ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
					{
						ActionConverterNotificationObject cno = new ActionConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(oldActionName),
							 ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, oldActionName);
						logWindow.addNotificationItem(cno);
					}
					if(oldActionAttr != "")
					{
						// A fresh element of the action's type unpacks the converted string, so
						// the stored attributes, code and identification all come from the same
						// state. Each element is disposed before the next action.
						ScenarioElement tmp = ScenEdit.getScenarioElement(oldActionName);
						tmp.UnPackAttributes(oldActionAttr);
						alo.Attributes = tmp.getAttributes();
						alo.AssociatedCode = tmp.getAssociatedCode();
						alo.Identification = tmp.getIdentification();
						tmp.Dispose();
					}
					else
					{ // Schedule removal of this action
						removedActions.Add(alo);
					}
				}
				else if (removeTable.ContainsKey(oldActionName))
				{
					SetProgressText(Params.resTranslate("RemovingText") + oldActionName +
						Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter ic = (ItemConverter)removeTable[oldActionName];
					// The returned string is discarded; the call is made only so the converter
					// fills the description, previous ID and notification that the next lines
					// read.
					ic.AlsToSimJunior("", oldIdentification);
					ActionConverterNotificationObject cno = new ActionConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(oldActionName),
						ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, oldActionName);
					logWindow.addNotificationItem(cno);
					removedActions.Add(alo);
				}
			}
			// ... and remove these here instead!!
			foreach(ActionListObject alo in removedActions)
				fic.actionList.Remove(alo);

			// Output events follow the same lookup, but a converted output is always rebuilt, even
			// when the converter returns an empty string.
			foreach(MyCanvas outputObj in fic.outputEvents)
			{
				// Outputs with no type, including ones emptied by an earlier removal, are skipped.
				if(outputObj.OutputType == null)
					continue;
				String oldType = outputObj.OutputType;
				String oldAttr = outputObj.OutputAttr;
				// The output's display text serves as its identification for the converter.
				String oldIdentification = outputObj.OutputText;
				if (table.ContainsKey(oldType))
				{
					ItemConverter ic = (ItemConverter)table[oldType];
					SetProgressText(Params.resTranslate("ConvertingText") + oldType +
						Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					oldAttr = ic.AlsToSimJunior(oldAttr, oldIdentification);
					if(ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
					{
						OutputConverterNotificationObject cno = new OutputConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(oldType), ic.ConversionDescription,
							ic.IDBeforeConversion, ic.Notification, outputObj.outputField);
						logWindow.addNotificationItem(cno);
					}
					ScenarioElement tmp = ScenEdit.getScenarioElement(oldType);
					tmp.UnPackAttributes(oldAttr);
					outputObj.OutputAttr = tmp.getAttributes();
					outputObj.OutputCode = tmp.getAssociatedCode();
					outputObj.OutputText = tmp.getIdentification();
					tmp.Dispose();
				}
				else if (removeTable.ContainsKey(oldType))
				{
					SetProgressText(Params.resTranslate("RemovingText") + oldType +
						Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter ic = (ItemConverter)removeTable[oldType];
					ic.AlsToSimJunior("", oldIdentification);
					OutputConverterNotificationObject cno = new OutputConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(oldType), ic.ConversionDescription,
						ic.IDBeforeConversion, ic.Notification, outputObj.outputField);
					logWindow.addNotificationItem(cno);
					// Nulling all four fields leaves the output slot empty, so a later pass skips
					// it at the null check above.
					outputObj.OutputType = null;
					outputObj.OutputCode = null;
					outputObj.OutputAttr = null;
					outputObj.OutputText = null;
					// Outside scenario mode, the connection is looked up on frame 0, not on fic,
					// and the event label of its destination is blanked.
					if(!RuntimeModeController.IsScenarioMode())
					{
						FrameIconComponent frame = MainApp.getFrame0();
						Connection conn = frame.getConnectionFromOutput(outputObj);
						if(conn != null && conn.destComponent != null)
							conn.destComponent.SetEmptyEventLabelText();
					}
				}
			}
			// Box size and drawing are recalculated once, after both the action list and the
			// outputs have changed.
			fic.CallCalculateBoxSizeAndRedrawActions();
		}
	}
}
