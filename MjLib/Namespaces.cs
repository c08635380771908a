// Namespaces of MjLib that the parts name only in `using` lines: each holds a marker so that the
// namespace exists in the assembly.
namespace MjLib.Controls { internal static class NamespaceMarker { } }
namespace MjLib.Core { internal static class NamespaceMarker { } }
namespace MjLib.EtcClass { internal static class NamespaceMarker { } }
namespace MjLib.Extend { internal static class NamespaceMarker { } }
namespace MjLib.ClipboardLib { internal static class NamespaceMarker { } }
namespace MjLib.Db { internal static class NamespaceMarker { } }
namespace MjLib.DocType { internal static class NamespaceMarker { } }
namespace MjLib.Log { internal static class NamespaceMarker { } }
namespace MjLib.ZipCode { internal static class NamespaceMarker { } }
