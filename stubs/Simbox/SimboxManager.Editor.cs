// Stand-in for Simbox.Client.SimboxManager (the maker's SimStore client library, not available): the members that the
// scenario editor calls, with Result and LogWriteCallback. A SimStore scenario is an encrypted ".cy8" file; opening or
// saving one needs a licence, and this stand-in has none: every such request answers LICENSE_MISSING and hands back
// nothing (no script, no zip, no stream), so no SimStore scenario opens or saves.
using ICSharpCode.SharpZipLib.Zip;

namespace Simbox.Client
{
	public enum Result
	{
		OK,
		WHITELIST_REPLACE_ERROR,
		LICENSE_MISSING,
		FILE_LOCKED,
		FAILED_WRITING_TO_SIMSTORE
	}

	public static partial class SimboxManager
	{
		public delegate void LogWriteCallback(string message);

		static LogWriteCallback logWrite;
		static string deviceName = "";
		static double deviceVersion;

		public static void RegisterLogWriteCallback(LogWriteCallback callback)
		{
			logWrite = callback;
		}

		/// <summary>The device (simulator model and version) whose licence later requests ask for.</summary>
		public static void InitDeviceId(string name, double version)
		{
			deviceName = name ?? "";
			deviceVersion = version;
		}

		public static bool IsSimStoreScenario(string path)
		{
			return path != null && path.EndsWith(".cy8", System.StringComparison.OrdinalIgnoreCase);
		}

		public static Result LoadScenarioDirect(string path, bool forReading, out object cookie, out string script, out ZipFile zipFile)
		{
			cookie = null;
			script = null;
			zipFile = null;
			return Refuse("open " + path);
		}

		public static Result SaveScenarioDirect(object cookie, string script, string path, out ZipOutputStream outStream)
		{
			outStream = null;
			return Refuse("save " + path);
		}

		static Result Refuse(string what)
		{
			if (logWrite != null)
				logWrite("SimStore: no licence for device \"" + deviceName + "\" " + deviceVersion + ": cannot " + what);
			return Result.LICENSE_MISSING;
		}
	}
}
