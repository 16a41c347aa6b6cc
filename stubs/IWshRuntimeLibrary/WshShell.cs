// Stand-in for IWshRuntimeLibrary, the COM interop of the Windows Script Host (wshom.ocx), which
// exists only on Windows. Only the shortcut part that NetDataLib's ClientWarningWriter calls:
// a .lnk shortcut has no meaning here, so Save writes nothing.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            public WshShortcut(string aFullName) { FullName = aFullName; TargetPath = ""; Description = ""; }
            public string FullName { get; private set; }
            public string TargetPath { get; set; }
            public string Description { get; set; }
            public void Save() { }
        }
    }
}
