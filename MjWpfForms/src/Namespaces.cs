// Namespaces of MjWpfForms that the program names only in `using` lines: each holds a marker so that the
// namespace exists in the assembly.
namespace MjWpfForms.ZipCode { internal static class NamespaceMarker { } }
