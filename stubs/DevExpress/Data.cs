// Stand-in for DevExpress (data: summaries, sort order, unbound columns; utils).
using System;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>One step of a custom summary: Start, then Calculate for each row, then Finalize.</summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, bool isTotalSummary)
        {
            Item = item;
            IsTotalSummary = isTotalSummary;
        }

        public object Item { get; }
        public bool IsTotalSummary { get; }
        public bool IsGroupSummary => !IsTotalSummary;
        public CustomSummaryProcess SummaryProcess { get; internal set; }
        public int RowHandle { get; internal set; }
        public object FieldValue { get; internal set; }
        public object Row { get; internal set; }
        public object TotalValue { get; set; }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }
}
