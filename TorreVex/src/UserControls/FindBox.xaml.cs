/*
 * Text box control that resolves typed text to a customer or a product-status record. FindType
 * picks one of two nested finders behind IFindBox. Find asks that finder for search parameters, a
 * result window and the fields to copy from the chosen row. Code and SubCode change only through
 * SetTextCode, which raises m_bSetting so the TextChanged handler keeps them; any other text edit
 * clears both. FindNameByCode fills the box from a known code without opening a window.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MjLib.DB;
using MySqlConnector;
using TorreVex.BaseClasses;

namespace TorreVex.UserControls
{
    /// <summary>
    /// succ is true when a row was chosen.
    /// </summary>
    public delegate void AfterFindHandler(object sender, bool succ);

    /// <summary>
    /// 고객(FindType CUSTOMER, 기본) 또는 상품 권(PRODUCT_STATUS)을 코드나 이름으로 찾는 상자.
    /// 글을 넣고 Enter를 누르면 찾는다: 하나로 정해지면 그것을, 여럿이면 목록 창에서 고른 것을
    /// Code/SubCode/Text에 넣고 AfterFind(성공 여부)를 알린다. 글을 고치면 Code와 SubCode는 비워진다.
    /// </summary>
    public partial class FindBox : UserControl
    {
        public enum FindBoxType { CUSTOMER, PRODUCT_STATUS }

        public event AfterFindHandler AfterFind;

        private FindBoxType m_findType = FindBoxType.CUSTOMER;
        /// <summary>
        /// This default matches the default FindType; setting FindType replaces it.
        /// </summary>
        private IFindBox m_finder = new CustomerFinder();
        /// <summary>
        /// True only while SetTextCode writes the text, so that text change does not clear the
        /// codes.
        /// </summary>
        private bool m_bSetting = false;

        public FindBox()
        {
            InitializeComponent();
        }

        public FindBoxType FindType
        {
            get { return m_findType; }
            set
            {
                m_findType = value;
                // Any value other than PRODUCT_STATUS falls back to the customer finder.
                m_finder = value == FindBoxType.PRODUCT_STATUS ? (IFindBox)new ProductStatusFinder() : new CustomerFinder();
            }
        }

        /// <summary>
        /// 고객: 고객 코드(customers.code). 상품 권: 찾은 직후에는 그 권의 pscode이고, 화면이
        /// SetTextCode(상품 코드, 이름, pscode)로 바꾼다. 찾은 것이 없으면 "".
        /// </summary>
        public string Code { get; private set; } = "";

        /// <summary>
        /// 상품 권의 pscode. 고객은 "".
        /// </summary>
        public string SubCode { get; private set; } = "";

        public string Text
        {
            get { return txtText.Text; }
            set { txtText.Text = value; }
        }

        /// <summary>
        /// 고객 코드, 찾은 고객이 없으면 -1
        /// </summary>
        public int ccode
        {
            // An empty or non-numeric Code gives -1 here, whereas GetCodeToInt() on its own
            // defaults to 0.
            get { return GetCodeToInt(-1); }
        }

        public int GetCodeToInt(int _default = 0)
        {
            int code;
            // For example, "" fails TryParse and returns _default, while "42" returns 42.
            return int.TryParse(Code, out code) ? code : _default;
        }

        public void SetTextCode(object _code, object _name, object _subCode = null)
        {
            // The flag stays raised while the text changes, so txtText_TextChanged leaves the new
            // codes alone.
            m_bSetting = true;
            Code = Convert.ToString(_code);
            // Convert.ToString of a null object gives "", so ClearTextAndCode leaves the codes and
            // the text as empty strings.
            SubCode = Convert.ToString(_subCode);
            txtText.Text = Convert.ToString(_name);
            m_bSetting = false;
        }

        public void ClearTextAndCode()
        {
            SetTextCode(null, null, null);
        }

        /// <summary>
        /// 코드로 이름을 찾아 코드와 이름을 넣는다(AfterFind는 알리지 않는다).
        /// </summary>
        public void FindNameByCode(string _code, Database _db)
        {
            // With no match the name is "", but Code still holds _code.
            SetTextCode(_code, m_finder.GetNameByCode(_code, _db));
        }

        public new bool Focus()
        {
            return txtText.Focus();
        }

        private void txtText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_bSetting == false)
            {
                Code = "";
                SubCode = "";
            }
        }

        private void txtText_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Enter searches; Enter with Shift, Ctrl or Alt passes through.
            if (e.Key == Key.Enter && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                Find();
                // Marking the key handled stops Enter from reaching other handlers.
                e.Handled = true;
            }
        }

        private void Find()
        {
            FindWindowParamsBase parms = m_finder.GetFindParams();
            parms.FindText = txtText.Text.Trim();

            // The window is shown only when it holds rows and no result row is set yet; otherwise
            // it is closed without being shown.
            Window win = m_finder.GetFindWindow(parms);
            IFindWindow found = (IFindWindow)win;
            DataTable dt = found.GetResultTable();
            if (found.GetResultRow() == null && dt != null && dt.Rows.Count > 0)
            {
                win.Owner = Window.GetWindow(this);
                win.ShowDialog();
            }
            else
            {
                win.Close();
            }

            // Read after the dialog closes, so a row picked from the list counts. With no row, the
            // text and codes are left unchanged.
            DataRow row = found.GetResultRow();
            if (row != null)
            {
                string code, subCode, name;
                m_finder.SetFindedData(out code, out subCode, out name, row);
                SetTextCode(code, name, subCode);
            }
            // Selecting the text lets the next typing replace it.
            txtText.SelectAll();

            if (AfterFind != null)
                AfterFind(this, row != null);
        }

        /// <summary>
        /// 고객: 코드(code1)가 같거나 이름에 글이 들어 있는, 숨기지 않은 고객
        /// </summary>
        private class CustomerFinder : IFindBox
        {
            public FindWindowParamsBase GetFindParams()
            {
                // Empty parameters; Find fills FindText before they are used.
                return new FindWindowParamsBase("", "");
            }

            public Window GetFindWindow(object _parms)
            {
                string text = ((FindWindowParamsBase)_parms).FindText;
                // Hidden customers are excluded. code1 must match exactly, while the name matches
                // anywhere; for example, "kim" finds any name containing it.
                DataTable dt = GVar.Db.GetDataTable("SELECT c.code, c.code1, c.name, c.telno, c.hpno FROM customers AS c"
                    + " WHERE c.hidden = 0 AND (c.code1 = @code1 OR c.name LIKE @name) ORDER BY c.name, c.code1",
                    new MySqlParameter("@code1", text), new MySqlParameter("@name", "%" + text + "%"));
                // The third argument is true when exactly one customer matched.
                return new FindListWindow("고객 검색", dt, dt != null && dt.Rows.Count == 1,
                    "code1", "코드", "name", "이름", "telno", "전화번호", "hpno", "휴대폰");
            }

            /// <summary>
            /// This overload drops the name.
            /// </summary>
            public void SetFindedData(out string _code, out string _subcode, DataRow _dtRow)
            {
                string name;
                SetFindedData(out _code, out _subcode, out name, _dtRow);
            }

            public void SetFindedData(out string _code, out string _subcode, out string _name, DataRow _dtRow)
            {
                // Code gets the internal customers.code, not the code1 shown in the list.
                _code = _dtRow["code"].ToString();
                _subcode = "";
                _name = _dtRow["name"].ToString();
            }

            public string GetNameByCode(string _code, Database _db)
            {
                DataTable dt = _db.GetDataTable("SELECT name FROM customers WHERE code = @code", new MySqlParameter("@code", _code));
                return (dt == null || dt.Rows.Count == 0) ? "" : dt.Rows[0]["name"].ToString();
            }
        }

        /// <summary>
        /// 상품 권: 바코드부터, 다음에 상품 검색 설정의 항목으로 (ModProdFindAll)
        /// </summary>
        private class ProductStatusFinder : IFindBox
        {
            public FindWindowParamsBase GetFindParams()
            {
                // IsGetByBarCode is set to true.
                return new ProductAllFindWindow.Params("") { IsGetByBarCode = true };
            }

            public Window GetFindWindow(object _parms)
            {
                return new ProductAllFindWindow((ProductAllFindWindow.Params)_parms);
            }

            public void SetFindedData(out string _code, out string _subcode, DataRow _dtRow)
            {
                string name;
                SetFindedData(out _code, out _subcode, out name, _dtRow);
            }

            public void SetFindedData(out string _code, out string _subcode, out string _name, DataRow _dtRow)
            {
                // Code and SubCode both receive the pscode.
                _code = _dtRow["pscode"].ToString();
                _subcode = _dtRow["pscode"].ToString();
                _name = _dtRow["name"].ToString();
            }

            public string GetNameByCode(string _code, Database _db)
            {
                // Goes from the pscode through product_status to the product's name; with no match
                // it returns "".
                DataTable dt = _db.GetDataTable("SELECT p.name FROM product_status AS s INNER JOIN product_m AS p ON s.pcode = p.code WHERE s.pscode = @pscode",
                    new MySqlParameter("@pscode", _code));
                return (dt == null || dt.Rows.Count == 0) ? "" : dt.Rows[0]["name"].ToString();
            }
        }
    }
}
