using System;
using System.Collections;
using System.Windows.Forms ;

namespace ValdaVo
{
	/// <summary>
	/// Converter to replace all actions in a frame with corresponding ValdaVo actions.
	/// </summary>
	public class SimBabyToValdaVoConverter : TypeConverter
	{

		public SimBabyToValdaVoConverter(ScenEdit _se)
			:base(_se)
		{

		}
		

		/// <summary>
		/// Convert all SimBaby type actions contained in the frame with associated ValdaVo actions.
		/// </summary>
		/// <param name="fic">frame whose actions to convert</param>

		public override void convert(FrameIconComponent fic)
		{
			//keep list of actions to remove because they have no ValdaVo action equivalent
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
				if(table.ContainsKey(type))
				{
					//retrieve the desired converter object from the table
					ItemConverter ic = (ItemConverter)table[type];
					SetProgressText(Params.resTranslate("ConvertingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");

					//perform the conversion of the attributes
					attr = ic.SimBaby_to_ValdaVo(attr, ID);

					//if there is some notification about the conversion
					//list it
					if (ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
					{
						ActionConverterNotificationObject alert = new ActionConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
							ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, type);
						logWindow.addNotificationItem(alert);
					}


					//create an action of the desired ValdaVo type
					ScenarioElement temp = ScenEdit.getScenarioElement(type);
					//Have the ScenarioElement unpack the attribute string
					temp.UnPackAttributes(attr);
					//This indicates that argument is invalid
					string identification = temp.getIdentification();
                    // An empty identification after unpacking means the converted attributes were
                    // rejected, so the action is dropped instead of kept in a broken form.
                    if (identification == null || identification == "")  {
                        al.Add(alo);
                    } else {
                        //store the resulting attributes in the alo
                        alo.Attributes = temp.getAttributes();
                        alo.AssociatedCode = temp.getAssociatedCode();
                        alo.Identification = identification;
                    }
					//Make sure that the element is not attached to the ScenarioExplorer through "Handles"
					temp.Dispose();
				}
					//if tbhere is no ValdaVo type forthis SimBaby type
					//then remove the cation from the frame
				else if (removeTable.ContainsKey(type))
				{
					SetProgressText(Params.resTranslate("RemovingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");	
					ItemConverter ic = (ItemConverter)removeTable[type];
					ic.SimBaby_to_ValdaVo("", ID);

					ActionConverterNotificationObject alert = new ActionConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
						ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, type);
					logWindow.addNotificationItem(alert);
					// Deferred removal, as in the loop above, keeps actionList unchanged while it
					// is being enumerated.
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
				// Outputs cleared by an earlier conversion have a null type and are skipped.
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
						attr = ic.SimBaby_to_ValdaVo(attr, ID);

						//if there is some notification about the conversion
						//list it
						if (ic.Notification != ConverterNotificationObject.NotificationTypes.NONE)
						{
							OutputConverterNotificationObject alert = new OutputConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
								ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, fb.outputField);
							logWindow.addNotificationItem(alert);
						}


						//create an action of the desired ValdaVo type
						ScenarioElement temp = ScenEdit.getScenarioElement(type);
						//Have the ScenarioElement unpack the attribute string
						temp.UnPackAttributes(attr);
						//store the resulting attributes in the Output event
						fb.OutputAttr = temp.getAttributes();
						fb.OutputCode = temp.getAssociatedCode();
						// Unlike actions, an output whose identification comes back empty is still
						// kept and takes the empty text.
						fb.OutputText  = temp.getIdentification();
						//Make sure that the element is not attached to the ScenarioExplorer through "Handles"
						temp.Dispose();
					}
						//if tbhere is no ValdaVo type forthis SimBaby type
						//then remove the Output
					else if (removeTable.ContainsKey(type))
					{
						SetProgressText(Params.resTranslate("RemovingText") + type + Params.resTranslate("OfFrameText") +  fic.GetDisplayTitle() + "\"...");	
						ItemConverter ic = (ItemConverter)removeTable[type];
						ic.SimBaby_to_ValdaVo("", ID);


						//list it
						OutputConverterNotificationObject alert = new OutputConverterNotificationObject(fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(type), 
							ic.ConversionDescription, ic.IDBeforeConversion, ic.Notification, fb.outputField);
						logWindow.addNotificationItem(alert);

						// The output is emptied in place rather than removed, so the canvas and
						// any connection to it remain.
						fb.OutputType = null;
						fb.OutputCode = null;
						fb.OutputAttr = null;
						fb.OutputText = null;

						// Outside scenario mode the label of the connected component is reset so
						// it no longer shows the removed event.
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
