/*
 * Exports the grid's visible rows to an .xls or .xlsx file in an ExpExcel folder under the
 * application base directory, then hands the file to ExcelPrint. Before the DevExpress export it
 * changes grid state: Sum summary formats get fixed decimals, percent columns are divided by 100,
 * non-printing columns are made printable, some number formats are cleared and column merging is
 * turned off. Each change is recorded in a list and undone after the export. For .xlsx files,
 * Excel automation then reopens the file to add product images, total-row labels, number formats
 * and fonts. Any pending merge-row texts are then appended with DevExpress Spreadsheet before the
 * final ExcelPrint call.
 */
#pragma warning disable 1591

namespace MjWpfControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using DevExpress.Data;
    using DevExpress.Export;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Settings;
    using DevExpress.Xpf.Grid;
    using DevExpress.XtraPrinting;

    using MjLib;




    public partial class MjDataGrid: GridControl
    {
        #region EXCEL말고 자체 출력시 하기 작업

        /// <summary>
        /// MjDataGrid의  Excel변환
        /// </summary>
        public bool ExportToExcel(bool _isSkipMsgBox = false, bool _isOpenExcel = true, bool _isXlsxType = false, string _sFileName = "", bool _isAllowPrinting = false, bool _isAllowSubTotalColor = false, bool _bMargeMustYn = false, bool _isShowBandsHeader = false, System.Data.DataTable _dtImgPath = null, bool _isDecNum=false)
        {
             
            // Stays false unless one of the two export calls succeeds; after post-processing it is
            // replaced by the ExcelPrint result.
            bool bResult = false;
            // Both options are stored in fields before the CustomizeCell handler is attached, so
            // they are in place for the whole export.
            m_isAllowSubTotalColor = _isAllowSubTotalColor;
            m_isDecNum = _isDecNum;

            // Returns before any folder, file or grid state is touched when there is nothing to
            // export.
            if (this.VisibleRowCount == 0)
            {
                System.Windows.MessageBox.Show(Properties.Resources.Str013, Properties.Resources.Str014);
                return false;
            }

            // The default button is Yes, so only an explicit No cancels; passing _isSkipMsgBox
            // skips the question entirely.
            if (!_isSkipMsgBox &&
                System.Windows.MessageBox.Show(Properties.Resources.Str015, Properties.Resources.Str014, 
                System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, 
                System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.No)
            {
                return false;
            }

            // 폴더 없을시 폴더 생성
            string sPath = AppDomain.CurrentDomain.BaseDirectory + "ExpExcel";

            // 상위폴더 체크
            if (!Directory.Exists(sPath))
            {
                // Created on first use, so the export works on a fresh install without a prepared
                // folder.
                Directory.CreateDirectory(sPath);
            }
            
            
            string sFileName = string.Empty;
            TableView view;

            // 파일명 설정
            if (_sFileName == string.Empty)
            {
                // Without a caller name the file is "Exp" plus a yyMMdd_HHmmss timestamp, giving
                // one file per second; a second export within the same second reuses the same
                // path.
                sFileName = sPath + "\\Exp" + DateTime.Now.ToString("yyMMdd_HHmmss");    
            }
            else
            {
                // A caller-supplied name is used as given, without an extension; the extension is
                // appended below from _isXlsxType.
                sFileName = sPath + "\\" + _sFileName;
            }

            if (_isXlsxType)
            {
                sFileName += ".xlsx";
            }
            else
            {
                sFileName += ".xls";
            }
             

            // Exporting and the line and merge switches need a TableView, so other view types stop
            // here with an error box.
            view = this.View as TableView;

            if (view == null)
            {
                System.Windows.MessageBox.Show("Error: TableView 타입이 아닙니다.");
                return false;
            }


            // Grid lines are hidden during the export and are set back to true after it, not to
            // their earlier values.
            view.ShowHorizontalLines = false;
            view.ShowVerticalLines = false;
            // With _bMargeMustYn the whole view merges cells for the export, and it is switched
            // off again afterwards; without it, per-column merging is removed below.
            if(_bMargeMustYn) view.AllowCellMerge = true; // Merge Set
        

            // 출력 되지 않도록 설정해 놓은 Column 리스트
            List<GridColumn> lstColumn = new List<GridColumn>();
            // These two lists run in parallel: entry i of the format list is the original
            // DisplayFormat of column i, used to restore it by index.
            List<GridColumn> lstGoodNumColumn = new List<GridColumn>();
            List<string> lstGoodNumColumn_FormatString = new List<string>();

            // 퍼센트도 나누기 100 해서 ..
            List<GridColumn> lstPercentColumn = new List<GridColumn>();


            // 엑셀 추출 이후 셀 병합 복원을 위한..
            List<GridColumn> lstCellMustBeMergeToExcel = new List<GridColumn>();


            // 추출시 Event 진행 막기
            isCellValueChangedNotEvent = true;

            // Summary items and their original formats are kept in matching lists so each can get
            // its own format back after the export.
            List<DevExpress.Xpf.Grid.GridSummaryItem> summary_grid_list = new List<GridSummaryItem>();
            List<string> summary_grid_strDisplayFormat = new List<string>();

            List<GridSummaryItem> total_grid_list = new List<GridSummaryItem>();
            List<string> total_grid_strDisplayFormat = new List<string>();



            string[] splitformat;

            // 소계 표시 형식 처리 
            if (this.GroupSummary != null)
            {
                // Only Sum items whose format contains a dot are changed: "#,##0.##" splits into
                // "#,##0" and "##", and the decimal part becomes "00", giving "#,##0.00" so the
                // file shows fixed decimals.
                foreach (GridSummaryItem summary_item in this.GroupSummary)
                {
                    if (summary_item.SummaryType == DevExpress.Data.SummaryItemType.Sum && summary_item.DisplayFormat.ToString().Contains("."))
                    {
                        summary_grid_list.Add(summary_item);
                        summary_grid_strDisplayFormat.Add(summary_item.DisplayFormat);
                        splitformat = summary_item.DisplayFormat.ToString().Split('.');
                        splitformat[1] = splitformat[1].Replace("#", "0");
                        summary_item.DisplayFormat = splitformat[0] + "." + splitformat[1];
                    }
                }
            }

            // 합계 표시 형식 처리 
            if (this.TotalSummary != null)
            {
                // Total summaries follow the same rule as group summaries: the '#' after the dot
                // becomes '0', and the old format is kept for restoring.
                foreach (GridSummaryItem item in TotalSummary)
                {
                    if (item.SummaryType == DevExpress.Data.SummaryItemType.Sum && item.DisplayFormat.ToString().Contains("."))
                    {
                        total_grid_list.Add(item);
                        total_grid_strDisplayFormat.Add(item.DisplayFormat);
                        splitformat = item.DisplayFormat.ToString().Split('.');
                        splitformat[1] = splitformat[1].Replace("#", "0");
                        item.DisplayFormat = splitformat[0] + "." + splitformat[1];
                    }
                }
            }

            // 출력 되지 않도록 설정해 놓은 컬럼만 시작 부터 끝까지 AllowPrinting = true 로 한다.
            foreach (GridColumn col in Columns)
            {
                // The check uses the exact type of ActualEditSettings, so settings classes derived
                // from TextEditSettings are not treated as text columns here.
                if (col.ActualEditSettings.GetType().Equals(typeof(TextEditSettings)))
                {
                    TextEditSettings tes = (TextEditSettings)col.EditSettings;

                    // Only a mask of exactly "P2" marks a percent column; other percent masks are
                    // exported unchanged.
                    if ((tes != null) && tes.Mask.ToString() == "P2")
                    {
                        // For these two report names the percent division is skipped, while the
                        // rest of the column handling below still runs. The
                        // restore steps below skip percent columns for the same names.
                        if (_sFileName.IndexOf("유형별매출현황") > 0) { }
                        else if (_sFileName.IndexOf("일자별매출현황") > 0) { }
                        else
                        {

                        // Each percent column is recorded so the same values can be multiplied
                        // back by 100 after the export.
                        lstPercentColumn.Add(col);

                        // Every list-source row is rewritten, hidden or filtered rows included: a
                        // stored 12.5 becomes 0.125. SetCellValue runs while
                        // isCellValueChangedNotEvent is true, and null cells are left as they are.
                        for (int j = 0; j < this.GetListSourceRowCount(); j++)
                        {
                            if (this.GetCellValueByListIndex(j, col) != null)
                            {
                                SetCellValue(GetRowHandleByListIndex(j), col, GMod.ConvertToDouble(
                                    this.GetCellValueByListIndex(j, col).ToString()) / 100
                                    );
                            }

                        }
                        // Sorting again by the column's current direction re-sorts the rows, since
                        // their values changed; unsorted columns are left alone.
                        if ((this.Columns[col.FieldName].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending))
                        {
                            this.SortBy(col, ColumnSortOrder.Ascending);
                        }

                        else if ((this.Columns[col.FieldName].SortOrder == DevExpress.Data.ColumnSortOrder.Descending))
                        {
                            this.SortBy(col, ColumnSortOrder.Descending);
                        }
                        }

                    }
                }

                
                // 일자 컬럼 폭 설정
                if ((col.EditSettings != null) && (col.EditSettings.GetType() == typeof(DevExpress.Xpf.Editors.Settings.DateEditSettings)))
                {
                    // Date columns get a fixed width of 130 for the export, and this width is not
                    // reset afterwards.
                    col.Width = 130;
                }
                
                // 포멧은 ExportPrint 사라지니 백업 하고 for문 빠져나갈때 원래값으로 다시 User Display Format
                // 형식을 살려줌
                if (col.EditSettings != null)
                {
                    // Columns with a grouped-thousands format that has a decimal part lose their
                    // DisplayFormat during the export and get it back from the parallel list
                    // afterwards.
                    if (col.EditSettings.DisplayFormat.Contains("#,###.") || col.EditSettings.DisplayFormat.Contains("#,##0."))
                    {
                        lstGoodNumColumn.Add(col);
                        lstGoodNumColumn_FormatString.Add(col.EditSettings.DisplayFormat);
                        col.EditSettings.DisplayFormat = null;
                    }
                }
                
                // Columns marked as non-printing are exported too unless the caller passes
                // _isAllowPrinting; only the columns switched here are switched back later.
                if (!_isAllowPrinting && !col.AllowPrinting)
                {
                    col.AllowPrinting = true;
                    lstColumn.Add(col);
                }


                // Merge 아닐 경우 일단 셀 병합 옵션 전부 풀어준다. 한행 출력 끝나고 다시 셀 병합 복원 시킴.
                if (!_bMargeMustYn)
                {
                    // Merged columns are unmerged for the export and listed so merging is turned
                    // back on after it.
                    if (col.AllowCellMerge == true)
                    {
                        col.AllowCellMerge = false;
                        lstCellMustBeMergeToExcel.Add(col);
                    }
                }
                
            }

            try
            {
                // Both branches share the same steps: attach the CustomizeCell handler, show grid
                // lines, optionally choose WYSIWYG, then export.
                if (_isXlsxType)
                {
                    // Xlsx 방식
                    XlsxExportOptionsEx xlsxOptions = new XlsxExportOptionsEx();
                    // The handler is added to a new options object on each call, so handlers do
                    // not build up across exports.
                    xlsxOptions.CustomizeCell +=
                        new DevExpress.Export.CustomizeCellEventHandler(Options_CustomizeCell);
                   
                    // Print할때 GridLine 생기게
                    xlsxOptions.ShowGridLines = true;

                    // WYSIWYG export is chosen only when band headers must appear in the file;
                    // otherwise the options' default export type applies.
                    if (_isShowBandsHeader)
                    {
                        xlsxOptions.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                    }

                    try
                    {
                        // A failed export is logged by GMod.ExceptionCommon and leaves bResult
                        // false. The grid is still restored below, and then Str016 is shown and
                        // false returned.
                        view.ExportToXlsx(sFileName, xlsxOptions);
                        bResult = true;
                    }
                    catch(Exception ex)
                    {
                        GMod.ExceptionCommon(ex);
                    }
                    
                }
                else
                {
                    // Xls 방식
                    XlsExportOptionsEx xlsOptions = new XlsExportOptionsEx();
                    // Same setup as the .xlsx branch, using the .xls options type.
                    xlsOptions.CustomizeCell +=
                        new DevExpress.Export.CustomizeCellEventHandler(Options_CustomizeCell);

                    // Print할때 GridLine 생기게
                    xlsOptions.ShowGridLines = true;

                    if (_isShowBandsHeader)
                    {
                        xlsOptions.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                    }

                    try
                    {
                        view.ExportToXls(sFileName, xlsOptions);
                        bResult = true;
                    }
                    catch (Exception ex)
                    {
                        GMod.ExceptionCommon(ex);
                    }
                    
                }
                
                // 출력 되지 않도록 설정해 놓은 컬럼 처리를 원래되로 되돌림
                if (!_isAllowPrinting)
                {
                    // Only columns switched on above are reset, so columns that were already
                    // printable stay printable.
                    for (int i = 0; i < lstColumn.Count; i++)
                    {
                        lstColumn[i].AllowPrinting = false;
                    }
                }

                // Format setting
                for(int i = 0; i < lstGoodNumColumn.Count; i++)
                {
                    // Restores each cleared format by index; this relies on both lists having been
                    // filled together.
                    lstGoodNumColumn[i].EditSettings.DisplayFormat = lstGoodNumColumn_FormatString[i];
                }

   

                // 기존 정렬 복원
                if (_sFileName.IndexOf("유형별매출현황") > 0) {}
                else if (_sFileName.IndexOf("일자별매출현황") > 0) {}
                else
                {
                    // The same two report names that skipped the division skip this step, so no
                    // percent value is multiplied without having been divided.
                    for (int i = 0; i < lstPercentColumn.Count; i++)
                    {
                        for (int j = 0; j < this.GetListSourceRowCount(); j++)
                        {
                            if (this.GetCellValueByListIndex(j, lstPercentColumn[i]) != null)
                            {
                                SetCellValue(
                                    GetRowHandleByListIndex(j)
                                    , lstPercentColumn[i]
                                    , GMod.ConvertToDouble(
                                    this.GetCellValueByListIndex(j, lstPercentColumn[i]).ToString()) * 100
                                    );
                            }

                        }
                        // Re-sorting by the current direction puts rows back in order for the
                        // restored values.
                        if ((this.Columns[lstPercentColumn[i].FieldName].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending))
                        {

                            this.SortBy(lstPercentColumn[i], ColumnSortOrder.Ascending);

                        }

                        else if ((this.Columns[lstPercentColumn[i].FieldName].SortOrder == DevExpress.Data.ColumnSortOrder.Descending))
                        {

                            this.SortBy(lstPercentColumn[i], ColumnSortOrder.Descending);

                        }
                    }
                }




                // 엑셀 추출 완료 이후 Merge setting
                if (!_bMargeMustYn)
                {
                    // Only columns that were unmerged for the export get merging back.
                    for (int i = 0; i < lstCellMustBeMergeToExcel.Count; i++)
                    {
                        lstCellMustBeMergeToExcel[i].AllowCellMerge = true;
                    }
                }


                // 소계/합계 표시 형식 복원
                for (int i = 0; i < summary_grid_list.Count; i++)
                {
                    // Group summary formats return to the strings saved before the "#"-to-"0"
                    // change.
                    summary_grid_list[i].DisplayFormat = summary_grid_strDisplayFormat[i];
                }

                for (int i = 0; i < total_grid_list.Count; i++)
                {
                    total_grid_list[i].DisplayFormat = total_grid_strDisplayFormat[i];
                }




                // 그리드 라인 복원
                view.ShowHorizontalLines = true;
                // Both line settings end as true whatever they were before the export.
                view.ShowVerticalLines = true;

                // Merge Set
                if (_bMargeMustYn) view.AllowCellMerge = false;



                // 추출시 Event 진행 열기
                isCellValueChangedNotEvent = false;

                // All grid state has been restored at this point, so an export failure leaves the
                // grid as it was apart from date-column widths and grid lines.
                if (!bResult)
                {
                    System.Windows.MessageBox.Show(Properties.Resources.Str016, Properties.Resources.Str014);
                    return false;
                }

                // Holds an error text from the Excel or Spreadsheet steps; an error there does not
                // cancel the export but is passed to ExcelPrint.
                string sMessByMergeToExcel = string.Empty;

                // 이미지 추가
                Microsoft.Office.Interop.Excel.Application xlApp = null;
                Workbook wb = null;
                Worksheet sheet = null;

                try
                {
                    // Excel automation runs only for .xlsx files; .xls files go straight to the
                    // merge-row step.
                    if (_isXlsxType)
                    {
                        xlApp = new Microsoft.Office.Interop.Excel.Application();

                        // Opens the file just written by the DevExpress export in a new Excel
                        // process.
                        wb = xlApp.Workbooks.Open(sFileName);

                        // Sheets are indexed from 1 in Excel automation, so this is the first
                        // worksheet.
                        sheet = wb.Sheets[1] as Worksheet;

                        // Images are added only when a path table is given and the grid has a
                        // pcode column.
                        if (_dtImgPath != null)
                        {
                            // SingleOrDefault throws if more than one column has the field name
                            // pcode.
                            if (this.Columns.SingleOrDefault(c => c.FieldName == "pcode") != null)
                            {

                               // Blocks user input to the Excel process while columns and pictures
                               // are inserted; it is turned back on after the loop.
                               xlApp.Interactive = false;

                                // Excel rows and columns are 1-based; row 1 is the header, and
                                // column 1 is the new image column.
                                int nExcelRow = 1;
                                int nExcelCol = 1;

                                
                                // Inserting at column A shifts every exported column one place
                                // right, so the image column comes first.
                                sheet.Columns[nExcelCol].Insert();
                                sheet.Cells[1, nExcelCol] = "이미지";
                                Range rgColumWidth = sheet.Columns[nExcelCol];
                                rgColumWidth.ColumnWidth = 16.5;
                                rgColumWidth.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                                rgColumWidth.VerticalAlignment = XlVAlign.xlVAlignCenter;

                                string sPcode = string.Empty;
                                DataRow[] filterDr;
                                string sFilterImgPath = string.Empty;
                                Range cell;
                                float nLeft;
                                float nTop;


                                // The loop walks visible rows in display order so each grid row
                                // lines up with its Excel row.
                                for (int i = 0; i < this.VisibleRowCount; i++)
                                {
                                    // Row 1 is the header, so visible grid row i is placed on Excel
                                    // row i+2. This assumes one exported row per visible grid row,
                                    // group rows included.
                                    nExcelRow++;

                                    // Group rows still advance nExcelRow above, keeping later data
                                    // rows on their matching lines.
                                    int nRowHandle = GetRowHandleByVisibleIndex(i);
                                    if (IsGroupRowHandle(nRowHandle)) continue;

                                    // The row handle of the visible row is passed to GetCellValue. A
                                    // null pcode value throws here.
                                    sPcode = this.GetCellValue(nRowHandle, "pcode").ToString();

                                    // Rows with an empty pcode, no matching path row, an empty
                                    // path or a missing file get no picture, but the row counter
                                    // has already moved on.
                                    if(sPcode == string.Empty) continue;

                                    // Single quotes are doubled for the DataTable filter syntax: a
                                    // pcode of O'K becomes 'O''K' in the filter.
                                    filterDr = _dtImgPath.Select("pcode = '" + sPcode.Replace("'", "''") + "'");

                                    if(filterDr.Length == 0) continue;

                                    sFilterImgPath = filterDr[0]["imgpath"].ToString().Replace("file:///", "").Replace("/", "\\");

                                    if(sFilterImgPath == string.Empty) continue;
                                    if (!File.Exists(sFilterImgPath)) continue;

                                    if(nExcelCol == 0) continue;

                                    // The cell in the image column on the current row anchors the
                                    // picture.
                                    cell = sheet.Cells[nExcelRow, nExcelCol] as Range;

                                    // A 2-point offset from the cell's top-left corner keeps the
                                    // picture inside the cell borders.
                                    nLeft = (float) cell.Left + 2;
                                    nTop = (float) cell.Top + 2;

                                    // The picture is embedded rather than linked and placed at 100
                                    // by 70 points without compression; the row height of 74
                                    // leaves room around it.
                                    sheet.Shapes.AddPicture2(sFilterImgPath, MsoTriState.msoFalse, MsoTriState.msoCTrue,
                                        nLeft, nTop, 100, 70, Microsoft.Office.Core.MsoPictureCompress.msoPictureCompressFalse);

                                    // Row Height 설정
                                    cell.RowHeight = 74;
                                }

                                // Reached only after the loop finishes; if an exception occurs,
                                // the finally block closes Excel instead.
                                xlApp.Interactive = true;
                            }
                        }


                        // 합계 행 라벨 처리
                        if(_sFileName.IndexOf("유형별매출현황") > 0 || _sFileName.IndexOf("일자별매출현황") > 0)
                        {
                            
                            // 소계항목의 위치를 찾음
                            if (this.TotalSummary != null)
                            {
                                // 엑셀의 일자필드 확인
                                Range iRange_Find = null;
                                // Column headers are read from row 1. A blank header cell has a
                                // null Value2, which is read as an empty string.
                                foreach (Range c in sheet.UsedRange.Columns)
                                {
                                    // Convert.ToString turns a null Value2 into an empty string,
                                    // so blank header cells are skipped without an error.
                                    if ( Convert.ToString((object) c.Cells[1, 1].Value2) == "일자" || Convert.ToString((object) c.Cells[1, 1].Value2) == "dealdate")
                                    {
                                        iRange_Find = c;
                                        break;    
                                    }
                                }
                                
                                // The last used cell's row is taken as the total row, which
                                // assumes the total summary is the last exported row.
                                int itotLastRows = sheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell).Row;
                                if (iRange_Find != null)
                                {
                                    // The label is written in the date column of that last row;
                                    // without a date column nothing is written.
                                    Range totRange = sheet.Cells[itotLastRows, iRange_Find.Column] as Range;

                                    totRange.Value = "[합계]";
                                }
                            }
                        }


                        // 합계
                        if (_sFileName.IndexOf("유형별매출현황") > 0
                            || _sFileName.IndexOf("업체별매출현황") > 0
                            || _sFileName.IndexOf("유형별매입현황") > 0
                            || _sFileName.IndexOf("업체별매입현황") > 0)
                        {
                            if (this.TotalSummary != null)
                            {
                                // 엑셀의 거래처(상호)
                                Range iRange_Find = null;
                                foreach (Range c in sheet.UsedRange.Columns)
                                {
                                    if (Convert.ToString((object)c.Cells[1, 1].Value2) == "거래처(상호)" || Convert.ToString((object)c.Cells[1, 1].Value2) == "comp_name")
                                    {
                                        iRange_Find = c;
                                        break;
                                    }
                                }
                                // The same last-row lookup is used to put the comp_name total text
                                // under the company column.
                                int itotLastRowss = sheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell).Row;
                                if (iRange_Find != null)
                                {
                                    Range totRange = sheet.Cells[itotLastRowss, iRange_Find.Column] as Range;

                                    // The DisplayFormat of the first total summary on comp_name is
                                    // written as the cell value; if no such item exists the cell
                                    // is left unchanged.
                                    for (int i = 0; i < TotalSummary.Count; i++)
                                    {
                                        if (TotalSummary[i].FieldName == "comp_name")
                                        {
                                            totRange.Value = TotalSummary[i].DisplayFormat;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (this.TotalSummary != null)
                        {
                            // 마지막 행(합계)의 숫자 셀에 Number format 설정
                            Range NumberFormatRange = null;
                            // dSumCheck only receives the TryParse output; the parsed number
                            // itself is not used.
                            double dSumCheck = 0;

                            // Every used column of the last row is visited, so the total row's
                            // numeric cells get grouped-thousands formats.
                            int itotLastRows = sheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell).Row;
                            foreach (Range nrftc in sheet.UsedRange.Columns)
                            {
                                NumberFormatRange = nrftc;

                                Range nftr = sheet.Cells[itotLastRows, NumberFormatRange.Column] as Range;
                                if (nftr.Value != null)
                                {
                                    if (double.TryParse(nftr.Value.ToString(), out dSumCheck))
                                    {
                                        // When CountDecimalPlaces returns -1 the cell gets a
                                        // whole-number format; otherwise it gets up to four
                                        // optional decimals.
                                        int nDecCount = CountDecimalPlaces(this, nftr.Value.ToString());
                                        if(nDecCount == -1)
                                        {
                                            nftr.NumberFormat = "###,###,###,##0";    
                                        }
                                        else
                                        {
                                            nftr.NumberFormat = "###,###,###,##0.####";
                                        }
                                        
                                    }
                                }
                                // Bold is set on every last-row cell, including empty and text
                                // cells.
                                nftr.Font.Bold = true;
                            }
                        }


                        // 출력시 한글 깨짐 현상 방지를 위해 고정 폰트 지정
                        if(_sFileName.IndexOf("매출현황") > 0 || _sFileName.IndexOf("매입현황") > 0) sheet.Cells.Font.Name = "맑은 고딕";


                        // For these exports each column copies the number format of its row-1
                        // header cell to the whole column.
                        if (_sFileName.IndexOf("세금계산서발행") > 0)
                        {
                            Range findValue = null;
                            int findRow = 1;
                            
                            foreach (Range c in sheet.UsedRange.Columns)
                            {
                                findValue = c;

                                Range iRange_Find = sheet.Cells[findRow, findValue.Column] as Range;

                                c.NumberFormat = iRange_Find.NumberFormat;
                            }
                        }


                        // Grid lines are printed on paper as well as shown on screen.
                        sheet.PageSetup.PrintGridlines = true;


                        // Saves the changes, quits Excel and releases the COM objects; setting
                        // xlApp to null stops the finally block from closing them a second time.
                        wb.Close(true, Type.Missing, Type.Missing);
                        xlApp.Quit();

                        releaseObject(sheet);
                        releaseObject(wb);
                        releaseObject(xlApp);
                        xlApp = null;
                    }
                    
                    // This step runs for both formats and appends the stored texts below the used
                    // range as merged, wrapped rows.
                    if (m_excelLastMergeRowDatas != null)
                    {
                        //**************MergeCells
                        using (DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook())
                        {
                            // Specify a document's format to load the document correctly.
                            DevExpress.Spreadsheet.DocumentFormat formatToOpen = _isXlsxType ? DevExpress.Spreadsheet.DocumentFormat.Xlsx : DevExpress.Spreadsheet.DocumentFormat.Xls;
                            
                            // The file is loaded again in the same format it was written in, so
                            // the save below keeps the format.
                            workbook.LoadDocument(sFileName, formatToOpen);

                            // Get the first worksheet in the workbook.
                            DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
                            // BottomRowIndex and RightColumnIndex are zero-based; the column index
                            // is passed to GetExcelLastColumn as a 1-based count.
                            DevExpress.Spreadsheet.Range usedRange = worksheet.GetUsedRange();
                            
                            // 어차피 Used Cell 밑으로 추가해야 함으로 값 확보
                            int lastMergeRowIndex = usedRange.BottomRowIndex;

                            // Right Column Index; 결국 필드수를 가져옴
                            string sLastColumn = GetExcelLastColumn(usedRange.RightColumnIndex + 1);
                            
                            // Each stored text gets its own row. If the used range ends at
                            // zero-based row 9 (Excel row 10), the first text goes to row 11, the
                            // next to row 12.
                            for (int i = 0; i < m_excelLastMergeRowDatas.Length; i++)
                            {
                                // The index is raised before use, and the +1 in the address
                                // converts it to Excel's 1-based row numbers.
                                lastMergeRowIndex++;

                                // Row Mearge 하나씩 추가하기전에 Merge Cell 의 행개수를 구함
                                int nMergeRowCnt = m_excelLastMergeRowDatas[i].Split('\n').Length;

                                // Merge 에요..
                                // 일단 라인 입력
                                worksheet.MergeCells(worksheet.Range[string.Format("A{0}:{1}{2}", lastMergeRowIndex + 1, sLastColumn, lastMergeRowIndex + 1)]);
                                // The text spans from column A to the last used column and is
                                // wrapped inside the merged cell.
                                worksheet.Range[string.Format("A{0}:{1}{2}", lastMergeRowIndex + 1, sLastColumn, lastMergeRowIndex + 1)].Value = m_excelLastMergeRowDatas[i];
                                worksheet.Range[string.Format("A{0}:{1}{2}", lastMergeRowIndex + 1, sLastColumn, lastMergeRowIndex + 1)].Alignment.WrapText = true;

                                // Merge 대상인 Row Height 가 증가되어야 함
                                worksheet.Range[string.Format("A{0}:{1}{2}", lastMergeRowIndex + 1, sLastColumn, lastMergeRowIndex + 1)].RowHeight = worksheet.Range[string.Format("A{0}:{1}{2}", lastMergeRowIndex + 1, sLastColumn, lastMergeRowIndex + 1)].RowHeight * nMergeRowCnt;

                            }
                            // Overwrites the exported file in place with the added rows.
                            workbook.SaveDocument(sFileName, formatToOpen);

                            // clear m_excelLastMergeRowDatas
                            SetExcelLastMergeRowDatas(null);
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    // The error is passed on with the Str019 prefix instead of stopping the
                    // export, and the file already written is kept.
                    sMessByMergeToExcel = Properties.Resources.Str019 + ex.Message;
                }
                finally
                {
                    // Runs only when Excel was started and not already closed: the workbook is
                    // closed without saving and the process is ended.
                    if (xlApp != null)
                    {
                        if (wb != null) wb.Close(false, Type.Missing, Type.Missing);
                        xlApp.Quit();

                        if (sheet != null) releaseObject(sheet);
                        if (wb != null) releaseObject(wb);
                        releaseObject(xlApp);
                    }
                }

                // The final result comes from ExcelPrint, which gets the open flag, the file path
                // and any post-processing error text.
                bResult = ExcelPrint(_isOpenExcel, sFileName, sMessByMergeToExcel);

            }
            catch (Exception ex)
            {
                // Errors outside the inner handlers are shown in a message box, and the method
                // returns false.
                System.Windows.MessageBox.Show(ex.Message);
                bResult = false;
            }

            return bResult;
        }


        #endregion

    }
}
#pragma warning restore 1591
