/*
 * Converts the actions and output events of one scenario frame between simulator formats, one item
 * at a time, by looking up each item's class name in the table and removeTable maps that the
 * converters inherit from TypeConverter. For a match in table, an ItemConverter rewrites the
 * packed attribute string. A fresh ScenarioElement then unpacks it, and the element's repacked
 * attributes, code and identification are written back onto the item. For a match in removeTable,
 * the converter is still called, with an empty attribute string, so that its notification fields
 * get filled, and the item is then dropped. Right after each call, the converter's Notification,
 * ConversionDescription and IDBeforeConversion are copied into a notification object for the log
 * window. ECGItemConverter holds the ECG rules: it keeps, drops or corrects a rhythm, and for the
 * Als targets it snaps the heart rate to an allowed value.
 */
using System;
using System.Collections;

namespace ValdaVo
{
	//provides methods to ValdaVo to Simulator and Simulator to ValdaVo conversion.
	public class ValdaVoToSimBabyConverter : TypeConverter
	{
		/// <summary>
		/// Converts every action and output event of one frame from ValdaVo to SimBaby using the
		/// shared converter tables.
		/// </summary>
		public ValdaVoToSimBabyConverter( ScenEdit _se ): base( _se )
		{
		}

		/// <summary>
		/// Walks the frame's action list and then its output events, converting or removing each
		/// one by class name, and finally resizes and redraws the frame. Items whose class name is
		/// in neither table are left untouched.
		/// </summary>
		override public void convert( FrameIconComponent fic )
		{
			// Removals are collected here and applied after the loop, because removing from an
			// ArrayList while a foreach enumerates it makes the enumerator throw
			// InvalidOperationException.
			ArrayList removeList = new ArrayList();
			foreach (ActionListObject alo in fic.actionList) 
			{
				String className = alo.Name;
				String classAttribute = alo.Attributes;
				String classIdentification = alo.Identification;

				// table is checked before removeTable, so a class name that is in both maps is
				// converted, not removed.
				if ( table.ContainsKey(className) ) {
					ItemConverter itemConverter = (ItemConverter) table[ className ];
					SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// The converted string replaces the local copy only; the action's stored
					// attributes change later, at the write-back from the unpacked element.
					classAttribute = itemConverter.ValdaVo_to_SimBaby( classAttribute, classIdentification );
					
					//notification records "conversion description" at index 3 of prop array
					ActionConverterNotificationObject anno;
					// In this branch a notification is logged only when the converter raised one;
					// the removal branch below logs one every time.
					if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
						anno = new ActionConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
							itemConverter.IDBeforeConversion, itemConverter.Notification, className);
						logWindow.addNotificationItem(anno);
					}

                    // A new element per item parses the converted string, and its getters supply
                    // the repacked attributes, code and identification. It is disposed once those
                    // three values have been copied onto the action.
                    ScenarioElement sce = ScenEdit.getScenarioElement(className);
					sce.UnPackAttributes( classAttribute );
					alo.Attributes = sce.getAttributes();
					alo.AssociatedCode = sce.getAssociatedCode();
					alo.Identification = sce.getIdentification();
					sce.Dispose();
				}
				else if ( removeTable.ContainsKey(className)) {
					SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter itemConverter = (ItemConverter) removeTable[ className ];
					
					// The returned string is discarded; the call is made only so that
					// Notification, ConversionDescription and IDBeforeConversion describe this
					// item before they are logged.
					itemConverter.ValdaVo_to_SimBaby( "", classIdentification);
					
					//notification records "conversion description" at index 3 of prop array
					ActionConverterNotificationObject anno = new ActionConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
						itemConverter.IDBeforeConversion, itemConverter.Notification, className);
					logWindow.addNotificationItem(anno);
					
					// The action is only marked here; the list itself is changed after the
					// enumeration has finished.
					removeList.Add(alo);
				}
			} //for each ActionListObject
			
			foreach (ActionListObject alo in removeList) {
				fic.actionList.Remove(alo);
			}

			//handle the output event that are associated with this component
			foreach( MyCanvas myCanvas in fic.outputEvents )
			{
				// A canvas whose OutputType is null carries no output event and is skipped,
				// including canvases cleared by an earlier removal.
				if ( myCanvas.OutputType != null)
				{
					String className =  myCanvas.OutputType;
					String classAttribute = myCanvas.OutputAttr;
					String classIdentification = myCanvas.OutputText;

					// Same table lookup as for actions, but the notification object records the
					// canvas's outputField instead of the class name.
					if ( table.ContainsKey(className) ) {
						ItemConverter	itemConverter = (ItemConverter) table[ className ];
						SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						classAttribute = itemConverter.ValdaVo_to_SimBaby(classAttribute, classIdentification);
					
						//notification records "conversion description" at index 3 of prop array
						if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
							OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
								fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
								itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
							logWindow.addNotificationItem(anno);
						}
						
                        ScenarioElement sce = ScenEdit.getScenarioElement(className);
						sce.UnPackAttributes( classAttribute );
						myCanvas.OutputAttr = sce.getAttributes(); 
						myCanvas.OutputCode = sce.getAssociatedCode();
						myCanvas.OutputText = sce.getIdentification();
						sce.Dispose();
					}
					else if ( removeTable.ContainsKey(className)) {
						SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						ItemConverter itemConverter = (ItemConverter) removeTable[ className ];						
						itemConverter.ValdaVo_to_SimBaby("", classIdentification);					
						//notification records "conversion description" at index 3 of prop array
						OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
						itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
						logWindow.addNotificationItem(anno);
						
						// Setting all four fields to null leaves the output with no event, so a
						// later pass skips it at the OutputType check.
						myCanvas.OutputType = null;
						myCanvas.OutputCode = null;
						myCanvas.OutputAttr = null;
						myCanvas.OutputText = null;
						// Only outside scenario mode is the output's connection looked up, and the
						// label of the component it leads to is reset to its empty text. Either
						// end may be missing, hence the null checks.
						if (RuntimeModeController.IsScenarioMode() == false)
						{
							Frame0 frame0 = MainApp.getFrame0();
							Connection connection = frame0.getConnectionFromOutput(myCanvas);
							if (connection != null && connection.destComponent != null)
							{
								connection.destComponent.SetEmptyEventLabelText();
							}
						}
					}
				}
			}
			// Runs after both lists have changed, since removed actions and cleared outputs alter
			// what the frame box shows.
			fic.CallCalculateBoxSizeAndRedrawActions();
		} //fic.convert
	} //public class ValdaVoToSimBabyConverter
} //namespace ValdaVo

namespace ValdaVo
{
	//provides methods to ValdaVo to Simulator and Simulator to ValdaVo conversion.
	public class SimBabyToValdaVoConverter : TypeConverter
	{
		/// <summary>
		/// Converts every action and output event of one frame from SimBaby to ValdaVo using the
		/// shared converter tables.
		/// </summary>
		public SimBabyToValdaVoConverter( ScenEdit _se ): base( _se )
		{
		}

		/// <summary>
		/// Same steps as ValdaVo to SimBaby, except that an action whose converted identification
		/// comes back empty is also removed.
		/// </summary>
		override public void convert( FrameIconComponent fic )
		{
			// Deferred removal, for the same enumeration reason as in the ValdaVo to SimBaby pass.
			ArrayList removeList = new ArrayList();
			foreach (ActionListObject alo in fic.actionList) 
			{
				String className = alo.Name;
				String classAttribute = alo.Attributes;
				String classIdentification = alo.Identification;

				if ( table.ContainsKey(className) ) {
					ItemConverter itemConverter = (ItemConverter) table[ className ];
					SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// The SimBaby attribute string is turned into ValdaVo form; the notification
					// fields read next belong to this call.
					classAttribute = itemConverter.SimBaby_to_ValdaVo( classAttribute, classIdentification );
					
					//notification records "conversion description" at index 3 of prop array
					if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
						ActionConverterNotificationObject anno = new ActionConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
							itemConverter.IDBeforeConversion, itemConverter.Notification, className);
						logWindow.addNotificationItem(anno);
					}
					
                    ScenarioElement sce = ScenEdit.getScenarioElement(className);
					sce.UnPackAttributes( classAttribute );
                    // The identification is taken from the unpacked element and not from the old
                    // action, so a converter result that yields no identification is detected
                    // here.
                    classIdentification = sce.getIdentification();

					// A null or empty identification removes the action instead of updating it.
					// Output events further down get no such check and take whatever
					// identification comes back.
					if (classIdentification == null || classIdentification == "")
					{
						removeList.Add(alo);
					}
					else
					{
						alo.Attributes = sce.getAttributes();
						alo.AssociatedCode = sce.getAssociatedCode();
						alo.Identification = classIdentification;
					}
					// Disposed on both paths, whether the action was updated or marked for
					// removal.
					sce.Dispose();
				}
				else if ( removeTable.ContainsKey(className)) {
					SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter itemConverter = (ItemConverter) removeTable[ className ];					
					// As in the other direction, the result is ignored and the call only fills the
					// notification fields.
					itemConverter.SimBaby_to_ValdaVo("", classIdentification);
					
					//notification records "conversion description" at index 3 of prop array
					ActionConverterNotificationObject anno = new ActionConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
						itemConverter.IDBeforeConversion, itemConverter.Notification, className);
					logWindow.addNotificationItem(anno);
					
					removeList.Add(alo);
				}
			} //for each ActionListObject

			foreach (ActionListObject alo in removeList) {
				fic.actionList.Remove(alo);
			}

			//handle the output event that are associated with this component
			foreach( MyCanvas myCanvas in fic.outputEvents )
			{
				if ( myCanvas.OutputType != null)
				{
					String className =  myCanvas.OutputType;
					String classAttribute = myCanvas.OutputAttr;
					String classIdentification = myCanvas.OutputText;

					if ( table.ContainsKey(className) ) {
						ItemConverter	itemConverter = (ItemConverter) table[ className ];
						SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						// Output events are rewritten in place with the ValdaVo result, even when
						// it is empty.
						classAttribute = itemConverter.SimBaby_to_ValdaVo(classAttribute, classIdentification);
					
						//notification records "conversion description" at index 3 of prop array
						if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
							OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
								fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
								itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
							logWindow.addNotificationItem(anno);
						}
						
                        ScenarioElement sce = ScenEdit.getScenarioElement(className);
						sce.UnPackAttributes( classAttribute );
						myCanvas.OutputAttr = sce.getAttributes();
						myCanvas.OutputCode = sce.getAssociatedCode();
						myCanvas.OutputText = sce.getIdentification();
						sce.Dispose();
					}
					else if ( removeTable.ContainsKey(className)) {
						SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						ItemConverter itemConverter = (ItemConverter) removeTable[ className ];						
						itemConverter.SimBaby_to_ValdaVo("", classIdentification);					
						//notification records "conversion description" at index 3 of prop array
						OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
							itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
						logWindow.addNotificationItem(anno);
						
						myCanvas.OutputType = null;
						myCanvas.OutputCode = null;
						myCanvas.OutputAttr = null;
						myCanvas.OutputText = null;
						// The label reset happens only outside scenario mode, as in the ValdaVo to
						// SimBaby pass.
						if (RuntimeModeController.IsScenarioMode() == false)
						{
							Frame0 frame0 = MainApp.getFrame0();
							Connection connection = frame0.getConnectionFromOutput(myCanvas);
							if (connection != null && connection.destComponent != null)
							{
								connection.destComponent.SetEmptyEventLabelText();
							}
						}
					}
				}
			}
			fic.CallCalculateBoxSizeAndRedrawActions();
		} //fic.convert
	} //public class SimBabyToValdaVoConverter
} //namespace ValdaVo

namespace ValdaVo
{
	//provides methods to ValdaVo to Simulator and Simulator to ValdaVo conversion.
	public class SimBabyToSimNewBConverter : TypeConverter
	{
		/// <summary>
		/// Passes the editor to TypeConverter, which supplies table, removeTable, logWindow and
		/// SetProgressText used by convert.
		/// </summary>
		public SimBabyToSimNewBConverter( ScenEdit _se ): base( _se )
		{
		}

		/// <summary>
		/// Same steps as SimBaby to ValdaVo, with the SimNewB conversion of each item.
		/// </summary>
		override public void convert( FrameIconComponent fic )
		{
			ArrayList removeList = new ArrayList();
			foreach (ActionListObject alo in fic.actionList) 
			{
				String className = alo.Name;
				String classAttribute = alo.Attributes;
				String classIdentification = alo.Identification;

				if ( table.ContainsKey(className) ) {
					ItemConverter itemConverter = (ItemConverter) table[ className ];
					SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					// Each action is passed through SimBaby_to_SimNewB; for ECG items an
					// unsupported rhythm comes back as an empty string.
					classAttribute = itemConverter.SimBaby_to_SimNewB( classAttribute, classIdentification );
					
					//notification records "conversion description" at index 3 of prop array
					if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
						ActionConverterNotificationObject anno = new ActionConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
							itemConverter.IDBeforeConversion, itemConverter.Notification, className);
						logWindow.addNotificationItem(anno);
					}
					
                    ScenarioElement sce = ScenEdit.getScenarioElement(className);
					sce.UnPackAttributes( classAttribute );
                    // As in SimBaby to ValdaVo, an empty or null identification after unpacking
                    // marks the action for removal.
                    classIdentification = sce.getIdentification();
                   
					if (classIdentification == null || classIdentification == "")
					{
						removeList.Add(alo);
					}
					else
					{
						alo.Attributes = sce.getAttributes();
						alo.AssociatedCode = sce.getAssociatedCode();
						alo.Identification = classIdentification;
					}
					sce.Dispose();
				}
				else if ( removeTable.ContainsKey(className)) {
					SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
					ItemConverter itemConverter = (ItemConverter) removeTable[ className ];					
					itemConverter.SimBaby_to_SimNewB("", classIdentification);
					
					//notification records "conversion description" at index 3 of prop array
					ActionConverterNotificationObject anno = new ActionConverterNotificationObject(
						fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
						itemConverter.IDBeforeConversion, itemConverter.Notification, className);
					logWindow.addNotificationItem(anno);
					
					removeList.Add(alo);
				}
			} //for each ActionListObject
			
			// Applied after the enumeration, so the list is not changed while it is being walked.
			foreach (ActionListObject alo in removeList) {
				fic.actionList.Remove(alo);
			}

			//handle the output event that are associated with this component
			foreach( MyCanvas myCanvas in fic.outputEvents )
			{
				if ( myCanvas.OutputType != null)
				{
					String className =  myCanvas.OutputType;
					String classAttribute = myCanvas.OutputAttr;
					String classIdentification = myCanvas.OutputText;

					if ( table.ContainsKey(className) ) {
						ItemConverter	itemConverter = (ItemConverter) table[ className ];
						SetProgressText(Params.resTranslate("ConvertingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						// Output events converted to SimNewB are never removed for an empty
						// identification; only a removeTable match clears them.
						classAttribute = itemConverter.SimBaby_to_SimNewB(classAttribute, classIdentification);
					
						//notification records "conversion description" at index 3 of prop array
						if (itemConverter.Notification != ConverterNotificationObject.NotificationTypes.NONE) {
							OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
								fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
								itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
							logWindow.addNotificationItem(anno);
						}
						
                        ScenarioElement sce = ScenEdit.getScenarioElement(className);
						sce.UnPackAttributes( classAttribute );
						myCanvas.OutputAttr = sce.getAttributes();
						myCanvas.OutputCode = sce.getAssociatedCode();
						myCanvas.OutputText = sce.getIdentification();
						sce.Dispose();
					}
					else if ( removeTable.ContainsKey(className)) {
						SetProgressText(Params.resTranslate("RemovingText") + className + Params.resTranslate("OfFrameText") + fic.GetDisplayTitle() + "\"...");
						ItemConverter itemConverter = (ItemConverter) removeTable[ className ];						
						itemConverter.SimBaby_to_SimNewB("", classIdentification);					
						//notification records "conversion description" at index 3 of prop array
						OutputConverterNotificationObject anno = new OutputConverterNotificationObject(
							fic.nativeID, fic.GetDisplayTitle(), MainApp.getActionToolTip(className), itemConverter.ConversionDescription,
							itemConverter.IDBeforeConversion, itemConverter.Notification, myCanvas.outputField);
						logWindow.addNotificationItem(anno);
						
						myCanvas.OutputType = null;
						myCanvas.OutputCode = null;
						myCanvas.OutputAttr = null;
						myCanvas.OutputText = null;
						if (RuntimeModeController.IsScenarioMode() == false)
						{
							Frame0 frame0 = MainApp.getFrame0();
							Connection connection = frame0.getConnectionFromOutput(myCanvas);
							if (connection != null && connection.destComponent != null)
							{
								connection.destComponent.SetEmptyEventLabelText();
							}
						}
					}
				}
			}
			// Recomputes the frame box after actions were removed or outputs cleared.
			fic.CallCalculateBoxSizeAndRedrawActions();
		} //fic.convert
	} //public class SimBabyToSimNewBConverter
} //namespace ValdaVo

namespace ValdaVo
{
	//abstract class that various classes must extend
	public abstract class ItemConverter
	{
		/// <summary>
		/// The three read-only properties expose state set by the most recent conversion call on
		/// this instance; the frame converters read them right after each call.
		/// </summary>
		public string IDBeforeConversion { get { return oldID; } }
		public string ConversionDescription { get { return description; } }
		public ConverterNotificationObject.NotificationTypes Notification { get { return notification; } }
		/// <summary>
		/// ECGItemConverter resets only notification at the start of a call, so description and
		/// oldID keep the text of the last alert until the next alert overwrites them. The removal
		/// branches of the frame converters read them regardless of Notification.
		/// </summary>
		protected string oldID = string.Empty;
		protected string description = string.Empty;
		protected ConverterNotificationObject.NotificationTypes notification = ConverterNotificationObject.NotificationTypes.NONE;

		/// <summary>
		/// For ECGItemConverter this returns the fixed name SetECG.
		/// </summary>
		abstract public string getClassName();
		/// <summary>
		/// Each conversion takes the packed, semicolon-separated attribute string and the item's
		/// old identification text, and returns the new packed string. ECGItemConverter returns an
		/// empty string when it drops an item.
		/// </summary>
		abstract public string SimBaby_to_ValdaVo( string _attributeString, string _oldID);
		abstract public string ValdaVo_to_SimBaby( string _attributeString, string _oldID);
		abstract public string SimBaby_to_SimNewB( string _attributeString, string _oldID);
		//als converting
		abstract public string ValdaVo_to_Als( string _attributeString, string _oldID);
		abstract public string AlsToSimJunior( string _attributeString, string _oldID);
		abstract public string AlsToSimMom( string _attributeString, string _oldID);
		abstract public string ValdaVoToSimJunior( string _attributeString, string _oldID);
		abstract public string ValdaVoToSimMom( string _attributeString, string _oldID);
	}
}

namespace ValdaVo
{
	//convert ECG List Item
	public class ECGItemConverter : ItemConverter
	{
		/// <summary>
		/// Starts with no notification, empty description and empty oldID, from the base field
		/// initializers.
		/// </summary>
		public ECGItemConverter() : base() {}

		public override string getClassName( )
		{
			return "SetECG";
		}

		/// <summary>
		/// Returns an empty string and leaves notification, description and oldID as they were.
		/// </summary>
		public override string SimBaby_to_ValdaVo( string _attributeString, string _oldID)
		{
			return "";
		}

		/// <summary>
		/// Same as SimBaby_to_ValdaVo: an empty result with the notification fields unchanged.
		/// </summary>
		public override string ValdaVo_to_SimBaby( string _attributeString, string _oldID)
		{
			return "";
		}

		public override string SimBaby_to_SimNewB( string _attributeString, string _oldID)
		{
			// Fields are separated by semicolons; the first is the rhythm and the second the value
			// named athrosclerosis.
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer( _attributeString, ";" );
			// Reset so that a kept rhythm reports no notification even if an earlier call on this
			// instance raised an alert.
			notification = ConverterNotificationObject.NotificationTypes.NONE;

			if (tok.HasMoreTokens()) {
                String rhythm = tok.NextToken();
                String athrosclerosis = tok.NextToken();

                // Because && binds tighter than ||, this reads as (sinus and not PVC RonT) or
                // (listed rhythm and athrosclerosis None). For example, sinus;SVES is kept by the
                // first part, while aFib;PVC RonT fails both parts and is dropped with an alert.
                if (rhythm == "sinus" && athrosclerosis != "PVC RonT"
                    || (rhythm == "avBlock1"
                      || rhythm == "avBlock2I"
                      || rhythm == "avBlock2II"
                      || rhythm == "avBlock3"
                      || rhythm == "aFlutter"
                      || rhythm == "aFib"
                      || rhythm == "junctionalRhythm"
                      || rhythm == "asystoleIdioventricular"
                      || rhythm == "wanderingPacemaker"
                      || rhythm == "vt"
                      || rhythm == "torsadeDePoint"
                      || rhythm == "vt"
                      || rhythm == "vf"
                      || rhythm == "asystole"
                   ) && athrosclerosis == "None")
                {
                   // The attribute string is returned unchanged, so every field after the first
                   // two passes through as is.
                   return _attributeString;  // the rhythm is supported, keep it
                }

                // any other ECG is not supported, raise the notification to let the user know
			    notification = ConverterNotificationObject.NotificationTypes.ALERT;
			    // The alert text is the localized EcgDifferText followed by a blank line, and the
			    // old identification has each § replaced by a line break for display.
			    description = Params.resTranslate("EcgDifferText");
			    description += "\r\n\r\n";
			    oldID = _oldID.Replace("§", "\r\n");
                // An empty result makes the SimBaby to SimNewB pass remove the action when its
                // identification unpacks empty.
                return "";

            } // end HasMoreTokens

            // No rhythm event
            return "";
        }

        /// <summary>
        /// Checks the rhythm, then moves the heart rate onto the table of allowed rates for that
        /// ECG and rebuilds the attribute string. Any change or drop raises an alert, and an empty
        /// input string returns an empty result with no notification.
        /// </summary>
        public override string ValdaVo_to_Als( string _attributeString, string _oldID)
		{
			// The helper object provides both the rhythm-to-ECG lookup and the allowed heart-rate
			// table used below.
			EcgUtilFuncs valdaVo2Als = new EcgUtilFuncs();
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(  _attributeString, ";" );
			notification = ConverterNotificationObject.NotificationTypes.NONE;
			
			if ( tok.HasMoreTokens() ) 
			{
				String rhythm    = tok.NextToken();
				String athrosclerosis = tok.NextToken();
				String th = tok.NextToken();
				// Token three is passed through as th, and token four is the heart rate. The test
				// that follows groups as (sinus and not PVC RonT) or (sinus and not SVES) or
				// (listed rhythm and athrosclerosis None). Since no single value equals both PVC
				// RonT and SVES, every sinus rhythm passes whatever its second token is.
				String hr = tok.NextToken();

                // A rhythm that does not pass this test is dropped with an alert.
                if (rhythm == "sinus" && athrosclerosis != "PVC RonT"
                    || (rhythm == "sinus" && athrosclerosis != "SVES"
                        || (rhythm == "avBlock1"
                        || rhythm == "avBlock2I"
                        || rhythm == "avBlock2II"
                        || rhythm == "avBlock3"
                        || rhythm == "aFlutter"
                        || rhythm == "aFib"
                        || rhythm == "junctionalRhythm"
                        || rhythm == "asystoleIdioventricular"
                        || rhythm == "wanderingPacemaker"
                        || rhythm == "torsadeDePoint"
                        || rhythm == "vt"
                        || rhythm == "vf"
                        || rhythm == "asystole")
                        && athrosclerosis == "None"))
                {
                    // der Rhythmus ist unterstützt. 

                    // Hr mit den erlaubten Herzfrequenzen vergleichen
                    String ecg = valdaVo2Als.findEcgIndex(rhythm);

                    // The rhythm is first mapped to an ECG key, and that key selects the allowed
                    // heart rates; a null result means no rates are known for it.
                    EcgUtilFuncs.allowedHrValuePair[] allowedHrValuePairs = valdaVo2Als.getAllowedHeartRates(ecg);

                    // int.Parse throws FormatException if the fourth token is not an integer.
                    // realValue stays 0 until a branch below sets it.
                    int value = int.Parse(hr);
                    int realValue = 0;

                    // The clamping reads the first and last entries, and the loop compares
                    // neighbours, so the array is expected to be non-empty and sorted ascending by
                    // numValue.
                    if (allowedHrValuePairs != null)
                    {

                        // kleine Hr Korrektur
                        if (value < allowedHrValuePairs[0].numValue)
                        {
                            // sehr große Unterschreitung
                            realValue = allowedHrValuePairs[0].numValue;
                        }
                        else if (value > allowedHrValuePairs[allowedHrValuePairs.Length - 1].numValue)
                        {
                            // sehr große Überschreitung
                            realValue = allowedHrValuePairs[allowedHrValuePairs.Length - 1].numValue;
                        }
                        else {
                            // Walks neighbouring pairs until one brackets the value. With allowed
                            // rates 60, 80, 100 and hr 65, the first pair 60 to 80 matches.
                            for (int i = 0; i < allowedHrValuePairs.Length - 1; i++)
                            {
                                if (value >= allowedHrValuePairs[i].numValue
                                    && value <= allowedHrValuePairs[i + 1].numValue)
                                {
                                    // auf den näheren erlaubten Wert runden, bei Gleichstand nach oben
                                    int diffUnten = value - allowedHrValuePairs[i].numValue;
                                    // Continuing 65: the distance down is 5 and up is 15, so 60 is
                                    // chosen. For 70 both distances are 10, and the tie goes to
                                    // 80.
                                    int diffOben = allowedHrValuePairs[i + 1].numValue - value;

                                    if (diffUnten < diffOben)
                                    {
                                        realValue = allowedHrValuePairs[i].numValue;
                                    }
                                    else
                                    {
                                        realValue = allowedHrValuePairs[i + 1].numValue;
                                    }
                                    // Stops at the first bracketing pair, so a value equal to an
                                    // inner entry such as 80 matches the pair 60 to 80 with a
                                    // distance of 0 up and stays 80.
                                    break;
                                }
                            }
                        }

                        // An alert is raised only when the rate was actually moved. A rate that is
                        // already allowed gives value equal to realValue and keeps notification
                        // NONE.
                        if (value != realValue)
                        {
                            notification = ConverterNotificationObject.NotificationTypes.ALERT;
                            description = Params.resTranslate("EcgHrDifferText");
                            description += "\r\n\r\n";
                            oldID = _oldID.Replace("§", "\r\n");
                        }

                        // The result holds rhythm, athrosclerosis, th, the corrected rate, and
                        // then the next six input tokens copied unchanged, each field followed by
                        // a semicolon, including the last.
                        return rhythm + ";" +
                            athrosclerosis + ";" +
                            th + ";" +
                            realValue + ";" +
                            tok.NextToken() + ";" + tok.NextToken() + ";" + tok.NextToken() + ";" + tok.NextToken() + ";" + tok.NextToken() + ";" + tok.NextToken() + ";";
                    }
                    else
                    {
                        // With no known allowed rates the rhythm cannot be placed, so it is
                        // dropped with the EcgAlsDifferText alert.
                        notification = ConverterNotificationObject.NotificationTypes.ALERT;
                        description = Params.resTranslate("EcgAlsDifferText");
                        description += "\r\n\r\n";
                        oldID = _oldID.Replace("§", "\r\n");

                        // keine erlaubten Herzfrequenzen bekannt, also raus
                        return "";
                    }

                }
                // Reached only when the rhythm test fails, since both branches inside it return.
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
                description = Params.resTranslate("EcgDifferText");
                description += "\r\n\r\n";
                oldID = _oldID.Replace("§", "\r\n");
                return "";
			} // end HasMoreTokens

            // keinen Rhythmus festgelegt
			return "";
		}

		/// <summary>
		/// Als to SimJunior keeps the attribute string as is and does not touch the notification
		/// fields.
		/// </summary>
		public override string AlsToSimJunior( string _attributeString, string _oldID)
		{
			return _attributeString;
		}

		/// <summary>
		/// Same pass-through for SimMom.
		/// </summary>
		public override string AlsToSimMom( string _attributeString, string _oldID)
		{
			return _attributeString;
		}

		/// <summary>
		/// SimJunior from ValdaVo gets the same rhythm filter and heart-rate snapping as the Als
		/// conversion.
		/// </summary>
		public override string ValdaVoToSimJunior( string _attributeString, string _oldID)
		{
			return ValdaVo_to_Als( _attributeString, _oldID);
		}

		/// <summary>
		/// SimMom from ValdaVo also goes through ValdaVo_to_Als, so the two targets give identical
		/// results for ECG items.
		/// </summary>
		public override string ValdaVoToSimMom( string _attributeString, string _oldID)
		{
			return ValdaVo_to_Als( _attributeString, _oldID);
		}
	} //public class ECGItemConverter : ItemConverter
} //namespace ValdaVo
