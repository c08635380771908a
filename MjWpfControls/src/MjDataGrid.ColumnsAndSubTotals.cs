/*
 * Configures a DevExpress grid's columns, number and percent formats and total and group
 * summaries. It also inserts subtotal rows directly into a bound DataTable, and has small helpers
 * for Excel column letters, opening an exported file and releasing COM objects. The format setters
 * make sure a column has a TextEditSettings, set a numeric mask or display format, and can add a
 * red-for-negative format condition to a TableView. The two subtotal methods walk the table once,
 * summing or averaging chosen columns while the grouping key stays the same, and insert a row
 * marked isSubTotal = 1 wherever the key changes and once at the end. Only neighbouring rows are
 * compared, so each key gets a single subtotal only if rows are ordered by that key; all edits are
 * wrapped in BeginDataUpdate and EndDataUpdate.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using DevExpress.Export.Xl;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Printing.Core;
using DevExpress.XtraPrinting;



namespace MjWpfControls
{
    public partial class MjDataGrid : GridControl
    {
        #region Method
        /// <summary>
        /// Turns a 1-based column count into spreadsheet column letters, so 1 gives "A", 26 gives
        /// "Z" and 27 gives "AA".
        /// </summary>
        private string GetExcelLastColumn(int _colCnt)
        {
            StringBuilder sbCol = new StringBuilder();

            // Single letters: adding 64 maps 1 to 'A' (65) and 26 to 'Z'; a count of 0 also lands
            // here and yields '@'.
            if (_colCnt <= 26)
            {
                sbCol.Append((char)(64 + _colCnt));
            }
            else
            {
                // Each pass takes the last letter and puts it in front, so 28 gives "AB" and 52
                // gives "AZ".
                int cnt = 0;
                int divider = 0;
                do
                {
                    // (n - 1) % 26 + 1 yields 1..26 rather than 0..25, because letter names have
                    // no zero digit; subtracting that digit before dividing keeps the rest exact,
                    // e.g. 27 gives digit 1 ('A') and leaves 1, which gives another 'A'.
                    divider = (_colCnt - 1) % 26 + 1;
                    _colCnt = (_colCnt - divider) / 26;
                    cnt++;
                    // Inserting at index 0 builds the name from the least significant letter
                    // outward.
                    sbCol.Insert(0, (char)(64 + divider));
                } while (_colCnt > 0);
            }

            return sbCol.ToString();
        }

        /// <summary>
        /// Opens _fileName only when _isOpenExcel is true, first through excel.exe and, if that
        /// start throws, by passing the path alone to Process.Start; a second failure shows
        /// _sExceptionMsg, a resource string and the exception text in a message box. Returns true
        /// on every path, including when nothing is opened.
        /// </summary>
        private bool ExcelPrint(bool _isOpenExcel, string _fileName, string _sExceptionMsg)
        {
            try
            {
                if (_isOpenExcel == true)
                {
                    System.Diagnostics.Process.Start("excel.exe", _fileName);
                }
            }
            catch (Exception)
            {
                try
                {
                    System.Diagnostics.Process.Start(_fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(_sExceptionMsg + Properties.Resources.Str019 + ex.Message, "ExportToExcel Error!");
                }
            }

            return true;
        }
        #endregion

        #region Release Excel Object
        /// <summary>
        /// Releases a COM object's runtime-callable wrapper through Marshal.ReleaseComObject, and
        /// forces a garbage collection in the finally block, so GC.Collect runs on success and
        /// failure alike. If the release throws, for instance because obj is not a COM object, the
        /// error is shown in a message box instead of being rethrown.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {

                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        #endregion

        #region Setting Number Format
        /// <summary>
        /// 숫자형 컬럼에 대한 포멧을 지정한다. 문자열 컬럼에 포멧을 지정할 시에는 예외 발생 경우 있음.
        /// </summary>
        /// <param name="_columnName">포멧을 설정할 컬럼이름</param>
        /// <param name="_decimalPlaces">소수표시 자리수</param>
        /// <param name="_isFixed"> 정수일시 정수부에 콤마를 추가. 실형식일 경우 정수부에 콤마를 추가하고 동시에 소숫점 아래 자리수를 고정.</param>
        /// <param name="_isHideZero"><false 일 시 0을 표시한다 -> 0.00/true 일 시 빈 칸으로 나타냄 -> 표시 안함></param>
        public void SetColumnTypeNumber(string _columnName, int _decimalPlaces, bool _isFixedPoint = false, bool _isHideZero = false, bool _showNegInRed = true, bool _SetIntTryParse = false)
        {
            // Fixed-point branch: the Numeric mask doubles as the display format, so values always
            // show exactly _decimalPlaces decimals and _isHideZero is not consulted.
            if (_isFixedPoint)
            {
                // A column without EditSettings gets a new TextEditSettings; existing settings are
                // reused and cast, so earlier values on them stay unless overwritten here.
                if (this.Columns[_columnName].EditSettings == null)
                    this.Columns[_columnName].EditSettings = new TextEditSettings();
                TextEditSettings editSettings = (TextEditSettings)this.Columns[_columnName].EditSettings;


                editSettings.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;

                string maskChar;

                if (_decimalPlaces > 0)
                {
                    maskChar = "###,###,###,##0.";
                    // PadRight appends one '0' per decimal place: 2 turns "###,###,###,##0." into
                    // "###,###,###,##0.00", so 1234.5 shows as 1,234.50.
                    editSettings.Mask = maskChar.PadRight(maskChar.Length + _decimalPlaces, '0');
                }
                else
                {
                    maskChar = "###,###,###,##0";
                    editSettings.Mask = maskChar;
                }

                //마스크 형식을 디스플레이 형식으로 사용할 것인지 판단
                editSettings.MaskUseAsDisplayFormat = true;
            }
            else
            {
                string displayFormat;

                // A '#' in the units place drops a zero value, so with _isHideZero a 0 shows as an
                // empty cell, while "#,##0" shows 0.
                if (_isHideZero)
                    displayFormat = "#,###";
                else
                    displayFormat = "#,##0";

                if (_decimalPlaces > 0)
                {
                    displayFormat += ".";
                    // Optional decimals use '#', so 2 places gives "#,##0.##": 1234.5 shows as
                    // 1,234.5 and 1234 as 1,234, with no trailing zeros.
                    displayFormat = displayFormat.PadRight(displayFormat.Length + _decimalPlaces, '#');
                }

                if (this.Columns[_columnName].EditSettings == null)
                    this.Columns[_columnName].EditSettings = new TextEditSettings();
                TextEditSettings editSettings = (TextEditSettings)this.Columns[_columnName].EditSettings;

                // Here DisplayFormat governs how cells look and the mask below governs editing;
                // this branch does not set MaskUseAsDisplayFormat.
                editSettings.DisplayFormat = displayFormat;
                editSettings.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;

                string maskChar;

                // Editing uses the same mask as the fixed-point branch.
                if (_decimalPlaces > 0)
                {
                    maskChar = "###,###,###,##0.";
                    editSettings.Mask = maskChar.PadRight(maskChar.Length + _decimalPlaces, '0');
                }
                else
                {
                    maskChar = "###,###,###,##0";
                    editSettings.Mask = maskChar;
                }
            }

            //마이너스 숫자를 빨간 색으로 표시

            if (_showNegInRed && this.View is TableView)
            {
                // Cells of this column below zero get a red foreground. The condition is added
                // only to a TableView, and each call adds another one even if the column already
                // has one.
                FormatCondition negativeNumberFormat = new FormatCondition()
                {
                    ValueRule = ConditionRule.Less,
                    Value1 = 0
                }; negativeNumberFormat.FieldName = _columnName;

                negativeNumberFormat.Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format()
                {
                    Foreground = System.Windows.Media.Brushes.Red,
                };

                (this.View as TableView).FormatConditions.Add(negativeNumberFormat);
            }

            // Adds a condition matching whole numbers ([col] % 1 = 0) with an empty Format, then a
            // display-text handler for whole double values. Here View is cast to TableView
            // directly, so another view type throws InvalidCastException, unlike the type check
            // above.
            if (_SetIntTryParse)
            {
                FormatCondition formatCondition1 = new FormatCondition();
                formatCondition1.FieldName = _columnName;
                formatCondition1.Expression = "[" + _columnName + "] % 1 = 0";
                formatCondition1.Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format();

                TableView view = (TableView)this.View;
                view.FormatConditions.Add(formatCondition1);

                DataTemplate dataTemplate1 = new DataTemplate();
                FrameworkElementFactory frameworkElementFactory1 = new FrameworkElementFactory(typeof(TextBlock));
                Binding binding = new Binding(_columnName);
                frameworkElementFactory1.SetBinding(TextBlock.TextProperty, binding);
                dataTemplate1.VisualTree = frameworkElementFactory1;

                // The handler is an anonymous delegate with no stored reference, so it cannot be
                // detached, and each call subscribes one more; it fires for every column and
                // filters by FieldName.
                view.Grid.CustomColumnDisplayText += delegate (object sender, CustomColumnDisplayTextEventArgs e)
                {
                    if (e.Column.FieldName == _columnName)
                    {
                        object val = e.Value;

                        // Only boxed double values are touched: 1234.0 shows as "1,234" through
                        // "N0", while 1234.5, decimal or int values keep the text already chosen.
                        if (val is double)
                        {
                            double val1 = (double)val;

                            if (val1 % 1 == 0)
                                e.DisplayText = val1.ToString("N0");
                        }
                    }
                };
            }
        }
        #endregion

        #region Setting Percent Format
        /// <summary>
        /// Sets a numeric mask of the standard "P" percent pattern with _decimalPlaces digits (2
        /// gives "P2") and uses it for display. Like SetColumnTypeNumber it reuses or creates a
        /// TextEditSettings, and it can add a red foreground condition for values below zero in a
        /// TableView.
        /// </summary>
        public void SetColumnTypePercent(string _columnName, int _decimalPlaces, bool _showNegInRed = true)
        {
            if (this.Columns[_columnName].EditSettings == null)
                this.Columns[_columnName].EditSettings = new TextEditSettings();
            TextEditSettings editSettings = (TextEditSettings)this.Columns[_columnName].EditSettings;

            editSettings.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            editSettings.Mask = "P" + _decimalPlaces.ToString();
            editSettings.MaskUseAsDisplayFormat = true;
            
            if (_showNegInRed && this.View is TableView)
            {
                FormatCondition negativeNumberFormat = new FormatCondition()
                {
                    ValueRule = ConditionRule.Less,
                    Value1 = 0
                }; negativeNumberFormat.FieldName = _columnName;

                negativeNumberFormat.Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format()
                {
                    Foreground = System.Windows.Media.Brushes.Red,
                };

                (this.View as TableView).FormatConditions.Add(negativeNumberFormat);
            }
        }
        #endregion

        /// <summary>
        /// _fieldName에 총합을 낸다
        /// </summary>
        /// <param name="_fieldName">총합을 낼 컬럼이름</param>
        /// <param name="_decimalPlaces">소수표시 자리수</param>
        /// <param name="_sumType">총합을 합산할 경우 SummaryItemType.Sum / 평균일경우 SummaryItemType.Average/기본 총합</param>
        /// <param name="_isFixed"> 정수일시 정수부에 콤마를 추가. 실형식일 경우 정수부에 콤마를 추가하고 동시에 소숫점 아래 자리수를 고정.</param>
        public void AddTotalSummary(string _fieldName, int _decimalPlaces, SummaryItemType _sumType = global::DevExpress.Data.SummaryItemType.Sum, bool _isFixedPoint = false, string[] _sPriceAverage = null, bool _isPercent = false)
        {
            // m_bPercent is overwritten on every call, while m_PriceAverage changes only when an
            // array is passed, so a null argument keeps the array from an earlier call.
            m_bPercent = _isPercent;

            if (_sPriceAverage != null)
                m_PriceAverage = _sPriceAverage;

            // The item is created as Sum and switched to _sumType afterwards when they differ.
            GridSummaryItem summaryItem = this.TotalSummary.Add(SummaryItemType.Sum, _fieldName);

            if (summaryItem.SummaryType != _sumType)
                summaryItem.SummaryType = _sumType;

            if (_isFixedPoint)
            {
                // Standard "n" format: 2 places gives "{0:n2}", which shows 1234.5 as 1,234.50
                // with trailing zeros kept.
                summaryItem.DisplayFormat = "{0:n" + _decimalPlaces.ToString() + "}";
            }
            else
            {
                // The custom format keeps only the needed decimals: 2 places gives "{0:#,##0.##}",
                // which shows 1234.5 as 1,234.5 and 1234 as 1,234.
                string displayFormat = "#,##0";

                if (_decimalPlaces > 0)
                {
                    displayFormat += ".";
                    displayFormat = displayFormat.PadRight(displayFormat.Length + _decimalPlaces, '#');
                }

                summaryItem.DisplayFormat = "{0:" + displayFormat + "}";
                
            }
        }


        /// <summary>
        /// 그룹 푸터에 들어가는 메소드 그룹에 종속
        /// </summary>
        /// <param name="_fieldName">총합을 낼 컬럼이름</param>
        /// <param name="_decimalPlaces">소수표시 자리수</param>
        /// <param name="_isFixed"> 정수일시 정수부에 콤마를 추가. 실형식일 경우 정수부에 콤마를 추가하고 동시에 소숫점 아래 자리수를 고정.</param>
        /// <param name="_sumType">총합을 합산할 경우 SummaryItemType.Sum / 평균일경우 SummaryItemType.Average/기본 총합</param>
        public void AddGroupSummary(string _fieldName, int _decimalPlaces, bool _isFixedPoint = false, SummaryItemType _sumType = global::DevExpress.Data.SummaryItemType.Sum)
        {
            // Group summary shown in each group's footer under the column of the same field
            // (ShowInGroupColumnFooter), summed unless _sumType says otherwise; its display format
            // follows the same two rules as AddTotalSummary.
            GridSummaryItem summaryItem = this.GroupSummary.Add(SummaryItemType.Sum, _fieldName);

            if (summaryItem.SummaryType != _sumType)
                summaryItem.SummaryType = _sumType;

            summaryItem.ShowInGroupColumnFooter = _fieldName;

            if (_isFixedPoint)
            {
                summaryItem.DisplayFormat = "{0:n" + _decimalPlaces.ToString() + "}";
            }
            else
            {
                string displayFormat = "#,##0";

                if (_decimalPlaces > 0)
                {
                    displayFormat += ".";
                    displayFormat = displayFormat.PadRight(displayFormat.Length + _decimalPlaces, '#');
                }

                summaryItem.DisplayFormat = "{0:" + displayFormat + "}";
            }
        }

        /// <summary>
        /// _fieldName에 컬럼을 추가한다
        /// </summary>
        /// <param name="_header">컬럼에 표시될 이름</param>
        /// <param name="_fieldName">추가할 컬럼이름</param>
        public GridColumn AddColumn(string _header, string _fieldName)
        {
            // Appends a plain column with no EditSettings; the returned column can be configured
            // further, for example by SetColumnTypeNumber.
            GridColumn grid = new GridColumn { Header = _header, FieldName = _fieldName };
            this.Columns.Add(grid);

            return grid;
        }

        /// <summary>
        /// _fieldName에 컬럼을 추가한다
        /// </summary>
        /// <param name="_column">복사해 올 GridCloumn</param>
        public GridColumn AddColumn(GridColumn _Column)
        {
            // Copies only the header, field, actual rendered width and visible position into a new
            // column; the source's EditSettings and other settings are not carried over.
            GridColumn grid = new GridColumn { Header = _Column.Header, FieldName = _Column.FieldName, Width = _Column.ActualWidth, VisibleIndex = _Column.VisibleIndex };
            this.Columns.Add(grid);

            return grid;
        }

        /// <summary>
        /// ComboBox가 붙은 칼럼 추가
        /// </summary>
        public GridColumn AddColumnComboBox(string _header, string _fieldName, string _displayMember, string _valueMember, object _itemsSource)
        {
            // Cells store the ValueMember value of the chosen item and show its DisplayMember
            // text, with items taken from _itemsSource.
            ComboBoxEditSettings GridCombo    = new ComboBoxEditSettings { DisplayMember = _displayMember, ValueMember = _valueMember, ItemsSource = _itemsSource };
            GridColumn gridColumnComboBox     = new GridColumn { Header = _header, FieldName = _fieldName, EditSettings = GridCombo };
            this.Columns.Add(gridColumnComboBox);

            return gridColumnComboBox;
        }

        /// <summary>
        /// 소계 추가 함수
        /// </summary>
        /// <param name="_indiCatorColumnName">소계를 구분지을 컬럼명</param>
        /// <param name="_sumColumnName">소계를 낼 컬럼명</param>
        /// <param name="_printText">소계 옆에 나올 텍스트</param>
        /// <param name="_bTextAddYn">소계 옆에 텍스트 추가 유무</param>
        public void AddSubTotalRowSingleIndicate(DataTable _table, string _indiCatorColumnName, string[] _sumColumnName, string _printText = "[소계]", string _printTextColumnName = "", bool _bTextAddYn = false, string[] _sColDataCopys = null, string[] _printTextArray = null, string[] _avgColumnNames = null, string _passCalcColumnName = "", Object _passCalcValue = null)
        {
            // Walks _table once, adding up _sumColumnName columns and averaging _avgColumnNames
            // columns while the value in _indiCatorColumnName stays the same. It inserts a
            // subtotal row before the first row of each new value and once at the end. Inserted
            // rows get isSubTotal = 1 and are skipped if the method runs again on the same table.
            string sPrintText = string.Empty;

            // Only the unchanged default label is translated: a resource culture other than ko-KR
            // swaps in Str047, while a caller's own text is kept.
            if (_printText == "[소계]" && Properties.Resources.Culture != null && Properties.Resources.Culture.Name != "ko-KR")
                _printText = Properties.Resources.Str047;

            // Both checks show a message box and return without touching the table.
            if (_sumColumnName.Length == 0 && _avgColumnNames == null)
            {
                MessageBox.Show("합계를 보여줄 컬럼명이 없습니다.\n\n합계를 낼 칼럼명을 인자로 넘겨주세요.");
                return;
            }

            if (_indiCatorColumnName == string.Empty)
            {
                MessageBox.Show("소계를 구분할 컬럼명이 입력되지 않았습니다.\n\n다시 셋팅해주세요.");
                return;
            }

            // isSubTotal is added once as Int32; later calls reuse it, so rows marked 1 earlier
            // are recognised below.
            if (!_table.Columns.Contains("isSubTotal"))
            {
                DataColumn colSubTotalCheck = new DataColumn("isSubTotal", typeof(Int32)); 
                _table.Columns.Add(colSubTotalCheck);
            }

            // By default the label is written into the grouping column itself.
            if (_printTextColumnName == string.Empty)
                _printTextColumnName = _indiCatorColumnName;
            
            // An empty table has no groups, so no subtotals are added.
            int totalCnt            = _table.Rows.Count;
            if (totalCnt == 0)
                return;
            // Grouping key of the first row. When it is an empty string no break is ever detected,
            // because the test below requires a non-empty previous key, and all rows fall into one
            // final subtotal.
            string previousRowData  = _table.Rows[0][_indiCatorColumnName].ToString();

            int i                   = 0;
            int cnt                 = 0;

            // Sum columns come first and average columns follow in one combined array, so index j
            // < _sumColumnName.Length means sum and anything beyond means average.
            int SumCnt = _sumColumnName.Length;
            if (_avgColumnNames != null)
                SumCnt += _avgColumnNames.Length;

            string[] sumColumnNames = new string[SumCnt];
            double[] sumColumnValue = new double[SumCnt];
            int[] avgColumnCnt = new int[SumCnt];

            for (i = 0; i < SumCnt; i++)
            {
                if (i < _sumColumnName.Length)
                    sumColumnNames[i] = _sumColumnName[i];
                else
                    sumColumnNames[i] = _avgColumnNames[i - _sumColumnName.Length];
                avgColumnCnt[i] = 0;
            }

            String[] sPrintTextArray = _printTextArray;

            // BeginDataUpdate suspends grid refreshes while rows are inserted; each return after
            // this point calls EndDataUpdate first.
            BeginDataUpdate();
            // totalCnt grows by one with each inserted subtotal, so the loop still reaches the
            // last original row.
            for (i = 0; i < totalCnt; i++)
            {
                // Subtotal rows from an earlier call are skipped: they neither add to sums nor
                // start a break.
                if (_table.Rows[i]["isSubTotal"].ToString() == "1")
                {
                    continue;
                }

                // A change of key starts a break: the running values are copied into a new row and
                // reset. Averages divide by the count of non-empty cells, so 10, empty and 20 give
                // 30 / 2 = 15, and a count of 0 gives 0.
                if ((previousRowData != string.Empty) && (previousRowData != _table.Rows[i][_indiCatorColumnName].ToString()))
                {
                    DataRow drAdd = _table.NewRow();
                    for (int j = 0; j < sumColumnValue.Length; j++)
                    {
                        double aavgValue = 0;
                        if (j < _sumColumnName.Length)
                            aavgValue = sumColumnValue[j];
                        else
                        {
                            if (avgColumnCnt[j] > 0)
                                aavgValue = sumColumnValue[j] / (double)avgColumnCnt[j];
                        }
                        drAdd[sumColumnNames[j]] = aavgValue;
                        sumColumnValue[j] = 0;
                        avgColumnCnt[j] = 0;
                    }
                    
                    // When oneline is false and the group just closed had exactly two counted
                    // rows, the prepared row is dropped rather than inserted. The key is updated
                    // and i-- makes the loop revisit the same row, which now matches the key and
                    // is summed into the next group.
                    if (cnt == 2 && oneline == false)
                    { 
                        cnt = 0;
                        previousRowData = _table.Rows[i][_indiCatorColumnName].ToString();
                        i--;
                        continue;
                    }
                    else
                    {
                        cnt = 0;

                        // With _bTextAddYn, text comes from row i - 1, the last row of the closing
                        // group. Given _printTextArray and a sPrintText that differs from that
                        // row's label column, the listed columns are joined with spaces. Otherwise
                        // the label column's value is used. Since sPrintText is normally empty
                        // here, an empty label cell yields no extra text.
                        if (_printTextColumnName != "" & _bTextAddYn)
                        {
                            if (sPrintTextArray != null && sPrintTextArray.Length > 0)
                            {
                                if (sPrintText != _table.Rows[i - 1][_printTextColumnName].ToString())
                                {
                                    for (int j = 0; j < sPrintTextArray.Length; j++)
                                    {
                                        if (!String.IsNullOrEmpty(sPrintText)) { sPrintText += " "; }
                                        sPrintText += _table.Rows[i - 1][sPrintTextArray[j]].ToString();
                                    }
                                }
                                else
                                    sPrintText = _table.Rows[i - 1][_printTextColumnName].ToString();
                            }
                            else
                                sPrintText = _table.Rows[i - 1][_printTextColumnName].ToString();
                        }
                        else
                            sPrintText = string.Empty;

                        previousRowData = _table.Rows[i][_indiCatorColumnName].ToString();

                        if (sPrintText == "")
                            drAdd[_printTextColumnName] = _printText;
                        else
                        {
                            // Label example: text "[소계]" and sPrintText "A B" give "[소계] - {A B}";
                            // sPrintText is then cleared for the next group.
                            drAdd[_printTextColumnName] = _printText + " - {" + sPrintText + "}";
                            sPrintText = string.Empty;
                        }

                        // When the label goes into comp_name, an existing comp_alias column gets
                        // the same label text.
                        if (_printTextColumnName == "comp_name")
                        {
                            if (_table.Columns.Contains("comp_alias"))
                                drAdd["comp_alias"] = _printText;
                        }
                        // Inserting at i puts the subtotal before the row that started the new
                        // group. That row moves to i + 1 and is summed on the next pass, since
                        // previousRowData already holds its key.
                        _table.Rows.InsertAt(drAdd, i);
                        totalCnt++;

                        _table.Rows[i]["isSubTotal"] = 1;

                        if (_sColDataCopys != null)
                        {
                            foreach(string sColName in _sColDataCopys)
                            {
                                // Copies each listed column's non-empty value from the row above,
                                // the group's last row, into the subtotal; empty values leave the
                                // subtotal cell unset.
                                if (i > 0 && _table.Rows[i - 1][sColName].ToString() != "")
                                {
                                    _table.Rows[i][sColName] = _table.Rows[i - 1][sColName];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With a filter column set, rows whose value is not object.Equals to
                    // _passCalcValue are left out of sums, averages and cnt. Types must match too,
                    // since a boxed int 1 does not equal a long 1.
                    if (_passCalcColumnName != "" && _table.Columns.Contains(_passCalcColumnName) && !object.Equals(_table.Rows[i][_passCalcColumnName], _passCalcValue)) { continue; }

                    for (int j = 0; j < sumColumnValue.Length; j++)
                    {
                        // Empty cells, DBNull included, are skipped and not counted for averages;
                        // a non-empty value that double.Parse cannot read throws FormatException.
                        if (_table.Rows[i][sumColumnNames[j]].ToString() != string.Empty)
                        {
                            sumColumnValue[j] += double.Parse(_table.Rows[i][sumColumnNames[j]].ToString());
                            avgColumnCnt[j]++;
                        }
                        // isSubTotal = 0 is written inside the column loop, so it is set only when
                        // at least one sum or average column exists.
                        _table.Rows[i]["isSubTotal"] = 0;
                    }
                    cnt++;
                }
            }

            // After the loop i equals totalCnt, so the closing subtotal for the last group is
            // always considered.
            if (i == totalCnt)
            {
                DataRow drAdd = _table.NewRow();
                // Same two-row rule as inside the loop: a last group with exactly two counted rows
                // gets no row, and the method returns after EndDataUpdate.
                if (cnt == 2 && oneline == false)
                {
                    for (int j = 0; j < sumColumnValue.Length; j++)
                    {
                        double aavgValue = 0;
                        if (j < _sumColumnName.Length)
                            aavgValue = sumColumnValue[j];
                        else
                        {
                            if (avgColumnCnt[j] > 0)
                                aavgValue = sumColumnValue[j] / (double)avgColumnCnt[j];
                        }
                        drAdd[sumColumnNames[j]] = aavgValue;
                    }
                    cnt = 0;
                    EndDataUpdate();
                    return;
                }
                else
                {
                    // Text for the last group is built from the final row in the same way as
                    // inside the loop.
                    if (_printTextColumnName != "" & _bTextAddYn)
                    {
                        if (sPrintTextArray != null && sPrintTextArray.Length > 0)
                        {
                            if (sPrintText != _table.Rows[i - 1][_printTextColumnName].ToString())
                            {
                                for (int j = 0; j < sPrintTextArray.Length; j++)
                                {
                                    if (!String.IsNullOrEmpty(sPrintText)) { sPrintText += " "; }
                                    sPrintText += _table.Rows[i - 1][sPrintTextArray[j]].ToString();
                                }
                            }
                            else
                                sPrintText = _table.Rows[i - 1][_printTextColumnName].ToString();
                        }
                        else
                            sPrintText = _table.Rows[i - 1][_printTextColumnName].ToString();
                    }
                    else
                        sPrintText = string.Empty;

                    if (sPrintText == "")
                        drAdd[_printTextColumnName] = _printText;
                    else
                    {
                        drAdd[_printTextColumnName] = _printText + " - {" + sPrintText + "}";
                        sPrintText = string.Empty;
                    }

                    if (_printTextColumnName == "comp_name")
                    {
                        if (_table.Columns.Contains("comp_alias"))
                            drAdd["comp_alias"] = _printText;
                    }
                    for (int j = 0; j < sumColumnValue.Length; j++)
                    {
                        double aavgValue = 0;
                        if (j < _sumColumnName.Length)
                            aavgValue = sumColumnValue[j];
                        else
                        {
                            if (avgColumnCnt[j] > 0)
                                aavgValue = sumColumnValue[j] / (double)avgColumnCnt[j];
                        }
                        drAdd[sumColumnNames[j]] = aavgValue;
                    }
                    // i equals the row count here, so InsertAt appends the subtotal at the end of
                    // the table.
                    _table.Rows.InsertAt(drAdd, i);
                    _table.Rows[i]["isSubTotal"] = 1;

                    if (_sColDataCopys != null)
                    {
                        if (i > 0)
                        {
                            foreach (string sColName in _sColDataCopys)
                            {
                                if (_table.Rows[i - 1][sColName].ToString() != "")
                                    _table.Rows[i][sColName] = _table.Rows[i - 1][sColName];
                            }
                        }
                    }
                }
            }
            EndDataUpdate();
        }

        /// <summary>
        /// 소계 추가 함수
        /// </summary>
        /// <param name="_indiCatorColumnName">소계를 구분지을 컬럼명</param>
        /// <param name="_sumColumnName">소계를 낼 컬럼명</param>
        /// <param name="_printText">소계 옆에 나올 텍스트</param>
        public void AddSubTotalRowMutliIndicate(DataTable _table, string[] _indiCatorColumnName, string[] _sumColumnName, string _printText = "[소계]", string _printTextColumnName = "", string _sAddCol = "", string _sAddData = "", bool _bAddKey = false, string _sHiddenKey = "", string[] _avgColumnNames = null, string _passCalcColumnName = "", Object _passCalcValue = null)
        {
            // Works like the single-column version, but a break happens when any indicator column
            // changes. There is no two-row rule, so each group closed by a break gets a subtotal,
            // plus one at the end. Optional extras write the closed group's keys into _sHiddenKey
            // and a value into _sAddCol.
            string sPrintText = string.Empty;

            if (_printText == "[소계]" && Properties.Resources.Culture != null && Properties.Resources.Culture.Name != "ko-KR")
                _printText = Properties.Resources.Str047;

            if (_sumColumnName.Length == 0 && _avgColumnNames == null)
            {
                MessageBox.Show("합계를 보여줄 컬럼명이 없습니다.\n\n합계를 낼 칼럼명을 인자로 넘겨주세요.");
                return;
            }

            // An empty indicator array stops here; the first indicator also serves as the default
            // label column.
            if (_indiCatorColumnName.Length == 0)
            {
                MessageBox.Show("소계를 구분할 컬럼명이 입력되지 않았습니다.\n\n다시 셋팅해주세요.");
                return;
            }

            if (!_table.Columns.Contains("isSubTotal"))
            {
                DataColumn colSubTotalCheck = new DataColumn("isSubTotal", typeof(Int32)); 
                _table.Columns.Add(colSubTotalCheck);
            }

            if (_printTextColumnName == string.Empty)
                _printTextColumnName = _indiCatorColumnName[0];
            
            // An empty table has no groups, so no subtotals are added.
            int totalCnt            = _table.Rows.Count;
            if (totalCnt == 0)
                return;
            int i                   = 0;
            // previousRowData holds one key per indicator column from row 0.
            string[] previousRowData  = new string[_indiCatorColumnName.Length];
            for (i = 0; i < _indiCatorColumnName.Length; i++)
            {
                previousRowData[i] = _table.Rows[0][_indiCatorColumnName[i]].ToString();
            }
            // With _bAddKey, sPrintText holds the current group's keys joined by ';', so keys "A"
            // and "X" give "A;X"; it goes into _sHiddenKey of the subtotal that closes that group.
            if (_bAddKey)
            {
                sPrintText = string.Empty;
                foreach (string sVal in previousRowData)
                {
                    if (sPrintText == "")
                        sPrintText = sVal;
                    else
                        sPrintText += ";" + sVal;
                }
            }

            int cnt                 = 0;

            int SumCnt = _sumColumnName.Length;
            if (_avgColumnNames != null)
            {
                SumCnt += _avgColumnNames.Length;
            }
            string[] sumColumnNames = new string[SumCnt];
            double[] sumColumnValue = new double[SumCnt];
            int[] avgColumnCnt = new int[SumCnt];

            for (i = 0; i < SumCnt; i++)
            {
                if (i < _sumColumnName.Length)
                    sumColumnNames[i] = _sumColumnName[i];
                else
                    sumColumnNames[i] = _avgColumnNames[i - _sumColumnName.Length];
                avgColumnCnt[i] = 0;
            }

            // For one particular _sAddData value, sAddData starts empty, takes the latest
            // non-empty remarks_m of the counted rows and is cleared after each subtotal, which
            // needs a remarks_m column. Any other value is written unchanged into every subtotal's
            // _sAddCol.
            string sAddData = _sAddData;
            if(_sAddData == "ledgerreportuc;dealnum;remarks_m") { sAddData = ""; }

            BeginDataUpdate();
            for (i = 0; i < totalCnt; i++)
            {
                Boolean breakCk = false;

                //전기이월은 skip
                if (_table.Columns.Contains("isPreBalance") 
                    && i > 0 
                    && GMod.ConvertToInt(_table.Rows[i-1]["isPreBalance"]) > 0)
                {
                    // When the row above has isPreBalance > 0 (read through GMod.ConvertToInt),
                    // the keys are reset to the current row's, so the row after it never starts a
                    // break.
                    for (int j = 0; j < _indiCatorColumnName.Length; j++)
                    {
                        previousRowData[j] = _table.Rows[i][_indiCatorColumnName[j]].ToString();
                    }
                }

                // A difference counts only where the current cell is not empty, so empty key cells
                // never start a new group.
                for (int j = previousRowData.Length - 1; j >= 0; j--)
                {
                    if (previousRowData[j] != _table.Rows[i][_indiCatorColumnName[j]].ToString()
                        && _table.Rows[i][_indiCatorColumnName[j]].ToString() != string.Empty)
                    {                        
                        breakCk = true;
                        break;
                    }
                }  

                if (breakCk)
                {
                    // A break on a row that is itself a subtotal (isSubTotal 1) inserts nothing,
                    // and that row neither adds to sums nor updates the keys.
                    if ((!_table.Columns.Contains("isPreBalance") || GMod.ConvertToInt(_table.Rows[i - 1]["isPreBalance"]) <= 0) && _table.Rows[i]["isSubTotal"].ToString() != "1")
                    {                       
                        for (int j = 0; j < _indiCatorColumnName.Length; j++)
                        {
                            previousRowData[j] = _table.Rows[i][_indiCatorColumnName[j]].ToString();
                        }
                        DataRow drAdd = _table.NewRow();
                        drAdd[_printTextColumnName] = _printText;
                        // The hidden key gets the keys of the group just closed, then sPrintText
                        // is rebuilt from the new keys for the next subtotal.
                        if (_bAddKey)
                        {
                            drAdd[_sHiddenKey] = sPrintText;
                            sPrintText = string.Empty;
                            foreach (string sVal in previousRowData)
                            {
                                if (sPrintText == "")
                                    sPrintText = sVal;
                                else
                                    sPrintText += ";" + sVal;
                            }
                        }                        

                        if (_printTextColumnName == "comp_name")
                        {
                            if (_table.Columns.Contains("comp_alias"))
                                drAdd["comp_alias"] = _printText;
                        }
                        double avgTotal = 0;
                        for (int j = 0; j < sumColumnValue.Length; j++)
                        {
                            double avgValue = 0;
                            if (j < _sumColumnName.Length)
                                avgValue = sumColumnValue[j];
                            else
                            {
                                if (avgColumnCnt[j] > 0)
                                    avgValue = sumColumnValue[j] / (double)avgColumnCnt[j];
                            }
                            drAdd[sumColumnNames[j]] = avgValue;
                            avgTotal = avgTotal + sumColumnValue[j];
                            sumColumnValue[j] = 0;
                            avgColumnCnt[j] = 0;
                        }
                        // Inserting before the breaking row moves it to i + 1. Because
                        // previousRowData already holds its keys, it is summed on the next pass,
                        // and totalCnt++ keeps the loop reaching the last row.
                        _table.Rows.InsertAt(drAdd, i);

                        totalCnt++;

                        _table.Rows[i]["isSubTotal"] = 1;
                        if (_sAddCol != "" && _table.Columns.Contains(_sAddCol))
                        {
                            _table.Rows[i][_sAddCol] = sAddData;

                            if (_sAddData == "ledgerreportuc;dealnum;remarks_m") { sAddData = ""; }
                        }
                    }
                }
                else
                {
                    if (_passCalcColumnName != "" && _table.Columns.Contains(_passCalcColumnName) && !object.Equals(_table.Rows[i][_passCalcColumnName], _passCalcValue)) { continue; }

                    for (int j = 0; j < sumColumnValue.Length; j++)
                    {
                        // Rows already marked as subtotals are not added, and isSubTotal is set to
                        // 0 only where it is still empty, so existing marks survive.
                        if (_table.Rows[i][sumColumnNames[j]].ToString() != string.Empty && _table.Rows[i]["isSubTotal"].ToString() != "1")
                        {
                            sumColumnValue[j] += double.Parse(_table.Rows[i][sumColumnNames[j]].ToString());
                            avgColumnCnt[j]++;
                        }
                        if (_table.Rows[i]["isSubTotal"].ToString() == string.Empty)
                            _table.Rows[i]["isSubTotal"] = 0;
                    }

                    if (_sAddData == "ledgerreportuc;dealnum;remarks_m" && _table.Rows[i]["remarks_m"].ToString() != "")
                    { sAddData = _table.Rows[i]["remarks_m"].ToString(); }
                    cnt++;
                }
            }

            // The closing subtotal is always added for the last group, with that group's keys in
            // _sHiddenKey when _bAddKey is set.
            if (i == totalCnt)
            {
                DataRow drAdd = _table.NewRow();
                drAdd[_printTextColumnName] = _printText;
                if (_bAddKey)
                {
                    sPrintText = string.Empty;
                    foreach (string sVal in previousRowData)
                    {
                        if (sPrintText == "")
                            sPrintText = sVal;
                        else
                            sPrintText += ";" + sVal;
                    }

                    drAdd[_sHiddenKey] = sPrintText;
                }
                if (_printTextColumnName == "comp_name")
                {
                    if (_table.Columns.Contains("comp_alias"))
                        drAdd["comp_alias"] = _printText;
                }
                double dTotal = 0;
                for (int j = 0; j < sumColumnValue.Length; j++)
                {
                    double avgValue = 0;
                    if (j < _sumColumnName.Length)
                        avgValue = sumColumnValue[j];
                    else
                    {
                        if (avgColumnCnt[j] > 0)
                            avgValue = sumColumnValue[j] / (double)avgColumnCnt[j];
                    }
                    drAdd[sumColumnNames[j]] = avgValue;
                    dTotal = dTotal + avgValue;
                }
                // i equals the row count, so InsertAt appends; the isSubTotal mark keeps later
                // runs from summing this row.
                _table.Rows.InsertAt(drAdd, i);
                _table.Rows[i]["isSubTotal"] = 1;
                if (_sAddCol != "" && _table.Columns.Contains(_sAddCol))
                {
                    _table.Rows[i][_sAddCol] = sAddData;

                    if (_sAddData == "ledgerreportuc;dealnum;remarks_m") { sAddData = ""; }
                }
            }
            EndDataUpdate();
        }
    }
}
