/*
 * Handles a change of grouping in the rental summary report's grouping combo box, reshaping
 * dataGrid1's columns to suit the new grouping and then rerunning the query. Before anything
 * changes, it saves the visibility and order of every column for the grouping being left, if that
 * grouping was by customer or by product. It then sets the gubun header and the fixed visibility
 * of five grouping-specific columns. For the customer and product groupings it also restores the
 * saved layout. The last steps store the chosen grouping in m_cfgForm and click btnQuery.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using MjLib.DB;
using MjLib.DocType;
using TorreVex;
using TorreVex.Modules;
using TorreVex.单据;
using Newtonsoft.Json;
using System.Windows.Interop;
using Config = TorreVex.SystemConfig;
using MjWpfControls;
using TorreVex.单据.BiGrid;
using System.Windows.Forms;
using DevExpress.Xpf.Grid.Printing;
using DevExpress.Printing;

namespace TorreVex {
    /// <summary>
    /// RentTotalReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon {
        /// <summary>
        /// Each step works on dataGrid1 and m_cfgForm. The saving step must come first, because the
        /// later steps overwrite the Visible and VisibleIndex values it reads.
        /// </summary>
        private void cmbSumType1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // With no previously selected item, such as the first selection, nothing is saved, no
            // columns change and no query runs.
            if (e.RemovedItems.Count == 0) {
                return;
            }

            // Only the customer and product groupings have their layouts saved, matched by the
            // removed item's text. Leaving any other grouping saves nothing.
            if (e.RemovedItems[0].ToString() == "[1, 고객별]") {
                for (int i = 0; i < dataGrid1.Columns.Count; i++) {
                    // For example, a column named colA that is visible at position 3 when leaving
                    // the customer grouping is stored as colA_1 = "True" and colA_1_idx = "3". The
                    // "_2" keys below hold the product grouping's layout the same way.
                    m_cfgForm.SetValue(dataGrid1.Columns[i].Name + "_1", dataGrid1.Columns[i].Visible.ToString());
                    // A hidden column gets position "-1", and the restore loops never read it,
                    // because they set VisibleIndex only on visible columns.
                    m_cfgForm.SetValue(dataGrid1.Columns[i].Name + "_1_idx", dataGrid1.Columns[i].Visible ? dataGrid1.Columns[i].VisibleIndex.ToString() : "-1");
                }
            } else if (e.RemovedItems[0].ToString() == "[2, 상품별]") {
                for (int i = 0; i < dataGrid1.Columns.Count; i++) {
                    m_cfgForm.SetValue(dataGrid1.Columns[i].Name + "_2", dataGrid1.Columns[i].Visible.ToString());
                    m_cfgForm.SetValue(dataGrid1.Columns[i].Name + "_2_idx", dataGrid1.Columns[i].Visible ? dataGrid1.Columns[i].VisibleIndex.ToString() : "-1");
                }
            }

            // Groupings 0, 3 and 4 differ only in the gubun header. They hide ccode1, telno,
            // bcode, rentoname and joinoname and remove them from the column chooser, and they
            // leave every other column as it stood before the switch.
            if (cmbSumType1.SelectedIndex == 0) {
                dataGrid1.Columns["gubun"].Header = "구분";
                dataGrid1.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            } else if (cmbSumType1.SelectedIndex == 1) {
                dataGrid1.Columns["gubun"].Header = "고객명";
                // These customer columns become available in the chooser, but whether they show is
                // left to the saved layout applied in the loop below.
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;

                // The saved layout is applied after the fixed settings above, so bcode is
                // skipped to keep it hidden whatever was saved.
                for (int i = 0; i < dataGrid1.Columns.Count; i++) {
                    if (dataGrid1.Columns[i].FieldName != "RowNumber" && dataGrid1.Columns[i].FieldName != "bcode") {
                        // A column with no saved value defaults to visible. On the first switch to
                        // this grouping, every column except RowNumber and bcode is shown.
                        dataGrid1.Columns[i].Visible = bool.Parse(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_1", true.ToString()));
                        if (dataGrid1.Columns[i].Visible) {
                            // A visible column with no saved position gets "-1" as its index.
                            dataGrid1.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            } else if (cmbSumType1.SelectedIndex == 2) {
                dataGrid1.Columns["gubun"].Header = "상품명";
                dataGrid1.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                // Only bcode is offered in the chooser here, while the four customer-specific
                // columns are forced hidden.
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;

                // The loop skips the four customer-specific columns so that a saved "_2" value
                // cannot show them again. RowNumber is also left untouched.
                for (int i = 0; i < dataGrid1.Columns.Count; i++) {
                    if (dataGrid1.Columns[i].FieldName != "RowNumber" && dataGrid1.Columns[i].FieldName != "ccode1" && dataGrid1.Columns[i].FieldName != "telno"
                        && dataGrid1.Columns[i].FieldName != "rentoname" && dataGrid1.Columns[i].FieldName != "joinoname") {
                        dataGrid1.Columns[i].Visible = bool.Parse(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_2", true.ToString()));
                        if (dataGrid1.Columns[i].Visible) {
                            dataGrid1.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_2_idx", "-1"));
                        }
                    }
                }
            } else if (cmbSumType1.SelectedIndex == 3) {
                // The major and minor category groupings restore no saved layout, since none is
                // ever stored for them.
                dataGrid1.Columns["gubun"].Header = "대분류명";
                dataGrid1.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            } else if (cmbSumType1.SelectedIndex == 4) {
                dataGrid1.Columns["gubun"].Header = "소분류명"; 
                dataGrid1.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }

            // The selected grouping value is stored under a fixed key in m_cfgForm, which keeps it
            // alongside the per-column layout keys.
            m_cfgForm.SetValue("대여집계현황_일자별집계구분", cmbSumType1.SelectedValue.ToString());

            // The query is rerun only after the columns are set up, so the reloaded data appears
            // under the new grouping's headers and columns.
            TorreVex.Modules.ControlsUtil.PerformClick(btnQuery);
        }
    }
}
