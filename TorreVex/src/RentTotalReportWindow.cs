/*
 * Handlers for the rent total report window's option controls. Each one saves the user's choice
 * into the m_cfgForm settings store and then simulates a click on btnQuery, so the query button's
 * action runs again with the new setting. The summary-type combo on the year tab also rearranges
 * dataGrid7. Before switching, it saves the column layout of the mode being left. It then hides or
 * offers the mode-specific columns and restores the saved layout for the customer and product
 * modes. The two checkbox handlers save a hide-total or hide-subtotal flag, using a separate
 * settings key for each tab.
 */
using MjWpfControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using System.Data;
using DevExpress.Xpf.Printing;
using System.Windows.Controls.Primitives;

namespace TorreVex
{
    /// <summary>
    /// RentTotalReportWindow 클래스 입니다.
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        /// <summary>
        /// Runs when the year tab's summary type changes. Saving comes first and restoring second,
        /// so each mode with its own layout (customer uses suffix "_1", product uses "_2") gets its
        /// column choices back when it is selected again.
        /// </summary>
        private void cmbSumType7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When nothing was deselected, the handler returns at once. Nothing is saved, no
            // columns change and no query runs.
            if (e.RemovedItems.Count == 0) return;
            // The mode being left is identified by the string form of the removed item, not by an
            // index. Changing the combo item text would stop the layout from being saved.
            if (e.RemovedItems[0].ToString() == @"[1, 고객별]")
            {
                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    // For a hypothetical column named colAmt that is visible at index 3, this
                    // stores "colAmt_1" = "True" and "colAmt_1_idx" = "3". If the column is
                    // hidden, the stored values are "False" and "-1".
                    m_cfgForm.SetValue(dataGrid7.Columns[i].Name + "_1", dataGrid7.Columns[i].Visible.ToString());
                    // A hidden column always stores "-1" as its index. The restore step reads the
                    // index back only when the column is visible.
                    m_cfgForm.SetValue(dataGrid7.Columns[i].Name + "_1_idx", dataGrid7.Columns[i].Visible == true ? dataGrid7.Columns[i].VisibleIndex.ToString() : "-1");
                }
            }
            // Uses the same save as the customer branch, but with suffix "_2", so the customer and
            // product layouts never overwrite each other.
            if (e.RemovedItems[0].ToString() == @"[2, 상품별]")
            {
                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    // Keys are built from the column's Name, not its FieldName, so renaming a
                    // column in the grid definition would orphan its saved values.
                    m_cfgForm.SetValue(dataGrid7.Columns[i].Name + "_2", dataGrid7.Columns[i].Visible.ToString());
                    // The index is stored as the column's current VisibleIndex at the moment the
                    // mode is left.
                    m_cfgForm.SetValue(dataGrid7.Columns[i].Name + "_2_idx", dataGrid7.Columns[i].Visible == true ? dataGrid7.Columns[i].VisibleIndex.ToString() : "-1");
                }
            }

            // Each mode relabels the shared "gubun" column. Modes 0, 3 and 4 hide the five
            // customer and product detail columns and remove them from the column chooser. Only
            // modes 1 and 2 restore a saved layout.
            if (cmbSumType7.SelectedIndex == 0)
            {
                //설정0 : 설정1, 설정2 하지 않고 초기화로 사라지는 것
                ((GridColumn)dataGrid7.Columns["gubun"]).Header = "구분";
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).ShowInColumnChooser = false;

                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).ShowInColumnChooser = false;

                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).ShowInColumnChooser = false;

                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).ShowInColumnChooser = false;

                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).ShowInColumnChooser = false;


            }
            else if (cmbSumType7.SelectedIndex == 1)
            {
                //설정0 : 설정1, 설정2 하지 않고 초기화로 사라지는 것
                ((GridColumn)dataGrid7.Columns["gubun"]).Header = "고객명";
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).ShowInColumnChooser = true;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).ShowInColumnChooser = true;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).ShowInColumnChooser = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).ShowInColumnChooser = true;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).ShowInColumnChooser = true;

                //설정1 : dataGrid 컬럼명_1 를 하여 {True False에서 오기}
                //설정2 : dataGrid 컬럼명_1_idx 를 Convert.ToInt32로 Visible 하나만 한다
                
                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    // RowNumber is skipped, so its visibility is not restored. bcode is skipped so
                    // that it stays hidden in customer mode, as set just above.
                    if (dataGrid7.Columns[i].FieldName != "RowNumber" && dataGrid7.Columns[i].FieldName != "bcode")
                    {
                        // The stored text is parsed with Boolean.Parse, and "True" is passed as
                        // the default argument. A column with no saved entry therefore becomes
                        // visible.
                        dataGrid7.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_1", true.ToString()));

                        // The index is applied only to visible columns, which matches the save
                        // side, where hidden columns store "-1".
                        if (dataGrid7.Columns[i].Visible == true)
                        {
                            // Columns are restored one by one in collection order. Each
                            // VisibleIndex assignment can shift columns already placed, so the
                            // final order depends on this loop order as well as the stored
                            // numbers.
                            dataGrid7.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }

            }
            else if (cmbSumType7.SelectedIndex == 2)
            {
                //설정0 : 설정1, 설정2 하지 않고 초기화로 사라지는 것
                ((GridColumn)dataGrid7.Columns["gubun"]).Header = "상품명";
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).ShowInColumnChooser = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).ShowInColumnChooser = true;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).ShowInColumnChooser = false;

                //설정1 : dataGrid 컬럼명_2 를 하여 {True False에서 오기}
                //설정2 : dataGrid 컬럼명_2_idx 를 Convert.ToInt32로 Visible 하나만 한다

                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    // Product mode skips RowNumber and the four customer-only columns, so those
                    // stay hidden as set just above. bcode is restored here.
                    if (dataGrid7.Columns[i].FieldName != "RowNumber" && dataGrid7.Columns[i].FieldName != "ccode1" && dataGrid7.Columns[i].FieldName != "telno" && dataGrid7.Columns[i].FieldName != "rentoname" && dataGrid7.Columns[i].FieldName != "joinoname")
                    {
                        // Reads the "_2" keys written when product mode was last left, again with
                        // "True" as the default argument.
                        dataGrid7.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_2", true.ToString()));

                        if (dataGrid7.Columns[i].Visible == true)
                        {
                            // Uses the same visible-only rule as the customer branch, here applied
                            // to the "_2_idx" key.
                            dataGrid7.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_2_idx", "-1"));
                        }
                    }
                }

            }
            else if (cmbSumType7.SelectedIndex == 3)
            {
                //설정0 : 설정1, 설정2 하지 않고 초기화로 사라지는 것
                ((GridColumn)dataGrid7.Columns["gubun"]).Header = "대분류명";
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).ShowInColumnChooser = false;
            }
            else if (cmbSumType7.SelectedIndex == 4)
            {
                //설정0 : 설정1, 설정2 하지 않고 초기화로 사라지는 것
                ((GridColumn)dataGrid7.Columns["gubun"]).Header = "소분류명";
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("ccode1")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("telno")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("bcode")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("rentoname")).ShowInColumnChooser = false;
                ((GridColumn)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).Visible = false;
                ((ColumnBase)((GridControl)dataGrid7).Columns.GetColumnByFieldName("joinoname")).ShowInColumnChooser = false;
            }

            // The selected value, not the index, is saved under a fixed key, and this happens
            // after the columns are rearranged. The requery then runs with the new mode already
            // applied to the grid.
            m_cfgForm.SetValue("대여집계현황_년도별집계구분", cmbSumType7.SelectedValue.ToString());
            // Requeries for every selection change that got past the early return, including modes
            // 3 and 4, which restore no layout.
            TorreVex.Modules.ControlsUtil.PerformClick(btnQuery);
        }

        /// <summary>
        /// Saves the grand-total hide flag for the active tab. Tab indices map to differently
        /// numbered controls: tab 2 uses the 7-suffixed checkbox, and tabs 5 and 6 use checkboxes 5
        /// and 6.
        /// </summary>
        private void chkchkGrandTotalHide_Click(object sender, RoutedEventArgs e)
        {
            // The tab index, not the sender, picks which checkbox and key are used. The active tab
            // must therefore match the checkbox that was clicked.
            switch (myTabCtrl.SelectedIndex)
            {
                case 0:
                    m_cfgForm.SetValue("대여집계현황_일자별총합계생략", chkGrandTotalHide1.IsChecked.ToString());
                    break;
                case 1:
                    m_cfgForm.SetValue("대여집계현황_월별총합계생략", chkGrandTotalHide2.IsChecked.ToString());
                    break;
                case 2:
                    m_cfgForm.SetValue("대여집계현황_년도별총합계생략", chkGrandTotalHide7.IsChecked.ToString());
                    break;
                // Tabs 3 and 4 have no case here.
                case 5:
                    m_cfgForm.SetValue("대여집계현황_대분류별총합계생략", chkGrandTotalHide5.IsChecked.ToString());
                    break;
                case 6:
                    m_cfgForm.SetValue("대여집계현황_소분류별총합계생략", chkGrandTotalHide6.IsChecked.ToString());
                    break;
                // Tabs without a case save nothing, but the query still runs below.
                default:
                    break;
            }
            // Requeries after every click, even when no setting was written.
            TorreVex.Modules.ControlsUtil.PerformClick(btnQuery);
        }

        /// <summary>
        /// Works like the grand-total handler, with the same tab-to-checkbox mapping, but for the
        /// subtotal hide flags.
        /// </summary>
        private void chkSubTotalHide_Click(object sender, RoutedEventArgs e)
        {
            // As above, the selected tab decides which subtotal checkbox is read.
            switch (myTabCtrl.SelectedIndex)
            {
                case 0:
                    m_cfgForm.SetValue("대여집계현황_일자별소계생략", chkSubTotalHide1.IsChecked.ToString());
                    break;
                case 1:
                    m_cfgForm.SetValue("대여집계현황_월별소계생략", chkSubTotalHide2.IsChecked.ToString());
                    break;
                // Tab 2 again pairs with the 7-suffixed control, matching cmbSumType7 and
                // dataGrid7 on the same tab.
                case 2:
                    m_cfgForm.SetValue("대여집계현황_년도별소계생략", chkSubTotalHide7.IsChecked.ToString());
                    break;
                case 5:
                    m_cfgForm.SetValue("대여집계현황_대분류별소계생략", chkSubTotalHide5.IsChecked.ToString());
                    break;
                case 6:
                    m_cfgForm.SetValue("대여집계현황_소분류별소계생략", chkSubTotalHide6.IsChecked.ToString());
                    break;
                // Tabs 3 and 4 and any other index fall through without saving.
                default:
                    break;
            }
            // The query runs unconditionally, so a click on an unmapped tab still refreshes the
            // report.
            TorreVex.Modules.ControlsUtil.PerformClick(btnQuery);
        }
    }

}
