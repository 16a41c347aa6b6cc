// Every test here builds the editor's main window, which keeps static state (CommandLineArgs, the running
// mode, the frame names, the "scenario changed" flag) and runs on one WinForms/X11 connection: the test
// classes run one after the other, and each test starts with no unsaved changes (else closing a window
// shows the modal save question).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: ScenarioEditor.Tests.NoUnsavedChanges]

namespace ScenarioEditor.Tests
{
	[System.AttributeUsage(System.AttributeTargets.All)]
	public class NoUnsavedChangesAttribute : Xunit.Sdk.BeforeAfterTestAttribute
	{
		public override void Before(System.Reflection.MethodInfo methodUnderTest)
		{
			typeof(ValdaVo.ScenEdit).GetField("file_changed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		}
	}
}
