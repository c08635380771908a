// Stand-in for DevExpress (export: a grid view's rows to .xls/.xlsx through NPOI, a report's pages to HTML).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraPrinting
{
    public partial class XlsxExportOptionsEx
    {
        /// <summary>The CustomizeCell handlers, for the export that raises them.</summary>
        internal CustomizeCellEventHandler CustomizeCellHandlers => CustomizeCell;
    }

    public partial class XlsExportOptionsEx
    {
        /// <summary>The CustomizeCell handlers, for the export that raises them.</summary>
        internal CustomizeCellEventHandler CustomizeCellHandlers => CustomizeCell;
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Writes a grid view into a workbook file: a header row with the captions of the visible, printable columns,
    /// a row per visible row (in the grid's order) with each cell's display text, and a total row when the grid
    /// has total summaries. CustomizeCell is raised for each data cell with its text as Value; when a handler
    /// sets Handled, its Value, BackColor and NumberFormat are written (a text that reads as a number then goes
    /// in as that number).
    /// </summary>
    internal static class GridExport
    {
        internal static void Write(TableView view, IWorkbook book, string filePath, bool showGridLines, CustomizeCellEventHandler customizeCell)
        {
            GridControl grid = view.Grid;
            List<GridColumn> columns = view.VisibleColumns.Where(c => c.AllowPrinting).ToList();
            ISheet sheet = book.CreateSheet("Sheet1");
            sheet.DisplayGridlines = showGridLines;
            var styles = new Dictionary<string, ICellStyle>();

            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(columns[c].Header?.ToString() ?? columns[c].FieldName);
                sheet.SetColumnWidth(c, (int)Math.Min(255 * 256, columns[c].ActualWidth * 256 / 7));
            }

            int rowCount = grid == null ? 0 : grid.VisibleRowCount;
            for (int handle = 0; handle < rowCount; handle++)
            {
                IRow row = sheet.CreateRow(handle + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    string text = grid.GetCellDisplayText(handle, columns[c]);
                    var e = new CustomizeCellEventArgs { Value = text, DocumentRow = handle + 1, ColumnFieldName = columns[c].FieldName };
                    e.Formatting.FormatType = GridControl.IsNumber(grid.GetCellValue(handle, columns[c])) ? FormatType.Custom : FormatType.None;
                    customizeCell?.Invoke(e);
                    ICell cell = row.CreateCell(c);
                    if (e.Handled)
                        WriteCell(book, cell, e.Value, e.Formatting, styles);
                    else
                        cell.SetCellValue(text);
                }
            }

            if (grid != null && grid.TotalSummary.Count > 0)
            {
                IRow total = sheet.CreateRow(rowCount + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    GridSummaryItem item = grid.TotalSummary.FirstOrDefault(s => s.FieldName == columns[c].FieldName);
                    total.CreateCell(c).SetCellValue(item == null ? "" :
                        string.Format(string.IsNullOrEmpty(item.DisplayFormat) ? "{0}" : item.DisplayFormat, grid.GetTotalSummaryValue(item)));
                }
            }

            using (FileStream stream = File.Create(filePath))
            {
                book.Write(stream, false);
            }
        }

        private static void WriteCell(IWorkbook book, ICell cell, object value, XlFormattingObject formatting, Dictionary<string, ICellStyle> styles)
        {
            string text = Convert.ToString(value);
            double number = 0;
            bool isNumber = !string.IsNullOrEmpty(formatting.NumberFormat) && double.TryParse(text, out number);
            if (isNumber)
                cell.SetCellValue(number);
            else
                cell.SetCellValue(text);

            bool isFilled = formatting.BackColor.A > 0;
            if (!isFilled && !isNumber) return;
            string key = (isFilled ? formatting.BackColor.ToArgb().ToString() : "") + "|" + (isNumber ? formatting.NumberFormat : "");
            if (!styles.TryGetValue(key, out ICellStyle style))
            {
                style = book.CreateCellStyle();
                if (isNumber)
                    style.DataFormat = book.CreateDataFormat().GetFormat(formatting.NumberFormat);
                if (isFilled)
                {
                    Color color = formatting.BackColor;
                    style.FillPattern = FillPattern.SolidForeground;
                    if (book is HSSFWorkbook xls)
                        style.FillForegroundColor = xls.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
                    else
                        ((XSSFCellStyle)style).SetFillForegroundColor(new XSSFColor(new[] { color.R, color.G, color.B }));
                }
                styles[key] = style;
            }
            cell.CellStyle = style;
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Writes the pages that CreateDocument laid out into an HTML file, each page as a table: every control that
    /// holds no others is a cell, controls at the same height make a row, and a cell spans the columns between
    /// its left and right edges. Sizes follow the report's unit and zoom; font, colours, alignment, border and
    /// wrapping follow each control.
    /// </summary>
    internal static class ReportHtmlExport
    {
        internal static void Write(XtraReport report, string path)
        {
            float zoom = report.PrintingSystem.Document.ScaleFactor > 0 ? report.PrintingSystem.Document.ScaleFactor : 1f;
            float toPixels = (report.ReportUnit == ReportUnit.TenthsOfAMillimeter ? 96f / 254f : 96f / 100f) * zoom;
            var html = new StringBuilder("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"></head>\n<body>\n");

            foreach (Page page in report.Pages)
            {
                var cells = new List<Tuple<XRControl, float, float>>();
                foreach (XRControl control in page.Controls)
                    Collect(control, 0f, 0f, cells);
                cells.RemoveAll(c => c.Item1.WidthF <= 0);
                if (cells.Count == 0) continue;

                float[] edges = cells.SelectMany(c => new[] { Edge(c.Item2), Edge(c.Item2 + c.Item1.WidthF) }).Distinct().OrderBy(x => x).ToArray();
                html.AppendFormat(CultureInfo.InvariantCulture,
                    "<table style=\"border-collapse:collapse;table-layout:fixed;width:{0:0.#}px;page-break-after:always;margin-bottom:24px\">\n<colgroup>",
                    (edges[edges.Length - 1] - edges[0]) * toPixels);
                for (int i = 0; i + 1 < edges.Length; i++)
                    html.AppendFormat(CultureInfo.InvariantCulture, "<col style=\"width:{0:0.#}px\">", (edges[i + 1] - edges[i]) * toPixels);
                html.Append("</colgroup>\n");

                foreach (var row in cells.GroupBy(c => Edge(c.Item3)).OrderBy(g => g.Key))
                {
                    html.AppendFormat(CultureInfo.InvariantCulture, "<tr style=\"height:{0:0.#}px\">", row.Max(c => c.Item1.HeightF) * toPixels);
                    int column = 0;
                    foreach (var cell in row.OrderBy(c => c.Item2))
                    {
                        int start = Array.IndexOf(edges, Edge(cell.Item2));
                        int end = Array.IndexOf(edges, Edge(cell.Item2 + cell.Item1.WidthF));
                        if (start < column) continue;   // overlaps the cell before it
                        if (start > column)
                            html.AppendFormat("<td colspan=\"{0}\"></td>", start - column);
                        html.AppendFormat("<td colspan=\"{0}\" style=\"{1}\">{2}</td>", end - start, CellStyle(cell.Item1, zoom),
                            WebUtility.HtmlEncode(cell.Item1.Text ?? "").Replace("\r\n", "\n").Replace("\n", "<br>"));
                        column = end;
                    }
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n");
            }

            html.Append("</body>\n</html>\n");
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }

        /// <summary>Adds each control that holds no others, with its place on the page.</summary>
        private static void Collect(XRControl control, float left, float top, List<Tuple<XRControl, float, float>> cells)
        {
            PointF location = control.PrintedLocation;
            float x = left + location.X;
            float y = top + location.Y;
            List<XRControl> inside = control.PrintedControls.ToList();
            if (inside.Count == 0)
                cells.Add(Tuple.Create(control, x, y));
            foreach (XRControl child in inside)
                Collect(child, x, y, cells);
        }

        /// <summary>A place rounded so that edges computed apart still meet.</summary>
        private static float Edge(float value) => (float)Math.Round(value, 1);

        private static string CellStyle(XRControl control, float zoom)
        {
            var style = new StringBuilder("padding:1px 3px;overflow:hidden;");
            if (control.Font != null)
            {
                style.AppendFormat(CultureInfo.InvariantCulture, "font-family:'{0}';font-size:{1:0.#}pt;",
                    control.Font.OriginalFontName ?? control.Font.Name, control.Font.SizeInPoints * zoom);
                if (control.Font.Bold) style.Append("font-weight:bold;");
            }
            style.Append("color:").Append(ColorTranslator.ToHtml(control.ForeColor)).Append(';');
            if (control.BackColor.A > 0)
                style.Append("background-color:").Append(ColorTranslator.ToHtml(control.BackColor)).Append(';');
            string alignment = control.TextAlignment.ToString();
            style.Append("text-align:").Append(alignment.EndsWith("Left") ? "left" : alignment.EndsWith("Center") ? "center" : "right").Append(';');
            style.Append("vertical-align:").Append(alignment.StartsWith("Top") ? "top" : alignment.StartsWith("Middle") ? "middle" : "bottom").Append(';');
            if (control.BorderWidth > 0)
                style.AppendFormat(CultureInfo.InvariantCulture, "border:{0:0.#}px solid #000;", control.BorderWidth);
            if (!control.WordWrap)
                style.Append("white-space:nowrap;");
            return style.ToString();
        }
    }
}
