/*
 * Shows a caller-supplied table of reference contacts in a read-only grid and returns the e-mail
 * addresses of the rows the user picks. InitSpread styles the grid from m_cfgGrid, and the grid
 * layout call runs on every close. btnSelect_Click gathers the non-empty "email" values of the
 * selected rows into SelectionEmail and a ";"-joined SelectionEmailString, then closes with
 * DialogResult true, after which the caller reads both properties.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

using MjLib;
using MjLib.DB;
using MjLib.Email;
using MjWpfControls;

namespace MjWpfForms.Email
{
    /// <summary>
    /// 참조자 리스트에서 참조자 선택 화면
    /// </summary>
    public partial class SelectEmailReferenceWindow : Window
    {
        IConfigManager m_cfgForm;
        /// <summary>
        /// 화면 수평/수직/폰트크기 정보
        /// </summary>
        IConfigManager m_cfgGrid;
        /// <summary>
        /// 참조 DataTable(이름,이메일, 상태, 보냄결과)
        /// </summary>
        DataTable m_dtToCCList;
        /// <summary>
        /// 선택된 Email 주소
        /// </summary>
        public string[] SelectionEmail { get; set; }
        /// <summary>
        /// 선택된 Email 주소중 첫번째 사람 정보
        /// </summary>
        public string SelectionEmailString { get; set; }
        public SelectEmailReferenceWindow(IConfigManager _cfg, IConfigManager _cfgGrid, DataTable _ToCCList)
        {
            InitializeComponent();
            m_cfgForm = _cfg;
            m_cfgGrid = _cfgGrid;
            // Only the reference is kept, so the grid binds to and shows the caller's own table.
            m_dtToCCList = _ToCCList;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitControls();
            InitSpread();
        }
        #region 컨트롤 이벤트
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            int iCount = dataGrid.SelectedItems.Count;
            if (iCount == 0)
            {
                MessageBox.Show("선택된 정보가 없습니다.");
                return;
            }
            List<string> lsSel = new List<string>();
            for (int inx = 0; inx < iCount; inx++)
            {
                string sEmail = (dataGrid.SelectedItems[inx] as DataRowView).Row["email"].ToString();
                if (sEmail.Length > 0)
                {
                    lsSel.Add(sEmail);
                }
            }
            if (lsSel.Count == 0)
            {
                MessageBox.Show("이메일이 있는 정보만 선택해주세요.");
                return;
            }

            SelectionEmail = lsSel.ToArray();
            SelectionEmailString = string.Join(";", SelectionEmail);
            DialogResult = true;
        }
        #endregion
        #region Init
        /// <summary>
        /// 컨트롤 초기화
        /// </summary>
        private void InitControls()
        {
            dataGrid.ItemsSource = m_dtToCCList;
        }
        /// <summary>
        /// Spread 초기화
        /// </summary>
        private void InitSpread()
        {
            MjDataGridStyleBuilder style = new MjDataGridStyleBuilder();

            style.mjGridMenuStyle = MjDataGrid.MjGridMenuStyle.READONLY;
            dataGrid.SetMjStyle(m_cfgGrid, this, MjDataGrid.MjDataGridStyle.TABLEVIEW_HAS_FIND_WND, style);
        }
        #endregion //Init

        #region 화면 닫기 처리
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Called on every close, including cancel and the title-bar close, so it runs whatever
            // the dialog result is.
            dataGrid.MjSaveLayout();
        }
        #endregion 화면 닫기 처리
    }
}
