// Namespaces of TorreVex that its files name only in `using` lines: each holds a marker so that the
// namespace exists in the assembly. (TorreVex.Database and TorreVex.Forms are left out: inside
// namespace TorreVex they would hide MjLib.DB.Database and the Forms alias that code uses.)
namespace TorreVex.Actros { internal static class NamespaceMarker { } }
namespace TorreVex.ControlForms { internal static class NamespaceMarker { } }
namespace TorreVex.CustomerAddonData { internal static class NamespaceMarker { } }
namespace TorreVex.Data { internal static class NamespaceMarker { } }
namespace TorreVex.Models { internal static class NamespaceMarker { } }
namespace TorreVex.Modules.ModalSys { internal static class NamespaceMarker { } }
namespace TorreVex.Modules.ModalSyncS { internal static class NamespaceMarker { } }
namespace TorreVex.Service { internal static class NamespaceMarker { } }
namespace TorreVex.SystemConfig { internal static class NamespaceMarker { } }
namespace TorreVex.Ucs { internal static class NamespaceMarker { } }
namespace TorreVex.UI.Reports { internal static class NamespaceMarker { } }
namespace TorreVex.UserAddonData { internal static class NamespaceMarker { } }
namespace TorreVex.Util { internal static class NamespaceMarker { } }
namespace TorreVex.Utils { internal static class NamespaceMarker { } }
namespace TorreVex.单据 { internal static class NamespaceMarker { } }
namespace TorreVex.单据.BiGrid { internal static class NamespaceMarker { } }
namespace Haru.Kiosk.Dao { internal static class NamespaceMarker { } }
// A namespace of the controls library that RentTotalReportWindow names in a using line; declared here
// because inside MjWpfControls it would hide that library's own Window uses.
namespace MjWpfControls.Window { internal static class NamespaceMarker { } }
