// Stand-in for DevExpress (XAML schema URIs, and namespaces the callers name only in using lines).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]

namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Office.History { internal static class NamespaceMarker { } }
namespace DevExpress.Printing.Core { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.ConditionalFormatting { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.LookUp { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.TreeList { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Scheduler { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Scheduler.Commands { internal static class NamespaceMarker { } }
namespace DevExpress.XtraExport.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Configuration { internal static class NamespaceMarker { } }
