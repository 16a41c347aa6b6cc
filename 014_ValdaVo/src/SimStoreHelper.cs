/*
 * Maps the current runtime mode to a device name and number and passes them to
 * Simbox.Client.SimboxManager.InitDeviceId. SIMBABY and VALDAVO pass an empty name with 0.0.
 */
using System;
using System.Windows.Forms; // needed for messagebox
namespace ValdaVo
{
	public class SimStoreHelper
	{
		public const string ENCRYPTION_EXT = ".cy8";
		// will adjust dll's device id according to Runtime

		public static void InitDeviceId(RuntimeModeController.RuntimeMode mode)
		{
			// A mode with no branch makes no call. Any exception from the call is shown in a
			// message box instead of being thrown on.
			try
			{
				if (RuntimeModeController.RuntimeMode.SIMBABY == mode)
					Simbox.Client.SimboxManager.InitDeviceId("", 0.0);
				else if (RuntimeModeController.RuntimeMode.VALDAVO == mode)
					Simbox.Client.SimboxManager.InitDeviceId("", 0.0);
				else if (RuntimeModeController.RuntimeMode.AlsIA == mode )
					Simbox.Client.SimboxManager.InitDeviceId("AlsIa", 1.1);
				else if (RuntimeModeController.RuntimeMode.VALDAVO == mode)
					Simbox.Client.SimboxManager.InitDeviceId("", 0.0);
				else if (RuntimeModeController.RuntimeMode.SIMJUNIOR == mode)
					Simbox.Client.SimboxManager.InitDeviceId("SimJunior", 1.0);
				else if (RuntimeModeController.RuntimeMode.SIMMOM == mode)
					Simbox.Client.SimboxManager.InitDeviceId("SimMom", 1.0);
				else if (RuntimeModeController.RuntimeMode.SimNewB == mode)
					Simbox.Client.SimboxManager.InitDeviceId("SimNewB", 1.4);
			}
			catch (Exception e )
			{
				MessageBox.Show(e.Message, "Initialization of device ID failed.");
			}

		}


	}
}
