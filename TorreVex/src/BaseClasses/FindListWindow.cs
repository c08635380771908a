using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 찾은 행 가운데 하나를 고르는 목록 창: 더블클릭이나 Enter로 고르고, Esc로 고르지 않고 닫는다.
    /// 검색이 이미 한 행으로 정해졌으면(_isChosen) 그 행이 결과이고 창을 띄울 일이 없다.
    /// 결과는 창이 닫힌 뒤 IFindWindow로 읽는다.
    /// </summary>
    public class FindListWindow : Window, IFindWindow
    {
        private DataTable m_dtTable;
        private DataRow m_dtResultRow;
        private DataGrid m_grid;

        /// <param name="_dtTable">찾은 행(오류면 null)</param>
        /// <param name="_isChosen">true면 첫 행이 이미 정해진 결과다</param>
        /// <param name="_columns">보일 열: 필드 이름과 머리글을 차례로</param>
        public FindListWindow(string _title, DataTable _dtTable, bool _isChosen, params string[] _columns)
        {
            m_dtTable = _dtTable;
            if (_isChosen && m_dtTable != null && m_dtTable.Rows.Count > 0)
                m_dtResultRow = m_dtTable.Rows[0];

            Title = _title;
            Width = 560;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            m_grid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single };
            for (int i = 0; i + 1 < _columns.Length; i += 2)
                m_grid.Columns.Add(new DataGridTextColumn { Binding = new Binding(_columns[i]), Header = _columns[i + 1] });
            if (m_dtTable != null)
                m_grid.ItemsSource = m_dtTable.DefaultView;
            m_grid.MouseDoubleClick += (s, e) => Choose();
            Content = m_grid;

            Loaded += (s, e) =>
            {
                m_grid.SelectedIndex = 0;
                m_grid.Focus();
            };
            PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    Choose();
                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    Close();
                    e.Handled = true;
                }
            };
        }

        private void Choose()
        {
            DataRowView drv = m_grid.SelectedItem as DataRowView;
            if (drv == null)
                return;
            m_dtResultRow = drv.Row;
            DialogResult = true;
        }

        public DataRow GetResultRow()
        {
            return m_dtResultRow;
        }

        public DataTable GetResultTable()
        {
            return m_dtTable;
        }

        /// <summary>
        /// 이 창은 목록 한 가지로만 찾으므로 알릴 경로가 없다.
        /// </summary>
        public string GetResultCallType()
        {
            return string.Empty;
        }
    }
}
