/*
 * Queries rent totals and shows them in seven tabs, each with its own grid, view, model and
 * sum-type combo. The constructor wires the controls, fills the date-kind and category combos, and
 * loads the manager categories from the server, whose codes are kept in _loadtotalcode for later
 * queries. A query goes through RequestData: tab index 6 uses ReqTotalReport2 and every other tab
 * uses ReqTotalReport, with the same arguments. Initialize then rebuilds headers and layouts, and
 * only the selected tab's table is bound. Printing, the total-hide checkboxes and tab switching
 * all decide what to act on from myTabCtrl.SelectedIndex, not from the sender. _BID is shared
 * between the office menu and every query.
 */
using DevExpress.Xpf.Core;
using MjWpfControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using MjWpfControls.Db;
using MjWpfControls.Util;
using TorreVex.Util;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using TorreVex.UI.Reports;

namespace TorreVex
{
    /// <summary>
    /// RentTotalReportWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        /// <summary>
        /// InitializeComponent must run first because the controls that are wired and filled next
        /// are created there. InitPreload fills the combos before InitLoaded's Loaded handler sets
        /// their SelectedIndex values.
        /// </summary>
        public RentTotalReportWindow()
        {
            InitializeComponent();
            WireLayoutEvents();

            InitPreload();
            InitLoaded();
        }

        // 화면 컨트롤 이벤트 연결
        private void WireLayoutEvents()
        {
            btnQuery.Click += btnQuery_Click;
            btnPrint.Click += btnPrint_Click;
            btnExcel.Click += btnExcel_Click;
            btnClose.Click += btnClose_Click;

            // Changing cmbCate enables or disables cmbCate2, and RequestData reads cmbCate2 only
            // when cmbCate is at index 0.
            cmbCate.SelectionChanged += cmbCate_SelectionChanged;
            myTabCtrl.SelectionChanged += myTabCtrl_SelectionChanged;

            cmbSumType1.SelectionChanged += cmbSumType1_SelectionChanged;
            // The same two total-hide handlers are shared by the checkboxes of tabs 0, 1, 4, 5 and
            // 6; the handler picks the view by the selected tab. Tabs 2 and 3 have no total-hide
            // checkboxes.
            chkSubTotalHide1.Click += chkSubTotalHide_Click;
            chkGrandTotalHide1.Click += chkchkGrandTotalHide_Click;

            cmbSumType2.SelectionChanged += cmbSumType2_SelectionChanged;
            chkSubTotalHide2.Click += chkSubTotalHide_Click;
            chkGrandTotalHide2.Click += chkchkGrandTotalHide_Click;

            cmbSumType7.SelectionChanged += cmbSumType7_SelectionChanged;
            chkSubTotalHide7.Click += chkSubTotalHide_Click;
            chkGrandTotalHide7.Click += chkchkGrandTotalHide_Click;

            // Tabs 2 to 5 have product-type combos that rebuild a paired combo when changed: 3
            // with 4, and 5 with 6.
            cmbSumType3.SelectionChanged += cmbSumType3_SelectionChanged;
            cmbProductType3.SelectionChanged += cmbProductType3_SelectionChanged;

            cmbSumType4.SelectionChanged += cmbSumType4_SelectionChanged;
            cmbProductType4.SelectionChanged += cmbProductType4_SelectionChanged;

            cmbSumType5.SelectionChanged += cmbSumType5_SelectionChanged;
            cmbProductType5.SelectionChanged += cmbProductType5_SelectionChanged;
            chkSubTotalHide5.Click += chkSubTotalHide_Click;
            chkGrandTotalHide5.Click += chkchkGrandTotalHide_Click;

            cmbSumType6.SelectionChanged += cmbSumType6_SelectionChanged;
            cmbProductType6.SelectionChanged += cmbProductType6_SelectionChanged;
            chkSubTotalHide6.Click += chkSubTotalHide_Click;
            chkGrandTotalHide6.Click += chkchkGrandTotalHide_Click;
        }

        /// <summary>
        /// RequestData sends cmbDate.SelectedIndex and cmbCate.SelectedIndex to the server, so the
        /// order in which items are added here sets the index each option stands for.
        /// </summary>
        private void InitPreload()
        {
            // 날짜검색조건
            cmbDate.Items.Add(CodeMessage.ToMessage("Code13")); // 배송일
            cmbDate.Items.Add(CodeMessage.ToMessage("Code14")); // 출고대상일
            cmbDate.Items.Add(CodeMessage.ToMessage("Code25")); // 회수완료일.... 회수구분이 만족하는 것들만..
            cmbDate.Items.Add(CodeMessage.ToMessage("Code64")); // 회수예정일..

            // 분류
            cmbCate.Items.Add(CodeMessage.ToMessage("Code95")); // 관리자분류
            cmbCate.Items.Add(CodeMessage.ToMessage("Code96")); // 전체분류

            // 관리자 분류 api로 서버에서 가져오기..
            DataSet ds = DbRequester.GetRoadMallCode();
            if (ds == null)
                return;

            // The result is expected to hold a table named "ds1".
            DataTable dt1 = ds.Tables["ds1"];
            foreach (DataRow row in dt1.Rows)
            {
                // Each row appends its name to cmbCate2 and its code to _loadtotalcode in the same
                // step, so both grow in row order. RequestData reads the code at the combo index
                // minus one and treats combo index 0 as no code.
                string str = row["bname"].ToStr();
                cmbCate2.Items.Add(str);

                string bcode = row["bcode"].ToStr();
                _loadtotalcode.Add(bcode);
            }
        }
        /// <summary>
        /// Runs each time the window is loaded. It stores this window in the main window's fields
        /// and resets every filter to its default. Both ends of the date range are set to
        /// PreferenceCommon.RealToday.
        /// </summary>
        private void InitLoaded()
        {
            this.Loaded += (s, e) =>
            {
                MainWindow.CurrentWindow._formClose = true;
                MainWindow.CurrentWindow._saveFormObj = this;

                // If setting this index changes the selection, it raises cmbCate_SelectionChanged,
                // which enables cmbCate2 and selects its first item.
                cmbCate.SelectedIndex = 0;
                cmbCate2.SelectedIndex = 0;
                // Clearing the office selection does not touch _BID; _BID is set only when the
                // office menu opens or an item in it is picked.
                cmbOffice.SelectedIndex = -1;
                cmbDate.SelectedIndex = 0;
                dtpDate.SettleYmdFromTo(PreferenceCommon.RealToday, PreferenceCommon.RealToday);
                chkSubTotalHide1.IsChecked = false;
                chkSubTotalHide2.IsChecked = false;
                chkSubTotalHide5.IsChecked = false;
                chkSubTotalHide6.IsChecked = false;
                chkSubTotalHide7.IsChecked = false;
                chkGrandTotalHide1.IsChecked = false;
                chkGrandTotalHide2.IsChecked = false;
                chkGrandTotalHide5.IsChecked = false;
                chkGrandTotalHide6.IsChecked = false;
                chkGrandTotalHide7.IsChecked = false;

                this.Title = "임대현황";
            };
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            RequestData();
        }

        // 인쇄
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            ReportTotal rpt = new ReportTotal();
            rpt.ExportOptions.Xls.SheetName = "임대현황";

            DataTable dt = null;
            if (myTabCtrl.SelectedIndex == 0)
            {
                rpt.LY여신거래.DataBinding += LY여신거래_DataBinding;
                dt = dataview1.ExportEx(rpt, dataGrid1, eDevExportType.xlsx);
            }
            else if (myTabCtrl.SelectedIndex == 1)
            {
                rpt.LY구분여신거래.DataBinding += LY구분여신거래_DataBinding;
                dt = dataview2.ExportEx(rpt, dataGrid2, eDevExportType.xlsx);
            }
            else if (myTabCtrl.SelectedIndex == 6)
            {
                // Tab 6 uses the same layout as tab 1, but its handler looks for a different label
                // name.
                rpt.LY구분여신거래.DataBinding += LY구분여신거래_DataBinding1;
                dt = dataview7.ExportEx(rpt, dataGrid7, eDevExportType.xlsx);
            }

            //▶ user
            rpt.RequestParameters = false;
            rpt.parameterCompany.Value = _model1.WsDisplay;

            // parameterReport is 0 for tab 0 and 1 for tab 1. For tab 6 it is 6 - 5 = 1, the same
            // value as tab 1, which matches the layout attached above.
            if (myTabCtrl.SelectedIndex == 0)
                rpt.parameterReport.Value = myTabCtrl.SelectedIndex;
            else if (myTabCtrl.SelectedIndex == 1)
                rpt.parameterReport.Value = myTabCtrl.SelectedIndex;
            else if (myTabCtrl.SelectedIndex == 6)
                rpt.parameterReport.Value = myTabCtrl.SelectedIndex - 5;


            // This local string hides the cmbDate combo box inside this method. It gathers
            // bracketed filter labels: the date range appears only when both ends are filled, and
            // each text filter appears only when it is not empty.
            string cmbDate = string.Empty;
            string from = _model1.SDateTime;
            string to = _model1.EDateTime;
            if (!from.Em() && !to.Em())
                cmbDate += "[입력일자:" + from + "-" + to + "]";
            if (this.fbProductStatus.TxtValue.Length > 0)
                cmbDate += "[판매상태:" + fbProductStatus.TxtValue + "]";
            if (this.fbCustomer.TxtValue.Length > 0)
                cmbDate += "[거래처:" + fbCustomer.TxtValue + "]";

            // A message box is shown first; answering No returns before anything is printed.
            if (Utils.Msg("test~~~~~~ 색상 확인~~~~~") == MessageBoxResult.No)
            {
                return;
            }


            if (myTabCtrl.SelectedIndex == 0)
                dataview1.PrintEx(rpt, dataGrid1);
            else if (myTabCtrl.SelectedIndex == 1)
                dataview2.PrintEx(rpt, dataGrid2);
            else if (myTabCtrl.SelectedIndex == 6)
                dataview7.PrintEx(rpt, dataGrid7);
        }

        // LY여신거래
        private void LY여신거래_DataBinding(object sender, EventArgs e)
        {
            // FindControl is called with true, so it also searches nested controls for the named
            // label. If no control has that name, nothing changes. If a control has that name but
            // is not an XRLabel, the cast throws.
            XRLabel lb = new XRLabel();
            XRControl ctrl = (XRControl)sender;
            lb = (XRLabel)ctrl.FindControl("xrLabel2047", true);
            if(lb == null)
                return;
            // A RecordNumber summary that runs per group makes the label show a row counter that
            // restarts at 1 in every group.
            lb.SummaryRunning = SummaryRunning.Group;
            lb.Summary = new XRSummary(SummaryRunning.Group, DevExpress.XtraReports.UI.SummaryFunc.RecordNumber, "");
        }

        // LY구분여신거래
        private void LY구분여신거래_DataBinding(object sender, EventArgs e)
        {
            // Works like LY여신거래_DataBinding, but looks for a different label name in the tab-1
            // layout.
            XRLabel lb = new XRLabel();
            XRControl ctrl = (XRControl)sender;
            lb = (XRLabel)ctrl.FindControl("xrLabel110", true);
            if (lb == null)
                return;
            lb.SummaryRunning = SummaryRunning.Group;
            lb.Summary = new XRSummary(SummaryRunning.Group, DevExpress.XtraReports.UI.SummaryFunc.RecordNumber, "");
        }

        // LY구분여신거래
        private void LY구분여신거래_DataBinding1(object sender, EventArgs e)
        {
            // Used for tab 6. It uses the same layout as tab 1 but looks for its own label name.
            XRLabel lb = new XRLabel();
            XRControl ctrl = (XRControl)sender;
            lb = (XRLabel)ctrl.FindControl("xrLabel621", true);
            if (lb == null)
                return;
            lb.SummaryRunning = SummaryRunning.Group;
            lb.Summary = new XRSummary(SummaryRunning.Group, DevExpress.XtraReports.UI.SummaryFunc.RecordNumber, "");
        }

        private void btnAllSelect_Click(object sender, RoutedEventArgs e)
        {
            // For tabs 0 to 2 these placeholders are replaced by that tab's grid and view. For any
            // other tab, the new empty GridControl and TableView are what get exported.
            GridControl dg = new DevExpress.Xpf.Grid.GridControl();
            TableView view = new TableView();

            if (myTabCtrl.SelectedIndex == 0)
            {
                dg = dataGrid1;
                view = dataview1;
            }
            else if (myTabCtrl.SelectedIndex == 1)
            {
                dg = dataGrid2;
                view = dataview2;
            }
            else if (myTabCtrl.SelectedIndex == 2)
            {
                dg = dataGrid3;
                view = datavie3;
            }

            // The sender must be a MenuItem whose Tag is a ValueDescriptionItem, and its Value is
            // cast to eDevExportType to pick the export format.
            ValueDescriptionItem item = (sender as MenuItem).Tag as ValueDescriptionItem;
            DevExport.Export(dg, view, (eDevExportType)item.Value);
        }

        private void cmbSumType1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the sum type removes all grouping from that tab's grid, so grouping starts
            // again from a flat grid.
            dataGrid1.UngroupAll();
        }
        private void cmbSumType2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid2.UngroupAll();
        }
        private void cmbSumType3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid3.UngroupAll();
        }

        private void cmbProductType3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds cmbProductType4 from this combo, then resets this combo to its first item.
            // The handler is detached while the index is set, so the reset does not raise this
            // handler again and rebuild a second time.
            MakeMjComboBox_ValueComboBox(cmbProductType3, cmbProductType4);
            cmbProductType3.SelectionChanged -= cmbProductType3_SelectionChanged;
            cmbProductType3.SelectedIndex = 0;
            cmbProductType3.SelectionChanged += cmbProductType3_SelectionChanged;
        }
        // 수주탭-품목선택차량 콤보선택
        private void cmbProductType4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same pattern as the tab-2 combo, but it rebuilds cmbProductType3 through
            // MakeMjComboBox instead.
            MakeMjComboBox(cmbProductType4, cmbProductType3);
            cmbProductType4.SelectionChanged -= cmbProductType4_SelectionChanged;
            cmbProductType4.SelectedIndex = 0;
            cmbProductType4.SelectionChanged += cmbProductType4_SelectionChanged;
        }

        // 수주탭-차량선택품목 콤보선택
        private void cmbProductType6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds cmbProductType5 from this combo and resets this combo to index 0 with the
            // handler detached, so the reset does not run this handler again.
            MakeMjComboBox(cmbProductType6, cmbProductType5);
            cmbProductType6.SelectionChanged -= cmbProductType6_SelectionChanged;
            cmbProductType6.SelectedIndex = 0;
            cmbProductType6.SelectionChanged += cmbProductType6_SelectionChanged;
        }
        private void cmbSumType4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid4.UngroupAll();
        }

        // 수주탭-차량선택품목 콤보선택
        private void cmbProductType5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is the mirror of the cmbProductType6 handler: it rebuilds cmbProductType6 and
            // then resets itself under a detached handler.
            MakeMjComboBox(cmbProductType5, cmbProductType6);
            cmbProductType5.SelectionChanged -= cmbProductType5_SelectionChanged;
            cmbProductType5.SelectedIndex = 0;
            cmbProductType5.SelectionChanged += cmbProductType5_SelectionChanged;
        }

        // 탑승자순위탭-품목보기 콤보선택
        private void cmbProductType6_SelectionChanged_age(object sender, SelectionChangedEventArgs e)
        {
            // Does the same rebuild as cmbProductType6_SelectionChanged but leaves the selection
            // as it is, so there is no handler to detach.
            MakeMjComboBox(cmbProductType6, cmbProductType5);
        }
        private void cmbSumType5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid5.UngroupAll();
        }

        private void cmbSumType6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid6.UngroupAll();
        }

        private void cmbSumType7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataGrid7.UngroupAll();
        }

        private void chkSubTotalHide_Click(object sender, RoutedEventArgs e)
        {
            // Picks the view and both checkboxes of the selected tab and passes them on. Tabs 2
            // and 3 fall through every branch, so a click there changes nothing.
            if (myTabCtrl.SelectedIndex == 0)
                SetShowFixedTotalSummary(dataview1, chkSubTotalHide1, chkGrandTotalHide1);
            else if (myTabCtrl.SelectedIndex == 1)
                SetShowFixedTotalSummary(dataview2, chkSubTotalHide2, chkGrandTotalHide2);
            else if (myTabCtrl.SelectedIndex == 4)
                SetShowFixedTotalSummary(dataview5, chkSubTotalHide5, chkGrandTotalHide5);
            else if (myTabCtrl.SelectedIndex == 5)
                SetShowFixedTotalSummary(dataview6, chkSubTotalHide6, chkGrandTotalHide6);
            else if (myTabCtrl.SelectedIndex == 6)
                SetShowFixedTotalSummary(dataview7, chkSubTotalHide7, chkGrandTotalHide7);
        }

        private void chkchkGrandTotalHide_Click(object sender, RoutedEventArgs e)
        {
            // Like the subtotal handler, but it passes only the grand-total checkbox of the
            // selected tab. Tabs 2 and 3 are again left out.
            if (myTabCtrl.SelectedIndex == 0)
                SetShowTotalSummary(dataview1, chkGrandTotalHide1);
            else if (myTabCtrl.SelectedIndex == 1)
                SetShowTotalSummary(dataview2, chkGrandTotalHide2);
            else if (myTabCtrl.SelectedIndex == 4)
                SetShowTotalSummary(dataview5, chkGrandTotalHide5);
            else if (myTabCtrl.SelectedIndex == 5)
                SetShowTotalSummary(dataview6, chkGrandTotalHide6);
            else if (myTabCtrl.SelectedIndex == 6)
                SetShowTotalSummary(dataview7, chkGrandTotalHide7);
        }

        private void myTabCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Grids 1 to 6 are ungrouped each time the selected tab changes.
            dataGrid1.UngroupAll();
            dataGrid2.UngroupAll();
            dataGrid3.UngroupAll();
            dataGrid4.UngroupAll();
            dataGrid5.UngroupAll();
            dataGrid6.UngroupAll();

            // Setting IsChecked from code does not raise Click, so these resets do not call
            // SetShowTotalSummary or SetShowFixedTotalSummary themselves.
            chkGrandTotalHide1.IsChecked = false;
            chkGrandTotalHide2.IsChecked = false;
            chkGrandTotalHide5.IsChecked = false;
            chkGrandTotalHide6.IsChecked = false;
            chkGrandTotalHide7.IsChecked = false;

            chkSubTotalHide1.IsChecked = false;
            chkSubTotalHide2.IsChecked = false;
            chkSubTotalHide5.IsChecked = false;
            chkSubTotalHide6.IsChecked = false;
            chkSubTotalHide7.IsChecked = false;
        }

        /// <summary>
        /// The office ID sent with every query. It stays empty until the office menu is opened, and
        /// after that it holds the default or the picked office.
        /// </summary>
        string _BID = string.Empty;
        // 사무실선택
        private void mnu_root_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // Each time the submenu opens, the office menu is rebuilt with ck_Office as the item
            // callback. The combo shows the current business name, and _BID falls back to
            // PreferenceCommon.BID until an item is picked.
            MakeMjComboBox(cmbOffice, null, ck_Office);

            cmbOffice.IsEditable = true;
            cmbOffice.IsReadOnly = true;
            cmbOffice.Text = PreferenceCommon.BizName;
            _BID = PreferenceCommon.BID;
        }
        public void ck_Office(MenuItem menu)
        {
            // The editable and read-only flags set when the menu opens are cleared here, so the
            // combo goes back to normal item display.
            cmbOffice.IsEditable = false;
            cmbOffice.IsReadOnly = false;

            // The picked menu item's Tag holds a ValueDescriptionItem, and its value becomes the
            // office ID for the next query.
            string sBID = (menu.Tag as ValueDescriptionItem).Value.Str();
            _BID = sBID;
        }

        private void cmbCate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //관리자 분류
            if (cmbCate.SelectedIndex == 0)
            {
                // Both branches reset cmbCate2 to its first item when it has any. Index 0 of
                // cmbCate enables cmbCate2; the other option disables it because that category is
                // then ignored.
                if (cmbCate2.Items.Count > 0)
                    cmbCate2.SelectedIndex = 0;
                cmbCate2.IsEnabled = true;
            }
            // 전체분류
            else
            {
                if (cmbCate2.Items.Count > 0)
                    cmbCate2.SelectedIndex = 0;
                cmbCate2.IsEnabled = false;
            }
        }

        private void btnExcel_Click(object sender, RoutedEventArgs e)
        {
            Utils.Msg("test~~~~~~ 색상 확인~~~~~");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window.
            this.Close();
        }
    }

    /// <summary>
    /// 판매현황관련
    /// </summary>
    public partial class RentTotalReportWindow : MdiChildCommon
    {
        // 관리자 분류 코드
        List<string> _loadtotalcode = new List<string>();
        string _doc_type = "SELL";

        // 검색버튼
        void RequestData()
        {
            // ccode stays empty when cmbCate is not at index 0 or when cmbCate2 is at index 0.
            // Otherwise cmbCate2 index k sends _loadtotalcode[k - 1]; for example, index 3 sends
            // _loadtotalcode[2].
            string ccode = string.Empty;
            if (cmbCate.SelectedIndex == 0)
            {
                ccode = cmbCate2.SelectedIndex == 0 ? string.Empty : _loadtotalcode[cmbCate2.SelectedIndex - 1];
            }

            DataSet ds;
            // Tab 6 calls ReqTotalReport2 and every other tab calls ReqTotalReport. Both take the
            // category mode, office ID, date-kind index, category code and the two dates formatted
            // by ToStringYMD.
            if (myTabCtrl.SelectedIndex == 6)
                ds = DbRequester.ReqTotalReport2
                (cmbCate.SelectedIndex,
                _BID,
                cmbDate.SelectedIndex,
                ccode,
                dtpDate.DtpFrm.SelectedDateTime.ToStringYMD(),
                dtpDate.DtpTo.SelectedDateTime.ToStringYMD());
            else
                ds = DbRequester.ReqTotalReport
                (cmbCate.SelectedIndex,
                _BID,
                cmbDate.SelectedIndex,
                ccode,
                dtpDate.DtpFrm.SelectedDateTime.ToStringYMD(),
                dtpDate.DtpTo.SelectedDateTime.ToStringYMD());

            // A null result returns without touching any grid, so all grids keep the data from the
            // previous query.
            if (ds == null)
                return;

            // Headers and layouts of all grids are rebuilt on every query before the selected
            // tab's table is checked. If that table then turns out to be missing, the layouts have
            // already been rebuilt.
            Initialize(ds);
            // 임대현황
            if (myTabCtrl.SelectedIndex == 0)
            {
                // Each branch checks only its own table, shows a message and returns if it is
                // absent, so only the selected tab's grid gets new data.
                if (ds.Tables["ds1"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }
                // Resetting the sum type to 0 raises the sum-type handler if the index changes,
                // which ungroups the grid before its items are filled and new data is bound.
                cmbSumType1.SelectedIndex = 0;
                MakComboBox_SumType(cmbSumType1, "fk_rent_companyinfo", "join_name_outsource_multi");
                dataGrid1.ItemsSource = ds.Tables["ds1"];

            }
            // 임대기간
            else if (myTabCtrl.SelectedIndex == 1)
            {
                if (ds.Tables["ds2"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }
                cmbSumType2.SelectedIndex = 0;
                    MakComboBox_SumType(cmbSumType2, "fk_rent_companyinfo", "join_name_outsource_multi");
                dataGrid2.ItemsSource = ds.Tables["ds2"];
            }
            else if (myTabCtrl.SelectedIndex == 2)
            {
                if (ds.Tables["ds3"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }
                cmbSumType3.SelectedIndex = 0;
                cmbProductType3.SelectedIndex = 0;

                // The product combo is filled from the full ds3 table before the bundle rows are
                // removed. That removal affects only the table taken from dss and bound to the
                // grid.
                MakeMjComboBox_MapChange
                   (cmbProductType3, ds.Tables["ds3"], _DataSettings.code_category, "pcode", "pname");

                MakeMjComboBox_ValueComboBox(cmbProductType3, cmbProductType4);

                MOneTimeDataTable dss = new MOneTimeDataTable();
                // Rows with isbundle = 'Y' are deleted from the table held by dss, and that table
                // is what the grid binds to.
                dss.SetDataTable(ds.Tables["ds3"]); // <-- 번들 삭제하고
                dss.DeleteRows("isbundle = 'Y'", dss.GetDataTable()); // <-- 재 쿼리

                MakComboBox_SumType(cmbSumType3, "fk_rent_companyinfo", "join_name_outsource");
                dataGrid3.ItemsSource = dss.GetDataTable();
            }
            else if (myTabCtrl.SelectedIndex == 3)
            {
                if (ds.Tables["ds4"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }

                DataTable dt;


                //차량별 수주현황
                cmbSumType4.SelectedIndex = 0;
                cmbProductType4.SelectedIndex = 0;

                // ToTable with true keeps only distinct combinations of the category column,
                // pcode, pname and rentcode. The combo therefore gets one entry per product
                // combination, not one per rent row. The category column is "ccode" when
                // ProductConvertOnlyCode is set, and _DataSettings.code_category otherwise.
                dt = ds.Tables["ds4"].Copy()
                    .DefaultView.ToTable
                    (true, PreferenceCommon.ProductConvertOnlyCode ? "ccode" : _DataSettings.code_category, "pcode", "pname", "rentcode");

                MakeMjComboBox_MapChange
                    (cmbProductType4, dt, PreferenceCommon.ProductConvertOnlyCode ? "ccode" : _DataSettings.code_category, "pcode", "pname");

                MakeMjComboBox_ValueComboBox(cmbProductType4, cmbProductType3, true);

                MOneTimeDataTable dss = new MOneTimeDataTable();
                dss.SetDataTable(ds.Tables["ds4"]); // <-- 번들 삭제하고
                dss.DeleteRows("isbundle = 'Y'", dss.GetDataTable()); // <-- 재 쿼리

                MakComboBox_SumType(cmbSumType4, "fk_rent_companyinfo", "join_name_outsource");
                dataGrid4.ItemsSource = dss.GetDataTable();


            }
            else if (myTabCtrl.SelectedIndex == 4)
            {
                if (ds.Tables["ds5"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }
                cmbSumType5.SelectedIndex = 0;
                cmbProductType5.SelectedIndex = 0;
                
                MakeMjComboBox_MapChange
                   (cmbProductType5, ds.Tables["ds5"], _DataSettings.code_category, "pcode", "pname");

                MakeMjComboBox_ValueComboBox(cmbProductType5, cmbProductType6);


                MOneTimeDataTable dss = new MOneTimeDataTable();
                dss.SetDataTable(ds.Tables["ds5"]); // <-- 번들 삭제하고
                dss.DeleteRows("isbundle = 'Y'", dss.GetDataTable()); // <-- 재 쿼리

                // Tabs 4 and 5 group by "cname" and also pass the category column. Tabs 0 to 3 and
                // 6 group by company info instead.
                MakComboBox_SumType(cmbSumType5, "cname", "join_name_outsource", PreferenceCommon.ProductConvertOnlyCode ? "ccode" : _DataSettings.code_category);
                dataGrid5.ItemsSource = dss.GetDataTable();
            }
            else if (myTabCtrl.SelectedIndex == 5)
            {
                if (ds.Tables["ds6"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }

                cmbSumType6.SelectedIndex = 0;
                cmbProductType6.SelectedIndex = 0;

                string category = string.Empty;
                    // The category column is worked out once here and used for both the product
                    // combo and the sum-type combo.
                    category = PreferenceCommon.ProductConvertOnlyCode ? "ccode" : _DataSettings.code_category;

                MakeMjComboBox_MapChange
                   (cmbProductType6, ds.Tables["ds6"], category, "pcode", "pname");

                MakeMjComboBox_ValueComboBox(cmbProductType6, cmbProductType5);


                MOneTimeDataTable dss = new MOneTimeDataTable();
                dss.SetDataTable(ds.Tables["ds6"]); // <-- 번들 삭제하고
                dss.DeleteRows("isbundle = 'Y'", dss.GetDataTable()); // <-- 재 쿼리

                MakComboBox_SumType(cmbSumType6, "cname", "join_name_outsource", category);

                dataGrid6.ItemsSource = dss.GetDataTable();
            }
            else if(myTabCtrl.SelectedIndex == 6)
            {
                // For tab 6 the ReqTotalReport2 result is read from "ds1", the same table name tab
                // 0 uses from ReqTotalReport.
                if (ds.Tables["ds1"] == null)
                {
                    MessageWindow.Show(""); // 이거는 서버상태
                    return;
                }
                
                cmbSumType7.SelectedIndex = 0;
                MakComboBox_SumType(cmbSumType7, "fk_rent_companyinfo", "join_name_outsource_multi");
                dataGrid7.ItemsSource = ds.Tables["ds1"];
            }
        }

        // 전체선택행 호출
        protected override void OnReturn()
        {
            // Only tabs 0, 2 and 3 refresh the main window's navigation service; on any other tab
            // this does nothing.
            switch (myTabCtrl.SelectedIndex)
            {
                case 0: MainWindow.CurrentWindow.NavigationService.Refresh(); break;
                case 2: MainWindow.CurrentWindow.NavigationService.Refresh(); break;
                case 3: MainWindow.CurrentWindow.NavigationService.Refresh(); break;
            }
        }

        // 임대현황
        void Initialize(DataSet ds)
        {
            // Grids 1, 2, 5, 6 and 7 get fixed header types.
            InitializeGridHeader(dataview1, _model1, HeaderType.임대현황);
            InitializeGridHeader(dataview2, _model2, HeaderType.임대현황);
            InitializeGridHeader(dataview5, _model5, HeaderType.수주현황_차량별);
            InitializeGridHeader(dataview6, _model6, HeaderType.수주현황_품목별);
            InitializeGridHeader(dataview7, _model7, HeaderType.임대현황);

            // ProductConvertOnlyCode decides the header type for grids 3 and 4. Their layout calls
            // are the same in both branches and are built from ds3 and ds4 whichever tab is
            // selected.
            if (!PreferenceCommon.ProductConvertOnlyCode)
            {
                InitializeGridHeader(datavie3, _model3, HeaderType.서브메뉴);
                InitializeGridHeader(dataview4, _model4, HeaderType.서브메뉴);

                InitializeGridLayoutList(dataGrid3, datavie3, _model3, ds.Tables["ds3"], InitGridType.Total, true);
                InitializeGridLayoutList(dataGrid4, dataview4, _model4, ds.Tables["ds4"], InitGridType.Total, true);
            }
            else
            {
                InitializeGridHeader(datavie3, _model3, HeaderType.서브메뉴2);
                InitializeGridHeader(dataview4, _model4, HeaderType.서브메뉴2);

                InitializeGridLayoutList(dataGrid3, datavie3, _model3, ds.Tables["ds3"], InitGridType.Total, true);
                InitializeGridLayoutList(dataGrid4, dataview4, _model4, ds.Tables["ds4"], InitGridType.Total, true);
            }
        }
    }
}
