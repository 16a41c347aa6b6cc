/*
 * Converts one loaded frame in place using the instance tables, which the caller fills through
 * installConverterItem and installRemoveItem. Action items and output events in table get their
 * attributes converted and then regenerated through a scenario element. Those in removeTable are
 * dropped. Both cases add entries to the log window when the converter reports them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for ValdaVoToAls.
	/// </summary>
	public class ValdaVoToAlsConverter : TypeConverter
	{
		public ValdaVoToAlsConverter(ScenEdit _se) : base(_se) 
		{
		}

		public override void convert(FrameIconComponent fic) 
		{
			// Removals are collected first and applied after the loop, so the action list is not
			// changed while it is being enumerated.
			ArrayList removeCmdList = new ArrayList();

			// Convert the actions that takes place in each condition
			foreach(ActionListObject ao in fic.actionList) 
			{
				string className = ao.Name;
				string attrs = ao.Attributes;
				string ident = ao.Identification;
				
				// table is checked first, so a class present in both tables is converted, not
				// removed.
				if (table.ContainsKey(className)) 
				{
					ItemConverter converter = (ItemConverter)table[className];
					SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// For actions, the identification is passed as the second argument.
					attrs = converter.ValdaVo_to_Als(attrs, ident);

					if (converter.Notification != ConverterNotificationObject.NotificationTypes.NONE) 
					{
						ActionConverterNotificationObject acnobj = new ActionConverterNotificationObject(
							fic.nativeID, 
							fic.GetDisplayTitle(), 
							MainApp.getActionToolTip(className),
							converter.ConversionDescription,
							converter.IDBeforeConversion,
							converter.Notification,
							className
							);	
	
						logWindow.addNotificationItem(acnobj);
					}
					// Get the scenario element
					ScenarioElement se = ScenEdit.getScenarioElement(className);
					// Unpack the attributes that the user just input
					se.UnPackAttributes(attrs);
					// Get the new associated code
					ao.Attributes = se.getAttributes();
					ao.AssociatedCode = se.getAssociatedCode();
					ao.Identification = se.getIdentification();
					se.Dispose();
				} 
				else if (removeTable.ContainsKey(className)) 
				{
					// If this action is supposed to be removed, then mark it as such
					SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter converter = (ItemConverter)removeTable[className];
					// The result is ignored; the call only fills the converter's description and
					// notification, which the log entry below reads.
					converter.ValdaVo_to_Als("", ident);

					ActionConverterNotificationObject acnobj = new ActionConverterNotificationObject(
						fic.nativeID, 
						fic.GetDisplayTitle(), 
						MainApp.getActionToolTip(className),
						converter.ConversionDescription,
						converter.IDBeforeConversion,
						converter.Notification,
						className
						);	
	
					logWindow.addNotificationItem(acnobj);

					removeCmdList.Add(ao);
				} 
			}

			// Remove all of the actions that were marked for removal
			foreach (ActionListObject ao in removeCmdList)
				fic.actionList.Remove(ao);

			foreach (MyCanvas mc in  fic.outputEvents) 
			{
				// Outputs with no type are left as they are.
				if (mc.OutputType == null)
					continue;

				string outputType = mc.OutputType;
				string outputAttr = mc.OutputAttr;
				string outputText = mc.OutputText;
				
				if (table.ContainsKey(outputType)) 
				{
					ItemConverter converter = (ItemConverter)table[outputType];
					SetProgressText(Params.resTranslate("ConvertingText") + outputType + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// For outputs, the output text is passed as the second argument.
					outputAttr = converter.ValdaVo_to_Als(outputAttr, outputText);
						
					if (converter.Notification != ConverterNotificationObject.NotificationTypes.NONE) 
					{
						OutputConverterNotificationObject ocnobj = new OutputConverterNotificationObject(
							fic.nativeID, 
							fic.GetDisplayTitle(), 
							MainApp.getActionToolTip(outputType),
							converter.ConversionDescription,
							converter.IDBeforeConversion,
							converter.Notification,
							mc.outputField
							);	
	
						logWindow.addNotificationItem(ocnobj);
					}
					// Get the scenario element 
					ScenarioElement se = ScenEdit.getScenarioElement(outputType);
					// Unpack the attributes that the user just input
					se.UnPackAttributes(outputAttr);
					// Get the new associated code
					mc.OutputAttr = se.getAttributes();
					mc.OutputCode = se.getAssociatedCode();
					mc.OutputText = se.getIdentification();
					se.Dispose();
				} 
				else if (removeTable.ContainsKey(outputType)) 
				{
					// If this action is supposed to be removed, then mark it as such
					SetProgressText(Params.resTranslate("RemovingText") + outputType + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter converter = (ItemConverter)removeTable[outputType];
					converter.ValdaVo_to_Als("", outputText);

					OutputConverterNotificationObject ocnobj = new OutputConverterNotificationObject(
						fic.nativeID, 
						fic.GetDisplayTitle(), 
						MainApp.getActionToolTip(outputType),
						converter.ConversionDescription,
						converter.IDBeforeConversion,
						converter.Notification,
						mc.outputField
						);	
	
					logWindow.addNotificationItem(ocnobj);

					// Clearing all four fields empties the output slot.
					mc.OutputType = null;
					mc.OutputCode = null;
					mc.OutputAttr = null;
					mc.OutputText = null;

					// Outside scenario mode, the event label on the connected frame in frame 0 is
					// emptied so it no longer names the removed output.
					if (!RuntimeModeController.IsScenarioMode())
					{
						FrameIconComponent fic0 = MainApp.getFrame0();

						Connection conn = fic0.getConnectionFromOutput(mc);
						if (conn != null && conn.destComponent != null)
						{
							conn.destComponent.SetEmptyEventLabelText();
						}
					}
				}
			}

			// Sizes and drawing are recalculated after actions and outputs have changed.
			fic.CallCalculateBoxSizeAndRedrawActions();
		}

	}
}
