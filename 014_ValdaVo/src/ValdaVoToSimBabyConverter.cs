using System;
using System.Collections;
using System.Windows.Forms ;

namespace ValdaVo
{
	/// <summary>
	/// Converter to replace all actions in a frame with corresponding SimBaby actions.
	/// </summary>
	public class ValdaVoToSimBabyConverter : TypeConverter
	{

		public ValdaVoToSimBabyConverter(ScenEdit _se)
			:base(_se)
		{

		}
		

		/// <summary>
		/// Convert all ValdaVo type actions contained in the frame with associated SimBaby actions.
		/// </summary>
		/// <param name="fic">frame whose actions to convert</param>

		public override void convert(FrameIconComponent fic)
		{
			//keep list of actions to remove because they have no SimBaby action equivalent
			ArrayList al = new ArrayList();
			//list of actions as stored in the frame
			foreach (ActionListObject alo in fic.actionList) 
			{	
				//Type of the action
				string type = alo.Name;
				//Attributes of the action as a string
				string attr = alo.Attributes;
				//Additional ID attribute of the action as a string
				string ID = alo.Identification;
				// Types found in neither table are left in the frame unchanged and produce no
				// notification.
				if(table.ContainsKey(type))
				{
					//retrieve the desired converter object from the table
					ItemConverter ic = (ItemConverter)table[type];
					SetProgressText(Params.resTranslate("ConvertingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");

					//perform the conversion of the attributes
					attr = ic.ValdaVo_to_SimBaby(attr, ID);

					//if there is some notification about the conversion
					//list it
					if (ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
					{
						// Only built when the converter reports something, so a clean conversion
						// leaves the log untouched.
						ActionConverterNotificationObject alert = new ActionConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
							ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, type);
						logWindow.addNotificationItem(alert);
					}


					//create an action of the desired SimBaby type
					ScenarioElement temp = ScenEdit.getScenarioElement(type);
					//Have the ScenarioElement unpack the attribute string
					temp.UnPackAttributes(attr);
					//store the resulting attributes in the alo
					alo.Attributes = temp.getAttributes();
					// The converted attributes, code and ID are read back from a fresh element so
					// the stored strings match the form that element type produces.
					alo.AssociatedCode = temp.getAssociatedCode();
					alo.Identification  = temp.getIdentification();
					//Make sure that the element is not attached to the ScenarioExplorer through "Handles"
					temp.Dispose();
				}
					//if tbhere is no SimBaby type forthis ValdaVo type
					//then remove the cation from the frame
				else if (removeTable.ContainsKey(type))
				{
					SetProgressText(Params.resTranslate("RemovingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");	
					ItemConverter ic = (ItemConverter)removeTable[type];
					// Called with an empty attribute string only so the converter fills in its
					// description, old ID and notification for the log entry.
					ic.ValdaVo_to_SimBaby("", ID);

					ActionConverterNotificationObject alert = new ActionConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
						ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, type);
					logWindow.addNotificationItem(alert);

					// Removal is deferred to the loop below because removing from actionList
					// inside its own foreach would break the enumeration.
					al.Add(alo);

				}
			}

			//iterate throiugh the list of actions to remove
			foreach (ActionListObject alo in al)
			{
				fic.actionList.Remove(alo);
			}

			//Now the Output events
			foreach (MyCanvas fb in fic.outputEvents)
			{
				// Output events with no type are skipped, including ones cleared earlier in this
				// same pass.
				if (fb.OutputType != null)
				{
					string type = fb.OutputType;
					string attr = fb.OutputAttr;
					string ID = fb.OutputText;

					if (table.ContainsKey(type))
					{
						//retrieve the desired converter object from the table
						ItemConverter ic = (ItemConverter)table[type];

						SetProgressText(Params.resTranslate("ConvertingText") + type + 
							Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + 
							"\"...");

						//perform the conversion of the attributes
						attr = ic.ValdaVo_to_SimBaby(attr, ID);

						//if there is some notification about the conversion
						//list it
						if (ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
						{
							OutputConverterNotificationObject alert = new OutputConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
								ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, fb.outputField);
							logWindow.addNotificationItem(alert);
						}


						//create an action of the desired SimBaby type
						ScenarioElement temp = ScenEdit.getScenarioElement(type);
						//Have the ScenarioElement unpack the attribute string
						temp.UnPackAttributes(attr);
						//store the resulting attributes in the Output event
						fb.OutputAttr = temp.getAttributes();
						fb.OutputCode = temp.getAssociatedCode();
						fb.OutputText  = temp.getIdentification();
						//Make sure that the element is not attached to the ScenarioExplorer through "Handles"
						temp.Dispose();
					}
						//if tbhere is no SimBaby type forthis ValdaVo type
						//then remove the Output
					else if (removeTable.ContainsKey(type))
					{
						SetProgressText(Params.resTranslate("RemovingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");	
						ItemConverter ic = (ItemConverter)removeTable[type];
						ic.ValdaVo_to_SimBaby("", ID);


						//list it
						OutputConverterNotificationObject alert = new OutputConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
							ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, fb.outputField);
						logWindow.addNotificationItem(alert);

						// Clearing all four fields leaves the output empty, and the null type
						// makes later passes skip it.
						fb.OutputType = null;
						fb.OutputCode = null;
						fb.OutputAttr = null;
						fb.OutputText = null;

						// The linked destination label is only reset outside scenario mode; in
						// scenario mode it keeps its text.
						if (RuntimeModeController.IsScenarioMode()==false)
						{
							FrameIconComponent frame0 = MainApp.getFrame0();
							Connection connect = frame0.getConnectionFromOutput(fb);

							if ((null != connect) && (null != connect.destComponent)) {
								connect.destComponent.SetEmptyEventLabelText();
							}
						}
					}
				}
				}


			//perform final computation to update visual display of actions in frame
			fic.CallCalculateBoxSizeAndRedrawActions();
		}


	}
}
