using System;
using Simbox.Client;

namespace ValdaVo
{
	/// <summary>
	/// Helper class that has functions for SimStore encryption. Called by the client of these two class - 
	/// VisualMom and MomLib so that these projects don't have to reference "Simbox.Client" project and hence
	/// removing the necessary to include SimStore.dll to Xamarin as well.
	/// </summary>
	public class SimStoreHelper
	{
		public const string ENCRYPTION_EXT = ".cy8";

		/// <summary>
		/// Sets the simulator device name and version for the mode. Modes with no branch call
		/// nothing.
		/// </summary>
		public static void InitDeviceId(RuntimeModeController.RuntimeMode mode)
		{
			try 
			{			
				if (RuntimeModeController.RuntimeMode.SIMBABY == mode) 
				{
					// SIMBABY and ALS pass an empty name and version 0.
					SimboxManager.InitDeviceId ("", 0);
				}
				else if (RuntimeModeController.RuntimeMode.ALS == mode) 
				{
					SimboxManager.InitDeviceId ("", 0);
				}
				else if (RuntimeModeController.RuntimeMode.AlsIA == mode) 
				{
					SimboxManager.InitDeviceId ("AlsIa", 1.1);
				}
				else if (RuntimeModeController.RuntimeMode.ALS == mode) 
				{
					SimboxManager.InitDeviceId ("", 0);
				}
				else if (RuntimeModeController.RuntimeMode.SIMJUNIOR == mode) 
				{
					SimboxManager.InitDeviceId ("SimJunior", 1.0);
				}
				else if (RuntimeModeController.RuntimeMode.SIMMOM == mode) 
				{
					SimboxManager.InitDeviceId ("SimMom", 1.0);
				}
				else if (RuntimeModeController.RuntimeMode.SimNewB == mode) 
				{
					SimboxManager.InitDeviceId ("SimNewB", 1.4);
				}
			}
			catch (Exception e)
			{
				// Failures are shown to the user and not rethrown, so startup goes on.
				System.Windows.Forms.MessageBox.Show (e.Message, "Initialization of device ID failed.");
			}
		}
	}
}
