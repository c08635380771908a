/*
 * Maintains the user groups in authority_user_group whose code is above 2. The grid lists those
 * groups, and the two text boxes follow the row the grid moves to. Add, Edit and Delete each write
 * straight to the database from what is in the boxes and what row has focus. Each change that goes
 * through calls Saved, which sets the modified flag, shows a floating message and reloads the
 * grid. On closing, that flag becomes a true dialog result, so the calling screen knows to read
 * the groups again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using MjLib;
using MjWpfForms;
using MySqlConnector;

namespace TorreVex
{
    /// <summary>
    /// 권한 사용자 그룹(authority_user_group) 추가/수정/삭제. 코드 0~2(미지정, 총관리자, 지점 관리자)는 다루지 않는다.
    /// 그룹을 바꿨으면 true로 닫힌다(권한설정 화면이 그룹을 다시 읽는다).
    /// </summary>
    public partial class AuthorityUserGroupManageWindow : Window
    {
        /// <summary>
        /// Rows from the last DataQuery; each reload replaces the table and rebinds the grid rather
        /// than merging.
        /// </summary>
        private DataTable m_dtTable;
        /// <summary>
        /// Set by the first add, edit or delete that succeeds and never cleared again, so one
        /// change is enough for Window_Closing to report true.
        /// </summary>
        private bool m_isModified = false;

        public AuthorityUserGroupManageWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataQuery();
        }

        /// <summary>
        /// Setting DialogResult needs the window to have been opened with ShowDialog, since WPF
        /// throws when it is set on a modeless window; an unmodified window closes with no result
        /// set.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (m_isModified)
                DialogResult = true;
        }

        private void DataQuery()
        {
            // The filter code > 2 keeps groups 0 to 2 out of the grid, so they can never be
            // focused for Edit or Delete here.
            m_dtTable = GVar.Db.GetDataTable("SELECT code, name, remarks FROM authority_user_group WHERE code > 2 ORDER BY code");
            dataGrid1.ItemsSource = m_dtTable;
        }

        /// <summary>
        /// 선택한 그룹의 코드(없으면 -1)
        /// </summary>
        private int GetSelectedCode()
        {
            // Edit and Delete act on the focused row, not on the text boxes, so typing a name
            // never changes which group is targeted; with no focused row nothing casts to
            // DataRowView and -1 comes back.
            DataRowView row = dataGrid1.GetRow(dataGrid1.View.FocusedRowHandle) as DataRowView;
            return row == null ? -1 : GMod.ConvertToInt(row["code"]);
        }

        private void dataGrid1_CurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            // With no current row both boxes are emptied, so an Add after that starts from blank
            // text.
            DataRowView row = e.NewItem as DataRowView;
            txtName.Text = row == null ? string.Empty : row["name"].ToString();
            txtRemarks.Text = row == null ? string.Empty : row["remarks"].ToString();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValid()) return;

            // The new code is one above the highest code in the table but never below 3: an empty
            // table gives GREATEST(0 + 1, 3) = 3, and a highest code of 7 gives 8.
            int code = GMod.ConvertToInt(GVar.Db.ExecuteScalarObject("SELECT GREATEST(IFNULL(MAX(code), 0) + 1, 3) FROM authority_user_group"));
            string sql = "INSERT INTO authority_user_group (code, name, remarks, data_created, data_creator, data_updater)"
                       + " VALUES (@code, @name, @remarks, NOW(), @user, @user)";
            // No row inserted ends here silently: no message, no flag and no reload.
            if (GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@code", code), new MySqlParameter("@name", txtName.Text.Trim()),
                                        new MySqlParameter("@remarks", txtRemarks.Text.Trim()), new MySqlParameter("@user", GVar.LoginUser.UserCode)) <= 0)
                return;

            Saved(Properties.Resources.MSG_SAVE_SUCC);
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            int code = GetSelectedCode();
            if (code < 0)
            {
                MessageBox.Show(Properties.Resources.MSG_EDIT_SELECT);
                return;
            }
            if (!IsValid()) return;

            string sql = "UPDATE authority_user_group SET name = @name, remarks = @remarks, data_updater = @user WHERE code = @code";
            // Only a negative count stops here, so an update that matches no row still reports
            // saved and reloads.
            if (GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@code", code), new MySqlParameter("@name", txtName.Text.Trim()),
                                        new MySqlParameter("@remarks", txtRemarks.Text.Trim()), new MySqlParameter("@user", GVar.LoginUser.UserCode)) < 0)
                return;

            Saved(Properties.Resources.MSG_SAVE_SUCC);
        }

        /// <summary>
        /// 직원이 쓰는 그룹은 지우지 않는다. 그룹의 권한설정(authority_set)도 함께 지운다.
        /// </summary>
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            int code = GetSelectedCode();
            if (code < 0)
            {
                MessageBox.Show(Properties.Resources.MSG_DEL_SELECT);
                return;
            }

            MySqlParameter prmCode = new MySqlParameter("@code", code);
            // Any employee still pointing at the group blocks the delete before the user is even
            // asked to confirm.
            if (GMod.ConvertToInt(GVar.Db.GetDataTable("SELECT COUNT(*) FROM employees WHERE auth_group_code = @code", prmCode).Rows[0][0]) > 0)
            {
                MsgBox.ShowExclamation("이 그룹을 쓰는 직원이 있어 삭제할 수 없습니다.", GMod.GetApplicationProductName());
                return;
            }

            if (MsgBox.ShowYesNo(Properties.Resources.MSG_DEL_YN, Title, false) == MessageBoxResult.No)
                return;

            // The group's authority_set rows are deleted first, then the group. The || stops at
            // the first failure, so a failed authority_set delete leaves the group in place. A
            // group delete that removes no row also reports failure, after its settings are
            // already gone.
            if (GVar.Db.ExecuteNonQuery("DELETE FROM authority_set WHERE auth_group_code = @code", new MySqlParameter("@code", code)) < 0
                || GVar.Db.ExecuteNonQuery("DELETE FROM authority_user_group WHERE code = @code", new MySqlParameter("@code", code)) <= 0)
            {
                MessageBox.Show(Properties.Resources.MSG_DEL_FAIL);
                return;
            }

            Saved(Properties.Resources.MSG_DEL_SUCC);
        }

        private bool IsValid()
        {
            // Only the name is required; it is trimmed, so a name made of spaces counts as empty,
            // and remarks may stay blank.
            if (txtName.Text.Trim() == string.Empty)
            {
                MsgBox.ShowExclamation("그룹명을 입력하십시오.", GMod.GetApplicationProductName());
                txtName.Focus();
                return false;
            }
            return true;
        }

        private void Saved(string _message)
        {
            // The flag is set before the reload, so even if DataQuery fails the close still
            // reports the change.
            m_isModified = true;
            FloatMsg.Show(_message, this);
            DataQuery();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
