using System;
using System.Data;
using MjWpfControls;

namespace TorreVex.Modules
{
    /// <summary>
    /// 코드/이름 자료로 콤보박스를 채운다. 자료의 첫 열이 값(SelectedValue), 둘째 열이 표시 이름이다.
    /// </summary>
    public static class FillComboBoxUtil
    {
        /// <summary>
        /// 맨 위 항목의 종류
        /// </summary>
        public enum TopItemType
        {
            /// <summary>
            /// 값 0인 "(전체)" 항목을 맨 위에 둔다
            /// </summary>
            ALL,
            /// <summary>
            /// 목록에 없는 값도 직접 입력할 수 있게 한다
            /// </summary>
            MANUAL,
            /// <summary>
            /// 자료만 보인다
            /// </summary>
            NONE,
        }

        /// <summary>
        /// _selectedValue가 없거나 목록에 없으면 첫 항목을 선택한다(MANUAL은 빈 칸으로 둔다).
        /// </summary>
        public static void Fill(MjComboBox _comboBox, DataTable _data, TopItemType _topItemType, object _selectedValue = null)
        {
            DataTable table = _data.Copy();

            if (_topItemType == TopItemType.ALL)
            {
                DataRow top = table.NewRow();
                top[0] = Convert.ChangeType(0, table.Columns[0].DataType);
                top[1] = "(전체)";
                table.Rows.InsertAt(top, 0);
            }
            if (_topItemType == TopItemType.MANUAL) _comboBox.IsEditable = true;

            _comboBox.SelectedValuePath = table.Columns[0].ColumnName;
            _comboBox.DisplayMemberPath = table.Columns[1].ColumnName;
            _comboBox.ItemsSource = table.DefaultView;

            if (_selectedValue != null)
                _comboBox.SelectedValue = Convert.ChangeType(_selectedValue, table.Columns[0].DataType);
            if (_comboBox.SelectedIndex < 0 && table.Rows.Count > 0 && _topItemType != TopItemType.MANUAL)
                _comboBox.SelectedIndex = 0;
        }
    }
}
