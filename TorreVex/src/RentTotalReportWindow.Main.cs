/*
 * Rental summary report with seven tabs, each a grid filled by SQL built from strings. The query
 * button builds one WHERE clause from the date, office, category and find filters, then calls the
 * Refresh_Sheet method for the selected tab. Each Refresh_Sheet adds columns and GROUP BY keys for
 * its sum-type combo, gets its FROM from GetSheetFrom, and runs through FillSheet, which stores
 * the rows in the shared m_dtTable. Changing a sum type saves the choice and clicks query again.
 * Grids that can split by customer keep that split's column layout under separate "_1" keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using TorreVex.DbObject;
using TorreVex.Modules;

namespace TorreVex
{
    /// <summary>
    /// 대여집계 현황: 화면을 여는 부분, 조회(현재 탭의 Refresh_Sheet), 일자별/월별/상품별 조회, 집계구분(3~6) 변경
    /// 탭 순서: 0 일자별(1), 1 월별(2), 2 년도별(7), 3 상품별(3), 4 고객별(4), 5 대분류별(5), 6 소분류별(6)
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        /// <summary>
        /// Per-form config holding window state, the saved sum-type choices and the customer-split
        /// column layout.
        /// </summary>
        private IConfigManager m_cfgForm;
        /// <summary>
        /// Grid layout config keyed by the form config's ID.
        /// </summary>
        private IConfigManager m_cfgGrid;
        /// <summary>
        /// Find-field setup used by the query. It is created once and closed when the window
        /// closes.
        /// </summary>
        private FindSetupWindow m_FindSetupWindow;
        /// <summary>
        /// Result of the latest FillSheet. The total-row helpers work on this table, so they must
        /// run right after FillSheet for the same grid.
        /// </summary>
        private DataTable m_dtTable;

        public RentTotalReportWindow()
        {
            InitializeComponent();

            // The grid config and the find setup take their keys from this config's ID, so this
            // config has to be created first.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());
            m_FindSetupWindow = new FindSetupWindow(GVar.Db.DataBaseKind, GMod.GetUserConfig(m_cfgForm.GetID() + "_FindSetup", 1));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //초기화
            if (!InitControls())
            {
                // A false result from initialization closes the window before it can be used.
                Close();
                return;
            }
        }

        private void MdiChildCommon_Closing(object sender, DevExpress.Xpf.Docking.Base.ItemCancelEventArgs e)
        {
            ClosingCommon(m_cfgForm);
            // Each of the seven grids saves its own layout when the window closes.
            foreach (MjDataGrid grid in new MjDataGrid[] { dataGrid1, dataGrid2, dataGrid3, dataGrid4, dataGrid5, dataGrid6, dataGrid7 })
                grid.MjSaveLayout();
            m_FindSetupWindow.Close();
        }

        /// <summary>
        /// 그리드 초기화와 집계구분 콤보박스(저장해 둔 구분을 고른다)
        /// </summary>
        private void InitSpread()
        {
            foreach (MjDataGrid grid in new MjDataGrid[] { dataGrid1, dataGrid2, dataGrid3, dataGrid4, dataGrid5, dataGrid6, dataGrid7 })
                grid.SetMjStyle(m_cfgGrid, this, MjDataGrid.MjDataGridStyle.ReportStyle);

            // The combo value is the array index, so the sumType numbers in Refresh_SheetDate
            // follow this order: 1 customer, 2 product, 3 major category, 4 minor category.
            string[] dateSumTypes = { "전체", "고객별", "상품별", "대분류별", "소분류별" };
            // On the category tabs, indexes 2 and 3 are the choices split by customer, which is
            // what the >= 2 checks in the selection handlers test.
            string[] cateSumTypes = { "전체", "상품별", "고객별", "상품고객별" };
            FillSumType(cmbSumType1, dateSumTypes, "대여집계현황_일자별집계구분");
            FillSumType(cmbSumType2, dateSumTypes, "대여집계현황_월별집계구분");
            FillSumType(cmbSumType7, dateSumTypes, "대여집계현황_년도별집계구분");
            FillSumType(cmbSumType3, new string[] { "전체", "고객별" }, "대여집계현황_상품별집계구분");
            FillSumType(cmbSumType4, new string[] { "전체", "상품별" }, "대여집계현황_고객별집계구분");
            FillSumType(cmbSumType5, cateSumTypes, "대여집계현황_대분류별집계구분");
            FillSumType(cmbSumType6, cateSumTypes, "대여집계현황_소분류별집계구분");
        }

        /// <summary>
        /// 항목은 [번호, 이름]으로 보이는 KeyValuePair(값 = 번호)
        /// </summary>
        private void FillSumType(MjComboBox _cmb, string[] _names, string _cfgKey)
        {
            // Each item's key is its position in _names, so SelectedValue and SelectedIndex always
            // agree.
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            for (int i = 0; i < _names.Length; i++)
                items.Add(new KeyValuePair<int, string>(i, _names[i]));
            _cmb.ItemsSource = items;
            _cmb.SelectedValue = GMod.ConvertToInt(m_cfgForm.GetValue(_cfgKey, "0"));
            // If the saved value matches no item and nothing ends up selected, the first entry is
            // used.
            if (_cmb.SelectedIndex < 0) _cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// 상품구분: 0 전체(상품별 합계), 1 상품별(권차/부제), 2 바코드별
        /// </summary>
        private void FillComboProductType()
        {
            foreach (MjComboBox cmb in new MjComboBox[] { cmbProductType4, cmbProductType5, cmbProductType6 })
            {
                cmb.ItemsSource = new List<KeyValuePair<int, string>>
                {
                    new KeyValuePair<int, string>(0, "전체"),
                    new KeyValuePair<int, string>(1, "상품별"),
                    new KeyValuePair<int, string>(2, "바코드별"),
                };
                cmb.SelectedIndex = 0;
            }
        }

        private void btnFindSetup_Click(object sender, RoutedEventArgs e)
        {
            m_FindSetupWindow.ShowDialog(btnFindSetup, HorizontalAlignment.Center);
        }

        /// <summary>
        /// 조회 조건(대여일자, 지점, 분류, 검색어)으로 현재 탭을 조회한다.
        /// </summary>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // Both dates are written into the SQL text as yyyy-MM-dd, and BETWEEN includes both
            // ends.
            string sWHERE = string.Format(" WHERE r.rentdate BETWEEN '{0:yyyy-MM-dd}' AND '{1:yyyy-MM-dd}'", dtpDate.SelectedDate1, dtpDate.SelectedDate2);
            // The office and category filters apply only when the selected value is above 0; 0
            // means all.
            if (GMod.ConvertToInt(cmbOffice.SelectedValue) > 0)
                sWHERE += " AND r.ocode = " + GMod.ConvertToInt(cmbOffice.SelectedValue);
            if (GMod.ConvertToInt(cmbCate.SelectedValue) > 0)
                sWHERE += " AND pd.catecode = " + GMod.ConvertToInt(cmbCate.SelectedValue);
            if (GMod.ConvertToInt(cmbCate2.SelectedValue) > 0)
                sWHERE += " AND pd.catecode2 = " + GMod.ConvertToInt(cmbCate2.SelectedValue);
            // Find text is used only when the find setup has at least one field selected. Its SQL
            // is wrapped in parentheses so any OR inside it stays within the AND chain.
            if (txtFind.Text != string.Empty && m_FindSetupWindow.SelCount() > 0)
                sWHERE += " AND (" + m_FindSetupWindow.GetSQL(txtFind.Text) + ")";

            switch (myTabCtrl.SelectedIndex)
            {
                case 0: Refresh_Sheet1(sWHERE); break;
                case 1: Refresh_Sheet2(sWHERE); break;
                case 2: Refresh_Sheet7(sWHERE); break;
                case 3: Refresh_Sheet3(sWHERE); break;
                case 4: Refresh_Sheet4(sWHERE); break;
                case 5: Refresh_Sheet5(sWHERE); break;
                case 6: Refresh_Sheet6(sWHERE); break;
            }
        }

        /// <summary>
        /// 일자별
        /// </summary>
        private void Refresh_Sheet1(string sWHERE)
        {
            Refresh_SheetDate(dataGrid1, cmbSumType1, chkSubTotalHide1, chkGrandTotalHide1, "%Y-%m-%d", sWHERE);
        }

        /// <summary>
        /// 월별
        /// </summary>
        private void Refresh_Sheet2(string sWHERE)
        {
            Refresh_SheetDate(dataGrid2, cmbSumType2, chkSubTotalHide2, chkGrandTotalHide2, "%Y-%m", sWHERE);
        }

        /// <summary>
        /// 기간(DATE_FORMAT _dateFormat)별 대여 수량/금액. 집계구분 1 고객별, 2 상품별, 3 대분류별, 4 소분류별로 나눈다.
        /// </summary>
        private void Refresh_SheetDate(MjDataGrid _grid, MjComboBox _cmbSumType, CheckBox _chkSubTotalHide, CheckBox _chkGrandTotalHide, string _dateFormat, string sWHERE)
        {
            // The index is used directly as the sum type. At 0 no split column is added, so rows
            // group by period only.
            int sumType = _cmbSumType.SelectedIndex;
            // The same formatted expression is selected, grouped and ordered, so every rent in one
            // day or month falls into one row per split.
            string strDate = "DATE_FORMAT(r.rentdate, '" + _dateFormat + "')";

            string strSQL = " SELECT " + strDate + " AS rentdate, COUNT(r.code) AS rentqty, SUM(r.amount) AS rentamount";
            string strGroup = " GROUP BY " + strDate;
            if (sumType == 1)
            {
                // Only the customer split selects office names, which is why GetSheetFrom joins
                // the office tables only when sumType is 1.
                strSQL += ", c.name AS gubun, c.code1 AS ccode1, c.telno, ro.comp_name AS rentoname, co.comp_name AS joinoname";
                strGroup += ", r.ccode";
            }
            else if (sumType == 2)
            {
                strSQL += ", pm.name AS gubun, ps.bcode";
                // Grouping by r.pscode gives one row per product_status record, each showing its
                // ps.bcode.
                strGroup += ", r.pscode";
            }
            else if (sumType == 3)
            {
                strSQL += ", pc.name AS gubun";
                strGroup += ", pc.code";
            }
            else if (sumType == 4)
            {
                strSQL += ", pc2.name AS gubun";
                strGroup += ", pc2.code";
            }
            strSQL += GetSheetFrom(sumType == 1) + sWHERE + strGroup + " ORDER BY " + strDate;

            // With a failed query or no rows, no total rows are added.
            if (!FillSheet(_grid, strSQL))
                return;

            string[] strSumTotalColumns = new string[] { "rentqty", "rentamount" };
            // Subtotals break on rentdate, so each period gets one subtotal over its split rows.
            // Both helpers add rows to the m_dtTable that FillSheet just filled.
            if (_chkSubTotalHide.IsChecked == false)
                _grid.AddSubTotalRowSingleIndicate(m_dtTable, "rentdate", strSumTotalColumns, Properties.Resources.Str04549, "rentdate", false, null);
            if (_chkGrandTotalHide.IsChecked == false)
                _grid.AddGrandTotalSummaryRow(m_dtTable, "", strSumTotalColumns, Properties.Resources.Str04450, "rentdate");
        }

        /// <summary>
        /// 상품별: 집계구분 1이면 고객별로 나눈다.
        /// </summary>
        private void Refresh_Sheet3(string sWHERE)
        {
            // Index 1 of this combo is the customer split.
            bool byCustomer = cmbSumType3.SelectedIndex == 1;

            string strSQL = " SELECT pm.name AS pname, pc.name AS catename1, pc2.name AS catename2, COUNT(r.code) AS rentqty, SUM(r.amount) AS rentamount";
            if (byCustomer)
                strSQL += ", c.name AS cname, ro.comp_name AS rentoname, co.comp_name AS joinoname";
            strSQL += GetSheetFrom(byCustomer) + sWHERE;
            // Groups by product code, plus customer code when split by customer, and orders by
            // product name.
            strSQL += " GROUP BY pm.code" + (byCustomer ? ", c.code" : "") + " ORDER BY pm.name";

            FillSheet(dataGrid3, strSQL);
        }

        /// <summary>
        /// 대여(r)와 상품(pm, pd, ps), 분류(pc, pc2), 고객(c)을 잇는 FROM. _withOffice면 대여지점(ro), 고객의 지점(co)도 잇는다.
        /// 지점별지정소분류검색을 쓰고 고른 지점에 지정한 소분류가 있으면 그 소분류만.
        /// </summary>
        private string GetSheetFrom(bool _withOffice)
        {
            // Every join here is INNER, so a rent with no matching product detail, status,
            // category or customer is left out of every tab.
            string strFrom = " FROM rent AS r";
            strFrom += " INNER JOIN product_m pm ON r.pcode = pm.code";
            strFrom += " INNER JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode";
            strFrom += " INNER JOIN product_status AS ps ON r.pscode = ps.pscode";
            strFrom += " INNER JOIN product_category AS pc ON pd.catecode = pc.code";
            strFrom += " INNER JOIN product_category2 AS pc2 ON pd.catecode2 = pc2.code";
            strFrom += " INNER JOIN customers AS c ON r.ccode = c.code";
            if (_withOffice)
            {
                strFrom += " INNER JOIN office AS ro ON r.ocode = ro.code";
                // This second office join follows the customer's office, not the rent's office.
                strFrom += " INNER JOIN office AS co ON c.ocode = co.code";
            }

            int ocode = GMod.ConvertToInt(cmbOffice.SelectedValue);
            // When added, this join drops rents whose minor category has no
            // office_x_product_category row for the selected office.
            if (Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정소분류검색사용", "False")) && ProductCategoryTable.GetOfficeXProudctCateogry(ocode))
                strFrom += " INNER JOIN office_x_product_category as opc on pd.catecode2 = opc.prod_cate_code and opc.ocode = " + ocode;

            return strFrom;
        }

        /// <summary>
        /// 조회해서 그리드에 보인다. 자료가 있으면 true
        /// </summary>
        private bool FillSheet(MjDataGrid _grid, string _sql)
        {
            // The wait dialog closes right after the query, before the grid is bound.
            WaitDialog waitDlg = new WaitDialog(this.Owner, Properties.Resources.Str04546);
            m_dtTable = GVar.Db.GetDataTable(_sql, true, false);
            waitDlg.Close();
            // A null table leaves the grid's previous contents in place and returns false.
            if (m_dtTable == null)
                return false;

            _grid.ItemsSource = m_dtTable;
            // A floating message reports either zero rows or success.
            FloatMsg.Show(m_dtTable.Rows.Count == 0 ? Properties.Resources.MSG_ROWS_ZERO : Properties.Resources.MSG_VIEW_SUCC, false, 1000);
            // An empty table is still bound, but false is returned so callers skip the total rows.
            return m_dtTable.Rows.Count > 0;
        }

        private void cmbSumType3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on a first selection, for example when the saved value is
            // applied, so nothing is saved or queried then.
            if (e.RemovedItems.Count == 0) return;
            // Leaving the customer split saves its layout before the columns change, so the layout
            // can be restored when that split is chosen again.
            if (((KeyValuePair<int, string>)e.RemovedItems[0]).Key == 1)
                SaveSumTypeLayout(dataGrid3);

            SetOfficeColumns(dataGrid3, cmbSumType3.SelectedIndex == 1);

            // SelectedValue is the item's key, so the saved text is the index.
            m_cfgForm.SetValue("대여집계현황_상품별집계구분", cmbSumType3.SelectedValue.ToString());
            // Requeries through the button's click after the choice is saved.
            ControlsUtil.PerformClick(btnQuery);
        }

        private void cmbSumType4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) return;

            // This tab has no office columns to toggle, so only the choice is saved.
            m_cfgForm.SetValue("대여집계현황_고객별집계구분", cmbSumType4.SelectedValue.ToString());
            ControlsUtil.PerformClick(btnQuery);
        }

        private void cmbSumType5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) return;
            // 고객별(2), 상품고객별(3)은 한 배치(_1)를 같이 쓴다.
            if (((KeyValuePair<int, string>)e.RemovedItems[0]).Key >= 2)
                SaveSumTypeLayout(dataGrid5);

            // Indexes 2 and 3 are the splits that show office columns.
            SetOfficeColumns(dataGrid5, cmbSumType5.SelectedIndex >= 2);

            m_cfgForm.SetValue("대여집계현황_대분류별집계구분", cmbSumType5.SelectedValue.ToString());
            ControlsUtil.PerformClick(btnQuery);
        }

        private void cmbSumType6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) return;
            // Same layout handling as the major-category tab: keys 2 and 3 are its customer
            // splits.
            if (((KeyValuePair<int, string>)e.RemovedItems[0]).Key >= 2)
                SaveSumTypeLayout(dataGrid6);

            SetOfficeColumns(dataGrid6, cmbSumType6.SelectedIndex >= 2);

            m_cfgForm.SetValue("대여집계현황_소분류별집계구분", cmbSumType6.SelectedValue.ToString());
            ControlsUtil.PerformClick(btnQuery);
        }

        /// <summary>
        /// 고객으로 나누는 구분의 열 배치(보이기, 순서)를 "열이름_1", "열이름_1_idx"에 저장한다.
        /// </summary>
        private void SaveSumTypeLayout(MjDataGrid _grid)
        {
            // Hidden columns store index -1.
            for (int i = 0; i < _grid.Columns.Count; i++)
            {
                // Keys are the column Name plus a suffix; for example, a column named X stores
                // "X_1" = "True" and "X_1_idx" = its visible position.
                m_cfgForm.SetValue(_grid.Columns[i].Name + "_1", _grid.Columns[i].Visible.ToString());
                m_cfgForm.SetValue(_grid.Columns[i].Name + "_1_idx", _grid.Columns[i].Visible ? _grid.Columns[i].VisibleIndex.ToString() : "-1");
            }
        }

        /// <summary>
        /// 지점 열(대여지점, 가입지점): 고객으로 나누면 고를 수 있게 하고 저장한 배치(_1)를 되살리고, 아니면 감춘다.
        /// </summary>
        private void SetOfficeColumns(MjDataGrid _grid, bool _byCustomer)
        {
            // ShowInColumnChooser decides whether the user can pick these columns. Without the
            // split they are hidden and cannot be re-added.
            _grid.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = _byCustomer;
            _grid.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = _byCustomer;
            if (!_byCustomer)
            {
                _grid.Columns.GetColumnByFieldName("rentoname").Visible = false;
                _grid.Columns.GetColumnByFieldName("joinoname").Visible = false;
                return;
            }

            // Restores every column except RowNumber. A column never saved defaults to visible,
            // with index -1.
            for (int i = 0; i < _grid.Columns.Count; i++)
            {
                if (_grid.Columns[i].FieldName == "RowNumber") continue;

                _grid.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(_grid.Columns[i].Name + "_1", true.ToString()));
                if (_grid.Columns[i].Visible)
                    _grid.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(_grid.Columns[i].Name + "_1_idx", "-1"));
            }
        }
    }
}
