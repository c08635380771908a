/*
 * Sets up the window's search fields, combo boxes, date range, check boxes and seven result grids,
 * and runs only after the shared form loading succeeds. The date range comes from a saved
 * StartDateType setting. The check boxes come from the form configuration m_cfgForm. Each grid's
 * columns are set by the current index of its own summary-type combo box, so those combo boxes
 * must already have their selection when this runs. In some modes, the visibility and order of
 * every column except RowNumber are read back from m_cfgForm. A few columns are then forced shown
 * or hidden after that.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using TorreVex.DbObject;
using TorreVex.Modules;
using TorreVex.Properties;
using MjLib.Log;
using MjWpfControls.Window;
using MjWpfForms;
using DevExpress.Xpf.Grid;

namespace TorreVex
{
    /// <summary>
    /// RentTotalReportWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        /// <summary>
        /// Returns false at once when the shared load step fails, so no combo box, date or grid
        /// below is touched; otherwise it runs every step in order and returns true. Parsing errors
        /// from saved settings are not caught here and propagate to the caller.
        /// </summary>
        private bool InitControls()
        {
            // LoadedCommon receives the same form configuration object m_cfgForm that is read
            // again further down for check boxes and column layouts.
            if (!LoadedCommon(m_cfgForm))
            {
                return false;
            }

            // Two search fields are registered on the shared find-setup window, an equality test
            // on r.code and a left-and-right LIKE on r.remarks, and only then are the recently
            // used settings loaded.
            m_FindSetupWindow.AddN("r.code", Resources.Str00270, FindSetupWindow.OperatorType.EQUAL, true);
            m_FindSetupWindow.AddA("r.remarks", Resources.Str00126, FindSetupWindow.OperatorType.LIKE_LEFTRIGHT, false);
            m_FindSetupWindow.LoadRecentSetting();

            m_FindSetupWindow.Owner = Owner;

            // The first category box must be filled before the second, because the second's query
            // casts the first's SelectedValue to int; a null SelectedValue would make that
            // unboxing cast throw NullReferenceException, and a value of another type would throw
            // InvalidCastException.
            FillComboBoxUtil.Fill(cmbCate, ProductCategoryTable.GetFillComboBoxData(0, 0), FillComboBoxUtil.TopItemType.ALL);
            FillComboBoxUtil.Fill(cmbCate2, ProductCategoryTable.GetFillComboBoxData(1, (int)cmbCate.SelectedValue), FillComboBoxUtil.TopItemType.ALL);

            // The office box gets an all top item and receives the logged-in user's office code as
            // its last argument.
            FillComboBoxUtil.Fill(cmbOffice, OfficeTable.GetFillComboBoxData(""), FillComboBoxUtil.TopItemType.ALL, GVar.LoginUser.OfficeCode);

            // When the current authorization does not allow office selection the box is disabled,
            // so the user cannot change its current selection.
            if (GVar.Auth.IsEnabledOfficeComboBox)
            {
                cmbOffice.IsEnabled = true;
            }
            else
            {
                cmbOffice.IsEnabled = false;
            }

            // The end date starts as the current moment. Each StartDateType branch then sets the
            // start, and branches 1 to 3 also overwrite the end with a whole-period boundary. Any
            // other StartDateType leaves SelectedDate1 as it was and only changes the end.
            dtpDate.SelectedDate2 = DateTime.Now;
            // Type 0 goes back a number of days read from the PC configuration, with a default of
            // 0. With a stored value of 30, the start is exactly 30 days before now and keeps the
            // time of day. int.Parse throws if the stored text is not an integer, and a negative
            // value would put the start after the end.
            if (Settings.Default.StartDateType == 0)
            {
                dtpDate.SelectedDate1 = dtpDate.SelectedDate2.AddDays(
                   int.Parse(GVar.ConfigPC.GetValue("대여내역시작일자", "0").ToString()) * -1);
            }
            else if (Settings.Default.StartDateType == 1)
            {
                // Type 1 covers the whole current calendar year, from January 1 to December 31,
                // with both ends at midnight.
                dtpDate.SelectedDate1 = new DateTime(dtpDate.SelectedDate2.Year, 1, 1);
                dtpDate.SelectedDate2 = new DateTime(dtpDate.SelectedDate2.Year, 12, 31);
            }
            else if (Settings.Default.StartDateType == 2)
            {
                // 해당월의 마지막날
                int lastDay = DateTime.DaysInMonth(dtpDate.SelectedDate2.Year, dtpDate.SelectedDate2.Month);
                // Type 2 covers the current month, from its first day to lastDay. DaysInMonth
                // accounts for month length and leap years, so February gives 28 or 29 and April
                // gives 30.
                dtpDate.SelectedDate1 = new DateTime(dtpDate.SelectedDate2.Year, dtpDate.SelectedDate2.Month, 1);
                dtpDate.SelectedDate2 = new DateTime(dtpDate.SelectedDate2.Year, dtpDate.SelectedDate2.Month, lastDay);
            }
            else if (Settings.Default.StartDateType == 3)
            {
                // Type 3 covers the current quarter. The start month is ((month - 1) / 3) * 3 + 1
                // with integer division, so month 8 gives (7 / 3) * 3 + 1 = 7, month 3 gives 1 and
                // month 12 gives 10.
                dtpDate.SelectedDate1 = new DateTime(dtpDate.SelectedDate2.Year, ((dtpDate.SelectedDate2.Month - 1) / 3) * 3 + 1, 1);
                // The quarter's last month is the start month + 2, which is at most 12 because the
                // start month is always 1, 4, 7 or 10. For example, start month 7 gives month 9
                // with 30 days, so the range ends on the 30th.
                int lastDay = DateTime.DaysInMonth(dtpDate.SelectedDate1.Year, dtpDate.SelectedDate1.Month + 2);
                dtpDate.SelectedDate2 = new DateTime(dtpDate.SelectedDate1.Year, dtpDate.SelectedDate1.Month + 2, lastDay);
            }
            InitSpread();
            // 상품구분 콤보박스 값 설정
            FillComboProductType();

            // Each subtotal check box is restored from its own form configuration key, with
            // "False" as the default. Boolean.Parse accepts only true or false text, ignoring case
            // and surrounding white space, and throws FormatException for anything else.
            chkSubTotalHide1.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_일자별소계생략", false.ToString()));
            chkSubTotalHide2.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_월별소계생략", false.ToString()));
            chkSubTotalHide5.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_대분류별소계생략", false.ToString()));
            chkSubTotalHide6.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_소분류별소계생략", false.ToString()));
            chkSubTotalHide7.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_년도별소계생략", false.ToString()));

            // The grand total check boxes follow the same rule with their own keys, so a subtotal
            // and a grand total of the same kind are stored and restored independently.
            chkGrandTotalHide1.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_일자별총합계생략", false.ToString()));
            chkGrandTotalHide2.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_월별총합계생략", false.ToString()));
            chkGrandTotalHide5.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_대분류별총합계생략", false.ToString()));
            chkGrandTotalHide6.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_소분류별총합계생략", false.ToString()));
            chkGrandTotalHide7.IsChecked = Boolean.Parse(m_cfgForm.GetValue("대여집계현황_년도별총합계생략", false.ToString()));

            // The rentdate_count column of the fourth grid is shown, and offered in the column
            // chooser, only for three database user names. The middle test uses Contains, so any
            // user name that includes that text matches. The other two tests need an exact match.
            // All three comparisons are case-sensitive.
            if (GVar.Db.DbUser.Equals("synerix") || GVar.Db.DbUser.Contains("norsario") || GVar.Db.DbUser.Equals("velvofen"))
            {
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").Visible = true;
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").ShowInColumnChooser = true;

                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").Visible = true;
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").ShowInColumnChooser = true;
            }
            else
            {
                // For every other database user the column is both hidden and removed from the
                // column chooser, so it cannot be brought back from the grid's own UI.
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").Visible = false;
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").ShowInColumnChooser = false;

                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").Visible = false;
                dataGrid4.Columns.GetColumnByFieldName("rentdate_count").ShowInColumnChooser = false;
            }
            #region 일자검색 관련

            // Indexes 0, 3 and 4 only rename the gubun header and hide five columns: ccode1,
            // telno, bcode, rentoname and joinoname. Those columns are also taken out of the
            // column chooser. An index outside 0 to 4, including -1 for no selection, leaves the
            // first grid unchanged.
            if (cmbSumType1.SelectedIndex == 0)
            {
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
            }
            else if (cmbSumType1.SelectedIndex == 1)
            {
                // Index 1 restores a saved layout for every column except RowNumber. Visibility
                // comes from the key made of the column's Name plus "_1", defaulting to true. A
                // visible column's position comes from Name plus "_1_idx", defaulting to -1. The
                // keys use Name, not FieldName, so changing a column's Name loses its saved state.
                dataGrid1.Columns["gubun"].Header = "고객명";
                for (int i = 0; i < dataGrid1.Columns.Count; i++)
                {
                    if (dataGrid1.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid1.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_1", true.ToString()));

                        // The saved position is read only for visible columns, so a hidden column
                        // keeps whatever VisibleIndex it already had.
                        if (dataGrid1.Columns[i].Visible == true)
                        {
                            dataGrid1.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
                // After the loop, ccode1, telno, rentoname and joinoname are offered in the
                // chooser and keep their loaded visibility. bcode is forced hidden, overriding any
                // saved value. If this ran before the loop, the saved setting could show bcode
                // again.
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
            }
            else if (cmbSumType1.SelectedIndex == 2)
            {
                // Index 2 follows index 1 with the "_2" suffix, so the index 1 and index 2 layouts
                // are stored under separate keys for the same column names.
                dataGrid1.Columns["gubun"].Header = "상품명";
                for (int i = 0; i < dataGrid1.Columns.Count; i++)
                {
                    if (dataGrid1.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid1.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_2", true.ToString()));

                        if (dataGrid1.Columns[i].Visible == true)
                        {
                            dataGrid1.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid1.Columns[i].Name + "_2_idx", "-1"));
                        }
                    }
                }
                // Here the customer-side columns ccode1, telno, rentoname and joinoname are forced
                // hidden after the loop. Only bcode keeps its loaded visibility and is offered in
                // the chooser.
                dataGrid1.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = true;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid1.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType1.SelectedIndex == 3)
            {
                // Index 3 has no saved layout; it keeps each column's current visibility except
                // the five fixed columns, which are hidden.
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
            }
            else if (cmbSumType1.SelectedIndex == 4)
            {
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
            #endregion

            // The second grid repeats the first grid's rules, keyed on cmbSumType2, with the same
            // headers, columns and key suffixes. All keys are built from just the column Name and
            // a suffix in the one m_cfgForm. So this grid shares saved entries with any other grid
            // whose columns carry the same Name.
            if (cmbSumType2.SelectedIndex == 0)
            {
                dataGrid2.Columns["gubun"].Header = "구분";
                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType2.SelectedIndex == 1)
            {
                // As in the first grid, the saved layout is applied before the fixed overrides
                // that follow, so bcode ends hidden whatever was saved.
                dataGrid2.Columns["gubun"].Header = "고객명";
                for (int i = 0; i < dataGrid2.Columns.Count; i++)
                {
                    if (dataGrid2.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid2.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid2.Columns[i].Visible == true)
                        {
                            dataGrid2.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = true;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = true;
                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
            }
            else if (cmbSumType2.SelectedIndex == 2)
            {
                // Index 2 reads the "_2" keys and then hides the customer-side columns, leaving
                // bcode as loaded.
                dataGrid2.Columns["gubun"].Header = "상품명";
                for (int i = 0; i < dataGrid2.Columns.Count; i++)
                {
                    if (dataGrid2.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid2.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_2", true.ToString()));

                        if (dataGrid2.Columns[i].Visible == true)
                        {
                            dataGrid2.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid2.Columns[i].Name + "_2_idx", "-1"));
                        }
                    }
                }
                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = true;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType2.SelectedIndex == 3)
            {
                dataGrid2.Columns["gubun"].Header = "대분류명";
                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType2.SelectedIndex == 4)
            {
                // Index 4 matches indexes 0 and 3 apart from the header text.
                dataGrid2.Columns["gubun"].Header = "소분류명";
                dataGrid2.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid2.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }



            #region 년도별 검색 관련

            // The seventh grid follows the same five-mode scheme through cmbSumType7, with the
            // same columns, overrides and key suffixes.
            if (cmbSumType7.SelectedIndex == 0)
            {
                dataGrid7.Columns["gubun"].Header = "구분";
                dataGrid7.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType7.SelectedIndex == 1)
            {
                // Index 1 restores the "_1" layout and then forces only bcode hidden.
                dataGrid7.Columns["gubun"].Header = "고객명";
                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    if (dataGrid7.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid7.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid7.Columns[i].Visible == true)
                        {
                            dataGrid7.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
                dataGrid7.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = true;
                dataGrid7.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = true;
                dataGrid7.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
            }
            else if (cmbSumType7.SelectedIndex == 2)
            {
                // Index 2 restores the "_2" layout and then forces the customer-side columns
                // hidden.
                dataGrid7.Columns["gubun"].Header = "상품명";
                for (int i = 0; i < dataGrid7.Columns.Count; i++)
                {
                    if (dataGrid7.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid7.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_2", true.ToString()));

                        if (dataGrid7.Columns[i].Visible == true)
                        {
                            dataGrid7.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid7.Columns[i].Name + "_2_idx", "-1"));
                        }
                    }
                }
                dataGrid7.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = true;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType7.SelectedIndex == 3)
            {
                dataGrid7.Columns["gubun"].Header = "대분류명";
                dataGrid7.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType7.SelectedIndex == 4)
            {
                dataGrid7.Columns["gubun"].Header = "소분류명";
                dataGrid7.Columns.GetColumnByFieldName("ccode1").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("ccode1").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("telno").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("bcode").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid7.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }


            #endregion


            #region 운전자별 검색 관련

            // The third grid has two modes. Index 0 hides rentoname and joinoname. Index 1 offers
            // those two columns in the chooser and then restores every non-RowNumber column from
            // the "_1" keys, so their visibility comes only from the saved values, shown by
            // default.
            if (cmbSumType3.SelectedIndex == 0)
            {
                dataGrid3.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid3.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid3.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid3.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType3.SelectedIndex == 1)
            {
                // The chooser flags are set before the loop; the loop itself sets only Visible and
                // VisibleIndex.
                dataGrid3.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid3.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
                for (int i = 0; i < dataGrid3.Columns.Count; i++)
                {
                    if (dataGrid3.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid3.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid3.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid3.Columns[i].Visible == true)
                        {
                            dataGrid3.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid3.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            }
            #endregion

            #region 출근일별 검색 관련

            // The fifth grid hides rentoname and joinoname, including from the chooser, for both
            // index 0 and index 1.
            if (cmbSumType5.SelectedIndex == 0)
            {
                dataGrid5.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid5.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType5.SelectedIndex == 1)
            {
                dataGrid5.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid5.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType5.SelectedIndex == 2)
            {
                // Index 2 offers the two columns in the chooser and restores the saved "_1" layout
                // for every non-RowNumber column.
                dataGrid5.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
                for (int i = 0; i < dataGrid5.Columns.Count; i++)
                {
                    if (dataGrid5.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid5.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid5.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid5.Columns[i].Visible == true)
                        {
                            dataGrid5.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid5.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            }
            else if (cmbSumType5.SelectedIndex == 3)
            {
                // Index 3 also reads the "_1" keys, not "_2", so indexes 2 and 3 save and restore
                // one shared layout for this grid.
                dataGrid5.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid5.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
                for (int i = 0; i < dataGrid5.Columns.Count; i++)
                {
                    if (dataGrid5.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid5.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid5.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid5.Columns[i].Visible == true)
                        {
                            dataGrid5.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid5.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            }
            #endregion


            #region 운전자출근일별 검색 관련

            // The sixth grid uses the same four-mode scheme as the fifth, keyed on cmbSumType6:
            // indexes 0 and 1 hide the two columns, and indexes 2 and 3 restore the "_1" layout.
            if (cmbSumType6.SelectedIndex == 0)
            {
                dataGrid6.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid6.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType6.SelectedIndex == 1)
            {
                dataGrid6.Columns.GetColumnByFieldName("rentoname").Visible = false;
                dataGrid6.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = false;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").Visible = false;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = false;
            }
            else if (cmbSumType6.SelectedIndex == 2)
            {
                dataGrid6.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
                for (int i = 0; i < dataGrid6.Columns.Count; i++)
                {
                    if(dataGrid6.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid6.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid6.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid6.Columns[i].Visible == true)
                        {
                            dataGrid6.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid6.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            }
            else if (cmbSumType6.SelectedIndex == 3)
            {
                // As in the fifth grid, index 3 shares the "_1" keys with index 2 rather than
                // using a separate suffix.
                dataGrid6.Columns.GetColumnByFieldName("rentoname").ShowInColumnChooser = true;
                dataGrid6.Columns.GetColumnByFieldName("joinoname").ShowInColumnChooser = true;
                for (int i = 0; i < dataGrid6.Columns.Count; i++)
                {
                    if (dataGrid6.Columns[i].FieldName != "RowNumber")
                    {
                        dataGrid6.Columns[i].Visible = Boolean.Parse(m_cfgForm.GetValue(dataGrid6.Columns[i].Name + "_1", true.ToString()));

                        if (dataGrid6.Columns[i].Visible == true)
                        {
                            dataGrid6.Columns[i].VisibleIndex = Convert.ToInt32(m_cfgForm.GetValue(dataGrid6.Columns[i].Name + "_1_idx", "-1"));
                        }
                    }
                }
            }
            #endregion

            // Returns true only after every search field, combo box, date, check box and grid step
            // above has run without throwing.
            return true;
        }
    }
}
