/*
 * Switches the monthly summary grid between groupings when the second summary-type combo box
 * changes. When the grouping being left is the customer or product one, it first saves each
 * column's visibility and visible position to m_cfgForm under a per-grouping suffix. It then
 * relabels the gubun header and sets which customer and product columns may be shown or offered in
 * the column chooser. For the customer and product groupings it restores the saved layout. Finally
 * it stores the chosen value and clicks the query button so the grid reloads under the new
 * grouping.
 */
using TorreVex.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using System.Data;
using TorreVex.Modules;
using DevExpress.Xpf.Scheduler.Commands;
using DevExpress.Xpf.Core.Native;

namespace TorreVex {
    /// <summary>
    /// 월별 집계현황 보고서 윈도우 클래스입니다.
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon {
        /// <summary>
        /// Runs the save step before the layout step, so the outgoing grouping's layout is read
        /// from the grid before any column is changed.
        /// </summary>
        private void cmbSumType2_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // With no deselected item there is no outgoing layout to save, so the handler returns
            // without changing columns, storing the value or running a query.
            if (e.RemovedItems.Count == 0) { return; }

            // The outgoing grouping is matched by the item's string form, so these literals must
            // equal exactly what the combo items return from ToString. Leaving any other grouping
            // saves nothing.
            if (e.RemovedItems[0].ToString() == "[1, 고객별]") {
                for (int i = 0; i < dataGrid2.Columns.Count; i++) {
                    m_cfgForm.SetValue(dataGrid2.Columns[i].Name + "_1", dataGrid2.Columns[i].Visible.ToString());
                    // A hidden column stores "-1" as its index. For example, a visible column at
                    // position 3 stores "True" and "3", and a hidden one stores "False" and "-1".
                    m_cfgForm.SetValue(dataGrid2.Columns[i].Name + "_1_idx", dataGrid2.Columns[i].Visible == false ? "-1" : dataGrid2.Columns[i].VisibleIndex.ToString());
                }
            } else if (e.RemovedItems[0].ToString() == "[2, 상품별]") {
                for (int i = 0; i < dataGrid2.Columns.Count; i++) {
                    m_cfgForm.SetValue(dataGrid2.Columns[i].Name + "_2", dataGrid2.Columns[i].Visible.ToString());
                    m_cfgForm.SetValue(dataGrid2.Columns[i].Name + "_2_idx", dataGrid2.Columns[i].Visible == false ? "-1" : dataGrid2.Columns[i].VisibleIndex.ToString());
                }
            }

            // Groupings 0, 3 and 4 hide the five customer and product columns and remove them from
            // the chooser. They do not restore a saved layout, so other columns keep whatever
            // state the previous grouping left.
            if (cmbSumType2.SelectedIndex == 0) {
                dataGrid2.Columns["gubun"].Header         = "구분";

                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible                = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser    = false;

                dataGrid2.Columns.GetColumnByFieldName("telno").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;

                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            } else if (cmbSumType2.SelectedIndex == 1) {
                // Only the chooser flags are set here for ccode1, telno, rentoname and joinoname;
                // their visibility comes from the saved layout in the loop below.
                dataGrid2.Columns["gubun"].Header = "고객명";

                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser    = true;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser     = true;
                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser     = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;

                // The restore runs after the fixed settings above, so bcode is skipped to keep
                // it hidden whatever was saved.
                for (int i = 0; i < dataGrid2.Columns.Count; i++) {
                    // RowNumber is never restored, so it keeps its current visibility and position
                    // in every grouping.
                    if (dataGrid2.Columns[i].FieldName == "RowNumber" || dataGrid2.Columns[i].FieldName == "bcode") { continue; }
                    // With no saved value a column defaults to visible, so the first switch to
                    // this grouping shows every column except RowNumber and bcode.
                    dataGrid2.Columns[i].Visible = bool.Parse(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_1", true.ToString()));

                    if (dataGrid2.Columns[i].Visible) {
                        // The index is only applied to visible columns. A column with no saved
                        // index gets -1.
                        dataGrid2.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_1_idx", "-1"));
                    }
                }
            } else if (cmbSumType2.SelectedIndex == 2) {
                // Mirrors the customer grouping: bcode becomes choosable, and the four customer
                // columns are forced hidden.
                dataGrid2.Columns["gubun"].Header = "상품명";

                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible                = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser    = false;

                dataGrid2.Columns.GetColumnByFieldName("telno").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser     = true;

                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;

                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;

                for (int i = 0; i < dataGrid2.Columns.Count; i++) {
                    // RowNumber keeps its current state here as well.
                    if (dataGrid2.Columns[i].FieldName == "RowNumber") { continue; }
                    // The customer columns hidden above are skipped so they stay hidden.
                    if (dataGrid2.Columns[i].FieldName == "ccode1" || dataGrid2.Columns[i].FieldName == "telno" ||
                        dataGrid2.Columns[i].FieldName == "rentoname" || dataGrid2.Columns[i].FieldName == "joinoname") { continue; }
                    // Reads the "_2" keys written when the product grouping was last left. It
                    // defaults to visible when nothing has been saved yet.
                    dataGrid2.Columns[i].Visible = bool.Parse(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_2", true.ToString()));

                    if (dataGrid2.Columns[i].Visible) {
                        dataGrid2.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_2_idx", "-1"));
                    }
                }
            } else if (cmbSumType2.SelectedIndex == 3) {
                // Same column settings as grouping 0; only the header text differs.
                dataGrid2.Columns["gubun"].Header = "대분류명";

                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible                = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser    = false;

                dataGrid2.Columns.GetColumnByFieldName("telno").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;

                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            } else if (cmbSumType2.SelectedIndex == 4) {
                // Same column settings as groupings 0 and 3, with its own header text.
                dataGrid2.Columns["gubun"].Header = "소분류명";

                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible                = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser    = false;

                dataGrid2.Columns.GetColumnByFieldName("telno").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible                 = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser     = false;

                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;

                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible             = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }

            // Saves the selected value under this key in m_cfgForm after the column layout has
            // been applied.
            m_cfgForm.SetValue("대여집계현황_월별집계구분", cmbSumType2.SelectedValue.ToString());
            // Reruns the query so the grid's data matches the grouping just applied.
            ControlsUtil.PerformClick(btnQuery);
        }
    }
}
