/*
 * Converts one frame's actions and output events with the item converters held in the inherited
 * tables. An item whose name is in table gets new attributes from its ItemConverter, which are
 * then normalised by a round trip through a fresh ScenarioElement. An item whose name is in
 * removeTable is logged and removed: actions leave fic.actionList after the loop, and output slots
 * are blanked in place. Progress text and notifications go to the inherited progress display and
 * logWindow. The frame's sizes are recalculated once, at the end.
 */
using ValdaVo;
using System.Collections;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for ValdaVoToAlsConverter.
	/// </summary>
	public class ValdaVoToAlsConverter : TypeConverter
	{
		public ValdaVoToAlsConverter(ScenEdit _se) : base(_se)
		{
		}


public override void convert(FrameIconComponent fic)
{
    // Actions to remove are collected here and removed after the loop, because the foreach is
    // still enumerating fic.actionList.
    ArrayList actionListObjectsThatNeedRemoving = new ArrayList();

    // check all action list objects
    foreach(object o in fic.actionList)
    {
        ActionListObject alo = (ActionListObject)o;
        string actionName = alo.Name;
        string attr = alo.Attributes;
        string id = alo.Identification;

        // table is checked before removeTable, so a name found in both is converted rather than
        // removed.
        if(table.ContainsKey(actionName))
        {
            ItemConverter itemConverter = (ItemConverter)table[actionName];
            
            SetProgressText(Params.resTranslate("ConvertingText") + actionName + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
            
            // Returns the new attributes; Notification, ConversionDescription and
            // IDBeforeConversion are read after this call.
            attr = itemConverter.ValdaVo_to_Als(attr, id);

            if(itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE)
            {
                ActionConverterNotificationObject notificationItem = new ActionConverterNotificationObject(
                    fic.nativeID, fic.GetDisplayTitle(),
                    MainApp.getActionToolTip(actionName),
                    itemConverter.ConversionDescription,
                    itemConverter.IDBeforeConversion,
                    itemConverter.Notification, actionName);

                logWindow.addNotificationItem(notificationItem);
            }
            
            // A fresh element unpacks the converted attributes, and its getters produce matching
            // attributes, code and identification. For example, "released" on the stomach
            // distention event gives code ending "== $OFF)". The element exists only for this
            // round trip, so it is disposed afterwards.
            ScenarioElement se = ScenEdit.getScenarioElement(actionName);

            se.UnPackAttributes(attr);

            alo.Attributes = se.getAttributes();
            alo.AssociatedCode = se.getAssociatedCode();
            alo.Identification = se.getIdentification();

            se.Dispose();
        }
        else if(removeTable.ContainsKey(actionName))
        {
            SetProgressText(Params.resTranslate("RemovingText") + actionName + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
            ItemConverter itemConverter = (ItemConverter)removeTable[actionName];
            // The result is discarded, because the call only fills the notification fields.
            // Removals are logged even when Notification is NONE.
            itemConverter.ValdaVo_to_Als("", id);
            ActionConverterNotificationObject notificationItem = new ActionConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(),
                MainApp.getActionToolTip(actionName),
                itemConverter.ConversionDescription,
                itemConverter.IDBeforeConversion,
                itemConverter.Notification, actionName);
            logWindow.addNotificationItem(notificationItem);
            actionListObjectsThatNeedRemoving.Add(alo);
            
        }// if table.ContainsKey
        
        
    }

    foreach(object o in actionListObjectsThatNeedRemoving)
    {
        ActionListObject alo = (ActionListObject)o;
        fic.actionList.Remove(alo);
    }
    
    // check all output events
    foreach(MyCanvas outputCanvas in fic.outputEvents)
    {
        // Output slots that have no type are skipped.
        if (outputCanvas.OutputType == null)
            continue;

        string outputType = outputCanvas.OutputType;
        string outputAttr = outputCanvas.OutputAttr;
        string outputText = outputCanvas.OutputText;

            
        if(table.ContainsKey(outputType))
        {
            ItemConverter itemConverter = (ItemConverter)table[outputType];

            SetProgressText(Params.resTranslate("ConvertingText") + outputType + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
            outputAttr = itemConverter.ValdaVo_to_Als(outputAttr, outputText);

            if(itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE)
            {
                OutputConverterNotificationObject outputNotificationItem = new OutputConverterNotificationObject(
                    fic.nativeID, fic.GetDisplayTitle(),
                    MainApp.getActionToolTip(outputType),
                    itemConverter.ConversionDescription,
                    itemConverter.IDBeforeConversion,
                    itemConverter.Notification, outputCanvas.outputField);

                logWindow.addNotificationItem(outputNotificationItem);
            }

            ScenarioElement se = ScenEdit.getScenarioElement(outputType);

            se.UnPackAttributes(outputAttr);
            
            outputCanvas.OutputAttr = se.getAttributes();
            outputCanvas.OutputCode = se.getAssociatedCode();
            outputCanvas.OutputText = se.getIdentification();

            se.Dispose();
        }
        else if(removeTable.ContainsKey(outputType))
        {
            SetProgressText(Params.resTranslate("RemovingText") + outputType + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
            ItemConverter itemConverter = (ItemConverter)removeTable[outputType];
            itemConverter.ValdaVo_to_Als("", outputText);
            OutputConverterNotificationObject outputNotificationItem = new OutputConverterNotificationObject(
                fic.nativeID, fic.GetDisplayTitle(),
                MainApp.getActionToolTip(outputType),
                itemConverter.ConversionDescription,
                itemConverter.IDBeforeConversion,
                itemConverter.Notification, outputCanvas.outputField);
            logWindow.addNotificationItem(outputNotificationItem);
            // Clearing all four fields empties the slot, and the canvas stays in fic.outputEvents.
            outputCanvas.OutputType = null;
            outputCanvas.OutputCode = null;
            outputCanvas.OutputAttr = null;
            outputCanvas.OutputText = null;

			// for removed output events that have a destination component,
			// also reset their empty label text()
			if (!RuntimeModeController.IsScenarioMode())
			{
				FrameIconComponent Frame0 = MainApp.getFrame0();
				Connection conn = Frame0.getConnectionFromOutput(outputCanvas);
				if (conn != null && conn.destComponent != null)
				{
					conn.destComponent.SetEmptyEventLabelText();
				}
			}



        }// if table.ContainsKey  

    }// foreach

	// Runs once, after every action and output has been handled.
	fic.CallCalculateBoxSizeAndRedrawActions();

}// convert
	}
}
