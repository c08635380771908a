/*
 * Adds or edits one customer-grade row. On load, it either prepares a table with a new blank row
 * or loads the row whose key is Code. Code must therefore be set before the window opens in edit
 * mode. Save checks the name, fills the row and inserts or updates it. It then either reports to
 * CallerHandler and closes, or closes the dialog with true.
 */
using System;
using System.Data;
using System.Windows;
using MjLib;
using MjWpfForms;
using TorreVex.DbObject;

namespace TorreVex
{
    /// <summary>
    /// 고객 분류(customers_grade) 한 건 추가/수정.
    /// 추가는 CallerHandler로 목록에 알리고 닫는다. 수정(CallerHandler 없음)은 true로 닫힌다.
    /// </summary>
    public partial class CustomersGradeSaveWindow : Window
    {
        private CustomersGradeTable m_dbObject;
        private DataTable m_dtTable;
        private SaveMode m_saveMode;

        /// <summary>
        /// 수정할 분류의 코드. 저장하면 저장한 분류의 코드
        /// </summary>
        public string Code { get; set; }

        public SaveWindowDelegate CallerHandler
        {
            // The handler can only be set from outside, and only this window invokes it.
            private get;
            set;
        }

        public CustomersGradeSaveWindow(SaveMode _saveMode, string _tableName)
        {
            InitializeComponent();

            m_saveMode = _saveMode;
            m_dbObject = new CustomersGradeTable(GVar.Db);
            m_dbObject.TableName = _tableName;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_saveMode == SaveMode.ADDNEW)
            {
                Title += " 추가";
                // The table is loaded with key "-1" and GetNewRow adds the blank row. The save
                // step always writes to Rows[0].
                m_dbObject.LoadDataTable(out m_dtTable, "-1");
                m_dbObject.GetNewRow(m_dtTable);
            }
            else
            {
                Title += " 수정";
                m_dbObject.LoadDataTable(out m_dtTable, Code);
                // If no row is found for Code, the user is told and the window closes without
                // editing.
                if (m_dtTable == null || m_dtTable.Rows.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.MSG_NOT_SELECT);
                    Close();
                    return;
                }

                DataRow row = m_dtTable.Rows[0];
                txtCode.Text = row["code"].ToString();
                txtName.Text = row["name"].ToString();
                txtDcrate.Text = row["dcrate"].ToString();
                txtRentlimit.Text = row["rentlimit"].ToString();
                txtRemarks.Text = row["remarks"].ToString();
            }

            txtName.Focus();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (txtName.Text.Trim() == string.Empty)
            {
                MsgBox.ShowExclamation("분류명을 입력하십시오.", GMod.GetApplicationProductName());
                txtName.Focus();
                return;
            }

            DataRow row = m_dtTable.Rows[0];
            if (m_saveMode == SaveMode.ADDNEW)
            {
                // A new code is the table's highest code plus one: a highest code of 7 gives 8,
                // and an empty table gives 1 through IFNULL. It is read at the moment of saving.
                row["code"] = GMod.ConvertToInt(GVar.Db.ExecuteScalarObject(string.Format("SELECT IFNULL(MAX(code), 0) + 1 FROM `{0}`", m_dbObject.TableName)));
                row["ocode"] = GVar.LoginUser.OfficeCode;
                row["data_creator"] = GVar.LoginUser.UserCode;
            }
            row["name"] = txtName.Text.Trim();
            row["dcrate"] = (double)txtDcrate.Value;
            row["rentlimit"] = (int)txtRentlimit.Value;
            row["remarks"] = txtRemarks.Text.Trim();
            row["data_updater"] = GVar.LoginUser.UserCode;

            // When saving fails, the window stays open with the entered values so the user can try
            // again.
            bool saved = (m_saveMode == SaveMode.ADDNEW) ? m_dbObject.InsertRow(row) : m_dbObject.UpdateRow(row);
            if (!saved)
            {
                MessageBox.Show(Properties.Resources.MSG_SAVE_FAIL);
                return;
            }

            // Code is updated here so that both the handler and a caller reading the property
            // after the dialog get the saved row's code.
            Code = row["code"].ToString();
            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, this.Owner, false, 1000);

            if (CallerHandler != null)
            {
                CallerHandler(Code, m_saveMode);
                Close();
            }
            else
            {
                // Setting DialogResult closes the window with true. This is the path used when no
                // handler was set.
                DialogResult = true;
            }
        }
    }
}
