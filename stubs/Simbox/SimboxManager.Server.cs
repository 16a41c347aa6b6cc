// Stand-in for Simbox.Client.SimboxManager (the maker's SimStore client library, not available): the members that the
// simulator host (005_part Module1.3.cs) calls. Partial: the editors' members of SimboxManager are kept in their own file.
namespace Simbox.Client
{
	public static partial class SimboxManager
	{
		// Set by the host when it runs as the manikin server; one flag for the whole process.
		public static bool IsRunningOnServer { get; set; }

		// Aborts a running SimStore synchronisation; the stand-in never starts one, so there is nothing to stop.
		public static void SyncAbort()
		{
		}
	}
}
