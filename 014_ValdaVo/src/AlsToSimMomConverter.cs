/*
 * Rewrites one frame's actions and output events in place for the AlsToSimMom target, using the
 * instance tables inherited from TypeConverter. An action or output whose type is a key of table
 * has its attribute string passed through the item converter's AlsToSimMom and then regenerated
 * through a ScenarioElement. One whose type is a key of removeTable is logged and stripped from
 * the frame. convert only reads the two tables, so they must be filled through
 * installConverterItem and installRemoveItem before it runs, and every notification goes to the
 * shared log window.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SupportClass = ValdaVo.SupportClass;

namespace ValdaVo
{
	public class AlsToSimMomConverter : TypeConverter
	{

		public AlsToSimMomConverter(ScenEdit _se):base(_se){}


		public override void  convert(FrameIconComponent fic)
		{
			
			ArrayList tempList = new ArrayList();
			// loop over all actions in this FIC and convert the ones that are part of the hashtable.
			foreach(Object o in fic.actionList){
				ActionListObject ac = (ActionListObject)o;
				string action = ac.Name;
				string attributes = ac.Attributes;
				string ident = ac.Identification;          
                
            
				if(table.ContainsKey(action)){
				
					ItemConverter converter = (ItemConverter)table[action];
					SetProgressText( Params.resTranslate("ConvertingText") + 
						action + Params.resTranslate("OfFrameText") + 
						fic.GetDisplayTitle() + "\"...");
                    // The converter returns the new attribute string and also sets Notification,
                    // ConversionDescription and IDBeforeConversion, which the notification below
                    // reads.
                    attributes = converter.AlsToSimMom(attributes,ident);
					if(!(converter.Notification == ConverterNotificationObject.NotificationTypes.NONE)){
						ActionConverterNotificationObject notification = 
							new ActionConverterNotificationObject(fic.nativeID,
						fic.GetDisplayTitle(),MainApp.getActionToolTip(action),converter.ConversionDescription,
							converter.IDBeforeConversion,converter.Notification,action);
						logWindow.addNotificationItem(notification);
					}

					// Round-tripping the converted attributes through a fresh ScenarioElement
					// regenerates the attribute text, associated code and identification together,
					// so all three stay consistent; the element is disposed once its values are
					// copied.
					ScenarioElement se = ScenEdit.getScenarioElement(action);
					se.UnPackAttributes(attributes);
					ac.Attributes = se.getAttributes();
					ac.AssociatedCode = se.getAssociatedCode();
					ac.Identification = se.getIdentification();
					se.Dispose();
				}
				else if(removeTable.ContainsKey(action)){
					SetProgressText( Params.resTranslate("RemovingText") + 
						action + Params.resTranslate("OfFrameText") + 
						fic.GetDisplayTitle() + "\"...");
					
					ItemConverter converter = (ItemConverter)removeTable[action];
					// The return value is discarded; the call runs only so the converter sets the
					// description and ID fields used by the notification. That notification is
					// logged for every removal, whatever Notification holds.
					converter.AlsToSimMom("",ident);
					ActionConverterNotificationObject notification = 
						new ActionConverterNotificationObject(fic.nativeID,
					fic.GetDisplayTitle(),MainApp.getActionToolTip(action),converter.ConversionDescription,
						converter.IDBeforeConversion,converter.Notification,action);
					logWindow.addNotificationItem(notification);
					// Removal is deferred until the foreach over actionList has finished, so the
					// collection isn't changed while it is being walked.
					tempList.Add(ac);
				}
			}
            

			// remove the ones that should be removed
			foreach(Object o in tempList)
			{
				ActionListObject ac = (ActionListObject)o;
				fic.actionList.Remove(ac);
			}

			foreach(MyCanvas moc in fic.outputEvents)
			{				
                // Outputs with no type set have nothing to convert and are skipped.
                if ( moc.OutputType == null ) continue;

				string action = moc.OutputType;
				string attributes = moc.OutputAttr;
				string ident = moc.OutputText;
                
				// Output events follow the same convert-then-regenerate path as actions, but the
				// notification names the output field instead of the action.
				if(table.ContainsKey(action)){

					ItemConverter converter = (ItemConverter)table[action];
					SetProgressText( Params.resTranslate("ConvertingText") + 
						action + Params.resTranslate("OfFrameText") + 
						fic.GetDisplayTitle() + "\"...");
                    attributes = converter.AlsToSimMom(attributes,ident);
					if(!(converter.Notification == ConverterNotificationObject.NotificationTypes.NONE)){
						OutputConverterNotificationObject notification = 
							new OutputConverterNotificationObject(fic.nativeID,
						fic.GetDisplayTitle(),MainApp.getActionToolTip(action),converter.ConversionDescription,
							converter.IDBeforeConversion,converter.Notification,moc.outputField);
						logWindow.addNotificationItem(notification);
					}

					ScenarioElement se = ScenEdit.getScenarioElement(action);
					se.UnPackAttributes(attributes);
					moc.OutputAttr = se.getAttributes();
					moc.OutputCode = se.getAssociatedCode();
					moc.OutputText = se.getIdentification();
					se.Dispose();
				}
				else if(removeTable.ContainsKey(action)){
					SetProgressText( Params.resTranslate("RemovingText") + 
						action + Params.resTranslate("OfFrameText") + 
						fic.GetDisplayTitle() + "\"...");

					ItemConverter converter = (ItemConverter)removeTable[action];
					converter.AlsToSimMom("",ident);
					OutputConverterNotificationObject notification = 
						new OutputConverterNotificationObject(fic.nativeID,
					fic.GetDisplayTitle(),MainApp.getActionToolTip(action),converter.ConversionDescription,
						converter.IDBeforeConversion,converter.Notification,moc.outputField);
					logWindow.addNotificationItem(notification);
					// A removed output is cleared field by field rather than deleted, so the
					// output slot itself stays on the frame.
					moc.OutputType = null;
					moc.OutputCode = null;
					moc.OutputAttr = null;
					moc.OutputText = null;
					// Outside scenario mode, the component connected to this output through frame0
					// gets its event label emptied, so it no longer shows the removed event.
					if ( !RuntimeModeController.IsScenarioMode ( ) ){
						FrameIconComponent frame0 = MainApp.getFrame0();
					
						Connection connection = frame0.getConnectionFromOutput(moc);
						if(connection != null && connection.destComponent != null)
						{
							connection.destComponent.SetEmptyEventLabelText();
						}
					}
				}

			}

			// Box size and action drawing are recalculated once, after all actions and outputs
			// have changed.
			fic.CallCalculateBoxSizeAndRedrawActions();


		}
	}
}
