/*
 * Shows the customer grade table in a grid and lets the user search, add, edit, delete, print and
 * export its rows. Setup happens in two stages: Window_Loaded applies the saved form settings,
 * registers the search columns and styles the grid, and Window_ContentRendered checks view
 * permission, reads the table's total row count and then runs the first query. The queried rows
 * are cached in m_dtTable and bound to the grid. After a save or delete, only the affected row in
 * that cache is updated and the counters are adjusted, so the whole query does not rerun. Shortcut
 * keys and grid actions go through the toolbar buttons, so each action's permission check always
 * applies.
 */
using TorreVex.DbObject;
using TorreVex.Modules;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using DevExpress.Xpf.Grid;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorreVex
{
    public partial class CustomersGradeManageWindow : Window
    {
        // SaveWindow용 변수
        CustomersGradeTable m_dbObject;

        /// <summary>
        /// Result of the latest query, bound as the grid's ItemsSource; it is replaced and disposed
        /// on every query and changed row by row after saves and deletes.
        /// </summary>
        private DataTable m_dtTable;
        /// <summary>
        /// Total number of rows in the table, shown beside the loaded row count; it stays -1 until
        /// ContentRendered reads it and is then kept current by hand as rows are added or deleted.
        /// </summary>
        private int m_countAll = -1;

        /// <summary>
        /// Per-user form settings; their ID also keys the grid layout settings and the find-setup
        /// settings.
        /// </summary>
        private IConfigManager m_cfgForm;
        IConfigManager m_cfgGrid;

        /// <summary>
        /// Search options window that decides which columns the search box text is matched against
        /// and how.
        /// </summary>
        private FindSetupWindow m_FindSetupWindow;

        public Boolean m_cmbCateEnable = true;
        bool m_isModified = false;

        public CustomersGradeManageWindow(int _cateIndex = 0)
        {
            InitializeComponent();

            // The window works on the customers_grade table; the table name is set just below,
            // before any query uses it.
            this.m_dbObject = new CustomersGradeTable(GVar.Db);
            this.m_cfgForm = GMod.GetUserConfig(this.GetType().Name);
            this.m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());
            this.m_FindSetupWindow = new FindSetupWindow(GVar.Db.DataBaseKind, GMod.GetUserConfig(m_cfgForm.GetID() + "_FindSetup"));

            m_dbObject.TableName = "customers_grade";   // 고객 분류 테이블명
        }



        #region Form 처리부
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!InitControls())
            {
                Close();
                return;
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Without view permission the window closes before any data is read.
            if (!GVar.Auth.CheckAuth(this.GetType().Name, AuthorityType.VIEW_OR_USE))
            {
                Close();
                return;
            }

            // Read before the query runs, because RefreshDataCount inside DataQuery displays this
            // total.
            m_countAll = GVar.Db.GetRowCount(m_dbObject.TableName); // 총 데이터수량
            // Goes through the button click, so the first load follows the same path as a manual
            // refresh.
            ControlsUtil.PerformClick(btnQuery);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, m_cfgForm);
            dataGrid1.MjSaveLayout();
            // The find-setup window's Owner is this window's owner, not this window, so it is not
            // closed along with this window and has to be closed here.
            m_FindSetupWindow.Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Each unmodified function key clicks its toolbar button, so the permission check in
            // each click handler still runs; F6 has no mapping, and keys pressed with modifiers
            // pass through unhandled.
            switch (e.Key)
            {
                case Key.F2:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnAdd);
                        e.Handled = true;
                    }
                    break;
                case Key.F3:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnEdit);
                        e.Handled = true;
                    }
                    break;
                case Key.F4:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnDel);
                        e.Handled = true;
                    }
                    break;
                case Key.F5:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnQuery);
                        e.Handled = true;
                    }
                    break;
                case Key.F7:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnPrint);
                        e.Handled = true;
                    }
                    break;
                case Key.F8:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        ControlsUtil.PerformClick(btnExcel);
                        e.Handled = true;
                    }
                    break;
            }
        }
        #endregion



        #region 컨트롤 이벤트
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            DataQuery();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Each of the add, edit and delete actions needs its own permission; if the check
            // fails the action is dropped.
            if (!GVar.Auth.CheckAuth(this.GetType().Name, AuthorityType.INPUT))
            {
                return;
            }

            DataAdd();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (!GVar.Auth.CheckAuth(this.GetType().Name, AuthorityType.EDIT))
            {
                return;
            }

            DataEdit();
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            if (!GVar.Auth.CheckAuth(this.GetType().Name, AuthorityType.DEL))
            {
                return;
            }

            DataDelete();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            MjDataGridPrintContent content = new MjDataGridPrintContent();
            content.Header.Title = this.Title;
            content.Header.LeftText = Properties.Resources.Str00404 + " " + GVar.LoginUser.OfficeName;
            content.IsLandscape = true;

            // Sends the grid to the print dialog in landscape, with the window title as the header
            // title and the user's office name on the left.
            dataGrid1.PrintDialog(content, false, null, true, false, false, false, false, false, false, false, "", "");
        }

        private void btnExcel_Click(object sender, RoutedEventArgs e)
        {
            GMod.ExportToExcel(dataGrid1, false, "", false, false, false, true, false);
        }

        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ControlsUtil.PerformClick(btnQuery);
                e.Handled = true;
            }
        }

        private void btnFindSetup_Click(object sender, RoutedEventArgs e)
        {
            m_FindSetupWindow.ShowDialog(btnFindSetup, HorizontalAlignment.Center);
        }

        private void RefreshDataCount()
        {
            // Both counts use a thousands separator, e.g. 1234 is shown as "1,234".
            txtDataCntAll.Text = m_countAll.ToString("#,##0");
            txtDataCntActive.Text = m_dtTable.Rows.Count.ToString("#,##0");
        }

        private void dataview_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // A double-click edits the focused row, with the same permission check as the Edit
            // button.
            ControlsUtil.PerformClick(btnEdit);
        }

        /// <summary>
        /// Enter 처리
        /// </summary>
        private void dataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The key is marked handled first, so the grid does not also act on Enter.
                e.Handled = true;

                ControlsUtil.PerformClick(btnEdit);
            }
        }

        #endregion

        #region 폼로드+종료 보조
        private Boolean InitControls()
        {
            // If the common load step fails, Window_Loaded closes the window.
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                return false;
            }

            // 세팅창 컨트롤 정의
            m_FindSetupWindow.AddN("a.code", Properties.Resources.Str00270, FindSetupWindow.OperatorType.EQUAL, true);
            // Code is matched by equality, while name and remarks use a different operator type.
            // Remarks is registered with false where the other two use true.
            m_FindSetupWindow.AddA("a.name", Properties.Resources.Str00273, FindSetupWindow.OperatorType.READY, true);
            m_FindSetupWindow.AddA("a.remarks", Properties.Resources.Str00126, FindSetupWindow.OperatorType.READY, false);

            // Restores the user's last search choices, after the columns are registered.
            m_FindSetupWindow.LoadRecentSetting();
            m_FindSetupWindow.Owner = this.Owner;

            InitSpread();
            return true;
        }

        /// <summary>
        /// 그리드 초기화 ( 폼로드에서 실행)
        /// </summary>
        private void InitSpread()
        {
            dataGrid1.SetMjStyle(m_cfgGrid, this, MjDataGrid.MjDataGridStyle.NONE_ROWINDICATER, MjDataGrid.CustomSummaryType.NONE, true);

            // With this add-on flag on, non-admin users do not see the created and updated
            // columns.
            if (GVar.ConfigDB.AddonToolSmart && !GVar.LoginUser.IsAdmin)
            {
                dataGrid1.SetColumnHidden("data_created", true);
                dataGrid1.SetColumnHidden("data_updated", true);
            }
        }

        /// <summary>
        /// 데이터 재조회
        /// </summary>
        private void DataQuery()
        {
            string strSql = GetSelectSql();
            string strWhere = String.Empty;

            // 세팅창 관련
            if (txtFind.Text != String.Empty
                && m_FindSetupWindow.SelCount() > 0)
            {
                // The search text is only applied if the box is not empty and at least one search
                // column is selected; otherwise every row is listed.
                strWhere += " AND (" + m_FindSetupWindow.GetSQL(txtFind.Text) + ")";
            }
            // Rows with code 0 or less are never listed.
            strWhere += " AND a.code > 0";

            // strWhere always starts with " AND", and Substring(4) removes it. Example: " AND
            // a.code > 0" becomes " a.code > 0", which gives " WHERE a.code > 0".
            if (strWhere != String.Empty)
                strSql += " WHERE" + strWhere.Substring(4);

            strSql += " ORDER BY a.code ";

            // 쿼리 실행
            if (m_dtTable != null)
            {
                m_dtTable.Dispose();
            }
            m_dtTable = GVar.Db.GetDataTable(strSql);
            // Makes code the primary key of the cached table, matching the key field used for row
            // lookups.
            GVar.Db.CreateTablePrimaryKey(m_dtTable, new string[] { "code" });

            dataGrid1.ItemsSource = m_dtTable;

            RefreshDataCount();

            // The empty-result message only appears for a search, not for an unfiltered list with
            // no rows.
            if (m_dtTable.Rows.Count == 0 && txtFind.Text != String.Empty)
            {
                FloatMsg.Show(Properties.Resources.MSG_ROWS_ZERO, this);
            }

            // 포커스 이동
            if (m_dtTable.Rows.Count > 0)
            {
                dataGrid1.View.Focus();
            }
        }

        /// <summary>
        /// SELECT SQL 생성
        /// </summary>
        private string GetSelectSql()
        {
            string strSql = string.Empty
                + " SELECT a.* "
                + string.Format(" FROM {0} a ", m_dbObject.TableName);

            return strSql;
        }

        /// <summary>
        /// 시트에 지정된 행 Row 를 갱신한다.
        /// </summary>
        /// <param name="_code">분류 Key</param>
        private void RefreshSheetRow(string _code, SaveMode _savemode)
        {
            // The code is converted to an integer before it is put into the SQL, so only a number
            // is placed in the WHERE clause.
            string strSql = string.Format("{0} WHERE a.code = {1}", GetSelectSql(), GMod.ConvertToInt(_code));
            DataRow newRow = GVar.Db.GetDataRow(strSql);
            // If the row can no longer be read, the grid is left as it is.
            if (newRow == null)
                return;

            switch (_savemode)
            {
                case SaveMode.ADDNEW:
                    // An added row is put at the end of the cache and selected there, and the
                    // total count goes up by one.
                    m_dtTable.ImportRow(newRow);
                    dataGrid1.SelectedItem = dataGrid1.GetRowByListIndex(m_dtTable.Rows.Count - 1);
                    m_countAll++;
                    RefreshDataCount();
                    break;

                case SaveMode.EDIT:
                    // An edited row overwrites its cached counterpart instead of adding a new one,
                    // so the counts do not change.
                    GVar.Db.DataRowOverwrite(newRow, m_dtTable);
                    break;
            }
        }

        private string GetRowKey(int _rowHandle)
        {
            // A negative handle counts as no row selected, and callers show a "select a row"
            // message when they get null.
            if (_rowHandle < 0)
            {
                return null;
            }
            else
            {
                // Reads the key field from the DataRowView behind the grid row and returns it as
                // text.
                return ((dataGrid1.GetRow(_rowHandle) as DataRowView).Row[m_dbObject.KeyField]).ToString();
            }
        }
        #endregion


        #region Add / Edit / Del 공통

        /// <summary>
        /// 고객 분류 추가
        /// </summary>
        private void DataAdd()
        {
            CustomersGradeSaveWindow frm = new CustomersGradeSaveWindow(SaveMode.ADDNEW, m_dbObject.TableName);
            frm.Owner = this;
            // The save window can report saves through this callback while it is open, in addition
            // to the result handled after ShowDialog returns.
            frm.CallerHandler = SaveWindowHandler;

            if (frm.ShowDialog() != true)
            {
                return;
            }

            // The code of the new row comes from the save window after it closes with a true
            // result.
            string key = frm.Code;

            RefreshSheetRow(key, SaveMode.ADDNEW);
            m_isModified = true;
        }

        /// <summary>
        /// 고객 분류 수정
        /// </summary>
        private void DataEdit()
        {
            string key = GetRowKey(dataGrid1.View.FocusedRowHandle);
            if (key == null)
            {
                MessageBox.Show(Properties.Resources.MSG_EDIT_SELECT);
                return;
            }

            //WPF 시스템분류 코드가 0 이면 편집 불가
            if (key.Equals("0"))
            {
                MessageBox.Show(Properties.Resources.MSG_DONT_EDIT_DEF_DATA);
                return;
            }

            // For one particular database user, the grades with codes up to 6 cannot be edited or
            // deleted.
            if (GVar.Db.DbUser == "devuser" && GMod.ConvertToInt(key) <= 6)
            {
                MsgBox.ShowInformation(Properties.Resources.Str04534, GMod.GetApplicationProductName());
                return;
            }

            CustomersGradeSaveWindow frm = new CustomersGradeSaveWindow(SaveMode.EDIT, m_dbObject.TableName);
            frm.Owner = this;
            // The code is given to the save window before it opens, so it edits that row.
            frm.Code = key;

            if (frm.ShowDialog() != true)
            {
                return;
            }

            RefreshSheetRow(key, SaveMode.EDIT);
            m_isModified = true;
        }

        /// <summary>
        /// 고객 분류 삭제
        /// </summary>
        private void DataDelete()
        {
            string key = GetRowKey(dataGrid1.View.FocusedRowHandle);
            if (key == null)
            {
                MessageBox.Show(Properties.Resources.MSG_DEL_SELECT);
                return;
            }

            if (GVar.Db.DbUser == "devuser" && GMod.ConvertToInt(key) <= 6)
            {
                MsgBox.ShowInformation(Properties.Resources.Str05102, GMod.GetApplicationProductName());
                return;
            }
            // Code 1 cannot be deleted; this check runs after the check on the database user and
            // before the confirmation prompt.
            if (key == "1")
            {
                MessageBox.Show("기본 코드는 삭제할 수 없습니다.");
                return;
            }

            if (MsgBox.ShowYesNo(Properties.Resources.MSG_DEL_YN, "고객 분류 삭제", false) == MessageBoxResult.No)
            {
                return;
            }

            // If the database delete fails, the cache, the grid and the counters are left
            // unchanged.
            if (!m_dbObject.DeleteRows(key))
            {
                return;
            }

            FloatMsg.Show(Properties.Resources.MSG_DEL_SUCC, this.Owner);

            //만약 삭제할때 캐싱된 테이블을 먼저 지운다.
            GVar.Db.DataRowDelete(m_dtTable, key);
            // Focus goes back to the grid after the cached row is removed, so keyboard use can go
            // on.
            dataGrid1.View.Focus();

            // The total is lowered by hand to match the deleted row, so the table does not have to
            // be counted again.
            m_countAll--;
            RefreshDataCount();
            m_isModified = true;
        }

        private void SaveWindowHandler(string _code, SaveMode _saveMode)
        {
            // Whatever save mode it is given, the callback imports the row as a new one, adds it
            // to the grid and raises the total count.
            RefreshSheetRow(_code, SaveMode.ADDNEW);
            m_isModified = true;
        }

        #endregion

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
