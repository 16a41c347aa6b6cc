using System.Collections;
using ValdaVo;

namespace ValdaVo
{
	/// <summary>
	/// Retargets one frame's events to the child manikin. Names in table are converted and kept,
	/// names in removeTable are dropped with a notification, and all other names are left as they
	/// are. table is checked first, so a name in both tables is converted, not removed.
	/// </summary>
	public class ValdaVoToSimJuniorConverter : TypeConverter
	{
		public ValdaVoToSimJuniorConverter(ScenEdit _se)
			: base(_se)
		{

					}

		public override void convert(FrameIconComponent fic)
		{
			// Removals are gathered and applied after the loop, because removing from an ArrayList
			// while foreach enumerates it throws InvalidOperationException.
			ArrayList removeList = new ArrayList();
			foreach(ActionListObject alo in fic.actionList)
			{
				string actionName = alo.Name;
				string actionAttr = alo.Attributes;
				string actionIdentification = alo.Identification;

					// Converting from ValdaVo to SimJunior shall do two things:
					//
					//
					// a) Update any events that are still in use with the SimJunior scenario elements
					//    associated with them
					// b) Remove any events that hare slated for removal completely.
					
					if(table.ContainsKey(actionName))
					{
						ItemConverter converter = (ItemConverter) table[actionName];
						
						// Notify the user, that the conversion is now in progress (just for flashy looks... ;-)
						SetProgressText(Params.resTranslate("ConvertingText") + actionName + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");

						// Besides returning the new attribute string, the converter sets
						// Notification, ConversionDescription and IDBeforeConversion, which are
						// read right after.
						actionAttr = converter.ValdaVoToSimJunior(actionAttr, actionIdentification);
						if(converter.Notification != ConverterNotificationObject.NotificationTypes.NONE)
						{
							ActionConverterNotificationObject notificationObject = new ActionConverterNotificationObject(
								fic.nativeID,
								fic.GetDisplayTitle(),
								MainApp.getActionToolTip(actionName),
								converter.ConversionDescription,
								converter.IDBeforeConversion,
								converter.Notification,
								actionName);
							
							logWindow.addNotificationItem(notificationObject);
						}
						// Unpacking into a fresh element and reading it back renews Attributes,
						// AssociatedCode and Identification together. The element is disposed once
						// they are copied.
						ScenarioElement se = ScenEdit.getScenarioElement(actionName);
						se.UnPackAttributes(actionAttr);
						alo.Attributes = se.getAttributes();
						alo.AssociatedCode = se.getAssociatedCode();
						alo.Identification = se.getIdentification();
						se.Dispose();
					}
					else if(removeTable.ContainsKey(actionName))
					{
						// Notify the user, that the conversion is now in progress (just for flashy looks... ;-)
						SetProgressText(Params.resTranslate("RemovingText") + actionName + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");

						ItemConverter converter = (ItemConverter) removeTable[actionName];
						// Called with empty attributes only to fill the converter's notification
						// fields; the result is ignored. Unlike a conversion, a removal is always
						// logged, whatever Notification holds.
						converter.ValdaVoToSimJunior("", actionIdentification);
						ActionConverterNotificationObject notificationObject = new ActionConverterNotificationObject(
							fic.nativeID,
							fic.GetDisplayTitle(),
							MainApp.getActionToolTip(actionName),
							converter.ConversionDescription,
							converter.IDBeforeConversion,
							converter.Notification,
							actionName);
						logWindow.addNotificationItem(notificationObject);
						removeList.Add(alo);
					}
			}
				
				// Now remove the events slated for removal from our initial list
			foreach(ActionListObject alo in removeList)
			{
				fic.actionList.Remove(alo);
			}

				// Next, go through the output events and update these as well
			foreach(MyCanvas canvas in fic.outputEvents)
			{
				// A null OutputType means no event is assigned to this output, so there is nothing
				// to convert.
				if(canvas.OutputType == null)
					continue;

				string actionName = canvas.OutputType;
				string actionAttr = canvas.OutputAttr;
				string actionIdentification = canvas.OutputText;

					// Converting from ValdaVo to SimJunior shall do two things:
					//
					//
					// a) Update any events that are still in use with the SimJunior scenario elements
					//    associated with them
					// b) Remove any events that hare slated for removal completely.
					
					if(table.ContainsKey(actionName))
					{
						ItemConverter converter = (ItemConverter) table[actionName];
						
						// Notify the user, that the conversion is now in progress (just for flashy looks... ;-)
						SetProgressText(Params.resTranslate("ConvertingText") + actionName + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");
						
						actionAttr = converter.ValdaVoToSimJunior(actionAttr, actionIdentification);
						if(converter.Notification != ConverterNotificationObject.NotificationTypes.NONE)
						{
							OutputConverterNotificationObject notificationObject = new OutputConverterNotificationObject(
								fic.nativeID,
								fic.GetDisplayTitle(),
								MainApp.getActionToolTip(actionName),
								converter.ConversionDescription,
								converter.IDBeforeConversion,
								converter.Notification,
								canvas.outputField);
							logWindow.addNotificationItem(notificationObject);
						}
						ScenarioElement se = ScenEdit.getScenarioElement(actionName);
						se.UnPackAttributes(actionAttr);
						canvas.OutputAttr = se.getAttributes();
						canvas.OutputCode = se.getAssociatedCode();
						canvas.OutputText = se.getIdentification();
						se.Dispose();
					}
					else if(removeTable.ContainsKey(actionName))
					{
						// Notify the user, that the conversion is now in progress (just for flashy looks... ;-)
						SetProgressText(Params.resTranslate("RemovingText") + actionName + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");
						
						ItemConverter converter = (ItemConverter) removeTable[actionName];
						converter.ValdaVoToSimJunior("", actionIdentification);
						OutputConverterNotificationObject outputNotificationObject = new OutputConverterNotificationObject(
							fic.nativeID,
							fic.GetDisplayTitle(),
							MainApp.getActionToolTip(actionName),
							converter.ConversionDescription,
							converter.IDBeforeConversion,
							converter.Notification,
							canvas.outputField);
						logWindow.addNotificationItem(outputNotificationObject);
						// The output stays in outputEvents and is only emptied, so the slot and
						// any connection from it remain.
						canvas.OutputType	= null;
						canvas.OutputCode	= null;
						canvas.OutputAttr	= null;
						canvas.OutputText	= null;

						// Outside scenario mode, the frame connected to this output on frame 0
						// gets its empty label text, since the event it showed is gone.
						if(!RuntimeModeController.IsScenarioMode())
						{
							FrameIconComponent fis = MainApp.getFrame0();
							Connection c = fis.getConnectionFromOutput(canvas);
							if(c != null && c.destComponent != null)
							{
								c.destComponent.SetEmptyEventLabelText();
							}
						}
					}
			}
			// Run once after all changes, because the number of actions and outputs may have
			// changed.
			fic.CallCalculateBoxSizeAndRedrawActions();
		}

	}

}
