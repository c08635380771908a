// Stand-in for DevExpress (localizers of the grid, docking and printing captions).
using System.Collections.Generic;

namespace DevExpress.Utils.Localization
{
    /// <summary>A table of captions by id; a subclass fills it in PopulateStringTable.</summary>
    public abstract class XtraLocalizer<T>
    {
        private Dictionary<T, string> table;

        /// <summary>The localizer in use (GridControlLocalizer.Active = new ...); the stand-in's controls draw no captions.</summary>
        public static XtraLocalizer<T> Active { get; set; }

        protected virtual void PopulateStringTable()
        {
        }

        protected void AddString(T id, string text) => table[id] = text;

        public string GetLocalizedString(T id)
        {
            if (table == null)
            {
                table = new Dictionary<T, string>();
                PopulateStringTable();
            }
            // The table is filled once, on the first lookup. An id with no entry gives its enum
            // name, so the empty localizers below return names like MenuItemDock. DevExpress
            // localizers fall back to their built-in English captions instead.
            return table.TryGetValue(id, out string text) ? text : id.ToString();
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    public enum GridControlStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnShowColumnChooser,
        MenuColumnHideColumnChooser, MenuColumnBestFit, MenuColumnBestFitColumns, ColumnChooserCaption,
        ColumnBandChooserCaption, ColumnBandChooserColumnsTabCaption, ColumnBandChooserBandsTabCaption,
        MenuColumnShowColumnBandChooser, MenuColumnHideColumnBandChooser,
    }

    public class GridControlLocalizer : DevExpress.Utils.Localization.XtraLocalizer<GridControlStringId>
    {
    }
}

namespace DevExpress.Xpf.Docking.Base
{
    public enum DockingStringId
    {
        MenuItemDock, MenuItemFloat, MenuItemAutoHide, MenuItemClose, MenuItemCloseAllButThis,
        MenuItemMoveToPreviousTabGroup, MenuItemMoveToNextTabGroup, MenuItemNewHorizontalTabbedGroup,
        MenuItemNewVerticalTabbedGroup,
    }

    public class DockingLocalizer : DevExpress.Utils.Localization.XtraLocalizer<DockingStringId>
    {
    }
}

namespace DevExpress.Xpf.Printing
{
    public enum PrintingStringId
    {
        PrintPreviewWindowCaption, ToolBarCaption, ZoomDisplayFormat, Search, Open, Save, Print, PrintDirect,
        PageSetup, ZoomOut, ZoomToPageWidth, ZoomToTwoPages, ZoomToWholePage, ZoomIn, FirstPage, PreviousPage,
        NextPage, LastPage, ExportFile, SendFile,
    }

    public class PrintingLocalizer : DevExpress.Utils.Localization.XtraLocalizer<PrintingStringId>
    {
    }
}
