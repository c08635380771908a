/*
 * Builds and runs grouped rental summary queries for four report tabs, plus two small input
 * handlers. Each Refresh_Sheet method builds a FROM/JOIN fragment over rent, product, status,
 * category and customer tables, then appends the caller's WHERE text. It puts a SELECT list in
 * front and GROUP BY keys after, both chosen by that tab's combo boxes. The SQL goes to
 * GVar.Db.GetDataTable, the result lands in the shared m_dtTable field and is bound to the tab's
 * grid, and tabs 5 to 7 then add subtotal and grand-total rows.
 */
using TorreVex.DbObject;
using TorreVex.Modules;
using MjLib;
using MjLib.DB;
using MjWpfControls;
using MjWpfForms;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace TorreVex
{
    /// <summary>
    /// RentTotalReportWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        /// <summary>
        /// Builds a per-customer rental summary for tab 4. sWHERE is appended straight after the
        /// joins, so it must carry its own leading space and WHERE keyword, or be empty. The result
        /// replaces whatever m_dtTable held from an earlier query.
        /// </summary>
        private void Refresh_Sheet4(string sWHERE)
        {
            string strSQL = string.Empty;
            string strTempSQL = string.Empty;
            string strGroupStatement = string.Empty;
            string view_join_on = string.Empty;

            bool b_indi_category = false;

            // Boolean.Parse accepts only "True" or "False" in any letter case, so any other stored
            // text for this configuration key throws before the wait dialog exists. With the key
            // absent, the "False" default leaves the per-office category join off.
            if(Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정소분류검색사용", "False")))
            {
                // SelectedValue is dereferenced without a null check here, so when the flag is on
                // an office must already be selected.
                b_indi_category = ProductCategoryTable.GetOfficeXProudctCateogry(GMod.ConvertToInt(cmbOffice.SelectedValue.ToString()));
            }
            // The dialog is opened before the query and closed separately on each exit path below:
            // exception, null table, empty result and non-empty result.
            WaitDialog waitDlg = new WaitDialog(this.Owner, Properties.Resources.Str04546);
            strTempSQL = " FROM " + view_join_on + "rent AS r";
            strTempSQL += " INNER JOIN product_m pm ON r.pcode = pm.code";
            strTempSQL += " INNER JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode";
            strTempSQL += " INNER JOIN product_status AS ps ON r.pscode = ps.pscode";
            strTempSQL += " INNER JOIN product_category AS pc ON pd.catecode = pc.code";
            strTempSQL += " INNER JOIN product_category2 AS pc2 ON pd.catecode2 = pc2.code";
            strTempSQL += " INNER JOIN customers AS c ON r.ccode = c.code";

            // The two office aliases are joined only for sum type 1, and the SELECT adds
            // ro.comp_name and co.comp_name only for the same index. Both conditions must change
            // together, or the query names aliases that were never joined.
            if (cmbSumType4.SelectedIndex == 1)
            {
                strTempSQL += " INNER JOIN office AS ro ON r.ocode = ro.code";
                strTempSQL += " INNER JOIN office AS co ON c.ocode = co.code";
            }

            if (b_indi_category)
            {
                // This inner join keeps only rows whose subcategory (catecode2) is mapped to the
                // selected office. The office id goes through GMod.ConvertToInt, so it is spliced
                // into the SQL as a number.
                strTempSQL += " INNER JOIN office_x_product_category as opc on pd.catecode2 = opc.prod_cate_code and opc.ocode = " + GMod.ConvertToInt(cmbOffice.SelectedValue?.ToString());
            }

            strTempSQL += sWHERE;

            // COUNT(c.code) counts joined rental rows per group, because the inner join to
            // customers makes c.code non-null on every row. rentdate_count counts distinct rental
            // dates. For example, three rentals on two dates give rentqty 3 and rentdate_count 2.
            strSQL = " SELECT c.name AS cname, c.telno, COUNT(c.code) AS rentqty, ps.bcode, SUM(r.amount) AS rentamount";
            strSQL += ", COUNT(DISTINCT rentdate) AS rentdate_count";
            if (cmbSumType4.SelectedIndex == 1)
            {
                // MySQL IF picks the bare product name when seriesname is empty, otherwise name
                // plus series in parentheses. For example, "Drill" with series "X2" shows as
                // "Drill(X2)".
                strSQL += " , IF(pd.seriesname = '', pm.name, CONCAT(pm.name, '(', pd.seriesname , ')')) AS pname_visible";
            }

            //상품별, 시리얼번호별-상품명 포함
            if (!cmbProductType4.SelectedValue.ToString().Equals("0"))
            {
                strSQL += ", pd.seriesno, pd.seriesname";
            }

            //바코드별
            if (cmbProductType4.SelectedValue.ToString().Equals("2"))
            {
                strSQL += ", ps.bcode";
            }

            if (cmbSumType4.SelectedIndex == 1)
            {
                strSQL += ", ro.comp_name AS rentoname, co.comp_name AS joinoname";
            }
            strSQL += strTempSQL;

            // Grouping starts at the customer code. For sum type 1 the product-type value then
            // narrows the groups further, by product code, product plus detail code, or status
            // code.
            strSQL += " GROUP BY c.code";

            if (cmbSumType4.SelectedIndex == 1)
            {
                //전체
                if (cmbProductType4.SelectedValue.ToString().Equals("0"))
                {
                    strSQL += ", ps.pcode";
                }
                //상품별
                else if (cmbProductType4.SelectedValue.ToString().Equals("1"))
                {
                    strSQL += ", ps.pcode, ps.pdcode";
                }
                //바코드별
                else if (cmbProductType4.SelectedValue.ToString().Equals("2"))
                {
                    strSQL += ", ps.pscode";
                }
            }
            strSQL += strGroupStatement;

            try
            {
                // The two flags passed to GetDataTable are library options. Any exception is
                // reported through GMod.ExceptionCommon and ends the refresh with the grid left
                // unchanged.
                m_dtTable = GVar.Db.GetDataTable(strSQL, true, false);
            }
            catch (Exception ex)
            {
                waitDlg.Close();
                GMod.ExceptionCommon(ex, true);
                return;
            }

            if (m_dtTable == null)
            {
                waitDlg.Close();
                return;
            }

            // An empty result still falls through, so the grid is bound to the empty table and its
            // previous rows disappear.
            if (m_dtTable.Rows.Count == 0)
            {
                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_ROWS_ZERO, false, 1000);
            }

            // The DataTable is bound directly, so later changes to m_dtTable's rows show up in
            // this grid.
            dataGrid4.ItemsSource = m_dtTable;

            if (m_dtTable.Rows.Count > 0)
            {
                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_VIEW_SUCC, false, 1000);
            }

        }

        /// <summary>
        /// Builds a summary for tab 5 grouped by the main category (pc.code). Unlike tab 4, both
        /// office aliases are always joined and always selected. cmbSumType5 adds keys: index 1
        /// adds status code, 2 adds customer, 3 adds both.
        /// </summary>
        private void Refresh_Sheet5(string sWHERE)
        {
            string strSQL = string.Empty;
            string strTempSQL = string.Empty;
            string strGroupStatement = string.Empty;
            WaitDialog waitDlg = new WaitDialog(this.Owner, Properties.Resources.Str04546);
            string view_join_on = string.Empty;

            bool b_indi_category = false;

            if (Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정소분류검색사용", "False")))
            {
                b_indi_category = ProductCategoryTable.GetOfficeXProudctCateogry(GMod.ConvertToInt(cmbOffice.SelectedValue.ToString()));
            }

            strTempSQL = " FROM " + view_join_on + "rent AS r";
            strTempSQL += " INNER JOIN product_m pm ON r.pcode = pm.code";
            strTempSQL += " INNER JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode";
            strTempSQL += " INNER JOIN product_status AS ps ON r.pscode = ps.pscode";
            strTempSQL += " INNER JOIN product_category AS pc ON pd.catecode = pc.code";
            strTempSQL += " INNER JOIN product_category2 AS pc2 ON pd.catecode2 = pc2.code";
            strTempSQL += " INNER JOIN customers AS c ON r.ccode = c.code";

            strTempSQL += " INNER JOIN office AS ro ON r.ocode = ro.code";
            strTempSQL += " INNER JOIN office AS co ON c.ocode = co.code";

            if (b_indi_category)
            {
                strTempSQL += " INNER JOIN office_x_product_category as opc on pd.catecode2 = opc.prod_cate_code and opc.ocode = " + GMod.ConvertToInt(cmbOffice.SelectedValue?.ToString());
            }

            strTempSQL += sWHERE;

            // COUNT(pc.code) counts joined rental rows per group. SUM(r.amount) totals their
            // amounts, and these two columns are the ones the subtotal rows below add up.
            strSQL = " SELECT pc.name AS catename1, pm.name AS pname, COUNT(pc.code) AS rentqty, SUM(r.amount) AS rentamount";

            //상품별, 시리얼번호별-상품명 포함
            if (!cmbProductType5.SelectedValue.ToString().Equals("0"))
            {
                strSQL += ", pd.seriesno, pd.seriesname";
            }

            //바코드별
            if (cmbProductType5.SelectedValue.ToString().Equals("2"))
            {
                strSQL += ", ps.bcode";
            }

            // The customer name is selected exactly when c.code is among the GROUP BY keys
            // (indices 2 and 3). The display name is selected when ps.pscode is a key (indices 1
            // and 3).
            if (cmbSumType5.SelectedIndex == 2 || cmbSumType5.SelectedIndex == 3)
            {
                strSQL += ", c.name AS cname";
            }

            if (cmbSumType5.SelectedIndex == 1 || cmbSumType5.SelectedIndex == 3)
            {
                strSQL += " , IF(pd.seriesname = '', pm.name, CONCAT(pm.name, '(', pd.seriesname , ')')) AS pname_visible";
            }
            
            strSQL += ", ro.comp_name AS rentoname, co.comp_name AS joinoname";
            strSQL += strTempSQL;

            // With cmbSumType5 at index 3 the final grouping is "GROUP BY pc.code, ps.pscode,
            // c.code", one row per category, status code and customer.
            strSQL += " GROUP BY pc.code";

            if (cmbSumType5.SelectedIndex == 1)
            {
                strSQL += ", ps.pscode";
            }
            else if (cmbSumType5.SelectedIndex == 2)
            {
                strSQL += ", c.code";
            }
            else if (cmbSumType5.SelectedIndex == 3)
            {
                strSQL += ", ps.pscode";
                strSQL += ", c.code";
            }

            strSQL += strGroupStatement;

            try
            {
                m_dtTable = GVar.Db.GetDataTable(strSQL, true, false);
            }
            catch (Exception ex)
            {
                waitDlg.Close();
                GMod.ExceptionCommon(ex, true);
                return;
            }

            if (m_dtTable == null)
            {
                waitDlg.Close();
                return;
            }

            if (m_dtTable.Rows.Count == 0)
            {
                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_ROWS_ZERO, false, 1000);
            }

            dataGrid5.ItemsSource = m_dtTable;

            // Totals are added only for a non-empty result. The wait dialog closes after them, so
            // it stays up while they are built.
            if (m_dtTable.Rows.Count > 0)
            {
                // Subtotals group on catename1 and sum rentqty and rentamount; the label text
                // comes from resources.
                string strGroup = "catename1";
                string sWindowTotalTitle = Properties.Resources.Str04549;
                string strColumn = "catename1";
                string[] strSumTotalColumns = new string[] { "rentqty", "rentamount" };

                // IsChecked is a nullable bool, so an indeterminate (null) checkbox is not equal
                // to false and suppresses the rows, just like a checked one.
                if (chkSubTotalHide5.IsChecked == false)
                    dataGrid5.AddSubTotalRowSingleIndicate(m_dtTable, strGroup, strSumTotalColumns,
                        sWindowTotalTitle, strColumn, false, null);
                if (chkGrandTotalHide5.IsChecked == false)
                    dataGrid5.AddGrandTotalSummaryRow(m_dtTable, "", strSumTotalColumns, Properties.Resources.Str04450, strColumn);

                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_VIEW_SUCC, false, 1000);
            }
        }

        /// <summary>
        /// Builds the same kind of summary for tab 6, but grouped by subcategory (pc2.code) with
        /// subtotals on catename2. Office aliases are joined and selected only for sum types 2 and
        /// 3, the same indices that add customer grouping.
        /// </summary>
        private void Refresh_Sheet6(string sWHERE)
        {
            string strSQL = string.Empty;
            string strTempSQL = string.Empty;
            string strGroupStatement = string.Empty;
            string view_join_on = string.Empty;

            bool b_indi_category = false;

            if (Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정소분류검색사용", "False")))
            {
                b_indi_category = ProductCategoryTable.GetOfficeXProudctCateogry(GMod.ConvertToInt(cmbOffice.SelectedValue.ToString()));
            }

            WaitDialog waitDlg = new WaitDialog(this.Owner, Properties.Resources.Str04546);
            strTempSQL = " FROM " + view_join_on + "rent AS r";
            strTempSQL += " INNER JOIN product_m pm ON r.pcode = pm.code";
            strTempSQL += " INNER JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode";
            strTempSQL += " INNER JOIN product_status AS ps ON r.pscode = ps.pscode";
            strTempSQL += " INNER JOIN product_category AS pc ON pd.catecode = pc.code";
            strTempSQL += " INNER JOIN product_category2 AS pc2 ON pd.catecode2 = pc2.code";
            strTempSQL += " INNER JOIN customers AS c ON r.ccode = c.code";
            // This join condition must match the one guarding the office columns in the SELECT
            // further down, since both rely on the ro and co aliases.
            if (cmbSumType6.SelectedIndex == 2 || cmbSumType6.SelectedIndex == 3)
            {
                strTempSQL += " INNER JOIN office AS ro ON r.ocode = ro.code";
                strTempSQL += " INNER JOIN office AS co ON c.ocode = co.code";
            }

            if (b_indi_category)
            {
                strTempSQL += " INNER JOIN office_x_product_category as opc on pd.catecode2 = opc.prod_cate_code and opc.ocode = " + GMod.ConvertToInt(cmbOffice.SelectedValue?.ToString());
            }

            strTempSQL += sWHERE;

            // COUNT(pc.code) still counts rental rows here even though grouping is by subcategory,
            // because every joined row has a main category.
            strSQL = " SELECT pc2.name AS catename2, pm.name AS pname, COUNT(pc.code) AS rentqty, SUM(r.amount) AS rentamount";

            //상품별, 시리얼번호별-상품명 포함
            if (!cmbProductType6.SelectedValue.ToString().Equals("0"))
            {
                strSQL += ", pd.seriesno, pd.seriesname";
            }

            //바코드별
            if (cmbProductType6.SelectedValue.ToString().Equals("2"))
            {
                strSQL += ", ps.bcode";
            }
            if (cmbSumType6.SelectedIndex == 2 || cmbSumType6.SelectedIndex == 3)
            {
                strSQL += ", c.name AS cname";
            }

            if (cmbSumType6.SelectedIndex == 1 || cmbSumType6.SelectedIndex == 3)
            {
                strSQL += " , IF(pd.seriesname = '', pm.name, CONCAT(pm.name, '(', pd.seriesname , ')')) AS pname_visible";
            }

            if (cmbSumType6.SelectedIndex == 2 || cmbSumType6.SelectedIndex == 3)
            {
                strSQL += ", ro.comp_name AS rentoname, co.comp_name AS joinoname";
            }
            strSQL += strTempSQL;

            // Extra keys follow the same index scheme as tab 5: 1 adds status code, 2 adds
            // customer, 3 adds both.
            strSQL += " GROUP BY pc2.code";

            if (cmbSumType6.SelectedIndex == 1)
            {
                strSQL += ", ps.pscode";
            }
            else if (cmbSumType6.SelectedIndex == 2)
            {
                strSQL += ", c.code";
            }
            else if (cmbSumType6.SelectedIndex == 3)
            {
                strSQL += ", ps.pscode";
                strSQL += ", c.code";
            }

            strSQL += strGroupStatement;

            try
            {
                m_dtTable = GVar.Db.GetDataTable(strSQL, true, false);
            }
            catch (Exception ex)
            {
                waitDlg.Close();
                GMod.ExceptionCommon(ex, true);
                return;
            }

            if (m_dtTable == null)
            {
                waitDlg.Close();
                return;
            }

            if (m_dtTable.Rows.Count == 0)
            {
                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_ROWS_ZERO, false, 1000);
            }

            dataGrid6.ItemsSource = m_dtTable;

            if (m_dtTable.Rows.Count > 0)
            {
                string strGroup = "catename2";
                string sWindowTotalTitle = Properties.Resources.Str04549;
                string strColumn = "catename2";
                string[] strSumTotalColumns = new string[] { "rentqty", "rentamount" };

                if (chkSubTotalHide6.IsChecked == false)
                    dataGrid6.AddSubTotalRowSingleIndicate(m_dtTable, strGroup, strSumTotalColumns,
                        sWindowTotalTitle, strColumn, false, null);
                // The grand-total row sums the same two columns as the subtotals and uses
                // catename2 as the label column.
                if (chkGrandTotalHide6.IsChecked == false)
                    dataGrid6.AddGrandTotalSummaryRow(m_dtTable, "", strSumTotalColumns, Properties.Resources.Str04450, strColumn);

                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_VIEW_SUCC, false, 1000);
            }
        }

        /// <summary>
        /// Builds a per-year rental summary for tab 7, optionally split further by customer, status
        /// code, main category or subcategory through cmbSumType7. Product master is aliased p here
        /// rather than pm.
        /// </summary>
        private void Refresh_Sheet7(string sWHERE)
        {
            string strSQL = string.Empty;
            string strTempSQL = string.Empty;
            string strGroupStatement = string.Empty;
            string strDate = string.Empty;
            string view_join_on = string.Empty;

            bool b_indi_category = false;

            if (Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정소분류검색사용", "False")))
            {
                b_indi_category = ProductCategoryTable.GetOfficeXProudctCateogry(GMod.ConvertToInt(cmbOffice.SelectedValue.ToString()));
            }

            // strDate is spliced into the SQL as a column name in both the SELECT and the GROUP
            // BY, so it must stay a plain rent column.
            if (cmbDate.SelectedIndex == 0)
                strDate = "rentdate";
            else
                strDate = "rentdate";

            WaitDialog waitDlg = new WaitDialog(this.Owner, Properties.Resources.Str04546);
            strTempSQL = " FROM " + view_join_on + "rent AS r";
            strTempSQL += " INNER JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode";
            strTempSQL += " INNER JOIN product_status AS ps ON r.pscode = ps.pscode";
            strTempSQL += " INNER JOIN product_m as p ON r.pcode = p.code";
            strTempSQL += " INNER JOIN product_category AS pc ON pd.catecode = pc.code";
            strTempSQL += " INNER JOIN product_category2 AS pc2 ON pd.catecode2 = pc2.code";
            strTempSQL += " INNER JOIN customers AS c ON r.ccode = c.code";
            if (cmbSumType7.SelectedIndex == 1)
            {
                strTempSQL += " INNER JOIN office AS ro ON r.ocode = ro.code";
                strTempSQL += " INNER JOIN office AS co ON c.ocode = co.code";
            }

            if (b_indi_category)
            {
                strTempSQL += " INNER JOIN office_x_product_category as opc on pd.catecode2 = opc.prod_cate_code and opc.ocode = " + GMod.ConvertToInt(cmbOffice.SelectedValue?.ToString());
            }

            strTempSQL += sWHERE;

            // DATE_FORMAT with '%Y' keeps only the four-digit year, so all rentals of one year
            // share a bucket. The result reuses the alias rentdate, which the subtotal code below
            // groups on.
            strSQL = " SELECT DATE_FORMAT(r." + strDate + ", '%Y') AS rentdate, COUNT(" + strDate + ") AS rentqty, SUM(r.amount) AS rentamount";

            // Each split puts its label into a common gubun column, so the grid can show one label
            // column whichever split is picked. Index 0 adds no label and leaves one row per year.
            if (cmbSumType7.SelectedIndex == 1)
            {
                strSQL += ", c.name AS gubun";
                strSQL += ", c.code1 AS ccode1, c.telno";
            }
            else if (cmbSumType7.SelectedIndex == 2)
            {
                strSQL += ", p.name AS gubun";
                strSQL += ", ps.bcode";
            }
            else if (cmbSumType7.SelectedIndex == 3)
            {
                strSQL += ", pc.name AS gubun";
            }
            else if (cmbSumType7.SelectedIndex == 4)//소분류별
            {
                strSQL += ", pc2.name AS gubun";
            }

            // The office names are selected only for sum type 1, matching the conditional office
            // joins above.
            if (cmbSumType7.SelectedIndex == 1)
            {
                strSQL += ", ro.comp_name AS rentoname, co.comp_name AS joinoname";
            }
            strSQL += strTempSQL;

            // The year expression is repeated rather than using the alias, so GROUP BY buckets by
            // year exactly as the SELECT shows it.
            strSQL += " GROUP BY DATE_FORMAT(r." + strDate + ", '%Y')";

            // Each extra key matches the gubun source chosen above: r.ccode with customer name,
            // r.pscode with status code and barcode, pc.code or pc2.code with the category names.
            if (cmbSumType7.SelectedIndex == 1)
            {
                strSQL += ", r.ccode";
            }
            else if (cmbSumType7.SelectedIndex == 2)
            {
                strSQL += ", r.pscode";
            }
            else if (cmbSumType7.SelectedIndex == 3)
            {
                strSQL += ", pc.code";
            }
            else if (cmbSumType7.SelectedIndex == 4)
            {
                strSQL += ", pc2.code";
            }

            strSQL += strGroupStatement;

            try
            {
                m_dtTable = GVar.Db.GetDataTable(strSQL, true, false);
            }
            catch (Exception ex)
            {
                waitDlg.Close();
                GMod.ExceptionCommon(ex, true);
                return;
            }

            if (m_dtTable == null)
            {
                waitDlg.Close();
                return;
            }

            if (m_dtTable.Rows.Count == 0)
            {
                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_ROWS_ZERO, false, 1000);
            }

            dataGrid7.ItemsSource = m_dtTable;

            if (m_dtTable.Rows.Count > 0)
            {
                // Subtotals group on the year column, giving one total per year when the rows are
                // further split.
                string strGroup = "rentdate";
                string sWindowTotalTitle = Properties.Resources.Str04549;
                string strColumn = "rentdate";
                string[] strSumTotalColumns = new string[] { "rentqty", "rentamount" };

                if (chkSubTotalHide7.IsChecked == false)
                    dataGrid7.AddSubTotalRowSingleIndicate(m_dtTable, strGroup, strSumTotalColumns,
                        sWindowTotalTitle, strColumn, false, null);
                if (chkGrandTotalHide7.IsChecked == false)
                    dataGrid7.AddGrandTotalSummaryRow(m_dtTable, "", strSumTotalColumns, Properties.Resources.Str04450, strColumn);

                waitDlg.Close();
                FloatMsg.Show(Properties.Resources.MSG_VIEW_SUCC, false, 1000);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Pressing Enter in the search box runs the query button's click.
        /// </summary>
        private void txtFind_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                ControlsUtil.PerformClick(btnQuery);
                // Marking the key handled stops Enter from being processed further after the query
                // has been triggered.
                e.Handled = true;
            }
        }
    }
}
