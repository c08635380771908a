/*
 * Builds print previews for this grid and for sets of grids. It turns each grid's bound DataTable
 * into a copy that holds the text the grid shows, passes that copy and an MjDataGridPrintContent
 * to MjDataReportHelper to build an XtraReport, and shows the result in a modal
 * DocumentPreviewWindow. Orientation, margins and zoom are restored from m_cfgGrid before a report
 * is built and written back after the dialog closes. In the single-grid path, P2-masked columns
 * are divided by 100 before the report is built and multiplied back in a finally block. PrintYN is
 * reset to false at the start and set from the preview model's result at the end.
 */
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using MjLib;
using MjWpfControls.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;


namespace MjWpfControls
{
    public partial class MjDataGrid : DevExpress.Xpf.Grid.GridControl
    {
        /// <summary>
        /// %인 P2타입에서 단위를 나누거나/자릿수에 앞에 100을 붙히는 메서드
        /// 마스크가 P2인 타입에서 100을 나누는메서드
        /// </summary>
        /// <param name="_bDivision"> true인 경우 100을 나누고 나눈 컬럼들을 _list_per List<>에 리턴
        /// false인 경우는 100을 다시 곱해준다.
        /// </param>
        private void MaskP2TypeDivision_100(List<GridColumn> _list_per, bool _bDivision = true)
        {
            // The dividing pass finds the columns and fills _list_per. The restoring pass (false)
            // works only from that list, so both calls must get the same list instance.
            if (_bDivision==true)
            {
                foreach (GridColumn column in this.Columns)
                {
                    // This is an exact type match, so a column whose edit settings derive from
                    // TextEditSettings is not treated as a P2 column.
                    if (column.ActualEditSettings.GetType().Equals(typeof(DevExpress.Xpf.Editors.Settings.TextEditSettings)))// 텍스트 박스 체크
                    {
                        // The cast reads EditSettings rather than ActualEditSettings. A column
                        // with no explicit settings gives null here and is skipped by the check
                        // below.
                        DevExpress.Xpf.Editors.Settings.TextEditSettings _tet = (DevExpress.Xpf.Editors.Settings.TextEditSettings)column.EditSettings;
                        if (_tet != null)
                        {

                            if (_tet.Mask.ToString() == "P2")//P2일시
                            {
                                // Each P2 column is recorded once per dividing pass. The restoring
                                // pass relies on this to multiply exactly the same columns back.
                                _list_per.Add(column);

                                // This loop walks every list index of the data source, including
                                // rows hidden by a filter or a collapsed group.
                                for (int i = 0; i < this.GetListSourceRowCount(); i++)//모든 행에대헤서..
                                {
                                    if (this.GetCellValueByListIndex(i, column) != null)// 값들이 있다면
                                    {
                                        // The value is read by list index and written through that
                                        // index's row handle. A stored 12.5 becomes 0.125, and a
                                        // null cell is left unchanged.
                                        this.SetCellValue(this.GetRowHandleByListIndex(i), column, GMod.ConvertToDouble(this.GetCellValueByListIndex(i, column).ToString()) / 100);// 값들을 100으로 나눔
                                    }

                                }

                                // After the values are rewritten, the column's existing sort
                                // direction is applied again. A column with no sort order is not
                                // sorted.
                                if (this.Columns[column.FieldName].SortOrder == ColumnSortOrder.Ascending)
                                {
                                    this.SortBy(column, ColumnSortOrder.Ascending);
                                }
                                else if (this.Columns[column.FieldName].SortOrder == ColumnSortOrder.Descending)
                                {
                                    this.SortBy(column, ColumnSortOrder.Descending);
                                }


                            }
                        }

                    }
                }
            }
            else
            {
                // A null list does nothing. An empty list also leaves the grid unchanged.
                if (_list_per != null)
                {
                    for (int j = 0; j < _list_per.Count; j++)
                    {
                        for (int i = 0; i < this.GetListSourceRowCount(); i++)
                        {
                            if (this.GetCellValueByListIndex(i, _list_per[j]) != null)
                            {
                                // This is the inverse of the division, so 0.125 goes back to 12.5
                                // for the same list index.
                                this.SetCellValue(this.GetRowHandleByListIndex(i), _list_per[j], GMod.ConvertToDouble(this.GetCellValueByListIndex(i, _list_per[j]).ToString()) * 100);
                            }
                        }

                        if (this.Columns[_list_per[j].FieldName].SortOrder == ColumnSortOrder.Ascending)
                        {
                            this.SortBy(_list_per[j], ColumnSortOrder.Ascending);
                        }
                        else if (this.Columns[_list_per[j].FieldName].SortOrder == ColumnSortOrder.Descending)
                        {
                            this.SortBy(_list_per[j], ColumnSortOrder.Descending);
                        }
                    }
                }
                

            }
        }

        
        /// <summary>
        /// Counts the rows of the data source itself rather than the rows on screen, so
        /// filtered-out rows are counted too. Example: a 50-row DataTable with a filter showing 10
        /// rows returns 50.
        /// </summary>
        private int GetListSourceRowCount()
        {
            object src = this.ItemsSource;
            // A DataTable is an IListSource. Its GetList returns a view whose Count gives the
            // number of rows.
            if (src is System.ComponentModel.IListSource)
                src = ((System.ComponentModel.IListSource)src).GetList();
            System.Collections.ICollection col = src as System.Collections.ICollection;
            // If the source is not a collection, the count falls back to the grid's visible rows.
            return col != null ? col.Count : this.VisibleRowCount;
        }

        /// <summary>
        /// Returns a copy of the grid's DataTable in which combo-box columns, and visible columns
        /// missing from the table, hold the grid's display text instead of raw values. It returns
        /// null when the grid has no ItemsSource.
        /// </summary>
        private DataTable SetComboBoxTypeColumnsDisplayText(GridControl _grid)
        {
            // ItemsSource must be a DataTable or null. Any other source fails this cast.
            DataTable res = (DataTable)_grid.ItemsSource;
            if (res == null)
                return null; //데이터 없을때 리턴
            // Clone copies only the schema. Column types can still change here because the table
            // has no rows yet.
            DataTable dt_new = res.Clone();
            for (int i = 0; i < dt_new.Columns.Count; i++)
            {
                // Nulls are allowed everywhere so that the copied rows and the display-text
                // columns added later accept DBNull.
                dt_new.Columns[i].AllowDBNull = true;
                var obj = _grid.Columns.Where(x => x.FieldName == dt_new.Columns[i].ColumnName).Select(x => x).ToArray();
                if (obj.Length != 0)//컨트롤 안에 데이터가 있는경우.즉, 위에서 잡아놓은 데이터가 추가시에는 포함되어있지 않기때문에.
                {
                    // Combo-box columns become string columns so they can later hold display text
                    // such as a name instead of its key.
                    if (obj[0].ActualEditSettings.GetType() == typeof(DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings))
                    {
                        dt_new.Columns[i].DataType = typeof(string);
                    }
                }
            }
            foreach (DataRow drow in res.Rows)
            {
                // Rows are copied in the source table's order. The list-index reads below assume
                // that row j of this table is list index j of the grid.
                dt_new.Rows.Add(drow.ItemArray);
            }

            for (int i = 0; i < _grid.Columns.Count; i++)
            {
                var column = _grid.Columns[i];
                // Only visible columns are processed. A hidden column that is missing from the
                // table is not added.
                if (column.Visible)// 보이기상태 컬럼 체크
                {
                    if (!dt_new.Columns.Contains(column.FieldName))// 컬럼데이터가 항상 있는건 아님.탐색기에서 들어온 날짜.
                    {
                        // This adds a string column for a grid field the table lacks. Its cells
                        // stay DBNull unless the grid shows a non-empty value for that row.
                        dt_new.Columns.Add(column.FieldName, typeof(string));

                        for (int j = 0; j < dt_new.Rows.Count; j++)
                        {
                            // This maps table row j to grid list index j and reads the cell through
                            // that list index's row handle, so sort and grouping do not shift rows.
                            // An empty or null cell stays DBNull.
                            if ((_grid.GetCellValueByListIndex(j, column) != null) && (_grid.GetCellValueByListIndex(j, column).ToString() != ""))//셀에 값이 있는 경우 출력시 게시판그대로 표현을 위해
                            {

                                dt_new.Rows[j][column.FieldName] = _grid.GetCellDisplayText(_grid.GetRowHandleByListIndex(j), column);
                            }
                        }
                    }

                    // Combo-box cell values are replaced with their display text, so a stored key
                    // 3 shown as "Seoul" prints as "Seoul". Empty cells keep the copied value.
                    if (column.ActualEditSettings.GetType() == typeof(DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings))
                    {
                        for (int j = 0; j < dt_new.Rows.Count; j++)
                        {
                            if ((_grid.GetCellValueByListIndex(j, column) != null) && (_grid.GetCellValueByListIndex(j, column).ToString() != ""))//셀에 값이 있는 경우 출력시 게시판그대로 표현을 위해
                            {

                                dt_new.Rows[j][column.FieldName] = _grid.GetCellDisplayText(_grid.GetRowHandleByListIndex(j), column);
                            }
                        }
                    }
                }
            }

            return dt_new;
        }

        /// <summary>
        /// 여러그리드의 인쇄
        /// </summary>
        /// <param name="cont">그리드 숫자만큼 동일한 인쇄 세팅</param>
        /// <param name="grid">그리드 컨트롤 배열</param>
        /// <param name="_ReportCnt">그리드컨트롤의 갯수</param>
        /// <param name="isColor">인쇄 칼라,흑백 설정</param>
        public void PrintDialog(MjDataGridPrintContent[] cont, GridControl[] grid, int _ReportCnt, bool isColor = true)
        {
            // PrintYN is cleared first so that an early return leaves it false.
            PrintYN = false;
            // A count of zero returns before any report or dialog is created.
            if (_ReportCnt == 0)
                return;
            // xtraReport holds one report per grid. xtraReportOne and xtraReportTwo stay null
            // unless a content has a printer name and print number 1 or 2.
            XtraReport[] xtraReport = new XtraReport[_ReportCnt];
            XtraReport[] xtraReportOne = null;
            XtraReport[] xtraReportTwo = null;

            //자동프린팅 옵션 확인위한, 프린터 갯수
            int countPrintOne = 0;
            int countPrintTwo = 0;
            int indexPrintOne = 0;
            int indexPrintTwo = 0;
            string sPrinterNameOne = "";
            string sPrinterNameTwo = "";
            // Counts the contents for each direct-print group. Example: contents (printer "P", num
            // 1), ("", num 1), ("Q", num 2) give countPrintOne 1 and countPrintTwo 1.
            foreach (MjDataGridPrintContent tmpCont in cont)
            {
                if ((tmpCont.sPrinterName != "") && (tmpCont.iPrintNum == 1))
                    countPrintOne++;
                if ((tmpCont.sPrinterName != "") && (tmpCont.iPrintNum == 2))
                    countPrintTwo++;
            }

            if (countPrintOne > 0)
                xtraReportOne = new XtraReport[countPrintOne];
            if (countPrintTwo > 0)
                xtraReportTwo = new XtraReport[countPrintTwo];


            ///Print Content 설정  
            MjDataGrid grdNew = new MjDataGrid();
            // Font, line height, wrap, alignment and date options all come from the first grid's
            // print option and are applied to every report.
            grdNew = (MjDataGrid)grid[0];
            float fTextFont = GMod.ConvertToFloat(grdNew.mjdatagridprintoption.PrintTextFont.ToString());
            float fLineHeight = GMod.ConvertToFloat(grdNew.mjdatagridprintoption.PrintLineHeight.ToString());
            bool bWorkWrap = grdNew.mjdatagridprintoption.WorkWrap;
            float fTitleFont = GMod.ConvertToFloat(grdNew.mjdatagridprintoption.PrintTitleFont.ToString());
            float fHeaderFont = GMod.ConvertToFloat(grdNew.mjdatagridprintoption.PrintHeaderFont.ToString());

            // cont and grid must each have at least _ReportCnt entries, since both are indexed by
            // i.
            for (int i = 0; i < xtraReport.Length; i++)
            {
                if (i == 0)
                {
                    // Only the first content restores orientation and margins from saved settings.
                    // The other contents copy them so that all pages share one layout.
                    cont[i] = this.GetPrintContent(cont[i], grdNew.m_cfgGrid);
                }
                else
                {
                    cont[i].IsLandscape = cont[0].IsLandscape;
                    cont[i].Margin.Left = cont[0].Margin.Left;
                    cont[i].Margin.Right = cont[0].Margin.Right;
                    cont[i].Margin.Top = cont[0].Margin.Top;
                    cont[i].Margin.Bottom = cont[0].Margin.Bottom;
                }
                cont[i].CellFontSize = fTextFont;
                cont[i].CellHeightSize = fLineHeight;
                // Zoom values are read from this grid's configuration under its own Name. A
                // missing key parses as 0.
                cont[i].fScaleFactor = float.Parse(this.m_cfgGrid.GetValue(this.Name + "_ScaleFactor", "0"));
                cont[i].fFristScaleFactor = float.Parse(this.m_cfgGrid.GetValue(this.Name + "_FScaleFactor", "0"));
                cont[i].bWorkWrap = bWorkWrap;
                cont[i].TitleFontSize = fTitleFont;
                // A header font size of 11 is replaced by the print option's header font. Any
                // other value set by the caller is kept.
                if (cont[i].Header.FontSize == 11)
                    cont[i].Header.FontSize = fHeaderFont;
                cont[i].Vertical = grdNew.mjdatagridprintoption.PrintVerticalAlignment;
                cont[i].bPrintDate = grdNew.mjdatagridprintoption.PrintDate;

                MjDataReportHelper helper = new MjDataReportHelper();
                DataTable _dt_grid = this.SetComboBoxTypeColumnsDisplayText(grid[i]);
                // Every report is built in colour with the customer-ledger option off, and its
                // pages are created before being merged.
                xtraReport[i] = helper.GenerateReport(grid[i], _dt_grid, cont[i], true, false);
                xtraReport[i].CreateDocument(false);

                // A content that has iPrintNum of 1 or 2 but no printer name was not counted
                // above. It is skipped here as well, so it goes only into the combined report.
                if ((cont[i].sPrinterName != "") && (cont[i].iPrintNum == 1))
                {
                    // The group report is built again from a fresh table and helper, so it has its
                    // own pages separate from xtraReport[i] in the combined report.
                    MjDataReportHelper helperOne = new MjDataReportHelper();
                    DataTable _dt_gridOne = this.SetComboBoxTypeColumnsDisplayText(grid[i]);
                    xtraReportOne[indexPrintOne] = helperOne.GenerateReport(grid[i], _dt_gridOne, cont[i], true, false);
                    xtraReportOne[indexPrintOne].CreateDocument(false);

                    if (indexPrintOne > 0)
                    {
                        // The first report of a group collects the pages of later ones and
                        // supplies the group's printer name. With three group-1 contents, their
                        // pages end in xtraReportOne[0] in grid order.
                        xtraReportOne[0].Pages.AddRange(xtraReportOne[indexPrintOne].Pages);
                    }
                    else
                    {
                        sPrinterNameOne = cont[i].sPrinterName;
                    }
                    indexPrintOne++;
                }

                if ((cont[i].sPrinterName != "") && (cont[i].iPrintNum == 2))
                {
                    MjDataReportHelper helperTwo = new MjDataReportHelper();
                    DataTable _dt_gridTwo = this.SetComboBoxTypeColumnsDisplayText(grid[i]);
                    xtraReportTwo[indexPrintTwo] = helperTwo.GenerateReport(grid[i], _dt_gridTwo, cont[i], true, false);
                    xtraReportTwo[indexPrintTwo].CreateDocument(false);

                    if (indexPrintTwo > 0)
                    {
                        xtraReportTwo[0].Pages.AddRange(xtraReportTwo[indexPrintTwo].Pages);
                    }
                    else
                    {
                        sPrinterNameTwo = cont[i].sPrinterName;
                    }
                    indexPrintTwo++;
                }

                // All grids' pages are appended to the first report, which becomes the document
                // the preview shows.
                if (i > 0)
                    xtraReport[0].Pages.AddRange(xtraReport[i].Pages);
            }

            // Page numbers run across the merged pages instead of restarting for each grid.
            xtraReport[0].PrintingSystem.ContinuousPageNumbering = true;
            if (countPrintOne > 0) xtraReportOne[0].PrintingSystem.ContinuousPageNumbering = true;
            if (countPrintTwo > 0) xtraReportTwo[0].PrintingSystem.ContinuousPageNumbering = true;
            DocumentPreviewWindow dlg = new DocumentPreviewWindow();
            dlg.Owner = Window.GetWindow(this);

            MjXtraReportPreviewModel model;
            // The longer constructor is used only when a direct-print group exists. A group with
            // no reports is passed as null.
            if (countPrintOne > 0 || countPrintTwo > 0)
            {
                XtraReport _xtraReportOne = null;
                XtraReport _xtraReportTwo = null;
                if (xtraReportOne != null)
                    _xtraReportOne = xtraReportOne[0];
                if (xtraReportTwo != null)
                    _xtraReportTwo = xtraReportTwo[0];

                model = new MjXtraReportPreviewModel(xtraReport[0], dlg, _xtraReportOne, _xtraReportTwo, sPrinterNameOne, sPrinterNameTwo);
            }
            else
            {
                model = new MjXtraReportPreviewModel(xtraReport[0], dlg);
            }
            model.IsOpenButtonVisible = false;
            model.IsSaveButtonVisible = false;
            model.IsDocumentMapVisible = false;
            model.IsSendVisible = false;
            dlg.Model = model;
            dlg.WindowState = System.Windows.WindowState.Maximized;            
            dlg.ShowDialog();
            
            
            // Once the dialog closes, the first report's page settings are saved under this grid's
            // Name in the first grid's configuration. The next GetPrintContent call then restores
            // any layout changes made in the preview.
            SetPrintContent(xtraReport[0], grdNew.m_cfgGrid);
            
            
            // PrintYN reflects the preview model's print result.
            PrintYN = model.bPrintResult;

        }


        /// <summary>
        /// The longer form some screens call: the three flags and two texts after _isRightPrintYn have no
        /// use in this grid's printing, so it prints as the form below.
        /// </summary>
        public void PrintDialog(MjDataGridPrintContent cont, bool _isBeforePrint, Window _win, bool _isColor, bool _isShowNo, bool _isBefore, bool _isCustomerLedger, bool _isRightPrintYn, bool _flag1, bool _flag2, bool _flag3, string _text1, string _text2)
        {
            // The extra flags and texts are dropped, and all other arguments are passed through
            // unchanged.
            PrintDialog(cont, _isBeforePrint, _win, _isColor, _isShowNo, _isBefore, _isCustomerLedger, _isRightPrintYn);
        }

        /// <summary>
        /// 하나
        /// </summary>
        /// <param name="_isBeforePrint">true인 경우 이전 방식의 인쇄</param>
        public void PrintDialog(MjDataGridPrintContent cont, bool _isBeforePrint = false, Window _win = null, bool _isColor = true, bool _isShowNo = false, bool _isBefore = false, bool _isCustomerLedger = false, bool _isRightPrintYn = false)
        {
            // Fonts and zoom are read and saved layout is restored before choosing a path. Both
            // paths use these values.
            PrintYN = false;
            float fTextFont = GMod.ConvertToFloat(this.mjdatagridprintoption.PrintTextFont.ToString());
            float fLineHeight = GMod.ConvertToFloat(this.mjdatagridprintoption.PrintLineHeight.ToString());
            float fTitleFont = GMod.ConvertToFloat(this.mjdatagridprintoption.PrintTitleFont.ToString());
            float fHeaderFont = GMod.ConvertToFloat(this.mjdatagridprintoption.PrintHeaderFont.ToString());
            cont = this.GetPrintContent(cont, this.m_cfgGrid);
            cont.fScaleFactor = float.Parse(this.m_cfgGrid.GetValue(this.Name + "_ScaleFactor", "0"));
            cont.fFristScaleFactor = float.Parse(this.m_cfgGrid.GetValue(this.Name + "_FScaleFactor", "0"));

            // The default path builds a report from display text with P2 values scaled. The other
            // path either uses the grid's own print link (_isBefore) or builds a report without
            // scaling.
            if (_isBeforePrint == false)
            {
                List<GridColumn> _list_per = new List<GridColumn>();//List자료형의 객체 생성. 제너릭 방식

                // This flag is set before any cell value is rewritten and is cleared only in the
                // finally block below.
                this.isCellValueChangedNotEvent = true;
                try
                {
                MaskP2TypeDivision_100(_list_per);//Mask P2경우 100으로 나눈다

                cont.CellFontSize = fTextFont;
                cont.CellHeightSize = fLineHeight;
                cont.bWorkWrap = mjdatagridprintoption.WorkWrap;
                cont.TitleFontSize = fTitleFont;
                cont.Vertical = mjdatagridprintoption.PrintVerticalAlignment;
                cont.bPrintDate = mjdatagridprintoption.PrintDate;

                if (cont.Header.FontSize == 11)
                    cont.Header.FontSize = fHeaderFont;


                // A grid with no data source still produces a report from an empty table.
                DataTable _dt_grid = this.SetComboBoxTypeColumnsDisplayText(this) ?? new DataTable();



                XtraReport _report;
                // The row-number column's AllowPrinting decides whether numbers print only when
                // IsPrintNoColumn is on and a RowNumber column exists. Otherwise IsPrintNoColumn
                // decides alone.
                bool bPrintNoColumn = IsPrintNoColumn;
                GridColumn colPrintNo = this.Columns.GetColumnByFieldName("RowNumber");
                if (colPrintNo != null && IsPrintNoColumn == true)
                {
                    bPrintNoColumn = colPrintNo.AllowPrinting;
                }
                if (_isShowNo && bPrintNoColumn)
                {
                    DataTable _dt_grid_new = new DataTable();
                    _dt_grid_new = _dt_grid.Clone();
                    // The number column is a double placed first, so each imported row gets 1, 2,
                    // 3… in table order.
                    DataColumn col = new DataColumn("No", typeof(double));
                    _dt_grid_new.Columns.Add(col);
                    col.SetOrdinal(0);
                    for (int i = 0; i < _dt_grid.Rows.Count; i++)
                    {
                        _dt_grid_new.ImportRow(_dt_grid.Rows[i]);
                        _dt_grid_new.Rows[i]["No"] = i + 1;
                    }

                    List<GridColumn> cls = new List<GridColumn>();
                    // Existing No columns are collected first and removed afterwards, because
                    // removing them inside the foreach would change the collection being
                    // enumerated.
                    foreach (GridColumn GdCl in this.Columns)
                    {
                        if (GdCl.FieldName.Equals("No"))
                            cls.Add(GdCl);
                    }

                    for (int i = 0; i < cls.Count; i++)
                    {
                        this.Columns.Remove(cls[i]);
                    }
                    // GenerateReport also receives the grid, so the grid is given a visible
                    // 60-wide No column at index 0 that matches the table's first column.
                    this.AddColumn("No", "No");
                    this.Columns["No"].Visible = true;
                    this.Columns["No"].VisibleIndex = 0;
                    this.Columns["No"].Width = 60;
                    
                    MjDataReportHelper helper = new MjDataReportHelper();
                    // The grid's horizontal merge settings are passed to the helper before each
                    // report is built.
                    helper.SetHorizontalMerges(horizontalMergeRows, horizontalStandardMergeColFieldNames, horizontalMergeColFieldNames);
                    _report = helper.GenerateReport(this, _dt_grid_new, cont, _isColor, _isCustomerLedger);
                }

                else
                {
                    MjDataReportHelper helper = new MjDataReportHelper();
                    helper.SetHorizontalMerges(horizontalMergeRows, horizontalStandardMergeColFieldNames, horizontalMergeColFieldNames);
                    _report = helper.GenerateReport(this, _dt_grid, cont, _isColor, _isCustomerLedger);
                }




                DocumentPreviewWindow dlg = new DocumentPreviewWindow();

                if (_win == null)
                {
                    dlg.Owner = Window.GetWindow(this);
                }
                else
                {
                    dlg.Owner = _win;
                }

                MjXtraReportPreviewModel model = new MjXtraReportPreviewModel(_report, dlg);
                model.IsOpenButtonVisible = false;
                model.IsSaveButtonVisible = false;
                model.IsDocumentMapVisible = false;
                model.IsSendVisible = false;
                // For a direct print the model is created but not attached to the window, because
                // the dialog is not shown.
                if (_isRightPrintYn==false)
                dlg.Model = model;

           // The document must be built before the scale logic, since the comparison reads the
           // scale of the generated pages.
           _report.CreateDocument(false);


           
            // The saved zoom is applied only when the freshly built scale still equals the
            // recorded first scale. Example: first print records 0.8; the user zooms to 0.7, which
            // is saved; the next build gives 0.8 again, so 0.7 is applied. If a layout change
            // gives 0.75, then 0.75 is recorded and 0.7 is not used.
            bool bSetScale = false;
            if (cont.fFristScaleFactor != 0)
            {
                // The two scales are compared by their string form, not as numbers.
                if (cont.fFristScaleFactor.ToString() != _report.PrintingSystem.Document.ScaleFactor.ToString())
                    bSetScale = true;   //저장된 배율과 달리진경우 어플리케이션 저장.
            }
            else
            {
                bSetScale = true; //저장된 배율이 없는경우 어플리케이션 저장.
            }



            if (!bSetScale)
            {
                if (cont.fScaleFactor != 0)
                {
                    _report.PrintingSystem.Document.ScaleFactor = cont.fScaleFactor;
                }
            }
            else
            {
                // Recording the new first scale here leaves the document at its generated zoom for
                // this print.
                this.m_cfgGrid.SetValue(this.Name + "_FScaleFactor", _report.PrintingSystem.Document.ScaleFactor.ToString());
            }
                   
            if(_isRightPrintYn)
            {
                // Prints without the preview window. The page settings and scale saved below come
                // from the report as built.
                model.PrintDirect();
            }
            else
            {
                dlg.WindowState = System.Windows.WindowState.Maximized;
                dlg.ShowDialog();
            }

                // The added No column is hidden rather than removed. A later print removes it by
                // field name before adding it again.
                if (_isShowNo && bPrintNoColumn)
                {
                    this.Columns["No"].Visible = false;
                }
                // Page settings and zoom are saved after the dialog so the next print restores
                // them.
                SetPrintContent(_report, this.m_cfgGrid);
                SetScaleFactor(_report, this.m_cfgGrid);
                PrintYN = model.bPrintResult;



                }
                finally
                {
                // This call must follow every earlier path through this branch, or the grid keeps
                // values divided by 100. It runs in a finally block, so an exception still restores them.
                MaskP2TypeDivision_100(_list_per, false);//Mask P2경우 100을 다시 곱한다

                this.isCellValueChangedNotEvent = false;
                }

            }
            else
            {
                // This path prints the grid's TableView through a print link instead of building
                // an XtraReport. It does not save settings, so PrintYN stays false.
                if (_isBefore)
                {
                    // A view that is not a TableView shows a message and returns without printing.
                    TableView tbView = this.View as TableView;

                    if (tbView == null)
                    {
                        MessageBox.Show("TableView 타입이 아닙니다.");
                        return;
                    }
                    tbView.PrintAutoWidth = false;


                    PrintableControlLink link = new PrintableControlLink(tbView);

                    link.PageHeaderTemplate = (DataTemplate)this.FindResource("printHeaderTemplate");
                    link.PageFooterTemplate = (DataTemplate)this.FindResource("printFooterTemplate");
                    link.PageHeaderData = cont.Header;
                    // The footer is a resource string followed by the current time.
                    link.PageFooterData = MjWpfControls.Properties.Resources.Str017 + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    link.Landscape = cont.IsLandscape;
                    // Margins are fixed at 40 on each side here. The restored cont.Margin is not
                    // applied in this path.
                    link.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);
                    link.CreateDocument(true);
                    DocumentPreviewWindow dlg = new DocumentPreviewWindow();
                    dlg.Owner = Window.GetWindow(this);
                    dlg.Model = new LinkPreviewModel(link);
                    dlg.WindowState = System.Windows.WindowState.Maximized;
                    dlg.Title = "인쇄 미리보기";
                    dlg.ShowDialog();
                }
                else
                {
                    // This path builds the report without P2 scaling or a number column, and it
                    // does not use the scale comparison of the default path.
                    this.isCellValueChangedNotEvent = true;

                    cont.CellFontSize = fTextFont;
                    cont.CellHeightSize = fLineHeight;
                    cont.bWorkWrap = mjdatagridprintoption.WorkWrap;
                    cont.TitleFontSize = fTitleFont;
                    cont.Vertical = mjdatagridprintoption.PrintVerticalAlignment;
                    cont.bPrintDate = mjdatagridprintoption.PrintDate;
                    if (cont.Header.FontSize == 11)
                        cont.Header.FontSize = fHeaderFont;

                    DataTable _dt_grid = this.SetComboBoxTypeColumnsDisplayText(this);

                    MjDataReportHelper helper = new MjDataReportHelper();
                    helper.SetHorizontalMerges(horizontalMergeRows, horizontalStandardMergeColFieldNames, horizontalMergeColFieldNames);
                    XtraReport _report = helper.GenerateReport(this, _dt_grid, cont, _isColor, _isCustomerLedger);


                    
                    // These PDF metadata options are hidden from the export dialog of this report.
                    _report.PrintingSystem.ExportOptions.SetOptionsVisibility(new DevExpress.XtraPrinting.ExportOptionKind[]
                          {
                             DevExpress.XtraPrinting.ExportOptionKind.PdfDocumentTitle,
                             DevExpress.XtraPrinting.ExportOptionKind.PdfDocumentApplication,
                             DevExpress.XtraPrinting.ExportOptionKind.PdfACompatibility,
                             DevExpress.XtraPrinting.ExportOptionKind.PdfDocumentKeywords,
                             DevExpress.XtraPrinting.ExportOptionKind.PdfDocumentSubject,

                          }, false);

                    DocumentPreviewWindow dlg = new DocumentPreviewWindow();

                    if (_win == null)
                    {
                        dlg.Owner = Window.GetWindow(this);
                    }
                    else
                    {
                        dlg.Owner = _win;
                    }

                    MjXtraReportPreviewModel model = new MjXtraReportPreviewModel(_report, dlg);
                    model.IsOpenButtonVisible = false;
                    model.IsSaveButtonVisible = false;
                    model.IsDocumentMapVisible = false;
                    model.IsSendVisible = false;
                    dlg.Model = model;
                    _report.CreateDocument(false);

                    // Any non-zero saved zoom is applied after the document is built, without
                    // comparing it to the generated scale.
                    if (cont.fScaleFactor != 0)
                    {
                        _report.PrintingSystem.Document.ScaleFactor = cont.fScaleFactor;
                    }
                    dlg.WindowState = System.Windows.WindowState.Maximized;
                    dlg.ShowDialog();

                    // Layout and zoom are saved the same way as in the default path.
                    SetPrintContent(_report, this.m_cfgGrid);
                    SetScaleFactor(_report, this.m_cfgGrid);

                    PrintYN = model.bPrintResult;

                    this.isCellValueChangedNotEvent = false;
                }
            }
        }

        /// <summary>
        /// Restores orientation and margins from a string like "Landscape=True;LeftMargin=40",
        /// stored under the grid's Name. An absent key leaves cont unchanged.
        /// </summary>
        public MjDataGridPrintContent GetPrintContent(MjDataGridPrintContent cont, MjLib.IConfigManager _cfgGrid)
        {
            string tmpString = _cfgGrid.GetValue(this.Name + "_PrintContent", string.Empty);
            // A non-empty stored string marks the content as having saved settings, even if none
            // of its pairs parse.
            if (tmpString.Trim() != string.Empty)
                cont.bSavePrintContentData = true;

            try
            {
                foreach (string tmpPair in tmpString.Split(';'))
                {
                    // Parsing stops at the first empty pair, so text after ";;" or a trailing ";"
                    // is ignored. Unknown keys are skipped.
                    if (tmpPair == string.Empty) break;
                    string[] tmpVal = tmpPair.Split('=');

                    if (tmpVal[0] == "Landscape")
                        cont.IsLandscape = bool.Parse(tmpVal[1]);

                    else if (tmpVal[0] == "LeftMargin")
                        cont.Margin.Left = int.Parse(tmpVal[1]);
                    else if (tmpVal[0] == "RightMargin")
                        cont.Margin.Right = int.Parse(tmpVal[1]);
                    else if (tmpVal[0] == "TopMargin")
                        cont.Margin.Top = int.Parse(tmpVal[1]);
                    else if (tmpVal[0] == "BottomMargin")
                        cont.Margin.Bottom = int.Parse(tmpVal[1]);
                }
            }
            catch (Exception ex)
            {
                // A malformed value stops parsing and is reported. Pairs parsed before it stay
                // applied to cont.
                GMod.ExceptionCommon(ex, true, "그리드 PrintContent 복원오류");
            }
            return cont;
        }

        /// <summary>
        /// Writes the semicolon-separated key=value string that GetPrintContent parses. The
        /// landscape flag is written as True or False, which bool.Parse reads back.
        /// </summary>
        public void SetPrintContent(XtraReport report, MjLib.IConfigManager _cfgGrid)
        {
            _cfgGrid.SetValue(this.Name + "_PrintContent", "Landscape=" + report.PrintingSystem.PageSettings.Landscape + ";LeftMargin=" + report.PrintingSystem.PageSettings.LeftMargin +
               ";RightMargin=" + report.PrintingSystem.PageSettings.RightMargin + ";TopMargin=" + report.PrintingSystem.PageSettings.TopMargin +
               ";BottomMargin=" + report.PrintingSystem.PageSettings.BottomMargin);

        }

        /// <summary>
        /// Saves the report's current zoom as text. PrintDialog later reads it back with
        /// float.Parse into fScaleFactor.
        /// </summary>
        public void SetScaleFactor(XtraReport report, MjLib.IConfigManager _cfgGrid)
        {
            _cfgGrid.SetValue(this.Name + "_ScaleFactor", report.PrintingSystem.Document.ScaleFactor.ToString());
        }
    }
}
