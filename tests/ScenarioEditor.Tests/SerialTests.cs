// Every test here builds the editor's main window, which keeps static state (CommandLineArgs, the running
// mode, the frame names) and runs on one WinForms/X11 connection: the test classes run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
