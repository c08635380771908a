/*
 * Lets an administrator clear the transactional and optional master data of the TorreVex database
 * and reseed the default rows the program needs. Window_Loaded checks authority, restores the
 * saved layout and fills the notice label. btnDelete_Click then checks the admin password,
 * enforces which options depend on which, and runs the deletes with foreign key checks turned off.
 * It advances one progress bar as it goes. GetCheckedCount sizes that bar, and SetEnableControls
 * locks the input panels while the work runs. Window_Closing saves the layout through the same
 * config object the constructor obtained.
 */
namespace TorreVex
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using MjLib;
    using System.Linq;
    using System.ComponentModel;
    using System.Text;
    using TorreVex.DbObject;
    using TorreVex.Modules;
    using System.Windows.Controls;
    using System.Data;

    [DesignTimeVisible(false)]
    public partial class DataClearWindow : Window
    {
        // ===========================================================================
        // Variables
        // ===========================================================================
        private int m_pwdCheckCnt = 0;

        /// <summary>
        /// Per-window settings obtained in the constructor. They are handed to the common load and
        /// close helpers, so the layout saved on close is restored on the next open.
        /// </summary>
        private IConfigManager m_cfgForm;

        // ===========================================================================
        // Constructors / Destructors
        // ===========================================================================
        public DataClearWindow()
        {
            InitializeComponent();
            // The window's type name is the key for the stored settings, so they follow the class
            // name rather than the window title.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
        }

        #region Loaded 이벤트: Window_Loaded()
        // ---------------------------------------------------------------------------
        //  Loaded 이벤트
        //  Window가 메모리에 로드될 때 발생
        // ---------------------------------------------------------------------------
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Three gates run in order: authority for this window, the common load routine with
            // the saved settings, then control setup. The first one that fails closes the window
            // before the rest run.
            if (!GVar.Auth.CheckAuth(this.GetType().Name, AuthorityType.VIEW_OR_USE, false, true, true))
            {
                Close();
                return;
            }

            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                Close();
                return;
            }

            if (!InitControls()) { Close(); return; }

        }
        #endregion

        #region Closing 이벤트: Window_Closing()
        // ---------------------------------------------------------------------------
        //  Closing 이벤트. Window가 닫힐 때 발생
        //  Window가 닫힐 때 마지막 상태를 설정 파일에 저장함.
        // ---------------------------------------------------------------------------
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // This runs for every close, including the close that follows setting DialogResult
            // after a successful clear or a third wrong password.
            GMod.WindowClosingCommon(this, m_cfgForm);
        }
        #endregion

        #region 버튼 이벤트: btnClose_Click()
        // ---------------------------------------------------------------------------
        //  닫기 버튼 클릭 이벤트
        // ---------------------------------------------------------------------------
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region Control 초기화: Initialize Controls()
        // ---------------------------------------------------------------------------
        //  필요한 컨틀롤 초기화
        // ---------------------------------------------------------------------------
        private bool InitControls()
        {
            StringBuilder sbText = new StringBuilder();
            // AppendLine adds a trailing newline after the resource text, and the StringBuilder
            // itself becomes the label content. This step has no failure path, so it always
            // returns true.
            sbText.AppendLine(Properties.Resources.Str04823);
            logLabel.Content = sbText;

            return true;
        }
        #endregion

        #region chkAll_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// 전체 항목 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies the master box's state to every CheckBox inside each DockPanel of
            // CheckboxGrid, hidden panels included. Every child of those panels is treated as a
            // CheckBox.
            bool chk = chkAll.IsChecked.Value;
            
            foreach (DockPanel dockPnl in CheckboxGrid.Children.OfType<DockPanel>())
            {
                foreach (CheckBox item in dockPnl.Children)
                {
                    // The master box is skipped by name so it is not reassigned while its own
                    // click is being handled.
                    if (item != null && item.Name != "chkAll")
                        item.IsChecked = chk;
                }   // foreach
            }   // foreach

        }   // chkAll_Click()
        #endregion

        #region btnDelete_Click()
        // ---------------------------------------------------------------------------
        // 삭제
        // ---------------------------------------------------------------------------
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            #region 비밀번호 체크
            // Only an admin login may go further; other users get a warning and nothing else
            // happens.
            if (!GVar.LoginUser.IsAdmin)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str04034);
                return;
            }

            // The typed password is hashed with SHA-256 and matched against the stored hash of the
            // ADMIN account, not the current user. The check passes if at least one employees row
            // matches.
            string sSQL = string.Format("login_id = 'ADMIN' AND login_passwd = '{0}'", Crypto.GetSHA256Hash(txtPassword.Password));
            if (GVar.Db.GetRowCount("employees", sSQL) <= 0)
            {
                MsgBox.ShowError(Properties.Resources.Str04037);
                txtPassword.Focus();
                m_pwdCheckCnt++;
                // m_pwdCheckCnt counts wrong passwords for this window instance and is never
                // reset. On exactly the third miss the window ends with DialogResult true and
                // nothing is deleted.
                if (m_pwdCheckCnt == 3)
                {
                    MsgBox.ShowInformation(Properties.Resources.Str04035);
                    this.DialogResult = true;
                    return;
                }
                return;
            }
            #endregion

            int iMax;

            // Dependency rules: clearing product categories requires clearing products, and
            // clearing employees requires clearing customers. Either violation stops with a
            // warning before any confirmation or change.
            if (chkDelProdCate.IsChecked == true && chkDelProduct.IsChecked != true)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str04838);
                return;
            }
            if (chkDelEmployees.IsChecked == true && chkDelCustomer.IsChecked != true)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str04837);
                return;
            }

            if (MsgBox.ShowYesNo(this, Properties.Resources.Str04826, "", false) == MessageBoxResult.No)
                return;

            this.Cursor = Cursors.Wait;
            SetEnableControls(false);

            // The bar gets one step per fixed table plus one per checked visible option. For
            // example, with customers and products checked the maximum is 8 + 2 = 10, and each
            // block below adds one.
            iMax = 8 + GetCheckedCount();    // 필수 항목 8 + 체크된 항목
            UpdateProgressUtil.SetMaximum(m_totalProgressBar, iMax);
            UpdateProgressUtil.SetValue(m_totalProgressBar, 0);

            // MySQL foreign key checks are switched off for the whole run so TRUNCATE and DELETE
            // work regardless of references between tables. The finally block switches them back
            // on.
            GVar.Db.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 0");
            bool bDone = false;

            try
            {
                #region 데이타 정리

                // 매출
                if (GVar.Db.IsExistRow("sale"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE sale");
                // Each table is truncated only if it has rows, and the progress step is counted
                // either way.
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                
                // 수금
                if (GVar.Db.IsExistRow("receive"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE receive");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 회전장
                if (GVar.Db.IsExistRow("cashbook"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE cashbook");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 대여 / 연장 / 예약 -> 상품상태 반납완료 처리
                if (GVar.Db.IsExistRow("rent"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE rent");
                // Every product's rent state, rent count and last rent date are reset even when
                // the rent table was already empty.
                GVar.Db.ExecuteNonQuery("UPDATE product_status SET rent_status = 0, rentnum = 0, lastrentdate = '1900-01-01'");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 연장
                if (GVar.Db.IsExistRow("extends"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE extends");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 예약
                if (GVar.Db.IsExistRow("reservation"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE reservation");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 기초미수금 초기화
                GVar.Db.ExecuteNonQuery("UPDATE customers SET cur_recvbl = 0, data_updated = data_updated");

                // 차량입고 데이타
                if (GVar.Db.IsExistRow("vanindata"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE vanindata");
                // The customers receivable reset above has no progress step of its own. Assigning
                // data_updated to itself keeps MySQL from changing that column on this update.
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 차량출고 데이타
                if (GVar.Db.IsExistRow("vanoutdata"))
                    GVar.Db.ExecuteNonQuery("TRUNCATE vanoutdata");
                UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

                // 고객
                if (chkDelCustomer.IsChecked == true)
                {
                    if (GVar.Db.IsExistRow("customers"))
                    {
                        GVar.Db.ExecuteNonQuery("TRUNCATE customers");
                        // After emptying customers, a single default walk-in customer with code 1
                        // is inserted, linked to grade 1 and created by employee 1.
                        GVar.Db.ExecuteNonQuery("INSERT INTO `customers` (`code`, `code1`, `ocode`, `name`, `alias`, `ssn`, `begin_recvbl`, `cur_recvbl`, `begin_latefee`, `cur_latefee`, `telno`, `telno2`, `telno3`, `telno4`, `zipcode`, `addr_m`, `addr_d`, `birthday`, `anniversary`, `rentnum`, `lastrentdate`, `remarks`, `barcode`, `joindate`, `rejoindate`, `email`, `cust_grade`, `hidden`, `rent_limit`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '000001', 1, '손님', '손님', '900101-1111111', 0, 0, 0, 0, '', '', '', '', '', '', '', NULL, NULL, 0, '1900-01-01', '', '', '1900-01-01', NULL, '', 1, 0, 0, 1, '1900-01-01 00:00:00', 1)");
                    }
                    // The grade with code 0 is kept, and grade 1 is added back as the default that
                    // the reseeded customer points to.
                    if (GVar.Db.IsExistRow("customers_grade", "code <> 0"))
                        GVar.Db.ExecuteNonQuery("DELETE FROM customers_grade WHERE code <> 0");
                    GVar.Db.ExecuteNonQuery("INSERT INTO `customers_grade` (`code`, `name`, `ocode`, `dcrate`, `rentlimit`, `remarks`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '일반', 1, 0, 0, '', 1, '1900-01-01 00:00:00', 1); ");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }   // if (chkDelCustomer.IsChecked)

                // 상품/카테고리
                if (chkDelProduct.IsChecked == true)
                {
                    if (GVar.Db.IsExistRow("product_status"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE product_status");
                    if (GVar.Db.IsExistRow("product_d"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE product_d");
                    if (GVar.Db.IsExistRow("product_m"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE product_m");

                    // Product master, detail and status are emptied and rebuilt as one hidden
                    // placeholder product with code 1. The detail row and status row are linked to
                    // it as pcode 1 and pdcode 1.
                    GVar.Db.ExecuteNonQuery("INSERT INTO `product_m` (`code`, `code1`, `name`, `hidden`, `data_created`) VALUES   (1, '000000', '임의상품', 1, NOW())");
                    GVar.Db.ExecuteNonQuery("INSERT INTO `product_d` (`pcode`) VALUES  (1)");
                    GVar.Db.ExecuteNonQuery("INSERT INTO `product_status` (`pcode`, `pdcode`) VALUES  (1, 1)");
                    
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }

                // 상품 카테고리 삭제
                if (chkDelProdCate.IsChecked == true)
                {
                    // This runs after the product reseed, so the placeholder product's detail row
                    // also gets its category codes cleared.
                    DeleteProductCategory();
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }

                // 직원
                if (chkDelEmployees.IsChecked == true)
                {
                    // Employees with codes 0 and 1 are kept and all others are deleted. Authority
                    // sets and all user and grid settings are wiped as well.
                    if (GVar.Db.IsExistRow("employees", "code NOT IN (0, 1)"))
                        GVar.Db.ExecuteNonQuery("DELETE FROM employees WHERE code NOT IN (0, 1)");
                    if (GVar.Db.IsExistRow("authority_set"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE authority_set");
                    GVar.Db.ExecuteNonQuery("TRUNCATE user_config");
                    GVar.Db.ExecuteNonQuery("TRUNCATE user_grid_config");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }

                // 대여요금
                if (chkDelFees.IsChecked == true)
                {
                    if (GVar.Db.IsExistRow("fees"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE fees");
                    // A single unnamed default fee row with code 1 replaces the fee table, tied to
                    // category 1 and office 1.
                    GVar.Db.ExecuteNonQuery("INSERT INTO `fees` (`code`, `name`, `fee`, `rentdays`, `latefee`, `ocode`, `catecode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 0, 1, 0, 1, 1, 0, '1900-01-01 00:00:00', 0)");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }

                // 일정
                if (chkDelSchedules.IsChecked == true)
                {
                    if (GVar.Db.IsExistRow("schedules"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE schedules");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }   // if (chkDelSchedules.IsChecked)

                // 환경설정 / 그리드 설정
                if (chkOptions.IsChecked == true)
                {
                    // These are the same two settings tables the employee option clears. This
                    // option is counted and run on its own even if both are checked.
                    if (GVar.Db.IsExistRow("user_config"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE user_config");
                    if (GVar.Db.IsExistRow("user_grid_config"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE user_grid_config");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }

                // 회사
                if (chkDelOffices.IsChecked == true)
                {
                    #region 하위 자료 디렉토리 삭제
                    DataTable tblList = null;
                    OfficeTable tblOffice = new OfficeTable(GVar.Db);
                    string sCode = String.Empty;

                    // Every office except the main office (code 1) is passed to
                    // OfficeTable.DeleteRow one at a time before the table is truncated.
                    sSQL = "SELECT code FROM office WHERE code <> 1";
                    tblList = GVar.Db.GetDataTable(sSQL);

                    if (tblList.Rows.Count > 0)
                    {
                        foreach (DataRow row in tblList.Rows)
                        {
                            sCode = row["code"].ToString();

                            // 경로파일 삭제
                            if (!tblOffice.DeleteRow(sCode))
                            {
                                // If one office fails, the method stops at once and the remaining
                                // offices and the truncate are skipped. The finally block still
                                // runs after this return, with bDone false, so no success message
                                // appears.
                                GVar.Db.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 1");

                                SetEnableControls(true);
                                this.Cursor = Cursors.Arrow;
                                UpdateProgressUtil.SetValue(m_totalProgressBar, 0);
                                return;
                            }   // if
                        }   // foreach
                    }   // if
                    #endregion

                    if (GVar.Db.IsExistRow("office"))
                        GVar.Db.ExecuteNonQuery("TRUNCATE office");
                    // The office table is reseeded with only the main office row, code 1.
                    GVar.Db.ExecuteNonQuery("INSERT INTO `office` (`code`, `comp_name`, `data_created`) VALUES (1, '우리회사 본사', NOW())");
                    UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);
                }   // if (chkDelOffices.IsChecked)

                // This is reached only when every selected block ran without an exception or an
                // office failure. It is the sole condition for the success message.
                bDone = true;

                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the common handler, which gets true as its second
                // argument. The finally block then restores state without reporting success.
                GMod.ExceptionCommon(ex, true);
                return;
            }
            finally
            {
                // on
                GVar.Db.ExecuteNonQuery("SET FOREIGN_KEY_CHECKS = 1");

                SetEnableControls(true);
                this.Cursor = Cursors.Arrow;
                // On success DialogResult is set before the message box is shown, so the caller
                // receives true once the dialog closes.
                if (bDone)
                {
                    this.DialogResult = true;
                    MsgBox.ShowInformation(this, Properties.Resources.Str04845, GMod.GetApplicationProductName());
                }
                UpdateProgressUtil.SetValue(m_totalProgressBar, 0);
            }
        }   // btnDelete_Click()
        #endregion

        #region void DeleteProductCategory()
        /// <summary>
        /// 상품 카테고리 삭제
        /// </summary>
        private void DeleteProductCategory()
        {
            // 상품 대분류
            GVar.Db.ExecuteNonQuery("TRUNCATE product_category");
            // Both category levels end up with a single default row, code 1, and the second-level
            // row points to first-level category 1.
            GVar.Db.ExecuteNonQuery("INSERT INTO `product_category` (`code`, `name`, `ocode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 1, 1, '1900-01-01 00:00:00', 1)");

            // 상품 중분류
            if (GVar.Db.IsExistRow("product_category2", "code > 0"))
                GVar.Db.ExecuteNonQuery("DELETE FROM product_category2 WHERE code > 0");
            // Second-level rows with code 0 or less survive the delete, and code 1 is added back.
            GVar.Db.ExecuteNonQuery("INSERT INTO `product_category2` (`code`, `name`, `catecode`, `ocode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 1, 1, 1, '1900-01-01 00:00:00', 1)");

            // 상품 지정
            GVar.Db.ExecuteNonQuery("UPDATE product_d SET catecode = 0, catecode2 = 0");

        }   // DeleteProductCategory()

        #endregion

        #region GetCheckedCount()
        // ---------------------------------------------------------------------------
        // 체크된 개수 가져오기
        // ---------------------------------------------------------------------------
        private int GetCheckedCount()
        {
            int count = 0;
            // Only DockPanels that are visible contribute, and the master box is excluded. The
            // count therefore matches the optional progress steps for the visible options.
            foreach (DockPanel dockPnl in CheckboxGrid.Children.OfType<DockPanel>())
            {
                if (dockPnl.Visibility == Visibility.Visible)
                {
                    foreach (CheckBox item in dockPnl.Children)
                    {
                        if (item != null && item.Name != "chkAll")
                        {
                            if (item.IsChecked == true)
                            {
                                count++;
                            }   // if
                        }   // if
                    }   // foreach
                }   // if dockPnl.Visibility
            }   // foreach

            return count;
        }   // GetCheckedCount()
        #endregion   

        #region void SetEnableControls(bool _isEnable)
        // ---------------------------------------------------------------------------
        //  컨트롤 사용여부 설정
        // ---------------------------------------------------------------------------
        private void SetEnableControls(bool _isEnable)
        {
            // These three panels are disabled during the delete so the options, password and
            // buttons cannot change while the run is underway. They are re-enabled on every exit
            // path that follows.
            this.CheckboxGrid.IsEnabled = _isEnable;
            this.infoGrid.IsEnabled = _isEnable;
            this.bottomDockPnl.IsEnabled = _isEnable;
        }
        #endregion
    }   // class
}   // namespace
