/*
 * Turns a grid's printable columns and its visible rows into a report by stacking rows of
 * fixed-position cells from the top down. GenerateReport sets up the page, collects columns
 * through GetColumnsInfo, lets the CustomizeColumnsCollection handler edit them, and then adds
 * each line through AddRow. AddRow returns the y position for the next line, so the order of the
 * calls is the order on paper. Horizontal merge settings are instance state: set them before
 * GenerateReport, and they stay in force for later reports on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace MjWpfControls
{
    /// <summary>
    /// 그리드의 보이는 칼럼과 행으로 인쇄용 보고서를 만든다.
    /// 위에서부터 머리글 Top, 제목, 머리글, 칼럼 머리글, 데이터 행, 합계 행, 출력일시 순으로 쌓는다.
    /// </summary>
    public class MjDataReportHelper
    {
        private const string FONT_NAME = "맑은 고딕";
        /// <summary>
        /// Light green background for subtotal and total rows, used only when printing in colour.
        /// </summary>
        private static readonly System.Drawing.Color SubTotalBackColor = System.Drawing.ColorTranslator.FromHtml("#E0FFE0");
        /// <summary>
        /// Grey background for column headers in colour printing.
        /// </summary>
        private static readonly System.Drawing.Color HeaderBackColor = System.Drawing.ColorTranslator.FromHtml("#F0F0F0");

        /// <summary>
        /// Source list indices, not grid row handles; each is compared with GetListIndexByRowHandle
        /// of the row being printed.
        /// </summary>
        private int[] m_horizontalMergeRows;
        private string[] m_standardMergeColFieldNames;
        private string[] m_mergeColFieldNames;

        /// <summary>
        /// 인쇄할 칼럼 목록(그리드의 보이는 칼럼 순서)을 만든 뒤 알린다. 처리기는 ColumnsInfo를 바꾸거나 새로 넣을 수 있다.
        /// </summary>
        public event CustomizeColumnsCollectionEventHandler CustomizeColumnsCollection;

        /// <summary>
        /// 칼럼마다 칼럼 머리글 컨트롤을 만든 뒤 알린다.
        /// </summary>
        public event CustomizeColumnEventHandler CustomizeColumn;

        /// <summary>
        /// 가로 병합 설정. _rows(원본 행 번호)의 행에서 _mergeColFieldNames 칼럼의 셀은
        /// 왼쪽에 있는 기준 칼럼(_standardMergeColFieldNames) 셀에 합쳐진다.
        /// </summary>
        public void SetHorizontalMerges(int[] _rows, string[] _standardMergeColFieldNames, string[] _mergeColFieldNames)
        {
            // The arrays are kept as given until the next call, and a null row array turns merging
            // off.
            m_horizontalMergeRows = _rows;
            m_standardMergeColFieldNames = _standardMergeColFieldNames;
            m_mergeColFieldNames = _mergeColFieldNames;
        }

        /// <summary>
        /// 보고서를 만든다. 행은 그리드에 보이는 순서(정렬, 필터)대로 나오고, 값은 _dataSource가 DataTable이고
        /// 그 칼럼이 있으면 같은 원본 행 번호의 값을, 없으면 그리드의 셀 값을 칼럼의 표시 형식으로 쓴다.
        /// </summary>
        public XtraReport GenerateReport(GridControl _grid, object _dataSource, MjDataGridPrintContent _cont, bool _isColor, bool _isCustomerLedger)
        {
            XtraReport report = new XtraReport();
            report.Landscape = _cont.IsLandscape;
            report.Margins = new System.Drawing.Printing.Margins(_cont.Margin.Left, _cont.Margin.Right, _cont.Margin.Top, _cont.Margin.Bottom);
            if (_cont.PageX > 0) report.PageHeight = _cont.PageX;
            if (_cont.PageY > 0) report.PageWidth = _cont.PageY;
            report.PrintingSystem.Document.AutoFitToPagesWidth = _cont.AutoFitToPagesWidth;
            // Printable width in report units, taken after the custom page size has been applied.
            int pageWidth = report.PageWidth - report.Margins.Left - report.Margins.Right;

            // 인쇄할 칼럼
            ColumnsCreationEventArgs args = new ColumnsCreationEventArgs(pageWidth);
            // A handler may replace the whole list or toggle IsVisible. Filtering comes after the
            // event, so what it leaves visible is what prints.
            args.ColumnsInfo = GetColumnsInfo(_grid);
            CustomizeColumnsCollection?.Invoke(this, args);
            List<ColumnInfo> columns = args.ColumnsInfo.Where(c => c.IsVisible).ToList();
            // Widths are converted to report units and summed, e.g. columns of 96 and 192 pixels
            // give 100 + 200 = 300.
            float tableWidth = columns.Sum(c => ToReportUnit(c.ColumnWidth));
            // Header lines span the wider of the table and the printable width, so a narrow table
            // does not squeeze them.
            float headerWidth = Math.Max(tableWidth, pageWidth);

            // Running y position of the next line; each AddRow returns top plus that line's
            // height.
            float top = 0;

            // 머리글 Top, 제목, 머리글
            if (_cont.Header_Top != null)
                top = AddHeaderLine(report, _cont.Header_Top, _cont.Header_Top.FontSize > 0 ? _cont.Header_Top.FontSize : _cont.Header.FontSize, _cont.LeftHeaderOnly, headerWidth, top);
            // The title line is added only when there is text, and its height is twice the font
            // size, e.g. 16 points gives 32.
            if (!string.IsNullOrEmpty(_cont.Header.Title))
            {
                XRControl title = NewCell(_cont.Header.Title, headerWidth, _cont.TitleFontSize, System.Drawing.FontStyle.Bold, TextAlignment.TopCenter);
                top = AddRow(report, top, LineHeight(_cont.TitleFontSize), title);
            }
            // Called unconditionally; AddHeaderLine leaves top unchanged when the header has no
            // text.
            top = AddHeaderLine(report, _cont.Header, _cont.Header.FontSize, _cont.LeftHeaderOnly, headerWidth, top);

            // 칼럼 머리글
            List<XRControl> headerCells = new List<XRControl>();
            foreach (ColumnInfo column in columns)
            {
                // Column captions are bold and horizontally centred (index 1).
                XRControl cell = NewCell(column.ColumnCaption, ToReportUnit(column.ColumnWidth), _cont.CellFontSize, System.Drawing.FontStyle.Bold, GetAlignment(_cont.Vertical, 1));
                cell.BorderWidth = _cont.xrBorder.Width;
                cell.WordWrap = _cont.bWorkWrap;
                if (_isColor) cell.BackColor = HeaderBackColor;
                // Raised after the default styling, so a handler's changes to the cell override
                // it.
                CustomizeColumn?.Invoke(this, new ControlCustomizationEventArgs { Owner = cell, FieldName = column.FieldName });
                headerCells.Add(cell);
            }
            top = AddRow(report, top, _cont.CellHeightSize, headerCells.ToArray());

            // 데이터 행
            DataTable table = _dataSource as DataTable;
            // Row handles from 0 to VisibleRowCount - 1 follow the grid's current sorting and
            // filtering.
            for (int rowHandle = 0; rowHandle < _grid.VisibleRowCount; rowHandle++)
            {
                // The source index drives both the merge test and the DataTable lookup.
                int listIndex = _grid.GetListIndexByRowHandle(rowHandle);
                bool isMergeRow = m_horizontalMergeRows != null && m_horizontalMergeRows.Contains(listIndex);
                // A row counts as a subtotal by the value in its isSubTotal field; see
                // IsSubTotalRow.
                bool isSubTotal = IsSubTotalRow(_grid.GetCellValue(rowHandle, "isSubTotal"));
                List<XRControl> cells = new List<XRControl>();
                // The cell of the most recent standard merge column in this row, or null once any
                // other unmerged column follows it.
                XRControl mergeBase = null;
                foreach (ColumnInfo column in columns)
                {
                    float width = ToReportUnit(column.ColumnWidth);
                    // A merge column gets no cell of its own. Its width is added to the base so
                    // the row keeps its full width, e.g. standard 100 plus merge columns of 50 and
                    // 50 gives a single cell of 200. The skipped column leaves mergeBase as it is,
                    // so consecutive merge columns keep extending the same cell.
                    if (isMergeRow && mergeBase != null && Contains(m_mergeColFieldNames, column.FieldName))
                    {
                        mergeBase.WidthF += width;
                        continue;
                    }

                    // A DataTable value is used only when the table has the field and the index is
                    // in range; otherwise the grid's cell value is used.
                    object value = table != null && table.Columns.Contains(column.FieldName) && listIndex >= 0 && listIndex < table.Rows.Count
                        ? table.Rows[listIndex][column.FieldName]
                        : _grid.GetCellValue(rowHandle, column.GridViewColumn);
                    // The column's own edit settings, possibly set by the handler, take priority
                    // over the grid column's.
                    string text = (column.EditSetting ?? column.GridViewColumn.ActualEditSettings).GetDisplayText(value, true);

                    // Numeric values are right-aligned (2) and all others left-aligned (0).
                    XRControl cell = NewCell(text, width, _cont.CellFontSize, System.Drawing.FontStyle.Regular, GetAlignment(_cont.Vertical, IsNumber(value) ? 2 : 0));
                    cell.BorderWidth = _cont.xrBorder.Width;
                    cell.WordWrap = _cont.bWorkWrap;
                    // Only solid brushes carry over; any other brush keeps the default text
                    // colour.
                    if (_isColor && column.ColumnsForeGround is SolidColorBrush brush)
                        cell.ForeColor = System.Drawing.Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B);
                    if (_isColor && isSubTotal)
                        cell.BackColor = SubTotalBackColor;
                    cells.Add(cell);

                    // Sets the base for a standard column or clears it, so merging only reaches
                    // columns directly to the right of a standard one.
                    mergeBase = isMergeRow && Contains(m_standardMergeColFieldNames, column.FieldName) ? cell : null;
                }
                top = AddRow(report, top, _cont.CellHeightSize, cells.ToArray());
            }

            // 합계 행 (그리드의 합계 항목)
            if (_grid.TotalSummary.Count > 0)
            {
                // Every printed column gets a cell, left blank when the grid has no summary for
                // its field; the first summary item for a field is used.
                List<XRControl> totalCells = new List<XRControl>();
                foreach (ColumnInfo column in columns)
                {
                    GridSummaryItem item = _grid.TotalSummary.FirstOrDefault(s => s.FieldName == column.FieldName);
                    object total = item == null ? null : _grid.GetTotalSummaryValue(item);
                    // DisplayFormat is used as a composite format, e.g. "{0:N0}" with 1234 gives
                    // "1,234".
                    string text = item == null ? "" : string.Format(string.IsNullOrEmpty(item.DisplayFormat) ? "{0}" : item.DisplayFormat, total);
                    XRControl cell = NewCell(text, ToReportUnit(column.ColumnWidth), _cont.CellFontSize, System.Drawing.FontStyle.Bold, GetAlignment(_cont.Vertical, IsNumber(total) ? 2 : 0));
                    cell.BorderWidth = _cont.xrBorder.Width;
                    totalCells.Add(cell);
                }
                top = AddRow(report, top, _cont.CellHeightSize, totalCells.ToArray());
            }

            // 출력일시
            if (_cont.PageFooterView && _cont.bPrintDate)
            {
                // The print-date line goes under the last row, right-aligned across the header
                // width.
                XRControl printDate = NewCell(Properties.Resources.Str017 + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), headerWidth, _cont.Header.FontSize, System.Drawing.FontStyle.Regular, TextAlignment.TopRight);
                // The returned position is not needed, as nothing follows this line.
                AddRow(report, top, LineHeight(_cont.Header.FontSize), printDate);
            }

            return report;
        }

        /// <summary>
        /// 그리드의 보이는 칼럼을 보이는 순서대로. 인쇄하지 않는 칼럼(AllowPrinting=false)은 IsVisible이 false.
        /// </summary>
        private static List<ColumnInfo> GetColumnsInfo(GridControl _grid)
        {
            // A TableView gives its columns in displayed order; other views fall back to the
            // Columns collection order, filtered by Visible.
            TableView view = _grid.View as TableView;
            IEnumerable<GridColumn> visibleColumns = view != null ? view.VisibleColumns : _grid.Columns.Where(c => c.Visible);
            // Width is ActualWidth truncated to whole pixels. The foreground is the last
            // Foreground setter in the cell style, or null when there is none or its value is not
            // a Brush.
            return visibleColumns.Select(c => new ColumnInfo(c)
            {
                ColumnCaption = c.Header == null ? c.FieldName : c.Header.ToString(),
                FieldName = c.FieldName,
                ColumnWidth = (int)c.ActualWidth,
                IsVisible = c.AllowPrinting,
                EditSetting = c.ActualEditSettings,
                ColumnsForeGround = c.CellStyle == null ? null : c.CellStyle.Setters.OfType<System.Windows.Setter>()
                    .Where(s => s.Property == Control.ForegroundProperty).Select(s => s.Value as Brush).LastOrDefault(),
            }).ToList();
        }

        /// <summary>
        /// 머리글 한 줄: 왼쪽, 가운데, 오른쪽 글을 세 칸에 (_leftOnly면 왼쪽 글만 한 칸에). 글이 없으면 줄을 넣지 않는다.
        /// </summary>
        private static float AddHeaderLine(XtraReport _report, MjDataGridPrintContent.HeaderData _header, float _fontSize, bool _leftOnly, float _width, float _top)
        {
            // Left-only mode prints one full-width cell and ignores the centre and right text.
            if (_leftOnly)
            {
                if (string.IsNullOrEmpty(_header.LeftText)) return _top;
                return AddRow(_report, _top, LineHeight(_fontSize),
                    NewCell(_header.LeftText, _width, _fontSize, System.Drawing.FontStyle.Regular, _header.LeftTextAlignment));
            }

            // All three texts empty means no line at all.
            if (string.IsNullOrEmpty(_header.LeftText) && string.IsNullOrEmpty(_header.CenterText) && string.IsNullOrEmpty(_header.RightText))
                return _top;
            // Three equal cells, e.g. a width of 900 gives 300 each.
            return AddRow(_report, _top, LineHeight(_fontSize),
                NewCell(_header.LeftText, _width / 3, _fontSize, System.Drawing.FontStyle.Regular, _header.LeftTextAlignment),
                NewCell(_header.CenterText, _width / 3, _fontSize, System.Drawing.FontStyle.Regular, _header.CenterTextAlignment),
                NewCell(_header.RightText, _width / 3, _fontSize, System.Drawing.FontStyle.Regular, _header.RightTextAlignment));
        }

        /// <summary>
        /// 셀들을 왼쪽부터 나란히 놓은 한 줄을 _top에 넣고, 다음 줄의 위치를 돌려준다.
        /// </summary>
        private static float AddRow(XtraReport _report, float _top, float _height, params XRControl[] _cells)
        {
            // The cells go left to right inside one container at _top. Widths 100 and 200 give
            // lefts 0 and 100 and a row 300 wide, and each cell takes the row's height.
            XRControl row = new XRControl { TopF = _top, HeightF = _height };
            float left = 0;
            foreach (XRControl cell in _cells)
            {
                cell.LeftF = left;
                cell.HeightF = _height;
                left += cell.WidthF;
                row.Controls.Add(cell);
            }
            row.WidthF = left;
            _report.Controls.Add(row);
            return _top + _height;
        }

        private static XRControl NewCell(string _text, float _width, float _fontSize, System.Drawing.FontStyle _style, TextAlignment _alignment)
        {
            // Null text becomes "" so the cell always has a string.
            return new XRControl
            {
                Text = _text ?? "",
                WidthF = _width,
                Font = new System.Drawing.Font(FONT_NAME, _fontSize, _style),
                TextAlignment = _alignment,
            };
        }

        /// <summary>
        /// 세로 정렬과 가로 위치(0 왼쪽, 1 가운데, 2 오른쪽)로 글 정렬.
        /// </summary>
        private static TextAlignment GetAlignment(MjVerticalAlignment _vertical, int _horizontal)
        {
            TextAlignment[] alignments;
            // Any vertical value other than Top or Bottom gives the middle row of alignments.
            if (_vertical == MjVerticalAlignment.Top)
                alignments = new[] { TextAlignment.TopLeft, TextAlignment.TopCenter, TextAlignment.TopRight };
            else if (_vertical == MjVerticalAlignment.Bottom)
                alignments = new[] { TextAlignment.BottomLeft, TextAlignment.BottomCenter, TextAlignment.BottomRight };
            else
                alignments = new[] { TextAlignment.MiddleLeft, TextAlignment.MiddleCenter, TextAlignment.MiddleRight };
            // _horizontal must be 0, 1 or 2, as every caller passes.
            return alignments[_horizontal];
        }

        /// <summary>
        /// 그리드 픽셀(1/96인치)을 보고서 단위(1/100인치)로.
        /// </summary>
        private static float ToReportUnit(int _pixels)
        {
            // 96 pixels give 100 units; 120 pixels give 125.
            return _pixels * 100f / 96f;
        }

        /// <summary>
        /// 글자 크기(포인트)에 맞는 줄 높이(1/100인치).
        /// </summary>
        private static float LineHeight(float _fontSize)
        {
            // Two hundredths of an inch per point, e.g. 10 points gives a 20-unit line.
            return _fontSize * 2f;
        }

        /// <summary>
        /// 소계(1)와 합계(2) 행: AddSubTotalRow…, AddGrandTotalSummaryRow가 isSubTotal에 넣는 값.
        /// </summary>
        private static bool IsSubTotalRow(object _isSubTotal)
        {
            // Null, DBNull, "" and "0" are false; any other value, such as 1 or 2, is true.
            return _isSubTotal != null && !(_isSubTotal is DBNull) && _isSubTotal.ToString() != "" && _isSubTotal.ToString() != "0";
        }

        private static bool IsNumber(object _value)
        {
            // Matches these exact boxed types only, so other numeric types such as byte print
            // left-aligned.
            return _value is int || _value is long || _value is short || _value is decimal || _value is double || _value is float;
        }

        private static bool Contains(string[] _fieldNames, string _fieldName)
        {
            // A null array means no merge columns were set.
            return _fieldNames != null && _fieldNames.Contains(_fieldName);
        }
    }
}
