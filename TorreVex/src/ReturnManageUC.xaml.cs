/*
 * A WPF window that lists a customer's open rentals and marks the selected ones as returned. Each
 * return updates the product's status, closes the rent record with any late fee, adds that fee to
 * the customer's balance and, depending on a database setting, extends the customer's rental stop
 * date. The window can start with a customer or product code passed in Params; after the first
 * render it loads the grid and can start a return on its own. The finder controls for customer and
 * product, the date picker and the option dialog all reload the grid through RefreshSheet, which
 * rebuilds m_dtTable from a SQL query. Most database writes are built as SQL strings and run one
 * after another through GVar.Db.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Input;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.Grid;
using TorreVex.BaseClasses;
using TorreVex.DbObject;
using TorreVex.Modules;
using TorreVex.UserControls;
using MjLib;
using Forms = System.Windows.Forms;

#endregion

namespace TorreVex
{
    /// <summary>
    ///     ReturnManageUC.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ReturnManageUC : Window
    {
        /// <summary>
        /// Start-up arguments; when the constructor receives anything other than a Params, this
        /// holds a default Params built with an empty find text.
        /// </summary>
        private Params m_parms;
        private FindWindowHelper m_helper;
        private MjWpfForms.FindSetupWindow m_FindSetupWindow;

        private RentTable m_db;
        private ProductTable m_dbProd;
        private FeesTable m_dbFee;
        private CustomersTable m_dbCust;

        /// <summary>
        /// Result of the last RefreshSheet query and the grid's ItemsSource; other handlers search
        /// it by pscode to locate the row to select.
        /// </summary>
        private DataTable m_dtTable;
        private DataRow m_dtRow;
        private DataRow m_dtRowCust;
        private DataRow m_dtRowProd;

        private IConfigManager m_cfgForm;
        private IConfigManager m_cfgGrid;
        private GridLengthConverter m_glc = new GridLengthConverter();
        public DataTable m_dtFind { get; set; }

        static UserControls.SearchLimitBox searchLimitBox;
        private int m_iOcode;
        private int m_iCcode;
        private int m_iPscode;

        private System.Diagnostics.Stopwatch sw1 = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// When the caller sets this before the window renders, Window_ContentRendered selects
        /// every row and starts the return at once, and btnReturn_Click asks for confirmation
        /// first.
        /// </summary>
        public bool m_bAllSelected;

        public Dictionary<int, DataRowView> m_SelectedItems;

        private DataTable m_AllDataTable;

        bool bShowEditorFirst;
        bool bGotFocusFirst;


        /// <summary>
        /// Customer code exposed after the window closes through the F3/rent-now button; it stays
        /// -1 if that button was not used.
        /// </summary>
        public int m_iCcode_pa = -1;

        /// <summary>
        /// Snapshot of the monitors taken at construction, used by Window_LocationChanged to choose
        /// which screen's height caps the window.
        /// </summary>
        Forms.Screen[] screens = Forms.Screen.AllScreens;

        /// <summary>
        /// Work area height of the primary screen at construction, applied as MaxHeight when the
        /// window is maximized.
        /// </summary>
        double m_dMaxHeight;

        string mTitle;

        #region 생성자 & 소멸자

        /// <summary>
        /// Codes in Params count only when positive. Zero leaves the office at the login user's
        /// office and leaves the customer and product unset, so InitControls skips those lookups.
        /// </summary>
        public ReturnManageUC(Object _parms)
        {
            InitializeComponent();

            m_dMaxHeight = SystemParameters.WorkArea.Height;
            if (_parms == null || (_parms is Params) == false) m_parms = new Params(String.Empty);
            else m_parms = (Params) _parms;

            String name = string.Empty;
            name = this.GetType().Name;

            m_db = new RentTable(GVar.Db);
            m_dbProd = new ProductTable(GVar.Db);
            m_dbFee = new FeesTable(GVar.Db);
            m_dbCust = new CustomersTable(GVar.Db);
            m_cfgForm = GMod.GetUserConfig(name);
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());

            // The helper gets the grid, the rent table and the form config; its m_dtTable is what
            // dataview_GotFocus checks before opening an editor.
            m_helper = new FindWindowHelper(this, dataGrid1, "반납", m_db, m_FindSetupWindow, m_cfgForm, "a", null);

            if (m_parms.Ocode > 0) m_iOcode = m_parms.Ocode;
            else m_iOcode = GVar.LoginUser.OfficeCode;

            if (m_parms.Ccode > 0) m_iCcode = m_parms.Ccode;
            if (m_parms.Pscode > 0) m_iPscode = m_parms.Pscode;

            // 폼 설정 정보 읽어와 창 상태 복원
            GMod.WindowLoadedCommon(this, m_cfgForm);
        }

        #endregion

        #region 이벤트 핸들러

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If restoring the saved window state fails, the window closes.
            if (InitControls() == false)
            {
                this.Close();
            }

            FillComboBoxUtil.Fill(cmbOffice, OfficeTable.GetFillComboBoxData(),
                                  FillComboBoxUtil.TopItemType.NONE);

            // The store house list depends on the office, so it is filled after cmbOffice and
            // casts its SelectedValue to int. cmbOffice_SelectionChanged repeats this whenever the
            // office changes.
            FillComboBoxUtil.Fill(cmbStoreHouse, StoreHousesTable.GetFillComboBoxData((int)cmbOffice.SelectedValue),
                                                FillComboBoxUtil.TopItemType.NONE);

            // 지점간상품공유
            if (bool.Parse(GVar.ConfigPC.GetValue("지점간상품공유", "False")))
            {
                // The office and store house pickers are shown only when product sharing between
                // offices is on, because only then does updateProdStatus write their values to the
                // product.
                cmbOffice.Visibility = Visibility.Visible;
                lbOffice.Visibility = Visibility.Visible;
                cmbStoreHouse.Visibility = Visibility.Visible;
                lbStoreHouse.Visibility = Visibility.Visible;
                imgOffice.Visibility = Visibility.Visible;
                imgStoreHouse.Visibility = Visibility.Visible;
            }
            else
            {
                cmbOffice.Visibility = Visibility.Collapsed;
                lbOffice.Visibility = Visibility.Collapsed;
                cmbStoreHouse.Visibility = Visibility.Collapsed;
                lbStoreHouse.Visibility = Visibility.Collapsed;
                imgOffice.Visibility = Visibility.Collapsed;
                imgStoreHouse.Visibility = Visibility.Collapsed;
            }

            InitSpread();

        }

        private void InitSpread()
        {
            dataGrid1.SetMjStyle(m_cfgGrid, this, MjWpfControls.MjDataGrid.MjDataGridStyle.UsePackageLayout, MjWpfControls.MjDataGrid.CustomSummaryType.None 
                , true);
        }

        /// <summary>
        /// Runs after the first render so the grid exists before rows are loaded and selected. With
        /// m_bAllSelected it selects everything and clicks Return. Otherwise, if a product came in
        /// through Params, it selects that product's open rental and then returns it, either
        /// directly when the 반납시메시지생략 PC setting is true or after a Yes answer.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            RefreshSheet();

            if (m_bAllSelected && dataGrid1.ItemsSource != null)
            {
                dataGrid1.SelectAll();
                ControlsUtil.PerformClick(btnReturn);
            }
            else
            {
                if (!String.IsNullOrEmpty(fbProductStatus.SubCode))
                {
                    // The row is found by pscode in the data table and mapped to a grid row handle
                    // through its list index, so the match still works when the grid is sorted.
                    DataRow[] drr = m_dtTable.Select("pscode = " + fbProductStatus.SubCode);
                    if (drr.Length > 0)
                        dataGrid1.SelectItem(dataGrid1.GetRowHandleByListIndex(m_dtTable.Rows.IndexOf(drr[0])));

                    if (bool.Parse(GVar.ConfigPC.GetValue("반납시메시지생략", "False")) 
                        || MsgBox.ShowYesNo("반납처리 하시겠습니까?", String.Empty, true) == MessageBoxResult.Yes)
                    {
                        ControlsUtil.PerformClick(btnReturn);
                    }
                }
            }
            fbProductStatus.Focus();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, m_cfgForm);
            dataGrid1.MjSaveLayout();
        }

        /// <summary>
        /// Each shortcut acts only with no modifier keys pressed; a modified key is left unhandled
        /// and passes on to the focused control.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // F2 연체료등록
                case Key.F2:
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.None) break;

                    ControlsUtil.PerformClick(btnLatefee);

                    e.Handled = true;
                    break;

                // F3 바로대여
                case Key.F3:
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.None) break;

                    ControlsUtil.PerformClick(btnRentNow);

                    e.Handled = true;
                    break;

                // F9 반납처리
                case Key.F9:
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.None) break;
                    ControlsUtil.PerformClick(btnReturn);

                    e.Handled = true;
                    break;

                // [ESC] 취소
                case Key.Escape:
                    if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                        break;

                    ControlsUtil.PerformClick(btnClose);

                    e.Handled = true;
                    break;

           
            }
        }

        #endregion

        #region 함수

        /// <summary>
        /// Fills the product finder from the Params product code and the customer finder and info
        /// boxes from the Params customer code. The product's SubCode set here is what
        /// Window_ContentRendered later uses to pick the row.
        /// </summary>
        private Boolean InitControls()
        {
            // 폼 설정 정보 읽어와 창 상태 복원
            if (GMod.WindowLoadedCommon(this, m_cfgForm) == false)
                return false;

            if (m_iPscode != 0)
            {
                m_dtRowProd = m_dbProd.RefreshProductInfo(m_iPscode);
                fbProductStatus.SetTextCode(m_dtRowProd["code"], m_dtRowProd["name"], m_dtRowProd["pscode"]);
            }

            if (m_iCcode != 0)
            {
                fbCustomer.SetTextCode(m_iCcode, m_dbCust.getCname(m_iCcode));
                m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
                SetCustomerInfo();
            }

            return true;
        }

        #endregion

        #region 컨트롤 이벤트 핸들러

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 반납목록

        private void dataview_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    break;
                case MouseButton.Right:
                    break;
                case MouseButton.Middle:
                    break;
                case MouseButton.XButton1:
                    break;
                case MouseButton.XButton2:
                    break;
            }
        }

        /// <summary>
        /// Space toggles selection of the focused row, except on the checkbox selector column,
        /// where the key is left to the grid.
        /// </summary>
        private void dataGrid1_PreviewKeyDown(Object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                if (e.Key == Key.Space)
                {
                    if (((TableView)dataGrid1.View).DataControl.CurrentColumn.FieldName != "DX$CheckboxSelectorColumn")
                    {
                        int iRowHandle = ((TableView)dataGrid1.View).FocusedRowHandle;
                        DataControlBase dataControl = ((TableView)dataGrid1.View).DataControl;
                        if (((TableView)dataGrid1.View).IsRowSelected(iRowHandle))
                        {
                            dataControl.UnselectItem(iRowHandle);
                        }
                        else
                        {
                            dataControl.SelectItem(iRowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is queried while both finders are empty, so the grid keeps whatever it showed
        /// before. The query returns open rentals only (rentyn = 0). latedays is the day count from
        /// returndate to the chosen date, floored at 0, and lateamount is latedays times the fee's
        /// latefee. For example, a return date three days before the chosen date with a latefee of
        /// 500 gives latedays 3 and lateamount 1500. A customer code narrows the rows, but the
        /// product finder adds no condition of its own.
        /// </summary>
        private void RefreshSheet(Boolean _isFirstQuery = false)
        {
            if (string.IsNullOrEmpty(fbCustomer.Code) && string.IsNullOrEmpty(fbProductStatus.Code))
            {
                return;
            }

            String query = String.Empty;

            query = "SELECT r.code, r.code1, r.rentyn, IF(r.rentyn = 0, '대여중', '반납') AS rentyn2, pc.code AS catecode, pc.name AS catename, pc2.code AS catecode2, pc2.name AS catename2, ps.bcode,"
                + " CONCAT(p.name, if(pd.seriesname = '', '', CONCAT('(', pd.seriesname, ')'))) AS pname, r.rentdate, r.renttime, r.returndays, f.fee AS amount, r.extenddays,"
                + " r.extendfee, r.returndate, ps.pscode, IF(DATEDIFF('" + Convert.ToDateTime(dtpDate.DateText) + "', r.returndate) < 0, 0, DATEDIFF('" + Convert.ToDateTime(dtpDate.DateText) + "', r.returndate)) AS latedays, f.latefee, IF(DATEDIFF('" + Convert.ToDateTime(dtpDate.DateText) + "', r.returndate) < 0, 0, DATEDIFF('" + Convert.ToDateTime(dtpDate.DateText) + "', r.returndate)) * f.latefee AS lateamount "
                + " , c.code AS ccode, c.name"
                + ", r.ocode"
                + ", c.rentstopdate"
                + " FROM rent AS r"
                + " INNER JOIN customers AS c ON r.ccode = c.code"
                + " LEFT JOIN product_m AS p ON r.pcode = p.code"
                + " LEFT JOIN product_d AS pd ON r.pcode = pd.pcode AND r.pdcode = pd.pdcode"
                + " LEFT JOIN product_status AS ps ON r.pscode = ps.pscode"
                + " LEFT JOIN fees AS f ON pd.feecode = f.code"
                + " LEFT JOIN product_category AS pc ON pc.code = pd.catecode"
                + " LEFT JOIN product_category2 AS pc2 ON pc2.code = pd.catecode2"
                + " WHERE r.rentyn = 0";

            if (!string.IsNullOrEmpty(fbCustomer.Code))
                query += " AND r.ccode = " + fbCustomer.Code;

            // Unless the form option 반납_타지점포함 is true, only rentals made at the login user's
            // office are listed.
            if (bool.Parse(m_cfgForm.GetValue("반납_타지점포함", false.ToString())) == false)
                query += " AND r.ocode = " + GVar.LoginUser.OfficeCode.ToString();

            query += " ORDER BY r.rentdate, r.renttime, r.code";

            m_dtTable = GVar.Db.GetDataTable(query);

            //휴일 연체일 설정 방식
            //휴일설정사용 true에 반납일계산방식 선택

            if (Convert.ToBoolean(GVar.ConfigDB.GetValue("휴일설정사용", "false")) && GVar.ConfigDB.GetValue("반납일계산방식", "0") == "0")
            {
                int rentholidaydays = 0;

                foreach (DataRow row in m_dtTable.Rows)
                {
                    rentholidaydays = m_db.GetHoliDayMinusLateDay(Convert.ToDateTime(row["returndate"]), Convert.ToDateTime(dtpDate.DateText));
                    if (rentholidaydays > 0)
                    {
                        row["latedays"] = rentholidaydays;
                        row["lateamount"] = Convert.ToInt32(row["latefee"]) * rentholidaydays;
                    }
                }
            }
            dataGrid1.ItemsSource = m_dtTable;
        }

        /// <summary>
        /// Converts the integer color_code into a Color by taking the four bytes from BitConverter
        /// in array order as A, R, G, B. Their order follows the machine's byte order, so on a
        /// little-endian machine 0x11223344 gives A=0x44, R=0x33, G=0x22, B=0x11. When the grid
        /// sets the value, it is written back to color_code.
        /// </summary>
        private void dataGrid1_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                byte[] argbValues = BitConverter.GetBytes(int.Parse(e.GetListSourceFieldValue("color_code").ToString()));
                System.Windows.Media.Color color = new System.Windows.Media.Color();
                color.A = argbValues[0];
                color.R = argbValues[1];
                color.G = argbValues[2];
                color.B = argbValues[3];
                e.Value = color;
            }
            else
            {
                dataGrid1.SetCellValue(dataGrid1.GetRowHandleByListIndex(e.ListSourceRowIndex), "color_code", e.Value);
            }
        }

        private void dataGrid1_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            RoutedEvent routedEvent = e.RoutedEvent;
        }

        private void dataview_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Selecting a row while no customer is chosen (ccode == -1) fills the customer finder from
        /// that row, so a return started from the product side still shows whose rental it is.
        /// </summary>
        private void dataGrid1_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case CollectionChangeAction.Add:
                    DataRowView drvSel = dataGrid1.GetRow(e.ControllerRow) as DataRowView;
                    if (fbCustomer.ccode == -1 && drvSel != null)
                    {
                        fbCustomer.SetTextCode(drvSel["ccode"], drvSel["name"]);
                    }
                    break;

                case CollectionChangeAction.Remove:
                    break;

                default:
                    break;
            }
        }

        private Boolean bSortChanged = false;
        int iVisibleIndex = -1;
        private void dataview_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            iVisibleIndex = e.Column.VisibleIndex;
            bSortChanged = true;
        }

        /// <summary>
        /// Opens the cell editor once, on the first focus that finds rows in the helper's table and
        /// no active editor; bGotFocusFirst stops it from opening again.
        /// </summary>
        private void dataview_GotFocus(object sender, RoutedEventArgs e)
        {
            if (m_helper.m_dtTable != null && m_helper.m_dtTable.Rows.Count > 0
                && bGotFocusFirst == false && dataview.ActiveEditor == null)
            {
                dataview.ShowEditor();
                bGotFocusFirst = true;
            }
        }

        /// <summary>
        /// Returns the product key field from the row at the handle, or null for a negative handle.
        /// </summary>
        string GetRowKey(int _rowHandle)
        {
            if (_rowHandle < 0)
            {
                return null;
            }
            var row = dataGrid1.GetRow(_rowHandle) as DataRowView;
            return row.Row[m_dbProd.KeyField].ToString();
        }

        /// <summary>
        /// Same as GetRowKey but reads pdcode.
        /// </summary>
        string GetRowKey2(int _rowHandle)
        {
            if (_rowHandle < 0)
            {
                return null;
            }
            var row = dataGrid1.GetRow(_rowHandle) as DataRowView;
            return row.Row["pdcode"].ToString();
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.MaxHeight = m_dMaxHeight;
            }
        }

        /// <summary>
        /// Treats the screens as placed side by side from x = 0 in array order and adds their
        /// widths until the total reaches the window's horizontal center. With two 1920-wide
        /// screens and a window at Left 2000 and Width 800, the center is 2400; 1920 falls short,
        /// 3840 reaches it, so the second screen's height is used.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            int tmp = 0;
            foreach (Forms.Screen s in screens)
            {
                tmp = tmp + s.WorkingArea.Width;

                if (tmp >= this.Left + (this.Width / 2))
                {
                    this.MaxHeight = s.WorkingArea.Height;
                    return;
                }
            }
        }

        private void dataGrid1_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var button = e.LeftButton;
            var button2 = Mouse.LeftButton;
        }
        #endregion
        #region 이벤트

        /// <summary>
        /// Opens the late fee dialog with the current customer and balance. After it closes, the
        /// customer info and grid are reloaded, since the dialog may have changed the stored late
        /// fee. txtCurLatefee is never empty because ClearCustomerInfo sets it to "0".
        /// </summary>
        private void btnLatefee_Click(object sender, RoutedEventArgs e)
        {
            LatefeeManageUC.Params prms = new LatefeeManageUC.Params(String.Empty);
            prms.Ocode = GVar.LoginUser.OfficeCode;
            if (!string.IsNullOrEmpty(fbCustomer.Code))
                prms.Ccode = Convert.ToInt32(fbCustomer.Code);
            prms.Latefee = Convert.ToDouble(txtCurLatefee.Text);

            LatefeeManageUC load = new LatefeeManageUC(prms);
            load.ShowDialog();
            m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
            SetCustomerInfo();

            RefreshSheet();
        }

        /// <summary>
        /// Order matters here. It first rejects an empty selection. Without office sharing, it
        /// stops if any selected rental belongs to another office. Then each row gets its product
        /// status reset, its rent closed and a reservation check. After the loop the product finder
        /// is cleared and the customer reloaded, so the late fee warning reads the new balance, and
        /// the grid is refreshed so returned rows drop out.
        /// </summary>
        private void btnReturn_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid1.SelectedItems.Count <= 0) // 반납할 내역 체크
            {
                MsgBox.ShowInformation("반납할 내역을 선택해주시기 바랍니다.");
                return;
            }

            if (!bool.Parse(GVar.ConfigPC.GetValue("지점간상품공유", "False")))
            {
                // 따른사업장 체크
                foreach (DataRowView dr in dataGrid1.SelectedItems)
                {
                    if (!dr["ocode"].ToString().Equals(GVar.LoginUser.OfficeCode.ToString()))
                    {
                        MsgBox.ShowInformation("타사업장내역 처리는 지점간상품공유 설정을 사용해야합니다.");
                        return;
                    }
                }
            }
            // A full return started through m_bAllSelected needs confirmation. Answering No resets
            // the flag and clears the selection so a later click behaves like a normal return.
            if (m_bAllSelected == true)
            {
                if (MsgBox.ShowYesNo("상품 전체를 반납처리하시겠습니까?", String.Empty, false) == MessageBoxResult.No)
                {
                    m_bAllSelected = false;
                    dataGrid1.UnselectAll();
                    return;
                }
            }

            foreach (DataRowView drv in dataGrid1.SelectedItems)
            {
                updateProdStatus(drv.Row["pscode"].ToString()); //대여상태 업데이트
                returnProcess(drv, dtpDate.DateText);

                // pcode and pdcode are looked up from pscode because the grid rows do not carry
                // them, and reservationMsg matches reservations on those two codes.
                string pcode = m_dbProd.findPcode(drv.Row["pscode"].ToString()).ToString();
                string pdcode = m_dbProd.findPdcode(drv.Row["pscode"].ToString()).ToString();
                String pname = drv.Row["pname"].ToString();
                String bcode = drv.Row["bcode"].ToString();

                // 예약처리 확인
                reservationMsg(pcode, pdcode, pname, bcode);
            }
            fbProductStatus.ClearTextAndCode();

            m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
            SetCustomerInfo();
            
            if (bool.Parse(m_cfgForm.GetValue("반납_연체료발생알림", "False")) && GMod.ConvertToDouble(txtCurLatefee.Text) > 0)
            {   
                MsgBox.ShowInformation("연체료가 있는 고객입니다.");
            }
            RefreshSheet();
            fbProductStatus.Focus();
        }

        /// <summary>
        /// Closes one rental. The rent row gets rentyn 1, the row's lateamount as its latefee, the
        /// chosen date as returndate and the current clock time as returntime. A positive
        /// lateamount is then added to the customer's cur_latefee. lateamount must parse as an int,
        /// which holds while both latedays and latefee are whole numbers.
        /// </summary>
        public void returnProcess(DataRowView _drv, String _date)
        {
            String query = String.Empty;

            query = "UPDATE rent";
            query += " SET rentyn = 1";
            query += " , latefee = " + _drv["lateamount"];
            query += " , returndate = '" + _date + "'";
            query += " , returntime = '" + DateTime.Now.ToString("HH:mm:ss") + "'";
            query += " , data_updated = NOW()";  //쿼리로 시간 가져옴
            query += " , data_updater = " + GVar.LoginUser.UserCode;
            query += " WHERE code = " + _drv["code"]?.ToString();
            GVar.Db.ExecuteNonQuery(query);

            if (int.Parse(_drv["lateamount"].ToString()) > 0)
            {
                query = "UPDATE customers";
                query += " SET cur_latefee = cur_latefee + " + _drv["lateamount"];
                query += " , data_updated = NOW()";
                query += " WHERE code = " + _drv["ccode"];
                GVar.Db.ExecuteNonQuery(query);
            }

            //연체일로 인한 대열 정지
            if (GVar.ConfigDB.GetValue("연체대출정지부여", "0") == "1" && int.Parse(_drv["latedays"].ToString()) > 0)
            {
                m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(Convert.ToInt32(_drv["ccode"]));
                if (GVar.ConfigDB.GetValue("연체대출정지종류", "0") == "0")
                {
                    // Kind "0" keeps the later of the existing stop date and today plus latedays.
                    // With latedays 3, a stop date one day from now moves to three days from now,
                    // and a stop date five days from now stays.
                    query = "UPDATE customers";
                    query += " SET rent_stop = 1";
                    query += ", rentstopdate = IF(rentstopdate IS NULL OR rentstopdate < ADDDATE(CURDATE(), INTERVAL " + _drv["latedays"] + " DAY), ADDDATE(CURDATE(), INTERVAL " + _drv["latedays"] + " DAY), rentstopdate)";
                    query += " , data_updated = NOW()";
                    query += " WHERE code = " + _drv["ccode"];
                    GVar.Db.ExecuteNonQuery(query);

                    // The rent_stop change is logged only when the customer was not already
                    // stopped; the stop date change is always logged, with the new value read back
                    // from the database.
                    if (!(bool)m_dtRowCust["rent_stop"])
                        CustomersTable.WriteUpdatedLogRow("대출중지여부", m_dtRowCust["rent_stop"].ToString(), true.ToString(), m_dtRowCust["code"].ToString(), "자동대출정지부여");
                    
                    query = "SELECT rentstopdate FROM customers WHERE code = " + _drv["ccode"];
                    String after_rentstopdate = GVar.Db.ExecuteScalar(query);
                    CustomersTable.WriteUpdatedLogRow("대출중지여부", m_dtRowCust["rentstopdate"].ToString(), after_rentstopdate, m_dtRowCust["code"].ToString(), "자동대출정지부여");

                }
                // 연체 대출 정지 종류가 연체 합산형일 때
                else
                {
                    // The other kind adds up the days: latedays is added to the existing stop
                    // date, or to today when none is set. With latedays 3, a stop date five days
                    // from now becomes eight days from now.
                    query = "UPDATE customers";
                    query += " SET rent_stop = 1";
                    query += ", rentstopdate = IF(rentstopdate IS NULL, ADDDATE(CURDATE(), INTERVAL " + _drv["latedays"] + " DAY), ADDDATE(rentstopdate, INTERVAL " + _drv["latedays"] + " DAY))";
                    query += " , data_updated = NOW()";
                    query += " WHERE code = " + _drv["ccode"];
                    GVar.Db.ExecuteNonQuery(query);

                    if (!(bool)m_dtRowCust["rent_stop"])
                        CustomersTable.WriteUpdatedLogRow("대출중지여부", m_dtRowCust["rent_stop"].ToString(), true.ToString(), m_dtRowCust["code"].ToString(), "자동대출정지부여");
                    
                    query = "SELECT rentstopdate FROM customers WHERE code = " + _drv["ccode"];
                    String after_rentstopdate = GVar.Db.ExecuteScalar(query);
                    CustomersTable.WriteUpdatedLogRow("대출중지여부", m_dtRowCust["rentstopdate"].ToString(), after_rentstopdate, m_dtRowCust["code"].ToString(), "자동대출정지부여");
                }
            }
        }

        /// <summary>
        /// Marks the product as not rented. With office sharing on, it also moves the product to
        /// the office and store house chosen in the combo boxes, so the item is booked in where it
        /// was returned.
        /// </summary>
        public void updateProdStatus(string _pscode)
        {
            String query = String.Empty;

            query = "UPDATE product_status";
            query += " SET rent_status = 0";

            if (bool.Parse(GVar.ConfigPC.GetValue("지점간상품공유", "False")))
            {
                query += ", ocode = " + cmbOffice.SelectedValue?.ToString();
                query += ", scode = " + cmbStoreHouse.SelectedValue?.ToString();
            }
            query += " WHERE pscode = " + _pscode;
            GVar.Db.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Counts open reservations (rentyn = 0) for the same product and detail codes, and tells
        /// the user when the item just returned is reserved.
        /// </summary>
        public void reservationMsg(string _pcode, string _pdcode, string _pname, string _bcode)
        {
            string query = string.Empty;

            query = "SELECT COUNT(*) AS cnt";
            query += " FROM reservation as rs";
            query += " WHERE rs.rentyn = 0 AND rs.pcode = " + _pcode + " AND rs.pdcode = " + _pdcode;

            if (Convert.ToInt32(GVar.Db.ExecuteScalar(query)) > 0)
            {
                MsgBox.ShowInformation(string.Format("예약 중인 [{0}({1})](이)가 반납되었습니다.", _pname, _bcode));
            }
        }

        /// <summary>
        /// Records the current customer for the opener and closes the window, so renting can
        /// continue for that customer.
        /// </summary>
        private void btnRentNow_Click(object sender, RoutedEventArgs e)
        {
            m_iCcode_pa = fbCustomer.GetCodeToInt();
            this.Close();
        }
        #endregion

        /// <summary>
        /// Late days depend on the chosen date, so changing it requeries the grid.
        /// </summary>
        private void dtpDate_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            RefreshSheet();
        }

        #region 고객찾기/제품찾기(select How로 공통화 할수 있으나 사용패턴이 조금 슬이해 조금 다름)

        /// <summary>
        /// Accepts only a product that is currently rented. Its open rent row supplies the
        /// customer, the grid is reloaded for that customer and the product's rental is selected.
        /// The return then runs either without asking when 반납시메시지생략 is true or after a Yes answer.
        /// A product that is not rented is rejected and the finder is cleared.
        /// </summary>
        private void fbProductStatus_AfterFind(object sender, bool succ)
        {
            if (!succ)
                return;

            m_dtRowProd = m_dbProd.RefreshProductInfo(System.Convert.ToInt32(fbProductStatus.Code));
            fbProductStatus.SetTextCode(m_dtRowProd["code"], m_dtRowProd["name"], m_dtRowProd["pscode"]);

            if (Convert.ToBoolean(m_dtRowProd["rent_status"]) == true)
            {
                String query = string.Empty;

                query = string.Format("SELECT r.ccode FROM rent AS r WHERE r.pcode = {0} AND r.pdcode = {1} AND r.pscode = {2} AND r.rentyn = 0", m_dtRowProd["code"], m_dtRowProd["pdcode"], m_dtRowProd["pscode"]);
                fbCustomer.FindNameByCode(GVar.Db.ExecuteScalar(query), GVar.Db);
                m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
                SetCustomerInfo();

                RefreshSheet();

                DataRow[] drr = m_dtTable.Select("pscode = " + fbProductStatus.SubCode);
                if (drr.Length > 0)
                {
                    // Sorting is cleared before the matched row is selected by its list index.
                    dataGrid1.ClearSorting();
                    dataGrid1.SelectItem(dataGrid1.GetRowHandleByListIndex(m_dtTable.Rows.IndexOf(drr[0])));
                }

                if (bool.Parse(GVar.ConfigPC.GetValue("반납시메시지생략", "False"))
                    || MsgBox.ShowYesNo("반납처리 하시겠습니까?", String.Empty, true) == MessageBoxResult.Yes)
                {
                    ControlsUtil.PerformClick(btnReturn);
                }
            }
            else
            {
                MsgBox.ShowInformation("대여된 상품이 아닙니다. 대여된 상품만 입력하세요.");

                this.m_dtRowProd = null;
                this.fbProductStatus.ClearTextAndCode();
            }
        }

        /// <summary>
        /// A successful customer search reloads the info boxes and lists that customer's open
        /// rentals.
        /// </summary>
        private void fbCustomer_AfterFind(object sender, bool succ)
        {
            if (!succ)
                return;

            m_dtRowCust = this.m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
            SetCustomerInfo();

            RefreshSheet();
        }

        private void fbProductStatus_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (fbProductStatus.Text.ToString().Equals(string.Empty))
            {
            }
        }
        #endregion


        /// <summary>
        /// Clears first, so a null customer row leaves the amount boxes at "0" instead of stale
        /// values from the previous customer.
        /// </summary>
        private void SetCustomerInfo()
        {
            ClearCustomerInfo();

            if (m_dtRowCust == null)
                return;

            txtCode.Text = m_dtRowCust["code"].ToString();
            txtCode1.Text = m_dtRowCust["code1"].ToString();
            txtName.Text = m_dtRowCust["name"].ToString();
            txtTelno.Text = m_dtRowCust["telno"].ToString();
            txtCurRecvbl.Text = m_dtRowCust["cur_recvbl"].ToString();
            txtCurLatefee.Text = m_dtRowCust["cur_latefee"].ToString();
        }

        private void ClearCustomerInfo()
        {
            txtCode.Text = String.Empty;
            txtCode1.Text = String.Empty;
            txtName.Text = String.Empty;
            txtTelno.Text = String.Empty;
            txtCurRecvbl.Text = "0";
            txtCurLatefee.Text = "0";
        }

        private void cmbOffice_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            FillComboBoxUtil.Fill(cmbStoreHouse, StoreHousesTable.GetFillComboBoxData((int)cmbOffice.SelectedValue),
                                                FillComboBoxUtil.TopItemType.NONE);
        }

        /// <summary>
        /// The option dialog edits the same form config that RefreshSheet reads (for example
        /// 반납_타지점포함), so an OK result requeries the grid.
        /// </summary>
        private void btnOption_Click(object sender, RoutedEventArgs e)
        {
            ReturnSaveOption window = new ReturnSaveOption(m_cfgForm);
            window.Owner = this.Owner;
            Boolean? result = window.ShowDialog();

            if (result == true)
            {
                RefreshSheet();
            }
        }

        /// <summary>
        /// Start-up arguments. A zero code means not given, because the constructor only uses
        /// values above zero.
        /// </summary>
        public class Params : FindWindowParamsBase
        {
            public bool IsShowHiddenData { get; set; }
            public int Ocode { get; set; }
            public int Ccode { get; set; }
            public int Pscode { get; set; }
            public bool IsGetByBarCode { get; set; }

            public Params(String _findText = "") : base(_findText, "")
            {
                Ocode = 0;
                Ccode = 0;
                Pscode = 0;

                // Adding new entries is allowed exactly when the base class allows adding
                // products.
                if (IsAllowProdAddNew)
                    IsAllowAddNew = true;
                else
                    IsAllowAddNew = false;
            }
        }
    }
}
