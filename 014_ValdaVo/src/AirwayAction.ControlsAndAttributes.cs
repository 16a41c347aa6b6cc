namespace ValdaVo 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using OpenSaveLibrary;

	public partial class AirwayAction : ValdaVo.ScenarioElement
	{
		private void SetSimMomSpecificControlProperties (System.Resources.ResourceManager resources) 
		{
			// Each model uses its own torso image and control positions, taken from resource keys
			// with a model prefix. A missing key makes GetObject return null, and the unboxing
			// cast for Size or Point then throws.
			TorsoImage.Image	  = ((System.Drawing.Image)(resources.GetObject("simMom.Image")));
			TorsoImage.Size		  = ((System.Drawing.Size)(resources.GetObject("simMomImage.Size")));
			Tongue.Location		  = ((System.Drawing.Point)(resources.GetObject("simMomTongue.Location")));
			RLung.Location		  = ((System.Drawing.Point)(resources.GetObject("simMomRLung.Location")));
			LLung.Location		  = ((System.Drawing.Point)(resources.GetObject("simMomLLung.Location")));
			RPNeumo.Location		  = ((System.Drawing.Point)(resources.GetObject("simMomRPNeumo.Location")));		
		}

		private void SetSimJuniorSpecificControlProperties (System.Resources.ResourceManager resources) 
		{
			TorsoImage.Image	  = ((System.Drawing.Image)(resources.GetObject("simJunior.Image")));
			TorsoImage.Size		  = ((System.Drawing.Size)(resources.GetObject("simJuniorImage.Size")));
			Tongue.Location		  = ((System.Drawing.Point)(resources.GetObject("simJuniorTongue.Location")));
			RLung.Location		  = ((System.Drawing.Point)(resources.GetObject("simJuniorRLung.Location")));
			LLung.Location		  = ((System.Drawing.Point)(resources.GetObject("simJuniorLLung.Location")));
			Stomach.Location		  = ((System.Drawing.Point)(resources.GetObject("simJuniorStomach.Location")));		
		}

		#region Button event handlers

		private void OnResetClicked(object sender, System.EventArgs e)
		{
			//No defect controls
			if (RuntimeModeController.IsValdaVoMode() == true)
			{
				foreach (ButtonMultiStatePopup Obstruction in Obstructions)
				{
					Obstruction.State = 1;
				}
				// In ValdaVo the stomach default is state 0, which is the opposite of the other
				// models' defaults for their obstruction controls.
				Stomach.State = 0;
			}
			else if (RuntimeModeController.IsSimMomMode() == true)
			{
				Tongue.State = 0;
				LLung.State = 1;
				RLung.State = 1;
				RPNeumo.State = 1;
			}
			else if (RuntimeModeController.IsSimJuniorMode() == true)
			{
				Tongue.State = 0;
				// Sim Junior reset also writes RPNeumo even though getSimJuniorAttributes never
				// saves it, so the on-screen state here is not persisted for this model.
				LLung.State = 1;
				RLung.State = 1;
				Stomach.State = 1;
				RPNeumo.State = 1;
			}
			else //Sim-Baby
			{
				Tongue.State = 0;
				LLung.State = 0;
				RLung.State = 0;
				Pharyngeal.State = 1;
				Larynges.State = 1;
				LPNeumo.State = 1;
				Stomach.State = 0;
				cyanose.State = 0;
				LLungCompliance.State = 1;
				RLungCompliance.State = 1;
			}
		}

		private void OnVentNotIntubClicked(object sender, System.EventArgs e)
		{
			if (RuntimeModeController.IsValdaVoMode() == true) 
			{
				Tongue.State	= 0;
				Pharyngeal.State= 0;
				CRM.State		= 0;
				LLung.State		= 1;
				RLung.State		= 1;
			}
			else if (RuntimeModeController.IsSimJuniorMode() == true || RuntimeModeController.IsSimMomMode() == true) 
			{
				Tongue.State		= 2;
				LLung.State			= 1;
				RLung.State			= 1;
				RPNeumo.State       = 1;
			}
			else 
			{
				Tongue.State		= 2;
				Larynges.State		= 1;
				LLung.State			= 0;
				RLung.State			= 0;
				Pharyngeal.State	= 0;
			}
		}

		private void OnNotVentNotIntubClicked(object sender, System.EventArgs e)
		{
			if(RuntimeModeController.IsValdaVoMode() == true) 
			{
				Tongue.State	= 0;
				Pharyngeal.State= 0;
				CRM.State		= 0;
				LLung.State		= 0;
				RLung.State		= 0;
			}
			else if(RuntimeModeController.IsSimJuniorMode() == true || RuntimeModeController.IsSimMomMode() == true) 
			{
				Tongue.State		= 2;
				LLung.State  		= 0;
				RLung.State  		= 0;
				RPNeumo.State       = 1;
			}
			else 
			{
				Tongue.State		= 2;
				Larynges.State		= 0;
				LLung.State			= 2;
				RLung.State			= 2;
				Pharyngeal.State	= 0;
			}
		}
		#endregion

		#region Mouse event handlers *******************************************

		private void contentPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		#endregion

		/// <summary>
		/// This keeps the left and right compliance popups in step. The handler is detached around
		/// the mirrored assignment so that setting the other side's state does not fire this logic
		/// back and loop.
		/// </summary>
		public void OnComplianceStateChanged(Control sender, int state)
		{
			if (sender == RLungCompliance)
			{
				__disableCompliancePopupEvents();
				LLungCompliance.State = state;
				__enableCompliancePopupEvents();
			}
			else if (sender == LLungCompliance)
			{
				__disableCompliancePopupEvents();
				RLungCompliance.State = state;
				__enableCompliancePopupEvents();
			}
		}

		private void OnLockCheckChanged(object sender, EventArgs e)
		{
			if (resLockButton.Checked == true)
			{
				// When the lock is on, the left sliders copy the right sliders, so the right side
				// acts as the master value.
				llungCompTrackBar.CurrentValue = rlungCompTrackBar.CurrentValue; 
				llungResTrackBar.CurrentValue = rlungResTrackBar.CurrentValue;				
				llungCompTrackBar.Invalidate();
				llungResTrackBar.Invalidate();	
			}
		}

		private void __disableCompliancePopupEvents()
		{
			LLungCompliance.StateChanged		-= compliance_3_2_handler;
			RLungCompliance.StateChanged		-= compliance_3_2_handler;
		}

		private void __enableCompliancePopupEvents()
		{
			LLungCompliance.StateChanged		+= compliance_3_2_handler;
			RLungCompliance.StateChanged		+= compliance_3_2_handler;
		}

		private void unPackSimBabyAttributes(string attributes)
		{
			// Tokens are read strictly in the order getSimBabyAttributes writes them. Each field
			// is optional, so a short string leaves the remaining controls unchanged.
			SupportClass.Tokenizer tok	= new SupportClass.Tokenizer(attributes, ";");

			// rLungRes and lLungRes default to 3 for strings that end before those tokens. The
			// compliance and resistance fields after the delay are read only to keep the token
			// position in step; they are not applied.
			int	t=0, rLungRes=3, lLungRes=3, rLungComp=0, lLungComp=0;
			int lungResLeft=0, lungResRight=0;
			string s, l;
			
			try
			{
				//Trismus
				if(tok.HasMoreTokens())
					tok.NextToken();

				//Tongue
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					Tongue.State = NumericToMinMedMax (t);
				}

				//Pharyngeal
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					Pharyngeal.State = NumericToOnOff(t);
				}

				//Larynges
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					Larynges.State = NumericToOnOff(t);
				}

				//CRM
				if (tok.HasMoreTokens())
					tok.NextToken();

				//RLungRes
				if (tok.HasMoreTokens())
				{
					rLungRes = Int32.Parse(tok.NextToken());
				}

				//LLungRes
				if (tok.HasMoreTokens())
				{
					lLungRes = Int32.Parse(tok.NextToken());
				}

				//Stomach
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					int mversion = RuntimeModeController.CurrentScenarioVersionMajor();
					// Scenarios with major version below 3 stored the stomach flag inverted.
					// Example: an old file's 0 becomes 1 here, and -1 is left as it is.
					if (mversion < 3)
					{
						if (t==0)
						{
							t=1;
						}
						else if (t==1)
						{
							t=0;
						}
					}
					Stomach.State = NumericToOnOff(t);
				}
			
				//RPNeumo
				if (tok.HasMoreTokens())
					tok.NextToken();
				
				//LPNeumo
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					LPNeumo.State = NumericToOnOff(t);
				}
				
				//Minute
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					minuteUpDown.Value = t;
				}
				
				//Second
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					secondUpDown.Value = t;
				}
				
				//RLungCompliance
				if (tok.HasMoreTokens())
				{
					rLungComp = Int32.Parse(tok.NextToken());
				}
				
				//LLungCompliance
				if (tok.HasMoreTokens())
				{
					lLungComp = Int32.Parse(tok.NextToken());
				}
				
				//LungResLeft
				if (tok.HasMoreTokens())
				{
					lungResLeft = Int32.Parse(tok.NextToken());
				}
				
				//LungResRight
				if (tok.HasMoreTokens())
				{
					lungResRight = Int32.Parse(tok.NextToken());
				}
				
				//Cyanose
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					// The stored cyanosis value is inverted against the control state: 1 gives
					// state 0, 0 gives state 1, and anything else (the -1 written by
					// getSimBabyAttributes) gives state 2. This must stay the mirror of the
					// mapping in getSimBabyAttributes.
					if (t == 1)
					{
						cyanose.State = 0;
					}
					else if (t == 0)
					{
						cyanose.State = 1;
					}
					else
					{
						cyanose.State = 2;
					}
				}
				
				//tongue block
				if (tok.HasMoreTokens())
				{
					s = tok.NextToken();
					// Tokens are compared as strings, so any token other than "0" or "1",
					// including "-1", selects the no-change option.
					if(s.Equals("0"))
					{
						automaticTongueBlock.Checked = true;
					}
					else if(s.Equals("1"))
					{
						noBlockTongueBlock.Checked = true;
					}
					else
					{
						noChangeTongueBlock.Checked = true;
					}
				}
				
				//LLungComp
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					LLungCompliance.State = NumericToOnOff(t);
				}
				
				// The lung states are applied last, from values gathered earlier in the loop. If a
				// token fails to parse, the catch skips this, and RLung and LLung keep their
				// previous states.
				resLockButton.Checked = false;
				RLung.State = NumericToMinMedMax (rLungRes);
				LLung.State = NumericToMinMedMax (lLungRes);
			}
			catch(System.FormatException e)
			{
				l = e.StackTrace;
				System.Console.WriteLine("Exception in AirwayAction.UnpackSimBabySpecificAttributes(): " + e.Message);
			}
			catch(System.Exception e)
			{
				l = e.StackTrace;
				System.Console.WriteLine("Exception in AirwayAction.UnpackSimBabySpecificAttributes(): " + e.Message);
			}
		}
		
		private void unPackValdaVoAttributes(string attributes)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
			int t;

			int	rLungRes = 0, lLungRes = 0, rLungCompl = 0, lLungCompl = 0;

			//Set the state to False
			resLockButton.Checked = false;

			try
			{
				// This version has no HasMoreTokens guards, so the first ten tokens plus minute
				// and second are required. A shorter string throws, and the catch leaves the
				// remaining controls as they were.
				for (int i=0; i<Obstructions.Count; i++)
				{
					t = Int32.Parse(tok.NextToken());
					int mversion = RuntimeModeController.CurrentScenarioVersionMajor();
					// Index 7 is the stomach slot in Obstructions. Scenarios with major version
					// below 3 stored it inverted, so 0 and 1 are swapped before use, while any
					// other value such as -1 passes through unchanged.
					if (i==7 && mversion < 3)	// Stomach - should be reversed in 3.0 scenarios.
					{
						if (t==0)
						{
							t=1;
						}
						else if (t==1)
						{
							t=0;
						}
					}
					((ButtonMultiStatePopup)Obstructions[i]).State = NumericToOnOff (t);
				}

				//Minute
				t = Int32.Parse(tok.NextToken());
				// NumericUpDown throws when the value is outside its Minimum..Maximum range. The
				// exception is caught below, and every control after this point keeps its old
				// value.
				minuteUpDown.Value = t;
			
				//Second
				t = Int32.Parse(tok.NextToken());
				secondUpDown.Value = t;
			
				//RLungCompliance
				if (tok.HasMoreTokens())
				{
					rLungCompl = Int32.Parse(tok.NextToken());
				}

				//LLungCompliance
				if (tok.HasMoreTokens())
				{
					lLungCompl = Int32.Parse(tok.NextToken());
				}

				//LungResLeft
				if (tok.HasMoreTokens())
				{
					lLungRes = Int32.Parse(tok.NextToken());
				}

				//LungResRight
				if (tok.HasMoreTokens())
				{
					rLungRes = Int32.Parse(tok.NextToken());
				}

				resLockButton.Checked = false;
			}
			catch(System.Exception e)
			{
				e.ToString();
			}
		}
		
		/// <summary>
		/// Unpacks the AirwayAction attributes, by tokeninzing and assigning to the controls
		/// </summary>
		/// <param name="attributes">attributes to unpack.
		/// E.g. -1;1;1;1;0;0;1;1;0;2;0;0;0;0</param>
		private void unPackSimJuniorAttributes(string attributes)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
			int t;

			int	rLungRes = 0, lLungRes = 0, rLungCompl=0, lLungCompl=0;
			
			//Set the state to False
			resLockButton.Checked = false;

			try
			{
				//Trismus
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Tongue
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					// Tongue is applied only in Sim Junior mode. UnPackAttributes already routes
					// only that mode here, so this check does not change the result.
					if (RuntimeModeController.IsSimJuniorMode() == true)
						Tongue.State = NumericToMinMedMax(t);
				}

				//Pharyngeal
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Larynges
				if (tok.HasMoreTokens())
					tok.NextToken();

				//CRM
				if (tok.HasMoreTokens())
					tok.NextToken();

				//RLung
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					RLung.State = NumericToOnOff(t);
				}

				//LLung
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					LLung.State = NumericToOnOff(t);
				}

				//Stomach
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					// Stomach is read as min/med/max to match MinMedMaxToNumeric in
					// getSimJuniorAttributes. The other models use on/off for this field.
					Stomach.State = NumericToMinMedMax(t);
				}

				//RPNeumo
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					RPNeumo.State = NumericToOnOff(t);
				}

				//LPNeumo
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Minute
				t = Int32.Parse(tok.NextToken());
				minuteUpDown.Value = t;
			
				//Second
				t = Int32.Parse(tok.NextToken());
				secondUpDown.Value = t;
				
				//RLungCompliance
				if (tok.HasMoreTokens())
				{
					rLungCompl = Int32.Parse(tok.NextToken());
				}

				//LLungCompliance
				if (tok.HasMoreTokens())
				{
					lLungCompl = Int32.Parse(tok.NextToken());
				}

				//LungResLeft
				if (tok.HasMoreTokens())
				{
					lLungRes = Int32.Parse(tok.NextToken());
				}

				//LungResRight
				if (tok.HasMoreTokens())
				{
					rLungRes = Int32.Parse(tok.NextToken());
				}

				resLockButton.Checked = false;
			}
			catch(System.Exception e)
			{
				e.ToString();
			}
		}
		
		/// <summary>
		/// This follows the same field order as the Sim Mom string. Positions written as -1 by
		/// getSimMomAttributes are skipped without being read into any control.
		/// </summary>
		private void unPackSimMomAttributes(string attributes)
		{
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(attributes, ";");
			int t;

			int	rLungRes = 0, lLungRes = 0, rLungCompl=0, lLungCompl=0;
			
			//Set the state to False
			resLockButton.Checked = false;

			try
			{
				//Trismus
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Tongue
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					Tongue.State = NumericToMinMedMax(t);
				}

				//Pharyngeal
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Larynges
				if (tok.HasMoreTokens())
					tok.NextToken();

				//CRM
				if (tok.HasMoreTokens())
					tok.NextToken();

				//RLung
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					RLung.State = NumericToOnOff(t);
				}

				//LLung
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					LLung.State = NumericToOnOff(t);
				}

				//Stomach
				if (tok.HasMoreTokens())
					tok.NextToken();

				//RPNeumo
				if (tok.HasMoreTokens())
				{
					t = Int32.Parse(tok.NextToken());
					RPNeumo.State = NumericToOnOff(t);
				}

				//LPNeumo
				if (tok.HasMoreTokens())
					tok.NextToken();

				//Minute
				t = Int32.Parse(tok.NextToken());
				minuteUpDown.Value = t;
			
				//Second
				t = Int32.Parse(tok.NextToken());
				secondUpDown.Value = t;
				
				//RLungCompliance
				if (tok.HasMoreTokens())
				{
					rLungCompl = Int32.Parse(tok.NextToken());
				}

				//LLungCompliance
				if (tok.HasMoreTokens())
				{
					lLungCompl = Int32.Parse(tok.NextToken());
				}

				//LungResLeft
				if (tok.HasMoreTokens())
				{
					lLungRes = Int32.Parse(tok.NextToken());
				}

				//LungResRight
				if (tok.HasMoreTokens())
				{
					rLungRes = Int32.Parse(tok.NextToken());
				}

				resLockButton.Checked = false;
			}
			catch(System.Exception e)
			{
				e.ToString();
			}
		}
		
		#region Packing and Unpacking action attributes

		/// <summary>
		/// Unpacks the Airway's attributes.  
		/// </summary>  
		/// <param name="attributes">
		/// This should be a string of : is -1, 0, or 1, and minutes - seconds separated by ";".
		/// 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.E.g. -1;1;1;1;0;0;1;1;0;2;0;0;0;0
		/// </param> 
		public override void UnPackAttributes(string attributes)
		{
			// A null string is treated as empty. Each per-model unpacker then either leaves the
			// controls as they are or stops inside its catch.
			if (attributes == null) attributes = "";

			// ALS IA strings share the ValdaVo layout when read back, but they are written by
			// getAlsIAAttributes. The two writers produce the same field order.
			if (RuntimeModeController.IsValdaVoMode() ||
				RuntimeModeController.IsAlsIAMode())
				unPackValdaVoAttributes(attributes);
			else if (RuntimeModeController.IsSimMomMode())
				unPackSimMomAttributes(attributes);
			else if (RuntimeModeController.IsSimJuniorMode())
				unPackSimJuniorAttributes(attributes);
			else
				unPackSimBabyAttributes(attributes);
		}

		/// <summary>
		/// Returns a string of attributes for ValdaVo. 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.
		/// </summary>
		/// <returns>Return the attribute string.</returns>
		private string getValdaVoAttributes()
		{
			string attributes = "";
			attributes += OnOffToNumeric(Trismus.State); 
			attributes += ";" + OnOffToNumeric(Tongue.State);
			attributes += ";" + OnOffToNumeric(Pharyngeal.State);
			attributes += ";" + OnOffToNumeric(Larynges.State);
            attributes += ";" + OnOffToNumeric(CRM.State);
			attributes += ";" + OnOffToNumeric(RLung.State);
			attributes += ";" + OnOffToNumeric(LLung.State);
			attributes += ";" + OnOffToNumeric(Stomach.State);
			attributes += ";" + OnOffToNumeric(RPNeumo.State);
			attributes += ";" + OnOffToNumeric(LPNeumo.State);
			attributes += ";" + minuteUpDown.Value + ";" + secondUpDown.Value;
			
			// The same value of 10 is written for both medium and maximum; only minimum gives 100.
			// The 50 that follows is a fixed compliance value, not taken from any control.
			if (LLung.State == 1) attributes += ";10"; // medium  (20 obst)
			else if (LLung.State == 0) attributes += ";100"; //minimum  (20 obst)
			else attributes += ";10"; //maximum  (20 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			if (RLung.State == 1) attributes += ";10"; // medium (20 obst)
			else if (RLung.State == 0) attributes += ";100"; // minimum (20 obst)
			else attributes += ";10"; // maximum (20 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			return attributes;
		}

		/// <summary>
		/// Returns a string of attributes for SimJunior. 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.
		/// </summary>
		/// <returns>Return the attribute string.</returns>
		private string getSimJuniorAttributes()
		{
			string attributes = "";
			attributes += "-1";										//Trisms
			attributes += ";" + MinMedMaxToNumeric(Tongue.State);
			attributes += ";-1";									//Pharyngeal
			attributes += ";-1";									//Larnyges
			attributes += ";-1";									//CRM
			attributes += ";" + OnOffToNumeric(RLung.State);
			attributes += ";" + OnOffToNumeric(LLung.State);
			attributes += ";" + MinMedMaxToNumeric(Stomach.State);
			attributes += ";-1";									//RPNeumo
			attributes += ";-1";									//LPNemo
			attributes += ";" + minuteUpDown.Value + ";" + secondUpDown.Value;
			
			if (LLung.State == 1) attributes += ";10"; //medium  (50 obst)
			else if (LLung.State == 0) attributes += ";100"; //minimum  (50 obst)
			else attributes += ";10"; //maximum  (50 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			if (RLung.State == 1) attributes += ";10"; // medium (50 obst)
			else if (RLung.State == 0) attributes += ";100"; // minimum (50 obst)
			else attributes += ";10"; //maximum  (50 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			return attributes;
		}

		/// <summary>
		/// Returns a string of attributes for SimMom. 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.
		/// </summary>
		/// <returns>Return the attribute string.</returns>
		private string getSimMomAttributes()
		{
			string attributes = "";

			attributes += "-1";										//Trisms
			attributes += ";" + MinMedMaxToNumeric(Tongue.State);
			attributes += ";-1";									//Pharyngeal
			attributes += ";-1";									//Larnyges
			attributes += ";-1";									//CRM
			attributes += ";" + OnOffToNumeric(RLung.State);
			attributes += ";" + OnOffToNumeric(LLung.State);
			attributes += ";-1";									//Stomach
			attributes += ";" + OnOffToNumeric(RPNeumo.State);
			attributes += ";-1";									//LPNeumo
			attributes += ";" + minuteUpDown.Value + ";" + secondUpDown.Value;
			
			if (LLung.State == 1) attributes += ";10"; //medium  (50 obst)
			else if (LLung.State == 0) attributes += ";100"; //minimum  (50 obst)
			else attributes += ";10"; //maximum  (50 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			if (RLung.State == 1) attributes += ";10"; // medium (50 obst)
			else if (RLung.State == 0) attributes += ";100"; // minimum (50 obst)
			else attributes += ";10"; //maximum  (50 obst)
			attributes += ";" + 50; //50%. don't use this in ValdaVo

			return attributes;
		}

		/// <summary>
		/// Returns a string of attributes for ALSIA. 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.
		/// </summary>
		/// <returns>Return the attribute string.</returns>
		private string getAlsIAAttributes()
		{
			string attributes = "";
			attributes += OnOffToNumeric(Trismus.State);
			attributes += ";" + OnOffToNumeric(Tongue.State);
			attributes += ";" + OnOffToNumeric(Pharyngeal.State);
			attributes += ";" + OnOffToNumeric(Larynges.State);
			attributes += ";" + OnOffToNumeric(CRM.State);
			attributes += ";" + OnOffToNumeric(RLung.State);
			attributes += ";" + OnOffToNumeric(LLung.State);
			attributes += ";" + OnOffToNumeric(Stomach.State);
			attributes += ";" + OnOffToNumeric(RPNeumo.State);
			attributes += ";" + OnOffToNumeric(LPNeumo.State);
			attributes += ";" + minuteUpDown.Value + ";" + secondUpDown.Value;	
			
			if (LLung.State == 1) attributes += ";10"; // medium  (20 obst)
			else if (LLung.State == 0)	attributes += ";100"; //minimum  (20 obst)
			else attributes += ";10"; //maximum  (20 obst)
			attributes += ";" + 50; //50%. The icon has a fixed value.

			if (RLung.State == 1) attributes += ";10"; // medium (20 obst)
			else if (RLung.State == 0) attributes += ";100"; // minimum (20 obst)
			else attributes += ";10"; //maximum  (20 obst)
			attributes += ";" + 50; //50%. The icon has a fixed value.

			return attributes;
		}

		/// <summary>
		/// Returns a string of attributes for SimBaby. 0 represents minimal, 1 is medimum, 2 is maximum and -1 indicated that the selector no change. 
		/// Minutes (values between 0 and inf) indicates minutes, and Seconds (values between 0 and 59 indciate 
		/// the seconds.
		/// </summary>
		/// <returns>Return the attribute string.</returns>
		private string getSimBabyAttributes()
		{
			string attributes = "";
			attributes += "-1";										//Trismus
			attributes += ";" + MinMedMaxToNumeric(Tongue.State);
			attributes += ";" + OnOffToNumeric(Pharyngeal.State);
			attributes += ";" + OnOffToNumeric(Larynges.State);
			attributes += ";-1";									//CRM
			attributes += ";" + MinMedMaxToNumeric(RLung.State);
			attributes += ";" + MinMedMaxToNumeric(LLung.State);
			attributes += ";" + OnOffToNumeric(Stomach.State);
			attributes += ";-1";									//RPNeumo
			attributes += ";" + OnOffToNumeric(LPNeumo.State);
			attributes += ";" + minuteUpDown.Value + ";" + secondUpDown.Value;
			
			// Resistance here is 10, 50 or 100 for states min, med and max, and any other state
			// falls back to 10. Compliance is written as 20 when the compliance control state is
			// 0, and 50 otherwise.
			if (LLung.State == 0) attributes += ";10"; // Minimum
			else if (LLung.State == 1) attributes += ";50"; // Medium
			else if (LLung.State == 2) attributes += ";100"; // Maximum
			else attributes += ";10";

			if (LLungCompliance.State ==0)
				attributes += ";" + 20; // Adult
			else
				attributes += ";" + 50; // Baby

			if (RLung.State == 0) attributes += ";10"; // Minimum
			else if (RLung.State == 1) attributes += ";50"; // Medium
			else if (RLung.State == 2) attributes += ";100"; // Maximum
			else attributes += ";10";
			if (RLungCompliance.State == 0)
				attributes += ";" + 20; // Adult
			else
				attributes += ";" + 50; // Baby

			// This is the inverse of the mapping in unPackSimBabyAttributes: control state 0 is
			// written as 1, state 1 as 0, and any other state as -1.
			if (cyanose.State == 0) attributes += ";1"; // ON
			else if (cyanose.State == 1) attributes += ";0"; // OFF
			else attributes += ";-1"; // No Change

			if (automaticTongueBlock.Checked == true) attributes += ";0";
			else if (noBlockTongueBlock.Checked == true) attributes += ";1";
			else attributes += ";-1"; // No Change

			// The final field repeats the left compliance state as on/off. unPackSimBabyAttributes
			// reads it back from this position into LLungCompliance.
			attributes += ";" + OnOffToNumeric(LLungCompliance.State);

			return attributes;
		}

		public override string getAttributes()
		{
			// This checks the modes in a different order from UnPackAttributes. ALS IA reaches its
			// own writer only because it is tested after the three named models.
			if (RuntimeModeController.IsValdaVoMode())
			    return getValdaVoAttributes();
			else if (RuntimeModeController.IsSimMomMode())
				return getSimMomAttributes();
			else if (RuntimeModeController.IsSimJuniorMode())
				return getSimJuniorAttributes();
			else if (RuntimeModeController.IsAlsIAMode())
				return getAlsIAAttributes();
			else
				return getSimBabyAttributes();
		}

		/// <summary>
		/// Gets the associated code for ValdaVo scenario
		/// </summary>
		/// <returns></returns>
		private string getValdaVoAssociatedCode()
		{
			string code = "";
			string delay = "";

			// The delay is converted to milliseconds. Example: 1 minute 30 seconds gives
			// (60+30)*1000 = 90000. The int cast can overflow for very large minute values.
			int delayMS = (int)(minuteUpDown.Value * 60 + secondUpDown.Value)*1000;

			// With no delay, each command is sent without an "after" prefix, so it runs at once.
			if (delayMS != 0) delay = "after " + delayMS + " ";

			// State 2 emits no command, so that control is left unchanged on the manikin.
			if (Trismus.State == 0)	//Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Trismus + " $ON"; 
			else if (Trismus.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Trismus + " $OFF";

			// Tongue and the bronchi use inverted wording: UI state 0 sends $MAX and state 1 sends
			// $MIN.
			if (Tongue.State == 0)	//Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Tongue + " $MAX";
			else if (Tongue.State == 1)	//Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Tongue + " $MIN";

			if (Pharyngeal.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Pharyngeal + " $ON";
			else if (Pharyngeal.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Pharyngeal + " $OFF";

			if (Larynges.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Larynges + " $ON";
			else if (Larynges.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Larynges + " $OFF";

			if (CRM.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_CRM + " $ON";
			else if (CRM.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_CRM + " $OFF";

			if (RLung.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Bronc_Right + " $MAX";
			else if (RLung.State == 1)	//Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Bronc_Right + " $MIN";

			if (LLung.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Bronc_Left + " $MAX";
			else if (LLung.State == 1)	//Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Bronc_Left + " $MIN";

			if (Stomach.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Pylorus + " $ON";
			else if (Stomach.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_Pylorus + " $OFF";

			if (RPNeumo.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_PN_Right + " $ON";
			else if (RPNeumo.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_PN_Right + " $OFF";

			if (LPNeumo.State == 0) //Min
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_PN_Left + " $ON";
			else if (LPNeumo.State == 1) //Med
				code += "; " + delay + "SendAirwayControl " + (int)valdaVoMathParameter.obst_PN_Left + " $OFF";

			return code;
		}

		#endregion
	}
}
