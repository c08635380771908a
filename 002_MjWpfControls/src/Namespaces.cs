// Namespace of MjWpfControls that the code names only in a using line: a marker makes it exist.
namespace MjWpfControls.Base { internal static class NamespaceMarker { } }
