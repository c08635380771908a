/*
 * Extends the DevExpress grid with total rows and custom total summaries, row and cell styling,
 * selection helpers and Excel export utilities. AddGrandTotalSummaryRow appends a computed total
 * row to a DataTable and marks rows through an "isSubTotal" column. MjDataGrid_CustomSummary reads
 * that same column when it builds total summaries, keeping running values in the fields sumVal,
 * iSumCount, m_dTotalAmount and m_dTotalQty across the Start, Calculate and Finalize phases of
 * each summary item. Row height and font size are stored as setters on a copied TableView row
 * style, and SetRowHeight and SetRowFontSize call each other through the m_dHeightSizes and
 * m_dfontSizes tables to keep the two in step. Export helpers format cells during grid export,
 * merge xlsx workbooks and rename sheets through Excel interop.
 */
using DevExpress.Export;
using DevExpress.Office.History;
using DevExpress.Xpf.Grid.Themes;
using DevExpress.XtraExport.Helpers;
using MjLib;
using MjWpfControls.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;

namespace MjWpfControls
{
    public partial class MjDataGrid : DevExpress.Xpf.Grid.GridControl
    {
        #region Field

        string m_LayoutFilePath = string.Empty;

        bool m_MoveFirstScroll = true;

        bool m_IsMoveColumnTabKey = true;

        string m_sFileName = string.Empty;

        /// <summary>
        /// A print option object is created for each grid instance and is exposed as a public
        /// field, so callers change it in place.
        /// </summary>
        public MjDataGridPrintOption mjdatagridprintoption = new MjDataGridPrintOption();

        #endregion

        #region Method

        #region Data

        #region <GrandTotal>

        /// <summary>
        /// Appends one total row to _table. Columns in _sumColumnName receive their sum, and
        /// columns in _avgColumnNames receive the mean over non-empty cells. _printText is written
        /// into _printTextColumnName, which falls back to _indiCatorColumnName. For example, the
        /// values 10, blank and 30 give 40 in a sum column and 40 / 2 = 20 in an average column.
        /// </summary>
        public void AddGrandTotalSummaryRow(DataTable _table, string _indiCatorColumnName, string[] _sumColumnName, string _printText = "[합계]", string _printTextColumnName = "",string[] _avgColumnNames = null)
        {
            // The default Korean label "[합계]" ("[Total]") is replaced by the resource string
            // Str048 only when a resource culture is set and it isn't ko-KR. A label passed by the
            // caller is always kept as given.
            if (_printText == "[합계]" && (Properties.Resources.Culture != null && Properties.Resources.Culture.Name != "ko-KR"))
            {
                _printText = Properties.Resources.Str048;
            }

            // Only the case of an empty sum list together with a null average list is rejected
            // with a message box. An empty sum list with an empty average array passes and
            // produces a row that holds only the label.
            if (_sumColumnName.Length == 0 && _avgColumnNames == null)
            {
                MessageBox.Show("합계를 보여줄 컬럼명이 없습니다.\n\n합계를 낼 칼럼명을 인자로 넘겨주세요.");
                return;
            }

            // The marker column is created as int. Rows that existed before it was added hold
            // DBNull, which the loop below turns into 0.
            if (!_table.Columns.Contains("isSubTotal"))
            {
                DataColumn dc = new DataColumn("isSubTotal", typeof(int));
                _table.Columns.Add(dc);
            }

            if (string.IsNullOrEmpty(_printTextColumnName))
            {
                _printTextColumnName = _indiCatorColumnName;
            }

            int iSumLength = _sumColumnName.Length;

            if (_avgColumnNames != null)
            {
                iSumLength += _avgColumnNames.Length;
            }

            // Sum and average names are joined into one array so that a single pass over the rows
            // accumulates both. For example, sums {a, b} and averages {c} give {a, b, c}, and
            // index 2 reads _avgColumnNames[2 - 2].
            string[] _allColumnNames = new string[iSumLength];
            double[] _sumVal = new double[iSumLength];
            int[] _iCounter = new int[iSumLength];
            for (int i = 0; i < iSumLength; i++)
            {
                if (i < _sumColumnName.Length)
                {
                    _allColumnNames[i] = _sumColumnName[i];
                }
                else
                {
                    _allColumnNames[i] = _avgColumnNames[i - _sumColumnName.Length];
                }

                _iCounter[i] = 0;
            }

            bool isCompute = false;

            // BeginDataUpdate and EndDataUpdate bracket the row writes so the grid refreshes once
            // instead of after every marker and value change.
            BeginDataUpdate();
            for (int i = 0; i < _table.Rows.Count; i++)
            {
                isCompute = false;
                if (_table.Columns.Contains("isSubTotal"))
                {
                    // DBNull converts to an empty string, so an unmarked row is set to "0" and
                    // counted. Any non-empty marker other than 1 is also counted, while 1 excludes
                    // the row. int.Parse throws if the marker isn't integer text.
                    if (_table.Rows[i]["isSubTotal"].ToString() == string.Empty)
                    {
                        _table.Rows[i]["isSubTotal"] = "0";
                        isCompute = true;
                    }
                    else if (_table.Rows[i]["isSubTotal"].ToString() != string.Empty && int.Parse(_table.Rows[i]["isSubTotal"].ToString()) != 1)
                    {
                        isCompute = true;
                    }
                }

                if (isCompute)
                {
                    // Only non-empty cells are parsed, using double.Parse in the current culture,
                    // and only they raise the counter. Blanks therefore change neither the sum nor
                    // the divisor of an average.
                    for (int j = 0; j < _sumVal.Length; j++)
                    {
                        if (_table.Rows[i][_allColumnNames[j]].ToString() != string.Empty)
                        {
                            _sumVal[j] += double.Parse(_table.Rows[i][_allColumnNames[j]].ToString());
                            _iCounter[j]++;
                        }
                    }
                }
            }

            DataRow dr = _table.NewRow();

            dr[_printTextColumnName] = _printText;

            // When the label goes into comp_name, it is also copied to comp_alias if that column
            // exists.
            if (_printTextColumnName == "comp_name")
            {
                if (_table.Columns.Contains("comp_alias"))
                {
                    dr["comp_alias"] = _printText;
                }
            }

            // An average column whose counter is 0 stays at 0 instead of dividing by zero.
            for (int i = 0; i < _sumVal.Length; i++)
            {
                double val = 0;
                if (i < _sumColumnName.Length)
                {
                    val = _sumVal[i];
                }
                else if (_iCounter[i] > 0)
                {
                    val = _sumVal[i] / _iCounter[i];
                }

                dr[_allColumnNames[i]] = val;
            }

            // InsertAt with Rows.Count appends the row at the end. The marker is then set to 2 on
            // that last row. A later call on the same table would include this row, because only a
            // marker of 1 excludes a row.
            _table.Rows.InsertAt(dr, _table.Rows.Count);
            _table.Rows[_table.Rows.Count - 1]["isSubTotal"] = 2;
            EndDataUpdate();
        }

        #endregion

        #region <CustomSummary>

        /// <summary>
        /// Builds custom total summaries from shared instance fields. It therefore depends on
        /// DevExpress running Start, then Calculate for each row, then Finalize for one summary
        /// item before moving to the next item. Group summaries are ignored, and nothing is
        /// computed while no rows are visible.
        /// </summary>
        private void MjDataGrid_CustomSummary(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            if (e.IsGroupSummary)
            {
                return;
            }

            if (this == null || this.VisibleRowCount == 0)
            {
                return;
            }

            if (e.IsTotalSummary)
            {
                // Fields listed through SetNoneCalcFieldName are reported as 0 in every phase and
                // skip all accumulation.
                if (noneCalcFieldNames != null)
                {
                    DevExpress.Xpf.Grid.GridSummaryItem grdSi = e.Item as DevExpress.Xpf.Grid.GridSummaryItem;

                    if (noneCalcFieldNames.Contains(grdSi.FieldName))
                    {
                        e.TotalValue = 0;
                        return;
                    }
                }

                // Start resets only sumVal and iSumCount. m_dTotalAmount and m_dTotalQty are reset
                // in Finalize, and only for the price-average field.
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
                {
                    e.TotalValue = 0;
                    sumVal = 0;
                    iSumCount = 0;
                }
                else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
                {

                    // When the row has an isSubTotal value, only rows marked "0" contribute. This
                    // keeps rows marked 1 or 2 (such as an appended total) out of the total. The
                    // exception is a FilterString containing "<>", in which case every row that
                    // passes the filter contributes.
                    if (GetCellValue(e.RowHandle, "isSubTotal") != null)
                    {
                        string sValue = string.Empty;

                        sValue = GetCellValue(e.RowHandle, "isSubTotal").ToString();

                        if ((!sValue.Equals(string.Empty) && sValue.Equals("0")) || this.FilterString.Contains("<>"))
                        {
                            DevExpress.Xpf.Grid.GridSummaryItem item = e.Item as DevExpress.Xpf.Grid.GridSummaryItem;
                            string FieldName = item.FieldName;
                            int rowHandle = e.RowHandle;

                            // With isRowSelectedSummary on, unselected rows are skipped, so the
                            // total covers the selected rows only.
                            if (isRowSelectedSummary && !View.IsRowSelected(rowHandle))
                            {
                                return;
                            }
                            
                            // Null or empty values are neither added nor counted, so an average
                            // divides only by the number of filled cells.
                            if (e.FieldValue != null && e.FieldValue.ToString() != "")
                            {
                                this.sumVal += Convert.ToDouble(e.FieldValue);
                                iSumCount++;
                            }

                            // m_PriceAverage holds the amount field at [0], the quantity field at
                            // [1] and the summary field that shows their ratio at [2]. Unless
                            // m_bPercent is set, absolute values are summed, so negative rows add
                            // their size. For example, amounts 1000 and -500 with quantities 10
                            // and -5 give 1500 / 15 = 100.
                            if (m_PriceAverage != null && FieldName == m_PriceAverage[2])
                            {
                                if ((e.Row as System.Data.DataRowView) != null)
                                {
                                    DataRowView drv = (DataRowView)e.Row;

                                    if (m_bPercent)
                                    {
                                        m_dTotalAmount += GMod.ConvertToDouble(drv.Row[m_PriceAverage[0]]);
                                        m_dTotalQty += GMod.ConvertToDouble(drv.Row[m_PriceAverage[1]]);
                                    }
                                    else
                                    {
                                        m_dTotalAmount += System.Math.Abs(GMod.ConvertToDouble(drv.Row[m_PriceAverage[0]]));
                                        m_dTotalQty += System.Math.Abs(GMod.ConvertToDouble(drv.Row[m_PriceAverage[1]]));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows for which GetCellValue returns null for isSubTotal are accumulated
                        // the same way, with no marker check.
                        DevExpress.Xpf.Grid.GridSummaryItem item = e.Item as DevExpress.Xpf.Grid.GridSummaryItem;
                        string FieldName = item.FieldName;
                        int rowHandle = e.RowHandle;

                        if (isRowSelectedSummary && !View.IsRowSelected(rowHandle))
                        {
                            return;
                        }

                        if (e.FieldValue != null && e.FieldValue.ToString() != "")
                        {
                            this.sumVal += Convert.ToDouble(e.FieldValue);
                            iSumCount++;
                        }

                        if (m_PriceAverage != null && FieldName == m_PriceAverage[2])
                        {
                            if ((e.Row as System.Data.DataRowView) != null)
                            {
                                DataRowView drv = (DataRowView)e.Row;

                                if (m_bPercent)
                                {
                                    m_dTotalAmount += GMod.ConvertToDouble(drv.Row[m_PriceAverage[0]]);
                                    m_dTotalQty += GMod.ConvertToDouble(drv.Row[m_PriceAverage[1]]);
                                }
                                else
                                {
                                    m_dTotalAmount += System.Math.Abs(GMod.ConvertToDouble(drv.Row[m_PriceAverage[0]]));
                                    m_dTotalQty += System.Math.Abs(GMod.ConvertToDouble(drv.Row[m_PriceAverage[1]]));
                                }
                            }
                        }

                    }
                }
                else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
                {
                    // Fields registered through SetTotalSummaryCustomTypeCalcAvgColumns show
                    // sumVal / iSumCount, and every other field shows the sum. For example, 10, 20
                    // and a blank give 30 / 2 = 15. For the price-average field, the result is
                    // then replaced by amount / quantity (times 100 in percent mode), unless the
                    // quantity total is 0, in which case the plain result remains.
                    DevExpress.Xpf.Grid.GridSummaryItem item = e.Item as DevExpress.Xpf.Grid.GridSummaryItem;
                    if ((this.m_totalSummaryCustomTypeCalcAvgColumns != null) && (this.m_totalSummaryCustomTypeCalcAvgColumns.Contains(item.FieldName)) &&
                        (this.iSumCount > 0))
                    {
                        e.TotalValue = this.sumVal / this.iSumCount;
                    }
                    else
                    {
                        e.TotalValue = this.sumVal;
                    }
                    if (m_PriceAverage != null && item.FieldName == m_PriceAverage[2])
                    {
                        if (m_dTotalQty != 0)
                        {
                            e.TotalValue = m_dTotalAmount / m_dTotalQty;

                            if (m_bPercent)
                            {
                                e.TotalValue = (m_dTotalAmount / m_dTotalQty) * 100;
                            }
                        }

                        m_dTotalAmount = 0;
                        m_dTotalQty = 0;

                    }

                }
            }
        }

        /// <summary>
        /// Returns the computed value of the first total summary item bound to sFeildName. Returns
        /// null when there is no such item or when TotalSummary is null.
        /// </summary>
        public object GetTotalSummaryValue2(string sFeildName)
        {
            if (TotalSummary == null)
            {
                return null;
            }

            for (int iCnt = 0; iCnt < this.TotalSummary.Count; iCnt++)
            {
                if (this.TotalSummary[iCnt].FieldName == sFeildName)
                {
                    return GetTotalSummaryValue(this.TotalSummary[iCnt]);
                }

            }
            return null;
        }

        #endregion

        #endregion

        #region Grid

        #region <Util>

        #region <Row>

        /// <summary>
        /// Returns a new RowControl style based on the view's current RowStyle, or on
        /// CreateRowStyle when there is none or it targets another type. The current setters are
        /// copied in, so callers can add setters without changing the style that is already
        /// assigned. Because each call copies all earlier setters, repeated resizing piles up
        /// Height and FontSize setters, and GetRowChangedStyle reads the last one of each.
        /// </summary>
        private Style GetRowStyle(DevExpress.Xpf.Grid.TableView _tv)
        {
            Style oStyle;
            Style oStyleNew;
            int iRowStyleCnt = 0;
            if ((_tv.RowStyle == null) || (_tv.RowStyle.TargetType != typeof(DevExpress.Xpf.Grid.RowControl)))
            {
                oStyle = CreateRowStyle();

                oStyleNew = new Style(typeof(DevExpress.Xpf.Grid.RowControl), oStyle);
            }
            else
            {
                oStyleNew = new Style(typeof(DevExpress.Xpf.Grid.RowControl), _tv.RowStyle);

                iRowStyleCnt = _tv.RowStyle.Setters.Count;

                if (iRowStyleCnt > 0)
                {
                    for (int i = 0; i < iRowStyleCnt; i++)
                    {
                        oStyleNew.Setters.Add(_tv.RowStyle.Setters[i]);
                    }
                }
            }
            return oStyleNew;
        }

        /// <summary>NormalRowStyl</summary>
        private Style CreateRowStyle()
        {
            // The returned style has a RowControl target type and no setters.
            Style s1 = new Style();
            s1.TargetType = typeof(DevExpress.Xpf.Grid.RowControl);
            DevExpress.Xpf.Grid.Themes.GridRowThemeKeyExtension rowThemeKey = new DevExpress.Xpf.Grid.Themes.GridRowThemeKeyExtension();
            rowThemeKey.ResourceKey = DevExpress.Xpf.Grid.Themes.GridRowThemeKeys.RowStyle;
            return s1;
        }

        /// <summary> 그리드 Row 높이 조정 </summary>
        /// <param name="_size"></param>
        public void SetRowHeight(double _size)
        {
            // After applying the height, the matching font is looked up with GetNormalFontSize,
            // and the font is shrunk if the current one is larger. SetRowFontSize may in turn
            // raise the height. For example, with heights {20, 25} and fonts {12, 14}, a height of
            // 20 while the font is 14 sets the font to 12.
            DevExpress.Xpf.Grid.TableView oTV = (DevExpress.Xpf.Grid.TableView)View;
            Style oStyle = GetRowStyle(oTV);
            oStyle.Setters.Add(new Setter { Property = FrameworkElement.HeightProperty, Value = _size });
            oTV.RowStyle = oStyle;

            double dNormalFont = GetNormalFontSize(_size);
            double dCurrentFont = GMod.ConvertToDouble(GetRowChangedStyle(SizeChangeType.FontSize, null).ToString());
            if (dNormalFont < dCurrentFont)
            {
                SetRowFontSize(dNormalFont);
            }
        }

        /// <summary> 그리드 폰트사이즈 변경 </summary>
        public void SetRowFontSize(double _size)
        {
            // After applying the font size, the paired height comes from GetNormalHeightSize, and
            // the row is made taller if the current height is lower. A font size missing from the
            // table yields 0, which never exceeds the current height, so the height stays as it
            // is.
            DevExpress.Xpf.Grid.TableView oTV = (DevExpress.Xpf.Grid.TableView)View;
            Style oStyle = GetRowStyle(oTV);
            oStyle.Setters.Add(new Setter { Property = Control.FontSizeProperty, Value = _size });
            oTV.RowStyle = oStyle;

            double dNormalHeight = GetNormalHeightSize(_size);
            double dCurrentHeight = GMod.ConvertToDouble(GetRowChangedStyle(SizeChangeType.HeightSize, null).ToString());
            if (dNormalHeight > dCurrentHeight)
            {
                SetRowHeight(dNormalHeight);
            }
        }

        ///<summary> 그리드 사이즈 변경 </summary>
        public void SetRowSize(double _heightSize, double _fontSize)
        {
            // Sets both values together, without the height and font cross-adjustment done by
            // SetRowHeight and SetRowFontSize.
            DevExpress.Xpf.Grid.TableView oTV = (DevExpress.Xpf.Grid.TableView)View;
            Style oStyle = GetRowStyle(oTV);
            oStyle.Setters.Add(new Setter { Property = FrameworkElement.HeightProperty, Value = _heightSize });
            oStyle.Setters.Add(new Setter { Property = Control.FontSizeProperty, Value = _fontSize });
            oTV.RowStyle = oStyle;
        }

        /// <summary>  그리드 Row 사이즈 정보 가져오기 </summary>
        public string GetRowChangedStyle(SizeChangeType _type = SizeChangeType.SaveString, DevExpress.Xpf.Grid.TableView _tv = null)
        {
            DevExpress.Xpf.Grid.TableView oTV;
            if (_tv == null)
            {
                oTV = (DevExpress.Xpf.Grid.TableView)View;
            }
            else
            {
                oTV = _tv;
            }

            // Defaults are used when the style has no Height or FontSize setter. When setters
            // repeat, the later ones win because the loop overwrites in order.
            double dHeight = 20.0;
            double dFont = 12.0;

            int iRowStyleCnt = 0;
            iRowStyleCnt = oTV.RowStyle.Setters.Count;

            if (iRowStyleCnt > 0)
            {
                for (int i = 0; i < iRowStyleCnt; i++)
                {
                    Setter oTempSetter = (Setter)oTV.RowStyle.Setters[i];

                    if (oTempSetter.Property == FrameworkElement.HeightProperty)
                    {
                        dHeight = (double)oTempSetter.Value;
                    }
                    else if (oTempSetter.Property == Control.FontSizeProperty)
                    {
                        dFont = (double)oTempSetter.Value;
                    }
                }
            }

            switch (_type)
            {
                case SizeChangeType.HeightSize:
                    return dHeight.ToString();
                case SizeChangeType.FontSize:
                    return dFont.ToString();
                default:
                    // The numbers are formatted in the current culture, for example
                    // "Height=20;Font=12".
                    return "Height=" + dHeight.ToString() + ";Font=" + dFont.ToString();

            }
        }

        ///<summary> 폰트와 얻어오는 Size가 일치하지 않으면 기본 높이 OR 폰트사이즈 리턴 </summary>
        public double GetNormalHeightSize(double _fontSize)
        {
            // Only an exact match in m_dfontSizes returns the height at the same index. Any other
            // size returns 0.
            double dReturnVal = 0;

            for (int i = 0; i < m_dfontSizes.Length; i++)
            {
                if (_fontSize == m_dfontSizes[i])
                {
                    dReturnVal = m_dHeightSizes[i];
                    break;
                }
            }

            return dReturnVal;
        }

        ///<summary> 폰트사이즈 </summary>
        public double GetNormalFontSize(double _heightSize)
        {
            // For heights {20, 25} with fonts {12, 14}: 22 lies between 20 and 25 and gives 12; 30
            // reaches the last index and gives 14; 18 also reaches the last index and gives 14. An
            // empty table returns 0.
            double dReturnVal = 0;

            for (int i = 0; i < m_dHeightSizes.Length; i++)
            {
                if (_heightSize == m_dHeightSizes[i])
                {
                    dReturnVal = m_dfontSizes[i];
                    break;
                }
                else if (i == m_dHeightSizes.Length - 1)
                {
                    dReturnVal = m_dfontSizes[m_dHeightSizes.Length - 1];
                    break;
                }
                else if (_heightSize > m_dHeightSizes[i] && (_heightSize < m_dHeightSizes[i + 1]))
                {
                    dReturnVal = m_dfontSizes[i];
                    break;
                }
            }

            return dReturnVal;
        }

        #endregion

        #region <Color>

        #region Cell

        #region SetCellColor

        /// <summary> 특정 셀의 Color 지정 </summary>
        public void SetCellColor(int _rowHandle, string _fieldName, Brush _backColor, Brush _foreColor)
        {
            // Only a cell that is currently realized as a LightweightCellEditor is recolored. For
            // any other row handle or field, the call does nothing.
            if (!(View.GetCellElementByRowHandleAndColumn(_rowHandle, Columns[_fieldName]) is DevExpress.Xpf.Grid.LightweightCellEditor Cell))
            {
                return;
            }
            Cell.Foreground = _foreColor;
            Cell.Background = _backColor;
        }

        /// <summary> 특정 셀의 BackColor 지정 </summary>
        public void SetCellBackColor(int _rowHandle, string _fieldName, Brush _backColor)
        {
            if (!(View.GetCellElementByRowHandleAndColumn(_rowHandle, Columns[_fieldName]) is DevExpress.Xpf.Grid.LightweightCellEditor Cell))
            {
                return;
            }
            Cell.Background = _backColor;
        }

        /// <summary> 특정 셀의 ForeColor 지정  </summary>
        public void SetCellForeColor(int _rowHandle, string _fieldName, Brush _foreColor)
        {
            if (!(View.GetCellElementByRowHandleAndColumn(_rowHandle, Columns[_fieldName]) is DevExpress.Xpf.Grid.LightweightCellEditor Cell))
            {
                return;
            }

            Cell.Foreground = _foreColor;
        }
        #endregion

        /// <summary> 셀 Style 가져오기 </summary>
        private Style GetCellStyle(DevExpress.Xpf.Grid.GridColumn _column)
        {
            Style currentStyle;

            // Without a column style, the theme's DataCell style is found with FindResource, which
            // throws if the key can't be resolved. The returned style is based on it, so added
            // setters don't change the shared theme or the previous style.
            if (_column.CellStyle == null)
            {
                DevExpress.Xpf.Grid.Themes.GridRowThemeKeyExtension rowThemeKey = new DevExpress.Xpf.Grid.Themes.GridRowThemeKeyExtension();
                rowThemeKey.ResourceKey = DevExpress.Xpf.Grid.Themes.GridRowThemeKeys.DataCell;
                currentStyle = (Style)FindResource(rowThemeKey);
            }
            else
            {
                currentStyle = _column.CellStyle;
            }

            return new Style(typeof(DevExpress.Xpf.Grid.LightweightCellEditor), currentStyle);
        }

        #region SetColumnColor

        /// <summary> 특정 컬럼의 색상 지정 </summary>
        public void SetColumnColor(string _fieldName, Brush _backColor, Brush _foreColor)
        {
            // Each call bases the new style on the column's current CellStyle. Repeated calls
            // therefore chain BasedOn styles, and the latest setter for a property takes effect.
            Style cellStyle = GetCellStyle(Columns[_fieldName]);
            cellStyle.Setters.Add(new Setter { Property = DevExpress.Xpf.Grid.LightweightCellEditor.BackgroundProperty, Value = _backColor });
            cellStyle.Setters.Add(new Setter { Property = Control.ForegroundProperty, Value = _foreColor });
            Columns[_fieldName].CellStyle = cellStyle;
        }

        /// <summary> 특정 컬럼의 배경 색상을 지정 </summary>
        /// <param name="_fieldName"></param>
        /// <param name="_backColor"></param>
        public void SetColumnBackColor(string _fieldName, Brush _backColor)
        {
            Style cellStyle = GetCellStyle(Columns[_fieldName]);
            cellStyle.Setters.Add(new Setter { Property = DevExpress.Xpf.Grid.LightweightCellEditor.BackgroundProperty, Value = _backColor });
            Columns[_fieldName].CellStyle = cellStyle;
        }

        /// <summary> 특정 컬럼의 글씨 색상을 지정 권한그룹 </summary>
        /// <param name="_fieldName"></param>
        /// <param name="_foreColor"></param>
        public void SetColumnForeColor(string _fieldName, Brush _foreColor)
        {
            Style cellStyle = GetCellStyle(Columns[_fieldName]);
            cellStyle.Setters.Add(new Setter { Property = Control.ForegroundProperty, Value = _foreColor });
            Columns[_fieldName].CellStyle = cellStyle;
        }

        #endregion

        #endregion

        #endregion

        #region <Column>

        /// <summary> 컬럼 숨길지 숨김 해제 할지 파라미터로 받기.  기본값 은 숨김으로 지정 </summary>
        public void SetColumnHidden(string _columnName, bool _isHidden = true)
        {
            // Visibility, printing and the column chooser are switched together, so a hidden
            // column is neither printed nor offered for restoring by the user.
            Columns[_columnName].Visible = !_isHidden;
            Columns[_columnName].AllowPrinting = !_isHidden;
            Columns[_columnName].ShowInColumnChooser = !_isHidden;
        }


        /// <summary> Tab 이동할 수 있는 첫번째 컬럼 가져오기 </summary>
        public DevExpress.Xpf.Grid.GridColumn GetFirstTabColumn(IsTabStopColumnDelegate _isTabStopColumn)
        {
            // Searches in the order of the Columns collection and returns the first visible column
            // the delegate accepts, or null if none is accepted.
            foreach (DevExpress.Xpf.Grid.GridColumn oColumn in this.Columns)
            {
                if (oColumn.Visible && _isTabStopColumn(oColumn.FieldName))
                {
                    return oColumn;
                }
            }

            return null;         
        }

        #endregion
        #endregion

        public void StayCurrentCell(DevExpress.Xpf.Grid.GridCellValidationEventArgs e)
        {
            // Focus is restored 50 ms later on the UI dispatcher, after the validation handler has
            // returned. The timer stops on its first tick, so it runs only once and then returns
            // to e's cell and reopens the editor.
            DispatcherTimer timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(50) };
            timer.Start();
            timer.Tick += (sender, args) =>
            {
                timer.Stop();
                this.CurrentColumn = e.Column;
                this.View.FocusedRowHandle = e.RowHandle;
                this.View.ShowEditor();
            };
        }

        /// <summary> 체인지된 행 Selection </summary>
        /// <param name="e"></param>
        public void RowChangedSelection(DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            //Enter 키를 눌렸는지 에디터를 종료 하기전에 체크해줌
            if (!Keyboard.IsKeyDown(Key.Return) && !IsEnterKeyPressed)
            {
                return;
            }

            //의미없는 Change 는 Return
            if (e.NewItem == null || this.View.IsRowSelected(this.View.FocusedRowHandle))
            {
                return;
            }

            //그리드의 이전 행이 존재한다면 이전행에 대한 Selection 을 저장
            if (e.OldItem != null)
            {
                // The row above the newly focused one is unselected and the focused row is
                // selected. Moving down with Enter therefore carries a single selection along.
                int uncheckItemHandle = this.View.FocusedRowHandle - 1;
                if (uncheckItemHandle != int.MinValue)
                {
                    this.UnselectItem(uncheckItemHandle);
                }                
            }

            //이동한 행의 Selection 을 저장
            this.SelectItem(this.View.FocusedRowHandle);
        }

        public void SetPrintOptonSettings()
        {
        }

        /// <summary> 원하는 행을 선택했을때 선택한 행의 두번의 클릭이 필요없음. 선택한 행을 쉽게 파악할 수 있다. </summary>
        public IList SortedSelectedItems
        {
            get
            {
                // Handles are sorted ascending, so items come back in grid order rather than in
                // the order they were selected. Group rows are left out, and null is returned when
                // GetSelectedRowHandles gives null.
                int[] nIndex = this.GetSelectedRowHandles();

                if (nIndex == null)
                {
                    return null;
                }

                Array.Sort(nIndex);

                List<object> returnValue = new List<object>();

                foreach (int i in nIndex)
                {
                    if (!this.IsGroupRowHandle(i))
                    {
                        returnValue.Add(this.GetRow(i));
                    }
                }
                return returnValue;
            }
        }

        #endregion

        #region Export

        private void Options_CustomizeCell(CustomizeCellEventArgs e)
        {
            // The static SumCount, shared by all grids, remembers the document row of the last
            // exported cell whose text is one of the Korean subtotal, daily, monthly, vendor or
            // grand total labels. Later cells in that same row get a light green fill. Row 0 is
            // never filled this way.
            if (this.m_isAllowSubTotalColor)
            {
                if (e.Value != null)
                {
                    if (e.Value.ToString() == "[소계]" || e.Value.ToString() == "[일계]" || e.Value.ToString() == "[월계]" || e.Value.ToString() == "[업체계]" || e.Value.ToString() == "[총 합계]")
                    {
                        MjDataGrid.SumCount = e.DocumentRow;
                    }
                }

                if (MjDataGrid.SumCount == e.DocumentRow && e.DocumentRow != 0)
                {
                    e.Formatting.BackColor = System.Drawing.ColorTranslator.FromHtml("#E0FFE0");
                }
            }

            double _d = 0;

            // With m_isDecNum set, numeric text in custom-formatted cells is regrouped. For
            // example, "1234" becomes "1,234", and "1234.5" uses up to four optional decimals and
            // shows "1,234.5".
            if (m_isDecNum && e.Value != null && e.Formatting.FormatType == DevExpress.Utils.FormatType.Custom)
            {
                if (double.TryParse(e.Value.ToString(), out _d))
                {
                    if (CountDecimalPlaces(e.Value.ToString()) == -1)
                    {
                        e.Formatting.NumberFormat = "###,###,###,##0";
                    }
                    else
                    {
                        e.Formatting.NumberFormat = "###,###,###,##0.####";
                    }
                }
            }

            // In each of the three status columns, a matching status word is replaced by a solid
            // color fill and the text is cleared. Row 0 is excluded.
            if (e.ColumnFieldName == "cst_state_1" && e.Value != null && e.Value.ToString() == "미달" && e.DocumentRow != 0)
            {
                e.Formatting.BackColor = System.Drawing.ColorTranslator.FromHtml("#008000");
                e.Value = "";
            }

            if (e.ColumnFieldName == "cst_state_2" && e.Value != null && e.Value.ToString() == "수주" && e.DocumentRow != 0)
            {
                e.Formatting.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFF00");
                e.Value = "";
            }

            if (e.ColumnFieldName == "cst_state_3" && e.Value != null && e.Value.ToString() == "미납" && e.DocumentRow != 0)
            {
                e.Formatting.BackColor = System.Drawing.ColorTranslator.FromHtml("#FF0000");
                e.Value = "";
            }


            // Marking the event handled makes the exporter apply the formatting changes made
            // above.
            e.Handled = true;
        }


        #endregion

        #endregion

        #region TextBlock
        public void AddTotalSummary(string _fieldName)
        {
            // The display format is the literal "[합계]" with no {0} placeholder, so the footer
            // shows the label instead of the row count.
            this.TotalSummary.Add(DevExpress.Data.SummaryItemType.Count, _fieldName).DisplayFormat = "[합계]";
        }
        #endregion

        #region Excel

        #region Export

        public void MergeXlsxFilesDevExpress(string destXlsxFileName, params string[] sourceXlsxFileNames)
        {
            // A new workbook starts with one default sheet. That sheet is removed after the copies
            // are added, so the output contains only the copied sheets, each keeping its source
            // name.
            DevExpress.Spreadsheet.Workbook destWorkbook = new DevExpress.Spreadsheet.Workbook();
            destWorkbook.CreateNewDocument();

            foreach (string srcXlsxFileName in sourceXlsxFileNames)
            {
                DevExpress.Spreadsheet.Workbook wb = new DevExpress.Spreadsheet.Workbook();
                wb.LoadDocument(srcXlsxFileName);

                foreach (DevExpress.Spreadsheet.Worksheet ws in wb.Worksheets)
                {
                    DevExpress.Spreadsheet.Worksheet destWorksheet = destWorkbook.Worksheets.Add();
                    destWorksheet.CopyFrom(ws);
                    destWorksheet.Name = ws.Name;
                }

                wb.Dispose();
            }

            destWorkbook.Worksheets.RemoveAt(0);
            destWorkbook.SaveDocument(destXlsxFileName);
            destWorkbook.Dispose();

            try
            {
                // Launching excel.exe is tried first. If that fails, the file is opened through
                // its shell association, and only a failure of both shows the resource message
                // Str019 with the error text.
                System.Diagnostics.Process.Start("excel.exe", destXlsxFileName);
            }
            catch (Exception)
            {
                try
                {
                    System.Diagnostics.Process.Start(destXlsxFileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(Properties.Resources.Str019 + e.Message, "ExportToExcel Error!");
                }
            }

        }

        #endregion

        private int CountDecimalPlaces(MjDataGrid _grid, string number) => CountDecimalPlaces(number);

        /// <summary>
        /// Counts the characters after the first '.', or returns -1 when there is none. For
        /// example, "12.50" gives 2, "12." gives 0 and "12" gives -1.
        /// </summary>
        private int CountDecimalPlaces(string number)
        {
            int index = number.IndexOf('.');
            if (index >= 0)
            {
                return number.Length - index - 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Registers the fields that the Finalize phase averages and sets their footer formats.
        /// _decimalPlaces is read in parallel with _fieldNames, and when several summary items
        /// share a field, the last one found is formatted.
        /// </summary>
        public void SetTotalSummaryCustomTypeCalcAvgColumns(string[] _fieldNames, int[] _decimalPlaces, bool _isFixedPoint = false, string _sAddText = "")
        {
            m_totalSummaryCustomTypeCalcAvgColumns = _fieldNames;

            DevExpress.Xpf.Grid.GridSummaryItem g1;

            for (int i = 0; i < _fieldNames.Length; i++)
            {
                g1 = null;

                for (int Cnt = 0; Cnt < this.TotalSummary.Count; Cnt++)
                {
                    if (this.TotalSummary[Cnt].FieldName == _fieldNames[i])
                    {
                        g1 = this.TotalSummary[Cnt];
                    }
                }

                if (g1 != null)
                {
                    if (_isFixedPoint)
                    {
                        // Fixed point always shows the given number of decimals. For example, 2
                        // gives "{0:n2}", so 3.5 shows as "3.50".
                        g1.DisplayFormat = _sAddText + "{0:n" + _decimalPlaces[i] + "}";
                    }
                    else
                    {
                        // Without fixed point, the decimals are optional. For example, 2 gives
                        // "{0:#,##0.##}", which shows 3.5 as "3.5", and 0 gives "{0:#,##0}".
                        string sDecimalTemplate = "#,##0";

                        if (_decimalPlaces[i] > 0)
                        {
                            sDecimalTemplate += ".";

                            sDecimalTemplate = sDecimalTemplate.PadRight(sDecimalTemplate.Length + _decimalPlaces[i], '#');
                        }

                        g1.DisplayFormat = _sAddText + "{0:" + sDecimalTemplate + "}";
                    }
                }
            }

            g1 = null;
        }

        /// <summary>
        /// 계산되지 않을 FieldName 지정
        /// </summary>
        /// <param name="_noneCalcFieldNames"></param>
        public void SetNoneCalcFieldName(string[] _noneCalcFieldNames)
        {
            // The array reference itself is stored, so the custom summary reads the caller's later
            // changes to it.
            this.noneCalcFieldNames = _noneCalcFieldNames;
        }

        public void SetHorizontalMerges(int[] _rows, string[] _colMergeFieldNames, string[] _colFieldNames)
        {
            // Only stores the three arrays. They are not validated or copied.
            this.horizontalMergeRows = _rows;

            this.horizontalStandardMergeColFieldNames = _colMergeFieldNames;
            this.horizontalMergeColFieldNames = _colFieldNames;
        }

        public void SetExcelLastMergeRowDatas(string[] _excelLastMergeRowDatas)
        {
            this.m_excelLastMergeRowDatas = _excelLastMergeRowDatas;
        }

        protected override void OnItemsSourceChanged(object oldValue, object newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            // Sorting is cleared on every new ItemsSource only while m_IsRefreshDataClearSort is
            // set. The base handler always runs first.
            if (!this.m_IsRefreshDataClearSort)
            {
                return;
            }

            this.ClearSorting(); //DB 바인딩이 다시될 때 정렬정보를 클리어 시켜버림.(AutoGroupBy 시 Selection 이 틀어지는 현상 수정.)
        }
        #endregion

        public void ExcelSheetNameChange(string _sheetName, string _path)
        {
            Microsoft.Office.Interop.Excel.Application objApp = null;
            Microsoft.Office.Interop.Excel.Workbook objBook = null;

            // Starts a separate Excel process through COM interop. Close(true) saves the workbook
            // at _path, and the workbook and application objects are passed to releaseObject after
            // Quit.
            objApp = new Microsoft.Office.Interop.Excel.Application();

            objBook = objApp.Workbooks.Open(_path, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing);
            // Every worksheet in the workbook is given the same name, _sheetName.
            foreach(Microsoft.Office.Interop.Excel.Worksheet ws in objBook.Worksheets)
            {
                ws.Name = _sheetName;
            }

            objBook.Close(true, Type.Missing, Type.Missing);
            objApp.Quit();

            releaseObject(objBook);
            releaseObject(objApp);

        }
    }
}
