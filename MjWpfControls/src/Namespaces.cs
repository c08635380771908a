// Namespaces of MjWpfControls that the code names only in a using line: a marker makes each exist.
// (MjWpfControls.Window is declared in the program instead: inside this library it would hide Window.)
namespace MjWpfControls.Base { internal static class NamespaceMarker { } }
namespace MjWpfControls.Docking { internal static class NamespaceMarker { } }
namespace MjWpfControls.Report { internal static class NamespaceMarker { } }
namespace MjWpfControls.Report.View { internal static class NamespaceMarker { } }
