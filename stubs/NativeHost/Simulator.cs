// Stands in for the simulator program's own classes that 005_part names (the native "Euler" instructor program, not in the repo).
public struct AboutDialog { }
public struct CDumpHandleApp { }
public struct Connection { }
public struct CrashDialog { }
public struct DrugListManager { }
public struct DrugLocation { }
public struct EulerApp { }
public struct ExecuteWindow { }
public struct FolderManager { }
public struct HandleValue { public struct Counter { } }
public struct IniFile { }
public struct LinkBoxInfo { }
public struct LogStream { }
public struct MainFrame { }
public struct ManikinManager { }
public struct MasterEcgGenerator { public struct Void { } }
public struct ModelBase { }
public struct PatientJournalModel { }
public struct PatientMonitorMenuDialogItem { }
public struct Signal0 { }
public struct SimTestManager { }
public struct Unit { }
public struct UnitElement { }
public struct UnitValue { }
public struct Uri { }

// The manikin model the simulator runs; 005_part only stores and reads it as an int.
public enum ManikinMode { }

namespace Aid
{
    public struct Algorithm { }
    public struct Edge { }
    public struct Expression { }
}

namespace Formatter
{
    public struct EscapedPostIn { }
    public struct PostIn { public struct State { } }
}

namespace License
{
    public struct PackageSet { }
}

namespace PictureCode
{
    public struct Module { }
}

namespace Scripting
{
    public struct ActionVariable { }
    public struct AtomicTest { }
    public struct TestVariable { }
}

namespace Util
{
    public struct xi { }
}

namespace Vega
{
    public struct aax { }
}
