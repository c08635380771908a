/*
 * Shows and stores one page of database-related preferences: checkboxes for repair-data
 * collection, the POS settings scroll, splitting searches on spaces, foreign business numbers, and
 * an overdue-rental stop with a type combo. LoadSettings copies each stored value into its control
 * and keeps a copy in the control's Tag. IsChanged compares the controls with those Tag copies,
 * and Save writes them back through the Options object, which must therefore run after
 * LoadSettings. Hidden right-click gestures reveal maintenance panels. One button overwrites the
 * product spec on detail lines in five sale, purchase, estimate and order tables with the current
 * spec from product_m.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO.Ports;
using System.Data;
using MjLib;
using MjWpfForms;
using TorreVex.BaseClasses;
using TorreVex.DbObject;
using TorreVex.Modules;
using TorreVex.Properties;

namespace TorreVex.UserControls.Preferences
{
    /// <summary>
    /// Interaction logic for PrefPanel_18_DB.xaml
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class PrefPanel_18_DB : UserControl, IPreferences
    {
        /// <summary>
        /// Options store passed to the constructor; every load and save on this page goes through
        /// it, except the repair reset, which uses GVar.ConfigDB.
        /// </summary>
        Options                          m_configDB;
        /// <summary>
        /// Holds the most recently constructed panel; each constructor call replaces it.
        /// </summary>
        public static PrefPanel_18_DB OptionControl;
        private  DataTable               m_dtTable;
        private  IConfigManager          m_cfgGrid;
        private  IConfigManager          m_cfgForm;
        private  string[]                m_gridTabStops;

        bool m_CustNoFindYn;
        bool m_OfficeNoFindYn;

        public PrefPanel_18_DB(Options _configDB)
        {
            this.InitializeComponent();

            m_configDB = _configDB;
            OptionControl = this;

            // Per-user form settings keyed by this class's name, and grid settings keyed by the id
            // of those form settings, so the form settings must load first.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());

            // Both branches collapse the spec-sync group, so it stays hidden until ShowUpdatePnorm
            // is called.
            if (GMod.IsRalnetiaOffice())
            {
                grpAutoPnorm.Visibility = Visibility.Collapsed;
            }
            else
            {
                grpAutoPnorm.Visibility = Visibility.Collapsed;
            }
        }

        // IPreferences 
        public bool IsValid()
        {
            return true;
        }
        /// <summary>
        /// Each Tag holds the value LoadSettings loaded, so LoadSettings must run first; a null Tag
        /// makes the (bool) unboxing throw.
        /// </summary>
        public bool IsChanged() 
        {
            if ((bool)chkRepairYn.Tag != chkRepairYn.IsChecked)
            {
                return true;
            }
            if ((bool)chkPosSettingScroll.Tag != chkPosSettingScroll.IsChecked)
            {
                return true;
            }
            if ((bool)chkSpaceCut.Tag != chkSpaceCut.IsChecked || (bool)chkCompSn.Tag != chkCompSn.IsChecked)
            {
                return true;
            }

            // These two are compared as text: a boxed true in Tag and a checked box both give
            // "True", and a Tag of 2 matches SelectedIndex 2 as "2" against "2".
            if (chkRentStop.Tag.ToString() != chkRentStop.IsChecked.ToString())//연체대출정지부여
            {
                return true;
            }
            if (cmbRentStopType.Tag.ToString() != cmbRentStopType.SelectedIndex.ToString())//연체대출정지종류
            {
                return true;
            }
            return false;
        }
        public void Save()
        {
            // The in-memory option property is updated only when SetValue returns true, so the two
            // stay in step.
            if (m_configDB.SetValue("점검복구대상수집여부", chkRepairYn.IsChecked.Value == true ? "1" : "0"))
            {
                m_configDB.OptRepairCollectYn = (bool)chkRepairYn.IsChecked;
            }
            if (m_configDB.SetValue("포스설정창스크롤여부", chkPosSettingScroll.IsChecked.Value ? "1" : "0"))
            {
                m_configDB.OptPosSettingScroll = (bool)chkPosSettingScroll.IsChecked;
            }

            if (m_configDB.SetValue("검색시띄어쓰기로구분", chkSpaceCut.IsChecked.Value ? "1" : "0"))
            {
                m_configDB.OptSearchSpaceCut = (bool)chkSpaceCut.IsChecked;
            }

            if (m_configDB.SetValue("해외사업자번호입력여부", chkCompSn.IsChecked.Value ? "1" : "0"))
            {
                m_configDB.OptOverCompSn = (bool)chkCompSn.IsChecked;

                // Each successful save with this box checked widens comp_sn to VARCHAR(20) NOT
                // NULL in both customers and offices; unchecking it leaves the columns unchanged.
                if (chkCompSn.IsChecked.Value == true)
                {
                    string sql = string.Empty;

                    sql = "";
                    sql += "ALTER TABLE `customers`";
                    sql += "CHANGE COLUMN `comp_sn` `comp_sn` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '사업/주민번호' ;";
                    GVar.Db.ExecuteNonQuery(sql);

                    sql = "";
                    sql += "ALTER TABLE `offices`";
                    sql += "CHANGE COLUMN `comp_sn` `comp_sn` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '사업/주민번호' ;";
                    GVar.Db.ExecuteNonQuery(sql);
                }
            }
            // The rent-stop values are only written to the store and have no in-memory property;
            // LoadSettings reads them back with GetValue.
            m_configDB.SetValue("연체대출정지부여", chkRentStop.IsChecked.Value ? "1" : "0");
            m_configDB.SetValue("연체대출정지종류", cmbRentStopType.SelectedIndex.ToString());
        }
        public void LoadSettings()
        {
            chkRepairYn.IsChecked = m_configDB.OptRepairCollectYn;
            // Records the loaded value as the baseline IsChanged compares against.
            chkRepairYn.Tag = chkRepairYn.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(chkRepairYn);

            chkPosSettingScroll.IsChecked = m_configDB.OptPosSettingScroll;
            chkPosSettingScroll.Tag = chkPosSettingScroll.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(chkPosSettingScroll);

            chkSpaceCut.IsChecked = m_configDB.OptSearchSpaceCut;
            chkSpaceCut.Tag = chkSpaceCut.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(chkSpaceCut);

            chkCompSn.IsChecked = m_configDB.OptOverCompSn;
            chkCompSn.Tag = chkCompSn.IsChecked;
            // Unlike the other checkboxes, this one passes false as the second argument.
            PrefPanelHelper.DisplayDefaultIndicator(chkCompSn, false);

            chkRentStop.IsChecked = m_configDB.GetValue("연체대출정지부여", "0") == "1" ? true : false;
            chkRentStop.Tag = chkRentStop.IsChecked;

            // int.Parse throws if the stored text is not a whole number; with nothing stored the
            // default "0" selects the first type.
            cmbRentStopType.SelectedIndex = int.Parse(m_configDB.GetValue("연체대출정지종류", "0"));
            cmbRentStopType.Tag = int.Parse(m_configDB.GetValue("연체대출정지종류", "0")) ;
            // The type combo is usable only while rent-stop is checked; chkRentStop_Click keeps
            // this in sync after loading.
            if (chkRentStop.IsChecked == true)
                cmbRentStopType.IsEnabled = true;
            else
                cmbRentStopType.IsEnabled = false;
        }

        private void btnCert_Click(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            Cursor = Cursors.Arrow;
        }

        private void chkRepairYn_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-click with both left Ctrl and left Alt held reveals the spDataRepairOff
            // panel; any other right-click does nothing here.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt))
            {
                spDataRepairOff.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void chkRepairYn_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking warns that the individual setting for showing auto-calculated cost gives
            // correct cost details only while this option is checked.
            if (chkRepairYn.IsChecked == false)
            {
                System.Windows.MessageBox.Show("개별설정[자동계산된 원가로 표시] 사용 시\n\n본 설정이 체크되어 있어야만 올바른 원가내역이 조회됩니다."
                                                , Properties.Resources.Str01055);
            }
        }

        /// <summary>
        /// Empties both temporary calculation tables and then sets the two one-time real-time check
        /// and profit flags back to "0"; errors from the deletes are not reported.
        /// </summary>
        private void btnRepairInit_Click(object sender, RoutedEventArgs e)
        {
            string sql = string.Empty;

            sql = "DELETE FROM calcmonthlist_temp";
            GVar.Db.ExecuteNonQuerySilent(sql);

            sql = "DELETE FROM calclist_temp";
            GVar.Db.ExecuteNonQuerySilent(sql);

            GVar.ConfigDB.SetValue("실시간점검1회성", "0");
            GVar.ConfigDB.SetValue("실시간이익계산1회성", "0");

            System.Windows.MessageBox.Show("초기화 되었습니다.", "확인");
        }

        private void sp_Main_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Modifiers must be exactly Control, so Ctrl+Shift or Ctrl+Alt does not open the
            // prompt.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                // The repair-reset panel becomes visible only when the typed password matches the
                // expected text; any other answer shows the wrong-password message.
                if (MjWpfForms.InputBox.ShowPassword(Application.Current.MainWindow, Properties.Resources.Str06359, "", "") == "PASSWORD_PLACEHOLDER")
                {
                    sp_RepairInt.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    System.Windows.MessageBox.Show("비밀번호가 틀렸습니다.", "확인");
                }
            }
        }

        private void chkPosSettingScroll_Click(object sender, RoutedEventArgs e)
        {

        }

        //싱크
        private void btnAllUpdatePnorm_Click(object sender, RoutedEventArgs e)
        {
            //규격맞춤
            string sql = "";

            // This total counts mismatched lines in all five detail tables, leaving out lines
            // with pcode 1.
            sql = "SELECT SUM(z.count) as count FROM (";
            //판매
            sql += " SELECT COUNT(*) AS count FROM sale_d AS sd";
            sql += " INNER JOIN product_m AS p ON sd.pcode = p.code";
            sql += " WHERE";
            sql += " sd.pnorm <> p.norm AND sd.pcode <> 1";
            sql += " UNION ALL ";
            //매입
            sql += " SELECT COUNT(*) AS count FROM buy_d AS sd";
            sql += " INNER JOIN product_m AS p ON sd.pcode = p.code";
            sql += " WHERE";
            sql += " sd.pnorm <> p.norm AND sd.pcode <> 1";
            sql += " UNION ALL";
            //견적
            sql += " SELECT COUNT(*) AS count FROM estimate_d AS sd";
            sql += " INNER JOIN product_m AS p ON sd.pcode = p.code";
            sql += " WHERE";
            sql += " sd.pnorm <> p.norm AND sd.pcode <> 1";
            sql += " UNION ALL";
            //수주
            sql += " SELECT COUNT(*) AS count FROM sale_ord_d AS sd";
            sql += " INNER JOIN product_m AS p ON sd.pcode = p.code";
            sql += " WHERE";
            sql += " sd.pnorm <> p.norm AND sd.pcode <> 1";
            sql += " UNION ALL";
            //발주
            sql += " SELECT COUNT(*) AS count FROM buy_ord_d AS sd";
            sql += " INNER JOIN product_m AS p ON sd.pcode = p.code";
            sql += " WHERE";
            sql += " sd.pnorm <> p.norm AND sd.pcode <> 1";

            sql += " ) AS z";
            // The prompt's count is of mismatched lines, while the update loop below runs one
            // statement per distinct product in each table.
            DataRow _row = GVar.Db.GetDataRow(sql);
            int _cnt = 0;

            // With no row returned the count stays 0 and the method ends silently, as it also does
            // when nothing mismatches.
            if (_row != null)
            {
                _cnt = Convert.ToInt32(_row[0].ToString());
            }

            if (_cnt > 0)
            {
                if (MjLib.MsgBox.ShowYesNo(string.Format("총 {0}건의 데이터의 규격맞춤을 진행합니다.", _cnt), "", false) == MessageBoxResult.Yes)
                {
                    // The progress bar takes the panel's own visibility rather than a fixed
                    // Visible.
                    m_curProgressBar.Visibility = this.Visibility;

                    //판매
                    sql = "SELECT p.code, p.norm FROM sale_d AS s";
                    sql += " INNER JOIN product_m AS p ON s.pcode = p.code";
                    sql += " WHERE";
                    sql += " s.pnorm <> p.norm AND s.pcode <> 1";
                    sql += " GROUP BY p.code";
                    DataTable sDT_1 = GVar.Db.GetDataTable(sql, true, false);
                    //매입
                    sql = "SELECT p.code, p.norm FROM buy_d AS s";
                    sql += " INNER JOIN product_m AS p ON s.pcode = p.code";
                    sql += " WHERE";
                    sql += " s.pnorm <> p.norm AND s.pcode <> 1";
                    sql += " GROUP BY p.code";
                    DataTable bDT_1 = GVar.Db.GetDataTable(sql, true, false);
                    //견적
                    sql = "SELECT p.code, p.norm FROM estimate_d AS s";
                    sql += " INNER JOIN product_m AS p ON s.pcode = p.code";
                    sql += " WHERE";
                    sql += " s.pnorm <> p.norm AND s.pcode <> 1";
                    sql += " GROUP BY p.code";
                    DataTable eDT_1 = GVar.Db.GetDataTable(sql, true, false);
                    //수주
                    sql = "SELECT p.code, p.norm FROM sale_ord_d AS s";
                    sql += " INNER JOIN product_m AS p ON s.pcode = p.code";
                    sql += " WHERE";
                    sql += " s.pnorm <> p.norm AND s.pcode <> 1";
                    sql += " GROUP BY p.code";
                    DataTable soDT_1 = GVar.Db.GetDataTable(sql, true, false);
                    //발주
                    sql = "SELECT p.code, p.norm FROM buy_ord_d AS s";
                    sql += " INNER JOIN product_m AS p ON s.pcode = p.code";
                    sql += " WHERE";
                    sql += " s.pnorm <> p.norm AND s.pcode <> 1";
                    sql += " GROUP BY p.code";
                    DataTable boDT_1 = GVar.Db.GetDataTable(sql, true, false);

                    // Progress total is the number of distinct products over all five tables.
                    // Example: sale_d has 10 bad lines over 3 products and buy_d 4 lines over 1
                    // product; the prompt says 14 and the maximum is 3 + 1 + 2 = 6.
                    int cnt = 0;

                    if (sDT_1 != null)
                        cnt += sDT_1.Rows.Count;
                    if (bDT_1 != null)
                        cnt += bDT_1.Rows.Count;
                    if (eDT_1 != null)
                        cnt += eDT_1.Rows.Count;
                    if (soDT_1 != null)
                        cnt += soDT_1.Rows.Count;
                    if (boDT_1 != null)
                        cnt += boDT_1.Rows.Count;

                    UpdateProgressUtil.SetValue(m_curProgressBar, 0);
                    UpdateProgressUtil.SetMaximum(m_curProgressBar, cnt + 2);

                    string sql_l = "";
                    string table = string.Empty;
                    int rowCount = 0;

                    // Outer loop picks table name and row count by index 0 to 4, in the same order
                    // as the five queries above.
                    for (int kk = 0; kk < 5; kk++)
                    {
                        switch(kk)
                        {
                            case 0:
                                table = "sale_d";
                                rowCount = sDT_1.Rows.Count;
                                break;
                            case 1:
                                table = "buy_d";
                                rowCount = bDT_1.Rows.Count;
                                break;
                            case 2:
                                table = "estimate_d";
                                rowCount = eDT_1.Rows.Count;
                                break;
                            case 3:
                                table = "sale_ord_d";
                                rowCount = soDT_1.Rows.Count;
                                break;
                            case 4:
                                table = "buy_ord_d";
                                rowCount = boDT_1.Rows.Count;
                                break;
                            default:
                                break;
                        }

                        for (int m = 0; m < rowCount; m++)
                        {
                            switch (kk)
                            {
                                case 0:
                                    // One UPDATE sets pnorm on every line of that product in the
                                    // table, including lines that already match; AddSlashes
                                    // escapes the norm for its quoted literal, and the code goes
                                    // in unquoted.
                                    sql_l = string.Format("UPDATE {0} AS s SET s.pnorm = '{1}' WHERE s.pcode = {2}", table, GVar.Db.AddSlashes(sDT_1.Rows[m]["norm"]), sDT_1.Rows[m]["code"]);
                                    break;
                                case 1:
                                    sql_l = string.Format("UPDATE {0} AS s SET s.pnorm = '{1}' WHERE s.pcode = {2}", table, GVar.Db.AddSlashes(bDT_1.Rows[m]["norm"]), bDT_1.Rows[m]["code"]);
                                    break;
                                case 2:
                                    sql_l = string.Format("UPDATE {0} AS s SET s.pnorm = '{1}' WHERE s.pcode = {2}", table, GVar.Db.AddSlashes(eDT_1.Rows[m]["norm"]), eDT_1.Rows[m]["code"]);
                                    break;
                                case 3:
                                    sql_l = string.Format("UPDATE {0} AS s SET s.pnorm = '{1}' WHERE s.pcode = {2}", table, GVar.Db.AddSlashes(soDT_1.Rows[m]["norm"]), soDT_1.Rows[m]["code"]);
                                    break;
                                case 4:
                                    sql_l = string.Format("UPDATE {0} AS s SET s.pnorm = '{1}' WHERE s.pcode = {2}", table, GVar.Db.AddSlashes(boDT_1.Rows[m]["norm"]), boDT_1.Rows[m]["code"]);
                                    break;
                                default:
                                    break;
                            }
                            
                            GVar.Db.ExecuteNonQuery(sql_l);
                            // Echoes each executed statement to the console output.
                            Console.WriteLine(sql_l);
                            try
                            {
                                // Advances the bar by one per statement; any exception from the
                                // progress update is swallowed so the sync continues.
                                UpdateProgressUtil.SetValue(m_curProgressBar, (int)m_curProgressBar.Value + 1);
                            }
                            catch (Exception)
                            { }
                        }
                    }

                    MsgBox.ShowInformation("작업이 완료되었습니다.", "");
                }
            }
        }

        //다른 폼에서 불러서 보여줘야 함
        public void ShowUpdatePnorm()
        {
            // Makes the spec-sync group visible; nothing else on this page shows it.
            grpAutoPnorm.Visibility = System.Windows.Visibility.Visible;
        }

        private void chkSpaceCut_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnBizMode_Click(object sender, RoutedEventArgs e)
        {
            // Shows an information message built from resource strings.
            MsgBox.ShowInformation(Properties.Resources.Str10124, Properties.Resources.Str01055);
        }

        private void chkCompSn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnCompSn_Click(object sender, RoutedEventArgs e)
        {
            MsgBox.ShowInformation(Properties.Resources.Str13029, Properties.Resources.Str01055);
        }

        private void chkHolidayLatefee_Click(object sender, RoutedEventArgs e)
        {

        }

        private void chkRentStop_Click(object sender, RoutedEventArgs e)
        {
            // Matches the rule in LoadSettings: the type combo is enabled only while rent-stop is
            // checked.
            if (chkRentStop.IsChecked == true)
                cmbRentStopType.IsEnabled = true;
            else
                cmbRentStopType.IsEnabled = false;
        }
    }


}
