/*
 * Converts the semicolon-separated attribute string of an ECG setting between simulator formats
 * and reports problems through the inherited notification, description and oldID fields, which
 * callers read after each call. The SimNewB and ALS paths first check the rhythm against its
 * extra-beat token. If that check fails they raise an ALERT and return an empty string. The ALS
 * path also snaps the heart rate to the nearest allowed value for the rhythm. The junior and mom
 * targets reuse the ALS path or pass the string through.
 */
using System ;
using System.Windows.Forms ;

namespace ValdaVo
{
	/// <summary>
	/// Implementation of the converter for ECG settings.
	/// </summary>

	public class ECGItemConverter : ItemConverter
	{
		public ECGItemConverter()
		{

		}

        public override string getClassName()
        {
            return "SetECG";
        }

		public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID) 
		{
			// Returns an empty string without touching notification, description or oldID, so
			// these keep whatever an earlier call on this instance left.
			return "";
		}		
		public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID) 
		{
			return "";
		}		

		public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
		{
			SupportClass.Tokenizer attrib = new SupportClass.Tokenizer(_attributeString,";");
			// Only notification is reset on each call; description and oldID keep older values
			// until an alert overwrites them.
			notification = ConverterNotificationObject.NotificationTypes.NONE;

			if (attrib.HasMoreTokens())
			{
				string rhythm = attrib.NextToken();
				string blips = attrib.NextToken();
                    // && binds tighter than ||, so the string is accepted when the rhythm is sinus
                    // with any blips except "PVC RonT", or is one of the listed rhythms with blips
                    // "None". For example, "aFib;None" passes and "aFib;PVC" does not; an accepted
                    // string is returned unchanged.
                    if (rhythm == "sinus" && blips != "PVC RonT" ||
                        (rhythm == "avBlock1" || rhythm == "avBlock2I" || rhythm == "avBlock2II" || rhythm == "avBlock3" ||
                        rhythm == "aFlutter" || rhythm == "aFib" || rhythm == "junctionalRhythm" ||
                        rhythm == "asystoleIdioventricular" || rhythm == "wanderingPacemaker" ||
                        rhythm == "vt" || rhythm == "torsadeDePoint" || rhythm == "vt" || rhythm == "vf" || rhythm == "asystole") &&
                        blips == "None")
                    {
                        return _attributeString;
                    }

				notification = ConverterNotificationObject.NotificationTypes.ALERT;
                // On rejection the alert text is the translated resource plus a blank line, and
                // oldID is the caller's ID with each § turned into a line break for display.
                description = Params.resTranslate("EcgDifferText");
				description += "\r\n\r\n";
				oldID = _oldID.Replace("§", "\r\n");
				return "";
			}
			else 
				return "";
		}		

		/// <summary>
		/// Method to do the conversion
		/// </summary>
		public override string ValdaVo_to_Als( string _attributeString, string _oldID) 
		{
			EcgUtilFuncs ecgUtil = new EcgUtilFuncs();

			SupportClass.Tokenizer attrib = new SupportClass.Tokenizer(_attributeString,";");
			notification = ConverterNotificationObject.NotificationTypes.NONE;

			if (attrib.HasMoreTokens())
			{
				// After the rate come six more tokens, which are copied through unchanged into the
				// rebuilt string.
				string rhythm = attrib.NextToken();
				string pvcs   = attrib.NextToken();
				string vtach  = attrib.NextToken();
				string heartRate = attrib.NextToken();

				if ( ((rhythm == "sinus") && (pvcs != "PVC RonT")) ||
					((rhythm == "sinus") && (pvcs != "SVES")) ||
					(rhythm == "avBlock1" || rhythm == "avBlock2I" || rhythm == "avBlock2II" || rhythm == "avBlock3" || 
					rhythm == "aFlutter" || rhythm == "aFib" || rhythm == "junctionalRhythm" || 
					rhythm == "asystoleIdioventricular" || rhythm == "wanderingPacemaker" || 
					rhythm == "torsadeDePoint" || rhythm == "vt" || rhythm == "vf" || rhythm == "asystole") &&
					pvcs == "None") 
				{
					//compare the prospective heart rate to the allowed values
					EcgUtilFuncs.allowedHrValuePair[] allowedHeartRates = ecgUtil.getAllowedHeartRates(ecgUtil.findEcgIndex(rhythm));
					// Int32.Parse throws if the fourth field is not an integer in range.
					int hrValue = Int32.Parse(heartRate);
					int newHrValue = 0;
					// A null table means no allowed rates exist for this rhythm, which takes the
					// EcgAlsDifferText alert branch below.
					if (allowedHeartRates != null)
					{
						//make sure that heartRate is within a legal range
						if (hrValue < allowedHeartRates[0].numValue)
							newHrValue = allowedHeartRates[0].numValue;
						else if (hrValue > allowedHeartRates[allowedHeartRates.Length - 1].numValue)
							newHrValue = allowedHeartRates[allowedHeartRates.Length - 1].numValue;
						else
						{
							// The table is read as ascending, with element 0 as the minimum and
							// the last element as the maximum. For example, with 40, 60 and 80, a
							// rate of 65 gives d1 5 and d2 15 and snaps to 60. A rate of 70 ties
							// at 10 and 10, so d1 < d2 fails and 80 wins. A rate of 30 clamps to
							// 40.
							for (int i=0; i < allowedHeartRates.Length - 1; i++)
							{
								if (hrValue >= allowedHeartRates[i].numValue &&
									hrValue <= allowedHeartRates[i+1].numValue)
								{
									//we are between the current ecg legal heart rate and the next
									//one up, so we round whichever is closest
									int d1 = hrValue - allowedHeartRates[i].numValue;
									int d2 = allowedHeartRates[i+1].numValue - hrValue;
									if (d1 < d2)
										newHrValue = allowedHeartRates[i].numValue;
									else
										newHrValue = allowedHeartRates[i+1].numValue;
									break;
								}
							}
						}

						//if the HR legal value is not the same as the entered value, notify the user
						if (hrValue != newHrValue)
						{
							// A changed rate still produces output, with ten ';'-terminated fields
							// and the snapped rate as the fourth, but it is flagged so the user
							// sees the change.
							notification = ConverterNotificationObject.NotificationTypes.ALERT;
							description = Params.resTranslate("EcgHrDifferText");
							description += "\r\n\r\n";
							oldID = _oldID.Replace("§", "\r\n");
						}

						//Build the new SetECG string
						return rhythm + ";"
							+ pvcs + ";"
							+ vtach + ";"
							+ newHrValue + ";"
							+ attrib.NextToken() + ";"
							+ attrib.NextToken() + ";"
							+ attrib.NextToken() + ";"
							+ attrib.NextToken() + ";"
							+ attrib.NextToken() + ";"
							+ attrib.NextToken() + ";";
					}
					else 
					{
						notification = ConverterNotificationObject.NotificationTypes.ALERT;
						description = Params.resTranslate("EcgAlsDifferText");
						description += "\r\n\r\n";
						oldID = _oldID.Replace("§", "\r\n");
						return "";
					}
				}
				notification = ConverterNotificationObject.NotificationTypes.ALERT;
				description = Params.resTranslate("EcgDifferText");
				description += "\r\n\r\n";
				oldID = _oldID.Replace("§", "\r\n");
				return "";
			}
			// Empty input returns "" with NONE.
			return "";
		}

		public override string AlsToSimJunior(string _attributeString, string _oldID)
		{
			// ALS settings pass to this target unchanged, and the notification fields are left
			// untouched.
			return _attributeString;
		}

		public override string AlsToSimMom(string _attributeString, string _oldID)
		{
			return _attributeString;
		}		

		public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
		{
			// Both ValdaVo targets reuse the ALS conversion, so they get the same rate snapping
			// and alerts.
			return ValdaVo_to_Als(_attributeString, _oldID);
		}

		public override string ValdaVoToSimMom(string _attributeString, string _oldID)
		{
			return ValdaVo_to_Als(_attributeString, _oldID);
		}


	}
}
