namespace ValdaVo
{
	#region Using Directives
	using System;
	using System.Diagnostics;
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ICSharpCode.SharpZipLib.Zip;
	using OpenSaveLibrary;
	#endregion
	#region Class Definition
	public partial class AirwayAction : ScenarioElement
	{
		#region SetValdaVoSpecificControlProperties
		/// <summary>
		/// Swaps the torso picture and moves the airway controls to SimMom positions. Each resource
		/// key must exist in the resource file, or the cast of the lookup result fails.
		/// </summary>
		private void SetSimMomSpecificControlProperties(ResourceManager resources)
		{
			this.TorsoImage.Image = ((System.Drawing.Image)(resources.GetObject("simMom.Image")));
			this.TorsoImage.Size = ((System.Drawing.Size)(resources.GetObject("simMomImage.Size")));
		
			this.Tongue.Location = ((System.Drawing.Point)(resources.GetObject("simMomTongue.Location")));
			this.RLung.Location = ((System.Drawing.Point)(resources.GetObject("simMomRLung.Location")));
			this.LLung.Location = ((System.Drawing.Point)(resources.GetObject("simMomLLung.Location")));
			this.RPNeumo.Location = ((System.Drawing.Point)(resources.GetObject("simMomRPNeumo.Location")));

		}
		/// <summary>
		/// Same as the SimMom layout, but for SimJunior. Here the Stomach control is moved instead
		/// of RPNeumo.
		/// </summary>
		private void SetSimJuniorSpecificControlProperties(System.Resources.ResourceManager resources)
		{
			this.TorsoImage.Image = ((System.Drawing.Image)(resources.GetObject("simJunior.Image")));
			this.TorsoImage.Size = ((System.Drawing.Size)(resources.GetObject("simJuniorImage.Size")));

			this.Tongue.Location = ((System.Drawing.Point)(resources.GetObject("simJuniorTongue.Location")));
			this.RLung.Location = ((System.Drawing.Point)(resources.GetObject("simJuniorRLung.Location")));
			this.LLung.Location = ((System.Drawing.Point)(resources.GetObject("simJuniorLLung.Location")));
			this.Stomach.Location = ((System.Drawing.Point)(resources.GetObject("simJuniorStomach.Location")));
		}
		#endregion SetValdaVoSpecificControlProperties

		#region Button Handlers
		/// <summary>
		/// Reset restores each manikin model's own default states. The meaning of state 0 and 1
		/// differs per model, so the values below are not interchangeable between branches.
		/// </summary>
		private void OnResetClicked(object sender, System.EventArgs e)
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				// On ValdaVo every obstruction popup goes to state 1. Stomach is then set on its
				// own, so it ends at 0 even though it may also be in Obstructions.
				foreach (ButtonMultiStatePopup b in Obstructions)
				{
					b.State = 1;
				}

				this.Stomach.State = 0;

			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				this.Tongue.State = 0;
				this.LLung.State = 1;
				this.RLung.State = 1;
				this.RPNeumo.State = 1;
			}
			else if (RuntimeModeController.IsSimJuniorMode())
			{
				this.Tongue.State = 0;
				this.LLung.State = 1;
				this.RLung.State = 1;				
				this.Stomach.State = 1;				
				this.RPNeumo.State = 1;
			}
			else
			{
				// This branch covers SimBaby and any other mode. It is the only one that also
				// resets cyanosis and both compliance popups.
				this.Tongue.State = 0;
				this.LLung.State = 0;
				this.RLung.State = 0;
				this.Pharyngeal.State = 1;
				this.Larynges.State = 1;
				this.LPNeumo.State = 1;
				this.Stomach.State = 0;
				this.cyanose.State = 0;
				this.LLungCompliance.State = 1;
				this.RLungCompliance.State = 1;
			}
		}

		/// <summary>
		/// This preset clears the airway and leaves both lungs in state 1. On SimJunior and SimMom,
		/// Tongue uses a three-state scale, so it is set to 2.
		/// </summary>
		private void OnVentNotIntubClicked(object sender, System.EventArgs e)
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				this.Tongue.State = 0;
				this.Pharyngeal.State = 0;
				this.CRM.State = 0;
				this.LLung.State = 1;
				this.RLung.State = 1;
			}
			else if (RuntimeModeController.IsSimJuniorMode() || RuntimeModeController.IsSimMomMode())
			{
				this.Tongue.State = 2;
				this.LLung.State = 1;
				this.RLung.State = 1;
				this.RPNeumo.State = 1;

			}
			else
			{
				this.Tongue.State = 2;
				this.Larynges.State = 1;
				this.LLung.State = 0;
				this.RLung.State = 0;
				this.Pharyngeal.State = 0;
			}
		}

		/// <summary>
		/// Same controls as the preset above, but the lungs go to the opposite state. On SimBaby
		/// they go to state 2, the highest lung setting.
		/// </summary>
		private void OnNotVentNotIntubClicked(object sender, System.EventArgs e)
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				this.Tongue.State = 0;
				this.Pharyngeal.State = 0;
				this.CRM.State = 0;
				this.LLung.State = 0;
				this.RLung.State = 0;
			}
			else if (RuntimeModeController.IsSimJuniorMode() || RuntimeModeController.IsSimMomMode())
			{
				this.Tongue.State = 2;
				this.LLung.State = 0;
				this.RLung.State = 0;
				this.RPNeumo.State = 1;

			}

			else
			{
				this.Tongue.State = 2;
				this.Larynges.State = 0;
				this.LLung.State = 2;
				this.RLung.State = 2;
				this.Pharyngeal.State = 0;
			}
		}
		#endregion Button Handlers

		#region contentPanel_Paint
		private void contentPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		#endregion contentPanel_Paint

		#region OnComplianceStateChanged
		/// <summary>
		/// The two compliance popups are kept equal: a change on one is copied to the other. The
		/// handler is detached while copying, so the copy does not raise StateChanged again and
		/// bounce back.
		/// </summary>
		public void OnComplianceStateChanged(System.Windows.Forms.Control sender, int state)
		{
			if (sender == this.RLungCompliance)
			{
				__disableCompliancePopupEvents();
				LLungCompliance.State = state;
				__enableCompliancePopupEvents();
			}
			else if (sender == this.LLungCompliance)
			{				
				__disableCompliancePopupEvents();
				RLungCompliance.State = state;
				__enableCompliancePopupEvents();
			}
		}
		#endregion OnComplianceStateChanged

		#region OnLockCheckChanged
		/// <summary>
		/// While the lock is checked, the left lung track bars follow the right ones. Invalidate
		/// repaints them, since CurrentValue alone may not redraw.
		/// </summary>
		private void OnLockCheckChanged(object sender, System.EventArgs e)
		{
			if (resLockButton.Checked == true)
			{
				llungCompTrackBar.CurrentValue = rlungCompTrackBar.CurrentValue ; 
				llungResTrackBar.CurrentValue = rlungResTrackBar.CurrentValue ; 

				llungCompTrackBar.Invalidate();
				llungResTrackBar.Invalidate();
			}
		}
		#endregion OnLockCheckChanged

		/// <summary>
		/// Must be called in pairs with __enableCompliancePopupEvents. An unmatched enable attaches
		/// the handler twice, and it then runs twice per change.
		/// </summary>
		private void __disableCompliancePopupEvents()
		{
			LLungCompliance.StateChanged -= compliance_3_2_handler;
			RLungCompliance.StateChanged -= compliance_3_2_handler;
		}

		private void __enableCompliancePopupEvents()
		{
			LLungCompliance.StateChanged += compliance_3_2_handler;
			RLungCompliance.StateChanged += compliance_3_2_handler;
		}
		#region UnPackSimBabySpecificAttributes
		/// <summary>
		/// Reads the SimBaby field order written by getSimBabyAttributes. Every field is optional
		/// from the front, so a short string sets only the leading controls. A non-numeric token
		/// stops parsing at that point, and earlier controls keep the values already set.
		/// </summary>
		private void unPackSimBabyAttributes(string attributes)
		{
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
			try
			{
				int tmp;
				
				// RLung and LLung should end up back where they started. (See note on LLung and RLung
				// near end of this function, where final State assignments are made.)
				int rlungAtOriginalStateState = 3;
				int llungAtOriginalControlState = 3;
				
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Trismus was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.Tongue.State = (int) NumericToMinMedMax(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.Pharyngeal.State = (int) NumericToOnOff(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.Larynges.State = (int) NumericToOnOff(tmp);
				}
				
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Row 3 , Column 2
					// New servers never send this token, but it may be sent
					//	by an old C++ client.  
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					rlungAtOriginalStateState = tmp;
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					llungAtOriginalControlState = tmp;
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());

					// Scenarios with major version below 3 store stomach 0 and 1 swapped. Only 0
					// and 1 are exchanged; any other value passes through unchanged. For example,
					// a stored 0 in a version 2 scenario becomes 1.
					int scenarioMajor = RuntimeModeController.CurrentScenarioVersionMajor();
					if (scenarioMajor < 3)
					{
						// In SimBaby version 3.X scenarios, the value sent to us in 
						//	this spot for the stomach state is the reverse of the value
						//	defined in C++ (8600 #define INSERTED 2 as well as RoomManager plug-in).
						// C# code, now using the 8 ValdaVo tongue block code to update SimBaby,
						//	calculates these designations backwards when SimBaby is in use.  In
						//	order to get around this, in all Simbaby versions less than 3.0,
						//	we must reverse the meaning of the value being sent to us vs the
						//	values we've always defined.
						if (tmp == 0)
						{
							tmp = 1;
						}
						else if (tmp == 1)
						{
							tmp = 0;
						}
					}

					// Always set stomach control state to what the message is saying
					//	it should be.  The simBaby 3.x scenario maintainence problem is
					//	the only thing being addressed here.  
					this.Stomach.State = (int) NumericToOnOff(tmp);
				}

				if (tokenizer.HasMoreTokens())
					tokenizer.NextToken();	// Deflation checkbox was removed but might still be sent from C++
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.LPNeumo.State = (int) NumericToOnOff(tmp);
				}

				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.minuteUpDown.Value = tmp;
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.secondUpDown.Value = tmp;
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());			// comp res values obsolete
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());			// obsolete
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());			// obsolete
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());			// obsolete
				}
				if (tokenizer.HasMoreTokens())
				{
					// The stored cyanosis value is inverted relative to the control: 1 gives state
					// 0, 0 gives state 1, and anything else gives 2. This mirrors the writer in
					// getSimBabyAttributes.
					tmp = Int32.Parse(tokenizer.NextToken());
					if (tmp == 1)
					{
						this.cyanose.State = 0;
					}
					else if (tmp == 0)
					{
						this.cyanose.State = 1;
					}
					else
					{
						this.cyanose.State = 2;
					}
				}
				if (tokenizer.HasMoreTokens())
				{
					// The tongue block mode is compared as text. Any token other than "0" or "1",
					// including "-1", selects no change.
					string mode = tokenizer.NextToken();
					if (mode.Equals("0"))
					{
						this.automaticTongueBlock.Checked = true;
					}
					else if (mode.Equals("1"))
					{
						this.noBlockTongueBlock.Checked = true;
					}
					else
					{
						this.noChangeTongueBlock.Checked = true;
					}
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.LLungCompliance.State = (int) NumericToOnOff(tmp);
				}


				// The lock is cleared before the lungs are applied, so the lung changes below are
				// not copied across by the lock.
				this.resLockButton.Checked = false;

				// Finally, as the very last action, restore RLung and LLung controls.
				// This is done very last because in C# right now because right now the control
				// StateChanged event is used to apply Simbaby's settings to simbaby and the
				// StateChanged event handler is smart enough to see if two complimentary controls
				// are at their opposing states--slightly different rules than the old C++
				// client.  Mucking with stateChanged event in this file in order to set this to
				// be less obtuse would likely break backwards compatibility with C++ clients
				// which hasn't been tested in many year.
				//
				// Thanks in advance if you are maintaining this code: This one took forever to
				// get right!!!!!  It probably happens every time because I've removed all of the
				// OPEN states from the High Fidelity Airway to meet the requirements for makeing
				// this airway more like a medium fidelity airways.  Please leave this comment
				// right here in case I left some design concern out.
				//
				// At the very least, be sure to test the following scenarios.
				//	- RLung open with other three clear
				//  - LLung open with other three clear. 
				//	- Move between sim baby and valdavo which share this code a few times
				//	- One level down from PATH root, ex 1.11 (Shows strange problems in LLung and RLung otherwise)
				RLung.State = (int) NumericToMinMedMax(rlungAtOriginalStateState);
				// The two lung states are applied last, after every other control, because their
				// StateChanged handling depends on the states already set.
				LLung.State = (int) NumericToMinMedMax(llungAtOriginalControlState);
			}

			catch(System.FormatException sfe)
			{
				string st = sfe.StackTrace;
				Console.WriteLine("Exception in AirwayAction.UnpackSimBabySpecificAttributes(): " 
					+ sfe.Message);
			}

			catch(Exception ex)
			{
				string st = ex.StackTrace;
				Console.WriteLine("Exception in AirwayAction.UnpackSimBabySpecificAttributes(): " 
					+ ex.Message);
			}
		}
		#endregion UnPackSimBabySpecificAttributes

		#region UnPackValdaVoAttributes
		/// <summary>
		/// The first Obstructions.Count tokens map one-to-one, in list order, onto the obstruction
		/// popups. These popups are read without a HasMoreTokens check, so a short string throws;
		/// the exception is caught below and parsing ends there.
		/// </summary>
		private void unPackValdaVoAttributes(string attributes)
		{
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
			//Start off the scenario correctly
			resLockButton.Checked = false;
			try
			{
				int tmp;

				// We've added two new trismus states, medium, and high.  However, old scenarios
				//	who specified "closed" for the trismus state get translated for you as "medium."
				//	So we don't have to worry about it here in unpackSingleValue.

				// The obstructions are all handled by the ButtonMultiStatePopup thingie
				// and grouped together in the Obstructions list. Everything else is the
				// same as it was before...
				for(int i = 0; i < Obstructions.Count; ++i)
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					int scenarioMajor = RuntimeModeController.CurrentScenarioVersionMajor();
					// Index 7 is the stomach slot. It matches the eighth field written by
					// getValdaVoAttributes.
					if (i == 7 && scenarioMajor < 3)
					{
						// In ValdaVo version 2.X scenarios, the value sent to us in 
						//	this spot for the stomach state is the reverse of the value
						//	defined in C++ (8600 #define INSERTED 2 as well as RoomManager plug-in).
						// C# code, now using the 8 ValdaVo tongue block code to update ValdaVo,
						//	calculates these designations backwards when ValdaVo is in use.  In
						//	order to get around this, in all ValdaVo versions less than 3.0,
						//	we must reverse the meaning of the value being sent to us vs the
						//	values we've always defined for ValdaVo.
						if (tmp == 0)
						{
							tmp = 1;
						}
						else if (tmp == 1)
						{
							tmp = 0;
						}
					}

					// Always set the control state to what the message is saying
					//	it should be.  The valdaVo 3.x scenario maintainence problem
					//	is the only thing being addressed here.  
					((ButtonMultiStatePopup) this.Obstructions[i]).State = 
						(int) NumericToOnOff(tmp);
				}

				// These really are in minutes and seconds. Its just the attribute order thats screeing
				// everything up....
				tmp = Int32.Parse(tokenizer.NextToken());
				this.minuteUpDown.Value = tmp;
				tmp = Int32.Parse(tokenizer.NextToken());
				this.secondUpDown.Value = tmp;

				
				// copy the comp res values... (one for the comp lung, one for the resistance lung)				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}					
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}

				//Start off the scenario correctly
				resLockButton.Checked = false;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		#endregion UnPackValdaVoAttributes

		#region UnPackSimJuniorSpecificAttributes
		/// <summary>
		/// Positions are kept identical to the ValdaVo layout. Fields SimJunior lacks are read and
		/// skipped so that later fields stay at their index.
		/// </summary>
		private void unPackSimJuniorAttributes(string attributes)
		{
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
			//Start off the scenario correctly
			resLockButton.Checked = false;
			try
			{
				int tmp;

				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Trismus was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					// The tongue value is applied only in SimJunior mode.
					if (RuntimeModeController.IsSimJuniorMode())
						this.Tongue.State = (int) NumericToMinMedMax(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Pharygeal was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Larynges was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Card Magill was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.RLung.State = (int) NumericToOnOff(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.LLung.State = (int) NumericToOnOff(tmp);
				}		

				// Added for SimJunior
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					// SimJunior stomach uses the three-state scale, not on/off.
					this.Stomach.State = (int) NumericToMinMedMax(tmp);
				}

				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.RPNeumo.State = (int) NumericToOnOff(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// LeftPneumo was placeholder, not to be used.  Ignored.
				}
				// These two fields are read without a HasMoreTokens check. A string without them
				// ends parsing here through the catch.
				this.minuteUpDown.Value = Int32.Parse(tokenizer.NextToken());
				this.secondUpDown.Value = Int32.Parse(tokenizer.NextToken());

				// copy the comp res values... (one for the comp lung, one for the resistance lung)				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}					
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}

				//Start off the scenario correctly
				resLockButton.Checked = false;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		#endregion UnPackSimJuniorSpecificAttributes

		#region UnPackSimMomSpecificAttributes
		/// <summary>
		/// This uses the same positional layout as SimJunior. Stomach and LPNeumo are skipped, and
		/// RPNeumo is applied instead.
		/// </summary>
		private void unPackSimMomAttributes(string attributes)
		{
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");
			//Start off the scenario correctly
			resLockButton.Checked = false;
			try
			{
				int tmp;

				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Trismus was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.Tongue.State = (int) NumericToMinMedMax(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Pharygeal was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Larynges was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Card Magill was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.RLung.State = (int) NumericToOnOff(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.LLung.State = (int) NumericToOnOff(tmp);
				}		
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// Stomach was just placeholder.  Ignored.
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
					this.RPNeumo.State = (int) NumericToOnOff(tmp);
				}
				if (tokenizer.HasMoreTokens())
				{
					tokenizer.NextToken();	// LPNeumo was just placeholder.  Ignored.
				}
				this.minuteUpDown.Value = Int32.Parse(tokenizer.NextToken());
				this.secondUpDown.Value = Int32.Parse(tokenizer.NextToken());

				// copy the comp res values... (one for the comp lung, one for the resistance lung)				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}					
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}				
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}
				if (tokenizer.HasMoreTokens())
				{
					tmp = Int32.Parse(tokenizer.NextToken());
				}

				//Start off the scenario correctly
				resLockButton.Checked = false;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		#endregion UnPackSimMomAttributes

		/// <summary>
		/// Function: unPackAttributes()
		/// Arguments: String attributes - all of the attributes for this action.
		/// Returns: void
		/// Description:	Takes the whole string of attributes, unpacks each of			
		///					the components and inits a variable and assigns that
		///					value to that attribute/variable
		/// Gets called from: ScenarioElement.UnPackAttributesCaller
		/// </summary>
		#region Unpack Attributes
		// An attempt to make this code more readable...
		//  Note: This function is overridden from ScenarioElement.
		public override void UnPackAttributes(string attributes)
		{
			// A null string is treated as empty, so each unpacker sees no tokens rather than a
			// null.
			if (attributes == null) 
				attributes = "";

			// AlsIA shares the ValdaVo reader. Its writer, getAlsIAAttributes, emits the same field
			// order.
			if (RuntimeModeController.IsValdaVoMode() || RuntimeModeController.IsAlsIAMode())
			{
				unPackValdaVoAttributes(attributes);
			}

			else if (RuntimeModeController.IsSimMomMode())
			{
				unPackSimMomAttributes(attributes);
			}
			else if (RuntimeModeController.IsSimJuniorMode())
			{
				unPackSimJuniorAttributes(attributes);
			}
			else
			{
				unPackSimBabyAttributes(attributes);
			}
		}
		#endregion Unpack Attrbutes

		#region getAttributes and helper functions
		/*
		 * Yo future wizards!!! On SimBaby this got taken out because the stomach control
		 * moved off the left pneumo. But we kind of need it on ValdaVo still. But we also
		 * need it in some upgrade status thing for the simBaby. That's why there are all
		 * the funny if statements.
		 */
		private string getValdaVoAttributes()
		{
			// Field order: trismus, tongue, pharyngeal, larynges, CRM, right lung, left lung,
			// stomach, right pneumo, left pneumo, minutes, seconds, then a resistance and
			// compliance pair for each lung. unPackValdaVoAttributes depends on this order.
			string ret = "";
			ret += OnOffToNumeric(Trismus.State);
			ret += ";" + OnOffToNumeric(Tongue.State);
			ret += ";" + OnOffToNumeric(Pharyngeal.State);
			ret += ";" + OnOffToNumeric(Larynges.State);
			ret += ";" + OnOffToNumeric(CRM.State);
			ret += ";" + OnOffToNumeric(RLung.State);
			ret += ";" + OnOffToNumeric(LLung.State);
			ret += ";" + OnOffToNumeric(Stomach.State);
			ret += ";" + OnOffToNumeric(RPNeumo.State);
			ret += ";" + OnOffToNumeric(LPNeumo.State);
			ret += ";" + (minuteUpDown.Value) +";"+(secondUpDown.Value) ;
			// Lung resistance is derived from the lung state: state 0 gives 100, and any other
			// state gives 10. Compliance is always 50. For example, with LLung at 0 and RLung at
			// 1, the tail is ";100;50;10;50".
			if (LLung.State == 1)
			{
				ret += ";10";
			}
			else if (LLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
		
			ret += ";" + 50;
			if (RLung.State == 1)
			{
				ret += ";10";
			}
			else if (RLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
			
			ret += ";" + 50;

			return ret;
		}

		private string getSimJuniorAttributes()
		{
			string ret = "";

			// Right now, the first attribute is trismus.  We don't have trismus, but
			//	maintain the format of the attributes.  We also don't want code written to 
			//	pull "trismus" directly when playing back scenarios.  Variable number of
			//	attributes just makes this a lot more...  Yep, that's it, variable...
			//	right.  That's the ticket.
			ret += "-1";
								
			ret += ";" + MinMedMaxToNumeric(Tongue.State);
			ret += ";" + "-1";
			ret += ";" + "-1";
			ret += ";" + "-1";
			ret += ";" + OnOffToNumeric(RLung.State);
			ret += ";" + OnOffToNumeric(LLung.State);
			ret += ";" + MinMedMaxToNumeric(Stomach.State);
			ret += ";" + "-1";
			ret += ";" + "-1";
			ret += ";" + (minuteUpDown.Value) +";"+(secondUpDown.Value) ;
			if (LLung.State == 1)
			{
				ret += ";10";
			}
			else if (LLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
		
			ret += ";" + 50;
			if (RLung.State == 1)
			{
				ret += ";10";
			}
			else if (RLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
			
			ret += ";" + 50;

			return ret;
		}

		private string getSimMomAttributes()
		{
			string ret = "";

			// Right now, the first attribute is trismus.  We don't have trismus, but
			//	maintain the format of the attributes.  We also don't want code written to 
			//	pull "trismus" directly when playing back scenarios.  Variable number of
			//	attributes just makes this a lot more...  Yep, that's it, variable...
			//	right.  That's the ticket.
			ret += "-1";
								
			ret += ";" + MinMedMaxToNumeric(Tongue.State);
			ret += ";" + "-1";
			ret += ";" + "-1";
			ret += ";" + "-1";
			ret += ";" + OnOffToNumeric(RLung.State);
			ret += ";" + OnOffToNumeric(LLung.State);
			ret += ";" + "-1";
			ret += ";" + OnOffToNumeric(RPNeumo.State);
			ret += ";" + "-1";
			ret += ";" + (minuteUpDown.Value) +";"+(secondUpDown.Value) ;
			if (LLung.State == 1)
			{
				ret += ";10";
			}
			else if (LLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
		
			ret += ";" + 50;
			if (RLung.State == 1)
			{
				ret += ";10";
			}
			else if (RLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}
			
			ret += ";" + 50;

			return ret;
		}

		private string getAlsIAAttributes()
		{
			string ret = "";
			ret += OnOffToNumeric(Trismus.State);
			ret += ";" + OnOffToNumeric(Tongue.State);
			ret += ";" + OnOffToNumeric(Pharyngeal.State);
			ret += ";" + OnOffToNumeric(Larynges.State);
			ret += ";" + OnOffToNumeric(CRM.State);
			ret += ";" + OnOffToNumeric(RLung.State);
			ret += ";" + OnOffToNumeric(LLung.State);
			ret += ";" + OnOffToNumeric(Stomach.State);
			ret += ";" + OnOffToNumeric(RPNeumo.State);
			ret += ";" + OnOffToNumeric(LPNeumo.State);
			ret += ";" + (minuteUpDown.Value) +";"+(secondUpDown.Value) ;
			
			if (LLung.State == 1)
			{
				ret += ";10";
			}
			else if (LLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}			
			ret += ";" + 50;

			if (RLung.State == 1)
			{
				ret += ";10";
			}
			else if (RLung.State == 0)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}		
			ret += ";" + 50;

			return ret;
		}

		private string getSimBabyAttributes()
		{
			string ret = "";

			// Right now, the first attribute is trismus.  We don't have trismus, but
			//	maintain the format of the attributes.  We also don't want code written to 
			//	pull "trismus" directly when playing back scenarios.  Variable number of
			//	attributes just makes this a lot more...  Yep, that's it, variable...
			//	right.  That's the ticket.
			ret += "-1";

								
			ret += ";" + MinMedMaxToNumeric(Tongue.State);
			ret += ";" + OnOffToNumeric(Pharyngeal.State);
			ret += ";" + OnOffToNumeric(Larynges.State);
			ret += ";" + "-1";
			ret += ";" + MinMedMaxToNumeric(RLung.State);
			ret += ";" + MinMedMaxToNumeric(LLung.State);
			ret += ";" + OnOffToNumeric(Stomach.State);			
			ret += ";" + "-1";
			ret += ";" + OnOffToNumeric(LPNeumo.State);
			ret += ";" + (minuteUpDown.Value) +";"+(secondUpDown.Value) ;
			
			// SimBaby lungs have three levels. States 0, 1 and 2 give resistance 10, 50 and 100,
			// and any other state gives 10.
			if (LLung.State == 0)
			{
				ret += ";10";
			}
			else if (LLung.State == 1)
			{
				ret += ";50";
			}
			else if (LLung.State == 2)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}

			// Compliance is 20 when the popup is in state 0, otherwise 50.
			if (LLungCompliance.State == 0)
			{
				ret += ";" + 20;
			}
			else
			{
				ret += ";" + 50;
			}
	
			
			if (RLung.State == 0)
			{
				ret += ";10";
			}
			else if (RLung.State == 1)
			{
				ret += ";50";
			}
			else if (RLung.State == 2)
			{
				ret += ";100";
			}
			else
			{
				ret += ";10";
			}

			if (RLungCompliance.State == 0)
			{
				ret += ";" + 20;
			}
			else
			{
				ret += ";" + 50;
			}


			// This is the inverse of the cyanosis mapping in unPackSimBabyAttributes: state 0 is
			// written as 1, state 1 as 0, and anything else as -1.
			if (cyanose.State == 0)
			{
				ret += ";1";
			}
			else if (cyanose.State == 1)
			{
				ret += ";0";
			}
			else
			{
				ret += ";-1";
			}


			// Tongue block mode is written as "0" for automatic, "1" for no block, and "-1" for no
			// change. These values match the text comparison in the reader.
			if (automaticTongueBlock.Checked)
			{
				ret += ";0";
			}
			else if (noBlockTongueBlock.Checked)
			{
				ret += ";1";
			}
			else
			{
				ret += ";-1";
			}

			ret += ";" + OnOffToNumeric(LLungCompliance.State);

			return ret;
		}

		/// <summary>
		/// Unlike UnPackAttributes, AlsIA gets its own writer here. Its output keeps the ValdaVo
		/// layout, so the ValdaVo reader still works for it.
		/// </summary>
		public override string getAttributes()
		{
			if (RuntimeModeController.IsValdaVoMode())
			{
				return getValdaVoAttributes();
			}
			else if (RuntimeModeController.IsSimMomMode())
			{
				return getSimMomAttributes();
			}
			else if (RuntimeModeController.IsSimJuniorMode())
			{
				return getSimJuniorAttributes();
			}
			else if (RuntimeModeController.IsAlsIAMode())
			{
				return getAlsIAAttributes();
			}
			else
			{
				return getSimBabyAttributes();
			}
		}
		#endregion getAttributes and helper functions

		#region getAssociatedCode and helper functions
		#region ValdaVo
		private string getValdaVoAssociatedCode()
		{
			string associatedString = "";
			string delayString = "";
			// The delay is in milliseconds. For example, 2 minutes 30 seconds gives (2*60+30)*1000
			// = 150000, written as "after 150000 ". A zero delay adds no prefix, so the commands
			// run at once.
			int delay = (((int)minuteUpDown.Value) * 60 + ((int)secondUpDown.Value)) * 1000;
			if (delay != 0)
			{
				delayString = "after " + delay + " ";
			}

			// Each command starts with "; ", so a non-empty result begins with a separator. A
			// control in any state other than 0 or 1 emits no command for its channel.
			if (Trismus.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 0 + " $ON";			
			else if (Trismus.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 0 + " $OFF";

			// Tongue and lungs use $MAX and $MIN rather than $ON and $OFF. State 0 maps to $MAX.
			if (Tongue.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 1 + " $MAX";			
			else if (Tongue.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 1 + " $MIN";

			if (Pharyngeal.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 2 + " $ON";			
			else if (Pharyngeal.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 2 + " $OFF";	

			if (Larynges.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 3 + " $ON";			
			else if (Larynges.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 3 + " $OFF";

			if (CRM.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 4 + " $ON";			
			else if (CRM.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 4 + " $OFF";


			if (RLung.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 5 + " $MAX";			
			else if (RLung.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 5 + " $MIN";	

			if (LLung.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 6 + " $MAX";			
			else if (LLung.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 6 + " $MIN";	


			if (Stomach.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 7 + " $ON";			
			else if (Stomach.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 7 + " $OFF";	


			if (RPNeumo.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 8 + " $ON";			
			else if (RPNeumo.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 8 + " $OFF";


			if (LPNeumo.State == 0)
				associatedString += "; " + delayString + "SendAirwayControl " + 9 + " $ON";			
			else if (LPNeumo.State == 1)	
				associatedString += "; " + delayString + "SendAirwayControl " + 9 + " $OFF";


			return associatedString;
		}
		#endregion ValdaVo

		#endregion getAssociatedCode and helper functions
	}
	#endregion Class Definition
}
