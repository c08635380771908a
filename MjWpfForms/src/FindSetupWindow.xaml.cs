/*
 * Lets the user choose which fields a text search covers and how each is matched, then turns a
 * search word into an OR-joined filter. Callers register fields with AddA or AddN, may call
 * LoadRecentSetting to apply stored choices, show the window, and later call GetSQL or
 * GetSelectedRows. Each field is a row in an in-memory DataTable bound to the grid. Edits to a
 * row's selection or match type are written to the configuration manager at once, under keys built
 * from the field name. Closing while visible only hides the window, so one instance keeps its rows
 * between uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Design;

using MjLib;
using MjLib.DB;

namespace MjWpfForms
{
    /// <summary>
    /// Holds one search field's settings. OpCode converts between OperatorType and the same match
    /// codes that GetOpCode and the operator combo use.
    /// </summary>
    internal class FindSetupItem : ICloneable
    {
        public bool IsSelected { get; set; }
        public string Title { get; set; }
        public FindSetupWindow.OperatorType OpType { get; set; }
        public string OpCode
        {
            get
            {
                string rav;
                switch (this.OpType)
                {
                    case FindSetupWindow.OperatorType.OpLikeAll:
                        rav = "*s*";
                        break;
                    case FindSetupWindow.OperatorType.OpLikeStart:
                        rav = "s*";
                        break;
                    case FindSetupWindow.OperatorType.OpLikeEnd:
                        rav = "*s";
                        break;
                    case FindSetupWindow.OperatorType.OpEqual:
                        rav = "=";
                        break;
                    default:
                        rav = "*s*";
                        break;
                }
                return rav;
            }
            set
            {
                // Any code other than the four known ones, null included, maps to OpLikeAll. A
                // round trip through OpCode therefore always yields one of "*s*", "s*", "*s" or
                // "=".
                if (value == "*s*")
                {
                    this.OpType = FindSetupWindow.OperatorType.OpLikeAll;
                }
                else if (value == "s*")
                {
                    this.OpType = FindSetupWindow.OperatorType.OpLikeStart;

                }
                else if (value == "*s")
                {
                    this.OpType = FindSetupWindow.OperatorType.OpLikeEnd;

                }
                else if (value == "=")
                {
                    this.OpType = FindSetupWindow.OperatorType.OpEqual;
                }
                else
                {
                    this.OpType = FindSetupWindow.OperatorType.OpLikeAll;
                }
            }
        }
        public string FieldName { get; set; }
        public bool IsNumeric { get; set; }

        public object Clone()
        {
            // MemberwiseClone gives a shallow copy; every member is a bool, enum or string, so the
            // clone shares no mutable state with the original.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// FindSetupWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FindSetupWindow : Window
    {
        private MjLib.DB.Database.DbTypes m_dbType;
        private MjLib.IConfigManager m_cfg;

        public FindSetupWindow(Database.DbTypes _dbType, IConfigManager _cfg)
        {
            m_dbType = _dbType;
            m_cfg = _cfg;
            // Construction loads the XAML and builds the empty field table; rows are added
            // afterwards through AddA or AddN.
            InitComm();
        }

        // The names after OpEqual are the program's names for the same operators: contains, starts with, equals.
        public enum OperatorType { OpLikeAll, OpLikeStart, OpLikeEnd, OpEqual, ContainsText = OpLikeAll, LIKE = OpLikeAll, LIKE_LEFTRIGHT = OpLikeAll, READY = OpLikeAll, SameStartText = OpLikeStart, EQUAL = OpEqual }

        private System.Data.DataTable m_DtTable = new DataTable("tempTable");
        private void InitComm()
        {
            InitializeComponent();

            // Keys are the same match codes that GetOpCode writes into the searchType column;
            // values are display texts taken from resources.
            List<KeyValuePair<string, string>> comboItems = new List<KeyValuePair<string, string>>();
            comboItems.Add(new KeyValuePair<string, string>("*s*", global::MjWpfForms.Properties.Resources.Str053));
            comboItems.Add(new KeyValuePair<string, string>("s*", global::MjWpfForms.Properties.Resources.Str054));
            comboItems.Add(new KeyValuePair<string, string>("*s", global::MjWpfForms.Properties.Resources.Str055));
            comboItems.Add(new KeyValuePair<string, string>("=", global::MjWpfForms.Properties.Resources.Str056));
            this.OpComboBox.ItemsSource = comboItems;

            DataColumn dtCol;
            dtCol = new DataColumn("isSelected", typeof(bool));
            DataColumn dtCol_fieldName = new DataColumn("fieldName", typeof(string));
            DataColumn dtCol_Op = new DataColumn("searchType", typeof(string));
            DataColumn dtCol_field = new DataColumn("field", typeof(string));
            DataColumn dtCol_num = new DataColumn("isnum", typeof(bool));
            // Column order matters because AddCondition fills each row by ItemArray in exactly
            // this order. "fieldName" holds the display title, while "field" holds the field name
            // used both for GetFilterSQL and for the configuration keys.
            this.m_DtTable.Columns.AddRange(new DataColumn[] { dtCol, dtCol_fieldName, dtCol_Op, dtCol_field, dtCol_num });

            this.dataGrid1.ItemsSource = this.m_DtTable;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the window is visible, closing is always cancelled. With no field selected a
            // message is shown and the window stays up; otherwise it is only hidden, so its rows
            // survive for the next ShowDialog. A close that arrives while the window is already
            // hidden goes ahead and runs SaveSetting.
            if (this.Visibility == Visibility.Visible)
            {
                if (this.SelCount() <= 0)
                {
                    MessageBox.Show(global::MjWpfForms.Properties.Resources.Str057);
                }
                else
                    this.Hide();
                e.Cancel = true;
            }
            else
            {
                SaveSetting();
            }
        }

        public int SelCount()
        {
            int nSelCnt = 0;
            for (int i = 0; i < this.m_DtTable.Rows.Count; i++)
            {
                // Rows come only from AddCondition, which always stores a bool here, so the cast
                // never meets DBNull.
                if ((bool)this.m_DtTable.Rows[i]["isSelected"])
                {
                    nSelCnt++;
                }
            }

            return nSelCnt;
        }

        public string GetSQL(string _findWord, bool _isIgnoreSpace = false, bool _isSpaceCut = false)
        {
            StringBuilder sbSQL = new StringBuilder();

            // A null, empty or whitespace-only word turns space cutting off, so Regex.Replace is
            // never given null.
            if (string.IsNullOrWhiteSpace(_findWord))
                _isSpaceCut = false;

            if (_isSpaceCut)
            {
                // Runs of whitespace collapse to one space; for example "ab  \t cd" becomes "ab
                // cd".
                _findWord = System.Text.RegularExpressions.Regex.Replace(_findWord, @"\s+", " ");
            }


            // Each selected row adds one fragment from DatabaseUI.GetFilterSQL, built from its
            // field, match code and numeric flag. Fragments are joined with " OR ", so two
            // selected rows give "frag1 OR frag2" and none give an empty string.
            for (int i = 0; i < this.m_DtTable.Rows.Count; i++)
            {
                if ((bool)this.m_DtTable.Rows[i]["isSelected"])
                {
                    if (sbSQL.Length > 0)
                    {
                        sbSQL.Append(" OR ");
                    }
                    sbSQL.Append(
                        DatabaseUI.GetFilterSQL(this.m_dbType, this.m_DtTable.Rows[i]["field"].ToString(),
                            _findWord, this.m_DtTable.Rows[i]["searchType"].ToString(),
                            (bool)this.m_DtTable.Rows[i]["isnum"], false, _isIgnoreSpace, _isSpaceCut));
                }
            }

            return sbSQL.ToString();
        }

        public DataRow[] GetSelectedRows()
        {
            // The filter expression returns the table's own rows whose isSelected column is true.
            return this.m_DtTable.Select("isSelected = true");
        }

        public void AddA(string _fieldName, string _title, OperatorType _opType, bool _isSelected)
        {
            // AddA registers a field compared as text; AddN below does the same with the numeric
            // flag set.
            this.AddCondition(_fieldName, _title, _opType, _isSelected, false);
        }


        public void AddN(string _fieldName, string _title, OperatorType _opType, bool _isSelected)
        {
            this.AddCondition(_fieldName, _title, _opType, _isSelected, true);
        }

        private void AddCondition(string _fieldName, string _title, OperatorType _opType, bool _isSelected, bool _isNumeric)
        {
            // _isSelected is only a default and applies when no "_findsel" value is stored for the
            // field. If any value is stored, the row starts unselected and LoadRecentSetting
            // restores it. For example, stored "True" gives false here and true after loading,
            // while stored "False" stays false.
            bool isSelectedNew = false;

            if (_isSelected)
            {
                if (this.m_cfg.GetValue(_fieldName + "_findsel", string.Empty) == string.Empty)
                    isSelectedNew = true;
            }

            DataRow row = m_DtTable.NewRow();
            row.ItemArray = new object[] { isSelectedNew, _title, GetOpCode(_opType), _fieldName, _isNumeric };
            m_DtTable.Rows.Add(row);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SaveSetting()
        {
        }

        public void LoadRecentSetting()
        {
            try
            {
                string strFieldName;
                string strOpType;

                for (int i = 0; i < this.m_DtTable.Rows.Count; i++)
                {
                    strFieldName = this.m_DtTable.Rows[i]["field"].ToString();
                    // Only the exact text "True" selects a row. Other stored values leave the
                    // current state, so this method never clears a selection.
                    if (this.m_cfg.GetValue(strFieldName + "_findsel", "") == "True")
                        this.m_DtTable.Rows[i]["isSelected"] = true;

                    strOpType = this.m_cfg.GetValue(strFieldName + "_findop", "");
                    // An empty stored code keeps the operator given at registration; anything else
                    // replaces the searchType value as it is.
                    if (strOpType != string.Empty)
                        this.m_DtTable.Rows[i]["searchType"] = strOpType;
                }

            }
            catch (Exception er)
            {
                // Any exception is shown in a message box captioned with the window name instead
                // of reaching the caller.
                MessageBox.Show(er.Message, this.Name + ".ReadSetting Error!");
            }
        }

        /// <summary>
        /// Uses the same mapping as FindSetupItem.OpCode. The enum aliases share underlying values
        /// with the four main members, so SameStartText yields "s*" and EQUAL yields "=".
        /// </summary>
        private string GetOpCode(OperatorType _OpType)
        {
            string rav;
            switch (_OpType)
            {
                case OperatorType.OpLikeAll:
                    rav = "*s*";
                    break;
                case OperatorType.OpLikeStart:
                    rav = "s*";
                    break;
                case OperatorType.OpLikeEnd:
                    rav = "*s";
                    break;
                case OperatorType.OpEqual:
                    rav = "=";
                    break;
                default:
                    rav = "*s*";
                    break;
            }

            return rav;
        }



        private void tableView1_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            // The grid reports a row handle, which is converted to the data-source list index and
            // then used as an index into m_DtTable.Rows.
            int rowIndex = this.dataGrid1.GetListIndexByRowHandle(e.RowHandle);

            if (e.Column.FieldName == "isSelected")
            {
                // Settings are saved on every edit rather than on close. The checkbox value's text
                // is what LoadRecentSetting later compares with "True", and the operator is saved
                // as its match code under "<field>_findop".
                this.m_cfg.SetValue(this.m_DtTable.Rows[rowIndex]["field"] + "_findsel", e.Value.ToString());
            }

            if (e.Column.FieldName == "searchType")
            {
                this.m_cfg.SetValue(this.m_DtTable.Rows[rowIndex]["field"] + "_findop", e.Value.ToString());
            }
        }

        public void ShowDialog(System.Windows.Controls.Control _ctlAlignBase, System.Windows.HorizontalAlignment _HAlign = HorizontalAlignment.Center)
        {
            // The owner is the window containing _ctlAlignBase, so the dialog stays above that
            // window; then the base modal ShowDialog runs.
            this.Owner = Window.GetWindow(_ctlAlignBase);

            base.ShowDialog();
        }

    }
}
